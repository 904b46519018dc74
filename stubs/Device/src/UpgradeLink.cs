// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: its side of the upgrade
// tool's dialect C. Loopback has no broadcast, so the device
// announces itself to the tool's UDP port instead of answering the tool's broadcast, and listens for
// the tool's TCP connection on its own port.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Device
{
    public partial class UpgradeLink
    {
        readonly DeviceStore m_Store;
        readonly IPEndPoint m_ToolUdp;
        readonly int m_TcpPort;
        readonly Random m_Random = new Random();
        UdpClient m_Udp;

        public UpgradeLink(DeviceStore store, IPAddress pc, int toolUdpPort, int tcpPort)
        {
            m_Store = store;
            m_ToolUdp = new IPEndPoint(pc, toolUdpPort);
            m_TcpPort = tcpPort;
        }

        public void Start()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, m_TcpPort);
            listener.Start();
            m_Udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            Program.Log("upgrade link: announces to " + m_ToolUdp + ", TCP on 127.0.0.1:" + m_TcpPort);
            Thread announce = new Thread(() =>
            {
                while (true)
                {
                    byte[] frame = new FrameCodec(false).Pack(0x81, 0x01, Identity());
                    try
                    {
                        m_Udp.Send(frame, frame.Length, m_ToolUdp);
                    }
                    catch (SocketException)
                    {
                    }
                    Thread.Sleep(3000);
                }
            });
            announce.IsBackground = true;
            announce.Start();
            Thread accept = new Thread(() =>
            {
                while (true)
                {
                    TcpClient tcp = listener.AcceptTcpClient();
                    Thread session = new Thread(() => Session(tcp));
                    session.IsBackground = true;
                    session.Start();
                }
            });
            accept.IsBackground = true;
            accept.Start();
        }

        /// <summary>Type 4, SN 20, name 120.</summary>
        byte[] Identity()
        {
            byte[] data = new byte[144];
            lock (m_Store)
            {
                BitConverter.GetBytes(m_Store.DeviceType).CopyTo(data, 0);
                DeviceStore.PutString(data, 4, 20, m_Store.SN);
                DeviceStore.PutString(data, 24, 120, m_Store.Name);
            }
            return data;
        }

        void Session(TcpClient tcp)
        {
            FrameCodec codec = new FrameCodec(false);
            NetworkStream stream = tcp.GetStream();
            object sendLock = new object();
            bool open = true;
            Action<int, byte[]> send = (code1, data) =>
            {
                byte[] frame = codec.Pack(0x81, code1, data);
                lock (sendLock)
                    stream.Write(frame, 0, frame.Length);
            };
            Thread ticker = new Thread(() =>
            {
                while (open)
                {
                    Thread.Sleep(5000);
                    try
                    {
                        if (open)
                            send(0x04, BitConverter.GetBytes(m_Random.Next()));
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            });
            ticker.IsBackground = true;
            ticker.Start();
            byte[] firmware = null;
            byte[] buf = new byte[65536];
            try
            {
                while (true)
                {
                    int n = stream.Read(buf, 0, buf.Length);
                    if (n <= 0)
                        break;
                    foreach (Frame f in codec.Feed(buf, n))
                    {
                        byte[] d = f.Data;
                        if (!f.Is(0x01, 0x04))
                            Program.Log("upgrade recv " + f.CodeText + " (" + d.Length + ")");
                        if (f.Code0 != 0x01)
                            continue;
                        lock (m_Store)
                        {
                            switch (f.Code1)
                            {
                                case 0x02: // CONNECT
                                    send(0x02, null);
                                    break;
                                case 0x03: // GET_DEVICE_INFO: type, SN, MAC, name, version, description
                                    {
                                        byte[] data = new byte[250];
                                        BitConverter.GetBytes(m_Store.DeviceType).CopyTo(data, 0);
                                        DeviceStore.PutString(data, 4, 20, m_Store.SN);
                                        m_Store.Mac.CopyTo(data, 24);
                                        DeviceStore.PutString(data, 30, 120, m_Store.Name);
                                        m_Store.FirmwareVersion.CopyTo(data, 150);
                                        DeviceStore.PutString(data, 154, 96, m_Store.FirmwareDescription);
                                        send(0x03, data);
                                    }
                                    break;
                                case 0x10: // UPGRADE_REQUEST
                                    firmware = new byte[0];
                                    send(0x10, new byte[] { 1 });
                                    break;
                                case 0x11: // UPGRADE_PART: index, count, payload
                                    {
                                        byte index = d[0], count = d[1];
                                        bool ok = firmware != null;
                                        if (ok)
                                        {
                                            byte[] joined = new byte[firmware.Length + d.Length - 2];
                                            firmware.CopyTo(joined, 0);
                                            Array.Copy(d, 2, joined, firmware.Length, d.Length - 2);
                                            firmware = joined;
                                        }
                                        send(0x11, new byte[] { index, (byte)(ok ? 1 : 0) });
                                        if (ok && index + 1 == count)
                                        {
                                            StoreFirmware(firmware);
                                            Program.Log("firmware image stored: " + firmware.Length + " bytes");
                                            firmware = null;
                                            send(0x1C, new byte[] { 1 });
                                        }
                                    }
                                    break;
                                case 0x15: // SET_FACTORY_INFO: SN 20, MAC 6
                                    m_Store.SN = DeviceStore.GetString(d, 0, 20);
                                    Array.Copy(d, 20, m_Store.Mac, 0, 6);
                                    send(0x15, new byte[] { 1 });
                                    break;
                                case 0x16: // SET_DEVICE_NAME_DESC: name 120
                                    m_Store.Name = DeviceStore.GetString(d, 0, 120);
                                    send(0x16, new byte[] { 1 });
                                    break;
                                case 0x30: // RS-232 test: port count, pass bitmask
                                    send(0x30, Rs232Reply());
                                    break;
                                case 0x40: case 0x41: case 0x42: PanelTest(f.Code1, d, send); break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.Log("upgrade link: " + ex.Message);
            }
            open = false;
            tcp.Close();
            Program.Log("upgrade link closed");
        }
    }
}
