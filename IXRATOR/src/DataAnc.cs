using System;
using Node;
using Node.Comm;
using System.IO;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Settings of the ambient noise compensation block. The setters follow the same compare, fire,
    /// then flag pattern as DataAgc. Program_Response_Time has no mask and is not serialized, so a
    /// preset never restores it and a file does not keep it.
    /// </summary>
    [Serializable]
    class DataAnc : CDataBase
    {
        private bool _Program_Mute = false;
        private decimal _Program_Level = new decimal();
        private decimal _Program_Response_Time = new decimal();

        /// <summary>
        /// Labels and identifiers are saved only in FILE streams.
        /// </summary>
        public String Program_Label = "Prog";
        public String Program_Identifier = "";

        private bool _Ambient_Mute = false;
        private decimal _Ambient_Level = new decimal();
        private decimal _Ambient_Threshold = 24;
        private decimal _Ambient_Response_Time = 2500;

        public String Ambient_Label = "Amb";
        public String Ambient_Identifier = "";

        /// <summary>
        /// new decimal() is zero.
        /// </summary>
        private decimal _Minimum_Gain = new decimal();
        private decimal _Maximum_Gain = 10;
        private decimal _Gain_Ratio = 1;
        private decimal _Time = 2500;
        private bool _Bypass = false;

        public String Gain_Label = "Gain";
        public String Output_Identifier = "";
        
        /// <summary>
        /// The status fields are not masked or serialized.
        /// </summary>
        public float Program_Status = -100;
        public float Amb_Status = -100;
        public float Gain_Status = 0;

        public decimal Program_Level
        {
            get { return _Program_Level; }
            set
            {
                if (_Program_Level != value)
                {
                    _Program_Level = value;
                    if (!__NoFire) FireCmd(3364, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public bool Program_Mute
        {
            get { return _Program_Mute; }
            set
            {
                if (_Program_Mute != value)
                {
                    _Program_Mute = value;
                    if (!__NoFire) FireCmd(3365, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Program_Response_Time
        {
            get { return _Program_Response_Time; }
            set
            {
                if (_Program_Response_Time != value)
                {
                    _Program_Response_Time = value;
                    if (!__NoFire) FireCmd(3366, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public bool Ambient_Mute
        {
            get { return _Ambient_Mute; }
            set
            {
                if (_Ambient_Mute != value)
                {
                    _Ambient_Mute = value;
                    // The ambient commands use numbers 36–39, while the program settings use
                    // 3364–3366.
                    if (!__NoFire) FireCmd(37, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Ambient_Level
        {
            get { return _Ambient_Level; }
            set
            {
                if (_Ambient_Level != value)
                {
                    _Ambient_Level = value;
                    if (!__NoFire) FireCmd(36, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Ambient_Threshold
        {
            get { return _Ambient_Threshold; }
            set
            {
                if (_Ambient_Threshold != value)
                {
                    _Ambient_Threshold = value;
                    if (!__NoFire) FireCmd(39, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Ambient_Response_Time
        {
            get { return _Ambient_Response_Time; }
            set
            {
                if (_Ambient_Response_Time != value)
                {
                    _Ambient_Response_Time = value;
                    if (!__NoFire) FireCmd(38, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Minimum_Gain
        {
            get { return _Minimum_Gain; }
            set
            {
                if (_Minimum_Gain != value)
                {
                    _Minimum_Gain = value;
                    // The gain settings use command numbers 2971, 2905, 2385 and 3506, which do
                    // not follow one order. Each must match the device's own number for that
                    // setting.
                    if (!__NoFire) FireCmd(2971, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Maximum_Gain
        {
            get { return _Maximum_Gain; }
            set
            {
                if (_Maximum_Gain != value)
                {
                    _Maximum_Gain = value;
                    if (!__NoFire) FireCmd(2905, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Gain_Ratio
        {
            get { return _Gain_Ratio; }
            set
            {
                if (_Gain_Ratio != value)
                {
                    _Gain_Ratio = value;
                    if (!__NoFire) FireCmd(2385, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Time
        {
            get { return _Time; }
            set
            {
                if (_Time != value)
                {
                    _Time = value;
                    if (!__NoFire) FireCmd(3506, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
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
        
        public bool[] Mask_Program_Mute;
        public bool[] Mask_Program_Level;
        public bool[] Mask_Ambient_Mute;
        public bool[] Mask_Ambient_Level;
        public bool[] Mask_Ambient_Threshold;
        public bool[] Mask_Ambient_Response_Time;
        public bool[] Mask_Minimum_Gain;
        public bool[] Mask_Maximum_Gain;
        public bool[] Mask_Gain_Ratio;
        public bool[] Mask_Time;
        public bool[] Mask_Bypass;

        public DataAnc(CModule module)
            : base(module)
        {
            __NoFire = true;
            // The fields are added in the constructor, so every new instance adds them again to
            // the same DataTbl that base(module) supplies. The bounds are minimum and maximum, for
            // example -100 to 12 for levels and 500 to 300000 for response times.
            TField field = DataTbl.Fields.AddNumericField("Program Level", "", MyNumericDataType.decimal32, -100, 12);
            field = DataTbl.Fields.AddNumericField("Program Threshold", "", MyNumericDataType.decimal32, -60, 24);
            field = DataTbl.Fields.AddNumericField("Program Response Time", "", MyNumericDataType.decimal32, 500, 300000);
            field = DataTbl.Fields.AddNumericField("Ambient Level", "", MyNumericDataType.decimal32, -100, 12);
            field = DataTbl.Fields.AddNumericField("Ambient Threshold", "", MyNumericDataType.decimal32, -60, 24);
            field = DataTbl.Fields.AddNumericField("Ambient Response Time", "", MyNumericDataType.decimal32, 500, 300000);
            field = DataTbl.Fields.AddNumericField("Low Pass Frequency", "", MyNumericDataType.decimal32, 20, 20000);
            field = DataTbl.Fields.AddNumericField("Minimum Gain", "", MyNumericDataType.decimal32, -25, 10);
            field = DataTbl.Fields.AddNumericField("Maximum Gain", "", MyNumericDataType.decimal32, 10, 25);
            // The ratio runs from 0.25 to 4, with EditorIncrement set on this field only, so it
            // steps by 0.1. The other fields keep the default step.
            field = DataTbl.Fields.AddNumericField("Gain Ratio", "", MyNumericDataType.decimal32, 0.25f, 4);
            field.EditorIncrement = 0.1M;
            field = DataTbl.Fields.AddNumericField("Time", "", MyNumericDataType.decimal32, 500, 300000);

            // These repeat the field initializers, with __NoFire set so nothing is sent to the
            // device.
            _Program_Mute = false;
            _Program_Level = new decimal();
            Program_Label = "Prog";
            Program_Identifier = "";

            _Ambient_Mute = false;
            _Ambient_Level = new decimal();
            _Ambient_Threshold = 24;
            _Ambient_Response_Time = 2500;

            Ambient_Label = "Amb";
            Ambient_Identifier = "";

            _Minimum_Gain = new decimal();
            _Maximum_Gain = 10;
            _Gain_Ratio = 1;
            _Time = 2500;
            Gain_Label = "Gain";

            _Bypass = false;

            Output_Identifier = "";

            Program_Status = -100;
            Amb_Status = -100;
            Gain_Status = 0;
            InitMask();
            __NoFire = false;
        }

        /// <summary>
        /// The FILE-only strings are interleaved after each group, not collected at the end. The
        /// order must mirror WriteDSP group by group, or every value after the first gap would be
        /// misread.
        /// </summary>
        public override Boolean ReadDSP(BinaryReader rd, CReadArgs e)
        {
            // If the base read fails, false is returned and nothing of this class is read.
            if (!base.ReadDSP(rd, e)) return false;
            Program_Mute = rd.ReadBoolean();
            Program_Level = rd.ReadDecimal();

            if (e.RWType == lbeRWType.FILE)
            {
                Program_Label = rd.ReadString();
                Program_Identifier = rd.ReadString();
            }

            Ambient_Mute = rd.ReadBoolean();
            Ambient_Level = rd.ReadDecimal();
            Ambient_Threshold = rd.ReadDecimal();
            Ambient_Response_Time = rd.ReadDecimal();
            
            if (e.RWType == lbeRWType.FILE)
            {
                Ambient_Label = rd.ReadString();
                Ambient_Identifier = rd.ReadString();
            }

            Minimum_Gain = rd.ReadDecimal();
            Maximum_Gain = rd.ReadDecimal();
            Gain_Ratio = rd.ReadDecimal();
            Time = rd.ReadDecimal();
            Bypass = rd.ReadBoolean();
            
            // The last two strings exist only in FILE streams. A non-FILE stream ends after
            // Bypass.
            if (e.RWType == lbeRWType.FILE)
            {
                Gain_Label = rd.ReadString();
                Output_Identifier = rd.ReadString();
            }
            return true;
        }
        /// <summary>
        /// The base result is ignored, so this method always returns true.
        /// </summary>
        public override Boolean WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(_Program_Mute);
            wt.Write(_Program_Level);

            if (e.RWType == lbeRWType.FILE)
            {
                wt.Write(Program_Label);
                wt.Write(Program_Identifier);
            }

            wt.Write(_Ambient_Mute);
            wt.Write(_Ambient_Level);
            wt.Write(_Ambient_Threshold);
            wt.Write(_Ambient_Response_Time);

            if (e.RWType == lbeRWType.FILE)
            {
                wt.Write(Ambient_Label);
                wt.Write(Ambient_Identifier);
            }

            wt.Write(_Minimum_Gain);
            wt.Write(_Maximum_Gain);
            wt.Write(_Gain_Ratio);
            wt.Write(_Time);
            wt.Write(_Bypass);

            if (e.RWType == lbeRWType.FILE)
            {
                wt.Write(Gain_Label);
                wt.Write(Output_Identifier);
            }
            return true;
        }

        /// <summary>
        /// The program input, index 0, is cancelled only while the program is muted. Every other
        /// input is always cancelled. Ambient_Mute has no effect here.
        /// </summary>
        public override void CheckingLinkSignal(Object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);
            if (e.InputLinkIndex == 0)
            {
                e.Cancel = _Program_Mute;
            }
            else
            {
                e.Cancel = true;
            }
        }
        public override string GetInputIdentifier(int nIndex)
        {
            // Any index other than 0 returns the ambient identifier.
            return (nIndex == 0 ? Program_Identifier : Ambient_Identifier);
        }
        public override String GetOutputIdentifier(int nIndex)
        {
            return Output_Identifier;
        }

        private void InitMask()
        {
            Mask_Program_Mute = new bool[1];
            Mask_Program_Level = new bool[1];
            Mask_Ambient_Mute = new bool[1];
            Mask_Ambient_Level = new bool[1];
            Mask_Ambient_Threshold = new bool[1];
            Mask_Ambient_Response_Time = new bool[1];
            Mask_Minimum_Gain = new bool[1];
            Mask_Maximum_Gain = new bool[1];
            Mask_Gain_Ratio = new bool[1];
            Mask_Time = new bool[1];
            Mask_Bypass = new bool[1];
            TurnAllMask(true);
        }
        public override void TurnAllMask(Boolean on)
        {
            Mask_Program_Mute[0] = on;
            Mask_Program_Level[0] = on;
            Mask_Ambient_Mute[0] = on;
            Mask_Ambient_Level[0] = on;
            Mask_Ambient_Threshold[0] = on;
            Mask_Ambient_Response_Time[0] = on;
            Mask_Minimum_Gain[0] = on;
            Mask_Maximum_Gain[0] = on;
            Mask_Gain_Ratio[0] = on;
            Mask_Time[0] = on;
            Mask_Bypass[0] = on;
        }
        /// <summary>
        /// The clone is shallow, so the mask arrays are replaced with copies to stop the preset
        /// sharing them with this instance.
        /// </summary>
        public override CDataBase ClonePresetFromMe()
        {
            DataAnc coredata = (DataAnc)this.MemberwiseClone();
            coredata.IsPreset = true;
            coredata.CopyMaskFrom(this);
            return coredata;
        }
        /// <summary>
        /// Assigns backing fields directly, so the main object sends nothing to the device and its
        /// preset-changed flag stays as it was. Settings with the mask off keep their values.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataAnc maindata = (DataAnc)coredata;
            if (Mask_Program_Mute[0]) maindata._Program_Mute = Program_Mute;
            if (Mask_Program_Level[0]) maindata._Program_Level = Program_Level;
            if (Mask_Ambient_Mute[0]) maindata._Ambient_Mute = Ambient_Mute;
            if (Mask_Ambient_Level[0]) maindata._Ambient_Level = Ambient_Level;
            if (Mask_Ambient_Threshold[0]) maindata._Ambient_Threshold = Ambient_Threshold;
            if (Mask_Ambient_Response_Time[0]) maindata._Ambient_Response_Time = Ambient_Response_Time;
            if (Mask_Minimum_Gain[0]) maindata._Minimum_Gain = Minimum_Gain;
            if (Mask_Maximum_Gain[0]) maindata._Maximum_Gain = Maximum_Gain;
            if (Mask_Gain_Ratio[0]) maindata._Gain_Ratio = Gain_Ratio;
            if (Mask_Time[0]) maindata._Time = Time;
            if (Mask_Bypass[0]) maindata._Bypass = Bypass;
        }
        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataAnc preset = (DataAnc)dataPreset;
            Mask_Program_Mute = Util.CloneBools(preset.Mask_Program_Mute);
            Mask_Program_Level = Util.CloneBools(preset.Mask_Program_Level);
            Mask_Ambient_Mute = Util.CloneBools(preset.Mask_Ambient_Mute);
            Mask_Ambient_Level = Util.CloneBools(preset.Mask_Ambient_Level);
            Mask_Ambient_Threshold = Util.CloneBools(preset.Mask_Ambient_Threshold);
            Mask_Ambient_Response_Time = Util.CloneBools(preset.Mask_Ambient_Response_Time);
            Mask_Minimum_Gain = Util.CloneBools(preset.Mask_Minimum_Gain);
            Mask_Maximum_Gain = Util.CloneBools(preset.Mask_Maximum_Gain);
            Mask_Gain_Ratio = Util.CloneBools(preset.Mask_Gain_Ratio);
            Mask_Time = Util.CloneBools(preset.Mask_Time);
            Mask_Bypass = Util.CloneBools(preset.Mask_Bypass);
            MaskOn = preset.MaskOn;
        }
    }
}
