using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text;
using System.Net.NetworkInformation;
using System.Net;
using RENRITIA.DrawLib;
using RENRITIA.Utils;
using System.Threading.Tasks;


namespace IXRATOR
{
    public class CUdpServer
    {
        public bool Running = false;

        UdpClient m_udpServer;

        #region Handle Commands

        private void HandleUdpCmd(byte[] cmd, IPEndPoint remoteEndPoint)
        {
            Log.Debug("<-- udp recv " + cmd.Length + " bytes from " + remoteEndPoint + " : "
                        + Util.BytesToStrHex(cmd));

            if (Util.BytesStartWith(cmd, CCmdProcessor.CMD_HEAD)
                && Util.BytesEndWith(cmd, new byte[] { CCmdProcessor.CMD_END }))
            {
                int dataLen = BitConverter.ToInt32(cmd, 6);
                if (cmd.Length == dataLen + 13)
                {
                    if (Util.BytesStartWith(cmd, 4, CCmdProcessor.CMD_BOOT_BROADCAST))
                        HandleCmdBootBroadcast(cmd, remoteEndPoint);
                    else if (Util.BytesStartWith(cmd, 4, CCmdProcessor.CMD_BROADCAST))
                        HandleCmdBroadcast(cmd, remoteEndPoint);
                    else if (Util.BytesStartWith(cmd, 4, CCmdProcessor.CMD_BROADCAST_DEVICEINFO))
                        HandleCmdBroadcastDeviceInfo(cmd, remoteEndPoint);
                    else if (Util.BytesStartWith(cmd, 4, CCmdProcessor.CMD_FIND_DEVICE_REPLY))
                        HandleCmdFindDeviceReply(cmd, remoteEndPoint);
                }
            }
        }

        private void HandleCmdBootBroadcast(byte[] cmd, IPEndPoint remoteEndPoint)
        {
            byte[] cmdReply;

            if (!Util.CheckCmdLength(cmd, 144, "BOOT_BROADCAST"))
                return;

            Log.Info("<-- udp recv BOOT_BROADCAST from " + remoteEndPoint);

            if (FormMain.m_FormUpgradeManager != null)
            {
                cmdReply = ComposeBootBroadcastReplyCmd(cmd, 1);
                SendBootBroadcastReply(cmdReply, remoteEndPoint, 0);
            }
            else
            {
                cmdReply = ComposeBootBroadcastReplyCmd(cmd, 0);
                Task.Factory.StartNew(() =>
                    {
                        SendBootBroadcastReply(cmdReply, remoteEndPoint, 1000);
                    }
                );
            }
        }

        private void SendBootBroadcastReply(byte[] cmdReply, IPEndPoint remoteEndPoint, int msDelay)
        {
            if (msDelay > 0)
                System.Threading.Thread.Sleep(msDelay);

            Log.Info("--> udp send BOOT_BROADCAST_REPLY to " + remoteEndPoint);
            m_udpServer.Send(cmdReply, cmdReply.Length, remoteEndPoint);
            Log.Debug("--> udp send to " + remoteEndPoint  + " : " + Util.BytesToStrHex(cmdReply));
        }

        private byte[] ComposeBootBroadcastReplyCmd(byte[] cmd, int status)
        {
            byte[] cmdReply = new byte[38];
            Array.Copy(CCmdProcessor.CMD_HEAD, 0, cmdReply, 0, 4);
            Array.Copy(CCmdProcessor.CMD_BOOT_BROADCAST_REPLY, 0, cmdReply, 4, 2);
            byte[] dataLen = BitConverter.GetBytes(25);
            Array.Copy(dataLen, 0, cmdReply, 6, dataLen.Length);
            Array.Copy(cmd, 10, cmdReply, 10, 24);
            cmdReply[34] = (byte)status;
            cmdReply[37] = CCmdProcessor.CMD_END;

            return cmdReply;
        }

        private void HandleCmdBroadcast(byte[] cmd, IPEndPoint remoteEndPoint)
        {
            if (!Util.CheckCmdLength(cmd, 144, "BROADCAST"))
                return;

            Log.Info("<-- udp recv BROADCAST from " + remoteEndPoint);

            byte[] deviceTypeBytes = new byte[4];
            byte[] deviceIdBytes = new byte[20];
            byte[] deviceNameBytes = new byte[120];

            Array.Copy(cmd, 10, deviceTypeBytes, 0, 4);
            Array.Copy(cmd, 14, deviceIdBytes, 0, 20);
            Array.Copy(cmd, 34, deviceNameBytes, 0, 120);

            string deviceID = Util.BytesToUTF8Str(deviceIdBytes);
            string deviceName = Util.BytesToUTF8Str(deviceNameBytes);

            //-- Process
            if (deviceTypeBytes[0] != 1)
                return;

            DeviceUpdatedInfo info = new DeviceUpdatedInfo();
            info.DeviceTypeBytes = deviceTypeBytes;
            info.DeviceIdBytes = deviceIdBytes;
            info.DeviceNameBytes = deviceNameBytes;
            info.DeviceID = deviceID;
            info.DeviceName = deviceName;
            info.LastActiveTime = Environment.TickCount;
            info.DeviceUdpIP = remoteEndPoint;

            CClient client = NetService.ClientManager.GetInUseDeviceByID(deviceID);
            if (client != null)
                UpdateExistedDeviceForBroadcast(client, info);
            else
                AddNewDeviceForBroadcast(info);
        }

        private void UpdateExistedDeviceForBroadcast(CClient client, DeviceUpdatedInfo info)
        {
            client.UpdateInfoExceptProtectionStatus(info);

            if (client.DeviceState.IsOnline)
            {
                FindDevice(client);
            }
            else if (client.DeviceState.IsReady)
            {
                client.RaiseDevicePropertiesChanged(); //just update device panel
            }
            else //offline or readyFailed or connectFailed
            {
                client.ToOnline();
                if (client.DesignView != null)
                    client.DesignView.ToEditMode();
                client.CloseAndRemove();
                FindDevice(client);
            }
        }

        private void AddNewDeviceForBroadcast(DeviceUpdatedInfo info)
        {
            CClient client = NetService.ClientManager.AddDevice();
            client.UpdateInfoExceptProtectionStatus(info);
            client.ToOnline();
            FindDevice(client);
        }

        public void SendBroadcastReply(CClient client)
        {
            byte[] cmd = ComposeBroadcastReplyCmd(client);
            Log.Info("--> udp send BROADCAST_REPLY to " + client.DeviceUdpIP);
            m_udpServer.Send(cmd, cmd.Length, client.DeviceUdpIP);
            Log.Debug("--> udp send to " + client.DeviceUdpIP + " : " + Util.BytesToStrHex(cmd));
        }

        private byte[] ComposeBroadcastReplyCmd(CClient client)
        {
            byte[] cmd = new byte[37];
            Array.Copy(CCmdProcessor.CMD_HEAD, 0, cmd, 0, 4);
            Array.Copy(CCmdProcessor.CMD_BROADCAST_REPLY, 0, cmd, 4, 2);
            byte[] dataLen = BitConverter.GetBytes(4 + 20);
            Array.Copy(dataLen, 0, cmd, 6, dataLen.Length);
            Array.Copy(client.DeviceInfo.DeviceTypeBytes, 0, cmd, 10, 4);
            Array.Copy(client.DeviceInfo.DeviceIdBytes, 0, cmd, 14, 20);

            #region copy CheckSum
            Byte[] check = CRC.CalcChecksum(cmd, 0, 34);
            cmd[34] = check[0];
            cmd[35] = check[1];
            #endregion
            cmd[36] = CCmdProcessor.CMD_END;

            return cmd;
        }

        private void FindDevice(CClient client)
        {
            byte[] cmd = ComposeFindDeviceCmd();
            Log.Info("--> udp send FIND_DEVICE to " + client.DeviceUdpIP);
            m_udpServer.Send(cmd, cmd.Length, client.DeviceUdpIP);
            Log.Debug("--> udp send to " + client.DeviceUdpIP + " : " + Util.BytesToStrHex(cmd));
        }

        private byte[] ComposeFindDeviceCmd()
        {
            byte[] cmd = new byte[13];
            Array.Copy(CCmdProcessor.CMD_HEAD, 0, cmd, 0, CCmdProcessor.CMD_HEAD.Length);
            Array.Copy(CCmdProcessor.CMD_FIND_DEVICE, 0, cmd, 4, CCmdProcessor.CMD_FIND_DEVICE.Length);

            #region copy CheckSum
            Byte[] check = CRC.CalcChecksum(cmd, 0, 10);
            cmd[10] = check[0];
            cmd[11] = check[1];
            #endregion
            cmd[12] = CCmdProcessor.CMD_END;

            return cmd;
        }

        private void HandleCmdFindDeviceReply(byte[] cmd, IPEndPoint remoteEndPoint)
        {
            if (!Util.CheckCmdLength(cmd, 176, "FIND_DEVICE_REPLY"))
                return;

            Log.Info("<-- udp recv FIND_DEVICE_REPLY from " + remoteEndPoint);

            byte[] deviceTypeBytes = new byte[4];
            byte[] deviceIdBytes = new byte[20];
            byte[] deviceNameBytes = new byte[120];
            byte[] ipBytes = new byte[4];

            Array.Copy(cmd, 10, deviceTypeBytes, 0, 4);
            string deviceSN = Util.BytesToUTF8Str(cmd, 14, 20);

            Array.Copy(cmd, 34, deviceIdBytes, 0, 20);
            Array.Copy(cmd, 54, deviceNameBytes, 0, 120);
            string firmwareVersion = Util.BytesIsAllZero(cmd, 174, 4)
                ? "" : Util.VersionBytesToStr(cmd, 174);

            EnumProtectionStatus protectionStatus 
                = cmd[178] == 1 ? EnumProtectionStatus.ProtectionOn : EnumProtectionStatus.ProtectionOff;

            Array.Copy(cmd, 182, ipBytes, 0, 4);

            string deviceID = Util.BytesToUTF8Str(deviceIdBytes);
            string deviceName = Util.BytesToUTF8Str(deviceNameBytes);
            string connectedIP = Util.IPToStr(ipBytes);

            if (deviceTypeBytes[0] != 1)
                return;

            //-- Process
            DeviceUpdatedInfo info = new DeviceUpdatedInfo();
            info.DeviceTypeBytes = deviceTypeBytes;
            info.DeviceIdBytes = deviceIdBytes;
            info.DeviceNameBytes = deviceNameBytes;
            info.DeviceSN = deviceSN;
            info.DeviceID = deviceID;
            info.DeviceName = deviceName;
            info.FirmwareVersion = firmwareVersion;
            info.ProtectionStatus = protectionStatus;
            info.LastActiveTime = Environment.TickCount;
            info.DeviceUdpIP = remoteEndPoint;
            info.ConnectedIP = connectedIP;

            CClient client = NetService.ClientManager.GetInUseDeviceByID(deviceID);
            if (client != null)
            {
                UpdateExistedDeviceForFindDeviceReply(client, info);
            }
            else
            {
                AddNewDeviceForFindDeviceReply(info);
            }
        }

        private void UpdateExistedDeviceForFindDeviceReply(CClient client, DeviceUpdatedInfo info)
        {
            if (client.DeviceState.IsOnlineOrReady || client.DeviceState.IsConnectedByOther)
            {
                client.UpdateInfo(info);
                client.ToReady();
            }
        }

        private void AddNewDeviceForFindDeviceReply(DeviceUpdatedInfo info)
        {
            CClient device = NetService.ClientManager.AddDevice();
            device.UpdateInfo(info);
            device.ToReady();
        }

        private void HandleCmdBroadcastDeviceInfo(byte[] cmd, IPEndPoint remoteEndPoint)
        {
            if (!Util.CheckCmdLength(cmd, 176, "BROADCAST_DEVICEINFO"))
                return;

            Log.Info("<-- udp recv BROADCAST_DEVICEINFO from " + remoteEndPoint);

            byte[] deviceTypeBytes = new byte[4];
            byte[] deviceIdBytes = new byte[20];
            byte[] deviceNameBytes = new byte[120];
            byte[] ipBytes = new byte[4];

            Array.Copy(cmd, 10, deviceTypeBytes, 0, 4);
            string deviceSN = Util.BytesToUTF8Str(cmd, 14, 20);

            Array.Copy(cmd, 34, deviceIdBytes, 0, 20);
            Array.Copy(cmd, 54, deviceNameBytes, 0, 120);
            string firmwareVersion = Util.BytesIsAllZero(cmd, 174, 4)
                ? "" : Util.VersionBytesToStr(cmd, 174);

            EnumProtectionStatus protectionStatus
                = cmd[178] == 1 ? EnumProtectionStatus.ProtectionOn : EnumProtectionStatus.ProtectionOff;

            Array.Copy(cmd, 182, ipBytes, 0, 4);

            string deviceID = Util.BytesToUTF8Str(deviceIdBytes);
            string deviceName = Util.BytesToUTF8Str(deviceNameBytes);
            string connectedIP = Util.IPToStr(ipBytes);

            //-- Process
            if (deviceTypeBytes[0] != 1)
                return;

            DeviceUpdatedInfo info = new DeviceUpdatedInfo();
            info.DeviceTypeBytes = deviceTypeBytes;
            info.DeviceIdBytes = deviceIdBytes;
            info.DeviceNameBytes = deviceNameBytes;
            info.DeviceSN = deviceSN;
            info.DeviceID = deviceID;
            info.DeviceName = deviceName;
            info.FirmwareVersion = firmwareVersion;
            info.ProtectionStatus = protectionStatus;
            info.LastActiveTime = Environment.TickCount;
            info.DeviceUdpIP = remoteEndPoint;
            info.ConnectedIP = connectedIP;

            CClient client = NetService.ClientManager.GetInUseDeviceByID(deviceID);
            if (client != null)
                UpdateExistedDeviceForBroadcastDeviceInfo(client, info);
            else
                AddNewDeviceForBroadcastDeviceInfo(info);
        }

        private void UpdateExistedDeviceForBroadcastDeviceInfo(CClient client, DeviceUpdatedInfo info)
        {
            if (client.DeviceState.IsOnlineOrReady || client.DeviceState.IsConnectedByOther)
            {
                client.UpdateInfo(info);
                client.ToConnectedByOther();
            }

            else if (client.DeviceState.IsConnecting || client.DeviceState.IsConnected)
            {
                client.UpdateInfo(info);
            }
        }

        private void AddNewDeviceForBroadcastDeviceInfo(DeviceUpdatedInfo info)
        {
            CClient device = NetService.ClientManager.AddDevice();
            device.UpdateInfo(info);
            device.ToConnectedByOther();
        }

        #endregion

        #region Start Stop Server

        public bool StartUdpServer()
        {
            IPAddress listenIP = UtilClient.GetLocalListenIPAddress();

            try
            {
                IPEndPoint localEndPoint = new IPEndPoint(listenIP, AppSettings.UdpServerPort);
                m_udpServer = new UdpClient(localEndPoint);
                PreventConnectResetError(m_udpServer);
                m_udpServer.BeginReceive(new AsyncCallback(UdpReadCallback), null);
                Log.Info("UDP server listens on port " + AppSettings.UdpServerPort);
                Running = true;

                return true;
            }
            catch (Exception ex)
            {
                if (ex is SocketException)
                {
                    SocketException socketEx = ex as SocketException;
                    ShowUdpSocketErrMsg(socketEx, listenIP);
                }


                Log.Error("Exception in StartUdpServer(): " + ex.ToString());
                try
                {
                    if (m_udpServer != null)
                    {
                        m_udpServer.Close();
                        m_udpServer = null;
                    }
                }
                catch (System.Exception ex2)
                {
                    Log.Error("Exception in m_udpServer.Close(): " + ex2.ToString());
                }
                return false;
            }
        }

        /// <summary>
        /// Prevent connect reset error (SIO_UDP_CONNRESET) when an ICMP "Port Unreachable" is received.
        /// </summary>
        private void PreventConnectResetError(UdpClient client)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return; // Windows-only ioctl, it throws elsewhere (Mono)
            client.Client.IOControl(
            -1744830452,
            new byte[4] { 0, 0, 0, 0 }, null);
        }

        public void StopUdpServer()
        {
            Running = false;

            try
            {
                if (m_udpServer != null)
                {
                    m_udpServer.Close();
                    m_udpServer = null;
                    Log.Info("UDP Server stopped.");
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("Exception in StopUdpServer(): " + ex.ToString());
            }
        }

        private void ShowUdpSocketErrMsg(SocketException socketEx, IPAddress listenIP)
        {
            if (socketEx == null)
                return;

            if (socketEx.SocketErrorCode == SocketError.AddressAlreadyInUse)
            {
                CMsgBox.MsgBoxErr("UDP port " + AppSettings.UdpServerPort
                                + " is in use by other application, please check and free this port.");
            }
            else if (socketEx.SocketErrorCode == SocketError.AddressNotAvailable)
            {
                CMsgBox.MsgBoxErr("IP address " + listenIP
                                + " is not valid, please check network settings.");
            }
        }
        #endregion

        private void UdpReadCallback(IAsyncResult ar)
        {
            lock (this)
            {
                if (!Running || m_udpServer == null)
                    return;

                IPEndPoint remoteEndPoint = new IPEndPoint(IPAddress.Any, 0);

                try
                {
                    byte[] cmd = m_udpServer.EndReceive(ar, ref remoteEndPoint);

                    HandleUdpCmd(cmd, remoteEndPoint);
                }
                catch (Exception ex)
                {
                    Log.Error("UdpReadCallback exception: " + ex.ToString());
                }
                finally
                {
                    if (Running && m_udpServer != null)
                        UdpBeginReceive();
                }
            }
        }

        private void UdpBeginReceive()
        {
            try
            {
                m_udpServer.BeginReceive(new AsyncCallback(UdpReadCallback), null);
            }
            catch (Exception ex)
            {
                Log.Error("m_udpServer.BeginReceive exception: " + ex.ToString());
                FormMain.Instance.StopService();
            }
        }
    }
}
