#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /*
     * [适用于DM8500] Usage of serial ports.
     */
    public enum EnumSerialPortUsage
    {
        /// <summary>
        /// Such serial ports are used for nothing.
        /// </summary>
        None = 0,

        /// <summary>
        /// Used for third-party control.
        /// </summary>
        ThirdParty = 1,

        /// <summary>
        /// Used for command string.
        /// </summary>
        CommandString = 2,

        /// <summary>
        /// Bought for DM801.
        /// </summary>
        DM801 = 3,

        /// <summary>
        /// Used for third-party control or command string.
        /// </summary>
        ThirdPartyAndCommandString = 4,

        /// <summary>
        /// Used for DM801 or third-party control.
        /// </summary>
        DM801_ThirdParty = 5,

        /// <summary>
        /// Used for DM801 or command string.
        /// </summary>
        DM801_CommandString = 6,

        /// <summary>
        /// Used for DM801 or third-party control or command string.
        /// </summary>
        DM801_ThirdPartyAndCommandString = 7
    }
}
