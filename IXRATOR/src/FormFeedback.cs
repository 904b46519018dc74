using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormFeedback : FormStatusCtrlDlg
    {
        private DataFeedback feedback;
        private int N;

        /// <summary>
        /// feedback and N are read before Init, which needs the band count; UpdateUIForPrivilege
        /// runs after Init so read-only state applies to filled controls, and OpenStatus comes last
        /// once StatusAttrType is set.
        /// </summary>
        public FormFeedback(CModule module) : base(module)
        {
            feedback = (DataFeedback)Module.CoreData;
            N = feedback.N;
            StatusAttrType = EnumAttrType.Feedback_Status;

            InitializeComponent();
            Init();
            UpdateUIForPrivilege();
            OpenStatus(StatusAttrType);

        }

        private void Init()
        {
            // FireByCode keeps the change handlers from writing back to the data and property grid
            // while the controls are filled.
            FireByCode = true;
            this.Text = "Feedback Suppressor " + N.ToString() + " Band";
            int i;
            for (i = 1; i <= N; i++)
                comboBand.Properties.Items.Add("Band " + i.ToString());

            // Combo items were added in band order, so SelectedIndex equals the zero-based array
            // index; "Band 1" is index 0.
            i = feedback.BandIndex;
            comboBand.SelectedIndex = i;
            comboWidth.Properties.Items.Add("Narrow");
            comboWidth.Properties.Items.Add("Wide");
            comboWidth.SelectedIndex = feedback.Width ? 1 : 0;

            UtilUI.SetFreqValue(spinFreq, feedback.Center_Frequence_HZ[i]);
            spinGain.EditValue = feedback.Filter_Gain_dB[i];
            spinBandwidth.EditValue = feedback.Bandwidth_octaves[i];
            spinMaxDepth.EditValue = feedback.Max_Depth_dB;

            EnableControls();

            checkFixBand.Checked = feedback.Fix_Band[i];
            checkFixAll.Checked = feedback.Fix_All;
            checkBypass.Checked = feedback.Bypass_Band[i];
            checkBypassAll.Checked = feedback.Bypass_All;
            checkDragPoints.Checked = feedback.ShowDragPoints;
            checkBand.Checked = feedback.ShowSingleBandCurve;
            SetResetState();

            graphControl.ShowDragPoints = feedback.ShowDragPoints;
            graphControl.ShowSingleBandCurve = feedback.ShowSingleBandCurve;
            graphControl.BypassAll = feedback.Bypass_All;
            // The graph is given the full arrays for all bands; every handler that changes a band
            // value or bypass flag hands them over again and refreshes.
            graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                                    feedback.Filter_Gain_dB.ToDoubleArray(),
                                    feedback.Bandwidth_octaves.ToDoubleArray(),
                                    feedback.Bypass_Band.ToArray(),
                                    feedback.Fix_Band.ToArray());
            graphControl.ActiveBandIndex = feedback.BandIndex;
            graphControl.SetFixAll(feedback.Fix_All);
            FireByCode = false;
        }

        private void SetResetState()
        {
            // Reset All is enabled exactly when it would change something: Fix All off and at
            // least one band unfixed. With N of zero the loop finds nothing and the button stays
            // disabled.
            if (feedback.Fix_All)
            {
                btnResetAll.Enabled = false;
            }
            else
            {
                for (int ii = 0; ii < N; ii++)
                {
                    if (!feedback.Fix_Band[ii])
                    {
                        btnResetAll.Enabled = true;
                        return;
                    }
                }
                btnResetAll.Enabled = false;
            }
        }

        /// <summary>
        /// Refills every control from the data as Init does, but without adding combo items;
        /// calling Init here would duplicate the band and width lists.
        /// </summary>
        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;

            int i = feedback.BandIndex;
            comboBand.SelectedIndex = i;
            comboWidth.SelectedIndex = feedback.Width ? 1 : 0;
            UtilUI.SetFreqValue(spinFreq, feedback.Center_Frequence_HZ[i]);
            spinGain.EditValue = feedback.Filter_Gain_dB[i];
            spinBandwidth.EditValue = feedback.Bandwidth_octaves[i];
            spinMaxDepth.EditValue = feedback.Max_Depth_dB;
            EnableControls();

            checkFixBand.Checked = feedback.Fix_Band[i];
            checkFixAll.Checked = feedback.Fix_All;
            checkBypass.Checked = feedback.Bypass_Band[i];
            checkBypassAll.Checked = feedback.Bypass_All;
            checkDragPoints.Checked = feedback.ShowDragPoints;
            checkBand.Checked = feedback.ShowSingleBandCurve;
            SetResetState();

            graphControl.ShowDragPoints = feedback.ShowDragPoints;
            graphControl.ShowSingleBandCurve = feedback.ShowSingleBandCurve;
            graphControl.BypassAll = feedback.Bypass_All;
            graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                                    feedback.Filter_Gain_dB.ToDoubleArray(),
                                    feedback.Bandwidth_octaves.ToDoubleArray(),
                                    feedback.Bypass_Band.ToArray(),
                                    feedback.Fix_Band.ToArray());
            graphControl.ActiveBandIndex = feedback.BandIndex;
            graphControl.SetFixAll(feedback.Fix_All);
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor md = (ModulePropertyDescriptor)sender;
            // Mirrors a change made in the property grid into this form. FireByCode stays set so
            // the control updates do not send the value straight back, except after the Band
            // branch, where SwitchBand has already cleared it.
            if (md.Name == "Band")
            {
                SwitchBand(feedback.BandIndex);
            }
            else if (md.Name == "Center Frequence (Hz)")
            {
                spinFreq.EditValue = feedback.Center_Frequence_HZ[feedback.BandIndex];
                graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                            feedback.Filter_Gain_dB.ToDoubleArray(),
                            feedback.Bandwidth_octaves.ToDoubleArray(),
                            feedback.Bypass_Band.ToArray(),
                            feedback.Fix_Band.ToArray());
                graphControl.Refresh();
            }
            else if (md.Name == "Filter Gain (dB)")
            {
                spinGain.EditValue = feedback.Filter_Gain_dB[feedback.BandIndex];
                graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                            feedback.Filter_Gain_dB.ToDoubleArray(),
                            feedback.Bandwidth_octaves.ToDoubleArray(),
                            feedback.Bypass_Band.ToArray(),
                            feedback.Fix_Band.ToArray());
                graphControl.Refresh();
            }
            else if (md.Name == "Bandwidth (octaves)")
            {
                spinBandwidth.EditValue = feedback.Bandwidth_octaves[feedback.BandIndex];
                graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                            feedback.Filter_Gain_dB.ToDoubleArray(),
                            feedback.Bandwidth_octaves.ToDoubleArray(),
                            feedback.Bypass_Band.ToArray(),
                            feedback.Fix_Band.ToArray());
                graphControl.Refresh();
            }
            else if (md.Name == "Max Depth (dB)")
            {
                spinMaxDepth.EditValue = feedback.Max_Depth_dB;
            }
            else if (md.Name == "Width")
            {
                comboWidth.SelectedIndex = feedback.Width ? 1 : 0;
            }
            else if (md.Name == "Fix Band")
            {
                checkFixBand.Checked = feedback.Fix_Band[feedback.BandIndex];
                graphControl.SetFixBand(checkFixBand.Checked);
                graphControl.Refresh();
                EnableControls();
                SetResetState();
            }
            else if (md.Name == "Fix All")
            {
                checkFixAll.Checked = feedback.Fix_All;
                graphControl.SetFixAll(feedback.Fix_All);
                graphControl.Refresh();
                EnableControls();
                SetResetState();
            }
            else if (md.Name == "Bypass Band")
            {
                checkBypass.Checked = feedback.Bypass_Band[feedback.BandIndex];
                graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                            feedback.Filter_Gain_dB.ToDoubleArray(),
                            feedback.Bandwidth_octaves.ToDoubleArray(),
                            feedback.Bypass_Band.ToArray(),
                            feedback.Fix_Band.ToArray());
                graphControl.Refresh();
            }
            else if (md.Name == "Bypass All")
            {
                checkBypassAll.Checked = feedback.Bypass_All;
                graphControl.BypassAll = feedback.Bypass_All;
                graphControl.CreateCurvesAndPoints();
                graphControl.Refresh();
            }
            FireByCode = false;
        }

        private void comboBand_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int index = comboBand.SelectedIndex;

            SwitchBand(index);
            SwitchPropertyBand(index);
        }


        /// <summary>
        /// to switch band
        /// </summary>
        /// <param name="i"></param>
        private void SwitchBand(int i)
        {
            // FireByCode keeps the combo selection and control updates below from re-entering
            // comboBand_SelectedIndexChanged or the spin handlers. It is always cleared on exit,
            // even if the caller had set it before the call.
            FireByCode = true;

            // BandIndex must change before EnableControls, which reads the fix flag of
            // feedback.BandIndex.
            feedback.BandIndex = i;
            comboBand.SelectedIndex = i;

            UtilUI.SetFreqValue(spinFreq, feedback.Center_Frequence_HZ[i]);
            spinGain.EditValue = feedback.Filter_Gain_dB[i];
            spinBandwidth.EditValue = feedback.Bandwidth_octaves[i];
            checkFixBand.Checked = feedback.Fix_Band[i];
            checkBypass.Checked = feedback.Bypass_Band[i];

            EnableControls();

            graphControl.ActiveBandIndex = i;

            FireByCode = false;
        }

        private void EnableControls()
        {
            // Frequency, gain and bandwidth are editable only when the active band is fixed or Fix
            // All is on. Unfixed bands are the ones UpdateStatus overwrites from status data and
            // Reset All restores.
            bool bEnable = feedback.Fix_All || feedback.Fix_Band[feedback.BandIndex];
            spinFreq.Enabled = bEnable;
            spinGain.Enabled = bEnable;
            spinBandwidth.Enabled = bEnable;
            Module.EnableProperty("Center Frequence (Hz)", bEnable);
            Module.EnableProperty("Filter Gain (dB)", bEnable);
            Module.EnableProperty("Bandwidth (octaves)", bEnable);
        }

        /// <summary>
        /// to switch propertyGrid
        /// </summary>
        /// <param name="i"></param> 
        private void SwitchPropertyBand(int i)
        {
            // Pushes the active band's values into the property grid; Fix Band and Bypass Band go
            // there as "YES"/"NO" strings, as every other writer of these properties does.
            Module.SetPropertyValue("Band", feedback.Band[i]);
            Module.SetPropertyValue("Center Frequence (Hz)", feedback.Center_Frequence_HZ[i]);
            Module.SetPropertyValue("Filter Gain (dB)", feedback.Filter_Gain_dB[i]);
            Module.SetPropertyValue("Bandwidth (octaves)", feedback.Bandwidth_octaves[i]);
            Module.SetPropertyValue("Fix Band", feedback.Fix_Band[i] ? "YES" : "NO");
            Module.SetPropertyValue("Bypass Band", feedback.Bypass_Band[i] ? "YES" : "NO");
            Module.propertyGrid.Refresh();
        }

        private void spinFreq_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            DevExpress.XtraEditors.SpinEdit spin = (DevExpress.XtraEditors.SpinEdit)sender;
            // Rounds to two decimals with banker's rounding, the default for decimal Math.Round:
            // 1000.125 becomes 1000.12 and 1000.135 becomes 1000.14. The rounded value is written
            // back to the control and stored, so this path never stores more than two decimals.
            decimal dv = Math.Round(spin.Value, 2);
            UtilUI.SetFreqValue(spin, dv);
            feedback.Center_Frequence_HZ[feedback.BandIndex] = dv;
            Module.SetPropertyValueImmediately("Center Frequence (Hz)", dv);
            graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                                    feedback.Filter_Gain_dB.ToDoubleArray(),
                                    feedback.Bandwidth_octaves.ToDoubleArray(),
                                    feedback.Bypass_Band.ToArray(),
                                    feedback.Fix_Band.ToArray());
            graphControl.Refresh();
        }

        private void spinGain_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            // Same two-decimal rounding as the frequency handler.
            decimal dv = Math.Round(spinGain.Value, 2);
            spinGain.EditValue = dv;
            feedback.Filter_Gain_dB[feedback.BandIndex] = dv;
            Module.SetPropertyValueImmediately("Filter Gain (dB)", dv); 
            graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                                    feedback.Filter_Gain_dB.ToDoubleArray(),
                                    feedback.Bandwidth_octaves.ToDoubleArray(),
                                    feedback.Bypass_Band.ToArray(),
                                    feedback.Fix_Band.ToArray());
            graphControl.Refresh();
        }

        private void spinBandwidth_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            decimal dv = Math.Round(spinBandwidth.Value, 2);
            spinBandwidth.EditValue = dv;
            feedback.Bandwidth_octaves[feedback.BandIndex] = dv;
            Module.SetPropertyValueImmediately("Bandwidth (octaves)", dv);
            graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                                    feedback.Filter_Gain_dB.ToDoubleArray(),
                                    feedback.Bandwidth_octaves.ToDoubleArray(),
                                    feedback.Bypass_Band.ToArray(),
                                    feedback.Fix_Band.ToArray());
            graphControl.Refresh();
        }

        private void spinMaxDepth_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            decimal dv = Math.Round(spinMaxDepth.Value, 2);
            spinMaxDepth.EditValue = dv;
            //to modify preset data
            if (Module.View.PresetManagerForm != null)
            {
                CPresetRec Record = Module.View.PresetManagerForm.EditingPresetRec;
                // A preset being edited that includes this module also gets the new depth, but
                // only where its Max Depth mask is set; otherwise the preset keeps its own value.
                if (Record != null && Module.ListIncludePreset != null && Module.ListIncludePreset.Contains(Record))
                {
                    CPresetModuleRec preModule = Record.FindModule(Module);
                    DataFeedback coreData = (DataFeedback)preModule.PresetCoreData;
                    if (coreData.Mask_Max_Depth_dB[0])
                        coreData.Max_Depth_dB = dv;
                }
            }
                // The live data and property grid are updated whether or not a preset was changed.
                feedback.Max_Depth_dB = dv;
                Module.SetPropertyValueImmediately("Max Depth (dB)", dv);
        }

        private void comboWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            // Index 1 is Wide and 0 is Narrow, matching the item order added in Init.
            bool b = (comboWidth.SelectedIndex == 1);
            feedback.Width = b;
            Module.SetPropertyValueImmediately("Width", b ? "Wide" : "Narrow");
        }

        private void checkFixBand_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            bool b = checkFixBand.Checked;
            feedback.Fix_Band[feedback.BandIndex] = b;
            // Fixing a band calls SendFreqGainBwWhenFixBandChanged before the property change;
            // unfixing sends nothing extra.
            if (b)
                feedback.SendFreqGainBwWhenFixBandChanged();
            Module.SetPropertyValueImmediately("Fix Band", (b ? "YES" : "NO"));
            graphControl.SetFixBand(b);
            graphControl.Refresh();
            EnableControls();
            SetResetState();
        }

        private void checkFixAll_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            feedback.Fix_All = checkFixAll.Checked;
            Module.SetPropertyValueImmediately("Fix All", (feedback.Fix_All ? "YES" : "NO"));
            graphControl.SetFixAll(feedback.Fix_All);
            graphControl.Refresh();
            EnableControls();
            SetResetState();
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            bool b = checkBypass.Checked;
            feedback.Bypass_Band[feedback.BandIndex] = b;
            Module.SetPropertyValueImmediately("Bypass Band", (b ? "YES" : "NO"));
            graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                                    feedback.Filter_Gain_dB.ToDoubleArray(),
                                    feedback.Bandwidth_octaves.ToDoubleArray(),
                                    feedback.Bypass_Band.ToArray(),
                                    feedback.Fix_Band.ToArray());
            graphControl.Refresh();
        }

        private void checkBypassAll_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            bool b = checkBypassAll.Checked;
            feedback.Bypass_All = b;
            Module.SetPropertyValueImmediately("Bypass All", (b ? "YES" : "NO"));
            graphControl.BypassAll = feedback.Bypass_All;
            graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                                    feedback.Filter_Gain_dB.ToDoubleArray(),
                                    feedback.Bandwidth_octaves.ToDoubleArray(),
                                    feedback.Bypass_Band.ToArray(),
                                    feedback.Fix_Band.ToArray());
            graphControl.Refresh();
        }

        private void checkDragPoints_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            feedback.ShowDragPoints = checkDragPoints.Checked;
            graphControl.ShowDragPoints = checkDragPoints.Checked;
            graphControl.Refresh();
        }

        private void checkBand_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            feedback.ShowSingleBandCurve = checkBand.Checked;
            graphControl.ShowSingleBandCurve = checkBand.Checked;
            graphControl.Curves = null;
            graphControl.CreateCurvesAndPoints();
            graphControl.Refresh();
        }

        private void btnResetAll_Click(object sender, EventArgs e)
        {
            FireByCode = true;
            bool bchanged = false;
            // Each unfixed band is reset to 1000 Hz, 0 dB and 0.5 octaves through
            // SetValueWithoutEvent instead of the indexer used elsewhere; the graph and device are
            // updated once after the loop.
            for (int ii = 0; ii < N; ii++)
            {
                if (!feedback.Fix_All && !feedback.Fix_Band[ii])
                {
                    feedback.Center_Frequence_HZ.SetValueWithoutEvent(ii, Convert.ToDecimal(1000));
                    feedback.Filter_Gain_dB.SetValueWithoutEvent(ii, 0);
                    feedback.Bandwidth_octaves.SetValueWithoutEvent(ii, Convert.ToDecimal(0.5));
                    bchanged = true;
                }
            }
            // The spin boxes are refreshed only when the active band was one of those reset;
            // FireByCode, set above, stops their handlers from writing the values back.
            if (!feedback.Fix_All && !feedback.Fix_Band[feedback.BandIndex])
            {
                UtilUI.SetFreqValue(spinFreq, feedback.Center_Frequence_HZ[feedback.BandIndex]);
                spinGain.EditValue = feedback.Filter_Gain_dB[feedback.BandIndex];
                spinBandwidth.EditValue = feedback.Bandwidth_octaves[feedback.BandIndex];
            }
            // With Fix All on or every band fixed nothing changes, and neither the graph nor the
            // device is touched.
            if (bchanged)
            {
                graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                                    feedback.Filter_Gain_dB.ToDoubleArray(),
                                    feedback.Bandwidth_octaves.ToDoubleArray(),
                                    feedback.Bypass_Band.ToArray(),
                                    feedback.Fix_Band.ToArray());
                graphControl.Refresh();
                // Feedback_ResetAll is set true only for the send and is cleared afterwards
                // whether or not a device was connected, so the stored data never keeps it true.
                feedback.Feedback_ResetAll = true;
                if (Module.View != null)
                {
                    CClient client = Module.View.ConnetedClient;
                    // The reset signal goes out only over an open connection in running mode;
                    // otherwise only the local values are reset.
                    if (client != null && !client.TcpClosed && client.RunningMode)
                    {
                        //Feedback Reset All bool RW
                        client.CmdProcessor.SendAttr((byte)Module.ModuleProto.ModuleType, (byte)Module.ID, 3620, DT._bool, feedback.Feedback_ResetAll);
                    }
                }
                feedback.Feedback_ResetAll = false;
            }
            FireByCode = false;
        }

        private void graphControl_FeedbackPropertyChanged(object sender, ControlFeedback.FeedbackEventArgs e)
        {
            int index = e.ActiveBandIndex;
            if (e.Event == ControlFeedback.FeedbackEvent.ActiveBandChanged)
            {
                // The graph reporting the band that is already active is ignored, so no second
                // switch or property grid refresh happens.
                if (index == comboBand.SelectedIndex) return;
                SwitchBand(index);
                SwitchPropertyBand(index);
            }
            else if (e.Event == ControlFeedback.FeedbackEvent.FreqGainChanged)
            {
                // While a point is dragged only the data and spin boxes change, with handlers
                // suppressed so no property is sent per step; the property grid gets the final
                // values on MovingEnded.
                FireByCode = true;
                // The comparison is done in double, the graph's type; an unchanged value is not
                // converted back to decimal and written.
                if (e.CenterFreq != Decimal.ToDouble(feedback.Center_Frequence_HZ[index]))
                {
                    decimal dv = (decimal)e.CenterFreq;
                    feedback.Center_Frequence_HZ[index] = dv;
                    UtilUI.SetFreqValue(spinFreq, dv);
                }
                if (e.Gain != Decimal.ToDouble(feedback.Filter_Gain_dB[index]))
                {
                    decimal dv = (decimal)e.Gain;
                    feedback.Filter_Gain_dB[index] = dv;
                    spinGain.EditValue = dv;
                }
                FireByCode = false;
            }
            else if (e.Event == ControlFeedback.FeedbackEvent.BandwidthChanged)
            {
                FireByCode = true;
                if (e.Bandwidth != Decimal.ToDouble(feedback.Bandwidth_octaves[index]))
                {
                    feedback.Bandwidth_octaves[index] = (decimal)e.Bandwidth;
                    spinBandwidth.EditValue = (decimal)e.Bandwidth;
                }
                FireByCode = false;
            }
            else if (e.Event == ControlFeedback.FeedbackEvent.MovingEnded)
            {
                Module.SetPropertyValue("Center Frequence (Hz)", feedback.Center_Frequence_HZ[index]);
                Module.SetPropertyValue("Filter Gain (dB)", feedback.Filter_Gain_dB[index]);
                Module.SetPropertyValueImmediately("Bandwidth (octaves)", feedback.Bandwidth_octaves[index]);
            }
        }

        public void UpdateStatus()
        {
            // Status may arrive from a non-UI thread; the call is marshalled through Invoke, which
            // blocks until the UI pass finishes. StopStatusUpdate is checked again on the UI
            // thread, since the invoked call may run after it was set.
            if (this.InvokeRequired)
            {
                if (StopStatusUpdate == true)
                    return;
                try
                {
                    IsInvoking = true;
                    this.Invoke(new MethodInvoker(UpdateStatus));
                    IsInvoking = false;
                }
                catch (Exception e)
                {
                    // A failed Invoke, such as after the form's handle is gone, is logged rather
                    // than thrown back to the status thread.
                    Log.Error(e.ToString());
                }
            }
            else
            {
                lock (this)
                {
                    try
                    {
                        if (StopStatusUpdate == true)
                            return;
                        graphControl.SetGraphPara(feedback.Center_Frequence_HZ.ToDoubleArray(),
                                            feedback.Filter_Gain_dB.ToDoubleArray(),
                                            feedback.Bandwidth_octaves.ToDoubleArray(),
                                            feedback.Bypass_Band.ToArray(),
                                            feedback.Fix_Band.ToArray());
                        graphControl.Refresh();
                        FireByCode = true;
                        // Only an unfixed active band takes status values into the spin boxes and
                        // property grid; a fixed band keeps what was entered here. Each value is
                        // pushed only when it differs, so an unchanged status update sends no
                        // property change.
                        if (!feedback.Fix_All && !feedback.Fix_Band[feedback.BandIndex])
                        {
                            if (spinFreq.Value != feedback.Center_Frequence_HZ[feedback.BandIndex])
                            {
                                spinFreq.Value = feedback.Center_Frequence_HZ[feedback.BandIndex];
                                Module.SetPropertyValueImmediately("Center Frequence (Hz)", spinFreq.Value);
                            }
                            if (spinGain.Value != feedback.Filter_Gain_dB[feedback.BandIndex])
                            {
                                spinGain.Value = feedback.Filter_Gain_dB[feedback.BandIndex];
                                Module.SetPropertyValueImmediately("Filter Gain (dB)", spinGain.Value);
                            }
                            if (spinBandwidth.Value != feedback.Bandwidth_octaves[feedback.BandIndex])
                            {
                                spinBandwidth.Value = feedback.Bandwidth_octaves[feedback.BandIndex];
                                Module.SetPropertyValueImmediately("Bandwidth (octaves)", spinBandwidth.Value);
                            }
                        }
                        FireByCode = false;
                    }
                    catch (Exception e)
                    {
                        Log.Error(e.ToString());
                    }
                   
                }
            }
        }

        /// <summary>
        /// Only controls that change the data become read-only; Drag Points and Band alter only the
        /// display and send no property, so they stay usable.
        /// </summary>
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            comboBand.ReadOnly = readOnly;
            spinFreq.ReadOnly = readOnly;
            spinGain.ReadOnly = readOnly;
            spinBandwidth.ReadOnly = readOnly;
            spinMaxDepth.ReadOnly = readOnly;
            comboWidth.ReadOnly = readOnly;
            checkFixBand.ReadOnly = readOnly;
            checkFixAll.ReadOnly = readOnly;
            checkBypass.ReadOnly = readOnly;
            checkBypassAll.ReadOnly = readOnly;
            btnResetAll.Enabled = !readOnly;
            graphControl.Enabled = !readOnly;
        }
    }
}
