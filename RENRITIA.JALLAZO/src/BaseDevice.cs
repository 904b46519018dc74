namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Firmware builds of the device from which a feature is there.
    /// </summary>
    public static class BaseDevice
    {
        /// <summary>
        /// Packed 2.6.0.0: older firmware (DeviceState.IsOldFirmware) reports no protection
        /// status, so an unknown status there means unprotected.
        /// </summary>
        public const uint MIN_BUILD_FIRMWARE_GET_PROTECTION_INFO = 0x02060000;
    }
}
