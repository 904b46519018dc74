/*
 * Wraps one TCP connection to a device and speaks a framed binary protocol over it. Each frame is
 * the ASCII head "[DM8", a two-byte instruction, a four-byte data length, the data, two bytes left
 * zero on send, and ']'. Reading is asynchronous: TcpReadCallback appends bytes to ReadBuf, and
 * HandleReceivedCmds cuts out complete frames through ParseCmds, keeps any partial tail for the
 * next read, and dispatches each frame to a HandleCmd method that decodes its fields and raises a
 * callback on a pool task. Sending builds frames in SendCmd and writes them synchronously through
 * SendData. A static stop counter shared by all instances halts every read loop, and NetServer's
 * Clients list and LockClients tie instances together on connect and close.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using RENRITIA.Utils;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;


namespace RENRITIA.Upgrade.JALLAZO
{
    /// <summary>
    /// TcpClient扩展类,增加一缓冲区用于TCP接收数据
    /// </summary>
    public class CClient
    {
        /// <summary>
        /// Shared by all instances. Any value above zero makes IsStopping true, which stops
        /// TcpReadCallback from handling data or starting another read.
        /// </summary>
        internal static long StopCounter = 0;
        #region CMD Definition
        /// <summary>
        /// Frame layout used by SendCmd and ParseCmds: bytes 0-3 hold this head, 4-5 the
        /// instruction, and 6-9 the data length as a BitConverter Int32, followed by the data, two
        /// more bytes, and CMD_END at index dataLen+12, so a frame is dataLen+13 bytes long.
        /// </summary>
        public static readonly byte[] CMD_HEAD = Encoding.ASCII.GetBytes("[DM8");
        public static readonly byte CMD_END = 0x5d;//']'
        public static readonly byte[] CMD_BROADCAST = new byte[] { 0x01, 0x01 };

        public static readonly byte[] CMD_BROADCAST_REPLY = new byte[] { 0x81, 0x01 };
        private static readonly byte[] CMD_CONNECT = new byte[]{0x01, 0x02};//请求连接  01, 02
        private static readonly byte[] CMD_CONNECT_OK = new byte[] { 0x81, 0x02 };//允许连接
        private static readonly byte[] CMD_GET_DEVICE_INFO = new byte[]{0x01, 0x03};
        private static readonly byte[] CMD_GET_DEVICE_INFO_REPLY = new byte[] { 0x81, 0x03 };
        /// <summary>
        /// Received from the device. HandleCmdTick answers by changing byte 4 from 0x81 to 0x01,
        /// which turns the received frame into CMD_TICK_REPLY with the same payload.
        /// </summary>
        private static readonly byte[] CMD_TICK = new byte[] { 0x81, 0x04 };
        private static readonly byte[] CMD_TICK_REPLY = new byte[] { 0x01, 0x04 };
        private static readonly byte[] CMD_UPGRADE_REQUEST = new byte[] { 0x01, 0x10 };
        private static readonly byte[] CMD_UPGRADE_CONFIRM = new byte[] { 0x81, 0x10 };
        private static readonly byte[] CMD_UPGRADE_PART = new byte[] { 0x01, 0x11 };
        private static readonly byte[] CMD_UPGRADE_PART_REPLY = new byte[] { 0x81, 0x11 };
        private static readonly byte[] CMD_DEVICE_STATUS = new byte[] { 0x81, 0x1c };
        private static readonly byte[] CMD_SET_FACTORY_INFO = new byte[] { 0x01, 0x15 };
        private static readonly byte[] CMD_SET_FACTORY_INFO_REPLY = new byte[] { 0x81, 0x15 };
        private static readonly byte[] CMD_SET_DEVICE_NAME_DESC = new byte[] { 0x01, 0x16 };
        private static readonly byte[] CMD_SET_DEVICE_NAME_DESC_REPLY = new byte[] { 0x81, 0x16 };
        private static readonly byte[] CMD_RS232_TEST = new byte[] { 0x01, 0x30 };
        private static readonly byte[] CMD_RS232_TEST_REPLY = new byte[] { 0x81, 0x30 };
        private static readonly byte[] CMD_ENTER_TEST_MODE = new byte[] { 0x01, 0x40 };
        private static readonly byte[] CMD_EXIT_TEST_MODE = new byte[] { 0x01, 0x41 };
        private static readonly byte[] CMD_SCREEN_TEST = new byte[] { 0x01, 0x42 };
        private static readonly byte[] CMD_SCREEN_TEST_REPLY = new byte[] { 0x81, 0x42 };
        private static readonly byte[] CMD_KEY_TEST_REPLY = new byte[] { 0x81, 0x43 };
        private static readonly byte[] CMD_DSP_FPGA_TEST = new byte[] { 0x00, 0x62 };
        private static readonly byte[] CMD_DSP_FPGA_TEST_REPLY = new byte[] { 0x80, 0x62 };
        private static readonly byte[] CMD_GPIO_OUTPUT_TEST = new byte[] { 0x00, 0x64 };
        private static readonly byte[] CMD_GPIO_INPUT_TEST = new byte[] { 0x00, 0x65 };
        private static readonly byte[] CMD_GPIO_INPUT_TEST_REPLY = new byte[] { 0x80, 0x65 };
        private static readonly byte[] CMD_Panel_LED_TEST = new byte[] { 0x00, 0x66 };
        private static readonly byte[] CMD_USB_AUDIO_TEST = new byte[] { 0x00, 0x67 };
        private static readonly byte[] CMD_USB_AUDIO_TEST_REPLY = new byte[] { 0x80, 0x67 };
        #endregion

        public NetServer Server;
        public CDeviceInfo DeviceInfo;

        public IPEndPoint ServerIP;
        /// <summary>
        /// Four-byte value from the payload of the latest TICK frame.
        /// </summary>
        public int LastTickTag;
        public string DeviceSN { get { return DeviceInfo.DeviceSN; } }
        public string DeviceName { get { return DeviceInfo.DeviceName; } }
        public bool IsUpgrading;
        /// <summary>
        /// While true, TcpReadCallback and SendData do nothing. ConnectToDevice clears it after a
        /// successful connect, and Close sets it again.
        /// </summary>
        public bool TcpNotConnected = true;
        /// <summary>
        /// Environment.TickCount at the last read that left data in the buffer, or int.MinValue
        /// until then.
        /// </summary>
        public int LastActiveTime = int.MinValue;
        //升级回调
        public CDelegate.delegateV1I UpgradeConfirmCallback;
        /// <summary>
        /// These callbacks are invoked from the HandleCmd methods on tasks started with
        /// Task.Factory.StartNew. They therefore run off the read thread, possibly concurrently and
        /// not necessarily in arrival order; while a callback is null, its reply is only logged.
        /// </summary>
        public CDelegate.delegateV2II UpgradePartReplyCallback;
        public CDelegate.delegateV1I UpgradeMgrDeviceStatusCallback;
        public CDelegate.delegateV2IEnumProgressCmd SetProgressCallback;
        public CDelegate.delegateV2II ScreenTestReplyCallback;
        public CDelegate.delegateV2II Rs232TestReplyCallback;
        public CDelegate.delegateV1I KeyTestReplyCallback;

        /// <summary>
        /// Set by HandleCmdConnectOK on the instance that received CONNECT_OK.
        /// </summary>
        public bool ConnectCmdSent = false;
        //TCP连接
        public TcpClient Tcp=null;
        private NetworkStream Stream=null;
        /// <summary>
        /// The first DataSize bytes hold received bytes not yet parsed, and each read appends after
        /// them.
        /// </summary>
        private byte[] ReadBuf=null;
        private int DataSize=0;
        /// <summary>
        /// Also the ceiling ParseCmds uses for data lengths: a length above MIN_BUFSIZE-13 (16371)
        /// is treated as a false head match.
        /// </summary>
        const int MIN_BUFSIZE = 16384;              //16K初始缓冲区

        /// <summary>
        /// Wraps an already connected TcpClient with a 16K buffer; reading does not start until
        /// BeginRead is called.
        /// </summary>
        public CClient(NetServer server, TcpClient client)
        {
            Server = server;
            Tcp = client;


            ReadBuf = new byte[MIN_BUFSIZE];
            DataSize = 0;
            DeviceInfo = new CDeviceInfo(this);
        }
        public static void gStop()
        {
            // Each call adds one to the shared counter; Reset drains it back to zero one step at a
            // time.
            Interlocked.Increment(ref StopCounter);
        }
        public static void Reset()
        {
            while (Interlocked.Read(ref StopCounter) > 0)
            {
                Interlocked.Decrement(ref StopCounter);
            }
        }

        public static bool IsStopping()
        {
            return Interlocked.Read(ref StopCounter) > 0;
        }

        private void HandleReceivedCmds()
        {
            if (DataSize == 0) return;
            LastActiveTime = Environment.TickCount;
            // ParseCmds consumes the complete frames and leaves DataSize at the count of leftover
            // bytes, now moved to the front of ReadBuf.
            List<byte[]> cmds = ParseCmds(ReadBuf, ref DataSize);
            // Grows the buffer when a long frame is still arriving, keeping room for the next
            // read. With the 2048-byte buffer from ConnectToDevice, a leftover of 1500 bytes
            // exceeds 1024, so a 4096-byte buffer replaces it and the 1500 bytes are copied over.
            // Because ParseCmds accepts data lengths up to 16371, one frame can need up to 16384
            // bytes.
            if(ReadBuf.Length/2<DataSize)//接收缓冲区扩大
            {
                byte[] newBuf = new byte[ReadBuf.Length * 2];
                Array.Copy(ReadBuf, 0, newBuf, 0, DataSize);
                ReadBuf = newBuf;
            }

            for (int i = 0; i < cmds.Count; i++)
            {
                byte[] cmd = cmds[i];

                // Each frame is routed by its instruction pair at offset 4; a frame with any other
                // instruction is dropped without a log.
                if (Util.BytesStartWith(cmd, 4, CMD_CONNECT_OK)) HandleCmdConnectOK(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_TICK)) HandleCmdTick(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_GET_DEVICE_INFO_REPLY)) HandleCmdDeviceInfoReply(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_UPGRADE_CONFIRM)) HandleCmdUpgradeConfirm(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_UPGRADE_PART_REPLY)) HandleCmdUpgradePartReply(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_DEVICE_STATUS)) HandleCmdDeviceStatus(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_SET_DEVICE_NAME_DESC_REPLY)) HandleCmdSetReply(cmd, EnumProgressCmd.SetDeviceName);
                else if (Util.BytesStartWith(cmd, 4, CMD_SET_FACTORY_INFO_REPLY)) HandleCmdSetReply(cmd, EnumProgressCmd.SetFactoryInfo);
                else if (Util.BytesStartWith(cmd, 4, CMD_RS232_TEST_REPLY)) HandleCmdRs232TestReply(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_SCREEN_TEST_REPLY)) HandleCmdScreenTestReply(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_KEY_TEST_REPLY)) HandleCmdKeyTestReply(cmd);
            }
        }
        /// <summary>
        /// Scans the first dataSize bytes of buf for complete frames and copies each one out. On
        /// return, the unconsumed bytes are shifted to the front and dataSize is reduced to their
        /// count. With fewer than 13 bytes nothing is consumed, since no frame can be shorter.
        /// </summary>
        private List<byte[]> ParseCmds(byte[] buf, ref int dataSize)
        {
            List<byte[]> cmds = new List<byte[]>();
            if (dataSize < 13) return cmds;
            int index = 0;//处理完成的命令数据后面，未完成的命令数据的起始位置
            while (true)
            {
                int start = Util.BytesIndexOf(buf, index, dataSize - index, CMD_HEAD);//从index起搜索CMD_HEAD
                if (start < 0)
                {
                    //判断是否有部分head
                    int headLen = Math.Min(dataSize - index, CMD_HEAD.Length - 1);
                    if (headLen > 0)
                    {
                        index = dataSize;
                        for (int i = dataSize - headLen; i < dataSize; i++)
                        {
                            if (CMD_HEAD[0] == buf[i])
                            {
                                index = i;
                                break;
                            }
                        }
                    }
                    break;//命令头未找到 
                }
                // The head is found but its length field is not complete yet, so parsing waits for
                // more bytes and keeps everything from index on.
                if (dataSize < start + 10)
                {
                    break;//当前命令不完整 
                }
                int cmdDataLen = BitConverter.ToInt32(buf, start + 6);//当前命令的数据长度
                // A negative or oversized length counts as a false head match, and the search
                // resumes just past these four bytes.
                if (cmdDataLen < 0 || cmdDataLen > MIN_BUFSIZE - 13)//数据长度无效，跳过该命令头
                {
                    index = start + CMD_HEAD.Length;
                    continue;
                }
                // Example: start 0 and length 2 need 15 bytes. With dataSize 20, the frame is
                // bytes 0-14, CMD_END must sit at 14, and index moves to 15 so the remaining five
                // bytes are searched.
                if (dataSize >= start + cmdDataLen + 13)//当前命令完整
                {
                    if (buf[start + cmdDataLen + 12] == CMD_END)//命令以']'结尾
                    {
                        byte[] cmd = new byte[cmdDataLen + 13];
                        Array.Copy(buf, start, cmd, 0, cmd.Length);
                        cmds.Add(cmd);
                        index = start + cmdDataLen + 13;
                    }
                    else
                    {
                        index += CMD_HEAD.Length;
                    }
                }
                else
                {
                    // The frame is still arriving, so parsing stops here and it stays in the
                    // buffer for the next read.
                    break;
                }
            }
            // The remainder moves to offset 0 so the next BeginRead can append at DataSize.
            dataSize = dataSize - index;
            if (dataSize > 0 && index > 0)
                Array.Copy(buf, index, buf, 0, dataSize);
            return cmds;
        }
        #region HandleCmdXxx
        private void HandleCmdConnectOK(byte[] cmd)
        {
            // In each handler, the number passed to CheckCmdLength equals the payload bytes it
            // reads from offset 10; here it is zero, since nothing is read.
            if (!Util.CheckCmdLength(cmd, 0, "CONNECT_OK")) return;
            Utils.Log.Info("<-- tcp recv CONNECT_OK from " + RemoteEndPoint?.ToString()+" ID("+DeviceSN+")");
            // The write lock is taken only if this thread does not already hold it. While it is
            // held, CloseAndRemove on a duplicate closes that client's connection but returns
            // before touching Clients, so the list is not changed during the foreach.
            if (!Server.LockClients.IsWriteLockHeld) Server.LockClients.EnterWriteLock();
            try
            {
                //查找已存在的客户端
                foreach (CClient client in Server.Clients)
                {
                    // Any other client with the same DeviceSN is closed, leaving this connection
                    // as the open one for that serial number.
                    if (client != this && DeviceSN == client.DeviceSN)
                    {
                        client.CloseAndRemove();
                    }
                    if (client == this)
                    {
                        client.ConnectCmdSent = true;
                    }
                }
            }
            finally
            {
                if (Server.LockClients.IsWriteLockHeld) Server.LockClients.ExitWriteLock();
            }
            Server.Manager.UpdateDeviceList();
        }
        private void HandleCmdTick(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 4, "TICK")) return;
            Utils.Log.Info("<-- tcp recv TICK from " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            // The payload is a four-byte value read with BitConverter at offset 10.
            LastTickTag = BitConverter.ToInt32(cmd, 10);
            cmd[4] = 1;
            Utils.Log.Info("--> tcp send TICK_REPLY to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            // The received frame itself goes back, so the reply carries the same payload.
            SendData(cmd);//回复tick
        }
        private void HandleCmdDeviceInfoReply(byte[] cmd)
        {
            // Only a 263-byte frame (250 data bytes) is decoded; any other length is ignored
            // without a log. Field offsets: type Int32 at 10, SN 20 bytes at 14, MAC at 34, name
            // 120 bytes at 40, version 4 bytes at 160, description 96 bytes at 164.
            if (cmd.Length == 263)
            {
                if(DeviceInfo==null)DeviceInfo = new CDeviceInfo(this);
                int tp = BitConverter.ToInt32(cmd, 10);
                DeviceInfo.DeviceType = (EnumDeviceType)tp;
                DeviceInfo.DeviceSN = Util.BytesToUTF8Str(cmd, 14, 20);
                DeviceInfo.DeviceMAC = Util.BytesToMacStr(cmd, 34);
                DeviceInfo.DeviceName = Util.BytesToUTF8Str(cmd, 40, 120);
                // An all-zero version field yields an empty string rather than a formatted
                // version.
                DeviceInfo.FirmwareVersion = Util.BytesIsAllZero(cmd, 160, 4) ? "" : Util.VersionBytesToStr(cmd, 160);
                DeviceInfo.FirmwareDesc = Util.BytesToUTF8Str(cmd, 164, 96);
                // ShowDeviceInfo runs on a pool task, so the read thread does not wait for it.
                Task.Factory.StartNew(() =>
                {
                    Server.Manager.ShowDeviceInfo(DeviceInfo);
                });
                Utils.Log.Info("<-- tcp recv GET_DEVICE_INFO_REPLY from " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            }
        }
        private void HandleCmdUpgradeConfirm(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 1, "UPGRADE_CONFIRM")) return;
            int status = cmd[10];
            Utils.Log.Info("<-- tcp recv UPGRADE_CONFIRM("+status+") from " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            if (UpgradeConfirmCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    UpgradeConfirmCallback(status);
                });
            }
        }
        private void HandleCmdUpgradePartReply(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 2, "UPGRADE_PART_REPLY")) return;
            int partIndex = cmd[10];
            int status = cmd[11];
            Utils.Log.Info("<-- tcp recv UPGRADE_PART_REPLY(" + partIndex + "," + status + ") from " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            if (UpgradePartReplyCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    UpgradePartReplyCallback(partIndex, status);
                });
            }
        }
        private void HandleCmdDeviceStatus(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 1, "DEVICE_STATUS")) return;
            int status = cmd[10];
            Utils.Log.Info("<-- tcp recv DEVICE_STATUS(" + status + ") from " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            if (UpgradeMgrDeviceStatusCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    UpgradeMgrDeviceStatusCallback(status);
                });
            }
        }
        private void HandleCmdSetReply(byte[] cmd, EnumProgressCmd progressCmd)
        {
            // The enum name serves as the label for CheckCmdLength and the log, and
            // SetProgressCallback is told which of the two set commands replied.
            if (!Util.CheckCmdLength(cmd, 1, progressCmd.ToString())) return;
            int status = cmd[10];
            Utils.Log.Info("<-- tcp recv " + progressCmd.ToString() + "("+status+") from " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            if (SetProgressCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    SetProgressCallback(status, progressCmd);
                });
            }
        }
        private void HandleCmdRs232TestReply(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 5, "RS232_TEST_REPLY")) return;
            Utils.Log.Info("<-- tcp recv RS232_TEST_REPLY from " + RemoteEndPoint?.ToString() + " ID(" + DeviceInfo.DeviceSN + ")");
            byte comCount = cmd[10];
            // Status is an Int32 right after the one-byte count, hence the five-byte payload
            // check.
            int status = BitConverter.ToInt32(cmd, 11);
            if (Rs232TestReplyCallback != null)
                Task.Factory.StartNew(() =>
                {
                    Rs232TestReplyCallback(comCount, status);
                });
        }
        private void HandleCmdScreenTestReply(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 2, "SCREEN_TEST_REPLY")) return;
            Utils.Log.Info("<-- tcp recv SCREEN_TEST_REPLY from " + RemoteEndPoint?.ToString() + " ID(" + DeviceInfo.DeviceSN + ")");
            byte brightness = cmd[10];
            byte status = cmd[11];
            if (ScreenTestReplyCallback != null)
                Task.Factory.StartNew(() =>
                {
                    ScreenTestReplyCallback(brightness, status);
                });
        }
        private void HandleCmdKeyTestReply(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 1, "KEY_TEST_REPLY")) return;
            Utils.Log.Info("<-- tcp recv KEY_TEST_REPLY from " + RemoteEndPoint?.ToString() + " ID(" + DeviceInfo.DeviceSN + ")");
            byte key = cmd[10];
            if (KeyTestReplyCallback != null)
                Task.Factory.StartNew(() =>
                {
                    KeyTestReplyCallback(key);
                });
        }

        #endregion
        #region SendCmdXxx
        public int SendConnectOK()
        {
            byte[] cmdData = new byte[0];
            Utils.Log.Info("--> tcp send CONNECT_OK to " + RemoteEndPoint?.ToString()+" ID("+DeviceSN+")");
            return SendCmd(CMD_CONNECT_OK, cmdData);
        }

        /// <summary>
        /// Opens an outbound connection to ServerIP on the manager's device port, starts the read
        /// loop and sends CONNECT. It returns false when ServerIP is unset, when a Stream already
        /// exists, or when connecting throws.
        /// </summary>
        public bool ConnectToDevice()
        {
            if (ServerIP == null)
            {
                return false;
            }
            // Close leaves Tcp null, so each reconnect gets a new TcpClient and an empty 2048-byte
            // buffer.
            if(Tcp==null)
            {
                Tcp = new TcpClient();
                ReadBuf = new byte[2048];
                DataSize = 0;
            }
            
            try
            {
                if (Stream == null)
                {
                    Tcp.Connect(ServerIP.Address, Server.Manager.DeviceTcpServerPort);
                    Stream = Tcp.GetStream();
                    // Reading appends after any DataSize bytes already held.
                    Stream.BeginRead(ReadBuf, DataSize, ReadBuf.Length - DataSize, TcpReadCallback, this);
                    TcpNotConnected = false;
                    SendConnectCmd();
                    return true;
                }
            }
            catch(Exception ex)
            {
                return false;
            }
            finally
            {
            }
            return false;
        }

        public void SendConnectCmd()
        {
            byte[] cmdData = new byte[0];
            Utils.Log.Info("--> tcp send CONNECT to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            SendCmd(CMD_CONNECT, cmdData);
        }
        public int SendGetDeviceInfo()
        {
            byte[] cmdData = new byte[0];
            Utils.Log.Info("--> tcp send GET_DEVICE_INFO to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            return SendCmd(CMD_GET_DEVICE_INFO, cmdData);
        }
        public int SendUpgradeRequest()
        {
            // The flag is set before sending and stays set even when the send fails.
            IsUpgrading = true;
            Utils.Log.Info("--> tcp send UPGRADE_REQUEST to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            return SendCmd(CMD_UPGRADE_REQUEST, null);
        }
        public int SendUpgradePart(byte[] data)
        {
            Utils.Log.Info("--> tcp send UPGRADE_PART(" + data.Length + ") to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            return SendCmd(CMD_UPGRADE_PART, data);
        }
        public int SendSetName(string name)
        {
            Utils.Log.Info("--> tcp send SET_DEVICE_NAME_DESC to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            // This is a fixed 120-byte field: a shorter UTF-8 name is zero-padded, and a name
            // longer than 120 bytes makes Array.Copy throw.
            byte[] cmdData = new byte[120];
            byte[] name_bytes = Encoding.UTF8.GetBytes(name);
            Array.Copy(name_bytes, 0, cmdData, 0, name_bytes.Length);
            return SendCmd(CMD_SET_DEVICE_NAME_DESC, cmdData);
        }
        public int SendSetFactoryInfo(string sn, byte[] mac)
        {
            Utils.Log.Info("--> tcp send SET_FACTORY_INFO to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            byte[] cmdData = new byte[26];//20字节SN 6字节MAC
            byte[] sn_bytes = Encoding.UTF8.GetBytes(sn);
            // An SN of 21 to 26 UTF-8 bytes runs into the MAC area and is overwritten by the MAC
            // copy. A longer SN, or a MAC over six bytes, makes Array.Copy throw.
            Array.Copy(sn_bytes, 0, cmdData, 0, sn_bytes.Length);
            Array.Copy(mac, 0, cmdData, 20, mac.Length);
            return SendCmd(CMD_SET_FACTORY_INFO, cmdData);
        }
        public int SendDspFpgaTest()
        {
            Utils.Log.Info("--> tcp send DSP_FPGA_TEST to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            byte[] cmdData = new byte[0];
            return SendCmd(CMD_DSP_FPGA_TEST, null);
        }
        public int SendLedTest(byte ledNo, byte colorNo)
        {
            Utils.Log.Info("--> tcp send Panel_LED_TEST to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            byte[] cmdData = new byte[] { ledNo,colorNo};
            return SendCmd(CMD_Panel_LED_TEST, cmdData);
        }
        public int SendGpioInputTest()
        {
            Utils.Log.Info("--> tcp send GPIO_INPUT_TEST to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            byte[] cmdData = new byte[1];
            return SendCmd(CMD_GPIO_INPUT_TEST, cmdData);
        }
        public int SendGpioOutputTest(byte gpioIndex,byte highOrLow)
        {
            Utils.Log.Info("--> tcp send GPIO_OUTPUT_TEST to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            byte[] cmdData = new byte[] { gpioIndex, highOrLow };
            return SendCmd(CMD_GPIO_OUTPUT_TEST, cmdData);
        }
        public int SendUsbAudioTest()
        {
            Utils.Log.Info("--> tcp send USB_AUDIO_TEST to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            byte[] cmdData = new byte[0];
            return SendCmd(CMD_USB_AUDIO_TEST, null);
        }
        public int SendEnterTestMode()
        {
            Utils.Log.Info("--> tcp send ENTER_TEST_MODE to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            return SendCmd(CMD_ENTER_TEST_MODE, null);
        }
        public int SendExitTestMode()
        {
            Utils.Log.Info("--> tcp send EXIT_TEST_MODE to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            return SendCmd(CMD_EXIT_TEST_MODE, null);
        }
        public int SendScreenTest(byte brightness)
        {
            Utils.Log.Info("--> tcp send SCREEN_TEST to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            byte[] cmdData = new byte[] { brightness };
            return SendCmd(CMD_SCREEN_TEST, cmdData);
        }
        public int SendRs232Test()
        {
            Utils.Log.Info("--> tcp send RS232_TEST to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
            byte[] cmdData = new byte[0];
            return SendCmd(CMD_RS232_TEST, cmdData);
        }
        #endregion
        /// <summary>
        /// Returns 0 when the arguments are rejected, -1 when the client is not connected or the
        /// write fails, and otherwise the full frame length.
        /// </summary>
        public int SendCmd(byte[] instruction, byte[] data)
        {
            if (instruction.Length != 2) return 0;
            int dataLen = 0;
            if (data != null) dataLen = data.Length;
            return SendCmd(instruction[0], instruction[1], data, 0, dataLen);
        }
        public int SendCmd(byte[] instruction, byte[] data, int offset, int dataLen)
        {
            if (instruction.Length != 2) return 0;
            return SendCmd(instruction[0], instruction[1], data, offset, dataLen);
        }
        public int SendCmd(byte instruction1, byte instruction2, byte[] data, int offset, int dataLen)
        {
            // Negative values are rejected. With null data, only a zero offset and length pass;
            // otherwise offset through offset+dataLen must lie inside data.
            if (offset < 0 || dataLen < 0) return 0;
            if (data == null)
                if (dataLen != 0 || offset != 0)
                    return 0;
            if (data != null && dataLen > 0)
                if (offset >= data.Length || offset + dataLen > data.Length)
                    return 0;
            // Example: SendScreenTest(50) gives dataLen 1 and a 14-byte buffer holding "[DM8",
            // 0x01 0x42, the length 1 as four bytes, 50 at index 10, zeros at 11 and 12, and ']'
            // at 13.
            byte[] cmdBuffer = new byte[dataLen + 13];
            Array.Copy(CMD_HEAD, 0, cmdBuffer, 0, CMD_HEAD.Length);
            cmdBuffer[4] = instruction1;
            cmdBuffer[5] = instruction2;
            // BitConverter uses the machine's byte order, the same one BitConverter.ToInt32 reads
            // in ParseCmds.
            byte[] dataSize = BitConverter.GetBytes(dataLen);
            Array.Copy(dataSize, 0, cmdBuffer, 6, 4);
            if (dataLen > 0) Array.Copy(data, offset, cmdBuffer, 10, dataLen);
            cmdBuffer[dataLen + 12] = CMD_END;
            return SendData(cmdBuffer);
        }
        /// <summary>
        /// Null when there is no socket or when reading the endpoint throws, for example after the
        /// socket is closed. In this class it only feeds log text.
        /// </summary>
        public EndPoint RemoteEndPoint
        {
            get
            {
                try
                {
                    return Tcp?.Client?.RemoteEndPoint;
                }
                catch(Exception ex)
                {
                }
                return null;
            }
        }
        /// <summary>
        /// Starts the read loop for a client built around an accepted TcpClient. It fills ReadBuf
        /// from offset 0, so DataSize is expected to be 0.
        /// </summary>
        public void BeginRead()
        {
            Stream = Tcp.GetStream();
            Stream.BeginRead(ReadBuf, 0, ReadBuf.Length, TcpReadCallback, this);
        }

        /// <summary>
        /// Runs on completion of each read: it appends the bytes, parses and dispatches them, and
        /// then starts the next read after the leftover data. A read of zero bytes means the peer
        /// closed, and the client is then closed and removed.
        /// </summary>
        public void TcpReadCallback(IAsyncResult ar)
        {
            if (IsStopping()) return;
            // No further read is started from these returns, so a stop, a closed client or a
            // client marked not connected ends the loop.
            if (TcpNotConnected || Tcp == null || Stream == null) return;
            if (!Tcp.Connected)
            {
                Utils.Log.Info("Tcp connection closed normally " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
                CloseAndRemove();
            }
            else
            {
                int readBytesCount;
                try
                {
                    readBytesCount = Stream.EndRead(ar);
                    Utils.Log.Debug("<-- tcp recv " + readBytesCount + " bytes from " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ") : " + Util.BytesToStrHex(ReadBuf, DataSize, readBytesCount));
                    if (readBytesCount == 0)
                    {
                        Utils.Log.Info("Tcp connection closed normally " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ")");
                        CloseAndRemove();
                        return;
                    }
                    DataSize += readBytesCount;
                    //hedle cmds
                    try
                    {
                        // A handler exception is logged and swallowed, so one bad frame does not
                        // end the read loop.
                        HandleReceivedCmds();
                    }
                    catch (Exception ex)
                    {
                        Utils.Log.Error("Exception  in HandleReceivedCmds " + RemoteEndPoint?.ToString() + "  ID(" + DeviceSN + "): " + ex.ToString());
                    }
                    if (IsStopping()) return;
                    // The next read fills the free space after the kept partial frame;
                    // HandleReceivedCmds may have swapped ReadBuf for a larger array.
                    Stream.BeginRead(ReadBuf, DataSize, ReadBuf.Length - DataSize, TcpReadCallback, this);
                }
                catch (Exception ex)
                {
                    Utils.Log.Error("Exception  in TcpReadCallback " + RemoteEndPoint?.ToString() + "  ID(" + DeviceSN + "): " + ex.ToString());
                    // Only socket errors close the client; any other exception ends the loop here
                    // without closing it.
                    HandleSocketException(ex);
                    return;
                }
            }
        }
        /// <summary>
        /// Stream and Tcp are nulled in finally even if closing throws, which lets ConnectToDevice
        /// build a new TcpClient later.
        /// </summary>
        public void Close()
        {
            try
            {
                {
                    if (Stream != null) Stream.Close();
                    if (Tcp != null) Tcp.Close();
                    TcpNotConnected = true;
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Error("Exception in Close(): "+ex.ToString() + RemoteEndPoint?.ToString() + "  ID(" + DeviceSN + ")");
            }
            finally
            {
                Stream = null;
                Tcp = null;
            }
        }
        public void CloseAndRemove()
        {
            Close();
            // In that case the client stays in Clients and UpdateDeviceList is not called.
            // HandleCmdConnectOK relies on this while it iterates Clients under the write lock.
            if (Server.LockClients.IsReadLockHeld || Server.LockClients.IsWriteLockHeld ||
                    Server.LockClients.IsUpgradeableReadLockHeld) return;  //Don't Lock when lock is held。Lock may cause dead-lock
            if (!Server.LockClients.IsWriteLockHeld) Server.LockClients.EnterWriteLock();
            try
            {
                Server.Clients.Remove(this);
            }
            finally
            {
                if (Server.LockClients.IsWriteLockHeld) Server.LockClients.ExitWriteLock();
            }
            Server.Manager.UpdateDeviceList();
        }
        public int SendData(byte[] data)
        {
            return SendData(data, 0, data.Length);
        }

        /// <summary>
        /// Writes synchronously on the caller's thread and returns len on success, or -1 when not
        /// connected or when the write throws.
        /// </summary>
        public int SendData(byte[] data, int offset, int len)
        {
            {
                if (TcpNotConnected) return -1;
                if (Stream == null) return -1;
                try
                {
                    Stream.Write(data, offset, len);
                    Utils.Log.Debug("--> tcp send " + len + " bytes to " + RemoteEndPoint?.ToString() + " ID(" + DeviceSN + ") : " + Util.BytesToStrHex(data, offset, len));
                    return len;
                }
                catch (Exception ex)
                {
                    Utils.Log.Error("Exception  in SendData   ID(" + DeviceSN + "): " + ex.ToString());
                    HandleSocketException(ex);
                    return -1;
                }
            }
        }

        private void HandleSocketException(Exception ex)
        {
            // NetworkStream reports socket failures as an IOException whose InnerException is the
            // SocketException. Only that case closes and removes the client; any other exception
            // is just logged by the caller.
            if (ex.InnerException is SocketException)
            {
                SocketException sockError = ex.InnerException as SocketException;
                if (sockError.SocketErrorCode != SocketError.Success)
                {
                    Utils.Log.Error("tcp SocketErrorCode " + sockError.SocketErrorCode + " " + RemoteEndPoint?.ToString() + "  ID(" + DeviceSN + ")");
                    CloseAndRemove();
                }
            }
        }

    }
}
