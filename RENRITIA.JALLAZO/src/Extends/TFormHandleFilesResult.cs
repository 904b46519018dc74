using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RENRITIA.JALLAZO.Extends
{
    /// <summary>
    /// Lists the files a file job failed on, each with its error; Retry (OK) sends them again.
    /// Local files (a push) are shown with their full path, device files by name.
    /// </summary>
    public class TFormHandleFilesResult : XtraForm
    {
        private ListView listFiles;
        private SimpleButton btnRetry;
        private SimpleButton btnClose;

        public TFormHandleFilesResult(TMpdFileList oFiles, string sTitle, bool bLocalFiles)
        {
            InitializeComponent();
            Text = sTitle;
            foreach (TMpdFile file in oFiles)
            {
                ListViewItem item = new ListViewItem(bLocalFiles ? file.FullFileName : file.FileTitle);
                item.SubItems.Add(file.ErrorMsg);
                listFiles.Items.Add(item);
            }
        }

        private void InitializeComponent()
        {
            this.listFiles = new ListView();
            this.btnRetry = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            this.listFiles.Location = new Point(12, 12);
            this.listFiles.Size = new Size(460, 200);
            this.listFiles.View = View.Details;
            this.listFiles.FullRowSelect = true;
            this.listFiles.Columns.Add("File", 300);
            this.listFiles.Columns.Add("Error", 150);
            this.btnRetry.DialogResult = DialogResult.OK;
            this.btnRetry.Location = new Point(316, 224);
            this.btnRetry.Size = new Size(75, 23);
            this.btnRetry.Text = "Retry";
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(397, 224);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";
            this.AcceptButton = this.btnRetry;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(484, 259);
            this.Controls.Add(this.listFiles);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
