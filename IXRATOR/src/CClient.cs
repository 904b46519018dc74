/*
 * Holds everything the program keeps for one device: its TCP and command processors, read buffer,
 * device info and state, design and preset data, login user and a queue of outgoing attribute
 * commands. The state methods move DeviceState to a new phase. Most of them then raise
 * DeviceChanged with a cloned state and a CDeviceRec built from the client's current fields. When
 * CheckConnectedState first sees the device connected, it removes duplicates through the client
 * manager and runs the callbacks ActionManager queued for the device. DiscardWhenTimeOut closes
 * and discards a client that has been silent longer than a limit set by its state.
 * SendChangedAttrs drains Cmds under a lock on that list.
 */
using System.Net.Sockets;
using System.Net;
using RENRITIA.Utils;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IXRATOR
{
    public class CClient
    {
        #region TCP
        public CCmdProcessor CmdProcessor;
        public CTcpProcessor TcpProcessor;
        /// <summary>
        /// Read through TcpProcessor and may be null, which is why the log lines in
        /// DiscardWhenTimeOut test it first.
        /// </summary>
        public System.Net.EndPoint RemoteEndPoint { 
            get
            {
                return TcpProcessor.RemoteEndPoint;
            }
        }
        #endregion

        /// <summary>
        /// Initial length of ReadBuf; the constructor starts DataSize at 0, so the buffer holds no
        /// data yet.
        /// </summary>
        private const int MIN_BUFSIZE = 16384;
        public byte[] ReadBuf;
        public int DataSize;

        #region UDP
        public IPEndPoint DeviceUdpIP;
        #endregion

        #region 设备状态

        public CDeviceState DeviceState;

        public string ConnectedIP = "";

        #endregion

        #region 下载状态
        public bool IsDownloading;
        #endregion

        #region 升级状态
        public bool IsUpgrading;
        public int LastTimeNoFirmware = 0;
        #endregion

        #region 设备属性
        /// <summary>
        /// Shared counter for IDs: the first client built gets ID 1, the next gets 2, and so on.
        /// </summary>
        public static int LastID;
        public int ID;
        public CDeviceInfo DeviceInfo;

        /// <summary>
        /// Reads DeviceInfo, so it works only after the constructor has created DeviceInfo.
        /// </summary>
        public string DeviceID
        {
            get
            {
                return DeviceInfo.DeviceID;
            }
        }

        public string DeviceName
        {
            get
            {
                return DeviceInfo.DeviceName;
            }
        }

        public string IP { get
            {
                return TcpProcessor.IP;
            }
        }

        public bool RunningMode;

        public bool IsShowDeviceInfoDlg;
        public FormDeviceInfo DeviceInfoDlg;
        #endregion

        #region 设计
        public ControlDesignView DesignView;
        public byte[] DesignData;
        #endregion

        #region 属性表
        public List<byte[]> ListPresetGroup;
        public byte[] PresetData;
        #endregion

        #region Monitor
        public int NetLinkBits;
        public bool NoFirmwareMsgboxShowed;
        public int LastTickTag;
        public bool UpgradeTipShowed;
        #endregion

        #region Expansion Card
        public bool IsUltraNet;
        public  bool IsDante;
        public bool InvalidCard;
        #endregion

        #region Firmware version
		public uint FirmwareVersion;

		public uint DesignVersion;
		public uint SupportFirmwareMinVersion;
		public uint SupportFirmwareMaxVersion;
		public bool DesignVersionGot;

        #endregion

        #region Serial Port
        public int SerialPortBaudRate;
        public EnumSerialPortUsage SerialPortUsage;
        public bool PortInfoGot;
        #endregion

        #region 发送属性到设备
        public bool AttrChanged = false;

        public List<CCmd> Cmds = new List<CCmd>();

        /// <summary>
        /// Both processors get this client as their owner, and DeviceInfo and DeviceState are
        /// created here, so DeviceID and the state checks are usable as soon as construction ends.
        /// </summary>
        public CClient(TcpClient tcp)
        {
            CmdProcessor = new CCmdProcessor(this);
            TcpProcessor = new CTcpProcessor(this, tcp);
            ID = ++LastID;
            ReadBuf = new byte[MIN_BUFSIZE];
            DataSize = 0;
            DeviceInfo = new CDeviceInfo(this);
            DeviceState = new CDeviceState();
        }



        #endregion

        public bool TcpClosed
        {
            get
            {
                return TcpProcessor.TcpClosed;
            }
        }

        public void Close()
        {
            TcpProcessor.Close();
        }

        public void CloseAndRemove()
        {
            TcpProcessor.CloseAndRemove();
        }

        public void Disconnect()
        {
            CloseAndRemove();
        }

        /// <summary>
        /// 当没有收到 TICK 超时时丢弃设备
        /// </summary>
        public void DiscardWhenTimeOut()
        {
            // Timeouts depend on state: Connected 30 s, skipped entirely while downloading or
            // upgrading; Boot 30 s; Online, Ready or ConnectedByOther 15 s; Connecting 15 s;
            // Unknown 60 s. A discarded client matches no branch and is left alone. Only the
            // Connected and Boot cases write a log line.
            if (DeviceState.IsConnected)
            {
                if (!IsDownloading && !IsUpgrading)
                {
                    if (DoDiscardForTimeOut(30000))
                        Log.Error("tcp have not received TICK for 30s " + (RemoteEndPoint==null?"":RemoteEndPoint.ToString()) + "  ID(" + DeviceID + ")");
                }
            }
            else if(DeviceState.IsBoot)
            {
                if (DoDiscardForTimeOut(30000))
                    Log.Error("tcp have not received TICK for 30s " + (RemoteEndPoint == null ? "" : RemoteEndPoint.ToString()) + "  ID(" + DeviceID + ")");
            }
            else if (DeviceState.IsOnlineOrReady || DeviceState.IsConnectedByOther)
            {
                DoDiscardForTimeOut(15000);
            }
            else if (DeviceState.IsConnecting)
            {
                DoDiscardForTimeOut(15000);
            }
            else if (DeviceState.IsUnknown)
            {
                DoDiscardForTimeOut(60000);
            }
        }

        /// <summary>
        /// LastActiveTime is checked against ms through Util.IsTimeElapsed. When the check passes,
        /// the TCP link is closed and removed, the state becomes Discard and true is returned so
        /// the caller can log.
        /// </summary>
        private bool DoDiscardForTimeOut(int ms)
        {
			if (Util.IsTimeElapsed(DeviceState.LastActiveTime, ms))
            {
                TcpProcessor.CloseAndRemove();
                DeviceState.Discard();
                return true;
            }
            return false;
        }

        #region BroadCast receive
        /// <summary>
        /// 组播接收到 client 时，更新设备信息。
        /// </summary>
        public void UpdateInfo(DeviceUpdatedInfo info)
        {
            // ProtectionStatus is taken from the broadcast only here; the other method lets a
            // caller refresh the rest while keeping the status it already has.
            UpdateInfoExceptProtectionStatus(info);
            ProtectionStatus = info.ProtectionStatus;
        }

        public void UpdateInfoExceptProtectionStatus(DeviceUpdatedInfo info)
        {
            DeviceInfo.DeviceTypeBytes = info.DeviceTypeBytes;
            DeviceInfo.DeviceIdBytes = info.DeviceIdBytes;
            DeviceInfo.DeviceNameBytes = info.DeviceNameBytes;
            DeviceInfo.DeviceSN = info.DeviceSN;
            DeviceInfo.DeviceID = info.DeviceID;
            DeviceInfo.DeviceName = info.DeviceName;
            DeviceInfo.FirmwareVersion = info.FirmwareVersion;
            // Copying LastActiveTime from the broadcast restarts the silence clock that
            // DiscardWhenTimeOut checks.
            DeviceState.LastActiveTime = info.LastActiveTime;
            DeviceUdpIP = info.DeviceUdpIP;
            ConnectedIP = info.ConnectedIP;
        }
        #endregion

        #region 状态更改

        public event Action<DeviceChangedArgs> DeviceChanged;

        /// <summary>
        /// The event args are built only when there are subscribers, and listeners get the
        /// DeviceRemoved change type for this transition.
        /// </summary>
        public void ToOnline()
        {
            DeviceState.ToOnline();
            if (DeviceChanged != null)
            {
                DeviceChangedArgs changed = new DeviceChangedArgs();
                changed.DeviceState = DeviceState.Clone();
                changed.DeviceRec = CreateDeviceRec();
                changed.ChangedType = EnumChangedType.DeviceRemoved;

                DeviceChanged(changed);
            }
        }

        public void ToReady()
        {
            DeviceChangedArgs changed = new DeviceChangedArgs();
            // The change type is chosen from the state before the transition. For example, Online
            // to Ready gives DeviceAdded, while Connected to Ready gives DevicePropertiesChanged.
            if (DeviceState.IsOnline || DeviceState.IsUnknown)
                changed.ChangedType = EnumChangedType.DeviceAdded;
            else
                changed.ChangedType = EnumChangedType.DevicePropertiesChanged;
            DeviceState.ToReady();

            changed.DeviceState = DeviceState.Clone();
            changed.DeviceRec = CreateDeviceRec();

            if (DeviceChanged != null)
                DeviceChanged(changed);
        }

        public void CheckConnectedState()
        {
            // Both flags are captured before UpdateConnectedState, so the block below runs only on
            // the change from not connected to connected, not on every call.
            bool wasConnected = DeviceState.IsConnected;
            bool wasReadyOrByOther = DeviceState.IsReady || DeviceState.IsConnectedByOther;

            DeviceState.UpdateConnectedState();

            if (!wasConnected && DeviceState.IsConnected)
            {
                NetService.ClientManager.CleanDuplicationWhenConnected(this);

                DeviceChangedArgs changed = new DeviceChangedArgs();
                // Ready and ConnectedByOther already raised DeviceAdded when they were entered
                // from Online or Unknown, so here the change is reported as properties changed.
                if (wasReadyOrByOther)
                    changed.ChangedType = EnumChangedType.DevicePropertiesChanged;
                else
                    changed.ChangedType = EnumChangedType.DeviceAdded;
                changed.DeviceState = DeviceState.Clone();
                changed.DeviceRec = CreateDeviceRec();

                if (DeviceChanged != null)
                    DeviceChanged(changed);

                // The queued actions run off the calling thread, after listeners have already seen
                // the connected state.
                Task.Factory.StartNew(() =>
                {
                    ActionManager.PerformClientAllActions(this);
                });
            }
        }

        public void ToConnectedByOther()
        {
            DeviceChangedArgs changed = new DeviceChangedArgs();
            if (DeviceState.IsOnline || DeviceState.IsUnknown)
                changed.ChangedType = EnumChangedType.DeviceAdded;
            else
                changed.ChangedType = EnumChangedType.DevicePropertiesChanged;
            DeviceState.ToConnectedByOther();
            changed.DeviceState = DeviceState.Clone();
            changed.DeviceRec = CreateDeviceRec();

            if (DeviceChanged != null)
                DeviceChanged(changed);
        }

        public void ToBoot()
        {
            DeviceChangedArgs changed = new DeviceChangedArgs();
            // Unlike ToReady, Connecting also counts as a new device here, so Connecting to Boot
            // gives DeviceAdded.
            if (DeviceState.IsConnecting || DeviceState.IsOnline || DeviceState.IsUnknown)
                changed.ChangedType = EnumChangedType.DeviceAdded;
            else
                changed.ChangedType = EnumChangedType.DevicePropertiesChanged;
            DeviceState.ToBoot();
            changed.DeviceState = DeviceState.Clone();
            changed.DeviceRec = CreateDeviceRec();

            if (DeviceChanged != null)
                DeviceChanged(changed);
        }

        public void RaiseDevicePropertiesChanged()
        {
            if (DeviceChanged != null)
            {
                DeviceChangedArgs changed = new DeviceChangedArgs();
                changed.DeviceState = DeviceState.Clone();
                changed.DeviceRec = CreateDeviceRec();
                changed.ChangedType = EnumChangedType.DevicePropertiesChanged;

                DeviceChanged(changed);
            }
        }

        public void RaiseDeviceDeleted()
        {
            // The state is set to Discard before the snapshot, so listeners receive a state that
            // reads Discard.
            DeviceState.Discard();
            if (DeviceChanged != null)
            {
                DeviceChangedArgs changed = new DeviceChangedArgs();
                changed.DeviceState = DeviceState.Clone();
                changed.DeviceRec = CreateDeviceRec();
                changed.ChangedType = EnumChangedType.DeviceRemoved;

                DeviceChanged(changed);
            }
        }

        private CDeviceRec CreateDeviceRec()
        {
            CDeviceRec rec = new CDeviceRec();
            rec.DeviceID = DeviceID;
            rec.DeviceName = DeviceName;
            // An empty string is used when no UDP endpoint has been recorded yet.
            rec.IP = DeviceUdpIP == null ? "" : DeviceUdpIP.Address.ToString();
            rec.Status = DeviceState.StatusDesc;
            // StatusDesc for this state ends in "Connected by ", so appending ConnectedIP
            // completes the text.
            if (DeviceState.IsConnectedByOther)
                rec.Status += ConnectedIP;
            // Protection is "On" or "Off" when known. When unknown, it is blank for Online or
            // Ready devices and "Unknown" otherwise. For example, an unknown status on a Connected
            // device shows "Unknown".
            rec.Protection = ProtectionStatus == EnumProtectionStatus.ProtectionOn ? "On" :
                ProtectionStatus == EnumProtectionStatus.ProtectionOff ? "Off" : DeviceState.IsOnlineOrReady ? "" : "Unknown";
            rec.User = LoginUser == null ? "" : LoginUser.UserName;
            rec.Privilege = LoginUser == null ? "" : LoginUser.Privilege;
            rec.IsBoot = DeviceState.IsBoot;
            rec.IsReadyOrConnected = DeviceState.IsReadyOrConnected;
            return rec;
        }

        /// <summary>
        /// DeviceState.Reset clears the received flags and restarts LastActiveTime. Protection and
        /// login are cleared, and ToReady then moves the state to Ready and raises the event.
        /// </summary>
        public void ResetDeviceState()
        {
            DeviceState.Reset();
            ProtectionStatus = EnumProtectionStatus.Unknown;
            LoginUser = null;
            ToReady();
        }


        #endregion
        #region 修改属性
        /// <summary>
        /// 发送已改变的属性，若已全部发送，就返回 true，否则返回 false。
        /// </summary>
        /// <returns></returns>
        public bool SendChangedAttrs()
        {
            // The lock on Cmds is held across cleanup and sending, so another thread locking Cmds
            // waits until this pass ends.
            Monitor.Enter(Cmds);
            try
            {
                // When the link is closed or the client is not in running mode, the queued
                // commands are dropped and true is returned, because there is nothing left to
                // send.
                if (TcpProcessor.TcpClosed || !RunningMode)
                {
                    // Lost connection or not in running mode

                    Cmds.Clear();
                    return true;
                }

                // 将过期的已发送 cmd 清除
                CleanCmds();

                // 发送有改变的属性
                int leftUnSentCmdsCount = SendCmds();

                // False means some commands were still waiting on their send interval.
                return leftUnSentCmdsCount == 0;
            }
            catch (Exception e)
            {
                Log.Error("Exception in SendChangedAttr(): " + e.ToString());
            }
            finally
            {
                Monitor.Exit(Cmds);
            }
            // Reached only after an exception: it is logged and the call reports true as if all
            // were sent.
            return true;
        }

        /// <summary>
        /// 将过期的已发送 cmd 删除
        /// </summary>
        private void CleanCmds()
        {
            int count = Cmds.Count;
            // The loop walks backwards, so RemoveAt never shifts an index the loop has yet to
            // visit.
            for (int i = count - 1; i >= 0; i--)
            {
                CCmd cmd = Cmds[i];
                if (cmd.IsSent)
                {
                    // A command is removed only after it has been sent and
                    // AppSettings.VALUE_KEEP_TIME has passed since SentTime.
                    if (Util.IsTimeElapsed(cmd.SentTime, AppSettings.VALUE_KEEP_TIME))
                    {
                        Cmds.RemoveAt(i);
                    }
                }
            }
        }
        /// <summary>
        /// 发送 cmd 到设备中
        /// </summary>
        /// <returns>没有有发送的 cmds 的个数</returns>
        private int SendCmds()
        {
            int leftUnSentCmdsCount = 0;
            int count = Cmds.Count;
            for (int i = 0; i < count; i++)
            {
                CCmd cmd = Cmds[i];
                if (cmd.IsSent)
                {
                    continue;
                }
                else if (Util.IsTimeElapsed(cmd.SentTime, cmd.SendInterval) || cmd.SendImmediately)
                {
                    // Module type and instance ID are cast to byte and the attribute type to short
                    // before sending.
                    CmdProcessor.SendAttr((byte)cmd.ModuleType, (byte)cmd.InstanceId, (short)cmd.AttrType, cmd.DataType, cmd.Value);
                    cmd.IsSent = true;
                    // SentTime is restarted here, so CleanCmds measures the keep time from the
                    // moment of sending.
                    cmd.SentTime = Environment.TickCount;
                }
                else
                {
                    ++leftUnSentCmdsCount;
                }
            }
            return leftUnSentCmdsCount;
        }

        #endregion

        #region 用户名
        /// <summary>
        /// GALRELOR 用户
        /// </summary>
        public CUser LoginUser;
        public EnumProtectionStatus ProtectionStatus = EnumProtectionStatus.Unknown;

        public BindingList<CUser> DeviceUsers = new BindingList<CUser>();

        /// <summary>
        /// GALRELOR 是否已经登录
        /// </summary>
        /// <returns></returns>
        public bool IsLogin()
        {
            return LoginUser != null;
        }
        #endregion

        #region 设计图
        /// <summary>
        /// 展示设计图，若图已经打开则激活窗口。若在上传则提示“正在上传图...”
        /// </summary>
        public void ShowDesignDiagram()
        {
            // An open design view is reused. Otherwise the design is loaded through a modal upload
            // form, unless an upload is already in progress.
            if (DesignView != null)
            {
                FormMain.Instance.TabbedMdiManager.Activate(DesignView.Doc);
            }
            else
            {
                if (CmdProcessor.IsUploading)
                {
                    CMsgBox.MsgBox("Design is uploading, please wait.");
                    return;
                }

                using (FormUploadProgress form = new FormUploadProgress())
                {
                    form.Client = this;
                    form.ShowDialog();
                    if (form.DesignView != null)
                    {
                        // && binds tighter than ||, so the view goes to edit mode on either card
                        // mismatch or an invalid card.
                        if (form.DesignView.IsUltraNet && IsDante ||
                            form.DesignView.IsDante && IsUltraNet || InvalidCard)
                        {
                            form.DesignView.ToEditMode();
                        }
                        // Only one message is shown; an invalid card takes priority over the
                        // mismatch messages.
                        if (InvalidCard)
                        {
                            CMsgBox.MsgBox("Device has invalid expansion card.");
                        }
                        else if (form.DesignView.IsUltraNet && IsDante)
                        {
                            CMsgBox.MsgBox("Design is mismatch with device:\r\nDevice is Dante card, but design is for UltraNet.");
                        }
                        else if (form.DesignView.IsDante && IsUltraNet)
                        {
                            CMsgBox.MsgBox("Design is mismatch with device:\r\nDevice is UltraNet card, but design is for Dante.");
                        }
                    }
                }
            }
        }
        #endregion
    }
}
