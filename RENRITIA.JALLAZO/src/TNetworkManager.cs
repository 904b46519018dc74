/*
 * Keeps the application's client process and one shared UDP listener. The listener is started
 * inside the constructor, so a new manager is already listening when construction returns.
 * NewDeviceUdp builds a UDP device object for a given device type around a listener.
 * ComposeCmdWithDeviceTypeIdName packs a device's identity into a fixed 256-byte command payload.
 * A timer can call StartUdpBroadcast repeatedly.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
 
using DMModuleLib.DataAccess.DesignFiles;
using DMModuleLib.Networks;

using RENRITIA.JALLAZO.xbExtend;
using RENRITIA.DrawLib;
using RENRITIA.JALLAZO.xbExtend.MyNetworks;

using RENRITIA.JALLAZO.Extends;
using System.Net.Sockets;

namespace RENRITIA.JALLAZO
{
    public class TNetworkManager
    {
        TApplicationJALLAZO _app;

        public TApplicationJALLAZO App
        {
            get { return _app; }
        }
        TClientIndividualDeviceUdp_Listener _udpListener;
        public TClientProcess ClientProcess { get { return _clientProcess; } }
        /// <summary>
        /// Builds the listener on first read and hands back that same instance on every later read;
        /// InitUdpListener is the first reader.
        /// </summary>
        public TClientIndividualDeviceUdp_Listener UdpListener
        {
            get {
                if (_udpListener == null) _udpListener = new TClientIndividualDeviceUdp_Listener(this, 0);
                return _udpListener; 
            }
        } 
        TClientProcess _clientProcess;
        public TNetworkManager(TApplicationJALLAZO app)
        {
            _app = app;
            _clientProcess = new TClientProcess(_app,this);

            InitUdpListener();
        }
        public void Start()
        {

        }
        public void Stop()
        {

        }
        public void BroadcastDevices()
        {

        }
        System.Timers.Timer _timerForUdpBroadcast;
        /// <summary>
        /// Each call swaps in a new timer that fires StartUdpBroadcast every `millisecond` ms (2000
        /// by default, so every two seconds); Elapsed runs on a thread-pool thread, not the UI
        /// thread.
        /// </summary>
        public void StartTimerToUdpBroadcast(double millisecond = 2000)
        { 
            _timerForUdpBroadcast = null;
            _timerForUdpBroadcast = new System.Timers.Timer(millisecond);
            _timerForUdpBroadcast.Elapsed += new System.Timers.ElapsedEventHandler(delegate(object sender, System.Timers.ElapsedEventArgs args) {
                StartUdpBroadcast();
            });
            _timerForUdpBroadcast.Start();
        }
        public void StartUdpBroadcast()
        {
        }
        private void InitUdpListener()
        {
            UdpListener.Start();
        }
        private List<TClientIndividualDeviceUdp> _listUdpClient;
        /// <summary>
        /// Rebuilds the list from scratch with a single KonneKT client that shares this manager's
        /// listener.
        /// </summary>
        private void FillUdpList()
        {
            _listUdpClient = new List<TClientIndividualDeviceUdp>();
            _listUdpClient.Add(new TClientIndividualDeviceUdp_KonneKT(this, UdpListener));
        }

        /// <summary>
        /// Field widths are 8+20+32+6+4, then 1 echo byte, 32 and 153 bytes, for a total of 256,
        /// which matches the writer's capacity; iOffset advances by each write's return value, so
        /// the echo byte lands at 70 and the flushed ID at 71.
        /// </summary>
        private Byte[] ComposeCmdWithDeviceTypeIdName(TClientIndividualDevice dev, Byte[] cmdId, Byte nEchoType = 0, string sFlushedDeviceID = "")
        {
            int iOffset = 0;
            var writer = new TBufferWriter(256);

            iOffset += writer.WriteFixedString(iOffset, dev.DeviceType.ToString(), 8);
            iOffset += writer.WriteFixedString(iOffset, dev.DeviceID, 20);
            iOffset += writer.WriteFixedString(iOffset, dev.DeviceName, 32);
            iOffset += writer.WriteFixedString(iOffset, dev.DeviceMACString, 6);
            iOffset += writer.WriteFixedString(iOffset, dev.LocalIP, 4);
            iOffset += writer.WriteByte(iOffset, nEchoType);
            iOffset += writer.WriteFixedString(iOffset, sFlushedDeviceID, 32);
            iOffset += writer.WriteFixedString(iOffset, "Reserve", 153);

            Byte[] buf = writer.GetActualBuffer();
            // ClientID is cast to ushort, so any value above 65535 keeps only its low 16 bits.
            return TMessage.PackCommand(cmdId, (ushort)dev.ClientID, buf);
        }

        /// <summary>
        /// Only KonneKT_4XWP gets the KonneKT subclass; every other type falls back to the base UDP
        /// device, so the result is never null.
        /// </summary>
        public TClientIndividualDevice NewDeviceUdp(TClientIndividualDeviceUdp_Listener listener, EnumDeviceType deviceType)
        {
            TClientIndividualDevice dev = null;
            switch (deviceType)
            {
                case EnumDeviceType.KonneKT_4XWP: 
                    dev = new TClientIndividualDeviceUdp_KonneKT(this, listener);
                    break;
                default:
                    dev = new TClientIndividualDeviceUdp(this, listener);
                    break;
            }
            return dev;
        }
    }
}
