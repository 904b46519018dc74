namespace RENRITIA.DrawLib.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("RENRITIA.DrawLib.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap bulb_closed
        {
            get
            {
                object @object = ResourceManager.GetObject("bulb_closed", resourceCulture);
                return (Bitmap) @object;
            }
        }

        internal static Bitmap bulb_opened
        {
            get
            {
                object @object = ResourceManager.GetObject("bulb_opened", resourceCulture);
                return (Bitmap) @object;
            }
        }

        internal static Bitmap light_off
        {
            get
            {
                object @object = ResourceManager.GetObject("light_off", resourceCulture);
                return (Bitmap) @object;
            }
        }

        internal static Bitmap light_on
        {
            get
            {
                object @object = ResourceManager.GetObject("light_on", resourceCulture);
                return (Bitmap) @object;
            }
        }

        internal static Bitmap light_peak
        {
            get
            {
                object @object = ResourceManager.GetObject("light_peak", resourceCulture);
                return (Bitmap) @object;
            }
        }

        internal static Bitmap light_warning
        {
            get
            {
                object @object = ResourceManager.GetObject("light_warning", resourceCulture);
                return (Bitmap) @object;
            }
        }

        internal static Bitmap NetIsConnected
        {
            get
            {
                object @object = ResourceManager.GetObject("NetIsConnected", resourceCulture);
                return (Bitmap) @object;
            }
        }

        internal static Bitmap NetNotConnected
        {
            get
            {
                object @object = ResourceManager.GetObject("NetNotConnected", resourceCulture);
                return (Bitmap) @object;
            }
        }
    }
}
