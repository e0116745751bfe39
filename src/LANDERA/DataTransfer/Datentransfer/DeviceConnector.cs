using System;
using System.Runtime.InteropServices;
using Opticon;

namespace LANDERA.DataTransfer.Datentransfer
{

    public class DeviceConnector
    {
        #region csp2.dll methods
        /// <summary>
        /// Searches all serial ports of the operating system for connected
        /// OPN2001 compatible devices. The method has an integer array as an 
        /// argument; the index numbers and the corresponding serial ports are
        /// as follows: 1 = Com1, 2 = Com2, 3 = Com3, ... 256 = Com256. It is
        /// desirable to declare the array to have 99 elements in size in order
        /// to search COM ports up to COM99. If the size of the array is greater
        /// than 99, the returned array still contains only 99 valid elements.
        /// This is because of OPN2001's hardware limitation and our software's
        /// legacy.
        /// </summary>
        [DllImport("csp2.dll", EntryPoint = "csp2GetOpnCompatiblePorts")]
        public static extern int GetOpnCompatiblePorts( [ Out ]
            [ MarshalAs( UnmanagedType.LPArray ) ] int[ ] portArray );
        #endregion

        /// <summary>
        /// True only when the first value reported by the port probe is non-zero. Any exception
        /// from the probe is treated as "not connected" instead of being passed to the caller.
        /// </summary>
        public static bool DeviceConnected
        {
            get
            {
                try
                {
                    // One slot is enough because only the first reported value is checked.
                    int[] portArray = new int[1];
                    csp2.GetOpnCompatiblePorts(portArray);

                    if (portArray[0] != 0) return true;

                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Liest die Daten vom Datenfunk
        /// </summary>
        /// <returns>Die eingelesenen Daten, getrennt durch '|'</returns>
        public static string GetData()
        {
            // This is the same probe as DeviceConnected. A zero first value returns an empty
            // string before Init or any read is attempted.
            int[] portArray = new int[1];
            csp2.GetOpnCompatiblePorts(portArray);

            if (portArray[0] != 0)
            {
                csp2.Init(portArray[0]);
            }
            else
            {
                return "";
            }

            int barCount = csp2.ReadData();
            String BarCodes = "";
            csp2.BarCodeDataPacket Packet = null;

            // Packets are read only when DataAvailable returns 1. Otherwise the result stays
            // empty, even if ReadData reported a count.
            if (csp2.DataAvailable() == 1)
            {
                for (int i = 0; i < barCount; i++)
                {
                    csp2.GetPacket(out Packet, i);
                    // The separator goes before every packet except the first, so there is no
                    // leading or trailing '|'. For example, packets "A", "B" and "C" give "A|B|C".
                    if (i != 0)
                    {
                        BarCodes += "|";
                    }
                    BarCodes += Packet.strBarData;
                }

            }

            return BarCodes;
        }

        public static void EraseData()
        {
            csp2.ClearData();
        }
    }

}
