using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Edits one expected response of an extended Command String block: the command it answers
    /// (or none), the text the device must receive, and the logic output it then sets (or none).
    /// </summary>
    public class FormCommandExReponseEdit : FormBasePara
    {
        private readonly DataCommandExtend m_Command;
        private readonly int m_Index;
        private readonly ComboBoxEdit comboCommand = new ComboBoxEdit();
        private readonly TextEdit txtResponse = new TextEdit();
        private readonly ComboBoxEdit comboLogicOut = new ComboBoxEdit();
        private readonly SimpleButton btnOK = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();

        public FormCommandExReponseEdit(CModule module, int index) : base(module, false)
        {
            m_Command = (DataCommandExtend)module.CoreData;
            m_Index = index;
            Text = "Expected Response " + (index + 1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 135);

            // Item 0 is "None" (-1); item k is command k - 1, and likewise for the logic outputs.
            comboCommand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboCommand.Properties.Items.Add("None");
            for (int i = 0; i < m_Command.N; i++) comboCommand.Properties.Items.Add(m_Command.Command_ID[i]);
            comboLogicOut.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboLogicOut.Properties.Items.Add("None");
            for (int i = 0; i < m_Command.LogicOutCount; i++) comboLogicOut.Properties.Items.Add("Logic Out " + (i + 1));

            sbyte cmdId = m_Command.ExpectedCmdId[index];
            sbyte port = m_Command.ExpectedLogicOutPortIndex[index];
            comboCommand.SelectedIndex = cmdId >= 0 && cmdId < m_Command.N ? cmdId + 1 : 0;
            comboLogicOut.SelectedIndex = port >= 0 && port < m_Command.LogicOutCount ? port + 1 : 0;
            txtResponse.Text = m_Command.ExpectedResponseString[index];

            AddRow("Command", comboCommand, 12);
            AddRow("Response", txtResponse, 40);
            AddRow("Logic Output", comboLogicOut, 68);
            btnOK.Text = "OK";
            btnOK.Location = new Point(190, 100);
            btnOK.Size = new Size(75, 23);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(273, 100);
            btnCancel.Size = new Size(75, 23);
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void AddRow(string text, Control editor, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(12, y + 3);
            label.Size = new Size(95, 16);
            editor.Location = new Point(110, y);
            editor.Size = new Size(238, 20);
            Controls.Add(label);
            Controls.Add(editor);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            BindingList<DataCommandExtend.TExpectedResponse> list = m_Command.GetExpectedResponses();
            if (m_Index >= 0 && m_Index < list.Count)
            {
                DataCommandExtend.TExpectedResponse item = list[m_Index];
                item.ExpectedCmdId = (sbyte)(comboCommand.SelectedIndex - 1);
                item.ExpectedResponseString = txtResponse.Text;
                item.ExpectedLogicOutPortIndex = (sbyte)(comboLogicOut.SelectedIndex - 1);
                m_Command.SetExpectedResponses(list);
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
