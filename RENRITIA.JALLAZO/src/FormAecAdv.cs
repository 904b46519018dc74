/*
 * Shows live echo-canceller status for one channel and edits two of its settings. The constructor
 * takes the module's core data as DataDmAec, builds the controls and fills them from the
 * per-channel arrays; FireByCode is set while code fills the editors so their change handlers
 * ignore those changes. Once loaded, the form subscribes to status updates; each update selects
 * this channel's entry, moves to the UI thread if needed, and refreshes six bars and two bulbs.
 * Edits go into the DataAec arrays, and the non-linear setting is also pushed to the module's
 * properties. Closing unsubscribes and clears the parent's slot.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using RENRITIA.Utils;
using RENRITIA.Interfaces;
using RENRITIA.StatusUpdate;

namespace RENRITIA.JALLAZO
{
    public partial class FormAecAdv : FormStatusCtrlDlg
    {

        public DataDmAec DataAec;
        /// <summary>
        /// Zero-based index into every DataAec per-channel array; the title shows it plus one. It
        /// is compared with DataAec.ChannelIndex, the channel the module's properties currently
        /// describe.
        /// </summary>
        public int ChannelIndex;
        /// <summary>The channel under the name the shared design view uses (002 FormAecAdv.I).</summary>
        public int I { get { return ChannelIndex; } }
        /// <summary>
        /// Dereferenced in OnFormClosing and OnFormClosed, so it must be assigned before the form
        /// closes.
        /// </summary>
        public FormDmAec ParentFormAec;

        public FormAecAdv(CModule module, int channelIndex)
            : base(module)
        {
            // The cast throws if the module's core data is not a DataDmAec.
            DataAec = (DataDmAec)Module.CoreData;
            ChannelIndex = channelIndex;
            InitializeComponent();
            // Init writes to the controls, so it must follow InitializeComponent.
            Init();
            UpdateUIForPrivilege();
            StatusAttrType = EnumAttrType.Attr_Unknown;
        }

        private void FormAecAdv_Load(object sender, EventArgs e)
        {
            // OnFormClosing passes the same attribute type to Unsubscribe; change both together.
            int attrType = 3605;
            Module.View.StatusUpdateCenter.Subscribe(Module,attrType, OnStatusUpdated);
        }

        /// <summary>
        /// Replaces the designer settings: the value range becomes -100 to +36. Two scales give red
        /// from +36 and green from 0; three scales add yellow from +24. Updates are batched between
        /// BeginUpdate and EndUpdate.
        /// </summary>
        private void OnInitVolumeBar(RENRITIA.DrawLib.GraphControls.ControlVolumeBar oVolumeBar, float value, bool bTwoColorScales = true)
        {
            oVolumeBar.BeginUpdate();
            oVolumeBar.ControlBackColor = this.BackColor;
            oVolumeBar.ClearColorScales();
            if (bTwoColorScales)
            {
                oVolumeBar.AddColorScale(+36, RENRITIA.DrawLib.GraphControls.TColorPair.VolRedColorPair);
                oVolumeBar.AddColorScale(0, RENRITIA.DrawLib.GraphControls.TColorPair.VolGreenColorPair);
            }
            else
            {
                oVolumeBar.AddColorScale(+36, RENRITIA.DrawLib.GraphControls.TColorPair.VolRedColorPair);
                oVolumeBar.AddColorScale(+24, RENRITIA.DrawLib.GraphControls.TColorPair.VolYellowColorPair);
                oVolumeBar.AddColorScale(0, RENRITIA.DrawLib.GraphControls.TColorPair.VolGreenColorPair);
            }
            oVolumeBar.ClearValueScales();
            oVolumeBar.AddValueScales(new float[] { -64, -54, -45, -36, -27, -18, -9, 0, 9, 18, 27, 36 });
            oVolumeBar.ValueMaxLtd = +36;
            oVolumeBar.ValueMinLtd = -100;
            oVolumeBar.Value = value;
            oVolumeBar.EndUpdate(false);
        }



        /// <summary>
        /// Shows the AEC number and the channel in the title; the AEC window calls it again when
        /// the numbering changes.
        /// </summary>
        public void UpdateAecIndexAndTitle()
        {
            this.Text = "AEC #" + DataAec.AecNumber.ToString()   + " Advanced - Channel " + (ChannelIndex + 1).ToString();
        }

        private void Init()
        {
            UpdateAecIndexAndTitle();

            FireByCode = true;
            OnInitVolumeBar(this.controlStatus1, DataAec.ERL[ChannelIndex], true);
            OnInitVolumeBar(this.controlStatus2, DataAec.ERLE[ChannelIndex], true);
            OnInitVolumeBar(this.controlStatus3, DataAec.TER[ChannelIndex], true);
            OnInitVolumeBar(this.controlStatus4, DataAec.Ref[ChannelIndex], false);
            OnInitVolumeBar(this.controlStatus5, DataAec.Mic[ChannelIndex], false);
            OnInitVolumeBar(this.controlStatus6, DataAec.Out[ChannelIndex], false);

            // The starting bulb uses ERL against this channel's minimum threshold; for example ERL
            // 5 with threshold 0 lights it. Live updates use EchoDetect instead.
            checkEchoDetect.SetChecked((decimal)DataAec.ERL[ChannelIndex] > DataAec.MinThreshold[ChannelIndex]);
            checkEchoPathChanged.SetChecked(false);

            // EnumItem turns the stored index into the text shown in the combo.
            comboNonlinear.Text = CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, DataAec.Nonlinear_Processing[ChannelIndex]);
            spinMinThreshold.Value = DataAec.MinThreshold[ChannelIndex];

            FireByCode = false;
        }

        /// <summary>
        /// Unlike Init, this does not set FireByCode, so any change it makes reaches the edit
        /// handlers.
        /// </summary>
        public override void UpdateUIFromCoreData()
        {
            comboNonlinear.Text = CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, DataAec.Nonlinear_Processing[ChannelIndex]);
            spinMinThreshold.Value = DataAec.MinThreshold[ChannelIndex];
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor oProp = (ModulePropertyDescriptor)sender;

            // Only this property name is mirrored; other names leave the form unchanged.
            if (oProp.Name == "Non-linear Processing")
            {
                comboNonlinear.Text = CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, DataAec.Nonlinear_Processing[ChannelIndex]);
            }
            FireByCode = false;
        }


        private void comboNonlinear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            // IndexOfEnum maps the combo text back to the index stored as sbyte.
            DataAec.Nonlinear_Processing[ChannelIndex] = (sbyte)CRepositoryLib.Instance.IndexOfEnum(comboNonlinear.Text, DT._enum_Non_linear_processing);
            // If the module describes another channel, ChangeChannel switches it and pushes all of
            // this channel's properties, the new value included; otherwise just this one property
            // is set immediately.
            if (ChannelIndex != DataAec.ChannelIndex)
                ChangeChannel(ChannelIndex);
            else
                Module.SetPropertyValueImmediately("Non-linear Processing", CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, DataAec.Nonlinear_Processing[ChannelIndex]));
        }

        /// <summary>
        /// Makes channel i the module's current channel, copies five of its values into module
        /// properties, then refreshes the main property grid.
        /// </summary>
        private void ChangeChannel(int i)
        {

            DataAec.ChannelIndex = i;

            Module.SetPropertyValue("Channel", DataAec.Channel[i]);
            Module.SetPropertyValue("AEC Enabled", DataAec.Aec_Enabled[i]);
            Module.SetPropertyValue("Noise Reduction", DataAec.Noise_Reduction[i].ToString());
            Module.SetPropertyValue("Channel Identifier", DataAec.Channel_Identifier[i]);
            Module.SetPropertyValue("Non-linear Processing", CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, DataAec.Nonlinear_Processing[i]));
            FormMain.Instance.propertyGrid.Refresh();
        }

        private void spinMinThreshold_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            // Only stored in DataAec; no module property is set here.
            DataAec.MinThreshold[ChannelIndex] = spinMinThreshold.Value;
        }

        private void OnStatusUpdated(object sender, StatusArgs args)
        {
            // The status value carries one AecStatus per channel, indexed by ChannelIndex.
            AecStatus[] aecStatusAll = (AecStatus[])args.StatusItem.Value;
            this.UpdateStatus(aecStatusAll[ChannelIndex]);
        }

        public void UpdateStatus(AecStatus aecStatus)
        {

            // While status updates are stopped, incoming updates are dropped.
            if (IsStoppingStatusUpdate) return;
            // Updates can arrive off the UI thread; BeginInvoke queues a call back into this
            // method on the UI thread without waiting, and failures are logged.
            if (controlStatus1.InvokeRequired)
                try
                {
                    IsInvoking = true;
                    base.BeginInvoke(new System.Action(() => UpdateStatus(aecStatus)));
                    IsInvoking = false;
                }
                catch (Exception e)
                {
                    Log.Error(e.ToString());
                }
            else
                lock (this)
                    UpdateStatusCore(aecStatus);

        }

        private void UpdateStatusCore(AecStatus aecStatus)
        {
            try
            {
                System.Diagnostics.Debug.Print("updateStatus:" + DateTime.Now.ToString());
                // Console output is limited to channel 0.
                if (aecStatus.ChannelIndex == 0)
                    Utils.Util.PrintConsole("UI == " + aecStatus.ERL.ToString() + "  " + aecStatus.ERLE.ToString() + "  " + aecStatus.Mic.ToString() + "  " + aecStatus.Out.ToString() + "  " + aecStatus.Ref.ToString() + "  " + aecStatus.TER.ToString());

                SuspendLayout();
                controlStatus1.Value = aecStatus.ERL;
                controlStatus2.Value = aecStatus.ERLE;
                controlStatus3.Value = aecStatus.TER;
                controlStatus4.Value = aecStatus.Ref;
                controlStatus5.Value = aecStatus.Mic;
                controlStatus6.Value = aecStatus.Out;
                checkEchoDetect.SetChecked(EchoDetect(aecStatus.Ref, aecStatus.Mic, aecStatus.ERL));
                // Must read LastERLE before the next line overwrites it. Example: last ERLE 10,
                // now 30, difference 20 exceeds 18, so the bulb lights.
                checkEchoPathChanged.SetChecked(EchoPath(DataAec.LastERLE[ChannelIndex], aecStatus.ERLE));
                DataAec.LastERLE[ChannelIndex] = aecStatus.ERLE;
                ResumeLayout(false);
            }
            catch(Exception e)
            {
                Log.Error(e.ToString());
            }
        }

        private bool EchoDetect(float Ref, float Mic, float ERL)
        {
            // All bounds are exclusive. Example: Ref -40, Mic -50, ERL 5 gives true; ERL 12 or Ref
            // -90 gives false.
            return Ref > -85f && Mic > -85f && ERL < 10f && ERL > -60f;
        }

        private bool EchoPath(float LastERLE, float ERLE)
        {
            // Absolute difference, so a rise or a fall counts; a change of exactly 18 does not.
            return Math.Abs(LastERLE - ERLE) > 18f;
        }

        /// <summary>
        /// Bringing this window forward makes its channel the module's current one.
        /// </summary>
        protected virtual void FormAecAdv_Activated(object sender, EventArgs e)
        {
            if (ChannelIndex != DataAec.ChannelIndex)
                ChangeChannel(ChannelIndex);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Stops further status callbacks before the parent is told the form is closing.
            Module.View.StatusUpdateCenter.Unsubscribe(Module, 3605, OnStatusUpdated);
            ParentFormAec.ChildFormClosing(this);
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Clears the parent's slot for this channel so it no longer refers to the closed form.
            ParentFormAec.FormAdvs[ChannelIndex] = null;
            FormMain.Instance.BringToFront();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Only the two editors follow the privilege; the status bars and bulbs are display only.
        /// </summary>
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            this.comboNonlinear.ReadOnly = readOnly;
            this.spinMinThreshold.ReadOnly = readOnly;
        }
    }
}
