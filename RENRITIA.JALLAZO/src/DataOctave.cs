/*
 * Holds a graphic equalizer's settings: gain and bypass per band, a global bypass, band names and
 * fixed center frequencies. The band layout comes from one of three static frequency tables chosen
 * by module type: 31 bands for 1/3 octave, 15 for 2/3 octave and 10 otherwise. ResizeCoreData
 * rebuilds all band data when the module type changes. Channel type and count are derived from the
 * module's input count, and setting them requests equal input and output counts from the module.
 */
using System;
using System.IO;
using Node;
using Node.Comm;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
	{
	[Serializable]
	class DataOctave : CDataBase
		{
		#region Mask

		public bool[] Mask_Filter_Gain_dB	;
		public bool[] Mask_Bypass_Band		;
		public bool[] Mask_Bypass_All		;

		/// <summary>
		/// This is the count requested for MultiChannel and the upper clamp for the ChannelCount
		/// setter.
		/// </summary>
		protected const int C_Max_ChannelCount = 8;

		/// <summary>
		/// Band masks are sized by N, so N must be set before this runs. Bypass_All has a single
		/// entry.
		/// </summary>
		void InitMask()
			{
			Mask_Filter_Gain_dB	= new bool[N];
			Mask_Bypass_Band		= new bool[N];
			Mask_Bypass_All		= new bool[1];
			TurnAllMask(true);
			}
		public override void TurnAllMask(bool on)
			{
			for (int n = 0; n < N; ++n)
				{
				Mask_Filter_Gain_dB[n]	= on;
				Mask_Bypass_Band[n]		= on;
				}
			Mask_Bypass_All[0]		= on;
			}
		/// <summary>
		/// Replaces the preset's Filter_Gain_dB and Bypass_Band with Clone results bound to the
		/// preset. Center_Frequence_HZ, Band and Freqs stay shared with this object through
		/// MemberwiseClone.
		/// </summary>
		public override CDataBase ClonePresetFromMe()
			{
			var preset = (DataOctave)this.MemberwiseClone();
			preset.IsPreset		= true;
			preset.Filter_Gain_dB	= Filter_Gain_dB.Clone(preset);	//clone是浅克隆。
			preset.Bypass_Band		= Bypass_Band.Clone(preset);	//clone是浅克隆。
			preset.CopyMaskFrom(this);
			return preset;
			}

		/// <summary>
		/// Band values go through the main object's containers, while Bypass_All is written to its
		/// backing field, skipping its setter. Each value is copied only when its mask entry is
		/// true.
		/// </summary>
		public override void RestoreMeToMain(CDataBase coredata)
			{
			var dataMain = (DataOctave)coredata;
			for (int n = 0; n < N; ++n)
				{
				if (Mask_Filter_Gain_dB[n])	 dataMain.Filter_Gain_dB[n]	= Filter_Gain_dB[n];
				if (Mask_Bypass_Band[n])		 dataMain.Bypass_Band[n]		= Bypass_Band[n];
				}
			if (Mask_Bypass_All[0])		 dataMain._Bypass_All		= Bypass_All;
			}
		public override void CopyMaskFrom(CDataBase dataPreset)
			{
			var octave = (DataOctave)dataPreset;

			this.Mask_Filter_Gain_dB	= Util.CloneBools(octave.Mask_Filter_Gain_dB);
			this.Mask_Bypass_Band		= Util.CloneBools(octave.Mask_Bypass_Band);
			this.Mask_Bypass_All		= Util.CloneBools(octave.Mask_Bypass_All);

			this.MaskOn = octave.MaskOn;
			}

		#endregion

		#region Fields

		public int		N;
		public int		BandIndex;
		public string[]	Band;
		public Decimals	Center_Frequence_HZ;
		public Decimals	Filter_Gain_dB;
		public Bools	Bypass_Band;
		private bool _Bypass_All = false;

		public bool Bypass_All
			{
			get { return _Bypass_All; }
			set
				{
				if (_Bypass_All != value)
					{
					_Bypass_All = value;
					if (!this.__NoFire) this.FireCmd(0x6A, DT._bool, value);
					if (!this.__NoPresetValueChanged) this.PresetValueChanged = true;
					}
				}
			}


		/// <summary>
		/// Any string other than the names of Stereo and MultiChannel selects Mono. ChannelType is
		/// set only when the result differs from the current type.
		/// </summary>
		public string ChannelTypeString
			{
			get
				{
				return this.ChannelType.ToString();
				}
			set
				{
				EnumChannelType t = ChannelType;
				EnumChannelType v = EnumChannelType.Mono;
				if (value == EnumChannelType.Stereo.ToString()) v = EnumChannelType.Stereo;
				else if (value == EnumChannelType.MultiChannel.ToString()) v = EnumChannelType.MultiChannel;
				else v = EnumChannelType.Mono;

				if (t != v)
					{
					ChannelType = v;
					}
				}
			}
		#endregion

		#region Custom Properties

		public EnumChannelType ChannelType
			{
			get
				{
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
			// Mono requests 1 in and 1 out, Stereo 2 and 2, and MultiChannel C_Max_ChannelCount
			// for both. Nothing happens without a module or when the derived type already matches:
			// a module with 5 inputs is already MultiChannel, so asking for MultiChannel does not
			// resize it to 8.
			set
				{
				if (Module == null) return;

				EnumChannelType t = ChannelType;
				if (t == value) return;

				int nin = Module.ModuleProto.nIn;
				int nout = Module.ModuleProto.nOut;

				int requestin = 1;
				int requestout = 1;
				switch (value)
					{
					case EnumChannelType.Mono:
						requestin = 1;
						requestout = 1;
						break;
					case EnumChannelType.Stereo:
						requestin = 2;
						requestout = 2;
						break;
					case EnumChannelType.MultiChannel:
						requestin = C_Max_ChannelCount;
						requestout = C_Max_ChannelCount;
						break;
					}
				if (nin != requestin || nout != requestout)
					{
					Module.ChangeInOutNum(requestin, requestout);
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
			// The request is clamped to 1 through C_Max_ChannelCount, and outputs always equal
			// inputs; for example, 20 becomes 8.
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

		public string Channel_Identifier;
		public bool ShowDragPoints;
		public bool ShowSingleBandCurve;

		/// <summary>
		/// Freqs is assigned one of these arrays by reference, so every instance using the same
		/// table shares that array.
		/// </summary>
		static decimal[] Freqs_1_3 = new decimal[] { 20m, 25m, 31.5m, 40m,		//0	1	2	3
																				50m, 63m, 80m, 100m,			//4	5	6	7
																				125m, 160m, 200m, 250m,			//8	9	10	11
																				315m, 400m, 500m, 630m,			//12	13	14	15
																				800m, 1000m, 1250m, 1600m,		//16	17	18	19
																				2000m, 2500m, 3150m, 4000m,		//20	21	22	23
																				5000m, 6300m, 8000m, 10000m,	//24	25	26	27
																				12500m, 16000m, 20000m };		//28	29	30

		static decimal[] Freqs_2_3	= new decimal[] { 25m, 40m, 63m, 100m,		//0	1	2	3
																				160m, 250m, 400m, 630m,			//4	5	6	7
																				1000m, 1600m, 2500m, 4000m,		//8	9	10	11
																				6300m, 10000m, 16000m };			//12	13	14
		static decimal[] Freqs_1		= new decimal[] { 31.5m, 63, 125, 250,			//0	1	2	3
																				500, 1000, 2000, 4000,			//4	5	6	7
																				8000, 16000 };					//8	9


		public decimal[] Freqs;

		/// <summary>
		/// Not serialized, so after binary deserialization it holds the enum's default value until
		/// ResizeCoreData compares it with the module's type.
		/// </summary>
		[NonSerialized]
		private EnumModuleType m_octaveType;
		#endregion

		public DataOctave(CModule module, EnumModuleType octaveType)
			: base(module)
			{
			this.__NoFire = true;
			m_octaveType = octaveType;
			// The sample rate and both center frequency fields have a 0 to 0 range with editing
			// turned off. The gain field allows -30 to 15 dB in steps of 0.1.
			TField field = DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "", MyNumericDataType.u32, 0, 0);
			field.EditorEnabled = false;
			field = DataTbl.Fields.AddNumericField("Center Frequence (Hz)", "", MyNumericDataType.i16, 0, 0);
			field.EditorEnabled = false;
			field = DataTbl.Fields.AddNumericField("Center Freq. (Hz)", "", MyNumericDataType.i16, 0, 0);
			field.EditorEnabled = false;
			field = DataTbl.Fields.AddNumericField("Filter Gain (dB)", "", MyNumericDataType.i16, -30, 15);
			field.EditorIncrement = 0.1m;
			field.DecimalCount = 1;
			field = DataTbl.Fields.AddNumericField("Channel Type", "", MyNumericDataType.u8, 0, 0);
			field.EditorTypeOnPropertyGrid = MyEditorType.ComboBox;
			// Steps the enum from Mono through MultiChannel, adding one combo item per value in
			// that numeric range.
			for (EnumChannelType i = EnumChannelType.Mono; i <= EnumChannelType.MultiChannel; ++i)
				{
				field.ComboBoxFillItems.Add((int)i, i.ToString(), "");
				}
			field = DataTbl.Fields.AddNumericField("Channel Count", "", MyNumericDataType.u32, 1, 8);

			if (octaveType == EnumModuleType.Equalizer_Octave_1_3)
				{
				this.Freqs = Freqs_1_3;
				}
			else if (octaveType == EnumModuleType.Equalizer_Octave_2_3)
				{
				this.Freqs = Freqs_2_3;
				}
			else
				{
				this.Freqs = Freqs_1;
				}
			// N follows the chosen table, so every per-band array below and the masks get one
			// entry per frequency.
			N = Freqs.Length;
			this.BandIndex		= 0	;

			Band = new string[N];
			Center_Frequence_HZ	= new Decimals(N, this, 0x8B, DT._float)	;
			Filter_Gain_dB		= new Decimals(N, this, 0x8CD, DT._float)	;
			Bypass_Band			= new Bools(N, this, 0x6B, DT._bool)		;

			this.Channel_Identifier = "";
			this.ShowDragPoints = true;
			this.ShowSingleBandCurve = true;

			for (int n = 0; n < N; n++)
				{
				Band[n]					= "Band " + (n + 1).ToString()	;
				Center_Frequence_HZ[n]	= Freqs[n]					;
				Filter_Gain_dB[n]		= 0;
				Bypass_Band[n]			= false						;
				}

			InitMask();

			this.__NoFire = false;
			}
		/// <summary>
		/// Does nothing unless the module's type differs from m_octaveType. Otherwise it picks the
		/// new table and rebuilds the bands with gain 0, bypass off, BandIndex 0 and all masks on,
		/// so earlier band settings are lost.
		/// </summary>
		public override void ResizeCoreData()
			{
			EnumModuleType newType = this.Module.ModuleProto.ModuleType;
			if (this.m_octaveType != newType)
				{
				m_octaveType = newType;
				if (m_octaveType == EnumModuleType.Equalizer_Octave_1_3)
					{
					this.Freqs = Freqs_1_3;
					}
				else if (m_octaveType == EnumModuleType.Equalizer_Octave_2_3)
					{
					this.Freqs = Freqs_2_3;
					}
				else
					{
					this.Freqs = Freqs_1;
					}
				N = Freqs.Length;


				Band = new string[N];
				Center_Frequence_HZ = new Decimals(N, this, 0x8B, DT._float);
				Filter_Gain_dB = new Decimals(N, this, 0x8CD, DT._float);
				Bypass_Band = new Bools(N, this, 0x6B, DT._bool);

				for (int n = 0; n < N; n++)
					{
					Band[n] = "Band " + (n + 1).ToString();
					Center_Frequence_HZ[n] = Freqs[n];
					Filter_Gain_dB[n] = 0;
					Bypass_Band[n] = false;
					}
				this.BandIndex = 0;
				InitMask();
				}
			}

		public override bool ReadDSP(BinaryReader rd, CReadArgs e)
			{
			if (!base.ReadDSP(rd, e)) return false;

			/*注意,设置N要在Filter_Gain_dB、Bypass_Band初始化之前
			 */
			this.N			= rd.ReadInt32();
			if (e.RWType == lbeRWType.file)
				{
				this.BandIndex	= rd.ReadInt32();
				this.Band = ReadWriteHelper.ReadStringArray(rd);
				}

			Center_Frequence_HZ.ReadDSP(rd, e);
			Filter_Gain_dB.ReadDSP(rd, e);
			Bypass_Band.ReadDSP(rd, e);
			this.Bypass_All = rd.ReadBoolean();

			if (e.RWType == lbeRWType.file)
				{
				this.Channel_Identifier = rd.ReadString();
				}
			this.ShowDragPoints	= rd.ReadBoolean();
			this.ShowSingleBandCurve = rd.ReadBoolean();

			// Freqs is replaced by the array read from the stream rather than reselected from
			// m_octaveType.
			this.Freqs = ReadWriteHelper.ReadDecimalArray(rd);
			return true;
			}
		public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
			{
			base.WriteDSP(wt, e);

			wt.Write(this.N);
			if (e.RWType == lbeRWType.file)
				{
				wt.Write(this.BandIndex);
				ReadWriteHelper.WriteStringArray(wt, this.Band);
				}
			Center_Frequence_HZ.WriteDSP(wt, e);
			Filter_Gain_dB.WriteDSP(wt, e);
			Bypass_Band.WriteDSP(wt, e);
			wt.Write(this._Bypass_All);

			if (e.RWType == lbeRWType.file)
				{
				wt.Write(Channel_Identifier);
				}
			wt.Write(this.ShowDragPoints);
			wt.Write(this.ShowSingleBandCurve);
			ReadWriteHelper.WriteDecimalArray(wt, this.Freqs);
			return true;
			}
		/// <summary>
		/// Appends the table name to the base key, so the three band layouts give different keys.
		/// </summary>
		public override string DSPCheckingKey()
			{
			string s = "";
			if (m_octaveType == EnumModuleType.Equalizer_Octave_1_3)
				{
				s = "Freqs_1_3";
				}
			else if (m_octaveType == EnumModuleType.Equalizer_Octave_2_3)
				{
				s = "Freqs_2_3";
				}
			else
				{
				s = "Freqs_1";
				}
			return base.DSPCheckingKey() + s;
			}
		public override string GetInputIdentifier(int nIndex)
			{
			return this.Channel_Identifier;
			}

		public override string GetOutputIdentifier(int nIndex)
			{
			return GetInputIdentifier(nIndex);
			}
		public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
			{
			base.CheckingLinkSignal(sender, e);


			// The base result is overridden: only links whose input and output indices match are
			// allowed.
			if (e.InputLinkIndex == e.OutputLinkIndex)
				e.Cancel = false;
			else
				e.Cancel = true;
			}

		}
	}
