/*
 * Holds per-channel input settings for N channels (10 by default) and moves them between this
 * object, a binary stream and preset copies. The constructor registers a level field, builds each
 * per-channel collection with this object as owner, fills in defaults and turns every mask on.
 * ReadDSP and WriteDSP handle the same fields in the same order. A preset made by
 * ClonePresetFromMe later pushes back, through RestoreMeToMain, only the entries whose masks are
 * true.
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
	internal class DataDmInput : CDataBase
	{
		 //如果这里变了，下面的Read也要变
		public int N = 10;
		public DataDmInput(CModule module) : base(module)
		{
			// __NoFire stays raised while the defaults are assigned and is cleared as the last
			// step of construction.
			__NoFire = true;
			DataTbl.Fields.AddNumericField("Input Level(dB)", "Input Level(dB)", MyNumericDataType.dbl8_6, -100, 12);

			ChannelIndex = 0;
			Channel = new string[N];
			Input_Gain_dB = new Sbytes(N, this, 2514, DT._sbyte);
			Phantom_Power = new Bools(N, this, 3320, DT._bool);
			Input = new Bools(N, this, 2482, DT._bool);
			Input_Level_dB = new Decimals(N, this, 2578, DT._float);
			Inverted = new Bools(N, this, 2677, DT._bool);
			Channel_Identifier = new string[N];
			Peak = new float[N];

			for(int i = 0; i < N; i++)
			{

				Channel[i] = "Channel " + (i + 1).ToString();
				Input_Gain_dB[i] = 0;
				Phantom_Power[i] = false;
				Input[i] = false;
				Input_Level_dB[i] = 0;
				Inverted[i] = false;
				Channel_Identifier[i] = (i + 1).ToString();
				// Peak starts at float.MinValue, which is below every finite float value.
				Peak[i] = float.MinValue;
			}
			// InitMask sizes the masks from N, so it must run after N is settled; every mask
			// starts true.
			InitMask();

			Copyable = false;
			CopyDSPable = false;
			__NoFire = false;
		}
		public int ChannelIndex;
		public string[] Channel;
		public Sbytes Input_Gain_dB;
		public Bools Phantom_Power;
		public Bools Input;
		public Decimals Input_Level_dB;
		public Bools Inverted;
		public string[] Channel_Identifier;
		public float[] Peak;
		public override bool ReadDSP(BinaryReader rd, CReadArgs e)
		{
			// A false result from the base stops the read before any field here is touched.
			if (!base.ReadDSP(rd, e))return false;
			// Stream layout: N, then ChannelIndex and Channel (Uploaded only), the five
			// per-channel collections, Channel_Identifier (Uploaded only), and Peak last; WriteDSP
			// emits this exact order.
			N = rd.ReadInt32();
			if (e.RWType == lbeRWType.Uploaded)
			{
				ChannelIndex = rd.ReadInt32();
				Channel = ReadWriteHelper.ReadStringArray(rd);
			}
			Input_Gain_dB.ReadDSP(rd, e);
			Phantom_Power.ReadDSP(rd, e);
			Input.ReadDSP(rd, e);
			Input_Level_dB.ReadDSP(rd, e);
			Inverted.ReadDSP(rd, e);
			if (e.RWType == lbeRWType.Uploaded)
			{
				Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
			}
			Peak = ReadWriteHelper.ReadFloatArray(rd);

			return true;
		}

		public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
		{
			base.WriteDSP(wt, e);
			wt.Write(N);
			if (e.RWType == lbeRWType.Uploaded)
			{
				wt.Write(ChannelIndex);
				ReadWriteHelper.WriteStringArray(wt, Channel);
			}
			Input_Gain_dB.WriteDSP(wt, e);
			Phantom_Power.WriteDSP(wt, e);
			Input.WriteDSP(wt, e);
			Input_Level_dB.WriteDSP(wt, e);
			Inverted.WriteDSP(wt, e);
			if (e.RWType == lbeRWType.Uploaded)
			{
				ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
			}
			ReadWriteHelper.WriteFloatArray(wt, Peak);

			return true;
		}
		public override string GetInputIdentifier(int nIndex)
		{
			// Indexes that are negative or at least the array length (10 by default) give an empty
			// string instead of throwing. The same table names both inputs and outputs.
			if (nIndex >= 0 && nIndex < Channel_Identifier.Length) return Channel_Identifier[nIndex];
			else return "";
		}
		public override string GetOutputIdentifier(int nIndex)
		{
			if (nIndex >= 0 && nIndex < Channel_Identifier.Length) return Channel_Identifier[nIndex];
			else return "";
		}
        public bool[] Mask_Input_Gain_dB;
        public bool[] Mask_Phantom_Power;
        public bool[] Mask_Input;
        public bool[] Mask_Input_Level_dB;
        public bool[] Mask_Inverted;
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
			// MemberwiseClone copies references, so each collection is cloned again with the new
			// object as owner. Channel, Channel_Identifier and Peak stay shared arrays.
			DataDmInput datanew = MemberwiseClone() as DataDmInput;
			datanew.IsPreset = true;
			datanew.Input_Gain_dB = Input_Gain_dB.Clone(datanew);
			datanew.Phantom_Power = Phantom_Power.Clone(datanew);
			datanew.Input = Input.Clone(datanew);
			datanew.Input_Level_dB = Input_Level_dB.Clone(datanew);
			datanew.Inverted = Inverted.Clone(datanew);
			datanew.CopyMaskFrom(this);
			return datanew;
		}
		public override void RestoreMeToMain(CDataBase coredata)
		{
			DataDmInput datanew = coredata as DataDmInput;
			// coredata must be a DataDmInput, because the as cast yields null otherwise. Example:
			// with Mask_Phantom_Power[2] false, the main object's third-channel phantom power
			// keeps its value.
			for (int i = 0; i < N; i++)
			{
				if (Mask_Input_Gain_dB[i]) datanew.Input_Gain_dB[i] = Input_Gain_dB[i];
				if (Mask_Phantom_Power[i]) datanew.Phantom_Power[i] = Phantom_Power[i];
				if (Mask_Input[i]) datanew.Input[i] = Input[i];
				if (Mask_Input_Level_dB[i]) datanew.Input_Level_dB[i] = Input_Level_dB[i];
				if (Mask_Inverted[i]) datanew.Inverted[i] = Inverted[i];
			}
		}

		public override void CopyMaskFrom(CDataBase dataPreset)
		{
			DataDmInput datanew = dataPreset as DataDmInput;
			Mask_Input_Gain_dB = Util.CloneBools(datanew.Mask_Input_Gain_dB);
			Mask_Phantom_Power = Util.CloneBools(datanew.Mask_Phantom_Power);
			Mask_Input = Util.CloneBools(datanew.Mask_Input);
			Mask_Input_Level_dB = Util.CloneBools(datanew.Mask_Input_Level_dB);
			Mask_Inverted = Util.CloneBools(datanew.Mask_Inverted);
			MaskOn = datanew.MaskOn;
		}
	}
}
