using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net;
using RENRITIA.DrawLib;
using RENRITIA.Utils;


namespace IXRATOR
{
    public class CTcpServer
    {
       TcpListener m_tcpListener;

       private bool Running;

        public bool StartTcpServer()
        {
            IPAddress listenIP = UtilClient.GetLocalListenIPAddress();

            try
            {
                m_tcpListener = new TcpListener(listenIP, AppSettings.TcpServerPort);
                m_tcpListener.Start();
                Running = true;
                m_tcpListener.BeginAcceptTcpClient(new AsyncCallback(TcpAcceptCallback), null);
                Log.Info("TCP server listens on port " + AppSettings.TcpServerPort);
                return true;
            }
            catch (Exception ex)
            {
                if (ex is SocketException)
                {
                    SocketException socketEx = ex as SocketException;
                    ShowTcpSocketErrMsg(socketEx, listenIP);
                }

                Log.Error("Exception in StartTcpServer(): " + ex.ToString());
                Running = false;
                try
                {
                    if (m_tcpListener != null)
                    {
                        m_tcpListener.Stop();
                        m_tcpListener = null;
                    }
                }
                catch (System.Exception ex2)
                {
                    Log.Error("Exception in m_tcpListener.Stop(): " + ex2.ToString());
                }
                return false;
            }
        }

        public void StopTcpServer()
        {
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
            catch (System.Exception ex)
            {
                Log.Error("Exception in m_tcpListener.Stop(): " + ex.ToString());
            }

            NetService.ClientManager.Stop();
        }

        private void ShowTcpSocketErrMsg(SocketException socketEx, IPAddress listenIP)
        {
            if (socketEx == null)
                return;

            if (socketEx.SocketErrorCode == SocketError.AddressAlreadyInUse)
            {
                CMsgBox.MsgBoxErr("TCP port " + AppSettings.TcpServerPort
                                + " is in use by other application, please check and free this port.");
            }
            else if (socketEx.SocketErrorCode == SocketError.AddressNotAvailable)
            {
                CMsgBox.MsgBoxErr("IP address " + listenIP
                                + " is not valid, please check network settings.");
            }
        }

        private void TcpAcceptCallback(IAsyncResult ar)
        {
            try
            {
                if (!Running || m_tcpListener == null)
                    return;

                TcpClient tcp = m_tcpListener.EndAcceptTcpClient(ar);
                tcp.NoDelay = true;
                Log.Info("tcp accept connection " + tcp.Client.RemoteEndPoint);

                NetService.ClientManager.AddTcpConnection(tcp);
            }
            catch (Exception emsg)
            {
                Log.Error("TcpAcceptCallback Exception: " + emsg.ToString());
            }
            finally
            {
                if (Running && m_tcpListener != null)
                {
                    try
                    {
                        m_tcpListener.BeginAcceptTcpClient(new AsyncCallback(TcpAcceptCallback), null);
                    }
                    catch (Exception ex)
                    {
                        Log.Error("m_tcpListener.BeginAcceptTcpClient exception: " + ex.ToString());
                        FormMain.Instance.StopService();
                    }
                }

            }
        }
    }
}
