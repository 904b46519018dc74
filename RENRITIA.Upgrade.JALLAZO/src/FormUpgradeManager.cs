using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace RENRITIA.Upgrade.JALLAZO
{
    /// <summary>
    /// The firmware upgrade manager: lists the devices that answer the discovery broadcast and runs
    /// the DeviceManager actions on the focused row. Every message box of this library is owned by
    /// Instance.
    /// </summary>
    public class FormUpgradeManager : XtraForm
    {
        public static FormUpgradeManager Instance;

        /// <summary>
        /// Set while closing (or when the UDP port is taken); device list updates are then dropped.
        /// </summary>
        public bool IsExiting;

        public DeviceManager Manager;

        public GridControl gridDevice;
        private GridView viewDevice;
        private GridColumn colDeviceSN;
        private GridColumn colDeviceName;
        private GridColumn colIP;
        private GridColumn colStatus;
        private LabelControl labelDeviceType;
        private ComboBoxEdit comboDeviceType;
        private SimpleButton btnConnect;
        private SimpleButton btnDisconnect;
        private SimpleButton btnUpdateFirmware;
        private SimpleButton btnSetDeviceName;
        private SimpleButton btnSetFactoryInfo;
        private SimpleButton btnTest;
        private Timer timerBroadcast;
        private System.ComponentModel.IContainer components = null;

        public FormUpgradeManager()
        {
            InitializeComponent();
            Instance = this;
        }

        private void FormUpgradeManager_Load(object sender, EventArgs e)
        {
            Utils.Log.RunLogger();
            // A previous manager's close stopped every client; this one starts them again.
            CClient.Reset();
            comboDeviceType.SelectedIndex = 0;
        }

        /// <summary>
        /// One manager per device type: the type decides the ports, the firmware parts and the test.
        /// </summary>
        private void comboDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            StopManager();
            EnumDeviceType deviceType = (EnumDeviceType)comboDeviceType.SelectedItem;
            if (deviceType == EnumDeviceType.JALLAZO)
                Manager = new DeviceManagerJALLAZO(deviceType, gridDevice, this);
            else if (deviceType == EnumDeviceType.CPE8000)
                Manager = new DeviceManagerCPE8000(deviceType, gridDevice, this);
            else
                Manager = new DeviceManager(deviceType, gridDevice, this);

            if (Manager.Server.StartUdpServer())
            {
                Manager.Server.SendBroadcast();
                timerBroadcast.Start();
            }
        }

        private void StopManager()
        {
            timerBroadcast.Stop();
            if (Manager != null) Manager.Server.Stop();
            Manager = null;
        }

        /// <summary>
        /// Rows of devices that stop answering vanish 5 s after their last reply, so the broadcast
        /// repeats every second.
        /// </summary>
        private void timerBroadcast_Tick(object sender, EventArgs e)
        {
            Manager.Server.SendBroadcast();
        }

        private void FormUpgradeManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            IsExiting = true;
            timerBroadcast.Stop();
            CClient.gStop();
            if (Manager != null) Manager.Server.Stop();
        }

        private void btnConnect_Click(object sender, EventArgs e) { Manager.Connect(); }
        private void btnDisconnect_Click(object sender, EventArgs e) { Manager.Disconnect(); }
        private void btnUpdateFirmware_Click(object sender, EventArgs e) { Manager.UpdateFirmware(); }
        private void btnSetDeviceName_Click(object sender, EventArgs e) { Manager.SetDeviceName(); }
        private void btnSetFactoryInfo_Click(object sender, EventArgs e) { Manager.SetFactoryInfo(); }
        private void btnTest_Click(object sender, EventArgs e) { Manager.Test(); }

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
            this.components = new System.ComponentModel.Container();
            this.gridDevice = new DevExpress.XtraGrid.GridControl();
            this.viewDevice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDeviceSN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeviceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelDeviceType = new DevExpress.XtraEditors.LabelControl();
            this.comboDeviceType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnConnect = new DevExpress.XtraEditors.SimpleButton();
            this.btnDisconnect = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdateFirmware = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetDeviceName = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetFactoryInfo = new DevExpress.XtraEditors.SimpleButton();
            this.btnTest = new DevExpress.XtraEditors.SimpleButton();
            this.timerBroadcast = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDeviceType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.Location = new System.Drawing.Point(12, 15);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(70, 13);
            this.labelDeviceType.Text = "Device Type:";
            // 
            // comboDeviceType
            // 
            this.comboDeviceType.Location = new System.Drawing.Point(90, 12);
            this.comboDeviceType.Name = "comboDeviceType";
            this.comboDeviceType.Properties.Items.AddRange(new object[] {
            EnumDeviceType.JALLAZO,
            EnumDeviceType.CPE8000,
            EnumDeviceType.DM801});
            this.comboDeviceType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboDeviceType.Size = new System.Drawing.Size(150, 20);
            this.comboDeviceType.TabIndex = 0;
            this.comboDeviceType.SelectedIndexChanged += new System.EventHandler(this.comboDeviceType_SelectedIndexChanged);
            // 
            // gridDevice
            // 
            this.gridDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDevice.Location = new System.Drawing.Point(12, 40);
            this.gridDevice.MainView = this.viewDevice;
            this.gridDevice.Name = "gridDevice";
            this.gridDevice.Size = new System.Drawing.Size(660, 300);
            this.gridDevice.TabIndex = 1;
            this.gridDevice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDevice});
            // 
            // viewDevice
            // 
            this.viewDevice.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDeviceSN,
            this.colDeviceName,
            this.colIP,
            this.colStatus});
            this.viewDevice.GridControl = this.gridDevice;
            this.viewDevice.Name = "viewDevice";
            this.viewDevice.OptionsBehavior.Editable = false;
            this.viewDevice.OptionsView.ShowGroupPanel = false;
            // 
            // colDeviceSN
            // 
            this.colDeviceSN.Caption = "Device SN";
            this.colDeviceSN.FieldName = "DeviceSN";
            this.colDeviceSN.Name = "colDeviceSN";
            this.colDeviceSN.Visible = true;
            this.colDeviceSN.VisibleIndex = 0;
            this.colDeviceSN.Width = 160;
            // 
            // colDeviceName
            // 
            this.colDeviceName.Caption = "Device Name";
            this.colDeviceName.FieldName = "DeviceName";
            this.colDeviceName.Name = "colDeviceName";
            this.colDeviceName.Visible = true;
            this.colDeviceName.VisibleIndex = 1;
            this.colDeviceName.Width = 200;
            // 
            // colIP
            // 
            this.colIP.Caption = "IP";
            this.colIP.FieldName = "IP";
            this.colIP.Name = "colIP";
            this.colIP.Visible = true;
            this.colIP.VisibleIndex = 2;
            this.colIP.Width = 120;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 3;
            this.colStatus.Width = 160;
            // 
            // btnConnect
            // 
            this.btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConnect.Location = new System.Drawing.Point(12, 352);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(100, 30);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDisconnect.Location = new System.Drawing.Point(124, 352);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(100, 30);
            this.btnDisconnect.TabIndex = 3;
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnUpdateFirmware
            // 
            this.btnUpdateFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpdateFirmware.Location = new System.Drawing.Point(236, 352);
            this.btnUpdateFirmware.Name = "btnUpdateFirmware";
            this.btnUpdateFirmware.Size = new System.Drawing.Size(100, 30);
            this.btnUpdateFirmware.TabIndex = 4;
            this.btnUpdateFirmware.Text = "Upgrade Firmware";
            this.btnUpdateFirmware.Click += new System.EventHandler(this.btnUpdateFirmware_Click);
            // 
            // btnSetDeviceName
            // 
            this.btnSetDeviceName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetDeviceName.Location = new System.Drawing.Point(348, 352);
            this.btnSetDeviceName.Name = "btnSetDeviceName";
            this.btnSetDeviceName.Size = new System.Drawing.Size(100, 30);
            this.btnSetDeviceName.TabIndex = 5;
            this.btnSetDeviceName.Text = "Device Name";
            this.btnSetDeviceName.Click += new System.EventHandler(this.btnSetDeviceName_Click);
            // 
            // btnSetFactoryInfo
            // 
            this.btnSetFactoryInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetFactoryInfo.Location = new System.Drawing.Point(460, 352);
            this.btnSetFactoryInfo.Name = "btnSetFactoryInfo";
            this.btnSetFactoryInfo.Size = new System.Drawing.Size(100, 30);
            this.btnSetFactoryInfo.TabIndex = 6;
            this.btnSetFactoryInfo.Text = "Factory Info";
            this.btnSetFactoryInfo.Click += new System.EventHandler(this.btnSetFactoryInfo_Click);
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTest.Location = new System.Drawing.Point(572, 352);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(100, 30);
            this.btnTest.TabIndex = 7;
            this.btnTest.Text = "Test";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // timerBroadcast
            // 
            this.timerBroadcast.Interval = 1000;
            this.timerBroadcast.Tick += new System.EventHandler(this.timerBroadcast_Tick);
            // 
            // FormUpgradeManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 394);
            this.Controls.Add(this.labelDeviceType);
            this.Controls.Add(this.comboDeviceType);
            this.Controls.Add(this.gridDevice);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.btnUpdateFirmware);
            this.Controls.Add(this.btnSetDeviceName);
            this.Controls.Add(this.btnSetFactoryInfo);
            this.Controls.Add(this.btnTest);
            this.Name = "FormUpgradeManager";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Upgrade Manager";
            this.Load += new System.EventHandler(this.FormUpgradeManager_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUpgradeManager_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDeviceType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
