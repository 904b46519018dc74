/*
 * Routes UDP command bytes received from a server to a handler chosen by the sending device's
 * type. The application and network manager references are set once in the constructor and exposed
 * read-only. Only KonneKT_4XWP devices are routed; every other device type returns without doing
 * any work.
 */
using RENRITIA.JALLAZO.Extends;
using RENRITIA.JALLAZO.xbExtend;
using RENRITIA.JALLAZO;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Timers;
using System.Collections.Concurrent;
using DevExpress.XtraBars;
using log4net;
using RENRITIA.JALLAZO.xbExtend.MyNetworks;

namespace RENRITIA.JALLAZO.xbExtend.MyNetworks
{
    public class TClientProcess
    {
        private RENRITIA.JALLAZO.Extends.TApplicationJALLAZO _app;
        private TNetworkManager _networkManager;
        private TClientIndividualDeviceUdp_Listener _udpListener;
        private System.Timers.Timer _timerForUdpBroadcast;

        // handy general properties
        public TApplicationJALLAZO App
        {
            get { return (_app); }
        }

        public TNetworkManager NetworkManager
        {
            get { return (_networkManager); }
        }

        public TClientProcess(TApplicationJALLAZO app, TNetworkManager networkManager)
        {
            _app = app;
            _networkManager = networkManager;
        }

        ///
        /// Udp Command
        ///
        public void ProcessUdpCmd(IPEndPoint serverEndPoint, TClientIndividualDevice device, byte[] cmd)
        {
            // device must not be null, since its type is read before dispatch; serverEndPoint and
            // cmd are passed on unchecked.
            if (device.DeviceType == EnumDeviceType.KonneKT_4XWP)
                ProcessUdpCmd_KonneKT_4XWP(serverEndPoint, device, cmd);
            else
            { //其他设备
            }



        }

        private void ProcessUdpCmd_KonneKT_4XWP(IPEndPoint serverEndPoint, TClientIndividualDevice device, byte[] cmd)
        {
        }
    }
}
