using System;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class AppSettings
    {
        public static bool IsFactoryMode = false;
        public static bool IsCustomerFactoryMode = false;

        /// <summary>
        /// Hex-encoded layout version, presumably for comparing saved UI layouts.
        /// </summary>
        public const int UI_Layout_Version = 0x00000100;

        /// <summary>
        /// Four version bytes; Version packs them into one uint, and checks in CCompatible compare
        /// only its upper 16 bits (major.minor).
        /// </summary>
        public static byte[] VersionBytes = new byte[] { 3, 1, 1, 1 };
        public static string VersionSuffix = "";
        public static string VersionStr
        {
            get
            {
                return RENRITIA.Utils.Util.VersionBytesToStr(VersionBytes) + VersionSuffix;
            }
        }
        public static uint Version
        {
            get
            {
                return RENRITIA.Utils.Util.VersionBytesToUInt(VersionBytes);
            }
        }

        /// <summary>
        /// Compatibility checks are skipped for builds older than packed 1.5.0.0.
        /// </summary>
        public static bool SupportCompatibility
        {
            get
            {
                return Version >= 0x01050000;
            }
        }
        /// <summary>
        /// Defaults only; ReadCompatibleList overwrites these from the compatible XML when a
        /// matching entry is found.
        /// </summary>
        public static byte[] SupportFirmwareMinVersionBytes = new byte[] { 3, 1, 0, 0 };
        public static byte[] SupportFirmwareMaxVersionBytes = new byte[] { 3, 1, 0, 0 };

        public const int UdpServerPort = 10090;
         
        public const int TcpServerPort = 10091;

        public const int UdpFindDevicePort = 1511;
#if JALLAZO
        // The JALLAZO designer listens on its own ports.
        public const int UdpListenPort = 10092;
        public const int TcpListenPort = 10093;

        /// <summary>
        /// Set while CDesignLoad loads a design from a device; false for a file load.
        /// </summary>
        public static bool LoadDesignFromDeviceView = false;
#endif

        /// <summary>
        /// Presumably milliseconds.
        /// </summary>
        public static int VALUE_SEND_INTERVAL = 300;
        public static int VALUE_KEEP_TIME = 5000;

        public static int MULTICAST_PORT = 5004;

        public static int NodeWidth = 80;
        public static int NodeHeight = 40;

        // display properties
        public static bool RulerBar;
        public static bool GridOn;
        public static bool SnapToGrid;



        public static System.IO.Stream OldLayoutStream = null;

        public static bool EnableVSPrint = false;
    }
}
