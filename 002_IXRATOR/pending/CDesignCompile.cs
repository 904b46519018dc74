using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Node;
using RENRITIA.Utils;

namespace IXRATOR
{
    /// <summary>
    /// Compiles a design view into the GALRELOR design blob that CDesignLoad reads and the device
    /// runs, packs presets, and writes .dmd files. Blob: int32 length, uint32 CRC32Mcu over
    /// [8..length), format version, modules zone, links zone, private zone (tags, compatibility,
    /// net link, pass-throughs, groups, all links with their bends, layer order). A .dmd file is a
    /// 16-byte header ('D','M',1,1), the blob, the presets zone and a CRC32Mcu of all before it.
    /// </summary>
    public class CDesignCompile
    {
        public const uint DesignFormatVersion = 0x01070000;
        private static readonly byte[] FileHeader = new byte[] { (byte)'D', (byte)'M', 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 };

        #region Compile
        /// <summary>
        /// Fills view.CompileResult: State, a readable log in Description, the blob and one byte
        /// array per preset. A design without the GALRELOR device, or with a module that can't
        /// be packed, fails.
        /// </summary>
        public static void CompileView(ControlDesignView view, bool showLog)
        {
            CCompileResult result = new CCompileResult();
            StringBuilder log = new StringBuilder();
            log.Append("Compiling " + view.Caption + " ...");
            try
            {
                List<CModule> modules = view.GetModules();
                result.ModulesCount = modules.Count;
                result.LinksCount = view.GetAllLinks().Count;
                view.NetLinkBitsCompiled = CalcNetLinkBits(view);
                result.DesignData = PackDesign(view);
                result.ListPresetData = new List<byte[]>();
                foreach (CPresetRec preset in view.ListPreset)
                    result.ListPresetData.Add(PackPreset(preset));

                double mips = 0, dm = 0, pm = 0;
                foreach (CCost cost in CalcModulesCost(view))
                {
                    mips += cost.Mips; dm += cost.DmMemory; pm += cost.PmMemory;
                }
                log.Append("\r\n" + result.ModulesCount + " modules, " + result.LinksCount + " links, " + view.ListPreset.Count + " presets.");
                log.Append("\r\nCost: MIPS " + mips.ToString("0.0") + "%, DM memory " + dm.ToString("0.0") + "%, PM memory " + pm.ToString("0.0") + "%.");
                if (view.FindModule(EnumModuleType.DM_Input_10_Channel).Length == 0)
                {
                    result.State = CompileState.Fail;
                    log.Append("\r\nError: the design holds no GALRELOR device.");
                }
                else if (mips > 100 || dm > 100 || pm > 100)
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
            catch (Exception ex)
            {
                result.State = CompileState.Fail;
                log.Append("\r\nError: " + ex.Message);
            }
            result.Description = log.ToString();
            view.CompileResult = result;
        }

        public static List<CCost> CalcModulesCost(ControlDesignView view)
        {
            List<CCost> costs = new List<CCost>();
            foreach (CModule module in view.GetModules())
                costs.Add(new CCost(module));
            return costs;
        }

        /// <summary>Bit 0: the design uses UltraNet, bit 1: Dante.</summary>
        private static int CalcNetLinkBits(ControlDesignView view)
        {
            int bits = 0;
            if (view.FindModule(EnumModuleType.UltraNet_In).Length > 0 || view.FindModule(EnumModuleType.UltraNet_Out).Length > 0) bits |= 1;
            if (view.FindModule(EnumModuleType.Dante_In).Length > 0 || view.FindModule(EnumModuleType.Dante_Out).Length > 0) bits |= 2;
            return bits;
        }
        #endregion

        #region Files
        /// <summary>Saves to the view's file, asking for one when it has none.</summary>
        public static bool SaveDesignToFile(ControlDesignView view)
        {
            if (view == null) return false;
            CompileView(view, false);
            if (string.IsNullOrEmpty(view.FilePath))
                return SaveAsDesignToFile(view);
            return Save(view);
        }

        public static bool SaveAsDesignToFile(ControlDesignView view)
        {
            if (view == null) return false;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Design files (*.dmd)|*.dmd";
                dlg.DefaultExt = "dmd";
                if (dlg.ShowDialog() != DialogResult.OK) return false;
                view.FilePath = dlg.FileName;
            }
            CompileView(view, false);
            if (!Save(view)) return false;
            view.Caption = Path.GetFileName(view.FilePath);
            if (view.Doc != null) view.Doc.Caption = view.Caption;
            return true;
        }

        /// <summary>Writes the compiled design and its presets to view.FilePath.</summary>
        public static bool Save(ControlDesignView view)
        {
            if (view.CompileResult == null || view.CompileResult.DesignData == null)
                CompileView(view, false);
            byte[] file = PackDesignFile(view);
            try
            {
                File.WriteAllBytes(view.FilePath, file);
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr("Save design fail:\r\n" + ex.Message, "Fail");
                return false;
            }
            view.IsDocumentChanged = false;
            return true;
        }

        public static byte[] PackDesignFile(ControlDesignView view)
        {
            byte[] design = view.CompileResult.DesignData;
            byte[] presets = PackPresetsZone(view.CompileResult.ListPresetData);
            byte[] file = new byte[16 + design.Length + presets.Length + 4];
            Array.Copy(FileHeader, file, 16);
            Array.Copy(design, 0, file, 16, design.Length);
            Array.Copy(presets, 0, file, 16 + design.Length, presets.Length);
            uint crc = CRC.CRC32Mcu(file, 0, file.Length - 4);
            Array.Copy(BitConverter.GetBytes(crc), 0, file, file.Length - 4, 4);
            return file;
        }

        /// <summary>int32 zone length, int16 preset count, the preset records.</summary>
        private static byte[] PackPresetsZone(List<byte[]> presets)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter wt = new BinaryWriter(ms);
            wt.Write(0);
            wt.Write((short)(presets != null ? presets.Count : 0));
            if (presets != null)
                foreach (byte[] p in presets) wt.Write(p);
            wt.Flush();
            byte[] zone = ms.ToArray();
            Array.Copy(BitConverter.GetBytes(zone.Length), zone, 4);
            return zone;
        }
        #endregion

        #region Design blob
        public static byte[] PackDesign(ControlDesignView view)
        {
            List<CModule> modules = new List<CModule>(), passThroughs = new List<CModule>();
            foreach (CModule m in view.GetModules())
                (m.ID >= ControlDesignView.PassThroughIDStarts ? passThroughs : modules).Add(m);
            List<CLink> links = view.GetAllLinks();

            MemoryStream ms = new MemoryStream();
            BinaryWriter wt = new BinaryWriter(ms);
            wt.Write(0);                                   // length
            wt.Write(0u);                                  // CRC
            wt.Write(new byte[] { 1, 7, 0, 0 });             // DesignFormatVersion

            // modules zone
            long zone = BeginZone(wt);
            wt.Write((short)modules.Count);
            foreach (CModule m in modules) wt.Write(PackModule(m, false));
            EndZone(wt, zone);

            // links zone, as the device reads it: module IDs and ports of links between modules
            zone = BeginZone(wt);
            List<CLink> deviceLinks = links.FindAll(l => IsModuleLink(l) && ((CModuleNode)l.FromNode).Module.ID < 256 && ((CModuleNode)l.ToNode).Module.ID < 256);
            wt.Write((short)deviceLinks.Count);
            foreach (CLink l in deviceLinks)
            {
                UnitNodePort from = (UnitNodePort)l.FromPort, to = (UnitNodePort)l.ToPort;
                wt.Write((byte)((CModuleNode)l.FromNode).Module.ID); wt.Write((byte)0);
                wt.Write((byte)from.WhichSide); wt.Write((byte)from.SideIndex);
                wt.Write((byte)((CModuleNode)l.ToNode).Module.ID); wt.Write((byte)0);
                wt.Write((byte)to.WhichSide); wt.Write((byte)to.SideIndex);
            }
            EndZone(wt, zone);

            // private zone
            zone = BeginZone(wt);
            PackTagZone(wt, modules);
            PackCompatibleZone(wt);
            wt.Write(10); wt.Write((short)3); wt.Write(view.NetLinkBitsCompiled);    // net link
            long pt = BeginZone(wt);                                                  // pass-throughs
            wt.Write((short)1); wt.Write((short)passThroughs.Count);
            foreach (CModule m in passThroughs) wt.Write(PackModule(m, false));
            EndZone(wt, pt);
            PackGroupsZone(wt, view.Groups);
            List<CLink> allLinks = links.FindAll(IsModuleLink);
            PackAllLinksZone(wt, allLinks);
            List<CObject> order = new List<CObject>();
            foreach (CModule m in modules) order.Add(m.Node);
            foreach (CModule m in passThroughs) order.Add(m.Node);
            foreach (CLink l in allLinks) order.Add(l);
            wt.Write(8 + order.Count * 2); wt.Write((short)4); wt.Write((short)order.Count);
            foreach (CObject obj in order) wt.Write((short)obj.LayerIndex);
            EndZone(wt, zone);

            wt.Flush();
            byte[] blob = ms.ToArray();
            Array.Copy(BitConverter.GetBytes(blob.Length), blob, 4);
            Array.Copy(BitConverter.GetBytes(CRC.CRC32Mcu(blob, 8, blob.Length - 8)), 0, blob, 4, 4);
            return blob;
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

        /// <summary>int32 size, int16 format 2, byte count, then per group a length byte and int16 module IDs.</summary>
        private static void PackGroupsZone(BinaryWriter wt, List<ModuleGroup> groups)
        {
            long start = BeginZone(wt);
            wt.Write((short)2);
            wt.Write((byte)groups.Count);
            foreach (ModuleGroup g in groups)
            {
                wt.Write((byte)(1 + 2 * g.Modules.Length));
                foreach (CModule m in g.Modules) wt.Write((short)m.ID);
            }
            EndZone(wt, start);
        }

        /// <summary>int32 size, int16 format 8, int16 count, then per link its ends and its bends.</summary>
        private static void PackAllLinksZone(BinaryWriter wt, List<CLink> links)
        {
            long start = BeginZone(wt);
            wt.Write((short)8);
            wt.Write((short)links.Count);
            foreach (CLink l in links)
            {
                List<PointF> points = ((CStroke)l).UserInsertedPoints;
                UnitNodePort from = (UnitNodePort)l.FromPort, to = (UnitNodePort)l.ToPort;
                wt.Write((short)(10 + 8 * points.Count));
                wt.Write((short)((CModuleNode)l.FromNode).Module.ID); wt.Write((byte)from.WhichSide); wt.Write((byte)from.SideIndex);
                wt.Write((short)((CModuleNode)l.ToNode).Module.ID); wt.Write((byte)to.WhichSide); wt.Write((byte)to.SideIndex);
                foreach (PointF p in points) { wt.Write(p.X); wt.Write(p.Y); }
            }
            EndZone(wt, start);
        }
        #endregion

        #region Modules
        /// <summary>
        /// Packs one module record at buf[pos] (growing buf when needed), moves pos past it and
        /// returns its length. A preset record holds only the masked values and no appearance.
        /// </summary>
        public static int PackModule(CDataBase coreData, ref byte[] buf, ref int pos, bool isPreset)
        {
            byte[] rec = PackModule(coreData.Module, isPreset, coreData);
            if (buf == null || buf.Length < pos + rec.Length)
                Array.Resize(ref buf, pos + rec.Length);
            Array.Copy(rec, 0, buf, pos, rec.Length);
            pos += rec.Length;
            return rec.Length;
        }

        private static byte[] PackModule(CModule module, bool isPreset)
        {
            return PackModule(module, isPreset, module.CoreData);
        }

        /// <summary>
        /// int32 length, type, ID (pass-throughs stored less 9984), 0, in/out/top/bottom counts,
        /// int16 parameter, 3 reserved; the values zone (int16 size, int16 count, records); then
        /// (not for presets) the appearance zone with the labels, and the embedded-editor flag.
        /// </summary>
        private static byte[] PackModule(CModule module, bool isPreset, CDataBase data)
        {
            CModuleProto proto = module.ModuleProto;
            MemoryStream ms = new MemoryStream();
            BinaryWriter wt = new BinaryWriter(ms);
            wt.Write(0);
            wt.Write((byte)proto.ModuleType);
            int id = module.ID >= ControlDesignView.PassThroughIDStarts ? module.ID - ControlDesignView.PassThroughIDStarts : module.ID;
            wt.Write((byte)id);
            wt.Write((byte)0);
            wt.Write((byte)proto.nIn); wt.Write((byte)proto.nOut); wt.Write((byte)proto.nTop); wt.Write((byte)proto.nBottom);
            wt.Write((short)proto.nPara);
            wt.Write(new byte[3]);

            CAttrWriter attrs = new CAttrWriter(isPreset);
            if (data != null)
            {
                if (data.MaskOn) attrs.Bool(EnumAttrType.MaskOn, true, true);
                PackAttrs(proto.ModuleType, data, attrs, false);
            }
            attrs.WriteZone(wt, 0);

            if (!isPreset)
            {
                CAttrWriter pv = new CAttrWriter(false);
                PackAppearance(module.Node, pv);
                if (data != null) PackAttrs(proto.ModuleType, data, pv, true);
                pv.WriteZone(wt, 4);
                wt.Write((byte)(module.HasEmbedForm ? 1 : 0));
                if (module.HasEmbedForm)
                {
                    wt.Write(module.PointFOnView.X);
                    wt.Write(module.PointFOnView.Y);
                }
            }
            wt.Flush();
            byte[] rec = ms.ToArray();
            Array.Copy(BitConverter.GetBytes(rec.Length), rec, 4);
            return rec;
        }

        private static void PackAppearance(CModuleNode node, CAttrWriter w)
        {
            NodeAppearance a = node.Appearance;
            w.Float(EnumAttrType.Left, a.Left);
            w.Float(EnumAttrType.Top, a.Top);
            w.Float(EnumAttrType.Width, a.Width);
            w.Float(EnumAttrType.Height, a.Height);
            w.String(EnumAttrType.Text, a.Text);
            if (a.Font != null)
            {
                w.String(EnumAttrType.FontName, a.Font.Name);
                w.Float(EnumAttrType.FontSize, a.Font.Size);
                w.Byte(EnumAttrType.FontUnit, (byte)a.Font.Unit);
                w.Byte(EnumAttrType.FontGdiCharSet, a.Font.GdiCharSet);
                w.Bool(EnumAttrType.FontGdiVerticalFont, a.Font.GdiVerticalFont, true);
                w.Byte(EnumAttrType.FontStyle, (byte)a.Font.Style);
            }
            w.Int(EnumAttrType.BackColor, a.BackColor.ToArgb());
            w.Int(EnumAttrType.ForeColor, a.ForeColor.ToArgb());
            w.Int(EnumAttrType.TextColor, a.TextColor.ToArgb());
            w.Int(EnumAttrType.BorderColor, a.BorderColor.ToArgb());
            w.Float(EnumAttrType.BorderWidth, a.BorderWidth);
            w.Int(EnumAttrType.TextAlignment, a.InnerTextAlignment);
        }

        /// <summary>
        /// The values (isPrivate false) or the labels (true) of a module, the inverse of
        /// CDesignLoad.UnpackAttr for its type.
        /// </summary>
        private static void PackAttrs(EnumModuleType type, CDataBase data, CAttrWriter w, bool isPrivate)
        {
            switch (type)
            {
                case EnumModuleType.Control_Level:
                case EnumModuleType.Control_Level_ganged:
                case EnumModuleType.Control_Level_Inc_Dec:
                case EnumModuleType.Control_Level_Inc_Dec_ganged:
                case EnumModuleType.Control_Level_Ramp:
                case EnumModuleType.Control_Level_Ramp_ganged:
                    {
                        DataLevel d = (DataLevel)data;
                        for (int i = 0; i < d.N; i++)
                        {
                            if (isPrivate)
                            {
                                w.String(EnumAttrType.Level_1_Label + i, d.Level_Label[i]);
                                w.String(EnumAttrType.Label + i, d.Channel_Identifier[i]);
                                continue;
                            }
                            w.Bool(EnumAttrType.Level_Mute + i, d.Muted[i], d.Mask_Muted[i]);
                            w.Float(EnumAttrType.Level_1 + i, (float)d.Level_dB[i], d.Mask_Level_dB[i]);
                            w.Float(EnumAttrType.Level_1_Maximum + i, (float)d.Maximum[i], d.Mask_Level_dB[i]);
                            w.Float(EnumAttrType.Level_1_Minimum + i, (float)d.Minimum[i], d.Mask_Level_dB[i]);
                            w.Float(EnumAttrType.Level_Inc_Dec_dB + i, (float)d.Level_Inc_Dec_dB[i], d.Mask_Level_Inc_Dec_dB[i]);
                            w.Short(EnumAttrType.Ramp_Rate + i, (short)d.Ramp_Rate[i], d.Mask_Ramp_Rate[i]);
                        }
                    }
                    break;
                case EnumModuleType.Control_Mute:
                case EnumModuleType.Control_Mute_ganged:
                    {
                        DataMute d = (DataMute)data;
                        for (int i = 0; i < d.N; i++)
                        {
                            if (isPrivate)
                            {
                                w.String(EnumAttrType.Mute_Label + i, d.Mute_Label[i]);
                                w.String(EnumAttrType.Label + i, d.Channel_Identifier[i]);
                            }
                            else
                                w.Bool(EnumAttrType.Level_Mute + i, d.Muted[i], d.Mask_Muted[i]);
                        }
                    }
                    break;
                case EnumModuleType.Module_Delay:
                    {
                        DataDelay d = (DataDelay)data;
                        if (isPrivate)
                        {
                            w.String(EnumAttrType.Channel_Identifier, d.Channel_Identifier);
                            break;
                        }
                        w.Byte(EnumAttrType.Units, (byte)CRepositoryLib.Instance.IndexOfEnum(d.Units, DT._enum_Units), d.Mask_Delay_Value[0]);
                        w.Float(EnumAttrType.Delay_value, (float)d.Delay_Value, d.Mask_Delay_Value[0]);
                        w.Bool(EnumAttrType.Bypass, d.Bypass, d.Mask_Bypass[0]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Collects attribute records: int16 record length (value + 4), int16 attribute, value.
        /// For a preset a value is written only where its mask is set.
        /// </summary>
        private class CAttrWriter
        {
            private readonly bool m_IsPreset;
            private readonly MemoryStream m_Stream = new MemoryStream();
            private readonly BinaryWriter m_Writer;
            private short m_Count;

            public CAttrWriter(bool isPreset)
            {
                m_IsPreset = isPreset;
                m_Writer = new BinaryWriter(m_Stream);
            }

            private bool Begin(EnumAttrType attr, int valueBytes, bool mask)
            {
                if (m_IsPreset && !mask) return false;
                m_Writer.Write((short)(valueBytes + 4));
                m_Writer.Write((short)attr);
                m_Count++;
                return true;
            }

            public void Float(EnumAttrType attr, float v, bool mask = true) { if (Begin(attr, Config.DesignValTypeBytes_Float, mask)) m_Writer.Write(v); }
            public void Int(EnumAttrType attr, int v, bool mask = true) { if (Begin(attr, Config.DesignValTypeBytes_Int, mask)) m_Writer.Write(v); }
            public void Short(EnumAttrType attr, short v, bool mask = true) { if (Begin(attr, Config.DesignValTypeBytes_Int16, mask)) m_Writer.Write(v); }
            public void Bool(EnumAttrType attr, bool v, bool mask = true) { if (Begin(attr, Config.DesignValTypeBytes_Bool, mask)) m_Writer.Write(v); }
            public void Byte(EnumAttrType attr, byte v, bool mask = true) { if (Begin(attr, Config.DesignValTypeBytes_Bool, mask)) m_Writer.Write(v); }
            public void String(EnumAttrType attr, string v, bool mask = true)
            {
                byte[] b = Encoding.UTF8.GetBytes(v ?? "");
                if (Begin(attr, b.Length, mask)) m_Writer.Write(b);
            }

            /// <summary>
            /// The zone: 'skip' zero bytes, int16 size (4 + records, counted from after the skip),
            /// int16 record count, the records.
            /// </summary>
            public void WriteZone(BinaryWriter wt, int skip)
            {
                m_Writer.Flush();
                byte[] recs = m_Stream.ToArray();
                wt.Write(new byte[skip]);
                wt.Write((short)(4 + recs.Length));
                wt.Write(m_Count);
                wt.Write(recs);
            }
        }
        #endregion

        #region Presets
        /// <summary>
        /// A preset record: int32 length, 4 reserved, head (int16 head length, int16 ID, int16 +
        /// UTF-8 name, int16 + UTF-8 description), 12 reserved, then the modules zone with the
        /// masked values of each module it stores.
        /// </summary>
        public static byte[] PackPreset(CPresetRec preset)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter wt = new BinaryWriter(ms);
            wt.Write(0);
            wt.Write(0);
            byte[] name = Encoding.UTF8.GetBytes(preset.PresetName ?? "");
            byte[] desc = Encoding.UTF8.GetBytes(preset.PresetDescription ?? "");
            wt.Write((short)(8 + name.Length + desc.Length));
            wt.Write(preset.NPresetID);
            wt.Write((short)name.Length); wt.Write(name);
            wt.Write((short)desc.Length); wt.Write(desc);
            wt.Write(new byte[12]);
            long zone = BeginZone(wt);
            wt.Write((short)preset.ListModule.Count);
            foreach (CPresetModuleRec rec in preset.ListModule)
                wt.Write(PackModule(rec.Module, true, rec.PresetCoreData));
            EndZone(wt, zone);
            wt.Flush();
            byte[] buf = ms.ToArray();
            Array.Copy(BitConverter.GetBytes(buf.Length), buf, 4);
            return buf;
        }
        #endregion
    }
}
