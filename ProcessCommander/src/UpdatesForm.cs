/*
 * Lists the updates the service offers for the loaded units and installs one on request. The
 * constructor lays out a status label, a one-column list and an install button. On Load, when
 * MainForm.IsOnLine() is true, the user id and serial are read from the machine registry.
 * CheckUnits then sends one "code;version" entry per loaded unit together with the program's
 * version, and ShowUpdates fills the list with the returned addresses. The service call blocks the
 * UI thread until it answers, and any failure on the way appears as its message in the status
 * label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using ProcessCommander.Design;
using ProcessCommander.Units;

namespace ProcessCommander {
    /// <summary>
    /// Asks the service which installed units have newer versions, lists their descriptor
    /// addresses and installs the chosen one on-line.
    /// </summary>
    public class UpdatesForm : Form {
        private ListView lvUpdates;
        private exLabel lStatus;
        private exButton btnInstall;
        /// <summary>
        /// Created in the constructor, so its endpoint URL is fixed for the life of the form.
        /// </summary>
        private ProcessCommanderWS.ProcessCommanderServices pcServices;

        public UpdatesForm() {
            this.pcServices = new ProcessCommanderWS.ProcessCommanderServices();
            this.lvUpdates = new ListView();
            this.lStatus = new exLabel();
            this.btnInstall = new exButton();
            this.lStatus.Location = new Point(8, 8);
            this.lStatus.AutoSize = true;
            this.lvUpdates.Location = new Point(8, 30);
            this.lvUpdates.Size = new Size(464, 200);
            this.lvUpdates.View = View.Details;
            this.lvUpdates.FullRowSelect = true;
            this.lvUpdates.MultiSelect = false;
            this.lvUpdates.Columns.Add("Aktualizace", 440);
            this.btnInstall.Location = new Point(372, 238);
            this.btnInstall.Size = new Size(100, 26);
            this.btnInstall.Text = "Instalovat";
            this.btnInstall.Click += new EventHandler(this.btnInstall_Click);
            this.ClientSize = new Size(480, 272);
            this.Controls.AddRange(new Control[] { this.lStatus, this.lvUpdates, this.btnInstall });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Aktualizace";
            this.Load += new EventHandler(this.UpdatesForm_Load);
        }

        private void UpdatesForm_Load(object sender, EventArgs e) {
            // Off-line, the list stays empty, so the install button finds nothing selected and
            // does nothing.
            if (!MainForm.IsOnLine()) {
                this.lStatus.Text = "Server aktualizací není dostupný.";
                return;
            }
            try {
                // The same data as MainForm.CheckForUpdates sends.
                RegistryKey hklm = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Alviren\ProcessCommander\3.0");
                // OpenSubKey gives null for a missing key, so GetValue then throws; a UserId not
                // stored as a 32-bit number fails the int cast. Both end in the catch below.
                CheckUnits((int)hklm.GetValue("UserId"), (string)hklm.GetValue("Serial"));
            } catch (Exception ex) {
                // Service errors land here too; the list is still empty then, since ShowUpdates
                // runs only after the call returns.
                this.lStatus.Text = "Chyba: " + ex.Message;
            }
        }

        /// <summary>
        /// Behind the activation check: asks the service about the loaded units and lists its answer.
        /// </summary>
        private void CheckUnits(int UserId, string Serial) {
            List<string> units = new List<string>();
            foreach (Unit unit in MainForm.App.Units) {
                // The last two characters of the code are dropped, so code "SM21" with version
                // "2.1" is sent as "SM;2.1"; a code shorter than two characters throws.
                units.Add((unit.Code.Substring(0, unit.Code.Length - 2)) + ";" + unit.Version);
            }
            // Application.ProductVersion is the version of the running program.
            ShowUpdates(this.pcServices.CheckUnits(UserId, Serial, units.ToArray(), Application.ProductVersion));
        }

        private void ShowUpdates(string[] addresses) {
            // A null answer throws here and ends in the Load handler's catch.
            foreach (string address in addresses) {
                this.lvUpdates.Items.Add(address);
            }
            // Three addresses give "Nalezeno 3 nových aktualizací:"; none gives the no-updates
            // text.
            this.lStatus.Text = addresses.Length > 0 ? "Nalezeno " + addresses.Length.ToString() + " nových aktualizací:" : "Žádné nové aktualizace nejsou k dispozici.";
        }

        private void btnInstall_Click(object sender, EventArgs e) {
            if (this.lvUpdates.SelectedItems.Count > 0) {
                // The item's text is the address the service returned, handed over with the
                // "on-line" mode.
                MainForm.App.InstallUnit(this.lvUpdates.SelectedItems[0].Text, "on-line");
            }
        }
    }
}
