/*
 * Lists every event in UnitMain.StartupEvents in a four-column list, in the order that collection
 * gives them. Activating a row opens a non-modal StartupEventForm for that event.
 */
using System;
using System.Windows.Forms;

namespace ProcessCommander
{
    /// <summary>
    /// Lists the missed events, newest first; opening one shows it in its own window.
    /// </summary>
    public class ViewStartupEventsForm : UnitForm
    {
        ListView lvEvents;

        public ViewStartupEventsForm()
            : base("Zmeškané události", 700, 300)
        {
            lvEvents = Add(this, new ListView(), "lvEvents", string.Empty, 12, 12, 676);
            lvEvents.Height = 243;
            lvEvents.View = View.Details;
            lvEvents.FullRowSelect = true;
            lvEvents.MultiSelect = false;
            // A fresh image list per form, filled with one icon per event in the loop below.
            lvEvents.SmallImageList = new ImageList();
            lvEvents.Columns.Add("Čas", 120);
            lvEvents.Columns.Add("Událost", 210);
            lvEvents.Columns.Add("Aplikace", 110);
            lvEvents.Columns.Add("Umístění", 230);
            lvEvents.ItemActivate += new EventHandler(lvEvents_ItemActivate);

            foreach (StartupEvent startupEvent in UnitMain.StartupEvents)
            {
                lvEvents.SmallImageList.Images.Add(startupEvent.Icon);
                // The image index is the position of the icon just added, so the third event gets
                // index 2.
                ListViewItem item = new ListViewItem(new string[] { startupEvent.Time.ToString(), startupEvent.Title, startupEvent.What, startupEvent.Where }, lvEvents.SmallImageList.Images.Count - 1);
                // Tag keeps the event, so activation needs no lookup.
                item.Tag = startupEvent;
                lvEvents.Items.Add(item);
            }

            AddButtons(null, null, null);
        }

        void lvEvents_ItemActivate(object sender, EventArgs e)
        {
            // MultiSelect is off, so the first selected item is the activated row.
            StartupEventForm seForm = new StartupEventForm((StartupEvent)lvEvents.SelectedItems[0].Tag);
            // Show is non-modal, so several event windows can be open at once.
            seForm.Show();
        }
    }
}
