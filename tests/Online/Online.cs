using System;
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
            device.OutputDataReceived += (s, e) => { };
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

        /// <summary>
        /// Runs open, which shows modal dialogs, while a timer plays the steps in order inside their
        /// loops (a step returns false until it can run). Dialogs left open after a failure are disposed.
        /// </summary>
        public static void RunModal(Action open, int ms, params Func<bool>[] steps)
        {
            var queue = new System.Collections.Generic.Queue<Func<bool>>(steps);
            Stopwatch watch = Stopwatch.StartNew();
            Exception error = null;
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            using (Timer stepper = new Timer { Interval = 50 })
            {
                stepper.Tick += (s, e) =>
                {
                    try
                    {
                        if (watch.ElapsedMilliseconds > ms)
                            throw new TimeoutException(queue.Count + " steps left");
                        if (queue.Count > 0 && queue.Peek()())
                            queue.Dequeue();
                    }
                    catch (Exception ex)
                    {
                        error = error ?? ex;
                        stepper.Stop();
                        foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).Reverse().ToList())
                            f.Dispose();
                    }
                };
                stepper.Start();
                open();
                PumpUntil(() => queue.Count == 0 || error != null, ms);
            }
            if (error != null)
                throw error;
        }

        /// <summary>The visible form of this type that opened last, or null.</summary>
        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
        }
    }
}
