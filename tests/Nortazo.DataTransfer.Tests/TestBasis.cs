/*
 * Provides the base for xUnit tests that drive Form1. Each test instance builds its own program
 * folder in the temp directory, copies the language files and info.rtf from the test output into
 * it, makes it the current directory and points CSP2_DEVICE at a scanner file. Tests then write
 * config.xml and scanner lines, may start an HTTP server thread on a free port, and open forms
 * that they inspect through name lookups, reflection and a timer that answers modal dialogs. The
 * current directory and environment variables are shared by the whole process, so the assembly
 * turns off parallel tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LANDERA.DataTransfer.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nortazo.DataTransfer.Tests
{
    /// <summary>
    /// Legt für jeden Test einen Programmordner mit config.xml, Sprachdateien und info.rtf an,
    /// macht ihn zum aktuellen Verzeichnis und gibt den Scanner als Datei vor.
    /// </summary>
    public abstract class TestBasis : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a new folder named from a
        /// GUID in "N" format (32 hex digits, no dashes).
        /// </summary>
        protected readonly string Ordner = Path.Combine(Path.GetTempPath(), "nortazo-test-" + Guid.NewGuid().ToString("N"));
        protected string ScannerDatei { get { return Path.Combine(Ordner, "scanner.txt"); } }
        private readonly List<Form> _formulare = new List<Form>();
        private HttpListener _shop;
        protected ShopServer.Program Shop;

        protected TestBasis()
        {
            string ausgabe = AppDomain.CurrentDomain.BaseDirectory;
            // Creating the Language subfolder also creates Ordner itself, so the copies below have
            // a target.
            Directory.CreateDirectory(Path.Combine(Ordner, "Language"));
            foreach (string datei in Directory.GetFiles(Path.Combine(ausgabe, "Language")))
            {
                File.Copy(datei, Path.Combine(Ordner, "Language", Path.GetFileName(datei)));
            }
            File.Copy(Path.Combine(ausgabe, "info.rtf"), Path.Combine(Ordner, "info.rtf"));
            Environment.CurrentDirectory = Ordner;
            // The variable holds the path of the file that Scanner writes.
            Environment.SetEnvironmentVariable("CSP2_DEVICE", ScannerDatei);
        }

        protected void Konfiguration(string url = "http://localhost:8080", string user = null, string password = null, string signature = "MM", string lastLanguage = "en")
        {
            // A null argument leaves its element out, so Konfiguration(user: "a") writes
            // <User>a</User> but no Password element.
            File.WriteAllText(Path.Combine(Ordner, "config.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><Config>"
                + (user == null ? "" : "<User>" + user + "</User>")
                + (password == null ? "" : "<Password>" + password + "</Password>")
                + "<CustomerNo>100200</CustomerNo>"
                + (signature == null ? "" : "<Signature>" + signature + "</Signature>")
                + "<LastLanguage>" + lastLanguage + "</LastLanguage>"
                + (url == null ? "" : "<ConnectionUri>" + url + "</ConnectionUri>")
                + "</Config>");
        }

        protected void Scanner(params string[] barcodes)
        {
            // Writes one barcode per line and replaces any earlier content.
            File.WriteAllLines(ScannerDatei, barcodes);
        }

        /// <summary>
        /// Startet einen Shop-Stand-in auf einem freien Port und gibt seine URL zurück
        /// </summary>
        protected string ShopStarten(string email, string password)
        {
            // Binding to port 0 makes the OS pick a free port, which is read and released so the
            // HttpListener can take it.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            _shop = new HttpListener();
            _shop.Prefixes.Add("http://*:" + port + "/");
            _shop.Start();
            Shop = new ShopServer.Program(email, password);
            // The background thread does not keep the test process alive after the tests end.
            new Thread(() => Shop.Serve(_shop)) { IsBackground = true }.Start();
            return "http://localhost:" + port;
        }

        protected Form1 Starten()
        {
            var form = new Form1();
            _formulare.Add(form);
            form.Show();
            // Runs the messages that are already queued, so the form is shown and laid out before
            // the test reads it.
            Application.DoEvents();
            return form;
        }

        protected static T Element<T>(Form form, string name) where T : Control
        {
            // The search includes nested controls, and Single throws unless exactly one control
            // has this name.
            return (T)form.Controls.Find(name, true).Single();
        }

        protected static ToolStripItem Menue(Form form, string name)
        {
            // Searches only the top-level menu items and their direct drop-down items.
            return form.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                .SelectMany(i => new[] { i }.Concat(i.DropDownItems.Cast<ToolStripItem>()))
                .Single(i => i.Name == name);
        }

        protected static string Status(Form form)
        {
            return Element<StatusStrip>(form, "ss_TransferStatus").Items[0].Text;
        }

        protected static DataGridView Tabelle(Form form)
        {
            return Element<DataGridView>(form, "dg_Data");
        }

        protected static object Feld(object objekt, string name)
        {
            // Reads a private instance field through reflection.
            return objekt.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objekt);
        }

        /// <summary>
        /// Führt die Aktion aus und beantwortet jedes Meldungsfenster (oder jedes Fenster des
        /// angegebenen Typs), das sie öffnet; liefert die Texte der Fenster
        /// </summary>
        protected static List<string> Beantworten(DialogResult antwort, Action aktion, string fenster = "MessageBoxForm", Func<Form, string> text = null)
        {
            var texte = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // A WinForms timer only ticks while messages are processed, which the modal
                // dialog's own loop does while aktion is blocked.
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == fenster).ToList())
                    {
                        texte.Add(text == null ? (string)Feld(f, "msgbox_text") : text(f));
                        // Setting DialogResult on a modal form closes it and returns this value to
                        // the caller.
                        f.DialogResult = antwort;
                    }
                };
                timer.Start();
                aktion();
            }
            return texte;
        }

        /// <summary>
        /// Verarbeitet Nachrichten, bis die Bedingung erfüllt ist (höchstens 10 s)
        /// </summary>
        protected static bool Warten(Func<bool> bedingung)
        {
            DateTime ende = DateTime.Now.AddSeconds(10);
            while (!bedingung() && DateTime.Now < ende)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // Checks the condition once more, so false means it still failed after about 10
            // seconds.
            return bedingung();
        }

        public void Dispose()
        {
            foreach (Form form in _formulare.Where(f => !f.IsDisposed))
            {
                form.Close();
                form.Dispose();
            }
            if (_shop != null)
            {
                _shop.Close();
            }
            // Leaves the folder before deleting it, because the process's current directory cannot
            // be deleted.
            Environment.CurrentDirectory = Path.GetTempPath();
            // Deletes the folder and everything in it.
            Directory.Delete(Ordner, true);
        }
    }
}
