/*
 * Edits the attack time, release time, threshold, bypass and meter label of a module's
 * DataNoiseGate, and shows one level bar per module input. The constructor reads the core data,
 * builds the designer controls, adds the bars, widens the form to fit them, then applies privilege
 * and mode and opens status. User edits go through the change handlers into noiseGate and are
 * pushed to the module under a property name. Outside changes come back by the same names, with
 * FireByCode set so the handlers do not echo them back. UpdateStatus refreshes the bars on the UI
 * thread, and MinimizeForm and NormalizeForm switch to a bars-only layout and back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RENRITIA.DrawLib.GraphControls;
using Node;

namespace RENRITIA.JALLAZO
{
    public class FormNoiseGate : FormStatusCtrlDlg, IEmbedForm, IMode
    {
        #region Old Auto-Generated

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private Label lblAttackTime;
        private Label lblThreshold;
        private Label lblReleaseTime;
        private Label lblMeterLabel;
        private ControlCheckEdit checkBypass;
        private ControlSpinEdit spinAttackTime;
        private ControlSpinEdit spinThreshold;
        private ControlSpinEdit spinReleaseTime;
        private ControlTextEdit textMeterLabel;

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then always lets
        /// the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The decimal constants use the .NET decimal bit layout, where 65536 in the last element
        /// means one decimal place and the sign bit makes a value negative. So attack runs 0.1 to
        /// 2000 ms with a default of 0.5, release runs 0.1 to 40000 ms with a default of 50, and
        /// threshold runs -60 to 24 dBu with a default of 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.checkBypass = new RENRITIA.JALLAZO.ControlCheckEdit();
            this.lblAttackTime = new System.Windows.Forms.Label();
            this.spinAttackTime = new RENRITIA.JALLAZO.ControlSpinEdit();
            this.spinThreshold = new RENRITIA.JALLAZO.ControlSpinEdit();
            this.spinReleaseTime = new RENRITIA.JALLAZO.ControlSpinEdit();
            this.lblThreshold = new System.Windows.Forms.Label();
            this.lblReleaseTime = new System.Windows.Forms.Label();
            this.textMeterLabel = new RENRITIA.JALLAZO.ControlTextEdit();
            this.lblMeterLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAttackTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinReleaseTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeterLabel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // checkBypass
            // 
            this.checkBypass.Location = new System.Drawing.Point(189, 133);
            this.checkBypass.Name = "checkBypass";
            this.checkBypass.Properties.Appearance.Options.UseFont = true;
            this.checkBypass.Properties.Caption = "Bypass";
            this.checkBypass.Size = new System.Drawing.Size(105, 19);
            this.checkBypass.TabIndex = 5;
            this.checkBypass.CheckedChanged += new System.EventHandler(this.checkBypass_CheckedChanged);
            // 
            // lblAttackTime
            // 
            this.lblAttackTime.AutoSize = true;
            this.lblAttackTime.Location = new System.Drawing.Point(75, 12);
            this.lblAttackTime.Name = "lblAttackTime";
            this.lblAttackTime.Size = new System.Drawing.Size(87, 13);
            this.lblAttackTime.TabIndex = 25;
            this.lblAttackTime.Text = "Attack Time (ms)";
            // 
            // spinAttackTime
            // 
            this.spinAttackTime.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.spinAttackTime.Location = new System.Drawing.Point(75, 32);
            this.spinAttackTime.Name = "spinAttackTime";
            this.spinAttackTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAttackTime.Properties.MaxValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.spinAttackTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinAttackTime.Size = new System.Drawing.Size(101, 20);
            this.spinAttackTime.TabIndex = 1;
            this.spinAttackTime.EditValueChanged += new System.EventHandler(this.spinAttackTime_EditValueChanged);
            // 
            // spinThreshold
            // 
            this.spinThreshold.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinThreshold.Location = new System.Drawing.Point(75, 93);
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
            this.spinThreshold.TabIndex = 3;
            this.spinThreshold.EditValueChanged += new System.EventHandler(this.spinThreshold_EditValueChanged);
            // 
            // spinReleaseTime
            // 
            this.spinReleaseTime.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinReleaseTime.Location = new System.Drawing.Point(188, 32);
            this.spinReleaseTime.Name = "spinReleaseTime";
            this.spinReleaseTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinReleaseTime.Properties.MaxValue = new decimal(new int[] {
            40000,
            0,
            0,
            0});
            this.spinReleaseTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinReleaseTime.Size = new System.Drawing.Size(101, 20);
            this.spinReleaseTime.TabIndex = 2;
            this.spinReleaseTime.EditValueChanged += new System.EventHandler(this.spinReleaseTime_EditValueChanged);
            // 
            // lblThreshold
            // 
            this.lblThreshold.AutoSize = true;
            this.lblThreshold.Location = new System.Drawing.Point(75, 73);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(83, 13);
            this.lblThreshold.TabIndex = 25;
            this.lblThreshold.Text = "Threshold (dBu)";
            // 
            // lblReleaseTime
            // 
            this.lblReleaseTime.AutoSize = true;
            this.lblReleaseTime.Location = new System.Drawing.Point(188, 12);
            this.lblReleaseTime.Name = "lblReleaseTime";
            this.lblReleaseTime.Size = new System.Drawing.Size(94, 13);
            this.lblReleaseTime.TabIndex = 25;
            this.lblReleaseTime.Text = "Release Time (ms)";
            // 
            // textMeterLabel
            // 
            this.textMeterLabel.Location = new System.Drawing.Point(188, 93);
            this.textMeterLabel.Name = "textMeterLabel";
            this.textMeterLabel.Size = new System.Drawing.Size(100, 20);
            this.textMeterLabel.TabIndex = 4;
            this.textMeterLabel.TextChanged += new System.EventHandler(this.textMeterLabel_TextChanged);
            // 
            // lblMeterLabel
            // 
            this.lblMeterLabel.AutoSize = true;
            this.lblMeterLabel.Location = new System.Drawing.Point(188, 73);
            this.lblMeterLabel.Name = "lblMeterLabel";
            this.lblMeterLabel.Size = new System.Drawing.Size(63, 13);
            this.lblMeterLabel.TabIndex = 29;
            this.lblMeterLabel.Text = "Meter Label";
            // 
            // FormNoiseGate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(300, 191);
            this.Controls.Add(this.textMeterLabel);
            this.Controls.Add(this.lblMeterLabel);
            this.Controls.Add(this.lblReleaseTime);
            this.Controls.Add(this.lblAttackTime);
            this.Controls.Add(this.lblThreshold);
            this.Controls.Add(this.spinReleaseTime);
            this.Controls.Add(this.spinAttackTime);
            this.Controls.Add(this.spinThreshold);
            this.Controls.Add(this.checkBypass);
            this.MinimizeBox = true;
            this.Name = "FormNoiseGate";
            this.ShowInTaskbar = false;
            this.Text = "Noise Gate";
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAttackTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinReleaseTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeterLabel.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region IEmbedForm Members
        /// <summary>
        /// Remembers the full-size layout and form size so that NormalizeForm can undo
        /// MinimizeForm. Init fills MinRect and OldFormSize after InitBars has widened the form.
        /// </summary>
        private CControlStateManager m_ControlStateManager = new CControlStateManager();

        /// <summary>
        /// Lines the bars up from the top-left corner, each 60 pixels apart (58 wide plus a 2 pixel
        /// indent). For example, with 3 bars of width 58 the last one starts at x 122, so the form
        /// becomes 181 pixels wide. InitBars always creates at least one bar, so the final size
        /// comes from the last bar and not from textMeterLabel.
        /// </summary>
        public void MinimizeForm()
        {
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();

            Size size = m_ControlStateManager.MinRect.Size;

            int c_BarWidth = C_VolumeBarWidth + C_Indent;
            int right = textMeterLabel.Right;
            int bottom = textMeterLabel.Bottom;

            for (int i = 0; i < m_StatusControls.Length; i++)
            {
                ControlVolumeBar c = m_StatusControls[i];
                m_ControlStateManager.MoveControlTo(new Point(2 + c_BarWidth * i, 2), c);
                c.Width = c.Width;
                right = c.Right;
                bottom = c.Bottom + 1;
            }

            size.Width = right + 1;
            size.Height = bottom + 1;

            this.Size = new Size(size.Width, size.Height);
        }

        /// <summary>
        /// Restores the saved size and controls, then reapplies mode so that the meter label's
        /// read-only state is correct again.
        /// </summary>
        public void NormalizeForm()
        {
            this.Size = m_ControlStateManager.OldFormSize;
            this.textMeterLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            m_ControlStateManager.Restore();
            UpdateUIForMode();
        }

        /// <summary>
        /// The meter label is locked in run mode, or when the spin editors are locked by privilege,
        /// using the attack spin as their proxy.
        /// </summary>
        public override void UpdateUIForModeImpl()
        {
            this.textMeterLabel.ReadOnly = Module.View.RunMode || spinAttackTime.ReadOnly;
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            spinAttackTime.ReadOnly = readOnly;
            spinReleaseTime.ReadOnly = readOnly;
            spinThreshold.ReadOnly = readOnly;
            checkBypass.ReadOnly = readOnly;
            // The meter label stays read-only in run mode even with edit privilege.
            // UpdateUIForModeImpl sets it from run mode and the privilege state of the other editors.
            textMeterLabel.ReadOnly = readOnly || Module.View.RunMode;
        }

        #endregion

        /// <summary>
        /// noiseGate must be set before Init, which reads it. UpdateUIForPrivilege runs before
        /// UpdateUIForMode because the mode rule reads the ReadOnly value that the privilege pass
        /// sets.
        /// </summary>
        public FormNoiseGate(CModule module)
            : base(module)
        {
            noiseGate = (DataNoiseGate)Module.CoreData;
            StatusAttrType = EnumAttrType.NoiseGate_Status;

            InitializeComponent();
            // The designer turns AutoScroll on; it is switched off here before the bars are added.
            this.AutoScroll = false;
            Init();

            UpdateUIForPrivilege();
            UpdateUIForMode();
            OpenStatus(StatusAttrType);
        }

        private DataNoiseGate noiseGate = null;

        /// <summary>
        /// Holds one bar per input, in input order. UpdateStatus fills bar i from
        /// noiseGate.Status[i].
        /// </summary>
        protected RENRITIA.DrawLib.GraphControls.ControlVolumeBar[] m_StatusControls = null;
        protected const int C_VolumeBarWidth = 58;
        protected const int C_Indent = 2;

        private void Init()
        {
            // FireByCode stops the change handlers from writing these initial values back to the
            // module.
            FireByCode = true;
            InitBars();
            spinAttackTime.EditValue = noiseGate.Attack_Time_ms;
            spinReleaseTime.EditValue = noiseGate.Release_Time_ms;
            spinThreshold.EditValue = noiseGate.Threshold_dB;
            checkBypass.Checked = noiseGate.Bypass;
            textMeterLabel.Text = noiseGate.Meter_Label;

            FireByCode = false;

            // Captured after InitBars has widened the form, so NormalizeForm returns to the
            // widened size.
            m_ControlStateManager.MinRect = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
            m_ControlStateManager.OldFormSize = Size;
        }

        /// <summary>
        /// Clamps the input count to 1 through 8 and widens the form by 60 pixels for each input
        /// past the first. For example, 4 inputs give an increment of 180, the form grows by 180,
        /// every parameter control moves right by 180, and the bars sit at x 8, 68, 128 and 188.
        /// The return value is the increment.
        /// </summary>
        private int InitBars()
        {
            int Inputs = Module.ModuleProto.nIn;
            if (Inputs < 1) Inputs = 1;
            if (Inputs > 8) Inputs = 8;

            int c_BarWidth = C_VolumeBarWidth;
            int c_Indent = C_Indent;
            int increment = 0;

            if (Inputs > 1) increment = (c_BarWidth + c_Indent) * (Inputs - 1);
            // form必须装下所有的Bar container才最大，所以增加了increment
            this.Width += increment;

            // 一开始的param空格，调制噪声门参数的地方
            var paramControls = new System.Collections.Generic.List<Control>
                {
                    lblAttackTime,
                    spinAttackTime,
                    lblReleaseTime,
                    spinReleaseTime,
                    lblThreshold,
                    spinThreshold,
                    lblMeterLabel,
                    textMeterLabel,
                    checkBypass
                };

            foreach (var control in paramControls)
            {
                control.Left += increment;
            }

            // noiseGate.Status must hold at least Inputs entries, because each bar reads its
            // starting value by index.
            m_StatusControls = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar[Inputs];
            for (int i = 0; i < Inputs; i++)
            {
                ControlVolumeBar ctrl = new ControlVolumeBar();
                m_StatusControls[i] = ctrl;

                this.Controls.Add(ctrl);
                ctrl.BackColor = System.Drawing.Color.Transparent;
                ctrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                ctrl.ControlBackColor = System.Drawing.Color.LightGray;
                ctrl.ControlForeColor = System.Drawing.Color.Black;
                ctrl.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
                ctrl.Name = "status" + i.ToString();
                ctrl.ScaleForeColor = System.Drawing.Color.DarkGray;
                ctrl.Location = new System.Drawing.Point(8 + (c_BarWidth + c_Indent) * i, 12);
                ctrl.Size = new System.Drawing.Size(c_BarWidth, 172);
                ctrl.TabIndex = 30 + i;
                ctrl.TabStop = false;
                ctrl.Value = -64;
                ctrl.ValueBackColor = System.Drawing.Color.Black;
                ctrl.ValueForeColor = System.Drawing.Color.White;
                ctrl.ValueIsInverted = false;
                ctrl.ValueMaxLtd = 120;
                ctrl.ValueMinLtd = -64;
                // The bar first gets a -64 to 120 range. Inside the update block that range is
                // replaced with -100 to 0, a red colour scale at 0, tick marks from -25 to 0, and
                // an inverted display.
                ctrl.BeginUpdate();
                ctrl.ControlBackColor = this.BackColor;
                ctrl.ClearColorScales();
                ctrl.AddColorScale(0, TColorPair.VolRedColorPair);
                ctrl.ClearValueScales();
                ctrl.AddValueScales(new float[] { -25, -22, -20, -18, -16, -14, -12, -10, -8,
            -6, -4, -2, 0 });
                ctrl.ValueMinLtd = -100; //两个尺度上限
                ctrl.ValueMaxLtd = 0;
                ctrl.Value = noiseGate.Status[i];
                ctrl.ValueIsInverted = true;
                ctrl.EndUpdate(false);
            }

            return increment;
        }

        /// <summary>
        /// Refreshes the four gate parameters from core data without firing the handlers. The meter
        /// label text is not refreshed here.
        /// </summary>
        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            spinAttackTime.EditValue = noiseGate.Attack_Time_ms;
            spinReleaseTime.EditValue = noiseGate.Release_Time_ms;
            spinThreshold.EditValue = noiseGate.Threshold_dB;
            checkBypass.Checked = noiseGate.Bypass;
            FireByCode = false;
        }

        /// <summary>
        /// sender must be a ModulePropertyDescriptor, and its Name must match one of the strings
        /// that the handlers pass to SetPropertyValueImmediately. Any other name changes nothing.
        /// </summary>
        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor desc = (ModulePropertyDescriptor)sender;
            if (desc.Name == "Attack Time (ms)")
            {
                spinAttackTime.Value = noiseGate.Attack_Time_ms;
            }
            else if (desc.Name == "Release Time (ms)")
            {
                spinReleaseTime.Value = noiseGate.Release_Time_ms;
            }
            else if (desc.Name == "Threshold (dBu)")
            {
                spinThreshold.EditValue = noiseGate.Threshold_dB;
            }
            else if (desc.Name == "Bypass")
            {
                checkBypass.Checked = noiseGate.Bypass;
            }
            else if (desc.Name == "Meter Label")
            {
                textMeterLabel.Text = noiseGate.Meter_Label;
            }
            FireByCode = false;
        }

        /// <summary>
        /// Each handler below ignores changes made by code. It copies the editor value into
        /// noiseGate and then sends it to the module under the same name that
        /// ModulePropertyChangedOutside tests.
        /// </summary>
        private void spinAttackTime_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            noiseGate.Attack_Time_ms = spinAttackTime.Value;
            Module.SetPropertyValueImmediately("Attack Time (ms)", noiseGate.Attack_Time_ms);
        }

        private void spinReleaseTime_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            noiseGate.Release_Time_ms = spinReleaseTime.Value;
            Module.SetPropertyValueImmediately("Release Time (ms)", noiseGate.Release_Time_ms);
        }

        private void spinThreshold_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            noiseGate.Threshold_dB = spinThreshold.Value;
            Module.SetPropertyValueImmediately("Threshold (dBu)", noiseGate.Threshold_dB);
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            noiseGate.Bypass = checkBypass.Checked;
            // Bypass is sent to the module as the text YES or NO, not as a bool.
            Module.SetPropertyValueImmediately("Bypass", noiseGate.Bypass ? "YES" : "NO");
        }

        private void textMeterLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            noiseGate.Meter_Label = textMeterLabel.Text;
            Module.SetPropertyValueImmediately("Meter Label", noiseGate.Meter_Label);
        }

        /// <summary>
        /// When called from a background thread, this calls itself again through Invoke on the UI
        /// thread and logs any exception. IsStoppingStatusUpdate is checked both before marshalling
        /// and again on the UI thread, so a stop requested in between still takes effect.
        /// </summary>
        public void UpdateStatus()
        {
            if (InvokeRequired)
            {
                if (IsStoppingStatusUpdate) return;
                try
                {
                    IsInvoking = true;
                    Invoke(new MethodInvoker(UpdateStatus), null);
                    IsInvoking = false;
                }
                catch (Exception ex)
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
                        if (IsStoppingStatusUpdate) return;
                        // Copies each input's current status level into its bar, which is drawn on
                        // the -100 to 0 scale set in InitBars.
                        for (int i = 0; i < m_StatusControls.Length; i++)
                        {
                            m_StatusControls[i].Value = noiseGate.Status[i];
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex.ToString());
                    }
                }
            }
        } 
    }
}
