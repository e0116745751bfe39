using System;

namespace LANDERA.DataTransfer.Utilities
{
    /// <summary>
    /// Argument für serielle Schnittstellenveränderungs-Ereignisse
    /// </summary>
    public class PortsChangedArgs : EventArgs
    {
        /// <summary>
        /// Der Ereignistyp
        /// </summary>
        private readonly EventType _eventType;

        /// <summary>
        /// Die seriellen Ports
        /// </summary>
        private readonly string[] _serialPorts;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public PortsChangedArgs(EventType eventType, string[] serialPorts)
        {
            _eventType = eventType;
            // The array is stored by reference, so later changes by the creator show through
            // SerialPorts.
            _serialPorts = serialPorts;
        }

        /// <summary>
        /// Die Liste der seriellen Ports
        /// </summary>
        public string[] SerialPorts
        {
            get
            {
                // The same array instance is handed to every reader, so a handler that modifies it
                // affects all later handlers.
                return _serialPorts;
            }
        }
        
        /// <summary>
        /// Der Ereignistyp
        /// </summary>
        public EventType EventType
        {
            get
            {
                return _eventType;
            }
        }
    }
}
