/*
 * Holds per-channel output settings for six channels and moves them between this object, a binary
 * stream and preset copies, following the same pattern as the input block. The constructor builds
 * four per-channel collections, sets defaults and turns every mask on. WriteDSP and ReadDSP share
 * one field order, and channel names and identifiers travel only in Uploaded transfers.
 * RestoreMeToMain copies back only the entries whose masks are true.
 */
using Node;
using System.IO;
using RENRITIA.Utils;
using Node.Comm;
using RENRITIA.Interfaces;
using System;

namespace RENRITIA.JALLAZO
{
	[Serializable]
	public class DataDmOutput : CDataBase
	{
        
		 //如果这里变了，下面的Read也要变
		public int N;
		public DataDmOutput(CModule module) : base(module)
		{
            
			__NoFire = true;
			// The output level field ranges from -100 to 0 dB, while the input block allows up to
			// 12.
			DataTbl.Fields.AddNumericField("Output Level(dB)", "Output Level(dB)", MyNumericDataType.dbl8_6, -100, 0);
            
			// N is fixed at 6 here, before any array is sized from it.
			N = 6;
			ChannelIndex = 0;
			Channel = new string[N];			Output = new Bools(N, this, 3185, DT._bool);
			Output_Level_dB = new Decimals(N, this, 3281, DT._float);
			Inverted = new Bools(N, this, 2677, DT._bool);
			Full_Scale_dBu = new Sbytes(N, this, 2352, DT._sbyte);
			Channel_Identifier = new string[N];

			for(int i = 0; i < N; i++)
			{

				Channel[i] = "Channel " + (i + 1).ToString();				Output[i] = false;
				Output_Level_dB[i] = 0;
				Inverted[i] = false;
				// Full scale defaults to 24 on every channel; the other values start at zero or
				// false.
				Full_Scale_dBu[i] = 24;
				Channel_Identifier[i] = (i + 1).ToString();
			}
			InitMask();

			Copyable = false;
			CopyDSPable = false;
			__NoFire = false;
		}
		public int ChannelIndex;
		public string[] Channel;		public Bools Output;
		public Decimals Output_Level_dB;
		public Bools Inverted;
		public Sbytes Full_Scale_dBu;
		public string[] Channel_Identifier;
		public override bool ReadDSP(BinaryReader rd, CReadArgs e)
		{
			if (!base.ReadDSP(rd, e))return false;
			// Layout: N, then ChannelIndex and Channel (Uploaded only), Output, Output_Level_dB,
			// Inverted, Full_Scale_dBu, then Channel_Identifier (Uploaded only). No Peak array
			// follows here.
			N = rd.ReadInt32();
			if (e.RWType == lbeRWType.Uploaded)
			{
				ChannelIndex = rd.ReadInt32();
				Channel = ReadWriteHelper.ReadStringArray(rd);
			}			Output.ReadDSP(rd, e);
			Output_Level_dB.ReadDSP(rd, e);
			Inverted.ReadDSP(rd, e);
			Full_Scale_dBu.ReadDSP(rd, e);
			if (e.RWType == lbeRWType.Uploaded)
			{
				Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
			}
			return true;
		}

		public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
		{
			// The base part is written first so it sits ahead of N, matching the base read that
			// begins ReadDSP.
			base.WriteDSP(wt, e);
			wt.Write(N);
			if (e.RWType == lbeRWType.Uploaded)
			{
				wt.Write(ChannelIndex);
				ReadWriteHelper.WriteStringArray(wt, Channel);
			}			Output.WriteDSP(wt, e);
			Output_Level_dB.WriteDSP(wt, e);
			Inverted.WriteDSP(wt, e);
			Full_Scale_dBu.WriteDSP(wt, e);
			if (e.RWType == lbeRWType.Uploaded)
			{
				ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
			}
			return true;
		}
		public override string GetInputIdentifier(int nIndex)
		{
			// Indexes outside Channel_Identifier give an empty string; with six channels, index 6
			// returns "".
			if (nIndex >= 0 && nIndex < Channel_Identifier.Length) return Channel_Identifier[nIndex];
			else return "";
		}
		public override string GetOutputIdentifier(int nIndex)
		{
			if (nIndex >= 0 && nIndex < Channel_Identifier.Length) return Channel_Identifier[nIndex];
			else return "";
		}
        public bool[] Mask_Output;
        public bool[] Mask_Output_Level_dB;
        public bool[] Mask_Inverted;
        public bool[] Mask_Full_Scale_dBu;
		void InitMask()
		{
			Mask_Output = new bool[N];
			Mask_Output_Level_dB = new bool[N];
			Mask_Inverted = new bool[N];
			Mask_Full_Scale_dBu = new bool[N];
			TurnAllMask(true);
		}
		public override void TurnAllMask(bool on)
		{
			for (int i = 0; i < N; i++)
			{
				Mask_Output[i] = on;
				Mask_Output_Level_dB[i] = on;
				Mask_Inverted[i] = on;
				Mask_Full_Scale_dBu[i] = on;
			}
		}
		public override CDataBase ClonePresetFromMe()
		{
			// Each collection is cloned again with the copy as owner; after MemberwiseClone alone,
			// both objects would hold the same collections.
			DataDmOutput datanew = MemberwiseClone() as DataDmOutput;
			datanew.IsPreset = true;
			datanew.Output = Output.Clone(datanew);
			datanew.Output_Level_dB = Output_Level_dB.Clone(datanew);
			datanew.Inverted = Inverted.Clone(datanew);
			datanew.Full_Scale_dBu = Full_Scale_dBu.Clone(datanew);
			datanew.CopyMaskFrom(this);
			return datanew;
		}
		public override void RestoreMeToMain(CDataBase coredata)
		{
			DataDmOutput datanew = coredata as DataDmOutput;
			// The loop runs over this object's N, and coredata must be a DataDmOutput or the as
			// cast yields null. Example: if only Mask_Full_Scale_dBu[0] is false, channel 1 keeps
			// the main object's full scale and every other value is copied.
			for (int i = 0; i < N; i++)
			{
				if (Mask_Output[i]) datanew.Output[i] = Output[i];
				if (Mask_Output_Level_dB[i]) datanew.Output_Level_dB[i] = Output_Level_dB[i];
				if (Mask_Inverted[i]) datanew.Inverted[i] = Inverted[i];
				if (Mask_Full_Scale_dBu[i]) datanew.Full_Scale_dBu[i] = Full_Scale_dBu[i];
			}
		}

		public override void CopyMaskFrom(CDataBase dataPreset)
		{
			DataDmOutput datanew = dataPreset as DataDmOutput;
			Mask_Output = Util.CloneBools(datanew.Mask_Output);
			Mask_Output_Level_dB = Util.CloneBools(datanew.Mask_Output_Level_dB);
			Mask_Inverted = Util.CloneBools(datanew.Mask_Inverted);
			Mask_Full_Scale_dBu = Util.CloneBools(datanew.Mask_Full_Scale_dBu);
			MaskOn = datanew.MaskOn;
		}
	}
}
