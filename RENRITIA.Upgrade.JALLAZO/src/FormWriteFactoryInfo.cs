using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RENRITIA.Utils;

namespace RENRITIA.Upgrade.JALLAZO
{
    /// <summary>
    /// Writes the factory serial number and MAC address (SET_FACTORY_INFO) to the device behind
    /// Client and closes once the device answers; status 1 is success.
    /// </summary>
    public class FormWriteFactoryInfo : XtraForm
    {
        public CClient Client;
        public DeviceManager Manager;

        private LabelControl labelSN;
        private TextEdit textSN;
        private LabelControl labelMAC;
        private TextEdit textMAC;
        private SimpleButton btnWrite;
        private SimpleButton btnCancel;
        private System.ComponentModel.IContainer components = null;

        public FormWriteFactoryInfo()
        {
            InitializeComponent();
        }

        private void FormWriteFactoryInfo_Load(object sender, EventArgs e)
        {
            textSN.Text = Client.DeviceSN;
            textMAC.Text = Client.DeviceInfo.DeviceMAC;
            Client.SetProgressCallback = new CDelegate.delegateV2IEnumProgressCmd(OnSetReply);
        }

        private void FormWriteFactoryInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            Client.SetProgressCallback = null;
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (Client.TcpNotConnected)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
                return;
            }
            byte[] mac;
            try
            {
                mac = Util.MacStrToBytes(textMAC.Text);
            }
            catch (Exception)
            {
                CMsgBox.MsgBoxErr("Invalid MAC address, e.g. 00-1A-2B-3C-4D-5E.");
                return;
            }
            btnWrite.Enabled = false;
            Client.SendSetFactoryInfo(textSN.Text, mac);
        }

        private void OnSetReply(int status, EnumProgressCmd progressCmd)
        {
            if (InvokeRequired)
            {
                Invoke(new CDelegate.delegateV2IEnumProgressCmd(OnSetReply), status, progressCmd);
                return;
            }
            if (progressCmd != EnumProgressCmd.SetFactoryInfo) return;
            btnWrite.Enabled = true;
            if (status != 1)
            {
                CMsgBox.MsgBoxErr("Failed to write factory info.");
                return;
            }
            Manager.UpdateDeviceStatus(Client.DeviceSN, "Factory info written");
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
            this.labelSN = new DevExpress.XtraEditors.LabelControl();
            this.textSN = new DevExpress.XtraEditors.TextEdit();
            this.labelMAC = new DevExpress.XtraEditors.LabelControl();
            this.textMAC = new DevExpress.XtraEditors.TextEdit();
            this.btnWrite = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textSN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMAC.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSN
            // 
            this.labelSN.Location = new System.Drawing.Point(12, 15);
            this.labelSN.Name = "labelSN";
            this.labelSN.Size = new System.Drawing.Size(70, 13);
            this.labelSN.Text = "Device SN:";
            // 
            // textSN
            // 
            this.textSN.Location = new System.Drawing.Point(90, 12);
            this.textSN.Name = "textSN";
            // 20 bytes on the wire.
            this.textSN.Properties.MaxLength = 20;
            this.textSN.Size = new System.Drawing.Size(220, 20);
            this.textSN.TabIndex = 0;
            // 
            // labelMAC
            // 
            this.labelMAC.Location = new System.Drawing.Point(12, 41);
            this.labelMAC.Name = "labelMAC";
            this.labelMAC.Size = new System.Drawing.Size(70, 13);
            this.labelMAC.Text = "MAC:";
            // 
            // textMAC
            // 
            this.textMAC.Location = new System.Drawing.Point(90, 38);
            this.textMAC.Name = "textMAC";
            this.textMAC.Properties.MaxLength = 17;
            this.textMAC.Size = new System.Drawing.Size(220, 20);
            this.textMAC.TabIndex = 1;
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(90, 74);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(93, 27);
            this.btnWrite.TabIndex = 2;
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(217, 74);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 27);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormWriteFactoryInfo
            // 
            this.AcceptButton = this.btnWrite;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 114);
            this.Controls.Add(this.labelSN);
            this.Controls.Add(this.textSN);
            this.Controls.Add(this.labelMAC);
            this.Controls.Add(this.textMAC);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWriteFactoryInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Write Factory Info";
            this.Load += new System.EventHandler(this.FormWriteFactoryInfo_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormWriteFactoryInfo_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.textSN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMAC.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
