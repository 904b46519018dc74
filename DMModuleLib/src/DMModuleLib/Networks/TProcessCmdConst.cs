/*
 * Holds the frame constants and the two-byte command IDs, along with static helpers that build and
 * split frames and empty virtual logging hooks. A frame of n MsgData bytes is n+16 long. CMD_HEAD
 * sits at 0, the total length as Int32 at 4, the MsgData at 8, a CRC32 over bytes 0 to 7+n at 8+n,
 * and CMD_END at 12+n. PackageMessageData writes this layout, and TakeOutMsgData reads the data
 * back using the length field alone. In most request/reply pairs the two IDs differ only in the
 * 0x80 bit of the first byte, though which side has it set varies by pair.
 */
using System;
using System.Text;
using System.Net;
using DMModuleLib.DataAccess.DesignFiles;
using RENRITIA.Utils;

namespace DMModuleLib.Networks
{
    public class TProcessCmdConst
    {
        /// <summary>
        /// Both helpers only format a line and pass it to LogText. With the empty base LogText,
        /// nothing is recorded unless a derived class overrides it.
        /// </summary>
        protected void AddSendCmdLogHead(string sCmdText, EndPoint oRemoteEndPoint, string sDeviceID)
        {
            LogText("--> tcp send " + sCmdText + " to " + oRemoteEndPoint + " ID(" + sDeviceID + ")");
        }

        protected void AddHandleCmdLogHead(string sCmdText, byte[] cmd, EndPoint oRemoteEndPoint, string sDeviceID)
        {
            // The count shown is cmd.Length minus 13, and cmd must not be null.
            int nLen = cmd.Length - 13;
            LogText("<-- tcp recv " + sCmdText + "(" + nLen + ") from " + oRemoteEndPoint + " ID(" + sDeviceID + ")");
        }

        /// <summary>
        /// All four hooks have empty bodies here, so calls to them do nothing unless overridden.
        /// </summary>
        public virtual void LogText(string sLog)
        {
        }

        public virtual void LogDebug(string sText)
        {
        }

        public virtual void LogError(string sError)
        {
        }

        public virtual void LogToScreen(string sText)
        {
        }

        //打包后的总长度
        public static int CalcPackedLen(int nDataLen)
        {
            // Example: 20 bytes of MsgData pack into a 36-byte frame.
            return nDataLen + 16;
        }

        //最小帧长度
        public static int MinMsgLen()
        {
            // Equals the frame size when the MsgData is empty: head, length, checksum and tail
            // only.
            return 16;
        }

        //命令尾的偏移位置
        public static int CalcEndCharsOffset(int nDataLen)
        {
            // Example: with 20 data bytes the tail starts at 32, after the checksum at 28.
            return nDataLen + 12;
        }

        //写入命令尾
        public static void AppendEndChars(byte[] pBuffer, int nEndCharsOffset)
        {
            // pBuffer must hold CMD_END_LEN bytes from nEndCharsOffset, or Array.Copy throws.
            Array.Copy(CMD_END, 0, pBuffer, nEndCharsOffset, CMD_END_LEN);
        }

        //将MsgData打包,返回完整的CMD帧
        public static byte[] PackageMessageData(byte[] messageData)
        {
            // A null input packs as empty MsgData, giving a 16-byte frame.
            if (messageData == null) messageData = new byte[0];
            int nDataLen = messageData.Length;
            int nTotalLen = CalcPackedLen(nDataLen);
            TBufferWriter wt = new TBufferWriter(nTotalLen);
            int offset = 0;
            // Example with 20 data bytes: head at 0, length 36 at 4, data at 8, checksum at 28,
            // tail at 32.
            wt.WriteBytes(offset, CMD_HEAD);
            offset = 4;
            wt.WriteInt32(offset, nTotalLen);
            offset = 8;
            wt.WriteBytes(offset, messageData);
            offset = 8 + nDataLen;
            // The CRC covers head, length and data (8+n bytes), so it must be computed after those
            // writes and before the checksum and tail.
            uint nCheckSum = CRC.CRC32Mcu(wt.GetActualBuffer(), 0, 8 + nDataLen);
            wt.WriteUInt32(offset, nCheckSum);
            offset = 12 + nDataLen;
            wt.WriteBytes(offset, CMD_END);
            return wt.GetActualBuffer();
        }

        //从CMD帧中取出MsgData
        public static byte[] TakeOutMsgData(byte[] cmd)
        {
            if (cmd == null)
            {
                return new byte[0];
            }
            TBufferReader rd = new TBufferReader(cmd);
            // Only the length field is read; head, tail and checksum are not compared here.
            int nTotalLen = rd.ReadInt32(4);
            int nDataLen = nTotalLen - 16;
            // A stored total below 16 cannot describe a frame, so an empty array is returned.
            if (nDataLen < 0)
            {
                return new byte[0];
            }
            byte[] msgData = rd.ReadBytes(8, nDataLen);
            // A null result from ReadBytes is also turned into an empty array, so callers never
            // receive null.
            if (msgData == null) msgData = new byte[0];
            return msgData;
        }

        //命令头约定长度	4
        public static readonly int CMD_HEAD_LEN = 4;
        //命令头
        public static readonly byte[] CMD_HEAD = Encoding.ASCII.GetBytes("[REN");
        //命令尾约定长度	4
        public static readonly int CMD_END_LEN = 4;
        //命令尾
        public static readonly byte[] CMD_END = Encoding.ASCII.GetBytes("-NR]");
        //命令尾字符
        public static readonly byte CMD_END_CHAR = (byte)(']');
        //空指令
        public static readonly byte[] CMD_EMPTY = new byte[] { 0x00, 0x00 };
        //引导程序广播
        public static readonly byte[] CMD_BOOT_BROADCAST = new byte[] { 0x80, 0x21 };
        //引导程序广播回应
        public static readonly byte[] CMD_BOOT_BROADCAST_REPLY = new byte[] { 0x00, 0x21 };
        //广播
        public static readonly byte[] CMD_BROADCAST = new byte[] { 0x80, 0x11 };
        //广播回应
        public static readonly byte[] CMD_BROADCAST_REPLY = new byte[] { 0x00, 0x11 };
        //引导程序连接
        public static readonly byte[] CMD_BOOT_CONNECT = new byte[] { 0x80, 0x13 };
        //引导程序连接成功
        public static readonly byte[] CMD_BOOT_CONNECT_OK = new byte[] { 0x00, 0x13 };
        //进入主程序
        public static readonly byte[] CMD_ENTER_MAIN = new byte[] { 0x00, 0x09 };
        //进入主程序回应
        public static readonly byte[] CMD_ENTER_MAIN_REPLY = new byte[] { 0x80, 0x09 };
        //设备重启
        public static readonly byte[] CMD_REBOOT = new byte[] { 0x00, 0x0A };
        //设备重启回应
        public static readonly byte[] CMD_REBOOT_REPLY = new byte[] { 0x80, 0x0A };
        //设备连接
        public static readonly byte[] CMD_CONNECT = new byte[] { 0x80, 0x13 };
        //设备连接成功
        public static readonly byte[] CMD_CONNECT_OK = new byte[] { 0x00, 0x13 };
        //子命令
        public static readonly byte[] CMD_SUB_COMMAND = new byte[] { 0x00, 0x04 };
        // 获取设备信息
        public static readonly byte[] CMD_GET_DEVICE_INFO = new byte[] { 0x80, 0x15 };
        /// <summary>
        /// Same second byte as the request, with the 0x80 bit cleared in the first byte.
        /// </summary>
        public static readonly byte[] CMD_GET_DEVICE_INFO_REPLY = new byte[] { 0x00, 0x15 };
        // 设置网络参数
        public static readonly byte[] CMD_SetNetConfigure = new byte[] { 0x80, 0x16 };
        /// <summary>
        /// Follows the same pattern: request 80 16, reply 00 16.
        /// </summary>
        public static readonly byte[] CMD_SetNetConfigure_REPLY = new byte[] { 0x00, 0x16 };
        //回显
        public static readonly byte[] CMD_ECHO = new byte[] { 0x80, 0x17 };
        /// <summary>
        /// Echo follows the same pattern: request 80 17, reply 00 17.
        /// </summary>
        public static readonly byte[] CMD_ECHO_REPLY = new byte[] { 0x00, 0x17 };
        //获取设计文件版本信息
        public static readonly byte[] CMD_GET_DESIGN_VERSION = new byte[] { 0x00, 0x0B };
        /// <summary>
        /// The direction is reversed here, as with CMD_ENTER_MAIN and CMD_REBOOT: the request has
        /// 0x00 and the reply 0x80.
        /// </summary>
        public static readonly byte[] CMD_GET_DESIGN_VERSION_REPLY = new byte[] { 0x80, 0x0B };
        //Tick
        public static readonly byte[] CMD_TICK = new byte[] { 0x80, 0x12 };
        /// <summary>
        /// Has the same bytes as CMD_DOWNLOAD_LINK, so comparing IDs alone treats them as one
        /// command.
        /// </summary>
        public static readonly byte[] CMD_TICK_REPLY = new byte[] { 0x00, 0x12 };
        // 设备准备好了
        public static readonly byte[] CMD_DEVICE_READY = new byte[] { 0x80, 0x07 };

        //下载设计文件
        public static readonly byte[] CMD_DOWNLOAD_REQUEST = new byte[] { 0x80, 0x40 };
        /// <summary>
        /// The request and confirm bytes equal CMD_RECALL_PRESET_REPLY and CMD_RECALL_PRESET, so
        /// only the context of the exchange separates them.
        /// </summary>
        public static readonly byte[] CMD_DOWNLOAD_CONFIRM = new byte[] { 0x00, 0x40 };
        /// <summary>
        /// Equals CMD_ADD_PRESET_REPLY, and the reply below equals CMD_ADD_PRESET.
        /// </summary>
        public static readonly byte[] CMD_DOWNLOAD_DESIGN = new byte[] { 0x80, 0x41 };
        public static readonly byte[] CMD_DOWNLOAD_DESIGN_REPLY = new byte[] { 0x00, 0x41 };
        //下载预置文件
        public static readonly byte[] CMD_DOWNLOAD_PRESET = new byte[] { 0x00, 0x13 };
        /// <summary>
        /// 00 13 here matches CMD_CONNECT_OK and CMD_BOOT_CONNECT_OK, and the reply matches
        /// CMD_CONNECT and CMD_BOOT_CONNECT.
        /// </summary>
        public static readonly byte[] CMD_DOWNLOAD_PRESET_REPLY = new byte[] { 0x80, 0x13 };

        /// <summary>
        /// Has no paired reply constant, and shares its bytes with CMD_TICK_REPLY.
        /// </summary>
        public static readonly byte[] CMD_DOWNLOAD_LINK = new byte[] { 0x00, 0x12 };

        //上传设计文件
        public static readonly byte[] CMD_UPLOAD_LINK_ASK = new byte[] { 0x00, 0x18 };  //上传链路请求
        /// <summary>
        /// Pairs with CMD_UPLOAD_LINK_ASK above by the same 0x80 bit rule.
        /// </summary>
        public static readonly byte[] CMD_UPLOAD_LINK = new byte[] { 0x80, 0x18 };  //上传链路请求回复（内含链路）
        /// <summary>
        /// The upload request has 0x00, while the two upload follow-ups that carry a file use 0x80
        /// with second bytes 95 and 96.
        /// </summary>
        public static readonly byte[] CMD_UPLOAD_REQUEST = new byte[] { 0x00, 0x95 };//上传请求
        public static readonly byte[] CMD_UPLOAD_DESIGN = new byte[] { 0x80, 0x95 };//上传设计文件请求
        public static readonly byte[] CMD_UPLOAD_PRESET = new byte[] { 0x80, 0x96 }; //上传预置文件请求

        //固件文件同步
        public static readonly byte[] CMD_SYNC_MODULES_ATTRS_REQUEST = new byte[] { 0x80, 0x42 };
        /// <summary>
        /// Matches CMD_DELETE_PRESET, and the request above matches CMD_DELETE_PRESET_REPLY.
        /// </summary>
        public static readonly byte[] CMD_SYNC_MODULES_ATTRS = new byte[] { 0x00, 0x42 };

        /// <summary>
        /// The server-info bytes equal CMD_SAVE_PRESET and its reply.
        /// </summary>
        public static readonly byte[] CMD_GET_SERVER_INFO = new byte[] { 0x00, 0x43 };
        public static readonly byte[] CMD_GET_SERVER_INFO_REPLY = new byte[] { 0x80, 0x43 };
        /// <summary>
        /// The client-info bytes equal CMD_DEVICE_RECALL_PRESET and its reply.
        /// </summary>
        public static readonly byte[] CMD_GET_CLIENT_INFO = new byte[] { 0x80, 0x44 }; //获取客户端信息
        public static readonly byte[] CMD_GET_CLIENT_INFO_REPLY = new byte[] { 0x00, 0x44 };

        //升级指令
        public static readonly byte[] CMD_UPGRADE_REQUEST = new byte[] { 0x00, 0x1A };//版本对比,请求升级
        /// <summary>
        /// Upgrade uses two pairs, 1A and 1B, each with the request at 0x00 and the reply at 0x80.
        /// </summary>
        public static readonly byte[] CMD_UPGRADE_CONFIRM = new byte[] { 0x80, 0x1A };//确认可以升级
        public static readonly byte[] CMD_UPGRADE_PART = new byte[] { 0x00, 0x1B };//部分升级
        public static readonly byte[] CMD_UPGRADE_PART_REPLY = new byte[] { 0x80, 0x1B };//部分升级回复

        /// <summary>
        /// No reply constants are defined for these two IDs.
        /// </summary>
        public static readonly byte[] CMD_DEVICE_STATUS = new byte[] { 0x80, 0x1C }; //设备状态心跳
        public static readonly byte[] CMD_DEVICE_REPORT = new byte[] { 0x80, 0x1D }; //设备状态上报

        //模型变化同步
        public static readonly byte[] CMD_SEND_MODULE = new byte[] { 0x00, 0x20 }; //发送模块
        /// <summary>
        /// The model sync pairs from 20 to 26 send with 0x00 and reply with 0x80.
        /// </summary>
        public static readonly byte[] CMD_SEND_MODULE_REPLY = new byte[] { 0x80, 0x20 };  //发送模块回复
        /// <summary>
        /// Same bytes as CMD_BOOT_BROADCAST_REPLY, and its reply matches CMD_BOOT_BROADCAST.
        /// </summary>
        public static readonly byte[] CMD_SEND_ATTR = new byte[] { 0x00, 0x21 }; //发送模块属性
        public static readonly byte[] CMD_SEND_ATTR_REPLY = new byte[] { 0x80, 0x21 }; //发送模块属性回复

        public static readonly byte[] CMD_MODULE_REQUEST = new byte[] { 0x00, 0x22 };  //模型请求
        public static readonly byte[] CMD_MODULE_REPLY = new byte[] { 0x80, 0x22 };  //模型回复

        public static readonly byte[] CMD_ATTR_REQUEST = new byte[] { 0x00, 0x23 }; //模块属性请求
        public static readonly byte[] CMD_ATTR_REPLY = new byte[] { 0x80, 0x23 };  //模块属性回复

        public static readonly byte[] CMD_STATUS_REQUEST = new byte[] { 0x00, 0x24 };  //监视窗口状态消息
        public static readonly byte[] CMD_STATUS_REPORT = new byte[] { 0x80, 0x24 };  //监视窗口状态消息

        /// <summary>
        /// Reversed compared with its neighbours: the update has 0x80 and its reply 0x00.
        /// </summary>
        public static readonly byte[] CMD_ATTR_UPDATE = new byte[] { 0x80, 0x25 }; //模块属性更新
        public static readonly byte[] CMD_ATTR_UPDATE_REPLY = new byte[] { 0x00, 0x25 }; //模块属性更新回复

        public static readonly byte[] CMD_SEND_ATTRS = new byte[] { 0x00, 0x26 }; //属性集发送
        public static readonly byte[] CMD_SEND_ATTRS_REPLY = new byte[] { 0x80, 0x26 }; //属性集发送回复

        /// <summary>
        /// The reply byte pair 00 31 is also CMD_STATUS_CLOSE.
        /// </summary>
        public static readonly byte[] CMD_SEND_ATTRS_NEW = new byte[] { 0x80, 0x31 }; //属性集发送
        public static readonly byte[] CMD_SEND_ATTRS_NEW_REPLY = new byte[] { 0x00, 0x31 }; //属性集发送回复  

        /// <summary>
        /// Follows the 0x00 request, 0x80 reply rule.
        /// </summary>
        public static readonly byte[] CMD_ATTRS_UPDATE_NEW = new byte[] { 0x00, 0x32 }; //升级更新命令
        public static readonly byte[] CMD_ATTRS_UPDATE_NEW_REPLY = new byte[] { 0x80, 0x32 }; //升级更新命令回复 注意 本回复没有用

        //断开连接
        public static readonly byte[] CMD_DISCONNECT = new byte[] { 0x00, 0x14 };  //断开连接命令
        /// <summary>
        /// Reply to CMD_DISCONNECT by the same 0x80 bit rule.
        /// </summary>
        public static readonly byte[] CMD_DISCONNECT_REPLY = new byte[] { 0x80, 0x14 };  //断开连接命令应答

        //状态监控窗口
        public static readonly byte[] CMD_STATUS_OPEN = new byte[] { 0x00, 0x30 }; //状态发送请求
        /// <summary>
        /// Has the same bytes as CMD_SEND_ATTRS_NEW_REPLY.
        /// </summary>
        public static readonly byte[] CMD_STATUS_CLOSE = new byte[] { 0x00, 0x31 }; //状态发送请求
        /// <summary>
        /// An update ID with no reply constant, paired in value with CMD_STATUS_OPEN.
        /// </summary>
        public static readonly byte[] CMD_STATUS_UPDATE = new byte[] { 0x80, 0x30 }; //状态更新
        /// <summary>
        /// The newer open, close and batch IDs all use 0x80 and have no reply constants.
        /// </summary>
        public static readonly byte[] CMD_STATUS_OPEN_NEW = new byte[] { 0x80, 0x33 }; //状态发送请求
        public static readonly byte[] CMD_STATUS_CLOSE_NEW = new byte[] { 0x80, 0x34 }; //状态发送请求
        public static readonly byte[] CMD_STATUS_OPEN_NEW_BATCH = new byte[] { 0x80, 0x35 }; //批量状态发送请求

        //预置
        public static readonly byte[] CMD_RECALL_PRESET = new byte[] { 0x00, 0x40 }; //载入预置请求
        /// <summary>
        /// The preset group uses 0x00 for requests and 0x80 for replies, second bytes 40 to 43.
        /// </summary>
        public static readonly byte[] CMD_RECALL_PRESET_REPLY = new byte[] { 0x80, 0x40 }; //载入预置回复

        public static readonly byte[] CMD_ADD_PRESET = new byte[] { 0x00, 0x41 }; //添加预置请求
        public static readonly byte[] CMD_ADD_PRESET_REPLY = new byte[] { 0x80, 0x41 }; //添加预置回复

        public static readonly byte[] CMD_DELETE_PRESET = new byte[] { 0x00, 0x42 }; //删除预置请求
        public static readonly byte[] CMD_DELETE_PRESET_REPLY = new byte[] { 0x80, 0x42 }; //删除预置回复

        public static readonly byte[] CMD_SAVE_PRESET = new byte[] { 0x00, 0x43 }; //保存预置请求
        public static readonly byte[] CMD_SAVE_PRESET_REPLY = new byte[] { 0x80, 0x43 }; //保存预置回复

        /// <summary>
        /// Reversed from the rest of the preset group: the device request has 0x80 and the reply
        /// 0x00.
        /// </summary>
        public static readonly byte[] CMD_DEVICE_RECALL_PRESET = new byte[] { 0x80, 0x44 }; //设备预置载入请求
        public static readonly byte[] CMD_DEVICE_RECALL_PRESET_REPLY = new byte[] { 0x00, 0x44 }; //设备预置载入请求回复

        // 信息设置
        public static readonly byte[] CMD_SET_FACTORY_INFO = new byte[] { 0x00, 0x50 }; //设置厂家等信息
        /// <summary>
        /// Information settings pair 0x00 requests with 0x80 replies, second bytes 50 and 51.
        /// </summary>
        public static readonly byte[] CMD_SET_FACTORY_INFO_REPLY = new byte[] { 0x80, 0x50 }; //设置厂家等信息回复

        public static readonly byte[] CMD_SET_DEVICE_NAME_DESC = new byte[] { 0x00, 0x51 };  //设置设备名称描述信息
        public static readonly byte[] CMD_SET_DEVICE_NAME_DESC_REPLY = new byte[] { 0x80, 0x51 };  //设置设备名称描述信息回复

        //控制项索引号
        public static readonly byte[] CMD_CPE8000_Ctrl_Item_Config_Request = new byte[] { 0x82, 0x01 };
        /// <summary>
        /// Uses 0x82 and 0x02 as the first byte, following the same single-bit difference.
        /// </summary>
        public static readonly byte[] CMD_CPE8000_Ctrl_Item_Config_Reply = new byte[] { 0x02, 0x01 };

        //窗口拓扑
        public static readonly byte[] CMD_DOWNLOAD_CANVAS_REQUEST = new byte[] { 0x84, 0x01 };
        /// <summary>
        /// The canvas group uses 0x84 for requests and 0x04 for replies.
        /// </summary>
        public static readonly byte[] CMD_DOWNLOAD_CANVAS_CONFIRM = new byte[] { 0x04, 0x01 };
        public static readonly byte[] CMD_DOWNLOAD_CANVAS = new byte[] { 0x84, 0x02 };
        public static readonly byte[] CMD_DOWNLOAD_CANVAS_REPLY = new byte[] { 0x04, 0x02 };

        public static readonly byte[] CMD_UPLOAD_CANVAS_REQUEST = new byte[] { 0x84, 0x03 };
        /// <summary>
        /// The upload request has no other reply; this 04 03 ID carries the canvas back.
        /// </summary>
        public static readonly byte[] CMD_UPLOAD_CANVAS = new byte[] { 0x04, 0x03 };

        //log
        public static readonly byte[] CMD_GetLogFileList_Request = new byte[] { 0x84, 0x04 };
        /// <summary>
        /// Log file pairs follow the 0x84 and 0x04 rule, second bytes 04 and 05.
        /// </summary>
        public static readonly byte[] CMD_GetLogFileList_Reply = new byte[] { 0x04, 0x04 };
        public static readonly byte[] CMD_UploadLogFile_Request = new byte[] { 0x84, 0x05 };
        public static readonly byte[] CMD_UploadLogFile_Reply = new byte[] { 0x04, 0x05 };

        //USER
        public static readonly byte[] CMD_PROTECT_STATUS = new byte[] { 0x84, 0x55 };
        /// <summary>
        /// User and group management uses 0x84 for requests and 0x04 for replies, second bytes 55
        /// to 66.
        /// </summary>
        public static readonly byte[] CMD_PROTECT_STATUS_REPLY = new byte[] { 0x04, 0x55 };
        public static readonly byte[] CMD_SET_PROTECT = new byte[] { 0x84, 0x56 };
        public static readonly byte[] CMD_SET_PROTECT_REPLY = new byte[] { 0x04, 0x56 };
        public static readonly byte[] CMD_ADD_USER = new byte[] { 0x84, 0x57 };
        public static readonly byte[] CMD_ADD_USER_REPLY = new byte[] { 0x04, 0x57 };
        public static readonly byte[] CMD_DEL_USER = new byte[] { 0x84, 0x58 };
        public static readonly byte[] CMD_DEL_USER_REPLY = new byte[] { 0x04, 0x58 };
        public static readonly byte[] CMD_CHANGE_USER_GROUP = new byte[] { 0x84, 0x59 };
        public static readonly byte[] CMD_CHANGE_USER_GROUP_REPLY = new byte[] { 0x04, 0x59 };

        public static readonly byte[] CMD_RESET_PWD = new byte[] { 0x84, 0x5A };
        public static readonly byte[] CMD_RESET_PWD_REPLY = new byte[] { 0x04, 0x5A };

        public static readonly byte[] CMD_RESET_ADMIN_PWD = new byte[] { 0x84, 0x5E };
        public static readonly byte[] CMD_RESET_ADMIN_PWD_REPLY = new byte[] { 0x04, 0x5E };

        public static readonly byte[] CMD_VALIDATE_USER = new byte[] { 0x84, 0x5B };
        public static readonly byte[] CMD_VALIDATE_USER_REPLY = new byte[] { 0x04, 0x5B };
        public static readonly byte[] CMD_USER_LIST = new byte[] { 0x84, 0x5C };
        public static readonly byte[] CMD_USER_LIST_REPLY = new byte[] { 0x04, 0x5C };
        public static readonly byte[] CMD_EDIT_USER = new byte[] { 0x84, 0x5D };
        public static readonly byte[] CMD_EDIT_USER_REPLY = new byte[] { 0x04, 0x5D };
        public static readonly byte[] CMD_RESTORE_FACTORY_DEFAULTS = new byte[] { 0x84, 0x5F };
        public static readonly byte[] CMD_RESTORE_FACTORY_DEFAULTS_REPLY = new byte[] { 0x04, 0x5F };

        public static readonly byte[] CMD_ADD_DEVICE_GROUP = new byte[] { 0x84, 0x60 };
        public static readonly byte[] CMD_ADD_DEVICE_GROUP_REPLY = new byte[] { 0x04, 0x60 };
        public static readonly byte[] CMD_DEL_DEVICE_GROUP = new byte[] { 0x84, 0x61 };
        public static readonly byte[] CMD_DEL_DEVICE_GROUP_REPLY = new byte[] { 0x04, 0x61 };
        public static readonly byte[] CMD_DEL_DEVICE_GROUP_LIST = new byte[] { 0x84, 0x62 };
        public static readonly byte[] CMD_DEL_DEVICE_GROUP_LIST_REPLY = new byte[] { 0x04, 0x62 };
        public static readonly byte[] CMD_ADD_USER_GROUP = new byte[] { 0x84, 0x63 };
        public static readonly byte[] CMD_ADD_USER_GROUP_REPLY = new byte[] { 0x04, 0x63 };
        public static readonly byte[] CMD_DEL_USER_GROUP = new byte[] { 0x84, 0x64 };
        public static readonly byte[] CMD_DEL_USER_GROUP_REPLY = new byte[] { 0x04, 0x64 };
        public static readonly byte[] CMD_EDIT_USER_GROUP = new byte[] { 0x84, 0x65 };
        public static readonly byte[] CMD_EDIT_USER_GROUP_REPLY = new byte[] { 0x04, 0x65 };
        public static readonly byte[] CMD_USER_GROUP_LIST = new byte[] { 0x84, 0x66 };
        public static readonly byte[] CMD_USER_GROUP_LIST_REPLY = new byte[] { 0x04, 0x66 };

        /// <summary>
        /// Same bytes as CMD_USER_GROUP_LIST, and the reply matches CMD_USER_GROUP_LIST_REPLY.
        /// </summary>
        public static readonly byte[] CMD_LOG_ONOFF = new byte[] { 0x84, 0x66 };
        public static readonly byte[] CMD_LOG_ONOFF_REPLY = new byte[] { 0x04, 0x66 };
        /// <summary>
        /// A report ID with no matching request constant.
        /// </summary>
        public static readonly byte[] CMD_LOG_REPORT = new byte[] { 0x04, 0x67 };

        //硬件测试命令
        public static readonly byte[] CMD_DSP_FPGA_TEST = new byte[] { 0x80, 0x82 };   //DSP&&FPGA连接测试
        /// <summary>
        /// Hardware tests use 0x80 for requests and 0x00 for replies, second bytes 82 to 87.
        /// </summary>
        public static readonly byte[] CMD_DSP_FPGA_TEST_REPLY = new byte[] { 0x00, 0x82 };

        public static readonly byte[] CMD_RS232_TEST = new byte[] { 0x80, 0x83 };   //设备间RED通讯测试
        public static readonly byte[] CMD_RS232_TEST_REPLY = new byte[] { 0x00, 0x83 };

        /// <summary>
        /// No reply constant is defined for the output test.
        /// </summary>
        public static readonly byte[] CMD_GPIO_OUTPUT_TEST = new byte[] { 0x80, 0x84 };   //(LED)模拟量输出
        public static readonly byte[] CMD_GPIO_INPUT_TEST = new byte[] { 0x80, 0x85 };   //(GPIO)开关量输入
        public static readonly byte[] CMD_GPIO_INPUT_TEST_REPLY = new byte[] { 0x00, 0x85 };

        /// <summary>
        /// No reply constant is defined for the panel LED test either.
        /// </summary>
        public static readonly byte[] CMD_Panel_LED_TEST = new byte[] { 0x80, 0x86 };   //(PanelLED)模拟量输出
        public static readonly byte[] CMD_USB_AUDIO_TEST = new byte[] { 0x80, 0x87 };   //USB_AUDIO
        public static readonly byte[] CMD_USB_AUDIO_TEST_REPLY = new byte[] { 0x00, 0x87 };

    }
}
