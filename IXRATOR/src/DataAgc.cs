using System;
using Node;
using System.IO;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Settings of an automatic gain control block. Each property setter pushes a change to the
    /// device unless __NoFire is set, and flags the preset as changed unless __NoPresetValueChanged
    /// is set. Assigning the same value does neither, because every setter compares first.
    /// </summary>
    [Serializable]
    public class DataAgc : CDataBase
    {
        public bool EnableSideChain;
        /// <summary>
        /// new decimal() is zero. The constructor sets it to 0 again.
        /// </summary>
        private decimal _Target_Level = new decimal();
        private decimal _Minimum_Threshold = -20;
        private int _Hold_Time = 60;
        private decimal _Maximum_Attenuation = 20;
        private decimal _Maximum_Gain = 5;
        private decimal _Maximum_Gain_Adjustment_Rate = 5;
        private bool _Limiter = true;
        private bool _Bypass = false;
        private bool _Speech = true;
        private decimal _Minimum_SNR = 15;

        /// <summary>
        /// The identifiers are persisted only when the read or write type is FILE, so device reads
        /// leave them untouched.
        /// </summary>
        public string Input_Identifier = "Input";
        public string SideChain_Identifier = "Side Chain";
        public string Output_Identifier = "Output";
        /// <summary>
        /// The status fields take no part in the setters, masks or serialization. They start at
        /// -100, or 0 for gain, and ResetToDefaultValue puts them back to those values.
        /// </summary>
        public float Side_Chain_Status = -100;
        public float Input_Level_Status = -100;
        public float Gain_Status = 0;
        public bool Limiter_Active_Status = false;
        public bool AGC_Active_Status = false;
        public float Noise_Floor_Status = -100;
        public float SNR_Status = -100;

        public decimal Target_Level
        {
            get { return _Target_Level; }
            set
            {
                if (_Target_Level != value)
                {
                    _Target_Level = value;
                    // The command number and the data type passed to FireCmd go together. A
                    // decimal sent with DT._float has to stay within what the device accepts as a
                    // float.
                    if (!__NoFire) FireCmd(4152, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Minimum_Threshold
        {
            get { return _Minimum_Threshold; }
            set
            {
                if (_Minimum_Threshold != value)
                {
                    _Minimum_Threshold = value;
                    if (!__NoFire) FireCmd(4153, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public int Hold_Time
        {
            get { return _Hold_Time; }
            set
            {
                if (_Hold_Time != value)
                {
                    _Hold_Time = value;
                    if (!__NoFire) FireCmd(4154, DT._int, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Maximum_Attenuation
        {
            get { return _Maximum_Attenuation; }
            set
            {
                if (_Maximum_Attenuation != value)
                {
                    _Maximum_Attenuation = value;
                    if (!__NoFire) FireCmd(4155, DT._float, value);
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
                    if (!__NoFire) FireCmd(4156, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Maximum_Gain_Adjustment_Rate
        {
            get { return _Maximum_Gain_Adjustment_Rate; }
            set
            {
                if (_Maximum_Gain_Adjustment_Rate != value)
                {
                    _Maximum_Gain_Adjustment_Rate = value;
                    if (!__NoFire) FireCmd(4157, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public bool Limiter
        {
            get { return _Limiter; }
            set
            {
                if (_Limiter != value)
                {
                    _Limiter = value;
                    if (!__NoFire) FireCmd(4158, DT._bool, value);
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
                    // Bypass uses command 74. DataAnc's Bypass sends the same number, while the
                    // other settings here use numbers in the 4152–4160 range.
                    if (!__NoFire) FireCmd(74, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public bool Speech
        {
            get { return _Speech; }
            set
            {
                if (_Speech != value)
                {
                    _Speech = value;
                    if (!__NoFire) FireCmd(4159, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Minimum_SNR
        {
            get { return _Minimum_SNR; }
            set
            { 
                if (_Minimum_SNR != value)
                { 
                    _Minimum_SNR = value;
                    if (!__NoFire) FireCmd(4160, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Each mask is a one-element array. Element 0 decides whether the setting is copied when a
        /// preset is restored. Arrays are used so CopyMaskFrom can give each instance its own copy.
        /// </summary>
        public bool[] Mask_Target_Level;
        public bool[] Mask_Minimum_Threshold;
        public bool[] Mask_Hold_Time;
        public bool[] Mask_Maximum_Attenuation;
        public bool[] Mask_Maximum_Gain;
        public bool[] Mask_Maximum_Gain_Adjustment_Rate;
        public bool[] Mask_Limiter;
        public bool[] Mask_Bypass;
        public bool[] Mask_Speech;
        public bool[] Mask_Minimum_SNR;

        /// <summary>
        /// The fields are assigned with __NoFire set, so building the object sends nothing to the
        /// device. Setters would also be skipped here, since the backing fields are written
        /// directly.
        /// </summary>
        public DataAgc(CModule module)
            : base(module)
        {
            __NoFire = true;
            // The side chain is enabled only when the module prototype has more than one input.
            EnableSideChain = module.ModuleProto.nIn > 1;
            _Target_Level = 0;
            _Minimum_Threshold = -20;
            _Hold_Time = 60;
            _Maximum_Attenuation = 20;
            _Maximum_Gain = 5;
            _Maximum_Gain_Adjustment_Rate = 5;
            _Limiter = true;
            _Bypass = false;
            _Speech = true;
            _Minimum_SNR = 15;

            Input_Identifier = "Input";
            SideChain_Identifier = "Side Chain";
            Output_Identifier = "Output";
            Side_Chain_Status = -100;
            Input_Level_Status = -100;
            Gain_Status = 0;
            Limiter_Active_Status = false;
            AGC_Active_Status = false;
            Noise_Floor_Status = -100;
            SNR_Status = -100;

            // InitMask must run before any preset code reads the masks, or element 0 would be
            // indexed on a null array.
            InitMask();
            __NoFire = false;
        }

        /// <summary>
        /// The values go through the public setters, so each value that actually changes is sent to
        /// the device and marks the preset as changed. Limiter, Bypass and Speech are not reset
        /// here.
        /// </summary>
        public void ResetToDefaultValue()
        {
            Target_Level = 0;
            Minimum_Threshold = -20;
            Hold_Time = 60;
            Maximum_Attenuation = 20;
            Maximum_Gain = 5;
            Maximum_Gain_Adjustment_Rate = 5;
            Minimum_SNR = 15;

            Side_Chain_Status = -100;
            Input_Level_Status = -100;
            Gain_Status = 0;
            Limiter_Active_Status = false;
            AGC_Active_Status = false;
            Noise_Floor_Status = -100;
            SNR_Status = -100;
        }

        /// <summary>
        /// The field order must match WriteDSP exactly. Each value is a decimal, except Hold_Time,
        /// which is an Int32, and the flags, which are booleans. Reading goes through the setters,
        /// so unchanged values fire nothing and changed ones are sent, unless the caller has set
        /// __NoFire.
        /// </summary>
        public override Boolean ReadDSP(BinaryReader rd, CReadArgs e)
        {
            // If the base read fails, false is returned and no field of this class is read.
            if (!base.ReadDSP(rd, e)) return false;
            EnableSideChain = rd.ReadBoolean();
            Target_Level = rd.ReadDecimal();
            Minimum_Threshold = rd.ReadDecimal();
            Hold_Time = rd.ReadInt32();
            Maximum_Attenuation = rd.ReadDecimal();
            Maximum_Gain = rd.ReadDecimal();
            Maximum_Gain_Adjustment_Rate = rd.ReadDecimal();
            Limiter = rd.ReadBoolean();
            Bypass = rd.ReadBoolean();
            Speech = rd.ReadBoolean();
            Minimum_SNR = rd.ReadDecimal();

            // The three identifier strings exist only in FILE streams. A non-FILE stream ends
            // right after Minimum_SNR.
            if (e.RWType == lbeRWType.FILE)
            {
                Input_Identifier = rd.ReadString();
                SideChain_Identifier = rd.ReadString();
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

            wt.Write(EnableSideChain);
            wt.Write(_Target_Level);
            wt.Write(_Minimum_Threshold);
            wt.Write(_Hold_Time);
            wt.Write(_Maximum_Attenuation);
            wt.Write(_Maximum_Gain);
            wt.Write(_Maximum_Gain_Adjustment_Rate);
            wt.Write(_Limiter);
            wt.Write(_Bypass);
            wt.Write(_Speech);
            wt.Write(_Minimum_SNR);

            if (e.RWType == lbeRWType.FILE)
            {
                wt.Write(Input_Identifier);
                wt.Write(SideChain_Identifier);
                wt.Write(Output_Identifier);
            }
            return true;
        }

        /// <summary>
        /// The side-chain input, index 1, always cancels the link signal check. Other indexes keep
        /// whatever the base method decided.
        /// </summary>
        public override void CheckingLinkSignal(Object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);
            if (e.InputLinkIndex == 1)
            {
                e.Cancel = true;
            }
        }
        public override String GetInputIdentifier(int nIndex)
        {
            // Any index other than 0 returns the side-chain identifier.
            return (nIndex == 0 ? Input_Identifier : SideChain_Identifier);
        }
        public override String GetOutputIdentifier(int nIndex)
        {
            // There is one output, so the index is ignored.
            return Output_Identifier;
        }

        private void InitMask()
        {
            Mask_Target_Level = new bool[1];
            Mask_Minimum_Threshold = new bool[1];
            Mask_Hold_Time = new bool[1];
            Mask_Maximum_Attenuation = new bool[1];
            Mask_Maximum_Gain = new bool[1];
            Mask_Maximum_Gain_Adjustment_Rate = new bool[1];
            Mask_Limiter = new bool[1];
            Mask_Bypass = new bool[1];
            Mask_Speech = new bool[1];
            Mask_Minimum_SNR = new bool[1];

            TurnAllMask(true);
        }

        public override void TurnAllMask(Boolean on)
        {
            Mask_Target_Level[0] = on;
            Mask_Minimum_Threshold[0] = on;
            Mask_Hold_Time[0] = on;
            Mask_Maximum_Attenuation[0] = on;
            Mask_Maximum_Gain[0] = on;
            Mask_Maximum_Gain_Adjustment_Rate[0] = on;
            Mask_Limiter[0] = on;
            Mask_Bypass[0] = on;
            Mask_Speech[0] = on;
            Mask_Minimum_SNR[0] = on;
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the clone would share the mask arrays with this instance.
        /// CopyMaskFrom replaces them with cloned arrays, so that editing the preset's masks leaves
        /// this instance's masks unchanged.
        /// </summary>
        public override CDataBase ClonePresetFromMe()
        {
            DataAgc coredata = (DataAgc)this.MemberwiseClone();
            coredata.IsPreset = true;
            coredata.CopyMaskFrom(this);
            return coredata;
        }
        /// <summary>
        /// Writes to the main object's backing fields, not its properties. No device command fires
        /// and PresetValueChanged is not set on the main object. Settings whose mask is off keep
        /// their current values.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataAgc maindata = (DataAgc)coredata;
            
            if (Mask_Target_Level[0]) maindata._Target_Level = Target_Level;
            if (Mask_Minimum_Threshold[0]) maindata._Minimum_Threshold = Minimum_Threshold;
            if (Mask_Hold_Time[0]) maindata._Hold_Time = Hold_Time;
            if (Mask_Maximum_Attenuation[0]) maindata._Maximum_Attenuation = Maximum_Attenuation;
            if (Mask_Maximum_Gain[0]) maindata._Maximum_Gain = Maximum_Gain;
            if (Mask_Maximum_Gain_Adjustment_Rate[0]) maindata._Maximum_Gain_Adjustment_Rate = Maximum_Gain_Adjustment_Rate;
            if (Mask_Limiter[0]) maindata._Limiter = Limiter;
            if (Mask_Bypass[0]) maindata._Bypass = Bypass;
            if (Mask_Speech[0]) maindata._Speech = Speech;
            if (Mask_Minimum_SNR[0]) maindata._Minimum_SNR = Minimum_SNR;
        }
        /// <summary>
        /// This assumes the preset's masks are non-null. A preset whose InitMask never ran would
        /// pass null into CloneBools.
        /// </summary>
        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataAgc preset = (DataAgc)dataPreset;
            Mask_Target_Level = Util.CloneBools(preset.Mask_Target_Level);
            Mask_Minimum_Threshold = Util.CloneBools(preset.Mask_Minimum_Threshold);
            Mask_Hold_Time = Util.CloneBools(preset.Mask_Hold_Time);
            Mask_Maximum_Attenuation = Util.CloneBools(preset.Mask_Maximum_Attenuation);
            Mask_Maximum_Gain = Util.CloneBools(preset.Mask_Maximum_Gain);
            Mask_Maximum_Gain_Adjustment_Rate = Util.CloneBools(preset.Mask_Maximum_Gain_Adjustment_Rate);
            Mask_Limiter = Util.CloneBools(preset.Mask_Limiter);
            Mask_Bypass = Util.CloneBools(preset.Mask_Bypass);
            Mask_Speech = Util.CloneBools(preset.Mask_Speech);
            Mask_Minimum_SNR = Util.CloneBools(preset.Mask_Minimum_SNR);
            MaskOn = preset.MaskOn;
        }
    }
}
