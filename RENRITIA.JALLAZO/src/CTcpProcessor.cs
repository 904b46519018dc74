using System;
using System.Net.Sockets;
using System.Net;
using RENRITIA.Upgrade.JALLAZO;
using RENRITIA.DrawLib;

namespace RENRITIA.JALLAZO
{
	/// <summary>
	/// TCP data processor
	/// </summary>
	public class CTcpProcessor
	{
		/// <summary>
		/// Returns null instead of throwing when the socket is already disposed, so log lines stay
		/// safe during teardown.
		/// </summary>
		public EndPoint RemoteEndPoint
		{
			get{
					if(Tcp!=null && Tcp.Client!=null)
					{
						try
						{
							return Tcp.Client.RemoteEndPoint;
						}
						catch (Exception ){
							return null;
						}
						
					}
					else
						return null;
				}
		}
		public String IP
		{
			get{
				if(Tcp!=null && Tcp.Client !=null)
				{
					IPEndPoint ipEnd = (IPEndPoint)Tcp.Client.RemoteEndPoint;
					return ipEnd.Address.ToString();
				}
				else
					return "";
			}
		}
		CClient Client;
		public bool TcpClosed = false;
		TcpClient Tcp = null;
		NetworkStream Stream = null; 

		public CTcpProcessor(CClient client, TcpClient tcp)
		{
			Client = client;
			Tcp = tcp;
		}
	
		//Tcp
		public void BeginRead()
		{
			Stream = Tcp.GetStream();
			// The first read fills the buffer from index 0; later reads append after EndIndex.
			Stream.BeginRead(Client.Buf.Buf,0, Client.Buf.Buf.Length,new AsyncCallback(TcpReadCallback),this);
		}
		
		void TcpReadCallback( IAsyncResult ar )
		{
			if(TcpClosed || Tcp==null || Stream==null)
				return;

			if(Tcp.Connected == false)
			{
				Log.Info("Tcp connection closed normally " + RemoteEndPoint+ " ID(" + Client.DeviceID + ")");
				CloseAndRemove();
				return;
			}
			
			int bytes=0;
			try
			{
				//Real stream operation
				bytes = Stream.EndRead(ar);
			}
			catch (Exception e)
			{
				Log.Error("Exception  in Stream.EndRead " + RemoteEndPoint + "  ID(" + Client.DeviceID + "): " + e.ToString());
				HandleSocketException(e);
				return;
			}
			
			// Logs the received bytes starting at the old EndIndex, before it is advanced below.
			Log.Debug("<-- tcp recv " + bytes +" bytes from " +RemoteEndPoint +" ID(" + Client.DeviceID + ") : "+Utils.Util.BytesToStrHex(Client.Buf.Buf,Client.Buf.EndIndex, bytes));

            // Zero bytes from EndRead means the remote side closed the connection.
            if (bytes == 0)
			{
				Log.Info("Tcp connection closed normally " + RemoteEndPoint+ " ID(" + Client.DeviceID + ")");
				CloseAndRemove();
				return;
			}
			
			//execute cmd received
			Client.Buf.EndIndex += bytes;
			{
				try
				{					
					// Handler errors are logged only, so the connection keeps reading.
					Client.CmdHandler.HandleReceivedCmds();
				}
				catch (Exception e)
				{
					Log.Error("Exception  in HandleReceivedCmds " + RemoteEndPoint + "  ID(" + Client.DeviceID + "): " + e.ToString());
				}
			}
			
			try
			{
				// The handler may have closed this connection, so the next read is armed only
				// while it is still open.
				if (TcpClosed==false)
					Stream.BeginRead(Client.Buf.Buf,Client.Buf.EndIndex, Client.Buf.Buf.Length - Client.Buf.EndIndex ,new AsyncCallback(TcpReadCallback),this); 
			}
			catch  (Exception e)
			{
				Log.Error("Exception  in Stream.BeginRead " + RemoteEndPoint + "  ID(" + Client.DeviceID + "): " + e.ToString());
				HandleSocketException(e);
				return;
			}
		}

		/// <summary>
		/// Sets TcpClosed first so a pending read callback exits early. The finally block nulls the
		/// stream and client even if closing throws.
		/// </summary>
		public void Close()
		{
			try
			{
				Utils.Util.PrintConsole("Close() "+Client.DeviceName);
				TcpClosed = true;
				if(Stream!=null)
					Stream.Close();
				if(Tcp!=null)
				{
					Utils.Util.PrintConsole("Tcp.Close()  "+Client.DeviceName);
					Tcp.Close();
				}
				if(Client!=null && Client.DesignView!=null)
					Client.DesignView.ToEditMode();  //Edit mode
			}
			catch (Exception e)
			{
				Log.Error("Exception in Close(): " + e.ToString() + RemoteEndPoint + "  ID(" + Client.DeviceID + ")");
			}
			finally
			{
				Stream = null;
				Tcp = null;
				TcpClosed = true;
			}
		}
		
		public void CloseAndRemove()
		{
			// The device is reported as deleted before the socket is closed.
			Client.RaiseDeviceDeleted();
			Close();
		}
		
		public int SendData(byte[] data)
		{
			int len = data.Length;
			
			if (TcpClosed)
				return -1;

			if(Stream==null)
				return -1;

			try
			{
				Stream.Write(data,0,len);
				Log.Debug("--> tcp send " + len +" bytes to " + RemoteEndPoint + " ID(" + Client.DeviceID + ") : "+Utils.Util.BytesToStrHex(data));
				return len;
			}
			catch (Exception e)
			{        
				Log.Error("Exception  in SendData   ID(" + Client.DeviceID + "): " + e.ToString());
				HandleSocketException(e);
				return -1;
			}
		}

		/// <summary>
		/// Unwraps the SocketException that stream I/O wraps in an IOException. Any failure ends
		/// the connection.
		/// </summary>
		void HandleSocketException(Exception ex)
		{
			SocketException socketEx = ex as SocketException;
			if(socketEx == null && ex != null)
				socketEx = ex.InnerException as SocketException;

			if(socketEx != null && (int)(socketEx.SocketErrorCode) !=0)
			{
				Log.Error("tcp SocketErrorCode "+socketEx.SocketErrorCode +" " + RemoteEndPoint + "  ID(" + Client.DeviceID + ")");
			}

			CloseAndRemove();
		}
		
	}
}
