/*
 * Holds the settings of one shelving filter: cutoff frequency, gain in dB and a bypass switch,
 * plus a flag that picks the high or low shelf default. Each property setter sends its device
 * command and marks the preset as changed, but only when the value really changes. Presets are
 * member-wise clones with their own mask arrays, and a single-entry mask per value decides which
 * values RestoreMeToMain copies back into the main data. ReadDSP and WriteDSP must keep the same
 * field order, and the channel identifier is stored only for a full read or write.
 */
using System;
using System.IO;

namespace IXRATOR
{
    [Serializable()]
    class DataShelf : CDataBase
    {
        /// <summary>
        /// Each mask has one entry; true means a preset recall copies that value into the main
        /// data.
        /// </summary>
        public bool[] Mask_Cutoff_Frequency;
        public bool[] Mask_Gain;
        public bool[] Mask_Bypass;

        public bool IsHigh;
        /// <summary>
        /// RestoreMeToMain and WriteDSP use these backing fields directly, bypassing the setters.
        /// </summary>
        private decimal _Cutoff_Frequency;
        private decimal _Gain;
        private bool _Bypass;

        /// <summary>
        /// The same identifier serves every input and output index.
        /// </summary>
        public string Channel_Identifier;

        private void InitMask()
        {
            Mask_Cutoff_Frequency = new bool[1];
            Mask_Gain = new bool[1];
            Mask_Bypass = new bool[1];
            TurnAllMask(true);
        }

        public override void TurnAllMask(bool on)
        {
            Mask_Cutoff_Frequency[0] = on;
            Mask_Gain[0] = on;
            Mask_Bypass[0] = on;
        }

        #region ICloneable
        public override CDataBase ClonePresetFromMe()
        {
            // MemberwiseClone alone would leave the clone sharing these mask arrays with this
            // object, so CopyMaskFrom gives it arrays of its own.
            DataShelf clone = (DataShelf)this.MemberwiseClone();

            clone.IsPreset = true;

            clone.CopyMaskFrom(this);

            return clone;
        }

        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataShelf obj = (DataShelf)coredata;

            // The main object's backing fields are written, so a recall from here sends no command
            // and does not set PresetValueChanged.
            if (Mask_Cutoff_Frequency[0]) obj._Cutoff_Frequency = Cutoff_Frequency;
            if (Mask_Gain[0]) obj._Gain = Gain;
            if (Mask_Bypass[0]) obj._Bypass = Bypass;
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataShelf obj = (DataShelf)dataPreset;

            Mask_Cutoff_Frequency = RENRITIA.Utils.Util.CloneBools(obj.Mask_Cutoff_Frequency);
            Mask_Gain = RENRITIA.Utils.Util.CloneBools(obj.Mask_Gain);
            Mask_Bypass = RENRITIA.Utils.Util.CloneBools(obj.Mask_Bypass);
            this.MaskOn = obj.MaskOn;
        }
        #endregion

        public decimal Cutoff_Frequency
        {
            get { return _Cutoff_Frequency; }
            set
            {
                // Assigning the current value does nothing, so it sends no command and does not
                // mark the preset as changed.
                if (_Cutoff_Frequency != value)
                {
                    _Cutoff_Frequency = value;
                    if (!__NoFire) FireCmd(2247, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public decimal Gain
        {
            get { return _Gain; }
            set
            {
                if (_Gain != value)
                {
                    _Gain = value;
                    if (!__NoFire) FireCmd(2253, DT._float, value);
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

        public DataShelf(CModule module, bool isHigh)
            : base(module)
        {
            // Firing is held back during construction, so the default cutoff set through the
            // property below sends no command.
            this.__NoFire = true;

            // The sample rate field has range 0 to 0 and cannot be edited. Cutoff runs from 20 to
            // 20000 in steps of 200, and gain from -27 to 9 dB in steps of 0.1.
            this.DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "", Node.Comm.MyNumericDataType.Integer, 0, 0).EditorEnabled = false;
            Node.Comm.TField field = this.DataTbl.Fields.AddNumericField("Cutoff Frequency", "", Node.Comm.MyNumericDataType.Float, 20, 20000);
            field.EditorIncrement = 200;
            field.DecimalCount = 2;
            field = this.DataTbl.Fields.AddNumericField("Filter Gain (dB)", "", Node.Comm.MyNumericDataType.Float, -27, 9);
            field.EditorIncrement = 0.1m;
            field.DecimalCount = 1;

            IsHigh = isHigh;
            // A high shelf starts at 80 and a low shelf at 16000.
            if (IsHigh) this.Cutoff_Frequency = 80; else this.Cutoff_Frequency = 16000;
            this._Gain = 0;
            this._Bypass = false;

            this.Channel_Identifier = "";

            InitMask();

            this.__NoFire = false;
        }

        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            IsHigh = rd.ReadBoolean();
            // Values are loaded through the setters, so each changed value sends its command
            // unless firing is held back.
            Cutoff_Frequency = rd.ReadDecimal();
            Gain = rd.ReadDecimal();
            Bypass = rd.ReadBoolean();

            if (e.RWType == Node.lbeRWType.All)
            {
                Channel_Identifier = rd.ReadString();
            }

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            // The order must match ReadDSP: IsHigh, cutoff, gain, bypass, then the identifier for
            // a full write.
            wt.Write(IsHigh);
            wt.Write(_Cutoff_Frequency);
            wt.Write(_Gain);
            wt.Write(_Bypass);

            if (e.RWType == Node.lbeRWType.All)
            {
                wt.Write(Channel_Identifier);
            }
            return true;
        }

        public override string GetInputIdentifier(int nIndex)
        {
            // nIndex is ignored.
            return this.Channel_Identifier;    
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            return this.GetInputIdentifier(nIndex);
        }
    }
}
