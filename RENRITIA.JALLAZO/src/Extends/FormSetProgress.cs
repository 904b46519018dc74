/*
 * Shows a small modal progress dialog that sends one device request and closes itself when the
 * matching reply arrives. The request is chosen by ProcessID, and its parameters come from Args. A
 * caller sets ProcessID and Args before ShowDialog, then reads Status, ErrorMsg and ReplyValue
 * after the dialog returns, plus ReturnMpdItemss for directory and file listings. The constructor
 * and the Shown handler install reply callbacks on the shared TClientDevice, and FormClosing
 * removes them again. Replies reach Close through Invoke, so the form closes on its UI thread.
 * TMinData is a separate record that pairs a package id with a byte buffer and fields for tracking
 * its sends.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Drawing;
using DevExpress.XtraEditors;

namespace RENRITIA.JALLAZO.Extends {
    public class TFormSetProgress : DevExpress.XtraEditors.XtraForm {
        private System.Windows.Forms.Timer timer;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;

        /// <summary>
        /// Supplies ProcessDict, where each request's process object is looked up by its id.
        /// </summary>
        private TApplicationJALLAZO m_App;
        /// <summary>
        /// Public but also set by the constructor; for the dialog's lifetime this client's reply
        /// callbacks point at this form.
        /// </summary>
        public TClientDevice Client;
        /// <summary>
        /// Stays None until a reply sets it; if the user closes the dialog before a reply it is
        /// set to Failed, so a caller sees Failed.
        /// </summary>
        public MyReplyStatus Status = MyReplyStatus.None;
        public string ErrorMsg = "";
        /// <summary>
        /// Positional parameters whose types depend on ProcessID. For example, CopyFile expects
        /// {string, string, byte}; boxing the direction as an int instead of a byte makes the
        /// unboxing cast throw InvalidCastException.
        /// </summary>
        public object[] Args;
        public MyProcessID ProcessID;
        /// <summary>
        /// Copied from the value of a common reply; list replies set it to 1.
        /// </summary>
        public int ReplyValue = 0;

        /// <summary>
        /// Filled only by list replies; for every other request it stays null.
        /// </summary>
        public TMpdItemBindingLists ReturnMpdItemss = null;
        /// <summary>
        /// Shown can fire more than once, and this flag makes sure the request is sent only on the
        /// first showing.
        /// </summary>
        private bool m_FirstShown = true;
        private System.ComponentModel.IContainer components = null;

        public TFormSetProgress(TApplicationJALLAZO oApp, TClientDevice dev) {
            m_App = oApp;
            Client = dev;
            InitializeComponent();
            // Overwrites any CommonReplyCallback already on the client, including one installed by
            // the owning form.
            Client.CommonReplyCallback = new delegateCommonReply(OnCommonReplyCallback);
        }

        private void TFormSetProgress_Shown(object sender, EventArgs e) {
            if (m_FirstShown) {
                m_FirstShown = false;
                // Refresh paints the progress panel before the request goes out.
                this.Refresh();
            } else return;

            // Each branch looks up its process and casts it with "as"; if the lookup misses or
            // returns another type, the variable is null and the Send call throws
            // NullReferenceException.
            TProcessBase oProcess;
            if (this.ProcessID == MyProcessID.CreateDir) {
                oProcess = m_App.ProcessDict.FindProcess(ProcessID);
                TP_CreateDir oP_CreateDir = oProcess as TP_CreateDir;
                string szCurPath = (string)Args[0];
                oP_CreateDir.Send_CreateDir(Client, szCurPath);
            } else if (this.ProcessID == MyProcessID.DelDir) {
                oProcess = m_App.ProcessDict.FindProcess(ProcessID);
                TP_DelDir oP_DelDir = oProcess as TP_DelDir;
                string szFullPath = (string)Args[0];
                oP_DelDir.Send_DelDir(Client, szFullPath);
            } else if (this.ProcessID == MyProcessID.RenameDir) {
                oProcess = m_App.ProcessDict.FindProcess(ProcessID);
                TP_RenameDir oP_RenameDir = oProcess as TP_RenameDir;
                string szFullPath = (string)Args[0];
                string szNewDirName = (string)Args[1];
                oP_RenameDir.Send_RenameDir(Client, szFullPath, szNewDirName);
            } else if (this.ProcessID == MyProcessID.DirInfo) {
                oProcess = m_App.ProcessDict.FindProcess(ProcessID);
                TP_DirInfo oP_DirInfo = oProcess as TP_DirInfo;
                string szFullPath = (string)Args[0];
                oP_DirInfo.Send_DirInfo(Client, szFullPath);
            } else if (this.ProcessID == MyProcessID.ListDirs) {
                // The list callback is installed before sending, so a reply that arrives quickly
                // is still delivered to this form.
                Client.ListDirsReplyCallback = new delegateMpdItemListReply(this.OnListDirsReplyCallback);
                oProcess = m_App.ProcessDict.FindProcess(ProcessID);
                TP_ListDirs oP_ListDirs = oProcess as TP_ListDirs;
                string szCurPath = (string)Args[0];
                oP_ListDirs.Send_ListDirs(Client, szCurPath);
            } else if (this.ProcessID == MyProcessID.SetDateTime) {
                DateTime dt = (DateTime)Args[0];

                oProcess = m_App.ProcessDict.FindProcess(MyProcessID.SetDateTime);
                TP_SetDateTime oP_SetDateTime = oProcess as TP_SetDateTime;
                oP_SetDateTime.Send_SetDateTime(Client, dt);
            } else if (this.ProcessID == MyProcessID.PullFile) {
                oProcess = m_App.ProcessDict.FindProcess(ProcessID);
                TP_PullFile oP_PullFile = oProcess as TP_PullFile;
                string szFullPath = (string)Args[0];
                string szFilePath = (string)Args[1];
                // Args[1] is still cast, so it must be a string or null even though only Args[0]
                // is sent.
                oP_PullFile.Send_PullFile(Client, "", szFullPath, null);
            } else if (this.ProcessID == MyProcessID.DelFile) {
                oProcess = m_App.ProcessDict.FindProcess(ProcessID);
                TP_DelFile oP_DelFile = oProcess as TP_DelFile;
                string szFullPath = (string)Args[0];
                oP_DelFile.Send_DelFile(Client, szFullPath);
            } else if (this.ProcessID == MyProcessID.RenameFile) {
                oProcess = m_App.ProcessDict.FindProcess(ProcessID);
                TP_RenameFile oP_RenameFile = oProcess as TP_RenameFile;
                string szFullPath = (string)Args[0];
                string szNewFileName = (string)Args[1];
                oP_RenameFile.Send_RenameFile(Client, szFullPath, szNewFileName);
            } else if (this.ProcessID == MyProcessID.FileInfo) {
                oProcess = m_App.ProcessDict.FindProcess(ProcessID);
                TP_FileInfo oP_FileInfo = oProcess as TP_FileInfo;
                string szFullPath = (string)Args[0];
                oP_FileInfo.Send_FileInfo(Client, szFullPath);
            } else if (this.ProcessID == MyProcessID.ListFiles) {
                Client.ListFilesReplyCallback = new delegateMpdItemListReply(this.OnListFilesReplyCallback);
                oProcess = m_App.ProcessDict.FindProcess(ProcessID);
                TP_ListFiles oP_ListFiles = oProcess as TP_ListFiles;
                string szCurPath = (string)Args[0];
                oP_ListFiles.Send_ListFiles(Client, szCurPath);
            } else if (this.ProcessID == MyProcessID.CopyFile) {
                oProcess = m_App.ProcessDict.FindProcess(ProcessID);
                TP_CopyFile oP_CopyFile = oProcess as TP_CopyFile;
                string szDevPath = (string)Args[0];
                string szPCPath = (string)Args[1];
                // Direction must be boxed as a byte; (byte)Args[2] fails on a boxed int such as 1.
                byte nDirection = (byte)Args[2];
                oP_CopyFile.Send_CopyFile(Client, szDevPath, szPCPath, nDirection);
            }
        }

        /// <summary>
        /// The prompt appears only when Status is still None, meaning no reply has arrived; any
        /// status set by a reply closes without asking.
        /// </summary>
        private void TFormSetPwdProgress_FormClosing(object sender, FormClosingEventArgs e) {
            if (Status == MyReplyStatus.None) {
                string strMsg = "Hasn't got reply from device.\r\nIf you continue to close, applicaton will not match with device, " +
                    "\r\n" + "so please reconnect with device.";
                DialogResult confirmResult = CMsgBox.ConfirmBox(strMsg, "Warning");
                if (confirmResult == DialogResult.No) {
                    // Cancelling keeps the dialog open and the callbacks in place, so a late reply
                    // can still close it.
                    e.Cancel = true;
                    return;
                }
                Status = MyReplyStatus.Failed;
            }
            // Clearing runs on every close that goes ahead, so a reply arriving later reaches no
            // form. It also leaves the owner without the CommonReplyCallback it had before this
            // dialog replaced it.
            Client.CommonReplyCallback = null;
            Client.ListDirsReplyCallback = null;
            Client.ListFilesReplyCallback = null;
        }

        private void OnCommonReplyCallback(object sender, MyProcessID processID, MyReplyStatus status, string msg,
            int value) {
            // Replies for other processes are ignored, so the dialog stays open until its own
            // process answers or the user closes it.
            if (this.ProcessID != processID) return;
            this.Status = status;
            this.ErrorMsg = msg;
            this.ReplyValue = value;
            // Invoke waits until Close has run on the UI thread. Because Status has already been
            // set from the reply, the FormClosing prompt is skipped unless the reply's status is
            // None.
            this.Invoke(new MethodInvoker(this.Close));
        }

        /// <summary>
        /// Reports success with value 1 and closes, like a list reply that carries no items.
        /// </summary>
        private void OnUploadLogFileCallback(object sender) {
            this.Status = MyReplyStatus.Success;
            this.ErrorMsg = "";
            this.ReplyValue = 1;
            this.Invoke(new MethodInvoker(this.Close));
        }

        private void OnListDirsReplyCallback(object sender, MyProcessID processID, MyReplyStatus status, string msg,
            TMpdItemBindingLists oMpdItemss) {
            // Records Success and value 1 whatever status and msg arrive; only the item lists come
            // from the reply.
            this.Status = MyReplyStatus.Success;
            this.ErrorMsg = "";
            this.ReplyValue = 1;
            this.ReturnMpdItemss = oMpdItemss;
            this.Invoke(new MethodInvoker(this.Close));
        }

        private void OnListFilesReplyCallback(object sender, MyProcessID processID, MyReplyStatus status, string msg,
            TMpdItemBindingLists oMpdItemss) {

            // List-files replies are handled exactly like list-dirs replies.
            OnListDirsReplyCallback(sender, processID, status, msg, oMpdItemss);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; its FormClosing and Shown hooks carry the dialog's behaviour.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 10;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Description = "Recalling preset";
            this.progressPanel1.Location = new System.Drawing.Point(15, 0);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.ShowDescription = false;
            this.progressPanel1.Size = new System.Drawing.Size(160, 53);
            this.progressPanel1.TabIndex = 3;
            this.progressPanel1.Text = "progressPanel1";
            // 
            // TFormSetProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(178, 51);
            this.Controls.Add(this.progressPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TFormSetProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TFormSetPwdProgress_FormClosing);
            this.Shown += new System.EventHandler(this.TFormSetProgress_Shown);
            this.ResumeLayout(false);
        }
    }



    /// <summary>
    /// Holds one outgoing package: its id, its bytes, and fields for whether it succeeded and how
    /// often it was sent.
    /// </summary>
    public class TMinData {
        public int Tag = 0;
        public byte[] Buffer = null;
        public bool Success = false;
        /// <summary>
        /// A byte, so the count ranges from 0 to 255.
        /// </summary>
        public byte SendCount = 0;
        public int PackageID = 0;
        public TMinData(int nPackageID, byte[] arrBuffer) {
            this.PackageID = nPackageID;
            this.Tag = 0;
            this.Success = false;
            this.SendCount = 0;
            this.Buffer = arrBuffer;
        }

        ~TMinData() {
            this.Buffer = null;
        }
    }
}
