using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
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

        /// <summary>
        /// Pumps the window until done. The client managers change their lists of clients on their own
        /// threads and read them without a lock, so a read that meets a change fails and is made again.
        /// </summary>
        public static void PumpUntil(Func<bool> done, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            Exception missed = null;
            while (true)
            {
                try
                {
                    if (done())
                        return;
                }
                catch (Exception ex) when (ex.StackTrace != null && ex.StackTrace.Contains("CClientManager."))
                {
                    missed = ex;
                }
                Assert.True(watch.ElapsedMilliseconds < ms, "timed out" + (missed == null ? "" : " (last read: " + missed.Message + ")"));
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Ends the sender thread of a window's client manager (either designer's). It runs until the
        /// designer's FormMain.Instance exits, and would otherwise take the static AttrChanged flag, and with
        /// it the attribute commands, from the next window's manager. Exiting is given back as it was.
        /// </summary>
        public static void StopMonitor(object manager)
        {
            Type type = manager.GetType();
            System.Threading.Thread sender = (System.Threading.Thread)type.GetField("threadPeriodic", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
            if (sender == null)
                return;
            object main = type.Assembly.GetType(type.Namespace + ".FormMain").GetProperty("Instance").GetValue(null);
            FieldInfo exiting = main.GetType().GetField("Exiting");
            exiting.SetValue(main, true);
            ((System.Threading.AutoResetEvent)type.GetField("ValueChangedEvent").GetValue(null)).Set();
            sender.Join();
            exiting.SetValue(main, false);
        }

        /// <summary>
        /// A JALLAZO window registered with a designer switcher as the start does, with a client manager of its own:
        /// windows of earlier tests stay subscribed to the shared one.
        /// </summary>
        public static RENRITIA.JALLAZO.FormMain OpenJallazoWindow()
        {
            RENRITIA.JALLAZO.NetService.ClientManager = new RENRITIA.JALLAZO.CClientManager();
            RENRITIA.JALLAZO.DesignerSwitcher switcher = new RENRITIA.JALLAZO.DesignerSwitcher();
            RENRITIA.Interfaces.Global.DesignerSwitcher = switcher;
            RENRITIA.JALLAZO.FormMain form = new RENRITIA.JALLAZO.FormMain();
            switcher.Add(RENRITIA.Interfaces.DesignerType.JALLAZO, form);
            return form;
        }

        static Process s_Device;

        /// <summary>
        /// Starts stubs/Device with these arguments; its standard input takes the stand-in's commands. The
        /// stand-in started before is ended first, its last lines read: it held the upgrade link's fixed port.
        /// </summary>
        public static Process StartDevice(string arguments)
        {
            if (s_Device != null)
            {
                // Mono's Kill throws (Win32Exception or InvalidOperationException) for a process that ended since
                // HasExited was read (the test's own Kill).
                try { if (!s_Device.HasExited) s_Device.Kill(); }
                catch (System.ComponentModel.Win32Exception) { }
                catch (InvalidOperationException) { }
                s_Device.WaitForExit();
            }
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Device/bin/Debug/net48/Device.exe");
            Process device = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
            lock (DeviceLog)
                DeviceLog.Clear();
            device.OutputDataReceived += (s, e) => { if (e.Data != null) lock (DeviceLog) DeviceLog.Add(e.Data); };
            device.BeginOutputReadLine();
            return s_Device = device;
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

        /// <summary>
        /// Runs open, which shows modal dialogs, while a timer plays the steps in order inside their
        /// loops (a step returns false until it can run). After a failure the timer hides the dialogs that
        /// show, which ends their loops (under Mono the loop of a disposed modal dialog never ends), and
        /// they are disposed once open has returned.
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
                    if (error == null)
                        try
                        {
                            if (watch.ElapsedMilliseconds > ms)
                                throw new TimeoutException(queue.Count + " steps left");
                            if (queue.Count > 0 && queue.Peek()())
                                queue.Dequeue();
                        }
                        catch (Exception ex)
                        {
                            error = ex;
                        }
                    if (error != null)
                        foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).Where(f => f.Visible).Reverse().ToList())
                            f.Hide();
                };
                stepper.Start();
                open();
                PumpUntil(() => queue.Count == 0 || error != null, ms);
            }
            if (error != null)
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).Reverse().ToList())
                    f.Dispose();
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>The visible form of this type that opened last, or null.</summary>
        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
        }

        static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        /// <summary>Presses the enabled button with this text on the dialog, once the step has returned.</summary>
        public static bool Press(Form dialog, string text)
        {
            if (dialog == null)
                return false;
            Button button = Controls(dialog).OfType<Button>().FirstOrDefault(b => b.Visible && b.Enabled && b.Text.Replace("&", "") == text);
            if (button == null)
                return false;
            // Later, so that a modal dialog the press opens runs its loop outside this step (Mono's
            // timer does not tick again while its handler runs).
            dialog.BeginInvoke(new MethodInvoker(button.PerformClick));
            return true;
        }

        /// <summary>Types the path into the file dialog that shows (Mono's is a form with a file name box) and presses its Save.</summary>
        public static bool SaveFileAs(string path)
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Controls.OfType<Button>().Any(b => b.Text == "Save"));
            ComboBox name = dialog?.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            if (name == null)
                return false;
            name.Text = path;
            return Press(dialog, "Save");
        }

        /// <summary>Presses the button of the message box that says this, if one shows.</summary>
        public static bool Answer(string says, string button)
        {
            Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
            FieldInfo text = box == null ? null : box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text == null || !((string)text.GetValue(box)).Contains(says))
                return false;
            return Press(box, button);
        }
    }
}
