/*
 * Starts a UDP server and then a TCP server as one service, and starts client monitoring only when
 * both servers start. A lazily created shared instance is exposed, while the client manager is
 * static and shared by every instance.
 */
using RENRITIA.Interfaces;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
{
    public class NetService
    {
        public bool Running;
        private static NetService _instance;
        public static NetService Instance
        {
            get
            {
                // The instance is created on first access and reused after that.
                if (_instance == null)
                    _instance = new NetService();
                return _instance;
            }
        }


        public CUdpServer UdpServer = new CUdpServer();
        public CTcpServer TcpServer = new CTcpServer();
        public static CClientManager ClientManager = new CClientManager();

        public NetService()
        {
        }

        public bool StartService()
        {
            if (!Running)
            {
                if (UdpServer.StartUdpServer())
                {
                    // If the TCP server fails, the UDP server that already started is stopped
                    // again.
                    if (TcpServer.StartTcpServer())
                    {
                        Running = true;
                        ClientManager.StartMonitor();
                    }
                    else
                    {
                        UdpServer.StopUdpServer();
                    }
                }
            }
            // A call made while the service is already running skips the start steps and returns
            // true.
            if (!Running)
                Log.Error("Start server failed.");
            return Running;
        }

        public void StopService()
        {
            if (Running)
            {
                // Running is cleared before the servers are stopped.
                Running = false;
                UdpServer.StopUdpServer();
                TcpServer.StopTcpServer();
            }
        }
    }
}
