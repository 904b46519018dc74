/*
 * Keeps the device list and grid, DevicesView, the open-device menu and the status-bar device menu
 * in step with device events from NetService.ClientManager. Each event is marshalled onto the
 * form's thread and applied to ListDevice first, then passed to DevicesView and both menus.
 * ListDevice's DevicesChanging and DevicesChanged events save and restore the grid's focused
 * device by ID around list updates. Each menu item carries its device ID in Tag, which is how it
 * is later found, updated, removed or opened.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.Data;
using DevExpress.XtraBars;

using Node;
using EventArgs = System.EventArgs;

namespace RENRITIA.JALLAZO
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, RENRITIA.Interfaces.IDesigner
    {
        void InitDeviceEvents()
        {
            SubscribeDevicesChangedEvent();
        }
        void SubscribeDevicesChangedEvent()
        {
            // The handler checks InvokeRequired, so this event may be raised on any thread.
            NetService.ClientManager.DeviceChanged += new Action<DeviceChangedArgs>(OnDeviceChanged);

            // These two handlers bracket a list change: the first records the focused device ID,
            // and the second rebinds the grid and refocuses that device.
            ListDevice.DevicesChanging += new Action<CListDevice>(DeviceGrid_DevicesChanging);
            ListDevice.DevicesChanged += new Action<CListDevice>(DeviceGrid_DevicesChanged);
        }

        private delegate void delegateOnDeviceChanged(DeviceChangedArgs args);

        void OnDeviceChanged(DeviceChangedArgs args)
        {
            // Invoke waits until the call has run on the form's thread; there InvokeRequired is
            // false, so the core handler runs.
            if (InvokeRequired)
                Invoke(new delegateOnDeviceChanged(OnDeviceChanged), new object[] { args });
            else
                OnDeviceChangedCore(args);
        }
        /// <summary>
        /// ListDevice is updated before DevicesView and the two menus are told of the same change.
        /// </summary>
        void OnDeviceChangedCore(DeviceChangedArgs args)
        {
            ListDevice_DeviceChanged(args);
            DevicesView.OnDeviceChanged(args);
            DeviceMenuList_DeviceChanged(args);
            StatusbarDeviceList_DeviceChanged(args);
        }
        void ListDevice_DeviceChanged(DeviceChangedArgs args)
        {
            // Change types not handled by the switch leave ListDevice as it is. Removal goes by
            // DeviceID only.
            switch (args.ChangedType)
            {
                case EnumChangedType.DeviceAdded:
                    ListDevice.AddDevice(args.DeviceRec);
                    break;
                case EnumChangedType.DeviceRemoved:
                    ListDevice.RemoveDevice(args.DeviceRec.DeviceID);
                    break;
                case EnumChangedType.DevicePropertiesChanged:
                    ListDevice.UpdateDeviceFrom(args.DeviceRec);
                    break;
                case EnumChangedType.AllDevicesRemoved:
                    ListDevice.Clear();
                    break;
            }
        }
        void DeviceGrid_DevicesChanging(CListDevice listDevice)
        {
            // The ID is captured before the list changes, because the focused row may point at a
            // different device afterwards.
            FocusDeviceID = UtilClient.GetSelectedDeviceID(gridDeviceView);
        }
        void DeviceGrid_DevicesChanged(CListDevice listDevice)
        {
            gridDevice.RefreshDataSource();
            SetDeviceGridFocus(FocusDeviceID);
        }
        /// <summary>
        /// A null ID leaves focus as it is. Otherwise the list is scanned in order, the index of
        /// the first matching device is converted to a grid row handle, and the device panel
        /// buttons are refreshed for the selected client. If no device has that ID, nothing
        /// changes.
        /// </summary>
        void SetDeviceGridFocus(String deviceID)
        {
            if (deviceID == null)
                return;

            for (int i = 0; i < ListDevice.Count; i++)
            {
                if (ListDevice[i].DeviceID == deviceID)
                {
                    int idx = gridDeviceView.GetRowHandle(i);

                    gridDeviceView.FocusedRowHandle = idx;
                    CClient client = GetSelectedClient();
                    UpdateDevicePanelButtons(client);

                    return;
                }
            }
        }

        void DeviceMenuList_DeviceChanged(DeviceChangedArgs args)
        {
            UpdateDeviceMenu(mOpenDeviceDesign, args);
        }
        void StatusbarDeviceList_DeviceChanged(DeviceChangedArgs args)
        {
            // Comparing link counts before and after means the caption changes only when the menu
            // gains or loses items. For example, with 3 links and a device added, c2 is 4 and the
            // caption becomes "4 devices online", while a properties change leaves the caption
            // untouched.
            int c1 = iStatusbarDeviceList.ItemLinks.Count;

            UpdateDeviceMenu(iStatusbarDeviceList, args);

            int c2 = iStatusbarDeviceList.ItemLinks.Count;

            if (c1 != c2)
                iStatusbarDeviceList.Caption = c2.ToString() + " devices online";
        }

        void UpdateDeviceMenu(BarSubItem menu, DeviceChangedArgs args)
        {
            switch (args.ChangedType)
            {
                case EnumChangedType.DeviceAdded:
                    AddDeviceToMenu(menu, args.DeviceRec);
                    break;
                case EnumChangedType.DeviceRemoved:
                    RemoveOfflineDeviceFromMenu(menu, args.DeviceRec);
                    break;
                case EnumChangedType.DevicePropertiesChanged:
                    UpdateDeviceMenuItem(menu, args.DeviceRec);
                    break;
                case EnumChangedType.AllDevicesRemoved:
                    RemoveAllDevicesFromMenu(menu);
                    break;
            }
        }
        void RemoveOfflineDeviceFromMenu(BarSubItem menu, CDeviceRec deviceRecord)
        {
            // Only the first link whose Tag equals the device ID is removed. The break also ends
            // the foreach right after RemoveLink changes the collection being iterated.
            foreach (BarItemLink link in menu.ItemLinks)
            {
                string deviceID = (string)link.Item.Tag;

                if (deviceRecord.DeviceID == deviceID)
                {
                    menu.RemoveLink(link);
                    break;
                }
            }
        }
        void RemoveAllDevicesFromMenu(BarSubItem menu)
        {
            menu.ItemLinks.Clear();
        }
        void UpdateDeviceMenuItem(BarSubItem menu, CDeviceRec deviceRecord)
        {
            // Caption and Enabled are written only when they differ from the record, and a device
            // with no item in the menu is ignored.
            BarButtonItem item = GetDeviceItemFromMenu(deviceRecord.DeviceID, menu);

            if (item != null)
            {
                if (item.Caption != deviceRecord.Caption)
                    item.Caption = deviceRecord.Caption;

                if (item.Enabled != deviceRecord.IsReadyOrConnected)
                    item.Enabled = deviceRecord.IsReadyOrConnected;
            }
        }
        void AddDeviceToMenu(BarSubItem menu, CDeviceRec deviceRecord)
        {
            // A null or empty DeviceName falls back to DeviceID, whereas later updates take
            // deviceRecord.Caption.
            string caption = string.IsNullOrEmpty(deviceRecord.DeviceName) ? deviceRecord.DeviceID : deviceRecord.DeviceName;
            BarButtonItem item = new BarButtonItem(barManager, caption);

            // The Tag holds the device ID that the lookup, removal and click handler match on.
            item.Tag = deviceRecord.DeviceID;
            item.Enabled = deviceRecord.IsReadyOrConnected;
            item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(DeviceMenuItem_Click);
            menu.AddItem(item);
        }
        BarButtonItem GetDeviceItemFromMenu(string deviceID, BarSubItem menu)
        {
            // Every link's Tag is cast to string, and the matching item is cast to BarButtonItem.
            // A null result means no link carries that ID.
            foreach (BarItemLink link in menu.ItemLinks)
            {
                string itemDevID = (string)link.Item.Tag;

                if (itemDevID == deviceID)
                    return (BarButtonItem)link.Item;
            }
            return null;
        }
        void DeviceMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string deviceID = (string)e.Item.Tag;

            OpenDesign(deviceID);
        }
    }
}
