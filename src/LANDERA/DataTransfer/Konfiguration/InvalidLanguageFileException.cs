using System;

namespace LANDERA.DataTransfer.Konfiguration
{
    /// <summary>
    /// Exception für den Fall einer ungültigen Sprachdatei
    /// </summary>
    public class InvalidLanguageFileException : Exception
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public InvalidLanguageFileException()
        {
        }
    }
}
