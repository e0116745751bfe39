namespace LANDERA.DataTransfer.Utilities
{
    /// <summary>
    /// Art des Eventors
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Eine neue Schnittstelle steht zur Verfügung
        /// </summary>
        Insertion,

        /// <summary>
        /// Eine Schnittstelle wird nicht mehr unterstützt
        /// </summary>
        Removal
    }
}
