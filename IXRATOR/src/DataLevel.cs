/*
 * Holds the settings of a level control block: mute, level, bounds, step size and ramp rate for
 * each channel. The arrays hold one entry when ganged and one per channel otherwise. The
 * constructor and ResizeCoreData size every array from the channel count and the gang flag, and
 * ResizeCoreData also sets the three type flags from the module type. ClonePresetFromMe makes a
 * preset copy, and RestoreMeToMain later copies its masked entries back into the main object,
 * clamping each level to its bounds. ReadDSP and WriteDSP must handle fields in the same order,
 * with labels and identifiers present only in Full mode.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;
using Node;
using Node.Comm;
using RENRITIA.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using log4net;
using log4net.Config;

namespace IXRATOR {
[Serializable]
    class DataLevel : CDataBase {
        /// <summary>
        /// Each mask has one flag per array entry, and a true flag lets RestoreMeToMain copy that
        /// entry from the preset to the main data. Mask_Level_dB also governs Minimum and Maximum.
        /// </summary>
        public bool[] Mask_Muted, Mask_Level_dB, Mask_Level_Inc_Dec_dB, Mask_Ramp_Rate;   // Masking flag of Functional parameter
        public int N;                                      // No. of channels
        public int T;                                      // Number of arrays (2 when ganged, else 2 per channel)
        public bool IsIncDec;                              // Is Incremental/Decremental Level Controller
        public bool GangEnabled;                           // Ganged Controller
        public bool RampEnabled;                           // Ramp Controller

        public int ChannelIndex;                           // Current displayed channel index

        public Bools Muted;
        public Decimals Level_dB;
        public Decimals Maximum;
        public Decimals Minimum;
        public Decimals Level_Inc_Dec_dB;
        public Ints Ramp_Rate;
        public string[] Level_Label;
        public string[] Channel_Identifier;

        /// <summary>
        /// Masks are sized by ArrLen, so ganged data has one flag per mask. All flags start true,
        /// so a fresh preset restores every value.
        /// </summary>
        void InitMask() {
            Mask_Muted = new bool[ArrLen];
            Mask_Level_dB = new bool[ArrLen];
            Mask_Level_Inc_Dec_dB = new bool[ArrLen];
            Mask_Ramp_Rate = new bool[ArrLen];
            TurnAllMask(true);
        }

        public override void ResizeMask() {
            if (ArrLen != Mask_Muted.Length) {                          // Only check Mask_Muted is enough
                // Entries added by growing start as true, so new channels take part in a restore.
                Util.ResizeTo(ref Mask_Muted, ArrLen, true);
                Util.ResizeTo(ref Mask_Level_dB, ArrLen, true);
                Util.ResizeTo(ref Mask_Level_Inc_Dec_dB, ArrLen, true);
                Util.ResizeTo(ref Mask_Ramp_Rate, ArrLen, true);
            }
        }

        public override void TurnAllMask(bool on) {
            for (int i = 0; i < ArrLen; i++) {
                Mask_Muted[i] = on;
                Mask_Level_dB[i] = on;
                Mask_Level_Inc_Dec_dB[i] = on;
                Mask_Ramp_Rate[i] = on;
            }
        }

        public override CDataBase ClonePresetFromMe()
        {
            // MemberwiseClone shares every reference field, so each value array is replaced with a
            // clone bound to the copy. Level_Label and Channel_Identifier stay shared between the
            // two objects.
            DataLevel cd = (DataLevel)MemberwiseClone();

            cd.IsPreset = true;
            cd.Muted = Muted.Clone(cd);
            cd.Level_dB = Level_dB.Clone(cd);
            cd.Maximum = Maximum.Clone(cd);
            cd.Minimum = Minimum.Clone(cd);
            if (Level_Inc_Dec_dB != null) cd.Level_Inc_Dec_dB = Level_Inc_Dec_dB.Clone(cd);
            if (Ramp_Rate != null) cd.Ramp_Rate = Ramp_Rate.Clone(cd);
            // The copy gets its own mask arrays, so changing a preset mask leaves this object's
            // masks untouched.
            cd.CopyMaskFrom(this);
            return cd;
        }

        public override void RestoreMeToMain(CDataBase coredata) {
            DataLevel cd = (DataLevel)coredata;
            for (int i = 0; i < ArrLen; i++) {
                if (Mask_Muted[i]) cd.Muted[i] = Muted[i];
                if (Mask_Level_dB[i])
                {
                    // The level mask also carries the bounds, so level, maximum and minimum are
                    // restored together.
                    cd.Level_dB[i] = Level_dB[i];
                    cd.Maximum[i] = Maximum[i];
                    cd.Minimum[i] = Minimum[i];

                    // prevent value out of scale
                    if (cd.Level_dB[i] > cd.Maximum[i]) cd.Level_dB[i] = cd.Maximum[i];
                    if (cd.Level_dB[i] < cd.Minimum[i]) cd.Level_dB[i] = cd.Minimum[i];
                }
                // The step and ramp rate are skipped when the preset lacks those arrays.
                if (Level_Inc_Dec_dB != null) if (Mask_Level_Inc_Dec_dB[i]) cd.Level_Inc_Dec_dB[i] = Level_Inc_Dec_dB[i];
                if (Ramp_Rate != null) if (Mask_Ramp_Rate[i]) cd.Ramp_Rate[i] = Ramp_Rate[i];
            }
        }

        public override void CopyMaskFrom(CDataBase dataPreset) {
            DataLevel cd = (DataLevel)dataPreset;
            Mask_Muted = Util.CloneBools(cd.Mask_Muted);
            Mask_Level_dB = Util.CloneBools(cd.Mask_Level_dB);
            Mask_Level_Inc_Dec_dB = Util.CloneBools(cd.Mask_Level_Inc_Dec_dB);
            Mask_Ramp_Rate = Util.CloneBools(cd.Mask_Ramp_Rate);
            MaskOn = cd.MaskOn;
        }

        /// <summary>
        /// Example: eight channels give 8 when not ganged and 1 when ganged.
        /// </summary>
        public int ArrLen {                             // ArrLen of array
            get { return (GangEnabled) ? 1 : N; }
        }

        /// <summary>
        /// Builds every array at ArrLen with defaults: unmuted, level 0, bounds -100 to 12, step 1
        /// and ramp 1000.
        /// </summary>
        public DataLevel(CModule module, bool isIncDec, int n, bool gang, bool ramp) : base(module) {
            // __NoFire stays true while the defaults are assigned and is cleared only after the
            // masks exist.
            __NoFire = true;

            // Functional parameter defintion
            Node.Comm.TField numeric = DataTbl.Fields.AddNumericField("Level (dB)", "", MyNumericDataType.UFPT16, -100, 12);
            numeric = DataTbl.Fields.AddNumericField("Minimum", "", MyNumericDataType.UFPT16, -100, 12);
            numeric = DataTbl.Fields.AddNumericField("Maximum", "", MyNumericDataType.UFPT16, -100, 12);

            IsIncDec = isIncDec;
            N = n;
            GangEnabled = gang;
            RampEnabled = ramp;
            // Example: with IsIncDec and four channels T is 8, or 2 when ganged. Without inc/dec T
            // is 0.
            T = (IsIncDec) ? ((GangEnabled) ? 2 : N * 2) : 0;
            ChannelIndex = 0;

            Muted = new Bools(ArrLen, this, (int)EnumAttrType.Muted, DT._bool);
            Level_dB = new Decimals(ArrLen, this, (int)EnumAttrType.Level_dB, DT._float);
            Level_dB.SendInterval = 100;
            Maximum = new Decimals(ArrLen, this, (int)EnumAttrType.Maximum, DT._float);
            Minimum = new Decimals(ArrLen, this, (int)EnumAttrType.Minimum, DT._float);

            // The step and ramp arrays are created for every type, whatever IsIncDec and
            // RampEnabled say.
            Level_Inc_Dec_dB = new Decimals(ArrLen, this, (int)EnumAttrType.Level_Inc_Dec_dB, DT._float);
            Ramp_Rate = new Ints(ArrLen, this, (int)EnumAttrType.Ramp_Rate_ms, DT._short);
            Level_Label = new string[ArrLen];
            // Identifiers are sized by n, not ArrLen, so four ganged channels give one label but
            // four identifiers.
            Channel_Identifier = new string[n];

            for (int c = 0; c < ArrLen; c++) {
                Muted[c] = false;
                Level_dB[c] = 0;
                Maximum[c] = 12;
                Minimum[c] = -100;
                Level_Inc_Dec_dB[c] = 1;
                Ramp_Rate[c] = 1000;
                // Ganged data gets the single label "Label". Otherwise entry 0 becomes "Chan 1",
                // entry 1 becomes "Chan 2", and so on.
                Level_Label[c] = (GangEnabled) ? "Label" : "Chan " + (c + 1).ToString();   // Initially let it "Chan X"
            }

            for (int c = 0; c < N; c++) Channel_Identifier[c] = (c + 1).ToString();

            InitMask();
            __NoFire = false;
        }

        // 0  // 1  // 2   // 3   - module
        // 4  // 5                // core
        public override void ResizeCoreData()
        {
            // Find the data size for resizing (Bring these data together from CDataBase)
            int mN = Module.ModuleProto.nIn;
            EnumModuleType ModuleType = Module.ModuleProto.ModuleType;
            // Decide data type by ModuleType
            bool isIncDec, gangEnabled, rampEnabled;
            // Maps the module type to the three flags, and any type not listed gets all three
            // flags set.
            switch(ModuleType) {
                case EnumModuleType.Control_Level:
                    isIncDec = false; gangEnabled = false; rampEnabled = false;  break;
                case EnumModuleType.Control_Level_ganged:
                    isIncDec = false; gangEnabled = true;  rampEnabled = false;  break;
                case EnumModuleType.Control_Level_Inc_Dec:
                    isIncDec = true;  gangEnabled = false; rampEnabled = false;  break;
                case EnumModuleType.Control_Level_Inc_Dec_ganged:
                    isIncDec = true;  gangEnabled = true;  rampEnabled = false;  break;
                case EnumModuleType.Control_Level_Ramp:
                    isIncDec = true;  gangEnabled = false; rampEnabled = true;   break;
                default:
                    isIncDec = true;  gangEnabled = true;  rampEnabled = true;   break;
            }

            // Example: four inputs that are not ganged give 4. ArrLen still reflects the old gang
            // flag and count here, since both are updated at the end.
            int arrLen = (gangEnabled) ? 1 : mN;
            
            // Resizing for core module objects
            if ((arrLen != ArrLen)) {
                // The displayed channel is reset because the old index may lie beyond the new
                // length.
                ChannelIndex = 0;
                Muted.ResizeTo(arrLen, false);
                Level_dB.ResizeTo(arrLen, 0);
                Maximum.ResizeTo(arrLen, 12);
                Minimum.ResizeTo(arrLen, -100);
                Level_Inc_Dec_dB.ResizeTo(arrLen, 1);
                Ramp_Rate.ResizeTo(arrLen, 1000);
                if (GangEnabled) Util.ResizeTo(ref Level_Label, arrLen, "Label");
                else Util.ResizeTo(ref Level_Label, arrLen, "Chan X");
            }
            // Identifiers follow the channel count on their own, even when ganged value arrays
            // stay at one entry.
            if (N != mN)      // No. of item resized
            {
                Util.ResizeTo(ref Channel_Identifier, mN, "X");
                N = mN;
            }
            IsIncDec = isIncDec;
            GangEnabled = gangEnabled;
            RampEnabled = rampEnabled;
        }

        /// <summary>
        /// Reads in exactly the order WriteDSP uses: counts and flags, channel index, value arrays,
        /// then the two string arrays only in Full mode.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e) {
            if (!base.ReadDSP(rd, e)) return false;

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
            // Ramp rate is skipped when it is absent, which matches the same check in WriteDSP.
            if (Ramp_Rate != null) Ramp_Rate.ReadDSP(rd, e);

            if (e.RWType == lbeRWType.Full) {
                Level_Label = ReadWriteHelper.ReadStringArray(rd);
                Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e) {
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

            if (e.RWType == lbeRWType.Full) {
                ReadWriteHelper.WriteStringArray(wt, Level_Label);
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }

            return true;
        }
        
        /// <summary>
        /// A signal may pass only from an input to the output of the same index. It is canceled
        /// when the indices differ or when that channel is muted, and ganged data tests entry 0 for
        /// every channel. Example: input 2 to output 2, not ganged, with Muted[2] true, is
        /// canceled.
        /// </summary>
        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e) {
            base.CheckingLinkSignal(sender, e);

            if (e.InputLinkIndex == e.OutputLinkIndex) {
                if (GangEnabled) {
                    e.Cancel = Muted[0];
                } else {
                    e.Cancel = Muted[e.InputLinkIndex];
                }
            } else {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Any index outside the identifier array yields an empty string.
        /// </summary>
        public override string GetInputIdentifier(int nIndex) {
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length) return Channel_Identifier[nIndex];
            else return "";
        }

        /// <summary>
        /// Outputs share the input identifiers, index by index.
        /// </summary>
        public override string GetOutputIdentifier(int nIndex) {
            return GetInputIdentifier(nIndex);
        }

        /// <summary>
        /// Example: ganged inc/dec data without ramp appends "_Gang_IncDec" to the base key.
        /// </summary>
        public override string DSPCheckingKey() {
            string s = (GangEnabled ? "_Gang" : "")
                     + (IsIncDec ? "_IncDec" : "")
                     + (RampEnabled ? "_Ramp" : "");
            return base.DSPCheckingKey() + s;
        }
    } // of DataLevel
} // of namespace
