/*
 * Loads the process library table from the unit's XML file when the host loads the unit, then adds
 * a Tools menu item that opens the library form. Once all units are loaded it records the unit
 * with code EXP10. Other units can look up a process's library row through PublicMethod_1 or open
 * the form on a process through PublicMethod_2. The table, the message service and the exporter
 * are kept in static fields so the forms can read them through the static properties; they stay
 * null until Load and AllUnitsLoaded have set them.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using ProcessCommander.Units.UnitCore;
using ProcessLibrary;
using ProcessLibrary.UnitDB;

namespace ProcessCommander
{
    /// <summary>
    /// Knihovna procesů: hands other units the library row of a process and opens the library form.
    /// It has no control panel, only an item in the host's Tools menu.
    /// </summary>
    public class UnitMain : IUnit
    {
        private static IMsg _msg = null;
        private static DataTable _library = null;
        private static IUnit _exporter = null;

        private ToolStripMenuItem itmLibrary = new ToolStripMenuItem();

        public bool Load(int unitId, int listViewWidth, IApplication app, IMsg msg, ref MenuStrip mainMenu, ref ContextMenuStrip contextMenu)
        {
            _msg = msg;
            try
            {
                _library = LibraryDB.Load();
            }
            catch
            {
                // When the XML cannot be read, the message service has already been kept, but no
                // menu item is added and the host is told the load failed.
                return false;
            }

            itmLibrary.Name = "itmLibrary";
            itmLibrary.Text = Name;
            itmLibrary.ToolTipText = "Zobrazí knihovnu procesů.";
            itmLibrary.Click += new EventHandler(itmLibrary_Click);
            ((ToolStripMenuItem)mainMenu.Items["itmTools"]).DropDownItems.Add(itmLibrary);
            return true;
        }

        void itmLibrary_Click(object sender, EventArgs e)
        {
            new LibraryForm().Show();
        }

        public static void OpeHelp()
        {
            try
            {
                Process.Start(new ProcessStartInfo(Application.StartupPath + "\\Help\\Knihovna procesů.pdf"));
            }
            catch (Exception ex)
            {
                Msg.ShowStop("Nemohu otevřít nápovědu: " + ex.Message);
            }
        }

        public void AllUnitsLoaded(IUnit[] units)
        {
            foreach (IUnit unit in units)
            {
                // If several units report EXP10, the last one in the array is kept; if none does,
                // Exporter stays null.
                if (unit.Code == "EXP10") _exporter = unit;
            }
        }

        public void Close() { }

        public void ProcessStarted(Process process) { }
        public void ProcessExited(Process process) { }
        public void ItemsUpdated() { }
        public void DoubleClickItem() { }
        public void ShowSettings() { }
        public void BaloonClicked() { }

        public string Code { get { return "PL10"; } }
        public string Name { get { return "Knihovna procesů"; } }
        public string HelpCommand { get { return Application.StartupPath + "\\Help\\Knihovna procesů.pdf"; } }

        /// <summary>
        /// The library row whose Name equals the given process name, or null.
        /// </summary>
        public object PublicMethod_1(object param)
        {
            foreach (DataRow row in Library.Rows)
            {
                // The comparison is exact and case-sensitive on the Name column's text, and the
                // first matching row is returned.
                if (row["Name"].ToString() == (string)param) return row;
            }
            return null;
        }

        /// <summary>
        /// Opens the library form on the given process name.
        /// </summary>
        public object PublicMethod_2(object param)
        {
            // The parameter must be a string; any other object type makes the cast throw.
            new LibraryForm((string)param).Show();
            return null;
        }

        public static DataTable Library { get { return _library; } }
        public static IUnit Exporter { get { return _exporter; } }
        public static IMsg Msg { get { return _msg; } }
    }
}
