using System;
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
    /// Edits one entry of a command string module (FormCommand's Edit button): its ID, the text
    /// shown on the send button, and the command string sent to the device. OK stores both
    /// through DataCommand, which sends them when connected.
    /// </summary>
    public class FormCommandEdit : XtraForm
    {
        private readonly CModule m_Module;
        private readonly DataCommand m_DataCommand;
        private readonly int m_Index;
        private readonly TextEdit textID = new TextEdit();
        private readonly TextEdit textCommand = new TextEdit();

        public FormCommandEdit(CModule module, int index)
        {
            m_Module = module;
            m_DataCommand = (DataCommand)module.CoreData;
            m_Index = index;

            Text = "Command " + (index + 1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);

            Label labelID = new Label { Text = "Command ID", Location = new Point(12, 15), AutoSize = true };
            Label labelCommand = new Label { Text = "Command String", Location = new Point(12, 45), AutoSize = true };
            textID.Location = new Point(110, 12);
            textID.Size = new Size(238, 20);
            textID.Text = m_DataCommand.Command_ID[index];
            textCommand.Location = new Point(110, 42);
            textCommand.Size = new Size(238, 20);
            textCommand.Text = m_DataCommand.Command_String[index];

            SimpleButton btnOK = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(190, 76), Size = new Size(75, 23) };
            SimpleButton btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 76), Size = new Size(75, 23) };
            btnOK.Click += btnOK_Click;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { labelID, textID, labelCommand, textCommand, btnOK, btnCancel });
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_DataCommand.SetCommandId(m_Index, textID.Text);
            m_DataCommand.SetCommandString(m_Index, textCommand.Text);
            m_Module.OnDocumentChanged();
        }
    }
}
