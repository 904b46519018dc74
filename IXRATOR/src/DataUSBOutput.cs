/*
 * Holds the USB output settings for N channels (2 by default): an output switch, an output level
 * and an inversion flag per channel, plus channel names, identifiers and connection and streaming
 * flags. The constructor builds all arrays and collections while __NoFire is set, so the defaults
 * send no commands. ReadDSP and WriteDSP have to keep the same field order. ClonePresetFromMe
 * makes a preset with its own collections and masks, and RestoreMeToMain copies back only the
 * channel values whose mask entry is set.
 */
using System;
using System.IO;

using RENRITIA;
using RENRITIA.Utils;
using Node;
using Node.Comm;

namespace IXRATOR
{
    [Serializable]
    public class DataUSBOutput : CDataBase
	{
		public DataUSBOutput(CModule module) : base(module)
		{
			__NoFire = true;

			// The UI range is -100 to 0 dB, so the default of 0 dB below sits at the top of it.
			var myField = DataTbl.Fields.AddNumericField("Output Level(dB)", "Output Level(dB)", MyNumericDataType.DECIMAL, -100, 0);

                   ChannelIndex = 0;
			// N is 2 from its field initializer, which runs before this constructor body, so every
			// array and collection here gets two elements.
			Channel = new string[N];
			Output = new Bools(N, this, 3185, DT._bool); 
			Output_Level_dB = new Decimals(N, this, 3281, DT._float); 
			Inverted = new Bools(N, this, 2677, DT._bool); 
                   Channel_Identifier = new string[N];

			for (int i = 0; i < N; i++) {
				Channel[i] = "Channel " + (i + 1).ToString();
				Output[i] = false; 
				Output_Level_dB[i] = 0;
				Inverted[i] = false; 
				// For i = 0 this gives the name "Channel 1" and the identifier "1".
				Channel_Identifier[i] = (i + 1).ToString();
			}

			InitMask();

                   Copyable = false;
                   CopyDSPable = false;

			__NoFire = false;
		}


		// SPECIAL FUNCTIONS
		public override bool ReadDSP(BinaryReader rd, CReadArgs e)
		{
			if (!base.ReadDSP(rd, e)) return false;

			// N is replaced from the stream, but the mask arrays keep the length they were given
			// in the constructor.
			this.N = rd.ReadInt32();
			this.ChannelIndex = rd.ReadInt32();
			this.Channel = ReadWriteHelper.ReadStringArray(rd);
			Output.ReadDSP(rd, e);
			Output_Level_dB.ReadDSP(rd, e);
			Inverted.ReadDSP(rd, e);
			// Identifiers are present only in UI streams, so a stream read with a different RWType
			// than it was written with shifts every later field. Unlike the USB input, no peak
			// array follows.
			if (e.RWType == lbeRWType.UI) {
				Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
			}
			Connected = rd.ReadBoolean();
			Streaming = rd.ReadBoolean();

			return true;
		}

		public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
		{
			base.WriteDSP(wt, e);

			wt.Write(this.N);
                   wt.Write(this.ChannelIndex);
			ReadWriteHelper.WriteStringArray(wt, this.Channel);
			this.Output.WriteDSP(wt, e);
			this.Output_Level_dB.WriteDSP(wt, e);
			this.Inverted.WriteDSP(wt, e);
			if (e.RWType == lbeRWType.UI) {
				ReadWriteHelper.WriteStringArray(wt, this.Channel_Identifier);
			}
			wt.Write(this.Connected);
			wt.Write(this.Streaming);

			return true;
		}

                public int ChannelIndex;
                   public string[] Channel;
                   public Bools Output; // 输出开关
                   public Decimals Output_Level_dB;
                   public Bools Inverted;
                   public string[] Channel_Identifier;
                   public int N = 2;

                   public bool Connected;
                   public bool Streaming;


		public override string GetInputIdentifier(int nIndex)
		{
			// An out-of-range index returns an empty string instead of throwing.
			if (nIndex >= 0 && nIndex < this.Channel_Identifier.Length) return this.Channel_Identifier[nIndex];
			else return "";
		}

		public override string GetOutputIdentifier(int nIndex)
		{
			return GetInputIdentifier(nIndex);
		}

		// 当前USBOutput 的 Mask
		public bool[] Mask_Output;
                   public bool[] Mask_Output_Level_dB;
                   public bool[] Mask_Inverted;

		private void InitMask()
		{
			this.Mask_Output = new bool[N];
			this.Mask_Output_Level_dB = new bool[N];
			this.Mask_Inverted = new bool[N];

			this.TurnAllMask(true);
		}

		public override void TurnAllMask(bool on)
		{
			for (int i = 0; i < N; i++) {
				this.Mask_Output[i] = on;
				this.Mask_Output_Level_dB[i] = on;
				this.Mask_Inverted[i] = on;
			}
           
		}

		// 把自己clone出来变成preset
		public override CDataBase ClonePresetFromMe()
		{
			DataUSBOutput preset = (DataUSBOutput)this.MemberwiseClone();
			preset.IsPreset = true;
			// MemberwiseClone copies only references, so each collection is cloned with the preset
			// as owner to keep the preset apart from the main object.
			preset.Output = this.Output.Clone(preset);
			preset.Output_Level_dB = this.Output_Level_dB.Clone(preset);
			preset.Inverted = this.Inverted.Clone(preset);

			preset.CopyMaskFrom(this);

			return preset;
		}

		// 根据mask恢复自己
		public override void RestoreMeToMain(CDataBase coredata)
		{
			DataUSBOutput main = (DataUSBOutput)coredata;

			for (int i = 0; i < N; i++) {
				// Values go through the main object's indexers, which may send commands.
				if (this.Mask_Output[i]) main.Output[i] = this.Output[i];
				if (this.Mask_Output_Level_dB[i]) main.Output_Level_dB[i] = this.Output_Level_dB[i];
				if (this.Mask_Inverted[i]) main.Inverted[i] = this.Inverted[i];
			}

		}

		// 从dataPreset的Mask拷贝到自己，仅拷贝Mask
		public override void CopyMaskFrom(CDataBase dataPreset)
		{
			DataUSBOutput preset = (DataUSBOutput)dataPreset;

			this.Mask_Output = Util.CloneBools(preset.Mask_Output);
			this.Mask_Output_Level_dB = Util.CloneBools(preset.Mask_Output_Level_dB);
			this.Mask_Inverted = Util.CloneBools(preset.Mask_Inverted);
			this.MaskOn = preset.MaskOn;
		}
	}
}
