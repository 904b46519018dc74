/*
 * Keeps the registry of protocol handlers, keyed by the integer form of their two-byte command
 * headers. LoadAllProcesses builds one instance of each handler and registers it under both its
 * request key and its reply key, so an incoming command of either kind reaches the same object.
 * Lookups go by raw header bytes or by MyProcessID, which is first mapped to the handler's request
 * header. Lookups return nothing until the registry is loaded.
 */
using System.Collections.Generic;
using JALLAZO.Net.Cmd;

namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 保存所有协议
    /// </summary>
    public class TProcessDictionary
    {
        TApplicationJALLAZO m_App;

        /// <summary>
        /// The key is TProcessBase.GetCmdKey of a header, and one handler appears under two keys.
        /// </summary>
        Dictionary<int, TProcessBase> m_Dict = new Dictionary<int,TProcessBase>();
        public TProcessDictionary(TApplicationJALLAZO oApp)
        {
            m_App = oApp;
        }

        public TApplicationJALLAZO App { get { return m_App; } }



        /// <summary>
        /// 根据CmdID查找对象
        /// </summary>
        /// <param name="CmdHead">cmd第一个包</param>
        /// <returns></returns>
        public TProcessBase FindProcess(byte[] CmdHead)
        {
            // CmdHead needs at least two bytes; any further bytes do not affect the key.
            int nCmdKey = TProcessBase.GetCmdKey(CmdHead);

            if (m_Dict.ContainsKey(nCmdKey))
                return m_Dict[nCmdKey];
            else
                return null;

        }
        /// <summary>
        /// 根据类型查找对象
        /// </summary>
        /// <param name="eProcessID"></param>
        /// <returns></returns>
        public TProcessBase FindProcess(MyProcessID eProcessID)
        {
            // Each ID maps to the request header of its handler, which finds the same object that
            // replies are routed to. IDs without a case, such as UnKnown, give null, as does a
            // mapped ID whose handler is not loaded.
            switch (eProcessID)
            {
                // 工作文件
                case MyProcessID.SendMinDataToClient:
                    return FindProcess(CmdList.CMD_SendMinDataToClient);
                case MyProcessID.SendMinDataToServer:
                    return FindProcess(CmdList.CMD_SendMinDataToServer_Request);

                // DIR, 创建，改名，删，信息，列出dirs
                case MyProcessID.CreateDir:
                    return FindProcess(CmdList.CMD_CreateDir_Request);
                case MyProcessID.RenameDir:
                    return FindProcess(CmdList.CMD_RenameDir_Request);
                case MyProcessID.DelDir:
                    return FindProcess(CmdList.CMD_DelDir_Request);
                case MyProcessID.DirInfo:
                    return FindProcess(CmdList.CMD_DirInfo_Request);
                case MyProcessID.ListDirs:
                    return FindProcess(CmdList.CMD_ListDirs_Request);

                // Dir - Pull,PushCopy，改名，删，信息，列出Files
                case MyProcessID.PullFile:
                    return FindProcess(CmdList.CMD_PullFile_Request);
                case MyProcessID.PushFile:
                    return FindProcess(CmdList.CMD_PushFile_Request);
                case MyProcessID.RenameFile:
                    return FindProcess(CmdList.CMD_RenameFile_Request);
                case MyProcessID.DelFile:
                    return FindProcess(CmdList.CMD_DelFile_Request);
                case MyProcessID.FileInfo:
                    return FindProcess(CmdList.CMD_FileInfo_Request);
                case MyProcessID.ListFiles:
                    return FindProcess(CmdList.CMD_ListFiles_Request);
                case MyProcessID.CopyFile:
                    return FindProcess(CmdList.CMD_CopyFile_Request);
                case MyProcessID.SendProgressState:
                    return FindProcess(CmdList.CMD_SendProgressState_Request);
                case MyProcessID.SetDateTime:
                    return FindProcess(CmdList.CMD_SetDateTime);
                case MyProcessID.GetDeviceInfoExtend:
                    return FindProcess(CmdList.CMD_GetDeviceInfoExtend);

                default:
                    return null;

            }
        }

        public void AddProcess(int nCmdKey, TProcessBase oProcess)
        {
            // Duplicate keys are ignored, so the first handler registered under a key keeps it. If
            // two handlers shared a header, the later one would be found only by its other key.
            if (!m_Dict.ContainsKey(nCmdKey))
                m_Dict.Add(nCmdKey, oProcess);
        }
        
        /// <summary>
        /// 清空所有
        /// </summary>
        public void Clear()
        {
            m_Dict.Clear();
        }

        public bool ContainsKey(byte[] CmdHead)
        {
            int nCmdKey = TProcessBase.GetCmdKey(CmdHead);
            return m_Dict.ContainsKey(nCmdKey);
        }

        public bool ContainsKey(int nCmdKey)
        {
            return m_Dict.ContainsKey(nCmdKey);
        }
        /// <summary>
        /// 设置ProcessID
        /// </summary>
        /// <param name="oProcess"></param>
        protected virtual void SetProcessProperty(TProcessBase oProcess)
        {
        }
        private void InnerAddProcess(TProcessBase oProcess)
        {
            // Subclasses can override SetProcessProperty to configure each handler before it is
            // stored; the base version does nothing.
            this.SetProcessProperty(oProcess);

            // Registering under the reply key as well lets an incoming reply header find this
            // handler.
            this.AddProcess(oProcess.CmdKey_Request, oProcess);
            this.AddProcess(oProcess.CmdKey_Reply, oProcess);
        }
        public void LoadAllProcesses()
        {
            // Clearing first makes a repeated load replace the registry rather than skip every key
            // already present.
            m_Dict.Clear();
            InnerAddProcess(new TP_CreateDir(m_App));
            InnerAddProcess(new TP_RenameDir(m_App));
            InnerAddProcess(new TP_DelDir(m_App));
            InnerAddProcess(new TP_DirInfo(m_App));
            InnerAddProcess(new TP_ListDirs(m_App));
            InnerAddProcess(new TP_PullFile(m_App));
            InnerAddProcess(new TP_PushFile(m_App));
            InnerAddProcess(new TP_RenameFile(m_App));
            InnerAddProcess(new TP_DelFile(m_App));
            InnerAddProcess(new TP_FileInfo(m_App));
            InnerAddProcess(new TP_ListFiles(m_App));
            InnerAddProcess(new TP_SendMinDataToClient(m_App));
            InnerAddProcess(new TP_SendMinDataToServer(m_App));
            InnerAddProcess(new TP_CopyFile(m_App));
            InnerAddProcess(new TP_SendProgressState(m_App));
            InnerAddProcess(new TP_SetDateTime(m_App));
            InnerAddProcess(new TP_GetDeviceInfoExtend(m_App));

        }

        /// <summary>
        /// This counts keys, not handlers: a handler with distinct request and reply keys counts
        /// twice, so 17 loaded handlers give up to 34.
        /// </summary>
        public int Count { get { return m_Dict.Count; } }
    }
}
