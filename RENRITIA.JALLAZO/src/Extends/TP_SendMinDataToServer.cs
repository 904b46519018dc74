/*
 * Sends one package of min-data from the client to the server and decodes the server's
 * acknowledgement. SendMinDataInClient stamps each package with a rolling tag, returns that tag
 * and puts a marker into dev.PushingTag. HandleCmdReplyInClient writes the acknowledged tag back
 * into dev.PushingTag and raises SendMinDataToServerReply with a flag for the last package.
 * Callers can compare the returned tag with PushingTag to match a reply to its request.
 */
using System.Net.Sockets;
using JALLAZO.Net.Cmd;
using System.Windows.Forms;
using DMModuleLib.DataAccess.DesignFiles;

namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 从客户端直接发minfile至服务端
    /// </summary>
    public class TP_SendMinDataToServer : TProcessComm
    {
        // 每次启动从1-300,000，u32，重置后为0
        const int C_InvalidTag = -9999;
        int m_Tag = 0;

        public TP_SendMinDataToServer(TApplicationJALLAZO oApp)
            : base(oApp, MyProcessID.SendMinDataToServer, CmdList.CMD_SendMinDataToServer_Request, CmdList.CMD_SendMinDataToServer_Reply, "SendMinDataToServer")
        {
        }

        /// <summary>
        /// 在客户端发送minDataFile
        /// </summary>
        /// <param name="dev"></param>
        /// <param name="nTotalPackageCount">总包数</param>
        /// <param name="nPackageID">包ID</param>
        /// <param name="pMinData">minDataFile的byte[]</param>
        /// <returns>返回发送时的tag</returns>
        public int SendMinDataInClient(TClientDevice dev, int nTotalPackageCount, int nPackageID, byte[] pMinData)
        {
            // The tag runs from 1 to 300000 and wraps: from 300000 the increment gives 300001,
            // which resets to 1.
            m_Tag++;
            if (m_Tag > 300000)
                m_Tag = 1;
            dev.PushingTag = C_InvalidTag;

            int nMinDataLen = pMinData.Length;
            // The payload is four Int32 fields (tag, total count, package ID, data length)
            // followed by the data, hence the 16 extra bytes.
            TBufferWriter write = new TBufferWriter(nMinDataLen + 16);
            int offset = 0;
            offset += write.WriteInt32(offset, m_Tag);
            offset += write.WriteInt32(offset, nTotalPackageCount);
            offset += write.WriteInt32(offset, nPackageID);
            offset += write.WriteInt32(offset, nMinDataLen);
            offset += write.WriteBytes(offset, pMinData);
            this.SendRequestInClient(dev, write.GetActualBuffer());
            return m_Tag;
        }

        public override void HandleCmdReplyInClient(TClientDevice dev, byte[] cmd)
        {
            int nDataIndex = this.CmdDataOffset_InClient;
            TBufferReaderExtend reader = new TBufferReaderExtend(cmd);
            int nTag = reader.ReadInt32(ref nDataIndex);
            int nCountTotal = reader.ReadInt32(ref nDataIndex);
            int nPackageID = reader.ReadInt32(ref nDataIndex);
            int nFileLen = reader.ReadInt32(ref nDataIndex);

            dev.PushingTag = nTag;
            if (this.SendMinDataToServerReply != null)
            {
                // Package IDs count from zero, so with 5 packages, ID 4 is the last.
                bool bIsLast = nPackageID >= nCountTotal - 1;
                LogDebug("Recevied package : " + nPackageID + ", IsLast=" + bIsLast);
                this.SendMinDataToServerReply(dev, nTag, nCountTotal, nPackageID, bIsLast);
            }

        }

        /// <summary>
        /// The next send after a reset uses tag 1.
        /// </summary>
        public void ResetTag()
        {
            m_Tag = 0;
        }

        public delegateSendMinDataToServerReply SendMinDataToServerReply = null;
    }

}
