/*
 * Builds a fixed, read-only text dialog in code. The public constructor fills it from a file,
 * while the protected one only lays out the controls, so subclasses such as About can set the
 * title and the box contents themselves.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ProcessCommander.Design;

namespace ProcessCommander {
    /// <summary>
    /// Shows a text (the changes of this version, or an error) in a read-only box with a close button.
    /// </summary>
    public class ChangesForm : Form {
        protected TextBox tbText;
        private exButton btnClose;

        public ChangesForm(string fileName) : this() {
            // File.ReadAllText throws if the file is missing or unreadable, so construction fails
            // before the form can be shown.
            this.tbText.Text = File.ReadAllText(fileName);
        }

        protected ChangesForm() {
            this.tbText = new TextBox();
            this.btnClose = new exButton();
            this.tbText.Location = new Point(8, 8);
            this.tbText.Size = new Size(464, 240);
            this.tbText.Multiline = true;
            this.tbText.ReadOnly = true;
            this.tbText.ScrollBars = ScrollBars.Vertical;
            this.btnClose.Location = new Point(372, 256);
            this.btnClose.Size = new Size(100, 26);
            this.btnClose.Text = "Zavřít";
            // Together with CancelButton this lets Esc close the dialog, and the click handler
            // also closes it when it is shown modeless.
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new Size(480, 290);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Process Commander 2006 - změny";
        }

        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}
