/*
 * Builds the binary body of every command the client sends to a device and passes it to SendCmd.
 * SendCmd packs the body with the command ID and the client's ID and writes it through the
 * client's TCP processor. Each public method fixes one byte layout, usually logs the command name,
 * and returns SendCmd's result. Account commands encrypt their text fields with the client's
 * LastTickTag and append that tag, so the tag must be current before they are called. Download,
 * upgrade and upload requests also set a flag on the client before sending.
 */
using System;
using System.Diagnostics;
using System.Text;
using JALLAZO.Net.Cmd;
using RENRITIA.Utils;
using RENRITIA.JALLAZO;

namespace RENRITIA.JALLAZO.Net.Cmd
{
    public class CCmdSender
    {
        private CClient Client;
        /// <summary>
        /// Every command goes through this one packer, which is reused for the sender's whole
        /// lifetime.
        /// </summary>
        private ICmdPacker CmdPacker = new DM8500CmdPacker();
        
        public CCmdSender(CClient client)
        {
            Client = client;
        }

        /// <summary>
        /// Writes one info line per outgoing command, for example "--&gt; tcp send REBOOT to
        /// &lt;endpoint&gt; ID(&lt;device id&gt;)".
        /// </summary>
        void LogSendInfo(string cmdName)
        {
            Log.Info("--> tcp send " + cmdName + " to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
        }
        
        public int SendBootConnectOK()
        {
            // Handshake and simple query commands carry no body; SendCmd still packs the empty
            // array.
            byte[] data = new byte[0];
            LogSendInfo("BOOT_CONNECT_OK");

            return SendCmd(CmdList.CMD_BOOT_CONNECT_OK, data);
        }

        public int SendConnectOK()
        {
            byte[] data = new byte[0];
            LogSendInfo("CONNECT_OK");
            return SendCmd(CmdList.CMD_CONNECT_OK, data);
        }

        public int SendEnterMain()
        {
            byte[] data = new byte[0];
            LogSendInfo("ENTER_MAIN");
            return SendCmd(CmdList.CMD_ENTER_MAIN, data);
        }

        public int SendReboot()
        {
            byte[] data = new byte[0];
            LogSendInfo("REBOOT");
            return SendCmd(CmdList.CMD_REBOOT, data);
        }


        public int SendCommandPlay()
        {
            // Play and stop share CMD_SUB_COMMAND. Only this single sub-code byte tells them apart
            // (0x03 here, 0x04 in SendCommandStop), and both log as COMMAND_TO_DSP.
            byte[] data = new byte[1] { (byte)0x03 };
            LogSendInfo("COMMAND_TO_DSP");
            return SendCmd(CmdList.CMD_SUB_COMMAND, data);
        }

        public int SendCommandStop()
        {
            byte[] data = new byte[1] { (byte)0x04 };
            LogSendInfo("COMMAND_TO_DSP");
            return SendCmd(CmdList.CMD_SUB_COMMAND, data);
        }



        public int SendGetDeviceInfo()
        {
            byte[] data = new byte[0];
            LogSendInfo("GET_DEVICE_INFO");
            return SendCmd(CmdList.CMD_GET_DEVICE_INFO, data);
        }

        public int SendGetDesignVersion()
        {
            byte[] data = new byte[0];
            LogSendInfo("GET_DESIGN_VERSION");
            return SendCmd(CmdList.CMD_GET_DESIGN_VERSION, data);
        }

        public int SendGetPortInfo()
        {
            byte[] bytes = new byte[0];
            LogSendInfo("GET_PORT_INFO");
            return SendCmd(CmdList.CMD_GET_PORT_INFO, bytes);
        }


        public int SendSetPortInfo(int baudrate, EnumSerialPortUsage usage, EnumThirdPartyVersion eThirdParty)
        {
            LogSendInfo("SET_PORT_INFO");

            // Six bytes: the baud rate as a 4-byte int in machine byte order at 0–3, usage at 4,
            // third-party version at 5. For example, 115200 on a little-endian machine gives 00 C2
            // 01 00, followed by the two enum bytes, each cast to one byte.
            byte[] data = new byte[6];

            byte[] baudBytes = System.BitConverter.GetBytes(baudrate);
            Array.Copy(baudBytes, 0, data, 0, baudBytes.Length);
            data[4] = (byte)usage;
            data[5] = (byte)eThirdParty;

            return SendCmd(CmdList.CMD_SET_PORT_INFO, data);
        }


        public int SendGet_3rd_Configs_Info()
        {
            LogSendInfo("Get_3rd_Configs_Info");
            byte[] bytes = new byte[0];

            return SendCmd(CmdList.CMD_Get_3rd_Configs_Info, bytes); 
        }


        public int Set_Telnet_3rd_Party(bool bTurnOn)
        {
            LogSendInfo("Set_Telnet_3rd_Party");
            // BitConverter.GetBytes(bool) yields a single byte: 1 for on, 0 for off.
            byte[] bytes = System.BitConverter.GetBytes(bTurnOn);

            return SendCmd(CmdList.CMD_Set_Telnet_3rd_Party, bytes); 
        }

        public int Set_SSH_3rd_Party(bool bTurnOn)
        {
            LogSendInfo("Set_SSH_3rd_Party");
            byte[] bytes = System.BitConverter.GetBytes(bTurnOn);

            return SendCmd(CmdList.CMD_Set_SSH_3rd_Party, bytes); 
        }

        public int SendDownloadRequest(int len)
        {
            // The flag is set before the send and stays set even if SendCmd returns 0.
            Client.IsDownloading = true;

            // The announced length goes out as a 4-byte int in machine byte order.
            byte[] bytes = System.BitConverter.GetBytes(len);
            LogSendInfo("DOWNLOAD_REQUEST(" + len.ToString() + ")");
            return SendCmd(CmdList.CMD_DOWNLOAD_REQUEST, bytes);
        }

        public int SendDownloadDesign(byte[] data)
        {
            LogSendInfo("DOWNLOAD_DESIGN(" + data.Length.ToString() + ")");
            return SendCmd(CmdList.CMD_DOWNLOAD_DESIGN, data);
        }


        public int SendDownloadPreset(byte[] data)
        {
            LogSendInfo("DOWNLOAD_PRESET(" + data.Length.ToString() + ")");
            return SendCmd(CmdList.CMD_DOWNLOAD_PRESET, data);
        }

        public int SendUpgradeRequest()
        {
            // Like IsDownloading and IsUploading, this flag is raised before the request is sent
            // and is not reset here on a failed send.
            Client.IsUpgrading = true;
            LogSendInfo("UPGRADE_REQUEST");
            return SendCmd(CmdList.CMD_UPGRADE_REQUEST, new byte[0]);
        }


        public int SendUpgradePart(byte[] data)
        {
            LogSendInfo("UPGRADE_PART(" + data.Length.ToString() + ")");
            return SendCmd(CmdList.CMD_UPGRADE_PART, data);
        }

        public int SendUploadRequest()
        {
            LogSendInfo("CMD_UPLOAD_REQUEST");
            Client.IsUploading = true;
            return SendCmd(CmdList.CMD_UPLOAD_REQUEST, new byte[0]);
        }


        /// <summary>
        /// Passes the caller's bytes through unchanged and, unlike the other senders, writes no log
        /// line.
        /// </summary>
        public int SendUploadLinkAsk(byte[] data)
        {
            return SendCmd(CmdList.CMD_UPLOAD_LINK_ASK, data);
        }

        /// <summary>
        /// Open and close differ only in command ID and log text. Both build the same 8-byte body
        /// in SendStatusOpenClose.
        /// </summary>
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
            // Layout: tag at 0–3, module type at 4, instance at 5, attribute ID as a 2-byte short
            // at 6–7. The instance is cast to a byte, so only its low 8 bits go out; for example,
            // 257 is sent as 1.
            byte[] data = new byte[8];

            // CTag.Next supplies the 4-byte tag at the front of the body.
            byte[] bytesTag = System.BitConverter.GetBytes(CTag.Next);
            Array.Copy(bytesTag, 0, data, 0, 4);

            data[4] = (byte)moduleType;
            data[5] = (byte)instanceID;

            byte[] bytesAttrID = System.BitConverter.GetBytes((short)attrType);
            Array.Copy(bytesAttrID, 0, data, 6, 2);

            if (isOpen)
            {
                LogSendInfo("CMD_STATUS_OPEN " + attrType.ToString());
                return SendCmd(CmdList.CMD_STATUS_OPEN, data);
            }
            else
            {
                LogSendInfo("CMD_STATUS_CLOSE " + attrType.ToString());
                return SendCmd(CmdList.CMD_STATUS_CLOSE, data);
            }
        }


        /// <summary>
        /// Builds one attribute write: a 10-byte header followed by the value bytes that
        /// UtilUI.ConvertValue produces for the given data type.
        /// </summary>
        public int SendAttr(byte moduleType, byte instanceID, short attrTypeId, DT dataType, object val)
        {
            
            // Debug.Print is compiled only into DEBUG builds, so neither its string nor its call
            // exists in release builds.
            Debug.Print("SendAttr moduleType=" + moduleType + " instanceID=" + instanceID + " " + UtilUI.AttrTypeToStr(attrTypeId) + "=" + (val != null ? val.ToString() : null));
        
            byte[] valueBytes = UtilUI.ConvertValue(val, dataType);

            byte[] data = new byte[10 + valueBytes.Length];

            byte[] bytesTag = System.BitConverter.GetBytes(CTag.Next);
            Array.Copy(bytesTag, 0, data, 0, 4);

            data[4] = moduleType;
            data[5] = instanceID;

            // The length field counts the value bytes plus 4, not the whole body. For example, a
            // 4-byte value gives dataLen 8 inside a 14-byte body.
            short dataLen = (short)(valueBytes.Length + 4);
            byte[] bytesLen = System.BitConverter.GetBytes(dataLen);
            Array.Copy(bytesLen, 0, data, 6, 2);

            byte[] bytesAttrID = System.BitConverter.GetBytes(attrTypeId);
            Array.Copy(bytesAttrID, 0, data, 8, 2);

            // The value bytes start right after the attribute ID, at offset 10.
            Array.Copy(valueBytes, 0, data, 10, valueBytes.Length);

            LogSendInfo("SEND_ATTR (" + ((EnumModuleType)moduleType).ToString() + ", " + UtilUI.AttrTypeToStr(attrTypeId) + " ) = (" + Util.BytesToHex(valueBytes) + ") " + valueBytes.Length + " bytes");

            // When EnableVSPrint is on, a second trace adds Environment.TickCount and the
            // unconverted value next to its hex bytes.
            if (AppSettings.EnableVSPrint == true)
            {
                string log = Environment.TickCount + " SEND_ATTR (" + ((EnumModuleType)moduleType).ToString() + ", " + UtilUI.AttrTypeToStr(attrTypeId) + " ) = " + (val != null ? val.ToString() : null) + " (" + Util.BytesToHex(valueBytes) + ") ";
                Debug.Print(log);
            }   

            return SendCmd(CmdList.CMD_SEND_ATTR, data);
        }


        /// <summary>
        /// The caller supplies an already built attribute block; this method only logs its size.
        /// </summary>
        public int SendAttrs(byte[] data)
        {
            LogSendInfo("SEND_ATTRS " + data.Length.ToString() + " bytes");
            return SendCmd(CmdList.CMD_SEND_ATTRS, data);
        }

        
        /// <summary>
        /// Same 8-byte shape as the status commands, but bytes 0–3 stay zero instead of carrying a
        /// tag, and nothing is logged.
        /// </summary>
        public int AttrRequest(byte moduleType, byte instanceID, short attrTypeId)
        {
            byte[] data = new byte[8];

            data[4] = moduleType;
            data[5] = instanceID;

            byte[] bytesAttrID = System.BitConverter.GetBytes(attrTypeId);
            Array.Copy(bytesAttrID, 0, data, 6, 2);

            return SendCmd(CmdList.CMD_ATTR_REQUEST, data);
        }
        
        
        public int SendRecallPreset(short nPresetID)
        {
            // The preset ID goes out as a 2-byte short in machine byte order.
            byte[] bytes = System.BitConverter.GetBytes(nPresetID);
            LogSendInfo("RECALL_PRESET");
            return SendCmd(CmdList.CMD_RECALL_PRESET, bytes);
        }

        public int SendDeletePreset(short nPresetID)
        {
            byte[] bytes = System.BitConverter.GetBytes(nPresetID);
            LogSendInfo("DELETE_PRESET");
            return SendCmd(CmdList.CMD_DELETE_PRESET, bytes);
        }


        /// <summary>
        /// Add and save forward the caller's preset bytes exactly as given.
        /// </summary>
        public int SendAddPreset(byte[] presetInfo)
        {
            LogSendInfo("ADD_PRESET");
            return SendCmd(CmdList.CMD_ADD_PRESET, presetInfo);
        }

        public int SendSavePreset(byte[] presetInfo)
        {
            LogSendInfo("SAVE_PRESET");
            return SendCmd(CmdList.CMD_SAVE_PRESET, presetInfo);
        }



        public int SendSetName(string name, string desc)
        {
            LogSendInfo("SET_DEVICE_NAME_DESC");

            // 320 zero-filled bytes, with the UTF-8 name from offset 0 and the UTF-8 description
            // from offset 120. Only the zero padding ends each string. A name over 320 bytes or a
            // description over 200 bytes makes Array.Copy throw; a Chinese character, for example,
            // takes 3 bytes.
            byte[] data = new byte[320];
            byte[] nameBytes = Encoding.UTF8.GetBytes(name);
            byte[] descBytes = Encoding.UTF8.GetBytes(desc);

            Array.Copy(nameBytes, 0, data, 0, nameBytes.Length);
            Array.Copy(descBytes, 0, data, 120, descBytes.Length);

            return SendCmd(CmdList.CMD_SET_DEVICE_NAME_DESC, data);
        }


        // set internal ip before bootfs.
        public int SendSetInternalIP(byte[] ip, byte[] mask, byte[] gateway)
        {
            LogSendInfo("SET_INTERNAL_IP");

            // The ip, mask and gateway arrays must each hold at least 4 bytes, or Array.Copy
            // throws. Only the first 4 bytes of each are used, at offsets 0, 4 and 8.
            byte[] data = new byte[12];
            Array.Copy(ip, 0, data, 0, 4);
            Array.Copy(mask, 0, data, 4, 4);
            Array.Copy(gateway, 0, data, 8, 4);

            return SendCmd(CmdList.CMD_SET_INTERNAL_IP, data);
        }


        public int SendSetIP(byte[] ip, byte[] mask, byte[] gateway, bool isAuto)
        {
            LogSendInfo("SET_IP");

            // Same 12 address bytes as SendSetInternalIP, plus the isAuto flag at offset 12 (1 or
            // 0).
            byte[] data = new byte[13];
            Array.Copy(ip, 0, data, 0, 4);
            Array.Copy(mask, 0, data, 4, 4);
            Array.Copy(gateway, 0, data, 8, 4);
            data[12] = isAuto ? (byte)1 : (byte)0;

            return SendCmd(CmdList.CMD_SET_IP, data);
        }


        public int SendSetFactoryInfo(string sn, byte[] mac, string deviceID)
        {
            LogSendInfo("SET_FACTORY_INFO");

            // 50 bytes: marker at 0, bytes 1–3 left zero, serial number from 4, MAC from 24,
            // device ID from 30. This leaves 20 bytes for the serial before the MAC slot, 6 for
            // the MAC, and 20 for the ID up to the end.
            byte[] data = new byte[50];
            byte[] snBytes = Encoding.UTF8.GetBytes(sn);
            byte[] idBytes = Encoding.UTF8.GetBytes(deviceID);
            
            data[0] = 0x01;  // cannot change it anymore.
            
            Array.Copy(snBytes, 0, data, 4, snBytes.Length);
            Array.Copy(mac, 0, data, 24, mac.Length);
            Array.Copy(idBytes, 0, data, 30, idBytes.Length);

            return SendCmd(CmdList.CMD_SET_FACTORY_INFO, data);
        }


        public int SendGetIPIsAuto()
        {
            LogSendInfo("GET_IP_ISAUTO");
            return SendCmd(CmdList.CMD_GET_IP_ISAUTO, new byte[0]);
        }


        public int SendProtectStatus()
        {
            LogSendInfo("PROTECT_STATUS");
            return SendCmd(CmdList.CMD_PROTECT_STATUS, new byte[0]);
        }

        public int SendSetProtect(bool enable, string password)
        {
            // 37 bytes: enable flag at 0, encrypted password in the 32-byte slot at 1–32, tick tag
            // at 33–36.
            byte[] data = new byte[1 + 32 + 4];

            data[0] = (byte)(enable ? 0x01 : 0x00);

            // The tag is read once, so the value used as the encryption input and the value
            // appended to the body are the same, even if LastTickTag changes in the meantime.
            int tickTag = Client.LastTickTag;

            // A null or empty password leaves the password slot all zeros; the tag is still
            // appended.
            if (string.IsNullOrEmpty(password) == false)
            {
                byte[] pwdBytes = Util.RC4Encrypt(password, tickTag);
                Array.Copy(pwdBytes, 0, data, 1, pwdBytes.Length);
            }

            byte[] bytes = System.BitConverter.GetBytes(tickTag);
            Array.Copy(bytes, 0, data, 1 + 32, bytes.Length);

            LogSendInfo("SET_PROTECT");

            return SendCmd(CmdList.CMD_SET_PROTECT, data);
        }

        public int SendAddUser(string userName, string password, byte privilege, string adminPwd)
        {
            // 101 bytes: user name at 0–31, password at 32–63, privilege at 64, admin password at
            // 65–96, tag at 97–100. Every text field is RC4-encrypted with the same tick tag.
            byte[] data = new byte[32 + 32 + 1 + 32 + 4];

            int tickTag = Client.LastTickTag;

            byte[] bytes = Util.RC4Encrypt(userName, tickTag);
            Array.Copy(bytes, 0, data, 0, bytes.Length);

            bytes = Util.RC4Encrypt(password, tickTag);
            Array.Copy(bytes, 0, data, 32, bytes.Length);

            bytes = new byte[1] { privilege };
            Array.Copy(bytes, 0, data, 32 + 32, bytes.Length);

            bytes = Util.RC4Encrypt(adminPwd, tickTag);
            Array.Copy(bytes, 0, data, 32 + 32 + 1, bytes.Length);

            bytes = System.BitConverter.GetBytes(tickTag);
            Array.Copy(bytes, 0, data, 32 + 32 + 1 + 32, bytes.Length);

            LogSendInfo("ADD_USER");

            return SendCmd(CmdList.CMD_ADD_USER, data);
        }

        public int SendDelUser(string userName, string adminPwd)
        {
            // 68 bytes: user name at 0–31, admin password at 32–63, tag at 64–67.
            byte[] data = new byte[32 + 32 + 4];

            int tickTag = Client.LastTickTag;

            byte[] bytes = Util.RC4Encrypt(userName, tickTag);
            Array.Copy(bytes, 0, data, 0, bytes.Length);

            bytes = Util.RC4Encrypt(adminPwd, tickTag);
            Array.Copy(bytes, 0, data, 32, bytes.Length);

            bytes = System.BitConverter.GetBytes(tickTag);
            Array.Copy(bytes, 0, data, 32 + 32, bytes.Length);

            // Writes the same line LogSendInfo would produce for "DEL_USER".
            Log.Info("--> tcp send DEL_USER to " + Client.RemoteEndPoint + " ID(" + Client.DeviceID + ")");

            return SendCmd(CmdList.CMD_DEL_USER, data);
        }


        public int SendChangePwd(string userName, string password, string passwordNew)
        {
            // 100 bytes: user name, current password and new password in three 32-byte slots, then
            // the tag at 96–99.
            byte[] data = new byte[32 + 32 + 32 + 4];

            int tickTag = Client.LastTickTag;

            byte[] bytes = Util.RC4Encrypt(userName, tickTag);
            Array.Copy(bytes, 0, data, 0, bytes.Length);

            bytes = Util.RC4Encrypt(password, tickTag);
            Array.Copy(bytes, 0, data, 32, bytes.Length);

            bytes = Util.RC4Encrypt(passwordNew, tickTag);
            Array.Copy(bytes, 0, data, 32 + 32, bytes.Length);

            bytes = System.BitConverter.GetBytes(tickTag);
            Array.Copy(bytes, 0, data, 32 + 32 + 32, bytes.Length);

            LogSendInfo("CHANGE_PWD");

            return SendCmd(CmdList.CMD_CHANGE_PWD, data);
        }


        public int SendResetPwd(string userName, string password, string adminPwd)
        {
            // Same 100-byte layout as SendChangePwd, with the admin password in the third slot.
            byte[] data = new byte[32 + 32 + 32 + 4];

            int tickTag = Client.LastTickTag;

            byte[] bytes = Util.RC4Encrypt(userName, tickTag);
            Array.Copy(bytes, 0, data, 0, bytes.Length);

            bytes = Util.RC4Encrypt(password, tickTag);
            Array.Copy(bytes, 0, data, 32, bytes.Length);

            bytes = Util.RC4Encrypt(adminPwd, tickTag);
            Array.Copy(bytes, 0, data, 32 + 32, bytes.Length);

            bytes = System.BitConverter.GetBytes(tickTag);
            Array.Copy(bytes, 0, data, 32 + 32 + 32, bytes.Length);

            LogSendInfo("RESET_PWD");

            return SendCmd(CmdList.CMD_RESET_PWD, data);
        }



        public int SendResetAdminPwd(string password, string superPwd)
        {
            // 68 bytes: password at 0–31, super password at 32–63, tag at 64–67.
            byte[] data = new byte[32 + 32 + 4];

            int tickTag = Client.LastTickTag;

            byte[] bytes = Util.RC4Encrypt(password, tickTag);
            Array.Copy(bytes, 0, data, 0, bytes.Length);

            bytes = Util.RC4Encrypt(superPwd, tickTag);
            Array.Copy(bytes, 0, data, 32, bytes.Length);



            bytes = System.BitConverter.GetBytes(tickTag);
            Array.Copy(bytes, 0, data, 32 + 32, bytes.Length);

            LogSendInfo("RESET_ADMIN_PWD");

            return SendCmd(CmdList.CMD_RESET_ADMIN_PWD, data);
        }


        public int SendValidateUser(string userName, string password)
        {
            // 68 bytes: user name at 0–31, password at 32–63, tag at 64–67, all built from one
            // read of LastTickTag.
            byte[] data = new byte[32 + 32 + 4];

            int tickTag = Client.LastTickTag;

            byte[] bytes = Util.RC4Encrypt(userName, tickTag);
            Array.Copy(bytes, 0, data, 0, bytes.Length);

            bytes = Util.RC4Encrypt(password, tickTag);
            Array.Copy(bytes, 0, data, 32, bytes.Length);

            bytes = System.BitConverter.GetBytes(tickTag);
            Array.Copy(bytes, 0, data, 32 + 32, bytes.Length);

            LogSendInfo("VALIDATE_USER");

            return SendCmd(CmdList.CMD_VALIDATE_USER, data);
        }


        public int SendUserList()
        {
            LogSendInfo("USER_LIST");
            return SendCmd(CmdList.CMD_USER_LIST, new byte[0]);
        }


        public int SendChangePrivilege(string userName, byte privilege, string adminPwd)
        {
            // 69 bytes: user name at 0–31, privilege at 32, admin password at 33–64, tag at 65–68.
            // Unlike SendAddUser, the privilege byte comes before the admin password.
            byte[] data = new byte[32 + 1 + 32 + 4];

            int tickTag = Client.LastTickTag;

            byte[] bytes = Util.RC4Encrypt(userName, tickTag);
            Array.Copy(bytes, 0, data, 0, bytes.Length);

            bytes = new byte[1] { privilege };
            Array.Copy(bytes, 0, data, 32, bytes.Length);

            bytes = Util.RC4Encrypt(adminPwd, tickTag);
            Array.Copy(bytes, 0, data, 32 + 1, bytes.Length);            
            
            bytes = System.BitConverter.GetBytes(tickTag);
            Array.Copy(bytes, 0, data, 32 + 1 + 32, bytes.Length);

            LogSendInfo("CHANGE_PRIVILEGE");

            return SendCmd(CmdList.CMD_CHANGE_PRIVILEGE, data);
        }

        public int SendRestoreFactoryDefaults(string superPwd)
        {
            // 36 bytes: encrypted super password at 0–31, left zero when the password is null or
            // empty, then the tag at 32–35.
            byte[] data = new byte[32 + 4];

            int tickTag = Client.LastTickTag;
            if (string.IsNullOrEmpty(superPwd) == false)
            {
                byte[] bytes = Util.RC4Encrypt(superPwd, tickTag);
                Array.Copy(bytes, 0, data, 0, bytes.Length);
            }
            byte[] bytesTag = System.BitConverter.GetBytes(tickTag);
            Array.Copy(bytesTag, 0, data, 32, bytesTag.Length);

            LogSendInfo("RESTORE_FACTORY_DEFAULTS");

            return SendCmd(CmdList.CMD_RESTORE_FACTORY_DEFAULTS, data);
        }

        public int SendDspFpgaTest()
        {
            LogSendInfo("DSP_FPGA_TEST");
            byte[] bytes = new byte[0];

            return SendCmd(CmdList.CMD_DSP_FPGA_TEST, bytes);
        }


        public int SendLedTest(byte ledNo, byte colorNo)
        {
            LogSendInfo("Panel_LED_TEST");
            // Two raw bytes, the LED number then the colour number, sent without range checks.
            byte[] bytes = new byte[2] { ledNo, colorNo };

            return SendCmd(CmdList.CMD_Panel_LED_TEST, bytes);
        }

        public int SendRs232Test()
        {
            LogSendInfo("RS232_TEST");
            // A single zero byte is the whole body; SendGpioInputTest sends the same.
            byte[] bytes = new byte[1] { 0 };

            return SendCmd(CmdList.CMD_RS232_TEST, bytes);
        }


        public int SendGpioInputTest()
        {
            LogSendInfo("GPIO_INPUT_TEST");
            byte[] bytes = new byte[1] { 0 };

            return SendCmd(CmdList.CMD_GPIO_INPUT_TEST, bytes);
        }

        public int SendGpioOutputTest(byte gpioIndex, byte highOrLow)
        {
            LogSendInfo("GPIO_OUTPUT_TEST");
            // GPIO index, then the level byte; both pass through unchecked.
            byte[] bytes = new byte[2] { gpioIndex, highOrLow };

            return SendCmd(CmdList.CMD_GPIO_OUTPUT_TEST, bytes);
        }

        public int SendUsbAudioTest()
        {
            LogSendInfo("USB_AUDIO_TEST");
            byte[] bytes = new byte[0];

            return SendCmd(CmdList.CMD_USB_AUDIO_TEST, bytes);
        }

        public int SendTickReply(byte[] bytes)
        {
            // Forwards the given tick bytes unchanged.
            LogSendInfo("TICK_REPLY");
            return SendCmd(CmdList.CMD_TICK_REPLY, bytes);
        }

        public int SendAttrUpdateNewReply(byte status)
        {
            LogSendInfo("ATTRS_UPDATE_NEW_REPLY");
            // 3 bytes: the client ID's bytes from offset 0, then the status byte at index 2.
            byte[] bytes = new byte[3];
            byte[] clientID = System.BitConverter.GetBytes(Client.ClientID);
            Array.Copy(clientID, 0, bytes, 0, clientID.Length);
            bytes[2] = status;
            return SendCmd(CmdList.CMD_ATTRS_UPDATE_NEW_REPLY, bytes);
        }
        
        /// <summary>
        /// Sends one framed command and rejects any command ID that is not exactly 2 bytes. Null
        /// data is treated as an empty body. Returns 0 for a bad ID or a null pack result,
        /// otherwise whatever SendData returns.
        /// </summary>
        public int SendCmd(byte[] cmdID, byte[] data)
        {
            if (cmdID.Length != 2) return 0;

            if (data == null) data = new byte[0];

            byte[] cmdData = CmdPacker.Pack(cmdID, Client.ClientID, data);

            if (cmdData == null) return 0;

            return Client.TcpProcessor.SendData(cmdData);
        }
    }
}
