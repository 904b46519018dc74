/*
 * Builds a module's data object and its list of display properties, both chosen by the module type
 * in ModuleProto. CreateCoreData maps each type to a data class and passes it counts (nIn, nOut,
 * nTop, nBottom, nPara) and flags taken from the prototype. CreateProperties then clears the list,
 * adds Appearance, and either hands the rest to the core data when it reports IsExtendDatabase or
 * dispatches to a per-type builder. Each builder casts CoreData to the class CreateCoreData makes
 * for that type, so the two type mappings must stay in step, or the cast throws
 * InvalidCastException. Some builders also set or read the data's ChannelIndex or GateIndex, which
 * picks the channel or gate whose values are listed.
 */
using System;
using System.ComponentModel;
using log4net;

namespace RENRITIA.JALLAZO
{
    public partial class CModule : ICustomTypeDescriptor, Node.IReadWriteDSP
    {
        /// <summary>
        /// Returns a new data object for the current module type, built by a chain of type tests
        /// where the first match wins. Several data classes get extra constructor arguments from
        /// ModuleProto, so the same class can serve several types (for example DataLevel covers
        /// six). The object is not stored here; CreateProperties reads whatever has been placed in
        /// CoreData.
        /// </summary>
        protected virtual CDataBase CreateCoreData()
        {
            if (ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel) return new DataDmInput(this);
            if (ModuleProto.ModuleType == EnumModuleType.DM_AEC) return new DataDmAec(this);
            if (ModuleProto.ModuleType == EnumModuleType.DM_Output_6_Channel) return new DataDmOutput(this);
            if (ModuleProto.ModuleType == EnumModuleType.DM_AEC_Ref_8_Channel) return new DataDmAecRef(this);
            if (ModuleProto.ModuleType == EnumModuleType.USB_Input) return new DataUSBInput(this);
            if (ModuleProto.ModuleType == EnumModuleType.USB_Output) return new DataUSBOutput(this);
            // UltraNet_In and UltraNet_Out get only the base data class, with both Copyable and
            // CopyDSPable turned off.
            if (ModuleProto.ModuleType == EnumModuleType.UltraNet_In ||
                ModuleProto.ModuleType == EnumModuleType.UltraNet_Out)
                return new CDataBase(this) { Copyable = false, CopyDSPable = false };
            // Module_Text also uses the base class, but only CopyDSPable is turned off, so
            // Copyable keeps the base class default.
            if (ModuleProto.ModuleType == EnumModuleType.Module_Text)
                return new CDataBase(this) { CopyDSPable = false };
            // The two booleans separate the four pass-through types: across these calls the first
            // is true only for the Logic types and the second only for the In types, so
            // PassThrough_Logic_Out becomes (true, false).
            if (ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_In) return new DataPassThrough(this, false, true);
            if (ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_Out) return new DataPassThrough(this, false, false);
            if (ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_In) return new DataPassThrough(this, true, true);
            if (ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_Out) return new DataPassThrough(this, true, false);
            // Mixer and router data are sized from the prototype's counts. Mixer_Auto is the only
            // mixer here that also receives nBottom.
            if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto) return new DataAuto(this, ModuleProto.nIn, ModuleProto.nOut, ModuleProto.nBottom);
            if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing) return new DataAutoGainSharing(this, ModuleProto.nIn, ModuleProto.nOut);
            if (ModuleProto.ModuleType == EnumModuleType.Mixer_Standard) return new DataStandard(this, ModuleProto.nIn, ModuleProto.nOut);
            // Each plain matrix and its wDelay partner get the same data class with the same
            // arguments, so the delay variant differs only in the property builder
            // CreateProperties picks for it.
            if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix || ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay) return new DataMatrix(this, ModuleProto.nIn, ModuleProto.nOut);
            // The stereo matrices also receive nPara, which the mono matrices do not.
            if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_Stereo || ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay_Stereo) return new DataMatrixStereo(this, ModuleProto.nIn, ModuleProto.nOut, ModuleProto.nPara);
            if (ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner) return new DataRoomCombiner(this);
            if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric) return new DataEq(this, ModuleProto.nPara);
            // The three octave equalizers share one class and pass the module type itself, so the
            // class can tell the band spacing apart.
            if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3 || ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3 || ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1) return new DataOctave(this, ModuleProto.ModuleType);
            if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor) return new DataFeedback(this, ModuleProto.nPara);
            // For these four filters the first flag is true for the HighPass types and the second
            // is true for the 48 types; for example Filter_HighPass_24 becomes (true, false).
            if (ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_24) return new DataHighLowPass(this, false, false);
            if (ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_48) return new DataHighLowPass(this, false, true);
            if (ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_24) return new DataHighLowPass(this, true, false);
            if (ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_48) return new DataHighLowPass(this, true, true);
            // The shelf flag is true for the high shelf and false for the low shelf.
            if (ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf) return new DataShelf(this, true);
            if (ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf) return new DataShelf(this, false);
            if (ModuleProto.ModuleType == EnumModuleType.Filter_Band_All_Pass) return new DataAllPass(this, ModuleProto.nPara);
            // The crossover receives its way count (2, 3 or 4) and a flag that is true for the 48
            // types, so Crossover_3_Way_48 becomes (3, true).
            if (ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24) return new DataCrossover(this, 2, false);
            if (ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48) return new DataCrossover(this, 2, true);
            if (ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24) return new DataCrossover(this, 3, false);
            if (ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48) return new DataCrossover(this, 3, true);
            if (ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24) return new DataCrossover(this, 4, false);
            if (ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48) return new DataCrossover(this, 4, true);
            if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Leveler) return new DataLeveler(this);
            if (ModuleProto.ModuleType == EnumModuleType.Dynamic_CompLimiter) return new DataComplimiter(this);
            if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Ducker) return new DataDucker(this);
            if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Noise_Gate) return new DataNoiseGate(this);
            if (ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC) return new DataAnc(this);
            if (ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC) return new DataAgc(this);
            if (ModuleProto.ModuleType == EnumModuleType.Module_Router) return new DataRouter(this, ModuleProto.nIn, ModuleProto.nOut, ModuleProto.nPara);
            // Both source-selection types use DataSourceStereo; the last argument is 0 for the
            // plain type and 1 for the Stereo type.
            if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection) return new DataSourceStereo(this, ModuleProto.nIn, ModuleProto.nTop, 0);
            if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection_Stereo) return new DataSourceStereo(this, ModuleProto.nIn, ModuleProto.nTop, 1);
            if (ModuleProto.ModuleType == EnumModuleType.Module_Delay) return new DataDelay(this, ModuleProto.nIn);
            // The six level controls share DataLevel. The second argument is true for the Inc_Dec
            // and Ramp types, the fourth for the ganged types, and the fifth only for the two Ramp
            // types; Control_Level_Ramp_ganged therefore becomes (true, nIn, true, true).
            if (ModuleProto.ModuleType == EnumModuleType.Control_Level) return new DataLevel(this, false, ModuleProto.nIn, false, false);
            if (ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged) return new DataLevel(this, false, ModuleProto.nIn, true, false);
            if (ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec) return new DataLevel(this, true, ModuleProto.nIn, false, false);
            if (ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged) return new DataLevel(this, true, ModuleProto.nIn, true, false);
            if (ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp) return new DataLevel(this, true, ModuleProto.nIn, false, true);
            if (ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged) return new DataLevel(this, true, ModuleProto.nIn, true, true);
            // Invert and mute (here and below) carry the ganged state in bit 0 of the parameter:
            // the plain type clears it with & 0xFFFE and the ganged type sets it with | 0x01. With
            // nPara 5 the plain type passes 4 and the ganged type passes 5.
            if (ModuleProto.ModuleType == EnumModuleType.Control_Invert) return new DataInvert(this, ModuleProto.nIn, ModuleProto.nPara & 0xFFFE);
            if (ModuleProto.ModuleType == EnumModuleType.Control_Invert_ganged) return new DataInvert(this, ModuleProto.nIn, ModuleProto.nPara | 0x01);
            if (ModuleProto.ModuleType == EnumModuleType.Control_Mute) return new DataMute(this, ModuleProto.nIn, ModuleProto.nPara & 0xFFFE);
            if (ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged) return new DataMute(this, ModuleProto.nIn, ModuleProto.nPara | 0x01);
            if (ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button) return new DataPresetBtn(this, ModuleProto.nTop);
            // The six gates and the flip-flop share DataLogicGate, which receives the module type
            // to tell them apart, sized by nTop.
            if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOT ||
                ModuleProto.ModuleType == EnumModuleType.Control_Logic_AND ||
                ModuleProto.ModuleType == EnumModuleType.Control_Logic_NAND ||
                ModuleProto.ModuleType == EnumModuleType.Control_Logic_OR ||
                ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOR ||
                ModuleProto.ModuleType == EnumModuleType.Control_Logic_XOR ||
                ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop)
                return new DataLogicGate(this, ModuleProto.ModuleType, ModuleProto.nTop);
            // Control_Logic_State uses the same gate class but is sized by nBottom instead of
            // nTop.
            if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_State) return new DataLogicGate(this, ModuleProto.ModuleType, ModuleProto.nBottom);
            if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_Delay) return new DataLogicDelay(this, ModuleProto.nTop);
            if (ModuleProto.ModuleType == EnumModuleType.GPIO_Volume) return new DataGpioVolume(this);
            if (ModuleProto.ModuleType == EnumModuleType.GPIO_Select) return new DataGpioSelect(this);
            if (ModuleProto.ModuleType == EnumModuleType.GPIO_Logic_Output) return new DataGpioLogicOutput(this, ModuleProto.nTop);
            if (ModuleProto.ModuleType == EnumModuleType.CP8000) return new DataCP8000(this);
            if (ModuleProto.ModuleType == EnumModuleType.CPE8000) return new DataCPE8000(this);
            if (ModuleProto.ModuleType == EnumModuleType.CommandString) return new DataCommand(this, ModuleProto.nTop);
            if (ModuleProto.ModuleType == EnumModuleType.CommandStringExtend) return new DataCommandExtend(this, ModuleProto.nTop);
            if (ModuleProto.ModuleType == EnumModuleType.Calendar) return new DataCalendar(this);
            if (ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present) return new DataSignal(this, ModuleProto.nIn);
            if (ModuleProto.ModuleType == EnumModuleType.Meter_Peak) return new DataPeak(this, ModuleProto.nIn);
            if (ModuleProto.ModuleType == EnumModuleType.Meter_RMS) return new DataRMS(this, ModuleProto.nIn);
            if (ModuleProto.ModuleType == EnumModuleType.Meter_Logic) return new DataLogicMeter(this, ModuleProto.nTop);
            if (ModuleProto.ModuleType == EnumModuleType.Generator_Tone) return new DataTone(this);
            // Pink and white noise both get DataNoise with no argument that separates them.
            if (ModuleProto.ModuleType == EnumModuleType.Generator_Pink ||
                ModuleProto.ModuleType == EnumModuleType.Generator_White)
                return new DataNoise(this);
            if (ModuleProto.ModuleType == EnumModuleType.AudioPlayer) return new DataAudioPlayer(this);
            if (ModuleProto.ModuleType == EnumModuleType.AudioRecorder) return new DataAudioRecorder(this);
            if (ModuleProto.ModuleType == EnumModuleType.Amplifiers_D_Series_Lake) return new DataDSeriesLake(this);
            if (ModuleProto.ModuleType == EnumModuleType.External_IO_KT_4X_WP) return new DataKonneKT_4XWP(this);
            if (ModuleProto.ModuleType == EnumModuleType.External_IO_KT_22X_WP) return new DataKonneKT(this);

            // Any module type without a branch above ends here; the message includes the type
            // value so the unmatched type shows in the exception.
            throw new Exception("Not supported ModuleType " + ModuleProto.ModuleType);
        }
        /// <summary>
        /// Rebuilds the property list from scratch for the current module type. Appearance is
        /// always added first, even for types whose builder adds nothing else.
        /// </summary>
        public void CreateProperties()
        {
            // Clearing first makes each call rebuild the list from scratch.
            ClearProperties();
            AddProperty("Appearance", Node.Appearance, "Module Attributes", GetPropertyDescription("Appearance"));
            // A non-null core data that reports IsExtendDatabase builds its own entries after
            // Appearance, and the type dispatch below is skipped.
            if (CoreData != null && CoreData.IsExtendDatabase)
            {
                CoreData.CreateProperties();
                return;
            }

            // The order of these branches only matters for readability, since each type appears
            // once. Unlike CreateCoreData, the matrix types are split here, so each delay and
            // stereo variant gets its own builder. A type with no branch here, such as Calendar or
            // AudioPlayer, ends up with Appearance alone unless it took the extend-database path.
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
            {
                // Module_Text lists only Appearance.
                return;
            }
            else if (ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_In ||
                     ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_Out ||
                     ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_In ||
                     ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_Out)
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
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_Stereo)
                CreatePropertiesMatrixStereo();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay_Stereo)
                CreatePropertiesMatrixDelayStereo();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner)
                CreatePropertiesRoomCombiner();
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric)
                CreatePropertiesEq();
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3 || ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3 ||
                     ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1)
                CreatePropertiesOctave();
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
                CreatePropertiesFeedback();
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_24 ||
                     ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_48 || ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_24 ||
                     ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_48)
                CreatePropertiesHighLowPass();
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf ||
                     ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf)
                CreatePropertiesShelf();
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_Band_All_Pass)
                CreatePropertiesAllPass();
            else if (ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24 || ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48 ||
                     ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24 || ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48 ||
                     ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24 || ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48)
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
            else if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection_Stereo)
                CreatePropertiesSourceStereo();
            else if (ModuleProto.ModuleType == EnumModuleType.Module_Delay)
                CreatePropertiesDelay();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Level || ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged ||
                     ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec || ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged ||
                     ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp || ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged)
                CreatePropertiesLevel();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Invert ||
                     ModuleProto.ModuleType == EnumModuleType.Control_Invert_ganged)
                CreatePropertiesInvert();
            else if (ModuleProto.ModuleType == EnumModuleType.Generator_Tone)
                CreatePropertiesTone();
            else if (ModuleProto.ModuleType == EnumModuleType.Generator_Pink || ModuleProto.ModuleType == EnumModuleType.Generator_White)
                CreatePropertiesNoise();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Mute ||
                     ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged)
                CreatePropertiesMute();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button)
                CreatePropertiesPreset();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOT ||
                     ModuleProto.ModuleType == EnumModuleType.Control_Logic_AND ||
                     ModuleProto.ModuleType == EnumModuleType.Control_Logic_NAND ||
                     ModuleProto.ModuleType == EnumModuleType.Control_Logic_OR ||
                     ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOR ||
                     ModuleProto.ModuleType == EnumModuleType.Control_Logic_XOR ||
                     ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop ||
                     ModuleProto.ModuleType == EnumModuleType.Control_Logic_State)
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
            else if (ModuleProto.ModuleType == EnumModuleType.Diagnostic_Transfer_Function)
            {
                // Diagnostic_Transfer_Function also lists only Appearance.
                return;
            }
            else if (ModuleProto.ModuleType == EnumModuleType.UltraNet_In ||
                     ModuleProto.ModuleType == EnumModuleType.UltraNet_Out ||
                     ModuleProto.ModuleType == EnumModuleType.Dante_In ||
                     ModuleProto.ModuleType == EnumModuleType.Dante_Out)
                CreatePropertiesCommon();
        }
        /// <summary>
        /// Adds the two identity entries, the module's ID and instance tag. Most of the per-type
        /// builders here call it before their own entries.
        /// </summary>
        internal void CreatePropertiesCommon()
        {
            // InstanceID comes first, followed by InstanceTag.
            AddProperty("InstanceID", ID);
            AddProperty("InstanceTag", InstanceTag);
        }
        /// <summary>
        /// Lists the values of a single input channel.
        /// </summary>
        void CreatePropertiesDmInput()
        {
            // The channel index is fixed at 0, so every rebuild lists the first channel.
            int i = 0;
            CreatePropertiesCommon();
            var d = (DataDmInput)CoreData;
            // The data's ChannelIndex is reset to 0 so that the data's selected channel matches
            // the values listed below.
            d.ChannelIndex = i;
            AddProperty("Channel", d.Channel[i]);
            // The gain is added as a string, while the level on the next lines is passed as its
            // own value.
            AddProperty("Input Gain(dB)", d.Input_Gain_dB[i].ToString());
            // Boolean settings are turned into display text: ON/OFF for phantom power,
            // Muted/Unmuted for the mute state, YES/NO for inversion.
            AddProperty("Phantom Power", d.Phantom_Power[i] ? "ON" : "OFF");
            AddProperty("Input", d.Input[i] ? "Muted" : "Unmuted");
            AddProperty("Input Level(dB)" , d.Input_Level_dB[i]);
            AddProperty("Inverted", d.Inverted[i] ? "YES" : "NO");
            AddProperty("Channel Identifier", d.Channel_Identifier[i]);

        }
        /// <summary>
        /// Lists the values of one output channel, fixed at index 0 in the same way as the input
        /// builder, and resets the data's ChannelIndex to match.
        /// </summary>
        void CreatePropertiesDmOutput()
        {
            int i = 0;
            CreatePropertiesCommon();
            var d = (DataDmOutput)CoreData;
            d.ChannelIndex = i;
            AddProperty("Channel", d.Channel[i]);
            AddProperty("Output", d.Output[i] ? "Muted" : "Unmuted");
            AddProperty("Output Level(dB)", d.Output_Level_dB[i]);
            AddProperty("Inverted", d.Inverted[i] ? "YES" : "NO");
            // Full scale is passed as a string, while the output level above is passed as its own
            // value.
            AddProperty("Full Scale(dBu)", d.Full_Scale_dBu[i].ToString());
            AddProperty("Channel Identifier", d.Channel_Identifier[i]);

        }
        /// <summary>
        /// Lists one channel of the DM_AEC data, fixed at channel 0 with ChannelIndex reset to 0.
        /// </summary>
        void CreatePropertiesDmAec()
        {
            int i = 0;
            CreatePropertiesCommon();
            var d = (DataDmAec)CoreData;
            d.ChannelIndex = i;
            AddProperty("Channel", d.Channel[i]);
            // The enabled state and noise-reduction text come from methods on the data object
            // rather than from stored arrays, so the data class decides how they are read and
            // formatted.
            AddProperty("AEC Enabled", d.IsAecEnabled(i) ? "YES" : "NO");
            AddProperty("Noise Reduction", d.NRValueToText(i));
            // The stored non-linear processing value is looked up in the repository's enum table
            // DT._enum_Non_linear_processing to get its display text.
            AddProperty("Non-linear Processing", CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, d.Nonlinear_Processing[i]));
            AddProperty("Channel Identifier", d.Channel_Identifier[i]);

        }
        /// <summary>
        /// DM_AEC_Ref_8_Channel lists only InstanceID and InstanceTag.
        /// </summary>
        void CreatePropertiesDmAecRef()
        {
            CreatePropertiesCommon();
        }
        /// <summary>
        /// Lists USB input channel 0 and resets ChannelIndex to 0. The entries follow the DM input
        /// builder, without gain and phantom power.
        /// </summary>
        void CreatePropertiesUSBInput()
        {
            int i = 0;
            CreatePropertiesCommon();
            var d = (DataUSBInput) CoreData;
            d.ChannelIndex = i;
            AddProperty("Channel", d.Channel[i]);
            AddProperty("Input", d.Input[i] ? "Muted" : "Unmuted");
            AddProperty("Input Level(dB)", d.Input_Level_dB[i]);
            AddProperty("Inverted", d.Inverted[i] ? "YES" : "NO");
            AddProperty("Channel Identifier", d.Channel_Identifier[i]);

        }
        /// <summary>
        /// Lists USB output channel 0 and resets ChannelIndex to 0. The entries follow the DM
        /// output builder, without full scale.
        /// </summary>
        void CreatePropertiesUSBOutput()
        {
            int i = 0;
            CreatePropertiesCommon();
            var d = (DataUSBOutput) CoreData;
            d.ChannelIndex = i;
            AddProperty("Channel", d.Channel[i]);
            AddProperty("Output", d.Output[i] ? "Muted" : "Unmuted");
            AddProperty("Output Level(dB)", d.Output_Level_dB[i]);
            AddProperty("Inverted", d.Inverted[i] ? "YES" : "NO");
            AddProperty("Channel Identifier", d.Channel_Identifier[i]);

        }
        /// <summary>
        /// Unlike most builders, this adds InstanceID but not InstanceTag. It then lists one
        /// identifier for each of the d.N channels.
        /// </summary>
        public void CreatePropertiesPassThrough()
        {
            AddProperty("InstanceID", ID);
            DataPassThrough d = (DataPassThrough)CoreData;
            // Labels are numbered from 1, so the channel at index 0 appears as "Channel 1
            // Identifier". When N is 0 no channel entries are added.
            for (int i = 0; i < d.N; i++)
                AddProperty("Channel " + (i + 1) + " Identifier", d.Channel_Identifier[i]);
        }
        /// <summary>
        /// Lists an auto mixer's settings in fixed groups: mic logic, the optional limit on open
        /// mics, control-out identifiers, the mix, the outputs, the inputs, and then one of three
        /// views chosen by Index_By.
        /// </summary>
        public void CreatePropertiesAuto()
        {
            CreatePropertiesCommon();
            DataAuto d = (DataAuto)CoreData;
            AddProperty("Mic Logic", d.Mic_Logic);
            AddProperty("Logic Outs Follow", d.Logic_Outs_Follow ? "YES" : "NO");
            // OML Max Open Mics is listed whether or not OML is enabled.
            AddProperty("OML Enabled", d.OML_Enabled ? "YES" : "NO");
            AddProperty("OML Max Open Mics", d.OML_Max_Open_Mics);
            // One identifier entry is added for each logic output, d.LogicOutCount in all.
            for (int i = 0; i < d.LogicOutCount; i++)
                AddProperty("Ctrl Out " + (i + 1) + " Identifier", d.Ctrl_Out_Identifier[i]);
            AddProperty("Mix Output", d.Mix_Output ? "Muted" : "Unmuted");
            AddProperty("Mix Level(dB)", d.Mix_Level);
            AddProperty("Mix Identifier", d.Mix_Identifier);
            // The loop stops one short of M. With M equal to 3 it lists "Output 1 Identifier" and
            // "Output 2 Identifier"; the mix has its own identifier entry just above.
            for (int i = 0; i < d.M - 1; i++)
                AddProperty("Output " + (i + 1) + " Identifier", d.Output_Identifier[i]);
            // The input entries are grouped by attribute rather than by input: all N mute states
            // come first, then all levels, then all identifiers.
            for (int i = 0; i < d.N; i++)
                AddProperty("Input " + (i + 1), d.Input[i] ? "Muted" : "Unmuted");
            for (int i = 0; i < d.N; i++)
                AddProperty("Input " + (i + 1) + " Level(dB)", d.Input_Level_dB[i]);
            for (int i = 0; i < d.N; i++)
                AddProperty("Input " + (i + 1) + " Identifier", d.Input_Identifier[i]);
            // Index_By is compared as text. "Bus" and "Channel" pick the two views below, and any
            // other value, including null, falls through to the gate view.
            AddProperty("Index By", d.Index_By);
            if (d.Index_By == "Bus")
            {
                // Only bus 1 is shown in this view, and the label is fixed text.
                AddProperty("Bus", "Bus 1");
                // As with the inputs, each attribute is listed for every channel before the next
                // attribute starts, so all Level State entries come before any Direct Output
                // entry.
                for (int i = 0; i < d.N; i++)
                    AddProperty("Channel " + (i + 1) + " Level State", d.Level_State[i] ? "ON" : "OFF");
                for (int i = 0; i < d.N; i++)
                    AddProperty("Channel " + (i + 1) + " Direct Output", d.Direct_Output[i]);
                for (int i = 0; i < d.N; i++)
                    AddProperty("Channel " + (i + 1) + " Manual", d.Manual[i] ? "ON" : "OFF");
                for (int i = 0; i < d.N; i++)
                    AddProperty("Channel " + (i + 1) + " NOM Gain Enable", d.NOM_Gain_Enable[i] ? "ON" : "OFF");
                for (int i = 0; i < d.N; i++)
                    AddProperty("Channel " + (i + 1) + " Off Attenuation (dB)", d.Off_Attenuation_dB[i]);
                for (int i = 0; i < d.N; i++)
                    AddProperty("Channel " + (i + 1) + " Gate Hold Time(ms)", d.Gate_Hold_Time[i]);
            }
            else if (d.Index_By == "Channel")
            {
                // The channel view shows bus 1's settings for the single channel at ChannelIndex;
                // the label is 1-based, so ChannelIndex 2 shows "Channel 3".
                AddProperty("Channel", "Channel " + (d.ChannelIndex + 1));
                // Every entry in this view reads its array at ChannelIndex, so that index must
                // fall within the arrays' length or these reads throw.
                AddProperty("Bus 1 Level State", d.Level_State[d.ChannelIndex] ? "ON" : "OFF");
                AddProperty("Bus 1 Direct Output", d.Direct_Output[d.ChannelIndex]);
                AddProperty("Bus 1 Manual", d.Manual[d.ChannelIndex] ? "ON" : "OFF");
                AddProperty("Bus 1 NOM Gain Enable", d.NOM_Gain_Enable[d.ChannelIndex] ? "ON" : "OFF");
                AddProperty("Bus 1 Off Attenuation (dB)", d.Off_Attenuation_dB[d.ChannelIndex]);
                AddProperty("Bus 1 Gate Hold Time(ms)", d.Gate_Hold_Time[d.ChannelIndex]);
            }
            else
            {
                // The gate view shows one gate, chosen by GateIndex; the label is 1-based, so
                // GateIndex 0 shows "Gate 1".
                AddProperty("Gate", "Gate " + (d.GateIndex + 1));
                // The logic output value for that gate is added as it is stored, not turned into
                // ON/OFF text.
                AddProperty("Logic", d.Logic_Output[d.GateIndex]);
                // Gate view: the inverted flag is read at the gate index shown above it; that
                // index must be in range for the arrays or this throws.
                AddProperty("Inverted", d.Inverted[d.GateIndex] ? "ON" : "OFF");
            }
        }
    }
}
