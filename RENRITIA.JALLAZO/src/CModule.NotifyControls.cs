/*
 * Applies one edited property-grid row to the module's typed core data, with one handler for each
 * module kind, and gives a unique instance tag. Each handler casts CoreData to the data class for
 * its kind, matches the descriptor's Name against fixed row names, converts Value and stores it.
 * Multi-channel kinds keep a ChannelIndex that is set through a "Channel" row. Picking a channel
 * pushes that channel's stored values back into the grid with SetPropertyValue and then refreshes
 * propertyGrid, so later edits land on that channel. Some handlers clamp values against related
 * ones or keep two flags mutually exclusive, and write any corrected value back to the grid so the
 * display matches the data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Reflection;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraVerticalGrid;



using Node;

namespace RENRITIA.JALLAZO
{
    public partial class CModule : ICustomTypeDescriptor,Node.IReadWriteDSP
    {
        /// <summary>
        /// Delay handler: stores the edit into DataDelay, and after a value or unit change reads
        /// related values back from the data object so the grid shows what the data now reports.
        /// </summary>
        public void NotifyPropertyChangedDelay(ModulePropertyDescriptor pd)
        {
            DataDelay data = (DataDelay)CoreData;
            if (pd.Name == "Delay Value")
            {
                data.Delay_Value = (decimal)pd.Value;
                // Delay_Time_ms is read only after Delay_Value has been stored, so the grid row
                // gets whatever the data object reports for the new value rather than a value
                // computed here.
                SetPropertyValueImmediately("Delay Time (ms)", data.Delay_Time_ms);
            }
            else if (pd.Name == "Units")
            {
                data.Units = (String)pd.Value;
                // After the unit changes, Delay_Value is read back and pushed to the grid, so the
                // row reflects how the data object presents the value in the new unit.
                SetPropertyValueImmediately("Delay Value", data.Delay_Value);
            }
            else if (pd.Name == "Bypass")
            {
                // Only the exact string "YES" gives true; "NO", any other casing or any other text
                // gives false.
                data.Bypass = ((String)pd.Value == "YES");
            }
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier = (String)pd.Value;
            }
        }

        /// <summary>
        /// Level handler: a "Channel" row selects which channel the other rows edit, Level is kept
        /// between that channel's Minimum and Maximum, and "Channel N Identifier" rows write to a
        /// numbered channel directly.
        /// </summary>
        public void NotifyPropertyChangedLevel(ModulePropertyDescriptor pd)
        {
            DataLevel data = (DataLevel)CoreData;
            if (pd.Name == "Channel")
            {
                // The value has the form "Channel 3": the prefix is cut off, "3" is parsed and one
                // is subtracted, giving index 2. Text not in that form makes int.Parse throw.
                int idx = int.Parse(((String)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = idx;

                // Each stored per-channel value is loaded into the grid so every row shows the
                // newly selected channel. Booleans are shown as "YES"/"NO" to match how the edit
                // branches parse them back.
                SetPropertyValue("Muted", data.Muted[idx] ? "YES" : "NO");
                SetPropertyValue("Level (dB)", data.Level_dB[idx]);
                SetPropertyValue("Maximum", data.Maximum[idx]);
                SetPropertyValue("Minimum", data.Minimum[idx]);

                // Inc/Dec and ramp values are pushed only when the data reports those features as
                // enabled.
                if (data.IsIncDec)
                    SetPropertyValue("Level Inc/Dec (dB)", data.Level_Inc_Dec_dB[idx]);
                if (data.RampEnabled)
                    SetPropertyValue("Ramp Rate (ms)", data.Ramp_Rate[idx]);

                SetPropertyValue("Level Label", data.Level_Label[idx]);
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[idx]);
                // The rows were set one by one above; the grid is refreshed once at the end so it
                // redraws with all of them.
                propertyGrid.Refresh();
            }
            //Muted
            else if (pd.Name == "Muted")
            {
                // Per-channel edits use ChannelIndex, which only the "Channel" branch changes, so
                // they go to whichever channel was last selected.
                data.Muted[data.ChannelIndex] = ((String)pd.Value == "YES");
            }
            //Level (dB)
            else if (pd.Name == "Level (dB)")
            {
                int index = data.ChannelIndex;
                decimal level = (decimal)pd.Value;
                // The level is clamped to the channel's range and the grid row is corrected to
                // match. With min -60 and max 0, entering 6 stores 0 and shows 0.
                if (level < data.Minimum[index])
                {
                    level = data.Minimum[index];
                    SetPropertyValue("Level (dB)", level);
                }
                else if (level > data.Maximum[index])
                {
                    level = data.Maximum[index];
                    SetPropertyValue("Level (dB)", level);
                }
                data.Level_dB[index] = level;
            }
            else if (pd.Name == "Maximum")
            {
                int index = data.ChannelIndex;
                decimal maximum = (decimal)pd.Value;
                // The maximum can't fall below the minimum. If the level is now above the new
                // maximum, it is pulled down too. With min -20 and level -5, a new max of -10
                // stores max -10 and level -10, and both rows are updated.
                if (maximum < data.Minimum[index])
                {
                    maximum = data.Minimum[index];
                    SetPropertyValue("Maximum", maximum);
                }
                data.Maximum[index] = maximum;
                if (data.Level_dB[index] > maximum)
                {
                    data.Level_dB[index] = maximum;
                    SetPropertyValue("Level (dB)", maximum);
                }
            }
            else if (pd.Name == "Minimum")
            {
                int index = data.ChannelIndex;
                decimal minimum = (decimal)pd.Value;
                // This mirrors the Maximum branch. The minimum is capped at the maximum, and a
                // level below the new minimum is raised to it.
                if (minimum > data.Maximum[index])
                {
                    minimum = data.Maximum[index];
                    SetPropertyValue("Minimum", minimum);
                }
                data.Minimum[index] = minimum;
                if (data.Level_dB[index] < minimum)
                {
                    data.Level_dB[index] = minimum;
                    SetPropertyValue("Level (dB)", minimum);
                }
            }
            //Level Inc/Dec (dB)
            else if (pd.Name == "Level Inc/Dec (dB)")
            {
                data.Level_Inc_Dec_dB[data.ChannelIndex] = (decimal)pd.Value;
            }
            //Ramp Rate (ms)
            else if (pd.Name == "Ramp Rate (ms)")
            {
                // The boxed value is unboxed straight to int, so the grid must supply an int for
                // this row; another numeric type would throw InvalidCastException.
                int rate = (int)pd.Value;
                data.Ramp_Rate[data.ChannelIndex] = rate;
            }
            //Level Label
            else if (pd.Name == "Level Label")
            {
                data.Level_Label[data.ChannelIndex] = (String)pd.Value;
            }
            //Channel Identifier
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (String)pd.Value;
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith(" Identifier") && pd.Name != "Channel Identifier")
            {
                // Splitting "Channel 4 Identifier" on spaces gives ["Channel", "4", "Identifier"],
                // and the index is 4 - 1 = 3.
                String[] strs = pd.Name.Split(' ');
                int idx = int.Parse(strs[1]) - 1;
                data.Channel_Identifier[idx] = (String)pd.Value;
            }
        }

        /// <summary>
        /// Mute handler: it follows the same pattern as the level handler, with a selected channel,
        /// per-channel edits and numbered identifier rows, but has no range checks.
        /// </summary>
        public void NotifyPropertyChangedMute(ModulePropertyDescriptor pd)
        {
            DataMute data = (DataMute)CoreData;
            if (pd.Name == "Channel")
            {
                int idx = int.Parse(((String)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = idx;

                // The stored flag is shown as "YES"/"NO", the same strings the "Muted" branch
                // compares against.
                SetPropertyValue("Muted", data.Muted[idx] ? "YES" : "NO");

                SetPropertyValue("Mute Label", data.Mute_Label[idx]);
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[idx]);
                propertyGrid.Refresh();
            }
            //Muted
            else if (pd.Name == "Muted")
            {
                data.Muted[data.ChannelIndex] = ((String)pd.Value == "YES");
            }
            //Mute Label
            else if (pd.Name == "Mute Label")
            {
                data.Mute_Label[data.ChannelIndex] = (String)pd.Value;
            }
            //Channel Identifier
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (String)pd.Value;
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith(" Identifier") && pd.Name != "Channel Identifier")
            {
                String[] strs = pd.Name.Split(' ');
                int idx = int.Parse(strs[1]) - 1;
                data.Channel_Identifier[idx] = (String)pd.Value;
            }
        }

        /// <summary>
        /// Invert handler: it uses the same selected-channel pattern, with an invert flag, a label
        /// and identifiers for each channel.
        /// </summary>
        public void NotifyPropertyChangedInvert(ModulePropertyDescriptor pd)
        {
            DataInvert data = (DataInvert)CoreData;
            if (pd.Name == "Channel")
            {
                int idx = int.Parse(((String)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = idx;

                SetPropertyValue("Invert", data.Invert[idx] ? "YES" : "NO");
                SetPropertyValue("Invert Label", data.Invert_Label[idx]);
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[idx]);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Invert")
            {
                data.Invert[data.ChannelIndex] = ((String)pd.Value == "YES");
            }
            else if (pd.Name == "Invert Label")
            {
                data.Invert_Label[data.ChannelIndex] = (String)pd.Value;
            }
            //Channel Identifier
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (String)pd.Value;
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith(" Identifier") && pd.Name != "Channel Identifier")
            {
                String[] strs = pd.Name.Split(' ');
                int idx = int.Parse(strs[1]) - 1;
                data.Channel_Identifier[idx] = (String)pd.Value;
            }
        }




        /// <summary>
        /// Logic-gate handler: there is no selected channel here. Every row name carries its own
        /// 1-based number, which is parsed out of the name.
        /// </summary>
        public void NotifyPropertyChangedLogicGate(ModulePropertyDescriptor pd)
        {
            DataLogicGate data = (DataLogicGate)CoreData;
            //Channel x State
            if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith(" State"))
            {
                // "Channel 2 State" splits to ["Channel", "2", "State"] and gives index 1. Only
                // the value "Set" stores true.
                String[] strs = pd.Name.Split(' ');
                int idx = int.Parse(strs[1]) - 1;
                data.Channel_State[idx] = ((String)pd.Value == "Set");
            }
            //Channel x Label
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith(" Label"))
            {
                String[] strs = pd.Name.Split(' ');
                int idx = int.Parse(strs[1]) - 1;
                data.Channel_Label[idx] = (String)pd.Value;
            }
            //Control x Identifier
            else if (pd.Name.StartsWith("Control ") && pd.Name.EndsWith(" Identifier"))
            {
                // "Control 3 Identifier" gives index 2 in Control_Identifier.
                String[] strs = pd.Name.Split(' ');
                int idx = int.Parse(strs[1]) - 1;
                data.Control_Identifier[idx] = (String)pd.Value;
            }
            //Ctrl In x Identifier
            else if (pd.Name.StartsWith("Ctrl In") && pd.Name.EndsWith(" Identifier"))
            {
                // "Ctrl In 3 Identifier" has its number as the third word, so strs[2] is parsed,
                // giving index 2. It writes to the same Control_Identifier array as the "Control x
                // Identifier" rows.
                String[] strs = pd.Name.Split(' ');
                int idx = int.Parse(strs[2]) - 1;
                data.Control_Identifier[idx] = (String)pd.Value;
            }
            //Ctrl Out Identifier
            else if (pd.Name.StartsWith("Ctrl Out Identifier"))
            {
                // The match uses StartsWith, so any row name that begins with "Ctrl Out
                // Identifier" lands here.
                data.Ctrl_Out_Identifier = (String)pd.Value;
            }
        }

        /// <summary>
        /// Logic-delay handler: it selects a channel, then edits that channel's on and off delays,
        /// its bypass flag and its identifier.
        /// </summary>
        public void NotifyPropertyChangedLogicDelay(ModulePropertyDescriptor pd)
        {
            DataLogicDelay data = (DataLogicDelay)CoreData;
            if (pd.Name == "Channel")
            {
                // "Channel 1" gives index 0, and the grid is then reloaded with that channel's
                // delays, bypass and identifier.
                int idx = int.Parse(((String)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = idx;

                SetPropertyValue("On Delay (ms)", data.On_Delay[idx]);
                SetPropertyValue("Off Delay (ms)", data.Off_Delay[idx]);
                SetPropertyValue("Bypass", data.Bypass[idx] ? "YES" : "NO");
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[idx]);
                propertyGrid.Refresh();
            }
            //On Delay (ms)
            else if (pd.Name == "On Delay (ms)")
            {
                data.On_Delay[data.ChannelIndex] = (decimal)pd.Value;
            }
            //Off Delay (ms)
            else if (pd.Name == "Off Delay (ms)")
            {
                data.Off_Delay[data.ChannelIndex] = (decimal)pd.Value; ;
            }
            else if (pd.Name == "Bypass")
            {
                data.Bypass[data.ChannelIndex] = ((String)pd.Value == "YES");
            }
            //Channel Identifier
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (String)pd.Value;
            }
        }

        /// <summary>
        /// Preset-button handler: "Preset Button 5" gives index 4. The value is a combined preset
        /// name, which is resolved through UtilPreset into the preset stored for that button.
        /// </summary>
        public void NotifyPropertyChangedPresetBtn(ModulePropertyDescriptor pd)
        {
            DataPresetBtn data = (DataPresetBtn)CoreData;
            //Preset Button x
            if (pd.Name.StartsWith("Preset Button "))
            {
                String str = pd.Name.Substring("Preset Button ".Length);
                int idx = int.Parse(str) - 1;
                string fullpresetname = (String)pd.Value;
                data.Presets[idx] = UtilPreset.FindPresetByCombinedPresetName(data,fullpresetname);
            }
            //Ctrl In x Identifier
            if (pd.Name.StartsWith("Ctrl In "))
            {
                String[] strs = pd.Name.Split(' ');
                // "Ctrl In 2" gives strs[2] = "2", so index 1.
                int idx = int.Parse(strs[2]) - 1;
                data.Ctrl_In_Identifier[idx] = (String)pd.Value;
            }
        }

        /// <summary>
        /// Select handler: only numbered "Ctrl Out N Identifier" rows are handled. "Ctrl Out 2
        /// Identifier" gives index 1.
        /// </summary>
        public void NotifyPropertyChangedSelect(ModulePropertyDescriptor pd)
        {
            DataGpioSelect data = (DataGpioSelect)CoreData;
            if (pd.Name.StartsWith("Ctrl Out")  && pd.Name.EndsWith(" Identifier"))
            {
                String[] strs = pd.Name.Split(' ');
                int idx = int.Parse(strs[2]) - 1;
                data.Ctrl_Out_Identifier[idx] = (String)pd.Value;
            }
        }

        public void NotifyPropertyChangedLogicOutput(ModulePropertyDescriptor pd)
        {
            // Logic-output handler: only numbered input identifier rows are handled, with the
            // number taken from the third word.
            DataGpioLogicOutput data = (DataGpioLogicOutput)CoreData;
            //Ctrl In x Identifier
            if (pd.Name.StartsWith("Ctrl In") && pd.Name.EndsWith(" Identifier"))
            {
                String[] strs = pd.Name.Split(' ');
                int idx = int.Parse(strs[2]) - 1;
                data.Ctrl_In_Identifier[idx] = (String)pd.Value;
            }
        }

        public void NotifyPropertyChangedCP8000(ModulePropertyDescriptor pd)
        {
            DataCP8000 data = (DataCP8000)CoreData;
            if (pd.Name == "Mute After Start")
            {
                // Only "YES" turns the option on; any other value turns it off.
                data.MuteAfterStart = ((String)pd.Value == "YES");
            }
        }

        /// <summary>
        /// Handles the select text and numbered output identifiers. "Ctrl Out 4 Identifier" gives
        /// index 3.
        /// </summary>
        public void NotifyPropertyChangedCPE8000(ModulePropertyDescriptor pd)
        {
            DataCPE8000 data = (DataCPE8000)CoreData;
            if (pd.Name == "Select Text")
            {
                data.SelectText = (String)pd.Value;
            }
            else if (pd.Name.StartsWith("Ctrl Out ") && pd.Name.EndsWith(" Identifier"))
            {
                String[] strs = pd.Name.Split(' ');
                int idx = int.Parse(strs[2])-1;
                data.Ctrl_Out_Identifier[idx] = (String)pd.Value;
            }
        }

        /// <summary>
        /// Command handler: edits apply to the selected input.
        /// </summary>
        public void NotifyPropertyChangedCommand(ModulePropertyDescriptor pd)
        {
            DataCommand data = (DataCommand)CoreData;
            // idx is read before any branch runs, so the Id, String and Identifier branches use
            // the input that was selected before this edit.
            int idx = data.InputIndex;
            if (pd.Name == "Input")
            {
                // "Input 2" gives index 1, and the grid is reloaded with that input's id, string
                // and identifier.
                int index = int.Parse(((String)pd.Value).Substring("Input ".Length)) - 1;
                data.InputIndex = index;

                SetPropertyValue("Command Id", data.Command_ID[index]);
                SetPropertyValue("Command String", data.Command_String[index]);
                SetPropertyValue("Input Identifier", data.Input_Identifier[index]);
                propertyGrid.Refresh();
            }
            //Command Id
            else if (pd.Name == "Command Id")
            {
                String id = (String)pd.Value;
                // An empty id is not stored; the grid is reset to the stored id instead.
                if (id.Length > 0)
                {
                    // The limit counts UTF-8 bytes, not characters. Five characters that each take
                    // three bytes make 15 and are accepted; six make 18 and are rejected.
                    int byteCount = System.Text.Encoding.UTF8.GetBytes(id).Length;
                    if (byteCount > 15)
                    {
                        // On rejection the error is shown and the grid row goes back to the stored
                        // id, so the data is left unchanged.
                        CMsgBox.MsgBoxErr("Command Id is too long!");
                        SetPropertyValue("Command Id", data.Command_ID[idx]);
                    }
                    else
                        data.SetCommandId(idx, id);
                }
                else
                {
                    SetPropertyValue("Command Id", data.Command_ID[idx]);
                }
            }
            else if (pd.Name == "Command String")
            {
                String str = (String)pd.Value;
                // The limit is again in UTF-8 bytes, here 255. Unlike the id, an empty command
                // string is accepted.
                int byteCount = System.Text.Encoding.UTF8.GetBytes(str).Length;
                if (byteCount > 255)
                {
                    CMsgBox.MsgBoxErr("Command String is too long!");
                    SetPropertyValue("Command String", data.Command_String[idx]);
                }
                else
                    data.SetCommandString(idx, str);
            }
            else if (pd.Name == "Input Identifier")
                data.Input_Identifier[idx] = (String)pd.Value;
        }

        /// <summary>
        /// Signal handler: it selects a channel, then edits that channel's threshold, meter label
        /// and identifier.
        /// </summary>
        public void NotifyPropertyChangedSignal(ModulePropertyDescriptor pd)
        {
            DataSignal data = (DataSignal)CoreData;
            if (pd.Name == "Channel")
            {
                int idx = int.Parse(((String)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = idx;

                SetPropertyValue("Threshold (dBu)", data.Threshold_dB[idx]);

                SetPropertyValue("Meter Label", data.Meter_Label[idx]);
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[idx]);
                propertyGrid.Refresh();
            }
            //Threshold (dB)
            else if (pd.Name == "Threshold (dBu)")
            {
                data.Threshold_dB[data.ChannelIndex] = (decimal)pd.Value;
            }
            //Meter Label
            else if (pd.Name == "Meter Label")
            {
                data.Meter_Label[data.ChannelIndex] = (String)pd.Value;
            }
            //Channel Identifier
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (String)pd.Value;
            }
        }

        /// <summary>
        /// Peak handler: Peak Hold and Indefinite Peak Hold are kept mutually exclusive for each
        /// channel, and the hold time row is enabled only while Peak Hold is on.
        /// </summary>
        public void NotifyPropertyChangedPeak(ModulePropertyDescriptor pd)
        {
            DataPeak data = (DataPeak)CoreData;
            if (pd.Name == "Channel")
            {
                int idx = int.Parse(((String)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = idx;

                SetPropertyValue("Hold Time (ms)", data.Hold_Time_ms[idx]);
                // Flags are shown as "YES"/"NO". Loading them does not change whether the Hold
                // Time row is enabled; only the two hold branches below do that.
                SetPropertyValue("Peak Hold", data.Peak_Hold[idx] ? "YES" : "NO");
                SetPropertyValue("Indefinite Peak Hold", data.Indefinite_Peak_Hold[idx] ? "YES" : "NO");
                SetPropertyValue("Meter Label", data.Meter_Label[idx]);
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[idx]);
                propertyGrid.Refresh();
            }
            //Hold Time (ms)
            else if (pd.Name == "Hold Time (ms)")
            {
                data.Hold_Time_ms[data.ChannelIndex] = (decimal)pd.Value;
            }
            //Peak Hold
            else if (pd.Name == "Peak Hold")
            {
                int idx = data.ChannelIndex;
                data.Peak_Hold[idx] = ((String)pd.Value == "YES");
                // Turning Peak Hold on while Indefinite is on clears Indefinite and shows "NO" for
                // it, so at most one of the two stays true.
                if (data.Peak_Hold[idx] && data.Indefinite_Peak_Hold[idx])
                {
                    data.Indefinite_Peak_Hold[idx] = false;
                    SetPropertyValue("Indefinite Peak Hold", data.Indefinite_Peak_Hold[idx] ? "YES" : "NO");
                }
                // A hold time matters only for a timed hold, so the row is enabled exactly when
                // Peak_Hold is true.
                EnableProperty("Hold Time (ms)", data.Peak_Hold[idx]);
                propertyGrid.Refresh();
            }
            //Indefinite Peak Hold
            else if (pd.Name == "Indefinite Peak Hold")
            {
                int idx = data.ChannelIndex;
                data.Indefinite_Peak_Hold[data.ChannelIndex] = ((String)pd.Value == "YES");
                // The reverse case: turning Indefinite on clears Peak Hold, which in turn disables
                // the Hold Time row below.
                if (data.Indefinite_Peak_Hold[idx] && data.Peak_Hold[idx])
                {
                    data.Peak_Hold[idx] = false;
                    SetPropertyValue("Peak Hold", data.Peak_Hold[idx] ? "YES" : "NO");
                }
                EnableProperty("Hold Time (ms)", data.Peak_Hold[idx]);
                propertyGrid.Refresh();
            }
            //Meter Label
            else if (pd.Name == "Meter Label")
            {
                data.Meter_Label[data.ChannelIndex] = (String)pd.Value;
            }
            //Channel Identifier
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (String)pd.Value;
            }
        }

        /// <summary>
        /// RMS handler: it uses the same rules as the peak handler, with RMS Hold and Indefinite
        /// RMS Hold exclusive and the hold time enabled only with RMS Hold.
        /// </summary>
        public void NotifyPropertyChangedRMS(ModulePropertyDescriptor pd)
        {
            DataRMS data = (DataRMS)CoreData;
            if (pd.Name == "Channel")
            {
                int idx = int.Parse(((String)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = idx;

                SetPropertyValue("Hold Time (ms)", data.Hold_Time_ms[idx]);
                SetPropertyValue("RMS Hold", data.RMS_Hold[idx] ? "YES" : "NO");
                SetPropertyValue("Indefinite RMS Hold", data.Indefinite_RMS_Hold[idx] ? "YES" : "NO");
                SetPropertyValue("Meter Label", data.Meter_Label[idx]);
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[idx]);
                propertyGrid.Refresh();
            }
            //Hold Time (ms)
            else if (pd.Name == "Hold Time (ms)")
            {
                data.Hold_Time_ms[data.ChannelIndex] = (decimal)pd.Value;
            }
            //RMS Hold
            else if (pd.Name == "RMS Hold")
            {
                int idx = data.ChannelIndex;
                data.RMS_Hold[idx] = ((String)pd.Value == "YES");
                // Turning RMS Hold on clears Indefinite RMS Hold and updates its row, so at most
                // one hold mode is set.
                if (data.RMS_Hold[idx] && data.Indefinite_RMS_Hold[idx])
                {
                    data.Indefinite_RMS_Hold[idx] = false;
                    SetPropertyValue("Indefinite RMS Hold", data.Indefinite_RMS_Hold[idx] ? "YES" : "NO");
                }
                EnableProperty("Hold Time (ms)", data.RMS_Hold[idx]);
                propertyGrid.Refresh();
            }
            //Indefinite RMS Hold
            else if (pd.Name == "Indefinite RMS Hold")
            {
                int idx = data.ChannelIndex;
                data.Indefinite_RMS_Hold[data.ChannelIndex] = ((String)pd.Value == "YES");
                // Turning Indefinite RMS Hold on clears RMS Hold, which leaves the Hold Time row
                // disabled.
                if (data.Indefinite_RMS_Hold[idx] && data.RMS_Hold[idx])
                {
                    data.RMS_Hold[idx] = false;
                    SetPropertyValue("RMS Hold", data.RMS_Hold[idx] ? "YES" : "NO");
                }
                EnableProperty("Hold Time (ms)", data.RMS_Hold[idx]);
                propertyGrid.Refresh();
            }
            //Meter Label
            else if (pd.Name == "Meter Label")
            {
                data.Meter_Label[data.ChannelIndex] = (String)pd.Value;
            }
            //Channel Identifier
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (String)pd.Value;
            }
        }

        /// <summary>
        /// Logic-meter handler: it selects a channel and edits only that channel's meter label and
        /// identifier.
        /// </summary>
        public void NotifyPropertyChangedLogicMeter(ModulePropertyDescriptor pd)
        {
            DataLogicMeter data = (DataLogicMeter)CoreData;
            if (pd.Name == "Channel")
            {
                int idx = int.Parse(((String)pd.Value).Substring("Channel ".Length)) - 1;
                data.ChannelIndex = idx;
                SetPropertyValue("Meter Label", data.Meter_Label[idx]);
                SetPropertyValue("Channel Identifier", data.Channel_Identifier[idx]);
                propertyGrid.Refresh();
            }
            //Meter Label
            else if (pd.Name == "Meter Label")
            {
                data.Meter_Label[data.ChannelIndex] = (String)pd.Value;
            }
            //Channel Identifier
            else if (pd.Name == "Channel Identifier")
            {
                data.Channel_Identifier[data.ChannelIndex] = (String)pd.Value;
            }
        }


        /// <summary>
        /// Tone handler: it sets the sweep, mute, level, frequency and output values, and keeps the
        /// start frequency no higher than the stop frequency.
        /// </summary>
        public void NotifyPropertyChangedTone(ModulePropertyDescriptor pd)
        {
            DataTone data = (DataTone)CoreData;
            if (pd.Name == "Sweep")
            {
                // The four sweep rows are enabled only while Sweep is true, and disabled again
                // when it is turned off.
                data.Sweep = ((String)pd.Value == "YES");
                EnableProperty("Start Frequency (Hz)", data.Sweep);
                EnableProperty("Stop Frequency (Hz)", data.Sweep);
                EnableProperty("Sweep Interval", data.Sweep);
                EnableProperty("Time Interval", data.Sweep);
            }
            //Mute
            else if (pd.Name == "Mute")
            {
                // For this row the "on" string is "Muted", not "YES"; any other value unmutes.
                data.Mute = ((String)pd.Value == "Muted");
            }
            //Level (dBu)
            else if (pd.Name == "Level (dBu)")
            {
                data.Level_dBu = (decimal)pd.Value;
            }
            //Frequency (Hz)
            else if (pd.Name == "Frequency (Hz)")
            {
                data.Frequency_HZ = (decimal)pd.Value;
            }


            else if (pd.Name == "Start Frequency (Hz)")
            {
                decimal start = (decimal)pd.Value;
                // Start is capped at the stop frequency. With stop 1000, entering 2000 stores 1000
                // and shows it in the grid.
                if (start > data.Stop_Frequency_HZ)
                {
                    start = data.Stop_Frequency_HZ;
                    SetPropertyValue("Start Frequency (Hz)", start);
                }
                data.Start_Frequency_HZ = start;
            }
            else if (pd.Name == "Stop Frequency (Hz)")
            {
                decimal stop = (decimal)pd.Value;
                // Stop is floored at the start frequency. With start 500, entering 200 stores 500.
                if (stop < data.Start_Frequency_HZ)
                {
                    stop = data.Start_Frequency_HZ;
                    SetPropertyValue("Stop Frequency (Hz)", stop);
                }
                data.Stop_Frequency_HZ = stop;
            }
            else if (pd.Name == "Sweep Interval")
            {
                data.Sweep_Interval = (String)pd.Value;
            }
            else if (pd.Name == "Time Interval")
            {
                data.Time_Interval = (decimal)pd.Value;
            }
            //Output Identifier
            else if (pd.Name == "Output Identifier")
            {
                data.Output_Identifier = (String)pd.Value;
            }

        }

        /// <summary>
        /// Noise handler: it sets mute, level and output identifier. Mute uses the "Muted" string
        /// like the tone handler.
        /// </summary>
        public void NotifyPropertyChangedNoise(ModulePropertyDescriptor pd)
        {
            DataNoise data = (DataNoise)CoreData;
            //Mute
            if (pd.Name == "Mute")
            {
                data.Mute = ((String)pd.Value == "Muted");
            }
            //Level (dBu)
            else if (pd.Name == "Level (dBu)")
            {
                data.Level_dBu = (decimal)pd.Value;
            }
            //Output Identifier
            else if (pd.Name == "Output Identifier")
            {
                data.Output_Identifier = (String)pd.Value;
            }
        }








        /// <summary>
        /// Collects the InstanceTag of every module node in the view's document, skipping entries
        /// that are not CModuleNode or that have no Module. If the requested tag is already among
        /// them, it appends "-2", "-3" and so on until it finds an unused one, shows an error
        /// naming it and returns it; otherwise it returns the tag unchanged.
        /// </summary>
        private String CheckTagUnique(String tag)
        {
            List<String> list = new List<String>();
            CLayerCollectionObjectEnumerator enumerator = View.Document.GetEnumerator();
            while (enumerator.MoveNext())
            {
                CModuleNode nd = enumerator.Current as CModuleNode;
                if (nd == null)
                    continue;
                CModule module = nd.Module;
                if (module == null)
                    continue;
                list.Add(module.InstanceTag);
            }
            // Matching is exact and case-sensitive. If "Gain" and "Gain-2" both exist, the loop
            // tries "Gain-2", then settles on "Gain-3".
            if (list.Contains(tag))
            {
                int i = 2;
                String tag2 = tag + "-" + i;
                while (list.Contains(tag2))
                {
                    i++;
                    tag2 = tag + "-" + i;
                }
                CMsgBox.MsgBoxErr("InstanceTag repeated, rename to " + tag2);
                return tag2;
            }
            return tag;
        }
    }
}
