/*
 * One row of the device grid: serial number, name, IP and status text, plus the flag the manager
 * uses to drop rows that no client still reports.
 */
namespace RENRITIA.Upgrade.JALLAZO
{
    public class CDeviceRec
    {
        public string DeviceSN
        {
            get;
            set;
        }

        public string DeviceName
        {
            get;
            set;
        }

        public string IP
        {
            get;
            set;
        }

        public string Status
        {
            get;
            set;
        }

        /// <summary>
        /// int.MinValue stands for no activity recorded yet.
        /// </summary>
        public int LastActiveTime = int.MinValue;
        public bool ToDelete = false;

        public CDeviceRec()
        {
            // DeviceName is left null here, unlike the other text properties.
            DeviceSN = "";
            IP = "";
            Status = "";
        }

        public CDeviceRec(string deviceID, string deviceName, string ip, string status)
        {
            DeviceSN = deviceID;
            DeviceName = deviceName;
            IP = ip;
            Status = status;
        }
    }
}
