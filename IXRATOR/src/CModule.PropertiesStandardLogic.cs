/*
 * Builds the property list for each kind of DSP module that the object can represent. Each
 * CreateProperties* method first calls CreatePropertiesCommon. Most of them then cast the shared
 * CoreData to the module's own data class and call AddProperty once for each name/value pair.
 * Boolean flags become display words such as Muted/Unmuted, YES/NO, ON/OFF or Set/Reset.
 * Per-channel arrays are unrolled into numbered entries with 1-based labels. Matrix and router
 * modules show only one row or column of a two-dimensional table, chosen by an Index By mode and a
 * selected index stored in the data object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using RENRITIA.Utils;
using Node;

namespace IXRATOR
{
    public partial class CModule : ICustomTypeDescriptor, IReadWriteDSP
    {
        #region Standard Module

        //1. CT
        //2. Evoca
        //3. PrograMIC 
        //4. Equalizer 
        //5. Feedback Filter 
        //6. HiPass/LoPass 
        //7. All Pass Filter (Phase = 1 or 2) 
        //8. Crossover 
        //9. Source 
        //10. Input Leveler
        //11. Input Limiter
        //12. Noise Gate
        //13. Delay
        //14. Level
        //14. Mute
        //15. Invert
        //16. Common Parameter (PropertyGrid) : ID / DisableByRule / HideByRule / Label / Excluded
        void CreatePropertiesStandard()
        {
            CreatePropertiesCommon();

            // This is a direct cast, so if CoreData is not a DataStandard it throws
            // InvalidCastException. The common entries have already been added by then.
            var _coreData = (DataStandard)CoreData;

            // M bounds the output arrays and N bounds the input arrays. Every array read in these
            // loops must hold at least that many items or indexing throws
            // IndexOutOfRangeException. Labels are 1-based, so i = 0 gives "Output 1". A true flag
            // is shown as Muted.
            for (var i = 0; i < _coreData.M; i++)
                AddProperty("Output " + (i + 1), _coreData.Output_I[i] ? "Muted" : "Unmuted");
            for (var i = 0; i < _coreData.M; i++)
                AddProperty("Output " + (i + 1) + " Level(dB)", _coreData.Output_I_Level_dB[i]);
            for (var i = 0; i < _coreData.M; i++)
                AddProperty("Output " + (i + 1) + " Identifier", _coreData.Output_I_Identifier[i]);


            for (var i = 0; i < _coreData.N; i++)
                AddProperty("Input " + (i + 1), _coreData.Input_I[i] ? "Muted" : "Unmuted");
            for (var i = 0; i < _coreData.N; i++)
                AddProperty("Input " + (i + 1) + " Level(dB)", _coreData.Input_I_Level_dB[i]);
            for (var i = 0; i < _coreData.N; i++)
                AddProperty("Input " + (i + 1) + " Identifier", _coreData.Input_I_Identifier[i]);


            //-----------
            AddProperty("Index By", _coreData.Index_By);
            // Index_By is compared as an exact, case-sensitive string. Only "Bus" takes this
            // branch, and any other value, including null, falls into the per-channel view.
            if (_coreData.Index_By == "Bus")
            {
                AddProperty("Bus", _coreData.Bus);
                // Level_State is indexed [channel, bus], and this loop walks one column. With
                // BusIndex = 2 and N = 4, Channel 1 to Channel 4 read Level_State[0,2] through
                // Level_State[3,2].
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty("Channel " + (i + 1) + " Level State", _coreData.Level_State[i, _coreData.BusIndex] ? "ON" : "OFF");
            }
            else
            {
                AddProperty("Channel", _coreData.Channel);
                // This walks one row of the same [channel, bus] table. With ChannelIndex = 1 and M
                // = 3, Bus 1 to Bus 3 read Level_State[1,0], [1,1] and [1,2]. ChannelIndex must be
                // below the table's first dimension.
                for (var i = 0; i < _coreData.M; i++)
                    AddProperty("Bus " + (i + 1) + " Level State", _coreData.Level_State[_coreData.ChannelIndex, i] ? "ON" : "OFF");
            }
        }


        //17. Matrix
        void CreatePropertiesMatrix()
        {
            CreatePropertiesCommon();
            // The layout matches the standard module, plus a Level_dB table that uses the same
            // [channel, bus] indexing as Level_State.
            var _coreData = (DataMatrix)CoreData;

            for (var i = 0; i < _coreData.M; i++)
                AddProperty("Output " + (i + 1), _coreData.Output_I[i] ? "Muted" : "Unmuted");
            for (var i = 0; i < _coreData.M; i++)
                AddProperty("Output " + (i + 1) + " Level(dB)", _coreData.Output_I_Level_dB[i]);
            for (var i = 0; i < _coreData.M; i++)
                AddProperty("Output " + (i + 1) + " Identifier", _coreData.Output_I_Identifier[i]);


            for (var i = 0; i < _coreData.N; i++)
                AddProperty("Input " + (i + 1), _coreData.Input_I[i] ? "Muted" : "Unmuted");
            for (var i = 0; i < _coreData.N; i++)
                AddProperty("Input " + (i + 1) + " Level(dB)", _coreData.Input_I_Level_dB[i]);
            for (var i = 0; i < _coreData.N; i++)
                AddProperty("Input " + (i + 1) + " Identifier", _coreData.Input_I_Identifier[i]);

            AddProperty("Index By", _coreData.Index_By);
            // The same exact "Bus" test picks column or row. In each view, every cell attribute
            // gets its own loop, so all states are listed before all levels.
            if (_coreData.Index_By == "Bus")
            {
                AddProperty("Bus", _coreData.Bus);
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty("Channel " + (i + 1) + " Level State", _coreData.Level_State[i, _coreData.BusIndex] ? "ON" : "OFF");
                // In the bus view N channels produce 2N entries: N states followed by N levels,
                // all taken from column BusIndex.
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty("Channel " + (i + 1) + " Level (dB)", _coreData.Level_dB[i, _coreData.BusIndex]);
            }
            else
            {
                AddProperty("Channel", _coreData.Channel);
                // In the channel view, M buses produce 2M entries taken from row ChannelIndex of
                // both tables.
                for (var i = 0; i < _coreData.M; i++)
                    AddProperty("Bus " + (i + 1) + " Level State", _coreData.Level_State[_coreData.ChannelIndex, i] ? "ON" : "OFF");
                for (var i = 0; i < _coreData.M; i++)
                    AddProperty("Bus " + (i + 1) + " Level (dB)", _coreData.Level_dB[_coreData.ChannelIndex, i]);
            }
        }


        //17. Matrix Delay
        void CreatePropertiesMatrixDelay()
        {
            CreatePropertiesCommon();
            // This casts to DataMatrix, the same data class as the plain matrix. It also reads
            // Delay_State and Delay, which share the [channel, bus] indexing.
            var _coreData = (DataMatrix)CoreData;

            for (var i = 0; i < _coreData.M; i++)
                AddProperty("Output " + (i + 1), _coreData.Output_I[i] ? "Muted" : "Unmuted");
            for (var i = 0; i < _coreData.M; i++)
                AddProperty("Output " + (i + 1) + " Level(dB)", _coreData.Output_I_Level_dB[i]);
            for (var i = 0; i < _coreData.M; i++)
                AddProperty("Output " + (i + 1) + " Identifier", _coreData.Output_I_Identifier[i]);

            for (var i = 0; i < _coreData.N; i++)
                AddProperty("Input " + (i + 1), _coreData.Input_I[i] ? "Muted" : "Unmuted");
            for (var i = 0; i < _coreData.N; i++)
                AddProperty("Input " + (i + 1) + " Level(dB)", _coreData.Input_I_Level_dB[i]);
            for (var i = 0; i < _coreData.N; i++)
                AddProperty("Input " + (i + 1) + " Identifier", _coreData.Input_I_Identifier[i]);

            AddProperty("Index By", _coreData.Index_By);
            // The Index_By test works as in the other matrix views. Any value other than "Bus"
            // selects the row for ChannelIndex.
            if (_coreData.Index_By == "Bus")
            {
                AddProperty("Bus", _coreData.Bus);
                // Entries are grouped by kind (states, levels, delay states, delays) rather than
                // by channel. With N = 2 the order is Channel 1 Level State, Channel 2 Level
                // State, Channel 1 Level (dB), and so on, for 4N entries in total.
                for (var i = 0; i < _coreData.N; i++) AddProperty("Channel " + (i + 1) + " Level State", _coreData.Level_State[i, _coreData.BusIndex] ? "ON" : "OFF");
                for (var i = 0; i < _coreData.N; i++) AddProperty("Channel " + (i + 1) + " Level (dB)", _coreData.Level_dB[i, _coreData.BusIndex]);
                for (var i = 0; i < _coreData.N; i++) AddProperty("Channel " + (i + 1) + " Delay State", _coreData.Delay_State[i, _coreData.BusIndex] ? "ON" : "OFF");
                for (var i = 0; i < _coreData.N; i++) AddProperty("Channel " + (i + 1) + " Delay", _coreData.Delay[i, _coreData.BusIndex]);
            }
            else
            {
                AddProperty("Channel", _coreData.Channel);
                // The row view mirrors the column view. M buses give 4M entries read from row
                // ChannelIndex of all four tables.
                for (var i = 0; i < _coreData.M; i++) AddProperty("Bus " + (i + 1) + " Level State", _coreData.Level_State[_coreData.ChannelIndex, i] ? "ON" : "OFF");
                for (var i = 0; i < _coreData.M; i++) AddProperty("Bus " + (i + 1) + " Level (dB)", _coreData.Level_dB[_coreData.ChannelIndex, i]);
                for (var i = 0; i < _coreData.M; i++) AddProperty("Bus " + (i + 1) + " Delay State", _coreData.Delay_State[_coreData.ChannelIndex, i] ? "ON" : "OFF");
                for (var i = 0; i < _coreData.M; i++) AddProperty("Bus " + (i + 1) + " Delay", _coreData.Delay[_coreData.ChannelIndex, i]);
            }
        }


        //18. Room Combiner
        void CreatePropertiesRoomCombiner()
        {
            CreatePropertiesCommon();
            var _coreData = (DataRoomCombiner)CoreData;

            // RoomIndex picks which room's arrays are displayed. It is read only when the guard
            // below is false.
            int roomIndex = _coreData.RoomIndex;
            // A RoomCount of zero is treated as no room to show. Every per-room entry then gets an
            // empty string or 0, and none of the room arrays are indexed.
            bool isRoomIndexMax = (_coreData.RoomCount == 0);

            AddProperty("LMH Enabled", _coreData.LMH_Enabled ? "YES" : "NO");
            AddProperty("OML Enabled", _coreData.OML_Enabled ? "YES" : "NO");
            AddProperty("OML Max Open Mics", _coreData.OML_Max_Open_Mics);
            // Room labels are 1-based, so RoomIndex 0 shows "Room1".
            AddProperty("Room", isRoomIndexMax ? "" : ("Room" + (roomIndex + 1)));
            AddProperty("RoomName", isRoomIndexMax ? "" : _coreData.RoomName[roomIndex]);
            // Both branches end up as "Group" followed by the number: 0 gives Group0 and 3 gives
            // Group3.
            AddProperty("Group", isRoomIndexMax ? "" : (_coreData.RoomGroup[roomIndex] == 0 ? "Group0" : ("Group" + _coreData.RoomGroup[roomIndex])));

            // The conditional operator groups right to left, so the RoomCount check runs first.
            // MuteIn is consulted only when a room exists.
            AddProperty("Mute In", isRoomIndexMax ? "" : _coreData.MuteIn[roomIndex] ? "Muted" : "Unmuted");
            // The numeric entries use 0 as their placeholder when there is no room. The text
            // entries use an empty string.
            AddProperty("Level In", isRoomIndexMax ? 0 : _coreData.LevelIn[roomIndex]);
            AddProperty("Level In Min", isRoomIndexMax ? 0 : _coreData.LevelInMin[roomIndex]);
            AddProperty("Level In Max", isRoomIndexMax ? 0 : _coreData.LevelInMax[roomIndex]);
            AddProperty("Input Identifier", isRoomIndexMax ? "" : _coreData.Input_Identifier[roomIndex]);

            AddProperty("Mute Out", isRoomIndexMax ? "" : _coreData.MuteOut[roomIndex] ? "Muted" : "Unmuted");
            AddProperty("Level Out", isRoomIndexMax ? 0 : _coreData.LevelOut[roomIndex]);
            AddProperty("Level Out Min", isRoomIndexMax ? 0 : _coreData.LevelOutMin[roomIndex]);
            AddProperty("Level Out Max", isRoomIndexMax ? 0 : _coreData.LevelOutMax[roomIndex]);
            AddProperty("Output Identifier", isRoomIndexMax ? "" : _coreData.Output_Identifier[roomIndex]);

            // A Source value of 0 shows "None", and any other value shows "Source" plus the
            // number, so 2 gives Source2. The empty-room check is evaluated before either.
            AddProperty("Source", isRoomIndexMax ? "" : _coreData.Source[roomIndex] == 0 ? "None" : ("Source" + _coreData.Source[roomIndex]));
            AddProperty("Mute Source", isRoomIndexMax ? "" : _coreData.MuteSource[roomIndex] ? "Muted" : "Unmuted");
            AddProperty("Level Source", isRoomIndexMax ? 0 : _coreData.LevelSource[roomIndex]);
            AddProperty("Level Source Min", isRoomIndexMax ? 0 : _coreData.LevelSourceMin[roomIndex]);
            AddProperty("Level Source Max", isRoomIndexMax ? 0 : _coreData.LevelSourceMax[roomIndex]);
            // Source identifiers are not per room. Four fixed slots at indices 0 to 3 are read
            // whatever RoomIndex is, so Source_Identifier needs at least four items when a room
            // exists.
            for (var i = 1; i <= 4; i++)
                AddProperty("Source" + (i) + " Identifier", isRoomIndexMax ? "" : _coreData.Source_Identifier[i - 1]);
        }


        //19. Equalizer
        void CreatePropertiesEq()
        {
            const int bandIndex = 0;
            CreatePropertiesCommon();
            var _coreData = (DataEq)CoreData;
            // Band 0 is always the one shown. Resetting BandIndex keeps the data object's
            // selection in step with the displayed band and discards any earlier selection.
            _coreData.BandIndex = bandIndex; // 초기값 갱신
            // This equalizer takes its sample rate from the data. The octave, feedback, filter and
            // all-pass modules below pass a fixed 48000 instead.
            AddProperty("Sample Rate(S/sec)", _coreData.Sample_Rate_S_sec);
            AddProperty("Band", _coreData.Band[bandIndex]);
            AddProperty("Center Frequence (Hz)", _coreData.Center_Frequence_HZ[bandIndex]);
            AddProperty("Bandwidth (octaves)", _coreData.Bandwidth_octaves[bandIndex]);
            AddProperty("Filter Gain (dB)", _coreData.Filter_Gain_dB[bandIndex]);
            AddProperty("Bypass Band", _coreData.Bypass_Band[bandIndex] ? "YES" : "NO");
            AddProperty("Bypass All", _coreData.Bypass_All ? "YES" : "NO");
            AddProperty("Channel Identifier", _coreData.Channel_Identifier);
        }


        //20. Octave Equalizer
        void CreatePropertiesOctave()
        {
            CreatePropertiesCommon();
            var _coreData = (DataOctave)CoreData;

            // With N of zero, the band entries and the BandIndex reset are skipped, so Band[0] is
            // never read from an empty array. Only the common entries and Channel Identifier
            // appear.
            if (_coreData.N > 0)
            {
                _coreData.BandIndex = 0;
                // The int literal 48000 is passed here. The high/low-pass and shelf modules pass
                // the decimal 48000m, so the value type handed to AddProperty differs between
                // modules.
                AddProperty("Sample Rate(S/sec)", 48000);
                AddProperty("Band", _coreData.Band[0]);
                AddProperty("Center Frequence (Hz)", _coreData.Center_Frequence_HZ[0]);
                AddProperty("Filter Gain (dB)", _coreData.Filter_Gain_dB[0]);
                AddProperty("Bypass Band", _coreData.Bypass_Band[0] ? "YES" : "NO");
                AddProperty("Bypass All", _coreData.Bypass_All ? "YES" : "NO");
            }

            AddProperty("Channel Identifier", _coreData.Channel_Identifier);
        }


        //21, Feedback Filter
        void CreatePropertiesFeedback()
        {
            CreatePropertiesCommon();
            var _coreData = (DataFeedback)CoreData;

            // Unlike the octave and all-pass modules, band 0 is read without a band-count check.
            // Band, Center_Frequence_HZ, Filter_Gain_dB, Bandwidth_octaves, Fix_Band and
            // Bypass_Band must each hold at least one item.
            _coreData.BandIndex = 0;
            AddProperty("Sample Rate(S/sec)", 48000);
            AddProperty("Band", _coreData.Band[0]);
            AddProperty("Center Frequence (Hz)", _coreData.Center_Frequence_HZ[0]);
            AddProperty("Filter Gain (dB)", _coreData.Filter_Gain_dB[0]);
            AddProperty("Bandwidth (octaves)", _coreData.Bandwidth_octaves[0]);
            AddProperty("Fix Band", _coreData.Fix_Band[0] ? "YES" : "NO");
            AddProperty("Bypass Band", _coreData.Bypass_Band[0] ? "YES" : "NO");
            AddProperty("Max Depth (dB)", _coreData.Max_Depth_dB);
            // A true Width is shown as Wide and false as Narrow. The remaining module-wide flags
            // use YES/NO.
            AddProperty("Width", _coreData.Width ? "Wide" : "Narrow");
            AddProperty("Fix All", _coreData.Fix_All ? "YES" : "NO");
            AddProperty("Bypass All", _coreData.Bypass_All ? "YES" : "NO");
            AddProperty("Channel Identifier", _coreData.Channel_Identifier);
        }


        //22, HiPass/LoPass
        void CreatePropertiesHighLowPass()
        {
            CreatePropertiesCommon();
            var _coreData = (DataHighLowPass)CoreData;

            // The m suffix makes this a decimal literal.
            AddProperty("Sample Rate(S/sec)", 48000m);
            AddProperty("Cutoff Frequency", _coreData.Cutoff_Frequency);
            AddProperty("Filter Type/Slope", _coreData.Filter_Type_Slope);
            AddProperty("Bypass", _coreData.Bypass ? "YES" : "NO");
            AddProperty("Channel Identifier", _coreData.Channel_Identifier);
        }


        //23, High/Low Shelf
        void CreatePropertiesShelf()
        {
            CreatePropertiesCommon();
            var _coreData = (DataShelf)CoreData;

            // The shelf shows the same fixed decimal rate as the high/low-pass filter. Gain is
            // listed under the label Filter Gain (dB).
            AddProperty("Sample Rate(S/sec)", 48000m);
            AddProperty("Cutoff Frequency", _coreData.Cutoff_Frequency);
            AddProperty("Filter Gain (dB)", _coreData.Gain);
            AddProperty("Bypass", _coreData.Bypass ? "YES" : "NO");
            AddProperty("Channel Identifier", _coreData.Channel_Identifier);
        }


        //24. All Pass Filter
        void CreatePropertiesAllPass()
        {
            CreatePropertiesCommon();
            var _coreData = (DataAllPass)CoreData;

            // This uses the same empty-band guard as the octave equalizer. With N of zero only
            // Channel Identifier follows the common entries.
            if (_coreData.N > 0)
            {
                _coreData.BandIndex = 0;
                AddProperty("Sample Rate(S/sec)", 48000);
                AddProperty("Band", _coreData.Band[0]);
                AddProperty("Center Frequence (Hz)", _coreData.Center_Frequence_HZ[0]);
                AddProperty("Bandwidth (octaves)", _coreData.Bandwidth_octaves[0]);
                AddProperty("Bypass Band", _coreData.Bypass_Band[0] ? "YES" : "NO");
                AddProperty("Bypass All", _coreData.Bypass_All ? "YES" : "NO");
            }
            AddProperty("Channel Identifier", _coreData.Channel_Identifier);
        }


        //25, Crossover
        void CreatePropertiesCrossover()
        {
            CreatePropertiesCommon();
            var _coreData = (DataCrossover)CoreData;

            // ways sets how many outputs are shown, and nFreqs locates the top cutoff. With ways =
            // 2 and nFreqs = 2, only Low (Cutoff 0, Output 0) and High (Cutoff 1, Output 1)
            // appear. With ways = 3 and nFreqs = 4, cutoffs 0 to 3 and outputs 0 to 2 are shown.
            var ways = _coreData.Ways;
            var nFreqs = _coreData.NFreqs;

            AddProperty("Sample Rate(S/sec)", _coreData.Sample_Rate_S_sec);
            AddProperty("Input", _coreData.Input ? "Muted" : "Unmuted");
            AddProperty("Input Level(dB)", _coreData.Input_Level_dB);
            AddProperty("Input Identifier", _coreData.Input_Identifier);
            // Output identifiers are listed by the array's own length, not by ways.
            for (var i = 0; i < _coreData.Output_Identifier.Length; i++)
                AddProperty("Output " + (i + 1) + " Identifier", _coreData.Output_Identifier[i]);

            // Low always uses slot 0 of Output, Output_Level_dB, Output_Polarity, Cutoff_Frequency
            // and Filter_Type_Slope.
            AddProperty("Low Output", _coreData.Output[0] ? "Muted" : "Unmuted");
            AddProperty("Low Output Level (dB)", _coreData.Output_Level_dB[0]);
            AddProperty("Low Output Polarity", _coreData.Output_Polarity[0] ? "Inverted" : "Normal");
            AddProperty("Low LP Cutoff Frequency", _coreData.Cutoff_Frequency[0]);
            AddProperty("Low LP Filter Type/Slope", _coreData.Filter_Type_Slope[0]);

            // Only a ways value of 3 or 4 adds middle sections. Any other value shows just the Low
            // and High bands.
            if (ways == 3)
            {
                AddProperty("Mid HP Cutoff Frequency", _coreData.Cutoff_Frequency[1]);
                AddProperty("Mid HP Filter Type/Slope", _coreData.Filter_Type_Slope[1]);

                AddProperty("Mid Output", _coreData.Output[1] ? "Muted" : "Unmuted");
                AddProperty("Mid Output Level (dB)", _coreData.Output_Level_dB[1]);
                AddProperty("Mid Output Polarity", _coreData.Output_Polarity[1] ? "Inverted" : "Normal");
                AddProperty("Mid LP Cutoff Frequency", _coreData.Cutoff_Frequency[2]);
                AddProperty("Mid LP Filter Type/Slope", _coreData.Filter_Type_Slope[2]);
            }
            else if (ways == 4)
            {
                // A 4-way layout uses cutoff slots 1 to 4 for the two middle bands and output
                // slots 1 and 2. High then reads Output[3] and Cutoff_Frequency[nFreqs - 1].
                AddProperty("Low Mid HP Cutoff Frequency", _coreData.Cutoff_Frequency[1]);
                AddProperty("Low Mid HP Filter Type/Slope", _coreData.Filter_Type_Slope[1]);

                AddProperty("Low Mid Output", _coreData.Output[1] ? "Muted" : "Unmuted");
                AddProperty("Low Mid Output Level (dB)", _coreData.Output_Level_dB[1]);
                AddProperty("Low Mid Output Polarity", _coreData.Output_Polarity[1] ? "Inverted" : "Normal");
                AddProperty("Low Mid LP Cutoff Frequency", _coreData.Cutoff_Frequency[2]);
                AddProperty("Low Mid LP Filter Type/Slope", _coreData.Filter_Type_Slope[2]);

                AddProperty("Mid High HP Cutoff Frequency", _coreData.Cutoff_Frequency[3]);
                AddProperty("Mid High HP Filter Type/Slope", _coreData.Filter_Type_Slope[3]);

                AddProperty("Mid High Output", _coreData.Output[2] ? "Muted" : "Unmuted");
                AddProperty("Mid High Output Level (dB)", _coreData.Output_Level_dB[2]);
                AddProperty("Mid High Output Polarity", _coreData.Output_Polarity[2] ? "Inverted" : "Normal");
                AddProperty("Mid High LP Cutoff Frequency", _coreData.Cutoff_Frequency[4]);
                AddProperty("Mid High LP Filter Type/Slope", _coreData.Filter_Type_Slope[4]);
            }
            // The High HP cutoff is the last frequency slot, whatever the number of ways. nFreqs
            // must be at least 1 and no larger than the arrays or indexing throws.
            AddProperty("High HP Cutoff Frequency", _coreData.Cutoff_Frequency[nFreqs-1]);
            AddProperty("High HP Filter Type/Slope", _coreData.Filter_Type_Slope[nFreqs - 1]);

            // The High output is the last output slot, so ways = 3 reads Output[2]. A ways value
            // of zero would index -1 and throw.
            AddProperty("High Output", _coreData.Output[ways-1] ? "Muted" : "Unmuted");
            AddProperty("High Output Level (dB)", _coreData.Output_Level_dB[ways - 1]);
            AddProperty("High Output Polarity", _coreData.Output_Polarity[ways - 1] ? "Inverted" : "Normal");
            
            AddProperty("Synchronize crossovers", _coreData.Synchronize_crossovers ? "YES" : "NO");

        }


        //27, Input Leveler
        void CreatePropertiesLeveler()
        {
            CreatePropertiesCommon();
            var _coreData = (DataLeveler)CoreData;

            AddProperty("Response Time (ms)", _coreData.Response_Time_ms);
            // The threshold field is shown under a dBu label.
            AddProperty("Threshold (dBu)", _coreData.Threshold_dB);
            AddProperty("Bypass", _coreData.Bypass ? "YES" : "NO");
            AddProperty("Meter Label", _coreData.Meter_Label);
            AddProperty("Channel Identifier", _coreData.Channel_Identifier);
        }


        //28, Input Limiter
        void CreatePropertiesComplimiter()
        {
            CreatePropertiesCommon();
            var _coreData = (DataComplimiter)CoreData;

            AddProperty("Attack Time (ms)", _coreData.Attack_Time_ms);
            AddProperty("Release Time (ms)", _coreData.Release_Time_ms);
            AddProperty("Compression Ratio", _coreData.Compression_Ratio);
            AddProperty("Threshold (dBu)", _coreData.Threshold_dB);
            AddProperty("Bypass", _coreData.Bypass ? "YES" : "NO");
            AddProperty("Meter Label", _coreData.Meter_Label);
            AddProperty("Channel Identifier", _coreData.Channel_Identifier);
        }


        //29, Ducker
        void CreatePropertiesDucker()
        {
            CreatePropertiesCommon();
            var _coreData = (DataDucker)CoreData;

            // The main input and the sense input each get a mute flag, a level and an identifier.
            // The dynamics settings follow.
            AddProperty("Input", _coreData.Input ? "Muted" : "Unmuted");
            AddProperty("Input Level(dB)", _coreData.Input_Level_dB);
            AddProperty("Input Identifier", _coreData.Input_Identifier);
            AddProperty("Sense Level", _coreData.Sense_Level ? "Muted" : "Unmuted");
            AddProperty("Sense Level (dB)", _coreData.Sense_Level_dB);
            AddProperty("Sense Identifier", _coreData.Sense_Identifier);
            AddProperty("Threshold (dBu)", _coreData.Threshold_dB);
            AddProperty("Ducking Level (dB)", _coreData.Ducking_Level_dB);
            AddProperty("Attack Time (ms)", _coreData.Attack_Time_ms);
            AddProperty("Release Time (ms)", _coreData.Release_Time_ms);

            //30, Control/Logic
            AddProperty("Enable Logic In", _coreData.Enable_Logic_In ? "YES" : "NO");
            // The logic in and out flags are each shown as YES/NO, followed by their control
            // identifiers.
            AddProperty("Invert Logic In", _coreData.Invert_Logic_In ? "YES" : "NO");
            AddProperty("Ctrl In Identifier", _coreData.Ctrl_In_Identifier);
            AddProperty("Enable Logic Out", _coreData.Enable_Logic_Out ? "YES" : "NO");
            AddProperty("Invert Logic Out", _coreData.Invert_Logic_Out ? "YES" : "NO");
            AddProperty("Ctrl Out Identifier", _coreData.Ctrl_Out_Identifier);
            // Mix_Sense and Bypass are the last two flags, and the output identifier closes the
            // list.
            AddProperty("Mix Sense", _coreData.Mix_Sense ? "YES" : "NO");
            AddProperty("Bypass", _coreData.Bypass ? "YES" : "NO");
            AddProperty("Output Identifier", _coreData.Output_Identifier);
        }


        //31, Noise Gate
        void CreatePropertiesNoiseGate()
        {
            CreatePropertiesCommon();
            var _coreData = (DataNoiseGate)CoreData;

            AddProperty("Attack Time (ms)", _coreData.Attack_Time_ms);
            AddProperty("Release Time (ms)", _coreData.Release_Time_ms);
            AddProperty("Threshold (dBu)", _coreData.Threshold_dB);
            AddProperty("Bypass", _coreData.Bypass ? "YES" : "NO");
            AddProperty("Meter Label", _coreData.Meter_Label);
            AddProperty("Channel Identifier", _coreData.Channel_Identifier);
        }

        //32, Ambient Noise Compensator
        void CreatePropertiesAnc()
        {
            CreatePropertiesCommon();
            var _coreData = (DataAnc)CoreData;

            //Program Level
            AddProperty("Program Mute", _coreData.Program_Mute ? "Muted" : "Unmuted");
            // The entries are grouped program, ambient, gain and output, and the code passes each
            // value unchanged.
            AddProperty("Program Level", _coreData.Program_Level);
            AddProperty("Program Label", _coreData.Program_Label);
            AddProperty("Program Identifier", _coreData.Program_Identifier);

            //Ambient Noise
            AddProperty("Ambient Mute", _coreData.Ambient_Mute ? "Muted" : "Unmuted");
            AddProperty("Ambient Level", _coreData.Ambient_Level);
            AddProperty("Ambient Threshold", _coreData.Ambient_Threshold);
            AddProperty("Ambient Response Time", _coreData.Ambient_Response_Time);
            AddProperty("Ambient Label", _coreData.Ambient_Label);
            AddProperty("Ambient Identifier", _coreData.Ambient_Identifier);

            //Gain
            AddProperty("Minimum Gain", _coreData.Minimum_Gain);
            // The gain group mixes numeric limits, a ratio, a time value and a label string, all
            // passed as read.
            AddProperty("Maximum Gain", _coreData.Maximum_Gain);
            AddProperty("Gain Ratio", _coreData.Gain_Ratio);
            AddProperty("Time", _coreData.Time);
            AddProperty("Gain Label", _coreData.Gain_Label);

            //Out
            AddProperty("Bypass", _coreData.Bypass ? "YES" : "NO");
            AddProperty("Output Identifier", _coreData.Output_Identifier);
        }


        //33, Automatic Gain Control
        void CreatePropertiesAgc()
        {
            CreatePropertiesCommon();
            var _coreData = (DataAgc)CoreData;

            AddProperty("Target Level(dBu)", _coreData.Target_Level);
            AddProperty("Minimum Threshold(dBu)", _coreData.Minimum_Threshold);
            // Hold_Time is converted to decimal before being passed. If it is a floating value
            // outside decimal's range, or NaN, the conversion throws OverflowException.
            AddProperty("Hold Time(s)", (decimal)_coreData.Hold_Time);

            AddProperty("Maximum Attenuation(dB)", _coreData.Maximum_Attenuation);
            AddProperty("Maximum Gain(dB)", _coreData.Maximum_Gain);
            AddProperty("Maximum Gain Adjustment Rate(dB/s)", _coreData.Maximum_Gain_Adjustment_Rate);
            // Limiter and Speech are shown as ON/OFF, while Bypass uses YES/NO.
            AddProperty("Limiter", _coreData.Limiter ? "ON" : "OFF");
            AddProperty("Bypass", _coreData.Bypass ? "YES" : "NO");
            AddProperty("Speech", _coreData.Speech ? "ON" : "OFF");
            AddProperty("Minimum SNR(dB)", _coreData.Minimum_SNR);
            AddProperty("Input Identifier", _coreData.Input_Identifier);
            AddProperty("Side Chain Identifier", _coreData.SideChain_Identifier);
            AddProperty("Output Identifier", _coreData.Output_Identifier);
        }


        //34, Router
        void CreatePropertiesRouter()
        {
            CreatePropertiesCommon();
            var _coreData = (DataRouter)CoreData;

            AddProperty("Index By", _coreData.IndexBy);
            // IndexBy must equal "Outputs" exactly to get the per-output view, and any other value
            // shows the per-input view. On is indexed [input, output]. With OutputsIndex = 1 and N
            // = 3, Input 1 to Input 3 read On[0,1], On[1,1] and On[2,1].
            if (_coreData.IndexBy == "Outputs")
            {
                AddProperty("Outputs", _coreData.Outputs[_coreData.OutputsIndex]);
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty("Input " + (i + 1), _coreData.On[i, _coreData.OutputsIndex] ? "ON" : "OFF");
                // All N input identifiers are listed whichever output is selected.
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty("Input " + (i + 1) + " Identifier", _coreData.InputIdentifier[i]);
            }
            else
            {
                // In the per-input view, one row of On is shown. With InputsIndex = 0 and M = 2,
                // Output 1 and Output 2 read On[0,0] and On[0,1].
                AddProperty("Inputs", _coreData.Inputs[_coreData.InputsIndex]);
                for (var i = 0; i < _coreData.M; i++)
                    AddProperty("Output " + (i + 1), _coreData.On[_coreData.InputsIndex, i] ? "ON" : "OFF");
                for (var i = 0; i < _coreData.M; i++)
                    AddProperty("Output " + (i + 1) + " Identifier", _coreData.OutputIdentifier[i]);
            }
        }



        //36, Source
        void CreatePropertiesSource()
        {
            const int channelIndex = 0; // Channel
            CreatePropertiesCommon();
            var _coreData = (DataSource)CoreData;
            // The channel selection on the data object is forced to 0 so that it matches the
            // single channel shown below.
            _coreData.ChannelIndex = channelIndex; // 초기값 갱신

            //---------
            var srcName = _coreData.Selected_Source == 0 ? "None" : _coreData.Source_Label[_coreData.Selected_Source - 1];
            // Selected_Source is 1-based and 0 means none. For example, 0 shows "None" and 2 shows
            // Source_Label[1]. A value above the label count throws IndexOutOfRangeException.
            AddProperty("Selected Source", srcName);
            AddProperty("Output Identifier", _coreData.OutputIdentifier);
            
            //---------
            AddProperty("Channel", _coreData.Channel[channelIndex]);
            // The per-channel entries come only from channel 0, whatever source is selected.
            AddProperty("Level (dB)", _coreData.Level_dB[channelIndex]);
            AddProperty("Source Label", _coreData.Source_Label[channelIndex]);
            AddProperty("Input Identifier", _coreData.InputIdentifier[channelIndex]);
        }


        //38, Delay
        void CreatePropertiesDelay()
        {
            CreatePropertiesCommon();
            var _coreData = (DataDelay)CoreData;

            // The time in ms, the raw delay value and its units are all listed as stored. No
            // conversion happens here.
            AddProperty("Delay Time (ms)", _coreData.Delay_Time_ms);
            AddProperty("Delay Value", _coreData.Delay_Value);
            AddProperty("Units", _coreData.Units);
            AddProperty("Bypass", _coreData.Bypass ? "YES" : "NO");
            AddProperty("Channel Identifier", _coreData.Channel_Identifier);
        }


        //39, Level
        void CreatePropertiesLevel()
        {
            CreatePropertiesCommon();
            var _coreData = (DataLevel)CoreData;

            // ChannelIndex chooses which channel's settings appear, even in gang mode.
            var channelIndex = _coreData.ChannelIndex;
            // The Channel entry is omitted when ganged. The level values are still read at
            // ChannelIndex.
            if (!_coreData.GangEnabled)
                AddProperty("Channel", "Channel" + (channelIndex + 1));
            AddProperty("Muted", _coreData.Muted[channelIndex] ? "YES" : "NO");
            AddProperty("Level (dB)", _coreData.Level_dB[channelIndex]);
            AddProperty("Maximum", _coreData.Maximum[channelIndex]);
            AddProperty("Minimum", _coreData.Minimum[channelIndex]);
            // The increment and ramp entries appear only when their flags are set, so the entry
            // count varies between 6 and 8 before the identifiers.
            if(_coreData.IsIncDec)
                AddProperty("Level Inc/Dec (dB)", _coreData.Level_Inc_Dec_dB[channelIndex]);
            if(_coreData.RampEnabled)
                AddProperty("Ramp Rate (ms)", _coreData.Ramp_Rate[channelIndex]);
            AddProperty("Level Label", _coreData.Level_Label[channelIndex]);

            // With no braces, the for loop is the whole if-body and the else pairs with this
            // GangEnabled test. Gang mode lists all N identifiers, while a single channel lists
            // only its own.
            if (_coreData.GangEnabled)
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty("Channel " + (i + 1) + " Identifier", _coreData.Channel_Identifier[i]);
            else
                AddProperty("Channel Identifier", _coreData.Channel_Identifier[channelIndex]);
        }


        //40, Mute
        void CreatePropertiesMute()
        {
            CreatePropertiesCommon();
            var _coreData = (DataMute)CoreData;

            // This follows the same gang rule as the Level module. The Channel entry and a single
            // identifier appear only when not ganged.
            var channelIndex = _coreData.ChannelIndex;
            if (!_coreData.GangEnabled)
                AddProperty("Channel", "Channel" + (channelIndex + 1));
            AddProperty("Muted", _coreData.Muted[channelIndex] ? "YES" : "NO");
            AddProperty("Mute Label", _coreData.Mute_Label[channelIndex]);

            if (_coreData.GangEnabled)
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty("Channel " + (i + 1) + " Identifier", _coreData.Channel_Identifier[i]);
            else
                AddProperty("Channel Identifier", _coreData.Channel_Identifier[channelIndex]);
        }


        //41, Invert
        void CreatePropertiesInvert()
        {
            CreatePropertiesCommon();
            var _coreData = (DataInvert)CoreData;

            // This follows the same gang rule, with the invert flag shown as YES/NO.
            var channelIndex = _coreData.ChannelIndex;
            if (!_coreData.GangEnabled)
                AddProperty("Channel", "Channel" + (channelIndex + 1));
            AddProperty("Invert", _coreData.Invert[channelIndex] ? "YES" : "NO");
            AddProperty("Invert Label", _coreData.Invert_Label[channelIndex]);

            if (_coreData.GangEnabled)
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty("Channel " + (i + 1) + " Identifier", _coreData.Channel_Identifier[i]);
            else
                AddProperty("Channel Identifier", _coreData.Channel_Identifier[channelIndex]);
        }

        #endregion Standard Module

        void CreatePropertiesPreset()
        {
            CreatePropertiesCommon();

            var _coreData = (DataPresetBtn)CoreData;

            // GetCombinePresetName supplies each button's displayed text. N bounds both loops, so
            // Ctrl_In_Identifier needs N items.
            for (var i = 0; i < _coreData.N; i++)
                AddProperty("Preset Button " + (i + 1), _coreData.GetCombinePresetName(i));

            for (var i = 0; i < _coreData.N; i++)
                AddProperty($"Ctrl In {i + 1} Identifier", _coreData.Ctrl_In_Identifier[i]);
        }

        #region Logic Module

        void CreatePropertiesLogicGate()
        {
            CreatePropertiesCommon();

            var _coreData = (DataLogicGate)CoreData;

            // Flip-flop and logic-state modules show each channel's state, label and control
            // identifier. NOT shows only control identifiers.
            if (_coreData.ModuleType == EnumModuleType.Control_Flip_Flop ||
                _coreData.ModuleType == EnumModuleType.Control_Logic_State)
            {
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty("Channel " + (i + 1) + " State", _coreData.Channel_State[i] ? "Set" : "Reset");
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty("Channel " + (i + 1) + " Label", _coreData.Channel_Label[i]);
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty("Control " + (i + 1) + " Identifier", _coreData.Control_Identifier[i]);
            }
            else if (_coreData.ModuleType == EnumModuleType.Control_Logic_NOT)
            {
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty("Control " + (i + 1) + " Identifier", _coreData.Control_Identifier[i]);
            }
            else // AND, OR etc...
            {
                // Every other gate type reuses the same Control_Identifier array under "Ctrl In"
                // labels and adds one output identifier.
                for (var i = 0; i < _coreData.N; i++)
                    AddProperty($"Ctrl In {i + 1} Identifier", _coreData.Control_Identifier[i]);
                AddProperty("Ctrl Out Identifier", _coreData.Ctrl_Out_Identifier);
            }
        }

        void CreatePropertiesLogicDelay()
        {
            CreatePropertiesCommon();

            var _coreData = (DataLogicDelay)CoreData;

            // Each per-channel array is read at ChannelIndex. The Channel entry is always shown
            // because this module has no gang check.
            var channelIndex = _coreData.ChannelIndex;
            AddProperty("Channel", "Channel" + (channelIndex + 1));
            AddProperty("On Delay (ms)", _coreData.On_Delay[channelIndex]);
            AddProperty("Off Delay (ms)", _coreData.Off_Delay[channelIndex]);
            AddProperty("Bypass", _coreData.Bypass[channelIndex] ? "YES" : "NO");
            AddProperty("Channel Identifier", _coreData.Channel_Identifier[channelIndex]);
        }

        #endregion Logic Module

        //54. GPIO_VOLUME
        void CreatePropertiesGpioVolume()
        {
            // Only the common entries are produced, and no module data is cast or read.
            CreatePropertiesCommon();
        }

        //55. GPIO_SELECT
        void CreatePropertiesGpioSelect()
        {
            CreatePropertiesCommon();

            var coreData = (DataGpioSelect)CoreData;
            // The count is a fixed 8 rather than a size field. Ctrl_Out_Identifier must hold at
            // least eight items or IndexOutOfRangeException is thrown.
            for (var i = 0; i < 8; i++)
                AddProperty($"Ctrl Out {i + 1} Identifier", coreData.Ctrl_Out_Identifier[i]);
        }
    }
}
