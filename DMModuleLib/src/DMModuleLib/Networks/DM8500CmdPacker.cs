/*
 * Frames a command through TMessage.PackCommand, returning null for null data and substituting tag
 * 0xFFF0 for client ID 0.
 */
using System.Net.Sockets;
using DMModuleLib.Networks;

namespace DMModuleLib.Networks
{
    public enum MyCommandProtocolType : byte
    {
        Common = 0,
        CPE8000 = 1,
        DmDesigner = 2,
    }
}

namespace JALLAZO.Net.Cmd
{
    public class DM8500CmdPacker : ICmdPacker
    {
        #region ICmdPacker接口成员

        public byte[] Pack(byte[] cmdID, short clientID, byte[] data)
        {
            if (data == null)
                return null;
            // The int result is cast to ushort, so in the default unchecked context clientID -1
            // becomes tag 0xFFFF, while 7 stays 7.
            ushort curTag = (ushort)( clientID == 0 ? 0xFFF0 : clientID);

            return TMessage.PackCommand(cmdID, curTag, data);
        }

        #endregion
    }
}
