// Stand-in für die Scanner-Bibliothek Opticon.csp2.net und das Gerät OPN2001, die es hier
// nicht gibt. Der Speicher des Scanners ist eine Textdatei, ein Barcode je Zeile, deren Pfad
// die Umgebungsvariable CSP2_DEVICE nennt: solange die Datei existiert, ist der Scanner an
// Port 1 angeschlossen. Nur die Member, die DeviceConnector aufruft.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Opticon
{
    public static class csp2
    {
        /// <summary>
        /// Ein gelesener Barcode
        /// </summary>
        public class BarCodeDataPacket
        {
            public string strBarData;
        }

        /// <summary>
        /// Die zuletzt mit ReadData gelesenen Barcodes
        /// </summary>
        private static List<string> _barcodes = new List<string>();

        private static string DeviceFile
        {
            get { return Environment.GetEnvironmentVariable("CSP2_DEVICE"); }
        }

        private static bool Connected
        {
            get { return !string.IsNullOrEmpty(DeviceFile) && File.Exists(DeviceFile); }
        }

        /// <summary>
        /// Trägt im ersten Element den Port des angeschlossenen Geräts ein (1), sonst 0
        /// </summary>
        /// <returns>Die Anzahl gefundener Geräte</returns>
        public static int GetOpnCompatiblePorts(int[] portArray)
        {
            portArray[0] = Connected ? 1 : 0;
            return portArray[0];
        }

        public static int Init(int port)
        {
            return port == 1 && Connected ? 0 : -1;
        }

        /// <summary>
        /// Liest den Speicher des Geräts
        /// </summary>
        /// <returns>Die Anzahl gelesener Barcodes</returns>
        public static int ReadData()
        {
            _barcodes = Connected
                ? File.ReadAllLines(DeviceFile).Where(line => line.Trim().Length > 0).Select(line => line.Trim()).ToList()
                : new List<string>();
            return _barcodes.Count;
        }

        public static int DataAvailable()
        {
            return _barcodes.Count > 0 ? 1 : 0;
        }

        public static int GetPacket(out BarCodeDataPacket packet, int index)
        {
            packet = new BarCodeDataPacket { strBarData = _barcodes[index] };
            return 0;
        }

        /// <summary>
        /// Löscht den Speicher des Geräts
        /// </summary>
        public static int ClearData()
        {
            _barcodes.Clear();
            if (!Connected)
            {
                return -1;
            }
            File.WriteAllText(DeviceFile, "");
            return 0;
        }
    }
}
