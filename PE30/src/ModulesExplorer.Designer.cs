namespace ProcessCommander
{
    partial class ModulesExplorer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tvModules = new System.Windows.Forms.TreeView();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchThisModuleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.allModulesUpdater = new System.ComponentModel.BackgroundWorker();
            this.labelProgress = new ProcessCommander.Design.exLabel();
            this.btnClose = new ProcessCommander.Design.exButton();
            this.btnShowAll = new ProcessCommander.Design.exButton();
            this.currentModuleUpdater = new System.ComponentModel.BackgroundWorker();
            this.label1 = new ProcessCommander.Design.exLabel();
            this.tbModuleName = new System.Windows.Forms.TextBox();
            this.btnSearch = new ProcessCommander.Design.exButton();
            this.moduleSearcher = new System.ComponentModel.BackgroundWorker();
            this.btnExpandAll = new ProcessCommander.Design.exButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvModules
            // 
            this.tvModules.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tvModules.ContextMenuStrip = this.contextMenu;
            this.tvModules.ImageIndex = 0;
            this.tvModules.ImageList = this.imageList;
            this.tvModules.Location = new System.Drawing.Point(12, 48);
            this.tvModules.Name = "tvModules";
            this.tvModules.SelectedImageIndex = 0;
            this.tvModules.Size = new System.Drawing.Size(648, 359);
            this.tvModules.TabIndex = 0;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.searchThisModuleToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(177, 70);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Enabled = false;
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.exportToolStripMenuItem.Text = "Exportovat";
            this.exportToolStripMenuItem.ToolTipText = "Exportuje informace o vybrané položce.";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // searchThisModuleToolStripMenuItem
            // 
            this.searchThisModuleToolStripMenuItem.Name = "searchThisModuleToolStripMenuItem";
            this.searchThisModuleToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.searchThisModuleToolStripMenuItem.Text = "Hledat tento modul";
            this.searchThisModuleToolStripMenuItem.ToolTipText = "Vyhledá procesy, které využívají vybraný modul ( DLL knihovnu ).";
            this.searchThisModuleToolStripMenuItem.Click += new System.EventHandler(this.searchThisModuleToolStripMenuItem_Click);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 413);
            this.progressBar.MarqueeAnimationSpeed = 5;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(648, 23);
            this.progressBar.TabIndex = 1;
            // 
            // allModulesUpdater
            // 
            this.allModulesUpdater.WorkerReportsProgress = true;
            this.allModulesUpdater.DoWork += new System.ComponentModel.DoWorkEventHandler(this.allModulesUpdater_DoWork);
            this.allModulesUpdater.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.allModulesUpdater_RunWorkerCompleted);
            this.allModulesUpdater.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.allModulesUpdater_ProgressChanged);
            // 
            // labelProgress
            // 
            this.labelProgress.AutoSize = true;
            this.labelProgress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.labelProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelProgress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(51)))), ((int)(((byte)(151)))));
            this.labelProgress.Location = new System.Drawing.Point(12, 439);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(0, 15);
            this.labelProgress.TabIndex = 2;
            this.labelProgress.Tag2 = null;
            this.labelProgress.Tag3 = null;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(51)))), ((int)(((byte)(151)))));
            this.btnClose.Location = new System.Drawing.Point(585, 468);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Tag2 = null;
            this.btnClose.Tag3 = null;
            this.btnClose.Text = "Zavřít";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnShowAll
            // 
            this.btnShowAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnShowAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(51)))), ((int)(((byte)(151)))));
            this.btnShowAll.Location = new System.Drawing.Point(562, 16);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(98, 23);
            this.btnShowAll.TabIndex = 4;
            this.btnShowAll.Tag2 = null;
            this.btnShowAll.Tag3 = null;
            this.btnShowAll.Text = "Všechny moduly";
            this.btnShowAll.UseVisualStyleBackColor = true;
            this.btnShowAll.Click += new System.EventHandler(this.ShowModules_Load);
            // 
            // currentModuleUpdater
            // 
            this.currentModuleUpdater.WorkerReportsProgress = true;
            this.currentModuleUpdater.DoWork += new System.ComponentModel.DoWorkEventHandler(this.currentModuleUpdater_DoWork);
            this.currentModuleUpdater.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.currentModuleUpdater_RunWorkerCompleted);
            this.currentModuleUpdater.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.currentModuleUpdater_ProgressChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(51)))), ((int)(((byte)(151)))));
            this.label1.Location = new System.Drawing.Point(9, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 5;
            this.label1.Tag2 = null;
            this.label1.Tag3 = null;
            this.label1.Text = "Hledat modul: ";
            // 
            // tbModuleName
            // 
            this.tbModuleName.Location = new System.Drawing.Point(99, 19);
            this.tbModuleName.Name = "tbModuleName";
            this.tbModuleName.Size = new System.Drawing.Size(376, 20);
            this.tbModuleName.TabIndex = 6;
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(51)))), ((int)(((byte)(151)))));
            this.btnSearch.Location = new System.Drawing.Point(481, 16);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Tag2 = null;
            this.btnSearch.Tag3 = null;
            this.btnSearch.Text = "Hledej";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // moduleSearcher
            // 
            this.moduleSearcher.WorkerReportsProgress = true;
            this.moduleSearcher.DoWork += new System.ComponentModel.DoWorkEventHandler(this.moduleSearcher_DoWork);
            this.moduleSearcher.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.moduleSearcher_RunWorkerCompleted);
            this.moduleSearcher.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.moduleSearcher_ProgressChanged);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnExpandAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(51)))), ((int)(((byte)(151)))));
            this.btnExpandAll.Location = new System.Drawing.Point(15, 468);
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Size = new System.Drawing.Size(75, 23);
            this.btnExpandAll.TabIndex = 9;
            this.btnExpandAll.Tag2 = null;
            this.btnExpandAll.Tag3 = null;
            this.btnExpandAll.Text = "Rozbalit vše";
            this.btnExpandAll.UseVisualStyleBackColor = true;
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // ModulesExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(672, 503);
            this.Controls.Add(this.tbModuleName);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnExpandAll);
            this.Controls.Add(this.btnShowAll);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.tvModules);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ModulesExplorer";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prohlížeč modulů";
            this.Load += new System.EventHandler(this.ShowModules_Load);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView tvModules;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.ComponentModel.BackgroundWorker allModulesUpdater;
        private ProcessCommander.Design.exLabel labelProgress;
        private ProcessCommander.Design.exButton btnClose;
        private ProcessCommander.Design.exButton btnShowAll;
        private System.ComponentModel.BackgroundWorker currentModuleUpdater;
        private ProcessCommander.Design.exLabel label1;
        private System.Windows.Forms.TextBox tbModuleName;
        private ProcessCommander.Design.exButton btnSearch;
        private System.ComponentModel.BackgroundWorker moduleSearcher;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchThisModuleToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList;
        private ProcessCommander.Design.exButton btnExpandAll;
        private System.Windows.Forms.ToolTip toolTip;

    }
}
