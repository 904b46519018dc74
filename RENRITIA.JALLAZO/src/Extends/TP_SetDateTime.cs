/*
 * Sends the client's clock to the device as UTC fields plus the local standard offset, and handles
 * the device's reply. Status 98 makes it send the current time again; any other status goes to
 * dev.CommonReplyCallback with the optional message.
 */
using System;
using System.Linq;
using JALLAZO.Net.Cmd;
using DMModuleLib.DataAccess.DesignFiles;
namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 设置DateTime
    /// </summary>
    public class TP_SetDateTime : TProcessComm
    {
        public TP_SetDateTime(TApplicationJALLAZO oApp)
            : base(oApp, MyProcessID.SetDateTime, CmdList.CMD_SetDateTime, CmdList.CMD_SetDateTime_Reply, "SetDateTime")
        {
        }

        /// <summary>
        /// 主要用于开始与服务器通讯时，发送客户端当前时间
        /// </summary>
        /// <param name="dev"></param>
        /// <param name="tNow">服务端如果是专用设备，则需要将DateTime设置为UTC时间</param>
        /// <returns></returns>
        public int Send_SetDateTime(TClientDevice dev, DateTime tNow)
        {
            // 服务端如果是专用设备，则需要将DateTime设置为UTC时间
            DateTime tUtcNow;
            try
            {
                tUtcNow = tNow.ToUniversalTime();
            }
            catch (Exception)
            {
                // If the conversion throws, the local value is sent unconverted.
                tUtcNow = tNow;
            }

            // Nine bytes are written: second, minute, hour, day and month as single bytes, the
            // year as UInt16, a constant 1, and the offset hour.
            TBufferWriter writer = new TBufferWriter(8+2+2+8);
            int n = 0;
            n+=writer.WriteByte(n, (byte)tUtcNow.Second);
            n+=writer.WriteByte(n, (byte)tUtcNow.Minute);
            n+=writer.WriteByte(n, (byte)tUtcNow.Hour);
            n+=writer.WriteByte(n, (byte)tUtcNow.Day);
            n+=writer.WriteByte(n, (byte)tUtcNow.Month);
            n+=writer.WriteUInt16(n, (UInt16)tUtcNow.Year);
            n+=writer.WriteByte(n, (byte)1);

            TimeZoneInfo tzi = TimeZoneInfo.Local;
            // BaseUtcOffset ignores daylight saving, and Hours drops the minutes, so +5:30 is sent
            // as 5. Under unchecked conversion a negative offset wraps in the byte cast, e.g. -5
            // becomes 251.
            byte valH = (byte)(tzi.BaseUtcOffset.Hours);
            n+=writer.WriteByte(n, valH);

            return SendRequestInClient(dev, writer.GetActualBuffer());
        }

        public override void HandleCmdReplyInClient(TClientDevice dev, byte[] cmd)
        {
            int nPtrData = this.CmdDataOffset_InClient;
            int nCmdLen = cmd.Length - nPtrData;
            LogDebug("<-- tcp recv " + GetProcessName() + "_Reply (" + nCmdLen.ToString() + ") from " +
                dev.RemoteEndPoint?.ToString() + " ID(" + dev.ClientID.ToString() + ")");


            TBufferReaderExtend reader = new TBufferReaderExtend(cmd);
            byte eStatus = 0;
            string sMsg = "";
            int nExtendMsg = 0;
            if (nCmdLen >= 1)
            {
                eStatus = reader.ReadByte(ref nPtrData);
            }
            // The message and extended value are read only when at least 101 data bytes follow the
            // offset; otherwise they stay empty and 0.
            if (nCmdLen >= 1 + 100)
            {
                sMsg = reader.ReadFixedString(ref nPtrData, 100);
                nExtendMsg = reader.ReadInt32(ref nPtrData);
            }

            if (eStatus == 98)
            {   // 重发
                // Each status-98 reply triggers one more send, so the exchange repeats for as long
                // as the device keeps answering 98.
                this.Send_SetDateTime(dev, DateTime.Now);
            }
            else
            {
                // 通知上层应用显示消息
                if (dev.CommonReplyCallback != null)
                {
                    dev.CommonReplyCallback(dev, m_ProcessID, (MyReplyStatus)eStatus, sMsg, nExtendMsg);
                }
            }
        }
    }
}
