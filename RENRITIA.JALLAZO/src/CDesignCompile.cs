using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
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
    public partial class CDesignCompile : DesignCompiler
    {
        public const int PassThroughIDStarts = 9984;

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

        private const string DesignFileFilter = "RENRITIA design files (*.dmd)|*.dmd";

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

            BinaryWriter wt = new BinaryWriter(new MemoryStream());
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

            PackDeviceLinksZone(wt, links);

            // private zone
            zone = BeginZone(wt);
            PackTagAndCompatibleZones(wt, modules);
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

            return SealBlob(wt);
        }

        private static CModule ModuleOf(INode node)
        {
            return ((CModuleNode)node).Module;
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
            BinaryWriter wt = new BinaryWriter(new MemoryStream());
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
                PackEmbedForm(wt, module);
            }
            return WithLength(wt);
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
                // a ganged block holds one set of values and labels (ArrLen), the identifiers per channel
                for (int i = 0; i < d.N; i++)
                {
                    if (isPrivate)
                    {
                        if (i < d.ArrLen) w.String((EnumAttrType)(2775 + i), d.Level_Label[i]);
                        w.String((EnumAttrType)(1996 + i), d.Channel_Identifier[i]);
                        continue;
                    }
                    if (i >= d.ArrLen) break;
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
                        if (i < d.ArrLen) w.String((EnumAttrType)(2977 + i), d.Mute_Label[i]);
                        w.String((EnumAttrType)(1996 + i), d.Channel_Identifier[i]);
                    }
                    else if (i < d.ArrLen)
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
                        if (i < d.ArrLen) w.String((EnumAttrType)(2643 + i), d.Invert_Label[i]);
                        w.String((EnumAttrType)(1996 + i), d.Channel_Identifier[i]);
                    }
                    else if (i < d.ArrLen)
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
            else if (data is DataEq) PackAttrBandParametric((DataEq)data, w, isPrivate);
            else if (data is DataOctave) PackAttrOctave((DataOctave)data, w, isPrivate);
            else if (data is DataFeedback) PackAttrFeedback((DataFeedback)data, w, isPrivate);
            else if (data is DataHighLowPass) PackAttrHighLowPass((DataHighLowPass)data, w, isPrivate);
            else if (data is DataShelf) PackAttrShelf((DataShelf)data, w, isPrivate);
            else if (data is DataAllPass) PackAttrAllPass((DataAllPass)data, w, isPrivate);
            else if (data is DataLeveler) PackAttrLeveler((DataLeveler)data, w, isPrivate);
            else if (data is DataComplimiter) PackAttrComplimiter((DataComplimiter)data, w, isPrivate);
            else if (data is DataNoiseGate) PackAttrNoiseGate((DataNoiseGate)data, w, isPrivate);
            else if (data is DataRouter) PackAttrRouter((DataRouter)data, w, isPrivate);
            else if (data is DataSource) PackAttrSource((DataSource)data, w, isPrivate);
            else if (data is DataSignal) PackAttrSignal((DataSignal)data, w, isPrivate);
            else if (data is DataPeak) PackAttrPeak((DataPeak)data, w, isPrivate);
            else if (data is DataRMS) PackAttrRms((DataRMS)data, w, isPrivate);
            else if (data is DataLogicMeter) PackAttrLogicMeter((DataLogicMeter)data, w, isPrivate);
            else if (data is DataTone) PackAttrTone((DataTone)data, w, isPrivate);
            else if (data is DataNoise) PackAttrNoise((DataNoise)data, w, isPrivate);
            else if (data is DataLogicGate) PackAttrLogicGate((DataLogicGate)data, w, isPrivate);
            else if (data is DataLogicDelay) PackAttrLogicDelay((DataLogicDelay)data, w, isPrivate);
            else if (data is DataCrossover) PackAttrCrossover((DataCrossover)data, w, isPrivate);
            else if (data is DataDucker) PackAttrDucker((DataDucker)data, w, isPrivate);
            else if (data is DataAnc) PackAttrAnc((DataAnc)data, w, isPrivate);
            else if (data is DataAgc) PackAttrAgc((DataAgc)data, w, isPrivate);
            else if (data is DataStandard) PackAttrStandard((DataStandard)data, w, isPrivate);
            else if (data is DataAuto) PackAttrAuto((DataAuto)data, w, isPrivate);
            else if (data is DataPassThrough) PackAttrPassThrough((DataPassThrough)data, w, isPrivate);
            else if (data is DataDmInput) PackAttrDmInput((DataDmInput)data, w, isPrivate);
            else if (data is DataDmOutput) PackAttrDmOutput((DataDmOutput)data, w, isPrivate);
            else if (data is DataUSBInput) PackAttrUSBInput((DataUSBInput)data, w, isPrivate);
            else if (data is DataUSBOutput) PackAttrUSBOutput((DataUSBOutput)data, w, isPrivate);
            else if (data is DataDmAec) PackAttrDmAec((DataDmAec)data, w, isPrivate);
            else if (data is DataDmAecRef) { if (!isPrivate) w.Byte(EnumAttrType.AEC_Number, (byte)((DataDmAecRef)data).AecNumber); }
            else if (data is DataDanteIn) PackDanteChannels(((DataDanteIn)data).Channel_Identifier, ((DataDanteIn)data).ChannelNumbers, w, isPrivate);
            else if (data is DataDanteOut) PackDanteChannels(((DataDanteOut)data).Channel_Identifier, ((DataDanteOut)data).ChannelNumbers, w, isPrivate);
            else if (data is DataPresetBtn) PackAttrPresetBtn((DataPresetBtn)data, w, isPrivate);
            else if (data is DataGpioSelect) PackAttrGpioSelect((DataGpioSelect)data, w, isPrivate);
            else if (data is DataGpioVolume) PackAttrGpioVolume((DataGpioVolume)data, w, isPrivate);
            else if (data is DataGpioLogicOutput) PackAttrGpioLogicOutput((DataGpioLogicOutput)data, w, isPrivate);
            else if (data is DataCP8000) PackAttrCP8000((DataCP8000)data, w, isPrivate);
            else if (data is DataCPE8000) PackAttrCPE8000((DataCPE8000)data, w, isPrivate);
            else if (data is DataRoomCombiner) PackAttrRoomCombiner((DataRoomCombiner)data, w, isPrivate);
            else if (data is DataAutoGainSharing) PackAttrAutoGainSharing((DataAutoGainSharing)data, w, isPrivate);
            else if (data is DataMatrix)
                PackAttrMatrix((DataMatrix)data, w, isPrivate, data.Module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay);
            else if (data is DataMatrixStereo)
                PackAttrMatrixStereo((DataMatrixStereo)data, w, isPrivate, data.Module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay_Stereo);
        }

        /// <summary>Per way its output on/off, level and polarity; per band edge its cutoff and slope.</summary>
        private static void PackAttrCrossover(DataCrossover d, CAttrWriter w, bool isPrivate)
        {
            int ways = d.Mask_Output.Length;
            if (isPrivate)
            {
                w.String(EnumAttrType.Input_Identifier, d.Input_Identifier);
                for (int i = 0; i < ways; i++)
                    w.String((EnumAttrType)(3249 + i), d.Output_Identifier[i]);
                return;
            }
            w.Bool(EnumAttrType.Input, d.Input, d.Mask_Input[0]);
            w.Float(EnumAttrType.Input_Level_dB, (float)d.Input_Level_dB, d.Mask_Input_Level_dB[0]);
            for (int i = 0; i < ways; i++)
            {
                w.Bool((EnumAttrType)(2170 + i), d.Output[i], d.Mask_Output[i]);
                w.Float((EnumAttrType)(2174 + i), (float)d.Output_Level_dB[i], d.Mask_Output_Level_dB[i]);
                w.Bool((EnumAttrType)(2178 + i), d.Output_Polarity[i], d.Mask_Output_Polarity[i]);
            }
            for (int i = 0; i < d.Mask_Cutoff_Frequency.Length; i++)
            {
                w.Float((EnumAttrType)(2158 + i), (float)d.Cutoff_Frequency[i], d.Mask_Cutoff_Frequency[i]);
                w.Byte((EnumAttrType)(2164 + i), (byte)CRepositoryLib.Instance.IndexOfEnum(d.Filter_Type_Slope[i], DT._enum_Filter_Type_Slope2), d.Mask_Filter_Type_Slope[i]);
            }
            w.Bool(EnumAttrType.Synchronize_crossovers, d.Synchronize_crossovers, d.Mask_Synchronize_crossovers[0]);
        }

        private static void PackAttrDucker(DataDucker d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                w.String(EnumAttrType.Input_Identifier, d.Input_Identifier);
                w.String(EnumAttrType.Sense_Identifier, d.Sense_Identifier);
                w.String(EnumAttrType.Ctrl_In_Identifier, d.Ctrl_In_Identifier);
                w.String(EnumAttrType.Ctrl_Out_Identifier, d.Ctrl_Out_Identifier);
                w.String(EnumAttrType.Output_Identifier, d.Output_Identifier);
                return;
            }
            w.Bool(EnumAttrType.Input, d.Input, d.Mask_Input[0]);
            w.Float(EnumAttrType.Input_Level_dB, (float)d.Input_Level_dB, d.Mask_Input_Level_dB[0]);
            w.Bool(EnumAttrType.Sense_Level, d.Sense_Level, d.Mask_Sense_Level[0]);
            w.Float(EnumAttrType.Sense_Level_dB, (float)d.Sense_Level_dB, d.Mask_Sense_Level_dB[0]);
            w.Float(EnumAttrType.Threshold_dB, (float)d.Threshold_dB, d.Mask_Threshold_dB[0]);
            w.Float(EnumAttrType.Ducking_Level_dB, (float)d.Ducking_Level_dB, d.Mask_Ducking_Level_dB[0]);
            w.Float(EnumAttrType.Attack_Time_ms, (float)d.Attack_Time_ms, d.Mask_Attack_Time_ms[0]);
            w.Float(EnumAttrType.Release_Time_ms, (float)d.Release_Time_ms, d.Mask_Release_Time_ms[0]);
            w.Bool(EnumAttrType.Enable_Logic_In, d.Enable_Logic_In, d.Mask_Enable_Logic_In[0]);
            w.Bool(EnumAttrType.Invert_Logic_In, d.Invert_Logic_In, d.Mask_Invert_Logic_In[0]);
            w.Bool(EnumAttrType.Enable_Logic_Out, d.Enable_Logic_Out, d.Mask_Enable_Logic_Out[0]);
            w.Bool(EnumAttrType.Invert_Logic_Out, d.Invert_Logic_Out, d.Mask_Invert_Logic_Out[0]);
            w.Bool(EnumAttrType.Mix_Sense, d.Mix_Sense, d.Mask_Mix_Sense[0]);
            w.Bool(EnumAttrType.Bypass, d.Bypass, d.Mask_Bypass[0]);
        }

        private static void PackAttrBandParametric(DataEq d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                for (int i = 0; i < d.ChannelCount; i++)
                    w.String((EnumAttrType)(1996 + i), d.Channel_Identifiers[i]);
                return;
            }
            for (int i = 0; i < d.N; i++)
            {
                w.Float((EnumAttrType)(139 + i), (float)d.Center_Frequence_HZ[i], d.Mask_Center_Frequence_HZ[i]);
                w.Float((EnumAttrType)(41 + i), (float)d.Bandwidth_octaves[i], d.Mask_Bandwidth_octaves[i]);
                w.Float((EnumAttrType)(2253 + i), (float)d.Filter_Gain_dB[i], d.Mask_Filter_Gain_dB[i]);
                w.Bool((EnumAttrType)(107 + i), d.Bypass_Band[i], d.Mask_Bypass_Band[i]);
            }
            w.Bool(EnumAttrType.Bypass_All, d.Bypass_All, d.Mask_Bypass_All[0]);
        }

        /// <summary>The centre frequencies have no mask: a preset always holds them.</summary>
        private static void PackAttrOctave(DataOctave d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                w.String(EnumAttrType.Channel_Identifier, d.Channel_Identifier);
                return;
            }
            for (int i = 0; i < d.N; i++)
            {
                w.Float((EnumAttrType)(139 + i), (float)d.Center_Frequence_HZ[i]);
                w.Float((EnumAttrType)(2253 + i), (float)d.Filter_Gain_dB[i], d.Mask_Filter_Gain_dB[i]);
                w.Bool((EnumAttrType)(107 + i), d.Bypass_Band[i], d.Mask_Bypass_Band[i]);
            }
            w.Bool(EnumAttrType.Bypass_All, d.Bypass_All, d.Mask_Bypass_All[0]);
        }

        private static void PackAttrFeedback(DataFeedback d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                w.String(EnumAttrType.Channel_Identifier, d.Channel_Identifier);
                return;
            }
            for (int i = 0; i < d.N; i++)
            {
                w.Float((EnumAttrType)(139 + i), (float)d.Center_Frequence_HZ[i], d.Mask_Center_Frequence_HZ[i]);
                w.Float((EnumAttrType)(2253 + i), (float)d.Filter_Gain_dB[i], d.Mask_Filter_Gain_dB[i]);
                w.Float((EnumAttrType)(41 + i), (float)d.Bandwidth_octaves[i], d.Mask_Bandwidth_octaves[i]);
                w.Bool((EnumAttrType)(2318 + i), d.Fix_Band[i], d.Mask_Fix_Band[i]);
                w.Bool((EnumAttrType)(107 + i), d.Bypass_Band[i], d.Mask_Bypass_Band[i]);
            }
            w.Bool(EnumAttrType.Fix_All_Bands, d.Fix_All, d.Mask_Fix_All[0]);
            w.Bool(EnumAttrType.Bypass_All, d.Bypass_All, d.Mask_Bypass_All[0]);
            w.Float(EnumAttrType.Max_Depth_dB, (float)d.Max_Depth_dB, d.Mask_Max_Depth_dB[0]);
            w.Bool(EnumAttrType.Width_1, d.Width, d.Mask_Width[0]);
        }

        private static void PackAttrHighLowPass(DataHighLowPass d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                w.String(EnumAttrType.Channel_Identifier, d.Channel_Identifier);
                return;
            }
            w.Float(EnumAttrType.Cutoff_Frequency, (float)d.Cutoff_Frequency, d.Mask_Cutoff_Frequency[0]);
            w.Byte(EnumAttrType.Filter_Type_Slope, (byte)CRepositoryLib.Instance.IndexOfEnum(d.Filter_Type_Slope, DT._enum_Filter_Type_Slope2), d.Mask_Filter_Type_Slope[0]);
            w.Bool(EnumAttrType.Bypass, d.Bypass, d.Mask_Bypass[0]);
        }

        private static void PackAttrShelf(DataShelf d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                w.String(EnumAttrType.Channel_Identifier, d.Channel_Identifier);
                return;
            }
            w.Float(EnumAttrType.Cutoff_Frequency, (float)d.Cutoff_Frequency, d.Mask_Cutoff_Frequency[0]);
            w.Float(EnumAttrType.Filter_Gain_dB, (float)d.Gain, d.Mask_Gain[0]);
            w.Bool(EnumAttrType.Bypass, d.Bypass, d.Mask_Bypass[0]);
        }

        private static void PackAttrAllPass(DataAllPass d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                w.String(EnumAttrType.Channel_Identifier, d.Channel_Identifier);
                return;
            }
            for (int i = 0; i < d.N; i++)
            {
                w.Float((EnumAttrType)(139 + i), (float)d.Center_Frequence_HZ[i], d.Mask_Center_Frequence_HZ[i]);
                w.Float((EnumAttrType)(41 + i), (float)d.Bandwidth_octaves[i], d.Mask_Bandwidth_octaves[i]);
                w.Bool((EnumAttrType)(107 + i), d.Bypass_Band[i], d.Mask_Bypass_Band[i]);
            }
            w.Bool(EnumAttrType.Bypass_All, d.Bypass_All, d.Mask_Bypass_All[0]);
        }

        private static void PackDynamicsLabels(string meter, string channel, string output, CAttrWriter w)
        {
            w.String(EnumAttrType.Meter_Label, meter);
            w.String(EnumAttrType.Channel_Identifier, channel);
            w.String(EnumAttrType.Output_Identifier, output);
        }

        private static void PackAttrLeveler(DataLeveler d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                PackDynamicsLabels(d.Meter_Label, d.Channel_Identifier, d.Output_Identifier, w);
                return;
            }
            w.Float(EnumAttrType.Response_Time_ms, (float)d.Response_Time_ms, d.Mask_Response_Time_ms[0]);
            w.Float(EnumAttrType.Threshold_dB, (float)d.Threshold_dB, d.Mask_Threshold_dB[0]);
            w.Bool(EnumAttrType.Bypass, d.Bypass, d.Mask_Bypass[0]);
        }

        private static void PackAttrComplimiter(DataComplimiter d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                PackDynamicsLabels(d.Meter_Label, d.Channel_Identifier, d.Output_Identifier, w);
                return;
            }
            w.Float(EnumAttrType.Attack_Time_ms, (float)d.Attack_Time_ms, d.Mask_Attack_Time_ms[0]);
            w.Float(EnumAttrType.Release_Time_ms, (float)d.Release_Time_ms, d.Mask_Release_Time_ms[0]);
            w.Float(EnumAttrType.Compression_Ratio, (float)d.Compression_Ratio, d.Mask_Compression_Ratio[0]);
            w.Float(EnumAttrType.Threshold_dB, (float)d.Threshold_dB, d.Mask_Threshold_dB[0]);
            w.Bool(EnumAttrType.Bypass, d.Bypass, d.Mask_Bypass[0]);
        }

        private static void PackAttrNoiseGate(DataNoiseGate d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                PackDynamicsLabels(d.Meter_Label, d.Channel_Identifier, d.Output_Identifier, w);
                return;
            }
            w.Float(EnumAttrType.Attack_Time_ms, (float)d.Attack_Time_ms, d.Mask_Attack_Time_ms[0]);
            w.Float(EnumAttrType.Release_Time_ms, (float)d.Release_Time_ms, d.Mask_Release_Time_ms[0]);
            w.Float(EnumAttrType.Threshold_dB, (float)d.Threshold_dB, d.Mask_Threshold_dB[0]);
            w.Bool(EnumAttrType.Bypass, d.Bypass, d.Mask_Bypass[0]);
        }

        /// <summary>The input (2546 on) and output (3249 on) identifiers, at most 32 each.</summary>
        private static void PackIdentifiers(string[] inputs, string[] outputs, CAttrWriter w)
        {
            for (int i = 0; i < 32 && i < inputs.Length; i++)
                w.String((EnumAttrType)(2546 + i), inputs[i]);
            for (int i = 0; i < 32 && i < outputs.Length; i++)
                w.String((EnumAttrType)(3249 + i), outputs[i]);
        }

        /// <summary>One int32 per input from attr on, bit j set where its crosspoint to output j is on.</summary>
        private static void PackStates(Boolss states, int n, int m, int attr, CAttrWriter w)
        {
            for (int i = 0; i < n && i < 32; i++)
            {
                int on = 0;
                for (int j = 0; j < m; j++)
                    if (states[i, j]) on |= 1 << j;
                w.Int((EnumAttrType)(attr + i), on);
            }
        }

        private static void PackAttrRouter(DataRouter d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
                PackIdentifiers(d.InputIdentifier, d.OutputIdentifier, w);
            else
                PackStates(d.On, d.N, d.M, 3434, w);
        }

        private static void PackAttrAuto(DataAuto d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                PackIdentifiers(d.Input_Identifier, d.Output_Identifier, w);
                for (int i = 0; i < 32 && i < d.Ctrl_Out_Identifier.Length; i++)
                    w.String((EnumAttrType)(2214 + i), d.Ctrl_Out_Identifier[i]);
                w.String(EnumAttrType.Mix_Identifier, d.Mix_Identifier);
                return;
            }
            w.Bool(EnumAttrType.Mix_Output, d.Mix_Output, d.Mask_Mix_Output[0]);
            w.Float(EnumAttrType.Mix_Level, (float)d.Mix_Level, d.Mask_Mix_Level[0]);
            w.Byte(EnumAttrType.Mic_Logic, (byte)CRepositoryLib.Instance.IndexOfEnum(d.Mic_Logic, DT._enum_Mic_Logic));
            w.Bool(EnumAttrType.OML_Enabled, d.OML_Enabled);
            w.Bool(EnumAttrType.Logic_Outs_Follow, d.Logic_Outs_Follow);
            w.Byte(EnumAttrType.OML_Max_Open_Mics, (byte)d.OML_Max_Open_Mics);
            for (int i = 0; i < d.N; i++)
            {
                w.Bool((EnumAttrType)(2482 + i), d.Input[i], d.Mask_Input[i]);
                w.Float((EnumAttrType)(2578 + i), (float)d.Input_Level_dB[i], d.Mask_Input_Level_dB[i]);
                w.Bool((EnumAttrType)(1836 + i), d.Level_State[i], d.Mask_Level_State[i]);
                w.Byte((EnumAttrType)(972 + i), (byte)CRepositoryLib.Instance.IndexOfEnum(d.Direct_Output[i], DT._enum_Direct_Output));
                w.Bool((EnumAttrType)(1868 + i), d.Manual[i]);
                w.Bool((EnumAttrType)(1900 + i), d.NOM_Gain_Enable[i]);
                w.Float((EnumAttrType)(1932 + i), (float)d.Off_Attenuation_dB[i]);
                w.Float((EnumAttrType)(1004 + i), (float)d.Gate_Hold_Time[i]);
            }
            for (int i = 0; i < d.LogicOutCount; i++)
            {
                w.Byte((EnumAttrType)(3569 + i), (byte)CRepositoryLib.Instance.IndexOfEnum(d.Logic_Output[i], DT._enum_Logic));
                w.Bool((EnumAttrType)(2677 + i), d.Inverted[i]);
            }
        }

        private static void PackAttrAutoGainSharing(DataAutoGainSharing d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                PackIdentifiers(d.Input_Identifier, d.DirectOutput_Identifier, w);
                w.String(EnumAttrType.Mix_Identifier, d.Mix_Identifier);
                return;
            }
            w.Bool(EnumAttrType.GSAutoM_Mix_Muted, d.Mix_Muted, d.Mask_Mix_Muted[0]);
            w.Float(EnumAttrType.GSAutoM_Mix_Level, (float)d.Mix_Level, d.Mask_Mix_Level[0]);
            w.Float(EnumAttrType.GSAutoM_Mix_LevelMax, (float)d.Mix_LevelMax);
            w.Float(EnumAttrType.GSAutoM_Mix_LevelMin, (float)d.Mix_LevelMin);
            w.Byte(EnumAttrType.GSAutoM_Gain_Resp_Time, (byte)d.Gain_Resp_Time);
            w.Float(EnumAttrType.GSAutoM_Mic_Isolation, (float)d.Mic_Isolation);
            for (int i = 0; i < d.N; i++)
            {
                w.Bool((EnumAttrType)(4169 + i), d.InputMuted[i], d.Mask_InputMuted[i]);
                w.Bool((EnumAttrType)(4201 + i), d.State[i], d.Mask_State[i]);
                w.Bool((EnumAttrType)(4233 + i), d.DirectOutput_Muted[i]);
                w.Float((EnumAttrType)(4265 + i), (float)d.DirectOutput_Level[i]);
                w.Float((EnumAttrType)(4297 + i), (float)d.DirectOutput_LevelMax[i]);
                w.Float((EnumAttrType)(4329 + i), (float)d.DirectOutput_LevelMin[i]);
            }
        }

        /// <summary>The mixers' inputs (on, level) and outputs (on, level).</summary>
        private static void PackMixerInOut(int n, int m, Bools inputs, bool[] maskInputs, Decimals inputLevels, bool[] maskInputLevels,
            Bools outputs, bool[] maskOutputs, Decimals outputLevels, bool[] maskOutputLevels, CAttrWriter w)
        {
            for (int i = 0; i < n; i++)
            {
                w.Bool((EnumAttrType)(2482 + i), inputs[i], maskInputs[i]);
                w.Float((EnumAttrType)(2578 + i), (float)inputLevels[i], maskInputLevels[i]);
            }
            for (int i = 0; i < m; i++)
            {
                w.Bool((EnumAttrType)(3185 + i), outputs[i], maskOutputs[i]);
                w.Float((EnumAttrType)(3217 + i), (float)outputLevels[i], maskOutputLevels[i]);
            }
        }

        /// <summary>A crosspoint table: its on/off states, then crosspoint (i, j) at valueAttr + 24 i + j.</summary>
        private static void PackCrosspoints(Boolss states, Decimalss values, bool[][] masks, int n, int m, int stateAttr, int valueAttr, CAttrWriter w)
        {
            PackStates(states, n, m, stateAttr, w);
            for (int i = 0; i < n; i++)
                for (int j = 0; j < m; j++)
                    w.Float((EnumAttrType)(valueAttr + i * 24 + j), (float)values[i, j], masks[i][j]);
        }

        private static void PackAttrStandard(DataStandard d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                PackIdentifiers(d.Input_I_Identifier, d.Output_I_Identifier, w);
                return;
            }
            PackMixerInOut(d.N, d.M, d.Input_I, d.Mask_Input_I, d.Input_I_Level_dB, d.Mask_Input_I_Level_dB,
                d.Output_I, d.Mask_Output_I, d.Output_I_Level_dB, d.Mask_Output_I_Level_dB, w);
            PackStates(d.Level_State, d.N, d.M, 1836, w);
        }

        private static void PackAttrMatrix(DataMatrix d, CAttrWriter w, bool isPrivate, bool withDelay)
        {
            if (isPrivate)
            {
                PackIdentifiers(d.Input_I_Identifier, d.Output_I_Identifier, w);
                return;
            }
            PackMixerInOut(d.N, d.M, d.Input_I, d.Mask_Input_I, d.Input_I_Level_dB, d.Mask_Input_I_Level_dB,
                d.Output_I, d.Mask_Output_I, d.Output_I_Level_dB, d.Mask_Output_I_Level_dB, w);
            PackCrosspoints(d.Level_State, d.Level_dB, d.Mask_Level_dB, d.N, d.M, 1836, 1068, w);
            if (withDelay)
                PackCrosspoints(d.Delay_State, d.Delay, d.Mask_Delay, d.N, d.M, 940, 172, w);
        }

        /// <summary>The stereo matrices add a pan per input.</summary>
        private static void PackAttrMatrixStereo(DataMatrixStereo d, CAttrWriter w, bool isPrivate, bool withDelay)
        {
            if (isPrivate)
            {
                PackIdentifiers(d.Input_I_Identifier, d.Output_I_Identifier, w);
                return;
            }
            PackMixerInOut(d.N, d.M, d.Input_I, d.Mask_Input_I, d.Input_I_Level_dB, d.Mask_Input_I_Level_dB,
                d.Output_I, d.Mask_Output_I, d.Output_I_Level_dB, d.Mask_Output_I_Level_dB, w);
            for (int i = 0; i < d.N; i++)
                w.Float((EnumAttrType)(2514 + i), (float)d.Input_I_Pan[i], d.Mask_Input_I_Pan[i]);
            PackCrosspoints(d.Level_State, d.Level_dB, d.Mask_Level_dB, d.N, d.M, 1836, 1068, w);
            if (withDelay)
                PackCrosspoints(d.Delay_State, d.Delay, d.Mask_Delay, d.N, d.M, 940, 172, w);
        }

        /// <summary>A stereo selector stores its left (stereo) and right choices as two bytes.</summary>
        private static void PackAttrSource(DataSource d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                for (int i = 0; i < d.N; i++)
                    w.String((EnumAttrType)(2906 + i), d.Source_Label[i]);
                for (int i = 0; i < 32 && i < d.InputIdentifier.Length; i++)
                    w.String((EnumAttrType)(2546 + i), d.InputIdentifier[i]);
                w.String(EnumAttrType.Output_Identifier, d.OutputIdentifier);
                return;
            }
            for (int i = 0; i < d.N; i++)
                w.Float((EnumAttrType)(2710 + i), (float)d.Level_dB[i], d.Mask_Level_dB[i]);
            DataSourceStereo stereo = d as DataSourceStereo;
            if (stereo == null)
                w.Byte(EnumAttrType.Selected_Source, d.Selected_Source, d.Mask_Selected_Source[0]);
            else
            {
                w.Byte((EnumAttrType)3601, (byte)stereo.Selected_Source_Stereo, d.Mask_Selected_Source[0]);
                w.Byte((EnumAttrType)3602, (byte)stereo.Selected_Source_Right, d.Mask_Selected_Source[0]);
            }
        }

        private static void PackMeterLabels(string[] labels, string[] identifiers, int n, CAttrWriter w)
        {
            for (int i = 0; i < n; i++)
            {
                w.String((EnumAttrType)(2906 + i), labels[i]);
                w.String((EnumAttrType)(1996 + i), identifiers[i]);
            }
        }

        private static void PackAttrSignal(DataSignal d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
                PackMeterLabels(d.Meter_Label, d.Channel_Identifier, d.N, w);
            else
                for (int i = 0; i < d.N; i++)
                    w.Float((EnumAttrType)(3474 + i), (float)d.Threshold_dB[i], d.Mask_Threshold_dB[i]);
        }

        private static void PackAttrPeak(DataPeak d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
                PackMeterLabels(d.Meter_Label, d.Channel_Identifier, d.N, w);
            else
                for (int i = 0; i < d.N; i++)
                {
                    w.Float((EnumAttrType)(2386 + i), (float)d.Hold_Time_ms[i], d.Mask_Hold_Time_ms[i]);
                    w.Bool((EnumAttrType)(3288 + i), d.Peak_Hold[i], d.Mask_Peak_Hold[i]);
                    w.Bool((EnumAttrType)(2418 + i), d.Indefinite_Peak_Hold[i], d.Mask_Indefinite_Peak_Hold[i]);
                }
        }

        private static void PackAttrRms(DataRMS d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
                PackMeterLabels(d.Meter_Label, d.Channel_Identifier, d.N, w);
            else
                for (int i = 0; i < d.N; i++)
                {
                    w.Float((EnumAttrType)(2386 + i), (float)d.Hold_Time_ms[i], d.Mask_Hold_Time_ms[i]);
                    w.Bool((EnumAttrType)(3402 + i), d.RMS_Hold[i], d.Mask_RMS_Hold[i]);
                    w.Bool((EnumAttrType)(2450 + i), d.Indefinite_RMS_Hold[i], d.Mask_Indefinite_RMS_Hold[i]);
                }
        }

        private static void PackAttrLogicMeter(DataLogicMeter d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
                PackMeterLabels(d.Meter_Label, d.Channel_Identifier, d.N, w);
        }

        private static void PackAttrNoise(DataNoise d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                w.String(EnumAttrType.Output_Identifier, d.Output_Identifier);
                return;
            }
            w.Bool(EnumAttrType.Mute, d.Mute, d.Mask_Mute[0]);
            w.Float(EnumAttrType.Level_dBu, (float)d.Level_dBu, d.Mask_Level_dBu[0]);
        }

        private static void PackChannelIdentifiers(string[] identifiers, CAttrWriter w)
        {
            for (int i = 0; i < identifiers.Length; i++)
                w.String((EnumAttrType)(1996 + i), identifiers[i]);
        }

        private static void PackAttrDmInput(DataDmInput d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                PackChannelIdentifiers(d.Channel_Identifier, w);
                return;
            }
            for (int i = 0; i < d.Mask_Input.Length; i++)
            {
                w.Byte((EnumAttrType)(2514 + i), (byte)d.Input_Gain_dB[i], d.Mask_Input_Gain_dB[i]);
                w.Bool((EnumAttrType)(3320 + i), d.Phantom_Power[i], d.Mask_Phantom_Power[i]);
                w.Bool((EnumAttrType)(2482 + i), d.Input[i], d.Mask_Input[i]);
                w.Float((EnumAttrType)(2578 + i), (float)d.Input_Level_dB[i], d.Mask_Input_Level_dB[i]);
                w.Bool((EnumAttrType)(2677 + i), d.Inverted[i], d.Mask_Inverted[i]);
            }
        }

        private static void PackAttrUSBInput(DataUSBInput d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                PackChannelIdentifiers(d.Channel_Identifier, w);
                return;
            }
            for (int i = 0; i < d.Mask_Input.Length; i++)
            {
                w.Bool((EnumAttrType)(2482 + i), d.Input[i], d.Mask_Input[i]);
                w.Float((EnumAttrType)(2578 + i), (float)d.Input_Level_dB[i], d.Mask_Input_Level_dB[i]);
                w.Bool((EnumAttrType)(2677 + i), d.Inverted[i], d.Mask_Inverted[i]);
            }
        }

        private static void PackAttrDmOutput(DataDmOutput d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                PackChannelIdentifiers(d.Channel_Identifier, w);
                return;
            }
            for (int i = 0; i < d.N; i++)
            {
                w.Bool((EnumAttrType)(3185 + i), d.Output[i], d.Mask_Output[i]);
                w.Float((EnumAttrType)(3281 + i), (float)d.Output_Level_dB[i], d.Mask_Output_Level_dB[i]);
                w.Bool((EnumAttrType)(2677 + i), d.Inverted[i], d.Mask_Inverted[i]);
                w.Byte((EnumAttrType)(2352 + i), (byte)d.Full_Scale_dBu[i], d.Mask_Full_Scale_dBu[i]);
            }
        }

        private static void PackAttrUSBOutput(DataUSBOutput d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                PackChannelIdentifiers(d.Channel_Identifier, w);
                return;
            }
            for (int i = 0; i < d.N; i++)
            {
                w.Bool((EnumAttrType)(3185 + i), d.Output[i], d.Mask_Output[i]);
                w.Float((EnumAttrType)(3281 + i), (float)d.Output_Level_dB[i], d.Mask_Output_Level_dB[i]);
                w.Bool((EnumAttrType)(2677 + i), d.Inverted[i], d.Mask_Inverted[i]);
            }
        }

        /// <summary>Per AEC channel (at most 8) its settings, number and source.</summary>
        private static void PackAttrDmAec(DataDmAec d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                PackChannelIdentifiers(d.Channel_Identifier, w);
                return;
            }
            for (int i = 0; i < 8 && i < d.Mask_Aec_Enabled.Length; i++)
            {
                w.Byte((EnumAttrType)(1 + i), (byte)d.Aec_Enabled[i], d.Mask_Aec_Enabled[i]);
                w.Byte((EnumAttrType)(3041 + i), (byte)d.Noise_Reduction[i], d.Mask_Noise_Reduction[i]);
                w.Byte((EnumAttrType)(3049 + i), (byte)d.Nonlinear_Processing[i], d.Mask_Nonlinear_Processing[i]);
                w.Float((EnumAttrType)(3560 + i), (float)d.MinThreshold[i], d.Mask_MinThreshold[i]);
                w.Byte((EnumAttrType)(4719 + i), (byte)d.AecNumbers[i]);
                w.Bool((EnumAttrType)(4751 + i), d.IsFromDMInput[i]);
            }
        }

        /// <summary>A Dante module stores only labels: its identifiers and its channel numbers.</summary>
        private static void PackDanteChannels(string[] identifiers, int[] channelNumbers, CAttrWriter w, bool isPrivate)
        {
            if (!isPrivate) return;
            for (int i = 0; i < 10 && i < identifiers.Length; i++)
                w.String((EnumAttrType)(1996 + i), identifiers[i]);
            for (int i = 0; i < 64 && i < channelNumbers.Length; i++)
                w.Int((EnumAttrType)(4784 + i), channelNumbers[i]);
        }

        private static void PackAttrPassThrough(DataPassThrough d, CAttrWriter w, bool isPrivate)
        {
            if (!isPrivate)
                w.Int(EnumAttrType.Number, d.PassThroughID);
            else
                for (int i = 0; i < d.N; i++)
                    w.String((EnumAttrType)(1996 + i), d.Channel_Identifier[i]);
        }

        private static void PackAttrGpioSelect(DataGpioSelect d, CAttrWriter w, bool isPrivate)
        {
            if (!isPrivate)
                w.Byte(EnumAttrType.GPIO_ID, (byte)d.GpioID);
            else
                for (int i = 0; i < 8 && i < d.Ctrl_Out_Identifier.Length; i++)
                    w.String((EnumAttrType)(2246 + i), d.Ctrl_Out_Identifier[i]);
        }

        private static void PackAttrGpioVolume(DataGpioVolume d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate) return;
            w.Byte(EnumAttrType.GPIO_ID, (byte)d.GpioID);
            w.Byte(EnumAttrType.InstanceID, (byte)d.Instance_ID);
            w.Short(EnumAttrType.AttrType, (short)d.ChannelAttrType);
        }

        private static void PackAttrGpioLogicOutput(DataGpioLogicOutput d, CAttrWriter w, bool isPrivate)
        {
            for (int i = 0; i < d.N; i++)
            {
                if (isPrivate)
                    w.String((EnumAttrType)(2182 + i), d.Ctrl_In_Identifier[i]);
                else
                    w.Byte((EnumAttrType)(3623 + i), (byte)d.GpioIDs[i]);
            }
        }

        /// <summary>The panel's items (at most 32): name, target instance and attribute, logic index.</summary>
        private static void PackAttrCPE8000(DataCPE8000 d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                for (int i = 0; i < d.N; i++)
                    w.String((EnumAttrType)(2214 + i), d.Ctrl_Out_Identifier[i]);
                return;
            }
            for (int i = 0; i < 32 && i < d.Items.Count; i++)
            {
                w.String((EnumAttrType)(4366 + i), d.GetItem(i).ItemName);
                w.Byte((EnumAttrType)(4430 + i), (byte)d.GetItem(i).InstanceID);
                w.Short((EnumAttrType)(4462 + i), (short)d.GetItem(i).AttrType);
                w.Byte((EnumAttrType)(4494 + i), (byte)d.GetItem(i).LogicIndex);
            }
            w.String(EnumAttrType.CPE8000_DeviceName, d.DeviceName);
            w.String(EnumAttrType.CPE8000_SelectText, d.SelectText);
        }

        /// <summary>
        /// The room count goes before the output and source mutes, which the loader reads for
        /// that many rooms; the cells are one record (private).
        /// </summary>
        private static void PackAttrRoomCombiner(DataRoomCombiner d, CAttrWriter w, bool isPrivate)
        {
            int rooms = Math.Min(32, d.MuteIn.Length);
            if (isPrivate)
            {
                for (int i = 0; i < rooms; i++)
                    w.String((EnumAttrType)(3660 + i), d.RoomName[i]);
                PackIdentifiers(d.Input_Identifier, d.Output_Identifier, w);
                for (int i = 0; i < 4 && i < d.Source_Identifier.Length; i++)
                    w.String((EnumAttrType)(4146 + i), d.Source_Identifier[i]);
                w.Bytes(EnumAttrType.RC_CellData, PackCells(d));
                return;
            }
            w.Bool(EnumAttrType.RC_WallLogic, d.WallLogic);
            w.Bool(EnumAttrType.RC_SourceLogic, d.SourceLogic);
            w.Bool(EnumAttrType.LMH_Enabled, d.LMH_Enabled);
            w.Bool(EnumAttrType.OML_Enabled, d.OML_Enabled);
            w.Byte(EnumAttrType.OML_Max_Open_Mics, (byte)(sbyte)d.OML_Max_Open_Mics);
            w.Byte(EnumAttrType.RC_RoomCount, (byte)(sbyte)d.RoomCount);
            w.Byte(EnumAttrType.RC_WallCount, (byte)(sbyte)d.WallCount);
            w.Int(EnumAttrType.RC_GroupUsed, d.GroupUsed);
            for (int i = 0; i < 64 && i < d.WallRoomIDs.Length; i++)
                w.Short((EnumAttrType)(3726 + i), (short)d.WallRoomIDs[i]);
            w.Int(EnumAttrType.RC_WallState, d.WallState1);
            w.Int((EnumAttrType)3791, d.WallState2);
            int muteOut = 0, muteSource = 0;
            for (int i = 0; i < rooms; i++)
            {
                w.Byte((EnumAttrType)(3692 + i), (byte)(sbyte)d.RoomGroup[i]);
                w.Bool((EnumAttrType)(3792 + i), d.MuteIn[i]);
                w.Float((EnumAttrType)(3824 + i), (float)d.LevelIn[i]);
                w.Float((EnumAttrType)(3856 + i), (float)d.LevelInMin[i]);
                w.Float((EnumAttrType)(3888 + i), (float)d.LevelInMax[i]);
                w.Float((EnumAttrType)(3921 + i), (float)d.LevelOut[i]);
                w.Float((EnumAttrType)(3953 + i), (float)d.LevelOutMin[i]);
                w.Float((EnumAttrType)(3985 + i), (float)d.LevelOutMax[i]);
                w.Byte((EnumAttrType)(4017 + i), (byte)(sbyte)d.Source[i]);
                w.Float((EnumAttrType)(4050 + i), (float)d.LevelSource[i]);
                w.Float((EnumAttrType)(4082 + i), (float)d.LevelSourceMin[i]);
                w.Float((EnumAttrType)(4114 + i), (float)d.LevelSourceMax[i]);
                if (d.MuteOut[i]) muteOut |= 1 << i;
                if (d.MuteSource[i]) muteSource |= 1 << i;
            }
            w.Int(EnumAttrType.RC_MuteOut, muteOut);
            w.Int(EnumAttrType.RC_MuteSource, muteSource);
        }

        /// <summary>Only the flip-flop and the logic state hold channel states and labels.</summary>
        private static void PackAttrLogicGate(DataLogicGate d, CAttrWriter w, bool isPrivate)
        {
            if (isPrivate)
            {
                for (int i = 0; i < d.Channel_Label.Length; i++)
                    w.String((EnumAttrType)(2028 + i), d.Channel_Label[i]);
                w.String(EnumAttrType.Ctrl_Out_Identifier, d.Ctrl_Out_Identifier);
                return;
            }
            for (int i = 0; i < d.Channel_Label.Length; i++)
                w.Bool((EnumAttrType)(1964 + i), d.Channel_State[i], d.Mask_Channel_State[i]);
        }

        private static void PackAttrLogicDelay(DataLogicDelay d, CAttrWriter w, bool isPrivate)
        {
            for (int i = 0; i < d.N; i++)
            {
                if (isPrivate)
                {
                    w.String((EnumAttrType)(1996 + i), d.Channel_Identifier[i]);
                    continue;
                }
                w.Int((EnumAttrType)(3153 + i), (int)d.On_Delay[i], d.Mask_On_Delay[i]);
                w.Int((EnumAttrType)(3057 + i), (int)d.Off_Delay[i], d.Mask_Off_Delay[i]);
                w.Bool((EnumAttrType)(74 + i), d.Bypass[i], d.Mask_Bypass[i]);
            }
        }

        private partial class CAttrWriter
        {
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
        }
        #endregion
    }
}
