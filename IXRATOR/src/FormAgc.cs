using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using RENRITIA.DrawLib.GraphControls;
using DevExpress.XtraBars.Ribbon;
using log4net;
using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Automatic gain control panel. Each editor writes into the shared DataAgc and pushes the
    /// change to the module; edits made elsewhere come back through ModulePropertyChangedOutside or
    /// UpdateUIFromCoreData. FireByCode is the re-entry guard: while it is true, every edit handler
    /// returns at once, so refreshing a control from code never echoes back to the module.
    /// </summary>
    public class FormAgc : FormStatusCtrlDlg, IEmbedForm
    {
        DataAgc agc;
        public FormAgcAdv FormAdv = null;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.Windows.Forms.Label labelHoldTime;
        private System.Windows.Forms.Label labelMaxAttenuation;
        private System.Windows.Forms.Label labelSideChain;
        private System.Windows.Forms.Label labelInput;
        private System.Windows.Forms.Label labelGain;
        private System.Windows.Forms.Label labelMaxGain;
        private ControlVolumeBar statusGain;
        private ControlVolumeBar statusInput;
        private ControlVolumeBar statusSideChain;
        private ControlSpinEdit spinMaximumGain;
        private ControlSpinEdit spinHoldTime;
        private ControlSpinEdit spinMaxGainAdjustmentRate;
        private ControlSpinEdit spinMaxAttenuation;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private ControlCheckEdit checkSpeech;
        private ControlCheckEdit checkLimiter;
        private ControlCheckEdit checkBypass;
        private DevExpress.XtraEditors.SimpleButton btnAdv;
        private DevExpress.XtraEditors.SimpleButton btnReset;
        private DevExpress.XtraEditors.TrackBarControl trackTargetLevel;
        private System.Windows.Forms.PictureBox pictureBoxTargetLevel;
        private System.Windows.Forms.Label labelTarget;
        private System.Windows.Forms.Label labelMinThreshold;
        private ControlBulb checkLimiterActive;
        private ControlBulb checkAgcActive;
        private System.Windows.Forms.Label labelMaxGainAdjustmentRate;
        private ControlSpinEdit spinTargetLevel;
        private System.Windows.Forms.PictureBox pictureBoxMinThreshold;
        private DevExpress.XtraEditors.TrackBarControl trackMinThreshold;
        private ControlSpinEdit spinMinThreshold;
        CControlStateManager m_ControlStateManager = new CControlStateManager();
        private System.ComponentModel.IContainer components = null;

        public FormAgc(CModule module): base(module)
        {
            // This must be assigned before Init, which reads every setting and meter value from
            // it.
            agc = (DataAgc)Module.CoreData;

            StatusAttrType = EnumAttrType.AGC_Status;

            // Init, the privilege update and OpenStatus all use the designer-created controls, so
            // they must run after this.
            InitializeComponent();
            AutoScroll = false;

            Init();
            UpdateUIForPrivilege();
            // The status feed opens last, once the meters have their ranges and scales.
            OpenStatus(StatusAttrType);
        }

        /// <summary>
        /// Loads all controls from the core data with the edit handlers suppressed. It also packs
        /// the layout when there is no side chain and records the sizes that MinimizeForm and
        /// NormalizeForm use.
        /// </summary>
        void Init()
        {
            FireByCode = true;

            ControlVolumeBar cvbar = statusSideChain;
            cvbar.BeginUpdate();
            cvbar.ControlBackColor = BackColor;
            cvbar.ClearColorScales();
            cvbar.AddColorScale(36, TColorPair.VolRedColorPair);
            cvbar.AddColorScale(24, TColorPair.VolYellowColorPair);
            cvbar.AddColorScale(0, TColorPair.VolGreenColorPair);
            cvbar.ClearValueScales();
            cvbar.AddValueScales(new float[]{-64.0f, -54.0f, -45.0f, -36.0f, -27.0f, -18.0f, -9.0f, 0.0f, 9.0f, 18.0f, 27.0f, 36.0f});
            // These limits replace the designer's -64..-64 placeholder range. The meter accepts
            // -100..36, though the scale labels start at -64.
            cvbar.ValueMinLtd = -100.0f;
            cvbar.ValueMaxLtd = 36.0f;
            cvbar.Value = agc.Side_Chain_Status;
            cvbar.EndUpdate(false);

            cvbar = statusInput;
            cvbar.BeginUpdate();
            cvbar.ControlBackColor = BackColor;
            cvbar.ClearColorScales();
            cvbar.AddColorScale(36, TColorPair.VolRedColorPair);
            cvbar.AddColorScale(24, TColorPair.VolYellowColorPair);
            cvbar.AddColorScale(0, TColorPair.VolGreenColorPair);
            cvbar.ClearValueScales();
            cvbar.AddValueScales(new float[] { -64.0f, -54.0f, -45.0f, -36.0f, -27.0f, -18.0f, -9.0f, 0.0f, 9.0f, 18.0f, 27.0f, 36.0f });
            cvbar.ValueMinLtd = -100.0f;
            cvbar.ValueMaxLtd = 36.0f;
            cvbar.Value = agc.Input_Level_Status;
            cvbar.EndUpdate(false);

            cvbar = statusGain;
            cvbar.BeginUpdate();
            cvbar.ControlBackColor = BackColor;
            cvbar.ClearColorScales();
            cvbar.AddColorScale(25, TColorPair.VolRedColorPair);
            cvbar.ClearValueScales();
            cvbar.AddValueScales(new float[] { -25.0f, -20.0f, -15.0f, -10.0f, -5.0f, 0.0f, 5.0f, 10.0f, 15.0f, 20.0f, 25.0f });
            cvbar.ValueMinLtd = -30.0f;
            cvbar.ValueMaxLtd = 30.0f;
            cvbar.Value = agc.Gain_Status;
            cvbar.EndUpdate(false);

            // Trackbars hold tenths of a dBu so that they match the spin's 0.1 step. For example,
            // -12.5 dBu becomes -125. The target range of -200..200 maps to -20.0..20.0 dBu.
            trackTargetLevel.Value = decimal.ToInt32(agc.Target_Level * 10);
            spinTargetLevel.Value = agc.Target_Level;

            trackMinThreshold.Value = decimal.ToInt32(agc.Minimum_Threshold * 10);
            spinMinThreshold.Value = agc.Minimum_Threshold;
            // Keeps the rule Minimum_Threshold <= Target_Level in the spin editor.
            spinMinThreshold.Properties.MaxValue = agc.Target_Level;

            checkLimiterActive.SetChecked(agc.Limiter_Active_Status);

            checkAgcActive.SetChecked(agc.AGC_Active_Status);

            spinHoldTime.EditValue = agc.Hold_Time;
            spinMaxAttenuation.EditValue = agc.Maximum_Attenuation;
            spinMaximumGain.EditValue = agc.Maximum_Gain;
            spinMaxGainAdjustmentRate.EditValue = agc.Maximum_Gain_Adjustment_Rate;

            checkLimiter.Checked = agc.Limiter;

            checkBypass.Checked = agc.Bypass;

            checkSpeech.Checked = agc.Speech;
            btnAdv.Enabled = agc.Speech;

            if (!agc.EnableSideChain)
            {
                statusSideChain.Visible = false;
                labelSideChain.Visible = false;

                // With the designer positions, delta is 76 - 12 = 64. The input meter takes the
                // side-chain slot. The target column moves 42 (128/3, integer division) and the
                // threshold column moves 21, which spreads the freed width while the gain meter
                // stays put.
                int delta = statusInput.Left - statusSideChain.Left;
                statusInput.Left = statusSideChain.Left;
                labelInput.Left = labelSideChain.Left;

                pictureBoxTargetLevel.Left -= delta * 2 / 3;
                trackTargetLevel.Left -= delta * 2 / 3;
                spinTargetLevel.Left -= delta * 2 / 3;
                labelTarget.Left -= delta * 2 / 3;

                pictureBoxMinThreshold.Left -= delta / 3;
                trackMinThreshold.Left -= delta / 3;
                spinMinThreshold.Left -= delta / 3;
                labelMinThreshold.Left -= delta / 3;
            }

            FireByCode = false;

            // This is taken after the side-chain shift, so it reflects the final full layout.
            m_ControlStateManager.MinRect = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
            m_ControlStateManager.OldFormSize = Size;
        }

        /// <summary>
        /// Refreshes every editor from the core data. It restores the previous FireByCode instead
        /// of clearing it, so a caller that was already suppressing events keeps that state.
        /// </summary>
        public override void UpdateUIFromCoreData()
        {
            bool old = FireByCode;
            FireByCode = true;

            trackTargetLevel.Value = decimal.ToInt32(agc.Target_Level * 10);
            spinTargetLevel.Value = agc.Target_Level;

            trackMinThreshold.Value = decimal.ToInt32(agc.Minimum_Threshold * 10);
            spinMinThreshold.Value = agc.Minimum_Threshold;
            spinMinThreshold.Properties.MaxValue = agc.Target_Level;

            spinHoldTime.EditValue = agc.Hold_Time;
            spinMaxAttenuation.EditValue = agc.Maximum_Attenuation;
            spinMaximumGain.EditValue = agc.Maximum_Gain;
            spinMaxGainAdjustmentRate.EditValue = agc.Maximum_Gain_Adjustment_Rate;

            checkLimiter.Checked = agc.Limiter;

            checkBypass.Checked = agc.Bypass;

            checkSpeech.Checked = agc.Speech;
            btnAdv.Enabled = agc.Speech;

            // With Speech off, the Advanced button is disabled and any open advanced window
            // closes. FormAdv is cleared so that btnAdv_Click can open a new one later.
            if (!btnAdv.Enabled && FormAdv != null)
            {
                FormAdv.Close();
                FormAdv = null;
            }
            if (FormAdv != null) FormAdv.UpdateUIFromCoreData();

            FireByCode = old;
        }

        /// <summary>
        /// Refreshes only the control bound to the module property named by the descriptor. The
        /// names must match the strings the handlers pass to Module exactly.
        /// </summary>
        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;

            ModulePropertyDescriptor desc = (ModulePropertyDescriptor)sender;

            if (desc.Name == "Target Level(dBu)")
            {
                trackTargetLevel.Value = decimal.ToInt32(agc.Target_Level * 10);
                spinTargetLevel.Value = agc.Target_Level;
                // The threshold controls are reloaded only when the displayed threshold now
                // exceeds the new target.
                if (spinMinThreshold.Value > agc.Target_Level)
                {
                    trackMinThreshold.Value = decimal.ToInt32(agc.Minimum_Threshold * 10);
                    spinMinThreshold.Value = agc.Minimum_Threshold;
                }
                spinMinThreshold.Properties.MaxValue = agc.Target_Level;
            }
            else if (desc.Name == "Minimum Threshold(dBu)")
            {
                trackMinThreshold.Value = decimal.ToInt32(agc.Minimum_Threshold * 10);
                spinMinThreshold.Value = agc.Minimum_Threshold;
            }
            else if (desc.Name == "Hold Time(s)")
            {
                spinHoldTime.EditValue = agc.Hold_Time;
            }
            else if (desc.Name == "Maximum Attenuation(dB)")
            {
                spinMaxAttenuation.EditValue = agc.Maximum_Attenuation;
            }
            else if (desc.Name == "Maximum Gain(dB)")
            {
                spinMaximumGain.EditValue = agc.Maximum_Gain;
            }
            else if (desc.Name == "Maximum Gain Adjustment Rate(dB/s)")
            {
                spinMaxGainAdjustmentRate.EditValue = agc.Maximum_Gain_Adjustment_Rate;
            }
            else if (desc.Name == "Limiter")
            {
                checkLimiter.Checked = agc.Limiter;
            }            
            else if (desc.Name == "Bypass")
            {
                checkBypass.Checked = agc.Bypass;
            }
            else if (desc.Name == "Speech")
            {
                checkSpeech.Checked = agc.Speech;
                btnAdv.Enabled = agc.Speech;

                if (!btnAdv.Enabled && FormAdv != null)
                {
                    FormAdv.Close();
                    FormAdv = null;
                }
            }

            FireByCode = false;
        }

        private void trackTargetLevel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            bool old = FireByCode;
            FireByCode = true;
            // Example: a slider at 35 gives val = 3.5 dBu.
            decimal val = (decimal)trackTargetLevel.Value / 10;
            agc.Target_Level = val;
            spinTargetLevel.Value = val;

            // Raising or keeping the target leaves the threshold alone. Lowering it below the
            // threshold drags the threshold down with it, which keeps Minimum_Threshold <=
            // Target_Level.
            if (agc.Minimum_Threshold > val)
            {
                agc.Minimum_Threshold = val;
                trackMinThreshold.Value = decimal.ToInt32(val * 10);
                spinMinThreshold.Value = val;
            }          
            spinMinThreshold.Properties.MaxValue = val;
            Module.SetPropertyValue("Target Level(dBu)", agc.Target_Level);
            // The threshold is sent on every target change, whether or not it was lowered.
            Module.SetPropertyValueImmediately("Minimum Threshold(dBu)", agc.Minimum_Threshold);

            FireByCode = old;
        }

        private void spinTargetLevel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            bool old = FireByCode;
            FireByCode = true;
            decimal val = spinTargetLevel.Value;
            agc.Target_Level = val;
            trackTargetLevel.Value = decimal.ToInt32(val * 10);

            if (agc.Minimum_Threshold > val)
            {
                agc.Minimum_Threshold = val;
                trackMinThreshold.Value = decimal.ToInt32(val * 10);
                spinMinThreshold.Value = val;
            }
            spinMinThreshold.Properties.MaxValue = val;
            Module.SetPropertyValue("Target Level(dBu)", agc.Target_Level);
            Module.SetPropertyValueImmediately("Minimum Threshold(dBu)", agc.Minimum_Threshold);

            FireByCode = old;
        }

        private void trackMinThreshold_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            bool old = FireByCode;
            FireByCode = true;
            // Clamps to the current target. For example, with the target at -10.0, a slider at -50
            // (-5.0) snaps back to -100. The snap-back does not re-enter, because FireByCode is
            // already true.
            decimal val = (decimal)trackMinThreshold.Value / 10;
            if (val > agc.Target_Level)
            {
                val = agc.Target_Level;
                trackMinThreshold.Value = decimal.ToInt32(val * 10);
            }
            agc.Minimum_Threshold = val;
            spinMinThreshold.Value = val;
            Module.SetPropertyValueImmediately("Minimum Threshold(dBu)", agc.Minimum_Threshold);

            FireByCode = old;
        }

        private void spinMinThreshold_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            bool old = FireByCode;
            FireByCode = true;
            // There is no clamp here. The upper bound comes from
            // spinMinThreshold.Properties.MaxValue, which Init and UpdateUIFromCoreData set to
            // Target_Level.
            decimal val = spinMinThreshold.Value;
            agc.Minimum_Threshold = val;
            trackMinThreshold.Value = decimal.ToInt32(val * 10);
            Module.SetPropertyValueImmediately("Minimum Threshold(dBu)", agc.Minimum_Threshold);

            FireByCode = old;
        }

        private void spinHoldTime_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            // decimal.ToInt32 truncates toward zero. The spin holds whole numbers only: step 100,
            // maximum 350000.
            agc.Hold_Time = decimal.ToInt32(spinHoldTime.Value);
            Module.SetPropertyValueImmediately("Hold Time(s)", agc.Hold_Time);
        }

        private void spinMaxAttenuation_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            agc.Maximum_Attenuation = spinMaxAttenuation.Value;
            Module.SetPropertyValueImmediately("Maximum Attenuation(dB)", agc.Maximum_Attenuation);
        }

        private void spinMaximumGain_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            agc.Maximum_Gain = spinMaximumGain.Value;
            Module.SetPropertyValueImmediately("Maximum Gain(dB)", agc.Maximum_Gain);
        }

        private void spinMaxGainAdjustmentRate_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            agc.Maximum_Gain_Adjustment_Rate = spinMaxGainAdjustmentRate.Value;
            Module.SetPropertyValueImmediately("Maximum Gain Adjustment Rate(dB/s)", agc.Maximum_Gain_Adjustment_Rate);
        }

        private void checkLimiter_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            agc.Limiter = checkLimiter.Checked;
            // The module takes this property as the text "ON" or "OFF", not as a bool. Bypass
            // below uses "YES" or "NO".
            Module.SetPropertyValueImmediately("Limiter", agc.Limiter ? "ON" : "OFF");
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            agc.Bypass = checkBypass.Checked;
            Module.SetPropertyValueImmediately("Bypass", agc.Bypass ? "YES" : "NO");
        }

        private void checkSpeech_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            agc.Speech = checkSpeech.Checked;
            btnAdv.Enabled = agc.Speech;
            if (!btnAdv.Enabled && FormAdv != null)
            {
                FormAdv.Close();
                FormAdv = null;
            }
            Module.SetPropertyValueImmediately("Speech", agc.Speech ? "ON" : "OFF");
        }

        /// <summary>
        /// Called from outside the UI thread. It re-runs itself on the UI thread through Invoke,
        /// which blocks until the update finishes. StopStatusUpdate is checked on both paths so
        /// that no update runs once status updates are stopped.
        /// </summary>
        public void UpdateStatus()
        {
            if (statusSideChain.InvokeRequired)
            {
                if (StopStatusUpdate) return;
                try
                {
                    IsInvoking = true;
                    Invoke(new MethodInvoker(UpdateStatus));
                    IsInvoking = false;
                }
                catch (Exception ee)
                {
                    Log.Error(ee.ToString());
                }
            }
            else
            {
                lock(this)
                {
                    try
                    {
                        if (StopStatusUpdate) return;
                        // The two meters and bulbs are refreshed as one batch. ResumeLayout(false)
                        // skips a forced layout pass.
                        SuspendLayout();

                        statusSideChain.Value = agc.Side_Chain_Status;
                        statusInput.Value = agc.Input_Level_Status;
                        statusGain.Value = agc.Gain_Status;

                        checkLimiterActive.SetChecked(agc.Limiter_Active_Status);

                        checkAgcActive.SetChecked(agc.AGC_Active_Status);

                        ResumeLayout(false);
                    }
                    catch(Exception ee)
                    {
                        Log.Error(ee.ToString());
                    }
                }
            }
        }

        #region IEmbedForm 成员

        /// <summary>
        /// Compact view: every control is hidden except the meters, which sit in one row at y = 2
        /// with 6 px gaps, each with its label 2 px below. The form is then sized to fit the row
        /// and labels, plus 1 px.
        /// </summary>
        public void MinimizeForm()
        {
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();

            Size szRect = m_ControlStateManager.MinRect.Size;

            if (agc.EnableSideChain)
            {
                // The side-chain meter appears only when the side chain is enabled. Otherwise the
                // input meter takes the first slot.
                m_ControlStateManager.MoveControlTo(new Point(2, 2), statusSideChain);
                m_ControlStateManager.MoveControlTo(new Point(statusSideChain.Right + 6, 2), statusInput);
            }
            else
                m_ControlStateManager.MoveControlTo(new Point(2,2), statusInput);

            m_ControlStateManager.MoveControlTo(new Point(statusInput.Right + 6, 2), statusGain);

            if(agc.EnableSideChain)
                m_ControlStateManager.MoveControlTo(new Point(statusSideChain.Left, statusSideChain.Bottom + 2), labelSideChain);

            m_ControlStateManager.MoveControlTo(new Point(statusInput.Left, statusInput.Bottom + 2), labelInput);
            m_ControlStateManager.MoveControlTo(new Point(statusGain.Left, statusGain.Bottom + 2), labelGain);

            szRect.Width = statusGain.Right + 1;
            // The input label is always shown, so its bottom edge sets the height.
            szRect.Height = labelInput.Bottom + 1;

            Size = new Size(szRect.Width, szRect.Height);
        }

        public void NormalizeForm()
        {
            // Restores the size recorded in Init and puts back what AddFormChildren captured.
            Size = m_ControlStateManager.OldFormSize;
            m_ControlStateManager.Restore();
        }

        /// <summary>
        /// btnAdv is not changed here; the read-only state is passed to the advanced form if one is
        /// open.
        /// </summary>
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            trackTargetLevel.ReadOnly = readOnly;
            spinTargetLevel.ReadOnly = readOnly;
            trackMinThreshold.ReadOnly = readOnly;
            spinMinThreshold.ReadOnly = readOnly;
            spinHoldTime.ReadOnly = readOnly;
            spinMaxAttenuation.ReadOnly = readOnly;
            spinMaximumGain.ReadOnly = readOnly;
            spinMaxGainAdjustmentRate.ReadOnly = readOnly;
            checkLimiter.ReadOnly = readOnly;
            checkBypass.ReadOnly = readOnly;
            checkSpeech.ReadOnly = readOnly;            
            btnReset.Enabled = !readOnly;
            if (FormAdv != null) FormAdv.UpdateUIForPrivilegeImpl(readOnly);
        }
        #endregion

        private void btnAdv_Click(object sender, EventArgs e)
        {
            if (FormAdv == null)
            {
                FormAdv = new FormAgcAdv(Module);
                FormAdv.ParentFormAgc = this;
                FormAdv.Show(this);
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Resets the core data, then refreshes this form, the advanced form and the property
            // grid. The property grid is rebuilt only if it exists. The view is told that the
            // document changed.
            agc.ResetToDefaultValue();
            UpdateUIFromCoreData();
            if (FormAdv != null) FormAdv.UpdateUIFromCoreData();

            if (Module.propertyGrid != null)
            {
                Module.RebuildProperties();
                Module.propertyGrid.Refresh();
            }

            if (Module.View != null)
            {
                Module.View.OnDocumentChanged();
            }
        }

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
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.labelInput = new System.Windows.Forms.Label();
            this.spinMinThreshold = new ControlSpinEdit();
            this.spinTargetLevel = new ControlSpinEdit();
            this.checkLimiterActive = new ControlBulb();
            this.checkAgcActive = new ControlBulb();
            this.trackMinThreshold = new DevExpress.XtraEditors.TrackBarControl();
            this.trackTargetLevel = new DevExpress.XtraEditors.TrackBarControl();
            this.btnReset = new DevExpress.XtraEditors.SimpleButton();
            this.labelMaxGain = new System.Windows.Forms.Label();
            this.labelMaxGainAdjustmentRate = new System.Windows.Forms.Label();
            this.labelMaxAttenuation = new System.Windows.Forms.Label();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.btnAdv = new DevExpress.XtraEditors.SimpleButton();
            this.checkSpeech = new ControlCheckEdit();
            this.labelHoldTime = new System.Windows.Forms.Label();
            this.checkLimiter = new ControlCheckEdit();
            this.spinMaxGainAdjustmentRate = new ControlSpinEdit();
            this.spinMaxAttenuation = new ControlSpinEdit();
            this.spinHoldTime = new ControlSpinEdit();
            this.statusSideChain = new ControlVolumeBar();
            this.statusInput = new ControlVolumeBar();
            this.statusGain = new ControlVolumeBar();
            this.spinMaximumGain = new ControlSpinEdit();
            this.labelMinThreshold = new System.Windows.Forms.Label();
            this.labelSideChain = new System.Windows.Forms.Label();
            this.pictureBoxMinThreshold = new System.Windows.Forms.PictureBox();
            this.checkBypass = new ControlCheckEdit();
            this.pictureBoxTargetLevel = new System.Windows.Forms.PictureBox();
            this.labelTarget = new System.Windows.Forms.Label();
            this.labelGain = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinThreshold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTargetLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMinThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMinThreshold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTargetLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTargetLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkSpeech.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLimiter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxGainAdjustmentRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxAttenuation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinHoldTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaximumGain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMinThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTargetLevel)).BeginInit();
            this.SuspendLayout();

            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";

            this.labelInput.Location = new System.Drawing.Point(76, -1);
            this.labelInput.Margin = new System.Windows.Forms.Padding(0);
            this.labelInput.Name = "labelInput";
            this.labelInput.Size = new System.Drawing.Size(50, 47);
            this.labelInput.TabIndex = 28;
            this.labelInput.Text = "Input Level \r\n(dBu)";
            this.labelInput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.spinMinThreshold.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinMinThreshold.Location = new System.Drawing.Point(211, 165);
            this.spinMinThreshold.Name = "spinMinThreshold";
            this.spinMinThreshold.Properties.Appearance.Options.UseTextOptions = true;
            this.spinMinThreshold.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.spinMinThreshold.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spinMinThreshold.Properties.Mask.BeepOnError = true;
            this.spinMinThreshold.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.spinMinThreshold.Properties.Mask.ShowPlaceHolders = false;
            this.spinMinThreshold.Properties.MaxValue = new decimal(new int[] { 20, 0, 0, 0 });
            this.spinMinThreshold.Properties.MinValue = new decimal(new int[] { 30, 0, 0, -2147483648 });
            this.spinMinThreshold.Size = new System.Drawing.Size(45, 20);
            this.spinMinThreshold.TabIndex = 4;
            this.spinMinThreshold.EditValueChanged += new System.EventHandler(this.spinMinThreshold_EditValueChanged);

            this.spinTargetLevel.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinTargetLevel.Location = new System.Drawing.Point(144, 165);
            this.spinTargetLevel.Name = "spinTargetLevel";
            this.spinTargetLevel.Properties.Appearance.Options.UseTextOptions = true;
            this.spinTargetLevel.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.spinTargetLevel.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spinTargetLevel.Properties.Mask.BeepOnError = true;
            this.spinTargetLevel.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.spinTargetLevel.Properties.Mask.ShowPlaceHolders = false;
            this.spinTargetLevel.Properties.MaxValue = new decimal(new int[] { 20, 0, 0, 0 });
            this.spinTargetLevel.Properties.MinValue = new decimal(new int[] { 20, 0, 0, -2147483648 });
            this.spinTargetLevel.Size = new System.Drawing.Size(45, 20);
            this.spinTargetLevel.TabIndex = 2;
            this.spinTargetLevel.EditValueChanged += new System.EventHandler(this.spinTargetLevel_EditValueChanged);

            this.checkLimiterActive.BackColor = System.Drawing.Color.Transparent;
            this.checkLimiterActive.Caption = "Limiter Active";
            this.checkLimiterActive.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkLimiterActive.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkLimiterActive.Location = new System.Drawing.Point(53, 209);
            this.checkLimiterActive.Margin = new System.Windows.Forms.Padding(5);
            this.checkLimiterActive.Name = "checkLimiterActive";
            this.checkLimiterActive.Size = new System.Drawing.Size(86, 22);
            this.checkLimiterActive.State = BulbState.Off;
            this.checkLimiterActive.TabIndex = 40;
            this.checkLimiterActive.TabStop = false;

            this.checkAgcActive.BackColor = System.Drawing.Color.Transparent;
            this.checkAgcActive.Caption = "AGC Active";
            this.checkAgcActive.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkAgcActive.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkAgcActive.Location = new System.Drawing.Point(201, 209);
            this.checkAgcActive.Margin = new System.Windows.Forms.Padding(5);
            this.checkAgcActive.Name = "checkAgcActive";
            this.checkAgcActive.Size = new System.Drawing.Size(86, 22);
            this.checkAgcActive.State = BulbState.Off;
            this.checkAgcActive.TabIndex = 41;
            this.checkAgcActive.TabStop = false;

            this.trackMinThreshold.EditValue = -300;
            this.trackMinThreshold.Location = new System.Drawing.Point(211, 53);
            this.trackMinThreshold.Name = "trackMinThreshold";
            this.trackMinThreshold.Properties.AutoSize = false;
            this.trackMinThreshold.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.trackMinThreshold.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackMinThreshold.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackMinThreshold.Properties.Maximum = 200;
            this.trackMinThreshold.Properties.Minimum = -300;
            this.trackMinThreshold.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackMinThreshold.Properties.TickFrequency = 40;
            this.trackMinThreshold.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackMinThreshold.Size = new System.Drawing.Size(45, 112);
            this.trackMinThreshold.TabIndex = 3;
            this.trackMinThreshold.Value = -300;
            this.trackMinThreshold.EditValueChanged += new System.EventHandler(this.trackMinThreshold_EditValueChanged);

            this.trackTargetLevel.EditValue = -200;
            this.trackTargetLevel.Location = new System.Drawing.Point(144, 53);
            this.trackTargetLevel.Name = "trackTargetLevel";
            this.trackTargetLevel.Properties.AutoSize = false;
            this.trackTargetLevel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.trackTargetLevel.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackTargetLevel.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackTargetLevel.Properties.Maximum = 200;
            this.trackTargetLevel.Properties.Minimum = -200;
            this.trackTargetLevel.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackTargetLevel.Properties.TickFrequency = 40;
            this.trackTargetLevel.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackTargetLevel.Size = new System.Drawing.Size(45, 112);
            this.trackTargetLevel.TabIndex = 1;
            this.trackTargetLevel.Value = -200;
            this.trackTargetLevel.EditValueChanged += new System.EventHandler(this.trackTargetLevel_EditValueChanged);

            this.btnReset.Location = new System.Drawing.Point(219, 389);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(76, 23);
            this.btnReset.TabIndex = 41;
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);

            this.labelMaxGain.AutoSize = true;
            this.labelMaxGain.Location = new System.Drawing.Point(181, 239);
            this.labelMaxGain.Name = "labelMaxGain";
            this.labelMaxGain.Size = new System.Drawing.Size(98, 13);
            this.labelMaxGain.TabIndex = 25;
            this.labelMaxGain.Text = "Maximum Gain (dB)";

            this.labelMaxGainAdjustmentRate.AutoSize = true;
            this.labelMaxGainAdjustmentRate.Location = new System.Drawing.Point(170, 285);
            this.labelMaxGainAdjustmentRate.Name = "labelMaxGainAdjustmentRate";
            this.labelMaxGainAdjustmentRate.Size = new System.Drawing.Size(117, 26);
            this.labelMaxGainAdjustmentRate.TabIndex = 25;
            this.labelMaxGainAdjustmentRate.Text = "Maximum Gain \r\nAdjustment Rate(dB/s)";
            this.labelMaxGainAdjustmentRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.labelMaxAttenuation.AutoSize = true;
            this.labelMaxAttenuation.Location = new System.Drawing.Point(37, 285);
            this.labelMaxAttenuation.Name = "labelMaxAttenuation";
            this.labelMaxAttenuation.Size = new System.Drawing.Size(84, 26);
            this.labelMaxAttenuation.TabIndex = 25;
            this.labelMaxAttenuation.Text = "Maximum \r\nAttenuation(dB)";
            this.labelMaxAttenuation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.groupControl3.Controls.Add(this.btnAdv);
            this.groupControl3.Controls.Add(this.checkSpeech);
            this.groupControl3.Location = new System.Drawing.Point(149, 347);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.ShowCaption = false;
            this.groupControl3.Size = new System.Drawing.Size(151, 36);
            this.groupControl3.TabIndex = 31;
            this.groupControl3.TabStop = true;
            this.groupControl3.Text = "Gain";

            this.btnAdv.Location = new System.Drawing.Point(70, 5);
            this.btnAdv.Name = "btnAdv";
            this.btnAdv.Size = new System.Drawing.Size(76, 23);
            this.btnAdv.TabIndex = 33;
            this.btnAdv.Text = "Advanced";
            this.btnAdv.Click += new System.EventHandler(this.btnAdv_Click);

            this.checkSpeech.Location = new System.Drawing.Point(13, 8);
            this.checkSpeech.Name = "checkSpeech";
            this.checkSpeech.Properties.Appearance.Options.UseFont = true;
            this.checkSpeech.Properties.Caption = "Speech";
            this.checkSpeech.Size = new System.Drawing.Size(60, 19);
            this.checkSpeech.TabIndex = 32;
            this.checkSpeech.CheckedChanged += new System.EventHandler(this.checkSpeech_CheckedChanged);

            this.labelHoldTime.AutoSize = true;
            this.labelHoldTime.Location = new System.Drawing.Point(37, 239);
            this.labelHoldTime.Name = "labelHoldTime";
            this.labelHoldTime.Size = new System.Drawing.Size(69, 13);
            this.labelHoldTime.TabIndex = 25;
            this.labelHoldTime.Text = "Hold Time (s)";

            this.checkLimiter.Location = new System.Drawing.Point(33, 352);
            this.checkLimiter.Name = "checkLimiter";
            this.checkLimiter.Properties.Appearance.Options.UseFont = true;
            this.checkLimiter.Properties.Caption = "Limiter On";
            this.checkLimiter.Size = new System.Drawing.Size(81, 19);
            this.checkLimiter.TabIndex = 20;
            this.checkLimiter.CheckedChanged += new System.EventHandler(this.checkLimiter_CheckedChanged);

            this.spinMaxGainAdjustmentRate.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.spinMaxGainAdjustmentRate.Location = new System.Drawing.Point(173, 313);
            this.spinMaxGainAdjustmentRate.Name = "spinMaxGainAdjustmentRate";
            this.spinMaxGainAdjustmentRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMaxGainAdjustmentRate.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spinMaxGainAdjustmentRate.Properties.Mask.BeepOnError = true;
            this.spinMaxGainAdjustmentRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.spinMaxGainAdjustmentRate.Properties.Mask.ShowPlaceHolders = false;
            this.spinMaxGainAdjustmentRate.Properties.MaxValue = new decimal(new int[] { 15, 0, 0, 0 });
            this.spinMaxGainAdjustmentRate.Size = new System.Drawing.Size(106, 20);
            this.spinMaxGainAdjustmentRate.TabIndex = 9;
            this.spinMaxGainAdjustmentRate.EditValueChanged += new System.EventHandler(this.spinMaxGainAdjustmentRate_EditValueChanged);

            this.spinMaxAttenuation.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinMaxAttenuation.Location = new System.Drawing.Point(33, 313);
            this.spinMaxAttenuation.Name = "spinMaxAttenuation";
            this.spinMaxAttenuation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMaxAttenuation.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spinMaxAttenuation.Properties.Mask.BeepOnError = true;
            this.spinMaxAttenuation.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.spinMaxAttenuation.Properties.Mask.ShowPlaceHolders = false;
            this.spinMaxAttenuation.Properties.MaxValue = new decimal(new int[] { 30, 0, 0, 0 });
            this.spinMaxAttenuation.Size = new System.Drawing.Size(106, 20);
            this.spinMaxAttenuation.TabIndex = 8;
            this.spinMaxAttenuation.EditValueChanged += new System.EventHandler(this.spinMaxAttenuation_EditValueChanged);

            this.spinHoldTime.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinHoldTime.Location = new System.Drawing.Point(33, 255);
            this.spinHoldTime.Name = "spinHoldTime";
            this.spinHoldTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHoldTime.Properties.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.spinHoldTime.Properties.IsFloatValue = false;
            this.spinHoldTime.Properties.Mask.BeepOnError = true;
            this.spinHoldTime.Properties.Mask.EditMask = "N00";
            this.spinHoldTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.spinHoldTime.Properties.Mask.ShowPlaceHolders = false;
            this.spinHoldTime.Properties.MaxValue = new decimal(new int[] { 350000, 0, 0, 0 });
            this.spinHoldTime.Size = new System.Drawing.Size(106, 20);
            this.spinHoldTime.TabIndex = 6;
            this.spinHoldTime.EditValueChanged += new System.EventHandler(this.spinHoldTime_EditValueChanged);

            this.statusSideChain.BackColor = System.Drawing.Color.Transparent;
            this.statusSideChain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.statusSideChain.ControlBackColor = System.Drawing.Color.LightGray;
            this.statusSideChain.ControlForeColor = System.Drawing.Color.Black;
            this.statusSideChain.Location = new System.Drawing.Point(12, 49);
            this.statusSideChain.Margin = new System.Windows.Forms.Padding(4);
            this.statusSideChain.Name = "statusSideChain";
            this.statusSideChain.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.statusSideChain.Size = new System.Drawing.Size(50, 140);
            this.statusSideChain.TabIndex = 33;
            this.statusSideChain.TabStop = false;
            this.statusSideChain.Value = -64F;
            this.statusSideChain.ValueBackColor = System.Drawing.Color.Black;
            this.statusSideChain.ValueForeColor = System.Drawing.Color.White;
            this.statusSideChain.ValueIsInverted = false;
            this.statusSideChain.ValueMaxLtd = -64F;
            this.statusSideChain.ValueMinLtd = -64F;

            this.statusInput.BackColor = System.Drawing.Color.Transparent;
            this.statusInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.statusInput.ControlBackColor = System.Drawing.Color.LightGray;
            this.statusInput.ControlForeColor = System.Drawing.Color.Black;
            this.statusInput.Location = new System.Drawing.Point(76, 49);
            this.statusInput.Margin = new System.Windows.Forms.Padding(4);
            this.statusInput.Name = "statusInput";
            this.statusInput.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.statusInput.Size = new System.Drawing.Size(50, 140);
            this.statusInput.TabIndex = 32;
            this.statusInput.TabStop = false;
            this.statusInput.Value = -64F;
            this.statusInput.ValueBackColor = System.Drawing.Color.Black;
            this.statusInput.ValueForeColor = System.Drawing.Color.White;
            this.statusInput.ValueIsInverted = false;
            this.statusInput.ValueMaxLtd = -64F;
            this.statusInput.ValueMinLtd = -64F;

            this.statusGain.BackColor = System.Drawing.Color.Transparent;
            this.statusGain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.statusGain.ControlBackColor = System.Drawing.Color.LightGray;
            this.statusGain.ControlForeColor = System.Drawing.Color.Black;
            this.statusGain.Location = new System.Drawing.Point(273, 49);
            this.statusGain.Margin = new System.Windows.Forms.Padding(4);
            this.statusGain.Name = "statusGain";
            this.statusGain.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.statusGain.Size = new System.Drawing.Size(50, 140);
            this.statusGain.TabIndex = 31;
            this.statusGain.TabStop = false;
            this.statusGain.Value = -64F;
            this.statusGain.ValueBackColor = System.Drawing.Color.Black;
            this.statusGain.ValueForeColor = System.Drawing.Color.White;
            this.statusGain.ValueIsInverted = false;
            this.statusGain.ValueMaxLtd = -64F;
            this.statusGain.ValueMinLtd = -64F;

            this.spinMaximumGain.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinMaximumGain.Location = new System.Drawing.Point(173, 255);
            this.spinMaximumGain.Name = "spinMaximumGain";
            this.spinMaximumGain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMaximumGain.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spinMaximumGain.Properties.Mask.BeepOnError = true;
            this.spinMaximumGain.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.spinMaximumGain.Properties.Mask.ShowPlaceHolders = false;
            this.spinMaximumGain.Properties.MaxValue = new decimal(new int[] { 30, 0, 0, 0 });
            this.spinMaximumGain.Size = new System.Drawing.Size(106, 20);
            this.spinMaximumGain.TabIndex = 7;
            this.spinMaximumGain.EditValueChanged += new System.EventHandler(this.spinMaximumGain_EditValueChanged);

            this.labelMinThreshold.Location = new System.Drawing.Point(206, -1);
            this.labelMinThreshold.Name = "labelMinThreshold";
            this.labelMinThreshold.Size = new System.Drawing.Size(55, 47);
            this.labelMinThreshold.TabIndex = 28;
            this.labelMinThreshold.Text = "Minimum \r\nThreshold\r\n(dBu)";
            this.labelMinThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.labelSideChain.Location = new System.Drawing.Point(12, -1);
            this.labelSideChain.Name = "labelSideChain";
            this.labelSideChain.Size = new System.Drawing.Size(50, 47);
            this.labelSideChain.TabIndex = 28;
            this.labelSideChain.Text = "Side Chain (dBu)";
            this.labelSideChain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.pictureBoxMinThreshold.BackgroundImage = Properties.Resources.trackbar_bg;
            this.pictureBoxMinThreshold.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxMinThreshold.Location = new System.Drawing.Point(206, 51);
            this.pictureBoxMinThreshold.Name = "pictureBoxMinThreshold";
            this.pictureBoxMinThreshold.Size = new System.Drawing.Size(55, 138);
            this.pictureBoxMinThreshold.TabIndex = 39;
            this.pictureBoxMinThreshold.TabStop = false;

            this.checkBypass.Location = new System.Drawing.Point(33, 377);
            this.checkBypass.Name = "checkBypass";
            this.checkBypass.Properties.Appearance.Options.UseFont = true;
            this.checkBypass.Properties.Caption = "Bypass";
            this.checkBypass.Size = new System.Drawing.Size(60, 19);
            this.checkBypass.TabIndex = 21;
            this.checkBypass.CheckedChanged += new System.EventHandler(this.checkBypass_CheckedChanged);

            this.pictureBoxTargetLevel.BackgroundImage = Properties.Resources.trackbar_bg;
            this.pictureBoxTargetLevel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxTargetLevel.Location = new System.Drawing.Point(139, 51);
            this.pictureBoxTargetLevel.Name = "pictureBoxTargetLevel";
            this.pictureBoxTargetLevel.Size = new System.Drawing.Size(55, 138);
            this.pictureBoxTargetLevel.TabIndex = 39;
            this.pictureBoxTargetLevel.TabStop = false;

            this.labelTarget.Location = new System.Drawing.Point(139, -1);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(55, 47);
            this.labelTarget.TabIndex = 28;
            this.labelTarget.Text = "Target Level \r\n(dBu)";
            this.labelTarget.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.labelGain.Location = new System.Drawing.Point(273, 9);
            this.labelGain.Name = "labelGain";
            this.labelGain.Size = new System.Drawing.Size(50, 36);
            this.labelGain.TabIndex = 28;
            this.labelGain.Text = "Gain \r\n(dB)";
            this.labelGain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(337, 415);
            this.Controls.Add(this.labelGain);
            this.Controls.Add(this.labelInput);
            this.Controls.Add(this.spinMinThreshold);
            this.Controls.Add(this.spinTargetLevel);
            this.Controls.Add(this.checkLimiterActive);
            this.Controls.Add(this.checkAgcActive);
            this.Controls.Add(this.trackMinThreshold);
            this.Controls.Add(this.trackTargetLevel);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.labelMaxGain);
            this.Controls.Add(this.labelMaxGainAdjustmentRate);
            this.Controls.Add(this.labelMaxAttenuation);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.labelHoldTime);
            this.Controls.Add(this.checkLimiter);
            this.Controls.Add(this.spinMaxGainAdjustmentRate);
            this.Controls.Add(this.spinMaxAttenuation);
            this.Controls.Add(this.spinHoldTime);
            this.Controls.Add(this.statusSideChain);
            this.Controls.Add(this.statusInput);
            this.Controls.Add(this.statusGain);
            this.Controls.Add(this.spinMaximumGain);
            this.Controls.Add(this.labelMinThreshold);
            this.Controls.Add(this.labelSideChain);
            this.Controls.Add(this.pictureBoxMinThreshold);
            this.Controls.Add(this.checkBypass);
            this.Controls.Add(this.pictureBoxTargetLevel);
            this.Controls.Add(this.labelTarget);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = true;
            this.Name = "FormAgc";
            this.ShowInTaskbar = false;
            this.Text = "AGC";
            ((System.ComponentModel.ISupportInitialize)(this.spinMinThreshold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTargetLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMinThreshold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMinThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTargetLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTargetLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkSpeech.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLimiter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxGainAdjustmentRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxAttenuation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinHoldTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaximumGain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMinThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTargetLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
