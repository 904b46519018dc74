using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using RENRITIA.Utils;
using RENRITIA.Interfaces;

namespace RENRITIA.JALLAZO
{
    public class CClientManager
    {
        public event Action<DeviceChangedArgs> DeviceChanged;

        #region ------------------------ clients operation ------------------------
        
        public List<CClient> Clients = new List<CClient>();
        private ReaderWriterLockSlim LockClients = new ReaderWriterLockSlim();

        public static AutoResetEvent ValueChangedEvent;

        public static bool AttrChanged = false;
        
        public CClientManager()
        {
          
        }

        public CClient GetInUseDeviceByID(string deviceID)
        {
            CClient client = GetClientByID(deviceID);
            if (client != null && client.DeviceState.IsInUse)
                return client;

            return null;
        }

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

            return null;
        }

        public CClient GetOnlineOrReadyOrConnectedClientByID(string deviceID)
        {
            CClient client = GetClientByID(deviceID);
            if (client != null && client.DeviceState.IsOnlineOrReadyOrConnected)
                return client;

            return null;
        }

        public CClient GetConnectedClientByID(string deviceID)
        {
            CClient client = GetClientByID(deviceID);
            if (client != null && client.DeviceState.IsConnected)
                return client;

            return null;
        }


        /// <summary>
        /// used by udp broadcast, not accept tcp connection
        /// </summary>
        /// <returns></returns>
        public CClient AddDevice()
        {
            return AddDevice(null);
        }


        /// <summary>
        /// used by find reply
        /// tcp has already been established
        /// </summary>
        /// <param name="tcp"></param>
        /// <returns></returns>
        private CClient AddDevice(TcpClient tcp)
        {
            // do not generate protection status for yet
            CClient newClient = new CClient(tcp);

            // thread save
            if (!LockClients.IsWriteLockHeld)
                LockClients.EnterWriteLock();
            try
            {
                Clients.Add(newClient); 
            }
            finally
            {
                if (LockClients.IsWriteLockHeld)
                    LockClients.ExitWriteLock(); 
            }

            newClient.DeviceChanged += OnDeviceChanged;
            return newClient;
        }

        public CClient AddTcpConnection(TcpClient tcp)
        {
            CClient newClient = AddDevice(tcp);
            newClient.DeviceState.ToConnecting();
            newClient.DeviceState.LastActiveTime = Environment.TickCount;

            //  start listen protection status from client
            newClient.TcpProcessor.BeginRead();

            return newClient;
        }

        private void OnDeviceChanged(DeviceChangedArgs args)
        {
            if (DeviceChanged != null)
                DeviceChanged(args);
        }

        #endregion


        #region --------------------------- monitor ------------------------------

        private static int LastFindDeviceTime = Int32.MinValue;

        private Thread threadPeriodic = null;

        public void StartMonitor()
        {
            if (threadPeriodic == null)
            {
                threadPeriodic = new Thread(new ThreadStart(ThreadFuncPeriodic));
                threadPeriodic.IsBackground = true;
                threadPeriodic.Start();
            }
        }

        void ThreadFuncPeriodic()
        {
            ValueChangedEvent = new AutoResetEvent(false);
            while (!FormMain.Instance.Exiting)
            {
                DoPeriodicTasks();
            }
        }

        void DoPeriodicTasks()
        {
            // CAUTION: longest wait time must be lower than CTcpProcessor read timeout.
            // if cannot receive report because of this, will cause disconnect for aceUpdate SDK.
            ValueChangedEvent.WaitOne(AppSettings.VALUE_SEND_INTERVAL);

            if (CClientManager.AttrChanged)
            {
                CClientManager.AttrChanged = false;
                // timer for attr changed, wait some time to prevent continous send
                bool success = DoTaskOfAttrChanged();
                // if not send, set AttrChanged to true, make change sent in next round
                if (!success)
                    CClientManager.AttrChanged = true;
            }
            else
            {
                CleanDiscardClients();
                DoTaskOfCleanLog();
            }
        }

        bool DoTaskOfAttrChanged()
        {
            bool success = true;

            if (!LockClients.IsReadLockHeld)
                LockClients.EnterReadLock();
            try
            {
                foreach (CClient client in Clients)
                {
                    if (client.AttrChanged)
                    {
                        if (!client.SendChangedAttrs())
                            success = false;
                    }
                }
            }
            finally
            {
                if (LockClients.IsReadLockHeld)
                    LockClients.ExitReadLock();
            }

            return success;
        }

        const int CLEANLOG_INTERVAL = 10 * 60 * 1000;  // 10 minutes

        private int LastCleanLogTime = 0;

        void DoTaskOfCleanLog()
        {
            if (Util.IsTimeElapsed(LastCleanLogTime, CLEANLOG_INTERVAL))
            {
                LastCleanLogTime = Environment.TickCount;
                LogCleaner.Clean();
            }
        }

        void CleanDiscardClients()
        {
            if (!LockClients.IsWriteLockHeld)
                LockClients.EnterWriteLock();
            try
            {
                for (int i = Clients.Count - 1; i >= 0; i--)
                {
                    CClient client = Clients[i];
                    client.DiscardWhenTimeOut();

                    if (client.DeviceState.IsDiscard)
                        Clients.RemoveAt(i);
                }
            }
            finally
            {
                if (LockClients.IsWriteLockHeld)
                    LockClients.ExitWriteLock();
            }
        }

        #endregion


        public void Stop()
        {
            if (!LockClients.IsWriteLockHeld)
                LockClients.EnterWriteLock();

            try
            {
                for (int i = Clients.Count - 1; i >= 0; i--)
                {
                    Clients[i].Close();
                }

                Clients.Clear();

                DeviceChangedArgs args = new DeviceChangedArgs();
                args.ChangedType = EnumChangedType.AllDevicesRemoved;

                OnDeviceChanged(args);
            }
            catch (Exception ex)
            {
                Log.Error("Exception in StopTcpServer(): " + ex.ToString());
            }
            finally
            {
                if (LockClients.IsWriteLockHeld)
                    LockClients.ExitWriteLock();
            }
        }

        public void CleanDuplicationWhenConnected(CClient Client)
        {
            if (!LockClients.IsWriteLockHeld)
                LockClients.EnterWriteLock();

            try
            {
                // clean duplication 
                foreach (CClient c in Clients)
                {
                    if (c != Client
                        && Client.DeviceID == c.DeviceID
                        && c.DeviceState.IsInUse)
                    {
                        Util.PrintConsole("CloseAndRemove Device" + Client.DeviceName);
                        c.CloseAndRemove();
                    }
                }
            }
            finally
            {
                if (LockClients.IsWriteLockHeld)
                    LockClients.ExitWriteLock();
            }
        }
        
    }
}
