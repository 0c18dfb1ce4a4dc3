using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProcessLibrary
{
	public partial class LibraryForm : Form
	{
		private IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LibraryForm));
			this.exPanelSingle1 = new ProcessCommander.Design.exPanelSingle();
			this.ciTrojan = new ProcessLibrary.CheckImage();
			this.ciVirus = new ProcessLibrary.CheckImage();
			this.ciSpyware = new ProcessLibrary.CheckImage();
			this.ciBackgroundProcess = new ProcessLibrary.CheckImage();
			this.ciUsesNetwork = new ProcessLibrary.CheckImage();
			this.ciSystemProcess = new ProcessLibrary.CheckImage();
			this.lSecurityRisk = new ProcessCommander.Design.exLabel();
			this.exLabel6 = new ProcessCommander.Design.exLabel();
			this.exLabel5 = new ProcessCommander.Design.exLabel();
			this.tbDescription = new TextBox();
			this.exLabel4 = new ProcessCommander.Design.exLabel();
			this.lAuthor = new ProcessCommander.Design.exLabel();
			this.exLabel3 = new ProcessCommander.Design.exLabel();
			this.lPartOf = new ProcessCommander.Design.exLabel();
			this.exLabel2 = new ProcessCommander.Design.exLabel();
			this.lName = new ProcessCommander.Design.exLabel();
			this.exLabel1 = new ProcessCommander.Design.exLabel();
			this.toolStrip1 = new ToolStrip();
			this.btnPrevious = new ToolStripButton();
			this.btnNext = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolStripLabel1 = new ToolStripLabel();
			this.tbSearch = new ToolStripTextBox();
			this.btnSearch = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.btnSendRequest = new ToolStripDropDownButton();
			this.btnTranslateRequest = new ToolStripMenuItem();
			this.btnModifyRequest = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.btnNewRequest = new ToolStripMenuItem();
			this.statusStrip1 = new StatusStrip();
			this.lStatus = new ToolStripStatusLabel();
			this.progressBar = new ToolStripProgressBar();
			this.btnClose = new ProcessCommander.Design.exButton();
			this.btnHelp = new ProcessCommander.Design.exButton();
			this.btnExport = new ProcessCommander.Design.exButton();
			this.backgroundWorker = new BackgroundWorker();
			this.toolTip = new ToolTip(this.components);
			this.exPanelSingle1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			base.SuspendLayout();
			this.exPanelSingle1.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.exPanelSingle1.BorderStyle = BorderStyle.FixedSingle;
			this.exPanelSingle1.Controls.Add(this.ciTrojan);
			this.exPanelSingle1.Controls.Add(this.ciVirus);
			this.exPanelSingle1.Controls.Add(this.ciSpyware);
			this.exPanelSingle1.Controls.Add(this.ciBackgroundProcess);
			this.exPanelSingle1.Controls.Add(this.ciUsesNetwork);
			this.exPanelSingle1.Controls.Add(this.ciSystemProcess);
			this.exPanelSingle1.Controls.Add(this.lSecurityRisk);
			this.exPanelSingle1.Controls.Add(this.exLabel6);
			this.exPanelSingle1.Controls.Add(this.exLabel5);
			this.exPanelSingle1.Controls.Add(this.tbDescription);
			this.exPanelSingle1.Controls.Add(this.exLabel4);
			this.exPanelSingle1.Controls.Add(this.lAuthor);
			this.exPanelSingle1.Controls.Add(this.exLabel3);
			this.exPanelSingle1.Controls.Add(this.lPartOf);
			this.exPanelSingle1.Controls.Add(this.exLabel2);
			this.exPanelSingle1.Controls.Add(this.lName);
			this.exPanelSingle1.Controls.Add(this.exLabel1);
			this.exPanelSingle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.exPanelSingle1.ForeColor = Color.FromArgb(47, 51, 151);
			this.exPanelSingle1.Location = new Point(11, 41);
			this.exPanelSingle1.Name = "exPanelSingle1";
			this.exPanelSingle1.Size = new Size(501, 264);
			this.exPanelSingle1.TabIndex = 0;
			this.ciTrojan.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.ciTrojan.Caption = "Trojský kůň";
			this.ciTrojan.Checked = false;
			this.ciTrojan.Location = new Point(151, 212);
			this.ciTrojan.Name = "ciTrojan";
			this.ciTrojan.Size = new Size(86, 17);
			this.ciTrojan.TabIndex = 22;
			this.ciVirus.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.ciVirus.Caption = "Virus";
			this.ciVirus.Checked = false;
			this.ciVirus.Location = new Point(91, 212);
			this.ciVirus.Name = "ciVirus";
			this.ciVirus.Size = new Size(54, 17);
			this.ciVirus.TabIndex = 21;
			this.ciSpyware.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.ciSpyware.Caption = "Spyware";
			this.ciSpyware.Checked = false;
			this.ciSpyware.Location = new Point(13, 212);
			this.ciSpyware.Name = "ciSpyware";
			this.ciSpyware.Size = new Size(72, 17);
			this.ciSpyware.TabIndex = 20;
			this.ciBackgroundProcess.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.ciBackgroundProcess.Caption = "Pracuje na pozadí";
			this.ciBackgroundProcess.Checked = false;
			this.ciBackgroundProcess.Location = new Point(378, 49);
			this.ciBackgroundProcess.Name = "ciBackgroundProcess";
			this.ciBackgroundProcess.Size = new Size(118, 17);
			this.ciBackgroundProcess.TabIndex = 19;
			this.ciUsesNetwork.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.ciUsesNetwork.Caption = "Komunikuje po síti";
			this.ciUsesNetwork.Checked = false;
			this.ciUsesNetwork.Location = new Point(378, 26);
			this.ciUsesNetwork.Name = "ciUsesNetwork";
			this.ciUsesNetwork.Size = new Size(118, 17);
			this.ciUsesNetwork.TabIndex = 18;
			this.ciSystemProcess.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.ciSystemProcess.Caption = "Systémový proces";
			this.ciSystemProcess.Checked = false;
			this.ciSystemProcess.Location = new Point(378, 3);
			this.ciSystemProcess.Name = "ciSystemProcess";
			this.ciSystemProcess.Size = new Size(118, 17);
			this.ciSystemProcess.TabIndex = 17;
			this.lSecurityRisk.AutoSize = true;
			this.lSecurityRisk.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.lSecurityRisk.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.lSecurityRisk.ForeColor = Color.FromArgb(47, 51, 151);
			this.lSecurityRisk.Location = new Point(264, 232);
			this.lSecurityRisk.Name = "lSecurityRisk";
			this.lSecurityRisk.Size = new Size(14, 13);
			this.lSecurityRisk.TabIndex = 16;
			this.lSecurityRisk.Tag2 = null;
			this.lSecurityRisk.Tag3 = null;
			this.lSecurityRisk.Text = "0";
			this.lSecurityRisk.TextChanged += new System.EventHandler(this.lSecurityRisk_TextChanged);
			this.exLabel6.AutoSize = true;
			this.exLabel6.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.exLabel6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.exLabel6.ForeColor = Color.FromArgb(47, 51, 151);
			this.exLabel6.Location = new Point(8, 232);
			this.exLabel6.Name = "exLabel6";
			this.exLabel6.Size = new Size(250, 13);
			this.exLabel6.TabIndex = 15;
			this.exLabel6.Tag2 = null;
			this.exLabel6.Tag3 = null;
			this.exLabel6.Text = "Stupeň nebezpečí ( od 0 = žádné do 5 = nejvyšší ):";
			this.exLabel5.AutoSize = true;
			this.exLabel5.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.exLabel5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.exLabel5.ForeColor = Color.FromArgb(47, 51, 151);
			this.exLabel5.Location = new Point(8, 190);
			this.exLabel5.Name = "exLabel5";
			this.exLabel5.Size = new Size(77, 13);
			this.exLabel5.TabIndex = 14;
			this.exLabel5.Tag2 = null;
			this.exLabel5.Tag3 = null;
			this.exLabel5.Text = "Bezpečnost:";
			this.tbDescription.Location = new Point(10, 79);
			this.tbDescription.Multiline = true;
			this.tbDescription.Name = "tbDescription";
			this.tbDescription.ReadOnly = true;
			this.tbDescription.ScrollBars = ScrollBars.Vertical;
			this.tbDescription.Size = new Size(486, 108);
			this.tbDescription.TabIndex = 7;
			this.exLabel4.AutoSize = true;
			this.exLabel4.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.exLabel4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.exLabel4.ForeColor = Color.FromArgb(47, 51, 151);
			this.exLabel4.Location = new Point(7, 63);
			this.exLabel4.Name = "exLabel4";
			this.exLabel4.Size = new Size(42, 13);
			this.exLabel4.TabIndex = 6;
			this.exLabel4.Tag2 = null;
			this.exLabel4.Tag3 = null;
			this.exLabel4.Text = "Popis:";
			this.lAuthor.AutoSize = true;
			this.lAuthor.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.lAuthor.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.lAuthor.ForeColor = Color.FromArgb(47, 51, 151);
			this.lAuthor.Location = new Point(106, 36);
			this.lAuthor.Name = "lAuthor";
			this.lAuthor.Size = new Size(29, 13);
			this.lAuthor.TabIndex = 5;
			this.lAuthor.Tag2 = null;
			this.lAuthor.Tag3 = null;
			this.lAuthor.Text = "není";
			this.exLabel3.AutoSize = true;
			this.exLabel3.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.exLabel3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.exLabel3.ForeColor = Color.FromArgb(47, 51, 151);
			this.exLabel3.Location = new Point(7, 36);
			this.exLabel3.Name = "exLabel3";
			this.exLabel3.Size = new Size(41, 13);
			this.exLabel3.TabIndex = 4;
			this.exLabel3.Tag2 = null;
			this.exLabel3.Tag3 = null;
			this.exLabel3.Text = "Autor:";
			this.lPartOf.AutoSize = true;
			this.lPartOf.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.lPartOf.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.lPartOf.ForeColor = Color.FromArgb(47, 51, 151);
			this.lPartOf.Location = new Point(106, 20);
			this.lPartOf.Name = "lPartOf";
			this.lPartOf.Size = new Size(29, 13);
			this.lPartOf.TabIndex = 3;
			this.lPartOf.Tag2 = null;
			this.lPartOf.Tag3 = null;
			this.lPartOf.Text = "není";
			this.exLabel2.AutoSize = true;
			this.exLabel2.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.exLabel2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.exLabel2.ForeColor = Color.FromArgb(47, 51, 151);
			this.exLabel2.Location = new Point(6, 20);
			this.exLabel2.Name = "exLabel2";
			this.exLabel2.Size = new Size(77, 13);
			this.exLabel2.TabIndex = 2;
			this.exLabel2.Tag2 = null;
			this.exLabel2.Tag3 = null;
			this.exLabel2.Text = "Je součástí:";
			this.lName.AutoSize = true;
			this.lName.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.lName.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.lName.ForeColor = Color.FromArgb(47, 51, 151);
			this.lName.Location = new Point(106, 4);
			this.lName.Name = "lName";
			this.lName.Size = new Size(29, 13);
			this.lName.TabIndex = 1;
			this.lName.Tag2 = null;
			this.lName.Tag3 = null;
			this.lName.Text = "není";
			this.exLabel1.AutoSize = true;
			this.exLabel1.BackColor = Color.FromArgb(0, 0, 0, 255);
			this.exLabel1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.exLabel1.ForeColor = Color.FromArgb(47, 51, 151);
			this.exLabel1.Location = new Point(4, 4);
			this.exLabel1.Name = "exLabel1";
			this.exLabel1.Size = new Size(96, 13);
			this.exLabel1.TabIndex = 0;
			this.exLabel1.Tag2 = null;
			this.exLabel1.Tag3 = null;
			this.exLabel1.Text = "Název procesu:";
			this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.btnPrevious,
				this.btnNext,
				this.toolStripSeparator1,
				this.toolStripLabel1,
				this.tbSearch,
				this.btnSearch,
				this.toolStripSeparator2,
				this.btnSendRequest
			});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(524, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			this.btnPrevious.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.btnPrevious.Image = (Image)componentResourceManager.GetObject("btnPrevious.Image");
			this.btnPrevious.ImageTransparentColor = Color.Magenta;
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new Size(76, 22);
			this.btnPrevious.Text = "<< Předchozí";
			this.btnPrevious.ToolTipText = "Zobrazí informace o předcházejícím procesuv knihovně";
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			this.btnNext.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.btnNext.Image = (Image)componentResourceManager.GetObject("btnNext.Image");
			this.btnNext.ImageTransparentColor = Color.Magenta;
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new Size(52, 22);
			this.btnNext.Text = "Další >>";
			this.btnNext.ToolTipText = "Zobrazí informace o následujícím procesuv knihovně";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 25);
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new Size(77, 22);
			this.toolStripLabel1.Text = "Hledat proces:";
			this.tbSearch.Name = "tbSearch";
			this.tbSearch.Size = new Size(100, 25);
			this.tbSearch.ToolTipText = "Název hledaného procesu";
			this.btnSearch.Image = Properties.Resources.shell32_dll_209;
			this.btnSearch.ImageTransparentColor = Color.Magenta;
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new Size(69, 22);
			this.btnSearch.Text = "Vyhledat";
			this.btnSearch.ToolTipText = "Vyhledá proces v knihovně";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 25);
			this.btnSendRequest.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.btnTranslateRequest,
				this.btnModifyRequest,
				this.toolStripMenuItem1,
				this.btnNewRequest
			});
			this.btnSendRequest.Image = Properties.Resources.shell32_dll_146;
			this.btnSendRequest.ImageTransparentColor = Color.Magenta;
			this.btnSendRequest.Name = "btnSendRequest";
			this.btnSendRequest.Size = new Size(120, 22);
			this.btnSendRequest.Text = "Zaslat požadavek";
			this.btnTranslateRequest.Name = "btnTranslateRequest";
			this.btnTranslateRequest.Size = new Size(243, 22);
			this.btnTranslateRequest.Text = "Žádost o překlad";
			this.btnTranslateRequest.ToolTipText = "Žádost o překlad popisu";
			this.btnTranslateRequest.Click += new System.EventHandler(this.btnSendRequest_Click);
			this.btnModifyRequest.Name = "btnModifyRequest";
			this.btnModifyRequest.Size = new Size(243, 22);
			this.btnModifyRequest.Text = "Žádost o úpravu";
			this.btnModifyRequest.ToolTipText = "Žádost o úpravu informací o procesu";
			this.btnModifyRequest.Click += new System.EventHandler(this.btnSendRequest_Click);
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(240, 6);
			this.btnNewRequest.Name = "btnNewRequest";
			this.btnNewRequest.Size = new Size(243, 22);
			this.btnNewRequest.Text = "Žádost o vložení nového procesu";
			this.btnNewRequest.ToolTipText = "Žádost o vložení nového procesu";
			this.btnNewRequest.Click += new System.EventHandler(this.btnSendRequest_Click);
			this.statusStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.lStatus,
				this.progressBar
			});
			this.statusStrip1.Location = new Point(0, 346);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.RenderMode = ToolStripRenderMode.Professional;
			this.statusStrip1.Size = new Size(524, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "statusStrip1";
			this.lStatus.Name = "lStatus";
			this.lStatus.Size = new Size(53, 17);
			this.lStatus.Text = "Připraven";
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new Size(200, 16);
			this.progressBar.Visible = false;
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.btnClose.ForeColor = Color.FromArgb(47, 51, 151);
			this.btnClose.Location = new Point(437, 311);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 3;
			this.btnClose.Tag2 = null;
			this.btnClose.Tag3 = null;
			this.btnClose.Text = "Zavřít";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.btnHelp.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.btnHelp.ForeColor = Color.FromArgb(47, 51, 151);
			this.btnHelp.Location = new Point(11, 311);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new Size(75, 23);
			this.btnHelp.TabIndex = 4;
			this.btnHelp.Tag2 = null;
			this.btnHelp.Tag3 = null;
			this.btnHelp.Text = "Nápověda";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			this.btnExport.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.btnExport.ForeColor = Color.FromArgb(47, 51, 151);
			this.btnExport.Location = new Point(92, 311);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new Size(75, 23);
			this.btnExport.TabIndex = 5;
			this.btnExport.Tag2 = null;
			this.btnExport.Tag3 = null;
			this.btnExport.Text = "Exportovat";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			this.backgroundWorker.WorkerReportsProgress = true;
			this.backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
			this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
			this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(524, 368);
			base.Controls.Add(this.btnExport);
			base.Controls.Add(this.btnHelp);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.statusStrip1);
			base.Controls.Add(this.toolStrip1);
			base.Controls.Add(this.exPanelSingle1);
			base.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.Name = "LibraryForm";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Knihovna procesů";
			base.Shown += new System.EventHandler(this.LibraryForm_Shown);
			base.Load += new System.EventHandler(this.LibraryForm_Load);
			this.exPanelSingle1.ResumeLayout(false);
			this.exPanelSingle1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private ProcessCommander.Design.exPanelSingle exPanelSingle1;

		private ProcessCommander.Design.exLabel exLabel2;

		private ProcessCommander.Design.exLabel lName;

		private ProcessCommander.Design.exLabel exLabel1;

		private TextBox tbDescription;

		private ProcessCommander.Design.exLabel exLabel4;

		private ProcessCommander.Design.exLabel lAuthor;

		private ProcessCommander.Design.exLabel exLabel3;

		private ProcessCommander.Design.exLabel lPartOf;

		private ProcessCommander.Design.exLabel exLabel6;

		private ProcessCommander.Design.exLabel exLabel5;

		private ProcessCommander.Design.exLabel lSecurityRisk;

		private ToolStrip toolStrip1;

		private ToolStripButton btnPrevious;

		private ToolStripButton btnNext;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripLabel toolStripLabel1;

		private ToolStripTextBox tbSearch;

		private ToolStripButton btnSearch;

		private StatusStrip statusStrip1;

		private ToolStripStatusLabel lStatus;

		private ToolStripProgressBar progressBar;

		private ProcessCommander.Design.exButton btnClose;

		private ProcessCommander.Design.exButton btnHelp;

		private ProcessCommander.Design.exButton btnExport;

		private BackgroundWorker backgroundWorker;

		private ToolTip toolTip;

		private ProcessLibrary.CheckImage ciBackgroundProcess;

		private ProcessLibrary.CheckImage ciUsesNetwork;

		private ProcessLibrary.CheckImage ciSystemProcess;

		private ProcessLibrary.CheckImage ciTrojan;

		private ProcessLibrary.CheckImage ciVirus;

		private ProcessLibrary.CheckImage ciSpyware;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripDropDownButton btnSendRequest;

		private ToolStripMenuItem btnTranslateRequest;

		private ToolStripMenuItem btnModifyRequest;

		private ToolStripSeparator toolStripMenuItem1;

		private ToolStripMenuItem btnNewRequest;
	}
}
