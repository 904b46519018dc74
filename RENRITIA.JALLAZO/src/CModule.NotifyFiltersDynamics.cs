/*
 * Copies edits made in a property grid back into each audio module's typed data object, and keeps
 * the grid in step with that data. Each NotifyPropertyChanged method casts CoreData to its own
 * data class and matches the descriptor's Name against fixed display names. It then converts Value
 * and stores it in the matching field or array slot. Text choices become booleans by exact
 * comparison with "YES", "Muted", "Inverted", "ON" or "Wide". Multi-band, multi-channel and
 * routing modules first need a selector row to set a stored index, because later edits are written
 * at that index. Names that match no branch are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors;
using DevExpress.Utils.Drawing;
using DevExpress.Utils;
using Node;

namespace RENRITIA.JALLAZO
{
	public partial class CModule : ICustomTypeDescriptor, IReadWriteDSP
    {
        /// <summary>
        /// Handles the multi-band feedback module. The "Band" selector stores the zero-based band
        /// index and loads that band's stored values into the shared per-band rows. Every other
        /// per-band edit then writes into the arrays at BandIndex. The cast throws
        /// InvalidCastException if CoreData holds a different data class.
        /// </summary>
        public void NotifyPropertyChangedFeedback(ModulePropertyDescriptor pd)
        {
            var h = (DataFeedback)CoreData;
            if (pd.Name == "Band")
            {
                // The selector text is parsed after its "Band " prefix, so "Band 3" gives
                // Substring "3", then 3 - 1 = 2. int.Parse throws FormatException if the suffix is
                // not a number.
                int i = (int.Parse(((string)pd.Value).Substring("Band ".Length))) - 1;
                // BandIndex must be set before the rows are reloaded. The frequency, bandwidth,
                // gain, fix and bypass branches below index their arrays with it.
                h.BandIndex = i;

                // The stored booleans are turned back into the grid's "YES"/"NO" text, the same
                // text that the edit branches compare against.
                SetPropertyValue("Center Frequence (Hz)", h.Center_Frequence_HZ[i]);
                SetPropertyValue("Bandwidth (octaves)", h.Bandwidth_octaves[i]);
                SetPropertyValue("Filter Gain (dB)", h.Filter_Gain_dB[i]);
                SetPropertyValue("Fix Band", h.Fix_Band[i] ? "YES" : "NO");
                SetPropertyValue("Bypass Band", h.Bypass_Band[i] ? "YES" : "NO");

                // The frequency, gain and bandwidth rows are enabled when either Fix All or the
                // newly selected band's Fix Band flag is true. The same rule is evaluated again
                // after each fix edit, so the rows always follow the current band.
                bool b = h.Fix_All || h.Fix_Band[h.BandIndex];
                EnableProperty("Center Frequence (Hz)", b);
                EnableProperty("Filter Gain (dB)", b);
                EnableProperty("Bandwidth (octaves)", b);
                // Refreshes the grid so it repaints the per-band values that were just loaded for
                // the new band.
                propertyGrid.Refresh();
            }
            else if(pd.Name == "Center Frequence (Hz)")
                h.Center_Frequence_HZ[h.BandIndex] = (decimal)pd.Value;

            else if (pd.Name == "Bandwidth (octaves)")
                h.Bandwidth_octaves[h.BandIndex] = (decimal)pd.Value;

            else if (pd.Name == "Filter Gain (dB)")
                h.Filter_Gain_dB[h.BandIndex] = (decimal)pd.Value;

            else if (pd.Name == "Fix Band")
            {
                // Any text other than exactly "YES" clears the flag for the current band.
                bool b = (string)pd.Value == "YES";
                h.Fix_Band[h.BandIndex] = b;
                // SendFreqGainBwWhenFixBandChanged is called only when the flag is switched on.
                // Switching it off sends nothing and only updates the enabled state of the rows
                // below.
                if (b)
                    h.SendFreqGainBwWhenFixBandChanged();
                // Applies the same enable rule as the band selector, using the flag value that was
                // just stored.
                bool c = h.Fix_All || h.Fix_Band[h.BandIndex];
                EnableProperty("Center Frequence (Hz)", c);
                EnableProperty("Filter Gain (dB)", c);
                EnableProperty("Bandwidth (octaves)", c);
            }

            else if (pd.Name == "Fix All")
            {
                // Fix All is stored first, so the enable rule below sees the new value. The
                // per-band Fix_Band flags are left unchanged.
                h.Fix_All = (string)pd.Value == "YES";
                bool c = h.Fix_All || h.Fix_Band[h.BandIndex];
                EnableProperty("Center Frequence (Hz)", c);
                EnableProperty("Filter Gain (dB)", c);
                EnableProperty("Bandwidth (octaves)", c);
            }

            else if (pd.Name == "Bypass Band")
                h.Bypass_Band[h.BandIndex] = (string)pd.Value == "YES";

            else if (pd.Name == "Bypass All")
                h.Bypass_All = (string)pd.Value == "YES";

            else if (pd.Name == "Channel Identifier")
                h.Channel_Identifier = (string)pd.Value;

            else if (pd.Name == "Max Depth (dB)")
                h.Max_Depth_dB = (decimal)pd.Value;

            else if (pd.Name == "Width")
                h.Width = (string)pd.Value == "Wide";

        }

        /// <summary>
        /// Handles the high/low pass module. It has single fields and no band index, so each edit
        /// is stored directly.
        /// </summary>
        public void NotifyPropertyChangedHighLowPass(ModulePropertyDescriptor pd)
        {
            var h = (DataHighLowPass)CoreData;
            if (pd.Name == "Cutoff Frequency")
                h.Cutoff_Frequency = (decimal)pd.Value;

            else if (pd.Name == "Filter Type/Slope")
                h.Filter_Type_Slope = (string)pd.Value;

            else if (pd.Name == "Bypass")
                h.Bypass = (string)pd.Value == "YES";

            else if(pd.Name == "Channel Identifier")
                h.Channel_Identifier = (string)pd.Value;
        }

        /// <summary>
        /// Handles the shelf module. The grid row "Filter Gain (dB)" is stored in the field Gain.
        /// </summary>
        public void NotifyPropertyChangedShelf(ModulePropertyDescriptor pd)
        {
            var h = (DataShelf)CoreData;
            if (pd.Name == "Cutoff Frequency")
                h.Cutoff_Frequency = (decimal)pd.Value;

            else if (pd.Name == "Filter Gain (dB)")
                h.Gain = (decimal)pd.Value;

            else if (pd.Name == "Bypass")
                h.Bypass = (string)pd.Value == "YES";

            else if (pd.Name == "Channel Identifier")
                h.Channel_Identifier = (string)pd.Value;
        }

        /// <summary>
        /// Handles the all-pass module with the same band-selector mechanism as the feedback
        /// handler. It has no gain or fix flags and never enables or disables rows.
        /// </summary>
        public void NotifyPropertyChangedAllPass(ModulePropertyDescriptor pd)
        {
            var h = (DataAllPass)CoreData;
            if (pd.Name == "Band")
            {
                // Works like the feedback parse: "Band 1" gives index 0. All later center,
                // bandwidth and bypass edits write at this index until another band is selected.
                int i = (int.Parse(((string)pd.Value).Substring("Band ".Length))) - 1;
                h.BandIndex = i;

                SetPropertyValue("Center Frequence (Hz)", h.Center_Frequence_HZ[i]);
                SetPropertyValue("Bandwidth (octaves)", h.Bandwidth_octaves[i]);
                SetPropertyValue("Bypass Band", h.Bypass_Band[i] ? "YES" : "NO");
                // The grid is repainted only after a band change. Single-value edits below rely on
                // the grid already showing the typed value.
                propertyGrid.Refresh();
            }
            else if(pd.Name == "Center Frequence (Hz)")
            {
                h.Center_Frequence_HZ[h.BandIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Bandwidth (octaves)")
            {
                h.Bandwidth_octaves[h.BandIndex] = (decimal)pd.Value;
            }
            else if (pd.Name == "Bypass Band")
            {
                h.Bypass_Band[h.BandIndex] = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Bypass All")
            {
                h.Bypass_All = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Channel Identifier")
            {
                h.Channel_Identifier = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handles the crossover module. Outputs are indexed from 0 for Low to ways - 1 for High.
        /// Cutoff and slope arrays are indexed by filter edge. Row names depend on Ways, so the
        /// same array slot is reached from differently named rows for 2, 3 and 4 ways. When
        /// Synchronize crossovers is on, editing one edge copies its value to its paired edge and
        /// rewrites that partner's row.
        /// </summary>
        public void NotifyPropertyChangedCrossover(ModulePropertyDescriptor pd)
        {
            var h = (DataCrossover)CoreData;
            // Ways and NFreqs are read once and used to find the High output (ways - 1), the last
            // edge (nfreqs - 1) and its partner (nfreqs - 2).
            int ways = h.Ways;
            int nfreqs = h.NFreqs;

            // The Input flag is true when the grid shows "Muted". Output mute and polarity flags
            // work the same way with "Muted" and "Inverted".
            if (pd.Name == "Input")
                h.Input = (string)pd.Value == "Muted";

            else if (pd.Name == "Input Level(dB)")
                h.Input_Level_dB = (decimal)pd.Value;

            else if (pd.Name == "Input Identifier")
                h.Input_Identifier = (string)pd.Value;

            else if (pd.Name == "Low Output")
                h.Output[0] = (string)pd.Value == "Muted";

            else if (pd.Name == "Low Output Level (dB)")
                h.Output_Level_dB[0] = (decimal)pd.Value;

            else if (pd.Name == "Low Output Polarity")
                h.Output_Polarity[0] = (string)pd.Value == "Inverted";

            else if (pd.Name == "Low LP Cutoff Frequency")
            {
                // The typed cutoff is passed through LimitFreqScope for edge 0 and rounded to two
                // decimals, so 1234.567 becomes 1234.57. The stored result is then written back to
                // the row, so the grid shows the limited value and not the typed one.
                h.Cutoff_Frequency[0] = Math.Round(h.LimitFreqScope(0, (decimal)pd.Value), 2);
                SetPropertyValue("Low LP Cutoff Frequency", h.Cutoff_Frequency[0]);
                if(h.Synchronize_crossovers)
                {
                    // Edge 0 is paired with edge 1, the high pass of the second way. That row is
                    // named "High HP" with 2 ways, "Mid HP" with 3 and "Low Mid HP" with 4. Any
                    // other Ways value updates the data without updating a row.
                    h.Cutoff_Frequency[1] = h.Cutoff_Frequency[0];
                    if (ways == 2)
                        SetPropertyValue("High HP Cutoff Frequency", h.Cutoff_Frequency[1]);
                    else if (ways == 3)
                        SetPropertyValue("Mid HP Cutoff Frequency", h.Cutoff_Frequency[1]);
                    else if (ways == 4)
                        SetPropertyValue("Low Mid HP Cutoff Frequency", h.Cutoff_Frequency[1]);
                }
            }
            else if (pd.Name == "Low LP Filter Type/Slope")
            {
                // Slope text is stored as given, with no limiting. Synchronizing copies it to edge
                // 1 and uses the same row-name choice by Ways as the cutoff branch.
                h.Filter_Type_Slope[0] = (string)pd.Value;
                if (h.Synchronize_crossovers)
                {
                    h.Filter_Type_Slope[1] = h.Filter_Type_Slope[0];
                    if (ways == 2)
                        SetPropertyValue("High HP Filter Type/Slope", h.Filter_Type_Slope[1]);
                    else if (ways == 3)
                        SetPropertyValue("Mid HP Filter Type/Slope", h.Filter_Type_Slope[1]);
                    else if (ways == 4)
                        SetPropertyValue("Low Mid HP Filter Type/Slope", h.Filter_Type_Slope[1]);
                }
            }
            else if (pd.Name == "High Output")
                h.Output[ways - 1] = (string)pd.Value == "Muted";

            else if (pd.Name == "High Output Level (dB)")
                h.Output_Level_dB[ways - 1] = (decimal)pd.Value;

            else if (pd.Name == "High Output Polarity")
                h.Output_Polarity[ways - 1] = (string)pd.Value == "Inverted";

            else if (pd.Name == "High HP Cutoff Frequency")
            {
                // The High HP row always maps to the last edge, nfreqs - 1, whatever the way
                // count, and it is limited and rounded like the Low LP cutoff. With sync on, the
                // value is copied to edge nfreqs - 2. It is shown on the low pass row of the way
                // just below High, named by Ways.
                h.Cutoff_Frequency[nfreqs - 1] = Math.Round(h.LimitFreqScope(nfreqs - 1, (decimal)pd.Value), 2);
                SetPropertyValue("High HP Cutoff Frequency", h.Cutoff_Frequency[nfreqs - 1]);
                if (h.Synchronize_crossovers)
                {
                    h.Cutoff_Frequency[nfreqs - 2] = h.Cutoff_Frequency[nfreqs - 1];
                    if (ways == 2)
                        SetPropertyValue("Low LP Cutoff Frequency", h.Cutoff_Frequency[nfreqs - 2]);
                    else if (ways == 3)
                        SetPropertyValue("Mid LP Cutoff Frequency", h.Cutoff_Frequency[nfreqs - 2]);
                    else if (ways == 4)
                        SetPropertyValue("Mid High LP Cutoff Frequency", h.Cutoff_Frequency[nfreqs - 2]);
                }

            }
            else if (pd.Name == "High HP Filter Type/Slope")
            {
                // Slope counterpart of the High HP cutoff branch. It uses the same edge indexes
                // and partner row names, but applies no limiting.
                h.Filter_Type_Slope[nfreqs - 1] = (string)pd.Value;
                if (h.Synchronize_crossovers)
                {
                    h.Filter_Type_Slope[nfreqs - 2] = h.Filter_Type_Slope[nfreqs - 1];
                    if (ways == 2)
                        SetPropertyValue("Low LP Filter Type/Slope", h.Filter_Type_Slope[nfreqs - 2]);
                    else if (ways == 3)
                        SetPropertyValue("Mid LP Filter Type/Slope", h.Filter_Type_Slope[nfreqs - 2]);
                    else if (ways == 4)
                        SetPropertyValue("Mid High LP Filter Type/Slope", h.Filter_Type_Slope[nfreqs - 2]);
                }
            }

            else if (pd.Name == "Mid HP Cutoff Frequency")
            {
                // The 3-way Mid HP row is edge 1, and its partner is edge 0, shown on the Low LP
                // row. A 2-way layout has no row with this name.
                h.Cutoff_Frequency[1] = Math.Round(h.LimitFreqScope(1, (decimal)pd.Value), 2);
                SetPropertyValue("Mid HP Cutoff Frequency", h.Cutoff_Frequency[1]);
                if(h.Synchronize_crossovers)
                {
                    h.Cutoff_Frequency[0] = h.Cutoff_Frequency[1];
                    SetPropertyValue("Low LP Cutoff Frequency", h.Cutoff_Frequency[0]);
                }
            }
            else if (pd.Name == "Mid HP Filter Type/Slope")
            {
                // Slope counterpart of the Mid HP cutoff. With sync on, it overwrites the Low LP
                // slope, edge 0.
                h.Filter_Type_Slope[1] = (string)pd.Value;
                if (h.Synchronize_crossovers)
                {
                    h.Filter_Type_Slope[0] = h.Filter_Type_Slope[1];
                    SetPropertyValue("Low LP Filter Type/Slope", h.Filter_Type_Slope[0]);
                }
            }
            else if (pd.Name == "Mid Output")
                h.Output[1] = (string)pd.Value == "Muted";

            else if (pd.Name == "Mid Output Level (dB)")
                h.Output_Level_dB[1] = (decimal)pd.Value;

            else if (pd.Name == "Mid Output Polarity")
                h.Output_Polarity[1] = (string)pd.Value == "Inverted";

            else if (pd.Name == "Mid LP Cutoff Frequency")
            {
                // Mid LP is edge 2, and its partner edge 3 appears as the High HP row.
                h.Cutoff_Frequency[2] = Math.Round(h.LimitFreqScope(2, (decimal)pd.Value), 2);
                SetPropertyValue("Mid LP Cutoff Frequency", h.Cutoff_Frequency[2]);
                if (h.Synchronize_crossovers)
                {
                    h.Cutoff_Frequency[3] = h.Cutoff_Frequency[2];
                    SetPropertyValue("High HP Cutoff Frequency", h.Cutoff_Frequency[3]);
                }

            }
            else if (pd.Name == "Mid LP Filter Type/Slope")
            {
                // With sync on, this overwrites slope edge 3 and rewrites the High HP slope row.
                h.Filter_Type_Slope[2] = (string)pd.Value;
                if (h.Synchronize_crossovers)
                {
                    h.Filter_Type_Slope[3] = h.Filter_Type_Slope[2];
                    SetPropertyValue("High HP Filter Type/Slope", h.Filter_Type_Slope[3]);
                }
            }

            else if (pd.Name == "Low Mid HP Cutoff Frequency")
            {
                // The 4-way Low Mid HP row uses the same edge 1 as the 3-way Mid HP row, with edge
                // 0 as its partner.
                h.Cutoff_Frequency[1] = Math.Round(h.LimitFreqScope(1, (decimal)pd.Value), 2);
                SetPropertyValue("Low Mid HP Cutoff Frequency", h.Cutoff_Frequency[1]);
                if (h.Synchronize_crossovers)
                {
                    h.Cutoff_Frequency[0] = h.Cutoff_Frequency[1];
                    SetPropertyValue("Low LP Cutoff Frequency", h.Cutoff_Frequency[0]);
                }
            }
            else if (pd.Name == "Low Mid HP Filter Type/Slope")
            {
                // Same array slots as Mid HP Filter Type/Slope. Only the row name differs for the
                // 4-way layout.
                h.Filter_Type_Slope[1] = (string)pd.Value;
                if (h.Synchronize_crossovers)
                {
                    h.Filter_Type_Slope[0] = h.Filter_Type_Slope[1];
                    SetPropertyValue("Low LP Filter Type/Slope", h.Filter_Type_Slope[0]);
                }
            }

            else if (pd.Name == "Low Mid Output")
                h.Output[1] = (string)pd.Value == "Muted";

            else if (pd.Name == "Low Mid Output Level (dB)")
                h.Output_Level_dB[1] = (decimal)pd.Value;

            else if (pd.Name == "Low Mid Output Polarity")
                h.Output_Polarity[1] = (string)pd.Value == "Inverted";

            else if (pd.Name == "Low Mid LP Cutoff Frequency")
            {
                // Low Mid LP is edge 2, paired with edge 3, which the 4-way layout shows as Mid
                // High HP.
                h.Cutoff_Frequency[2] = Math.Round(h.LimitFreqScope(2, (decimal)pd.Value), 2);
                SetPropertyValue("Low Mid LP Cutoff Frequency", h.Cutoff_Frequency[2]);
                if (h.Synchronize_crossovers)
                {
                    h.Cutoff_Frequency[3] = h.Cutoff_Frequency[2];
                    SetPropertyValue("Mid High HP Cutoff Frequency", h.Cutoff_Frequency[3]);
                }

            }
            else if (pd.Name == "Low Mid LP Filter Type/Slope")
            {
                // Slope for edge 2. With sync on, it is copied to edge 3 and shown on the Mid High
                // HP row.
                h.Filter_Type_Slope[2] = (string)pd.Value;
                if (h.Synchronize_crossovers)
                {
                    h.Filter_Type_Slope[3] = h.Filter_Type_Slope[2];
                    SetPropertyValue("Mid High HP Filter Type/Slope", h.Filter_Type_Slope[3]);
                }
            }
            else if (pd.Name == "Mid High HP Cutoff Frequency")
            {
                // Mid High HP is edge 3, and its partner is edge 2, shown as Low Mid LP. This is
                // the reverse of the Low Mid LP branch.
                h.Cutoff_Frequency[3] = Math.Round(h.LimitFreqScope(3, (decimal)pd.Value), 2);
                SetPropertyValue("Mid High HP Cutoff Frequency", h.Cutoff_Frequency[3]);
                if (h.Synchronize_crossovers)
                {
                    h.Cutoff_Frequency[2] = h.Cutoff_Frequency[3];
                    SetPropertyValue("Low Mid LP Cutoff Frequency", h.Cutoff_Frequency[2]);
                }

            }
            else if (pd.Name == "Mid High HP Filter Type/Slope")
            {
                // With sync on, the edited slope for edge 3 overwrites edge 2.
                h.Filter_Type_Slope[3] = (string)pd.Value;
                if (h.Synchronize_crossovers)
                {
                    h.Filter_Type_Slope[2] = h.Filter_Type_Slope[3];
                    SetPropertyValue("Low Mid LP Filter Type/Slope", h.Filter_Type_Slope[2]);
                }
            }
            else if (pd.Name == "Mid High Output")
                h.Output[2] = (string)pd.Value == "Muted";

            else if (pd.Name == "Mid High Output Level (dB)")
                h.Output_Level_dB[2] = (decimal)pd.Value;

            else if (pd.Name == "Mid High Output Polarity")
                h.Output_Polarity[2] = (string)pd.Value == "Inverted";

            else if (pd.Name == "Mid High LP Cutoff Frequency")
            {
                // Mid High LP is edge 4, and its partner edge 5 is shown as the High HP row of the
                // 4-way layout.
                h.Cutoff_Frequency[4] = Math.Round(h.LimitFreqScope(4, (decimal)pd.Value), 2);
                SetPropertyValue("Mid High LP Cutoff Frequency", h.Cutoff_Frequency[4]);
                if (h.Synchronize_crossovers)
                {
                    h.Cutoff_Frequency[5] = h.Cutoff_Frequency[4];
                    SetPropertyValue("High HP Cutoff Frequency", h.Cutoff_Frequency[5]);
                }

            }
            else if (pd.Name == "Mid High LP Filter Type/Slope")
            {
                // With sync on, the edited slope for edge 4 is copied to edge 5, the High HP
                // slope.
                h.Filter_Type_Slope[4] = (string)pd.Value;
                if (h.Synchronize_crossovers)
                {
                    h.Filter_Type_Slope[5] = h.Filter_Type_Slope[4];
                    SetPropertyValue("High HP Filter Type/Slope", h.Filter_Type_Slope[5]);
                }
            }
            else if (pd.Name.StartsWith("Output ") && pd.Name.EndsWith(" Identifier"))
            {
                // Only the single character after "Output " is parsed, so "Output 2 Identifier"
                // gives "2", then index 1. Any higher output number that has two digits would be
                // read from its first digit only.
                int j = int.Parse(pd.Name.Substring("Output ".Length, 1)) - 1;
                h.Output_Identifier[j] = (string)pd.Value;
            }
            else if(pd.Name == "Synchronize crossovers")
            {
                // Changing this flag only affects later cutoff and slope edits. Edge pairs that
                // already differ are not aligned when sync is turned on.
                h.Synchronize_crossovers = (string)pd.Value == "YES";
            }
        }

        /// <summary>
        /// Handles the leveler module with single fields. The grid row "Threshold (dBu)" is stored
        /// in the field Threshold_dB.
        /// </summary>
        public void NotifyPropertyChangedLeveler(ModulePropertyDescriptor pd)
        {
            var h = (DataLeveler)CoreData;
            if (pd.Name == "Response Time (ms)")
            {
                h.Response_Time_ms = (decimal)pd.Value;
            }
            else if(pd.Name == "Threshold (dBu)")
            {
                h.Threshold_dB = (decimal)pd.Value;
            }
            else if (pd.Name == "Bypass")
            {
                h.Bypass = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Meter Label")
            {
                h.Meter_Label = (string)pd.Value;
            }
            else if (pd.Name == "Channel Identifier")
            {
                h.Channel_Identifier = (string)pd.Value;
            }
            else if (pd.Name == "Output Identifier")
                h.Output_Identifier = (string)pd.Value;
        }

        /// <summary>
        /// Handles the compressor/limiter module with single fields. Each branch is a direct typed
        /// store with no cross-field checks.
        /// </summary>
        public void NotifyPropertyChangedComplimiter(ModulePropertyDescriptor pd)
        {
            var h = (DataComplimiter)CoreData;
            if (pd.Name == "Attack Time (ms)")
            {
                h.Attack_Time_ms = (decimal)pd.Value;
            }
            else if (pd.Name == "Release Time (ms)")
            {
                h.Release_Time_ms = (decimal)pd.Value;
            }
            else if(pd.Name == "Compression Ratio")
            {
                h.Compression_Ratio = (decimal)pd.Value;
            }
            else if (pd.Name == "Threshold (dBu)")
            {
                h.Threshold_dB = (decimal)pd.Value;
            }

            else if (pd.Name == "Bypass")
            {
                h.Bypass = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Meter Label")
            {
                h.Meter_Label = (string)pd.Value;
            }
            else if (pd.Name == "Channel Identifier")
                h.Channel_Identifier = (string)pd.Value;

            else if (pd.Name == "Output Identifier")
                h.Output_Identifier = (string)pd.Value;
        }

        /// <summary>
        /// Handles the ducker module. Names are compared exactly, so "Sense Level" (a mute flag)
        /// and "Sense Level (dB)" (a number) cannot be confused, whatever their order.
        /// </summary>
        public void NotifyPropertyChangedDucker(ModulePropertyDescriptor pd)
        {
            var h = (DataDucker)CoreData;

            if (pd.Name == "Input")
                h.Input = (string)pd.Value == "Muted";
            else if (pd.Name == "Input Level(dB)")
                h.Input_Level_dB = (decimal)pd.Value;
            else if (pd.Name == "Input Identifier")
                h.Input_Identifier = (string)pd.Value;
            else if (pd.Name == "Sense Level")
                h.Sense_Level = (string)pd.Value == "Muted";
            else if (pd.Name == "Sense Level (dB)")
                h.Sense_Level_dB = (decimal)pd.Value;
            else if (pd.Name == "Sense Identifier")
                h.Sense_Identifier = (string)pd.Value;
            else if (pd.Name == "Threshold (dBu)")
                h.Threshold_dB = (decimal)pd.Value;
            else if (pd.Name == "Ducking Level (dB)")
                h.Ducking_Level_dB = (decimal)pd.Value;
            else if (pd.Name == "Attack Time (ms)")
                h.Attack_Time_ms = (decimal)pd.Value;
            else if (pd.Name == "Release Time (ms)")
                h.Release_Time_ms = (decimal)pd.Value;
            else if (pd.Name == "Enable Logic In")
                h.Enable_Logic_In = (string)pd.Value == "YES";
            else if (pd.Name == "Invert Logic In")
                h.Invert_Logic_In = (string)pd.Value == "YES";
            else if (pd.Name == "Ctrl In Identifier")
                h.Ctrl_In_Identifier = (string)pd.Value;
            else if (pd.Name == "Enable Logic Out")
                h.Enable_Logic_Out = (string)pd.Value == "YES";
            else if (pd.Name == "Invert Logic Out")
                h.Invert_Logic_Out = (string)pd.Value == "YES";
            else if (pd.Name == "Ctrl Out Identifier")
                h.Ctrl_Out_Identifier = (string)pd.Value;
            else if (pd.Name == "Mix Sense")
                h.Mix_Sense = (string)pd.Value == "YES";
            else if (pd.Name == "Bypass")
                h.Bypass = (string)pd.Value == "YES";
            else if (pd.Name == "Output Identifier")
                h.Output_Identifier = (string)pd.Value;
        }

        /// <summary>
        /// Handles the noise gate module. It follows the same direct-store pattern as the leveler,
        /// plus attack and release times.
        /// </summary>
        public void NotifyPropertyChangedNoiseGate(ModulePropertyDescriptor pd)
        {
            var h = (DataNoiseGate)CoreData;
            if (pd.Name == "Attack Time (ms)")
            {
                h.Attack_Time_ms = (decimal)pd.Value;
            }
            else if (pd.Name == "Release Time (ms)")
            {
                h.Release_Time_ms = (decimal)pd.Value;
            }
            else if (pd.Name == "Threshold (dBu)")
            {
                h.Threshold_dB = (decimal)pd.Value;
            }
            else if (pd.Name == "Bypass")
            {
                h.Bypass = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Meter Label")
            {
                h.Meter_Label = (string)pd.Value;
            }
            else if (pd.Name == "Channel Identifier")
                h.Channel_Identifier = (string)pd.Value;

            else if (pd.Name == "Output Identifier")
                h.Output_Identifier = (string)pd.Value;
        }

        /// <summary>
        /// Handles the ambient noise compensation module. It has separate mute, level, label and
        /// identifier fields for the program and ambient inputs, plus gain settings.
        /// </summary>
        public void NotifyPropertyChangedAnc(ModulePropertyDescriptor pd)
        {
            var h = (DataAnc)CoreData;

            // The program and ambient mutes are true when the text is exactly "Muted". Bypass
            // below uses "YES" instead.
            if (pd.Name == "Program Mute")
            {
                h.Program_Mute = (string)pd.Value == "Muted";
            }
            else if (pd.Name == "Program Level")
            {
                h.Program_Level = (decimal)pd.Value;
            }
            else if (pd.Name == "Program Label")
            {
                h.Program_Label = (string)pd.Value;
            }
            else if (pd.Name == "Program Identifier")
            {
                h.Program_Identifier = (string)pd.Value;
            }
            else if (pd.Name == "Ambient Mute")
            {
                h.Ambient_Mute = (string)pd.Value == "Muted";
            }
            else if (pd.Name == "Ambient Level")
            {
                h.Ambient_Level = (decimal)pd.Value;
            }
            else if (pd.Name == "Ambient Threshold")
            {
                h.Ambient_Threshold = (decimal)pd.Value;
            }
            else if (pd.Name == "Ambient Response Time")
            {
                h.Ambient_Response_Time = (decimal)pd.Value;
            }
            else if (pd.Name == "Ambient Label")
            {
                h.Ambient_Label = (string)pd.Value;
            }
            else if (pd.Name == "Ambient Identifier")
            {
                h.Ambient_Identifier = (string)pd.Value;
            }
            else if (pd.Name == "Minimum Gain")
            {
                h.Minimum_Gain = (decimal)pd.Value;
            }
            else if (pd.Name == "Maximum Gain")
            {
                h.Maximum_Gain = (decimal)pd.Value;
            }
            else if (pd.Name == "Gain Ratio")
            {
                h.Gain_Ratio = (decimal)pd.Value;
            }
            else if (pd.Name == "Time")
            {
                h.Time = (decimal)pd.Value;
            }
            else if (pd.Name == "Gain Label")
            {
                h.Gain_Label = (string)pd.Value;
            }
            else if (pd.Name == "Bypass")
            {
                h.Bypass = (string)pd.Value == "YES";
            }
            else if(pd.Name == "Output Identifier")
                h.Output_Identifier = (string)pd.Value;
        }

        /// <summary>
        /// Handles the automatic gain control module. Besides direct stores, it keeps
        /// Minimum_Threshold at or below Target_Level from both sides. It uses
        /// SetPropertyValueImmediately to show any clamped value right away.
        /// </summary>
        public void NotifyPropertyChangedAgc(ModulePropertyDescriptor pd)
        {
            var h = (DataAgc)CoreData;

            if (pd.Name == "Target Level(dBu)")
            {
                // If the target is lowered below the current threshold, the threshold follows it.
                // For example, a target of -20 with a threshold of -10 moves the threshold to -20.
                // Raising the target leaves the threshold unchanged.
                h.Target_Level = (decimal)pd.Value;
                if(h.Minimum_Threshold > h.Target_Level)
                {
                    h.Minimum_Threshold = h.Target_Level;
                    SetPropertyValueImmediately("Minimum Threshold(dBu)", h.Minimum_Threshold);
                }
            }
            else if (pd.Name == "Minimum Threshold(dBu)")
            {
                decimal value = (decimal)pd.Value;
                // A threshold typed above the target is replaced by the target, and the row is
                // rewritten. For example, -5 against a target of -20 stores -20. Equal values are
                // accepted as typed.
                if (value > h.Target_Level)
                {
                    h.Minimum_Threshold = h.Target_Level;
                    SetPropertyValueImmediately("Minimum Threshold(dBu)", h.Minimum_Threshold);
                }
                else
                    h.Minimum_Threshold = (decimal)pd.Value;
            }
            else if (pd.Name == "Hold Time(s)")
            {
                // Decimal.ToInt32 truncates toward zero, so 2.7 s is stored as 2. It throws
                // OverflowException if the value is outside the Int32 range.
                h.Hold_Time = Decimal.ToInt32((decimal)pd.Value);
            }
            else if (pd.Name == "Maximum Attenuation(dB)")
            {
                h.Maximum_Attenuation = (decimal)pd.Value;
            }
            else if (pd.Name == "Maximum Gain(dB)")
            {
                h.Maximum_Gain = (decimal)pd.Value;
            }
            else if (pd.Name == "Maximum Gain Adjustment Rate(dB/s)")
            {
                h.Maximum_Gain_Adjustment_Rate = (decimal)pd.Value;
            }
            else if (pd.Name == "Limiter")
            {
                // Limiter and Speech use "ON"/"OFF" text, while Bypass uses "YES".
                h.Limiter = (string)pd.Value == "ON";
            }
            else if (pd.Name == "Bypass")
            {
                h.Bypass = (string)pd.Value == "YES";
            }
            else if (pd.Name == "Speech")
            {
                h.Speech = (string)pd.Value == "ON";
            }
            else if (pd.Name == "Minimum SNR(dB)")
            {
                h.Minimum_SNR = (decimal)pd.Value;
            }
            else if (pd.Name == "Input Identifier")
            {
                h.Input_Identifier = (string)pd.Value;
            }
            else if (pd.Name == "Side Chain Identifier")
            {
                h.SideChain_Identifier = (string)pd.Value;
            }
            else if (pd.Name == "Output Identifier")
            {
                h.Output_Identifier = (string)pd.Value;
            }
        }

        /// <summary>
        /// Handles the router module. "Index By" rebuilds the whole grid. The "Inputs" and
        /// "Outputs" selectors choose which input or output the toggle rows refer to. Toggle rows
        /// route inputs to outputs, and switching one on clears competing routes to the same
        /// output. Identifier branches are tested before the matching toggle branches, because
        /// names such as "Input 3 Identifier" also start with "Input ".
        /// </summary>
        public void NotifyPropertyChangedRouter(ModulePropertyDescriptor pd)
        {
            var h = (DataRouter)CoreData;
            if(pd.Name == "Index By")
            {
				// The rebuild runs in a fixed order. Updates are suspended, the grid is detached,
				// and rows and descriptors are cleared. Then Appearance and the router properties
				// are added again, the grid is reattached and its editors are set, and updating
				// resumes.
				h.IndexBy = (string)pd.Value;
                propertyGrid.BeginUpdate();
                // The grid is unbound before its rows and the descriptor list are cleared, so it
                // never reads properties from a half-rebuilt set.
                propertyGrid.SelectedObject = null;
                propertyGrid.Rows.Clear();
                ClearProperties();

                AddProperty("Appearance", Node.Appearance, "Module Attributes", "");
                CreatePropertiesRouter();
                propertyGrid.SelectedObject = this;
				// Editors are assigned only after SelectedObject is set again, once the new rows
				// exist.
				SetAllPropsEditor(propertyGrid);
				                
                propertyGrid.EndUpdate();
			}
			else if (pd.Name == "Inputs")
			{
				// "Input 2" gives 2 - 1 = 1. The exact name "Inputs" is matched here, so it never
				// reaches the "Input " prefix branches, which need a space after "Input".
				h.InputsIndex = (int.Parse(((string)pd.Value).Substring("Input ".Length))) - 1;
				// Reloads one row per output with the route state of the selected input, as
				// "ON"/"OFF".
				for (int i = 0; i < h.OutputCount_Mix; i++)
					SetPropertyValue("Output " + (i + 1).ToString(), h.GetLevel_State(h.InputsIndex, i) ? "ON" : "OFF");

				propertyGrid.Refresh();
			}
			else if (pd.Name == "Outputs")
			{
				// Mirror of the Inputs selector: it reloads one row per input with that input's
				// state for the selected output.
				h.OutputsIndex = (int.Parse(((string)pd.Value).Substring("Output ".Length))) - 1;
				for (int i = 0; i < h.InputCount_Mix; i++)
					SetPropertyValue("Input " + (i + 1).ToString(), h.GetLevel_State(i, h.OutputsIndex) ? "ON" : "OFF");

				propertyGrid.Refresh();
			}
			else if (pd.Name.StartsWith("Input ") && pd.Name.EndsWith("Identifier"))
			{
				// Splitting on spaces turns "Input 3 Identifier" into ["Input", "3",
				// "Identifier"], so res[1] is "3" and the index is 2.
				string[] res = pd.Name.Split(' ');
				int i = (int.Parse(res[1])) - 1;
				h.InputIdentifier[i] = (string)pd.Value;
			}
			else if (pd.Name.StartsWith("Input "))
			{
				// Here an "Input N" row toggles the route from input N to the output chosen in the
				// Outputs selector, held in OutputsIndex.
				string[] res = pd.Name.Split(' ');
				int i = (int.Parse(res[1])) - 1;
				bool b = (string)pd.Value == "ON";
				int k = h.OutputsIndex;
				// The route is written straight into the On matrix, while the clearing loop below
				// reads and writes through GetLevel_State and SetLevel_State.
				h.On[i, k] = b;
                if (b)
                {
					// Switching an input on turns off every other input that reads as routed to
					// the same output, and sets its row to "OFF". Switching off changes no other
					// input.
					for (int j = 0; j < h.InputCount_Mix; j++)
					{
						if (j == i)
							continue;
						if (h.GetLevel_State(j, k))
						{
							h.SetLevel_State(j, k, false);
							SetPropertyValue("Input " + (j + 1).ToString(), "OFF");
						}
					}
                }
			}
			else if (pd.Name.StartsWith("Output ") && pd.Name.EndsWith("Identifier"))
			{
				// Same split as for input identifiers: "Output 4 Identifier" gives index 3.
				string[] res = pd.Name.Split(' ');
				int i = (int.Parse(res[1])) - 1;
                h.OutputIdentifier[i] = (string)pd.Value;
			}
			else if (pd.Name.StartsWith("Output "))
			{
				// An "Output N" row toggles the route from the input chosen in the Inputs selector
				// to output N.
				string[] res = pd.Name.Split(' ');
				int i = (int.Parse(res[1])) - 1;
				bool b = (string)pd.Value == "ON";
				int k = h.InputsIndex;
				h.SetLevel_State(k, i, b);
                if (b)
                {
					// When the route is switched on, every other input routed to output N is
					// cleared. No rows are rewritten, because the Output rows only show states for
					// the selected input.
					for (int j = 0; j < h.InputCount_Mix; j++)
					{
						if (j == k)
							continue;
						if (h.GetLevel_State(j, i))
						{
							h.SetLevel_State(j, i, false);
                        }
					}
				}
			}
		}

		/// <summary>
		/// Handles the source selector module. The "Channel" selector sets ChannelIndex and loads
		/// that channel's level, label and identifier rows. Selected_Source is 0 for None, or a
		/// 1-based position in Source_Label.
		/// </summary>
		public void NotifyPropertyChangedSource(ModulePropertyDescriptor pd)
		{
			var h = (DataSource)CoreData;
            
			if (pd.Name == "Channel")
			{
				// "Channel 2" gives 2 - 1 = 1. Later level, label and input identifier edits write
				// at this index.
				int i = (int.Parse(((string)pd.Value).Substring("Channel ".Length))) - 1;
				h.ChannelIndex = i;

				SetPropertyValue("Level (dB)", h.Level_dB[i]);
				SetPropertyValue("Source Label", h.Source_Label[i]);
				SetPropertyValue("Input Identifier", h.InputIdentifier[i]);
				propertyGrid.Refresh();
			}
			else if (pd.Name == "Selected Source")
			{
				string s = (string)pd.Value;
				if (s == "None")
					h.Selected_Source = 0;
				else
				{
					// Array.IndexOf returns the first match, so with duplicate labels the earliest
					// channel is chosen. With labels ["Mic", "CD"], "CD" gives 1, stored as 2. A
					// label not found leaves Selected_Source unchanged.
					int i = Array.IndexOf(h.Source_Label, s);
					if (i >= 0)
						h.Selected_Source = (byte)(i + 1);
				}
			}
			else if (pd.Name == "Level (dB)")
			{
				h.Level_dB[h.ChannelIndex] = (decimal)pd.Value;
			}
			else if (pd.Name == "Source Label")
			{
				h.Source_Label[h.ChannelIndex] = (string)pd.Value;
				// The label is stored first, so renaming the selected channel rewrites the
				// Selected Source row with the new name.
				if (h.Selected_Source > 0)
					SetPropertyValue("Selected Source", h.Source_Label[h.Selected_Source - 1]);

				// The combo is rebuilt with "None" first, so each item's position equals the
				// Selected_Source value it stands for: ["None", "Mic", "CD"] maps to 0, 1 and 2.
				List<string> l = new List<string>();
				l.Add("None");
				l.AddRange(h.Source_Label);
				SetPropEditorCombo("Selected Source", l.ToArray());
			}
			else if (pd.Name == "Input Identifier")
			{
				h.InputIdentifier[h.ChannelIndex] = (string)pd.Value;
			}
			else if (pd.Name == "Output Identifier")
			{
				h.OutputIdentifier = (string)pd.Value;
			}
		}

		/// <summary>
		/// Stereo counterpart of the source handler. Level and label go through the Get/Set
		/// ..._Stereo accessors by channel index. The Selected Source combo is built from the first
		/// InputCount_Stereo labels.
		/// </summary>
		public void NotifyPropertyChangedSourceStereo(ModulePropertyDescriptor pd)
		{
			var h = (DataSourceStereo)CoreData;

			if (pd.Name == "Channel")
			{
				int i = (int.Parse(((string)pd.Value).Substring("Channel ".Length))) - 1;
				h.ChannelIndex = i;

				SetPropertyValue("Level (dB)", h.GetLevel_dB_Stereo(i));
				SetPropertyValue("Source Label", h.GetSource_Label_Stereo(i));
				propertyGrid.Refresh();
			}
			else if (pd.Name == "Selected Source")
			{
				string s = (string)pd.Value;
				if (s == "None")
					h.Selected_Source_Stereo = 0;
				else
				{
					// Searches the whole Source_Label array, while the combo below offers only its
					// first InputCount_Stereo entries. The stored value is the first match's
					// position plus 1.
					int i = Array.IndexOf(h.Source_Label, s);
					if (i >= 0)
						h.Selected_Source_Stereo = (byte)(i + 1);
				}
			}
			else if (pd.Name == "Level (dB)")
			{
				h.SetLevel_dB_Stereo(h.ChannelIndex, (decimal)pd.Value);
			}
			else if (pd.Name == "Source Label")
			{
				// The current selection is read before the label is written. Its 1-based value is
				// converted to a 0-based channel for GetSource_Label_Stereo.
				byte selected = h.Selected_Source_Stereo;
				h.SetSource_Label_Stereo(h.ChannelIndex, (string)pd.Value);
				if (selected > 0)
					SetPropertyValue("Selected Source", h.GetSource_Label_Stereo(selected - 1));

				// "None" is placed at position 0, so combo positions line up with
				// Selected_Source_Stereo values, as in the mono handler.
				List<string> l = new List<string>();
				l.Add("None");
				for(int i=0; i<h.InputCount_Stereo; i++)
				{
					l.Add(h.Source_Label[i]);
				}
				SetPropEditorCombo("Selected Source", l.ToArray());
			}
        }
    }
}
