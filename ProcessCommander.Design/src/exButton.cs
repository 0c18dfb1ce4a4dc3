/*
 * Two Button subclasses that paint themselves with a translucent vertical gradient inside a
 * clipped outline. On each paint they first let the base button draw, then rebuild the control's
 * Region from its current size as a polygon that cuts one pixel off every corner, then fill the
 * client area with the gradient over that drawing. exButton always uses blue; exSwitchButton picks
 * green or red from its isChecked flag and repaints when the flag is set. Both carry two extra
 * untyped slots, Tag2 and Tag3, beside the inherited Tag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ProcessCommander.Design
{
    /// <summary>
    /// Sets its own blue text color and font in the constructor, so values assigned afterwards,
    /// such as by designer-generated code, replace them.
    /// </summary>
    public sealed class exButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Set true in OnMouseEnter and back to false in OnMouseLeave, after the base handlers have
        /// run.
        /// </summary>
        private bool underMouse = false;
        private object tag2 = null;
        private object tag3 = null;

        public exButton()
        {
            // Double buffering composes the base paint and the gradient fill off-screen first, so
            // they reach the screen in one step without flicker.
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            this.ForeColor = Color.FromArgb(47, 51, 151);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));

        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            //create a region in order to get a rounded window..
            int iW2 = this.Size.Width;
            int iH2 = this.Size.Height;
            // Twelve points trace the outline clockwise with each corner stepped in by one pixel:
            // for a 75x23 button the top edge runs (1,0) to (74,0), drops to (74,1) and steps out
            // to (75,1), leaving pixel (74,0)-(75,1) outside the region. The points come from the
            // full Size, not ClientRectangle.
            Point[] temp =  {
                            new Point(1, 0),
                            new Point(iW2 - 1, 0),
                            new Point(iW2 - 1, 1),
                            new Point(iW2, 1),
                            new Point(iW2, iH2 - 1),
                            new Point(iW2 - 1, iH2 - 1),
                            new Point(iW2 - 1, iH2),
                            new Point(1, iH2),
                            new Point(1, iH2 - 1),
                            new Point(0,  iH2 - 1),
                            new Point(0,  1),
                            new Point(1,  1)
            };

            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.AddLines(temp);
            // Closing the figure joins (1,1) back to the start (1,0), which finishes the top-left
            // notch.
            gp.CloseFigure();
            // The region is rebuilt on every paint from the current size, so resizing needs no
            // extra handling; the old Region is replaced and disposed each time.
            System.Drawing.Region old = this.Region;
            this.Region = new System.Drawing.Region(gp);
            gp.Dispose();
            // The old region is captured before the assignment and disposed only after the new one
            // is in place, so the control never holds a disposed Region.
            if (old != null) old.Dispose();

            //now we need to paint the back
            LinearGradientBrush myBrush = null;

            //vertical blue gradient
            myBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, Color.FromArgb(110, Color.LightBlue), Color.FromArgb(110, Color.Blue), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            // The fill comes after base.OnPaint, so the translucent gradient (alpha 110 of 255)
            // tints what the base drew, text included, instead of covering it.
            pevent.Graphics.FillRectangle(myBrush, this.ClientRectangle);
            myBrush.Dispose();

        }


        /// <summary>
        /// Extra object slot beside Tag. The value is stored and returned as is, with no checks and
        /// no change notification.
        /// </summary>
        public object Tag2
        {
            get
            {
                return tag2;
            }
            set
            {
                tag2 = value;
            }
        }

        public object Tag3
        {
            get
            {
                return tag3;
            }
            set
            {
                tag3 = value;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            underMouse = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            underMouse = false;
        }
    }

    /// <summary>
    /// Uses the same clipped outline as exButton, but the gradient color follows isChecked. Unlike
    /// exButton, it keeps the inherited font and text color.
    /// </summary>
    public sealed class exSwitchButton : System.Windows.Forms.Button
    {

        private object tag2 = null;
        private object tag3 = null;
        /// <summary>
        /// Starts true, so a new switch paints green until isChecked is set to false.
        /// </summary>
        private bool m_isChecked = true;
        public exSwitchButton()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);

        }

        public bool isChecked
        {
            get
            {
                return m_isChecked;
            }

            set
            {
                m_isChecked = value;
                // Invalidate schedules a repaint so that OnPaint redraws with the new color.
                // Assigning the same value still triggers a repaint.
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            //create a region in order to get a rounded window..
            int iW2 = this.Size.Width;
            int iH2 = this.Size.Height;
            Point[] temp =  {
                            new Point(1, 0),
                            new Point(iW2 - 1, 0),
                            new Point(iW2 - 1, 1),
                            new Point(iW2, 1),
                            new Point(iW2, iH2 - 1),
                            new Point(iW2 - 1, iH2 - 1),
                            new Point(iW2 - 1, iH2),
                            new Point(1, iH2),
                            new Point(1, iH2 - 1),
                            new Point(0,  iH2 - 1),
                            new Point(0,  1),
                            new Point(1,  1)
            };

            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.AddLines(temp);
            gp.CloseFigure();
            System.Drawing.Region old = this.Region;
            this.Region = new System.Drawing.Region(gp);
            gp.Dispose();
            if (old != null) old.Dispose();


            LinearGradientBrush myBrush = null;

            //vertical gradient, green when checked, red otherwise
            myBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, Color.FromArgb(130, 
                    m_isChecked ? Color.LightGreen : Color.LightCoral), Color.FromArgb(130, m_isChecked ? Color.Green : Color.Red),
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            pevent.Graphics.FillRectangle(myBrush, this.ClientRectangle);
            myBrush.Dispose();

        }


        /// <summary>
        /// Extra untyped slots that work the same way as exButton's.
        /// </summary>
        public object Tag2
        {
            get
            {
                return tag2;
            }
            set
            {
                tag2 = value;
            }
        }

        public object Tag3
        {
            get
            {
                return tag3;
            }
            set
            {
                tag3 = value;
            }
        }

    }
    
}
