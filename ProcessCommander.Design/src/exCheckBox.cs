/*
 * A CheckBox subclass whose constructor sets the shared dark blue text color and font and a fully
 * transparent background. It adds two untyped slots, Tag2 and Tag3, which are stored and returned
 * unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProcessCommander.Design
{
    public class exCheckBox : System.Windows.Forms.CheckBox
    {
        private object tag2 = null;
        private object tag3 = null;

        public exCheckBox()
        {
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ForeColor = Color.FromArgb(47, 51, 151);
            // An alpha of 0 makes the background fully transparent, so the parent's background
            // shows through behind the box and text.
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
