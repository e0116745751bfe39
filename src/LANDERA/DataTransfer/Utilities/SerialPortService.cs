using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace LANDERA.DataTransfer.Utilities
{
    /// <summary>
    /// Überwacht die seriellen Schnittstellen des Systems und meldet,
    /// wenn eine Schnittstelle hinzukommt oder wegfällt
    /// </summary>
    public static class SerialPortService
    {
        /// <summary>
        /// Die zuletzt gefundenen seriellen Ports
        /// </summary>
        private static string[] _serialPorts;

        /// <summary>
        /// Zeitgeber für die Abfrage der Ports
        /// </summary>
        private static Timer _timer;

        /// <summary>
        /// Die angemeldeten Ereignisbehandlungen
        /// </summary>
        private static EventHandler<PortsChangedArgs> _portsChanged;

        /// <summary>
        /// Wird ausgelöst, wenn sich die seriellen Ports ändern;
        /// die erste Anmeldung startet die Überwachung
        /// </summary>
        public static event EventHandler<PortsChangedArgs> PortsChanged
        {
            add
            {
                _portsChanged += value;
                if (_timer == null)
                {
                    _serialPorts = SerialPort.GetPortNames();
                    _timer = new Timer(CheckPorts, null, 1000, 1000);
                }
            }
            remove
            {
                _portsChanged -= value;
            }
        }

        /// <summary>
        /// Vergleicht die aktuellen Ports mit den zuletzt gefundenen
        /// </summary>
        private static void CheckPorts(object state)
        {
            string[] ports = SerialPort.GetPortNames();
            EventType? eventType = null;

            if (ports.Except(_serialPorts).Any())
            {
                eventType = EventType.Insertion;
            }
            else if (_serialPorts.Except(ports).Any())
            {
                eventType = EventType.Removal;
            }

            _serialPorts = ports;

            EventHandler<PortsChangedArgs> handler = _portsChanged;
            if (eventType.HasValue && handler != null)
            {
                handler(null, new PortsChangedArgs(eventType.Value, ports));
            }
        }

        /// <summary>
        /// Beendet die Überwachung
        /// </summary>
        public static void CleanUp()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }
    }
}
