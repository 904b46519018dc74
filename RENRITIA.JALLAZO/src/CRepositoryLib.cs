/*
 * Builds, caches and reconfigures DevExpress editor items (combo boxes and spin, text, button,
 * color and font editors) in one static PersistentRepository. It also maps enum display strings to
 * list positions and back. Init must run first: it creates the repository and fills it with a
 * combo for each fixed option set from CAttrOptionsLib. The Get methods then look up an item by
 * its Name and create one only when that lookup fails. Combo contents come from name patterns that
 * encode a count, from the EnumDef table, from {1~N} option templates, or from a field's fill
 * items. Field-driven editors are named by per-type slot counters that GetRepositoryItemByField
 * advances and ResetLastEditorIndexes zeroes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENRITIA.Interfaces;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Repository;
using Node.Comm;

namespace RENRITIA.JALLAZO
{
    public class CRepositoryLib
    {
        /// <summary>
        /// The DevExpress value of a field's mask setting, by name; Default when the editor has no
        /// such value.
        /// </summary>
        private static T ToDevExpressEnum<T>(System.Enum value) where T : struct
        {
            T result;
            // TryParse matches by member name only, so the source enum and T need not share
            // numeric values, and the two-argument overload is case-sensitive: a member spelled
            // differently in T also yields default(T).
            return System.Enum.TryParse(value.ToString(), out result) ? result : default(T);
        }

        /// <summary>
        /// Stays null until Init runs, and the Create and Get methods dereference it, so Init has
        /// to run before any editor is requested; reading Instance alone does not create it.
        /// </summary>
        static DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository = null;
        static CRepositoryLib _lib = null;
        /// <summary>
        /// Lazily creates an instance when none exists, but the repository itself is only built by
        /// Init.
        /// </summary>
        public static CRepositoryLib Instance
        {
            get
            {
                if (_lib == null)
                    _lib = new CRepositoryLib();
                return _lib;
            }
        }
        /// <summary>
        /// The order matters: the new repository must exist before CreateRepository adds items to
        /// it. Calling Init again drops the previous repository and every editor cached in it.
        /// </summary>
        public static void Init()
        {
            _lib = new CRepositoryLib();

            persistentRepository = new DevExpress.XtraEditors.Repository.PersistentRepository();
            _lib.CreateRepository();
        }

        /// <summary>
        /// Per-type slot counters that GetRepositoryItemByField uses to name field editors
        /// ("Spin_0", "Combox_0", ...). They are static, so they are shared by every instance.
        /// </summary>
        static int LastSpinIndex = 0;
        static int LastComboxIndex = 0;
        static int LastFontEditorIndex = 0;
        static int LastColorEditorIndex = 0;
        static int LastTextEditIndex = 0;
        static int LastMaskEditIndex = 0;
        static int LastButtonEditIndex = 0;
        /// <summary>
        /// Zeroing the counters makes the next pass over a field set reuse the same named slot
        /// items from index 0, which are then reconfigured, instead of adding new ones.
        /// </summary>
        public static void ResetLastEditorIndexes()
        {
            LastSpinIndex = 0;
            LastComboxIndex = 0;
            LastFontEditorIndex = 0;
            LastColorEditorIndex = 0;
            LastTextEditIndex = 0;
            LastMaskEditIndex = 0;
            LastButtonEditIndex = 0;
        }
        /// <summary>
        /// Adds one combo for each option set whose options have no {1~N} template; those with a
        /// template are built later per count by CreateRepositoryItemCombo(name, n).
        /// </summary>
        private void CreateRepository()
        {
            foreach (CAttrOptions item in CAttrOptionsLib.DictAttrOptions.Values)
            {
                if (item.Contains1_N)
                    continue;

                DevExpress.XtraEditors.Repository.RepositoryItemComboBox combo = new RepositoryItemComboBox();
                combo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                // Names are lower-cased here because GetRepositoryItemCombo(name, n) lower-cases
                // its argument before looking the item up.
                combo.Name = item.Name.ToLower();
                combo.Items.AddRange(item.Optiions);
                persistentRepository.Items.Add(combo);
            }
        }

        /// <summary>
        /// Mic logic values have no table row and are computed: "None" gives 0, "Last Mic Hold"
        /// gives 1, and "Channel 3" gives 4. Other types use the first EnumDef row with that DT,
        /// and Array.IndexOf returns -1 when the string is not in its list. An unknown DT or an
        /// unmatched mic string gives 0, the same as the first entry.
        /// </summary>
        public int IndexOfEnum(string s, DT dt)
        {
            if (dt == DT._enum_Mic_Logic)
            {
                if (s == "None") return 0;
                else if (s == "Last Mic Hold") return 1;
                else if (s.StartsWith("Channel "))
                {
                    // int.Parse throws a FormatException when the text after "Channel " is not a
                    // whole number.
                    int s2 = int.Parse(s.Substring("Channel ".Length));
                    return s2 + 1;
                }
            }
            else
            {
                // Rows whose DT slot is null are skipped, so they can only be matched through the
                // combo-name overload.
                foreach (Object[] o in EnumDef)
                {
                    if (o[0] != null)
                    {
                        DT dt2 = (DT)o[0];
                        if (dt2 == dt)
                        {
                            string[] sl = (string[])o[2];
                            int n = Array.IndexOf(sl, s);
                            return n;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Any combo name beginning with "combo_MicLogic_1_" uses the computed mapping, whatever
        /// channel count follows the prefix. Other names are matched exactly against the second
        /// column of EnumDef, which also reaches the rows that have no DT.
        /// </summary>
        public int IndexOfEnum(string s, string comboName)
        {
            if (comboName.StartsWith("combo_MicLogic_1_"))
            {
                if (s == "None") return 0;
                else if (s == "Last Mic Hold") return 1;
                else if (s.StartsWith("Channel "))
                {
                    // With a combo-name lookup the index in the combo list is returned: "Channel 3"
                    // gives 4.
                    int s2 = int.Parse(s.Substring("Channel ".Length));
                    return s2 + 1;
                }
            }
            else
            {
                foreach (Object[] o in EnumDef)
                {
                    string sComboName = (string)o[1];
                    if (comboName == sComboName)
                    {
                        string[] sl = (string[])o[2];
                        int n = Array.IndexOf(sl, s);
                        return n;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Inverse of IndexOfEnum for a DT: for mic logic 0 gives "None", 1 gives "Last Mic Hold"
        /// and 4 gives "Channel 3"; a negative index falls through to "". For table types an index
        /// outside the list also gives "".
        /// </summary>
        public string EnumItem(DT dt, int index)
        {
            if (dt == DT._enum_Mic_Logic)
            {
                if (index == 0) return "None";
                else if (index == 1) return "Last Mic Hold";
                else if (index > 1)
                {
                    return "Channel " + (index - 1).ToString();
                }
            }
            else
            {
                foreach (Object[] o in EnumDef)
                {
                    if (o[0] != null)
                    {
                        DT dt2 = (DT)o[0];
                        if (dt2 == dt)
                        {
                            string[] sl = (string[])o[2];
                            if (index >= 0 && index < sl.Length)
                                return sl[index];
                            else
                                return "";
                        }
                    }
                }
            }

            return "";

        }

        /// <summary>
        /// Builds a combo whose items are encoded in its name. The count-based prefixes parse the
        /// number after the prefix; for example, "combo_Band_1_4" yields "Band 1" through "Band 4".
        /// Fixed-list names follow, and anything else is looked up in EnumDef. int.Parse throws
        /// when the suffix is not numeric.
        /// </summary>
        private RepositoryItemComboBox CreateRepositoryItemCombo(string name)
        {
            string[] sl = null;
            if (name.StartsWith("combo_1_"))
            {
                int nCount = int.Parse(name.Substring("combo_1_".Length));
                sl = new string[nCount];
                for (int i = 0; i < nCount; i++)
                {
                    sl[i] = "Channel " + (i + 1).ToString();
                }
            }
            else if (name.StartsWith("combo_Band_1_"))
            {
                int nCount = int.Parse(name.Substring("combo_Band_1_".Length));
                sl = new string[nCount];
                for (int i = 0; i < nCount; i++)
                {
                    sl[i] = "Band " + (i + 1).ToString();
                }
            }
            else if (name.StartsWith("combo_Input_1_"))
            {
                int nCount = int.Parse(name.Substring("combo_Input_1_".Length));
                sl = new string[nCount];
                for (int i = 0; i < nCount; i++)
                {
                    sl[i] = "Input " + (i + 1).ToString();
                }
            }
            else if (name.StartsWith("combo_Output_1_"))
            {
                int nCount = int.Parse(name.Substring("combo_Output_1_".Length));
                sl = new string[nCount];
                for (int i = 0; i < nCount; i++)
                {
                    sl[i] = "Output " + (i + 1).ToString();
                }
            }
            else if (name.StartsWith("combo_Channel_1_"))
            {
                int nCount = int.Parse(name.Substring("combo_Channel_1_".Length));
                sl = new string[nCount];
                for (int i = 0; i < nCount; i++)
                {
                    sl[i] = "Channel " + (i + 1).ToString();
                }
            }
            else if (name.StartsWith("combo_Bus_1_"))
            {
                int nCount = int.Parse(name.Substring("combo_Bus_1_".Length));
                sl = new string[nCount];
                for (int i = 0; i < nCount; i++)
                {
                    sl[i] = "Bus " + (i + 1).ToString();
                }
            }
            else if (name.StartsWith("combo_MicLogic_1_"))
            {
                // Two extra leading entries keep the positions in step with IndexOfEnum.
                // "combo_MicLogic_1_3" gives None, Last Mic Hold, Channel 1, Channel 2, Channel 3,
                // so "Channel 3" sits at index 4.
                int nCount = int.Parse(name.Substring("combo_MicLogic_1_".Length));
                sl = new string[nCount + 2];
                sl[0] = "None";
                sl[1] = "Last Mic Hold";
                for (int i = 0; i < nCount; i++)
                {
                    sl[i + 2] = "Channel " + (i + 1).ToString();
                }
            }
            else if (name.StartsWith("combo_Gate_1_"))
            {
                int nCount = int.Parse(name.Substring("combo_Gate_1_".Length));
                sl = new string[nCount];
                for (int i = 0; i < nCount; i++)
                {
                    sl[i] = "Gate " + (i + 1).ToString();
                }
            }
            else if (name.StartsWith("combo_Source_1_"))
            {
                int nCount = int.Parse(name.Substring("combo_Source_1_".Length));
                // One extra slot holds "None" at index 0, and the sources follow without a space:
                // "combo_Source_1_2" gives None, Source1, Source2.
                sl = new string[nCount + 1];
                sl[0] = "None";
                for (int i = 1; i <= nCount; i++)
                {
                    sl[i] = "Source" + i.ToString();
                }
            }
            else if (name.StartsWith("combo_Room_1_"))
            {
                int nCount = int.Parse(name.Substring("combo_Room_1_".Length));
                sl = new string[nCount];
                for (int i = 0; i < nCount; i++)
                {
                    sl[i] = "Room" + (i + 1).ToString();
                }
            }
            else if (name.StartsWith("combo_0_6_12_18"))
                sl = new string[] { "0", "6", "12", "18" };
            else if (name.StartsWith("combo__31_0_6_12_18_24"))
                sl = new string[] { "-31", "0", "6", "12", "18", "24" };
            else if (name.StartsWith("combo_0_6__66"))
                sl = new string[] { "0", "6", "12", "18", "24", "30", "36", "42", "48", "54", "60", "66" };
            else if (name.StartsWith("combo_0_6__15"))
                sl = new string[] { "0", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15" };
            else if (name.StartsWith("combo_Group_0_"))
            {
                int nCount = int.Parse(name.Substring("combo_Group_0_".Length));
                // Group0 comes first, so "combo_Group_0_2" yields three entries: Group0, Group1,
                // Group2.
                sl = new string[nCount + 1];
                sl[0] = "Group0";
                for (int i = 1; i <= nCount; i++)
                    sl[i] = "Group" + i.ToString();
            }
            else
            {
                // The loop has no break, so when several rows carry the same combo name the last
                // one supplies the list.
                foreach (Object[] o in EnumDef)
                {
                    string sComboName = (string)o[1];
                    if (name == sComboName)
                    {
                        sl = (string[])o[2];
                    }
                }
            }

            // A name matching no pattern and no table row produces no item and adds nothing to the
            // repository.
            if (sl == null)
                return null;

            RepositoryItemComboBox a = new RepositoryItemComboBox();
            a.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            a.Items.AddRange(sl);
            // Giving the item the full name lets a later GetRepositoryItemCombo(name) find it in
            // the repository instead of building it again.
            a.Name = name;
            a.CycleOnDblClick = true;
            a.DropDownRows = 16;
            persistentRepository.Items.Add(a);

            return a;
        }

        /// <summary>
        /// Lists the combined preset names from UtilPreset. The item gets no Name, so name lookups
        /// in the repository never return it, and each call adds another item.
        /// </summary>
        public RepositoryItemComboBox CreateRepositoryItemCombo(System.ComponentModel.BindingList<CPresetRec> presets)
        {
            if (presets == null)
                return null;
            RepositoryItemComboBox a = new RepositoryItemComboBox();
            a.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            string[] combinePresetNames = UtilPreset.GetCombinePresetNames(presets);
            a.Items.AddRange(combinePresetNames);
            a.CycleOnDblClick = true;
            a.DropDownRows = 16;
            persistentRepository.Items.Add(a);

            return a;
        }

        /// <summary>
        /// Expands {1~N} templates for a count. An option "Input {1~N}" with n = 3 becomes "Input
        /// 1", "Input 2", "Input 3", and other options are copied in place, so the order is kept.
        /// It returns null when the name is unknown, its options have no template, or n is zero or
        /// negative.
        /// </summary>
        private RepositoryItem CreateRepositoryItemCombo(string name, int n)
        {
            if (!CAttrOptionsLib.DictAttrOptions.ContainsKey(name))
                return null;

            if (!CAttrOptionsLib.DictAttrOptions[name].Contains1_N)
                return null;
            else if (n <= 0)
                return null;

            List<string> optionList = new List<string>();
            string[] Optiions = CAttrOptionsLib.DictAttrOptions[name].Optiions;

            #region 将选项列表的 "combo_Input_{1~N} "类型处理得到combo_Input_24类型的选项列表
            for (int i = 0; i < Optiions.Length; i++)
            {
                if (Optiions[i].Contains("{1~N}"))
                {
                    for (int j = 1; j <= n; j++)
                    {
                        optionList.Add(Optiions[i].Replace("{1~N}", j.ToString()));
                    }
                }
                else
                    optionList.Add(Optiions[i]);
            }
            #endregion

            RepositoryItemComboBox  a = new RepositoryItemComboBox();
            a.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            a.Items.AddRange(optionList.ToArray());
            // The count is part of the key, so option sets with different counts are cached as
            // separate items, for example "combo_input|24" and "combo_input|8".
            a.Name = name + "|" + n.ToString();      // like combo_Input_24
            persistentRepository.Items.Add(a);

            return a;
        }

        /// <summary>
        /// Only the Value of each pair becomes an item, in list order, so the selected index is a
        /// position in the list rather than the pair's key.
        /// </summary>
        private RepositoryItemComboBox CreateRepositoryItemCombo(string name, TIntKeyValueList oComboBoxFillItems)
        {
            RepositoryItemComboBox a = new RepositoryItemComboBox();
            a.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            for (int i = 0; i < oComboBoxFillItems.Count(); i++)
            {
                a.Items.Add(oComboBoxFillItems[i].Value);
            }
			
			a.Name = name;
            
            persistentRepository.Items.Add(a);

            return a;
        }

        /// <summary>
        /// Builds a combo for a field from its fill values. The field's ComboBoxEditable flag
        /// decides the final text style: Standard lets the user type, HideTextEditor allows
        /// selection only.
        /// </summary>
        private RepositoryItemComboBox CreateRepositoryItemCombo(string sName, TField oField)
        {
            RepositoryItemComboBox a = new RepositoryItemComboBox();
            a.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            for (int i = 0; i < oField.ComboBoxFillItems.Count(); i++)
            {
                a.Items.Add(oField.ComboBoxFillItems[i].Value);
            }
			
			a.Name = sName;
            a.CycleOnDblClick = true;
            a.DropDownRows = 16;

            if (oField.ComboBoxEditable)
                a.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            else
                a.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

            persistentRepository.Items.Add(a);
            return a;
        }

        /// <summary>
        /// An item already registered under the name wins. Otherwise a "spin" prefix goes to the
        /// spin builder with index 0 and increment 0.1, and a "color" or "font" prefix gets a fresh
        /// editor that is not added to the repository. Any other name gives null.
        /// </summary>
        public RepositoryItem GetRepositoryItem(string name)
        {
            RepositoryItem a = persistentRepository.Items[name];
            if (a != null)
                return a;

            if (name.StartsWith("spin"))
            {
                return GetRepositoryItemSpin(name);
            }
            else if (name.StartsWith("color"))
            {
                return new RepositoryItemColorEdit();
            }
            else if (name.StartsWith("font"))
            {
                return new RepositoryItemFontEdit();
            }

            return null;
        }


        public RepositoryItemSpinEdit GetRepositoryItemSpin(string name)
        {
            return GetRepositoryItemSpin(name, 0, 0.1M);
        }

        /// <summary>
        /// Same routing as GetRepositoryItem(name), but the spin index and increment are passed
        /// through to the spin builder.
        /// </summary>
        public RepositoryItem GetRepositoryItem(string name, int spinIndex, decimal fIncrement)
        {
            RepositoryItem a = persistentRepository.Items[name];
            if (a != null)
                return a;

            if (name.StartsWith("spin"))
            {
                return GetRepositoryItemSpin(name, spinIndex, fIncrement);
            }
            else if (name.StartsWith("color"))
            {
                return new RepositoryItemColorEdit();
            }
            else if (name.StartsWith("font"))
            {
                return new RepositoryItemFontEdit();
            }

            return null;
        }

        /// <summary>
        /// Reads the spin settings from the name split on '_'. "spin_f_0_10" is a float editor
        /// ranging from 0 to 10, "spin_0_100" is an integer editor ranging from 0 to 100, and
        /// "spin_f" is a float editor with no range. Any other part count sets no range, and
        /// decimal.Parse throws on non-numeric bounds. The first lookup uses name and index joined
        /// with no separator.
        /// </summary>
        public RepositoryItemSpinEdit GetRepositoryItemSpin(string name, int spinIndex, decimal fIncrement)
        {
            string sRepositoryItemName = name + spinIndex.ToString();

            RepositoryItemSpinEdit oEditor = persistentRepository.Items[sRepositoryItemName] as RepositoryItemSpinEdit;
            if (oEditor != null)
                return oEditor;

            //isFloat
            bool isFloat = false;
            if (name.Contains("_"))
            {
                string[] parts = name.Split('_');
                // Splitting a name that contains '_' yields at least two parts, so parts[1] always
                // exists here.
                if (parts[1] == "f")
                {
                    isFloat = true;
                }
            }

            //hasMinMax
            bool hasMinMax = false;

            //min
            //max
            decimal min = 0;
            decimal max = 0;
            if (name.Contains("_"))
            {
                string[] parts = name.Split('_');
                if (parts[1] == "f")
                {
                    if (parts.Length == 4)
                    {
                        hasMinMax = true;
                        min = decimal.Parse(parts[2]);
                        max = decimal.Parse(parts[3]);
                    }
                }
                else
                {
                    if (parts.Length == 3)
                    {
                        hasMinMax = true;
                        min = decimal.Parse(parts[1]);
                        max = decimal.Parse(parts[2]);
                    }
                }
            }

            return GetRepositoryItemSpin(name, spinIndex, isFloat, hasMinMax, min, max, fIncrement);
        }

        public RepositoryItemSpinEdit GetRepositoryItemSpin(string name, int spinIndex, bool isFloat, bool hasMinMax, decimal min, decimal max, decimal fIncrement)
        {
            return GetRepositoryItemSpin(name, spinIndex, isFloat, hasMinMax, min, max, fIncrement, 0);
        }

        /// <summary>
        /// Reuses or creates the item under its key and then applies the settings on every call, so
        /// a cached item takes the caller's float mode and increment. When hasMinMax is false the
        /// item keeps whatever range it had before. AllowNullInput is set only when the item is
        /// created.
        /// </summary>
        public RepositoryItemSpinEdit GetRepositoryItemSpin(string name, int spinIndex, bool isFloat, bool hasMinMax, decimal min, decimal max, decimal fIncrement, int decimalDigits)
        {
            // The key joins name, index and digits with '|'. "spin_f_0_10", index 2 and digits 0
            // give "spin_f_0_10|2|0".
            string sRepositoryItemName = name + "|" + spinIndex.ToString() + "|" + decimalDigits.ToString();

            //Detect
            RepositoryItemSpinEdit a = persistentRepository.Items[sRepositoryItemName] as RepositoryItemSpinEdit;
            if (a == null)
            {
                a = new RepositoryItemSpinEdit();
                a.Name = sRepositoryItemName;
                a.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                persistentRepository.Items.Add(a);
            }

            //set isFloat
            if (a.IsFloatValue != isFloat)
                a.IsFloatValue = isFloat;

            //set Min/Max
            if (hasMinMax)
            {
                a.MinValue = min;
                a.MaxValue = max;
            }

            //set Increment
            if (a.Increment != fIncrement)
                a.Increment = fIncrement;

            return a;
        }

        /// <summary>
        /// Slot editor for spin fields, reused across fills. The regex mask, which accepts an
        /// optional minus, digits and an optional fraction, is set only on creation. The range is
        /// reset every call: a field with MinLtd off and MaxLtd on at 50 gets 0 to 50, and with
        /// both limits off it gets 0 to 100. The Tag points at the current field.
        /// </summary>
        private RepositoryItemSpinEdit GetRepositoryItemSpin(TField oField, int nSpinIndex)
        {
            string sRepositoryItemName = "Spin_" + nSpinIndex.ToString();

            //Detect
            RepositoryItemSpinEdit a = persistentRepository.Items[sRepositoryItemName] as RepositoryItemSpinEdit;
            if (a == null)
            {
                a = new RepositoryItemSpinEdit();
                a.Name = sRepositoryItemName;
                a.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                persistentRepository.Items.Add(a);

                a.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                a.Mask.EditMask = "-?\\d+(\\.\\d*)?";
                a.Mask.UseMaskAsDisplayFormat = true;
            }

            a.IsFloatValue = true;

            //set Min/Max
            if (oField.MinLtd.TurnOn)
                a.MinValue = oField.MinLtd.NumericValue;
            else
                a.MinValue = decimal.Zero;

            if (oField.MaxLtd.TurnOn)
                a.MaxValue = oField.MaxLtd.NumericValue;
            else
                a.MaxValue = 100M;

            //set Increment
            if (a.Increment != oField.EditorIncrement)
                a.Increment = oField.EditorIncrement;

            a.Tag = oField;

            return a;
        }

        /// <summary>
        /// Slot editor for mask-edit fields, named after the slot index. When the field's editor
        /// type is et5_MaskEdit, its mask settings are copied on each call, so a reused slot takes
        /// the new field's mask. DevExpress enum values are mapped by member name through
        /// ToDevExpressEnum.
        /// </summary>
        private RepositoryItemTextEdit GetRepositoryItemTextEdit(TField oField, int nTextEditIndex)
        {
            string sRepositoryItemName = "textEdit_" + nTextEditIndex.ToString();

            //Detect
            RepositoryItemTextEdit a = persistentRepository.Items[sRepositoryItemName] as RepositoryItemTextEdit;
            if (a == null)
            {
                a = new RepositoryItemTextEdit();
                a.Name = sRepositoryItemName;
                a.AutoHeight = false;
                persistentRepository.Items.Add(a);
            }

            if (oField.EditorTypeOnPropertyGrid == MyEditorType.et5_MaskEdit)
            {
                a.Mask.AutoComplete = ToDevExpressEnum<DevExpress.XtraEditors.Mask.AutoCompleteType>(oField.Mask.AutoComplete);
                a.Mask.EditMask = oField.Mask.EditMask;
                a.Mask.MaskType = ToDevExpressEnum<DevExpress.XtraEditors.Mask.MaskType>(oField.Mask.MaskType);
                a.Mask.ShowPlaceHolders = oField.Mask.ShowPlaceHolders;              
            }   
            a.Tag = oField;
            return a;
        }

        /// <summary>
        /// Slot editor for button fields. The click handler is attached only when the item is
        /// created, so reuse does not stack handlers. Each call retags every button with the
        /// current field, so a click is routed to the field now shown in that slot.
        /// </summary>
        private RepositoryItemButtonEdit GetRepositoryItemButtonEdit(TField oField, int nButtonEditIndex)
        {
            string sRepositoryItemName = "buttonEdit_" + nButtonEditIndex.ToString();

            //Detect
            RepositoryItemButtonEdit a = persistentRepository.Items[sRepositoryItemName] as RepositoryItemButtonEdit;
            if (a == null)
            {
                a = new RepositoryItemButtonEdit();
                a.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                a.Name = sRepositoryItemName;
                a.AutoHeight = false;
                a.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(ButtonEdit_ButtonClick);
                persistentRepository.Items.Add(a);
            }

            for (int i = 0; i < a.Buttons.Count; i++)
            {
                a.Buttons[i].Tag = oField;
            }

            a.Tag = oField;
            return a;
        }

        /// <summary>
        /// Finds the owning field through the pressed button's Tag and raises that field's button
        /// event with the editing control as sender. Buttons without a TField tag are ignored.
        /// </summary>
        private void ButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e != null && e.Button != null)
            {
                TField o = e.Button.Tag as TField;
                if (o != null)
                {
                    o.RaiseButtonEditClickEvent(sender, o);
                }
            }
        }

        /// <summary>
        /// Returns the cached item when one exists. Otherwise it builds the item from its name and
        /// hooks the selection handler once, on creation. The cast assumes the item registered
        /// under that name is a combo box.
        /// </summary>
        public RepositoryItemComboBox GetRepositoryItemCombo(string name)
        {
            if (persistentRepository.Items[name] != null)
                return (RepositoryItemComboBox)persistentRepository.Items[name];
            RepositoryItemComboBox ret = this.CreateRepositoryItemCombo(name);
            ret.SelectedIndexChanged += new EventHandler(PropertyComBox_SelectedIndexChanged);
            return ret;
        }

        /// <summary>
        /// Posts the combo's value to the property grid as soon as the selection changes, without
        /// waiting for the editor to lose focus. The post happens only when the combo sits directly
        /// inside a PropertyGridControl.
        /// </summary>
        void PropertyComBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                DevExpress.XtraEditors.ComboBoxEdit oComboBox = sender as DevExpress.XtraEditors.ComboBoxEdit;
                DevExpress.XtraVerticalGrid.PropertyGridControl oPropertyGridControl = oComboBox.Parent as DevExpress.XtraVerticalGrid.PropertyGridControl;
                if (oPropertyGridControl != null)
                {
                    oPropertyGridControl.PostEditor();
                }
            }
        }

        /// <summary>
        /// Picks the editor kind from the field's editor type and gives it the next free slot of
        /// that kind. After a reset, two spin fields and then a combo field get Spin_0, Spin_1 and
        /// Combox_0. An unknown type returns null and advances no counter.
        /// </summary>
        public RepositoryItem GetRepositoryItemByField(TField oField)
        {
            RepositoryItem oEditor = null;

            switch (oField.EditorTypeOnPropertyGrid)
            {
                case MyEditorType.et1_Null:
                    oEditor = null;   // null means RowEditorType.ButtonEdit 
                    LastTextEditIndex++;                                                                                                           
                    break;
                case MyEditorType.et6_ColorEdit:
                    oEditor = GetRepositoryItemColorEdit(oField, LastColorEditorIndex);
                    LastColorEditorIndex++;
                    break;
                case MyEditorType.et7_FontEdit:
                    oEditor = GetRepositoryItemFontEdit(oField, LastFontEditorIndex);
                    LastFontEditorIndex++;
                    break;
                case MyEditorType.et2_Spin:
                    oEditor = GetRepositoryItemSpin(oField, LastSpinIndex);
                    LastSpinIndex++;
                    break;
                case MyEditorType.et3_Combo:
                    oEditor = GetRepositoryItemCombo(oField, LastComboxIndex);
                    LastComboxIndex++;
                    break;
                case MyEditorType.et5_MaskEdit:
                    oEditor = GetRepositoryItemTextEdit(oField, LastMaskEditIndex);
                    LastMaskEditIndex++;
                    break;
                case MyEditorType.et4_ButtonEdit:
                    oEditor = GetRepositoryItemButtonEdit(oField, LastButtonEditIndex);
                    LastButtonEditIndex++;
                    break;
                default:
                    oEditor = null;
                    break;
            }

            return oEditor;
        }

        /// <summary>
        /// Lower-casing makes the key match the names CreateRepository registered. Option sets with
        /// a template are cached per count under "name|n", and n must be positive. Other sets
        /// return the item Init already created under the plain name.
        /// </summary>
        public RepositoryItem GetRepositoryItemCombo(string name, int n)
        {
            name = name.ToLower();
            if (!CAttrOptionsLib.DictAttrOptions.ContainsKey(name))
                return null;

            CAttrOptions o = CAttrOptionsLib.DictAttrOptions[name];
            if (o.Contains1_N)
            {
                if (n <= 0)
                    return null;
                else if (persistentRepository.Items[name + "|" + n.ToString()] != null)
                    return persistentRepository.Items[name + "|" + n.ToString()];
                RepositoryItemComboBox ret = (RepositoryItemComboBox)this.CreateRepositoryItemCombo(name, n);
                ret.SelectedIndexChanged += new EventHandler(PropertyComBox_SelectedIndexChanged);
                return ret;
            }
            else
            {
                if (persistentRepository.Items[name] != null)
                    return persistentRepository.Items[name];
                RepositoryItemComboBox ret = (RepositoryItemComboBox)this.CreateRepositoryItemCombo(name, n);
                ret.SelectedIndexChanged += new EventHandler(PropertyComBox_SelectedIndexChanged);
                return ret;
            }
        }


        /// <summary>
        /// Reuses an item of that name or builds one from the fill list. Unlike the other combo
        /// getters, no selection handler is attached here.
        /// </summary>
        public RepositoryItemComboBox GetRepositoryItemCombo(string name, TIntKeyValueList oComboBoxFillItems)
        {
            if (persistentRepository.Items[name] != null)
                return (RepositoryItemComboBox)persistentRepository.Items[name];
            return this.CreateRepositoryItemCombo(name, oComboBoxFillItems);
        }
   

        /// <summary>
        /// Slot combo for fields. A cached slot is refilled: its items are cleared and reloaded
        /// from the current field and its text style is reset, while DropDownRows and the selection
        /// handler stay from creation. A new slot is built from the field and hooked once. The Tag
        /// always points at the current field.
        /// </summary>
        private RepositoryItemComboBox GetRepositoryItemCombo(TField oField, int nComboIndex)
        {
            string sRepositoryItemName = "Combox_" + nComboIndex.ToString();

            //Detect
            RepositoryItemComboBox oEditor = null;
            if (persistentRepository.Items[sRepositoryItemName] != null)
            {
                oEditor = (RepositoryItemComboBox)persistentRepository.Items[sRepositoryItemName];
                oEditor.Items.Clear();
                if (oField.ComboBoxEditable)
                    oEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                else
                    oEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

                for (int i = 0; i < oField.ComboBoxFillItems.Count(); i++)
                {
                    oEditor.Items.Add(oField.ComboBoxFillItems[i].Value);
                }
            }
            else
            {
                oEditor = this.CreateRepositoryItemCombo(sRepositoryItemName, oField);
                if (oEditor != null)
                {
                    oEditor.SelectedIndexChanged += new EventHandler(PropertyComBox_SelectedIndexChanged);
                }
            }

            oEditor.Tag = oField;

            return oEditor;
        }

        /// <summary>
        /// Slot color editor, created once per index and then returned unchanged; the field does
        /// not alter its settings.
        /// </summary>
        private RepositoryItemColorEdit GetRepositoryItemColorEdit(TFieldBase oField, int nEditorIndex)
        {
            string sRepositoryItemName = "ColorEdit_" + nEditorIndex.ToString();

            //Detect
            RepositoryItemColorEdit a = persistentRepository.Items[sRepositoryItemName] as RepositoryItemColorEdit;
            if (a == null)
            {
                a = new RepositoryItemColorEdit();
                a.Name = sRepositoryItemName;
                persistentRepository.Items.Add(a);             
            }
            return a;
        }
        /// <summary>
        /// Slot font editor, created once per index and returned as-is, just like the color slots.
        /// </summary>
        private RepositoryItemFontEdit GetRepositoryItemFontEdit(TFieldBase oField, int nEditorIndex)
        {
            string sRepositoryItemName = "FontEdit_" + nEditorIndex.ToString();

            //Detect
            RepositoryItemFontEdit a = persistentRepository.Items[sRepositoryItemName] as RepositoryItemFontEdit;
            if (a == null)
            {
                a = new RepositoryItemFontEdit();
                a.Name = sRepositoryItemName;
                persistentRepository.Items.Add(a);
            }
            return a;
        }

        /// <summary>
        /// Each row holds the DT (or null), the combo name and the display strings, and an item's
        /// position in its array is its index value. For example, in combo_Logic "OFF" is index 2.
        /// Rows with a null DT can only be found by combo name.
        /// </summary>
        object[] EnumDef = new object[]{
                                   new object[]{DT._enum_NOYES,                      "combo_NOYES",                       new string[] {"NO", "YES"}},
                                   new object[]{DT._enum_Mute,                       "combo_Mute",                        new string[] {"Unmuted", "Muted"}},
                                   new object[]{DT._enum_OFFON,                      "combo_OFFON",                       new string[] {"OFF", "ON"}},
                                   //Special Handling
                                   new object[]{null,                                "combo_IndexBy_OutInputs",           new string[] {"Outputs", "Inputs"}},
                                   new object[]{null,                                "combo_IndexBy_BusChannel",          new string[] {"Bus", "Channel"}},
                                   new object[]{null,                                "combo_IndexBy_BusChannelLogicout",  new string[] {"Bus", "Channel", "Logic Out"}},
                                   
                                   new object[]{DT._enum_Units,                      "combo_Units",                       new string[] {"milliseconds", "centimeters", "meters", "inches", "feet"}},
                                   new object[]{DT._enum_Sweep_Interval,             "combo_Sweep_Interval",              new string[] {"1 octave", "2/3 octave", "1/3 octave", "1/6 octave", "1/12 octave", "Narrow Band"}},                   
                                   new object[]{DT._enum_Invert,                     "combo_Invert",                      new string[] {"Normal", "Inverted"}},
                                   new object[]{DT._enum_Filter_Type_Slope,          "combo_Filter_Slope",                new string[] {"L-R 12", "L-R 24", "BW 6", "BW 12", "BW 18", "BW 24"}},
                                   new object[]{DT._enum_Filter_Type_Slope2,         "combo_Filter_Slope2",               new string[] {"L-R 12", "L-R 24", "L-R 36", "L-R 48", "BW 6", "BW 12", "BW 18", "BW 24", "BW 30", "BW 36", "BW 42", "BW 48"}},
                                   new object[]{DT._enum_Width,                      "combo_Width",                       new string[] {"Narrow", "Wide"}},
                                   new object[]{DT._enum_Direct_Output,              "combo_DirectOutput",                new string[] {"Post Gate/Pre Nom", "Post Gate/Post Nom"}},
                                   new object[]{DT._enum_NR,                         "combo_NR",                          new string[] {"Low", "Soft", "Medium", "Aggressive"}},
                                   new object[]{DT._enum_NR_Off,                     "combo_NR_Off",                      new string[] {"Off", "Low", "Soft", "Medium", "Aggressive"}},
                                   new object[]{DT._enum_Non_linear_processing,      "combo_Nonlinear",                   new string[] {"OFF", "Soft", "Medium", "Aggressive"}},
                                   new object[]{DT._enum_Logic,                      "combo_Logic",                       new string[] {"Follow Gate", "ON", "OFF"}},
                                   new object[]{DT._enum_In_Audio,                   "combo_In_Audio",                    new string[] {"None","A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z", "a", "b", "c", "d", "e", "f" }},
                                   new object[]{DT._enum_Ramp_Rate,                  "combo_Ramp_Rate",                   new string[] {"100", "200", "300", "400", "500", "600", "700", "800", "900", "1000"}},
                                   new object[]{DT._enum_Set,                        "combo_Set",                         new string[] {"Reset", "Set"}},
                                   new object[]{null,                                "combo_Preset",                      new string[] {"0000: None"}},
                                   new object[]{null,                                "combo_AEC",                         new string[] {"AEC","NR","Bypass"}},
                                   new object[]{null,                                "combo_TextAlignment",                       new string[] {"Left","Center","Right"}}
      
        };

    }
}
