namespace LANDERA.DataTransfer.Konfiguration
{
    /// <summary>
    /// Gibt an, in welchem Status der Datentransfer sich gerade befindet
    /// </summary>
    public enum TransferStatus
    {
        /// <summary>
        /// Wartet auf eine Verbindung mit der DatenFunk Schnittstelle
        /// </summary>
        Wait,

        /// <summary>
        /// Verbindung mit der DatenFunk Schnittstelle aufgebaut
        /// </summary>
        Connected,

        /// <summary>
        /// Datenübertragung läuft
        /// </summary>
        Transfering,

        /// <summary>
        /// Datenübertragung erfolgreich abgeschlossen
        /// </summary>
        Success,

        /// <summary>
        /// Datenübertragung fehlgeschlagen
        /// </summary>
        Fail
    }
}
