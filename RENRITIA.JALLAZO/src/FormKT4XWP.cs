using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Control dialog of the four-channel KonneKT unit: the unit part of FormKT22XWP plus, per
    /// channel, its name, gain, phantom power and the status the unit reports.
    /// </summary>
    public class FormKT4XWP : FormKT22XWP
    {
        private DataKonneKT_4XWP data4X;
        private ControlTextEdit[] txtName;
        private ControlSpinEdit[] spinGain;
        private CheckEdit[] checkPhantom;
        private Label[] lblStatus;

        public FormKT4XWP(CModule module) : base(module)
        {
            data4X = (DataKonneKT_4XWP)Module.CoreData;
            AddChannels(data4X.N_Channel);
        }

        public override void UpdateUIFromCoreData()
        {
            base.UpdateUIFromCoreData();
            if (txtName == null) return;
            FireByCode = true;
            for (int i = 0; i < txtName.Length; i++)
            {
                txtName[i].Text = data4X.ChannelName[i];
                spinGain[i].Value = data4X.Gain[i];
                checkPhantom[i].Checked = data4X.Phantom[i];
                lblStatus[i].Text = data4X.ChannelStatus[i];
            }
            FireByCode = false;
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            base.UpdateUIForPrivilegeImpl(readOnly);
            if (txtName == null) return;
            for (int i = 0; i < txtName.Length; i++)
            {
                txtName[i].Enabled = !readOnly;
                spinGain[i].Enabled = !readOnly;
                checkPhantom[i].Enabled = !readOnly;
            }
        }

        private void channel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = (int)((Control)sender).Tag;
            data4X.ChannelName[i] = txtName[i].Text;
            data4X.Gain[i] = spinGain[i].Value;
            data4X.Phantom[i] = checkPhantom[i].Checked;
        }

        private void AddChannels(int n)
        {
            SuspendLayout();
            GroupControl group = new GroupControl();
            group.Text = "Channels";
            group.Location = new Point(12, groupUnit.Bottom + 8);
            group.Size = new Size(groupUnit.Width, 30 + 26 * n);
            txtName = new ControlTextEdit[n];
            spinGain = new ControlSpinEdit[n];
            checkPhantom = new CheckEdit[n];
            lblStatus = new Label[n];
            for (int i = 0; i < n; i++)
            {
                int y = 26 + 26 * i;
                txtName[i] = new ControlTextEdit();
                txtName[i].Location = new Point(8, y);
                txtName[i].Size = new Size(80, 20);
                txtName[i].Tag = i;
                txtName[i].EditValueChanged += new EventHandler(this.channel_EditValueChanged);
                spinGain[i] = new ControlSpinEdit();
                spinGain[i].Location = new Point(94, y);
                spinGain[i].Size = new Size(60, 20);
                spinGain[i].Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
                spinGain[i].Properties.MinValue = -100;
                spinGain[i].Properties.MaxValue = 60;
                spinGain[i].Tag = i;
                spinGain[i].EditValueChanged += new EventHandler(this.channel_EditValueChanged);
                checkPhantom[i] = new CheckEdit();
                checkPhantom[i].Location = new Point(160, y);
                checkPhantom[i].Size = new Size(50, 19);
                checkPhantom[i].Properties.Caption = "48V";
                checkPhantom[i].Tag = i;
                checkPhantom[i].CheckedChanged += new EventHandler(this.channel_EditValueChanged);
                lblStatus[i] = new Label();
                lblStatus[i].Location = new Point(214, y + 3);
                lblStatus[i].Size = new Size(60, 16);
                group.Controls.Add(txtName[i]);
                group.Controls.Add(spinGain[i]);
                group.Controls.Add(checkPhantom[i]);
                group.Controls.Add(lblStatus[i]);
            }
            Controls.Add(group);
            ClientSize = new Size(ClientSize.Width, group.Bottom + 12);
            ResumeLayout(false);
        }
    }
}
