using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RENRITIA.JALLAZO;

namespace RENRITIA.Upgrade.GALRELOR
{
    /// <summary>
    /// The upgrade manager of the designer's own device list: the devices FormMain's network
    /// service found, the firmware update of the focused one (FormUpdateFirmware) and, for a
    /// device waiting in its boot loader, the order to run its main program.
    /// </summary>
    public class FormUpgradeManager : XtraForm
    {
        public CUpgradeManager Manager = new CUpgradeManager();

        public GridControl gridDevice;
        private GridView viewDevice;
        private SimpleButton btnUpdateFirmware;
        private SimpleButton btnRun;
        private SimpleButton btnClose;

        public FormUpgradeManager()
        {
            InitializeComponent();
            gridDevice.DataSource = Manager.ListDevice;
        }

        private int SelectedIndex
        {
            get { return viewDevice.GetFocusedDataSourceRowIndex(); }
        }

        private void btnUpdateFirmware_Click(object sender, EventArgs e)
        {
            if (SelectedIndex < 0 || SelectedIndex >= Manager.ListDevice.Count) return;
            CClient client = NetService.ClientManager.GetInUseClientByID(Manager.ListDevice[SelectedIndex].DeviceID);
            if (client == null) return;
            using (FormUpdateFirmware frm = new FormUpdateFirmware())
            {
                frm.Client = client;
                UpgradeManager.Instance.m_FormUpdateFirmware = frm;
                frm.ShowDialog(this);
                UpgradeManager.Instance.m_FormUpdateFirmware = null;
            }
            gridDevice.RefreshDataSource();
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            Manager.Run(SelectedIndex);
        }

        private void InitializeComponent()
        {
            this.gridDevice = new GridControl();
            this.viewDevice = new GridView();
            this.btnUpdateFirmware = new SimpleButton();
            this.btnRun = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();

            this.gridDevice.MainView = this.viewDevice;
            this.gridDevice.Location = new System.Drawing.Point(12, 12);
            this.gridDevice.Size = new System.Drawing.Size(520, 260);
            this.gridDevice.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.viewDevice.GridControl = this.gridDevice;
            this.viewDevice.OptionsBehavior.Editable = false;
            string[] fields = { "DeviceID", "DeviceName", "IP", "Stage", "Status" };
            string[] captions = { "Device ID", "Name", "IP", "Stage", "Status" };
            for (int i = 0; i < fields.Length; i++)
            {
                GridColumn col = new GridColumn();
                col.FieldName = fields[i];
                col.Caption = captions[i];
                col.Visible = true;
                col.VisibleIndex = i;
                this.viewDevice.Columns.Add(col);
            }

            this.btnUpdateFirmware.Text = "Update Firmware...";
            this.btnUpdateFirmware.Location = new System.Drawing.Point(12, 284);
            this.btnUpdateFirmware.Size = new System.Drawing.Size(130, 26);
            this.btnUpdateFirmware.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnUpdateFirmware.Click += new EventHandler(this.btnUpdateFirmware_Click);

            this.btnRun.Text = "Run";
            this.btnRun.Location = new System.Drawing.Point(150, 284);
            this.btnRun.Size = new System.Drawing.Size(90, 26);
            this.btnRun.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnRun.Click += new EventHandler(this.btnRun_Click);

            this.btnClose.Text = "Close";
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(442, 284);
            this.btnClose.Size = new System.Drawing.Size(90, 26);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(544, 322);
            this.Controls.Add(this.gridDevice);
            this.Controls.Add(this.btnUpdateFirmware);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnClose);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Firmware Upgrade Manager";
            this.ResumeLayout(false);
        }
    }
}
