using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// The device information of one JALLAZO device, filled by FormMain.ShowDeviceInfo from a
    /// DEVICE_INFO reply. Non-modal, one per client: the client holds it in DeviceInfoDlg until it
    /// closes.
    /// </summary>
    public class FormDeviceInfo8500 : XtraForm
    {
        public CClient Client;

        public LabelControl labelDeviceType, labelSN, labelDeviceID, labelDeviceName, labelDeviceDesc,
            labelFirmwareVer, labelPPVer, labelAECVer, labelFPGAVer, labelMCUVer,
            labelMAC, labelInternalIP, labelMask, labelGateway, labelIP, labelPort;

        public FormDeviceInfo8500()
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.AutoScroll = true;
            table.Padding = new Padding(8);
            labelDeviceType = AddRow(table, "Device Type:");
            labelSN = AddRow(table, "SN:");
            labelDeviceID = AddRow(table, "Device ID:");
            labelDeviceName = AddRow(table, "Name:");
            labelDeviceDesc = AddRow(table, "Description:");
            labelFirmwareVer = AddRow(table, "Firmware Version:");
            labelPPVer = AddRow(table, "PP Version:");
            labelAECVer = AddRow(table, "AEC Version:");
            labelFPGAVer = AddRow(table, "FPGA Version:");
            labelMCUVer = AddRow(table, "MCU Version:");
            labelMAC = AddRow(table, "MAC:");
            labelInternalIP = AddRow(table, "Internal IP:");
            labelMask = AddRow(table, "Mask:");
            labelGateway = AddRow(table, "Gateway:");
            labelIP = AddRow(table, "IP:");
            labelPort = AddRow(table, "Serial Port:");

            SimpleButton btnClose = new SimpleButton();
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Dock = DockStyle.Bottom;
            btnClose.Click += delegate { Close(); };

            this.Controls.Add(table);
            this.Controls.Add(btnClose);
            this.CancelButton = btnClose;
            this.ClientSize = new System.Drawing.Size(380, 470);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Device Information";
        }

        private static LabelControl AddRow(TableLayoutPanel table, string caption)
        {
            LabelControl name = new LabelControl();
            name.Text = caption;
            name.AutoSize = true;
            LabelControl value = new LabelControl();
            value.AutoSize = true;
            table.RowCount++;
            table.Controls.Add(name, 0, table.RowCount - 1);
            table.Controls.Add(value, 1, table.RowCount - 1);
            return value;
        }

        /// <summary>
        /// The next DEVICE_INFO reply of the client opens a new dialog.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (Client != null && Client.DeviceInfoDlg == this)
                Client.DeviceInfoDlg = null;
            base.OnFormClosed(e);
        }
    }
}
