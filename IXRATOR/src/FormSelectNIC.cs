using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Chooses the network card the network service uses: the default one, or one of the cards
    /// with an IPv4 address (SelectedNIC). OK with no card chosen keeps the default.
    /// </summary>
    public class FormSelectNIC : XtraForm
    {
        public bool UseDefaultNIC;
        public CNICRec SelectedNIC;

        private readonly CheckEdit m_Default = new CheckEdit();
        private readonly ListBox m_List = new ListBox();

        public FormSelectNIC(bool useDefaultNIC, string activeNICName)
        {
            Text = "Select Network Card";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 250);

            m_Default.Text = "Use the default network card";
            m_Default.Location = new Point(12, 12);
            m_Default.Width = 330;
            m_List.Location = new Point(12, 40);
            m_List.Size = new Size(336, 160);
            foreach (CNICRec nic in Util.GetNICs())
            {
                m_List.Items.Add(new NICItem(nic));
                if (nic.Name == activeNICName) m_List.SelectedIndex = m_List.Items.Count - 1;
            }
            m_Default.Checked = useDefaultNIC || m_List.SelectedIndex < 0;
            m_List.Enabled = !m_Default.Checked;
            m_Default.CheckedChanged += (s, e) => m_List.Enabled = !m_Default.Checked;

            SimpleButton ok = new SimpleButton();
            ok.Text = "OK";
            ok.Location = new Point(190, 214);
            ok.Size = new Size(75, 25);
            ok.Click += (s, e) =>
            {
                NICItem item = m_List.SelectedItem as NICItem;
                UseDefaultNIC = m_Default.Checked || item == null;
                SelectedNIC = UseDefaultNIC ? null : item.NIC;
                DialogResult = DialogResult.OK;
            };
            SimpleButton cancel = new SimpleButton();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(272, 214);
            cancel.Size = new Size(75, 25);
            Controls.AddRange(new Control[] { m_Default, m_List, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private class NICItem
        {
            public readonly CNICRec NIC;
            public NICItem(CNICRec nic) { NIC = nic; }
            public override string ToString() { return NIC.Name + "  (" + NIC.IP + ")"; }
        }
    }
}
