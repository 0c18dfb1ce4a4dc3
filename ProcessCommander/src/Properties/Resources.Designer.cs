namespace ProcessCommander.Properties {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, CompilerGenerated, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager manager = new ResourceManager("ProcessCommander.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static Bitmap appExit {
            get {
                return (Bitmap) ResourceManager.GetObject("appExit", resourceCulture);
            }
        }

        internal static Bitmap big_logo {
            get {
                return (Bitmap) ResourceManager.GetObject("big_logo", resourceCulture);
            }
        }

        internal static Bitmap hide {
            get {
                return (Bitmap) ResourceManager.GetObject("hide", resourceCulture);
            }
        }

        internal static Bitmap iconActivate {
            get {
                return (Bitmap) ResourceManager.GetObject("iconActivate", resourceCulture);
            }
        }

        internal static Bitmap iconHelp {
            get {
                return (Bitmap) ResourceManager.GetObject("iconHelp", resourceCulture);
            }
        }

        internal static Bitmap iconNextPanel {
            get {
                return (Bitmap) ResourceManager.GetObject("iconNextPanel", resourceCulture);
            }
        }

        internal static Bitmap iconOrder {
            get {
                return (Bitmap) ResourceManager.GetObject("iconOrder", resourceCulture);
            }
        }

        internal static Bitmap iconRefresh {
            get {
                return (Bitmap) ResourceManager.GetObject("iconRefresh", resourceCulture);
            }
        }

        internal static Bitmap iconRemove {
            get {
                return (Bitmap) ResourceManager.GetObject("iconRemove", resourceCulture);
            }
        }

        internal static Bitmap iconSettings {
            get {
                return (Bitmap) ResourceManager.GetObject("iconSettings", resourceCulture);
            }
        }

        internal static Bitmap iconUnits {
            get {
                return (Bitmap) ResourceManager.GetObject("iconUnits", resourceCulture);
            }
        }

        internal static Bitmap iconUpdates {
            get {
                return (Bitmap) ResourceManager.GetObject("iconUpdates", resourceCulture);
            }
        }
    }
}
