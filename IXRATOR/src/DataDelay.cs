/*
 * Holds one block's delay, stored in milliseconds, together with a display unit: centimeters,
 * meters, inches, feet, or any other string, which shows raw milliseconds. Delay_Value converts
 * between stored milliseconds and the current unit through fixed ratios and clamps the stored
 * value at the module's nPara. A Units change resends the delay expressed in the new unit. Two
 * one-slot masks choose what RestoreMeToMain copies from a preset into live data. ReadDSP and
 * WriteDSP stream the milliseconds and the unit name, and add the channel identifier only for
 * rwDSP transfers.
 */
using System;

namespace IXRATOR
{
    [Serializable]
    class DataDelay : CDataBase
    {
        public bool[] Mask_Delay_Value;
        public bool[] Mask_Bypass;

        void InitMask()
        {
            Mask_Delay_Value = new bool[1];
            Mask_Bypass = new bool[1];

            TurnAllMask(true);
        }

        public override void TurnAllMask(bool on)
        {
            Mask_Delay_Value[0] = on;
            Mask_Bypass[0] = on;
        }

        public override CDataBase ClonePresetFromMe()
        {
            var clone = (DataDelay)this.MemberwiseClone();
            clone.IsPreset = true;
            clone.CopyMaskFrom(this);
            return clone;
        }

        public override void RestoreMeToMain(CDataBase coredata)
        {
            var t = (DataDelay)coredata;
            // _Units is set first because the target's setter divides by the ratio for the
            // target's current unit. For example, a preset in meters holding 10 ms reads 3.4346,
            // which rounds to 3.435, and the setter turns that back into about 10.001 ms. _Units
            // is assigned directly, so no Units command is sent.
            if (Mask_Delay_Value[0])
            {
                t._Units = Units;
                t.Delay_Value = Delay_Value;
            }
            if (Mask_Bypass[0]) { t._Bypass = Bypass; }
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            var t = (DataDelay)dataPreset;
            Mask_Delay_Value = RENRITIA.Utils.Util.CloneBools(t.Mask_Delay_Value);
            Mask_Bypass = RENRITIA.Utils.Util.CloneBools(t.Mask_Bypass);
            this.MaskOn = t.MaskOn;
        }

        decimal _Delay_Time_ms;

        public decimal Delay_Time_ms
        {
            // Read-only view of the stored milliseconds, rounded to two places; writes go through
            // Delay_Value.
            get { return decimal.Round(_Delay_Time_ms, 2); }
        }

        public decimal Delay_Value
        {
            get 
            {
                // Example: 10 ms in centimeters is 10 × 34.346 = 343.46, which rounds to 343.5. An
                // unlisted unit such as "milliseconds" gives the stored milliseconds rounded to
                // two places.
                decimal v = _Delay_Time_ms;
                if (Units == "centimeters") { v *= Ratio_centimeters; return decimal.Round(v, 1); }
                else if (Units == "meters") { v *= Ratio_meters; return decimal.Round(v, 3); }
                else if (Units == "inches") { v *= Ratio_inches; return decimal.Round(v, 2); }
                else if (Units == "feet") { v *= Ratio_feet; return decimal.Round(v, 2); }
                else return decimal.Round(v,2);
            }
            set 
            {
                decimal v = value;
                // The ceiling of 2000 ms applies only when no Module is attached; otherwise the
                // module's nPara is the limit.
                int module_para = 2000;
                if (Module != null) module_para = Module.ModuleProto.nPara;

                #region The max is included in *_para
                // The value is converted back to milliseconds before the clamp, so the limit is
                // always in milliseconds: 686.92 cm / 34.346 = 20 ms.
                if (Units == "centimeters") v /= Ratio_centimeters;
                else if (Units == "meters") v /= Ratio_meters;
                else if (Units == "inches") v /= Ratio_inches;
                else if (Units == "feet") v /= Ratio_feet;

                // With nPara 2000, 80 m is 80 / 0.34346 ≈ 232.9 ms and passes unchanged, while
                // 1000 m ≈ 2911.6 ms is cut to 2000.
                if (v > module_para)
                {
                    v = module_para;
                }
                #endregion

                // Change detection compares milliseconds, but FireCmd is sent value in the current
                // unit, not the converted v.
                if (v != _Delay_Time_ms)
                {
                    _Delay_Time_ms = v;
                    if (!__NoFire) FireCmd((int)EnumAttrType.Delay_Time_ms, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public decimal Delay_centimeters
        {
            get { return decimal.Round(_Delay_Time_ms * Ratio_centimeters,1); }
        }

        public decimal Delay_meters
        {
            get { return decimal.Round(_Delay_Time_ms * Ratio_meters, 3); }
        }

        public decimal Delay_inches
        {
            get { return decimal.Round(_Delay_Time_ms * Ratio_inches,1); }
        }

        public decimal Delay_feet
        {
            get { return decimal.Round(_Delay_Time_ms * Ratio_feet, 2); }
        }

        /// <summary>
        /// Unit-per-millisecond factors: 34.346 cm, 0.34346 m, 13.522 in and 1.126837 ft. They are
        /// static and not readonly, so a change affects every instance.
        /// </summary>
        public static decimal Ratio_centimeters = 34346m * 0.001m;
        public static decimal Ratio_meters = 34346m * 0.00001m;
        public static decimal Ratio_inches = 13522m * 0.001m;
        public static decimal Ratio_feet = 1126.837m * 0.001m;

        public string Units
        {
            get { return _Units; }
            set
            {
                if (_Units != value)
                {
                    _Units = value;
                    if (!__NoFire)
                    {
                        // The stored milliseconds do not change here; only the reported delay is
                        // re-expressed in the new unit.
                        FireCmd((int)EnumAttrType.Units, DT._enum_Units, value, true);
                        FireCmd((int)EnumAttrType.Delay_Time_ms, DT._float, Delay_Value, true);
                    }
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        string _Units;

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

        public string Channel_Identifier;

        /// <summary>
        /// Assigns both fields with no clamp and no equality check, then sends the unit and
        /// converted delay the same way the Units setter does.
        /// </summary>
        void SetUnitAndDelay(string units, decimal delay_time_ms)
        {
            _Delay_Time_ms = delay_time_ms;
            _Units = units;
            if (!__NoFire)
            {
                FireCmd((int)EnumAttrType.Units, DT._enum_Units, _Units, true);
                FireCmd((int)EnumAttrType.Delay_Time_ms, DT._float, Delay_Value, true);
            }
            if (!__NoPresetValueChanged) PresetValueChanged = true;
        }


        public DataDelay(CModule module, int n)
            : base(module)
        {
            __NoFire = true;
            // The field range of 0 to nPara matches the setter's clamp.
            DataTbl.Fields.AddNumericField("Delay Value", "", Node.Comm.MyNumericDataType.DotFloat, 0, module.ModuleProto.nPara);

            _Delay_Time_ms = 0m;
            _Units = "milliseconds";
            _Bypass = false;
            Channel_Identifier = "";
            InitMask();
            __NoFire = false;
        }

        public override void ResizeCoreData()
        {
            // Clamps the stored milliseconds after the module's nPara changes; it writes the field
            // directly, so nothing is sent.
            int module_para = Module.ModuleProto.nPara;
            if (_Delay_Time_ms > module_para)
            { _Delay_Time_ms = module_para; }
        }

        public override bool ReadDSP(System.IO.BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;
            // The raw milliseconds and the unit name are applied through SetUnitAndDelay, so a
            // value read from the stream is not clamped to nPara.
            decimal dtm = rd.ReadDecimal();
            string us = rd.ReadString();
            SetUnitAndDelay(us, dtm);
            this.Bypass = rd.ReadBoolean();
            if (e.RWType == Node.lbeRWType.rwDSP)
            {
                this.Channel_Identifier = rd.ReadString();
            }
            return true;

        }

        public override bool WriteDSP(System.IO.BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            wt.Write(_Delay_Time_ms);
            // The unit is written as a string in the slot right after the milliseconds, matching
            // the order ReadDSP expects.
            wt.Write(this.Units);
            wt.Write(_Bypass);
            if (e.RWType == Node.lbeRWType.rwDSP)
            {
                wt.Write(this.Channel_Identifier);
            }
            return true;
        }

        public override string GetInputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }

        public override string DSPCheckingKey()
        {
            // Adding nPara means blocks with different maximum delays produce different keys.
            string key = "_Delay" + this.Module.ModuleProto.nPara.ToString();
            return base.DSPCheckingKey() + key;
        }
    }
}
