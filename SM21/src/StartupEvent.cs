/*
 * Record of one reported startup change, holding its title, location, affected entry, icon and
 * time. All of these are set in the constructor and have no setters.
 */
using System;
using System.Drawing;

namespace ProcessCommander
{
    /// <summary>
    /// One reported change of a startup entry, kept on UnitMain.StartupEvents.
    /// </summary>
    public class StartupEvent
    {
        string title;
        string where;
        string what;
        /// <summary>
        /// StartupEventForm calls ToBitmap on this, so a null icon makes that window throw.
        /// </summary>
        Icon icon;
        DateTime time;

        public StartupEvent(string title, string where, string what, Icon icon, DateTime time)
        {
            this.title = title;
            this.where = where;
            this.what = what;
            this.icon = icon;
            this.time = time;
        }

        public string Title
        {
            get { return title; }
        }

        public string Where
        {
            get { return where; }
        }

        public string What
        {
            get { return what; }
        }

        public Icon Icon
        {
            get { return icon; }
        }

        public DateTime Time
        {
            get { return time; }
        }
    }
}
