using System;
using System.IO;

using RENRITIA;
using RENRITIA.Utils;
using Node;
using Node.Comm;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Settings model for the USB input, with N channels and a per-channel recall mask for switch,
    /// level and inversion.
    /// </summary>
    [Serializable]
    internal class DataUSBInput : CDataBase
	{
		public DataUSBInput(CModule module) : base(module)
		{
			__NoFire = true;

			// The UI range is -100 to 12 dB. The defaults below are 0 dB.
			var myField = DataTbl.Fields.AddNumericField("Input Level(dB)", "Input Level(dB)", MyNumericDataType.DECIMAL, -100, 12);

                   ChannelIndex = 0;
			// N is 2 from its field initializer, which runs before this constructor body, so all
			// arrays are sized to 2.
			Channel = new string[N];
			Input = new Bools(N, this, 2482, DT._bool); 
			Input_Level_dB = new Decimals(N, this, 2578, DT._float); 
			Inverted = new Bools(N, this, 2677, DT._bool); 
                   Channel_Identifier = new string[N];
                   Peak = new float[N];

			for (int i = 0; i < N; i++) {
				Channel[i] = "Channel " + (i + 1).ToString();
				Input[i] = false; 
				Input_Level_dB[i] = 0;
				Inverted[i] = false; 
				Channel_Identifier[i] = (i + 1).ToString();
				// float.MinValue stands for "no peak measured yet".
				Peak[i] = float.MinValue;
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

			// N is replaced from the stream, but the mask arrays keep their constructed length. A
			// stored N larger than the mask length would overrun RestoreMeToMain and TurnAllMask.
			this.N = rd.ReadInt32();
                   this.ChannelIndex = rd.ReadInt32();
			this.Channel = ReadWriteHelper.ReadStringArray(rd);
			Input.ReadDSP(rd, e);
			Input_Level_dB.ReadDSP(rd, e);
			Inverted.ReadDSP(rd, e);
			// Identifiers are present only in UI streams. The read and write sides must use the
			// same RWType.
			if (e.RWType == lbeRWType.UI) {
				Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
			}
			// Peak, Connected and Streaming are saved but never recalled by presets.
			Peak = ReadWriteHelper.ReadFloatArray(rd);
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
			this.Input.WriteDSP(wt, e);
			this.Input_Level_dB.WriteDSP(wt, e);
			this.Inverted.WriteDSP(wt, e);
			if (e.RWType == lbeRWType.UI) {
				ReadWriteHelper.WriteStringArray(wt, this.Channel_Identifier);
			}
			ReadWriteHelper.WriteFloatArray(wt, this.Peak);
			wt.Write(this.Connected);
			wt.Write(this.Streaming);

			return true;
		}

                   public int ChannelIndex;
                   public string[] Channel;
                   public Bools Input; // 输入开关
                   public Decimals Input_Level_dB;
                   public Bools Inverted;
                   public string[] Channel_Identifier;
                   public float[] Peak;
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

		// 当前USBInput 的 Mask
		public bool[] Mask_Input;
                   public bool[] Mask_Input_Level_dB;
                   public bool[] Mask_Inverted;

		private void InitMask()
		{
			this.Mask_Input = new bool[N];
			this.Mask_Input_Level_dB = new bool[N];
			this.Mask_Inverted = new bool[N];

			this.TurnAllMask(true);
		}

		public override void TurnAllMask(bool on)
		{
			for (int i = 0; i < N; i++) {
				this.Mask_Input[i] = on;
				this.Mask_Input_Level_dB[i] = on;
				this.Mask_Inverted[i] = on;
			}
           
		}

		// 把自己clone出来变成preset
		public override CDataBase ClonePresetFromMe()
		{
			DataUSBInput preset = (DataUSBInput)this.MemberwiseClone();
			preset.IsPreset = true;
			// The collections are cloned with the preset as owner. Otherwise the preset and the
			// main object would share the same collection objects.
			preset.Input = this.Input.Clone(preset);
			preset.Input_Level_dB = this.Input_Level_dB.Clone(preset);
			preset.Inverted = this.Inverted.Clone(preset);

			preset.CopyMaskFrom(this);

			return preset;
		}

		// 根据mask恢复自己
		public override void RestoreMeToMain(CDataBase coredata)
		{
			DataUSBInput main = (DataUSBInput)coredata;

			for (int i = 0; i < N; i++) {
				// These go through the main object's indexers, which may send commands, unlike the
				// direct field writes in DataTone.
				if (this.Mask_Input[i]) main.Input[i] = this.Input[i];
				if (this.Mask_Input_Level_dB[i]) main.Input_Level_dB[i] = this.Input_Level_dB[i];
				if (this.Mask_Inverted[i]) main.Inverted[i] = this.Inverted[i];
			}

		}

		// 从dataPreset的Mask拷贝到自己，仅拷贝Mask
		public override void CopyMaskFrom(CDataBase dataPreset)
		{
			DataUSBInput preset = (DataUSBInput)dataPreset;

			this.Mask_Input = Util.CloneBools(preset.Mask_Input);
			this.Mask_Input_Level_dB = Util.CloneBools(preset.Mask_Input_Level_dB);
			this.Mask_Inverted = Util.CloneBools(preset.Mask_Inverted);
			this.MaskOn = preset.MaskOn;
		}
	}
}
