using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ProcessCommander.Design;

namespace ProcessCommander
{
    /// <summary>
    /// Base of the unit's dialogs: the fixed dialog with the blue gradient the other units' dialogs
    /// paint, a builder that places a control and the buttons at the bottom.
    /// </summary>
    public class UnitForm : Form
    {
        protected ToolTip toolTip = new ToolTip();

        public UnitForm(string text, int width, int height)
        {
            Text = text;
            ClientSize = new Size(width, height);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, Color.FromArgb(100, Color.LightBlue), Color.FromArgb(150, Color.Blue), LinearGradientMode.ForwardDiagonal);
            e.Graphics.FillRectangle(brush, ClientRectangle);
            brush.Dispose();
        }

        /// <summary>
        /// Places control in parent at x, y with the given width, name and text.
        /// </summary>
        protected T Add<T>(Control parent, T control, string name, string text, int x, int y, int width) where T : Control
        {
            control.Name = name;
            control.Text = text;
            control.Location = new Point(x, y);
            control.Width = width;
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Places at the bottom right the button that does the dialog's work (none when click is
        /// null) and the one that closes it.
        /// </summary>
        protected void AddButtons(string text, string toolTipText, EventHandler click)
        {
            int y = ClientSize.Height - 33;
            if (click != null)
            {
                exButton btnSave = Add(this, new exButton(), "btnSave", text, ClientSize.Width - 168, y, 75);
                btnSave.Click += click;
                toolTip.SetToolTip(btnSave, toolTipText);
                AcceptButton = btnSave;
            }
            exButton btnClose = Add(this, new exButton(), "btnClose", "Zavřít", ClientSize.Width - 87, y, 75);
            btnClose.Click += delegate { Close(); };
            toolTip.SetToolTip(btnClose, "Zavře tento dialog.");
            CancelButton = btnClose;
        }
    }
}
