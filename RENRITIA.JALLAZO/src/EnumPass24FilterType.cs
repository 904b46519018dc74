/*
 * Filter-type choices numbered implicitly, from LR12 = 0 to BW24 = 5.
 */
namespace RENRITIA.JALLAZO
{
    /*
     * [适用于DM8500]过滤器类型
     */
    public enum EnumPass24FilterType
    {
        LR12 ,
        LR24,
        BW6 ,
        BW12,
        BW18,
        BW24 ,
    }
}
