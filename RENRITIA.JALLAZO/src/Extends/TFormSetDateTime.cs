/*
 * Shows the PC clock and the device clock side by side and writes a chosen date and time to the
 * device. On Load it installs a reply callback and asks the device for extended info. A one-second
 * timer then repeats that request and refreshes the PC clock. Each matching reply copies
 * Client.DeviceDateTime into the device field until the user types in that field. OK and Sync time
 * pass the chosen value to TFormSetProgress as a SetDateTime request and report its outcome.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;


namespace RENRITIA.JALLAZO.Extends {

    public class TFormSetDateTime : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// May be null; Load, FormClosed, the timer and the success path check for it.
        /// </summary>
        private TClientDevice Client = null;
        private TApplicationJALLAZO m_App;
        private System.Windows.Forms.Timer timerGetDateTime;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TimeEdit txtNowTime;
        private DevExpress.XtraEditors.SimpleButton btnGetNowTime;
        private DevExpress.XtraEditors.SimpleButton btnSyncTime;
        private DevExpress.XtraEditors.TimeEdit txtPCDateTime;
        /// <summary>
        /// Set by the first key press in the device field and never cleared, so from then on
        /// polling replies no longer overwrite what the user typed.
        /// </summary>
        private bool m_KeyPressed = false;
        private System.ComponentModel.IContainer components = null;

        public TFormSetDateTime(TApplicationJALLAZO oApp, TClientDevice dev) {
            m_App = oApp;
            Client = dev;
            InitializeComponent();
        }

        private void TFormSetDateTime_Load(object sender, EventArgs e) {
            TProcessBase oProcess;
            oProcess = m_App.ProcessDict.FindProcess(MyProcessID.GetDeviceInfoExtend);
            if (oProcess != null && Client != null) {
				// The callback is installed before the first request, so that request's reply is
				// caught.
				Client.CommonReplyCallback = new delegateCommonReply(this.OnCommonReply);
                oProcess.SendRequestInClient(Client);
            }
            this.txtPCDateTime.EditValue = DateTime.Now;
            // Polling begins here at the designer's 1000 ms interval.
            this.timerGetDateTime.Enabled = true;

            // Applies the same date-time mask and formats at run time so that typing and display
            // agree.
            FormatTimeEdit();
            if (Client != null) {
                // Shows the last known device time until the first reply refreshes it.
                this.txtNowTime.EditValue = Client.DeviceDateTime;
            }
        }

        /// <summary>
        /// Raised on the reply thread, also while Load still runs (when Mono reports no
        /// InvokeRequired yet), hence always the BeginInvoke; BeginInvoke does not block the reply
        /// thread while the form is busy.
        /// </summary>
        protected void OnCommonReply(object sender, MyProcessID processID, MyReplyStatus status, string msg, int value) {
            if (processID != MyProcessID.GetDeviceInfoExtend) return;
            if (m_KeyPressed) return;
            this.BeginInvoke(new MethodInvoker(UpdateControlTime));
        }

        /// <summary>
        /// Saves the selection and restores it after the value is replaced. For example, with
        /// "2019/11/22 08:05:09" and the month selected (start 5, length 2), the highlight stays on
        /// the month across each refresh.
        /// </summary>
        private void UpdateControlTime() {
            int nSelectionStart = this.txtNowTime.SelectionStart;
            int nSelectionLength = this.txtNowTime.SelectionLength;
            this.txtNowTime.EditValue = Client.DeviceDateTime;
            this.txtNowTime.Select(nSelectionStart, nSelectionLength);
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // A disconnected client gets an error box, and no request is sent.
            if (Client.Closed) {
                CMsgBox.MsgBoxErr("Device is disconnected.");
            } else this.SetDeviceDateTime();
        }

        private void FormatTimeEdit() {
            string strFormat = "yyyy/MM/dd HH:mm:ss";
            this.txtNowTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            this.txtNowTime.Properties.Mask.EditMask = strFormat;
            this.txtNowTime.Properties.EditMask = strFormat;
            this.txtNowTime.MaskBox.Mask.UseMaskAsDisplayFormat = true;

            this.txtNowTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtNowTime.Properties.DisplayFormat.FormatString = strFormat;
            this.txtNowTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtNowTime.Properties.EditFormat.FormatString = strFormat;
        }

        private void SetDeviceDateTime() {
            // An empty field, or anything that is not a DateTime, stops here before any request is
            // sent.
            if (!(this.txtNowTime.EditValue is DateTime)) {
                CMsgBox.MsgBoxErr("Please enter the device datetime.");
                return;
            }
            DateTime targetTime = (DateTime)this.txtNowTime.EditValue;

            // ShowDialog blocks until the progress form closes, either on the device's reply or
            // when the user closes it.
            TFormSetProgress frm = new TFormSetProgress(m_App, Client);
            frm.Client = Client;
            frm.Args = new object[] { targetTime, };
            frm.ProcessID = MyProcessID.SetDateTime;
            frm.Text = "Set device datetime";
            frm.ShowDialog(this);

            MyReplyStatus status = frm.Status;
            // Status and message are read before Dispose and used only after it.
            string strErrMsg = frm.ErrorMsg;

            frm.Dispose();
            if (status == MyReplyStatus.Success) {
                if (Client != null) {
                    // Caches the value that was sent as the device's time, read again from the
                    // field.
                    Client.DeviceDateTime = (DateTime)this.txtNowTime.EditValue;
                }
                CMsgBox.MsgBox("Set device datetime succeed.");
                this.Close();
            } else if (!string.IsNullOrEmpty(strErrMsg)) {
                CMsgBox.MsgBox(strErrMsg);
            } else {
                CMsgBox.MsgBox("Set device datetime failed.");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnGetNowTime_Click(object sender, EventArgs e) {
            this.txtNowTime.EditValue = DateTime.Now;
        }

        private void TFormSetDateTime_FormClosed(object sender, FormClosedEventArgs e) {
            if (Client != null) {
                Client.CommonReplyCallback = null;
            }
        }

        private void btnSyncTime_Click(object sender, EventArgs e) {
            // Fills the field with the PC's current time and then runs the OK path, so the device
            // receives the time as it was when the button was clicked.
            this.btnGetNowTime_Click(sender, e);
            this.btnOK_Click(sender, e);
        }

        private void timerGetDateTime_Tick(object sender, EventArgs e) {
            TProcessBase oProcess;
            oProcess = m_App.ProcessDict.FindProcess(MyProcessID.GetDeviceInfoExtend);
            if (oProcess != null && Client != null) {
                // Repeats the info request each second. Replies reach OnCommonReply only while it
                // is still installed as the client's callback.
                oProcess.SendRequestInClient(Client);
            }
            this.txtPCDateTime.EditValue = DateTime.Now;
        }

        private void txtNowTime_KeyDown(object sender, KeyEventArgs e) {
            // Any key, including arrows, counts as user editing.
            m_KeyPressed = true;
        }

        private void txtNowTime_KeyPress(object sender, KeyPressEventArgs e) {

        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNowTime = new DevExpress.XtraEditors.TimeEdit();
            this.btnGetNowTime = new DevExpress.XtraEditors.SimpleButton();
            this.btnSyncTime = new DevExpress.XtraEditors.SimpleButton();
            this.txtPCDateTime = new DevExpress.XtraEditors.TimeEdit();
            this.timerGetDateTime = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.txtNowTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPCDateTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(266, 85);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(78, 84);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 14);
            this.label3.TabIndex = 34;
            this.label3.Text = "PC DateTime:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 14);
            this.label5.TabIndex = 42;
            this.label5.Text = "Device DateTime:";
            // 
            // txtNowTime
            // 
            this.txtNowTime.EditValue = new System.DateTime(2019, 11, 22, 0, 0, 0, 0);
            this.txtNowTime.Location = new System.Drawing.Point(123, 45);
            this.txtNowTime.Name = "txtNowTime";
            this.txtNowTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtNowTime.Properties.DisplayFormat.FormatString = "yyyy/MM/dd HH:mm:ss";
            this.txtNowTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtNowTime.Properties.EditFormat.FormatString = "yyyy/MM/dd HH:mm:ss";
            this.txtNowTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtNowTime.Properties.Mask.EditMask = "yyyy/MM/dd HH:mm:ss";
            this.txtNowTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtNowTime.Size = new System.Drawing.Size(163, 20);
            this.txtNowTime.TabIndex = 57;
            this.txtNowTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNowTime_KeyDown);
            this.txtNowTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNowTime_KeyPress);
            // 
            // btnGetNowTime
            // 
            this.btnGetNowTime.Location = new System.Drawing.Point(296, 42);
            this.btnGetNowTime.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnGetNowTime.Name = "btnGetNowTime";
            this.btnGetNowTime.Size = new System.Drawing.Size(106, 25);
            this.btnGetNowTime.TabIndex = 0;
            this.btnGetNowTime.TabStop = false;
            this.btnGetNowTime.Text = "Get Now Time";
            this.btnGetNowTime.Click += new System.EventHandler(this.btnGetNowTime_Click);
            // 
            // btnSyncTime
            // 
            this.btnSyncTime.Location = new System.Drawing.Point(169, 85);
            this.btnSyncTime.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnSyncTime.Name = "btnSyncTime";
            this.btnSyncTime.Size = new System.Drawing.Size(87, 25);
            this.btnSyncTime.TabIndex = 4;
            this.btnSyncTime.Text = "Sync time";
            this.btnSyncTime.Click += new System.EventHandler(this.btnSyncTime_Click);
            // 
            // txtPCDateTime
            // 
            this.txtPCDateTime.EditValue = new System.DateTime(2019, 11, 22, 0, 0, 0, 0);
            this.txtPCDateTime.Enabled = false;
            this.txtPCDateTime.Location = new System.Drawing.Point(123, 14);
            this.txtPCDateTime.Name = "txtPCDateTime";
            this.txtPCDateTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtPCDateTime.Properties.DisplayFormat.FormatString = "yyyy/MM/dd HH:mm:ss";
            this.txtPCDateTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtPCDateTime.Properties.EditFormat.FormatString = "yyyy/MM/dd HH:mm:ss";
            this.txtPCDateTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtPCDateTime.Properties.Mask.EditMask = "yyyy/MM/dd HH:mm:ss";
            this.txtPCDateTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPCDateTime.Size = new System.Drawing.Size(163, 20);
            this.txtPCDateTime.TabIndex = 58;
            // 
            // timerGetDateTime
            // 
            this.timerGetDateTime.Interval = 1000;
            this.timerGetDateTime.Tick += new System.EventHandler(this.timerGetDateTime_Tick);
            // 
            // TFormSetDateTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 121);
            this.Controls.Add(this.txtPCDateTime);
            this.Controls.Add(this.btnSyncTime);
            this.Controls.Add(this.btnGetNowTime);
            this.Controls.Add(this.txtNowTime);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TFormSetDateTime";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Set device datetime";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TFormSetDateTime_FormClosed);
            this.Load += new System.EventHandler(this.TFormSetDateTime_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtNowTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPCDateTime.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
