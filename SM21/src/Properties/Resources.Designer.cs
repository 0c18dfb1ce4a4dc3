namespace ProcessCommander.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Typed access to the unit's images and icons in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ProcessCommander.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Icon modifyIcon
        {
            get { return (Icon)ResourceManager.GetObject("modifyIcon", resourceCulture); }
        }

        internal static Icon iconEvents
        {
            get { return (Icon)ResourceManager.GetObject("iconEvents", resourceCulture); }
        }

        internal static Icon ProcessDefaultIcon
        {
            get { return (Icon)ResourceManager.GetObject("ProcessDefaultIcon", resourceCulture); }
        }

        internal static Bitmap iconRemove
        {
            get { return (Bitmap)ResourceManager.GetObject("iconRemove", resourceCulture); }
        }
    }
}
