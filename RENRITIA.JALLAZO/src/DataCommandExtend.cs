/*
 * Holds the settings of a command-sending block: N command slots, each with an ID, a text and an
 * encoding; a serial or network destination; a list of expected/response pairs for the connection
 * sequence; and up to 16 expected-response entries. The same values move through three paths that
 * must stay in step: binary ReadDSP/WriteDSP in one fixed field order, PackAttrs/UnpackAttr keyed
 * by an EnumAttrType code plus an index, and a property grid where the user picks an input and
 * edits that slot. Array sizes follow the module prototype counts (nTop, nBottom, nPara), and
 * ResizeCoreData brings the arrays in line after those counts change. Preset clones carry per-slot
 * masks that decide which command IDs and strings are packed and copied back to the main data.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using DevExpress.XtraVerticalGrid;
using RENRITIA;
using RENRITIA.Utils;
using RENRITIA.Devices;
using RENRITIA.JALLAZO;
using RENRITIA.JALLAZO.Extends;
using Channel = System.Int16;
using ChannelPV = System.Int16;
using MyCmd = RENRITIA.JALLAZO.EnumAttrType;
using Node;
using Node.Comm;
using DMModuleLib.DataAccess;
using DMModuleLib.DataAccess.DesignFiles;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Each setting is reachable as an attribute code, which is a base EnumAttrType value plus a
    /// slot index; FireCmd sends outgoing changes and UnpackAttr applies incoming ones.
    /// </summary>
    [Serializable]
    public class DataCommandExtend : Extends.TDataBaseExtend
    {
        #region Const

        /// <summary>
        /// Value of the "Custom" entry in the count combo boxes. It lies outside the 1..16 range of
        /// real counts, so it cannot be mistaken for a count.
        /// </summary>
        public const int C_CustomFlag = 99;
        /// <summary>
        /// Fixes the size of every expected-response array. The constructor also uses it as the
        /// fixed byte length of each Command_ID entry.
        /// </summary>
        public const int C_Max_ExpectedResponseCount = 16;
        /// <summary>
        /// Limit in UTF-8 bytes, not characters, that RaiseNotifyPropertyChanged enforces when a
        /// Command Id is typed in the grid.
        /// </summary>
        public const int C_Max_Command_ID_UI = 15;
        /// <summary>
        /// Byte limit for a typed Command String. It stays one below the 256-byte fixed length that
        /// the constructor gives Command_String.
        /// </summary>
        public const int C_Max_Command_String_UI = 255;
        #endregion

        #region Fields

        /// <summary>
        /// Shared by all instances and filled on first use by GetConnectStatusImage. It is indexed
        /// by the byte value of EnumConnectStatus.
        /// </summary>
        protected static Image[] C_ConnectStatusImages = null;

        /// <summary>
        /// Number of command slots. It sizes Command_ID, Command_String, Command_String_Encoding
        /// and both mask arrays, and it changes only in the constructor, ResizeCoreData and
        /// ReadDSP.
        /// </summary>
        public int N = 0; //input count

        /// <summary>
        /// The TField members are editor descriptors built by CreateFields in the constructor. They
        /// are excluded from serialization.
        /// </summary>
        [NonSerialized]
        public TField NField;

        [NonSerialized]
        public TField LogicOutCountField;

        [NonSerialized]
        public TField DestinationField;

        [NonSerialized]
        public TField SerialPortTypeField;

        [NonSerialized]
        public TField ProtocolTypeField;

        [NonSerialized]
        public TField ConnectionSequenceField;

        [NonSerialized]
        public TField ServerAddrStrField;

        /// <summary>
        /// Copies of the prototype counts: nTop for inputs, nBottom for logic outputs and nPara for
        /// sequence items. ResizeCoreData compares the stored values against the current prototype
        /// to decide what to resize.
        /// </summary>
        public int LogicInCount = 0;
        public int LogicOutCount = 0;
        public int SequenceItemsCount = 0;

        /// <summary>
        /// Selects which command slot the property grid shows and edits. CreateProperties clamps it
        /// into 0..N-1, and ResizeCoreData resets it to 0.
        /// </summary>
        public int InputIndex;  // Only for edit design and download setting.
        public Strings Command_ID;
        public Strings Command_String;
        /// <summary>
        /// Per-slot encoding value. PackAttrs sends it outside preset mode and UnpackAttr sets it,
        /// but this class has no grid row for it.
        /// </summary>
        public Sbytes Command_String_Encoding;
        /// <summary>
        /// Input_Identifier and Output_Identifier default to one-based numbers as text ("1", "2",
        /// ...). PackAttrs sends them as PV attributes only on a full, non-preset pack.
        /// </summary>
        public string[] Input_Identifier;
        public string[] Output_Identifier;
        public EnumDestination Destination = EnumDestination.Serial;
        public EnumSerialPortType SerialPortType = EnumSerialPortType.SerialPort1;
        public EnumProtocolType ProtocolType = EnumProtocolType.TCP;
        public string ServerAddrStr = "";
        /// <summary>
        /// Numeric form of ServerAddrStr. RaiseNotifyPropertyChanged recomputes it with
        /// Util.StrIPToInt each time the address text is edited.
        /// </summary>
        public uint ServerAddrIp4 = 0; //255.255.255.255 0xFFFFFFFF
        public UInt16 RemotePort = 65535;
        public UInt16 LocalPort = 65535;
        public bool AutoConnect = false;
        /// <summary>
        /// Drives GetConnectStatusMsg and GetConnectStatusImage. Incoming attributes update it.
        /// </summary>
        public EnumConnectStatus ConnectStatus = EnumConnectStatus.Disconnected_Gray;
        /// <summary>
        /// Text received through UnpackAttr. Receiving it raises a module-attribute-changed event.
        /// </summary>
        public string ConnectLog = ""; // Save Error Message

        /// <summary>
        /// SequenceExpected and SequenceResponse are parallel: index i of both arrays forms one
        /// step of the connection sequence.
        /// </summary>
        public Strings SequenceExpected;
        public Strings SequenceResponse;

        /// <summary>
        /// Backing store for ExpectedResponseCount. Only the first that many entries of the
        /// Expected* arrays are meaningful.
        /// </summary>
        private byte m_ExpectedResponseCount = 0;
        /// <summary>
        /// The Expected* arrays always hold C_Max_ExpectedResponseCount entries, whatever the
        /// current count is.
        /// </summary>
        public Sbytes ExpectedResponseId = null; //C_Max_ExpectedResponseCount
        public Sbytes ExpectedCmdId = null;
        public Strings ExpectedResponseString = null;
        public Sbytes ExpectedLogicOutPortIndex = null;
        /// <summary>
        /// Keeps the raw buffer from the last ExpectedResponseBuffer attribute that UnpackAttr
        /// received.
        /// </summary>
        public TBuffer ExpectedResponsesBuffer = null;

        /// <summary>
        /// true for a slot means preset packing sends that slot's ID or string, and RestoreMeToMain
        /// copies it back. InitMask sets every slot to true.
        /// </summary>
        public bool[] Mask_Command_ID;
        public bool[] Mask_Command_String;
        #endregion

        /// <summary>
        /// The setter acts only on a real change. It fires the count as an attribute unless
        /// __NoFire is set, and it flags the preset as changed unless __NoPresetValueChanged is
        /// set. The setter does not clamp the value; UnpackAttr caps it at 16.
        /// </summary>
        public byte ExpectedResponseCount
        {
            get
            {
                return m_ExpectedResponseCount;
            }
            set
            {
                if (m_ExpectedResponseCount != value)
                {
                    m_ExpectedResponseCount = value;
                    if (!__NoFire) FireCmd((int)MyCmd.CmdStr_ExpectedResponseCount, DT._sbyte, m_ExpectedResponseCount);

                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Text shown on the Connection Sequence row, for example a count of 3 gives "3 Items".
        /// </summary>
        public string SequenceItemsCountString
        {
            get
            {
                return SequenceItemsCount.ToString() + " Items";
            }
        }
        #region Methods


        /// <summary>
        /// i must be a valid slot below N. The grid handler calls this only after its length check
        /// passes.
        /// </summary>
        public void SetCommandId(int i, string s)
        {
            Command_ID[i] = s;
        }

        /// <summary>
        /// Copies only when the array has exactly N elements; a null array or a wrong length does
        /// nothing. For example, with N = 4, a 3-element array leaves every ID unchanged.
        /// </summary>
        public void SetAllCommandIds(string[] arr)
        {
            if (arr != null && arr.Length == N)
            {
                for (int i = 0; i < arr.Length; i++)
                    Command_ID[i] = arr[i];
            }
        }

        public void SetCommandString(int i, string s)
        {
            Command_String[i] = s;
        }

        /// <summary>
        /// Follows the same rule as SetAllCommandIds: the array must have exactly N elements or
        /// nothing is copied.
        /// </summary>
        public void SetAllCommandStrings(string[] arr)
        {
            if (arr != null && arr.Length == N)
            {
                for (int i = 0; i < arr.Length; i++)
                    Command_String[i] = arr[i];
            }
        }

        /// <summary>
        /// n sets the slot count and the input count directly, while the output and sequence counts
        /// come from the prototype. The arrays are allocated and filled first, then CreateFields
        /// builds the editors, and InitMask runs last because it sizes the masks from N.
        /// </summary>
        public DataCommandExtend(CModule module, int n)
            : base(module)
        {
            N = n;
            LogicInCount = N;
            LogicOutCount = module.ModuleProto.nBottom;
            SequenceItemsCount = module.ModuleProto.nPara;
            InputIndex = 0;

            Command_ID = new Strings(N, this, (int)MyCmd.CmdStr_CommandID, DT._string);
            // Command IDs use the 16-byte fixed length. The grid limit of 15 bytes stays below it.
            Command_ID.FixedLength = C_Max_ExpectedResponseCount;
            Command_String = new Strings(N, this, (int)MyCmd.CmdStr_CommandString, DT._string);
            Command_String.FixedLength = 256;
            // The encoding array is sized from n, which equals N here. The default loop below
            // leaves its entries at their initial values.
            Command_String_Encoding = new Sbytes(n, this, (int)MyCmd.CmdStr_CommandStringEncoding, DT._sbyte);

            Input_Identifier = new string[LogicInCount];
            Output_Identifier = new string[LogicOutCount];


            SequenceExpected = new Strings(SequenceItemsCount, this, (int)MyCmd.CmdStr_SequenceExpected, DT._string);
            SequenceExpected.FixedLength = 256;
            SequenceResponse = new Strings(SequenceItemsCount, this, (int)MyCmd.CmdStr_SequenceResponse, DT._string);
            SequenceResponse.FixedLength = 256;

            // The expected-response arrays are always allocated at full capacity, so UnpackAttr
            // and PackAttrs can address any index from 0 to 15.
            int count = C_Max_ExpectedResponseCount;
            ExpectedCmdId = new Sbytes(count, this, (int)MyCmd.CmdStr_ExpectedCmdId, DT._sbyte);
            ExpectedResponseId = new Sbytes(count, this, (int)MyCmd.CmdStr_ExpectedResponseId, DT._sbyte);
            ExpectedResponseString = new Strings(count, this, (int)MyCmd.CmdStr_ExpectedResponseString, DT._string);
            ExpectedResponseString.FixedLength = 256;
            ExpectedLogicOutPortIndex = new Sbytes(count, this, (int)MyCmd.CmdStr_ExpectedLogicOutPortIndex, DT._sbyte);

            // Input_Identifier was sized by LogicInCount, which equals N at this point, so this
            // loop stays in range.
            for (int i = 0; i < N; i++)
            {
                Command_ID[i] = "Send";
                Command_String[i] = "";
                Input_Identifier[i] = (i + 1).ToString();
            }
            // Output identifiers follow the prototype's nBottom count, so their number can differ
            // from N.
            for (int i = 0; i < LogicOutCount; i++)
            {
                Output_Identifier[i] = (i + 1).ToString();
            }

            for (int i = 0; i < SequenceItemsCount; i++)
            {
                SequenceExpected[i] = "";
                SequenceResponse[i] = "";
            }


            CreateFields();

            InitMask();
        }

        /// <summary>
        /// Intentionally empty: this block adds no dynamic fields, and CreateFields builds all of
        /// its editors once.
        /// </summary>
        protected override void OnCreateDynamicFields()
        {
        }

        /// <summary>
        /// Registers the editors in DataTbl. The count combos offer 1 to 8, then 16, then Custom
        /// (99), while the numeric range is 1..16 for command strings and 0..16 for logic outputs.
        /// </summary>
        private void CreateFields()
        {
            NField = DataTbl.Fields.AddNumericField("CommandStringCount", "Command String Count", MyNumericDataType.Sbyte, 1, 16);
            NField.ComboBoxFillItems.Add(1, "1 Command String", "");
            for (int i = 2; i <= 8; i++)
            {
                NField.ComboBoxFillItems.Add(i, i.ToString() + " Command Strings", "");
            }
            NField.ComboBoxFillItems.Add(16, "16 Command Strings", "");
            NField.ComboBoxFillItems.Add(DataCommandExtend.C_CustomFlag, "Custom", "");

            LogicOutCountField = DataTbl.Fields.AddNumericField("LogicOutputCount", "Logic Output Count", MyNumericDataType.Sbyte, 0, 16);
            LogicOutCountField.ComboBoxFillItems.Add(1, "1 Logic Node", "");
            for (int i = 2; i <= 8; i++)
            {
                LogicOutCountField.ComboBoxFillItems.Add(i, i.ToString() + " Logic Nodes", "");
            }
            LogicOutCountField.ComboBoxFillItems.Add(16, "16 Logic Nodes", "");
            LogicOutCountField.ComboBoxFillItems.Add(DataCommandExtend.C_CustomFlag, "Custom", "");

            DestinationField = DataTbl.Fields.AddNumericField("DestinationType", "Destination", MyNumericDataType.Sbyte, 0, 16);
            // These loops run from the first to the last named enum member and use each member's
            // byte value as the combo value. A member added past the current last one will not
            // appear until the loop bound changes.
            for (EnumDestination i = EnumDestination.Serial; i <= EnumDestination.Network; i++)
            {
                DestinationField.ComboBoxFillItems.Add((byte)i, i.ToString(), "");
            }
            DestinationField.SetEditorType(MyEditorType.ComboBox, MyEditorType.ComboBox);

            SerialPortTypeField = DataTbl.Fields.AddNumericField("SerialPortType", "SerialPortType", MyNumericDataType.Sbyte, 0, 16);
            for (EnumSerialPortType i = EnumSerialPortType.SerialPort1; i <= EnumSerialPortType.SerialPort2; i++)
            {
                SerialPortTypeField.ComboBoxFillItems.Add((byte)i, i.ToString(), "");
            }
            SerialPortTypeField.SetEditorType(MyEditorType.ComboBox, MyEditorType.ComboBox);

            ProtocolTypeField = DataTbl.Fields.AddNumericField("ProtocolType", "Protocol Type", MyNumericDataType.Sbyte, 0, 16);
            for (EnumProtocolType i = EnumProtocolType.TCP; i <= EnumProtocolType.UDP; i++)
            {
                ProtocolTypeField.ComboBoxFillItems.Add((byte)i, i.ToString(), "");
            }
            ProtocolTypeField.SetEditorType(MyEditorType.ComboBox, MyEditorType.ComboBox);

            // A button editor. Clicking it runs OnButtonEditClickEvent, which opens the sequence
            // dialog.
            ConnectionSequenceField = DataTbl.Fields.AddTextField("ConnectionSequence", "Connection Sequence", 0);
            ConnectionSequenceField.SetEditorType(MyEditorType.Seq, MyEditorType.Seq);
            ConnectionSequenceField.ButtonEditClickEvent += new TButtonEditClickEventHandler(OnButtonEditClickEvent);

            ServerAddrStrField = DataTbl.Fields.AddTextField("ServerAddrStr", "Server IP Address", 0);
            ServerAddrStrField.SetEditorType(MyEditorType.Spin_Four, MyEditorType.Spin_Four);
            string autoCompleteHelpString = @"([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}";
            ServerAddrStrField.Mask.SetProperties(MyAutoCompleteType.Custom, autoCompleteHelpString, MyMaskType.RegEx, false);
        }

        /// <summary>
        /// Rereads nTop, nBottom and nPara from the prototype and resizes only the arrays whose
        /// count changed. The old counts are captured before the fields are overwritten, because
        /// the comparisons below depend on them.
        /// </summary>
        public override void ResizeCoreData()
        {
            int newCount = Module.ModuleProto.nTop;
            int oldCount = N;
            int oldLogicOutCount = LogicOutCount;
            int oldSeqItemsCount = SequenceItemsCount;

            LogicInCount = Module.ModuleProto.nTop;
            LogicOutCount = Module.ModuleProto.nBottom;
            SequenceItemsCount = Module.ModuleProto.nPara;
            // N still holds the old count here; it is updated only after the slot arrays have been
            // resized.
            if (N != newCount)
            {
                // Reset so the grid never points past a shrunken slot range.
                InputIndex = 0;
                Command_ID.ResizeTo(newCount);
                Command_String.ResizeTo(newCount);
                Command_String_Encoding.ResizeTo(newCount);

                // The identifier array is resized through Util.ResizeTo with "X" as the third
                // argument.
                Util.ResizeTo(ref Input_Identifier, newCount, "X");

                // Runs only when slots are added. For example, going from 2 to 5 gives slots 2, 3
                // and 4 the values "Send" and "". When slots are removed, the loop does not run.
                for (int i = oldCount; i < newCount; i++)
                {
                    Command_ID[i] = "Send";
                    Command_String[i] = "";
                }

                // N must be updated before InitMask, which sizes the masks from N. InitMask also
                // turns every mask back on, so earlier mask choices are lost whenever the slot
                // count changes.
                N = newCount;
                InitMask();
            }

            if (oldLogicOutCount != LogicOutCount)
            {
                // Only the output identifiers depend on nBottom here. Nothing else in this class
                // is sized by LogicOutCount.
                Util.ResizeTo(ref Output_Identifier, LogicOutCount, "X");
            }

            if (oldSeqItemsCount != SequenceItemsCount)
            {
                // The sequence arrays are resized only when nPara changed, as happens in
                // SetSequenceItems.
                SequenceExpected.ResizeTo(SequenceItemsCount);
                SequenceResponse.ResizeTo(SequenceItemsCount);
            }
        }

        /// <summary>
        /// Row object for the sequence dialog's BindingList. It holds one expected/response pair
        /// with no link back to the owner.
        /// </summary>
        [Serializable]
        public class TCmdSequence
        {
            private string m_Expected = "";
            private string m_Response = "";

            public TCmdSequence()
            {
            }

            public string Expected
            {
                get
                {
                    return m_Expected;
                }
                set
                {
                    m_Expected = value;
                }
            }

            public string Response
            {
                get
                {
                    return m_Response;
                }
                set
                {
                    m_Response = value;
                }
            }
        }

        /// <summary>
        /// Copies the parallel arrays into a new list. Edits to that list reach this object only
        /// through SetSequenceItems.
        /// </summary>
        public BindingList<TCmdSequence> GetSequenceItems()
        {
            BindingList<TCmdSequence> oList = new BindingList<TCmdSequence>();
            for (int i = 0; i < SequenceItemsCount; i++)
            {
                TCmdSequence oItem = new TCmdSequence();
                oItem.Expected = SequenceExpected[i];
                oItem.Response = SequenceResponse[i];

                oList.Add(oItem);
            }
            return oList;
        }

        /// <summary>
        /// Writes the new count into the prototype first, so that ResizeCoreData resizes the
        /// sequence arrays to the list length before the copy. An empty list leaves zero items.
        /// </summary>
        public void SetSequenceItems(BindingList<TCmdSequence> oList)
        {
            Module.ModuleProto.nPara = oList.Count;
            ResizeCoreData();

            SequenceItemsCount = oList.Count;
            TCmdSequence oItem = null;
            for (int i = 0; i < oList.Count; i++)
            {
                oItem = oList[i];
                SequenceExpected[i] = oItem.Expected;
                SequenceResponse[i] = oItem.Response;
            }
        }

        /// <summary>
        /// Row object for editing expected responses. It keeps a reference to the owning block so
        /// that its display strings can look up command IDs and the output count.
        /// </summary>
        [Serializable]
        public class TExpectedResponse
        {
            [NonSerialized]
            private DataCommandExtend m_Command = null;
            /// <summary>
            /// Setters clamp values: ResponseId has a floor of 0, while CmdId and LogicOutPortIndex
            /// have a floor of -1, which stands for none.
            /// </summary>
            private sbyte m_ResponseId = 0; //index: Input(1~16) value: Ctom. Command Int Value(0~16)
            private sbyte m_CmdId = -1; //index: Ctom. Command Int Value(0~16) value: none is -1
            private string m_ResponseStr = "";
            private sbyte m_LogicOutPortIndex = -1; //Port index(0~16)

            public TExpectedResponse(DataCommandExtend oCommand)
            {
                m_Command = oCommand;
            }

            public DataCommandExtend Command
            {
                get
                {
                    return m_Command;
                }
            }

            public sbyte ExpectedResponseId
            {
                get
                {
                    return m_ResponseId;
                }
                set
                {
                    m_ResponseId = value;
                    if (m_ResponseId < 0) m_ResponseId = 0;
                }
            }
            public sbyte ExpectedCmdId
            {
                get
                {
                    return m_CmdId;
                }
                set
                {
                    m_CmdId = value;
                    if (m_CmdId < -1) m_CmdId = -1;

                }
            }
            /// <summary>
            /// Looks up the command ID when the index is a valid slot. For example, with m_CmdId =
            /// 2 and N = 4 it returns Command_ID[2]; -1 or any index of N or more gives "None".
            /// </summary>
            public string ExpectedCmdIdString
            {
                get
                {
                    if (m_CmdId >= 0 && m_CmdId < m_Command.N)
                        return m_Command.Command_ID[m_CmdId];
                    else return "None";
                }
            }

            public string ExpectedResponseString
            {
                get
                {
                    return m_ResponseStr;
                }
                set
                {
                    m_ResponseStr = value;
                }
            }

            public sbyte ExpectedLogicOutPortIndex
            {
                get
                {
                    return m_LogicOutPortIndex;
                }
                set
                {
                    m_LogicOutPortIndex = value;
                    if (m_LogicOutPortIndex < -1) m_LogicOutPortIndex = -1;
                }
            }
            /// <summary>
            /// Shows a one-based output name. For example, index 0 with two outputs gives
            /// "LogicOutput 1", and an index out of range gives "None".
            /// </summary>
            public string ExpectedLogicOutPortString
            {
                get
                {
                    if (m_LogicOutPortIndex >= 0 && m_LogicOutPortIndex < m_Command.LogicOutCount)
                        return "LogicOutput " + (m_LogicOutPortIndex + 1).ToString();
                    else
                        return "None";
                }
            }
        }

        /// <summary>
        /// Builds one row for each of the first ExpectedResponseCount entries. The stored response
        /// ID is first copied and then replaced by the row's one-based position, so the rows are
        /// numbered 1..count.
        /// </summary>
        public BindingList<TExpectedResponse> GetExpectedResponses()
        {
            BindingList<TExpectedResponse> oList = new BindingList<TExpectedResponse>();
            for (int i = 0; i < ExpectedResponseCount; i++)
            {
                TExpectedResponse oItem = new TExpectedResponse(this);
                oItem.ExpectedResponseId = ExpectedResponseId[i];
                oItem.ExpectedCmdId = ExpectedCmdId[i];
                oItem.ExpectedResponseString = ExpectedResponseString[i];
                oItem.ExpectedLogicOutPortIndex = ExpectedLogicOutPortIndex[i];
                oItem.ExpectedResponseId = (sbyte)(i + 1);

                oList.Add(oItem);
            }
            return oList;
        }

        /// <summary>
        /// Copies rows into the arrays and builds one buffer holding all of them, then sends that
        /// buffer as a single attribute. __NoFire keeps the count setter from firing its own
        /// attribute meanwhile. Afterwards __NoFire is set back to false, not to its earlier value.
        /// </summary>
        public void SetExpectedResponses(BindingList<TExpectedResponse> oList, bool bFireCmd = true)
        {
            __NoFire = true;
            TExpectedResponse oItem = null;
            // Caps the count at the array size; for example, 20 rows keep only the first 16.
            int count = Math.Min(oList.Count, C_Max_ExpectedResponseCount);
            this.ExpectedResponseCount = (byte)count;

            // Buffer layout: an Int32 count, then for each entry a response-ID sbyte, a command-ID
            // sbyte, a fixed string of ExpectedResponseString.FixedLength bytes (256) and a
            // port-index sbyte. The ExpectedResponseBuffer branch of UnpackAttr reads the same
            // order.
            TBufferWriter writer = new TBufferWriter(512);
            int index = 0;
            index += writer.WriteInt32(index, count);
            for (int i = 0; i < count; i++)
            {
                oItem = oList[i];
                // The array stores the position-based ID i+1, while the buffer line below writes
                // the row's own ExpectedResponseId.
                ExpectedResponseId[i] = (sbyte)(i + 1);
                ExpectedCmdId[i] = oItem.ExpectedCmdId;
                ExpectedResponseString[i] = oItem.ExpectedResponseString;
                ExpectedLogicOutPortIndex[i] = oItem.ExpectedLogicOutPortIndex;
                index += writer.WriteSByte(index, oItem.ExpectedResponseId);
                index += writer.WriteSByte(index, oItem.ExpectedCmdId);
                index += writer.WriteFixedString(index, oItem.ExpectedResponseString, this.ExpectedResponseString.FixedLength);
                index += writer.WriteSByte(index, oItem.ExpectedLogicOutPortIndex);
            }

            __NoFire = false;
            // UnpackAttr passes false, so a buffer that came in from the network is applied
            // without being sent back out.
            if (bFireCmd)
            {
                FireCmd((int)MyCmd.CmdStr_ExpectedResponseBuffer, DT._Bytes, writer.GetActualBuffer());
            }
        }

        /// <summary>
        /// Reloads one row from the arrays at index i and numbers it i+1, as GetExpectedResponses
        /// does.
        /// </summary>
        public void RefreshExpectedResonse(TExpectedResponse oItem, int i)
        {
            oItem.ExpectedResponseId = (sbyte)(i + 1);
            oItem.ExpectedCmdId = ExpectedCmdId[i];
            oItem.ExpectedResponseString = ExpectedResponseString[i];
            oItem.ExpectedLogicOutPortIndex = ExpectedLogicOutPortIndex[i];
        }

        /// <summary>
        /// Each of these enums is stored as a byte in combos, in the binary stream and in
        /// attributes, so the numeric values must stay fixed.
        /// </summary>
        public enum EnumDestination : byte
        {
            Serial = 0,
            Network = 1
        }

        public enum EnumSerialPortType : byte
        {
            SerialPort1 = 1,
            SerialPort2 = 2
        }

        public enum EnumProtocolType : byte
        {
            TCP = 0,
            UDP = 1
        }

        /// <summary>
        /// The values 0..4 also index the status image cache. GetConnectStatusImage maps anything
        /// outside that range to the gray image.
        /// </summary>
        public enum EnumConnectStatus : byte
        {
            Disconnected_Gray = 0,
            ReceivingResponse_Yellow = 1,
            ResponseReceived_Green = 2,
            ReceiveError_Red = 3,
            ReceiveOverflow_Red = 4
        }

        public enum EnumEquipmentType : byte
        {
            GALRELOR = 0
        }
        #endregion

        #region Commu Methods
        /// <summary>
        /// The attribute code is the first trigger code plus the slot, with the value true. For
        /// example, slot 2 fires C_FIRST_CMD_TRIGGER + 2. Nothing is sent while __NoFire is set.
        /// </summary>
        public void SendCommandTrigger(int i)
        {
            if (!__NoFire) FireCmd((int)MyCmd.C_FIRST_CMD_TRIGGER + i, DT._bool, true);
        }
        #endregion

        #region Binary Methods - ReadDSP, WriteDSP

        /// <summary>
        /// Must read exactly the field order that WriteDSP writes, after the base data. It returns
        /// false only when the base read fails.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            // The counts are assigned directly, without ResizeCoreData or InitMask. The arrays and
            // masks rely on their own ReadDSP calls, and on the existing masks, to match.
            N = rd.ReadInt32();
            LogicInCount = rd.ReadInt32();
            LogicOutCount = rd.ReadInt32();
            SequenceItemsCount = rd.ReadInt32();

            Destination = (EnumDestination)rd.ReadByte();
            SerialPortType = (EnumSerialPortType)rd.ReadByte();
            ProtocolType = (EnumProtocolType)rd.ReadByte();
            ServerAddrStr = rd.ReadString();
            ServerAddrIp4 = rd.ReadUInt32();
            RemotePort = rd.ReadUInt16();
            LocalPort = rd.ReadUInt16();
            AutoConnect = rd.ReadBoolean();
            ConnectStatus = (EnumConnectStatus)rd.ReadByte();
            ConnectLog = rd.ReadString();

            Command_ID.ReadDSP(rd, e);
            Command_String.ReadDSP(rd, e);
            Command_String_Encoding.ReadDSP(rd, e);

            SequenceExpected.ReadDSP(rd, e);
            SequenceResponse.ReadDSP(rd, e);

            // Unlike the other fields, the count goes through its property setter, so it can fire
            // an attribute and flag the preset as changed.
            ExpectedResponseCount = rd.ReadByte();
            ExpectedResponseId.ReadDSP(rd, e);
            ExpectedCmdId.ReadDSP(rd, e);
            ExpectedResponseString.ReadDSP(rd, e);
            ExpectedLogicOutPortIndex.ReadDSP(rd, e);

            // The input identifiers are stored only in the PJX format. For other formats the array
            // already in memory is kept. Output identifiers are stored in neither format.
            if (e.RWType == lbeRWType.PJX)
            {
                Input_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            // The base result is ignored, and this method always returns true.
            base.WriteDSP(wt, e);

            wt.Write(N);
            wt.Write(LogicInCount);
            wt.Write(LogicOutCount);
            wt.Write(SequenceItemsCount);

            wt.Write((byte)Destination);
            wt.Write((byte)SerialPortType);
            wt.Write((byte)ProtocolType);
            wt.Write(ServerAddrStr);
            wt.Write(ServerAddrIp4);
            wt.Write(RemotePort);
            wt.Write(LocalPort);
            wt.Write(AutoConnect);
            wt.Write((byte)ConnectStatus);
            wt.Write(ConnectLog);

            Command_ID.WriteDSP(wt, e);
            Command_String.WriteDSP(wt, e);
            Command_String_Encoding.WriteDSP(wt, e);

            SequenceExpected.WriteDSP(wt, e);
            SequenceResponse.WriteDSP(wt, e);

            // Written as a single byte to match the ReadByte in ReadDSP.
            wt.Write(ExpectedResponseCount);
            ExpectedResponseId.WriteDSP(wt, e);
            ExpectedCmdId.WriteDSP(wt, e);
            ExpectedResponseString.WriteDSP(wt, e);
            ExpectedLogicOutPortIndex.WriteDSP(wt, e);

            if (e.RWType == lbeRWType.PJX)
            {
                ReadWriteHelper.WriteStringArray(wt, Input_Identifier);
            }

            return true;
        }

        #endregion

        #region Method for Link generic data
        /// <summary>
        /// Returns "" for any index outside the identifier array rather than throwing.
        /// </summary>
        public override string GetCtrlInIdentifier(int nIndex)
        {
            int i = nIndex;
            if ((i >= 0) && (i < Input_Identifier.Length))
                return Input_Identifier[i];
            else
                return "";
        }

        #endregion

        #region Method for attribute

        /// <summary>
        /// Appends the main attributes to mapData and the PV identifiers to dataPv. Each FillAttr
        /// call advances the matching offset and length, and the counter is incremented once per
        /// call. In preset mode only masked command IDs and strings go out. The method always
        /// returns 0.
        /// </summary>
        public override int PackAttrs(bool isFull, ref byte[] mapData, ref byte[] dataPv,
            ref short attrsCount, ref short attrsCountPv, ref int offsetAttr, ref int offsetAttrPv, ref short attrsDataLen, ref short attrsDataLenPv)
        {
            bool IsPreset = this.IsPreset; //使用这个变量替代属性的原因是为了防止反复获取属性造成性能损失

            // A zero-filled block as long as one expected-response string. It is sent in place of
            // each unused expected-response entry.
            byte[] buf = new byte[ExpectedResponseString.FixedLength];
            // Each per-slot code is a base code plus the slot index; UnpackAttr subtracts the same
            // base to recover the slot.
            for (int i = 0; i < N; i++)
            {
                if (!IsPreset || Mask_Command_ID[i])
                {
                    FillAttr((int)MyCmd.CmdStr_CommandID + i, DT._string, Command_ID.GetBytes(i), ref mapData, ref offsetAttr, ref attrsDataLen);
                    attrsCount++;
                }

                if (!IsPreset || Mask_Command_String[i])
                {
                    FillAttr((int)MyCmd.CmdStr_CommandString + i, DT._string, Command_String.GetBytes(i), ref mapData, ref offsetAttr, ref attrsDataLen);
                    attrsCount++;
                }

                // The encoding and every setting below are sent only outside preset mode, since
                // presets carry just the masked IDs and strings.
                if (!IsPreset)
                {
                    FillAttr((int)MyCmd.CmdStr_CommandStringEncoding + i, DT._sbyte, Command_String_Encoding[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    attrsCount++;
                }
            }

            if (!IsPreset)
            {
                FillAttr((int)MyCmd.CmdStr_DestinationType, DT._sbyte, (byte)Destination, ref mapData, ref offsetAttr, ref attrsDataLen);
                attrsCount++;

                FillAttr((int)MyCmd.CmdStr_SerialPortType, DT._sbyte, (byte)SerialPortType, ref mapData, ref offsetAttr, ref attrsDataLen);
                attrsCount++;

                FillAttr((int)MyCmd.CmdStr_ProtocolType, DT._sbyte, (byte)ProtocolType, ref mapData, ref offsetAttr, ref attrsDataLen);
                attrsCount++;

                FillAttr((int)MyCmd.CmdStr_ServerAddrStr, DT._string, ServerAddrStr, ref mapData, ref offsetAttr, ref attrsDataLen);
                attrsCount++;

                // The address is sent as DT._int and the ports as DT._short, matching the
                // GetAttrUIntValue and GetAttrUShortValue reads in UnpackAttr.
                FillAttr((int)MyCmd.CmdStr_ServerAddrIp4, DT._int, ServerAddrIp4, ref mapData, ref offsetAttr, ref attrsDataLen);
                attrsCount++;

                FillAttr((int)MyCmd.CmdStr_RemotePort, DT._short, RemotePort, ref mapData, ref offsetAttr, ref attrsDataLen);
                attrsCount++;

                FillAttr((int)MyCmd.CmdStr_LocalPort, DT._short, LocalPort, ref mapData, ref offsetAttr, ref attrsDataLen);
                attrsCount++;

                FillAttr((int)MyCmd.CmdStr_AutoConnect, DT._bool, AutoConnect, ref mapData, ref offsetAttr, ref attrsDataLen);
                attrsCount++;

                FillAttr((int)MyCmd.CmdStr_ConnectStatus, DT._sbyte, (byte)ConnectStatus, ref mapData, ref offsetAttr, ref attrsDataLen);
                attrsCount++;
            }


            if (!IsPreset)
            {
                for (int i = 0; i < SequenceItemsCount; i++)
                {
                    FillAttr((int)MyCmd.CmdStr_SequenceExpected + i, DT._string, SequenceExpected.GetBytes(i), ref mapData, ref offsetAttr, ref attrsDataLen);
                    attrsCount++;

                    FillAttr((int)MyCmd.CmdStr_SequenceResponse + i, DT._string, SequenceResponse.GetBytes(i), ref mapData, ref offsetAttr, ref attrsDataLen);
                    attrsCount++;
                }


                FillAttr((int)MyCmd.CmdStr_ExpectedResponseCount, DT._sbyte, ExpectedResponseCount, ref mapData, ref offsetAttr, ref attrsDataLen);
                attrsCount++;
                // All 16 entries are always sent, and entries at or past the count go out as zeros
                // and an empty block. For example, a count of 3 sends real data for entries 0..2
                // and zeros for 3..15, which is 64 attributes plus the count.
                for (byte i = 0; i < C_Max_ExpectedResponseCount; i++)
                {

                    if (i < ExpectedResponseCount)
                    {
                        FillAttr((int)MyCmd.CmdStr_ExpectedCmdId + i, DT._sbyte, ExpectedCmdId[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                        attrsCount++;

                        FillAttr((int)MyCmd.CmdStr_ExpectedResponseId + i, DT._sbyte, ExpectedResponseId[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                        attrsCount++;

                        FillAttr((int)MyCmd.CmdStr_ExpectedResponseString + i, DT._string, ExpectedResponseString.GetBytes(i), ref mapData, ref offsetAttr, ref attrsDataLen);
                        attrsCount++;

                        FillAttr((int)MyCmd.CmdStr_ExpectedLogicOutPortIndex + i, DT._sbyte, ExpectedLogicOutPortIndex[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                        attrsCount++;
                    }
                    else
                    {
                        FillAttr((int)MyCmd.CmdStr_ExpectedCmdId + i, DT._sbyte, 0, ref mapData, ref offsetAttr, ref attrsDataLen);
                        attrsCount++;

                        FillAttr((int)MyCmd.CmdStr_ExpectedResponseId + i, DT._sbyte, 0, ref mapData, ref offsetAttr, ref attrsDataLen);
                        attrsCount++;

                        FillAttr((int)MyCmd.CmdStr_ExpectedResponseString + i, DT._string, buf, ref mapData, ref offsetAttr, ref attrsDataLen);
                        attrsCount++;

                        FillAttr((int)MyCmd.CmdStr_ExpectedLogicOutPortIndex + i, DT._sbyte, 0, ref mapData, ref offsetAttr, ref attrsDataLen);
                        attrsCount++;
                    }
                }
            }

            //PV Attr----------------------------------------------------------

            if (isFull && !IsPreset)
            {//有新预设加载就全部传递 - 主机监听了Data Size的增加 导致缓冲区无限大

                // Identifier codes start at the DataCommandChannel offsets. UnpackAttr handles
                // them in its private branch.
                for (int i = 0; i < N; i++)
                {
                    FillAttr((int)DataCommandChannel.C_Offset_Identifier_CtrlIn + i, DT._string, Input_Identifier[i], ref dataPv, ref offsetAttrPv, ref attrsDataLenPv);
                    attrsCountPv++;
                }

                for (int i = 0; i < LogicOutCount; i++)
                {
                    FillAttr((int)DataCommandChannel.C_Offset_Identifier_DataOut + i, DT._string, Output_Identifier[i], ref dataPv, ref offsetAttrPv, ref attrsDataLenPv);
                    attrsCountPv++;
                }
            }

            return 0;
        }
        /// <summary>
        /// The attribute type is the Int16 at attrInfoOffset + 2. Each indexed kind has a block of
        /// 32 codes, and an index at or past the current size (N, SequenceItemsCount or 16) is
        /// ignored. Only ConnectLog and ExpectedResponseBuffer raise a change event, and
        /// IncreaseTickCount runs on every call.
        /// </summary>
        public override int UnpackAttr(byte[] data, int attrInfoOffset, bool isPrivate)
        {
            TModuleAttrChangedArgsJALLAZO e = null;
            EnumAttrType eAttrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);

            if (!isPrivate)
            {
                int i = 0;

                // For example, CmdStr_CommandID + 3 selects slot 3 and is applied only when N is
                // at least 4.
                if ((int)eAttrType >= (int)EnumAttrType.CmdStr_CommandID &&
                    (int)eAttrType < (int)EnumAttrType.CmdStr_CommandID + 32)
                {
                    i = (int)eAttrType - (int)EnumAttrType.CmdStr_CommandID;
                    if (i < N)
                    {
                        // Data upgraded from the older format carries the text in the attribute
                        // header, so NUL characters are stripped from it.
                        if (IsUpgradedFromOldVersion) Command_ID[i] = GetAttrHeaderStringValue(data, attrInfoOffset).Replace("\0", ""); //Upgrade From generic data
                        else Command_ID[i] = GetAttrStringValue(data, attrInfoOffset);
                        // Receiving a value while in preset mode marks that slot, so later preset
                        // packing and restoring include it.
                        if (IsPreset) Mask_Command_ID[i] = true;
                    }
                }
                else if ((int)eAttrType >= (int)EnumAttrType.CmdStr_CommandString &&
                    (int)eAttrType < (int)EnumAttrType.CmdStr_CommandString + 32)
                {
                    i = (int)eAttrType - (int)EnumAttrType.CmdStr_CommandString;
                    if (i < N)
                    {
                        if (IsUpgradedFromOldVersion) Command_String[i] = GetAttrHeaderStringValue(data, attrInfoOffset).Replace("\0", ""); //Upgrade From generic data
                        else Command_String[i] = GetAttrStringValue(data, attrInfoOffset);
                        if (IsPreset) Mask_Command_String[i] = true;
                    }
                }
                else if ((int)eAttrType >= (int)EnumAttrType.CmdStr_CommandStringEncoding &&
                    (int)eAttrType < (int)EnumAttrType.CmdStr_SequenceExpected)
                {
                    i = (int)eAttrType - (int)EnumAttrType.CmdStr_CommandStringEncoding;
                    if (i < N)
                        Command_String_Encoding[i] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                }
                else if (eAttrType == EnumAttrType.CmdStr_DestinationType)
                {
                    Destination = (EnumDestination)GetAttrByteValue(data, attrInfoOffset);
                }
                else if (eAttrType == EnumAttrType.CmdStr_SerialPortType)
                {
                    SerialPortType = (EnumSerialPortType)GetAttrByteValue(data, attrInfoOffset);
                }
                else if (eAttrType == EnumAttrType.CmdStr_ProtocolType)
                {
                    ProtocolType = (EnumProtocolType)GetAttrByteValue(data, attrInfoOffset);
                }
                else if (eAttrType == EnumAttrType.CmdStr_ServerAddrStr)
                {
                    ServerAddrStr = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (eAttrType == EnumAttrType.CmdStr_ServerAddrIp4)
                {
                    ServerAddrIp4 = GetAttrUIntValue(data, attrInfoOffset);
                }
                else if (eAttrType == EnumAttrType.CmdStr_RemotePort)
                {
                    RemotePort = GetAttrUShortValue(data, attrInfoOffset);
                }
                else if (eAttrType == EnumAttrType.CmdStr_LocalPort)
                {
                    LocalPort = GetAttrUShortValue(data, attrInfoOffset);
                }
                else if (eAttrType == EnumAttrType.CmdStr_AutoConnect)
                {
                    AutoConnect = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (eAttrType == EnumAttrType.CmdStr_ConnectStatus)
                {
                    ConnectStatus = (EnumConnectStatus)GetAttrByteValue(data, attrInfoOffset);
                }
                else if (eAttrType == EnumAttrType.CmdStr_ConnectLog)
                {
                    ConnectLog = GetAttrStringValue(data, attrInfoOffset);
                    // This branch and the buffer branch build an event argument; every other
                    // attribute changes state without notifying anyone.
                    e = new TModuleAttrChangedArgsJALLAZO(this, (int)eAttrType, eAttrType.ToString(), ConnectLog, -1, -1);
                }
                else if ((int)eAttrType >= (int)EnumAttrType.CmdStr_SequenceExpected &&
                    (int)eAttrType < (int)EnumAttrType.CmdStr_SequenceExpected + 32)
                {
                    i = (int)eAttrType - (int)EnumAttrType.CmdStr_SequenceExpected;
                    if (i < SequenceItemsCount)
                        SequenceExpected[i] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)eAttrType >= (int)EnumAttrType.CmdStr_SequenceResponse &&
                    (int)eAttrType < (int)EnumAttrType.CmdStr_SequenceResponse + 32)
                {
                    i = (int)eAttrType - (int)EnumAttrType.CmdStr_SequenceResponse;
                    if (i < SequenceItemsCount)
                        SequenceResponse[i] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (eAttrType == EnumAttrType.CmdStr_ExpectedResponseCount)
                {
                    ExpectedResponseCount = GetAttrByteValue(data, attrInfoOffset);
                    // Caps an oversized count at 16. For example, 20 becomes 16.
                    if (ExpectedResponseCount > C_Max_ExpectedResponseCount)
                        ExpectedResponseCount = C_Max_ExpectedResponseCount;
                }
                else if ((int)eAttrType >= (int)EnumAttrType.CmdStr_ExpectedCmdId &&
                    (int)eAttrType < (int)EnumAttrType.CmdStr_ExpectedCmdId + 32)
                {
                    i = (int)eAttrType - (int)EnumAttrType.CmdStr_ExpectedCmdId;
                    if (i < C_Max_ExpectedResponseCount)
                        ExpectedCmdId[i] = GetAttrSbyteValue(data, attrInfoOffset);

                }
                else if ((int)eAttrType >= (int)EnumAttrType.CmdStr_ExpectedResponseId &&
                    (int)eAttrType < (int)EnumAttrType.CmdStr_ExpectedResponseId + 32)
                {
                    i = (int)eAttrType - (int)EnumAttrType.CmdStr_ExpectedResponseId;
                    if (i < C_Max_ExpectedResponseCount)
                        ExpectedResponseId[i] = GetAttrSbyteValue(data, attrInfoOffset);

                }
                else if ((int)eAttrType >= (int)EnumAttrType.CmdStr_ExpectedResponseString &&
                    (int)eAttrType < (int)EnumAttrType.CmdStr_ExpectedResponseString + 32)
                {
                    i = (int)eAttrType - (int)EnumAttrType.CmdStr_ExpectedResponseString;
                    if (i < C_Max_ExpectedResponseCount)
                        ExpectedResponseString[i] = GetAttrStringValue(data, attrInfoOffset);

                }
                else if ((int)eAttrType >= (int)EnumAttrType.CmdStr_ExpectedLogicOutPortIndex &&
                    (int)eAttrType < (int)EnumAttrType.CmdStr_ExpectedLogicOutPortIndex + 32)
                {
                    i = (int)eAttrType - (int)EnumAttrType.CmdStr_ExpectedLogicOutPortIndex;
                    if (i < C_Max_ExpectedResponseCount)
                        ExpectedLogicOutPortIndex[i] = GetAttrSbyteValue(data, attrInfoOffset);

                }
                else if (eAttrType == EnumAttrType.CmdStr_ExpectedResponseBuffer)
                {
                    // Parses the layout that SetExpectedResponses writes, caps the count at 16,
                    // and then reapplies the entries through SetExpectedResponses without firing
                    // them back out.
                    ExpectedResponsesBuffer = GetAttrBufferValue(data, attrInfoOffset);

                    TBufferReaderExtend reader = new TBufferReaderExtend(ExpectedResponsesBuffer);
                    int offset = 0;
                    int count = reader.ReadInt32(ref offset);
                    count = Math.Min(count, C_Max_ExpectedResponseCount);
                    TExpectedResponse oItem = null;
                    BindingList<TExpectedResponse> oList = new BindingList<TExpectedResponse>();
                    for (int j = 0; j < count; j++)
                    {
                        oItem = new TExpectedResponse(this);
                        oItem.ExpectedResponseId = reader.ReadSByte(ref offset);
                        oItem.ExpectedCmdId = reader.ReadSByte(ref offset);
                        oItem.ExpectedResponseString = reader.ReadFixedString(ref offset, ExpectedResponseString.FixedLength);
                        oItem.ExpectedLogicOutPortIndex = reader.ReadSByte(ref offset);
                        oList.Add(oItem);
                    }
                    SetExpectedResponses(oList, false);

                    e = new TModuleAttrChangedArgsJALLAZO(this, (int)eAttrType, eAttrType.ToString(), ExpectedResponsesBuffer, -1, -1);
                }
            }
            else
            {
                int i = 0;

                // The private branch carries only identifiers. The two ranges are checked
                // independently, and each is bounded by the current length of its array.
                if ((int)eAttrType >= (int)DataCommandChannel.C_Offset_Identifier_CtrlIn &&
                    (int)eAttrType < (int)DataCommandChannel.C_Offset_Identifier_CtrlIn + 32)
                {
                    i = (int)eAttrType - (int)DataCommandChannel.C_Offset_Identifier_CtrlIn;
                    if (i < Input_Identifier.Length)
                        Input_Identifier[i] = GetAttrStringValue(data, attrInfoOffset);
                }

                if ((int)eAttrType >= (int)DataCommandChannel.C_Offset_Identifier_DataOut &&
                    (int)eAttrType < (int)DataCommandChannel.C_Offset_Identifier_DataOut + 32)
                {
                    i = (int)eAttrType - (int)DataCommandChannel.C_Offset_Identifier_DataOut;
                    if (i < Output_Identifier.Length)
                        Output_Identifier[i] = GetAttrStringValue(data, attrInfoOffset);
                }

            }

            // Notifies listeners that the attribute came from the network through unpacking.
            if (e != null)
            {
                e.SenderType = MySenderTypeJALLAZO.SenderType_UnpackAttr;
                e.Direction = MyMessageDirectionJALLAZO.FromNetwork;
                App.EventManager.RaiseModuleAttrChanged(this, e);
            }

            IncreaseTickCount();
            return 0;
        }

        #endregion

        #region Methods for Properties


        /// <summary>
        /// Builds the grid rows for the selected slot and the destination settings. Network rows
        /// appear only for the Network destination, and LocalPort appears only for UDP.
        /// </summary>
        public override void CreateProperties()
        {
            CModule m = Module;
            m.CreatePropertiesCommon();

            // Clamps the selected slot into 0..N-1; for example, with N = 4 an InputIndex of 7
            // becomes 3.
            if (InputIndex < 0) InputIndex = 0;
            if (InputIndex > N - 1) InputIndex = N - 1;
            int index = InputIndex;

            m.AddProperty("Input", "Input " + (index + 1).ToString());
            m.AddProperty("Command Id", Command_ID[index]);
            m.AddProperty("Command String", Command_String[index]);
            m.AddProperty("Input Identifier", Input_Identifier[index]);

            m.AddProperty(DestinationField.Text, Destination);
            if (Destination == EnumDestination.Network)
            {
                m.AddProperty(ProtocolTypeField.Text, ProtocolType);
                m.AddProperty(ServerAddrStrField.Text, ServerAddrStr);

                if (ProtocolType == EnumProtocolType.UDP)
                {
                    m.AddProperty("LocalPort", LocalPort);
                }
                m.AddProperty("RemotePort", RemotePort);
                m.AddProperty("AutoConnect", AutoConnect);
                m.AddProperty(ConnectionSequenceField.PropertyName, SequenceItemsCountString);
            }
        }

        public override void SetPropsEditor()
        {
            if (!HasModule) return;

            CModule m = Module;
            // The name of the input combo is built from the slot count, for example
            // "combo_Input_1_4".
            m.SetPropEditorCombo("Input", "combo_Input_1_" + N.ToString());
            m.SetPropEditorByField(ConnectionSequenceField);
            m.SetPropEditorByField(ServerAddrStrField);

            // In run mode the connection rows are shown but disabled.
            bool visible = !RunMode;
            Module.EnableProperty(DestinationField, visible);
            Module.EnableProperty(ProtocolTypeField, visible);
            Module.EnableProperty(ServerAddrStrField, visible);
            Module.EnableProperty("LocalPort", visible);
            Module.EnableProperty("RemotePort", visible);
            Module.EnableProperty("AutoConnect", visible);
            Module.EnableProperty(ConnectionSequenceField, visible);
        }

        /// <summary>
        /// Ignored in run mode. Any open control dialog is closed first, and the sequence dialog is
        /// then shown modally on a copy of the items. Only OK writes the items back and updates the
        /// row text, and the dialog is disposed either way.
        /// </summary>
        private void OnButtonEditClickEvent(object sender, TField oField)
        {
            if (RunMode) return;

            if (Module.ControlDlg != null)
            {
                Module.ControlDlg.Close();
            }

            BindingList<TCmdSequence> oList = GetSequenceItems();
            FormCommandExtend_Seq dlg = new FormCommandExtend_Seq(Module, true, oList);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                oList = dlg.GetSequenceItems();
                SetSequenceItems(oList);

                SetPropertyValue(ConnectionSequenceField.PropertyName, SequenceItemsCountString);
                RefreshPropertyGrid();
            }
            dlg.Dispose();
        }

        /// <summary>
        /// notify property
        /// </summary>
        public override void RaiseNotifyPropertyChanged(ModulePropertyDescriptor pd)
        {
            // i holds the slot selected before this change. The ID, string and identifier edits
            // below apply to that slot.
            int i = InputIndex;

            if (pd.Name == "Input")
            {//当前输入
                // The value is expected as "Input N", one-based; it is parsed by stripping the
                // prefix.
                int newIndex = int.Parse(((string)pd.Value).Substring("Input ".Length)) - 1;
                // For example, "Input 3" becomes index 2. The index is not range-checked before
                // the arrays are read.
                InputIndex = newIndex;

                SetPropertyValue("Command Id", Command_ID[newIndex]);
                SetPropertyValue("Command String", Command_String[newIndex]);
                SetPropertyValue("Input Identifier", Input_Identifier[newIndex]);
                RefreshPropertyGrid();
            }
            else if (pd.Name == "Command Id")
            {
                string cmd = (string)pd.Value;
                // An empty ID is rejected silently by putting the old value back.
                if (cmd.Length > 0)
                {
                    // The limit counts UTF-8 bytes. For example, five 3-byte characters (15 bytes)
                    // pass, but six (18 bytes) are rejected and the old value is restored.
                    int length = System.Text.Encoding.UTF8.GetBytes(cmd).Length;
                    if (length > DataCommandExtend.C_Max_Command_ID_UI)
                    {
                        CMsgBox.MsgBoxErr("Command Id is too long!");
                        SetPropertyValue("Command Id", Command_ID[i]);
                    }
                    else
                        SetCommandId(i, cmd);
                }
                else
                    SetPropertyValue("Command Id", Command_ID[i]);
            }
            else if (pd.Name == "Command String")
            {
                string newString = (string)pd.Value;
                // An empty command string is accepted, and only the 255-byte limit applies.
                int length = System.Text.Encoding.UTF8.GetBytes(newString).Length;
                if (length > DataCommandExtend.C_Max_Command_String_UI)
                {
                    CMsgBox.MsgBoxErr("Command String is too long!");
                    SetPropertyValue("Command String", Command_String[i]);
                }
                else
                    SetCommandString(i, newString);
            }
            else if (pd.Name == "Input Identifier")
            {
                Input_Identifier[i] = (string)pd.Value;
            }
            else if (pd.Name == "Destination")
            {
                // Changing the destination or the protocol rebuilds the grid, because
                // CreateProperties shows different rows for each choice.
                Destination = (EnumDestination)pd.Value;
                Module.RebuildProperties();
            }
            else if (pd.Name == "Protocol Type")
            {
                ProtocolType = (EnumProtocolType)pd.Value;
                Module.RebuildProperties();
            }
            else if (pd.Name == ServerAddrStrField.PropertyName)
            {
                ServerAddrStr = (string)pd.Value;
                // The numeric address is recomputed from the text on every edit, so the two fields
                // stay paired.
                ServerAddrIp4 = (uint)Util.StrIPToInt(ServerAddrStr);
            }
            else if (pd.Name == "LocalPort")
            {
                LocalPort = (UInt16)pd.Value;
            }
            else if (pd.Name == "RemotePort")
            {
                RemotePort = (UInt16)pd.Value;
            }
            else if (pd.Name == "AutoConnect")
            {
                AutoConnect = (bool)pd.Value;
            }
            else if (pd.Name == ConnectionSequenceField.PropertyName)
            {
            }
        }
        #endregion

        #region Other Methods

        /// <summary>
        /// The default branch gives "Disconnected" for any value that is not a defined state.
        /// </summary>
        public string GetConnectStatusMsg()
        {
            switch (ConnectStatus)
            {
                case EnumConnectStatus.Disconnected_Gray:
                    return "Disconnected";
                case EnumConnectStatus.ReceivingResponse_Yellow:
                    return "Receiving response";
                case EnumConnectStatus.ResponseReceived_Green:
                    return "Response received";
                case EnumConnectStatus.ReceiveError_Red:
                    return "Response command receive error";
                case EnumConnectStatus.ReceiveOverflow_Red:
                    return "Response Command Receive Overflow";
                default:
                    return "Disconnected";
            }
        }

        /// <summary>
        /// Fills the shared cache on first call. Both red states use the same image, and an
        /// out-of-range status falls back to the gray image.
        /// </summary>
        public Image GetConnectStatusImage()
        {
            if (C_ConnectStatusImages == null)
            {
                C_ConnectStatusImages = new Image[5];
                C_ConnectStatusImages[(int)EnumConnectStatus.Disconnected_Gray] = RENRITIA.JALLAZO.Properties.Resources.check_off;
                C_ConnectStatusImages[(int)EnumConnectStatus.ReceivingResponse_Yellow] = RENRITIA.JALLAZO.Properties.Resources.check_yellow;
                C_ConnectStatusImages[(int)EnumConnectStatus.ResponseReceived_Green] = RENRITIA.JALLAZO.Properties.Resources.check_on;
                C_ConnectStatusImages[(int)EnumConnectStatus.ReceiveError_Red] = RENRITIA.JALLAZO.Properties.Resources.check_peak;
                C_ConnectStatusImages[(int)EnumConnectStatus.ReceiveOverflow_Red] = RENRITIA.JALLAZO.Properties.Resources.check_peak;
            }

            int index = (byte)ConnectStatus;
            if (index >= 0 && index < 5)
                return C_ConnectStatusImages[index];
            else
                return C_ConnectStatusImages[(int)EnumConnectStatus.Disconnected_Gray];
        }
        #endregion
        #region Preset
        /// <summary>
        /// Init Mask fields
        /// </summary>
        private void InitMask()
        {
            // Allocates both masks at the current N and turns every slot on. ResizeCoreData calls
            // this again, which resets the masks.
            Mask_Command_ID = new bool[N];
            Mask_Command_String = new bool[N];

            TurnAllMask(true);
        }

        /// <summary>
        /// Covers only the command ID and command string masks; no other field is masked.
        /// </summary>
        public override void TurnAllMask(bool on)
        {
            for (int i = 0; i < N; i++)
            {
                Mask_Command_ID[i] = on;
                Mask_Command_String[i] = on;
            }
        }

        public override CDataBase ClonePresetFromMe()
        {
            // MemberwiseClone is shallow, so every reference field refers to the same object in
            // the clone and the original until it is replaced below.
            DataCommandExtend oClone = (DataCommandExtend)MemberwiseClone();

            //以下字段需克重建，否则对克隆数据的任何修改都会影响原始数据!
            oClone.Command_ID = Command_ID.Clone(oClone);
            oClone.Command_String = Command_String.Clone(oClone);

            // Marking the clone as a preset makes PackAttrs and UnpackAttr use the mask rules. The
            // masks are then copied from this object, which gives the clone its own arrays.
            oClone.IsPreset = true;
            oClone.CopyMaskFrom(this);

            return oClone;
        }

        /// <summary>
        /// Copies only the slots whose masks are on from this preset into the main data, and leaves
        /// every other field of the main data unchanged. The loop runs over this preset's N, so the
        /// main data needs at least that many slots.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataCommandExtend oMain = (DataCommandExtend)coredata;
            for (int i = 0; i < N; i++)
            {
                if (Mask_Command_ID[i])
                    oMain.Command_ID[i] = Command_ID[i];

                if (Mask_Command_String[i])
                    oMain.Command_String[i] = Command_String[i];
            }
        }

        /// <summary>
        /// 从主模块备份复制掩码设置到预设备份
        /// </summary>
        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            // Util.CloneBools gives this object its own mask arrays, so later mask edits do not
            // affect the source. MaskOn is copied as well.
            DataCommandExtend oPs = (DataCommandExtend)dataPreset;

            Mask_Command_ID = Util.CloneBools(oPs.Mask_Command_ID);
            Mask_Command_String = Util.CloneBools(oPs.Mask_Command_String);
            MaskOn = oPs.MaskOn;
        }

        #endregion
    }

    /// <summary>First codes of the identifier ranges (32 each) a command block sends: its control inputs
    /// (as DataCommand's Input_Identifier) and its logic outputs (control outputs).</summary>
    public enum DataCommandChannel
    {
        /// <summary>
        /// Adding a slot or output index to one of these offsets gives that identifier's code;
        /// UnpackAttr accepts up to 32 codes from each offset.
        /// </summary>
        C_Offset_Identifier_CtrlIn = EnumAttrType.Input_Identifier,
        C_Offset_Identifier_DataOut = EnumAttrType.Ctrl_Out_1_Identifier,
    }
}
