/*
 * Plain holder for a design's format version, device type and design version, all set once by the
 * constructor.
 */
using System;

namespace RENRITIA.JALLAZO
{
    public class CDesignVersion
    {
        public UInt32 DesignFormatVersion;
        public UInt32 DesignVersion;
        public EnumDesignDeviceType DesignDeviceType;

        /// <summary>
        /// The argument order is format version, device type, design version, which differs from
        /// the field order.
        /// </summary>
        public CDesignVersion(UInt32 designFormatVersion, EnumDesignDeviceType designDeviceType, UInt32 designVersion)
        {
            DesignFormatVersion = designFormatVersion;
            DesignDeviceType = designDeviceType;
            DesignVersion = designVersion;
        }
    }
}
