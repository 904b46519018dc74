using System;
using System.Linq;
using Node;
using Node.Comm;
using RENRITIA.Utils;
using System.IO;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// 只用于存储 2/4/6 command 功能块的数据
    /// </summary>
    [Serializable()]
    public class DataCommand : CDataBase
    {
        /// <summary>
        /// Combo value that marks a custom count; it lies outside the listed counts of 1–8 and 16.
        /// </summary>
        public const int C_CustomFlag = 99;

        public int N;

        [NonSerialized]
        public TField Fd_N;

        public int InputIndex;
        public string[] Command_ID;
        public string[] Command_String;
        public string[] Input_Identifier;
        public bool[] Mask_Command_ID;
        public bool[] Mask_Command_String;

        #region 方法
        public void SetCommandId(int i, string s)
        {
            if (Command_ID[i] != s)
            {
                Command_ID[i] = s;
                // The id is sent as a fixed 16-byte UTF-8 field, with command ids 2060 + i for
                // each slot.
                if (!__NoFire) FireCmd(2060 + i, DT._string, Util.StrToUTF8FixedBytes(s, 16));
                if (!__NoPresetValueChanged) PresetValueChanged = true;
            }
        }
        /// <summary>
        /// Input of a different length or null is ignored entirely, leaving the current ids
        /// unchanged.
        /// </summary>
        public void SetAllCommandIds(string[] arr)
        {
            if (arr != null)
            {
                if(arr.Length == Command_ID.Length)
                {
                    for (int i = 0; i < arr.Length; i++) SetCommandId(i, arr[i]);
                }
            }
        }

        
        public void SetCommandString(int i, string s)
        {
            if (Command_String[i] != s)
            {
                Command_String[i] = s;
                // The command string is sent as a fixed 256-byte UTF-8 field with command id 2092
                // + i, so slots up to 31 stay below that range.
                if (!__NoFire) FireCmd(2092 + i, DT._string, Util.StrToUTF8FixedBytes(s, 256));
                if (!__NoPresetValueChanged) PresetValueChanged = true;
            }
        }
        public void SetAllCommandStrings(string[] arr)
        {
            if (arr != null)
            {
                if(arr.Length == Command_String.Length)
                {
                    for (int i = 0; i < arr.Length; i++) SetCommandString(i, arr[i]);
                }
            }
        }

        #endregion


        /// <summary>
        /// Each slot defaults to the id "Send" with an empty command string.
        /// </summary>
        public DataCommand(CModule module, int n)
            : base(module)
        {
            N = n;
            InputIndex = 0;
            Command_ID = new string[N];
            Command_String = new string[N];
            Input_Identifier = new string[N];

            #region 初始化参数
            for (int i = 0; i < N; i++)
            {
                Command_ID[i] = "Send";
                Command_String[i] = "";
                Input_Identifier[i] = (i + 1).ToString();
            }
            #endregion

            // 只用于存储2/4/6 communications 功能块的数据
            CreateFields();
            InitMask();
        }


        protected override void OnCreateDynamicFields()
        {
        }

        private void CreateFields()
        {
            // The field allows 1–16, and the combo lists 1–8, 16 and Custom.
            Fd_N = DataTbl.Fields.AddNumericField("CommandStringCount", "Command String Count", MyNumericDataType.Byte, 1, 16);
            Fd_N.ComboBoxFillItems.Add(1, "1 Command String", "");
            for (int i = 2; i <= 8; i++)
            {
                Fd_N.ComboBoxFillItems.Add(i, i.ToString() + " Command Strings", "");
            }
            Fd_N.ComboBoxFillItems.Add(16, "16 Command Strings", "");
            Fd_N.ComboBoxFillItems.Add(C_CustomFlag, "Custom", "");
        }

        /// <summary>
        /// Follows the prototype's top-pin count. The masks are rebuilt all-on, so any per-slot
        /// mask choices are lost.
        /// </summary>
        public override void ResizeCoreData()
        {
            int nTop = Module.ModuleProto.nTop;
            if (N != nTop)
            {
                InputIndex = 0;

                Util.ResizeTo(ref Command_ID, nTop, "Send");
                Util.ResizeTo(ref Command_String, nTop, "");
                Util.ResizeTo(ref Input_Identifier, nTop, "X");
                N = nTop;
                InitMask();
            }
        }

        /// <summary>
        /// 用于 Send 功能块 (单块数据)
        /// </summary>
        /// <param name="i"></param>
        public void SendCommandTrigger(int i)
        {
            // Sends a one-shot true to trigger slot i; nothing is stored.
            if (!__NoFire) FireCmd(4718 + i, DT._bool, true);
        }

        #region Read from/Write to DSP
        /// <summary>
        /// The count in the stream is read but the current slot count is kept, and arrays whose
        /// length differs from it are ignored by the setters.
        /// </summary>
        public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            rd.ReadInt32();
            SetAllCommandIds(ReadWriteHelper.ReadStringArray(rd));
            SetAllCommandStrings(ReadWriteHelper.ReadStringArray(rd));
            if (e.RWType == lbeRWType.File)
            {
                Input_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }
            return true;
        }

        public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);
            ReadWriteHelper.WriteStringArray(wt, Command_ID);
            ReadWriteHelper.WriteStringArray(wt, Command_String);
            if (e.RWType == lbeRWType.File)
            {
                ReadWriteHelper.WriteStringArray(wt, Input_Identifier);
            }
            return true;
        }
        #endregion

        public override string GetCtrlInIdentifier(int nIndex)
        {
            int i = nIndex;
            if (i >= 0 && i < Input_Identifier.Length)
                return Input_Identifier[i];
            else
                return "";
        }

        #region Preset Data between initweb and main
        private void InitMask()
        {
            Mask_Command_ID = new bool[N];
            Mask_Command_String = new bool[N];

            TurnAllMask(true);
        }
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
            var data = (DataCommand)this.MemberwiseClone();

            // fields require cloned data
            data.Command_ID = Util.CloneStrings(Command_ID);
            data.Command_String = Util.CloneStrings(Command_String);
            data.IsPreset = true;

            // mask
            data.CopyMaskFrom(this);

            return data;
        }

        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataCommand main = (DataCommand)coredata;
            // Loops over this preset's N, so it assumes the main object has at least as many
            // slots. Direct assignment sends no device command.
            for (int i = 0; i < N; i++)
            {
                if (Mask_Command_ID[i]) main.Command_ID[i] = Command_ID[i];
                if (Mask_Command_String[i]) main.Command_String[i] = Command_String[i];
            }
        }
        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            var data = (DataCommand)dataPreset;
            Mask_Command_ID = Util.CloneBools(data.Mask_Command_ID);
            Mask_Command_String = Util.CloneBools(data.Mask_Command_String);
            MaskOn = data.MaskOn;
        }
        #endregion
    }
}
