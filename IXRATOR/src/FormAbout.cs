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
    /// Help ▸ About: the program's name and version.
    /// </summary>
    public class FormAbout : XtraForm
    {
        public FormAbout()
        {
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 130);

            LabelControl label = new LabelControl();
            label.Text = Application.ProductName + "\r\n\r\nVersion " + AppSettings.VersionStr;
            label.Location = new Point(20, 20);
            label.AutoSize = true;

            SimpleButton ok = new SimpleButton();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(230, 92);
            ok.Size = new Size(75, 25);

            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = ok;
        }
    }
}
