using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Asks the name and description of a new preset; the ID is shown, not edited. OK needs a
    /// name.
    /// </summary>
    public class FormNewPreset : XtraForm
    {
        private readonly TextEdit m_ID = new TextEdit();
        private readonly TextEdit m_Name = new TextEdit();
        private readonly MemoEdit m_Description = new MemoEdit();

        public FormNewPreset() : this("New Preset")
        {
        }

        protected FormNewPreset(string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 220);

            AddRow("ID:", m_ID, 15, 20);
            AddRow("Name:", m_Name, 45, 20);
            AddRow("Description:", m_Description, 75, 90);
            m_ID.Properties.ReadOnly = true;

            SimpleButton ok = new SimpleButton();
            ok.Text = "OK";
            ok.Location = new Point(190, 182);
            ok.Size = new Size(75, 25);
            ok.Click += (s, e) =>
            {
                if (PresetName.Trim().Length == 0)
                {
                    XtraMessageBox.Show(this, "Please input the preset name.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult = DialogResult.OK;
            };
            SimpleButton cancel = new SimpleButton();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(272, 182);
            cancel.Size = new Size(75, 25);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void AddRow(string caption, Control editor, int top, int height)
        {
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.Location = new Point(12, top + 3);
            editor.Location = new Point(95, top);
            editor.Size = new Size(252, height);
            Controls.Add(label);
            Controls.Add(editor);
        }

        public string PresetID
        {
            get { return m_ID.Text; }
            set { m_ID.Text = value; }
        }

        public string PresetName
        {
            get { return m_Name.Text ?? ""; }
            set { m_Name.Text = value; }
        }

        public string PresetDescription
        {
            get { return m_Description.Text ?? ""; }
            set { m_Description.Text = value; }
        }
    }
}
