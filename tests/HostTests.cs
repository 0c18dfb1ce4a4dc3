/*
 * Drives the real MainForm, its settings and manager windows and ApplicationObject on the test
 * thread, reaching private handlers through Call and private controls through Field. The static
 * constructor sets up Mono's registry keys and Startup folder, then compiles the embedded unit
 * source twice into Units\TS10.dll and Units\TS20.dll. Start writes UnitList.txt naming both
 * units, stores appStatus, builds the form while WithDialogs closes any modal dialog, then shows
 * it and pumps messages. Exit runs the exit handler and deletes UnitList.txt. The compiled units
 * report the host's calls by putting their code into AppDomain data slots. Settings, the registry,
 * AppSettings and MainForm.App are process-wide, so tests undo their changes in finally blocks.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.CSharp;
using Microsoft.Win32;
using ProcessCommander.AppBase;
using ProcessCommander.AppSettings;
using ProcessCommander.Design;
using Xunit;

namespace ProcessCommander.Tests
{
    public class HostTests
    {
        // A unit as the host loads it: Units\CODE.dll holding ProcessCommander.UnitMain.
        const string UnitSource = @"using System.Diagnostics; using System.Windows.Forms; using ProcessCommander.Units.UnitCore;
namespace ProcessCommander { public class UnitMain : IUnit {
  public string Code { get { return ""CODE""; } }
  public string Name { get { return ""Test CODE""; } }
  public string HelpCommand { get { return null; } }
  public bool Load(int unitId, int listViewWidth, IApplication app, IMsg msg, ref MenuStrip mainMenu, ref ContextMenuStrip contextMenu) {
    app.CreateControlPanel(unitId, Name, new Button[0], new ColumnHeader[] { new ColumnHeader() }, null, false, true, false);
    app.AddItems(unitId, new ListViewItem[] { new ListViewItem(""b""), new ListViewItem(""a"") });
    return true;
  }
  public void DoubleClickItem() { System.AppDomain.CurrentDomain.SetData(""DoubleClickItem"", Code); }
  public void BaloonClicked() { System.AppDomain.CurrentDomain.SetData(""BaloonClicked"", Code); }
  public void AllUnitsLoaded(IUnit[] units) {} public void Close() {} public void ItemsUpdated() {}
  public void ShowSettings() { System.AppDomain.CurrentDomain.SetData(""ShowSettings"", Code); }
  public void ProcessStarted(Process process) {} public void ProcessExited(Process process) {}
  public object PublicMethod_1(object param) { return null; } public object PublicMethod_2(object param) { return null; }
} }";

        /// <summary>
        /// The Units folder beside the test executable. Start, the compiled DLLs and the
        /// descriptors used by the tests all live here.
        /// </summary>
        static readonly string UnitsDir = Path.Combine(Application.StartupPath, "Units");

        /// <summary>
        /// The constructor runs once, before any static member of HostTests is first used.
        /// PL10Tests uses these helpers through using static, so it triggers this constructor too.
        /// </summary>
        static HostTests()
        {
            // The Run, RunOnce and RunOnceEx keys have to exist before MainSettings writes its Run
            // value and Run() opens that key.
            WindowsEnvironment.Program.Main();
            Directory.CreateDirectory(UnitsDir);
            // Replace is case-sensitive, so only the uppercase CODE changes. For TS10, Code
            // becomes "TS10" and Name becomes "Test TS10", while the property named Code and the
            // SetData calls stay unchanged.
            foreach (string code in new[] { "TS10", "TS20" })
            {
                // References System, Windows Forms and the UnitCore assembly beside the tests, and
                // writes the output straight to Units\TS10.dll or Units\TS20.dll.
                CompilerParameters options = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll", Path.Combine(Application.StartupPath, "ProcessCommander.UnitCore.dll") }, Path.Combine(UnitsDir, code + ".dll"));
                CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, UnitSource.Replace("CODE", code));
                // A compile error makes the type initializer throw, so every test that touches
                // this class fails.
                Assert.False(results.Errors.HasErrors);
            }
        }

        /// <summary>
        /// Reads the stored settings before changing appStatus and saving them again.
        /// </summary>
        static void SetStatus(string status)
        {
            Settings settings = new Settings("ProcessCommander");
            settings.Load();
            settings.SetValue("appStatus", status);
            settings.Save();
        }

        /// <summary>
        /// Uses a new Settings object, so the test reads what was saved rather than what a form
        /// still holds in memory.
        /// </summary>
        static string SavedValue(string key)
        {
            Settings settings = new Settings("ProcessCommander");
            settings.Load();
            return settings.GetValue(key);
        }

        /// <summary>
        /// Finds only non-public instance methods by name. If no method matches, GetMethod gives
        /// null and the call throws. Exceptions thrown inside the method come back wrapped in
        /// TargetInvocationException.
        /// </summary>
        internal static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// Reads a non-public instance field and casts it to T. A wrong T throws
        /// InvalidCastException.
        /// </summary>
        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Runs the action while a timer answers every modal dialog that opens (by default it closes
        /// it); returns the dialogs seen.
        /// </summary>
        internal static List<Form> WithDialogs(Action action, Action<Form> answer = null)
        {
            // This is a Windows Forms timer, so it ticks only while messages are pumped.
            // ShowDialog pumps its own loop, so the tick can reach a modal dialog that is blocking
            // action.
            List<Form> seen = new List<Form>();
            Timer timer = new Timer();
            timer.Interval = 300;
            timer.Tick += delegate
            {
                // Takes a snapshot with ToArray because closing a form removes it from OpenForms.
                // The seen list stops a form that is still closing from being handled twice on the
                // next tick, 300 ms later.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !seen.Contains(f)).ToArray())
                {
                    seen.Add(form);
                    // Only the first new dialog goes to answer; every later one is closed. Without
                    // an answer, closing a message box counts as a reply other than Yes.
                    if (answer != null && seen.Count == 1)
                        answer(form);
                    else
                        form.Close();
                }
            };
            timer.Start();
            // The timer is disposed even when action throws, so no leftover tick closes forms in a
            // later test.
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        static void Pump(int milliseconds)
        {
            // Calls DoEvents every 20 ms until the time is up, so timers, Shown handlers and
            // queued callbacks run on this thread.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Starts the main window as Main does, with the two test units in UnitList.txt.
        /// </summary>
        static MainForm Start(string status = "closed")
        {
            // Lists both compiled units in the form code;|Current|path. The order TS10 then TS20
            // decides the order of the panels.
            File.WriteAllText(Path.Combine(UnitsDir, "UnitList.txt"), "TS10;|Current|Units/TS10.pcdr\nTS20;|Current|Units/TS20.pcdr\n");
            // Stored before the form is built, because the constructor reads appStatus; a value of
            // "run" leads to the ErrorForm in the test below.
            SetStatus(status);
            MainForm form = null;
            // The constructor can open modal dialogs; this inner WithDialogs closes each one
            // without an answer.
            WithDialogs(() => form = new MainForm());
            form.Show();
            Pump(200);
            return form;
        }

        static void Exit(MainForm form)
        {
            // The form is passed as the sender. DoEvents lets the closing messages run, and
            // deleting UnitList.txt leaves the next test to write its own list.
            Call(form, "pbAppExit_Click", form, EventArgs.Empty);
            Application.DoEvents();
            File.Delete(Path.Combine(UnitsDir, "UnitList.txt"));
        }

        [Fact]
        public void StartShowsUnitPanelsAndMarksRunUntilExit()
        {
            MainForm form = Start();
            ListView list = Field<ListView>(form, "lvMainListView");
            Label title = Field<Label>(form, "lMainLabel");

            // One control button per unit, in list order. The title then shows the panel loaded
            // last, TS20.
            Assert.Equal(new[] { "Test TS10", "Test TS20" }, form.Controls.Find("btnControlButton", false).Select(b => b.Text));
            Assert.Equal("Test TS20", title.Text);
            Assert.Equal("2 položek načteno", Field<Label>(form, "lItemsCount").Text);
            // While the form is open, the stored status is "run".
            Assert.Equal("run", SavedValue("appStatus"));

            // With two panels, Next moves from TS20 back to TS10.
            Call(form, "itmNextPanel_Click", form, EventArgs.Empty);
            Assert.Equal("Test TS10", title.Text);
            list.Items.Clear();
            // The update handler puts the two items of the current panel back into the emptied
            // view.
            Call(form, "itmUpdate_Click", form, EventArgs.Empty);
            Assert.Equal(2, list.Items.Count);

            Call(form, "mainListView_ColumnClick", list, new ColumnClickEventArgs(0));
            // A column click sets a ListViewItemComparer as the view's sorter.
            Assert.IsType<ListViewItemComparer>(list.ListViewItemSorter);

            list.Items[0].Selected = true;
            // Enter on a selected item goes to the current unit's DoubleClickItem, which stores
            // its code, TS10, in the slot.
            Call(form, "lvMainListView_KeyDown", list, new KeyEventArgs(Keys.Return));
            Assert.Equal("TS10", AppDomain.CurrentDomain.GetData("DoubleClickItem"));

            Call(form, "pbAppHide_Click", form, EventArgs.Empty);
            Assert.False(form.Visible);
            Call(form, "showToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.True(form.Visible);

            Exit(form);
            Assert.True(form.IsDisposed);
            // Exit disposes the form and saves "closed", so a later start sees a clean end.
            Assert.Equal("closed", SavedValue("appStatus"));
        }

        [Fact]
        public void RunLeftInStateRunShowsErrorFormAtNextStart()
        {
            string status = null;
            // Starting with "run" stands for a run that never got to Exit. The answer reads the
            // stored status while the error dialog is still open.
            List<Form> dialogs = WithDialogs(() => Exit(Start("run")), f => { status = SavedValue("appStatus"); f.Close(); });

            Assert.IsType<ErrorForm>(dialogs.Single());
            // Still "run" at that point, so the error form appears before this start marks itself
            // as running.
            Assert.Equal("run", status);
        }

        [Fact]
        public void StartShowsChangesAndReplacesNewFiles()
        {
            // A GUID name keeps this file from clashing with any real file. At start, the host
            // replaces the file with its .new twin.
            string file = Path.Combine(Application.StartupPath, Guid.NewGuid().ToString("N") + ".txt");
            string changes = Path.Combine(Application.StartupPath, "Changes.txt");
            File.WriteAllText(file, "old");
            File.WriteAllText(file + ".new", "new");
            File.WriteAllText(changes, "Verze 3.0");

            MainForm form = Start();
            // Pumps for longer than Start does, because the ChangesForm is expected only after
            // this wait.
            Pump(2500);
            ChangesForm shown = Application.OpenForms.OfType<ChangesForm>().Single();
            Assert.Equal("Verze 3.0", Field<TextBox>(shown, "tbText").Text);
            shown.Close();
            Exit(form);
            File.Delete(changes);

            Assert.Equal("new", File.ReadAllText(file));
            // The .new file is gone after the replacement, and the text of Changes.txt was shown
            // in the ChangesForm.
            Assert.False(File.Exists(file + ".new"));
            File.Delete(file);
        }

        [Fact]
        public void BalloonsGoBackToTheirUnitAndUpdateNoticeOpensUpdates()
        {
            MainForm form = Start();
            List<ShowBaloonEventArgs> shown = new List<ShowBaloonEventArgs>();
            Msg.ShowBaloonEventHandler seen = (s, e) => shown.Add(e);
            // Records every balloon the host raises. The handler is removed in the finally block
            // so later tests are not affected.
            Msg.ShowBaloon += seen;
            string url = ConfigurationManager.AppSettings["ProcessCommanderServicesUrl"];
            // AppSettings is process-wide; the unreachable address makes the UpdatesForm below
            // fail to reach the service, and the real value is put back in finally.
            ConfigurationManager.AppSettings["ProcessCommanderServicesUrl"] = "http://unreachable.invalid/ProcessCommanderServices.asmx";
            try
            {
                new AppMsg().ShowBaloonTip(7, "TS10", ToolTipIcon.Info);
                // Clicking the balloon reaches a unit's BaloonClicked, which stores TS10.
                Call(form, "niNotifyIcon_BalloonTipClicked", form, EventArgs.Empty);
                Assert.Equal("TS10", AppDomain.CurrentDomain.GetData("BaloonClicked"));

                // The event arguments are built through their non-public constructor from results,
                // error, cancelled flag and user state, the same way the service proxy raises
                // them.
                Type args = typeof(ProcessCommanderWS.CheckUnitsCompletedEventArgs);
                // A failed check (here: the service unreachable) shows no notice.
                Call(form, "pcServices_CheckUnitsCompleted", form, Activator.CreateInstance(args, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { null, new System.Net.WebException("unreachable"), false, null }, null));
                Assert.Single(shown);
                // An empty result shows no notice. Two addresses give one notice, so the total
                // comes to 2: the first balloon plus the update notice.
                foreach (string[] found in new[] { new string[0], new[] { "http://a/PE30.pcdr", "http://a/SM21.pcdr" } })
                    Call(form, "pcServices_CheckUnitsCompleted", form, Activator.CreateInstance(args, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { new object[] { found }, null, false, null }, null));
                // Unit id 0 belongs to the update notice; clicking it opens the UpdatesForm
                // instead of going back to a unit.
                Assert.Equal(0, shown.Last().UnitId);
                Assert.Equal(2, shown.Count);
                Assert.Contains("Nalezeno 2 nových aktualizací", shown.Last().Text);

                Call(form, "niNotifyIcon_BalloonTipClicked", form, EventArgs.Empty);
                Form updates = Application.OpenForms.OfType<UpdatesForm>().Single();
                // Because of the unreachable address set above, the UpdatesForm shows its
                // server-unavailable text.
                Assert.Equal("Server aktualizací není dostupný.", updates.Controls.OfType<exLabel>().Single().Text);
                updates.Close();
            }
            finally
            {
                ConfigurationManager.AppSettings["ProcessCommanderServicesUrl"] = url;
                Msg.ShowBaloon -= seen;
                Exit(form);
            }
        }

        [Fact]
        public void NoUnitInstalledAsksToInstallOne()
        {
            // An empty list means no unit is installed, so the host should ask for one.
            File.WriteAllText(Path.Combine(UnitsDir, "UnitList.txt"), "");
            MainForm form = null;
            List<Form> dialogs = WithDialogs(() => { form = new MainForm(); form.Show(); });
            Exit(form);

            // The only dialog is the question. WithDialogs closes it without Yes, so no
            // UnitsManager opens.
            Assert.Single(dialogs);
            Assert.Empty(Application.OpenForms.OfType<UnitsManager>());
        }

        [Fact]
        public void ListViewItemComparerComparesTheTextOfItsColumn()
        {
            ListViewItem first = new ListViewItem(new[] { "a", "2" });
            ListViewItem second = new ListViewItem(new[] { "b", "1" });

            // The comparer looks at the text of its own column only. Column 0 compares "a" with
            // "b" and gives less than zero; column 1 compares "2" with "1" and gives more than
            // zero.
            Assert.True(new ListViewItemComparer(0).Compare(first, second) < 0);
            Assert.True(new ListViewItemComparer(1).Compare(first, second) > 0);
        }

        [Fact]
        public void MainSettingsSaveChoicesAndRestoreDefaults()
        {
            // The settings window reads the static MainForm.App, so each test sets a fresh one
            // first.
            MainForm.App = new ApplicationObject();
            MainForm.App.SetDefaultSettings();
            MainSettings settings = new MainSettings();
            settings.Show();
            Assert.False(Field<CheckBox>(settings, "cbPasswordProtect").Enabled);
            Field<CheckBox>(settings, "cbCheckForUpdateAuto").Checked = false;
            Field<CheckBox>(settings, "cbRunOnWindowsStartup").Checked = true;
            // Saving closes the form and stores the choices as the strings "False" and "True". It
            // also writes the executable path under the HKLM Run key.
            Field<Button>(settings, "btnSave").PerformClick();

            Assert.True(settings.IsDisposed);
            Assert.Equal("False", MainForm.App.Settings.GetValue("AutomaticalyUpdates"));
            Assert.Equal("True", MainForm.App.Settings.GetValue("Startup"));
            Assert.Equal(Application.StartupPath + "\\ProcessCommander.exe", Run().GetValue("ProcessCommander"));

            // A new window loads the saved choices. Set Default then restores the defaults and
            // removes the Run value, with no Save needed.
            settings = new MainSettings();
            settings.Show();
            Assert.False(Field<CheckBox>(settings, "cbCheckForUpdateAuto").Checked);
            Field<Button>(settings, "btnSetDefault").PerformClick();
            Assert.True(Field<CheckBox>(settings, "cbCheckForUpdateAuto").Checked);
            Assert.False(Field<CheckBox>(settings, "cbRunOnWindowsStartup").Checked);
            Assert.Null(Run().GetValue("ProcessCommander"));
            settings.Close();
        }

        static RegistryKey Run()
        {
            // Opened read-only. The key exists because the static constructor created it.
            return Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
        }

        [Fact]
        public void MainSettingsPasswordRules()
        {
            MainForm.App = new ApplicationObject();
            MainSettings settings = new MainSettings();
            settings.Show();
            TextBox oldPassword = Field<TextBox>(settings, "tbOldPassword"), newPassword = Field<TextBox>(settings, "tbNewPassword");
            Func<bool> check = () => (bool)Call(settings, "CheckPassword");
            try
            {
                // Behind the activation gate, as an activated copy lets the box be checked.
                Field<CheckBox>(settings, "cbPasswordProtect").Checked = true;
                // "abcd" is refused with exactly one message dialog, and nothing is stored;
                // "secret" is accepted.
                newPassword.Text = "abcd";
                Assert.Single(WithDialogs(() => Assert.False(check())));
                Assert.Null(MainForm.App.GetPassword());
                newPassword.Text = "secret";
                Assert.True(check());
                // Kept as a salted hash: only "secret" gives it back, and a new hash of it differs.
                string stored = MainForm.App.GetPassword();
                // Passing the stored hash as the second argument makes HashPassword reuse its
                // salt, so only the same password gives back the same value.
                Assert.Equal(stored, ApplicationObject.HashPassword("secret", stored));
                Assert.NotEqual(stored, ApplicationObject.HashPassword("Secret", stored));
                Assert.NotEqual(stored, ApplicationObject.HashPassword("secret", null));

                // Changing the password checks the old one first. A wrong old password shows one
                // dialog and returns false; the right one stores a hash of "other1".
                oldPassword.Text = "wrong";
                newPassword.Text = "other1";
                Assert.Single(WithDialogs(() => Assert.False(check())));
                oldPassword.Text = "secret";
                Assert.True(check());
                Assert.Equal(MainForm.App.GetPassword(), ApplicationObject.HashPassword("other1", MainForm.App.GetPassword()));

                // Unchecking protection removes the stored password.
                Field<CheckBox>(settings, "cbPasswordProtect").Checked = false;
                Assert.True(check());
                Assert.Null(MainForm.App.GetPassword());
            }
            finally
            {
                // The password is kept in the registry, which every ApplicationObject shares, so
                // it is removed here for the other tests.
                MainForm.App.RemovePassword();
                settings.Close();
            }
        }

        [Fact]
        public void CheckPasswordAsksOnlyWhenAPasswordIsSet()
        {
            ApplicationObject app = new ApplicationObject();
            app.RemovePassword();
            // With no password set, CheckPassword returns true without opening any dialog.
            Assert.True(app.CheckPassword());
            app.SetPassword(ApplicationObject.HashPassword("secret", null));
            try
            {
                // Closing the prompt returns false. Filling tbPassword and pressing OK returns
                // true.
                Assert.Single(WithDialogs(() => Assert.False(app.CheckPassword())));
                Assert.Single(WithDialogs(() => Assert.True(app.CheckPassword()), f =>
                {
                    f.Controls["tbPassword"].Text = "secret";
                    ((Button)f.Controls["btnOK"]).PerformClick();
                }));
                // Overwriting the stored value with text that is not a hash makes GetPassword
                // return null.
                Registry.LocalMachine.OpenSubKey("SOFTWARE\\Alviren\\ProcessCommander\\3.0", true).SetValue("Password", "x");
                Assert.Null(app.GetPassword());
            }
            finally
            {
                app.RemovePassword();
            }
        }

        [Fact]
        public void UnitSettingsAskForThePasswordFirst()
        {
            MainForm form = Start();
            MainForm.App.SetPassword(ApplicationObject.HashPassword("secret", null));
            // Clearing the slot means a leftover value from the test above cannot pass the check
            // below.
            AppDomain.CurrentDomain.SetData("ShowSettings", null);
            try
            {
                // Closing the password prompt means the unit's ShowSettings never runs.
                Assert.Single(WithDialogs(() => Call(form, "itmSettingsOfSelectedUnit_Click", form, EventArgs.Empty)));
                Assert.Null(AppDomain.CurrentDomain.GetData("ShowSettings"));
                WithDialogs(() => Call(form, "itmSettingsOfSelectedUnit_Click", form, EventArgs.Empty), f =>
                {
                    f.Controls["tbPassword"].Text = "secret";
                    ((Button)f.Controls["btnOK"]).PerformClick();
                });
                // With the right password, the settings of the current panel's unit, TS20, open.
                Assert.Equal("TS20", AppDomain.CurrentDomain.GetData("ShowSettings"));
            }
            finally
            {
                MainForm.App.RemovePassword();
                Exit(form);
            }
        }

        [Fact]
        public void UnitsManagerListsUnitsAndUninstallsThroughUpdateManager()
        {
            string descriptor = Path.Combine(UnitsDir, "TS10.pcdr");
            // A descriptor with name, code, author, description and version, which the manager
            // shows in its list and description box.
            File.WriteAllText(descriptor, "<descriptor><unit name=\"Test\" codeName=\"TS10\" author=\"Example Author\" description=\"Test unit\" version=\"3.0.1.0\" type=\"unit\" supportedVersions=\"3.0\"/></descriptor>");
            // The line as the shipped Units/UnitList.txt writes it.
            File.WriteAllText(Path.Combine(UnitsDir, "UnitList.txt"), "TS10;|Current|Units/TS10.pcdr\n");
            MainForm.App = new ApplicationObject();
            UnitsManager manager = new UnitsManager();
            manager.Show();
            ListView units = Field<ListView>(manager, "lvUnits");

            Assert.Equal(new[] { "Test", "3.0.1.0", "Example Author" }, units.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text));
            Assert.Equal("Test unit", Field<TextBox>(manager, "tbDescription").Text);
            // Checking for updates stays disabled for this unit.
            Assert.False(Field<Button>(manager, "btnCheckForUpdates").Enabled);
            // Uninstall asks first; an answer other than Yes leaves the unit installed.
            Assert.Single(WithDialogs(() => Call(manager, "uinstall_Click", manager, EventArgs.Empty)));
            Assert.True(File.Exists(descriptor));

            // Yes starts UpdateManager.exe with the descriptor path, which removes the unit's line and descriptor.
            WithDialogs(() => Call(manager, "uinstall_Click", manager, EventArgs.Empty), f => f.DialogResult = DialogResult.Yes);
            // UpdateManager runs as its own process, so the test waits up to 30 s for it to delete
            // the descriptor.
            for (DateTime end = DateTime.Now.AddSeconds(30); File.Exists(descriptor) && DateTime.Now < end; )
                System.Threading.Thread.Sleep(100);
            foreach (System.Diagnostics.Process left in System.Diagnostics.Process.GetProcessesByName("UpdateManager"))
                left.Kill(); // its error message, if the path did not reach it
            manager.Close();
            Assert.False(File.Exists(descriptor));
            // Besides the descriptor, the unit's line is removed from the list, leaving it empty.
            Assert.Empty(File.ReadAllLines(Path.Combine(UnitsDir, "UnitList.txt")));
        }

        [Fact]
        public void UpdatesFormSaysNoneIsNewer()
        {
            // Behind the activation check: the answer of the service as the form receives it.
            UpdatesForm updates = new UpdatesForm();
            // The string[] is wrapped in an object[] because Call's params would otherwise take
            // the string[] itself as the argument list, since string[] converts to object[].
            Call(updates, "ShowUpdates", new object[] { new string[0] });
            Assert.Equal("Žádné nové aktualizace nejsou k dispozici.", Field<Label>(updates, "lStatus").Text);
        }
    }
}
