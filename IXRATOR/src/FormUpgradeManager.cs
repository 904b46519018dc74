using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace IXRATOR
{
    /// <summary>
    /// Firmware Upgrade Manager: the devices the network service sees (FormMain.ListDevice).
    /// Upgrade opens FormUpdateFirmware on the selected device; Run sends a device waiting in
    /// its boot loader into its main program. While this window is open, booting devices are
    /// told to wait (CUdpServer checks FormMain.m_FormUpgradeManager).
    /// </summary>
    public class FormUpgradeManager : XtraForm
    {
        public GridControl gridDevice = new GridControl();
        private readonly GridView gridDeviceView = new GridView();

        public FormUpgradeManager()
        {
            Text = "Firmware Upgrade Manager";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(560, 320);

            gridDevice.MainView = gridDeviceView;
            gridDevice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridDeviceView });
            gridDeviceView.GridControl = gridDevice;
            gridDeviceView.OptionsBehavior.Editable = false;
            int index = 0;
            foreach (string[] c in new string[][] { new[] { "DeviceID", "Device ID" }, new[] { "DeviceName", "Name" }, new[] { "IP", "IP" }, new[] { "Stage", "Stage" }, new[] { "Status", "Status" } })
            {
                GridColumn column = new GridColumn();
                column.FieldName = c[0];
                column.Caption = c[1];
                column.Visible = true;
                column.VisibleIndex = index++;
                gridDeviceView.Columns.Add(column);
            }
            gridDevice.Location = new Point(8, 8);
            gridDevice.Size = new Size(544, 266);
            gridDevice.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridDevice.DataSource = FormMain.Instance.ListDevice;
            Controls.Add(gridDevice);

            AddButton("Upgrade...", 304, (s, e) => Upgrade());
            AddButton("Run", 390, (s, e) => RunMain());
            AddButton("Close", 476, (s, e) => Close());
        }

        private void AddButton(string text, int left, System.EventHandler click)
        {
            SimpleButton b = new SimpleButton();
            b.Text = text;
            b.Location = new Point(left, 284);
            b.Size = new Size(76, 25);
            b.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            b.Click += click;
            Controls.Add(b);
        }

        private CClient SelectedClient()
        {
            int row = gridDeviceView.FocusedRowHandle;
            if (row < 0) return null;
            CDeviceRec rec = FormMain.Instance.ListDevice[gridDeviceView.GetDataSourceRowIndex(row)];
            return NetService.ClientManager.GetInUseClientByID(rec.DeviceID);
        }

        private void Upgrade()
        {
            CClient client = SelectedClient();
            if (client == null || client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Please connect the device first.");
                return;
            }
            FormUpdateFirmware form = new FormUpdateFirmware();
            form.Client = client;
            FormMain.Instance.m_FormUpdateFirmware = form;
            form.ShowDialog(this);
            FormMain.Instance.m_FormUpdateFirmware = null;
            form.Dispose();
            gridDevice.RefreshDataSource();
        }

        private void RunMain()
        {
            CClient client = SelectedClient();
            if (!UtilClient.CheckClientBoot(client)) return;
            client.CmdProcessor.SendEnterMain();
        }
    }
}
