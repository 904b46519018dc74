/*
 * Routes each edit made in the module's property grid to the matching field of the module's core
 * data object. There is one handler per module kind: mixing matrices with and without delay, their
 * stereo forms, a room combiner, a parametric equalizer and an octave equalizer. Each handler
 * casts CoreData to its data type and picks a branch by the edited property's name, parsing
 * one-based numbers out of names such as "Bus 3 Level (dB)" into zero-based indexes. Selector
 * properties (Bus, Channel, Room, Band) store a current index in the data object and then reload
 * the dependent rows with SetPropertyValue, so later row edits write to the cell that index picks.
 * "Index By" calls RebuildProperties instead.
 */
using System;
using System.Linq;
using RENRITIA;
using System.Windows.Forms;
using System.IO.Ports;
using log4net;
using System.ComponentModel;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using RENRITIA.Interfaces;
using Node;
namespace RENRITIA.JALLAZO
{


    public partial class CModule : ICustomTypeDescriptor, IReadWriteDSP
    {
        #region notify processing

        /// <summary>
        /// Handles edits for a mono matrix whose Level_State and Level_dB arrays are indexed
        /// [channel, bus], with N channels and M buses. CoreData must be a DataMatrix or the cast
        /// throws InvalidCastException. A property name that matches no branch changes nothing.
        /// </summary>
        public void NotifyPropertyChangedMatrix(ModulePropertyDescriptor pd)
        {
            DataMatrix data = (DataMatrix)CoreData;
            // Switching between indexing by bus and by channel changes which rows the grid shows,
            // so the property set is rebuilt rather than updated value by value.
            if (pd.Name == "Index By")
            {
                data.Index_By = (string)pd.Value;
                RebuildProperties();
            }
            else if (pd.Name == "Bus")
            {
                data.Bus = (string)pd.Value;
                // The value is the selector text such as "Bus 3". The digits after the prefix are
                // one-based, so "Bus 3" gives BusIndex 2. Non-numeric text makes int.Parse throw
                // FormatException before BusIndex changes.
                data.BusIndex = int.Parse(data.Bus.Substring("Bus ".Length)) - 1;

                // Reloads one row per channel from column BusIndex so the grid shows the newly
                // selected bus. Booleans are shown as the strings ON and OFF.
                for (int i = 0; i < data.N; i++)
                {
                    SetPropertyValue("Channel " + (i + 1).ToString() + " Level State", data.Level_State[i, data.BusIndex] ? "ON" : "OFF");
                    SetPropertyValue("Channel " + (i + 1).ToString() + " Level (dB)", data.Level_dB[i, data.BusIndex]);
                }
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Level State"))
            {
                // "Bus k" rows are the ones shown while a channel is selected, so the name gives
                // the bus and the stored ChannelIndex gives the channel. For example, "Bus 2 Level
                // State" writes cell [ChannelIndex, 1]. The second space-separated token must be
                // the number.
                string[] items = pd.Name.Split(' ');
                int bus = int.Parse(items[1]) - 1;
                // Any value other than the exact string ON stores false.
                data.Level_State[data.ChannelIndex, bus] = ((string)pd.Value == "ON") ? true : false;
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Level (dB)"))
            {
                string[] items = pd.Name.Split(' ');
                int bus = int.Parse(items[1]) - 1;
                // The unbox needs pd.Value to hold a decimal; any other boxed numeric type throws
                // InvalidCastException.
                data.Level_dB[data.ChannelIndex, bus] = (decimal)pd.Value;
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Channel")
            {
                data.Channel = (string)pd.Value;
                // Same parse as for Bus: "Channel 4" gives ChannelIndex 3, which later "Bus k"
                // edits use as their row.
                data.ChannelIndex = int.Parse(data.Channel.Substring("Channel ".Length)) - 1;

                // Reloads one row per bus from row ChannelIndex, M rows in all.
                for (int i = 0; i < data.M; i++)
                {
                    SetPropertyValue("Bus " + (i + 1).ToString() + " Level State", data.Level_State[data.ChannelIndex, i] ? "ON" : "OFF");
                    SetPropertyValue("Bus " + (i + 1).ToString() + " Level (dB)", data.Level_dB[data.ChannelIndex, i]);
                }
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Level State"))
            {
                // Mirror of the Bus k branches: the name gives the channel and the stored BusIndex
                // gives the column. For example, "Channel 5 Level (dB)" writes Level_dB[4,
                // BusIndex].
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                data.Level_State[ch, data.BusIndex] = ((string)pd.Value == "ON") ? true : false;
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Level (dB)"))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                data.Level_dB[ch, data.BusIndex] = (decimal)pd.Value;
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Input "))
            {
                // Input names are split on spaces. Two tokens ("Input 2") is the mute row, and a
                // third token starting with Identifier is the label. Any other third token falls
                // to the level branch. These branches do not refresh the grid.
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                if (items.Length == 2)
                {
                    // Only the exact string Muted stores true; every other value unmutes.
                    data.Input_I[ch] = ((string)pd.Value == "Muted") ? true : false;
                }
                else if (items[2].StartsWith("Identifier"))
                {
                    data.Input_I_Identifier[ch] = (string)pd.Value;
                }
                else
                {
                    data.Input_I_Level_dB[ch] = (decimal)pd.Value;
                }
            }
            else if (pd.Name.StartsWith("Output "))
            {
                // Output rows follow the same three-way split as inputs, writing into the Output_I
                // arrays.
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                if (items.Length == 2)
                {
                    data.Output_I[ch] = ((string)pd.Value == "Muted") ? true : false;
                }
                else if (items[2].StartsWith("Identifier"))
                {
                    data.Output_I_Identifier[ch] = (string)pd.Value;
                }
                else
                {
                    data.Output_I_Level_dB[ch] = (decimal)pd.Value;
                }
            }
        }
        /// <summary>
        /// Same dispatch as NotifyPropertyChangedMatrix with two more per-cell arrays, Delay_State
        /// and Delay, indexed [channel, bus] like the level arrays. CoreData must be a DataMatrix
        /// here as well.
        /// </summary>
        public void NotifyPropertyChangedMatrixDelay(ModulePropertyDescriptor pd)
        {
            DataMatrix data = (DataMatrix)CoreData;
            if (pd.Name == "Index By")
            {
                data.Index_By = (string)pd.Value;
                RebuildProperties();
            }
            else if (pd.Name == "Bus")
            {
                data.Bus = (string)pd.Value;
                data.BusIndex = int.Parse(data.Bus.Substring("Bus ".Length)) - 1;

                // Each channel row now carries four values for the selected bus: level state,
                // level, delay state and delay.
                for (int i = 0; i < data.N; i++)
                {
                    SetPropertyValue("Channel " + (i + 1).ToString() + " Level State", data.Level_State[i, data.BusIndex] ? "ON" : "OFF");
                    SetPropertyValue("Channel " + (i + 1).ToString() + " Level (dB)", data.Level_dB[i, data.BusIndex]);
                    SetPropertyValue("Channel " + (i + 1).ToString() + " Delay State", data.Delay_State[i, data.BusIndex] ? "ON" : "OFF");
                    SetPropertyValue("Channel " + (i + 1).ToString() + " Delay", data.Delay[i, data.BusIndex]);
                }
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Level State"))
            {
                string[] items = pd.Name.Split(' ');
                int bus = int.Parse(items[1]) - 1;
                data.Level_State[data.ChannelIndex, bus] = ((string)pd.Value == "ON") ? true : false;
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Level (dB)"))
            {
                string[] items = pd.Name.Split(' ');
                int bus = int.Parse(items[1]) - 1;
                data.Level_dB[data.ChannelIndex, bus] = (decimal)pd.Value;
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Delay State"))
            {
                // A name such as "Bus 2 Delay State" ends with State, not Delay, so it cannot
                // reach the plain Delay branch below. "Bus 2 Delay" ends with Delay and lands
                // there.
                string[] items = pd.Name.Split(' ');
                int bus = int.Parse(items[1]) - 1;
                data.Delay_State[data.ChannelIndex, bus] = ((string)pd.Value == "ON") ? true : false;
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Delay"))
            {
                string[] items = pd.Name.Split(' ');
                int bus = int.Parse(items[1]) - 1;
                // Writes the delay amount for the selected channel on bus k; the value must be a
                // boxed decimal.
                data.Delay[data.ChannelIndex, bus] = (decimal)pd.Value;
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Channel")
            {
                data.Channel = (string)pd.Value;
                data.ChannelIndex = int.Parse(data.Channel.Substring("Channel ".Length)) - 1;

                // Reloads all four values of every bus for the channel at ChannelIndex, M buses in
                // all.
                for (int i = 0; i < data.M; i++)
                {
                    SetPropertyValue("Bus " + (i + 1).ToString() + " Level State", data.Level_State[data.ChannelIndex, i] ? "ON" : "OFF");
                    SetPropertyValue("Bus " + (i + 1).ToString() + " Level (dB)", data.Level_dB[data.ChannelIndex, i]);
                    SetPropertyValue("Bus " + (i + 1).ToString() + " Delay State", data.Delay_State[data.ChannelIndex, i] ? "ON" : "OFF");
                    SetPropertyValue("Bus " + (i + 1).ToString() + " Delay", data.Delay[data.ChannelIndex, i]);
                }
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Level State"))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                data.Level_State[ch, data.BusIndex] = ((string)pd.Value == "ON") ? true : false;
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Level (dB)"))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                data.Level_dB[ch, data.BusIndex] = (decimal)pd.Value;
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Delay State"))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                data.Delay_State[ch, data.BusIndex] = ((string)pd.Value == "ON") ? true : false;
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Delay"))
            {
                // Per-channel delay for the selected bus: "Channel 3 Delay" writes Delay[2,
                // BusIndex].
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                data.Delay[ch, data.BusIndex] = (decimal)pd.Value;
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Input "))
            {
                // Input and output handling is the same as in the level-only matrix.
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                if (items.Length == 2)
                {
                    data.Input_I[ch] = ((string)pd.Value == "Muted") ? true : false;
                }
                else if (items[2].StartsWith("Identifier"))
                {
                    data.Input_I_Identifier[ch] = (string)pd.Value;
                }
                else
                {
                    data.Input_I_Level_dB[ch] = (decimal)pd.Value;
                }
            }
            else if (pd.Name.StartsWith("Output "))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                if (items.Length == 2)
                {
                    data.Output_I[ch] = ((string)pd.Value == "Muted") ? true : false;
                }
                else if (items[2].StartsWith("Identifier"))
                {
                    data.Output_I_Identifier[ch] = (string)pd.Value;
                }
                else
                {
                    data.Output_I_Level_dB[ch] = (decimal)pd.Value;
                }
            }
        }
        /// <summary>
        /// Stereo form of the matrix handler, where CoreData must be a DataMatrixStereo. Cells are
        /// reached through its Get and Set methods instead of arrays. The row counts come from
        /// InputCount_Mix and OutputCount_Mix instead of N and M.
        /// </summary>
        public void NotifyPropertyChangedMatrixStereo(ModulePropertyDescriptor pd)
        {
            DataMatrixStereo data = (DataMatrixStereo)CoreData;
            if (pd.Name == "Index By")
            {
                data.Index_By = (string)pd.Value;
                RebuildProperties();
            }
            else if (pd.Name == "Bus")
            {
                data.Bus = (string)pd.Value;
                data.BusIndex = int.Parse(data.Bus.Substring("Bus ".Length)) - 1;

                // One channel row per mix input, read at the selected bus.
                for (int i = 0; i < data.InputCount_Mix ; i++)
                {
                    SetPropertyValue("Channel " + (i + 1).ToString() + " Level State", data.GetLevel_State(i, data.BusIndex) ? "ON" : "OFF");
                    SetPropertyValue("Channel " + (i + 1).ToString() + " Level (dB)", data.GetLevel_dB(i, data.BusIndex));
                }
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Level State"))
            {
                string[] items = pd.Name.Split(' ');
                int bus = int.Parse(items[1]) - 1;
                // The comparison hands the setter true only for the exact string ON.
                data.SetLevel_State(data.ChannelIndex, bus, (string)pd.Value == "ON");
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Level (dB)"))
            {
                string[] items = pd.Name.Split(' ');
                int bus = int.Parse(items[1]) - 1;
                data.SetLevel_dB(data.ChannelIndex, bus, (decimal)pd.Value);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Channel")
            {
                data.Channel = (string)pd.Value;
                data.ChannelIndex = int.Parse(data.Channel.Substring("Channel ".Length)) - 1;

                // One bus row per mix output, read at the selected channel.
                for (int i = 0; i < data.OutputCount_Mix; i++)
                {
                    SetPropertyValue("Bus " + (i + 1).ToString() + " Level State", data.GetLevel_State(data.ChannelIndex, i) ? "ON" : "OFF");
                    SetPropertyValue("Bus " + (i + 1).ToString() + " Level (dB)", data.GetLevel_dB(data.ChannelIndex, i));
                }
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Level State"))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                data.SetLevel_State(ch, data.BusIndex, (string)pd.Value == "ON");
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Level (dB)"))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                data.SetLevel_dB(ch, data.BusIndex, (decimal)pd.Value);
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Input "))
            {
                // Same token split as the mono matrix: mute for two tokens, identifier for a third
                // token starting with Identifier, level otherwise. Each case goes to the matching
                // stereo setter.
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                if (items.Length == 2)
                {
                    data.SetInput_I(ch, (string)pd.Value == "Muted");
                }
                else if (items[2].StartsWith("Identifier"))
                {
                    data.SetInput_I_Identifier(ch, (string)pd.Value);
                }
                else
                {
                    data.SetInput_I_Level_dB(ch, (decimal)pd.Value);
                }
            }
            else if (pd.Name.StartsWith("Output "))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                if (items.Length == 2)
                {
                    data.SetOutput_I(ch, (string)pd.Value == "Muted");
                }
                else if (items[2].StartsWith("Identifier"))
                {
                    data.SetOutput_I_Identifier(ch, (string)pd.Value);
                }
                else
                {
                    data.SetOutput_I_Level_dB(ch, (decimal)pd.Value);
                }
            }
        }
        /// <summary>
        /// Stereo matrix with delay. The DataMatrixStereo level and delay accessors replace the
        /// array access of NotifyPropertyChangedMatrixDelay, with InputCount_Mix and
        /// OutputCount_Mix as the row counts.
        /// </summary>
        public void NotifyPropertyChangedMatrixDelayStereo(ModulePropertyDescriptor pd)
        {
            DataMatrixStereo data = (DataMatrixStereo)CoreData;
            if (pd.Name == "Index By")
            {
                data.Index_By = (string)pd.Value;
                RebuildProperties();
            }
            else if (pd.Name == "Bus")
            {
                data.Bus = (string)pd.Value;
                data.BusIndex = int.Parse(data.Bus.Substring("Bus ".Length)) - 1;

                // Reloads level state, level, delay state and delay for every mix input at the
                // selected bus.
                for (int i = 0; i < data.InputCount_Mix ; i++)
                {
                    SetPropertyValue("Channel " + (i + 1).ToString() + " Level State", data.GetLevel_State(i, data.BusIndex) ? "ON" : "OFF");
                    SetPropertyValue("Channel " + (i + 1).ToString() + " Level (dB)", data.GetLevel_dB(i, data.BusIndex));
                    SetPropertyValue("Channel " + (i + 1).ToString() + " Delay State", data.GetDelay_State(i, data.BusIndex) ? "ON" : "OFF");
                    SetPropertyValue("Channel " + (i + 1).ToString() + " Delay", data.GetDelay(i, data.BusIndex));
                }
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Level State"))
            {
                string[] items = pd.Name.Split(' ');
                int bus = int.Parse(items[1]) - 1;
                data.SetLevel_State(data.ChannelIndex, bus, (string)pd.Value == "ON");
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Level (dB)"))
            {
                string[] items = pd.Name.Split(' ');
                int bus = int.Parse(items[1]) - 1;
                data.SetLevel_dB(data.ChannelIndex, bus, (decimal)pd.Value);
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Delay State"))
            {
                string[] items = pd.Name.Split(' ');
                int bus = int.Parse(items[1]) - 1;
                data.SetDelay_State(data.ChannelIndex, bus, (string)pd.Value == "ON");
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Delay"))
            {
                string[] items = pd.Name.Split(' ');
                int bus = int.Parse(items[1]) - 1;
                // Sets the delay for the selected channel on bus k through SetDelay.
                data.SetDelay(data.ChannelIndex, bus, (decimal)pd.Value);
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Channel")
            {
                data.Channel = (string)pd.Value;
                data.ChannelIndex = int.Parse(data.Channel.Substring("Channel ".Length)) - 1;

                // Reloads all four values for every mix output at the selected channel.
                for (int i = 0; i < data.OutputCount_Mix; i++)
                {
                    SetPropertyValue("Bus " + (i + 1).ToString() + " Level State", data.GetLevel_State(data.ChannelIndex, i) ? "ON" : "OFF");
                    SetPropertyValue("Bus " + (i + 1).ToString() + " Level (dB)", data.GetLevel_dB(data.ChannelIndex, i));
                    SetPropertyValue("Bus " + (i + 1).ToString() + " Delay State", data.GetDelay_State(data.ChannelIndex, i) ? "ON" : "OFF");
                    SetPropertyValue("Bus " + (i + 1).ToString() + " Delay", data.GetDelay(data.ChannelIndex, i));
                }
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Level State"))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                data.SetLevel_State(ch, data.BusIndex, (string)pd.Value == "ON");
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Level (dB)"))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                data.SetLevel_dB(ch, data.BusIndex, (decimal)pd.Value);
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Delay State"))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                data.SetDelay_State(ch, data.BusIndex, (string)pd.Value == "ON");
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Delay"))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                data.SetDelay(ch, data.BusIndex, (decimal)pd.Value);
                propertyGrid.Refresh();
            }
            else if (pd.Name.StartsWith("Input "))
            {
                // Inputs and outputs follow the same split and setters as
                // NotifyPropertyChangedMatrixStereo.
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                if (items.Length == 2)
                {
                    data.SetInput_I(ch, (string)pd.Value == "Muted");
                }
                else if (items[2].StartsWith("Identifier"))
                {
                    data.SetInput_I_Identifier(ch, (string)pd.Value);
                }
                else
                {
                    data.SetInput_I_Level_dB(ch, (decimal)pd.Value);
                }
            }
            else if (pd.Name.StartsWith("Output "))
            {
                string[] items = pd.Name.Split(' ');
                int ch = int.Parse(items[1]) - 1;
                if (items.Length == 2)
                {
                    data.SetOutput_I(ch, (string)pd.Value == "Muted");
                }
                else if (items[2].StartsWith("Identifier"))
                {
                    data.SetOutput_I_Identifier(ch, (string)pd.Value);
                }
                else
                {
                    data.SetOutput_I_Level_dB(ch, (decimal)pd.Value);
                }
            }
        }

        /// <summary>
        /// Handles room combiner edits, where CoreData must be a DataRoomCombiner. Almost every
        /// per-room field is an array indexed by the currently selected room.
        /// </summary>
        public void NotifyPropertyChangedRoomCombiner(ModulePropertyDescriptor pd)
        {
            DataRoomCombiner data = (DataRoomCombiner)CoreData;
            // Read once up front so every branch below works on the room selected before this
            // edit; only the Room branch changes it.
            int roomIndex = data.RoomIndex;
            if (pd.Name == "LMH Enabled")
            {
                // Only the exact string YES enables; any other value disables.
                data.LMH_Enabled = (string)pd.Value == "YES";
            }
            else if (pd.Name == "OML Enabled")
            {
                data.OML_Enabled = (string)pd.Value == "YES";
                // The max-open-mics row is editable only while OML is enabled, so toggling OML
                // also toggles that row.
                EnableProperty("OML Max Open Mics", data.OML_Enabled);
            }
            else if (pd.Name == "OML Max Open Mics")
            {
                data.OML_Max_Open_Mics = (int)pd.Value;
            }
            else if (pd.Name == "Room")
            {
                // Room names have no space before the number, so "Room3" gives index 2. The new
                // index is stored and also used right away to reload every per-room row.
                roomIndex = int.Parse(((string)pd.Value).Substring("Room".Length)) - 1;
                data.RoomIndex = roomIndex;

                SetPropertyValue("RoomName", data.RoomName[roomIndex]);
                // Groups are shown as Group followed by the stored number, so 2 gives Group2 and 0
                // gives Group0.
                SetPropertyValue("Group", data.RoomGroup[roomIndex] == 0 ? "Group0" : "Group" + data.RoomGroup[roomIndex]);
                SetPropertyValue("Mute In", data.MuteIn[roomIndex] ? "Muted" : "Unmuted");
                SetPropertyValue("Level In", data.LevelIn[roomIndex]);
                SetPropertyValue("Level In Min", data.LevelInMin[roomIndex]);
                SetPropertyValue("Level In Max", data.LevelInMax[roomIndex]);
                SetPropertyValue("Input Identifier", data.Input_Identifier[roomIndex]);
                SetPropertyValue("Mute Out", data.MuteOut[roomIndex] ? "Muted" : "Unmuted");
                SetPropertyValue("Level Out", data.LevelOut[roomIndex]);
                SetPropertyValue("Level Out Min", data.LevelOutMin[roomIndex]);
                SetPropertyValue("Level Out Max", data.LevelOutMax[roomIndex]);
                SetPropertyValue("Output Identifier", data.Output_Identifier[roomIndex]);
                // Source 0 is shown as None, and any other number n as Source followed by n. This
                // is the inverse of the parse in the Source branch below.
                SetPropertyValue("Source", data.Source[roomIndex] == 0 ? "None" : "Source" + data.Source[roomIndex]);
                SetPropertyValue("Mute Source", data.MuteSource[roomIndex] ? "Muted" : "Unmuted");
                SetPropertyValue("Level Source", data.LevelSource[roomIndex]);
                SetPropertyValue("Level Source Min", data.LevelSourceMin[roomIndex]);
                SetPropertyValue("Level Source Max", data.LevelSourceMax[roomIndex]);
            }
            else if (pd.Name == "RoomName")
            {
                data.RoomName[roomIndex] = (string)pd.Value;
            }
            else if (pd.Name == "Mute In")
            {
                data.MuteIn[roomIndex] = (string)pd.Value == "Muted";
            }
            else if (pd.Name == "Level In")
            {
                // Clamps the level into the room's min to max range. When clamped, the clamped
                // value is written back to the grid so the display matches what is stored. With
                // min -60 and max 12, entering 20 stores and shows 12.
                decimal value = (decimal)pd.Value;
                if (value < data.LevelInMin[roomIndex])
                {
                    value = data.LevelInMin[roomIndex];
                    SetPropertyValue("Level In", value);
                }
                else if (value > data.LevelInMax[roomIndex])
                {
                    value = data.LevelInMax[roomIndex];
                    SetPropertyValue("Level In", value);
                }
                
                data.LevelIn[roomIndex] = value;
            }
            else if (pd.Name == "Level In Min")
            {
                // A new minimum may not exceed the current maximum: with max 12, entering 20
                // stores and shows 12.
                decimal value = (decimal)pd.Value;
                if (value > data.LevelInMax[roomIndex])
                {
                    value = data.LevelInMax[roomIndex];
                    SetPropertyValue("Level In Min", value);
                }
                
                data.LevelInMin[roomIndex] = value;
                // Raising the minimum above the current level pulls the level up to it, keeping
                // min <= level <= max. For example, a level of -40 with a new min of -30 becomes
                // -30 in both the data and the grid.
                if (data.LevelIn[roomIndex] < value)
                {
                    data.LevelIn[roomIndex] = value;
                    SetPropertyValue("Level In", value);
                }
                
            }
            else if (pd.Name == "Level In Max")
            {
                // Symmetric to Level In Min: the maximum is held at or above the minimum, and a
                // level above the new maximum is lowered to it.
                decimal value = (decimal)pd.Value;
                if (value < data.LevelInMin[roomIndex])
                {
                    value = data.LevelInMin[roomIndex];
                    SetPropertyValue("Level In Max", value);
                }
                
                data.LevelInMax[roomIndex] = value;
                if (data.LevelIn[roomIndex] > value)
                {
                    data.LevelIn[roomIndex] = value;
                    SetPropertyValue("Level In", value);
                }
            }
            else if (pd.Name == "Input Identifier")
            {
                data.Input_Identifier[roomIndex] = (string)pd.Value;
            }
            else if (pd.Name == "Mute Out")
            {
                // Output-side and source edits store the value, then call SyncGroupByRoom for this
                // room, then SendAllChangedData. The input-side branches above only store.
                data.MuteOut[roomIndex] = (string)pd.Value == "Muted";
                data.SyncGroupByRoom(roomIndex, true);
                data.SendAllChangedData();
            }
            else if (pd.Name == "Level Out")
            {
                // Same clamp into LevelOutMin to LevelOutMax as Level In, with the clamped value
                // pushed back to the grid before the sync and send.
                decimal value = (decimal)pd.Value;
                if (value < data.LevelOutMin[roomIndex])
                {
                    value = data.LevelOutMin[roomIndex];
                    SetPropertyValue("Level Out", value);
                }
                else if (value > data.LevelOutMax[roomIndex])
                {
                    value = data.LevelOutMax[roomIndex];
                    SetPropertyValue("Level Out", value);
                }
                data.LevelOut[roomIndex] = value;
                data.SyncGroupByRoom(roomIndex, true);
                data.SendAllChangedData();
            }
            else if (pd.Name == "Level Out Min")
            {
                // Keeps LevelOutMin at or below LevelOutMax and lifts LevelOut to the new minimum
                // when it falls below, before the sync and send.
                decimal value = (decimal)pd.Value;
                if (value > data.LevelOutMax[roomIndex])
                {
                    value = data.LevelOutMax[roomIndex];
                    SetPropertyValue("Level Out Min", value);
                }
                data.LevelOutMin[roomIndex] = value;
                if (data.LevelOut[roomIndex] < value)
                {
                    data.LevelOut[roomIndex] = value;
                    SetPropertyValue("Level Out", value);
                }
                data.SyncGroupByRoom(roomIndex, true);
                data.SendAllChangedData();
            }
            else if (pd.Name == "Level Out Max")
            {
                // Keeps LevelOutMax at or above LevelOutMin and lowers LevelOut to the new maximum
                // when it sits above.
                decimal value = (decimal)pd.Value;
                if (value < data.LevelOutMin[roomIndex])
                {
                    value = data.LevelOutMin[roomIndex];
                    SetPropertyValue("Level Out Max", value);
                }
                data.LevelOutMax[roomIndex] = value;
                if (data.LevelOut[roomIndex] > value)
                {
                    data.LevelOut[roomIndex] = value;
                    SetPropertyValue("Level Out", value);
                }
                data.SyncGroupByRoom(roomIndex, true);
                data.SendAllChangedData();
            }
            else if (pd.Name == "Output Identifier")
            {
                data.Output_Identifier[roomIndex] = (string)pd.Value;
            }
            else if (pd.Name == "Source")
            {
                // Parses the grid text back to a source number: None gives 0 and "Source3" gives
                // 3. Any other text makes int.Parse throw before anything is stored or sent.
                string value = (string)pd.Value;
                int src_value;
                if (value == "None")
                    src_value = 0;
                else
                {
                    src_value = int.Parse(value.Substring("Source".Length));
                }
                data.Source[roomIndex] = src_value;
                data.SyncGroupByRoom(roomIndex, true);
                data.SendAllChangedData();
            }
            else if (pd.Name == "Mute Source")
            {
                data.MuteSource[roomIndex] = (string)pd.Value == "Muted";
                data.SyncGroupByRoom(roomIndex, true);
                data.SendAllChangedData();
            }
            else if (pd.Name == "Level Source")
            {
                // Clamps the source level into LevelSourceMin to LevelSourceMax, like the in and
                // out levels.
                decimal value = (decimal)pd.Value;
                if (value < data.LevelSourceMin[roomIndex])
                {
                    value = data.LevelSourceMin[roomIndex];
                    SetPropertyValue("Level Source", value);
                }
                else if (value > data.LevelSourceMax[roomIndex])
                {
                    value = data.LevelSourceMax[roomIndex];
                    SetPropertyValue("Level Source", value);
                }
                data.LevelSource[roomIndex] = value;
                data.SyncGroupByRoom(roomIndex, true);
                data.SendAllChangedData();
            }
            else if (pd.Name == "Level Source Min")
            {
                // The source level limits follow the same rule as the in and out levels: min and
                // max cannot cross, and the level is pulled inside the new limit.
                decimal value = (decimal)pd.Value;
                if (value > data.LevelSourceMax[roomIndex])
                {
                    value = data.LevelSourceMax[roomIndex];
                    SetPropertyValue("Level Source Min", value);
                }
                data.LevelSourceMin[roomIndex] = value;
                if (data.LevelSource[roomIndex] < value)
                {
                    data.LevelSource[roomIndex] = value;
                    SetPropertyValue("Level Source", value);
                }
                data.SyncGroupByRoom(roomIndex, true);
                data.SendAllChangedData();
            }
            else if (pd.Name == "Level Source Max")
            {
                decimal value = (decimal)pd.Value;
                if (value < data.LevelSourceMin[roomIndex])
                {
                    value = data.LevelSourceMin[roomIndex];
                    SetPropertyValue("Level Source Max", value);
                }
                data.LevelSourceMax[roomIndex] = value;
                if (data.LevelSource[roomIndex] > value)
                {
                    data.LevelSource[roomIndex] = value;
                    SetPropertyValue("Level Source", value);
                }
                data.SyncGroupByRoom(roomIndex, true);
                data.SendAllChangedData();
            }
            else if (pd.Name == "Source1 Identifier")
            {
                // The four source identifiers are stored at fixed indexes 0 to 3 and do not use
                // roomIndex, so they are not per room.
                data.Source_Identifier[0] = (string)pd.Value;
            }
            else if (pd.Name == "Source2 Identifier")
            {
                data.Source_Identifier[1] = (string)pd.Value;
            }
            else if (pd.Name == "Source3 Identifier")
            {
                data.Source_Identifier[2] = (string)pd.Value;
            }
            else if (pd.Name == "Source4 Identifier")
            {
                data.Source_Identifier[3] = (string)pd.Value;
            }
        }
        /// <summary>
        /// Converts any value to a double by formatting it as a string and parsing it with the
        /// invariant culture and NumberStyles.Any. Text that does not parse gives 0 instead of
        /// throwing.
        /// </summary>
        private double TxtToNum(object Expression)
        {
            bool b;
            double d = 0;
            b = double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out d);
            if (b) return d;
            else return 0;
        }
        /// <summary>
        /// Handles edits for a multi-band equalizer, where CoreData must be a DataEq. It keeps
        /// per-band center frequency, bandwidth, gain and bypass arrays, plus per-channel
        /// identifiers.
        /// </summary>
        public void NotifyPropertyChangedEq(ModulePropertyDescriptor pd)
        {
            DataEq data = (DataEq)CoreData;
            if (pd.Name == "Band")
            {
                // The Band selector text such as "Band 4" gives BandIndex 3. The four band rows
                // are then reloaded from that index, so the per-band branches below write to the
                // band last selected.
                int bandIndex = int.Parse(((string)pd.Value).Substring("Band ".Length)) - 1;
                data.BandIndex = bandIndex;
                SetPropertyValue("Center Frequence (Hz)", data.Center_Frequence_HZ[bandIndex]);
                SetPropertyValue("Bandwidth (octaves)", data.Bandwidth_octaves[bandIndex]);
                SetPropertyValue("Filter Gain (dB)", data.Filter_Gain_dB[bandIndex]);
                SetPropertyValue("Bypass Band", data.Bypass_Band[bandIndex] ? "YES" : "NO");
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Center Frequence (Hz)")
            {
                // Per-band edits write at the stored BandIndex and do not refresh the grid.
                data.Center_Frequence_HZ[data.BandIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Bandwidth (octaves)")
            {
                data.Bandwidth_octaves[data.BandIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Filter Gain (dB)")
            {
                data.Filter_Gain_dB[data.BandIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Bypass Band")
            {
                data.Bypass_Band[data.BandIndex] = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Bypass All")
            {
                // A single flag, separate from the per-band Bypass_Band array; setting it leaves
                // the per-band flags unchanged.
                data.Bypass_All = (string)pd.Value == "YES";
            }
            else if (String.Compare(pd.Name, "Channel Identifier 1", true) >= 0
                && String.Compare(pd.Name, "Channel Identifier 8", true) <= 0)
            {
                // The test above is a case-insensitive string ordering, so it admits any name that
                // sorts between the two bounds. Only the last character is read as the number, so
                // "Channel Identifier 3" gives index 2. A final character that is not a digit
                // makes TxtToNum return 0, giving index -1. The ChannelCount bounds check then
                // drops the edit, and "Channel Identifier 10" is dropped the same way.
                string value = pd.Name.Substring(pd.Name.Length - 1, 1);
                int itemIndex = (int)TxtToNum(value) - 1;
                if (itemIndex >= 0 && itemIndex < data.ChannelCount)
                    data.Channel_Identifiers[itemIndex] = (string)pd.Value;
            }
        }

        /// <summary>
        /// Octave equalizer counterpart of NotifyPropertyChangedEq, where CoreData must be a
        /// DataOctave. Band selection and per-band center frequency, gain and bypass work the same
        /// way. There is no bandwidth row, and one channel identifier replaces the indexed set.
        /// </summary>
        public void NotifyPropertyChangedOctave(ModulePropertyDescriptor pd)
        {
            DataOctave data = (DataOctave)CoreData;
            if (pd.Name == "Band")
            {
                // Selecting "Band 2" sets BandIndex 1 and reloads the three per-band rows from it.
                int bandIndex = int.Parse(((string)pd.Value).Substring("Band ".Length)) - 1;
                data.BandIndex = bandIndex;
                SetPropertyValue("Center Frequence (Hz)", data.Center_Frequence_HZ[bandIndex]);
                SetPropertyValue("Filter Gain (dB)", data.Filter_Gain_dB[bandIndex]);
                SetPropertyValue("Bypass Band", data.Bypass_Band[bandIndex] ? "YES" : "NO");
                propertyGrid.Refresh();
            }
            else if (pd.Name == "Center Frequence (Hz)")
            {
                data.Center_Frequence_HZ[data.BandIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Filter Gain (dB)")
            {
                data.Filter_Gain_dB[data.BandIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Bypass Band")
            {
                data.Bypass_Band[data.BandIndex] = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Bypass All")
            {
                data.Bypass_All = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Channel Identifier")
            {
                // A single identifier for the whole module, stored without any index.
                data.Channel_Identifier = (string)pd.Value;
            }
        }
        #endregion
    }

}
