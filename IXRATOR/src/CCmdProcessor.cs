/*
 * Turns the raw byte stream a device sends over TCP into framed commands, acts on each one, and
 * builds every frame this side sends back. HandleReceivedCmds has ParseCmds cut complete frames
 * out of the client's read buffer, keeps any partial tail for the next call, and dispatches each
 * frame on its instruction code. The handlers then update the shared CClient state, query the
 * device for more data or fire the public callbacks as separate tasks. The Send methods fill a
 * payload and pass it to SendCmd, which adds head, length, checksum and end byte before handing
 * the frame to the client's TCP processor. The user and protection commands are keyed with the tag
 * from the most recent TICK, and a preset upload relies on its first group arriving before the
 * others.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using RENRITIA.Utils;

namespace IXRATOR
{
    /// <summary>
    /// CMD 由：HEAD  指令码  数据长度 数据内容 CheckSum  END 组成
    /// 
    /// HEAD占4字节，内容固定为ASCII码"[DM8"。
    /// 指令码占2字节。
    /// 数据长度占4字节（小端存储），表示后面内容一共占的字节数。
    /// 数据内容数量不定，如果没有内容，就没有这个字段。
    /// CheckSum占2字节。
    /// END占1字节，内容固定为ASCII码"]"。
    /// </summary>
    public class CCmdProcessor
    {
        /// <summary>
        /// ParseCmds searches the incoming stream for these four bytes to find where frames start.
        /// Their length, 4, is also the step used to move past a head that did not lead to a
        /// complete frame.
        /// </summary>
        public static readonly byte[] CMD_HEAD = ASCIIEncoding.ASCII.GetBytes("[DM8");
        /// <summary>
        /// Sits at index dataLen + 12 of every frame, right after the two checksum bytes. ParseCmds
        /// accepts a frame only when this byte is found exactly there.
        /// </summary>
        public static readonly byte CMD_END = (byte)']';


        /// <summary>
        /// Instruction codes are the two bytes at offset 4 of a frame. Every code matched in the
        /// dispatch of HandleReceivedCmds has 0x80 as its first byte, and every code this class
        /// passes to SendCmd has 0x00, so the first byte shows which way a frame travels.
        /// </summary>
        public static readonly byte[] CMD_BOOT_BROADCAST = new byte[] { 0x80, 0x00 };
        public static readonly byte[] CMD_BOOT_BROADCAST_REPLY = new byte[2];
        public static readonly byte[] CMD_BROADCAST = new byte[] { 0x80, 0x01 };
        public static readonly byte[] CMD_BROADCAST_REPLY = new byte[] { 0x00, 0x01 };

        /// <summary>
        /// CONNECT arrives from the device and is answered with CONNECT_OK before the device is
        /// queried for its information, design version, port settings and IP mode.
        /// </summary>
        private static readonly byte[] CMD_CONNECT = new byte[] { 0x80, 0x02 };
        private static readonly byte[] CMD_CONNECT_OK = new byte[] { 0x00, 0x02 };


        private static readonly byte[] CMD_SUB_COMMAND = new byte[] { 0x00, 0x04 };

        private static readonly byte[] CMD_GET_DEVICE_INFO = new byte[] { 0x00, 0x05 };
        private static readonly byte[] CMD_GET_DEVICE_INFO_REPLY = new byte[] { 0x80, 0x05 };



        /// <summary>
        /// TICK arrives from the device with a 4-byte tag, and HandleCmdTick echoes the same tag
        /// back under TICK_REPLY.
        /// </summary>
        private static readonly byte[] CMD_TICK = new byte[] { 0x80, 0x06 };
        private static readonly byte[] CMD_TICK_REPLY = new byte[] { 0x00, 0x06 };


        /// <summary>
        /// DEVICE_READY has no reply code of its own. HandleCmdDeviceReady answers it by asking for
        /// device information and protection status instead.
        /// </summary>
        private static readonly byte[] CMD_DEVICE_READY = new byte[] { 0x80, 0x07 };

        private static readonly byte[] CMD_BOOT_CONNECT = new byte[] { 0x80, 0x08 };
        private static readonly byte[] CMD_BOOT_CONNECT_OK = new byte[] { 0x00, 0x08 };
        private static readonly byte[] CMD_ENTER_MAIN = new byte[] { 0x00, 0x09 };
        private static readonly byte[] CMD_ENTER_MAIN_REPLY = new byte[] { 0x80, 0x09 };

        private static readonly byte[] CMD_REBOOT = new byte[] { 0x00, 0x0A };
        private static readonly byte[] CMD_REBOOT_REPLY = new byte[] { 0x80, 0x0A };

        private static readonly byte[] CMD_GET_DESIGN_VERSION = new byte[] { 0x00, 0x0B };
        private static readonly byte[] CMD_GET_DESIGN_VERSION_REPLY = new byte[] { 0x80, 0x0B };

        private static readonly byte[] CMD_GET_PORT_INFO = new byte[] { 0x00, 0x0C };
        private static readonly byte[] CMD_GET_PORT_INFO_REPLY = new byte[] { 0x80, 0x0C };
        private static readonly byte[] CMD_SET_PORT_INFO = new byte[] { 0x00, 0x0D };
        private static readonly byte[] CMD_SET_PORT_INFO_REPLY = new byte[] { 0x80, 0x0D };

        public static readonly byte[] CMD_FIND_DEVICE = new byte[] { 0x00, 0x0E };
        public static readonly byte[] CMD_FIND_DEVICE_REPLY = new byte[] { 0x80, 0x0E };

        public static readonly byte[] CMD_BROADCAST_DEVICEINFO = new byte[] { 0x80, 0x0F };


        /// <summary>
        /// A download runs as DOWNLOAD_REQUEST with the total length, then DOWNLOAD_DESIGN and
        /// DOWNLOAD_PRESET frames, each answered by a status reply that is handed to a callback.
        /// </summary>
        private static readonly byte[] CMD_DOWNLOAD_REQUEST = new byte[] { 0x00, 0x10 };
        private static readonly byte[] CMD_DOWNLOAD_CONFIRM = new byte[] { 0x80, 0x10 };
        private static readonly byte[] CMD_DOWNLOAD_DESIGN = new byte[] { 0x00, 0x11 };
        private static readonly byte[] CMD_DOWNLOAD_DESIGN_REPLY = new byte[] { 0x80, 0x11 };
        private static readonly byte[] CMD_DOWNLOAD_PRESET = new byte[] { 0x00, 0x13 };
        private static readonly byte[] CMD_DOWNLOAD_PRESET_REPLY = new byte[] { 0x80, 0x13 };
        private static readonly byte[] CMD_DOWNLOAD_LINK = new byte[] { 0x00, 0x12 };

        /// <summary>
        /// An upload starts with UPLOAD_REQUEST. The device answers with one UPLOAD_DESIGN frame
        /// and then one or more UPLOAD_PRESET frames, one per preset group.
        /// </summary>
        private static readonly byte[] CMD_UPLOAD_LINK_ASK = new byte[] { 0x00, 0x18 };
        private static readonly byte[] CMD_UPLOAD_LINK = new byte[] { 0x80, 0x18 };
        private static readonly byte[] CMD_UPLOAD_REQUEST = new byte[] { 0x00, 0x15 };
        private static readonly byte[] CMD_UPLOAD_DESIGN = new byte[] { 0x80, 0x15 };
        private static readonly byte[] CMD_UPLOAD_PRESET = new byte[] { 0x80, 0x16 };

        /// <summary>
        /// A firmware upgrade sends UPGRADE_REQUEST and then numbered UPGRADE_PART frames. The
        /// confirm and per-part replies carry a status byte.
        /// </summary>
        private static readonly byte[] CMD_UPGRADE_REQUEST = new byte[] { 0x00, 0x1A };
        private static readonly byte[] CMD_UPGRADE_CONFIRM = new byte[] { 0x80, 0x1A };
        private static readonly byte[] CMD_UPGRADE_PART = new byte[] { 0x00, 0x1B };
        private static readonly byte[] CMD_UPGRADE_PART_REPLY = new byte[] { 0x80, 0x1B };

        /// <summary>
        /// These two codes arrive unrequested. DEVICE_STATUS carries a single status byte, and
        /// DEVICE_REPORT carries component and expansion card flags.
        /// </summary>
        private static readonly byte[] CMD_DEVICE_STATUS = new byte[] { 0x80, 0x1C };
        private static readonly byte[] CMD_DEVICE_REPORT = new byte[] { 0x80, 0x1D };


        /// <summary>
        /// Commands that push a packed module or single attribute values to the device, or read
        /// them back, as built by SendModule, SendAttr, SendAttrs and AttrRequest.
        /// </summary>
        private static readonly byte[] CMD_SEND_MODULE = new byte[] { 0x00, 0x20 };
        private static readonly byte[] CMD_SEND_MODULE_REPLY = new byte[] { 0x80, 0x20 };
        private static readonly byte[] CMD_SEND_ATTR = new byte[] { 0x00, 0x21 };
        private static readonly byte[] CMD_SEND_ATTR_REPLY = new byte[] { 0x80, 0x21 };
        private static readonly byte[] CMD_SEND_ATTRS = new byte[] { 0x00, 0x26 };
        private static readonly byte[] CMD_SEND_ATTRS_REPLY = new byte[] { 0x80, 0x26 };
        private static readonly byte[] CMD_MODULE_REQUEST = new byte[] { 0x00, 0x22 };
        private static readonly byte[] CMD_MODULE_REPLY = new byte[] { 0x80, 0x22 };
        private static readonly byte[] CMD_ATTR_REQUEST = new byte[] { 0x00, 0x23 };
        private static readonly byte[] CMD_ATTR_REPLY = new byte[] { 0x80, 0x23 };
        private static readonly byte[] CMD_STATUS_REQUEST = new byte[] { 0x00, 0x24 };
        private static readonly byte[] CMD_STATUS_REPORT = new byte[] { 0x80, 0x24 };
        private static readonly byte[] CMD_ATTR_UPDATE = new byte[] { 0x80, 0x25 };
        private static readonly byte[] CMD_ATTR_UPDATE_REPLY = new byte[] { 0x00, 0x25 };

        /// <summary>
        /// STATUS_OPEN and STATUS_CLOSE share the 8-byte payload built by SendStatusOpenClose.
        /// Status values then arrive in STATUS_UPDATE frames that may hold several module records.
        /// </summary>
        private static readonly byte[] CMD_STATUS_OPEN = new byte[] { 0x00, 0x30 };
        private static readonly byte[] CMD_STATUS_CLOSE = new byte[] { 0x00, 0x31 };
        private static readonly byte[] CMD_STATUS_UPDATE = new byte[] { 0x80, 0x30 };

        /// <summary>
        /// Preset replies all carry a 2-byte preset ID followed by one status byte.
        /// DEVICE_RECALL_PRESET arrives when the device itself recalls a preset.
        /// </summary>
        private static readonly byte[] CMD_RECALL_PRESET = new byte[] { 0x00, 0x40 };
        private static readonly byte[] CMD_RECALL_PRESET_REPLY = new byte[] { 0x80, 0x40 };
        private static readonly byte[] CMD_ADD_PRESET = new byte[] { 0x00, 0x41 };
        private static readonly byte[] CMD_ADD_PRESET_REPLY = new byte[] { 0x80, 0x41 };
        private static readonly byte[] CMD_DELETE_PRESET = new byte[] { 0x00, 0x42 };
        private static readonly byte[] CMD_DELETE_PRESET_REPLY = new byte[] { 0x80, 0x42 };
        private static readonly byte[] CMD_SAVE_PRESET = new byte[] { 0x00, 0x43 };
        private static readonly byte[] CMD_SAVE_PRESET_REPLY = new byte[] { 0x80, 0x43 };
        private static readonly byte[] CMD_DEVICE_RECALL_PRESET = new byte[] { 0x80, 0x44 };
        private static readonly byte[] CMD_DEVICE_RECALL_PRESET_REPLY = new byte[] { 0x00, 0x44 };

        /// <summary>
        /// Device settings commands. Every reply here goes through HandleCmdSetReply, so only the
        /// status byte and the EnumProgressCmd chosen in the dispatch reach SetProgressCallback.
        /// </summary>
        private static readonly byte[] CMD_SET_FACTORY_INFO = new byte[] { 0x00, 0x50 };
        private static readonly byte[] CMD_SET_FACTORY_INFO_REPLY = new byte[] { 0x80, 0x50 };
        private static readonly byte[] CMD_SET_DEVICE_NAME_DESC = new byte[] { 0x00, 0x51 };
        private static readonly byte[] CMD_SET_DEVICE_NAME_DESC_REPLY = new byte[] { 0x80, 0x51 };
        private static readonly byte[] CMD_SET_INTERNAL_IP = new byte[] { 0x00, 0x52 };
        private static readonly byte[] CMD_SET_INTERNAL_IP_REPLY = new byte[] { 0x80, 0x52 };
        private static readonly byte[] CMD_SET_IP = new byte[] { 0x00, 0x53 };
        private static readonly byte[] CMD_SET_IP_REPLY = new byte[] { 0x80, 0x53 };
        private static readonly byte[] CMD_GET_IP_ISAUTO = new byte[] { 0x00, 0x54 };
        private static readonly byte[] CMD_GET_IP_ISAUTO_REPLY = new byte[] { 0x80, 0x54 };

        /// <summary>
        /// The user and protection payloads carry names and passwords as 32-byte fields passed
        /// through Util.RC4Encrypt, followed by the 4-byte tag that was used as the key.
        /// </summary>
        private static readonly byte[] CMD_PROTECT_STATUS = new byte[] { 0x00, 0x55 };
        private static readonly byte[] CMD_PROTECT_STATUS_REPLY = new byte[] { 0x80, 0x55 };
        private static readonly byte[] CMD_SET_PROTECT = new byte[] { 0x00, 0x56 };
        private static readonly byte[] CMD_SET_PROTECT_REPLY = new byte[] { 0x80, 0x56 };
        private static readonly byte[] CMD_ADD_USER = new byte[] { 0x00, 0x57 };
        private static readonly byte[] CMD_ADD_USER_REPLY = new byte[] { 0x80, 0x57 };
        private static readonly byte[] CMD_DEL_USER = new byte[] { 0x00, 0x58 };
        private static readonly byte[] CMD_DEL_USER_REPLY = new byte[] { 0x80, 0x58 };
        private static readonly byte[] CMD_CHANGE_PWD = new byte[] { 0x00, 0x59 };
        private static readonly byte[] CMD_CHANGE_PWD_REPLY = new byte[] { 0x80, 0x59 };
        private static readonly byte[] CMD_RESET_PWD = new byte[] { 0x00, 0x5A };
        private static readonly byte[] CMD_RESET_PWD_REPLY = new byte[] { 0x80, 0x5A };
        private static readonly byte[] CMD_RESET_ADMIN_PWD = new byte[] { 0x00, 0x5E };
        private static readonly byte[] CMD_RESET_ADMIN_PWD_REPLY = new byte[] { 0x80, 0x5E };
        private static readonly byte[] CMD_VALIDATE_USER = new byte[] { 0x00, 0x5B };
        private static readonly byte[] CMD_VALIDATE_USER_REPLY = new byte[] { 0x80, 0x5B };
        private static readonly byte[] CMD_USER_LIST = new byte[] { 0x00, 0x5C };
        private static readonly byte[] CMD_USER_LIST_REPLY = new byte[] { 0x80, 0x5C };
        private static readonly byte[] CMD_CHANGE_PRIVILEGE = new byte[] { 0x00, 0x5D };
        private static readonly byte[] CMD_CHANGE_PRIVILEGE_REPLY = new byte[] { 0x80, 0x5D };

        private static readonly byte[] CMD_RESTORE_FACTORY_DEFAULTS = new byte[] { 0x00, 0x5F };
        private static readonly byte[] CMD_RESTORE_FACTORY_DEFAULTS_REPLY = new byte[] { 0x80, 0x5F };

        private static readonly byte[] CMD_LOG_ONOFF = new byte[] { 0x00, 0x60 };
        private static readonly byte[] CMD_LOG_ONOFF_REPLY = new byte[] { 0x80, 0x60 };
        private static readonly byte[] CMD_LOG_REPORT = new byte[] { 0x80, 0x61 };

        /// <summary>
        /// Hardware test commands. Each reply handler reads a single status byte and passes it to
        /// its own callback.
        /// </summary>
        private static readonly byte[] CMD_DSP_FPGA_TEST = new byte[] { 0x00, 0x62 };
        private static readonly byte[] CMD_DSP_FPGA_TEST_REPLY = new byte[] { 0x80, 0x62 };

        private static readonly byte[] CMD_RS232_TEST = new byte[] { 0x00, 0x63 };
        private static readonly byte[] CMD_RS232_TEST_REPLY = new byte[] { 0x80, 0x63 };

        private static readonly byte[] CMD_GPIO_OUTPUT_TEST = new byte[] { 0x00, 0x64 };
        private static readonly byte[] CMD_GPIO_INPUT_TEST = new byte[] { 0x00, 0x65 };
        private static readonly byte[] CMD_GPIO_INPUT_TEST_REPLY = new byte[] { 0x80, 0x65 };

        private static readonly byte[] CMD_Panel_LED_TEST = new byte[] { 0x00, 0x66 };
        private static readonly byte[] CMD_USB_AUDIO_TEST = new byte[] { 0x00, 0x67 };
        private static readonly byte[] CMD_USB_AUDIO_TEST_REPLY = new byte[] { 0x80, 0x67 };


        /// <summary>
        /// Result of CheckDesignData. EMPTY means a zero-length design, and ERR means one shorter
        /// than 28 bytes or one whose stored checksum does not match.
        /// </summary>
        private enum EnumDesignValidation
        {
            VALID,
            EMPTY,
            ERR
        }
        /// <summary>
        /// Set by SendUploadRequest. Cleared when the uploaded design is empty or invalid, when the
        /// first invalid-design message for presets is shown, when the preset counts disagree, and
        /// when the last preset group has been assembled.
        /// </summary>
        public bool IsUploading = false;

        /// <summary>
        /// Each callback is run through Task.Factory.StartNew when it is not null, so it runs apart
        /// from the receive path and must marshal to the UI itself if it touches controls. When a
        /// callback is null, its event is only logged.
        /// </summary>
        public CDelegate.delegateV1I DownloadConfirmCallback;
        public CDelegate.delegateV1I DownloadDesignReplyCallback;
        /// <summary>
        /// Receives the group index, the group count and the status byte from
        /// DOWNLOAD_PRESET_REPLY.
        /// </summary>
        public CDelegate.delegateV3III DownloadPresetReplyCallback;
        public CDelegate.delegateV0 DownloadDeviceReadyCallback;
        public CDelegate.delegateV0 UploadDesignCallback;
        /// <summary>
        /// Receives the total preset count and the number uploaded so far, after every
        /// UPLOAD_PRESET frame that passes the design check, except when the final count check
        /// fails.
        /// </summary>
        public CDelegate.delegateV2II UploadPresetCallback;
        public CDelegate.delegateV1I UpgradeConfirmCallback;
        public CDelegate.delegateV2II UpgradePartReplyCallback;
        /// <summary>
        /// When set, DEVICE_STATUS is routed here alone. When null, the status goes to
        /// FormMain.ProcessDeviceStatus instead.
        /// </summary>
        public CDelegate.delegateV1I UpgradeMgrDeviceStatusCallback;
        public CDelegate.delegateV2II PresetCallback;
        /// <summary>
        /// Shared by every reply that goes through HandleCmdSetReply. The EnumProgressCmd argument
        /// tells the receiver which request the status belongs to.
        /// </summary>
        public CDelegate.delegateV2IEnumProgressCmd SetProgressCallback;
        /// <summary>
        /// If it is still null when a device-side recall arrives, it is set to the private
        /// DeviceRecallPreset. Unlike the other callbacks, it is invoked through FormMain.Invoke.
        /// </summary>
        public CDelegate.delegateV1PresetRec DeviceRecallPresetCallback;
        public CDelegate.delegateV1I DspFpgaTestReplyCallback;
        public CDelegate.delegateV1I Rs232TestReplyCallback;
        public CDelegate.delegateV1I GpioInputTestReplyCallback;
        public CDelegate.delegateV1I UsbAudioTestReplyCallback;

        /// <summary>
        /// Holds the read buffer and its fill count consumed by ParseCmds, receives all parsed
        /// device state, and sends the finished frames through its TcpProcessor.
        /// </summary>
        private CClient Client;

        /// <summary>
        /// Set by HandleCmdUploadDesign and read by HandleCmdUploadPreset. Preset frames are
        /// assembled only when the design uploaded just before them passed CheckDesignData.
        /// </summary>
        private bool IsDesignValid;
        /// <summary>
        /// Keeps the invalid-design warning to one message box. Once it is true, later preset
        /// frames are dropped silently.
        /// </summary>
        private bool HasDesignErrShowed;

        /// <summary>
        /// Scratch buffer reused by every SendModule call. Bytes 0 to 3 hold the tag and the packed
        /// module starts at byte 4. It is passed by ref so CDesignCompile.PackModule can replace
        /// it.
        /// </summary>
        private byte[] dataBuf = new byte[1024 * 10];



        //------------------------------------------------------
        public CCmdProcessor(CClient client)
        {
            // Every handler and sender reads and writes state on this one client, so a processor
            // serves exactly one device connection.
            this.Client = client;
        }

        //------------------------------------------------------
        public void HandleReceivedCmds()
        {
            // With no buffered bytes there is nothing to parse, and the activity timestamp is left
            // as it was.
            if (Client.DataSize == 0)
                return;

            // Refreshed whenever any bytes are waiting, even if they do not yet form a complete
            // frame.
            Client.DeviceState.LastActiveTime = Environment.TickCount;

            // ParseCmds moves the unconsumed tail to the front of ReadBuf and lowers DataSize
            // through ref, so after this call DataSize counts only the leftover bytes.
            List<byte[]> listCmds = ParseCmds(Client.ReadBuf, ref Client.DataSize);

            // expand buf if too small
            if (Client.ReadBuf.Length / 2 < Client.DataSize)
            {
                // For example, a 4096-byte buffer holding 2500 leftover bytes (more than 2048) is
                // replaced by an 8192-byte one. This gives a long frame that is still arriving
                // room to complete. Only the leftover bytes are copied.
                byte[] newBuf = new byte[Client.ReadBuf.Length * 2];
                Array.Copy(Client.ReadBuf, 0, newBuf, 0, Client.DataSize);
                Client.ReadBuf = newBuf;
            }

            // Frames are handled in the order they arrived in the stream. A frame whose code
            // matches none of the branches is dropped without a log entry.
            for (int i = 0; i < listCmds.Count; i++)
            {
                byte[] cmd = listCmds[i];
                // The comparison starts at offset 4, where the two instruction bytes follow the
                // 4-byte head.
                if (Util.BytesStartWith(cmd, 4, CMD_CONNECT))
                    HandleCmdConnect(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_BOOT_CONNECT))
                    HandleCmdBootConnect(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_REBOOT_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.Reboot);
                else if (Util.BytesStartWith(cmd, 4, CMD_TICK))
                    HandleCmdTick(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_GET_DEVICE_INFO_REPLY))
                    HandleCmdDeviceInfoReply(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_GET_DESIGN_VERSION_REPLY))
                    HandleCmdDesignVersionReply(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_GET_PORT_INFO_REPLY))
                    HandleCmdGetPortInfoReply(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_SET_PORT_INFO_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.SetPortInfo);
                else if (Util.BytesStartWith(cmd, 4, CMD_GET_IP_ISAUTO_REPLY))
                    HandleCmdGetIPIsAutoReply(cmd);

                else if (Util.BytesStartWith(cmd, 4, CMD_DOWNLOAD_CONFIRM))
                    HandleCmdDownloadConfirm(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_DOWNLOAD_DESIGN_REPLY))
                    HandleCmdDownloadDesignReply(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_DOWNLOAD_PRESET_REPLY))
                    HandleCmdDownloadPresetReply(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_DEVICE_READY))
                    HandleCmdDeviceReady(cmd);

                else if (Util.BytesStartWith(cmd, 4, CMD_UPLOAD_DESIGN))
                    HandleCmdUploadDesign(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_UPLOAD_PRESET))
                    HandleCmdUploadPreset(cmd);

                else if (Util.BytesStartWith(cmd, 4, CMD_UPGRADE_CONFIRM))
                    HandleCmdUpgradeConfirm(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_UPGRADE_PART_REPLY))
                    HandleCmdUpgradePartReply(cmd);

                else if (Util.BytesStartWith(cmd, 4, CMD_DEVICE_STATUS))
                    HandleCmdDeviceStatus(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_DEVICE_REPORT))
                    HandleCmdDeviceReport(cmd);

                else if (Util.BytesStartWith(cmd, 4, CMD_ATTR_REPLY))
                    HandleCmdAttrReply(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_ATTR_UPDATE))
                    HandleCmdAttrUpdate(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_STATUS_UPDATE))
                    HandleCmdStatusUpdate(cmd);

                else if (Util.BytesStartWith(cmd, 4, CMD_RECALL_PRESET_REPLY))
                    HandleCmdPresetReply(cmd, "RECALL_PRESET_REPLY");
                else if (Util.BytesStartWith(cmd, 4, CMD_ADD_PRESET_REPLY))
                    HandleCmdPresetReply(cmd, "ADD_PRESET_REPLY");
                else if (Util.BytesStartWith(cmd, 4, CMD_DELETE_PRESET_REPLY))
                    HandleCmdPresetReply(cmd, "DELETE_PRESET_REPLY");
                else if (Util.BytesStartWith(cmd, 4, CMD_SAVE_PRESET_REPLY))
                    HandleCmdPresetReply(cmd, "SAVE_PRESET_REPLY");
                else if (Util.BytesStartWith(cmd, 4, CMD_DEVICE_RECALL_PRESET))
                    HandleCmdDeviceRecallPreset(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_SET_DEVICE_NAME_DESC_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.SetDeviceName);
                else if (Util.BytesStartWith(cmd, 4, CMD_SET_INTERNAL_IP_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.SetInternalIP);
                else if (Util.BytesStartWith(cmd, 4, CMD_SET_IP_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.SetInternalIP);
                else if (Util.BytesStartWith(cmd, 4, CMD_SET_FACTORY_INFO_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.SetFactoryInfo);

                else if (Util.BytesStartWith(cmd, 4, CMD_RESTORE_FACTORY_DEFAULTS_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.RestoreFactoryDefaults);


                else if (Util.BytesStartWith(cmd, 4, CMD_DSP_FPGA_TEST_REPLY))
                    HandleCmdDspFpgaTestReply(cmd);

                else if (Util.BytesStartWith(cmd, 4, CMD_RS232_TEST_REPLY))
                    HandleCmdRs232TestReply(cmd);

                else if (Util.BytesStartWith(cmd, 4, CMD_GPIO_INPUT_TEST_REPLY))
                    HandleCmdGpioInputTestReply(cmd);

                else if (Util.BytesStartWith(cmd, 4, CMD_USB_AUDIO_TEST_REPLY))
                    HandleCmdUsbAudioTestReply(cmd);

                else if (Util.BytesStartWith(cmd, 4, CMD_PROTECT_STATUS_REPLY))
                    HandleCmdProtectionStatusReply(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_SET_PROTECT_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.SetProtection);
                else if (Util.BytesStartWith(cmd, 4, CMD_USER_LIST_REPLY))
                    HandleCmdUserListReply(cmd);
                else if (Util.BytesStartWith(cmd, 4, CMD_ADD_USER_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.AddUser);
                else if (Util.BytesStartWith(cmd, 4, CMD_DEL_USER_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.DelUser);
                else if (Util.BytesStartWith(cmd, 4, CMD_CHANGE_PWD_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.ChangePwd);
                else if (Util.BytesStartWith(cmd, 4, CMD_RESET_PWD_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.ResetPwd);
                else if (Util.BytesStartWith(cmd, 4, CMD_RESET_ADMIN_PWD_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.ResetAdminPwd);
                else if (Util.BytesStartWith(cmd, 4, CMD_CHANGE_PRIVILEGE_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.ChangeUserPrivilege);
                else if (Util.BytesStartWith(cmd, 4, CMD_VALIDATE_USER_REPLY))
                    HandleCmdSetReply(cmd, EnumProgressCmd.ValidateUser);
            }
        }

        //------------------------------------------------------
        private List<byte[]> ParseCmds(byte[] buf, ref int dataSize)
        {
            // Walks buf from pt, pulling out every complete frame, where a complete frame is a
            // head, a non-negative length and an END byte at head + length + 12. Each frame comes
            // back as its own array of length + 13 bytes. The checksum bytes are copied along but
            // are not checked here.
            List<byte[]> listCmds = new List<byte[]>();
            // 13 bytes is the smallest possible frame: head 4, code 2, length 4, checksum 2 and
            // END 1, with no data.
            if (dataSize < 13)
                return listCmds;

            // pt marks the first byte not yet consumed. Everything before pt is discarded when the
            // method returns.
            int pt = 0;
            while (true)
            {
                // Searches only the unconsumed part, from pt to dataSize, for the next head.
                int cmdHeadStart = Util.BytesIndexOf(buf, pt, dataSize - pt, CMD_HEAD);
                if (cmdHeadStart < 0)
                {
                    // For example, with 20 bytes where the last four are "xx[D" and no full head
                    // remains, charsLeft is 3. The scan of indexes 17 to 19 finds '[' at 18, so pt
                    // becomes 18 and the two bytes "[D" survive for the next call.
                    int charsLeft = Math.Min(dataSize - pt, CMD_HEAD.Length - 1); // 多传入一个字符，避免同时收到完整"[DM8"代码时会被删除掉
                    if (charsLeft > 0)
                    {
                        // With no '[' among the last bytes, all remaining bytes are treated as
                        // garbage and dropped.
                        pt = dataSize;
                        for (int i = dataSize - charsLeft; i < dataSize; i++)
                            if (CMD_HEAD[0] == buf[i])
                            {
                                pt = i;
                                break;
                            }
                    }

                    break;
                }

                // At least 10 bytes from the head are needed to read the 4-byte length at offset
                // 6. With fewer, pt stays where it was and the bytes from pt on are kept,
                // including any junk before the head.
                if (dataSize < cmdHeadStart + 10)
                {
                    break;
                }

                // The length is read with BitConverter, which follows the host byte order. This
                // matches the little-endian field on little-endian hosts.
                int cmdDataLen = BitConverter.ToInt32(buf, cmdHeadStart + 6);
                // A negative length cannot belong to a real frame, so the search resumes just past
                // this head.
                if (cmdDataLen < 0)
                {
                    pt = cmdHeadStart + CMD_HEAD.Length;
                    continue;
                }

                // The sum is done in long because a corrupt length near int.MaxValue would wrap
                // around in int and could falsely pass the size test.
                if ((long)dataSize >= (long)cmdHeadStart + cmdDataLen + 13)
                {
                    // For example, a head at 0 with length 3 needs 16 bytes, and its END must be
                    // at index 15.
                    if (buf[cmdHeadStart + cmdDataLen + 12] == CMD_END)
                    {
                        // The frame keeps its head, so handlers read the code at offset 4, the
                        // length at 6 and the data from offset 10.
                        byte[] cmd = new byte[cmdDataLen + 13];
                        Array.Copy(buf, cmdHeadStart, cmd, 0, cmd.Length);
                        listCmds.Add(cmd);

                        pt = cmdHeadStart + cmdDataLen + 13;
                    }
                    else
                    {
                        // This advances from pt, not from the head that was found. If pt was
                        // behind that head, the same head is found again on the next pass until pt
                        // moves past it.
                        pt += CMD_HEAD.Length;
                    }
                }
                else
                {
                    // The frame is not fully received yet. pt is left at its previous value so the
                    // head and everything after it are kept.
                    break;
                }
            }

            // For example, 30 bytes with pt at 16 leave dataSize at 14, and bytes 16 to 29 are
            // moved to indexes 0 to 13. When pt is 0 nothing needs moving.
            dataSize = dataSize - pt;
            if (dataSize > 0 && pt > 0)
                Array.Copy(buf, pt, buf, 0, dataSize);

            return listCmds;
        }

        //-------------------------------------------------------------
        private void HandleCmdBootConnect(byte[] cmd)
        {
            // The payload must hold the 4-byte device type, the 20-byte ID and the 120-byte name,
            // 144 bytes in all.
            if (!Util.CheckCmdLength(cmd, 4 + 20 + 120, "BOOT_CONNECT"))
                return;

            // The fields are copied into the existing byte arrays on Client.DeviceInfo, at payload
            // offsets 0, 4 and 24, which are frame offsets 10, 14 and 34.
            Array.Copy(cmd, 10, Client.DeviceInfo.DeviceTypeBytes, 0, 4);
            Array.Copy(cmd, 14, Client.DeviceInfo.DeviceIdBytes, 0, 20);
            Array.Copy(cmd, 34, Client.DeviceInfo.DeviceNameBytes, 0, 120);
            Client.DeviceInfo.DeviceID = Util.BytesToUTF8Str(Client.DeviceInfo.DeviceIdBytes);
            Client.DeviceInfo.DeviceName = Util.BytesToUTF8Str(Client.DeviceInfo.DeviceNameBytes);

            // The cast assumes RemoteEndPoint is an IPEndPoint, which is the case for a TCP
            // connection.
            Client.DeviceUdpIP = (System.Net.IPEndPoint)Client.RemoteEndPoint;
            NetService.ClientManager.CleanDuplicationWhenConnected(Client);

            // In this path the client is switched to boot mode before BOOT_CONNECT_OK is sent. In
            // the CONNECT path, only the ack and the queries are sent.
            Client.ToBoot();
            Log.Info("<-- tcp recv BOOT_CONNECT from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            SendBootConnectOK();

            // Cleared before asking for device information, so the reply that follows is handled
            // with this flag off.
            Client.IsShowDeviceInfoDlg = false;
            SendGetDeviceInfo();
        }

        //------------------------------------------------------
        private void HandleCmdConnect(byte[] cmd)
        {
            // Uses the same 144-byte layout as BOOT_CONNECT. The difference lies in what follows:
            // CONNECT_OK goes out before duplicate cleanup, and then four queries are sent.
            if (!Util.CheckCmdLength(cmd, 4 + 20 + 120, "CONNECT"))
                return;

            Array.Copy(cmd, 10, Client.DeviceInfo.DeviceTypeBytes, 0, 4);
            Array.Copy(cmd, 14, Client.DeviceInfo.DeviceIdBytes, 0, 20);
            Array.Copy(cmd, 34, Client.DeviceInfo.DeviceNameBytes, 0, 120);
            Client.DeviceInfo.DeviceID = Util.BytesToUTF8Str(Client.DeviceInfo.DeviceIdBytes);
            Client.DeviceInfo.DeviceName = Util.BytesToUTF8Str(Client.DeviceInfo.DeviceNameBytes);

            Client.DeviceUdpIP = (System.Net.IPEndPoint)Client.RemoteEndPoint;

            Log.Info("<-- tcp recv CONNECT from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");


            // The ack goes out before the duplicate cleanup, which is the reverse of the order
            // used for BOOT_CONNECT.
            SendConnectOK();

            NetService.ClientManager.CleanDuplicationWhenConnected(Client);

            // If the upgrade progress window is open, it is told that this client reconnected,
            // which is how an upgrade continues across a device restart.
            if (FormUpdateFirmwareProgress.Instance != null)
                FormUpdateFirmwareProgress.Instance.ProcessUpgradeRestart(Client);
            Client.IsShowDeviceInfoDlg = false;
            SendGetDeviceInfo();

            SendGetDesignVersion();

            // Cleared before the request so that PortInfoGot only turns true again when
            // GET_PORT_INFO_REPLY or GET_IP_ISAUTO_REPLY arrives.
            Client.PortInfoGot = false;
            SendGetPortInfo();

            SendGetIPIsAuto();
        }




        private void HandleCmdTick(byte[] cmd)
        {
            // The payload is the 4-byte tag.
            if (!Util.CheckCmdLength(cmd, 4, "TICK"))
                return;

            Log.Info("<-- tcp recv TICK from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // Later user and protection commands read this field to key their encrypted fields, so
            // they always use the tag from the most recent TICK.
            Client.LastTickTag = BitConverter.ToInt32(cmd, 10);

            // The reply payload is a copy of the same 4 tag bytes.
            byte[] data = new byte[4];

            Array.Copy(cmd, 10, data, 0, 4);

            Log.Info("--> tcp send TICK_REPLY to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            SendCmd(CMD_TICK_REPLY, data);
        }

        //------------------------------------------------------
        private void HandleCmdDeviceInfoReply(byte[] cmd)
        {
            // The minimum is 955 bytes. The fixed fields take 10 + 422, then five 104-byte version
            // blocks take 520, then 3 bytes for checksum and END. The last block, MCU, ends at
            // offset 952.
            if (cmd.Length < 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 5 + 3)
                return;

            // Created here only when missing. The CONNECT handlers write into an existing
            // DeviceInfo.
            if (Client.DeviceInfo == null)
                Client.DeviceInfo = new CDeviceInfo(Client);

            // The first 4 payload bytes are read into this local only, and no other line here uses
            // it.
            int technicoInfoStart = BitConverter.ToInt32(cmd, 10);
            // The type is set to this fixed value whatever the 4 bytes copied by CONNECT
            // contained.
            Client.DeviceInfo.DeviceType = EnumDeviceType.GALRELOR;
            Client.DeviceInfo.DeviceSN = Util.BytesToUTF8Str(cmd, 10 + 4, 20);
            Client.DeviceInfo.DeviceMAC = Util.BytesToMacStr(cmd, 10 + 4 + 20);
            // The ID from this reply replaces the one taken from CONNECT only when it decodes to a
            // non-empty string.
            string sDeviceID = Util.BytesToUTF8Str(cmd, 10 + 4 + 20 + 6, 20);
            if (!String.IsNullOrEmpty(sDeviceID))
                Client.DeviceInfo.DeviceID = sDeviceID;
            Client.DeviceInfo.DeviceName = Util.BytesToUTF8Str(cmd, 10 + 4 + 20 + 6 + 20, 120);
            Client.DeviceInfo.DeviceDesc = Util.BytesToUTF8Str(cmd, 10 + 4 + 20 + 6 + 20 + 120, 200);
            // Payload layout: SN 20 bytes at frame offset 14, MAC 6 at 34, ID 20 at 40, name 120
            // at 60, description 200 at 180, then the IP, mask and gateway, 4 bytes each, at 380,
            // 384 and 388, and the 40-byte password at 392.
            Array.Copy(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200, Client.DeviceInfo.InternalIPBytes, 0, 4);
            Array.Copy(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 4, Client.DeviceInfo.MaskBytes, 0, 4);
            Array.Copy(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 8, Client.DeviceInfo.GatewayBytes, 0, 4);
            Client.DeviceInfo.Password = Util.BytesToUTF8Str(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12, 40);

            // Five blocks start at 432 and repeat every 104 bytes: a 4-byte version, a 96-byte
            // description and a 4-byte release time. An all-zero version or time becomes an empty
            // string instead of a formatted zero.
            Client.DeviceInfo.FirmwareVersion = Util.BytesIsAllZero(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40, 4) ? "" : Util.VersionBytesToStr(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40);
            Client.DeviceInfo.FirmwareDesc = Util.BytesToUTF8Str(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + 4, 96);
            Client.DeviceInfo.FirmwareReleaseTime = Util.BytesIsAllZero(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + 4 + 96, 4) ? "" : BitConverter.ToInt32(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + 4 + 96).ToString();

            // The PP block starts at 536, and the AEC, FPGA and MCU blocks follow at 640, 744 and
            // 848.
            Client.DeviceInfo.PPVersion = Util.BytesIsAllZero(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4), 4) ? "" : Util.VersionBytesToStr(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4));
            Client.DeviceInfo.PPDesc = Util.BytesToUTF8Str(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) + 4, 96);
            Client.DeviceInfo.PPReleaseTime = Util.BytesIsAllZero(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) + 4 + 96, 4) ? "" : BitConverter.ToInt32(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) + 4 + 96).ToString();

            Client.DeviceInfo.AECVersion = Util.BytesIsAllZero(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 2, 4) ? "" : Util.VersionBytesToStr(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 2);
            Client.DeviceInfo.AECDesc = Util.BytesToUTF8Str(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 2 + 4, 96);
            Client.DeviceInfo.AECReleaseTime = Util.BytesIsAllZero(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 2 + 4 + 96, 4) ? "" : BitConverter.ToInt32(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 2 + 4 + 96).ToString();

            Client.DeviceInfo.FPGAVersion = Util.BytesIsAllZero(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 3, 4) ? "" : Util.VersionBytesToStr(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 3);
            Client.DeviceInfo.FPGADesc = Util.BytesToUTF8Str(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 3 + 4, 96);
            Client.DeviceInfo.FPGAReleaseTime = Util.BytesIsAllZero(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 3 + 4 + 96, 4) ? "" : BitConverter.ToInt32(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 3 + 4 + 96).ToString();

            Client.DeviceInfo.MCUVersion = Util.BytesIsAllZero(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 4, 4) ? "" : Util.VersionBytesToStr(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 4);
            Client.DeviceInfo.MCUDesc = Util.BytesToUTF8Str(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 4 + 4, 96);
            Client.DeviceInfo.MCUReleaseTime = Util.BytesIsAllZero(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 4 + 4 + 96, 4) ? "" : BitConverter.ToInt32(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40 + (4 + 96 + 4) * 4 + 4 + 96).ToString();

            Client.DeviceInfo.IP = Client.IP; ;

            // The main form is updated as a separate task, so the receive path does not wait on
            // the UI.
            Task.Factory.StartNew(() =>
                {
                    FormMain.Instance.ShowDeviceInfo(Client.DeviceInfo);
                });

            // The same 4 bytes as the firmware version string, taken as a number for comparisons.
            // An all-zero field gives whatever VersionBytesToUInt returns for zeros.
            Client.FirmwareVersion = Util.VersionBytesToUInt(cmd, 10 + 4 + 20 + 6 + 20 + 120 + 200 + 12 + 40);


            Client.DeviceState.HasReceivedDeviceInfo = true;
            // IsOldFirmware is true when the numeric firmware version is below this fixed
            // threshold.
            Client.DeviceState.IsOldFirmware = Client.FirmwareVersion < 33947648;

            // Called here and again after GET_DESIGN_VERSION_REPLY, because either reply may
            // arrive first and the check needs both.
            CCompatible.CheckCompatibleWhenConnected(Client);


            Log.Info("<-- tcp recv GET_DEVICE_INFO_REPLY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // Runs after HasReceivedDeviceInfo is set. DEVICE_READY, DEVICE_REPORT and
            // PROTECT_STATUS_REPLY also set their own flag and then call this.
            Client.CheckConnectedState();
        }

        private void HandleCmdDesignVersionReply(byte[] cmd)
        {
            // Three 4-byte versions plus checksum and END: 10 + 12 + 3 = 25 bytes.
            if (cmd.Length < 10 + 12 + 3)
                return;
            // Payload offsets 0, 4 and 8 hold the design version and then the lowest and highest
            // supported firmware versions.
            Client.DesignVersion = Util.VersionBytesToUInt(cmd, 10);
            Client.SupportFirmwareMinVersion = Util.VersionBytesToUInt(cmd, 10 + 4);
            Client.SupportFirmwareMaxVersion = Util.VersionBytesToUInt(cmd, 10 + 8);
            Client.DesignVersionGot = true;

            CCompatible.CheckCompatibleWhenConnected(Client);

            Log.Info("<-- tcp recv GET_DESIGN_VERSION_REPLY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

        }

        private void HandleCmdGetPortInfoReply(byte[] cmd)
        {
            // 18 = 10 + 4-byte baud rate + 1-byte usage + 3, which is the same layout
            // SendSetPortInfo writes.
            if (cmd.Length < 18)
                return;
            Client.SerialPortBaudRate = BitConverter.ToInt32(cmd, 10);
            // The usage byte is cast without a range check, so an unknown value becomes an unnamed
            // EnumSerialPortUsage.
            Client.SerialPortUsage = (EnumSerialPortUsage)cmd[10 + 4];
            Client.PortInfoGot = true;

            Task.Factory.StartNew(() =>
            {
                FormMain.Instance.ShowDeviceInfo(Client.DeviceInfo);
            });

            Log.Info("<-- tcp recv GET_PORT_INFO_REPLY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
        }

        private void HandleCmdGetIPIsAutoReply(byte[] cmd)
        {
            // 14 = 10 + 1 flag byte + 3. Any nonzero flag counts as automatic IP.
            if (cmd.Length < 14)
                return;
            Client.DeviceInfo.IsAutoIP = (cmd[10] != 0);
            // This reply also sets PortInfoGot, the same flag GET_PORT_INFO_REPLY sets.
            Client.PortInfoGot = true;

            Task.Factory.StartNew(() =>
            {
                FormMain.Instance.ShowDeviceInfo(Client.DeviceInfo);
            });

            Log.Info("<-- tcp recv GET_IP_ISAUTO_REPLY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
        }

        private void HandleCmdDownloadConfirm(byte[] cmd)
        {
            // The first payload byte, at frame offset 10, is the status passed on unchanged.
            if (!Util.CheckCmdLength(cmd, 1, "DOWNLOAD_CONFIRM"))
                return;
            int status = cmd[4 + 2 + 4];

            Log.Info("<-- tcp recv DOWNLOAD_CONFIRM(" + status + ") from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            if (DownloadConfirmCallback != null)
                Task.Factory.StartNew(() =>
                    {
                        DownloadConfirmCallback(status);
                    });
        }

        private void HandleCmdDownloadDesignReply(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 1, "DOWNLOAD_DESIGN_REPLY"))
                return;
            int status = cmd[4 + 2 + 4];

            Log.Info("<-- tcp recv DOWNLOAD_DESIGN_REPLY(" + status + ") from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            if (DownloadDesignReplyCallback != null)
                Task.Factory.StartNew(() =>
                    {
                        DownloadDesignReplyCallback(status);
                    });
        }

        private void HandleCmdDownloadPresetReply(byte[] cmd)
        {
            // The 5-byte payload is the group index (int16), the group count (int16) and a status
            // byte, at frame offsets 10, 12 and 14.
            if (!Util.CheckCmdLength(cmd, 5, "DOWNLOAD_PRESET_REPLY"))
                return;

            int groupIndex = BitConverter.ToInt16(cmd, 4 + 2 + 4);
            int groupCount = BitConverter.ToInt16(cmd, 4 + 2 + 4 + 2);
            int status = cmd[4 + 2 + 4 + 4];
            Log.Info("<-- tcp recv DOWNLOAD_PRESET_REPLY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");


            if (DownloadPresetReplyCallback != null)
                Task.Factory.StartNew(() =>
                    {
                        DownloadPresetReplyCallback(groupIndex, groupCount, status);
                    });
        }

        private void HandleCmdDeviceReady(byte[] cmd)
        {
            // DEVICE_READY needs no payload, so the expected payload size is 0.
            if (!Util.CheckCmdLength(cmd, 0, "DEVICE_READY"))
                return;

            // Together with HasReceivedDeviceInfo and HasReceivedProtectStatus, this flag feeds
            // CheckConnectedState at the end of the method.
            Client.DeviceState.HasReceivedDeviceReportOrReady = true;
            Log.Info("<-- tcp recv DEVICE_READY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            // A device that reports ready has finished any upgrade or download, so both flags set
            // by SendUpgradeRequest and SendDownloadRequest are cleared here.
            Client.IsUpgrading = false;

            Client.IsShowDeviceInfoDlg = false;
            SendGetDeviceInfo();

            // Protection status is requested after every ready or report. Its reply in turn
            // requests the user list when protection is on.
            SendProtectStatus();
            Client.IsDownloading = false;
            if (DownloadDeviceReadyCallback != null)
                Task.Factory.StartNew(() =>
                    {
                        DownloadDeviceReadyCallback();
                    });

            Client.CheckConnectedState();
        }

        private EnumDesignValidation CheckDesignData(byte[] designData)
        {
            // An upload of zero bytes is reported separately from a corrupt one.
            if (designData.Length == 0)
                return EnumDesignValidation.EMPTY;

            // Shorter than 28 bytes counts as corrupt without computing a checksum.
            if (designData.Length < 28)
                return EnumDesignValidation.ERR;

            // The checksum covers everything after the first 8 bytes and is compared with the uint
            // stored at bytes 4 to 7. For example, a 100-byte design is checked over its 92 bytes
            // from offset 8.
            uint crcCalc = CRC.CRC32Mcu(designData, 8, designData.Length - 8);
            uint crcCmd = BitConverter.ToUInt32(designData, 4);

            if (crcCalc != crcCmd)
                return EnumDesignValidation.ERR;

            return EnumDesignValidation.VALID;
        }

        private void HandleCmdUploadDesign(byte[] cmd)
        {
            // The payload length is the frame size minus 13 (head 4, code 2, length 4, checksum 2,
            // END 1).
            int dataLen = cmd.Length - 4 - 2 - 4 - 3;
            Log.Info("<-- tcp recv UPLOAD_DESIGN(" + dataLen + ") from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // The design is stored on the client before it is checked, so an empty or invalid
            // upload still replaces the previous DesignData.
            Client.DesignData = new byte[dataLen];
            Array.Copy(cmd, 10, Client.DesignData, 0, dataLen);

            EnumDesignValidation designValidationRst = CheckDesignData(Client.DesignData);
            // An empty design marks the upload as finished and the design as invalid.
            // HasDesignErrShowed is set so the preset frames that follow raise no second message.
            if (designValidationRst == EnumDesignValidation.EMPTY)
            {
                IsDesignValid = false;

                HasDesignErrShowed = true;
                Task.Factory.StartNew(() =>
                    {
                        CMsgBox.Instance.MsgBoxWarnInstance("Design is empty!");
                    });

                IsUploading = false;
            }
            else if (designValidationRst == EnumDesignValidation.ERR)
            {
                IsDesignValid = false;

                HasDesignErrShowed = true;
                Task.Factory.StartNew(() =>
                    {
                        CMsgBox.Instance.MsgBoxWarnInstance("Design is invalid!");
                    });

                IsUploading = false;
            }
            else
            {
                // Only a valid design lets the preset frames that follow be collected, and only
                // then is UploadDesignCallback fired.
                IsDesignValid = true;

                if (UploadDesignCallback != null)
                    Task.Factory.StartNew(() =>
                        {
                            UploadDesignCallback();
                        });
            }
        }

        private void HandleCmdUploadPreset(byte[] cmd)
        {
            // Preset frames after a failed design check are not parsed. The first one clears
            // IsUploading and shows one warning unless the design handler already showed one.
            if (!IsDesignValid)
            {
                if (!HasDesignErrShowed)
                {
                    IsUploading = false;

                    HasDesignErrShowed = true;

                    Task.Factory.StartNew(() =>
                    {
                        CMsgBox.Instance.MsgBoxWarnInstance("Design is invalid!");
                    });
                }
            }
            else
            {
                // The payload starts with three int16 values, at frame offsets 10, 12 and 14: the
                // 1-based index of the group's first preset, the total preset count and the number
                // of presets in this group.
                int dataLen = cmd.Length - 4 - 2 - 4 - 3;
                Log.Info("<-- tcp recv UPLOAD_PRESET(" + dataLen + ") from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

                int groupIndex = BitConverter.ToInt16(cmd, 10);
                int totalPresetCount = BitConverter.ToInt16(cmd, 12);
                int groupCount = BitConverter.ToInt16(cmd, 14);

                // With 10 presets sent as groups of 4, 4 and 2, the index values are 1, 5 and 9.
                // The uploaded counts are therefore 4, 8 and 10, and the last frame completes the
                // upload.
                int uploadedPresetCount = (totalPresetCount == 0) ? 0 : groupIndex - 1 + groupCount;

                // The list is created or emptied only by the frame with index 1, or by a frame
                // that announces zero presets. Later groups are appended to it, so the first group
                // has to arrive first.
                if (groupIndex == 1 || totalPresetCount == 0)
                {
                    if (Client.ListPresetGroup == null)
                        Client.ListPresetGroup = new List<byte[]>();
                    else
                        Client.ListPresetGroup.Clear();
                }

                // Frames that carry no preset data beyond the three int16 values are not stored.
                if (groupCount > 0 && dataLen > 6)
                {
                    // Each stored group starts at the group-count field, so its first 2 bytes are
                    // its own preset count and the preset records follow.
                    byte[] data = new byte[dataLen - 4];
                    Array.Copy(cmd, 14, data, 0, dataLen - 4);
                    Client.ListPresetGroup.Add(data);
                }

                // With a total of 0, the upload counts as finished at once and the assembled data
                // holds only the 6-byte header.
                bool isUploadFinished = (totalPresetCount == 0) || (uploadedPresetCount >= totalPresetCount);

                if (isUploadFinished)
                {
                    // totalLen starts with the 6-byte header and adds each group minus its 2-byte
                    // count. For example, stored groups of 202 and 102 bytes give 6 + 200 + 100 =
                    // 306.
                    int totalLen = 6;
                    int checkPresetCount = 0;
                    foreach (byte[] bs in Client.ListPresetGroup)
                    {
                        short count = BitConverter.ToInt16(bs, 0);
                        totalLen += bs.Length - 2;
                        checkPresetCount += count;
                    }

                    // The counts carried in the groups must add up to the announced total. If they
                    // do not, the upload is abandoned and PresetData and the callback are left
                    // untouched.
                    if (totalPresetCount != checkPresetCount)
                    {
                        CMsgBox.MsgBoxWarnModaless(FormMain.Instance, "Preset Count not correct!", "");

                        IsUploading = false;
                        return;
                    }

                    // PresetData layout: total length (4 bytes), preset count (2 bytes), then the
                    // preset records of all groups in order of arrival.
                    Client.PresetData = new byte[totalLen];

                    //4-byte length:
                    byte[] len = BitConverter.GetBytes(totalLen);
                    Array.Copy(len, 0, Client.PresetData, 0, 4);

                    //2-byte PresetCount
                    byte[] cnt = BitConverter.GetBytes((short)totalPresetCount);
                    Array.Copy(cnt, 0, Client.PresetData, 4, 2);

                    int start = 6;
                    foreach (byte[] bs in Client.ListPresetGroup)
                    {
                        Array.Copy(bs, 2, Client.PresetData, start, bs.Length - 2);

                        start += bs.Length - 2;
                    }

                    IsUploading = false;
                }


                // Fired for every accepted frame, not only the last, so the receiver can show
                // progress from the two counts.
                if (UploadPresetCallback != null)
                    Task.Factory.StartNew(() =>
                        {
                            UploadPresetCallback(totalPresetCount, uploadedPresetCount);
                        });
            }
        }

        private void HandleCmdUpgradeConfirm(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 1, "UPGRADE_CONFIRM"))
                return;
            // One status byte at frame offset 10.
            int status = cmd[4 + 2 + 4];

            Log.Info("<-- tcp recv UPGRADE_CONFIRM(" + status + ") from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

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
            if (!Util.CheckCmdLength(cmd, 2, "UPGRADE_PART_REPLY"))
                return;
            // The part index is a single byte at offset 10, followed by the status byte at 11.
            int partIndex = cmd[4 + 2 + 4];
            int status = cmd[4 + 2 + 4 + 1];

            Log.Info("<-- tcp recv UPGRADE_PART_REPLY(" + partIndex + "," + status + ") from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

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
            if (!Util.CheckCmdLength(cmd, 1, "DEVICE_STATUS"))
                return;
            int status = cmd[4 + 2 + 4];

            Log.Info("<-- tcp recv DEVICE_STATUS(" + status + ") from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // While an upgrade manager has a callback registered, the main form does not see these
            // status bytes.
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

        private void HandleCmdDeviceReport(byte[] cmd)
        {
            // The check is given a 32-byte payload. The handler reads the kind byte at 10, seven
            // component flags at 11 to 17 and the expansion card byte at 18.
            if (!Util.CheckCmdLength(cmd, 10 + 22, "DEVICE_REPORT"))
                return;

            Log.Info("<-- tcp recv DEVICE_REPORT from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            string msg = "";

            // Kind 0 lists each component whose flag byte is nonzero. Kind 1 reports that the
            // design is missing. Any other kind adds no text.
            if (cmd[10] == 0)
            {
                if (cmd[11] > 0) // PP DSP
                    msg += "PP-DSP is not working.\r\n";
                if (cmd[12] > 0) // AEC1 DSP
                    msg += "AEC-DSP1 is not working.\r\n";
                if (cmd[13] > 0) // AEC2 DSP
                    msg += "AEC-DSP2 is not working.\r\n";
                if (cmd[14] > 0) // AEC3 DSP
                    msg += "AEC-DSP3 is not working.\r\n";
                if (cmd[15] > 0) // AEC4 DSP
                    msg += "AEC-DSP4 is not working.\r\n";
                if (cmd[16] > 0) // FPGA
                    msg += "FPGA is not working.\r\n";
                if (cmd[17] > 0) // GPIO
                    msg += "GPIO is not working.\r\n";
            }
            else if (cmd[10] == 1)
            {
                msg += "Design is not ready, please download new design.";
            }

            // Card byte 0 sets IsUltraNet, 1 sets IsDante and 0xFF sets InvalidCard. Any other
            // value leaves all three false.
            Client.IsUltraNet = (cmd[18] == 0);
            Client.IsDante = (cmd[18] == 1);
            Client.InvalidCard = (cmd[18] == 0xFF);
            if (Client.InvalidCard)
                msg += "Invalid expansion card.\r\n";


            // A report has the same side effects as DEVICE_READY: it clears the upgrade and
            // download flags, requests information and protection status, and fires
            // DownloadDeviceReadyCallback.
            Client.DeviceState.HasReceivedDeviceReportOrReady = true;
            Client.IsUpgrading = false;

            Client.IsShowDeviceInfoDlg = false;
            SendGetDeviceInfo();
            SendProtectStatus();
            Client.IsDownloading = false;
            if (DownloadDeviceReadyCallback != null)
                Task.Factory.StartNew(() =>
                    {
                        DownloadDeviceReadyCallback();
                    });

            // The warning is prefixed with the device name and ID and shown as a separate task. A
            // report with nothing to say shows no box.
            if (!String.IsNullOrEmpty(msg))
            {
                msg = Client.DeviceName + "(" + Client.DeviceID + "):\r\n\r\n" + msg;
                Task.Factory.StartNew(() =>
                    {
                        CMsgBox.Instance.MsgBoxWarnInstance(msg);
                    });

            }

            Client.CheckConnectedState();
        }


        /// <summary>
        /// Logged only. The payload is not read.
        /// </summary>
        private void HandleCmdAttrReply(byte[] cmd)
        {
            Log.Info("<-- tcp recv ATTR_REPLY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceInfo.DeviceIdBytes + ")");
        }
        private void HandleCmdAttrUpdate(byte[] cmd)
        {
            // Reads the payload length from the frame header. At least 10 bytes are needed for the
            // tag, type, ID, attribute length and attribute type.
            int len = BitConverter.ToInt32(cmd, 6);
            if (len < 10)
            {
                Log.Error("--> Received ATTR_UPDATE cmd has error length " + cmd.Length + ", but should be >" + (10 + 4 + 9) + " " + Util.BytesToStrHex(cmd));
                return;
            }

            Log.Info("<-- tcp recv ATTR_UPDATE from " + Client.RemoteEndPoint + " ID(" + Client.DeviceInfo.DeviceIdBytes + ")");

            // Payload: tag 4 bytes, module type 1, instance ID 1, then an attribute block whose
            // int16 length at frame offset 16 counts the block itself.
            int tag = BitConverter.ToInt32(cmd, 10);
            int moduleType = (int)cmd[14];
            int instanceID = (int)cmd[15];
            int attrInfoLen = BitConverter.ToInt16(cmd, 16);
            // The block must fill the rest of the payload, so it must equal len - 6. For example,
            // a 14-byte payload needs an attribute length of 8, which matches what SendAttr writes
            // for a 4-byte value.
            if (attrInfoLen != len - 4 - 2)
            {
                Log.Error("--> Received ATTR_UPDATE cmd has error attrLen " + attrInfoLen + ", but should be " + (len - 10) + " HEX:" + Util.BytesToStrHex(cmd));
            }
            else
                UpdateAttrForUI(instanceID, cmd, 10 + 4 + 2);
        }

        private void UpdateAttrForUI(int instanceID, byte[] cmd, int attrInfoOffset)
        {
            // Updates only apply to a loaded design that contains the module with this instance
            // ID. Otherwise they are dropped.
            if (Client.DesignView == null)
                return;

            CModule module = Client.DesignView.FindModuleById(instanceID);
            if (module == null)
                return;


            // The flag is forced on while CDesignLoad.UnpackAttr writes into CoreData, then put
            // back to its previous value, so a caller that had it set keeps it set.
            bool __NoFire = module.CoreData.__NoFire;
            module.CoreData.__NoFire = true;
            CDesignLoad.UnpackAttr(module.CoreData, cmd, attrInfoOffset, false, true);
            module.CoreData.__NoFire = __NoFire;
            // Bytes 18 to 19 are the attribute type that follows the 2-byte attribute length at
            // 16.
            Log.Info("ATTR_UPDATE:  AttrType=" + Util.BytesToHex(cmd, 18, 2) + " ID=" + instanceID + " Name=" + module.ModuleProto.FullName);
            // Runs directly, not as a task, on the thread that called HandleReceivedCmds. It
            // rebuilds the properties and then refreshes the open dialog and the property grid.
            module.CreateProperties();
            if (module.ControlDlg != null)
                module.ControlDlg.UpdateUIAttr();
            FormMain.Instance.RefreshPropertyGrid();
        }

        private void HandleCmdStatusUpdate(byte[] cmd)
        {
            Log.Info("<-- tcp recv STATUS_UPDATE from " + Client.RemoteEndPoint + " ID(" + Client.DeviceInfo.DeviceIdBytes + ")");

            // Reads the payload length from the header. Below 4 bytes there is not even a tag.
            int len = BitConverter.ToInt32(cmd, 6);
            if (len < 4)
                return;

            int tag = BitConverter.ToInt32(cmd, 10);
            // Records follow the tag. Each one is len (2 bytes, counting its own 6-byte header),
            // module type, instance ID and attribute type, then its data.
            int startPos = 10 + 4;// tag, StatusDataInfo
            while (true)
            {
                // The last 3 bytes of the frame are checksum and END, so the record walk stops
                // before them.
                if (startPos >= cmd.Length - 3)
                    return;

                // This first checks the bytes left. With 6 or fewer there is no room for a record
                // that carries data.
                int oneStatusLen = cmd.Length - 3 - startPos;
                if (oneStatusLen <= 6) // len(2) moduleType(1) instanceID(1) attrType(2)
                    return;

                // The walk stops at a record that claims more bytes than remain, or at a zero or
                // negative length, which would never advance startPos.
                oneStatusLen = BitConverter.ToInt16(cmd, startPos);
                if (oneStatusLen > cmd.Length - 3 - startPos)
                    return;
                else if (oneStatusLen <= 0)
                    return;
                else if (oneStatusLen > 6)// 对于状态为0的模块不会发送, 为了容错这里判断下
                {
                    // For example, a record of length 10 at offset 14 has type at 16, ID at 17,
                    // attribute type at 18 to 19 and 4 data bytes at 20 to 23. The next record
                    // starts at 24.
                    int moduleType = (int)cmd[startPos + 2];
                    int instanceID = (int)cmd[startPos + 3];
                    int attrType = BitConverter.ToInt16(cmd, startPos + 4);
                    byte[] attrData = new byte[oneStatusLen - 6];
                    Array.Copy(cmd, startPos + 6, attrData, 0, attrData.Length);
                    // The per-module handlers read straight from cmd at the data offset, with the
                    // data length as len.
                    HandleStatusUpdate(instanceID, attrType, cmd, startPos + 6, oneStatusLen - 6);
                }

                // A record of length 1 to 6 is skipped here without being handled.
                startPos += oneStatusLen;
            }
        }

        //------------------------------------------------------
        private void HandleCmdPresetReply(byte[] cmd, string cmdStr)
        {
            // Shared by the recall, add, delete and save replies. cmdStr only names the command in
            // the log.
            if (!Util.CheckCmdLength(cmd, 3, cmdStr))
                return;
            // 2-byte preset ID at offset 10 and status byte at 12.
            Int16 nPresetID = BitConverter.ToInt16(cmd, 4 + 2 + 4);
            int status = cmd[4 + 2 + 4 + 2];

            Log.Info("<-- tcp recv " + cmdStr + "(" + nPresetID + "," + status + ") from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            if (PresetCallback != null)
            {
                Task.Factory.StartNew(() =>
                      {
                          PresetCallback(nPresetID, status);
                      });
            }
        }

        private void HandleCmdDeviceRecallPreset(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 2, "DEVICE_RECALL_PRESET"))
                return;
            Int16 nPresetID = BitConverter.ToInt16(cmd, 4 + 2 + 4);

            Log.Info("<-- tcp recv DEVICE_RECALL_PRESET(" + nPresetID + ") from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");


            int hasPreset = 0;
            // A recall from the device is only mirrored locally when a design is loaded and it
            // contains a preset with that ID.
            if (Client.DesignView == null)
                return;
            CPresetRec preset = UtilPreset.FindPresetByID(Client.DesignView.ListPreset, nPresetID);
            if (preset != null)
            {
                // Filled in on first use, so a callback set from outside before then takes
                // precedence.
                if (DeviceRecallPresetCallback == null)
                    DeviceRecallPresetCallback = DeviceRecallPreset;
                // The task keeps the blocking Invoke off the receive path, while Invoke runs the
                // recall on the main form's UI thread.
                Task.Factory.StartNew(() =>
                {
                    FormMain.Instance.Invoke(DeviceRecallPresetCallback, preset);
                });

                hasPreset = 1;
            }
        }

        private void DeviceRecallPreset(CPresetRec preset)
        {
            // Any preset edit in progress in the preset manager is dropped first, then the
            // recalled values are applied locally.
            if (Client.DesignView.PresetManagerForm != null)
                Client.DesignView.PresetManagerForm.DiscardEditingPreset();

            UtilPreset.RecallPresetLocal(preset);
        }

        private void HandleCmdSetReply(byte[] cmd, EnumProgressCmd progressCmd)
        {
            // The enum name doubles as the command name for the length check and the log.
            if (!Util.CheckCmdLength(cmd, 1, progressCmd.ToString()))
                return;
            int status = cmd[4 + 2 + 4];

            Log.Info("<-- tcp recv " + progressCmd + "(" + status + ") from " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            if (SetProgressCallback != null)
            {
                Task.Factory.StartNew(() =>
                  {
                      SetProgressCallback(status, progressCmd);
                  });
            }
        }


        private void HandleCmdDspFpgaTestReply(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 1, "DSP_FPGA_TEST_REPLY"))
                return;
            Log.Info("<-- tcp recv DSP_FPGA_TEST_REPLY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceInfo.DeviceIdBytes + ")");

            // One status byte at offset 10.
            byte status = cmd[10];

            if (DspFpgaTestReplyCallback != null)
                Task.Factory.StartNew(() =>
                         {
                             DspFpgaTestReplyCallback(status);
                         });
        }

        private void HandleCmdRs232TestReply(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 2, "RS232_TEST_REPLY"))
                return;
            Log.Info("<-- tcp recv RS232_TEST_REPLY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceInfo.DeviceIdBytes + ")");

            // RS232 replies carry 2 payload bytes, and the status is the second, at offset 11.
            byte status = cmd[11];

            if (Rs232TestReplyCallback != null)
                Task.Factory.StartNew(() =>
                         {
                             Rs232TestReplyCallback(status);
                         });
        }

        private void HandleCmdGpioInputTestReply(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 5, "GPIO_INPUT_TEST_REPLY"))
                return;
            Log.Info("<-- tcp recv GPIO_INPUT_TEST_REPLY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceInfo.DeviceIdBytes + ")");

            // GPIO input replies carry 5 payload bytes, and only the byte at offset 11 is passed
            // on.
            byte status = cmd[11];

            if (GpioInputTestReplyCallback != null)
                Task.Factory.StartNew(() =>
                          {
                              GpioInputTestReplyCallback(status);
                          });
        }

        private void HandleCmdUsbAudioTestReply(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 1, "USB_AUDIO_TEST_REPLY"))
                return;
            Log.Info("<-- tcp recv USB_AUDIO_TEST_REPLY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceInfo.DeviceIdBytes + ")");

            // One status byte at offset 10.
            byte status = cmd[10];

            if (UsbAudioTestReplyCallback != null)
                Task.Factory.StartNew(() =>
                          {
                              UsbAudioTestReplyCallback(status);
                          });
        }

        private void HandleCmdProtectionStatusReply(byte[] cmd)
        {
            if (!Util.CheckCmdLength(cmd, 1, "PROTECT_STATUS_REPLY"))
                return;

            Log.Info("<-- tcp recv PROTECT_STATUS_REPLY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceInfo.DeviceIdBytes + ")");

            // Only the value 1 turns protection on. Any other byte counts as off.
            Client.ProtectionStatus = (cmd[10] == 1) ? EnumProtectionStatus.ProtectionOn : EnumProtectionStatus.ProtectionOff;

            // The flag is set before the connection check, so CheckConnectedState sees this reply.
            Client.DeviceState.HasReceivedProtectStatus = true;
            Client.CheckConnectedState();

            // The device grid is updated on the main form's thread through Invoke, wrapped in a
            // task so the receive path does not block.
            Task.Factory.StartNew(() =>
                {
                    FormMain.Instance.Invoke(new CDelegate.delegateV1Client(FormMain.Instance.UpdateDeviceGridProtectionInfo), Client);
                });

            // The user list is fetched only for protected devices, and its reply replaces
            // Client.DeviceUsers.
            if (Client.ProtectionStatus == EnumProtectionStatus.ProtectionOn)
                SendUserList();
        }

        private void HandleCmdUserListReply(byte[] cmd)
        {
            Log.Info("<-- tcp recv USER_LIST_REPLY from " + Client.RemoteEndPoint + " ID(" + Client.DeviceInfo.DeviceIdBytes + ")");

            int dataLen = cmd.Length - 4 - 2 - 4 - 3;

            // Payload: 33-byte records (32-byte name plus 1 privilege byte) followed by a 4-byte
            // tag. For example, 70 payload bytes hold 2 users with the tag at frame offset 76.
            if ((dataLen - 4) % (32 + 1) != 0)
            {
                Log.Error("USER_LIST_REPLY datalen incorrect");
                return;
            }

            // The old list is cleared only after the length check passes, so a malformed reply
            // keeps the previous users.
            Client.DeviceUsers.Clear();

            int tag = BitConverter.ToInt32(cmd, 10 + dataLen - 4);
            int count = (dataLen - 4) / (32 + 1);
            for (int i = 0; i < count; i++)
            {
                // Each name field is passed through Util.RC4Encrypt keyed with the tag from this
                // same frame before it is read as ASCII.
                byte[] name = Util.RC4Encrypt(cmd, 10 + (32 + 1) * i, 32, tag);
                string sName = Util.BytesToAsciiStr(name);
                EnumPrivilege privilege = (EnumPrivilege)cmd[10 + (32 + 1) * i + 32];
                // Passwords are not part of the list, so each user is created with a null
                // password.
                CUser user = new CUser(sName, null, privilege);
                Client.DeviceUsers.Add(user);
            }
        }
        //...................................................................
        //...................................................................

        public int SendBootConnectOK()
        {
            // An empty array and null both produce a frame with a zero length field, because
            // SendCmd treats null as length 0.
            byte[] data = new byte[0];

            Log.Info("--> tcp send BOOT_CONNECT_OK to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_BOOT_CONNECT_OK, data);
        }
        public int SendConnectOK()
        {
            byte[] data = new byte[0];

            Log.Info("--> tcp send CONNECT_OK to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_CONNECT_OK, data);
        }


        public int SendEnterMain()
        {
            byte[] data = new byte[0];

            Log.Info("--> tcp send ENTER_MAIN to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_ENTER_MAIN, data);
        }

        public int SendReboot()
        {
            byte[] data = new byte[0];

            Log.Info("--> tcp send REBOOT to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_REBOOT, data);
        }

        /// <summary>
        /// Play and stop share SUB_COMMAND and differ only in their single payload byte.
        /// </summary>
        public int SendCommandPlay()
        {
            byte[] data = { 0x03 };

            Log.Info("--> tcp send COMMAND_TO_DSP play to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_SUB_COMMAND, data);
        }


        public int SendCommandStop()
        {
            byte[] data = { 0x04 };

            Log.Info("--> tcp send COMMAND_TO_DSP stop to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_SUB_COMMAND, data);
        }

        public int SendGetDeviceInfo()
        {
            byte[] data = new byte[0];

            Log.Info("--> tcp send GET_DEVICE_INFO to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_GET_DEVICE_INFO, data);
        }

        public int SendGetDesignVersion()
        {
            byte[] data = new byte[0];

            Log.Info("--> tcp send GET_DESIGN_VERSION to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_GET_DESIGN_VERSION, data);
        }

        public int SendGetPortInfo()
        {
            byte[] data = new byte[] { };

            Log.Info("--> tcp send GET_PORT_INFO to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_GET_PORT_INFO, data);
        }

        public int SendSetPortInfo(int baudrate, EnumSerialPortUsage usage)
        {
            Log.Info("--> tcp send SET_PORT_INFO to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // Same 5-byte layout that HandleCmdGetPortInfoReply reads: baud rate in host byte
            // order, then the usage byte.
            byte[] data = new byte[5];
            byte[] br = BitConverter.GetBytes(baudrate);
            Array.Copy(br, 0, data, 0, br.Length);

            data[4] = (byte)usage;

            return SendCmd(CMD_SET_PORT_INFO, data);
        }

        //--------------------------------------------------------
        public int SendDownloadRequest(int len)
        {
            // Set before sending. Only DEVICE_READY or DEVICE_REPORT clears it again.
            Client.IsDownloading = true;
            // The payload is the 4-byte total length of the download.
            byte[] data = BitConverter.GetBytes(len);

            Log.Info("--> tcp send DOWNLOAD_REQUEST(" + len + ") to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_DOWNLOAD_REQUEST, data);
        }

        public int SendDownloadDesign(byte[] data)
        {
            Log.Info("--> tcp send DOWNLOAD_DESIGN(" + data.Length + ") to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_DOWNLOAD_DESIGN, data);
        }

        public int SendDownloadPreset(byte[] data)
        {
            Log.Info("--> tcp send DOWNLOAD_PRESET(" + data.Length + ") to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_DOWNLOAD_PRESET, data);
        }

        //--------------------------------------------------------
        public int SendUpgradeRequest()
        {
            // Like IsDownloading, this flag stays set until DEVICE_READY or DEVICE_REPORT arrives.
            Client.IsUpgrading = true;

            Log.Info("--> tcp send UPGRADE_REQUEST to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_UPGRADE_REQUEST, null);
        }

        public int SendUpgradePart(byte[] data)
        {
            Log.Info("--> tcp send UPGRADE_PART(" + data.Length + ") to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_UPGRADE_PART, data);
        }


        //-----------------------------------------------------
        public int SendUploadRequest()
        {
            Log.Info("--> tcp send CMD_UPLOAD_REQUEST to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // The design and preset frames that follow are accepted through HandleCmdUploadDesign
            // and HandleCmdUploadPreset, which clear this flag when the upload ends or fails.
            IsUploading = true;
            return SendCmd(CMD_UPLOAD_REQUEST, null);
        }

        public int SendUploadLinkAsk(byte[] data)
        {
            return SendCmd(CMD_UPLOAD_LINK_ASK, data);
        }

        //-----------------------------------------------------
        public int SendStatusOpen(EnumModuleType moduleType, int instanceID, EnumAttrType attrType)
        {
            return SendStatusOpenClose(moduleType, instanceID, attrType, true);
        }

        public int SendStatusClose(EnumModuleType moduleType, int instanceID, EnumAttrType attrType)
        {
            return SendStatusOpenClose(moduleType, instanceID, attrType, false);
        }

        private int SendStatusOpenClose(EnumModuleType moduleType, int instanceID, EnumAttrType attrType, bool isOpen)
        {
            // Layout: tag 4 bytes from CTag.Next, module type 1, instance ID 1, attribute type 2.
            byte[] data = new byte[8];// tag,type[1B],ID[1B],attrType[2B]

            byte[] tag = BitConverter.GetBytes(CTag.Next);
            Array.Copy(tag, 0, data, 0, 4);

            data[4] = (byte)moduleType;
            // Only the low 8 bits of the ID are sent, so instance 300 would go out as 44.
            data[5] = (byte)instanceID;
            byte[] aType = BitConverter.GetBytes((Int16)attrType);
            Array.Copy(aType, 0, data, 0 + 6, 2);

            if (isOpen)
            {
                Log.Info("Send CMD_STATUS_OPEN " + attrType);
                return SendCmd(CMD_STATUS_OPEN, data);
            }
            else
            {
                Log.Info("Send CMD_STATUS_CLOSE " + attrType);
                return SendCmd(CMD_STATUS_CLOSE, data);
            }
        }
        //-----------------------------------------------------
        public int SendModule(CModule module)
        {
            // Packing starts at byte 4, leaving bytes 0 to 3 for the tag that is written once
            // packing succeeds.
            int pos = 4;
            // The buffer is passed by ref so PackModule may grow it. The returned length covers
            // only the packed module.
            int module_len = CDesignCompile.PackModule(module.CoreData, ref dataBuf, ref pos, false);
            if (module_len > 0)
            {
                byte[] tag = BitConverter.GetBytes(CTag.Next);
                Array.Copy(tag, 0, dataBuf, 0, 4);

                Log.Info("--> tcp send SEND_MODULE to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

                // Sends the tag plus module_len bytes from the shared buffer. A module that packs
                // to nothing sends no frame and returns 0.
                return SendCmd(CMD_SEND_MODULE, dataBuf, 0, 4 + module_len);
            }
            return 0;
        }
        //-----------------------------------------------------
        public int SendAttr(byte moduleType, byte instanceID, Int16 attrTypeId,
            DT dataType, object val)
        {
            // The value bytes depend on dataType, so the payload size follows the converted
            // length.
            byte[] v = UtilUI.ConvertValue(val, dataType);

            // Layout: tag 4, module type 1, instance 1, attribute length 2, attribute type 2,
            // value. A 4-byte value gives a 14-byte payload.
            byte[] data = new byte[4 + 1 + 1 + 2 + 2 + v.Length];

            byte[] tag = BitConverter.GetBytes(CTag.Next);
            Array.Copy(tag, 0, data, 0, 4);

            data[4] = moduleType;
            data[5] = instanceID;

            // The length counts its own 2 bytes, the 2-byte type and the value: 8 for a 4-byte
            // value. HandleCmdAttrUpdate checks the same field against len - 6.
            Int16 attrInfoLen = (Int16)(v.Length + 4);
            byte[] attrLen = BitConverter.GetBytes(attrInfoLen);
            Array.Copy(attrLen, 0, data, 6, 2);

            byte[] attrType = BitConverter.GetBytes(attrTypeId);
            Array.Copy(attrType, 0, data, 8, 2);
            Array.Copy(v, 0, data, 10, v.Length);

            Log.Info("--> tcp send SEND_ATTR (" + (EnumModuleType)moduleType + ", " + UtilUI.AttrTypeToStr(attrTypeId) + " ) = (" + Util.BytesToHex(v) + ") " + v.Length + " bytes to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // When the setting is on, the raw value is also printed to the debug output with a
            // tick count.
            if (AppSettings.EnableVSPrint)
            {
                string s = Environment.TickCount + " SEND_ATTR (" + (EnumModuleType)moduleType + ", " + UtilUI.AttrTypeToStr(attrTypeId) + " ) = " + val + " (" + Util.BytesToHex(v) + ") ";
                Debug.Print(s);
            }

            return SendCmd(CMD_SEND_ATTR, data);
        }

        public int SendAttrs(byte[] data)
        {
            Log.Info("--> tcp send SEND_ATTRS " + data.Length + " bytes to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_SEND_ATTRS, data);
        }
        //-----------------------------------------------------
        public int AttrRequest(byte moduleType, byte instanceID, Int16 attrTypeId)
        {
            // 8 bytes in the same order as a status open: bytes 0 to 3 are left as allocated, then
            // module type, instance and the 2-byte attribute type.
            byte[] data = new byte[2 + 2 + 2 + 2];// tag, moduleType,instanceID, attrType

            data[4] = moduleType;
            data[5] = instanceID;

            byte[] aType = BitConverter.GetBytes(attrTypeId);
            Array.Copy(aType, 0, data, 6, 2);

            return SendCmd(CMD_ATTR_REQUEST, data);
        }

        //-----------------------------------------------------
        public int SendRecallPreset(Int16 nPresetID)
        {
            // The preset ID is sent as its 2 bytes in host byte order, which is how the preset
            // replies read it back.
            byte[] data = BitConverter.GetBytes(nPresetID);

            Log.Info("--> tcp send RECALL_PRESET to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_RECALL_PRESET, data);
        }

        public int SendDeletePreset(Int16 nPresetID)
        {
            byte[] data = BitConverter.GetBytes(nPresetID);

            Log.Info("--> tcp send DELETE_PRESET to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_DELETE_PRESET, data);
        }

        public int SendAddPreset(byte[] presetInfo)
        {
            Log.Info("--> tcp send ADD_PRESET to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_ADD_PRESET, presetInfo);
        }

        public int SendSavePreset(byte[] presetInfo)
        {
            Log.Info("--> tcp send SAVE_PRESET to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
            return SendCmd(CMD_SAVE_PRESET, presetInfo);
        }
        //-----------------------------------------------------
        public int SendSetName(string name, string desc)
        {
            Log.Info("--> tcp send SET_DEVICE_NAME_DESC to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // Fixed 320-byte layout: the name field at 0 up to 120 bytes and the description at
            // 120 up to 200. A name longer than 120 UTF-8 bytes runs into the description field,
            // and more than 320 bytes makes Array.Copy throw.
            byte[] data = new byte[320];
            byte[] bname = Encoding.UTF8.GetBytes(name);
            byte[] bdesc = Encoding.UTF8.GetBytes(desc);
            Array.Copy(bname, 0, data, 0, bname.Length);
            Array.Copy(bdesc, 0, data, 120, bdesc.Length);

            return SendCmd(CMD_SET_DEVICE_NAME_DESC, data);
        }

        public int SendSetInternalIP(byte[] ip, byte[] mask, byte[] gateway)
        {
            Log.Info("--> tcp send SET_INTERNAL_IP to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // IP, mask and gateway, 4 bytes each, at 0, 4 and 8. Each array must hold at least 4
            // bytes.
            byte[] data = new byte[12];
            Array.Copy(ip, 0, data, 0, 4);
            Array.Copy(mask, 0, data, 4, 4);
            Array.Copy(gateway, 0, data, 8, 4);

            return SendCmd(CMD_SET_INTERNAL_IP, data);
        }
        public int SendSetIP(byte[] ip, byte[] mask, byte[] gateway, bool isAuto)
        {
            Log.Info("--> tcp send SET_IP to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            byte[] data = new byte[13];
            Array.Copy(ip, 0, data, 0, 4);
            Array.Copy(mask, 0, data, 4, 4);
            Array.Copy(gateway, 0, data, 8, 4);
            // The 13th byte is the automatic-IP flag, read back by HandleCmdGetIPIsAutoReply.
            data[12] = isAuto ? (byte)1 : (byte)0;

            return SendCmd(CMD_SET_IP, data);
        }
        public int SendSetFactoryInfo(string sn, byte[] mac, string deviceID)
        {
            Log.Info("--> tcp send SET_FACTORY_INFO to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // 50 bytes: a marker byte at 0 (bytes 1 to 3 stay zero), SN at 4 (20 bytes), MAC at 24
            // (6 bytes) and device ID at 30 (20 bytes). Longer inputs overlap the next field or
            // overflow the array.
            byte[] data = new byte[50];
            byte[] bsn = Encoding.UTF8.GetBytes(sn);
            byte[] bdeviceID = Encoding.UTF8.GetBytes(deviceID);

            data[0] = 0x01;
            Array.Copy(bsn, 0, data, 0 + 4, bsn.Length); // bsn长度固定为20
            Array.Copy(mac, 0, data, 4 + 20, mac.Length); // mac长度为6
            Array.Copy(bdeviceID, 0, data, 4 + 20 + 6, bdeviceID.Length); // bdevieceID长度固定为20

            return SendCmd(CMD_SET_FACTORY_INFO, data);
        }

        public int SendGetIPIsAuto()
        {
            Log.Info("--> tcp send GET_IP_ISAUTO to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // A null payload gives a frame with no data field.
            return SendCmd(CMD_GET_IP_ISAUTO, null);
        }
        public int SendProtectStatus()
        {
            Log.Info("--> tcp send PROTECT_STATUS to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_PROTECT_STATUS, null);
        }

        public int SendSetProtect(bool enable, string password)
        {
            // Layout: enable flag 1 byte, password field 32 bytes, tag 4 bytes at offset 33.
            byte[] data = new byte[1 + 32 + 4];

            data[0] = (byte)(enable ? 1 : 0);

            // The tag of the last TICK is both the key for the password field and the value sent
            // at the end of the payload.
            int tag = Client.LastTickTag;

            // With no password, the field stays zero-filled and only the flag and tag carry
            // meaning.
            if (!String.IsNullOrEmpty(password))
            {
                byte[] encrypt = Util.RC4Encrypt(password, tag);
                Array.Copy(encrypt, 0, data, 1, encrypt.Length);
            }

            byte[] tagBytes = BitConverter.GetBytes(tag);
            Array.Copy(tagBytes, 0, data, 1 + 32, tagBytes.Length);

            Log.Info("--> tcp send SET_PROTECT to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_SET_PROTECT, data);
        }

        public int SendAddUser(string userName, string password, byte privilege, string adminPwd)
        {
            // 101 bytes: name at 0, password at 32, privilege at 64, admin password at 65 and tag
            // at 97. Each RC4Encrypt result must fit its 32-byte field, or Array.Copy overruns
            // into the next field or throws.
            byte[] data = new byte[32 + 32 + 1 + 32 + 4];

            int tag = Client.LastTickTag;

            byte[] encrypt = Util.RC4Encrypt(userName, tag);
            Array.Copy(encrypt, 0, data, 0, encrypt.Length);

            encrypt = Util.RC4Encrypt(password, tag);
            Array.Copy(encrypt, 0, data, 32, encrypt.Length);

            data[32 + 32] = privilege;

            encrypt = Util.RC4Encrypt(adminPwd, tag);
            Array.Copy(encrypt, 0, data, 32 + 32 + 1, encrypt.Length);

            byte[] tagBytes = BitConverter.GetBytes(tag);
            Array.Copy(tagBytes, 0, data, 32 + 32 + 1 + 32, tagBytes.Length);

            Log.Info("--> tcp send ADD_USER to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_ADD_USER, data);
        }

        public int SendDelUser(string userName, string adminPwd)
        {
            // 68 bytes: name at 0, admin password at 32 and tag at 64, all keyed with the last
            // TICK tag.
            byte[] data = new byte[32 + 32 + 4];

            int tag = Client.LastTickTag;

            byte[] encrypt = Util.RC4Encrypt(userName, tag);
            Array.Copy(encrypt, 0, data, 0, encrypt.Length);

            encrypt = Util.RC4Encrypt(adminPwd, tag);
            Array.Copy(encrypt, 0, data, 32, encrypt.Length);

            byte[] tagBytes = BitConverter.GetBytes(tag);
            Array.Copy(tagBytes, 0, data, 32 + 32, tagBytes.Length);


            Log.Info("--> tcp send DEL_USER to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_DEL_USER, data);
        }

        public int SendChangePwd(string userName, string password, string passwordNew)
        {
            // 100 bytes: name at 0, current password at 32, new password at 64 and tag at 96.
            byte[] data = new byte[32 + 64 + 4];

            int tag = Client.LastTickTag;

            byte[] encrypt = Util.RC4Encrypt(userName, tag);
            Array.Copy(encrypt, 0, data, 0, encrypt.Length);

            encrypt = Util.RC4Encrypt(password, tag);
            Array.Copy(encrypt, 0, data, 32, encrypt.Length);

            encrypt = Util.RC4Encrypt(passwordNew, tag);
            Array.Copy(encrypt, 0, data, 32 + 32, encrypt.Length);

            byte[] tagBytes = BitConverter.GetBytes(tag);
            Array.Copy(tagBytes, 0, data, 32 + 32 + 32, tagBytes.Length);


            Log.Info("--> tcp send CHANGE_PWD to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_CHANGE_PWD, data);
        }

        public int SendResetPwd(string userName, string password, string adminPwd)
        {
            // 100 bytes: name at 0, new password at 32, admin password at 64 and tag at 96.
            byte[] data = new byte[32 + 32 + 32 + 4];

            int tag = Client.LastTickTag;

            byte[] encrypt = Util.RC4Encrypt(userName, tag);
            Array.Copy(encrypt, 0, data, 0, encrypt.Length);

            encrypt = Util.RC4Encrypt(password, tag);
            Array.Copy(encrypt, 0, data, 32, encrypt.Length);

            encrypt = Util.RC4Encrypt(adminPwd, tag);
            Array.Copy(encrypt, 0, data, 32 + 32, encrypt.Length);

            byte[] tagBytes = BitConverter.GetBytes(tag);
            Array.Copy(tagBytes, 0, data, 32 + 32 + 32, tagBytes.Length);


            Log.Info("--> tcp send RESET_PWD to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_RESET_PWD, data);
        }

        public int SendResetAdminPwd(string password, string superPwd)
        {
            // 68 bytes: new admin password at 0, the second password at 32 and tag at 64.
            byte[] data = new byte[32 + 32 + 4];

            int tag = Client.LastTickTag;

            byte[] encrypt = Util.RC4Encrypt(password, tag);
            Array.Copy(encrypt, 0, data, 0, encrypt.Length);

            encrypt = Util.RC4Encrypt(superPwd, tag);
            Array.Copy(encrypt, 0, data, 32, encrypt.Length);

            byte[] tagBytes = BitConverter.GetBytes(tag);
            Array.Copy(tagBytes, 0, data, 32 + 32, tagBytes.Length);


            Log.Info("--> tcp send RESET_ADMIN_PWD to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_RESET_ADMIN_PWD, data);
        }

        public int SendValidateUser(string userName, string password)
        {
            // 68 bytes: name at 0, password at 32 and tag at 64. The outcome comes back through
            // SetProgressCallback as ValidateUser.
            byte[] data = new byte[32 + 32 + 4];

            int tag = Client.LastTickTag;

            byte[] encrypt = Util.RC4Encrypt(userName, tag);
            Array.Copy(encrypt, 0, data, 0, encrypt.Length);

            encrypt = Util.RC4Encrypt(password, tag);
            Array.Copy(encrypt, 0, data, 32, encrypt.Length);

            byte[] tagBytes = BitConverter.GetBytes(tag);
            Array.Copy(tagBytes, 0, data, 32 + 32, tagBytes.Length);

            Log.Info("--> tcp send VALIDATE_USER to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_VALIDATE_USER, data);
        }

        public int SendUserList()
        {
            Log.Info("--> tcp send USER_LIST to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // The reply is decoded by HandleCmdUserListReply using the tag carried in that reply.
            return SendCmd(CMD_USER_LIST, null);
        }

        public int SendChangePrivilege(string userName, byte privilege, string adminPwd)
        {
            // 69 bytes: name at 0, privilege byte at 32, admin password at 33 and tag at 65.
            byte[] data = new byte[32 + 1 + 32 + 4];

            int tag = Client.LastTickTag;

            byte[] encrypt = Util.RC4Encrypt(userName, tag);
            Array.Copy(encrypt, 0, data, 0, encrypt.Length);

            data[32] = privilege;

            encrypt = Util.RC4Encrypt(adminPwd, tag);
            Array.Copy(encrypt, 0, data, 32 + 1, encrypt.Length);

            byte[] tagBytes = BitConverter.GetBytes(tag);
            Array.Copy(tagBytes, 0, data, 32 + 1 + 32, tagBytes.Length);

            Log.Info("--> tcp send CHANGE_PRIVILEGE to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_CHANGE_PRIVILEGE, data);
        }

        public int SendRestoreFactoryDefaults(string superPwd)
        {
            // 36 bytes: a 32-byte password field, left zero when no password is given, and the tag
            // at 32.
            byte[] data = new byte[32 + 4];

            int tag = Client.LastTickTag;

            if (!String.IsNullOrEmpty(superPwd))
            {
                byte[] encrypt = Util.RC4Encrypt(superPwd, tag);
                Array.Copy(encrypt, 0, data, 0, encrypt.Length);
            }

            byte[] tagBytes = BitConverter.GetBytes(tag);
            Array.Copy(tagBytes, 0, data, 32, tagBytes.Length);

            Log.Info("--> tcp send RESTORE_FACTORY_DEFAULTS to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CMD_RESTORE_FACTORY_DEFAULTS, data);
        }

        // PC --> Device
        public int SendDspFpgaTest()
        {
            Log.Info("--> tcp send DSP_FPGA_TEST to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            byte[] data = new byte[0];

            // Sent with no data field.
            return SendCmd(CMD_DSP_FPGA_TEST, null);
        }

        public int SendLedTest(byte ledNo, byte colorNo)
        {
            Log.Info("--> tcp send Panel_LED_TEST to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // Two payload bytes: LED number, then color number.
            byte[] data = new byte[2] { ledNo, colorNo };

            return SendCmd(CMD_Panel_LED_TEST, data);
        }

        public int SendRs232Test()
        {
            Log.Info("--> tcp send RS232_TEST to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // One payload byte, left at zero.
            byte[] data = new byte[1];

            return SendCmd(CMD_RS232_TEST, data);
        }

        public int SendGpioInputTest()
        {
            Log.Info("--> tcp send GPIO_INPUT_TEST to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            byte[] data = new byte[1];

            return SendCmd(CMD_GPIO_INPUT_TEST, data);
        }

        public int SendGpioOutputTest(byte gpioIndex, byte highOrLow)
        {
            Log.Info("--> tcp send GPIO_OUTPUT_TEST to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            // Two payload bytes: GPIO index, then the level byte.
            byte[] data = new byte[2] { gpioIndex, highOrLow };

            return SendCmd(CMD_GPIO_OUTPUT_TEST, data);
        }

        public int SendUsbAudioTest()
        {
            Log.Info("--> tcp send USB_AUDIO_TEST to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            byte[] data = new byte[0];

            return SendCmd(CMD_USB_AUDIO_TEST, null);
        }




        /// <summary>
        /// 通用SendCmd函数. cmd: [DM8(ascii)+cmdType[2]+DataLen[4]+Data[]+Checksum+]
        /// </summary>
        /// <param name="instruction">指令码</param>
        /// <param name="data">数据域</param>
        /// <returns></returns>
        public int SendCmd(byte[] instruction, byte[] data)
        {
            // Codes must be exactly two bytes. Anything else sends nothing and returns 0.
            if (instruction.Length != 2)
                return 0;

            int len = 0;
            // Null data becomes a zero-length frame.
            if (data != null)
                len = data.Length;

            return SendCmd(instruction[0], instruction[1], data, 0, len);
        }

        public int SendCmd(byte[] instruction, byte[] data, int offset, int dataLen)
        {
            if (instruction.Length != 2)
                return 0;

            return SendCmd(instruction[0], instruction[1], data, offset, dataLen);
        }

        public int SendCmd(byte instruction1, byte instruction2, byte[] data, int offset, int dataLen)
        {
            // Invalid arguments return 0 without sending: a negative offset or length, null data
            // with a nonzero length or offset, or a range past the end of data.
            if ((offset < 0) || (dataLen < 0))
                return 0;

            if (data == null)
                if ((dataLen != 0) || (offset != 0))
                    return 0;

            if (data != null && dataLen > 0)
                if (offset >= data.Length || offset + dataLen > data.Length)
                    return 0;

            // For example, a 1-byte payload gives a 14-byte frame: head 0 to 3, code 4 to 5,
            // length 6 to 9, data at 10, checksum 11 to 12, END at 13.
            byte[] cmd = new byte[dataLen + 13];

            Array.Copy(CMD_HEAD, 0, cmd, 0, CMD_HEAD.Length);

            //instruction
            cmd[4] = instruction1;
            cmd[5] = instruction2;

            //data_length
            byte[] len = BitConverter.GetBytes(dataLen);
            // The length field holds only the data size, not the frame size, which is what
            // ParseCmds expects on the other side.
            Array.Copy(len, 0, cmd, 6, 4);

            //-----the data field begin----------
            if (dataLen > 0)
                Array.Copy(data, offset, cmd, 10, dataLen);
            //---the data field end--------

            byte[] chksum = CRC.CalcChecksum(cmd, 0, dataLen + 10);
            // The checksum covers the head, code, length and data, that is bytes 0 to dataLen + 9,
            // and is stored in the two bytes just before END.
            cmd[dataLen + 10] = chksum[0];
            cmd[dataLen + 11] = chksum[1];
            cmd[dataLen + 12] = CMD_END;

            // Returns whatever the TCP processor reports for the send.
            return Client.TcpProcessor.SendData(cmd);
        }


        private void HandleStatusUpdate(int instanceID, int attrType, byte[] cmd, int offset, int len)
        {
            // Records for modules that are not in the loaded design, or when no design is loaded,
            // are dropped.
            if (Client.DesignView == null)
                return;

            CModule module = Client.DesignView.FindModuleById(instanceID);
            if (module == null)
                return;


            // The module's type picks the parser. Each parser then acts only on the attribute type
            // it knows, so unmatched types are ignored.
            if (module.ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel)
                StatusUpdateDMInput(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.DM_AEC)
                StatusUpdateDMAec(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.USB_Input)
                StatusUpdateUSBInput(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.USB_Output)
                StatusUpdateUSBOutput(module, attrType, cmd, offset, len);

            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner)
                StatusUpdateRoomCombiner(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
                StatusUpdateAutoMixerGainSharing(module, attrType, cmd, offset, len);

            else if (module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
                StatusUpdateFeedback(module, attrType, cmd, offset, len);

            else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_Leveler)
                StatusUpdateLeveler(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_CompLimiter)
                StatusUpdateCompLimiter(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_Noise_Gate)
                StatusUpdateNoiseGate(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC)
                StatusUpdateANC(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC)
                StatusUpdateAGC(module, attrType, cmd, offset, len);

            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec
                || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged
                || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp
                || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged)
                StatusUpdateLevel(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Mute
                || module.ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged)
                StatusUpdateMute(module, attrType, cmd, offset, len);

            else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present)
                StatusUpdateSigPresent(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_Logic)
                StatusUpdateMeterLogic(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_Peak)
                StatusUpdatePeak(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_RMS)
                StatusUpdateRMS(module, attrType, cmd, offset, len);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection)
                StatusUpdateSourceSelection(module, attrType, cmd, offset, len);
        }


        private void StatusUpdateDMInput(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.GALRELOR_Peak_Status:
                    {
                        // Exactly 10 peaks of 4 bytes each. Any other size is ignored.
                        if (len != 10 * 4)
                            return;
                        DataDmInput data = (DataDmInput)module.CoreData;

                        float[] ldB = new float[10];

                        // check received value
                        for (int i = 0; i < 10; i++)
                        {
                            // The bool result of CheckNaN is not checked here, so every value
                            // CheckNaN produces is copied into data.Peak.
                            Util.CheckNaN(cmd, offset + i * 4, "GALRELOR Input Peak[" + i + "] status", out ldB[i]);
                        }

                        for (int i = 0; i < 10; i++)
                        {
                            data.Peak[i] = ldB[i];
                        }

                        FormDmInput frm = (FormDmInput)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }


        private void StatusUpdateDMAec(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            // Accepts the 8 consecutive attribute types starting at AEC_Status_1.
            if (attrType >= (int)EnumAttrType.AEC_Status_1 && attrType < (int)EnumAttrType.AEC_Status_1 + 8)
            {
                // Records are 25 bytes (channel index plus 6 floats), with at most 8 per update.
                // For example, 50 bytes hold 2 channels.
                if (len % (1 + 4 * 6) != 0 || (len > 8 * (1 + 4 * 6)))
                    return;
                // AEC values go to the open advanced AEC forms rather than to the module data.
                // With none open the update is dropped.
                Dictionary<int, FormAecAdv> dict = Client.DesignView.GetFormAecAdvArray();
                if (dict.Count <= 0)
                    return;
                int total = len / (1 + 4 * 6);
                for (int i = 0; i < total; i++)
                {
                    int pos = offset + i * (1 + 4 * 6);
                    int channelIdx = (int)cmd[pos];

                    float ref_, mic, out_, erl, erle, ter;
                    Util.CheckNaN(cmd, pos + 1, "AEC Ref[" + channelIdx + "] status", out ref_);
                    Util.CheckNaN(cmd, pos + 1 + 4, "AEC Mic[" + channelIdx + "] status", out mic);
                    Util.CheckNaN(cmd, pos + 1 + 4 * 2, "AEC Out[" + channelIdx + "] status", out out_);
                    Util.CheckNaN(cmd, pos + 1 + 4 * 3, "AEC ERL[" + channelIdx + "] status", out erl);
                    Util.CheckNaN(cmd, pos + 1 + 4 * 4, "AEC ERLE[" + channelIdx + "] status", out erle);
                    Util.CheckNaN(cmd, pos + 1 + 4 * 5, "AEC TER[" + channelIdx + "] status", out ter);

                    // Forms are keyed by channel + 1, so channel byte 0 updates the form under key
                    // 1.
                    if (dict.ContainsKey(channelIdx + 1))
                    {
                        FormAecAdv frm = dict[channelIdx + 1];
                        if (frm != null && !frm.IsDisposed)
                        {
                            DataDmAec data = frm.DataAec;
                            // Ref, mic and out are stored as 27 plus their DB10 value. ERL, ERLE
                            // and TER are stored as plain DB10.
                            data.Ref[frm.I] = 27 + Util.DB10(ref_);
                            data.Mic[frm.I] = 27 + Util.DB10(mic);
                            data.Out[frm.I] = 27 + Util.DB10(out_);
                            data.ERL[frm.I] = Util.DB10(erl);
                            data.ERLE[frm.I] = Util.DB10(erle);
                            data.TER[frm.I] = Util.DB10(ter);

                            frm.UpdateStatus();
                        }
                    }
                }
            }
        }
        private void StatusUpdateUSBInput(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.USB_Input_Status:
                    {
                        // Two 4-byte peaks, then the connected and streaming bytes: 10 bytes.
                        if (len != 2 * 4 + 2)
                            return;

                        DataUSBInput data = (DataUSBInput)module.CoreData;

                        float[] ldB = new float[2];

                        // check received value
                        for (int i = 0; i < 2; i++)
                        {
                            Util.CheckNaN(cmd, offset + i * 4, "USB Peak[" + i + "] status", out ldB[i]);
                        }

                        for (int i = 0; i < 2; i++)
                        {
                            data.Peak[i] = ldB[i];
                        }

                        data.Connected = cmd[offset + 2 * 4] != 0;
                        data.Streaming = cmd[offset + 2 * 4 + 1] != 0;

                        FormUSBInput frm = (FormUSBInput)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }
        private void StatusUpdateUSBOutput(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.USB_Output_Status:
                    {
                        // Just the connected and streaming bytes.
                        if (len != 2)
                            return;

                        DataUSBOutput data = (DataUSBOutput)module.CoreData;

                        data.Connected = cmd[offset] != 0;
                        data.Streaming = cmd[offset + 1] != 0;

                        FormUSBOutput frm = (FormUSBOutput)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }

        private void StatusUpdateAutoMixerGainSharing(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            // Every attribute type from GSAutoM_Status upward is treated as this status.
            if (attrType >= (int)EnumAttrType.GSAutoM_Status)
            {
                // The record must be whole floats and at most 128 bytes. data.N values are read
                // from it.
                if (len % sizeof(float) != 0 || len > 128)
                    return;
                DataAutoGainSharing data = (DataAutoGainSharing)module.CoreData;
                int fader_count = data.N;
                float[] v = new float[fader_count];
                // All values are validated before any is written, so one bad float leaves the
                // previous status untouched.
                for (int i = 0; i < fader_count; i++)
                {
                    if (!Util.CheckNaN(cmd, offset + sizeof(float) * i, "GS AutoMixer[" + i + "] status", out v[i]))
                    {
                        Log.Error("Error GS AutoMixer status, discard!");
                        return;
                    }
                }
                for (int i = 0; i < fader_count; i++)
                {
                    float db = Util.DB20(v[i]);
                    Log.Debug("GS AutoMixer status(" + i + "): " + db);
                    data.Status[i] = db;
                }
                FormAutoMixerGainSharing frm = (FormAutoMixerGainSharing)module.ControlDlg;
                if (frm != null && !frm.IsDisposed)
                {
                    if (frm.FormMeter != null)
                        frm.FormMeter.UpdateStatus();
                }
            }
        }

        private void StatusUpdateRoomCombiner(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.RC_Status:
                    {
                        DataRoomCombiner data = (DataRoomCombiner)module.CoreData;
                        int room_count = data.RoomCount;
                        // Expected size: mute masks 4 + 4, eight per-room fields of 4 bytes each,
                        // and one wall word, or two when there are more than 32 walls. For
                        // example, 4 rooms and 10 walls give 8 + 128 + 4 = 140 bytes.
                        int FULL_LEN = 4 + 4 + sizeof(float) * room_count * 8 + 4 * (data.WallCount <= 32 ? 1 : 2);
                        string status = "";

                        // Any other size is ignored without a log entry.
                        if (len == FULL_LEN)
                        {
                            float v;
                            decimal[] levelOut = new decimal[room_count];
                            for (int i = 0; i < room_count; i++)
                            {
                                if (!Util.CheckNaN(cmd, offset + sizeof(float) * i, "RoomCombiner status LevelOut[" + i + "]  ", out v))
                                {
                                    Log.Error("Error RoomCombiner status, discard!");
                                    return;
                                }
                                // Room output and source levels are converted with DB20. The max
                                // and min limits further down are stored as raw floats.
                                levelOut[i] = (decimal)Util.DB20(v);
                                status += "\r\nLevelOut" + (i + 1) + " = " + Util.BytesToHex(cmd, offset + sizeof(float) * i, sizeof(float)) + " = " + v + " = DB " + levelOut[i];
                            }

                            offset += sizeof(float) * room_count;
                            decimal[] levelSource = new decimal[room_count];
                            for (int i = 0; i < room_count; i++)
                            {
                                if (!Util.CheckNaN(cmd, offset + sizeof(float) * i, "RoomCombiner status LevelSource[" + i + "]  ", out v))
                                {
                                    Log.Error("Error RoomCombiner status, discard!");
                                    return;
                                }
                                levelSource[i] = (decimal)Util.DB20(v);
                                status += "\r\nLevelSource" + (i + 1) + " = " + Util.BytesToHex(cmd, offset + sizeof(float) * i, sizeof(float)) + " = " + v + " = DB " + levelSource[i];
                            }

                            offset += sizeof(float) * room_count;
                            bool[] muteOut = new bool[room_count];
                            // Bit i of the mask belongs to room i + 1. For example, a mask of 5
                            // mutes rooms 1 and 3.
                            int mute_out = BitConverter.ToInt32(cmd, offset);
                            for (int i = 0; i < data.RoomCount; i++)
                            {
                                muteOut[i] = ((mute_out >> i) & 1) > 0;
                            }
                            status += "\r\nMuteOut = " + Util.BytesToHex(cmd, offset, 4);

                            offset += 4;

                            bool[] muteSource = new bool[room_count];
                            int mute_source = BitConverter.ToInt32(cmd, offset);
                            for (int i = 0; i < data.RoomCount; i++)
                            {
                                muteSource[i] = ((mute_source >> i) & 1) > 0;
                            }
                            status += "\r\nMuteSource = " + Util.BytesToHex(cmd, offset, 4);

                            offset += 4;

                            int[] source = new int[room_count];
                            for (int i = 0; i < room_count; i++)
                            {
                                source[i] = BitConverter.ToInt32(cmd, offset + 4 * i);
                                status += "\r\nSource" + (i + 1) + " = " + Util.BytesToHex(cmd, offset + 4 * i, 4);
                            }

                            offset += 4 * room_count;
                            int[] roomGroup = new int[room_count];
                            for (int i = 0; i < room_count; i++)
                            {
                                roomGroup[i] = BitConverter.ToInt32(cmd, offset + 4 * i);
                                status += "\r\nRoomGroup" + (i + 1) + " = " + Util.BytesToHex(cmd, offset + 4 * i, 4);
                            }

                            offset += 4 * room_count;
                            // The first wall word is always present. The second is read only when
                            // WallCount is above 32, matching FULL_LEN.
                            int wallState1 = BitConverter.ToInt32(cmd, offset);
                            status += "\r\nWallState1 = " + Util.BytesToHex(cmd, offset, 4);

                            offset += 4;
                            if (data.WallCount > 32)
                            {
                                int wallState2 = BitConverter.ToInt32(cmd, offset);
                                status += "\r\nWallState2 = " + Util.BytesToHex(cmd, offset, 4);
                                offset += 4;

                                data.WallState2 = wallState2;
                            }

                            decimal[] levelOutMax = new decimal[room_count];
                            for (int i = 0; i < room_count; i++)
                            {
                                if (!Util.CheckNaN(cmd, offset + sizeof(float) * i, "RoomCombiner status LevelOutMax[" + i + "]  ", out v))
                                {
                                    Log.Error("Error RoomCombiner status, discard!");
                                    return;
                                }
                                levelOutMax[i] = (decimal)v;
                                status += "\r\nLevelOutMax" + (i + 1) + " = " + Util.BytesToHex(cmd, offset + sizeof(float) * i, sizeof(float)) + " = " + v;
                            }

                            offset += sizeof(float) * room_count;
                            decimal[] levelOutMin = new decimal[room_count];
                            for (int i = 0; i < room_count; i++)
                            {
                                if (!Util.CheckNaN(cmd, offset + sizeof(float) * i, "RoomCombiner status LevelOutMin[" + i + "]  ", out v))
                                {
                                    Log.Error("Error RoomCombiner status, discard!");
                                    return;
                                }
                                levelOutMin[i] = (decimal)v;
                                status += "\r\nLevelOutMin" + (i + 1) + " = " + Util.BytesToHex(cmd, offset + sizeof(float) * i, sizeof(float)) + " = " + v;
                            }

                            offset += sizeof(float) * room_count;
                            decimal[] levelSourceMax = new decimal[room_count];
                            for (int i = 0; i < room_count; i++)
                            {
                                if (!Util.CheckNaN(cmd, offset + sizeof(float) * i, "RoomCombiner status LevelSourceMax[" + i + "]  ", out v))
                                {
                                    Log.Error("Error RoomCombiner status, discard!");
                                    return;
                                }
                                levelSourceMax[i] = (decimal)v;
                                status += "\r\nLevelSourceMax" + (i + 1) + " = " + Util.BytesToHex(cmd, offset + sizeof(float) * i, sizeof(float)) + " = " + v;
                            }

                            offset += sizeof(float) * room_count;
                            decimal[] levelSourceMin = new decimal[room_count];
                            for (int i = 0; i < room_count; i++)
                            {
                                if (!Util.CheckNaN(cmd, offset + sizeof(float) * i, "RoomCombiner status LevelSourceMin[" + i + "]  ", out v))
                                {
                                    Log.Error("Error RoomCombiner status, discard!");
                                    return;
                                }
                                levelSourceMin[i] = (decimal)v;
                                status += "\r\nLevelSourceMin" + (i + 1) + " = " + Util.BytesToHex(cmd, offset + sizeof(float) * i, sizeof(float)) + " = " + v;
                            }

                            offset += sizeof(float) * room_count;

                            Log.Debug(status);

                            // Save to data
                            data.LevelOut = levelOut;
                            data.LevelSource = levelSource;
                            data.MuteOut = muteOut;
                            data.MuteSource = muteSource;
                            data.Source = source;
                            data.RoomGroup = roomGroup;
                            data.WallState1 = wallState1;
                            data.LevelOutMax = levelOutMax;
                            data.LevelOutMin = levelOutMin;
                            data.LevelSourceMax = levelSourceMax;
                            data.LevelSourceMin = levelSourceMin;

                            FormRoomCombiner frm = (FormRoomCombiner)module.ControlDlg;
                            if (frm != null && !frm.IsDisposed)
                            {
                                // Open dialogs are refreshed on their own UI threads through
                                // Invoke. Without a dialog, the cell data is updated directly.
                                frm.Invoke(new System.Windows.Forms.MethodInvoker(frm.UpdateUIFromCoreData));
                                foreach (FormRoomCombinerEditRoom editFrm in frm.EditRooms)
                                    editFrm.Invoke(new System.Windows.Forms.MethodInvoker(editFrm.UpdateUIFromCoreData));
                            }
                            else
                            {
                                data.UpdateCellsDataDirectly();
                            }
                            // BackupData runs after every accepted update, before the property
                            // change is raised.
                            data.BackupData();

                            module.RaiseModulePropertyChanged();
                        }
                    }
                    break;
            }
        }

        private void StatusUpdateFeedback(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.Feedback_Status:
                    {
                        // Each record is 14 bytes: band index (int16), then frequency, gain and Q
                        // as floats.
                        if (len % (2 + 4 + 4 + 4) != 0)
                            return;
                        int count = (len) / 14;
                        DataFeedback data = (DataFeedback)module.CoreData;
                        int[] indexArr = new int[count];
                        float[] freqArr = new float[count];
                        float[] gainArr = new float[count];
                        float[] QArr = new float[count];
                        for (int i = 0; i < count; i++)
                        {
                            indexArr[i] = (int)BitConverter.ToInt16(cmd, offset + 14 * i);
                            if (!Util.CheckNaN(cmd, offset + 14 * i + 2, "Feedback[" + i + "] status", out freqArr[i])
                                || !Util.CheckNaN(cmd, offset + 14 * i + 2 + 4, "Feedback[" + i + "] status", out gainArr[i])
                                || !Util.CheckNaN(cmd, offset + 14 * i + 2 + 4 + 4, "Feedback[" + i + "] status", out QArr[i]))
                            {
                                Log.Error("Error Feedback status, discard!");
                                return;
                            }
                        }

                        // check
                        bool chk = true;
                        for (int i = 0; i < count; i++)
                        {
                            int idx = indexArr[i];
                            // A single out-of-range record drops the whole update. Accepted values
                            // are index 0 to N, frequency 16 to 24000 Hz, gain -30 to 0 dB and Q
                            // of at least 0.
                            if (idx < 0 || idx > data.N
                                || freqArr[i] < 16 || freqArr[i] > 24000 || gainArr[i] < -30 || gainArr[i] > 0 || QArr[i] < 0 || gainArr[i] > 4)
                            {
                                chk = false;
                                break;
                            }
                        }
                        if (!chk)
                            return;

                        for (int i = 0; i < data.N; i++)
                        {
                            // Bands that are fixed, or all bands when Fix_All is set, keep their
                            // values.
                            if (!data.Fix_All && !data.Fix_Band[i])
                            {
                                // A free band named in the report takes its values. A free band
                                // not named is reset to 1000 Hz, 0 dB and 0.5. With N = 4 and
                                // records for bands 0 and 2, bands 1 and 3 are reset.
                                int idx = Array.IndexOf(indexArr, i);
                                if (idx >= 0)
                                {
                                    data.Center_Frequence_HZ.SetValueWithoutEvent(i, (decimal)freqArr[idx]);
                                    data.Filter_Gain_dB.SetValueWithoutEvent(i, (decimal)gainArr[idx]);
                                    data.Bandwidth_octaves.SetValueWithoutEvent(i, (decimal)QArr[idx]);
                                }
                                else
                                {
                                    data.Center_Frequence_HZ.SetValueWithoutEvent(i, 1000);
                                    data.Filter_Gain_dB.SetValueWithoutEvent(i, 0);
                                    data.Bandwidth_octaves.SetValueWithoutEvent(i, 0.5M);
                                }
                            }
                        }

                        FormFeedback frm = (FormFeedback)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }

        private void StatusUpdateLeveler(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.Leveler_Status:
                    {
                        // Exactly one 4-byte float, converted with DB20.
                        if (len != 4)
                            return;
                        DataLeveler data = (DataLeveler)module.CoreData;
                        float status;
                        if (!Util.CheckNaN(cmd, offset, "Leveler status", out status))
                        {
                            Log.Error("Error Leveler status, discard!");
                            return;
                        }
                        data.Status = Util.DB20(status);
                        FormLeveler frm = (FormLeveler)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }
        private void StatusUpdateCompLimiter(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.CompLimiter_Status:
                    {
                        // Exactly one 4-byte float, converted with DB20. A NaN check failure
                        // discards it.
                        if (len != 4)
                            return;
                        DataComplimiter data = (DataComplimiter)module.CoreData;
                        float status;
                        if (!Util.CheckNaN(cmd, offset, "Complimiter Status", out status))
                        {
                            Log.Error("Error Complimiter Status, discard!");
                            return;
                        }
                        data.Status = Util.DB20(status);
                        FormCompLimiter frm = (FormCompLimiter)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }

        private void StatusUpdateNoiseGate(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.NoiseGate_Status:
                    {
                        // Exactly one 4-byte float, converted with DB20.
                        if (len != 4)
                            return;
                        DataNoiseGate data = (DataNoiseGate)module.CoreData;
                        float status;
                        if (!Util.CheckNaN(cmd, offset, "NoiseGate Status", out status))
                        {
                            Log.Error("Error NoiseGate Status, discard!");
                            return;
                        }
                        data.Status = Util.DB20(status);

                        FormNoiseGate frm = (FormNoiseGate)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }

        private void StatusUpdateANC(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.ANC_Status:
                    {
                        // Three floats: program and ambient levels become 27 plus DB10, and the
                        // gain becomes DB20.
                        if (len != 4 * 3)
                            return;
                        DataAnc data = (DataAnc)module.CoreData;
                        float v1 = 1e-12f;
                        float v2 = 1e-12f;
                        float v3 = 1e-12f;
                        Util.CheckNaN(cmd, offset, "ANC Program status", out v1);
                        Util.CheckNaN(cmd, offset + 4, "ANC Amb status", out v2);
                        Util.CheckNaN(cmd, offset + 8, "ANC Gain status", out v3);
                        data.Program_Status = 27 + Util.DB10(v1);
                        data.Amb_Status = 27 + Util.DB10(v2);
                        data.Gain_Status = Util.DB20(v3);

                        FormAnc frm = (FormAnc)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }
        private void StatusUpdateAGC(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.AGC_Status:
                    {
                        // Six 4-byte slots: floats at 0, 4, 8, 12 and 20, and an int bit mask at
                        // 16.
                        if (len != 4 * 6)
                            return;
                        DataAgc data = (DataAgc)module.CoreData;
                        float v1 = 1e-12f;
                        float v2 = 1e-12f;
                        float v3 = 1e-12f;
                        float v4 = 1e-12f;
                        float v5 = 1e-12f;
                        Util.CheckNaN(cmd, offset, "AGC Input_Level_Status", out v1);
                        Util.CheckNaN(cmd, offset + 4, "AGC Gain_Status", out v2);
                        Util.CheckNaN(cmd, offset + 8, "AGC Noise_Floor_Status", out v3);
                        Util.CheckNaN(cmd, offset + 12, "AGC SNR_Status", out v4);
                        Util.CheckNaN(cmd, offset + 20, "AGC Side_Chain_Status", out v5);
                        int status = BitConverter.ToInt32(cmd, offset + 16);

                        // Bit 0 marks AGC active and bit 1 marks limiter active. The gain test
                        // reads Gain_Status before the new gain is stored two lines down, so it
                        // uses the previous report's gain.
                        data.AGC_Active_Status = ((status & 1) > 0) && Math.Abs(data.Gain_Status) >= 0.01;
                        data.Limiter_Active_Status = (status & 2) > 0;

                        data.Input_Level_Status = 27 + Util.DB10(v1);
                        data.Gain_Status = Util.DB20(v2);
                        data.Noise_Floor_Status = 27 + Util.DB10(v3);
                        data.SNR_Status = Util.DB10(v4);
                        // The side chain value is offset by 27 without a dB conversion.
                        data.Side_Chain_Status = 27 + v5;

                        FormAgc frm = (FormAgc)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                            if (frm.FormAdv != null)
                                frm.FormAdv.UpdateStatus();
                        }
                    }
                    break;
            }
        }

        private void StatusUpdateSourceSelection(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.SourceSelection_Status:
                    {
                        // A 4-byte bit mask with one bit per input.
                        if (len != 4)
                            return;

                        DataSource data = (DataSource)module.CoreData;
                        uint readback = BitConverter.ToUInt32(cmd, offset);
                        sbyte source = -1;
                        // The lowest set bit among the first N picks the source. For example,
                        // 0b100 selects index 2, stored as source 3. With no bit set, source stays
                        // -1 and 0 is stored.
                        for (int i = 0; i < data.N; i++)
                        {
                            if (((readback >> i) & 1) == 1)
                            {
                                source = (sbyte)i;
                                break;
                            }
                        }
                        data._Selected_Source = (byte)(source + 1);
                        module.RaiseModulePropertyChanged();
                        Log.Debug("SourceSelection STATUS_REPORT = " + data.Selected_Source);

                        FormSource frm = (FormSource)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }

        private void StatusUpdateLevel(CModule module, int attrType, byte[] cmd, int offset, int len)
        {

            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.LevelRamp_Status:
                    {
                        DataLevel data = (DataLevel)module.CoreData;
                        // Status for this module type is used only while IsIncDec holds.
                        if (!data.IsIncDec)//在渐变过程不关闭状态时，关闭会不发送STATUS_CLOSE，但设备不会发送状态过来，这里判断下
                            return;

                        // A ganged module reports one shared level, otherwise one level per
                        // channel.
                        int nCount = (data.GangEnabled) ? 1 : data.N;

                        if (len < sizeof(float) * nCount)
                            return;
                        float[] values = new float[nCount];

                        // check received value
                        for (int i = 0; i < nCount; i++)
                        {
                            if (!Util.CheckNaN(cmd, offset + i * sizeof(float), "Level +/-[" + i + "] status", out values[i]))
                            {
                                Log.Error("Error level status, discard!");
                                return;
                            }
                        }

                        StringBuilder builder = new StringBuilder();
                        for (int i = 0; i < nCount; i++)
                        {
                            double db = Math.Round(Util.DB20(values[i]), 2);

                            // Levels are rounded to 2 decimals and clamped to -100 to 12 dB, so a
                            // computed -120 is stored as -100.
                            if (db < -100)
                                db = -100;
                            else if (db > 12)
                                db = 12;

                            // Written without raising change events, so setting the level from
                            // device status does not echo it back.
                            data.Level_dB.SetValueWithoutEvent(i, (decimal)db);

                            builder.Append(" " + db);
                        }

                        FormLevel frm = (FormLevel)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }

        private void StatusUpdateMute(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.Mute_Status:
                    {
                        if (len != 4)
                            return;

                        DataMute data = (DataMute)module.CoreData;

                        // Bit i sets channel i. For example, a mask of 6 on 4 channels logs
                        // "0110", first character for channel 0.
                        uint mute = BitConverter.ToUInt32(cmd, offset);

                        for (int i = 0; i < data.ArrLen; i++)
                        {
                            data.Muted[i] = ((mute >> i) & 1) == 1;
                        }

                        module.RaiseModulePropertyChanged();

                        string status = "";
                        for (int i = 0; i < data.ArrLen; i++)
                            status += data.Muted[i] ? "1" : "0";

                        Log.Debug("Mute STATUS_REPORT = " + status);

                        FormMute frm = (FormMute)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }
        private void StatusUpdateSigPresent(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.SigPresent_Status:
                    {
                        // One 4-byte int per input. Any nonzero value means signal present.
                        if (len < 4 * module.ModuleProto.nIn)
                            return;
                        DataSignal data = (DataSignal)module.CoreData;
                        for (int i = 0; i < module.ModuleProto.nIn; i++)
                        {
                            data.Status[i] = BitConverter.ToInt32(cmd, offset + 4 * i) != 0;
                        }

                        FormSignal frm = (FormSignal)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }
        private void StatusUpdatePeak(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.Peak_Status:
                    {
                        // Peak status is ignored while no control dialog exists, so hold history
                        // does not build up in the background.
                        if (module.ControlDlg == null)
                            return;//非对话框状态就不用处理了

                        DataPeak data = (DataPeak)module.CoreData;
                        int nCount = data.N;

                        if (len < sizeof(float) * nCount)
                            return;
                        float[] values = new float[nCount];

                        // check received value
                        for (int i = 0; i < nCount; i++)
                        {
                            if (!Util.CheckNaN(cmd, offset + i * sizeof(float), "Peak[" + i + "] status", out values[i]))
                            {
                                Log.Error("Error Peak status, discard!");
                                return;
                            }
                        }

                        for (int i = 0; i < data.N; i++)
                        {
                            // Each value is stored as 27 plus its DB20 level before the hold mode
                            // is applied.
                            float val = 27 + Util.DB20(values[i]);
                            if (data.Peak_Hold[i] && data.Hold_Time_ms[i] > 0)//Time Hold
                            {
                                // The per-channel history array is created on first use, sized to
                                // the current channel count.
                                if (data.HistoryStatus == null || data.HistoryStatus[i] == null)
                                {
                                    if (data.HistoryStatus == null)
                                        data.HistoryStatus = new List<CTimeValue>[nCount];

                                    if (data.HistoryStatus[i] == null)
                                        data.HistoryStatus[i] = new List<CTimeValue>();
                                }

                                DateTime now = DateTime.Now;
                                data.HistoryStatus[i].Add(new CTimeValue(now, val));

                                //remove outtime data
                                for (int j = data.HistoryStatus[i].Count - 1; j >= 0; j--)
                                {
                                    CTimeValue tv = data.HistoryStatus[i][j];
                                    if ((decimal)(now - tv.Time).TotalMilliseconds > data.Hold_Time_ms[i])
                                    {
                                        data.HistoryStatus[i].RemoveAt(j);
                                    }
                                }

                                //find max
                                float max = float.MinValue;
                                for (int j = data.HistoryStatus[i].Count - 1; j >= 0; j--)
                                {
                                    CTimeValue tv = data.HistoryStatus[i][j];
                                    max = Math.Max(max, tv.Value);
                                }
                                data.Status[i] = max;
                            }
                            else if (data.Indefinite_Peak_Hold[i])//Indefinite Hold
                            {
                                // Indefinite hold keeps the largest value seen since Status was
                                // last reset elsewhere.
                                data.Status[i] = Math.Max(data.Status[i], val);
                            }
                            else//No Hold
                            {
                                data.Status[i] = val;
                            }
                        }

                        FormPeak frm = (FormPeak)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }
        private void StatusUpdateRMS(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.RMS_Status:
                    {
                        // Same hold logic as Peak, but RMS status is processed even with no dialog
                        // open, so time-hold history keeps growing and pruning in the background.
                        DataRMS data = (DataRMS)module.CoreData;
                        int nCount = data.N;

                        if (len < sizeof(float) * nCount)
                            return;
                        float[] values = new float[nCount];

                        // check received value
                        for (int i = 0; i < nCount; i++)
                        {
                            if (!Util.CheckNaN(cmd, offset + i * sizeof(float), "RMS[" + i + "] status", out values[i]))
                            {
                                Log.Error("Error RMS status, discard!");
                                return;
                            }
                        }

                        for (int i = 0; i < nCount; i++)
                        {
                            float val = 27 + Util.DB20(values[i]);
                            Log.Debug("RMS status(" + i + "): " + val);
                            if (data.RMS_Hold[i] && data.Hold_Time_ms[i] > 0)//Time Hold
                            {
                                if (data.HistoryStatus == null || data.HistoryStatus[i] == null)
                                {
                                    if (data.HistoryStatus == null)
                                        data.HistoryStatus = new List<CTimeValue>[nCount];

                                    if (data.HistoryStatus[i] == null)
                                        data.HistoryStatus[i] = new List<CTimeValue>();
                                }

                                DateTime now = DateTime.Now;
                                data.HistoryStatus[i].Add(new CTimeValue(now, val));

                                //remove outtime data
                                for (int j = data.HistoryStatus[i].Count - 1; j >= 0; j--)
                                {
                                    CTimeValue tv = data.HistoryStatus[i][j];
                                    if ((decimal)(now - tv.Time).TotalMilliseconds > data.Hold_Time_ms[i])
                                    {
                                        data.HistoryStatus[i].RemoveAt(j);
                                    }
                                }

                                //find max
                                float max = float.MinValue;
                                for (int j = data.HistoryStatus[i].Count - 1; j >= 0; j--)
                                {
                                    CTimeValue tv = data.HistoryStatus[i][j];
                                    max = Math.Max(max, tv.Value);
                                }
                                data.Status[i] = max;
                            }
                            else if (data.Indefinite_RMS_Hold[i])//Indefinite Hold
                            {
                                data.Status[i] = Math.Max(data.Status[i], val);
                            }
                            else//No Hold
                            {
                                data.Status[i] = val;
                            }
                        }

                        FormRMS frm = (FormRMS)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }
        private void StatusUpdateMeterLogic(CModule module, int attrType, byte[] cmd, int offset, int len)
        {
            switch ((EnumAttrType)attrType)
            {
                case EnumAttrType.LogicMeter_Status:
                    {
                        // A 2-byte mask. Bit i sets Status[i] for the first N channels.
                        if (len != 2)
                            return;
                        DataLogicMeter data = (DataLogicMeter)module.CoreData;
                        ushort readback = BitConverter.ToUInt16(cmd, offset);
                        for (int i = 0; i < data.N; i++)
                        {
                            data.Status[i] = ((readback >> i) & 1) == 1;
                        }

                        FormLogicMeter frm = (FormLogicMeter)module.ControlDlg;
                        if (frm != null && !frm.IsDisposed)
                        {
                            frm.UpdateStatus();
                        }
                    }
                    break;
            }
        }
    }
}
