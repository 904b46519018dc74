using System;
using DevExpress.XtraEditors;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>Sets the device's name and description.</summary>
    public class FormSetName : FormInputDialog
    {
        public CClient Client;
        private readonly TextEdit m_Name;
        private readonly MemoEdit m_Desc;

        public FormSetName()
        {
            Text = "Set Device Name";
            m_Name = AddRow("Name:", new TextEdit());
            m_Desc = new MemoEdit();
            m_Desc.Height = 60;
            AddRow("Description:", m_Desc);
            Shown += (s, e) =>
            {
                m_Name.Text = Client.DeviceInfo.DeviceName;
                m_Desc.Text = Client.DeviceInfo.DeviceDesc;
            };
        }

        protected override bool Apply()
        {
            string name = (m_Name.Text ?? "").Trim();
            if (!Check(name.Length > 0, "Please input the device name.")) return false;
            if (!RunProgress(Client, EnumProgressCmd.SetDeviceName, "Set device name", name, m_Desc.Text ?? "")) return false;
            Client.DeviceInfo.DeviceName = name;
            Client.DeviceInfo.DeviceDesc = m_Desc.Text ?? "";
            return true;
        }
    }

    /// <summary>Sets the device's IP address, mask and gateway, or automatic addressing.</summary>
    public class FormSetIP : FormInputDialog
    {
        private readonly CClient Client;
        private readonly CheckEdit m_Auto;
        private readonly TextEdit m_IP, m_Mask, m_Gateway;

        public FormSetIP(CClient client)
        {
            Client = client;
            Text = "Set IP";
            m_Auto = AddRow("Obtain automatically:", new CheckEdit());
            m_IP = AddRow("IP address:", new TextEdit());
            m_Mask = AddRow("Subnet mask:", new TextEdit());
            m_Gateway = AddRow("Gateway:", new TextEdit());
            CDeviceInfo info = client.DeviceInfo;
            m_Auto.Checked = info.IsAutoIP;
            if (info.InternalIPBytes != null) m_IP.Text = Util.IPToStr(info.InternalIPBytes);
            if (info.MaskBytes != null) m_Mask.Text = Util.IPToStr(info.MaskBytes);
            if (info.GatewayBytes != null) m_Gateway.Text = Util.IPToStr(info.GatewayBytes);
            m_Auto.CheckedChanged += (s, e) => UpdateEnabled();
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            m_IP.Enabled = m_Mask.Enabled = m_Gateway.Enabled = !m_Auto.Checked;
        }

        private static byte[] ParseIP(string s)
        {
            System.Net.IPAddress a;
            return System.Net.IPAddress.TryParse((s ?? "").Trim(), out a) && a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork ? a.GetAddressBytes() : null;
        }

        protected override bool Apply()
        {
            byte[] ip = ParseIP(m_IP.Text), mask = ParseIP(m_Mask.Text), gateway = ParseIP(m_Gateway.Text);
            if (!m_Auto.Checked && !Check(ip != null && mask != null && gateway != null, "Please input valid addresses.")) return false;
            ip = ip ?? new byte[4]; mask = mask ?? new byte[4]; gateway = gateway ?? new byte[4];
            if (!RunProgress(Client, EnumProgressCmd.SetInternalIP, "Set IP", ip, mask, gateway, m_Auto.Checked)) return false;
            Client.DeviceInfo.IsAutoIP = m_Auto.Checked;
            Client.DeviceInfo.InternalIPBytes = ip;
            Client.DeviceInfo.MaskBytes = mask;
            Client.DeviceInfo.GatewayBytes = gateway;
            return true;
        }
    }

    /// <summary>
    /// Sets the serial port's baud rate and what it is used for; on a JALLAZO device also switches
    /// third-party access by Telnet and SSH.
    /// </summary>
    public class FormSetPort : FormInputDialog
    {
        private static readonly int[] BaudRates = { 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        private readonly CClient Client;
        private readonly ComboBoxEdit m_Baud, m_Usage;
#if JALLAZO
        private readonly CheckEdit m_Telnet, m_Ssh;
#endif

        public FormSetPort(CClient client)
        {
            Client = client;
            Text = "Serial Port";
            m_Baud = AddRow("Baud rate:", new ComboBoxEdit());
            foreach (int b in BaudRates) m_Baud.Properties.Items.Add(b);
            m_Usage = AddRow("Usage:", new ComboBoxEdit());
            foreach (EnumSerialPortUsage u in Enum.GetValues(typeof(EnumSerialPortUsage))) m_Usage.Properties.Items.Add(u);
            m_Baud.SelectedItem = client.SerialPortBaudRate > 0 ? (object)client.SerialPortBaudRate : 9600;
            m_Usage.SelectedItem = client.SerialPortUsage;
#if JALLAZO
            m_Telnet = AddRow("Telnet:", new CheckEdit());
            m_Ssh = AddRow("SSH:", new CheckEdit());
            m_Telnet.Checked = client.Telnet_3rd_Party_State;
            m_Ssh.Checked = client.SSH_3rd_Party_State;
#endif
        }

        protected override bool Apply()
        {
            int baud = (int)m_Baud.SelectedItem;
            EnumSerialPortUsage usage = (EnumSerialPortUsage)m_Usage.SelectedItem;
            if (!RunProgress(Client, EnumProgressCmd.SetPortInfo, "Set serial port", baud, usage)) return false;
            Client.SerialPortBaudRate = baud;
            Client.SerialPortUsage = usage;
#if JALLAZO
            if (m_Telnet.Checked != Client.Telnet_3rd_Party_State)
            {
                if (!RunProgress(Client, EnumProgressCmd.Set_Telnet_3rd_Party, "Set Telnet", m_Telnet.Checked)) return false;
                Client.Telnet_3rd_Party_State = m_Telnet.Checked;
            }
            if (m_Ssh.Checked != Client.SSH_3rd_Party_State)
            {
                if (!RunProgress(Client, EnumProgressCmd.Set_SSH_3rd_Party, "Set SSH", m_Ssh.Checked)) return false;
                Client.SSH_3rd_Party_State = m_Ssh.Checked;
            }
#endif
            return true;
        }
    }
}
