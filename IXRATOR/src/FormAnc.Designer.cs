#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    partial class FormAnc
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.textGainLabel = new ControlTextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.spinTime = new ControlSpinEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.spinRatio = new ControlSpinEdit();
            this.spinMin = new ControlSpinEdit();
            this.spinMax = new ControlSpinEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.textAmbLabel = new ControlTextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.spinAmbThreshold = new ControlSpinEdit();
            this.checkAmbMute = new ControlCheckEdit();
            this.spinAmbResponseTime = new ControlSpinEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.spinAmbLevel = new ControlSpinEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.label12 = new System.Windows.Forms.Label();
            this.textProgramLabel = new ControlTextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.checkProgramMute = new ControlCheckEdit();
            this.spinProgramLevel = new ControlSpinEdit();
            this.statusProg = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.statusAmb = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.statusGain = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            this.labelGain = new System.Windows.Forms.Label();
            this.labelAmb = new System.Windows.Forms.Label();
            this.labelProg = new System.Windows.Forms.Label();
            this.checkBypass = new ControlCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textGainLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRatio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textAmbLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAmbThreshold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAmbMute.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAmbResponseTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAmbLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textProgramLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkProgramMute.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinProgramLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.textGainLabel);
            this.groupControl3.Controls.Add(this.label8);
            this.groupControl3.Controls.Add(this.label10);
            this.groupControl3.Controls.Add(this.label14);
            this.groupControl3.Controls.Add(this.label9);
            this.groupControl3.Controls.Add(this.spinTime);
            this.groupControl3.Controls.Add(this.label11);
            this.groupControl3.Controls.Add(this.spinRatio);
            this.groupControl3.Controls.Add(this.spinMin);
            this.groupControl3.Controls.Add(this.spinMax);
            this.groupControl3.Location = new System.Drawing.Point(180, 162);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(513, 71);
            this.groupControl3.TabIndex = 36;
            this.groupControl3.Text = "Gain";
            // 
            // textGainLabel
            // 
            this.textGainLabel.Location = new System.Drawing.Point(406, 43);
            this.textGainLabel.Name = "textGainLabel";
            this.textGainLabel.Size = new System.Drawing.Size(100, 20);
            this.textGainLabel.TabIndex = 25;
            this.textGainLabel.TextChanged += new System.EventHandler(this.textGainLabel_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(28, 23);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(23, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = "Min";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(126, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(27, 13);
            this.label10.TabIndex = 25;
            this.label10.Text = "Max";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(431, 23);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 13);
            this.label14.TabIndex = 27;
            this.label14.Text = "Label";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(219, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 13);
            this.label9.TabIndex = 25;
            this.label9.Text = "Ratio";
            // 
            // spinTime
            // 
            this.spinTime.EditValue = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            this.spinTime.Location = new System.Drawing.Point(304, 43);
            this.spinTime.Name = "spinTime";
            this.spinTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinTime.Properties.Mask.BeepOnError = true;
            this.spinTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.spinTime.Properties.Mask.ShowPlaceHolders = false;
            this.spinTime.Properties.MaxValue = new decimal(new int[] {
            300000,
            0,
            0,
            0});
            this.spinTime.Properties.MinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.spinTime.Size = new System.Drawing.Size(78, 20);
            this.spinTime.TabIndex = 24;
            this.spinTime.EditValueChanged += new System.EventHandler(this.spinTime_EditValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(308, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "Time (ms)";
            // 
            // spinRatio
            // 
            this.spinRatio.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinRatio.Location = new System.Drawing.Point(199, 43);
            this.spinRatio.Name = "spinRatio";
            this.spinRatio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRatio.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinRatio.Properties.Mask.BeepOnError = true;
            this.spinRatio.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.spinRatio.Properties.Mask.ShowPlaceHolders = false;
            this.spinRatio.Properties.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spinRatio.Properties.MinValue = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.spinRatio.Size = new System.Drawing.Size(78, 20);
            this.spinRatio.TabIndex = 23;
            this.spinRatio.EditValueChanged += new System.EventHandler(this.spinRatio_EditValueChanged);
            // 
            // spinMin
            // 
            this.spinMin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMin.Location = new System.Drawing.Point(10, 43);
            this.spinMin.Name = "spinMin";
            this.spinMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMin.Properties.Mask.BeepOnError = true;
            this.spinMin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.spinMin.Properties.Mask.ShowPlaceHolders = false;
            this.spinMin.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinMin.Properties.MinValue = new decimal(new int[] {
            25,
            0,
            0,
            -2147483648});
            this.spinMin.Size = new System.Drawing.Size(78, 20);
            this.spinMin.TabIndex = 21;
            this.spinMin.EditValueChanged += new System.EventHandler(this.spinMin_EditValueChanged);
            // 
            // spinMax
            // 
            this.spinMax.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinMax.Location = new System.Drawing.Point(103, 43);
            this.spinMax.Name = "spinMax";
            this.spinMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMax.Properties.Mask.BeepOnError = true;
            this.spinMax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.spinMax.Properties.Mask.ShowPlaceHolders = false;
            this.spinMax.Properties.MaxValue = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.spinMax.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinMax.Size = new System.Drawing.Size(78, 20);
            this.spinMax.TabIndex = 22;
            this.spinMax.EditValueChanged += new System.EventHandler(this.spinMax_EditValueChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.textAmbLabel);
            this.groupControl2.Controls.Add(this.label5);
            this.groupControl2.Controls.Add(this.label13);
            this.groupControl2.Controls.Add(this.spinAmbThreshold);
            this.groupControl2.Controls.Add(this.checkAmbMute);
            this.groupControl2.Controls.Add(this.spinAmbResponseTime);
            this.groupControl2.Controls.Add(this.label2);
            this.groupControl2.Controls.Add(this.label3);
            this.groupControl2.Controls.Add(this.spinAmbLevel);
            this.groupControl2.Location = new System.Drawing.Point(180, 85);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(513, 71);
            this.groupControl2.TabIndex = 11;
            this.groupControl2.TabStop = true;
            this.groupControl2.Text = "Ambient";
            // 
            // textAmbLabel
            // 
            this.textAmbLabel.Location = new System.Drawing.Point(408, 43);
            this.textAmbLabel.Name = "textAmbLabel";
            this.textAmbLabel.Size = new System.Drawing.Size(100, 20);
            this.textAmbLabel.TabIndex = 16;
            this.textAmbLabel.TextChanged += new System.EventHandler(this.textAmbLabel_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(282, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(103, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "Response Time (ms)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(433, 23);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(32, 13);
            this.label13.TabIndex = 27;
            this.label13.Text = "Label";
            // 
            // spinAmbThreshold
            // 
            this.spinAmbThreshold.EditValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinAmbThreshold.Location = new System.Drawing.Point(161, 43);
            this.spinAmbThreshold.Name = "spinAmbThreshold";
            this.spinAmbThreshold.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAmbThreshold.Properties.Mask.BeepOnError = true;
            this.spinAmbThreshold.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.spinAmbThreshold.Properties.Mask.ShowPlaceHolders = false;
            this.spinAmbThreshold.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinAmbThreshold.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinAmbThreshold.Size = new System.Drawing.Size(101, 20);
            this.spinAmbThreshold.TabIndex = 14;
            this.spinAmbThreshold.EditValueChanged += new System.EventHandler(this.spinAmbThreshold_EditValueChanged);
            // 
            // checkAmbMute
            // 
            this.checkAmbMute.Location = new System.Drawing.Point(10, 43);
            this.checkAmbMute.Name = "checkAmbMute";
            this.checkAmbMute.Properties.Appearance.Options.UseFont = true;
            this.checkAmbMute.Properties.Caption = "Mute";
            this.checkAmbMute.Size = new System.Drawing.Size(60, 19);
            this.checkAmbMute.TabIndex = 12;
            this.checkAmbMute.CheckedChanged += new System.EventHandler(this.checkAmbMute_CheckedChanged);
            // 
            // spinAmbResponseTime
            // 
            this.spinAmbResponseTime.EditValue = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            this.spinAmbResponseTime.Location = new System.Drawing.Point(283, 43);
            this.spinAmbResponseTime.Name = "spinAmbResponseTime";
            this.spinAmbResponseTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAmbResponseTime.Properties.Mask.BeepOnError = true;
            this.spinAmbResponseTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.spinAmbResponseTime.Properties.Mask.ShowPlaceHolders = false;
            this.spinAmbResponseTime.Properties.MaxValue = new decimal(new int[] {
            300000,
            0,
            0,
            0});
            this.spinAmbResponseTime.Properties.MinValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.spinAmbResponseTime.Size = new System.Drawing.Size(101, 20);
            this.spinAmbResponseTime.TabIndex = 15;
            this.spinAmbResponseTime.EditValueChanged += new System.EventHandler(this.spinAmbResponseTime_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(96, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "Level";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(159, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Threshold (dBu)";
            // 
            // spinAmbLevel
            // 
            this.spinAmbLevel.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinAmbLevel.Location = new System.Drawing.Point(76, 43);
            this.spinAmbLevel.Name = "spinAmbLevel";
            this.spinAmbLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAmbLevel.Properties.Mask.BeepOnError = true;
            this.spinAmbLevel.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.spinAmbLevel.Properties.Mask.ShowPlaceHolders = false;
            this.spinAmbLevel.Properties.MaxValue = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.spinAmbLevel.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.spinAmbLevel.Size = new System.Drawing.Size(78, 20);
            this.spinAmbLevel.TabIndex = 13;
            this.spinAmbLevel.EditValueChanged += new System.EventHandler(this.spinAmbLevel_EditValueChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.label12);
            this.groupControl1.Controls.Add(this.textProgramLabel);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.checkProgramMute);
            this.groupControl1.Controls.Add(this.spinProgramLevel);
            this.groupControl1.Location = new System.Drawing.Point(180, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(277, 71);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.TabStop = true;
            this.groupControl1.Text = "Program";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(192, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(32, 13);
            this.label12.TabIndex = 25;
            this.label12.Text = "Label";
            // 
            // textProgramLabel
            // 
            this.textProgramLabel.Location = new System.Drawing.Point(162, 40);
            this.textProgramLabel.Name = "textProgramLabel";
            this.textProgramLabel.Size = new System.Drawing.Size(100, 20);
            this.textProgramLabel.TabIndex = 4;
            this.textProgramLabel.TextChanged += new System.EventHandler(this.textProgramLabel_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(99, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Level";
            // 
            // checkProgramMute
            // 
            this.checkProgramMute.Location = new System.Drawing.Point(9, 40);
            this.checkProgramMute.Name = "checkProgramMute";
            this.checkProgramMute.Properties.Appearance.Options.UseFont = true;
            this.checkProgramMute.Properties.Caption = "Mute";
            this.checkProgramMute.Size = new System.Drawing.Size(60, 19);
            this.checkProgramMute.TabIndex = 2;
            this.checkProgramMute.CheckedChanged += new System.EventHandler(this.checkProgramMute_CheckedChanged);
            // 
            // spinProgramLevel
            // 
            this.spinProgramLevel.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinProgramLevel.Location = new System.Drawing.Point(76, 40);
            this.spinProgramLevel.Name = "spinProgramLevel";
            this.spinProgramLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinProgramLevel.Properties.Mask.BeepOnError = true;
            this.spinProgramLevel.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.spinProgramLevel.Properties.Mask.ShowPlaceHolders = false;
            this.spinProgramLevel.Properties.MaxValue = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.spinProgramLevel.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.spinProgramLevel.Size = new System.Drawing.Size(78, 20);
            this.spinProgramLevel.TabIndex = 3;
            this.spinProgramLevel.EditValueChanged += new System.EventHandler(this.spinProgramLevel_EditValueChanged);
            // 
            // statusProg
            // 
            this.statusProg.BackColor = System.Drawing.Color.Transparent;
            this.statusProg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.statusProg.ControlBackColor = System.Drawing.Color.LightGray;
            this.statusProg.ControlForeColor = System.Drawing.Color.Black;
            this.statusProg.Location = new System.Drawing.Point(5, 8);
            this.statusProg.Name = "statusProg";
            this.statusProg.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.statusProg.Size = new System.Drawing.Size(50, 160);
            this.statusProg.TabIndex = 33;
            this.statusProg.TabStop = false;
            this.statusProg.Value = -64F;
            this.statusProg.ValueBackColor = System.Drawing.Color.Black;
            this.statusProg.ValueForeColor = System.Drawing.Color.White;
            this.statusProg.ValueIsInverted = false;
            this.statusProg.ValueMaxLtd = -64F;
            this.statusProg.ValueMinLtd = -64F;
            // 
            // statusAmb
            // 
            this.statusAmb.BackColor = System.Drawing.Color.Transparent;
            this.statusAmb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.statusAmb.ControlBackColor = System.Drawing.Color.LightGray;
            this.statusAmb.ControlForeColor = System.Drawing.Color.Black;
            this.statusAmb.Location = new System.Drawing.Point(61, 8);
            this.statusAmb.Name = "statusAmb";
            this.statusAmb.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.statusAmb.Size = new System.Drawing.Size(50, 160);
            this.statusAmb.TabIndex = 32;
            this.statusAmb.TabStop = false;
            this.statusAmb.Value = -64F;
            this.statusAmb.ValueBackColor = System.Drawing.Color.Black;
            this.statusAmb.ValueForeColor = System.Drawing.Color.White;
            this.statusAmb.ValueIsInverted = false;
            this.statusAmb.ValueMaxLtd = -64F;
            this.statusAmb.ValueMinLtd = -64F;
            // 
            // statusGain
            // 
            this.statusGain.BackColor = System.Drawing.Color.Transparent;
            this.statusGain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.statusGain.ControlBackColor = System.Drawing.Color.LightGray;
            this.statusGain.ControlForeColor = System.Drawing.Color.Black;
            this.statusGain.Location = new System.Drawing.Point(117, 8);
            this.statusGain.Name = "statusGain";
            this.statusGain.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.statusGain.Size = new System.Drawing.Size(50, 160);
            this.statusGain.TabIndex = 31;
            this.statusGain.TabStop = false;
            this.statusGain.Value = -64F;
            this.statusGain.ValueBackColor = System.Drawing.Color.Black;
            this.statusGain.ValueForeColor = System.Drawing.Color.White;
            this.statusGain.ValueIsInverted = false;
            this.statusGain.ValueMaxLtd = -64F;
            this.statusGain.ValueMinLtd = -64F;
            // 
            // labelGain
            // 
            this.labelGain.Location = new System.Drawing.Point(117, 175);
            this.labelGain.Name = "labelGain";
            this.labelGain.Size = new System.Drawing.Size(47, 17);
            this.labelGain.TabIndex = 28;
            this.labelGain.Text = "Gain";
            this.labelGain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAmb
            // 
            this.labelAmb.Location = new System.Drawing.Point(59, 175);
            this.labelAmb.Name = "labelAmb";
            this.labelAmb.Size = new System.Drawing.Size(47, 17);
            this.labelAmb.TabIndex = 28;
            this.labelAmb.Text = "Amb";
            this.labelAmb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelProg
            // 
            this.labelProg.Location = new System.Drawing.Point(7, 175);
            this.labelProg.Name = "labelProg";
            this.labelProg.Size = new System.Drawing.Size(47, 17);
            this.labelProg.TabIndex = 28;
            this.labelProg.Text = "Prog";
            this.labelProg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBypass
            // 
            this.checkBypass.Location = new System.Drawing.Point(481, 30);
            this.checkBypass.Name = "checkBypass";
            this.checkBypass.Properties.Appearance.Options.UseFont = true;
            this.checkBypass.Properties.Caption = "Bypass";
            this.checkBypass.Size = new System.Drawing.Size(60, 19);
            this.checkBypass.TabIndex = 5;
            this.checkBypass.CheckedChanged += new System.EventHandler(this.checkBypass_CheckedChanged);
            // 
            // FormAnc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(702, 239);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.statusProg);
            this.Controls.Add(this.statusAmb);
            this.Controls.Add(this.statusGain);
            this.Controls.Add(this.labelGain);
            this.Controls.Add(this.labelAmb);
            this.Controls.Add(this.labelProg);
            this.Controls.Add(this.checkBypass);
            this.MinimizeBox = true;
            this.Name = "FormAnc";
            this.ShowInTaskbar = false;
            this.Text = "ANC";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textGainLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRatio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textAmbLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAmbThreshold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAmbMute.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAmbResponseTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAmbLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textProgramLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkProgramMute.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinProgramLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelProg;
        private System.Windows.Forms.Label labelAmb;
        private System.Windows.Forms.Label labelGain;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private RENRITIA.DrawLib.GraphControls.ControlVolumeBar statusGain;
        private RENRITIA.DrawLib.GraphControls.ControlVolumeBar statusAmb;
        private RENRITIA.DrawLib.GraphControls.ControlVolumeBar statusProg;
        private ControlSpinEdit spinAmbResponseTime;
        private ControlSpinEdit spinProgramLevel;
        private ControlSpinEdit spinAmbThreshold;
        private ControlSpinEdit spinAmbLevel;
        private ControlSpinEdit spinTime;
        private ControlSpinEdit spinRatio;
        private ControlSpinEdit spinMax;
        private ControlSpinEdit spinMin;
        private ControlTextEdit textProgramLabel;
        private ControlTextEdit textAmbLabel;
        private ControlTextEdit textGainLabel;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private ControlCheckEdit checkProgramMute;
        private ControlCheckEdit checkAmbMute;
        private ControlCheckEdit checkBypass;
    }
}
