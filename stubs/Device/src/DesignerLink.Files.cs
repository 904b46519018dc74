// Part of stubs/Device, the stand-in for a JALLAZO matrix device: the extended commands of dialect B
// for the audio player's storage (list, create, rename and delete directories
// and files, push and pull files package by package, copy) and the reading of the device clock,
// answered from what DeviceStore keeps. Strings are 250-byte fields; replies carry status, message 100
// and an int32 unless noted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Device
{
    public partial class DesignerLink
    {
        const int PullPackageSize = 65536;

        /// <summary>Answers a frame of the extended commands; false for any other frame.</summary>
        bool HandleExtended(Frame f)
        {
            byte[] d = f.Data;
            DeviceStore s = m_Store;
            string dir, name, dir2, name2;
            lock (s)
            {
                if (f.Is(0x80, 0x48)) // GetDeviceInfoExtend: status, log level, clock (UTC) sec, min, hour, day, month, year
                {
                    DateTime utc = DateTime.UtcNow + s.ClockOffset;
                    byte[] data = { 1, (byte)(s.LogOn ? 1 : 0), (byte)utc.Second, (byte)utc.Minute, (byte)utc.Hour, (byte)utc.Day, (byte)utc.Month, 0, 0 };
                    BitConverter.GetBytes((ushort)utc.Year).CopyTo(data, 7);
                    Send(0x00, 0x48, data);
                }
                else if (f.Is(0x84, 0x11) || f.Is(0x84, 0x16)) // ListDirs (subdirectories and files) / ListFiles
                    Send(0x04, f.Code1, Listing(Field(d, 0), f.Code1 == 0x11));
                else if (f.Is(0x84, 0x12)) // CreateDir
                {
                    dir = Field(d, 0);
                    bool ok = dir != "" && s.Dir(dir, false) == null;
                    s.Dir(dir, ok);
                    Send(0x04, 0x12, FileReply(ok, ok ? "" : "Directory exists."));
                }
                else if (f.Is(0x84, 0x13)) // DelDir: the top directory is emptied, others go with their files
                {
                    dir = Field(d, 0);
                    bool ok = s.Dirs.ContainsKey(dir);
                    if (ok && dir == "")
                        s.Dirs[""].Clear();
                    else if (ok)
                        s.Dirs.Remove(dir);
                    Send(0x04, 0x13, FileReply(ok, ok ? "" : "No such directory."));
                }
                else if (f.Is(0x84, 0x14)) // RenameDir: old, new
                {
                    dir = Field(d, 0);
                    dir2 = Field(d, 250);
                    bool ok = dir != "" && dir2 != "" && s.Dirs.ContainsKey(dir) && !s.Dirs.ContainsKey(dir2);
                    if (ok)
                    {
                        s.Dirs[dir2] = s.Dirs[dir];
                        s.Dirs.Remove(dir);
                    }
                    Send(0x04, 0x14, FileReply(ok, ok ? "" : "Cannot rename the directory."));
                }
                else if (f.Is(0x04, 0x19)) // DelFile: "Dir/name"
                {
                    DeviceStore.SplitPath(Field(d, 0), out dir, out name);
                    bool ok = s.FindFile(dir, name) != null && s.Dir(dir, false).Remove(name);
                    Send(0x04, 0x19, FileReply(ok, ok ? "" : "No such file."));
                }
                else if (f.Is(0x04, 0x1A) || f.Is(0x04, 0x1C)) // RenameFile: old, new; CopyFile: source, destination, 1 = copy else move
                {
                    bool copy = f.Code1 == 0x1C;
                    DeviceStore.SplitPath(Field(d, 0), out dir, out name);
                    DeviceStore.SplitPath(Field(d, 250), out dir2, out name2);
                    byte[] file = s.FindFile(dir, name);
                    bool ok = file != null && name2 != "" && (copy || s.Dir(dir2, false) != null) && s.FindFile(dir2, name2) == null;
                    if (ok)
                    {
                        if (!copy || d[500] != 1)
                            s.Dir(dir, false).Remove(name);
                        s.Dir(dir2, true)[name2] = file;
                    }
                    Send(0x04, f.Code1, FileReply(ok, ok ? "" : "Cannot " + (copy ? "copy" : "rename") + " the file."));
                }
                else if (f.Is(0x04, 0x18)) // PushFile: type (1 = in packages), dir, name, int64 size, files, index
                    StartPush(s, d);
                else if (f.Is(0x84, 0x07)) // SendMinDataToServer: tag, total, package ID, length, data
                    ReceivePackage(s, d);
                else if (f.Is(0x84, 0x17)) // PullFile: dir, name
                {
                    dir = Field(d, 0);
                    name = Field(d, 250);
                    byte[] file = s.FindFile(dir, name);
                    if (file == null || file.Length == 0)
                    {
                        Send(0x04, 0x17, FileReply(file != null, file != null ? "" : "No such file."));
                        return true;
                    }
                    s.Pulling = new DeviceStore.Transfer { Dir = dir, Name = name, Size = file.Length, Tag = m_Random.Next(1, 300000), Data = new MemoryStream(file, 0, file.Length, false, true) };
                    SendPullPackage(s.Pulling, 0);
                }
                else if (f.Is(0x84, 0x06)) // the PC's answer to a package of SendMinDataToClient: tag (0 = refused), total, package ID
                {
                    DeviceStore.Transfer t = s.Pulling;
                    if (t == null)
                        return true;
                    int packageID = BitConverter.ToInt32(d, 8);
                    bool ok = BitConverter.ToInt32(d, 0) == t.Tag;
                    if (ok && packageID < PullPackages(t) - 1)
                        SendPullPackage(t, packageID + 1);
                    else
                    {
                        s.Pulling = null;
                        Program.Log("pull " + t.Dir + "/" + t.Name + (ok ? " sent" : " refused by the PC"));
                        Send(0x04, 0x17, FileReply(ok, ok ? "" : "Pull cancelled."));
                    }
                }
                else
                    return false;
            }
            return true;
        }

        static string Field(byte[] d, int offset)
        {
            return DeviceStore.GetString(d, offset, 250);
        }

        static byte[] FileReply(bool ok, string message)
        {
            byte[] reply = ExtendReply(ok);
            DeviceStore.PutString(reply, 1, 100, message);
            return reply;
        }

        /// <summary>
        /// Status, message 100, int32 count, then the item list: command 50, int32 count, int16 sender,
        /// int16 modifier, version 1 (sizes follow), 3 spare, per item {type (1 directory, 2 file),
        /// int16 title length, title, float size in MB}.
        /// </summary>
        byte[] Listing(string dir, bool withDirs)
        {
            DeviceStore s = m_Store;
            MemoryStream items = new MemoryStream();
            int count = 0;
            Action<byte, string, float> add = (type, title, sizeMB) =>
            {
                byte[] text = Encoding.UTF8.GetBytes(title);
                items.WriteByte(type);
                items.Write(BitConverter.GetBytes((ushort)text.Length), 0, 2);
                items.Write(text, 0, text.Length);
                items.Write(BitConverter.GetBytes(sizeMB), 0, 4);
                count++;
            };
            if (withDirs && dir == "")
                foreach (string sub in s.Dirs.Keys)
                    if (sub != "")
                        add(1, sub, 0);
            SortedDictionary<string, byte[]> files = s.Dir(dir, false);
            if (files != null)
                foreach (var file in files)
                    add(2, file.Key, file.Value.Length / 1048576f);
            byte[] data = new byte[167 + items.Length];
            FileReply(files != null, files != null ? "" : "No such directory.").CopyTo(data, 0);
            BitConverter.GetBytes(count).CopyTo(data, 101);
            BitConverter.GetBytes(count).CopyTo(data, 155);
            data[163] = 1;
            items.ToArray().CopyTo(data, 167);
            return data;
        }

        void StartPush(DeviceStore s, byte[] d)
        {
            string dir = Field(d, 1), name = Field(d, 251);
            long size = BitConverter.ToInt64(d, 501);
            bool ok = d[0] == 1 && name != "" && s.Dir(dir, false) != null;
            s.Pushing = null;
            if (ok && size == 0)
                s.Dir(dir, false)[name] = new byte[0];
            else if (ok)
                s.Pushing = new DeviceStore.Transfer { Dir = dir, Name = name, Size = size };
            byte[] reply = FileReply(ok, ok ? "" : "Cannot store the file there.");
            if (s.Pushing != null)
                reply[0] = 98; // Continue: the PC sends the file in packages
            Send(0x84, 0x18, reply);
        }

        void ReceivePackage(DeviceStore s, byte[] d)
        {
            DeviceStore.Transfer t = s.Pushing;
            int tag = BitConverter.ToInt32(d, 0), total = BitConverter.ToInt32(d, 4), packageID = BitConverter.ToInt32(d, 8);
            int length = BitConverter.ToInt32(d, 12);
            bool ok = t != null && packageID == t.NextPackage && length == d.Length - 16 && t.Data.Length + length <= t.Size;
            if (ok)
            {
                t.Data.Write(d, 16, length);
                t.NextPackage++;
                if (packageID >= total - 1)
                {
                    ok = t.Data.Length == t.Size;
                    if (ok)
                        s.Dir(t.Dir, true)[t.Name] = t.Data.ToArray();
                    Program.Log("push " + t.Dir + "/" + t.Name + (ok ? " stored, " + t.Size + " bytes" : " short"));
                    s.Pushing = null;
                }
            }
            else
                s.Pushing = null;
            byte[] ack = new byte[16];
            Array.Copy(d, 0, ack, 0, 16);
            if (!ok)
                BitConverter.GetBytes(0).CopyTo(ack, 0);
            Send(0x04, 0x07, ack);
        }

        static int PullPackages(DeviceStore.Transfer t)
        {
            return (int)((t.Size + PullPackageSize - 1) / PullPackageSize);
        }

        /// <summary>SendMinDataToClient: tag, total packages, package ID, length, data.</summary>
        void SendPullPackage(DeviceStore.Transfer t, int packageID)
        {
            int offset = packageID * PullPackageSize;
            int length = (int)Math.Min(PullPackageSize, t.Size - offset);
            byte[] data = new byte[16 + length];
            BitConverter.GetBytes(t.Tag).CopyTo(data, 0);
            BitConverter.GetBytes(PullPackages(t)).CopyTo(data, 4);
            BitConverter.GetBytes(packageID).CopyTo(data, 8);
            BitConverter.GetBytes(length).CopyTo(data, 12);
            Array.Copy(t.Data.GetBuffer(), offset, data, 16, length);
            Send(0x04, 0x06, data);
        }
    }
}
