using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace LANDERA.DataTransfer.Konfiguration
{
    /// <summary>
    /// Serialisierbare Konfigurationsklasse zur Speicherung von Shop-URL, Benutzername und Passwort,
    /// gespeichert als XML!
    /// </summary>
    [XmlRoot("Config")]
    public class ConnectionConfiguration
    {
        #region Constructor
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ConnectionConfiguration()
        {
        }
        #endregion

        #region Eigenschaften
        /// <summary>
        /// Der Benutzername
        /// </summary>
        [XmlElement("User")]
        public string User { get; set; }

        /// <summary>
        /// Das zugehörige Passwort
        /// </summary>
        [XmlElement("Password")]
        public string Password { get; set; }

        /// <summary>
        /// Die angegebene URL des Shops
        /// </summary>
        [XmlIgnore]
        public Uri ConnectionUri { get; set; }

        /// <summary>
        /// Die Debitorennummer
        /// </summary>
        [XmlElement("CustomerNo")]
        public string CustomerNo { get; set; }

        /// <summary>
        /// Die Signatur des scannenden Mitarbeiters
        /// </summary>
        [XmlElement("Signature")]
        public string Signature { get; set; }

        /// <summary>
        /// Die letzte Sprache
        /// </summary>
        [XmlElement("LastLanguage")]
        public string LastLanguage { get; set; }

        /// <summary>
        /// Die URL des Shops als Zeichenkette
        /// </summary>
        [XmlElement("ConnectionUri")]
        public string UriString
        {
            get
            {
                // ConnectionUri is XML-ignored and round-trips through this string property.
                return (ConnectionUri == null ? null : ConnectionUri.ToString());
            }
            set
            {
                // A non-absolute or malformed string throws during deserialization. Load reports
                // that as invalid XML.
                ConnectionUri = (value == null ? null : new Uri(value));
            }
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Speichert die aktuelleKonfiguration in der config.xml
        /// </summary>
        public void Save()
        {
            // The path is relative to the current working directory, not to the executable's
            // folder.
            FileInfo f = new FileInfo(@".\config.xml");
            if (f.Exists)
            {
                // The file is deleted first because OpenOrCreate does not truncate. A shorter
                // document would otherwise leave old bytes after the new root element.
                f.Delete();
            }

            var s = new XmlSerializer(typeof(ConnectionConfiguration));
            var fs = File.Open(f.FullName, FileMode.OpenOrCreate);
            var w = XmlWriter.Create(fs);

            s.Serialize(w, this);

            // The writer is closed before the stream so its buffered output is flushed into the
            // file.
            w.Close();
            fs.Close();
            fs.Dispose();
        }

        /// <summary>
        /// Lädt die config.xml und gibt eine ConnectionConfiguration zurück; tritt ein Fehler auf, wird eine Exception des Typs
        /// InvalidConfigFileException geworfen.
        /// </summary>
        /// <returns>Eine ConnectionConfiguration.
        /// </returns>
        public static ConnectionConfiguration Load()
        {
            ConnectionConfiguration result = null;
            FileInfo f = new FileInfo(@".\config.xml");

            if (!f.Exists)
            {
                // The exception message is a language key such as "mb_ConfigDoesNotExist", not
                // display text. DefaultUiTexts holds English text for each of these keys.
                throw new InvalidConfigFileException("mb_ConfigDoesNotExist");
            }

            var s = new XmlSerializer(typeof(ConnectionConfiguration));

            // The file exists at this point, so OpenOrCreate only opens it.
            using (var fs = File.Open(f.FullName, FileMode.OpenOrCreate))
            {
                try
                {
                    // A document containing a DTD fails to parse and is reported as invalid XML.
                    // No external resources are resolved.
                    var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    result = (ConnectionConfiguration)s.Deserialize(XmlReader.Create(fs, settings));
                }
                catch (Exception)
                {
                    // Every deserialization failure, including a bad URI string, maps to this one
                    // key.
                    throw new InvalidConfigFileException("mb_ConfigfileContainsInvalidXml");
                }
               
                fs.Close();
            }

            // A document without a ConnectionUri element leaves ConnectionUri null and is rejected
            // here.
            if (result == null || result.ConnectionUri == null || string.IsNullOrEmpty(result.ConnectionUri.ToString()))
            {
                throw new InvalidConfigFileException("mb_ConfigDoesNotContainUrl");
            }

            return result;
        }
        #endregion
    }
}
