/*
 * Keeps a threshold in dBu for each of N input channels, along with channel names, meter labels,
 * identifiers and a status flag per channel. The Threshold_dB table sends command 3474 through
 * this object, and a preset clone gets its own copy of that table and of the mask. Only thresholds
 * are masked, and RestoreMeToMain copies the masked entries back to the main data. ResizeCoreData
 * follows the module's input count, and ResizeMask brings the mask length in line with N.
 */
using System;
using System.IO;

namespace IXRATOR
{
    [Serializable()]
    class DataSignal : CDataBase
    {
        public bool[] Mask_Threshold_dB;
        
        /// <summary>
        /// Channel count. Every per-channel array is created with this length.
        /// </summary>
        public int N;

        public int ChannelIndex;
        public string[] Channel;

        public Decimals Threshold_dB;
        public string[] Meter_Label;

        public string[] Channel_Identifier;
        /// <summary>
        /// Status starts all false and is neither written by WriteDSP nor read by ReadDSP.
        /// </summary>
        public bool[] Status;

        private void InitMask()
        {
            this.Mask_Threshold_dB = new bool[N];
            TurnAllMask(true);
        }

        public override void ResizeMask()
        {
            // The mask is resized only when its length differs from N, and any new entries start
            // on.
            if (N != Mask_Threshold_dB.Length)
            {
                RENRITIA.Utils.Util.ResizeTo(ref Mask_Threshold_dB, N, true);
            }
        }

        public override void TurnAllMask(bool on)
        {
            for (int i = 0; i < N; i++)
            { 
                Mask_Threshold_dB[i] = on;
            }
        }

        #region ICloneable
        public override CDataBase ClonePresetFromMe()
        {
            DataSignal clone = (DataSignal)this.MemberwiseClone();

            clone.IsPreset = true;
            // The threshold table is cloned with the clone as its owner, so the preset does not
            // share values with the main data.
            clone.Threshold_dB = Threshold_dB.Clone(clone);

            clone.CopyMaskFrom(this);

            return clone;
        }

        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataSignal obj = (DataSignal)coredata;

            // The loop runs over this preset's N, so the main data needs at least N thresholds.
            for (int i = 0; i < N; i++)
            {
                if (Mask_Threshold_dB[i]) obj.Threshold_dB[i] = Threshold_dB[i];
            }
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataSignal obj = (DataSignal)dataPreset;

            Mask_Threshold_dB = RENRITIA.Utils.Util.CloneBools(obj.Mask_Threshold_dB);
            this.MaskOn = obj.MaskOn;
        }
        #endregion

        public DataSignal(CModule module, int n)
            : base(module)
        {
            this.__NoFire = true;

            this.DataTbl.Fields.AddNumericField("Threshold (dBu)", "", Node.Comm.MyNumericDataType.Float, -64, 30);

            // With n = 3 the defaults are "Channel 1" to "Channel 3", "Chan 1" to "Chan 3", and
            // identifiers "1" to "3".
            this.N = n;

            this.ChannelIndex = 0;
            this.Channel = new string[n];

            this.Threshold_dB = new Decimals(this.N, this, 3474, DT._float);

            this.Meter_Label = new string[n];

            this.Channel_Identifier = new string[n];
            this.Status = new bool[n];

            for (int i = 0; i < n; i++)
            {
                this.Channel[i] = "Channel " + (i + 1).ToString();
                this.Meter_Label[i] = "Chan " + (i + 1).ToString();

                this.Channel_Identifier[i] = (i + 1).ToString();

                this.Status[i] = false;
            }

            InitMask();

            this.__NoFire = false;
        }

        public override void ResizeCoreData()
        {
            // Nothing happens unless the input count changed. In that case new entries get the
            // placeholders "Channel X", "Chan X", "X" and false, and N is updated last.
            int n = this.Module.ModuleProto.nIn;

            if (N != n)
            {
                RENRITIA.Utils.Util.ResizeTo(ref this.Channel, n, "Channel X");
                this.Threshold_dB.ResizeTo(n);
                RENRITIA.Utils.Util.ResizeTo(ref this.Meter_Label, n, "Chan X");

                RENRITIA.Utils.Util.ResizeTo(ref this.Channel_Identifier, n, "X");
                RENRITIA.Utils.Util.ResizeTo(ref this.Status, n, false);

                // ChannelIndex goes back to 0 so that it stays inside the new channel count.
                this.ChannelIndex = 0;

                N = n;
            }
        }

        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            // ReadDSP uses the same order as WriteDSP: N, then the channel index and names for a
            // full read, then the thresholds, then the labels and identifiers for a full read.
            N = rd.ReadInt32();

            if (e.RWType == Node.lbeRWType.All)
            {
                ChannelIndex = rd.ReadInt32();
                Channel = Node.ReadWriteHelper.ReadStringArray(rd);
            }

            Threshold_dB.ReadDSP(rd, e);

            if (e.RWType == Node.lbeRWType.All)
            {
                Meter_Label = Node.ReadWriteHelper.ReadStringArray(rd);

                Channel_Identifier = Node.ReadWriteHelper.ReadStringArray(rd);
            }

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);

            if (e.RWType == Node.lbeRWType.All)
            {
                wt.Write(ChannelIndex);
                Node.ReadWriteHelper.WriteStringArray(wt, Channel);
            }

            Threshold_dB.WriteDSP(wt, e);

            if (e.RWType == Node.lbeRWType.All)
            {
                Node.ReadWriteHelper.WriteStringArray(wt, Meter_Label);

                Node.ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }

            return true;
        }

        public override string GetInputIdentifier(int nIndex)
        {
            // An index outside the array returns an empty string.
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length) return this.Channel_Identifier[nIndex]; else return "";
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            return this.GetInputIdentifier(nIndex);
        }
    }
}
