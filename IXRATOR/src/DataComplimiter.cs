/*
 * Holds the attack, release, ratio, threshold and bypass settings of one block, plus a meter label
 * and a channel identifier. Each setting property ignores a write of an equal value. Otherwise it
 * stores the value, sends it through FireCmd unless __NoFire is set, and sets PresetValueChanged
 * unless __NoPresetValueChanged is set. A one-element bool mask per setting decides which settings
 * a preset copy pushes back into the live object in RestoreMeToMain. ReadDSP and WriteDSP stream
 * the settings in one fixed order and add the two strings only for rwDSP transfers.
 */
using System;

namespace IXRATOR
{
    [Serializable]
    class DataComplimiter : CDataBase
    {
        /// <summary>
        /// Each mask has one slot because each setting is a single value; element 0 set to true
        /// means RestoreMeToMain copies that setting.
        /// </summary>
        public bool[] Mask_Attack_Time_ms;
        public bool[] Mask_Release_Time_ms;
        public bool[] Mask_Compression_Ratio;
        public bool[] Mask_Threshold_dB;
        public bool[] Mask_Bypass;

        /// <summary>
        /// Must run before TurnAllMask, which writes element 0 of each array; every mask starts on,
        /// so a fresh preset restores every setting.
        /// </summary>
        void InitMask()
        {
            Mask_Attack_Time_ms = new bool[1];
            Mask_Release_Time_ms = new bool[1];
            Mask_Compression_Ratio = new bool[1];
            Mask_Threshold_dB = new bool[1];
            Mask_Bypass = new bool[1];

            TurnAllMask(true);
        }

        public override void TurnAllMask(bool on)
        {
            Mask_Attack_Time_ms[0] = on;
            Mask_Release_Time_ms[0] = on;
            Mask_Compression_Ratio[0] = on;
            Mask_Threshold_dB[0] = on;
            Mask_Bypass[0] = on;
        }

        /// <summary>
        /// MemberwiseClone leaves the clone sharing this object's mask array references;
        /// CopyMaskFrom then gives the clone the arrays returned by CloneBools instead.
        /// </summary>
        public override CDataBase ClonePresetFromMe()
        {
            var clone = (DataComplimiter)this.MemberwiseClone();
            clone.IsPreset = true;
            clone.CopyMaskFrom(this);
            return clone;
        }

        /// <summary>
        /// Runs on the preset and writes into the live object coredata, only for masked-on
        /// settings. It assigns backing fields rather than properties, so the live object sends no
        /// FireCmd and does not set PresetValueChanged.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata)
        {
            var t = (DataComplimiter)coredata;
            if (Mask_Attack_Time_ms[0]) { t._Attack_Time_ms = Attack_Time_ms; }
            if (Mask_Release_Time_ms[0]) { t._Release_Time_ms = Release_Time_ms; }
            if (Mask_Compression_Ratio[0]) { t._Compression_Ratio = Compression_Ratio; }
            if (Mask_Threshold_dB[0]) { t._Threshold_dB = Threshold_dB; }
            if (Mask_Bypass[0]) { t._Bypass = Bypass; }
        }

        /// <summary>
        /// MaskOn is taken over along with the five masks; the cast throws InvalidCastException if
        /// dataPreset is another data type.
        /// </summary>
        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            var t = (DataComplimiter)dataPreset;
            Mask_Attack_Time_ms = RENRITIA.Utils.Util.CloneBools(t.Mask_Attack_Time_ms);
            Mask_Release_Time_ms = RENRITIA.Utils.Util.CloneBools(t.Mask_Release_Time_ms);
            Mask_Compression_Ratio = RENRITIA.Utils.Util.CloneBools(t.Mask_Compression_Ratio);
            Mask_Threshold_dB = RENRITIA.Utils.Util.CloneBools(t.Mask_Threshold_dB);
            Mask_Bypass = RENRITIA.Utils.Util.CloneBools(t.Mask_Bypass);
            this.MaskOn = t.MaskOn;
        }

        decimal _Attack_Time_ms;
        public decimal Attack_Time_ms
        {
            get { return _Attack_Time_ms; }
            set
            {
                // Because of the equality check, assigning the current value sends nothing and
                // leaves PresetValueChanged alone; the same pattern repeats for every setting
                // below.
                if (_Attack_Time_ms != value)
                {
                    _Attack_Time_ms = value;
                    if (!__NoFire) FireCmd((int)EnumAttrType.Attack_Time_ms, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        decimal _Release_Time_ms;
        public decimal Release_Time_ms
        {
            get { return _Release_Time_ms; }
            set
            {
                if (_Release_Time_ms != value)
                {
                    _Release_Time_ms = value;
                    if (!__NoFire) FireCmd((int)EnumAttrType.Release_Time_ms, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        decimal _Compression_Ratio;
        public decimal Compression_Ratio
        {
            get { return _Compression_Ratio; }
            set
            {
                if (_Compression_Ratio != value)
                {
                    _Compression_Ratio = value;
                    if (!__NoFire) FireCmd((int)EnumAttrType.Compression_Ratio, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        decimal _Threshold_dB;
        public decimal Threshold_dB
        {
            get { return _Threshold_dB; }
            set
            {
                if (_Threshold_dB != value)
                {
                    _Threshold_dB = value;
                    if (!__NoFire) FireCmd((int)EnumAttrType.Threshold_dB, DT._float, value);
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
                    if (!__NoFire) FireCmd((int)EnumAttrType.Bypass, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public string Meter_Label;

        public string Channel_Identifier;

        public float Status;

        public DataComplimiter(CModule module)
            : base(module)
        {
            // __NoFire is cleared only at the end, so nothing set during construction sends a
            // command.
            __NoFire = true;
            // Sets the field ranges: 0.1 to 2000 ms, 0.1 to 40000 ms, ratio 1 to 100, and -60 to
            // 24 dBu; Bypass gets no field.
            DataTbl.Fields.AddNumericField("Attack Time (ms)", "", Node.Comm.MyNumericDataType.Float, 0.1f, 2000f);
            DataTbl.Fields.AddNumericField("Release Time (ms)", "", Node.Comm.MyNumericDataType.Float, 0.1f, 40000f);
            DataTbl.Fields.AddNumericField("Compression Ratio", "", Node.Comm.MyNumericDataType.Float, 1f, 100f);
            DataTbl.Fields.AddNumericField("Threshold (dBu)", "", Node.Comm.MyNumericDataType.Float, -60f, 24f);

            // Defaults go into the backing fields, so they raise neither FireCmd nor
            // PresetValueChanged.
            _Attack_Time_ms = 0.5m;
            _Release_Time_ms = 50m;
            _Compression_Ratio = 1;
            _Threshold_dB = 0;
            _Bypass = false;

            Meter_Label = "Comp " + 0.ToString();

            Channel_Identifier = "";

            Status = 0;
            InitMask();
            __NoFire = false;
        }

        public override bool ReadDSP(System.IO.BinaryReader rd, Node.CReadArgs e)
        {
            // Reads in the same order WriteDSP writes: four decimals, one bool, then the two
            // strings only for rwDSP. The values go through the setters, so a changed value fires
            // a command and marks PresetValueChanged unless the guard flags are set.
            if (!base.ReadDSP(rd, e)) return false;
            this.Attack_Time_ms = rd.ReadDecimal();
            this.Release_Time_ms = rd.ReadDecimal();
            this.Compression_Ratio = rd.ReadDecimal();
            this.Threshold_dB = rd.ReadDecimal();
            this.Bypass = rd.ReadBoolean();

            if (e.RWType == Node.lbeRWType.rwDSP)
            {
                this.Meter_Label = rd.ReadString();
                this.Channel_Identifier = rd.ReadString();
            }
            return true;
        }

        public override bool WriteDSP(System.IO.BinaryWriter wt, Node.CWriteArgs e)
        {
            // The result of base.WriteDSP is not checked, and true is returned regardless.
            base.WriteDSP(wt, e);
            wt.Write(_Attack_Time_ms);
            wt.Write(_Release_Time_ms);
            wt.Write(_Compression_Ratio);
            wt.Write(_Threshold_dB);
            wt.Write(_Bypass);

            if (e.RWType == Node.lbeRWType.rwDSP)
            {
                wt.Write(this.Meter_Label);
                wt.Write(this.Channel_Identifier);
            }

            return true;
        }

        /// <summary>
        /// With a single channel, every index for inputs and outputs gets the same identifier.
        /// </summary>
        public override string GetInputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }
    }
}
