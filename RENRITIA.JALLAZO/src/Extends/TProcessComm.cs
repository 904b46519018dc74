/*
 * Adds a process ID to the base handler and supplies a default reply decoder. The decoder reads a
 * status byte, then optionally a 100-byte text and an Int32, and passes all three to
 * dev.CommonReplyCallback. Handlers whose replies follow this layout can be registered without
 * overriding anything.
 */
using System.Linq;
using System.Windows.Forms;
using DMModuleLib.DataAccess.DesignFiles;

namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// CMD协议处理类
    /// </summary>
    public class TProcessComm : TProcessBase
    {
        /// <summary>
        /// 每个命令的ID，用于用户回复或向用户请求处理一个命令
        /// </summary>
        protected MyProcessID m_ProcessID = MyProcessID.UnKnown;

        public TProcessComm(TApplicationJALLAZO oApp, MyProcessID eProcessID, byte[] arrCmd_Received, byte[] arrCmd_Reply, string sProcessName)
            : base(oApp, arrCmd_Received, arrCmd_Reply, sProcessName)
        {
            m_ProcessID = eProcessID;
        }

        public MyProcessID ProcessID
        {
            get
            {
                return m_ProcessID;
            }
        }
        


        /// <summary>
        /// 处理所有CommReply，这个一般是通知显示状态消息，所有消息回复的处理方式相同，仅供参考
        /// </summary>
        /// <remarks>一般用户应该继承后进行“操作回复消息处理”</remarks>
        /// <param name="dev">客户端</param>
        /// <param name="cmd">回复的命令</param>
        public override void HandleCmdReplyInClient(TClientDevice dev, byte[] cmd)
        {
            int nPtrData=this.CmdDataOffset_InClient; 
            int nCmdLen = cmd.Length - nPtrData;
            LogText("<-- tcp recv " + GetProcessName() + "_Reply (" + nCmdLen.ToString() + ") from " +
                dev.RemoteEndPoint?.ToString() + " ID(" + dev.ClientID.ToString() + ")");


            // This uses the plain TBufferReader, whose reads that take the offset by value cannot
            // move it. The offset is therefore moved by hand after the status byte and after the
            // Int32.
            TBufferReader reader = new TBufferReader(cmd);
            byte eStatus = 0;
            string sMsg = "";
            int nExtendMsg = 0;

            if (nCmdLen >= 1)
            {
                eStatus = reader.ReadByte(nPtrData);
                nPtrData += 1;
            }
            // With fewer than 101 data bytes the message stays empty and the extended value stays
            // 0. An empty reply gives status 0, the error value.
            if (nCmdLen >= 1 + C_Table_Desc_Len)
            {
                sMsg = reader.ReadFixedString(ref nPtrData, C_Table_Desc_Len);
                nExtendMsg = reader.ReadInt32(nPtrData);
                nPtrData += 4;
            }

            // 通知上层应用显示消息
            if (dev.CommonReplyCallback != null)
            {
                dev.CommonReplyCallback(dev, m_ProcessID, (MyReplyStatus)eStatus, sMsg, nExtendMsg);
            }
        }
   }
}
