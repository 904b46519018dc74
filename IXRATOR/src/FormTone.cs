using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENRITIA;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormTone : FormBaseCtrlDlg
    {
        private DataTone tone;

        private BackstageViewItemSeparator backstageViewItemSeparator1;
        private Label label1;
        private Label label6;
        private Label label5;
        private Label label7;
        private RadioGroup radioTone;
        private Label label2;
        private Label label3;
        private ControlSpinEdit spinStopFreq;
        private ControlSpinEdit spinTime;
        private ControlSpinEdit spinFreq;
        private ControlSpinEdit spinStartFreq;
        private ControlComboBoxEdit comboSweepInterval;
        private ControlSpinEdit spinLevel;
        private ControlCheckEdit checkMute;

        public FormTone(CModule module)
            : base(module)
        {
            tone = (DataTone)Module.CoreData;
            // Init needs the designer controls to exist, and privilege handling runs last so it
            // applies over the loaded state.
            InitializeComponent();
            Init();
            UpdateUIForPrivilege();
        }

        private void Init()
        {
            // Held true while controls are loaded from core data, so the change handlers return
            // early and do not push every value back to the module.
            FireByCode = true;

            String[] items = new String[] {
                "1 octave",
                "2/3 octave",
                "1/3 octave",
                "1/6 octave",
                "1/12 octave",
                "Narrow Band"
            };

            // Typing is blocked, so the text only changes by picking a list item or by code.
            comboSweepInterval.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboSweepInterval.Properties.Items.AddRange(items);
            comboSweepInterval.Properties.CycleOnDblClick = true;

            checkMute.Checked = tone.Mute;
            spinLevel.Value = tone.Level_dBu;
            spinFreq.Value = tone.Frequency_HZ;

            radioTone.SelectedIndex = tone.Sweep ? 1 : 0;

            spinStartFreq.Value = tone.Start_Frequency_HZ;
            spinStopFreq.Value = tone.Stop_Frequency_HZ;
            comboSweepInterval.Text = tone.Sweep_Interval;
            spinTime.Value = tone.Time_Interval;

            EnableControls();
            FireByCode = false;
        }

        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;

            checkMute.Checked = tone.Mute;
            spinLevel.Value = tone.Level_dBu;
            spinFreq.Value = tone.Frequency_HZ;

            radioTone.SelectedIndex = tone.Sweep ? 1 : 0;

            spinStartFreq.Value = tone.Start_Frequency_HZ;
            spinStopFreq.Value = tone.Stop_Frequency_HZ;
            comboSweepInterval.Text = tone.Sweep_Interval;
            spinTime.Value = tone.Time_Interval;

            EnableControls();
            FireByCode = false;
        }

        /// <summary>
        /// Tone mode edits a single frequency, while sweep mode edits range, step and timing.
        /// Exactly one group is enabled at a time.
        /// </summary>
        private void EnableControls()
        {
            bool sweep = radioTone.SelectedIndex == 1;

            spinFreq.Enabled = !sweep;
            spinStartFreq.Enabled = sweep;
            spinStopFreq.Enabled = sweep;
            comboSweepInterval.Enabled = sweep;
            spinTime.Enabled = sweep;
        }

        private void EnableProps()
        {
            bool sweep = radioTone.SelectedIndex == 1;

            // These names must match those used with SetPropertyValueImmediately and in
            // ModulePropertyChangedOutside.
            Module.EnableProperty("Frequency (Hz)", !sweep);
            Module.EnableProperty("Start Frequency (Hz)", sweep);
            Module.EnableProperty("Stop Frequency (Hz)", sweep);
            Module.EnableProperty("Sweep Interval", sweep);
            Module.EnableProperty("Time Interval", sweep);
        }

        // Override base
        public override void ModulePropertyChangedOutside(Object sender, EventArgs args)
        {
            // Values arriving from the property list are applied with handlers muted; otherwise
            // each control change would be sent back to the module as a new edit.
            FireByCode = true;

            ModulePropertyDescriptor desc = (ModulePropertyDescriptor)sender;

            if (desc.Name == "Mute")
            {
                // Mute travels as the strings "Muted" and "Unmuted"; this text must match what
                // checkMute_CheckedChanged sends.
                bool val = (String)desc.Value == "Muted";

                if (val != checkMute.Checked)
                    checkMute.Checked = val;
            }
            else if (desc.Name == "Level (dBu)")
            {
                // The unbox needs the value boxed as Decimal; any other numeric type throws
                // InvalidCastException. Comparing first skips redundant control updates.
                if ((Decimal)desc.Value != spinLevel.Value)
                    spinLevel.Value = (Decimal)desc.Value;
            }
            else if (desc.Name == "Frequency (Hz)")
            {
                if ((Decimal)desc.Value != spinFreq.Value)
                    spinFreq.Value = (Decimal)desc.Value;
            }
            else if (desc.Name == "Sweep")
            {
                // Sweep travels as "YES" or "NO". Index 1 is Sweep and 0 is Tone, as laid out in
                // the radio group.
                radioTone.SelectedIndex = ((String)desc.Value == "YES") ? 1 : 0;
                EnableControls();
            }
            else if (desc.Name == "Start Frequency (Hz)")
            {
                if ((Decimal)desc.Value != spinStartFreq.Value)
                    spinStartFreq.Value = (Decimal)desc.Value;
            }
            else if (desc.Name == "Stop Frequency (Hz)")
            {
                if ((Decimal)desc.Value != spinStopFreq.Value)
                    spinStopFreq.Value = (Decimal)desc.Value;
            }
            else if (desc.Name == "Sweep Interval")
            {
                if ((String)desc.Value != comboSweepInterval.Text)
                    comboSweepInterval.Text = (String)desc.Value;
            }
            else if (desc.Name == "Time Interval")
            {
                if ((Decimal)desc.Value != spinTime.Value)
                    spinTime.Value = (Decimal)desc.Value;
            }

            FireByCode = false;
        }

        private void radioTone_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            tone.Sweep = radioTone.SelectedIndex != 0;
            Module.SetPropertyValueImmediately("Sweep", tone.Sweep ? "YES" : "NO");

            EnableControls();
            EnableProps();
        }

        private void checkMute_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            tone.Mute = checkMute.Checked;
            Module.SetPropertyValueImmediately("Mute", tone.Mute ? "Muted" : "Unmuted");
        }

        private void spinLevel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            // The spinner bounds level to -100..36 dBu, so only values in that range are sent from
            // here.
            tone.Level_dBu = spinLevel.Value;
            Module.SetPropertyValueImmediately("Level (dBu)", tone.Level_dBu);
        }

        private void spinFreq_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            tone.Frequency_HZ = spinFreq.Value;
            Module.SetPropertyValueImmediately("Frequency (Hz)", tone.Frequency_HZ);
        }

        private void spinStartFreq_EditValueChanged(object sender, EventArgs e)
        {
            // A value set from outside returns here, so the start/stop clamp applies only to user
            // edits.
            if (FireByCode)
                return;

            // Raised here so writing the clamped value back into the spin box does not re-enter
            // this handler and send the property a second time.
            FireByCode = true;

            Decimal val = spinStartFreq.Value;

            // Keeps start at or below stop. With stop at 1000 Hz, typing 2000 leaves start at
            // 1000, and 1000 is what gets sent.
            if (val > tone.Stop_Frequency_HZ)
            {
                val = tone.Stop_Frequency_HZ;
                spinStartFreq.Value = val;
            }

            tone.Start_Frequency_HZ = val;
            Module.SetPropertyValueImmediately("Start Frequency (Hz)", val);

            FireByCode = false;
        }

        private void spinStopFreq_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            FireByCode = true;

            Decimal val = spinStopFreq.Value;

            // Mirror of the start rule: stop never goes below start. With start at 500 Hz, typing
            // 200 leaves stop at 500.
            if (val < tone.Start_Frequency_HZ)
            {
                val = tone.Start_Frequency_HZ;
                spinStopFreq.Value = val;
            }

            tone.Stop_Frequency_HZ = val;
            Module.SetPropertyValueImmediately("Stop Frequency (Hz)", val);

            FireByCode = false;
        }

        private void comboSweepInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            tone.Sweep_Interval = comboSweepInterval.Text;
            Module.SetPropertyValueImmediately("Sweep Interval", tone.Sweep_Interval);
        }

        private void spinTime_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            // The spinner bounds the time interval to 100..60000 ms.
            tone.Time_Interval = spinTime.Value;
            Module.SetPropertyValueImmediately("Time Interval", tone.Time_Interval);
        }

        /// <summary>
        /// Uses ReadOnly rather than Enabled, so the tone/sweep enable state set by EnableControls
        /// is left as it is.
        /// </summary>
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            radioTone.ReadOnly = readOnly;
            checkMute.ReadOnly = readOnly;
            spinLevel.ReadOnly = readOnly;
            spinFreq.ReadOnly = readOnly;
            spinStartFreq.ReadOnly = readOnly;
            spinStopFreq.ReadOnly = readOnly;
            comboSweepInterval.ReadOnly = readOnly;
            spinTime.ReadOnly = readOnly;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.label1 = new System.Windows.Forms.Label();
            this.spinStopFreq = new ControlSpinEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.checkMute = new ControlCheckEdit();
            this.spinTime = new ControlSpinEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.spinFreq = new ControlSpinEdit();
            this.spinStartFreq = new ControlSpinEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.radioTone = new DevExpress.XtraEditors.RadioGroup();
            this.label2 = new System.Windows.Forms.Label();
            this.comboSweepInterval = new ControlComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.spinLevel = new ControlSpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinStopFreq.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkMute.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFreq.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinStartFreq.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioTone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSweepInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLevel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Level (dBu)";
            // 
            // spinStopFreq
            // 
            this.spinStopFreq.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinStopFreq.Location = new System.Drawing.Point(157, 135);
            this.spinStopFreq.Name = "spinStopFreq";
            this.spinStopFreq.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinStopFreq.Properties.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.spinStopFreq.Properties.MinValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinStopFreq.Size = new System.Drawing.Size(129, 20);
            this.spinStopFreq.TabIndex = 6;
            this.spinStopFreq.EditValueChanged += new System.EventHandler(this.spinStopFreq_EditValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 165);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Sweep Interval";
            // 
            // checkMute
            // 
            this.checkMute.Location = new System.Drawing.Point(199, 20);
            this.checkMute.Name = "checkMute";
            this.checkMute.Properties.Appearance.Options.UseFont = true;
            this.checkMute.Properties.Caption = "Mute";
            this.checkMute.Size = new System.Drawing.Size(59, 19);
            this.checkMute.TabIndex = 2;
            this.checkMute.CheckedChanged += new System.EventHandler(this.checkMute_CheckedChanged);
            // 
            // spinTime
            // 
            this.spinTime.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinTime.Location = new System.Drawing.Point(157, 185);
            this.spinTime.Name = "spinTime";
            this.spinTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinTime.Properties.MaxValue = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.spinTime.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinTime.Size = new System.Drawing.Size(129, 20);
            this.spinTime.TabIndex = 8;
            this.spinTime.EditValueChanged += new System.EventHandler(this.spinTime_EditValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(154, 165);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "Time Interval (ms)";
            // 
            // spinFreq
            // 
            this.spinFreq.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinFreq.Location = new System.Drawing.Point(157, 81);
            this.spinFreq.Name = "spinFreq";
            this.spinFreq.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinFreq.Properties.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.spinFreq.Properties.MinValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinFreq.Size = new System.Drawing.Size(129, 20);
            this.spinFreq.TabIndex = 4;
            this.spinFreq.EditValueChanged += new System.EventHandler(this.spinFreq_EditValueChanged);
            // 
            // spinStartFreq
            // 
            this.spinStartFreq.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinStartFreq.Location = new System.Drawing.Point(9, 135);
            this.spinStartFreq.Name = "spinStartFreq";
            this.spinStartFreq.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinStartFreq.Properties.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.spinStartFreq.Properties.MinValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinStartFreq.Size = new System.Drawing.Size(129, 20);
            this.spinStartFreq.TabIndex = 5;
            this.spinStartFreq.EditValueChanged += new System.EventHandler(this.spinStartFreq_EditValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 115);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(108, 13);
            this.label7.TabIndex = 25;
            this.label7.Text = "Start Frequency (Hz)";
            // 
            // radioTone
            // 
            this.radioTone.Location = new System.Drawing.Point(9, 12);
            this.radioTone.Name = "radioTone";
            this.radioTone.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Tone"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Sweep")});
            this.radioTone.Size = new System.Drawing.Size(153, 29);
            this.radioTone.TabIndex = 1;
            this.radioTone.SelectedIndexChanged += new System.EventHandler(this.radioTone_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(154, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Stop Frequency (Hz)";
            // 
            // comboSweepInterval
            // 
            this.comboSweepInterval.Location = new System.Drawing.Point(9, 186);
            this.comboSweepInterval.Name = "comboSweepInterval";
            this.comboSweepInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSweepInterval.Size = new System.Drawing.Size(129, 20);
            this.comboSweepInterval.TabIndex = 7;
            this.comboSweepInterval.SelectedIndexChanged += new System.EventHandler(this.comboSweepInterval_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(154, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 31;
            this.label3.Text = "Frequency (Hz)";
            // 
            // spinLevel
            // 
            this.spinLevel.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinLevel.Location = new System.Drawing.Point(9, 81);
            this.spinLevel.Name = "spinLevel";
            this.spinLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLevel.Properties.MaxValue = new decimal(new int[] {
            36,
            0,
            0,
            0});
            this.spinLevel.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.spinLevel.Size = new System.Drawing.Size(126, 20);
            this.spinLevel.TabIndex = 3;
            this.spinLevel.EditValueChanged += new System.EventHandler(this.spinLevel_EditValueChanged);
            // 
            // FormTone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(296, 217);
            this.Controls.Add(this.spinLevel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboSweepInterval);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.radioTone);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.spinTime);
            this.Controls.Add(this.spinStartFreq);
            this.Controls.Add(this.spinFreq);
            this.Controls.Add(this.spinStopFreq);
            this.Controls.Add(this.checkMute);
            this.Name = "FormTone";
            this.ShowInTaskbar = false;
            this.Text = "Tone Generator";
            ((System.ComponentModel.ISupportInitialize)(this.spinStopFreq.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkMute.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFreq.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinStartFreq.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioTone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSweepInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLevel.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
