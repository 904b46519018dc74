/*
 * Holds the settings of a six-channel output block (per-channel output switch, level, inversion
 * and full-scale value) and reads and writes them as a binary stream. Channel names and
 * identifiers are in the stream only in rwUsr mode. Each setting has a parallel per-channel mask.
 * A preset made by ClonePresetFromMe carries its own value collections, and RestoreMeToMain writes
 * back only the channels whose mask entry is on.
 */
using System;
using System.IO;
using Node;
using Node.Comm;
using RENRITIA.Utils;

namespace IXRATOR
{
	[Serializable]
	public class DataDmOutput: CDataBase
	{

		/// <summary>
		/// The constructor sets N to 6 and sizes every per-channel array and collection from it.
		/// </summary>
		public int
			N,
			ChannelIndex;
		public string[]
			Channel;
		public Bools
			Output;
		public Decimals
			Output_Level_dB;
		public Bools
			Inverted;
		public Sbytes
			Full_Scale_dBu;
		public string[]
			Channel_Identifier;

		/// <summary>
		/// There is one flag per channel and setting. RestoreMeToMain copies a value only where its
		/// flag is true.
		/// </summary>
		public bool[]
			Mask_Output,
			Mask_Output_Level_dB,
			Mask_Inverted,
			Mask_Full_Scale_dBu;

		public DataDmOutput(CModule module):base(module)
		{
			// __NoFire stays raised while the defaults below are filled, and clearing it is the
			// constructor's last step.
			__NoFire = true;
			DataTbl.Fields.AddNumericField("Output Level(dB)", "Output Level(dB)", MyNumericDataType.ndt_Decimal, -100, 0);

			N = 6;

			ChannelIndex = 0;
			Channel = new string[N];

			Output = new Bools(N,this,3185,DT._bool);
			Output_Level_dB = new Decimals(N,this,3281,DT._float);
			Inverted = new Bools(N,this,2677,DT._bool);
			Full_Scale_dBu = new Sbytes(N,this,2352,DT._sbyte);

			Channel_Identifier = new string[N];

			for (int i=0; i<N; i++)
			{
				Channel[i] = "Channel " + (i+1).ToString();

				Output[i] = false;
				Output_Level_dB[i] = decimal.Zero;
				Inverted[i] = false;
				// Defaults for each channel are output off, level 0 dB, not inverted and full
				// scale 24. Names run "Channel 1" to "Channel 6" and identifiers "1" to "6".
				Full_Scale_dBu[i] = 24;

				Channel_Identifier[i] = (i+1).ToString();
			}

			InitMask();

			Copyable = false;
			CopyDSPable = false;

			__NoFire = false;
		}

		public override bool ReadDSP(BinaryReader rd, CReadArgs e)
		{
			if (!base.ReadDSP(rd,e))
				return false;

			// The read order must mirror WriteDSP field for field. ChannelIndex, Channel and
			// Channel_Identifier are in the stream only when RWType is rwUsr, so both sides must
			// test the same mode.
			N = rd.ReadInt32();
			if (e.RWType ==  lbeRWType.rwUsr)
			{
				ChannelIndex = rd.ReadInt32();
				Channel = ReadWriteHelper.ReadStringArray(rd);
			}

			Output.ReadDSP(rd,e);
			Output_Level_dB.ReadDSP(rd,e);
			Inverted.ReadDSP(rd,e);
			Full_Scale_dBu.ReadDSP(rd,e);

			if (e.RWType ==  lbeRWType.rwUsr)
			{
				Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
			}


			return true;
		}

		public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
		{

			// Unlike ReadDSP, this ignores the base result and always returns true.
			base.WriteDSP(wt, e);

			wt.Write(N);

			if (e.RWType ==  lbeRWType.rwUsr)
			{
				wt.Write(ChannelIndex);
				ReadWriteHelper.WriteStringArray(wt, Channel);
			}

			Output.WriteDSP(wt,e);
			Output_Level_dB.WriteDSP(wt,e);
			Inverted.WriteDSP(wt,e);
			Full_Scale_dBu.WriteDSP(wt,e);

			if (e.RWType ==  lbeRWType.rwUsr)
			{
				ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
			}

			return true;
		}

		public override string GetInputIdentifier(int nIndex)
		{
			// Input and output share one identifier per channel. An index outside 0..N-1, such as
			// 6 or -1, yields an empty string.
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

		private void InitMask()
		{
			Mask_Output = new bool[N];
			Mask_Output_Level_dB = new bool[N];
			Mask_Inverted = new bool[N];
			Mask_Full_Scale_dBu = new bool[N];
			TurnAllMask(true);
		}

		public override void TurnAllMask(bool on)
		{
			for (int i=0;i<N;i++)
			{
				Mask_Output[i] = on;
				Mask_Output_Level_dB[i] = on;
				Mask_Inverted[i] = on;
				Mask_Full_Scale_dBu[i] = on;
			}
		}

		public override CDataBase ClonePresetFromMe()
		{
			// MemberwiseClone copies references, so the four collections are replaced by clones
			// that take the new preset as owner, and CopyMaskFrom then reassigns its masks.
			DataDmOutput a = (DataDmOutput)this.MemberwiseClone();

			a.IsPreset = true;

			a.Output = Output.Clone(a);
			a.Output_Level_dB = Output_Level_dB.Clone(a);
			a.Inverted = Inverted.Clone(a);
			a.Full_Scale_dBu = Full_Scale_dBu.Clone(a);

			a.CopyMaskFrom(this);

			return a;
		}

		public override void RestoreMeToMain(CDataBase coredata)
		{
			DataDmOutput a = (DataDmOutput)coredata;

			// For example, with Mask_Inverted[2] false and the other masks true, channel 3 keeps
			// its Inverted value on the target while its other three settings take the preset's.
			for (int i=0; i<N; i++)
			{
				if (Mask_Output[i])
					a.Output[i] = Output[i];
				if (Mask_Output_Level_dB[i])
					a.Output_Level_dB[i] = Output_Level_dB[i];
				if (Mask_Inverted[i])
					a.Inverted[i] = Inverted[i];
				if (Mask_Full_Scale_dBu[i])
					a.Full_Scale_dBu[i] = Full_Scale_dBu[i];
			}
		}

		public override void CopyMaskFrom(CDataBase dataPreset)
		{
			DataDmOutput d = (DataDmOutput)dataPreset;

			Mask_Output = Util.CloneBools(d.Mask_Output);
			Mask_Output_Level_dB = Util.CloneBools(d.Mask_Output_Level_dB);
			Mask_Inverted = Util.CloneBools(d.Mask_Inverted);
			Mask_Full_Scale_dBu = Util.CloneBools(d.Mask_Full_Scale_dBu);

			this.MaskOn = d.MaskOn;
		}

	}
}
