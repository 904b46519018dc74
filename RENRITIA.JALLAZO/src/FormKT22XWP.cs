using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Control dialog of a KonneKT external I/O unit: what the unit reports (ID, name, IP, MAC,
    /// firmware), the identify switch and a refresh request. The four-channel unit adds its
    /// channels (FormKT4XWP).
    /// </summary>
    public class FormKT22XWP : FormBaseCtrlDlg
    {
        private DataKonneKT dataKonneKT;
        private Label lblInfo;
        private CheckEdit checkIdentify;
        private SimpleButton btnRefresh;
        protected GroupControl groupUnit;

        public FormKT22XWP(CModule module) : base(module)
        {
            dataKonneKT = (DataKonneKT)Module.CoreData;
            InitializeComponent();
            Text = Module.InstanceTag;
        }

        private void FormKT_Load(object sender, EventArgs e)
        {
            UpdateUIFromCoreData();
            UpdateUIForPrivilege();
        }

        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            DataKonneKT d = dataKonneKT;
            lblInfo.Text = "ID: " + d.ID + "\nName: " + d.Name + "\nIP: " + Util.IntToStrIP(d.IpAddress)
                + "\nMAC: " + d.MacAddress + "\nFirmware: " + d.FirmwareVersion;
            checkIdentify.Checked = d.Identify;
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            UpdateUIFromCoreData();
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            checkIdentify.Enabled = !readOnly;
            btnRefresh.Enabled = !readOnly;
        }

        private void checkIdentify_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            dataKonneKT.Identify = checkIdentify.Checked;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            dataKonneKT.Refresh = true;
        }

        private void InitializeComponent()
        {
            this.groupUnit = new GroupControl();
            this.lblInfo = new Label();
            this.checkIdentify = new CheckEdit();
            this.btnRefresh = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupUnit)).BeginInit();
            this.groupUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkIdentify.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new Point(10, 26);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(260, 70);
            // 
            // checkIdentify
            // 
            this.checkIdentify.Location = new Point(10, 100);
            this.checkIdentify.Name = "checkIdentify";
            this.checkIdentify.Properties.Caption = "Identify";
            this.checkIdentify.Size = new Size(100, 19);
            this.checkIdentify.CheckedChanged += new EventHandler(this.checkIdentify_CheckedChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new Point(190, 98);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(75, 23);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // groupUnit
            // 
            this.groupUnit.Controls.Add(this.lblInfo);
            this.groupUnit.Controls.Add(this.checkIdentify);
            this.groupUnit.Controls.Add(this.btnRefresh);
            this.groupUnit.Location = new Point(12, 12);
            this.groupUnit.Name = "groupUnit";
            this.groupUnit.Size = new Size(280, 130);
            this.groupUnit.Text = "Unit";
            // 
            // FormKT22XWP
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(304, 154);
            this.Controls.Add(this.groupUnit);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.FormKT_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkIdentify.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupUnit)).EndInit();
            this.groupUnit.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
