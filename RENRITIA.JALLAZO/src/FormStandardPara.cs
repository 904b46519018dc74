using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormStandardPara : FormBasePara
    {
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private Label label1;
        private Label label2;
        private ControlSpinEdit spinInCount;
        private ControlComboBoxEdit comboCount;
        private ControlSpinEdit spinOutCount;
        private GroupControl groupControl1;

        private string[] items = new string[] { "4x2", "4x4", "4x6", "4x8",
            "8x2", "8x4", "8x6", "8x8", "10x2", "10x4", "10x6",
            "12x2", "12x4", "12x6", "16x2", "16x4", "16x6", "16x16",
            "24x24", "32x24", "Custom" };

        private System.ComponentModel.IContainer components = null;

        public FormStandardPara(CModule module, bool inserting) : base(module, inserting)
        {
            N = Module.ModuleProto.nIn;
            M = Module.ModuleProto.nOut;

            InitializeComponent();

            Init();
        }

        private void Init()
        {
            // Suppresses the combo and spin handlers while the controls are filled, so setting
            // SelectedIndex and Value below does not rewrite N and M or recurse.
            FireByCode = true;

            // 设置comboCount
            comboCount.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboCount.Properties.Items.AddRange(items);
            // The lookup key is built as "{in}x{out}", so it only matches a preset whose text has
            // exactly that form; any other pair falls through to "Custom".
            int index = Array.IndexOf(items, N.ToString() + "x" + M.ToString());
            if (index >= 0)
            {
                comboCount.SelectedIndex = index;

                spinInCount.Enabled = false;
                spinOutCount.Enabled = false;
            }
            else
            {
                comboCount.Text = "Custom";

                spinInCount.Enabled = true;
                spinOutCount.Enabled = true;
            }

            // Set after choosing the preset so both paths show the module's current counts; the
            // spins clamp to their 2..32 and 1..24 ranges.
            spinInCount.Value = N;
            spinOutCount.Value = M;

            EnableOK();

            FireByCode = false;
        }

        private void comboCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores changes made by Init or by this handler setting the spins, which would
            // otherwise read values back mid-update.
            if (FireByCode) return;

            FireByCode = true;

            // "Custom" keeps the last N and M and only unlocks the spins; the counts change when
            // the user edits them.
            if (comboCount.Text == "Custom")
            {
                spinInCount.Enabled = true;
                spinOutCount.Enabled = true;
            }
            else
            {
                string str = items[comboCount.SelectedIndex];
                // Splits e.g. "16x6" into "16" and "6", giving N = 16 and M = 6.
                string[] subStr = str.Split(new Char[] { 'x' });

                N = Int32.Parse(subStr[0]);
                M = Int32.Parse(subStr[1]);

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

            // Both spins share this handler, so both values are re-read whatever control fired.
            N = Decimal.ToInt32(spinInCount.Value);
            M = Decimal.ToInt32(spinOutCount.Value);

            EnableOK();
        }

        private void EnableOK()
        {
            // A new module can accept its initial counts as they are; an existing one enables OK
            // only when a count differs from the module's current in/out numbers.
            if (IsInserting)
                btnOK.Enabled = true;
            else
                btnOK.Enabled = (N != Module.ModuleProto.nIn || M != Module.ModuleProto.nOut);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Module.ChangeInOutNum(N, M);

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void spinInCount_Spin(object sender, SpinEventArgs e)
        {
            // Both spin editors wrap at their limits through the same helper.
            UtilUI.SpinMaxMinCycle((SpinEdit)sender, e.IsSpinUp);
        }

        private void spinOutCount_Spin(object sender, SpinEventArgs e)
        {
            UtilUI.SpinMaxMinCycle((SpinEdit)sender, e.IsSpinUp);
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
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.spinOutCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(140, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Input Count";
            // 
            // spinOutCount
            // 
            this.spinOutCount.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinOutCount.Location = new System.Drawing.Point(221, 63);
            this.spinOutCount.Name = "spinOutCount";
            this.spinOutCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinOutCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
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
            this.comboCount.Location = new System.Drawing.Point(18, 33);
            this.comboCount.Name = "comboCount";
            this.comboCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboCount.Properties.DropDownRows = 20;
            this.comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboCount.Size = new System.Drawing.Size(110, 20);
            this.comboCount.TabIndex = 29;
            this.comboCount.SelectedIndexChanged += new System.EventHandler(this.comboCount_SelectedIndexChanged);
            // 
            // spinInCount
            // 
            this.spinInCount.EditValue = new decimal(new int[] { 2, 0, 0, 0 });
            this.spinInCount.Location = new System.Drawing.Point(221, 33);
            this.spinInCount.Name = "spinInCount";
            this.spinInCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinInCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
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
            this.label2.Location = new System.Drawing.Point(140, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 30;
            this.label2.Text = "Output Count";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(174, 127);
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
            this.btnOK.Location = new System.Drawing.Point(60, 127);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.spinOutCount);
            this.groupControl1.Controls.Add(this.comboCount);
            this.groupControl1.Controls.Add(this.spinInCount);
            this.groupControl1.Controls.Add(this.label2);
            this.groupControl1.Location = new System.Drawing.Point(10, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(293, 99);
            this.groupControl1.TabIndex = 32;
            this.groupControl1.Text = "Input/Output Channel Count";
            // 
            // FormStandardPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 160);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStandardPara";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Standard Mixer";
            ((System.ComponentModel.ISupportInitialize)(this.spinOutCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
