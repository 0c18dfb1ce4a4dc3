/*
 * Shows one check box per startup-monitoring setting, each preset from
 * UnitMain.GetStartupSettings. On Save it writes every box's state into UnitMain.Settings and
 * saves them. The names array and the texts array are matched by index, so both must keep the same
 * length and order.
 */
using System;
using System.Windows.Forms;
using ProcessCommander.Design;

namespace ProcessCommander
{
    /// <summary>
    /// Chooses which changes of the startup entries the monitors report.
    /// </summary>
    public class SettingsForm : UnitForm
    {
        /// <summary>
        /// Static, and its length sizes the checkBoxes array.
        /// </summary>
        static string[] names = new string[] { "StartupNews", "StartupRemoves", "StartupChanges" };
        exCheckBox[] checkBoxes = new exCheckBox[names.Length];

        public SettingsForm()
            : base("Nastavení - Programy po spuštění Windows", 330, 125)
        {
            string[] texts = new string[] { "Oznamovat nové aplikace", "Oznamovat odstraněné aplikace", "Oznamovat změněné aplikace" };
            for (int i = 0; i < names.Length; i++)
            {
                // Boxes sit 25 px apart, at tops 12, 37 and 62, which leaves the help button at 92
                // below them.
                checkBoxes[i] = Add(this, new exCheckBox(), "cb" + names[i], texts[i], 12, 12 + i * 25, 300);
                checkBoxes[i].Checked = UnitMain.GetStartupSettings(names[i]);
            }

            exButton btnHelp = Add(this, new exButton(), "btnHelp", "Nápověda", 12, 92, 75);
            btnHelp.Click += delegate { UnitMain.OpeHelp(); };
            toolTip.SetToolTip(btnHelp, "Zobrazí nápovědu.");
            AddButtons("Uložit", "Uloží nastavení.", new EventHandler(btnSave_Click));
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < names.Length; i++)
            {
                // bool.ToString stores "True" or "False".
                UnitMain.Settings.SetValue(names[i], checkBoxes[i].Checked.ToString());
            }
            UnitMain.Settings.Save();

            DialogResult = DialogResult.OK;
        }
    }
}
