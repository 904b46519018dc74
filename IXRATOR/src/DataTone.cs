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
    /// Settings model for the test-tone generator: five numeric fields with their ranges, a single
    /// set of tone values, and a one-element recall mask per value.
    /// </summary>
    [Serializable]
    internal class DataTone : CDataBase
	{
		public DataTone(CModule module) : base(module)
		{
			// Suppress device commands while defaults are assigned. The private fields are set
			// directly anyway, so this guards any setter use added here.
			__NoFire = true;

			// The UI range is -100 to 36 dBu. The setters do not clamp, so values read back from a
			// stream are taken as stored.
			var myField = DataTbl.Fields.AddNumericField("Level (dBu)", "", MyNumericDataType.SINGLE, -100, 36);
			myField = DataTbl.Fields.AddNumericField("Frequency (Hz)", "", MyNumericDataType.SINGLE, 20, 20000);
			myField = DataTbl.Fields.AddNumericField("Start Frequency (Hz)", "", MyNumericDataType.SINGLE, 20, 20000);
                                myField = DataTbl.Fields.AddNumericField("Stop Frequency (Hz)", "", MyNumericDataType.SINGLE, 20, 20000);
			// Range 100 to 60000. The default of 500 below sits inside it.
			myField = DataTbl.Fields.AddNumericField("Time Interval", "", MyNumericDataType.SINGLE, 100, 60000);

			this._Mute = true;
                                this.Output_Identifier = "";
			this._Level_dBu = -64;
			this._Frequency_HZ = 1000;
			this._Sweep = false;
			this._Start_Frequency_HZ = 1000;
			this._Stop_Frequency_HZ = 1000;
			this._Sweep_Interval = "1 octave";
			this._Time_Interval = 500;

                                // The masks must exist before a preset can be cloned or restored.
                                // Every value starts as recalled.
                                InitMask();
			__NoFire = false;
		}

		// SPECIAL FUNCTIONS
		public override bool ReadDSP(BinaryReader rd, CReadArgs e)
		{
			// The field order here must match WriteDSP exactly. Output_Identifier is only present
			// in UI streams, so reading a stream with a different RWType than it was written with
			// shifts every later field.
			if (!base.ReadDSP(rd, e)) return false;

			// These go through the public setters, so each changed value fires its command unless
			// __NoFire is set, and marks PresetValueChanged.
			this.Mute = rd.ReadBoolean();
			if (e.RWType == lbeRWType.UI) {
				this.Output_Identifier = rd.ReadString();
			}
			this.Level_dBu = rd.ReadDecimal();
			this.Frequency_HZ = rd.ReadDecimal();
			this.Sweep = rd.ReadBoolean();
			this.Start_Frequency_HZ = rd.ReadDecimal();
			this.Stop_Frequency_HZ = rd.ReadDecimal();
			this.Sweep_Interval = rd.ReadString();
			this.Time_Interval = rd.ReadDecimal();

			return true;
		}

		public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
		{
			// The base result is not checked, unlike in ReadDSP.
			base.WriteDSP(wt, e);

			// Private fields are written directly so that writing never fires commands.
			wt.Write(this._Mute);
			if (e.RWType == lbeRWType.UI) {
				wt.Write(this.Output_Identifier);
			}
			wt.Write(this._Level_dBu);
			wt.Write(this._Frequency_HZ);
			wt.Write(this._Sweep);
			wt.Write(this._Start_Frequency_HZ);
			wt.Write(this._Stop_Frequency_HZ);
			wt.Write(this._Sweep_Interval);
			wt.Write(this._Time_Interval);

			return true;
		}

		bool _Mute;
		public bool Mute
		{
			get { return _Mute; }
			set {
				// Only a real change fires a command or flags the preset, so assigning the same
				// value is a no-op.
				if (_Mute != value) {
					_Mute = value;
					if (!__NoFire) FireCmd(2976, DT._bool, value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

                   /// <summary>
                   /// This is a plain field with no command and no mask, so presets never recall
                   /// it.
                   /// </summary>
                   public string Output_Identifier;

		decimal _Level_dBu;
		public decimal Level_dBu
		{
			get { return _Level_dBu; }
			set {
				if (_Level_dBu != value) {
					_Level_dBu = value;
					if (!__NoFire) FireCmd(2742, DT._float, value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		decimal _Frequency_HZ;
		public decimal Frequency_HZ
		{
			get { return _Frequency_HZ; }
			set {
				if (_Frequency_HZ != value) {
					_Frequency_HZ = value;
					if (!__NoFire) FireCmd(2351, DT._float, value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		bool _Sweep;
		public bool Sweep
		{
			get { return _Sweep; }
			set {
				if (_Sweep != value) {
					_Sweep = value;
					if (!__NoFire) FireCmd(3471, DT._bool, value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		decimal _Start_Frequency_HZ;
		public decimal Start_Frequency_HZ
		{
			get { return _Start_Frequency_HZ; }
			set {
				if (_Start_Frequency_HZ != value) {
					_Start_Frequency_HZ = value;
					if (!__NoFire) FireCmd(3469, DT._float, value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		decimal _Stop_Frequency_HZ;
		public decimal Stop_Frequency_HZ
		{
			get { return _Stop_Frequency_HZ; }
			set {
				if (_Stop_Frequency_HZ != value) {
					_Stop_Frequency_HZ = value;
					if (!__NoFire) FireCmd(3470, DT._float, value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		string _Sweep_Interval;
		public string Sweep_Interval
		{
			get { return _Sweep_Interval; }
			set {
				if (_Sweep_Interval != value) {
					_Sweep_Interval = value;
					if (!__NoFire) FireCmd(3472, DT._enum_Sweep_Interval, value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}

		decimal _Time_Interval;
		public decimal Time_Interval
		{
			get { return _Time_Interval; }
			set {
				if (_Time_Interval != value) {
					_Time_Interval = value;
					if (!__NoFire) FireCmd(3507, DT._float, value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}


		/// <summary>
		/// There is one identifier for the whole module, whatever the index.
		/// </summary>
		public override string GetInputIdentifier(int nIndex)
		{
			return Output_Identifier;
		}

		public override string GetOutputIdentifier(int nIndex)
		{
			return GetInputIdentifier(nIndex);
		}

		// 当前Tone 的 Mask
		public bool[] Mask_Mute;
		public bool[] Mask_Level_dBu;
		public bool[] Mask_Frequency_HZ;
		public bool[] Mask_Sweep;
		public bool[] Mask_Sweep_Interval;
		public bool[] Mask_Time_Interval;



		private void InitMask()
		{
			this.Mask_Mute = new bool[1];
			this.Mask_Level_dBu = new bool[1];
			this.Mask_Frequency_HZ = new bool[1];
			this.Mask_Sweep = new bool[1];
			this.Mask_Sweep_Interval = new bool[1];
			this.Mask_Time_Interval = new bool[1];

			this.TurnAllMask(true);
		}



		public override void TurnAllMask(bool on)
		{
			this.Mask_Mute[0] = on;
			this.Mask_Level_dBu[0] = on;
			this.Mask_Frequency_HZ[0] = on;
			this.Mask_Sweep[0] = on;
			this.Mask_Sweep_Interval[0] = on;
			this.Mask_Time_Interval[0] = on;
		}


		// 把自己clone出来变成preset
		public override CDataBase ClonePresetFromMe()
		{
			// The shallow copy shares the mask arrays with this instance. CopyMaskFrom below gives
			// the preset its own copies.
			DataTone preset = (DataTone)this.MemberwiseClone();
			preset.IsPreset = true;

			preset.CopyMaskFrom(this);

			return preset;
		}


		// 根据mask恢复自己
		public override void RestoreMeToMain(CDataBase coredata)
		{
			// The values are written to the main object's private fields, so restoring fires no
			// device commands and does not set PresetValueChanged.
			DataTone main = (DataTone)coredata;

			if (this.Mask_Mute[0]) main._Mute = this.Mute;
			if (this.Mask_Level_dBu[0]) main._Level_dBu = this.Level_dBu;
			if (this.Mask_Frequency_HZ[0]) main._Frequency_HZ = this.Frequency_HZ;
			if (this.Mask_Sweep[0]) main._Sweep = this.Sweep;

			// The sweep start and stop follow the frequency mask.
			if (this.Mask_Frequency_HZ[0]) main._Start_Frequency_HZ = this.Start_Frequency_HZ;
			if (this.Mask_Frequency_HZ[0]) main._Stop_Frequency_HZ = this.Stop_Frequency_HZ;
			if (this.Mask_Sweep_Interval[0]) main._Sweep_Interval = this.Sweep_Interval;
			if (this.Mask_Time_Interval[0]) main._Time_Interval = this.Time_Interval;
		}

		// 从dataPreset的Mask拷贝到自己，仅拷贝Mask
		public override void CopyMaskFrom(CDataBase dataPreset)
		{
			DataTone preset = (DataTone)dataPreset;

			this.Mask_Mute = Util.CloneBools(preset.Mask_Mute);
			this.Mask_Level_dBu = Util.CloneBools(preset.Mask_Level_dBu);
			this.Mask_Frequency_HZ = Util.CloneBools(preset.Mask_Frequency_HZ);
			this.Mask_Sweep = Util.CloneBools(preset.Mask_Sweep);
			this.Mask_Sweep_Interval = Util.CloneBools(preset.Mask_Sweep_Interval);
			this.Mask_Time_Interval = Util.CloneBools(preset.Mask_Time_Interval);
			this.MaskOn = preset.MaskOn;
		}
	}
}
