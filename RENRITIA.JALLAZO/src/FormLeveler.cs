/*
 * Gives a leveler module an editing and metering window. Response time, threshold, bypass and
 * meter label are copied from the module's DataLeveler into editor controls, and user edits are
 * written back both to that object and through Module.SetPropertyValueImmediately. Every
 * programmatic write to the editors is wrapped in FireByCode, so the change handlers ignore it and
 * do not echo values back to the module. InitBars adds one volume bar per module input and widens
 * the form; UpdateStatus later copies leveler.Status into those bars on the UI thread.
 * MinimizeForm shows only the bars, and NormalizeForm restores the layout saved at the end of
 * Init.
 */
using System;
using System.Collections.Generic;
using RENRITIA.DrawLib.GraphControls;
using System.Windows.Forms;
using System.Drawing;
using RENRITIA.Upgrade.JALLAZO;

namespace RENRITIA.JALLAZO
{
    public class FormLeveler : FormStatusCtrlDlg, Node.IEmbedForm, IMode
    {
        /// <summary>
        /// Holds the layout used to switch between minimized and normal views; MinRect and
        /// OldFormSize are recorded at the end of Init, after the bars have widened the form.
        /// </summary>
        private Node.CControlStateManager m_ControlStateManager = new Node.CControlStateManager();

        DataLeveler leveler;
        /// <summary>
        /// Bar i always shows leveler.Status[i]; the array length is fixed once in InitBars.
        /// </summary>
        protected ControlVolumeBar[] m_StatusControls;
        /// <summary>
        /// Each bar after the first adds C_VolumeBarWidth + C_Indent = 60 px to the form width.
        /// </summary>
        protected const int C_VolumeBarWidth = 58;       
        protected const int C_Indent = 2;

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.Windows.Forms.Label lblThreshold;
        private System.Windows.Forms.Label lblResponseTime;
        private System.Windows.Forms.Label lblMeterLabel;
        private ControlSpinEdit spinThreshold;
        private ControlSpinEdit spinResponseTime;
        private ControlTextEdit textMeterLabel;
        private ControlCheckEdit checkBypass;

        public FormLeveler(CModule module)
            : base(module)
        {
            // Module.CoreData must be a DataLeveler, or this cast throws.
            leveler = (DataLeveler)Module.CoreData;
            StatusAttrType = EnumAttrType.Leveler_Status;
            // Init depends on the controls created here, and setting AutoScroll afterwards
            // overrides the designer's true.
            InitializeComponent();
            this.AutoScroll = false;
            Init();
            UpdateUIForMode();
            UpdateUIForPrivilege();
            OpenStatus(StatusAttrType);
        }

        private void Init()
        {
            // While set, the change handlers return early, so loading initial values does not push
            // them back to the module.
            FireByCode = true;

            InitBars();

            spinResponseTime.EditValue = leveler.Response_Time_ms;
            spinThreshold.EditValue = leveler.Threshold_dB;
            checkBypass.Checked = leveler.Bypass;
            textMeterLabel.Text = leveler.Meter_Label;
            
            FireByCode = false;
            // Taken after InitBars, so the saved size already includes the width the extra bars
            // added.
            m_ControlStateManager.MinRect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
            m_ControlStateManager.OldFormSize = this.Size;
        }

        int InitBars()
        {
            int nBars = Module.ModuleProto.nIn;
            // Clamps the bar count to 1..8: nIn 0 gives one bar, nIn 12 gives eight.
            if (nBars < 1) nBars = 1; if (nBars > 8) nBars = 8;

            int volumeWidth = C_VolumeBarWidth;
            int cOffset = C_Indent;

            int offset = 0;
            // With 4 bars the offset is (58 + 2) * 3 = 180, so the form grows by 180 px and the
            // editors shift right by 180.
            if (nBars > 1)
                offset = (volumeWidth + cOffset) * (nBars - 1);

            this.Width += offset;

            List<Control> cots = new List<Control>();
            //do not move volume bar postion
            cots.Add(lblResponseTime);
            cots.Add(spinResponseTime);
            cots.Add(lblThreshold);
            cots.Add(spinThreshold);
            cots.Add(checkBypass);
            cots.Add(lblMeterLabel);
            cots.Add(textMeterLabel);

            foreach (Control cot in cots)
            {
                cot.Left = cot.Left + offset;
            }

            // UpdateStatus reads leveler.Status for each index here, so Status needs at least
            // nBars entries.
            this.m_StatusControls = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar[nBars];
            
            for (int i = 0; i < nBars; i++)
            {
                RENRITIA.DrawLib.GraphControls.ControlVolumeBar volumeBar = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();

                m_StatusControls[i] = volumeBar;
                this.Controls.Add(volumeBar);
                volumeBar.BackColor = System.Drawing.Color.Transparent;
                volumeBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                volumeBar.ControlBackColor = System.Drawing.Color.LightGray;
                volumeBar.ControlForeColor = System.Drawing.Color.Black;
                volumeBar.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
                volumeBar.Name = "status" + (i.ToString());
                volumeBar.ScaleForeColor = System.Drawing.Color.DarkGray;
                // Bars sit at x = 8, 68, 128, …; the last one ends at 66 + 60*(n-1), just left of
                // the shifted editors at 73 + 60*(n-1).
                volumeBar.Location = new System.Drawing.Point(8 + (volumeWidth + cOffset) * i, 12);
                volumeBar.Size = new Size(volumeWidth, 172);
                volumeBar.TabIndex = 30 + i;
                volumeBar.TabStop = false;
                volumeBar.Value = -64F;
                volumeBar.ValueBackColor = System.Drawing.Color.Black;
                volumeBar.ValueForeColor = System.Drawing.Color.White;
                volumeBar.ValueIsInverted = false;
                volumeBar.ValueMaxLtd = 120F;
                volumeBar.ValueMinLtd = -64F;

                // Inside this update block the bar gets its working setup: range -100 to 0 in
                // place of the -64..120 set above, inverted, a red colour scale from 0, ticks from
                // -25 to 0, and the current status value.
                volumeBar.BeginUpdate();
                volumeBar.ControlBackColor = this.BackColor;
                volumeBar.ClearColorScales();
                volumeBar.AddColorScale(0, TColorPair.VolRedColorPair);
                volumeBar.ClearValueScales();
                volumeBar.AddValueScales(new float[] { -25, -22, -20, -18, -16, -14, -12, -10, -8, -6, -4, -2, 0 });
                volumeBar.ValueMinLtd = - 100F;
                volumeBar.ValueMaxLtd = 0F;
                volumeBar.Value = leveler.Status[i];
                volumeBar.ValueIsInverted = true;
                volumeBar.EndUpdate(false);
            }

            return offset;
        }

        /// <summary>
        /// Refreshes response time, threshold and bypass from leveler under FireByCode; the meter
        /// label text is left as it is.
        /// </summary>
        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            this.spinResponseTime.EditValue = leveler.Response_Time_ms;
            this.spinThreshold.EditValue = leveler.Threshold_dB;
            this.checkBypass.Checked = leveler.Bypass;
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            // sender must be a ModulePropertyDescriptor. Names are matched against the same
            // strings the handlers send, and an unknown name changes nothing.
            ModulePropertyDescriptor des = (ModulePropertyDescriptor)sender;
            if (des.Name == "Response Time (ms)")
            {
                spinResponseTime.Value = leveler.Response_Time_ms;
            }
            else if (des.Name == "Threshold (dBu)")
            {
                spinThreshold.EditValue = leveler.Threshold_dB;
            }
            else if (des.Name == "Bypass")
            {
                checkBypass.Checked = leveler.Bypass;
            }
            else if (des.Name == "Meter Label")
            {
                textMeterLabel.Text = leveler.Meter_Label;
            }
            FireByCode = false;
        }

        /// <summary>
        /// Each handler updates leveler first and then sends the same value to the module under the
        /// property name that ModulePropertyChangedOutside matches on.
        /// </summary>
        private void spinResponseTime_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            leveler.Response_Time_ms = spinResponseTime.Value;
            Module.SetPropertyValueImmediately("Response Time (ms)", leveler.Response_Time_ms);          
        }

        private void spinThreshold_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            leveler.Threshold_dB = spinThreshold.Value;
            Module.SetPropertyValueImmediately("Threshold (dBu)", leveler.Threshold_dB);
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            leveler.Bypass = checkBypass.Checked;
            // Bypass is sent as the strings "YES" or "NO", not as a bool.
            Module.SetPropertyValueImmediately("Bypass", leveler.Bypass ? "YES" : "NO");
        }

        private void textMeterLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            leveler.Meter_Label = textMeterLabel.Text;
            Module.SetPropertyValueImmediately("Meter Label", leveler.Meter_Label);
        }

        /// <summary>
        /// When called off the UI thread, it re-runs itself synchronously through Invoke, unless
        /// status updates are being stopped. Exceptions on either path are logged and not rethrown.
        /// </summary>
        public void UpdateStatus()
        {
            if (InvokeRequired)
            {
                if (IsStoppingStatusUpdate) return;
                try
                {
                    IsInvoking = true;
                    this.Invoke(new MethodInvoker(UpdateStatus));
                    IsInvoking = false;
                }
                catch (Exception ex)
                {
                    Log.Error(ex.ToString());
                }
                return;
            }

            lock (this)
            {
                try
                {
                    // Checked again here because stopping may start between the Invoke and this
                    // point.
                    if (IsStoppingStatusUpdate) return;

                    //103.2.4.6.1_Leveler_Running_Status_Update
                    for (int index = 0; index < m_StatusControls.Length; index++)
                    {
                        // A Status array shorter than the bar count throws here; the exception is
                        // caught and logged.
                        m_StatusControls[index].Value = leveler.Status[index];
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Hides every child through the state manager, lines the bars up at y = 2 from x = 2 with
        /// a 60 px pitch, and fits the form to the last bar.
        /// </summary>
        public void MinimizeForm()
        {
            (m_ControlStateManager).AddFormChildren(this);
            (m_ControlStateManager).HiddenAllControls();
            Size maxSize = (m_ControlStateManager.MinRect).Size;

            int barWidth = 60;

            int width = textMeterLabel.Right, height = textMeterLabel.Bottom;
            for (int index = 0; index < m_StatusControls.Length; index++)
            {
                ControlVolumeBar bar = m_StatusControls[index];

                (m_ControlStateManager).MoveControlTo(new Point(2 + barWidth * index, 2), bar);
                bar.Width = bar.Width;
                width = bar.Right;
                height = bar.Bottom + 1;
            }
            // Example with two 58 px bars 172 px high: the second bar's Right is 120, so the width
            // is 121; its Bottom of 174 gives height 175 + 1 = 176. Because there is always at
            // least one bar, both MinRect dimensions are replaced.
            maxSize.Width = width + 1;
            maxSize.Height = height + 1;
            this.Size = new Size(maxSize.Width, maxSize.Height);
        }
        /// <summary>
        /// Restores the size saved in Init and the child layout, then reapplies run-mode read-only
        /// on the meter label.
        /// </summary>
        public void NormalizeForm()
        {
            textMeterLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.Size = (m_ControlStateManager).OldFormSize;
            (m_ControlStateManager).Restore();
            this.UpdateUIForMode();
        }

        public override void UpdateUIForModeImpl()
        {
            // Module.View must be a Node.CView; only the meter label is locked in run mode.
            this.textMeterLabel.ReadOnly = ((Node.CView)(Module.View)).RunMode;
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            this.spinResponseTime.ReadOnly = readOnly;
            this.spinThreshold.ReadOnly = readOnly;
            this.checkBypass.ReadOnly = readOnly;
            // The meter label combines both rules: it stays read-only in run mode even when the
            // privilege allows edits.
            this.textMeterLabel.ReadOnly = readOnly || ((Node.CView)(Module.View)).RunMode;
        }
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Following the Dispose pattern, the managed container is released only on explicit
            // disposal, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.textMeterLabel = new ControlTextEdit();
            this.lblMeterLabel = new System.Windows.Forms.Label();
            this.lblResponseTime = new System.Windows.Forms.Label();
            this.lblThreshold = new System.Windows.Forms.Label();
            this.spinResponseTime = new ControlSpinEdit();
            this.checkBypass = new ControlCheckEdit();
            this.spinThreshold = new ControlSpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeterLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinResponseTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // textMeterLabel
            // 
            this.textMeterLabel.Location = new System.Drawing.Point(73, 149);
            this.textMeterLabel.Name = "textMeterLabel";
            this.textMeterLabel.Size = new System.Drawing.Size(100, 20);
            this.textMeterLabel.TabIndex = 4;
            this.textMeterLabel.TextChanged += new System.EventHandler(this.textMeterLabel_TextChanged);
            // 
            // lblMeterLabel
            // 
            this.lblMeterLabel.AutoSize = true;
            this.lblMeterLabel.Location = new System.Drawing.Point(72, 134);
            this.lblMeterLabel.Name = "lblMeterLabel";
            this.lblMeterLabel.Size = new System.Drawing.Size(63, 13);
            this.lblMeterLabel.TabIndex = 27;
            this.lblMeterLabel.Text = "Meter Label";
            // 
            // lblResponseTime
            // 
            this.lblResponseTime.AutoSize = true;
            this.lblResponseTime.Location = new System.Drawing.Point(72, 13);
            this.lblResponseTime.Name = "lblResponseTime";
            this.lblResponseTime.Size = new System.Drawing.Size(103, 13);
            this.lblResponseTime.TabIndex = 25;
            this.lblResponseTime.Text = "Response Time (ms)";
            // 
            // lblThreshold
            // 
            this.lblThreshold.AutoSize = true;
            this.lblThreshold.Location = new System.Drawing.Point(72, 60);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(83, 13);
            this.lblThreshold.TabIndex = 25;
            this.lblThreshold.Text = "Threshold (dBu)";
            // 
            // spinResponseTime
            // 
            this.spinResponseTime.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spinResponseTime.Location = new System.Drawing.Point(73, 29);
            this.spinResponseTime.Name = "spinResponseTime";
            this.spinResponseTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinResponseTime.Properties.MaxValue = new decimal(new int[] {
            40000,
            0,
            0,
            0});
            this.spinResponseTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinResponseTime.Size = new System.Drawing.Size(101, 20);
            this.spinResponseTime.TabIndex = 1;
            this.spinResponseTime.EditValueChanged += new System.EventHandler(this.spinResponseTime_EditValueChanged);
            // 
            // checkBypass
            // 
            this.checkBypass.AutoSizeInLayoutControl = true;
            this.checkBypass.Location = new System.Drawing.Point(73, 101);
            this.checkBypass.Name = "checkBypass";
            this.checkBypass.Properties.Appearance.Options.UseFont = true;
            this.checkBypass.Properties.Caption = "Bypass";
            this.checkBypass.Size = new System.Drawing.Size(69, 19);
            this.checkBypass.TabIndex = 3;
            this.checkBypass.CheckedChanged += new System.EventHandler(this.checkBypass_CheckedChanged);
            // 
            // spinThreshold
            // 
            this.spinThreshold.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinThreshold.Location = new System.Drawing.Point(73, 77);
            this.spinThreshold.Name = "spinThreshold";
            this.spinThreshold.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinThreshold.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinThreshold.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinThreshold.Size = new System.Drawing.Size(101, 20);
            this.spinThreshold.TabIndex = 2;
            this.spinThreshold.EditValueChanged += new System.EventHandler(this.spinThreshold_EditValueChanged);
            // 
            // FormLeveler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(184, 191);
            this.Controls.Add(this.spinResponseTime);
            this.Controls.Add(this.spinThreshold);
            this.Controls.Add(this.textMeterLabel);
            this.Controls.Add(this.lblResponseTime);
            this.Controls.Add(this.checkBypass);
            this.Controls.Add(this.lblThreshold);
            this.Controls.Add(this.lblMeterLabel);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MinimizeBox = true;
            this.Name = "FormLeveler";
            this.ShowInTaskbar = false;
            this.Text = "Leveler";
            ((System.ComponentModel.ISupportInitialize)(this.textMeterLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinResponseTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
