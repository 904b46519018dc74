/*
 * Holds per-channel RMS-meter settings: a hold time, an RMS-hold flag and an indefinite-hold flag.
 * Each setting has a per-channel mask that RestoreMeToMain checks before copying that value from a
 * preset. The constructor builds everything for n channels with all masks on. ResizeCoreData
 * resizes the per-channel arrays to the prototype's input count, and ResizeMask realigns the masks
 * afterwards. ReadDSP and WriteDSP share one field order, writing names, labels and identifiers
 * only for loadV1; Status and HistoryStatus never enter the stream.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.IO;
using Node;
using RENRITIA.Utils;
using Node.Comm;

namespace IXRATOR {
    [Serializable]
    internal class DataRMS  : CDataBase {

        #region Fields

        #region Mask
        /// <summary>
        /// Per-channel masks; an entry that is on lets RestoreMeToMain take that channel's value
        /// from the preset.
        /// </summary>
        public bool[] Mask_Hold_Time_ms;
        public bool[] Mask_RMS_Hold;
        public bool[] Mask_Indefinite_RMS_Hold;
        #endregion

        #region Value
        public int N;
        public int ChannelIndex;
        public string[] Channel;
        public Decimals Hold_Time_ms;
        public Bools RMS_Hold;
        public Bools Indefinite_RMS_Hold;

        public string[] Meter_Label;

        public string[] Channel_Identifier;
        #endregion
        #endregion

        #region Methods
        private void InitMask() {
            Mask_Hold_Time_ms = new bool[N];
            Mask_RMS_Hold = new bool[N];
            Mask_Indefinite_RMS_Hold = new bool[N];
            TurnAllMask(true);
        }

        /// <summary>
        /// Acts only when the mask length differs from N, with true as the fill. ResizeCoreData
        /// does not touch the masks, so this is the step that makes them match N again.
        /// </summary>
        public override void ResizeMask() {
            if (N != Mask_Hold_Time_ms.Length) {
                Util.ResizeTo(ref Mask_Hold_Time_ms, N, true);
                Util.ResizeTo(ref Mask_RMS_Hold, N, true);
                Util.ResizeTo(ref Mask_Indefinite_RMS_Hold, N, true);
            }
        }

        /// <summary>
        /// Needs every mask to hold at least N entries, as InitMask and ResizeMask ensure.
        /// </summary>
        public override void TurnAllMask(bool on) {
            for (int i = 0; i < N; i++) {
                Mask_Hold_Time_ms[i] = on;
                Mask_RMS_Hold[i] = on;
                Mask_Indefinite_RMS_Hold[i] = on;
            }
        }

        /// <summary>
        /// MemberwiseClone shares reference fields. The three setting collections are therefore
        /// re-cloned against the preset and the masks copied, while Channel, Meter_Label,
        /// Channel_Identifier and Status remain shared.
        /// </summary>
        public override CDataBase ClonePresetFromMe() {
            DataRMS dataPreset = (DataRMS)this.MemberwiseClone();
            dataPreset.IsPreset = true;
            dataPreset.Hold_Time_ms = this.Hold_Time_ms.Clone(dataPreset);
            dataPreset.RMS_Hold = this.RMS_Hold.Clone(dataPreset);
            dataPreset.Indefinite_RMS_Hold = this.Indefinite_RMS_Hold.Clone(dataPreset);
            dataPreset.CopyMaskFrom(this);
            return dataPreset;
        }

        /// <summary>
        /// Loops over this preset's N channels and copies a setting only where its mask is on. For
        /// example, with Mask_RMS_Hold[2] off, channel 3 keeps its live RMS-hold flag but still
        /// receives the hold time.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata) {
            DataRMS coreRMS = (DataRMS)coredata;
            for (int i = 0; i < N; ++i) {
                if (Mask_Hold_Time_ms[i]) coreRMS.Hold_Time_ms[i] = this.Hold_Time_ms[i];
                if (Mask_RMS_Hold[i]) coreRMS.RMS_Hold[i] = this.RMS_Hold[i];
                if (Mask_Indefinite_RMS_Hold[i]) coreRMS.Indefinite_RMS_Hold[i] = this.Indefinite_RMS_Hold[i];
            }
        }

        public override void CopyMaskFrom(CDataBase dataPreset) {
            DataRMS otherData = (DataRMS)dataPreset;
            Mask_Hold_Time_ms = Util.CloneBools(otherData.Mask_Hold_Time_ms);
            Mask_RMS_Hold = Util.CloneBools(otherData.Mask_RMS_Hold);
            Mask_Indefinite_RMS_Hold = Util.CloneBools(otherData.Mask_Indefinite_RMS_Hold);
            MaskOn = otherData.MaskOn;
        }

        public List<CTimeValue>[] HistoryStatus;

        /// <summary>
        /// Per-channel reading, initialised to -100 and padded with -100 on resize; the stream
        /// methods never touch it.
        /// </summary>
        public float[] Status;

        public DataRMS(CModule module, int n)
            : base(module) {

            // Commands stay suppressed until the defaults below are in place.
            __NoFire = true;
            // Hold time is ranged 0 to 2000 in the table.
            TField field = DataTbl.Fields.AddNumericField("Hold Time (ms)", "", MyNumericDataType.NdtFreq, 0, 2000);
            N = n;
            ChannelIndex = 0;
            Channel = new string[n];
            Hold_Time_ms = new Decimals(N, this,
                2386, DT._float);
            RMS_Hold = new Bools(N, this,
                3402, DT._bool);
            Indefinite_RMS_Hold = new Bools(N, this,
                2450, DT._bool);
            
            Meter_Label = new string[n];
            Channel_Identifier = new string[n];
            Status = new float[n];
            // Index i gets "Channel i+1", "Chan i+1" and identifier "i+1", zero hold time, no
            // holds and Status -100; for example, i = 2 gives "Channel 3", "Chan 3" and "3".
            for (int i = 0; i < n; i++) {
                Channel[i] = "Channel " + (i + 1);
                Hold_Time_ms[i] = 0;
                RMS_Hold[i] = false;
                Indefinite_RMS_Hold[i] = false;
                
                Meter_Label[i] = "Chan " + (i + 1);
                Channel_Identifier[i] = "" + (i + 1);
                Status[i] = -100.0f;
            }
            InitMask();
            __NoFire = false;
        }

        /// <summary>
        /// Tracks the prototype's input count and returns when it is unchanged. N changes last, and
        /// ChannelIndex resets to 0 because it could exceed the new count.
        /// </summary>
        public override void ResizeCoreData() {
            int newNum = base.Module.ModuleProto.nIn;
            if (N == newNum) return;
            
            Util.ResizeTo(ref Channel, newNum, "Channel X");
            Hold_Time_ms.ResizeTo(newNum);
            RMS_Hold.ResizeTo(newNum, false);
            Indefinite_RMS_Hold.ResizeTo(newNum, false);
            Util.ResizeTo(ref Meter_Label, newNum, "Chan X");
            Util.ResizeTo(ref Channel_Identifier, newNum, "X");
            Util.ResizeTo(ref Status, newNum, -100.0f);
            
            ChannelIndex = 0;
            N = newNum;
        }
        #endregion

        #region Cmd
        /// <summary>
        /// Reads in WriteDSP's order. ChannelIndex, Channel, Meter_Label and Channel_Identifier
        /// appear only in loadV1, so other layouts keep what is in memory.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e) {
            if (!base.ReadDSP(rd, e)) return false;
            N = rd.ReadInt32();
            if (e.RWType == lbeRWType.loadV1)
            {
                ChannelIndex = rd.ReadInt32();
                Channel = ReadWriteHelper.ReadStringArray(rd);
            }
            Hold_Time_ms.ReadDSP(rd, e);
            RMS_Hold.ReadDSP(rd, e);
            Indefinite_RMS_Hold.ReadDSP(rd, e);
            if (e.RWType == lbeRWType.loadV1)
            {
                Meter_Label = ReadWriteHelper.ReadStringArray(rd);
                Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }
            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e) {
            base.WriteDSP(wt, e);
            wt.Write(N);
            if (e.RWType == lbeRWType.loadV1)
            {
                wt.Write(ChannelIndex);
                ReadWriteHelper.WriteStringArray(wt, Channel);
            }
            Hold_Time_ms.WriteDSP(wt, e);
            RMS_Hold.WriteDSP(wt, e);
            Indefinite_RMS_Hold.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.loadV1)
            {
                ReadWriteHelper.WriteStringArray(wt, Meter_Label);
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }
            return true;
        }
        #endregion

        /// <summary>
        /// An index outside Channel_Identifier gives an empty string instead of an exception.
        /// </summary>
        public override string GetInputIdentifier(int nIndex) {
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
                return Channel_Identifier[nIndex];
            return "";
        }

        /// <summary>
        /// Outputs share the input identifiers, so both sides of a channel report the same text.
        /// </summary>
        public override string GetOutputIdentifier(int nIndex) {
            return GetInputIdentifier(nIndex);
        }
    }
}
