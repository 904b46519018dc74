/*
 * Fills a module's property grid and sets up its cell editors. Each CreateProperties method first
 * adds the rows shared by every module through CreatePropertiesCommon. It then casts CoreData to
 * the data class of one module type and adds that type's rows by name with AddProperty.
 * SetAllPropsEditor picks a per-type editor setup from the module type. It always finishes with
 * SetPropEditorComboxSpins, which reads field metadata from the data table and gives each row a
 * spin or combo editor by field name. The remaining methods switch grid rows, including the
 * Appearance category, between read-only and editable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Node;
using Node.Comm;

using RENRITIA.Interfaces;

using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.Data;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Repository;



namespace RENRITIA.JALLAZO
{
    public partial class CModule : ICustomTypeDescriptor, Node.IReadWriteDSP
    {
        #region Design Property Setter

        /// <summary>
        /// Shows the program and ambient settings, gain limits and bypass for one module. Mute and
        /// bypass flags appear as words rather than true or false. The cast to DataAnc throws if
        /// CoreData holds any other data class, so this must only be called for a matching module.
        /// </summary>
        private void CreatePropertiesAnc()
        {
            CreatePropertiesCommon();

            DataAnc d = (DataAnc)CoreData;

            AddProperty("Program Mute", d.Program_Mute ?  "Muted" : "Unmuted");
            AddProperty("Program Level", d.Program_Level);
            AddProperty("Program Label", d.Program_Label);
            AddProperty("Program Identifier", d.Program_Identifier);
            AddProperty("Ambient Mute", d.Ambient_Mute ? "Muted" : "Unmuted");
            AddProperty("Ambient Level", d.Ambient_Level);
            AddProperty("Ambient Threshold", d.Ambient_Threshold);
            AddProperty("Ambient Response Time", d.Ambient_Response_Time);
            AddProperty("Ambient Label", d.Ambient_Label);
            AddProperty("Ambient Identifier", d.Ambient_Identifier);
            AddProperty("Minimum Gain", d.Minimum_Gain);
            AddProperty("Maximum Gain", d.Maximum_Gain);
            AddProperty("Gain Ratio", d.Gain_Ratio);
            AddProperty("Time", d.Time);
            AddProperty("Gain Label", d.Gain_Label);
            AddProperty("Bypass", d.Bypass ? "YES" : "NO");
            AddProperty("Output Identifier", d.Output_Identifier);
        }

        /// <summary>
        /// Shows the settings of one DataAgc module, with units in each row name. Hold_Time is cast
        /// to decimal before it is added, so that row gets a decimal value where the other numeric
        /// rows pass their values through unchanged.
        /// </summary>
        private void CreatePropertiesAgc()
        {
            CreatePropertiesCommon();

            DataAgc d = (DataAgc)CoreData;

            AddProperty("Target Level(dBu)", d.Target_Level);
            AddProperty("Minimum Threshold(dBu)", d.Minimum_Threshold);
            AddProperty("Hold Time(s)", (decimal)d.Hold_Time);
            AddProperty("Maximum Attenuation(dB)", d.Maximum_Attenuation);
            AddProperty("Maximum Gain(dB)", d.Maximum_Gain);
            AddProperty("Maximum Gain Adjustment Rate(dB/s)", d.Maximum_Gain_Adjustment_Rate);
            AddProperty("Limiter", d.Limiter ? "ON" : "OFF");
            AddProperty("Bypass", d.Bypass ? "YES" : "NO");
            AddProperty("Speech", d.Speech ? "ON" : "OFF");
            AddProperty("Minimum SNR(dB)", d.Minimum_SNR);
            AddProperty("Input Identifier", d.Input_Identifier);
            AddProperty("Side Chain Identifier", d.SideChain_Identifier);
            AddProperty("Output Identifier", d.Output_Identifier);
        }

        /// <summary>
        /// Shows the routing grid from one side only, chosen by the IndexBy string. Any value other
        /// than exactly "Outputs" falls into the Inputs view.
        /// </summary>
        private void CreatePropertiesRouter()
        {
            CreatePropertiesCommon();

            DataRouter d = (DataRouter)CoreData;

            AddProperty("Index By", d.IndexBy);

            // Outputs view: one selected output, then an ON/OFF row for each mixed input into it.
            // GetLevel_State takes the input first and the output second in both branches. For
            // example, OutputsIndex 1 and InputCount_Mix 2 yields "Input 1" from GetLevel_State(0,
            // 1) and "Input 2" from GetLevel_State(1, 1).
            if (d.IndexBy == "Outputs")
            {
                AddProperty("Outputs", d.Outputs[d.OutputsIndex]);

                for (int i = 0; i < d.InputCount_Mix; i++)
                    AddProperty("Input " + (i + 1).ToString(), d.GetLevel_State(i, d.OutputsIndex) ? "ON" : "OFF");

                for (int i = 0; i < d.InputCount_Mix; i++)
                    AddProperty("Input " + (i + 1).ToString() + " Identifier", d.InputIdentifier[i]);
            }
            else
            {
                // Inputs view mirrors the Outputs view: the selected input stays fixed as the
                // first argument of GetLevel_State, and each output index varies as the second.
                AddProperty("Inputs", d.Inputs[d.InputsIndex]);

                for (int i = 0; i < d.OutputCount_Mix; i++)
                    AddProperty("Output " + (i + 1).ToString(), d.GetLevel_State(d.InputsIndex, i) ? "ON" : "OFF");

                for (int i = 0; i < d.OutputCount_Mix; i++)
                    AddProperty("Output " + (i + 1).ToString() + " Identifier", d.OutputIdentifier[i]);
            }
        }

        /// <summary>
        /// Always shows channel 0. It writes ChannelIndex back into the data object, so later reads
        /// through that object also point at channel 0.
        /// </summary>
        private void CreatePropertiesSource()
        {
            int chanNum = 0;

            this.CreatePropertiesCommon();
            DataSource s = (DataSource)CoreData;
            s.ChannelIndex = chanNum;

            // Selected_Source is 1-based and 0 means nothing is selected. A value of 3, for
            // example, shows Source_Label[2].
            AddProperty("Selected Source", s.Selected_Source == 0 ? "None" : s.Source_Label[s.Selected_Source - 1]);
            AddProperty("Output Identifier", s.OutputIdentifier);
            AddProperty("Channel", s.Channel[chanNum]);
            AddProperty("Level (dB)", s.Level_dB[chanNum]);
            AddProperty("Source Label", s.Source_Label[chanNum]);
            AddProperty("Input Identifier", s.InputIdentifier[chanNum]);
        }

        /// <summary>
        /// Stereo version of the source view. It also pins ChannelIndex to 0 and reads the
        /// per-channel values through the stereo getters rather than the arrays.
        /// </summary>
        private void CreatePropertiesSourceStereo()
        {
            int chanNum = 0;

            this.CreatePropertiesCommon();
            DataSourceStereo s = (DataSourceStereo)CoreData;
            s.ChannelIndex = chanNum;

            byte seletedSourceStereo = s.Selected_Source_Stereo;

            // Same 1-based rule as the mono view: 0 shows "None", and any other value n shows the
            // label at index n - 1.
            AddProperty("Selected Source", seletedSourceStereo == 0 ? "None" : s.Source_Label[seletedSourceStereo - 1]);
            AddProperty("Channel", s.GetChannel_Stereo(chanNum));
            AddProperty("Level (dB)", s.GetLevel_dB_Stereo(chanNum));
            AddProperty("Source Label", s.GetSource_Label_Stereo(chanNum));
        }

        /// <summary>
        /// Lists the delay settings of one DataDelay module, including its units and bypass flag.
        /// </summary>
        private void CreatePropertiesDelay()
        {
            CreatePropertiesCommon();
            DataDelay s = (DataDelay)CoreData;

            AddProperty("Delay Time (ms)", s.Delay_Time_ms);
            AddProperty("Delay Value", s.Delay_Value);
            AddProperty("Units", s.Units);
            AddProperty("Bypass", s.Bypass ? "YES" : "NO");
            AddProperty("Channel Identifier", s.Channel_Identifier);
        }

        /// <summary>
        /// Unlike the single-channel source and meter views, this uses the channel already held in
        /// ChannelIndex instead of forcing channel 0. Each per-channel array must therefore hold at
        /// least ChannelIndex + 1 entries.
        /// </summary>
        private void CreatePropertiesLevel()
        {
            CreatePropertiesCommon();
            DataLevel d = (DataLevel)CoreData;

            int curChan = d.ChannelIndex;
            // A ganged module has no separate channel row, because its settings apply to all
            // channels together. The label has no space before the number, so ChannelIndex 2 shows
            // as "Channel3".
            if (!d.GangEnabled)
                AddProperty("Channel", "Channel" + (curChan + 1).ToString());

            AddProperty("Muted", d.Muted[curChan] ? "YES" : "NO");
            AddProperty("Level (dB)", d.Level_dB[curChan]);
            AddProperty("Maximum", d.Maximum[curChan]);
            AddProperty("Minimum", d.Minimum[curChan]);
            // Increment/decrement and ramp rows appear only for the module variants whose flags
            // enable them, so the row count differs between the Control_Level types.
            if (d.IsIncDec)
                AddProperty("Level Inc/Dec (dB)", d.Level_Inc_Dec_dB[curChan]);
            if (d.RampEnabled)
                AddProperty("Ramp Rate (ms)", d.Ramp_Rate[curChan]);
            AddProperty("Level Label", d.Level_Label[curChan]);

            // Ganged modules list the identifier of every channel from 0 up to N - 1. Ungrouped
            // modules list only the current channel's identifier under a single unnumbered name.
            if (d.GangEnabled)
            {
                for (int index = 0; index < d.N; index++)
                    AddProperty("Channel " + (index + 1).ToString() + " Identifier", d.Channel_Identifier[index]);
            }
            else
            {
                AddProperty("Channel Identifier", d.Channel_Identifier[curChan]);
            }
        }

        /// <summary>
        /// Same layout as the level view without the level rows. It shows the current channel's
        /// mute state and label, then one identifier or all N, depending on gang mode.
        /// </summary>
        private void CreatePropertiesMute()
        {
            CreatePropertiesCommon();
            DataMute d = (DataMute)CoreData;

            int curChan = d.ChannelIndex;
            if (!d.GangEnabled)
                AddProperty("Channel", "Channel" + (curChan + 1).ToString());

            AddProperty("Muted", d.Muted[curChan] ? "YES" : "NO");
            AddProperty("Mute Label", d.Mute_Label[curChan]);
            
            if (d.GangEnabled)
            {
                for (int index = 0; index < d.N; index++)
                    AddProperty("Channel " + (index + 1).ToString() + " Identifier", d.Channel_Identifier[index]);
            }
            else
            {
                AddProperty("Channel Identifier", d.Channel_Identifier[curChan]);
            }
        }

        /// <summary>
        /// Same layout as the mute view, but it shows the polarity invert flag and its label.
        /// </summary>
        private void CreatePropertiesInvert()
        {
            CreatePropertiesCommon();
            DataInvert d = (DataInvert)CoreData;

            int curChan = d.ChannelIndex;
            if (!d.GangEnabled)
                AddProperty("Channel", "Channel" + (curChan + 1).ToString());

            AddProperty("Invert", d.Invert[curChan] ? "YES" : "NO");
            AddProperty("Invert Label", d.Invert_Label[curChan]);
            
            if (d.GangEnabled)
            {
                for (int index = 0; index < d.N; index++)
                    AddProperty("Channel " + (index + 1).ToString() + " Identifier", d.Channel_Identifier[index]);
            }
            else
            {
                AddProperty("Channel Identifier", d.Channel_Identifier[curChan]);
            }
        }

        /// <summary>
        /// Adds N preset name rows first, then N control-input identifier rows. The rows are
        /// grouped by kind rather than interleaved per button.
        /// </summary>
        private void CreatePropertiesPreset()
        {
            CreatePropertiesCommon();
            DataPresetBtn ptn = (DataPresetBtn)CoreData;

			for (int i = 0; i < ptn.N; i++)
			   AddProperty("Preset Button " + (i + 1).ToString(), ptn.GetCombinePresetName(i));

            for (int i = 0; i < ptn.N; i++)
                AddProperty("Ctrl In " + (i + 1).ToString() + " Identifier", ptn.Ctrl_In_Identifier[i]);
        }

        /// <summary>
        /// The rows depend on the module type. Flip-flop and state modules show state, label and
        /// identifier per channel. NOT shows only the control identifiers. Every other gate type
        /// shows the input identifiers plus one output identifier.
        /// </summary>
        private void CreatePropertiesLogicGate()
        {
            CreatePropertiesCommon();

            DataLogicGate d = (DataLogicGate)CoreData;

            if (d.ModuleType == EnumModuleType.Control_Flip_Flop || d.ModuleType == EnumModuleType.Control_Logic_State)
            {
                // A true Channel_State shows as "Set" and false as "Reset".
                for (int i = 0; i < d.N; i++)
                    AddProperty("Channel " + (i + 1).ToString() + " State", d.Channel_State[i] ? "Set" : "Reset");

                for (int i = 0; i < d.N; i++)
                    AddProperty("Channel " + (i + 1).ToString() + " Label", d.Channel_Label[i]);

                for (int i = 0; i < d.N; i++)
                    AddProperty("Control " + (i + 1).ToString() + " Identifier", d.Control_Identifier[i]);
            }
            else if (d.ModuleType == EnumModuleType.Control_Logic_NOT)
            {
                for (int i = 0; i < d.N; i++)
                    AddProperty("Control " + (i + 1).ToString() + " Identifier", d.Control_Identifier[i]);
            }
            else
            {
                // For the multi-input gates the same Control_Identifier array is labelled as
                // control inputs, and the single output identifier comes from Ctrl_Out_Identifier.
                for (int i = 0; i < d.N; i++)
                    AddProperty("Ctrl In " + (i + 1).ToString() + " Identifier", d.Control_Identifier[i]);

                AddProperty("Ctrl Out Identifier", d.Ctrl_Out_Identifier);
            }
        }

        /// <summary>
        /// Shows the delays, bypass flag and identifier of the channel held in ChannelIndex. The
        /// channel row is always present here, because this view has no gang mode.
        /// </summary>
        private void CreatePropertiesLogicDelay()
        {
            CreatePropertiesCommon();
            DataLogicDelay d = (DataLogicDelay)CoreData;
            int chanNum = d.ChannelIndex;

            AddProperty("Channel", "Channel" + (chanNum + 1).ToString());
            AddProperty("On Delay (ms)", d.On_Delay[chanNum]);
            AddProperty("Off Delay (ms)", d.Off_Delay[chanNum]);
            AddProperty("Bypass", d.Bypass[chanNum] ? "YES" : "NO");
            AddProperty("Channel Identifier", d.Channel_Identifier[chanNum]);
        }

        /// <summary>
        /// Shows only the common rows; no extra field of this module type is listed.
        /// </summary>
        private void CreatePropertiesGpioVolume()
        {
            CreatePropertiesCommon();
        }

        /// <summary>
        /// The loop bound is the constant 8, not a field of the data, so Ctrl_Out_Identifier must
        /// hold at least eight entries or indexing throws.
        /// </summary>
        private void CreatePropertiesGpioSelect()
        {
            this.CreatePropertiesCommon();

            DataGpioSelect d = (DataGpioSelect)CoreData;

            for (int i = 0; i < 8; i++)
                this.AddProperty("Ctrl Out " + (i + 1).ToString() + " Identifier", d.Ctrl_Out_Identifier[i]);
        }

        /// <summary>
        /// Lists one control-input identifier for each index from 0 up to N - 1.
        /// </summary>
        private void CreatePropertiesGpioLogicOutput()
        {
            this.CreatePropertiesCommon();

            DataGpioLogicOutput d = (DataGpioLogicOutput)CoreData;

            for (int i = 0; i < d.N; i++)
                this.AddProperty("Ctrl In " + (i + 1).ToString() + " Identifier", d.Ctrl_In_Identifier[i]);
        }

        /// <summary>
        /// Adds a single YES/NO row for MuteAfterStart after the common rows.
        /// </summary>
        private void CreatePropertiesCP8000()
        {
            CreatePropertiesCommon();

            DataCP8000 d = (DataCP8000)CoreData;

            AddProperty("Mute After Start", d.MuteAfterStart ? "YES" : "NO");
        }

        /// <summary>
        /// Shows the select text and then one control-output identifier for each index below N.
        /// </summary>
        private void CreatePropertiesCPE8000()
        {
            CreatePropertiesCommon();

            DataCPE8000 d = (DataCPE8000)CoreData;

            AddProperty("Select Text", d.SelectText);

            for (int i = 0; i < d.N; i++)
                AddProperty("Ctrl Out " + (i + 1).ToString() + " Identifier", d.Ctrl_Out_Identifier[i]);
        }

        /// <summary>
        /// Always shows input 0 and writes that index into InputIndex, so the data object is left
        /// pointing at the first input.
        /// </summary>
        private void CreatePropertiesCommandString()
        {
            CreatePropertiesCommon();

            DataCommand d = (DataCommand)CoreData;
            int index = 0;
            d.InputIndex = index;

            AddProperty("Input", "Input " + (index + 1).ToString());
            AddProperty("Command Id", d.Command_ID[index]);
            AddProperty("Command String", d.Command_String[index]);
            AddProperty("Input Identifier", d.Input_Identifier[index]);
        }


        /// <summary>
        /// The signal-present, peak, RMS and logic meter views all pin ChannelIndex to 0 and read
        /// every array at index 0.
        /// </summary>
        private void CreatePropertiesSignal()
        {
            int chanNum = 0;

            this.CreatePropertiesCommon();
            DataSignal d = (DataSignal)CoreData;
            d.ChannelIndex = chanNum;

            AddProperty("Channel", d.Channel[chanNum]);
            AddProperty("Threshold (dBu)", d.Threshold_dB[chanNum]);
            AddProperty("Meter Label", d.Meter_Label[chanNum]);
            AddProperty("Channel Identifier", d.Channel_Identifier[chanNum]);
        }

        /// <summary>
        /// Shows the hold settings of channel 0, with both hold flags as YES/NO rows.
        /// </summary>
        private void CreatePropertiesPeak()
        {
            int chanNum = 0;

            this.CreatePropertiesCommon();
            DataPeak d = (DataPeak)CoreData;
            d.ChannelIndex = chanNum;

            AddProperty("Channel", d.Channel[chanNum]);
            AddProperty("Hold Time (ms)", d.Hold_Time_ms[chanNum]);
            AddProperty("Peak Hold", d.Peak_Hold[chanNum] ? "YES" : "NO");
            AddProperty("Indefinite Peak Hold", d.Indefinite_Peak_Hold[chanNum] ? "YES" : "NO");
            AddProperty("Meter Label", d.Meter_Label[chanNum]);
            AddProperty("Channel Identifier", d.Channel_Identifier[chanNum]);
        }

        /// <summary>
        /// Same as the peak view, with the RMS hold flags in place of the peak flags.
        /// </summary>
        private void CreatePropertiesRMS()
        {
            int chanNum = 0;

            this.CreatePropertiesCommon();
            DataRMS d = (DataRMS)CoreData;
            d.ChannelIndex = chanNum;

            AddProperty("Channel", d.Channel[chanNum]);
            AddProperty("Hold Time (ms)", d.Hold_Time_ms[chanNum]);
            AddProperty("RMS Hold", d.RMS_Hold[chanNum] ? "YES" : "NO");
            AddProperty("Indefinite RMS Hold", d.Indefinite_RMS_Hold[chanNum] ? "YES" : "NO");
            AddProperty("Meter Label", d.Meter_Label[chanNum]);
            AddProperty("Channel Identifier", d.Channel_Identifier[chanNum]);
        }

        /// <summary>
        /// Shows only channel 0's channel, label and identifier rows.
        /// </summary>
        private void CreatePropertiesLogicMeter()
        {
            int chanNum = 0;

            this.CreatePropertiesCommon();
            DataLogicMeter d = (DataLogicMeter)CoreData;
            d.ChannelIndex = chanNum;

            AddProperty("Channel", d.Channel[chanNum]);
            AddProperty("Meter Label", d.Meter_Label[chanNum]);
            AddProperty("Channel Identifier", d.Channel_Identifier[chanNum]);
        }

        /// <summary>
        /// Shows mute, level and output identifier, then frequency and sweep settings. The start,
        /// stop and interval rows are added even when Sweep is off.
        /// </summary>
        private void CreatePropertiesTone()
        {
            CreatePropertiesCommon();

            DataTone d = (DataTone)CoreData;
            AddProperty("Mute", d.Mute ? "Muted" : "Unmuted");
            AddProperty("Level (dBu)", d.Level_dBu);
            AddProperty("Output Identifier", d.Output_Identifier);
            AddProperty("Frequency (Hz)", d.Frequency_HZ);
            AddProperty("Sweep", d.Sweep ? "YES" : "NO");
            AddProperty("Start Frequency (Hz)", d.Start_Frequency_HZ);
            AddProperty("Stop Frequency (Hz)", d.Stop_Frequency_HZ);
            AddProperty("Sweep Interval", d.Sweep_Interval);
            AddProperty("Time Interval", d.Time_Interval);
        }

        /// <summary>
        /// Noise generators share this view and show only mute, level and output identifier.
        /// </summary>
        private void CreatePropertiesNoise()
        {
            CreatePropertiesCommon();

            DataNoise d = (DataNoise)CoreData;
            AddProperty("Mute", d.Mute ? "Muted" : "Unmuted");
            AddProperty("Level (dBu)", d.Level_dBu);
            AddProperty("Output Identifier", d.Output_Identifier);   
        }
        #endregion

        #region  Private methods

        /// <summary>
        /// Every editor request goes through the shared CRepositoryLib.Instance, so the index
        /// counters passed to it are what tell one editor from another.
        /// </summary>
        private CRepositoryLib RepositoryLib { get { return CRepositoryLib.Instance; } }
        
        #endregion

        #region methods
        
        /// <summary>
        /// Binds the grid and resets the four editor counters to 0 before any editors are created.
        /// The counters then number the editors handed out by this pass from 0 upward.
        /// </summary>
        public void SetAllPropsEditor(PropertyGridControl propertyGrid)
        {
            m_CurSpinIndex = 0;
            m_CurTextEditIndex = 0;
            m_CurButtonEditIndex = 0;
            m_CurComboBoxIndex = 0;
            this.propertyGrid = propertyGrid;

            // The instance tag can be edited only while the view is not in run mode.
            EnableProperty("InstanceTag", !View.RunMode);

            // An extend database sets up its own editors and skips the type dispatch. Types that
            // match no branch, and DM_AEC_Ref_8_Channel, get no per-type setup. In every case the
            // field-driven pass below still runs.
            if (CoreData != null && CoreData.IsExtendDatabase)
            {
                //if its extend database, let it self handle.
                CoreData.SetPropsEditor();
            }
            else if (ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel)
                SetPropsEditorDmInput();
            else if (ModuleProto.ModuleType == EnumModuleType.DM_Output_6_Channel)
                SetPropsEditorDmOutput();
            else if (ModuleProto.ModuleType == EnumModuleType.DM_AEC)
                SetPropsEditorDmAec();
            else if (ModuleProto.ModuleType == EnumModuleType.DM_AEC_Ref_8_Channel)
            {
            }
            else if (ModuleProto.ModuleType == EnumModuleType.USB_Input)
                SetPropsEditorUSBInput();
            else if (ModuleProto.ModuleType == EnumModuleType.USB_Output)
                SetPropsEditorUSBOutput();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto)
                SetPropsEditorAuto();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
                SetPropsEditorAutoGainSharing();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Standard)
                SetPropsEditorStandard();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix)
                SetPropsEditorMatrix();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay)
                SetPropsEditorMatrixDelay();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_Stereo)
                SetPropsEditorMatrixStereo();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay_Stereo)
                SetPropsEditorMatrixDelayStereo();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner)
                SetPropsEditorRoomCombiner();
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric)	
                SetPropsEditorEq();
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3
                || ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3
                || ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1
                )
                SetPropsEditorOctave();
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
                SetPropsEditorFeedback();
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_24
                || ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_48
                || ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_24
                || ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_48                
                )
                SetPropsEditorHighLowPass();
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf
                || ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf
                )
                SetPropsEditorShelf();
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_Band_All_Pass)	
                SetPropsEditorAllPass();
            else if (ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24			
                || ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48				
                || ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24				
                || ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48				
                || ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24
                || ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48				
                )
                SetPropsEditorCrossover();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Leveler)
                SetPropsEditorLeveler();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_CompLimiter)
                SetPropsEditorComplimiter();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Ducker)
                SetPropsEditorDucker();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Noise_Gate)
                SetPropsEditorNoiseGate();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC)
                SetPropsEditorAnc();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC)
                SetPropsEditorAgc();
            else if (ModuleProto.ModuleType == EnumModuleType.Module_Router)	
                SetPropsEditorRouter();
            else if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection)
                SetPropsEditorSource();
            else if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection_Stereo)
                SetPropsEditorSourceStereo();
            else if (ModuleProto.ModuleType == EnumModuleType.Module_Delay)	
                SetPropsEditorDelay();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Level
                || ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged
                || ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec
                || ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged
                || ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp
                || ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged
                )
                SetPropsEditorLevel();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Mute
                || ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged
                )	
                SetPropsEditorMute();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Invert
                || ModuleProto.ModuleType == EnumModuleType.Control_Invert_ganged
                )
                SetPropsEditorInvert();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button)
                SetPropsEditorPreset();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOT
                || ModuleProto.ModuleType == EnumModuleType.Control_Logic_AND
                || ModuleProto.ModuleType == EnumModuleType.Control_Logic_NAND				
                || ModuleProto.ModuleType == EnumModuleType.Control_Logic_OR
                || ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOR
                || ModuleProto.ModuleType == EnumModuleType.Control_Logic_XOR
                || ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop
                || ModuleProto.ModuleType == EnumModuleType.Control_Logic_State
                )				
                SetPropsEditorLogicGate();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_Delay)
                SetPropsEditorLogicDelay();
            else if (ModuleProto.ModuleType == EnumModuleType.CP8000)
                SetPropsEditorCP8000();
            else if (ModuleProto.ModuleType == EnumModuleType.CPE8000)
                SetPropsEditorCPE8000();
            else if (ModuleProto.ModuleType == EnumModuleType.CommandString)
                SetPropsEditorCommand();
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present)	
                SetPropsEditorSignal();
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_Peak)
                SetPropsEditorPeak();
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_RMS)	
                SetPropsEditorRMS();
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_Logic)
                SetPropsEditorLogicMeter();
            else if (ModuleProto.ModuleType == EnumModuleType.Generator_Tone)
                SetPropsEditorTone();
            else if (ModuleProto.ModuleType == EnumModuleType.Generator_Pink
                || ModuleProto.ModuleType == EnumModuleType.Generator_White
                )
                SetPropsEditorNoise();

            // Runs after the per-type setup, so an editor assigned by field metadata replaces one
            // the per-type setup assigned to a row with the same field name.
            SetPropEditorComboxSpins(CoreData);
        }

        /// <summary>
        /// Gives the named row a spin editor taken from the repository at the current spin index.
        /// If no row has that field name, nothing changes and the index is not consumed. A disabled
        /// editor is still assigned, but is set to read-only.
        /// </summary>
        private void SetPropEditorSpin(string name, bool isFloat, bool hasMinMax, decimal min, decimal max, decimal fIncrement, bool bEditorEnabled, int decimalDigits)
        {
            BaseRow baseRow = propertyGrid.GetRowByFieldName(name);

            if (baseRow != null)
            {
                var spin = RepositoryLib.GetRepositoryItemSpin("spin", m_CurSpinIndex, isFloat, hasMinMax, min, max, fIncrement, decimalDigits);
                spin.ReadOnly = !bEditorEnabled;
                baseRow.Properties.RowEdit = spin;

                // The index moves forward only after a row is bound, so every bound row gets its
                // own index number.
                m_CurSpinIndex++;

                // Any float with at least one decimal digit gets the same mask, which shows up to
                // two fractional digits and at least one integer digit. So 0.5 shows as "0.5" and
                // 3 shows as "3", whatever decimalDigits is above zero.
                if (isFloat && decimalDigits > 0)
                {
                    spin.Properties.Mask.ShowPlaceHolders = false;
                    spin.Properties.Mask.UseMaskAsDisplayFormat = true;
                    spin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    spin.Properties.EditMask = "##############0.##";
                }
            }         
        }

        /// <summary>
        /// Overload without a decimal-digit count or mask. When bAppearanceProperty is true and the
        /// grid has no row with this field name, it searches again with FindPropertyRowExtend.
        /// </summary>
        private void SetPropEditorSpin(
            string name, 
            bool isFloat, 
            bool hasMinMax, 
            decimal min, 
            decimal max, 
            decimal fIncrement, 
            bool bEditorEnabled,
            bool bAppearanceProperty)
        {
            BaseRow baseRow = propertyGrid.GetRowByFieldName(name);
            if (bAppearanceProperty && baseRow == null)
            {
                baseRow = FindPropertyRowExtend(name);
            }

            if (baseRow != null)
            {
                var spin = RepositoryLib.GetRepositoryItemSpin("spin", m_CurSpinIndex, isFloat, hasMinMax, min, max, fIncrement);
                spin.ReadOnly = !bEditorEnabled;
                baseRow.Properties.RowEdit = spin;

                m_CurSpinIndex++;
            }

        }

        /// <summary>
        /// Re-applies the field-driven editors without resetting the editor counters. Editors added
        /// by this call therefore take indices after those already handed out since the last
        /// SetAllPropsEditor.
        /// </summary>
        public void UpdateEditorProperties()
        {
            SetPropEditorComboxSpins(CoreData);
        }

        /// <summary>
        /// Walks every field of the data table but configures only ADT fields. Enabled fields get a
        /// spin editor, or a combo if their grid editor type is ComboBoxEdit. Disabled fields have
        /// their row switched off.
        /// </summary>
        public void SetPropEditorComboxSpins(CDataBase oDatabase)
        {
            MyCollectionUcaseKey<TField> fs = oDatabase.DataTbl.Fields;

            for (int index = 0; index < fs.Count; index++)
            {
                TField field = fs[index];

                if (field.DataCategory == MyDataCategory.ADT)
                {
                    bool isFloat = false;
                    bool hasMinMax = false;

                    // Single, Double and Decimal all count as floating; any other numeric type
                    // gets an integer spin.
                    if (field.NumericDataType == MyNumericDataType.Single)
                        isFloat = true;
                    else if (field.NumericDataType == MyNumericDataType.Double)
                        isFloat = true;
                    else if (field.NumericDataType == MyNumericDataType.Decimal)
                        isFloat = true;

                    // Limits apply if either bound is on. The spin always receives both bound
                    // values, so a field that limits only one side still passes the value of the
                    // other.
                    if (field.MinLtd.TurnOn || field.MaxLtd.TurnOn)
                        hasMinMax = true;

                    if (field.EditorEnabled)
                    {
                        MyEditorType type = field.EditorTypeOnPropertyGrid;

                        if (type != MyEditorType.ComboBoxEdit)
                        {
                            // This branch runs only when EditorEnabled is true, so the spin is
                            // always created editable here.
                            this.SetPropEditorSpin(field.Name,
                                isFloat,
                                hasMinMax,
                                field.MinLtd.NumericValue,
                                field.MaxLtd.NumericValue,
                                field.EditorIncrement,
                                field.EditorEnabled,
                                field.DecimalDigits);
                        }
                        else
                        {
                            SetPropEditorCombo(field);
                        }
                    }
                    else
                    {
                        this.EnableProperty(field.Name, false);
                    }
                }
            }

            // In run mode, every visible row whose name holds "Identifier" after its first
            // character is made read-only. A name that starts with "Identifier" returns index 0
            // and is not matched.
            if (this.View.RunMode)
            {
                // make sure we do not allow user to edit identifiers at run time
                foreach (BaseRow br in propertyGrid.VisibleRows)
                {
                    if (br.Name.IndexOf("Identifier") > 0)
                    {
                        br.Properties.ReadOnly = true;
                    }
                }
                // Switches off the "Channel Identifier" row by that name, in addition to the name
                // match above.
                this.EnableProperty("Channel Identifier", false);
            }
        }

        /// <summary>
        /// Sets every visible row, every Appearance child and every child of the Font row to the
        /// same read-only state. BeginUpdate and EndUpdate batch the changes into one redraw.
        /// </summary>
        public void SetPropertyGridReadOnly(bool bReadOnly)
        {
            propertyGrid.BeginUpdate();
            try
            {
                foreach (BaseRow br in propertyGrid.VisibleRows)
                {
                    br.Properties.ReadOnly = bReadOnly;
                }

                // Appearance rows are handled separately from the top-level visible rows. If no
                // "rowAppearance" row exists, only the visible rows are changed.
                BaseRow appearanceRow = propertyGrid.Rows["rowAppearance"];
                BaseRow fontRow = null;
                if (appearanceRow != null)
                {
                    foreach (BaseRow br in appearanceRow.ChildRows)
                    {
                        br.Properties.ReadOnly = bReadOnly;
                        // A child whose name contains "Font" after its first character is expanded
                        // and remembered. If more than one child matches, the last one is used.
                        if (br.Name.IndexOf("Font") > 0)
                        {
                            fontRow = br;
                            br.Expanded = true;
                        }
                    }
                }
                // The Font row's own children are one level deeper than the Appearance children,
                // so they need their own loop.
                if (fontRow != null)
                {
                    foreach (BaseRow br in fontRow.ChildRows)
                    {
                        br.Properties.ReadOnly = bReadOnly;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                propertyGrid.EndUpdate();
            }
        }

        /// <summary>
        /// Same Appearance and Font handling as SetPropertyGridReadOnly, without touching the other
        /// rows. Run mode true makes those rows read-only, and false makes them editable.
        /// </summary>
        public void SetAppearancePropertyReadOnly(bool bRunMode)
        {
            bool readOnly = bRunMode;
            propertyGrid.BeginUpdate();
            try
            {
                BaseRow appearanceRow = propertyGrid.Rows["rowAppearance"];
                BaseRow fontRow = null;
                if (appearanceRow != null)
                {
                    foreach (BaseRow br in appearanceRow.ChildRows)
                    {
                        br.Properties.ReadOnly = readOnly;
                        if (br.Name.IndexOf("Font") > 0)
                        {
                            fontRow = br;
                            br.Expanded = true;
                        }
                    }
                }
                if (fontRow != null)
                {
                    foreach (BaseRow br in fontRow.ChildRows)
                    {
                        br.Properties.ReadOnly = readOnly;
                    }
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                propertyGrid.EndUpdate();
            }
        }

        #endregion
    }
}
