/*
 * Holds level controls for a module of N channels: mute, gain in dB with per-channel minimum and
 * maximum, step size for increment/decrement, and ramp rate. Ganging collapses every array to one
 * entry, and the module type selects which of gang, inc/dec and ramp apply. Each array is a
 * container bound to this object with its own command id. Presets clone those containers and the
 * four mask arrays; RestoreMeToMain copies masked entries back and pulls each level inside its
 * restored limits. Muting also gates the signal check.
 */
using System;
using System.Linq;
using RENRITIA.Utils;
using Node;

using Node.Comm;
using RENRITIA.Interfaces;

namespace RENRITIA.JALLAZO
{
    [Serializable]
    class DataLevel : CDataBase //NodeBase
    {
        public bool[] Mask_Muted;
        public bool[] Mask_Level_dB;
        public bool[] Mask_Level_Inc_Dec_dB;
        public bool[] Mask_Ramp_Rate;
        

        /// <summary>
        /// Four masks, one per parameter, all sized to ArrLen and turned on.
        /// </summary>
        void InitMask()
        {
            Mask_Muted = new bool[ArrLen];
            Mask_Level_dB = new bool[ArrLen];
            Mask_Level_Inc_Dec_dB = new bool[ArrLen];
            Mask_Ramp_Rate = new bool[ArrLen];

            TurnAllMask(true);
        }

        public override void ResizeMask()
        {
            // The length of Mask_Muted stands for all four masks, so they are resized together
            // with true as the fill value.
            if (ArrLen != Mask_Muted.Length)
            {
                Util.ResizeTo(ref Mask_Muted, ArrLen, true);
                Util.ResizeTo(ref Mask_Level_dB, ArrLen, true);
                Util.ResizeTo(ref Mask_Level_Inc_Dec_dB, ArrLen, true);
                Util.ResizeTo(ref Mask_Ramp_Rate, ArrLen, true);
            }
        }

        public override void TurnAllMask(bool on)
        {
            for (int n = 0; n < ArrLen; n++)
            {
                Mask_Muted[n] = on;
                Mask_Level_dB[n] = on;
                Mask_Level_Inc_Dec_dB[n] = on;
                Mask_Ramp_Rate[n] = on;
            }
        }


        #region Preset Mask
        public override CDataBase ClonePresetFromMe()
        {
            DataLevel dataPreset = (DataLevel)this.MemberwiseClone();
            dataPreset.IsPreset = true;

            // Each container is cloned against the preset, because MemberwiseClone would otherwise
            // leave the preset and the main object writing into the same arrays.
            dataPreset.Muted = Muted.Clone(dataPreset);
            dataPreset.Level_dB = Level_dB.Clone(dataPreset);
            dataPreset.Maximum = Maximum.Clone(dataPreset);
            dataPreset.Minimum = Minimum.Clone(dataPreset);


            if (Level_Inc_Dec_dB != null) dataPreset.Level_Inc_Dec_dB = Level_Inc_Dec_dB.Clone(dataPreset);
            if (Ramp_Rate != null) dataPreset.Ramp_Rate = Ramp_Rate.Clone(dataPreset);
                


            dataPreset.CopyMaskFrom(this);

            return dataPreset;
        }
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataLevel tb = (DataLevel)coredata;
            for (int n = 0; n < ArrLen; n++)
            {
                if (Mask_Muted[n]) tb.Muted[n] = Muted[n];
                // One mask covers level, maximum and minimum together, so the limits travel with
                // the level they bound.
                if (Mask_Level_dB[n])
                {
                    tb.Level_dB[n] = Level_dB[n];
                    tb.Maximum[n] = Maximum[n];
                    tb.Minimum[n] = Minimum[n];
                    // After copying, the level is clamped into the new range. For example, a level
                    // of 15 with maximum 12 is stored as 12, and -120 with minimum -100 becomes
                    // -100.
                    if (tb.Level_dB[n] > tb.Maximum[n])
                        tb.Level_dB[n] = tb.Maximum[n];
                    if (tb.Level_dB[n] < tb.Minimum[n])
                        tb.Level_dB[n] = tb.Minimum[n];
                }

                // Optional arrays are skipped when the preset holds none.
                if (Level_Inc_Dec_dB != null)
                    if (Mask_Level_Inc_Dec_dB[n]) tb.Level_Inc_Dec_dB[n] = Level_Inc_Dec_dB[n];

                if (Ramp_Rate != null)
                    if (Mask_Ramp_Rate[n]) tb.Ramp_Rate[n] = Ramp_Rate[n];
               
            }
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataLevel obj = (DataLevel)dataPreset;
            Mask_Muted = Util.CloneBools(obj.Mask_Muted);
            Mask_Level_dB = Util.CloneBools(obj.Mask_Level_dB);
            Mask_Level_Inc_Dec_dB = Util.CloneBools(obj.Mask_Level_Inc_Dec_dB);
            Mask_Ramp_Rate = Util.CloneBools(obj.Mask_Ramp_Rate);
            MaskOn = obj.MaskOn;
        }
        #endregion Preset Mask

        
        /// <summary>
        /// 裝置的陣列大小
        /// </summary>
        public int ArrLen
        {
            get { return GangEnabled ? (1) : (N); }
        }

        public int N;
        public int T;
        public bool IsIncDec;
        public bool GangEnabled;
        public bool RampEnabled;

        public DataLevel(CModule module, bool isIncDec, int n, 
            bool gang, bool ramp)
            : base (module)
        {
            __NoFire = true;
            TField fld;
            
            fld = DataTbl.Fields.AddNumericField("Level (dB)", "",
                MyNumericDataType.my_float, -100, +12);
            fld = DataTbl.Fields.AddNumericField("Minimum", "",
                MyNumericDataType.my_float, -100, +12);
            fld = DataTbl.Fields.AddNumericField("Maximum", "",
                MyNumericDataType.my_float, -100, +12);


            IsIncDec = isIncDec;
            N = n;
            GangEnabled = gang;
            RampEnabled = ramp;

            // T is 0 without inc/dec, 2 when ganged, and otherwise twice the channel count; for
            // example, 4 ungated inc/dec channels give 8.
            T = IsIncDec ? (GangEnabled ? (2) : (N * 2)) : 0;
            ChannelIndex = 0;


            Muted = new Bools(ArrLen, this, 3009, DT._bool);
            Level_dB = new Decimals(ArrLen, this, 2710, DT._float);
            // SendInterval is set to 100 only on the level container; the other containers keep
            // their default.
            Level_dB.SendInterval = 100;
            Maximum = new Decimals(ArrLen, this, 2873, DT._float);
            Minimum = new Decimals(ArrLen, this, 2939, DT._float);
            Level_Inc_Dec_dB = new Decimals(ArrLen, this, 2743, DT._float);
            Ramp_Rate = new Ints(ArrLen,this,3368,DT._short);

            Level_Label = new string[ArrLen];
            // Identifiers stay one per physical channel even when ganged, numbered from "1".
            Channel_Identifier = new string[n];
            for (int i = 0; i < ArrLen; i++)
            {
                Muted[i] = false;
                Level_dB[i] = 0;
                Maximum[i] = 12;
                Minimum[i] = -100;
                Level_Inc_Dec_dB[i] = 1;
                Ramp_Rate[i] = 1000;
                Level_Label[i] = GangEnabled ? "Label" : "Chan " + (i + 1);
            }

            for (int i = 0; i < N; i++)
                Channel_Identifier[i] = (i+1).ToString();

            InitMask();

            __NoFire = false;
        }

        public override void ResizeCoreData()
        {
            // Derives the three flags from the module type, and any type not listed turns all
            // three on. The size test uses ArrLen with the old GangEnabled, because the new flags
            // are stored only at the end.
            int nIn = Module.ModuleProto.nIn;

            bool isIncDec, gangEnabled, rampEnabled;
            switch (Module.ModuleProto.ModuleType)
            {
                case EnumModuleType.Control_Level:
                    isIncDec = false;
                    gangEnabled = false;
                    rampEnabled = false;
                    break;
                case EnumModuleType.Control_Level_ganged:
                    isIncDec = false;
                    gangEnabled = true;
                    rampEnabled = false;
                    break;
                case EnumModuleType.Control_Level_Inc_Dec:
                    isIncDec = true;
                    gangEnabled = false;
                    rampEnabled = false;
                    break;
                case EnumModuleType.Control_Level_Inc_Dec_ganged:
                    isIncDec = true;
                    gangEnabled = true;
                    rampEnabled = false;
                    break;
                case EnumModuleType.Control_Level_Ramp:
                    isIncDec = true;
                    gangEnabled = false;
                    rampEnabled = true;
                    break;
                default :
                    isIncDec = true;
                    gangEnabled = true;
                    rampEnabled = true;
                    break;
            } 

            int n = gangEnabled ? (1) : (nIn);

            if (n != ArrLen)
            {
                ChannelIndex = 0;
                Muted.ResizeTo(n, false);
                // Resized arrays take the same defaults as the constructor: unmuted, level 0,
                // maximum 12, minimum -100, step 1 and ramp 1000.
                Level_dB.ResizeTo(n, 0);
                Maximum.ResizeTo(n, 12);
                Minimum.ResizeTo(n, -100);
                Level_Inc_Dec_dB.ResizeTo(n, 1);
                Ramp_Rate.ResizeTo(n, 1000);
                if (gangEnabled)
                    Util.ResizeTo(ref Level_Label, n, "Label");
                else
                    Util.ResizeTo(ref Level_Label, n, "Chan X");
            }

            // Identifiers follow the raw input count, and new entries are set to "X".
            if (N != nIn)
            {
                Util.ResizeTo(ref Channel_Identifier, nIn, "X");
                N = nIn;
            }

            IsIncDec = isIncDec;
            GangEnabled = gangEnabled;
            RampEnabled = rampEnabled;
        }

        public int ChannelIndex;       
        public Bools Muted;
        public Decimals Level_dB;
        public Decimals Maximum;
        public Decimals Minimum;
        public Decimals Level_Inc_Dec_dB;
        public Ints Ramp_Rate;
        public string[] Level_Label;
        public string[] Channel_Identifier;

        public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            // The order must mirror WriteDSP exactly. Ramp_Rate is read only when that container
            // exists, matching the same check on write. Labels and identifiers come only in
            // lbeRWType.All streams.
            if (!base.ReadDSP(rd, e))
                return false;

            N = rd.ReadInt32();
            T = rd.ReadInt32();
            IsIncDec = rd.ReadBoolean();
            GangEnabled = rd.ReadBoolean();
            RampEnabled = rd.ReadBoolean();
            ChannelIndex = rd.ReadInt32();

            Muted.ReadDSP(rd, e);
            Level_dB.ReadDSP(rd, e);
            Maximum.ReadDSP(rd, e);
            Minimum.ReadDSP(rd, e);
            Level_Inc_Dec_dB.ReadDSP(rd, e);
            if (Ramp_Rate != null) Ramp_Rate.ReadDSP(rd, e);
            if (e.RWType == lbeRWType.All)
            {
                Level_Label = ReadWriteHelper.ReadStringArray(rd);
                Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }
            return true;
        }

        public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);
            wt.Write(T);
            wt.Write(IsIncDec);
            wt.Write(GangEnabled);
            wt.Write(RampEnabled);
            wt.Write(ChannelIndex);
            
            Muted.WriteDSP(wt, e);
            Level_dB.WriteDSP(wt, e);
            Maximum.WriteDSP(wt, e);
            Minimum.WriteDSP(wt, e);
            Level_Inc_Dec_dB.WriteDSP(wt, e);
            if (Ramp_Rate != null) Ramp_Rate.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.All)
            {
                
                ReadWriteHelper.WriteStringArray(wt, Level_Label);
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }
            return true;
        }


        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);

            // A link passes only between equal input and output indexes, and it is cancelled when
            // that channel is muted. When ganged, Muted[0] alone governs every channel. For
            // example, input 2 to output 2 passes when Muted[2] is false.
            if (e.InputLinkIndex == e.OutputLinkIndex)
            {
                if (GangEnabled)
                {
                    e.Cancel = Muted[0];
                }
                else
                {
                    e.Cancel = Muted[e.InputLinkIndex];
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

       
        public override string GetInputIdentifier(int nIndex)
        {
            // Out-of-range indexes return an empty string.
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
                return Channel_Identifier[nIndex] ;
            else return "";
        }
        public override string GetOutputIdentifier(int nIndex)
        {
            return GetInputIdentifier(nIndex);
        }
        public override string DSPCheckingKey()
        {
            // The key records which features are on, in a fixed order; with all three on it adds
            // "_Gang_IncDec_Ramp" after the base key.
            string Key = (GangEnabled ? "_Gang" : "") +
                             (IsIncDec ? "_IncDec" : "") +
                             (RampEnabled ? "_Ramp" : "");
            return base.DSPCheckingKey() + Key;
        }
    }
}
