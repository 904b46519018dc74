using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Node;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>The zones both designers' design files write alike.</summary>
    public partial class CDesignCompile
    {
        private static bool IsModuleLink(CLink l)
        {
            return l.FromNode is CModuleNode && l.ToNode is CModuleNode && l.FromPort is UnitNodePort && l.ToPort is UnitNodePort;
        }

        /// <summary>Reserves an int32 length; EndZone writes there the zone's size, itself included.</summary>
        private static long BeginZone(BinaryWriter wt)
        {
            long start = wt.BaseStream.Position;
            wt.Write(0);
            return start;
        }

        private static void EndZone(BinaryWriter wt, long start)
        {
            long end = wt.BaseStream.Position;
            wt.BaseStream.Position = start;
            wt.Write((int)(end - start));
            wt.BaseStream.Position = end;
        }

        /// <summary>int32 size, uint32 CRC of the records, then 32-byte ASCII tag, type, ID per module.</summary>
        private static void PackTagZone(BinaryWriter wt, List<CModule> modules)
        {
            byte[] recs = new byte[34 * modules.Count];
            for (int i = 0; i < modules.Count; i++)
            {
                byte[] tag = Encoding.ASCII.GetBytes(modules[i].InstanceTag ?? "");
                Array.Copy(tag, 0, recs, 34 * i, Math.Min(32, tag.Length));
                recs[34 * i + 32] = (byte)modules[i].ModuleProto.ModuleType;
                recs[34 * i + 33] = (byte)modules[i].ID;
            }
            wt.Write(8 + recs.Length);
            wt.Write(CRC.CRC32Mcu(recs, 0, recs.Length));
            wt.Write(recs);
        }

        /// <summary>64 bytes: size, the software version, the firmware range it supports.</summary>
        private static void PackCompatibleZone(BinaryWriter wt)
        {
            byte[] zone = new byte[64];
            Array.Copy(BitConverter.GetBytes(64), zone, 4);
            Array.Copy(AppSettings.VersionBytes, 0, zone, 4, 4);
            Array.Copy(AppSettings.SupportFirmwareMinVersionBytes, 0, zone, 8, 4);
            Array.Copy(AppSettings.SupportFirmwareMaxVersionBytes, 0, zone, 12, 4);
            wt.Write(zone);
        }
    }
}
