/*
 * Keeps a bindable list of device records and wraps each change between DevicesChanging and
 * DevicesChanged events. RemoveDevice raises both events even when the ID is absent.
 * UpdateDeviceFrom raises them only when a match exists, and it copies into the existing record so
 * bound rows keep the same object. AddDevice does not check for a duplicate ID.
 */
using System;
using System.ComponentModel;

namespace IXRATOR
{
    public class CListDevice: BindingList<CDeviceRec>
    {
        public event Action<CListDevice> DevicesChanging;
        public event Action<CListDevice> DevicesChanged;

        public void AddDevice(CDeviceRec rec)
        {
            if (DevicesChanging != null)
                DevicesChanging(this);
            Add(rec);
            if (DevicesChanged != null)
                DevicesChanged(this);
        }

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

        public void UpdateDeviceFrom(CDeviceRec rec)
        {
            CDeviceRec recOld = GetByID(rec.DeviceID);
            if (recOld != null)
            {
                if (DevicesChanging != null)
                    DevicesChanging(this);
                recOld.CopyFrom(rec);
                if (DevicesChanged != null)
                    DevicesChanged(this);
            }
        }

        /// <summary>
        /// A linear scan that returns the first record with a matching ID, or null.
        /// </summary>
        private CDeviceRec GetByID(string deviceID)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].DeviceID == deviceID)
                    return this[i];
            }
            return null;
        }
    }
}
