/*
 * Holds the application's option flags and selected network interface name in one shared instance
 * reached through Current.
 */
using RENRITIA;
using log4net;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// 软件选项
    /// </summary>
    public class COptions
    {
        public bool EnableToolbarCustomization;
        public bool EnableLineHeader = false;
        public bool PortsAlignTopLeft = false;
        public bool LogOn = false;
        public bool UseDefaultNIC = true;
        public string ActiveNICName = "";

        static COptions _Current;
        public static COptions Current
        {
            get
            {
                // Created with the field defaults on first read. Assigning null makes the next
                // read create a fresh default instance.
                if (_Current == null)
                    _Current = new COptions();
                return _Current;
            }
            set
            {
                _Current = value;
            }
        }

        public COptions Clone()
        {
            // A shallow copy is enough here because every field is a bool or a string.
            COptions opts = (COptions)MemberwiseClone();
            return opts;
        }
    }
}
