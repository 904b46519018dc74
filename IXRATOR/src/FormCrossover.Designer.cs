
#if JALLAZO
namespace RENRITIA.JALLAZO {
#else
namespace IXRATOR {
#endif
    partial class FormCrossover {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.comboFilterSlopeLeft = new ControlComboBoxEdit();
            this.checkInput = new ControlCheckEdit();
            this.spinFreqLeft = new ControlSpinEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.graphControl = new ControlCrossover();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.spinInputLevel = new ControlSpinEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.radioState = new DevExpress.XtraEditors.RadioGroup();
            this.checkOutputPolarity = new ControlCheckEdit();
            this.checkOutput = new ControlCheckEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboFilterSlopeRight = new ControlComboBoxEdit();
            this.spinOutputLevel = new ControlSpinEdit();
            this.spinFreqRight = new ControlSpinEdit();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.checkSync = new DevExpress.XtraEditors.CheckEdit();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblTitle3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblTitle4 = new System.Windows.Forms.Label();
            this.lblTitle2 = new System.Windows.Forms.Label();
            this.lblFreq = new System.Windows.Forms.Label();
            this.lblFilter = new System.Windows.Forms.Label();
            this.lblOutputLevel = new System.Windows.Forms.Label();
            this.lblPolarity = new System.Windows.Forms.Label();
            this.lblFreq2H = new System.Windows.Forms.Label();
            this.lblFilter2H = new System.Windows.Forms.Label();
            this.lblOutputLevel2 = new System.Windows.Forms.Label();
            this.lblPolarity2 = new System.Windows.Forms.Label();
            this.lblFreq3H = new System.Windows.Forms.Label();
            this.lblFilter3H = new System.Windows.Forms.Label();
            this.lblOutputLevel3 = new System.Windows.Forms.Label();
            this.lblPolarity3 = new System.Windows.Forms.Label();
            this.lblFreq4 = new System.Windows.Forms.Label();
            this.lblFilter4 = new System.Windows.Forms.Label();
            this.lblOutputLevel4 = new System.Windows.Forms.Label();
            this.lblPolarity4 = new System.Windows.Forms.Label();
            this.lblFreq2L = new System.Windows.Forms.Label();
            this.lblFilter2L = new System.Windows.Forms.Label();
            this.lblFreq3L = new System.Windows.Forms.Label();
            this.lblFilter3L = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFilterSlopeLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFreqLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinInputLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkOutputPolarity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkOutput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFilterSlopeRight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOutputLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFreqRight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkSync.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(747, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 357);
            this.barDockControlBottom.Size = new System.Drawing.Size(747, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 357);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(747, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 357);
            // 
            // comboFilterSlopeLeft
            // 
            this.comboFilterSlopeLeft.EditValue = "";
            this.comboFilterSlopeLeft.Location = new System.Drawing.Point(7, 122);
            this.comboFilterSlopeLeft.Name = "comboFilterSlopeLeft";
            this.comboFilterSlopeLeft.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboFilterSlopeLeft.Properties.DropDownRows = 15;
            this.comboFilterSlopeLeft.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboFilterSlopeLeft.Size = new System.Drawing.Size(84, 20);
            this.comboFilterSlopeLeft.TabIndex = 15;
            this.comboFilterSlopeLeft.SelectedIndexChanged += new System.EventHandler(this.comboFilterSlope_SelectedIndexChanged);
            // 
            // checkInput
            // 
            this.checkInput.Location = new System.Drawing.Point(22, 30);
            this.checkInput.Name = "checkInput";
            this.checkInput.Properties.Appearance.Options.UseFont = true;
            this.checkInput.Properties.Caption = "Mute";
            this.checkInput.Size = new System.Drawing.Size(69, 19);
            this.checkInput.TabIndex = 2;
            this.checkInput.CheckedChanged += new System.EventHandler(this.checkInput_CheckedChanged);
            // 
            // spinFreqLeft
            // 
            this.spinFreqLeft.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.spinFreqLeft.Location = new System.Drawing.Point(7, 77);
            this.spinFreqLeft.Name = "spinFreqLeft";
            this.spinFreqLeft.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinFreqLeft.Properties.MaxValue = new decimal(new int[] { 20000, 0, 0, 0 });
            this.spinFreqLeft.Properties.MinValue = new decimal(new int[] { 20, 0, 0, 0 });
            this.spinFreqLeft.Size = new System.Drawing.Size(84, 20);
            this.spinFreqLeft.TabIndex = 13;
            this.spinFreqLeft.EditValueChanged += new System.EventHandler(this.spinFreq_EditValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(43, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Cutoff Freq. (Hz)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(43, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Filter/Slope (dB/oct)";
            // 
            // graphControl
            // 
            this.graphControl.ActiveCurveIndex = 0;
            this.graphControl.BackColor = System.Drawing.Color.White;
            this.graphControl.COL_STEPS = 10;
            this.graphControl.Location = new System.Drawing.Point(202, 4);
            this.graphControl.Name = "graphControl";
            this.graphControl.Size = new System.Drawing.Size(540, 255);
            this.graphControl.TabIndex = 30;
            this.graphControl.TabStop = false;
            this.graphControl.Ways = 2;
            this.graphControl.CrossoverPropertyChanged += new ControlCrossover.PropertyChangeHandle(this.graphControl_CrossoverPropertyChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl1.Controls.Add(this.spinInputLevel);
            this.groupControl1.Controls.Add(this.checkInput);
            this.groupControl1.Location = new System.Drawing.Point(8, 6);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(188, 55);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.TabStop = true;
            this.groupControl1.Text = "Input Level (dB)";
            // 
            // spinInputLevel
            // 
            this.spinInputLevel.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinInputLevel.Location = new System.Drawing.Point(99, 27);
            this.spinInputLevel.Name = "spinInputLevel";
            this.spinInputLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinInputLevel.Properties.MaxValue = new decimal(new int[] { 12, 0, 0, 0 });
            this.spinInputLevel.Properties.MinValue = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.spinInputLevel.Size = new System.Drawing.Size(84, 20);
            this.spinInputLevel.TabIndex = 3;
            this.spinInputLevel.EditValueChanged += new System.EventHandler(this.spinInputLevel_EditValueChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl2.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl2.Controls.Add(this.radioState);
            this.groupControl2.Controls.Add(this.checkOutputPolarity);
            this.groupControl2.Controls.Add(this.checkOutput);
            this.groupControl2.Controls.Add(this.label3);
            this.groupControl2.Controls.Add(this.label2);
            this.groupControl2.Controls.Add(this.label4);
            this.groupControl2.Controls.Add(this.comboFilterSlopeRight);
            this.groupControl2.Controls.Add(this.comboFilterSlopeLeft);
            this.groupControl2.Controls.Add(this.spinOutputLevel);
            this.groupControl2.Controls.Add(this.spinFreqRight);
            this.groupControl2.Controls.Add(this.spinFreqLeft);
            this.groupControl2.Controls.Add(this.label1);
            this.groupControl2.Location = new System.Drawing.Point(8, 70);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(188, 209);
            this.groupControl2.TabIndex = 11;
            this.groupControl2.TabStop = true;
            this.groupControl2.Text = "Output Range";
            // 
            // radioState
            // 
            this.radioState.Location = new System.Drawing.Point(55, 26);
            this.radioState.MenuManager = this.barManager1;
            this.radioState.Name = "radioState";
            this.radioState.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.radioState.Size = new System.Drawing.Size(79, 25);
            this.radioState.TabIndex = 12;
            this.radioState.SelectedIndexChanged += new System.EventHandler(this.radioState_SelectedIndexChanged);
            // 
            // checkOutputPolarity
            // 
            this.checkOutputPolarity.Location = new System.Drawing.Point(22, 187);
            this.checkOutputPolarity.Name = "checkOutputPolarity";
            this.checkOutputPolarity.Properties.Appearance.Options.UseFont = true;
            this.checkOutputPolarity.Properties.Caption = "Invert";
            this.checkOutputPolarity.Size = new System.Drawing.Size(69, 19);
            this.checkOutputPolarity.TabIndex = 18;
            this.checkOutputPolarity.CheckedChanged += new System.EventHandler(this.checkOutputPolarity_CheckedChanged);
            // 
            // checkOutput
            // 
            this.checkOutput.Location = new System.Drawing.Point(22, 167);
            this.checkOutput.Name = "checkOutput";
            this.checkOutput.Properties.Caption = "Mute";
            this.checkOutput.Size = new System.Drawing.Size(69, 19);
            this.checkOutput.TabIndex = 17;
            this.checkOutput.CheckedChanged += new System.EventHandler(this.checkOutput_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(97, 169);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Level (dB)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(73, 153);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "Output";
            // 
            // comboFilterSlopeRight
            // 
            this.comboFilterSlopeRight.EditValue = "";
            this.comboFilterSlopeRight.Location = new System.Drawing.Point(99, 122);
            this.comboFilterSlopeRight.Name = "comboFilterSlopeRight";
            this.comboFilterSlopeRight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboFilterSlopeRight.Properties.DropDownRows = 15;
            this.comboFilterSlopeRight.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboFilterSlopeRight.Size = new System.Drawing.Size(84, 20);
            this.comboFilterSlopeRight.TabIndex = 16;
            this.comboFilterSlopeRight.SelectedIndexChanged += new System.EventHandler(this.comboFilterSlope_SelectedIndexChanged);
            // 
            // spinOutputLevel
            // 
            this.spinOutputLevel.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinOutputLevel.Location = new System.Drawing.Point(99, 183);
            this.spinOutputLevel.Name = "spinOutputLevel";
            this.spinOutputLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinOutputLevel.Properties.MinValue = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.spinOutputLevel.Size = new System.Drawing.Size(84, 20);
            this.spinOutputLevel.TabIndex = 19;
            this.spinOutputLevel.EditValueChanged += new System.EventHandler(this.spinOutputLevel_EditValueChanged);
            // 
            // spinFreqRight
            // 
            this.spinFreqRight.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.spinFreqRight.Location = new System.Drawing.Point(99, 77);
            this.spinFreqRight.Name = "spinFreqRight";
            this.spinFreqRight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinFreqRight.Properties.MaxValue = new decimal(new int[] { 20000, 0, 0, 0 });
            this.spinFreqRight.Properties.MinValue = new decimal(new int[] { 20, 0, 0, 0 });
            this.spinFreqRight.Size = new System.Drawing.Size(84, 20);
            this.spinFreqRight.TabIndex = 14;
            this.spinFreqRight.EditValueChanged += new System.EventHandler(this.spinFreq_EditValueChanged);
            // 
            // groupControl3
            // 
            this.groupControl3.AppearanceCaption.Options.UseFont = true;
            this.groupControl3.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl3.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl3.Controls.Add(this.checkSync);
            this.groupControl3.Location = new System.Drawing.Point(8, 293);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(188, 52);
            this.groupControl3.TabIndex = 20;
            this.groupControl3.TabStop = true;
            this.groupControl3.Text = "Synchronize Freq/Filter/Slope";
            // 
            // checkSync
            // 
            this.checkSync.Location = new System.Drawing.Point(22, 26);
            this.checkSync.Name = "checkSync";
            this.checkSync.Properties.Appearance.Options.UseFont = true;
            this.checkSync.Properties.Caption = "Sync";
            this.checkSync.Size = new System.Drawing.Size(69, 19);
            this.checkSync.TabIndex = 21;
            this.checkSync.CheckedChanged += new System.EventHandler(this.checkSync_CheckedChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(325, 261);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(26, 13);
            this.lblTitle.TabIndex = 25;
            this.lblTitle.Text = "Low";
            // 
            // lblTitle3
            // 
            this.lblTitle3.AutoSize = true;
            this.lblTitle3.Location = new System.Drawing.Point(558, 262);
            this.lblTitle3.Name = "lblTitle3";
            this.lblTitle3.Size = new System.Drawing.Size(47, 13);
            this.lblTitle3.TabIndex = 25;
            this.lblTitle3.Text = "Mid High";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(213, 281);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Freq";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(213, 300);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 25;
            this.label7.Text = "Filter/Slope";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(213, 317);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = "Output Level";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(213, 334);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(43, 13);
            this.label9.TabIndex = 25;
            this.label9.Text = "Polarity";
            // 
            // lblTitle4
            // 
            this.lblTitle4.AutoSize = true;
            this.lblTitle4.Location = new System.Drawing.Point(662, 262);
            this.lblTitle4.Name = "lblTitle4";
            this.lblTitle4.Size = new System.Drawing.Size(28, 13);
            this.lblTitle4.TabIndex = 42;
            this.lblTitle4.Text = "High";
            // 
            // lblTitle2
            // 
            this.lblTitle2.AutoSize = true;
            this.lblTitle2.Location = new System.Drawing.Point(433, 260);
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Size = new System.Drawing.Size(45, 13);
            this.lblTitle2.TabIndex = 41;
            this.lblTitle2.Text = "Low Mid";
            // 
            // lblFreq
            // 
            this.lblFreq.AutoSize = true;
            this.lblFreq.Location = new System.Drawing.Point(325, 283);
            this.lblFreq.Name = "lblFreq";
            this.lblFreq.Size = new System.Drawing.Size(29, 13);
            this.lblFreq.TabIndex = 25;
            this.lblFreq.Text = "Freq";
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(325, 302);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(61, 13);
            this.lblFilter.TabIndex = 25;
            this.lblFilter.Text = "Filter/Slope";
            // 
            // lblOutputLevel
            // 
            this.lblOutputLevel.AutoSize = true;
            this.lblOutputLevel.Location = new System.Drawing.Point(325, 319);
            this.lblOutputLevel.Name = "lblOutputLevel";
            this.lblOutputLevel.Size = new System.Drawing.Size(69, 13);
            this.lblOutputLevel.TabIndex = 25;
            this.lblOutputLevel.Text = "Output Level";
            // 
            // lblPolarity
            // 
            this.lblPolarity.AutoSize = true;
            this.lblPolarity.Location = new System.Drawing.Point(325, 336);
            this.lblPolarity.Name = "lblPolarity";
            this.lblPolarity.Size = new System.Drawing.Size(43, 13);
            this.lblPolarity.TabIndex = 25;
            this.lblPolarity.Text = "Polarity";
            // 
            // lblFreq2H
            // 
            this.lblFreq2H.AutoSize = true;
            this.lblFreq2H.Location = new System.Drawing.Point(413, 283);
            this.lblFreq2H.Name = "lblFreq2H";
            this.lblFreq2H.Size = new System.Drawing.Size(29, 13);
            this.lblFreq2H.TabIndex = 25;
            this.lblFreq2H.Text = "Freq";
            // 
            // lblFilter2H
            // 
            this.lblFilter2H.AutoSize = true;
            this.lblFilter2H.Location = new System.Drawing.Point(413, 302);
            this.lblFilter2H.Name = "lblFilter2H";
            this.lblFilter2H.Size = new System.Drawing.Size(31, 13);
            this.lblFilter2H.TabIndex = 25;
            this.lblFilter2H.Text = "Filter";
            // 
            // lblOutputLevel2
            // 
            this.lblOutputLevel2.AutoSize = true;
            this.lblOutputLevel2.Location = new System.Drawing.Point(433, 319);
            this.lblOutputLevel2.Name = "lblOutputLevel2";
            this.lblOutputLevel2.Size = new System.Drawing.Size(69, 13);
            this.lblOutputLevel2.TabIndex = 25;
            this.lblOutputLevel2.Text = "Output Level";
            // 
            // lblPolarity2
            // 
            this.lblPolarity2.AutoSize = true;
            this.lblPolarity2.Location = new System.Drawing.Point(433, 336);
            this.lblPolarity2.Name = "lblPolarity2";
            this.lblPolarity2.Size = new System.Drawing.Size(43, 13);
            this.lblPolarity2.TabIndex = 25;
            this.lblPolarity2.Text = "Polarity";
            // 
            // lblFreq3H
            // 
            this.lblFreq3H.AutoSize = true;
            this.lblFreq3H.Location = new System.Drawing.Point(538, 283);
            this.lblFreq3H.Name = "lblFreq3H";
            this.lblFreq3H.Size = new System.Drawing.Size(29, 13);
            this.lblFreq3H.TabIndex = 25;
            this.lblFreq3H.Text = "Freq";
            // 
            // lblFilter3H
            // 
            this.lblFilter3H.AutoSize = true;
            this.lblFilter3H.Location = new System.Drawing.Point(538, 302);
            this.lblFilter3H.Name = "lblFilter3H";
            this.lblFilter3H.Size = new System.Drawing.Size(61, 13);
            this.lblFilter3H.TabIndex = 25;
            this.lblFilter3H.Text = "Filter/Slope";
            // 
            // lblOutputLevel3
            // 
            this.lblOutputLevel3.AutoSize = true;
            this.lblOutputLevel3.Location = new System.Drawing.Point(558, 319);
            this.lblOutputLevel3.Name = "lblOutputLevel3";
            this.lblOutputLevel3.Size = new System.Drawing.Size(69, 13);
            this.lblOutputLevel3.TabIndex = 25;
            this.lblOutputLevel3.Text = "Output Level";
            // 
            // lblPolarity3
            // 
            this.lblPolarity3.AutoSize = true;
            this.lblPolarity3.Location = new System.Drawing.Point(558, 336);
            this.lblPolarity3.Name = "lblPolarity3";
            this.lblPolarity3.Size = new System.Drawing.Size(43, 13);
            this.lblPolarity3.TabIndex = 25;
            this.lblPolarity3.Text = "Polarity";
            // 
            // lblFreq4
            // 
            this.lblFreq4.AutoSize = true;
            this.lblFreq4.Location = new System.Drawing.Point(662, 283);
            this.lblFreq4.Name = "lblFreq4";
            this.lblFreq4.Size = new System.Drawing.Size(29, 13);
            this.lblFreq4.TabIndex = 25;
            this.lblFreq4.Text = "Freq";
            // 
            // lblFilter4
            // 
            this.lblFilter4.AutoSize = true;
            this.lblFilter4.Location = new System.Drawing.Point(662, 302);
            this.lblFilter4.Name = "lblFilter4";
            this.lblFilter4.Size = new System.Drawing.Size(61, 13);
            this.lblFilter4.TabIndex = 25;
            this.lblFilter4.Text = "Filter/Slope";
            // 
            // lblOutputLevel4
            // 
            this.lblOutputLevel4.AutoSize = true;
            this.lblOutputLevel4.Location = new System.Drawing.Point(662, 319);
            this.lblOutputLevel4.Name = "lblOutputLevel4";
            this.lblOutputLevel4.Size = new System.Drawing.Size(69, 13);
            this.lblOutputLevel4.TabIndex = 25;
            this.lblOutputLevel4.Text = "Output Level";
            // 
            // lblPolarity4
            // 
            this.lblPolarity4.AutoSize = true;
            this.lblPolarity4.Location = new System.Drawing.Point(662, 336);
            this.lblPolarity4.Name = "lblPolarity4";
            this.lblPolarity4.Size = new System.Drawing.Size(43, 13);
            this.lblPolarity4.TabIndex = 25;
            this.lblPolarity4.Text = "Polarity";
            // 
            // lblFreq2L
            // 
            this.lblFreq2L.AutoSize = true;
            this.lblFreq2L.Location = new System.Drawing.Point(473, 282);
            this.lblFreq2L.Name = "lblFreq2L";
            this.lblFreq2L.Size = new System.Drawing.Size(29, 13);
            this.lblFreq2L.TabIndex = 25;
            this.lblFreq2L.Text = "Freq";
            // 
            // lblFilter2L
            // 
            this.lblFilter2L.AutoSize = true;
            this.lblFilter2L.Location = new System.Drawing.Point(473, 301);
            this.lblFilter2L.Name = "lblFilter2L";
            this.lblFilter2L.Size = new System.Drawing.Size(31, 13);
            this.lblFilter2L.TabIndex = 25;
            this.lblFilter2L.Text = "Filter";
            // 
            // lblFreq3L
            // 
            this.lblFreq3L.AutoSize = true;
            this.lblFreq3L.Location = new System.Drawing.Point(598, 283);
            this.lblFreq3L.Name = "lblFreq3L";
            this.lblFreq3L.Size = new System.Drawing.Size(29, 13);
            this.lblFreq3L.TabIndex = 25;
            this.lblFreq3L.Text = "Freq";
            // 
            // lblFilter3L
            // 
            this.lblFilter3L.AutoSize = true;
            this.lblFilter3L.Location = new System.Drawing.Point(598, 302);
            this.lblFilter3L.Name = "lblFilter3L";
            this.lblFilter3L.Size = new System.Drawing.Size(31, 13);
            this.lblFilter3L.TabIndex = 25;
            this.lblFilter3L.Text = "Filter";
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FormCrossover
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(747, 357);
            this.Controls.Add(this.lblTitle4);
            this.Controls.Add(this.lblTitle2);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.graphControl);
            this.Controls.Add(this.lblTitle3);
            this.Controls.Add(this.lblPolarity4);
            this.Controls.Add(this.lblPolarity3);
            this.Controls.Add(this.lblPolarity2);
            this.Controls.Add(this.lblPolarity);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblOutputLevel4);
            this.Controls.Add(this.lblOutputLevel3);
            this.Controls.Add(this.lblOutputLevel2);
            this.Controls.Add(this.lblOutputLevel);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblFilter4);
            this.Controls.Add(this.lblFilter3L);
            this.Controls.Add(this.lblFilter3H);
            this.Controls.Add(this.lblFilter2L);
            this.Controls.Add(this.lblFilter2H);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblFreq4);
            this.Controls.Add(this.lblFreq3L);
            this.Controls.Add(this.lblFreq3H);
            this.Controls.Add(this.lblFreq2L);
            this.Controls.Add(this.lblFreq2H);
            this.Controls.Add(this.lblFreq);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormCrossover";
            this.ShowInTaskbar = false;
            this.Text = "2 Way Crossover";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFilterSlopeLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFreqLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinInputLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkOutputPolarity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkOutput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFilterSlopeRight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOutputLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFreqRight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkSync.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private ControlCrossover graphControl;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.CheckEdit checkSync;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTitle3;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.RadioGroup radioState;
        private System.Windows.Forms.Label lblTitle4;
        private System.Windows.Forms.Label lblTitle2;
        private System.Windows.Forms.Label lblPolarity4;
        private System.Windows.Forms.Label lblPolarity3;
        private System.Windows.Forms.Label lblPolarity2;
        private System.Windows.Forms.Label lblPolarity;
        private System.Windows.Forms.Label lblOutputLevel4;
        private System.Windows.Forms.Label lblOutputLevel3;
        private System.Windows.Forms.Label lblOutputLevel2;
        private System.Windows.Forms.Label lblOutputLevel;
        private System.Windows.Forms.Label lblFilter4;
        private System.Windows.Forms.Label lblFilter3H;
        private System.Windows.Forms.Label lblFilter2H;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.Label lblFreq4;
        private System.Windows.Forms.Label lblFreq3H;
        private System.Windows.Forms.Label lblFreq2H;
        private System.Windows.Forms.Label lblFreq;
        private System.Windows.Forms.Label lblFilter2L;
        private System.Windows.Forms.Label lblFreq2L;
        private System.Windows.Forms.Label lblFilter3L;
        private System.Windows.Forms.Label lblFreq3L;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Timer timer;
        private ControlComboBoxEdit comboFilterSlopeLeft;
        private ControlSpinEdit spinFreqLeft;
        private ControlSpinEdit spinOutputLevel;
        private ControlSpinEdit spinInputLevel;
        private ControlComboBoxEdit comboFilterSlopeRight;
        private ControlSpinEdit spinFreqRight;
        private ControlCheckEdit checkInput;
        private ControlCheckEdit checkOutput;
        private ControlCheckEdit checkOutputPolarity;
    }
}
