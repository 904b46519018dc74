/*
 * Holds per-channel peak-meter settings: a hold time, a peak-hold flag and an indefinite-hold
 * flag. Each setting has a per-channel mask that decides whether RestoreMeToMain copies it from a
 * preset. The constructor builds everything for n channels with all masks on. ResizeCoreData
 * resizes the per-channel arrays to the prototype's input count, and ResizeMask then brings the
 * masks to the same length. Status and HistoryStatus are not part of the stream. ReadDSP and
 * WriteDSP share one order, with channel names, labels and identifiers only in the loadV1 layout.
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
    internal class DataPeak : CDataBase {

        #region Fields

        #region Mask
        public bool[] Mask_Hold_Time_ms;
        public bool[] Mask_Peak_Hold;
        public bool[] Mask_Indefinite_Peak_Hold;
        #endregion

        #region Value
        public int N;
        public int ChannelIndex;
        public string[] Channel;
        public Decimals Hold_Time_ms;
        public Bools Peak_Hold;
        public Bools Indefinite_Peak_Hold;

        public string[] Meter_Label;

        public string[] Channel_Identifier;
        #endregion
        #endregion

        #region Methods
        private void InitMask() {
            Mask_Hold_Time_ms = new bool[N];
            Mask_Peak_Hold = new bool[N];
            Mask_Indefinite_Peak_Hold = new bool[N];
            TurnAllMask(true);
        }

        /// <summary>
        /// Runs only when the mask length differs from N, passing true as the fill. ResizeCoreData
        /// leaves the masks alone, so this is what brings them back to N entries after a resize.
        /// </summary>
        public override void ResizeMask() {
            if (N != Mask_Hold_Time_ms.Length) {
                Util.ResizeTo(ref Mask_Hold_Time_ms, N, true);
                Util.ResizeTo(ref Mask_Peak_Hold, N, true);
                Util.ResizeTo(ref Mask_Indefinite_Peak_Hold, N, true);
            }
        }

        /// <summary>
        /// Expects every mask to hold at least N entries, as InitMask and ResizeMask arrange.
        /// </summary>
        public override void TurnAllMask(bool on) {
            for (int i = 0; i < N; i++) {
                Mask_Hold_Time_ms[i] = on;
                Mask_Peak_Hold[i] = on;
                Mask_Indefinite_Peak_Hold[i] = on;
            }
        }

        /// <summary>
        /// MemberwiseClone shares every reference field. The three setting collections are
        /// therefore replaced by Clone(dataPreset), and the masks by copies. Channel, Meter_Label,
        /// Channel_Identifier and Status stay shared with this object.
        /// </summary>
        public override CDataBase ClonePresetFromMe() {
            DataPeak dataPreset = (DataPeak)this.MemberwiseClone();
            dataPreset.IsPreset = true;
            dataPreset.Hold_Time_ms = this.Hold_Time_ms.Clone(dataPreset);
            dataPreset.Peak_Hold = this.Peak_Hold.Clone(dataPreset);
            dataPreset.Indefinite_Peak_Hold = this.Indefinite_Peak_Hold.Clone(dataPreset);
            dataPreset.CopyMaskFrom(this);
            return dataPreset;
        }

        /// <summary>
        /// Covers this preset's N channels, copying each setting only where its mask is on. For
        /// example, with Mask_Peak_Hold[0] off, channel 1 keeps its live peak-hold flag while its
        /// hold time and indefinite-hold flag are still restored.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata) {
            DataPeak coreRMS = (DataPeak)coredata;
            for (int i = 0; i < N; ++i) {
                if (Mask_Hold_Time_ms[i]) coreRMS.Hold_Time_ms[i] = this.Hold_Time_ms[i];
                if (Mask_Peak_Hold[i]) coreRMS.Peak_Hold[i] = this.Peak_Hold[i];
                if (Mask_Indefinite_Peak_Hold[i]) coreRMS.Indefinite_Peak_Hold[i] = this.Indefinite_Peak_Hold[i];
            }
        }

        public override void CopyMaskFrom(CDataBase dataPreset) {
            DataPeak otherData = (DataPeak)dataPreset;
            Mask_Hold_Time_ms = Util.CloneBools(otherData.Mask_Hold_Time_ms);
            Mask_Peak_Hold = Util.CloneBools(otherData.Mask_Peak_Hold);
            Mask_Indefinite_Peak_Hold = Util.CloneBools(otherData.Mask_Indefinite_Peak_Hold);
            MaskOn = otherData.MaskOn;
        }

        public List<CTimeValue>[] HistoryStatus;

        /// <summary>
        /// One reading per channel. It starts at -100, gets -100 as the fill on resize, and is
        /// never read or written by the stream methods.
        /// </summary>
        public float[] Status;

        public DataPeak(CModule module, int n)
            : base(module) {

            // Suppresses command firing while the defaults are filled in; it is cleared at the
            // end.
            __NoFire = true;
            // The hold-time column is ranged 0 to 2000.
            TField field = DataTbl.Fields.AddNumericField("Hold Time (ms)", "", MyNumericDataType.NdtFreq, 0, 2000);
            N = n;
            ChannelIndex = 0;
            Channel = new string[n];
            Hold_Time_ms = new Decimals(N, this,
                2386, DT._float);
            Peak_Hold = new Bools(N, this,
                3288, DT._bool);
            Indefinite_Peak_Hold = new Bools(N, this,
                2418, DT._bool);
            
            Meter_Label = new string[n];
            Channel_Identifier = new string[n];
            Status = new float[n];
            // Channel index i gets "Channel i+1", label "Chan i+1", identifier "i+1", zero hold
            // time, both holds off and Status -100; for example, i = 0 gives "Channel 1", "Chan 1"
            // and "1".
            for (int i = 0; i < n; i++) {
                Channel[i] = "Channel " + (i + 1);
                Hold_Time_ms[i] = 0;
                Peak_Hold[i] = false;
                Indefinite_Peak_Hold[i] = false;
                
                Meter_Label[i] = "Chan " + (i + 1);
                Channel_Identifier[i] = "" + (i + 1);
                Status[i] = -100.0f;
            }
            InitMask();
            __NoFire = false;
        }

        /// <summary>
        /// Follows the prototype's input count and returns early if it is unchanged. N is assigned
        /// only after every array is resized. ChannelIndex resets to 0 because it may point past
        /// the new count.
        /// </summary>
        public override void ResizeCoreData() {
            int newNum = base.Module.ModuleProto.nIn;
            if (N == newNum) return;
            
            Util.ResizeTo(ref Channel, newNum, "Channel X");
            Hold_Time_ms.ResizeTo(newNum);
            Peak_Hold.ResizeTo(newNum, false);
            Indefinite_Peak_Hold.ResizeTo(newNum, false);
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
        /// exist only in loadV1, so other layouts keep the current values.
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
            Peak_Hold.ReadDSP(rd, e);
            Indefinite_Peak_Hold.ReadDSP(rd, e);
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
            Peak_Hold.WriteDSP(wt, e);
            Indefinite_Peak_Hold.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.loadV1)
            {
                ReadWriteHelper.WriteStringArray(wt, Meter_Label);
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }
            return true;
        }
        #endregion

        /// <summary>
        /// An index outside Channel_Identifier returns an empty string instead of throwing. Outputs
        /// report the same identifiers as inputs.
        /// </summary>
        public override string GetInputIdentifier(int nIndex) {
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
                return Channel_Identifier[nIndex];
            return "";
        }
        public override string GetOutputIdentifier(int nIndex) {
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
                return Channel_Identifier[nIndex];
            return "";
        }
    }
}
