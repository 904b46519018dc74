/*
 * Holds a noise gate's settings: attack time, release time, threshold and bypass, each with a
 * one-element preset mask, plus a meter label, identifiers and a per-channel status array. The
 * channel layout is not stored here but derived from the module's input count. Changing
 * ChannelCount asks the module for matching input and output counts. Setters fire a command only
 * when the value changes and __NoFire is clear, and links are accepted only between matching
 * channel indices.
 */
using System;
using Node;
using Node.Comm;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
	{
	[Serializable]
	class DataNoiseGate : CDataBase
		{
		#region Mask

		public bool[] Mask_Attack_Time_ms	;
		public bool[] Mask_Release_Time_ms	;
		public bool[] Mask_Threshold_dB		;
		public bool[] Mask_Bypass			;

		protected const int C_Max_ChannelCount = 8;

		void InitMask()
			{
			Mask_Attack_Time_ms	= new bool[1];
			Mask_Release_Time_ms	= new bool[1];
			Mask_Threshold_dB		= new bool[1];
			Mask_Bypass			= new bool[1];
			TurnAllMask(true);
			}
		public override void TurnAllMask(bool on)
			{
			Mask_Attack_Time_ms[0]	= on;
			Mask_Release_Time_ms[0]	= on;
			Mask_Threshold_dB[0]		= on;
			Mask_Bypass[0]			= on;
			}
		/// <summary>
		/// The shallow copy shares the mask arrays with this object, so CopyMaskFrom replaces them
		/// in the preset with CloneBools results.
		/// </summary>
		public override CDataBase ClonePresetFromMe()
			{
			var preset = (DataNoiseGate)this.MemberwiseClone();
			preset.IsPreset = true;
			preset.CopyMaskFrom(this);
			return preset;
			}

		/// <summary>
		/// Assigns backing fields on the main object, bypassing its setters, so this restore sends
		/// no commands. A value is copied only when its mask entry is true.
		/// </summary>
		public override void RestoreMeToMain(CDataBase coredata)
			{
			var dataMain = (DataNoiseGate)coredata;

			if (Mask_Attack_Time_ms[0])	 dataMain._Attack_Time_ms = Attack_Time_ms;
			if (Mask_Release_Time_ms[0])	 dataMain._Release_Time_ms = Release_Time_ms;
			if (Mask_Threshold_dB[0])		 dataMain._Threshold_dB = Threshold_dB;
			if (Mask_Bypass[0])			 dataMain._Bypass = Bypass;
			}
		public override void CopyMaskFrom(CDataBase dataPreset)
			{
			var gate = (DataNoiseGate)dataPreset;

			this.Mask_Attack_Time_ms	= Util.CloneBools(gate.Mask_Attack_Time_ms);
			this.Mask_Release_Time_ms	= Util.CloneBools(gate.Mask_Release_Time_ms);
			this.Mask_Threshold_dB		= Util.CloneBools(gate.Mask_Threshold_dB);
			this.Mask_Bypass	= Util.CloneBools(gate.Mask_Bypass);

			this.MaskOn = gate.MaskOn;
			}
		#endregion

		#region Fields

		private decimal	_Attack_Time_ms	;
		private decimal	_Release_Time_ms	;
		private decimal	_Threshold_dB		;
		private bool	_Bypass			;

		public decimal Attack_Time_ms
			{
			get { return _Attack_Time_ms; }
			set
				{
				if (_Attack_Time_ms != value)
					{
					_Attack_Time_ms = value;
					if (!this.__NoFire) this.FireCmd(0x28, DT._float, value);
					if (!this.__NoPresetValueChanged) this.PresetValueChanged = true;
					}
				}
			}
		public decimal Release_Time_ms
			{
			get { return _Release_Time_ms; }
			set
				{
				if (_Release_Time_ms != value)
					{
					_Release_Time_ms = value;
					if (!this.__NoFire) this.FireCmd(0xD48, DT._float, value);
					if (!this.__NoPresetValueChanged) this.PresetValueChanged = true;
					}
				}
			}
		public decimal Threshold_dB
			{
			get { return _Threshold_dB; }
			set
				{
				if (_Threshold_dB != value)
					{
					_Threshold_dB = value;
					if (!this.__NoFire) this.FireCmd(0xD92, DT._float, value);
					if (!this.__NoPresetValueChanged) this.PresetValueChanged = true;
					}
				}
			}
		public bool Bypass
			{
			get { return _Bypass; }
			set
				{
				if (_Bypass != value)
					{
					_Bypass = value;
					if (!this.__NoFire) this.FireCmd(0x4A, DT._bool, value);
					if (!this.__NoPresetValueChanged) this.PresetValueChanged = true;
					}
				}
			}
		#endregion

		#region Custom Properties


		public EnumChannelType ChannelType
			{
			get
				{
				// Without a module the gate reports Mono. Otherwise 2 inputs map to Stereo, 3
				// through 8 to MultiChannel, and anything else, including 1 or more than 8, to
				// Mono.
				if (Module == null) return EnumChannelType.Mono;

				int nIn = Module.ModuleProto.nIn;
				if (nIn == 2)
					{
					return EnumChannelType.Stereo;
					}
				else if (nIn >= 3 && nIn <= 8)
					{
					return EnumChannelType.MultiChannel;
					}
				else
					{
					return EnumChannelType.Mono;
					}
				}
			}

		public int ChannelCount
			{
			get
				{
				if (Module == null) return 1;
				return Module.ModuleProto.nIn;
				}
			// Clamps the request to 1 through C_Max_ChannelCount and asks for as many outputs as
			// inputs; for example, 0 becomes 1 and 12 becomes 8. ChangeInOutNum is called only
			// when the current input or output count differs.
			set
				{
				if (Module == null) return;

				int nin = Module.ModuleProto.nIn;
				int nout = Module.ModuleProto.nOut;

				int requestin = value;
				if (requestin < 1) requestin = 1;
				if (requestin > C_Max_ChannelCount) requestin = C_Max_ChannelCount;
				int requestout = requestin;

				if (nin != requestin || nout != requestout)
					{
					Module.ChangeInOutNum(requestin, requestout);
					}
				}
			}
		#endregion

		#region Custom fileds

		public string Meter_Label;
		public string Channel_Identifier = "";
	
		public string Output_Identifier = "";

		/// <summary>
		/// Holds one level per input channel, sized from ChannelCount and reset to float.MinValue
		/// whenever its length changes.
		/// </summary>
		public float[] Status;


		#endregion

		public DataNoiseGate(CModule module)
			: base(module)
			{
			this.__NoFire = true;

			// These fields are declared as 16-bit integers with one decimal place: threshold -60
			// to 24, attack 0.1 to 2000, release 0.1 to 40000.
			var field = DataTbl.Fields.AddNumericField("Threshold (dBu)",	"",MyNumericDataType.i16, -60, 24);
			field.DecimalCount = 1;
			field = DataTbl.Fields.AddNumericField("Attack Time (ms)", "", MyNumericDataType.i16, 0.1f, 2000);
			field.DecimalCount = 1;
			field = DataTbl.Fields.AddNumericField("Release Time (ms)",	"",MyNumericDataType.i16, 0.1f, 40000);
			field.DecimalCount = 1;


			this._Attack_Time_ms	= 0.5m	;
			this._Release_Time_ms	= 50	;
			this._Threshold_dB		= 0		;
			this._Bypass			= false	;

			this.Meter_Label		= "Noise 0";
			this.Channel_Identifier	= "Input";
			this.Output_Identifier	= "Output";

			// ChannelCount falls back to 1 when there is no module, so Status then has one entry.
			int n = ChannelCount;
			Status = new float[n];
			for (int v = 0; v < n; ++v)
				{
				Status[v] = float.MinValue;
				}

			InitMask();

			this.__NoFire = false;
			}
		/// <summary>
		/// Rebuilds Status only when the module's input count differs from its length. Old values
		/// are discarded and every entry restarts at float.MinValue.
		/// </summary>
		public override void ResizeCoreData()
			{
			base.ResizeCoreData();

			int oldLength = Status.Length;
			int n = ChannelCount;
			if (oldLength != n)
				{
				Status = new float[n];
				for (int v = 0; v < n; ++v)
					{
					Status[v] = float.MinValue;
					}
				}
			}

		public override string GetInputIdentifier(int nIndex)
			{
			// With Channel_Identifier "Input", a stereo gate gives "Input Left" for index 0 and
			// "Input Right" for any other index. A multichannel gate gives "Input Channel 3" for
			// index 2, and a mono gate gives "Input" for all indices.
			EnumChannelType t = ChannelType;
			switch (t)
				{
				case EnumChannelType.Stereo:
					if (nIndex == 0) return Channel_Identifier + " Left";
					else return Channel_Identifier + " Right";

				case EnumChannelType.MultiChannel:
					string ls = " Channel " + (nIndex + 1).ToString();
					return Channel_Identifier + ls;

				default:
					return Channel_Identifier;
				}
			}

		public override string GetOutputIdentifier(int nIndex)
			{
			EnumChannelType t = ChannelType;
			string lo = Output_Identifier;
			switch (t)
				{
				case EnumChannelType.Stereo:
					if (nIndex == 0) return lo + " Left";
					else return lo + " Right";

				case EnumChannelType.MultiChannel:
					string ls = " Channel " + (nIndex + 1).ToString();
					return lo + ls;

				default:
					return lo;
				}
			}


		/// <summary>
		/// The meter label and identifiers are present only when RWType is file, so reading and
		/// writing must use the same mode.
		/// </summary>
		public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
			{
			if (!base.ReadDSP(rd, e)) return false;

			this.Attack_Time_ms		= rd.ReadDecimal();
			this.Release_Time_ms		= rd.ReadDecimal();
			this.Threshold_dB		= rd.ReadDecimal();
			this.Bypass				= rd.ReadBoolean();

			if (e.RWType == lbeRWType.file)
				{
				this.Meter_Label		= rd.ReadString();
				this.Channel_Identifier = rd.ReadString();
				this.Output_Identifier = rd.ReadString();
				}
			return true;
			}
		public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
			{
			base.WriteDSP(wt, e);

			wt.Write(this._Attack_Time_ms);
			wt.Write(this._Release_Time_ms);
			wt.Write(this._Threshold_dB);
			wt.Write(this._Bypass);

			if (e.RWType == lbeRWType.file)
				{
				wt.Write(this.Meter_Label);
				wt.Write(this.Channel_Identifier);
				wt.Write(this.Output_Identifier);
				}
			return true;
			}
		public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
			{
			base.CheckingLinkSignal(sender, e);


			// Overrides whatever the base decided: a link is allowed only when its input and
			// output link indices are equal.
			if (e.InputLinkIndex == e.OutputLinkIndex)
				e.Cancel = false;
			else
				e.Cancel = true;
			}
		}
	}
