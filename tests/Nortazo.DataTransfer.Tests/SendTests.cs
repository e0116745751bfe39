/*
 * Tests sending scanned barcodes to a shop server that ShopStarten runs locally for each test;
 * ShopStarten returns the server's base URL, and the private carts of that server (Shop) are read
 * by reflection. The file also covers the parsing rules of TransferData, the logging shortcut and
 * the web-shop link. Message boxes are answered with OK and their texts are returned, so an empty
 * list means a send raised no message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using LANDERA.DataTransfer.Datentransfer;
using LANDERA.DataTransfer.Konfiguration;
using LANDERA.DataTransfer.Utilities;
using Xunit;

namespace Nortazo.DataTransfer.Tests
{
    public class SendTests : TestBasis
    {
        /// <summary>
        /// This starts the window and fills in the credentials; nothing is sent until Senden clicks
        /// Send.
        /// </summary>
        private Form Anmelden(string user, string password)
        {
            var form = Starten();
            Element<TextBox>(form, "tb_User").Text = user;
            Element<TextBox>(form, "tb_Password").Text = password;
            return form;
        }

        private static List<string> Senden(Form form)
        {
            return Beantworten(DialogResult.OK, () => Element<Button>(form, "btn_Send").PerformClick());
        }

        [Fact]
        public void Senden_fuellt_den_Warenkorb_und_speichert_die_Anmeldung()
        {
            Konfiguration(url: ShopStarten("kunde@example.com", "geheim"));
            Scanner("+J014123456", "+J014123456", "+R014654321");
            var form = Anmelden("kunde@example.com", "geheim");

            Assert.Empty(Senden(form));

            Assert.Equal("Transfer successfull", Status(form));
            Assert.Equal(0, Tabelle(form).Rows.Count);
            // A successful send empties both the table and the device file. The shop records the
            // barcodes under customer number 100200, where two scans of +J014123456 count as 2.
            Assert.Equal("", File.ReadAllText(ScannerDatei));
            var warenkorb = (Dictionary<string, Dictionary<string, int>>)Feld(Shop, "_carts");
            Assert.Equal(2, warenkorb["100200"]["+J014123456"]);
            form.Close();

            // A fresh start shows the credentials that were saved after the successful send.
            var neuerStart = Starten();
            Assert.Equal("kunde@example.com", Element<TextBox>(neuerStart, "tb_User").Text);
            Assert.Equal("geheim", Element<TextBox>(neuerStart, "tb_Password").Text);
        }

        [Fact]
        public void Abgelehnte_Anmeldung_meldet_URL_und_Grund_und_behaelt_die_Scans()
        {
            string url = ShopStarten("kunde@example.com", "geheim");
            Konfiguration(url: url);
            Scanner("+J014123456", "+R014654321");
            var form = Anmelden("kunde@example.com", "falsch");

            // A rejection gives exactly one message, naming the request URL and the shop's reason.
            // The scans stay in the table and on the device, and the user is not saved, so
            // credentials are stored only after success.
            var meldung = Assert.Single(Senden(form));

            Assert.Contains(url + "/", meldung);
            Assert.Contains("Invalid login or password.", meldung);
            Assert.Equal("Transfer failed", Status(form));
            Assert.Equal(2, Tabelle(form).Rows.Count);
            Assert.Equal(2, File.ReadAllLines(ScannerDatei).Length);
            Assert.Null(ConnectionConfiguration.Load().User);
        }

        [Fact]
        public void Anmeldung_geht_nicht_unverschluesselt_an_einen_anderen_Rechner()
        {
            // Derselbe Shop, aber unter dem Rechnernamen statt localhost angesprochen
            string url = ShopStarten("kunde@example.com", "geheim").Replace("localhost", Dns.GetHostName());
            Konfiguration(url: url);
            Scanner("+J014123456");
            var form = Anmelden("kunde@example.com", "geheim");

            // Only the host name differs from a working setup. The send fails with one message
            // naming the URL, and the shop's carts stay empty.
            Assert.Contains(url + "/", Assert.Single(Senden(form)));

            Assert.Equal("Transfer failed", Status(form));
            Assert.Empty((Dictionary<string, Dictionary<string, int>>)Feld(Shop, "_carts"));
        }

        [Fact]
        public void Senden_ohne_Passwort_oder_mit_Ruecksendung_ohne_Signatur_wird_abgewiesen()
        {
            // Credentials are checked before the signature. The first send fails on the empty
            // password; the second, with a password, fails on the return barcode because no
            // signature is configured.
            Konfiguration(signature: null);
            Scanner("+R014654321");
            var form = Anmelden("kunde@example.com", "");

            Assert.Equal(new[] { "Username and password can not be empty!" }, Senden(form));
            Assert.Equal("Transfer failed", Status(form));

            Element<TextBox>(form, "tb_Password").Text = "geheim";
            Assert.Equal(new[] { "Returns can not be processed if no signature is configured!" }, Senden(form));
            Assert.Equal("Transfer failed", Status(form));
        }

        [Fact]
        public void HTTP_Fehlerstatus_wird_als_WebException_weitergegeben()
        {
            string url = ShopStarten("kunde@example.com", "geheim");
            var daten = new TransferData("kunde@example.com", "geheim", "100200", "MM", "+J014123456");

            // The path /gibtesnicht matches no route of the shop, which answers 404. Send lets the
            // WebException through with the response attached.
            using (var connector = new ShopConnector(new Uri(url + "/gibtesnicht"), daten))
            {
                var fehler = Assert.Throws<WebException>(() => connector.Send(false));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)fehler.Response).StatusCode);
            }
        }

        [Fact]
        public void Tastenkuerzel_schaltet_das_Protokoll_ein_und_der_naechste_Start_loescht_es()
        {
            Konfiguration(url: ShopStarten("kunde@example.com", "geheim"));
            Scanner("+J014123456");
            var form = Anmelden("kunde@example.com", "geheim");
            // OnKeyDown is protected, so it is invoked by reflection to simulate
            // Ctrl+Shift+Alt+Space.
            MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                var meldungen = Beantworten(DialogResult.OK, () => onKeyDown.Invoke(form, new object[] { new KeyEventArgs(Keys.Space | Keys.Shift | Keys.Control | Keys.Alt) }));
                Assert.Equal(new[] { "Logging enabled!" }, meldungen);

                Senden(form);

                string protokoll = File.ReadAllText(Path.Combine(Ordner, "Log.txt"));
                Assert.Contains("Content-Type = application/json", protokoll);
                Assert.Contains("\"success\":true", protokoll);
            }
            finally
            {
                // LoggingEnabled is static, so it is reset even on failure; otherwise later tests
                // in the process would keep logging.
                ShopConnector.LoggingEnabled = false;
            }

            // The next start deletes Log.txt.
            Starten();
            Assert.False(File.Exists(Path.Combine(Ordner, "Log.txt")));
        }

        [Fact]
        public void Webshop_Link_uebergibt_die_Login_Seite_an_den_Browser()
        {
            Konfiguration(url: "http://localhost:8080");
            string browser = Path.Combine(Ordner, "xdg-open");
            // A script named xdg-open in the test folder, found first through PATH, writes its
            // arguments to browser.txt instead of opening a browser. The ':' separator in PATH
            // ties this to Unix-like systems.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$@\" > \"" + Path.Combine(Ordner, "browser.txt") + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            string pfad = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Ordner + ":" + pfad);
            try
            {
                var form = Starten();
                var link = Element<LinkLabel>(form, "llbl_Webshop");
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });

                Assert.True(Warten(() => File.Exists(Path.Combine(Ordner, "browser.txt"))));
                // The configured URL has no trailing slash, yet a double slash precedes the path.
                // The shop server collapses repeated slashes, so such URLs still reach its routes.
                Assert.Equal("http://localhost:8080//customer/account/login", File.ReadAllText(Path.Combine(Ordner, "browser.txt")).Trim());
            }
            finally
            {
                // PATH is process-wide, so it is restored for the tests that follow.
                Environment.SetEnvironmentVariable("PATH", pfad);
            }
        }

        [Fact]
        public void TransferData_liest_Mengen_Kundennummer_und_blanke_Artikelnummern()
        {
            // AK4711 sets the customer number to 4711. ZE3 turns the preceding +J014123456 into
            // three orders and ZE2 turns +R014111111 into two returns. Bare digit strings such as
            // 123 get the prefix +J014.
            var daten = new TransferData("kunde@example.com", "geheim", "100200", "MM",
                "AK4711|+J014123456|ZE3|+J014654321|123|123456789012|+R014111111|ZE2");

            Assert.Equal("4711", daten.customer_info.customer_no);
            Assert.Equal(new[] { "+J014123456", "+J014123456", "+J014123456", "+J014654321", "+J014123", "+J014123456789012" }, daten.barcodes_orders);
            Assert.Equal(new[] { "+R014111111", "+R014111111" }, daten.barcodes_returns);

            // removeBarcode removes every occurrence of a barcode, in orders and returns alike.
            daten.removeBarcode("+J014123456");
            daten.removeBarcode("+R014111111");

            Assert.Equal(new[] { "+J014654321", "+J014123", "+J014123456789012" }, daten.barcodes_orders);
            Assert.Empty(daten.barcodes_returns);
        }
    }
}
