/*
 * Read-only window for one StartupEvent. It shows the event's icon and four label pairs for the
 * event, entry, location and time, with only a close button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ProcessCommander.Design;

namespace ProcessCommander
{
    /// <summary>
    /// Shows one reported change of a startup entry.
    /// </summary>
    public class StartupEventForm : UnitForm
    {
        public StartupEventForm(StartupEvent startupEvent)
            : base(startupEvent.Title, 560, 145)
        {
            PictureBox pbIcon = Add(this, new PictureBox(), "pbIcon", string.Empty, 12, 12, 32);
            pbIcon.Height = 32;
            pbIcon.BackColor = Color.Transparent;
            // A null Icon throws here.
            pbIcon.Image = startupEvent.Icon.ToBitmap();

            string[] labels = new string[] { "Událost:", "Aplikace:", "Umístění:", "Čas:" };
            // The values must stay in the order of the labels; rows are 22 px apart, at tops 12,
            // 34, 56 and 78.
            string[] values = new string[] { startupEvent.Title, startupEvent.What, startupEvent.Where, startupEvent.Time.ToString() };
            for (int i = 0; i < labels.Length; i++)
            {
                Add(this, new exLabel(), "lblLabel" + i, labels[i], 56, 12 + i * 22, 70);
                Add(this, new exLabel(), "lblValue" + i, values[i], 126, 12 + i * 22, 422);
            }

            // A null click makes AddButtons add only the close button.
            AddButtons(null, null, null);
        }
    }
}
