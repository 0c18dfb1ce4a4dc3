using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using ProcessCommander.Design;

namespace ProcessCommander
{
    /// <summary>
    /// Adds a program to the startup list as a value of the Run or RunOnce key of HKLM or HKCU.
    /// </summary>
    public class NewAppForm : UnitForm
    {
        TextBox tbName;
        TextBox tbCommand;
        exRadioButton rbHKLM;
        exRadioButton rbRun;

        public NewAppForm()
            : base("Přidat aplikaci", 420, 175)
        {
            Add(this, new exLabel(), "lblName", "Název:", 12, 15, 80);
            tbName = Add(this, new TextBox(), "tbName", string.Empty, 100, 12, 308);
            Add(this, new exLabel(), "lblCommand", "Příkaz:", 12, 45, 80);
            tbCommand = Add(this, new TextBox(), "tbCommand", string.Empty, 100, 42, 308);

            // Each pair sits in its own panel, so the two choices are made independently.
            exPanelSingle pnlRoot = Add(this, new exPanelSingle(), "pnlRoot", string.Empty, 12, 75, 195);
            rbHKLM = Add(pnlRoot, new exRadioButton(), "rbHKLM", "Všichni uživatelé (HKLM)", 5, 5, 180);
            Add(pnlRoot, new exRadioButton(), "rbHKCU", "Aktuální uživatel (HKCU)", 5, 28, 180).Checked = true;
            exPanelSingle pnlKey = Add(this, new exPanelSingle(), "pnlKey", string.Empty, 213, 75, 195);
            rbRun = Add(pnlKey, new exRadioButton(), "rbRun", "Při každém spuštění (Run)", 5, 5, 180);
            rbRun.Checked = true;
            Add(pnlKey, new exRadioButton(), "rbRunOnce", "Jen jednou (RunOnce)", 5, 28, 180);
            pnlRoot.Height = pnlKey.Height = 55;

            AddButtons("Přidat", "Přidá aplikaci mezi programy po spuštění Windows.", new EventHandler(btnSave_Click));
        }

        /// <summary>
        /// Fills the command with the program file and the name with its file name.
        /// </summary>
        public NewAppForm(string fileName)
            : this()
        {
            tbCommand.Text = fileName;
            tbName.Text = Path.GetFileNameWithoutExtension(fileName);
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            // An empty name would write the key's default value.
            if (tbName.Text == string.Empty || tbCommand.Text == string.Empty)
            {
                UnitMain.Msg.ShowWarning("Zadejte název a příkaz aplikace.");
                return;
            }

            RegistryKey root = rbHKLM.Checked ? Registry.LocalMachine : Registry.CurrentUser;
            string regKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\" + (rbRun.Checked ? "Run" : "RunOnce");
            root.OpenSubKey(regKey, true).SetValue(tbName.Text, tbCommand.Text);

            DialogResult = DialogResult.OK;
        }
    }
}
