// stubs/Device: a stand-in for one GALRELOR (DM8000, dialect A) or JALLAZO (DM8500, dialect B) matrix
// device, a host this machine lacks, on loopback only; it also answers the upgrade tool (dialect C), to
// which it can play a CPE8000 wall panel instead.
// It keeps what it is sent and answers from that. Frame layouts: Frames.cs.
//
//   mono Device.exe --model galrelor|jallazo|cpe8000 [--pc 127.0.0.1] [--udp-port N] [--tcp-port N]
//        [--upgrade-udp-port N] [--upgrade-tcp-port N] [--name S] [--id S] [--sn S] [--firmware a.b.c.d]
//        [--rs232-mask N] [--gpio-in-mask N] [--dsp-mask N]
//
// Lines on standard input: "attr <module type> <instance> <attribute> <hex value>" pushes a change made
// on the device, "recall <preset ID>" a preset recalled on the device, "status <n>" sends DEVICE_STATUS n, "key <n>" a key pressed on the
// CPE8000 panel, "hang" stops all its traffic, "quit" ends it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;

namespace Device
{
    public static class Program
    {
        static readonly object s_LogLock = new object();

        public static void Log(string line)
        {
            lock (s_LogLock)
                Console.Out.WriteLine(line);
        }

        public static int Main(string[] args)
        {
            Dictionary<string, string> options = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
                options[args[i].TrimStart('-')] = args[i + 1];
            Func<string, string, string> option = (key, fallback) => options.ContainsKey(key) ? options[key] : fallback;

            DeviceStore store = new DeviceStore();
            store.IsJallazo = option("model", "galrelor").ToLowerInvariant() == "jallazo";
            store.IsPanel = option("model", "galrelor").ToLowerInvariant() == "cpe8000";
            IPAddress pc = IPAddress.Parse(option("pc", "127.0.0.1"));
            if (!IPAddress.IsLoopback(pc))
            {
                Console.Error.WriteLine("The device stand-in talks to loopback only.");
                return 2;
            }
            store.Name = option("name", store.IsJallazo ? "JALLAZO stand-in" : "GALRELOR stand-in");
            store.ID = option("id", store.IsJallazo ? "JALLAZO-0001" : "GALRELOR-0001");
            store.SN = option("sn", "SN" + store.ID);
            string[] version = option("firmware", "3.1.0.0").Split('.');
            for (int i = 0; i < 4; i++)
                store.FirmwareVersion[i] = i < version.Length ? byte.Parse(version[i], CultureInfo.InvariantCulture) : (byte)0;
            Array.Copy(store.FirmwareVersion, store.DesignVersion, 4);
            store.Rs232PassMask = byte.Parse(option("rs232-mask", "1"));
            store.GpioInputPassMask = byte.Parse(option("gpio-in-mask", "63"));
            store.DspPassMask = byte.Parse(option("dsp-mask", "63"));
            store.Mac = new byte[] { 0x02, 0, 0, 0, 0, (byte)(store.IsJallazo ? 4 : 1) };

            DesignerLink designer = new DesignerLink(store, pc,
                int.Parse(option("udp-port", store.IsJallazo ? "10092" : "10090")),
                int.Parse(option("tcp-port", store.IsJallazo ? "10093" : "10091")));
            UpgradeLink upgrade = new UpgradeLink(store, pc,
                int.Parse(option("upgrade-udp-port", "10000")),
                int.Parse(option("upgrade-tcp-port", store.IsJallazo ? "10000" : "10001")));
            if (!store.IsPanel)
                designer.Start();
            try
            {
                upgrade.Start();
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                Log("upgrade link not started: " + ex.Message);
            }
            Log("device " + store.Name + " (" + store.ID + ") firmware " + DeviceStore.VersionText(store.FirmwareVersion) + " running");

            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ');
                try
                {
                    if (words[0] == "attr" && words.Length == 5)
                    {
                        byte[] value = new byte[words[4].Length / 2];
                        for (int i = 0; i < value.Length; i++)
                            value[i] = byte.Parse(words[4].Substring(2 * i, 2), NumberStyles.HexNumber);
                        designer.PushAttribute(byte.Parse(words[1]), byte.Parse(words[2]), short.Parse(words[3]), value);
                    }
                    else if (words[0] == "recall" && words.Length == 2)
                        designer.PushRecall(short.Parse(words[1]));
                    else if (words[0] == "status" && words.Length == 2) // DEVICE_STATUS: 0 no firmware, 1 ok, 2 hardware error
                        designer.PushStatus(byte.Parse(words[1]));
                    else if (words[0] == "key" && words.Length == 2)
                        upgrade.PressKey(byte.Parse(words[1]));
                    else if (words[0] == "hang")
                        designer.Talking = false;
                    else if (words[0] == "quit")
                        break;
                }
                catch (Exception ex)
                {
                    Log("command: " + ex.Message);
                }
            }
            // Without standard input (e.g. started in the background) the device runs until it is killed.
            if (line == null)
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
