#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    partial class FormFeedback
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.comboBand = new ControlComboBoxEdit();
            this.checkFixAll = new DevExpress.XtraEditors.CheckEdit();
            this.spinFreq = new ControlSpinEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.graphControl = new ControlFeedback();
            this.spinGain = new ControlSpinEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBypassAll = new ControlCheckEdit();
            this.checkDragPoints = new DevExpress.XtraEditors.CheckEdit();
            this.btnResetAll = new DevExpress.XtraEditors.SimpleButton();
            this.spinBandwidth = new ControlSpinEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.spinMaxDepth = new ControlSpinEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboWidth = new ControlComboBoxEdit();
            this.checkFixBand = new DevExpress.XtraEditors.CheckEdit();
            this.checkBand = new DevExpress.XtraEditors.CheckEdit();
            this.checkBypass = new ControlCheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFixAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFreq.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinGain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypassAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDragPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBandwidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxDepth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFixBand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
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
            this.barDockControlTop.Size = new System.Drawing.Size(676, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 331);
            this.barDockControlBottom.Size = new System.Drawing.Size(676, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 331);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(676, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 331);
            // 
            // comboBand
            // 
            this.comboBand.EditValue = "";
            this.comboBand.Location = new System.Drawing.Point(10, 27);
            this.comboBand.Name = "comboBand";
            this.comboBand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBand.Properties.DropDownRows = 16;
            this.comboBand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBand.Size = new System.Drawing.Size(101, 20);
            this.comboBand.TabIndex = 0;
            this.comboBand.SelectedIndexChanged += new System.EventHandler(this.comboBand_SelectedIndexChanged);
            // 
            // checkFixAll
            // 
            this.checkFixAll.Location = new System.Drawing.Point(324, 298);
            this.checkFixAll.Name = "checkFixAll";
            this.checkFixAll.Properties.Appearance.Options.UseFont = true;
            this.checkFixAll.Properties.Caption = "Fix All";
            this.checkFixAll.Size = new System.Drawing.Size(66, 19);
            this.checkFixAll.TabIndex = 13;
            this.checkFixAll.CheckedChanged += new System.EventHandler(this.checkFixAll_CheckedChanged);
            // 
            // spinFreq
            // 
            this.spinFreq.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinFreq.Location = new System.Drawing.Point(10, 73);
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
            this.spinFreq.Size = new System.Drawing.Size(101, 20);
            this.spinFreq.TabIndex = 1;
            this.spinFreq.EditValueChanged += new System.EventHandler(this.spinFreq_EditValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Center Freq. (Hz)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Active Band";
            // 
            // graphControl
            // 
            this.graphControl.ActiveBandIndex = 0;
            this.graphControl.BackColor = System.Drawing.Color.White;
            this.graphControl.COL_STEPS = 10;
            this.graphControl.Location = new System.Drawing.Point(131, 5);
            this.graphControl.Name = "graphControl";
            this.graphControl.Size = new System.Drawing.Size(540, 255);
            this.graphControl.TabIndex = 30;
            this.graphControl.TabStop = false;
            this.graphControl.Text = "Band";
            this.graphControl.FeedbackPropertyChanged += new ControlFeedback.PropertyChangeHandle(this.graphControl_FeedbackPropertyChanged);
            // 
            // spinGain
            // 
            this.spinGain.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinGain.Location = new System.Drawing.Point(10, 118);
            this.spinGain.Name = "spinGain";
            this.spinGain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinGain.Properties.MinValue = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.spinGain.Size = new System.Drawing.Size(101, 20);
            this.spinGain.TabIndex = 2;
            this.spinGain.EditValueChanged += new System.EventHandler(this.spinGain_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "Gain (dB)";
            // 
            // checkBypassAll
            // 
            this.checkBypassAll.Location = new System.Drawing.Point(440, 299);
            this.checkBypassAll.Name = "checkBypassAll";
            this.checkBypassAll.Properties.Appearance.Options.UseFont = true;
            this.checkBypassAll.Properties.Caption = "Bypass All";
            this.checkBypassAll.Size = new System.Drawing.Size(89, 19);
            this.checkBypassAll.TabIndex = 15;
            this.checkBypassAll.CheckedChanged += new System.EventHandler(this.checkBypassAll_CheckedChanged);
            // 
            // checkDragPoints
            // 
            this.checkDragPoints.Location = new System.Drawing.Point(560, 273);
            this.checkDragPoints.Name = "checkDragPoints";
            this.checkDragPoints.Properties.Appearance.Options.UseFont = true;
            this.checkDragPoints.Properties.Caption = "Drag Points";
            this.checkDragPoints.Size = new System.Drawing.Size(95, 19);
            this.checkDragPoints.TabIndex = 16;
            this.checkDragPoints.CheckedChanged += new System.EventHandler(this.checkDragPoints_CheckedChanged);
            // 
            // btnResetAll
            // 
            this.btnResetAll.Location = new System.Drawing.Point(153, 270);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new System.Drawing.Size(78, 23);
            this.btnResetAll.TabIndex = 11;
            this.btnResetAll.Text = "Reset All";
            this.btnResetAll.Click += new System.EventHandler(this.btnResetAll_Click);
            // 
            // spinBandwidth
            // 
            this.spinBandwidth.EditValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spinBandwidth.Location = new System.Drawing.Point(10, 163);
            this.spinBandwidth.Name = "spinBandwidth";
            this.spinBandwidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinBandwidth.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinBandwidth.Properties.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spinBandwidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spinBandwidth.Size = new System.Drawing.Size(101, 20);
            this.spinBandwidth.TabIndex = 3;
            this.spinBandwidth.EditValueChanged += new System.EventHandler(this.spinBandwidth_EditValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 147);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Bandwidth (Oct)";
            // 
            // spinMaxDepth
            // 
            this.spinMaxDepth.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.spinMaxDepth.Location = new System.Drawing.Point(7, 45);
            this.spinMaxDepth.Name = "spinMaxDepth";
            this.spinMaxDepth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMaxDepth.Properties.MinValue = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.spinMaxDepth.Size = new System.Drawing.Size(101, 20);
            this.spinMaxDepth.TabIndex = 6;
            this.spinMaxDepth.EditValueChanged += new System.EventHandler(this.spinMaxDepth_EditValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "Max Depth";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(38, 71);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Width";
            // 
            // comboWidth
            // 
            this.comboWidth.EditValue = "";
            this.comboWidth.Location = new System.Drawing.Point(7, 87);
            this.comboWidth.Name = "comboWidth";
            this.comboWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboWidth.Properties.DropDownRows = 15;
            this.comboWidth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboWidth.Size = new System.Drawing.Size(101, 20);
            this.comboWidth.TabIndex = 7;
            this.comboWidth.SelectedIndexChanged += new System.EventHandler(this.comboWidth_SelectedIndexChanged);
            // 
            // checkFixBand
            // 
            this.checkFixBand.Location = new System.Drawing.Point(324, 271);
            this.checkFixBand.Name = "checkFixBand";
            this.checkFixBand.Properties.Appearance.Options.UseFont = true;
            this.checkFixBand.Properties.Caption = "Fix Band";
            this.checkFixBand.Size = new System.Drawing.Size(83, 19);
            this.checkFixBand.TabIndex = 12;
            this.checkFixBand.CheckedChanged += new System.EventHandler(this.checkFixBand_CheckedChanged);
            // 
            // checkBand
            // 
            this.checkBand.Location = new System.Drawing.Point(560, 298);
            this.checkBand.Name = "checkBand";
            this.checkBand.Properties.Appearance.Options.UseFont = true;
            this.checkBand.Properties.Caption = "Band";
            this.checkBand.Size = new System.Drawing.Size(62, 19);
            this.checkBand.TabIndex = 17;
            this.checkBand.CheckedChanged += new System.EventHandler(this.checkBand_CheckedChanged);
            // 
            // checkBypass
            // 
            this.checkBypass.Location = new System.Drawing.Point(440, 272);
            this.checkBypass.Name = "checkBypass";
            this.checkBypass.Properties.Appearance.Options.UseFont = true;
            this.checkBypass.Properties.Caption = "Bypass Band";
            this.checkBypass.Size = new System.Drawing.Size(101, 19);
            this.checkBypass.TabIndex = 14;
            this.checkBypass.CheckedChanged += new System.EventHandler(this.checkBypass_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl1.Controls.Add(this.label6);
            this.groupControl1.Controls.Add(this.label5);
            this.groupControl1.Controls.Add(this.comboWidth);
            this.groupControl1.Controls.Add(this.spinMaxDepth);
            this.groupControl1.Location = new System.Drawing.Point(6, 201);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(116, 118);
            this.groupControl1.TabIndex = 5;
            this.groupControl1.TabStop = true;
            this.groupControl1.Text = "Float Limits";
            // 
            // FormFeedback
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(676, 331);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btnResetAll);
            this.Controls.Add(this.graphControl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.checkBand);
            this.Controls.Add(this.checkDragPoints);
            this.Controls.Add(this.checkBypass);
            this.Controls.Add(this.checkBypassAll);
            this.Controls.Add(this.spinBandwidth);
            this.Controls.Add(this.checkFixBand);
            this.Controls.Add(this.checkFixAll);
            this.Controls.Add(this.spinGain);
            this.Controls.Add(this.spinFreq);
            this.Controls.Add(this.comboBand);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormFeedback";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFixAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFreq.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinGain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypassAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDragPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBandwidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxDepth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFixBand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.CheckEdit checkFixAll;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private ControlFeedback graphControl;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.CheckEdit checkDragPoints;
        private DevExpress.XtraEditors.SimpleButton btnResetAll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.CheckEdit checkBand;
        private DevExpress.XtraEditors.CheckEdit checkFixBand;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private ControlComboBoxEdit comboBand;
        private ControlSpinEdit spinFreq;
        private ControlSpinEdit spinGain;
        private ControlSpinEdit spinBandwidth;
        private ControlSpinEdit spinMaxDepth;
        private ControlComboBoxEdit comboWidth;
        private ControlCheckEdit checkBypassAll;
        private ControlCheckEdit checkBypass;
    }
}
