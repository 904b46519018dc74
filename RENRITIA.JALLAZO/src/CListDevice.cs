/*
 * Holds the device records bound to the UI. Each add, remove or update is placed between a
 * DevicesChanging and a DevicesChanged event, so listeners can act before and after it.
 */
using RENRITIA.Utils;
using System;
using System.ComponentModel;

namespace RENRITIA.JALLAZO
{
    public class CListDevice : BindingList<CDeviceRec>
    {
        public event Action<CListDevice> DevicesChanging;

        public event Action<CListDevice> DevicesChanged;

        public void AddDevice(CDeviceRec rec)
        {
            if(DevicesChanging!=null)
                DevicesChanging(this);

            this.Add(rec);
            if (DevicesChanged != null)
                DevicesChanged(this);
        }

        /// <summary>
        /// Both events fire even when no record has the given ID.
        /// </summary>
        public void RemoveDevice(string deviceID)
        {
            if (DevicesChanging != null)
                DevicesChanging(this);

            CDeviceRec rec = GetByID(deviceID);
            if (rec != null)
                Remove(rec);

            if (DevicesChanged != null)
                DevicesChanged(this);
        }

        /// <summary>
        /// When no record matches, it raises no events and does nothing.
        /// </summary>
        public void UpdateDeviceFrom(CDeviceRec rec)
        {
            CDeviceRec deviceRec = GetByID(rec.DeviceID);
            if (deviceRec != null)
            {
                if (DevicesChanging != null)
                    DevicesChanging(this);
                deviceRec.CopyFrom(rec);
                if (DevicesChanged != null)
                    DevicesChanged(this);
            }

        }

        /// <summary>
        /// Linear search that returns the first record with the given ID, or null.
        /// </summary>
        CDeviceRec GetByID(string deviceID)
        {
            for (int i = 0; i < this.Count; i++)
                if (this[i].DeviceID == deviceID)
                    return this[i];
            return null;
        }
    }
}
