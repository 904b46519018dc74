using System;
using System.Net;
using System.Net.Sockets;
using RENRITIA.DrawLib;
using RENRITIA.Utils;
using RENRITIA.Interfaces;

namespace RENRITIA.JALLAZO
{
	/// <summary>
	/// Tcp Server
	/// </summary>
	public class CTcpServer
	{
		TcpListener m_tcpListener = null;
		bool Running = false;
	
		/// <summary>
		/// Starts listening and arms the first accept. Returns false when the port or address
		/// cannot be bound, after showing a message box for those two socket errors.
		/// </summary>
		public bool StartTcpServer()
		{
			System.Net.IPAddress listenIP  = UtilClient.GetLocalListenIPAddress();

			try
			{
				m_tcpListener = new TcpListener(listenIP, AppSettings.TcpListenPort);
				m_tcpListener.Start();
				Running = true;
				m_tcpListener.BeginAcceptTcpClient(new AsyncCallback(TcpAcceptCallback),null);
				
				Log.Info("TCP server listens on port "+ AppSettings.TcpListenPort);
				return true;
			}
			catch (Exception e)
			{
				if(e is SocketException)
				{
					SocketException socketEx = e as SocketException;
					ShowTcpSocketErrMsg(socketEx, listenIP);
				}

				Log.Error("Exception in StartTcpServer(): " + e.ToString());
				Running = false;
				try
				{
                    // Releases a listener that was created but failed to start, so a later start
                    // attempt begins from null.
                    if (m_tcpListener != null)
					{
						m_tcpListener.Stop();
						m_tcpListener = null;
					}
				}
                catch (Exception e1)
				{
					Log.Error("Exception in m_tcpListener.Stop(): " + e1.ToString());
					
				}
				return false;
			}
		}

		public void StopTcpServer()
		{
			// Cleared before stopping so an accept callback fired by Stop() returns instead of
			// re-arming.
			Running = false;
			try
			{
                if (m_tcpListener != null)
				{
					m_tcpListener.Stop();
					m_tcpListener = null;
					Log.Info("TCP server stopped.");
				}
			}
			catch (Exception e)
			{
				Log.Error("Exception in m_tcpListener.Stop(): " + e.ToString());
			}
			NetService.ClientManager.Stop();
		}

		void ShowTcpSocketErrMsg(SocketException socketEx, System.Net.IPAddress listenIP)
		{
			if(socketEx==null)
				return;
			
			// Only these two socket errors get a message box; any other failure is only logged.
			if(socketEx.SocketErrorCode == SocketError.AddressAlreadyInUse)
			{
				CMsgBox.MsgBoxErr("TCP port " + AppSettings.TcpListenPort + " is in use by other application, please check and free this port.");
			}
			else if(socketEx.SocketErrorCode == SocketError.AddressNotAvailable)
			{
				CMsgBox.MsgBoxErr("IP address "+	listenIP + " is not valid, please check network settings.");
			}
		}

		private void TcpAcceptCallback(IAsyncResult ar)
		{
			try
			{
				// Stop() completes the pending accept, so this callback also runs after shutdown
				// and must not call EndAcceptTcpClient then.
				if(!Running || m_tcpListener==null)
					return;
				TcpClient tcp = m_tcpListener.EndAcceptTcpClient(ar); 
				// Disables Nagle so short command replies are sent without batching delay.
				tcp.NoDelay = true;
				Log.Info("tcp accept connection "+tcp.Client.RemoteEndPoint);
				NetService.ClientManager.AddTcpConnection(tcp);
			}
			catch (Exception e)
			{
				Log.Error("TcpAcceptCallback Exception: " + e.ToString());
			}
			finally
			{
				// Re-arms the accept even after a failed accept, so one bad connection does not
				// stop the server from listening.
				if(Running && m_tcpListener!=null)
				{
					try	
					{
						m_tcpListener.BeginAcceptTcpClient(new AsyncCallback(TcpAcceptCallback),null);
					}
					catch (Exception e)
					{
						Log.Error("m_tcpListener.BeginAcceptTcpClient exception: " + e.ToString());
						// If accepting can no longer be re-armed, the whole service is stopped
						// rather than left half-running.
						FormMain.Instance.StopService();
					}
				}
			}
		}

	}
}
