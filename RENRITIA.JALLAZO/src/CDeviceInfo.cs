/*
 * Holds one device's identity, network settings and component version strings as plain fields,
 * plus the client it was reached through. The constructor allocates fixed-size byte buffers for
 * type, ID, name and the three IPv4 values, so code copying raw bytes into them can rely on those
 * lengths. InternalIP, Mask and Gateway format their four-byte buffers as text on every read.
 * ExpansionCard derives a label from flags on the client.
 */
using RENRITIA.Interfaces;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
{
    public class CDeviceInfo
    {
        /// <summary>
        /// May be null; ExpansionCard then returns an empty string.
        /// </summary>
        public CClient Client;
        /// <summary> 设备类型字节(4字节)，如:DM8-MC、DM16-MC等 </summary>
        public byte[] DeviceTypeBytes;
        /// <summary> 设备ID字节(20字节)，如:DM20001 </summary>
        public byte[] DeviceIdBytes;
        /// <summary> 设备名称字节(120字节) </summary>
        public byte[] DeviceNameBytes;
        /// <summary>设备类型枚举</summary>
        public EnumDeviceType DeviceType;
        /// <summary> 设备SN </summary>
        public string DeviceSN;
        /// <summary> 设备MAC地址 </summary>
        public string DeviceMAC;
        /// <summary> 设备ID，如:DM20001 </summary>
        public string DeviceID;
        /// <summary> 设备名称 </summary>
        public string DeviceName;
        /// <summary> 设备描述 </summary>
        public string DeviceDesc;
        /// <summary> 内部IP的字节 </summary>
        public byte[] InternalIPBytes;
        /// <summary> 子网掩码的字节 </summary>
        public byte[] MaskBytes;
        /// <summary> 网关的字节 </summary>
        public byte[] GatewayBytes;
        /// <summary> 是否启用自动IP </summary>
        public bool IsAutoIP;
        /// <summary> 密码 </summary>
        public string Password;
        /// <summary>固件版本</summary>
        public string FirmwareVersion;
        /// <summary>程序版本</summary>
        public string PPVersion;
        /// <summary>回声消除版本</summary>
        public string AECVersion;
        /// <summary>FPGA版本</summary>
        public string FPGAVersion;
        /// <summary>MCU版本</summary>
        public string MCUVersion;
        /// <summary>固件描述</summary>
        public string FirmwareDesc;
        /// <summary>程序描述</summary>
        public string PPDesc;
        /// <summary>回声消除描述</summary>
        public string AECDesc;
        /// <summary>FPGA描述</summary>
        public string FPGADesc;
        /// <summary>MCU描述</summary>
        public string MCUDesc;
        /// <summary>固件发布时间</summary>
        public string FirmwareReleaseTime;
        /// <summary>程序发布时间</summary>
        public string PPReleaseTime;
        /// <summary>回声消除发布时间</summary>
        public string AECReleaseTime;
        /// <summary>FPGA发布时间</summary>
        public string FPGAReleaseTime;
        /// <summary>MCU发布时间</summary>
        public string MCUReleaseTime;

        /// <summary>
        ///通讯链路中设备的IP，可能是设备的外部IP，也可能是映射IP
        /// </summary>
        public string IP;
        /// <summary>
        /// 内部IP
        /// </summary>
        public string InternalIP
        {
            get
            {
                // An all-zero buffer gives an empty string. Any other value is formatted by
                // Util.IPToStr from offset 0. The text is recomputed on every read, so writing
                // into InternalIPBytes is enough to change it.
                if (Util.BytesIsAllZero(InternalIPBytes))
                    return "";
                else
                    return Util.IPToStr(InternalIPBytes, 0);
            }
        }
        /// <summary>
        /// 子网掩码
        /// </summary>
        public string Mask
        {
            get
            {
                 // Same rule as InternalIP: all-zero bytes yield an empty string instead of a
                 // formatted address.
                 if (Util.BytesIsAllZero(MaskBytes))
                    return "";
                 else
                     return Util.IPToStr(MaskBytes, 0);
            }
        }
        /// <summary>
        /// 网关
        /// </summary>
        public string Gateway
        {
            get
            {
                // Same rule again; a gateway left as four zero bytes reads as an empty string.
                if (Util.BytesIsAllZero(GatewayBytes))
                    return "";
                else
                    return Util.IPToStr(GatewayBytes, 0);
            }
        }
        /// <summary>
        /// 扩展卡类型
        /// </summary>
        public string ExpansionCard 
        {
            get
            {
                // The flags are checked in order, so a client reporting both UltraNet and Dante is
                // labelled ULTRANET. With no client, or no flag set, the result stays empty.
                string _ExpansionCard = "";
                if (Client != null)
                {
                    if (Client.IsUltraNet)
                    {
                        _ExpansionCard = "ULTRANET";
                    }
                    else if (Client.IsDante)
                    {
                        _ExpansionCard = "DANTE";
                    }
                    else if (Client.InvalidCard)
                    {
                        _ExpansionCard = "Invalid";
                    }
                }
                return _ExpansionCard;
            }
        }
        public CDeviceInfo(CClient client)
        {
            Client = client;

            // Sizes match the documented widths: 4 bytes for type, 20 for ID and 120 for name. The
            // address, mask and gateway get 4 each. Allocating them here means the address
            // properties never see a null buffer.
            DeviceTypeBytes = new byte[4];
            DeviceIdBytes = new byte[20];
            DeviceNameBytes = new byte[120];
            InternalIPBytes = new byte[4];
            MaskBytes = new byte[4];
            GatewayBytes = new byte[4];
        }
    }
}
