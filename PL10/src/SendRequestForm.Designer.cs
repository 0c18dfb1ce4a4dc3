using System.ComponentModel;
namespace ProcessLibrary {
    partial class SendRequestForm {
        /// <summary>
        /// Reguired Designer Variable
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            _service.Dispose();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Reguired method for Design Support - do not modify
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.exLabel1 = new ProcessCommander.Design.exLabel();
            this.exLabel2 = new ProcessCommander.Design.exLabel();
            this.exLabel3 = new ProcessCommander.Design.exLabel();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.tbProcessName = new System.Windows.Forms.TextBox();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.btnHelp = new ProcessCommander.Design.exButton();
            this.btnClose = new ProcessCommander.Design.exButton();
            this.btnSed = new ProcessCommander.Design.exButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lStatus = new ProcessCommander.Design.exLabel();
            this.SuspendLayout();
            // 
            // exLabel1
            // 
            this.exLabel1.AutoSize = true;
            this.exLabel1.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
            this.exLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.exLabel1.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.exLabel1.Location = new System.Drawing.Point(12, 9);
            this.exLabel1.Name = "exLabel1";
            this.exLabel1.Size = new System.Drawing.Size(64, 13);
            this.exLabel1.TabIndex = 0;
            this.exLabel1.Tag2 = null;
            this.exLabel1.Tag3 = null;
            this.exLabel1.Text = "Typ žádosti:";
            // 
            // exLabel2
            // 
            this.exLabel2.AutoSize = true;
            this.exLabel2.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
            this.exLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.exLabel2.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.exLabel2.Location = new System.Drawing.Point(12, 46);
            this.exLabel2.Name = "exLabel2";
            this.exLabel2.Size = new System.Drawing.Size(82, 13);
            this.exLabel2.TabIndex = 1;
            this.exLabel2.Tag2 = null;
            this.exLabel2.Tag3 = null;
            this.exLabel2.Text = "Název procesu:";
            // 
            // exLabel3
            // 
            this.exLabel3.AutoSize = true;
            this.exLabel3.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
            this.exLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.exLabel3.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.exLabel3.Location = new System.Drawing.Point(12, 82);
            this.exLabel3.Name = "exLabel3";
            this.exLabel3.Size = new System.Drawing.Size(56, 13);
            this.exLabel3.TabIndex = 2;
            this.exLabel3.Tag2 = null;
            this.exLabel3.Tag3 = null;
            this.exLabel3.Text = "Komentář:";
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Items.AddRange(new object[] {
            "Překlad popisu",
            "Úprava informací",
            "Vložení nového procesu"});
            this.cbType.Location = new System.Drawing.Point(100, 6);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(182, 21);
            this.cbType.TabIndex = 3;
            // 
            // tbProcessName
            // 
            this.tbProcessName.Location = new System.Drawing.Point(100, 43);
            this.tbProcessName.Name = "tbProcessName";
            this.tbProcessName.Size = new System.Drawing.Size(180, 20);
            this.tbProcessName.TabIndex = 4;
            this.tbProcessName.TextChanged += new System.EventHandler(this.tbProcessName_TextChanged);
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(15, 98);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbComment.Size = new System.Drawing.Size(265, 139);
            this.tbComment.TabIndex = 5;
            // 
            // btnHelp
            // 
            this.btnHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnHelp.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnHelp.Location = new System.Drawing.Point(15, 283);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 6;
            this.btnHelp.Tag2 = null;
            this.btnHelp.Tag3 = null;
            this.btnHelp.Text = "Nápověda";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnClose.Location = new System.Drawing.Point(207, 283);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Tag2 = null;
            this.btnClose.Tag3 = null;
            this.btnClose.Text = "Zavřít";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSed
            // 
            this.btnSed.Enabled = false;
            this.btnSed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSed.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnSed.Location = new System.Drawing.Point(126, 283);
            this.btnSed.Name = "btnSed";
            this.btnSed.Size = new System.Drawing.Size(75, 23);
            this.btnSed.TabIndex = 8;
            this.btnSed.Tag2 = null;
            this.btnSed.Tag3 = null;
            this.btnSed.Text = "Odeslat";
            this.btnSed.UseVisualStyleBackColor = true;
            this.btnSed.Click += new System.EventHandler(this.btnSed_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 1000;
            this.toolTip.ReshowDelay = 100;
            // 
            // lStatus
            // 
            this.lStatus.AutoSize = true;
            this.lStatus.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
            this.lStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lStatus.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.lStatus.Location = new System.Drawing.Point(18, 253);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(106, 13);
            this.lStatus.TabIndex = 9;
            this.lStatus.Tag2 = null;
            this.lStatus.Tag3 = null;
            this.lStatus.Text = "Připraven k odeslání";
            // 
            // SendRequestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(294, 318);
            this.Controls.Add(this.lStatus);
            this.Controls.Add(this.btnSed);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.tbProcessName);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.exLabel3);
            this.Controls.Add(this.exLabel2);
            this.Controls.Add(this.exLabel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SendRequestForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zaslat požadavek";
            this.Load += new System.EventHandler(this.SendRequestForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ProcessCommander.Design.exLabel exLabel1;
        private ProcessCommander.Design.exLabel exLabel2;
        private ProcessCommander.Design.exLabel exLabel3;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.TextBox tbProcessName;
        private System.Windows.Forms.TextBox tbComment;
        private ProcessCommander.Design.exButton btnHelp;
        private ProcessCommander.Design.exButton btnClose;
        private ProcessCommander.Design.exButton btnSed;
        private System.Windows.Forms.ToolTip toolTip;
        private ProcessCommander.Design.exLabel lStatus;
        private string _processName;
        private RequestType _type;
        private ProcessLibrary.ProcessLibraryService.ProcessLibraryService _service;
    }
}
