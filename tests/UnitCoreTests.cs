/*
 * Checks the shared unit core: Settings saving and loading, identity comparison and disposal of
 * Settings and ControlPanel, and ProcessMonitor's start and exit detection. It also covers
 * UnitDescriptor reading a .pcdr file and ApplicationObject.LoadInstalledUnits resolving
 * UnitList.txt. Private timer handlers are driven through HostTests.Call, so each poll runs
 * synchronously. Files use unique names, and the unit list is deleted at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ProcessCommander.AppBase;
using ProcessCommander.AppSettings;
using ProcessCommander.Design;
using ProcessCommander.Units;
using Xunit;

namespace ProcessCommander.Tests
{
    public class UnitCoreTests
    {
        [Fact]
        public void SettingsSaveAndLoadRoundTrip()
        {
            // A unique name keeps the file apart from real settings and from other runs.
            string name = "Test" + Guid.NewGuid().ToString("N");
            Settings saved = new Settings(name);
            saved.SetValue("Hide", "False");
            // The second SetValue replaces the first, so Hide is saved as True.
            saved.SetValue("Hide", "True");
            Assert.True(saved.Save());

            Settings loaded = new Settings(name);
            // A key set before Load and absent from the file survives loading.
            loaded.SetValue("Kept", "1");
            Assert.True(loaded.Load());
            Assert.Equal("True", loaded.GetValue("Hide"));
            Assert.Equal("1", loaded.GetValue("Kept"));
            // After loading, a version entry reads 1.1.
            Assert.Equal("1.1", loaded.GetValue("version"));

            // Load returns false when no file exists for the name.
            Assert.False(new Settings("Missing" + Guid.NewGuid().ToString("N")).Load());
        }

        [Fact]
        public void SettingsAndPanelsCompareAndDisposeWithNothingRecorded()
        {
            Settings settings = new Settings("Same");
            // Equals compares references, so two objects with the same name are unequal.
            Assert.False(settings.Equals(new Settings("Same")));
            Assert.True(settings.Equals(settings));
            // Called only to show that it does not throw.
            settings.GetHashCode();

            ControlPanel empty = new ControlPanel();
            ControlPanel panel = new ControlPanel(0, "Panel", false, false, true, new Button[0], new ColumnHeader[0], null);
            Assert.False(empty.Equals(null));
            Assert.False(empty.Equals(panel));
            Assert.True(empty.Equals(empty));
            empty.GetHashCode();
            panel.Items.Add(new ListViewItem("a"));
            panel.Dispose();
            // Dispose empties the panel's Items.
            Assert.Empty(panel.Items);
        }

        [Fact]
        public void ProcessMonitorReportsAStartAndAnExitInTheSameTick()
        {
            ProcessCommander.ProcessMonitor.ProcessMonitor monitor = new ProcessCommander.ProcessMonitor.ProcessMonitor();
            List<int> started = new List<int>(), exited = new List<int>();
            monitor.ProcessStarted += (s, e) => started.Add(e.Process.Id);
            monitor.ProcessExited += (s, e) => exited.Add(e.Process.Id);
            Process old = Process.Start("sleep", "30");
            // The first tick records the running processes, old among them.
            HostTests.Call(monitor, "mainTimer_Tick", monitor, EventArgs.Empty);

            Process young = Process.Start("sleep", "30");
            old.Kill();
            old.WaitForExit();
            // Between the two ticks young started and old already exited, so a single tick reports
            // both.
            HostTests.Call(monitor, "mainTimer_Tick", monitor, EventArgs.Empty);
            young.Kill();

            Assert.Contains(young.Id, started);
            Assert.Contains(old.Id, exited);
        }

        [Fact]
        public void UnitDescriptorReadsFirstUnit()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pcdr");
            File.WriteAllText(file, "<descriptor><unit name=\"Prohlížeč\" codeName=\"PE30\" author=\"a\" description=\"d\" version=\"3.0.1.2\" type=\"unit\" supportedVersions=\"3.0\"/>"
                + "<unit name=\"Other\" codeName=\"XX10\" author=\"b\" description=\"e\" version=\"1.0.0.0\"/></descriptor>");

            // Only the first unit element is read, and its version string becomes Version(3, 0, 1,
            // 2).
            UnitDescriptor descriptor = new UnitDescriptor(file);

            Assert.Equal("Prohlížeč", descriptor.Name);
            Assert.Equal("PE30", descriptor.CodeName);
            Assert.Equal(new Version(3, 0, 1, 2), descriptor.CurrentVersion);
            // A missing file throws FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => new UnitDescriptor(file + ".missing"));
        }

        [Fact]
        public void LoadInstalledUnitsReplacesCurrentAndSaves()
        {
            string list = Path.Combine(Application.StartupPath, "Units", "UnitList.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(list));
            // Three lines: one with the |Current| placeholder, one with an absolute path and one
            // without a semicolon.
            File.WriteAllLines(list, new[] { "AB10;|Current|Units/AB10.pcdr", "CD10;/opt/CD10.pcdr", "broken" });

            Dictionary<string, string> units = new ApplicationObject().LoadInstalledUnits();

            // |Current| becomes the startup path plus a separator, giving
            // <startup>/Units/AB10.pcdr.
            string current = Application.StartupPath + Path.DirectorySeparatorChar + "Units/AB10.pcdr";
            Assert.Equal(current, units["AB10"]);
            Assert.Equal("/opt/CD10.pcdr", units["CD10"]);
            // The line without a semicolon is dropped.
            Assert.Equal(2, units.Count);
            // The file is rewritten with the resolved paths and without the dropped line.
            Assert.Equal(new[] { "AB10;" + current, "CD10;/opt/CD10.pcdr" }, File.ReadAllLines(list));
            File.Delete(list);
        }
    }
}
