#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /*
     * [适用于DM8500]预置操作类型
     */
    public enum EnumPresetCmd
    {
        /// <summary>
        /// These are explicit command codes from 0 to 3. The values must stay as they are.
        /// </summary>
        RecallPreset = 0x00,
        AddPreset = 0x01,
        DeletePreset = 0x02,
        SavePreset = 0x03,
    };
}
