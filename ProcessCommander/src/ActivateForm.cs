/*
 * Builds the activation dialog in code with two text boxes and a button. A click converts the user
 * id to an integer and sends it with the serial to the activation web service. On success it
 * stores the values under the application's LocalMachine registry key, makes the application
 * object recheck activation and closes. Any failure, whether a non-numeric id, a service error or
 * a registry error, is shown as a warning and leaves the dialog open for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using ProcessCommander.Design;

namespace ProcessCommander {
    /// <summary>
    /// Asks the service to activate the user id and serial; only a valid answer (not -1) is
    /// written as UserId, Serial and Code, which ApplicationObject.Activated then checks.
    /// </summary>
    public class ActivateForm : Form {
        private TextBox tbUserId;
        private TextBox tbSerial;
        private exButton btnActivate;
        private ProcessCommanderWS.ProcessCommanderServices pcServices;

        public ActivateForm() {
            this.pcServices = new ProcessCommanderWS.ProcessCommanderServices();
            this.tbUserId = new TextBox();
            this.tbSerial = new TextBox();
            this.btnActivate = new exButton();
            exLabel lUserId = new exLabel();
            exLabel lSerial = new exLabel();
            lUserId.Text = "Číslo uživatele:";
            lUserId.Location = new Point(8, 11);
            lUserId.AutoSize = true;
            lSerial.Text = "Sériové číslo:";
            lSerial.Location = new Point(8, 39);
            lSerial.AutoSize = true;
            this.tbUserId.Location = new Point(110, 8);
            this.tbUserId.Size = new Size(200, 20);
            this.tbSerial.Location = new Point(110, 36);
            this.tbSerial.Size = new Size(200, 20);
            this.btnActivate.Location = new Point(210, 66);
            this.btnActivate.Size = new Size(100, 26);
            this.btnActivate.Text = "Aktivovat";
            this.btnActivate.Click += new EventHandler(this.btnActivate_Click);
            this.ClientSize = new Size(318, 100);
            this.Controls.AddRange(new Control[] { lUserId, lSerial, this.tbUserId, this.tbSerial, this.btnActivate });
            this.AcceptButton = this.btnActivate;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Aktivovat software";
        }

        private void btnActivate_Click(object sender, EventArgs e) {
            try {
                // Text such as "12a" or an empty box throws FormatException, and a number above
                // Int32.MaxValue throws OverflowException; both reach the catch below.
                int userId = Convert.ToInt32(this.tbUserId.Text);
                int code = this.pcServices.Activate(userId, this.tbSerial.Text);

                if (code != -1) {
                    // CreateSubKey opens the key or creates it; writing under LocalMachine without
                    // sufficient rights throws, and the catch reports that too.
                    RegistryKey rk = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Alviren\\ProcessCommander\\3.0");
                    rk.SetValue("UserId", userId);
                    rk.SetValue("Serial", this.tbSerial.Text);
                    rk.SetValue("Code", code);
                    rk.Close();
                    // This runs after the three values are written so that the recheck reads the
                    // new ones.
                    MainForm.App.InvalidateActivation();
                    Msg.ShowInfo("Aplikace byla aktivována.");
                    this.Close();
                } else {
                    Msg.ShowWarning("Aktivace se nezdařila.");
                }
            } catch (Exception ex) {
                Msg.ShowWarning("Aktivace se nezdařila: " + ex.Message);
            }
        }
    }
}
