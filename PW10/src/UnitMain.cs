/*
 * Records each start and exit of watched processes as a row of name, event text and time. The rows
 * live in a DataSet that is saved as XML with its schema after every change and shown newest first
 * in the host's control panel. Load reads the unwatched list from the unit's settings, opens or
 * creates the database, notes the names of running processes, asks the host for start and exit
 * events and builds the panel; ProcessStarted and ProcessExited then feed AddRecord. The state is
 * static so CleanDBForm and RestoreDBForm can prune or replace the database, then call
 * SaveDatabase and UpdateItems in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ProcessCommander.Units.UnitCore;
using ProcessWatcher;

namespace ProcessCommander
{
    /// <summary>
    /// Jednotka, ktera zaznamenava spusteni a ukonceni sledovanych procesu do databaze.
    /// </summary>
    public class UnitMain : IUnit
    {
        #region Attributes

        static IApplication _app;
        static IMsg _msg;
        static ISettings _settings;
        static int _unitId;
        /// <summary>
        /// Starts as the single "*" so WatchedAll is true even before Load reads the settings.
        /// </summary>
        static List<string> _unWatchedProcess = new List<string>(new string[] { "*" });
        static DataSet _database;

        /// <summary>
        /// Mono cannot read the name of an ended process, so the names are kept by process id.
        /// </summary>
        static Dictionary<int, string> _names = new Dictionary<int, string>();

        static string DB_FILE = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ProcessCommander\\Settings\\ProcessWatcherDB.xml";
        public const string TABLE = "Processes";

        #endregion

        #region Public methods

        public bool Load(int unitId, int listViewWidth, IApplication app, IMsg msg, ref MenuStrip mainMenu, ref ContextMenuStrip contextMenu)
        {
            _unitId = unitId;
            _app = app;
            _msg = msg;

            _settings = App.CreateSettings("ProcessWatcher");
            Settings.Load();
            string value = Settings.GetValue("UnWatchedProcess");
            // A missing setting keeps "*", so everything is watched. A stored empty string gives
            // an empty list, which also records every process because nothing can match. For
            // example, "a;;b" gives the entries a and b.
            _unWatchedProcess = new List<string>(value == null ? new string[] { "*" } : value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));

            _database = ReadDatabase(DB_FILE);
            if (_database == null)
            {
                _database = new DataSet("ProcessWatcher");
                DataTable table = _database.Tables.Add(TABLE);
                table.Columns.Add("Name", typeof(string));
                table.Columns.Add("Event", typeof(string));
                table.Columns.Add("Time", typeof(DateTime));
            }

            _names.Clear();
            foreach (Process process in Process.GetProcesses())
            {
                // Processes whose name cannot be read are skipped, so their exit is never
                // recorded.
                try { _names[process.Id] = process.ProcessName; } catch { }
            }

            // Splits the panel width into twentieths shared 8:5:7; 400 px gives 20, so the columns
            // are 160, 100 and 140, and any remainder of the division is dropped.
            int width = listViewWidth / 20;
            ColumnHeader chName = new ColumnHeader();
            chName.Text = "Proces";
            chName.Width = width * 8;
            ColumnHeader chEvent = new ColumnHeader();
            chEvent.Text = "Událost";
            chEvent.Width = width * 5;
            ColumnHeader chTime = new ColumnHeader();
            chTime.Text = "Čas";
            chTime.Width = width * 7;

            App.ProcessesEvents(UnitId, true, true);

            // Arguments follow IApplication.CreateControlPanel: no buttons or context menu,
            // multiselect and sort off, settings button on.
            App.CreateControlPanel(UnitId, "Sledování procesů", new Button[0], new ColumnHeader[] { chName, chEvent, chTime }, null, false, false, true);

            UpdateItems();

            return true;
        }

        public void ProcessStarted(Process process)
        {
            // The name is stored before the record is added so ProcessExited can still find it
            // after the process has ended; if it cannot be read, neither this start nor the later
            // exit is recorded.
            try { _names[process.Id] = process.ProcessName; } catch { return; }
            AddRecord(_names[process.Id], "Spuštěn");
        }

        public void ProcessExited(Process process)
        {
            string name;
            // Removing the id after use lets the system reuse that id for a new process without
            // the old name being attached to it.
            if (_names.TryGetValue(process.Id, out name))
            {
                _names.Remove(process.Id);
                AddRecord(name, "Ukončen");
            }
        }

        private static void AddRecord(string name, string processEvent)
        {
            // The name check is exact and case-sensitive, so an entry "Notepad" does not exclude
            // "notepad"; starts and exits both pass through here.
            if (WatchedAll || !UnWatchedProcess.Contains(name))
            {
                // Every record rewrites the whole file and refills the whole panel.
                Database.Tables[TABLE].Rows.Add(name, processEvent, DateTime.Now);
                SaveDatabase();
                UpdateItems();
            }
        }

        /// <summary>
        /// Nacte databazi ze souboru; vraci null, neni-li soubor databazi sledovani procesu.
        /// </summary>
        public static DataSet ReadDatabase(string fileName)
        {
            DataSet database = new DataSet();
            try
            {
                // Any read error, such as a missing file or malformed XML, returns null instead of
                // throwing.
                database.ReadXml(fileName);
            }
            catch
            {
                return null;
            }
            DataTable table = database.Tables[TABLE];
            // A file written without its schema is read back with Time as a string, and this test
            // rejects it.
            if (table == null || !table.Columns.Contains("Name") || !table.Columns.Contains("Event") || !table.Columns.Contains("Time") || table.Columns["Time"].DataType != typeof(DateTime))
                return null;
            return database;
        }

        public static void SaveDatabase()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DB_FILE));
            // The schema is written so that ReadDatabase gets Time back typed as DateTime.
            Database.WriteXml(DB_FILE, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Naplni ovladaci panel zaznamy databaze, nejnovejsi nahore.
        /// </summary>
        public static void UpdateItems()
        {
            List<ListViewItem> items = new List<ListViewItem>();
            // The empty filter selects every row, and the sort string puts the newest first.
            foreach (DataRow row in Database.Tables[TABLE].Select("", "Time DESC"))
                items.Add(new ListViewItem(new string[] { (string)row["Name"], (string)row["Event"], ((DateTime)row["Time"]).ToString() }));

            // The panel is cleared first so that it mirrors the table instead of growing on each
            // call.
            App.ClearItems(UnitId);
            App.AddItems(UnitId, items.ToArray());
        }

        public static void OpeHelp()
        {
            try
            {
                Process.Start(new ProcessStartInfo(Application.StartupPath + "\\Help\\Sledování procesů.pdf"));
            }
            catch (Exception ex)
            {
                Msg.ShowStop("Nemohu otevřít nápovědu: " + ex.Message);
            }
        }

        public void ShowSettings()
        {
            SettingsForm setForm = new SettingsForm();
            setForm.ShowDialog();

            // The list is saved whatever result the dialog closed with; it is joined with ";",
            // which is the form Load splits on.
            Settings.SetValue("UnWatchedProcess", string.Join(";", UnWatchedProcess.ToArray()));
            Settings.Save();
        }

        public void Close()
        {
        }

        public void AllUnitsLoaded(IUnit[] units)
        {
        }

        public void ItemsUpdated()
        {
        }

        public void DoubleClickItem()
        {
        }

        public void BaloonClicked()
        {
        }

        public object PublicMethod_1(object param)
        {
            return null;
        }

        public object PublicMethod_2(object param)
        {
            return null;
        }

        #endregion

        #region Public properties

        public string Name
        {
            get { return "Sledování procesů"; }
        }

        public string Code
        {
            get { return "PW10"; }
        }

        public string HelpCommand
        {
            get { return Application.StartupPath + "\\Help\\Sledování procesů.pdf"; }
        }

        public static IApplication App
        {
            get { return _app; }
        }

        public static IMsg Msg
        {
            get { return _msg; }
        }

        public static ISettings Settings
        {
            get { return _settings; }
        }

        public static int UnitId
        {
            get { return _unitId; }
        }

        /// <summary>
        /// Nesledovane procesy; jedina polozka "*" znamena sledovat vse.
        /// </summary>
        public static List<string> UnWatchedProcess
        {
            get { return _unWatchedProcess; }
        }

        public static bool WatchedAll
        {
            // A "*" anywhere in the list, not only as the sole entry, switches on watching
            // everything.
            get { return _unWatchedProcess.Contains("*"); }
        }

        public static DataSet Database
        {
            get { return _database; }
            set { _database = value; }
        }

        #endregion
    }
}
