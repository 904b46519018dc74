/*
 * Decodes the commands a connected device sends to the PC and reacts to each one.
 * HandleReceivedCmds takes complete commands out of the client's receive buffer, and Unpack turns
 * each one into a CCmdRaw. HandleCmd then passes it to a registered extension process, or else to
 * a per-command handler chosen by ID. Handlers check the payload length, copy fields into the
 * shared CClient state, send follow-up requests through CmdSender and hand results to the public
 * callback fields on thread-pool tasks. Design and preset upload share the IsDesignValid and
 * HasDesignErrShowed flags, so UPLOAD_DESIGN must be handled before the UPLOAD_PRESET packets that
 * follow it.
 */
using RENRITIA.Utils;
using RENRITIA.JALLAZO.Extends;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using static RENRITIA.JALLAZO.CDelegate;
using RENRITIA.Upgrade;
using RENRITIA.Upgrade.GALRELOR;
using JALLAZO.Net.Cmd;

namespace RENRITIA.JALLAZO.Net.Cmd
{
    /// <summary>
    /// 命令处理者基类。
    /// </summary>
    public abstract class CCmdHandler : ICmdHandler, ICmdUnpacker
    {
        /// <summary>
        /// 这个CCmdHandler对应的CClient， 但不要把它想成设备， 它实际是PC的一个客户类。
        /// </summary>
        protected CClient Client;

        /// <summary>
        /// 命令发生器，用于发送命令。
        /// 在TCP命令处理器及UDP命令处理器中，CmdSender是在IDriver的实现类中跨越构造函数创建的；
        /// 在UDP回应命令处理器中，CmdSender得到的是别人的UDP命令发生器的实例。
        /// </summary>
        public CCmdSender CmdSender;


        /// <summary>
        /// 命令解码器
        /// </summary>
        protected ICmdUnpacker CmdUnpacker;

        #region 传播事件的委托
        /// <summary>
        /// Other parts of the program set these hooks to learn about replies. Each handler below
        /// checks its hook for null and, when it is set, calls it on a Task.Factory.StartNew task.
        /// The hook therefore runs on a thread-pool thread, possibly after the handler has
        /// returned, rather than on the receive path.
        /// </summary>
        public delegateV1I DownloadConfirmCallback;
        public delegateV1I DownloadDesignReplyCallback;
        public delegateV3III DownloadPresetReplyCallback;
        public delegateV0 DownloadDeviceReadyCallback;
        public delegateV0 UploadDesignCallback;
        public delegateV2II UploadPresetCallback;
        public delegateV1I UpgradeConfirmCallback;
        public delegateV2II UpgradePartReplyCallback;
        public delegateV1I UpgradeMgrDeviceStatusCallback;
        public delegateV2II PresetCallback;
        /// <summary>
        /// All simple set replies share this hook. HandleCmdSetReply passes the status byte
        /// together with the EnumProgressCmd that names the request it answers.
        /// </summary>
        public delegateV2IEnumProgressCmd SetProgressCallback;
        /// <summary>
        /// If nothing has set this hook, it is filled with DeviceRecallPreset the first time a
        /// DEVICE_RECALL_PRESET finds a matching preset.
        /// </summary>
        public delegateV1PresetRec DeviceRecallPresetCallback;
        /// <summary>
        /// The arguments are the FPGA flag from byte 0, two PP flags from bits 0 and 1 of byte 1,
        /// six DSP flags from bits 0 to 5 of byte 2, and the flag from byte 3.
        /// </summary>
        public Action<bool,bool[],bool[],bool> DspFpgaTestReplyCallback;
        public delegateV1I Rs232TestReplyCallback;
        public delegateV1I GpioInputTestReplyCallback;
        public delegateV1I UsbAudioTestReplyCallback;

        #endregion

        #region 设计有效性相关的私有成员
        //--- 以下是设计有效性相关的私有成员
        private enum EnumDesignValidation
        {
            /// <summary>
            /// Result of CheckDesignData: zero-length data, data that fails the size or CRC check,
            /// or data whose CRC matches.
            /// </summary>
            VALID,
            EMPTY,
            ERR
        }
        private bool IsDesignValid; //上传的设计是否有效
        private bool HasDesignErrShowed;    //与设计相关的错误信息是否已经弹出过了，用于避免重复弹出
        #endregion

        /// <summary>
        /// Created per client in the constructor. HandleStatusUpdate forwards every decoded
        /// STATUS_UPDATE record to it.
        /// </summary>
        private CStatusUpdateHandler StatusUpdateHandler;

        /// <summary>
        /// CCmdHandler构造函数
        /// </summary>
        /// <param name="client"></param>
        public CCmdHandler(CClient client)
            : base()
        {
            // Only the client and the status handler are set here. The derived class must assign
            // CmdSender and CmdUnpacker before any command arrives, because Unpack and every reply
            // use them.
            Client = client;
            StatusUpdateHandler = new CStatusUpdateHandler(Client);
        }

        /// <summary>
        /// 实现接口ICmdUnpacker
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public CCmdRaw Unpack(byte[] data)
        {
            // Delegates to the unpacker held in CmdUnpacker, so this handler can itself be passed
            // wherever an ICmdUnpacker is expected.
            return CmdUnpacker.Unpack(data);
        }

        /// <summary>
        /// Does nothing in the base class; derived handlers override it to start reading from their
        /// transport.
        /// </summary>
        public virtual void BeginRead()
        {
        }

        /// <summary>
        /// 命令处理。
        /// 从Buf中解析出完整的命令、并依次处理它。
        /// </summary>
        public virtual void HandleReceivedCmds()
        {
            // An EndIndex of zero means nothing has been received, so the activity time is left
            // unchanged.
            if (Client.Buf.EndIndex == 0)
            {
                return;
            }
            Client.Buf.ExtendBufSizeIfNeeded();
            // Any received data counts as activity, even when it does not yet complete a command.
            // The value is Environment.TickCount, in milliseconds.
            Client.DeviceState.LastActiveTime = Environment.TickCount;
            // ParseCmds returns only complete commands, and they are handled in arrival order. The
            // order matters because later handlers read state that earlier ones write, such as
            // IsDesignValid or DeviceInfo.
            List<byte[]> CmdList = Client.Buf.ParseCmds();
            for (int i0 = 0; i0 < CmdList.Count; i0++)
            {
                HandleCmd(CmdList[i0]);
            }
        }

        /// <summary>
        /// 如果是扩展命令， 则处理完后返回true
        /// </summary>
        /// <param name="cmdRaw"></param>
        /// <returns></returns>
        private bool HandleExtendCmds(CCmdRaw cmdRaw)
        {
            // Extension processes are looked up by command ID in the application-wide ProcessDict.
            // A match consumes the command, so none of the built-in branches in HandleCmd see it.
            var app = RENRITIA.JALLAZO.Extends.TApplicationJALLAZO.gAppJALLAZO;
            var process = app.ProcessDict.FindProcess(cmdRaw.CmdID);
            if (process != null)
            {
                var cmdData = cmdRaw.CmdData;
                // Only the payload is passed on, together with the client's extension object.
                process.HandleCmdReplyInClient(Client.ClientExtend, cmdData);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 命令处理
        /// </summary>
        /// <param name="wholeCmd">一条完整的命令</param>
        private void HandleCmd(byte[] wholeCmd)
        {
            // Unpacks with this handler's own CmdUnpacker. cmd is the payload without the frame,
            // and every handler below indexes it from offset 0.
            CCmdRaw CmdRaw = Unpack(wholeCmd);
            byte[] cmd = CmdRaw.CmdData;

            // Checked first, so a registered extension for an ID takes precedence over the
            // built-in branch for the same ID. The empty body means nothing more is done once an
            // extension has taken the command.
            if (HandleExtendCmds(CmdRaw))
            {
                
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_CONNECT))
            {
                // CONNECT is the only branch that also passes the client ID carried in the raw
                // frame.
                HandleCmdConnect(cmd, CmdRaw.ClientID);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_BOOT_CONNECT))
            {
                HandleCmdBootConnect(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_REBOOT_REPLY))
            {
                // Many replies carry only a status byte. They all go to HandleCmdSetReply and
                // differ only in the EnumProgressCmd that is passed to SetProgressCallback.
                HandleCmdSetReply(cmd, EnumProgressCmd.Reboot);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_TICK))
            {
                HandleCmdTick(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_GET_DEVICE_INFO_REPLY))
            {
                HandleCmdDeviceInfoReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_GET_DESIGN_VERSION_REPLY))
            {
                HandleCmdDesignVersionReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_GET_PORT_INFO_REPLY))
            {
                HandleCmdGetPortInfoReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_SET_PORT_INFO_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.SetPortInfo);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_Get_3rd_Configs_Reply))
            {
                HandleCmdGet_3rd_ConfigsReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_Set_Telnet_3rd_Party_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.Set_Telnet_3rd_Party);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_Set_SSH_3rd_Party_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.Set_SSH_3rd_Party);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_GET_IP_ISAUTO_REPLY))
            {
                HandleCmdGetIPIsAutoReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_DOWNLOAD_CONFIRM))
            {
                HandleCmdDownloadConfirm(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_DOWNLOAD_DESIGN_REPLY))
            {
                HandleCmdDownloadDesignReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_DOWNLOAD_PRESET_REPLY))
            {
                HandleCmdDownloadPresetReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_DEVICE_READY))
            {
                HandleCmdDeviceReady(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_UPLOAD_DESIGN))
            {
                HandleCmdUploadDesign(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_UPLOAD_PRESET))
            {
                HandleCmdUploadPreset(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_UPGRADE_CONFIRM))
            {
                HandleCmdUpgradeConfirm(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_UPGRADE_PART_REPLY))
            {
                HandleCmdUpgradePartReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_DEVICE_STATUS))
            {
                HandleCmdDeviceStatus(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_DEVICE_REPORT))
            {
                HandleCmdDeviceReport(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_ATTR_REPLY))
            {
                HandleCmdAttrReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_ATTR_UPDATE))
            {
                HandleCmdAttrUpdate(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_ATTRS_UPDATE_NEW))
            {
                HandleCmdAttrsUpdateNew(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_STATUS_UPDATE))
            {
                HandleCmdStatusUpdate(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_RECALL_PRESET_REPLY))
            {
                // The four preset replies share one handler. The string only names the command in
                // length errors and in the log.
                HandleCmdPresetReply(cmd,"RECALL_PRESET_REPLY");
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_ADD_PRESET_REPLY))
            {
                HandleCmdPresetReply(cmd,"ADD_PRESET_REPLY");
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_DELETE_PRESET_REPLY))
            {
                HandleCmdPresetReply(cmd, "DELETE_PRESET_REPLY");
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_SAVE_PRESET_REPLY))
            {
                HandleCmdPresetReply(cmd, "SAVE_PRESET_REPLY");
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_DEVICE_RECALL_PRESET))
            {
                HandleCmdDeviceRecallPreset(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_SET_DEVICE_NAME_DESC_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.SetDeviceName);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_SET_INTERNAL_IP_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.SetInternalIP);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_SET_IP_REPLY))
            {
                // This reply is reported with the same EnumProgressCmd as SET_INTERNAL_IP_REPLY,
                // so SetProgressCallback receives identical arguments for the two.
                HandleCmdSetReply(cmd, EnumProgressCmd.SetInternalIP);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_SET_FACTORY_INFO_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.SetFactoryInfo);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_RESTORE_FACTORY_DEFAULTS_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.RestoreFactoryDefaults);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_DSP_FPGA_TEST_REPLY))
            {
                HandleCmdDspFpgaTestReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_RS232_TEST_REPLY))
            {
                HandleCmdRs232TestReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_GPIO_INPUT_TEST_REPLY))
            {
                HandleCmdGpioInputTestReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_USB_AUDIO_TEST_REPLY))
            {
                HandleCmdUsbAudioTestReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_PROTECT_STATUS_REPLY))
            {
                HandleCmdProtectionStatusReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_SET_PROTECT_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.SetProtection);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_USER_LIST_REPLY))
            {
                HandleCmdUserListReply(cmd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_ADD_USER_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.AddUser);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_DEL_USER_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.DelUser);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_CHANGE_PWD_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.ChangePwd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_RESET_PWD_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.ResetPwd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_RESET_ADMIN_PWD_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.ResetAdminPwd);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_CHANGE_PRIVILEGE_REPLY))
            {
                HandleCmdSetReply(cmd, EnumProgressCmd.ChangeUserPrivilege);
            }
            else if (CmdRaw.IsCmd(CmdList.CMD_VALIDATE_USER_REPLY))
            {
                // A command ID that matches none of the branches falls through and is dropped
                // without any log.
                HandleCmdSetReply(cmd, EnumProgressCmd.ValidateUser);
            }
        }

        //TCP命令
        protected void HandleCmdBootConnect(byte[] cmd)
        {
            // 144 bytes = 4 type + 20 ID + 120 name. The three parts are copied into the
            // DeviceInfo byte buffers at the same offsets that CONNECT uses.
            if (!Util.CheckCmdDataLength(cmd, 144, "BOOT_CONNECT"))
            {
                return;
            }
            Array.Copy(cmd, 0, Client.DeviceInfo.DeviceTypeBytes, 0, 4);
            Array.Copy(cmd, 4, Client.DeviceInfo.DeviceIdBytes, 0, 20);
            Array.Copy(cmd, 24, Client.DeviceInfo.DeviceNameBytes, 0, 120);
            Client.DeviceInfo.DeviceID = Util.BytesToUTF8Str(Client.DeviceInfo.DeviceIdBytes);
            Client.DeviceInfo.DeviceName = Util.BytesToUTF8Str(Client.DeviceInfo.DeviceNameBytes);
            Client.DeviceUdpIP = (IPEndPoint)Client.RemoteEndPoint;   //这种转换方式只对TCP的远程EndPoint有效
            // Here CleanDuplicationWhenConnected runs before ToBoot and before the reply, whereas
            // CONNECT calls it after replying.
            NetService.ClientManager.CleanDuplicationWhenConnected(Client);
            Client.ToBoot();
            LogRecvInfo("BOOT_CONNECT");
            //回复连接成功， 要连接插件
            CmdSender.SendBootConnectOK();

            //如果设备是Boot， 发送一次GET_DEVICE_INFO， 是为了让设备从Boot程序跳转到App程序
            Client.IsShowDeviceInfoDlg = false; //首次取得设备的DeviceInfo后自动显示设备的Info对话框
            CmdSender.SendGetDeviceInfo();
        }

        private void LogRecvInfo(string cmdName)
        {
            // Builds the common receive log line from the command name, the remote endpoint and
            // Client.DeviceID.
            string msg = "<-- tcp recv " + cmdName + " from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")";

            Log.Info(msg);
        }

        protected void HandleCmdConnect(byte[] cmd, short clientID)
        {
            // Same 144-byte layout as BOOT_CONNECT: 4 type, 20 ID, 120 name.
            if (!Util.CheckCmdDataLength(cmd, 144, "CONNECT"))
            {
                return;
            }
            Array.Copy(cmd, 0, Client.DeviceInfo.DeviceTypeBytes, 0, 4);
            Array.Copy(cmd, 4, Client.DeviceInfo.DeviceIdBytes, 0, 20);
            Array.Copy(cmd, 24, Client.DeviceInfo.DeviceNameBytes, 0, 120);
            Client.DeviceInfo.DeviceID = Util.BytesToUTF8Str(Client.DeviceInfo.DeviceIdBytes);
            Client.DeviceInfo.DeviceName = Util.BytesToUTF8Str(Client.DeviceInfo.DeviceNameBytes);
            Client.DeviceUdpIP = (IPEndPoint)Client.RemoteEndPoint;   //这种转换方式只对TCP的远程EndPoint有效
            // The ID from the frame header is kept so that HandleCmdAttrsUpdateNew can skip
            // updates carrying this client's own ID.
            Client.ClientID = clientID;
            LogRecvInfo("CONNECT");
            //回复连接成功， 并连续发送读设备信息、 读端口信息的命令
            CmdSender.SendConnectOK();
            NetService.ClientManager.CleanDuplicationWhenConnected(Client);
            // If the firmware upgrade progress window exists, it is handed this client on every
            // CONNECT.
            if (FormUpdateFirmwareProgress.Instance != null)
            {
                FormUpdateFirmwareProgress.Instance.ProcessUpgradeRestart(Client);
            }

            Client.IsShowDeviceInfoDlg = false; //首次取得设备的DeviceInfo后自动显示设备的Info对话框
            // The requests go out in this order: device info, design version, third-party configs,
            // port info, IP mode. Each reply fills its own Client fields or flags.
            CmdSender.SendGetDeviceInfo();
            CmdSender.SendGetDesignVersion();
            CmdSender.SendGet_3rd_Configs_Info();
            // Cleared just before the port info request, so PortInfoGot turns true again only when
            // a reply arrives after this connect.
            Client.PortInfoGot = false;
            CmdSender.SendGetPortInfo();
            CmdSender.SendGetIPIsAuto();
        }

        protected void HandleCmdTick(byte[] cmd)
        {
            // The payload is a 4-byte tag that must be echoed back unchanged.
            if (!Util.CheckCmdDataLength(cmd, 4, "TICK"))
            {
                return;
            }
            LogRecvInfo("TICK");
            // The tag is stored as an int for the client and also copied as raw bytes. The reply
            // therefore carries exactly the bytes received, whatever the byte order.
            Client.LastTickTag = BitConverter.ToInt32(cmd, 0);
            byte[] tag = new byte[4];
            Array.Copy(cmd, 0, tag, 0, 4);
            //回复TickReply
            CmdSender.SendTickReply(tag);
        }

        protected void HandleCmdDeviceInfoReply(byte[] cmd)
        {
            // 942 = 938 + 4, the end of the last release-time field. Shorter replies are ignored
            // without a log, unlike the handlers that use CheckCmdDataLength.
            if (cmd.Length < 942)
            {
                return;
            }
            if (Client.DeviceInfo == null)
            {
                Client.DeviceInfo = new CDeviceInfo(Client);
            }
            // Layout: type int32 at 0, SN 20 at 4, MAC at 24, ID 20 at 30, name 120 at 50,
            // description 200 at 170. IP, mask and gateway take 4 bytes each at 370, 374 and 378,
            // and the password 40 at 382. Five 104-byte blocks follow from 422 (firmware, PP, AEC,
            // FPGA, MCU), each holding version 4, description 96 and release time 4.
            int type = BitConverter.ToInt32(cmd, 0);
            Client.DeviceInfo.DeviceType = (EnumDeviceType)type;
            Client.DeviceInfo.DeviceSN = Util.BytesToUTF8Str(cmd, 4, 20);
            Client.DeviceInfo.DeviceMAC = Util.BytesToMacStr(cmd, 24);
            string deviceID =  Util.BytesToUTF8Str(cmd, 30, 20);
            // An empty ID in the reply keeps the ID already taken from CONNECT or BOOT_CONNECT.
            if(!string.IsNullOrEmpty(deviceID))
                Client.DeviceInfo.DeviceID = deviceID;
            Client.DeviceInfo.DeviceName = Util.BytesToUTF8Str(cmd, 50, 120);
            Client.DeviceInfo.DeviceDesc = Util.BytesToUTF8Str(cmd, 170, 200);
            Array.Copy(cmd, 370, Client.DeviceInfo.InternalIPBytes, 0, 4);
            Array.Copy(cmd, 374, Client.DeviceInfo.MaskBytes, 0, 4);
            Array.Copy(cmd, 378, Client.DeviceInfo.GatewayBytes, 0, 4);
            Client.DeviceInfo.Password = Util.BytesToUTF8Str(cmd, 382, 40);
            // An all-zero 4-byte version or release time becomes an empty string rather than a
            // formatted zero. Release times are shown as the raw int32 value.
            Client.DeviceInfo.FirmwareVersion = Util.BytesIsAllZero(cmd, 422, 4) 
                ? "" : Util.VersionBytesToStr(cmd, 422);
            Client.DeviceInfo.FirmwareDesc = Util.BytesToUTF8Str(cmd, 426, 96);
            Client.DeviceInfo.FirmwareReleaseTime = Util.BytesIsAllZero(cmd, 522, 4) ? 
                "" : BitConverter.ToInt32(cmd, 522).ToString();
            Client.DeviceInfo.PPVersion = Util.BytesIsAllZero(cmd, 526, 4)
                ? "" : Util.VersionBytesToStr(cmd, 526);
            Client.DeviceInfo.PPDesc = Util.BytesToUTF8Str(cmd, 530, 96);
            Client.DeviceInfo.PPReleaseTime = Util.BytesIsAllZero(cmd, 626, 4) ?
                "" : BitConverter.ToInt32(cmd, 626).ToString();
            Client.DeviceInfo.AECVersion = Util.BytesIsAllZero(cmd, 630, 4)
                ? "" : Util.VersionBytesToStr(cmd, 630);
            Client.DeviceInfo.AECDesc = Util.BytesToUTF8Str(cmd, 634, 96);
            Client.DeviceInfo.AECReleaseTime = Util.BytesIsAllZero(cmd, 730, 4) ? "" 
                : BitConverter.ToInt32(cmd, 730).ToString();
            Client.DeviceInfo.FPGAVersion = Util.BytesIsAllZero(cmd, 734, 4) 
                ? "" : Util.VersionBytesToStr(cmd, 734);
            Client.DeviceInfo.FPGADesc = Util.BytesToUTF8Str(cmd, 738, 96);
            Client.DeviceInfo.FPGAReleaseTime = Util.BytesIsAllZero(cmd, 834, 4) 
                ? "" : BitConverter.ToInt32(cmd, 834).ToString();
            Client.DeviceInfo.MCUVersion = Util.BytesIsAllZero(cmd, 838, 4) 
                ? "" : Util.VersionBytesToStr(cmd, 838);
            Client.DeviceInfo.MCUDesc = Util.BytesToUTF8Str(cmd, 842, 96);
            Client.DeviceInfo.MCUReleaseTime = Util.BytesIsAllZero(cmd, 938, 4) 
                ? "" : BitConverter.ToInt32(cmd, 938).ToString();
            Client.DeviceInfo.IP = Client.IP;
            // The main window is updated on a separate task, so this handler does not wait for it.
            Task.Factory.StartNew(() =>
            {
                FormMain.Instance.ShowDeviceInfo(Client.DeviceInfo);
            });
            // Read from the firmware version bytes even when they are all zero, so this number can
            // be zero while the FirmwareVersion text is empty. The threshold below is compared
            // against this number.
            Client.FirmwareVersion = Util.VersionBytesToUInt(cmd, 422);
            Client.DeviceState.HasReceivedDeviceInfo = true;
            Client.DeviceState.IsOldFirmware = Client.FirmwareVersion < 0x2060000;
            // The compatibility check also runs on the design version reply, so it is repeated
            // after whichever of the two replies arrives second.
            CCompatible.CheckCompatibleWhenConnected(Client);
            LogRecvInfo("GET_DEVICE_INFO_REPLY");
            //有可能有检查连接状态，保证工作状态
            Client.CheckConnectedState();
        }

        protected void HandleCmdDesignVersionReply(byte[] cmd)
        {
            // Three 4-byte versions: the design version, then the minimum and the maximum
            // supported firmware versions.
            if (cmd.Length < 12)
            {
                return;
            }
            Client.DesignVersion = Util.VersionBytesToUInt(cmd, 0);
            Client.SupportFirmwareMinVersion = Util.VersionBytesToUInt(cmd, 4);
            Client.SupportFirmwareMaxVersion = Util.VersionBytesToUInt(cmd, 8);
            Client.DesignVersionGot = true;
            CCompatible.CheckCompatibleWhenConnected(Client);
            LogRecvInfo("GET_DESIGN_VERSION_REPLY");
        }

        protected void HandleCmdGetPortInfoReply(byte[] cmd)
        {
            // The baud rate int32 at 0 and the usage byte at 4 are required. Byte 5 is optional,
            // and a 5-byte reply sets ThirdPartyVersion to None.
            if (cmd.Length < 5)
            {
                return;
            }
            Client.SerialPortBaudRate = BitConverter.ToInt32(cmd, 0);
            Client.SerialPortUsage = (EnumSerialPortUsage)cmd[4];
            if (cmd.Length >= 6)
            {
                Client.ThirdPartyVersion = (EnumThirdPartyVersion)cmd[5];
            }
            else
            {
                Client.ThirdPartyVersion = EnumThirdPartyVersion.None;
            }
            Client.PortInfoGot = true;
            // Refreshes the device info view so that the port settings appear.
            Task.Factory.StartNew(() =>
            {
                FormMain.Instance.ShowDeviceInfo(Client.DeviceInfo);
            });
            LogRecvInfo("GET_PORT_INFO_REPLY");
        }

        protected void HandleCmdGet_3rd_ConfigsReply(byte[] cmd)
        {
            if (cmd.Length < 2)
            {
                return;
            }
            // Any nonzero byte turns a flag on: byte 0 for Telnet, byte 1 for SSH.
            Client.Telnet_3rd_Party_State = cmd[0] > 0 ? true : false;
            Client.SSH_3rd_Party_State = cmd[1] > 0 ? true : false;
            LogRecvInfo("Get_3rd_ConfigsReply");
        }

        /// <summary>
        /// 处理 “取得设备的ip地址是否是自动分配” 命令回复
        /// </summary>
        /// <param name="cmd"></param>
        protected void HandleCmdGetIPIsAutoReply(byte[] cmd)
        {
            if(cmd.Length < 1)
            {
                return;
            }
            // Any nonzero byte means an automatically assigned IP.
            Client.DeviceInfo.IsAutoIP = cmd[0] != 0;
            Client.PortInfoGot = true;
            Task.Factory.StartNew(() =>
            {
                FormMain.Instance.ShowDeviceInfo(Client.DeviceInfo);
            });
            LogRecvInfo("GET_IP_ISAUTO_REPLY");

        }

        protected void HandleCmdDownloadConfirm(byte[] cmd)
        {
            if (!Util.CheckCmdDataLength(cmd, 1, "DOWNLOAD_CONFIRM"))
            {
                return;
            }
            // The status is the single byte. It is not interpreted here, only logged and passed
            // on.
            int status = cmd[0];
            LogRecvInfo("DOWNLOAD_CONFIRM");
            //传播
            if (DownloadConfirmCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    DownloadConfirmCallback(status);
                });
            }
        }

        //UploadDesignView returns 1 Bytes: status
        protected void HandleCmdDownloadDesignReply(byte[] cmd)
        {
            if (!Util.CheckCmdDataLength(cmd, 1, "DOWNLOAD_DESIGN_REPLY"))
            {
                return;
            }
            int status = cmd[0];
            LogRecvInfo("DOWNLOAD_DESIGN_REPLY(" + status + ")");
            if (DownloadDesignReplyCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    DownloadDesignReplyCallback(status);
                });
            }
        }

        protected void HandleCmdDownloadPresetReply(byte[] cmd)
        {
            if (!Util.CheckCmdDataLength(cmd, 5, "DOWNLOAD_PRESET_REPLY"))
            {
                return;
            }
            // Payload: group index int16, group count int16, status byte. On a little-endian host,
            // bytes 02 00 05 00 00 give index 2 of 5 with status 0.
            int groupIndex = BitConverter.ToInt16(cmd, 0);
            int groupCount = BitConverter.ToInt16(cmd, 2);
            int status = cmd[4];
            LogRecvInfo("DOWNLOAD_PRESET_REPLY");
            if (DownloadPresetReplyCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    DownloadPresetReplyCallback(groupIndex, groupCount, status);
                });
            }
        }

        protected void HandleCmdDeviceReady(byte[] cmd)
        {
            // A minimum length of zero means any payload is accepted.
            if (!Util.CheckCmdDataLength(cmd, 0, "DEVICE_READY"))
            {
                return;
            }
            // Marks the device ready, ends the upgrade and download states, and asks again for
            // info and protection status. DEVICE_REPORT runs the same sequence after its fault
            // parsing.
            Client.DeviceState.HasReceivedDeviceReportOrReady = true;
            LogRecvInfo("DEVICE_READY");
            Client.IsUpgrading = false;
            Client.IsShowDeviceInfoDlg = false; //首次取得设备的DeviceInfo后自动显示设备的Info对话框
            CmdSender.SendGetDeviceInfo();
            CmdSender.SendProtectStatus();
            Client.IsDownloading = false;
            if (DownloadDeviceReadyCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    DownloadDeviceReadyCallback();
                });
            }
            Client.CheckConnectedState();
        }

        private EnumDesignValidation CheckDesignData(byte[] designData)
        {
            // Empty data is reported separately from invalid data, so the user sees a different
            // message.
            if (designData.Length == 0)
            {
                return EnumDesignValidation.EMPTY;
            }
            // Anything shorter than 28 bytes is rejected before the CRC is read.
            if (designData.Length < 28)
                return EnumDesignValidation.ERR;

            // CRC32Mcu covers every byte after the first 8, and the result is compared with the
            // uint32 stored at offset 4. For a 100-byte design it checks bytes 8 to 99, which is
            // 92 bytes.
            uint crc = CRC.CRC32Mcu(designData, 8, designData.Length - 8);
            uint crcInDesign = BitConverter.ToUInt32(designData, 4);

            if (crc != crcInDesign)
            {
                return EnumDesignValidation.ERR;
            }
            else
            {
                return EnumDesignValidation.VALID;
            }
        }

        protected void HandleCmdUploadDesign(byte[] cmd)
        {
            // The payload is copied into Client.DesignData whether or not it passes the check.
            int len = cmd.Length;
            LogRecvInfo("UPLOAD_DESIGN(" + len + ")");
            Client.DesignData = new byte[len];
            Array.Copy(cmd, 0, Client.DesignData, 0, len);

            EnumDesignValidation designValid = CheckDesignData(Client.DesignData);
            switch (designValid)
            {
                case EnumDesignValidation.EMPTY:
                    // HasDesignErrShowed is set so that the preset packets that follow do not
                    // raise a second warning.
                    IsDesignValid = false;
                    HasDesignErrShowed = true;
                    Task.Factory.StartNew(() =>
                    {
                        CMsgBox.Instance.MsgBoxWarnInstance("Design is empty!");
                    });
                    Client.IsUploading = false;
                    break;
                case EnumDesignValidation.ERR:
                    IsDesignValid = false;
                    HasDesignErrShowed = true;
                    Task.Factory.StartNew(() =>
                    {
                        CMsgBox.Instance.MsgBoxWarnInstance("Design is invalid!");
                    });
                    Client.IsUploading = false;
                    break;
                default:
                    // Only a valid design lets HandleCmdUploadPreset accept the preset packets
                    // that follow.
                    IsDesignValid = true;
                    if (UploadDesignCallback != null)
                    {
                        Task.Factory.StartNew(() =>
                        {
                            UploadDesignCallback();
                        });
                    }
                    break;
            }
        }

        protected void HandleCmdUploadPreset(byte[] cmd)
        {
            // Presets are dropped while the last uploaded design is not valid. The warning and the
            // IsUploading reset happen only if the design handler has not already shown one.
            if (!IsDesignValid)
            {
                if (!HasDesignErrShowed)
                {
                    Client.IsUploading = false;
                    HasDesignErrShowed = true;
                    Task.Factory.StartNew(() =>
                    {
                        CMsgBox.Instance.MsgBoxWarnInstance("Design is invalid!");
                    });
                }
            }
            else
            {
                int len = cmd.Length;
                LogRecvInfo("UPLOAD_PRESET(" + len + ")");
                //原始数据分析：1个组索引int16 + 总组数int16 + 本次接收的组数int16 + N条前面带有2个字节长度的数据
                int groupIndex = BitConverter.ToInt16(cmd, 0);
                int totalPresetCount = BitConverter.ToInt16(cmd, 2);
                int recvedPresetCount = BitConverter.ToInt16(cmd, 4);
                // The running count treats groupIndex as the 1-based index of the first preset in
                // this packet. Index 1 with 3 presets gives 3; a following index 4 with 2 presets
                // gives 5.
                int uploadedPresetCount = totalPresetCount == 0 ? 0 : groupIndex - 1 + recvedPresetCount;
                // The first packet, or an upload with no presets at all, starts a fresh list.
                if (groupIndex == 1 || totalPresetCount == 0)
                {
                    //清空已收到的所有Preset组
                    if (Client.ListPresetGroup == null)
                    {
                        Client.ListPresetGroup = new List<byte[]>();
                    }
                    else
                    {
                        Client.ListPresetGroup.Clear();
                    }
                }
                //把这次收到的新的Preset组数据保存到已收到的Preset组列表里
                if (recvedPresetCount > 0 && len > 6)
                {
                    // Keeps the payload from offset 4 onward, so each stored group starts with its
                    // own int16 preset count followed by the preset records.
                    byte[] newPresetGroup = new byte[len - 4];          //把组数据从4个字节偏移量开始， 即丢弃前面4个字节
                    Array.Copy(cmd, 4, newPresetGroup, 0, len - 4);
                    Client.ListPresetGroup.Add(newPresetGroup);
                }
                //判断最后一条命令是否已收到， 如果收到就将所有组数据合成为发送文件前的原始数据格式
                bool lastCmdRecved = totalPresetCount == 0 || uploadedPresetCount >= totalPresetCount;
                // With a total of 5, the upload completes when the count reaches 5. The file is
                // then rebuilt as an int32 length, an int16 count, and every group's records in
                // arrival order.
                if (lastCmdRecved)
                {
                    //计算出Preset文件长度 = 4字节前缀长度 + 2字节表示总组数 + 剩余所有组的总字节数
                    int presetFileLen = 6;  //4 + 2
                    int totalPresetCount2 = 0;
                    foreach (byte[] data in Client.ListPresetGroup)
                    {
                        // Each group adds its length minus its 2-byte count, so groups of 102 and
                        // 62 bytes give 6 + 100 + 60 = 166. The per-group counts must add up to
                        // the total from the header.
                        int count = BitConverter.ToInt16(data, 0);
                        presetFileLen += data.Length - 2;
                        totalPresetCount2 += count;
                    }
                    if (totalPresetCount != totalPresetCount2)
                    {
                        // A mismatch ends the upload without writing PresetData, which keeps
                        // whatever it held before.
                        CMsgBox.MsgBoxWarnModaless(FormMain.Instance, "Preset Count not correct!", "");
                        Client.IsUploading = false;
                        return;
                    }
                    //在Client.PresetData中保存合成后的原始数据
                    Client.PresetData = new byte[presetFileLen];
                    //第1，2，3，4字节保存此文件的总长度
                    byte[] presetLen = BitConverter.GetBytes(presetFileLen);
                    // The length field counts its own bytes, so it holds the size of the whole
                    // file.
                    Array.Copy(presetLen, 0, Client.PresetData, 0, 4);
                    //第5，6字节保存总组数
                    byte[] groupCount = BitConverter.GetBytes((short)totalPresetCount);
                    Array.Copy(groupCount, 0, Client.PresetData, 4, 2);
                    //把之前已存下的Preset组数据拷贝到Client.PresetData
                    int startIndex = 6;
                    foreach (byte[] data in Client.ListPresetGroup)
                    {
                        // Each group's 2-byte count is skipped when its records are copied.
                        Array.Copy(data, 2, Client.PresetData, startIndex, data.Length - 2);
                        startIndex += data.Length - 2;
                    }
                    Client.IsUploading = false;
                }
                //传递委托
                if (UploadPresetCallback != null)
                {
                    // Progress is reported for every accepted packet, including the last one, as
                    // the total and the count received so far.
                    Task.Factory.StartNew(() =>
                    {
                        UploadPresetCallback(totalPresetCount, uploadedPresetCount);
                    });
                }
            }
        }

        /// <summary>
        /// 设备已收到升级命令
        /// 1 Byte：检查升级包情况 0：包正常
        /// </summary>
        /// <param name="cmd"></param>
        protected void HandleCmdUpgradeConfirm(byte[] cmd)
        {
            if (!Util.CheckCmdDataLength(cmd, 1, "UPGRADE_CONFIRM"))
            {
                return;
            }
            int status = cmd[0];
            LogRecvInfo("UPGRADE_CONFIRM(" + status + ")");
            // With no hook set, the reply is only logged.
            if (UpgradeConfirmCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    UpgradeConfirmCallback(status);
                });
            }
        }

        /// <summary>
        /// 设备回复收到第几部分升级包
        /// 1 Byte：第几部分
        /// 1 Byte：检查该部分升级包情况 0：包正常
        /// </summary>
        /// <param name="cmd"></param>
        protected void HandleCmdUpgradePartReply(byte[] cmd)
        {
            if (!Util.CheckCmdDataLength(cmd, 2, "UPGRADE_PART_REPLY"))
            {
                return;
            }
            int partIndex = cmd[0];
            int status = cmd[1];
            LogRecvInfo("UPGRADE_PART_REPLY(" + partIndex + "," + status + ")");
            // Part index and status are passed on as received, without any check against the parts
            // sent.
            if (UpgradePartReplyCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    UpgradePartReplyCallback(partIndex, status);
                });
            }
        }

        protected void HandleCmdDeviceStatus(byte[] cmd)
        {
            if (!Util.CheckCmdDataLength(cmd, 1, "DEVICE_STATUS"))
            {
                return;
            }
            int status = cmd[0];
            LogRecvInfo("DEVICE_STATUS(" + status + ")");
            // If an upgrade manager has hooked this callback, it receives the status. Otherwise
            // the main window processes it, so exactly one of the two sees each DEVICE_STATUS.
            if (UpgradeMgrDeviceStatusCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    UpgradeMgrDeviceStatusCallback(status);
                });
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    FormMain.Instance.ProcessDeviceStatus(Client, status);
                });
            }
        }

        protected void HandleCmdDeviceReport(byte[] cmd)
        {
            //Device report
            const int len = 32;
            // 32 bytes are required, though only bytes 0 to 8 are read.
            if (!Util.CheckCmdDataLength(cmd, len, "DEVICE_REPORT"))
            {
                return;
            }
            LogRecvInfo("DEVICE_REPORT");
            // A nonzero byte 0 skips bytes 1 to 7 entirely, and only the value 1 adds a message.
            // When byte 0 is zero, each nonzero byte from 1 to 7 adds one line; bytes 1 and 6 set,
            // for example, give the PP-DSP and FPGA lines.
            string stFaults = "";

            //byte[0]~byte[7]表示8个硬件模块的运行情况
            if (cmd[0] != 0)
            {
                //不正常开机
                if (cmd[0] == 1)
                {
                    stFaults += "Design is not ready, please download new design.";
                }
            }
            else
            {
                if (cmd[1] != 0)
                {
                    stFaults += "PP-DSP is not working.\r\n";
                }
                if (cmd[2] != 0)
                {
                    stFaults += "AEC-DSP1 is not working.\r\n";
                }
                if (cmd[3] != 0)
                {
                    stFaults += "AEC-DSP2 is not working.\r\n";
                }
                if (cmd[4] != 0)
                {
                    stFaults += "AEC-DSP3 is not working.\r\n";
                }
                if (cmd[5] != 0)
                {
                    stFaults += "AEC-DSP4 is not working.\r\n";
                }
                if (cmd[6] != 0)
                {
                    stFaults += "FPGA is not working.\r\n";
                }
                if (cmd[7] != 0)
                {
                    stFaults += "GPIO is not working.\r\n";
                }
            }
            // Byte 8 sets the expansion card flags: 0 sets IsUltraNet, 1 sets IsDante, and 0xff
            // sets InvalidCard and adds a fault line. Any other value leaves all three false.
            Client.IsUltraNet = (cmd[8] == 0);
            Client.IsDante = (cmd[8] == 1);
            Client.InvalidCard = (cmd[8] == 0xff);
            if(Client.InvalidCard)
                stFaults += "Invalid expansion card.\r\n";

            // From here on the handling matches DEVICE_READY: the ready flag, the end of upgrade
            // and download, and the info and protection requests.
            Client.DeviceState.HasReceivedDeviceReportOrReady = true;
            Client.IsUpgrading = false;
            Client.IsShowDeviceInfoDlg = false; //首次取得设备的DeviceInfo后自动显示设备的Info对话框
            CmdSender.SendGetDeviceInfo();  //获取Info时会有确认设备的Ready
            CmdSender.SendProtectStatus();
            Client.IsDownloading = false;
            if (DownloadDeviceReadyCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    DownloadDeviceReadyCallback();
                });
            }
            if (!string.IsNullOrEmpty(stFaults))
            {
                // The faults are prefixed with the device name and ID and shown in one warning box
                // on a separate task. No box appears when every check passes.
                stFaults = Client.DeviceName + "(" + Client.DeviceID + "):\r\n\r\n" + stFaults;
                Task.Factory.StartNew(() =>
                {
                    CMsgBox.Instance.MsgBoxWarnInstance(stFaults);
                });
            }
            Client.CheckConnectedState();
        }

        protected void HandleCmdAttrReply(byte[] cmd)
        {
            // Only logged; the payload is not read.
            LogRecvInfo("ATTR_REPLY");
        }

        protected void HandleCmdAttrUpdate(byte[] cmd)
        {
            int len = cmd.Length;
            // Layout: int32 at 0, type byte at 4, instance ID byte at 5, then an attribute block
            // at 6. The block's int16 length counts the whole rest of the payload, including the
            // length itself.
            if (len < 10)
            {
                Log.Error("--> Received ATTR_UPDATE cmd has error length " + cmd.Length + ", but should be >" 
                    + 10 + " " + Util.BytesToStrHex(cmd));
                return;
            }
            LogRecvInfo("ATTR_UPDATE");
            int idccaliab = BitConverter.ToInt32(cmd, 0);
            int type = cmd[4];
            int instanceID = cmd[5];
            int attrLen = BitConverter.ToInt16(cmd, 6);
            // A 16-byte payload, for example, must declare a length of 10; any other value drops
            // the update.
            if (attrLen != cmd.Length - 6)
            {
                Log.Error("--> Received ATTR_UPDATE cmd has error attrLen " + attrLen + ", but should be "
                    + (len - 10) + " HEX:" + Util.BytesToStrHex(cmd));
                return;
            }
            // Only the instance ID and the block starting at offset 6 are used to update the UI.
            UpdateAttrForUI(instanceID, cmd, 6);
        }

        private void UpdateAttrForUI(int instanceID, byte[] cmd, int attrInfoOffset)
        {
            // Updates that arrive while no design is open, or for an instance ID that is not in
            // the design, are ignored.
            if (Client.DesignView == null)
            {
                return;
            }
            CModule module = Client.DesignView.FindModuleById(instanceID);
            if (module == null)
            {
                return;
            }
            // __NoFire is forced true while the attribute is unpacked, then restored to its
            // previous value rather than cleared.
            bool origFireTag = module.CoreData.__NoFire;
            module.CoreData.__NoFire = true;
            // Expects an int16 block length at attrInfoOffset followed by a 2-byte attribute type;
            // the log line reads that type at offset + 2.
            CDesignLoad.Instance.UnpackAttr(module.CoreData, cmd, attrInfoOffset, false, true);
            module.CoreData.__NoFire = origFireTag;

            string msg = "ATTR_UPDATE:  AttrType=" + Util.BytesToHex(cmd, attrInfoOffset + 2, 2) + " ID=" + instanceID
                + " Name=" + module.ModuleProto.FullName;
            Log.Info(msg);

            // Rebuilds the module's properties, then refreshes the open control dialog and the
            // main property grid so the new value shows.
            module.CreateProperties();
            if (module.ControlDlg != null)
            {
                module.ControlDlg.UpdateUIAttr();
            }
            FormMain.Instance.RefreshPropertyGrid(Client.DesignView);
        }

        protected void HandleCmdStatusUpdate(byte[] cmd)
        {
            LogRecvInfo("STATUS_UPDATE");
            // Payload: an int32 at 0, then records of int16 length, serial byte, instance ID byte,
            // int16 attribute type and data. The length counts the record's 6-byte header.
            if (cmd.Length < 4)
            {
                return;
            }
            int clientID = BitConverter.ToInt32(cmd, 0);
            int startIndex = 4;
            while (true)
            {
                int remaindLen = cmd.Length - startIndex;
                // Stops when 6 bytes or fewer remain, since no record with data can fit in them.
                if (remaindLen <= 6)
                {
                    return;
                }
                short len = BitConverter.ToInt16(cmd, startIndex);
                // A zero or negative length would never move startIndex forward, and a length past
                // the buffer would read beyond it, so either one ends the loop.
                if (len <= 0 || len > remaindLen)
                {
                    return;
                }
                // Lengths 1 to 6 carry no data and are skipped. A length of 10, for example,
                // passes 4 bytes starting 6 bytes into the record.
                if (len > 6)
                {
                    int sn = cmd[startIndex + 2];
                    int instanceID = cmd[startIndex + 3];
                    int attrType = BitConverter.ToInt16(cmd, startIndex + 4);
                    byte[] attrNameVal = new byte[len - 6];
                    Array.Copy(cmd, startIndex + 6, attrNameVal, 0, attrNameVal.Length);
                    HandleStatusUpdate(instanceID, attrType, cmd, startIndex + 6, len - 6);
                }
                startIndex += len;
            }
        }

        protected void HandleCmdPresetReply(byte[] cmd,string cmdStr)
        {
            if (!Util.CheckCmdDataLength(cmd, 3, cmdStr))
            {
                return;
            }
            // Payload: int16 preset ID, then a status byte.
            Int16 nPresetID = BitConverter.ToInt16(cmd, 0);
            int status = cmd[2];
            LogRecvInfo(cmdStr + "(" + nPresetID + "," + status + ")");
            if (PresetCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    PresetCallback(nPresetID, status);
                });
            }
        }

        protected void HandleCmdDeviceRecallPreset(byte[] cmd)
        {
            if (!Util.CheckCmdDataLength(cmd, 2, "DEVICE_RECALL_PRESET"))
            {
                return;
            }
            Int16 presetIdInDesignFile = BitConverter.ToInt16(cmd, 0);
            LogRecvInfo("DEVICE_RECALL_PRESET(" + presetIdInDesignFile + ")");
            byte replyStatus = 0;
            // Nothing happens when no design is open or when the ID is not in the design's preset
            // list.
            if (Client.DesignView == null)
            {
                return;
            }
            CPresetRec preset = UtilPreset.FindPresetByID(Client.DesignView.ListPreset, presetIdInDesignFile);
            if (preset != null)
            {
                // Defaults to DeviceRecallPreset. Invoke runs the hook on the main window's UI
                // thread, and the task keeps the receive path from waiting for it.
                if (DeviceRecallPresetCallback == null)
                {
                    DeviceRecallPresetCallback = DeviceRecallPreset;
                }
                Task.Factory.StartNew(() =>
                {
                    FormMain.Instance.Invoke(DeviceRecallPresetCallback, preset);
                });
                replyStatus = 1;
            }
        }

        private void DeviceRecallPreset(CPresetRec preset)
        {
            // Any preset being edited in the manager window is discarded before the recalled
            // preset is applied locally.
            if (Client.DesignView.PresetManagerForm != null)
            {
                Client.DesignView.PresetManagerForm.DiscardEditingPreset();
            }
            UtilPreset.RecallPresetLocal(preset);
        }

        protected void HandleCmdSetReply(byte[] cmd, EnumProgressCmd progressCmd)
        {
            // The enum name also serves as the command name in length errors and in the log.
            if (!Util.CheckCmdDataLength(cmd, 1, progressCmd.ToString()))
            {
                return;
            }
            int status = cmd[0];
            LogRecvInfo(progressCmd.ToString() + "(" + status + ")");
            if (SetProgressCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    SetProgressCallback(status, progressCmd);
                });
            }
        }

        protected void HandleCmdDspFpgaTestReply(byte[] cmd)
        {
            const int len = 4;
            if (!Util.CheckCmdDataLength(cmd, len, "DSP_FPGA_TEST_REPLY"))
            {
                return;
            }
            LogRecvInfo("DSP_FPGA_TEST_REPLY");
            byte status_fpga = cmd[0];
            // Each flag is set when its byte or bit is nonzero. Byte 2 = 0x05, for example, marks
            // DSP 0 and DSP 2.
            Boolean statusFPGA = (cmd[0] != 0) ? true : false;
            bool[] statusPP = new bool[2];
            for (int i = 0; i < 2; i++)
            {
                statusPP[i] = ((cmd[1] >> i) & 0x01) != 0 ? true : false;
            }
            bool[] statusDsp = new bool[6];
            for (int i = 0; i < 6; i++)
            {
                statusDsp[i] = ((cmd[2] >> i) & 0x01) != 0 ? true : false;
            }
            Boolean statusSdCard = (cmd[3] != 0) ? true : false;
            if (DspFpgaTestReplyCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    DspFpgaTestReplyCallback(statusFPGA,statusPP, statusDsp, statusSdCard);
                });
            }
        }

        protected void HandleCmdRs232TestReply(byte[] cmd)
        {
            const int len = 2;
            if (!Util.CheckCmdDataLength(cmd, len, "RS232_TEST_REPLY"))
            {
                return;
            }
            LogRecvInfo("RS232_TEST_REPLY");
            // Two bytes are required, but only byte 1 is read as the status.
            byte status = cmd[1];
            if (Rs232TestReplyCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    Rs232TestReplyCallback(status);
                });
            }
        }

        protected void HandleCmdGpioInputTestReply(byte[] cmd)
        {
            const int len = 5;
            if (!Util.CheckCmdDataLength(cmd, len, "GPIO_INPUT_TEST_REPLY"))
            {
                return;
            }
            LogRecvInfo("GPIO_INPUT_TEST_REPLY");
            // Five bytes are required, but only byte 1 is passed on.
            byte status = cmd[1];
            if (GpioInputTestReplyCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    GpioInputTestReplyCallback(status);
                });
            }
        }

        protected void HandleCmdUsbAudioTestReply(byte[] cmd)
        {
            const int len = 1;
            if (!Util.CheckCmdDataLength(cmd, len, "USB_AUDIO_TEST_REPLY"))
            {
                return;
            }
            LogRecvInfo("USB_AUDIO_TEST_REPLY");
            byte status = cmd[0];
            if (UsbAudioTestReplyCallback != null)
            {
                Task.Factory.StartNew(() =>
                {
                    UsbAudioTestReplyCallback(status);
                });
            }
        }

        protected void HandleCmdProtectionStatusReply(byte[] cmd)
        {
            if (!Util.CheckCmdDataLength(cmd, 1, "PROTECT_STATUS_REPLY"))
            {
                return;
            }
            LogRecvInfo("PROTECT_STATUS_REPLY");
            // Only the value 1 means protection on; every other value is treated as off.
            Client.ProtectionStatus = cmd[0] == 1 ? EnumProtectionStatus.ProtectionOn : EnumProtectionStatus.ProtectionOff;
            Client.DeviceState.HasReceivedProtectStatus = true;
            // The flag is set before CheckConnectedState, so that check sees the protect status as
            // received.
            Client.CheckConnectedState();
            Task.Factory.StartNew(() =>
            {
                // The grid update runs on the UI thread through Invoke, called from a task.
                FormMain.Instance.Invoke(
                    new delegateV1Client(FormMain.Instance.UpdateDeviceGridProtectionInfo), Client);
            });
            //如果Device Protection On， 下发USER_LIST命令
            if (Client.ProtectionStatus == EnumProtectionStatus.ProtectionOn)
            {
                // The user list is requested only while protection is on.
                CmdSender.SendUserList();
            }
        }

        protected void HandleCmdUserListReply(byte[] cmd)
        {
            LogRecvInfo("USER_LIST_REPLY");
            int cmdLen = cmd.Length;
            // Records are 33 bytes each, a 32-byte name and 1 privilege byte, followed by a
            // trailing int32; 70 bytes give 2 users. Lengths under 4 leave a negative remainder in
            // C#, so they are rejected as well.
            if ((cmdLen - 4) % 33 != 0)
            {
                Log.Error("USER_LIST_REPLY datalen incorrect");
                return;
            }
            // The existing list is replaced, and a 4-byte payload leaves it empty.
            Client.DeviceUsers.Clear();
            int time = BitConverter.ToInt32(cmd, cmdLen - 4);
            int userNum = (cmdLen - 4) / 33;
            for (int i0 = 0; i0 < userNum; i0++)
            {
                // Each name is passed through Util.RC4Encrypt together with the trailing int32
                // before it is read as ASCII. No password is read from the reply, so users are
                // created with null.
                byte[] encryptedName = Util.RC4Encrypt(cmd, 33 * i0, 32, time);
                string name = Util.BytesToAsciiStr(encryptedName);
                EnumPrivilege pri = (EnumPrivilege)cmd[33 * i0 + 32];

                CUser newUser = new CUser(name, null, pri);
                Client.DeviceUsers.Add(newUser);
            }
        }


        protected void HandleCmdAttrsUpdateNew(byte[] cmd)
        {
            LogRecvInfo("ATTRS_UPDATE_NEW");
            // Payload: 4 bytes at 0 that are not read, an int32 record count at 4, then the
            // records from offset 8.
            if (cmd.Length < 8)
            {
                return;
            }
            int attrsCount = BitConverter.ToInt32(cmd, 4);
            int startIndex = 8;
            for (int i = 0; i < attrsCount; i++)
            {
                // Each record must have at least its 14-byte header left: int32 length at 0,
                // instance ID byte at 6, 2-byte attribute type at 10, int16 client ID at 12, and
                // data from 14.
                if (cmd.Length - startIndex < 14)
                {
                    Log.Error("--> Received ATTR_UPDATE cmd has remaining length " + (cmd.Length - startIndex)
                        + ", but should be >= 14");
                    return;
                }
                int attrDataLen = BitConverter.ToInt32(cmd, startIndex);
                // A length below 14 or past the end stops processing. On this path and the one
                // above, the reply at the end of the method is not sent.
                if (attrDataLen < 14 || attrDataLen > cmd.Length - startIndex)
                {
                    Log.Error("--> Received ATTR_UPDATE cmd has attrDataLen " + attrDataLen + ", but really is "
                        + (cmd.Length - startIndex));
                    return;
                }
                int otherClientID = BitConverter.ToInt16(cmd, startIndex + 12);
                // Records that carry this client's own ClientID, taken from the CONNECT frame, are
                // skipped.
                if (Client.ClientID == otherClientID)
                {
                    startIndex += attrDataLen;
                }
                else
                {
                    int instanceID = cmd[startIndex + 6];
                    // Rebuilds the block that UpdateAttrForUI expects: int16 length, 2-byte type,
                    // data. For an attrDataLen of 20 that is a length of 10 = 2 + 2 + 6 data
                    // bytes.
                    short attrLen = (short)(attrDataLen - 10);
                    byte[] attrData = new byte[attrLen];
                    byte[] attrLenBytes = BitConverter.GetBytes(attrLen);
                    Array.Copy(attrLenBytes, 0, attrData, 0, attrLenBytes.Length);
                    Array.Copy(cmd, startIndex + 10, attrData, 2, 2);
                    Array.Copy(cmd, startIndex + 14, attrData, 4, attrDataLen - 14);
                    UpdateAttrForUI(instanceID, attrData, 0);
                    startIndex += attrDataLen;
                }
            }
            // Sent with 1 once all records have been read, including when the count is zero.
            CmdSender.SendAttrUpdateNewReply(1);
        }


        private void HandleStatusUpdate(int instanceID, int attrType, byte[] cmd, int offset, int len)
        {
            // Forwards the record's data as an offset and a length into the received buffer rather
            // than as a copy.
            if (StatusUpdateHandler != null)
                StatusUpdateHandler.HandleStatusUpdate(instanceID, attrType, cmd, offset, len);
        }
    }
}
