/*
 * Builds the list of labelled values shown for a DSP module, with one method for each kind of
 * module. Every method first calls CreatePropertiesCommon, then casts CoreData to that module's
 * data class and calls AddProperty once per entry with a label and a value. The order of the
 * AddProperty calls is the order in which entries are added. Boolean fields become display text
 * such as "Muted"/"Unmuted", "YES"/"NO" or "ON"/"OFF". In the mixer-style methods, the Index_By
 * string chooses between listing one bus across all channels or one channel across all buses.
 */
namespace RENRITIA.JALLAZO
{
    using DevExpress.XtraVerticalGrid;
    using DevExpress.XtraVerticalGrid.Rows;
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;

    public partial class CModule : ICustomTypeDescriptor, Node.IReadWriteDSP
    {
        /// <summary>
        /// Auto gain sharing entries. With Index_By "Bus", every one of the N inputs is listed.
        /// With "Channel", only the entry at ChannelIndex is listed. Any other value stops right
        /// after "Index By". In bus mode, the InputMuted, Input_Identifier and State arrays (and
        /// the DirectOutput arrays, when enabled) need at least N elements. In channel mode they
        /// must contain ChannelIndex, or indexing throws IndexOutOfRangeException.
        /// </summary>
        public void CreatePropertiesAutoGainSharing()
        {
            // Common entries are added before the module-specific ones, so they come first in the
            // list.
            this.CreatePropertiesCommon();
            // The cast throws InvalidCastException if CoreData holds a different data class, so
            // the caller must pick the method that matches the module's data type.
            DataAutoGainSharing coreData = (DataAutoGainSharing) this.CoreData;
            this.AddProperty("Gain Resp Time(ms)", coreData.Gain_Resp_Time);
            this.AddProperty("Mic Isolation", coreData.Mic_Isolation);
            // A true Mix_Muted becomes "Muted" and false becomes "Unmuted". The entry carries
            // text, not the bool.
            this.AddProperty("Mix Muted", coreData.Mix_Muted ? "Muted" : "Unmuted");
            this.AddProperty("Mix Level(dB)", coreData.Mix_Level);
            this.AddProperty("Mix Level Max(dB)", coreData.Mix_LevelMax);
            this.AddProperty("Mix Level Min(dB)", coreData.Mix_LevelMin);
            this.AddProperty("Mix Identifier", coreData.Mix_Identifier);
            this.AddProperty("Index By", coreData.Index_By);
            // This is an exact, case-sensitive string comparison, so "bus" matches neither this
            // branch nor the "Channel" one.
            if (coreData.Index_By == "Bus")
            {
                // The Bus entry is always the fixed text "Bus 1". It is not read from coreData.
                this.AddProperty("Bus", "Bus 1");
                // Three separate loops group the entries by kind rather than by input. With N = 2
                // the order is Input 1 Muted, Input 2 Muted, Input 1 Identifier, Input 2
                // Identifier, State 1, State 2.
                for (int i = 0; i < coreData.N; i++)
                {
                    this.AddProperty($"Input {(i + 1)} Muted", coreData.InputMuted[i] ? "Muted" : "Unmuted");
                }
                for (int j = 0; j < coreData.N; j++)
                {
                    this.AddProperty($"Input {(j + 1)} Identifier", coreData.Input_Identifier[j]);
                }
                for (int k = 0; k < coreData.N; k++)
                {
                    this.AddProperty($"State {(k + 1)}", coreData.State[k] ? "ON" : "OFF");
                }
                // Direct output entries appear only when EnableDirectOutputs is set. Unlike the
                // inputs, they are grouped per output: all five entries for output 1, then all
                // five for output 2, and so on.
                if (coreData.EnableDirectOutputs)
                {
                    for (int m = 0; m < coreData.N; m++)
                    {
                        this.AddProperty($"Direct Output {(m + 1)} Muted", coreData.DirectOutput_Muted[m] ? "Muted" : "Unmuted");
                        this.AddProperty($"Direct Output {(m + 1)} Level(dB)", coreData.DirectOutput_Level[m]);
                        this.AddProperty($"Direct Output {(m + 1)} Level Max(dB)", coreData.DirectOutput_LevelMax[m]);
                        this.AddProperty($"Direct Output {(m + 1)} Level Min(dB)", coreData.DirectOutput_LevelMin[m]);
                        this.AddProperty($"Direct Output {(m + 1)} Identifier", coreData.DirectOutput_Identifier[m]);
                    }
                }
            }
            else if (coreData.Index_By == "Channel")
            {
                // ChannelIndex is zero-based but the label is one-based, so ChannelIndex 0 shows
                // "Channel 1". The parentheses make the addition happen before the string
                // concatenation.
                this.AddProperty("Channel", "Channel " + (coreData.ChannelIndex + 1));
                // ChannelIndex is used directly as an array index with no range check in this
                // method.
                this.AddProperty("Input Muted", coreData.InputMuted[coreData.ChannelIndex] ? "Muted" : "Unmuted");
                this.AddProperty("Input Identifier", coreData.Input_Identifier[coreData.ChannelIndex]);
                this.AddProperty("State", coreData.State[coreData.ChannelIndex] ? "ON" : "OFF");
                if (coreData.EnableDirectOutputs)
                {
                    this.AddProperty("Direct Output Muted", coreData.DirectOutput_Muted[coreData.ChannelIndex] ? "Muted" : "Unmuted");
                    this.AddProperty("Direct Output Level(dB)", coreData.DirectOutput_Level[coreData.ChannelIndex]);
                    this.AddProperty("Direct Output Level Max(dB)", coreData.DirectOutput_LevelMax[coreData.ChannelIndex]);
                    this.AddProperty("Direct Output Level Min(dB)", coreData.DirectOutput_LevelMin[coreData.ChannelIndex]);
                    this.AddProperty("Direct Output Identifier", coreData.DirectOutput_Identifier[coreData.ChannelIndex]);
                }
            }
        }

        /// <summary>
        /// Standard mixer entries for M outputs and N inputs. Level_State is a two-dimensional
        /// array indexed [channel, bus]. In bus mode, column BusIndex is walked over the N
        /// channels. Otherwise, row ChannelIndex is walked over the M buses. The else branch
        /// catches every Index_By value other than "Bus", unlike the auto gain sharing method.
        /// </summary>
        private void CreatePropertiesStandard()
        {
            this.CreatePropertiesCommon();
            DataStandard coreData = (DataStandard) this.CoreData;
            for (int i = 0; i < coreData.M; i++)
            {
                // The plain "Output n" label carries the mute state of that output.
                this.AddProperty($"Output {(i + 1)}", coreData.Output_I[i] ? "Muted" : "Unmuted");
            }
            for (int j = 0; j < coreData.M; j++)
            {
                this.AddProperty($"Output {(j + 1)} Level(dB)", coreData.Output_I_Level_dB[j]);
            }
            for (int k = 0; k < coreData.M; k++)
            {
                this.AddProperty($"Output {(k + 1)} Identifier", coreData.Output_I_Identifier[k]);
            }
            for (int m = 0; m < coreData.N; m++)
            {
                this.AddProperty($"Input {(m + 1)}", coreData.Input_I[m] ? "Muted" : "Unmuted");
            }
            for (int n = 0; n < coreData.N; n++)
            {
                this.AddProperty($"Input {(n + 1)} Level(dB)", coreData.Input_I_Level_dB[n]);
            }
            for (int input = 0; input < coreData.N; input++)
            {
                this.AddProperty($"Input {(input + 1)} Identifier", coreData.Input_I_Identifier[input]);
            }
            // Everything above is listed regardless of Index_By. Only the entries below depend on
            // it.
            this.AddProperty("Index By", coreData.Index_By);
            if (coreData.Index_By == "Bus")
            {
                // The displayed Bus value and the BusIndex used for indexing below are read as
                // separate fields. Nothing here checks that they agree.
                this.AddProperty("Bus", coreData.Bus);
                for (int channel = 0; channel < coreData.N; channel++)
                {
                    // Example: N = 4 and BusIndex = 1 reads Level_State[0,1], [1,1], [2,1] and
                    // [3,1], labelled Channel 1 to Channel 4.
                    this.AddProperty($"Channel {(channel + 1)} Level State", coreData.Level_State[channel, coreData.BusIndex] ? "ON" : "OFF");
                }
            }
            else
            {
                // This branch is reached for "Channel" and also for any unrecognised Index_By
                // value.
                this.AddProperty("Channel", coreData.Channel);
                for (int bus = 0; bus < coreData.M; bus++)
                {
                    // Example: M = 3 and ChannelIndex = 2 reads Level_State[2,0], [2,1] and [2,2],
                    // labelled Bus 1 to Bus 3.
                    this.AddProperty($"Bus {(bus + 1)} Level State", coreData.Level_State[coreData.ChannelIndex, bus] ? "ON" : "OFF");
                }
            }
        }

        /// <summary>
        /// Matrix mixer entries. They follow the same steps as the standard mixer, but also list
        /// the Level_dB matrix, which uses the same [channel, bus] layout as Level_State. Within
        /// each mode, all level states come before all levels.
        /// </summary>
        private void CreatePropertiesMatrix()
        {
            this.CreatePropertiesCommon();
            DataMatrix coreData = (DataMatrix) this.CoreData;
            for (int i = 0; i < coreData.M; i++)
            {
                this.AddProperty($"Output {(i + 1)}", coreData.Output_I[i] ? "Muted" : "Unmuted");
            }
            for (int j = 0; j < coreData.M; j++)
            {
                this.AddProperty($"Output {(j + 1)} Level(dB)", coreData.Output_I_Level_dB[j]);
            }
            for (int k = 0; k < coreData.M; k++)
            {
                this.AddProperty($"Output {(k + 1)} Identifier", coreData.Output_I_Identifier[k]);
            }
            for (int m = 0; m < coreData.N; m++)
            {
                this.AddProperty($"Input {(m + 1)}", coreData.Input_I[m] ? "Muted" : "Unmuted");
            }
            for (int n = 0; n < coreData.N; n++)
            {
                this.AddProperty($"Input {(n + 1)} Level(dB)", coreData.Input_I_Level_dB[n]);
            }
            for (int input = 0; input < coreData.N; input++)
            {
                this.AddProperty($"Input {(input + 1)} Identifier", coreData.Input_I_Identifier[input]);
            }
            this.AddProperty("Index By", coreData.Index_By);
            if (coreData.Index_By == "Bus")
            {
                this.AddProperty("Bus", coreData.Bus);
                for (int channel = 0; channel < coreData.N; channel++)
                {
                    this.AddProperty($"Channel {(channel + 1)} Level State", coreData.Level_State[channel, coreData.BusIndex] ? "ON" : "OFF");
                }
                for (int channelLevel = 0; channelLevel < coreData.N; channelLevel++)
                {
                    // Level_dB is read at the same [channel, BusIndex] positions as the states
                    // just listed, so the two groups line up entry for entry.
                    this.AddProperty($"Channel {(channelLevel + 1)} Level (dB)", coreData.Level_dB[channelLevel, coreData.BusIndex]);
                }
            }
            else
            {
                this.AddProperty("Channel", coreData.Channel);
                for (int bus = 0; bus < coreData.M; bus++)
                {
                    this.AddProperty($"Bus {(bus + 1)} Level State", coreData.Level_State[coreData.ChannelIndex, bus] ? "ON" : "OFF");
                }
                for (int busLevel = 0; busLevel < coreData.M; busLevel++)
                {
                    // In channel mode the row stays fixed at ChannelIndex and the bus varies,
                    // which mirrors the bus-mode loops above.
                    this.AddProperty($"Bus {(busLevel + 1)} Level (dB)", coreData.Level_dB[coreData.ChannelIndex, busLevel]);
                }
            }
        }

        /// <summary>
        /// Matrix-with-delay entries. This method casts to DataMatrix, the same class as the plain
        /// matrix, so that class also carries Delay_State and Delay. In each mode the order is
        /// level states, levels, delay states, then delays, all indexed [channel, bus].
        /// </summary>
        private void CreatePropertiesMatrixDelay()
        {
            this.CreatePropertiesCommon();
            DataMatrix coreData = (DataMatrix) this.CoreData;
            for (int i = 0; i < coreData.M; i++)
            {
                this.AddProperty($"Output {(i + 1)}", coreData.Output_I[i] ? "Muted" : "Unmuted");
            }
            for (int j = 0; j < coreData.M; j++)
            {
                this.AddProperty($"Output {(j + 1)} Level(dB)", coreData.Output_I_Level_dB[j]);
            }
            for (int k = 0; k < coreData.M; k++)
            {
                this.AddProperty($"Output {(k + 1)} Identifier", coreData.Output_I_Identifier[k]);
            }
            for (int m = 0; m < coreData.N; m++)
            {
                this.AddProperty($"Input {(m + 1)}", coreData.Input_I[m] ? "Muted" : "Unmuted");
            }
            for (int n = 0; n < coreData.N; n++)
            {
                this.AddProperty($"Input {(n + 1)} Level(dB)", coreData.Input_I_Level_dB[n]);
            }
            for (int input = 0; input < coreData.N; input++)
            {
                this.AddProperty($"Input {(input + 1)} Identifier", coreData.Input_I_Identifier[input]);
            }
            this.AddProperty("Index By", coreData.Index_By);
            if (coreData.Index_By == "Bus")
            {
                this.AddProperty("Bus", coreData.Bus);
                for (int channel = 0; channel < coreData.N; channel++)
                {
                    this.AddProperty($"Channel {(channel + 1)} Level State", coreData.Level_State[channel, coreData.BusIndex] ? "ON" : "OFF");
                }
                for (int channelLevel = 0; channelLevel < coreData.N; channelLevel++)
                {
                    this.AddProperty($"Channel {(channelLevel + 1)} Level (dB)", coreData.Level_dB[channelLevel, coreData.BusIndex]);
                }
                for (int channelDelayState = 0; channelDelayState < coreData.N; channelDelayState++)
                {
                    // Delay_State is read at the same [channel, BusIndex] positions as Level_State
                    // above.
                    this.AddProperty($"Channel {(channelDelayState + 1)} Delay State", coreData.Delay_State[channelDelayState, coreData.BusIndex] ? "ON" : "OFF");
                }
                for (int channelDelay = 0; channelDelay < coreData.N; channelDelay++)
                {
                    // The raw Delay value is passed with no unit in its label, unlike the dB
                    // entries.
                    this.AddProperty($"Channel {(channelDelay + 1)} Delay", coreData.Delay[channelDelay, coreData.BusIndex]);
                }
            }
            else
            {
                this.AddProperty("Channel", coreData.Channel);
                for (int bus = 0; bus < coreData.M; bus++)
                {
                    this.AddProperty($"Bus {(bus + 1)} Level State", coreData.Level_State[coreData.ChannelIndex, bus] ? "ON" : "OFF");
                }
                for (int busLevel = 0; busLevel < coreData.M; busLevel++)
                {
                    this.AddProperty($"Bus {(busLevel + 1)} Level (dB)", coreData.Level_dB[coreData.ChannelIndex, busLevel]);
                }
                for (int busDelayState = 0; busDelayState < coreData.M; busDelayState++)
                {
                    // In channel mode the delay arrays are walked along row ChannelIndex over the
                    // M buses, like the levels.
                    this.AddProperty($"Bus {(busDelayState + 1)} Delay State", coreData.Delay_State[coreData.ChannelIndex, busDelayState] ? "ON" : "OFF");
                }
                for (int busDelay = 0; busDelay < coreData.M; busDelay++)
                {
                    this.AddProperty($"Bus {(busDelay + 1)} Delay", coreData.Delay[coreData.ChannelIndex, busDelay]);
                }
            }
        }

        /// <summary>
        /// Stereo matrix entries. Values are read through getter methods instead of arrays, and the
        /// counts come from OutputCount_Mix and InputCount_Mix instead of M and N. Channel
        /// arguments range over 0 to InputCount_Mix - 1 and bus arguments over 0 to OutputCount_Mix
        /// - 1, with the channel always passed first.
        /// </summary>
        private void CreatePropertiesMatrixStereo()
        {
            this.CreatePropertiesCommon();
            DataMatrixStereo coreData = (DataMatrixStereo) this.CoreData;
            for (int i = 0; i < coreData.OutputCount_Mix; i++)
            {
                // GetOutput_I returns a bool here, which is turned into mute text just like the
                // array-based methods.
                this.AddProperty($"Output {(i + 1)}", coreData.GetOutput_I(i) ? "Muted" : "Unmuted");
            }
            for (int j = 0; j < coreData.OutputCount_Mix; j++)
            {
                this.AddProperty($"Output {(j + 1)} Level(dB)", coreData.GetOutput_I_Level_dB(j));
            }
            for (int k = 0; k < coreData.OutputCount_Mix; k++)
            {
                this.AddProperty($"Output {(k + 1)} Identifier", coreData.GetOutput_I_Identifier(k));
            }
            for (int m = 0; m < coreData.InputCount_Mix; m++)
            {
                this.AddProperty($"Input {(m + 1)}", coreData.GetInput_I(m) ? "Muted" : "Unmuted");
            }
            for (int n = 0; n < coreData.InputCount_Mix; n++)
            {
                this.AddProperty($"Input {(n + 1)} Level(dB)", coreData.GetInput_I_Level_dB(n));
            }
            for (int input = 0; input < coreData.InputCount_Mix; input++)
            {
                this.AddProperty($"Input {(input + 1)} Identifier", coreData.GetInput_I_Identifier(input));
            }
            this.AddProperty("Index By", coreData.Index_By);
            if (coreData.Index_By == "Bus")
            {
                this.AddProperty("Bus", coreData.Bus);
                for (int channel = 0; channel < coreData.InputCount_Mix; channel++)
                {
                    // GetLevel_State takes (channel, bus), the same order as the Level_State array
                    // in the non-stereo methods.
                    this.AddProperty($"Channel {(channel + 1)} Level State", coreData.GetLevel_State(channel, coreData.BusIndex) ? "ON" : "OFF");
                }
                for (int channelLevel = 0; channelLevel < coreData.InputCount_Mix; channelLevel++)
                {
                    this.AddProperty($"Channel {(channelLevel + 1)} Level (dB)", coreData.GetLevel_dB(channelLevel, coreData.BusIndex));
                }
            }
            else
            {
                this.AddProperty("Channel", coreData.Channel);
                for (int bus = 0; bus < coreData.OutputCount_Mix; bus++)
                {
                    this.AddProperty($"Bus {(bus + 1)} Level State", coreData.GetLevel_State(coreData.ChannelIndex, bus) ? "ON" : "OFF");
                }
                for (int busLevel = 0; busLevel < coreData.OutputCount_Mix; busLevel++)
                {
                    // In channel mode ChannelIndex stays fixed and the bus index runs up to
                    // OutputCount_Mix.
                    this.AddProperty($"Bus {(busLevel + 1)} Level (dB)", coreData.GetLevel_dB(coreData.ChannelIndex, busLevel));
                }
            }
        }

        /// <summary>
        /// Stereo matrix-with-delay entries. This is the stereo matrix list followed by delay
        /// states and delays, read through GetDelay_State and GetDelay with (channel, bus)
        /// arguments.
        /// </summary>
        private void CreatePropertiesMatrixDelayStereo()
        {
            this.CreatePropertiesCommon();
            DataMatrixStereo coreData = (DataMatrixStereo) this.CoreData;
            for (int i = 0; i < coreData.OutputCount_Mix; i++)
            {
                this.AddProperty($"Output {(i + 1)}", coreData.GetOutput_I(i) ? "Muted" : "Unmuted");
            }
            for (int j = 0; j < coreData.OutputCount_Mix; j++)
            {
                this.AddProperty($"Output {(j + 1)} Level(dB)", coreData.GetOutput_I_Level_dB(j));
            }
            for (int k = 0; k < coreData.OutputCount_Mix; k++)
            {
                this.AddProperty($"Output {(k + 1)} Identifier", coreData.GetOutput_I_Identifier(k));
            }
            for (int m = 0; m < coreData.InputCount_Mix; m++)
            {
                this.AddProperty($"Input {(m + 1)}", coreData.GetInput_I(m) ? "Muted" : "Unmuted");
            }
            for (int n = 0; n < coreData.InputCount_Mix; n++)
            {
                this.AddProperty($"Input {(n + 1)} Level(dB)", coreData.GetInput_I_Level_dB(n));
            }
            for (int input = 0; input < coreData.InputCount_Mix; input++)
            {
                this.AddProperty($"Input {(input + 1)} Identifier", coreData.GetInput_I_Identifier(input));
            }
            this.AddProperty("Index By", coreData.Index_By);
            if (coreData.Index_By == "Bus")
            {
                this.AddProperty("Bus", coreData.Bus);
                for (int channel = 0; channel < coreData.InputCount_Mix; channel++)
                {
                    this.AddProperty($"Channel {(channel + 1)} Level State", coreData.GetLevel_State(channel, coreData.BusIndex) ? "ON" : "OFF");
                }
                for (int channelLevel = 0; channelLevel < coreData.InputCount_Mix; channelLevel++)
                {
                    this.AddProperty($"Channel {(channelLevel + 1)} Level (dB)", coreData.GetLevel_dB(channelLevel, coreData.BusIndex));
                }
                for (int channelDelayState = 0; channelDelayState < coreData.InputCount_Mix; channelDelayState++)
                {
                    // Delay states follow the levels, so in bus mode the groups run states,
                    // levels, delay states, delays.
                    this.AddProperty($"Channel {(channelDelayState + 1)} Delay State", coreData.GetDelay_State(channelDelayState, coreData.BusIndex) ? "ON" : "OFF");
                }
                for (int channelDelay = 0; channelDelay < coreData.InputCount_Mix; channelDelay++)
                {
                    this.AddProperty($"Channel {(channelDelay + 1)} Delay", coreData.GetDelay(channelDelay, coreData.BusIndex));
                }
            }
            else
            {
                this.AddProperty("Channel", coreData.Channel);
                for (int bus = 0; bus < coreData.OutputCount_Mix; bus++)
                {
                    this.AddProperty($"Bus {(bus + 1)} Level State", coreData.GetLevel_State(coreData.ChannelIndex, bus) ? "ON" : "OFF");
                }
                for (int busLevel = 0; busLevel < coreData.OutputCount_Mix; busLevel++)
                {
                    this.AddProperty($"Bus {(busLevel + 1)} Level (dB)", coreData.GetLevel_dB(coreData.ChannelIndex, busLevel));
                }
                for (int busDelayState = 0; busDelayState < coreData.OutputCount_Mix; busDelayState++)
                {
                    // In channel mode the bus loops again use OutputCount_Mix, the same range as
                    // the level loops above.
                    this.AddProperty($"Bus {(busDelayState + 1)} Delay State", coreData.GetDelay_State(coreData.ChannelIndex, busDelayState) ? "ON" : "OFF");
                }
                for (int busDelay = 0; busDelay < coreData.OutputCount_Mix; busDelay++)
                {
                    this.AddProperty($"Bus {(busDelay + 1)} Delay", coreData.GetDelay(coreData.ChannelIndex, busDelay));
                }
            }
        }

        /// <summary>
        /// Room combiner entries for the single room at RoomIndex. When RoomCount is 0, flag is set
        /// and every per-room entry gets a placeholder: empty text or a decimal zero. This way the
        /// room arrays are not indexed at all. Flag guards only the zero-room case. A nonzero count
        /// still requires RoomIndex to be a valid index into every room array.
        /// </summary>
        private void CreatePropertiesRoomCombiner()
        {
            this.CreatePropertiesCommon();
            DataRoomCombiner coreData = (DataRoomCombiner) this.CoreData;
            int roomIndex = coreData.RoomIndex;
            bool flag = coreData.RoomCount == 0;
            this.AddProperty("LMH Enabled", coreData.LMH_Enabled ? "YES" : "NO");
            this.AddProperty("OML Enabled", coreData.OML_Enabled ? "YES" : "NO");
            this.AddProperty("OML Max Open Mics", coreData.OML_Max_Open_Mics);
            // There is no space in the text, and the room number is one-based: RoomIndex 0 shows
            // "Room1".
            this.AddProperty("Room", flag ? "" : ("Room" + (roomIndex + 1)));
            this.AddProperty("RoomName", flag ? "" : coreData.RoomName[roomIndex]);
            // Both arms yield "Group" followed by the number, so 0 gives "Group0" and 3 gives
            // "Group3".
            this.AddProperty("Group", flag ? "" : ((coreData.RoomGroup[roomIndex] == 0) ? "Group0" : ("Group" + coreData.RoomGroup[roomIndex])));
            this.AddProperty("Mute In", flag ? "" : (coreData.MuteIn[roomIndex] ? "Muted" : "Unmuted"));
            // 0M is a decimal literal, so the placeholder for a numeric entry is a decimal zero
            // rather than text.
            this.AddProperty("Level In", flag ? 0M : coreData.LevelIn[roomIndex]);
            this.AddProperty("Level In Min", flag ? 0M : coreData.LevelInMin[roomIndex]);
            this.AddProperty("Level In Max", flag ? 0M : coreData.LevelInMax[roomIndex]);
            this.AddProperty("Input Identifier", flag ? "" : coreData.Input_Identifier[roomIndex]);
            this.AddProperty("Mute Out", flag ? "" : (coreData.MuteOut[roomIndex] ? "Muted" : "Unmuted"));
            this.AddProperty("Level Out", flag ? 0M : coreData.LevelOut[roomIndex]);
            this.AddProperty("Level Out Min", flag ? 0M : coreData.LevelOutMin[roomIndex]);
            this.AddProperty("Level Out Max", flag ? 0M : coreData.LevelOutMax[roomIndex]);
            this.AddProperty("Output Identifier", flag ? "" : coreData.Output_Identifier[roomIndex]);
            // Source 0 is shown as "None". Any other value n is shown as "Source" plus n, for
            // example 2 gives "Source2".
            this.AddProperty("Source", flag ? "" : ((coreData.Source[roomIndex] == 0) ? "None" : ("Source" + coreData.Source[roomIndex])));
            this.AddProperty("Mute Source", flag ? "" : (coreData.MuteSource[roomIndex] ? "Muted" : "Unmuted"));
            this.AddProperty("Level Source", flag ? 0M : coreData.LevelSource[roomIndex]);
            this.AddProperty("Level Source Min", flag ? 0M : coreData.LevelSourceMin[roomIndex]);
            this.AddProperty("Level Source Max", flag ? 0M : coreData.LevelSourceMax[roomIndex]);
            // This loop always runs four times, with one-based labels and zero-based reads. It is
            // not tied to RoomIndex. When RoomCount is nonzero, Source_Identifier needs at least
            // four elements.
            for (int i = 1; i <= 4; i++)
            {
                this.AddProperty("Source" + i + " Identifier", flag ? "" : coreData.Source_Identifier[i - 1]);
            }
        }

        /// <summary>
        /// Parametric EQ entries for one band. BandIndex is clamped into 0 to N - 1 before any band
        /// array is read. With N = 10, a BandIndex of 12 becomes 9 and -1 becomes 0. The band
        /// lookups require N ≥ 1.
        /// </summary>
        private void CreatePropertiesEq()
        {
            this.CreatePropertiesCommon();
            DataEq coreData = (DataEq) this.CoreData;
            int bandIndex = coreData.BandIndex;
            if (bandIndex < 0)
            {
                bandIndex = 0;
            }
            // The upper clamp runs after the lower one, so for a valid N the result always lies in
            // range.
            if (bandIndex > (coreData.N - 1))
            {
                bandIndex = coreData.N - 1;
            }
            // The clamped value is written back, so later readers of BandIndex see the same band
            // as the one displayed here.
            coreData.BandIndex = bandIndex;
            // Unlike the octave, feedback and all-pass methods, the sample rate here is read from
            // the data rather than fixed at 48000.
            this.AddProperty("Sample Rate(S/sec)", coreData.Sample_Rate_S_sec);
            this.AddProperty("Band", coreData.Band[bandIndex]);
            this.AddProperty("Center Frequence (Hz)", coreData.Center_Frequence_HZ[bandIndex]);
            this.AddProperty("Bandwidth (octaves)", coreData.Bandwidth_octaves[bandIndex]);
            this.AddProperty("Filter Gain (dB)", coreData.Filter_Gain_dB[bandIndex]);
            this.AddProperty("Bypass Band", coreData.Bypass_Band[bandIndex] ? "YES" : "NO");
            this.AddProperty("Bypass All", coreData.Bypass_All ? "YES" : "NO");
            // ChannelCount drives the loop, so Channel_Identifiers needs at least that many
            // elements.
            int channel = 0;
            while (channel < coreData.ChannelCount)
            {
                this.AddProperty("Channel Identifier " + (channel + 1), coreData.Channel_Identifiers[channel]);
                channel++;
            }
        }

        /// <summary>
        /// Graphic (octave) EQ entries. Only band 0 is shown. Setting BandIndex to 0 is a side
        /// effect on the data, so it matches the displayed band. When N is 0, the band block is
        /// skipped and only the channel identifier follows the common entries.
        /// </summary>
        private void CreatePropertiesOctave()
        {
            this.CreatePropertiesCommon();
            DataOctave coreData = (DataOctave) this.CoreData;
            if (coreData.N > 0)
            {
                coreData.BandIndex = 0;
                // The sample rate is the fixed int 48000, not a field of the data.
                this.AddProperty("Sample Rate(S/sec)", 48000);
                this.AddProperty("Band", coreData.Band[0]);
                this.AddProperty("Center Frequence (Hz)", coreData.Center_Frequence_HZ[0]);
                this.AddProperty("Filter Gain (dB)", coreData.Filter_Gain_dB[0]);
                this.AddProperty("Bypass Band", coreData.Bypass_Band[0] ? "YES" : "NO");
                this.AddProperty("Bypass All", coreData.Bypass_All ? "YES" : "NO");
            }
            this.AddProperty("Channel Identifier", coreData.Channel_Identifier);
        }

        /// <summary>
        /// Feedback suppressor entries for band 0. Unlike the octave and all-pass methods, there is
        /// no N check, so every band array must have an element at index 0.
        /// </summary>
        private void CreatePropertiesFeedback()
        {
            this.CreatePropertiesCommon();
            DataFeedback coreData = (DataFeedback) this.CoreData;
            coreData.BandIndex = 0;
            this.AddProperty("Sample Rate(S/sec)", 48000);
            this.AddProperty("Band", coreData.Band[0]);
            this.AddProperty("Center Frequence (Hz)", coreData.Center_Frequence_HZ[0]);
            this.AddProperty("Filter Gain (dB)", coreData.Filter_Gain_dB[0]);
            this.AddProperty("Bandwidth (octaves)", coreData.Bandwidth_octaves[0]);
            this.AddProperty("Fix Band", coreData.Fix_Band[0] ? "YES" : "NO");
            this.AddProperty("Bypass Band", coreData.Bypass_Band[0] ? "YES" : "NO");
            this.AddProperty("Max Depth (dB)", coreData.Max_Depth_dB);
            // A true Width is shown as "Wide" and false as "Narrow".
            this.AddProperty("Width", coreData.Width ? "Wide" : "Narrow");
            this.AddProperty("Fix All", coreData.Fix_All ? "YES" : "NO");
            this.AddProperty("Bypass All", coreData.Bypass_All ? "YES" : "NO");
            this.AddProperty("Channel Identifier", coreData.Channel_Identifier);
        }

        /// <summary>
        /// High/low-pass filter entries. Here the fixed sample rate is passed as a decimal, whereas
        /// the octave, feedback and all-pass methods pass an int 48000. The value type therefore
        /// differs by module kind.
        /// </summary>
        private void CreatePropertiesHighLowPass()
        {
            this.CreatePropertiesCommon();
            DataHighLowPass coreData = (DataHighLowPass) this.CoreData;
            this.AddProperty("Sample Rate(S/sec)", (decimal) 48000);
            this.AddProperty("Cutoff Frequency", coreData.Cutoff_Frequency);
            this.AddProperty("Filter Type/Slope", coreData.Filter_Type_Slope);
            this.AddProperty("Bypass", coreData.Bypass ? "YES" : "NO");
            this.AddProperty("Channel Identifier", coreData.Channel_Identifier);
        }

        /// <summary>
        /// Shelf filter entries. The "Filter Gain (dB)" label reads the Gain field.
        /// </summary>
        private void CreatePropertiesShelf()
        {
            this.CreatePropertiesCommon();
            DataShelf coreData = (DataShelf) this.CoreData;
            this.AddProperty("Sample Rate(S/sec)", (decimal) 48000);
            this.AddProperty("Cutoff Frequency", coreData.Cutoff_Frequency);
            this.AddProperty("Filter Gain (dB)", coreData.Gain);
            this.AddProperty("Bypass", coreData.Bypass ? "YES" : "NO");
            this.AddProperty("Channel Identifier", coreData.Channel_Identifier);
        }

        /// <summary>
        /// All-pass filter entries. This has the same shape as the octave method: band 0 only,
        /// guarded by N &gt; 0, and BandIndex reset to 0. Bandwidth is listed in place of gain.
        /// </summary>
        private void CreatePropertiesAllPass()
        {
            this.CreatePropertiesCommon();
            DataAllPass coreData = (DataAllPass) this.CoreData;
            if (coreData.N > 0)
            {
                coreData.BandIndex = 0;
                this.AddProperty("Sample Rate(S/sec)", 48000);
                this.AddProperty("Band", coreData.Band[0]);
                this.AddProperty("Center Frequence (Hz)", coreData.Center_Frequence_HZ[0]);
                this.AddProperty("Bandwidth (octaves)", coreData.Bandwidth_octaves[0]);
                this.AddProperty("Bypass Band", coreData.Bypass_Band[0] ? "YES" : "NO");
                this.AddProperty("Bypass All", coreData.Bypass_All ? "YES" : "NO");
            }
            this.AddProperty("Channel Identifier", coreData.Channel_Identifier);
        }

        /// <summary>
        /// Crossover entries. Ways is the number of outputs and NFreqs the number of cutoff
        /// filters. The low band uses output 0 and filter 0. Each middle band uses one output and
        /// two filters, high-pass then low-pass. The high band uses filter NFreqs - 1 and output
        /// Ways - 1. The labels line up when NFreqs is 2 × (Ways - 1). For example, 3 ways means
        /// filters 0 (low LP), 1 and 2 (mid HP/LP) and 3 (high HP).
        /// </summary>
        private void CreatePropertiesCrossover()
        {
            this.CreatePropertiesCommon();
            DataCrossover coreData = (DataCrossover) this.CoreData;
            int ways = coreData.Ways;
            int nfreqs = coreData.NFreqs;
            this.AddProperty("Sample Rate(S/sec)", coreData.Sample_Rate_S_sec);
            this.AddProperty("Input", coreData.Input ? "Muted" : "Unmuted");
            this.AddProperty("Input Level(dB)", coreData.Input_Level_dB);
            this.AddProperty("Input Identifier", coreData.Input_Identifier);
            // The number of output identifiers comes from the array length, not from Ways.
            for (int i = 0; i < coreData.Output_Identifier.Length; i++)
            {
                this.AddProperty($"Output {(i + 1)} Identifier", coreData.Output_Identifier[i]);
            }
            this.AddProperty("Low Output", coreData.Output[0] ? "Muted" : "Unmuted");
            this.AddProperty("Low Output Level (dB)", coreData.Output_Level_dB[0]);
            this.AddProperty("Low Output Polarity", coreData.Output_Polarity[0] ? "Inverted" : "Normal");
            this.AddProperty("Low LP Cutoff Frequency", coreData.Cutoff_Frequency[0]);
            this.AddProperty("Low LP Filter Type/Slope", coreData.Filter_Type_Slope[0]);
            // Only 3 and 4 ways add middle bands. Any other Ways value goes straight from the low
            // band to the high band.
            if (ways == 3)
            {
                this.AddProperty("Mid HP Cutoff Frequency", coreData.Cutoff_Frequency[1]);
                this.AddProperty("Mid HP Filter Type/Slope", coreData.Filter_Type_Slope[1]);
                this.AddProperty("Mid Output", coreData.Output[1] ? "Muted" : "Unmuted");
                this.AddProperty("Mid Output Level (dB)", coreData.Output_Level_dB[1]);
                this.AddProperty("Mid Output Polarity", coreData.Output_Polarity[1] ? "Inverted" : "Normal");
                this.AddProperty("Mid LP Cutoff Frequency", coreData.Cutoff_Frequency[2]);
                this.AddProperty("Mid LP Filter Type/Slope", coreData.Filter_Type_Slope[2]);
            }
            else if (ways == 4)
            {
                // For 4 ways, low-mid uses filters 1 and 2 and output 1, and mid-high uses filters
                // 3 and 4 and output 2. That leaves filter 5 and output 3 for the high band.
                this.AddProperty("Low Mid HP Cutoff Frequency", coreData.Cutoff_Frequency[1]);
                this.AddProperty("Low Mid HP Filter Type/Slope", coreData.Filter_Type_Slope[1]);
                this.AddProperty("Low Mid Output", coreData.Output[1] ? "Muted" : "Unmuted");
                this.AddProperty("Low Mid Output Level (dB)", coreData.Output_Level_dB[1]);
                this.AddProperty("Low Mid Output Polarity", coreData.Output_Polarity[1] ? "Inverted" : "Normal");
                this.AddProperty("Low Mid LP Cutoff Frequency", coreData.Cutoff_Frequency[2]);
                this.AddProperty("Low Mid LP Filter Type/Slope", coreData.Filter_Type_Slope[2]);
                this.AddProperty("Mid High HP Cutoff Frequency", coreData.Cutoff_Frequency[3]);
                this.AddProperty("Mid High HP Filter Type/Slope", coreData.Filter_Type_Slope[3]);
                this.AddProperty("Mid High Output", coreData.Output[2] ? "Muted" : "Unmuted");
                this.AddProperty("Mid High Output Level (dB)", coreData.Output_Level_dB[2]);
                this.AddProperty("Mid High Output Polarity", coreData.Output_Polarity[2] ? "Inverted" : "Normal");
                this.AddProperty("Mid High LP Cutoff Frequency", coreData.Cutoff_Frequency[4]);
                this.AddProperty("Mid High LP Filter Type/Slope", coreData.Filter_Type_Slope[4]);
            }
            // Indexing from NFreqs - 1 and Ways - 1 makes the high band pick the last filter and
            // output for every way count. With 2 ways that is filter 1 and output 1.
            this.AddProperty("High HP Cutoff Frequency", coreData.Cutoff_Frequency[nfreqs - 1]);
            this.AddProperty("High HP Filter Type/Slope", coreData.Filter_Type_Slope[nfreqs - 1]);
            this.AddProperty("High Output", coreData.Output[ways - 1] ? "Muted" : "Unmuted");
            this.AddProperty("High Output Level (dB)", coreData.Output_Level_dB[ways - 1]);
            this.AddProperty("High Output Polarity", coreData.Output_Polarity[ways - 1] ? "Inverted" : "Normal");
            this.AddProperty("Synchronize crossovers", coreData.Synchronize_crossovers ? "YES" : "NO");
        }

        /// <summary>
        /// Leveler entries. The "Threshold (dBu)" label reads the Threshold_dB field.
        /// </summary>
        private void CreatePropertiesLeveler()
        {
            this.CreatePropertiesCommon();
            DataLeveler coreData = (DataLeveler) this.CoreData;
            this.AddProperty("Response Time (ms)", coreData.Response_Time_ms);
            this.AddProperty("Threshold (dBu)", coreData.Threshold_dB);
            this.AddProperty("Bypass", coreData.Bypass ? "YES" : "NO");
            this.AddProperty("Meter Label", coreData.Meter_Label);
            this.AddProperty("Channel Identifier", coreData.Channel_Identifier);
            this.AddProperty("Output Identifier", coreData.Output_Identifier);
        }

        /// <summary>
        /// Compressor/limiter entries. These are the leveler's entries with attack, release and
        /// ratio in place of response time.
        /// </summary>
        private void CreatePropertiesComplimiter()
        {
            this.CreatePropertiesCommon();
            DataComplimiter coreData = (DataComplimiter) this.CoreData;
            this.AddProperty("Attack Time (ms)", coreData.Attack_Time_ms);
            this.AddProperty("Release Time (ms)", coreData.Release_Time_ms);
            this.AddProperty("Compression Ratio", coreData.Compression_Ratio);
            this.AddProperty("Threshold (dBu)", coreData.Threshold_dB);
            this.AddProperty("Bypass", coreData.Bypass ? "YES" : "NO");
            this.AddProperty("Meter Label", coreData.Meter_Label);
            this.AddProperty("Channel Identifier", coreData.Channel_Identifier);
            this.AddProperty("Output Identifier", coreData.Output_Identifier);
        }

        /// <summary>
        /// Ducker entries. The input and sense flags become mute text, and the logic and mode flags
        /// become YES/NO.
        /// </summary>
        private void CreatePropertiesDucker()
        {
            this.CreatePropertiesCommon();
            DataDucker coreData = (DataDucker) this.CoreData;
            this.AddProperty("Input", coreData.Input ? "Muted" : "Unmuted");
            this.AddProperty("Input Level(dB)", coreData.Input_Level_dB);
            this.AddProperty("Input Identifier", coreData.Input_Identifier);
            // Sense_Level is a bool shown as mute text. Sense_Level_dB, on the next line, holds
            // the numeric level.
            this.AddProperty("Sense Level", coreData.Sense_Level ? "Muted" : "Unmuted");
            this.AddProperty("Sense Level (dB)", coreData.Sense_Level_dB);
            this.AddProperty("Sense Identifier", coreData.Sense_Identifier);
            this.AddProperty("Threshold (dBu)", coreData.Threshold_dB);
            this.AddProperty("Ducking Level (dB)", coreData.Ducking_Level_dB);
            this.AddProperty("Attack Time (ms)", coreData.Attack_Time_ms);
            this.AddProperty("Release Time (ms)", coreData.Release_Time_ms);
            this.AddProperty("Enable Logic In", coreData.Enable_Logic_In ? "YES" : "NO");
            this.AddProperty("Invert Logic In", coreData.Invert_Logic_In ? "YES" : "NO");
            this.AddProperty("Ctrl In Identifier", coreData.Ctrl_In_Identifier);
            this.AddProperty("Enable Logic Out", coreData.Enable_Logic_Out ? "YES" : "NO");
            this.AddProperty("Invert Logic Out", coreData.Invert_Logic_Out ? "YES" : "NO");
            this.AddProperty("Ctrl Out Identifier", coreData.Ctrl_Out_Identifier);
            this.AddProperty("Mix Sense", coreData.Mix_Sense ? "YES" : "NO");
            this.AddProperty("Bypass", coreData.Bypass ? "YES" : "NO");
            this.AddProperty("Output Identifier", coreData.Output_Identifier);
        }

        /// <summary>
        /// Noise gate entries. These are the compressor's entries without the compression ratio.
        /// </summary>
        private void CreatePropertiesNoiseGate()
        {
            this.CreatePropertiesCommon();
            DataNoiseGate coreData = (DataNoiseGate) this.CoreData;
            this.AddProperty("Attack Time (ms)", coreData.Attack_Time_ms);
            this.AddProperty("Release Time (ms)", coreData.Release_Time_ms);
            this.AddProperty("Threshold (dBu)", coreData.Threshold_dB);
            this.AddProperty("Bypass", coreData.Bypass ? "YES" : "NO");
            this.AddProperty("Meter Label", coreData.Meter_Label);
            this.AddProperty("Channel Identifier", coreData.Channel_Identifier);
            this.AddProperty("Output Identifier", coreData.Output_Identifier);
        }
    }
}
