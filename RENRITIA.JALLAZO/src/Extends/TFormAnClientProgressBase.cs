using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// Progress window of a file job on one device (copy, push, pull): shows a caption and a
    /// percentage, listens to the device's replies while shown, and closes with Status and ErrorMsg
    /// set. Cancel stops the job.
    /// </summary>
    public class TFormAnClientProgressBase : XtraForm
    {
        protected TApplicationJALLAZO m_App = null;
        protected TClientDevice m_Client = null;

        public MyReplyStatus Status = MyReplyStatus.None;
        public string ErrorMsg = "";

        private Label lblProgress;
        private ProgressBar progressBar;
        private SimpleButton btnCancel;

        public TFormAnClientProgressBase()
        {
            InitializeComponent();
        }

        public TFormAnClientProgressBase(TApplicationJALLAZO oApp, TClientDevice dev) : this()
        {
            m_App = oApp;
            m_Client = dev;
        }

        public TApplicationJALLAZO App { get { return m_App; } }
        public TClientDevice Client { get { return m_Client; } }

        protected virtual string GetCaption() { return Text; }
        protected virtual string GetProgressCaption() { return ""; }

        protected virtual void OnAddHandlers()
        {
            if (m_Client != null)
                m_Client.CommonReplyCallback += new delegateCommonReply(OnCommonReplyCallback);
        }

        protected virtual void OnReleaseHandlers()
        {
            if (m_Client != null)
                m_Client.CommonReplyCallback -= new delegateCommonReply(OnCommonReplyCallback);
        }

        protected virtual void OnForm_Shown(object sender, EventArgs e)
        {
            Text = GetCaption();
            UpdateStatus(0, GetProgressCaption());
        }

        /// <summary>
        /// A reply of the device to a request of this job.
        /// </summary>
        protected virtual void OnCommonReplyCallback(object sender, MyProcessID processID, MyReplyStatus status, string msg, int value)
        {
        }

        protected virtual void DoFormClosing()
        {
            OnReleaseHandlers();
        }

        /// <summary>
        /// Shows percent (0 to 100) and caption; callable from the network thread.
        /// </summary>
        public void UpdateStatus(int percent, string caption)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int, string>(UpdateStatus), percent, caption);
                return;
            }
            progressBar.Value = Math.Max(0, Math.Min(100, percent));
            lblProgress.Text = caption;
        }

        protected void SuccessCloseForm()
        {
            CloseForm(MyReplyStatus.Success, "", DialogResult.OK);
        }

        protected void FailedCloseForm()
        {
            CloseForm(MyReplyStatus.Failed, lblProgress.Text, DialogResult.Cancel);
        }

        private void CloseForm(MyReplyStatus status, string errorMsg, DialogResult result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<MyReplyStatus, string, DialogResult>(CloseForm), status, errorMsg, result);
                return;
            }
            Status = status;
            ErrorMsg = errorMsg;
            DialogResult = result;
            Close();
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            OnAddHandlers();
            OnForm_Shown(sender, e);
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            DoFormClosing();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Status = MyReplyStatus.Failed;
            ErrorMsg = "Cancelled";
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblProgress = new Label();
            this.progressBar = new ProgressBar();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblProgress.Location = new Point(12, 12);
            this.lblProgress.Size = new Size(320, 20);
            this.progressBar.Location = new Point(12, 40);
            this.progressBar.Size = new Size(320, 20);
            this.btnCancel.Location = new Point(257, 72);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(344, 107);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Shown += new EventHandler(this.Form_Shown);
            this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
