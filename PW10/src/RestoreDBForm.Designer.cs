namespace ProcessWatcher {
    partial class RestoreDBForm {
        private void InitializeComponent() {
            this.exLabel1 = new ProcessCommander.Design.exLabel();
            this.tbFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new ProcessCommander.Design.exButton();
            this.btnRestore = new ProcessCommander.Design.exButton();
            this.btnClose = new ProcessCommander.Design.exButton();
            this.SuspendLayout();
            // 
            // exLabel1
            // 
            this.exLabel1.AutoSize = true;
            this.exLabel1.Location = new System.Drawing.Point(12, 9);
            this.exLabel1.Name = "exLabel1";
            this.exLabel1.Text = "Soubor se zálohou databáze:";
            // 
            // tbFile
            // 
            this.tbFile.Location = new System.Drawing.Point(12, 27);
            this.tbFile.Name = "tbFile";
            this.tbFile.Size = new System.Drawing.Size(297, 20);
            this.tbFile.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(315, 25);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(189, 60);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(75, 23);
            this.btnRestore.TabIndex = 2;
            this.btnRestore.Text = "Obnovit";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(270, 60);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Zavřít";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // RestoreDBForm
            // 
            this.AcceptButton = this.btnRestore;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(357, 95);
            this.Controls.Add(this.exLabel1);
            this.Controls.Add(this.tbFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestoreDBForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Obnovit databázi";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ProcessCommander.Design.exLabel exLabel1;
        private System.Windows.Forms.TextBox tbFile;
        private ProcessCommander.Design.exButton btnBrowse;
        private ProcessCommander.Design.exButton btnRestore;
        private ProcessCommander.Design.exButton btnClose;
    }
}
