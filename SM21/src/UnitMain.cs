/*
 * Lists the programs Windows is set to start, then watches those places for changes. It reads
 * three HKLM keys (Run, RunOnce, RunOnceEx), two HKCU keys (Run, RunOnce) and the *.lnk shortcuts
 * of the Startup folder, plus an All Users variant of it, into a list view the host owns. Load
 * must run first: it stores the host, message and settings objects in static fields, builds the
 * buttons, menu and columns, creates the control panel, fills the rows and, when the host is
 * activated, starts the registry and folder monitors. Each monitor notification passes a per-kind
 * setting filter, is pushed onto a shared stack of StartupEvent objects, is announced by a balloon
 * tip and triggers a full reload. Close stops the monitors, empties the stack and clears the
 * static host references.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using ProcessCommander;
using ProcessCommander.Units.UnitCore;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using ProcessCommander.Design;
using ProcessCommander.Properties;
using System.Drawing;
using System.ComponentModel;

namespace ProcessCommander
{
    /// <summary>
    /// The static fields make every instance share one host, settings store and event stack, and
    /// each constructor call resets them, so the static properties only return usable objects
    /// between Load and Close.
    /// </summary>
    public class UnitMain : IUnit
    {
        #region Attributes

        static IApplication _app;
        static IMsg _msg;
        static ISettings _settings;
        /// <summary>
        /// Stays -1 until Load stores the id the host assigns; every host call and balloon tip
        /// passes it back.
        /// </summary>
        static int _unitId;

        /// <summary>
        /// Set by Load before InitComponents divides it into twentieths to size the four columns.
        /// </summary>
        int _listViewWidth;

        exButton btnUpdate;
        exButton btnModify;
        exButton btnRemove;
        exButton btnEvents;
        exButton btnExport;

        /// <summary>
        /// Handed to the host in this order by CreateControlPanel and disposed one by one in Close.
        /// </summary>
        exButton[] buttons;

        private ContextMenuStrip cmContextMenu;
        private ToolStripMenuItem itmModify;
        private ToolStripMenuItem itmRemove;
        private ToolStripSeparator itmSeparator;
        private ToolStripMenuItem itmEvents;
        private ToolStripMenuItem itmNew;

        private ColumnHeader chProgram;
        private ColumnHeader chParameter;
        private ColumnHeader chRoot;
        private ColumnHeader chLoadedFrom;

        private ColumnHeader[] columnHeaders;

        /// <summary>
        /// Found by AllUnitsLoaded among the loaded units; while it is null, Export only shows a
        /// warning.
        /// </summary>
        static IUnit exporter = null;

        /// <summary>
        /// The first four monitors are built with the instance; the fifth is chosen in the
        /// constructor. Each one watches one of the keys that UpdateItems reads.
        /// </summary>
        private RegistryMonitor registryMonitor1 = new RegistryMonitor(Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run"));
        private RegistryMonitor registryMonitor2 = new RegistryMonitor(Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\RunOnce"));
        private RegistryMonitor registryMonitor3 = new RegistryMonitor(Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\RunOnceEx"));
        private RegistryMonitor registryMonitor4 = new RegistryMonitor(Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run"));
        private RegistryMonitor registryMonitor5;

        /// <summary>
        /// The user's Startup folder, taken once. Mono names none, so then the per-user folder
        /// that Windows keeps under ApplicationData is used.
        /// </summary>
        static string startupPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup) != string.Empty
            ? Environment.GetFolderPath(Environment.SpecialFolder.Startup)
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Windows", "Start Menu", "Programs", "Startup");

        /// <summary>
        /// Watches only *.lnk files directly in startupPath. The folder must exist when the
        /// instance is created, because the watcher constructor rejects a missing directory.
        /// </summary>
        private FileSystemWatcher fileMonitor = new FileSystemWatcher
            (startupPath, "*.lnk");

        /// <summary>
        /// UpdateItems refills this list, with the entry name as the key; that name is also the
        /// image key of the matching row.
        /// </summary>
        private ImageList images = new ImageList();

        /// <summary>
        /// Last in, first out: BaloonClicked always pops the most recently pushed event.
        /// </summary>
        static Stack<StartupEvent> startupEvents = new Stack<StartupEvent>();

        private ToolTip toolTip = new ToolTip();

        #endregion

        #region Private methods

        public UnitMain()
        {
            // Only the minor version picks the spelling of the HKCU RunOnce key. For example,
            // version 6.0 opens "Runonce" and 6.1 opens "RunOnce".
            if (Environment.OSVersion.Version.Minor == 0)
            {
                registryMonitor5 = new RegistryMonitor(Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Runonce"));
            }
            else
            {
                registryMonitor5 = new RegistryMonitor(Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\RunOnce"));
            }

            // The stack is static, so a new instance drops any events kept by an earlier one.
            startupEvents = new Stack<StartupEvent>();

            // Until Load runs, App, Msg and Settings return null and UnitId returns -1.
            _app = null;
            _msg = null;
            _settings = null;
            _listViewWidth = 0;
            exporter = null;
            _unitId = -1;

            btnUpdate = new exButton();
            btnModify = new exButton();
            btnRemove = new exButton();
            btnEvents = new exButton();
            btnExport = new exButton();

            cmContextMenu = new ContextMenuStrip();
            itmModify = new ToolStripMenuItem();
            itmRemove = new ToolStripMenuItem();
            itmSeparator = new ToolStripSeparator();
            itmEvents = new ToolStripMenuItem();
            itmNew = new ToolStripMenuItem();

            chProgram = new ColumnHeader();
            chParameter = new ColumnHeader();
            chRoot = new ColumnHeader();
            chLoadedFrom = new ColumnHeader();
        }

        /// <summary>
        /// Must run after Load has stored _listViewWidth and the host, since it reads App.Activated
        /// and divides the width. It only wires handlers and sets properties; the monitors start
        /// later, in StartMonitor.
        /// </summary>
        private void InitComponents()
        {
            // All three event kinds of every registry monitor go to one handler, which tells them
            // apart by EventType.
            registryMonitor1.CreatedValue += new RegistryMonitor.CreatedValueEventHandler(registryMonitor_ChangedValue);
            registryMonitor1.ChangedValue += new RegistryMonitor.ChangedValueEventHandler(registryMonitor_ChangedValue);
            registryMonitor1.RemovedValue += new RegistryMonitor.RemovedValueEventHandler(registryMonitor_ChangedValue);

            registryMonitor2.CreatedValue += new RegistryMonitor.CreatedValueEventHandler(registryMonitor_ChangedValue);
            registryMonitor2.ChangedValue += new RegistryMonitor.ChangedValueEventHandler(registryMonitor_ChangedValue);
            registryMonitor2.RemovedValue += new RegistryMonitor.RemovedValueEventHandler(registryMonitor_ChangedValue);

            registryMonitor3.CreatedValue += new RegistryMonitor.CreatedValueEventHandler(registryMonitor_ChangedValue);
            registryMonitor3.ChangedValue += new RegistryMonitor.ChangedValueEventHandler(registryMonitor_ChangedValue);
            registryMonitor3.RemovedValue += new RegistryMonitor.RemovedValueEventHandler(registryMonitor_ChangedValue);

            registryMonitor4.CreatedValue += new RegistryMonitor.CreatedValueEventHandler(registryMonitor_ChangedValue);
            registryMonitor4.ChangedValue += new RegistryMonitor.ChangedValueEventHandler(registryMonitor_ChangedValue);
            registryMonitor4.RemovedValue += new RegistryMonitor.RemovedValueEventHandler(registryMonitor_ChangedValue);

            registryMonitor5.CreatedValue += new RegistryMonitor.CreatedValueEventHandler(registryMonitor_ChangedValue);
            registryMonitor5.ChangedValue += new RegistryMonitor.ChangedValueEventHandler(registryMonitor_ChangedValue);
            registryMonitor5.RemovedValue += new RegistryMonitor.RemovedValueEventHandler(registryMonitor_ChangedValue);


            fileMonitor.Created += new FileSystemEventHandler(fileMonitor_Changed);
            fileMonitor.Deleted += new FileSystemEventHandler(fileMonitor_Changed);
            fileMonitor.Changed += new FileSystemEventHandler(fileMonitor_Changed);

            //   exButtons

            btnUpdate.Name = "btnUpdate";
            btnUpdate.Text = "Aktualizovat";
            btnUpdate.Click += new EventHandler(btnUpdate_Click);
            toolTip.SetToolTip(btnUpdate, "Aktualizuje seznam programů po spuštění Windows.");

            btnModify.Name = "btnModify";
            btnModify.Text = "Upravit";
            btnModify.Click += new EventHandler(btnModify_Click);
            toolTip.SetToolTip(btnModify, "Otevře dialog pro úpravu vybrané aplikace.");

            btnRemove.Name = "btnRemove";
            btnRemove.Text = "Odstranit";
            btnRemove.Click += new EventHandler(btnRemove_Click);
            toolTip.SetToolTip(btnRemove, "Odstraní vybranou aplikaci ze seznamu.");

            btnEvents.Name = "btnEvents";
            btnEvents.Text = "Zmeškané události";
            // Uses the same condition Load uses to decide whether to start the monitors.
            btnEvents.Enabled = App.Activated;
            btnEvents.Click += new EventHandler(btnEvents_Click);
            toolTip.SetToolTip(btnEvents, "Zobrazí seznam zmeškaných událostí.");

            btnExport.Name = "btnExport";
            btnExport.Text = "Export";
            btnExport.Click += new EventHandler(btnExport_Click);
            // Stays disabled until AllUnitsLoaded finds an exporter unit.
            btnExport.Enabled = false;
            toolTip.SetToolTip(btnExport, "Exportuje zobrazená data.");

            buttons = new exButton[] { btnUpdate, btnExport, btnEvents, btnModify, btnRemove };

            // contextMenu

            itmModify.Name = "itmModify";
            itmModify.Text = "Upravit";
            itmModify.Image = Resources.modifyIcon.ToBitmap();
            // The menu items copy the tooltips of their buttons, so the buttons' SetToolTip calls
            // must come first.
            itmModify.ToolTipText = toolTip.GetToolTip(btnModify);
            itmModify.Click += new EventHandler(btnModify_Click);

            itmRemove.Name = "itmRemove";
            itmRemove.Text = "Odstranit";
            itmRemove.Image = Resources.iconRemove;
            itmRemove.ShortcutKeys = Keys.Delete;
            itmRemove.ToolTipText = toolTip.GetToolTip(btnRemove);
            itmRemove.Click += new EventHandler(btnRemove_Click);

            itmEvents.Name = "itmEvents";
            // The count is taken when the menu is built; cmContextMenu_Opening rewrites it each
            // time the menu opens.
            itmEvents.Text = "Zmeškané události ( " + startupEvents.Count + " )";
            itmEvents.ShortcutKeys = Keys.Z | Keys.Control;
            itmEvents.ToolTipText = toolTip.GetToolTip(btnEvents);
            itmEvents.Enabled = App.Activated;

            itmEvents.Click += new EventHandler(btnEvents_Click);

            itmNew.Name = "itmNew";
            itmNew.Text = "Přidat aplikaci";
            itmNew.ShortcutKeys = Keys.N | Keys.Control;
            itmEvents.Image = Resources.iconEvents.ToBitmap();
            itmNew.ToolTipText = "Přidá novou aplikaci pro spuštění po startu Windows";
            itmNew.Click += new EventHandler(itmNew_Click);

            cmContextMenu.Name = "cmContextMenu";
            cmContextMenu.Items.AddRange(new ToolStripItem[] { itmModify, itmRemove, itmSeparator, itmEvents, itmNew });
            cmContextMenu.Opening += new CancelEventHandler(cmContextMenu_Opening);

            // columnHeaders

            int width = _listViewWidth / 20;

            chProgram.Name = "chProgram";
            chProgram.Text = "Aplikace";
            chProgram.Width = width * 4;

            chParameter.Name = "chParameter";
            chParameter.Text = "Parametry";
            chParameter.Width = width * 7;

            chRoot.Name = "chRoot";
            chRoot.Text = "Root";
            chRoot.TextAlign = HorizontalAlignment.Center;
            chRoot.Width = width * 2;

            chLoadedFrom.Name = "chLoadedFrom";
            chLoadedFrom.Text = "Načteno z";
            chLoadedFrom.Width = width * 7;

            columnHeaders = new ColumnHeader[] { chProgram, chParameter, chRoot, chLoadedFrom };
        }

        void btnEvents_Click(object sender, EventArgs e)
        {
            // Opened without blocking, so it can stay open next to the list.
            ViewStartupEventsForm viewForm = new ViewStartupEventsForm();
            viewForm.Show();
        }

        void btnExport_Click(object sender, EventArgs e)
        {
            if (Exporter == null)
            {
                Msg.ShowWarning("Pro export je třeba nainstalovat jednotku Exporter");
                return;
            }

            // Builds an ordered list of tag pairs for the exporter: a title, startTable with a
            // column count of 4, then header cells. Cells are separated by ';' and each ends in
            // '*' plus its alignment. One "tr" pair follows per row, closed by endTable with a
            // null value.
            List<KeyValuePair<string, string>> tags = new List<KeyValuePair<string, string>>();
            tags.Add(new KeyValuePair<string, string>("title", "Programy po spuštění Windows"));
            tags.Add(new KeyValuePair<string, string>("startTable", "4"));
            tags.Add(new KeyValuePair<string, string>("th", "Aplikace*left;Parametry*left;Root*center;Načteno z*left"));

            // Reads the rows the host currently shows, so the export reflects the last
            // UpdateItems. A shortcut row becomes, for example,
            // "Foo.lnk*left;-*left;-*center;<full path>*left".
            foreach (ListViewItem item in App.GetAllItems(UnitId))
            {
                tags.Add(new KeyValuePair<string, string>("tr",
                    item.SubItems[0].Text + "*left;" +
                    item.SubItems[1].Text + "*left;" +
                    item.SubItems[2].Text + "*center;" +
                    item.SubItems[3].Text + "*left"));
            }

            tags.Add(new KeyValuePair<string, string>("endTable", null));

            Exporter.PublicMethod_1(tags);
        }

        void itmNew_Click(object sender, EventArgs e)
        {
            NewAppForm newForm = new NewAppForm();
            newForm.ShowDialog();
        }

        /// <summary>
        /// Returns the stored value if it parses as a bool. If the value is missing or unparseable,
        /// such as "yes", it writes all defaults and reads again, so "StartupChanges" would then
        /// give false. The defaults write only StartupNews, StartupRemoves and StartupChanges, so
        /// the retry finds a value only for those three names.
        /// </summary>
        public static bool GetStartupSettings(string param)
        {
            string val = Settings.GetValue(param);
            if (val != null)
            {
                bool val2 = false;

                if (bool.TryParse(val, out val2))
                {
                    return val2;
                }
            }

            SetDefaultSettings(); // load default settings

            return GetStartupSettings(param);
        }

        /// <summary>
        /// Overwrites all three settings, including ones the user had set correctly, then saves and
        /// reloads so later GetValue calls see the new values.
        /// </summary>
        public static void SetDefaultSettings()
        {
            Settings.SetValue("StartupNews", "True");
            Settings.SetValue("StartupRemoves", "False");
            Settings.SetValue("StartupChanges", "False");
            Settings.Save();
            Settings.Load();
        }

        /// <summary>
        /// Created, Deleted and Changed are subscribed. A Changed notification is reported as a
        /// change, when the StartupChanges setting allows it.
        /// </summary>
        private void fileMonitor_Changed(object sender, FileSystemEventArgs e)
        {
            // The "N/A" title is kept only for a change kind that no case handles.
            string title = "N/A";

            switch (e.ChangeType)
            {
                case WatcherChangeTypes.Created:
                    // Each case returns early when its setting is off, so a filtered change is
                    // neither stored, announced nor reloaded.
                    if (GetStartupSettings("StartupNews"))
                    {
                        title = "Nová aplikace po spuštění Windows";
                    }
                    else
                    {
                        return;
                    }
                    break;

                case WatcherChangeTypes.Changed:
                case WatcherChangeTypes.Renamed:
                    if (GetStartupSettings("StartupChanges"))
                    {
                        title = "Změna v aplikaci po spuštění Windows";
                    }
                    else
                    {
                        return;
                    }
                    break;

                case WatcherChangeTypes.Deleted:
                    if (GetStartupSettings("StartupRemoves"))
                    {
                        title = "Byla odstraněna aplikace po spuštění Windows";
                    }
                    else
                    {
                        return;
                    }
                    break;
            }

            // The location is the shortcut's full path and the displayed name drops the .lnk
            // extension; the icon comes from the shortcut file itself.
            string where = e.FullPath;

            string what = Path.GetFileNameWithoutExtension(e.Name);

            Icon icon = GetIcon(e.FullPath);

            // Stamped with the local time of handling, whereas registry events carry the time the
            // monitor supplies.
            startupEvents.Push(new StartupEvent(title, where, what, icon, DateTime.Now));

            // Clicking the balloon leads to BaloonClicked, which shows whatever event is on top of
            // the stack at that moment.
            Msg.ShowBaloonTip(UnitId, title, "Název aplikace: " + what + "\n" + "Pro více informací klikněte.", ToolTipIcon.Info);

            UpdateItems();
        }

        private void registryMonitor_ChangedValue(object sender, RegistryEventArgs e)
        {
            string title = "N/A";

            // Covers all three values of RegistryEventType, with the same settings filter as the
            // folder handler.
            switch (e.EventType)
            {
                case RegistryEventType.Created:
                    if (GetStartupSettings("StartupNews"))
                    {
                        title = "Nová aplikace po spuštění Windows";
                    }
                    else
                    {
                        return;
                    }
                    break;

                case RegistryEventType.Changed:
                    if (GetStartupSettings("StartupChanges"))
                    {
                        title = "Změna v aplikaci po spuštění Windows";
                    }
                    else
                    {
                        return;
                    }
                    break;

                case RegistryEventType.Removed:
                    if (GetStartupSettings("StartupRemoves"))
                    {
                        title = "Byla odstraněna aplikace po spuštění Windows";
                    }
                    else
                    {
                        return;
                    }
                    break;
            }

            string where = e.Where.ToString();

            string what = e.Value.Key;

            // The value data is a command line, so Format cuts it down to the executable path
            // before the icon is looked up.
            Icon icon = GetIcon(Format(e.Value.Value));

            startupEvents.Push(new StartupEvent(title, where, what, icon, e.Time));

            Msg.ShowBaloonTip(UnitId, title, "Název aplikace: " + what + "\n" + "Pro více informací klikněte.", ToolTipIcon.Info);

            UpdateItems();
        }

        /// <summary>
        /// Paired with StopMonitor, which Close calls; Load only calls this when the host is
        /// activated.
        /// </summary>
        private void StartMonitor()
        {
            registryMonitor1.Start();
            registryMonitor2.Start();
            registryMonitor3.Start();
            registryMonitor4.Start();
            registryMonitor5.Start();

            fileMonitor.EnableRaisingEvents = true;
        }

        void cmContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Remove is enabled whenever something is selected. Modify is enabled only for
            // registry rows, because shortcut rows hold "-" in the parameter column.
            ListView.SelectedListViewItemCollection itms = App.GetSelectedItems(UnitId);

            if (itms != null && itms.Count > 0)
            {
                itmRemove.Enabled = true;

                if (itms[0].SubItems[1].Text != "-")
                {
                    itmModify.Enabled = true; // existuje parametr
                }
                else
                {
                    itmModify.Enabled = false; // neexistuje parametr
                }
            }
            else
            {
                itmModify.Enabled = itmRemove.Enabled = false;
            }

            itmEvents.Text = "Zmeškané události ( " + startupEvents.Count + " )";
        }

        /// <summary>
        /// Acts only on the first selected row. For a registry row, the Root column picks the hive,
        /// the Loaded-from column names the key and the first column names the value. Any Root text
        /// other than HKLM or HKCU deletes nothing and does not reload.
        /// </summary>
        void btnRemove_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection itms = App.GetSelectedItems(UnitId);

            if (itms != null && itms.Count > 0)
            {
                if (Msg.ShowQuestion("Chcete odstranit aplikaci " + itms[0].SubItems[0].Text + " ?") == DialogResult.Yes)
                {
                    if (itms[0].SubItems[1].Text != "-")
                    {
                        RegistryKey root = null;

                        switch (itms[0].SubItems[2].Text)
                        {
                            case "HKLM":
                                root = Registry.LocalMachine;
                                break;

                            case "HKCU":
                                root = Registry.CurrentUser;
                                break;

                        }
                        if (root != null)
                        {
                            // DeleteValue is told not to throw when the value is already gone. The
                            // using block disposes the writable key right after that one deletion.
                            using (RegistryKey key = root.OpenSubKey(itms[0].SubItems[3].Text, true))
                                key.DeleteValue(itms[0].SubItems[0].Text, false);
                            UpdateItems();
                        }
                    }
                    else
                    {
                        // Shortcut rows keep the full file path in the Loaded-from column, so
                        // deleting that file removes the entry. File.Delete does not throw when
                        // the file no longer exists.
                        File.Delete(itms[0].SubItems[3].Text);
                        UpdateItems();
                    }
                }
            }
            else
            {
                Msg.ShowWarning("Položka není vybrána !");
            }
        }

        /// <summary>
        /// Only registry rows can be edited; a selected shortcut row does nothing and shows no
        /// message.
        /// </summary>
        void btnModify_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection itms = App.GetSelectedItems(UnitId);

            if (itms != null && itms.Count > 0)
            {
                if (itms[0].SubItems[1].Text != "-")
                {
                    RegistryKey root = null;

                    switch (itms[0].SubItems[2].Text)
                    {
                        case "HKLM":
                            root = Registry.LocalMachine;
                            break;

                        case "HKCU":
                            root = Registry.CurrentUser;
                            break;

                    }

                    if (root != null)
                    {
                        // The dialog receives the writable key and the value name and is shown
                        // modally; the list is reloaded only after it closes.
                        Modify dialog = new Modify(root.OpenSubKey(itms[0].SubItems[3].Text, true), itms[0].SubItems[0].Text);

                        dialog.ShowDialog();

                        UpdateItems();
                    }
                }
            }
            else
            {
                Msg.ShowWarning("Položka není vybrána !");
            }
        }

        void btnUpdate_Click(object sender, EventArgs e)
        {
            UpdateItems();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The monitors stop before the static references are cleared, so no late handler runs
        /// against a null Settings. The buttons and column headers are disposed here, but the
        /// context menu is not.
        /// </summary>
        public void Close()
        {
            StopMonitor();

            startupEvents.Clear();

            _app = null;
            _msg = null;
            _settings = null;

            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Dispose();
            }

            for (int i = 0; i < columnHeaders.Length; i++)
            {
                columnHeaders[i].Dispose();
            }
        }

        private void StopMonitor()
        {
            registryMonitor1.Stop();
            registryMonitor2.Stop();
            registryMonitor3.Stop();
            registryMonitor4.Stop();
            registryMonitor5.Stop();

            fileMonitor.EnableRaisingEvents = false;
        }

        /// <summary>
        /// Behaves exactly like Modify, so double-clicking a shortcut row does nothing.
        /// </summary>
        public void DoubleClickItem()
        {
            btnModify_Click(this, new EventArgs());
        }

        public void ItemsUpdated()
        {
        }

        /// <summary>
        /// The order matters. The static references come first because InitComponents, UpdateItems
        /// and the settings helpers all go through App, Settings and UnitId. If the
        /// "StartupManager" settings cannot be loaded, the defaults are written. The method always
        /// returns true.
        /// </summary>
        public bool Load(int unitId, int listViewWidth, IApplication app, IMsg msg, ref MenuStrip mainMenu, ref ContextMenuStrip contextMenu)
        {
            _unitId = unitId;
            _listViewWidth = listViewWidth;
            _app = app;
            _msg = msg;

            // načtení nastavení
            _settings = App.CreateSettings("StartupManager");

            if (!Settings.Load())
            {
                SetDefaultSettings(); // defaultní nastavení
            }

            // inicializace tlačítek, contextMenu, columnHeaders
            InitComponents();

            App.ProcessesEvents(UnitId, false, false);

            App.CreateControlPanel(UnitId, "Programy po spuštění Windows", buttons, columnHeaders, cmContextMenu, true, true, true);

            UpdateItems();

            if (App.Activated) StartMonitor();

            return true;
        }

        /// <summary>
        /// Strips quote characters from both ends, then keeps everything up to and including the
        /// last ".exe". For example, "\"C:\Tools\app.exe\" /min" loses only its leading quote,
        /// because the string ends in 'n', and becomes C:\Tools\app.exe. The search is
        /// case-sensitive: with no ".exe", LastIndexOf gives -1 and only the first three characters
        /// remain. An empty string is returned unchanged.
        /// </summary>
        private string Format(string s)
        {
            if (s != string.Empty)
            {
                s = s.Trim("\"".ToCharArray());
                s = s.Substring(0, s.LastIndexOf(".exe") + 4);
            }
            return s;
        }

        /// <summary>
        /// Any exception during extraction, or a null result, yields the bundled default icon, so
        /// callers always get an icon.
        /// </summary>
        public static Icon GetIcon(string fileName)
        {
            Icon ico = null;
            try
            {
                ico = Icon.ExtractAssociatedIcon(fileName);
            }
            catch
            {
                return Resources.ProcessDefaultIcon;
            }

            if (ico != null)
            {
                return ico;
            }
            else
            {
                return Resources.ProcessDefaultIcon;
            }
        }

        /// <summary>
        /// Hands the PDF to the shell for opening. This is the same path HelpCommand returns, and
        /// any failure becomes a stop message.
        /// </summary>
        public static void OpeHelp()
        {
            try
            {
                Process.Start(new ProcessStartInfo(Application.StartupPath + "\\Help\\Programy po spuštění Windows.pdf"));
            }
            catch (Exception ex)
            {
                Msg.ShowStop("Nemohu otevřít nápovědu: " + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds everything: it clears the host's rows and the image list, then reads the five
        /// keys. Each value becomes the row [value name, data, hive, key path] with the value name
        /// as its image key. A value that throws is skipped; because its image is added before the
        /// row, a value whose data is not a string leaves an icon but no row.
        /// </summary>
        private void UpdateItems()
        {
            List<ListViewItem> items = new List<ListViewItem>();

            App.ClearItems(UnitId);

            images.Images.Clear();

            string[] paramNames = null;

            // *************** LocalMachine *************** //

            // HKLM - startup
            string regKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
            RegistryKey root = Registry.LocalMachine;
            // The key must exist, because OpenSubKey gives null for a missing key and
            // GetValueNames is called outside the try.
            RegistryKey key = root.OpenSubKey(regKey);
            paramNames = key.GetValueNames();

            foreach (string paramName in paramNames)
            {
                try
                {
                    images.Images.Add(paramName, GetIcon(Format(key.GetValue(paramName).ToString())));
                    items.Add(new ListViewItem(new string[] { paramName, (string)key.GetValue(paramName), "HKLM", regKey }, paramName));
                }
                catch { }
            }

            // HKLM - runonce
            regKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\RunOnce";
            key = root.OpenSubKey(regKey);
            paramNames = key.GetValueNames();

            foreach (string paramName in paramNames)
            {
                try
                {
                    images.Images.Add(paramName, GetIcon(Format(key.GetValue(paramName).ToString())));
                    items.Add(new ListViewItem(new string[] { paramName, (string)key.GetValue(paramName), "HKLM", regKey }, paramName));
                }
                catch { }
            }

            // HKLM - runonceex
            regKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\RunOnceEx";
            key = root.OpenSubKey(regKey);
            paramNames = key.GetValueNames();

            foreach (string paramName in paramNames)
            {
                try
                {
                    images.Images.Add(paramName, GetIcon(Format(key.GetValue(paramName).ToString())));
                    items.Add(new ListViewItem(new string[] { paramName, (string)key.GetValue(paramName), "HKLM", regKey }, paramName));
                }
                catch { }
            }

            // *************** CurrentUser *************** //

            root = Registry.CurrentUser;

            // HKCU - startup
            regKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
            key = root.OpenSubKey(regKey, true);
            paramNames = key.GetValueNames();

            foreach (string paramName in paramNames)
            {

                try
                {
                    images.Images.Add(paramName, GetIcon(Format(key.GetValue(paramName).ToString())));
                    items.Add(new ListViewItem(new string[] { paramName, (string)key.GetValue(paramName), "HKCU", regKey }, paramName));
                }
                catch { }
            }

            // HKCU - Runonce
            regKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\RunOnce";
            key = root.OpenSubKey(regKey, true);
            paramNames = key.GetValueNames();

            foreach (string paramName in paramNames)
            {

                try
                {
                    images.Images.Add(paramName, GetIcon(Format(key.GetValue(paramName).ToString())));
                    items.Add(new ListViewItem(new string[] { paramName, (string)key.GetValue(paramName), "HKCU", regKey }, paramName));
                }
                catch { }
            }

            // ************* Automatické *************** //
            string path = startupPath;

            // Shortcut rows put "-" in the parameter and Root columns. The context menu and the
            // Modify and Remove handlers test for that marker to tell these rows from registry
            // rows.
            foreach (string item in Directory.GetFiles(path, "*.lnk"))
            {
                FileInfo info = new FileInfo(item);
                images.Images.Add(info.Name, GetIcon(info.FullName));
                items.Add(new ListViewItem(new string[] { info.Name, "-", "-", info.FullName }, info.Name)); ;
            }

            // Builds the All Users folder by replacing the third path segment. For example,
            // C:\Users\Name\AppData\Roaming\Microsoft\Windows\Start Menu\Programs\Startup becomes
            // C:\Users\All Users\AppData\...\Startup\, with a trailing backslash. This happens
            // only when there are more than five segments and the result exists.
            string[] parts = path.Split("\\".ToCharArray());

            if (parts.Length > 5)
            {
                parts[2] = "All Users";

                path = string.Empty;

                for (int i = 0; i < parts.Length; i++)
                {
                    path += (parts[i] + "\\");
                }

                if (Directory.Exists(path))
                {
                    foreach (string item in Directory.GetFiles(path, "*.lnk"))
                    {
                        FileInfo info = new FileInfo(item);
                        images.Images.Add(info.Name, GetIcon(info.FullName));
                        items.Add(new ListViewItem(new string[] { info.Name, "-", "-", info.FullName }, info.Name)); ;
                    }
                }
            }

            // The images are set before the rows are added, so each row's image key can find its
            // icon.
            App.SetImageList(UnitId, images);

            App.AddItems(UnitId, items.ToArray());

            // ToArray has already copied the rows for the host, so clearing the local list does
            // not affect them.
            items.Clear();
        }

        private void LadEvents()
        {
        }

        public void ProcessExited(Process process)
        {
        }

        public void ProcessStarted(Process process)
        {
        }

        /// <summary>
        /// Edits the three notification settings modally; the monitor handlers read them again on
        /// every event.
        /// </summary>
        public void ShowSettings()
        {
            SettingsForm setForm = new SettingsForm();
            setForm.ShowDialog();
        }

        /// <summary>
        /// The first unit whose Code is "EXP10" becomes the exporter and enables Export; if there
        /// is none, Export stays disabled.
        /// </summary>
        public void AllUnitsLoaded(IUnit[] units)
        {
            foreach (IUnit unit in units)
            {
                if (unit.Code == "EXP10")
                {
                    exporter = unit;
                    btnExport.Enabled = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Each click consumes one event, the newest, even if the balloon that was clicked
        /// announced an older one. An empty stack does nothing.
        /// </summary>
        public void BaloonClicked()
        {
            if (startupEvents.Count > 0)
            {
                StartupEventForm seForm = new StartupEventForm(startupEvents.Pop());
                seForm.Show();
            }
        }

        #endregion

        #region Public properties

        public string Name
        {
            get { return "Programy pro spuštění"; }
        }

        public string Code
        {
            // The identifier other units can match against, as this unit matches "EXP10".
            get { return "SM21"; }
        }

        public string HelpCommand
        {
            get { return Application.StartupPath + "\\Help\\Programy po spuštění Windows.pdf"; }
        }

        #endregion

        #region Public property

        public static IApplication App
        {
            get { return _app; }
        }

        public static ISettings Settings
        {
            get { return _settings; }
        }

        public static IMsg Msg
        {
            get { return _msg; }
        }

        public static int UnitId
        {
            get { return UnitMain._unitId; }
        }

        /// <summary>
        /// Replacing the stack through this setter changes the stack the monitor handlers push to
        /// and BaloonClicked pops from.
        /// </summary>
        public static Stack<StartupEvent> StartupEvents
        {
            get { return UnitMain.startupEvents; }
            set { UnitMain.startupEvents = value; }
        }

        public static IUnit Exporter
        {
            get { return UnitMain.exporter; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Opens the new-application dialog pre-filled with the text of param, so param must not be
        /// null. It always returns null.
        /// </summary>
        public object PublicMethod_1(object param)
        {
            NewAppForm newForm = new NewAppForm(param.ToString());
            newForm.ShowDialog();
            return null;
        }

        /// <summary>
        /// Returns a boxed bool that is true when any row's first column exactly and
        /// case-sensitively equals param. Shortcut rows include ".lnk" in that column, and a
        /// non-string param matches nothing.
        /// </summary>
        public object PublicMethod_2(object param)
        {
            string appName = param as string;

            foreach (ListViewItem item in App.GetAllItems(UnitId))
            {
                if (item.SubItems[0].Text == appName)
                {
                    return true;
                }
            }

            return false;
        }

        public object PublicMethod_3(object param)
        {
            return null;
        }

        public object PublicMethod_4(object param)
        {
            return null;
        }

        public object PublicMethod_5(object param)
        {
            return null;
        }

        public object PublicMethod_6(object param)
        {
            return null;
        }

        public object PublicMethod_7(object param)
        {
            return null;
        }

        public object PublicMethod_8(object param)
        {
            return null;
        }

        public object PublicMethod_9(object param)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Stored as a byte; registryMonitor_ChangedValue handles all three values.
    /// </summary>
    public enum RegistryEventType : byte
    {
        Created = 0,
        Removed = 1,
        Changed = 2
    }
}
