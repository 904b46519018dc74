/*
 * Connects a compressor/limiter module's core data to its dialog's editors and to a row of level
 * meters. The constructor loads the data object and builds the meters, widening the form so the
 * editors sit to their right. Edits made by the user are written to the data object and pushed to
 * the module by property name. Changes made elsewhere come back through
 * ModulePropertyChangedOutside, and the shared FireByCode flag stops those refreshes from echoing
 * back to the module. UpdateStatus, which can be called from another thread, copies the meter
 * levels into the bars, and MinimizeForm and NormalizeForm switch between a meters-only view and
 * the full dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RENRITIA.DrawLib.GraphControls;
namespace RENRITIA.JALLAZO
{
    public partial class FormCompLimiter : FormStatusCtrlDlg, Node.IEmbedForm, IMode
    {
        /// <summary>
        /// Data object taken from the module's CoreData; the editors read from it and write back to
        /// it.
        /// </summary>
        private DataComplimiter complimiter;
        /// <summary>
        /// Keeps the full-size form size and the minimum client rectangle so that MinimizeForm can
        /// later be undone by NormalizeForm.
        /// </summary>
        private Node.CControlStateManager m_ControlStateManager = new Node.CControlStateManager();
        protected ControlVolumeBar[] m_StatusControls;
        protected const int C_VolumeBarWidth = 58;
        protected const int C_Indent = 2;
        public FormCompLimiter(CModule module):base(module)
        {
            // Read before InitializeComponent, because Init and InitBars need it to fill in the
            // editors and the starting meter values.
            this.complimiter = (DataComplimiter)this.Module.CoreData;

            this.StatusAttrType = EnumAttrType.CompLimiter_Status;
            this.InitializeComponent();

            // Overrides the designer's AutoScroll = true.
            this.AutoScroll = false;

            // Init must run before OpenStatus: it builds m_StatusControls, which UpdateStatus
            // indexes.
            this.Init();
            this.UpdateUIForPrivilege();
            this.UpdateUIForMode();
            this.OpenStatus(this.StatusAttrType);
        }

        private void Init()
        {
            // Set while the editors are loaded so their change handlers return early and do not
            // send the loaded values back to the module.
            this.FireByCode = true;

            this.InitBars();
            this.spinAttackTime.EditValue = this.complimiter.Attack_Time_ms;
            this.spinReleaseTime.EditValue = this.complimiter.Release_Time_ms;
            this.spinCompression.EditValue = this.complimiter.Compression_Ratio;
            this.spinThreshold.EditValue = this.complimiter.Threshold_dB;
            this.checkBypass.Checked = this.complimiter.Bypass;
            this.textMeterLabel.Text = this.complimiter.Meter_Label;
            this.FireByCode = false;

            // Captured after InitBars has widened the form. OldFormSize is the size NormalizeForm
            // restores.
            m_ControlStateManager.MinRect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
            m_ControlStateManager.OldFormSize = this.Size;
        }

        /// <summary>
        /// Returns the number of pixels that the editors were shifted right to make space for the
        /// meters.
        /// </summary>
        private int InitBars()
        {
            //volume bars
            int nInCount = this.Module.ModuleProto.nIn;
            // The input count is clamped to between 1 and 8, and one meter bar is made per input.
            if (nInCount < 1) nInCount = 1;
            if (nInCount > 8) nInCount = 8;
            int cx = C_VolumeBarWidth;
            int static_indent = C_Indent;
            int shiftright = 0;
            // Each extra input adds one bar width plus the indent. For 3 inputs, shiftright = (58
            // + 2) * 2 = 120.
            if (nInCount > 1)
                shiftright = (cx + static_indent) * (nInCount - 1);
            this.Width += shiftright;

            // These are the designer controls that lie to the right of the first bar. Each is
            // moved by shiftright so that no bar covers it.
            List<Control> controls = new List<Control>();
            controls.Add(this.lblAttackTime);
            controls.Add(this.spinAttackTime);
            controls.Add(this.lblReleaseTime);
            controls.Add(this.spinReleaseTime);
            controls.Add(this.lblRatio);
            controls.Add(this.spinCompression);
            controls.Add(this.lblThreshold);
            controls.Add(this.spinThreshold);
            controls.Add(this.lblMeterLabel);
            controls.Add(this.textMeterLabel);
            controls.Add(this.checkBypass);

            foreach (Control ctrl in controls)
            {
                ctrl.Left = ctrl.Left + shiftright;
            }

            m_StatusControls = new ControlVolumeBar[nInCount];            
            for (int i = 0; i < nInCount; i++)
            {
                ControlVolumeBar meterBar = new ControlVolumeBar();
                m_StatusControls[i] = meterBar;
                this.Controls.Add(meterBar);

                meterBar.BackColor = System.Drawing.Color.Transparent;
                meterBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                meterBar.ControlBackColor = System.Drawing.Color.LightGray;
                meterBar.ControlForeColor = System.Drawing.Color.Black;
                meterBar.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
                meterBar.Name = "status" + i.ToString();
                meterBar.ScaleForeColor = System.Drawing.Color.DarkGray;

                // For 3 inputs the bars are placed at x = 8, 68 and 128, each 58 px wide.
                meterBar.Location = new System.Drawing.Point(8 + (cx + static_indent) * (i)/*move right*/, 12);
                meterBar.Size = new System.Drawing.Size(cx, 172);
                meterBar.TabIndex = 30 + i;
                meterBar.TabStop = false;
                meterBar.Value = -64;
                meterBar.ValueBackColor = System.Drawing.Color.Black;
                meterBar.ValueForeColor = System.Drawing.Color.White;
                meterBar.ValueIsInverted = false;
                meterBar.ValueMaxLtd = 120F;
                meterBar.ValueMinLtd = -64F;

                // The colour and value scales are set between BeginUpdate and EndUpdate. The final
                // limits set here are -100 to 0, which replace the -64 to 120 set above.
                meterBar.BeginUpdate();
                meterBar.ControlBackColor = this.BackColor;
                meterBar.ClearColorScales();
                meterBar.AddColorScale(0, TColorPair.VolRedColorPair);
                meterBar.ClearValueScales();
                meterBar.AddValueScales(new float[] { -25, -22, -20, -18, -16, -14, -12, -10, -8, -6, -4, -2, 0 });
                meterBar.ValueMinLtd = -100;
                meterBar.ValueMaxLtd = 0;

                // Status is indexed by input number, so it must hold at least nInCount entries.
                meterBar.Value = this.complimiter.Status[i];
                meterBar.ValueIsInverted = true;

                meterBar.EndUpdate(false);
            }
            return shiftright;
        }

        /// <summary>
        /// Refreshes every editor except the meter label, with FireByCode set so that the handlers
        /// do not write back.
        /// </summary>
        public override void UpdateUIFromCoreData()
        {
            this.FireByCode = true;
            this.spinAttackTime.EditValue = this.complimiter.Attack_Time_ms;
            this.spinReleaseTime.EditValue = this.complimiter.Release_Time_ms;
            this.spinCompression.EditValue = this.complimiter.Compression_Ratio;
            this.spinThreshold.EditValue = this.complimiter.Threshold_dB;
            this.checkBypass.Checked = this.complimiter.Bypass;
            this.FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            this.FireByCode = true;
            ModulePropertyDescriptor d = (ModulePropertyDescriptor)sender;
            // These names must match the strings that the edit handlers pass to
            // SetPropertyValueImmediately. A name that matches none of them changes nothing.
            if (d.Name == "Attack Time (ms)")
            {
                this.spinAttackTime.Value = complimiter.Attack_Time_ms;
            }
            else if (d.Name == "Release Time (ms)")
            {
                this.spinReleaseTime.Value = complimiter.Release_Time_ms;
            }
            else if (d.Name == "Compression Ratio")
            {
                this.spinCompression.EditValue = this.complimiter.Compression_Ratio;
            }
            else if (d.Name == "Threshold (dBu)")
            {
                this.spinThreshold.EditValue = this.complimiter.Threshold_dB;
            }
            else if (d.Name == "Bypass")
            {
                this.checkBypass.Checked = complimiter.Bypass;
            }
            else if (d.Name == "Meter Label")
            {
                this.textMeterLabel.Text = complimiter.Meter_Label;
            }
            this.FireByCode = false;
        }

        private void spinAttackTime_EditValueChanged(object sender, EventArgs e)
        {
            // Skips changes caused by code, so that only edits made by the user reach the data
            // object and the module.
            if (FireByCode) return;
            complimiter.Attack_Time_ms = this.spinAttackTime.Value;
            this.Module.SetPropertyValueImmediately("Attack Time (ms)", complimiter.Attack_Time_ms);
        }

        private void spinReleaseTime_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            complimiter.Release_Time_ms = this.spinReleaseTime.Value;
            this.Module.SetPropertyValueImmediately("Release Time (ms)", complimiter.Release_Time_ms);
        }

        private void spinCompression_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            complimiter.Compression_Ratio = this.spinCompression.Value;
            this.Module.SetPropertyValueImmediately("Compression Ratio", complimiter.Compression_Ratio);
        }

        private void spinThreshold_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            complimiter.Threshold_dB = this.spinThreshold.Value;
            this.Module.SetPropertyValueImmediately("Threshold (dBu)", complimiter.Threshold_dB);
        }

        private void checkBypass_CheckedChanged(object sender, System.EventArgs e)
        {
            if (FireByCode) return;
            complimiter.Bypass = this.checkBypass.Checked;
            // Bypass is sent to the module as the text "YES" or "NO", not as a bool.
            this.Module.SetPropertyValueImmediately("Bypass", complimiter.Bypass ? "YES" : "NO");
        }

        private void textMeterLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            complimiter.Meter_Label = this.textMeterLabel.Text;
            Module.SetPropertyValueImmediately("Meter Label", complimiter.Meter_Label);
        }

        /// <summary>
        /// Can be called from any thread. A call from a worker thread is marshalled to the UI
        /// thread through Invoke, and the UI-thread pass then does the work.
        /// </summary>
        public void UpdateStatus()
        {
            if (this.InvokeRequired)
            {
                // Returns without calling Invoke once a stop has been signalled, so that no call
                // is queued on a form that is shutting down.
                if (IsStoppingStatusUpdate) return;
                try
                {
                    // IsInvoking is true only while the synchronous Invoke runs. If Invoke throws,
                    // it stays true, because the catch block does not reset it.
                    IsInvoking = true;
                    this.Invoke(new MethodInvoker(this.UpdateStatus));
                    IsInvoking = false;
                }
                catch (Exception ex)
                {
                    Log.Error(ex.ToString());
                }
                return;
            }
            // The lock is on the form itself, on the UI thread, around copying each input's level
            // into its bar.
            lock (this)
            {
                try
                {
                    //首先要检查，如果正在退出程序，则后续的操作仅仅会造成退出过程的混乱；
                    if (IsStoppingStatusUpdate) return;
                    for (int i = 0; i < this.m_StatusControls.Length; i++)
                    {
                        m_StatusControls[i].Value = complimiter.Status[i];
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex.ToString());
                }
            }
        }
        public void MinimizeForm()
        {
            // Records the current child controls and hides them, so that Restore can bring them
            // back later.
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();
            Size size = m_ControlStateManager.MinRect.Size;
            // In the compact view the bars are spaced 60 px apart, starting at x = 2. For three
            // bars this gives x = 2, 62 and 122.
            int static_indent = 60;
            int maxRight = textMeterLabel.Right;
            int maxBottom = textMeterLabel.Bottom;
            // 需要综合所有可见性的控件的最大坐标，来确定主窗体的大小；
            for (int i = 0; i < m_StatusControls.Length; i++)
            {
                ControlVolumeBar status = m_StatusControls[i];
                m_ControlStateManager.MoveControlTo(new Point(2 + static_indent * (i), 2),//move back
                    status);
                status.Width = status.Width;
                // The value is overwritten on each pass, so the last bar sets the right and bottom
                // edges. The meter label's edges are used only if there are no bars.
                maxRight = status.Right;
                maxBottom = status.Bottom + 1;
            }
            size.Width = maxRight + 1;
            size.Height = maxBottom + 1;
            this.Size = new Size(size.Width, size.Height);
        }

        public void NormalizeForm()
        {
            textMeterLabel.BorderStyle = BorderStyles.Default;
            // The size comes back before the controls are restored. UpdateUIForMode then sets the
            // meter label's read-only state again.
            this.Size = m_ControlStateManager.OldFormSize;
            m_ControlStateManager.Restore();
            this.UpdateUIForMode();
        }
        public override void UpdateUIForModeImpl()
        {
            // The attack-time editor's ReadOnly flag stands for the privilege setting. The meter
            // label can also be locked while the view is in run mode.
            this.textMeterLabel.ReadOnly = this.spinAttackTime.ReadOnly || ((Node.CView)Module.View).RunMode;
        }
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            this.spinAttackTime.ReadOnly = readOnly;
            this.spinReleaseTime.ReadOnly = readOnly;
            this.spinCompression.ReadOnly = readOnly;
            this.spinThreshold.ReadOnly = readOnly;
            this.checkBypass.ReadOnly = readOnly;
            // Privilege alone locks every editor. The meter label is also locked in run mode.
            this.textMeterLabel.ReadOnly = readOnly || ((Node.CView)Module.View).RunMode;
        }
    }
}
