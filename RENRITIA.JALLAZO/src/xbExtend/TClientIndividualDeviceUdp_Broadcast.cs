/*
 * Listens on a UDP port with broadcast enabled and passes every non-empty datagram, with its
 * sender, to the network manager's client process. The constructor creates the socket that the
 * background loop reads from, and the loop ends once that socket is disposed.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace RENRITIA.JALLAZO.xbExtend
{
    public class TClientIndividualDeviceUdp_Broadcast : TClientIndividualDeviceUdp
    {
        // This class is for client to send cmds to devices by broadcasting.
        private MyNetworks.TClientProcess _clientProcess;

        public TClientIndividualDeviceUdp_Broadcast(TNetworkManager networkManager, int listenPort)
            : base(networkManager)
        {
            _clientProcess = networkManager.ClientProcess;

            TickEnabled = false;

            base.CreateUdp(listenPort);
            Udp.EnableBroadcast = true;

            PreventConnectResetError(Udp);
        }

        protected override void BackgroundThreadFunction()
        {
            IPEndPoint remoteIPEndPoint = new IPEndPoint(IPAddress.Any, 0);

            while (IsBackgroundThreadRunning == true)
            {
                try
                {
                    if (Udp != null)
                    {
                        // Receive blocks, then overwrites remoteIPEndPoint with each datagram's
                        // sender, so one endpoint object is reused for every datagram.
                        byte[] receivedBytes = Udp.Receive(ref remoteIPEndPoint);

                        if (receivedBytes != null && receivedBytes.Length > 0)
                        {
                            _clientProcess.ProcessUdpCmd(remoteIPEndPoint, this, receivedBytes);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    // Other errors are printed and the loop keeps running. A disposed socket ends
                    // the loop, after which the running flag and the thread reference are cleared.
                    if (ex is ObjectDisposedException) break;
                }
            }

            IsBackgroundThreadRunning = false;
            BackgroundThread = null;
        }
    }
}
