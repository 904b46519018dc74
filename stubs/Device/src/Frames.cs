// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: the device's side of the two
// wire frames, written here and not taken from the designers' code.
using System;
using System.Collections.Generic;
using System.Text;

namespace Device
{
    /// <summary>
    /// One frame as the device sees it: command code, client ID (DM8500 frames only) and data.
    /// </summary>
    public class Frame
    {
        public byte Code0;
        public byte Code1;
        public ushort ClientID;
        public byte[] Data;

        public string CodeText { get { return Code0.ToString("X2") + " " + Code1.ToString("X2"); } }

        public bool Is(int code0, int code1)
        {
            return Code0 == code0 && Code1 == code1;
        }
    }

    /// <summary>
    /// Packs and splits the "[DM8" frame (dialects A and C) and the DM8500 frame (dialect B).
    /// </summary>
    public class FrameCodec
    {
        static readonly byte[] DM8_HEAD = Encoding.ASCII.GetBytes("[DM8");
        const byte DM8_END = (byte)']';
        static readonly byte[] DM8500_HEAD = Encoding.ASCII.GetBytes("[REN");
        static readonly byte[] DM8500_END = Encoding.ASCII.GetBytes("-NR]");
        const int DM8500_DATA = 28;

        public readonly bool IsDM8500;
        byte[] m_Buf = new byte[0];

        public FrameCodec(bool isDM8500)
        {
            IsDM8500 = isDM8500;
        }

        public byte[] Pack(int code0, int code1, byte[] data, ushort clientID = 0)
        {
            if (data == null)
                data = new byte[0];
            byte[] frame;
            if (IsDM8500)
            {
                int total = DM8500_DATA + data.Length + 8;
                frame = new byte[total];
                Array.Copy(DM8500_HEAD, 0, frame, 0, 4);
                BitConverter.GetBytes(total).CopyTo(frame, 4);
                frame[8] = (byte)code0;
                frame[9] = (byte)code1;
                BitConverter.GetBytes(clientID).CopyTo(frame, 10);
                frame[12] = 2; // protocol type DmDesigner
                data.CopyTo(frame, DM8500_DATA);
                BitConverter.GetBytes(Crc32Mcu(frame, 0, DM8500_DATA + data.Length)).CopyTo(frame, DM8500_DATA + data.Length);
                Array.Copy(DM8500_END, 0, frame, total - 4, 4);
            }
            else
            {
                frame = new byte[data.Length + 13];
                Array.Copy(DM8_HEAD, 0, frame, 0, 4);
                frame[4] = (byte)code0;
                frame[5] = (byte)code1;
                BitConverter.GetBytes(data.Length).CopyTo(frame, 6);
                data.CopyTo(frame, 10);
                int sum = 0;
                for (int i = 0; i < data.Length + 10; i++)
                    sum += frame[i];
                BitConverter.GetBytes((ushort)sum).CopyTo(frame, data.Length + 10);
                frame[data.Length + 12] = DM8_END;
            }
            return frame;
        }

        /// <summary>
        /// Adds received bytes and returns the whole frames they complete; bytes before a head are dropped.
        /// </summary>
        public List<Frame> Feed(byte[] bytes, int count)
        {
            byte[] buf = new byte[m_Buf.Length + count];
            m_Buf.CopyTo(buf, 0);
            Array.Copy(bytes, 0, buf, m_Buf.Length, count);
            List<Frame> frames = new List<Frame>();
            int pos = 0;
            while (true)
            {
                int head = IndexOf(buf, pos, IsDM8500 ? DM8500_HEAD : DM8_HEAD);
                if (head < 0)
                {
                    pos = Math.Max(pos, buf.Length - 3);
                    break;
                }
                if (buf.Length - head < 10)
                {
                    pos = head;
                    break;
                }
                int length = IsDM8500 ? BitConverter.ToInt32(buf, head + 4) : BitConverter.ToInt32(buf, head + 6) + 13;
                int min = IsDM8500 ? DM8500_DATA + 8 : 13;
                if (length < min || length > 100 * 1024 * 1024)
                {
                    pos = head + 4;
                    continue;
                }
                if (buf.Length - head < length)
                {
                    pos = head;
                    break;
                }
                bool tailOk = IsDM8500 ? IndexOf(buf, head + length - 4, DM8500_END) == head + length - 4 : buf[head + length - 1] == DM8_END;
                if (!tailOk)
                {
                    pos = head + 4;
                    continue;
                }
                Frame frame = new Frame();
                if (IsDM8500)
                {
                    frame.Code0 = buf[head + 8];
                    frame.Code1 = buf[head + 9];
                    frame.ClientID = BitConverter.ToUInt16(buf, head + 10);
                    frame.Data = new byte[length - DM8500_DATA - 8];
                    Array.Copy(buf, head + DM8500_DATA, frame.Data, 0, frame.Data.Length);
                }
                else
                {
                    frame.Code0 = buf[head + 4];
                    frame.Code1 = buf[head + 5];
                    frame.Data = new byte[length - 13];
                    Array.Copy(buf, head + 10, frame.Data, 0, frame.Data.Length);
                }
                frames.Add(frame);
                pos = head + length;
            }
            m_Buf = new byte[buf.Length - pos];
            Array.Copy(buf, pos, m_Buf, 0, m_Buf.Length);
            return frames;
        }

        static int IndexOf(byte[] buf, int start, byte[] pattern)
        {
            for (int i = Math.Max(start, 0); i + pattern.Length <= buf.Length; i++)
            {
                int k = 0;
                while (k < pattern.Length && buf[i + k] == pattern[k])
                    k++;
                if (k == pattern.Length)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The devices' CRC: little-endian 32-bit words (tail zero-padded), each taken MSB first,
        /// polynomial 0x04C11DB7, start 0xFFFFFFFF, no reflection and no final XOR.
        /// </summary>
        public static uint Crc32Mcu(byte[] data, int offset, int len)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = 0; i < len; i += 4)
            {
                uint word = 0;
                for (int k = 0; k < 4 && i + k < len; k++)
                    word |= (uint)data[offset + i + k] << (8 * k);
                crc ^= word;
                for (int bit = 0; bit < 32; bit++)
                    crc = (crc & 0x80000000) != 0 ? (crc << 1) ^ 0x04C11DB7 : crc << 1;
            }
            return crc;
        }
    }
}
