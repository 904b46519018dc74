namespace IXRATOR
{
    partial class FormTest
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
            this.components = new System.ComponentModel.Container();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.pageDSP = new DevExpress.XtraTab.XtraTabPage();
            this.bulbAecDsp2 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.bulbAecDsp1 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.bulbPpDsp = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.bulbAecDsp4 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.bulbAecDsp3 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.bulbFpga = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.btnTestDspFpga = new DevExpress.XtraEditors.SimpleButton();
            this.pageLed = new DevExpress.XtraTab.XtraTabPage();
            this.btnAutoTestLed = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnStatusLedRed = new DevExpress.XtraEditors.SimpleButton();
            this.btnComLedRed = new DevExpress.XtraEditors.SimpleButton();
            this.btnIoLedRed = new DevExpress.XtraEditors.SimpleButton();
            this.btnStatusLedGreen = new DevExpress.XtraEditors.SimpleButton();
            this.btnComLedGreen = new DevExpress.XtraEditors.SimpleButton();
            this.btnIoLedGreen = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkTestLedOK = new DevExpress.XtraEditors.CheckEdit();
            this.pageRs232 = new DevExpress.XtraTab.XtraTabPage();
            this.bulbCom1 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.btnTestRs232 = new DevExpress.XtraEditors.SimpleButton();
            this.pageGpioInput = new DevExpress.XtraTab.XtraTabPage();
            this.bulbGpio4 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.bulbGpio3 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.bulbGpio2 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.bulbGpio6 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.bulbGpio5 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.bulbGpio1 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.btnTestGpioInput = new DevExpress.XtraEditors.SimpleButton();
            this.pageGpioOutput = new DevExpress.XtraTab.XtraTabPage();
            this.btnAutoTestGpioOutput = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnGpio6Low = new DevExpress.XtraEditors.SimpleButton();
            this.btnGpio5Low = new DevExpress.XtraEditors.SimpleButton();
            this.btnGpio4Low = new DevExpress.XtraEditors.SimpleButton();
            this.btnGpio6High = new DevExpress.XtraEditors.SimpleButton();
            this.btnGpio5High = new DevExpress.XtraEditors.SimpleButton();
            this.btnGpio4High = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.btnGpio3Low = new DevExpress.XtraEditors.SimpleButton();
            this.btnGpio2Low = new DevExpress.XtraEditors.SimpleButton();
            this.btnGpio1Low = new DevExpress.XtraEditors.SimpleButton();
            this.btnGpio3High = new DevExpress.XtraEditors.SimpleButton();
            this.btnGpio2High = new DevExpress.XtraEditors.SimpleButton();
            this.btnGpio1High = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.checkTestGpioOutputOK = new DevExpress.XtraEditors.CheckEdit();
            this.pageUsbAudio = new DevExpress.XtraTab.XtraTabPage();
            this.bulbUsbAudio = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.btnTestUsbAudio = new DevExpress.XtraEditors.SimpleButton();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageDSP.SuspendLayout();
            this.pageLed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkTestLedOK.Properties)).BeginInit();
            this.pageRs232.SuspendLayout();
            this.pageGpioInput.SuspendLayout();
            this.pageGpioOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkTestGpioOutputOK.Properties)).BeginInit();
            this.pageUsbAudio.SuspendLayout();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.tabControl.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.pageDSP;
            this.tabControl.Size = new System.Drawing.Size(721, 523);
            this.tabControl.TabIndex = 2;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageDSP,
            this.pageLed,
            this.pageRs232,
            this.pageGpioInput,
            this.pageGpioOutput,
            this.pageUsbAudio});
            // 
            // pageDSP
            // 
            this.pageDSP.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pageDSP.Appearance.Header.Options.UseFont = true;
            this.pageDSP.Controls.Add(this.bulbAecDsp2);
            this.pageDSP.Controls.Add(this.bulbAecDsp1);
            this.pageDSP.Controls.Add(this.bulbPpDsp);
            this.pageDSP.Controls.Add(this.bulbAecDsp4);
            this.pageDSP.Controls.Add(this.bulbAecDsp3);
            this.pageDSP.Controls.Add(this.bulbFpga);
            this.pageDSP.Controls.Add(this.btnTestDspFpga);
            this.pageDSP.Image = global::IXRATOR.Properties.Resources.question_32x32;
            this.pageDSP.Name = "pageDSP";
            this.pageDSP.Size = new System.Drawing.Size(472, 517);
            this.pageDSP.Text = "TEST1  FPGA/DSP";
            // 
            // bulbAecDsp2
            // 
            this.bulbAecDsp2.BackColor = System.Drawing.Color.Transparent;
            this.bulbAecDsp2.Caption = "AEC-DSP2";
            this.bulbAecDsp2.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbAecDsp2.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbAecDsp2.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbAecDsp2.Location = new System.Drawing.Point(100, 245);
            this.bulbAecDsp2.Margin = new System.Windows.Forms.Padding(6);
            this.bulbAecDsp2.Name = "bulbAecDsp2";
            this.bulbAecDsp2.Size = new System.Drawing.Size(223, 25);
            this.bulbAecDsp2.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbAecDsp2.TabIndex = 13;
            // 
            // bulbAecDsp1
            // 
            this.bulbAecDsp1.BackColor = System.Drawing.Color.Transparent;
            this.bulbAecDsp1.Caption = "AEC-DSP1";
            this.bulbAecDsp1.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbAecDsp1.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbAecDsp1.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbAecDsp1.Location = new System.Drawing.Point(100, 205);
            this.bulbAecDsp1.Margin = new System.Windows.Forms.Padding(6);
            this.bulbAecDsp1.Name = "bulbAecDsp1";
            this.bulbAecDsp1.Size = new System.Drawing.Size(223, 25);
            this.bulbAecDsp1.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbAecDsp1.TabIndex = 12;
            // 
            // bulbPpDsp
            // 
            this.bulbPpDsp.BackColor = System.Drawing.Color.Transparent;
            this.bulbPpDsp.Caption = "PP-DSP";
            this.bulbPpDsp.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbPpDsp.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbPpDsp.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbPpDsp.Location = new System.Drawing.Point(100, 165);
            this.bulbPpDsp.Margin = new System.Windows.Forms.Padding(6);
            this.bulbPpDsp.Name = "bulbPpDsp";
            this.bulbPpDsp.Size = new System.Drawing.Size(223, 25);
            this.bulbPpDsp.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbPpDsp.TabIndex = 11;
            // 
            // bulbAecDsp4
            // 
            this.bulbAecDsp4.BackColor = System.Drawing.Color.Transparent;
            this.bulbAecDsp4.Caption = "AEC-DSP4";
            this.bulbAecDsp4.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbAecDsp4.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbAecDsp4.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbAecDsp4.Location = new System.Drawing.Point(100, 325);
            this.bulbAecDsp4.Margin = new System.Windows.Forms.Padding(6);
            this.bulbAecDsp4.Name = "bulbAecDsp4";
            this.bulbAecDsp4.Size = new System.Drawing.Size(223, 25);
            this.bulbAecDsp4.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbAecDsp4.TabIndex = 9;
            // 
            // bulbAecDsp3
            // 
            this.bulbAecDsp3.BackColor = System.Drawing.Color.Transparent;
            this.bulbAecDsp3.Caption = "AEC-DSP3";
            this.bulbAecDsp3.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbAecDsp3.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbAecDsp3.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbAecDsp3.Location = new System.Drawing.Point(100, 285);
            this.bulbAecDsp3.Margin = new System.Windows.Forms.Padding(6);
            this.bulbAecDsp3.Name = "bulbAecDsp3";
            this.bulbAecDsp3.Size = new System.Drawing.Size(223, 25);
            this.bulbAecDsp3.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbAecDsp3.TabIndex = 10;
            // 
            // bulbFpga
            // 
            this.bulbFpga.BackColor = System.Drawing.Color.Transparent;
            this.bulbFpga.Caption = "FPGA";
            this.bulbFpga.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbFpga.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbFpga.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbFpga.Location = new System.Drawing.Point(100, 125);
            this.bulbFpga.Margin = new System.Windows.Forms.Padding(6);
            this.bulbFpga.Name = "bulbFpga";
            this.bulbFpga.Size = new System.Drawing.Size(223, 25);
            this.bulbFpga.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbFpga.TabIndex = 8;
            // 
            // btnTestDspFpga
            // 
            this.btnTestDspFpga.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTestDspFpga.Appearance.Options.UseFont = true;
            this.btnTestDspFpga.Location = new System.Drawing.Point(100, 25);
            this.btnTestDspFpga.Name = "btnTestDspFpga";
            this.btnTestDspFpga.Size = new System.Drawing.Size(240, 60);
            this.btnTestDspFpga.TabIndex = 3;
            this.btnTestDspFpga.Text = "Test FPGA/DSP";
            this.btnTestDspFpga.Click += new System.EventHandler(this.btnTestDspFpga_Click);
            // 
            // pageLed
            // 
            this.pageLed.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pageLed.Appearance.Header.Options.UseFont = true;
            this.pageLed.Controls.Add(this.btnAutoTestLed);
            this.pageLed.Controls.Add(this.panelControl1);
            this.pageLed.Controls.Add(this.checkTestLedOK);
            this.pageLed.Image = global::IXRATOR.Properties.Resources.question_32x32;
            this.pageLed.Name = "pageLed";
            this.pageLed.Size = new System.Drawing.Size(472, 517);
            this.pageLed.Text = "TEST2  LED";
            // 
            // btnAutoTestLed
            // 
            this.btnAutoTestLed.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAutoTestLed.Appearance.Options.UseFont = true;
            this.btnAutoTestLed.Location = new System.Drawing.Point(100, 25);
            this.btnAutoTestLed.Name = "btnAutoTestLed";
            this.btnAutoTestLed.Size = new System.Drawing.Size(240, 60);
            this.btnAutoTestLed.TabIndex = 5;
            this.btnAutoTestLed.Text = "Auto Test LED";
            this.btnAutoTestLed.ToolTip = "每个LED灯绿红闪烁3次（从左至右）。然后全部LED一起绿红闪烁3次。";
            this.btnAutoTestLed.ToolTipTitle = "说明";
            this.btnAutoTestLed.Click += new System.EventHandler(this.btnAutoTestLed_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnStatusLedRed);
            this.panelControl1.Controls.Add(this.btnComLedRed);
            this.panelControl1.Controls.Add(this.btnIoLedRed);
            this.panelControl1.Controls.Add(this.btnStatusLedGreen);
            this.panelControl1.Controls.Add(this.btnComLedGreen);
            this.panelControl1.Controls.Add(this.btnIoLedGreen);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Location = new System.Drawing.Point(100, 120);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(355, 275);
            this.panelControl1.TabIndex = 4;
            // 
            // btnStatusLedRed
            // 
            this.btnStatusLedRed.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStatusLedRed.Appearance.Options.UseFont = true;
            this.btnStatusLedRed.Location = new System.Drawing.Point(250, 186);
            this.btnStatusLedRed.Name = "btnStatusLedRed";
            this.btnStatusLedRed.Size = new System.Drawing.Size(80, 60);
            this.btnStatusLedRed.TabIndex = 4;
            this.btnStatusLedRed.Text = "Red";
            this.btnStatusLedRed.Click += new System.EventHandler(this.btnStatusLedRed_Click);
            // 
            // btnComLedRed
            // 
            this.btnComLedRed.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnComLedRed.Appearance.Options.UseFont = true;
            this.btnComLedRed.Location = new System.Drawing.Point(250, 108);
            this.btnComLedRed.Name = "btnComLedRed";
            this.btnComLedRed.Size = new System.Drawing.Size(80, 60);
            this.btnComLedRed.TabIndex = 4;
            this.btnComLedRed.Text = "Red";
            this.btnComLedRed.Click += new System.EventHandler(this.btnComLedRed_Click);
            // 
            // btnIoLedRed
            // 
            this.btnIoLedRed.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIoLedRed.Appearance.Options.UseFont = true;
            this.btnIoLedRed.Location = new System.Drawing.Point(250, 33);
            this.btnIoLedRed.Name = "btnIoLedRed";
            this.btnIoLedRed.Size = new System.Drawing.Size(80, 60);
            this.btnIoLedRed.TabIndex = 4;
            this.btnIoLedRed.Text = "Red";
            this.btnIoLedRed.Click += new System.EventHandler(this.btnIoLedRed_Click);
            // 
            // btnStatusLedGreen
            // 
            this.btnStatusLedGreen.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStatusLedGreen.Appearance.Options.UseFont = true;
            this.btnStatusLedGreen.Location = new System.Drawing.Point(153, 186);
            this.btnStatusLedGreen.Name = "btnStatusLedGreen";
            this.btnStatusLedGreen.Size = new System.Drawing.Size(80, 60);
            this.btnStatusLedGreen.TabIndex = 4;
            this.btnStatusLedGreen.Text = "Green";
            this.btnStatusLedGreen.Click += new System.EventHandler(this.btnStatusLedGreen_Click);
            // 
            // btnComLedGreen
            // 
            this.btnComLedGreen.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnComLedGreen.Appearance.Options.UseFont = true;
            this.btnComLedGreen.Location = new System.Drawing.Point(153, 108);
            this.btnComLedGreen.Name = "btnComLedGreen";
            this.btnComLedGreen.Size = new System.Drawing.Size(80, 60);
            this.btnComLedGreen.TabIndex = 4;
            this.btnComLedGreen.Text = "Green";
            this.btnComLedGreen.Click += new System.EventHandler(this.btnComLedGreen_Click);
            // 
            // btnIoLedGreen
            // 
            this.btnIoLedGreen.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIoLedGreen.Appearance.Options.UseFont = true;
            this.btnIoLedGreen.Location = new System.Drawing.Point(153, 33);
            this.btnIoLedGreen.Name = "btnIoLedGreen";
            this.btnIoLedGreen.Size = new System.Drawing.Size(80, 60);
            this.btnIoLedGreen.TabIndex = 4;
            this.btnIoLedGreen.Text = "Green";
            this.btnIoLedGreen.Click += new System.EventHandler(this.btnIoLedGreen_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.Location = new System.Drawing.Point(42, 51);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(74, 25);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "I/O LED";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.Location = new System.Drawing.Point(15, 204);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(101, 25);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Status LED";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.Location = new System.Drawing.Point(29, 126);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(87, 25);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "COM LED";
            // 
            // checkTestLedOK
            // 
            this.checkTestLedOK.Location = new System.Drawing.Point(100, 428);
            this.checkTestLedOK.Name = "checkTestLedOK";
            this.checkTestLedOK.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkTestLedOK.Properties.Appearance.Options.UseFont = true;
            this.checkTestLedOK.Properties.Caption = "Check This After LED Test OK";
            this.checkTestLedOK.Size = new System.Drawing.Size(330, 29);
            this.checkTestLedOK.TabIndex = 3;
            this.checkTestLedOK.CheckedChanged += new System.EventHandler(this.checkTestLedOK_CheckedChanged);
            // 
            // pageRs232
            // 
            this.pageRs232.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pageRs232.Appearance.Header.Options.UseFont = true;
            this.pageRs232.Controls.Add(this.bulbCom1);
            this.pageRs232.Controls.Add(this.btnTestRs232);
            this.pageRs232.Image = global::IXRATOR.Properties.Resources.question_32x32;
            this.pageRs232.Name = "pageRs232";
            this.pageRs232.Size = new System.Drawing.Size(472, 517);
            this.pageRs232.Text = "TEST3  RS232";
            // 
            // bulbCom1
            // 
            this.bulbCom1.BackColor = System.Drawing.Color.Transparent;
            this.bulbCom1.Caption = "COM1";
            this.bulbCom1.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbCom1.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbCom1.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbCom1.Location = new System.Drawing.Point(100, 125);
            this.bulbCom1.Margin = new System.Windows.Forms.Padding(6);
            this.bulbCom1.Name = "bulbCom1";
            this.bulbCom1.Size = new System.Drawing.Size(223, 33);
            this.bulbCom1.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbCom1.TabIndex = 10;
            // 
            // btnTestRs232
            // 
            this.btnTestRs232.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTestRs232.Appearance.Options.UseFont = true;
            this.btnTestRs232.Location = new System.Drawing.Point(100, 25);
            this.btnTestRs232.Name = "btnTestRs232";
            this.btnTestRs232.Size = new System.Drawing.Size(240, 60);
            this.btnTestRs232.TabIndex = 9;
            this.btnTestRs232.Text = "Test RS232";
            this.btnTestRs232.Click += new System.EventHandler(this.btnTestRs232_Click);
            // 
            // pageGpioInput
            // 
            this.pageGpioInput.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pageGpioInput.Appearance.Header.Options.UseFont = true;
            this.pageGpioInput.Controls.Add(this.bulbGpio4);
            this.pageGpioInput.Controls.Add(this.bulbGpio3);
            this.pageGpioInput.Controls.Add(this.bulbGpio2);
            this.pageGpioInput.Controls.Add(this.bulbGpio6);
            this.pageGpioInput.Controls.Add(this.bulbGpio5);
            this.pageGpioInput.Controls.Add(this.bulbGpio1);
            this.pageGpioInput.Controls.Add(this.btnTestGpioInput);
            this.pageGpioInput.Image = global::IXRATOR.Properties.Resources.question_32x32;
            this.pageGpioInput.Name = "pageGpioInput";
            this.pageGpioInput.Size = new System.Drawing.Size(472, 517);
            this.pageGpioInput.Text = "TEST4  GPIO Input";
            // 
            // bulbGpio4
            // 
            this.bulbGpio4.BackColor = System.Drawing.Color.Transparent;
            this.bulbGpio4.Caption = "GPIO4";
            this.bulbGpio4.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbGpio4.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbGpio4.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbGpio4.Location = new System.Drawing.Point(100, 245);
            this.bulbGpio4.Margin = new System.Windows.Forms.Padding(6);
            this.bulbGpio4.Name = "bulbGpio4";
            this.bulbGpio4.Size = new System.Drawing.Size(223, 25);
            this.bulbGpio4.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbGpio4.TabIndex = 20;
            // 
            // bulbGpio3
            // 
            this.bulbGpio3.BackColor = System.Drawing.Color.Transparent;
            this.bulbGpio3.Caption = "GPIO3";
            this.bulbGpio3.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbGpio3.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbGpio3.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbGpio3.Location = new System.Drawing.Point(100, 205);
            this.bulbGpio3.Margin = new System.Windows.Forms.Padding(6);
            this.bulbGpio3.Name = "bulbGpio3";
            this.bulbGpio3.Size = new System.Drawing.Size(223, 25);
            this.bulbGpio3.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbGpio3.TabIndex = 19;
            // 
            // bulbGpio2
            // 
            this.bulbGpio2.BackColor = System.Drawing.Color.Transparent;
            this.bulbGpio2.Caption = "GPIO2";
            this.bulbGpio2.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbGpio2.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbGpio2.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbGpio2.Location = new System.Drawing.Point(100, 165);
            this.bulbGpio2.Margin = new System.Windows.Forms.Padding(6);
            this.bulbGpio2.Name = "bulbGpio2";
            this.bulbGpio2.Size = new System.Drawing.Size(223, 25);
            this.bulbGpio2.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbGpio2.TabIndex = 18;
            // 
            // bulbGpio6
            // 
            this.bulbGpio6.BackColor = System.Drawing.Color.Transparent;
            this.bulbGpio6.Caption = "GPIO6";
            this.bulbGpio6.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbGpio6.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbGpio6.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbGpio6.Location = new System.Drawing.Point(100, 325);
            this.bulbGpio6.Margin = new System.Windows.Forms.Padding(6);
            this.bulbGpio6.Name = "bulbGpio6";
            this.bulbGpio6.Size = new System.Drawing.Size(223, 25);
            this.bulbGpio6.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbGpio6.TabIndex = 16;
            // 
            // bulbGpio5
            // 
            this.bulbGpio5.BackColor = System.Drawing.Color.Transparent;
            this.bulbGpio5.Caption = "GPIO5";
            this.bulbGpio5.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbGpio5.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbGpio5.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbGpio5.Location = new System.Drawing.Point(100, 285);
            this.bulbGpio5.Margin = new System.Windows.Forms.Padding(6);
            this.bulbGpio5.Name = "bulbGpio5";
            this.bulbGpio5.Size = new System.Drawing.Size(223, 25);
            this.bulbGpio5.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbGpio5.TabIndex = 17;
            // 
            // bulbGpio1
            // 
            this.bulbGpio1.BackColor = System.Drawing.Color.Transparent;
            this.bulbGpio1.Caption = "GPIO1";
            this.bulbGpio1.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbGpio1.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbGpio1.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbGpio1.Location = new System.Drawing.Point(100, 125);
            this.bulbGpio1.Margin = new System.Windows.Forms.Padding(6);
            this.bulbGpio1.Name = "bulbGpio1";
            this.bulbGpio1.Size = new System.Drawing.Size(223, 25);
            this.bulbGpio1.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbGpio1.TabIndex = 15;
            // 
            // btnTestGpioInput
            // 
            this.btnTestGpioInput.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTestGpioInput.Appearance.Options.UseFont = true;
            this.btnTestGpioInput.Location = new System.Drawing.Point(100, 25);
            this.btnTestGpioInput.Name = "btnTestGpioInput";
            this.btnTestGpioInput.Size = new System.Drawing.Size(240, 60);
            this.btnTestGpioInput.TabIndex = 14;
            this.btnTestGpioInput.Text = "Test GPIO Input";
            this.btnTestGpioInput.Click += new System.EventHandler(this.btnTestGpioInput_Click);
            // 
            // pageGpioOutput
            // 
            this.pageGpioOutput.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pageGpioOutput.Appearance.Header.Options.UseFont = true;
            this.pageGpioOutput.Controls.Add(this.btnAutoTestGpioOutput);
            this.pageGpioOutput.Controls.Add(this.panelControl2);
            this.pageGpioOutput.Controls.Add(this.checkTestGpioOutputOK);
            this.pageGpioOutput.Image = global::IXRATOR.Properties.Resources.question_32x32;
            this.pageGpioOutput.Name = "pageGpioOutput";
            this.pageGpioOutput.Size = new System.Drawing.Size(472, 517);
            this.pageGpioOutput.Text = "TEST5  GPIO Output";
            // 
            // btnAutoTestGpioOutput
            // 
            this.btnAutoTestGpioOutput.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAutoTestGpioOutput.Appearance.Options.UseFont = true;
            this.btnAutoTestGpioOutput.Location = new System.Drawing.Point(100, 25);
            this.btnAutoTestGpioOutput.Name = "btnAutoTestGpioOutput";
            this.btnAutoTestGpioOutput.Size = new System.Drawing.Size(240, 60);
            this.btnAutoTestGpioOutput.TabIndex = 7;
            this.btnAutoTestGpioOutput.Text = "Auto Test GPIO Output";
            this.btnAutoTestGpioOutput.ToolTip = "每个GPIO灯亮灭3次（从左至右）。然后全部GPIO灯一起亮灭3次。";
            this.btnAutoTestGpioOutput.ToolTipTitle = "说明";
            this.btnAutoTestGpioOutput.Click += new System.EventHandler(this.btnAutoTestGpioOutput_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnGpio6Low);
            this.panelControl2.Controls.Add(this.btnGpio5Low);
            this.panelControl2.Controls.Add(this.btnGpio4Low);
            this.panelControl2.Controls.Add(this.btnGpio6High);
            this.panelControl2.Controls.Add(this.btnGpio5High);
            this.panelControl2.Controls.Add(this.btnGpio4High);
            this.panelControl2.Controls.Add(this.labelControl7);
            this.panelControl2.Controls.Add(this.labelControl8);
            this.panelControl2.Controls.Add(this.labelControl9);
            this.panelControl2.Controls.Add(this.btnGpio3Low);
            this.panelControl2.Controls.Add(this.btnGpio2Low);
            this.panelControl2.Controls.Add(this.btnGpio1Low);
            this.panelControl2.Controls.Add(this.btnGpio3High);
            this.panelControl2.Controls.Add(this.btnGpio2High);
            this.panelControl2.Controls.Add(this.btnGpio1High);
            this.panelControl2.Controls.Add(this.labelControl4);
            this.panelControl2.Controls.Add(this.labelControl5);
            this.panelControl2.Controls.Add(this.labelControl6);
            this.panelControl2.Location = new System.Drawing.Point(100, 125);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(314, 327);
            this.panelControl2.TabIndex = 6;
            // 
            // btnGpio6Low
            // 
            this.btnGpio6Low.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGpio6Low.Appearance.Options.UseFont = true;
            this.btnGpio6Low.Location = new System.Drawing.Point(206, 270);
            this.btnGpio6Low.Name = "btnGpio6Low";
            this.btnGpio6Low.Size = new System.Drawing.Size(80, 40);
            this.btnGpio6Low.TabIndex = 8;
            this.btnGpio6Low.Text = "Low";
            this.btnGpio6Low.Click += new System.EventHandler(this.btnGpio6Low_Click);
            // 
            // btnGpio5Low
            // 
            this.btnGpio5Low.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGpio5Low.Appearance.Options.UseFont = true;
            this.btnGpio5Low.Location = new System.Drawing.Point(206, 220);
            this.btnGpio5Low.Name = "btnGpio5Low";
            this.btnGpio5Low.Size = new System.Drawing.Size(80, 40);
            this.btnGpio5Low.TabIndex = 9;
            this.btnGpio5Low.Text = "Low";
            this.btnGpio5Low.Click += new System.EventHandler(this.btnGpio5Low_Click);
            // 
            // btnGpio4Low
            // 
            this.btnGpio4Low.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGpio4Low.Appearance.Options.UseFont = true;
            this.btnGpio4Low.Location = new System.Drawing.Point(206, 170);
            this.btnGpio4Low.Name = "btnGpio4Low";
            this.btnGpio4Low.Size = new System.Drawing.Size(80, 40);
            this.btnGpio4Low.TabIndex = 10;
            this.btnGpio4Low.Text = "Low";
            this.btnGpio4Low.Click += new System.EventHandler(this.btnGpio4Low_Click);
            // 
            // btnGpio6High
            // 
            this.btnGpio6High.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGpio6High.Appearance.Options.UseFont = true;
            this.btnGpio6High.Location = new System.Drawing.Point(105, 270);
            this.btnGpio6High.Name = "btnGpio6High";
            this.btnGpio6High.Size = new System.Drawing.Size(80, 40);
            this.btnGpio6High.TabIndex = 11;
            this.btnGpio6High.Text = "High";
            this.btnGpio6High.Click += new System.EventHandler(this.btnGpio6High_Click);
            // 
            // btnGpio5High
            // 
            this.btnGpio5High.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGpio5High.Appearance.Options.UseFont = true;
            this.btnGpio5High.Location = new System.Drawing.Point(105, 220);
            this.btnGpio5High.Name = "btnGpio5High";
            this.btnGpio5High.Size = new System.Drawing.Size(80, 40);
            this.btnGpio5High.TabIndex = 12;
            this.btnGpio5High.Text = "High";
            this.btnGpio5High.Click += new System.EventHandler(this.btnGpio5High_Click);
            // 
            // btnGpio4High
            // 
            this.btnGpio4High.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGpio4High.Appearance.Options.UseFont = true;
            this.btnGpio4High.Location = new System.Drawing.Point(105, 170);
            this.btnGpio4High.Name = "btnGpio4High";
            this.btnGpio4High.Size = new System.Drawing.Size(80, 40);
            this.btnGpio4High.TabIndex = 13;
            this.btnGpio4High.Text = "High";
            this.btnGpio4High.Click += new System.EventHandler(this.btnGpio4High_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl7.Location = new System.Drawing.Point(18, 178);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(60, 25);
            this.labelControl7.TabIndex = 5;
            this.labelControl7.Text = "GPIO4";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl8.Location = new System.Drawing.Point(18, 278);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(60, 25);
            this.labelControl8.TabIndex = 6;
            this.labelControl8.Text = "GPIO6";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl9.Location = new System.Drawing.Point(18, 228);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(60, 25);
            this.labelControl9.TabIndex = 7;
            this.labelControl9.Text = "GPIO5";
            // 
            // btnGpio3Low
            // 
            this.btnGpio3Low.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGpio3Low.Appearance.Options.UseFont = true;
            this.btnGpio3Low.Location = new System.Drawing.Point(206, 120);
            this.btnGpio3Low.Name = "btnGpio3Low";
            this.btnGpio3Low.Size = new System.Drawing.Size(80, 40);
            this.btnGpio3Low.TabIndex = 4;
            this.btnGpio3Low.Text = "Low";
            this.btnGpio3Low.Click += new System.EventHandler(this.btnGpio3Low_Click);
            // 
            // btnGpio2Low
            // 
            this.btnGpio2Low.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGpio2Low.Appearance.Options.UseFont = true;
            this.btnGpio2Low.Location = new System.Drawing.Point(206, 70);
            this.btnGpio2Low.Name = "btnGpio2Low";
            this.btnGpio2Low.Size = new System.Drawing.Size(80, 40);
            this.btnGpio2Low.TabIndex = 4;
            this.btnGpio2Low.Text = "Low";
            this.btnGpio2Low.Click += new System.EventHandler(this.btnGpio2Low_Click);
            // 
            // btnGpio1Low
            // 
            this.btnGpio1Low.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGpio1Low.Appearance.Options.UseFont = true;
            this.btnGpio1Low.Location = new System.Drawing.Point(206, 20);
            this.btnGpio1Low.Name = "btnGpio1Low";
            this.btnGpio1Low.Size = new System.Drawing.Size(80, 40);
            this.btnGpio1Low.TabIndex = 4;
            this.btnGpio1Low.Text = "Low";
            this.btnGpio1Low.Click += new System.EventHandler(this.btnGpio1Low_Click);
            // 
            // btnGpio3High
            // 
            this.btnGpio3High.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGpio3High.Appearance.Options.UseFont = true;
            this.btnGpio3High.Location = new System.Drawing.Point(105, 120);
            this.btnGpio3High.Name = "btnGpio3High";
            this.btnGpio3High.Size = new System.Drawing.Size(80, 40);
            this.btnGpio3High.TabIndex = 4;
            this.btnGpio3High.Text = "High";
            this.btnGpio3High.Click += new System.EventHandler(this.btnGpio3High_Click);
            // 
            // btnGpio2High
            // 
            this.btnGpio2High.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGpio2High.Appearance.Options.UseFont = true;
            this.btnGpio2High.Location = new System.Drawing.Point(105, 70);
            this.btnGpio2High.Name = "btnGpio2High";
            this.btnGpio2High.Size = new System.Drawing.Size(80, 40);
            this.btnGpio2High.TabIndex = 4;
            this.btnGpio2High.Text = "High";
            this.btnGpio2High.Click += new System.EventHandler(this.btnGpio2High_Click);
            // 
            // btnGpio1High
            // 
            this.btnGpio1High.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGpio1High.Appearance.Options.UseFont = true;
            this.btnGpio1High.Location = new System.Drawing.Point(105, 20);
            this.btnGpio1High.Name = "btnGpio1High";
            this.btnGpio1High.Size = new System.Drawing.Size(80, 40);
            this.btnGpio1High.TabIndex = 4;
            this.btnGpio1High.Text = "High";
            this.btnGpio1High.Click += new System.EventHandler(this.btnGpio1High_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.Location = new System.Drawing.Point(18, 28);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 25);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "GPIO1";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl5.Location = new System.Drawing.Point(18, 128);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 25);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "GPIO3";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl6.Location = new System.Drawing.Point(18, 78);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 25);
            this.labelControl6.TabIndex = 2;
            this.labelControl6.Text = "GPIO2";
            // 
            // checkTestGpioOutputOK
            // 
            this.checkTestGpioOutputOK.Location = new System.Drawing.Point(100, 479);
            this.checkTestGpioOutputOK.Name = "checkTestGpioOutputOK";
            this.checkTestGpioOutputOK.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkTestGpioOutputOK.Properties.Appearance.Options.UseFont = true;
            this.checkTestGpioOutputOK.Properties.Caption = "Check this after GPIO Output test OK";
            this.checkTestGpioOutputOK.Size = new System.Drawing.Size(385, 29);
            this.checkTestGpioOutputOK.TabIndex = 5;
            this.checkTestGpioOutputOK.CheckedChanged += new System.EventHandler(this.checkTestGpioOutputOK_CheckedChanged);
            // 
            // pageUsbAudio
            // 
            this.pageUsbAudio.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pageUsbAudio.Appearance.Header.Options.UseFont = true;
            this.pageUsbAudio.Controls.Add(this.bulbUsbAudio);
            this.pageUsbAudio.Controls.Add(this.btnTestUsbAudio);
            this.pageUsbAudio.Image = global::IXRATOR.Properties.Resources.question_32x32;
            this.pageUsbAudio.Name = "pageUsbAudio";
            this.pageUsbAudio.Size = new System.Drawing.Size(472, 517);
            this.pageUsbAudio.Text = "TEST6  USB AUDIO";
            // 
            // bulbUsbAudio
            // 
            this.bulbUsbAudio.BackColor = System.Drawing.Color.Transparent;
            this.bulbUsbAudio.Caption = "USB AUDIO";
            this.bulbUsbAudio.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbUsbAudio.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbUsbAudio.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulbUsbAudio.Location = new System.Drawing.Point(100, 125);
            this.bulbUsbAudio.Margin = new System.Windows.Forms.Padding(6);
            this.bulbUsbAudio.Name = "bulbUsbAudio";
            this.bulbUsbAudio.Size = new System.Drawing.Size(341, 33);
            this.bulbUsbAudio.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbUsbAudio.TabIndex = 12;
            // 
            // btnTestUsbAudio
            // 
            this.btnTestUsbAudio.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTestUsbAudio.Appearance.Options.UseFont = true;
            this.btnTestUsbAudio.Location = new System.Drawing.Point(100, 25);
            this.btnTestUsbAudio.Name = "btnTestUsbAudio";
            this.btnTestUsbAudio.Size = new System.Drawing.Size(240, 60);
            this.btnTestUsbAudio.TabIndex = 11;
            this.btnTestUsbAudio.Text = "Test USB AUDIO";
            this.btnTestUsbAudio.Click += new System.EventHandler(this.btnTestUsbAudio_Click);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FormTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(745, 547);
            this.Controls.Add(this.tabControl);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MinimizeBox = false;
            this.Name = "FormTest";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GALRELOR Factory Test";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTest_FormClosing);
            this.Load += new System.EventHandler(this.FormTest_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageDSP.ResumeLayout(false);
            this.pageLed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkTestLedOK.Properties)).EndInit();
            this.pageRs232.ResumeLayout(false);
            this.pageGpioInput.ResumeLayout(false);
            this.pageGpioOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkTestGpioOutputOK.Properties)).EndInit();
            this.pageUsbAudio.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage pageDSP;
        private DevExpress.XtraTab.XtraTabPage pageLed;
        private DevExpress.XtraTab.XtraTabPage pageRs232;
        private DevExpress.XtraTab.XtraTabPage pageGpioInput;
        private DevExpress.XtraTab.XtraTabPage pageGpioOutput;
        private DevExpress.XtraEditors.SimpleButton btnTestDspFpga;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbAecDsp2;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbAecDsp1;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbPpDsp;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbAecDsp4;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbAecDsp3;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbFpga;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbCom1;
        private DevExpress.XtraEditors.SimpleButton btnTestRs232;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbGpio4;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbGpio3;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbGpio2;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbGpio6;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbGpio5;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbGpio1;
        private DevExpress.XtraEditors.SimpleButton btnTestGpioInput;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit checkTestLedOK;
        private DevExpress.XtraEditors.SimpleButton btnStatusLedRed;
        private DevExpress.XtraEditors.SimpleButton btnComLedRed;
        private DevExpress.XtraEditors.SimpleButton btnIoLedRed;
        private DevExpress.XtraEditors.SimpleButton btnStatusLedGreen;
        private DevExpress.XtraEditors.SimpleButton btnComLedGreen;
        private DevExpress.XtraEditors.SimpleButton btnIoLedGreen;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btnGpio6Low;
        private DevExpress.XtraEditors.SimpleButton btnGpio5Low;
        private DevExpress.XtraEditors.SimpleButton btnGpio4Low;
        private DevExpress.XtraEditors.SimpleButton btnGpio6High;
        private DevExpress.XtraEditors.SimpleButton btnGpio5High;
        private DevExpress.XtraEditors.SimpleButton btnGpio4High;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.SimpleButton btnGpio3Low;
        private DevExpress.XtraEditors.SimpleButton btnGpio2Low;
        private DevExpress.XtraEditors.SimpleButton btnGpio1Low;
        private DevExpress.XtraEditors.SimpleButton btnGpio3High;
        private DevExpress.XtraEditors.SimpleButton btnGpio2High;
        private DevExpress.XtraEditors.SimpleButton btnGpio1High;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit checkTestGpioOutputOK;
        private DevExpress.XtraEditors.SimpleButton btnAutoTestLed;
        private DevExpress.XtraEditors.SimpleButton btnAutoTestGpioOutput;
        private DevExpress.XtraTab.XtraTabPage pageUsbAudio;
        private RENRITIA.DrawLib.GraphControls.ControlBulb bulbUsbAudio;
        private DevExpress.XtraEditors.SimpleButton btnTestUsbAudio;

        private System.Windows.Forms.Timer timer;

    }
}
