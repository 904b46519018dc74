using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests.Upgrade
{
    /// <summary>
    /// One device of the upgrade tool's protocol (dialect C) on 127.0.0.1: it announces itself to
    /// the tool's UDP port 10000 (loopback has no broadcast, so unasked), listens for the tool on
    /// TCP and answers connect, device info, upgrade, name, factory info and the tests.
    /// </summary>
    sealed class LoopbackDevice : IDisposable
    {
        public readonly int Type;
        public readonly string SN;
        public string Name;
        public int Rs232Count = 3;
        public int Rs232Mask = 0x5;
        public readonly List<byte[]> Received = new List<byte[]>();

        readonly UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        readonly TcpListener listener;
        readonly Thread announcer, server;
        volatile bool stopping;
        TcpClient link;

        public LoopbackDevice(int type, string sn, string name, int tcpPort)
        {
            Type = type; SN = sn; Name = name;
            listener = new TcpListener(IPAddress.Loopback, tcpPort);
            listener.Start();
            announcer = new Thread(Announce) { IsBackground = true };
            server = new Thread(Serve) { IsBackground = true };
            announcer.Start();
            server.Start();
        }

        public static byte[] Frame(byte c1, byte c2, byte[] data)
        {
            byte[] f = new byte[data.Length + 13];
            Encoding.ASCII.GetBytes("[DM8").CopyTo(f, 0);
            f[4] = c1; f[5] = c2;
            BitConverter.GetBytes(data.Length).CopyTo(f, 6);
            data.CopyTo(f, 10);
            f[f.Length - 1] = (byte)']';
            return f;
        }

        static byte[] Field(string s, int length)
        {
            byte[] b = new byte[length];
            Encoding.UTF8.GetBytes(s).CopyTo(b, 0);
            return b;
        }

        public byte[] Payload(int code)
        {
            byte[] frame;
            lock (Received) frame = Received.LastOrDefault(f => f[5] == code);
            return frame?.Skip(10).Take(frame.Length - 13).ToArray();
        }

        void Announce()
        {
            while (!stopping)
            {
                byte[] reply = Frame(0x81, 0x01, BitConverter.GetBytes(Type).Concat(Field(SN, 20)).Concat(Field(Name, 120)).ToArray());
                udp.Send(reply, reply.Length, new IPEndPoint(IPAddress.Loopback, 10000));
                Thread.Sleep(300);
            }
        }

        void Serve()
        {
            try
            {
                link = listener.AcceptTcpClient();
                NetworkStream stream = link.GetStream();
                while (!stopping)
                {
                    byte[] head = ReadExactly(stream, 10);
                    byte[] rest = ReadExactly(stream, BitConverter.ToInt32(head, 6) + 3);
                    byte[] frame = head.Concat(rest).ToArray();
                    lock (Received) Received.Add(frame);
                    byte[] data = rest.Take(rest.Length - 3).ToArray();
                    foreach (byte[] answer in Answer(frame[5], data))
                    {
                        if (answer == null) { Thread.Sleep(200); continue; }
                        stream.Write(answer, 0, answer.Length);
                    }
                }
            }
            catch (Exception) { }
        }

        IEnumerable<byte[]> Answer(byte code, byte[] data)
        {
            switch (code)
            {
                case 0x02: yield return Frame(0x81, 0x02, new byte[0]); break;
                case 0x03:
                    yield return Frame(0x81, 0x03, BitConverter.GetBytes(Type).Concat(Field(SN, 20))
                        .Concat(new byte[] { 0, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E }).Concat(Field(Name, 120))
                        .Concat(new byte[] { 1, 2, 3, 4 }).Concat(Field("loopback firmware", 96)).ToArray());
                    break;
                case 0x10: yield return Frame(0x81, 0x10, new byte[] { 1 }); break;
                case 0x11:
                    yield return Frame(0x81, 0x11, new byte[] { data[0], 1 });
                    if (data[0] == data[1] - 1)
                    {
                        yield return null; // the device flashes, then reports
                        yield return Frame(0x81, 0x1C, new byte[] { 1 });
                    }
                    break;
                case 0x15: yield return Frame(0x81, 0x15, new byte[] { 1 }); break;
                case 0x16:
                    Name = Encoding.UTF8.GetString(data).TrimEnd('\0');
                    yield return Frame(0x81, 0x16, new byte[] { 1 });
                    break;
                case 0x30: yield return Frame(0x81, 0x30, new byte[] { (byte)Rs232Count }.Concat(BitConverter.GetBytes(Rs232Mask)).ToArray()); break;
                case 0x42: yield return Frame(0x81, 0x42, new byte[] { data[0], 1 }); break;
            }
        }

        static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] buf = new byte[count];
            for (int n = 0; n < count;)
            {
                int r = stream.Read(buf, n, count - n);
                if (r == 0) throw new SocketException();
                n += r;
            }
            return buf;
        }

        /// <summary>
        /// Sends one frame unasked, e.g. a key press of the key test.
        /// </summary>
        public void Send(byte[] frame)
        {
            link.GetStream().Write(frame, 0, frame.Length);
        }

        public void Dispose()
        {
            stopping = true;
            listener.Stop();
            link?.Close();
            udp.Close();
        }
    }
}
