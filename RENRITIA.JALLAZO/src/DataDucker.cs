/*
 * Holds the settings of a ducker block as single values, each behind a property that sends a
 * command and marks the preset changed when its value actually changes. The constructor registers
 * table fields, writes defaults straight into the backing fields and turns on a one-element mask
 * per setting. ReadDSP assigns through the properties, while WriteDSP and RestoreMeToMain use the
 * backing fields, so of those three only reading goes through FireCmd. The module's input count
 * decides the channel layout, the names and which input-to-output links CheckingLinkSignal lets
 * through, with the last input named by Sense_Identifier.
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
	class DataDucker : CDataBase
	{
		/// <summary>
		/// Each mask has one element because every setting is a single value. A true entry lets
		/// RestoreMeToMain copy that setting.
		/// </summary>
		public bool[] Mask_Input;
        public bool[] Mask_Input_Level_dB;
        public bool[] Mask_Sense_Level;
        public bool[] Mask_Sense_Level_dB;
        public bool[] Mask_Threshold_dB;
        public bool[] Mask_Ducking_Level_dB;
        public bool[] Mask_Attack_Time_ms;
        public bool[] Mask_Release_Time_ms;
        public bool[] Mask_Enable_Logic_In;
        public bool[] Mask_Invert_Logic_In;
        public bool[] Mask_Enable_Logic_Out;
        public bool[] Mask_Invert_Logic_Out;
        public bool[] Mask_Mix_Sense;
        public bool[] Mask_Bypass;

		void InitMask()
		{
			Mask_Input = new bool[1];
			Mask_Input_Level_dB = new bool[1];
			Mask_Sense_Level = new bool[1];
			Mask_Sense_Level_dB = new bool[1];
			Mask_Threshold_dB = new bool[1];
			Mask_Ducking_Level_dB = new bool[1];
			Mask_Attack_Time_ms = new bool[1];
			Mask_Release_Time_ms = new bool[1];
			Mask_Enable_Logic_In = new bool[1];
			Mask_Invert_Logic_In = new bool[1];
			Mask_Enable_Logic_Out = new bool[1];
			Mask_Invert_Logic_Out = new bool[1];
			Mask_Mix_Sense = new bool[1];
			Mask_Bypass = new bool[1];
			TurnAllMask(true);
		}
		public override void TurnAllMask(bool on)
		{
			// Every mask gets the same value; InitMask calls this with true, so a fresh object
			// restores all settings.
			Mask_Input[0] = on;
			Mask_Input_Level_dB[0] = on;
			Mask_Sense_Level[0] = on;
			Mask_Sense_Level_dB[0] = on;
			Mask_Threshold_dB[0] = on;
			Mask_Ducking_Level_dB[0] = on;
			Mask_Attack_Time_ms[0] = on;
			Mask_Release_Time_ms[0] = on;
			Mask_Enable_Logic_In[0] = on;
			Mask_Invert_Logic_In[0] = on;
			Mask_Enable_Logic_Out[0] = on;
			Mask_Invert_Logic_Out[0] = on;
			Mask_Mix_Sense[0] = on;
			Mask_Bypass[0] = on;
		}
		public override CDataBase ClonePresetFromMe()
		{
			// MemberwiseClone covers the values, which are bools, decimals and strings. Only the
			// mask arrays are replaced, through CopyMaskFrom.
			DataDucker datanew = MemberwiseClone() as DataDucker;
			datanew.IsPreset = true;
			datanew.CopyMaskFrom(this);
			return datanew;
		}
		public override void RestoreMeToMain(CDataBase coredata)
		{
			DataDucker datanew = coredata as DataDucker;
            // Writing the main object's backing fields directly means restoring sends no FireCmd
            // and sets no PresetValueChanged, unlike assignment through the properties. coredata
            // must be a DataDucker, or the as cast yields null.
            if (Mask_Input[0]) datanew._Input = Input;
            if (Mask_Input_Level_dB[0]) datanew._Input_Level_dB = Input_Level_dB;
            if (Mask_Sense_Level[0]) datanew._Sense_Level = Sense_Level;
            if (Mask_Sense_Level_dB[0]) datanew._Sense_Level_dB = Sense_Level_dB;
            if (Mask_Threshold_dB[0]) datanew._Threshold_dB = Threshold_dB;
            if (Mask_Ducking_Level_dB[0]) datanew._Ducking_Level_dB = Ducking_Level_dB;
            if (Mask_Attack_Time_ms[0]) datanew._Attack_Time_ms = Attack_Time_ms;
            if (Mask_Release_Time_ms[0]) datanew._Release_Time_ms = Release_Time_ms;
            if (Mask_Enable_Logic_In[0]) datanew._Enable_Logic_In = Enable_Logic_In;
            if (Mask_Invert_Logic_In[0]) datanew._Invert_Logic_In = Invert_Logic_In;
            if (Mask_Enable_Logic_Out[0]) datanew._Enable_Logic_Out = Enable_Logic_Out;
            if (Mask_Invert_Logic_Out[0]) datanew._Invert_Logic_Out = Invert_Logic_Out;
            if (Mask_Mix_Sense[0]) datanew._Mix_Sense = Mix_Sense;
            if (Mask_Bypass[0]) datanew._Bypass = Bypass;
		}

		public override void CopyMaskFrom(CDataBase dataPreset)
		{
			DataDucker datanew = dataPreset as DataDucker;
			// MaskOn is copied as well, so the target takes the source's mask switch along with
			// the per-setting arrays.
			Mask_Input = Util.CloneBools(datanew.Mask_Input);
			Mask_Input_Level_dB = Util.CloneBools(datanew.Mask_Input_Level_dB);
			Mask_Sense_Level = Util.CloneBools(datanew.Mask_Sense_Level);
			Mask_Sense_Level_dB = Util.CloneBools(datanew.Mask_Sense_Level_dB);
			Mask_Threshold_dB = Util.CloneBools(datanew.Mask_Threshold_dB);
			Mask_Ducking_Level_dB = Util.CloneBools(datanew.Mask_Ducking_Level_dB);
			Mask_Attack_Time_ms = Util.CloneBools(datanew.Mask_Attack_Time_ms);
			Mask_Release_Time_ms = Util.CloneBools(datanew.Mask_Release_Time_ms);
			Mask_Enable_Logic_In = Util.CloneBools(datanew.Mask_Enable_Logic_In);
			Mask_Invert_Logic_In = Util.CloneBools(datanew.Mask_Invert_Logic_In);
			Mask_Enable_Logic_Out = Util.CloneBools(datanew.Mask_Enable_Logic_Out);
			Mask_Invert_Logic_Out = Util.CloneBools(datanew.Mask_Invert_Logic_Out);
			Mask_Mix_Sense = Util.CloneBools(datanew.Mask_Mix_Sense);
			Mask_Bypass = Util.CloneBools(datanew.Mask_Bypass);
            MaskOn = datanew.MaskOn;
		}
		bool _Input;
		decimal _Input_Level_dB;
		public string Input_Identifier;
		bool _Sense_Level;
		decimal _Sense_Level_dB;
		public string Sense_Identifier;
		decimal _Threshold_dB;
		decimal _Ducking_Level_dB;
		decimal _Attack_Time_ms;
		decimal _Release_Time_ms;
		bool _Enable_Logic_In;
		bool _Invert_Logic_In;
		public string Ctrl_In_Identifier;
		bool _Enable_Logic_Out;
		bool _Invert_Logic_Out;
		public string Ctrl_Out_Identifier;
		bool _Mix_Sense;
		bool _Bypass;
		public string Output_Identifier;
		public bool Input
		{
			get { return _Input; }
			set
			{
				// The change check keeps a repeated assignment of the same value from sending a
				// command or marking the preset changed. Every setting below follows this pattern.
				if (_Input != value)
				{
					_Input = value;
					// FireCmd is skipped while __NoFire is set, and PresetValueChanged is skipped
					// while __NoPresetValueChanged is set; the two flags act independently.
					if (!__NoFire)FireCmd(2482, DT._bool, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
				}
			}
		}

		public decimal Input_Level_dB
		{
			get { return _Input_Level_dB; }
			set
			{
				if (_Input_Level_dB != value)
				{
					_Input_Level_dB = value;
					if (!__NoFire)FireCmd(2578, DT._float, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
				}
			}
		}

		public bool Sense_Level
		{
			get { return _Sense_Level; }
			set
			{
				if (_Sense_Level != value)
				{
					_Sense_Level = value;
					if (!__NoFire)FireCmd(3467, DT._bool, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
				}
			}
		}

		public decimal Sense_Level_dB
		{
			get { return _Sense_Level_dB; }
			set
			{
				if (_Sense_Level_dB != value)
				{
					_Sense_Level_dB = value;
					if (!__NoFire)FireCmd(3468, DT._float, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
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
					if (!__NoFire)FireCmd(3474, DT._float, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
				}
			}
		}

		public decimal Ducking_Level_dB
		{
			get { return _Ducking_Level_dB; }
			set
			{
				if (_Ducking_Level_dB != value)
				{
					_Ducking_Level_dB = value;
					if (!__NoFire)FireCmd(2250, DT._float, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
				}
			}
		}

		public decimal Attack_Time_ms
		{
			get { return _Attack_Time_ms; }
			set
			{
				if (_Attack_Time_ms != value)
				{
					_Attack_Time_ms = value;
					if (!__NoFire)FireCmd(40, DT._float, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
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
					if (!__NoFire)FireCmd(3400, DT._float, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
				}
			}
		}

		public bool Enable_Logic_In
		{
			get { return _Enable_Logic_In; }
			set
			{
				if (_Enable_Logic_In != value)
				{
					_Enable_Logic_In = value;
					if (!__NoFire)FireCmd(2251, DT._bool, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
				}
			}
		}

		public bool Invert_Logic_In
		{
			get { return _Invert_Logic_In; }
			set
			{
				if (_Invert_Logic_In != value)
				{
					_Invert_Logic_In = value;
					if (!__NoFire)FireCmd(2675, DT._bool, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
				}
			}
		}

		public bool Enable_Logic_Out
		{
			get { return _Enable_Logic_Out; }
			set
			{
				if (_Enable_Logic_Out != value)
				{
					_Enable_Logic_Out = value;
					if (!__NoFire)FireCmd(2252, DT._bool, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
				}
			}
		}

		public bool Invert_Logic_Out
		{
			get { return _Invert_Logic_Out; }
			set
			{
				if (_Invert_Logic_Out != value)
				{
					_Invert_Logic_Out = value;
					if (!__NoFire)FireCmd(2676, DT._bool, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
				}
			}
		}

		public bool Mix_Sense
		{
			get { return _Mix_Sense; }
			set
			{
				if (_Mix_Sense != value)
				{
					_Mix_Sense = value;
					if (!__NoFire)FireCmd(2975, DT._bool, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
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
					if (!__NoFire)FireCmd(74, DT._bool, value);
					if (!__NoPresetValueChanged)PresetValueChanged = true;
				}
			}
		}
		
		public EnumChannelType ChannelType
		{
			get
			{
				if (this.Module == null) return EnumChannelType.Mono;
				// One input is taken off the count because the last input is the one
				// GetInputIdentifier names with Sense_Identifier. Example: nIn 3 gives 2, Stereo;
				// nIn 2 gives 1, Mono; nIn 6 gives 5, MultiChannel; nIn 10 gives 9, which is
				// outside 3..8 and falls to Mono.
				int nin = this.Module.ModuleProto.nIn - 1;
				if (nin == 2) return EnumChannelType.Stereo;
				else if (nin >= 3 && nin <= 8) return EnumChannelType.MultiChannel;
				return EnumChannelType.Mono;
			}
		}

		public int ChannelCount
		{
			get
			{
				// Without a module the count is 1, matching the Mono answer ChannelType gives in
				// that case.
				if (this.Module == null) return 1;
				return this.Module.ModuleProto.nIn - 1;
			}
		}

		public DataDucker(CModule module) : base(module)
		{
			__NoFire = true;
			TField tf = null;
			// Each field gets a name, a numeric type and a range; threshold, attack and release
			// also get one decimal place.
			tf = DataTbl.Fields.AddNumericField("Input Level(dB)", "", MyNumericDataType.dbl6_6, -100, 12);
			tf = DataTbl.Fields.AddNumericField("Sense Level (dB)", "", MyNumericDataType.dbl6_6, -100, 12);
			tf = DataTbl.Fields.AddNumericField("Ducking Level (dB)", "", MyNumericDataType.dbl6_6, -100, 0);
			tf = DataTbl.Fields.AddNumericField("Threshold (dBu)", "", MyNumericDataType.dbl6_6, -60, 24);
			tf.DecimalCount = 1;
			tf = DataTbl.Fields.AddNumericField("Attack Time (ms)", "", MyNumericDataType.dbl6_6, 0.1f, 2000);
			tf.DecimalCount = 1;
			tf = DataTbl.Fields.AddNumericField("Release Time (ms)", "", MyNumericDataType.dbl6_6, 0.1f, 40000);
			tf.DecimalCount = 1;
			// Defaults go into the backing fields rather than through the properties, so no
			// command or preset change is raised for them.
			_Input = false;
			_Input_Level_dB = 0m;
			Input_Identifier = "Input";
			_Sense_Level = false;
			_Sense_Level_dB = 0m;
			Sense_Identifier = "Sense";
			_Threshold_dB = new decimal(-60);
			_Ducking_Level_dB = new decimal(-40);
			// This decimal constructor takes the low, mid and high 32-bit parts, a sign and a
			// scale, so 5 with scale 1 is 0.5.
			_Attack_Time_ms = new decimal(5, 0, 0, false, 1);
			_Release_Time_ms = new decimal(50);
			_Enable_Logic_In = false;
			_Invert_Logic_In = false;
			Ctrl_In_Identifier = "1";
			_Enable_Logic_Out = false;
			_Invert_Logic_Out = false;
			Ctrl_Out_Identifier = "1";
			_Mix_Sense = false;
			_Bypass = false;
			Output_Identifier = "Output";

			InitMask();
			__NoFire = false;
		}

		public override bool ReadDSP(BinaryReader rd, CReadArgs e)
		{
			// Each value is assigned through its property, so a value that differs fires its
			// command when __NoFire is clear and marks the preset changed. The order must match
			// WriteDSP: two bool/decimal pairs, four decimals, two pairs of logic flags, then
			// Mix_Sense and Bypass, with each identifier string present only for Uploaded
			// transfers.
			if (!base.ReadDSP(rd, e)) return false;
			Input = rd.ReadBoolean();
			Input_Level_dB = rd.ReadDecimal();
			if (e.RWType == lbeRWType.Uploaded)
			{
				Input_Identifier = rd.ReadString();
			}
			Sense_Level = rd.ReadBoolean();
			Sense_Level_dB = rd.ReadDecimal();
			if (e.RWType == lbeRWType.Uploaded)
			{
				Sense_Identifier = rd.ReadString();
			}
			Threshold_dB = rd.ReadDecimal();
			Ducking_Level_dB = rd.ReadDecimal();
			Attack_Time_ms = rd.ReadDecimal();
			Release_Time_ms = rd.ReadDecimal();
			Enable_Logic_In = rd.ReadBoolean();
			Invert_Logic_In = rd.ReadBoolean();
			if (e.RWType == lbeRWType.Uploaded)
			{
				Ctrl_In_Identifier = rd.ReadString();
			}
			Enable_Logic_Out = rd.ReadBoolean();
			Invert_Logic_Out = rd.ReadBoolean();
			if (e.RWType == lbeRWType.Uploaded)
			{
				Ctrl_Out_Identifier = rd.ReadString();
			}
			Mix_Sense = rd.ReadBoolean();
			Bypass = rd.ReadBoolean();
			if (e.RWType == lbeRWType.Uploaded)
			{
				Output_Identifier = rd.ReadString();
			}
			return true;
		}
		public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
		{
			// Backing fields are written directly, so saving never fires commands. BinaryWriter
			// writes each decimal as 16 bytes and each string with a length prefix.
			base.WriteDSP(wt, e);
			wt.Write(_Input);
			wt.Write(_Input_Level_dB);
			if (e.RWType == lbeRWType.Uploaded)
			{
				wt.Write(Input_Identifier);
			}
			wt.Write(_Sense_Level);
			wt.Write(_Sense_Level_dB);
			if (e.RWType == lbeRWType.Uploaded)
			{
				wt.Write(Sense_Identifier);
			}
			wt.Write(_Threshold_dB);
			wt.Write(_Ducking_Level_dB);
			wt.Write(_Attack_Time_ms);
			wt.Write(_Release_Time_ms);
			wt.Write(_Enable_Logic_In);
			wt.Write(_Invert_Logic_In);
			if (e.RWType == lbeRWType.Uploaded)
			{
				wt.Write(Ctrl_In_Identifier);
			}
			wt.Write(_Enable_Logic_Out);
			wt.Write(_Invert_Logic_Out);
			if (e.RWType == lbeRWType.Uploaded)
			{
				wt.Write(Ctrl_Out_Identifier);
			}
			wt.Write(_Mix_Sense);
			wt.Write(_Bypass);
			if (e.RWType == lbeRWType.Uploaded)
			{
				wt.Write(Output_Identifier);
			}
			return true;
		}

		public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
		{
			// Whatever the base call leaves in e.Cancel, each branch below overwrites it.
			base.CheckingLinkSignal(sender, e);
			// Links are judged by index. The last input (nIn - 1) passes only while Mix_Sense is
			// on, an input passes to the output with the same index, and every other pairing is
			// cancelled. Example with nIn 3: input 0 to output 0 passes, input 0 to output 1 is
			// cancelled, and input 2 to any output follows Mix_Sense.
			int nin = Module.ModuleProto.nIn;
			if (e.InputLinkIndex == nin - 1)
			{
				e.Cancel = !this._Mix_Sense;

			}
			else if (e.InputLinkIndex == e.OutputLinkIndex)
			{
				e.Cancel = false;
			}
			else
			{
				e.Cancel = true;
			}
		}



		public override string GetInputIdentifier(int nIndex)
		{
			// Indexes below ChannelCount are audio inputs named by layout; any index at or above
			// it, including the last input, gets Sense_Identifier. Example with the default
			// "Input": stereo index 1 gives "Input Right", and multichannel index 2 gives "Input
			// Channel 3".
			if (nIndex < this.ChannelCount)
			{
				EnumChannelType ect = this.ChannelType;
				switch (ect)
				{
					case EnumChannelType.Mono:
						return this.Input_Identifier;
					case EnumChannelType.Stereo:
						if (nIndex == 0) return this.Input_Identifier + " Left";
						return this.Input_Identifier + " Right";
					case EnumChannelType.MultiChannel:
						string skey = " Channel " + (nIndex + 1).ToString();
						return this.Input_Identifier + skey;
					default:
						return this.Input_Identifier;
				}
			}
			return this.Sense_Identifier;
		}
		public override string GetOutputIdentifier(int nIndex)
		{
			// There is no range check here, so every index gets a name built from
			// Output_Identifier in the same layout as the inputs.
			EnumChannelType ect = this.ChannelType;
			string szInName = this.Output_Identifier;
			switch (ect)
			{
				case EnumChannelType.Mono:
					return szInName;
				case EnumChannelType.Stereo:
					if (nIndex == 0) return szInName + " Left";
					return szInName + " Right";
				case EnumChannelType.MultiChannel:
					string skey = " Channel " + (nIndex + 1).ToString();
					return szInName + skey;
				default:
					return szInName;
			}
		}
		public override string GetCtrlInIdentifier(int nIndex)
		{
			// All control inputs share this one identifier, whatever nIndex is.
			return this.Ctrl_In_Identifier;
		}

		public override string GetCtrlOutIdentifier(int nIndex)
		{
			// All control outputs share this one identifier, whatever nIndex is.
			return this.Ctrl_Out_Identifier;
		}

	}
}
