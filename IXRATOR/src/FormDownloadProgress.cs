using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using System.Threading;

using Node;
using Math = System.Math;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormDownloadProgress : XtraForm
    {
        #region Parameter

        /// <summary>
        /// Caller sets this before the form is shown; Shown and every callback dereference it
        /// without a null check.
        /// </summary>
        public CClient Client;

        /// <summary>
        /// Its Length is sent with the download request, so it must be set before Shown fires.
        /// </summary>
        public byte[] DesignData;

        /// <summary>
        /// Must hold at least one group: the design reply always sends element 0. Its Count must
        /// equal the device's groupCount, or be 1 when the device reports zero.
        /// </summary>
        public List<byte[]> ListPresetGroup;

        private CDelegate.delegateV2IS UpdateStatusFunc;


        /// <summary>
        /// Timer baseline in Environment.TickCount milliseconds; each timed phase resets it.
        /// </summary>
        private int StartTick = int.MinValue;
        /// <summary>
        /// Expected length of the current timed phase; timer_Tick fills the bar over this span,
        /// e.g. after 1.5 s of a 3 s phase it shows 50.
        /// </summary>
        private int SpendSeconds;

        /// <summary>
        /// Set only by CloseForm, so FormClosing can tell a programmatic close from a user close
        /// and skip the warning.
        /// </summary>
        private bool FormClosedByCode = false;
        #endregion

        /// <summary>
        /// Becomes true only when the device reports ready; callers can read it after the dialog
        /// closes.
        /// </summary>
        public bool Downloaded = false;

        #region UI
        public FormDownloadProgress()
        {
            InitializeComponent();
            // Cached so UpdateStatus can marshal itself to the UI thread through Invoke.
            if (UpdateStatusFunc == null) UpdateStatusFunc = UpdateStatus;
            
        }
        #endregion

        #region EVENT
        private void FormDownloadProgress_Shown(object sender, EventArgs e)
        {
            this.UpdateStatus(0, "Request downloading design...");
            // Callbacks are hooked before the request goes out, so a quick reply is not lost.
            Client.CmdProcessor.DownloadConfirmCallback = ProcessDownloadConfirm;
            Client.CmdProcessor.DownloadDesignReplyCallback = ProcessDownloadDesignReply;
            Client.CmdProcessor.DownloadPresetReplyCallback = ProcessDownloadPresetReply;
            Client.CmdProcessor.DownloadDeviceReadyCallback = ProcessDeviceReady;
            Client.CmdProcessor.SendDownloadRequest(this.DesignData.Length);

            // timer2 watches the TCP link for the whole life of the dialog.
            this.timer2.Enabled = true;
        }
        private void FormDownloadProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!FormClosedByCode)
            {
                string text = "Progress hasn't finished.\r\nIf you continue to close, applicaton will not match with device, \r\nso please reboot device after you do close.";
                DialogResult DR = CMsgBox.ConfirmBox(text, "Warning! Are you sure to close?");
                if (DR == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Every reply callback is detached here, so none stays pointed at this form.
            Client.CmdProcessor.DownloadConfirmCallback = null;
            Client.CmdProcessor.DownloadDesignReplyCallback = null;
            Client.CmdProcessor.DownloadPresetReplyCallback = null;
            Client.CmdProcessor.DownloadDeviceReadyCallback = null;
        }
        #endregion

        #region function
        /// <summary>
        /// Step 1 reply. The device runs callbacks off the UI thread, so each handler re-invokes
        /// itself through the stored delegate before touching controls.
        /// </summary>
        private void ProcessDownloadConfirm(int status)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(Client.CmdProcessor.DownloadConfirmCallback, new object[] { status });
            }
            else
            {
                if (status == 1)
                {
                    UpdateStatus(100, "Request downloading design...");
                    UpdateStatus(0, "Downloading design...");
                    Client.CmdProcessor.SendDownloadDesign(DesignData);

                    // The design transfer is shown as a fixed three-second fill; the real end is
                    // the design reply.
                    SpendSeconds = 3;
                    StartTick = Environment.TickCount;
                    EnableTimer();
                    
                }
                else
                {
                    CMsgBox.MsgBox("Device refuse to download design.");
                    CloseForm();
                }
            }

        }

        /// <summary>
        /// Step 2 reply: the design is accepted, so the first preset group goes out and the bar
        /// jumps to half.
        /// </summary>
        private void ProcessDownloadDesignReply(int status)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(Client.CmdProcessor.DownloadDesignReplyCallback, new object[] { status });
            }
            else
            {
                if (status == 1)
                {
                    UpdateStatus(50, "Downloading preset...");
                    Client.CmdProcessor.SendDownloadPreset(ListPresetGroup[0]);
                }
                else
                {
                    CMsgBox.MsgBox("Device download design failed.");
                    CloseForm();
                }
            }
        }

        /// <summary>
        /// Step 3 reply, once per preset group. groupIndex works as the count of groups already
        /// taken and as the next index to send.
        /// </summary>
        private void ProcessDownloadPresetReply(int groupIndex, int groupCount, int status)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(Client.CmdProcessor.DownloadPresetReplyCallback, new object[] { groupIndex, groupCount, status });
            }
            else
            {
                if (status == 1)
                {
                    // A groupCount of 0 means the device treats the presets as one group.
                    bool testPass = (groupCount == 0 && ListPresetGroup.Count == 1) || (groupCount > 0 && ListPresetGroup.Count == groupCount);
                    if (!testPass)
                    {
                        CMsgBox.MsgBox("groupCount don't match.");
                        CloseForm();
                        return;
                    }

                    // All groups are in once groupIndex reaches groupCount, e.g. 3 of 3. The
                    // device then loads the design, shown as a ten-second fill until ready
                    // arrives.
                    bool reside = groupCount == 0 || (groupIndex == groupCount );
                    if (reside) // download finished
                    {
                        DisableTimer();
                        UpdateStatus(0, "Device is loading design...");
                        SpendSeconds = 10;
                        StartTick = Environment.TickCount;
                        EnableTimer();
                    }
                    else // download remain preset
                    {
                        // Presets fill the second half of the bar, e.g. 1 of 4 gives 50 + 12 = 62.
                        if (groupCount > 0) UpdateStatus(50 + 50 * groupIndex / groupCount, "Downloading preset...");
                        else UpdateStatus(100, "Downloading preset...");
                        // Relies on groupIndex < Count; the count check above keeps it in range.
                        Client.CmdProcessor.SendDownloadPreset(ListPresetGroup[groupIndex]);
                    }

                }
                else
                {
                    CMsgBox.MsgBox("Device download preset failed.");
                    CloseForm();
                }
            }
        }

        /// <summary>
        /// Final step: binds the client to the active design view and switches it to run mode.
        /// </summary>
        private void ProcessDeviceReady()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(Client.CmdProcessor.DownloadDeviceReadyCallback, new object[0]);
            }
            else
            {
                DisableTimer();
                Downloaded = true;

                UpdateStatus(100, "Device is loading design...");
                UpdateStatus(100, "Device is ready...");
                if (FormMain.Instance.ActiveDesign != null)
                {
                    ControlDesignView designView = FormMain.Instance.ActiveDesignView;
                    designView.ConnetedClient = Client;
                    Client.DesignView = designView;
                    Client.RunningMode = true;
                    // With FilePath cleared, the running view is no longer tied to a file on disk.
                    designView.FilePath = null;
                    designView.ToRunMode();

                    // Link bits come from the compiled view and are set before status feeds open.
                    Client.NetLinkBits = designView.NetLinkBitsCompiled;
                    SendStatusOpenAfterDownload(designView);

                    
                    // Short pause before closing, while status-open commands are still being sent.
                    Thread.Sleep(200);
                    this.CloseForm();
                }
            }
        }

        /// <summary>
        /// Opens a status feed for every module whose control dialog exists. AEC dialogs open one
        /// feed per advanced form.
        /// </summary>
        private void SendStatusOpenAfterDownload(ControlDesignView drawView)
        {
            Dictionary<EnumModuleType, EnumAttrType> dicProp = new Dictionary<EnumModuleType, EnumAttrType>()
            {
                { EnumModuleType.DM_Input_10_Channel, EnumAttrType.GALRELOR_Peak_Status },
                { EnumModuleType.Mixer_Auto_GainSharing, EnumAttrType.GSAutoM_Status },
                { EnumModuleType.Equalizer_Feedback_Suppressor, EnumAttrType.Feedback_Status },
                { EnumModuleType.Dynamic_CompLimiter, EnumAttrType.CompLimiter_Status },
                { EnumModuleType.Dynamic_Leveler, EnumAttrType.Leveler_Status },
                { EnumModuleType.Dynamic_Noise_Gate, EnumAttrType.NoiseGate_Status },
                { EnumModuleType.Dynamic_ANC, EnumAttrType.ANC_Status },
                { EnumModuleType.Dynamic_AGC, EnumAttrType.AGC_Status },
                { EnumModuleType.Router_SourceSelection, EnumAttrType.SourceSelection_Status },
                { EnumModuleType.Control_Level_Inc_Dec, EnumAttrType.LevelRamp_Status},
                { EnumModuleType.Control_Level_Inc_Dec_ganged, EnumAttrType.LevelRamp_Status},
                { EnumModuleType.Control_Level_Ramp, EnumAttrType.LevelRamp_Status},
                { EnumModuleType.Control_Level_Ramp_ganged, EnumAttrType.LevelRamp_Status},
                { EnumModuleType.Control_Mute, EnumAttrType.Mute_Status},
                { EnumModuleType.Control_Mute_ganged, EnumAttrType.Mute_Status},
                { EnumModuleType.Meter_Sig_Present, EnumAttrType.SigPresent_Status},
                { EnumModuleType.Meter_Peak, EnumAttrType.Peak_Status},
                { EnumModuleType.Meter_RMS, EnumAttrType.RMS_Status},
                { EnumModuleType.Meter_Logic, EnumAttrType.LogicMeter_Status},
            };
            CView view = drawView;
            CDocument doc = view.Document;
            CLayerCollectionObjectEnumerator em = doc.GetEnumerator();
            while (em.MoveNext())
            {
                CModuleNode node = em.Current as CModuleNode;
                if (node != null)
                {
                    Form frm = node.Module.ControlDlg;
                    if (frm != null)
                    {
                        EnumModuleType tp = node.Module.ModuleProto.ModuleType;

                        // This is not an else-if: an AEC dialog also falls through to the table
                        // lookup below.
                        if (frm is FormDmAec)
                        {
                            FormAecAdv[] forms = (frm as FormDmAec).FormAdvs;
                            if (forms != null)
                            {
                                foreach (FormAecAdv item in forms)
                                {
                                    if (item != null)
                                    {
                                        if (item.StatusAttrType != EnumAttrType.Attr_Unknown)
                                            Client.CmdProcessor.SendStatusOpen(tp, node.Module.ID, item.StatusAttrType);
                                    }
                                }
                            }
                        }
                        // The gain-sharing mixer takes its status type from its meter form and
                        // skips the table.
                        if (frm is FormAutoMixerGainSharing)
                        {
                            FormAutoMixerGainSharingMeter meter = (frm as FormAutoMixerGainSharing).FormMeter;
                            if (meter != null)
                            {
                                if (meter.StatusAttrType != EnumAttrType.Attr_Unknown)
                                    Client.CmdProcessor.SendStatusOpen(tp, node.Module.ID, meter.StatusAttrType);
                            }
                        }
                        else
                        {
                            // A module type missing from the table opens no feed.
                            foreach (EnumModuleType t in dicProp.Keys)
                            {
                                if (tp == t)
                                {
                                    Client.CmdProcessor.SendStatusOpen(tp, node.Module.ID, dicProp[t]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passing a null status moves the bar and keeps the current label.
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

                progress.Position = percent;
                if (status != null) label.Text = status;
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }

        /// <summary>
        /// Marshals to the UI thread and sets the flag first, so FormClosing does not ask the user.
        /// </summary>
        private void CloseForm()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(this.CloseForm));
                    return;
                }
                FormClosedByCode = true;
                this.Close();
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }

        #endregion

        #region Timer

        private void EnableTimer()
        {
            // With a 10 ms interval the bar animates smoothly between device replies.
            timer.Enabled = true;
        }
        private void DisableTimer()
        {
            timer.Enabled = false;
        }
        private void timer_Tick(object sender, EventArgs e)
        {
            // TickCount subtraction wraps, so the elapsed time stays right across a wraparound.
            double passed_seconds = (Environment.TickCount - StartTick) / 1000.0;
            // Clamped so the percent never goes above 100.
            if (passed_seconds > SpendSeconds) passed_seconds = SpendSeconds;

            int percent = (int)Math.Round(100.0 * passed_seconds / SpendSeconds);
            UpdateStatus(percent, null);

            if (passed_seconds >= SpendSeconds)
            {
                timer.Enabled = false;
            }
        }
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Polls the client flag; the first time it shows a closed link, the timer stops so the
            // message appears only once.
            if (Client.TcpClosed)
            {
                timer2.Enabled = false;
                CMsgBox.MsgBoxErr("Device is disconnected.");
                CloseForm();
            }
        }

        #endregion
        
    }
}
