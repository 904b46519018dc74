// Part of stubs/Device, the stand-in for a JALLAZO matrix device: the files on its audio player's
// storage (by directory, "" being the top one) and the transfers under way (the extended
// file commands).
using System;
using System.Collections.Generic;
using System.IO;

namespace Device
{
    public partial class DeviceStore
    {
        /// <summary>File contents by directory ("" = top, "Music", "[RecorderRootDir]", ...) and file name.</summary>
        public SortedDictionary<string, SortedDictionary<string, byte[]>> Dirs =
            new SortedDictionary<string, SortedDictionary<string, byte[]>> { { "", new SortedDictionary<string, byte[]>() } };

        /// <summary>A file being pushed to or pulled from the device, package by package.</summary>
        public class Transfer
        {
            public string Dir;
            public string Name;
            public long Size;
            public int Tag;
            public int NextPackage;
            public MemoryStream Data = new MemoryStream();
        }

        public Transfer Pushing;
        public Transfer Pulling;

        /// <summary>Splits "Dir/name" (or a bare "name" in the top directory) into directory and file name.</summary>
        public static void SplitPath(string path, out string dir, out string name)
        {
            int slash = path.LastIndexOf('/');
            dir = slash < 0 ? "" : path.Substring(0, slash);
            name = path.Substring(slash + 1);
        }

        public SortedDictionary<string, byte[]> Dir(string dir, bool create)
        {
            SortedDictionary<string, byte[]> files;
            if (!Dirs.TryGetValue(dir, out files) && create)
                Dirs[dir] = files = new SortedDictionary<string, byte[]>();
            return files;
        }

        public byte[] FindFile(string dir, string name)
        {
            SortedDictionary<string, byte[]> files = Dir(dir, false);
            byte[] data;
            return files != null && files.TryGetValue(name, out data) ? data : null;
        }
    }
}
