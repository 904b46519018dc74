/*
 * Applies edits from the module's property grid to the module's data object. Each handler casts
 * the shared CoreData to one module-specific data class, matches the edited descriptor's display
 * name, and writes the descriptor's value into the matching field; any name that matches no branch
 * changes nothing. Choice rows are turned into booleans by comparing against one exact string
 * ("YES", "ON", "Muted", "Set"), so any other text counts as false. Many modules keep per-channel
 * arrays plus a ChannelIndex chosen by a "Channel" or "Input" selector row. Changing the selector
 * copies that slot's stored values into the shared grid rows, and later edits write into the slot
 * at the current index, so the selector must be set before those edits. Some handlers keep
 * ordering rules between fields by clamping the entered value and writing the corrected value back
 * to the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Linq;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Xml.Serialization;
using System.Drawing.Design;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using RENRITIA.DrawLib;

namespace IXRATOR
{
    public partial class CModule : ICustomTypeDescriptor, Node.IReadWriteDSP
    {
        #region configuration
        /// <summary>
        /// Handler for the module whose CoreData is a DataAnc. The cast throws InvalidCastException
        /// if CoreData is any other type, so it may only be called for that module kind. Every
        /// branch is a direct one-to-one copy with no cross-field checks.
        /// </summary>
        public void NotifyPropertyChangedAnc(ModulePropertyDescriptor pd)
        {
            DataAnc _data = (DataAnc)CoreData;

            if (pd.Name == "Program Mute")
            {
                // Only the exact text "Muted" gives true; every other choice string, including a
                // differently cased one, stores false.
                _data.Program_Mute = (string)pd.Value == "Muted";
            }
            else if (pd.Name == "Program Level")
            {
                // (decimal)pd.Value is an unboxing cast, so the row must hold a boxed decimal; a
                // boxed int or double here would throw InvalidCastException rather than convert.
                _data.Program_Level = (decimal)pd.Value;
            }
            else if (pd.Name == "Program Label")
            {
                _data.Program_Label = (string)pd.Value;
            }
            else if (pd.Name == "Program Identifier")
            {
                _data.Program_Identifier = (string)pd.Value;
            }
            else if (pd.Name == "Ambient Mute")
            {
                _data.Ambient_Mute = (string)pd.Value == "Muted";
            }
            else if (pd.Name == "Ambient Level")
            {
                _data.Ambient_Level = (decimal)pd.Value;
            }
            else if (pd.Name == "Ambient Threshold")
            {
                _data.Ambient_Threshold = (decimal)pd.Value;
            }
            else if (pd.Name == "Ambient Response Time")
            {
                _data.Ambient_Response_Time = (decimal)pd.Value;
            }
            else if (pd.Name == "Ambient Label")
            {
                _data.Ambient_Label = (string)pd.Value;
            }
            else if (pd.Name == "Ambient Identifier")
            {
                _data.Ambient_Identifier = (string)pd.Value;
            }
            else if (pd.Name == "Minimum Gain")
            {
                _data.Minimum_Gain = (decimal)pd.Value;
            }
            else if (pd.Name == "Maximum Gain")
            {
                _data.Maximum_Gain = (decimal)pd.Value;
            }
            else if (pd.Name == "Gain Ratio")
            {
                _data.Gain_Ratio = (decimal)pd.Value;
            }
            else if (pd.Name == "Time")
            {
                _data.Time = (decimal)pd.Value;
            }
            else if (pd.Name == "Gain Label")
            {
                _data.Gain_Label = (string)pd.Value;
            }
            else if (pd.Name == "Bypass")
            {
                // Bypass uses "YES" as its true string, unlike the mute rows above, which use
                // "Muted".
                _data.Bypass = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Output Identifier")
            {
                _data.Output_Identifier = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the module whose CoreData is a DataAgc. Besides plain copies, it keeps
        /// Minimum Threshold at or below Target Level from both directions, whichever of the two
        /// the user edits.
        /// </summary>
        public void NotifyPropertyChangedAgc(ModulePropertyDescriptor pd)
        {
            DataAgc _data = (DataAgc)CoreData;
           
            if (pd.Name == "Target Level(dBu)")
            {
                _data.Target_Level = (decimal)pd.Value;
                // Lowering the target below the current threshold drags the threshold down with
                // it. Example: threshold -30, new target -40, so the threshold becomes -40 and its
                // row is rewritten to show -40.
                if (_data.Minimum_Threshold > _data.Target_Level)
                {
                    _data.Minimum_Threshold = _data.Target_Level;
                    // Pushes the corrected threshold into its grid row so the display matches the
                    // stored value instead of the stale one.
                    SetPropertyValueImmediately("Minimum Threshold(dBu)", _data.Minimum_Threshold);
                }
            }
            else if (pd.Name == "Minimum Threshold(dBu)")
            {

                decimal _decAttempt = (decimal)pd.Value;
                // An attempted threshold above the target is clamped to the target; equal values
                // are allowed. Example: target -20, entry -10, so -20 is stored and shown; an
                // entry of -25 is stored as given.
                if (_decAttempt > _data.Target_Level)
                {
                    _data.Minimum_Threshold = _data.Target_Level;
                    SetPropertyValueImmediately("Minimum Threshold(dBu)", _data.Minimum_Threshold);
                }
                else
                {
                    _data.Minimum_Threshold = (decimal) pd.Value;
                }
            }
            else if (pd.Name == "Hold Time(s)")
            {
                // Decimal.ToInt32 truncates toward zero, so 2.7 s becomes 2 and -2.7 becomes -2;
                // values outside the int range throw OverflowException.
                _data.Hold_Time = Decimal.ToInt32((decimal)pd.Value);
            }
            else if (pd.Name == "Maximum Attenuation(dB)")
            {
                _data.Maximum_Attenuation = (decimal)pd.Value;
            }
            else if (pd.Name == "Maximum Gain(dB)")
            {
                _data.Maximum_Gain = (decimal)pd.Value;
            }
            else if (pd.Name == "Maximum Gain Adjustment Rate(dB/s)")
            {
                _data.Maximum_Gain_Adjustment_Rate= (decimal)pd.Value;
            }
            else if (pd.Name == "Limiter")
            {
                // Limiter and Speech use "ON" as their true string.
                _data.Limiter = (string)pd.Value == "ON";
            }
            else if (pd.Name == "Bypass")
            {
                _data.Bypass = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Speech")
            {
                _data.Speech = (string)pd.Value == "ON";
            }
            else if (pd.Name == "Minimum SNR(dB)")
            {
                _data.Minimum_SNR = (decimal)pd.Value;
            }
            else if (pd.Name == "Input Identifier")
            {
                _data.Input_Identifier = (string)pd.Value;
            }
            else if (pd.Name == "Side Chain Identifier")
            {
                _data.SideChain_Identifier = (string)pd.Value;
            }
            else if (pd.Name == "Output Identifier")
            {
                _data.Output_Identifier = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the router, whose data holds a bool matrix On[input, output] with N inputs
        /// and M outputs. "Inputs" and "Outputs" are selector rows that pick which matrix row or
        /// column the per-name "Output k" / "Input k" rows currently show and edit.
        /// </summary>
        public void NotifyPropertyChangedRouter(ModulePropertyDescriptor pd)
        {
            DataRouter _data = (DataRouter)CoreData;

            if (pd.Name == "Index By")
            {
                // Changing the index mode rebuilds the whole property set inside
                // BeginUpdate/EndUpdate. The grid is detached, its rows cleared, the property list
                // rebuilt with Appearance first, and only then reattached. SetAllPropsEditor runs
                // after SelectedObject is set again, so it works on the rebuilt rows.
                _data.IndexBy = (string)pd.Value;
                propertyGrid.BeginUpdate();
                propertyGrid.SelectedObject = null;
                propertyGrid.Rows.Clear();

                //recreate properties
                ClearProperties();
                AddProperty("Appearance", this.Node.Appearance, "Module Attributes", "");
                CreatePropertiesRouter();
                propertyGrid.SelectedObject = this;
                SetAllPropsEditor(propertyGrid);
                propertyGrid.EndUpdate();
            }
            else if (pd.Name == "Inputs")
            {
                // The selector value has the form "Input k"; the text after the prefix is parsed
                // and made zero-based. Example: "Input 3" gives "3", so index 2. Any text whose
                // tail is not an integer makes int.Parse throw FormatException.
                _data.InputsIndex = int.Parse(((string)pd.Value).Substring("Input ".Length)) - 1;
                //refresh changes!
                for (int i = 0; i < _data.M; i++)
                {
                    // Shows matrix row InputsIndex in the M output rows. Example: InputsIndex 2
                    // and On[2,0] true make row "Output 1" read "ON".
                    SetPropertyValue("Output " + (i + 1).ToString(), _data.On[_data.InputsIndex, i] ? "ON" : "OFF");
                }
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Outputs")
            {
                // Mirror of the Inputs selector: "Output 4" gives column index 3, and the N input
                // rows are refreshed from that column.
                _data.OutputsIndex = int.Parse(((string)pd.Value).Substring("Output ".Length)) - 1;
                //refresh changes!
                for (int i = 0; i < _data.N; i++)
                {
                    SetPropertyValue("Input " + (i + 1).ToString(), _data.On[i, _data.OutputsIndex] ? "ON" : "OFF");
                }
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Input ") && pd.Name.EndsWith("Identifier"))
            {
                string[] _strToken = pd.Name.Split(' ');
                // Split on spaces puts the number in token 1. Example: "Input 2 Identifier" gives
                // {"Input","2","Identifier"}, so index 1.
                int _iInput = int.Parse(_strToken[1]) - 1;
                _data.InputIdentifier[_iInput] = (string)pd.Value;
            }
            else if (pd.Name.StartsWith("Input "))
            {
                // A row named "Input k" in the Outputs view toggles cell [k-1, OutputsIndex], the
                // cell linking that input to the currently selected output.
                string[] _strToken = pd.Name.Split(' ');
                int _iInput = int.Parse(_strToken[1]) - 1;

                bool pb = (string)pd.Value == "ON";
                int pi = _data.OutputsIndex;

                _data.On[_iInput, pi] = pb;

                //for routing change - uncheck other inputs that were connected at the same time
                if (pb == true)
                {
                    // Turning an input ON clears every other input in the same output column, so
                    // an output ends up fed by at most one input. Turning one OFF touches no other
                    // cell, so a column may end with no input on. Example: input 2 already on for
                    // output 1, user turns input 3 on, so On[1,0] becomes false.
                    for (int i = 0; i < _data.N; i++)
                    {
                        if (i != _iInput)
                        {
                            if (_data.On[i, pi])
                            {
                                _data.On[i, pi] = false;
                                // The cleared inputs are visible rows in this view, so each one is
                                // rewritten to "OFF" to keep the grid in step with the matrix.
                                SetPropertyValue("Input " + (i + 1).ToString(), "OFF");
                            }
                        }
                    }
                }

            }


            else if (pd.Name.StartsWith("Output ") && pd.Name.EndsWith("Identifier"))
            {
                // Same token parsing as the input identifiers: "Output 5 Identifier" writes
                // OutputIdentifier[4].
                string[] _strToken = pd.Name.Split(' ');
                int _iOutput = int.Parse(_strToken[1]) - 1;
                _data.OutputIdentifier[_iOutput] = (string)pd.Value;
            }
            else if (pd.Name.StartsWith("Output "))
            {
                string[] _strToken = pd.Name.Split(' ');
                int _iOutput = int.Parse(_strToken[1]) - 1;

                bool pb = (string)pd.Value == "ON";
                // A row named "Output k" in the Inputs view toggles cell [InputsIndex, k-1].
                int pi = _data.InputsIndex;

                _data.On[pi, _iOutput] = pb;

                //for routing change - uncheck other outputs that were connected at the same time
                if (pb == true)
                {
                    // Enabling this output for the selected input clears the same output for every
                    // other input, walking all N rows of column _iOutput. No grid rows are
                    // rewritten, because in this view the grid shows only the selected input's
                    // outputs and none of the cleared cells are on screen.
                    for (int i = 0; i < _data.N; i++)
                    {
                        if (i != pi)
                        {
                            if (_data.On[i, _iOutput])
                            {
                                _data.On[i, _iOutput] = false;

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for the source selector module. It keeps per-channel level, label and identifier
        /// arrays behind ChannelIndex. Selected_Source is a one-based position into Source_Label,
        /// with 0 meaning "None".
        /// </summary>
        public void NotifyPropertyChangedSource(ModulePropertyDescriptor pd)
        {
            DataSource _data = (DataSource)CoreData;

            if (pd.Name == "Channel")
            {
                // "Channel 2" gives index 1. The three refreshes that follow load that channel's
                // stored values into the shared rows.
                int _intChannel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                _data.ChannelIndex = _intChannel;
                //refresh changes!
                SetPropertyValue("Level (dB)", _data.Level_dB[_intChannel]);
                SetPropertyValue("Source Label", _data.Source_Label[_intChannel]);
                SetPropertyValue("Input Identifier", _data.InputIdentifier[_intChannel]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Selected Source")
            {
                string _strValue = (string)pd.Value;
                if (_strValue == "None")
                    _data.Selected_Source = 0;
                else
                {
                    // The chosen label is looked up by text, so with duplicate labels the first
                    // match wins. A label not found gives -1, and Selected_Source is then left
                    // unchanged. Example: labels {"A","B","C"} and choice "B" give index 1, stored
                    // as 2.
                    int _intSel = Array.IndexOf(_data.Source_Label, _strValue);
                    if (_intSel >= 0)
                        _data.Selected_Source = (byte)(_intSel + 1);
                }
            }
            else if (pd.Name == "Level (dB)")
            {
                _data.Level_dB[_data.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Source Label")
            {
                // After a label is renamed, the selected-source row is re-sent so it shows the new
                // text if the renamed channel is the selected one.
                _data.Source_Label[_data.ChannelIndex] = (string)pd.Value;
                //update selected source
                if (_data.Selected_Source > 0)
                    SetPropertyValue("Selected Source", _data.Source_Label[_data.Selected_Source - 1]);
                // The combo list is rebuilt as "None" followed by all labels in channel order, so
                // combo position p matches Selected_Source value p. Example: {"None","A","B","C"}
                // puts "B" at position 2.
                List<string> _list = new List<string>();
                _list.Add("None");
                _list.AddRange(_data.Source_Label);
                SetPropEditorCombo("Selected Source", _list.ToArray());
            }
            else if (pd.Name == "Input Identifier")
            {
                _data.InputIdentifier[_data.ChannelIndex] = (string)pd.Value;
            }
            else if (pd.Name == "Output Identifier")
            {
                // Unlike the input identifiers, the output identifier is a single value, not
                // indexed by channel.
                _data.OutputIdentifier = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the delay module, where the entered value and its unit are stored separately
        /// and the millisecond time is read back from DataDelay.
        /// </summary>
        public void NotifyPropertyChangedDelay(ModulePropertyDescriptor pd)
        {
            DataDelay _data = (DataDelay)CoreData;

            if (pd.Name == "Delay Value")
            {
                _data.Delay_Value = (decimal)pd.Value;
                // The time row is not computed here; Delay_Time_ms is read from the data object
                // after the new value is stored and pushed to the grid.
                SetPropertyValueImmediately("Delay Time (ms)", _data.Delay_Time_ms);
            }
            else if (pd.Name == "Units")
            {
                _data.Units = (string)pd.Value;
                // After the unit is stored, Delay_Value is reread from DataDelay and written back
                // to its row, so the grid shows whatever value the data object holds under the new
                // unit.
                SetPropertyValueImmediately("Delay Value", _data.Delay_Value);
            }
            else if (pd.Name == "Bypass")
            {
                _data.Bypass = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Channel Identifier")
            {
                _data.Channel_Identifier = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the level module. It keeps per-channel arrays behind ChannelIndex and holds
        /// each channel's Level_dB within [Minimum, Maximum], correcting whichever of the three the
        /// user edits.
        /// </summary>
        public void NotifyPropertyChangedLevel(ModulePropertyDescriptor pd)
        {
            DataLevel _data = (DataLevel)CoreData;

            if (pd.Name == "Channel")
            {
                int _intChannel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                _data.ChannelIndex = _intChannel;
                //refresh changes!
                SetPropertyValue("Muted", _data.Muted[_intChannel] ? "YES" : "NO");
                SetPropertyValue("Level (dB)", _data.Level_dB[_intChannel]);
                SetPropertyValue("Maximum", _data.Maximum[_intChannel]);
                SetPropertyValue("Minimum", _data.Minimum[_intChannel]);
                // The increment and ramp rows are refreshed only when IsIncDec or RampEnabled is
                // set on the data, so those arrays are not read otherwise.
                if (_data.IsIncDec)
                    SetPropertyValue("Level Inc/Dec (dB)", _data.Level_Inc_Dec_dB[_intChannel]);
                if (_data.RampEnabled)
                    SetPropertyValue("Ramp Rate (ms)", _data.Ramp_Rate[_intChannel]);
                SetPropertyValue("Level Label", _data.Level_Label[_intChannel]);
                SetPropertyValue("Channel Identifier", _data.Channel_Identifier[_intChannel]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Muted")
            {
                _data.Muted[_data.ChannelIndex] = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Level (dB)")
            {
                int _chan = _data.ChannelIndex;
                decimal _value = (decimal)pd.Value;
                // The level is clamped into the channel's range and the grid row corrected.
                // Example: range -60 to 10 and entry 15, so 10 is stored and shown; entry -70
                // becomes -60.
                if (_value < _data.Minimum[_chan])
                {
                    _value = _data.Minimum[_chan];
                    SetPropertyValue("Level (dB)", _value);
                }
                else if (_value > _data.Maximum[_chan])
                {
                    _value = _data.Maximum[_chan];
                    SetPropertyValue("Level (dB)", _value);
                }
                _data.Level_dB[_chan] = _value;
            }
            else if (pd.Name == "Maximum")
            {
                int _chan = _data.ChannelIndex;
                decimal _value = (decimal)pd.Value;
                // A new maximum cannot fall below the minimum. Once it is stored, a level above it
                // is pulled down. Example: level 5, maximum lowered from 10 to 0, so the level
                // becomes 0 and both rows are updated.
                if (_value < _data.Minimum[_chan])
                {
                    _value = _data.Minimum[_chan];
                    SetPropertyValue("Maximum", _value);
                }
                _data.Maximum[_chan] = _value;
                if (_data.Level_dB[_chan] > _value)
                {
                    _data.Level_dB[_chan] = _value;
                    SetPropertyValue("Level (dB)", _value);
                }
            }
            else if (pd.Name == "Minimum")
            {
                int _chan = _data.ChannelIndex;
                decimal _value = (decimal)pd.Value;
                // Mirror of the maximum rule: a minimum above the maximum is clamped to it, and a
                // level below the new minimum is raised to it.
                if (_value > _data.Maximum[_chan])
                {
                    _value = _data.Maximum[_chan];
                    SetPropertyValue("Minimum", _value);
                }
                _data.Minimum[_chan] = _value;
                if (_data.Level_dB[_chan] < _value)
                {
                    _data.Level_dB[_chan] = _value;
                    SetPropertyValue("Level (dB)", _value);
                }
            }
            else if (pd.Name == "Level Inc/Dec (dB)")
            {
                _data.Level_Inc_Dec_dB[_data.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Ramp Rate (ms)")
            {
                // Unlike the other numeric rows, this one is unboxed as int, so the ramp row must
                // hold a boxed int; a boxed decimal would throw InvalidCastException.
                int _value = (int)pd.Value;
                _data.Ramp_Rate[_data.ChannelIndex] = _value;
            }
            else if (pd.Name == "Level Label")
            {
                _data.Level_Label[_data.ChannelIndex] = (string)pd.Value;
            }
            else if (pd.Name == "Channel Identifier")
            {
                _data.Channel_Identifier[_data.ChannelIndex] = (string)pd.Value;
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith(" Identifier") && pd.Name != "Channel Identifier")
            {
                string[] _strToken = pd.Name.Split(' ');
                // Token 1 is the number: "Channel 3 Identifier" gives index 2.
                int _iChannel = int.Parse(_strToken[1]) - 1;
                _data.Channel_Identifier[_iChannel] = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the mute module, following the same selector-then-slot pattern as the level
        /// module without range checks. The mute flag uses "YES" as its true string.
        /// </summary>
        public void NotifyPropertyChangedMute(ModulePropertyDescriptor pd)
        {
            DataMute _data = (DataMute)CoreData;

            if (pd.Name == "Channel")
            {
                // "Channel 4" gives index 3. The mute, label and identifier rows are then loaded
                // from slot 3.
                int _intChannel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                _data.ChannelIndex = _intChannel;
                //refresh changes!
                SetPropertyValue("Muted", _data.Muted[_intChannel] ? "YES" : "NO");
                SetPropertyValue("Mute Label", _data.Mute_Label[_intChannel]);
                SetPropertyValue("Channel Identifier", _data.Channel_Identifier[_intChannel]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Muted")
            {
                _data.Muted[_data.ChannelIndex] = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Mute Label")
            {
                _data.Mute_Label[_data.ChannelIndex] = (string)pd.Value;
            }
            else if (pd.Name == "Channel Identifier")
            {
                _data.Channel_Identifier[_data.ChannelIndex] = (string)pd.Value;
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith(" Identifier") && pd.Name != "Channel Identifier")
            {
                // "Channel 3 Identifier" gives index 2 and writes that slot directly, independent
                // of the selected channel.
                string[] _strToken = pd.Name.Split(' ');
                int _iChannel = int.Parse(_strToken[1]) - 1;
                _data.Channel_Identifier[_iChannel] = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the polarity-invert module, with the same per-channel selector pattern;
        /// "YES" means the channel is inverted.
        /// </summary>
        public void NotifyPropertyChangedInvert(ModulePropertyDescriptor pd)
        {
            DataInvert _data = (DataInvert)CoreData;

            if (pd.Name == "Channel")
            {
                // The selector text after "Channel " is parsed and made zero-based before the
                // three rows are reloaded from that slot.
                int _intChannel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                _data.ChannelIndex = _intChannel;
                //refresh changes!
                SetPropertyValue("Invert", _data.Invert[_intChannel] ? "YES" : "NO");
                SetPropertyValue("Invert Label", _data.Invert_Label[_intChannel]);
                SetPropertyValue("Channel Identifier", _data.Channel_Identifier[_intChannel]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Invert")
            {
                _data.Invert[_data.ChannelIndex] = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Invert Label")
            {
                _data.Invert_Label[_data.ChannelIndex] = (string)pd.Value;
            }
            else if (pd.Name == "Channel Identifier")
            {
                _data.Channel_Identifier[_data.ChannelIndex] = (string)pd.Value;
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith(" Identifier") && pd.Name != "Channel Identifier")
            {
                // Per-number identifier rows bypass ChannelIndex and write the named slot
                // directly.
                string[] _strToken = pd.Name.Split(' ');
                int _iChannel = int.Parse(_strToken[1]) - 1;
                _data.Channel_Identifier[_iChannel] = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the logic gate module. It has no channel selector; every channel has its own
        /// numbered rows, and the index is always parsed from the row name.
        /// </summary>
        public void NotifyPropertyChangedLogicGate(ModulePropertyDescriptor pd)
        {
            DataLogicGate _data = (DataLogicGate)CoreData;

            if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith(" State"))
            {
                string[] _strToken = pd.Name.Split(' ');
                // "Channel 2 State" gives index 1; only the exact text "Set" stores true.
                int _iChannel = int.Parse(_strToken[1]) - 1;
                //refresh changes!
                _data.Channel_State[_iChannel] = (string)pd.Value == "Set";
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith(" Label"))
            {
                string[] _strToken = pd.Name.Split(' ');
                // "Channel 2 Label" gives index 1 in the same way.
                int _iChannel = int.Parse(_strToken[1]) - 1;
                //refresh changes!
                _data.Channel_Label[_iChannel] = (string)pd.Value;
            }
            else if (pd.Name.StartsWith("Control ") && pd.Name.EndsWith(" Identifier"))
            {
                string[] _strToken = pd.Name.Split(' ');
                // "Control 3 Identifier" has its number in token 1, so index 2.
                int _iChannel = int.Parse(_strToken[1]) - 1;
                _data.Control_Identifier[_iChannel] = (string)pd.Value;
            }
            else if (pd.Name.StartsWith("Ctrl In") && pd.Name.EndsWith(" Identifier"))
            {
                string[] _strToken = pd.Name.Split(' ');
                // "Ctrl In" is two words, so the number sits in token 2: "Ctrl In 3 Identifier"
                // gives index 2. This branch writes the same Control_Identifier array as the
                // "Control" branch above.
                int _iChannel = int.Parse(_strToken[2]) - 1;
                _data.Control_Identifier[_iChannel] = (string)pd.Value;
            }
            else if (pd.Name.StartsWith("Ctrl Out Identifier"))
            {
                // Matched by prefix, so any name starting with this text lands here and sets the
                // single output identifier.
                _data.Ctrl_Out_Identifier = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the logic delay module. On delay, off delay, bypass and identifier are
        /// per-channel arrays behind ChannelIndex.
        /// </summary>
        public void NotifyPropertyChangedLogicDelay(ModulePropertyDescriptor pd)
        {
            DataLogicDelay _data = (DataLogicDelay)CoreData;

            if (pd.Name == "Channel")
            {
                // "Channel 1" gives index 0, and the four rows are reloaded from that slot.
                int _intChannel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                _data.ChannelIndex = _intChannel;
                //refresh changes!
                SetPropertyValue("On Delay (ms)", _data.On_Delay[_intChannel]);
                SetPropertyValue("Off Delay (ms)", _data.Off_Delay[_intChannel]);
                SetPropertyValue("Bypass", _data.Bypass[_intChannel] ? "YES" : "NO");
                SetPropertyValue("Channel Identifier", _data.Channel_Identifier[_intChannel]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "On Delay (ms)")
            {
                _data.On_Delay[_data.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Off Delay (ms)")
            {
                _data.Off_Delay[_data.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Bypass")
            {
                // Bypass is per channel here, unlike the single bypass flag in the audio delay
                // handler.
                _data.Bypass[_data.ChannelIndex] = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Channel Identifier")
            {
                _data.Channel_Identifier[_data.ChannelIndex] = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the preset button module. Each "Preset Button k" row holds a preset chosen
        /// by its combined display name, and each "Ctrl In k" row holds an input identifier.
        /// </summary>
        public void NotifyPropertyChangedPresetBtn(ModulePropertyDescriptor pd)
        {
            DataPresetBtn _data = (DataPresetBtn)CoreData;

            if (pd.Name.StartsWith("Preset Button "))
            {
                // "Preset Button 3" leaves "3", so index 2.
                string _strNum = pd.Name.Substring("Preset Button ".Length);
                int _intIndex = int.Parse(_strNum) - 1;
                string _strValue = (string)pd.Value;
                // The preset object is looked up from the chosen text by UtilPreset and stored as
                // returned; nothing here checks the result.
                _data.Presets[_intIndex] = UtilPreset.FindPresetByCombinedPresetName(_data, _strValue);
            }
            // This is a separate if, not an else-if, so both tests run on every call; the two
            // prefixes cannot both match a single name.
            if (pd.Name.StartsWith("Ctrl In "))
            {
                string[] _strToken = pd.Name.Split(' ');
                // "Ctrl In 2" has its number in token 2, so index 1.
                int _iPreset = int.Parse(_strToken[2]) - 1;
                _data.Ctrl_In_Identifier[_iPreset] = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the select module; only its numbered output identifier rows are handled.
        /// </summary>
        public void NotifyPropertyChangedSelect(ModulePropertyDescriptor pd)
        {
            DataGpioSelect _data = (DataGpioSelect)CoreData;

            if (pd.Name.StartsWith("Ctrl Out") && pd.Name.EndsWith(" Identifier"))
            {
                string[] _strToken = pd.Name.Split(' ');
                // "Ctrl Out 2 Identifier" gives token 2 = "2", so index 1.
                int _iPreset = int.Parse(_strToken[2]) - 1;
                _data.Ctrl_Out_Identifier[_iPreset] = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the logic output module; only its numbered input identifier rows are
        /// handled, parsed as "Ctrl In k Identifier" with k in token 2.
        /// </summary>
        public void NotifyPropertyChangedLogicOutput(ModulePropertyDescriptor pd)
        {
            DataGpioLogicOutput _data = (DataGpioLogicOutput)CoreData;

            if (pd.Name.StartsWith("Ctrl In") && pd.Name.EndsWith(" Identifier"))
            {
                string[] _strToken = pd.Name.Split(' ');
                int _iChannel = int.Parse(_strToken[2]) - 1;
                _data.Ctrl_In_Identifier[_iChannel] = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the module whose CoreData is a DataCP8000; its only editable setting here is
        /// the mute-after-start flag, true for "YES".
        /// </summary>
        public void NotifyPropertyChangedCP8000(ModulePropertyDescriptor pd)
        {
            DataCP8000 _data = (DataCP8000)CoreData;

            if (pd.Name == "Mute After Start")
            {
                _data.MuteAfterStart = (string)pd.Value == "YES";
            }
        }

        /// <summary>
        /// Handler for the module whose CoreData is a DataCPE8000: a free text setting plus
        /// numbered output identifier rows.
        /// </summary>
        public void NotifyPropertyChangedCPE8000(ModulePropertyDescriptor pd)
        {
            DataCPE8000 _data = (DataCPE8000)CoreData;

            if (pd.Name == "Select Text")
            {
                _data.SelectText = (string)pd.Value;
            }
            else if (pd.Name.StartsWith("Ctrl Out ") && pd.Name.EndsWith(" Identifier"))
            {
                string[] _strToken = pd.Name.Split(' ');
                // "Ctrl Out 4 Identifier" gives index 3.
                int _iChannel = int.Parse(_strToken[2]) - 1;
                _data.Ctrl_Out_Identifier[_iChannel] = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handler for the command module. Each input slot has a command id, a command string and
        /// an identifier, edited through the slot chosen by the "Input" selector.
        /// </summary>
        public void NotifyPropertyChangedCommand(ModulePropertyDescriptor pd)
        {
            DataCommand _data = (DataCommand)CoreData;
            // The current slot is read once before branching, so every edit branch below writes
            // the slot that was selected when the edit arrived.
            int _index = _data.InputIndex;

            if (pd.Name == "Input")
            {
                // "Input 2" gives index 1, and the id, string and identifier rows are reloaded
                // from that slot.
                int _intChannel = int.Parse(((string)pd.Value).Substring("Input ".Length)) - 1;
                _data.InputIndex = _intChannel;
                SetPropertyValue("Command Id", _data.Command_ID[_intChannel]);
                SetPropertyValue("Command String", _data.Command_String[_intChannel]);
                SetPropertyValue("Input Identifier", _data.Input_Identifier[_intChannel]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Command Id")
            {
                string _strValue = (string)pd.Value;
                // An empty id is rejected by putting the stored id back into the row. A non-empty
                // id is limited to 15 UTF-8 bytes, not 15 characters. Example: 15 ASCII letters
                // (15 bytes) pass, while 8 characters of two bytes each (16 bytes) are refused.
                if (_strValue.Length > 0)
                {
                    int _len = System.Text.Encoding.UTF8.GetBytes(_strValue).Length;
                    if (_len > 15)
                    {
                        CMsgBox.MsgBoxErr("Command Id is too long!");
                        // On rejection an error box is shown and the row is reset to the stored
                        // id, so the data keeps its previous value.
                        SetPropertyValue("Command Id", _data.Command_ID[_index]);
                    }
                    else
                        _data.SetCommandId(_index, _strValue);
                }
                else
                    SetPropertyValue("Command Id", _data.Command_ID[_index]);
            }
            else if (pd.Name == "Command String")
            {
                string _strValue = (string)pd.Value;
                // The command string allows up to 255 UTF-8 bytes. Unlike the id, an empty string
                // is accepted and stored.
                int _len = System.Text.Encoding.UTF8.GetBytes(_strValue).Length;
                if (_len > 255)
                {
                    CMsgBox.MsgBoxErr("Command String is too long!");
                    SetPropertyValue("Command String", _data.Command_String[_index]);
                }
                else
                    _data.SetCommandString(_index, _strValue);
            }
            else if (pd.Name == "Input Identifier")
                _data.Input_Identifier[_index] = (string)pd.Value;
        }
        
        public void NotifyPropertyChangedSignal(ModulePropertyDescriptor pd)
        {
            // Handler for the signal meter module, using the same per-channel selector pattern
            // with threshold, label and identifier arrays.
            DataSignal _data = (DataSignal)CoreData;

            if (pd.Name == "Channel")
            {
                // "Channel 3" gives index 2, and the three rows are refreshed from that slot.
                int _intChannel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                _data.ChannelIndex = _intChannel;
                SetPropertyValue("Threshold (dBu)", _data.Threshold_dB[_intChannel]);
                SetPropertyValue("Meter Label", _data.Meter_Label[_intChannel]);
                SetPropertyValue("Channel Identifier", _data.Channel_Identifier[_intChannel]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Threshold (dBu)")
            {
                _data.Threshold_dB[_data.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Meter Label")
            {
                _data.Meter_Label[_data.ChannelIndex] = (string)pd.Value;
            }
            else if (pd.Name == "Channel Identifier")
            {
                _data.Channel_Identifier[_data.ChannelIndex] = (string)pd.Value;
            }
        }
        
        public void NotifyPropertyChangedPeak(ModulePropertyDescriptor pd)
        {
            // Handler for the peak meter module. Per channel, Peak Hold and Indefinite Peak Hold
            // are never both on after an edit, and Hold Time is enabled only while Peak Hold is
            // on.
            DataPeak _data = (DataPeak)CoreData;

            if (pd.Name == "Channel")
            {
                // Selecting a channel reloads its five rows; the Hold Time row's enabled state is
                // not changed by this branch.
                int _intChannel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                _data.ChannelIndex = _intChannel;
                //refresh changes!
                SetPropertyValue("Hold Time (ms)", _data.Hold_Time_ms[_intChannel]);
                SetPropertyValue("Peak Hold", _data.Peak_Hold[_intChannel] ? "YES" : "NO");
                SetPropertyValue("Indefinite Peak Hold", _data.Indefinite_Peak_Hold[_intChannel] ? "YES" : "NO");
                SetPropertyValue("Meter Label", _data.Meter_Label[_intChannel]);
                SetPropertyValue("Channel Identifier", _data.Channel_Identifier[_intChannel]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Hold Time (ms)")
            {
                _data.Hold_Time_ms[_data.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Peak Hold")
            {
                int _chan = _data.ChannelIndex;
                _data.Peak_Hold[_chan] = (string)pd.Value == "YES";
                // Turning Peak Hold on switches Indefinite off. Example: Indefinite on and Peak
                // Hold set to YES, so Indefinite becomes NO and Hold Time is enabled. Turning Peak
                // Hold off leaves Indefinite alone, so both may end up off.
                if (_data.Peak_Hold[_chan] && _data.Indefinite_Peak_Hold[_chan])
                {
                    _data.Indefinite_Peak_Hold[_chan] = false;
                    SetPropertyValue("Indefinite Peak Hold", _data.Indefinite_Peak_Hold[_chan] ? "YES" : "NO");
                }
                // Hold Time follows Peak Hold on every edit of either flag; Refresh makes the grid
                // redraw the enabled state.
                EnableProperty("Hold Time (ms)", _data.Peak_Hold[_chan]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Indefinite Peak Hold")
            {
                int _chan = _data.ChannelIndex;
                _data.Indefinite_Peak_Hold[_data.ChannelIndex] = (string)pd.Value == "YES";
                // Symmetric rule: turning Indefinite on clears Peak Hold, which then disables Hold
                // Time through the EnableProperty call below.
                if (_data.Indefinite_Peak_Hold[_chan] && _data.Peak_Hold[_chan])
                {
                    _data.Peak_Hold[_chan] = false;
                    SetPropertyValue("Peak Hold", _data.Peak_Hold[_chan] ? "YES" : "NO");
                }
                EnableProperty("Hold Time (ms)", _data.Peak_Hold[_chan]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Meter Label")
            {
                _data.Meter_Label[_data.ChannelIndex] = (string)pd.Value;
            }
            else if (pd.Name == "Channel Identifier")
            {
                _data.Channel_Identifier[_data.ChannelIndex] = (string)pd.Value;
            }
        }
        
        public void NotifyPropertyChangedRMS(ModulePropertyDescriptor pd)
        {
            // Handler for the RMS meter module, with the same rules as the peak meter: RMS Hold
            // and Indefinite RMS Hold exclude each other, and Hold Time is enabled only with RMS
            // Hold.
            DataRMS _data = (DataRMS)CoreData;

            if (pd.Name == "Channel")
            {
                // "Channel 1" gives index 0, and all five rows are reloaded from slot 0.
                int _intChannel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                _data.ChannelIndex = _intChannel;
                //refresh changes!
                SetPropertyValue("Hold Time (ms)", _data.Hold_Time_ms[_intChannel]);
                SetPropertyValue("RMS Hold", _data.RMS_Hold[_intChannel] ? "YES" : "NO");
                SetPropertyValue("Indefinite RMS Hold", _data.Indefinite_RMS_Hold[_intChannel] ? "YES" : "NO");
                SetPropertyValue("Meter Label", _data.Meter_Label[_intChannel]);
                SetPropertyValue("Channel Identifier", _data.Channel_Identifier[_intChannel]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Hold Time (ms)")
            {
                _data.Hold_Time_ms[_data.ChannelIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "RMS Hold")
            {
                int _chan = _data.ChannelIndex;
                _data.RMS_Hold[_chan] = (string)pd.Value == "YES";
                // Enabling RMS Hold clears Indefinite RMS Hold and updates its row; disabling it
                // changes nothing else.
                if (_data.RMS_Hold[_chan] && _data.Indefinite_RMS_Hold[_chan])
                {
                    _data.Indefinite_RMS_Hold[_chan] = false;
                    SetPropertyValue("Indefinite RMS Hold", _data.Indefinite_RMS_Hold[_chan] ? "YES" : "NO");
                }
                EnableProperty("Hold Time (ms)", _data.RMS_Hold[_chan]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Indefinite RMS Hold")
            {
                int _chan = _data.ChannelIndex;
                _data.Indefinite_RMS_Hold[_data.ChannelIndex] = (string)pd.Value == "YES";
                // Enabling Indefinite RMS Hold clears RMS Hold, and the line below then disables
                // Hold Time.
                if (_data.Indefinite_RMS_Hold[_chan] && _data.RMS_Hold[_chan])
                {
                    _data.RMS_Hold[_chan] = false;
                    SetPropertyValue("RMS Hold", _data.RMS_Hold[_chan] ? "YES" : "NO");
                }
                EnableProperty("Hold Time (ms)", _data.RMS_Hold[_chan]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Meter Label")
            {
                _data.Meter_Label[_data.ChannelIndex] = (string)pd.Value;
            }
            else if (pd.Name == "Channel Identifier")
            {
                _data.Channel_Identifier[_data.ChannelIndex] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedLogicMeter(ModulePropertyDescriptor pd)
        {
            // Handler for the logic meter module: only a label and an identifier per channel,
            // behind the usual ChannelIndex selector.
            DataLogicMeter _data = (DataLogicMeter)CoreData;

            if (pd.Name == "Channel")
            {
                // "Channel 2" gives index 1, and the label and identifier rows are reloaded from
                // that slot.
                int _intChannel = int.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
                _data.ChannelIndex = _intChannel;
                //refresh changes!
                SetPropertyValue("Meter Label", _data.Meter_Label[_intChannel]);
                SetPropertyValue("Channel Identifier", _data.Channel_Identifier[_intChannel]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Meter Label")
            {
                _data.Meter_Label[_data.ChannelIndex] = (string)pd.Value;
            }
            else if (pd.Name == "Channel Identifier")
            {
                _data.Channel_Identifier[_data.ChannelIndex] = (string)pd.Value;
            }
        }

        public void NotifyPropertyChangedTone(ModulePropertyDescriptor pd)
        {
            // Handler for the tone generator. The four sweep rows are enabled only while Sweep is
            // YES, and Start Frequency is kept at or below Stop Frequency.
            DataTone _data = (DataTone)CoreData;

            if (pd.Name == "Sweep")
            {
                _data.Sweep = (string)pd.Value == "YES";
                // Enabling follows the Sweep flag on each change; the stored sweep values are kept
                // while their rows are disabled.
                EnableProperty("Start Frequency (Hz)", _data.Sweep);
                EnableProperty("Stop Frequency (Hz)", _data.Sweep);
                EnableProperty("Sweep Interval", _data.Sweep);
                EnableProperty("Time Interval", _data.Sweep);
            }
            else if (pd.Name == "Mute")
            {
                // "Muted" is the true string for this mute row, not "YES".
                _data.Mute = (string)pd.Value == "Muted";
            }
            else if (pd.Name == "Level (dBu)")
            {
                _data.Level_dBu = (decimal)pd.Value;
            }
            else if (pd.Name == "Frequency (Hz)")
            {
                _data.Frequency_HZ = (decimal)pd.Value;
            }
            else if (pd.Name == "Start Frequency (Hz)")
            {
                decimal _value = (decimal)pd.Value;
                // A start above the stop frequency is clamped to it and the row corrected.
                // Example: stop 5000 Hz and start entry 8000, so 5000 is stored and shown.
                if (_value > _data.Stop_Frequency_HZ)
                {
                    _value = _data.Stop_Frequency_HZ;
                    SetPropertyValue("Start Frequency (Hz)", _value);
                }
                _data.Start_Frequency_HZ = _value;
            }
            else if (pd.Name == "Stop Frequency (Hz)")
            {
                decimal _value = (decimal)pd.Value;
                // Mirror rule: a stop below the start is raised to it. Example: start 1000 Hz and
                // stop entry 500, so 1000 is stored and shown.
                if (_value < _data.Start_Frequency_HZ)
                {
                    _value = _data.Start_Frequency_HZ;
                    SetPropertyValue("Stop Frequency (Hz)", _value);
                }
                _data.Stop_Frequency_HZ = _value;
            }
            else if (pd.Name == "Sweep Interval")
            {
                _data.Sweep_Interval = (string)pd.Value;
            }
            else if (pd.Name == "Time Interval")
            {
                _data.Time_Interval = (decimal)pd.Value;
            }
            else if (pd.Name == "Output Identifier")
            {
                _data.Output_Identifier = (string)pd.Value;
            }
        }
        
        public void NotifyPropertyChangedNoise(ModulePropertyDescriptor pd)
        {
            // Handler for the noise generator: mute (true for "Muted"), output level and output
            // identifier, copied with no range checks.
            DataNoise _data = (DataNoise)CoreData;

            if (pd.Name == "Mute")
            {
                _data.Mute = (string)pd.Value == "Muted";
            }
            else if (pd.Name == "Level (dBu)")
            {
                _data.Level_dBu = (decimal)pd.Value;
            }
            else if (pd.Name == "Output Identifier")
            {
                _data.Output_Identifier = (string)pd.Value;
            }
        }
        #endregion
    }
}
