/*
 * Dialog that asks for a new name. OK stays disabled until the text differs from the starting
 * name, and the caller reads NewName after the dialog closes with OK.
 */
using System;
using System.Windows.Forms;

namespace RENRITIA.JALLAZO.Extends
{
    public partial class TFormRename : DevExpress.XtraEditors.XtraForm
    {
        string m_OldName = "";
        string m_NewName = "";

        public TFormRename()
        {
            InitializeComponent();
            this.btnOK.Enabled = false;
        }

        public TFormRename(string sFormTitle, string sCaption, string sOldName)
        {
            InitializeComponent();
            m_OldName = sOldName;
            this.Text = sFormTitle;
            this.lblCaption.Text = sCaption;
            this.textName.Text = sOldName;
            this.btnOK.Enabled = false;

            textName.Properties.MaxLength = 50;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Name不允许为空
            if (string.IsNullOrEmpty(textName.Text))
            {
                TMsgBox.MsgBoxErr(this.lblCaption.Text + " is empty.");
                // None keeps the dialog open so the user can correct the entry.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            m_NewName = textName.Text;
            // Entering the old name again reports Cancel, so callers only see OK for a real
            // change.
            if (m_OldName != m_NewName)
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            else
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        public string NewName { get { return m_NewName; } }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void textName_EditValueChanged(object sender, EventArgs e)
        {
            // With the parameterless constructor the old name is empty, so any non-empty text
            // enables OK.
            if (m_OldName == textName.Text)
                this.btnOK.Enabled = false;
            else
                this.btnOK.Enabled = true;
        }
    }
}
