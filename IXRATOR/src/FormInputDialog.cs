using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Base of the small device dialogs: captioned rows of editors, OK and Cancel. OK calls
    /// Apply, which sends what the dialog asks and returns true to close with OK.
    /// </summary>
    public class FormInputDialog : XtraForm
    {
        private int m_NextTop = 15;
        private readonly SimpleButton m_OK = new SimpleButton();
        private readonly SimpleButton m_Cancel = new SimpleButton();

        public FormInputDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 60);
            m_OK.Text = "OK";
            m_OK.Size = new Size(75, 25);
            m_OK.Click += (s, e) => { if (Apply()) DialogResult = DialogResult.OK; };
            m_Cancel.Text = "Cancel";
            m_Cancel.Size = new Size(75, 25);
            m_Cancel.DialogResult = DialogResult.Cancel;
            Controls.Add(m_OK);
            Controls.Add(m_Cancel);
            AcceptButton = m_OK;
            CancelButton = m_Cancel;
            PlaceButtons();
        }

        protected T AddRow<T>(string caption, T editor) where T : Control
        {
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.Location = new Point(12, m_NextTop + 3);
            editor.Location = new Point(130, m_NextTop);
            editor.Width = 215;
            // The row's label names the editor: a check box shows no caption of its own, a list takes a pick only.
            CheckEdit check = editor as CheckEdit;
            if (check != null) check.Properties.Caption = "";
            ComboBoxEdit list = editor as ComboBoxEdit;
            if (list != null) list.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            Controls.Add(label);
            Controls.Add(editor);
            m_NextTop += editor.Height + 10;
            PlaceButtons();
            return editor;
        }

        protected TextEdit AddPassword(string caption)
        {
            TextEdit edit = AddRow(caption, new TextEdit());
            edit.Properties.PasswordChar = '*';
            return edit;
        }

        private void PlaceButtons()
        {
            ClientSize = new Size(360, m_NextTop + 45);
            m_OK.Location = new Point(188, m_NextTop + 8);
            m_Cancel.Location = new Point(270, m_NextTop + 8);
        }

        protected virtual bool Apply()
        {
            return true;
        }

        /// <summary>Sends one command through FormSetProgress and says how it went.</summary>
        protected bool RunProgress(CClient client, EnumProgressCmd cmd, string text, params object[] args)
        {
            FormSetProgress fsp = new FormSetProgress();
            fsp.Client = client;
            fsp.ProgressCmd = cmd;
            fsp.Args = args;
            fsp.Text = text;
            fsp.ShowDialog(this);
            EnumProgressCmdResult result = fsp.Result;
            fsp.Dispose();
            if (result == EnumProgressCmdResult.Success)
                return true;
            CMsgBox.MsgBoxErr(text + " failed.");
            return false;
        }

        protected static bool Check(bool ok, string message)
        {
            if (!ok) CMsgBox.MsgBoxWarn(message, "Warning");
            return ok;
        }
    }
}
