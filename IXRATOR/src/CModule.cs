/*
 * Describes one placed DSP module: its prototype (type and port/parameter counts), its node on the
 * design view, its CoreData parameter block, and a set of property descriptors that feeds a
 * DevExpress property grid through ICustomTypeDescriptor. The property store is rebuilt with
 * ClearProperties and AddProperty, looked up case-insensitively by SetPropertyValue and
 * GetPropertyValue, and exposed to the grid as a cached collection from GetProperties. Changing
 * the type or any port count goes through one ChangeTypeAndNum overload. That overload updates the
 * prototype, resizes the node, the core data and every preset copy of this module, then rebuilds
 * the properties and notifies the view. GetModuleLevels maps the module type to pairs of level
 * names and numeric attribute codes, and OpenStatus and CloseStatus ask a connected, running
 * client to start or stop status for one attribute.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Node;
using Node.Comm;
using IXRATOR;
using System.Xml.Linq;

namespace IXRATOR
{
    [Serializable]
    public partial class CModule : ICustomTypeDescriptor, IReadWriteDSP
    {
        /// <summary>
        /// Presets that include this module, kept by AttachPreset and DetachPreset without
        /// duplicates; stays null until the first attach, and ChangeTypeAndNum walks it to resize
        /// each preset's copy of this module's data.
        /// </summary>
        public List<CPresetRec> ListIncludePreset;
        /// <summary>
        /// Parameter block of this module; DSP read/write, property descriptions and resizing after
        /// a port change all go through it.
        /// </summary>
        public CDataBase CoreData;

        #region Properties

        /// <summary>
        /// Property descriptors in the order they were added; together with _pdDict it is filled by
        /// AddProperty and emptied by ClearProperties, and neither survives serialization.
        /// </summary>
        [NonSerialized]
        private List<ModulePropertyDescriptor> _pdList;
        /// <summary>
        /// Same descriptors keyed by lower-cased name, so lookups ignore case; two names that
        /// differ only in case cannot both be added.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, ModulePropertyDescriptor> _pdDict;
        /// <summary>
        /// Cached collection handed to the grid; built lazily by GetProperties and reset to null by
        /// ClearProperties so the next call rebuilds it.
        /// </summary>
        [NonSerialized]
        private PropertyDescriptorCollection _pdColl;
        public CModuleProto ModuleProto; // Module Proto

        private int _ID;
        public int ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
                // Mirrors the new ID into the "InstanceID" descriptor; if properties have not been
                // created yet or that name is absent, only the field changes.
                SetPropertyValue("InstanceID", _ID);
            }
        }
        public string _InstanceTag = "";
        public string InstanceTag
        {
            get { return _InstanceTag; }
            set
            {
                _InstanceTag = value;
                // Same mirroring as ID, into the "InstanceTag" descriptor, and silently skipped
                // when no such descriptor exists.
                SetPropertyValue("InstanceTag", _InstanceTag);
            }
        }

        public CModuleNode Node;    // node properties

        /// <summary>
        /// Design view hosting the module; not serialized, so it must be set again after loading,
        /// and most calls below do nothing without it.
        /// </summary>
        [NonSerialized]
        public ControlDesignView View; // the view it is on
        /// <summary>
        /// Parameter dialog that RefreshParameterForm reloads from CoreData when it is open.
        /// </summary>
        [NonSerialized]
        public FormBaseCtrlDlg ControlDlg;

        public ModuleGroup Group;
        public bool HasEmbedForm;
        public PointF PointFOnView;

        /// <summary>
        /// Grid currently showing this module; when set, RebuildProperties and
        /// SetPropertyValueImmediately refresh it.
        /// </summary>
        [NonSerialized]
        public PropertyGridControl propertyGrid;

        /// <summary>
        /// Both returned arrays are filled in step, so entry k of the names matches entry k of the
        /// codes. A module type not listed below yields two empty arrays. Counts come either from
        /// the prototype (nIn, nOut, nPara) or from fixed band or channel numbers for the type.
        /// </summary>
        public object[] GetModuleLevels()
        {
            // Returns an array of two arrays. The hexadecimal version is the [1], the text version is [0]
            List<string> lst = new List<string>();
            List<short> hlst = new List<short>();
            // Per-channel codes are a base value plus the zero-based channel index; for example
            // input 3 here gets 2578 + 2 = 2580.
            if (this.ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel)
            {
                for (int i = 0; i < 10; ++i)
                {
                    lst.Add("Input " + (i + 1).ToString() + " Level");
                    hlst.Add((short)((short)2578 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.DM_Output_6_Channel)
            {
                for (int i = 0; i < 6; ++i)
                {
                    lst.Add("Output " + (i + 1).ToString() + " Level");
                    hlst.Add((short)((short)3281 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.USB_Input)
            {
                for (int i = 0; i < 2; ++i)
                {
                    lst.Add("Input " + (i + 1).ToString() + " Level");
                    hlst.Add((short)((short)2578 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.USB_Output)
            {
                for (int i = 0; i < 2; ++i)
                {
                    lst.Add("Output " + (i + 1).ToString() + " Level");
                    hlst.Add((short)((short)3281 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Mixer_Auto)
            {
                // Input levels for each of nIn inputs, then one mix level; with nIn = 4 that gives
                // five entries, codes 2578 to 2581 and then 2973.
                for (int i = 0; i < this.ModuleProto.nIn; ++i)
                {
                    lst.Add("Input " + (i + 1).ToString() + " Level");
                    hlst.Add((short)((short)2578 + i));
                }
                lst.Add("Mix Level");
                hlst.Add(2973);
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
            {
                // Assumes CoreData is a DataAutoGainSharing for this type; with direct outputs
                // disabled the result holds only the mix level.
                if (((DataAutoGainSharing)this.CoreData).EnableDirectOutputs)
                {
                    for (int i = 0; i < this.ModuleProto.nIn; ++i)
                    {
                        lst.Add("Direct Output " + (i + 1).ToString() + " Level");
                        hlst.Add((short)((short)4265 + i));
                    }
                }

                lst.Add("Mix Level");
                hlst.Add(4166);
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Mixer_Standard)
            {
                // Inputs use the 2578 base and outputs the 3217 base, so nIn = 2 and nOut = 2 give
                // codes 2578, 2579, 3217, 3218.
                for (int i = 0; i < this.ModuleProto.nIn; ++i)
                {
                    lst.Add("Level In " + (i + 1).ToString());
                    hlst.Add((short)((short)2578 + i));
                }

                for (int i = 0; i < this.ModuleProto.nOut; ++i)
                {
                    lst.Add("Level Out " + (i + 1).ToString());
                    hlst.Add((short)((short)3217 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix
                || this.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay
                )
            {
                for (int i = 0; i < this.ModuleProto.nIn; ++i)
                {
                    lst.Add("Level In " + (i + 1).ToString() );
                    hlst.Add((short)((short)2578 + i));
                }

                for (int j = 0; j < this.ModuleProto.nOut; ++j)
                {
                    lst.Add("Level Out " + (j + 1).ToString() );
                    hlst.Add((short)((short)3217 + j));
                }

                // Crosspoint codes step by 24 per input row and by 1 per output column; input 2 to
                // output 3 is i = 1, j = 2, so 1068 + 24 + 2 = 1094.
                for (int i = 0; i < this.ModuleProto.nIn; ++i)
                {
                    for (int j = 0; j < this.ModuleProto.nOut; ++j)
                    {
                        lst.Add("XPoint Level " + (i + 1).ToString() + "," + (j + 1).ToString());
                        hlst.Add((short)((short)1068 + i * 24 + j));
                    }
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner)
            {
                // All three room lists use nOut as the room count, giving three entries per room,
                // grouped by kind rather than by room.
                for (int j = 0; j < this.ModuleProto.nOut; ++j)
                {
                    lst.Add("Room " + (j + 1).ToString() + " Level In");
                    hlst.Add((short)((short)3824 + j));
                }

                for (int j = 0; j < this.ModuleProto.nOut; ++j)
                {
                    lst.Add("Room " + (j + 1).ToString() + " Level Out");
                    hlst.Add((short)((short)3921 + j));
                }

                for (int i = 0; i < this.ModuleProto.nOut; ++i)
                {
                    lst.Add("Room " + (i + 1).ToString() + " Level Source");
                    hlst.Add((short)((short)4050 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric)
            {
                // Band gain codes share the 2253 base across the parametric, octave and
                // feedback-suppressor equalizers; only the band count differs.
                for (int i = 0; i < this.ModuleProto.nPara; ++i)
                {
                    lst.Add(string.Format("Band {0} Gain", i + 1));
                    hlst.Add((short)((short)2253 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3)
            {
                // The octave equalizers use fixed band counts (31, 15 or 10) instead of nPara.
                for (int i = 0; i < 31; ++i)
                {
                    lst.Add(string.Format("Band {0} Gain", i + 1));
                    hlst.Add((short)((short)2253 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3)
            {
                for (int i = 0; i < 15; ++i)
                {
                    lst.Add(string.Format("Band {0} Gain", i + 1));
                    hlst.Add((short)((short)2253 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1)
            {
                for (int i = 0; i < 10; ++i)
                {
                    lst.Add(string.Format("Band {0} Gain", i + 1));
                    hlst.Add((short)((short)2253 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
            {
                for (int i = 0; i < this.ModuleProto.nPara; ++i)
                {
                    lst.Add("Gain " + (i + 1).ToString());
                    hlst.Add((short)((short)2253 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf
                || this.ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf
                )
            {
                lst.Add("Gain");
                hlst.Add(2253);
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24
                || this.ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48)
            {
                // The input level code is added first and the band codes follow, so three names
                // pair with 2578, 2174 and 2175.
                lst.Add("Level Input");
                lst.Add("Level L");
                lst.Add("Level H");

                hlst.Add(2578);
                for (int i = 0; i < 2; ++i)
                    hlst.Add((short)((short)2174 + i));
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24
                   || this.ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48
                   )
            {
                lst.Add("Level Input");
                lst.Add("Level L");
                lst.Add("Level M");
                lst.Add("Level H");

                hlst.Add(2578);
                for (int i = 0; i < 3; ++i)
                    hlst.Add((short)((short)2174 + i));
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24
                || this.ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48
            )
            {
                lst.Add("Level Input");
                lst.Add("Level L");
                lst.Add("Level LM");
                lst.Add("Level MH");
                lst.Add("Level H");
                hlst.Add(2578);
                for (int i = 0; i < 4; ++i)
                    hlst.Add((short)((short)2174 + i));
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Dynamic_Ducker)
            {
                lst.Add("Input Level");
                lst.Add("Sense Level");
                lst.Add("Ducking Level");

                hlst.Add(2578);
                hlst.Add(3468);
                hlst.Add(2250);
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC )
            {
                lst.Add("Program Level");
                lst.Add("Ambient Level");
                lst.Add("Gain Min");
                lst.Add("Gain Max");

                hlst.Add(3364);
                hlst.Add(36);
                hlst.Add(2971);
                hlst.Add(2905);
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC )
            {
                lst.Add("Target Level");
                lst.Add("Minimum Threshold");
                lst.Add("Maximum Attenuation");
                lst.Add("Maximum Gain");
                lst.Add("Maximum Gain_Adjustment_Rate");
                lst.Add("Minimum SNR");
                hlst.Add(4152);
                hlst.Add(4153);
                hlst.Add(4155);
                hlst.Add(4156);
                hlst.Add(4157);
                hlst.Add(4160);
            }
            else if ( this.ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection )
            {
                for (int i = 0; i < this.ModuleProto.nIn; ++i)
                {
                    lst.Add("Level " + (i + 1).ToString());
                    hlst.Add((short)((short)2710 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Control_Level
                || this.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec
                || this.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp )
            {
                for (int i = 0; i < this.ModuleProto.nIn; ++i)
                {
                    lst.Add("Level " + (i + 1).ToString());
                    hlst.Add((short)((short)2710 + i));
                }
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged
                || this.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged
                || this.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged )
            {
                // Ganged level controls report a single entry covering all inputs, named for
                // example "Level 1-4" when nIn is 4.
                lst.Add("Level 1-" + this.ModuleProto.nIn.ToString());
                hlst.Add(0x0A56);
            }
            else if (this.ModuleProto.ModuleType == EnumModuleType.Generator_Tone
                || this.ModuleProto.ModuleType == EnumModuleType.Generator_Pink
                || this.ModuleProto.ModuleType == EnumModuleType.Generator_White
            )
            {
                lst.Add("Generator Level");
                hlst.Add(0x0AB6);
            }

            // Index 0 holds string[] and index 1 holds short[]; callers must cast each element
            // back to its array type.
            return new object[] { lst.ToArray(), hlst.ToArray() };
        }
        #endregion

        #region Create Module

        /// <summary>
        /// Starts from a fresh clone of the library prototype for the type, so edits to counts do
        /// not touch the library entry.
        /// </summary>
        public CModule(EnumModuleType moduleType)
            : this(CModuleProtoLib.Clone(moduleType))
        {

        }
        /// <summary>
        /// Builds the node with labels and creates the property descriptors.
        /// </summary>
        public CModule( CModuleProto moduleProto)
            : this(moduleProto, true, true)
        {
        }

        private List<string> DisplayAttrNames = new List<string>()
        {
            "Left"
            ,"Top"
            ,"Width"
            ,"Height"
            ,"Text"
            ,"Font"
            ,"BackColor"
            ,"TextColor"
            ,"BorderColor"
            ,"BorderWidth"
        };
        /// <summary>
        /// ModuleProto is assigned before the node and core data are created; a core data block
        /// that reports itself not copyable makes the node not copyable too. Passing
        /// createProperties as false leaves the descriptor store untouched, so property lookups and
        /// the ID and InstanceTag mirroring do nothing until it is built.
        /// </summary>
        public CModule( CModuleProto moduleProto, bool createProperties, bool setLabels )
        {
            this.ModuleProto = moduleProto;

            this.Node = new CModuleNode(this, setLabels);
            this.CreateCoreData();
            if (!this.CoreData.Copyable)
                this.Node.Copyable = false;

            if (createProperties)
                CreateProperties();
        }

        /// <summary>
        /// Reuses an existing node instead of creating one; core data and properties are always
        /// built here.
        /// </summary>
        public CModule(CModuleProto moduleProto, CModuleNode node)
        {
            this.ModuleProto = moduleProto;

            this.Node = node;
            CreateCoreData();
            CreateProperties();
        }


        #endregion Create Module

        private int m_CurSpinIndex = 0;

        #region Module Change Port Num

        /// <summary>
        /// Each of these helpers changes only the counts it is given and passes the prototype's
        /// current values for the rest to ChangeTypeAndNum; a call that matches the current state
        /// returns without any work.
        /// </summary>
        public void ChangeInNum(int n)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType,
                n,
                this.ModuleProto.nOut,
                this.ModuleProto.nTop,
                this.ModuleProto.nBottom,
                this.ModuleProto.nPara);
        }
        public void ChangeOutNum(int m)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType,
                this.ModuleProto.nIn,
                m,
                this.ModuleProto.nTop,
                this.ModuleProto.nBottom,
                this.ModuleProto.nPara);
        }
        public void ChangeTopNum(int t)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType,
                this.ModuleProto.nIn,
                this.ModuleProto.nOut,
                t,
                this.ModuleProto.nBottom,
                this.ModuleProto.nPara);
        }
        public void ChangeBottomNum(int b)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType,
                this.ModuleProto.nIn,
                this.ModuleProto.nOut,
                this.ModuleProto.nTop,
                b,
                this.ModuleProto.nPara);
        }

        public void ChangeInOutNum(int n, int m)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType,
                n,
                m,
                this.ModuleProto.nTop,
                this.ModuleProto.nBottom,
                this.ModuleProto.nPara);
        }
        public void ChangeInOutTopNum(int n, int m, int t)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType,
                n,
                m,
                t,
                this.ModuleProto.nBottom,
                this.ModuleProto.nPara);
        }
        public void ChangeInOutBottomNum(int n, int m, int b)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType,
                n,
                m,
                this.ModuleProto.nTop,
                b,
                this.ModuleProto.nPara);
        }

        public void ChangeInOutTopBottomNum(int n, int m, int t, int b)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType,
                n,
                m,
                t,
                b,
                this.ModuleProto.nPara);
        }

        public void ChangeInOutTopBottomParaNum(int n, int m, int t, int b , int p)
        {
            ChangeInOutTopBottomParaNum(n, m, t, b, p, false);
        }

        /// <summary>
        /// forceChange makes the rebuild run even when type and all counts are unchanged.
        /// </summary>
        public void ChangeInOutTopBottomParaNum(int n, int m, int t, int b , int p, bool forceChange)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType,
                n,
                m,
                t,
                b,
                p,
                forceChange );
        }
        public void ChangeParaNum( int p)
        {
            ChangeTypeAndNum(this.ModuleProto.ModuleType,
                this.ModuleProto.nIn,
                this.ModuleProto.nOut,
                this.ModuleProto.nTop,
                this.ModuleProto.nBottom,
                p);
        }
        // change type  
        public void ChangeType(EnumModuleType moduleType)
        {
            ChangeTypeAndNum(moduleType,
                this.ModuleProto.nIn,
                this.ModuleProto.nOut,
                this.ModuleProto.nTop,
                this.ModuleProto.nBottom,
                this.ModuleProto.nPara);
        }
        public void ChangeTypeAndInOutNum(EnumModuleType moduleType, int n, int m)
        {
            ChangeTypeAndNum(moduleType, 
                n, 
                m, 
                this.ModuleProto.nTop, 
                this.ModuleProto.nBottom,
                this.ModuleProto.nPara);
        }

        public void ChangeTypeAndInOutTopNum(EnumModuleType moduleType, int n, int m, int t)
        {
            ChangeTypeAndNum(moduleType, 
                n, 
                m, 
                t, 
                this.ModuleProto.nBottom,
                this.ModuleProto.nPara);
        }

        public void ChangeTypeAndNum(EnumModuleType moduleType,
            int n,
            int m,
            int t,
            int b,
            int p)
        {
            ChangeTypeAndNum(moduleType, n, m, t, b, p, false);
        }

        public void ChangeTypeAndNum(EnumModuleType moduleType,
            int n,
            int m,
            int t,
            int b,
            int p,
            bool forceChange)
        {
            // Without force, an identical type and identical counts leave everything, including
            // properties and the view, untouched.
            if ( !forceChange )
            {
                if (moduleType == this.ModuleProto.ModuleType
                    && n == this.ModuleProto.nIn
                    && m == this.ModuleProto.nOut
                    && t == this.ModuleProto.nTop
                    && b == this.ModuleProto.nBottom
                    && p == this.ModuleProto.nPara)
                    return;
            }

            // A type change replaces the prototype with a fresh library clone; the counts passed
            // in then overwrite the clone's defaults.
            if (moduleType != this.ModuleProto.ModuleType)
                this.ModuleProto = CModuleProtoLib.Clone(moduleType);

            this.ModuleProto.nIn = n;
            this.ModuleProto.nOut = m;
            this.ModuleProto.nTop = t;
            this.ModuleProto.nBottom = b;
            this.ModuleProto.nPara = p;

            #region change module

            if (this.Node != null)
            {
                // The size option is computed while the node still holds its old port counts,
                // before the assignments below replace them.
                lbeAdjustSizeOption option = this.Node.CalcAdjustSizeOption(n, t, m, b);

                this.Node.LeftPortsCount = n;
                this.Node.RightPortsCount = m;
                this.Node.TopPortsCount = t;
                this.Node.BottomPortsCount = b;

                // The prototype name is reformatted from the new counts before the node label is
                // set from NodeText.
                this.ModuleProto.FormatName();
                this.Node.Label.Text = this.ModuleProto.NodeText;
                this.Node.SetAdditionalLabel();
                this.Node.AutoAdjustSize(this.View, option);
            }

            #endregion change module

            // Core data and its mask are resized to the new counts whether or not a node exists.
            CoreData.ResizeCoreData();
            CoreData.ResizeMask();

            // change module in Preset module
            if ( this.ListIncludePreset != null )
            {
                // Only preset records whose Module is this instance are resized; other modules in
                // the same preset keep their data.
                foreach (CPresetRec preset in this.ListIncludePreset)
                {
                    foreach (CPresetModuleRec mod in preset.ListModule)
                    {
                        if (mod.Module == this)
                        {
                            mod.PresetCoreData.ResizePresetCoreData();
                            mod.PresetCoreData.ResizeMask();
                            // The new-mask copy is optional per preset record and is resized only
                            // when present.
                            if (mod.PresetCoreDataNewMask != null)
                            {
                                mod.PresetCoreDataNewMask.ResizePresetCoreData();
                                mod.PresetCoreDataNewMask.ResizeMask();
                            }
                        }
                    }
                }
            }

            // update the property on
            RebuildProperties();

            // These calls use View without a null check, so a module changed here is expected to
            // be on a view.
            View.UpdateCostStatusbar();

            View.NotifyLevelModuleChanged(this);

        }
        #endregion Module Change Port Num

        #region event
        public event EventHandler PropertyChanged;
        #endregion event

        #region interface
        /// <summary>
        /// The attribute filter is not applied: once built, the same cached collection is returned
        /// for every call. If the list is empty nothing is cached and null is returned.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            if (_pdColl != null)
                return _pdColl;

            ModulePropertyDescriptor[] props = this._pdList.ToArray();
            if (props != null && props.Length > 0)
                _pdColl = new PropertyDescriptorCollection(((PropertyDescriptor[])(props)));

            return _pdColl;
        }

        public AttributeCollection GetAttributes()
        {
            // interface ICustomTypeDescriptor
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            // interface ICustomTypeDescriptor
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            // interface ICustomTypeDescriptor
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            // interface ICustomTypeDescriptor
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            // interface ICustomTypeDescriptor
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            // interface ICustomTypeDescriptor
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            // interface ICustomTypeDescriptor
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            // interface ICustomTypeDescriptor
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            // interface ICustomTypeDescriptor
            return TypeDescriptor.GetEvents(this, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // interface ICustomTypeDescriptor
            return this;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // interface ICustomTypeDescriptor
            return GetProperties(null);
        }

        /// <summary>
        /// Empties or creates both lookup structures and drops the cached collection; AddProperty
        /// relies on this having run at least once, since it uses _pdDict and _pdList directly.
        /// </summary>
        public void ClearProperties()
        {
            if (this._pdDict != null)
                this._pdDict.Clear();
            else
                this._pdDict = new Dictionary<string, ModulePropertyDescriptor>();

            if (this._pdList != null)
                this._pdList.Clear();
            else
                this._pdList = new List<ModulePropertyDescriptor>();

            if ( _pdColl != null )
            {
                _pdColl.Clear();
                _pdColl = null;
            }
        }
        /// <summary>
        /// Looks the name up in the core data's field table; with no core data or no matching field
        /// the placeholder "Description" is returned.
        /// </summary>
        public string GetPropertyDescription(string name)
        {
            string desc = "Description";

            // properties from Node/Module
            CDataBase OBJ = CoreData;
            if (OBJ == null)
                return desc;

            if (OBJ.DataTbl.Fields.ContainsKey(name))
            {
                TField field = OBJ.DataTbl.Fields[name];
                desc = field.GetPropertyDescription();
            }

            return desc;
        }

        /// <summary>
        /// Properties added without a category go under "Module Attributes" with a description
        /// taken from the core data field of the same name.
        /// </summary>
        public void AddProperty(string name, object value)
        {
            AddProperty(name, value, "Module Attributes", GetPropertyDescription( name ));
        }

        public void AddProperty(string name, object value, string category, string description)
        {

            ModulePropertyDescriptor pd = new ModulePropertyDescriptor(name, value, category, description);

            // Dictionary.Add throws ArgumentException if a descriptor with the same lower-cased
            // name already exists, so names must be unique ignoring case.
            _pdDict.Add(name.ToLower(), pd);
            _pdList.Add(pd);
        }

        /// <summary>
        /// Case-insensitive lookup; returns null for an unknown name, so null cannot be told apart
        /// from a stored null value.
        /// </summary>
        public object GetPropertyValue(string name)
        {
            name = name.ToLower();
            if (_pdDict.ContainsKey(name))
                return _pdDict[name].GetValue(this);
            return null;
        }

        public void SetPropertyValue(string name, object value)
        {
            name = name.ToLower();

            // Unknown names and a store that has not been built are ignored without error.
            if ( _pdDict != null )
            if (_pdDict.ContainsKey(name))
                _pdDict[name].Value = value;

        }
        /// <summary>
        /// to set property and update the view immediately
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void SetPropertyValueImmediately(string name, object value)
        {
            // After storing the value the grid is redrawn, the view is marked changed, and link
            // signals are updated, in that order.
            SetPropertyValue(name, value);

            if ( this.propertyGrid != null)
                this.propertyGrid.Refresh();

            if (this.View != null)
            {
                // set the view dirty
                this.View.OnDocumentChanged();
                this.RaiseModulePropertyChanged();
            }
        }

        /// <summary>
        /// Marks the hosting view changed, if there is one, without touching the grid or link
        /// signals.
        /// </summary>
        public void OnDocumentChanged()
        {
            if (this.View != null)
            {
                // set the view dirty
                this.View.OnDocumentChanged();
            }
        }
        /// <summary>
        /// Asks the connected device, in run mode, to send this module's status attribute.
        /// </summary>
        public void OpenStatus(EnumAttrType attrType)
        {
            SendStatusOpenClose(attrType, true);
        }

        /// <summary>
        /// Counterpart of OpenStatus with the same guards.
        /// </summary>
        public void CloseStatus(EnumAttrType attrType)
        {
            SendStatusOpenClose(attrType, false);
        }

        /// <summary>
        /// Sends the module type and this module's ID with the attribute, so ID must match the
        /// device's instance.
        /// </summary>
        private void SendStatusOpenClose(EnumAttrType attrType, bool open)
        {
            // An unknown attribute or a module with no view sends nothing.
            if (attrType == EnumAttrType.Attr_Unknown || View == null)
                return;
            CClient client = View.ConnetedClient;
            // Nothing is sent unless a client is attached, its TCP connection is open and it is in
            // running mode; these cases return silently.
            if (client == null || client.TcpClosed || !client.RunningMode)
                return;
            if (open)
                client.CmdProcessor.SendStatusOpen(ModuleProto.ModuleType, ID, attrType);
            else
                client.CmdProcessor.SendStatusClose(ModuleProto.ModuleType, ID, attrType);
        }

        /// <summary>
        /// Asks the view to recompute link signals; without a view this does nothing.
        /// </summary>
        public void RaiseModulePropertyChanged()
        {
            if (this.View != null)
            {
                this.View.UpdateLinkSignal();
            }
        }

        #endregion interface

        /// <summary>
        /// For example a module with ID 5 shows as its full name followed by " (ID=5)".
        /// </summary>
        public override string ToString()
        {
            return this.ModuleProto.FullName + " (ID=" + this.ID.ToString() + ")" ;
        }

        #region IReadWriteDSP

        /// <summary>
        /// DSP reading and writing are delegated entirely to CoreData; the bool result is whatever
        /// it returns.
        /// </summary>
        public bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            return this.CoreData.ReadDSP(rd, e);
        }

        public bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            return this.CoreData.WriteDSP(wt, e);
        }
        #endregion IReadWriteDSP


        #region Rebuild PropertyGrid

        /// <summary>
        /// Rebuilds the descriptors, and when a grid is attached also reattaches the module so the
        /// grid reads the new set.
        /// </summary>
        public void RebuildProperties()
        {
            if (this.propertyGrid != null)
            {
                // BeginUpdate and EndUpdate bracket the rebuild so the grid redraws once at the
                // end.
                this.propertyGrid.BeginUpdate();

                // The grid is detached and its rows cleared before the descriptors are recreated,
                // so it does not keep rows for the old descriptors.
                this.propertyGrid.SelectedObject = null;
                this.propertyGrid.Rows.Clear();
                this.CreateProperties();

                // Reattaching makes the grid query this object's properties again, which goes
                // through GetProperties.
                this.propertyGrid.SelectedObject = this;

                SetAllPropsEditor(this.propertyGrid); // need to send the grid

                this.propertyGrid.EndUpdate();
            }
            else
                this.CreateProperties();
        }
        /// <summary>
        /// Same steps as RebuildProperties.
        /// </summary>
        public void RebuildPropertiesExtend()
        {
            if (this.propertyGrid != null)
            {
                this.propertyGrid.BeginUpdate();

                this.propertyGrid.SelectedObject = null;
                this.propertyGrid.Rows.Clear();
                this.CreateProperties();

                this.propertyGrid.SelectedObject = this;

                SetAllPropsEditor(this.propertyGrid); // need to send the grid

                this.propertyGrid.EndUpdate();
            }
            else
                this.CreateProperties();
        }

        

        #endregion Rebuild PropertyGrid

        #region Parameter Dialog
        /// <summary>
        /// Reloads the open dialog from CoreData with __NoFire set, and afterwards restores the
        /// earlier value instead of clearing it, so a caller that had already set it keeps it set.
        /// </summary>
        public void RefreshParameterForm()
        {
            bool f = CoreData.__NoFire;
            CoreData.__NoFire = true;

            if ( ControlDlg != null )
                ControlDlg.UpdateUIFromCoreData();

            CoreData.__NoFire = f;
        }
        #endregion Parameter Dialog


        /// <summary>
        /// Creates the list on first use and ignores a preset that is already attached.
        /// </summary>
        public void AttachPreset( CPresetRec preset )
        {
            if (this.ListIncludePreset == null)
                this.ListIncludePreset = new List<CPresetRec>();

            if (!this.ListIncludePreset.Contains(preset) )
                this.ListIncludePreset.Add(preset);
        }

        /// <summary>
        /// Detaching a preset that was never attached, or when the list is null, does nothing.
        /// </summary>
        public void DetachPreset(CPresetRec preset)
        {
            if (this.ListIncludePreset == null)
                return;

            if ( this.ListIncludePreset.Contains(preset))
                this.ListIncludePreset.Remove(preset);
        }
    }
}
