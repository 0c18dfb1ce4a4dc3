/*
 * A double-buffered Panel subclass that paints a translucent diagonal blue gradient over its base
 * paint and carries two untyped slots, Tag2 and Tag3. Unlike the buttons, it sets no Region, so
 * its corners are not clipped. Because the brush is built from ClientRectangle on each paint, the
 * gradient follows the current size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProcessCommander.Design
{
    public sealed class exPanel : System.Windows.Forms.Panel
    {

        private object tag2 = null;
        private object tag3 = null;

        public exPanel()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            System.Drawing.Drawing2D.LinearGradientBrush myBrush = null;
            Graphics g = e.Graphics;

            //diagonal blue gradient
            myBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, Color.FromArgb(115, Color.LightBlue), Color.FromArgb(115, Color.Blue), System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
            g.FillRectangle(myBrush, this.ClientRectangle);
            myBrush.Dispose();
        }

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
