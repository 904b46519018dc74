using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using RENRITIA.Interfaces;
using RENRITIA.Utils;
using RENRITIA.DrawLib;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	public class FormDucker : FormBaseCtrlDlg
	{
		private DataDucker ducker;
		private BackstageViewItemSeparator backstageViewItemSeparator1;
		private ControlCheckEdit checkBypass;
		private Label label4;
		private Label label1;
		private ControlSpinEdit spinThreshold;
		private ControlSpinEdit spinAttackTime;
		private Label label3;
		private Label label6;
		private CheckEdit checkMixSense;
		private ControlCheckEdit checkInput;
		private ControlCheckEdit checkSense;
		private ControlSpinEdit spinReleaseTime;
		private Label label5;
		private ControlSpinEdit spinInputLevel;
		private ControlSpinEdit spinSenseLevel;
		private ControlSpinEdit spinDucking;
		private Label label7;
		private ControlCheckEdit checkInvertLogicIn;
		private CheckEdit checkEnableLogicIn;
		private ControlCheckEdit checkInvertLogicOut;
		private CheckEdit checkEnableLogicOut;
		private Label label2;
		private Label label8;
		private GroupControl groupControl1;
		private GroupControl groupControl2;
		private System.ComponentModel.IContainer components = null;

		public FormDucker(CModule module)
			: base(module)
		{
			// The cast must succeed before Init runs, because every read in Init goes through
			// ducker.
			this.ducker = (DataDucker)Module.CoreData;

			// Controls must exist before Init fills them, and the privilege lock is applied last
			// so it overrides their default editable state.
			this.InitializeComponent();
			this.Init();
			this.UpdateUIForPrivilege();
		}

		void Init()
		{
			// While this flag is set, every change handler returns early, so loading model values
			// into the controls is not sent back to the device.
			FireByCode = true;

			checkInput.Checked = ducker.Input;
			spinInputLevel.EditValue = ducker.Input_Level_dB;
			checkSense.Checked = ducker.Sense_Level;
			spinSenseLevel.EditValue = ducker.Sense_Level_dB;
			spinThreshold.EditValue = ducker.Threshold_dB;
			spinDucking.EditValue = ducker.Ducking_Level_dB;
			spinAttackTime.EditValue = ducker.Attack_Time_ms;
			spinReleaseTime.EditValue = ducker.Release_Time_ms;
			checkEnableLogicIn.EditValue = ducker.Enable_Logic_In;
			checkInvertLogicIn.EditValue = ducker.Invert_Logic_In;
			checkEnableLogicOut.EditValue = ducker.Enable_Logic_Out;
			checkInvertLogicOut.EditValue = ducker.Invert_Logic_Out;
			checkMixSense.EditValue = ducker.Mix_Sense;
			checkBypass.Checked = ducker.Bypass;
			
			FireByCode = false;
		}

		/// <summary>
		/// Repeats the Init load in full; any new control has to be added to Init, here and to the
		/// per-name branch below.
		/// </summary>
		public override void UpdateUIFromCoreData()
		{
			FireByCode = true;

			checkInput.Checked = ducker.Input;
			spinInputLevel.EditValue = ducker.Input_Level_dB;
			checkSense.Checked = ducker.Sense_Level;
			spinSenseLevel.EditValue = ducker.Sense_Level_dB;
			spinThreshold.EditValue = ducker.Threshold_dB;
			spinDucking.EditValue = ducker.Ducking_Level_dB;
			spinAttackTime.EditValue = ducker.Attack_Time_ms;
			spinReleaseTime.EditValue = ducker.Release_Time_ms;
			checkEnableLogicIn.EditValue = ducker.Enable_Logic_In;
			checkInvertLogicIn.EditValue = ducker.Invert_Logic_In;
			checkEnableLogicOut.EditValue = ducker.Enable_Logic_Out;
			checkInvertLogicOut.EditValue = ducker.Invert_Logic_Out;
			checkMixSense.EditValue = ducker.Mix_Sense;
			checkBypass.Checked = ducker.Bypass;

			FireByCode = false;
		}

		public override void ModulePropertyChangedOutside(object sender, EventArgs args)
		{
			// Every editor set below fires its changed event; the flag keeps that from echoing the
			// outside change back to the device.
			FireByCode = true;

			ModulePropertyDescriptor mpd = (ModulePropertyDescriptor)sender;

			// Names must match the strings passed to SetPropertyValueImmediately exactly,
			// including "Input Level(dB)" without a space. Any other name changes no control.
			if (mpd.Name == "Input")
				checkInput.Checked = ducker.Input;
			else
			if (mpd.Name == "Input Level(dB)")
				spinInputLevel.EditValue = ducker.Input_Level_dB;
			else
			if (mpd.Name == "Sense Level")
				checkSense.Checked = ducker.Sense_Level;
			else
			if (mpd.Name == "Sense Level (dB)")
				spinSenseLevel.EditValue = ducker.Sense_Level_dB;
			else
			if (mpd.Name == "Threshold (dBu)")
				spinThreshold.EditValue = ducker.Threshold_dB;
			else
			if (mpd.Name == "Ducking Level (dB)")
				spinDucking.EditValue = ducker.Ducking_Level_dB;
			else
			if (mpd.Name == "Attack Time (ms)")
				spinAttackTime.EditValue = ducker.Attack_Time_ms;
			else
			if (mpd.Name == "Release Time (ms)")
				spinReleaseTime.EditValue = ducker.Release_Time_ms;
			else
			if (mpd.Name == "Enable Logic In")
				checkEnableLogicIn.Checked = ducker.Enable_Logic_In;
			else
			if (mpd.Name == "Invert Logic In")
				checkInvertLogicIn.Checked = ducker.Invert_Logic_In;
			else
			if (mpd.Name == "Enable Logic Out")
				checkEnableLogicOut.Checked = ducker.Enable_Logic_Out;
			else
			if (mpd.Name == "Invert Logic Out")
				checkInvertLogicOut.Checked = ducker.Invert_Logic_Out;
			else
			if (mpd.Name == "Mix Sense")
				checkMixSense.Checked = ducker.Mix_Sense;
			else
			if (mpd.Name == "Bypass")
				checkBypass.Checked = ducker.Bypass;

			FireByCode = false;
		}

		private void checkInput_CheckedChanged(object sender, EventArgs e)
		{
			// The flag is set only while the form itself loads values, so a true value means the
			// change did not come from the user.
			if (FireByCode) return;

			ducker.Input = checkInput.Checked;
			
			// The checkbox caption is "Mute", so checked is sent as "Muted". Level and time values
			// are sent as decimals, and logic, mix and bypass options as "YES" or "NO".
			Module.SetPropertyValueImmediately("Input", ducker.Input ? "Muted" : "Unmuted");
		}

		private void spinInputLevel_EditValueChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			// The spin editor clamps Value to its designer range, for example -100 to 12 dB here.
			ducker.Input_Level_dB = spinInputLevel.Value;

			Module.SetPropertyValueImmediately("Input Level(dB)", ducker.Input_Level_dB);
		}

		private void checkSense_CheckedChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			ducker.Sense_Level = checkSense.Checked;

			Module.SetPropertyValueImmediately("Sense Level", ducker.Sense_Level ? "Muted" : "Unmuted");
		}

		private void spinSenseLevel_EditValueChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			ducker.Sense_Level_dB = spinSenseLevel.Value;

			Module.SetPropertyValueImmediately("Sense Level (dB)", ducker.Sense_Level_dB);
		}

		private void spinThreshold_EditValueChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			ducker.Threshold_dB = spinThreshold.Value;

			Module.SetPropertyValueImmediately("Threshold (dBu)", ducker.Threshold_dB);
		}

		private void spinDucking_EditValueChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			ducker.Ducking_Level_dB = spinDucking.Value;

			Module.SetPropertyValueImmediately("Ducking Level (dB)", ducker.Ducking_Level_dB);
		}

		private void spinAttackTime_EditValueChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			ducker.Attack_Time_ms = spinAttackTime.Value;

			Module.SetPropertyValueImmediately("Attack Time (ms)", ducker.Attack_Time_ms);
		}

		private void spinReleaseTime_EditValueChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			ducker.Release_Time_ms = spinReleaseTime.Value;

			Module.SetPropertyValueImmediately("Release Time (ms)", ducker.Release_Time_ms);
		}

		private void checkEnableLogicIn_CheckedChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			ducker.Enable_Logic_In = checkEnableLogicIn.Checked;

			Module.SetPropertyValueImmediately("Enable Logic In", ducker.Enable_Logic_In ? "YES" : "NO");
		}

		private void checkInvertLogicIn_CheckedChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			ducker.Invert_Logic_In = checkInvertLogicIn.Checked;

			Module.SetPropertyValueImmediately("Invert Logic In", ducker.Invert_Logic_In ? "YES" : "NO");
		}

		private void checkEnableLogicOut_CheckedChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			ducker.Enable_Logic_Out = checkEnableLogicOut.Checked;

			Module.SetPropertyValueImmediately("Enable Logic Out", ducker.Enable_Logic_Out ? "YES" : "NO");
		}

		private void checkInvertLogicOut_CheckedChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			ducker.Invert_Logic_Out = checkInvertLogicOut.Checked;

			Module.SetPropertyValueImmediately("Invert Logic Out", ducker.Invert_Logic_Out ? "YES" : "NO");
		}

		private void checkMixSense_CheckedChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			ducker.Mix_Sense = checkMixSense.Checked;

			Module.SetPropertyValueImmediately("Mix Sense", ducker.Mix_Sense ? "YES" : "NO");
		}

		private void checkBypass_CheckedChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;

			ducker.Bypass = checkBypass.Checked;

			Module.SetPropertyValueImmediately("Bypass", ducker.Bypass ? "YES" : "NO");
		}

		/// <summary>
		/// Only the fourteen editors are locked; labels and group boxes stay as they are.
		/// </summary>
		public override void UpdateUIForPrivilegeImpl(bool readOnly)
		{
			checkInput.ReadOnly = readOnly;
			spinInputLevel.ReadOnly = readOnly;
			checkSense.ReadOnly = readOnly;
			spinSenseLevel.ReadOnly = readOnly;
			spinThreshold.ReadOnly = readOnly;
			spinDucking.ReadOnly = readOnly;
			spinAttackTime.ReadOnly = readOnly;
			spinReleaseTime.ReadOnly = readOnly;
			checkEnableLogicIn.ReadOnly = readOnly;
			checkInvertLogicIn.ReadOnly = readOnly;
			checkEnableLogicOut.ReadOnly = readOnly;
			checkInvertLogicOut.ReadOnly = readOnly;
			checkMixSense.ReadOnly = readOnly;
			checkBypass.ReadOnly = readOnly;
		}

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
		/// Decimal bits give the ranges. A sign word of -2147483648 makes the value negative, and
		/// 65536 sets one decimal place. So Threshold runs from -60 to 24 dBu, Attack from 0.1 to
		/// 2000 ms, Release from 0.1 to 40000 ms, and Ducking has a minimum of -100 dB.
		/// </summary>
		private void InitializeComponent()
		{
			this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
			this.checkBypass = new ControlCheckEdit();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.spinThreshold = new ControlSpinEdit();
			this.spinAttackTime = new ControlSpinEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.checkMixSense = new DevExpress.XtraEditors.CheckEdit();
			this.checkInput = new ControlCheckEdit();
			this.checkSense = new ControlCheckEdit();
			this.spinReleaseTime = new ControlSpinEdit();
			this.label5 = new System.Windows.Forms.Label();
			this.spinInputLevel = new ControlSpinEdit();
			this.spinSenseLevel = new ControlSpinEdit();
			this.spinDucking = new ControlSpinEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.checkInvertLogicIn = new ControlCheckEdit();
			this.checkEnableLogicIn = new DevExpress.XtraEditors.CheckEdit();
			this.checkInvertLogicOut = new ControlCheckEdit();
			this.checkEnableLogicOut = new DevExpress.XtraEditors.CheckEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinAttackTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkMixSense.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkInput.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkSense.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinReleaseTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinInputLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinSenseLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinDucking.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkInvertLogicIn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEnableLogicIn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkInvertLogicOut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEnableLogicOut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// backstageViewItemSeparator1
			// 
			this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
			// 
			// checkBypass
			// 
			this.checkBypass.Location = new System.Drawing.Point(137, 268);
			this.checkBypass.Name = "checkBypass";
			this.checkBypass.Properties.Appearance.Options.UseFont = true;
			this.checkBypass.Properties.Caption = "Bypass";
			this.checkBypass.Size = new System.Drawing.Size(81, 19);
			this.checkBypass.TabIndex = 42;
			this.checkBypass.CheckedChanged += new System.EventHandler(this.checkBypass_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(25, 52);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(36, 13);
			this.label4.TabIndex = 25;
			this.label4.Text = "Sense";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(25, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(33, 13);
			this.label1.TabIndex = 25;
			this.label1.Text = "Input";
			// 
			// spinThreshold
			// 
			this.spinThreshold.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
			this.spinThreshold.Location = new System.Drawing.Point(12, 120);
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
			this.spinThreshold.TabIndex = 5;
			this.spinThreshold.EditValueChanged += new System.EventHandler(this.spinThreshold_EditValueChanged);
			// 
			// spinAttackTime
			// 
			this.spinAttackTime.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.spinAttackTime.Location = new System.Drawing.Point(13, 216);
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
			this.spinAttackTime.TabIndex = 9;
			this.spinAttackTime.EditValueChanged += new System.EventHandler(this.spinAttackTime_EditValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 100);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(83, 13);
			this.label3.TabIndex = 25;
			this.label3.Text = "Threshold (dBu)";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(10, 196);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(87, 13);
			this.label6.TabIndex = 25;
			this.label6.Text = "Attack Time (ms)";
			// 
			// checkMixSense
			// 
			this.checkMixSense.Location = new System.Drawing.Point(137, 241);
			this.checkMixSense.Name = "checkMixSense";
			this.checkMixSense.Properties.Appearance.Options.UseFont = true;
			this.checkMixSense.Properties.Caption = "Mix Sense";
			this.checkMixSense.Size = new System.Drawing.Size(81, 19);
			this.checkMixSense.TabIndex = 41;
			this.checkMixSense.CheckedChanged += new System.EventHandler(this.checkMixSense_CheckedChanged);
			// 
			// checkInput
			// 
			this.checkInput.Location = new System.Drawing.Point(9, 23);
			this.checkInput.Name = "checkInput";
			this.checkInput.Properties.Appearance.Options.UseFont = true;
			this.checkInput.Properties.Caption = "Mute";
			this.checkInput.Size = new System.Drawing.Size(54, 19);
			this.checkInput.TabIndex = 1;
			this.checkInput.CheckedChanged += new System.EventHandler(this.checkInput_CheckedChanged);
			// 
			// checkSense
			// 
			this.checkSense.Location = new System.Drawing.Point(9, 72);
			this.checkSense.Name = "checkSense";
			this.checkSense.Properties.Appearance.Options.UseFont = true;
			this.checkSense.Properties.Caption = "Mute";
			this.checkSense.Size = new System.Drawing.Size(54, 19);
			this.checkSense.TabIndex = 3;
			this.checkSense.CheckedChanged += new System.EventHandler(this.checkSense_CheckedChanged);
			// 
			// spinReleaseTime
			// 
			this.spinReleaseTime.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.spinReleaseTime.Location = new System.Drawing.Point(13, 265);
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
			this.spinReleaseTime.TabIndex = 10;
			this.spinReleaseTime.EditValueChanged += new System.EventHandler(this.spinReleaseTime_EditValueChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(10, 245);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(94, 13);
			this.label5.TabIndex = 25;
			this.label5.Text = "Release Time (ms)";
			// 
			// spinInputLevel
			// 
			this.spinInputLevel.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spinInputLevel.Location = new System.Drawing.Point(69, 22);
			this.spinInputLevel.Name = "spinInputLevel";
			this.spinInputLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinInputLevel.Properties.MaxValue = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.spinInputLevel.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			this.spinInputLevel.Size = new System.Drawing.Size(56, 20);
			this.spinInputLevel.TabIndex = 2;
			this.spinInputLevel.EditValueChanged += new System.EventHandler(this.spinInputLevel_EditValueChanged);
			// 
			// spinSenseLevel
			// 
			this.spinSenseLevel.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spinSenseLevel.Location = new System.Drawing.Point(69, 72);
			this.spinSenseLevel.Name = "spinSenseLevel";
			this.spinSenseLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinSenseLevel.Properties.MaxValue = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.spinSenseLevel.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			this.spinSenseLevel.Size = new System.Drawing.Size(56, 20);
			this.spinSenseLevel.TabIndex = 4;
			this.spinSenseLevel.EditValueChanged += new System.EventHandler(this.spinSenseLevel_EditValueChanged);
			// 
			// spinDucking
			// 
			this.spinDucking.EditValue = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
			this.spinDucking.Location = new System.Drawing.Point(12, 168);
			this.spinDucking.Name = "spinDucking";
			this.spinDucking.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinDucking.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			this.spinDucking.Size = new System.Drawing.Size(101, 20);
			this.spinDucking.TabIndex = 8;
			this.spinDucking.EditValueChanged += new System.EventHandler(this.spinDucking_EditValueChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(11, 148);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(67, 13);
			this.label7.TabIndex = 25;
			this.label7.Text = "Ducking (dB)";
			// 
			// checkInvertLogicIn
			// 
			this.checkInvertLogicIn.Location = new System.Drawing.Point(7, 61);
			this.checkInvertLogicIn.Name = "checkInvertLogicIn";
			this.checkInvertLogicIn.Properties.Appearance.Options.UseFont = true;
			this.checkInvertLogicIn.Properties.Caption = "Invert";
			this.checkInvertLogicIn.Size = new System.Drawing.Size(72, 19);
			this.checkInvertLogicIn.TabIndex = 13;
			this.checkInvertLogicIn.CheckedChanged += new System.EventHandler(this.checkInvertLogicIn_CheckedChanged);
			// 
			// checkEnableLogicIn
			// 
			this.checkEnableLogicIn.Location = new System.Drawing.Point(7, 29);
			this.checkEnableLogicIn.Name = "checkEnableLogicIn";
			this.checkEnableLogicIn.Properties.Appearance.Options.UseFont = true;
			this.checkEnableLogicIn.Properties.Caption = "Enable";
			this.checkEnableLogicIn.Size = new System.Drawing.Size(72, 19);
			this.checkEnableLogicIn.TabIndex = 12;
			this.checkEnableLogicIn.CheckedChanged += new System.EventHandler(this.checkEnableLogicIn_CheckedChanged);
			// 
			// checkInvertLogicOut
			// 
			this.checkInvertLogicOut.Location = new System.Drawing.Point(7, 61);
			this.checkInvertLogicOut.Name = "checkInvertLogicOut";
			this.checkInvertLogicOut.Properties.Appearance.Options.UseFont = true;
			this.checkInvertLogicOut.Properties.Caption = "Invert";
			this.checkInvertLogicOut.Size = new System.Drawing.Size(72, 19);
			this.checkInvertLogicOut.TabIndex = 33;
			this.checkInvertLogicOut.CheckedChanged += new System.EventHandler(this.checkInvertLogicOut_CheckedChanged);
			// 
			// checkEnableLogicOut
			// 
			this.checkEnableLogicOut.Location = new System.Drawing.Point(7, 29);
			this.checkEnableLogicOut.Name = "checkEnableLogicOut";
			this.checkEnableLogicOut.Properties.Appearance.Options.UseFont = true;
			this.checkEnableLogicOut.Properties.Caption = "Enable";
			this.checkEnableLogicOut.Size = new System.Drawing.Size(72, 19);
			this.checkEnableLogicOut.TabIndex = 32;
			this.checkEnableLogicOut.CheckedChanged += new System.EventHandler(this.checkEnableLogicOut_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(70, 2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 13);
			this.label2.TabIndex = 28;
			this.label2.Text = "Level (dB)";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(70, 52);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(55, 13);
			this.label8.TabIndex = 29;
			this.label8.Text = "Level (dB)";
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.checkInvertLogicIn);
			this.groupControl1.Controls.Add(this.checkEnableLogicIn);
			this.groupControl1.Location = new System.Drawing.Point(139, 7);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(85, 100);
			this.groupControl1.TabIndex = 11;
			this.groupControl1.TabStop = true;
			this.groupControl1.Text = "Logic In";
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.checkInvertLogicOut);
			this.groupControl2.Controls.Add(this.checkEnableLogicOut);
			this.groupControl2.Location = new System.Drawing.Point(139, 123);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(85, 100);
			this.groupControl2.TabIndex = 31;
			this.groupControl2.TabStop = true;
			this.groupControl2.Text = "Logic Out";
			// 
			// FormDucker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(237, 297);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.spinReleaseTime);
			this.Controls.Add(this.spinAttackTime);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.spinSenseLevel);
			this.Controls.Add(this.spinDucking);
			this.Controls.Add(this.spinInputLevel);
			this.Controls.Add(this.spinThreshold);
			this.Controls.Add(this.checkSense);
			this.Controls.Add(this.checkInput);
			this.Controls.Add(this.checkMixSense);
			this.Controls.Add(this.checkBypass);
			this.Name = "FormDucker";
			this.ShowInTaskbar = false;
			this.Text = "Ducker";
			((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinAttackTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkMixSense.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkInput.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkSense.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinReleaseTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinInputLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinSenseLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinDucking.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkInvertLogicIn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEnableLogicIn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkInvertLogicOut.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEnableLogicOut.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
