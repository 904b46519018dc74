/*
 * Holds a noise module's settings: a mute flag, a level in dBu, and one identifier string that
 * names every input and output. Setting either value through its property sends a command and
 * marks the preset as changed. The constructor and preset restore write the backing fields
 * directly instead. Per-value masks decide which values a preset copies back to the main data, and
 * ReadDSP and WriteDSP keep the same field order.
 */
using System;
using System.IO;
using Node;
using RENRITIA.Utils;
using Node.Comm;

namespace RENRITIA.JALLAZO
	{
	[Serializable]
	class DataNoise : CDataBase
		{
		#region Mask

		public bool[] Mask_Mute			;
		public bool[] Mask_Level_dBu	;

		void InitMask()
			{
			Mask_Mute			= new bool[1];
			Mask_Level_dBu	= new bool[1];
			TurnAllMask(true);
			}
		public override void TurnAllMask(bool on)
			{
			Mask_Mute[0]			= on;
			Mask_Level_dBu[0]	= on;
			}
		/// <summary>
		/// MemberwiseClone leaves the preset sharing this object's mask arrays, so CopyMaskFrom
		/// replaces them with the results of Util.CloneBools.
		/// </summary>
		public override CDataBase ClonePresetFromMe()
			{
			var preset = (DataNoise)this.MemberwiseClone();
			preset.IsPreset = true;
			preset.CopyMaskFrom(this);
			return preset;
			}

		/// <summary>
		/// Writes the main object's backing fields, so its setters do not run: no command is fired
		/// and its PresetValueChanged flag is left alone.
		/// </summary>
		public override void RestoreMeToMain(CDataBase coredata)
			{
			var dataMain = (DataNoise)coredata;

			if (Mask_Mute[0])		 dataMain._Mute = Mute;
			if (Mask_Level_dBu[0])	 dataMain._Level_dBu = Level_dBu;
			}
		public override void CopyMaskFrom(CDataBase dataPreset)
			{
			var gate = (DataNoise)dataPreset;

			this.Mask_Mute		= Util.CloneBools(gate.Mask_Mute);
			this.Mask_Level_dBu	= Util.CloneBools(gate.Mask_Level_dBu);

			this.MaskOn = gate.MaskOn;
			}
		#endregion

		#region Fields

		private bool	_Mute			;
		private decimal	_Level_dBu	;

		public bool Mute
			{
			get { return _Mute; }
			set
				{
				if (_Mute != value)
					{
					_Mute = value;
					if (!this.__NoFire) this.FireCmd(0xBA0, DT._bool, value);
					if (!this.__NoPresetValueChanged) this.PresetValueChanged = true;
					}
				}
			}
		public decimal Level_dBu
			{
			get { return _Level_dBu; }
			set
				{
				if (_Level_dBu != value)
					{
					_Level_dBu = value;
					if (!this.__NoFire) this.FireCmd(0xAB6, DT._float, value);
					if (!this.__NoPresetValueChanged) this.PresetValueChanged = true;
					}
				}
			}
		#endregion

		#region Custom fileds

	
		public string Output_Identifier;

		#endregion

		public DataNoise(CModule module)
			: base(module)
			{
			this.__NoFire = true;
			// The level field is declared as a 16-bit integer limited to -100 through 36.
			TField field = DataTbl.Fields.AddNumericField("Level (dBu)",	"",MyNumericDataType.i16, -100, 36);
		


			this._Mute			= true	;
			this._Level_dBu	= -64	;



			this.Output_Identifier	= "";

			InitMask();

			this.__NoFire = false;
			}

		public override bool ReadDSP(BinaryReader rd, CReadArgs e)
			{
			if (!base.ReadDSP(rd, e)) return false;

			// The read order must match WriteDSP. Reading goes through the setters, so a changed
			// value fires its command unless __NoFire is set.
			this.Mute			= rd.ReadBoolean();
			this.Level_dBu	= rd.ReadDecimal();

			if (e.RWType == lbeRWType.file)
				{
				this.Output_Identifier = rd.ReadString();
				}

			return true;
			}
		public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
			{
			base.WriteDSP(wt, e);

			wt.Write(this._Mute);
			wt.Write(this._Level_dBu);

			if (e.RWType == lbeRWType.file)
				{
				wt.Write(this.Output_Identifier);
				}

			return true;
			}
		public override string GetInputIdentifier(int nIndex)
			{
			return this.Output_Identifier;
			}

		public override string GetOutputIdentifier(int nIndex)
			{
			return GetInputIdentifier(nIndex);
			}

		}
	}
