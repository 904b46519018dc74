/*
 * Chooses which data object backs a module and which property-grid entries describe it, both
 * decided by ModuleProto.ModuleType. CreateCoreData builds CoreData from the prototype's counts
 * (nIn, nOut, nTop, nBottom, nPara). CreateProperties clears the list, adds Appearance, then hands
 * off to a per-type builder that casts CoreData to the class CreateCoreData made for that same
 * type. The two if-chains must therefore stay in step, and CreateCoreData must run first. A
 * builder reading a CoreData of another class throws InvalidCastException, and one reading a null
 * CoreData throws NullReferenceException.
 */
using System;
using Node;
using System.ComponentModel;
using RENRITIA.DrawLib;

namespace IXRATOR
{
    public partial class CModule : ICustomTypeDescriptor, IReadWriteDSP
    {
        /// <summary>
        /// Builds CoreData by checking ModuleProto.ModuleType against one type, or a group of
        /// types, at a time. The first match wins and later branches are skipped. A type with no
        /// branch here, such as Diagnostic_Transfer_Function, leaves CoreData as it was, so
        /// CreateProperties must not cast it for such types. Several classes are shared across
        /// types and get their variant from boolean or count arguments, so adding a type means
        /// choosing both the class and the argument pattern.
        /// </summary>
        private void CreateCoreData()
        {

            if (ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel)
                CoreData = new DataDmInput(this);
            else if (ModuleProto.ModuleType == EnumModuleType.DM_AEC)
                CoreData = new DataDmAec(this);
            else if (ModuleProto.ModuleType == EnumModuleType.DM_Output_6_Channel)
                CoreData = new DataDmOutput(this);
            else if (ModuleProto.ModuleType == EnumModuleType.DM_AEC_Ref_8_Channel)
            {
                // This reference type gets the plain base class with both copy flags turned off.
                // CreatePropertiesDmAecRef only adds the common entries, so it never casts this
                // object to a typed class.
                CoreData = new CDataBase(this);
                CoreData.Copyable = false;
                CoreData.CopyDSPable = false;
            }
            else if (ModuleProto.ModuleType == EnumModuleType.USB_Input)
                CoreData = new DataUSBInput(this);
            else if (ModuleProto.ModuleType == EnumModuleType.USB_Output)
                CoreData = new DataUSBOutput(this);
            else if (ModuleProto.ModuleType == EnumModuleType.UltraNet_In || ModuleProto.ModuleType == EnumModuleType.UltraNet_Out || ModuleProto.ModuleType == EnumModuleType.Dante_In || ModuleProto.ModuleType == EnumModuleType.Dante_Out)
            {
                // The four network in/out types share the plain base class with both copy flags
                // off. In CreateProperties they fall to the last branch, which adds only the
                // common entries.
                CoreData = new CDataBase(this);
                CoreData.Copyable = false;
                CoreData.CopyDSPable = false;
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Module_Text)
            {
                // Text modules keep Copyable at whatever CDataBase sets but turn CopyDSPable off.
                // CreateProperties returns for them right after Appearance, so they get no typed
                // builder.
                CoreData = new CDataBase(this);
                CoreData.CopyDSPable = false;

            }
            else if (ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_In)
                CoreData = new DataPassThrough(this, false, true);
            else if (ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_Out)
                CoreData = new DataPassThrough(this, false, false);
            else if (ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_In)
                CoreData = new DataPassThrough(this, true, true);
            else if (ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_Out)
                CoreData = new DataPassThrough(this, true, false);
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto)
                CoreData = new DataAuto(this, ModuleProto.nIn, ModuleProto.nOut, ModuleProto.nBottom);
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
                CoreData = new DataAutoGainSharing(this, ModuleProto.nIn, ModuleProto.nOut);
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Standard)
                CoreData = new DataStandard(this, ModuleProto.nIn, ModuleProto.nOut);
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix || ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay)
                CoreData = new DataMatrix(this, ModuleProto.nIn, ModuleProto.nOut);
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner)
                CoreData = new DataRoomCombiner(this);

            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric)
                CoreData = new DataEq(this, ModuleProto.nPara);
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3 || ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3 || ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1)
                CoreData = new DataOctave(this, ModuleProto.ModuleType);
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
                CoreData = new DataFeedback(this, ModuleProto.nPara);
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_24)
                CoreData = new DataHighLowPass(this, false, false);
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_48)
                CoreData = new DataHighLowPass(this, false, true);
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_24)
                CoreData = new DataHighLowPass(this, true, false);
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_48)
                CoreData = new DataHighLowPass(this, true, true);
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf)
                CoreData = new DataShelf(this, true);
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf)
                CoreData = new DataShelf(this, false);
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_Band_All_Pass)
                CoreData = new DataAllPass(this, ModuleProto.nPara);
            else if (ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24)
                CoreData = new DataCrossover(this, 2, false);
            else if (ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48)
                CoreData = new DataCrossover(this, 2, true);
            else if (ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24)
                CoreData = new DataCrossover(this, 3, false);
            else if (ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48)
                CoreData = new DataCrossover(this, 3, true);
            else if (ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24)
                CoreData = new DataCrossover(this, 4, false);
            else if (ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48)
                CoreData = new DataCrossover(this, 4, true);
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Leveler)
                CoreData = new DataLeveler(this);
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_CompLimiter)
                CoreData = new DataComplimiter(this);
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Ducker)
                CoreData = new DataDucker(this);
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Noise_Gate)
                CoreData = new DataNoiseGate(this);
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC)
                CoreData = new DataAnc(this);
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC)
                CoreData = new DataAgc(this);
            else if (ModuleProto.ModuleType == EnumModuleType.Module_Router)
                CoreData = new DataRouter(this, ModuleProto.nIn, ModuleProto.nOut);
            else if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection)
                CoreData = new DataSource(this, ModuleProto.nIn, ModuleProto.nTop);
            else if (ModuleProto.ModuleType == EnumModuleType.Module_Delay)
                CoreData = new DataDelay(this, ModuleProto.nIn);

            else if (ModuleProto.ModuleType == EnumModuleType.Control_Level)
                CoreData = new DataLevel(this, false, ModuleProto.nIn, false, false);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged)
                CoreData = new DataLevel(this, false, ModuleProto.nIn, true, false);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec)
                CoreData = new DataLevel(this, true, ModuleProto.nIn, false, false);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged)
                CoreData = new DataLevel(this, true, ModuleProto.nIn, true, false);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp)
                CoreData = new DataLevel(this, true, ModuleProto.nIn, false, true);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged)
                CoreData = new DataLevel(this, true, ModuleProto.nIn, true, true);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Invert)
                CoreData = new DataInvert(this, ModuleProto.nIn, ModuleProto.nPara & 0xFFFE);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Invert_ganged)
                CoreData = new DataInvert(this, ModuleProto.nIn, ModuleProto.nPara | 1);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Mute)
                CoreData = new DataMute(this, ModuleProto.nIn, ModuleProto.nPara & 0xFFFE);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged)
                CoreData = new DataMute(this, ModuleProto.nIn, ModuleProto.nPara | 1);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button)
                CoreData = new DataPresetBtn(this, ModuleProto.nTop);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOT || ModuleProto.ModuleType == EnumModuleType.Control_Logic_AND || ModuleProto.ModuleType == EnumModuleType.Control_Logic_NAND || ModuleProto.ModuleType == EnumModuleType.Control_Logic_OR || ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOR || ModuleProto.ModuleType == EnumModuleType.Control_Logic_XOR || ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop)
                CoreData = new DataLogicGate(this, ModuleProto.ModuleType, ModuleProto.nTop);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_State)
                CoreData = new DataLogicGate(this, ModuleProto.ModuleType, ModuleProto.nBottom);
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_Delay)
                CoreData = new DataLogicDelay(this, ModuleProto.nTop);
            else if (ModuleProto.ModuleType == EnumModuleType.GPIO_Volume)
                CoreData = new DataGpioVolume(this);
            else if (ModuleProto.ModuleType == EnumModuleType.GPIO_Select)
                CoreData = new DataGpioSelect(this);
            else if (ModuleProto.ModuleType == EnumModuleType.GPIO_Logic_Output)
                CoreData = new DataGpioLogicOutput(this, ModuleProto.nTop);

            else if (ModuleProto.ModuleType == EnumModuleType.CP8000)
                CoreData = new DataCP8000(this);
            else if (ModuleProto.ModuleType == EnumModuleType.CPE8000)
                CoreData = new DataCPE8000(this);
            else if (ModuleProto.ModuleType == EnumModuleType.CommandString)
                CoreData = new DataCommand(this, ModuleProto.nTop);

            else if (ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present)
                CoreData = new DataSignal(this, ModuleProto.nIn);
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_Peak)
                CoreData = new DataPeak(this, ModuleProto.nIn);
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_RMS)
                CoreData = new DataRMS(this, ModuleProto.nIn);
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_Logic)
                CoreData = new DataLogicMeter(this, ModuleProto.nTop);

            else if (ModuleProto.ModuleType == EnumModuleType.Generator_Tone)
                CoreData = new DataTone(this);
            else if (ModuleProto.ModuleType == EnumModuleType.Generator_Pink || ModuleProto.ModuleType == EnumModuleType.Generator_White)
                CoreData = new DataNoise(this);
        }

        /// <summary>
        /// Rebuilds the module's property list for display. Every type gets Appearance. Text and
        /// Diagnostic_Transfer_Function stop there, and any type missing from the chain also ends
        /// up with only Appearance. Most typed builders read the current ChannelIndex, GateIndex or
        /// Index_By from CoreData, so the list reflects whatever selection those fields hold when
        /// this runs.
        /// </summary>
        public void CreateProperties()
        {
            // Clearing first makes each call rebuild the list from scratch instead of appending to
            // entries from an earlier call.
            ClearProperties();

            // Added before the type dispatch, so even the early-return types keep this one entry.
            AddProperty("Appearance", Node.Appearance, "Module Attributes", "");

            // Each branch below calls a builder that casts CoreData to the class chosen for the
            // same type in CreateCoreData. A type routed to a different builder here than in that
            // method fails at the cast.
            if (ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel)
                CreatePropertiesDmInput();
            else if (ModuleProto.ModuleType == EnumModuleType.DM_AEC_Ref_8_Channel)
                CreatePropertiesDmAecRef();
            else if (ModuleProto.ModuleType == EnumModuleType.DM_AEC)
                CreatePropertiesDmAec();
            else if (ModuleProto.ModuleType == EnumModuleType.DM_Output_6_Channel)
                CreatePropertiesDmOutput();
            else if (ModuleProto.ModuleType == EnumModuleType.USB_Input)
                CreatePropertiesUSBInput();
            else if (ModuleProto.ModuleType == EnumModuleType.USB_Output)
                CreatePropertiesUSBOutput();
            else if (ModuleProto.ModuleType == EnumModuleType.Module_Text)
                return;
            else if (ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_In || ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_Out || ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_In || ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_Out)
                CreatePropertiesPassThrough();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto)
                CreatePropertiesAuto();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
                CreatePropertiesAutoGainSharing();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Standard)
                CreatePropertiesStandard();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix)
                CreatePropertiesMatrix();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay)
                CreatePropertiesMatrixDelay();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner)
                CreatePropertiesRoomCombiner();
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric)
                CreatePropertiesEq();
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3 || ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3 || ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1)
                CreatePropertiesOctave();
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
                CreatePropertiesFeedback();
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_24 || ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_48 || ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_24 || ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_48)
                CreatePropertiesHighLowPass();
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf || ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf)
                CreatePropertiesShelf();
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_Band_All_Pass)
                CreatePropertiesAllPass();
            else if (ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24 || ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48 || ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24 || ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48 || ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24 || ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48)
                CreatePropertiesCrossover();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Leveler)
                CreatePropertiesLeveler();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_CompLimiter)
                CreatePropertiesComplimiter();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Ducker)
                CreatePropertiesDucker();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Noise_Gate)
                CreatePropertiesNoiseGate();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC)
                CreatePropertiesAnc();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC)
                CreatePropertiesAgc();
            else if (ModuleProto.ModuleType == EnumModuleType.Module_Router)
                CreatePropertiesRouter();
            else if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection)
                CreatePropertiesSource();
            else if (ModuleProto.ModuleType == EnumModuleType.Module_Delay)
                CreatePropertiesDelay();

            else if (ModuleProto.ModuleType == EnumModuleType.Control_Level || ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged || ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec || ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged || ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp || ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged)
                CreatePropertiesLevel();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Invert || ModuleProto.ModuleType == EnumModuleType.Control_Invert_ganged)
                CreatePropertiesInvert();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Mute || ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged)
                CreatePropertiesMute();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button)
                CreatePropertiesPreset();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOT || ModuleProto.ModuleType == EnumModuleType.Control_Logic_AND || ModuleProto.ModuleType == EnumModuleType.Control_Logic_NAND || ModuleProto.ModuleType == EnumModuleType.Control_Logic_OR || ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOR || ModuleProto.ModuleType == EnumModuleType.Control_Logic_XOR || ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop || ModuleProto.ModuleType == EnumModuleType.Control_Logic_State)
                CreatePropertiesLogicGate();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_Delay)
                CreatePropertiesLogicDelay();
            else if (ModuleProto.ModuleType == EnumModuleType.GPIO_Volume)
                CreatePropertiesGpioVolume();
            else if (ModuleProto.ModuleType == EnumModuleType.GPIO_Select)
                CreatePropertiesGpioSelect();
            else if (ModuleProto.ModuleType == EnumModuleType.GPIO_Logic_Output)
                CreatePropertiesGpioLogicOutput();

            else if (ModuleProto.ModuleType == EnumModuleType.CP8000)
                CreatePropertiesCP8000();
            else if (ModuleProto.ModuleType == EnumModuleType.CPE8000)
                CreatePropertiesCPE8000();
            else if (ModuleProto.ModuleType == EnumModuleType.CommandString)
                CreatePropertiesCommandString();

            else if (ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present)
                CreatePropertiesSignal();
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_Peak)
                CreatePropertiesPeak();
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_RMS)
                CreatePropertiesRMS();
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_Logic)
                CreatePropertiesLogicMeter();

            else if (ModuleProto.ModuleType == EnumModuleType.Generator_Tone)
                CreatePropertiesTone();
            else if (ModuleProto.ModuleType == EnumModuleType.Generator_Pink || ModuleProto.ModuleType == EnumModuleType.Generator_White)
                CreatePropertiesNoise();
            else if (ModuleProto.ModuleType == EnumModuleType.Diagnostic_Transfer_Function)
                return;
            else if (ModuleProto.ModuleType == EnumModuleType.UltraNet_In || ModuleProto.ModuleType == EnumModuleType.UltraNet_Out || ModuleProto.ModuleType == EnumModuleType.Dante_In || ModuleProto.ModuleType == EnumModuleType.Dante_Out)
                CreatePropertiesCommon();
        }

        /// <summary>
        /// Adds the instance ID and tag. Most builders call this before any typed entries, so those
        /// two appear right after Appearance. The pass-through builder adds only the ID.
        /// </summary>
        private void CreatePropertiesCommon()
        {
            AddProperty("InstanceID", ID);
            AddProperty("InstanceTag", InstanceTag);
        }

        /// <summary>
        /// Lists channel 0 only, since ch is fixed at 0. Setting d.ChannelIndex to 0 first keeps
        /// the data object's selected channel in step with the values shown.
        /// </summary>
        private void CreatePropertiesDmInput()
        {
            int ch = 0;

            CreatePropertiesCommon();
            DataDmInput d = (DataDmInput)(CoreData);

            d.ChannelIndex = ch;
            AddProperty("Channel", d.Channel[ch]);
            // Gain and Full Scale are turned into strings before being added, while the level
            // values are passed as they are.
            AddProperty("Input Gain(dB)", d.Input_Gain_dB[ch].ToString());
            // Booleans are shown as text. Here true shows "ON". On the next line a true Input
            // entry shows "Muted", so that array holds the mute state.
            AddProperty("Phantom Power", (d.Phantom_Power[ch] == true) ? "ON" : "OFF");
            AddProperty("Input", (d.Input[ch] == true) ? "Muted" : "Unmuted");
            AddProperty("Input Level(dB)", d.Input_Level_dB[ch]);
            AddProperty("Inverted", (d.Inverted[ch] == true) ? "YES" : "NO");
            AddProperty("Channel Identifier", d.Channel_Identifier[ch]);
        }

        /// <summary>
        /// Same layout as the input builder, fixed to channel 0, with Output as the mute flag and a
        /// Full Scale entry in place of gain and phantom power.
        /// </summary>
        private void CreatePropertiesDmOutput()
        {
            int ch = 0;

            CreatePropertiesCommon();
            DataDmOutput d = (DataDmOutput)CoreData;

            d.ChannelIndex = ch;
            AddProperty("Channel", d.Channel[ch]);
            AddProperty("Output", (d.Output[ch] == true) ? "Muted" : "Unmuted");
            AddProperty("Output Level(dB)", d.Output_Level_dB[ch]);
            AddProperty("Inverted", (d.Inverted[ch] == true) ? "YES" : "NO");
            AddProperty("Full Scale(dBu)", d.Full_Scale_dBu[ch].ToString());
            AddProperty("Channel Identifier", d.Channel_Identifier[ch]);
        }

        /// <summary>
        /// Channel 0 only. AEC state comes from IsAecEnabled, noise reduction from NRValueToText,
        /// and non-linear processing from a repository enum lookup that maps the stored value to
        /// its item text.
        /// </summary>
        private void CreatePropertiesDmAec()
        {
            int ch = 0;

            CreatePropertiesCommon();
            DataDmAec d = (DataDmAec)CoreData;

            d.ChannelIndex = ch;
            AddProperty("Channel", d.Channel[ch]);
            AddProperty("AEC Enabled", (d.IsAecEnabled(ch) == true) ? "YES" : "NO");
            AddProperty("Noise Reduction", d.NRValueToText(ch));
            AddProperty("Non-linear Processing", CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, d.Nonlinear_Processing[ch]));
            AddProperty("Channel Identifier", d.Channel_Identifier[ch]);
        }

        /// <summary>
        /// CoreData for this type is a plain CDataBase with no typed fields, so only the common
        /// entries are added and no cast is made.
        /// </summary>
        private void CreatePropertiesDmAecRef()
        {
            CreatePropertiesCommon();
        }

        /// <summary>
        /// Channel 0 only, with the same mute, level, invert and identifier entries as the DM input
        /// minus gain and phantom power.
        /// </summary>
        private void CreatePropertiesUSBInput()
        {
            int ch = 0;

            CreatePropertiesCommon();
            DataUSBInput d = (DataUSBInput)CoreData;

            d.ChannelIndex = ch;
            AddProperty("Channel", d.Channel[ch]);
            AddProperty("Input", (d.Input[ch] == true) ? "Muted" : "Unmuted");
            AddProperty("Input Level(dB)", d.Input_Level_dB[ch]);
            AddProperty("Inverted", (d.Inverted[ch] == true) ? "YES" : "NO");
            AddProperty("Channel Identifier", d.Channel_Identifier[ch]);
        }

        /// <summary>
        /// Channel 0 only, mirroring the USB input builder with Output as the mute flag.
        /// </summary>
        private void CreatePropertiesUSBOutput()
        {
            int ch = 0;

            CreatePropertiesCommon();
            DataUSBOutput d = (DataUSBOutput)CoreData;

            d.ChannelIndex = ch;
            AddProperty("Channel", d.Channel[ch]);
            AddProperty("Output", (d.Output[ch] == true) ? "Muted" : "Unmuted");
            AddProperty("Output Level(dB)", d.Output_Level_dB[ch]);
            AddProperty("Inverted", (d.Inverted[ch] == true) ? "YES" : "NO");
            AddProperty("Channel Identifier", d.Channel_Identifier[ch]);
        }

        /// <summary>
        /// Adds the ID but not the instance tag, then one identifier per channel. Labels are
        /// 1-based and indexes 0-based, so N = 4 gives "Channel 1 Identifier" through "Channel 4
        /// Identifier". N = 0 adds none.
        /// </summary>
        public void CreatePropertiesPassThrough()
        {
            AddProperty("InstanceID", ID);

            DataPassThrough d = (DataPassThrough)(CoreData);
            for (int i = 0; i < d.N; i++) AddProperty("Channel " + (i + 1) + " Identifier", d.Channel_Identifier[i]);
        }

        /// <summary>
        /// Adds the mixer-wide settings and per-input entries first. It then picks one of three
        /// views from the Index_By string: "Bus" lists every channel's bus settings, "Channel"
        /// lists one channel's, and any other value lists one gate's.
        /// </summary>
        public void CreatePropertiesAuto()
        {
            CreatePropertiesCommon();
            DataAuto d = (DataAuto)(CoreData);

            AddProperty("Mic Logic", d.Mic_Logic);
            AddProperty("Logic Outs Follow", (d.Logic_Outs_Follow == true) ? "YES" : "NO");
            AddProperty("OML Enabled", (d.OML_Enabled == true) ? "YES" : "NO");
            AddProperty("OML Max Open Mics", d.OML_Max_Open_Mics);
            // One identifier per logic output, counted by LogicOutCount rather than N or M.
            for (int i = 0; i < d.LogicOutCount; i++) AddProperty("Ctrl Out " + (i + 1) + " Identifier", d.Ctrl_Out_Identifier[i]);
            AddProperty("Mix Output", (d.Mix_Output == true) ? "Muted" : "Unmuted");
            AddProperty("Mix Level(dB)", d.Mix_Level);
            AddProperty("Mix Identifier", d.Mix_Identifier);
            // This loop runs M - 1 times, so M = 3 adds Output 1 and Output 2 identifiers. M = 0
            // or 1 adds none. The mix identifier is added separately just above.
            for (int i = 0; i < d.M - 1; i++) AddProperty("Output " + (i + 1) + " Identifier", d.Output_Identifier[i]);
            for (int i = 0; i < d.N; i++) AddProperty("Input " + (i + 1), (d.Input[i] == true) ? "Muted" : "Unmuted");
            for (int i = 0; i < d.N; i++) AddProperty("Input " + (i + 1) + " Level(dB)", d.Input_Level_dB[i]);
            for (int i = 0; i < d.N; i++) AddProperty("Input " + (i + 1) + " Identifier", d.Input_Identifier[i]);
            // Index_By is compared as an exact, case-sensitive string, so a value spelled any
            // other way falls through to the gate view.
            AddProperty("Index By", d.Index_By);
            if (d.Index_By == "Bus")
            {
                // The bus label is fixed text. Every row below reads each channel's single
                // per-channel array, so only one bus is listed.
                AddProperty("Bus", "Bus 1");
                // Six loops over N each add one entry per channel, so N = 4 adds 24 rows in this
                // view.
                for (int i = 0; i < d.N; i++) AddProperty("Channel " + (i + 1) + " Level State", (d.Level_State[i] == true) ? "ON" : "OFF");
                for (int i = 0; i < d.N; i++) AddProperty("Channel " + (i + 1) + " Direct Output", d.Direct_Output[i]);
                for (int i = 0; i < d.N; i++) AddProperty("Channel " + (i + 1) + " Manual", (d.Manual[i] == true) ? "ON" : "OFF");
                for (int i = 0; i < d.N; i++) AddProperty("Channel " + (i + 1) + " NOM Gain Enable", (d.NOM_Gain_Enable[i] == true) ? "ON" : "OFF");
                for (int i = 0; i < d.N; i++) AddProperty("Channel " + (i + 1) + " Off Attenuation (dB)", d.Off_Attenuation_dB[i]);
                for (int i = 0; i < d.N; i++) AddProperty("Channel " + (i + 1) + " Gate Hold Time(ms)", d.Gate_Hold_Time[i]);
            }
            else if (d.Index_By == "Channel")
            {
                // Reads only the channel at ChannelIndex and labels it 1-based, so ChannelIndex 2
                // shows "Channel 3". An index outside 0..N-1 makes the array reads throw.
                AddProperty("Channel", "Channel " + (d.ChannelIndex + 1));
                AddProperty("Bus 1 Level State", (d.Level_State[d.ChannelIndex] == true) ? "ON" : "OFF");
                AddProperty("Bus 1 Direct Output", d.Direct_Output[d.ChannelIndex]);
                AddProperty("Bus 1 Manual", (d.Manual[d.ChannelIndex] == true) ? "ON" : "OFF");
                AddProperty("Bus 1 NOM Gain Enable", (d.NOM_Gain_Enable[d.ChannelIndex] == true) ? "ON" : "OFF");
                AddProperty("Bus 1 Off Attenuation (dB)", d.Off_Attenuation_dB[d.ChannelIndex]);
                AddProperty("Bus 1 Gate Hold Time(ms)", d.Gate_Hold_Time[d.ChannelIndex]);
            }
            else
            {
                // Shows the gate at GateIndex, labelled 1-based. Inverted is shown as ON/OFF here,
                // not YES/NO as elsewhere in this builder.
                AddProperty("Gate", "Gate " + (d.GateIndex + 1));
                AddProperty("Logic", d.Logic_Output[d.GateIndex]);
                AddProperty("Inverted", (d.Inverted[d.GateIndex] == true) ? "ON" : "OFF");
            }
        }

        /// <summary>
        /// Adds the common entries and mix settings, then splits on Index_By. Unlike the auto mixer
        /// it has no fallback view, so any value other than "Bus" or "Channel" adds nothing after
        /// "Index By".
        /// </summary>
        public void CreatePropertiesAutoGainSharing()
        {
            CreatePropertiesCommon();
            DataAutoGainSharing d = (DataAutoGainSharing)(CoreData);

            AddProperty("Gain Resp Time(ms)", d.Gain_Resp_Time);
            AddProperty("Mic Isolation", d.Mic_Isolation);
            AddProperty("Mix Muted", (d.Mix_Muted == true) ? "Muted" : "Unmuted");
            AddProperty("Mix Level(dB)", d.Mix_Level);
            AddProperty("Mix Level Max(dB)", d.Mix_LevelMax);
            AddProperty("Mix Level Min(dB)", d.Mix_LevelMin);
            AddProperty("Mix Identifier", d.Mix_Identifier);
            AddProperty("Index By", d.Index_By);
            // "Bus" lists every input's mute state, identifier and state as three separate runs of
            // N entries.
            if (d.Index_By == "Bus")
            {
                AddProperty("Bus", "Bus 1");
                for (int i = 0; i < d.N; i++) AddProperty("Input " + (i + 1) + " Muted", (d.InputMuted[i] == true) ? "Muted" : "Unmuted");
                for (int i = 0; i < d.N; i++) AddProperty("Input " + (i + 1) + " Identifier", d.Input_Identifier[i]);
                for (int i = 0; i < d.N; i++) AddProperty("State " + (i + 1), (d.State[i] == true) ? "ON" : "OFF");

                // Direct-output entries appear only when EnableDirectOutputs is true. Each channel
                // adds five rows in a group, so N = 4 adds 20.
                if (d.EnableDirectOutputs)
                {
                    for (int i = 0; i < d.N; i++)
                    {
                        AddProperty("Direct Output " + (i + 1) + " Muted", (d.DirectOutput_Muted[i] == true) ? "Muted" : "Unmuted");
                        AddProperty("Direct Output " + (i + 1) + " Level(dB)", d.DirectOutput_Level[i]);
                        AddProperty("Direct Output " + (i + 1) + " Level Max(dB)", d.DirectOutput_LevelMax[i]);
                        AddProperty("Direct Output " + (i + 1) + " Level Min(dB)", d.DirectOutput_LevelMin[i]);
                        AddProperty("Direct Output " + (i + 1) + " Identifier", d.DirectOutput_Identifier[i]);
                    }
                }
            }
            else if (d.Index_By == "Channel")
            {
                // Reads only the input at ChannelIndex, shown 1-based. An index outside 0..N-1
                // makes the array reads throw.
                AddProperty("Channel", "Channel " + (d.ChannelIndex + 1));
                AddProperty("Input Muted", (d.InputMuted[d.ChannelIndex] == true) ? "Muted" : "Unmuted");
                AddProperty("Input Identifier", d.Input_Identifier[d.ChannelIndex]);
                AddProperty("State", (d.State[d.ChannelIndex] == true) ? "ON" : "OFF");

                // Adds the same five direct-output values as the bus view, but only for the
                // selected channel and without a channel number in their labels.
                if (d.EnableDirectOutputs)
                {
                    AddProperty("Direct Output Muted", (d.DirectOutput_Muted[d.ChannelIndex] == true) ? "Muted" : "Unmuted");
                    AddProperty("Direct Output Level(dB)", d.DirectOutput_Level[d.ChannelIndex]);
                    AddProperty("Direct Output Level Max(dB)", d.DirectOutput_LevelMax[d.ChannelIndex]);
                    AddProperty("Direct Output Level Min(dB)", d.DirectOutput_LevelMin[d.ChannelIndex]);
                    AddProperty("Direct Output Identifier", d.DirectOutput_Identifier[d.ChannelIndex]);
                }
            }
        }
    }
}
