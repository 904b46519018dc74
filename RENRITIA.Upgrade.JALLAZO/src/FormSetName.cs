using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RENRITIA.Upgrade.JALLAZO
{
    /// <summary>
    /// Sends a new name to the device behind Client (SET_DEVICE_NAME_DESC) and closes once the
    /// device answers; status 1 is success, and the grid row then shows the new name.
    /// </summary>
    public class FormSetName : XtraForm
    {
        public CClient Client;

        private LabelControl labelName;
        private TextEdit textName;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private System.ComponentModel.IContainer components = null;

        public FormSetName()
        {
            InitializeComponent();
        }

        private void FormSetName_Load(object sender, EventArgs e)
        {
            textName.Text = Client.DeviceName;
            Client.SetProgressCallback = new CDelegate.delegateV2IEnumProgressCmd(OnSetReply);
        }

        private void FormSetName_FormClosing(object sender, FormClosingEventArgs e)
        {
            Client.SetProgressCallback = null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Client.TcpNotConnected)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
                return;
            }
            btnOK.Enabled = false;
            Client.SendSetName(textName.Text);
        }

        private void OnSetReply(int status, EnumProgressCmd progressCmd)
        {
            if (InvokeRequired)
            {
                Invoke(new CDelegate.delegateV2IEnumProgressCmd(OnSetReply), status, progressCmd);
                return;
            }
            if (progressCmd != EnumProgressCmd.SetDeviceName) return;
            btnOK.Enabled = true;
            if (status != 1)
            {
                CMsgBox.MsgBoxErr("Failed to set device name.");
                return;
            }
            Client.Server.Manager.UpdateDeviceName(Client.DeviceSN, textName.Text);
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.textName = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(70, 13);
            this.labelName.Text = "Device Name:";
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(90, 12);
            this.textName.Name = "textName";
            // 120 bytes on the wire: 40 characters fit in UTF-8 whatever they are.
            this.textName.Properties.MaxLength = 40;
            this.textName.Size = new System.Drawing.Size(220, 20);
            this.textName.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(90, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 27);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(217, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormSetName
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 88);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetName";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Device Name";
            this.Load += new System.EventHandler(this.FormSetName_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSetName_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.textName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
