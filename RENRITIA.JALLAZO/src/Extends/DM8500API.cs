using System;
using JALLAZO.Net.Cmd;
using DMModuleLib.DataAccess;
using DMModuleLib.DataAccess.DesignFiles;

namespace RENRITIA.JALLAZO.Extends
{
    #region  file relationship

    public class TP_CopyFile : TProcessComm
    {


        public TP_CopyFile(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                 MyProcessID.CopyFile,
                                                                                                 CmdList.CMD_CopyFile_Request,
                                                                                                 CmdList.CMD_CopyFile_Reply,
                                                                                                 "CopyFile")
        {
        }

        #region "Send"

        public int Send_CopyFile( TClientDevice dev,
                                                          string sSourFile,
                                                          string sDestName,
                                                          byte bCopyOrCut)
        {
            UserCancel = false;

            TBufferWriter oBufferWriter = new TBufferWriter(500);

            Int32 offset = 0;
            offset += oBufferWriter.WriteFixedString(offset, sSourFile, 250);
            offset += oBufferWriter.WriteFixedString(offset, sDestName, 250);
            offset += oBufferWriter.WriteByte(offset, bCopyOrCut);

            return SendRequestInClient(dev, oBufferWriter.GetBuffer());
        }

        #endregion "Send"

        #region HandleCmdReply

        public override void HandleCmdReplyInClient(TClientDevice dev, Byte[] cmd)
        {
            base.HandleCmdReplyInClient(dev, cmd);
        }


        #endregion "HandleCmdReply"





    }

    #endregion

    #region "Directory"

    public class TP_CreateDir : TProcessComm
    {


        public TP_CreateDir(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                 MyProcessID.CreateDir,
                                                                                                 CmdList.CMD_CreateDir_Request,
                                                                                                 CmdList.CMD_CreateDir_Reply,
                                                                                                 "CreateDir")
        {
        }

        #region "Send"

        public int Send_CreateDir( TClientDevice dev,
                                                          string sDirName)
        {

            TBufferWriter oBufferWriter = new TBufferWriter(250);

            Int32 offset = 0;
            offset += oBufferWriter.WriteFixedString(offset, sDirName, 250);

            return SendRequestInClient(dev, oBufferWriter.GetBuffer());
        }

        #endregion "Send"

        #region "HandleCmdReply"

        #endregion "HandleCmdReply"
    }

    public class TP_RenameDir : TProcessComm
    {
        public TP_RenameDir(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                 MyProcessID.RenameDir,
                                                                                                 CmdList.CMD_RenameDir_Request,
                                                                                                 CmdList.CMD_RenameDir_Reply,
                                                                                                 "RenameDir")
        {
        }

        #region "Send"

        public int Send_RenameDir( TClientDevice dev,
                                                          string sOldDirName,
                                                          string sNewDirName)
        {
            TBufferWriter oBufferWriter = new TBufferWriter(500);

            Int32 offset = 0;
            offset += oBufferWriter.WriteFixedString(offset, sOldDirName, 250);
            offset += oBufferWriter.WriteFixedString(offset, sNewDirName, 250);

            return SendRequestInClient(dev, oBufferWriter.GetBuffer());
        }

        #endregion "Send"

        #region "HandleCmdReply"

        #endregion "HandleCmdReply"
    }

    public class TP_DelDir : TProcessComm
    {
        public TP_DelDir(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                 MyProcessID.DelDir,
                                                                                                 CmdList.CMD_DelDir_Request,
                                                                                                 CmdList.CMD_DelDir_Reply,
                                                                                                 "DelDir")
        {
        }

        #region "Send"

        public int Send_DelDir( TClientDevice dev,
                                                          string sDirName)
        {

            TBufferWriter oBufferWriter = new TBufferWriter(250);

            Int32 offset = 0;
            offset += oBufferWriter.WriteFixedString(offset, sDirName, 250);
            return SendRequestInClient(dev, oBufferWriter.GetBuffer());
        }


        #endregion "Send"

        #region "HandleCmdReply"

        #endregion "HandleCmdReply"
    }

    public class TP_DirInfo : TProcessComm
    {
        public TP_DirInfo(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                 MyProcessID.DirInfo,
                                                                                                 CmdList.CMD_DirInfo_Request,
                                                                                                 CmdList.CMD_DirInfo_Reply, "DirInfo")
        {
        }

        #region "Send"
        public int Send_DirInfo( TClientDevice dev,
                                                          string sDirName)
        {
            TBufferWriter oBufferWriter = new TBufferWriter(250);

            Int32 offset = 0;
            offset += oBufferWriter.WriteFixedString(offset, sDirName, 250);

            return SendRequestInClient(dev, oBufferWriter.GetBuffer());
        }


        #endregion "Send"

        #region "HandleCmdReply"

        #endregion "HandleCmdReply"

    }

    public class TP_ListDirs : TProcessComm
    {
        public TP_ListDirs(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                 MyProcessID.ListDirs,
                                                                                                 CmdList.CMD_ListDirs_Request,
                                                                                                 CmdList.CMD_ListDirs_Reply, "ListDirs")
        {
        }

        #region "Send"
        public int Send_ListDirs( TClientDevice dev,
                                                          string sParentDir)
        {

            TBufferWriter oBufferWriter = new TBufferWriter(250);

            Int32 offset = 0;
            offset += oBufferWriter.WriteFixedString(offset, sParentDir, 250);

            return SendRequestInClient(dev, oBufferWriter.GetBuffer());
        }

        #endregion "Send"

        #region "HandleCmdReply"

        public override void HandleCmdReplyInClient(TClientDevice dev, Byte[] cmd)
        {

            int nDataOffset = CmdDataOffset_InClient;
            int nDataLength = cmd.Length - nDataOffset;



            LogText("<-- tcp recv " + GetProcessName() + "_Reply (" + nDataLength.ToString() + ") from " + (dev.RemoteEndPoint == null ? "" : (dev.RemoteEndPoint.ToString())) +
                            " ID(" + dev.ClientID.ToString() + ")");

            TBufferReaderExtend oBufferReader = new TBufferReaderExtend(cmd);
            byte byteResult = 0;
            string sResultText = "";

            if (nDataLength >= 100)
            {
                byteResult = oBufferReader.ReadByte(ref nDataOffset);
                sResultText = oBufferReader.ReadFixedString(ref nDataOffset, 100);
            }

            int nDirCount = oBufferReader.ReadInt32(ref nDataOffset);

            TBuffer txBuffer = new TBuffer(cmd);

            TMpdItemBindingLists oMpdItemLists = TMpdItemBindingList.ParseBufferIntoMpdItemss(txBuffer, null, nDataOffset);

            //let application window know of the change


            if (dev.ListDirsReplyCallback != null)
            {
                dev.ListDirsReplyCallback(dev, m_ProcessID, (MyReplyStatus)byteResult, sResultText, oMpdItemLists);
            }
        }



        #endregion "HandleCmdReply"
    }






    public class TP_RenameFile : TProcessComm
    {
        public TP_RenameFile(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                 MyProcessID.RenameFile,
                                                                                                 CmdList.CMD_RenameFile_Request,
                                                                                                 CmdList.CMD_RenameFile_Reply, "RenameFile")
        {
        }

        #region "Send"

        public int Send_RenameFile( TClientDevice dev,
                                                          string sOldFileName, 
                                                          string sNewFileName)
        {
            TBufferWriter oBufferWriter = new TBufferWriter(500);

            Int32 offset = 0;
            offset += oBufferWriter.WriteFixedString(offset, sOldFileName, 250);
            offset += oBufferWriter.WriteFixedString(offset, sNewFileName, 250);

            return SendRequestInClient(dev, oBufferWriter.GetBuffer());
        }


        #endregion "Send"

        #region "HandleCmdReply"


        #endregion "HandleCmdReply"
    }

    public class TP_DelFile : TProcessComm
    {
        public TP_DelFile(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                 MyProcessID.DelFile,
                                                                                                 CmdList.CMD_DelFile_Request,
                                                                                                 CmdList.CMD_DelFile_Reply, "DelFile")
        {
        }

        #region "Send"

        public int Send_DelFile( TClientDevice dev,
                                                          string sFileName)
        {
            TBufferWriter oBufferWriter = new TBufferWriter(250);

            Int32 offset = 0;
            offset += oBufferWriter.WriteFixedString(offset, sFileName, 250);

            return SendRequestInClient(dev, oBufferWriter.GetBuffer());
        }


        #endregion "Send"

        #region "HandleCmdReply"


        #endregion "HandleCmdReply"
    }



    public class TP_FileInfo : TProcessComm
    {
        public TP_FileInfo(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                 MyProcessID.FileInfo,
                                                                                                 CmdList.CMD_FileInfo_Request,
                                                                                                 CmdList.CMD_FileInfo_Reply, "FileInfo")
        {
        }

        #region "Send"

        public int Send_FileInfo( TClientDevice dev,
                                                          string sFileName)
        {

            TBufferWriter oBufferWriter = new TBufferWriter(250);

            Int32 offset = 0;
            offset += oBufferWriter.WriteFixedString(offset, sFileName, 250);

            return SendRequestInClient(dev, oBufferWriter.GetBuffer());
        }


        #endregion "Send"

        #region "HandleCmdReply"


        #endregion "HandleCmdReply"
    }

    public class TP_ListFiles : TProcessComm
    {
        public TP_ListFiles(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                 MyProcessID.ListFiles,
                                                                                                 CmdList.CMD_ListFiles_Request,
                                                                                                 CmdList.CMD_ListFiles_Reply, "ListFiles")
        {
        }

        #region "Send"

        public int Send_ListFiles( TClientDevice dev,
                                                          string sParentFile)
        {

            TBufferWriter oBufferWriter = new TBufferWriter(250);

            Int32 offset = 0;
            offset += oBufferWriter.WriteFixedString(offset, sParentFile, 250);

            return SendRequestInClient(dev, oBufferWriter.GetBuffer());
        }
        #endregion "Send"

        #region "HandleCmdReply"

        public override void HandleCmdReplyInClient(TClientDevice dev, Byte[] cmd)
        {
            int nDataOffset = CmdDataOffset_InClient;
            int nDataLength = cmd.Length - nDataOffset;



            LogText("<-- tcp recv " + GetProcessName() + "_Reply (" + nDataLength.ToString() + ") from " + (dev.RemoteEndPoint == null ? "" : (dev.RemoteEndPoint.ToString())) +
                " ID(" + dev.ClientID.ToString() + ")");

            TBufferReaderExtend oBufferReader = new TBufferReaderExtend(cmd);
            byte byteResult = 0;
            string sResultText = "";

            if (nDataLength >= 100)
            {
                byteResult = oBufferReader.ReadByte(ref nDataOffset);
                sResultText = oBufferReader.ReadFixedString(ref nDataOffset, 100);
            }

            int nFileCount = oBufferReader.ReadInt32(ref nDataOffset);

            TBuffer txBuffer = new TBuffer(cmd);

            TMpdItemBindingLists oMpdItemLists = TMpdItemBindingList.ParseBufferIntoMpdItemss(txBuffer, null, nDataOffset);

            //let application window know of the change


            if (dev.ListFilesReplyCallback != null)
            {
                dev.ListFilesReplyCallback(dev, m_ProcessID, (MyReplyStatus)byteResult, sResultText, oMpdItemLists);
            }
        }



        #endregion "HandleCmdReply"
    }

    public class TP_PullFile : TProcessComm
    {

        public TP_PullFile(TApplicationJALLAZO oApp) : base(oApp,
                                                                                            MyProcessID.PullFile,
                                                                                            CmdList.CMD_PullFile_Request,
                                                                                            CmdList.CMD_PullFile_Reply, "PullFile")
        {
        }

        #region "Send"

        public int Send_PullFile( TClientDevice dev,
                                                        string sSaveAsPath,
                                                        string sDirName,
                                                        TMpdFile oPushFile)
        {
            UserCancel = false;

            dev.PullingFileInfo.OpenFileForWrite(sSaveAsPath, sDirName, oPushFile.FileTitle);

            TBufferWriter oBufferWriter = new TBufferWriter(500);

            Int32 offset = 0;
            offset += oBufferWriter.WriteFixedString(offset, sDirName, 250);
            offset += oBufferWriter.WriteFixedString(offset, oPushFile.FileTitle, 250);
            return SendRequestInClient(dev, oBufferWriter.GetBuffer());
        }

        #endregion "Send"

        #region "HandleCmdReply"

        public override void HandleCmdReplyInClient(TClientDevice dev, Byte[] cmd)
        {
            dev.PullingFileInfo.CloseFile();

            base.HandleCmdReplyInClient(dev, cmd);
        }



        #endregion "HandleCmdReply"





    }

    public class TP_PushFile : TProcessComm
    {
        protected const int C_MinData_Size = 1048576; // =1024* 1024 = 1M, 每个数据包的大小。
        protected const int C_InvalidTag = -9999;
        protected const int C_RefruseTag = 0;
        private TPushOption m_PushOption = new TPushOption();
        private TP_SendMinDataToServer m_SendMinDataToServer = null;
        protected enum MyPushType : byte
        {
            WholePush = 0,
            MinDataPush = 1
        }

        protected class TPushOption
        {
            public TMpdFile PushFile;

            public int WholeCount = 0;
            public int LoopCount = 0;
            public int Remain = 0;
            public int MinDataSize = 0;
            public int PackageID = 0;
            public System.IO.FileStream Streasm = null;
            public System.IO.BinaryReader BinReader = null;
            public string FileName = "";

            public void CloseFile()
            {
                if (BinReader != null)
                {
                    BinReader.Close();
                    BinReader.Dispose();
                    BinReader = null;
                }
                if (Streasm != null)
                {
                    Streasm.Close();
                    Streasm.Dispose();
                    Streasm = null;
                }
            }

            public bool FileIsOpened
            {
                get
                {
                    return ((BinReader != null) && (Streasm != null));
                }
            }
        }

        public TP_PushFile(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                MyProcessID.PushFile,
                                                                                                CmdList.CMD_PushFile_Request,
                                                                                                CmdList.CMD_PushFile_Reply, "PushFile")
        {
        }
        public string GuidToString()
        {
            return Guid.NewGuid().ToString();
        }


        #region "Send"

        public int Send_PushFile( TClientDevice dev,
                                                        string sDirName,
                                                        TMpdFile oPushFile,
                                                        int nFilesCount,
                                                        int nCurIndex)
        {
            UserCancel = false;

            TBufferWriter oBufferWriter = new TBufferWriter(500);

            oPushFile.RefreshFileInfo();

            MyPushType oType = MyPushType.MinDataPush;

            Int32 offset = 0;
            offset += oBufferWriter.WriteByte(offset, (byte)oType);// 1 byes
            offset += oBufferWriter.WriteFixedString(offset, sDirName, 250);   // 250
            offset += oBufferWriter.WriteFixedString(offset, oPushFile.FileTitle, 250);   // 250

            #region open file

            if (m_PushOption != null) m_PushOption.CloseFile();

            m_PushOption = new TPushOption();
            m_PushOption.PushFile = oPushFile;

            #endregion open file

            Int32 requestId = 0;

            if (oType == MyPushType.WholePush)
            {
                TBuffer oFileBuffer = LoadFromFile(oPushFile.FullFileName);

                //update length
                offset += oBufferWriter.WriteInt64(offset, (long)oFileBuffer.BufferSize);   //8  byes
                offset += oBufferWriter.WriteInt32(offset, nFilesCount);
                offset += oBufferWriter.WriteInt32(offset, nCurIndex);
                //update data
                offset += oBufferWriter.WriteBytes(offset, oFileBuffer.GetBuffer());   // n bytes

                requestId = SendRequestInClient(dev, oBufferWriter.GetBuffer());
            }
            else
            {
                offset += oBufferWriter.WriteInt64(offset, oPushFile.FileSizeLong);   //8  byes
                offset += oBufferWriter.WriteInt32(offset, nFilesCount);
                offset += oBufferWriter.WriteInt32(offset, nCurIndex);
                requestId = SendRequestInClient(dev, oBufferWriter.GetBuffer());


            }

            return requestId;
        }
        protected bool Send_FirstMinData(TP_SendMinDataToServer oSendMinDataToServer,
                                                                    TClientDevice dev,
                                                                    TMpdFile oPushFile)
        {
            if (oSendMinDataToServer == null || oPushFile == null) return false;

            oSendMinDataToServer.SendMinDataToServerReply = new delegateSendMinDataToServerReply(OnSendMinDataToServerReply);

            LogDebug("--------->Pushing file : " + oPushFile.FileTitle);
            bool bResult = true;


            try
            {
                {
                    #region open file

                    m_PushOption.CloseFile();

                    long nFileSize = oPushFile.FileSizeLong;


                    if (nFileSize <= 0)
                    {
                        return false; // Empty file
                    }

                    System.IO.FileStream oFilestream = new System.IO.FileStream(oPushFile.FullFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                    System.IO.BinaryReader oBinReader = new System.IO.BinaryReader(oFilestream);
                    m_PushOption.Streasm = oFilestream;
                    m_PushOption.BinReader = oBinReader;

                    m_PushOption.FileName = oPushFile.FileTitle;

                    nFileSize = oBinReader.BaseStream.Length;
                    int nWholecount = (int)(nFileSize / C_MinData_Size);
                    int nRemain = (int)(nFileSize - (nWholecount * C_MinData_Size));
                    int nLoopCount = nWholecount;
                    if (nRemain > 0) nLoopCount++;

                    m_PushOption.WholeCount = nWholecount;
                    m_PushOption.LoopCount = nLoopCount;
                    m_PushOption.MinDataSize = C_MinData_Size;
                    m_PushOption.Remain = nRemain;
                    m_PushOption.PackageID = 0;


                    TMinData oFirstData = null;

                    oSendMinDataToServer.ResetTag();

                    if (0 < m_PushOption.WholeCount)
                    {
                        byte[] arrBytesInfo = m_PushOption.BinReader.ReadBytes(C_MinData_Size);
                        oFirstData = new TMinData(0, arrBytesInfo);

                    }
                    else if (0 < m_PushOption.LoopCount)
                    {
                        byte[] arrBytesInfo = m_PushOption.BinReader.ReadBytes(m_PushOption.Remain);
                        oFirstData = new TMinData(0, arrBytesInfo);
                    }


                    if (oFirstData != null)
                    {
                        m_PushOption.PackageID = 0;

                        dev.PushingTag = C_InvalidTag;

                        oFirstData.Tag = oSendMinDataToServer.SendMinDataInClient(dev, nLoopCount, 0, oFirstData.Buffer);
                    }
                    #endregion open file
                }
                
                
                LogDebug("Send package : " + m_PushOption.PackageID.ToString());
            }
            catch (Exception ex)
            {
                bResult = false;

                LogText("Send_FirstMinData: " + ex.Message);
                RaiseCommonReplyFailed(dev);
            }

            return bResult;
        }


        protected bool Send_NextMinData(TP_SendMinDataToServer oSendMinDataToServer, TClientDevice dev)
        {
            if (oSendMinDataToServer == null) return false;
            if (!m_PushOption.FileIsOpened) return false;

            if (UserCancel) return false;

            oSendMinDataToServer.SendMinDataToServerReply = new delegateSendMinDataToServerReply(OnSendMinDataToServerReply);

            TMinData oReplyData = null;

            int nNextpackageId = m_PushOption.PackageID + 1;
            if (nNextpackageId < m_PushOption.WholeCount)
            {
                byte[] arrBytesInfo = m_PushOption.BinReader.ReadBytes(C_MinData_Size);
                oReplyData = new TMinData(nNextpackageId, arrBytesInfo);
            }
            else if (nNextpackageId < m_PushOption.LoopCount)
            {
                byte[] arrBytesInfo = m_PushOption.BinReader.ReadBytes(m_PushOption.Remain);
                oReplyData = new TMinData(nNextpackageId, arrBytesInfo);

                m_PushOption.CloseFile();
            }
            else
            {
                m_PushOption.CloseFile();
            }

            if (oReplyData != null)
            {
                m_PushOption.PackageID = nNextpackageId;
                oReplyData.Tag = oSendMinDataToServer.SendMinDataInClient(dev, m_PushOption.LoopCount, nNextpackageId, oReplyData.Buffer);
            }

            LogDebug("Send package : " + m_PushOption.PackageID.ToString());
            return true;
        }

        private void OnSendMinDataToServerReply(TClientDevice dev,
                                                                        int nPushingTag,
                                                                        int nTotalPackageCount,
                                                                        int nPackageID,
                                                                        bool bIsLast)
        {
            if (nPushingTag <= 0)
            {
                LogDebug("--------->Push file failed : " + m_PushOption.FileName);

                RaiseCommonReplyFailed(dev);
            }
            else
            {
                if (dev.MinDataReplyCallback != null)
                {
                    dev.MinDataReplyCallback(dev, m_ProcessID, nTotalPackageCount, nPackageID);
                }

                if (bIsLast)
                {
                    LogDebug("--------->Push file OK : " + m_PushOption.FileName);
                    RaiseCommonReplySuccess(dev);
                }
                else
                {
                    m_PushOption.PackageID = nPackageID;

                    if (m_SendMinDataToServer == null)
                    {
                        TProcessBase pb = FindProcess(MyProcessID.SendMinDataToServer);
                        m_SendMinDataToServer = (TP_SendMinDataToServer)pb;
                    }

                    Send_NextMinData(m_SendMinDataToServer, dev);
                }

            }
        }

        private void RaiseCommonReplySuccess(TClientDevice dev)
        {
            MyReplyStatus byReplyResult = MyReplyStatus.Success;
            string sResultText = "";
            int nResultTotal = 0;
            m_PushOption.CloseFile();
            if (dev.CommonReplyCallback != null)
            {
                dev.CommonReplyCallback(dev, m_ProcessID, byReplyResult, sResultText, nResultTotal);
            }
        }

        private void RaiseCommonReplyFailed(TClientDevice dev)
        {
            MyReplyStatus byReplyResult = MyReplyStatus.Failed;
            string sResultText = "";
            int nResultTotal = 0;

            m_PushOption.CloseFile();

            if (dev.CommonReplyCallback != null)
            {
                dev.CommonReplyCallback(dev, m_ProcessID, byReplyResult, sResultText, nResultTotal);
            }
        }





        protected TBuffer LoadFromFile(string sFileName)
        {
            TBuffer oResult = null;

            if (String.IsNullOrEmpty(sFileName)) return oResult;
            if (!System.IO.File.Exists(sFileName)) return oResult;

            try
            {
                try
                {

                    byte[] bytesRead = System.IO.File.ReadAllBytes(sFileName);

                    oResult = new TBuffer(bytesRead);
                }
                catch (Exception) { }
            }
            finally
            {
            }

            return oResult;
        }

        #endregion "Send"


        #region "HandleCmdReply"

        public override void HandleCmdReplyInClient(TClientDevice dev, Byte[] cmd)
        {
            int nDataOffset = CmdDataOffset_InClient;
            int nDataLength = cmd.Length - nDataOffset;



            LogText("<-- tcp recv " + GetProcessName() + "_Reply (" + nDataLength.ToString() + ") from " + (dev.RemoteEndPoint == null ? "" : (dev.RemoteEndPoint.ToString())) +
                " ID(" + dev.ClientID.ToString() + ")");

            TBufferReader oBufferReader = new TBufferReader(cmd);
            byte byteResult = 0;
            string sResultText = "";
            int nResultTotal = 0;
            if (nDataLength >= 1)
            {
                byteResult = oBufferReader.ReadByte(nDataOffset);
                nDataOffset += 1;
            }
            if (nDataLength >= 100)
            {
                sResultText = oBufferReader.ReadFixedString(ref nDataOffset, 100);
                nResultTotal = oBufferReader.ReadInt32(nDataOffset);
                nDataOffset += 4;
            }

            MyReplyStatus replyStatus = (MyReplyStatus)byteResult;

            if (replyStatus == MyReplyStatus.Continue)
            {
                m_SendMinDataToServer = (TP_SendMinDataToServer)FindProcess(MyProcessID.SendMinDataToServer);

                Send_FirstMinData(m_SendMinDataToServer, dev, m_PushOption.PushFile);
            }
            else
            {
                if (dev.CommonReplyCallback != null)
                {
                    dev.CommonReplyCallback(dev, m_ProcessID, (MyReplyStatus)byteResult, sResultText, nResultTotal);
                }
            }
        }



        #endregion "HandleCmdReply"
    }

    public class TP_GetDeviceInfoExtend : TProcessComm
    {
        public TP_GetDeviceInfoExtend(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                 MyProcessID.GetDeviceInfoExtend,
                                                                                                 CmdList.CMD_GetDeviceInfoExtend,
                                                                                                 CmdList.CMD_GetDeviceInfoExtend_Reply,
                                                                                                 "GetDeviceInfoExtend")
        {
        }



        #region "HandleCmdReply"

        public override void HandleCmdReplyInClient(TClientDevice dev, Byte[] cmd)
        {

            int nDataOffset = CmdDataOffset_InClient;
            int nDataLength = cmd.Length - nDataOffset;

            TBufferReader oBufferReader = new TBufferReader(cmd);
            byte bResult = oBufferReader.ReadByte(nDataOffset);
            nDataOffset += 1;


            dev.LogLevel = oBufferReader.ReadByte(nDataOffset);
            nDataOffset += 1;

            int Second = oBufferReader.ReadByte(nDataOffset);
            nDataOffset += 1;
            int Minute = oBufferReader.ReadByte(nDataOffset);
            nDataOffset += 1;
            int Hour = oBufferReader.ReadByte(nDataOffset);
            nDataOffset += 1;
            int Day = oBufferReader.ReadByte(nDataOffset);
            nDataOffset += 1;
            int Month = oBufferReader.ReadByte(nDataOffset);
            nDataOffset += 1;
            int Year = (int)oBufferReader.ReadUInt16(nDataOffset);
            nDataOffset += 2;

            if (Year < 1900) Year += 1900;

            DateTime deviceTime;

            try
            {
                DateTime tempdatetime = new DateTime(Year, Month, Day, Hour, Minute, Second);
                deviceTime = tempdatetime.ToLocalTime();
            }
            catch (Exception)
            {

                deviceTime = DateTime.MinValue;
            }
            dev.DeviceDateTime = deviceTime;

            string sText = "";
            int nReturnData = 0;
            if (bResult == 0)
            {
                sText = "Get device information failed.";
            }

            if (dev.CommonReplyCallback != null)
            {
                dev.CommonReplyCallback(dev, m_ProcessID, (MyReplyStatus)bResult, sText, nReturnData);
            }


        }




        #endregion "HandleCmdReply"
    }
    #endregion


    public class TP_SendMinDataToClient : TProcessComm
    {

        private const int C_InvalidTag = -9999;

        public TP_SendMinDataToClient(TApplicationJALLAZO oApp) : base(oApp,
                                                                                                MyProcessID.SendMinDataToClient,
                                                                                                CmdList.CMD_SendMinDataToClient,
                                                                                                CmdList.CMD_SendMinDataToClient_Reply,
                                                                                                "SendMinDataToClient")
        {
        }



        #region "HandleCmdReply"

        public override void HandleCmdReplyInClient(TClientDevice dev, Byte[] cmd)
        {

            if (UserCancel || (cmd.Length < 1))
            {
                dev.MinDataReplyCallback = null;

                //主控制端发过来的命令取消了正在发送的任务
                ReplayFailedInClient(dev);
            }
            else
            {
                TBufferReaderExtend oBufferReader = new TBufferReaderExtend(cmd);

                int nOffset = CmdDataOffset_InClient;
                int nTag = oBufferReader.ReadInt32(ref nOffset);
                int nPackageCountTotal = oBufferReader.ReadInt32(ref nOffset);
                int nPackageIDCurrent = oBufferReader.ReadInt32(ref nOffset);
                int nFileBlockSize = oBufferReader.ReadInt32(ref nOffset);

                #region write file

                bool bFileOK = false;
                if ((nFileBlockSize > 0) && (nTag > 0))
                {
                    bool bIsLast = (nPackageIDCurrent >= (nPackageCountTotal - 1));
                    TPullingFileInfo oPullingFileInfo = dev.PullingFileInfo;
                    if (nFileBlockSize > cmd.Length - nOffset)
                    {
                        nTag = 0;  // block size exceeds the received data
                        oPullingFileInfo.CloseFile();
                    }
                    else if (oPullingFileInfo.FileIsOpened)
                    {
                        {
                            #region Receive the real data

                            byte[] arrBytesInfo = oBufferReader.ReadBytes(ref nOffset, nFileBlockSize);

                            bFileOK = oPullingFileInfo.WriteBuffer(arrBytesInfo, nFileBlockSize, nPackageIDCurrent);

                            if (bFileOK)
                            {
                                if (bIsLast) oPullingFileInfo.CloseFile();
                            }
                            else
                            {
                                nTag = 0;
                                oPullingFileInfo.CloseFile();
                            }

                            #endregion Receive the real data
                        }
                    }
                    else
                    {
                        nTag = 0;  // file not open 
                    }
                }


                #endregion write file

                #region send reply

                LogDebug("Received push file Package: " + nPackageIDCurrent.ToString() + " of " + nPackageCountTotal.ToString());

                TBufferWriter oBufferWriter = new TBufferWriter(16);
                nOffset = 0;
                nOffset += oBufferWriter.WriteInt32(nOffset, nTag);
                nOffset += oBufferWriter.WriteInt32(nOffset, nPackageCountTotal);
                nOffset += oBufferWriter.WriteInt32(nOffset, nPackageIDCurrent);
                nOffset += oBufferWriter.WriteInt32(nOffset, nFileBlockSize);

                SendRequestInClient(dev, oBufferWriter.GetActualBuffer());

                #endregion send reply

                if (dev.MinDataReplyCallback != null)
                {
                    dev.MinDataReplyCallback(dev, m_ProcessID, nPackageCountTotal, nPackageIDCurrent);
                }

            }

        }

        private void ReplayFailedInClient(TClientDevice dev)
        {
            TBufferWriter oBufferWriter = new TBufferWriter(16);

            int nOffset = 0;
            nOffset += oBufferWriter.WriteInt32(nOffset, 0);
            nOffset += oBufferWriter.WriteInt32(nOffset, 0);
            nOffset += oBufferWriter.WriteInt32(nOffset, 0);
            nOffset += oBufferWriter.WriteInt32(nOffset, 0);

            SendRequestInClient(dev, oBufferWriter.GetActualBuffer());
        }



        #endregion "HandleCmdReply"
    }



}
