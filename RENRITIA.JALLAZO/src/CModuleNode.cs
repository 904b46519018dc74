/*
 * Attaches editors to the rows of the module's property grid and sets whether those rows can be
 * edited, based on the module's core data. The per-module SetPropsEditor methods cast CoreData to
 * their data type and pick the rows to change from its counts and its index mode. They then pass
 * row names and combo keys to the SetPropEditorCombo overloads and EnableProperty. Each of those
 * finds the row by field name and skips it if it is missing. A few methods also add numeric fields
 * to CoreData.DataTbl, so the field set grows while the editors are being set up.
 */
using RENRITIA.JALLAZO;
using Node.Comm;
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;
using System.ComponentModel;
using DevExpress.XtraVerticalGrid;

namespace RENRITIA.JALLAZO
{
    public partial class CModule : ICustomTypeDescriptor, Node.IReadWriteDSP
	{
        /// <summary>
        /// Assigns an already-built combo to the named row. A name that matches no row does
        /// nothing, and the combo is not changed.
        /// </summary>
        private void SetPropEditorCombo(string rowName, RepositoryItemComboBox combo)
        {
            // This overload and the other combo setters use propertyGrid without checking it for
            // null, unlike EnableProperty. A grid must already show the module before they are
            // called.
            BaseRow row = propertyGrid.GetRowByFieldName(rowName);
            if (row != null) row.Properties.RowEdit = combo;
        }
        /// <summary>
        /// Fetches a shared combo from RepositoryLib by its key string, for example "combo_NOYES"
        /// or a built key such as "combo_1_8", and puts it on the row.
        /// </summary>
        public void SetPropEditorCombo(string rowName, string itemType)
        {
            BaseRow row = propertyGrid.GetRowByFieldName(rowName);
            if (row != null)
            {
                RepositoryItemComboBox combo = RepositoryLib.GetRepositoryItemCombo(itemType);
                // If RepositoryLib returns null, the null is still written to RowEdit. Only the
                // Tag step below is skipped.
                row.Properties.RowEdit = combo;

                // Tagging the combo with its row lets code that holds only the editor find the
                // grid row it belongs to.
                if (combo != null) combo.Tag = row;
            }
        }

        /// <summary>
        /// Builds a new combo for this row on each call, rather than taking one from RepositoryLib.
        /// </summary>
        public void SetPropEditorCombo(string rowName, string[] items)
        {
            BaseRow row = propertyGrid.GetRowByFieldName(rowName);
            if (row != null)
            {
                RepositoryItemComboBox combo = new RepositoryItemComboBox();
                // With the text editor disabled, the value can only be picked from the list, not
                // typed.
                combo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                combo.Items.AddRange(items);
                // A double-click moves to the next item, and the drop-down shows up to 16 rows
                // before it scrolls.
                combo.CycleOnDblClick = true;
                combo.DropDownRows = 16;
                row.Properties.RowEdit = combo;
            }
        }
        /// <summary>
        /// The combo for an int key/value list comes from RepositoryLib, which is given the row
        /// name along with the items.
        /// </summary>
        public void SetPropEditorCombo(string rowName, TIntKeyValueList oComboBoxFillItems)
        {
            BaseRow row = propertyGrid.GetRowByFieldName(rowName);
            if (row != null)
                    row.Properties.RowEdit = RepositoryLib.GetRepositoryItemCombo(rowName, oComboBoxFillItems);
        }
        /// <summary>
        /// Uses the field's Name with the extended lookup, so it can also find appearance rows
        /// nested under "rowAppearance". In this file it is the only caller of
        /// FindPropertyRowExtend.
        /// </summary>
        private void SetPropEditorCombo(TField oField)
        {
            string name = oField.Name;
            BaseRow row = FindPropertyRowExtend(name);
            if (row != null)
                row.Properties.RowEdit = RepositoryLib.GetRepositoryItemCombo(name, oField.ComboBoxFillItems);
        }

        /// <summary>
        /// Looks the row up by the field's PropertyName, not its Name, and lets RepositoryLib
        /// choose the editor type from the field.
        /// </summary>
        public void SetPropEditorByField(TField oField)
        {
            BaseRow oRow = propertyGrid.GetRowByFieldName(oField.PropertyName);
            if (oRow != null)
                oRow.Properties.RowEdit = RepositoryLib.GetRepositoryItemByField(oField);
        }

        private BaseRow FindPropertyRow(string name)
        {
            return propertyGrid.GetRowByFieldName(name);
        }

        /// <summary>
        /// Tries a top-level match by field name first. If there is none, it looks for a child of
        /// the "rowAppearance" row. It returns null when neither step matches or when there is no
        /// "rowAppearance" row.
        /// </summary>
        private BaseRow FindPropertyRowExtend(string name)
        {
            BaseRow row = propertyGrid.GetRowByFieldName(name);
            if (row == null)
            {
                BaseRow row0 = propertyGrid.Rows["rowAppearance"];
                if (row0 != null)
                {
                    // Child rows are matched by their row Name, not their field name. For name
                    // "TextAlignment" the search looks for a child named
                    // "rowAppearance_TextAlignment".
                    string s = "rowAppearance_" + name;
                    foreach (BaseRow r in row0.ChildRows)
                        if (r.Name == s)
                        {
                            row = r;
                            // Stops at the first child with that name.
                            break;
                        }
                }
            }
            return row;
        }

        /// <summary>
        /// Disabling makes the row read-only. A name that matches no row is ignored, and so is the
        /// call while no property grid shows the module (a dialog opened at design load).
        /// </summary>
        public void EnableProperty(string name, bool enable)
        {
            if (propertyGrid == null) return;
            BaseRow row = propertyGrid.GetRowByFieldName(name);
            if (row != null) row.Properties.ReadOnly = !enable;
        }
        /// <summary>
        /// Keys on the field's PropertyName. SetAppearancePropertyEditors passes oField.Name to the
        /// string overload instead.
        /// </summary>
        public void EnableProperty(TField oField, bool enable)
        {
            EnableProperty(oField.PropertyName, enable);
        }

        /// <summary>
        /// Walks every field of CoreData's table and handles only those in the Property category.
        /// Fields whose editor is off are made read-only. Appearance fields whose editor is on get
        /// either a combo or a spin editor, according to EditorTypeOnPropertyGrid.
        /// </summary>
        public void SetAppearancePropertyEditors(PropertyGridControl propertyGrid)
        {
            TField oField;
            // Row lookups in the helpers below use the class's propertyGrid member.
            CDataBase tbl = CoreData;
            bool isMinPowerOf10, isFlag;
            for (int i = 0; i < tbl.DataTbl.Fields.Count; i++)
            {
                oField = tbl.DataTbl.Fields[i];
                if (oField.DataCategory == MyDataCategory.Property)
                {
                    // Both flags are reset for each field so that values from the previous field
                    // do not carry over.
                    isMinPowerOf10 = false;
                    isFlag = false;
                    // Single, Double and Decimal fields set isMinPowerOf10. Integer types leave it
                    // false.
                    if (oField.NumericDataType == MyNumericDataType.Single) isMinPowerOf10 = true;
                    else if (oField.NumericDataType == MyNumericDataType.Double) isMinPowerOf10 = true;
                    else if (oField.NumericDataType == MyNumericDataType.Decimal) isMinPowerOf10 = true;

                    // isFlag is true when either the minimum limit or the maximum limit is turned
                    // on. For example, a field with only MaxLtd on still sets it.
                    if (oField.MinLtd.TurnOn || oField.MaxLtd.TurnOn) isFlag = true;

                    // Enabled fields that are not appearance properties get no editor here and are
                    // not made read-only.
                    if (oField.EditorEnabled)
                    {
                        if (oField.IsAppearanceProperty)
                        {
                            switch (oField.EditorTypeOnPropertyGrid)
                            {
                                case MyEditorType.ComboBoxEdit:
                                    // Goes through FindPropertyRowExtend, so the combo can land on
                                    // a nested appearance row.
                                    SetPropEditorCombo(oField);
                                    break;
                                default:
                                    // Every editor type other than ComboBoxEdit falls through to
                                    // the spin editor. Inside this branch EditorEnabled is true,
                                    // so that argument is always true.
                                    SetPropEditorSpin(oField.Name, 
                                        isMinPowerOf10, 
                                        isFlag, 
                                        oField.MinLtd.NumericValue, 
                                        oField.MaxLtd.NumericValue, 
                                        oField.EditorIncrement, 
                                        oField.EditorEnabled, true);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Uses the top-level lookup only, so a disabled field whose row exists
                        // only under "rowAppearance" is not found and stays as it is.
                        EnableProperty(oField.Name, false);
                    }
                }
             }
        }

        public void SetPropsEditorAppearance()
        {
            // Indexes the field table by the name "TextAlignment". Its combo fill items then go to
            // the row found through the extended lookup.
            SetPropEditorCombo(CoreData.DataTbl.Fields["TextAlignment"]);
        }

        #region GALRELOR
        public void SetPropsEditorDmInput()
        {
            // Each call in these methods names a grid row and a RepositoryLib combo key. Rows this
            // module's grid lacks are skipped.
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
            // The cast throws InvalidCastException if CoreData is not a DataDmAec, so this method
            // must only be used for that module type.
            DataDmAec t = (DataDmAec)this.CoreData;

            // The channel list range comes from the data. With N = 8 the key is "combo_1_8".
            SetPropEditorCombo("Channel", "combo_1_" + t.N.ToString());
            SetPropEditorCombo("AEC Enabled", "combo_NOYES");
            SetPropEditorCombo("Noise Reduction", "combo_NR_Off");
            SetPropEditorCombo("Non-linear Processing", "combo_Nonlinear");
            // Non-linear Processing is editable only when the selected channel's AEC is on.
            // ChannelIndex must lie within Aec_Enabled.
            EnableProperty("Non-linear Processing", t.IsAecEnabled(t.ChannelIndex));
        }

        public void SetPropsEditorUSBInput()
        {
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
            // The Mic Logic key is built from the data's count N. With N = 4 it becomes
            // "combo_MicLogic_1_4".
            DataAuto t = (DataAuto)this.CoreData;
            SetPropEditorCombo("Mic Logic", "combo_MicLogic_1_" + t.N.ToString());
            SetPropEditorCombo("Logic Outs Follow", "combo_NOYES");
            SetPropEditorCombo("OML Enabled", "combo_NOYES");
            // Logic Outs Follow is editable only when the module has at least one logic output.
            // OML Max Open Mics is editable only while OML is enabled.
            EnableProperty("Logic Outs Follow", t.LogicOutCount > 0);
            EnableProperty("OML Max Open Mics", t.OML_Enabled);
            SetPropEditorCombo("Mix Output", "combo_Mute");

            // One mute combo per input, named "Input 1" through "Input N".
            for (int i = 0; i < t.N; i++)
            {
                SetPropEditorCombo("Input " + (i + 1).ToString(), "combo_Mute");
            }

            // With no logic outputs, Index By offers only bus or channel. Otherwise the list also
            // includes the logic-out choice, which leads to the final else branch.
            if (t.LogicOutCount == 0)
                SetPropEditorCombo("Index By", "combo_IndexBy_BusChannel");
            else SetPropEditorCombo("Index By", "combo_IndexBy_BusChannelLogicout");
            
            // The index mode decides which rows exist. "Bus" exposes per-channel rows, and
            // "Channel" exposes the single Bus 1 rows. Any other value, such as the logic-out
            // mode, exposes the gate rows.
            if (t.Index_By == "Bus")
            {
                SetPropEditorCombo("Bus", "combo_Bus_1_1");
                // With N = 3 this sets "Channel 1 Level State" through "Channel 3 Level State".
                for (int i = 0; i < t.N; i++) SetPropEditorCombo("Channel " + (i + 1).ToString()  + " Level State", "combo_OFFON");
                for (int i = 0; i < t.N; i++)
                {
                    SetPropEditorCombo("Channel " + (i + 1).ToString() + " Direct Output", "combo_DirectOutput");
                    // Each channel's Direct Output row is read-only unless direct outputs are
                    // enabled for the module.
                    EnableProperty("Channel " + (i + 1).ToString() + " Direct Output", t.EnableDirectOutputs);
                }
                for (int i = 0; i < t.N; i++) SetPropEditorCombo("Channel " + (i + 1).ToString() + " Manual", "combo_OFFON");
                for (int i = 0; i < t.N; i++) SetPropEditorCombo("Channel " + (i + 1).ToString() + " NOM Gain Enable", "combo_OFFON");

            }
            else if (t.Index_By == "Channel")
            {
                SetPropEditorCombo("Channel", "combo_Channel_1_" + t.N.ToString());
                SetPropEditorCombo("Bus 1 Level State", "combo_OFFON");
                SetPropEditorCombo("Bus 1 Direct Output", "combo_DirectOutput");
                EnableProperty("Bus 1 Direct Output", t.EnableDirectOutputs);
                SetPropEditorCombo("Bus 1 Manual", "combo_OFFON");
                SetPropEditorCombo("Bus 1 NOM Gain Enable", "combo_OFFON");
            }
            else
            {
                // The gate list runs from 1 to LogicOutCount. With 2 logic outputs the key is
                // "combo_Gate_1_2".
                SetPropEditorCombo("Gate", "combo_Gate_1_" + t.LogicOutCount.ToString());
                SetPropEditorCombo("Logic", "combo_Logic");
                SetPropEditorCombo("Inverted", "combo_OFFON");
            }
            
        }

        public void SetPropsEditorAutoGainSharing()
        {
            // Sets combos by index mode, then adds numeric fields to CoreData's table. Those field
            // additions run on every call.
            DataAutoGainSharing t = (DataAutoGainSharing)this.CoreData;
            SetPropEditorCombo("Index By", "combo_IndexBy_BusChannel");
            SetPropEditorCombo("Mix Muted", "combo_Mute");
            // In "Bus" mode each of the N inputs gets its own Muted and State rows. Direct-output
            // mute rows are handled only when direct outputs are enabled.
            if (t.Index_By == "Bus")
            {
                SetPropEditorCombo("Bus", "combo_Bus_1_1");
                for (int i = 0; i < t.N; i++)
                {
                    SetPropEditorCombo("Input " + (i + 1).ToString() + " Muted", "combo_Mute");
                    SetPropEditorCombo("State " + (i + 1).ToString(), "combo_OFFON");
                    // When direct outputs are off, no editor is set for these rows.
                    if (t.EnableDirectOutputs) SetPropEditorCombo("Direct Output " + (i + 1).ToString() + " Muted", "combo_Mute");
                }
            }
            else if (t.Index_By == "Channel")
            {
                // In "Channel" mode a single set of rows is edited for the chosen channel, with
                // channel choices 1..N.
                SetPropEditorCombo("Channel", "combo_Channel_1_" + t.N.ToString());
                SetPropEditorCombo("Input Muted", "combo_Mute");
                SetPropEditorCombo("State", "combo_OFFON");
                if (t.EnableDirectOutputs) SetPropEditorCombo("Direct Output Muted", "combo_Mute");
            }

            // Each field is added with an empty second argument, a numeric type, and a minimum and
            // maximum. Gain response time is an integer from 1 to 100.
            CoreData.DataTbl.Fields.AddNumericField("Gain Resp Time(ms)", "", MyNumericDataType.Int32, 1, 100);
            TField oField = CoreData.DataTbl.Fields.AddNumericField("Mic Isolation", "", MyNumericDataType.Decimal, 0, 2);
            // Mic Isolation runs 0 to 2 in steps of 0.01 and is shown with two decimals.
            oField.EditorIncrement = 0.01m;
            oField.DecimalDigits = 2;
            oField = CoreData.DataTbl.Fields.AddNumericField("Mix Level(dB)", "", MyNumericDataType.Decimal, -100, 12);
            oField.EditorIncrement = 0.1m;
            CoreData.DataTbl.Fields.AddNumericField("Mix Level Max(dB)", "", MyNumericDataType.Decimal, -100, 12);
            CoreData.DataTbl.Fields.AddNumericField("Mix Level Min(dB)", "", MyNumericDataType.Decimal, -100, 12);
            // The direct-output level fields exist only while direct outputs are enabled. Their
            // count depends on the index mode.
            if (t.EnableDirectOutputs)
            {
                // Clearing runs before the new fields are added, and each new field is flagged
                // with SetDynamicField(true). The direct-output fields therefore form the set this
                // clear is paired with.
                CoreData.DataTbl.Fields.ClearDynamicFields();
                if (t.Index_By == "Bus")
                {
                    // In "Bus" mode three fields are made per input. With N = 2 that is six
                    // fields, "Direct Output 1 Level(dB)" through "Direct Output 2 Level Min(dB)".
                    for (int i = 0; i < t.N; i++)
                    {
                        oField = CoreData.DataTbl.Fields.AddNumericField("Direct Output " + (i + 1).ToString() + " Level(dB)", "", MyNumericDataType.Decimal, -100, 12);
                        oField.EditorIncrement = 0.1m;
                        oField.SetDynamicField(true);
                        oField = CoreData.DataTbl.Fields.AddNumericField("Direct Output " + (i + 1).ToString() + " Level Max(dB)", "", MyNumericDataType.Decimal, -100, 12);
                        oField.SetDynamicField(true);
                        oField = CoreData.DataTbl.Fields.AddNumericField("Direct Output " + (i + 1).ToString() + " Level Min(dB)", "", MyNumericDataType.Decimal, -100, 12);
                        oField.SetDynamicField(true);
                    }
                }
                else if (t.Index_By == "Channel")
                {
                    // In "Channel" mode one Level, one Max and one Min field cover the selected
                    // channel.
                    oField = CoreData.DataTbl.Fields.AddNumericField("Direct Output Level(dB)", "", MyNumericDataType.Decimal, -100, 12);
                    oField.EditorIncrement = 0.1m;
                    oField.SetDynamicField(true);
                    oField = CoreData.DataTbl.Fields.AddNumericField("Direct Output Level Max(dB)", "", MyNumericDataType.Decimal, -100, 12);
                    oField.SetDynamicField(true);
                    oField = CoreData.DataTbl.Fields.AddNumericField("Direct Output Level Min(dB)", "", MyNumericDataType.Decimal, -100, 12);
                    oField.SetDynamicField(true);
                }
            }
            
        }

        public void SetPropsEditorStandard()
        {
            // M counts the outputs and N counts the inputs. The mute rows are set for every output
            // and input before the index mode is read.
            DataStandard t = (DataStandard)this.CoreData;
            for (int i = 0; i < t.M; i++) SetPropEditorCombo("Output " + (i + 1).ToString(), "combo_Mute");
            for (int i = 0; i < t.N; i++) SetPropEditorCombo("Input " + (i + 1).ToString(), "combo_Mute");
            SetPropEditorCombo("Index By", "combo_IndexBy_BusChannel");
            // Any Index_By value other than "Bus" takes the channel branch.
            if (t.Index_By == "Bus")
            {
                // In Bus mode the bus list has M entries, and each of the N inputs gets a Level
                // State row. With M = 4 the key is "combo_Bus_1_4".
                SetPropEditorCombo("Bus", "combo_Bus_1_" + t.M.ToString());
                for (int i = 0; i < t.N; i++) SetPropEditorCombo("Channel " + (i + 1).ToString() + " Level State", "combo_OFFON");
            }
            else
            {
                // In Channel mode the channel list has N entries, and each of the M buses gets a
                // Level State row. The loop bounds swap compared with Bus mode.
                SetPropEditorCombo("Channel", "combo_Channel_1_" + t.N.ToString());
                for (int i = 0; i < t.M; i++) SetPropEditorCombo("Bus " + (i +1).ToString() + " Level State", "combo_OFFON");
            }
            
        }

        public void SetPropsEditorMatrix()
        {
            // Matches SetPropsEditorStandard row for row, but reads its counts from DataMatrix.
            DataMatrix t = (DataMatrix)this.CoreData;
            for (int i = 0; i < t.M; i++) SetPropEditorCombo("Output " + (i + 1).ToString(), "combo_Mute");
            for (int i = 0; i < t.N; i++) SetPropEditorCombo("Input " + (i + 1).ToString(), "combo_Mute");
            SetPropEditorCombo("Index By", "combo_IndexBy_BusChannel");
            if (t.Index_By == "Bus")
            {
                SetPropEditorCombo("Bus", "combo_Bus_1_" + t.M.ToString());
                for (int i = 0; i < t.N; i++) SetPropEditorCombo("Channel " + (i + 1).ToString() + " Level State", "combo_OFFON");
            }
            else
            {
                SetPropEditorCombo("Channel", "combo_Channel_1_" + t.N.ToString());
                for (int i = 0; i < t.M; i++) SetPropEditorCombo("Bus " + (i + 1).ToString() + " Level State", "combo_OFFON");
            }
        }

        public void SetPropsEditorMatrixDelay()
        {
            // Same as SetPropsEditorMatrix, with a Delay State row next to each Level State row.
            DataMatrix t = (DataMatrix)this.CoreData;
            for (int i = 0; i < t.M; i++) SetPropEditorCombo("Output " + (i + 1).ToString(), "combo_Mute");
            for (int i = 0; i < t.N; i++) SetPropEditorCombo("Input " + (i + 1).ToString(), "combo_Mute");
            SetPropEditorCombo("Index By", "combo_IndexBy_BusChannel");
            if (t.Index_By == "Bus")
            {
                SetPropEditorCombo("Bus", "combo_Bus_1_" + t.M.ToString());
                // Bus mode gives each of the N channels two rows. With N = 2 it sets four rows.
                for (int i = 0; i < t.N; i++)
                {
                    SetPropEditorCombo("Channel " + (i + 1).ToString() + " Level State", "combo_OFFON");
                    SetPropEditorCombo("Channel " + (i + 1).ToString() + " Delay State", "combo_OFFON");
                }
            }
            else
            {
                SetPropEditorCombo("Channel", "combo_Channel_1_" + t.N.ToString());
                // Channel mode gives each of the M buses a Level State row and a Delay State row.
                for (int i = 0; i < t.M; i++)
                {
                    SetPropEditorCombo("Bus " + (i + 1).ToString() + " Level State", "combo_OFFON");
                    SetPropEditorCombo("Bus " + (i + 1).ToString() + " Delay State", "combo_OFFON");
                }
            }
        }

        public void SetPropsEditorMatrixStereo()
        {
            // Same row layout as SetPropsEditorMatrix, with counts from DataMatrixStereo.
            DataMatrixStereo t = (DataMatrixStereo)this.CoreData;
            for (int i = 0; i < t.M; i++) SetPropEditorCombo("Output " + (i + 1).ToString(), "combo_Mute");
            for (int i = 0; i < t.N; i++) SetPropEditorCombo("Input " + (i + 1).ToString(), "combo_Mute");
            SetPropEditorCombo("Index By", "combo_IndexBy_BusChannel");
            if (t.Index_By == "Bus")
            {
                SetPropEditorCombo("Bus", "combo_Bus_1_" + t.M.ToString());
                for (int i = 0; i < t.N; i++) SetPropEditorCombo("Channel " + (i + 1).ToString() + " Level State", "combo_OFFON");
            }
            else
            {
                SetPropEditorCombo("Channel", "combo_Channel_1_" + t.N.ToString());
                for (int i = 0; i < t.M; i++) SetPropEditorCombo("Bus " + (i + 1).ToString() + " Level State", "combo_OFFON");
            }
        }

        public void SetPropsEditorMatrixDelayStereo()
        {
            // Same as SetPropsEditorMatrixDelay, with counts from DataMatrixStereo.
            DataMatrixStereo t = (DataMatrixStereo)this.CoreData;
            for (int i = 0; i < t.M; i++) SetPropEditorCombo("Output " + (i + 1).ToString(), "combo_Mute");
            for (int i = 0; i < t.N; i++) SetPropEditorCombo("Input " + (i + 1).ToString(), "combo_Mute");
            SetPropEditorCombo("Index By", "combo_IndexBy_BusChannel");
            if (t.Index_By == "Bus")
            {
                SetPropEditorCombo("Bus", "combo_Bus_1_" + t.M.ToString());
                for (int i = 0; i < t.N; i++)
                {
                    SetPropEditorCombo("Channel " + (i + 1).ToString() + " Level State", "combo_OFFON");
                    SetPropEditorCombo("Channel " + (i + 1).ToString() + " Delay State", "combo_OFFON");
                }
            }
            else
            {
                SetPropEditorCombo("Channel", "combo_Channel_1_" + t.N.ToString());
                for (int i = 0; i < t.M; i++)
                {
                    SetPropEditorCombo("Bus " + (i + 1).ToString() + " Level State", "combo_OFFON");
                    SetPropEditorCombo("Bus " + (i + 1).ToString() + " Delay State", "combo_OFFON");
                }
            }
        }

        public void SetPropsEditorRoomCombiner()
        {
            // Sets combos and locks for the room combiner. Several rows are read-only depending on
            // the data or on run mode.
            DataRoomCombiner t = (DataRoomCombiner)this.CoreData;
            SetPropEditorCombo("LMH Enabled", "combo_NOYES");
            SetPropEditorCombo("OML Enabled", "combo_NOYES");
            EnableProperty("OML Max Open Mics", t.OML_Enabled);
            // The Room selector gets a combo only when there is more than one room. With RoomCount
            // = 3 the key is "combo_Room_1_3".
            if (t.RoomCount > 1) SetPropEditorCombo("Room", "combo_Room_1_" + t.RoomCount.ToString());
            // The room name can be edited at design time but is read-only while the view is in run
            // mode.
            EnableProperty("RoomName", !View.RunMode);
            SetPropEditorCombo("Group", "combo_Group_0_31");
            // Group gets its full list but is always read-only here.
            EnableProperty("Group", false);
            SetPropEditorCombo("Mute In", "combo_Mute");
            SetPropEditorCombo("Mute Out", "combo_Mute");
            SetPropEditorCombo("Mute Source", "combo_Mute");
            SetPropEditorCombo("Source", "combo_Source_1_4");
        }

        public void SetPropsEditorEq()
        {
            // The band count comes from the module prototype's nPara, not from the core data.
            SetPropEditorCombo("Band", "combo_Band_1_" + this.ModuleProto.nPara.ToString()); 
            SetPropEditorCombo("Bypass Band", "combo_NOYES"); 
            SetPropEditorCombo("Bypass All", "combo_NOYES"); 
        }

        public void SetPropsEditorOctave()
        {
            // Unlike SetPropsEditorEq, the band count comes from the data's N.
            DataOctave t = (DataOctave)this.CoreData;
            SetPropEditorCombo("Band", "combo_Band_1_" + t.N.ToString()); 
            SetPropEditorCombo("Bypass Band", "combo_NOYES");
            SetPropEditorCombo("Bypass All", "combo_NOYES"); 
        }


        public void SetPropsEditorFeedback()
        {
            DataFeedback t = (DataFeedback)this.CoreData; 
            SetPropEditorCombo("Band", "combo_Band_1_" + t.N.ToString());
            SetPropEditorCombo("Fix Band", "combo_NOYES"); 
            SetPropEditorCombo("Fix All", "combo_NOYES"); 
            SetPropEditorCombo("Bypass Band", "combo_NOYES");
            SetPropEditorCombo("Bypass All", "combo_NOYES");  
            SetPropEditorCombo("Width", "combo_Width"); 
            // The frequency, gain and bandwidth rows are editable only when all bands are fixed or
            // when the selected band is fixed. With Fix_All false and Fix_Band[BandIndex] true
            // they are enabled. BandIndex must be a valid index into Fix_Band.
            bool b = t.Fix_All || t.Fix_Band[t.BandIndex];
            EnableProperty("Center Frequence (Hz)", b);
            EnableProperty("Filter Gain (dB)", b);
            EnableProperty("Bandwidth (octaves)", b); 
        }

        public void SetPropsEditorHighLowPass()
        {
            DataHighLowPass t = (DataHighLowPass)this.CoreData; 
            // Is48 chooses the alternate slope list, "combo_Filter_Slope2", instead of
            // "combo_Filter_Slope".
            string s = t.Is48 ? "combo_Filter_Slope2" : "combo_Filter_Slope"; 
            SetPropEditorCombo("Filter Type/Slope", s); 
            SetPropEditorCombo("Bypass", "combo_NOYES"); 
        }

        public void SetPropsEditorShelf()
        {
            SetPropEditorCombo("Bypass", "combo_NOYES"); 
        }
        public void SetPropsEditorAllPass()
        {
            DataAllPass t = (DataAllPass)this.CoreData;
            // With no bands, no band combos are set. When N is above zero, the band list length
            // still comes from ModuleProto.nPara.
            if (t.N > 0)
            {
                SetPropEditorCombo("Band", "combo_Band_1_" + this.ModuleProto.nPara.ToString()); 
                SetPropEditorCombo("Bypass Band", "combo_NOYES");  
                SetPropEditorCombo("Bypass All", "combo_NOYES");  
            }
        }
        
        public void SetPropsEditorCrossover()
        {
            DataCrossover t = (DataCrossover)CoreData;
            // The same slope list is used for every filter row of the crossover.
            string s = t.Is48 ? "combo_Filter_Slope2" : "combo_Filter_Slope";
            SetPropEditorCombo("Input", "combo_Mute");  
            SetPropEditorCombo("Low Output", "combo_Mute"); 
            SetPropEditorCombo("Low Output Polarity", "combo_Invert");  
            SetPropEditorCombo("High Output", "combo_Mute");  
            SetPropEditorCombo("High Output Polarity", "combo_Invert");  
            SetPropEditorCombo("Synchronize crossovers", "combo_NOYES");
            SetPropEditorCombo("Low LP Filter Type/Slope", s); 
            SetPropEditorCombo("High HP Filter Type/Slope", s);  
            // The output count decides which extra bands exist. Three outputs add Mid rows, four
            // add Low Mid and Mid High rows, and any other count keeps only the Low and High rows.
            if (this.ModuleProto.nOut == 3)
            {
                SetPropEditorCombo("Mid Output", "combo_Mute");  
                SetPropEditorCombo("Mid Output Polarity", "combo_Invert");  
                SetPropEditorCombo("Mid LP Filter Type/Slope", s);  
                SetPropEditorCombo("Mid HP Filter Type/Slope", s);  
            }
            else if (this.ModuleProto.nOut == 4)
            {
                SetPropEditorCombo("Low Mid Output", "combo_Mute");  
                SetPropEditorCombo("Low Mid Output Polarity", "combo_Invert");  
                SetPropEditorCombo("Mid High Output", "combo_Mute");  
                SetPropEditorCombo("Mid High Output Polarity", "combo_Invert");  
                SetPropEditorCombo("Low Mid LP Filter Type/Slope", s);  
                SetPropEditorCombo("Low Mid HP Filter Type/Slope", s);  
                SetPropEditorCombo("Mid High LP Filter Type/Slope", s);  
                SetPropEditorCombo("Mid High HP Filter Type/Slope", s);  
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
        #endregion

        #region SM6000

        /// <summary>
        /// After the three combos, seven numeric fields with ranges and steps are added to
        /// CoreData's table, and this happens on every call.
        /// </summary>
        public void SetPropsEditorAgc()
        {
            SetPropEditorCombo("Limiter", "combo_OFFON"); 
            SetPropEditorCombo("Bypass", "combo_NOYES"); 
            SetPropEditorCombo("Speech", "combo_OFFON"); 
            TField oField = CoreData.DataTbl.Fields.AddNumericField("Target Level(dBu)", "", MyNumericDataType.Single, -20, 20);
            oField.EditorIncrement = 0.1m;
            oField = CoreData.DataTbl.Fields.AddNumericField("Minimum Threshold(dBu)", "", MyNumericDataType.Single, -30, 20);
            oField.EditorIncrement = 0.1m;
            // Hold time is an integer field from 0 to 350000 that steps by 100.
            oField = CoreData.DataTbl.Fields.AddNumericField("Hold Time(s)", "", MyNumericDataType.Int32, 0, 350000);
            oField.EditorIncrement = 100;
            oField = CoreData.DataTbl.Fields.AddNumericField("Maximum Attenuation(dB)", "", MyNumericDataType.Single, 0, 30);
            oField.EditorIncrement = 0.1m;
            oField = CoreData.DataTbl.Fields.AddNumericField("Maximum Gain(dB)", "", MyNumericDataType.Single, 0, 30);
            oField.EditorIncrement = 0.1m;
            oField = CoreData.DataTbl.Fields.AddNumericField("Maximum Gain Adjustment Rate(dB/s)", "", MyNumericDataType.Single, 0, 15);
            oField.EditorIncrement = 0.1m;
            oField = CoreData.DataTbl.Fields.AddNumericField("Minimum SNR(dB)", "", MyNumericDataType.Single, 10, 50);
            oField.EditorIncrement = 0.1m;
        }
        public void SetPropsEditorRouter()
        {
            // Reads IndexBy here, a different member from the Index_By used by other modules.
            DataRouter t = (DataRouter)this.CoreData; 
            SetPropEditorCombo("Index By", "combo_IndexBy_OutInputs"); 
            // In "Outputs" mode you choose one of nOut outputs and toggle each of the N inputs. In
            // the other mode you choose one of nIn inputs and toggle each of the M outputs.
            if (t.IndexBy == "Outputs")
            {
                SetPropEditorCombo("Outputs", "combo_Output_1_" + ModuleProto.nOut.ToString()); 
                for (int i = 0; i < t.N; i++) SetPropEditorCombo("Input " + (i+1).ToString(), "combo_OFFON");
            }
            else
            {
                SetPropEditorCombo("Inputs", "combo_Input_1_" + ModuleProto.nIn.ToString());
                for (int i = 0; i < t.M; i++) SetPropEditorCombo("Output " + (i+1).ToString(), "combo_OFFON");
            }
            
        }
        public void SetPropsEditorSource()
        {
            DataSource t = (DataSource)this.CoreData;
            // Both ranges come from the prototype's input count. With nIn = 4 the keys are
            // "combo_Source_1_4" and "combo_1_4".
            SetPropEditorCombo("Selected Source", "combo_Source_1_" + ModuleProto.nIn.ToString()); 
            SetPropEditorCombo("Channel", "combo_1_" + ModuleProto.nIn.ToString()); 
        }

        public void SetPropsEditorSourceStereo()
        {
            DataSourceStereo t = (DataSourceStereo)(this.CoreData);
            // Both ranges use the data's stereo input count rather than the prototype's nIn.
            SetPropEditorCombo("Selected Source", "combo_Source_1_" + t.InputCount_Stereo.ToString());
            SetPropEditorCombo("Channel", "combo_1_" + t.InputCount_Stereo.ToString());
        }

        public void SetPropsEditorDelay()
        {
            SetPropEditorCombo("Units", "combo_Units"); 
            SetPropEditorCombo("Bypass", "combo_NOYES"); 
            // Delay Time (ms) is always made read-only here.
            EnableProperty("Delay Time (ms)", false);
        }
        #endregion
	}


}
