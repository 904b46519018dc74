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

        /// <summary>A timer that presses, once, each button with one of these texts on the modal dialogs that show.</summary>
        public static Timer PressOnDialogs(params string[] buttonTexts)
        {
            Timer answerer = new Timer { Interval = 50 };
            HashSet<Button> pressed = new HashSet<Button>();
            answerer.Tick += (s, e) =>
            {
                Button button = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible)
                    .SelectMany(f => f.Controls.OfType<Button>()).FirstOrDefault(b => b.Enabled && !pressed.Contains(b) && buttonTexts.Contains(b.Text.Replace("&", "")));
                // Pressed from the message loop, not in this tick: Mono ticks no timer whose Tick
                // is still running, so a dialog the press opens would not be answered.
                if (button != null && pressed.Add(button))
                    button.BeginInvoke(new MethodInvoker(button.PerformClick));
            };
            answerer.Start();
            return answerer;
        }
    }
}
