using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

using System.Resources;
using RENRITIA.Upgrade.JALLAZO;
using RENRITIA.JALLAZO.Extends;

namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// 拷贝文件到设备的窗口
    /// </summary>
    public class TFormCopyFilesProgress : TFormAnClientProgressBase
    {
        protected const MyProcessID C_PointedProcessID = MyProcessID.CopyFile;
        protected const string C_TitlePrefix = "Copy";

        #region 扩展与设置属性

        protected TMpdFileList m_CopyFileList = null;

        #endregion

        private System.ComponentModel.IContainer components = null;

        #region 构造函数
        public TFormCopyFilesProgress(TApplicationJALLAZO oApp, TClientDevice dev, TMpdFileList oCopyFileList)
            : base(oApp, dev)
        {
            InitializeComponent();

            this.m_CopyFileList = oCopyFileList;
            this.m_CopyFileList.HandlingFileCount = 0;
        }

        /// <summary>
        /// 为View Designer提供服务
        /// </summary>
        public TFormCopyFilesProgress()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// 拷贝文件的重复命令：传输下一个文件
        /// </summary>
        /// <returns></returns>
        protected virtual bool HandleNextFile()
        {
            TP_CopyFile P_CopyFile = m_App.ProcessDict.FindProcess(MyProcessID.CopyFile) as TP_CopyFile;
            if (P_CopyFile != null)
            {
                if (this.m_CopyFileList != null)
                {
                    if ((m_CopyFileList.Count > 0)
                        && (m_CopyFileList.HandlingFileCount >= 0)
                        && (this.m_CopyFileList.HandlingFileCount < this.m_CopyFileList.Count))
                    {
                        int I_FileIndex;
                        string S_CopyFileName;
                        string S_SaveAsFileName;
                        byte I_CopyOrCut;
                        TMpdFile MpdFile_Handled;

                        I_FileIndex = this.m_CopyFileList.HandlingFileCount;
                        MpdFile_Handled = this.m_CopyFileList[I_FileIndex];
                        this.m_CopyFileList.HandlingFileCount = I_FileIndex + 1;

                        S_CopyFileName = this.m_CopyFileList.DirName + "/" + MpdFile_Handled.FileTitle;
                        S_SaveAsFileName = this.m_CopyFileList.SaveAsPath + "/" + MpdFile_Handled.FileTitle;

                        I_CopyOrCut = this.m_CopyFileList.CopyOrCut;

                        P_CopyFile.Send_CopyFile(this.Client, S_CopyFileName, S_SaveAsFileName, I_CopyOrCut);
                        return true;
                    }
                }
            }
            return false;
        }

        protected override void DoFormClosing()
        {
            base.DoFormClosing();

            TProcessBase oProcess;
            oProcess = m_App.ProcessDict.FindProcess(HandledProcessID);
            if (oProcess != null)
                oProcess.UserCancel = true;

            oProcess = m_App.ProcessDict.FindProcess(MyProcessID.SendProgressState);
            if (oProcess != null)
                oProcess.UserCancel = true;
        }

        protected override string GetCaption()
        {
            return "Copy files";
        }

        protected override string GetProgressCaption()
        {
            if ((m_CopyFileList != null)
                && (m_CopyFileList.Count > 0)
                && (m_CopyFileList.HandlingFileCount >= 0) && (m_CopyFileList.HandlingFileCount <= m_CopyFileList.Count))
            {
                int index = m_CopyFileList.HandlingFileCount - 1;
                if (index < 0)
                    index = 0;

                return "Copy: " + m_CopyFileList[index].FileTitle;
            }
            return "Copy files...";
        }

        /// <summary>
        /// The process whose replies finish a file: copying here, pushing or pulling in the
        /// subclasses.
        /// </summary>
        protected virtual MyProcessID HandledProcessID { get { return C_PointedProcessID; } }

        protected virtual void RaiseHandledFileEvent(TEventMangerJALLAZO eventMgr, TClientDevice dev, TMpdFile handledFile)
        {
            eventMgr.RaiseCopyedFileEvent(dev, handledFile);
        }

        protected TMpdFile GetCurrentHandleFile()
        {
            if ((m_CopyFileList != null)
                    && (m_CopyFileList.Count > 0)
                    && (m_CopyFileList.HandlingFileCount >= 0) && (m_CopyFileList.HandlingFileCount <= m_CopyFileList.Count))
            {
                int index = m_CopyFileList.HandlingFileCount - 1;
                if (index < 0)
                    index = 0;

                return m_CopyFileList[index];
            }
            return null;
        }

        #region 窗口与命令事件响应函数

        #region 重载事件函数

        protected override void OnAddHandlers()
        {
            base.OnAddHandlers();
        }
        protected override void OnReleaseHandlers()
        {
            base.OnReleaseHandlers();
        }

        protected override void OnForm_Shown(object sender, EventArgs e)
        {
            base.OnForm_Shown(sender, e);

            this.Refresh();

            this.HandleNextFile();
        }


        protected override void OnCommonReplyCallback(object sender, MyProcessID processID, MyReplyStatus status, string msg, int value)
        {
            if (m_CopyFileList == null)
                return;
            if (processID != HandledProcessID)
                return;

            // 取当前设备号
            TClientDevice dev = sender as TClientDevice;

            // Update Status
            int PercentValue = 100;
            if (this.m_CopyFileList.Count > 0)
                PercentValue = (int)(((float)(this.m_CopyFileList.HandlingFileCount) / (float)(this.m_CopyFileList.Count)) * 100d);
            this.UpdateStatus(PercentValue, this.GetProgressCaption());

            // 引发Copy File完成后的事件响应
            bool OK = (status == MyReplyStatus.Success);
            bool Has_More_FileNeeded = false;
            TEventMangerJALLAZO eventMgr = App.EventManager;
            TMpdFile handledFile = GetCurrentHandleFile();
            handledFile.ErrorMsg = msg;
            handledFile.IsHandledOK = OK;
            m_CopyFileList.HandledFileCount++;
            RaiseHandledFileEvent(eventMgr, dev, handledFile);

            // Check over
            if (this.m_CopyFileList.HandledFileCount >= this.m_CopyFileList.Count)
            {
                // Close Form
                if (OK)
                    SuccessCloseForm();
                else
                    FailedCloseForm();
            }
            else
            {
                Has_More_FileNeeded = HandleNextFile();
            }
        }

        #endregion

        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TFormCopyFilesProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 133);
            this.Name = "TFormCopyFilesProgress";
            this.Text = "Copy Files";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
