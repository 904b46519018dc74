/*
 * Defines the common base for protocol handlers. Each instance holds a request and a reply command
 * header, derives integer lookup keys from their first two bytes, and sends requests through a
 * TClientDevice. Subclasses decode replies in HandleCmdReplyInClient, and TProcessDictionary
 * registers instances under both keys and routes incoming commands to them.
 */
namespace RENRITIA.JALLAZO.Extends
{
    public abstract class TProcessBase
    {

        TApplicationJALLAZO m_App = null;

        protected byte[] m_Cmd_Request = null;
        protected byte[] m_Cmd_Reply = null;
        protected bool m_NeedReply = false;

        bool m_IsServerOrClient = false;

        /// <summary>
        /// Both offsets are set to 0 and are only assigned in the constructor, so reply data is
        /// read from the first byte of the command array.
        /// </summary>
        int m_CmdDataOffset_InClient = 0;
        int m_CmdDataOffset_InServer = 0;

        protected string m_ProcessName = "";
        bool m_UserCancel = false;

        public const int C_Table_String_Len = 50; 
        public const int C_Table_Desc_Len = 100;

        public const int C_Max_Dir_Len = 250;
        public const int C_Max_File_Len =250;

        public const byte C_Reply_Status_OK = 1;
        public const byte C_Reply_Status_Error = 0; // 失败了

        internal TProcessBase(TApplicationJALLAZO oApp, byte[] arrCmd_Request, byte[] arrCmd_Reply, string sProcessName)
        {
            m_App = oApp;

            m_Cmd_Request = arrCmd_Request;
            m_Cmd_Reply = arrCmd_Reply;
            m_CmdDataOffset_InClient = 0;
            m_CmdDataOffset_InServer = 0;
            m_ProcessName = sProcessName;
        }

        public TApplicationJALLAZO App { get { return m_App; } }
        public int CmdDataOffset_InClient { get { return m_CmdDataOffset_InClient; } }
        public int CmdDataOffset_InServer { get { return m_CmdDataOffset_InServer; } }

        public void MySleep(int nMiniSecond)
        {
            System.Threading.Thread.Sleep(nMiniSecond);
        }

        public byte[] Cmd_Request { get { return m_Cmd_Request; } }
        public byte[] Cmd_Reply { get { return m_Cmd_Reply; } }

        public bool IsServerOrClient { get { return m_IsServerOrClient; } }
        /// <summary>
        /// The key is the first byte times 10000 plus the second byte, e.g. header {3, 7} gives
        /// 30007. Because the second byte is below 256, distinct two-byte headers never collide.
        /// Headers must have at least two bytes.
        /// </summary>
        public int CmdKey_Request { get { return (int)(m_Cmd_Request[0] * 10000 + m_Cmd_Request[1]); } }
        public int CmdKey_Reply { get { return (int)(m_Cmd_Reply[0] * 10000 + m_Cmd_Reply[1]); } }


        public static int GetCmdKey(byte[] CmdHead)
        {
            return CmdHead[0] * 10000 + CmdHead[1];
        }

        // 接口定义
        public void LogText(string sLog)
        {
            // Debug.Print is compiled in only for DEBUG builds, so all three log methods produce
            // no output in release builds.
            System.Diagnostics.Debug.Print(sLog);
        }
        public void LogToScreen(string sText)
        {
            System.Diagnostics.Debug.Print(sText);
        }
        public void LogDebug(string sLog)
        {
            System.Diagnostics.Debug.Print(sLog);
        }


        /// <summary>
        /// 在客户端发送命令
        /// </summary>
        /// <param name="dev">客户端</param>
        /// <param name="cmd">命令参数，不包括命令头，有的命令可以为null</param>
        /// <returns>发送命令的返回值</returns>
        public virtual int SendRequestInClient(TClientDevice dev, byte[] cmd = null)
        {
            LogText("--> tcp send " + GetProcessName() + "_Request to " + dev.RemoteEndPoint?.ToString() + " ID(" + dev.ClientID.ToString() + ")");
            return dev.SendCmd(this.Cmd_Request, cmd);
        }

        /// <summary>
        /// 在客户端发送命令
        /// </summary>
        /// <param name="dev"></param>
        public virtual void SendRequestInClient(TClientDevice dev)
        {
            // A call written as SendRequestInClient(dev) picks this overload over the one with the
            // optional parameter, and it forwards a null payload.
            this.SendRequestInClient(dev, null);
        }
        public virtual string GetProcessName()
        {
            return m_ProcessName;
        }

        public virtual bool NeedLongTime { get { return false; } }

        public abstract void HandleCmdReplyInClient(TClientDevice dev, byte[] cmd);

        /* 一些外部的Timer消息处理类需要查找其它类进行数据处理，需要如下函数 */

        public TProcessBase FindProcess(MyProcessID eProcessID)
        {
            // Lets one handler reach another by its process ID through the application's
            // ProcessDict.
            return m_App.ProcessDict.FindProcess(eProcessID);
        }

        /// <summary>
        /// TP_SendProgressState checks this flag on each progress reply to stop the transfer.
        /// </summary>
        public bool UserCancel { get { return m_UserCancel; } set { m_UserCancel = value; } }
    }
}
