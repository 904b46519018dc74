/*
 * Settings of a single high-pass or low-pass filter: cutoff frequency, filter type and slope
 * string, and bypass. Each setter skips an unchanged value. Otherwise it sends its command through
 * FireCmd unless __NoFire is set, and flags a preset change unless __NoPresetValueChanged is set.
 * Each value has a one-entry mask; a preset is a shallow clone with its own masks, and
 * RestoreMeToMain copies back only masked values. ReadDSP and WriteDSP share one field order, with
 * the channel identifier included only for RW_dsp.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RENRITIA.Utils;

namespace IXRATOR
{
    [Serializable]
    class DataHighLowPass : CDataBase
    {

        /// <summary>
        /// One entry each, since every setting is a single value.
        /// </summary>
        public bool[] Mask_Cutoff_Frequency;
        public bool[] Mask_Filter_Type_Slope;
        public bool[] Mask_Bypass;

        private void InitMask()
        {
            Mask_Cutoff_Frequency = new bool[1];
            Mask_Filter_Type_Slope = new bool[1];
            Mask_Bypass = new bool[1];
            // All masks start on, so a new preset carries all three values.
            TurnAllMask(true);
        }

        public override void TurnAllMask(bool on)
        {
            Mask_Cutoff_Frequency[0] = on;
            Mask_Filter_Type_Slope[0] = on;
            Mask_Bypass[0] = on;
        }

        #region 预设

        // 克隆自己，变为预设数据，所以必须本身不能是预设数据
        public override CDataBase ClonePresetFromMe()
        {
            // A shallow clone is enough for the decimal, string and bool values. Only the mask
            // arrays would be shared, and CopyMaskFrom replaces them.
            DataHighLowPass ndata = (DataHighLowPass)this.MemberwiseClone();
            ndata.IsPreset = true;
            ndata.CopyMaskFrom(this);
            return ndata;
        }
        // 比较 主算法数据和现在载入的预设，把有处理的项目赋值给主算法数据
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataHighLowPass mainData = (DataHighLowPass)coredata;
            // Writes backing fields, so restoring sends no command and does not set
            // PresetValueChanged.
            if (Mask_Cutoff_Frequency[0]) mainData._Cutoff_Frequency = Cutoff_Frequency;
            if (Mask_Filter_Type_Slope[0]) mainData._Filter_Type_Slope = Filter_Type_Slope;
            if (Mask_Bypass[0]) mainData._Bypass = Bypass;
        }
        // 从DataPreset复制一份处理列表
        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            // The cast throws if the source is not a DataHighLowPass.
            DataHighLowPass obj = (DataHighLowPass)dataPreset;
            Mask_Cutoff_Frequency = Util.CloneBools(obj.Mask_Cutoff_Frequency);
            Mask_Filter_Type_Slope = Util.CloneBools(obj.Mask_Filter_Type_Slope);
            Mask_Bypass = Util.CloneBools(obj.Mask_Bypass);

            MaskOn = obj.MaskOn;
        }

        #endregion

        
        decimal _Cutoff_Frequency;
        public decimal Cutoff_Frequency
        {
            get { return _Cutoff_Frequency; }
            set
            {
                if (_Cutoff_Frequency != value)
                {
                    _Cutoff_Frequency = value;
                    if (!__NoFire) FireCmd(2247, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        string _Filter_Type_Slope;
        public string Filter_Type_Slope
        {
            get { return _Filter_Type_Slope; }
            set
            {
                if (_Filter_Type_Slope != value)
                {
                    _Filter_Type_Slope = value;
                    // The string value is sent with the DT._enum_Filter_Type_Slope2 type.
                    if (!__NoFire) FireCmd(2285, DT._enum_Filter_Type_Slope2, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        bool _Bypass;
        public bool Bypass
        {
            get { return _Bypass; }
            set
            {
                if (_Bypass != value)
                {
                    _Bypass = value;
                    if (!__NoFire) FireCmd(74, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }


        public DataHighLowPass(CModule module, bool isHighPass, bool is48)
            : base(module)
        {
            // With __NoFire raised, the Cutoff_Frequency and Filter_Type_Slope setters below send
            // nothing, though they still set PresetValueChanged unless __NoPresetValueChanged is
            // set.
            __NoFire = true;

            Node.Comm.TField fld = DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "", Node.Comm.MyNumericDataType.Dec, 0, 0);
            fld.EditorEnabled = false;

            fld = DataTbl.Fields.AddNumericField("Cutoff Frequency", "", Node.Comm.MyNumericDataType.Integer, 20, 20000);
            fld.EditorIncrement = 200;
            fld.DecimalCount = 2;

            // IsHighPass must be set before the default cutoff is chosen: 80 Hz for high-pass and
            // 16000 Hz for low-pass.
            Is48 = is48;
            IsHighPass = isHighPass;
            if (IsHighPass) Cutoff_Frequency = 80;
            else Cutoff_Frequency = 16000;
            Filter_Type_Slope = "L-R 12";
            _Bypass = false;
            Channel_Identifier = "";

            InitMask();
            __NoFire = false;
        }
        public bool Is48;
        public bool IsHighPass;

        /// <summary>
        /// Reads in WriteDSP's order: the two type flags, cutoff, filter type, bypass, and then the
        /// identifier only for RW_dsp. Values go through the setters, so a changed value can send a
        /// command.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            Is48 = rd.ReadBoolean();
            IsHighPass = rd.ReadBoolean();
            Cutoff_Frequency = rd.ReadDecimal();
            Filter_Type_Slope = rd.ReadString();
            Bypass = rd.ReadBoolean();

            if (e.RWType == Node.lbeRWType.RW_dsp)
            {
                Channel_Identifier = rd.ReadString();
            }

            return true;
        }
        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            wt.Write(Is48);
            wt.Write(IsHighPass);
            wt.Write(_Cutoff_Frequency);
            wt.Write(_Filter_Type_Slope);
            wt.Write(_Bypass);
            if (e.RWType == Node.lbeRWType.RW_dsp)
            {
                wt.Write(Channel_Identifier);
            }
            return true;
        }
        /// <summary>
        /// Appends the module type name, or nothing when the module or prototype is missing, so
        /// high-pass and low-pass modules yield different keys.
        /// </summary>
        public override String DSPCheckingKey()
        {
            String ModuleType = "";
            if (Module != null && Module.ModuleProto != null)
            {
                ModuleType = Module.ModuleProto.ModuleType.ToString();
            }
            return base.DSPCheckingKey() + ModuleType;
        }
        /// <summary>
        /// Every input and output index returns the same identifier.
        /// </summary>
        public override String GetInputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }
        public override String GetOutputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }
        public String Channel_Identifier;
    }
}
