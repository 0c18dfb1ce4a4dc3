using System;
using System.Data;
using System.Windows.Forms;
using ProcessCommander;

namespace ProcessWatcher {
    public partial class CleanDBForm : Form {
        /// <summary>
        /// Konstruktor CleanDBForm.
        /// </summary>
        public CleanDBForm() { InitializeComponent(); }

        /// <summary>
        /// Odstraní záznamy do zvoleného dne včetně (s dnešním datem všechny), uloží databázi a obnoví panel.
        /// </summary>
        private void btnClean_Click(object sender, EventArgs e) {
            DateTime limit = dtpDate.Value.Date.AddDays(1);
            foreach (DataRow row in UnitMain.Database.Tables[UnitMain.TABLE].Select()) { if ((DateTime)row["Time"] < limit) { row.Delete(); } }
            UnitMain.Database.AcceptChanges();
            UnitMain.SaveDatabase();
            UnitMain.UpdateItems();
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e) { this.Close(); }
    }
}
