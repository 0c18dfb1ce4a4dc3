/*
 * A Panel subclass whose constructor only sets the shared font and dark blue text color, a fully
 * transparent background and a single-line border. It does no painting of its own and has no Tag2
 * or Tag3 slots.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProcessCommander.Design
{
    public class exPanelSingle : System.Windows.Forms.Panel
    {
        public exPanelSingle()
        {

            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ForeColor = Color.FromArgb(47, 51, 151);
            this.BackColor = Color.FromArgb(0, Color.Blue);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }
}
