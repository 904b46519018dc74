/*
 * Receives progress reports from the device while min-data files are sent and passes the total and
 * current package ID to dev.SendProgressStateCallback. If the user has cancelled, or the reply is
 * empty, it clears that callback instead. It then sends a request carrying a single zero Int32
 * back to the device.
 */
using JALLAZO.Net.Cmd;
using DMModuleLib.DataAccess.DesignFiles;

namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 显示发送进度条；
    /// 一个整数表示PackageID：表示当前发送了多少个.minData文件
    /// </summary>
    public class TP_SendProgressState : TProcessComm
    {
        public bool Cancel = false;

        public TP_SendProgressState(TApplicationJALLAZO oApp)
            : base(oApp, MyProcessID.SendProgressState, CmdList.CMD_SendProgressState_Request, CmdList.CMD_SendProgressState_Reply,
                "SendProgressState")
        {
        }

        /// <summary>
        /// 处理设备返回的发送进度
        /// </summary>
        /// <param name="dev"></param>
        /// <param name="cmd"></param>
        public override void HandleCmdReplyInClient(TClientDevice dev, byte[] cmd)
        {
            if (this.UserCancel || cmd.Length < 1)
            {
                // Clearing the callback stops later progress reports from reaching the application
                // even if they still arrive.
                dev.SendProgressStateCallback = null;
                this.ReplayFailedInClient(dev);
                return;
            }

            TBufferReaderExtend reader = new TBufferReaderExtend(cmd);
            // The reply holds seven Int32 fields in this order. Only the total count and the
            // package ID reach the callback.
            int nOffset = CmdDataOffset_InClient;
            int nTag = reader.ReadInt32(ref nOffset);
            int nCountTotal = reader.ReadInt32(ref nOffset);
            int nPackageID = reader.ReadInt32(ref nOffset);
            int nPkgBakCount = reader.ReadInt32(ref nOffset);
            int nResult = reader.ReadInt32(ref nOffset);
            int nFileSaveCount = reader.ReadInt32(ref nOffset);
            int nClientTag = reader.ReadInt32(ref nOffset);

            LogDebug("Received ProgressState Package: " + nPackageID + " of " + nCountTotal);
            if (dev.SendProgressStateCallback != null)
            {
                dev.SendProgressStateCallback(dev, m_ProcessID, nCountTotal, nPackageID);
            }

        }

        /// <summary>
        /// 回复失败，让发送端中止发送
        /// </summary>
        /// <param name="dev"></param>
        public void ReplayFailedInClient(TClientDevice dev)
        {
            TBufferWriter writer = new TBufferWriter(16);
            int offset = 0;
            offset += writer.WriteInt32(offset, 0);

            this.SendRequestInClient(dev, writer.GetActualBuffer());
        }

    }



}
