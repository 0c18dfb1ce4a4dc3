using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ProcessCommander;

namespace ProcessWatcher {
    public partial class RestoreDBForm : Form {
        /// <summary>
        /// Konstruktor RestoreDBForm.
        /// </summary>
        public RestoreDBForm() { InitializeComponent(); }

        /// <summary>
        /// Vybere soubor se zálohou databáze.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e) {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Databáze (*.xml)|*.xml|Všechny soubory (*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK) { tbFile.Text = dialog.FileName; }
        }

        /// <summary>
        /// Obnoví databázi ze zvoleného souboru, uloží ji a obnoví panel; jiný soubor odmítne.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e) {
            DataSet database = UnitMain.ReadDatabase(tbFile.Text);
            if (database == null) { UnitMain.Msg.ShowWarning("Soubor " + tbFile.Text + " není databází sledování procesů."); return; }
            UnitMain.Database = database;
            UnitMain.SaveDatabase();
            UnitMain.UpdateItems();
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e) { this.Close(); }
    }
}
