/*
 * Tests the process library unit, loaded through the PL10 extern alias. Each test loads it as the
 * host would, into a menu strip with an itmTools item, and then works its forms through the
 * private fields that HostTests.Field reaches. Until pumps messages so the form's Shown handler
 * and its search worker can run, and Open and Search are built on it. Using HostTests members runs
 * that class's static constructor. xUnit makes a new instance for each test and disposes it
 * afterwards, so Dispose closes whatever forms a test left open.
 */
extern alias PL10;
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ProcessCommander.AppBase;
using ProcessCommander.Design;
using Xunit;
using static ProcessCommander.Tests.HostTests;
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
            // Load must return true. It uses unit id 1, a list width of 500, a fresh
            // ApplicationObject and AppMsg, and the unit itself as the only loaded unit.
            Assert.True(unit.Load(1, 500, new ApplicationObject(), new AppMsg(), ref menu, ref context));
            unit.AllUnitsLoaded(new ProcessCommander.Units.UnitCore.IUnit[] { unit });
            // The unit must add exactly one item to Tools; that item is what opens the library
            // form.
            return (ToolStripItem)Assert.Single(tools.DropDownItems);
        }

        // Pumps the message loop (Shown, the search worker) until done() holds or 5 s pass.
        static void Until(Func<bool> done)
        {
            // 250 steps of 20 ms give the 5 s limit. A timeout does not fail here; the caller's
            // next assertion reports it.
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
            // Matches the form's Name, not its caption.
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
            // The form is ready once the first row, System, is on show.
            Until(() => Field<exLabel>(library, "lName").Text == "System");
            return library;
        }

        static string Search(Form library, string name)
        {
            ToolStripStatusLabel status = Field<ToolStripStatusLabel>(library, "lStatus");
            // Clearing the status first stops the wait from ending on a status left over from an
            // earlier search.
            status.Text = string.Empty;
            Field<ToolStripTextBox>(library, "tbSearch").Text = name;
            Field<ToolStripButton>(library, "btnSearch").PerformClick();
            // Both result texts begin with "Process", so this waits for either outcome.
            Until(() => status.Text.StartsWith("Process"));
            return status.Text;
        }

        // No test leaves a form open.
        public void Dispose()
        {
            // Runs backwards because closing a form removes it from OpenForms.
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
            // The name lookup is case-sensitive: "bash" gives a row, "BASH" gives null.
            Assert.Null(unit.PublicMethod_1("BASH"));
        }

        [Fact]
        public void LibraryFormShowsFirstRowSearchesAndStopsAtBounds()
        {
            Form library = OpenFromMenu();
            exLabel name = Field<exLabel>(library, "lName");
            Assert.Equal("System", name.Text);
            // Previous on the first row stays on System.
            Field<ToolStripButton>(library, "btnPrevious").PerformClick();
            Assert.Equal("System", name.Text);

            Assert.Equal("Process nalezen.", Search(library, "keylogsvc"));
            Assert.Equal("keylogsvc", name.Text);
            // keylogsvc is the last row, so Next stays on it.
            Field<ToolStripButton>(library, "btnNext").PerformClick();
            Assert.Equal("keylogsvc", name.Text);

            // A miss keeps the current row and hides the progress bar again.
            Assert.Equal("Process nebyl v knihovně nalezen.", Search(library, "nothing"));
            Assert.Equal("keylogsvc", name.Text);
            Assert.False(Field<ToolStripProgressBar>(library, "progressBar").Visible);

            // A click while a search still runs starts none; the running one ends as before.
            Field<ToolStripTextBox>(library, "tbSearch").Text = "bash";
            Field<ToolStripButton>(library, "btnSearch").PerformClick();
            Assert.Equal("Process nalezen.", Search(library, "keylogsvc"));
            // The second search started nothing, so the row shown is bash from the search that was
            // already running.
            Assert.Equal("bash", name.Text);
        }

        [Fact]
        public void SetProcessInfoFillsRowAndKeepsIndexOnBadRow()
        {
            LibraryUnit unit;
            LoadUnit(out unit);
            // PublicMethod_2 opens the library form at the named process.
            unit.PublicMethod_2("keylogsvc");
            Form library = Open("LibraryForm");
            exLabel risk = Field<exLabel>(library, "lSecurityRisk");
            // keylogsvc has risk 5, shown in red, and its trojan flag is set.
            Until(() => risk.Text == "5");
            Assert.Equal(Color.Red, risk.ForeColor);
            Assert.True(Field<PL10::ProcessLibrary.CheckImage>(library, "ciTrojan").Checked);
            Assert.False(Field<PL10::ProcessLibrary.CheckImage>(library, "ciVirus").Checked);
            Assert.Equal("není", Field<exLabel>(library, "lAuthor").Text);

            // A row whose flags are empty fails the cast: the status tells it and Previous
            // still works from the last good row.
            DataRow bad = LibraryUnit.Library.Rows.Add();
            bad["Name"] = "bad";
            try
            {
                // Next from keylogsvc lands on the bad row.
                Field<ToolStripButton>(library, "btnNext").PerformClick();
                Assert.StartsWith("Chyba při načítání", Field<ToolStripStatusLabel>(library, "lStatus").Text);
                Field<ToolStripButton>(library, "btnPrevious").PerformClick();
                // Previous gives ProcessCommander, the row before keylogsvc. The index therefore
                // stayed on keylogsvc; had it moved to the bad row, Previous would have shown
                // keylogsvc.
                Assert.Equal("ProcessCommander", Field<exLabel>(library, "lName").Text);
                Assert.Equal(Color.Green, risk.ForeColor);
            }
            finally { LibraryUnit.Library.Rows.Remove(bad); }
        }

        [Fact]
        public void SendRequestFormTakesKindAndNameAndStaysOffLine()
        {
            ToolStripDropDownButton send = Field<ToolStripDropDownButton>(OpenFromMenu(), "btnSendRequest");
            string[] kinds = { "btnTranslateRequest", "btnModifyRequest", "btnNewRequest" };
            // The three drop-down items preselect request kinds 0, 1 and 2 in array order, and
            // fill in the current row's name.
            for (int kind = 0; kind < kinds.Length; kind++)
            {
                send.DropDownItems[kinds[kind]].PerformClick();
                Form request = Open("SendRequestForm");
                Assert.Equal(kind, Field<ComboBox>(request, "cbType").SelectedIndex);
                Assert.Equal("System", Field<TextBox>(request, "tbProcessName").Text);
                request.Close();
            }

            send.DropDownItems["btnNewRequest"].PerformClick();
            Form form = Open("SendRequestForm");
            // Points the form's service at an unreachable address so Send fails.
            Field<PL10::ProcessLibrary.ProcessLibraryService.ProcessLibraryService>(form, "_service").Url = "http://unreachable.invalid/ProcessLibraryService.asmx";
            TextBox processName = Field<TextBox>(form, "tbProcessName");
            exButton btnSend = Field<exButton>(form, "btnSed");
            processName.Text = string.Empty;
            // With an empty process name, Send is disabled.
            Assert.False(btnSend.Enabled);
            processName.Text = "mono";
            btnSend.PerformClick();
            // A failed send shows the unavailable status, enables Send again and leaves the form
            // open.
            Assert.Equal("Server není dostupný.", Field<exLabel>(form, "lStatus").Text);
            Assert.True(btnSend.Enabled);
            Assert.True(form.Visible);
        }
    }
}
