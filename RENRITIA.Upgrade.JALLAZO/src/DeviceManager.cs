/*
 * Keeps a grid of devices in step with the clients of a NetServer, and runs per-device actions on
 * the client behind the focused grid row. The constructor binds a BindingList of CDeviceRec to the
 * grid and starts the server's monitor. A refresh moves onto the main form's thread and holds the
 * server's client lock in read mode. It marks every row for deletion, then replaces or adds one
 * row per client keyed by serial number, and finally removes the rows still marked. The static
 * LockDeviceList guards the list for all instances.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RENRITIA.DrawLib;
using System.Threading;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using System.Net.Sockets;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using System.Reflection;


namespace RENRITIA.Upgrade.JALLAZO
{
    public class DeviceManager
    {

        public NetServer Server;
        /// <summary>
        /// This initial list is replaced in the constructor before the grid is bound to it.
        /// </summary>
        public BindingList<CDeviceRec> ListDevice = new BindingList<CDeviceRec>();
        public EnumDeviceType DeviceType;

        GridControl DeviceGrid;
        GridView DeviceView;

        FormUpdateFirmware m_FormUpdateFirmware;

        FormUpgradeManager MainForm;

        /// <summary>
        /// JALLAZO devices listen on 10000 and every other device type on 10001.
        /// </summary>
        public int DeviceUdpServerPort { get { return DeviceType == EnumDeviceType.JALLAZO ? 10000 : 10001; } }
        public int DeviceTcpServerPort { get { return DeviceType == EnumDeviceType.JALLAZO ? 10000 : 10001; } }

        /// <summary>
        /// The UI-side UDP port stays 10000 whatever the device type.
        /// </summary>
        public int UiUdpServerPort { get { return 10000; } }

        /// <summary>
        /// The grid's default view must be a GridView with a "DeviceName" column, otherwise the
        /// cast yields null and the column lookup fails.
        /// </summary>
        public DeviceManager(EnumDeviceType deviceType, GridControl deviceGrid, FormUpgradeManager form)
        {
            MainForm = form;

            Server = new NetServer();
            DeviceType = deviceType;
            Server.Manager = this;

            DeviceGrid = deviceGrid;
            DeviceView = (DeviceGrid.DefaultView as GridView);
            ListDevice = new BindingList<CDeviceRec>();
            DeviceGrid.DataSource = ListDevice;

            // Sorting makes the on-screen row order differ from the list order, which is why
            // GetSelectedClient converts row handles.
            DeviceView.Columns["DeviceName"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;

            // Monitoring starts last, after Server.Manager is set and the grid is bound.
            Server.StartMonitor();
        }

        /// <summary>
        /// Only attempts a connection when the client is not yet connected, and refreshes the grid
        /// on success so the status column updates.
        /// </summary>
        public void Connect()
        {
            CClient client = GetSelectedClient();
            if (client == null)
            {
                CMsgBox.MsgBoxErr("No valid device.");
                return;
            }
            if (client.TcpNotConnected)
            {
                if (!client.ConnectToDevice())
                    CMsgBox.MsgBoxWarn("Can't connect device " + client.DeviceName, "");
                else
                    UpdateDeviceList();
            }
        }

        public void Disconnect()
        {
            CClient client = GetSelectedClient();
            if (client == null)
            {
                CMsgBox.MsgBoxErr("No valid device.");
                return;
            }
            if (!(client.TcpNotConnected))
            {
                // The refresh that follows drops this device's row once the client is no longer
                // among the server's clients.
                client.CloseAndRemove();
                UpdateDeviceList();
            }
        }

        public void SendConnect()
        {
            CClient client = GetSelectedClient();
            if (client == null)
            {
                CMsgBox.MsgBoxErr("No valid device.");
                return;
            }
            if (!client.TcpNotConnected)
            {
                client.SendConnectCmd();
                UpdateDeviceList();
            }
        }

        /// <summary>
        /// The dialog is kept in m_FormUpdateFirmware while it is open so that ShowDeviceInfo can
        /// route data to it. It is cleared afterwards, which makes ShowDeviceInfo return early.
        /// </summary>
        public void UpdateFirmware()
        {
            CClient client = GetSelectedClient();
            if (!CheckClient(client))
                return;

            m_FormUpdateFirmware = new FormUpdateFirmware();
            m_FormUpdateFirmware.Client = client;
            m_FormUpdateFirmware.DisplayDeviceSN(m_FormUpdateFirmware.Client.DeviceSN);
            m_FormUpdateFirmware.ShowDialog();
            m_FormUpdateFirmware.Dispose();

            m_FormUpdateFirmware = null;
        }

        public void SetFactoryInfo()
        {
            CClient client = GetSelectedClient();
            if (!CheckClient(client))
                return;

            FormWriteFactoryInfo form = new FormWriteFactoryInfo();
            
            form.Client = client;
            form.Manager = this;
            form.ShowDialog(MainForm);
            form.Dispose();
        }

        public void SetDeviceName()
        {
            CClient client = GetSelectedClient();
            if (!CheckClient(client))
                return;

            FormSetName form = new FormSetName();
            
            form.Client = client;
            form.ShowDialog(MainForm);
            form.Dispose();
        }

        public virtual void Test()
        {
        }

        /// <summary>
        /// Turns the focused view row handle into a data source index, because sorting reorders
        /// rows, and passes that index to Server.GetClientAt.
        /// </summary>
        protected CClient GetSelectedClient()
        {
            return Server.GetClientAt(DeviceView.GetDataSourceRowIndex(DeviceView.FocusedRowHandle));
        }

        /// <summary>
        /// Shows an error and returns false for a null or unconnected client, so callers only need
        /// to return.
        /// </summary>
        protected bool CheckClient(CClient client)
        {
            if (client == null || client.TcpNotConnected)
            {
                CMsgBox.MsgBoxErr("Device is not connected.");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// The default ReaderWriterLockSlim policy forbids recursion, so each method here enters
        /// only when the current thread does not already hold the write lock.
        /// </summary>
        public static ReaderWriterLockSlim LockDeviceList = new ReaderWriterLockSlim();

        CDelegate.delegateV1DeviceRec AddOrUpdateDeviceListFunc;
        /// <summary>
        /// Matches rows by DeviceSN and replaces only the first match. Calls from other threads are
        /// run synchronously on the main form's thread through Invoke.
        /// </summary>
        public void AddOrUpdateDeviceList(CDeviceRec rec)
        {
            if (CClient.IsStopping()) return;

            if (MainForm.InvokeRequired)
            {
                if (AddOrUpdateDeviceListFunc == null)
                    AddOrUpdateDeviceListFunc = new CDelegate.delegateV1DeviceRec(AddOrUpdateDeviceList);

                MainForm.Invoke(AddOrUpdateDeviceListFunc, new object[] { rec });
                return;
            }

            if (!LockDeviceList.IsWriteLockHeld)
                LockDeviceList.EnterWriteLock();
            try
            {
                bool isFound = false;
                for (int i = 0; i < ListDevice.Count; i++)
                {
                    if (ListDevice[i].DeviceSN == rec.DeviceSN)
                    {
                        // The new record has ToDelete false, so it survives the sweep. For
                        // example, if rows A and B are marked and only client A reports, A is
                        // replaced and B is later removed.
                        ListDevice[i] = rec;
                        isFound = true;
                        break;
                    }
                }
                if (!isFound)
                    ListDevice.Add(rec);
            }
            finally
            {
                if (LockDeviceList.IsWriteLockHeld)
                    LockDeviceList.ExitWriteLock();
            }
        }

        /// <summary>
        /// Does nothing while clients are stopping or the form is exiting. From other threads it
        /// re-invokes itself on the form and ignores any exception raised by Invoke.
        /// </summary>
        public void UpdateDeviceList()
        {
            if (CClient.IsStopping()) return;
            if (MainForm.IsExiting) return;

            if (MainForm.InvokeRequired)
            {
                if(!MainForm.IsDisposed)
                {
                    try { MainForm.Invoke(new MethodInvoker(UpdateDeviceList)); }
                    catch (Exception) { }
                }
                return;
            }
            
            UpdateDeviceListCore();
        }

        /// <summary>
        /// The server's client lock stays in read mode across all three steps, so writers using
        /// that lock wait until the sweep is finished.
        /// </summary>
        private void UpdateDeviceListCore()
        {
            if (!Server.LockClients.IsReadLockHeld)
                Server.LockClients.EnterReadLock();
            try
            {
                PrepareUpdateDeviceList();
                UpdateDeviceListFromClients();
                ClearDeletedDevicesFromList();
            }
            finally
            {
                if (Server.LockClients.IsReadLockHeld)
                    Server.LockClients.ExitReadLock();
            }
        }

        void PrepareUpdateDeviceList()
        {
            if (!LockDeviceList.IsWriteLockHeld)
                LockDeviceList.EnterWriteLock();
            try
            {
                // Rows are only flagged here; a row survives if UpdateDeviceListFromClients
                // replaces it with a fresh record.
                for (int i = ListDevice.Count - 1; i >= 0; i--)
                {
                    ListDevice[i].ToDelete = true;
                }
            }
            finally
            {
                if (LockDeviceList.IsWriteLockHeld)
                    LockDeviceList.ExitWriteLock();
            }
        }

        void UpdateDeviceListFromClients()
        {
            if (CClient.IsStopping()) return;

            foreach (CClient client in Server.Clients)
            {
                // The status text is derived from the TCP connection state.
                string status = "";
                if (client.TcpNotConnected)
                    status = "Not Connected";
                else
                    status = "Connected";

                // The row's IP is the address part of the client's ServerIP endpoint.
                CDeviceRec rec = new CDeviceRec(client.DeviceSN, client.DeviceName, client.ServerIP.Address.ToString(), status);
                rec.LastActiveTime = client.LastActiveTime;
                AddOrUpdateDeviceList(rec);
            }
        }

        void ClearDeletedDevicesFromList()
        {
            // If clients are stopping, the sweep is skipped and the marked rows stay in the list.
            if (CClient.IsStopping()) return;

            if (!LockDeviceList.IsWriteLockHeld)
                LockDeviceList.EnterWriteLock();
            try
            {
                // Iterates backwards so RemoveAt does not shift rows still to be visited. For
                // example, [A marked, B, C marked] becomes [B].
                for (int i = ListDevice.Count - 1; i >= 0; i--)
                {
                    if (ListDevice[i].ToDelete)
                    {
                        ListDevice.RemoveAt(i);
                    }
                }
            }
            finally
            {
                if (LockDeviceList.IsWriteLockHeld)
                    LockDeviceList.ExitWriteLock();
            }
        }

        CDelegate.delegateV1DeviceInfo ShowDeviceInfoFunc;

        /// <summary>
        /// Ignored unless the firmware dialog is open. The cached delegate re-runs this method on
        /// the dialog's thread.
        /// </summary>
        public void ShowDeviceInfo(CDeviceInfo devInfo)
        {
            if (m_FormUpdateFirmware == null) return;
            if (CClient.IsStopping()) return;

            if (ShowDeviceInfoFunc == null)
                ShowDeviceInfoFunc = new CDelegate.delegateV1DeviceInfo(ShowDeviceInfo);
            if (m_FormUpdateFirmware.InvokeRequired)
                m_FormUpdateFirmware.Invoke(ShowDeviceInfoFunc, new object[] { devInfo });
            else
            {
                m_FormUpdateFirmware.UpdateDeviceInfo(devInfo.DeviceSN, devInfo.FirmwareVersion, devInfo.FirmwareDesc);
            }
        }

        /// <summary>
        /// Changes the first matching row in place, with no lock or thread switch. CDeviceRec
        /// raises no change notifications, so the grid is refreshed explicitly.
        /// </summary>
        public void UpdateDeviceStatus(string deviceSN, string status)
        {
            if (CClient.IsStopping()) return;

            foreach (CDeviceRec rec in ListDevice)
            {
                if (rec.DeviceSN == deviceSN)
                {
                    rec.Status = status;
                    DeviceGrid.RefreshDataSource();
                    return;
                }
            }
        }

        /// <summary>
        /// Works the same way as UpdateDeviceStatus, but for the name column.
        /// </summary>
        public void UpdateDeviceName(string deviceSN, string deviceName)
        {
            if (CClient.IsStopping()) return;

            foreach (CDeviceRec rec in ListDevice)
            {
                if (rec.DeviceSN == deviceSN)
                {
                    rec.DeviceName = deviceName;
                    DeviceGrid.RefreshDataSource();
                    break;
                }
            }
        }
    }
}
