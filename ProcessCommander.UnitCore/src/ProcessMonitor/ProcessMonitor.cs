using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

namespace ProcessCommander.ProcessMonitor
{
    /// <summary>
    /// Trieda reprezentujuca udalost procesu.
    /// </summary>
    public class ProcessEventArgs : EventArgs
    {
        private Process _process;
        private DateTime _time;
        /// <summary>
        /// Inicializace.
        /// </summary>
        /// <param name="process">Proces</param>
        /// <param name="time">Cas</param>
        public ProcessEventArgs(Process process, DateTime time)
        {
            _process = process;
            _time = time;
        }
        /// <summary>
        /// Vrat proces.
        /// </summary>
        public Process Process
        {
            get { return _process; }
        }
        /// <summary>
        /// Vrat cas.
        /// </summary>
        public DateTime Time
        {
            get { return _time; }
        }
        /// <summary>
        /// Vrat trridu.
        /// </summary>
        /// <returns>Textovy retezec</returns>
        public override string ToString()
        {
            return "ProcessCommander.ProcessMonitor.ProcessEventArgs";
        }
        /// <summary>
        /// Porovnani.
        /// </summary>
        /// <param name="obj">Objekt</param>
        /// <returns>True nebo false</returns>
        public override bool Equals(object obj)
        {
            ProcessEventArgs o = (ProcessEventArgs)obj;
            // Two event args are equal when they have the same process id and the same timestamp.
            if (this._process.Id == o._process.Id && this._time == o._time)
                return true;
            return false;
        }
        /// <summary>
        /// Vrati Hash kod.
        /// </summary>
        /// <returns>Cele cislo</returns>
        public override int GetHashCode()
        {
            return _process.Id.GetHashCode() ^ _time.GetHashCode();
        }
    }
    /// <summary>
    /// Monitor procesu.
    /// </summary>
    public class ProcessMonitor : IDisposable
    {
        private Timer _mainTimer;
        private List<Process> _previous;
        private bool _isAlive;
        public delegate void ProcessEventHandler(object sender, ProcessEventArgs e);
        /// <summary>
        /// Udalost zacatku procesu.
        /// </summary>
        public event ProcessEventHandler ProcessStarted;
        /// <summary>
        /// Udalost ukonceni procesu.
        /// </summary>
        public event ProcessEventHandler ProcessExited;
        /// <summary>
        /// Inicializace.
        /// </summary>
        public ProcessMonitor()
        {
            _isAlive = false;
            _previous = new List<Process>();
            _mainTimer = new Timer();
            // The process list is polled once a second on the UI thread. Events are only raised
            // while a message loop is running.
            _mainTimer.Interval = 1000;
            _mainTimer.Tick += new EventHandler(mainTimer_Tick);
        }
        /// <summary>
        /// Vyvolani udalosti zacatku procesu.
        /// </summary>
        /// <param name="sender">Odesilatel</param>
        /// <param name="process">Proces</param>
        /// <param name="time">Cas</param>
        protected void OnProcessStarted(object sender, Process process, DateTime time)
        {
            if (ProcessStarted != null)
                ProcessStarted(sender, new ProcessEventArgs(process, time));
        }
        /// <summary>
        /// Vyvolani udalosti ukonceni procesu.
        /// </summary>
        /// <param name="sender">Odesilatel</param>
        /// <param name="process">Proces</param>
        /// <param name="time">Cas</param>
        protected void OnProcessExited(object sender, Process process, DateTime time)
        {
            if (ProcessExited != null)
                ProcessExited(sender, new ProcessEventArgs(process, time));
        }
        /// <summary>
        /// Zapni monitorovani.
        /// </summary>
        public void Start()
        {
            // The guard makes repeated Start and Stop calls no-ops.
            if (!_isAlive)
            {
                _mainTimer.Start();
                _isAlive = true;
            }
        }
        /// <summary>
        /// Vypni monitorovani.
        /// </summary>
        public void Stop()
        {
            if (_isAlive)
            {
                _mainTimer.Stop();
                _isAlive = false;
            }
        }
        /// <summary>
        /// Vraci zda je monitor aktivni.
        /// </summary>
        public bool IsAlive
        {
            get { return _isAlive; }
        }
        
        private void mainTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                Process[] current = Process.GetProcesses();
                // Every tick compares the ids, so a start and an exit within the same tick are both
                // found even when the count stays the same.
                if (_previous.Count > 0)
                {
                    for (int i = 0; i < current.Length; i++)
                    {
                        // The first tick only records a baseline, so processes already running are
                        // never reported as started.
                        if(_previous.Count > 0)
                        {
                            bool isNew = true;
                            foreach (Process process in _previous)
                            {
                                if (process.Id == current[i].Id)
                                {
                                    isNew = false;
                                    break;
                                }
                            }
                            if (isNew)
                            {
                                OnProcessStarted(this, current[i], DateTime.Now);
                            }
                        }
                    }
                }
                if (_previous.Count > 0)
                {
                    foreach (Process process in _previous)
                    {
                        bool hasExited = true;
                        for (int i = 0; i < current.Length; i++)
                        {
                            if (current[i].Id == process.Id)
                            {
                                hasExited = false;
                                break;
                            }
                        }
                        if (hasExited)
                        {
                            // The reported Process is the earlier snapshot object, so querying its
                            // live state after the exit may throw.
                            OnProcessExited(this, process, DateTime.Now);
                        }
                    }
                }
                // The snapshot is replaced on every tick, whether or not any event fired.
                _previous.Clear();
                foreach (Process process in current)
                {
                    _previous.Add(process);
                }
            }
            catch
            {
                // On any failure, including an exception from an event handler, the baseline is
                // rebuilt and the changes from this tick are not reported.
                _previous.Clear();
                Process[] current = Process.GetProcesses();
                foreach (Process process in current)
                {
                    _previous.Add(process);
                }
            }
        }
        /// <summary>
        /// Zrus instanci.
        /// </summary>
        public void Dispose()
        {
            Stop();
            _previous.Clear();
            _mainTimer.Dispose();
        }
        /// <summary>
        /// Porovna s jinym typem.
        /// </summary>
        /// <param name="obj">Objekt</param>
        /// <returns>True nebo false</returns>
        public override bool Equals(object obj)
        {
            // The cast throws for a non-ProcessMonitor argument. Lists and timers are compared by
            // reference.
            ProcessMonitor o = (ProcessMonitor)obj;
            return (o._previous.Equals(this._previous) && o._mainTimer.Equals(this._mainTimer)
                && o.IsAlive == this.IsAlive);
        }
        /// <summary>
        /// Vrati HashKod.
        /// </summary>
        /// <returns>Cele cislo</returns>
        public override int GetHashCode()
        {
            return _previous.GetHashCode() ^ _mainTimer.GetHashCode();
        }
        /// <summary>
        /// Vrati nazev tridy.
        /// </summary>
        /// <returns>Umisteni a nazev Tridy</returns>
        public override string ToString()
        {
            return "ProcessCommander.ProcessMonitor.ProcessMonitor";
        }   
    }
}
