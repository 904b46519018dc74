using DevExpress.XtraEditors;
using RENRITIA.DrawLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{ 
    public class FormAgcPara : FormBasePara
    {
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private CheckEdit checkSideChain;
        private IContainer components = null;

        public FormAgcPara(CModule module, bool inserting)
            : base(module, inserting)
        {
            // N starts as the block's current input count, so EnableOK can compare against it; it
            // must be set before Init reads it.
            N = Module.ModuleProto.nIn;
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Setting Checked raises CheckedChanged; FireByCode makes the handler skip it so N is
            // not overwritten during setup.
            FireByCode = true;

            checkSideChain.Checked = N > 1;

            EnableOK();
            FireByCode = false;
        }

        private void checkDirectOutput_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            // Side chain on means two inputs, off means one.
            N = checkSideChain.Checked ? 2 : 1;

            EnableOK();
        }

        private void EnableOK()
        {
            // A new block can always be confirmed; an existing one only once N differs from its
            // current input count.
            if (IsInserting)
                btnOK.Enabled = true;
            else
                btnOK.Enabled = N != Module.ModuleProto.nIn;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataAgc data = (DataAgc)Module.CoreData;
            // The flag is written before ChangeInNum so both reflect the same N.
            data.EnableSideChain = N>1;
            Module.ChangeInNum(N);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnCancel = new SimpleButton();
            btnOK = new SimpleButton();
            checkSideChain = new CheckEdit();
            ((ISupportInitialize)checkSideChain.Properties).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(133, 60);
            btnCancel.Margin = new Padding(3, 4, 3, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(77, 28);
            btnCancel.TabIndex = 29;
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Enabled = false;
            btnOK.Location = new Point(31, 60);
            btnOK.Margin = new Padding(3, 4, 3, 4);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(77, 28);
            btnOK.TabIndex = 28;
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // checkSideChain
            // 
            checkSideChain.Location = new Point(35, 15);
            checkSideChain.Margin = new Padding(3, 4, 3, 4);
            checkSideChain.Name = "checkSideChain";
            checkSideChain.Properties.Caption = "Enable Side Chain";
            checkSideChain.Size = new Size(175, 20);
            checkSideChain.TabIndex = 31;
            checkSideChain.CheckedChanged += new EventHandler(checkDirectOutput_CheckedChanged);
            // 
            // FormAgcPara
            // 
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(241, 105);
            Controls.Add(checkSideChain);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAgcPara";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "AGC";
            ((ISupportInitialize)checkSideChain.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
