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
        static void PumpUntil(Func<bool> done, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < ms, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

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
            Timer answerer = new Timer { Interval = 50 };
            answerer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                Button button = dialog == null ? null : dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "JALLAZO");
                if (button != null)
                    button.PerformClick();
            };
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Device/bin/Debug/net48/Device.exe");
            Process device = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --model jallazo --id ONLINE-1")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
            device.OutputDataReceived += (s, e) => { };
            device.BeginOutputReadLine();
            try
            {
                answerer.Start();
                form.Show();
                PumpUntil(() => form.ActiveDesignView != null, 20000);
                Assert.True(NetService.Instance.StartService());

                CClient client = null;
                PumpUntil(() => (client = NetService.ClientManager.GetInUseDeviceByID("ONLINE-1")) != null && client.DeviceState.IsReady, 15000);
                NetService.Instance.UdpServer.SendBroadcastReply(client);
                PumpUntil(() => (client = NetService.ClientManager.GetInUseDeviceByID("ONLINE-1")) != null && client.DeviceState.IsConnected, 15000);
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
