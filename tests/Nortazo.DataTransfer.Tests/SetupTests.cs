/*
 * Runs the built setup under mono with HOME and XDG_CONFIG_HOME pointing into a new temporary
 * folder. The test then checks the exact list of installed files and that the program and a
 * language file match the build output. It also checks the desktop shortcut, which the WshShell
 * class writes as text lines. Dispose deletes the folder after each test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Nortazo.DataTransfer.Tests
{
    public class SetupTests : IDisposable
    {
        private readonly string _home = Path.Combine(Path.GetTempPath(), "nortazo-home-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void Setup_installiert_alle_Dateien_und_die_Verknuepfung()
        {
            Directory.CreateDirectory(Path.Combine(_home, "Desktop"));
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Nortazo.DataTransfer.Setup.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["HOME"] = _home;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(_home, ".config");

            using (var setup = Process.Start(start))
            {
                // The setup gets one empty line on standard input. All output is read before
                // WaitForExit, so a full output pipe cannot stall the process.
                setup.StandardInput.WriteLine();
                string ausgabe = setup.StandardOutput.ReadToEnd();
                Assert.True(setup.WaitForExit(60000));
                Assert.Contains("Installation complete.", ausgabe);
            }

            string app = Path.Combine(_home, ".config", "Nortazo.DataTransfer");
            // The paths are made relative to the install folder and sorted ordinally, so the
            // expected list puts upper-case names before lower-case ones.
            var dateien = Directory.GetFiles(app, "*", SearchOption.AllDirectories).Select(d => d.Substring(app.Length + 1)).OrderBy(d => d, StringComparer.Ordinal);
            Assert.Equal(new[]
            {
                "Anwendungsdokumentation_Nortazo_DataTransfer.pdf", "Csp2.dll",
                "Language/de-DE.lang", "Language/de-DE.products", "Language/en.lang", "Language/en.products",
                "Newtonsoft.Json.dll", "Newtonsoft.Json.xml", "Nortazo DataTransfer.exe", "Opticon.csp2.net.dll",
                "USB Driver/USB Drivers Installer.exe", "USB Driver/Windows 7/32Bit/optousb32.exe", "USB Driver/Windows 7/64Bit/optousb64.exe",
                "config.xml", "info.rtf",
            }, dateien);
            string ausgabeOrdner = AppDomain.CurrentDomain.BaseDirectory;
            Assert.Equal(File.ReadAllBytes(Path.Combine(ausgabeOrdner, "Nortazo DataTransfer.exe")), File.ReadAllBytes(Path.Combine(app, "Nortazo DataTransfer.exe")));
            Assert.Equal(File.ReadAllText(Path.Combine(ausgabeOrdner, "Language", "de-DE.lang")), File.ReadAllText(Path.Combine(app, "Language", "de-DE.lang")));

            var verknuepfung = File.ReadAllLines(Path.Combine(_home, "Desktop", "Nortazo DataTransfer.lnk"));
            // The expected lines fix the exact separators the setup writes into the shortcut.
            Assert.Equal(new[]
            {
                "TargetPath=" + Path.Combine(_home, ".config") + "\\Nortazo.DataTransfer/Nortazo DataTransfer.exe",
                "WorkingDirectory=" + Path.Combine(_home, ".config") + "\\Nortazo.DataTransfer",
            }, verknuepfung);
        }

        public void Dispose()
        {
            Directory.Delete(_home, true);
        }
    }
}
