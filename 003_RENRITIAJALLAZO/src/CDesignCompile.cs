using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Node;
using RENRITIA.Compile;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Compiles a JALLAZO design view into the design blob that CDesignLoad0108 reads and the
    /// device runs, packs the presets and writes .dmd files.
    /// Blob: int32 length, uint32 CRC32Mcu over [8..length), format 1.8, the design device type
    /// (big-endian int16), the modules zone, the links zone and the private zone (tags,
    /// compatibility, net link, pass-throughs, Dante modules, groups, every link with its bends,
    /// z-order). A .dmd file is a 16-byte header ('D','M',1,1), the blob, the presets zone and a
    /// CRC32Mcu of all before it.
    /// </summary>
    public class CDesignCompile : DesignCompiler
    {
        public const int PassThroughIDStarts = 9984;
        private static readonly byte[] FileHeader = new byte[] { (byte)'D', (byte)'M', 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 };

        private static CDesignCompile _Instance;
        public static CDesignCompile Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new CDesignCompile();
                return _Instance;
            }
        }

        #region Compile
        /// <summary>
        /// Fills view.CompileResult: State, a readable log with the cost in Description, the blob
        /// and one record per preset. A design past the device's power fails.
        /// </summary>
        public void CompileView(ControlDesignView view, bool showLog)
        {
            CCompileResult result = new CCompileResult();
            StringBuilder log = new StringBuilder("Compiling " + view.Caption + " ...");
            try
            {
                result.ModulesCount = view.GetModules().Count;
                result.LinksCount = view.GetAllLinks().Count;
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
            catch (Exception ex)
            {
                result.State = CompileState.Fail;
                log.Append("\r\nError: " + ex.Message);
            }
            result.Description = log.ToString();
            view.CompileResult = result;
        }

        public List<CCost> CalcModulesCost(ControlDesignView view)
        {
            List<CCost> costs = new List<CCost>();
            foreach (CModule module in view.GetModules())
                costs.Add(new CCost(module));
            return costs;
        }
        #endregion

        #region Files
        /// <summary>Saves to the view's file, asking for one when it has none.</summary>
        public bool SaveDesignToFile(ControlDesignView view)
        {
            if (view == null) return false;
            if (string.IsNullOrEmpty(view.FilePath))
                return SaveAsDesignToFile(view);
            CompileView(view, false);
            return Save(view);
        }

        public bool SaveAsDesignToFile(ControlDesignView view)
        {
            if (view == null) return false;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "RENRITIA design files (*.dmd)|*.dmd";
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
        public bool Save(ControlDesignView view)
        {
            if (view.CompileResult == null || view.CompileResult.DesignData == null)
                CompileView(view, false);
            if (view.CompileResult.State == CompileState.Fail)
            {
                CMsgBox.MsgBoxErr(view.CompileResult.Description, "Fail");
                return false;
            }
            try
            {
                File.WriteAllBytes(view.FilePath, PackDesignFile(view.CompileResult));
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr("Save design fail:\r\n" + ex.Message, "Fail");
                return false;
            }
            view.IsDocumentChanged = false;
            return true;
        }

        public static byte[] PackDesignFile(CCompileResult compiled)
        {
            byte[] design = compiled.DesignData;
            byte[] presets = PackPresetsZone(compiled.ListPresetData);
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
            long zone = BeginZone(wt);
            wt.Write((short)(presets != null ? presets.Count : 0));
            if (presets != null)
                foreach (byte[] p in presets) wt.Write(p);
            EndZone(wt, zone);
            return ms.ToArray();
        }
        #endregion

        #region Design blob
        public static byte[] PackDesign(ControlDesignView view)
        {
            List<CModule> modules = new List<CModule>(), passThroughs = new List<CModule>(), dantes = new List<CModule>();
            foreach (CModule m in view.GetModules())
            {
                if (m.ID >= PassThroughIDStarts) passThroughs.Add(m);
                else modules.Add(m);
                if (UtilView.IsDanteModule(m.ModuleProto.ModuleType)) dantes.Add(m);
            }
            List<CLink> links = view.GetAllLinks().FindAll(IsModuleLink);

            MemoryStream ms = new MemoryStream();
            BinaryWriter wt = new BinaryWriter(ms);
            wt.Write(0);                                    // length
            wt.Write(0u);                                   // CRC
            wt.Write(new byte[] { 1, 8 });                  // DesignFormatVersion 1.8
            wt.Write((byte)((int)EnumDesignDeviceType.JALLAZO >> 8));
            wt.Write((byte)EnumDesignDeviceType.JALLAZO);

            // modules zone: the device reads the Dante modules here, a file load from the Dante zone
            long zone = BeginZone(wt);
            wt.Write((short)modules.Count);
            foreach (CModule m in modules) wt.Write(PackModule(m, false, m.CoreData));
            EndZone(wt, zone);

            // links zone, as the device reads it: byte IDs and the port side and index of each end
            zone = BeginZone(wt);
            List<CLink> deviceLinks = links.FindAll(l => ModuleOf(l.FromNode).ID < 256 && ModuleOf(l.ToNode).ID < 256);
            wt.Write((short)deviceLinks.Count);
            foreach (CLink l in deviceLinks)
            {
                UnitNodePort from = (UnitNodePort)l.FromPort, to = (UnitNodePort)l.ToPort;
                wt.Write((byte)ModuleOf(l.FromNode).ID); wt.Write((byte)0);
                wt.Write((byte)from.WhichSide); wt.Write((byte)from.SideIndex);
                wt.Write((byte)ModuleOf(l.ToNode).ID); wt.Write((byte)0);
                wt.Write((byte)to.WhichSide); wt.Write((byte)to.SideIndex);
            }
            EndZone(wt, zone);

            // private zone
            zone = BeginZone(wt);
            PackTagZone(wt, modules);
            PackCompatibleZone(wt);
            wt.Write(new byte[10]);                                                   // net link
            PackModulesZone(wt, passThroughs);
            PackModulesZone(wt, dantes);
            PackGroupsZone(wt, view.Groups);
            PackAllLinksZone(wt, links);
            // z-order of the objects in the order the loader meets them
            List<CObject> order = new List<CObject>();
            foreach (CModule m in modules)
                if (!UtilView.IsDanteModule(m.ModuleProto.ModuleType)) order.Add(m.Node);
            foreach (CModule m in passThroughs) order.Add(m.Node);
            foreach (CModule m in dantes) order.Add(m.Node);
            foreach (CLink l in links) order.Add(l);
            wt.Write(8 + order.Count * 2); wt.Write((short)0); wt.Write((short)order.Count);
            foreach (CObject obj in order) wt.Write((short)obj.LayerIndex);
            EndZone(wt, zone);

            wt.Flush();
            byte[] blob = ms.ToArray();
            Array.Copy(BitConverter.GetBytes(blob.Length), blob, 4);
            Array.Copy(BitConverter.GetBytes(CRC.CRC32Mcu(blob, 8, blob.Length - 8)), 0, blob, 4, 4);
            return blob;
        }

        private static CModule ModuleOf(INode node)
        {
            return ((CModuleNode)node).Module;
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

        /// <summary>int32 size, int16 reserved, int16 count, the module records.</summary>
        private static void PackModulesZone(BinaryWriter wt, List<CModule> modules)
        {
            long start = BeginZone(wt);
            wt.Write((short)0);
            wt.Write((short)modules.Count);
            foreach (CModule m in modules) wt.Write(PackModule(m, false, m.CoreData));
            EndZone(wt, start);
        }

        /// <summary>int32 size, int16 reserved, byte count, then per group a length byte and int16 module IDs.</summary>
        private static void PackGroupsZone(BinaryWriter wt, List<ModuleGroup> groups)
        {
            long start = BeginZone(wt);
            wt.Write((short)0);
            wt.Write((byte)groups.Count);
            foreach (ModuleGroup g in groups)
            {
                wt.Write((byte)(1 + 2 * g.Modules.Count));
                foreach (CModule m in g.Modules) wt.Write((short)m.ID);
            }
            EndZone(wt, start);
        }

        /// <summary>int32 size, int16 reserved, int16 count, then per link its ends and its bends.</summary>
        private static void PackAllLinksZone(BinaryWriter wt, List<CLink> links)
        {
            long start = BeginZone(wt);
            wt.Write((short)0);
            wt.Write((short)links.Count);
            foreach (CLink l in links)
            {
                List<PointF> points = l.UserInsertedPoints;
                UnitNodePort from = (UnitNodePort)l.FromPort, to = (UnitNodePort)l.ToPort;
                wt.Write((short)(10 + 8 * points.Count));
                wt.Write((short)ModuleOf(l.FromNode).ID); wt.Write((byte)from.WhichSide); wt.Write((byte)from.SideIndex);
                wt.Write((short)ModuleOf(l.ToNode).ID); wt.Write((byte)to.WhichSide); wt.Write((byte)to.SideIndex);
                foreach (PointF p in points) { wt.Write(p.X); wt.Write(p.Y); }
            }
            EndZone(wt, start);
        }
        #endregion

        #region Modules
        /// <summary>
        /// int32 length, type, ID (pass-throughs stored less 9984), 0, in/out/top/bottom counts,
        /// int32 parameter, 1 reserved; the values zone (int16 size, int16 count, records); then
        /// (not for presets) the private zone with the appearance and labels, and the
        /// embedded-editor flag with its place.
        /// </summary>
        private static byte[] PackModule(CModule module, bool isPreset, CDataBase data)
        {
            CModuleProto proto = module.ModuleProto;
            MemoryStream ms = new MemoryStream();
            BinaryWriter wt = new BinaryWriter(ms);
            wt.Write(0);
            wt.Write((byte)proto.ModuleType);
            wt.Write((byte)(module.ID >= PassThroughIDStarts ? module.ID - PassThroughIDStarts : module.ID));
            wt.Write((byte)0);
            wt.Write((byte)proto.nIn); wt.Write((byte)proto.nOut); wt.Write((byte)proto.nTop); wt.Write((byte)proto.nBottom);
            wt.Write(proto.nPara);
            wt.Write((byte)0);

            CAttrWriter attrs = new CAttrWriter(isPreset);
            CAttrWriter pv = new CAttrWriter(false);
            if (!isPreset)
                PackAppearance(module.Node.Appearance, pv);
            if (data != null)
            {
                if (data.MaskOn) attrs.Bool(EnumAttrType.MaskOn, true, true);
                if (data.IsExtendDatabase)
                    attrs.AddExtend(data, pv, !isPreset);
                else
                {
                    PackAttrs(data, attrs, false);
                    PackAttrs(data, pv, true);
                }
            }
            attrs.WriteZone(wt, 0);

            if (!isPreset)
            {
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

        /// <summary>The font's parts go before FontStyle: the loader builds the font on FontStyle.</summary>
        private static void PackAppearance(NodeAppearance a, CAttrWriter w)
        {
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
                w.Bool(EnumAttrType.FontGdiVerticalFont, a.Font.GdiVerticalFont);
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
        /// The values (isPrivate false) or the labels (true) of a classic module, the inverse of
        /// CDesignLoad.UnpackAttr for its type; a preset writes only the masked values.
        /// </summary>
        private static void PackAttrs(CDataBase data, CAttrWriter w, bool isPrivate)
        {
            if (data is DataLevel)
            {
                DataLevel d = (DataLevel)data;
                for (int i = 0; i < d.N; i++)
                {
                    if (isPrivate)
                    {
                        w.String((EnumAttrType)(2775 + i), d.Level_Label[i]);
                        w.String((EnumAttrType)(1996 + i), d.Channel_Identifier[i]);
                        continue;
                    }
                    w.Bool((EnumAttrType)(3009 + i), d.Muted[i], d.Mask_Muted[i]);
                    w.Float((EnumAttrType)(2710 + i), (float)d.Level_dB[i], d.Mask_Level_dB[i]);
                    w.Float((EnumAttrType)(2873 + i), (float)d.Maximum[i], d.Mask_Level_dB[i]);
                    w.Float((EnumAttrType)(2939 + i), (float)d.Minimum[i], d.Mask_Level_dB[i]);
                    w.Float((EnumAttrType)(2743 + i), (float)d.Level_Inc_Dec_dB[i], d.Mask_Level_Inc_Dec_dB[i]);
                    w.Short((EnumAttrType)(3368 + i), (short)d.Ramp_Rate[i], d.Mask_Ramp_Rate[i]);
                }
            }
            else if (data is DataMute)
            {
                DataMute d = (DataMute)data;
                for (int i = 0; i < d.N; i++)
                {
                    if (isPrivate)
                    {
                        w.String((EnumAttrType)(2977 + i), d.Mute_Label[i]);
                        w.String((EnumAttrType)(1996 + i), d.Channel_Identifier[i]);
                    }
                    else
                        w.Bool((EnumAttrType)(3009 + i), d.Muted[i], d.Mask_Muted[i]);
                }
            }
            else if (data is DataInvert)
            {
                DataInvert d = (DataInvert)data;
                for (int i = 0; i < d.N; i++)
                {
                    if (isPrivate)
                    {
                        w.String((EnumAttrType)(2643 + i), d.Invert_Label[i]);
                        w.String((EnumAttrType)(1996 + i), d.Channel_Identifier[i]);
                    }
                    else
                        w.Bool((EnumAttrType)(2611 + i), d.Invert[i], d.Mask_Invert[i]);
                }
            }
            else if (data is DataDelay)
            {
                DataDelay d = (DataDelay)data;
                if (isPrivate)
                {
                    w.String(EnumAttrType.Channel_Identifier, d.Channel_Identifier);
                    return;
                }
                w.Byte(EnumAttrType.Units, (byte)CRepositoryLib.Instance.IndexOfEnum(d.Units, DT._enum_Units), d.Mask_Delay_Value[0]);
                w.Float(EnumAttrType.Delay_value, (float)d.Delay_Value, d.Mask_Delay_Value[0]);
                w.Bool(EnumAttrType.Bypass, d.Bypass, d.Mask_Bypass[0]);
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

            public void Float(EnumAttrType attr, float v, bool mask = true) { if (Begin(attr, 4, mask)) m_Writer.Write(v); }
            public void Int(EnumAttrType attr, int v, bool mask = true) { if (Begin(attr, 4, mask)) m_Writer.Write(v); }
            public void Short(EnumAttrType attr, short v, bool mask = true) { if (Begin(attr, 2, mask)) m_Writer.Write(v); }
            public void Bool(EnumAttrType attr, bool v, bool mask = true) { if (Begin(attr, 1, mask)) m_Writer.Write(v); }
            public void Byte(EnumAttrType attr, byte v, bool mask = true) { if (Begin(attr, 1, mask)) m_Writer.Write(v); }
            public void String(EnumAttrType attr, string v, bool mask = true)
            {
                byte[] b = Encoding.UTF8.GetBytes(v ?? "");
                if (Begin(attr, b.Length, mask)) m_Writer.Write(b);
            }

            /// <summary>
            /// A TDataBaseExtend module packs its own records (CDataBase.PackAttrs): the values
            /// here, the private ones (only on a full pack) into pv.
            /// </summary>
            public void AddExtend(CDataBase data, CAttrWriter pv, bool isFull)
            {
                byte[] map = new byte[256], mapPv = new byte[256];
                short count = 0, countPv = 0, len = 0, lenPv = 0;
                int offset = 0, offsetPv = 0;
                data.PackAttrs(isFull, ref map, ref mapPv, ref count, ref countPv, ref offset, ref offsetPv, ref len, ref lenPv);
                m_Writer.Write(map, 0, offset);
                m_Count += count;
                pv.m_Writer.Write(mapPv, 0, offsetPv);
                pv.m_Count += countPv;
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
            wt.Write((short)preset.NPresetID);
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
