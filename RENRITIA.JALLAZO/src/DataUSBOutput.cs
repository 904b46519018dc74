/*
 * Stores the per-channel settings of a USB output module, two channels by default: an on/off flag,
 * a level in dB and an inversion flag per channel. It also keeps channel names, identifiers and
 * two connection-state flags. The constructor sizes every array and mask from N, and ReadDSP and
 * WriteDSP stream the same fields in one fixed order. The preset methods use per-field Boolean
 * masks, so restoring a preset overwrites only the channels whose mask entry is set.
 */
using System;

using Node;
using Node.Comm;
using RENRITIA.DrawLib;
using System.IO;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
{
	[Serializable]
    public class DataUSBOutput : CDataBase
    {
        public int N = 2;

        public int ChannelIndex;
        public string[] Channel;
        public Bools Output;
        public Decimals Output_Level_dB;
        public Bools Inverted;
        public string[] Channel_Identifier;
        public Boolean Connected;
        public Boolean Streaming;

        public DataUSBOutput(CModule module)
            : base(module)
        {
            // __NoFire stays set until the end of the constructor, so all setup assignments below
            // run with it on.
            __NoFire = true;
            DataTbl.Fields.AddNumericField("Output Level(dB)", "Output Level(dB)", MyNumericDataType.Decimal, -100, 0);

            ChannelIndex = 0;
            Channel = new string[N];
            Output = new Bools(N, this, 3185, DT._bool);
            Output_Level_dB = new Decimals(N, this, 3281, DT._float);
            Inverted = new Bools(N, this, 2677, DT._bool);
            Channel_Identifier = new string[N];

            // Channel i gets the name "Channel i+1" and the identifier "i+1", so index 0 becomes
            // "Channel 1" and "1". Each channel starts off, at 0 dB and not inverted.
            for (Int32 i = 0; i < N; i++)
            {
                Channel[i] = "Channel " + (i + 1).ToString();
                Output[i] = false;
                Output_Level_dB[i] = 0;
                Inverted[i] = false;
                Channel_Identifier[i] = (i + 1).ToString();
            }
            // Masks are sized from N here, so they match the arrays built above, and they start
            // all on.
            InitMask();
            Copyable = false;
            CopyDSPable = false;
            __NoFire = false;
        }

        #region DSP Read Write

        public override Boolean ReadDSP(BinaryReader rd, CReadArgs e)
        {
            // If the base part fails, nothing of this class is read and false is returned.
            if (!base.ReadDSP(rd, e))
                return false;

            // Fields are read in exactly the order WriteDSP writes them. Channel_Identifier is
            // present only in Multi mode, and both methods must agree on that condition, or every
            // later field is misread.
            N = rd.ReadInt32();
            ChannelIndex = rd.ReadInt32();
            Channel = ReadWriteHelper.ReadStringArray(rd);
            Output.ReadDSP(rd, e);
            Output_Level_dB.ReadDSP(rd, e);
            Inverted.ReadDSP(rd, e);

            if(e.RWType == lbeRWType.Multi)
            {
                Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }
            Connected = rd.ReadBoolean();
            Streaming = rd.ReadBoolean();
            return true;
        }

        public override Boolean WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            wt.Write(N);
            wt.Write(ChannelIndex);
            ReadWriteHelper.WriteStringArray(wt, Channel);
            Output.WriteDSP(wt, e);
            Output_Level_dB.WriteDSP(wt, e);
            Inverted.WriteDSP(wt, e);

            if (e.RWType == lbeRWType.Multi)
            {
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }
            wt.Write(Connected);
            wt.Write(Streaming);
            return true;
        }

        #endregion

        #region impletment IChannelConnector interface
        public override String GetInputIdentifier(int nIndex)
        {
            // Negative indexes, or indexes not below the identifier count, give an empty string.
            // With the defaults, index 1 gives "2" and index 2 gives "".
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
                return Channel_Identifier[nIndex];
            return "";
        }
        /// <summary>
        /// Outputs reuse the input identifiers, so channel n has the same identifier on both sides.
        /// </summary>
        public override String GetOutputIdentifier(int nIndex) { return GetInputIdentifier(nIndex); }

        #endregion

        #region Implement ChannelMask

        public Boolean[] Mask_Output;
        public Boolean[] Mask_Output_Level_dB;
        public Boolean[] Mask_Inverted;

        private void InitMask()
        {
            Mask_Output = new Boolean[N];
            Mask_Output_Level_dB = new Boolean[N];
            Mask_Inverted = new Boolean[N];
            TurnAllMask(true);
        }

        public override void TurnAllMask(Boolean on)
        {
            for (Int32 i = 0; i < N; i++)
            {
                Mask_Output[i] = on;
                Mask_Output_Level_dB[i] = on;
                Mask_Inverted[i] = on;
            }
        }

        public override CDataBase ClonePresetFromMe()
        {
            // MemberwiseClone is shallow, so the Bools and Decimals collections are cloned again
            // with the copy as owner. The Channel and Channel_Identifier arrays stay shared with
            // the source.
            var c = (DataUSBOutput)MemberwiseClone();
            c.IsPreset = true;

            c.Output = Output.Clone(c);
            c.Output_Level_dB = Output_Level_dB.Clone(c);
            c.Inverted = Inverted.Clone(c);
            c.CopyMaskFrom(this);
            return c;
        }

        public override void RestoreMeToMain(CDataBase coredata)
        {
            var c = (DataUSBOutput)coredata;
            // Only masked-on entries are written to main. With Mask_Output_Level_dB[1] false, for
            // example, main keeps its own level for the second channel. Names, identifiers,
            // Connected and Streaming are not restored.
            for (Int32 i = 0; i < N; ++i)
            {
                if (Mask_Output[i]) c.Output[i] = Output[i];
                if (Mask_Output_Level_dB[i]) c.Output_Level_dB[i] = Output_Level_dB[i];
                if (Mask_Inverted[i]) c.Inverted[i] = Inverted[i];
            }
        }

        /// <summary>
        ///  For preset to copy mask from main
        /// </summary>
        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            var c = (DataUSBOutput)dataPreset;
            Mask_Output = Util.CloneBools(c.Mask_Output);
            Mask_Output_Level_dB = Util.CloneBools(c.Mask_Output_Level_dB);
            Mask_Inverted = Util.CloneBools(c.Mask_Inverted);
            MaskOn = c.MaskOn;
        }
        #endregion
    }
}
