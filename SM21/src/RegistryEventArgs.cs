using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace ProcessCommander
{
    /// <summary>
    /// One change that a RegistryMonitor found: what happened, in which key, to which value
    /// (name and text) and when.
    /// </summary>
    public class RegistryEventArgs : EventArgs
    {
        RegistryEventType eventType;
        RegistryKey where;
        KeyValuePair<string, string> value;
        DateTime time;

        public RegistryEventArgs(RegistryEventType eventType, RegistryKey where, KeyValuePair<string, string> value, DateTime time)
        {
            this.eventType = eventType;
            this.where = where;
            this.value = value;
            this.time = time;
        }

        public RegistryEventType EventType
        {
            get { return eventType; }
        }

        public RegistryKey Where
        {
            get { return where; }
        }

        public KeyValuePair<string, string> Value
        {
            get { return value; }
        }

        public DateTime Time
        {
            get { return time; }
        }
    }
}
