/*
 * Receives device commands over TCP with asynchronous reads into the client's shared buffer.
 * BeginRead starts the first read at the buffer start; each callback advances the buffer's end
 * index by the bytes read, asks the client's command handler to process the buffered data, then
 * reads again into the remaining space. A disconnected socket, a zero-length read or a read
 * exception ends the session through CloseAndRemove. The two concrete handlers differ only in the
 * command unpacker they install.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO.Net.Cmd
{
    public class DM8000CmdHandler:TcpCmdReceiver 
    {
        public DM8000CmdHandler(CClient client):base(client)
        {
            // The unpacker set here is the only thing that sets this handler apart from the DM8500
            // one.
            this.CmdUnpacker = new DM8000CmdUnpacker();
        }
    }

    public abstract class TcpCmdReceiver : CCmdHandler
    {

        /// <summary>
        /// Set by Close; the read callback checks it so no further read is queued after closing.
        /// </summary>
        public bool TcpClosed;


        private TcpClient Tcp;
        private NetworkStream Stream;

        private EndPoint RemoteEndPoint
        {
            get
            {
                // Yields null when the socket is gone or reading the endpoint throws, so log
                // messages can include it without failing.
                return this.Tcp != null && this.Tcp.Client != null ? GetRemoteEndPoint() : null;
            }
        }

        private EndPoint GetRemoteEndPoint()
        {
            try
            {
                return this.Tcp.Client.RemoteEndPoint;
            }
            catch (System.Exception)
            {
                return null;
            }
        }


        public TcpCmdReceiver(CClient client):base(client) 
        {
               
        }


        public TcpCmdReceiver(CClient client,TcpClient tcp):base(client) 
        {
            Client = client;
            Tcp = tcp;
        }


        public  override void BeginRead()
        {
            Stream = Tcp.GetStream();
            // The first read fills from index 0 over the whole buffer; the handler itself is
            // passed as the async state.
            Stream.BeginRead(Client.Buf.Buf, 0, Client.Buf.Buf.Length, TcpReadCallback,this);
            
        }
        
        private  void TcpReadCallback(IAsyncResult  ar)
        {
            if (!TcpClosed && Tcp != null && Stream != null)
            {
                if (!Tcp.Connected)
                {
                    Log.Info("Tcp connection closed normally " + this.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
                    CloseAndRemove();
                    return;
                }
                int len = 0;
                try
                {
                    // EndRead returns the byte count, where 0 means the peer closed the
                    // connection.
                    len = Stream.EndRead(ar);
                }
                catch (System.Exception ex)
                {
                    Log.Error("Exception  in Stream.EndRead " + this.RemoteEndPoint + "  ID(" + Client.DeviceID + "): " + ex.ToString());
                    HandleSocketException(ex);
                    
                    return;
                }
                // New bytes start at the old EndIndex, so they are dumped before EndIndex is
                // advanced.
                Log.Debug("<-- tcp recv " + len + " bytes from " + this.RemoteEndPoint + " ID(" + Client.DeviceID + ") : " + Util.BytesToStrHex(Client.Buf.Buf, Client.Buf.EndIndex, len));
                if (len == 0)
                {
                    Log.Info("Tcp connection closed normally " + this.RemoteEndPoint + " ID(" + Client.DeviceID + ")");
                    CloseAndRemove();

                    return;
                }
                // Example: EndIndex 10 and len 20 give 30, and the next read starts at whatever
                // EndIndex HandleReceivedCmds leaves, with the rest of the buffer as its length.
                Client.Buf.EndIndex += len ;

                try
                {
                    // A processing exception is only logged, so the read loop keeps going.
                    Client.CmdHandler.HandleReceivedCmds();
                }
                catch (System.Exception  ex)
                {
                    Log.Error("Exception  in HandleReceivedCmds " + this.RemoteEndPoint + "  ID(" + Client.DeviceID + "): " + ex.ToString());
                }
                try
                {
                    // Processing may have closed the connection, and then no new read is started.
                    if (!TcpClosed)
                    {
                        Stream.BeginRead(Client.Buf.Buf, Client.Buf.EndIndex, Client.Buf.Buf.Length - Client.Buf.EndIndex, TcpReadCallback, this);
                    }
                    
                }
                catch (System.Exception ex)
                {
                    Log.Error("Exception  in Stream.BeginRead " + this.RemoteEndPoint + "  ID(" + Client.DeviceID + "): " + ex.ToString());
                    HandleSocketException(ex);
                    return;
                }
            }
        }



        public void Close()
        {
                        try
            {
                    this.TcpClosed = true;
            
                    if (this.Stream != null)
                    {
                        this.Stream.Close();
                    }
                    if (this.Tcp != null)
                        Tcp.Close();
                    if (Client != null && Client.DesignView != null)
                    {
                        Client.DesignView.ToEditMode();
                    }
            
            }catch(System.Exception ex)
            {
                  Log.Error("Exception in Close(): "+ex.ToString() + this.RemoteEndPoint + "  ID(" + Client.DeviceID + ")");
            }
            finally
            {
                // These run even if closing throws, so a pending callback fails its null checks
                // and stops.
                Stream = null;
                Tcp = null;
                TcpClosed = true;
            }
        }

        public void CloseAndRemove()
        {

            // The deleted event is raised before the stream and socket are closed.
            Client.RaiseDeviceDeleted();
            Close();
        }


        private void HandleSocketException(Exception ex)
        {
            if (ex is System.Net.Sockets.SocketException)
            {
                // Only a SocketException is inspected, and the error code is taken from its inner
                // exception; every failure still ends in CloseAndRemove.
                System.Net.Sockets.SocketException sockEx = ex.InnerException as System.Net.Sockets.SocketException;
                if (sockEx != null && sockEx.SocketErrorCode != 0)
                {
                    Log.Error("tcp SocketErrorCode " + sockEx.SocketErrorCode + " " + this.RemoteEndPoint + "  ID(" + Client.DeviceID + ")");
                }
            }

            CloseAndRemove();
        }

    }
    public class DM8500CmdHandler : TcpCmdReceiver
    {
        public DM8500CmdHandler(CClient client)
            : base(client)
        {
            // Same as the DM8000 handler except for the unpacker type.
            this.CmdUnpacker = new DM8500CmdUnpacker();
        }
    }
}
