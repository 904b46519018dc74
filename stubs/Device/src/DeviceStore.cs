// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: what the device keeps
// (identity, network settings, design, presets, attributes, users, firmware, clock). Everything
// it answers is read from here; everything it is sent is written here.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Device
{
    public class DeviceUser
    {
        public string Name;
        public string Password;
        public byte Privilege;
    }

    public partial class DeviceStore
    {
        public bool IsJallazo;
        public int DeviceType { get { return IsPanel ? 3 : IsJallazo ? 4 : 1; } }
        public string Name = "Stand-in device";
        public string Description = "";
        public string ID = "";
        public string SN = "";
        public byte[] Mac = new byte[6];
        public byte[] InternalIP = { 127, 0, 0, 1 };
        public byte[] Mask = { 255, 0, 0, 0 };
        public byte[] Gateway = { 127, 0, 0, 1 };
        public bool IsAutoIP;
        public byte[] FirmwareVersion = { 3, 1, 0, 0 };
        public string FirmwareDescription = "";
        public byte[] DesignVersion = { 3, 1, 0, 0 };
        public byte[] FirmwareImage = new byte[0];
        public int SerialBaudRate = 115200;
        public byte SerialUsage;
        public byte ThirdPartyVersion;
        public bool Telnet;
        public bool Ssh;
        public bool LogOn;

        /// <summary>Design blob as downloaded (int32 length, CRC32Mcu over [8..], ...); empty until one is.</summary>
        public byte[] Design = new byte[0];
        /// <summary>Preset records in order (int32 record length @0, preset ID @10).</summary>
        public List<byte[]> Presets = new List<byte[]>();
        /// <summary>Attribute values by (module type, instance ID, attribute ID).</summary>
        public Dictionary<Tuple<byte, byte, short>, byte[]> Attributes = new Dictionary<Tuple<byte, byte, short>, byte[]>();

        public bool Protection;
        public string AdminPassword = "";
        public List<DeviceUser> Users = new List<DeviceUser>();

        public TimeSpan ClockOffset = TimeSpan.Zero;

        public static short PresetID(byte[] record)
        {
            return BitConverter.ToInt16(record, 10);
        }

        public int FindPreset(short presetID)
        {
            return Presets.FindIndex(p => PresetID(p) == presetID);
        }

        public DeviceUser FindUser(string name)
        {
            return Users.Find(u => u.Name == name);
        }

        public static void PutString(byte[] buf, int offset, int size, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
            Array.Copy(bytes, 0, buf, offset, Math.Min(bytes.Length, size));
        }

        public static string GetString(byte[] buf, int offset, int size)
        {
            int end = offset;
            while (end < offset + size && end < buf.Length && buf[end] != 0)
                end++;
            return Encoding.UTF8.GetString(buf, offset, end - offset);
        }

        public static string VersionText(byte[] v)
        {
            return v[0] + "." + v[1] + "." + v[2] + "." + v[3];
        }

        /// <summary>
        /// The 32-byte name and password fields are RC4-encrypted with a key made of the 16-byte key base
        /// and the last TICK tag.
        /// </summary>
        public static string Decrypt32(byte[] buf, int offset, int tickTag)
        {
            byte[] key = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_");
            byte[] tag = BitConverter.GetBytes(tickTag);
            for (int j = 0; j < 16; j++)
                key[j] = (byte)(key[j] + tag[j % 4]);
            byte[] plain = Rc4(buf, offset, 32, key);
            int end = 0;
            while (end < 32 && plain[end] != 0)
                end++;
            return Encoding.ASCII.GetString(plain, 0, end);
        }

        public static byte[] Encrypt32(string text, int tickTag)
        {
            byte[] plain = new byte[32];
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            Array.Copy(bytes, 0, plain, 0, Math.Min(32, bytes.Length));
            byte[] key = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_");
            byte[] tag = BitConverter.GetBytes(tickTag);
            for (int j = 0; j < 16; j++)
                key[j] = (byte)(key[j] + tag[j % 4]);
            return Rc4(plain, 0, 32, key);
        }

        static byte[] Rc4(byte[] input, int offset, int len, byte[] key)
        {
            byte[] s = new byte[256];
            for (int i = 0; i < 256; i++)
                s[i] = (byte)i;
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) % 256;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
            }
            byte[] output = new byte[len];
            for (int k = 0, i = 0, j = 0; k < len; k++)
            {
                i = (i + 1) % 256;
                j = (j + s[i]) % 256;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
                output[k] = (byte)(input[offset + k] ^ s[(s[i] + s[j]) % 256]);
            }
            return output;
        }
    }
}
