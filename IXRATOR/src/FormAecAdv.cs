using System;
using System.Windows.Forms;
using RENRITIA.DrawLib.GraphControls;
using DevExpress.XtraEditors;
namespace IXRATOR
{
    public partial class FormAecAdv : FormStatusCtrlDlg
    {
        /// <summary>
        /// The module's shared core data; each per-channel array in it is read and written at index
        /// I.
        /// </summary>
        public DataDmAec DataAec;
        /// <summary>
        /// Zero-based channel index; the title shows it as I + 1.
        /// </summary>
        public int I;
        /// <summary>
        /// Must be assigned before the form closes, because OnFormClosed clears FormAdvs[I] through
        /// it.
        /// </summary>
        public FormDmAec ParentFormAec;

        #region Constructor
        public FormAecAdv(CModule module, int i) : base(module)
        {
            // Module is set by the base constructor, so the cast can run here. Controls exist only
            // after InitializeComponent, which is why Init follows it.
            DataAec = (DataDmAec)Module.CoreData;
            I = i;
            InitializeComponent();
            Init();
            UpdateUIForPrivilege();
            UpdateAecIndexAndTitle();//needs to be after init
            // StatusAttrType is only known after UpdateAecIndexAndTitle has run.
            if (StatusAttrType != EnumAttrType.Attr_Unknown)
                OpenStatus(StatusAttrType);
        }

        #endregion Constructor
        #region Business

        public void UpdateAecIndexAndTitle()
        {
            int aecNumber = DataAec.AecNumbers[I];//the global aec index selected in cascade bar
            // Example: aecNumber 3 gives AEC_Status_1 + 2 and, for I = 0, the title "AEC Advanced
            // - Channel 1 - AEC3". A number of 0 or less gives Attr_Unknown and "?", so no status
            // is opened.
            StatusAttrType = aecNumber > 0 ? EnumAttrType.AEC_Status_1 + aecNumber - 1 : EnumAttrType.Attr_Unknown;
            String aecName = aecNumber > 0 ? "AEC" + aecNumber : "?";
            Text = "AEC Advanced - Channel " + (I + 1) + " - " + aecName;
        }

        /// <param name="oVolumeBar">要初始化的色条(在设计器里创建的)</param>
        /// <param name="value">音量值</param>
        /// <param name="bTwoColorScales">是否只是两节(红、绿),不是则是三节</param>
        private void OnInitVolumeBar(ControlVolumeBar oVolumeBar, float value, bool bTwoColorScales = true)
        {
            ControlVolumeBar oColorBar = oVolumeBar;
            oColorBar.BeginUpdate();
            oColorBar.ControlBackColor = BackColor;
            // Color bands are rebuilt each time: red from +36 and green from 0, with a yellow band
            // from +24 when three bands are requested. The meter accepts values from -100 to +36.
            oColorBar.ClearColorScales();
            if (bTwoColorScales)
            {
                oColorBar.AddColorScale(+36.0f, TColorPair.VolRedColorPair);
                oColorBar.AddColorScale(+00.0f, TColorPair.VolGreenColorPair);
            }
            else
            {
                oColorBar.AddColorScale(+36.0f, TColorPair.VolRedColorPair);
                oColorBar.AddColorScale(+24.0f, TColorPair.VolYellowColorPair);
                oColorBar.AddColorScale(+00.0f, TColorPair.VolGreenColorPair);
            }
            oColorBar.ClearValueScales();
            oColorBar.AddValueScales(new float[] { -64.0f, -54.0f, -45.0f, -36.0f, -27.0f, -18.0f, -9.0f, 0.0f, 9.0f, 18.0f, 27.0f, 36.0f });
            oColorBar.ValueMaxLtd = 36.0f;
            oColorBar.ValueMinLtd = -100.0f;
            oColorBar.Value = value;
            oColorBar.EndUpdate(false);
        }


        private void Init()
        {
            FireByCode = true;
            OnInitVolumeBar(controlStatus1, DataAec.ERL[I]);
            OnInitVolumeBar(controlStatus2, DataAec.ERLE[I]);
            OnInitVolumeBar(controlStatus3, DataAec.TER[I]);
            OnInitVolumeBar(controlStatus4, DataAec.Ref[I], false);
            OnInitVolumeBar(controlStatus5, DataAec.Mic[I], false);
            OnInitVolumeBar(controlStatus6, DataAec.Out[I], false);
            // The starting bulb compares ERL with MinThreshold, which is a different rule from the
            // one EchoDetect applies during status updates.
            checkEchoDetect.SetChecked((decimal)DataAec.ERL[I] > DataAec.MinThreshold[I]);
            checkEchoPathChanged.SetChecked(false);
            // EnumItem turns the stored index into the text shown in the combo.
            comboNonlinear.Text = CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, DataAec.Nonlinear_Processing[I]);
            spinMinThreshold.Value = DataAec.MinThreshold[I];
            FireByCode = false;

        }

        /// <summary>
        /// Refreshes only the two editors; the meters are left to UpdateStatus.
        /// </summary>
        public override void UpdateUIFromCoreData()
        {
            comboNonlinear.Text = CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, DataAec.Nonlinear_Processing[I]);
            spinMinThreshold.Value = DataAec.MinThreshold[I];
        }


        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor mpd = (ModulePropertyDescriptor)sender;
            // Only the non-linear property is mirrored here. FireByCode keeps the combo handler
            // from writing the value straight back.
            if (mpd.Name == "Non-linear Processing") {
                comboNonlinear.Text = CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, DataAec.Nonlinear_Processing[I]);
            } 
          
            FireByCode = false;
        }

        private void comboNonlinear_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (FireByCode) return;
            // IndexOfEnum maps the combo text back to the stored index.
            DataAec.Nonlinear_Processing[I] = (sbyte)CRepositoryLib.Instance.IndexOfEnum(comboNonlinear.Text, DT._enum_Non_linear_processing);
            //if we are updating the same channel as on device, then update the device
            if (I == DataAec.ChannelIndex)
                Module.SetPropertyValueImmediately("Non-linear Processing", CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, DataAec.Nonlinear_Processing[I]));
            else
                ChangeChannel(I);
        }

        private void ChangeChannel(int i)
        {
            // ChannelIndex is set first, so later checks treat channel i as the module's current
            // channel. Every per-channel property of i is then pushed, and the property grid is
            // redrawn.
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
            // Only stored in the data; no module property is set here.
            DataAec.MinThreshold[I] = spinMinThreshold.Value;
        }

        #endregion Business
        #region Events

        public void UpdateStatus()
        {
            // Called off the UI thread, the method re-enters itself on the UI thread through a
            // synchronous Invoke. StopStatusUpdate is checked both before and after that hop.
            if (controlStatus1.InvokeRequired)
            {
                if (StopStatusUpdate) 
                    return;			

                try
                {
                    IsInvoking = true;
                    Invoke(new MethodInvoker(UpdateStatus), null);
                    IsInvoking = false;
                }
                catch (System.Exception ex)
                {
                    Log.Error(ex.ToString());
                }

            }
            else
            {
                lock (this)
                {
                    try
                    {
                        if (StopStatusUpdate) 
                            return;

                        SuspendLayout();
                        controlStatus1.Value = DataAec.ERL[I];
                        controlStatus2.Value = DataAec.ERLE[I];
                        controlStatus3.Value = DataAec.TER[I];
                        controlStatus4.Value = DataAec.Ref[I];
                        controlStatus5.Value = DataAec.Mic[I];
                        controlStatus6.Value = DataAec.Out[I];

                        // Echo detection code
                        checkEchoDetect.SetChecked(EchoDetect());

                        // Echo path changed code
                        checkEchoPathChanged.SetChecked(EchoPath());

                        // Must run after EchoPath, so the next update compares against this
                        // reading.
                        DataAec.LastERLE[I] = DataAec.ERLE[I];

                        ResumeLayout(false);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex.ToString());
                    }
                }
            }
            
        }

        /// <summary>
        /// False Alarm rejection:
        /// (1) far-end signal(Ref) is high
        /// (2) near-end signal(Mic) is high
        /// (3) ERL is between -60 and 10
        /// </summary>
        private bool EchoDetect()
        {
            // Example: Ref -40, Mic -50 and ERL -20 give true; ERL 10 or -60 gives false, because
            // both bounds are exclusive.
            return DataAec.Ref[I] > -85
                    && DataAec.Mic[I] > -85
                    && DataAec.ERL[I] < 10
                    && DataAec.ERL[I] > -60;
        }

        /// <summary>
        /// 当ERLE与上一次的值相差超过18时，认为是路径发生了变化
        /// </summary>
        private bool EchoPath()
        {
            // Example: last 30 and now 10 differ by 20, which gives true; a difference of exactly
            // 18 gives false.
            return Math.Abs(DataAec.LastERLE[I] - DataAec.ERLE[I]) > 18;
        }
        #endregion Events

        protected virtual void FormAecAdv_Activated(object sender, EventArgs e)
        {
            // Bringing this window forward switches the module to this form's channel.
            if (I != DataAec.ChannelIndex)
                ChangeChannel(I);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Clears the parent's slot, so a new dialog can be opened for this channel.
            ParentFormAec.FormAdvs[I] = null;
            FormMain.Instance.BringToFront();
            base.OnFormClosed(e);

        }

        
       public override void UpdateUIForPrivilegeImpl(bool readOnly)
       {
            // Both editors follow the privilege's read-only state.
            comboNonlinear.ReadOnly = readOnly;
            spinMinThreshold.ReadOnly = readOnly;
       }
    }
}
