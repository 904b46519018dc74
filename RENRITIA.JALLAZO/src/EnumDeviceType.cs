#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /*
     * [适用于DM8500]设备类型
     */
    //专门增加该类型,用于标识设备的类型.

    public enum EnumDeviceType
    {
        /// <summary>
        /// The values are not contiguous: 2 and 3 are unused. Parsing a raw number must therefore
        /// not assume a dense range.
        /// </summary>
        Unknown=0,
        GALRELOR=1,
        JALLAZO = 4,
        KonneKT_4XWP = 5
    }
}
