/*
 * Builds the rows of a property grid for each module type and fits each row with a DevExpress spin
 * or combo editor. The CreateProperties methods cast CoreData to one data type, call
 * CreatePropertiesCommon and then add that module's rows, giving booleans as text.
 * SetAllPropsEditor is the entry point for editors. It stores the grid in the shared propertyGrid
 * field, resets the shared m_CurSpinIndex counter, runs one type-specific setter chosen by
 * ModuleProto.ModuleType, and then runs the field-driven spin pass. Every editor helper except
 * EnableProperty reads propertyGrid without a null check, so SetAllPropsEditor must have run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Xsl;
using Node;
using Node.Comm;
using RENRITIA.Interfaces;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace IXRATOR
{
    public partial class CModule : ICustomTypeDescriptor, IReadWriteDSP
    {
        #region Construct Database objects
        /// <summary>
        /// Adds one identifier row per input, numbered from 1. For example, N = 3 gives "Ctrl In 1
        /// Identifier" through "Ctrl In 3 Identifier". The cast throws InvalidCastException if
        /// CoreData is not a DataGpioLogicOutput, which holds for every CreateProperties method
        /// here.
        /// </summary>
        private void CreatePropertiesGpioLogicOutput()
        {
            CreatePropertiesCommon();
            DataGpioLogicOutput dGpio = (DataGpioLogicOutput)CoreData;
            for (int i = 0; i < dGpio.N; i++)
            {
                AddProperty("Ctrl In " + (i + 1) + " Identifier", dGpio.Ctrl_In_Identifier[i]);
            }
        }

        private void CreatePropertiesCP8000()
        {
            CreatePropertiesCommon();
            DataCP8000 dCp = (DataCP8000)CoreData;
            // The boolean is added as the string "YES" or "NO", not as a bool, so the row shows
            // and edits text.
            AddProperty("Mute After Start", dCp.MuteAfterStart? "YES" : "NO");
        }
        private void CreatePropertiesCPE8000()
        {
            CreatePropertiesCommon();
            DataCPE8000 dCpe = (DataCPE8000)CoreData;
            // The "Select Text" row comes before the N numbered output identifier rows, and that
            // order is the order of the added rows.
            AddProperty("Select Text", dCpe.SelectText);
            for (int i = 0; i < dCpe.N; i++)
            {
                AddProperty("Ctrl Out " + (i + 1) + " Identifier", dCpe.Ctrl_Out_Identifier[i]);
            }
        }
        private void CreatePropertiesCommandString()
        {
            CreatePropertiesCommon();
            DataCommand dCom = (DataCommand)CoreData;
            // Index 0 is fixed, so the grid always opens on the first input.
            const int i = 0;
            // InputIndex is set to the same index whose values are read below, so the data object
            // and the "Input 1" row refer to the same input.
            dCom.InputIndex = i;
            AddProperty("Input", "Input " + (i + 1));
            AddProperty("Command Id", dCom.Command_ID[i]);
            AddProperty("Command String", dCom.Command_String[i]);
            AddProperty("Input Identifier", dCom.Input_Identifier[i]);
        }
        private void CreatePropertiesSignal()
        {
            // Follows the same single-index pattern as CreatePropertiesCommandString, starting on
            // the first channel. ChannelIndex is set before any array is read so that the data's
            // current channel matches the shown rows.
            const int i = 0;
            CreatePropertiesCommon();
            DataSignal dSig = (DataSignal)CoreData;
            dSig.ChannelIndex = i;
            AddProperty("Channel", dSig.Channel[i]);
            AddProperty("Threshold (dBu)", dSig.Threshold_dB[i]);
            AddProperty("Meter Label", dSig.Meter_Label[i]);
            AddProperty("Channel Identifier", dSig.Channel_Identifier[i]);
        }
        private void CreatePropertiesPeak()
        {
            const int i = 0;
            CreatePropertiesCommon();
            DataPeak dPeak = (DataPeak)CoreData;
            dPeak.ChannelIndex = i;
            AddProperty("Channel", dPeak.Channel[i]);
            AddProperty("Hold Time (ms)", dPeak.Hold_Time_ms[i]);
            // Both hold flags are shown as "YES"/"NO" text, like the CP8000 mute flag.
            AddProperty("Peak Hold", dPeak.Peak_Hold[i] ? "YES" : "NO");
            AddProperty("Indefinite Peak Hold", dPeak.Indefinite_Peak_Hold[i] ? "YES" : "NO");
            AddProperty("Meter Label", dPeak.Meter_Label[i]);
            AddProperty("Channel Identifier", dPeak.Channel_Identifier[i]);
        }
        private void CreatePropertiesRMS()
        {
            // Mirrors CreatePropertiesPeak row for row, with the RMS hold flags in place of the
            // peak ones.
            const int i = 0;
            CreatePropertiesCommon();
            DataRMS dRMS = (DataRMS)CoreData;
            dRMS.ChannelIndex = i;
            AddProperty("Channel", dRMS.Channel[i]);
            AddProperty("Hold Time (ms)", dRMS.Hold_Time_ms[i]);
            AddProperty("RMS Hold", dRMS.RMS_Hold[i] ? "YES" : "NO");
            AddProperty("Indefinite RMS Hold", dRMS.Indefinite_RMS_Hold[i] ? "YES" : "NO");
            AddProperty("Meter Label", dRMS.Meter_Label[i]);
            AddProperty("Channel Identifier", dRMS.Channel_Identifier[i]);
        }
        private void CreatePropertiesLogicMeter()
        {
            // Same pattern as the other meters, with only a channel, a label and an identifier
            // row.
            const int i = 0;
            CreatePropertiesCommon();
            DataLogicMeter dLogicMeter = (DataLogicMeter)CoreData;
            dLogicMeter.ChannelIndex = i;
            AddProperty("Channel", dLogicMeter.Channel[i]);
            AddProperty("Meter Label", dLogicMeter.Meter_Label[i]);

            AddProperty("Channel Identifier", dLogicMeter.Channel_Identifier[i]);
        }
        private void CreatePropertiesTone()
        {
            CreatePropertiesCommon();
            DataTone dTone = (DataTone)CoreData;
            // Mute is given as "Muted"/"Unmuted", unlike the "YES"/"NO" text used for Sweep a few
            // rows below.
            AddProperty("Mute", dTone.Mute ? "Muted" : "Unmuted");
            // Sweep rows are added whatever the Sweep value is, so the start, stop and interval
            // rows are always present.
            AddProperty("Level (dBu)", dTone.Level_dBu);
            AddProperty("Output Identifier", dTone.Output_Identifier);
            AddProperty("Frequency (Hz)", dTone.Frequency_HZ);
            AddProperty("Sweep", dTone.Sweep ? "YES" : "NO");
            AddProperty("Start Frequency (Hz)", dTone.Start_Frequency_HZ);
            AddProperty("Stop Frequency (Hz)", dTone.Stop_Frequency_HZ);
            AddProperty("Sweep Interval", dTone.Sweep_Interval);
            AddProperty("Time Interval", dTone.Time_Interval);
        }
        private void CreatePropertiesNoise()
        {
            // Same as the first three rows of CreatePropertiesTone, with no frequency or sweep
            // rows.
            CreatePropertiesCommon();
            DataNoise dNoise = (DataNoise)CoreData;
            AddProperty("Mute", dNoise.Mute ? "Muted" : "Unmuted");
            AddProperty("Level (dBu)", dNoise.Level_dBu);
            AddProperty("Output Identifier", dNoise.Output_Identifier);
        }
        #endregion
        #region Set propertyGrid props
        /// <summary>
        /// Returns the CRepositoryLib singleton, so every call here shares one editor library.
        /// </summary>
        CRepositoryLib RepositoryLib
        {
            get
            {
                return CRepositoryLib.Instance;
            }
        }
        /// <summary>
        /// Resetting m_CurSpinIndex to 0 makes each full pass number its spin editors from zero.
        /// InstanceTag stays editable only outside run mode. Module types not named in the chain
        /// get no type-specific setter. DM_AEC_Ref_8_Channel is matched but left empty, so it also
        /// gets only the spin pass.
        /// </summary>
        public void SetAllPropsEditor(PropertyGridControl propertyGrid)
        {
            m_CurSpinIndex = 0;
            this.propertyGrid = propertyGrid;
            EnableProperty("InstanceTag", !View.RunMode);
            if (ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel) SetPropsEditorDmInput();
            else if (ModuleProto.ModuleType == EnumModuleType.DM_Output_6_Channel) SetPropsEditorDmOutput();
            else if (ModuleProto.ModuleType == EnumModuleType.DM_AEC) SetPropsEditorDmAec();
            else if (ModuleProto.ModuleType == EnumModuleType.DM_AEC_Ref_8_Channel) { }
            else if (ModuleProto.ModuleType == EnumModuleType.USB_Input) SetPropsEditorUSBInput();
            else if (ModuleProto.ModuleType == EnumModuleType.USB_Output) SetPropsEditorUSBOutput();

            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto) SetPropsEditorAuto();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing) SetPropsEditorAutoGainSharing();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Standard) SetPropsEditorStandard();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix) SetPropsEditorMatrix();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay) SetPropsEditorMatrixDelay();
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner) SetPropsEditorRoomCombiner();

            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric) SetPropsEditorEq();
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3 ||
                ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3 ||
                ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1) SetPropsEditorOctave();
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor) SetPropsEditorFeedback();

            else if (ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_24 ||
                ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_48 ||
                ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_24 ||
                ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_48) SetPropsEditorHighLowPass();
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf || ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf) SetPropsEditorShelf();
            else if (ModuleProto.ModuleType == EnumModuleType.Filter_Band_All_Pass) SetPropsEditorAllPass();
            else if (ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24 ||
               ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48 ||
               ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24 ||
               ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48 ||
               ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24 ||
               ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48) SetPropsEditorCrossover();

            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Leveler) SetPropsEditorLeveler();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_CompLimiter) SetPropsEditorComplimiter();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Ducker) SetPropsEditorDucker();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Noise_Gate) SetPropsEditorNoiseGate();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC) SetPropsEditorAnc();
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC) SetPropsEditorAgc();

            else if (ModuleProto.ModuleType == EnumModuleType.Module_Router) SetPropsEditorRouter();
            else if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection) SetPropsEditorSource();
            else if (ModuleProto.ModuleType == EnumModuleType.Module_Delay) SetPropsEditorDelay();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Level ||
               ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged ||
               ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec ||
               ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged ||
               ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp ||
               ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged) SetPropsEditorLevel();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Mute || ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged) SetPropsEditorMute();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Invert || ModuleProto.ModuleType == EnumModuleType.Control_Invert_ganged) SetPropsEditorInvert();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button) SetPropsEditorPreset();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOT ||
                ModuleProto.ModuleType == EnumModuleType.Control_Logic_AND ||
                ModuleProto.ModuleType == EnumModuleType.Control_Logic_NAND ||
                ModuleProto.ModuleType == EnumModuleType.Control_Logic_OR ||
                ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOR ||
                ModuleProto.ModuleType == EnumModuleType.Control_Logic_XOR ||
                ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop ||
                ModuleProto.ModuleType == EnumModuleType.Control_Logic_State) SetPropsEditorLogicGate();
            else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_Delay) SetPropsEditorLogicDelay();
            else if (ModuleProto.ModuleType == EnumModuleType.CP8000) SetPropsEditorCP8000();
            else if (ModuleProto.ModuleType == EnumModuleType.CPE8000) SetPropsEditorCPE8000();
            else if (ModuleProto.ModuleType == EnumModuleType.CommandString) SetPropsEditorCommand();
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present) SetPropsEditorSignal();
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_Peak) SetPropsEditorPeak();
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_RMS) SetPropsEditorRMS();
            else if (ModuleProto.ModuleType == EnumModuleType.Meter_Logic) SetPropsEditorLogicMeter();
            else if (ModuleProto.ModuleType == EnumModuleType.Generator_Tone) SetPropsEditorTone();
            else if (ModuleProto.ModuleType == EnumModuleType.Generator_Pink ||
                ModuleProto.ModuleType == EnumModuleType.Generator_White) SetPropsEditorNoise();
            // Runs after the type-specific setter. For any row whose field is an enabled Data
            // field, the spin editor assigned there replaces a combo set above on the same row
            // name.
            SetPropEditorSpins(CoreData);
        }

        /// <summary>
        /// Looks up the row by field name and does nothing if it is absent. In that case
        /// m_CurSpinIndex is not advanced, so the counter counts only the spins actually attached.
        /// </summary>
        private void SetPropEditorSpin(string name, bool isFloat, bool hasMinMax,
                                        decimal min,
                                        decimal max,
                                        decimal fIncrement, bool bEditorEnabled,
                                        int decimalDigits)
        {
            BaseRow row = propertyGrid.GetRowByFieldName(name);
            if (row != null)
            {
                RepositoryItemSpinEdit rspin = RepositoryLib.GetRepositoryItemSpin("spin",
                    m_CurSpinIndex,
                    isFloat, hasMinMax, min, max, fIncrement, decimalDigits);
                // A disabled field still gets a spin editor, but a read-only one.
                rspin.ReadOnly = !(bEditorEnabled);
                row.Properties.RowEdit = rspin;
                m_CurSpinIndex++;
                // Only float fields with at least one decimal digit get the numeric mask. The mask
                // allows up to 15 integer digits and at most two fraction digits, whatever
                // decimalDigits is. Because every fraction position is '#', 12.5 displays as
                // "12.5", not "12.50".
                if (isFloat && decimalDigits > 0)
                {
                    rspin.Properties.Mask.ShowPlaceHolders = false;
                    rspin.Properties.Mask.UseMaskAsDisplayFormat = true;
                    rspin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    rspin.Properties.EditMask = "##############0.##";
                }
            }
        }

        /// <summary>
        /// Differs from the overload above in two ways: it can search the appearance child rows
        /// when the plain lookup fails, and it sets no decimal digits or mask.
        /// </summary>
        private void SetPropEditorSpin(string name, bool isFloat, bool hasMinMax,
                                       decimal min,
                                       decimal max,
                                       decimal fIncrement, bool bEditorEnabled, bool bAppearanceProperty)
        {
            BaseRow row = propertyGrid.GetRowByFieldName(name);
            // The fallback lookup runs only for appearance properties, so ordinary fields never
            // match a "rowAppearance_" child.
            if (bAppearanceProperty && row == null)
            {
                row = FindPropertyRowExtend(name);
            }
            if (row != null)
            {
                RepositoryItemSpinEdit rspin = RepositoryLib.GetRepositoryItemSpin("spin",
                    m_CurSpinIndex,
                    isFloat, hasMinMax, min, max, fIncrement);
                rspin.ReadOnly = !bEditorEnabled;
                row.Properties.RowEdit = rspin;
                m_CurSpinIndex++;
            }
        }

        /// <summary>
        /// Reruns the spin pass without resetting m_CurSpinIndex, so new spin editors keep
        /// numbering from where the last pass stopped.
        /// </summary>
        public void UpdateEditorProperties()
        {
            SetPropEditorSpins(CoreData);
        }

        /// <summary>
        /// Fetch spinner properties to set their Min and Max
        /// </summary>
        /// <param name="oDatabase"></param>
        public void SetPropEditorSpins(CDataBase oDatabase)
        {
            TField oField;
            bool bIsFloat, bHasMinMax;
            for (int i = 0; i < oDatabase.DataTbl.Fields.Count; i++)
            {
                oField = oDatabase.DataTbl.Fields[i];
                if (oField.DataCategory == MyDataCategory.Data)
                {
                    bIsFloat = false;
                    bHasMinMax = false;

                    // The three float types give a float spin. Every other numeric type gives an
                    // integer spin.
                    if (oField.NumericDataType == MyNumericDataType.eFloat) bIsFloat = true;
                    else if (oField.NumericDataType == MyNumericDataType.eFloat64) bIsFloat = true;
                    else if (oField.NumericDataType == MyNumericDataType.eFloat32) bIsFloat = true;
                    // Range limits are applied if either bound is turned on. Both NumericValue
                    // bounds are passed even when only one is on.
                    if (oField.MinLtd.TurnOn || oField.MaxLtd.TurnOn) bHasMinMax = true;
                    
                    if (oField.EditorEnabled)
                    {
                        SetPropEditorSpin(oField.Name, bIsFloat, bHasMinMax, oField.MinLtd.NumericValue, oField.MaxLtd.NumericValue, oField.EditorIncrement, oField.EditorEnabled, oField.DecimalDigits);
                    }
                    else
                    {
                        EnableProperty(oField.Name, false);
                    }
                }
            }
            // In run mode, every visible row whose Name contains "Identifier" after its first
            // character is made read-only. IndexOf > 0 skips a name that starts with "Identifier".
            // Rows under collapsed parents are not in VisibleRows and are left as they are.
            bool runMode = View.RunMode;
            // make all visible rows with name Identifier read only
            if (runMode)
            {
                foreach (BaseRow row in propertyGrid.VisibleRows)
                {
                    if (row.Name.IndexOf("Identifier") > 0)
                    {
                        row.Properties.ReadOnly = true;
                    }
                }
                // Looked up by field name rather than by row Name, so this row is read-only in run
                // mode even if the loop above did not match it.
                EnableProperty("Channel Identifier", false);
            }
        }

        /// <summary>
        /// Sets the property grid read only
        /// (Used when in browse mode)
        /// </summary>
        /// <param name="bReadOnly"></param>
        public void SetPropertyGridReadOnly(bool bReadOnly)
        {
            // BeginUpdate batches the ReadOnly changes into one redraw. EndUpdate sits in finally,
            // so the grid resumes drawing even when an exception is caught and dropped.
            propertyGrid.BeginUpdate();
            try
            {
                //Common rows
                foreach (BaseRow row in propertyGrid.VisibleRows)
                {
                    // Visible rows first. The appearance and font children are handled below by
                    // name, so they are set even when they are not visible.
                    row.Properties.ReadOnly = bReadOnly;
                }

                //Appearance rows
                BaseRow rowAppearance = propertyGrid.Rows["rowAppearance"];
                BaseRow rowFont = null;
                if (rowAppearance != null)
                {
                    // Appearance children are named "rowAppearance_" plus a field name, so a font
                    // child has "Font" after position 0 and passes the IndexOf > 0 test. If
                    // several children match, the last one becomes rowFont, and each match is
                    // expanded.
                    foreach (BaseRow child in rowAppearance.ChildRows)
                    {
                        child.Properties.ReadOnly = bReadOnly;
                        if ((child.Name).IndexOf("Font") > 0)
                        {
                            rowFont = child;
                            child.Expanded = true;
                        }
                    }
                }

                //Font rows
                if (rowFont != null)
                {
                    // Only the children of the last matched font row are set here.
                    foreach (BaseRow child in rowFont.ChildRows)
                    {
                        child.Properties.ReadOnly = bReadOnly;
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
        /// Attaches a combo the caller has already built. A missing row is skipped.
        /// </summary>
        void SetPropEditorCombo(string rowName, RepositoryItemComboBox combo)
        {
            BaseRow row = propertyGrid.GetRowByFieldName(rowName);
            if (row != null)
            {
                row.Properties.RowEdit = combo;
            }
        }

        /// <summary>
        /// Takes a shared combo from the library by its type key. The combo's Tag is set to this
        /// row only when the library returned one. If it returned null, the row's editor is still
        /// set to null.
        /// </summary>
        void SetPropEditorCombo(string rowName, string itemType)
        {
            BaseRow row = propertyGrid.GetRowByFieldName(rowName);
            if (row != null)
            {
                RepositoryItemComboBox rcombo = RepositoryLib.GetRepositoryItemCombo(itemType);
                row.Properties.RowEdit = rcombo;
                if (rcombo != null)
                    rcombo.Tag = row;
            }
        }

        /// <summary>
        /// Builds a new combo from a fixed string list. Typing is disabled so only listed items can
        /// be chosen, a double-click steps to the next item, and up to 16 items show in the
        /// drop-down.
        /// </summary>
        public void SetPropEditorCombo(string rowName, string[] items)
        {
            BaseRow row = propertyGrid.GetRowByFieldName(rowName);
            if (row != null)
            {
                RepositoryItemComboBox rcombo = new RepositoryItemComboBox();
                rcombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                rcombo.Items.AddRange(items);
                rcombo.CycleOnDblClick = true;
                rcombo.DropDownRows = 16;

                row.Properties.RowEdit = rcombo;
            }
        }

        /// <summary>
        /// Requests a combo keyed by the row name and filled from the given key/value list.
        /// </summary>
        void SetPropEditorCombo(string rowName, TIntKeyValueList oComboBoxFillItems)
        {
            BaseRow row = propertyGrid.GetRowByFieldName(rowName);
            if (row != null)
            {
                row.Properties.RowEdit = RepositoryLib.GetRepositoryItemCombo(rowName, oComboBoxFillItems);
            }
        }
        /// <summary>
        /// Like the overload above, but it takes its items from the field and uses the extended
        /// lookup, so appearance child rows are found too.
        /// </summary>
        void SetPropEditorCombo(TField oField)
        {
            string rowName = oField.Name;
            BaseRow row = FindPropertyRowExtend(rowName);
            if (row != null)
            {
                row.Properties.RowEdit = RepositoryLib.GetRepositoryItemCombo(rowName, oField.ComboBoxFillItems);
            }
        }
        /// <summary>
        /// Plain lookup by field name. It returns null when no row has that field name.
        /// </summary>
        BaseRow FindPropertyRow(string name)
        {
            return propertyGrid.GetRowByFieldName(name);
        }
        /// <summary>
        /// Tries the field-name lookup first, then the child of "rowAppearance" whose Name is
        /// "rowAppearance_" plus the name. For example, "TextAlignment" matches the child
        /// "rowAppearance_TextAlignment". It returns null if both fail or if the grid has no
        /// appearance row.
        /// </summary>
        BaseRow FindPropertyRowExtend(string name)
        {
            BaseRow row = propertyGrid.GetRowByFieldName(name);
            if (row == null)
            {
                BaseRow  rowAppearance = propertyGrid.Rows["rowAppearance"];
                if (rowAppearance != null)
                {
                    string rowName = "rowAppearance_" + name;
                    foreach (BaseRow child in rowAppearance.ChildRows)
                    {
                        if (child.Name == rowName)
                        {
                            row = child;
                            return row;
                        }

                    }
                }
            }
            return row;
        }
        public void EnableProperty(string name, bool enable)
        {
            // A dialog can open before the module was ever shown in the grid (design load).
            if (propertyGrid == null)
                return;
            // A missing row is ignored, so this call is harmless for module types that lack the
            // named property.
            BaseRow row = propertyGrid.GetRowByFieldName(name);
            if (row != null)
            {
                row.Properties.ReadOnly = !enable;
            }
        }
        /// <summary>
        /// The appearance counterpart of SetPropEditorSpins. Only enabled fields marked as
        /// appearance properties get an editor: a combo when the grid editor type is combo, and a
        /// spin found through the appearance lookup otherwise. Disabled Data fields are made
        /// read-only whether or not they are appearance properties.
        /// </summary>
        public void SetAppearancePropertyEditors(PropertyGridControl propertyGrid)
        {
            //set combo editor for properties or set combo spinners. 
            TField oField;
            CDataBase oData = this.CoreData;
            bool bIsFloat, bHasMinMax;
            for (int i = 0; i < oData.DataTbl.Fields.Count; i++)
            {
                oField = oData.DataTbl.Fields[i];
                if (oField.DataCategory == MyDataCategory.Data)
                {
                    bIsFloat = false;
                    bHasMinMax = false;
                    // The float and range flags are worked out the same way as in
                    // SetPropEditorSpins.
                    if (oField.NumericDataType == MyNumericDataType.eFloat) bIsFloat = true;
                    else if (oField.NumericDataType == MyNumericDataType.eFloat64) bIsFloat = true;
                    else if (oField.NumericDataType == MyNumericDataType.eFloat32) bIsFloat = true;
                    if (oField.MinLtd.TurnOn || oField.MaxLtd.TurnOn) bHasMinMax = true;
                    if (oField.EditorEnabled)
                    {
                        if (oField.IsAppearanceProperty)
                        {
                            switch (oField.EditorTypeOnPropertyGrid)
                            {
                                case MyEditorType.combo:
                                    {
                                        SetPropEditorCombo(oField);
                                    }
                                    break;
                                default:
                                    {
                                        SetPropEditorSpin(oField.Name, bIsFloat, bHasMinMax, oField.MinLtd.NumericValue, oField.MaxLtd.NumericValue, oField.EditorIncrement, oField.EditorEnabled, true);
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        EnableProperty(oField.Name, false);
                    }
                }
            }
        }
        public void SetPropsEditorAppearance()
        {
            // The field is looked up by name in the data table. The combo overload then reads the
            // field's Name and ComboBoxFillItems, so the table must contain "TextAlignment".
            SetPropEditorCombo(CoreData.DataTbl.Fields["TextAlignment"]);
        }
        public void SetPropsEditorDmInput()
        {
            // Each combo is fetched from the library by a fixed key, so these rows get the same
            // shared editor items every time.
            SetPropEditorCombo("Channel", "combo_1_10");
            SetPropEditorCombo("Input Gain(dB)", "combo_0_6__66");
            SetPropEditorCombo("Phantom Power", "combo_OFFON");
            SetPropEditorCombo("Input", "combo_Mute");
            SetPropEditorCombo("Inverted", "combo_NOYES");
        }
        public void SetPropsEditorDmOutput()
        {
            SetPropEditorCombo("Channel", "combo_1_6");
            SetPropEditorCombo("Output", "combo_Mute");
            SetPropEditorCombo("Inverted", "combo_NOYES");
            SetPropEditorCombo("Full Scale(dBu)", "combo__31_0_6_12_18_24");
        }
        public void SetPropsEditorDmAec()
        {
            DataDmAec dAec = (DataDmAec)CoreData;
            // The channel list key is built from the channel count. For example, N = 4 asks for
            // "combo_1_4".
            SetPropEditorCombo("Channel", "combo_1_" + dAec.N);
            SetPropEditorCombo("AEC Enabled", "combo_NOYES");
            SetPropEditorCombo("Noise Reduction", "combo_NR_Off");
            // Right after this combo is set, Non-linear Processing is made editable only when AEC
            // is enabled on the currently selected channel.
            SetPropEditorCombo("Non-linear Processing", "combo_Nonlinear");
            // if AEC off disable non-linear field
            EnableProperty("Non-linear Processing", dAec.IsAecEnabled(dAec.ChannelIndex));
        }
        public void SetPropsEditorUSBInput()
        {
            // USB input and output differ only in the Input or Output mute row.
            SetPropEditorCombo("Channel", "combo_1_2");
            SetPropEditorCombo("Input", "combo_Mute");
            SetPropEditorCombo("Inverted", "combo_NOYES");
        }
        public void SetPropsEditorUSBOutput()
        {
            SetPropEditorCombo("Channel", "combo_1_2");
            SetPropEditorCombo("Output", "combo_Mute");
            SetPropEditorCombo("Inverted", "combo_NOYES");
        }

        public void SetPropsEditorAuto()
        {
            DataAuto dAuto = (DataAuto)CoreData;
            // As with the AEC channel list, the mic logic key is built from N. For example, N = 8
            // asks for "combo_MicLogic_1_8".
            SetPropEditorCombo("Mic Logic", "combo_MicLogic_1_" + dAuto.N);

            SetPropEditorCombo("Logic Outs Follow", "combo_NOYES");
            SetPropEditorCombo("OML Enabled", "combo_NOYES");

            // Logic Outs Follow is editable only when the mixer has logic outputs. OML Max Open
            // Mics is editable only while OML is enabled.
            EnableProperty("Logic Outs Follow", dAuto.LogicOutCount > 0);
            EnableProperty("OML Max Open Mics", dAuto.OML_Enabled);

            SetPropEditorCombo("Mix Output", "combo_Mute");
            for (int i = 0; i < dAuto.N; i++)
            {
                SetPropEditorCombo("Input " + (i + 1), "combo_Mute");
            }
            // The Index By choices include logic outputs only when LogicOutCount is above zero.
            if (dAuto.LogicOutCount == 0) SetPropEditorCombo("Index By", "combo_IndexBy_BusChannel");
            else SetPropEditorCombo("Index By", "combo_IndexBy_BusChannelLogicout");

            // Index_By decides which per-index rows exist, so the editors are set to match. "Bus"
            // gives one row of each kind per channel of the single bus. For example, N = 2 gives
            // "Channel 1 Level State" and "Channel 2 Level State".
            if (dAuto.Index_By == "Bus")
            {
                SetPropEditorCombo("Bus", "combo_Bus_1_1");
                for (int i = 0; i < dAuto.N; i++) SetPropEditorCombo("Channel " + (i + 1) + " Level State", "combo_OFFON");
                for (int i = 0; i < dAuto.N; i++)
                {
                    SetPropEditorCombo("Channel " + (i + 1) + " Direct Output", "combo_DirectOutput");
                    // Each channel's direct output row is editable only when direct outputs are
                    // enabled on the mixer.
                    EnableProperty("Channel " + (i + 1) + " Direct Output", dAuto.EnableDirectOutputs);
                }

                for (int i = 0; i < dAuto.N; i++) SetPropEditorCombo("Channel " + (i + 1) + " Manual", "combo_OFFON");
                for (int i = 0; i < dAuto.N; i++) SetPropEditorCombo("Channel " + (i + 1) + " NOM Gain Enable", "combo_OFFON");
            }
            else if (dAuto.Index_By == "Channel")
            {
                // When indexing by channel, a single channel selector picks the channel, and its
                // rows are shown for Bus 1.
                SetPropEditorCombo("Channel", "combo_Channel_1_" + dAuto.N);
                SetPropEditorCombo("Bus 1 Level State", "combo_OFFON");
                SetPropEditorCombo("Bus 1 Direct Output", "combo_DirectOutput");
                EnableProperty("Bus 1 Direct Output", dAuto.EnableDirectOutputs);
                SetPropEditorCombo("Bus 1 Manual", "combo_OFFON");
                SetPropEditorCombo("Bus 1 NOM Gain Enable", "combo_OFFON");
            }
            else   // Index by logicout
            {
                // Any Index_By other than "Bus" or "Channel" lands here. The gate list key is
                // built from LogicOutCount. For example, 4 logic outputs asks for
                // "combo_Gate_1_4".
                SetPropEditorCombo("Gate", "combo_Gate_1_" + dAuto.LogicOutCount);
                SetPropEditorCombo("Logic", "combo_Logic");
                // Inverted uses the OFF/ON list here, while the DM and USB setters use the NO/YES
                // list for their Inverted rows.
                SetPropEditorCombo("Inverted", "combo_OFFON");
            }
        }

        #endregion
    }
}
