extern alias PE30;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ProcessCommander.AppBase;
using ProcessCommander.Design;
using ProcessCommander.Units.UnitCore;
using Xunit;
using static ProcessCommander.Tests.HostTests;
using Bytes = PE30::ProcessCommander.Bytes;
using ModulesExplorer = PE30::ProcessCommander.ModulesExplorer;
using ProcessInfo = PE30::ProcessCommander.ProcessInfo;
using UnitMain = PE30::ProcessCommander.UnitMain;

namespace ProcessCommander.Tests
{
    public class PE30Tests
    {
        /// <summary>
        /// Unit id handed to Load; GetControlPanelById must be asked with this same id to reach
        /// this unit's panel.
        /// </summary>
        const int Id = 7;
        /// <summary>
        /// The test process itself serves where a process with a main module and loaded modules is
        /// needed without starting a child.
        /// </summary>
        static readonly Process Me = Process.GetCurrentProcess();

        /// <summary>Another unit (EXP10, PL10, SM21) as a unit meets it in AllUnitsLoaded.</summary>
        internal class Companion : IUnit
        {
            public Companion(string code) { Code = code; }
            public string Code { get; private set; }
            public Func<object, object> Answer = p => null;
            public object Last1, Last2;
            public string Name { get { return Code; } }
            public string HelpCommand { get { return ""; } }
            public bool Load(int unitId, int listViewWidth, IApplication app, IMsg msg, ref MenuStrip mainMenu, ref ContextMenuStrip contextMenu) { return true; }
            public void AllUnitsLoaded(IUnit[] units) { }
            public void Close() { }
            public void ProcessStarted(Process process) { }
            public void ProcessExited(Process process) { }
            public void ItemsUpdated() { }
            public void DoubleClickItem() { }
            public void ShowSettings() { }
            public void BaloonClicked() { }
            public object PublicMethod_1(object param) { Last1 = param; return Answer(param); }
            public object PublicMethod_2(object param) { Last2 = param; return null; }
        }

        // As ApplicationObject.LoadUnits does it: Load with the host's objects, then AllUnitsLoaded.
        static UnitMain Load(out ApplicationObject app, params IUnit[] others)
        {
            app = new ApplicationObject();
            UnitMain unit = new UnitMain();
            MenuStrip menu = new MenuStrip();
            ContextMenuStrip context = new ContextMenuStrip();
            Assert.True(unit.Load(Id, 500, app, new AppMsg(), ref menu, ref context));
            // The unit comes first, then the companions, so it meets every other unit in the array
            // it is given.
            unit.AllUnitsLoaded(new IUnit[] { unit }.Concat(others).ToArray());
            return unit;
        }

        // A running process with a name of its own, so no other process answers to it.
        static Process StartChild()
        {
            // An 8-hex-digit random suffix gives a process name no other running process shares,
            // so lookups by name match only this child.
            string file = Path.Combine(Path.GetTempPath(), "pe30t" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // Running a copy makes the process name the copied file's name rather than that of the
            // original program.
            File.Copy("/bin/sleep", file);
            // The 60-second argument keeps the child alive past any single test.
            Process child = Process.Start(new ProcessStartInfo(file, "60") { UseShellExecute = false });
            // Process.Start can return before the process is listed by name, so wait until it is.
            // This loops with no limit if it never appears.
            while (Process.GetProcessesByName(Path.GetFileName(file)).Length == 0)
                Thread.Sleep(10);
            return child;
        }

        static void Stop(Process child)
        {
            if (!child.HasExited) child.Kill();
            // Wait for exit before deleting, so the file is no longer held by a running process.
            child.WaitForExit();
            File.Delete(child.StartInfo.FileName);
        }

        static ListViewItem Row(ApplicationObject app, Process p)
        {
            // Rows are found by the process name in the first column. This gives null when none
            // matches, which is how removal is checked.
            return app.GetControlPanelById(Id).Items.FirstOrDefault(i => i.Text == p.ProcessName);
        }

        // The host hands the selected rows of its list view to the unit through SelectedItem.
        static void Select(ApplicationObject app, Process p)
        {
            ListView view = new ListView();
            view.CreateControl();
            view.Items.Add(p.ProcessName).Selected = true;
            // The id ties the selection to this unit's panel.
            app.SelectedItem = new SelectedItem(view.SelectedItems, Id);
        }

        static ToolStripMenuItem Item(ApplicationObject app, string name)
        {
            ToolStripItemCollection items = app.GetControlPanelById(Id).ContextMenu.Items;
            // Top-level items are looked up first. The priority items sit in the itmChangePriority
            // drop-down, so a name not found at the top falls through to it.
            return (ToolStripMenuItem)(items[name] ?? ((ToolStripMenuItem)items["itmChangePriority"]).DropDownItems[name]);
        }

        // As the user does it: the context menu opens on the selected node, then Export is clicked.
        static List<KeyValuePair<string, string>> Export(ModulesExplorer explorer, Companion exporter)
        {
            ContextMenuStrip menu = Field<ContextMenuStrip>(explorer, "contextMenu");
            // The menu is opened first so the click runs as it does from an open menu on the
            // selected node.
            menu.Show(explorer, 0, 0);
            Field<ToolStripMenuItem>(explorer, "exportToolStripMenuItem").PerformClick();
            menu.Close();
            return Exported(exporter);
        }

        static List<KeyValuePair<string, string>> Exported(Companion exporter)
        {
            // The exporter records what it is given through PublicMethod_1 in Last1.
            return (List<KeyValuePair<string, string>>)exporter.Last1;
        }

        static DataRow LibraryRow()
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "PartOf", "Author", "Description" })
                table.Columns.Add(column);
            foreach (string column in new[] { "SystemProcess", "UsesNetwork", "BackgroundProcess" })
                table.Columns.Add(column, typeof(bool));
            // Values map by position onto the three text columns, then the three flag columns.
            // SystemProcess is true, which the tooltip shows as "ANO".
            return table.Rows.Add("Test", "Autor", "Popis", true, false, true);
        }

        [Fact]
        public void PanelListsProcessesAndFollowsStartAndExit()
        {
            ApplicationObject app;
            UnitMain unit = Load(out app);
            Assert.Equal(new[] { "Název procesu", "Soubor", "Čas běhu", "Priorita", "Využití paměti" },
                app.GetControlPanelById(Id).ColumnHeaders.Select(c => c.Text));
            Process child = StartChild();
            try
            {
                unit.ProcessStarted(child);
                ListViewItem row = Row(app, child);
                Assert.Equal(child.StartInfo.FileName, row.SubItems[1].Text);
                Assert.Matches(@"^\d\d:\d\d:\d\d$", row.SubItems[2].Text);
                Assert.Equal("Normální", row.SubItems[3].Text);
                // Memory is in kB with thousands grouped by spaces, e.g. "12 345 kB".
                Assert.Matches(@"^\d{1,3}( \d{3})* kB$", row.SubItems[4].Text);
                Assert.True(app.GetControlPanelById(Id).Images.Images.ContainsKey(row.ImageKey));
            }
            finally { Stop(child); }
            // ProcessExited comes after the child is gone, as the host would report it.
            unit.ProcessExited(child);
            Assert.Null(Row(app, child));
        }

        [Fact]
        public void PriorityChangeIsShownAndChecked()
        {
            Process child = StartChild();
            try
            {
                ApplicationObject app;
                Load(out app);
                Select(app, child);
                Item(app, "itmBelowNormal").PerformClick();
                // The click changes the real process's priority, not only the text in the row.
                Assert.Equal(ProcessPriorityClass.BelowNormal, child.PriorityClass);
                Assert.Equal("Podprůměrná", Row(app, child).SubItems[3].Text);
                ToolStripMenuItem change = Item(app, "itmChangePriority");
                // The check marks are asserted only after the drop-down has opened once, since
                // opening it is what sets them.
                change.ShowDropDown();
                change.HideDropDown();
                Assert.True(Item(app, "itmBelowNormal").Checked);
                Assert.False(Item(app, "itmNormal").Checked);
            }
            finally { Stop(child); }
        }

        [Fact]
        public void CompanionUnitsGetStartupFileAndLibraryName()
        {
            ApplicationObject app;
            Load(out app);
            // With no SM21 or PL10 unit loaded, their items stay disabled.
            Assert.False(Item(app, "itmSetStartup").Enabled);
            Assert.False(Item(app, "itmLibrary").Enabled);

            Process child = StartChild();
            try
            {
                Companion startup = new Companion("SM21"), library = new Companion("PL10");
                // The library answers only for the child's name. Every other process gets null and
                // no library tooltip.
                library.Answer = name => (string)name == child.ProcessName ? LibraryRow() : null;
                Load(out app, startup, library);
                ListViewItem row = Row(app, child);
                Assert.StartsWith("Je součástí:  Test\nAutor:  Autor\nSystémový proces:  ANO", row.ToolTipText);
                Assert.True(row.Font.Bold);
                Select(app, child);
                Item(app, "itmSetStartup").PerformClick();
                Item(app, "itmLibrary").PerformClick();
                // Set-startup passes the file path through PublicMethod_1, while the library item
                // passes the name through PublicMethod_2.
                Assert.Equal(child.StartInfo.FileName, startup.Last1);
                Assert.Equal(child.ProcessName, library.Last2);
            }
            finally { Stop(child); }
        }

        [Fact]
        public void NoSelectedProcessWarnsAndKeepsTheMenuClosed()
        {
            Companion startup = new Companion("SM21"), library = new Companion("PL10");
            ApplicationObject app;
            Load(out app, startup, library);
            ContextMenuStrip menu = app.GetControlPanelById(Id).ContextMenu;

            List<Form> warnings = HostTests.WithDialogs(() =>
            {
                menu.Show(0, 0);
                Item(app, "itmSetStartup").PerformClick();
                Item(app, "itmLibrary").PerformClick();
                Item(app, "itmBelowNormal").PerformClick();
            });

            Assert.False(menu.Visible);
            // Four warnings: one from opening the menu with nothing selected, one from each of the
            // three clicks.
            Assert.Equal(4, warnings.Count);
            Assert.Null(startup.Last1);
            Assert.Null(library.Last2);
        }

        [Fact]
        public void TimeSpanToStringPadsAndAddsDays()
        {
            Assert.Equal("00:00:59", UnitMain.TimeSpanToString(TimeSpan.FromSeconds(59)));
            // The day count is prefixed and the rest stays padded hh:mm:ss.
            Assert.Equal("1 dnů, 02:03:04", UnitMain.TimeSpanToString(new TimeSpan(1, 2, 3, 4)));
            Assert.Equal("12:34:56", UnitMain.TimeSpanToString(new TimeSpan(12, 34, 56)));
        }

        [Fact]
        public void BytesFormatCleanSubtractAndUnits()
        {
            Assert.Equal("1 234 567", Bytes.FormatValue(1234567));
            Assert.Equal("123 456", Bytes.FormatValue(123456));
            // Groups of two digits from the right: 14555246 gives "14 55 52 46".
            Assert.Equal("14 55 52 46", Bytes.FormatValue(2, " ", 14555246));
            Assert.Equal("12", Bytes.Clean("a1b2"));
            // Clean keeps digits only, so text with none becomes empty.
            Assert.Equal("", Bytes.Clean("kB"));
            Assert.Equal(new Bytes(4), new Bytes(9) - new Bytes(5));
            // Subtraction stops at zero instead of going negative.
            Assert.Equal(new Bytes(0), new Bytes(5) - new Bytes(9));
            // 1535 B is just under 1.5 kB. kB gives 1.
            Assert.Equal(1, new Bytes(1535).kB);
            Bytes b = new Bytes();
            b.MB = 2;
            // 2 × 1024 × 1024 = 2097152.
            Assert.Equal(2097152, b.B);
        }

        [Fact]
        public void ModulesExplorerShowsProcessAndExportsNodes()
        {
            Companion exporter = new Companion("EXP10");
            ApplicationObject app;
            Load(out app, exporter);
            ModulesExplorer explorer = new ModulesExplorer(Me);
            explorer.Show();
            try
            {
                TreeView tree = Field<TreeView>(explorer, "tvModules");
                Action<Func<bool>> until = done =>
                {
                    // The 60-second cap ends the wait so a stuck worker fails an assertion instead
                    // of hanging the run.
                    for (DateTime end = DateTime.Now.AddSeconds(60); !done() && DateTime.Now < end; Thread.Sleep(10))
                        Application.DoEvents();
                };
                until(() => Field<Button>(explorer, "btnShowAll").Enabled);
                TreeNode process = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal(Me.ProcessName, process.Text);
                // Tag 1 marks a process node and tag 2 a module node.
                Assert.Equal((byte)1, process.Tag);
                Assert.True(process.Nodes.Count > 1);
                TreeNode module = process.Nodes[0];
                Assert.Equal((byte)2, module.Tag);
                Assert.StartsWith("Soubor: /", module.Nodes[0].Text);

                tree.SelectedNode = process;
                List<KeyValuePair<string, string>> data = Export(explorer, exporter);
                Assert.Equal(new KeyValuePair<string, string>("title", "Moduly procesu " + Me.ProcessName), data[0]);
                Assert.Equal("2", data[1].Value);
                Assert.Equal(module.Text + "*left;" + module.Nodes[0].Text + "*left", data[2].Value);
                // The entries are the title, the column count, one row per module, then endTable:
                // the module count plus 3.
                Assert.Equal(process.Nodes.Count + 3, data.Count);
                Assert.Equal("endTable", data.Last().Key);

                tree.SelectedNode = module;
                data = Export(explorer, exporter);
                Assert.Equal("Informace o modulu " + module.Text, data[0].Value);
                Assert.Equal("1", data[1].Value);
                Assert.Equal(module.Nodes[0].Text + "*left", data[2].Value);
                Assert.Equal(9, data.Count);

                Field<Button>(explorer, "btnSearch").PerformClick();
                // A search with an empty name leaves the tree as it was.
                Assert.Same(process, tree.Nodes[0]);

                // Search is refused while Show All lists every process, so the child is listed once.
                Func<bool> idle = () => new[] { "allModulesUpdater", "currentModuleUpdater", "moduleSearcher" }
                    .All(w => !Field<System.ComponentModel.BackgroundWorker>(explorer, w).IsBusy);
                Process child = StartChild();
                try
                {
                    Field<TextBox>(explorer, "tbModuleName").Text = child.ProcessName;
                    Field<Button>(explorer, "btnShowAll").PerformClick();
                    Field<Button>(explorer, "btnSearch").PerformClick();
                    until(idle);
                    Assert.Single(tree.Nodes.Cast<TreeNode>(), n => n.Text == child.ProcessName);
                }
                finally { Stop(child); }

                // "Search this module" on the first result is refused while the search still runs.
                Field<TextBox>(explorer, "tbModuleName").Text = "libc.so.6";
                Field<Button>(explorer, "btnSearch").PerformClick();
                until(() => tree.Nodes.Count > 0);
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                ContextMenuStrip menu = Field<ContextMenuStrip>(explorer, "contextMenu");
                menu.Show(explorer, 0, 0);
                Field<ToolStripMenuItem>(explorer, "searchThisModuleToolStripMenuItem").PerformClick();
                menu.Close();
                // All workers are waited out so closing the form does not run alongside one of
                // them.
                until(idle);
            }
            finally { explorer.Close(); }
        }

        [Fact]
        public void ProcessInfoRowsCopyIconExportAndLibrary()
        {
            Companion exporter = new Companion("EXP10"), library = new Companion("PL10");
            library.Answer = name => (string)name == Me.ProcessName ? LibraryRow() : null;
            ApplicationObject app;
            Load(out app, exporter, library);
            ProcessInfo info = new ProcessInfo(Me);
            info.Show();
            try
            {
                ListView rows = Field<ListView>(info, "lwProperties");
                Assert.Equal(15, rows.Items.Count);
                Assert.Equal(Me.MainModule.FileName, rows.Items[0].SubItems[1].Text);
                Assert.Equal("Id procesu:", rows.Items[7].Text);
                Assert.Equal(Me.Id.ToString(), rows.Items[7].SubItems[1].Text);

                // Ctrl+C reaches the copy item with no row selected, as before the menu ever opened.
                ToolStripMenuItem copy = Field<ToolStripMenuItem>(info, "copyToClipboardToolStripMenuItem");
                // With no row selected the click must not throw.
                copy.PerformClick();
                rows.Items[7].Selected = true;
                copy.PerformClick();
                Assert.Equal("Id procesu: " + Me.Id, Clipboard.GetText());

                SaveFileDialog dialog = Field<SaveFileDialog>(info, "saveIconDialog");
                dialog.FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ico");
                // The FileOk handler is called directly, so no save dialog is shown.
                info.GetType().GetMethod("saveIconDialog_FileOk", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(info, new object[] { dialog, new System.ComponentModel.CancelEventArgs() });
                Assert.True(new Icon(dialog.FileName).Width > 0);
                File.Delete(dialog.FileName);

                Field<Button>(info, "btnExport").PerformClick();
                List<KeyValuePair<string, string>> data = Exported(exporter);
                Assert.Equal("Informace o procesu " + Me.ProcessName, data[0].Value);
                Assert.Equal("Položka*left;Hodnota*left", data[2].Value);
                Assert.Equal(new KeyValuePair<string, string>("tr", "Soubor:*left;" + Me.MainModule.FileName + "*left"), data[3]);
                // 19 entries = title, column count, header row, the 15 property rows, endTable.
                Assert.Equal(19, data.Count);

                Assert.True(Field<Button>(info, "btnLibrary").Enabled);
                Field<Button>(info, "btnLibrary").PerformClick();
                Assert.Equal(Me.ProcessName, library.Last2);
            }
            finally { info.Close(); }

            // With no library row for the process, the Library button stays disabled.
            library.Answer = name => null;
            info = new ProcessInfo(Me);
            info.Show();
            Assert.False(Field<Button>(info, "btnLibrary").Enabled);
            info.Close();
        }

        [Fact]
        public void ProcessInfoRefreshReadsTheProcessAgain()
        {
            Process child = StartChild();
            // A separate Process object for the same id, so only a fresh read can see the priority
            // set through child.
            ProcessInfo info = new ProcessInfo(Process.GetProcessById(child.Id));
            try
            {
                info.Show();
                ListView rows = Field<ListView>(info, "lwProperties");
                // This form shows the enum name, not the Czech text used in the panel.
                Assert.Equal("Normal", rows.Items[2].SubItems[1].Text);
                child.PriorityClass = ProcessPriorityClass.BelowNormal;

                Field<Button>(info, "btnUpdate").PerformClick();

                Assert.Equal("BelowNormal", rows.Items[2].SubItems[1].Text);
            }
            finally
            {
                info.Close();
                Stop(child);
            }
        }

        [Fact]
        public void PublicMethod1OpensProcessInfoForGivenProcess()
        {
            ApplicationObject app;
            UnitMain unit = Load(out app);
            string shown = null;
            // PublicMethod_1 returns only after the form closes, so a timer on the message loop
            // reads the form and closes it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (ProcessInfo form in Application.OpenForms.OfType<ProcessInfo>().ToArray())
                {
                    shown = Field<ListView>(form, "lwProperties").Items[7].SubItems[1].Text;
                    form.Close();
                }
            };
            timer.Start();
            Assert.Null(unit.PublicMethod_1(Me));
            timer.Stop();
            Assert.Equal(Me.Id.ToString(), shown);
        }
    }
}
