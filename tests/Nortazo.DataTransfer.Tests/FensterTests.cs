/*
 * Drives the main window through its controls and checks what it shows after each step. The
 * barcodes passed to Scanner become the lines of the file the csp2 class reads as device memory.
 * Creating a device file simulates a new serial port, which SerialPortService only notices on its
 * one-second poll, so these tests wait on conditions with Warten instead of asserting at once.
 * Beantworten answers message boxes and returns the texts they showed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANDERA.DataTransfer.Datentransfer;
using LANDERA.DataTransfer.Konfiguration;
using LANDERA.DataTransfer.Utilities;
using Xunit;

namespace Nortazo.DataTransfer.Tests
{
    public class FensterTests : TestBasis
    {
        /// <summary>
        /// This is the idle state the window must show right after start, after discarding, and
        /// after the port goes away.
        /// </summary>
        private static bool Wartet(Form form)
        {
            return Status(form) == "Waiting for device connection" && Tabelle(form).Rows.Count == 0
                && !Element<Button>(form, "btn_Send").Enabled && !Element<Button>(form, "btn_Cancel").Enabled && !Element<Button>(form, "btn_del_row").Enabled;
        }

        [Fact]
        public void Neuer_Port_mit_Scanner_fuellt_die_Tabelle_und_entfernter_Port_leert_sie()
        {
            Konfiguration();
            var form = Starten();
            Assert.True(Wartet(form));
            // Range(9, 90) yields ttyUSB9 to ttyUSB98. The first of these with no existing file is
            // used, so creating it counts as an inserted port and no real device is touched.
            string port = Enumerable.Range(9, 90).Select(i => "/dev/ttyUSB" + i).First(p => !File.Exists(p));
            // Equal consecutive barcodes are counted, and ZE3 sets the preceding barcode's
            // quantity to 3. The expected rows are therefore 2 × +J014123456 and 3 × +R014654321.
            Scanner("+J014123456", "+J014123456", "+R014654321", "ZE3");
            try
            {
                File.WriteAllText(port, "");
                Assert.True(Warten(() => Tabelle(form).Rows.Count == 2));

                Assert.Equal("Device connected", Status(form));
                Assert.True(Element<Button>(form, "btn_Send").Enabled);
                var zeilen = Tabelle(form).Rows;
                Assert.Equal(new object[] { 2, "+J014123456", "Glass cleaner 1 l" }, new[] { zeilen[0].Cells[1].Value, zeilen[0].Cells[2].Value, zeilen[0].Cells[3].Value });
                Assert.Equal(new object[] { 3, "+R014654321", "Microfibre cloth, blue" }, new[] { zeilen[1].Cells[1].Value, zeilen[1].Cells[2].Value, zeilen[1].Cells[3].Value });
                Assert.IsType<Bitmap>(zeilen[0].Cells[0].Value);
                Assert.IsType<Bitmap>(zeilen[1].Cells[0].Value);
            }
            finally
            {
                // The device file is deleted even if an assertion fails. The next poll then
                // reports a removal, which must return the window to idle.
                File.Delete(port);
            }

            Assert.True(Warten(() => Wartet(form)));
        }

        [Fact]
        public void Fehler_beim_Lesen_des_Scanners_gibt_Senden_nicht_frei()
        {
            Konfiguration();
            // Die Datei existiert, ihr Lesen scheitert aber mit einer IOException.
            Environment.SetEnvironmentVariable("CSP2_DEVICE", "/proc/self/mem");

            // The device file exists but cannot be read, and the window must still stay idle with
            // Send disabled.
            var form = Starten();

            Assert.True(Wartet(form));
        }

        [Fact]
        public void Verwerfen_fragt_und_loescht_nur_bei_Ja()
        {
            Konfiguration();
            Scanner("+J014123456", "+R014654321");
            var form = Starten();
            var verwerfen = Element<Button>(form, "btn_Cancel");

            // Answering No keeps both rows and both lines of the device file. Answering Yes below
            // also empties the file.
            Assert.Equal(new[] { "Do you really want to discard all scanned data?" }, Beantworten(DialogResult.No, verwerfen.PerformClick));
            Assert.Equal(2, Tabelle(form).Rows.Count);
            Assert.Equal(2, File.ReadAllLines(ScannerDatei).Length);

            Beantworten(DialogResult.Yes, verwerfen.PerformClick);
            Assert.True(Wartet(form));
            Assert.Equal("", File.ReadAllText(ScannerDatei));
        }

        [Fact]
        public void Zeile_loeschen_entfernt_Zeile_und_ihre_Barcodes()
        {
            Konfiguration();
            // The rows come in the order +J014123456 (quantity 2), +J014654321, +R014654321, and
            // rows 0 and 2 get selected.
            Scanner("+J014123456", "+J014123456", "+J014654321", "+R014654321");
            var form = Starten();
            var tabelle = Tabelle(form);
            tabelle.ClearSelection();
            tabelle.Rows[0].Selected = true;
            tabelle.Rows[2].Selected = true;

            Element<Button>(form, "btn_del_row").PerformClick();

            // Deleting a row removes every copy of its barcode from the transfer data, so both
            // +J014123456 entries go and the returns list becomes empty.
            Assert.Equal("+J014654321", Assert.Single(tabelle.Rows.Cast<DataGridViewRow>()).Cells[2].Value);
            var daten = (TransferData)Feld(form, "_TransferData");
            Assert.Equal(new[] { "+J014654321" }, daten.barcodes_orders);
            Assert.Empty(daten.barcodes_returns);
        }

        [Fact]
        public void Sprachwahl_uebersetzt_das_Fenster_und_speichert_die_Sprache()
        {
            Konfiguration();
            Scanner("+J014123456");
            // A language file named after a culture the system does not know raises one message at
            // start and is left out of the menu.
            File.Copy(Path.Combine(Ordner, "Language", "en.lang"), Path.Combine(Ordner, "Language", "xx-XX.lang"));
            Form form = null;

            Assert.Equal(new[] { "The culture named xx-XX does not exist on this system." }, Beantworten(DialogResult.OK, () => form = Starten()));

            var sprachen = ((ToolStripMenuItem)Menue(form, "mi_Language")).DropDownItems.Cast<ToolStripItem>().ToList();
            Assert.Equal(new[] { "de-DE", "en" }, sprachen.Select(s => ((Language)s.Tag).Culture.Name).OrderBy(n => n));
            Assert.All(sprachen, s => Assert.NotNull(s.Image));

            // Switching language translates labels, menus, column headers, the status text and the
            // product names already in the table, and stores the choice in the configuration.
            sprachen.Single(s => ((Language)s.Tag).Culture.Name == "de-DE").PerformClick();

            Assert.Equal("Benutzer:", Element<Label>(form, "lbl_User").Text);
            Assert.Equal("Senden", Element<Button>(form, "btn_Send").Text);
            Assert.Equal("Datei", Menue(form, "mi_File").Text);
            Assert.Equal("Beenden", Menue(form, "mi_End").Text);
            Assert.Equal("Menge", Tabelle(form).Columns[1].HeaderText);
            Assert.Equal("Gerät verbunden", Status(form));
            Assert.Equal("Glasreiniger 1 l", Tabelle(form).Rows[0].Cells[3].Value);
            Assert.Equal("de-DE", ConnectionConfiguration.Load().LastLanguage);
        }

        [Fact]
        public void Info_oeffnet_das_Informationsfenster_mit_info_rtf()
        {
            Konfiguration();
            var form = Starten();

            // The click opens a window named Information, and the selector returns the text of its
            // rich text box.
            var texte = Beantworten(DialogResult.OK, Menue(form, "mi_Info").PerformClick, "Information", f => Element<RichTextBox>(f, "rtb_Info").Text);

            Assert.Contains("Nortazo DataTransfer", Assert.Single(texte));
        }

        [Fact]
        public void Beenden_schliesst_das_Fenster_und_stoppt_die_Portueberwachung()
        {
            Konfiguration();
            var form = Starten();
            // _timer is static and is created by the first PortsChanged subscription. Once CleanUp
            // sets it to null, the next subscription starts a new timer, so later tests still get
            // one.
            var timer = typeof(SerialPortService).GetField("_timer", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.NotNull(timer.GetValue(null));

            // Exiting must hide the window and dispose and clear the port timer.
            Menue(form, "mi_End").PerformClick();

            Assert.False(form.Visible);
            Assert.Null(timer.GetValue(null));
        }
    }
}
