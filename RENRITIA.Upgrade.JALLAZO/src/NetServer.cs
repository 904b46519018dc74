/*
 * Finds devices on the network by UDP broadcast and keeps the shared Clients list, guarded by
 * LockClients, in step with them. StartUdpServer binds a socket on all addresses and starts a
 * BeginReceive loop. SendBroadcast sends one discovery frame to each cached broadcast address.
 * Replies flow through UdpReadCallback, HandleUdpCmd and HandleCmdBroadcastReply, which adds or
 * refreshes a CClient keyed by serial number. A background thread started by StartMonitor runs
 * HandleTick every second to close quiet TCP clients and drop disconnected ones. Manager must be
 * set first, as it supplies the ports, the device type and UpdateDeviceList.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using RENRITIA.Utils;

namespace RENRITIA.Upgrade.JALLAZO
{
    // for network communication
    public class NetServer
    {
        public List<CClient> Clients = new List<CClient>(); // all Client are here, including 3 types: new, logined, disconnected but not removed.
        /// <summary>
        /// Guards Clients: the idle check and GetClientAt take the read lock, while the
        /// broadcast-reply handler, Stop and HandleTick's removal pass take the write lock.
        /// </summary>
        public ReaderWriterLockSlim LockClients = new ReaderWriterLockSlim();

        public DeviceManager Manager;

        /// <summary>
        /// Cached broadcast targets keyed by address. The list is built lazily on the first send
        /// and discarded by ResetNetworkCards, both under m_NetworkLockObj.
        /// </summary>
        private System.Collections.Generic.SortedList<string, TNetworkCard> m_BoardcastAddressList = null;
        private object m_NetworkLockObj = new object();

        public CClient GetClientAt(int i)
        {
            if (!LockClients.IsReadLockHeld) LockClients.EnterReadLock();
            try
            {
                // An index outside 0..Count-1 gives null rather than an exception.
                if (i < 0 || i >= Clients.Count) return null;
                    else return Clients[i];
            }
            finally
            {
                if (LockClients.IsReadLockHeld) LockClients.ExitReadLock();
            }
        }

        /// <summary>
        /// Stops the UDP side first, so no further broadcast reply is handled, then signals the
        /// monitor thread and closes every client under the write lock.
        /// </summary>
        public void Stop()
        {
            StopUdpServer();

            StopMonitor(); // stop monitor thread -- no need to wait for thread join

            if (!LockClients.IsWriteLockHeld) LockClients.EnterWriteLock();
            try
            {
                foreach (var client in Clients)
                {
                    client.CloseAndRemove();
                }
            }
            finally
            {
                if (LockClients.IsWriteLockHeld) LockClients.ExitWriteLock();
            }
        }

        private Thread threadPeriodic; // DO NOT BLOCK THIS THREAD
        private bool Exiting = false;
        public void StartMonitor()
        {
            // Only the first call creates the thread; being a background thread, it does not keep
            // the process alive. Later calls, even after StopMonitor, start nothing because
            // threadPeriodic is never cleared.
            if (threadPeriodic == null)
            {
                threadPeriodic = new Thread(ThreadFuncPeriodic);
                threadPeriodic.IsBackground = true;
                threadPeriodic.Start();
            }
        }
        public void StopMonitor()
        {
            // This only raises the flag. The thread leaves its loop after the current tick and
            // sleep, within about a second.
            Exiting = true;
        }

        private void ThreadFuncPeriodic()
        {
            while (!Exiting)
            {
                HandleTick();

                Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Works in two passes. Pass one closes connected, non-upgrading clients idle for 30 s or
        /// more. Pass two, under the write lock, removes disconnected clients once
        /// Util.IsTimeElapsed reports 5000 ms since LastActiveTime. UpdateDeviceList is called
        /// once, after both locks are released, if either pass changed anything.
        /// </summary>
        private void HandleTick()
        {
            bool ListChanged = false;
            if (!LockClients.IsReadLockHeld) LockClients.EnterReadLock();
            try
            {
                for (int i = Clients.Count - 1; i >= 0; i--)
                {
                    var client = Clients[i];
                    if (!client.TcpNotConnected && !client.IsUpgrading)
                    {
                        // TickCount counts milliseconds. For example, LastActiveTime 100000 and
                        // now 131000 gives 31000, past the 30000 limit. Clients in the middle of
                        // an upgrade are exempt however long they stay quiet.
                        int _elapsed = Environment.TickCount - client.LastActiveTime;
                        if (_elapsed >= 30000)
                        {
                            Utils.Log.Error("tcp have not received ETH_CONNECT_TICK for " + _elapsed + " ms " + client.RemoteEndPoint + "  ID(" + client.DeviceSN + ")");
                            client.CloseAndRemove(); // CloseAndRemove() in-this-thread without needing thread-join

                            ListChanged = true;
                        }
                    }
                }
            }
            finally
            {
                if (LockClients.IsReadLockHeld) LockClients.ExitReadLock();
            }

            if (!LockClients.IsWriteLockHeld) LockClients.EnterWriteLock();
            try
            {
                // Walking backwards lets Remove drop the current entry without shifting one that
                // has not been visited yet.
                for (int i = Clients.Count - 1; i >= 0; i--)
                {
                    var client = Clients[i];
                    if (client.TcpNotConnected)
                    {
                        if (Util.IsTimeElapsed(client.LastActiveTime, 5000))
                        {
                            Clients.Remove(client);

                            ListChanged = true;
                        }
                    }
                }
            }
            finally
            {
                if (LockClients.IsWriteLockHeld) LockClients.ExitWriteLock();
            }

            if (ListChanged) Manager.UpdateDeviceList();
        }

        private System.Net.Sockets.UdpClient Udp; // udp receive and replay commands from clients
        public bool StartUdpServer()
        {
            if (Udp != null) return true;

            System.Net.IPAddress ipAddress = System.Net.IPAddress.Parse("0.0.0.0"); // listen all IP addresses
            try
            {
                // Drops the cached broadcast list, so the next send reads the network cards
                // afresh.
                ResetNetworkCards();

                System.Net.IPEndPoint localEndPoint = new System.Net.IPEndPoint(ipAddress, Manager.UiUdpServerPort);
                Udp = new System.Net.Sockets.UdpClient(localEndPoint);
                PreventConnectResetError(Udp);

                Udp.BeginReceive(UdpReadCallback, null);

                Utils.Log.Info("UDP server listens on port " + Manager.UiUdpServerPort);
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Error("Exception in StartUdpServer(): " + ex);
                if (ex is System.Net.Sockets.SocketException)
                {
                    System.Net.Sockets.SocketException socketEx = (ex as System.Net.Sockets.SocketException);
                    ShowUdpSocketErrMsg(socketEx, ipAddress);
                }
                // Closes a socket that may have been bound before a later step threw, so a retry
                // starts from Udp == null.
                SaveCloeUdpClient();
                return false;
            }
        }
        private void SaveCloeUdpClient()
        {
            try
            {
                if (Udp != null)
                {
                    Udp.Close();
                    Udp = null;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Error("Exception in m_udpServer.Close(): " + ex);
            }

        }
        private void PreventConnectResetError(System.Net.Sockets.UdpClient client)
        {
            //重写Udp连接方法,避免因对方主机未开启服务而关闭Udp连接
            const uint IOC_IN = 0x80000000;
            const uint IOC_VENDOR = 0x18000000;
            // The control code is built from the Winsock IOC bits. Passing four zero bytes
            // switches connection-reset reporting off, so an ICMP port-unreachable from a device
            // that is not listening does not surface as an error on the next receive.
            uint IOC_UDP_CONNRESET = IOC_IN | IOC_VENDOR | 12;
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return; // Windows-only ioctl, it throws elsewhere (Mono)
            client.Client.IOControl((int)IOC_UDP_CONNRESET, new byte[] { Convert.ToByte(false), Convert.ToByte(false), Convert.ToByte(false), Convert.ToByte(false) }, null);
        }
        private void ShowUdpSocketErrMsg(System.Net.Sockets.SocketException socketEx, System.Net.IPAddress listenIP)
        {
            if (socketEx == null) return;
            if (socketEx.SocketErrorCode == System.Net.Sockets.SocketError.AddressAlreadyInUse)
            {
                // Sets the main form's IsExiting flag before showing the error for a port that is
                // already taken.
                FormUpgradeManager.Instance.IsExiting = true;
                CMsgBox.MsgBoxErr("UDP address is already in use.");
            }
            else if (socketEx.SocketErrorCode == System.Net.Sockets.SocketError.AddressNotAvailable)
            {
                CMsgBox.MsgBoxErr("IP address " + listenIP + " is not valid, please check network settings.");
            }
        }
        private void StopUdpServer()
        {
            ResetNetworkCards();
            try
            {
                if (Udp != null)
                {
                    // Cleared before closing, so a pending UdpReadCallback does not re-arm on the closed socket.
                    var udp = Udp;
                    Udp = null;
                    udp.Close();

                    Utils.Log.Info("UDP Server stopped.");
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Error("Exception in StopUdpServer(): " + ex);
            }
        }


        public void SendBroadcast()
        {
            SendBroadcastExtend();
        }
        // send udp broadcast on all network cards with boardcast address.
        protected void SendBroadcastExtend()
        {
            if (Udp == null) return;

            // One frame is built and sent to every address. The destination is the device's UDP
            // port, while replies come back to the local port bound in StartUdpServer.
            var cmd = ComposeCmdBroadcast(Manager.DeviceType);

            string sBoardcast = "";
            TNetworkCard cardInfo = null;
            // broadcast on all network card
            System.Collections.Generic.SortedList<string, TNetworkCard> _boardcastAddressList = null;
            lock (m_NetworkLockObj)
            {
                if (m_BoardcastAddressList == null)
                    m_BoardcastAddressList = GetBoardcastAddressList();
                _boardcastAddressList = m_BoardcastAddressList;
            }
            try
            {
                for (var i = 0; i < _boardcastAddressList.Count; i++)
                {
                    cardInfo = _boardcastAddressList.Values[i];
                    sBoardcast = cardInfo.BoardcastAddress;
                    SendBroadcastOne(Udp, cmd, sBoardcast, Manager.DeviceUdpServerPort);
                }

            }
            catch (Exception) { }
        }
        private void SendBroadcastOne(System.Net.Sockets.UdpClient oUdp, byte[] cmd, string sBoardcast, int nUdpServerPort)
        {
            if (oUdp == null) return;
            try
            {
                // A failed send is logged and swallowed, so one unreachable card does not stop the
                // loop over the others.
                oUdp.Send(cmd, cmd.Length, sBoardcast, nUdpServerPort);
            }
            catch (Exception ex) { Utils.Log.Error("SendBroadcastOne: " + ex.Message); }

            try
            {
                Utils.Log.Info("--> udp send BROADCAST to " + sBoardcast + ":" + nUdpServerPort + " : " + Util.BytesToStrHex(cmd));
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Builds a 17-byte frame: CMD_HEAD at 0, the broadcast command at 4, the data length 4 as
        /// an Int32 at 6, and the device type as an Int32 at 10. Bytes 14 and 15 stay zero, and
        /// CMD_END goes at 16. Under the receiver's rule, 4 + 13 = 17, so this frame would pass
        /// HandleUdpCmd's length check.
        /// </summary>
        private byte[] ComposeCmdBroadcast(EnumDeviceType deviceType)
        {
            byte[] CmdBroadcast = new byte[17];

            Array.Copy(CClient.CMD_HEAD, 0, CmdBroadcast, 0, CClient.CMD_HEAD.Length);
            Array.Copy(CClient.CMD_BROADCAST, 0, CmdBroadcast, 4, 2);

            var data = BitConverter.GetBytes(4); // DataLength
            Array.Copy(data, 0, CmdBroadcast, 4 + 2, data.Length);

            data = BitConverter.GetBytes((int)deviceType); // Data
            Array.Copy(data, 0, CmdBroadcast, 10, 4);

            CmdBroadcast[16] = CClient.CMD_END; // End
            return CmdBroadcast;
        }
        private void UdpReadCallback(IAsyncResult ar)
        {
            // Once CClient.IsStopping reports exit, the callback returns without re-arming, which
            // ends the receive loop.
            if (CClient.IsStopping()) return; // program exits

            lock (this)
            {
                try
                {
                    if (Udp == null) return;

                    System.Net.IPEndPoint RemoteIPEndPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
                    Byte[] cmd = Udp.EndReceive(ar, ref RemoteIPEndPoint);
                    HandleUdpCmd(cmd, RemoteIPEndPoint);
                }
                catch (Exception ex)
                {
                    Utils.Log.Error("UdpReadCallback exception: " + ex);
                }
                finally
                {
                    // Re-arming in finally means a bad packet or a handler exception does not end
                    // the loop. After StopUdpServer has cleared Udp, nothing is re-armed.
                    if (Udp != null) Udp.BeginReceive(UdpReadCallback, null);
                }
            }
        }
        private void HandleUdpCmd(byte[] cmd, System.Net.IPEndPoint remoteEndPoint)
        {
            Utils.Log.Debug("<-- udp recv " + cmd.Length + " bytes from " + remoteEndPoint + " : " + Util.BytesToStrHex(cmd));
            if (Util.BytesStartWith(cmd, CClient.CMD_HEAD) && Util.BytesEndWith(cmd, new byte[] { CClient.CMD_END }))
            {
                // A frame is accepted only if it starts with CMD_HEAD, ends with CMD_END, and its
                // total length equals the Int32 data length at offset 6 plus 13. A BROADCAST_REPLY
                // with 144 data bytes is therefore 157 bytes long. Anything else is logged at
                // debug level and dropped.
                int nDataLength = BitConverter.ToInt32(cmd, 6);
                if (cmd.Length == nDataLength + 13)
                {
                    if (Util.BytesStartWith(cmd, 4, CClient.CMD_BROADCAST_REPLY))
                        HandleCmdBroadcastReply(cmd, remoteEndPoint);
                }
            }
        }
        private void HandleCmdBroadcastReply(byte[] cmd, System.Net.IPEndPoint remoteEndPoint)
        {
            if (!Util.CheckCmdLength(cmd, 144, "BROADCAST_REPLY"))
                return;

            Utils.Log.Info("<-- udp recv BROADCAST_REPLY from " + remoteEndPoint);

            byte[] deviceType = new byte[4];
            byte[] sn = new byte[20];
            byte[] name = new byte[120];
            // The data starts at offset 10: 4 bytes of device type, 20 of serial number and 120 of
            // name, 144 bytes in all.
            Array.Copy(cmd, 10, deviceType, 0, 4);
            Array.Copy(cmd, 14, sn, 0, 20);
            Array.Copy(cmd, 34, name, 0, 120);

            // ------  boardcast device info like DM801 right here, no need to log in:  line_id / sn / ip / name

            string sSN = Util.BytesToUTF8Str(sn);
            string sName = Util.BytesToUTF8Str(name);

            // Only the first byte of the type field is compared. A reply from another type, e.g.
            // DM801 (2) when Manager expects JALLAZO (4), is ignored.
            if (deviceType[0] == (int)Manager.DeviceType)
            {
                if (sSN != null)
                {
                    CClient client = null;
                    if (!LockClients.IsWriteLockHeld) LockClients.EnterWriteLock();
                    try
                    {
                    // Clients are matched by serial number. A match gets its name, endpoint and
                    // LastActiveTime refreshed, which also restarts the 5000 ms wait in
                    // HandleTick's removal pass for a client that is not connected.
                    foreach (var c in Clients)
                    {
                        if (sSN == c.DeviceSN)
                        {
                            client = c;

                            client.DeviceInfo.DeviceSN = sSN;
                            client.DeviceInfo.DeviceName = sName;
                            client.ServerIP = remoteEndPoint;
                            client.LastActiveTime = Environment.TickCount;
                            break;
                        }
                    }
                    if (client == null)
                    {
                        client = new CClient(this, null);
                        client.DeviceInfo.DeviceSN = sSN;
                        client.DeviceInfo.DeviceName = sName;
                        client.ServerIP = remoteEndPoint;
                        client.LastActiveTime = Environment.TickCount;

                        Clients.Add(client);
                    }
                    }
                    finally
                    {
                        if (LockClients.IsWriteLockHeld) LockClients.ExitWriteLock();
                    }

                    // Called after the lock is released, for every accepted reply, even when an
                    // existing client was only refreshed.
                    Manager.UpdateDeviceList();
                }
            }
        }
        protected System.Collections.Generic.SortedList<string, TNetworkCard> GetBoardcastAddressList()
        {
            // A broadcast address in the settings (e.g. 127.0.0.1 for runs and tests) replaces the network cards.
            string address = Properties.Settings.Default.BroadcastAddress;
            if (!string.IsNullOrEmpty(address))
                return new SortedList<string, TNetworkCard> { { address, new TNetworkCard("Settings", address, "255.255.255.255") } };
            return TNetworkCardHelper.GetBoardcastAddressList();
        }
        protected void ResetNetworkCards()
        {
            // Clearing and nulling the list under the lock forces the next SendBroadcastExtend to
            // rebuild it, e.g. when the network cards change between a stop and a start.
            lock (m_NetworkLockObj)
            {
                if (m_BoardcastAddressList != null)
                    m_BoardcastAddressList.Clear();
                m_BoardcastAddressList = null;
            }
        }
    }

}
