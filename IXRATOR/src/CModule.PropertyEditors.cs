/*
 * Sets up the property-grid editors for each kind of module and writes edits to per-channel
 * properties back into the module's data. Each SetPropsEditor method casts CoreData to its
 * concrete data class when it needs counts or flags, assigns combo editors by property display
 * name through SetPropEditorCombo, and sets editability with EnableProperty. Some of these methods
 * also register numeric fields with a type, range and step in CoreData.DataTbl.Fields. Combo names
 * are built by appending a count to a prefix, so data.N = 4 gives "combo_Channel_1_4". The
 * NotifyPropertyChanged methods store the zero-based channel on a "Channel" selection, copy that
 * channel's values into the grid, and write later edits into the arrays at that stored index.
 */
namespace IXRATOR
{
    using DevExpress.XtraVerticalGrid;
    using RENRITIA.Utils;
    using Node;
    using Node.Comm;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class CModule : ICustomTypeDescriptor, IReadWriteDSP
    {
        /// <summary>
        /// Index_By picks the layout. "Bus" shows separate input, state and optional direct-output
        /// rows for each of the N inputs. "Channel" shows a single set of those rows plus a channel
        /// selector ranging over N. Any other Index_By value gets neither set of combos, but the
        /// numeric fields below are still added.
        /// </summary>
        public void SetPropsEditorAutoGainSharing()
        {
            var data = (DataAutoGainSharing)CoreData;
            SetPropEditorCombo("Index By", "combo_IndexBy_BusChannel");
            SetPropEditorCombo("Mix Muted", "combo_Mute");
            if (data.Index_By == "Bus")
            {
                // The bus selector always uses "combo_Bus_1_1", whatever N is, so it has a fixed
                // range.
                SetPropEditorCombo("Bus", "combo_Bus_1_1");
                for (int i = 0; i < data.N; i++)
                {
                    SetPropEditorCombo("Input " + (i + 1) + " Muted", "combo_Mute");
                    SetPropEditorCombo("State " + (i + 1), "combo_OFFON");
                    if (data.EnableDirectOutputs)
                        SetPropEditorCombo("Direct Output " + (i + 1) + " Muted", "combo_Mute");
                }
            }
            else if (data.Index_By == "Channel")
            {
                SetPropEditorCombo("Channel", "combo_Channel_1_" + data.N);
                SetPropEditorCombo("Input Muted", "combo_Mute");
                SetPropEditorCombo("State", "combo_OFFON");
                if (data.EnableDirectOutputs)
                    SetPropEditorCombo("Direct Output Muted", "combo_Mute");
            }

            // These numeric fields are registered whatever Index_By is. The arguments give the
            // storage type, then min and max; here a byte from 1 to 100.
            CoreData.DataTbl.Fields.AddNumericField("Gain Resp Time(ms)", "", MyNumericDataType.byt, 1, 100);
            // Mic Isolation is a single-precision value from 0 to 2, stepped by 0.01 and shown to
            // two decimals.
            var field = CoreData.DataTbl.Fields.AddNumericField("Mic Isolation", "", MyNumericDataType.sng, 0, 2);
            field.EditorIncrement = 0.01m;
            field.DecimalDigits = 2;

            // Only the main mix level gets a 0.1 dB step; the Max and Min limits keep the default
            // increment but share the same -100 to 12 range.
            field = CoreData.DataTbl.Fields.AddNumericField("Mix Level(dB)", "", MyNumericDataType.sng, -100, 12);
            field.EditorIncrement = 0.1m;
            CoreData.DataTbl.Fields.AddNumericField("Mix Level Max(dB)", "", MyNumericDataType.sng, -100, 12);
            CoreData.DataTbl.Fields.AddNumericField("Mix Level Min(dB)", "", MyNumericDataType.sng, -100, 12);

            // Direct-output level fields exist only when EnableDirectOutputs is set.
            // ClearDynamicFields runs before any of them are added, and each new field is flagged
            // with SetDynamicField(true).
            if (data.EnableDirectOutputs)
            {
                CoreData.DataTbl.Fields.ClearDynamicFields();
                if (data.Index_By == "Bus")
                {
                    // In Bus mode each input gets three dynamic fields: level, max and min. For
                    // example, N = 3 adds nine fields named "Direct Output 1 Level(dB)" through
                    // "Direct Output 3 Level Min(dB)".
                    for (int i = 0; i < data.N; i++)
                    {
                        field = CoreData.DataTbl.Fields.AddNumericField("Direct Output " + (i + 1) + " Level(dB)", "", MyNumericDataType.sng, -100, 12);
                        field.EditorIncrement = 0.1m;
                        field.SetDynamicField(true);
                        field = CoreData.DataTbl.Fields.AddNumericField("Direct Output " + (i + 1) + " Level Max(dB)", "", MyNumericDataType.sng, -100, 12);
                        field.SetDynamicField(true);
                        field = CoreData.DataTbl.Fields.AddNumericField("Direct Output " + (i + 1) + " Level Min(dB)", "", MyNumericDataType.sng, -100, 12);
                        field.SetDynamicField(true);
                    }
                }
                else if (data.Index_By == "Channel")
                {
                    // In Channel mode a single unnumbered triplet covers whichever channel is
                    // selected.
                    field = CoreData.DataTbl.Fields.AddNumericField("Direct Output Level(dB)", "", MyNumericDataType.sng, -100, 12);
                    field.EditorIncrement = 0.1m;
                    field.SetDynamicField(true);
                    field = CoreData.DataTbl.Fields.AddNumericField("Direct Output Level Max(dB)", "", MyNumericDataType.sng, -100, 12);
                    field.SetDynamicField(true);
                    field = CoreData.DataTbl.Fields.AddNumericField("Direct Output Level Min(dB)", "", MyNumericDataType.sng, -100, 12);
                    field.SetDynamicField(true);
                }
            }
        }

        /// <summary>
        /// Outputs (M) and inputs (N) each get a mute combo. In Bus mode the bus selector spans
        /// 1..M and one level-state row is added per channel (N). Any Index_By other than "Bus"
        /// falls to the else branch, which swaps the two roles: the channel selector spans 1..N
        /// with one row per bus (M).
        /// </summary>
        public void SetPropsEditorStandard()
        {
            var data = (DataStandard)CoreData;
            for (int i = 0; i < data.M; i++)
                SetPropEditorCombo("Output " + (i + 1), "combo_Mute");

            for (int i = 0; i < data.N; i++)
                SetPropEditorCombo("Input " + (i + 1), "combo_Mute");

            SetPropEditorCombo("Index By", "combo_IndexBy_BusChannel");
            if (data.Index_By == "Bus")
            {
                SetPropEditorCombo("Bus", "combo_Bus_1_" + data.M);
                for (int i = 0; i < data.N; i++)
                    SetPropEditorCombo("Channel " + (i + 1) + " Level State", "combo_OFFON");
            }
            else
            {
                SetPropEditorCombo("Channel", "combo_Channel_1_" + data.N);
                for (int i = 0; i < data.M; i++)
                    SetPropEditorCombo("Bus " + (i + 1) + " Level State", "combo_OFFON");
            }
        }

        /// <summary>
        /// Same layout as SetPropsEditorStandard, but the counts are read through a DataMatrix
        /// cast.
        /// </summary>
        public void SetPropsEditorMatrix()
        {
            var data = (DataMatrix)CoreData;
            for (int i = 0; i < data.M; i++)
                SetPropEditorCombo("Output " + (i + 1), "combo_Mute");

            for (int i = 0; i < data.N; i++)
                SetPropEditorCombo("Input " + (i + 1), "combo_Mute");

            SetPropEditorCombo("Index By", "combo_IndexBy_BusChannel");
            if (data.Index_By == "Bus")
            {
                SetPropEditorCombo("Bus", "combo_Bus_1_" + data.M);
                for (int i = 0; i < data.N; i++)
                    SetPropEditorCombo("Channel " + (i + 1) + " Level State", "combo_OFFON");
            }
            else
            {
                SetPropEditorCombo("Channel", "combo_Channel_1_" + data.N);
                for (int i = 0; i < data.M; i++)
                    SetPropEditorCombo("Bus " + (i + 1) + " Level State", "combo_OFFON");
            }
        }

        /// <summary>
        /// Also reads DataMatrix. It follows the matrix layout and adds a "Delay State" row next to
        /// each "Level State" row in both indexing modes.
        /// </summary>
        public void SetPropsEditorMatrixDelay()
        {
            var data = (DataMatrix)CoreData;
            for (int i = 0; i < data.M; i++)
                SetPropEditorCombo("Output " + (i + 1), "combo_Mute");

            for (int i = 0; i < data.N; i++)
                SetPropEditorCombo("Input " + (i + 1), "combo_Mute");

            SetPropEditorCombo("Index By", "combo_IndexBy_BusChannel");
            if (data.Index_By == "Bus")
            {
                SetPropEditorCombo("Bus", "combo_Bus_1_" + data.M);
                for (int i = 0; i < data.N; i++)
                {
                    SetPropEditorCombo("Channel " + (i + 1) + " Level State", "combo_OFFON");
                    SetPropEditorCombo("Channel " + (i + 1) + " Delay State", "combo_OFFON");
                }
            }
            else
            {
                SetPropEditorCombo("Channel", "combo_Channel_1_" + data.N);
                for (int i = 0; i < data.M; i++)
                {
                    SetPropEditorCombo("Bus " + (i + 1) + " Level State", "combo_OFFON");
                    SetPropEditorCombo("Bus " + (i + 1) + " Delay State", "combo_OFFON");
                }
            }
        }

        /// <summary>
        /// "OML Max Open Mics" is editable only while OML_Enabled is true. The Room selector is
        /// added only when there is more than one room. RoomName is locked in run mode. Group gets
        /// a 0..31 combo but is always made read-only here.
        /// </summary>
        public void SetPropsEditorRoomCombiner()
        {
            var data = (DataRoomCombiner)CoreData;
            SetPropEditorCombo("LMH Enabled", "combo_NOYES");
            SetPropEditorCombo("OML Enabled", "combo_NOYES");
            EnableProperty("OML Max Open Mics", data.OML_Enabled);
            if (data.RoomCount > 1)
                SetPropEditorCombo("Room", "combo_Room_1_" + data.RoomCount);
            EnableProperty("RoomName", !View.RunMode);
            SetPropEditorCombo("Group", "combo_Group_0_31");
            EnableProperty("Group", false);
            SetPropEditorCombo("Mute In", "combo_Mute");
            SetPropEditorCombo("Mute Out", "combo_Mute");
            SetPropEditorCombo("Mute Source", "combo_Mute");
            SetPropEditorCombo("Source", "combo_Source_1_4");
        }

        /// <summary>
        /// The band range comes from the prototype's nPara, not from the module's data.
        /// </summary>
        public void SetPropsEditorEq()
        {
            SetPropEditorCombo("Band", "combo_Band_1_" + ModuleProto.nPara);
            SetPropEditorCombo("Bypass Band", "combo_NOYES");
            SetPropEditorCombo("Bypass All", "combo_NOYES");
        }

        /// <summary>
        /// The band range comes from data.N; for example, N = 10 gives "combo_Band_1_10".
        /// </summary>
        public void SetPropsEditorOctave()
        {
            var data = (DataOctave)CoreData;
            SetPropEditorCombo("Band", "combo_Band_1_" + data.N);
            SetPropEditorCombo("Bypass Band", "combo_NOYES");
            SetPropEditorCombo("Bypass All", "combo_NOYES");
        }

        /// <summary>
        /// Band, fix and bypass flags get yes/no combos, and the three filter parameters are then
        /// enabled only when fixing applies.
        /// </summary>
        public void SetPropsEditorFeedback()
        {
            var data = (DataFeedback)CoreData;
            SetPropEditorCombo("Band", "combo_Band_1_" + data.N);
            SetPropEditorCombo("Fix Band", "combo_NOYES");
            SetPropEditorCombo("Fix All", "combo_NOYES");
            SetPropEditorCombo("Bypass Band", "combo_NOYES");
            SetPropEditorCombo("Bypass All", "combo_NOYES");
            SetPropEditorCombo("Width", "combo_Width");
            // The filter parameters are editable only when every band is fixed or the currently
            // selected band is fixed. BandIndex must be a valid index into Fix_Band, or the lookup
            // throws.
            var b = (data.Fix_All || data.Fix_Band[data.BandIndex]);
            EnableProperty("Center Frequence (Hz)", b);
            EnableProperty("Filter Gain (dB)", b);
            EnableProperty("Bandwidth (octaves)", b);
        }

        public void SetPropsEditorHighLowPass()
        {
            var data = (DataHighLowPass)CoreData;
            // Is48 selects the alternate slope list "combo_Filter_Slope2"; otherwise the standard
            // "combo_Filter_Slope" is used.
            var combo = data.Is48 ? "combo_Filter_Slope2" : "combo_Filter_Slope";
            SetPropEditorCombo("Filter Type/Slope", combo);
            SetPropEditorCombo("Bypass", "combo_NOYES");
        }

        public void SetPropsEditorShelf()
        {
            SetPropEditorCombo("Bypass", "combo_NOYES");
        }

        public void SetPropsEditorAllPass()
        {
            DataAllPass data = (DataAllPass)CoreData;
            // With no bands (N of zero or less) no combos are assigned. The band range itself
            // comes from ModuleProto.nPara.
            if (data.N > 0)
            {
                SetPropEditorCombo("Band", "combo_Band_1_" + ModuleProto.nPara);
                SetPropEditorCombo("Bypass Band", "combo_NOYES");
                SetPropEditorCombo("Bypass All", "combo_NOYES");
            }
        }

        /// <summary>
        /// All filter type/slope rows share one list, chosen by Is48. Low and High outputs are
        /// always configured. nOut of 3 adds a Mid band, and nOut of 4 adds Low Mid and Mid High.
        /// Any other output count leaves only the two-way set.
        /// </summary>
        public void SetPropsEditorCrossover()
        {
            var data = (DataCrossover)CoreData;
            var filter = data.Is48 ? "combo_Filter_Slope2" : "combo_Filter_Slope";
            SetPropEditorCombo("Input", "combo_Mute");
            SetPropEditorCombo("Low Output", "combo_Mute");
            SetPropEditorCombo("Low Output Polarity", "combo_Invert");
            SetPropEditorCombo("High Output", "combo_Mute");
            SetPropEditorCombo("High Output Polarity", "combo_Invert");
            SetPropEditorCombo("Synchronize crossovers", "combo_NOYES");
            SetPropEditorCombo("Low LP Filter Type/Slope", filter);
            SetPropEditorCombo("High HP Filter Type/Slope", filter);
            if (ModuleProto.nOut == 3)
            {
                SetPropEditorCombo("Mid Output", "combo_Mute");
                SetPropEditorCombo("Mid Output Polarity", "combo_Invert");
                SetPropEditorCombo("Mid LP Filter Type/Slope", filter);
                SetPropEditorCombo("Mid HP Filter Type/Slope", filter);
            }
            else if (ModuleProto.nOut == 4)
            {
                SetPropEditorCombo("Low Mid Output", "combo_Mute");
                SetPropEditorCombo("Low Mid Output Polarity", "combo_Invert");
                SetPropEditorCombo("Mid High Output", "combo_Mute");
                SetPropEditorCombo("Mid High Output Polarity", "combo_Invert");
                SetPropEditorCombo("Low Mid LP Filter Type/Slope", filter);
                SetPropEditorCombo("Low Mid HP Filter Type/Slope", filter);
                SetPropEditorCombo("Mid High LP Filter Type/Slope", filter);
                SetPropEditorCombo("Mid High HP Filter Type/Slope", filter);
            }
        }

        public void SetPropsEditorLeveler()
        {
            SetPropEditorCombo("Bypass", "combo_NOYES");
        }

        public void SetPropsEditorComplimiter()
        {
            SetPropEditorCombo("Bypass", "combo_NOYES");
        }

        public void SetPropsEditorDucker()
        {
            // "Sense Level" is given the mute combo, the same as "Input".
            SetPropEditorCombo("Input", "combo_Mute");
            SetPropEditorCombo("Sense Level", "combo_Mute");
            SetPropEditorCombo("Enable Logic In", "combo_NOYES");
            SetPropEditorCombo("Invert Logic In", "combo_NOYES");
            SetPropEditorCombo("Enable Logic Out", "combo_NOYES");
            SetPropEditorCombo("Invert Logic Out", "combo_NOYES");
            SetPropEditorCombo("Mix Sense", "combo_NOYES");
            SetPropEditorCombo("Bypass", "combo_NOYES");
        }

        public void SetPropsEditorNoiseGate()
        {
            SetPropEditorCombo("Bypass", "combo_NOYES");
        }

        public void SetPropsEditorAnc()
        {
            SetPropEditorCombo("Program Mute", "combo_Mute");
            SetPropEditorCombo("Ambient Mute", "combo_Mute");
            SetPropEditorCombo("Bypass", "combo_NOYES");
        }

        public void SetPropsEditorAgc()
        {
            SetPropEditorCombo("Limiter", "combo_OFFON");
            SetPropEditorCombo("Bypass", "combo_NOYES");
            SetPropEditorCombo("Speech", "combo_OFFON");

            // Every field except Hold Time uses the shr type with a 0.1 step. Each has its own
            // range; for example, Minimum SNR spans 10 to 50.
            var field = CoreData.DataTbl.Fields.AddNumericField("Target Level(dBu)", "", MyNumericDataType.shr, -20, 20);
            field.EditorIncrement = 0.1m;
            field = CoreData.DataTbl.Fields.AddNumericField("Minimum Threshold(dBu)", "", MyNumericDataType.shr, -30, 20);
            field.EditorIncrement = 0.1m;
            // Hold Time is the one lng field, spanning 0 to 350000 and stepped by 100.
            field = CoreData.DataTbl.Fields.AddNumericField("Hold Time(s)", "", MyNumericDataType.lng, 0, 350000);
            field.EditorIncrement = 100m;
            field = CoreData.DataTbl.Fields.AddNumericField("Maximum Attenuation(dB)", "", MyNumericDataType.shr, 0, 30);
            field.EditorIncrement = 0.1m;
            field = CoreData.DataTbl.Fields.AddNumericField("Maximum Gain(dB)", "", MyNumericDataType.shr, 0, 30);
            field.EditorIncrement = 0.1m;
            field = CoreData.DataTbl.Fields.AddNumericField("Maximum Gain Adjustment Rate(dB/s)", "", MyNumericDataType.shr, 0, 15);
            field.EditorIncrement = 0.1m;
            field = CoreData.DataTbl.Fields.AddNumericField("Minimum SNR(dB)", "", MyNumericDataType.shr, 10, 50);
            field.EditorIncrement = 0.1m;
        }

        /// <summary>
        /// This method reads IndexBy, which is spelled differently from the Index_By used by the
        /// other modules. The selector ranges come from the prototype's nOut and nIn, while the
        /// loops use data.N and data.M. Any value other than "Outputs" takes the Inputs layout.
        /// </summary>
        public void SetPropsEditorRouter()
        {
            var data = (DataRouter)CoreData;
            SetPropEditorCombo("Index By", "combo_IndexBy_OutInputs");
            if (data.IndexBy == "Outputs")
            {
                SetPropEditorCombo("Outputs", "combo_Output_1_" + ModuleProto.nOut);
                for (int i = 0; i < data.N; i++)
                    SetPropEditorCombo("Input " + (i + 1), "combo_OFFON");
            }
            else
            {
                SetPropEditorCombo("Inputs", "combo_Input_1_" + ModuleProto.nIn);
                for (int i = 0; i < data.M; i++)
                    SetPropEditorCombo("Output " + (i + 1), "combo_OFFON");
            }
        }

        public void SetPropsEditorSource()
        {
            var data = (DataSource)CoreData;
            // Both the source and channel selectors are sized by the prototype's input count.
            SetPropEditorCombo("Selected Source", "combo_Source_1_" + ModuleProto.nIn);
            SetPropEditorCombo("Channel", "combo_1_" + ModuleProto.nIn);
        }

        public void SetPropsEditorDelay()
        {
            SetPropEditorCombo("Units", "combo_Units");
            SetPropEditorCombo("Bypass", "combo_NOYES");
            // Delay Time is always made read-only here, whatever the Units or Bypass values are.
            EnableProperty("Delay Time (ms)", false);
        }

        public void SetPropsEditorLevel()
        {
            var data = (DataLevel)CoreData;
            SetPropEditorCombo("Channel", "combo_1_" + ModuleProto.nIn);
            SetPropEditorCombo("Muted", "combo_NOYES");
            // The ramp-rate combo is assigned only while ramping is enabled for this module.
            if (data.RampEnabled)
                SetPropEditorCombo("Ramp Rate (ms)", "combo_Ramp_Rate");
        }

        public void SetPropsEditorMute()
        {
            SetPropEditorCombo("Channel", "combo_1_" + ModuleProto.nIn);
            SetPropEditorCombo("Muted", "combo_NOYES");
        }

        public void SetPropsEditorInvert()
        {
            SetPropEditorCombo("Channel", "combo_1_" + ModuleProto.nIn);
            SetPropEditorCombo("Invert", "combo_NOYES");
        }

        public void SetPropsEditorPreset()
        {
            var data = (DataPresetBtn)CoreData;
            // One repository combo is built from the view's preset list and passed as an object,
            // rather than by name, to every preset-button row. A change to View.ListPreset
            // therefore needs this method to run again to take effect.
            var combo = RepositoryLib.CreateRepositoryItemCombo(View.ListPreset);
            for (int i = 0; i < data.N; i++)
                SetPropEditorCombo("Preset Button " + (i + 1), combo);
        }

        public void SetPropsEditorLogicGate()
        {
            var data = (DataLogicGate)CoreData;
            // Only Flip Flop and Logic State gates get the per-channel "combo_Set" rows; every
            // other gate type gets no editor setup here.
            if (data.ModuleType == EnumModuleType.Control_Flip_Flop || data.ModuleType == EnumModuleType.Control_Logic_State)
            {
                for (int i = 0; i < data.N; i++)
                    SetPropEditorCombo("Channel " + (i + 1) + " State", "combo_Set");
            }
        }

        public void SetPropsEditorLogicDelay()
        {
            var data = (DataLogicDelay)CoreData;
            SetPropEditorCombo("Channel", "combo_1_" + data.N);
            SetPropEditorCombo("Bypass", "combo_NOYES");
        }

        public void SetPropsEditorCP8000()
        {
            SetPropEditorCombo("Mute After Start", "combo_NOYES");
        }

        public void SetPropsEditorCPE8000()
        {
            // Select Text can be edited only when the view is not in run mode.
            EnableProperty("Select Text", !View.RunMode);
        }

        public void SetPropsEditorCommand()
        {
            var data = (DataCommand)CoreData;
            SetPropEditorCombo("Input", "combo_Input_1_" + data.N);
        }

        public void SetPropsEditorSignal()
        {
            SetPropEditorCombo("Channel", "combo_1_" + ModuleProto.nIn);
        }

        public void SetPropsEditorPeak()
        {
            SetPropEditorCombo("Channel", "combo_1_" + ModuleProto.nIn);
            SetPropEditorCombo("Peak Hold", "combo_NOYES");
            SetPropEditorCombo("Indefinite Peak Hold", "combo_NOYES");
            // The as-cast leaves Hold Time untouched when CoreData is not a DataPeak. Enablement
            // follows channel 0's Peak_Hold flag, not the currently selected channel.
            var data = CoreData as DataPeak;
            if (data != null)
            {
                EnableProperty("Hold Time (ms)", data.Peak_Hold[0]);
            }
        }

        public void SetPropsEditorRMS()
        {
            SetPropEditorCombo("Channel", "combo_1_" + ModuleProto.nIn);
            SetPropEditorCombo("RMS Hold", "combo_NOYES");
            SetPropEditorCombo("Indefinite RMS Hold", "combo_NOYES");
            // Works the same way as the peak meter: it reads RMS_Hold[0] and skips enablement when
            // CoreData is not a DataRMS.
            var data = CoreData as DataRMS;
            if (data != null)
            {
                EnableProperty("Hold Time (ms)", data.RMS_Hold[0]);
            }
        }

        public void SetPropsEditorLogicMeter()
        {
            // The channel range uses the prototype's nTop count, not nIn.
            SetPropEditorCombo("Channel", "combo_1_" + ModuleProto.nTop);
        }

        public void SetPropsEditorTone()
        {
            SetPropEditorCombo("Mute", "combo_Mute");
            SetPropEditorCombo("Sweep", "combo_NOYES");
            SetPropEditorCombo("Sweep Interval", "combo_Sweep_Interval");

            // This reads the value the grid currently holds for Sweep. When it is "NO", the four
            // sweep-related rows are disabled; any other value leaves their editability as it was,
            // since nothing here re-enables them.
            if ("NO" == (string)GetPropertyValue("Sweep"))
            {
                EnableProperty("Start Frequency (Hz)", false);
                EnableProperty("Stop Frequency (Hz)", false);
                EnableProperty("Sweep Interval", false);
                EnableProperty("Time Interval", false);
            }
        }

        public void SetPropsEditorNoise()
        {
            SetPropEditorCombo("Mute", "combo_Mute");
        }

        /// <summary>
        /// A "Channel" edit selects which channel later edits apply to, and every other property
        /// edit writes only at data.ChannelIndex. Names not listed here are ignored.
        /// </summary>
        public void NotifyPropertyChangedDmInput(ModulePropertyDescriptor pd)
        {
            var data = (DataDmInput)CoreData;
            if (pd.Name == "Channel")
            {
                // The value is expected as "Channel " plus a one-based number. For example,
                // "Channel 3" becomes "3" after the prefix is stripped and ends up as index 2. Any
                // other format makes int.Parse throw.
                var channel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = channel;

                // Combo-backed properties receive display strings ("ON"/"OFF", "Muted"/"Unmuted",
                // "YES"/"NO"). Numeric ones receive the stored decimal directly, and Input Gain is
                // passed as text.
                SetPropertyValue("Input Gain(dB)", data.Input_Gain_dB[channel].ToString());
                SetPropertyValue("Phantom Power", data.Phantom_Power[channel] ? "ON" : "OFF");
                SetPropertyValue("Input", data.Input[channel] ? "Muted" : "Unmuted");
                SetPropertyValue("Input Level(dB)", data.Input_Level_dB[channel]);
                SetPropertyValue("Inverted", data.Inverted[channel] ? "YES" : "NO");
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[channel]);

                // Refreshing the grid makes the newly loaded channel's values visible.
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Input Gain(dB)")
            {
                // The gain comes back from the grid as text and is parsed, then cast to sbyte to
                // match the array's element type.
                data.Input_Gain_dB[data.ChannelIndex] = (sbyte)int.Parse((string)pd.Value);
            }
            else if (pd.Name == "Phantom Power")
            {
                // Only the exact strings "ON", "Muted" and "YES" map to true; any other text is
                // stored as false.
                data.Phantom_Power[data.ChannelIndex] = ((string)pd.Value == "ON");
            }
            else if (pd.Name == "Input")
            {
                data.Input[data.ChannelIndex] = ((string)pd.Value == "Muted");
            }
            else if (pd.Name == "Input Level(dB)")
            {
                data.Input_Level_dB[data.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Inverted")
            {
                data.Inverted[data.ChannelIndex] = ((string)pd.Value == "YES");
            }
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedDmOutput(ModulePropertyDescriptor pd)
        {
            var data = (DataDmOutput)CoreData;
            if (pd.Name == "Channel")
            {
                // Uses the same "Channel N" parsing as the DM input handler, producing a
                // zero-based index.
                var channel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = channel;

                SetPropertyValue("Output", data.Output[channel] ? "Muted" : "Unmuted");
                SetPropertyValue("Output Level(dB)", data.Output_Level_dB[channel]);
                SetPropertyValue("Inverted", data.Inverted[channel] ? "YES" : "NO");
                // Full Scale is sent to the grid as text and parsed back to sbyte on edit,
                // mirroring Input Gain on the DM input.
                SetPropertyValue("Full Scale(dBu)", data.Full_Scale_dBu[channel].ToString());
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[channel]);

                propertyGrid.Refresh();
            }
            else if (pd.Name == "Output")
            {
                data.Output[data.ChannelIndex] = ((string)pd.Value == "Muted");
            }
            else if (pd.Name == "Output Level(dB)")
            {
                data.Output_Level_dB[data.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Inverted")
            {
                data.Inverted[data.ChannelIndex] = ((string)pd.Value == "YES");
            }
            else if (pd.Name == "Full Scale(dBu)")
            {
                data.Full_Scale_dBu[data.ChannelIndex] = (sbyte)int.Parse((string)pd.Value);
            }
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedDmAec(ModulePropertyDescriptor pd)
        {
            var data = (DataDmAec)CoreData;
            if (pd.Name == "Channel")
            {
                // Besides loading the channel's values, this re-evaluates whether Non-linear
                // Processing is editable, because that depends on the new channel's AEC state.
                var channel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = channel;

                SetPropertyValue("AEC Enabled", (data.IsAecEnabled(channel) ? "YES" : "NO"));
                SetPropertyValue("Noise Reduction", data.NRValueToText(channel));
                // Non-linear processing is stored as an enum index and shown as that entry's
                // display text from the repository.
                SetPropertyValue("Non-linear Processing", CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, data.Nonlinear_Processing[channel]));
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[channel]);
                EnableProperty("Non-linear Processing", data.IsAecEnabled(channel));
                propertyGrid.Refresh();
            }
            else if (pd.Name == "AEC Enabled")
            {
                // Aec_Enabled holds both switches in one value. It is 1 for AEC only, 2 for noise
                // reduction only, 3 for both and 0 for neither. The current NR state is preserved;
                // for example, with NR already on, choosing "YES" stores 3 and choosing "NO"
                // stores 2.
                var c = data.ChannelIndex;
                var nr_enable = data.IsNREnabled(c);
                var aec_enable = (string)pd.Value == "YES";
                if (!nr_enable && !aec_enable)
                    data.Aec_Enabled[c] = 0;
                else if (!nr_enable & aec_enable)
                    data.Aec_Enabled[c] = 1;
                else if (nr_enable && !aec_enable)
                    data.Aec_Enabled[c] = 2;
                else if (nr_enable && aec_enable)
                    data.Aec_Enabled[c] = 3;
                // Non-linear Processing is then locked or unlocked to match the AEC state just
                // stored.
                EnableProperty("Non-linear Processing", data.IsAecEnabled(c));
            }
            else if (pd.Name == "Noise Reduction")
            {
                // Turning the noise-reduction text back into stored values is left to SetNRByText
                // on the data object.
                data.SetNRByText(data.ChannelIndex, (string)pd.Value);
            }
            else if (pd.Name == "Non-linear Processing")
            {
                // This does the reverse of the display mapping: the chosen text is looked up in
                // the enum list and its index is stored as sbyte.
                data.Nonlinear_Processing[data.ChannelIndex] = (sbyte)CRepositoryLib.Instance.IndexOfEnum((string)pd.Value, DT._enum_Non_linear_processing);
            }
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedUSBInput(ModulePropertyDescriptor pd)
        {
            var data = (DataUSBInput)CoreData;
            if (pd.Name == "Channel")
            {
                // Same parsing as the DM handlers. USB input has no gain or phantom power, so only
                // mute, level, polarity and identifier are loaded.
                var channel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = channel;

                SetPropertyValue("Input", data.Input[channel] ? "Muted" : "Unmuted");
                SetPropertyValue("Input Level(dB)", data.Input_Level_dB[channel]);
                SetPropertyValue("Inverted", data.Inverted[channel] ? "YES" : "NO");
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[channel]);

                propertyGrid.Refresh();
            }
            else if (pd.Name == "Input")
            {
                data.Input[data.ChannelIndex] = ((string)pd.Value == "Muted");
            }
            else if (pd.Name == "Input Level(dB)")
            {
                data.Input_Level_dB[data.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Inverted")
            {
                data.Inverted[data.ChannelIndex] = ((string)pd.Value == "YES");
            }
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedUSBOutput(ModulePropertyDescriptor pd)
        {
            var data = (DataUSBOutput)CoreData;
            if (pd.Name == "Channel")
            {
                // Same channel parsing as the other handlers; only mute, level, polarity and
                // identifier apply to USB outputs.
                var channel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = channel;

                SetPropertyValue("Output", data.Output[channel] ? "Muted" : "Unmuted");
                SetPropertyValue("Output Level(dB)", data.Output_Level_dB[channel]);
                SetPropertyValue("Inverted", data.Inverted[channel] ? "YES" : "NO");
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[channel]);

                propertyGrid.Refresh();
            }
            else if (pd.Name == "Output")
            {
                data.Output[data.ChannelIndex] = ((string)pd.Value == "Muted");
            }
            else if (pd.Name == "Output Level(dB)")
            {
                data.Output_Level_dB[data.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Inverted")
            {
                data.Inverted[data.ChannelIndex] = ((string)pd.Value == "YES");
            }
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedPassThrough(ModulePropertyDescriptor pd)
        {
            var data = (DataPassThrough)CoreData;
            // Only property names ending in "Identifier" are handled. The second space-separated
            // word is read as a one-based channel number; for example, a name whose second word is
            // "5" writes index 4. Names without a numeric second word make int.Parse throw.
            if (pd.Name.EndsWith("Identifier"))
            {
                var elems = pd.Name.Split(' ');
                var index = int.Parse(elems[1]) - 1;
                data.Channel_Identifier[index] = (string)pd.Value;
            }
        }
    }
}
