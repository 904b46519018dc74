/*
 * Edits a matrix mixer block's input and output channel counts as mono and stereo splits, along
 * with a delay option. The constructor reads the block's counts, type and packed parameter and
 * derives the mono counts. Init then loads the spin editors with FireByCode raised, so no handler
 * reacts while they are filled. Each spin change recomputes the totals, narrows the stereo maximum
 * from the mono count and refreshes the group captions. EnableOK then locks delay when N times M
 * is large and, when editing, enables OK only after a change; OK checks the limits, stores the
 * merged stereo parameter and changes the block's type and counts.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RENRITIA;
using RENRITIA.DrawLib;
using RENRITIA.Upgrade.JALLAZO;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars;


namespace RENRITIA.JALLAZO
{
	/// <summary>
	/// FormMatrixStereoPara 的摘要说明。
	/// </summary>
	public class FormMatrixStereoPara : FormBasePara
	{
		/// <summary>
		/// Holds the block's delay state as opened, so EnableOK can tell whether the check box
		/// differs from it.
		/// </summary>
		bool Delay;
		/// <summary>
		/// Per-side channel limits; both feed the spin ranges, the stereo maximums and the checks
		/// in btnOK_Click.
		/// </summary>
		const int C_MaxInputCount = 32;
		const int C_MaxOutputCount = 24;
		
		DevExpress.XtraEditors.SimpleButton btnCancel;
		DevExpress.XtraEditors.SimpleButton btnOK;
		System.Windows.Forms.Label label1;
		System.Windows.Forms.Label label2;
		DevExpress.XtraEditors.CheckEdit checkDelay;
		private ControlSpinEdit spinInMonoCount;
		private ControlSpinEdit spinInStereoCount;
		private DevExpress.XtraEditors.GroupControl groupInputs;
		private DevExpress.XtraEditors.GroupControl groupOutputs;
		private System.Windows.Forms.Label label3;
		private ControlSpinEdit spinOutStereoCount;
		private System.Windows.Forms.Label label4;
		private ControlSpinEdit spinOutMonoCount;

		/// <summary>
		/// Working counts kept in step with the spins; after a spin change each total equals mono
		/// plus twice stereo.
		/// </summary>
		int _InputCount = 0;
		int _InMonoCount = 0;
		int _InStereoCount = 0;
		int _OutputCount = 0;
		int _OutMonoCount = 0;
		int _OutStereoCount = 0;

		private System.ComponentModel.IContainer components = null;

		#region Windows 窗体设计器生成的代码
		public FormMatrixStereoPara(CModule module, bool inserting) :
			base(module, inserting)
		{
			//构造函数

			//注意 FormBasePara 子类的构造函数三个语句
			N = Module.ModuleProto.nIn;
			M = Module.ModuleProto.nOut;
			Delay = Module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay ||
				    Module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay_Stereo;
			_InputCount = N;
			_OutputCount = M;

			// Unpacks both stereo counts from the parameter that btnOK_Click later writes with
			// MergePara.
			DataMatrixStereo.ParsePara(Module.ModuleProto.nPara, out _InStereoCount, out _OutStereoCount);
			// Each stereo pair takes two channels, so mono is what remains. Example: 10 inputs
			// with 3 stereo pairs leaves 4 mono.
			_InMonoCount = _InputCount - _InStereoCount * 2;
			_OutMonoCount = _OutputCount - _OutStereoCount * 2;


			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// Runs after InitializeComponent because it overwrites the designer's spin values and
			// ranges.
			Init();
		}

		private void Init()
		{
			//初始化    

			FireByCode = true;
			// Mono and stereo spins share the channel limit as their outer range; the stereo
			// maximum is narrowed after the values are set.
			SetSpinMinMax(spinInMonoCount, C_MaxInputCount);
			SetSpinMinMax(spinInStereoCount, C_MaxInputCount);
			SetSpinMinMax(spinOutMonoCount, C_MaxOutputCount);
			SetSpinMinMax(spinOutStereoCount, C_MaxOutputCount);

			// Values go in before the stereo maximums are narrowed, so those methods see the mono
			// counts derived in the constructor.
			spinInMonoCount.Value = _InMonoCount;
			spinInStereoCount.Value = _InStereoCount;
			spinOutMonoCount.Value = _OutMonoCount;
			spinOutStereoCount.Value = _OutStereoCount;
			SetSpinInStereoCountMax();
			SetSpinOutStereoCountMax();
			checkDelay.Checked = Delay;
			groupInputs.Text = "Input Channel Count：" + _InputCount.ToString();
			groupOutputs.Text = "Output Channel Count：" + _OutputCount.ToString();

			// Runs while FireByCode is still set, so a delay box cleared by EnableDelay returns
			// early in checkDelay_CheckedChanged.
			EnableOK();
			FireByCode = false;
		}

		private void SetSpinMinMax(ControlSpinEdit oSpinEdit, int nMax)
		{
			oSpinEdit.Properties.MinValue = 0;
			oSpinEdit.Properties.MaxValue = nMax;
		}

		/// <summary>
		/// Mono counts are read first because the stereo maximum depends on them, and changing that
		/// maximum can change the stereo value read afterwards.
		/// </summary>
		private void spinCount_EditValueChanged(object sender, System.EventArgs e)
		{
			// Skips the changes made while Init fills the spins, so the totals and OK state are
			// only worked out once at the end.
			if(FireByCode)
				return;

			_InMonoCount = decimal.ToInt32(spinInMonoCount.Value);
			_OutMonoCount = decimal.ToInt32(spinOutMonoCount.Value);


			// Only a mono change moves a stereo maximum; a stereo change is already bounded by its
			// own spin.
			if(sender == spinInMonoCount)
			{
				SetSpinInStereoCountMax();
			}
			else if(sender == spinOutMonoCount)
			{
				SetSpinOutStereoCountMax();
			}

			_InStereoCount = decimal.ToInt32(spinInStereoCount.Value);
			// Example: 4 mono and 3 stereo inputs give 4 + 6 = 10 channels.
			_InputCount = _InMonoCount + _InStereoCount * 2;
			_OutStereoCount = decimal.ToInt32(spinOutStereoCount.Value);
			_OutputCount = _OutMonoCount + _OutStereoCount * 2;

			N = _InputCount;
			M = _OutputCount;

			groupInputs.Text = "Input Channel Count：" + _InputCount.ToString();
			groupOutputs.Text = "Output Channel Count：" + _OutputCount.ToString();

			EnableOK();
		}

		private void SetSpinInStereoCountMax()
		{
			// Largest stereo count that still fits beside the current mono count, floored at zero.
			// Example: 5 mono inputs gives (32-5)/2 = 13 stereo pairs, 5+26 = 31 <= 32.
			int nCount = (C_MaxInputCount - _InMonoCount) / 2;
			// Fires only when mono alone exceeds the limit, since C# division truncates toward
			// zero: 33 mono gives -1/2 = 0, then -1, and the floor below makes it 0.
			if(_InMonoCount + nCount * 2 > C_MaxInputCount)
				nCount--;
			if(nCount < 0)
				nCount = 0;
			spinInStereoCount.Properties.MaxValue = nCount;
			// When no stereo pair fits, the value is forced to 0 so the stereo spin cannot keep a
			// number above its new maximum.
			if(nCount<=0)
				spinInStereoCount.Value = 0;
		}

		private void SetSpinOutStereoCountMax()
		{
			// Same rule with the 24-channel limit: 7 mono outputs leave (24-7)/2 = 8 pairs, and
			// 7+16 = 23.
			int nCount = (C_MaxOutputCount - _OutMonoCount) / 2;
			if(_OutMonoCount + nCount * 2 > C_MaxOutputCount)
				nCount--;
			if(nCount < 0)
				nCount = 0;
			spinOutStereoCount.Properties.MaxValue = nCount;
			if(nCount <= 0)
				spinOutStereoCount.Value = 0;
		}

		private void spinCount_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
		{
            // The cast needs sender to be a DevExpress SpinEdit; all four count spins are wired to
            // this handler.
            UtilUI.SpinMaxMinCycle((DevExpress.XtraEditors.SpinEdit)sender, e.IsSpinUp);
		}
		#endregion

		private void checkDelay_CheckedChanged(object sender, System.EventArgs e)
		{
			//控制延时

			if(FireByCode)
				return;
			
			EnableOK();
		}		

		/// <summary>
        /// 内码超出150后，延时关闭
		/// </summary>
		private void EnableDelay()
		{
			// The product N*M is the matrix size; above 150 delay is switched off and the check
			// box locked, so a large matrix is always saved without delay.
			if(N * M > 150)
				checkDelay.Checked = false;

			// Example: 12 by 12 gives 144 and leaves the box usable; 13 by 12 gives 156 and
			// disables it.
			checkDelay.Enabled = (N * M <= 150);
		}

		private void EnableOK()
		{
			//调控OK按钮

			EnableDelay();

			// A new block can be confirmed even when nothing was changed.
			if(IsInserting)
				btnOK.Enabled = true;
			else
			{
				int Para = DataMatrixStereo.MergePara(_InStereoCount, _OutStereoCount);
				// When editing, OK is enabled only if the channel counts, delay or stereo split
				// differ from what the block already has.
				btnOK.Enabled = ((N != Module.ModuleProto.nIn) ||
					            (M != Module.ModuleProto.nOut) ||
					            (checkDelay.Checked != Delay) ||
								(Para != Module.ModuleProto.nPara));
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			//确认

			if(_InputCount > C_MaxInputCount)
			{
				// Reports the pair count that fits beside the current mono count, using the same
				// halving as SetSpinInStereoCountMax.
				int nCount = (C_MaxInputCount - _InMonoCount) / 2;
				CMsgBox.MsgBoxErr("Input stereo channel count cannot more than " + nCount.ToString());
				spinInStereoCount.Select();
				return;
			}
			if(_OutputCount > C_MaxOutputCount)
			{
				int nCount = (C_MaxOutputCount - _OutMonoCount) / 2;
				CMsgBox.MsgBoxErr("Output stereo channel count cannot more than " + nCount.ToString());
				spinOutStereoCount.Select();
				return;
			}

			// Reassigned so N and M match the totals checked above before they are passed to the
			// type change.
			N = _InputCount;
			M = _OutputCount;

			// The stereo split is stored in the block parameter before the type change, and the
			// delay choice selects which stereo matrix type is applied.
			int nPara = DataMatrixStereo.MergePara(_InStereoCount, _OutStereoCount);
			Module.ModuleProto.nPara = nPara;

			if(checkDelay.Checked)
				Module.ChangeTypeAndInOutNum(EnumModuleType.Mixer_Matrix_wDelay_Stereo, N, M);
			else
				Module.ChangeTypeAndInOutNum(EnumModuleType.Mixer_Matrix_Stereo, N, M);
			// Setting DialogResult lets the caller tell a confirmed edit from Cancel, which only
			// closes.
			DialogResult = DialogResult.OK;
            Close();  
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			//取消

			Close();
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null here and the check
			// keeps Dispose from failing.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region 自动化布局生成代码

		#region 构建

		/// <summary>
		/// The spin values, minimums and maximums set here are replaced by Init; the event wiring
		/// here routes every count spin to spinCount_EditValueChanged and spinCount_Spin.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.spinInStereoCount = new ControlSpinEdit();
            this.spinInMonoCount = new ControlSpinEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.checkDelay = new DevExpress.XtraEditors.CheckEdit();
            this.groupInputs = new DevExpress.XtraEditors.GroupControl();
            this.groupOutputs = new DevExpress.XtraEditors.GroupControl();
            this.label3 = new System.Windows.Forms.Label();
            this.spinOutStereoCount = new ControlSpinEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.spinOutMonoCount = new ControlSpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInStereoCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInMonoCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupInputs)).BeginInit();
            this.groupInputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupOutputs)).BeginInit();
            this.groupOutputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinOutStereoCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOutMonoCount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Mono Count";
            // 
            // spinInStereoCount
            // 
            this.spinInStereoCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinInStereoCount.Location = new System.Drawing.Point(117, 50);
            this.spinInStereoCount.Name = "spinInStereoCount";
            this.spinInStereoCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinInStereoCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinInStereoCount.Properties.IsFloatValue = false;
            this.spinInStereoCount.Properties.Mask.EditMask = "d";
            this.spinInStereoCount.Properties.Mask.ShowPlaceHolders = false;
            this.spinInStereoCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinInStereoCount.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinInStereoCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinInStereoCount.Size = new System.Drawing.Size(72, 20);
            this.spinInStereoCount.TabIndex = 28;
            this.spinInStereoCount.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinCount_Spin);
            this.spinInStereoCount.EditValueChanged += new System.EventHandler(this.spinCount_EditValueChanged);
            // 
            // spinInMonoCount
            // 
            this.spinInMonoCount.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinInMonoCount.Location = new System.Drawing.Point(117, 23);
            this.spinInMonoCount.Name = "spinInMonoCount";
            this.spinInMonoCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinInMonoCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinInMonoCount.Properties.IsFloatValue = false;
            this.spinInMonoCount.Properties.Mask.EditMask = "d";
            this.spinInMonoCount.Properties.Mask.ShowPlaceHolders = false;
            this.spinInMonoCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinInMonoCount.Properties.MaxValue = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.spinInMonoCount.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinInMonoCount.Size = new System.Drawing.Size(72, 20);
            this.spinInMonoCount.TabIndex = 28;
            this.spinInMonoCount.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinCount_Spin);
            this.spinInMonoCount.EditValueChanged += new System.EventHandler(this.spinCount_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 30;
            this.label2.Text = "Stereo Count";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(139, 224);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(46, 224);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // checkDelay
            // 
            this.checkDelay.Location = new System.Drawing.Point(26, 194);
            this.checkDelay.Name = "checkDelay";
            this.checkDelay.Properties.Caption = "Enable Delay";
            this.checkDelay.Size = new System.Drawing.Size(100, 19);
            this.checkDelay.TabIndex = 30;
            this.checkDelay.CheckedChanged += new System.EventHandler(this.checkDelay_CheckedChanged);
            // 
            // groupInputs
            // 
            this.groupInputs.Controls.Add(this.label1);
            this.groupInputs.Controls.Add(this.spinInStereoCount);
            this.groupInputs.Controls.Add(this.label2);
            this.groupInputs.Controls.Add(this.spinInMonoCount);
            this.groupInputs.Location = new System.Drawing.Point(10, 8);
            this.groupInputs.Name = "groupInputs";
            this.groupInputs.Size = new System.Drawing.Size(221, 81);
            this.groupInputs.TabIndex = 32;
            this.groupInputs.Text = "Input Channel Count";
            // 
            // groupOutputs
            // 
            this.groupOutputs.Controls.Add(this.label3);
            this.groupOutputs.Controls.Add(this.spinOutStereoCount);
            this.groupOutputs.Controls.Add(this.label4);
            this.groupOutputs.Controls.Add(this.spinOutMonoCount);
            this.groupOutputs.Location = new System.Drawing.Point(9, 105);
            this.groupOutputs.Name = "groupOutputs";
            this.groupOutputs.Size = new System.Drawing.Size(222, 81);
            this.groupOutputs.TabIndex = 33;
            this.groupOutputs.Text = "Output Channel Count";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 30;
            this.label3.Text = "Mono Count";
            // 
            // spinOutStereoCount
            // 
            this.spinOutStereoCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinOutStereoCount.Location = new System.Drawing.Point(118, 54);
            this.spinOutStereoCount.Name = "spinOutStereoCount";
            this.spinOutStereoCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinOutStereoCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinOutStereoCount.Properties.IsFloatValue = false;
            this.spinOutStereoCount.Properties.Mask.EditMask = "d";
            this.spinOutStereoCount.Properties.Mask.ShowPlaceHolders = false;
            this.spinOutStereoCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinOutStereoCount.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinOutStereoCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinOutStereoCount.Size = new System.Drawing.Size(72, 20);
            this.spinOutStereoCount.TabIndex = 28;
            this.spinOutStereoCount.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinCount_Spin);
            this.spinOutStereoCount.EditValueChanged += new System.EventHandler(this.spinCount_EditValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 30;
            this.label4.Text = "Stereo Count";
            // 
            // spinOutMonoCount
            // 
            this.spinOutMonoCount.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinOutMonoCount.Location = new System.Drawing.Point(118, 27);
            this.spinOutMonoCount.Name = "spinOutMonoCount";
            this.spinOutMonoCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinOutMonoCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinOutMonoCount.Properties.IsFloatValue = false;
            this.spinOutMonoCount.Properties.Mask.EditMask = "d";
            this.spinOutMonoCount.Properties.Mask.ShowPlaceHolders = false;
            this.spinOutMonoCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinOutMonoCount.Properties.MaxValue = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.spinOutMonoCount.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinOutMonoCount.Size = new System.Drawing.Size(72, 20);
            this.spinOutMonoCount.TabIndex = 28;
            this.spinOutMonoCount.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinCount_Spin);
            this.spinOutMonoCount.EditValueChanged += new System.EventHandler(this.spinCount_EditValueChanged);
            // 
            // FormMatrixStereoPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(243, 259);
            this.Controls.Add(this.groupOutputs);
            this.Controls.Add(this.groupInputs);
            this.Controls.Add(this.checkDelay);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMatrixStereoPara";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Matrix Mixer (Stereo)";
            ((System.ComponentModel.ISupportInitialize)(this.spinInStereoCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInMonoCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupInputs)).EndInit();
            this.groupInputs.ResumeLayout(false);
            this.groupInputs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupOutputs)).EndInit();
            this.groupOutputs.ResumeLayout(false);
            this.groupOutputs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinOutStereoCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOutMonoCount.Properties)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
        
		#endregion

        
	}
}
