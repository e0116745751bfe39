// Stand-in für die COM-Klasse WshShell der Windows-Shell, die es hier nicht gibt (kein COM).
// CreateShortcut liefert eine Verknüpfung, deren Save() sie als Textdatei mit TargetPath und
// WorkingDirectory an den angegebenen Pfad schreibt.
using System.IO;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }

        private class WshShortcut : IWshShortcut
        {
            public WshShortcut(string fullName)
            {
                FullName = fullName;
            }

            public string TargetPath { get; set; }

            public string FullName { get; private set; }

            public string WorkingDirectory { get; set; }

            public void Save()
            {
                File.WriteAllLines(FullName, new[] { "TargetPath=" + TargetPath, "WorkingDirectory=" + WorkingDirectory });
            }
        }
    }
}
