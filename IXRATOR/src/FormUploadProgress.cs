using System;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormUploadProgress : DevExpress.XtraEditors.XtraForm
    {
        private CDelegate.delegateV2IS UpdateStatusFunc;

        public CClient Client;
        public ControlDesignView DesignView;

        public FormUploadProgress()
        {
            InitializeComponent();
            // Cached so cross-thread status updates reuse one delegate.
            if (UpdateStatusFunc == null) UpdateStatusFunc = new CDelegate.delegateV2IS(UpdateStatus);
        }

        private void FormUploadProgress_Shown(object sender, EventArgs e)
        {
            UpdateStatus(0, "Uploading design...");
            // Callbacks are set before the request is sent so no reply can arrive unhandled.
            Client.CmdProcessor.UploadDesignCallback = new CDelegate.delegateV0(ProcessUploadDesign);
            Client.CmdProcessor.UploadPresetCallback = new CDelegate.delegateV2II(ProcessUploadPreset);
            Client.CmdProcessor.SendUploadRequest();
            timer.Enabled = true;
        }

        private void FormUploadProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by any path, including disconnect, detaches the callbacks so the processor
            // stops calling a closed form.
            Client.CmdProcessor.UploadDesignCallback = null;
            Client.CmdProcessor.UploadPresetCallback = null;
        }

        private void ProcessUploadDesign()
        {
            UpdateStatus(50, "Design uploaded.");
        }

        private void ProcessUploadPreset(int totalPresetCount, int uploadedPresetCount)
        {
            // Device callbacks can arrive off the UI thread; re-invoking through a delegate to this
            // method runs it on the UI thread.
            if (this.InvokeRequired)
            {
                if (this.IsDisposed || !this.IsHandleCreated) return;
                try
                {
                    this.Invoke(new CDelegate.delegateV2II(ProcessUploadPreset), totalPresetCount, uploadedPresetCount);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            else
            {
                // Zero presets is handled apart to avoid dividing by zero and to jump straight to
                // 100.
                if (totalPresetCount == 0) UpdateStatus(100, "Presets uploaded.");
                else UpdateStatus(50 + 50 * uploadedPresetCount / totalPresetCount, "Uploading presets...");
                if (totalPresetCount == 0 || uploadedPresetCount >= totalPresetCount)
                {
                    if (Client.DesignData != null)
                    {
                        CDesignVersion designVersion = CDesignLoad.ParseDesignVersion(Client.DesignData, 0);
                        if (designVersion != null) Client.DesignVersion = designVersion.DesignVersion;
                        else Client.DesignVersion = 0;
                        CCompatible.EnumDesignOpenState openState = CCompatible.CheckCompatibleWhenUploaded(Client);
                        if (openState != CCompatible.EnumDesignOpenState.CantOpen)
                        {
                            DesignView = FormMain.Instance.CreateRunningDesign(Client);
                            if (openState == CCompatible.EnumDesignOpenState.AllowEditingOnly)
                                DesignView.ToEditMode();
                        }
                    }
                    // Callbacks are cleared before closing so late device messages no longer reach
                    // this form.
                    Client.CmdProcessor.UploadDesignCallback = null;
                    Client.CmdProcessor.UploadPresetCallback = null;
                    CloseForm();
                }
            }
        }

        private void UpdateStatus(int percent, String status)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(UpdateStatusFunc, percent, status);
                else
                {
                    progress.Position = percent;
                    // A null status changes only the bar and keeps the previous text.
                    if (status != null) label.Text = status;
                }
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }

        private void CloseForm()
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new MethodInvoker(CloseForm));
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (Client.TcpClosed)
            {
                // The timer is stopped first so the modal message box does not let further ticks
                // stack up more warnings.
                timer.Enabled = false;
                CMsgBox.MsgBoxErr("Device is disconnected.");
                CloseForm();
            }
        }

        #region Windows Forms Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progress = new DevExpress.XtraEditors.ProgressBarControl();
            this.label = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(10, 12);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(234, 18);
            this.progress.TabIndex = 1;
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(10, 40);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(234, 23);
            this.label.TabIndex = 2;
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FormUploadProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 72);
            this.Controls.Add(this.label);
            this.Controls.Add(this.progress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUploadProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Uploading Design";
            this.Shown += new System.EventHandler(this.FormUploadProgress_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUploadProgress_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.ProgressBarControl progress;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Timer timer;
        private System.ComponentModel.IContainer components = null;

        #endregion Windows Forms Designer
    }
}
