using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Threading;
using RENRITIA.DrawLib;
using RENRITIA.Utils;


namespace IXRATOR
{
    public class CClientManager
    {
        public static bool AttrChanged = false;

        private static int LastFindDeviceTime = int.MinValue;

        public List<CClient> Clients = new List<CClient>();

        public static AutoResetEvent ValueChangedEvent;

        private Thread threadPeriodic;

        private const int CLEANLOG_INTERVAL = 600000;
        private int LastCleanLogTime;

        private ReaderWriterLockSlim LockClients = new ReaderWriterLockSlim();

        public event Action<DeviceChangedArgs> DeviceChanged;

        public CClientManager()
        {
        }

        public CClient GetInUseDeviceByID(string deviceID)
        {
            CClient client = GetClientByID(deviceID);
            if (client != null && client.DeviceState.IsInUse)
                return client;
            else
                return null;
        }

        /// <summary>
        /// Find client by device id .
        /// Client is added to client list when device is online.
        /// return null if client is not found.
        /// </summary>
        public CClient GetClientByID(string deviceID)
        {
            if (deviceID != null)
            {
                for (int i = Clients.Count - 1; i >= 0; i--)
                {
                    CClient client = Clients[i];
                    if (deviceID == client.DeviceID)
                        return client;
                }
            }

            return null;
        }

        public CClient GetInUseClientByID(string deviceID)
        {
            CClient client = GetClientByID(deviceID);
            if (client != null && client.DeviceState.IsInUse)
                return client;
            else
                return null;
        }

        public CClient GetOnlineOrReadyOrConnectedClientByID(string deviceID)
        {
            CClient client = GetClientByID(deviceID);
            if (client != null && client.DeviceState.IsOnlineOrReadyOrConnected)
                return client;
            else
                return null;
        }

        public CClient GetConnectedClientByID(string deviceID)
        {
            CClient client = GetClientByID(deviceID);
            if (client != null && client.DeviceState.IsConnected)
                return client;
            else
                return null;
        }

        public CClient AddDevice()
        {
            return AddDevice(null);
        }

        private CClient AddDevice(TcpClient tcp)
        {
            CClient device = new CClient(tcp);

            if (!LockClients.IsWriteLockHeld) LockClients.EnterWriteLock();
            try
            {
                Clients.Add(device);
            }
            finally
            {
                if (LockClients.IsWriteLockHeld) LockClients.ExitWriteLock();
            }

            device.DeviceChanged += new Action<DeviceChangedArgs>(OnDeviceChanged);

            return device;
        }

        public CClient AddTcpConnection(TcpClient tcp)
        {
            CClient device = AddDevice(tcp);
            device.DeviceState.ToConnecting();
            device.DeviceState.LastActiveTime = Environment.TickCount;
            device.TcpProcessor.BeginRead();
            return device;
        }

        private void OnDeviceChanged(DeviceChangedArgs args)
        {
            if (DeviceChanged != null)
                DeviceChanged(args);
        }

        public void Stop()
        {
            if (!LockClients.IsWriteLockHeld) LockClients.EnterWriteLock();
            try
            {
                for (int i = Clients.Count - 1; i >= 0; i--)
                    Clients[i].Close();

                Clients.Clear();

                DeviceChangedArgs args = new DeviceChangedArgs();
                args.ChangedType = EnumChangedType.AllDevicesRemoved;
                OnDeviceChanged(args);
            }
            catch (System.Exception ex)
            {
                Log.Error("Exception in StopTcpServer(): " + ex.ToString());
            }
            finally
            {
                if (LockClients.IsWriteLockHeld) LockClients.ExitWriteLock();
            }

        }

        public void CleanDuplicationWhenConnected(CClient Client)
        {
            if (!LockClients.IsWriteLockHeld) LockClients.EnterWriteLock();
            try
            {
                foreach (CClient client in Clients)
                {
                    if (client != Client && Client.DeviceID == client.DeviceID && client.DeviceState.IsInUse)
                    {
                        client.CloseAndRemove();
                    }
                }
            }
            finally
            {
                if (LockClients.IsWriteLockHeld) LockClients.ExitWriteLock();
            }
        }

        public void StartMonitor()
        {
            if (threadPeriodic == null)
            {
                threadPeriodic = new Thread(ThreadFuncPeriodic);
                threadPeriodic.IsBackground = true;
                threadPeriodic.Start();
            }
        }

        private void ThreadFuncPeriodic()
        {
            ValueChangedEvent = new AutoResetEvent(false);
            while (!FormMain.Instance.Exiting)
            {
                DoPeriodicTasks();
            }
        }

        private void DoPeriodicTasks()
        {
            ValueChangedEvent.WaitOne(AppSettings.VALUE_SEND_INTERVAL);

            if (AttrChanged)
            {
                AttrChanged = false;
                bool success = DoTaskOfAttrChanged();
                if (!success) AttrChanged = true;
            }

            else
            {
                CleanDiscardClients();

                DoTaskOfCleanLog();
            }

        }

        private bool DoTaskOfAttrChanged()
        {
            bool success = true;

            if (!LockClients.IsReadLockHeld) LockClients.EnterReadLock();
            try
            {
                foreach (CClient client in Clients)
                {
                    if (client.AttrChanged)
                    {
                        if (!client.SendChangedAttrs()) success = false;
                    }
                }
            }
            finally
            {
                if (LockClients.IsReadLockHeld) LockClients.ExitReadLock();
            }

            return success;
        }

        private void DoTaskOfCleanLog()
        {
            if (Util.IsTimeElapsed(LastCleanLogTime, CLEANLOG_INTERVAL))
            {
                LastCleanLogTime = Environment.TickCount;

                LogCleaner.Clean();
            }
        }

        private void CleanDiscardClients()
        {
            if (!LockClients.IsWriteLockHeld) LockClients.EnterWriteLock();
            try
            {
                for (int i = Clients.Count - 1; i >= 0; i--)
                {
                    CClient client = Clients[i];
                    client.DiscardWhenTimeOut();
                    if (client.DeviceState.IsDiscard) Clients.RemoveAt(i);
                }
            }
            finally
            {
                if (LockClients.IsWriteLockHeld) LockClients.ExitWriteLock();
            }
        }
    }
}
