/*
 * A Label subclass whose constructor sets the shared dark blue text color and font and a fully
 * transparent background. It adds two untyped slots, Tag2 and Tag3, which are stored and returned
 * unchanged.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ProcessCommander.Design
{
    public class exLabel : System.Windows.Forms.Label
    {
        private object tag2 = null;
        private object tag3 = null;

        public exLabel()
        {
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ForeColor = Color.FromArgb(47, 51, 151);
            // An alpha of 0 makes the background fully transparent, so the label's text appears
            // directly over whatever its parent paints.
            this.BackColor = Color.FromArgb(0, Color.Blue);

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
