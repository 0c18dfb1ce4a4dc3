/*
 * Shows a dialog for the application's main settings, reading five boolean flags from
 * MainForm.App.Settings into checkboxes and writing them back. On Load, SetControls fills the
 * checkboxes, and setting them fires the CheckedChanged handlers that enable the dependent
 * controls. Save runs CheckPassword first; only when it returns true are the flags stored, startup
 * and priority applied, and the dialog closed. The defaults button resets the shared settings and
 * then rereads them into the controls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ProcessCommander.AppBase;
using ProcessCommander.Design;

namespace ProcessCommander {
	#region  NastaveniEditor 
	/// <summary>
	/// Formulář zobrazující hlavní nastavení aplikace.
	/// </summary>
	#endregion

	public class MainSettings : System.Windows.Forms.Form {

		/// <summary>
		/// Owns the toolTip component and is disposed together with the form in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ProcessCommander.Design.exPanelSingle exPanelSingle1;
		private ProcessCommander.Design.exCheckBox cbRunOnWindowsStartup;
		private ProcessCommander.Design.exCheckBox cbHide;
		private ProcessCommander.Design.exPanelSingle exPanelSingle2;
		private ProcessCommander.Design.exLabel exLabel1;
		private ProcessCommander.Design.exCheckBox cbPasswordProtect;
		private System.Windows.Forms.TextBox tbNewPassword;
		private System.Windows.Forms.TextBox tbOldPassword;
		private ProcessCommander.Design.exLabel exLabel2;
		private ProcessCommander.Design.exPanelSingle exPanelSingle3;
		private ProcessCommander.Design.exCheckBox cbLowPriority;
		private ProcessCommander.Design.exButton btnClose;
		private ProcessCommander.Design.exButton btnSave;
		private ProcessCommander.Design.exButton btnHelp;
		private ProcessCommander.Design.exButton btnSetDefault;
		private ProcessCommander.Design.exCheckBox cbCheckForUpdateAuto;
		private System.Windows.Forms.ToolTip toolTip;

		#region  Kresleni Formu 
		/// <summary>
		/// Namaluje pozadí formuláře barevným přechodem.
		/// </summary>
		/// <param name="e"></param>
		#endregion

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) 
		{
			base.OnPaint (e);

			// The rectangle has a fixed size and does not follow ClientSize.
			Rectangle r = new Rectangle(0, 0, 429, 235);

			// Diagonal gradient from light blue at alpha 100 to blue at alpha 150, drawn over the
			// background painted by base.OnPaint.
			System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(r, Color.FromArgb(100, Color.LightBlue), Color.FromArgb(150, Color.Blue), System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
			e.Graphics.FillRectangle (b, r);
			// A new brush is made on every paint, so it is released here each time.
			b.Dispose();
		}

		// Vytvoření nového formuláře
		public MainSettings() 
		{
			InitializeComponent();
		}

		#region  Nastavovací metody 
		/// <summary>
		/// Nastaví prvky do výchozího stavu
		/// </summary>
		#endregion

		private void SetControls() {

			try{
				
				// The same pattern repeats for each key: a missing value unchecks the box.
				// Otherwise Convert.ToBoolean parses the stored text, which btnSave_Click writes
				// as "True" or "False". Any other text throws FormatException.
				if (MainForm.App.Settings.GetValue("Startup") != null) {
					cbRunOnWindowsStartup.Checked	= Convert.ToBoolean(MainForm.App.Settings.GetValue("Startup"));
				} else {
					cbRunOnWindowsStartup.Checked	= false;
				}

				if (MainForm.App.Settings.GetValue("Hide") != null) {
					cbHide.Checked					= Convert.ToBoolean(MainForm.App.Settings.GetValue("Hide"));
				}else {
					cbHide.Checked					= false;
				}

				if (MainForm.App.Settings.GetValue("LowPriority") != null) {
					cbLowPriority.Checked			= Convert.ToBoolean(MainForm.App.Settings.GetValue("LowPriority"));
				}else {
					cbLowPriority.Checked			= false;
				}

				if (MainForm.App.Settings.GetValue("AutomaticalyUpdates") != null) {
					cbCheckForUpdateAuto.Checked	= Convert.ToBoolean(MainForm.App.Settings.GetValue("AutomaticalyUpdates"));
				}else {
					cbCheckForUpdateAuto.Checked	= false;
				}

				if (MainForm.App.Settings.GetValue("SettingsPassword") != null) {
					cbPasswordProtect.Checked		= Convert.ToBoolean(MainForm.App.Settings.GetValue("SettingsPassword"));
				} else {
					cbPasswordProtect.Checked		= false;
				}

			} catch(System.FormatException ex) {
				
				// After reporting the error, a fresh instance of this dialog is shown modally, and
				// this one closes when that dialog returns.
				MainForm.App.SettingsError(ex.Message);

				MainSettings ms = new MainSettings();
				ms.ShowDialog();
				this.Close();
			}

		}

		#region  Eventy formuláře 
		private void MainSettings_Load(object sender, System.EventArgs e)
		{

			// The password option can be toggled only when App.Activated is true.
			cbPasswordProtect.Enabled	= MainForm.App.Activated;

			// Setting Checked raises the CheckedChanged handlers. Those handlers enable cbHide and
			// the password boxes, which the designer creates disabled.
			this.SetControls();

			toolTip.SetToolTip(cbHide, "Po spuštění se automaticky skryje.");
			toolTip.SetToolTip(cbCheckForUpdateAuto, "Aplikace kontroluje na pozadí aktualizace každou hodinu.");
			toolTip.SetToolTip(cbLowPriority, "Nastaví této aplikaci nízkou prioritu.");
			toolTip.SetToolTip(cbPasswordProtect, "Aktivuje ochranu proti neoprávněné manipulaci s nastavením a chováním aplikace.");
			toolTip.SetToolTip(cbRunOnWindowsStartup, "Tato aplikace se bude spuštět automaticky při každém spuštění Windows.");
			toolTip.SetToolTip(tbNewPassword, "Nové platné heslo ( minimálně 5 znaků ).");
			toolTip.SetToolTip(tbOldPassword, "Staré heslo ( pokud existuje ).");
			toolTip.SetToolTip(btnClose, "Zavře tento dialog.");
			toolTip.SetToolTip(btnHelp, "Zobrazí nápovědu.");
			toolTip.SetToolTip(btnSave, "Uloží toto nastavení aplikace.");
			toolTip.SetToolTip(btnSetDefault, "Nastaví výchozí nastavení aplikace.");

		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnSetDefault_Click(object sender, System.EventArgs e)
		{
			MainForm.App.SetDefaultSettings();
			// Rereads the store so the controls show the reset values.
			SetControls();
		}

		private void cbRunOnWindowsStartup_CheckedChanged(object sender, System.EventArgs e)
		{
			// cbHide keeps its checked state while disabled and is still saved.
			cbHide.Enabled = cbRunOnWindowsStartup.Checked;
		}

		private void cbPasswordProtect_CheckedChanged(object sender, System.EventArgs e)
		{

			tbNewPassword.Enabled = tbOldPassword.Enabled =  cbPasswordProtect.Checked;

		}
		#endregion

		#region Zkontroluje,zda je hesla zadane spravne
		/// <summary>
		/// Zkontroluje,zda je hesla zadane spravne
		/// </summary>
		/// <returns>bool</returns>
		#endregion
		private bool CheckPassword() {

			// Starts true, so turning protection off, or leaving a wrong old password empty, lets
			// saving continue.
			bool r = true;

			// The stored password value, null when none is set.
			string p = MainForm.App.GetPassword();

			if (cbPasswordProtect.Checked) {

				if (p != null) {

					// Hashes the typed old password with the stored value as the second argument
					// and compares the result with that stored value.
					if (ApplicationObject.HashPassword(tbOldPassword.Text, p) == p) {
						// Length greater than 4 means at least 5 characters: "abcd" is rejected
						// and "abcde" is accepted.
						if (tbNewPassword.Text.Length > 4) { 
							MainForm.App.SetPassword( ApplicationObject.HashPassword(tbNewPassword.Text, null) );
							r = true;
						} else {
							Msg.ShowWarning("Heslo musí obsahovat minimálně 5 znaků");
							r = false;
						}
					} else if (tbOldPassword.Text.Length != 0) {
                        Msg.ShowWarning("Staré heslo není správné");
                        r = false;
                    }

                } else {
					// With no stored password, only a new one of at least 5 characters is
					// required.
					if (tbNewPassword.Text.Length > 4) { 
						MainForm.App.SetPassword( ApplicationObject.HashPassword(tbNewPassword.Text, null) );
						r = true;
					} else {
						Msg.ShowWarning("Heslo musí obsahovat minimálně 5 znaků");
						r = false;
					}
                }

			} else {
				// The password is removed at once, before btnSave_Click stores the remaining
				// flags.
				MainForm.App.RemovePassword();
			}

			return r;

		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
            // On false the dialog stays open and nothing below is stored.
            if( CheckPassword() ) {

				// bool.ToString gives "True" or "False", the form SetControls parses back.
				MainForm.App.Settings.SetValue("Startup", cbRunOnWindowsStartup.Checked.ToString() );
				MainForm.App.Settings.SetValue("Hide", cbHide.Checked.ToString() );
				MainForm.App.SetStartup( cbRunOnWindowsStartup.Checked, cbHide.Checked );
				MainForm.App.Settings.SetValue("LowPriority", cbLowPriority.Checked.ToString() );
				MainForm.App.SetLowPriority( cbLowPriority.Checked );
				MainForm.App.Settings.SetValue("AutomaticalyUpdates", cbCheckForUpdateAuto.Checked.ToString() );
				MainForm.App.Settings.SetValue("SettingsPassword", cbPasswordProtect.Checked.ToString() );

				this.Close();
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// The help PDF is located relative to the application's startup folder.
			MainForm.App.OpenBrowser (Application.StartupPath + "\\Help\\Process Commander 2006.pdf");
		}

		protected override void Dispose(bool disposing)
		{
			// components is null-checked before it is released.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. The dialog's AcceptButton is btnSave and its CancelButton is btnClose.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainSettings));
			this.exPanelSingle1 = new ProcessCommander.Design.exPanelSingle();
			this.cbHide = new ProcessCommander.Design.exCheckBox();
			this.cbRunOnWindowsStartup = new ProcessCommander.Design.exCheckBox();
			this.exPanelSingle2 = new ProcessCommander.Design.exPanelSingle();
			this.tbOldPassword = new System.Windows.Forms.TextBox();
			this.exLabel2 = new ProcessCommander.Design.exLabel();
			this.tbNewPassword = new System.Windows.Forms.TextBox();
			this.exLabel1 = new ProcessCommander.Design.exLabel();
			this.cbPasswordProtect = new ProcessCommander.Design.exCheckBox();
			this.exPanelSingle3 = new ProcessCommander.Design.exPanelSingle();
			this.cbCheckForUpdateAuto = new ProcessCommander.Design.exCheckBox();
			this.cbLowPriority = new ProcessCommander.Design.exCheckBox();
			this.btnClose = new ProcessCommander.Design.exButton();
			this.btnSave = new ProcessCommander.Design.exButton();
			this.btnHelp = new ProcessCommander.Design.exButton();
			this.btnSetDefault = new ProcessCommander.Design.exButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.exPanelSingle1.SuspendLayout();
			this.exPanelSingle2.SuspendLayout();
			this.exPanelSingle3.SuspendLayout();
			this.SuspendLayout();
			// 
			// exPanelSingle1
			// 
			this.exPanelSingle1.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
			this.exPanelSingle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.exPanelSingle1.Controls.Add(this.cbHide);
			this.exPanelSingle1.Controls.Add(this.cbRunOnWindowsStartup);
			this.exPanelSingle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.exPanelSingle1.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
			this.exPanelSingle1.Location = new System.Drawing.Point(12, 12);
			this.exPanelSingle1.Name = "exPanelSingle1";
			this.exPanelSingle1.Size = new System.Drawing.Size(188, 52);
			this.exPanelSingle1.TabIndex = 0;
			// 
			// cbHide
			// 
			this.cbHide.AutoSize = true;
			this.cbHide.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
			this.cbHide.Enabled = false;
			this.cbHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cbHide.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
			this.cbHide.Location = new System.Drawing.Point(4, 28);
			this.cbHide.Name = "cbHide";
			this.cbHide.Size = new System.Drawing.Size(138, 17);
			this.cbHide.TabIndex = 1;
			this.cbHide.Tag2 = null;
			this.cbHide.Tag3 = null;
			this.cbHide.Text = "Skrýt do systémové lišty";
			this.cbHide.UseVisualStyleBackColor = true;
			// 
			// cbRunOnWindowsStartup
			// 
			this.cbRunOnWindowsStartup.AutoSize = true;
			this.cbRunOnWindowsStartup.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
			this.cbRunOnWindowsStartup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cbRunOnWindowsStartup.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
			this.cbRunOnWindowsStartup.Location = new System.Drawing.Point(4, 4);
			this.cbRunOnWindowsStartup.Name = "cbRunOnWindowsStartup";
			this.cbRunOnWindowsStartup.Size = new System.Drawing.Size(149, 17);
			this.cbRunOnWindowsStartup.TabIndex = 0;
			this.cbRunOnWindowsStartup.Tag2 = null;
			this.cbRunOnWindowsStartup.Tag3 = null;
			this.cbRunOnWindowsStartup.Text = "Spustit po startu Windows";
			this.cbRunOnWindowsStartup.UseVisualStyleBackColor = true;
			this.cbRunOnWindowsStartup.CheckedChanged += new System.EventHandler(this.cbRunOnWindowsStartup_CheckedChanged);
			// 
			// exPanelSingle2
			// 
			this.exPanelSingle2.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
			this.exPanelSingle2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.exPanelSingle2.Controls.Add(this.tbOldPassword);
			this.exPanelSingle2.Controls.Add(this.exLabel2);
			this.exPanelSingle2.Controls.Add(this.tbNewPassword);
			this.exPanelSingle2.Controls.Add(this.exLabel1);
			this.exPanelSingle2.Controls.Add(this.cbPasswordProtect);
			this.exPanelSingle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.exPanelSingle2.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
			this.exPanelSingle2.Location = new System.Drawing.Point(12, 70);
			this.exPanelSingle2.Name = "exPanelSingle2";
			this.exPanelSingle2.Size = new System.Drawing.Size(394, 93);
			this.exPanelSingle2.TabIndex = 1;
			// 
			// tbOldPassword
			// 
			this.tbOldPassword.Enabled = false;
			this.tbOldPassword.Location = new System.Drawing.Point(6, 59);
			this.tbOldPassword.Name = "tbOldPassword";
			this.tbOldPassword.Size = new System.Drawing.Size(168, 20);
			this.tbOldPassword.TabIndex = 4;
			this.tbOldPassword.UseSystemPasswordChar = true;
			// 
			// exLabel2
			// 
			this.exLabel2.AutoSize = true;
			this.exLabel2.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
			this.exLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.exLabel2.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
			this.exLabel2.Location = new System.Drawing.Point(3, 42);
			this.exLabel2.Name = "exLabel2";
			this.exLabel2.Size = new System.Drawing.Size(63, 13);
			this.exLabel2.TabIndex = 3;
			this.exLabel2.Tag2 = null;
			this.exLabel2.Tag3 = null;
			this.exLabel2.Text = "Staré heslo:";
			// 
			// tbNewPassword
			// 
			this.tbNewPassword.Enabled = false;
			this.tbNewPassword.Location = new System.Drawing.Point(193, 59);
			this.tbNewPassword.Name = "tbNewPassword";
			this.tbNewPassword.Size = new System.Drawing.Size(171, 20);
			this.tbNewPassword.TabIndex = 2;
			this.tbNewPassword.UseSystemPasswordChar = true;
			// 
			// exLabel1
			// 
			this.exLabel1.AutoSize = true;
			this.exLabel1.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
			this.exLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.exLabel1.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
			this.exLabel1.Location = new System.Drawing.Point(190, 42);
			this.exLabel1.Name = "exLabel1";
			this.exLabel1.Size = new System.Drawing.Size(64, 13);
			this.exLabel1.TabIndex = 1;
			this.exLabel1.Tag2 = null;
			this.exLabel1.Tag3 = null;
			this.exLabel1.Text = "Nové heslo:";
			// 
			// cbPasswordProtect
			// 
			this.cbPasswordProtect.AutoSize = true;
			this.cbPasswordProtect.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
			this.cbPasswordProtect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cbPasswordProtect.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
			this.cbPasswordProtect.Location = new System.Drawing.Point(4, 4);
			this.cbPasswordProtect.Name = "cbPasswordProtect";
			this.cbPasswordProtect.Size = new System.Drawing.Size(134, 17);
			this.cbPasswordProtect.TabIndex = 0;
			this.cbPasswordProtect.Tag2 = null;
			this.cbPasswordProtect.Tag3 = null;
			this.cbPasswordProtect.Text = "Bezpečnostní ochrana";
			this.cbPasswordProtect.UseVisualStyleBackColor = true;
			this.cbPasswordProtect.CheckedChanged += new System.EventHandler(this.cbPasswordProtect_CheckedChanged);
			// 
			// exPanelSingle3
			// 
			this.exPanelSingle3.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
			this.exPanelSingle3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.exPanelSingle3.Controls.Add(this.cbCheckForUpdateAuto);
			this.exPanelSingle3.Controls.Add(this.cbLowPriority);
			this.exPanelSingle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.exPanelSingle3.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
			this.exPanelSingle3.Location = new System.Drawing.Point(206, 12);
			this.exPanelSingle3.Name = "exPanelSingle3";
			this.exPanelSingle3.Size = new System.Drawing.Size(200, 52);
			this.exPanelSingle3.TabIndex = 2;
			// 
			// cbCheckForUpdateAuto
			// 
			this.cbCheckForUpdateAuto.AutoSize = true;
			this.cbCheckForUpdateAuto.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
			this.cbCheckForUpdateAuto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cbCheckForUpdateAuto.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
			this.cbCheckForUpdateAuto.Location = new System.Drawing.Point(3, 27);
			this.cbCheckForUpdateAuto.Name = "cbCheckForUpdateAuto";
			this.cbCheckForUpdateAuto.Size = new System.Drawing.Size(183, 17);
			this.cbCheckForUpdateAuto.TabIndex = 1;
			this.cbCheckForUpdateAuto.Tag2 = null;
			this.cbCheckForUpdateAuto.Tag3 = null;
			this.cbCheckForUpdateAuto.Text = "Automaticky zjišťovat aktualizace";
			this.cbCheckForUpdateAuto.UseVisualStyleBackColor = true;
			// 
			// cbLowPriority
			// 
			this.cbLowPriority.AutoSize = true;
			this.cbLowPriority.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
			this.cbLowPriority.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cbLowPriority.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
			this.cbLowPriority.Location = new System.Drawing.Point(3, 4);
			this.cbLowPriority.Name = "cbLowPriority";
			this.cbLowPriority.Size = new System.Drawing.Size(135, 17);
			this.cbLowPriority.TabIndex = 0;
			this.cbLowPriority.Tag2 = null;
			this.cbLowPriority.Tag3 = null;
			this.cbLowPriority.Text = "Nastavit nízkou prioritu";
			this.cbLowPriority.UseVisualStyleBackColor = true;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnClose.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
			this.btnClose.Location = new System.Drawing.Point(331, 169);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 5;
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
			this.btnSave.Location = new System.Drawing.Point(250, 169);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 6;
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
			this.btnHelp.Location = new System.Drawing.Point(12, 169);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 7;
			this.btnHelp.Tag2 = null;
			this.btnHelp.Tag3 = null;
			this.btnHelp.Text = "Nápověda";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnSetDefault
			// 
			this.btnSetDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnSetDefault.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
			this.btnSetDefault.Location = new System.Drawing.Point(135, 169);
			this.btnSetDefault.Name = "btnSetDefault";
			this.btnSetDefault.Size = new System.Drawing.Size(109, 23);
			this.btnSetDefault.TabIndex = 8;
			this.btnSetDefault.Tag2 = null;
			this.btnSetDefault.Tag3 = null;
			this.btnSetDefault.Text = "Výchozí nastavení";
			this.btnSetDefault.UseVisualStyleBackColor = true;
			this.btnSetDefault.Click += new System.EventHandler(this.btnSetDefault_Click);
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 1000;
			this.toolTip.ReshowDelay = 100;
			// 
			// MainSettings
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(423, 203);
			this.Controls.Add(this.btnSetDefault);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.exPanelSingle3);
			this.Controls.Add(this.exPanelSingle2);
			this.Controls.Add(this.exPanelSingle1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Hlavní nastavení";
			this.Load += new System.EventHandler(this.MainSettings_Load);
			this.exPanelSingle1.ResumeLayout(false);
			this.exPanelSingle1.PerformLayout();
			this.exPanelSingle2.ResumeLayout(false);
			this.exPanelSingle2.PerformLayout();
			this.exPanelSingle3.ResumeLayout(false);
			this.exPanelSingle3.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
