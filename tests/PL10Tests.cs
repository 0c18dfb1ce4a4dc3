extern alias PL10;
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ProcessCommander.AppBase;
using ProcessCommander.Design;
using Xunit;
using LibraryUnit = PL10::ProcessCommander.UnitMain;

namespace ProcessCommander.Tests
{
    public class PL10Tests : IDisposable
    {
        // Loads the unit the way ApplicationObject.LoadUnits does and returns the item it put
        // into the host's Tools menu.
        static ToolStripItem LoadUnit(out LibraryUnit unit)
        {
            unit = new LibraryUnit();
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem tools = new ToolStripMenuItem { Name = "itmTools" };
            menu.Items.Add(tools);
            ContextMenuStrip context = new ContextMenuStrip();
            Assert.True(unit.Load(1, 500, new ApplicationObject(), new AppMsg(), ref menu, ref context));
            unit.AllUnitsLoaded(new ProcessCommander.Units.UnitCore.IUnit[] { unit });
            return (ToolStripItem)Assert.Single(tools.DropDownItems);
        }

        static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Pumps the message loop (Shown, the search worker) until done() holds or 5 s pass.
        static void Until(Func<bool> done)
        {
            for (int i = 0; i < 250 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static Form Open(string name)
        {
            Form found = null;
            Until(() => (found = FindForm(name)) != null);
            return found;
        }

        static Form FindForm(string name)
        {
            foreach (Form f in Application.OpenForms)
                if (f.Name == name) return f;
            return null;
        }

        // The library form from the Tools menu, once it shows the first row.
        static Form OpenFromMenu()
        {
            LibraryUnit unit;
            LoadUnit(out unit).PerformClick();
            Form library = Open("LibraryForm");
            Until(() => Get<exLabel>(library, "lName").Text == "System");
            return library;
        }

        static string Search(Form library, string name)
        {
            ToolStripStatusLabel status = Get<ToolStripStatusLabel>(library, "lStatus");
            status.Text = string.Empty;
            Get<ToolStripTextBox>(library, "tbSearch").Text = name;
            Get<ToolStripButton>(library, "btnSearch").PerformClick();
            Until(() => status.Text.StartsWith("Process"));
            return status.Text;
        }

        // No test leaves a form open.
        public void Dispose()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                Application.OpenForms[i].Close();
        }

        [Fact]
        public void LookupByNameGivesRowOrNull()
        {
            LibraryUnit unit;
            LoadUnit(out unit);

            DataRow row = Assert.IsType<DataRow>(unit.PublicMethod_1("bash"));
            Assert.Equal("GNU Bash", row["PartOf"]);
            Assert.False((bool)row["SystemProcess"]);
            Assert.Null(unit.PublicMethod_1("BASH"));
        }

        [Fact]
        public void LibraryFormShowsFirstRowSearchesAndStopsAtBounds()
        {
            Form library = OpenFromMenu();
            exLabel name = Get<exLabel>(library, "lName");
            Assert.Equal("System", name.Text);
            Get<ToolStripButton>(library, "btnPrevious").PerformClick();
            Assert.Equal("System", name.Text);

            Assert.Equal("Process nalezen.", Search(library, "keylogsvc"));
            Assert.Equal("keylogsvc", name.Text);
            Get<ToolStripButton>(library, "btnNext").PerformClick();
            Assert.Equal("keylogsvc", name.Text);

            Assert.Equal("Process nebyl v knihovně nalezen.", Search(library, "nothing"));
            Assert.Equal("keylogsvc", name.Text);
            Assert.False(Get<ToolStripProgressBar>(library, "progressBar").Visible);
        }

        [Fact]
        public void SetProcessInfoFillsRowAndKeepsIndexOnBadRow()
        {
            LibraryUnit unit;
            LoadUnit(out unit);
            unit.PublicMethod_2("keylogsvc");
            Form library = Open("LibraryForm");
            exLabel risk = Get<exLabel>(library, "lSecurityRisk");
            Until(() => risk.Text == "5");
            Assert.Equal(Color.Red, risk.ForeColor);
            Assert.True(Get<PL10::WindowsApplication1.CheckImage>(library, "ciTrojan").Checked);
            Assert.False(Get<PL10::WindowsApplication1.CheckImage>(library, "ciVirus").Checked);
            Assert.Equal("není", Get<exLabel>(library, "lAuthor").Text);

            // A row whose flags are empty fails the cast: the status tells it and Previous
            // still works from the last good row.
            DataRow bad = LibraryUnit.Library.Rows.Add();
            bad["Name"] = "bad";
            try
            {
                Get<ToolStripButton>(library, "btnNext").PerformClick();
                Assert.StartsWith("Chyba při načítání", Get<ToolStripStatusLabel>(library, "lStatus").Text);
                Get<ToolStripButton>(library, "btnPrevious").PerformClick();
                Assert.Equal("ProcessCommander", Get<exLabel>(library, "lName").Text);
                Assert.Equal(Color.Green, risk.ForeColor);
            }
            finally { LibraryUnit.Library.Rows.Remove(bad); }
        }

        [Fact]
        public void SendRequestFormTakesKindAndNameAndStaysOffLine()
        {
            ToolStripDropDownButton send = Get<ToolStripDropDownButton>(OpenFromMenu(), "btnSendRequest");
            string[] kinds = { "btnTranslateRequest", "btnModifyRequest", "btnNewRequest" };
            for (int kind = 0; kind < kinds.Length; kind++)
            {
                send.DropDownItems[kinds[kind]].PerformClick();
                Form request = Open("SendRequestForm");
                Assert.Equal(kind, Get<ComboBox>(request, "cbType").SelectedIndex);
                Assert.Equal("System", Get<TextBox>(request, "tbProcessName").Text);
                request.Close();
            }

            send.DropDownItems["btnNewRequest"].PerformClick();
            Form form = Open("SendRequestForm");
            Get<PL10::ProcessLibrary.ProcessLibraryService.ProcessLibraryService>(form, "_service").Url = "http://unreachable.invalid/ProcessLibraryService.asmx";
            TextBox processName = Get<TextBox>(form, "tbProcessName");
            exButton btnSend = Get<exButton>(form, "btnSed");
            processName.Text = string.Empty;
            Assert.False(btnSend.Enabled);
            processName.Text = "mono";
            btnSend.PerformClick();
            Assert.Equal("Server není dostupný.", Get<exLabel>(form, "lStatus").Text);
            Assert.True(btnSend.Enabled);
            Assert.True(form.Visible);
        }
    }
}
