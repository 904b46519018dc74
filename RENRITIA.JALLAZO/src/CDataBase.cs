/*
 * Holds the per-module data behind a module: a field table built on demand, a queue of outgoing
 * attribute commands, a flag for preset edits, and a short header in the DSP stream. The FireCmd
 * overloads fill in the cache and send-interval defaults. FireCmdCore queues a command only when
 * the module's view has a connected client that is open and in running mode. While a command is
 * still pending, later values for the same attribute replace its value instead of adding a second
 * command. Most other members are empty virtual hooks that subclasses fill in. ReadDSP reads its
 * values in the same order that WriteDSP writes them.
 */
using System;
using System.Collections.Generic;
using Node;
using Node.Comm;
using System.IO;
using RENRITIA.JALLAZO.Extends;
using RENRITIA.JALLAZO.Net.Cmd;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Binary serialization stores the fields not marked [NonSerialized], so
    /// m_IsUpgradedFromOldVersion and the public flags are kept, and the field table is not.
    /// </summary>
    [Serializable]
    public class CDataBase: IReadWriteDSP
    {
        /// <summary>
        /// The module's ModuleProto.ModuleType and ID are the key for every queued command, so both
        /// must be set before FireCmd reaches a running client.
        /// </summary>
        public CModule Module;

        public bool IsPreset;
        public bool __NoFire = false;
        public bool __NoPresetValueChanged;

        public bool MaskOn;

        public int LastSentTime;

        /// <summary>
        /// Returns the global application instance; it is the same object for every data object.
        /// </summary>
        public TApplicationJALLAZO App
        {
            get { return TApplicationJALLAZO.gAppJALLAZO; }
        }

        private bool m_IsUpgradedFromOldVersion = false;
        [NonSerialized]
        private TDataTable m_DataTbl = null;
        /// <summary>
        /// [NonSerialized] fields come back with default values after binary deserialization,
        /// because neither constructors nor field initializers run then, so these flags would read
        /// false.
        /// </summary>
        [NonSerialized]
        public bool Copyable = true;
        [NonSerialized]
        public bool CopyDSPable = true;
        [NonSerialized]
        public bool DisableCopyDSPInRunMode = false;

        public CDataBase(CModule module)
        {
            Module = module;
        }

        public TDataTable DataTbl
        {
            get
            {
                // Built on first access and kept afterwards, which also covers a deserialized
                // object whose table is null. InstanceID is read-only in the editor. TextAlignment
                // offers 0 Left, 1 Center, 2 Right. Left and Top range 0..16384, Width and Height
                // 30..1000, and BorderWidth 0..10. Every field except InstanceID is flagged as an
                // appearance property.
                if (m_DataTbl == null)
                {
                    m_DataTbl = new TDataTable("None");

                    TField fld = null;

                    fld = m_DataTbl.Fields.AddNumericField("InstanceID", "InstanceID", MyNumericDataType.Int32);
                    fld.EditorEnabled = false;

                    //文字符串对齐
                    fld = m_DataTbl.Fields.AddNumericField("TextAlignment", "", MyNumericDataType.Int32);
                    fld.IsAppearanceProperty = true;
                    fld.SetEditorType(MyEditorType.ComboBox, MyEditorType.ComboBox);
                    fld.ComboBoxFillItems.Add(0, "Left");
                    fld.ComboBoxFillItems.Add(1, "Center");
                    fld.ComboBoxFillItems.Add(2, "Right");

                    fld = m_DataTbl.Fields.AddNumericField("Left", "", MyNumericDataType.Int32, 0, 16384);
                    fld.IsAppearanceProperty = true;
                    fld = m_DataTbl.Fields.AddNumericField("Top", "", MyNumericDataType.Int32, 0, 16384);
                    fld.IsAppearanceProperty = true;
                    fld = m_DataTbl.Fields.AddNumericField("Width", "", MyNumericDataType.Int32, 30, 1000);
                    fld.IsAppearanceProperty = true;
                    fld = m_DataTbl.Fields.AddNumericField("Height", "", MyNumericDataType.Int32, 30, 1000);
                    fld.IsAppearanceProperty = true;
                    fld = m_DataTbl.Fields.AddNumericField("BorderWidth", "", MyNumericDataType.Int32, 0, 10);
                    fld.IsAppearanceProperty = true;
                }
                return m_DataTbl;
            }
        }

        /// <summary>
        /// Only fields marked dynamic are cleared, so the fixed fields above survive and a second
        /// call does not duplicate what OnCreateDynamicFields adds.
        /// </summary>
        public void CreateDynamicFields()
        {
            DataTbl.Fields.ClearDynamicFields();
            OnCreateDynamicFields();
        }

        /// <summary>
        /// Returns null for an unknown name instead of throwing. Names must match exactly,
        /// including the space before "(dB)" that only the Channel fields have.
        /// </summary>
        public TField GetField(string name)
        {
            if (DataTbl.Fields.ContainsKey(name))
            {
                return DataTbl.Fields[name];
            }
            else { return null; }
        }

        protected virtual void OnCreateDynamicFields() { }

        /// <summary>
        /// With 2 inputs and 1 output and all flags true, this adds "Input 1 Level(dB)", "Input 2
        /// Level(dB)", "Channel 1 Level (dB)", "Channel 2 Level (dB)" and "Output 1 Level(dB)",
        /// each an Int32 in -100..12. Channel fields are counted by inputs, not outputs. Each field
        /// is marked dynamic, so CreateDynamicFields removes it on the next rebuild.
        /// </summary>
        protected virtual void OnCreateFixedDynamicFields(int nInputPortCount, int mOutputPortCount, 
            bool bAddInputLevelFields = true, bool bAddChannelLevelFields = true, bool bAddOutputLevelFields = true)
        {
            TField fld = null;
            int i = 0;
            if (bAddInputLevelFields)
            {
                for (i = 0; i < nInputPortCount; i++)
                {
                    fld = DataTbl.Fields.AddNumericField("Input " + (i + 1).ToString() + " Level(dB)", "",
                        MyNumericDataType.Int32, -100, 12);
                    fld.SetDynamicField(true);
                }
            }

            if(bAddChannelLevelFields)
            {
                for (i = 0; i < nInputPortCount; i++)
                {
                    fld = DataTbl.Fields.AddNumericField("Channel " + (i + 1).ToString() + " Level (dB)", "",
                        MyNumericDataType.Int32, -100, 12);
                    fld.SetDynamicField(true);
                }
            }

            if (bAddOutputLevelFields)
            {
                for (i = 0; i < mOutputPortCount; i++)
                {
                    fld = DataTbl.Fields.AddNumericField("Output " + (i + 1).ToString() + " Level(dB)", "",
                        MyNumericDataType.Int32, -100, 12);
                    fld.SetDynamicField(true);
                }
            }
        }

        public virtual void TurnAllMask(bool on) { }

        public void FireCmd(int attrType, DT dataType, object value)
        {
            FireCmd(attrType, dataType, value, false);
        }

        public void FireCmd(int attrType, DT dataType, object value, bool disableCache)
        {
            FireCmd(attrType, dataType, value, disableCache, AppSettings.VALUE_SEND_INTERVAL);
        }

        public void FireCmd(int attrType, DT dataType, object value, bool disableCache, int sendInterval)
        {
            if(AppSettings.EnableVSPrint)
            {
                if (disableCache)
                    System.Diagnostics.Debug.Print(Environment.TickCount + " Fire = " + UtilUI.AttrTypeToStr(attrType) + "  " + (value != null ? value.ToString() : null));
                else
                    System.Diagnostics.Debug.Print(Environment.TickCount + " Fire cache = " + UtilUI.AttrTypeToStr(attrType) + "  " + (value != null ? value.ToString() : null));
            }


            System.Diagnostics.Debug.Print(Environment.TickCount + " Fire = " + UtilUI.AttrTypeToStr(attrType) + "  " + (value != null ? value.ToString() : null));
            
            // If there is no view or client, the TCP link is closed, or the client is not in
            // running mode, the value is dropped and nothing is kept for a later send.
            if (Module != null && Module.View != null)
            {
                CClient client = Module.View.ConnetedClient;
                if (client != null && client.TcpClosed == false)
                {
                    if (client.RunningMode == true)
                    {
                        FireCmdCore(client, attrType, dataType, value, disableCache, sendInterval);
                    }
                }
            }

        }

        private void FireCmdCore(CClient client, int attrType, DT dataType, object value, bool disableCache,
            int sendInterval)
        {
            // Searching for a pending command and then updating or adding one happen under the
            // same lock, so another thread locking client.Cmds cannot see or add a half-applied
            // change.
            lock (client.Cmds)
            {
                client.AttrChanged = true;
                CClientManager.AttrChanged = true;

                bool addNew = true;

                // With caching on, an unsent or already-sent command for the same attribute is
                // reused: its value and interval are replaced and IsSent is reset. For example,
                // firing 3 and then 5 before a send leaves one command carrying 5. With
                // disableCache every call appends a new command.
                if (!disableCache)
                {
                    CCmd existedCmd = FindExistedCmd(client.Cmds, attrType);
                    if (existedCmd != null)
                    {
                        existedCmd.Value = value;
                        existedCmd.IsSent = false;
                        existedCmd.SendInterval = sendInterval;
                        addNew = false;
                    }
                }
                if (addNew)
                {
                    CCmd cmd = CreateNewCmd(attrType, dataType, value, sendInterval);
                    client.Cmds.Add(cmd);
                }
            }

            // Signalled after the lock is released, whether the command was updated or added.
            CClientManager.ValueChangedEvent.Set();
        }

        private CCmd FindExistedCmd(List<CCmd> cmds, int attrType)
        {
            for (int i = 0; i < cmds.Count; i++)
            {
                CCmd cmd = cmds[i];
                // A command matches only when module type, instance ID and attribute all agree, so
                // equal attribute numbers on other modules never merge.
                if (cmd.ModuleType == Module.ModuleProto.ModuleType
                    && cmd.InstanceId == Module.ID
                    && cmd.AttrType == attrType)
                {
                    return cmd;
                }
            }
            return null;
        }

        private CCmd CreateNewCmd(int attrType, DT dataType, object value, int sendInterval)
        {
            CCmd cmd = new CCmd();
            cmd.ModuleType = Module.ModuleProto.ModuleType;
            cmd.InstanceId = Module.ID;
            cmd.AttrType = attrType;
            cmd.DataType = dataType;
            cmd.Value = value;
            cmd.IsSent = false;
            cmd.SentTime = int.MinValue;
            cmd.SendInterval = sendInterval;

            // Only set when a command is created; a cached update keeps the flag the command
            // already has, which stays consistent because module type is part of the match.
            if (cmd.ModuleType == EnumModuleType.Module_Router)
                cmd.SendImmediately = true;

            return cmd;
        }

        /// <summary>
        /// Setting true marks every preset record in the module's ListIncludePreset that is being
        /// edited as Changed. Setting false clears only this flag and leaves those records as they
        /// are.
        /// </summary>
        public bool PresetValueChanged
        {
            get { return _PresetValueChanged;}
            set
            {
                _PresetValueChanged = value;
                if (_PresetValueChanged)
                {
                    if (Module != null && Module.ListIncludePreset != null)
                    {
                        foreach (CPresetRec presetRec in Module.ListIncludePreset)
                        {
                            if (presetRec.Editing)
                                presetRec.Changed = true;
                        }
                    }
                }
            }
        }
        public bool _PresetValueChanged;

        /// <summary>
        /// The base version returns this same object, not a copy, so changes to the result affect
        /// the main data unless a subclass overrides it.
        /// </summary>
        public virtual CDataBase ClonePresetFromMe() { return this; }
        public virtual void RestoreMeToMain(CDataBase coredataMain){}

        public virtual void CopyMaskFrom(CDataBase data) { }

        public virtual void ResizeCoreData() { }
        public virtual void ResizePresetCoreData() { ResizeCoreData(); }
        public virtual void ResizeMask() { return; }

        public virtual void OnIDTagCreated() { }

        public virtual void PostUnpack() 
        {
            
        }

        /// <summary>
        /// The base version writes nothing and reports 0.
        /// </summary>
        public virtual int PackAttrs(bool isFull, 
            ref byte[] mapData, ref byte[] dataPv, 
            ref short attrsCount, ref short attrsCountPv, 
            ref int offsetAttr, ref int offsetAttrPv, 
            ref short attrsDataLen, ref short attrsDataLenPv)
        {
            return 0;
        }

        public virtual int UnpackAttr(byte[] data, int attrInfoOffset, bool isPrivate) { return 0; }

        public virtual void CreateProperties(){}
        public virtual void SetPropsEditor() { }
        public virtual void RaiseNotifyPropertyChanged(ModulePropertyDescriptor pd){}

        /// <summary>
        /// The first string must equal the runtime type's full name. On a mismatch the method
        /// returns false right after that string and leaves the three flags unread and unchanged.
        /// </summary>
        public virtual bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            string sType = rd.ReadString();
            if (this.GetType().ToString() != sType)
            {
                return false;
            }
            IsPreset = rd.ReadBoolean();
            __NoFire = rd.ReadBoolean();
            __NoPresetValueChanged = rd.ReadBoolean();
            return true;
        }

        /// <summary>
        /// Writes the type name, then IsPreset, __NoFire and __NoPresetValueChanged. ReadDSP
        /// depends on exactly this order.
        /// </summary>
        public virtual bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            wt.Write(this.GetType().ToString());
            wt.Write(IsPreset);
            wt.Write(this.__NoFire);
            wt.Write(this.__NoPresetValueChanged);
            return true;
        }

        public virtual string DSPCheckingKey() { return this.GetType().ToString(); }

        public virtual string GetOutputIdentifier(int nIndex) { return null; }
        public virtual string GetInputIdentifier(int nIndex) { return null; }
        public virtual string GetCtrlInIdentifier(int nIndex) { return null; }
        public virtual string GetCtrlOutIdentifier(int nIndex) { return null; }

        /// <summary>
        /// By default every link check passes.
        /// </summary>
        public virtual void CheckingLinkSignal(object sender, CCheckSignalArgs e) { e.Cancel = false; }

        public virtual bool IsExtendDatabase { get { return false; } }

        public bool IsUpgradedFromOldVersion 
        { 
            get { return m_IsUpgradedFromOldVersion; }
            set 
            {
                if(m_IsUpgradedFromOldVersion != value)
                    m_IsUpgradedFromOldVersion = value; 
            }
        }
    }
}
