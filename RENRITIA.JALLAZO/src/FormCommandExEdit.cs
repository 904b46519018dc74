using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Edits one command of an extended Command String block: its ID (the button text) and the
    /// string it sends, within the byte limits the block keeps.
    /// </summary>
    public class FormCommandExEdit : FormBasePara
    {
        private readonly DataCommandExtend m_Command;
        private readonly int m_Index;
        private readonly TextEdit txtId = new TextEdit();
        private readonly MemoEdit txtString = new MemoEdit();
        private readonly SimpleButton btnOK = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();

        public FormCommandExEdit(CModule module, int index) : base(module, false)
        {
            m_Command = (DataCommandExtend)module.CoreData;
            m_Index = index;
            Text = "Command " + (index + 1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 190);
            AddLabel("Command Id", 12);
            txtId.Location = new Point(110, 12);
            txtId.Size = new Size(238, 20);
            txtId.Text = m_Command.Command_ID[index];
            AddLabel("Command String", 40);
            txtString.Location = new Point(110, 40);
            txtString.Size = new Size(238, 100);
            txtString.Text = m_Command.Command_String[index];
            btnOK.Text = "OK";
            btnOK.Location = new Point(190, 155);
            btnOK.Size = new Size(75, 23);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(273, 155);
            btnCancel.Size = new Size(75, 23);
            Controls.AddRange(new Control[] { txtId, txtString, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void AddLabel(string text, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(12, y + 3);
            label.Size = new Size(95, 16);
            Controls.Add(label);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string id = txtId.Text, s = txtString.Text;
            if (id.Length == 0)
            {
                CMsgBox.MsgBoxErr("Command Id is empty!");
                return;
            }
            if (Encoding.UTF8.GetBytes(id).Length > DataCommandExtend.C_Max_Command_ID_UI)
            {
                CMsgBox.MsgBoxErr("Command Id is too long!");
                return;
            }
            if (Encoding.UTF8.GetBytes(s).Length > DataCommandExtend.C_Max_Command_String_UI)
            {
                CMsgBox.MsgBoxErr("Command String is too long!");
                return;
            }
            m_Command.SetCommandId(m_Index, id);
            m_Command.SetCommandString(m_Index, s);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
