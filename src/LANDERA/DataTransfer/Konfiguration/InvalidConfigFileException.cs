using System;

namespace LANDERA.DataTransfer.Konfiguration
{
    /// <summary>
    /// Von einer ungültige Konfigurationsdatei aufgeworfene Exception
    /// </summary>
    public class InvalidConfigFileException : Exception
    {
        /// <summary>
        /// Die auszugebende Exception
        /// </summary>
        public string Message;

        /// <summary>
        /// Erzeugt eine neue Exception und legt die Textausgabe fest.
        /// </summary>
        public InvalidConfigFileException( string message ) : base( message )
        {
            // This field hides Exception.Message. The base constructor gets the same text, so both
            // return one value: a language key or a file path.
            Message = message;
        }
    }
}
