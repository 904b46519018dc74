using System;
using System.Net;
using System.Net.Sockets;
using RENRITIA.Utils;

namespace IXRATOR
{
    /// <summary>
    /// The TCP link of one device: reads into Client.ReadBuf after Client.DataSize and lets the
    /// command processor parse what arrived; sends whole frames. A client made from a UDP
    /// announcement has no link yet and counts as closed.
    /// </summary>
    public class CTcpProcessor
    {
        private readonly CClient Client;
        private TcpClient Tcp;
        private NetworkStream Stream;
        public bool TcpClosed;

        public CTcpProcessor(CClient client, TcpClient tcp)
        {
            Client = client;
            Tcp = tcp;
            TcpClosed = tcp == null;
        }

        /// <summary>Null once the socket is gone, so log lines stay safe during teardown.</summary>
        public EndPoint RemoteEndPoint
        {
            get
            {
                try { return Tcp != null && Tcp.Client != null ? Tcp.Client.RemoteEndPoint : null; }
                catch (Exception) { return null; }
            }
        }

        public string IP
        {
            get
            {
                IPEndPoint ep = RemoteEndPoint as IPEndPoint;
                return ep != null ? ep.Address.ToString() : "";
            }
        }

        public void BeginRead()
        {
            Stream = Tcp.GetStream();
            Stream.BeginRead(Client.ReadBuf, Client.DataSize, Client.ReadBuf.Length - Client.DataSize, TcpReadCallback, null);
        }

        private void TcpReadCallback(IAsyncResult ar)
        {
            if (TcpClosed || Stream == null)
                return;
            int bytes;
            try
            {
                bytes = Stream.EndRead(ar);
            }
            catch (Exception e)
            {
                Log.Error("Exception in Stream.EndRead " + RemoteEndPoint + " ID(" + Client.DeviceID + "): " + e.Message);
                CloseAndRemove();
                return;
            }
            // Zero bytes: the device closed the connection.
            if (bytes == 0)
            {
                Log.Info("Tcp connection closed " + RemoteEndPoint + " ID(" + Client.DeviceID + ")");
                CloseAndRemove();
                return;
            }
            Client.DataSize += bytes;
            try
            {
                Client.CmdProcessor.HandleReceivedCmds();
            }
            catch (Exception e)
            {
                // A handler error is logged only, so the connection keeps reading.
                Log.Error("Exception in HandleReceivedCmds " + RemoteEndPoint + " ID(" + Client.DeviceID + "): " + e);
            }
            try
            {
                if (!TcpClosed)
                    Stream.BeginRead(Client.ReadBuf, Client.DataSize, Client.ReadBuf.Length - Client.DataSize, TcpReadCallback, null);
            }
            catch (Exception e)
            {
                Log.Error("Exception in Stream.BeginRead " + RemoteEndPoint + " ID(" + Client.DeviceID + "): " + e.Message);
                CloseAndRemove();
            }
        }

        public int SendData(byte[] data)
        {
            if (TcpClosed || Stream == null)
                return -1;
            try
            {
                Stream.Write(data, 0, data.Length);
                return data.Length;
            }
            catch (Exception e)
            {
                Log.Error("Exception in SendData ID(" + Client.DeviceID + "): " + e.Message);
                CloseAndRemove();
                return -1;
            }
        }

        public void Close()
        {
            TcpClosed = true;
            try
            {
                if (Stream != null) Stream.Close();
                if (Tcp != null) Tcp.Close();
            }
            catch (Exception e)
            {
                Log.Error("Exception in Close() ID(" + Client.DeviceID + "): " + e.Message);
            }
            finally
            {
                Stream = null;
                Tcp = null;
            }
        }

        /// <summary>The device is reported gone, then the link is closed.</summary>
        public void CloseAndRemove()
        {
            Client.RaiseDeviceDeleted();
            Close();
        }
    }
}
