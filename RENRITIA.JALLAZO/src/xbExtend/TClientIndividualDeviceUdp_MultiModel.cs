/*
 * Listens on one UDP port and routes each incoming datagram to a client registered for the
 * sender's address and port. The socket's asynchronous receive callback queues each non-empty
 * datagram with its sender and signals an event, then re-arms itself while the listener is
 * running. A single background thread wakes on that event or on a timeout and drains the queue in
 * bounded batches. Clients are looked up by an address-plus-port string key. Dispose stops the
 * receive loop and the thread, then closes the socket and the event.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using RENRITIA.JALLAZO;
using Node.Comm;

namespace RENRITIA.JALLAZO.xbExtend

{
    /// <summary>
    /// 处理KONNEKT设备Udp协议的客户端
    /// </summary>

    public class TClientIndividualDeviceUdp_KonneKT : TClientIndividualDeviceUdp
    {
        public TClientIndividualDeviceUdp_KonneKT(TNetworkManager networkManager, TClientIndividualDeviceUdp_Listener udpListener)
            : base(networkManager, udpListener)
        { }

        public override int SendData(byte[] data)
        { return 0; }
    }

    public class TClientIndividualDeviceUdp_Listener : TClientIndividualDeviceUdp
    {
        private int _msgCountEveryHandle = 10; //每次处理队列中的可读取的报文数量
        /// <summary>
        /// Registered clients keyed by the string from GetRemoteEndPointKey; TReceivedData.Key
        /// builds the same string, so lookups match.
        /// </summary>
        private MySafeDictionary<string, TClientIndividualDeviceUdp> _clients = new MySafeDictionary<string, TClientIndividualDeviceUdp>();
        /// <summary>
        /// FIFO queue shared between the receive callback, which appends, and the background
        /// thread, which removes from the front.
        /// </summary>
        private MySafeList<TReceivedData> _ReceivedDataList = new MySafeList<TReceivedData>();


        protected class TReceivedData
        {
            public IPEndPoint RemoteEndPoint = null;
            public byte[] Data = null;
            public TReceivedData(IPEndPoint remoteEndPoint, byte[] data)
            {
                RemoteEndPoint = remoteEndPoint;
                Data = data;
            }

            public string Key
            {
                get { return string.Format("{0}{1}", RemoteEndPoint.Address, RemoteEndPoint.Port); }
            }
        }


        public AutoResetEvent DataReceivedEvent;
        private Thread _threadBackgroud = null;
        /// <summary>
        /// Becomes non-zero only in Dispose and tells the background loop to exit.
        /// </summary>
        private Int64 _backgroudThreadExitCounter = 0;

        bool disposed = false;
        private bool _isRunning = false;
        public bool IsRunning
        {
            get { return _isRunning; }
            private set { _isRunning = value; }
        }


        public TClientIndividualDeviceUdp_Listener(TNetworkManager networkManager, int listenPort)
            : base(networkManager)
        {
            TickEnabled = false;
            this.CreateUdp(listenPort);
            DataReceivedEvent = new AutoResetEvent(false);
            // Lets the socket send to broadcast addresses.
            Udp.EnableBroadcast = true;
            this.PreventConnectResetError(Udp); // 防止ICMP引发的Udp监听异常
        }

        public string GetRemoteEndPointKey(IPEndPoint oRemoteEndPoint)
        {
            return oRemoteEndPoint.Address.ToString() + oRemoteEndPoint.Port.ToString();
        }

        public void Start()
        {
            if (!IsRunning)
            {
                // Set before the thread starts, because the background loop returns at once while
                // IsRunning is false.
                IsRunning = true;
                StartBackgroundThreadWithFunction();
                try
                {
                    Udp.BeginReceive(new AsyncCallback(UdpReceiveCallback), this);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    throw;
                }
            }
        }

        void UdpReceiveCallback(IAsyncResult ar)
        {
            try
            {
                // EndReceive overwrites this placeholder with the sender's endpoint.
                IPEndPoint remoteEndPoint = new IPEndPoint(IPAddress.Any, 0);
                var data = Udp.EndReceive(ar, ref remoteEndPoint);

                //这里处理获取到的数据
                if ((data != null) && (data.Length > 0))
                {
                    TReceivedData oTReceivedData = new TReceivedData(remoteEndPoint, data);
                    _ReceivedDataList.Add(oTReceivedData);
                    // The event is auto-reset, so several datagrams arriving before the thread
                    // wakes produce a single wake-up.
                    DataReceivedEvent.Set();
                }
                // Re-arming only while running lets Dispose end the receive loop; if an exception
                // is thrown, it is logged and no new receive is started.
                if (IsRunning)
                    Udp.BeginReceive(new AsyncCallback(UdpReceiveCallback), this);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private bool BackgroundThreadStopping()
        {
            // Interlocked.Read gives an atomic 64-bit read of a value written from another thread.
            return System.Threading.Interlocked.Read(ref _backgroudThreadExitCounter) > 0;
        }

        protected override void StartBackgroundThreadWithFunction()
        {
            // Guards against a second thread when Start runs again after IsRunning was cleared.
            if (_threadBackgroud == null)
            {
                _backgroudThreadExitCounter = 0;
                _threadBackgroud = new Thread(BackgroundThreadFunction);
                _threadBackgroud.IsBackground = true;
                _threadBackgroud.Start();
            }
        }

        protected override void BackgroundThreadFunction()
        {
            while (!BackgroundThreadStopping())
            {
                if (!IsRunning) return;

                // Wakes on a signal or after AppSettings.VALUE_SEND_INTERVAL elapses, and drains
                // the queue either way, so items left by an earlier batch are still processed
                // after a timeout.
                bool bRetrieved = this.DataReceivedEvent.WaitOne(AppSettings.VALUE_SEND_INTERVAL);

                HandleReceivedDataQueue();
                if (!bRetrieved)
                { 
                }
            }
        }

        /// <summary>
        /// Handles at most _msgCountEveryHandle items per call; for example, 25 queued datagrams
        /// take passes of 10, 10 and 5.
        /// </summary>
        private void HandleReceivedDataQueue()
        {
            int nCounter = 0;
            while (_ReceivedDataList.Count() > 0)
            {
                TReceivedData oReceivedData = _ReceivedDataList[0];
                _ReceivedDataList.RemoveAt(0);
                if (oReceivedData != null)
                {
                    string sKey = oReceivedData.Key;
                    // Datagrams from endpoints with no registered client are discarded.
                    if (_clients.ContainsKey(sKey))
                    {
                        TClientIndividualDeviceUdp dev = _clients[sKey];
                        this.HandleReceivedCmds(dev, oReceivedData);
                    }
                }
                if (++nCounter >= _msgCountEveryHandle)
                    break;
            }
        }

        protected void HandleReceivedCmds(TClientIndividualDeviceUdp dev, TReceivedData oReceivedData)
        {
        }

        public void AddClient(IPEndPoint remoteEndPoint, TClientIndividualDeviceUdp oClient)
        {
            if (remoteEndPoint == null) return;
            string sKey = GetRemoteEndPointKey(remoteEndPoint);
            // A duplicate endpoint keeps its first registered client; later ones are ignored.
            if (!this._clients.ContainsKey(sKey))
                this._clients.Add(sKey, oClient);
        }

        public void RemoveClient(IPEndPoint remoteEndPoint)
        {
            if (remoteEndPoint == null) return;
            string sKey = GetRemoteEndPointKey(remoteEndPoint);
            // Removing an unknown endpoint does nothing.
            if (this._clients.ContainsKey(sKey))
                this._clients.Remove(sKey);
        }

        public override void Dispose()
        {
            // The base class is disposed before this listener's own thread and socket are shut
            // down.
            base.Dispose();
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    IsRunning = false;
                    // The counter and the Set together wake the background thread from its wait so
                    // it sees the stop request right away.
                    Interlocked.Increment(ref _backgroudThreadExitCounter);
                    DataReceivedEvent.Set();
                    try
                    {
                        // Closing the socket also completes any pending receive; the EndReceive
                        // call in the callback then throws, and the callback's catch logs it.
                        if (Udp != null) Udp.Close();
                    }
                    catch (SocketException)
                    {
                    }
                    // Skips Join when Dispose runs on the background thread itself, which would
                    // otherwise wait on itself forever.
                    if (_threadBackgroud != null && _threadBackgroud != Thread.CurrentThread)
                        _threadBackgroud.Join();
                    _threadBackgroud = null;
                    // Closed only after the thread has ended, so the thread no longer waits on it.
                    DataReceivedEvent.Close();
                }

                this.disposed = true;
            }
        }

    }
}
