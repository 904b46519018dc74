/*
 * Holds one unpacked command as the two unpackers fill it: the ID bytes, a client ID that only
 * DM8500CmdUnpacker sets, and the payload.
 */
using System;

namespace RENRITIA.JALLAZO.Net.Cmd
{
    public class CCmdRaw
    {
        /// <summary>
        /// 命令的ID，DM8000中是 Byte[4], DM8500中是 Byte[2]
        /// </summary>
        public byte[] CmdID;

        /// <summary>
        /// 2字节的ID， DM8000中没有
        /// </summary>
        public Int16 ClientID;

        /// <summary>
        /// 除去CMD_TYPE的命令数据
        /// </summary>
        public byte[] CmdData;

        public bool IsCmd(byte[] cmdID)
        {
            return Utils.Util.BytesStartWith(this.CmdID, cmdID);
        }

    }
}
