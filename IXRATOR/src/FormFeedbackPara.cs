using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;


#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// dialog to change Feedback ParaNum
    /// </summary>
    public class FormFeedbackPara : FormBasePara
    {
        /// <summary>
        /// This list runs parallel to the first six entries of items, so a combo index maps to its
        /// band count. "Custom" at index 6 has no entry here.
        /// </summary>
        List<int> countList = new List<int> { 1, 3, 5, 7, 10, 16 };
        const string sCustom = "Custom";
        string[] items =
        {
            "1 Band",
            "3 Bands",
            "5 Bands", 
            "7 Bands",
            "10 Bands",
            "16 Bands", 
            sCustom
        };

        public FormFeedbackPara(CModule module, bool inserting)
            : base(module, inserting)
        {
            // Start from the module's current band count.
            N = Module.ModuleProto.nPara;

            InitializeComponent();

            Init();
        }

        void Init()
        {
            // Suppresses the change handlers while the controls are set from code, so N and the OK
            // state are not recomputed mid-setup.
            FireByCode = true;

            comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboCount.Properties.Items.AddRange(items);
            // A count that is not in the preset list is shown as Custom, with the spin editor
            // enabled.
            if (countList.Contains(N))
            {
                comboCount.SelectedIndex = countList.IndexOf(N);
                spinCount.Enabled = false;
            }
            else
            {
                comboCount.Text = sCustom;
                spinCount.Enabled = true;
            }
            spinCount.Value = N;
            EnableOK();

            FireByCode = false;
        }

        private void comboCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            // Custom is checked by text before indexing countList, because its index is past the
            // end of that list.
            if (comboCount.Text == sCustom)
            {
                spinCount.Enabled = true;
            }
            else
            {
                N = countList[comboCount.SelectedIndex];
                spinCount.Enabled = false;
                spinCount.Value = N;
            }

            EnableOK();
        }

        private void spinCount_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            // The spin editor is limited to whole numbers from 1 to 16.
            N = Decimal.ToInt32(spinCount.Value);
            EnableOK();
        }

        /// <summary>
        /// A new module can always be confirmed. An existing one only when the count differs from
        /// its current value.
        /// </summary>
        void EnableOK()
        {
            if (IsInserting)
                btnOK.Enabled = true;
            else
                btnOK.Enabled = (N != Module.ModuleProto.nPara);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Module.ChangeParaNum(N);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Spinning past either limit wraps to the other end.
        /// </summary>
        private void spinCount_Spin(object sender, SpinEventArgs e)
        {
            ControlSpinEdit spin = sender as ControlSpinEdit;
            UtilUI.SpinMaxMinCycle(spin, e.IsSpinUp);
        }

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
            this.label1 = new System.Windows.Forms.Label();
            this.comboCount = new ControlComboBoxEdit();
            this.spinCount = new ControlSpinEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(161, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Band Count";
            // 
            // comboCount
            // 
            this.comboCount.Location = new System.Drawing.Point(9, 38);
            this.comboCount.Name = "comboCount";
            this.comboCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboCount.Properties.DropDownRows = 16;
            this.comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboCount.Size = new System.Drawing.Size(110, 20);
            this.comboCount.TabIndex = 29;
            this.comboCount.SelectedIndexChanged += new System.EventHandler(this.comboCount_SelectedIndexChanged);
            // 
            // spinCount
            // 
            this.spinCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinCount.Location = new System.Drawing.Point(230, 38);
            this.spinCount.Name = "spinCount";
            this.spinCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.spinCount.Properties.IsFloatValue = false;
            this.spinCount.Properties.Mask.EditMask = "d";
            this.spinCount.Properties.Mask.ShowPlaceHolders = false;
            this.spinCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinCount.Properties.MaxValue = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.spinCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinCount.Size = new System.Drawing.Size(51, 20);
            this.spinCount.TabIndex = 28;
            this.spinCount.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinCount_Spin);
            this.spinCount.EditValueChanged += new System.EventHandler(this.spinCount_EditValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(174, 111);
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
            this.btnOK.Location = new System.Drawing.Point(60, 111);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.comboCount);
            this.groupControl1.Controls.Add(this.spinCount);
            this.groupControl1.Location = new System.Drawing.Point(10, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(293, 80);
            this.groupControl1.TabIndex = 32;
            this.groupControl1.Text = "Frequency Band Count";
            // 
            // FormFeedbackPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 146);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFeedbackPara";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Feedback Suppressor";
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.Label label1;
        private ControlSpinEdit spinCount;
        private ControlComboBoxEdit comboCount;
        private DevExpress.XtraEditors.GroupControl groupControl1;
    }
}
