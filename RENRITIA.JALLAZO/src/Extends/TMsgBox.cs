using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// Message and name prompts of the on-device file and playlist editors.
    /// </summary>
    public static class TMsgBox
    {
        public static void MsgBoxErr(string text)
        {
            XtraMessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Asks for a name in TFormRename; true, with the name, when the user confirmed a changed
        /// name.
        /// </summary>
        public static bool GetNameModal(string title, string caption, string oldName, ref string newName)
        {
            using (TFormRename form = new TFormRename(title, caption, oldName))
            {
                if (form.ShowDialog() != DialogResult.OK) return false;
                newName = form.NewName;
                return true;
            }
        }
    }
}
