using System.Net.Security;
using System.Net.Sockets;
using System.Xml.Serialization;
using RENRITIA.Utils;

namespace IXRATOR
{
    public class NetService
    {		
		private static NetService _instance;
		public static NetService Instance 
		{
			get 
			{
				if (_instance == null) _instance = new NetService();
				return _instance; 
			}
		}
						
		public bool Running = false;
		
		public bool StartService()
		{
			// A call while already running starts nothing and just returns true.
			if (Running == false)
			{				
				if (UdpServer.StartUdpServer())
				{
					if (TcpServer.StartTcpServer())
					{
						// Set before monitoring starts, and only once both listeners are up.
						Running = true;
						ClientManager.StartMonitor();
					}
					else
					{
						// Roll back UDP because TCP failed, so the service is never left half
						// started.
						UdpServer.StopUdpServer();
					}					
				}							
			}
            if (Running == false)
            {
                Log.Error("Start server failed.");
            };
			return Running;
		}
		
		
		public void StopService()
		{
			if (Running)
			{
				Running = false;
				
				UdpServer.StopUdpServer();
				TcpServer.StopTcpServer();
			}
		}
		
		/// <summary>
		/// 客户端管理器
		/// </summary>
		public static CClientManager ClientManager = new CClientManager();
		
		/// <summary>
		/// UDP服务器
		/// </summary>
		public CUdpServer UdpServer = new CUdpServer();
		
		/// <summary>
		/// TCP服务器
		/// </summary>
		public CTcpServer TcpServer = new CTcpServer();		
		
    }
}
