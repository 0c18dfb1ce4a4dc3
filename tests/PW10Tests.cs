/*
 * Drives the PW10 unit through a host ApplicationObject. Load registers it as unit 7 and calls its
 * Load, RunProcess feeds it the start and exit of a real sleep process, and the tests read the
 * rows back through GetAllItems, newest first. Rows persist in ProcessWatcherDB.xml, so a second
 * ApplicationObject that loads the unit sees the same rows. The unit keeps its state in static
 * members of UnitMain (Database, UnWatchedProcess, WatchedAll), which all tests share, so the
 * constructor wipes both files before each test. The settings, clean and restore dialogs are
 * answered by timers that OnDialog arms before the blocking call.
 */
extern alias PW10;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ProcessCommander.AppBase;
using ProcessCommander.Design;
using ProcessCommander.Units;
using ProcessCommander.Units.UnitCore;
using PW10::ProcessCommander;
using PW10::ProcessWatcher;
using Xunit;
using static ProcessCommander.Tests.SM21Tests;

namespace ProcessCommander.Tests
{
    public class PW10Tests
    {
        /// <summary>
        /// The unit's database and config files live here, and the tests read and delete them by
        /// path.
        /// </summary>
        static readonly string SettingsDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ProcessCommander", "Settings");
        static readonly string DbFile = Path.Combine(SettingsDir, "ProcessWatcherDB.xml");

        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one and every test
        /// starts with no stored rows and default settings. File.Delete ignores a missing file but
        /// throws if the directory itself is absent.
        /// </summary>
        public PW10Tests()
        {
            File.Delete(DbFile);
            File.Delete(Path.Combine(SettingsDir, "ProcessWatcherConfig.xml"));
        }

        /// <summary>Registers and loads the unit the way ApplicationObject.LoadUnits does.</summary>
        static IUnit Load(ApplicationObject app)
        {
            UnitMain unit = new UnitMain();
            // The unit is registered before its Load so that RunProcess reaches it through
            // app.Units and GetAllItems(7) finds its rows. The id 7 must match the one passed to
            // Load and the one the tests query.
            app.Units.Add(new Unit(typeof(UnitMain).Assembly.Location) { UnitInterface = unit, UnitId = 7 });
            MenuStrip menu = new MenuStrip();
            ContextMenuStrip cms = new ContextMenuStrip();
            // Assert.True fails the test at once if the unit refuses to load.
            Assert.True(unit.Load(7, 600, app, new AppMsg(), ref menu, ref cms));
            return unit;
        }

        /// <summary>Passes a start and then the end of a process to the units as MainForm's monitor handlers do.</summary>
        static void RunProcess(ApplicationObject app)
        {
            Process p = StartSleep();
            // Each call goes only to units that opt in through AllowProcessStart or
            // AllowProcessExit.
            foreach (Unit u in app.Units) if (u.AllowProcessStart) u.UnitInterface.ProcessStarted(Process.GetProcessById(p.Id));
            // The monitor reports an exit with the object of its last snapshot, taken while the process ran.
            Process snapshot = Process.GetProcessById(p.Id);
            // The snapshot must be taken before Kill, because Process.GetProcessById throws once
            // the process has exited.
            p.Kill();
            p.WaitForExit();
            foreach (Unit u in app.Units) if (u.AllowProcessExit) u.UnitInterface.ProcessExited(snapshot);
        }

        /// <summary>Mono names a just started process by its full path for a moment; waits until it is "sleep".</summary>
        static Process StartSleep()
        {
            // sleep 30 keeps the process alive well past the test. The loop polls every 10 ms with
            // no time limit, so a name that never becomes sleep hangs the test.
            Process p = Process.Start("sleep", "30");
            while (Process.GetProcessById(p.Id).ProcessName != "sleep") System.Threading.Thread.Sleep(10);
            return p;
        }

        static string[] Items(ApplicationObject app, int id)
        {
            // Flattens each row to its first two sub-items, name and then status, so a watched
            // exit reads as "sleep Ukončen".
            return app.GetAllItems(id).Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text).ToArray();
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Also searches nested containers and takes the first match. A missing name throws
            // IndexOutOfRangeException from the empty result array.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void HostLoadsUnitAndShowsWatchedStartAndEndNewestFirst()
        {
            string units = Path.Combine(Application.StartupPath, "Units");
            Directory.CreateDirectory(units);
            // Copies the test's own PW10 assembly into Units and lists it in UnitList.txt, using
            // the |Current| prefix that LoadInstalledUnits turns into the startup path.
            File.Copy(typeof(UnitMain).Assembly.Location, Path.Combine(units, "PW10.dll"), true);
            File.WriteAllText(Path.Combine(units, "UnitList.txt"), "PW10;|Current|Units/PW10.pcdr\n");
            ApplicationObject app = new ApplicationObject();
            MenuStrip menu = new MenuStrip();
            ContextMenuStrip cms = new ContextMenuStrip();

            app.LoadUnits(600, ref menu, ref cms);
            // UnitList.txt is removed right after loading, so host loads in other tests do not
            // pick this unit up.
            File.Delete(Path.Combine(units, "UnitList.txt"));

            Unit unit = Assert.Single(app.Units);
            Assert.Equal("PW10", unit.Code);
            Assert.True(app.GetControlPanelById(unit.UnitId).EnableSettings);
            RunProcess(app);
            // The exit comes before the start because rows are listed newest first.
            Assert.Equal(new[] { "sleep Ukončen", "sleep Spuštěn" }, Items(app, unit.UnitId));

            ApplicationObject app2 = new ApplicationObject();
            // A fresh ApplicationObject with the unit loaded directly shows the same two rows,
            // read back from DbFile.
            Load(app2);
            Assert.Equal(new[] { "sleep Ukončen", "sleep Spuštěn" }, Items(app2, 7));
        }

        [Fact]
        public void IgnoredNameIsNotRecordedAndKeptAcrossLoad()
        {
            ApplicationObject app = new ApplicationObject();
            IUnit unit = Load(app);
            Process p = StartSleep();
            // The settings dialog is modal, so its handler is armed before ShowSettings blocks.
            // The handler then runs on a timer tick inside the dialog's message loop.
            OnDialog(form =>
            {
                // Switches off watch-all mode, which is asserted as WatchedAll false after saving.
                Find<RadioButton>(form, "rbWatchSelected").Checked = true;
                ListBox running = Find<ListBox>(form, "lbRunning");
                Button unwatch = Find<Button>(form, "btnUnwatch");
                running.SelectedItem = "sleep";
                unwatch.PerformClick();
                // Two more names, whichever stands first in the running list at each click, bring
                // the ignore list to three.
                for (int i = 0; i < 2; i++) { running.SelectedIndex = 0; unwatch.PerformClick(); }
                // Unactivated, a fourth name is refused with a warning.
                OnDialog(box => box.Close());
                running.SelectedIndex = 0;
                unwatch.PerformClick();
                Find<Button>(form, "btnSave").PerformClick();
            });

            // Blocks until the armed handler presses Save and the dialog closes.
            unit.ShowSettings();
            // The sleep process only had to run so that its name appeared in lbRunning.
            p.Kill();

            Assert.Equal(3, UnitMain.UnWatchedProcess.Count);
            Assert.Contains("sleep", UnitMain.UnWatchedProcess);
            Assert.False(UnitMain.WatchedAll);
            RunProcess(app);
            // With sleep ignored, neither its start nor its exit produces a row.
            Assert.Empty(app.GetAllItems(7));
            // A fresh load reads the saved config, so the three names survive.
            Load(new ApplicationObject());
            Assert.Equal(3, UnitMain.UnWatchedProcess.Count);
            Assert.Contains("sleep", UnitMain.UnWatchedProcess);
        }

        [Fact]
        public void EmptyIgnoreChoiceIsSavedAsStarAndWatchesAll()
        {
            ApplicationObject app = new ApplicationObject();
            IUnit unit = Load(app);
            // The constructor deleted the config file, so the unit starts in watch-all mode.
            Assert.True(UnitMain.WatchedAll);
            // The list is edited directly, so the dialog opens with sleep as its only ignored
            // name.
            UnitMain.UnWatchedProcess.Clear();
            UnitMain.UnWatchedProcess.Add("sleep");
            OnDialog(form =>
            {
                Find<ListBox>(form, "lbUnwatched").SelectedItem = "sleep";
                Find<Button>(form, "btnWatch").PerformClick();
                Find<Button>(form, "btnSave").PerformClick();
            });

            unit.ShowSettings();

            // Moving the last name back leaves an empty choice. It is stored as the single entry
            // "*", which means everything is watched, so both events of RunProcess are recorded.
            Assert.Equal(new[] { "*" }, UnitMain.UnWatchedProcess);
            Assert.True(UnitMain.WatchedAll);
            RunProcess(app);
            Assert.Equal(2, app.GetAllItems(7).Length);
        }

        [Fact]
        public void CleanDeletesRecordsUpToPickedDate()
        {
            ApplicationObject app = new ApplicationObject();
            Load(app);
            DataTable table = UnitMain.Database.Tables[UnitMain.TABLE];
            // Rows go straight into the shared table as name, status and time.
            table.Rows.Add("old", "Spuštěn", DateTime.Now.AddDays(-10));
            table.Rows.Add("new", "Spuštěn", DateTime.Now);

            CleanDBForm form = new CleanDBForm();
            form.Show();
            // The cut-off is five days back: the row from ten days ago lies before it and is
            // deleted, while today's row stays.
            Find<DateTimePicker>(form, "dtpDate").Value = DateTime.Now.AddDays(-5);
            Find<Button>(form, "btnClean").PerformClick();

            Assert.Equal(new[] { "new Spuštěn" }, Items(app, 7));
            // A successful clean hides the form.
            Assert.False(form.Visible);
            // The deletion reached the file, because a fresh load reads one row.
            Load(new ApplicationObject());
            Assert.Equal(1, UnitMain.Database.Tables[UnitMain.TABLE].Rows.Count);

            form = new CleanDBForm();
            form.Show();
            // The picker keeps its default value, the moment the new form was created. The
            // remaining row was stamped earlier, so it is deleted too.
            Find<Button>(form, "btnClean").PerformClick();
            Assert.Equal(0, UnitMain.Database.Tables[UnitMain.TABLE].Rows.Count);
        }

        [Fact]
        public void RestoreTakesEarlierCopyAndRefusesOtherFile()
        {
            ApplicationObject app = new ApplicationObject();
            Load(app);
            RunProcess(app);
            // The copy holds the two rows of the first run, and the second run brings the live
            // data to four rows.
            string copy = Path.GetTempFileName();
            File.Copy(DbFile, copy, true);
            RunProcess(app);
            string wrong = Path.GetTempFileName();
            // Well-formed XML, but with some other root element.
            File.WriteAllText(wrong, "<other><x>1</x></other>");

            RestoreDBForm form = new RestoreDBForm();
            form.Show();
            Find<TextBox>(form, "tbFile").Text = wrong;
            // The refusal shows a message box, which is closed here. The four rows stay and the
            // form stays open.
            OnDialog(box => box.Close());
            Find<Button>(form, "btnRestore").PerformClick();

            Assert.Equal(4, app.GetAllItems(7).Length);
            Assert.True(form.Visible);
            Find<TextBox>(form, "tbFile").Text = copy;
            Find<Button>(form, "btnRestore").PerformClick();

            // Restoring the copy brings back its two rows, hides the form and rewrites DbFile, as
            // ReadDatabase confirms.
            Assert.Equal(new[] { "sleep Ukončen", "sleep Spuštěn" }, Items(app, 7));
            Assert.False(form.Visible);
            Assert.Equal(2, UnitMain.ReadDatabase(DbFile).Tables[UnitMain.TABLE].Rows.Count);
        }
    }
}
