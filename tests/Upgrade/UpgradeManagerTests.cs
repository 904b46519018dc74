using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RENRITIA.Upgrade.JALLAZO;
using RENRITIA.Upgrade.JALLAZO.Properties;
using RENRITIA.Utils;
using Xunit;

namespace Tests.Upgrade
{
    /// <summary>
    /// The upgrade manager as 003 opens it, against a loopback device: discovery, connect, firmware
    /// upgrade and the RS-232 test.
    /// </summary>
    public class UpgradeManagerTests : IDisposable
    {
        const string SN = "SN-LOOP-0001";
        readonly LoopbackDevice device;
        readonly FormUpgradeManager form;
        readonly List<string> messages = new List<string>();
        readonly Form[] earlier = Application.OpenForms.Cast<Form>().ToArray();
        // Answers every message box (Yes or OK) and keeps its text, so no box of the code blocks a test.
        readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 50 };

        public UpgradeManagerTests()
        {
            WaitForFreePorts();
            Settings.Default.BroadcastAddress = "127.0.0.1";
            device = new LoopbackDevice((int)EnumDeviceType.JALLAZO, SN, "Loopback JALLAZO", 10000);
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
            device.Dispose();
        }

        CDeviceRec Row()
        {
            return form.Manager.ListDevice.FirstOrDefault(r => r.DeviceSN == SN);
        }

        static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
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
            messages.Add(string.Join(" ", controls.Where(c => !(c is ButtonBase)).Select(c => c.Text)) + text.GetValue(box));
            Control button = controls.FirstOrDefault(c => c is ButtonBase && c.Text.Replace("&", "") == "Yes") ?? controls.First(c => c is ButtonBase && c.Text.Replace("&", "") == "OK");
            Click(button);
        }

        [Fact]
        public void DiscoveryListsTheDeviceBySnAndName()
        {
            PumpUntil(() => Row() != null);
            Assert.Equal("Loopback JALLAZO", Row().DeviceName);
            Assert.Equal("127.0.0.1", Row().IP);
            Assert.Equal("Not Connected", Row().Status);
        }

        [Fact]
        public void ConnectMarksTheRowConnectedAndDisconnectClosesTheLink()
        {
            Connect();
            // CONNECT sent, CONNECT_OK handled.
            PumpUntil(() => device.Payload(0x02) != null && form.Manager.Server.Clients.Any(c => c.ConnectCmdSent));
            form.Manager.Disconnect();
            PumpUntil(() => Row() == null || Row().Status == "Not Connected");
        }

        static byte[] FirmwareFile(byte[] payload)
        {
            byte[] file = new byte[144 + payload.Length];
            BitConverter.GetBytes(file.Length).CopyTo(file, 0);
            BitConverter.GetBytes((int)EnumDeviceType.JALLAZO).CopyTo(file, 8);
            new byte[] { 1, 0, 2, 0 }.CopyTo(file, 12);
            Encoding.UTF8.GetBytes("test image").CopyTo(file, 16);
            payload.CopyTo(file, 144);
            BitConverter.GetBytes(CRC.CRC32Mcu(file, 8, file.Length - 8)).CopyTo(file, 4);
            return file;
        }

        [Fact]
        public void FirmwareIsCheckedAndSentUntilTheDeviceReportsOk()
        {
            Connect();
            byte[] payload = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
            byte[] good = FirmwareFile(payload);
            byte[] bad = (byte[])good.Clone();
            bad[200] ^= 0xFF;
            string folder = Path.Combine(Application.StartupPath, "FirmwareFiles");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "loopback-bad.bin"), bad);
            File.WriteAllBytes(Path.Combine(folder, "loopback-good.bin"), good);
            try
            {
                RunModal(form.Manager.UpdateFirmware,
                    () => Open<FormUpdateFirmware>() != null && device.Payload(0x03) != null,
                    () => Upgrade("loopback-bad.bin"),
                    () => messages.Any(m => m.Contains("Invalid firmware file")),
                    () => Upgrade("loopback-good.bin"));
            }
            finally
            {
                File.Delete(Path.Combine(folder, "loopback-bad.bin"));
                File.Delete(Path.Combine(folder, "loopback-good.bin"));
            }
            Assert.Contains(messages, m => m.Contains("Do you really want to upgrade firmware"));
            Assert.Contains(messages, m => m.Contains("Firmware upgrade succeed"));
            Assert.Equal(new byte[] { 0, 1 }.Concat(payload), device.Payload(0x11));
        }

        bool Upgrade(string fileName)
        {
            FormUpdateFirmware dialog = Open<FormUpdateFirmware>();
            DevExpress.XtraTreeList.TreeList tree = (DevExpress.XtraTreeList.TreeList)Find(dialog, "treeFile");
            var files = (System.Collections.IList)typeof(FormUpdateFirmware).GetField("_FirmwareFiles", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            int index = files.Cast<object>().ToList().FindIndex(f => (string)f.GetType().GetProperty("FileName").GetValue(f) == fileName);
            tree.FocusedNode = tree.Nodes[index];
            Click(Find(dialog, "btnUpdate"));
            return true;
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
            RunModal(form.Manager.SetFactoryInfo, () =>
            {
                FormWriteFactoryInfo dialog = Open<FormWriteFactoryInfo>();
                if (dialog == null) return false;
                Find(dialog, "textSN").Text = "SN-NEW-7";
                Find(dialog, "textMAC").Text = "00-1A-2B-3C-4D-5F";
                Click(Find(dialog, "btnWrite"));
                return true;
            });
            byte[] expected = new byte[26];
            Encoding.ASCII.GetBytes("SN-NEW-7").CopyTo(expected, 0);
            new byte[] { 0, 0x1A, 0x2B, 0x3C, 0x4D, 0x5F }.CopyTo(expected, 20);
            Assert.Equal(expected, device.Payload(0x15));
        }

        [Fact]
        public void Cpe8000ScreenAndKeyTestRunInTestMode()
        {
            using (LoopbackDevice panel = new LoopbackDevice((int)EnumDeviceType.CPE8000, "SN-PANEL-1", "Loopback panel", 10001))
            {
                PumpUntil(() => Row() != null);
                ((DevExpress.XtraEditors.ComboBoxEdit)Find(form, "comboDeviceType")).SelectedIndex = 1;
                PumpUntil(() => form.Manager.ListDevice.Count == 1 && form.Manager.ListDevice[0].DeviceSN == "SN-PANEL-1");
                form.Manager.Connect();
                PumpUntil(() => form.Manager.ListDevice[0].Status == "Connected");
                string level = null, key = null;
                RunModal(form.Manager.Test,
                    () => Open<FormTestCPE8000>() != null && panel.Payload(0x40) != null,
                    () => { Click(Find(Open<FormTestCPE8000>(), "btnBrightness5")); return true; },
                    () => Find(Open<FormTestCPE8000>(), "bulbBrightness5").Visible,
                    () => { panel.Send(LoopbackDevice.Frame(0x81, 0x43, new byte[] { 3 })); return true; },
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
                PumpUntil(() => panel.Payload(0x41) != null);
            }
        }
    }
}
