using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RENRITIA.Utils;
using RENRITIA.DrawLib;
using RENRITIA.DrawLib.GraphControls;
using IXRATOR.Properties;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormAnc : FormStatusCtrlDlg, Node.IEmbedForm, IMode
    {
        DataAnc anc;
        bool m_ReadOnly;
        Node.CControlStateManager m_ControlStateManager = new Node.CControlStateManager();

        public FormAnc(CModule module)
            : base(module)
        {
            anc = (DataAnc)Module.CoreData;
            StatusAttrType = EnumAttrType.ANC_Status;
            
            InitializeComponent();
            // The designer turns AutoScroll on, so it has to be turned off after
            // InitializeComponent.
            this.AutoScroll = false;
            Init();
            UpdateUIForPrivilege();
            UpdateUIForMode();
            // This comes last, when the meters already exist and show their first values from anc.
            OpenStatus(StatusAttrType);
        }

        void Init()
        {
            // While FireByCode is true every change handler returns at once, so filling the
            // editors from anc does not write the same values back or send them to the module.
            // Every block that sets controls from code must set it back to false at the end.
            FireByCode = true;

            //Update status display control
            ControlVolumeBar volProg = statusProg;
            volProg.BeginUpdate();
            volProg.ControlBackColor = this.BackColor;
            volProg.ClearColorScales();
            // Colour bands start at 36, 24 and 0. The ticks begin at -64 but the bar accepts
            // values down to -100.
            volProg.AddColorScale(36, TColorPair.VolRedColorPair);
            volProg.AddColorScale(24, TColorPair.VolYellowColorPair);
            volProg.AddColorScale(0, TColorPair.VolGreenColorPair);
            volProg.ClearValueScales();
            volProg.AddValueScales(new float[] { -64, -54, -45, -36, -27, -18, -9, 0, 9, 18, 27, 36 });
            volProg.ValueMinLtd = -100;
            volProg.ValueMaxLtd = 36;
            volProg.Value = anc.Program_Status;
            volProg.EndUpdate(false);

            ControlVolumeBar volAmb = statusAmb;
            volAmb.BeginUpdate();
            volAmb.ControlBackColor = this.BackColor;
            volAmb.ClearColorScales();
            volAmb.AddColorScale(36, TColorPair.VolRedColorPair);
            volAmb.AddColorScale(24, TColorPair.VolYellowColorPair);
            volAmb.AddColorScale(0, TColorPair.VolGreenColorPair);
            volAmb.ClearValueScales();
            volAmb.AddValueScales(new float[] { -64, -54, -45, -36, -27, -18, -9, 0, 9, 18, 27, 36 });
            volAmb.ValueMinLtd = -100;
            volAmb.ValueMaxLtd = 36;
            volAmb.Value = anc.Amb_Status;
            volAmb.EndUpdate(false);

            ControlVolumeBar volGain = statusGain;
            volGain.BeginUpdate();
            volGain.ControlBackColor = this.BackColor;
            volGain.ClearColorScales();
            // The gain meter is symmetric, -25 to 25. This matches the lowest value of spinMin and
            // the highest value of spinMax.
            volGain.AddColorScale(25, TColorPair.VolRedColorPair);
            volGain.ClearValueScales();
            volGain.AddValueScales(new float[] { -25, -20, -15, -10, -5, 0, 5, 10, 15, 20, 25 });
            volGain.ValueMinLtd = -25;
            volGain.ValueMaxLtd = 25;
            volGain.Value = anc.Gain_Status;
            volGain.EndUpdate(false);

            checkProgramMute.Checked = anc.Program_Mute;
            spinProgramLevel.EditValue = anc.Program_Level;
            textProgramLabel.Text = anc.Program_Label;

            checkAmbMute.Checked = anc.Ambient_Mute;
            spinAmbLevel.EditValue = anc.Ambient_Level;
            spinAmbThreshold.EditValue = anc.Ambient_Threshold;
            spinAmbResponseTime.EditValue = anc.Ambient_Response_Time;
            textAmbLabel.Text = anc.Ambient_Label;

            checkProgramMute.Checked = anc.Program_Mute;
            spinMin.EditValue = anc.Minimum_Gain;
            spinMax.EditValue = anc.Maximum_Gain;
            spinRatio.EditValue = anc.Gain_Ratio;
            spinTime.EditValue = anc.Time;
            textGainLabel.Text = anc.Gain_Label;

            checkBypass.Checked = anc.Bypass;

            labelProg.Text = anc.Program_Label;
            labelAmb.Text = anc.Ambient_Label;
            labelGain.Text = anc.Gain_Label;
            FireByCode = false;
            // These are taken after the controls are filled, from the designer layout.
            // NormalizeForm restores OldFormSize.
            m_ControlStateManager.MinRect = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
            m_ControlStateManager.OldFormSize = this.Size;
        }

        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;

            checkProgramMute.Checked = anc.Program_Mute;
            spinProgramLevel.EditValue = anc.Program_Level;
            checkAmbMute.Checked = anc.Ambient_Mute;
            spinAmbLevel.EditValue = anc.Ambient_Level;
            spinAmbThreshold.EditValue = anc.Ambient_Threshold;
            spinAmbResponseTime.EditValue = anc.Ambient_Response_Time;
            checkProgramMute.Checked = anc.Program_Mute;
            spinMin.EditValue = anc.Minimum_Gain;
            spinMax.EditValue = anc.Maximum_Gain;
            spinRatio.EditValue = anc.Gain_Ratio;
            spinTime.EditValue = anc.Time;
            textGainLabel.Text = anc.Gain_Label;
            textProgramLabel.Text = anc.Program_Label;
            textAmbLabel.Text = anc.Ambient_Label;
            labelProg.Text = anc.Program_Label;
            labelAmb.Text = anc.Ambient_Label;
            labelGain.Text = anc.Gain_Label;
            checkBypass.Checked = anc.Bypass;

            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            // The names compared here must match the names the handlers pass to
            // SetPropertyValueImmediately. A name that matches none of them changes nothing.
            ModulePropertyDescriptor desc = (ModulePropertyDescriptor)sender;
            if (desc.Name == "Program Mute")
            {
                checkProgramMute.Checked = anc.Program_Mute;
            }
            else if (desc.Name == "Program Level")
            {
                spinProgramLevel.EditValue = anc.Program_Level;
            }
            else if (desc.Name == "Program Label")
            {
                // A label change also updates the caption under the matching meter, the same way
                // the label handlers do.
                textProgramLabel.Text = anc.Program_Label;
                labelProg.Text = anc.Program_Label;
            }
            else if (desc.Name == "Ambient Mute")
            {
                checkAmbMute.Checked = anc.Ambient_Mute;
            }
            else if (desc.Name == "Ambient Level")
            {
                spinAmbLevel.EditValue = anc.Ambient_Level;
            }
            else if (desc.Name == "Ambient Threshold")
            {
                spinAmbThreshold.EditValue = anc.Ambient_Threshold;
            }
            else if (desc.Name == "Ambient Response Time")
            {
                spinAmbResponseTime.EditValue = anc.Ambient_Response_Time;
            }
            else if (desc.Name == "Ambient Label")
            {
                textAmbLabel.Text = anc.Ambient_Label;
                labelAmb.Text = anc.Ambient_Label;
            }
            else if (desc.Name == "Minimum Gain")
            {
                spinMin.EditValue = anc.Minimum_Gain;
            }
            else if (desc.Name == "Maximum Gain")
            {
                spinMax.EditValue = anc.Maximum_Gain;
            }
            else if (desc.Name == "Gain Ratio")
            {
                spinRatio.EditValue = anc.Gain_Ratio;
            }
            else if (desc.Name == "Time")
            {
                spinTime.EditValue = anc.Time;
            }
            else if (desc.Name == "Gain Label")
            {
                textGainLabel.Text = anc.Gain_Label;
                labelGain.Text = anc.Gain_Label;
            }
            else if (desc.Name == "Bypass")
            {
                checkBypass.Checked = anc.Bypass;
            }
            FireByCode = false;
        }

        private void checkProgramMute_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Program_Mute = checkProgramMute.Checked;
            // Mute goes to the module as the text "Muted" or "Unmuted", not as a bool.
            Module.SetPropertyValueImmediately("Program Mute", anc.Program_Mute ? "Muted" : "Unmuted");
        }

        private void spinProgramLevel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Program_Level = spinProgramLevel.Value;
            Module.SetPropertyValueImmediately("Program Level", anc.Program_Level);
        }

        private void textProgramLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Program_Label = textProgramLabel.Text;
            labelProg.Text = anc.Program_Label;
            Module.SetPropertyValueImmediately("Program Label", anc.Program_Label);
        }

        private void checkAmbMute_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Ambient_Mute = checkAmbMute.Checked;
            Module.SetPropertyValueImmediately("Ambient Mute", anc.Ambient_Mute ? "Muted" : "Unmuted");
        }

        private void spinAmbLevel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Ambient_Level = spinAmbLevel.Value;
            Module.SetPropertyValueImmediately("Ambient Level", anc.Ambient_Level);
        }

        private void spinAmbThreshold_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Ambient_Threshold = spinAmbThreshold.Value;
            Module.SetPropertyValueImmediately("Ambient Threshold", anc.Ambient_Threshold);
        }

        private void spinAmbResponseTime_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Ambient_Response_Time = spinAmbResponseTime.Value;
            Module.SetPropertyValueImmediately("Ambient Response Time", anc.Ambient_Response_Time);
        }

        private void textAmbLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Ambient_Label = textAmbLabel.Text;
            labelAmb.Text = anc.Ambient_Label;
            Module.SetPropertyValueImmediately("Ambient Label", anc.Ambient_Label);
        }

        private void spinMin_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Minimum_Gain = spinMin.Value;
            Module.SetPropertyValueImmediately("Minimum Gain", anc.Minimum_Gain);
        }

        private void spinMax_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Maximum_Gain = spinMax.Value;
            Module.SetPropertyValueImmediately("Maximum Gain", anc.Maximum_Gain);
        }

        private void spinRatio_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Gain_Ratio = spinRatio.Value;
            Module.SetPropertyValueImmediately("Gain Ratio", anc.Gain_Ratio);
        }

        private void spinTime_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Time = spinTime.Value;
            Module.SetPropertyValueImmediately("Time", anc.Time);
        }

        private void textGainLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Gain_Label = textGainLabel.Text;
            labelGain.Text = anc.Gain_Label;
            Module.SetPropertyValueImmediately("Gain Label", anc.Gain_Label);
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            anc.Bypass = checkBypass.Checked;
            // Bypass goes to the module as "YES" or "NO".
            Module.SetPropertyValueImmediately("Bypass", anc.Bypass ? "YES" : "NO");
        }

        public void UpdateStatus()
        {
            // This can be called from outside the UI thread. Invoke blocks until the UI thread has
            // run this method again, and IsInvoking is true for that time.
            if (statusProg.InvokeRequired)
            {
                // StopStatusUpdate is checked here before marshalling, and again on the UI thread,
                // because it can change in between.
                if (StopStatusUpdate) return;
                try
                {
                    IsInvoking = true;
                    Invoke(new MethodInvoker(UpdateStatus), null);
                    IsInvoking = false;
                }
                catch (Exception ex)
                {
                    // Failures are logged and not rethrown, so no exception leaves this method.
                    Log.Error(ex.ToString());
                }
            }
            else
            {
                lock (this)
                {
                    try
                    {
                        if (this.StopStatusUpdate) return;

                        // All three meters are set with layout suspended, and no layout pass is
                        // forced when it resumes.
                        this.SuspendLayout();

                        statusProg.Value = anc.Program_Status;
                        statusAmb.Value = anc.Amb_Status;
                        statusGain.Value = anc.Gain_Status;

                        this.ResumeLayout(false);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex.ToString());
                    }
                }
            }
        }

        public void MinimizeForm()
        {
            // The three meters are set side by side with 2 px gaps, and their captions go under
            // them. With the designer sizes, the bars span x = 2 to 156, so the width is 157. The
            // 160 px bars and 17 px captions give a height of 182.
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();
            Size size = m_ControlStateManager.MinRect.Size;
            int controlWidth = statusProg.Width;
            m_ControlStateManager.MoveControlTo(new Point(2, 2), statusProg);
            m_ControlStateManager.MoveControlTo(new Point(statusProg.Right + 2, 2), statusAmb);
            m_ControlStateManager.MoveControlTo(new Point(statusAmb.Right + 2, 2), statusGain);
            m_ControlStateManager.MoveControlTo(new Point(statusProg.Left, statusProg.Bottom + 2), labelProg);
            m_ControlStateManager.MoveControlTo(new Point(statusAmb.Left, statusAmb.Bottom + 2), labelAmb);
            m_ControlStateManager.MoveControlTo(new Point(statusGain.Left, statusGain.Bottom + 2), labelGain);
            size.Width = statusGain.Right + 1;
            size.Height = labelGain.Bottom + 1;
            this.Size = new Size(size.Width, size.Height);
        }

        public void NormalizeForm()
        {
            // Size is set first, then the controls are put back. The run-mode ReadOnly state is
            // applied again after that.
            this.Size = m_ControlStateManager.OldFormSize;
            m_ControlStateManager.Restore();
            UpdateUIForMode();
        }

        public override void UpdateUIForModeImpl()
        {
            // Only the three label editors react to run mode. The other editors depend only on
            // privilege.
            textProgramLabel.ReadOnly = m_ReadOnly || Module.View.RunMode;
            textGainLabel.ReadOnly = m_ReadOnly || Module.View.RunMode;
            textAmbLabel.ReadOnly = m_ReadOnly || Module.View.RunMode;
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            m_ReadOnly = readOnly;
            checkProgramMute.ReadOnly = readOnly;
            spinProgramLevel.ReadOnly = readOnly;
            // A label editor stays read-only if either the privilege or run mode requires it. This
            // way this method does not undo UpdateUIForModeImpl.
            textProgramLabel.ReadOnly = readOnly || Module.View.RunMode;

            checkAmbMute.ReadOnly = readOnly;
            spinAmbLevel.ReadOnly = readOnly;
            spinAmbThreshold.ReadOnly = readOnly;
            spinAmbResponseTime.ReadOnly = readOnly;
            textAmbLabel.ReadOnly = readOnly || Module.View.RunMode;

            spinMin.ReadOnly = readOnly;
            spinMax.ReadOnly = readOnly;
            spinRatio.ReadOnly = readOnly;
            spinTime.ReadOnly = readOnly;
            textGainLabel.ReadOnly = readOnly || Module.View.RunMode;

            checkBypass.ReadOnly = readOnly;
        }
    }
}
