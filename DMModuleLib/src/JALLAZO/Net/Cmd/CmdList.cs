/*
 * Holds the fixed byte values of a command frame: the four-byte ASCII header "[DM8", the ']'
 * terminator, and two-byte command IDs grouped by feature. DM8000CmdPacker copies the header into
 * bytes 0-3 and then writes the ID at the fixed offset 4, so a header of any other length would
 * misalign its frame. Many IDs form request/reply pairs that share the second byte and differ only
 * in bit 0x80 of the first. readonly fixes only the references; the arrays stay writable and are
 * shared by every user, so their contents must not be changed.
 */
using System;
using RENRITIA.JALLAZO.Net.Cmd;

namespace JALLAZO.Net.Cmd
{

    /// <summary>
    /// 网络命令集中管理类.
    /// </summary>
    public class CmdList
    {

        /// <summary>
        /// 前缀.
        /// </summary>
        public static readonly byte[] CMD_HEAD = System.Text.ASCIIEncoding.ASCII.GetBytes("[DM8");

        /// <summary>
        /// 后缀.
        /// </summary>
        public static readonly byte CMD_END = Convert.ToByte(']');


        //广播查找设备
        public static readonly byte[] CMD_BOOT_BROADCAST = { 0x80, 0x00 };
        /// <summary>
        /// In this pair the second byte repeats the request's and only bit 0x80 of the first byte
        /// changes, so request 80 00 is answered by 00 00.
        /// </summary>
        public static readonly byte[] CMD_BOOT_BROADCAST_REPLY = { 0x00, 0x00 };
        //广播查找设备
        public static readonly byte[] CMD_BROADCAST = { 0x80, 0x01 };
        /// <summary>
        /// Differs from the boot broadcast pair above only in the second byte, 0x01 against 0x00.
        /// </summary>
        public static readonly byte[] CMD_BROADCAST_REPLY = { 0x00, 0x01 };
        //连接设备
        public static readonly byte[] CMD_CONNECT = { 0x80, 0x02 };
        /// <summary>
        /// Connect request 80 02 is answered by 00 02, clearing the high bit.
        /// </summary>
        public static readonly byte[] CMD_CONNECT_OK = { 0x00, 0x02 };
        //辅助命令
        public static readonly byte[] CMD_SUB_COMMAND = { 0x00, 0x04 };
        //获得设备基本信息
        public static readonly byte[] CMD_GET_DEVICE_INFO = { 0x00, 0x05 };
        /// <summary>
        /// Here the flip runs the other way: request 00 05 is answered by 80 05, so bit 0x80 alone
        /// does not show whether an ID is a request or a reply.
        /// </summary>
        public static readonly byte[] CMD_GET_DEVICE_INFO_REPLY = { 0x80, 0x05 };
        /// <summary>
        /// Second byte 0x17 is out of sequence with its neighbours; the order of declarations in
        /// this class does not affect any value.
        /// </summary>
        public static readonly byte[] CMD_ECHO = { 0x80, 0x17 };
        public static readonly byte[] CMD_ECHO_REPLY = { 0x00, 0x17 };
        //Tick设备,客户端向设备发送Tick
        public static readonly byte[] CMD_TICK = { 0x80, 0x06 };
        /// <summary>
        /// Tick request 80 06 and reply 00 06 flip the bit in the same direction as the connect
        /// pair.
        /// </summary>
        public static readonly byte[] CMD_TICK_REPLY = { 0x00, 0x06 };
        //TI设备启动完毕,客户端认为连接已建立
        public static readonly byte[] CMD_DEVICE_READY = { 0x80, 0x07 };
        //TI连接
        public static readonly byte[] CMD_BOOT_CONNECT = { 0x80, 0x08 };
        /// <summary>
        /// Pairs with CMD_BOOT_CONNECT (80 08); no reply constant is declared for CMD_DEVICE_READY
        /// (80 07).
        /// </summary>
        public static readonly byte[] CMD_BOOT_CONNECT_OK = { 0x00, 0x08 };
        //Activate the new firmware
        //客户端命令设备进入Norm模式
        public static readonly byte[] CMD_ENTER_MAIN = { 0x00, 0x09 };
        /// <summary>
        /// Request 00 09 is answered by 80 09, the same direction as the device-info pair.
        /// </summary>
        public static readonly byte[] CMD_ENTER_MAIN_REPLY = { 0x80, 0x09 };
        public static readonly byte[] CMD_REBOOT = { 0x00, 0x0A };
        public static readonly byte[] CMD_REBOOT_REPLY = { 0x80, 0x0A };
        //获得设备设计版ID
        public static readonly byte[] CMD_GET_DESIGN_VERSION = { 0x00, 0x0B };
        public static readonly byte[] CMD_GET_DESIGN_VERSION_REPLY = { 0x80, 0x0B };
        /// <summary>
        /// Get (0x0C) and set (0x0D) port info use consecutive second bytes, and each reply sets
        /// bit 0x80.
        /// </summary>
        public static readonly byte[] CMD_GET_PORT_INFO = { 0x00, 0x0C };
        public static readonly byte[] CMD_GET_PORT_INFO_REPLY = { 0x80, 0x0C };
        public static readonly byte[] CMD_SET_PORT_INFO = { 0x00, 0x0D };
        public static readonly byte[] CMD_SET_PORT_INFO_REPLY = { 0x80, 0x0D };
        public static readonly byte[] CMD_FIND_DEVICE = { 0x00, 0x0E };
        public static readonly byte[] CMD_FIND_DEVICE_REPLY = { 0x80, 0x0E };
        //定时广播设备作为自动搜索设备的一种方式
        public static readonly byte[] CMD_BROADCAST_DEVICEINFO = { 0x80, 0x0F };
        /// <summary>
        /// The download request 00 10 is answered by a confirm, 80 10; the broadcast device-info ID
        /// 80 0F just above has no partner.
        /// </summary>
        public static readonly byte[] CMD_DOWNLOAD_REQUEST = { 0x00, 0x10 };
        public static readonly byte[] CMD_DOWNLOAD_CONFIRM = { 0x80, 0x10 };
        public static readonly byte[] CMD_DOWNLOAD_DESIGN = { 0x00, 0x11 };
        public static readonly byte[] CMD_DOWNLOAD_DESIGN_REPLY = { 0x80, 0x11 };
        /// <summary>
        /// Preset (0x13) is declared before link (0x12), and CMD_DOWNLOAD_LINK has no reply
        /// constant.
        /// </summary>
        public static readonly byte[] CMD_DOWNLOAD_PRESET = { 0x00, 0x13 };
        public static readonly byte[] CMD_DOWNLOAD_PRESET_REPLY = { 0x80, 0x13 };
        public static readonly byte[] CMD_DOWNLOAD_LINK = { 0x00, 0x12 };
        /// <summary>
        /// The upload-link pair is 00 18 and 80 18, named ASK and LINK instead of REQUEST and
        /// REPLY.
        /// </summary>
        public static readonly byte[] CMD_UPLOAD_LINK_ASK = { 0x00, 0x18 };
        public static readonly byte[] CMD_UPLOAD_LINK = { 0x80, 0x18 };
        /// <summary>
        /// Upload request 00 15 pairs with CMD_UPLOAD_DESIGN 80 15; CMD_UPLOAD_PRESET 80 16 has no
        /// 00 16 counterpart in this class.
        /// </summary>
        public static readonly byte[] CMD_UPLOAD_REQUEST = { 0x00, 0x15 };
        public static readonly byte[] CMD_UPLOAD_DESIGN = { 0x80, 0x15 };
        public static readonly byte[] CMD_UPLOAD_PRESET = { 0x80, 0x16 };
        /// <summary>
        /// Upgrade uses 0x1A for request and confirm and 0x1B for part and part reply, with each
        /// pair differing only in bit 0x80.
        /// </summary>
        public static readonly byte[] CMD_UPGRADE_REQUEST = { 0x00, 0x1A };
        public static readonly byte[] CMD_UPGRADE_CONFIRM = { 0x80, 0x1A };
        public static readonly byte[] CMD_UPGRADE_PART = { 0x00, 0x1B };
        public static readonly byte[] CMD_UPGRADE_PART_REPLY = { 0x80, 0x1B };
        //设备状态变化（定时刷新需要的部分），设备主动向已连接的客户端发送，告知状态变化
        public static readonly byte[] CMD_DEVICE_STATUS = { 0x80, 0x1C };
        /// <summary>
        /// Like CMD_DEVICE_STATUS (80 1C), CMD_DEVICE_REPORT (80 1D) has no partner with the high
        /// bit cleared.
        /// </summary>
        public static readonly byte[] CMD_DEVICE_REPORT = { 0x80, 0x1D };
        //设备管理模块“发送管理对象模块信息”
        public static readonly byte[] CMD_SEND_MODULE = { 0x00, 0x20 };
        public static readonly byte[] CMD_SEND_MODULE_REPLY = { 0x80, 0x20 };
        //设备管理模块“发送管理对象模块节点属性值”,先给一个Slot发时使用此命令
        public static readonly byte[] CMD_SEND_ATTR = { 0x00, 0x21 };
        /// <summary>
        /// The batch form below uses 0x26, because 0x22 through 0x25 are already taken by the
        /// module-tree commands that follow.
        /// </summary>
        public static readonly byte[] CMD_SEND_ATTR_REPLY = { 0x80, 0x21 };
        //设备管理模块“发送管理对象模块节点属性值”,后续可直接批量发送给slot
        public static readonly byte[] CMD_SEND_ATTRS = { 0x00, 0x26 };
        public static readonly byte[] CMD_SEND_ATTRS_REPLY = { 0x80, 0x26 };
        //设备配置模块树形结构相关
        public static readonly byte[] CMD_MODULE_REQUEST = { 0x00, 0x22 };
        /// <summary>
        /// Module, attribute and status requests (0x22 to 0x24) each start with 00 and are answered
        /// by the same ID starting with 80.
        /// </summary>
        public static readonly byte[] CMD_MODULE_REPLY = { 0x80, 0x22 };
        public static readonly byte[] CMD_ATTR_REQUEST = { 0x00, 0x23 };
        public static readonly byte[] CMD_ATTR_REPLY = { 0x80, 0x23 };
        public static readonly byte[] CMD_STATUS_REQUEST = { 0x00, 0x24 };
        public static readonly byte[] CMD_STATUS_REPORT = { 0x80, 0x24 };
        /// <summary>
        /// Attribute update reverses that order: the 80-prefixed ID is the one sent, and its reply
        /// is 00 25.
        /// </summary>
        public static readonly byte[] CMD_ATTR_UPDATE = { 0x80, 0x25 };//属性刷新
        public static readonly byte[] CMD_ATTR_UPDATE_REPLY = { 0x00, 0x25 };
        //设备配置模块树形结构相关，客户端与设备改善界面状态命令
        public static readonly byte[] CMD_STATUS_OPEN = { 0x00, 0x30 };
        /// <summary>
        /// Open (00 30) and close (00 31) have no reply constants, and CMD_STATUS_UPDATE reuses
        /// second byte 0x30 with the high bit set.
        /// </summary>
        public static readonly byte[] CMD_STATUS_CLOSE = { 0x00, 0x31 };
        public static readonly byte[] CMD_STATUS_UPDATE = { 0x80, 0x30 };
        /// <summary>
        /// The newer attributes update sits at 0x32 with the usual 00-to-80 flip, separate from
        /// CMD_ATTR_UPDATE at 0x25.
        /// </summary>
        public static readonly byte[] CMD_ATTRS_UPDATE_NEW = { 0x00, 0x32 };
        public static readonly byte[] CMD_ATTRS_UPDATE_NEW_REPLY = { 0x80, 0x32 };
        //预设模块管理相关
        public static readonly byte[] CMD_RECALL_PRESET = { 0x00, 0x40 };
        /// <summary>
        /// Preset management occupies 0x40 to 0x44; recall, add, delete and save are 00-prefixed
        /// requests with 80-prefixed replies.
        /// </summary>
        public static readonly byte[] CMD_RECALL_PRESET_REPLY = { 0x80, 0x40 };
        public static readonly byte[] CMD_ADD_PRESET = { 0x00, 0x41 };
        public static readonly byte[] CMD_ADD_PRESET_REPLY = { 0x80, 0x41 };
        public static readonly byte[] CMD_DELETE_PRESET = { 0x00, 0x42 };
        public static readonly byte[] CMD_DELETE_PRESET_REPLY = { 0x80, 0x42 };
        public static readonly byte[] CMD_SAVE_PRESET = { 0x00, 0x43 };
        public static readonly byte[] CMD_SAVE_PRESET_REPLY = { 0x80, 0x43 };
        /// <summary>
        /// CMD_DEVICE_RECALL_PRESET is the one preset ID in this group whose request is
        /// 80-prefixed, and it is answered by 00 44.
        /// </summary>
        public static readonly byte[] CMD_DEVICE_RECALL_PRESET = { 0x80, 0x44 };
        public static readonly byte[] CMD_DEVICE_RECALL_PRESET_REPLY = { 0x00, 0x44 };

        //设定设置时间
        public static readonly byte[] CMD_SetDateTime = { 0x80, 0x47 };
        /// <summary>
        /// Date-time setting (0x47) and the extended device info below (0x48) both set bit 0x80 on
        /// the request and clear it on the reply.
        /// </summary>
        public static readonly byte[] CMD_SetDateTime_Reply = { 0x00, 0x47 };

        //扩展获得设备基本信息
        public static readonly byte[] CMD_GetDeviceInfoExtend = { 0x80, 0x48 };
        public static readonly byte[] CMD_GetDeviceInfoExtend_Reply = { 0x00, 0x48 };

        //1.装置信息修改模块	
        //暂时定为：修改装置的设备ID
        public static readonly byte[] CMD_SET_FACTORY_INFO = { 0x00, 0x50 };
        /// <summary>
        /// Factory info, name description, internal IP, IP and auto-IP query take 0x50 to 0x54 in
        /// order, each with an 80-prefixed reply.
        /// </summary>
        public static readonly byte[] CMD_SET_FACTORY_INFO_REPLY = { 0x80, 0x50 };
        //修改高级名称标识
        public static readonly byte[] CMD_SET_DEVICE_NAME_DESC = { 0x00, 0x51 };
        public static readonly byte[] CMD_SET_DEVICE_NAME_DESC_REPLY = { 0x80, 0x51 };
        //修改IP信息
        public static readonly byte[] CMD_SET_INTERNAL_IP = { 0x00, 0x52 };
        public static readonly byte[] CMD_SET_INTERNAL_IP_REPLY = { 0x80, 0x52 };
        public static readonly byte[] CMD_SET_IP = { 0x00, 0x53 };
        public static readonly byte[] CMD_SET_IP_REPLY = { 0x80, 0x53 };
        public static readonly byte[] CMD_GET_IP_ISAUTO = { 0x00, 0x54 };
        public static readonly byte[] CMD_GET_IP_ISAUTO_REPLY = { 0x80, 0x54 };


        //3rd Party Telnet
        public static readonly byte[] CMD_Set_Telnet_3rd_Party = { 0x00, 0x6A };
        /// <summary>
        /// The third-party group (0x6A to 0x6C) is declared ahead of the 0x55 to 0x5F protection
        /// group, although its values are higher.
        /// </summary>
        public static readonly byte[] CMD_Set_Telnet_3rd_Party_REPLY = { 0x80, 0x6A };

        public static readonly byte[] CMD_Set_SSH_3rd_Party = { 0x00, 0x6B };
        public static readonly byte[] CMD_Set_SSH_3rd_Party_REPLY = { 0x80, 0x6B };

        /// <summary>
        /// The get-configs reply is named _Reply rather than _Info_Reply, but its value 80 6C still
        /// mirrors 00 6C.
        /// </summary>
        public static readonly byte[] CMD_Get_3rd_Configs_Info = { 0x00, 0x6C };
        public static readonly byte[] CMD_Get_3rd_Configs_Reply = { 0x80, 0x6C };


        //2.用户和界面保护模块
        //保护状态命令
        public static readonly byte[] CMD_PROTECT_STATUS = { 0x00, 0x55 };
        /// <summary>
        /// Protection and user-account commands run from 0x55 to 0x5F, and each of them is a
        /// 00-prefixed request with an 80-prefixed reply.
        /// </summary>
        public static readonly byte[] CMD_PROTECT_STATUS_REPLY = { 0x80, 0x55 };
        //设置锁定
        public static readonly byte[] CMD_SET_PROTECT = { 0x00, 0x56 };
        public static readonly byte[] CMD_SET_PROTECT_REPLY = { 0x80, 0x56 };
        //添加一个普通用户账户
        public static readonly byte[] CMD_ADD_USER = { 0x00, 0x57 };
        public static readonly byte[] CMD_ADD_USER_REPLY = { 0x80, 0x57 };
        //删除一个普通用户账户
        public static readonly byte[] CMD_DEL_USER = { 0x00, 0x58 };
        public static readonly byte[] CMD_DEL_USER_REPLY = { 0x80, 0x58 };
        //修改用户账号的密码
        public static readonly byte[] CMD_CHANGE_PWD = { 0x00, 0x59 };
        public static readonly byte[] CMD_CHANGE_PWD_REPLY = { 0x80, 0x59 };
        //重置普通用户账号的密码
        public static readonly byte[] CMD_RESET_PWD = { 0x00, 0x5a };
        /// <summary>
        /// Hex digits are lower case here (0x5a, 0x5e) and upper case elsewhere; C# reads 0x5a and
        /// 0x5A as the same value.
        /// </summary>
        public static readonly byte[] CMD_RESET_PWD_REPLY = { 0x80, 0x5a };
        //重置特殊用户账号的密码
        public static readonly byte[] CMD_RESET_ADMIN_PWD = { 0x00, 0x5e };
        /// <summary>
        /// Admin password reset (0x5E) is declared before validate (0x5B), list (0x5C) and
        /// privilege (0x5D).
        /// </summary>
        public static readonly byte[] CMD_RESET_ADMIN_PWD_REPLY = { 0x80, 0x5e };
        //验证用户账号密码&获得用户账号登陆权限
        public static readonly byte[] CMD_VALIDATE_USER = { 0x00, 0x5B };
        public static readonly byte[] CMD_VALIDATE_USER_REPLY = { 0x80, 0x5B };
        //用户列表维护
        public static readonly byte[] CMD_USER_LIST = { 0x00, 0x5C };
        public static readonly byte[] CMD_USER_LIST_REPLY = { 0x80, 0x5C };
        //修改用户账号的权限
        public static readonly byte[] CMD_CHANGE_PRIVILEGE = { 0x00, 0x5D };
        public static readonly byte[] CMD_CHANGE_PRIVILEGE_REPLY = { 0x80, 0x5D };
        //Reset Protect Info
        public static readonly byte[] CMD_RESTORE_FACTORY_DEFAULTS = { 0x00, 0x5F };
        public static readonly byte[] CMD_RESTORE_FACTORY_DEFAULTS_REPLY = { 0x80, 0x5F };

        //Log onoff
        public static readonly byte[] CMD_LOG_ONOFF = { 0x00, 0x60 };
        /// <summary>
        /// The log switch pairs 00 60 with 80 60, while CMD_LOG_REPORT 80 61 below has no 00 61
        /// counterpart.
        /// </summary>
        public static readonly byte[] CMD_LOG_ONOFF_REPLY = { 0x80, 0x60 };
        //Log Report
        public static readonly byte[] CMD_LOG_REPORT = { 0x80, 0x61 };


        //基带DSP，FPGA测试
        public static readonly byte[] CMD_DSP_FPGA_TEST = { 0x00, 0x62 };
        /// <summary>
        /// Hardware tests take 0x62 to 0x67; the GPIO output (0x64) and panel LED (0x66) tests have
        /// no reply constants.
        /// </summary>
        public static readonly byte[] CMD_DSP_FPGA_TEST_REPLY = { 0x80, 0x62 };
        //232设备侧测试
        public static readonly byte[] CMD_RS232_TEST = { 0x00, 0x63 };
        public static readonly byte[] CMD_RS232_TEST_REPLY = { 0x80, 0x63 };
        //GPIO输出测试
        public static readonly byte[] CMD_GPIO_OUTPUT_TEST = { 0x00, 0x64 };
        //GPIO输入测试
        public static readonly byte[] CMD_GPIO_INPUT_TEST = { 0x00, 0x65 };
        public static readonly byte[] CMD_GPIO_INPUT_TEST_REPLY = { 0x80, 0x65 };
        //Panel LED测试
        public static readonly byte[] CMD_Panel_LED_TEST = { 0x00, 0x66 };
        public static readonly byte[] CMD_USB_AUDIO_TEST = { 0x00, 0x67 };
        public static readonly byte[] CMD_USB_AUDIO_TEST_REPLY = { 0x80, 0x67 };


        //用于DM平台向设备发送升级信息
        public static readonly byte[] CMD_SendMinDataToClient = { 0x84, 0x06 };
        /// <summary>
        /// This group uses first bytes 0x84 and 0x04 instead of 0x80 and 0x00, again differing only
        /// in bit 0x80. Its second bytes 0x06 to 0x08 repeat those of tick, device-ready and
        /// boot-connect, so only the first byte keeps these IDs apart.
        /// </summary>
        public static readonly byte[] CMD_SendMinDataToClient_Reply = { 0x04, 0x06 };
        //用于设备向DM平台发送升级请求
        public static readonly byte[] CMD_SendMinDataToServer_Request = { 0x84, 0x07 };
        public static readonly byte[] CMD_SendMinDataToServer_Reply = { 0x04, 0x07 };
        //设备向平台发送进度信息
        public static readonly byte[] CMD_SendProgressState_Request = { 0x84, 0x08 };
        public static readonly byte[] CMD_SendProgressState_Reply = { 0x04, 0x08 };
        //请求设备目录列表
        public static readonly byte[] CMD_ListDirs_Request = { 0x84, 0x11 };
        /// <summary>
        /// Directory commands run from 0x11 to 0x15, each request 84-prefixed and each reply
        /// 04-prefixed.
        /// </summary>
        public static readonly byte[] CMD_ListDirs_Reply = { 0x04, 0x11 };
        //平台要求设备创建一个目录
        public static readonly byte[] CMD_CreateDir_Request = { 0x84, 0x12 };
        public static readonly byte[] CMD_CreateDir_Reply = { 0x04, 0x12 };
        //平台要求设备删除一个目录
        public static readonly byte[] CMD_DelDir_Request = { 0x84, 0x13 };
        public static readonly byte[] CMD_DelDir_Reply = { 0x04, 0x13 };
        //平台要求设备重命名目录
        public static readonly byte[] CMD_RenameDir_Request = { 0x84, 0x14 };
        public static readonly byte[] CMD_RenameDir_Reply = { 0x04, 0x14 };
        //要求设备给出目录信息
        public static readonly byte[] CMD_DirInfo_Request = { 0x84, 0x15 };
        public static readonly byte[] CMD_DirInfo_Reply = { 0x04, 0x15 };
        //请求设备文件列表
        public static readonly byte[] CMD_ListFiles_Request = { 0x84, 0x16 };
        /// <summary>
        /// File list (0x16) and pull (0x17) keep the pattern of an 84-prefixed request and an
        /// 04-prefixed reply.
        /// </summary>
        public static readonly byte[] CMD_ListFiles_Reply = { 0x04, 0x16 };
        //要求设备发文件（上传）
        public static readonly byte[] CMD_PullFile_Request = { 0x84, 0x17 };
        public static readonly byte[] CMD_PullFile_Reply = { 0x04, 0x17 };
        //要求设备提储文件（下载）
        public static readonly byte[] CMD_PushFile_Request = { 0x04, 0x18 };
        /// <summary>
        /// From the push command on, requests start with 0x04, and here the reply carries 0x84.
        /// </summary>
        public static readonly byte[] CMD_PushFile_Reply = { 0x84, 0x18 };
        //要求设备删除文件
        public static readonly byte[] CMD_DelFile_Request = { 0x04, 0x19 };
        public static readonly byte[] CMD_DelFile_Reply = { 0x04, 0x19 };
        //要求设备重命名文件
        public static readonly byte[] CMD_RenameFile_Request = { 0x04, 0x1A };
        /// <summary>
        /// Second byte 0x1A is shared with the upgrade pair, and 0x1B below with the upgrade-part
        /// pair; first byte 0x04 keeps these values distinct from their 0x00 and 0x80 forms.
        /// </summary>
        public static readonly byte[] CMD_RenameFile_Reply = { 0x04, 0x1A };
        //文件的属性
        public static readonly byte[] CMD_FileInfo_Request = { 0x04, 0x1B };
        public static readonly byte[] CMD_FileInfo_Reply = { 0x04, 0x1B };
        //拷贝文件
        public static readonly byte[] CMD_CopyFile_Request = { 0x04, 0x1C };
        /// <summary>
        /// Second byte 0x1C also appears in CMD_DEVICE_STATUS (80 1C), and the first byte 0x04
        /// tells this ID apart.
        /// </summary>
        public static readonly byte[] CMD_CopyFile_Reply = { 0x04, 0x1C };
    }
}
