/*
 * Applies edits made in a DevExpress vertical property grid to the data object of the module being
 * edited. Each NotifyPropertyChanged method casts the shared CoreData to one module data type,
 * matches the edited row by its display name, converts the shown value into the stored field and,
 * where rows depend on each other, writes values back with SetPropertyValue or toggles rows with
 * EnableProperty. Modules with rooms or bands keep a selected index in the data object. Choosing a
 * different "Room" or "Band" moves that index and reloads the per-index rows, and later edits
 * write to the slot at that index. A row name that no branch matches falls through the whole
 * if-chain and changes nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using RENRITIA.DrawLib;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using IXRATOR;
using TypeConverter = System.ComponentModel.TypeConverter;
using RENRITIA.Interfaces;


namespace IXRATOR
{
  #region CModule
  public partial class CModule : System.ComponentModel.ICustomTypeDescriptor, Node.IReadWriteDSP
  {
    #region Notify
    /// <summary>
    /// CoreData must be a DataRoomCombiner, or the cast throws InvalidCastException. Output, source
    /// and source-level edits are pushed further: SyncGroupByRoom runs first and SendAllChangedData
    /// runs after it. Input-side rows, room names and identifiers only store their value. The
    /// "SourceN Identifier" rows write to slot N-1 of Source_Identifier whatever room is selected,
    /// so "Source1 Identifier" goes to slot 0.
    /// </summary>
    public void NotifyPropertyChangedRoomCombiner(ModulePropertyDescriptor pd)
    {
      DataRoomCombiner dataRoomCombiner = (DataRoomCombiner)CoreData;

      // Per-room rows write to the currently selected room. Only the "Room" branch changes n.
      int n = dataRoomCombiner.RoomIndex;
      // Flags are stored from display strings. Only the exact text "YES" gives true, so "yes" or
      // any other string gives false. A value that is not a string makes the cast throw.
      if (pd.Name == "LMH Enabled")
        dataRoomCombiner.LMH_Enabled = (string)pd.Value == "YES";
      else if (pd.Name == "OML Enabled")
      {
        dataRoomCombiner.OML_Enabled = (string)pd.Value == "YES";
        // The max-open-mics row can be edited only while OML is enabled. It is enabled or disabled
        // again every time the flag changes.
        EnableProperty("OML Max Open Mics", dataRoomCombiner.OML_Enabled);
      }
      else if (pd.Name == "OML Max Open Mics")
        dataRoomCombiner.OML_Max_Open_Mics = (int)pd.Value;
      else if (pd.Name == "Room")
      {
        // Strips the "Room" prefix and converts to a zero-based index, so "Room3" gives 3 - 1 = 2.
        // A value without a number after the prefix makes int.Parse throw. The per-room arrays
        // below are indexed with n directly.
        n = int.Parse(((string)pd.Value).Substring(("Room").Length)) - 1;
        // The index is stored before the rows are reloaded, so edits made after this point land in
        // the newly chosen room.
        dataRoomCombiner.RoomIndex = n;
        // Reloads every per-room row from the new room's slots so the grid shows that room's
        // settings. Each SetPropertyValue may re-enter this handler for that row. If so, it writes
        // the same value back into the same slot.
        SetPropertyValue("RoomName", dataRoomCombiner.RoomName[n]);
        // Both branches produce "Group" followed by the number, so group 0 shows as "Group0" and
        // group 2 as "Group2".
        SetPropertyValue("Group", dataRoomCombiner.RoomGroup[n] == 0 ? "Group0" : "Group" + dataRoomCombiner.RoomGroup[n].ToString());
        // Mute flags are shown as "Muted" or "Unmuted". The matching branches store true only for
        // "Muted".
        SetPropertyValue("Mute In", dataRoomCombiner.MuteIn[n] ? "Muted" : "Unmuted");
        SetPropertyValue("Level In", dataRoomCombiner.LevelIn[n]);
        SetPropertyValue("Level In Min", dataRoomCombiner.LevelInMin[n]);
        SetPropertyValue("Level In Max", dataRoomCombiner.LevelInMax[n]);
        SetPropertyValue("Input Identifier", dataRoomCombiner.Input_Identifier[n]);
        SetPropertyValue("Mute Out", dataRoomCombiner.MuteOut[n] ? "Muted" : "Unmuted");
        SetPropertyValue("Level Out", dataRoomCombiner.LevelOut[n]);
        SetPropertyValue("Level Out Min", dataRoomCombiner.LevelOutMin[n]);
        SetPropertyValue("Level Out Max", dataRoomCombiner.LevelOutMax[n]);
        SetPropertyValue("Output Identifier", dataRoomCombiner.Output_Identifier[n]);
        // Source 0 is shown as "None", and any other number n as "Source" + n, so 3 gives
        // "Source3". The "Source" branch parses this form back.
        SetPropertyValue("Source", dataRoomCombiner.Source[n] == 0 ? "None" : "Source" + dataRoomCombiner.Source[n].ToString());
        SetPropertyValue("Mute Source", dataRoomCombiner.MuteSource[n] ? "Muted" : "Unmuted");
        SetPropertyValue("Level Source", dataRoomCombiner.LevelSource[n]);
        SetPropertyValue("Level Source Min", dataRoomCombiner.LevelSourceMin[n]);
        SetPropertyValue("Level Source Max", dataRoomCombiner.LevelSourceMax[n]);
      }
      else if (pd.Name == "RoomName")
        dataRoomCombiner.RoomName[n] = (string)pd.Value;
      else if (pd.Name == "Mute In")
        dataRoomCombiner.MuteIn[n] = (string)pd.Value == "Muted";
      else if (pd.Name == "Level In")
      {
        // Keeps the level within [LevelInMin, LevelInMax]. When the entry is clamped, the row is
        // rewritten so the grid shows the stored value. For example, with min -60 and max 0, an
        // entry of 5 is stored and shown as 0.
        decimal v = (decimal)pd.Value;
        if (v < dataRoomCombiner.LevelInMin[n])
        {
          v = dataRoomCombiner.LevelInMin[n];
          SetPropertyValue("Level In", v);
        }
        else if (v > dataRoomCombiner.LevelInMax[n])
        {
          v = dataRoomCombiner.LevelInMax[n];
          SetPropertyValue("Level In", v);
        }
        dataRoomCombiner.LevelIn[n] = v;
      }
      else if (pd.Name == "Level In Min")
      {
        decimal v = (decimal)pd.Value;
        // A new minimum is capped at the current maximum. With max 0, entering 3 stores a minimum
        // of 0 and shows it.
        if (v > dataRoomCombiner.LevelInMax[n])
        {
          v = dataRoomCombiner.LevelInMax[n];
          SetPropertyValue("Level In Min", v);
        }
        dataRoomCombiner.LevelInMin[n] = v;
        // Keeps min <= level <= max by raising the level to the new minimum. For example, a level
        // of -40 with a new minimum of -30 becomes -30 in both the data and the grid.
        if (dataRoomCombiner.LevelIn[n] < v)
        {
          dataRoomCombiner.LevelIn[n] = v;
          SetPropertyValue("Level In", v);
        }
      }
      else if (pd.Name == "Level In Max")
      {
        decimal v = (decimal)pd.Value;
        // Mirrors the minimum case: a new maximum never goes below the minimum. With min -60,
        // entering -80 stores -60.
        if (v < dataRoomCombiner.LevelInMin[n])
        {
          v = dataRoomCombiner.LevelInMin[n];
          SetPropertyValue("Level In Max", v);
        }
        dataRoomCombiner.LevelInMax[n] = v;
        // Lowers the level when it is above the new maximum. For example, a level of -5 with a new
        // maximum of -10 becomes -10.
        if (dataRoomCombiner.LevelIn[n] > v)
        {
          dataRoomCombiner.LevelIn[n] = v;
          SetPropertyValue("Level In", v);
        }
      }
      else if (pd.Name == "Input Identifier")
        dataRoomCombiner.Input_Identifier[n] = (string)pd.Value;
      else if (pd.Name == "Mute Out")
      {
        // Stores true only for "Muted". The change is then spread through the room's group and
        // sent.
        dataRoomCombiner.MuteOut[n] = (string)pd.Value == "Muted";
        dataRoomCombiner.SyncGroupByRoom(n, true);
        dataRoomCombiner.SendAllChangedData();
      }
      else if (pd.Name == "Level Out")
      {
        // Uses the same clamping as Level In, but against the output limits.
        decimal v = (decimal)pd.Value;
        if (v < dataRoomCombiner.LevelOutMin[n])
        {
          v = dataRoomCombiner.LevelOutMin[n];
          SetPropertyValue("Level Out", v);
        }
        else if (v > dataRoomCombiner.LevelOutMax[n])
        {
          v = dataRoomCombiner.LevelOutMax[n];
          SetPropertyValue("Level Out", v);
        }
        dataRoomCombiner.LevelOut[n] = v;
        // Syncing and sending happen after the value is stored, so the group sync works from the
        // clamped level.
        dataRoomCombiner.SyncGroupByRoom(n, true);
        dataRoomCombiner.SendAllChangedData();
      }
      else if (pd.Name == "Level Out Min")
      {
        // Same min/max/level rules as Level In Min, applied to the output side. Afterwards the
        // group is synced and the change is sent.
        decimal v = (decimal)pd.Value;
        if (v > dataRoomCombiner.LevelOutMax[n])
        {
          v = dataRoomCombiner.LevelOutMax[n];
          SetPropertyValue("Level Out Min", v);
        }
        dataRoomCombiner.LevelOutMin[n] = v;
        if (dataRoomCombiner.LevelOut[n] < v)
        {
          dataRoomCombiner.LevelOut[n] = v;
          SetPropertyValue("Level Out", v);
        }
        dataRoomCombiner.SyncGroupByRoom(n, true);
        dataRoomCombiner.SendAllChangedData();
      }
      else if (pd.Name == "Level Out Max")
      {
        // Same rules as Level In Max, applied to the output side. Afterwards the group is synced
        // and the change is sent.
        decimal v = (decimal)pd.Value;
        if (v < dataRoomCombiner.LevelOutMin[n])
        {
          v = dataRoomCombiner.LevelOutMin[n];
          SetPropertyValue("Level Out Max", v);
        }
        dataRoomCombiner.LevelOutMax[n] = v;
        if (dataRoomCombiner.LevelOut[n] > v)
        {
          dataRoomCombiner.LevelOut[n] = v;
          SetPropertyValue("Level Out", v);
        }
        dataRoomCombiner.SyncGroupByRoom(n, true);
        dataRoomCombiner.SendAllChangedData();
      }
      else if (pd.Name == "Output Identifier")
        dataRoomCombiner.Output_Identifier[n] = (string)pd.Value;
      else if (pd.Name == "Source")
      {
        // Reverses the display form. "None" gives 0 and "Source2" gives 2. Unlike Room, no 1 is
        // subtracted, so 0 stays reserved for no source.
        string vText = (string)pd.Value;
        int vInt;
        if (vText == "None")
          vInt = 0;
        else
        {
          // Text that is not "None" and has no number after "Source" makes int.Parse throw.
          vInt = int.Parse(vText.Substring(("Source").Length));
        }
        dataRoomCombiner.Source[n] = vInt;
        dataRoomCombiner.SyncGroupByRoom(n, true);
        dataRoomCombiner.SendAllChangedData();
      }
      else if (pd.Name == "Mute Source")
      {
        // Stores true only for "Muted", then syncs the group and sends, like the other source-side
        // branches.
        dataRoomCombiner.MuteSource[n] = (string)pd.Value == "Muted";
        dataRoomCombiner.SyncGroupByRoom(n, true);
        dataRoomCombiner.SendAllChangedData();
      }
      else if (pd.Name == "Level Source")
      {
        // Uses the same clamping as Level In, but against LevelSourceMin and LevelSourceMax.
        decimal v = (decimal)pd.Value;
        if (v < dataRoomCombiner.LevelSourceMin[n])
        {
          v = dataRoomCombiner.LevelSourceMin[n];
          SetPropertyValue("Level Source", v);
        }
        else if (v > dataRoomCombiner.LevelSourceMax[n])
        {
          v = dataRoomCombiner.LevelSourceMax[n];
          SetPropertyValue("Level Source", v);
        }
        dataRoomCombiner.LevelSource[n] = v;
        dataRoomCombiner.SyncGroupByRoom(n, true);
        dataRoomCombiner.SendAllChangedData();
      }
      else if (pd.Name == "Level Source Min")
      {
        // Same min/max/level rules as Level In Min, applied to the source level. Afterwards the
        // group is synced and the change is sent.
        decimal v = (decimal)pd.Value;
        if (v > dataRoomCombiner.LevelSourceMax[n])
        {
          v = dataRoomCombiner.LevelSourceMax[n];
          SetPropertyValue("Level Source Min", v);
        }
        dataRoomCombiner.LevelSourceMin[n] = v;
        if (dataRoomCombiner.LevelSource[n] < v)
        {
          dataRoomCombiner.LevelSource[n] = v;
          SetPropertyValue("Level Source", v);
        }
        dataRoomCombiner.SyncGroupByRoom(n, true);
        dataRoomCombiner.SendAllChangedData();
      }
      else if (pd.Name == "Level Source Max")
      {
        // Same min/max/level rules as Level In Max, applied to the source level. Afterwards the
        // group is synced and the change is sent.
        decimal v = (decimal)pd.Value;
        if (v < dataRoomCombiner.LevelSourceMin[n])
        {
          v = dataRoomCombiner.LevelSourceMin[n];
          SetPropertyValue("Level Source Max", v);
        }
        dataRoomCombiner.LevelSourceMax[n] = v;
        if (dataRoomCombiner.LevelSource[n] > v)
        {
          dataRoomCombiner.LevelSource[n] = v;
          SetPropertyValue("Level Source", v);
        }
        dataRoomCombiner.SyncGroupByRoom(n, true);
        dataRoomCombiner.SendAllChangedData();
      }
      else if (pd.Name == "Source1 Identifier")
        dataRoomCombiner.Source_Identifier[0] = (string)pd.Value;
      else if (pd.Name == "Source2 Identifier")
        dataRoomCombiner.Source_Identifier[1] = (string)pd.Value;
      else if (pd.Name == "Source3 Identifier")
        dataRoomCombiner.Source_Identifier[2] = (string)pd.Value;
      else if (pd.Name == "Source4 Identifier")
        dataRoomCombiner.Source_Identifier[3] = (string)pd.Value;
    }

    /// <summary>
    /// CoreData must be a DataEq. The per-band rows write to the slot at BandIndex, so a band must
    /// be selected through the "Band" row before its values are edited. "Bypass All" and "Channel
    /// Identifier" apply to the whole module.
    /// </summary>
    public void NotifyPropertyChangedEq(ModulePropertyDescriptor pd)
    {
      DataEq dataEq = (DataEq)CoreData;

      if (pd.Name == "Band")
      {
        // The prefix "Band " includes the space, so "Band 3" gives index 2. Any other format makes
        // int.Parse throw.
        int n = int.Parse(((string)pd.Value).Substring(("Band ").Length)) - 1;
        dataEq.BandIndex = n;
        SetPropertyValue("Center Frequence (Hz)", dataEq.Center_Frequence_HZ[n]);
        SetPropertyValue("Bandwidth (octaves)", dataEq.Bandwidth_octaves[n]);
        SetPropertyValue("Filter Gain (dB)", dataEq.Filter_Gain_dB[n]);
        SetPropertyValue("Bypass Band", dataEq.Bypass_Band[n] ? "YES" : "NO");
        // Repaints the grid once, after the whole batch of row values for the new band has been
        // set.
        propertyGrid.Refresh();
      }
      else if (pd.Name == "Center Frequence (Hz)")
      {
        // Uses the index stored by the "Band" branch, not an index carried by the edited row.
        dataEq.Center_Frequence_HZ[dataEq.BandIndex] = (decimal)pd.Value;
      }
      else if (pd.Name == "Bandwidth (octaves)")
      {
        dataEq.Bandwidth_octaves[dataEq.BandIndex] = (decimal)pd.Value;
      }
      else if (pd.Name == "Filter Gain (dB)")
      {
        dataEq.Filter_Gain_dB[dataEq.BandIndex] = (decimal)pd.Value;
      }
      else if (pd.Name == "Bypass Band")
      {
        // Only "YES" bypasses the selected band. "Bypass All" is stored separately and does not
        // change the per-band flags.
        dataEq.Bypass_Band[dataEq.BandIndex] = (string)pd.Value == "YES";
      }
      else if (pd.Name == "Bypass All")
      {
        dataEq.Bypass_All = (string)pd.Value == "YES";
      }
      else if (pd.Name == "Channel Identifier")
      {
        dataEq.Channel_Identifier = (string)pd.Value;
      }
    }

    /// <summary>
    /// Follows the same band-selection pattern as the EQ handler, but has no bandwidth row.
    /// CoreData must be a DataOctave.
    /// </summary>
    public void NotifyPropertyChangedOctave(ModulePropertyDescriptor pd)
    {
      DataOctave dataOctave = (DataOctave)CoreData;

      if (pd.Name == "Band")
      {
        // "Band 1" gives index 0. Frequency, gain and bypass are reloaded for that band, then the
        // grid is repainted.
        int n = int.Parse(((string)pd.Value).Substring(("Band ").Length)) - 1;
        dataOctave.BandIndex = n;
        SetPropertyValue("Center Frequence (Hz)", dataOctave.Center_Frequence_HZ[n]);
        SetPropertyValue("Filter Gain (dB)", dataOctave.Filter_Gain_dB[n]);
        SetPropertyValue("Bypass Band", dataOctave.Bypass_Band[n] ? "YES" : "NO");
        propertyGrid.Refresh();
      }
      else if (pd.Name == "Center Frequence (Hz)")
      {
        // Writes into the band chosen last through the "Band" row.
        dataOctave.Center_Frequence_HZ[dataOctave.BandIndex] = (decimal)pd.Value;
      }
      else if (pd.Name == "Filter Gain (dB)")
      {
        dataOctave.Filter_Gain_dB[dataOctave.BandIndex] = (decimal)pd.Value;
      }
      else if (pd.Name == "Bypass Band")
      {
        dataOctave.Bypass_Band[dataOctave.BandIndex] = (string)pd.Value == "YES";
      }
      else if (pd.Name == "Bypass All")
      {
        dataOctave.Bypass_All = (string)pd.Value == "YES";
      }
      else if (pd.Name == "Channel Identifier")
      {
        dataOctave.Channel_Identifier = (string)pd.Value;
      }
    }

    /// <summary>
    /// Frequency, gain and bandwidth rows are editable only when Fix_All is set or the selected
    /// band is fixed. That state is worked out again after a band change, a "Fix Band" edit and a
    /// "Fix All" edit. "Width" stores true only for "Wide". "Max Depth (dB)" and the bypass rows
    /// are stored without further action.
    /// </summary>
    public void NotifyPropertyChangedFeedback(ModulePropertyDescriptor pd)
    {
      DataFeedback dataFeedback = (DataFeedback)CoreData;

      if (pd.Name == "Band")
      {
        // "Band 2" gives index 1, and every per-band row, including Fix Band, is reloaded from
        // that slot.
        int n = int.Parse(((string)pd.Value).Substring(("Band ").Length)) - 1;
        dataFeedback.BandIndex = n;
        SetPropertyValue("Center Frequence (Hz)", dataFeedback.Center_Frequence_HZ[n]);
        SetPropertyValue("Bandwidth (octaves)", dataFeedback.Bandwidth_octaves[n]);
        SetPropertyValue("Filter Gain (dB)", dataFeedback.Filter_Gain_dB[n]);
        SetPropertyValue("Fix Band", dataFeedback.Fix_Band[n] ? "YES" : "NO");
        SetPropertyValue("Bypass Band", dataFeedback.Bypass_Band[n] ? "YES" : "NO");
        bool vEnabled;
        // For example, with Fix_All false and only band 2 fixed, the three rows are enabled while
        // band 2 is selected and disabled after switching to band 1.
        vEnabled = dataFeedback.Fix_All || dataFeedback.Fix_Band[dataFeedback.BandIndex];
        EnableProperty("Center Frequence (Hz)", vEnabled);
        EnableProperty("Filter Gain (dB)", vEnabled);
        EnableProperty("Bandwidth (octaves)", vEnabled);
        propertyGrid.Refresh();
      }
      else if (pd.Name == "Center Frequence (Hz)")
        dataFeedback.Center_Frequence_HZ[dataFeedback.BandIndex] = (decimal)pd.Value;
      else if (pd.Name == "Bandwidth (octaves)")
        dataFeedback.Bandwidth_octaves[dataFeedback.BandIndex] = (decimal)pd.Value;
      else if (pd.Name == "Filter Gain (dB)")
        dataFeedback.Filter_Gain_dB[dataFeedback.BandIndex] = (decimal)pd.Value;
      else if (pd.Name == "Fix Band")
      {
        // The flag is stored before the send, so SendFreqGainBwWhenFixBandChanged sees the band as
        // fixed. Only fixing a band triggers the send; unfixing it does not.
        bool vFixed = (string)pd.Value == "YES";
        dataFeedback.Fix_Band[dataFeedback.BandIndex] = vFixed;
        if (vFixed)
          dataFeedback.SendFreqGainBwWhenFixBandChanged();
        bool vEnabled;
        vEnabled = dataFeedback.Fix_All || dataFeedback.Fix_Band[dataFeedback.BandIndex];
        EnableProperty("Center Frequence (Hz)", vEnabled);
        EnableProperty("Filter Gain (dB)", vEnabled);
        EnableProperty("Bandwidth (octaves)", vEnabled);
      }
      else if (pd.Name == "Fix All")
      {
        // Unlike "Fix Band", changing Fix All sends nothing here. It only recomputes which rows
        // can be edited.
        dataFeedback.Fix_All = (string)pd.Value == "YES";
        bool vEnabled;
        vEnabled = dataFeedback.Fix_All || dataFeedback.Fix_Band[dataFeedback.BandIndex];
        EnableProperty("Center Frequence (Hz)", vEnabled);
        EnableProperty("Filter Gain (dB)", vEnabled);
        EnableProperty("Bandwidth (octaves)", vEnabled);
      }
      else if (pd.Name == "Bypass Band")
        dataFeedback.Bypass_Band[dataFeedback.BandIndex] = (string)pd.Value == "YES";
      else if (pd.Name == "Bypass All")
        dataFeedback.Bypass_All = (string)pd.Value == "YES";
      else if (pd.Name == "Channel Identifier")
        dataFeedback.Channel_Identifier = (string)pd.Value;
      else if (pd.Name == "Max Depth (dB)")
        dataFeedback.Max_Depth_dB = (decimal)pd.Value;
      else if (pd.Name == "Width")
        dataFeedback.Width = (string)pd.Value == "Wide" ? true : false;
    }

    /// <summary>
    /// Stores a single filter's settings with no band index. The type/slope text is stored exactly
    /// as shown, and bypass is true only for "YES".
    /// </summary>
    public void NotifyPropertyChangedHighLowPass(ModulePropertyDescriptor pd)
    {
      DataHighLowPass dataHighLowPass = (DataHighLowPass)CoreData;
      if (pd.Name == "Cutoff Frequency")
        dataHighLowPass.Cutoff_Frequency = (decimal)pd.Value;
      else if (pd.Name == "Filter Type/Slope")
        dataHighLowPass.Filter_Type_Slope = (string)pd.Value;
      else if (pd.Name == "Bypass")
        dataHighLowPass.Bypass = (string)pd.Value == "YES";
      else if (pd.Name == "Channel Identifier")
        dataHighLowPass.Channel_Identifier = (string)pd.Value;
    }

    /// <summary>
    /// The row "Filter Gain (dB)" is stored in the Gain field. The other rows map one to one, and
    /// bypass is true only for "YES".
    /// </summary>
    public void NotifyPropertyChangedShelf(ModulePropertyDescriptor pd)
    {
      DataShelf dataShelf = (DataShelf)CoreData;

      if (pd.Name == "Cutoff Frequency")
        dataShelf.Cutoff_Frequency = (decimal)pd.Value;
      else if (pd.Name == "Filter Gain (dB)")
        dataShelf.Gain = (decimal)pd.Value;
      else if (pd.Name == "Bypass")
        dataShelf.Bypass = (string)pd.Value == "YES";
      else if (pd.Name == "Channel Identifier")
        dataShelf.Channel_Identifier = (string)pd.Value;
    }


    /// <summary>
    /// Follows the same band-selection pattern as the EQ handler, but has no gain row. "Band 4"
    /// gives index 3, and later frequency, bandwidth and bypass edits write to that slot.
    /// </summary>
    public void NotifyPropertyChangedAllPass(ModulePropertyDescriptor pd)
    {
      DataAllPass dataAllPass = (DataAllPass)CoreData;

      if (pd.Name == "Band")
      {
        int n = int.Parse(((string)pd.Value).Substring(("Band ").Length)) - 1;
        dataAllPass.BandIndex = n;
        SetPropertyValue("Center Frequence (Hz)", dataAllPass.Center_Frequence_HZ[n]);
        SetPropertyValue("Bandwidth (octaves)", dataAllPass.Bandwidth_octaves[n]);
        SetPropertyValue("Bypass Band", dataAllPass.Bypass_Band[n] ? "YES" : "NO");
        propertyGrid.Refresh();
      }
      else if (pd.Name == "Center Frequence (Hz)")
      {
        dataAllPass.Center_Frequence_HZ[dataAllPass.BandIndex] = (decimal)pd.Value;
      }
      else if (pd.Name == "Bandwidth (octaves)")
      {
        dataAllPass.Bandwidth_octaves[dataAllPass.BandIndex] = (decimal)pd.Value;
      }
      else if (pd.Name == "Bypass Band")
      {
        dataAllPass.Bypass_Band[dataAllPass.BandIndex] = (string)pd.Value == "YES";
      }
      else if (pd.Name == "Bypass All")
      {
        dataAllPass.Bypass_All = (string)pd.Value == "YES";
      }
      else if (pd.Name == "Channel Identifier")
      {
        dataAllPass.Channel_Identifier = (string)pd.Value;
      }
    }


    /// <summary>
    /// Handles 2-, 3- and 4-way crossovers. Cutoff_Frequency and Filter_Type_Slope hold pairs of
    /// slots for each crossover point: a low-pass slot and the high-pass slot of the next band. The
    /// named branches use slots 0/1, 2/3 and 4/5. When Synchronize_crossovers is on, editing one
    /// slot of a pair copies its value into the partner slot and updates the partner's row. Mute,
    /// level and polarity use per-output slots: Low is 0, Mid and Low Mid are 1, Mid High is 2 and
    /// High is Ways - 1. Mute is true only for "Muted", and polarity is true only for "Inverted".
    /// </summary>
    public void NotifyPropertyChangedCrossover(ModulePropertyDescriptor pd)
    {
      DataCrossover dataCrossover = (DataCrossover)CoreData;
      // Ways and NFreqs are read once here. The "High" branches index from the end of the arrays
      // with these values.
      int vWays = dataCrossover.Ways;
      int vFilters = dataCrossover.NFreqs;
      // The stored flag is true when the input is "Muted".
      if (pd.Name == "Input")
        dataCrossover.Input = (string)pd.Value == "Muted";
      else if (pd.Name == "Input Level(dB)")
        dataCrossover.Input_Level_dB = (decimal)pd.Value;
      else if (pd.Name == "Input Identifier")
        dataCrossover.Input_Identifier = (string)pd.Value;
      else if (pd.Name == "Low Output")
        dataCrossover.Output[0] = (string)pd.Value == "Muted";
      else if (pd.Name == "Low Output Level (dB)")
        dataCrossover.Output_Level_dB[0] = (decimal)pd.Value;
      else if (pd.Name == "Low Output Polarity")
        dataCrossover.Output_Polarity[0] = (string)pd.Value == "Inverted";
      else if (pd.Name == "Low LP Cutoff Frequency")
      {
        // The entry is first limited by LimitFreqScope for slot 0, then rounded to 2 decimals.
        // Decimal Math.Round rounds midpoints to the even digit, so 1234.567 becomes 1234.57 and
        // 1234.565 becomes 1234.56. The result is then written back to the row.
        dataCrossover.Cutoff_Frequency[0] = Math.Round(dataCrossover.LimitFreqScope(0, (decimal)pd.Value), 2);
        SetPropertyValue("Low LP Cutoff Frequency", dataCrossover.Cutoff_Frequency[0]);
        if (dataCrossover.Synchronize_crossovers)
        {
          // The partner slot receives the same limited, rounded value. It is not passed through
          // LimitFreqScope for its own slot.
          dataCrossover.Cutoff_Frequency[1] = dataCrossover.Cutoff_Frequency[0];
          // The partner row's name depends on the number of ways. For any other Ways value, the
          // data is still copied but no row is updated.
          if (vWays == 2)
            SetPropertyValue("High HP Cutoff Frequency", dataCrossover.Cutoff_Frequency[1]);
          else if (vWays == 3)
            SetPropertyValue("Mid HP Cutoff Frequency", dataCrossover.Cutoff_Frequency[1]);
          else if (vWays == 4)
            SetPropertyValue("Low Mid HP Cutoff Frequency", dataCrossover.Cutoff_Frequency[1]);
        }
      }
      else if (pd.Name == "Low LP Filter Type/Slope")
      {
        // Type/slope text is stored as shown, with no limiting, and copied to the partner slot
        // when synchronizing.
        dataCrossover.Filter_Type_Slope[0] = (string)pd.Value;
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Filter_Type_Slope[1] = dataCrossover.Filter_Type_Slope[0];
          if (vWays == 2)
            SetPropertyValue("High HP Filter Type/Slope", dataCrossover.Filter_Type_Slope[1]);
          else if (vWays == 3)
            SetPropertyValue("Mid HP Filter Type/Slope", dataCrossover.Filter_Type_Slope[1]);
          else if (vWays == 4)
            SetPropertyValue("Low Mid HP Filter Type/Slope", dataCrossover.Filter_Type_Slope[1]);
        }
      }

      else if (pd.Name == "High Output")
        dataCrossover.Output[vWays - 1] = (string)pd.Value == "Muted";
      else if (pd.Name == "High Output Level (dB)")
        dataCrossover.Output_Level_dB[vWays - 1] = (decimal)pd.Value;
      else if (pd.Name == "High Output Polarity")
        dataCrossover.Output_Polarity[vWays - 1] = (string)pd.Value == "Inverted";
      else if (pd.Name == "High HP Cutoff Frequency")
      {
        // High HP always uses the last slot, NFreqs - 1, and its partner is the slot before it.
        // Which row is refreshed depends on Ways: Low LP for 2 ways, Mid LP for 3 ways and Mid
        // High LP for 4 ways. The named branches for those rows use slots 0, 2 and 4.
        dataCrossover.Cutoff_Frequency[vFilters - 1] = Math.Round(dataCrossover.LimitFreqScope(vFilters - 1, (decimal)pd.Value), 2);
        SetPropertyValue("High HP Cutoff Frequency", dataCrossover.Cutoff_Frequency[vFilters - 1]);
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Cutoff_Frequency[vFilters - 2] = dataCrossover.Cutoff_Frequency[vFilters - 1];
          if (vWays == 2)
            SetPropertyValue("Low LP Cutoff Frequency", dataCrossover.Cutoff_Frequency[vFilters - 2]);
          else if (vWays == 3)
            SetPropertyValue("Mid LP Cutoff Frequency", dataCrossover.Cutoff_Frequency[vFilters - 2]);
          else if (vWays == 4)
            SetPropertyValue("Mid High LP Cutoff Frequency", dataCrossover.Cutoff_Frequency[vFilters - 2]);
        }
      }
      else if (pd.Name == "High HP Filter Type/Slope")
      {
        dataCrossover.Filter_Type_Slope[vFilters - 1] = (string)pd.Value;
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Filter_Type_Slope[vFilters - 2] = dataCrossover.Filter_Type_Slope[vFilters - 1];
          if (vWays == 2)
            SetPropertyValue("Low LP Filter Type/Slope", dataCrossover.Filter_Type_Slope[vFilters - 2]);
          else if (vWays == 3)
            SetPropertyValue("Mid LP Filter Type/Slope", dataCrossover.Filter_Type_Slope[vFilters - 2]);
          else if (vWays == 4)
            SetPropertyValue("Mid High LP Filter Type/Slope", dataCrossover.Filter_Type_Slope[vFilters - 2]);
        }
      }
      else if (pd.Name == "Mid HP Cutoff Frequency")
      {
        // The 3-way Mid HP shares slot 1 with the 4-way Low Mid HP branch. In both, the partner is
        // Low LP in slot 0.
        dataCrossover.Cutoff_Frequency[1] = Math.Round(dataCrossover.LimitFreqScope(1, (decimal)pd.Value), 2);
        SetPropertyValue("Mid HP Cutoff Frequency", dataCrossover.Cutoff_Frequency[1]);
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Cutoff_Frequency[0] = dataCrossover.Cutoff_Frequency[1];
          SetPropertyValue("Low LP Cutoff Frequency", dataCrossover.Cutoff_Frequency[0]);
        }
      }
      else if (pd.Name == "Mid HP Filter Type/Slope")
      {
        dataCrossover.Filter_Type_Slope[1] = (string)pd.Value;
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Filter_Type_Slope[0] = dataCrossover.Filter_Type_Slope[1];
          SetPropertyValue("Low LP Filter Type/Slope", dataCrossover.Filter_Type_Slope[0]);
        }
      }
      else if (pd.Name == "Mid Output")
        dataCrossover.Output[1] = (string)pd.Value == "Muted";
      else if (pd.Name == "Mid Output Level (dB)")
        dataCrossover.Output_Level_dB[1] = (decimal)pd.Value;
      else if (pd.Name == "Mid Output Polarity")
        dataCrossover.Output_Polarity[1] = (string)pd.Value == "Inverted";
      else if (pd.Name == "Mid LP Cutoff Frequency")
      {
        // Mid LP uses slot 2, and its partner slot 3 is refreshed as "High HP Cutoff Frequency",
        // the 3-way top band.
        dataCrossover.Cutoff_Frequency[2] = Math.Round(dataCrossover.LimitFreqScope(2, (decimal)pd.Value), 2);
        SetPropertyValue("Mid LP Cutoff Frequency", dataCrossover.Cutoff_Frequency[2]);
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Cutoff_Frequency[3] = dataCrossover.Cutoff_Frequency[2];
          SetPropertyValue("High HP Cutoff Frequency", dataCrossover.Cutoff_Frequency[3]);
        }
      }
      else if (pd.Name == "Mid LP Filter Type/Slope")
      {
        dataCrossover.Filter_Type_Slope[2] = (string)pd.Value;
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Filter_Type_Slope[3] = dataCrossover.Filter_Type_Slope[2];
          SetPropertyValue("High HP Filter Type/Slope", dataCrossover.Filter_Type_Slope[3]);
        }
      }
      else if (pd.Name == "Low Mid HP Cutoff Frequency")
      {
        // Stores into slot 1, the same slot as Mid HP, and is limited with LimitFreqScope(1) in
        // the same way.
        dataCrossover.Cutoff_Frequency[1] = Math.Round(dataCrossover.LimitFreqScope(1, (decimal)pd.Value), 2);
        SetPropertyValue("Low Mid HP Cutoff Frequency", dataCrossover.Cutoff_Frequency[1]);
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Cutoff_Frequency[0] = dataCrossover.Cutoff_Frequency[1];
          SetPropertyValue("Low LP Cutoff Frequency", dataCrossover.Cutoff_Frequency[0]);
        }
      }
      else if (pd.Name == "Low Mid HP Filter Type/Slope")
      {
        dataCrossover.Filter_Type_Slope[1] = (string)pd.Value;
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Filter_Type_Slope[0] = dataCrossover.Filter_Type_Slope[1];
          SetPropertyValue("Low LP Filter Type/Slope", dataCrossover.Filter_Type_Slope[0]);
        }
      }
      else if (pd.Name == "Low Mid Output")
        dataCrossover.Output[1] = (string)pd.Value == "Muted";
      else if (pd.Name == "Low Mid Output Level (dB)")
        dataCrossover.Output_Level_dB[1] = (decimal)pd.Value;
      else if (pd.Name == "Low Mid Output Polarity")
        dataCrossover.Output_Polarity[1] = (string)pd.Value == "Inverted";
      else if (pd.Name == "Low Mid LP Cutoff Frequency")
      {
        // Low Mid LP uses slot 2, and its partner slot 3 is shown as "Mid High HP Cutoff
        // Frequency".
        dataCrossover.Cutoff_Frequency[2] = Math.Round(dataCrossover.LimitFreqScope(2, (decimal)pd.Value), 2);
        SetPropertyValue("Low Mid LP Cutoff Frequency", dataCrossover.Cutoff_Frequency[2]);
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Cutoff_Frequency[3] = dataCrossover.Cutoff_Frequency[2];
          SetPropertyValue("Mid High HP Cutoff Frequency", dataCrossover.Cutoff_Frequency[3]);
        }
      }
      else if (pd.Name == "Low Mid LP Filter Type/Slope")
      {
        dataCrossover.Filter_Type_Slope[2] = (string)pd.Value;
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Filter_Type_Slope[3] = dataCrossover.Filter_Type_Slope[2];
          SetPropertyValue("Mid High HP Filter Type/Slope", dataCrossover.Filter_Type_Slope[3]);
        }
      }
      else if (pd.Name == "Mid High HP Cutoff Frequency")
      {
        // Mid High HP uses slot 3 and copies back into slot 2 (Low Mid LP) when synchronizing.
        dataCrossover.Cutoff_Frequency[3] = Math.Round(dataCrossover.LimitFreqScope(3, (decimal)pd.Value), 2);
        SetPropertyValue("Mid High HP Cutoff Frequency", dataCrossover.Cutoff_Frequency[3]);
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Cutoff_Frequency[2] = dataCrossover.Cutoff_Frequency[3];
          SetPropertyValue("Low Mid LP Cutoff Frequency", dataCrossover.Cutoff_Frequency[2]);
        }
      }
      else if (pd.Name == "Mid High HP Filter Type/Slope")
      {
        dataCrossover.Filter_Type_Slope[3] = (string)pd.Value;
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Filter_Type_Slope[2] = dataCrossover.Filter_Type_Slope[3];
          SetPropertyValue("Low Mid LP Filter Type/Slope", dataCrossover.Filter_Type_Slope[2]);
        }
      }
      else if (pd.Name == "Mid High Output")
        dataCrossover.Output[2] = (string)pd.Value == "Muted";
      else if (pd.Name == "Mid High Output Level (dB)")
        dataCrossover.Output_Level_dB[2] = (decimal)pd.Value;
      else if (pd.Name == "Mid High Output Polarity")
        dataCrossover.Output_Polarity[2] = (string)pd.Value == "Inverted";
      else if (pd.Name == "Mid High LP Cutoff Frequency")
      {
        // Mid High LP uses slot 4, and its partner slot 5 is refreshed as "High HP Cutoff
        // Frequency".
        dataCrossover.Cutoff_Frequency[4] = Math.Round(dataCrossover.LimitFreqScope(4, (decimal)pd.Value), 2);
        SetPropertyValue("Mid High LP Cutoff Frequency", dataCrossover.Cutoff_Frequency[4]);
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Cutoff_Frequency[5] = dataCrossover.Cutoff_Frequency[4];
          SetPropertyValue("High HP Cutoff Frequency", dataCrossover.Cutoff_Frequency[5]);
        }
      }
      else if (pd.Name == "Mid High LP Filter Type/Slope")
      {
        dataCrossover.Filter_Type_Slope[4] = (string)pd.Value;
        if (dataCrossover.Synchronize_crossovers)
        {
          dataCrossover.Filter_Type_Slope[5] = dataCrossover.Filter_Type_Slope[4];
          SetPropertyValue("High HP Filter Type/Slope", dataCrossover.Filter_Type_Slope[5]);
        }
      }
      else if (pd.Name.StartsWith("Output ") && pd.Name.EndsWith(" Identifier"))
      {
        // Reads the single character after "Output " and makes it zero-based, so "Output 2
        // Identifier" gives index 1. A name with a non-digit in that place makes int.Parse throw.
        int i = int.Parse(pd.Name.Substring("Output ".Length, 1)) - 1;
        dataCrossover.Output_Identifier[i] = (string)pd.Value;
      }
      else if (pd.Name == "Synchronize crossovers")
      {
        // Turning synchronization on does not align existing pairs. Only cutoff and type edits
        // made afterwards copy values to their partners.
        dataCrossover.Synchronize_crossovers = (string)pd.Value == "YES";
      }


    }

    /// <summary>
    /// Maps each leveler row straight onto its field. The row "Threshold (dBu)" is stored in
    /// Threshold_dB, and bypass is true only for "YES".
    /// </summary>
    public void NotifyPropertyChangedLeveler(ModulePropertyDescriptor pd)
    {
      DataLeveler dataLeveler = (DataLeveler)CoreData;

      if (pd.Name == "Response Time (ms)")
      {
        dataLeveler.Response_Time_ms = (decimal)pd.Value;
      }
      else if (pd.Name == "Threshold (dBu)")
      {
        dataLeveler.Threshold_dB = (decimal)pd.Value;
      }
      else if (pd.Name == "Bypass")
      {
        dataLeveler.Bypass = (string)pd.Value == "YES";
      }
      else if (pd.Name == "Meter Label")
      {
        dataLeveler.Meter_Label = (string)pd.Value;
      }
      else if (pd.Name == "Channel Identifier")
      {
        dataLeveler.Channel_Identifier = (string)pd.Value;
      }
    }

    /// <summary>
    /// Maps each compressor/limiter row straight onto its field, without range checks or derived
    /// updates. "Threshold (dBu)" goes into Threshold_dB.
    /// </summary>
    public void NotifyPropertyChangedComplimiter(ModulePropertyDescriptor pd)
    {
      DataComplimiter dataComplimiter = (DataComplimiter)CoreData;

      if (pd.Name == "Attack Time (ms)")
        dataComplimiter.Attack_Time_ms = (decimal)pd.Value;
      else if (pd.Name == "Release Time (ms)")
        dataComplimiter.Release_Time_ms = (decimal)pd.Value;
      else if (pd.Name == "Compression Ratio")
        dataComplimiter.Compression_Ratio = (decimal)pd.Value;
      else if (pd.Name == "Threshold (dBu)")
        dataComplimiter.Threshold_dB = (decimal)pd.Value;
      else if (pd.Name == "Bypass")
        dataComplimiter.Bypass = (string)pd.Value == "YES";
      else if (pd.Name == "Meter Label")
        dataComplimiter.Meter_Label = (string)pd.Value;
      else if (pd.Name == "Channel Identifier")
        dataComplimiter.Channel_Identifier = (string)pd.Value;
    }

    /// <summary>
    /// Maps each ducker row straight onto its field. "Input" and "Sense Level" store true when
    /// "Muted". The logic-enable, logic-invert, Mix Sense and Bypass flags store true only for
    /// "YES". Level, threshold and timing values are stored without range checks.
    /// </summary>
    public void NotifyPropertyChangedDucker(ModulePropertyDescriptor pd)
    {
      DataDucker dataDucker = (DataDucker)CoreData;

      if (pd.Name == "Input")
        dataDucker.Input = (string)pd.Value == "Muted";
      else if (pd.Name == "Input Level(dB)")
        dataDucker.Input_Level_dB = (decimal)pd.Value;
      else if (pd.Name == "Input Identifier")
        dataDucker.Input_Identifier = (string)pd.Value;
      else if (pd.Name == "Sense Level")
        dataDucker.Sense_Level = (string)pd.Value == "Muted";
      else if (pd.Name == "Sense Level (dB)")
        dataDucker.Sense_Level_dB = (decimal)pd.Value;
      else if (pd.Name == "Sense Identifier")
        dataDucker.Sense_Identifier = (string)pd.Value;
      else if (pd.Name == "Threshold (dBu)")
        dataDucker.Threshold_dB = (decimal)pd.Value;
      else if (pd.Name == "Ducking Level (dB)")
        dataDucker.Ducking_Level_dB = (decimal)pd.Value;
      else if (pd.Name == "Attack Time (ms)")
        dataDucker.Attack_Time_ms = (decimal)pd.Value;
      else if (pd.Name == "Release Time (ms)")
        dataDucker.Release_Time_ms = (decimal)pd.Value;
      else if (pd.Name == "Enable Logic In")
        dataDucker.Enable_Logic_In = (string)pd.Value == "YES";
      else if (pd.Name == "Invert Logic In")
        dataDucker.Invert_Logic_In = (string)pd.Value == "YES";
      else if (pd.Name == "Ctrl In Identifier")
        dataDucker.Ctrl_In_Identifier = (string)pd.Value;
      else if (pd.Name == "Enable Logic Out")
        dataDucker.Enable_Logic_Out = (string)pd.Value == "YES";
      else if (pd.Name == "Invert Logic Out")
        dataDucker.Invert_Logic_Out = (string)pd.Value == "YES";
      else if (pd.Name == "Ctrl Out Identifier")
        dataDucker.Ctrl_Out_Identifier = (string)pd.Value;
      else if (pd.Name == "Mix Sense")
        dataDucker.Mix_Sense = (string)pd.Value == "YES";
      else if (pd.Name == "Bypass")
        dataDucker.Bypass = (string)pd.Value == "YES";
      else if (pd.Name == "Output Identifier")
        dataDucker.Output_Identifier = (string)pd.Value;
    }

    /// <summary>
    /// Maps each noise gate row straight onto its field. "Threshold (dBu)" goes into Threshold_dB,
    /// and bypass is true only for "YES".
    /// </summary>
    public void NotifyPropertyChangedNoiseGate(ModulePropertyDescriptor pd)
    {
      DataNoiseGate dataNoiseGate = (DataNoiseGate)CoreData;

      if (pd.Name == "Attack Time (ms)")
        dataNoiseGate.Attack_Time_ms = (decimal)pd.Value;
      else if (pd.Name == "Release Time (ms)")
        dataNoiseGate.Release_Time_ms = (decimal)pd.Value;
      else if (pd.Name == "Threshold (dBu)")
        dataNoiseGate.Threshold_dB = (decimal)pd.Value;
      else if (pd.Name == "Bypass")
        dataNoiseGate.Bypass = (string)pd.Value == "YES";
      else if (pd.Name == "Meter Label")
        dataNoiseGate.Meter_Label = (string)pd.Value;
      else if (pd.Name == "Channel Identifier")
        dataNoiseGate.Channel_Identifier = (string)pd.Value;
    }


    #endregion
  }
  #endregion // CModule
}
