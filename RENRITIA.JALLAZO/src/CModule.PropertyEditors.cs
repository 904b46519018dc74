/*
 * Sets up the editors of each module type's property-grid rows and writes edits made in that grid
 * back into the module's typed core data. The SetPropsEditor methods attach combo editors to named
 * rows or enable and disable rows, mostly from the module prototype or data counts. The
 * NotifyPropertyChanged methods take a changed descriptor, dispatch on its Name and convert its
 * Value into the matching field or array slot. Many modules show one set of rows for a selected
 * channel, gate or bus. Picking that item stores a zero-based index in the data object and copies
 * that item's values into the shared rows. Later edits to those rows write at the stored index, so
 * the selection must happen before the edits. Most methods cast CoreData directly and throw
 * InvalidCastException when the module holds another data type.
 */
using System;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;

using RENRITIA.DrawLib;

using RENRITIA.JALLAZO;
using Node;

namespace RENRITIA.JALLAZO
{
    public partial class CModule : System.ComponentModel.ICustomTypeDescriptor, IReadWriteDSP
    {
        /// <summary>
        /// Gives the level module's Channel row a combo whose key is built from the prototype's
        /// input count (nIn of 8 gives "combo_1_8") and gives Muted the combo_NOYES editor. The
        /// ramp-rate row gets its combo only when the level data has RampEnabled set. The cast
        /// means CoreData must be a DataLevel.
        /// </summary>
        public void SetPropsEditorLevel()
        {
            var coreData = (DataLevel)CoreData;

            this.SetPropEditorCombo("Channel", "combo_1_" + this.ModuleProto.nIn.ToString());
            this.SetPropEditorCombo("Muted", "combo_NOYES");
            if (coreData.RampEnabled)
                this.SetPropEditorCombo("Ramp Rate (ms)", "combo_Ramp_Rate");
        }

        /// <summary>
        /// Sets the same channel and mute combos as the level variant but has no ramp row. It does
        /// not cast CoreData, so it runs whatever data type the module holds.
        /// </summary>
        public void SetPropsEditorMute()
        {
            this.SetPropEditorCombo("Channel", "combo_1_" + this.ModuleProto.nIn.ToString());
            this.SetPropEditorCombo("Muted", "combo_NOYES");
        }

        /// <summary>
        /// Like the mute variant, except that the combo_NOYES editor goes on the Invert row instead
        /// of Muted.
        /// </summary>
        public void SetPropsEditorInvert()
        {
            this.SetPropEditorCombo("Channel", "combo_1_" + this.ModuleProto.nIn.ToString());
            this.SetPropEditorCombo("Invert", "combo_NOYES");
        }

        public void SetPropsEditorPreset()
        {
            var coreData = (DataPresetBtn)CoreData;

            // One repository combo is built from the view's preset list, and that same instance is
            // attached to every preset-button row, numbered from 1 to N. An N of 0 attaches
            // nothing.
            var combo = RepositoryLib.CreateRepositoryItemCombo(View.ListPreset);
            for (int i = 0; i < coreData.N; i++)
                this.SetPropEditorCombo("Preset Button " + (i + 1).ToString(), combo);
        }

        public void SetPropsEditorLogicGate()
        {
            var coreData = (DataLogicGate)CoreData;

            // Only flip-flop and logic-state modules get "Channel k State" combos, for k from 1 to
            // N. Every other logic-gate type leaves its rows as they are.
            if (coreData.ModuleType == EnumModuleType.Control_Flip_Flop ||
                coreData.ModuleType == EnumModuleType.Control_Logic_State)
            {
                for (int i = 0; i < coreData.N; i++)
                    this.SetPropEditorCombo("Channel " + (i + 1).ToString() + " State", "combo_Set");
            }
        }

        public void SetPropsEditorLogicDelay()
        {
            var coreData = (DataLogicDelay)CoreData;
            // The channel range here comes from the delay data's N rather than from the module
            // prototype, so N of 4 gives "combo_1_4".
            this.SetPropEditorCombo("Channel", "combo_1_" + coreData.N.ToString());
            this.SetPropEditorCombo("Bypass", "combo_NOYES");
        }

        public void SetPropsEditorCP8000()
        {
            this.SetPropEditorCombo("Mute After Start", "combo_NOYES");
        }

        public void SetPropsEditorCPE8000()
        {
            // Select Text is editable only while the view is not in run mode. The cast throws if
            // View is not a CView.
            this.EnableProperty("Select Text", !((CView)View).RunMode);
        }

        public void SetPropsEditorCommand()
        {
            var coreData = (DataCommand)CoreData;
            // The Input combo key is built from the command data's N, so N of 3 gives
            // "combo_Input_1_3".
            this.SetPropEditorCombo("Input", "combo_Input_1_" + coreData.N.ToString());
        }

        public void SetPropsEditorSignal()
        {
            this.SetPropEditorCombo("Channel", "combo_1_" + this.ModuleProto.nIn.ToString());
        }

        public void SetPropsEditorPeak()
        {
            this.SetPropEditorCombo("Channel", "combo_1_" + this.ModuleProto.nIn.ToString());
            this.SetPropEditorCombo("Peak Hold", "combo_NOYES");
            this.SetPropEditorCombo("Indefinite Peak Hold", "combo_NOYES");
            // With the `as` cast, the combos are still set when the data is not a DataPeak, and
            // only the Hold Time step is skipped.
            var dataPeak = CoreData as DataPeak;
            if (dataPeak != null)
            {
                // Hold Time editability follows the first channel's Peak_Hold flag, whichever
                // channel is shown.
                this.EnableProperty("Hold Time (ms)", dataPeak.Peak_Hold[0]);
            }
        }

        public void SetPropsEditorRMS()
        {
            this.SetPropEditorCombo("Channel", "combo_1_" + this.ModuleProto.nIn.ToString());
            this.SetPropEditorCombo("RMS Hold", "combo_NOYES");
            this.SetPropEditorCombo("Indefinite RMS Hold", "combo_NOYES");
            // Mirrors the peak variant. Hold Time editability follows only the first channel's
            // RMS_Hold flag, and the step is skipped for data that is not a DataRMS.
            var dataRMS = CoreData as DataRMS;
            if (dataRMS != null)
            {
                this.EnableProperty("Hold Time (ms)", dataRMS.RMS_Hold[0]);
            }
        }

        public void SetPropsEditorLogicMeter()
        {
            // The channel range is taken from the prototype's nTop instead of nIn.
            this.SetPropEditorCombo("Channel", "combo_1_" + this.ModuleProto.nTop.ToString());
        }

        public void SetPropsEditorTone()
        {
            this.SetPropEditorCombo("Mute", "combo_Mute");
            this.SetPropEditorCombo("Sweep", "combo_NOYES");
            this.SetPropEditorCombo("Sweep Interval", "combo_Sweep_Interval");
            // Reads the Sweep row after its combo is set. When it reads "NO", the four sweep rows
            // are disabled. Nothing in this method enables them again when Sweep is YES, so they
            // keep whatever state they already had.
            if ("NO" == (string)GetPropertyValue("Sweep"))
            {
                this.EnableProperty("Start Frequency (Hz)", false);
                this.EnableProperty("Stop Frequency (Hz)", false);
                this.EnableProperty("Sweep Interval", false);
                this.EnableProperty("Time Interval", false);
            }
        }

        public void SetPropsEditorNoise()
        {
            this.SetPropEditorCombo("Mute", "combo_Mute");
        }

        #region Notification of property changed

        /// <summary>
        /// DM input modules show one set of rows for the selected channel. Picking "Channel 3"
        /// takes the text after the 8-character "Channel " prefix, parses "3" and stores index 2. A
        /// value without a numeric suffix makes int.Parse throw. Every other branch writes at
        /// ChannelIndex, so it changes whichever channel was picked last.
        /// </summary>
        public void NotifyPropertyChangedDmInput(ModulePropertyDescriptor pd)
        {
            var coreData = (DataDmInput)CoreData;

            if (pd.Name == "Channel")
            {
                var j = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                coreData.ChannelIndex = j;

                // Copies the selected channel's values into the shared rows. Flags become the same
                // texts ("ON", "Muted", "YES") that the edit branches below compare against.
                // Refresh is called after all rows are set.
                this.SetPropertyValue("Input Gain(dB)", coreData.Input_Gain_dB[j].ToString());
                this.SetPropertyValue("Phantom Power", coreData.Phantom_Power[j] ? "ON" : "OFF");
                this.SetPropertyValue("Input", coreData.Input[j] ? "Muted" : "Unmuted");
                this.SetPropertyValue("Input Level(dB)", coreData.Input_Level_dB[j]);
                this.SetPropertyValue("Inverted", coreData.Inverted[j] ? "YES" : "NO");
                this.SetPropertyValue("Channel Identifier", coreData.Channel_Identifier[j]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Input Gain(dB)")
            {
                // Gain arrives as text, is parsed as int and is then narrowed to sbyte. In an
                // unchecked context, values outside -128..127 wrap around.
                coreData.Input_Gain_dB[coreData.ChannelIndex] = (sbyte)int.Parse((string)pd.Value);
            }
            else if (pd.Name == "Phantom Power")
            {
                // Texts are compared exactly, so any text other than "ON" stores false. The Input
                // and Inverted branches follow the same rule with "Muted" and "YES".
                coreData.Phantom_Power[coreData.ChannelIndex] = (string)pd.Value == "ON";
            }
            else if (pd.Name == "Input")
            {
                coreData.Input[coreData.ChannelIndex] = (string)pd.Value == "Muted";
            }
            else if (pd.Name == "Input Level(dB)")
            {
                // The level arrives as a boxed decimal. Unboxing it as decimal throws
                // InvalidCastException if the grid boxed any other numeric type.
                coreData.Input_Level_dB[coreData.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Inverted")
            {
                coreData.Inverted[coreData.ChannelIndex] = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Channel Identifier")
            {
                coreData.Channel_Identifier[coreData.ChannelIndex] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedDmOutput(ModulePropertyDescriptor pd)
        {
            // Follows the same select-then-edit pattern as the DM input handler, for output
            // channels. Full Scale is text parsed to int and narrowed to sbyte, like input gain.
            var coreData = (DataDmOutput)CoreData;

            if (pd.Name == "Channel")
            {
                var j = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                coreData.ChannelIndex = j;

                this.SetPropertyValue("Output", coreData.Output[j] ? "Muted" : "Unmuted");
                this.SetPropertyValue("Output Level(dB)", coreData.Output_Level_dB[j]);
                this.SetPropertyValue("Inverted", coreData.Inverted[j] ? "YES" : "NO");
                this.SetPropertyValue("Full Scale(dBu)", coreData.Full_Scale_dBu[j].ToString());
                this.SetPropertyValue("Channel Identifier", coreData.Channel_Identifier[j]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Output")
            {
                coreData.Output[coreData.ChannelIndex] = (string)pd.Value == "Muted";
            }
            else if (pd.Name == "Output Level(dB)")
            {
                coreData.Output_Level_dB[coreData.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Inverted")
            {
                coreData.Inverted[coreData.ChannelIndex] = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Full Scale(dBu)")
            {
                coreData.Full_Scale_dBu[coreData.ChannelIndex] = (sbyte)int.Parse((string)pd.Value);
            }
            else if (pd.Name == "Channel Identifier")
            {
                coreData.Channel_Identifier[coreData.ChannelIndex] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedDmAec(ModulePropertyDescriptor pd)
        {
            var coreData = (DataDmAec)CoreData;

            if (pd.Name == "Channel")
            {
                var j = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                coreData.ChannelIndex = j;

                // The AEC and noise-reduction texts come from helper methods on the data.
                // Non-linear Processing shows the enum item at the stored index, and that row is
                // editable only for channels where IsAecEnabled is true.
                this.SetPropertyValue("AEC Enabled", coreData.IsAecEnabled(j) ? "YES" : "NO");
                this.SetPropertyValue("Noise Reduction", coreData.NRValueToText(j));
                this.SetPropertyValue("Non-linear Processing", CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, coreData.Nonlinear_Processing[j]));
                this.SetPropertyValue("Channel Identifier", coreData.Channel_Identifier[j]);
                this.EnableProperty("Non-linear Processing", coreData.IsAecEnabled(j));
                propertyGrid.Refresh();
            }
            else if (pd.Name == "AEC Enabled")
            {
                int i = coreData.ChannelIndex;
                var nrEnabled = coreData.IsNREnabled(i);
                var aecEnabled = (string)pd.Value == "YES";
                // Aec_Enabled holds both flags in one value. The channel's current NR state is
                // combined with the new AEC choice into 0 (neither), 1 (AEC only), 2 (NR only) or
                // 3 (both). Example: NR on and AEC switched to NO gives 2.
                if (nrEnabled == false && aecEnabled == false)
                    coreData.Aec_Enabled[i] = 0;
                else if (nrEnabled == false & aecEnabled == true)
                    coreData.Aec_Enabled[i] = 1;
                else if (nrEnabled == true && aecEnabled == false)
                    coreData.Aec_Enabled[i] = 2;
                else if (nrEnabled == true & aecEnabled == true)
                    coreData.Aec_Enabled[i] = 3;

                // Checked after the store, so the Non-linear Processing row follows the value just
                // written.
                this.EnableProperty("Non-linear Processing", coreData.IsAecEnabled(i));
            }
            else if (pd.Name == "Noise Reduction")
            {
                var channelIndex = coreData.ChannelIndex;
                // The chosen noise-reduction text is passed to the data object, which converts and
                // stores it for the selected channel.
                coreData.SetNRByText(channelIndex, (string)pd.Value);
            }
            else if (pd.Name == "Non-linear Processing")
            {
                // The selected enum text is turned back into its index in the
                // Non_linear_processing list and narrowed to sbyte.
                coreData.Nonlinear_Processing[coreData.ChannelIndex] = (sbyte)CRepositoryLib.Instance.IndexOfEnum((string)pd.Value, DT._enum_Non_linear_processing);
            }
            else if (pd.Name == "Channel Identifier")
            {
                coreData.Channel_Identifier[coreData.ChannelIndex] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedUSBInput(ModulePropertyDescriptor pd)
        {
            // Same channel-selection pattern as the DM input handler, without gain or phantom
            // power rows.
            var coreData = (DataUSBInput)CoreData;

            if (pd.Name == "Channel")
            {
                var j = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                coreData.ChannelIndex = j;

                this.SetPropertyValue("Input", coreData.Input[j] ? "Muted" : "Unmuted");
                this.SetPropertyValue("Input Level(dB)", coreData.Input_Level_dB[j]);
                this.SetPropertyValue("Inverted", coreData.Inverted[j] ? "YES" : "NO");
                this.SetPropertyValue("Channel Identifier", coreData.Channel_Identifier[j]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Input")
            {
                coreData.Input[coreData.ChannelIndex] = (string)pd.Value == "Muted";
            }
            else if (pd.Name == "Input Level(dB)")
            {
                coreData.Input_Level_dB[coreData.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Inverted")
            {
                coreData.Inverted[coreData.ChannelIndex] = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Channel Identifier")
            {
                coreData.Channel_Identifier[coreData.ChannelIndex] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedUSBOutput(ModulePropertyDescriptor pd)
        {
            // Same channel-selection pattern as the DM output handler, without the Full Scale row.
            var coreData = (DataUSBOutput)CoreData;

            if (pd.Name == "Channel")
            {
                var j = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                coreData.ChannelIndex = j;

                this.SetPropertyValue("Output", coreData.Output[j] ? "Muted" : "Unmuted");
                this.SetPropertyValue("Output Level(dB)", coreData.Output_Level_dB[j]);
                this.SetPropertyValue("Inverted", coreData.Inverted[j] ? "YES" : "NO");
                this.SetPropertyValue("Channel Identifier", coreData.Channel_Identifier[j]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Output")
            {
                coreData.Output[coreData.ChannelIndex] = (string)pd.Value == "Muted";
            }
            else if (pd.Name == "Output Level(dB)")
            {
                coreData.Output_Level_dB[coreData.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Inverted")
            {
                coreData.Inverted[coreData.ChannelIndex] = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Channel Identifier")
            {
                coreData.Channel_Identifier[coreData.ChannelIndex] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedPassThrough(ModulePropertyDescriptor pd)
        {
            var coreData = (DataPassThrough)CoreData;

            // Only rows whose name ends in "Identifier" are stored. The second space-separated
            // word is the one-based channel number, so "Channel 4 Identifier" writes index 3.
            if (pd.Name.EndsWith("Identifier"))
            {
                var stringArray = pd.Name.Split(new char[] { ' ' });
                var j = int.Parse(stringArray[1]) - 1;
                coreData.Channel_Identifier[j] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedAuto(ModulePropertyDescriptor pd)
        {
            // Dispatches on name prefixes. "Bus ..." rows edit the channel picked by the Channel
            // selector, "Channel N ..." rows edit channel N directly, and "Logic" and "Inverted"
            // edit the gate picked by the Gate selector.
            var coreData = (DataAuto)CoreData;

            if (pd.Name == "Index By")
            {
                // Index_By is stored before RebuildProperties is called, so a rebuild that reads
                // it sees the new mode.
                coreData.Index_By = (string)pd.Value;
                RebuildProperties();
            }
            else if (pd.Name.StartsWith("Bus "))
            {
                // "Bus ..." rows display the channel chosen in the Channel row, so the name's
                // suffix picks the array and ChannelIndex picks the slot.
                var j = coreData.ChannelIndex;
                if (pd.Name.EndsWith("Level State"))
                    coreData.Level_State[j] = (string)pd.Value == "ON";
                else if (pd.Name.EndsWith("Direct Output"))
                    coreData.Direct_Output[j] = (string)pd.Value;
                else if (pd.Name.EndsWith("Manual"))
                    coreData.Manual[j] = (string)pd.Value == "ON";
                else if (pd.Name.EndsWith("NOM Gain Enable"))
                    coreData.NOM_Gain_Enable[j] = (string)pd.Value == "ON";
                else if (pd.Name.EndsWith("Off Attenuation (dB)"))
                    coreData.Off_Attenuation_dB[j] = (decimal)pd.Value;
                else if (pd.Name.EndsWith("Gate Hold Time(ms)"))
                    coreData.Gate_Hold_Time[j] = (decimal)pd.Value;
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Channel")
            {
                // "Channel 2" gives ChannelIndex 1. The six "Bus 1" rows are then refilled from
                // that channel's slots, converting flags to ON/OFF.
                coreData.ChannelIndex = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                var k = coreData.ChannelIndex;
                this.SetPropertyValue("Bus 1 Level State", coreData.Level_State[k] ? "ON" : "OFF");
                this.SetPropertyValue("Bus 1 Direct Output", coreData.Direct_Output[k]);
                this.SetPropertyValue("Bus 1 Manual", coreData.Manual[k] ? "ON" : "OFF");
                this.SetPropertyValue("Bus 1 NOM Gain Enable", coreData.NOM_Gain_Enable[k] ? "ON" : "OFF");
                this.SetPropertyValue("Bus 1 Off Attenuation (dB)", coreData.Off_Attenuation_dB[k]);
                this.SetPropertyValue("Bus 1 Gate Hold Time(ms)", coreData.Gate_Hold_Time[k]);
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel "))
            {
                // For names like "Channel 5 Manual", the second word is the one-based channel, so
                // this writes index 4 without changing ChannelIndex.
                var stringArray = pd.Name.Split(new char[] { ' ' });
                int n = int.Parse(stringArray[1]) - 1;
                if (pd.Name.EndsWith("Level State"))
                    coreData.Level_State[n] = (string)pd.Value == "ON";
                else if (pd.Name.EndsWith("Direct Output"))
                    coreData.Direct_Output[n] = (string)pd.Value;
                else if (pd.Name.EndsWith("Manual"))
                    coreData.Manual[n] = (string)pd.Value == "ON";
                else if (pd.Name.EndsWith("NOM Gain Enable"))
                    coreData.NOM_Gain_Enable[n] = (string)pd.Value == "ON";
                else if (pd.Name.EndsWith("Off Attenuation (dB)"))
                    coreData.Off_Attenuation_dB[n] = (decimal)pd.Value;
                else if (pd.Name.EndsWith("Gate Hold Time(ms)"))
                    coreData.Gate_Hold_Time[n] = (decimal)pd.Value;
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Gate")
            {
                // "Gate 2" gives GateIndex 1, and the Logic and Inverted rows are refilled for
                // that gate. Later edits of those rows write at GateIndex, further below.
                coreData.GateIndex = int.Parse(((string)pd.Value).Substring("Gate ".Length)) - 1;
                var j = coreData.GateIndex;
                this.SetPropertyValue("Logic", coreData.Logic_Output[j]);
                this.SetPropertyValue("Inverted", coreData.Inverted[j] ? "ON" : "OFF");
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Input "))
            {
                var stringArray = pd.Name.Split(new char[] { ' ' });
                int j = int.Parse(stringArray[1]) - 1;
                // "Input 3" (two words) is the mute row and "Input 3 Identifier" is the name. Any
                // other longer name is treated as the level, and its value must be a boxed
                // decimal.
                if (stringArray.Length == 2)
                    coreData.Input[j] = (string)pd.Value == "Muted";
                else if (stringArray[2].StartsWith("Identifier"))
                    coreData.Input_Identifier[j] = (string)pd.Value;
                else
                    coreData.Input_Level_dB[j] = (decimal)pd.Value;
            }
            else if (pd.Name.StartsWith("Mix "))
            {
                // The suffix decides the field. "...Output" is the mix mute, "...Level" or
                // "...Level(dB)" is the mix level, and "...Identifier" is the mix name.
                if (pd.Name.EndsWith("Output"))
                    coreData.Mix_Output = (string)pd.Value == "Muted";
                else if (pd.Name.EndsWith("Level")
                    || pd.Name.EndsWith("Level(dB)"))
                    coreData.Mix_Level = (decimal)pd.Value;
                else if (pd.Name.EndsWith("Identifier"))
                    coreData.Mix_Identifier = (string)pd.Value;
            }
            else if (pd.Name.StartsWith("Output ") && pd.Name.EndsWith("Identifier"))
            {
                var stringArray = pd.Name.Split(new char[] { ' ' });
                int j = int.Parse(stringArray[1]) - 1;
                coreData.Output_Identifier[j] = (string)pd.Value;
            }
            else if (pd.Name.StartsWith("Ctrl Out ") && pd.Name.EndsWith("Identifier"))
            {
                var stringArray = pd.Name.Split(new char[] { ' ' });
                // In "Ctrl Out 2 Identifier" the number is the third word, so it is read from
                // index 2 of the split.
                int j = int.Parse(stringArray[2]) - 1;
                coreData.Ctrl_Out_Identifier[j] = (string)pd.Value;
            }
            else if (pd.Name == "Mic Logic")
            {
                coreData.Mic_Logic = (string)pd.Value;
            }
            else if (pd.Name == "Logic Outs Follow")
            {
                coreData.Logic_Outs_Follow = (string)pd.Value == "YES";
            }
            else if (pd.Name == "OML Enabled")
            {
                coreData.OML_Enabled = (string)pd.Value == "YES";
                // The OML Max Open Mics row is editable only while OML is enabled.
                this.EnableProperty("OML Max Open Mics", coreData.OML_Enabled);
            }
            else if (pd.Name == "OML Max Open Mics")
            {
                // The value must be a boxed int, or the unboxing cast throws.
                coreData.OML_Max_Open_Mics = (int)pd.Value;
            }
            else if (pd.Name == "Logic")
            {
                coreData.Logic_Output[coreData.GateIndex] = (string)pd.Value;
            }
            else if (pd.Name == "Inverted")
            {
                // Uses the gate chosen in the Gate row. Unlike the DM handlers, Inverted here uses
                // ON/OFF texts.
                coreData.Inverted[coreData.GateIndex] = (string)pd.Value == "ON";
            }
        }

        public void NotifyPropertyChangedAutoGainSharing(ModulePropertyDescriptor pd)
        {
            // Keeps Min <= Level <= Max for the mix and for each direct output. When an entered
            // value is clamped, the clamped value is also written back to its row so the grid
            // matches the stored data. Per-channel rows come in two forms: selector-based ("Input
            // Muted") or numbered ("Input 2 Muted"). The number of words in the name tells them
            // apart.
            var coreData = (DataAutoGainSharing)CoreData;

            if (pd.Name == "Gain Resp Time(ms)")
            {
                // The value must be a boxed byte. It is unboxed, widened to decimal and converted
                // back, so the stored byte equals the input.
                coreData.Gain_Resp_Time = Decimal.ToByte((decimal)(byte)pd.Value);
            }
            else if (pd.Name == "Mic Isolation")
            {
                coreData.Mic_Isolation = (decimal)pd.Value;
            }
            else if (pd.Name.StartsWith("Mix "))
            {
                if (pd.Name.EndsWith("Muted"))
                    coreData.Mix_Muted = (string)pd.Value == "Muted";
                else if (pd.Name.EndsWith("Level(dB)"))
                {
                    var l = (decimal)pd.Value;
                    // Example with Min -60 and Max 0: entering 6 stores 0 and shows 0 in the row,
                    // while entering -20 is stored unchanged.
                    if (l < coreData.Mix_LevelMin)
                    {
                        l = coreData.Mix_LevelMin;
                        this.SetPropertyValue("Mix Level(dB)", l);
                    }
                    else if (l > coreData.Mix_LevelMax)
                    {
                        l = coreData.Mix_LevelMax;
                        this.SetPropertyValue("Mix Level(dB)", l);
                    }
                    coreData.Mix_Level = l;
                }
                else if (pd.Name.EndsWith("Level Max(dB)"))
                {
                    // limit Max to be greater than or equal to Min
                    var l = (decimal)pd.Value;
                    // Example with Min -60: entering Max -70 stores -60. A Mix_Level of -10 is
                    // then above the new Max and is pulled down to -60 as well.
                    if (l < coreData.Mix_LevelMin)
                    {
                        l = coreData.Mix_LevelMin;
                        this.SetPropertyValue("Mix Level Max(dB)", l);
                    }
                    coreData.Mix_LevelMax = l;
                    // limit Mix_Level to be less than or equal to Max
                    if (coreData.Mix_Level > l)
                    {
                        coreData.Mix_Level = l;
                        this.SetPropertyValue("Mix Level(dB)", l);
                    }
                }
                else if (pd.Name.EndsWith("Level Min(dB)"))
                {
                    // limit Min to be less than or equal to Max
                    var l = (decimal)pd.Value;
                    // Mirror of the Max branch. A Min above Max is clamped to Max, then a level
                    // below the new Min is raised to it.
                    if (l > coreData.Mix_LevelMax)
                    {
                        l = coreData.Mix_LevelMax;
                        this.SetPropertyValue("Mix Level Min(dB)", l);
                    }
                    coreData.Mix_LevelMin = l;
                    // limit Mix_Level to be greater than or equal to Min
                    if (coreData.Mix_Level < l)
                    {
                        coreData.Mix_Level = l;
                        this.SetPropertyValue("Mix Level(dB)", l);
                    }
                }
                else if (pd.Name.EndsWith("Identifier"))
                    coreData.Mix_Identifier = (string)pd.Value;
            }
            else if (pd.Name == "Index By")
            {
                coreData.Index_By = (string)pd.Value;
                RebuildProperties();
            }
            else if (pd.Name == "Channel")
            {
                // "Channel 4" gives index 3 and refills the selector-based rows. Direct-output
                // rows are refilled only when EnableDirectOutputs is true.
                coreData.ChannelIndex = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;

                int j = coreData.ChannelIndex;
                this.SetPropertyValue("Input Muted", coreData.InputMuted[j] ? "Muted" : "Unmuted");
                this.SetPropertyValue("Input Identifier", coreData.Input_Identifier[j]);
                this.SetPropertyValue("State", coreData.State[j] ? "ON" : "OFF");
                if (coreData.EnableDirectOutputs == true)
                {
                    this.SetPropertyValue("Direct Output Muted", coreData.DirectOutput_Muted[j] ? "Muted" : "Unmuted");
                    this.SetPropertyValue("Direct Output Level(dB)", coreData.DirectOutput_Level[j]);
                    this.SetPropertyValue("Direct Output Level Max(dB)", coreData.DirectOutput_LevelMax[j]);
                    this.SetPropertyValue("Direct Output Level Min(dB)", coreData.DirectOutput_LevelMin[j]);
                    this.SetPropertyValue("Direct Output Identifier", coreData.DirectOutput_Identifier[j]);
                }
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Input "))
            {
                // "Input Muted" splits to ["Muted"] and uses the selected channel. "Input 2
                // Identifier" splits to ["2","Identifier"] and uses index 1. Keys other than Muted
                // and Identifier are ignored.
                var stringArray = pd.Name.Substring("Input ".Length).Split(new char[] { ' ' });
                int j;
                string key;
                if (stringArray.Length == 1)
                {
                    j = coreData.ChannelIndex;
                    key = stringArray[0];
                }
                else
                {
                    j = int.Parse(stringArray[0]) - 1;
                    key = stringArray[1];
                }
                if (key == "Muted")
                    coreData.InputMuted[j] = (string)pd.Value == "Muted";
                else if (key == "Identifier")
                    coreData.Input_Identifier[j] = (string)pd.Value;
            }
            else if (pd.Name.StartsWith("State"))
            {
                // "State" leaves an empty string, which splits to one element, so the selected
                // channel is used. "State 3" leaves " 3", which splits to ["", "3"], so index 2 is
                // used.
                var stringArray = pd.Name.Substring("State".Length).Split(new char[] { ' ' });
                int j;
                if (stringArray.Length == 1)
                {
                    j = coreData.ChannelIndex;
                }
                else
                {
                    j = int.Parse(stringArray[1]) - 1;
                }
                coreData.State[j] = (string)pd.Value == "ON";
            }
            else if (pd.Name.StartsWith("Direct Output "))
            {
                // The word count after "Direct Output " differs by suffix. "Level(dB)" is one word
                // and "Level Max(dB)" is two, so "Direct Output 2 Level(dB)" splits to 2 elements
                // while "Direct Output 2 Level Max(dB)" splits to 3. This is why the branches
                // below compare against different lengths.
                var stringArray = pd.Name.Substring("Direct Output ".Length).Split(new char[] { ' ' });
                int j;
                if (pd.Name.EndsWith("Muted"))
                {
                    j = stringArray.Length == 1 ? coreData.ChannelIndex : int.Parse(stringArray[0]) - 1;
                    coreData.DirectOutput_Muted[j] = (string)pd.Value == "Muted";
                }
                else if (pd.Name.EndsWith("Level(dB)"))
                {
                    j = stringArray.Length == 1 ? coreData.ChannelIndex : int.Parse(stringArray[0]) - 1;
                    var l = (decimal)pd.Value;
                    // The level is clamped to that channel's own Min and Max. The clamped value is
                    // written back to the same row form that was edited, numbered or
                    // selector-based.
                    if (l < coreData.DirectOutput_LevelMin[j])
                    {
                        l = coreData.DirectOutput_LevelMin[j];
                        if (stringArray.Length == 2)
                            this.SetPropertyValue("Direct Output " + (j + 1).ToString() + " Level(dB)", l);
                        else
                            this.SetPropertyValue("Direct Output Level(dB)", l);
                    }
                    else if (l > coreData.DirectOutput_LevelMax[j])
                    {
                        l = coreData.DirectOutput_LevelMax[j];
                        if (stringArray.Length == 2)
                            this.SetPropertyValue("Direct Output " + (j + 1).ToString() + " Level(dB)", l);
                        else
                            this.SetPropertyValue("Direct Output Level(dB)", l);
                    }
                    coreData.DirectOutput_Level[j] = l;
                }
                else if (pd.Name.EndsWith("Level Max(dB)"))
                {
                    // A length of 2 means the name was just "Level Max(dB)", so the selected
                    // channel is used. A length of 3 means a leading channel number was given.
                    j = stringArray.Length == 2 ? coreData.ChannelIndex : int.Parse(stringArray[0]) - 1;
                    var l = (decimal)pd.Value;
                    // limit Max to be greater than or equal to Min
                    if (l < coreData.DirectOutput_LevelMin[j])
                    {
                        l = coreData.DirectOutput_LevelMin[j];
                        if (stringArray.Length == 3)
                            this.SetPropertyValue("Direct Output " + (j + 1).ToString() + " Level Max(dB)", l);
                        else
                            this.SetPropertyValue("Direct Output Level Max(dB)", l);
                    }
                    // After Max is stored, a level above it is pulled down. The new level is
                    // written to the level row in the same numbering style as the edited row.
                    coreData.DirectOutput_LevelMax[j] = l;
                    // limit Level to be less than or equal to Max
                    if (coreData.DirectOutput_Level[j] > l)
                    {
                        coreData.DirectOutput_Level[j] = l;
                        if (stringArray.Length == 3)
                            this.SetPropertyValue("Direct Output " + (j + 1).ToString() + " Level(dB)", l);
                        else
                            this.SetPropertyValue("Direct Output Level(dB)", l);
                    }
                }
                else if (pd.Name.EndsWith("Level Min(dB)"))
                {
                    // Mirror of the Max branch. Min is clamped to Max, then a level below the new
                    // Min is raised to it.
                    j = stringArray.Length == 2 ? coreData.ChannelIndex : int.Parse(stringArray[0]) - 1;
                    var l = (decimal)pd.Value;
                    // limit Min to be less than or equal to Max
                    if (l > coreData.DirectOutput_LevelMax[j])
                    {
                        l = coreData.DirectOutput_LevelMax[j];
                        if (stringArray.Length == 3)
                            this.SetPropertyValue("Direct Output " + (j + 1).ToString() + " Level Min(dB)", l);
                        else
                            this.SetPropertyValue("Direct Output Level Min(dB)", l);
                    }
                    coreData.DirectOutput_LevelMin[j] = l;
                    // limit Level to be greater than or equal to Min
                    if (coreData.DirectOutput_Level[j] < l)
                    {
                        coreData.DirectOutput_Level[j] = l;
                        if (stringArray.Length == 3)
                            this.SetPropertyValue("Direct Output " + (j + 1).ToString() + " Level(dB)", l);
                        else
                            this.SetPropertyValue("Direct Output Level(dB)", l);
                    }
                }
                else if (pd.Name.EndsWith("Identifier"))
                {
                    // A single word ("Identifier") means the selected channel; otherwise the
                    // leading number picks the channel.
                    j = stringArray.Length == 1 ? coreData.ChannelIndex : int.Parse(stringArray[0]) - 1;
                    coreData.DirectOutput_Identifier[j] = (string)pd.Value;
                }
            }
        }

        public void NotifyPropertyChangedStandard(ModulePropertyDescriptor pd)
        {
            // Level_State is a [channel, bus] grid that can be viewed two ways. Picking a Bus
            // fills the N "Channel k Level State" rows with that bus's column. Picking a Channel
            // fills the M "Bus k Level State" rows with that channel's row.
            var coreData = (DataStandard)CoreData;

            if (pd.Name == "Index By")
            {
                coreData.Index_By = (string)pd.Value;
                RebuildProperties();
            }
            else if (pd.Name == "Bus")
            {
                coreData.Bus = (string)pd.Value;
                // "Bus 2" gives BusIndex 1. Every channel row then shows its state on bus 2.
                coreData.BusIndex = int.Parse(coreData.Bus.Substring("Bus ".Length)) - 1;

                for (int i = 0; i < coreData.N; i++)
                    this.SetPropertyValue("Channel " + (i + 1).ToString() + " Level State", coreData.Level_State[i, coreData.BusIndex] ? "ON" : "OFF");
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus "))
            {
                var stringArray = pd.Name.Split(new char[] { ' ' });
                // "Bus 3 Level State" sets bus index 2 for the channel chosen in the Channel row.
                int j = int.Parse(stringArray[1]) - 1;
                coreData.Level_State[coreData.ChannelIndex, j] = (string)pd.Value == "ON";
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Channel")
            {
                coreData.Channel = (string)pd.Value;
                // Stores both the channel text and its zero-based index, then refills all M bus
                // rows from that channel's row of the grid.
                coreData.ChannelIndex = int.Parse(coreData.Channel.Substring("Channel ".Length)) - 1;
                for (int i = 0; i < coreData.M; i++)
                    this.SetPropertyValue("Bus " + (i + 1).ToString() + " Level State", coreData.Level_State[coreData.ChannelIndex, i] ? "ON" : "OFF");
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel "))
            {
                var stringArray = pd.Name.Split(new char[] { ' ' });
                // "Channel 5 Level State" sets channel index 4 on the bus chosen in the Bus row.
                int j = int.Parse(stringArray[1]) - 1;
                coreData.Level_State[j, coreData.BusIndex] = (string)pd.Value == "ON";
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Input "))
            {
                var stringArray = pd.Name.Split(new char[] { ' ' });
                int j = int.Parse(stringArray[1]) - 1;
                // Uses the same word-count rule as the auto-mixer inputs. Two words set the mute,
                // an "Identifier" third word sets the name, and anything else sets the decimal
                // level.
                if (stringArray.Length == 2)
                    coreData.Input_I[j] = (string)pd.Value == "Muted";
                else if (stringArray[2].StartsWith("Identifier"))
                    coreData.Input_I_Identifier[j] = (string)pd.Value;
                else
                    coreData.Input_I_Level_dB[j] = (decimal)pd.Value;
            }
            else if (pd.Name.StartsWith("Output "))
            {
                var stringArray = pd.Name.Split(new char[] { ' ' });
                int j = int.Parse(stringArray[1]) - 1;
                // Same word-count rule, applied to the output arrays.
                if (stringArray.Length == 2)
                    coreData.Output_I[j] = (string)pd.Value == "Muted";
                else if (stringArray[2].StartsWith("Identifier"))
                    coreData.Output_I_Identifier[j] = (string)pd.Value;
                else
                    coreData.Output_I_Level_dB[j] = (decimal)pd.Value;
            }
        }
        #endregion

    }
}
