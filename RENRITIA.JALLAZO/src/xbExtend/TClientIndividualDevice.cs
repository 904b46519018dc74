/*
 * Models one client device that the program talks to over the network. The abstract base holds
 * identity fields and owns at most one UdpClient and one TcpClient at a time; replacing either one
 * closes the old one. It also exposes a reader/writer lock through paired enter and exit methods.
 * TClientIndividualDeviceUdp adds a remote endpoint, lazy creation of a listening UdpClient and a
 * single background thread whose body subclasses supply.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RENRITIA.JALLAZO.Extends;
using RENRITIA.JALLAZO;

namespace RENRITIA.JALLAZO.xbExtend
{
    public abstract class TClientIndividualDevice
    {
        private readonly ReaderWriterLockSlim _itemsLock = new ReaderWriterLockSlim();
        private RENRITIA.JALLAZO.Extends.TApplicationJALLAZO _app;
        private TNetworkManager _networkManager;
        public int TickTime;
        public int TickAckTime;
        public bool TickSent;

        public Byte[] DeviceMAC;
        public List<byte[]> Cmds;
        private UdpClient _udp;
        private TcpClient _tcp;
        public NetworkStream Stream = null;
        public EnumDeviceType DeviceType = EnumDeviceType.Unknown;
        public String DeviceSN = "SN0001";
        public String DeviceID = "1";
        public String DeviceName = "None";
        public String DeviceDesc = "None";
        public Int16 ClientID = 0;
        public bool TickEnabled = true;
        private IPAddress _serverIP = null;

        public abstract int SendData(byte[] data);

        // handy properties and member variables
        public TApplicationJALLAZO App
        {
            get { return (_app); }
        }

        public TNetworkManager NetworkManager
        {
            get { return (_networkManager); }
        }

        public UdpClient Udp
        {
            get { return _udp; }
            set
            {
                // Assigning the same instance does nothing. Assigning null or another client
                // closes the current one first, so the setter never leaves two UDP clients open.
                if (_udp != value)
                {
                    if (_udp != null)
                    {
                        _udp.Close();
                        _udp = null;
                    }
                    _udp = value;

                }
            }
        }

        public TcpClient Tcp
        {
            get { return _tcp; }
            set
            {
                if (_tcp != value)
                {
                    // Stream is released and cleared before the old client closes, so after any
                    // change Stream stays null until a caller sets it for the new client.
                    if (Stream != null)
                    {
                        Stream.Dispose();
                        Stream.Close();
                        Stream = null;
                    }
                    if (_tcp != null)
                    {
                        _tcp.Close();
                        _tcp = null;
                    }
                    _tcp = value;
                }

            }
        }

        public string DeviceMACString
        {
            get
            {
                if (DeviceMAC != null)
                {
                    // The MAC bytes are decoded as text with the system default code page, not
                    // formatted as hex, so the result is only readable if the bytes hold text.
                    return Encoding.Default.GetString(DeviceMAC);
                }
                else
                {
                    return "";
                }

            }
        }

        public string LocalIP
        {
            get
            {
                // Returns an empty string when there is no TCP client, no socket, or the socket
                // has no local endpoint yet.
                if (Tcp != null && Tcp.Client != null)
                {
                    IPEndPoint localEp = (IPEndPoint)Tcp.Client.LocalEndPoint;
                    if (localEp != null) return localEp.Address.ToString();
                }

                return "";
            }

        }




        public IPAddress ServerIP
        {
            get { return _serverIP; }
            set
            {
                if (_serverIP != value)
                {
                    _serverIP = value;

                }

            }
        }

        public TClientIndividualDevice(TNetworkManager networkManager)
        {
            OnInit(networkManager);
        }

        private void OnInit(TNetworkManager networkManager)
        {
            _app = networkManager.App;

        }
        public void SafeEnterWriteLock()
        {
            // IsWriteLockHeld is tracked per thread, so a thread already holding the lock skips
            // re-entry. Enters are not counted, so the first exit releases the lock however many
            // enters came before it.
            if (!_itemsLock.IsWriteLockHeld)
            {
                _itemsLock.EnterWriteLock();
            }
        }

        public void SafeExitWriteLock()
        {
            if (_itemsLock.IsWriteLockHeld)
            {
                _itemsLock.ExitWriteLock();
            }
        }




        public void SafeEnterReadLock()
        {
            // This uses the same per-thread guard. A thread holding the write lock must not call
            // this, because the default no-recursion policy throws LockRecursionException for that
            // request.
            if (!_itemsLock.IsReadLockHeld)
            {
                _itemsLock.EnterReadLock();
            }
        }


        public void SafeExitReadLock()
        {
            if (_itemsLock.IsReadLockHeld)
            {
                _itemsLock.ExitReadLock();
            }
        }
        public virtual void SetUdpRemoteEndPoint(string sIpAddress, int nRemotePort)
        {
        }

        public virtual void Dispose()
        {

        }

        protected virtual void HandleNetworkException(Exception e)
        {
            // The caught exception is reduced to its message inside a new plain Exception, so its
            // type and stack trace do not reach the caller.
            throw new Exception(String.Format("HandleNetworkException:{0}", e.Message));
        }
    }

    public class TClientIndividualDeviceUdp : TClientIndividualDevice
    {
        protected Thread BackgroundThread;
        protected bool IsBackgroundThreadRunning;
        private IPEndPoint _remoteIpEndPoint;
        private TClientIndividualDeviceUdp_Listener _udpListener;

        public TClientIndividualDeviceUdp(TNetworkManager networkManager)
            : base(networkManager)
        {
        }
        public TClientIndividualDeviceUdp(TNetworkManager networkManager, TClientIndividualDeviceUdp_Listener udpListener)
            : base(networkManager)
        {

            _udpListener = udpListener;
        }
        public override int SendData(byte[] data)
        {
            // This class does not send through SendData; any call throws.
            throw new NotSupportedException();
        }

        public override void SetUdpRemoteEndPoint(string sRemoteIpAddress, int nRemotePort)
        {
            // IPAddress.Parse throws on text that is not an IP address, and IPEndPoint throws when
            // the port is outside 0 to 65535. ServerIP then takes the parsed address.
            _remoteIpEndPoint = new IPEndPoint(IPAddress.Parse(sRemoteIpAddress), nRemotePort);
            ServerIP = _remoteIpEndPoint.Address;
        }
        protected virtual void CreateUdp(int listenPort)
        {
            // An existing client is kept even if listenPort differs, so the port only counts on
            // the first call; port 0 lets the system pick a port.
            if (Udp != null) return;

            if (listenPort < 0 || listenPort > 65535)
                throw new ArgumentOutOfRangeException("localPort is out of range");

            Udp = new UdpClient(listenPort);
        }

        protected virtual void StartBackgroundThreadWithFunction()
        {
            // Only the first call creates a thread. It is a background thread, so it does not keep
            // the process alive at exit.
            if (BackgroundThread == null)
            {
                BackgroundThread = new Thread(BackgroundThreadFunction);
                BackgroundThread.IsBackground = true;
                BackgroundThread.Start();
                IsBackgroundThreadRunning = true;
            }
        }

        /// <summary>
        /// Runs once on the worker thread; with this empty body the thread ends at once, so
        /// subclasses override it to do their work.
        /// </summary>
        protected virtual void BackgroundThreadFunction()
        {
        }
        protected void PreventConnectResetError(UdpClient client)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return; // Windows-only ioctl, it throws elsewhere (Mono)
            client.Client.IOControl(-1744830452, new byte[4], null);
        }
    }
}
