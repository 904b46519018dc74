/*
 * Runs a device firmware upgrade behind a small progress dialog. When the form is shown, it
 * registers three callbacks on Client and sends an upgrade request. From then on, device replies
 * drive the process: a confirmation sends part 0, each acknowledged part sends the next, and a
 * final device status reports success or failure. Every handler marshals itself onto the UI thread
 * before it touches controls. FormClosedByCode tells a close started by code apart from a close by
 * the user, and only the user is asked to confirm.
 */
using System;
using System.Windows.Forms;
using RENRITIA.Upgrade;

namespace RENRITIA.Upgrade.JALLAZO
{
    /// <summary>
    /// Form DeviceManageFormUpdateFirmwareProgress.
    /// </summary>
    public partial class FormUpdateFirmwareProgress : DevExpress.XtraEditors.XtraForm
    {       
        /// <summary>
        /// CClient.
        /// </summary>
        public CClient Client;

        /// <summary>
        /// DataParts.
        /// </summary>
        public byte[][] DataParts;

        /// <summary>
        /// Firmware is upgrading.
        /// </summary>
        private bool IsUpgrading;

        /// <summary>
        /// UpdateStatusFunc.
        /// </summary>
        private CDelegate.delegateV2IS UpdateStatusFunc;

        /// <summary>
        /// This form should be closed by code.
        /// </summary>
        private bool FormClosedByCode;

        /// <summary>
        /// FormUpdateFirmwareProgress instance.
        /// </summary>
        public static FormUpdateFirmwareProgress Instance;

        /// <summary>
        /// FormUpdateFirmwareProgress.
        /// </summary>
        public FormUpdateFirmwareProgress()
        {
            InitializeComponent();
            // The static reference points at the most recently constructed form. FormClosing
            // clears it again whenever a close is not canceled.
            Instance = this;

            // Caches a delegate to UpdateStatus so that the method can re-invoke itself on the UI
            // thread when it is called from another thread.
            if (null == UpdateStatusFunc)
                UpdateStatusFunc = new CDelegate.delegateV2IS(UpdateStatus);
        }

        /// <summary>
        /// Show.
        /// </summary>
        private void FormUpdateFirmwareProgress_Shown(object sender, EventArgs e)
        {
            // Stays true until the device acknowledges the last part. While it is set,
            // ProcessFirmwareStatus ignores a success status.
            IsUpgrading = true;

            UpdateStatus(0, "Request upgrading firmware...");

            //Locate the necessary notification handlers.
            Client.UpgradeConfirmCallback = new CDelegate.delegateV1I(ProcessUpgradeConfirm);
            // The callbacks are registered before the request is sent, so a reply that arrives at
            // once already finds its handler.
            Client.UpgradePartReplyCallback = new CDelegate.delegateV2II(ProcessUpgradePartReply);
            Client.UpgradeMgrDeviceStatusCallback = new CDelegate.delegateV1I(ProcessFirmwareStatus);

            // The device answers through UpgradeConfirmCallback, which leads to
            // ProcessUpgradeConfirm.
            Client.SendUpgradeRequest();
            Client.Server.Manager.UpdateDeviceStatus(Client.DeviceSN, "Upgrading...");
        }

        /// <summary>
        /// Form closing.
        /// </summary>
        private void FormUpdateFirmwareProgress_FormClosing(object sender, FormClosingEventArgs e)
        {           
            // CloseForm and the success path set the flag, so only a close the user starts gets
            // the warning.
            if (!FormClosedByCode)
            {
                string msg = "Progress hasn't finished." + Environment.NewLine + "If you continue to close, applicaton will not match with device, " + Environment.NewLine + "so please reboot device after you do close.";
                DialogResult rs = CMsgBox.ConfirmBox(msg, "Warning! Are you sure to close?");
                if (DialogResult.No == rs)
                {
                    // Canceling keeps the form open and leaves the callbacks and Instance in
                    // place.
                    e.Cancel = true;
                    return;
                }
            }

            Instance = null;
            // Detaching the handlers stops later device notifications from reaching this closing
            // form.
            Client.UpgradeConfirmCallback = null;
            Client.UpgradePartReplyCallback = null;
            Client.UpgradeMgrDeviceStatusCallback = null;                    
        }

        /// <summary>
        /// Process UpgradeConfirm.
        /// </summary>
        private void ProcessUpgradeConfirm(int status)
        {            
            try
            {
                // When called from a non-UI thread, re-enters this same method on the UI thread
                // through the delegate registered in Shown.
                if (InvokeRequired)
                    Invoke(Client.UpgradeConfirmCallback, new object[] { status });
                else
                {
                    // A status of 1 means the device accepted the upgrade; any other value is
                    // treated as a refusal.
                    if (1 == status)
                    {
                        UpdateStatus(10, "Sending firmware file...");
                        // Only the first part is sent here. Each later part goes out from
                        // ProcessUpgradePartReply once the previous one is acknowledged, so one
                        // part is in flight at a time. An empty DataParts throws here, and the
                        // catch block shows the message.
                        Client.SendUpgradePart(DataParts[0]);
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

        /// <summary>
        /// Process UpgradePartReply.
        /// </summary>
        private void ProcessUpgradePartReply(int partIndex, int status)
        {
            try
            {
                if (InvokeRequired)
                    Invoke(Client.UpgradePartReplyCallback, new object[] { partIndex, status });
                else
                {
                    if (1 == status)
                    {
                        // A reply for part i sends part i+1. For example, with 4 parts, the reply
                        // for part 0 sends part 1 and sets the progress to 10 + 70*1/4 = 27 using
                        // integer division. The reply for part 2 sets it to 10 + 210/4 = 62.
                        if (partIndex < DataParts.Length - 1)
                        {
                            Client.SendUpgradePart(DataParts[partIndex + 1]);
                            UpdateStatus(10 + (70 * (partIndex + 1) / DataParts.Length), "Waiting for device upgrading firmware...");
                        }
                        else if (partIndex == DataParts.Length - 1)
                        {
                            // The reply for the last part fixes the progress at 80. Clearing
                            // IsUpgrading then lets ProcessFirmwareStatus accept the device's
                            // final success status.
                            UpdateStatus(80, "Waiting for device upgrading firmware...");
                            IsUpgrading = false;
                        }
                        else
                        {
                            // Reached for an index beyond the last part.
                            CMsgBox.MsgBoxErr("Invalid partIndex:" + partIndex.ToString());
                            
                            CloseForm();
                        }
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

        /// <summary>
        /// Process FirmwareStatus.
        /// </summary>
        private void ProcessFirmwareStatus(int status)
        {
            try
            {
                if (InvokeRequired)
                    Invoke(Client.UpgradeMgrDeviceStatusCallback, new object[] { status });
                else
                {
                    if (1 == status)
                    {
                        // A success reported while parts are still being sent is ignored, and the
                        // form stays open.
                        if (IsUpgrading)
                            return;

                        UpdateStatus(100, "Firmware upgrade succeed.");
                        CMsgBox.MsgBox("Firmware upgrade succeed.");

                        // Setting DialogResult on a modal form already starts the close (under
                        // Mono at once, in this setter); like CloseForm below, it asks no prompt.
                        FormClosedByCode = true;
                        DialogResult = DialogResult.OK;
                    }
                    else if (2 == status)
                        CMsgBox.MsgBoxErr("Hardware error.");
                    else
                        CMsgBox.MsgBoxErr("Firmware upgrade failed.");
                    

                    string StatusStr = status == 2 ? "Hardware error" : (status == 1 ? "Firmware upgrade succeed" : "Firmware upgrade failed");
                    Client.Server.Manager.UpdateDeviceStatus(Client.DeviceSN, StatusStr);

                    // Every status path that does not return early ends here, so the form closes
                    // after the message and after the device status update.
                    CloseForm();
                }
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }

        /// <summary>
        /// Update status.
        /// </summary>
        private void UpdateStatus(int percent, string status)
        {
            try
            {
                // Device callbacks can call this from other threads, so the control updates are
                // marshaled onto the UI thread.
                if (InvokeRequired)
                    Invoke(UpdateStatusFunc, new object[] { percent, status });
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

        /// <summary>
        /// Close form.
        /// </summary>
        private void CloseForm()
        {
            try
            {
                // Marshals the close onto the UI thread when it is requested from a callback
                // thread.
                if (InvokeRequired)
                    Invoke(new MethodInvoker(CloseForm));
                else
                {
                    // The flag is set before Close so that FormClosing skips the confirmation
                    // prompt.
                    FormClosedByCode = true;
                    Close();
                }          
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }
    }
}
