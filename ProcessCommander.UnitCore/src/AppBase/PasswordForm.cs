/*
 * Modal dialog that asks for the startup password and compares it with the stored "salt:hash"
 * value. OK stays disabled until at least five characters are typed. A matching hash sets
 * DialogResult.OK and closes the dialog, a mismatch shows a warning and keeps it open, and the
 * close button sets No.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using ProcessCommander.Design;

namespace ProcessCommander.AppBase
{
	public class PasswordForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private ProcessCommander.Design.exLabel exLabel1;
		private System.Windows.Forms.TextBox tbPassword;
		private ProcessCommander.Design.exButton btnClose;
		private ProcessCommander.Design.exButton btnOK;
		private System.Windows.Forms.ToolTip toolTip;
		
		/// <summary>
		/// The stored "salt:hash" value, whose salt is reused to hash the typed text.
		/// </summary>
		private string password;
		
		public PasswordForm( string password )
		{
			this.password = password;
			
			InitializeComponent();
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			// Fills a fixed 300x120 rectangle from the top-left corner, larger than the 294x88
			// client area.
			Rectangle rect = new Rectangle( 0, 0, 300,120);
			LinearGradientBrush brush = new LinearGradientBrush(rect, Color.FromArgb(100, Color.LightBlue) , Color.FromArgb(150, Color.Blue) ,LinearGradientMode.ForwardDiagonal);
		    e.Graphics.FillRectangle(brush, rect);
		    brush.Dispose();
		}
		
		private void PasswordForm_Load(object sender, System.EventArgs e)
		{
			toolTip.SetToolTip(tbPassword, "Heslo ( minimálně 5 znaků ).");
			toolTip.SetToolTip(btnClose , "Zavře tento dialog.");
			toolTip.SetToolTip(btnOK , "Prověří vložené heslo.");
			
		    tbPassword.Focus();
		}
		
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// CheckPassword treats any result other than OK as refused.
			this.DialogResult = DialogResult.No;
			Close();
		}
		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A plain comparison of the full "salt:hash" strings, so the stored value must keep
			// exactly HashPassword's format.
			if( password == ApplicationObject.HashPassword( tbPassword.Text, password ) )
			{
				this.DialogResult = DialogResult.OK;
				Close();
			}
			else
				Msg.ShowWarning("Nesprávné heslo");
		}
		
		private void tbPassword_TextChanged(object sender, System.EventArgs e)
		{			
			// Length above 4 means five or more characters, the minimum the tooltip states.
			if(tbPassword.Text.Length > 4)
				btnOK.Enabled = true;
			else
				btnOK.Enabled = false;
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.exLabel1 = new ProcessCommander.Design.exLabel();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.btnClose = new ProcessCommander.Design.exButton();
			this.btnOK = new ProcessCommander.Design.exButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// exLabel1
			// 
			this.exLabel1.AutoSize = true;
			this.exLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.exLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.exLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(51)))), ((int)(((byte)(151)))));
			this.exLabel1.Location = new System.Drawing.Point(7, 9);
			this.exLabel1.Name = "exLabel1";
			this.exLabel1.Size = new System.Drawing.Size(103, 13);
			this.exLabel1.TabIndex = 0;
			this.exLabel1.Tag2 = null;
			this.exLabel1.Tag3 = null;
			this.exLabel1.Text = "Heslo pro autorizaci:";
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(12, 29);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.Size = new System.Drawing.Size(268, 20);
			this.tbPassword.TabIndex = 1;
			this.tbPassword.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
			this.tbPassword.UseSystemPasswordChar = true;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(51)))), ((int)(((byte)(151)))));
			this.btnClose.Location = new System.Drawing.Point(205, 55);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Tag2 = null;
			this.btnClose.Tag3 = null;
			this.btnClose.Text = "Zavřít";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnOK
			// 
			this.btnOK.Enabled = false;
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(51)))), ((int)(((byte)(151)))));
			this.btnOK.Location = new System.Drawing.Point(124, 55);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Tag2 = null;
			this.btnOK.Tag3 = null;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 1000;
			this.toolTip.ReshowDelay = 100;			
			// 
			// PasswordForm
			// 
			this.AcceptButton = this.btnOK;			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(294, 88);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.exLabel1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Bezpečnostní ochrana";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.PasswordForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
