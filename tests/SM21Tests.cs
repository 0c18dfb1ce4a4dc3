/*
 * Loads the SM21 unit through the host as LoadUnits does. The tests check the list it builds from
 * the Run registry keys and the user's Startup folder, its Modify, Remove and Export buttons,
 * NewAppForm, its settings, RegistryMonitor's change detection and the balloons it raises. Every
 * test owns a GUID-based name, used both as a registry value and as a shortcut file, and Dispose
 * deletes both from the HKLM and HKCU Run and RunOnce keys. Load must run before Select, Click and
 * Row, which all use app and id. Modal dialogs block the caller, so OnDialog, which PW10Tests also
 * uses, arms a timer that answers the next dialog.
 */
extern alias SM21;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using ProcessCommander.AppBase;
using ProcessCommander.AppSettings;
using ProcessCommander.Design;
using ProcessCommander.Units;
using ProcessCommander.Units.UnitCore;
using Xunit;
using NewAppForm = SM21::ProcessCommander.NewAppForm;
using RegistryEventArgs = SM21::ProcessCommander.RegistryEventArgs;
using RegistryMonitor = SM21::ProcessCommander.RegistryMonitor;
using SettingsForm = SM21::ProcessCommander.SettingsForm;
using UnitMain = SM21::ProcessCommander.UnitMain;
using ViewStartupEventsForm = SM21::ProcessCommander.ViewStartupEventsForm;

namespace ProcessCommander.Tests
{
    public class SM21Tests : IDisposable
    {
        /// <summary>
        /// Ends in a backslash, so a key name such as Run can be appended directly.
        /// </summary>
        const string Keys = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\";
        static string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Windows", "Start Menu", "Programs", "Startup");
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own 32-hex-digit name
        /// and leaves every other entry alone.
        /// </summary>
        string name = "SM21Test" + Guid.NewGuid().ToString("N");
        ApplicationObject app;
        UnitMain unit;
        int id;
        /// <summary>
        /// The buttons go on a shown window and the rows into a real ListView, so that PerformClick
        /// acts on visible buttons and Select has a real selection to share.
        /// </summary>
        Form host = new Form();
        ListView list = new ListView();

        public SM21Tests()
        {
            // What the Windows environment stand-in creates.
            foreach (string key in new[] { "Run", "RunOnce", "RunOnceEx" })
                Registry.LocalMachine.CreateSubKey(Keys + key).Close();
            // CreateSubKey also opens a key that already exists, so repeated runs change nothing.
            // Close releases each handle at once.
            Registry.CurrentUser.CreateSubKey(Keys + "Run").Close();
            Registry.CurrentUser.CreateSubKey(Keys + "RunOnce").Close();
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // DeleteValue with false does not throw when the test never wrote the value.
            foreach (RegistryKey root in new[] { Registry.LocalMachine, Registry.CurrentUser })
                foreach (string key in new[] { "Run", "RunOnce" })
                    root.OpenSubKey(Keys + key, true).DeleteValue(name, false);
            File.Delete(Path.Combine(folder, name + ".lnk"));
            // unit is set only when Load ran.
            if (unit != null)
                unit.Close();
            // Removes the unit list, so host loads in other tests start from no units.
            File.Delete(Path.Combine(Application.StartupPath, "Units", "UnitList.txt"));
            host.Dispose();
        }

        /// <summary>
        /// Loads the unit as the host does, from Units/UnitList.txt and Units/SM21.dll, and shows
        /// its buttons and list in a host window.
        /// </summary>
        void Load()
        {
            string units = Path.Combine(Application.StartupPath, "Units");
            Directory.CreateDirectory(units);
            File.Copy(typeof(UnitMain).Assembly.Location, Path.Combine(units, "SM21.dll"), true);
            // The SM21.pcdr descriptor is copied from the startup directory next to the assembly,
            // at the path that UnitList.txt names.
            File.Copy(Path.Combine(Application.StartupPath, "SM21.pcdr"), Path.Combine(units, "SM21.pcdr"), true);
            File.WriteAllText(Path.Combine(units, "UnitList.txt"), "SM21;|Current|Units/SM21.pcdr\n");
            app = new ApplicationObject();
            MenuStrip menu = new MenuStrip();
            ContextMenuStrip context = new ContextMenuStrip();
            // A unit that fails to load is reported in a message box.
            Timer guard = OnDialog(f => f.Close());
            app.LoadUnits(800, ref menu, ref context);
            guard.Dispose();

            // Single throws unless exactly one unit was loaded.
            unit = (UnitMain)app.Units.Single().UnitInterface;
            id = app.Units[0].UnitId;
            host.Controls.Add(list);
            host.Controls.AddRange(app.GetControlPanelById(id).Buttons.ToArray());
            host.Show();
        }

        /// <summary>
        /// Selects the row named text (none for null) the way MainForm shares its selection.
        /// </summary>
        void Select(string text)
        {
            list.Items.Clear();
            // The list is refilled from GetAllItems on every call, so the selection always refers
            // to the unit's current rows.
            list.Items.AddRange(app.GetAllItems(id));
            // With text null no row matches, and the selection stays empty.
            foreach (ListViewItem item in list.Items)
                item.Selected = item.Text == text;
            app.SelectedItem.listViewItems = list.SelectedItems;
            app.SelectedItem.unitId = id;
        }

        void Click(string button)
        {
            app.GetControlPanelById(id).Buttons.Single(b => b.Name == button).PerformClick();
        }

        ListViewItem Row(string text)
        {
            // Returns null when no row has that text; two rows with the same text throw.
            return app.GetAllItems(id).SingleOrDefault(i => i.Text == text);
        }

        /// <summary>
        /// Acts on the next modal dialog (message box or unit dialog) once it is open.
        /// </summary>
        internal static Timer OnDialog(Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread, also inside a modal dialog's message
            // loop. It can therefore reach a dialog opened by a call that has not returned yet.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The last open modal form is taken as the newest dialog. While none is open, the
                // tick returns and polling goes on every 100 ms.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                // The timer is disposed before act runs, so the handler fires only once even if
                // act opens another dialog. A dialog that never appears leaves the timer ticking.
                timer.Dispose();
                act(dialog);
            };
            timer.Start();
            // Returned so that a caller can cancel it, as Load does with its guard.
            return timer;
        }

        static void Press(Form dialog, string button)
        {
            ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
        }

        static void Tick(RegistryMonitor monitor)
        {
            // Runs one poll of the monitor synchronously through its private tick handler, instead
            // of waiting for the monitor's timer.
            typeof(RegistryMonitor).GetMethod("timer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(monitor, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void ListHoldsRegistryValuesAndShortcutsAndExportsThem()
        {
            // An HKLM Run value whose command has a quoted path and an argument. An empty .lnk
            // file is enough for the shortcut to be listed.
            Registry.LocalMachine.OpenSubKey(Keys + "Run", true).SetValue(name, "\"/opt/" + name + ".exe\" /min");
            File.WriteAllText(Path.Combine(folder, name + ".lnk"), string.Empty);
            Load();

            Assert.Equal("SM21", new UnitDescriptor(app.GetDescriptorByCodeName("SM21")).CodeName);
            // A registry row holds the name, the command, the root and the key path.
            Assert.Equal(new[] { name, "\"/opt/" + name + ".exe\" /min", "HKLM", Keys + "Run" }, Row(name).SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            // A shortcut row has dashes for command and root, with the shortcut's full path last.
            Assert.Equal(new[] { "-", "-", Path.Combine(folder, name + ".lnk") }, Row(name + ".lnk").SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text));
            Assert.True(app.GetImageList(id).Images.ContainsKey(name + ".lnk"));
            // PublicMethod_2 returns true only for a name in the list; one extra character gives
            // false.
            Assert.Equal(true, unit.PublicMethod_2(name));
            Assert.Equal(false, unit.PublicMethod_2(name + "x"));

            PE30Tests.Companion exporter = new PE30Tests.Companion("EXP10");
            // Passing the EXP10 companion through AllUnitsLoaded lets btnExport hand it the list,
            // which is read back from Last1 as key/value pairs.
            unit.AllUnitsLoaded(new IUnit[] { unit, exporter });
            Click("btnExport");
            // Entry 2 holds the header line, with each column written as text*alignment and joined
            // by semicolons. The tr entry below holds a row in the same form.
            Assert.Equal("Aplikace*left;Parametry*left;Root*center;Načteno z*left", ((List<KeyValuePair<string, string>>)exporter.Last1)[2].Value);
            Assert.Contains(new KeyValuePair<string, string>("tr", name + "*left;\"/opt/" + name + ".exe\" /min*left;HKLM*center;" + Keys + "Run*left"), (List<KeyValuePair<string, string>>)exporter.Last1);
        }

        [Fact]
        public void ModifyAndRemoveRegistryValueAndShortcut()
        {
            RegistryKey run = Registry.CurrentUser.OpenSubKey(Keys + "Run", true);
            run.SetValue(name, "/opt/old");
            File.WriteAllText(Path.Combine(folder, name + ".lnk"), string.Empty);
            Load();

            // After a refresh nothing is selected: a warning, not a crash.
            Select(null);
            OnDialog(f => f.Close());
            // With no selection, Remove shows a warning that the armed handler closes.
            Click("btnRemove");

            Select(name);
            // The Modify dialog receives the new command in tbCommand and saves it.
            OnDialog(f => { f.Controls.Find("tbCommand", true)[0].Text = "/opt/new"; Press(f, "btnSave"); });
            Click("btnModify");
            // The change reaches both the registry value and the row.
            Assert.Equal("/opt/new", run.GetValue(name));
            Assert.Equal("/opt/new", Row(name).SubItems[1].Text);

            Select(name);
            // Setting DialogResult on a modal form closes it with that result, which answers the
            // confirmation with Yes.
            OnDialog(f => f.DialogResult = DialogResult.Yes);
            Click("btnRemove");
            Assert.Null(run.GetValue(name));
            Assert.Null(Row(name));

            // A shortcut row opens no Modify dialog; removing it deletes the file.
            Select(name + ".lnk");
            // No handler is armed here, so a dialog opened by Modify would block the test.
            Click("btnModify");
            OnDialog(f => f.DialogResult = DialogResult.Yes);
            Click("btnRemove");
            Assert.False(File.Exists(Path.Combine(folder, name + ".lnk")));
            Assert.Null(Row(name + ".lnk"));
        }

        [Fact]
        public void NewAppFormWritesTheProgramThatPE30HandsOver()
        {
            Load();
            // The dialog picks RunOnce and saves.
            OnDialog(f => { ((RadioButton)f.Controls.Find("rbRunOnce", true)[0]).Checked = true; Press(f, "btnSave"); });
            // The value is named after the file name without its extension: /opt/<name>.exe is
            // stored under name, which Dispose then cleans up.
            unit.PublicMethod_1("/opt/" + name + ".exe");
            Assert.Equal("/opt/" + name + ".exe", Registry.CurrentUser.OpenSubKey(Keys + "RunOnce").GetValue(name));
        }

        [Fact]
        public void SettingsDefaultWhenMissingOrBrokenAndSaveFromTheForm()
        {
            // Without the config file the unit falls back to its defaults.
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ProcessCommander", "Settings", "StartupManagerConfig.xml"));
            Load();
            Assert.True(UnitMain.GetStartupSettings("StartupNews"));
            Assert.False(UnitMain.GetStartupSettings("StartupRemoves"));

            // A value that is not a boolean reads as false and is written back as "False".
            UnitMain.Settings.SetValue("StartupChanges", "yes");
            Assert.False(UnitMain.GetStartupSettings("StartupChanges"));
            Assert.Equal("False", UnitMain.Settings.GetValue("StartupChanges"));

            // After cbStartupRemoves is ticked and saved, a fresh Settings object reads the file.
            // StartupRemoves is True there, and the default StartupNews is kept.
            OnDialog(f => { ((CheckBox)f.Controls.Find("cbStartupRemoves", true)[0]).Checked = true; Press(f, "btnSave"); });
            unit.ShowSettings();
            Settings saved = new Settings("StartupManager");
            Assert.True(saved.Load());
            Assert.Equal("True", saved.GetValue("StartupRemoves"));
            Assert.Equal("True", saved.GetValue("StartupNews"));
        }

        [Fact]
        public void RegistryMonitorTickReportsCreatedChangedRemoved()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\" + name);
            key.SetValue("a", "1");
            key.SetValue("b", "2");
            // The monitor snapshots a=1 and b=2 here, and each tick compares the key with its last
            // snapshot.
            RegistryMonitor monitor = new RegistryMonitor(key);
            List<string> seen = new List<string>();
            RegistryMonitor.ChangedValueEventHandler handler = (s, e) => seen.Add(e.EventType + " " + e.Value.Key + "=" + e.Value.Value);
            // One handler serves all three events, wrapped into each event's own delegate type.
            monitor.CreatedValue += new RegistryMonitor.CreatedValueEventHandler(handler);
            monitor.ChangedValue += handler;
            monitor.RemovedValue += new RegistryMonitor.RemovedValueEventHandler(handler);

            key.SetValue("c", "3");
            key.SetValue("a", "9");
            Tick(monitor);
            // Within one tick, a new value is reported before a changed one.
            Assert.Equal(new[] { "Created c=3", "Changed a=9" }, seen);

            seen.Clear();
            key.DeleteValue("b");
            Tick(monitor);
            // The second tick reports nothing, because the first one already updated the snapshot.
            Tick(monitor);
            Assert.Equal(new[] { "Removed b=2" }, seen);

            // A rename keeps the count: both events are still raised.
            seen.Clear();
            key.DeleteValue("c");
            key.SetValue("d", "3");
            Tick(monitor);
            // Created is raised before Removed.
            Assert.Equal(new[] { "Created d=3", "Removed c=3" }, seen);
            // Deletes the test's key together with all its values.
            Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\" + name);
        }

        [Fact]
        public void HandlerReportsWhatTheSettingsAllowAndStacksEvents()
        {
            // Under the default settings only new entries are reported.
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ProcessCommander", "Settings", "StartupManagerConfig.xml"));
            Load();
            List<string> balloons = new List<string>();
            Msg.ShowBaloonEventHandler balloon = (s, e) => balloons.Add(e.UnitId + " " + e.Title);
            // ShowBaloon is static, so the handler is removed again before the asserts and no
            // failing assert can leave it attached for other tests.
            Msg.ShowBaloon += balloon;
            // The private field, read by reflection, is the monitor that this test drives with
            // HKCU Run changes.
            RegistryMonitor monitor = (RegistryMonitor)typeof(UnitMain).GetField("registryMonitor4", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(unit);
            RegistryKey run = Registry.CurrentUser.OpenSubKey(Keys + "Run", true);

            run.SetValue(name, "/opt/a");
            Tick(monitor);
            run.SetValue(name, "/opt/b");
            Tick(monitor);
            run.DeleteValue(name);
            // A new value, a changed value and a removed value, each seen by its own tick.
            Tick(monitor);
            // A modified shortcut is a change, off by default as well.
            typeof(UnitMain).GetMethod("fileMonitor_Changed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(unit, new object[] { null, new FileSystemEventArgs(WatcherChangeTypes.Changed, folder, name + ".lnk") });
            Msg.ShowBaloon -= balloon;

            // By default only new entries are reported.
            Assert.Equal(new[] { id + " Nová aplikace po spuštění Windows" }, balloons);
            // Only the new entry is stored as a startup event, with its value name as What.
            Assert.Equal(name, UnitMain.StartupEvents.Single().What);

            ViewStartupEventsForm view = new ViewStartupEventsForm();
            // The events form lists the entry, with the name in the third column.
            Assert.Equal(name, ((ListView)view.Controls.Find("lvEvents", true)[0]).Items[0].SubItems[2].Text);
            view.Dispose();

            // Clicking the balloon opens a form titled like the balloon, and closing that form
            // clears StartupEvents.
            unit.BaloonClicked();
            Form shown = Application.OpenForms.Cast<Form>().Last();
            Assert.Equal("Nová aplikace po spuštění Windows", shown.Text);
            shown.Close();
            Assert.Empty(UnitMain.StartupEvents);
        }
    }
}
