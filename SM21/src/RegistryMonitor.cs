using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;

namespace ProcessCommander
{
    /// <summary>
    /// Polls a registry key every three seconds on a Windows Forms timer. Each tick compares the
    /// value names and the text of their values against the previous snapshot, then raises
    /// CreatedValue, RemovedValue or ChangedValue once for each difference.
    /// </summary>
    public class RegistryMonitor : IDisposable
    {
        RegistryKey key;
        Timer timer;
        /// <summary>
        /// Holds the last snapshot as pairs of value name and value text. Each tick replaces it as
        /// a whole so the next tick compares against it.
        /// </summary>
        List<KeyValuePair<string, string>> data;
        public RegistryMonitor(RegistryKey key)
        {
            timer = new Timer();
            timer.Tick +=new EventHandler(timer_Tick);
            data = new List<KeyValuePair<string, string>>();
            // The interval is in milliseconds, so an edit can show up to about three seconds late.
            // Polling only begins once Start is called.
            timer.Interval = 3000;
            this.key = key;
            // Taking the first snapshot here means values that already exist at construction are
            // never reported as created.
            data = GetValues();
        }

        /// <summary>
        /// Matches names with a linear scan using ordinal string equality, so one tick costs
        /// roughly the product of the two snapshot sizes in comparisons.
        /// </summary>
        private bool ContainsKey(string key, List<KeyValuePair<string, string>> list)
        {
            foreach (KeyValuePair<string, string> item in list)
            {
                if (item.Key == key)
                    return true;
            }
            return false;
        }

        private List<KeyValuePair<string, string>> GetValues()
        {
            List<KeyValuePair<string, string>> Result = new List<KeyValuePair<string, string>>();
            foreach (string item in key.GetValueNames())
            {
                // Each value is stored as its ToString text, so two readings count as different
                // only when that text differs.
                Result.Add(new KeyValuePair<string, string>(item, key.GetValue(item).ToString()));
            }
            return Result;
        }

        private KeyValuePair<string, string> GetValueByKey(string key, List<KeyValuePair<string, string>> list)
        {
            foreach (KeyValuePair<string, string> item in list)
            {
                if (item.Key == key)
                    return item;
            }
            // Returns an empty pair when the name is absent, which can look the same as a present
            // value with empty text. Callers must test presence first, as the change loop does.
            return new KeyValuePair<string, string>(string.Empty, string.Empty);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // For example, old {A:1, B:2} and new {B:3, C:4} raise Created for C, Removed for A,
            // and Changed for B carrying the new pair (B, 3).
            List<KeyValuePair<string, string>> newdata = GetValues();
            if (newdata.Count > 0)
            {
                foreach (KeyValuePair<string, string> item in newdata)
                {
                    if (!ContainsKey(item.Key,data))
                        OnCreatedValue(this,RegistryEventType.Created,key, item, DateTime.Now);
                }
            }
            if (data.Count > 0)
            {
                foreach (KeyValuePair<string, string> item in data)
                {
                    if (!ContainsKey(item.Key, newdata))
                        OnRemovedValue(this,RegistryEventType.Removed,key, item, DateTime.Now);
                }
            }

            foreach(KeyValuePair<string, string> item in data)
            {
                KeyValuePair<string, string> pair = GetValueByKey(item.Key, newdata);
                // Values that vanished are skipped here rather than reported as changed.
                if (ContainsKey(item.Key, newdata) && item.Value != pair.Value)
                    OnChangedValue(this,RegistryEventType.Changed, key, pair, DateTime.Now);
            }
            // The snapshot is swapped only after all three loops, so every event in a tick is
            // measured against the same earlier state.
            data = newdata;
        }

        public void Start()
        {
            // The Enabled guards let Start and Stop be called repeatedly without effect.
            if (!timer.Enabled)
                timer.Start();
        }

        public void Stop()
        {
            if (timer.Enabled)
                timer.Stop();
        }

        public event CreatedValueEventHandler CreatedValue;

        protected void OnCreatedValue(object sender,RegistryEventType eventType,RegistryKey where, KeyValuePair<string, string> value, DateTime time)
        {
            RegistryEventArgs e = new RegistryEventArgs(eventType, where, value, time);
            // When there are no subscribers the event is dropped, but the snapshot still advances,
            // so that difference is not raised again.
            if (CreatedValue != null)
                CreatedValue(sender, e);
        }

        public event RemovedValueEventHandler RemovedValue;

        protected void OnRemovedValue(object sender, RegistryEventType eventType, RegistryKey where, KeyValuePair<string, string> value, DateTime time)
        {
            RegistryEventArgs e = new RegistryEventArgs(eventType, where, value, time);
            if (RemovedValue != null)
                RemovedValue(sender, e);
        }

        public event ChangedValueEventHandler ChangedValue;

        protected void OnChangedValue(object sender, RegistryEventType eventType, RegistryKey where, KeyValuePair<string, string> value, DateTime time)
        {
            RegistryEventArgs e = new RegistryEventArgs(eventType, where, value, time);
            if (ChangedValue != null)
                ChangedValue(sender, e);
        }

        /// <summary>
        /// Dispose stops polling and releases the timer; the key stays as it is.
        /// </summary>
        public void Dispose()
        {
            this.Stop();
            timer.Dispose();
        }

        public delegate void CreatedValueEventHandler(object sender, RegistryEventArgs e);
        public delegate void RemovedValueEventHandler(object sender, RegistryEventArgs e);
        public delegate void ChangedValueEventHandler(object sender, RegistryEventArgs e);
    }
}
