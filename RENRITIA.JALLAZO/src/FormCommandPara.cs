#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;

    /// <summary>
    /// Dialog that sets how many command strings a command holds, either from the preset list or a
    /// custom count, and applies it through the module.
    /// </summary>
    public class FormCommandPara : FormBasePara
    {
        private DataCommand m_DataCommand;
        private System.ComponentModel.IContainer components = null;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private ControlComboBoxEdit comboN;
        private GroupControl groupControl2;
        private Label label2;
        private ControlSpinEdit spinN;

        public FormCommandPara(CModule module, bool inserting) : base(module, inserting)
        {
            this.m_DataCommand = (DataCommand) module.CoreData;
            this.InitializeComponent();
            this.Init();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int supressing = this.GetNewN();
            // When inserting, the view can refuse another command string; the dialog then stays
            // open with nothing applied.
            if (base.IsInserting && !base.Module.View.CanAddCommandString(null))
            {
                return;
            }
            // The count is read before the insert check, but it is applied only after that check
            // passes.
            base.Module.ChangeTopNum(supressing);
            this.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void comboN_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!base.FireByCode)
            {
                // Only the "Custom" entry enables the spin editor, and GetNewN reads from
                // whichever control is enabled.
                if (this.comboN.Text == "Custom")
                {
                    this.spinN.Enabled = true;
                }
                else
                {
                    this.spinN.Enabled = false;
                }
                this.EnableOK();
            }
        }

        private void comboSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!base.FireByCode)
            {
                this.EnableOK();
            }
        }

        private void comboVolume_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!base.FireByCode)
            {
                this.EnableOK();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void EnableOK()
        {
            if (base.IsInserting)
            {
                this.btnOK.Enabled = true;
            }
            else
            {
                this.btnOK.Enabled = true;
                bool flag = false;
                // When editing, OK is enabled only if the chosen count differs from the current N.
                flag = this.m_DataCommand.N != this.GetNewN();
                this.btnOK.Enabled = flag;
            }
        }
        private int GetNewN()
        {
            int key;
            if (this.spinN.Enabled)
            {
                key = (int) this.spinN.Value;
            }
            else
            {
                // Maps the preset's display text back to its key in the field's fill items.
                key = this.m_DataCommand.Fd_N.ComboBoxFillItems.GetKey(this.comboN.Text);
            }
            return key;
        }

        private void InitializeComponent()
        {
            this.groupControl2 = new GroupControl();
            this.comboN = new ControlComboBoxEdit();
            this.label2 = new Label();
            this.spinN = new ControlSpinEdit();
            this.btnCancel = new SimpleButton();
            this.btnOK = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize) this.groupControl2).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.comboN.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.spinN.Properties).BeginInit();
            base.SuspendLayout();
            this.groupControl2.Controls.Add(this.comboN);
            this.groupControl2.Controls.Add(this.label2);
            this.groupControl2.Controls.Add(this.spinN);
            this.groupControl2.Location = new System.Drawing.Point(12, 12);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new Size(310, 0x47);
            this.groupControl2.TabIndex = 0x24;
            this.groupControl2.Text = "Command String Count";
            this.comboN.Location = new System.Drawing.Point(14, 0x24);
            this.comboN.Name = "comboN";
            this.comboN.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.comboN.Properties.DropDownRows = 0x10;
            this.comboN.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboN.Size = new Size(0x81, 20);
            this.comboN.TabIndex = 0x1d;
            this.comboN.SelectedIndexChanged += new EventHandler(this.comboN_SelectedIndexChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0xb7, 0x27);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x24, 13);
            this.label2.TabIndex = 0x19;
            this.label2.Text = "Count";
            this.spinN.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinN.Location = new System.Drawing.Point(0xeb, 0x25);
            this.spinN.Name = "spinN";
            this.spinN.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinN.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
            this.spinN.Properties.IsFloatValue = false;
            this.spinN.Properties.Mask.BeepOnError = true;
            this.spinN.Properties.Mask.EditMask = "N00";
            this.spinN.Properties.Mask.MaskType = MaskType.None;
            this.spinN.Properties.Mask.ShowPlaceHolders = false;
            this.spinN.Properties.MaxValue = new decimal(new int[] { 0x10, 0, 0, 0 });
            this.spinN.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinN.Size = new Size(0x36, 20);
            this.spinN.TabIndex = 0x15;
            this.spinN.EditValueChanged += new EventHandler(this.spinN_EditValueChanged);
            this.btnCancel.Location = new System.Drawing.Point(0xba, 0x60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x42, 0x17);
            this.btnCancel.TabIndex = 0x1d;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(0x4c, 0x60);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x42, 0x17);
            this.btnOK.TabIndex = 0x1c;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x152, 0x7f);
            base.Controls.Add(this.groupControl2);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormCommandPara";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Command String Initialization";
            ((System.ComponentModel.ISupportInitialize) this.groupControl2).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) this.comboN.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.spinN.Properties).EndInit();
            base.ResumeLayout(false);
        }
        private void Init()
        {
            base.FireByCode = true;
            CFieldHelper.gFillXtraComBox(this.comboN, this.m_DataCommand.Fd_N, 0);
            if (base.IsInserting)
            {
                this.spinN.Value = 1M;
                this.spinN.Enabled = false;
            }
            else
            {
                this.comboN.SelectedIndex = this.m_DataCommand.Fd_N.ComboBoxFillItems.GetComboBoxListIndex(this.m_DataCommand.N);
                this.spinN.Value = this.m_DataCommand.N;
                // A count that is not a preset key is shown by selecting the entry with key 0x63
                // and enabling the spin editor with that count.
                if (this.m_DataCommand.Fd_N.ComboBoxFillItems.ContainsKey(this.m_DataCommand.N))
                {
                    this.spinN.Enabled = false;
                }
                else
                {
                    this.comboN.SelectedIndex = this.m_DataCommand.Fd_N.ComboBoxFillItems.GetComboBoxListIndex(0x63);
                    this.spinN.Enabled = true;
                }
            }
            // The spin range comes from the field limits and replaces the 1 to 16 range set in
            // InitializeComponent. It is applied after the value has already been set above.
            this.spinN.Properties.MinValue = this.m_DataCommand.Fd_N.MinLtd.NumericValue;
            this.spinN.Properties.MaxValue = this.m_DataCommand.Fd_N.MaxLtd.NumericValue;
            this.EnableOK();
            base.FireByCode = false;
        }

        private void spinN_EditValueChanged(object sender, EventArgs e)
        {
            if (!base.FireByCode)
            {
                this.EnableOK();
            }
        }
    }
}
