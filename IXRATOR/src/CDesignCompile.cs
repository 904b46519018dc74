using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Node;
using RENRITIA.Compile.GALRELOR;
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
    public partial class CDesignCompile
    {
        public const uint DesignFormatVersion = 0x01070000;

        private const string DesignFileFilter = "Design files (*.dmd)|*.dmd";

        /// <summary>Bit 0: the design uses UltraNet, bit 1: Dante.</summary>
        private static int CalcNetLinkBits(ControlDesignView view)
        {
            int bits = 0;
            if (view.FindModule(EnumModuleType.UltraNet_In).Length > 0 || view.FindModule(EnumModuleType.UltraNet_Out).Length > 0) bits |= 1;
            if (view.FindModule(EnumModuleType.Dante_In).Length > 0 || view.FindModule(EnumModuleType.Dante_Out).Length > 0) bits |= 2;
            return bits;
        }

        #region Design blob
        public static byte[] PackDesign(ControlDesignView view)
        {
            List<CModule> modules = new List<CModule>(), passThroughs = new List<CModule>();
            foreach (CModule m in view.GetModules())
                (m.ID >= ControlDesignView.PassThroughIDStarts ? passThroughs : modules).Add(m);
            List<CLink> links = view.GetAllLinks();
            view.NetLinkBitsCompiled = CalcNetLinkBits(view);

            BinaryWriter wt = new BinaryWriter(new MemoryStream());
            wt.Write(0);                                   // length
            wt.Write(0u);                                  // CRC
            wt.Write(new byte[] { 1, 7, 0, 0 });             // DesignFormatVersion

            // modules zone
            long zone = BeginZone(wt);
            wt.Write((short)modules.Count);
            foreach (CModule m in modules) wt.Write(PackModule(m, false));
            EndZone(wt, zone);

            PackDeviceLinksZone(wt, links);

            // private zone: Compiler packs all of it but the pass-throughs
            zone = BeginZone(wt);
            PackTagAndCompatibleZones(wt, modules);
            byte[] buf = new byte[0];
            int size = Compiler.PackPrivateNetLinkZone(ref buf, 0, view.NetLinkBitsCompiled);
            wt.Write(buf, 0, size);
            long pt = BeginZone(wt);                                                  // pass-throughs
            wt.Write((short)1); wt.Write((short)passThroughs.Count);
            foreach (CModule m in passThroughs) wt.Write(PackModule(m, false));
            EndZone(wt, pt);
            size = Compiler.PackPrivateGroupsZone(view, ref buf, 0);
            size += Compiler.PackPrivateAllLinksZone(view, ref buf, size);
            // the layer order of the objects as the loader meets them: modules, pass-throughs, links
            List<short> order = modules.ConvertAll(m => (short)m.Node.LayerIndex);
            order.AddRange(passThroughs.ConvertAll(m => (short)m.Node.LayerIndex));
            order.AddRange(DM8000DesignCompiler.OrderList);
            size += Compiler.PackPrivateOrderZone(ref buf, size, order.ToArray());
            wt.Write(buf, 0, size);
            EndZone(wt, zone);

            return SealBlob(wt);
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
            BinaryWriter wt = new BinaryWriter(new MemoryStream());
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
                PackAttrs(data, attrs, false);
            }
            attrs.WriteZone(wt, 0);

            if (!isPreset)
            {
                CAttrWriter pv = new CAttrWriter(false);
                PackAppearance(module.Node.Appearance, pv);
                if (data != null) PackAttrs(data, pv, true);
                pv.WriteZone(wt, 4);
                PackEmbedForm(wt, module);
            }
            return WithLength(wt);
        }

        /// <summary>
        /// The values (isPrivate false) or the labels (true) of a module: for each module type the
        /// inverse of CDesignLoad.UnpackAttr and its UnpackAttr* method.
        /// </summary>
        private static void PackAttrs(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            EnumModuleType moduleType = coreData.Module.ModuleProto.ModuleType;

            if (moduleType == EnumModuleType.DM_Input_10_Channel)
                PackAttrDmInput(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.DM_AEC)
                PackAttrDmAec(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.DM_Output_6_Channel)
                PackAttrDmOutput(coreData, w, isPrivate);

            if (moduleType == EnumModuleType.USB_Input)
                PackAttrUSBInput(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.USB_Output)
                PackAttrUSBOutput(coreData, w, isPrivate);

            else if (moduleType == EnumModuleType.PassThrough_Audio_In || moduleType == EnumModuleType.PassThrough_Audio_Out ||
                moduleType == EnumModuleType.PassThrough_Logic_In || moduleType == EnumModuleType.PassThrough_Logic_Out)
                PackAttrPassThrough(coreData, w, isPrivate);

            else if (moduleType == EnumModuleType.Mixer_Auto)
                PackAttrAuto(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Mixer_Auto_GainSharing)
                PackAttrAutoGainSharing(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Mixer_Standard)
                PackAttrStandard(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Mixer_Matrix)
                PackAttrMatrix(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Mixer_Matrix_wDelay)
                PackAttrMatrixDelay(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Mixer_Room_Combiner)
                PackAttrRoomCombiner(coreData, w, isPrivate);

            else if (moduleType == EnumModuleType.Equalizer_Band_Parametric)
                PackAttrBandParametric(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Equalizer_Octave_1
                || moduleType == EnumModuleType.Equalizer_Octave_2_3
                || moduleType == EnumModuleType.Equalizer_Octave_1_3)
                PackAttrOctave(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Equalizer_Feedback_Suppressor)
                PackAttrFeedback(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Filter_HighPass_24 || moduleType == EnumModuleType.Filter_LowPass_24)
                PackAttrHighLowPass(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Filter_HighPass_48 || moduleType == EnumModuleType.Filter_LowPass_48)
                PackAttrHighLowPass(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Filter_HighShelf || moduleType == EnumModuleType.Filter_LowShelf)
                PackAttrShelf(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Filter_Band_All_Pass)
                PackAttrAllPass(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Crossover_2_Way_24
                || moduleType == EnumModuleType.Crossover_2_Way_48
                || moduleType == EnumModuleType.Crossover_3_Way_24
                || moduleType == EnumModuleType.Crossover_3_Way_48
                || moduleType == EnumModuleType.Crossover_4_Way_24
                || moduleType == EnumModuleType.Crossover_4_Way_48
                )
                PackAttrCrossover(coreData, w, isPrivate);


            else if (moduleType == EnumModuleType.Dynamic_Leveler)
                PackAttrLeveler(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Dynamic_CompLimiter)
                PackAttrComplimiter(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Dynamic_Ducker)
                PackAttrDucker(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Dynamic_Noise_Gate)
                PackAttrNoiseGate(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Dynamic_ANC)
                PackAttrAnc((DataAnc)coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Dynamic_AGC)
                PackAttrAgc((DataAgc)coreData, w, isPrivate);

            else if (moduleType == EnumModuleType.Module_Router)
                PackAttrRouter(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Router_SourceSelection)
                PackAttrSource(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Module_Delay)
                PackAttrDelay(coreData, w, isPrivate);

            else if (moduleType == EnumModuleType.Control_Level
                || moduleType == EnumModuleType.Control_Level_ganged
                || moduleType == EnumModuleType.Control_Level_Inc_Dec
                || moduleType == EnumModuleType.Control_Level_Inc_Dec_ganged
                || moduleType == EnumModuleType.Control_Level_Ramp
                || moduleType == EnumModuleType.Control_Level_Ramp_ganged
                )
                PackAttrLevel(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Control_Invert
                || moduleType == EnumModuleType.Control_Invert_ganged
                )
                PackAttrInvert(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Control_Mute
                || moduleType == EnumModuleType.Control_Mute_ganged
                )
                PackAttrMute(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Control_Preset_Button)
                PackAttrPresetBtn((DataPresetBtn)coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Control_Logic_NOT
                || moduleType == EnumModuleType.Control_Logic_AND
                || moduleType == EnumModuleType.Control_Logic_NAND
                || moduleType == EnumModuleType.Control_Logic_OR
                || moduleType == EnumModuleType.Control_Logic_NOR
                || moduleType == EnumModuleType.Control_Logic_XOR
                || moduleType == EnumModuleType.Control_Flip_Flop
                || moduleType == EnumModuleType.Control_Logic_State
                )
                PackAttrLogicGate(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Control_Logic_Delay)
                PackAttrLogicDelay(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.GPIO_Select)
                PackAttrGpioSelect(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.GPIO_Volume)
                PackAttrGpioVolume(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.GPIO_Logic_Output)
                PackAttrGpioLogicOutput(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.CP8000)
                PackAttrCP8000((DataCP8000)coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.CPE8000)
                PackAttrCPE8000(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.CommandString)
                PackAttrCommand(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Meter_Sig_Present)
                PackAttrSignal(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Meter_Peak)
                PackAttrPeak(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Meter_RMS)
                PackAttrRms(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Meter_Logic)
                PackAttrLogicMeter(coreData, w, isPrivate);

            else if (moduleType == EnumModuleType.Generator_Tone)
                PackAttrTone((DataTone)coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.Generator_Pink
                || moduleType == EnumModuleType.Generator_White)
                PackAttrNoise(coreData, w, isPrivate);
            else if (moduleType == EnumModuleType.UltraNet_In || moduleType == EnumModuleType.UltraNet_Out
                || moduleType == EnumModuleType.Dante_In || moduleType == EnumModuleType.Dante_Out)
            {
                // not packed
            }
        }

        private static void PackAttrDmInput(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataDmInput dmInput = (DataDmInput)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < 10 && i < Len(dmInput.Input_Gain_dB); i++)
                    w.Byte(EnumAttrType.Input_Gain_dB + i, (byte)dmInput.Input_Gain_dB[i], dmInput.Mask_Input_Gain_dB[i]);
                for (int i = 0; i < 10 && i < Len(dmInput.Phantom_Power); i++)
                    w.Bool(EnumAttrType.Phantom_Power + i, dmInput.Phantom_Power[i], dmInput.Mask_Phantom_Power[i]);
                for (int i = 0; i < 10 && i < Len(dmInput.Input); i++)
                    w.Bool(EnumAttrType.Mute + i, dmInput.Input[i], dmInput.Mask_Input[i]);
                for (int i = 0; i < 10 && i < Len(dmInput.Input_Level_dB); i++)
                    w.Float(EnumAttrType.Input_Level_dB + i, (float)dmInput.Input_Level_dB[i], dmInput.Mask_Input_Level_dB[i]);
                for (int i = 0; i < 10 && i < Len(dmInput.Inverted); i++)
                    w.Bool(EnumAttrType.Inverted + i, dmInput.Inverted[i], dmInput.Mask_Inverted[i]);
            }
            else
            {
                for (int i = 0; i < 10 && i < Len(dmInput.Channel_Identifier); i++)
                    w.String(EnumAttrType.Label + i, dmInput.Channel_Identifier[i]);
            }
        }

        private static void PackAttrDmOutput(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataDmOutput dmInput = (DataDmOutput)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dmInput.N; i++)
                    w.Bool(EnumAttrType.Output + i, dmInput.Output[i], dmInput.Mask_Output[i]);
                for (int i = 0; i < dmInput.N; i++)
                    w.Float(EnumAttrType.Output_Level_dB + i, (float)dmInput.Output_Level_dB[i], dmInput.Mask_Output_Level_dB[i]);
                for (int i = 0; i < dmInput.N; i++)
                    w.Bool(EnumAttrType.Inverted + i, dmInput.Inverted[i], dmInput.Mask_Inverted[i]);
                for (int i = 0; i < dmInput.N; i++)
                    w.Byte(EnumAttrType.FullScale_dBu + i, (byte)dmInput.Full_Scale_dBu[i], dmInput.Mask_Full_Scale_dBu[i]);
            }
            else
            {
                for (int i = 0; i < dmInput.N; i++)
                    w.String(EnumAttrType.Label + i, dmInput.Channel_Identifier[i]);
            }
        }

        private static void PackAttrDmAec(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataDmAec dmAec = (DataDmAec)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < 8 && i < Len(dmAec.Noise_Reduction); i++)
                    w.Byte(EnumAttrType.Noise_Reduction + i, (byte)dmAec.Noise_Reduction[i], dmAec.Mask_Noise_Reduction[i]);
                for (int i = 0; i < 8 && i < Len(dmAec.Nonlinear_Processing); i++)
                    w.Byte(EnumAttrType.Non_linear_processing + i, (byte)dmAec.Nonlinear_Processing[i], dmAec.Mask_Nonlinear_Processing[i]);
                for (int i = 0; i < 8 && i < Len(dmAec.MinThreshold); i++)
                    w.Float(EnumAttrType.Min_Threshold_1 + i, (float)dmAec.MinThreshold[i], dmAec.Mask_MinThreshold[i]);
                for (int i = 0; i < 8 && i < Len(dmAec.AecNumbers); i++)
                    w.Byte(EnumAttrType.AEC_Number + i, (byte)dmAec.AecNumbers[i]);
                for (int i = 0; i < 8 && i < Len(dmAec.IsFromDM8000Input); i++)
                    w.Bool(EnumAttrType.AEC_IsDM8000Input + i, dmAec.IsFromDM8000Input[i]);
                for (int i = 0; i < 8 && i < Len(dmAec.Aec_Enabled); i++)
                    w.Byte(EnumAttrType.AEC_Enabled + i, (byte)(sbyte)dmAec.Aec_Enabled[i], dmAec.Mask_Aec_Enabled[i]);
            }
            else
            {
                for (int i = 0; i < 8 && i < Len(dmAec.Channel_Identifier); i++)
                    w.String(EnumAttrType.Label + i, dmAec.Channel_Identifier[i]);
            }
        }

        private static void PackAttrUSBInput(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataUSBInput userInput = (DataUSBInput)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < 10 && i < Len(userInput.Input); i++)
                    w.Bool(EnumAttrType.Mute + i, userInput.Input[i], userInput.Mask_Input[i]);
                for (int i = 0; i < 10 && i < Len(userInput.Input_Level_dB); i++)
                    w.Float(EnumAttrType.Input_Level_dB + i, (float)userInput.Input_Level_dB[i], userInput.Mask_Input_Level_dB[i]);
                for (int i = 0; i < 10 && i < Len(userInput.Inverted); i++)
                    w.Bool(EnumAttrType.Inverted + i, userInput.Inverted[i], userInput.Mask_Inverted[i]);
            }
            else
            {
                for (int i = 0; i < 10 && i < Len(userInput.Channel_Identifier); i++)
                    w.String(EnumAttrType.Label + i, userInput.Channel_Identifier[i]);
            }
        }

        private static void PackAttrUSBOutput(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataUSBOutput userOutput = (DataUSBOutput)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < userOutput.N; i++)
                    w.Bool(EnumAttrType.Output + i, userOutput.Output[i], userOutput.Mask_Output[i]);
                for (int i = 0; i < userOutput.N; i++)
                    w.Float(EnumAttrType.Output_Level_dB + i, (float)userOutput.Output_Level_dB[i], userOutput.Mask_Output_Level_dB[i]);
                for (int i = 0; i < userOutput.N; i++)
                    w.Bool(EnumAttrType.Inverted + i, userOutput.Inverted[i], userOutput.Mask_Inverted[i]);
            }
            else
            {
                for (int i = 0; i < userOutput.N; i++)
                    w.String(EnumAttrType.Label + i, userOutput.Channel_Identifier[i]);
            }
        }

        private static void PackAttrPassThrough(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataPassThrough passThrough = (DataPassThrough)coreData;
            if (!isPrivate)
            {
                w.Int(EnumAttrType.Number, (int)passThrough.PassThroughID);
            }
            else
            {
                for (int i = 0; i < passThrough.N; i++)
                    w.String(EnumAttrType.Label + i, passThrough.Channel_Identifier[i]);
            }
        }

        private static void PackAttrAuto(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataAuto dataAuto = (DataAuto)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataAuto.N; i++)
                    w.Bool(EnumAttrType.Input + i, dataAuto.Input[i], dataAuto.Mask_Input[i]);
                for (int i = 0; i < dataAuto.N; i++)
                    w.Float(EnumAttrType.Input_Level_dB + i, (float)dataAuto.Input_Level_dB[i], dataAuto.Mask_Input_Level_dB[i]);
                w.Bool(EnumAttrType.Mix_Output, dataAuto.Mix_Output, dataAuto.Mask_Mix_Output[0]);
                w.Float(EnumAttrType.Mix_Level, (float)dataAuto.Mix_Level, dataAuto.Mask_Mix_Level[0]);
                w.Byte(EnumAttrType.Mic_Logic, (byte)CRepositoryLib.Instance.IndexOfEnum(dataAuto.Mic_Logic, DT._enum_Mic_Logic));
                w.Bool(EnumAttrType.OML_Enabled, dataAuto.OML_Enabled);
                w.Bool(EnumAttrType.Logic_Outs_Follow, dataAuto.Logic_Outs_Follow);
                w.Byte(EnumAttrType.OML_Max_Open_Mics, (byte)dataAuto.OML_Max_Open_Mics);
                for (int i = 0; i < dataAuto.N; i++)
                    w.Bool(EnumAttrType.Channel_1_Level_State + i, dataAuto.Level_State[i], dataAuto.Mask_Level_State[i]);
                for (int i = 0; i < dataAuto.N; i++)
                    w.Byte(EnumAttrType.Channel_1_Direct_Output + i, (byte)CRepositoryLib.Instance.IndexOfEnum(dataAuto.Direct_Output[i], DT._enum_Direct_Output));
                for (int i = 0; i < dataAuto.N; i++)
                    w.Bool(EnumAttrType.Channel_1_Manual + i, dataAuto.Manual[i]);
                for (int i = 0; i < dataAuto.N; i++)
                    w.Bool(EnumAttrType.Channel_1_NOM_Gain_Enable + i, dataAuto.NOM_Gain_Enable[i]);
                for (int i = 0; i < dataAuto.N; i++)
                    w.Float(EnumAttrType.Channel_1_Off_Attenuation_dB + i, (float)dataAuto.Off_Attenuation_dB[i]);
                for (int i = 0; i < dataAuto.N; i++)
                    w.Float(EnumAttrType.Channel_1_Gate_Hold_Time_ms + i, (float)dataAuto.Gate_Hold_Time[i]);
                for (int i = 0; i < dataAuto.LogicOutCount; i++)
                    w.Byte(EnumAttrType.Logic_1 + i, (byte)CRepositoryLib.Instance.IndexOfEnum(dataAuto.Logic_Output[i], DT._enum_Logic));
                for (int i = 0; i < dataAuto.LogicOutCount; i++)
                    w.Bool(EnumAttrType.Invert_Logic_Out + i, dataAuto.Inverted[i]);
            }
            else
            {
                for (int i = 0; i < 32 && i < Len(dataAuto.Input_Identifier); i++)
                    w.String(EnumAttrType.Input_Identifier + i, dataAuto.Input_Identifier[i]);
                for (int i = 0; i < 32 && i < Len(dataAuto.Ctrl_Out_Identifier); i++)
                    w.String(EnumAttrType.Ctrl_Out_Identifier + i, dataAuto.Ctrl_Out_Identifier[i]);
                for (int i = 0; i < 32 && i < Len(dataAuto.Output_Identifier); i++)
                    w.String(EnumAttrType.Output_Identifier + i, dataAuto.Output_Identifier[i]);
                w.String(EnumAttrType.Mix_Identifier, dataAuto.Mix_Identifier);
            }
        }

        private static void PackAttrAutoGainSharing(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataAutoGainSharing dataAuto = (DataAutoGainSharing)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataAuto.N; i++)
                    w.Bool(EnumAttrType.GSAutoM_Input_Muted + i, dataAuto.InputMuted[i], dataAuto.Mask_InputMuted[i]);
                for (int i = 0; i < dataAuto.N; i++)
                    w.Bool(EnumAttrType.GSAutoM_State + i, dataAuto.State[i], dataAuto.Mask_State[i]);
                w.Bool(EnumAttrType.GSAutoM_Mix_Muted, dataAuto.Mix_Muted, dataAuto.Mask_Mix_Muted[0]);
                w.Float(EnumAttrType.GSAutoM_Mix_Level, (float)dataAuto.Mix_Level, dataAuto.Mask_Mix_Level[0]);
                w.Float(EnumAttrType.GSAutoM_Mix_LevelMax, (float)dataAuto.Mix_LevelMax);
                w.Float(EnumAttrType.GSAutoM_Mix_LevelMin, (float)dataAuto.Mix_LevelMin);
                for (int i = 0; i < dataAuto.N; i++)
                    w.Bool(EnumAttrType.GSAutoM_DirectOutput_Muted + i, dataAuto.DirectOutput_Muted[i]);
                for (int i = 0; i < dataAuto.N; i++)
                    w.Float(EnumAttrType.GSAutoM_DirectOutput_Level + i, (float)dataAuto.DirectOutput_Level[i]);
                for (int i = 0; i < dataAuto.N; i++)
                    w.Float(EnumAttrType.GSAutoM_DirectOutput_LevelMax + i, (float)dataAuto.DirectOutput_LevelMax[i]);
                for (int i = 0; i < dataAuto.N; i++)
                    w.Float(EnumAttrType.GSAutoM_DirectOutput_LevelMin + i, (float)dataAuto.DirectOutput_LevelMin[i]);
                w.Byte(EnumAttrType.GSAutoM_Gain_Resp_Time, (byte)dataAuto.Gain_Resp_Time);
                w.Float(EnumAttrType.GSAutoM_Mic_Isolation, (float)dataAuto.Mic_Isolation);
            }
            else
            {
                for (int i = 0; i < 32 && i < Len(dataAuto.Input_Identifier); i++)
                    w.String(EnumAttrType.Input_Identifier + i, dataAuto.Input_Identifier[i]);
                for (int i = 0; i < 32 && i < Len(dataAuto.DirectOutput_Identifier); i++)
                    w.String(EnumAttrType.Output_Identifier + i, dataAuto.DirectOutput_Identifier[i]);
                w.String(EnumAttrType.Mix_Identifier, dataAuto.Mix_Identifier);
            }
        }

        private static void PackAttrStandard(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataStandard dataStandard = (DataStandard)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataStandard.N; i++)
                    w.Bool(EnumAttrType.Input + i, dataStandard.Input_I[i], dataStandard.Mask_Input_I[i]);
                for (int i = 0; i < dataStandard.N; i++)
                    w.Float(EnumAttrType.Input_Level_dB + i, (float)dataStandard.Input_I_Level_dB[i], dataStandard.Mask_Input_I_Level_dB[i]);
                for (int i = 0; i < dataStandard.M; i++)
                    w.Bool(EnumAttrType.Output + i, dataStandard.Output_I[i], dataStandard.Mask_Output_I[i]);
                for (int i = 0; i < dataStandard.M; i++)
                    w.Float(EnumAttrType.Output_1_Level_dB + i, (float)dataStandard.Output_I_Level_dB[i], dataStandard.Mask_Output_I_Level_dB[i]);
                for (int i = 0; i < dataStandard.N; i++)
                    w.Int(EnumAttrType.Channel_1_Level_State + i, Flags(dataStandard.M, j => dataStandard.Level_State[i, j]));
            }
            else
            {
                for (int i = 0; i < 32 && i < Len(dataStandard.Input_I_Identifier); i++)
                    w.String(EnumAttrType.Input_Identifier + i, dataStandard.Input_I_Identifier[i]);
                for (int i = 0; i < 32 && i < Len(dataStandard.Output_I_Identifier); i++)
                    w.String(EnumAttrType.Output_Identifier + i, dataStandard.Output_I_Identifier[i]);
            }
        }

        private static void PackAttrMatrix(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataMatrix dataMatrix = (DataMatrix)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataMatrix.N; i++)
                    w.Bool(EnumAttrType.Input + i, dataMatrix.Input_I[i], dataMatrix.Mask_Input_I[i]);
                for (int i = 0; i < dataMatrix.N; i++)
                    w.Float(EnumAttrType.Input_Level_dB + i, (float)dataMatrix.Input_I_Level_dB[i], dataMatrix.Mask_Input_I_Level_dB[i]);
                for (int i = 0; i < dataMatrix.M; i++)
                    w.Bool(EnumAttrType.Output + i, dataMatrix.Output_I[i], dataMatrix.Mask_Output_I[i]);
                for (int i = 0; i < dataMatrix.M; i++)
                    w.Float(EnumAttrType.Output_1_Level_dB + i, (float)dataMatrix.Output_I_Level_dB[i], dataMatrix.Mask_Output_I_Level_dB[i]);
                for (int i = 0; i < dataMatrix.N; i++)
                    w.Int(EnumAttrType.Channel_1_Level_State + i, Flags(dataMatrix.M, j => dataMatrix.Level_State[i, j]));
                for (int i = 0; i < dataMatrix.N; i++)
                    for (int j = 0; j < dataMatrix.M; j++)
                        w.Float(EnumAttrType.Channel_1_Level_dB + i * 24 + j, (float)dataMatrix.Level_dB[i, j], dataMatrix.Mask_Level_dB[i][j]);
            }
            else
            {
                for (int i = 0; i < 32 && i < Len(dataMatrix.Input_I_Identifier); i++)
                    w.String(EnumAttrType.Input_Identifier + i, dataMatrix.Input_I_Identifier[i]);
                for (int i = 0; i < 32 && i < Len(dataMatrix.Output_I_Identifier); i++)
                    w.String(EnumAttrType.Output_Identifier + i, dataMatrix.Output_I_Identifier[i]);
            }
        }

        /// <summary>The matrix's records, then its delays.</summary>
        private static void PackAttrMatrixDelay(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            PackAttrMatrix(coreData, w, isPrivate);
            if (isPrivate) return;
            DataMatrix dataMatrix = (DataMatrix)coreData;
            for (int i = 0; i < dataMatrix.N; i++)
                w.Int(EnumAttrType.Channel_1_Delay_State + i, Flags(dataMatrix.M, j => dataMatrix.Delay_State[i, j]));
            for (int i = 0; i < dataMatrix.N; i++)
                for (int j = 0; j < dataMatrix.M; j++)
                    w.Float(EnumAttrType.Channel_1_Delay + i * 24 + j, (float)dataMatrix.Delay[i, j], dataMatrix.Mask_Delay[i][j]);
        }

        private static void PackAttrRoomCombiner(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataRoomCombiner dataRC = (DataRoomCombiner)coreData;
            if (!isPrivate)
            {
                w.Bool(EnumAttrType.RC_WallLogic, dataRC.WallLogic);
                w.Bool(EnumAttrType.RC_SourceLogic, dataRC.SourceLogic);
                w.Bool(EnumAttrType.LMH_Enabled, dataRC.LMH_Enabled);
                w.Bool(EnumAttrType.OML_Enabled, dataRC.OML_Enabled);
                w.Byte(EnumAttrType.OML_Max_Open_Mics, (byte)(sbyte)dataRC.OML_Max_Open_Mics);
                w.Byte(EnumAttrType.RC_RoomCount, (byte)(sbyte)dataRC.RoomCount);
                w.Byte(EnumAttrType.RC_WallCount, (byte)(sbyte)dataRC.WallCount);
                for (int i = 0; i < 32 && i < Len(dataRC.RoomGroup); i++)
                    w.Byte(EnumAttrType.RC_RoomGroup + i, (byte)(sbyte)dataRC.RoomGroup[i]);
                w.Int(EnumAttrType.RC_GroupUsed, (int)dataRC.GroupUsed);
                for (int i = 0; i < 64 && i < Len(dataRC.WallRoomIDs); i++)
                    w.Short(EnumAttrType.RC_WallRoomIDs + i, (short)dataRC.WallRoomIDs[i]);
                w.Int(EnumAttrType.RC_WallState, (int)dataRC.WallState1);
                w.Int(EnumAttrType.RC_MuteIn - 1, (int)dataRC.WallState2);
                for (int i = 0; i < 32 && i < Len(dataRC.MuteIn); i++)
                    w.Bool(EnumAttrType.RC_MuteIn + i, dataRC.MuteIn[i]);
                for (int i = 0; i < 32 && i < Len(dataRC.LevelIn); i++)
                    w.Float(EnumAttrType.RC_LevelIn + i, (float)dataRC.LevelIn[i]);
                for (int i = 0; i < 32 && i < Len(dataRC.LevelInMin); i++)
                    w.Float(EnumAttrType.RC_LevelInMin + i, (float)dataRC.LevelInMin[i]);
                for (int i = 0; i < 32 && i < Len(dataRC.LevelInMax); i++)
                    w.Float(EnumAttrType.RC_LevelInMax + i, (float)dataRC.LevelInMax[i]);
                for (int i = 0; i < 32 && i < Len(dataRC.LevelOut); i++)
                    w.Float(EnumAttrType.RC_LevelOut + i, (float)dataRC.LevelOut[i]);
                for (int i = 0; i < 32 && i < Len(dataRC.LevelOutMin); i++)
                    w.Float(EnumAttrType.RC_LevelOutMin + i, (float)dataRC.LevelOutMin[i]);
                for (int i = 0; i < 32 && i < Len(dataRC.LevelOutMax); i++)
                    w.Float(EnumAttrType.RC_LevelOutMax + i, (float)dataRC.LevelOutMax[i]);
                for (int i = 0; i < 32 && i < Len(dataRC.Source); i++)
                    w.Byte(EnumAttrType.RC_Source + i, (byte)(sbyte)dataRC.Source[i]);
                for (int i = 0; i < 32 && i < Len(dataRC.LevelSource); i++)
                    w.Float(EnumAttrType.RC_LevelSource + i, (float)dataRC.LevelSource[i]);
                for (int i = 0; i < 32 && i < Len(dataRC.LevelSourceMin); i++)
                    w.Float(EnumAttrType.RC_LevelSourceMin + i, (float)dataRC.LevelSourceMin[i]);
                for (int i = 0; i < 32 && i < Len(dataRC.LevelSourceMax); i++)
                    w.Float(EnumAttrType.RC_LevelSourceMax + i, (float)dataRC.LevelSourceMax[i]);
                w.Int(EnumAttrType.RC_MuteOut, Flags(dataRC.RoomCount, j => dataRC.MuteOut[j]));
                w.Int(EnumAttrType.RC_MuteSource, Flags(dataRC.RoomCount, j => dataRC.MuteSource[j]));
            }
            else
            {
                for (int i = 0; i < 32 && i < Len(dataRC.RoomName); i++)
                    w.String(EnumAttrType.RC_RoomName + i, dataRC.RoomName[i]);
                for (int i = 0; i < 32 && i < Len(dataRC.Input_Identifier); i++)
                    w.String(EnumAttrType.Input_Identifier + i, dataRC.Input_Identifier[i]);
                for (int i = 0; i < 32 && i < Len(dataRC.Output_Identifier); i++)
                    w.String(EnumAttrType.Output_Identifier + i, dataRC.Output_Identifier[i]);
                for (int i = 0; i < 4 && i < Len(dataRC.Source_Identifier); i++)
                    w.String(EnumAttrType.RC_Source_Identifier + i, dataRC.Source_Identifier[i]);
                w.Bytes(EnumAttrType.RC_CellData, PackCells(dataRC));
            }
        }

        private static void PackAttrBandParametric(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataEq dataEq = (DataEq)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataEq.N; i++)
                    w.Float(EnumAttrType.Center_Frequence_HZ + i, (float)dataEq.Center_Frequence_HZ[i], dataEq.Mask_Center_Frequence_HZ[i]);
                for (int i = 0; i < dataEq.N; i++)
                    w.Float(EnumAttrType.Bandwidth_octaves + i, (float)dataEq.Bandwidth_octaves[i], dataEq.Mask_Bandwidth_octaves[i]);
                for (int i = 0; i < dataEq.N; i++)
                    w.Float(EnumAttrType.Filter_Gain_dB + i, (float)dataEq.Filter_Gain_dB[i], dataEq.Mask_Filter_Gain_dB[i]);
                for (int i = 0; i < dataEq.N; i++)
                    w.Bool(EnumAttrType.Bypass_Band + i, dataEq.Bypass_Band[i], dataEq.Mask_Bypass_Band[i]);
                w.Bool(EnumAttrType.Bypass_All, dataEq.Bypass_All, dataEq.Mask_Bypass_All[0]);
            }
            else
            {
                w.String(EnumAttrType.Channel_Identifier, dataEq.Channel_Identifier);
            }
        }

        private static void PackAttrOctave(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataOctave dataDb = (DataOctave)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataDb.N; i++)
                    w.Float(EnumAttrType.Center_Frequence_HZ + i, (float)dataDb.Center_Frequence_HZ[i]);
                for (int i = 0; i < dataDb.N; i++)
                    w.Float(EnumAttrType.Filter_Gain_dB + i, (float)dataDb.Filter_Gain_dB[i], dataDb.Mask_Filter_Gain_dB[i]);
                for (int i = 0; i < dataDb.N; i++)
                    w.Bool(EnumAttrType.Bypass_Band + i, dataDb.Bypass_Band[i], dataDb.Mask_Bypass_Band[i]);
                w.Bool(EnumAttrType.Bypass_All, dataDb.Bypass_All, dataDb.Mask_Bypass_All[0]);
            }
            else
            {
                w.String(EnumAttrType.Channel_Identifier, dataDb.Channel_Identifier);
            }
        }

        private static void PackAttrFeedback(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataFeedback dataFb = (DataFeedback)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataFb.N; i++)
                    w.Float(EnumAttrType.Center_Frequence_HZ + i, (float)dataFb.Center_Frequence_HZ[i], dataFb.Mask_Center_Frequence_HZ[i]);
                for (int i = 0; i < dataFb.N; i++)
                    w.Float(EnumAttrType.Filter_Gain_dB + i, (float)dataFb.Filter_Gain_dB[i], dataFb.Mask_Filter_Gain_dB[i]);
                for (int i = 0; i < dataFb.N; i++)
                    w.Float(EnumAttrType.Bandwidth_octaves + i, (float)dataFb.Bandwidth_octaves[i], dataFb.Mask_Bandwidth_octaves[i]);
                for (int i = 0; i < dataFb.N; i++)
                    w.Bool(EnumAttrType.Fix_Band + i, dataFb.Fix_Band[i], dataFb.Mask_Fix_Band[i]);
                for (int i = 0; i < dataFb.N; i++)
                    w.Bool(EnumAttrType.Bypass_Band + i, dataFb.Bypass_Band[i], dataFb.Mask_Bypass_Band[i]);
                w.Bool(EnumAttrType.Fix_All_Bands, dataFb.Fix_All, dataFb.Mask_Fix_All[0]);
                w.Bool(EnumAttrType.Bypass_All, dataFb.Bypass_All, dataFb.Mask_Bypass_All[0]);
                w.Float(EnumAttrType.Max_Depth_dB, (float)dataFb.Max_Depth_dB, dataFb.Mask_Max_Depth_dB[0]);
                w.Bool(EnumAttrType.Width_1, dataFb.Width, dataFb.Mask_Width[0]);
            }
            else
            {
                w.String(EnumAttrType.Channel_Identifier, dataFb.Channel_Identifier);
            }
        }

        private static void PackAttrHighLowPass(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataHighLowPass dataErb = (DataHighLowPass)coreData;
            if (!isPrivate)
            {
                w.Float(EnumAttrType.Cutoff_Frequency, (float)dataErb.Cutoff_Frequency, dataErb.Mask_Cutoff_Frequency[0]);
                w.Byte(EnumAttrType.Filter_Type_Slope, (byte)CRepositoryLib.Instance.IndexOfEnum(dataErb.Filter_Type_Slope, DT._enum_Filter_Type_Slope2), dataErb.Mask_Filter_Type_Slope[0]);
                w.Bool(EnumAttrType.Bypass, dataErb.Bypass, dataErb.Mask_Bypass[0]);
            }
            else
            {
                w.String(EnumAttrType.Channel_Identifier, dataErb.Channel_Identifier);
            }
        }

        private static void PackAttrShelf(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataShelf dataShelf = (DataShelf)coreData;
            if (!isPrivate)
            {
                w.Float(EnumAttrType.Cutoff_Frequency, (float)dataShelf.Cutoff_Frequency, dataShelf.Mask_Cutoff_Frequency[0]);
                w.Float(EnumAttrType.Filter_Gain_dB, (float)dataShelf.Gain, dataShelf.Mask_Gain[0]);
                w.Bool(EnumAttrType.Bypass, dataShelf.Bypass, dataShelf.Mask_Bypass[0]);
            }
            else
            {
                w.String(EnumAttrType.Channel_Identifier, dataShelf.Channel_Identifier);
            }
        }

        private static void PackAttrAllPass(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataAllPass dataDb = (DataAllPass)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataDb.N; i++)
                    w.Float(EnumAttrType.Center_Frequence_HZ + i, (float)dataDb.Center_Frequence_HZ[i], dataDb.Mask_Center_Frequence_HZ[i]);
                for (int i = 0; i < dataDb.N; i++)
                    w.Float(EnumAttrType.Bandwidth_octaves + i, (float)dataDb.Bandwidth_octaves[i], dataDb.Mask_Bandwidth_octaves[i]);
                for (int i = 0; i < dataDb.N; i++)
                    w.Bool(EnumAttrType.Bypass_Band + i, dataDb.Bypass_Band[i], dataDb.Mask_Bypass_Band[i]);
                w.Bool(EnumAttrType.Bypass_All, dataDb.Bypass_All, dataDb.Mask_Bypass_All[0]);
            }
            else
            {
                w.String(EnumAttrType.Channel_Identifier, dataDb.Channel_Identifier);
            }
        }

        private static void PackAttrCrossover(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataCrossover dataXover = (DataCrossover)coreData;
            if (!isPrivate)
            {
                w.Bool(EnumAttrType.Input, dataXover.Input, dataXover.Mask_Input[0]);
                w.Float(EnumAttrType.Input_Level_dB, (float)dataXover.Input_Level_dB, dataXover.Mask_Input_Level_dB[0]);
                for (int i = 0; i < 4 && i < Len(dataXover.Output_Level_dB); i++)
                    w.Float(EnumAttrType.Output_Level_dB + i, (float)dataXover.Output_Level_dB[i], dataXover.Mask_Output_Level_dB[i]);
                for (int i = 0; i < 4 && i < Len(dataXover.Output_Polarity); i++)
                    w.Bool(EnumAttrType.Crossover_Output_Polarity + i, dataXover.Output_Polarity[i], dataXover.Mask_Output_Polarity[i]);
                for (int i = 0; i < 6 && i < Len(dataXover.Cutoff_Frequency); i++)
                    w.Float(EnumAttrType.Cutoff_Frequency + i, (float)dataXover.Cutoff_Frequency[i], dataXover.Mask_Cutoff_Frequency[i]);
                for (int i = 0; i < 6 && i < Len(dataXover.Filter_Type_Slope); i++)
                    w.Byte(EnumAttrType.Filter_Type_Slope + i, (byte)CRepositoryLib.Instance.IndexOfEnum(dataXover.Filter_Type_Slope[i], DT._enum_Filter_Type_Slope2), dataXover.Mask_Filter_Type_Slope[i]);
                w.Bool(EnumAttrType.Synchronize_crossovers, dataXover.Synchronize_crossovers, dataXover.Mask_Synchronize_crossovers[0]);
                for (int i = 0; i < 4 && i < Len(dataXover.Output); i++)
                    w.Bool(EnumAttrType.Output_Level_dB - 4 + i, dataXover.Output[i], dataXover.Mask_Output[i]);
            }
            else
            {
                w.String(EnumAttrType.Input_Identifier, dataXover.Input_Identifier);
                for (int i = 0; i < 4 && i < Len(dataXover.Output_Identifier); i++)
                    w.String(EnumAttrType.Output_Identifier + i, dataXover.Output_Identifier[i]);
            }
        }

        private static void PackAttrLeveler(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataLeveler dataLdr = (DataLeveler)coreData;
            if (!isPrivate)
            {
                w.Float(EnumAttrType.Response_Time_ms, (float)dataLdr.Response_Time_ms, dataLdr.Mask_Response_Time_ms[0]);
                w.Float(EnumAttrType.Threshold_dB, (float)dataLdr.Threshold_dB, dataLdr.Mask_Threshold_dB[0]);
                w.Bool(EnumAttrType.Bypass, dataLdr.Bypass, dataLdr.Mask_Bypass[0]);
            }
            else
            {
                w.String(EnumAttrType.Meter_Label, dataLdr.Meter_Label);
                w.String(EnumAttrType.Channel_Identifier, dataLdr.Channel_Identifier);
            }
        }

        private static void PackAttrComplimiter(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataComplimiter dataLim = (DataComplimiter)coreData;
            if (!isPrivate)
            {
                w.Float(EnumAttrType.Attack_Time_ms, (float)dataLim.Attack_Time_ms, dataLim.Mask_Attack_Time_ms[0]);
                w.Float(EnumAttrType.Release_Time_ms, (float)dataLim.Release_Time_ms, dataLim.Mask_Release_Time_ms[0]);
                w.Float(EnumAttrType.Compression_Ratio, (float)dataLim.Compression_Ratio, dataLim.Mask_Compression_Ratio[0]);
                w.Float(EnumAttrType.Threshold_dB, (float)dataLim.Threshold_dB, dataLim.Mask_Threshold_dB[0]);
                w.Bool(EnumAttrType.Bypass, dataLim.Bypass, dataLim.Mask_Bypass[0]);
            }
            else
            {
                w.String(EnumAttrType.Meter_Label, dataLim.Meter_Label);
                w.String(EnumAttrType.Channel_Identifier, dataLim.Channel_Identifier);
            }
        }

        private static void PackAttrDucker(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataDucker dataDck = (DataDucker)coreData;
            if (!isPrivate)
            {
                w.Bool(EnumAttrType.Input, dataDck.Input, dataDck.Mask_Input[0]);
                w.Float(EnumAttrType.Input_Level_dB, (float)dataDck.Input_Level_dB, dataDck.Mask_Input_Level_dB[0]);
                w.Bool(EnumAttrType.Sense_Level, dataDck.Sense_Level, dataDck.Mask_Sense_Level[0]);
                w.Float(EnumAttrType.Sense_Level_dB, (float)dataDck.Sense_Level_dB, dataDck.Mask_Sense_Level_dB[0]);
                w.Float(EnumAttrType.Threshold_dB, (float)dataDck.Threshold_dB, dataDck.Mask_Threshold_dB[0]);
                w.Float(EnumAttrType.Ducking_Level_dB, (float)dataDck.Ducking_Level_dB, dataDck.Mask_Ducking_Level_dB[0]);
                w.Float(EnumAttrType.Attack_Time_ms, (float)dataDck.Attack_Time_ms, dataDck.Mask_Attack_Time_ms[0]);
                w.Float(EnumAttrType.Release_Time_ms, (float)dataDck.Release_Time_ms, dataDck.Mask_Release_Time_ms[0]);
                w.Bool(EnumAttrType.Enable_Logic_In, dataDck.Enable_Logic_In, dataDck.Mask_Enable_Logic_In[0]);
                w.Bool(EnumAttrType.Invert_Logic_In, dataDck.Invert_Logic_In, dataDck.Mask_Invert_Logic_In[0]);
                w.Bool(EnumAttrType.Enable_Logic_Out, dataDck.Enable_Logic_Out, dataDck.Mask_Enable_Logic_Out[0]);
                w.Bool(EnumAttrType.Invert_Logic_Out, dataDck.Invert_Logic_Out, dataDck.Mask_Invert_Logic_Out[0]);
                w.Bool(EnumAttrType.Mix_Sense, dataDck.Mix_Sense, dataDck.Mask_Mix_Sense[0]);
                w.Bool(EnumAttrType.Bypass, dataDck.Bypass, dataDck.Mask_Bypass[0]);
            }
            else
            {
                w.String(EnumAttrType.Input_Identifier, dataDck.Input_Identifier);
                w.String(EnumAttrType.Sense_Identifier, dataDck.Sense_Identifier);
                w.String(EnumAttrType.Ctrl_In_Identifier, dataDck.Ctrl_In_Identifier);
                w.String(EnumAttrType.Ctrl_Out_Identifier, dataDck.Ctrl_Out_Identifier);
                w.String(EnumAttrType.Output_Identifier, dataDck.Output_Identifier);
            }
        }

        private static void PackAttrNoiseGate(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataNoiseGate dataNG = (DataNoiseGate)coreData;
            if (!isPrivate)
            {
                w.Float(EnumAttrType.Attack_Time_ms, (float)dataNG.Attack_Time_ms, dataNG.Mask_Attack_Time_ms[0]);
                w.Float(EnumAttrType.Release_Time_ms, (float)dataNG.Release_Time_ms, dataNG.Mask_Release_Time_ms[0]);
                w.Float(EnumAttrType.Threshold_dB, (float)dataNG.Threshold_dB, dataNG.Mask_Threshold_dB[0]);
                w.Bool(EnumAttrType.Bypass, dataNG.Bypass, dataNG.Mask_Bypass[0]);
            }
            else
            {
                w.String(EnumAttrType.Meter_Label, dataNG.Meter_Label);
                w.String(EnumAttrType.Channel_Identifier, dataNG.Channel_Identifier);
            }
        }

        private static void PackAttrRouter(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataRouter dataRt = (DataRouter)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataRt.N; i++)
                    w.Int(EnumAttrType.Router_On + i, Flags(dataRt.M, j => dataRt.On[i, j]));
            }
            else
            {
                for (int i = 0; i < 32 && i < Len(dataRt.InputIdentifier); i++)
                    w.String(EnumAttrType.Input_Identifier + i, dataRt.InputIdentifier[i]);
                for (int i = 0; i < 32 && i < Len(dataRt.OutputIdentifier); i++)
                    w.String(EnumAttrType.Output_Identifier + i, dataRt.OutputIdentifier[i]);
            }
        }

        private static void PackAttrSource(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataSource dataSs = (DataSource)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataSs.N; i++)
                    w.Float(EnumAttrType.Level_dB + i, (float)dataSs.Level_dB[i], dataSs.Mask_Level_dB[i]);
                w.Byte(EnumAttrType.Selected_Source, (byte)dataSs.Selected_Source, dataSs.Mask_Selected_Source[0]);
            }
            else
            {
                for (int i = 0; i < dataSs.N; i++)
                    w.String(EnumAttrType.Label + i, dataSs.Source_Label[i]);
                for (int i = 0; i < 32 && i < Len(dataSs.InputIdentifier); i++)
                    w.String(EnumAttrType.Input_Identifier + i, dataSs.InputIdentifier[i]);
                w.String(EnumAttrType.Output_Identifier, dataSs.OutputIdentifier);
            }
        }

        private static void PackAttrDelay(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataDelay dataDly = (DataDelay)coreData;
            if (!isPrivate)
            {
                w.Byte(EnumAttrType.Units, (byte)CRepositoryLib.Instance.IndexOfEnum(dataDly.Units, DT._enum_Units), dataDly.Mask_Delay_Value[0]);
                w.Float(EnumAttrType.Delay_value, (float)dataDly.Delay_Value, dataDly.Mask_Delay_Value[0]);
                w.Bool(EnumAttrType.Bypass, dataDly.Bypass, dataDly.Mask_Bypass[0]);
            }
            else
            {
                w.String(EnumAttrType.Channel_Identifier, dataDly.Channel_Identifier);
            }
        }

        private static void PackAttrLevel(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataLevel dataLvl = (DataLevel)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataLvl.ArrLen; i++)
                    w.Bool(EnumAttrType.Muted + i, dataLvl.Muted[i], dataLvl.Mask_Muted[i]);
                for (int i = 0; i < dataLvl.ArrLen; i++)
                    w.Float(EnumAttrType.Level_dB + i, (float)dataLvl.Level_dB[i], dataLvl.Mask_Level_dB[i]);
                for (int i = 0; i < dataLvl.ArrLen; i++)
                    w.Float(EnumAttrType.Maximum + i, (float)dataLvl.Maximum[i], dataLvl.Mask_Level_dB[i]);
                for (int i = 0; i < dataLvl.ArrLen; i++)
                    w.Float(EnumAttrType.Minimum + i, (float)dataLvl.Minimum[i], dataLvl.Mask_Level_dB[i]);
                for (int i = 0; i < dataLvl.ArrLen; i++)
                    w.Float(EnumAttrType.Level_Inc_Dec_dB + i, (float)dataLvl.Level_Inc_Dec_dB[i], dataLvl.Mask_Level_Inc_Dec_dB[i]);
                for (int i = 0; i < dataLvl.ArrLen; i++)
                    w.Short(EnumAttrType.Ramp_Rate_ms + i, (short)dataLvl.Ramp_Rate[i], dataLvl.Mask_Ramp_Rate[i]);
            }
            else
            {
                for (int i = 0; i < dataLvl.ArrLen; i++)
                    w.String(EnumAttrType.Level_Label + i, dataLvl.Level_Label[i]);
                for (int i = 0; i < dataLvl.N; i++)
                    w.String(EnumAttrType.Label + i, dataLvl.Channel_Identifier[i]);
            }
        }

        private static void PackAttrInvert(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataInvert dataIv = (DataInvert)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataIv.ArrLen; i++)
                    w.Bool(EnumAttrType.Invert + i, dataIv.Invert[i], dataIv.Mask_Invert[i]);
            }
            else
            {
                for (int i = 0; i < dataIv.ArrLen; i++)
                    w.String(EnumAttrType.Invert_Label + i, dataIv.Invert_Label[i]);
                for (int i = 0; i < dataIv.N; i++)
                    w.String(EnumAttrType.Label + i, dataIv.Channel_Identifier[i]);
            }
        }

        private static void PackAttrMute(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataMute dataMt = (DataMute)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataMt.ArrLen; i++)
                    w.Bool(EnumAttrType.Muted + i, dataMt.Muted[i], dataMt.Mask_Muted[i]);
            }
            else
            {
                for (int i = 0; i < dataMt.ArrLen; i++)
                    w.String(EnumAttrType.Mute_Label + i, dataMt.Mute_Label[i]);
                for (int i = 0; i < dataMt.N; i++)
                    w.String(EnumAttrType.Label + i, dataMt.Channel_Identifier[i]);
            }
        }

        private static void PackAttrLogicGate(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataLogicGate dataLg = (DataLogicGate)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < Len(dataLg.Channel_State); i++)
                    w.Bool(EnumAttrType.Channel_1_State + i, dataLg.Channel_State[i], dataLg.Mask_Channel_State[i]);
            }
            else
            {
                for (int i = 0; i < dataLg.Channel_Label.Length; i++)
                    w.String(EnumAttrType.Channel_Label + i, dataLg.Channel_Label[i]);
                w.String(EnumAttrType.Ctrl_Out_Identifier, dataLg.Ctrl_Out_Identifier);
            }
        }

        private static void PackAttrLogicDelay(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataLogicDelay dataLd = (DataLogicDelay)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataLd.N; i++)
                    w.Int(EnumAttrType.On_Delay_ms + i, (int)dataLd.On_Delay[i], dataLd.Mask_On_Delay[i]);
                for (int i = 0; i < dataLd.N; i++)
                    w.Int(EnumAttrType.Off_Delay_ms + i, (int)dataLd.Off_Delay[i], dataLd.Mask_Off_Delay[i]);
                for (int i = 0; i < dataLd.N; i++)
                    w.Bool(EnumAttrType.Bypass_All + i, dataLd.Bypass[i], dataLd.Mask_Bypass[i]);
            }
            else
            {
                for (int i = 0; i < dataLd.N; i++)
                    w.String(EnumAttrType.Label + i, dataLd.Channel_Identifier[i]);
            }
        }

        private static void PackAttrGpioSelect(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataGpioSelect dt = (DataGpioSelect)coreData;
            if (!isPrivate)
            {
                w.Byte(EnumAttrType.GPIO_ID, (byte)dt.GpioID);
            }
            else
            {
                for (int i = 0; i < 8 && i < Len(dt.Ctrl_Out_Identifier); i++)
                    w.String((EnumAttrType.Ctrl_Out_Identifier + 32) + i, dt.Ctrl_Out_Identifier[i]);
            }
        }

        private static void PackAttrGpioVolume(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataGpioVolume dt = (DataGpioVolume)coreData;
            if (isPrivate) return;
            w.Byte(EnumAttrType.GPIO_ID, (byte)dt.GpioID);
            w.Byte(EnumAttrType.InstanceID, (byte)dt.Instance_ID);
            w.Short(EnumAttrType.AttrType, (short)dt.ChannelAttrType);
        }

        private static void PackAttrGpioLogicOutput(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataGpioLogicOutput dt = (DataGpioLogicOutput)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dt.N; i++)
                    w.Byte(EnumAttrType.GPIO_ID + i, (byte)dt.GpioIDs[i]);
            }
            else
            {
                for (int i = 0; i < dt.N; i++)
                    w.String(EnumAttrType.Ctrl_In_Identifier + i, dt.Ctrl_In_Identifier[i]);
            }
        }

        private static void PackAttrCPE8000(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataCPE8000 dt = (DataCPE8000)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < 32 && i < dt.Items.Count; i++)
                    w.String(EnumAttrType.CPE8000_ItemName + i, dt.GetItem(i).ItemName);
                for (int i = 0; i < 32 && i < dt.Items.Count; i++)
                    w.Byte(EnumAttrType.CPE8000_InstanceID + i, (byte)dt.GetItem(i).InstanceID);
                for (int i = 0; i < 32 && i < dt.Items.Count; i++)
                    w.Short(EnumAttrType.CPE8000_AttrType + i, (short)dt.GetItem(i).AttrType);
                for (int i = 0; i < 32 && i < dt.Items.Count; i++)
                    w.Byte(EnumAttrType.CPE8000_LogicIndex + i, (byte)dt.GetItem(i).LogicIndex);
                w.String(EnumAttrType.CPE8000_DeviceName, dt.DeviceName);
                w.String(EnumAttrType.CPE8000_SelectText, dt.SelectText);
            }
            else
            {
                for (int i = 0; i < dt.N; i++)
                    w.String(EnumAttrType.Ctrl_Out_Identifier + i, dt.Ctrl_Out_Identifier[i]);
            }
        }

        private static void PackAttrCommand(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataCommand dt = (DataCommand)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < 32 && i < Len(dt.Command_ID); i++)
                    w.HeaderString(EnumAttrType.Command_ID + i, dt.Command_ID[i], dt.Mask_Command_ID[i]);
                for (int i = 0; i < 32 && i < Len(dt.Command_String); i++)
                    w.HeaderString(EnumAttrType.Command_String + i, dt.Command_String[i], dt.Mask_Command_String[i]);
            }
            else
            {
                for (int i = 0; i < 32 && i < Len(dt.Input_Identifier); i++)
                    w.String(EnumAttrType.Input_Identifier + i, dt.Input_Identifier[i]);
            }
        }

        private static void PackAttrSignal(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataSignal dataSignal = (DataSignal)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataSignal.N; i++)
                    w.Float(EnumAttrType.Threshold_dB + i, (float)dataSignal.Threshold_dB[i], dataSignal.Mask_Threshold_dB[i]);
            }
            else
            {
                for (int i = 0; i < dataSignal.N; i++)
                    w.String(EnumAttrType.Meter_Label + i, dataSignal.Meter_Label[i]);
                for (int i = 0; i < dataSignal.N; i++)
                    w.String(EnumAttrType.Label + i, dataSignal.Channel_Identifier[i]);
            }
        }

        private static void PackAttrPeak(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataPeak dataPeak = (DataPeak)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataPeak.N; i++)
                    w.Float(EnumAttrType.Hold_Time_ms + i, (float)dataPeak.Hold_Time_ms[i], dataPeak.Mask_Hold_Time_ms[i]);
                for (int i = 0; i < dataPeak.N; i++)
                    w.Bool(EnumAttrType.Peak_Hold + i, dataPeak.Peak_Hold[i], dataPeak.Mask_Peak_Hold[i]);
                for (int i = 0; i < dataPeak.N; i++)
                    w.Bool(EnumAttrType.Indefinite_Peak_Hold + i, dataPeak.Indefinite_Peak_Hold[i], dataPeak.Mask_Indefinite_Peak_Hold[i]);
            }
            else
            {
                for (int i = 0; i < dataPeak.N; i++)
                    w.String(EnumAttrType.Meter_Label + i, dataPeak.Meter_Label[i]);
                for (int i = 0; i < dataPeak.N; i++)
                    w.String(EnumAttrType.Label + i, dataPeak.Channel_Identifier[i]);
            }
        }

        private static void PackAttrRms(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataRMS dataRMS = (DataRMS)coreData;
            if (!isPrivate)
            {
                for (int i = 0; i < dataRMS.N; i++)
                    w.Float(EnumAttrType.Hold_Time_ms + i, (float)dataRMS.Hold_Time_ms[i], dataRMS.Mask_Hold_Time_ms[i]);
                for (int i = 0; i < dataRMS.N; i++)
                    w.Bool(EnumAttrType.RMS_Hold + i, dataRMS.RMS_Hold[i], dataRMS.Mask_RMS_Hold[i]);
                for (int i = 0; i < dataRMS.N; i++)
                    w.Bool(EnumAttrType.Indefinite_RMS_Hold + i, dataRMS.Indefinite_RMS_Hold[i], dataRMS.Mask_Indefinite_RMS_Hold[i]);
            }
            else
            {
                for (int i = 0; i < dataRMS.N; i++)
                    w.String(EnumAttrType.Meter_Label + i, dataRMS.Meter_Label[i]);
                for (int i = 0; i < dataRMS.N; i++)
                    w.String(EnumAttrType.Label + i, dataRMS.Channel_Identifier[i]);
            }
        }

        private static void PackAttrLogicMeter(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataLogicMeter dataLogicMeter = (DataLogicMeter)coreData;
            if (!isPrivate) return;
            for (int i = 0; i < dataLogicMeter.N; i++)
                w.String(EnumAttrType.Meter_Label + i, dataLogicMeter.Meter_Label[i]);
            for (int i = 0; i < dataLogicMeter.N; i++)
                w.String(EnumAttrType.Label + i, dataLogicMeter.Channel_Identifier[i]);
        }

        private static void PackAttrNoise(CDataBase coreData, CAttrWriter w, bool isPrivate)
        {
            DataNoise dataNoise = (DataNoise)coreData;
            if (!isPrivate)
            {
                w.Bool(EnumAttrType.Mute, dataNoise.Mute, dataNoise.Mask_Mute[0]);
                w.Float(EnumAttrType.Level_dBu, (float)dataNoise.Level_dBu, dataNoise.Mask_Level_dBu[0]);
            }
            else
            {
                w.String(EnumAttrType.Output_Identifier, dataNoise.Output_Identifier);
            }
        }

        private static int Len(Array a) { return a.Length; }
        private static int Len(Bools a) { return a.ToArray().Length; }
        private static int Len(Decimals a) { return a.ToArray().Length; }
        private static int Len(Ints a) { return a.ToArray().Length; }
        private static int Len(Sbytes a) { return a.ToArray().Length; }
        private static int Len(Strings a) { return a.ToArray().Length; }

        /// <summary>One bit per entry, entry 0 in bit 0, as the state attributes hold them.</summary>
        private static int Flags(int n, Func<int, bool> bit)
        {
            int flags = 0;
            for (int j = 0; j < n && j < 32; j++)
                if (bit(j)) flags |= 1 << j;
            return flags;
        }

        private partial class CAttrWriter
        {
            /// <summary>A string after a 4-byte header, as the command attributes hold it.</summary>
            public void HeaderString(EnumAttrType attr, string v, bool mask = true)
            {
                byte[] b = Encoding.UTF8.GetBytes(v ?? "");
                if (Begin(attr, 4 + b.Length, mask)) { m_Writer.Write(0); m_Writer.Write(b); }
            }
        }
        #endregion
    }
}
