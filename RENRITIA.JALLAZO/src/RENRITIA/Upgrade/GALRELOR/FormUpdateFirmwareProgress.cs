/*
 * Runs a two-part firmware upload to one client device and shows its progress. When the form is
 * shown, it hooks three callbacks on the client's command handler, sends an upgrade request and
 * marks the device "Upgrading..." in the main device grid. Each device reply moves the upload one
 * step: acceptance sends DataPartOther, the reply for part 1 sends DataPartMCU, the reply for part
 * 2 waits, and the firmware status reports the final result. Handlers called off the UI thread
 * re-invoke themselves on it. Every ending path goes through CloseForm, which sets a flag so
 * FormClosing skips the user prompt and then unhooks the callbacks.
 */
using RENRITIA.JALLAZO;
using System;
using System.Windows.Forms;

namespace RENRITIA.Upgrade.GALRELOR
{
    public partial class FormUpdateFirmwareProgress : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Client must be set before the form is shown, because the Shown handler uses it at once;
        /// the two byte arrays are sent in the order DataPartOther, then DataPartMCU.
        /// </summary>
        public RENRITIA.JALLAZO.CClient Client;
        public byte[] DataPartOther;
        public byte[] DataPartMCU;

        /// <summary>
        /// Wraps UpdateStatus so that it can re-invoke itself on the UI thread with its two
        /// arguments.
        /// </summary>
        RENRITIA.JALLAZO.CDelegate.delegateV2IS UpdateStatusFunc = null;
        int RestartSeconds = 0;
        /// <summary>
        /// timer_Tick compares the Environment.TickCount milliseconds elapsed since StartTick with
        /// RestartSeconds.
        /// </summary>
        int StartTick = 0;
        /// <summary>
        /// Set by the constructor and cleared once a close goes ahead, so it points at the open
        /// form or is null.
        /// </summary>
        public static FormUpdateFirmwareProgress Instance;

        /// <summary>
        /// Becomes true only in CloseForm, just before Close, so closes done by code skip the
        /// confirmation prompt.
        /// </summary>
        bool FormClosedByCode = false;
        public FormUpdateFirmwareProgress()
        {
            InitializeComponent();
            Instance = this;

            if (UpdateStatusFunc == null)
                UpdateStatusFunc = new RENRITIA.JALLAZO.CDelegate.delegateV2IS(UpdateStatus);
        }

        #region 更新设备信息栏
        /// <summary>
        /// Updates only the first record whose DeviceID matches, then refreshes the main grid and
        /// the upgrade manager window; if no record matches, nothing changes.
        /// </summary>
        public void UpdateDeviceStatus(string deviceID, string status)
        {
            foreach (RENRITIA.JALLAZO.CDeviceRec d in RENRITIA.JALLAZO.FormMain.Instance.ListDevice)
            {
                if (d.DeviceID == deviceID)
                {
                    d.Status = status;
                    RENRITIA.JALLAZO.FormMain.Instance.gridDevice.RefreshDataSource();
                    UpgradeManager.Instance.UpdateWindow();
                    break;
                }
            }
        }
        #endregion

        private void FormUpdateFirmwareProgress_Shown(object sender, EventArgs e)
        {
            UpdateStatus(0, "Request upgrading firmware...");

            // Register events
            this.Client.CmdHandler.UpgradeConfirmCallback = new RENRITIA.JALLAZO.CDelegate.delegateV1I(ProcessUpgradeConfirm);
            // The callbacks are registered before the request is sent, so a quick reply from the
            // device finds its handler in place.
            this.Client.CmdHandler.UpgradePartReplyCallback = new RENRITIA.JALLAZO.CDelegate.delegateV2II(ProcessUpgradePartReply);
            this.Client.CmdHandler.UpgradeMgrDeviceStatusCallback = new RENRITIA.JALLAZO.CDelegate.delegateV1I(ProcessFirmwareStatus);
            
            // Send Upgrade request
            this.Client.CmdSender.SendUpgradeRequest();

            // Update Status
            UpdateDeviceStatus(this.Client.DeviceID, "Upgrading...");
        }

        private void FormUpdateFirmwareProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close the user starts asks for confirmation, and answering No cancels it; a close
            // started by CloseForm goes straight on.
            if (!FormClosedByCode)
            {
                string info;
                info = "Progress hasn't finished.\r\n";
                info += "If you continue to close, applicaton will not match with device, \r\n";
                info += "so please reboot device after you do close.";

                DialogResult ret = CMsgBox.ConfirmBox(info, "Warning! Are you sure to close?");
                if (ret == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Clearing Instance and the three callbacks stops later device messages from reaching
            // this closed form.
            Instance = null;

            // Unregister events
            this.Client.CmdHandler.UpgradeConfirmCallback = null;
            this.Client.CmdHandler.UpgradePartReplyCallback = null;
            this.Client.CmdHandler.UpgradeMgrDeviceStatusCallback = null;
        }
        #region 协议处理
        private void ProcessUpgradeConfirm(int status)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Calls this same method again on the UI thread through the registered
                    // callback, then returns so the body runs only once.
                    this.Invoke(this.Client.CmdHandler.UpgradeConfirmCallback, new object[]{status});
                    return;
                }
                // Process result
                if (status == 1)
                {
                    UpdateStatus(10, "Sending firmware file...");
                    this.Client.CmdSender.SendUpgradePart(this.DataPartOther);
                }
                else
                {
                    // 设备拒绝升级
                    CMsgBox.MsgBox("Device refuse to upgrade firmware.");
                    CloseForm();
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
                {
                    this.Invoke(this.Client.CmdHandler.UpgradePartReplyCallback, new object[] { partIndex, status });
                    return;
                }
                // Process result
                if (status == 1)
                {
                    // The part index says which upload the device acknowledged: part 1
                    // (DataPartOther) leads to sending DataPartMCU at 50%, and part 2 leads to
                    // waiting for the firmware status at 80%.
                    if (partIndex == 1)
                    {
                        // Send next part
                        UpdateStatus(50, "Sending firmware file...");
                        this.Client.CmdSender.SendUpgradePart(this.DataPartMCU);
                    }
                    else if (partIndex == 2)
                    {
                        UpdateStatus(80, "Waiting for device upgrading firmware...");
                    }
                    else
                    {
                        CMsgBox.MsgBoxErr("Invalid partIndex:" + partIndex.ToString());
                        CloseForm();
                    }
                }
                else if (status == 2)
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
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }

        /// <summary>
        /// 状态：0 - 升级中，1 - 升级成功，2 - 硬件异常
        /// </summary>
        /// <param name="status"></param>
        private void ProcessFirmwareStatus(int status)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(this.Client.CmdHandler.UpgradeMgrDeviceStatusCallback, new object[] { status });
                    return;
                }
                // Status 0 means upgrading is still in progress, so the form keeps waiting. Status 1
                // is success and 2 is a hardware error; any other value is reported as failure, and
                // the form then closes.
                if (status == 0)
                {
                    UpdateStatus(80, "Waiting for device upgrading firmware...");
                    return;
                }
                if (status == 1)
                {
                    UpdateStatus(100, "Waiting for device upgrading firmware...");
                    CMsgBox.MsgBox("Firmware upgrade succeed.");
                    // Setting OK here lets a caller using ShowDialog see success; the error
                    // branches leave DialogResult unset.
                    this.DialogResult = DialogResult.OK;
                }
                else if (status == 2)
                {
                    CMsgBox.MsgBoxErr("Hardware error.");
                }
                else
                {
                    CMsgBox.MsgBoxErr("Firmware upgrade failed.");
                }
                // Maps the code to the grid text: 2 gives "Hardware error", 1 gives success, and
                // any other value, such as 5, gives failure.
                string sStatus = status == 2 ? "Hardware error" : (status == 1 ? "Firmware upgrade succeed" : "Firmware upgrade failed");
                this.UpdateDeviceStatus(this.Client.DeviceID, sStatus);

                CloseForm();
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }
#endregion

        /// <summary>
        /// Called with a client that has logged in again; it acts only when that client's DeviceID
        /// matches this form's device, and then ends with OK on the UI thread.
        /// </summary>
        public void ProcessUpgradeRestart(RENRITIA.JALLAZO.CClient obj)
        {
            // 升级完成的设备重新登入
            if (this.Client.DeviceID == obj.DeviceID)
            {
                this.Invoke(new MethodInvoker(RestartSucceed));
            }
        }

        private void RestartSucceed()
        {
            this.DialogResult = DialogResult.OK;
            CloseForm();
        }

        #region 小功能函数
        #region private void UpdateStatus(int percent, string status)
        /// <summary>
        /// Exceptions here and in the other handlers are shown in a message box and not passed on
        /// to the caller.
        /// </summary>
        private void UpdateStatus(int percent, string status)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(this.UpdateStatusFunc, new object[] { percent, status });
                    return;
                }

                // Percent values are 0, 10, 50, 80 and 100 from the protocol handlers, and 0 to
                // 100 from the timer.
                this.progress.Position = percent;
                this.label.Text = status;
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }
        #endregion

        #region 关闭窗口
        private void CloseForm()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(CloseForm));
                    return;
                }

                // The flag must be set before Close, because Close raises FormClosing at once and
                // the handler reads the flag.
                this.FormClosedByCode = true;
                this.Close();
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }
        #endregion

        #region 等待设备重启完成
        private void EnableTimer()
        {
            // The designer sets the interval to 10 ms, so the countdown text refreshes about every
            // 10 ms.
            this.timer.Enabled = true;
        }
        private void timer_Tick(object sender, EventArgs e)
        {
            // Worked example with RestartSeconds 30 and 12.4 s elapsed: Remains = 30 − ceil(12.4)
            // = 17, and Perc = round(100·12.4/30) = 41.
            double NowSeconds = (Environment.TickCount - StartTick) / 1000d;
            // Clamping keeps the bar at no more than 100% and Remains at no less than 0 once the
            // wait has passed.
            if (NowSeconds > RestartSeconds)
                NowSeconds = RestartSeconds;

            int Remains = (int)(RestartSeconds - Math.Ceiling(NowSeconds));
            int Perc = (int)Math.Round(100d * NowSeconds / RestartSeconds);
            UpdateStatus(Perc, "Device is upgrading firmware, remains " + Remains.ToString() + " seconds...");

            // When the time is up, the timer stops and the bar resets to 0 with "Restarting..."
            // while the form waits for ProcessUpgradeRestart.
            if (NowSeconds >= RestartSeconds)
            {
                this.timer.Enabled = false;
                UpdateStatus(0, "Restarting...");
            }
        }
        #endregion
        #endregion
    }
}
