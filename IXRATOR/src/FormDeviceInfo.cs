using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace IXRATOR
{
    /// <summary>
    /// The device's identity, versions and network settings; FormMain.ShowDeviceInfo fills the
    /// labels. One per device: closing it clears Client.DeviceInfoDlg.
    /// </summary>
    public class FormDeviceInfo : XtraForm
    {
        public CClient Client;
        public LabelControl labelDeviceType, labelSN, labelDeviceID, labelDeviceName, labelDeviceDesc,
            labelFirmwareVer, labelPPVer, labelAECVer, labelFPGAVer, labelMCUVer, labelMAC,
            labelInternalIP, labelMask, labelGateway, labelIP, labelCard, labelPort;
        private int m_Top = 12;

        public FormDeviceInfo()
        {
            Text = "Device Info";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            labelDeviceType = Row("Device type:");
            labelSN = Row("SN:");
            labelDeviceID = Row("Device ID:");
            labelDeviceName = Row("Name:");
            labelDeviceDesc = Row("Description:");
            labelFirmwareVer = Row("Firmware version:");
            labelPPVer = Row("DSP version:");
            labelAECVer = Row("AEC version:");
            labelFPGAVer = Row("FPGA version:");
            labelMCUVer = Row("MCU version:");
            labelMAC = Row("MAC:");
            labelInternalIP = Row("Internal IP:");
            labelMask = Row("Subnet mask:");
            labelGateway = Row("Gateway:");
            labelIP = Row("IP:");
            labelCard = Row("Expansion card:");
            labelPort = Row("Serial port:");
            labelPort.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelPort.Width = 240;
            ClientSize = new Size(380, m_Top + 50);
            FormClosed += (s, e) => { if (Client != null && Client.DeviceInfoDlg == this) Client.DeviceInfoDlg = null; };
        }

        private LabelControl Row(string caption)
        {
            LabelControl name = new LabelControl();
            name.Text = caption;
            name.Location = new Point(12, m_Top);
            LabelControl value = new LabelControl();
            value.Location = new Point(130, m_Top);
            Controls.Add(name);
            Controls.Add(value);
            m_Top += 20;
            return value;
        }
    }
}
