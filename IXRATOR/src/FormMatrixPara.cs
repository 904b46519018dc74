using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using System.ComponentModel;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormMatrixPara : FormBasePara
    {
        string[] items ={"4x2","4x4", "4x6", "4x8", "8x2","8x4", "8x6", "8x8", "10x2", "10x4", "10x6", "12x2", "12x4", "12x6", "16x2", "16x4", "16x6",
                            "16x16","24x24","32x24","Custom"};

        bool Delay;

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.CheckEdit checkDelay;
        private ControlSpinEdit spinInCount;
        private ControlComboBoxEdit comboCount;
        private ControlSpinEdit spinOutCount;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.ComponentModel.IContainer components = null;

        public FormMatrixPara(CModule module, bool inserting)
            :base(module,inserting)
        {
            N = Module.ModuleProto.nIn;
            M = Module.ModuleProto.nOut;
            // The delay state comes from the module type, not a separate flag, and is kept to
            // detect whether the user changed it.
            Delay = Module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay;
            
            InitializeComponent();
            Init();
        }

        void Init()
        {
            FireByCode = true;
            comboCount.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboCount.Properties.Items.AddRange(items);
            // Sizes that match a preset select it and lock the spins; any other size falls back to
            // Custom with the spins editable.
            int n = Array.IndexOf(items, N.ToString() + "x" + M.ToString());
            if (n >= 0)
            {
                comboCount.SelectedIndex = n;
                spinInCount.Enabled = false;
                spinOutCount.Enabled = false;
            }
            else
            {
                comboCount.Text = "Custom";
                spinInCount.Enabled = true;
                spinOutCount.Enabled = true;
            }
            // The spins are loaded even for a preset so switching to Custom starts from the
            // current size.
            spinInCount.Value = N;
            spinOutCount.Value = M;
            checkDelay.Checked = Delay;
            EnableOK();
            FireByCode = false;
        }

        private void comboCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            // Set before writing the spins so spinCount_EditValueChanged does not re-read them
            // while they are being updated one at a time.
            FireByCode = true;

            if (comboCount.Text == "Custom")
            {
                spinInCount.Enabled = true;
                spinOutCount.Enabled = true;
            }
            else
            {
                // Parse the preset text "IxO" into N inputs and M outputs, e.g. "10x6" gives N =
                // 10, M = 6.
                string str = items[comboCount.SelectedIndex];
                string[] ss = str.Split('x');
                N = int.Parse(ss[0]);
                M = int.Parse(ss[1]);
                spinInCount.Enabled = false;
                spinOutCount.Enabled = false;

                spinInCount.Value = N;
                spinOutCount.Value = M;

            }
            EnableOK();
            FireByCode = false;
        }

        private void spinCount_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            // Read both spins on every change, not just the sender, so N and M always match what
            // is shown. Returns early while FireByCode is set, so values pushed in by Init or the
            // combo handler are not read back mid-update.
            N = Decimal.ToInt32(spinInCount.Value);
            M = Decimal.ToInt32(spinOutCount.Value);
            EnableOK();
        }

        private void checkDelay_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            EnableOK();
        }

        private void EnableDelay()
        {
            // Delay is allowed only up to 150 crosspoints: 12x12 = 144 keeps the box enabled,
            // 16x16 = 256 clears and disables it. Clearing it before disabling means a large size
            // can never be confirmed with delay.
            if (N * M > 150) checkDelay.Checked = false;
            checkDelay.Enabled = (N * M <= 150);
        }

        private void EnableOK()
        {
            EnableDelay();

            // When editing an existing block, OK stays off until the size or the delay choice
            // differs from the current module, so confirming always changes something.
            if (IsInserting) btnOK.Enabled = true;
            else btnOK.Enabled = !(N == Module.ModuleProto.nIn && M == Module.ModuleProto.nOut) || (checkDelay.Checked != Delay);
            
        }
       
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The delay checkbox decides which of the two matrix types the block becomes.
            if (checkDelay.Checked) Module.ChangeTypeAndInOutNum(EnumModuleType.Mixer_Matrix_wDelay, N, M);                
            else Module.ChangeTypeAndInOutNum(EnumModuleType.Mixer_Matrix, N, M);                
            Close();
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void spinInCount_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            UtilUI.SpinMaxMinCycle(sender as DevExpress.XtraEditors.SpinEdit, e.IsSpinUp);
        }

        private void spinOutCount_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            UtilUI.SpinMaxMinCycle(sender as DevExpress.XtraEditors.SpinEdit, e.IsSpinUp);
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
            this.label1 = new System.Windows.Forms.Label();
            this.spinOutCount = new ControlSpinEdit();
            this.comboCount = new ControlComboBoxEdit();
            this.spinInCount = new ControlSpinEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.checkDelay = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.spinOutCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(125, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Input Count";
            // 
            // spinOutCount
            // 
            this.spinOutCount.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinOutCount.Location = new System.Drawing.Point(205, 54);
            this.spinOutCount.Name = "spinOutCount";
            this.spinOutCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinOutCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinOutCount.Properties.IsFloatValue = false;
            this.spinOutCount.Properties.Mask.EditMask = "d";
            this.spinOutCount.Properties.Mask.ShowPlaceHolders = false;
            this.spinOutCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinOutCount.Properties.MaxValue = new decimal(new int[] { 24, 0, 0, 0 });
            this.spinOutCount.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinOutCount.Size = new System.Drawing.Size(51, 20);
            this.spinOutCount.TabIndex = 28;
            this.spinOutCount.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinOutCount_Spin);
            this.spinOutCount.EditValueChanged += new System.EventHandler(this.spinCount_EditValueChanged);
            // 
            // comboCount
            // 
            this.comboCount.Location = new System.Drawing.Point(10, 27);
            this.comboCount.Name = "comboCount";
            this.comboCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboCount.Properties.DropDownRows = 20;
            this.comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboCount.Size = new System.Drawing.Size(87, 20);
            this.comboCount.TabIndex = 29;
            this.comboCount.SelectedIndexChanged += new System.EventHandler(this.comboCount_SelectedIndexChanged);
            // 
            // spinInCount
            // 
            this.spinInCount.EditValue = new decimal(new int[] { 2, 0, 0, 0 });
            this.spinInCount.Location = new System.Drawing.Point(205, 27);
            this.spinInCount.Name = "spinInCount";
            this.spinInCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinInCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinInCount.Properties.IsFloatValue = false;
            this.spinInCount.Properties.Mask.EditMask = "d";
            this.spinInCount.Properties.Mask.ShowPlaceHolders = false;
            this.spinInCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinInCount.Properties.MaxValue = new decimal(new int[] { 32, 0, 0, 0 });
            this.spinInCount.Properties.MinValue = new decimal(new int[] { 2, 0, 0, 0 });
            this.spinInCount.Size = new System.Drawing.Size(51, 20);
            this.spinInCount.TabIndex = 28;
            this.spinInCount.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinInCount_Spin);
            this.spinInCount.EditValueChanged += new System.EventHandler(this.spinCount_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(125, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 30;
            this.label2.Text = "Output Count";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(168, 127);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(54, 127);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // checkDelay
            // 
            this.checkDelay.Location = new System.Drawing.Point(8, 95);
            this.checkDelay.Name = "checkDelay";
            this.checkDelay.Properties.Caption = "Enable Delay";
            this.checkDelay.Size = new System.Drawing.Size(100, 19);
            this.checkDelay.TabIndex = 30;
            this.checkDelay.CheckedChanged += new System.EventHandler(this.checkDelay_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.comboCount);
            this.groupControl1.Controls.Add(this.spinOutCount);
            this.groupControl1.Controls.Add(this.label2);
            this.groupControl1.Controls.Add(this.spinInCount);
            this.groupControl1.Location = new System.Drawing.Point(10, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(266, 81);
            this.groupControl1.TabIndex = 32;
            this.groupControl1.Text = "Input/Output Channel Count";
            // 
            // FormMatrixPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 160);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.checkDelay);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMatrixPara";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Matrix Mixer";
            ((System.ComponentModel.ISupportInitialize)(this.spinOutCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
