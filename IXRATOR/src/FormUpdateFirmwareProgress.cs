/*
 * Runs a firmware upgrade for one connected client inside a modal progress dialog. When the form
 * is shown, it registers three callbacks on the client's command processor and sends the upgrade
 * request. The device's confirmation triggers sending DataPartOther, and the acknowledgement of
 * part 1 triggers sending DataPartMCU. After part 2, the form waits for a device status that
 * reports success, hardware error or failure, and then closes. Callbacks may arrive off the UI
 * thread, so each one re-invokes itself through Invoke. Client and both data parts must be set
 * before the form is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using IXRATOR;
using Node.Comm;
using Node;

namespace IXRATOR
{
    public class FormUpdateFirmwareProgress : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplies the command processor that carries the callbacks, and the DeviceID used to find
        /// rows in the device grids.
        /// </summary>
        public CClient Client;
        public byte[] DataPartOther;
        public byte[] DataPartMCU;
        private CDelegate.delegateV2IS UpdateStatusFunc;

        /// <summary>
        /// RestartSeconds is the countdown length and StartTick is its Environment.TickCount
        /// origin. timer_Tick uses both.
        /// </summary>
        private int RestartSeconds;
        private int StartTick;
        /// <summary>
        /// When true, FormClosing skips the confirmation box.
        /// </summary>
        private bool FormClosedByCode;
        /// <summary>
        /// Static reference to the most recently constructed dialog. It is cleared when the form
        /// closes.
        /// </summary>
        public static FormUpdateFirmwareProgress Instance;

        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Timer timer;
        private DevExpress.XtraEditors.ProgressBarControl progress;
        private System.ComponentModel.IContainer components = null;

        public FormUpdateFirmwareProgress()
        {
            InitializeComponent();

            Instance = this;

            if (UpdateStatusFunc == null)
                UpdateStatusFunc = new CDelegate.delegateV2IS(this.UpdateStatus);
        }

        private void FormUpdateFirmwareProgress_Shown(object sender, EventArgs e)
        {
            UpdateStatus(0, "Request upgrading firmware...");

            // The callbacks are registered before the request is sent, so a reply arriving right
            // after it finds its handlers in place.
            Client.CmdProcessor.UpgradeConfirmCallback = new CDelegate.delegateV1I(ProcessUpgradeConfirm);
            Client.CmdProcessor.UpgradePartReplyCallback = new CDelegate.delegateV2II(ProcessUpgradePartReply);
            Client.CmdProcessor.UpgradeMgrDeviceStatusCallback = new CDelegate.delegateV1I(ProcessFirmwareStatus);

            Client.CmdProcessor.SendUpgradeRequest();
            UpdateDeviceStatus(Client.DeviceID, "Upgrading...");
        }

        /// <summary>
        /// Searches the main form's device list for the first matching DeviceID, sets its status
        /// and refreshes the grids. The upgrade-manager grid is refreshed only if that form exists.
        /// An unknown ID changes nothing.
        /// </summary>
        public void UpdateDeviceStatus(string deviceID, string status)
        {
            foreach (CDeviceRec rec in FormMain.Instance.ListDevice)
            {
                if (rec.DeviceID == deviceID)
                {
                    rec.Status = status;
                    FormMain.Instance.gridDevice.RefreshDataSource();
                    if (FormMain.m_FormUpgradeManager != null)
                        FormMain.m_FormUpgradeManager.gridDevice.RefreshDataSource();
                    return;
                }
            }
        }

        /// <summary>
        /// A close started by the user asks for confirmation, and answering No keeps the upgrade
        /// running with its callbacks intact. Any other close clears Instance and the callbacks, so
        /// later device messages no longer reach this form.
        /// </summary>
        private void FormUpdateFirmwareProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!FormClosedByCode)
            {
                string msg = "Progress hasn't finished.\r\nIf you continue to close, applicaton will not match with device, \r\nso please reboot device after you do close.";
                DialogResult dlgResult = CMsgBox.ConfirmBox(msg, "Warning! Are you sure to close?");
                if (dlgResult == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            Instance = null;
            Client.CmdProcessor.UpgradeConfirmCallback = null;
            Client.CmdProcessor.UpgradePartReplyCallback = null;
            Client.CmdProcessor.UpgradeMgrDeviceStatusCallback = null;
        }

        private void ProcessUpgradeConfirm(int status)
        {
            try
            {
                // The delegate stored in UpgradeConfirmCallback points back to this method, so the
                // else branch then runs on the UI thread.
                if (this.InvokeRequired)
                    this.Invoke(Client.CmdProcessor.UpgradeConfirmCallback, new object[] { status });
                else
                {
                    if (status == (int)EnumUpgrade.Agree)
                    {
                        UpdateStatus(10, "Sending firmware file...");
                        Client.CmdProcessor.SendUpgradePart(DataPartOther);
                    }
                    else
                    {
                        CMsgBox.MsgBox("Device refuse to upgrade firmware.");
                        CloseForm();
                    }
                }
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }

        private void ProcessUpgradePartReply(int partIndex, int status)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(Client.CmdProcessor.UpgradePartReplyCallback, new object[] { partIndex, status });
                else
                {
                    if (status == (int)EnumSendFirmware.Agree)
                    {
                        // Part 1 is DataPartOther. Once it is accepted, the MCU part goes out as
                        // part 2. Acceptance of part 2 only moves the bar to 80% and waits for
                        // ProcessFirmwareStatus.
                        if (partIndex == 1)
                        {
                            UpdateStatus(50, "Sending firmware file...");
                            Client.CmdProcessor.SendUpgradePart(DataPartMCU);
                        }
                        else if (partIndex == 2)
                        {
                            UpdateStatus(80, "Waiting for device upgrading firmware...");
                        }
                        else
                        {
                            CMsgBox.MsgBoxErr("Invalid partIndex:" + partIndex);
                            CloseForm();
                        }
                    }
                    else if (status == (int)EnumSendFirmware.Invalid)
                    {
                        CMsgBox.MsgBoxErr("Firmware file is not valid.");
                        CloseForm();
                    }
                    else
                    {
                        CMsgBox.MsgBoxErr("Firmware file upgrade failed.");
                        CloseForm();
                    }
                }
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }

        private void ProcessFirmwareStatus(int status)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(Client.CmdProcessor.UpgradeMgrDeviceStatusCallback, new object[] { status });
                else
                {
                    // Status 0 means the device is still upgrading, so the form keeps waiting; every
                    // other status, including failure, ends with a device-grid update and closing the
                    // form.
                    if (status == 0)
                    {
                        UpdateStatus(80, "Waiting for device upgrading firmware...");
                        return;
                    }
                    // Only success sets DialogResult to OK. Error and failure close the form with
                    // whatever result it already has.
                    if (status == (int)EnumUpgradeState.Succeed)
                    {
                        UpdateStatus(100, "Waiting for device upgrading firmware...");
                        CMsgBox.MsgBox("Firmware upgrade succeed.");
                        FormClosedByCode = true;
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else if (status == (int)EnumUpgradeState.Error)
                        CMsgBox.MsgBoxErr("Hardware error.");
                    else
                        CMsgBox.MsgBoxErr("Firmware upgrade failed.");

                    // Repeats the same three-way split to write the status text shown in the
                    // device grids.
                    string strStatus = status == (int)EnumUpgradeState.Succeed ? "Firmware upgrade succeed" : (status == (int)EnumUpgradeState.Error ? "Hardware error" : "Firmware upgrade failed");
                    UpdateDeviceStatus(Client.DeviceID, strStatus);
                    CloseForm();
                }
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }

        public void ProcessUpgradeRestart(CClient obj)
        {
            // Restarts of other devices are ignored. RestartSucceed is run on the UI thread
            // through Invoke.
            if (Client.DeviceID == obj.DeviceID)
            {
                this.Invoke(new MethodInvoker(RestartSucceed));
            }
        }

        private void RestartSucceed()
        {
            // FormClosedByCode is set so the close below skips the confirmation box.
            FormClosedByCode = true;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            CloseForm();
        }

        /// <summary>
        /// Marshals itself to the UI thread through UpdateStatusFunc. Exceptions are shown as error
        /// messages instead of being raised to the caller.
        /// </summary>
        private void UpdateStatus(int percent, string status)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(UpdateStatusFunc, new object[] { percent, status });
                else
                {
                    progress.Position = percent;
                    label.Text = status;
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
                    // The flag must be set before Close, because Close raises FormClosing, which
                    // reads it.
                    FormClosedByCode = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }

        private void EnableTimer()
        {
            // Starts the countdown ticks, which fire every 10 ms as set in InitializeComponent.
            timer.Enabled = true;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Elapsed seconds are capped at RestartSeconds. For example, with RestartSeconds = 60
            // and 15.4 s elapsed, the remaining time is 60 - 16 = 44 and the bar shows
            // round(25.67) = 26%.
            double seconds = (Environment.TickCount - StartTick) / 1000.0;
            if (seconds > RestartSeconds)
                seconds = RestartSeconds;

            int secondsRemains = (int)(RestartSeconds - Math.Ceiling(seconds));
            int percent = (int)Math.Round(100 * seconds / RestartSeconds);
            UpdateStatus(percent, "Device is upgrading firmware, remains " + secondsRemains + " seconds...");

            // Once the full time has passed, the timer stops and the bar drops to 0 with a
            // restarting message.
            if (seconds >= RestartSeconds)
            {
                timer.Enabled = false;
                UpdateStatus(0, "Restarting...");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides placing the controls, it wires the Shown and FormClosing
        /// handlers that start and end the upgrade.
        /// </summary>
        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer();
            this.progress = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(0, 33);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(254, 38);
            this.label.TabIndex = 2;
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer
            // 
            this.timer.Interval = 10;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(10, 12);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(234, 18);
            this.progress.TabIndex = 4;
            // 
            // FormUpdateFirmwareProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 72);
            this.Controls.Add(this.label);
            this.Controls.Add(this.progress);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdateFirmwareProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upgrading Firmware";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUpdateFirmwareProgress_FormClosing);
            this.Shown += new System.EventHandler(this.FormUpdateFirmwareProgress_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.progress.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
