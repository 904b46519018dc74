using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RENRITIA.Interfaces;
using RENRITIA.JALLAZO;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// The JALLAZO window's network service against stubs/Device on loopback: the device announces
    /// itself, is listed, and the connect sequence brings it to Connected.
    /// </summary>
    public class JallazoOnlineTests
    {
        [Fact]
        public void DeviceIsListedAndConnects()
        {
            // FormMain windows of earlier tests stay subscribed to the shared client manager, and
            // raising its events on their released handles fails; this window gets its own.
            NetService.ClientManager = new CClientManager();
            DesignerSwitcher switcher = new DesignerSwitcher();
            Global.DesignerSwitcher = switcher;
            FormMain form = new FormMain();
            switcher.Add(DesignerType.JALLAZO, form);
            Timer answerer = Online.PressOnDialogs("JALLAZO");
            Process device = Online.StartDevice("--model jallazo --id ONLINE-1");
            try
            {
                form.Show();
                Online.PumpUntil(() => form.ActiveDesignView != null, 20000);
                Assert.True(NetService.Instance.StartService());

                CClient client = null;
                Online.PumpUntil(() => (client = NetService.ClientManager.GetInUseDeviceByID("ONLINE-1")) != null && client.DeviceState.IsReady, 15000);
                NetService.Instance.UdpServer.SendBroadcastReply(client);
                Online.PumpUntil(() => (client = NetService.ClientManager.GetInUseDeviceByID("ONLINE-1")) != null && client.DeviceState.IsConnected, 15000);
            }
            finally
            {
                NetService.Instance.StopService();
                device.Kill();
                answerer.Dispose();
                form.Dispose();
            }
        }
    }
}
