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
    /// The warning shown when a design or firmware version doesn't match: Msg is its text.
    /// </summary>
    public class FormMsgBoxDownload : XtraForm
    {
        private readonly LabelControl m_Label = new LabelControl();

        public FormMsgBoxDownload()
        {
            Text = "Warning";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 140);
            m_Label.Location = new Point(20, 20);
            m_Label.AutoSize = true;

            SimpleButton ok = new SimpleButton();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(330, 102);
            ok.Size = new Size(75, 25);

            Controls.Add(m_Label);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public string Msg
        {
            get { return m_Label.Text; }
            set { m_Label.Text = value; }
        }
    }
}
