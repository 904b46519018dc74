/*
 * Holds the input-channel settings for N channels: gain, phantom power, input switch, level and
 * inversion, plus channel names, identifiers and peak values. The constructor fills defaults for
 * ten channels and turns every mask on. ReadDSP and WriteDSP must keep the same field order. The
 * channel index, names and identifiers travel only in the rwDSP layout, while N, the five setting
 * collections and Peak travel in every layout. ClonePresetFromMe builds a preset from the live
 * data, and RestoreMeToMain copies a preset back, channel by channel, under its mask flags.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Node;
using Node.Comm;
using RENRITIA.Utils;

namespace IXRATOR
{
    /// <summary>
    /// Input channel settings. N starts at 10 for construction and is replaced by ReadDSP.
    /// </summary>
    [Serializable]
    class DataDmInput : CDataBase
    {
        public int N = 10; //对象会复制，所以无需 [NonSerialized]
        public int ChannelIndex;
        public string[] Channel; // 通道名称
        public Sbytes Input_Gain_dB;
        public Bools Phantom_Power;
        public Bools Input;
        public Decimals Input_Level_dB;
        public Bools Inverted;
        public string[] Channel_Identifier;
        public float[] Peak;

        public bool[] Mask_Input_Gain_dB;
        public bool[] Mask_Phantom_Power;
        public bool[] Mask_Input;
        public bool[] Mask_Input_Level_dB;
        public bool[] Mask_Inverted;

        public DataDmInput(CModule module)
            : base(module)
        {
            // __NoFire stays true for the whole constructor and is cleared on its last line, so it
            // covers every default assignment below.
            __NoFire = true;

            // The Input Level field is given a range of -100 to 12.
            DataTbl.Fields.AddNumericField("Input Level(dB)", "Input Level(dB)", Node.Comm.MyNumericDataType.DotFloat, -100, 12);

            ChannelIndex = 0;
            // Every per-channel array is sized by N, which is 10 here; ReadDSP can later replace N
            // and the arrays from the stream.
            Channel = new string[N];
            Input_Gain_dB = new Sbytes(N, this, (int)EnumAttrType.Input_Gain_dB, DT._sbyte);
            Phantom_Power = new Bools(N, this, (int)EnumAttrType.Phantom_Power, DT._bool);
            Input = new Bools(N, this, (int)EnumAttrType.Input, DT._bool);
            Input_Level_dB = new Decimals(N, this, (int)EnumAttrType.Input_Level_dB, DT._float);
            Inverted = new Bools(N, this, (int)EnumAttrType.Inverted, DT._bool);
            Channel_Identifier = new string[N];
            Peak = new float[N];

            for (int i = 0; i < N; i++)
            {
                // Names and identifiers are one-based, so index 0 gets "Channel 1" and identifier
                // "1".
                Channel[i] = "Channel " + (i + 1).ToString();
                Input_Gain_dB[i] = 0;

                Phantom_Power[i] = false;
                Input[i] = false;
                Input_Level_dB[i] = 0;
                Inverted[i] = false;

                Channel_Identifier[i] = (i + 1).ToString();
                // Peak starts at float.MinValue, not negative infinity as in the AEC meters.
                Peak[i] = float.MinValue;
            }

            InitMask();

            // Instances of this module are excluded from copy and DSP copy.
            Copyable = false;
            CopyDSPable = false;
            __NoFire = false;
        }

        public override bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            // N comes first, right after the base data, because WriteDSP writes it in that
            // position.
            N = rd.ReadInt32();
            if (e.RWType == lbeRWType.rwDSP)
            {
                ChannelIndex = rd.ReadInt32();
                Channel = ReadWriteHelper.ReadStringArray(rd);
            }
            // Each collection reads its own block, in the same order WriteDSP writes them.
            // Reordering any pair would make later fields read the wrong bytes.
            Input_Gain_dB.ReadDSP(rd, e);
            Phantom_Power.ReadDSP(rd, e);
            Input.ReadDSP(rd, e);
            Input_Level_dB.ReadDSP(rd, e);
            Inverted.ReadDSP(rd, e);
            if (e.RWType == lbeRWType.rwDSP)
            {
                Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }

            // Peak is saved in every layout, unlike the names and identifiers.
            Peak = ReadWriteHelper.ReadFloatArray(rd);

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);
            if (e.RWType == lbeRWType.rwDSP)
            {
                wt.Write(ChannelIndex);
                ReadWriteHelper.WriteStringArray(wt, Channel);
            }
            Input_Gain_dB.WriteDSP(wt, e);
            Phantom_Power.WriteDSP(wt, e);
            Input.WriteDSP(wt, e);
            Input_Level_dB.WriteDSP(wt, e);
            Inverted.WriteDSP(wt, e);

            if (e.RWType == lbeRWType.rwDSP)
            {
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }

            ReadWriteHelper.WriteFloatArray(wt, Peak);

            return true;
        }

        public override string GetInputIdentifier(int nIndex)
        {
            // Any index outside the array, including a negative one, gives an empty string. The
            // same identifier array answers for both inputs and outputs.
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
                return Channel_Identifier[nIndex];
            else
                return "";
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
                return Channel_Identifier[nIndex];
            else
                return "";
        }

        #region handling Mask and Presets

        void InitMask()
        {
            Mask_Input_Gain_dB = new bool[N];
            Mask_Phantom_Power = new bool[N];
            Mask_Input = new bool[N];
            Mask_Input_Level_dB = new bool[N];
            Mask_Inverted = new bool[N];

            TurnAllMask(true);
        }

        public override void TurnAllMask(bool on)
        {
            // The loop runs to N, so every mask array needs at least N entries.
            for (int i = 0; i < N; i++)
            {
                Mask_Input_Gain_dB[i] = on;
                Mask_Phantom_Power[i] = on;
                Mask_Input[i] = on;
                Mask_Input_Level_dB[i] = on;
                Mask_Inverted[i] = on;
            }
        }

        public override CDataBase ClonePresetFromMe()
        {
            var clone = (DataDmInput)this.MemberwiseClone();
            clone.IsPreset = true;
            // MemberwiseClone leaves the clone sharing these five collection objects with the
            // original. Each one is replaced by Clone(clone), which passes the clone as the new
            // owner. The name, identifier and Peak arrays are not replaced, so they stay shared.
            clone.Input_Gain_dB = Input_Gain_dB.Clone(clone);
            clone.Phantom_Power = Phantom_Power.Clone(clone);
            clone.Input = Input.Clone(clone);
            clone.Input_Level_dB = Input_Level_dB.Clone(clone);
            clone.Inverted = Inverted.Clone(clone);

            // The clone takes its mask arrays and MaskOn from the live data it was made from.
            clone.CopyMaskFrom(this);
            return clone;
        }

        public override void RestoreMeToMain(CDataBase coredata)
        {
            var t = (DataDmInput)coredata;
            // Applies only the channels whose mask is set, up to this preset's N.
            for (int i = 0; i < N; i++)
            {
                if (Mask_Input_Gain_dB[i]) t.Input_Gain_dB[i] = Input_Gain_dB[i];
                if (Mask_Phantom_Power[i]) t.Phantom_Power[i] = Phantom_Power[i];
                if (Mask_Input[i]) t.Input[i] = Input[i];
                if (Mask_Input_Level_dB[i]) t.Input_Level_dB[i] = Input_Level_dB[i];
                if (Mask_Inverted[i]) t.Inverted[i] = Inverted[i];
            }
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            var t = (DataDmInput)dataPreset;
            // MaskOn is taken along with the five arrays, so the preset keeps both its per-channel
            // flags and its overall mask state.
            Mask_Input_Gain_dB = Util.CloneBools(t.Mask_Input_Gain_dB);
            Mask_Phantom_Power = Util.CloneBools(t.Mask_Phantom_Power);
            Mask_Input = Util.CloneBools(t.Mask_Input);
            Mask_Input_Level_dB = Util.CloneBools(t.Mask_Input_Level_dB);
            Mask_Inverted = Util.CloneBools(t.Mask_Inverted);

            this.MaskOn = t.MaskOn;
        }

        #endregion
    }
}
