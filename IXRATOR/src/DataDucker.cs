/*
 * Holds the settings of a single ducker and the identifier strings for its connections. The
 * settings are main and sense inputs with switch and level, threshold, ducking level, attack and
 * release times, logic-in and logic-out enables and inversions, sense mixing and bypass. Each
 * setting sits behind a property whose setter acts only on a real change: it calls FireCmd unless
 * __NoFire is set, and flags PresetValueChanged unless __NoPresetValueChanged is set. ReadDSP goes
 * through those setters, while WriteDSP writes the backing fields in the same order. Presets are
 * written back field by field under single-entry masks.
 */
using System;
using Node;
using Node.Comm;
using System.IO;
using RENRITIA.Utils;

namespace IXRATOR
{
	[Serializable]
	class DataDucker : CDataBase
	{

		/// <summary>
		/// Each mask has one entry because the ducker holds one instance of each setting.
		/// RestoreMeToMain copies a setting only while its entry is true.
		/// </summary>
		public bool[]
			Mask_Input,
			Mask_Input_Level_dB,
			Mask_Sense_Level,
			Mask_Sense_Level_dB,
			Mask_Threshold_dB,
			Mask_Ducking_Level_dB,
			Mask_Attack_Time_ms,
			Mask_Release_Time_ms,
			Mask_Enable_Logic_In,
			Mask_Invert_Logic_In,
			Mask_Enable_Logic_Out,
			Mask_Invert_Logic_Out,
			Mask_Mix_Sense,
			Mask_Bypass;

		/// <summary>
		/// Backing fields are private; outside code assigns through the properties so changes are
		/// sent and noted. The constructor and RestoreMeToMain write the fields directly.
		/// </summary>
		bool
			_Input;
		decimal
			_Input_Level_dB;
		/// <summary>
		/// Identifier strings have no setter logic and are streamed only in rwUsr mode.
		/// </summary>
		public string
			Input_Identifier;
		bool
			_Sense_Level;
		decimal
			_Sense_Level_dB;
		public string
			Sense_Identifier;
		decimal
			_Threshold_dB,
			_Ducking_Level_dB,
			_Attack_Time_ms,
			_Release_Time_ms;
		bool
			_Enable_Logic_In,
			_Invert_Logic_In;
		public string
			Ctrl_In_Identifier;
		bool
			_Enable_Logic_Out,
			_Invert_Logic_Out;
		public string
			Ctrl_Out_Identifier;
		bool
			_Mix_Sense,
			_Bypass;
		public string
			Output_Identifier;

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
			// All fourteen arrays must exist before this call, since TurnAllMask writes index 0 of
			// each.
			TurnAllMask(true);

		}

		public override void TurnAllMask(bool on)
		{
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
			// Every setting here is a value type or a string, so MemberwiseClone already gives the
			// preset its own values. Only the mask arrays are reassigned, through CopyMaskFrom.
			DataDucker a = (DataDucker)this.MemberwiseClone();

			a.IsPreset = true;

			a.CopyMaskFrom(this);

			return a;
		}

		public override void RestoreMeToMain(CDataBase coredata)
		{
			// Writing a's backing fields skips its setters, so restoring a preset calls no FireCmd
			// and sets no PresetValueChanged on the target. Values are read from this preset's
			// properties.
			DataDucker a = (DataDucker)coredata;
			if (Mask_Input[0])
				a._Input = Input;
			if (Mask_Input_Level_dB[0])
				a._Input_Level_dB = Input_Level_dB;
			if (Mask_Sense_Level[0])
				a._Sense_Level = Sense_Level;
			if (Mask_Sense_Level_dB[0])
				a._Sense_Level_dB = Sense_Level_dB;
			if (Mask_Threshold_dB[0])
				a._Threshold_dB = Threshold_dB;
			if (Mask_Ducking_Level_dB[0])
				a._Ducking_Level_dB = Ducking_Level_dB;
			if (Mask_Attack_Time_ms[0])
				a._Attack_Time_ms = Attack_Time_ms;
			if (Mask_Release_Time_ms[0])
				a._Release_Time_ms = Release_Time_ms;
			if (Mask_Enable_Logic_In[0])
				a._Enable_Logic_In = Enable_Logic_In;
			if (Mask_Invert_Logic_In[0])
				a._Invert_Logic_In = Invert_Logic_In;
			if (Mask_Enable_Logic_Out[0])
				a._Enable_Logic_Out = Enable_Logic_Out;
			if (Mask_Invert_Logic_Out[0])
				a._Invert_Logic_Out = Invert_Logic_Out;
			if (Mask_Mix_Sense[0])
				a._Mix_Sense = Mix_Sense;
			if (Mask_Bypass[0])
				a._Bypass = Bypass;

		}

		public override void CopyMaskFrom(CDataBase dataPreset)
		{
			DataDucker d = (DataDucker)dataPreset;

			Mask_Input = Util.CloneBools(d.Mask_Input);
			Mask_Input_Level_dB = Util.CloneBools(d.Mask_Input_Level_dB);
			Mask_Sense_Level = Util.CloneBools(d.Mask_Sense_Level);
			Mask_Sense_Level_dB = Util.CloneBools(d.Mask_Sense_Level_dB);
			Mask_Threshold_dB = Util.CloneBools(d.Mask_Threshold_dB);
			Mask_Ducking_Level_dB = Util.CloneBools(d.Mask_Ducking_Level_dB);
			Mask_Attack_Time_ms = Util.CloneBools(d.Mask_Attack_Time_ms);
			Mask_Release_Time_ms = Util.CloneBools(d.Mask_Release_Time_ms);
			Mask_Enable_Logic_In = Util.CloneBools(d.Mask_Enable_Logic_In);
			Mask_Invert_Logic_In = Util.CloneBools(d.Mask_Invert_Logic_In);
			Mask_Enable_Logic_Out = Util.CloneBools(d.Mask_Enable_Logic_Out);
			Mask_Invert_Logic_Out = Util.CloneBools(d.Mask_Invert_Logic_Out);
			Mask_Mix_Sense = Util.CloneBools(d.Mask_Mix_Sense);
			Mask_Bypass = Util.CloneBools(d.Mask_Bypass);
			this.MaskOn = d.MaskOn;
		}

		public bool Input
		{
			get
			{
				return _Input;
			}
			set
			{
				if (_Input != value)
				{
					_Input = value;
					// An equal value returns early, so reassigning the current value neither fires
					// nor marks the preset changed. The other setters follow this same pattern.
					if (!__NoFire) FireCmd(2482, (DT._bool), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public decimal Input_Level_dB
		{
			get
			{
				return _Input_Level_dB;
			}
			set
			{
				if (_Input_Level_dB != value)
				{
					_Input_Level_dB = value;
                    // Decimal settings are sent with the float data type.
                    if (!__NoFire) FireCmd(2578, (DT._float), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public bool Sense_Level
		{
			get
			{
				return _Sense_Level;
			}
			set
			{
				if (_Sense_Level != value)
				{
					_Sense_Level = value;
					if (!__NoFire) FireCmd(3467, (DT._bool), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public decimal Sense_Level_dB
		{
			get
			{
				return _Sense_Level_dB;
			}
			set
			{
				if (_Sense_Level_dB != value)
				{
					_Sense_Level_dB = value;
					if (!__NoFire) FireCmd(3468, (DT._float), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public decimal Threshold_dB
		{
			get
			{
				return _Threshold_dB;
			}
			set
			{
				if (_Threshold_dB != value)
				{
					_Threshold_dB = value;
					if (!__NoFire) FireCmd(3474, (DT._float), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public decimal Ducking_Level_dB
		{
			get
			{
				return _Ducking_Level_dB;
			}
			set
			{
				if (_Ducking_Level_dB != value)
				{
					_Ducking_Level_dB = value;
					if (!__NoFire) FireCmd(2250, (DT._float), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public decimal Attack_Time_ms
		{
			get
			{
				return _Attack_Time_ms;
			}
			set
			{
				if (_Attack_Time_ms != value)
				{
					_Attack_Time_ms = value;
					if (!__NoFire) FireCmd(40, (DT._float), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public decimal Release_Time_ms
		{
			get
			{
				return _Release_Time_ms;
			}
			set
			{
				if (_Release_Time_ms != value)
				{
					_Release_Time_ms = value;
					if (!__NoFire) FireCmd(3400, (DT._float), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public bool Enable_Logic_In
		{
			get
			{
				return _Enable_Logic_In;
			}
			set
			{
				if (_Enable_Logic_In != value)
				{
					_Enable_Logic_In = value;
					if (!__NoFire) FireCmd(2251, (DT._bool), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public bool Invert_Logic_In
		{
			get
			{
				return _Invert_Logic_In;
			}
			set
			{
				if (_Invert_Logic_In != value)
				{
					_Invert_Logic_In = value;
					if (!__NoFire) FireCmd(2675, (DT._bool), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public bool Enable_Logic_Out
		{
			get
			{
				return _Enable_Logic_Out;
			}
			set
			{
				if (_Enable_Logic_Out != value)
				{
					_Enable_Logic_Out = value;
					if (!__NoFire) FireCmd(2252, (DT._bool), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public bool Invert_Logic_Out
		{
			get
			{
				return _Invert_Logic_Out;
			}
			set
			{
				if (_Invert_Logic_Out != value)
				{
					_Invert_Logic_Out = value;
					if (!__NoFire) FireCmd(2676, (DT._bool), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public bool Mix_Sense
		{
			get
			{
				return _Mix_Sense;
			}
			set
			{
				if (_Mix_Sense != value)
				{
					_Mix_Sense = value;
					if (!__NoFire) FireCmd(2975, (DT._bool), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public bool Bypass
		{
			get
			{
				return _Bypass;
			}
			set
			{
				if (_Bypass != value)
				{
					_Bypass = value;
					if (!__NoFire) FireCmd(74, (DT._bool), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		public DataDucker(CModule module):base(module)
		{
			// Defaults below go to backing fields directly, so no setter runs during construction.
			__NoFire = true;
			// a holds the most recently added field so that a display precision can be set on it.
			// The first three fields keep their default precision.
			TField a = null;
			// Editor ranges are: input and sense -100 to 12 dB, ducking -100 to 0 dB, threshold
			// -60 to 24 dBu, attack 0.1 to 2000 ms and release 0.1 to 40000 ms.
			a = this.DataTbl.Fields.AddNumericField("Input Level(dB)", "", MyNumericDataType.ndt_Single, -100, 12);
			a = this.DataTbl.Fields.AddNumericField("Sense Level (dB)", "", MyNumericDataType.ndt_Single, -100, 12);
			a = this.DataTbl.Fields.AddNumericField("Ducking Level (dB)", "", MyNumericDataType.ndt_Single, -100, 0);
			a = this.DataTbl.Fields.AddNumericField("Threshold (dBu)", "", MyNumericDataType.ndt_Single, -60, 24);
			a.DecimalCount = 1;
			a = this.DataTbl.Fields.AddNumericField("Attack Time (ms)", "", MyNumericDataType.ndt_Single, 0.1f, 2000);
			a.DecimalCount = 1;
			a = this.DataTbl.Fields.AddNumericField("Release Time (ms)", "", MyNumericDataType.ndt_Single, 0.1f, 40000);
			a.DecimalCount = 1;

			_Input = false;
			_Input_Level_dB = new decimal(0);
			Input_Identifier = "Input";
			_Sense_Level = false;
			_Sense_Level_dB = new decimal(0);
			Sense_Identifier = "Sense";
			_Threshold_dB = new decimal(-60);
			_Ducking_Level_dB = new decimal(-40);
			// new decimal(5, 0, 0, false, 1) is 5 with scale 1, giving a 0.5 ms attack. Threshold
			// starts at its lower bound of -60 and ducking at -40.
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
			// Output_Identifier starts empty, while the other identifiers have defaults.
			Output_Identifier = "";
			InitMask();
			__NoFire = false;

		}

		public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
		{
			if (!base.ReadDSP(rd, e))
				return false;

			// Reading through the properties means each value that differs from the current one
			// fires a command and marks PresetValueChanged, unless the matching flag is set. The
			// sequence must stay in step with WriteDSP: bool, decimal, then an identifier string
			// only in rwUsr mode, and so on to the end.
			Input = rd.ReadBoolean();
			Input_Level_dB = rd.ReadDecimal();

			if (e.RWType == lbeRWType.rwUsr)
			{
				Input_Identifier = rd.ReadString();
			}
			Sense_Level = rd.ReadBoolean();
			Sense_Level_dB = rd.ReadDecimal();

			if (e.RWType == lbeRWType.rwUsr)
			{
				Sense_Identifier = rd.ReadString();
			}
			Threshold_dB = rd.ReadDecimal();
			Ducking_Level_dB = rd.ReadDecimal();
			Attack_Time_ms = rd.ReadDecimal();
			Release_Time_ms = rd.ReadDecimal();
			Enable_Logic_In = rd.ReadBoolean();
			Invert_Logic_In = rd.ReadBoolean();

			if (e.RWType == lbeRWType.rwUsr)
			{
				Ctrl_In_Identifier = rd.ReadString();
			}
			Enable_Logic_Out = rd.ReadBoolean();
			Invert_Logic_Out = rd.ReadBoolean();

			if (e.RWType == lbeRWType.rwUsr)
			{
				Ctrl_Out_Identifier = rd.ReadString();
			}
			Mix_Sense = rd.ReadBoolean();
			Bypass = rd.ReadBoolean();

			if (e.RWType == lbeRWType.rwUsr)
			{
				Output_Identifier = rd.ReadString();
			}

			return true;

		}

		public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
		{
			base.WriteDSP(wt, e);
			// Each identifier string is written at the same point where ReadDSP expects it, and
			// only in rwUsr mode.
			wt.Write(_Input);
			wt.Write(_Input_Level_dB);

			if (e.RWType == lbeRWType.rwUsr)
			{
				wt.Write(Input_Identifier);
			}
			wt.Write(_Sense_Level);
			wt.Write(_Sense_Level_dB);

			if (e.RWType == lbeRWType.rwUsr)
			{
				wt.Write(Sense_Identifier);
			}
			wt.Write(_Threshold_dB);
			wt.Write(_Ducking_Level_dB);
			wt.Write(_Attack_Time_ms);
			wt.Write(_Release_Time_ms);
			wt.Write(_Enable_Logic_In);
			wt.Write(_Invert_Logic_In);

			if (e.RWType == lbeRWType.rwUsr)
			{
				wt.Write(Ctrl_In_Identifier);
			}
			wt.Write(_Enable_Logic_Out);
			wt.Write(_Invert_Logic_Out);

			if (e.RWType == lbeRWType.rwUsr)
			{
				wt.Write(Ctrl_Out_Identifier);
			}
			wt.Write(_Mix_Sense);
			wt.Write(_Bypass);

			if (e.RWType == lbeRWType.rwUsr)
			{
				wt.Write(Output_Identifier);
			}

			return true;

		}

		public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
		{

			base.CheckingLinkSignal(sender, e);
			bool value;
			// Link 0 is the main input and is cancelled whenever _Input is true. Any other index
			// is treated as the sense input and is cancelled when _Sense_Level is true or
			// _Mix_Sense is false. For example, _Sense_Level false with _Mix_Sense true gives
			// Cancel false.
			if (e.InputLinkIndex == 0)
			{
				value = _Input;
				e.Cancel = value;
 			}
 			else
			{
				value = _Sense_Level;
				e.Cancel = value || (!_Mix_Sense);
			}
		}

		public override string GetInputIdentifier(int nIndex)
		{
			// Index 0 maps to the main input; every other index, including negative ones, returns
			// Sense_Identifier.
			if (nIndex == 0)
				return Input_Identifier;
			else
				return Sense_Identifier;
		}

		public override string GetOutputIdentifier(int nIndex)
		{
			// One output identifier serves every nIndex, and the control-in and control-out
			// lookups work the same way.
			return Output_Identifier;
		}

		public override string GetCtrlInIdentifier(int nIndex)
		{
			return Ctrl_In_Identifier;
		}

		public override string GetCtrlOutIdentifier(int nIndex)
		{
			return Ctrl_Out_Identifier;
		}

	}

}
