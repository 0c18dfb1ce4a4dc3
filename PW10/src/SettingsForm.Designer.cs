namespace ProcessWatcher {
    partial class SettingsForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.btnClose = new ProcessCommander.Design.exButton();
            this.btnSave = new ProcessCommander.Design.exButton();
            this.btnHelp = new ProcessCommander.Design.exButton();
            this.panel = new ProcessCommander.Design.exPanelSingle();
            this.btnWatch = new ProcessCommander.Design.exButton();
            this.btnUnwatch = new ProcessCommander.Design.exButton();
            this.exLabel2 = new ProcessCommander.Design.exLabel();
            this.exLabel1 = new ProcessCommander.Design.exLabel();
            this.lbRunning = new System.Windows.Forms.ListBox();
            this.lbUnwatched = new System.Windows.Forms.ListBox();
            this.rbWatchSelected = new ProcessCommander.Design.exRadioButton();
            this.rbWatchAll = new ProcessCommander.Design.exRadioButton();
            this.btnRestoreDB = new ProcessCommander.Design.exButton();
            this.btnCleanDB = new ProcessCommander.Design.exButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnClose.Location = new System.Drawing.Point(396, 336);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Tag2 = null;
            this.btnClose.Tag3 = null;
            this.btnClose.Text = "Zavřít";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnSave.Location = new System.Drawing.Point(315, 336);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Tag2 = null;
            this.btnSave.Tag3 = null;
            this.btnSave.Text = "Uložit";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnHelp.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnHelp.Location = new System.Drawing.Point(12, 336);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Tag2 = null;
            this.btnHelp.Tag3 = null;
            this.btnHelp.Text = "Nápověda";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.btnWatch);
            this.panel.Controls.Add(this.btnUnwatch);
            this.panel.Controls.Add(this.exLabel2);
            this.panel.Controls.Add(this.exLabel1);
            this.panel.Controls.Add(this.lbRunning);
            this.panel.Controls.Add(this.lbUnwatched);
            this.panel.Controls.Add(this.rbWatchSelected);
            this.panel.Controls.Add(this.rbWatchAll);
            this.panel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.panel.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.panel.Location = new System.Drawing.Point(12, 12);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(459, 318);
            this.panel.TabIndex = 3;
            // 
            // btnWatch
            // 
            this.btnWatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnWatch.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnWatch.Location = new System.Drawing.Point(198, 78);
            this.btnWatch.Name = "btnWatch";
            this.btnWatch.Size = new System.Drawing.Size(64, 23);
            this.btnWatch.TabIndex = 7;
            this.btnWatch.Tag2 = null;
            this.btnWatch.Tag3 = null;
            this.btnWatch.Text = ">>";
            this.btnWatch.UseVisualStyleBackColor = true;
            this.btnWatch.Click += new System.EventHandler(this.btnWatch_Click);
            // 
            // btnUnwatch
            // 
            this.btnUnwatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnUnwatch.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnUnwatch.Location = new System.Drawing.Point(198, 49);
            this.btnUnwatch.Name = "btnUnwatch";
            this.btnUnwatch.Size = new System.Drawing.Size(64, 23);
            this.btnUnwatch.TabIndex = 6;
            this.btnUnwatch.Tag2 = null;
            this.btnUnwatch.Tag3 = null;
            this.btnUnwatch.Text = "<<";
            this.btnUnwatch.UseVisualStyleBackColor = true;
            this.btnUnwatch.Click += new System.EventHandler(this.btnUnwatch_Click);
            // 
            // exLabel2
            // 
            this.exLabel2.AutoSize = true;
            this.exLabel2.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
            this.exLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.exLabel2.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.exLabel2.Location = new System.Drawing.Point(268, 33);
            this.exLabel2.Name = "exLabel2";
            this.exLabel2.Size = new System.Drawing.Size(121, 13);
            this.exLabel2.TabIndex = 5;
            this.exLabel2.Tag2 = null;
            this.exLabel2.Tag3 = null;
            this.exLabel2.Text = "Právě spuštěné procesy";
            // 
            // exLabel1
            // 
            this.exLabel1.AutoSize = true;
            this.exLabel1.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
            this.exLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.exLabel1.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.exLabel1.Location = new System.Drawing.Point(3, 33);
            this.exLabel1.Name = "exLabel1";
            this.exLabel1.Size = new System.Drawing.Size(101, 13);
            this.exLabel1.TabIndex = 4;
            this.exLabel1.Tag2 = null;
            this.exLabel1.Tag3 = null;
            this.exLabel1.Text = "Ignorované procesy";
            // 
            // lbRunning
            // 
            this.lbRunning.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
            this.lbRunning.FormattingEnabled = true;
            this.lbRunning.Location = new System.Drawing.Point(268, 49);
            this.lbRunning.Name = "lbRunning";
            this.lbRunning.Size = new System.Drawing.Size(186, 264);
            this.lbRunning.TabIndex = 3;
            // 
            // lbUnwatched
            // 
            this.lbUnwatched.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
            this.lbUnwatched.FormattingEnabled = true;
            this.lbUnwatched.Location = new System.Drawing.Point(6, 49);
            this.lbUnwatched.Name = "lbUnwatched";
            this.lbUnwatched.Size = new System.Drawing.Size(186, 264);
            this.lbUnwatched.TabIndex = 2;
            // 
            // rbWatchSelected
            // 
            this.rbWatchSelected.AutoSize = true;
            this.rbWatchSelected.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
            this.rbWatchSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbWatchSelected.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.rbWatchSelected.Location = new System.Drawing.Point(159, 3);
            this.rbWatchSelected.Name = "rbWatchSelected";
            this.rbWatchSelected.Size = new System.Drawing.Size(149, 17);
            this.rbWatchSelected.TabIndex = 1;
            this.rbWatchSelected.TabStop = true;
            this.rbWatchSelected.Tag2 = null;
            this.rbWatchSelected.Tag3 = null;
            this.rbWatchSelected.Text = "Ignorovat některé procesy";
            this.rbWatchSelected.UseVisualStyleBackColor = true;
            this.rbWatchSelected.CheckedChanged += new System.EventHandler(this.rbWatchSelected_CheckedChanged);
            // 
            // rbWatchAll
            // 
            this.rbWatchAll.AutoSize = true;
            this.rbWatchAll.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
            this.rbWatchAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbWatchAll.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.rbWatchAll.Location = new System.Drawing.Point(3, 3);
            this.rbWatchAll.Name = "rbWatchAll";
            this.rbWatchAll.Size = new System.Drawing.Size(150, 17);
            this.rbWatchAll.TabIndex = 0;
            this.rbWatchAll.TabStop = true;
            this.rbWatchAll.Tag2 = null;
            this.rbWatchAll.Tag3 = null;
            this.rbWatchAll.Text = "Sledovat všechny procesy";
            this.rbWatchAll.UseVisualStyleBackColor = true;
            this.rbWatchAll.CheckedChanged += new System.EventHandler(this.rbWatchAll_CheckedChanged);
            // 
            // btnRestoreDB
            // 
            this.btnRestoreDB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnRestoreDB.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnRestoreDB.Location = new System.Drawing.Point(211, 336);
            this.btnRestoreDB.Name = "btnRestoreDB";
            this.btnRestoreDB.Size = new System.Drawing.Size(98, 23);
            this.btnRestoreDB.TabIndex = 4;
            this.btnRestoreDB.Tag2 = null;
            this.btnRestoreDB.Tag3 = null;
            this.btnRestoreDB.Text = "Obnovit databázi";
            this.btnRestoreDB.UseVisualStyleBackColor = true;
            this.btnRestoreDB.Click += new System.EventHandler(this.btnRestoreDB_Click);
            // 
            // btnCleanDB
            // 
            this.btnCleanDB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnCleanDB.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnCleanDB.Location = new System.Drawing.Point(112, 336);
            this.btnCleanDB.Name = "btnCleanDB";
            this.btnCleanDB.Size = new System.Drawing.Size(93, 23);
            this.btnCleanDB.TabIndex = 5;
            this.btnCleanDB.Tag2 = null;
            this.btnCleanDB.Tag3 = null;
            this.btnCleanDB.Text = "Vyčistit databázi";
            this.btnCleanDB.UseVisualStyleBackColor = true;
            this.btnCleanDB.Click += new System.EventHandler(this.btnCleanDB_Click);
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(483, 371);
            this.Controls.Add(this.btnCleanDB);
            this.Controls.Add(this.btnRestoreDB);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nastavení";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }

        private ProcessCommander.Design.exButton btnClose;
        private ProcessCommander.Design.exButton btnSave;
        private ProcessCommander.Design.exButton btnHelp;
        private ProcessCommander.Design.exPanelSingle panel;
        private ProcessCommander.Design.exRadioButton rbWatchSelected;
        private ProcessCommander.Design.exRadioButton rbWatchAll;
        private ProcessCommander.Design.exButton btnUnwatch;
        private ProcessCommander.Design.exLabel exLabel2;
        private ProcessCommander.Design.exLabel exLabel1;
        private System.Windows.Forms.ListBox lbRunning;
        private System.Windows.Forms.ListBox lbUnwatched;
        private ProcessCommander.Design.exButton btnWatch;
        private ProcessCommander.Design.exButton btnRestoreDB;
        private ProcessCommander.Design.exButton btnCleanDB;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
