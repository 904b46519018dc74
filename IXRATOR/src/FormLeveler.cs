/*
 * Edits a leveler module's response time, threshold, bypass and meter label, and shows its level
 * on a vertical meter. The constructor takes the DataLeveler core data, sets up the meter, fills
 * the editors, applies mode and privilege, then calls OpenStatus. Editor handlers copy each change
 * into the core data and send it to the module by property name. ModulePropertyChangedOutside and
 * UpdateUIFromCoreData go the other way, with FireByCode set so the handlers do not send the
 * values back. MinimizeForm shrinks the form to the meter and label, and NormalizeForm restores
 * the full layout that Init recorded.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;

namespace IXRATOR
{
    // Form for Leveler module
    public partial class FormLeveler : FormStatusCtrlDlg, Node.IEmbedForm, IMode
    {
        DataLeveler leveler;
        /// <summary>
        /// Holds the full-size layout recorded in Init, which MinimizeForm replaces and
        /// NormalizeForm brings back.
        /// </summary>
        Node.CControlStateManager m_ControlStateManager = new Node.CControlStateManager();

        public FormLeveler(CModule module)
            :
            base(module)
        {
            leveler = (DataLeveler)this.Module.CoreData;
            this.StatusAttrType = EnumAttrType.Leveler_Status;

            // Layout Initialization
            InitializeComponent();
            // Overrides the AutoScroll = true that the designer sets.
            this.AutoScroll = false;

            // Status initialization
            status.BeginUpdate();
            status.ControlBackColor = this.BackColor;
            status.ClearColorScales();
            status.AddColorScale(0, RENRITIA.DrawLib.GraphControls.TColorPair.VolRedColorPair);
            status.ClearValueScales();
            status.AddValueScales(new float[] { -25, -22, -20, -18, -16, -14, -12, -10, -8, -6, -4, -2, 0 });
            status.ValueMinLtd = -100;
            status.ValueMaxLtd = 0;
            status.Value = leveler.Status;
            status.ValueIsInverted = true;
            status.EndUpdate(false);

            // Init must run after InitializeComponent because it records ClientSize and Size as
            // the full layout.
            Init();

            this.UpdateUIForMode();
            this.UpdateUIForPrivilege();

            this.OpenStatus(StatusAttrType);
        }

        private void Init()
        {
            this.FireByCode = true;

            this.spinResponseTime.EditValue = leveler.Response_Time_ms;
            this.spinThreshold.EditValue = leveler.Threshold_dB;
            this.checkBypass.Checked = leveler.Bypass;
            this.textMeterLabel.Text = leveler.Meter_Label;

            this.FireByCode = false;

            // The layout is recorded before any minimizing, so OldFormSize is the size that
            // NormalizeForm restores.
            m_ControlStateManager.MinRect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
            m_ControlStateManager.OldFormSize = this.Size;
        }

        public override void UpdateUIFromCoreData()
        {
            this.FireByCode = true;

            this.spinResponseTime.EditValue = leveler.Response_Time_ms;
            this.spinThreshold.EditValue = leveler.Threshold_dB;
            this.checkBypass.Checked = leveler.Bypass;

            this.FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(Object sender, EventArgs args)
        {
            FireByCode = true;

            ModulePropertyDescriptor pd = (ModulePropertyDescriptor)sender;

            // These names must match the ones passed to SetPropertyValueImmediately in the
            // handlers below. Any other name leaves the editors unchanged.
            if (pd.Name == "Response Time (ms)")
            {
                this.spinResponseTime.Value = leveler.Response_Time_ms;
            }
            else if (pd.Name == "Threshold (dBu)")
            {
                this.spinThreshold.EditValue = leveler.Threshold_dB;
            }
            else if (pd.Name == "Bypass")
            {
                this.checkBypass.Checked = leveler.Bypass;
            }
            else if (pd.Name == "Meter Label")
            {
                this.textMeterLabel.Text = leveler.Meter_Label;
            }

            FireByCode = false;
        }

        private void spinResponseTime_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            // The spinner keeps this value within the MinValue and MaxValue set in the designer.
            leveler.Response_Time_ms = this.spinResponseTime.Value;
            Module.SetPropertyValueImmediately("Response Time (ms)", leveler.Response_Time_ms);
        }

        private void spinThreshold_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            leveler.Threshold_dB = this.spinThreshold.Value;
            Module.SetPropertyValueImmediately("Threshold (dBu)", leveler.Threshold_dB);
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            leveler.Bypass = checkBypass.Checked;
            // Bypass goes to the module as the strings "YES" or "NO", not as a bool.
            Module.SetPropertyValueImmediately("Bypass", leveler.Bypass ? "YES" : "NO");
        }

        private void textMeterLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            leveler.Meter_Label = textMeterLabel.Text;
            Module.SetPropertyValueImmediately("Meter Label", leveler.Meter_Label);
        }

        public void UpdateStatus()
        {
            // When called off the UI thread, the method re-runs itself on the UI thread through
            // Invoke. IsInvoking is true while that call blocks.
            if (status.InvokeRequired)
            {
                if (StopStatusUpdate) return;
                try
                {
                    IsInvoking = true;
                    Invoke(new MethodInvoker(this.UpdateStatus));
                    IsInvoking = false;
                }
                catch (Exception e)
                {
                    Log.Error(e.ToString());
                }
            }
            else
            {
                lock (this)
                {
                    try
                    {
                        // StopStatusUpdate is checked again here because it may change while the
                        // call waits to reach the UI thread.
                        if (StopStatusUpdate) return;

                        status.Value = leveler.Status;
                    }
                    catch (Exception e)
                    {
                        Log.Error(e.ToString());
                    }
                }
            }

        }

        // 最小化时调用
        public void MinimizeForm()
        {
            // The meter moves to (2,2) and the label goes just under it at the meter's width. The
            // form is then sized to the label's right and bottom edges plus 1. For example, a
            // label ending at right 52 and bottom 183 gives a 53 by 184 form.
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();

            Size wz = m_ControlStateManager.MinRect.Size;

            m_ControlStateManager.MoveControlTo(new Point(2, 2), this.status);
            this.status.Width = this.status.Width;

            this.textMeterLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            m_ControlStateManager.MoveChanControlTo(this.textMeterLabel, new Point(this.status.Left, this.status.Bottom + 1), this.status.Width, 0);

            wz.Width = this.textMeterLabel.Right + 1;
            wz.Height = this.textMeterLabel.Bottom + 1;

            this.Size = new Size(wz.Width, wz.Height);
        }

        // 正常化窗体
        public void NormalizeForm()
        {
            this.textMeterLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;

            // The size is restored before the controls are moved back.
            this.Size = m_ControlStateManager.OldFormSize;

            m_ControlStateManager.Restore();

            // The mode is applied again so the label's read-only state follows the current run
            // mode.
            UpdateUIForMode();
        }

        public override void UpdateUIForModeImpl()
        {
            // This sets the label from run mode alone, while UpdateUIForPrivilegeImpl also
            // includes privilege. Whichever of the two runs last decides the label's state.
            this.textMeterLabel.ReadOnly = Module.View.RunMode;
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            this.spinResponseTime.ReadOnly = readOnly;
            this.spinThreshold.ReadOnly = readOnly;
            this.checkBypass.ReadOnly = readOnly;
            this.textMeterLabel.ReadOnly = readOnly || Module.View.RunMode;
        }
    }
}
