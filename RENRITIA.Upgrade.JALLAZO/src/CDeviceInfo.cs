/*
 * Holds what is known about one device reached through a CClient: raw byte buffers, their decoded
 * type, serial number, MAC and name, and firmware version and description text.
 */
namespace RENRITIA.Upgrade.JALLAZO
{
    public class CDeviceInfo
    {
        public CClient Client;

        public byte[] DeviceTypeBytes;
        public byte[] DeviceSNBytes;
        public byte[] DeviceNameBytes;
        public EnumDeviceType DeviceType;
        public string DeviceSN;
        public string DeviceMAC;
        public string DeviceName;
        public string FirmwareVersion;
        public string FirmwareDesc;

        public CDeviceInfo(CClient client)
        {
            Client = client;
            // The buffers are preallocated at fixed sizes of 4, 20 and 120 bytes.
            DeviceTypeBytes = new byte[4];
            DeviceSNBytes = new byte[20];
            DeviceNameBytes = new byte[120];
        }
    }
}
