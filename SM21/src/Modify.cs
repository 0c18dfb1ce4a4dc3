/*
 * Dialog that shows one value of a registry key and lets the user rewrite its text. Save writes
 * the text back under the same name and sets DialogResult to OK, which closes the dialog when it
 * is shown modally.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using ProcessCommander.Design;

namespace ProcessCommander
{
    /// <summary>
    /// Edits the command of one startup value and saves it into its key.
    /// </summary>
    public class Modify : UnitForm
    {
        /// <summary>
        /// The caller must open this key writable, or SetValue throws when the user saves.
        /// </summary>
        RegistryKey key;
        string valueName;
        TextBox tbCommand;

        public Modify(RegistryKey key, string valueName)
            : base("Upravit aplikaci", 420, 110)
        {
            this.key = key;
            this.valueName = valueName;

            Add(this, new exLabel(), "lblName", "Název:", 12, 15, 80);
            Add(this, new exLabel(), "lblValueName", valueName, 100, 15, 308);
            Add(this, new exLabel(), "lblCommand", "Příkaz:", 12, 45, 80);
            // A value that does not exist gives null, which Convert.ToString turns into an empty
            // string.
            tbCommand = Add(this, new TextBox(), "tbCommand", Convert.ToString(key.GetValue(valueName)), 100, 42, 308);

            AddButtons("Uložit", "Uloží změněný příkaz aplikace.", new EventHandler(btnSave_Click));
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            // Always written as a string value, whatever kind the value had before.
            key.SetValue(valueName, tbCommand.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
