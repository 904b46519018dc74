/*
 * A display record for one device in a list: ID, name, IP, status, protection, user and privilege,
 * plus boot, ready and warning flags. Stage and Caption are computed on read. CopyFrom overwrites
 * one record with another's values so an existing row can be refreshed in place.
 */
namespace RENRITIA.JALLAZO
{
    public class CDeviceRec
    {
        public string WarningString;

        public string DeviceID { get; set; }
        public string DeviceName { get; set; }
        public string IP { get; set; }
        public string Status { get; set; }
        public bool IsBoot = false;
        /// <summary>
        /// Depends only on IsBoot: true reads Booting, false reads Running.
        /// </summary>
        public string Stage { get { return IsBoot ? "Booting" : "Running"; } }
        public string Protection { get; set; }
        public string User { get; set; }
        public string Privilege { get; set; }
        public bool IsReadyOrConnected;
        public bool IsWarning { get; set; }
        /// <summary>
        /// Falls back to the ID when the name is null or empty; a record with name "" and ID "A1"
        /// shows "A1".
        /// </summary>
        public string Caption { get { return string.IsNullOrEmpty(DeviceName) ? DeviceID : DeviceName; } }

        /// <summary>
        /// DeviceName, Protection, User and Privilege stay null here, so Caption returns the empty
        /// DeviceID until a name is set.
        /// </summary>
        public CDeviceRec()
        {
            DeviceID = "";
            IP = "";
            Status = "";
            IsBoot = false;
            IsWarning = false;
        }
        public CDeviceRec(string deviceID, string deviceName, string ip, bool isBoot, string status)
        {
            DeviceID = deviceID;
            DeviceName = deviceName;
            IP = ip;
            Status = status;
            IsBoot = isBoot;
            IsWarning = false;
        }
        /// <summary>
        /// Copies every stored member except WarningString, which keeps its old value. Stage and
        /// Caption follow on their own because they are computed.
        /// </summary>
        public void CopyFrom(CDeviceRec rec)
        {
            DeviceID = rec.DeviceID;
            DeviceName = rec.DeviceName;
            IP = rec.IP;
            Status = rec.Status;
            Protection = rec.Protection;
            User = rec.User;
            Privilege = rec.Privilege;
            IsBoot = rec.IsBoot;
            IsReadyOrConnected = rec.IsReadyOrConnected;
            IsWarning = rec.IsWarning;
        }
    } 
}
