/*
 * Lets the user choose which process names are left out of watching and keeps that choice in
 * UnitMain.UnWatchedProcess. On load, UnitMain.WatchedAll decides which radio button gets checked,
 * and that button's CheckedChanged handler fills or clears the two list boxes. The arrow buttons
 * move names between the excluded list and the running list. Saving writes the excluded list back,
 * and a single "*" entry stands for watching everything. The dialog also opens the database
 * restore and clean dialogs and the help.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ProcessCommander.Design;
using ProcessCommander;
using System.Diagnostics;

namespace ProcessWatcher {
    public partial class SettingsForm : Form {
        /// <summary>
        /// Konstruktor SettingsForm.
        /// </summary>
        public SettingsForm() { InitializeComponent(); }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // The fixed 489 by 403 rectangle is larger than the 483 by 371 client area, so the
            // gradient covers the whole form; alpha values of 100 and 150 keep it
            // semi-transparent.
            Rectangle rect = new Rectangle(0, 0, 489, 403);
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.FromArgb(100, Color.LightBlue), Color.FromArgb(150, Color.Blue), System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
            e.Graphics.FillRectangle(brush, rect);
            // The brush holds a GDI+ resource, so it is disposed once it has been used.
            brush.Dispose();
        }

        /// <summary>
        /// Zavře tento dialog.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e) { this.Close(); }

        /// <summary>
        /// Nastaví "ignorovácí" kontroly jako povolené/zakázané.
        /// </summary>
        private void rbWatchAll_CheckedChanged(object sender, EventArgs e) {
            // The list boxes and arrow buttons are usable only in selective mode.
            lbUnwatched.Enabled = lbRunning.Enabled = btnUnwatch.Enabled = btnWatch.Enabled = !rbWatchAll.Checked;
            if (rbWatchAll.Checked) {
                // Clearing both lists here lets rbWatchSelected_CheckedChanged refill them with
                // AddRange later without creating duplicates.
                lbUnwatched.Items.Clear();
                lbRunning.Items.Clear();
            }
        }

        /// <summary>
        /// Inicializace dialogu.
        /// </summary>
        private void SettingsForm_Load(object sender, EventArgs e) {
            toolTip.SetToolTip(rbWatchAll, "Sledovat všechny procesy.");
            toolTip.SetToolTip(rbWatchSelected, "Sledovat pouze vybrané procesy.");
            toolTip.SetToolTip(btnCleanDB, "Otevře dialog pro čištění databáze.");
            toolTip.SetToolTip(btnClose, "Zavře tento dialog.");
            toolTip.SetToolTip(btnHelp, "Zobrazí nápovědu.");
            toolTip.SetToolTip(btnRestoreDB, "Otevře dialog pro obnovení databáze.");
            toolTip.SetToolTip(btnSave, "Uloží nastavení.");
            toolTip.SetToolTip(btnUnwatch, "Nastaví vybraný proces jako nesledovaný.");
            toolTip.SetToolTip(btnWatch, "Nastaví vybraný proces jako sledovaný.");
            // Checking a radio button raises its CheckedChanged handler, so this line is what
            // fills the lists when the dialog opens.
            if (UnitMain.WatchedAll) { rbWatchAll.Checked = true; } else { rbWatchSelected.Checked = true; }
        }

        /// <summary>
        /// Naplní seznamy ignorovaných a spuštěných procesů.
        /// </summary>
        private void rbWatchSelected_CheckedChanged(object sender, EventArgs e) {
            if (rbWatchSelected.Checked) {
                // When every process is watched, no stored exclusions are loaded. Otherwise the
                // stored names go on the left. The running list is not filtered, so a name can
                // appear in both lists.
                if (UnitMain.WatchedAll) { lbUnwatched.Items.Clear(); lbRunning.Items.Clear(); lbRunning.Items.AddRange(GetProcesses().ToArray()); } else { lbUnwatched.Items.AddRange(UnitMain.UnWatchedProcess.ToArray()); lbRunning.Items.AddRange(GetProcesses().ToArray()); }
            }
        }

        /// <summary>
        /// Vrátí seznam spuštěných procesů (bez duplikátů).
        /// </summary>
        private static List<string> GetProcesses() {
            Process[] processes = Process.GetProcesses();
            string[] processNames = new string[processes.Length];
            List<string> result = new List<string>();
            // Under Mono a process that ended meanwhile has no name; it is skipped.
            for (int i = 0; i < processes.Length; i++) { try { processNames[i] = processes[i].ProcessName; } catch (InvalidOperationException) { } }
            // Nulls are skipped, and only the first occurrence of each name is kept, in the order
            // the processes were returned; for example, two "svchost" processes give one entry.
            for (int i = 0; i < processNames.Length; i++) { if (processNames[i] != null && !result.Contains(processNames[i])) { result.Add(processNames[i]); } }
            return result;
        }

        /// <summary>
        /// Příjimá seznam procesů, které nemají být sledovány.
        /// </summary>
        private void btnUnwatch_Click(object sender, EventArgs e) {
            if (lbRunning.SelectedItem != null) {
                // If the application is not activated and three names are already excluded (Count
                // 3 > 2), a fourth is refused with a warning, which caps the list at three.
                if (!UnitMain.App.Activated && lbUnwatched.Items.Count > 2) { UnitMain.Msg.ShowWarning("Process Commander 2006 není aktivován. Maximální počet ignorovaných procesů je 3."); return; }
                // The Contains check avoids a duplicate when the name was already loaded from the
                // stored list; the name leaves the running list either way.
                if (!lbUnwatched.Items.Contains(lbRunning.SelectedItem)) { lbUnwatched.Items.Add(lbRunning.SelectedItem); }
                lbRunning.Items.Remove(lbRunning.SelectedItem);
            }
        }

        private void btnWatch_Click(object sender, EventArgs e) {
            if (lbUnwatched.SelectedItem != null) {
                // Moving a name back is the mirror of btnUnwatch_Click and has no count limit.
                if (!lbRunning.Items.Contains(lbUnwatched.SelectedItem)) { lbRunning.Items.Add(lbUnwatched.SelectedItem); }
                lbUnwatched.Items.Remove(lbUnwatched.SelectedItem);
            }
        }

        /// <summary>
        /// Uloží nastavení a zavře dialog.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            // Watch-all mode and an empty excluded list are both saved as the single entry "*".
            if (rbWatchAll.Checked || lbUnwatched.Items.Count == 0) { UnitMain.UnWatchedProcess.Clear(); UnitMain.UnWatchedProcess.Add("*"); this.Close(); } else {
                UnitMain.UnWatchedProcess.Clear();
                // The stored list is replaced with the excluded names in their display order.
                foreach (object s in lbUnwatched.Items) { UnitMain.UnWatchedProcess.Add(s.ToString()); }
                this.Close();
            }
        }

        /// <summary>
        /// Otevře dialog Obnovení databáze.
        /// </summary>
        private void btnRestoreDB_Click(object sender, EventArgs e) { RestoreDBForm rdb = new RestoreDBForm(); rdb.ShowDialog(); rdb.Dispose(); }

        /// <summary>
        /// Otevře dialog čištení databáze.
        /// </summary>
        private void btnCleanDB_Click(object sender, EventArgs e) { CleanDBForm cdb = new CleanDBForm(); cdb.ShowDialog(); cdb.Dispose(); }

        /// <summary>
        /// Zobrazí nápovědu.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e) { UnitMain.OpeHelp(); }

    }
}
