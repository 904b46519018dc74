/*
 * Edits a compressor/limiter module's settings and shows its live level on a meter. The
 * constructor takes the module's core data object, builds the controls, sets up the meter, copies
 * the stored values into the controls and applies privilege and mode before opening status. User
 * edits write into the data object and then push the value to the module under a property name.
 * Refreshes from the module write back into the controls with FireByCode set, so the change
 * handlers ignore them. UpdateStatus moves the meter onto the UI thread, and MinimizeForm and
 * NormalizeForm shrink the form to the meter and label and then undo that.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Node;
using RENRITIA.DrawLib;
using RENRITIA.DrawLib.GraphControls;
using RENRITIA.Utils;
using RENRITIA.Interfaces;

namespace IXRATOR
{
    public partial class FormCompLimiter : FormStatusCtrlDlg, Node.IEmbedForm, IMode
    {
        /// <summary>
        /// Shared data object that both the handlers and the refresh methods read and write; the
        /// cast in the constructor throws if the module's core data is another type.
        /// </summary>
        DataComplimiter complimiter;

        public FormCompLimiter(CModule module)
            : base(module)
        {
            // Must be assigned before InitBar and Init, since both read their starting values from
            // it.
            complimiter = (DataComplimiter)Module.CoreData;
            StatusAttrType = EnumAttrType.CompLimiter_Status;

            InitializeComponent();
            // The designer turns AutoScroll on; it is switched off once the controls exist.
            AutoScroll = false;

            InitBar();

            Init();

            UpdateUIForPrivilege();
            UpdateUIForMode();

            // Opened last, so the meter and the data object are ready before status is requested.
            OpenStatus(StatusAttrType);
        }

        void InitBar()
        {
            status.BeginUpdate();

            status.ControlBackColor = BackColor;
            status.ClearColorScales();
            status.AddColorScale(0, TColorPair.VolRedColorPair);
            status.ClearValueScales();
            // Marks run from -25 to 0 in steps of 2 or 3, while the limits below allow values down
            // to -100.
            status.AddValueScales(new float[] { -25, -22, -20, -18, -16, -14, -12, -10, -8, -6, -4, -2, 0 });
            status.ValueMinLtd = -100;
            status.ValueMaxLtd = 0;
            status.Value = complimiter.Status;
            status.ValueIsInverted = true;

            status.EndUpdate(false);
        }

        void Init()
        {
            // While set, each of the six change handlers returns at once, so loading stored values
            // does not send them back to the module.
            FireByCode = true;

            this.spinAttackTime.EditValue = complimiter.Attack_Time_ms;
            this.spinReleaseTime.EditValue = complimiter.Release_Time_ms;
            this.spinCompression.EditValue = complimiter.Compression_Ratio;
            this.spinThreshold.EditValue = complimiter.Threshold_dB;
            this.checkBypass.Checked = complimiter.Bypass;
            this.textMeterLabel.Text = complimiter.Meter_Label;

            FireByCode = false;

            // Taken after the controls are filled; NormalizeForm later puts the form back to
            // OldFormSize.
            m_ControlStateManager.MinRect = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
            m_ControlStateManager.OldFormSize = Size;
        }

        /// <summary>
        /// Unlike Init, this leaves the meter label text unchanged.
        /// </summary>
        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;

            this.spinAttackTime.EditValue = complimiter.Attack_Time_ms;
            this.spinReleaseTime.EditValue = complimiter.Release_Time_ms;
            this.spinCompression.EditValue = complimiter.Compression_Ratio;
            this.spinThreshold.EditValue = complimiter.Threshold_dB;
            this.checkBypass.Checked = complimiter.Bypass;

            FireByCode = false;
        }

        /// <summary>
        /// The descriptor's name must match the strings the handlers send, for example "Threshold
        /// (dBu)"; any other name changes no control.
        /// </summary>
        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;

            ModulePropertyDescriptor desc = (ModulePropertyDescriptor)sender;
            if (desc.Name == "Attack Time (ms)")
            {
                // Attack and release set Value, while the other spins set EditValue.
                spinAttackTime.Value = complimiter.Attack_Time_ms;
            }
            else if (desc.Name == "Release Time (ms)")
            {
                spinReleaseTime.Value = complimiter.Release_Time_ms;
            }
            else if (desc.Name == "Compression Ratio")
            {
                this.spinCompression.EditValue = complimiter.Compression_Ratio;
            }
            else if (desc.Name == "Threshold (dBu)")
            {
                this.spinThreshold.EditValue = complimiter.Threshold_dB;
            }
            else if (desc.Name == "Bypass")
            {
                this.checkBypass.Checked = complimiter.Bypass;
            }
            else if (desc.Name == "Meter Label")
            {
                this.textMeterLabel.Text = complimiter.Meter_Label;
            }

            FireByCode = false;
        }

        private void spinAttackTime_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            // The spin's decimal value is stored first, and the stored value is what gets sent, so
            // both stay the same.
            complimiter.Attack_Time_ms = spinAttackTime.Value;

            Module.SetPropertyValueImmediately("Attack Time (ms)", complimiter.Attack_Time_ms);
        }

        private void spinReleaseTime_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            complimiter.Release_Time_ms = spinReleaseTime.Value;

            Module.SetPropertyValueImmediately("Release Time (ms)", complimiter.Release_Time_ms);
        }

        private void spinCompression_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            complimiter.Compression_Ratio = spinCompression.Value;

            Module.SetPropertyValueImmediately("Compression Ratio", complimiter.Compression_Ratio);
        }

        private void spinThreshold_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            complimiter.Threshold_dB = spinThreshold.Value;

            Module.SetPropertyValueImmediately("Threshold (dBu)", complimiter.Threshold_dB);
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            complimiter.Bypass = checkBypass.Checked;

            // Bypass goes to the module as the text "YES" or "NO", not as a bool.
            Module.SetPropertyValueImmediately("Bypass", complimiter.Bypass ? "YES" : "NO");
        }

        private void textMeterLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            complimiter.Meter_Label = textMeterLabel.Text;

            Module.SetPropertyValueImmediately("Meter Label", complimiter.Meter_Label);
        }

        #region IEmbedForm 成员

        /// <summary>
        /// Called off the UI thread, it calls itself again through a blocking Invoke so that the
        /// meter is only written on the UI thread; StopStatusUpdate is checked before the Invoke
        /// and again inside the lock.
        /// </summary>
        public void UpdateStatus()
        {
            if (status.InvokeRequired)
            {
                if (StopStatusUpdate) return;
                try
                {
                    IsInvoking = true;
                    this.Invoke(new MethodInvoker(UpdateStatus), null);
                    IsInvoking = false;
                }
                catch (Exception e)
                {
                    Log.Error(e.ToString());
                }
            }
            else
            {
                // The lock keeps meter writes from overlapping with other code that locks on this
                // form.
                lock (this)
                {
                    try
                    {
                        if (StopStatusUpdate) return;
                        status.Value = complimiter.Status;
                    }
                    catch (Exception e)
                    {
                        Log.Error(e.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Records and hides every child, moves the meter to (2,2) and places the borderless label
        /// right below it at the meter's width. The form is then sized to the label's right and
        /// bottom edges plus one pixel.
        /// </summary>
        public void MinimizeForm()
        {
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();
            
            Size newformsize = m_ControlStateManager.MinRect.Size;
            m_ControlStateManager.MoveControlTo(new Point(2, 2), this.status);
            this.status.Width = this.status.Width;

            this.textMeterLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_ControlStateManager.MoveChanControlTo(this.textMeterLabel, new Point(this.status.Left, this.status.Bottom + 1), this.status.Width, 0);

            newformsize.Width = this.textMeterLabel.Right + 1;
            newformsize.Height = this.textMeterLabel.Bottom + 1;

            this.Size = new Size(newformsize.Width, newformsize.Height);
        }

        /// <summary>
        /// Runs the minimize steps in reverse and then recomputes the label's read-only state
        /// through the mode check.
        /// </summary>
        public void NormalizeForm()
        {
            this.textMeterLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            Size = m_ControlStateManager.OldFormSize;
            m_ControlStateManager.Restore();
            UpdateUIForMode();
        }

        #endregion

        #region IMode Members

        public override void UpdateUIForModeImpl()
        {
            // Uses the attack spin's read-only flag as the privilege state, so this is only
            // correct after UpdateUIForPrivilegeImpl has run, as the constructor's order ensures.
            textMeterLabel.ReadOnly = spinAttackTime.ReadOnly || Module.View.RunMode;
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            // All five value controls share one read-only flag; the label is also locked while the
            // view is in run mode.
            spinAttackTime.ReadOnly =
            spinReleaseTime.ReadOnly =
            spinCompression.ReadOnly =
            spinThreshold.ReadOnly =
            checkBypass.ReadOnly = readOnly;

            textMeterLabel.ReadOnly = readOnly || Module.View.RunMode;
        }

        #endregion
    }
}
