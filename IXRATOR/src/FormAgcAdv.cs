using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RENRITIA.DrawLib.GraphControls;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Dialog that shows live input level, noise floor and SNR meters and edits the minimum SNR,
    /// sending each change straight to the device.
    /// </summary>
    public class FormAgcAdv : FormStatusCtrlDlg
    {
        private ControlSpinEdit spinMinSNR;
        private DevExpress.XtraEditors.TrackBarControl trackMinSNR;
        public DataAgc agc;
        private ControlVolumeBar statusInput;
        private ControlVolumeBar statusNoiseFloor;
        private ControlVolumeBar statusSNR;
        private Label labelGain;
        private Label labelTarget;
        private Label labelInput;
        private Label labelSideChain;
        private PictureBox pictureBox1;
        public FormAgc ParentFormAgc;
        private SimpleButton btnReset;
        private IContainer components = null;

        public FormAgcAdv(CModule module) : base(module)
        {
            // Set before Init, which reads agc to seed the meters and the Minimum SNR controls.
            agc = (DataAgc) Module.CoreData;
            
            InitializeComponent();

            Init();

            UpdateUIForPrivilege();
        }

        /// <summary>
        /// Meter for dBu levels, scaled -64 to 36 and limited to -100..36. Red starts at 36, green
        /// at 0; the three-colour form adds yellow from 24.
        /// </summary>
        private void OnInitVolumeBar(ControlVolumeBar oVolumeBar, float value, bool bTwoColorScales = true)
        {
            oVolumeBar.BeginUpdate();
            oVolumeBar.ControlBackColor = BackColor;
            oVolumeBar.ClearColorScales();
            {
                if (bTwoColorScales)
                {
                    oVolumeBar.AddColorScale(36, TColorPair.VolRedColorPair);
                    oVolumeBar.AddColorScale(0, TColorPair.VolGreenColorPair);
                }
                else
                {
                    oVolumeBar.AddColorScale(36, TColorPair.VolRedColorPair);
                    oVolumeBar.AddColorScale(24, TColorPair.VolYellowColorPair);
                    oVolumeBar.AddColorScale(0, TColorPair.VolGreenColorPair);
                }
            }

            oVolumeBar.ClearValueScales();
            oVolumeBar.AddValueScales(new float[]
            {
                -64, -54, -45, -36, -27, -18, -9, 0
                , 9, 18, 27, 36
            });
            oVolumeBar.ValueMaxLtd = 36;
            oVolumeBar.ValueMinLtd = -100;
            oVolumeBar.Value = value;

            oVolumeBar.EndUpdate();
        }

        /// <summary>
        /// Meter for the SNR reading, scaled 0 to 50 in steps of 5 and limited to -100..50.
        /// </summary>
        private void OnInitVolumeBar50(ControlVolumeBar oVolumeBar, float value, bool bTwoColorScales = true)
        {
            oVolumeBar.BeginUpdate();
            oVolumeBar.ControlBackColor = BackColor;
            oVolumeBar.ClearColorScales();
            {
                if (bTwoColorScales)
                {
                    oVolumeBar.AddColorScale(50, TColorPair.VolRedColorPair);
                    oVolumeBar.AddColorScale(0, TColorPair.VolGreenColorPair);
                }
                else
                {
                    oVolumeBar.AddColorScale(36, TColorPair.VolRedColorPair);
                    oVolumeBar.AddColorScale(24, TColorPair.VolYellowColorPair);
                    oVolumeBar.AddColorScale(0, TColorPair.VolGreenColorPair);
                }
            }

            oVolumeBar.ClearValueScales();
            oVolumeBar.AddValueScales(new float[]
            {
                0, 5, 10, 15, 20, 25, 30, 35
                , 40, 45, 50
            });
            oVolumeBar.ValueMaxLtd = 50;
            oVolumeBar.ValueMinLtd = -100;
            oVolumeBar.Value = value;

            oVolumeBar.EndUpdate();
        }

        private void Init()
        {
            // Stops the EditValueChanged handlers from echoing the initial values back to the
            // device.
            FireByCode = true;

            OnInitVolumeBar(statusInput, agc.Input_Level_Status);
            OnInitVolumeBar(statusNoiseFloor, agc.Noise_Floor_Status);

            OnInitVolumeBar50(statusSNR, agc.SNR_Status);

            // The trackbar counts tenths of a dB, so 15 dB becomes 150. Its range of 100..500
            // matches the spin range of 10..50 dB.
            this.trackMinSNR.Value = decimal.ToInt32(this.agc.Minimum_SNR * 10);
            this.spinMinSNR.Value = this.agc.Minimum_SNR;

            FireByCode = false;
        }

        public override void UpdateUIFromCoreData()
        {
            // Saves and restores the flag, so a call made while it is already set leaves it set on
            // return.
            bool on = FireByCode;
            FireByCode = true;

            trackMinSNR.Value = decimal.ToInt32(agc.Minimum_SNR*10);
            spinMinSNR.Value = agc.Minimum_SNR;

            FireByCode = on; 
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;

            ModulePropertyDescriptor d = (ModulePropertyDescriptor)sender;

            // Must match the property name passed to SetPropertyValueImmediately, or outside
            // changes never reach the controls.
            if (d.Name == "Minimum SNR(dB)")
            {
                trackMinSNR.Value = decimal.ToInt32(agc.Minimum_SNR*10);
                spinMinSNR.Value = agc.Minimum_SNR;
            }

            FireByCode = false;
        }

        private void trackMinSNR_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            bool on = FireByCode;
            // Set while the other control is moved, so its handler does not send the same value a
            // second time.
            FireByCode = true;
            
            // Converts tenths back to dB, so 235 becomes 23.5.
            decimal newValue = (decimal)trackMinSNR.Value/10;
            agc.Minimum_SNR = newValue;

            this.spinMinSNR.Value = newValue;

            // send directly to hardware
            Module.SetPropertyValueImmediately("Minimum SNR(dB)", agc.Minimum_SNR);

            FireByCode = on;
        }

        private void spinMinSNR_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            bool on = FireByCode;
            FireByCode = true;

            decimal newValue = this.spinMinSNR.Value;
            this.agc.Minimum_SNR = newValue;

            // decimal.ToInt32 truncates, so 23.57 dB moves the trackbar to 235.
            this.trackMinSNR.Value = decimal.ToInt32(newValue * 10);

            // send directly to hardware
            Module.SetPropertyValueImmediately("Minimum SNR(dB)", this.agc.Minimum_SNR);

            FireByCode = on;

        }

        /// <summary>
        /// Can be called from a non-UI thread. It marshals itself onto the UI thread with a
        /// synchronous Invoke and logs failures instead of rethrowing them.
        /// </summary>
        public void UpdateStatus()
        {
            if (this.statusInput.InvokeRequired)
            {
                if (this.StopStatusUpdate)
                {
                    return;
                }

                try
                {
                    IsInvoking = true;
                    Invoke(new MethodInvoker(UpdateStatus));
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
                        // Checked again on the UI thread, because the flag can change while the
                        // Invoke is queued.
                        if (this.StopStatusUpdate) return;

                        SuspendLayout();

                        statusInput.Value = agc.Input_Level_Status;
                        statusNoiseFloor.Value = agc.Noise_Floor_Status;
                        statusSNR.Value = agc.SNR_Status;

                        ResumeLayout(false);
                    }
                    catch (Exception e)
                    {
                        Log.Error(e.ToString());
                    }
                }
            }
        }

        protected virtual void FormAgcAdv_Activated(object sender, EventArgs e)
        {
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Needs ParentFormAgc to be set before the dialog closes.
            ParentFormAgc.FormAdv = null;
            FormMain.Instance.BringToFront();
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            // Read-only locks the trackbar and the spin editor and disables Reset.
            this.trackMinSNR.ReadOnly = readOnly;
            this.spinMinSNR.Properties.ReadOnly = readOnly;
            this.btnReset.Enabled = !readOnly;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // UpdateUIFromCoreData holds FireByCode, so the handlers stay silent and the value is
            // sent to the device only once, here.
            this.agc.Minimum_SNR = 15;
            this.UpdateUIFromCoreData();
            // send directly to hardware
            Module.SetPropertyValueImmediately("Minimum SNR(dB)", agc.Minimum_SNR);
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
            this.btnReset = new DevExpress.XtraEditors.SimpleButton();
            this.trackMinSNR = new DevExpress.XtraEditors.TrackBarControl();
            this.statusInput = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.statusNoiseFloor = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.statusSNR = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.labelGain = new System.Windows.Forms.Label();
            this.labelTarget = new System.Windows.Forms.Label();
            this.labelInput = new System.Windows.Forms.Label();
            this.labelSideChain = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.spinMinSNR = new ControlSpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMinSNR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMinSNR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinSNR.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(191, 210);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(76, 23);
            this.btnReset.TabIndex = 57;
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // trackMinSNR
            // 
            this.trackMinSNR.EditValue = 100;
            this.trackMinSNR.Location = new System.Drawing.Point(217, 54);
            this.trackMinSNR.Name = "trackMinSNR";
            this.trackMinSNR.Properties.AutoSize = false;
            this.trackMinSNR.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.trackMinSNR.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackMinSNR.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackMinSNR.Properties.Maximum = 500;
            this.trackMinSNR.Properties.Minimum = 100;
            this.trackMinSNR.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackMinSNR.Properties.TickFrequency = 40;
            this.trackMinSNR.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackMinSNR.Size = new System.Drawing.Size(45, 111);
            this.trackMinSNR.TabIndex = 52;
            this.trackMinSNR.Value = 100;
            this.trackMinSNR.EditValueChanged += new System.EventHandler(this.trackMinSNR_EditValueChanged);
            // 
            // statusInput
            // 
            this.statusInput.BackColor = System.Drawing.Color.Transparent;
            this.statusInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.statusInput.ControlBackColor = System.Drawing.Color.LightGray;
            this.statusInput.ControlForeColor = System.Drawing.Color.Black;
            this.statusInput.Location = new System.Drawing.Point(18, 50);
            this.statusInput.Name = "statusInput";
            this.statusInput.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.statusInput.Size = new System.Drawing.Size(50, 139);
            this.statusInput.TabIndex = 50;
            this.statusInput.Value = -64F;
            this.statusInput.ValueBackColor = System.Drawing.Color.Black;
            this.statusInput.ValueForeColor = System.Drawing.Color.White;
            this.statusInput.ValueIsInverted = false;
            this.statusInput.ValueMaxLtd = -64F;
            this.statusInput.ValueMinLtd = -64F;
            // 
            // statusNoiseFloor
            // 
            this.statusNoiseFloor.BackColor = System.Drawing.Color.Transparent;
            this.statusNoiseFloor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.statusNoiseFloor.ControlBackColor = System.Drawing.Color.LightGray;
            this.statusNoiseFloor.ControlForeColor = System.Drawing.Color.Black;
            this.statusNoiseFloor.Location = new System.Drawing.Point(84, 51);
            this.statusNoiseFloor.Name = "statusNoiseFloor";
            this.statusNoiseFloor.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.statusNoiseFloor.Size = new System.Drawing.Size(50, 139);
            this.statusNoiseFloor.TabIndex = 49;
            this.statusNoiseFloor.Value = -64F;
            this.statusNoiseFloor.ValueBackColor = System.Drawing.Color.Black;
            this.statusNoiseFloor.ValueForeColor = System.Drawing.Color.White;
            this.statusNoiseFloor.ValueIsInverted = false;
            this.statusNoiseFloor.ValueMaxLtd = -64F;
            this.statusNoiseFloor.ValueMinLtd = -64F;
            // 
            // statusSNR
            // 
            this.statusSNR.BackColor = System.Drawing.Color.Transparent;
            this.statusSNR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.statusSNR.ControlBackColor = System.Drawing.Color.LightGray;
            this.statusSNR.ControlForeColor = System.Drawing.Color.Black;
            this.statusSNR.Location = new System.Drawing.Point(149, 50);
            this.statusSNR.Name = "statusSNR";
            this.statusSNR.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.statusSNR.Size = new System.Drawing.Size(50, 139);
            this.statusSNR.TabIndex = 48;
            this.statusSNR.Value = -64F;
            this.statusSNR.ValueBackColor = System.Drawing.Color.Black;
            this.statusSNR.ValueForeColor = System.Drawing.Color.White;
            this.statusSNR.ValueIsInverted = false;
            this.statusSNR.ValueMaxLtd = -64F;
            this.statusSNR.ValueMinLtd = -64F;
            // 
            // labelGain
            // 
            this.labelGain.Location = new System.Drawing.Point(152, 10);
            this.labelGain.Name = "labelGain";
            this.labelGain.Size = new System.Drawing.Size(47, 37);
            this.labelGain.TabIndex = 43;
            this.labelGain.Text = "SNR \r\n(dB)";
            this.labelGain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTarget
            // 
            this.labelTarget.Location = new System.Drawing.Point(208, 12);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(71, 38);
            this.labelTarget.TabIndex = 45;
            this.labelTarget.Text = "Minimum\r\n SNR (dB)";
            this.labelTarget.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelInput
            // 
            this.labelInput.Location = new System.Drawing.Point(75, 9);
            this.labelInput.Name = "labelInput";
            this.labelInput.Size = new System.Drawing.Size(71, 38);
            this.labelInput.TabIndex = 46;
            this.labelInput.Text = "Noise Floor \r\n(dBu)";
            this.labelInput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSideChain
            // 
            this.labelSideChain.Location = new System.Drawing.Point(12, 9);
            this.labelSideChain.Name = "labelSideChain";
            this.labelSideChain.Size = new System.Drawing.Size(65, 38);
            this.labelSideChain.TabIndex = 47;
            this.labelSideChain.Text = "Input Level \r\n(dBu)";
            this.labelSideChain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = Properties.Resources.trackbar_bg;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(212, 51);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(55, 138);
            this.pictureBox1.TabIndex = 54;
            this.pictureBox1.TabStop = false;
            // 
            // spinMinSNR
            // 
            this.spinMinSNR.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinMinSNR.Location = new System.Drawing.Point(217, 166);
            this.spinMinSNR.Name = "spinMinSNR";
            this.spinMinSNR.Properties.Appearance.Options.UseTextOptions = true;
            this.spinMinSNR.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.spinMinSNR.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinMinSNR.Properties.Mask.BeepOnError = true;
            this.spinMinSNR.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.spinMinSNR.Properties.Mask.ShowPlaceHolders = false;
            this.spinMinSNR.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinMinSNR.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinMinSNR.Size = new System.Drawing.Size(45, 20);
            this.spinMinSNR.TabIndex = 56;
            this.spinMinSNR.EditValueChanged += new System.EventHandler(this.spinMinSNR_EditValueChanged);
            // 
            // FormAgcAdv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(285, 247);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.spinMinSNR);
            this.Controls.Add(this.trackMinSNR);
            this.Controls.Add(this.statusInput);
            this.Controls.Add(this.statusNoiseFloor);
            this.Controls.Add(this.statusSNR);
            this.Controls.Add(this.labelGain);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.labelInput);
            this.Controls.Add(this.labelSideChain);
            this.Controls.Add(this.pictureBox1);
            this.Name = "FormAgcAdv";
            this.ShowInTaskbar = false;
            this.Text = "Speech Mode Options";
            this.Activated += new System.EventHandler(this.FormAgcAdv_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.trackMinSNR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMinSNR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinSNR.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
