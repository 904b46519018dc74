namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// Sends the files of the list, one after the other, into the list's directory on the device.
    /// </summary>
    public class TFormPushFilesProgress : TFormCopyFilesProgress
    {
        public TFormPushFilesProgress(TApplicationJALLAZO oApp, TClientDevice dev, TMpdFileList oPushFileList)
            : base(oApp, dev, oPushFileList)
        {
            Text = "Push Files";
        }

        protected override MyProcessID HandledProcessID { get { return MyProcessID.PushFile; } }

        protected override bool HandleNextFile()
        {
            TP_PushFile process = m_App.ProcessDict.FindProcess(MyProcessID.PushFile) as TP_PushFile;
            if (process == null || m_CopyFileList == null || m_CopyFileList.HandlingFileCount >= m_CopyFileList.Count)
                return false;
            int index = m_CopyFileList.HandlingFileCount;
            m_CopyFileList.HandlingFileCount = index + 1;
            process.Send_PushFile(Client, m_CopyFileList.DirName, m_CopyFileList[index], m_CopyFileList.Count, index);
            return true;
        }

        protected override void RaiseHandledFileEvent(TEventMangerJALLAZO eventMgr, TClientDevice dev, TMpdFile handledFile)
        {
            eventMgr.RaisePushedFileEvent(dev, handledFile);
        }

        protected override string GetCaption() { return "Push files"; }

        protected override string GetProgressCaption()
        {
            TMpdFile file = GetCurrentHandleFile();
            return file == null ? "Push files..." : "Push: " + file.FileTitle;
        }
    }
}
