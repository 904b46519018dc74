/*
 * Builds and caches DevExpress repository editors (combo boxes, spin edits, color and font
 * editors) for grid cells that edit module attributes, and converts between enum labels and their
 * indexes. Every item built here goes into one static PersistentRepository keyed by item name, so
 * each Get method first looks an item up by name and builds one only on a miss. Combo lists come
 * from the EnumDef table, from CAttrOptionsLib option sets (with {1~N} placeholders expanded per
 * count), or from names that encode a count or a fixed list after a known prefix. Init must run
 * before any lookup, because it is the only place the repository is created, and it also prebuilds
 * a combo for each option set not flagged Contains1_N.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraVerticalGrid;
using RENRITIA.Utils;
using log4net;
using log4net.Config;
using Node.Comm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using IXRATOR;

namespace IXRATOR
{
    /// <summary>
    /// The EnumDef table lives on the instance while the repository is static, so every instance
    /// reads and adds to the same items.
    /// </summary>
    public class CRepositoryLib
    {
        /// <summary>
        /// Each row is {DT or null, combo name, labels}, and a label's position is the value index
        /// used by IndexOfEnum and EnumItem. Rows with a null DT can be found only by combo name,
        /// through IndexOfEnum(string, string) and CreateRepositoryItemCombo(string), never by DT.
        /// </summary>
        private object[] EnumDef =new object[]{
            new object[]{ DT._enum_NOYES, "combo_NOYES", new string[]{"NO", "YES"}},
            new object[]{ DT._enum_Mute, "combo_Mute", new string[]{"Unmuted", "Muted"}},
            new object[]{ DT._enum_OFFON, "combo_OFFON", new string[]{"OFF", "ON"}},

             new object[]{ null, "combo_IndexBy_OutInputs", new string[]{"Outputs", "Inputs"}},
            new object[]{ null, "combo_IndexBy_BusChannel", new string[]{"Bus", "Channel"}},
            new object[]{ null, "combo_IndexBy_BusChannelLogicout", new string[]{"Bus", "Channel","Logic Out"}},

            new object[]{DT._enum_Units, "combo_Units", new string[]{"milliseconds", "centimeters", "meters", "inches", "feet"}},

            new object[]{DT._enum_Sweep_Interval, "combo_Sweep_Interval", new string[]{"1 octave", "2/3 octave", "1/3 octave", "1/6 octave", "1/12 octave", "Narrow Band"}},
            new object[]{ DT._enum_Invert, "combo_Invert", new string[]{"Normal", "Inverted"}},
            new object[]{ DT._enum_Filter_Type_Slope, "combo_Filter_Slope", new string[]{"L-R 12", "L-R 24", "BW 6", "BW 12", "BW 18", "BW 24"}},
            new object[]{ DT._enum_Filter_Type_Slope2, "combo_Filter_Slope2", new string[]{"L-R 12", "L-R 24", "L-R 36", "L-R 48","BW 6", "BW 12", "BW 18", "BW 24", "BW 30", "BW 36", "BW 42", "BW 48"}},
            new object[]{ DT._enum_Width, "combo_Width", new string[]{"Narrow", "Wide"}},
        
            new object[]{ DT._enum_Direct_Output, "combo_DirectOutput", new string[]{"Post Gate/Pre Nom", "Post Gate/Post Nom"}},

            new object[]{ DT._enum_NR, "combo_NR", new string[]{"Low", "Soft", "Medium", "Aggressive"}},
            new object[]{ DT._enum_NR_Off, "combo_NR_Off", new string[]{"Off", "Low", "Soft", "Medium", "Aggressive"}},
            new object[]{ DT._enum_Non_linear_processing, "combo_Nonlinear", new string[]{"OFF", "Soft", "Medium", "Aggressive"}},
            new object[]{ DT._enum_Logic, "combo_Logic", new string[]{"Follow Gate", "ON", "OFF"}},
            new object[]{ DT._enum_In_Audio, "combo_In_Audio", new string[]{"None", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L",
                                                           "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z",
                                                           "a", "b", "c", "d", "e", "f"}},
            new object[]{DT._enum_Ramp_Rate, "combo_Ramp_Rate", new string[]{"100", "200", "300", "400", "500", "600", "700", "800", "900", "1000"}},

            new object[]{DT._enum_Set, "combo_Set", new string[]{"Reset", "Set"}},

            new object[]{null, "combo_Preset", new string[]{"0000: None"}},

            new object[]{null, "combo_AEC", new string[]{"AEC", "NR", "Bypass"}},
            new object[]{null, "combo_TextAlignment", new string[]{"Left", "Center", "Right"}}
            };

        /// <summary>
        /// Holds every editor built here, looked up by Name; only Init creates it, so any method
        /// that reads or adds to it needs Init to have run.
        /// </summary>
        static PersistentRepository persistentRepository;
        static CRepositoryLib _lib;
        /// <summary>
        /// Creates an instance on first use if Init has not run, but that path neither creates the
        /// repository nor prebuilds any combos.
        /// </summary>
        public static CRepositoryLib Instance
        {
            get
            {
                if (_lib == null)
                    _lib = new CRepositoryLib();
                return CRepositoryLib._lib;
            }
        }
        /// <summary>
        /// Calling Init again replaces both the instance and the repository, so items built earlier
        /// are no longer found by name.
        /// </summary>
        public static void Init()
        {
            CRepositoryLib._lib = new CRepositoryLib();
            persistentRepository = new PersistentRepository();
            CRepositoryLib._lib.CreateRepository();
        }

        /// <summary>
        /// Option sets flagged Contains1_N depend on a count and are skipped here;
        /// CreateRepositoryItemCombo(string, int) builds them on demand, one item per count.
        /// </summary>
        private void CreateRepository()
        {
            RepositoryItemComboBox repositoryItemCombo;
            foreach (CAttrOptions a in CAttrOptionsLib.DictAttrOptions.Values)
            {
                if (a.Contains1_N)
                {
                    continue;
                }
                repositoryItemCombo = new RepositoryItemComboBox();
                // DisableTextEditor lets the user pick only from the list and not type a value.
                repositoryItemCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                repositoryItemCombo.Name = a.Name.ToLower();
                repositoryItemCombo.Items.AddRange(a.Optiions);
                persistentRepository.Items.Add(repositoryItemCombo);
            }

        }
        /// <summary>
        /// Maps a displayed label back to its index for a DT. Returns -1 when the DT's row exists
        /// but the label is not in it, and 0 when no row has that DT or a mic-logic label matches
        /// none of the forms below.
        /// </summary>
        public int IndexOfEnum(string s, DT dt)
        {
            // Mic-logic lists depend on the channel count, so they are not in EnumDef and the
            // index is computed: "None" is 0, "Last Mic Hold" is 1 and "Channel 1" is 2. A
            // non-numeric suffix after "Channel " makes int.Parse throw.
            if (dt == DT._enum_Mic_Logic)
            {
                if (s == "None")
                    return 0;
                if (s == "Last Mic Hold")
                    return 1;
                if (s.StartsWith("Channel "))
                {
                    int l = int.Parse(s.Substring("Channel ".Length));
                    return l + 1;
                }
            }
            else
            {
                // Only rows that carry a DT take part, and the first row whose DT matches decides
                // the result.
                foreach (Object[] o in EnumDef)
                {
                    if (o[0] != null)
                    {
                        DT t = (DT)o[0];
                        if (t == dt)
                        {
                            string[] items = (string[])o[2];
                            int index = Array.IndexOf(items, s);
                            return index;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Same mapping keyed by combo name, so it also reaches rows whose DT is null; for example
        /// "NR" under combo_AEC gives 1.
        /// </summary>
        public int IndexOfEnum(string s, string comboName)
        {
            if (comboName.StartsWith("combo_MicLogic_1_"))
            {
                if (s == "None")
                    return 0;
                if (s == "Last Mic Hold")
                    return 1;
                if (s.StartsWith("Channel "))
                {
                    // Here too "Channel 3" maps to 4, after None (0) and Last Mic Hold (1).
                    int l = int.Parse(s.Substring("Channel ".Length));
                    return l + 1;
                }
            }
            else
            {
                // Names are compared exactly, so a counted name such as combo_Channel_1_8 matches
                // no row here and yields 0.
                foreach (Object[] o in EnumDef)
                {
                    string repositoryName = (string)o[1];
                    if (comboName == repositoryName)
                    {
                        string[] items = (string[])o[2];
                        int index = Array.IndexOf(items, s);
                        return index;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Inverse of IndexOfEnum(string, DT): returns the label at the index, or an empty string
        /// when the index is out of range or no row has that DT.
        /// </summary>
        public string EnumItem(DT dt, int index)
        {
            // For mic logic, index 4 gives "Channel 3"; a negative index falls through to the
            // empty string at the end.
            if (dt == DT._enum_Mic_Logic)
            {
                if (index == 0)
                    return "None";
                if (index == 1)
                    return "Last Mic Hold";
                if (index > 1)
                {
                    return "Channel " + (index - 1);
                }
            }
            else
            {
                foreach (Object[] o in EnumDef)
                {
                    if (o[0] != null)
                    {
                        DT t = (DT)o[0];
                        if (t == dt)
                        {
                            string[] items = (string[])o[2];
                            if (index >= 0 && index < items.Length)
                                return items[index];
                            else
                                return "";
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Builds a combo from a name that encodes its list. Counted prefixes read the number after
        /// the prefix, so combo_Band_1_4 gives Band 1 to Band 4; fixed names give a set list; any
        /// other name is looked up by exact match in EnumDef. Returns null and adds nothing when no
        /// case applies.
        /// </summary>
        RepositoryItemComboBox CreateRepositoryItemCombo(string name)
        {

            string[] names = null;
     
            // Prefixes are tested with StartsWith in this order and the first match wins; a suffix
            // that is not an integer makes int.Parse throw.
            if (name.StartsWith("combo_1_"))
            {
                int n = int.Parse(name.Substring("combo_1_".Length));

                names = new string[n];
                for (int i = 0; i < n; i++)
                {
                    names[i] = "Channel "+ (i+1);
                }
            }
            else if (name.StartsWith("combo_Band_1_"))
            {
                int n = int.Parse(name.Substring("combo_Band_1_".Length));

                names = new string[n];
                for (int i = 0; i < n; i++)
                {
                    names[i] = "Band " + (i+1);
                }
            }
            else if (name.StartsWith("combo_Input_1_"))
            {
                int n = int.Parse(name.Substring("combo_Input_1_".Length));

                names = new string[n];
                for (int i = 0; i < n; i++)
                {
                    names[i] = "Input " + (i + 1);
                }
            }
            else if (name.StartsWith("combo_Output_1_"))
            {
                int n = int.Parse(name.Substring("combo_Output_1_".Length));

                names = new string[n];
                for (int i = 0; i < n; i++)
                {
                    names[i] = "Output " + (i + 1);
                }
            }
            else if (name.StartsWith("combo_Channel_1_"))
            {
                int n = int.Parse(name.Substring("combo_Channel_1_".Length));

                names = new string[n];
                for (int i = 0; i < n; i++)
                {
                    names[i] = "Channel " + (i + 1);
                }
            }
            else if (name.StartsWith("combo_Bus_1_"))
            {
                int n = int.Parse(name.Substring("combo_Bus_1_".Length));

                names = new string[n];
                for (int i = 0; i < n; i++)
                {
                    names[i] = "Bus " + (i + 1);
                }
            }
            else if (name.StartsWith("combo_MicLogic_1_"))
            {
                // Mic logic gets two leading entries, so n = 2 gives None, Last Mic Hold, Channel
                // 1, Channel 2, whose positions match the mapping in IndexOfEnum and EnumItem.
                int n = int.Parse(name.Substring("combo_MicLogic_1_".Length));

                names = new string[n+2];
                names[0] = "None";
                names[1] = "Last Mic Hold";
                for (int i = 0; i < n; i++)
                {
                    names[i+2] = "Channel " + (i + 1);
                }
            }

            else if (name.StartsWith("combo_Gate_1_"))
            {
                int n = int.Parse(name.Substring("combo_Gate_1_".Length));

                names = new string[n];
                for (int i = 0; i < n; i++)
                {
                    names[i] = "Gate " + (i + 1);
                }
            }
            else if (name.StartsWith("combo_Source_1_"))
            {
                // n + 1 entries with None first, so combo_Source_1_3 gives None, Source1, Source2,
                // Source3 and each source's number equals its index.
                int n = int.Parse(name.Substring("combo_Source_1_".Length));

                names = new string[n+1];
                names[0] = "None";
                for (int i = 1; i <=n ; i++)
                {
                    names[i] = "Source" + (i);
                }
            }
            else if (name.StartsWith("combo_Room_1_"))
            {
                int n = int.Parse(name.Substring("combo_Room_1_".Length));

                names = new string[n];
                for (int i = 0; i < n; i++)
                {
                    names[i] = "Room" + (i + 1);
                }
            }
            else if (name.StartsWith("combo_0_6_12_18"))
            {
                names = new string[] { "0", "6", "12", "18" };
            }
            else if (name.StartsWith("combo__31_0_6_12_18_24"))
            {
                names = new string[] { "-31", "0", "6", "12",  "18", "24" };
            }
            else if (name.StartsWith("combo_0_6__66"))
            {
                names = new string[] { "0", "6", "12", "18","24", "30", "36", "42", "48", "54", "60", "66" };
            }
            else if (name.StartsWith("combo_0_6__15"))
            {
                names = new string[] { "0", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15" };
            }
            else if (name.StartsWith("combo_Group_0_"))
            {
                // Also n + 1 entries, starting at Group0, so combo_Group_0_2 gives Group0, Group1,
                // Group2.
                int n = int.Parse(name.Substring("combo_Group_0_".Length));

                names = new string[n + 1];
                names[0] = "Group0";
                for (int i = 1; i <= n ; i++)
                    names[i] = "Group" + (i);
            }

            else
            {
                // The loop does not stop at a match, so if a name appeared in more than one row
                // the last row would win.
                foreach (Object[] o in EnumDef)
                {
                    string repositoryName = (string)o[1];
                    if(name == repositoryName)
                    {
                        names = (string[])o[2];
                    }
                }
            }

            if (names == null)
                return null;

            RepositoryItemComboBox repositoryItemCombo = new RepositoryItemComboBox();
            repositoryItemCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repositoryItemCombo.Items.AddRange(names);
            // The full name is the repository key, so GetRepositoryItemCombo(string) finds this
            // item on later calls instead of building another.
            repositoryItemCombo.Name = name;
            // CycleOnDblClick makes a double-click step to the next item; DropDownRows shows up to
            // 16 rows before the list scrolls.
            repositoryItemCombo.CycleOnDblClick = true;
            repositoryItemCombo.DropDownRows = 16;

            persistentRepository.Items.Add(repositoryItemCombo);

            return repositoryItemCombo;
        }
        /// <summary>
        /// The preset combo gets no Name, so name lookups never find it and each call adds a
        /// further item to the repository.
        /// </summary>
        public RepositoryItemComboBox CreateRepositoryItemCombo(BindingList<CPresetRec> presets)
        {
            if (presets == null)
                return null;

            RepositoryItemComboBox repositoryItemCombo = new RepositoryItemComboBox();
            repositoryItemCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            string[] presetNames = UtilPreset.GetCombinePresetNames(presets);
            repositoryItemCombo.Items.AddRange(presetNames);
            repositoryItemCombo.CycleOnDblClick = true;
            repositoryItemCombo.DropDownRows = 16;
            persistentRepository.Items.Add(repositoryItemCombo);
            return repositoryItemCombo;
        }

        /// <summary>
        /// Expands each option containing {1~N} into n entries: options {"None", "Input {1~N}"}
        /// with n = 3 give None, Input 1, Input 2, Input 3. Returns null for an unknown name, an
        /// option set not flagged Contains1_N, or n &lt;= 0.
        /// </summary>
        RepositoryItem CreateRepositoryItemCombo(string name, int n)
        {
            if (!CAttrOptionsLib.DictAttrOptions.ContainsKey(name))
                return null;

            CAttrOptions attOp = CAttrOptionsLib.DictAttrOptions[name];

            if (!attOp.Contains1_N)
                return null;

            if (n <= 0)
                return null;

            List<string> names = new List<string>();
            string[] ss = CAttrOptionsLib.DictAttrOptions[name].Optiions;
            for(int i=0; i< ss.Length; i++)
            {
                if (ss[i].Contains("{1~N}"))
                {
                    for (int j=1; j<=n; j++)
                    {
                        names.Add(ss[i].Replace("{1~N}", j.ToString()));
                    }
                }
                else
                    names.Add(ss[i]);
            }

            RepositoryItemComboBox repositoryItemCombo = new RepositoryItemComboBox();
            repositoryItemCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repositoryItemCombo.Items.AddRange(names.ToArray());
            // Named name|n so each count gets its own cached item.
            repositoryItemCombo.Name = name + "|" + n;

            persistentRepository.Items.Add(repositoryItemCombo);
            return repositoryItemCombo;
        }

        /// <summary>
        /// Adds only the Value of each pair, in list order, so the combo shows the labels and the
        /// integer keys are not kept on the item.
        /// </summary>
        RepositoryItemComboBox CreateRepositoryItemCombo(string name, TIntKeyValueList oComboBoxFillItems)
        {

            RepositoryItemComboBox repositoryItemCombo = new RepositoryItemComboBox();
            repositoryItemCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            for (int i = 0; i < oComboBoxFillItems.Count(); i++)
            {
                repositoryItemCombo.Items.Add(oComboBoxFillItems[i].Value);
            }
            repositoryItemCombo.Name = name;
            persistentRepository.Items.Add(repositoryItemCombo);
            return repositoryItemCombo;
        }
        /// <summary>
        /// A cached item of any kind wins over the prefix rules; on a miss, a spin name builds or
        /// reuses a spin editor with index 0 and step 1.
        /// </summary>
        public RepositoryItem GetRepositoryItem(string name)
        {
           RepositoryItem repositoryItemCombo = persistentRepository.Items[name];
           if (repositoryItemCombo != null)
               return repositoryItemCombo;

            else if (name.StartsWith("spin"))
            {
                return GetRepositoryItemSpin(name);
            }
            else if (name.StartsWith("color"))
            {
                // Color and font editors are created fresh on every call and never stored in the
                // repository.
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
            return GetRepositoryItemSpin(name, 0, 1.0M);
        }
        /// <summary>
        /// Same as GetRepositoryItem(string), but passes spinIndex and the step through to the spin
        /// editor.
        /// </summary>
        public RepositoryItem GetRepositoryItem(string name,int spinIndex, decimal fIncrement)
        {
            RepositoryItem repositoryItemCombo = persistentRepository.Items[name];
            if (repositoryItemCombo != null)
            {
                return repositoryItemCombo;
            }
            else if (name.StartsWith("spin"))
            {
                return GetRepositoryItemSpin(name, spinIndex,fIncrement);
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
        /// Reads the editor's kind and range from the name's underscore-separated parts:
        /// spin_f_0_10 gives a float editor from 0 to 10, spin_0_100 an integer editor from 0 to
        /// 100, and a name without underscores an integer editor with no range set.
        /// </summary>
        public RepositoryItemSpinEdit GetRepositoryItemSpin(string name, int spinIndex, decimal fIncrement)
        {
            string itemName = name + spinIndex;
            RepositoryItemSpinEdit repositoryItemSpin = persistentRepository.Items[itemName] as RepositoryItemSpinEdit;
            if (repositoryItemSpin != null)
                return repositoryItemSpin;


            
            bool isFloat = false;
            bool hasMinMax = false;
            decimal min = 0, max = 0;
            if (name.Contains('_'))
            {
                string[] ss = name.Split('_');
                // A float name with other than four parts, or an integer name with other than
                // three, sets no range; decimal.Parse throws on a part that is not a number.
                if (ss[1] == "f")
                {
                    isFloat = true;
                    if (ss.Length == 4)
                    {
                        hasMinMax = true;
                        min = decimal.Parse(ss[2]);
                        max = decimal.Parse(ss[3]);
                    }
                }
                else
                {
                    if (ss.Length == 3)
                    {
                        hasMinMax = true;
                        min = decimal.Parse(ss[1]);
                        max = decimal.Parse(ss[2]);
                    }
                }
            }
            return GetRepositoryItemSpin(name, spinIndex, isFloat, hasMinMax, min, max, fIncrement);
        }

        /// <summary>
        /// Delegates with decimalDigits 0.
        /// </summary>
        public RepositoryItemSpinEdit GetRepositoryItemSpin(string name, int spinIndex, bool isFloat, bool hasMinMax, decimal min, decimal max, decimal fIncrement)
        {
            return GetRepositoryItemSpin(name, spinIndex, isFloat, hasMinMax, min, max, fIncrement, 0);
        }
        /// <summary>
        /// The cache key joins name, spinIndex and decimalDigits with '|'. An existing item is changed in place,
        /// so every grid that shares it sees the new float mode, range and step.
        /// </summary>
        public RepositoryItemSpinEdit GetRepositoryItemSpin(string name, int spinIndex, bool isFloat, bool hasMinMax, decimal min, decimal max,decimal fIncrement, int decimalDigits)
        {
            // With name spin_f_0_10, spinIndex 2 and decimalDigits 1 the key is spin_f_0_10|2|1;
            // decimalDigits only changes the key here and is not applied to the editor.
            string itemName = name + "|" + spinIndex + "|" + decimalDigits;
            RepositoryItemSpinEdit repositoryItemSpin = persistentRepository.Items[itemName] as RepositoryItemSpinEdit;
            if (repositoryItemSpin == null)
            {
                repositoryItemSpin = new RepositoryItemSpinEdit();
                repositoryItemSpin.Name = itemName;
                // AllowNullInput is set only when the item is first made, so the editor accepts a
                // null value.
                repositoryItemSpin.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
                persistentRepository.Items.Add(repositoryItemSpin);
            }
            if(repositoryItemSpin.IsFloatValue!=isFloat)
                repositoryItemSpin.IsFloatValue = isFloat;
            // Without a range, the MinValue and MaxValue already on the shared item stay as they
            // were.
            if (hasMinMax)
            {
                repositoryItemSpin.MinValue = min;
                repositoryItemSpin.MaxValue = max;
            }

            if (repositoryItemSpin.Increment != fIncrement)
                repositoryItemSpin.Increment = fIncrement;   
    
            return repositoryItemSpin;
        }
        

        /// <summary>
        /// Attached to combos built through GetRepositoryItemCombo; it acts only when the editor's
        /// parent is a PropertyGridControl and does nothing in other hosts.
        /// </summary>
        void PropertyComBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                ComboBoxEdit cb = sender as ComboBoxEdit;
                PropertyGridControl propertyGrid = cb.Parent as PropertyGridControl;
                if (propertyGrid != null)
                {

                    propertyGrid.PostEditor();//Attention: 下拉框里如果选中了和当前一样的值，不会触发PropertyValueChanged，所以在此直接提交编辑值
                }
            }
        }

        /// <summary>
        /// The cast assumes any item stored under this name is a combo. The handler is attached
        /// only when the item is first built, so repeated calls never attach it twice.
        /// </summary>
        public RepositoryItemComboBox GetRepositoryItemCombo(string name)
        {
            if (persistentRepository.Items[name] != null)
                return (RepositoryItemComboBox)persistentRepository.Items[name];

            RepositoryItemComboBox repositoryItemCombo = CreateRepositoryItemCombo(name);
            repositoryItemCombo.SelectedIndexChanged += PropertyComBox_SelectedIndexChanged;
            return repositoryItemCombo;
        }
        public RepositoryItem GetRepositoryItemCombo(string name, int n)
        {
            // Lower-casing matches the names CreateRepository gave its items and the keys used for
            // the option lookup; for a Contains1_N set with count 8 the cached item is named
            // name|8.
            name = name.ToLower();
            if (!CAttrOptionsLib.DictAttrOptions.ContainsKey(name))
                return null;

            CAttrOptions attOp=CAttrOptionsLib.DictAttrOptions[name];

            if( attOp.Contains1_N)
            {
                if (n <= 0)
                    return null;

                if (persistentRepository.Items[name + "|" + n] != null)
                    return persistentRepository.Items[name+"|"+n];

                RepositoryItemComboBox repositoryItemCombo = (RepositoryItemComboBox)CreateRepositoryItemCombo(name, n);
                repositoryItemCombo.SelectedIndexChanged += PropertyComBox_SelectedIndexChanged;
                return repositoryItemCombo;
            }
            else
            {
                // Option sets without the Contains1_N flag are the ones CreateRepository prebuilt,
                // found here by the lower-cased name.
                if (persistentRepository.Items[name] != null)
                    return persistentRepository.Items[name];

                RepositoryItemComboBox repositoryItemCombo = (RepositoryItemComboBox)CreateRepositoryItemCombo(name, n);
                repositoryItemCombo.SelectedIndexChanged += PropertyComBox_SelectedIndexChanged;
                return repositoryItemCombo;
            }
        }

        /// <summary>
        /// Cached by name only, so after the first call any later list passed with the same name is
        /// ignored; no SelectedIndexChanged handler is attached on this path.
        /// </summary>
        public RepositoryItemComboBox GetRepositoryItemCombo(string name, TIntKeyValueList oComboBoxFillItems)
        {
            if (persistentRepository.Items[name] != null)
                return (RepositoryItemComboBox)persistentRepository.Items[name];

            return CreateRepositoryItemCombo(name, oComboBoxFillItems);
        }
    }
}
