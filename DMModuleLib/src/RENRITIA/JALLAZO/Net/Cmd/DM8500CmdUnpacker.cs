/*
 * Splits a DM8500CmdBuf frame into a 2-byte ID at offset 8, an Int16 client ID at offset 10, and a
 * payload from offset 28 that stops 8 bytes before the frame's end; null input gives null.
 */
using System;

namespace RENRITIA.JALLAZO.Net.Cmd
{
    public class DM8500CmdUnpacker : ICmdUnpacker
    {
        public CCmdRaw Unpack(byte[] data)
        {
            if (data == null) return null;
            CCmdRaw cmdRaw = new CCmdRaw();
            cmdRaw.CmdID = Utils.Util.BytesSub(data, 8, 2);
            cmdRaw.ClientID = BitConverter.ToInt16(data, 10);
            cmdRaw.CmdData = Utils.Util.BytesSub(data, 28, data.Length - 36);
            return cmdRaw;
        }
    }
}
