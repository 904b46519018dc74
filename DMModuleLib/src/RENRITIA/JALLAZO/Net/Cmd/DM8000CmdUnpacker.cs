/*
 * Splits a DM8000CmdBuf frame into a 4-byte ID from offset 4 and a payload from offset 10 that is
 * 13 bytes shorter than the frame; null input gives null.
 */
namespace RENRITIA.JALLAZO.Net.Cmd
{
    public class DM8000CmdUnpacker : ICmdUnpacker
    {
        public CCmdRaw Unpack(byte[] data)
        {
            if (data == null) return null;
            CCmdRaw cmdRaw = new CCmdRaw();
            cmdRaw.CmdID = Utils.Util.BytesSub(data, 4, 4);
            cmdRaw.CmdData = Utils.Util.BytesSub(data, 10, data.Length - 13);
            return cmdRaw;
        }
    }
}
