#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /*
     * [适用于DM8500]预置操作结果
     */
    public enum EnumPresetCmdResult
    {
        /// <summary>
        /// There are no explicit values, so Success = 0, Fail = 1 and None = 2.
        /// </summary>
        Success,
        Fail,
        None,
    }
}
