using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Parameters dialog of the shelving filters. 003's shelf (DataShelf) is one channel with
    /// one value per field, so there is no count to pick; the dialog chooses between the two
    /// types it serves, high shelf and low shelf. Changing the type keeps cutoff, gain and bypass.
    /// </summary>
    public class FormShelfPara : FormBasePara
    {
        private readonly RadioGroup radioType = new RadioGroup();
        private readonly SimpleButton btnOK = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();
        private readonly bool m_IsHighOrg;

        public FormShelfPara(CModule module, bool inserting)
            : base(module, inserting)
        {
            m_IsHighOrg = module.ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf;

            SuspendLayout();
            Text = "Shelf Filter";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            radioType.Location = new Point(12, 12);
            radioType.Size = new Size(182, 56);
            radioType.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "High Shelf"));
            radioType.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Low Shelf"));

            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(30, 80);
            btnOK.Size = new Size(66, 23);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(110, 80);
            btnCancel.Size = new Size(66, 23);

            Controls.AddRange(new Control[] { radioType, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(206, 115);
            ResumeLayout(false);

            FireByCode = true;
            radioType.SelectedIndex = m_IsHighOrg ? 0 : 1;
            FireByCode = false;
            radioType.SelectedIndexChanged += delegate { EnableOK(); };
            EnableOK();
        }

        private bool IsHigh
        {
            get { return radioType.SelectedIndex == 0; }
        }

        /// <summary>A new module can always be confirmed; an existing one once the type changed.</summary>
        private void EnableOK()
        {
            btnOK.Enabled = IsInserting || IsHigh != m_IsHighOrg;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (IsHigh != m_IsHighOrg)
            {
                Module.ChangeType(IsHigh ? EnumModuleType.Filter_HighShelf : EnumModuleType.Filter_LowShelf);
                ((DataShelf)Module.CoreData).IsHigh = IsHigh;
            }
            Close();
        }
    }
}
