/*
 * Draws a flat 13-pixel check box, ticked while Checked is true, with Caption 16 pixels to the
 * right of it. The control takes no clicks, and setting either property invalidates it so the next
 * paint shows the new state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProcessLibrary
{
	/// <summary>
	/// Display-only check mark with a caption beside it.
	/// </summary>
	public class CheckImage : UserControl
	{
		private string _caption = string.Empty;
		private bool _checked = false;

		public CheckImage()
		{
			SetStyle( ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true );
		}

		public string Caption
		{
			get { return _caption; }
			set { _caption = value; Invalidate(); }
		}

		public bool Checked
		{
			get { return _checked; }
			set { _checked = value; Invalidate(); }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			// Centres the box vertically: a control 23 pixels high gives top = (23 - 13) / 2 = 5,
			// and the caption starts on the same top.
			int top = ( Height - 13 ) / 2;
			ControlPaint.DrawCheckBox( e.Graphics, 0, top, 13, 13, _checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat );
			TextRenderer.DrawText( e.Graphics, _caption, Font, new Point( 16, top ), ForeColor );
		}
	}
}
