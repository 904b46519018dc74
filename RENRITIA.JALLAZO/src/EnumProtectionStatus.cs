#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /*
     * [适用于DM8500]保护状态
     */
    public enum EnumProtectionStatus
    {
        /// <summary>
        /// With no explicit values, Unknown is 0 and therefore the default of an uninitialised
        /// field.
        /// </summary>
        Unknown,
        ProtectionOn,
        ProtectionOff
    };
}
