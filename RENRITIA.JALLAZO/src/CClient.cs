/*
 * Represents one device reached over TCP and keeps its identity, connection state, pending
 * attribute commands and open design view. The constructor wires the command sender, handler,
 * processor and TCP processor to this client, and then other code drives it. State methods
 * (ToReady, ToBoot, CheckConnectedState and similar) change DeviceState and raise DeviceChanged
 * with a snapshot built by CreateDeviceRec. DiscardWhenTimeOut drops the link when LastActiveTime
 * grows too old. SendChangedAttrs flushes queued Cmds under a lock. When the device first becomes
 * connected, callbacks that ActionManager queued for its DeviceID are run.
 */
using System;
using System.Collections.Generic;
using RENRITIA.Utils;
using RENRITIA.JALLAZO.Net.Cmd;
using System.Net.Sockets;
using System.Net;
using RENRITIA.JALLAZO.Extends;
using System.ComponentModel;
using System.Windows.Forms;

namespace RENRITIA.JALLAZO
{
    public class CClient
    {
        public RENRITIA.JALLAZO.Net.Cmd.CCmdSender CmdSender;
        public RENRITIA.JALLAZO.Net.Cmd.CCmdHandler CmdHandler;
        /// <summary>The shared GALRELOR forms send and take replies through it.</summary>
        public CCmdProcessor CmdProcessor;
        public CTcpProcessor TcpProcessor;
        public CDeviceState DeviceState;

        public bool IsUploading;
        public bool IsDownloading;
        public bool IsUpgrading;

        public EndPoint RemoteEndPoint { get { return TcpProcessor.RemoteEndPoint; } }

        public global::JALLAZO.Net.Cmd.CmdBuf Buf;

        public string DeviceID { get { return DeviceInfo.DeviceID; } }

        public string DeviceName { get { return DeviceInfo.DeviceName; } }

        public string IP { get { return TcpProcessor.IP; } }

        public System.Net.IPEndPoint DeviceUdpIP;

        public short ClientID;
        /// <summary>
        /// Shared by every CClient; the constructor increments it and copies the result into ID, so
        /// the first client gets ID 1.
        /// </summary>
        public static int LastID;
        public int ID;

        public CDeviceInfo DeviceInfo;

        public bool RunningMode;

        public bool IsShowDeviceInfoDlg;
        public FormDeviceInfo8500 DeviceInfoDlg;

        public ControlDesignView DesignView;

        public byte[] DesignData;
        public List <byte[]> ListPresetGroup;
        public byte[] PresetData;

        public int NetLinkBits = 0;
        public bool NoFirmwareMsgboxShowed;
        public int LastTickTag= 0;
        public int LastTimeNoFirmware=0;
        public bool UpgradeTipShowed;

        public bool IsUltraNet;
        public bool IsDante;

        public string ConnectedIP = "";

        public EnumThirdPartyVersion ThirdPartyVersion = EnumThirdPartyVersion.None;
        public bool Telnet_3rd_Party_State = false;
        public bool SSH_3rd_Party_State = false;

        #region ClientExtend

        /// <summary>
        /// Created lazily on first read of ClientExtend and then reused, so every caller sees the
        /// same TClientDevice bound to this client.
        /// </summary>
        TClientDevice m_ClientExtend = null;
        public TClientDevice ClientExtend
        {
            get
            {
                if (m_ClientExtend == null)
                    m_ClientExtend = new TClientDevice(this);
                return m_ClientExtend;
            }
        }
        #endregion

        public bool IsGuiNotMatchFirmware
        {
            get
            {
                // A FirmwareVersion of 0 means no version is known yet, so no mismatch is reported
                // until one is set.
                return FirmwareVersion != 0 &&  CCompatible.CompareFirmwareWithGUI(FirmwareVersion, AppSettings.Version) != 0;
            }
        }

        public CClient(TcpClient tcp)
        {
            // The sender is built first because the handler is given it on the next lines.
            this.CmdSender = new CCmdSender(this);
            this.CmdHandler = new JALLAZO.Net.Cmd.DM8500CmdHandler(this);
            CmdHandler.CmdSender = this.CmdSender;
            this.CmdProcessor = new CCmdProcessor(this);
            TcpProcessor = new CTcpProcessor(this, tcp);

            // Pre-increments the static counter and stores the new value in both LastID and ID.
            ID = LastID = LastID + 1;
            Buf = new global::JALLAZO.Net.Cmd.DM8500CmdBuf();

            DeviceInfo = new CDeviceInfo(this);
            DeviceState = new CDeviceState();
        }

        public bool TcpClosed
        {
            get { return TcpProcessor.TcpClosed; }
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

        public bool AttrChanged = false;
        public List<JALLAZO.Net.Cmd.CCmd> Cmds = new List<JALLAZO.Net.Cmd.CCmd>();


        /// <summary>
        /// Picks a timeout from the current state and drops the link if nothing has refreshed
        /// LastActiveTime within it: 30 s when connected or booting, 15 s when online, ready,
        /// connecting or connected by another, and 60 s when unknown. Only the connected and boot
        /// cases log the drop.
        /// </summary>
        public void DiscardWhenTimeOut()
        {
            if (DeviceState.IsConnected)
            {
                // A connected client that is downloading or upgrading is never timed out here.
                if (!IsDownloading && !IsUpgrading)
                {
                    if (DoDiscardForTimeOut(30 * 1000))
                        Log.Error("tcp have not received TICK for 30s " + this.RemoteEndPoint + "  ID(" + DeviceID + ")");
                }
            }
            else if (DeviceState.IsBoot)
            {
                if (DoDiscardForTimeOut(30 * 1000))
                    Log.Error("tcp have not received TICK for 30s " + this.RemoteEndPoint + "  ID(" + DeviceID + ")");
            }
            else if (DeviceState.IsOnlineOrReady ||
                DeviceState.IsConnectedByOther)
                DoDiscardForTimeOut(15 * 1000);
            else if (DeviceState.IsConnecting)
                DoDiscardForTimeOut(15 * 1000);
            else if (DeviceState.IsUnknown)
                DoDiscardForTimeOut(60 * 1000);
        }

        /// <summary>
        /// Returns true only when ms milliseconds have passed since LastActiveTime, as
        /// Util.IsTimeElapsed reports; the socket is then closed and removed before the state is
        /// discarded.
        /// </summary>
        bool DoDiscardForTimeOut(int ms)
        {
            if (RENRITIA.Utils.Util.IsTimeElapsed(DeviceState.LastActiveTime, ms))
            {
                TcpProcessor.CloseAndRemove();
                DeviceState.Discard();
                return true;
            }
            return false;
        }

        public void UpdateInfo(DeviceUpdatedInfo info)
        {
            UpdateInfoExceptProtectionStatus(info);

            // Update ProtectionStatus
            this.ProtectionStatus = info.ProtectionStatus;
        }

        /// <summary>
        /// Copies identity, firmware, activity time and addresses from info but keeps the current
        /// ProtectionStatus. Copying LastActiveTime here restarts the clock that DiscardWhenTimeOut
        /// checks.
        /// </summary>
        public void UpdateInfoExceptProtectionStatus(DeviceUpdatedInfo info)
        {
            DeviceInfo.DeviceTypeBytes = info.DeviceTypeBytes;
            DeviceInfo.DeviceIdBytes = info.DeviceIdBytes;
            DeviceInfo.DeviceNameBytes = info.DeviceNameBytes;
            DeviceInfo.DeviceSN = info.DeviceSN;
            DeviceInfo.DeviceID = info.DeviceID;
            DeviceInfo.DeviceName = info.DeviceName;
            DeviceInfo.FirmwareVersion = info.FirmwareVersion;
            DeviceState.LastActiveTime = info.LastActiveTime;
            this.DeviceUdpIP = info.DeviceUdpIP;
            this.ConnectedIP = info.ConnectedIP;
        }

        public event Action<DeviceChangedArgs> DeviceChanged;
        public void ToOnline()
        {
            // The state changes before the snapshot is taken, so listeners see the new state.
            this.DeviceState.ToOnline();
            if (DeviceChanged != null)
            {
                DeviceChangedArgs eventArg = new DeviceChangedArgs();
                eventArg.DeviceState = this.DeviceState.Clone();
                eventArg.DeviceRec = CreateDeviceRec();
                eventArg.ChangedType = EnumChangedType.DeviceRemoved;

                DeviceChanged(eventArg);
            }
        }

        /// <summary>
        /// The change type is picked from the state before the switch: from Online or Unknown it is
        /// DeviceAdded, from any other state it is DevicePropertiesChanged. The snapshot is taken
        /// after ToReady, so it carries the Ready state.
        /// </summary>
        public void ToReady()
        {
            DeviceChangedArgs eventArg = new DeviceChangedArgs();
            if (DeviceState.IsOnline || DeviceState.IsUnknown)
                eventArg.ChangedType = EnumChangedType.DeviceAdded;
            else
                eventArg.ChangedType = EnumChangedType.DevicePropertiesChanged;

            this.DeviceState.ToReady();

            eventArg.DeviceState = this.DeviceState.Clone();
            eventArg.DeviceRec = CreateDeviceRec();

            if (DeviceChanged != null)
                DeviceChanged(eventArg);
        }

        /// <summary>
        /// Acts only on a change from not connected to connected. It removes duplicate clients,
        /// raises DeviceAdded, or DevicePropertiesChanged when the device was ready or held by
        /// another host, and then runs any queued ActionManager callbacks on a worker task so the
        /// caller is not blocked.
        /// </summary>
        public void CheckConnectedState()
        {
            // Both flags must be read before UpdateConnectedState, because the transition and the
            // change type depend on the old state.
            bool connected1 = DeviceState.IsConnected;
            bool wasReadyOrByOther = DeviceState.IsReady || DeviceState.IsConnectedByOther;
            DeviceState.UpdateConnectedState();

            if (!connected1 && DeviceState.IsConnected)
            {
                NetService.ClientManager.CleanDuplicationWhenConnected(this);

                DeviceChangedArgs eventArg = new DeviceChangedArgs();
                if (wasReadyOrByOther)
                    eventArg.ChangedType = EnumChangedType.DevicePropertiesChanged;
                else
                    eventArg.ChangedType = EnumChangedType.DeviceAdded;

                eventArg.DeviceState = this.DeviceState.Clone();
                eventArg.DeviceRec = CreateDeviceRec();

                if (DeviceChanged != null)
                    DeviceChanged(eventArg);

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    ActionManager.PerformClientAllActions(this);
                });
            }
        }

        public void ToConnectedByOther()
        {
            DeviceChangedArgs eventArg = new DeviceChangedArgs();
            if (DeviceState.IsOnline || DeviceState.IsUnknown)
                eventArg.ChangedType = EnumChangedType.DeviceAdded;
            else
                eventArg.ChangedType = EnumChangedType.DevicePropertiesChanged;

            this.DeviceState.ToConnectedByOther();

            eventArg.DeviceState = this.DeviceState.Clone();
            eventArg.DeviceRec = CreateDeviceRec();

            if (DeviceChanged != null)
                DeviceChanged(eventArg);
        }

        public void ToBoot()
        {
            DeviceChangedArgs eventArg = new DeviceChangedArgs();
            // Unlike ToReady and ToConnectedByOther, a client that is still connecting also counts
            // as newly added when it enters boot.
            if (DeviceState.IsConnecting || DeviceState.IsOnline || DeviceState.IsUnknown)
                eventArg.ChangedType = EnumChangedType.DeviceAdded;
            else
                eventArg.ChangedType = EnumChangedType.DevicePropertiesChanged;

            this.DeviceState.ToBoot();

            eventArg.DeviceState = this.DeviceState.Clone();
            eventArg.DeviceRec = CreateDeviceRec();

            if (DeviceChanged != null)
                DeviceChanged(eventArg);
        }

        public void RaiseDevicePropertiesChanged()
        {
            if (DeviceChanged != null)
            {
                DeviceChangedArgs eventArg = new DeviceChangedArgs();

                eventArg.DeviceState = this.DeviceState.Clone();
                eventArg.DeviceRec = CreateDeviceRec();
                eventArg.ChangedType = EnumChangedType.DevicePropertiesChanged;

                DeviceChanged(eventArg);
            }
        }

        public void RaiseDeviceDeleted()
        {
            // Discard runs before the snapshot, so the removal event carries the discarded state.
            DeviceState.Discard();
            if (DeviceChanged != null)
            {
                DeviceChangedArgs eventArg = new DeviceChangedArgs();
                eventArg.DeviceState = DeviceState.Clone();
                eventArg.DeviceRec = CreateDeviceRec();
                eventArg.ChangedType = EnumChangedType.DeviceRemoved;

                DeviceChanged(eventArg);
            }
        }

        /// <summary>
        /// Builds the row shown for this device. A warning suffix is added to Status only when the
        /// device is connected and its firmware does not match the GUI. A device held by another
        /// host gets ConnectedIP appended to its status.
        /// </summary>
        private CDeviceRec CreateDeviceRec()
        {
            CDeviceRec rec = new CDeviceRec();
            rec.DeviceID = DeviceID;
            rec.DeviceName = DeviceName;
            rec.IP = DeviceUdpIP == null ? "" : DeviceUdpIP.Address.ToString();
            rec.Status = DeviceState.StatusDesc;
            if (DeviceState.IsConnected)
            {
                rec.IsWarning = IsGuiNotMatchFirmware;
                rec.WarningString = "Firmware doesn't match software";

                if (rec.IsWarning && !string.IsNullOrEmpty(rec.WarningString))
                {
                    rec.Status = rec.Status + " (Warning: " + rec.WarningString + ")";
                }
            }
            if (DeviceState.IsConnectedByOther)
                rec.Status += ConnectedIP;
            // Protection maps On to "On" and Off to "Off". Any other value gives "" when the
            // device is online or ready and "Unknown" otherwise; for example, Unknown protection
            // on a booting device shows "Unknown".
            rec.Protection = (this.ProtectionStatus == EnumProtectionStatus.ProtectionOn) ? "On" : (this.ProtectionStatus == EnumProtectionStatus.ProtectionOff) ? "Off" : (this.DeviceState.IsOnlineOrReady) ? "" : "Unknown";
            rec.User = LoginUser == null ? "" : LoginUser.UserName;
            rec.Privilege = LoginUser == null ? "" : LoginUser.Privilege;
            rec.IsBoot = DeviceState.IsBoot;
            rec.IsReadyOrConnected = DeviceState.IsReadyOrConnected;
            rec.IsWarning = IsGuiNotMatchFirmware;

            return rec;
        }
        public EnumProtectionStatus ProtectionStatus = EnumProtectionStatus.Unknown;


        public BindingList<CUser> DeviceUsers = new BindingList<CUser>();

        /// <summary>
        /// Clears the protection status and the login and then calls ToReady, which raises
        /// DeviceChanged. Its change type depends on the state that Reset leaves.
        /// </summary>
        public void ResetDeviceState()
        {
            this.DeviceState.Reset();
            this.ProtectionStatus = EnumProtectionStatus.Unknown;
            this.LoginUser = null;
            ToReady();
        }


        /// <summary>
        /// Holds the Cmds lock for the whole flush. It returns true when nothing is left waiting. A
        /// closed socket or an inactive RunningMode empties the queue and also returns true, and so
        /// does an exception, after it is logged.
        /// </summary>
        public bool SendChangedAttrs()
        {
            lock (Cmds)
            {
                try
                {
                    if (TcpProcessor.TcpClosed || !RunningMode)
                    {
                        Cmds.Clear();
                        return true;
                    }

                    CleanCmds();
                    int leftSendCount = SendCmds();
                    return leftSendCount == 0;

                }
                catch (Exception e)
                {
                    Log.Error("Exception in SendChangedAttr(): " + e.ToString());

                }
                return true;
            }

        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift entries that are still to be visited. Only
        /// sent commands older than VALUE_KEEP_TIME are dropped; unsent ones stay queued.
        /// </summary>
        void CleanCmds()
        {
            int count = Cmds.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                RENRITIA.JALLAZO.Net.Cmd.CCmd cmd = Cmds[i];
                if (cmd.IsSent)
                {
                    if (RENRITIA.Utils.Util.IsTimeElapsed(cmd.SentTime, AppSettings.VALUE_KEEP_TIME))
                    {
                        Cmds.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// An unsent command goes out once SendInterval has passed since its SentTime, or at once
        /// if SendImmediately is set. It is then marked sent and stamped, and CleanCmds later
        /// removes it. Commands still inside their interval are counted and returned.
        /// </summary>
        int SendCmds()
        {
            int leftSendCount = 0;
            int count = Cmds.Count;
            for (int i = 0; i < count; i++)
            {
                RENRITIA.JALLAZO.Net.Cmd.CCmd cmd = Cmds[i];
                if (cmd.IsSent)
                    continue;
                if (RENRITIA.Utils.Util.IsTimeElapsed(cmd.SentTime, cmd.SendInterval) || cmd.SendImmediately)
                {
                    CmdSender.SendAttr((byte)cmd.ModuleType, (byte)cmd.InstanceId, (short)cmd.AttrType, cmd.DataType, cmd.Value);
                    cmd.IsSent = true;
                    cmd.SentTime = Environment.TickCount;
                }
                else
                    leftSendCount++;
            }
            return leftSendCount;
        }

        public bool IsLogin()
        {
            return LoginUser != null;
        }

        /// <summary>
        /// Activates the design tab if one is open. Otherwise, unless an upload is already running,
        /// it shows the modal upload dialog and reads the resulting view from it after the dialog
        /// closes.
        /// </summary>
        public void ShowDesignDiagram()
        {
            if (DesignView != null)
            {
                FormMain.Instance.TabbedMdiManager.Activate(DesignView.Doc);
            }
            else
            {
                if (IsUploading)
                {
                    CMsgBox.MsgBox("Design is uploading, please wait.");
                    return;
                }
                FormUploadProgress fmUploading = new FormUploadProgress();
                fmUploading.Client = this;
                fmUploading.ShowDialog();
                fmUploading.Dispose();

                var dataView = fmUploading.DesignView;
                if (dataView != null)
                {
                    // && binds tighter than ||. An UltraNet design on a Dante device, a Dante
                    // design on an UltraNet device, or an invalid card switches the view to edit
                    // mode. The messages below are checked in the same order, with the invalid
                    // card first.
                    if (dataView.IsUltraNet && IsDante || dataView.IsDante && IsUltraNet || InvalidCard)
                        dataView.ToEditMode();
                    if (InvalidCard)
                    {
                        CMsgBox.MsgBox("Device has invalid expansion card.");
                    }
                    else if (dataView.IsUltraNet && IsDante)
                    {
                        CMsgBox.MsgBox("Design is mismatch with device:\r\nDevice is Dante card, but design is for UltraNet.");
                    }
                    else if (dataView.IsDante && IsUltraNet)
                    {
                        CMsgBox.MsgBox("Design is mismatch with device:\r\nDevice is UltraNet card, but design is for Dante.");
                    }
                }
            }
        }

        public bool InvalidCard = false;
        public uint FirmwareVersion = 0;
        public uint DesignVersion = 0;

        public uint SupportFirmwareMinVersion = 0;
        public uint SupportFirmwareMaxVersion = 0;
        public bool DesignVersionGot = false;

        public int SerialPortBaudRate = 0;
        public EnumSerialPortUsage SerialPortUsage = EnumSerialPortUsage.None;
        public bool PortInfoGot = false;

        public CUser LoginUser;

    }
}
