using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RENRITIA.Upgrade.JALLAZO;
using RENRITIA.Upgrade.JALLAZO.Properties;
using Xunit;

namespace Tests.Upgrade
{
    /// <summary>
    /// The upgrade manager as 003 opens it, against stubs/Device on loopback: discovery, connect,
    /// device name and factory info, the RS-232 and CPE8000 panel tests.
    /// </summary>
    public class UpgradeManagerTests : IDisposable
    {
        const string SN = "SN-LOOP-0001";
        Process device;
        readonly FormUpgradeManager form;
        readonly Form[] earlier = Application.OpenForms.Cast<Form>().ToArray();
        // Answers every message box (Yes or OK), so no box of the code blocks a test.
        readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 50 };

        public UpgradeManagerTests()
        {
            WaitForFreePorts();
            Settings.Default.BroadcastAddress = "127.0.0.1";
            device = Online.Online.StartDevice("--model jallazo --sn " + SN + " --rs232-mask 5");
            answerer.Tick += (s, e) => AnswerMessageBox();
            answerer.Start();
            form = new FormUpgradeManager();
            form.Show();
        }

        /// <summary>
        /// The tool's ports are fixed; another test run on this machine may hold them for a while.
        /// </summary>
        static void WaitForFreePorts()
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Any, 10000)).Close();
                    foreach (int port in new[] { 10000, 10001 })
                    {
                        System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, port);
                        listener.Start();
                        listener.Stop();
                    }
                    return;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    Assert.True(watch.ElapsedMilliseconds < 120000, "ports 10000/10001 stay in use");
                    Thread.Sleep(500);
                }
            }
        }

        public void Dispose()
        {
            answerer.Dispose();
            form.Close();
            form.Dispose();
            device.Kill();
        }

        CDeviceRec Row()
        {
            return form.Manager.ListDevice.FirstOrDefault(r => r.DeviceSN == SN);
        }

        static void PumpUntil(Func<bool> done)
        {
            Online.Online.PumpUntil(done, 10000);
        }

        void Connect()
        {
            PumpUntil(() => Row() != null);
            form.Manager.Connect();
            PumpUntil(() => Row().Status == "Connected");
        }

        static Control Find(Form f, string name)
        {
            return f.Controls.Find(name, true).FirstOrDefault();
        }

        static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>
        /// Runs open, which shows a modal dialog, while a timer plays the steps in order inside the
        /// dialog's loop (a step returns false until it can run; it may open nested modal loops).
        /// </summary>
        void RunModal(Action open, params Func<bool>[] steps)
        {
            Queue<Func<bool>> queue = new Queue<Func<bool>>(steps);
            Stopwatch watch = Stopwatch.StartNew();
            Exception error = null;
            using (System.Windows.Forms.Timer stepper = new System.Windows.Forms.Timer { Interval = 50 })
            {
                EventHandler fail = null;
                Action<Exception> stop = ex =>
                {
                    error = error ?? ex;
                    stepper.Stop();
                    answerer.Tick -= fail;
                    // Hidden, which ends their modal loops; disposed from inside a nested loop, an outer one would never end.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).Reverse().ToList()) f.Hide();
                };
                fail = (s, e) => { if (watch.ElapsedMilliseconds > 20000) stop(new TimeoutException(queue.Count + " steps left")); };
                stepper.Tick += (s, e) =>
                {
                    try { if (queue.Count > 0 && queue.Peek()()) queue.Dequeue(); }
                    catch (Exception ex) { stop(ex); }
                };
                answerer.Tick += fail;
                stepper.Start();
                open();
                answerer.Tick -= fail;
            }
            if (error != null)
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).Reverse().ToList()) f.Dispose();
                throw error;
            }
            Assert.Empty(queue);
        }

        void AnswerMessageBox()
        {
            // Only Mono's message box form, opened in this test: a window that another test left open is not a box to answer.
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            Form box = Application.OpenForms.Cast<Form>().Except(earlier).FirstOrDefault(f => f.Visible && text.DeclaringType.IsInstanceOfType(f));
            if (box == null) return;
            List<Control> controls = new List<Control>();
            for (int i = 0; i < controls.Count || i == 0; i++)
                controls.AddRange((i == 0 ? box : controls[i - 1]).Controls.Cast<Control>());
            Control button = controls.FirstOrDefault(c => c is ButtonBase && c.Text.Replace("&", "") == "Yes") ?? controls.First(c => c is ButtonBase && c.Text.Replace("&", "") == "OK");
            Click(button);
        }

        [Fact]
        public void DiscoveryListsTheDeviceBySnAndName()
        {
            PumpUntil(() => Row() != null);
            Assert.Equal("JALLAZO stand-in", Row().DeviceName);
            Assert.Equal("127.0.0.1", Row().IP);
            Assert.Equal("Not Connected", Row().Status);
        }

        [Fact]
        public void ConnectMarksTheRowConnectedAndDisconnectClosesTheLink()
        {
            Connect();
            // CONNECT sent, CONNECT_OK handled.
            PumpUntil(() => Online.Online.DeviceLogged("upgrade recv 01 02") && form.Manager.Server.Clients.Any(c => c.ConnectCmdSent));
            form.Manager.Disconnect();
            PumpUntil(() => Row() == null || Row().Status == "Not Connected");
        }

        [Fact]
        public void Rs232TestShowsEachPortOfTheBitmask()
        {
            Connect();
            Control[] bulbs = null;
            RunModal(form.Manager.Test,
                () => { FormTestJALLAZO test = Open<FormTestJALLAZO>(); if (test == null) return false; Click(Find(test, "btnTestRs232")); return true; },
                () => Find(Open<FormTestJALLAZO>(), "labelComCount").Visible,
                () =>
                {
                    FormTestJALLAZO test = Open<FormTestJALLAZO>();
                    bulbs = Find(test, "pageRs232").Controls.OfType<RENRITIA.DrawLib.GraphControls.ControlBulb>().Where(b => b.Visible).ToArray();
                    Assert.Equal("Total 3 RS232 ports:", Find(test, "labelComCount").Text);
                    test.Close();
                    return true;
                });
            Assert.Equal(new[] { "COM1 Test OK.", "COM2 Test Failed.", "COM3 Test OK." },
                bulbs.Cast<RENRITIA.DrawLib.GraphControls.ControlBulb>().Select(b => b.Caption).OrderBy(c => c));
        }

        [Fact]
        public void SetDeviceNameRenamesTheDevice()
        {
            Connect();
            RunModal(form.Manager.SetDeviceName, () =>
            {
                FormSetName dialog = Open<FormSetName>();
                if (dialog == null) return false;
                Find(dialog, "textName").Text = "Renamed";
                Click(Find(dialog, "btnOK"));
                return true;
            });
            PumpUntil(() => Row().DeviceName == "Renamed");
        }

        [Fact]
        public void FactoryInfoWritesSnAndMac()
        {
            Connect();
            CClient client = null;
            PumpUntil(() => (client = form.Manager.Server.Clients.FirstOrDefault(c => c.ConnectCmdSent)) != null);
            RunModal(form.Manager.SetFactoryInfo, () =>
            {
                FormWriteFactoryInfo dialog = Open<FormWriteFactoryInfo>();
                if (dialog == null) return false;
                Find(dialog, "textSN").Text = "SN-NEW-7";
                Find(dialog, "textMAC").Text = "00-1A-2B-3C-4D-5F";
                Click(Find(dialog, "btnWrite"));
                return true;
            });
            // Read back from the device.
            client.SendGetDeviceInfo();
            PumpUntil(() => client.DeviceInfo != null && client.DeviceInfo.DeviceSN == "SN-NEW-7" && client.DeviceInfo.DeviceMAC == "00-1A-2B-3C-4D-5F");
        }

        [Fact]
        public void Cpe8000ScreenAndKeyTestRunInTestMode()
        {
            device = Online.Online.StartDevice("--model cpe8000 --sn SN-PANEL-1");
            ((DevExpress.XtraEditors.ComboBoxEdit)Find(form, "comboDeviceType")).SelectedIndex = 1;
            PumpUntil(() => form.Manager.ListDevice.Count == 1 && form.Manager.ListDevice[0].DeviceSN == "SN-PANEL-1");
            form.Manager.Connect();
            PumpUntil(() => form.Manager.ListDevice[0].Status == "Connected");
            string level = null, key = null;
            RunModal(form.Manager.Test,
                () => Open<FormTestCPE8000>() != null && Online.Online.DeviceLogged("upgrade recv 01 40"),
                () => { Click(Find(Open<FormTestCPE8000>(), "btnBrightness5")); return true; },
                () => Find(Open<FormTestCPE8000>(), "bulbBrightness5").Visible,
                () => { device.StandardInput.WriteLine("key 3"); return true; },
                () =>
                {
                    FormTestCPE8000 test = Open<FormTestCPE8000>();
                    key = ((RENRITIA.DrawLib.GraphControls.ControlBulb)Find(test, "bulbLeft")).Caption;
                    if (key == "Left") return false;
                    level = ((RENRITIA.DrawLib.GraphControls.ControlBulb)Find(test, "bulbBrightness5")).Caption;
                    test.Close();
                    return true;
                });
            Assert.Equal("Level 5 OK Test OK.", level);
            Assert.Equal("Left Pressed Test OK.", key);
            PumpUntil(() => Online.Online.DeviceLogged("upgrade recv 01 41"));
        }
    }
}
