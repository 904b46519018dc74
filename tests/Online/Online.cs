using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.Online
{
    /// <summary>What the online tests share: stubs/Device started on loopback, and a pump for the window.</summary>
    static class Online
    {
        /// <summary>The lines the last started stand-in wrote: what it was sent, kept and answered.</summary>
        public static readonly List<string> DeviceLog = new List<string>();

        public static bool DeviceLogged(string text)
        {
            lock (DeviceLog)
                return DeviceLog.Any(line => line.Contains(text));
        }

        public static void PumpUntil(Func<bool> done, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < ms, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>Starts stubs/Device with these arguments; its standard input takes the stand-in's commands.</summary>
        public static Process StartDevice(string arguments)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Device/bin/Debug/net48/Device.exe");
            Process device = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
            lock (DeviceLog)
                DeviceLog.Clear();
            device.OutputDataReceived += (s, e) => { if (e.Data != null) lock (DeviceLog) DeviceLog.Add(e.Data); };
            device.BeginOutputReadLine();
            return device;
        }

        /// <summary>A timer that presses the button with this text on the modal dialog that shows.</summary>
        public static Timer PressOnDialogs(string buttonText)
        {
            Timer answerer = new Timer { Interval = 50 };
            answerer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                Button button = dialog == null ? null : dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == buttonText);
                if (button != null)
                    button.PerformClick();
            };
            answerer.Start();
            return answerer;
        }
    }
}
