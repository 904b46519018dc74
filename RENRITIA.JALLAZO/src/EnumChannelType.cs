/*
 * Channel-layout codes stored as a byte: Mono 0, Stereo 1, MultiChannel 2.
 */
namespace RENRITIA.JALLAZO
{
    /*
     * [适用于DM8500]通道类型
     */
    public enum EnumChannelType:byte
    {
        Mono = 0x00,
        Stereo  = 0x01,
        MultiChannel  = 0x02
    }
}
