// Part of stubs/Device, the stand-in for a GALRELOR (dialect A, "[DM8" frames) or JALLAZO (dialect B,
// DM8500 frames) matrix device: it announces itself to the designer over UDP on loopback, opens the TCP
// link when the designer connects, ticks, and answers every command from what DeviceStore keeps.
// It sends to loopback only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Device
{
    public partial class DesignerLink
    {
        readonly DeviceStore m_Store;
        readonly IPEndPoint m_PcUdp;
        readonly IPEndPoint m_PcTcp;
        readonly bool m_IsDM8500;
        readonly object m_Lock = new object();
        readonly Random m_Random = new Random();

        UdpClient m_Udp;
        TcpClient m_Tcp;
        FrameCodec m_TcpCodec;
        bool m_Connecting;
        bool m_Connected;
        bool m_ReadySent;
        ushort m_ClientID;
        int m_TickTag;
        int m_DownloadLength;
        byte[] m_PendingDesign;
        List<byte[]> m_PendingPresets;
        readonly HashSet<Tuple<byte, byte, short>> m_Meters = new HashSet<Tuple<byte, byte, short>>();
        double m_MeterPhase;

        /// <summary>While false the device sends nothing on its TCP link, as a device that hangs.</summary>
        public bool Talking = true;

        public DesignerLink(DeviceStore store, IPAddress pc, int udpPort, int tcpPort)
        {
            m_Store = store;
            m_IsDM8500 = store.IsJallazo;
            m_PcUdp = new IPEndPoint(pc, udpPort);
            m_PcTcp = new IPEndPoint(pc, tcpPort);
        }

        public void Start()
        {
            m_Udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            Program.Log("designer link: UDP " + m_Udp.Client.LocalEndPoint + " announces to " + m_PcUdp + ", TCP to " + m_PcTcp);
            StartThread(UdpLoop);
            StartThread(TimerLoop);
        }

        static void StartThread(ThreadStart start)
        {
            Thread thread = new Thread(start);
            thread.IsBackground = true;
            thread.Start();
        }

        static void Later(int ms, Action action)
        {
            StartThread(() => { Thread.Sleep(ms); action(); });
        }

        #region UDP: presence and discovery

        void TimerLoop()
        {
            int ticks = 0;
            while (true)
            {
                Thread.Sleep(200);
                ticks++;
                try
                {
                    if (!m_Connected && !m_Connecting && !m_Restarting && ticks % 10 == 0)
                        SendUdp(0x80, 0x01, Identity(), m_PcUdp);
                    if (m_Connected && ticks % 25 == 0)
                    {
                        m_TickTag = m_Random.Next(1, int.MaxValue);
                        Send(0x80, 0x06, BitConverter.GetBytes(m_TickTag));
                    }
                    if (m_Connected)
                        SendMeters();
                }
                catch (Exception ex)
                {
                    Program.Log("timer: " + ex.Message);
                }
            }
        }

        void UdpLoop()
        {
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] bytes;
                try
                {
                    bytes = m_Udp.Receive(ref from);
                }
                catch (SocketException)
                {
                    continue; // an ICMP port-unreachable while the designer's service is stopped
                }
                foreach (Frame frame in new FrameCodec(m_IsDM8500).Feed(bytes, bytes.Length))
                {
                    Program.Log("udp recv " + frame.CodeText + " (" + frame.Data.Length + ")");
                    if (frame.Is(0x00, 0x0E))
                        SendUdp(0x80, 0x0E, DeviceInfoShort(), from);
                    else if (frame.Is(0x00, 0x01) && frame.Data.Length >= 24
                        && DeviceStore.GetString(frame.Data, 4, 20) == m_Store.ID)
                        StartThread(Connect);
                    else if (frame.Is(0x00, 0x00))
                        BootBroadcastReply(frame.Data);
                }
            }
        }

        void SendUdp(int code0, int code1, byte[] data, IPEndPoint to)
        {
            if (!IPAddress.IsLoopback(to.Address) || !Talking)
                return;
            byte[] frame = new FrameCodec(m_IsDM8500).Pack(code0, code1, data);
            m_Udp.Send(frame, frame.Length, to);
        }

        /// <summary>Type 4, ID 20, name 120: the BROADCAST and CONNECT data.</summary>
        byte[] Identity()
        {
            byte[] data = new byte[144];
            BitConverter.GetBytes(m_Store.DeviceType).CopyTo(data, 0);
            DeviceStore.PutString(data, 4, 20, m_Store.ID);
            DeviceStore.PutString(data, 24, 120, m_Store.Name);
            return data;
        }

        /// <summary>The 176 bytes of FIND_DEVICE_REPLY and BROADCAST_DEVICEINFO.</summary>
        byte[] DeviceInfoShort()
        {
            byte[] data = new byte[176];
            BitConverter.GetBytes(m_Store.DeviceType).CopyTo(data, 0);
            DeviceStore.PutString(data, 4, 20, m_Store.SN);
            DeviceStore.PutString(data, 24, 20, m_Store.ID);
            DeviceStore.PutString(data, 44, 120, m_Store.Name);
            m_Store.FirmwareVersion.CopyTo(data, 164);
            data[168] = (byte)(m_Store.Protection ? 1 : 0);
            if (m_Connected)
                m_PcTcp.Address.GetAddressBytes().CopyTo(data, 172);
            return data;
        }

        #endregion

        #region TCP link

        void Connect()
        {
            lock (m_Lock)
            {
                if (m_Connecting || m_Connected)
                    return;
                m_Connecting = true;
            }
            try
            {
                TcpClient tcp = new TcpClient();
                tcp.NoDelay = true;
                tcp.Connect(m_PcTcp);
                lock (m_Lock)
                {
                    m_Tcp = tcp;
                    m_TcpCodec = new FrameCodec(m_IsDM8500);
                    m_ReadySent = false;
                    m_ClientID = (ushort)m_Random.Next(1, 0x7FFF);
                }
                Program.Log("tcp connected to " + m_PcTcp);
                Send(0x80, m_Boot ? 0x08 : 0x02, Identity());
                ReadLoop(tcp);
            }
            catch (Exception ex)
            {
                Program.Log("tcp: " + ex.Message);
            }
            finally
            {
                lock (m_Lock)
                {
                    m_Connecting = false;
                    m_Connected = false;
                    m_Meters.Clear();
                    if (m_Tcp != null)
                        m_Tcp.Close();
                    m_Tcp = null;
                }
                Program.Log("tcp closed");
            }
        }

        void ReadLoop(TcpClient tcp)
        {
            NetworkStream stream = tcp.GetStream();
            byte[] buf = new byte[65536];
            while (true)
            {
                int n = stream.Read(buf, 0, buf.Length);
                if (n <= 0)
                    return;
                foreach (Frame frame in m_TcpCodec.Feed(buf, n))
                {
                    try
                    {
                        Handle(frame);
                    }
                    catch (Exception ex)
                    {
                        Program.Log("handling " + frame.CodeText + ": " + ex.Message);
                    }
                }
            }
        }

        void Send(int code0, int code1, byte[] data)
        {
            lock (m_Lock)
            {
                if (m_Tcp == null || !Talking)
                    return;
                byte[] frame = m_TcpCodec.Pack(code0, code1, data, m_ClientID);
                m_Tcp.GetStream().Write(frame, 0, frame.Length);
            }
        }

        void Reply(int code1, bool ok)
        {
            Send(0x80, code1, new byte[] { (byte)(ok ? 1 : 0) });
        }

        /// <summary>Closes the TCP link, as a device does that restarts.</summary>
        void Drop()
        {
            lock (m_Lock)
            {
                if (m_Tcp != null)
                    m_Tcp.Close();
            }
        }

        public void PushAttribute(byte type, byte id, short attr, byte[] value)
        {
            lock (m_Store)
                m_Store.Attributes[Tuple.Create(type, id, attr)] = value;
            Send(0x80, 0x25, AttrRecord(type, id, attr, value));
        }

        public void PushRecall(short presetID)
        {
            Send(0x80, 0x44, BitConverter.GetBytes(presetID));
        }

        public void PushStatus(byte status)
        {
            Send(0x80, 0x1C, new byte[] { status });
        }

        static byte[] AttrRecord(byte type, byte id, short attr, byte[] value)
        {
            byte[] data = new byte[10 + value.Length];
            data[4] = type;
            data[5] = id;
            BitConverter.GetBytes((short)(value.Length + 4)).CopyTo(data, 6);
            BitConverter.GetBytes(attr).CopyTo(data, 8);
            value.CopyTo(data, 10);
            return data;
        }

        #endregion

        #region Commands

        void Handle(Frame f)
        {
            byte[] d = f.Data;
            if (!f.Is(0x00, 0x06))
                Program.Log("tcp recv " + f.CodeText + " (" + d.Length + ")");
            if (f.Is(0x80, 0x47) && d.Length >= 8) // SetDateTime (B): sec, min, hour, day, month, year, ...
            {
                DateTime utc = new DateTime(BitConverter.ToUInt16(d, 5), d[4], d[3], d[2], d[1], d[0], DateTimeKind.Utc);
                lock (m_Store)
                    m_Store.ClockOffset = utc - DateTime.UtcNow;
                Program.Log("clock set to " + utc.ToString("u"));
                Send(0x00, 0x47, ExtendReply(true));
            }
            if (HandleExtended(f) || f.Code0 != 0x00)
                return;
            DeviceStore s = m_Store;
            lock (s)
            {
                switch (f.Code1)
                {
                    case 0x02: // CONNECT_OK
                    case 0x08: // BOOT_CONNECT_OK
                        m_Connected = true;
                        break;
                    case 0x05: // GET_DEVICE_INFO
                        Send(0x80, 0x05, DeviceInfoLong());
                        break;
                    case 0x06: // TICK reply
                        TickAnswered(d);
                        break;
                    case 0x09: // ENTER_MAIN
                        EnterMain();
                        break;
                    case 0x0A: // REBOOT
                        Reply(0x0A, true);
                        Later(500, Drop);
                        break;
                    case 0x0B: // GET_DESIGN_VERSION
                        {
                            byte[] data = new byte[12];
                            s.DesignVersion.CopyTo(data, 0);
                            s.FirmwareVersion.CopyTo(data, 4);
                            s.FirmwareVersion.CopyTo(data, 8);
                            Send(0x80, 0x0B, data);
                        }
                        break;
                    case 0x0C: // GET_PORT_INFO
                        {
                            byte[] data = new byte[m_IsDM8500 ? 6 : 5];
                            BitConverter.GetBytes(s.SerialBaudRate).CopyTo(data, 0);
                            data[4] = s.SerialUsage;
                            if (m_IsDM8500)
                                data[5] = s.ThirdPartyVersion;
                            Send(0x80, 0x0C, data);
                        }
                        break;
                    case 0x0D: // SET_PORT_INFO
                        s.SerialBaudRate = BitConverter.ToInt32(d, 0);
                        s.SerialUsage = d[4];
                        if (d.Length > 5)
                            s.ThirdPartyVersion = d[5];
                        Reply(0x0D, true);
                        break;
                    case 0x54: // GET_IP_ISAUTO, the last of the connect questions
                        Send(0x80, 0x54, new byte[] { (byte)(s.IsAutoIP ? 1 : 0) });
                        if (!m_ReadySent)
                        {
                            m_ReadySent = true;
                            Send(0x80, 0x07, null);
                        }
                        break;
                    case 0x6C: // Get_3rd_Configs
                        Send(0x80, 0x6C, new byte[] { (byte)(s.Telnet ? 1 : 0), (byte)(s.Ssh ? 1 : 0) });
                        break;
                    case 0x6A:
                        s.Telnet = d.Length > 0 && d[0] != 0;
                        Reply(0x6A, true);
                        break;
                    case 0x6B:
                        s.Ssh = d.Length > 0 && d[0] != 0;
                        Reply(0x6B, true);
                        break;
                    case 0x55: // PROTECT_STATUS
                        Send(0x80, 0x55, new byte[] { (byte)(s.Protection ? 1 : 0) });
                        break;
                    case 0x5C: // USER_LIST
                        {
                            byte[] data = new byte[s.Users.Count * 33 + 4];
                            for (int i = 0; i < s.Users.Count; i++)
                            {
                                DeviceStore.Encrypt32(s.Users[i].Name, m_TickTag).CopyTo(data, i * 33);
                                data[i * 33 + 32] = s.Users[i].Privilege;
                            }
                            BitConverter.GetBytes(m_TickTag).CopyTo(data, data.Length - 4);
                            Send(0x80, 0x5C, data);
                        }
                        break;
                    case 0x10: // DOWNLOAD_REQUEST
                        m_DownloadLength = BitConverter.ToInt32(d, 0);
                        m_PendingDesign = null;
                        Reply(0x10, m_DownloadLength > 0);
                        break;
                    case 0x11: // DOWNLOAD_DESIGN
                        {
                            bool ok = d.Length == m_DownloadLength && d.Length >= 28
                                && BitConverter.ToUInt32(d, 4) == FrameCodec.Crc32Mcu(d, 8, d.Length - 8);
                            m_PendingDesign = ok ? d : null;
                            Program.Log("design " + d.Length + " bytes " + (ok ? "accepted" : "refused (length or CRC)"));
                            Reply(0x11, ok);
                        }
                        break;
                    case 0x13: // DOWNLOAD_PRESET, one group
                        HandlePresetGroup(d);
                        break;
                    case 0x15: // UPLOAD_REQUEST
                        Upload();
                        break;
                    case 0x20: // SEND_MODULE
                        break;
                    case 0x21: // SEND_ATTR: tag, type, instance, len, attribute, value
                        {
                            byte type = d[4], id = d[5];
                            short len = BitConverter.ToInt16(d, 6);
                            short attr = BitConverter.ToInt16(d, 8);
                            byte[] value = new byte[Math.Max(0, Math.Min(len - 4, d.Length - 10))];
                            Array.Copy(d, 10, value, 0, value.Length);
                            s.Attributes[Tuple.Create(type, id, attr)] = value;
                            Program.Log("attr type=" + type + " id=" + id + " attr=" + attr + " value=" + BitConverter.ToString(value).Replace("-", ""));
                        }
                        break;
                    case 0x23: // ATTR_REQUEST
                        {
                            byte[] value;
                            if (s.Attributes.TryGetValue(Tuple.Create(d[4], d[5], BitConverter.ToInt16(d, 6)), out value))
                                Send(0x80, 0x23, AttrRecord(d[4], d[5], BitConverter.ToInt16(d, 6), value));
                        }
                        break;
                    case 0x30: // STATUS_OPEN
                    case 0x31: // STATUS_CLOSE
                        {
                            Tuple<byte, byte, short> meter = Tuple.Create(d[4], d[5], BitConverter.ToInt16(d, 6));
                            lock (m_Meters)
                            {
                                if (f.Code1 == 0x30)
                                    m_Meters.Add(meter);
                                else
                                    m_Meters.Remove(meter);
                            }
                        }
                        break;
                    case 0x40: // RECALL_PRESET
                    case 0x42: // DELETE_PRESET
                        {
                            short presetID = BitConverter.ToInt16(d, 0);
                            int index = s.FindPreset(presetID);
                            if (index >= 0 && f.Code1 == 0x42)
                                s.Presets.RemoveAt(index);
                            PresetReply(f.Code1, presetID, index >= 0);
                        }
                        break;
                    case 0x41: // ADD_PRESET
                    case 0x43: // SAVE_PRESET
                        {
                            short presetID = DeviceStore.PresetID(d);
                            int index = s.FindPreset(presetID);
                            bool ok = f.Code1 == 0x41 ? index < 0 : index >= 0;
                            if (ok && index >= 0)
                                s.Presets[index] = d;
                            else if (ok)
                                s.Presets.Add(d);
                            PresetReply(f.Code1, presetID, ok);
                        }
                        break;
                    case 0x50: // SET_FACTORY_INFO
                        s.SN = DeviceStore.GetString(d, 4, 20);
                        Array.Copy(d, 24, s.Mac, 0, 6);
                        s.ID = DeviceStore.GetString(d, 30, 20);
                        Reply(0x50, true);
                        break;
                    case 0x51: // SET_DEVICE_NAME_DESC
                        s.Name = DeviceStore.GetString(d, 0, 120);
                        s.Description = DeviceStore.GetString(d, 120, 200);
                        Reply(0x51, true);
                        break;
                    case 0x52: // SET_INTERNAL_IP
                    case 0x53: // SET_IP
                        Array.Copy(d, 0, s.InternalIP, 0, 4);
                        Array.Copy(d, 4, s.Mask, 0, 4);
                        Array.Copy(d, 8, s.Gateway, 0, 4);
                        if (f.Code1 == 0x53)
                            s.IsAutoIP = d[12] != 0;
                        Reply(f.Code1, true);
                        break;
                    case 0x5F: // RESTORE_FACTORY_DEFAULTS
                        s.Protection = false;
                        s.AdminPassword = "";
                        s.Users.Clear();
                        s.Design = new byte[0];
                        s.Presets.Clear();
                        s.Attributes.Clear();
                        Reply(0x5F, true);
                        break;
                    case 0x56: // SET_PROTECT: on, password, tag
                        {
                            string password = DeviceStore.Decrypt32(d, 1, BitConverter.ToInt32(d, 33));
                            bool ok = !s.Protection || d[0] != 0 || password == s.AdminPassword;
                            if (ok)
                            {
                                s.Protection = d[0] != 0;
                                if (s.Protection)
                                    s.AdminPassword = password;
                            }
                            Reply(0x56, ok);
                        }
                        break;
                    case 0x57: // ADD_USER: user, password, privilege, admin password, tag
                        {
                            int tag = BitConverter.ToInt32(d, 97);
                            string name = DeviceStore.Decrypt32(d, 0, tag);
                            bool ok = DeviceStore.Decrypt32(d, 65, tag) == s.AdminPassword && s.FindUser(name) == null;
                            if (ok)
                                s.Users.Add(new DeviceUser { Name = name, Password = DeviceStore.Decrypt32(d, 32, tag), Privilege = d[64] });
                            Reply(0x57, ok);
                        }
                        break;
                    case 0x58: // DEL_USER: user, admin password, tag
                        {
                            int tag = BitConverter.ToInt32(d, 64);
                            DeviceUser user = s.FindUser(DeviceStore.Decrypt32(d, 0, tag));
                            bool ok = user != null && DeviceStore.Decrypt32(d, 32, tag) == s.AdminPassword;
                            if (ok)
                                s.Users.Remove(user);
                            Reply(0x58, ok);
                        }
                        break;
                    case 0x59: // CHANGE_PWD: user, old password, new password, tag
                    case 0x5A: // RESET_PWD: user, new password, admin password, tag
                        {
                            int tag = BitConverter.ToInt32(d, 96);
                            bool change = f.Code1 == 0x59;
                            DeviceUser user = s.FindUser(DeviceStore.Decrypt32(d, 0, tag));
                            bool ok = user != null && DeviceStore.Decrypt32(d, change ? 32 : 64, tag) == (change ? user.Password : s.AdminPassword);
                            if (ok)
                                user.Password = DeviceStore.Decrypt32(d, change ? 64 : 32, tag);
                            Reply(f.Code1, ok);
                        }
                        break;
                    case 0x5E: // RESET_ADMIN_PWD: password, super password, tag
                        s.AdminPassword = DeviceStore.Decrypt32(d, 0, BitConverter.ToInt32(d, 64));
                        Reply(0x5E, true);
                        break;
                    case 0x5B: // VALIDATE_USER: user, password, tag
                        {
                            int tag = BitConverter.ToInt32(d, 64);
                            string name = DeviceStore.Decrypt32(d, 0, tag);
                            string password = DeviceStore.Decrypt32(d, 32, tag);
                            DeviceUser user = s.FindUser(name);
                            Reply(0x5B, !s.Protection || (user != null && user.Password == password)
                                || (name == "admin" && password == s.AdminPassword));
                        }
                        break;
                    case 0x5D: // CHANGE_PRIVILEGE: user, privilege, admin password, tag
                        {
                            int tag = BitConverter.ToInt32(d, 65);
                            DeviceUser user = s.FindUser(DeviceStore.Decrypt32(d, 0, tag));
                            bool ok = user != null && DeviceStore.Decrypt32(d, 33, tag) == s.AdminPassword;
                            if (ok)
                                user.Privilege = d[32];
                            Reply(0x5D, ok);
                        }
                        break;
                    case 0x60: // LOG_ONOFF
                        s.LogOn = d.Length > 0 && d[0] != 0;
                        Reply(0x60, true);
                        break;
                    case 0x1A: // UPGRADE_REQUEST
                        Reply(0x1A, true);
                        break;
                    case 0x1B: // UPGRADE_PART
                        HandleUpgradePart(d);
                        break;
                    case 0x62: // DSP/FPGA test
                        Send(0x80, 0x62, m_IsDM8500 ? new byte[] { 1, 3, s.DspPassMask, 1 } : new byte[] { s.DspPassMask });
                        break;
                    case 0x63: // RS-232 loop test
                        Send(0x80, 0x63, new byte[] { 1, s.Rs232PassMask });
                        break;
                    case 0x64: SetGpioOutput(d); break;
                    case 0x66: SetLed(d); break;
                    case 0x65: // GPIO input test
                        Send(0x80, 0x65, new byte[] { 0, s.GpioInputPassMask, 0, 0, 0 });
                        break;
                    case 0x67: // USB audio test
                        Send(0x80, 0x67, new byte[] { 1 });
                        break;
                }
            }
        }

        /// <summary>Reply of the extended commands: status, message 100, int32.</summary>
        static byte[] ExtendReply(bool ok)
        {
            byte[] data = new byte[105];
            data[0] = (byte)(ok ? 1 : 0);
            return data;
        }

        void PresetReply(int code1, short presetID, bool ok)
        {
            byte[] data = new byte[3];
            BitConverter.GetBytes(presetID).CopyTo(data, 0);
            data[2] = (byte)(ok ? 1 : 0);
            Send(0x80, code1, data);
        }

        /// <summary>CRC over [4..] @0, group no @4, total groups @6, presets in group @8, records @10.</summary>
        void HandlePresetGroup(byte[] d)
        {
            short groupNo = BitConverter.ToInt16(d, 4);
            short groups = BitConverter.ToInt16(d, 6);
            short count = BitConverter.ToInt16(d, 8);
            bool ok = BitConverter.ToUInt32(d, 0) == FrameCodec.Crc32Mcu(d, 4, d.Length - 4) && m_PendingDesign != null;
            if (groupNo <= 1) // a design without presets comes with one empty group numbered 0
                m_PendingPresets = new List<byte[]>();
            int pos = 10;
            for (int i = 0; ok && i < count; i++)
            {
                int len = BitConverter.ToInt32(d, pos);
                byte[] record = new byte[len];
                Array.Copy(d, pos, record, 0, len);
                m_PendingPresets.Add(record);
                pos += len;
            }
            byte[] reply = new byte[5];
            BitConverter.GetBytes(groupNo).CopyTo(reply, 0);
            BitConverter.GetBytes(groups).CopyTo(reply, 2);
            reply[4] = (byte)(ok ? 1 : 0);
            Send(0x80, 0x13, reply);
            if (ok && groupNo == groups)
            {
                m_Store.Design = m_PendingDesign;
                m_Store.Presets = m_PendingPresets;
                m_Store.Attributes.Clear();
                Program.Log("design stored: " + m_Store.Design.Length + " bytes, " + m_Store.Presets.Count + " presets");
                lock (m_Meters)
                    m_Meters.Clear();
                Later(300, () => Send(0x80, 0x07, null));
            }
        }

        void Upload()
        {
            Send(0x80, 0x15, m_Store.Design);
            if (m_Store.Design.Length == 0)
                return;
            List<byte[]> presets = m_Store.Presets;
            short total = (short)presets.Count;
            int first = 0;
            do
            {
                MemoryStream records = new MemoryStream();
                int count = 0;
                while (first + count < presets.Count && (count == 0 || records.Length + presets[first + count].Length <= 500000))
                {
                    records.Write(presets[first + count], 0, presets[first + count].Length);
                    count++;
                }
                byte[] data = new byte[6 + records.Length];
                BitConverter.GetBytes((short)(first + 1)).CopyTo(data, 0);
                BitConverter.GetBytes(total).CopyTo(data, 2);
                BitConverter.GetBytes((short)count).CopyTo(data, 4);
                records.ToArray().CopyTo(data, 6);
                Send(0x80, 0x16, data);
                first += count;
            }
            while (first < presets.Count);
        }

        /// <summary>
        /// Part 1: byte 1, int32 length, CRC32Mcu over [9..length), header (device type, firmware version, ...),
        /// images. Part 2: byte 2, int32 length, CRC32Mcu of the MCU image, image.
        /// </summary>
        void HandleUpgradePart(byte[] d)
        {
            byte part = d[0];
            uint crc = BitConverter.ToUInt32(d, 5);
            // Part 1 is one byte longer than its length, and that last byte is outside its CRC.
            // Part 2 pads the image to an even length; zero padding leaves its CRC unchanged.
            bool ok = crc == FrameCodec.Crc32Mcu(d, 9, part == 1 ? BitConverter.ToInt32(d, 1) - 9 : d.Length - 9);
            Send(0x80, 0x1B, new byte[] { part, (byte)(ok ? 1 : 2) });
            if (!ok)
                return;
            if (part == 1)
                m_Store.FirmwareImage = d;
            else
            {
                Array.Copy(m_Store.FirmwareImage, 13, m_Store.FirmwareVersion, 0, 4);
                Program.Log("firmware " + DeviceStore.VersionText(m_Store.FirmwareVersion) + " stored");
                Send(0x80, 0x1C, new byte[] { 1 });
                Later(500, Restart);
            }
        }

        /// <summary>GET_DEVICE_INFO_REPLY, 942 bytes.</summary>
        byte[] DeviceInfoLong()
        {
            DeviceStore s = m_Store;
            byte[] data = new byte[942];
            BitConverter.GetBytes(s.DeviceType).CopyTo(data, 0);
            DeviceStore.PutString(data, 4, 20, s.SN);
            s.Mac.CopyTo(data, 24);
            DeviceStore.PutString(data, 30, 20, s.ID);
            DeviceStore.PutString(data, 50, 120, s.Name);
            DeviceStore.PutString(data, 170, 200, s.Description);
            s.InternalIP.CopyTo(data, 370);
            s.Mask.CopyTo(data, 374);
            s.Gateway.CopyTo(data, 378);
            s.FirmwareVersion.CopyTo(data, 422);
            DeviceStore.PutString(data, 426, 96, s.FirmwareDescription);
            return data;
        }

        #endregion

        #region Meters

        /// <summary>
        /// Payload size of a module type's status record, as the designers' status parsers expect it;
        /// other types get 32 levels, enough for the parsers that take one level per channel.
        /// </summary>
        static int MeterPayloadLength(byte moduleType)
        {
            switch (moduleType)
            {
                case 1: return 40;                  // DM input: 10 peaks
                case 3: return 100;                 // DM AEC: 4 channels x (index + 6 levels)
                case 14: return 56;                 // feedback suppressor: 4 filters
                case 28: case 29: case 31: return 4;
                case 32: return 12;                 // ANC
                case 81: return 24;                 // AGC
                case 43: case 44: case 64: case 99: return 4;
                case 63: case 72: return 2;         // logic meter, USB output
                case 71: return 10;                 // USB input: 2 peaks + connected + streaming
                case 76: return 0;                  // room combiner: depends on its rooms and walls
                default: return 128;
            }
        }

        void SendMeters()
        {
            List<Tuple<byte, byte, short>> meters;
            lock (m_Meters)
                meters = new List<Tuple<byte, byte, short>>(m_Meters);
            if (meters.Count == 0)
                return;
            m_MeterPhase += 0.3;
            MemoryStream data = new MemoryStream();
            data.Write(BitConverter.GetBytes(m_TickTag), 0, 4);
            foreach (Tuple<byte, byte, short> meter in meters)
            {
                int len = MeterPayloadLength(meter.Item1);
                if (len == 0)
                    continue;
                byte[] record = new byte[6 + len];
                BitConverter.GetBytes((short)record.Length).CopyTo(record, 0);
                record[2] = meter.Item1;
                record[3] = meter.Item2;
                BitConverter.GetBytes(meter.Item3).CopyTo(record, 4);
                if (meter.Item1 == 3)
                {
                    for (int ch = 0; ch < 4; ch++)
                    {
                        record[6 + ch * 25] = (byte)ch;
                        for (int k = 0; k < 6; k++)
                            BitConverter.GetBytes((float)(0.01 + 0.005 * Math.Sin(m_MeterPhase + ch + k))).CopyTo(record, 7 + ch * 25 + k * 4);
                    }
                }
                else
                {
                    int i = 0;
                    for (; i + 4 <= len; i += 4)
                        BitConverter.GetBytes(MeterLevel(meter.Item1, i / 4)).CopyTo(record, 6 + i);
                    for (; i < len; i++)
                        record[6 + i] = (byte)(Math.Sin(m_MeterPhase + i) > 0 ? 1 : 0);
                }
                data.Write(record, 0, record.Length);
            }
            Send(0x80, 0x30, data.ToArray());
        }

        #endregion
    }
}
