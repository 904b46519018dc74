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
    /// A warning that does not block its owner: Show returns at once, OK closes it.
    /// </summary>
    public class FormMsgBoxModaless : XtraForm
    {
        private readonly LabelControl m_Label = new LabelControl();

        public FormMsgBoxModaless()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 130);
            m_Label.Location = new Point(20, 20);
            m_Label.AutoSize = true;

            SimpleButton ok = new SimpleButton();
            ok.Text = "OK";
            ok.Location = new Point(270, 92);
            ok.Size = new Size(75, 25);
            ok.Click += (s, e) => Close();

            Controls.Add(m_Label);
            Controls.Add(ok);
        }

        public void Show(IWin32Window owner, string text, string caption)
        {
            Text = caption;
            m_Label.Text = text;
            Show(owner);
        }
    }
}
