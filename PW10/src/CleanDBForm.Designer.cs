namespace ProcessWatcher {
    partial class CleanDBForm {
        private void InitializeComponent() {
            this.exLabel1 = new ProcessCommander.Design.exLabel();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.btnClean = new ProcessCommander.Design.exButton();
            this.btnClose = new ProcessCommander.Design.exButton();
            this.SuspendLayout();
            // 
            // exLabel1
            // 
            this.exLabel1.AutoSize = true;
            this.exLabel1.Location = new System.Drawing.Point(12, 9);
            this.exLabel1.Name = "exLabel1";
            this.exLabel1.Text = "Odstranit záznamy do dne:";
            // 
            // dtpDate
            // 
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(12, 27);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(258, 20);
            this.dtpDate.TabIndex = 0;
            // 
            // btnClean
            // 
            this.btnClean.Location = new System.Drawing.Point(114, 60);
            this.btnClean.Name = "btnClean";
            this.btnClean.Size = new System.Drawing.Size(75, 23);
            this.btnClean.TabIndex = 1;
            this.btnClean.Text = "Vyčistit";
            this.btnClean.Click += new System.EventHandler(this.btnClean_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(195, 60);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Zavřít";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CleanDBForm
            // 
            this.AcceptButton = this.btnClean;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(284, 95);
            this.Controls.Add(this.exLabel1);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.btnClean);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CleanDBForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vyčistit databázi";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ProcessCommander.Design.exLabel exLabel1;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private ProcessCommander.Design.exButton btnClean;
        private ProcessCommander.Design.exButton btnClose;
    }
}
