namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// Fetches the files of the list, one after the other, from the list's directory on the device
    /// into its SaveAsPath on this computer.
    /// </summary>
    public class TFormPullFilesProgress : TFormCopyFilesProgress
    {
        public TFormPullFilesProgress(TApplicationJALLAZO oApp, TClientDevice dev, TMpdFileList oPullFileList)
            : base(oApp, dev, oPullFileList)
        {
            Text = "Pull Files";
        }

        protected override MyProcessID HandledProcessID { get { return MyProcessID.PullFile; } }

        protected override bool HandleNextFile()
        {
            TP_PullFile process = m_App.ProcessDict.FindProcess(MyProcessID.PullFile) as TP_PullFile;
            if (process == null || m_CopyFileList == null || m_CopyFileList.HandlingFileCount >= m_CopyFileList.Count)
                return false;
            int index = m_CopyFileList.HandlingFileCount;
            m_CopyFileList.HandlingFileCount = index + 1;
            process.Send_PullFile(Client, m_CopyFileList.SaveAsPath, m_CopyFileList.DirName, m_CopyFileList[index]);
            return true;
        }

        protected override void RaiseHandledFileEvent(TEventMangerJALLAZO eventMgr, TClientDevice dev, TMpdFile handledFile)
        {
            eventMgr.RaisePulledFileEvent(dev, handledFile);
        }

        protected override string GetCaption() { return "Pull files"; }

        protected override string GetProgressCaption()
        {
            TMpdFile file = GetCurrentHandleFile();
            return file == null ? "Pull files..." : "Pull: " + file.FileTitle;
        }
    }
}
