using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LANDERA.DataTransfer.Konfiguration
{
    /// <summary>
    /// Hilfsklasse zum einlesen der KV-Dateien (.lang und .products)
    /// </summary>
    public static class KVFileParser
    {
        /// <summary>
        /// Parst eine existierende Datei nach den Regeln der KV-Syntax.
        /// Fehlerhafte Syntax erzeugt InvalidConfigFileException
        /// </summary>
        /// <param name="path">Der Pfad</param>
        /// <returns>Das eingelesene Konfigurationsmapping</returns>
        public static Dictionary<string, string> Parse(string path)
        {
            if(string.IsNullOrEmpty(path))
            {
                // A null or empty path is rejected before any file access.
                throw new NullReferenceException();
            }

            FileInfo f = new FileInfo(path);
            if (!f.Exists)
            {
                throw new FileNotFoundException("Die angegbene Datei wurde nicht gefunden");
            }

            Dictionary<string, string> result = new Dictionary<string, string>();
            //Einlesen als UTF8, damit Umlaute bei der Ausgabe korrekt dargestellt werden
            using (StreamReader sr = new StreamReader(f.Open(FileMode.Open), Encoding.UTF8))
            {
                string line = "";
                string lastKey = null;
                while ((line = sr.ReadLine()) != null)
                {
                    //Zeilen beginnen mit '#' sind kommentare...
                    if (line.Trim().StartsWith("#"))
                    {
                        continue;
                    }

                    //ansonsten Kann die Zeile gesplittet werden in Schlüssel und Wert
                    string[] parts = line.Split(new char[] { '=' }, 2);
                    // Lines are split at the first '=' only, so values may contain '='. A line
                    // without '=' continues the previous value, and a blank line appends an empty
                    // line.
                    if (parts.Length < 2)
                    {
                        //wenn die 1. Zeile kein Schlüssel/Wert Mapping hat, ist die Datei nicht korrekt...
                        if (lastKey == null)
                        {
                            // A line without '=' before the first key, even a blank one, makes the
                            // whole file invalid. The exception carries the path.
                            throw new InvalidConfigFileException(path);
                        }
                        //sonst kann der Wert aus der vorigen Zeile um die aktuelle erweitert werden...
                        string key = lastKey;
                        // Continuation lines join with Environment.NewLine: "a=x" followed by "y"
                        // gives "x" + NewLine + "y".
                        string value = result[key];
                        result.Remove(key);
                        result.Add(key, value + Environment.NewLine + parts[0]);
                        continue;
                    }

                    //Mapping hinzufügen...
                    if( result.ContainsKey(parts[0]) )
                    {
                        // Falls schon ein Schlüssel vorhanden ist, diesen entfernen und neu einfügen,
                        // damit auch die mit I18N generierte Datei geladen wird.
                        result.Remove(parts[0]);
                    }
                    // A later duplicate key replaces the earlier value. Keys and values are not
                    // trimmed, so "a = b" maps "a " to " b".
                    result.Add(parts[0], parts[1]);
                    // Continuation lines always extend the most recently added key.
                    lastKey = parts[0];
                }
            }

            return result;
        }
    }
}
