/*
 * Frames a command as the "[DM8" header, two ID bytes, a four-byte data length, the data, a
 * two-byte checksum and ']', so the buffer is 13 bytes longer than the data; null data yields
 * null.
 */
using System;
using RENRITIA.Utils;
namespace JALLAZO.Net.Cmd
{
    public class DM8000CmdPacker : ICmdPacker
    {
        #region ICmdPacker接口成员

        public byte[] Pack(byte[] cmdID, short clientID, byte[] data)
        {
            // The client ID is dropped, since this frame has no field for it.
            return Pack(cmdID, data);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 封装命令.
        /// </summary>
        /// <param name="cmdID">命令标识.</param>
        /// <param name="data">命令内容.</param>
        /// <returns>封装后的命令.</returns>
        private byte[] Pack(byte[] cmdID, byte[] data)
        {
            if (data == null)
                return null;
            int val = data.Length; //命令内容长度

            // Example: 3 data bytes give a 16-byte buffer, with the data at 10-12, a checksum of
            // bytes 0-12 at 13-14, and ']' at 15.
            byte[] destData = new byte[val + 13]; //目标数据区长度

            Array.Copy(CmdList.CMD_HEAD, 0, destData, 0, CmdList.CMD_HEAD.Length); //拷贝前缀

            // cmdID must hold at least two bytes, and only the first two are used.
            destData[4] = cmdID[0];
            destData[5] = cmdID[1];
            byte[] srcLen = BitConverter.GetBytes(val);
            Array.Copy(srcLen, 0, destData, 6, 4); //拷贝数据区长度

            if (val > 0)
                Array.Copy(data, 0, destData, 10, val); //拷贝数据区

            //封装后的数据长度应该是内容+13
            byte[] val2 = CRC.CalcChecksum(destData, 0, val + 10);
            destData[val + 10] = val2[0];
            destData[val + 11] = val2[1];
            destData[val + 12] = CmdList.CMD_END;

            return destData;
        }


        #endregion
    }
}
