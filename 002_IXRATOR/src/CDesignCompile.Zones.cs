using System;
using System.Collections.Generic;
using System.IO;
using Node;
using RENRITIA.Compile.GALRELOR;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>The zones both designers' design files write alike.</summary>
    public partial class CDesignCompile
    {
        /// <summary>Logs the counts and the cost, and fails a design that needs more than the device has.</summary>
        private static void CheckCost(CCompileResult result, List<CCost> costs, int presetsCount, System.Text.StringBuilder log)
        {
            double mips = 0, dm = 0, pm = 0;
            foreach (CCost cost in costs)
            {
                mips += cost.Mips; dm += cost.DmMemory; pm += cost.PmMemory;
            }
            log.Append("\r\n" + result.ModulesCount + " modules, " + result.LinksCount + " links, " + presetsCount + " presets.");
            log.Append("\r\nCost: MIPS " + mips.ToString("0.0") + "%, DM memory " + dm.ToString("0.0") + "%, PM memory " + pm.ToString("0.0") + "%.");
            if (mips > 100 || dm > 100 || pm > 100)
            {
                result.State = CompileState.Fail;
                log.Append("\r\nError: the design needs more than the device has.");
            }
            else
            {
                result.State = CompileState.Success;
                log.Append("\r\nCompile succeed, design size " + result.DesignData.Length + " bytes.");
            }
        }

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

        /// <summary>
        /// The links zone as the device reads it (it has no pass-through modules): a link from a
        /// module joins it to every module its signal reaches through the pass-throughs of a group;
        /// per link the byte ID, side and index of each end.
        /// </summary>
        private static void PackDeviceLinksZone(BinaryWriter wt, List<CLink> links)
        {
            List<UnitNodePort> ends = new List<UnitNodePort>();
            foreach (CLink l in links.FindAll(IsModuleLink))
            {
                CModuleNode to = (CModuleNode)l.ToNode;
                if (!UtilView.IsPassThroughNode((CModuleNode)l.FromNode) && (!UtilView.IsPassThroughNode(to) || to.Module.Group != null))
                    foreach (UnitNodePort realTo in UtilView.GetRealToPortsOfLink(l))
                        ends.AddRange(new[] { (UnitNodePort)l.FromPort, realTo });
            }
            long zone = BeginZone(wt);
            wt.Write((short)(ends.Count / 2));
            foreach (UnitNodePort end in ends)
            {
                wt.Write((byte)((CModuleNode)end.Node).Module.ID); wt.Write((byte)0);
                wt.Write((byte)end.WhichSide); wt.Write((byte)end.SideIndex);
            }
            EndZone(wt, zone);
        }

        /// <summary>The first commit's packer of the private zones; CDesignCompile writes what it packs.</summary>
        private static readonly DM8000DesignCompiler Compiler = new DM8000DesignCompiler();

        /// <summary>The tag zone (one record per module) and the compatibility zone, packed by Compiler.</summary>
        private static void PackTagAndCompatibleZones(BinaryWriter wt, List<CModule> modules)
        {
            InstanceTagItem[] tags = modules.ConvertAll(m => new InstanceTagItem { InstanceTag = m.InstanceTag, ModuleType = (byte)m.ModuleProto.ModuleType, InstanceID = (byte)m.ID }).ToArray();
            byte[] buf = new byte[0];
            int size = Compiler.PackPrivateInstanceTagZone(ref buf, 0, tags);
            size += Compiler.PackPrivateCompatibleZone(ref buf, size);
            wt.Write(buf, 0, size);
        }
    }
}
