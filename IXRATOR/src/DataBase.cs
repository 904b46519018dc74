using System;
using System.Collections.Generic;
using RENRITIA.Utils;
using Node;
using Node.Comm;
using System.IO;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Base for module data. It holds layout fields, queues changed attributes as commands to the
    /// connected device, and reads and writes the DSP stream.
    /// </summary>
#if !JALLAZO
    [Serializable]
    public class CDataBase : IReadWriteDSP
    {
        public CModule Module;
        public bool IsPreset;
        public bool __NoFire;
        public bool __NoPresetValueChanged;
        public bool MaskOn;

        /// <summary>
        /// The field table is built lazily and not serialized. It is rebuilt on first access after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        TDataTable m_DataTbl = null;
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

        #region Data Layout
        public TDataTable DataTbl
        {
            get
            {
                if (m_DataTbl == null)
                {
                    m_DataTbl = new TDataTable("None");
                    TField field;

                    {
                        field = m_DataTbl.Fields.AddNumericField("InstanceID", "InstanceID", MyNumericDataType._int, 0, 0);
                        field.EditorEnabled = false;

                        field = m_DataTbl.Fields.AddNumericField("TextAlignment", "", MyNumericDataType._int, 0, 0);
                        field.IsAppearanceProperty = true;
                        field.SetEditorType(MyEditorType.ComboBoxListIndex, MyEditorType.ComboBoxListIndex);
                        field.ComboBoxFillItems.Add(0, "Left", "");
                        field.ComboBoxFillItems.Add(1, "Center", "");
                        field.ComboBoxFillItems.Add(2, "Right", "");

                        // The fields Left/Top (0..16384), Width/Height (30..1000) and BorderWidth
                        // (0..10) describe the module's on-screen appearance.
                        field = m_DataTbl.Fields.AddNumericField("Left", "", MyNumericDataType._int, 0, 16384);
                        field.IsAppearanceProperty = true;
                        field = m_DataTbl.Fields.AddNumericField("Top", "", MyNumericDataType._int, 0, 16384);
                        field.IsAppearanceProperty = true;
                        field = m_DataTbl.Fields.AddNumericField("Width", "", MyNumericDataType._int, 30, 1000);
                        field.IsAppearanceProperty = true;
                        field = m_DataTbl.Fields.AddNumericField("Height", "", MyNumericDataType._int, 30, 1000);
                        field.IsAppearanceProperty = true;
                        field = m_DataTbl.Fields.AddNumericField("BorderWidth", "", MyNumericDataType._int, 0, 10);
                        field.IsAppearanceProperty = true;
                    }
                }

                return m_DataTbl;
            }
        }

        /// <summary>
        /// Dynamic fields are cleared first, so repeated calls do not duplicate them.
        /// </summary>
        public void CreateDynamicFields()
        {
            DataTbl.Fields.ClearDynamicFields();
            OnCreateDynamicFields();
        }

        public TField GetField(string name)
        {
            if (DataTbl.Fields.ContainsKey(name))
                return (DataTbl.Fields[name]);
            else
                return null;
        }

        protected virtual void OnCreateDynamicFields()
        {
        }

        /// <summary>
        /// Adds per-port level fields in the range -100..12 dB. The channel fields use the input
        /// port count.
        /// </summary>
        protected virtual void OnCreateFixedDynamicFields(int nInputPortCount, int mOutputPortCount, 
            bool bAddInputLevelFields = true, bool bAddChannelLevelFields = true, bool bAddOutputLevelFields = true)
        {
            TField field;
            int i;
            if (bAddInputLevelFields)
            {
                for (i = 0; i < nInputPortCount; i++)
                {
                    field = DataTbl.Fields.AddNumericField("Input " + (i + 1) + " Level(dB)", "", MyNumericDataType._int, -100, 12);
                    field.SetDynamicField(true);
                }
            }

            if (bAddChannelLevelFields)
            {
                for (i = 0; i < nInputPortCount; i++)
                {
                    field = DataTbl.Fields.AddNumericField("Channel " + (i + 1) + " Level (dB)", "", MyNumericDataType._int, -100, 12);
                    field.SetDynamicField(true);
                }
            }

            if (bAddOutputLevelFields)
            {
                for (i = 0; i < mOutputPortCount; i++)
                {
                    field = DataTbl.Fields.AddNumericField("Output " + (i + 1) + " Level(dB)", "", MyNumericDataType._int, -100, 12);
                    field.SetDynamicField(true);
                }
            }

        }


        #endregion

        #region Fire

        public virtual void TurnAllMask(bool on)
        {
        }

        public void FireCmd(int attrType, DT dataType, object value)
        {
            FireCmd(attrType, dataType, value, false);
        }

        /// <summary>
        /// The disableCache argument is not forwarded here: this overload always queues with the
        /// cache enabled.
        /// </summary>
        public void FireCmd(int attrType, DT dataType, object value, bool disableCache)
        {
            FireCmd(attrType, dataType, value, false, AppSettings.VALUE_SEND_INTERVAL);
        }

        public void FireCmd(int attrType, DT dataType, object value, bool disableCache, int sendInterval)
        {
            if (AppSettings.EnableVSPrint)
            {
                if (disableCache)
                    System.Diagnostics.Debug.Print(Environment.TickCount + " Fire = " + UtilUI.AttrTypeToStr(attrType) + "  " + (value == null ? null : value));
                else
                    System.Diagnostics.Debug.Print(Environment.TickCount + " Fire cache = " + UtilUI.AttrTypeToStr(attrType) + "  " + (value == null ? null : value));
            }

            // Commands are queued only while a client is connected, its TCP link is open and it is
            // in running mode. Otherwise the change is dropped.
            if (Module != null && Module.View != null)
            {
                CClient client = Module.View.ConnetedClient;
                if (client != null && client.TcpClosed == false && client.RunningMode == true)
                {
                    FireCmdCore(client, attrType, dataType, value, disableCache, sendInterval);
                }
            }
        }

        private void FireCmdCore(CClient client, int attrType, DT dataType, object value, bool disableCache, int sendInterval)
        {
            // client.Cmds is shared with the sending side, so lookup and add happen under its
            // lock.
            lock (client.Cmds)
            {
                client.AttrChanged = true;
                CClientManager.AttrChanged = true;

                bool needCreateNew = true;

                // With the cache enabled, a pending command for the same module type, instance and
                // attribute is overwritten instead of appended. Only the latest value is sent.
                if (!disableCache)
                {
                    CCmd findedCmd = FindExistedCmd(client.Cmds, attrType);
                    if (findedCmd != null)
                    {
                        findedCmd.Value = value;
                        findedCmd.IsSent = false;
                        findedCmd.SendInterval = sendInterval;

                        needCreateNew = false;
                    }
                }

                if (needCreateNew)
                {
                    CCmd cmd1 = CreateNewCmd(attrType, dataType, value, sendInterval);
                    client.Cmds.Add(cmd1);
                }
            }

            // The signal is raised after the lock is released, to wake the sender.
            CClientManager.ValueChangedEvent.Set();
        }

        private CCmd FindExistedCmd(List<CCmd> cmds, int attrType)
        {
            for (int i = 0; i < cmds.Count; i++)
            {
                CCmd cmd1 = cmds[i];
                if (cmd1.ModuleType == Module.ModuleProto.ModuleType &&
                    cmd1.InstanceId == Module.ID &&
                    cmd1.AttrType == attrType)
                {
                    return cmd1;
                }
            }
            return null;
        }

        private CCmd CreateNewCmd(int attrType, DT dataType, object value, int sendInterval)
        {
            CCmd cmd1 = new CCmd();
            cmd1.ModuleType = Module.ModuleProto.ModuleType;
            cmd1.InstanceId = Module.ID;
            cmd1.AttrType = attrType;
            cmd1.DataType = dataType;
            cmd1.Value = value;
            cmd1.IsSent = false;
            // SentTime starts at int.MinValue so the first send-interval check passes at once.
            cmd1.SentTime = int.MinValue;
            cmd1.SendInterval = sendInterval;
            // Router commands bypass the send interval.
            if (cmd1.ModuleType == EnumModuleType.Module_Router)
                cmd1.SendImmediately = true;
            System.Diagnostics.Debug.Print("CMD = " + UtilUI.AttrTypeToStr(attrType) + "  " + (value == null ? null : value));
            return cmd1;
        }



        public bool PresetValueChanged
        {
            get
            {
                return _PresetValueChanged;
            }
            set
            {
                _PresetValueChanged = value;

                // Setting the flag to true marks every preset that includes this module and is
                // being edited as changed.
                if (_PresetValueChanged)
                {
                    if (Module != null && Module.ListIncludePreset != null)
                    {
                        foreach (CPresetRec rec in Module.ListIncludePreset)
                        {
                            if (rec.Editing)
                                rec.Changed = true;
                        }
                    }
                }
            }
        }
        public bool _PresetValueChanged;
        public int LastSentTime;
        #endregion

        #region Copy

        public virtual CDataBase ClonePresetFromMe()
        {
            return this;
        }

        public virtual void RestoreMeToMain(CDataBase coredataMain)
        {
        }

        public virtual void CopyMaskFrom(CDataBase data)
        {
        }
        #endregion

        #region Resize
        public virtual void ResizeCoreData()
        {
        }

        public virtual void ResizePresetCoreData()
        {
            ResizeCoreData();
        }

        public virtual void ResizeMask()
        {
        }

        public virtual void OnIDTagCreated()
        {

        }

        #endregion

        #region Read/Write DSP

        public virtual void PostUnpack()
        {
        }

        /// <summary>
        /// The stream starts with the runtime type name. A mismatch returns false before anything
        /// else is read.
        /// </summary>
        public virtual bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            string typeClassName = rd.ReadString();
            if (GetType().ToString() != typeClassName)
                return false;

            IsPreset = rd.ReadBoolean();
            __NoFire = rd.ReadBoolean();
            __NoPresetValueChanged = rd.ReadBoolean();

            return true;
        }

        public virtual bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            wt.Write(GetType().ToString());

            wt.Write(IsPreset);
            wt.Write(__NoFire);
            wt.Write(__NoPresetValueChanged);

            return true;
        }

        public virtual string DSPCheckingKey()
        {
            return GetType().ToString();
        }
        #endregion

        #region Signal Link
        public virtual string GetOutputIdentifier(int nIndex)
        {
            return null;
        }
        public virtual string GetInputIdentifier(int nIndex)
        {
            return null;
        }
        public virtual string GetCtrlInIdentifier(int nIndex)
        {
            return null;
        }
        public virtual string GetCtrlOutIdentifier(int nIndex)
        {
            return null;
        }

        public virtual void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            e.Cancel = false;
        }
        #endregion
    }
#endif


    #region CDataAudioIn
    /// <summary>
    /// Per-channel labels, identifiers and on/off status for N channels.
    /// </summary>
    [Serializable]
    class DataLogicMeter : CDataBase
    {
        public int N;
        public int ChannelIndex;
        public string[] Channel;
        public string[] Meter_Label;
        public string[] Channel_Identifier;
        public bool[] Status;

        #region Construction

        public DataLogicMeter(CModule module, int n)
            : base(module)
        {
            N = n;
            ChannelIndex = 0;

            Channel = new string[n];
            Meter_Label = new string[n];
            Channel_Identifier = new string[n];
            Status = new bool[n];

            for (int i = 0; i < n; i++)
            {
                Channel[i] = "Channel " + (i + 1);
                Meter_Label[i] = "Chan " + (i + 1);
                Channel_Identifier[i] = "" + (i + 1);
                Status[i] = false;
            }
            CopyDSPable = false;
        }
        #endregion

        public override void ResizeCoreData()
        {
            int newN = Module.ModuleProto.nTop;
            if (N != newN)
            {
                Util.ResizeTo(ref Channel, newN, "Channel X");
                Util.ResizeTo(ref Meter_Label, newN, "Chan X");
                Util.ResizeTo(ref Channel_Identifier, newN, "X");
                Util.ResizeTo(ref Status, newN, false);

                // This clamp is overridden by the next line, which always resets ChannelIndex to
                // 0.
                if (ChannelIndex >= newN)
                    ChannelIndex = newN - 1;

                ChannelIndex = 0;
                N = newN;
            }
        }

        #region Read/Write DSP
        public override bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            if (base.ReadDSP(rd, e) == false)
                return false;

            N = rd.ReadInt32();
            // Labels and identifiers are present only for the Read kind of stream. Status is
            // always present. WriteDSP must keep the same order.
            if (e.RWType == lbeRWType.Read)
            {
                ChannelIndex = rd.ReadInt32();
                Channel = ReadWriteHelper.ReadStringArray(rd);
                Meter_Label = ReadWriteHelper.ReadStringArray(rd);
                Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }
            Status = ReadWriteHelper.ReadBoolArray(rd);

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);
            if (e.RWType == lbeRWType.Read)
            {
                wt.Write(ChannelIndex);
                ReadWriteHelper.WriteStringArray(wt, Channel);
                ReadWriteHelper.WriteStringArray(wt, Meter_Label);
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }
            ReadWriteHelper.WriteBoolArray(wt, Status);

            return true;
        }

        public override string GetCtrlInIdentifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
                return Channel_Identifier[nIndex];
            else
                return "";
        }

        #endregion
    }

    #endregion

    #region DataPresetBtn
    /// <summary>
    /// Maps each of N buttons to a preset. On disk only preset IDs are kept, with 0 meaning none.
    /// </summary>
    [Serializable]
    public class DataPresetBtn : CDataBase
    {
        public int N;

        [NonSerialized]
        public CPresetRec[] _Presets;
        protected short[] NPresetIDs_Copy;
        public short[] TempNPresetIDs;
        public string[] Ctrl_In_Identifier; 
        #region Construction

        public DataPresetBtn(CModule module, int n)
            : base(module)
        {
            N = n;

            _Presets = new CPresetRec[N];

            Ctrl_In_Identifier = new string[N];
            for (int i = 0; i < N; i++)
            {
                Ctrl_In_Identifier[i] = "" + (i + 1);
            }
        }
        #endregion

        public override void ResizeCoreData()
        {
            int newN = Module.ModuleProto.nTop;
            Util.ResizeTo(ref _Presets, newN, (CPresetRec)null);
            Util.ResizeTo(ref Ctrl_In_Identifier, newN, "X");

            N = newN;
        }

        /// <summary>
        /// If TempNPresetIDs is pending, the first read rebuilds the button presets from the view's
        /// preset list and then discards the IDs.
        /// </summary>
        public CPresetRec[] Presets
        {
            get
            {
                if (TempNPresetIDs != null)
                {
                    RebuildPresetsByIDs();
                    TempNPresetIDs = null;
                }
                return _Presets;
            }
            set 
            {
                if (_Presets != value)
                {
                    _Presets = value;
                }
            }
        }

        /// <summary>
        /// Button i sends attribute 3330 + i with the preset ID, or 0 when cleared. It is sent only
        /// when the value changes and __NoFire is off.
        /// </summary>
        public void SetPresetBtn(int i, CPresetRec preset)
        {
            if (_Presets[i] != preset)
            {
                _Presets[i] = preset;
                int nID = 0;
                if (preset != null)
                    nID = preset.NPresetID;
                if (!__NoFire)
                    FireCmd(3330 + i, DT._short, nID);
            }
        }

        /// <summary>
        /// Out-of-range indexes, empty buttons and presets still being added all give 0.
        /// </summary>
        public short GetPresetID(int i)
        {
            if (i < 0 || i >= N)
                return 0;
            else if (Presets[i] == null || Presets[i].IsNewAdding)
                return 0;
            else
                return Presets[i].NPresetID;
        }

        public string GetCombinePresetName(int i)
        {
            if (i < 0 || i >= N)
                return "";
            else if (Presets[i] == null || Presets[i].IsNewAdding)
                return "None";
            else
                return Presets[i].GetCombinePresetName();
        }

        /// <summary>
        /// Requires TempNPresetIDs to hold at least N entries. Without a view, every button is left
        /// empty.
        /// </summary>
        public void RebuildPresetsByIDs()
        {
            this._Presets = new CPresetRec[N];
            if (Module.View != null)
            {
                for (int i = 0; i < N; i++)
                {
                    _Presets[i] = UtilPreset.FindPresetByID(Module.View.ListPreset, TempNPresetIDs[i]);
                }
            }
        }

        private void RebuildPresetsByIDs_Extend(short[] NPresetIDs_Copy)
        {
            if (Module.View != null && NPresetIDs_Copy != null)
            {
                for (int i = 0; i < N; i++)
                {
                    CPresetRec presetTemp = UtilPreset.FindPresetByID(Module.View.ListPreset, NPresetIDs_Copy[i]);
                    SetPresetBtn(i, presetTemp);
                }
            }
        }

        #region Read/Write DSP
        public override bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            if (base.ReadDSP(rd, e) == false)
                return false;

            N = rd.ReadInt32();
            Array.Resize(ref _Presets, N);
            NPresetIDs_Copy = ReadWriteHelper.ReadInt16Array(rd);

            if (e.RWType == lbeRWType.Read)
                Ctrl_In_Identifier = ReadWriteHelper.ReadStringArray(rd);

            // The view must be assigned before the rebuild, because presets are looked up in its
            // list.
            Module.View = e.View as ControlDesignView;
            // SetPresetBtn fires a command for each button that changed, unless __NoFire is set.
            RebuildPresetsByIDs_Extend(NPresetIDs_Copy);

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);
            // When _Presets is null, the IDs last read are written back unchanged.
            if (_Presets != null)
            {
                NPresetIDs_Copy = new short[N];
                for (int i = 0; i < _Presets.Length; i++)
                {
                    if (_Presets[i] != null)
                        NPresetIDs_Copy[i] = _Presets[i].NPresetID;
                    else
                        NPresetIDs_Copy[i] = 0;
                }
            }
            ReadWriteHelper.WriteInt16Array(wt, NPresetIDs_Copy);

            if (e.RWType == lbeRWType.Read)
                ReadWriteHelper.WriteStringArray(wt, Ctrl_In_Identifier);

            return true;
        }

        public override string GetCtrlInIdentifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < Ctrl_In_Identifier.Length)
                return Ctrl_In_Identifier[nIndex];
            else
                return "";
        }

        #endregion
    }
    #endregion
}
