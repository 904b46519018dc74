/*
 * Wraps one connected CClient for the protocol handlers. Commands go out through SendCmd to the
 * client's CmdSender, and ID, endpoint and closed state are read straight from the client. The
 * public callback fields let the application receive replies that the TProcess classes decode.
 */
using System;

using System.Net.Sockets;
using System.Net;
using JALLAZO.Net.Cmd;
namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 客户端DM8500和服务器之间通讯接口
    /// </summary>
    public class TClientDevice
    {
        CClient m_Client = null;
        public delegateCommonReply CommonReplyCallback = null;
        public delegateMpdItemListReply ListDirsReplyCallback = null;
        public delegateMpdItemListReply ListFilesReplyCallback = null;
        public delegateMinDataReply MinDataReplyCallback = null;
        public delegateMinDataReply SendProgressStateCallback = null;

        /// <summary>
        /// Tag of the last min-data package the server acknowledged. It starts at -1, and
        /// TP_SendMinDataToServer sets it to its invalid-tag marker on each send and to the tag
        /// from each reply.
        /// </summary>
        public int PushingTag = -1;

        TPullingFileInfo m_PullingFileInfo = null;
        public byte LogLevel = 0;
        public DateTime DeviceDateTime = DateTime.Now;

        public TClientDevice(CClient oClient)
        {
            m_Client = oClient;
        }

        public CClient Client { get { return m_Client; } }

        public int SendCmd(byte[] cmdID, byte[] data)
        {
            return m_Client.CmdSender.SendCmd(cmdID, data);
        }
        public short ClientID { get { return this.m_Client.ClientID; } }
        public EndPoint RemoteEndPoint { get { return this.m_Client.RemoteEndPoint; } }
        public bool Closed { get { return this.m_Client.TcpClosed; } }

        /// <summary>
        /// The object is created on first access, and the same instance is returned afterwards.
        /// </summary>
        public TPullingFileInfo PullingFileInfo { get{
            if (this.m_PullingFileInfo == null)
                this.m_PullingFileInfo = new TPullingFileInfo();
            return this.m_PullingFileInfo;
        } }
    }
}
