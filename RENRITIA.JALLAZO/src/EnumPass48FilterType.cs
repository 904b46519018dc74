/*
 * Filter-type choices numbered implicitly, from LR12 = 0 to BW48 = 11; inserting an entry
 * renumbers every later one.
 */
namespace RENRITIA.JALLAZO
{
    /*
     * [适用于DM8500]过滤器类型
     */
    public enum EnumPass48FilterType
    {
        LR12 ,
        LR24,
        LR36,
        LR48,
        BW6,
        BW12,
        BW18,
        BW24,
        BW30,
        BW36,
        BW42,
        BW48,
    }
}
