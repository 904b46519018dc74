using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Timers;
using System.Threading.Tasks;
using System.Threading;
using JALLAZO.Net.Cmd;
using RENRITIA.JALLAZO.Net.Cmd;
using UpgradeManager = RENRITIA.Upgrade.JALLAZO.UpgradeManager;
using RENRITIA.Utils;
using Log = RENRITIA.Utils.Log;

namespace RENRITIA.JALLAZO
{
    public class DeviceUpdatedInfo
    {
        public byte[] DeviceTypeBytes ;
	    public byte[] DeviceIdBytes;
        public byte[] DeviceNameBytes;
	    public string DeviceSN;
        public string DeviceID;
	    public string DeviceName;
	    public string FirmwareVersion;
        public EnumProtectionStatus ProtectionStatus;
	    public int LastActiveTime;
        public IPEndPoint DeviceUdpIP ;
        public string ConnectedIP;
    }

    public class CUdpServer
    {
        public Boolean Running = false;
        UdpClient m_udpServer;
        ICmdPacker CmdPacker = new DM8500CmdPacker();ICmdUnpacker CmdUnpacker = new DM8500CmdUnpacker();

        #region handle udp cmd

        void HandleUdpCmd(byte[] cmd, IPEndPoint remoteEndPoint)
        {
            String peerAdd = remoteEndPoint.Address.ToString();
            Log.Debug("<-- udp recv " + cmd.Length + " bytes from " + remoteEndPoint + " : " + Util.BytesToStrHex(cmd));

            CmdBuf cmdBuf = new DM8500CmdBuf();
            cmdBuf.Buf = cmd;
            cmdBuf.EndIndex = cmd.Length;
            List<byte[]> list = cmdBuf.ParseCmds();

            for (int i = 0; i < list.Count; i++)
            {
                HandleCmd(list[i], remoteEndPoint);
            }

        }

        void HandleCmd(byte[] wholeCmd, IPEndPoint remoteEndPoint)
        {
            RENRITIA.JALLAZO.Net.Cmd.CCmdRaw cmdRaw = this.CmdUnpacker.Unpack(wholeCmd);
            byte[] cmd = cmdRaw.CmdData;
            
            if (cmdRaw.IsCmd(CmdList.CMD_BOOT_BROADCAST))
                HandleCmdBootBroadcast(cmd, remoteEndPoint);
            else if (cmdRaw.IsCmd(CmdList.CMD_BROADCAST))
                HandleCmdBroadcast(cmd, remoteEndPoint);
            else if (cmdRaw.IsCmd(CmdList.CMD_BROADCAST_DEVICEINFO))
                HandleCmdBroadcastDeviceInfo(cmd, remoteEndPoint);
            else if (cmdRaw.IsCmd(CmdList.CMD_FIND_DEVICE_REPLY))
                HandleCmdFindDeviceReply(cmd, remoteEndPoint);
        }


        void HandleCmdBootBroadcast(byte[] cmd, IPEndPoint remoteEndPoint)
        {
            if (!Util.CheckCmdDataLength(cmd, 24 + 120, "BOOT_BROADCAST"))
                return;

            Log.Info("<-- udp recv BOOT_BROADCAST from " + remoteEndPoint);

            byte[] cmdReply;
            if (UpgradeManager.Instance.IsWindowOpen)
            {
                cmdReply = ComposeBootBroadcastReplyCmd(cmd, (int)EnumUpgradeStatus.ModuleInUse);
                SendBootBroadcastReply(cmdReply, remoteEndPoint);
            }
            else
            {
                // delay 1 second, conenct got the boot broadcast, wait for boot find device reply to get DBdata.
                cmdReply = ComposeBootBroadcastReplyCmd(cmd, (int)EnumUpgradeStatus.Unknown);
                Task.Factory.StartNew(() =>
                {
                    SendBootBroadcastReply(cmdReply, remoteEndPoint, 1000);
                });

            }
        }



        void SendCmd(byte[] cmdID, byte[] data, IPEndPoint remoteEndPoint)
        {
            if (cmdID.Length != 2)
                return;

            if (data == null)
                data = new byte[0];

            byte[] realCmd = CmdPacker.Pack(cmdID, 0, data);

            if (realCmd == null)
                return;

            m_udpServer.Send(realCmd, realCmd.Length, remoteEndPoint);
        }

        void SendBootBroadcastReply(byte[] cmdReply, IPEndPoint remoteEndPoint, int msDelay = 0)
        {
            if(msDelay > 0)
                Thread.Sleep(msDelay);
            Log.Info("--> udp send BOOT_BROADCAST_REPLY to " + remoteEndPoint);
            SendCmd(CmdList.CMD_BOOT_BROADCAST_REPLY, cmdReply, remoteEndPoint);
            Log.Debug("--> udp send to " + remoteEndPoint + " : " + Util.BytesToStrHex(cmdReply));
        }

        byte[] ComposeBootBroadcastReplyCmd(byte[] cmd, int status)
        {
            // device type + device id + status
            byte[] data = new byte[4 + 20 + 1]; 

            Array.Copy(cmd, 0, data, 0, 4 + 20);
            data[4 + 20] = (byte)status;

            return data;
        }

        void HandleCmdBroadcast(byte[] cmd, IPEndPoint remoteEndPoint)
        {
            if (!Util.CheckCmdDataLength(cmd, 4 + 20 + 120, "BROADCAST"))
                return;

            Log.Info("<-- udp recv BROADCAST from " + remoteEndPoint);
              
            byte[] deviceType = new byte[4];
            byte[] deviceId = new byte[20];
            byte[] deviceName = new byte[120];

            Array.Copy(cmd, 0, deviceType, 0, 4);
            Array.Copy(cmd, 4, deviceId, 0, 20);
            Array.Copy(cmd, 24, deviceName, 0, 120);
            String deviceID = Util.BytesToUTF8Str(deviceId);
            String deviceNameStr = Util.BytesToUTF8Str(deviceName);
            EnumDeviceType devType = (EnumDeviceType)BitConverter.ToInt32(deviceType, 0);

            if (devType != EnumDeviceType.JALLAZO)
                return;

            DeviceUpdatedInfo info = new DeviceUpdatedInfo();
            info.DeviceTypeBytes = deviceType;
            info.DeviceIdBytes = deviceId;
            info.DeviceNameBytes = deviceName;
            info.DeviceID = deviceID;
            info.DeviceName = deviceNameStr;

            info.LastActiveTime = Environment.TickCount;
            info.DeviceUdpIP = remoteEndPoint ;

            CClient client = NetService.ClientManager.GetInUseDeviceByID(deviceID);
            if (client != null)
                // device list will search deviceid
                UpdateExistedDeviceForBroadcast(client, info);
            else
                AddNewDeviceForBroadcast(info);

        }

        void UpdateExistedDeviceForBroadcast(CClient client, DeviceUpdatedInfo info)
        {
            // update properties except protection status
            client.UpdateInfoExceptProtectionStatus(info);

            if (client.DeviceState.IsOnline)
            {
                FindDevice(client);
            }
            else if (client.DeviceState.IsReady)
            {
                client.RaiseDevicePropertiesChanged();
            }
            else
            {
                client.ToOnline();

                // DeviceList or Uninstall may delete it
                if(client.DesignView != null)
                    client.DesignView.ToEditMode();
                client.CloseAndRemove();
                FindDevice(client);
            }
        }

        void AddNewDeviceForBroadcast(DeviceUpdatedInfo info)
        {
            CClient client = NetService.ClientManager.AddDevice();
            //update values except Protection Status
            client.UpdateInfoExceptProtectionStatus(info);
            client.ToOnline();
            FindDevice(client);
        }

        public void SendBroadcastReply(CClient client)
        {
            byte[] cmdReply = ComposeBroadcastReplyCmd(client);
            Log.Info("--> udp send BROADCAST_REPLY to " + client.DeviceUdpIP);
            SendCmd(CmdList.CMD_BROADCAST_REPLY, cmdReply, client.DeviceUdpIP);
            Log.Debug("--> udp send to " + client.DeviceUdpIP + " : " + Util.BytesToStrHex(cmdReply));
        }

        byte[] ComposeBroadcastReplyCmd(CClient client)
        {
            // device type + device id
            byte[] data = new byte[4 + 20];
            Array.Copy(client.DeviceInfo.DeviceTypeBytes, 0, data, 0, 4);
            Array.Copy(client.DeviceInfo.DeviceIdBytes, 0, data, 4, 20);

            return data;
        }


        void FindDevice(CClient client)
        {
            byte[] data = new byte[0];
            Log.Info("--> udp send FIND_DEVICE to " + client.DeviceUdpIP);
            SendCmd(CmdList.CMD_FIND_DEVICE, data, client.DeviceUdpIP);
            Log.Debug("--> udp send to " + client.DeviceUdpIP + " : " + Util.BytesToStrHex(data));

        }

        void HandleCmdFindDeviceReply(byte[] cmd, IPEndPoint remoteEndPoint)
        {
            if (!Util.CheckCmdDataLength(cmd, 4 + 20 + 20 + 120 + 4 + 4 + 4, "FIND_DEVICE_REPLY"))
                return;

            Log.Info("<-- udp recv FIND_DEVICE_REPLY from " + remoteEndPoint);

            byte[] deviceType = new byte[4];
            byte[] deviceId = new byte[20];
            byte[] deviceName = new byte[120];
            byte[] ipv4 = new byte[4];
            
            Array.Copy(cmd, 0, deviceType, 0, 4);

            String deviceSN = Util.BytesToUTF8Str(cmd, 4, 20);

            Array.Copy(cmd, 24, deviceId, 0, 20);

            Array.Copy(cmd, 44, deviceName, 0, 120);

            String deviceUpdate = Util.BytesIsAllZero(cmd, 160 + 4, 4) ? "" : Util.VersionBytesToStr(cmd, 160 + 4);
            EnumProtectionStatus deviceProtectionStatus = cmd[160 + 4 + 4] == 1 ? EnumProtectionStatus.ProtectionOn : EnumProtectionStatus.ProtectionOff;
            
            Array.Copy(cmd, 160 + 4 + 4 + 4, ipv4, 0, 4);

            String deviceID = Util.BytesToUTF8Str(deviceId);
            String deviceNameStr = Util.BytesToUTF8Str(deviceName);
            String ipStr = Util.IPToStr(ipv4);
            EnumDeviceType devType = (EnumDeviceType)BitConverter.ToInt32(deviceType, 0);

            if (devType != EnumDeviceType.JALLAZO)
                return;

            DeviceUpdatedInfo info = new DeviceUpdatedInfo();
            info.DeviceTypeBytes = deviceType;
            info.DeviceIdBytes = deviceId;
            info.DeviceNameBytes = deviceName;
            info.DeviceSN = deviceSN;

            info.DeviceID = deviceID;
            info.DeviceName = deviceNameStr;
            info.FirmwareVersion = deviceUpdate;
            info.ProtectionStatus = deviceProtectionStatus;
            info.LastActiveTime = Environment.TickCount;
            info.DeviceUdpIP = remoteEndPoint;
            info.ConnectedIP = ipStr;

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

        void UpdateExistedDeviceForFindDeviceReply(CClient client, DeviceUpdatedInfo info)
        {
            if (client.DeviceState.IsOnlineOrReady || client.DeviceState.IsConnectedByOther)
            {
                // ensure device property is updated to latest, incase connect dismiss handle broadcast device info
                client.UpdateInfo(info);
                client.ToReady();
            }
        }




        void AddNewDeviceForFindDeviceReply(DeviceUpdatedInfo info)
        {
            CClient client = NetService.ClientManager.AddDevice();
            client.UpdateInfo(info);
            client.ToReady();
        }

        void HandleCmdBroadcastDeviceInfo(byte[] cmd, IPEndPoint remoteEndPoint)
        {

            if (!Util.CheckCmdDataLength(cmd, 4 + 20 + 20 + 120 + 4 + 4 + 4, "BROADCAST_DEVICEINFO"))
                return;

            Log.Info("<-- udp recv BROADCAST_DEVICEINFO from " + remoteEndPoint);

            byte[] deviceType = new byte[4];
            byte[] deviceId = new byte[20];
            byte[] deviceName = new byte[120];
            byte[] ipv4 = new byte[4];
            
            Array.Copy(cmd, 0, deviceType, 0, 4);

            String deviceSN = Util.BytesToUTF8Str(cmd, 4, 20);

            Array.Copy(cmd, 24, deviceId, 0, 20);

            Array.Copy(cmd, 44, deviceName, 0, 120);

            String deviceUpdate = Util.BytesIsAllZero(cmd, 160 + 4, 4) ? "" : Util.VersionBytesToStr(cmd, 160 + 4);
            EnumProtectionStatus deviceProtectionStatus = cmd[160 + 4 + 4] == 1 ? EnumProtectionStatus.ProtectionOn : EnumProtectionStatus.ProtectionOff;
            
            Array.Copy(cmd, 160 + 4 + 4 + 4, ipv4, 0, 4);

            String deviceID = Util.BytesToUTF8Str(deviceId);
            String deviceNameStr = Util.BytesToUTF8Str(deviceName);
            String ipStr = Util.IPToStr(ipv4);
            EnumDeviceType devType = (EnumDeviceType)BitConverter.ToInt32(deviceType, 0);

            if (devType != EnumDeviceType.JALLAZO)
                return;

            DeviceUpdatedInfo info = new DeviceUpdatedInfo();
            info.DeviceTypeBytes = deviceType;
            info.DeviceIdBytes = deviceId;
            info.DeviceNameBytes = deviceName;
            info.DeviceSN = deviceSN;

            info.DeviceID = deviceID;
            info.DeviceName = deviceNameStr;
            info.FirmwareVersion = deviceUpdate;
            info.ProtectionStatus = deviceProtectionStatus;
            info.LastActiveTime = Environment.TickCount;
            info.DeviceUdpIP = remoteEndPoint;
            info.ConnectedIP = ipStr;

            CClient client = NetService.ClientManager.GetInUseDeviceByID(deviceID);

            if (client != null)
                UpdateExistedDeviceForBroadcastDeviceInfo(client, info);
            else
                AddNewDeviceForBroadcastDeviceInfo(info);
        }

        void UpdateExistedDeviceForBroadcastDeviceInfo(CClient client, DeviceUpdatedInfo info)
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

        void AddNewDeviceForBroadcastDeviceInfo(DeviceUpdatedInfo info)
        {
            CClient client = NetService.ClientManager.AddDevice();
            client.UpdateInfo(info);
            client.ToConnectedByOther();
        }

        #endregion

        #region udp server

        public bool StartUdpServer()
        {
            IPAddress ip = UtilClient.GetLocalListenIPAddress();

            try
            {
                IPEndPoint localEp = new IPEndPoint(ip, AppSettings.UdpListenPort);

                m_udpServer = new UdpClient(localEp);
                this.PreventConnectResetError(m_udpServer);

                m_udpServer.BeginReceive(new AsyncCallback(UdpReadCallback), null);
                Log.Info("UDP server listens on port " + AppSettings.UdpListenPort);
                Running = true;
                return true;
            }
            catch (Exception ex)
            {
                if (ex is SocketException)
                {
                    SocketException socketEx = (ex as SocketException);
                    ShowUdpSocketErrMsg(socketEx, ip);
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
                catch (Exception ex_closeServer)
                {
                    Log.Error("Exception in m_udpServer.Close(): " + ex_closeServer.ToString());
                }
                return false;
            }
        }
        private void PreventConnectResetError(UdpClient client)
        {
            //SIO_UDP_CONNRESET
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return; // Windows-only ioctl, it throws elsewhere (Mono)
            client.Client.IOControl(unchecked((int)0x9800000C), new byte[4], null);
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
            catch (Exception ex)
            {

                Log.Error("Exception in StopUdpServer(): " + ex.ToString());
            }

        }

        void ShowUdpSocketErrMsg(SocketException socketEx, IPAddress listenIP)
        {
            if (socketEx == null)
                return;

            if (socketEx.SocketErrorCode == SocketError.AddressAlreadyInUse)
            {
                CMsgBox.MsgBoxErr("UDP port " + AppSettings.UdpListenPort + " is in use by other application, please check and free this port.");
            }
            else if (socketEx.SocketErrorCode == SocketError.AddressNotAvailable)
            {
                CMsgBox.MsgBoxErr("IP address " + listenIP + " is not valid, please check network settings.");
            }
        }

      

        // Udp Receive
        void UdpReadCallback(IAsyncResult ar)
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

                if (Running && m_udpServer != null)
                    UdpBeginReceive();
            }
        }

       
        void UdpBeginReceive()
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
        #endregion
    }
}
