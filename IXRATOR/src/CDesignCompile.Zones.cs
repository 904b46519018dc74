using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Node;
using RENRITIA.Compile.GALRELOR;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>The zones, preset records and module attribute records both designers' design files write alike.</summary>
    public partial class CDesignCompile
    {
        #region Compile and files
        // 002 calls these on the class, 003 through CDesignCompile.Instance.
        /// <summary>
        /// Fills view.CompileResult: State, a readable log with the counts and the cost in
        /// Description, the blob and one record per preset. A design that needs more than the
        /// device has, or a module that can't be packed, fails.
        /// </summary>
#if JALLAZO
        public void CompileView(ControlDesignView view, bool showLog)
#else
        public static void CompileView(ControlDesignView view, bool showLog)
#endif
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

                CheckCost(result, CalcModulesCost(view), view.ListPreset.Count, log);
            }
            catch (Exception ex)
            {
                result.State = CompileState.Fail;
                log.Append("\r\nError: " + ex.Message);
            }
            result.Description = log.ToString();
            view.CompileResult = result;
        }

#if JALLAZO
        public List<CCost> CalcModulesCost(ControlDesignView view)
#else
        public static List<CCost> CalcModulesCost(ControlDesignView view)
#endif
        {
            List<CCost> costs = new List<CCost>();
            foreach (CModule module in view.GetModules())
                costs.Add(new CCost(module));
            return costs;
        }

        /// <summary>Saves to the view's file, asking for one when it has none.</summary>
#if JALLAZO
        public bool SaveDesignToFile(ControlDesignView view)
#else
        public static bool SaveDesignToFile(ControlDesignView view)
#endif
        {
            if (view == null) return false;
            if (string.IsNullOrEmpty(view.FilePath))
                return SaveAsDesignToFile(view);
            CompileView(view, false);
            return Save(view);
        }

#if JALLAZO
        public bool SaveAsDesignToFile(ControlDesignView view)
#else
        public static bool SaveAsDesignToFile(ControlDesignView view)
#endif
        {
            if (view == null) return false;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = DesignFileFilter;
                dlg.DefaultExt = "dmd";
                if (dlg.ShowDialog() != DialogResult.OK) return false;
                view.FilePath = dlg.FileName;
            }
            CompileView(view, false);
            if (!Save(view)) return false;
            view.Caption = Path.GetFileName(view.FilePath);
            if (view.Doc != null) view.Doc.Caption = view.Caption;
            FormMain.Instance.UpdateFormMainTitle();
            return true;
        }

        /// <summary>Writes the compiled design and its presets to view.FilePath.</summary>
#if JALLAZO
        public bool Save(ControlDesignView view)
#else
        public static bool Save(ControlDesignView view)
#endif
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
        #endregion

        private static readonly byte[] FileHeader = new byte[] { (byte)'D', (byte)'M', 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 };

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

        /// <summary>
        /// A preset record: int32 length, 4 reserved, head (int16 head length, int16 ID, int16 +
        /// UTF-8 name, int16 + UTF-8 description), 12 reserved, then the modules zone with the
        /// masked values of each module it stores.
        /// </summary>
        public static byte[] PackPreset(CPresetRec preset)
        {
            BinaryWriter wt = new BinaryWriter(new MemoryStream());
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
            return WithLength(wt);
        }

        /// <summary>What wt wrote to its MemoryStream, its length in the int32 at the start.</summary>
        private static byte[] WithLength(BinaryWriter wt)
        {
            wt.Flush();
            byte[] rec = ((MemoryStream)wt.BaseStream).ToArray();
            Array.Copy(BitConverter.GetBytes(rec.Length), rec, 4);
            return rec;
        }

        /// <summary>The design blob: its length, then its CRC32Mcu over [8..length).</summary>
        private static byte[] SealBlob(BinaryWriter wt)
        {
            byte[] blob = WithLength(wt);
            Array.Copy(BitConverter.GetBytes(CRC.CRC32Mcu(blob, 8, blob.Length - 8)), 0, blob, 4, 4);
            return blob;
        }

        /// <summary>A module record's embedded-editor flag, and the editor's place when it has one.</summary>
        private static void PackEmbedForm(BinaryWriter wt, CModule module)
        {
            wt.Write((byte)(module.HasEmbedForm ? 1 : 0));
            if (module.HasEmbedForm)
            {
                wt.Write(module.PointFOnView.X);
                wt.Write(module.PointFOnView.Y);
            }
        }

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

        /// <summary>003's DM8000 packer of the private zones; CDesignCompile writes what it packs.</summary>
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

        private static void PackAttrAnc(DataAnc d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                w.String(EnumAttrType.Program_Label, d.Program_Label);
                w.String(EnumAttrType.Program_Identifier, d.Program_Identifier);
                w.String(EnumAttrType.Ambient_Label, d.Ambient_Label);
                w.String(EnumAttrType.Ambient_Identifier, d.Ambient_Identifier);
                w.String(EnumAttrType.Gain_Label, d.Gain_Label);
                w.String(EnumAttrType.Output_Identifier, d.Output_Identifier);
                return;
            }
            w.Bool(EnumAttrType.Program_Mute, d.Program_Mute, d.Mask_Program_Mute[0]);
            w.Float(EnumAttrType.Program_Level, (float)d.Program_Level, d.Mask_Program_Level[0]);
            w.Bool(EnumAttrType.Ambient_Mute, d.Ambient_Mute, d.Mask_Ambient_Mute[0]);
            w.Float(EnumAttrType.Ambient_Level, (float)d.Ambient_Level, d.Mask_Ambient_Level[0]);
            w.Float(EnumAttrType.Ambient_Threshold, (float)d.Ambient_Threshold, d.Mask_Ambient_Threshold[0]);
            w.Float(EnumAttrType.Ambient_Response_Time, (float)d.Ambient_Response_Time, d.Mask_Ambient_Response_Time[0]);
            w.Float(EnumAttrType.Minimum_Gain, (float)d.Minimum_Gain, d.Mask_Minimum_Gain[0]);
            w.Float(EnumAttrType.Maximum_Gain, (float)d.Maximum_Gain, d.Mask_Maximum_Gain[0]);
            w.Float(EnumAttrType.Gain_Ratio, (float)d.Gain_Ratio, d.Mask_Gain_Ratio[0]);
            w.Float(EnumAttrType.Time, (float)d.Time, d.Mask_Time[0]);
            w.Bool(EnumAttrType.Bypass, d.Bypass, d.Mask_Bypass[0]);
        }

        private static void PackAttrAgc(DataAgc d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                w.String(EnumAttrType.Input_Identifier, d.Input_Identifier);
                w.String(EnumAttrType.AGC_SideChain_Identifier, d.SideChain_Identifier);
                w.String(EnumAttrType.Output_Identifier, d.Output_Identifier);
                return;
            }
            w.Float(EnumAttrType.AGC_Target_Level, (float)d.Target_Level, d.Mask_Target_Level[0]);
            w.Float(EnumAttrType.AGC_Minimum_Threshold, (float)d.Minimum_Threshold, d.Mask_Minimum_Threshold[0]);
            w.Int(EnumAttrType.AGC_Hold_Time, (int)d.Hold_Time, d.Mask_Hold_Time[0]);
            w.Float(EnumAttrType.AGC_Maximum_Attenuation, (float)d.Maximum_Attenuation, d.Mask_Maximum_Attenuation[0]);
            w.Float(EnumAttrType.AGC_Maximum_Gain, (float)d.Maximum_Gain, d.Mask_Maximum_Gain[0]);
            w.Float(EnumAttrType.AGC_Maximum_Gain_Adjustment_Rate, (float)d.Maximum_Gain_Adjustment_Rate, d.Mask_Maximum_Gain_Adjustment_Rate[0]);
            w.Bool(EnumAttrType.AGC_Limiter, d.Limiter, d.Mask_Limiter[0]);
            w.Bool(EnumAttrType.Bypass, d.Bypass, d.Mask_Bypass[0]);
            w.Bool(EnumAttrType.AGC_Speech, d.Speech, d.Mask_Speech[0]);
            w.Float(EnumAttrType.AGC_Minimum_SNR, (float)d.Minimum_SNR, d.Mask_Minimum_SNR[0]);
        }

        /// <summary>The sweep's start and stop share the frequency's mask.</summary>
        private static void PackAttrTone(DataTone d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                w.String(EnumAttrType.Output_Identifier, d.Output_Identifier);
                return;
            }
            w.Bool(EnumAttrType.Mute, d.Mute, d.Mask_Mute[0]);
            w.Float(EnumAttrType.Level_dBu, (float)d.Level_dBu, d.Mask_Level_dBu[0]);
            w.Float(EnumAttrType.Frequency_HZ, (float)d.Frequency_HZ, d.Mask_Frequency_HZ[0]);
            w.Bool(EnumAttrType.Sweep, d.Sweep, d.Mask_Sweep[0]);
            w.Float(EnumAttrType.Start_Frequency_HZ, (float)d.Start_Frequency_HZ, d.Mask_Frequency_HZ[0]);
            w.Float(EnumAttrType.Stop_Frequency_HZ, (float)d.Stop_Frequency_HZ, d.Mask_Frequency_HZ[0]);
            w.Byte(EnumAttrType.Sweep_Interval, (byte)CRepositoryLib.Instance.IndexOfEnum(d.Sweep_Interval, DT._enum_Sweep_Interval), d.Mask_Sweep_Interval[0]);
            w.Float(EnumAttrType.Time_Interval, (float)d.Time_Interval, d.Mask_Time_Interval[0]);
        }

        /// <summary>Each button's preset ID (0 for none); the loader binds them to the presets.</summary>
        private static void PackAttrPresetBtn(DataPresetBtn d, CAttrWriter w, bool isPrivate)
        {
            for (int i = 0; i < d.N; i++)
            {
                if (isPrivate)
                    w.String(EnumAttrType.Ctrl_In_Identifier + i, d.Ctrl_In_Identifier[i]);
                else
                    w.Short(EnumAttrType.Preset_Button + i, d.GetPresetID(i));
            }
        }

        /// <summary>The panel's select and volume GPIOs, and per volume channel its target.</summary>
        private static void PackAttrCP8000(DataCP8000 d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate) return;
            w.Byte(EnumAttrType.GPIO_ID, (byte)d.SelectGpioID);
            w.Byte(EnumAttrType.GPIO_ID + 1, (byte)d.VolumeGpioID);
            for (int i = 0; i < 6 && i < d.Instance_IDs.Length; i++)
                w.Byte(EnumAttrType.CP8000_InstanceID + i, (byte)d.Instance_IDs[i]);
            for (int i = 0; i < 6 && i < d.ChannelAttrTypes.Length; i++)
                w.Short(EnumAttrType.CP8000_AttrType + i, (short)d.ChannelAttrTypes[i]);
            w.Byte(EnumAttrType.CP8000_Select, (byte)d.Select);
            w.Bool(EnumAttrType.CP8000_MuteAfterStart, d.MuteAfterStart);
        }

        /// <summary>The room cells: 256 room IDs, then per cell 4 walls of (ID, type in the high nibble, active in the low).</summary>
        private static byte[] PackCells(DataRoomCombiner d)
        {
            byte[] cells = new byte[256 + 256 * 8];
            Array.Copy(d.CellRoomID, cells, 256);
            for (int y = 0; y < 256; y++)
                for (int i = 0; i < 4; i++)
                {
                    cells[256 + y * 8 + i * 2] = d.CellWallID[y, i];
                    cells[256 + y * 8 + i * 2 + 1] = (byte)((d.CellWallType[y, i] << 4) | (d.CellWallIsActive[y, i] ? 1 : 0));
                }
            return cells;
        }

        /// <summary>
        /// Collects attribute records: int16 record length (value + 4), int16 attribute, value.
        /// For a preset a value is written only where its mask is set.
        /// </summary>
        private partial class CAttrWriter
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

            public void Bytes(EnumAttrType attr, byte[] v) { if (Begin(attr, v.Length, true)) m_Writer.Write(v); }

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
    }
}
