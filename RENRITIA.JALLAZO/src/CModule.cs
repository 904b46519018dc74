/*
 * Holds one processing module: its prototype (type and channel counts), its core data, its diagram
 * node, its design view and the property grid showing it. The grid reads properties through
 * ICustomTypeDescriptor, which serves a cached collection built from descriptors that
 * CreateProperties registers through ClearProperties and AddProperty. Every change of type or
 * channel count ends in ChangeTypeAndNum, which updates the prototype, resizes the node ports, the
 * core data and the preset copies of this module, then rebuilds the properties and notifies the
 * view. GetModuleLevels returns level names paired with short IDs, and the status and DSP methods
 * pass their work to the view's connected client or to CoreData.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using RENRITIA.Core.Modules;
using RENRITIA.DrawLib;
using RENRITIA.JALLAZO.Extends;
using Node;
using Node.Comm;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using RENRITIA.Upgrade.JALLAZO;
using RENRITIA.Core;

namespace RENRITIA.JALLAZO
{
    [Serializable]
    public partial class CModule : ICustomTypeDescriptor, IReadWriteDSP
    {
        /// <summary>
        /// Fixed list of ten layout and appearance attribute names, kept in this order.
        /// </summary>
        private List<string> DisplayAttrNames = new List<string>() { 
            "Left",
            "Top",
            "Width",
            "Height",
            "Text",
            "Font",
            "BackColor",
            "TextColor",
            "BorderColor",
            "BorderWidth"
        };
        /// <summary>
        /// Presets that include this module, kept without duplicates by AttachPreset and
        /// DetachPreset; ChangeTypeAndNum walks it to resize each preset's copy of this module's
        /// data.
        /// </summary>
        public List<CPresetRec> ListIncludePreset;
        public CDataBase CoreData;
        /// <summary>
        /// The three descriptor stores are not serialized, so they are null after deserialization
        /// until ClearProperties recreates the dictionary and list.
        /// </summary>
        [NonSerialized()]
        private List<ModulePropertyDescriptor> _pdList;
        /// <summary>
        /// Keyed by the lower-cased property name, which makes lookups case-insensitive.
        /// </summary>
        [NonSerialized()]
        private Dictionary<string, ModulePropertyDescriptor> _pdDict;
        /// <summary>
        /// Cached collection returned by GetProperties; ClearProperties resets it to null so the
        /// next call builds it again from _pdList.
        /// </summary>
        [NonSerialized()]
        private PropertyDescriptorCollection _pdColl;

        /// <summary>
        /// Type and channel counts; the nIn, nOut, nTop, nBottom and nPara properties read and
        /// write it directly.
        /// </summary>
        public CModuleProto ModuleProto;
        private int _ID;
        public CModuleNode Node;
        [NonSerialized]
        public ControlDesignView View;
        public ModuleGroup Group;
        public bool HasEmbedForm;
        public PointF PointFOnView;
        public bool EnabledForCompile;

        [NonSerialized]
        public PropertyGridControl propertyGrid;
        /// <summary>
        /// Builds two parallel arrays, names in element 0 and short IDs in element 1, where entry i
        /// of one matches entry i of the other. An extended database fills both lists itself and
        /// skips every type branch. A type that matches no branch returns two empty arrays. Any
        /// branch edited here must add exactly one ID for each name, in the same order.
        /// </summary>
        public object[] GetModuleLevels()
        {
            List<string> list = new List<string>();
            List<short> list2 = new List<short>();
            // This test comes first, so an extended database overrides the type-based tables below
            // even for types listed there.
            if ((CoreData != null) && CoreData.IsExtendDatabase)
            {
                TDataBaseExtend extend = (TDataBaseExtend)CoreData;
                extend.FillModuleLevels(list, list2);
            }
            else if (ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel)
            {
                for (int i = 0; i < 10; i++)
                {
                    list.Add("Input " + (i + 1).ToString() + " Level");
                    list2.Add((short)(0xa22 + i));
                }
            }
            else if (ModuleProto.ModuleType == EnumModuleType.DM_Output_6_Channel)
            {
                for (int j = 0; j < 6; j++)
                {
                    list.Add("Output " + (j + 1).ToString() + " Level");
                    list2.Add((short)(0xcd1 + j));
                }
            }
            else if (ModuleProto.ModuleType == EnumModuleType.USB_Input)
            {
                for (int k = 0; k < 2; k++)
                {
                    list.Add("Input " + (k + 1).ToString() + " Level");
                    list2.Add((short)(0xa22 + k));
                }
            }
            else if (ModuleProto.ModuleType == EnumModuleType.USB_Output)
            {
                for (int m = 0; m < 2; m++)
                {
                    list.Add("Output " + (m + 1).ToString() + " Level");
                    list2.Add((short)(0xcd1 + m));
                }
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto)
            {
                // Auto mixer: one entry per input from nIn, then one mix level. With nIn = 3 the
                // IDs are 0xa22, 0xa23, 0xa24 and then 0xb9d.
                for (int n = 0; n < ModuleProto.nIn; n++)
                {
                    list.Add("Input " + (n + 1).ToString() + " Level");
                    list2.Add((short)(0xa22 + n));
                }
                list.Add("Mix Level");
                list2.Add((short)0xb9d);
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
            {
                // Direct output levels appear only when the gain-sharing data has direct outputs
                // enabled; the mix level is always added.
                if (((DataAutoGainSharing)CoreData).EnableDirectOutputs)
                {
                    for (int num4 = 0; num4 < ModuleProto.nIn; num4++)
                    {
                        list.Add("Direct Output " + (num4 + 1).ToString() + " Level");
                        list2.Add((short)(0x10a9 + num4));
                    }
                }
                list.Add("Mix Level");
                list2.Add((short)0x1046);
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Standard)
            {
                for (int num5 = 0; num5 < ModuleProto.nIn; num5++)
                {
                    list.Add("Level In " + (num5 + 1).ToString());
                    list2.Add((short)(0xa22 + num5));
                }
                for (int num6 = 0; num6 < ModuleProto.nOut; num6++)
                {
                    list.Add("Level Out " + (num6 + 1).ToString());
                    list2.Add((short)(0xc91 + num6));
                }
            }
            else if ((ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix) || (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay))
            {
                for (int num7 = 0; num7 < ModuleProto.nIn; num7++)
                {
                    list.Add("Level In " + (num7 + 1).ToString());
                    list2.Add((short)(0xa22 + num7));
                }
                for (int num8 = 0; num8 < ModuleProto.nOut; num8++)
                {
                    list.Add("Level Out " + (num8 + 1).ToString());
                    list2.Add((short)(0xc91 + num8));
                }
                // Crosspoint IDs use a stride of 0x18 per input row: input 2, output 3 (num9 = 1,
                // num10 = 2) gives 0x42c + 0x18 + 2 = 0x446. Rows stay distinct only while nOut is
                // at most 0x18 (24).
                for (int num9 = 0; num9 < ModuleProto.nIn; num9++)
                {
                    for (int num10 = 0; num10 < ModuleProto.nOut; num10++)
                    {
                        list.Add("XPoint Level " + (num9 + 1).ToString() + "," + (num10 + 1).ToString());
                        list2.Add((short)(0x42c + (num9 * 0x18) + num10));
                    }
                }
            }
            else if ((ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_Stereo) || (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay_Stereo))
            {
                for (int num11 = 0; num11 < ModuleProto.nIn; num11++)
                {
                    list.Add("Level In " + (num11 + 1).ToString());
                    list2.Add((short)(0xa22 + num11));
                }
                for (int num12 = 0; num12 < ModuleProto.nOut; num12++)
                {
                    list.Add("Level Out " + (num12 + 1).ToString());
                    list2.Add((short)(0xc91 + num12));
                }
                for (int num13 = 0; num13 < ModuleProto.nIn; num13++)
                {
                    for (int num14 = 0; num14 < ModuleProto.nOut; num14++)
                    {
                        list.Add("XPoint Level " + (num13 + 1).ToString() + "," + (num14 + 1).ToString());
                        list2.Add((short)(0x42c + (num13 * 0x18) + num14));
                    }
                }
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner)
            {
                // Room combiner: all three loops count rooms from nOut, and nIn is not used. This
                // gives three blocks of nOut entries each.
                for (int num15 = 0; num15 < ModuleProto.nOut; num15++)
                {
                    list.Add("Room " + (num15 + 1).ToString() + " Level In");
                    list2.Add((short)(0xef0 + num15));
                }
                for (int num16 = 0; num16 < ModuleProto.nOut; num16++)
                {
                    list.Add("Room " + (num16 + 1).ToString() + " Level Out");
                    list2.Add((short)(0xf51 + num16));
                }
                for (int num17 = 0; num17 < ModuleProto.nOut; num17++)
                {
                    list.Add("Room " + (num17 + 1).ToString() + " Level Source");
                    list2.Add((short)(0xfd2 + num17));
                }
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric)
            {
                for (int num18 = 0; num18 < ModuleProto.nPara; num18++)
                {
                    list.Add(string.Format("Band {0} Gain", num18 + 1));
                    list2.Add((short)(0x8cd + num18));
                }
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3)
            {
                // The third-octave, two-thirds-octave and octave branches use fixed band counts
                // (0x1f = 31, 15 and 10), not nPara as the parametric branch does.
                for (int num19 = 0; num19 < 0x1f; num19++)
                {
                    list.Add(string.Format("Band {0} Gain", num19 + 1));
                    list2.Add((short)(0x8cd + num19));
                }
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3)
            {
                for (int num20 = 0; num20 < 15; num20++)
                {
                    list.Add(string.Format("Band {0} Gain", num20 + 1));
                    list2.Add((short)(0x8cd + num20));
                }
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1)
            {
                for (int num21 = 0; num21 < 10; num21++)
                {
                    list.Add(string.Format("Band {0} Gain", num21 + 1));
                    list2.Add((short)(0x8cd + num21));
                }
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
            {
                for (int num22 = 0; num22 < ModuleProto.nPara; num22++)
                {
                    list.Add("Gain " + (num22 + 1).ToString());
                    list2.Add((short)(0x8cd + num22));
                }
            }
            else if ((ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf) || (ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf))
            {
                list.Add("Gain");
                list2.Add((short)0x8cd);
            }
            else if ((ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24) || (ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48))
            {
                // Crossover: all names are added first, then the IDs, so the two lists line up
                // only by order. "Level Input" takes 0xa22, and the bands take 0x87e upwards (L, H
                // for two-way).
                list.Add("Level Input");
                list.Add("Level L");
                list.Add("Level H");
                list2.Add((short)0xa22);
                for (int num23 = 0; num23 < 2; num23++)
                {
                    list2.Add((short)(0x87e + num23));
                }
            }
            else if ((ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24) || (ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48))
            {
                list.Add("Level Input");
                list.Add("Level L");
                list.Add("Level M");
                list.Add("Level H");
                list2.Add((short)0xa22);
                for (int num24 = 0; num24 < 3; num24++)
                {
                    list2.Add((short)(0x87e + num24));
                }
            }
            else if ((ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24) || (ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48))
            {
                list.Add("Level Input");
                list.Add("Level L");
                list.Add("Level LM");
                list.Add("Level MH");
                list.Add("Level H");
                list2.Add((short)0xa22);
                for (int num25 = 0; num25 < 4; num25++)
                {
                    list2.Add((short)(0x87e + num25));
                }
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Ducker)
            {
                // Three names and three IDs that pair by position, so reordering either list
                // breaks the pairing.
                list.Add("Input Level");
                list.Add("Sense Level");
                list.Add("Ducking Level");
                list2.Add((short)0xa22);
                list2.Add((short)0xd8c);
                list2.Add((short)0x8ca);
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC)
            {
                list.Add("Program Level");
                list.Add("Ambient Level");
                list.Add("Gain Min");
                list.Add("Gain Max");
                list2.Add((short)0xd24);
                list2.Add((short)0x24);
                list2.Add((short)0xb9b);
                list2.Add((short)0xb59);
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC)
            {
                list.Add("Target Level");
                list.Add("Minimum Threshold");
                list.Add("Maximum Attenuation");
                list.Add("Maximum Gain");
                list.Add("Maximum Gain_Adjustment_Rate");
                list.Add("Minimum SNR");
                list2.Add((short)0x1038);
                list2.Add((short)0x1039);
                list2.Add((short)0x103b);
                list2.Add((short)0x103c);
                list2.Add((short)0x103d);
                list2.Add((short)0x1040);
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection)
            {
                for (int num26 = 0; num26 < ModuleProto.nIn; num26++)
                {
                    list.Add("Level " + (num26 + 1).ToString());
                    list2.Add((short)(0xa96 + num26));
                }
            }
            else if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection_Stereo)
            {
                for (int num27 = 0; num27 < ModuleProto.nIn; num27++)
                {
                    list.Add("Level " + (num27 + 1).ToString());
                    list2.Add((short)(0xa96 + num27));
                }
            }
            else if ((ModuleProto.ModuleType == EnumModuleType.Control_Level) || (ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec) || (ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp))
            {
                for (int num28 = 0; num28 < ModuleProto.nIn; num28++)
                {
                    list.Add("Level " + (num28 + 1).ToString());
                    list2.Add((short)(0xa96 + num28));
                }
            }
            else if ((ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged) || ((ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged) || (ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged)))
            {
                // Ganged level controls give one entry covering all channels, for example "Level
                // 1-4" when nIn = 4, with the single ID 0xa96.
                list.Add("Level 1-" + ModuleProto.nIn.ToString());
                list2.Add((short)0xa96);
            }
            else if ((ModuleProto.ModuleType == EnumModuleType.Generator_Tone) || (ModuleProto.ModuleType == EnumModuleType.Generator_Pink) || (ModuleProto.ModuleType == EnumModuleType.Generator_White))
            {
                list.Add("Generator Level");
                list2.Add((short)0xab6);
            }
            // Element 0 is string[] and element 1 is short[]; callers must cast each element to
            // the matching array type.
            return new object[] { list.ToArray(), list2.ToArray() };
        }

        /// <summary>
        /// Creates the list on first use and ignores a preset that is already attached, so
        /// attaching twice has no extra effect.
        /// </summary>
        public void AttachPreset(CPresetRec preset)
        {
            if (ListIncludePreset == null)
                ListIncludePreset = new List<CPresetRec>();
            if (!ListIncludePreset.Contains(preset))
                ListIncludePreset.Add(preset);
        }

        /// <summary>
        /// Does nothing when no preset was ever attached or when the given preset is not in the
        /// list.
        /// </summary>
        public void DetachPreset(CPresetRec preset)
        {
            if (ListIncludePreset == null)
                return;
            if (ListIncludePreset.Contains(preset))
                ListIncludePreset.Remove(preset);
        }

        /// <summary>
        /// Empties, or creates when null, the dictionary and list that AddProperty fills, so it
        /// must run before any AddProperty call. It also drops the cached collection so
        /// GetProperties rebuilds it.
        /// </summary>
        public void ClearProperties()
        {
            if (_pdDict != null)
                _pdDict.Clear();
            else
                _pdDict = new Dictionary<string, ModulePropertyDescriptor>();
            if (_pdList != null)
                _pdList.Clear();
            else
                _pdList = new List<ModulePropertyDescriptor>();
            if (_pdColl != null)
            {
                _pdColl.Clear();
                _pdColl = null;
            }
        }

        /// <summary>
        /// Takes the text from the matching core data field; returns the placeholder "Description"
        /// when there is no core data or no field with that exact name.
        /// </summary>
        public string GetPropertyDescription(string name)
        {
            if (CoreData == null)
                return "Description";
            if (CoreData.DataTbl.Fields.ContainsKey(name))
            {
                TField fl = CoreData.DataTbl.Fields[name];
                return fl.GetPropertyDescription();
            }
            return "Description";
        }

        /// <summary>
        /// Short form: puts the property in the "Module Attributes" category and looks up its
        /// description from core data.
        /// </summary>
        public void AddProperty(string name, object value)
        {
            AddProperty(name, value, "Module Attributes", GetPropertyDescription(name));
        }

        /// <summary>
        /// The name is stored lower-cased in the dictionary and as given in the list. The list
        /// order is the order the grid shows. Dictionary.Add throws on a repeated name, including
        /// names that differ only in case, so each name may be added once between ClearProperties
        /// calls.
        /// </summary>
        public void AddProperty(string name, object value, string category, string description)
        {
            ModulePropertyDescriptor descriptor = new ModulePropertyDescriptor(name, value, category, description);
            _pdDict.Add(name.ToLower(), descriptor);
            _pdList.Add(descriptor);
        }

        /// <summary>
        /// Case-insensitive read through the descriptor's GetValue; returns null for a name that
        /// was never registered.
        /// </summary>
        public object GetPropertyValue(string name)
        {
            name = name.ToLower();
            if (_pdDict.ContainsKey(name))
                return _pdDict[name].GetValue(this);
            return null;
        }

        /// <summary>
        /// Writes straight into the descriptor's Value. Nothing happens when the descriptors do not
        /// exist yet or the name is unknown. The grid and view are not told;
        /// SetPropertyValueImmediately adds that.
        /// </summary>
        public void SetPropertyValue(string name, object value)
        {
            name = name.ToLower();
            if ((_pdDict != null) && _pdDict.ContainsKey(name))
                _pdDict[name].Value = value;
        }

        /// <summary>
        /// Sets the value, repaints the grid, then marks the document changed and updates link
        /// signals when the module is on a view.
        /// </summary>
        public void SetPropertyValueImmediately(string name, object value)
        {
            SetPropertyValue(name, value);
            if (propertyGrid != null)
                propertyGrid.Refresh();

            if (View != null)
            {
                View.OnDocumentChanged();
                RaiseModulePropertyChanged();
            }
        }

        /// <summary>
        /// Notify the entire document is changed!!
        /// </summary>
        public void OnDocumentChanged()
        {
            if (View != null)
            {
                View.OnDocumentChanged();
            }
        }

        /// <summary>
        /// Tells the view to update the signals on links; does nothing when the module has no view.
        /// </summary>
        public void RaiseModulePropertyChanged()
        {
            if (View != null)
            {
                View.UpdateLinkSignal();
            }
        }

        public event EventHandler PropertyChanged;

        #region ICustomTypeDescriptor Members

        /// <summary>
        /// The attributes filter is ignored: the whole cached set is returned. When no descriptors
        /// have been added, _pdColl stays null and null is returned.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            if (_pdColl != null)
                return _pdColl;
            ModulePropertyDescriptor[] descriptors = _pdList.ToArray();
            if ((descriptors != null) && (descriptors.Length != 0))
                _pdColl = new PropertyDescriptorCollection(descriptors);
            return _pdColl;
        }
        #region 不必使用

        /// <summary>
        /// These members pass to TypeDescriptor with noCustomTypeDesc set to true, which reads the
        /// class's own metadata instead of calling back into this ICustomTypeDescriptor.
        /// </summary>
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Returning the module itself makes every descriptor receive this object as its component.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }
        #endregion

        #endregion

        /// <summary>
        /// The setter also copies the value into the "InstanceID" property; if that descriptor is
        /// not registered yet, only the field changes.
        /// </summary>
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
                SetPropertyValue("InstanceID", _ID);
            }
        }
        /// <summary>
        /// Mirrors the tag into the "InstanceTag" property in the same way ID mirrors into
        /// "InstanceID".
        /// </summary>
        public string InstanceTag
        {
            get
            {
                return _InstanceTag;
            }
            set
            {
                _InstanceTag = value;
                SetPropertyValue("InstanceTag", _InstanceTag);
            }
        }
        /// <summary>
        /// The parameter dialog for this module; it is not serialized, so it is null after loading
        /// until it is set again. RefreshParameterForm uses it.
        /// </summary>
        public FormBaseCtrlDlg ControlDlg
        {
            get
            {
                return m_ControlDlg;
            }
            set
            {
                if (m_ControlDlg != value)
                    m_ControlDlg = value;
            }
        }
        public string _InstanceTag = "";
        [NonSerialized]
        private FormBaseCtrlDlg m_ControlDlg = null;
        private int m_CurSpinIndex = 0;

        private int m_CurTextEditIndex = 0;

        private int m_CurButtonEditIndex = 0;

        private int m_CurComboBoxIndex = 0;

        /// <summary>
        /// Returns the global application object; no state is held per module.
        /// </summary>
        public TApplicationJALLAZO App
        {
            get
            {
                return TApplicationJALLAZO.gAppJALLAZO;
            }
        }

        /// <summary>
        /// These count properties write the prototype directly and do not resize the node, core
        /// data or presets; the Change methods do that.
        /// </summary>
        public int nIn
        {
            get
            {
                return this.ModuleProto.nIn;
            }
            set
            {
                this.ModuleProto.nIn = value;
            }
        }

        public int nOut
        {
            get
            {
                return this.ModuleProto.nOut;
            }
            set
            {
                this.ModuleProto.nOut = value;
            }
        }

        public int nTop
        {
            get
            {
                return this.ModuleProto.nTop;
            }
            set
            {
                this.ModuleProto.nTop = value;
            }
        }

        public int nBottom
        {
            get
            {
                return this.ModuleProto.nBottom;
            }
            set
            {
                this.ModuleProto.nBottom = value;
            }
        }

        public int nPara
        {
            get
            {
                return this.ModuleProto.nPara;
            }
            set
            {
                this.ModuleProto.nPara = value;
            }
        }

        /// <summary>
        /// Gets a prototype for the type from CModuleProtoLib.Clone and chains to the main
        /// constructor with createProperties set to true.
        /// </summary>
        public CModule(EnumModuleType moduleType) : this(CModuleProtoLib.Clone(moduleType), true)
        {
        }

        /// <summary>
        /// Order matters: CoreData is built from the prototype before the node, and the node is
        /// built before its Copyable flag is read from the core data. With createProperties false,
        /// the label and descriptors are not created, so the caller must build them later, for
        /// example with RebuildProperties. SetModuleMinimumSize runs last because it needs Node.
        /// </summary>
        public CModule(CModuleProto moduleProto, bool createProperties = true)
        {
            ModuleProto = moduleProto;
            CoreData = CreateCoreData();
            Node = new CModuleNode(this);
            if (!CoreData.Copyable)
                Node.Copyable = false;

            if (createProperties)
            {
                Node.SetAdditionalLabel();
                CreateProperties();
            }
            SetModuleMinimumSize();
        }

        /// <summary>
        /// Reuses an existing node instead of creating one. Unlike the main constructor, it does
        /// not copy the Copyable flag or set a minimum size, and it always creates properties.
        /// </summary>
        public CModule(CModuleProto moduleProto, CModuleNode node)
        {
            ModuleProto = moduleProto;
            CoreData = CreateCoreData();
            Node = node;
            CreateProperties();
        }

        /// <summary>
        /// Each of these wrappers replaces only the counts it names and passes the rest from the
        /// current prototype to ChangeTypeAndNum.
        /// </summary>
        public void ChangeInNum(int n)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType, n, this.ModuleProto.nOut, this.ModuleProto.nTop, this.ModuleProto.nBottom, this.ModuleProto.nPara);
        }

        public void ChangeOutNum(int m)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType, this.ModuleProto.nIn, m, this.ModuleProto.nTop, this.ModuleProto.nBottom, this.ModuleProto.nPara);
        }

        public void ChangeTopNum(int t)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType, this.ModuleProto.nIn, this.ModuleProto.nOut, t, this.ModuleProto.nBottom, this.ModuleProto.nPara);
        }

        public void ChangeBottomNum(int b)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType, this.ModuleProto.nIn, this.ModuleProto.nOut, this.ModuleProto.nTop, b, this.ModuleProto.nPara);
        }

        public void ChangeInOutNum(int n, int m)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType, n, m, this.ModuleProto.nTop, this.ModuleProto.nBottom, this.ModuleProto.nPara);
        }

        public void ChangeInOutTopNum(int n, int m, int t)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType, n, m, t, this.ModuleProto.nBottom, this.ModuleProto.nPara);
        }

        public void ChangeInOutBottomNum(int n, int m, int b)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType, n, m, this.ModuleProto.nTop, b, this.ModuleProto.nPara);
        }

        public void ChangeInOutTopBottomNum(int n, int m, int t, int b)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType, n, m, t, b, this.ModuleProto.nPara);
        }

        public void ChangeInOutTopBottomParaNum(int n, int m, int t, int b, int p)
        {
            ChangeInOutTopBottomParaNum(n, m, t, b, p, false);
        }

        public void ChangeInOutTopBottomParaNum(int n, int m, int t, int b, int p, bool forceChange)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType, n, m, t, b, p, forceChange);
        }

        public void ChangeParaNum(int p)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType, this.ModuleProto.nIn, this.ModuleProto.nOut, this.ModuleProto.nTop, this.ModuleProto.nBottom, p);
        }

        public void ChangeType(EnumModuleType moduleType)
        {
            ChangeTypeAndNum(moduleType, this.ModuleProto.nIn, this.ModuleProto.nOut, this.ModuleProto.nTop, this.ModuleProto.nBottom, this.ModuleProto.nPara);
        }

        public void ChangeTypeAndInOutNum(EnumModuleType moduleType, int n, int m)
        {
            ChangeTypeAndNum(moduleType, n, m, this.ModuleProto.nTop, this.ModuleProto.nBottom, this.ModuleProto.nPara);
        }

        public void ChangeTypeAndInOutTopNum(EnumModuleType moduleType, int n, int m, int t)
        {
            ChangeTypeAndNum(moduleType, n, m, t, this.ModuleProto.nBottom, this.ModuleProto.nPara);
        }

        public void ChangeTypeAndNum(EnumModuleType moduleType, int n, int m, int t, int b, int p)
        {
            ChangeTypeAndNum(moduleType, n, m, t, b, p, false);
        }

        /// <summary>
        /// Returns early when type and all five counts already match, unless forceChange is set. A
        /// new type swaps in a prototype from CModuleProtoLib.Clone, and its counts are then
        /// overwritten by n, m, t and b and p. After that the node ports, core data, masks and
        /// preset copies are resized, the properties are rebuilt, and the view is notified. View
        /// must be non-null, because the last two calls use it without a check.
        /// </summary>
        public void ChangeTypeAndNum(EnumModuleType moduleType, int n, int m, int t, int b, int p, bool forceChange)
        {
            if (!forceChange)
            {
                if ((((moduleType == this.ModuleProto.ModuleType) && (n == this.ModuleProto.nIn)) && ((m == this.ModuleProto.nOut) && (t == this.ModuleProto.nTop))) && ((b == this.ModuleProto.nBottom) && (p == this.ModuleProto.nPara)))
                {
                    return;
                }
            }
            if (moduleType != this.ModuleProto.ModuleType)
            {
                this.ModuleProto = CModuleProtoLib.Clone(moduleType);
            }
            this.ModuleProto.nIn = n;
            this.ModuleProto.nOut = m;
            this.ModuleProto.nTop = t;
            this.ModuleProto.nBottom = b;
            this.ModuleProto.nPara = p;
            if (this.Node != null)
            {
                // The size option is worked out before the port counts are assigned, so the node
                // still holds its previous counts here. Note the argument order is left, top,
                // right, bottom (n, t, m, b).
                global::Node.lbeAdjustSizeOption option = this.Node.CalcAdjustSizeOption(n, t, m, b);
                this.Node.LeftPortsCount = n;
                this.Node.RightPortsCount = m;
                this.Node.TopPortsCount = t;
                this.Node.BottomPortsCount = b;
                // The name is formatted again for the new counts before it is copied into the node
                // label.
                this.ModuleProto.FormatName();
                this.Node.Label.Text = this.ModuleProto.NodeText;
                this.Node.SetAdditionalLabel();
                this.Node.AutoAdjustSize(this.View, option);
                this.Node.UpdateSpecialLabel();
            }
            this.CoreData.ResizeCoreData();
            this.CoreData.ResizeMask();
            if(this.ListIncludePreset != null)
            {
                foreach(CPresetRec preset in this.ListIncludePreset )
                {
                    foreach(CPresetModuleRec obj in preset.ListModule )
                    {
                        // A preset holds records for many modules; only this module's record is
                        // resized, both its preset core data and, when there is one, its new-mask
                        // copy.
                        if(obj.Module == this )
                        {
                            obj.PresetCoreData.ResizePresetCoreData();
                            obj.PresetCoreData.ResizeMask();
                            if(obj.PresetCoreDataNewMask != null)
                            {
                                obj.PresetCoreDataNewMask.ResizePresetCoreData();
                                obj.PresetCoreDataNewMask.ResizeMask();
                            }
                        }
                    }
                }

            }
            this.RebuildProperties();
            this.View.UpdateCostStatusbar();
            this.View.NotifyLevelModuleChanged(this);
        }

        /// <summary>
        /// Handler for a channel count change: keeps the current type and applies all five counts
        /// from the event args, then recolors the AEC ports.
        /// </summary>
        public void OnChannelCountChanged(object sender, ChannelCountArgs args)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType, args.nIn, args.nOut, args.nTop, args.nBottom, args.nPara);
            UtilUI.SetAecPortColor(this);
        }

        /// <summary>
        /// Detaches the grid before recreating descriptors, so it does not read them while they are
        /// being replaced. Assigning the module again makes the grid query GetProperties afresh,
        /// and the editors are set after that. BeginUpdate and EndUpdate group the redraw. Without
        /// a grid only the descriptors are rebuilt.
        /// </summary>
        public void RebuildProperties()
        {
            if (propertyGrid != null)
            {
                propertyGrid.BeginUpdate();
                propertyGrid.SelectedObject = null;
                propertyGrid.Rows.Clear();
                CreateProperties();
                propertyGrid.SelectedObject = this;
                SetAllPropsEditor(propertyGrid);
                propertyGrid.EndUpdate();
            }
            else
            {
                CreateProperties();
            }
        }

        /// <summary>
        /// Same steps as RebuildProperties.
        /// </summary>
        public void RebuildPropertiesExtend()
        {
            if (propertyGrid != null)
            {
                propertyGrid.BeginUpdate();
                propertyGrid.SelectedObject = null;
                propertyGrid.Rows.Clear();
                CreateProperties();
                propertyGrid.SelectedObject = this;
                SetAllPropsEditor(propertyGrid);
                propertyGrid.EndUpdate();
            }
            else
            {
                CreateProperties();
            }
        }
        /// <summary>
        /// Turns off core data firing while the dialog copies values from the core data, so the UI
        /// update is not sent back as a change. It restores the previous flag instead of false, so
        /// an outer caller that had firing off keeps it off.
        /// </summary>
        public void RefreshParameterForm()
        {
            bool oldFire = CoreData.__NoFire;
            CoreData.__NoFire = true;
            if (ControlDlg != null)
                ControlDlg.UpdateUIFromCoreData();
            CoreData.__NoFire = oldFire;
        }

        /// <summary>
        /// For example "FullName (ID=5)", using the prototype's full name and the current ID.
        /// </summary>
        public override string ToString()
        {
            return ModuleProto.FullName  + " (ID=" + ID.ToString() + ")";
        }

        /// <summary>
        /// Binary read and write are handled entirely by the core data; the result is its success
        /// flag.
        /// </summary>
        public bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            return CoreData.ReadDSP(rd, e);
        }

        public bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            return CoreData.WriteDSP(wt, e);
        }

        /// <summary>
        /// Debug.Print is compiled only in DEBUG builds. An unknown attribute type is ignored. A
        /// request is sent only when the view has a connected client whose TCP link is open and
        /// which is in running mode; otherwise nothing happens. View must be set, because it is
        /// used without a check.
        /// </summary>
        public void OpenStatus(EnumAttrType attrType)
        {
            Debug.Print("CModule.OpenStatus(" + this.ModuleProto.ModuleType.ToString() + ", " + this.ID.ToString() + ", " + attrType.ToString() + ") ");
            if (attrType == EnumAttrType.Attr_Unknown)
                return;
            CClient tcpClient = this.View.ConnetedClient;
            if (tcpClient != null)
            {
                if (!tcpClient.TcpProcessor.TcpClosed && tcpClient.RunningMode)
                {
                    tcpClient.CmdSender.SendStatusOpen(ModuleProto.ModuleType, ID, attrType);
                }
            }
        }

        /// <summary>
        /// Mirror of OpenStatus without the debug trace; it uses the same unknown-attribute and
        /// connection checks before sending the close command.
        /// </summary>
        public void CloseStatus(EnumAttrType attrType)
        {
            if (attrType == EnumAttrType.Attr_Unknown)
                return;
            CClient tcpClient = this.View.ConnetedClient;
            if (tcpClient != null)
            {
                if (!tcpClient.TcpClosed && tcpClient.RunningMode)
                {
                    tcpClient.CmdSender.SendStatusClose(ModuleProto.ModuleType, ID, attrType);
                }
            }
        }

        /// <summary>
        /// Only the D-Series Lake amplifier type gets a minimum icon size (150 by 240); other types
        /// leave the node's minimum unchanged.
        /// </summary>
        public void SetModuleMinimumSize()
        {
            EnumModuleType type = this.ModuleProto.ModuleType;
            if (type == EnumModuleType.Amplifiers_D_Series_Lake)
                this.Node.MinimumIconSize = new SizeF(150f, 240f);
        }
    }
}
