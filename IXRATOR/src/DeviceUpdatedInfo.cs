using System.Net.Sockets;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net;
using RENRITIA.DrawLib;
using RENRITIA.Utils;


namespace IXRATOR
{
    public class DeviceUpdatedInfo
    {
        public byte[] DeviceTypeBytes;

        /// <summary>
        /// Device ID bytes from deviceID[0] to deviceID[19]
        /// </summary>
        public byte[] DeviceIdBytes;

        public byte[] DeviceNameBytes;

        /// <summary>
        /// Device SN in string format
        /// </summary>
        public string DeviceSN;

        /// <summary>
        /// Device ID in string format
        /// </summary>
        public string DeviceID;

        public string DeviceName;


        public string FirmwareVersion;

        public EnumProtectionStatus ProtectionStatus;

        public int LastActiveTime;

        public IPEndPoint DeviceUdpIP;
        public string ConnectedIP;

    }
}
