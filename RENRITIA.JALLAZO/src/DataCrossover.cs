/*
 * Holds the settings of one multi-way crossover module and keeps them in step with the device, the
 * preset system and the module's port layout. It stores per-band output on/off, level and
 * polarity, paired cutoff frequencies and filter slopes (NFreqs = 2 * Ways - 2), and an input
 * switch and level. Scalar setters send a command through FireCmd unless __NoFire is set, and mark
 * PresetValueChanged unless __NoPresetValueChanged is set. Presets are made with
 * ClonePresetFromMe, and RestoreMeToMain copies back only the values whose mask flag is true.
 * ReadDSP and WriteDSP share one field order, and the channel and link members map flat port
 * indexes to channel and band.
 */
using System;
using System.IO;
using Node;
using Node.Comm;
using RENRITIA.Utils;
using RENRITIA.DrawLib;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;

namespace RENRITIA.JALLAZO
{
	[Serializable]
	class DataCrossover : CDataBase
	{
		/// <summary>
		/// Upper limit for the input channel count; the ChannelCount setter clamps to it and the
		/// "Channel Count" field uses it as its maximum.
		/// </summary>
		protected const int C_Max_ChannelCount = 8;
		#region Mask Fields
		/// <summary>
		/// Mask arrays hold one flag per band (length Ways), one per cutoff (length NFreqs), or a
		/// single element for scalar settings; a true flag lets RestoreMeToMain copy that value
		/// from the preset.
		/// </summary>
		public bool[] Mask_Output;
		public bool[] Mask_Output_Level_dB;
		public bool[] Mask_Output_Polarity;

        public bool[] Mask_Cutoff_Frequency;
        public bool[] Mask_Filter_Type_Slope;

		public bool[] Mask_Input;
		public bool[] Mask_Input_Level_dB;

		public bool[] Mask_Synchronize_crossovers;

		/// <summary>
		/// Sizes the masks from Ways and NFreqs, so both must already be set; the constructor calls
		/// this last. All flags start true, so a new preset restores everything.
		/// </summary>
		void InitMask()
		{
			Mask_Output = new bool[Ways];
			Mask_Output_Level_dB = new bool[Ways];
			Mask_Output_Polarity = new bool[Ways];

			Mask_Cutoff_Frequency = new bool[NFreqs];
			Mask_Filter_Type_Slope = new bool[NFreqs];

			Mask_Input = new bool[1];
			Mask_Input_Level_dB = new bool[1];

			Mask_Synchronize_crossovers = new bool[1];

			TurnAllMask(true);
		}
		/// <summary>
		/// Writes indexes 0..Ways-1 and 0..NFreqs-1, so the mask arrays must be at least that long
		/// or an IndexOutOfRangeException is thrown.
		/// </summary>
		public override void TurnAllMask(bool on)
		{
			for (int nIndex = 0; nIndex < Ways; nIndex++)
			{
				Mask_Output[nIndex] = on;
				Mask_Output_Level_dB[nIndex] = on;
				Mask_Output_Polarity[nIndex] = on;
			}
			for (int nIndex = 0; nIndex < NFreqs; nIndex++)
			{
				Mask_Cutoff_Frequency[nIndex] = on;
				Mask_Filter_Type_Slope[nIndex] = on;
			}
			Mask_Input[0] = on;
			Mask_Input_Level_dB[0] = on;
			Mask_Synchronize_crossovers[0] = on;
		}
		#endregion
		#region PresetSaveDeploy
		/// <summary>
		/// MemberwiseClone alone would leave the clone holding the same collection objects as this
		/// instance, so each per-band collection is replaced by a copy built for the clone, and the
		/// masks are taken through CopyMaskFrom. Output_Identifier is not replaced and stays
		/// shared.
		/// </summary>
		public override CDataBase ClonePresetFromMe()
		{
			DataCrossover clone = (DataCrossover)this.MemberwiseClone();
			clone.IsPreset = true;

			#region  类型独有的

			clone.Output = Output.Clone(clone);
			clone.Output_Level_dB = Output_Level_dB.Clone(clone);
			clone.Output_Polarity = Output_Polarity.Clone(clone);
			clone.Cutoff_Frequency = Cutoff_Frequency.Clone(clone);
			clone.Filter_Type_Slope = Filter_Type_Slope.Clone(clone);

			#endregion

			clone.CopyMaskFrom(this);

			return clone;
		}
		/// <summary>
		/// coredata must be a DataCrossover whose arrays are at least as long as this preset's Ways
		/// and NFreqs, since those bounds index the target. Scalars are written to backing fields,
		/// which skips their FireCmd and PresetValueChanged side effects.
		/// </summary>
		public override void RestoreMeToMain(CDataBase coredata)
		{
			DataCrossover clone = (DataCrossover)coredata;

			for (int nIndex = 0; nIndex < Ways; nIndex++)
			{
				if (Mask_Output[nIndex]) clone.Output[nIndex] = this.Output[nIndex];
				if (Mask_Output_Level_dB[nIndex]) clone.Output_Level_dB[nIndex] = this.Output_Level_dB[nIndex];
				if (Mask_Output_Polarity[nIndex]) clone.Output_Polarity[nIndex] = this.Output_Polarity[nIndex];
			}

			for (int nIndex = 0; nIndex < NFreqs; nIndex++)
			{
				if (Mask_Cutoff_Frequency[nIndex]) clone.Cutoff_Frequency[nIndex] = this.Cutoff_Frequency[nIndex];
				if (Mask_Filter_Type_Slope[nIndex]) clone.Filter_Type_Slope[nIndex] = this.Filter_Type_Slope[nIndex];
			}
			if (Mask_Input[0]) clone._Input = this.Input;
			if (Mask_Input_Level_dB[0]) clone._Input_Level_dB = this.Input_Level_dB;

			if (Mask_Synchronize_crossovers[0]) clone._Synchronize_crossovers = this.Synchronize_crossovers;


			// Uses the target's resulting sync flag, and it also overwrites entries whose mask was
			// off. For example, with NFreqs 4, index 1 takes index 0's value and index 3 takes
			// index 2's value.
			if (clone._Synchronize_crossovers)
			{
				for (int i = 0; i < (NFreqs / 2); i++)
				{
					clone.Cutoff_Frequency[2 * i + 1] = clone.Cutoff_Frequency[2 * i];
					clone.Filter_Type_Slope[2 * i + 1] = clone.Filter_Type_Slope[2 * i];
				}
			}

		}



		/// <summary>
		/// dataPreset must be a DataCrossover. Each mask array is taken through Util.CloneBools,
		/// and MaskOn is copied as well.
		/// </summary>
		public override void CopyMaskFrom(CDataBase dataPreset)
		{
			DataCrossover preset = (DataCrossover)dataPreset;
			Mask_Output = Util.CloneBools(preset.Mask_Output);
			Mask_Output_Level_dB = Util.CloneBools(preset.Mask_Output_Level_dB);
			Mask_Output_Polarity = Util.CloneBools(preset.Mask_Output_Polarity);
			Mask_Cutoff_Frequency = Util.CloneBools(preset.Mask_Cutoff_Frequency);
			Mask_Filter_Type_Slope = Util.CloneBools(preset.Mask_Filter_Type_Slope);
			Mask_Input = Util.CloneBools(preset.Mask_Input);
			Mask_Input_Level_dB = Util.CloneBools(preset.Mask_Input_Level_dB);
			Mask_Synchronize_crossovers = Util.CloneBools(preset.Mask_Synchronize_crossovers);
			MaskOn = preset.MaskOn;
		}

		#endregion

		#region public fields
		/// <summary>
		/// Ways is the band count. NFreqs is 2 * Ways - 2, one pair of cutoffs for each boundary
		/// between adjacent bands; for example, 3 ways gives 4 cutoffs.
		/// </summary>
		public int Ways;
		public int NFreqs;
		public bool Is48;
		public int Sample_Rate_S_sec;
		/// <summary>
		/// The constructor sets this to Ways - 1.
		/// </summary>
		public int CurveIndex;

        private bool _Input;
        /// <summary>
        /// Acts only when the value changes: it sends command 2482 as a bool and flags the preset
        /// as changed, subject to the two suppression flags. While true, CheckingLinkSignal cancels
        /// every link.
        /// </summary>
        public bool Input
        {
            get { return _Input; }
            set
            {
                if (_Input != value)
                {
                    _Input = value;

                    if (!__NoFire)
                        FireCmd(2482, DT._bool, value);

                    if (!__NoPresetValueChanged)
                        PresetValueChanged = true;
                }
            }
        }
		public string Input_Identifier = "";

        private decimal _Input_Level_dB;
		/// <summary>
		/// Follows the same change-only pattern as Input, sending command 2578 as a float.
		/// </summary>
		public decimal Input_Level_dB
		{
			get { return _Input_Level_dB; }

			set
			{
				if (_Input_Level_dB != value)
				{
					_Input_Level_dB = value;

					if (!__NoFire) FireCmd(2578, DT._float, value);

					if (!__NoPresetValueChanged)
					{
						PresetValueChanged = true;
					}
				}
			}
		}
		/// <summary>
		/// These per-band collections are built in the constructor with this instance as owner, a
		/// base command id and a data type; the Output, level and polarity collections have length
		/// Ways, and the cutoff and slope collections have length NFreqs.
		/// </summary>
		public Bools Output;
		public Decimals Output_Level_dB;
		public string[] Output_Identifier;
		public Bools Output_Polarity;
		public Decimals Cutoff_Frequency;
		public Strings Filter_Type_Slope;
		private bool _Synchronize_crossovers;
		/// <summary>
		/// Follows the same change-only pattern, sending command 3473. When true, RestoreMeToMain
		/// copies each even cutoff and slope onto the odd entry after it.
		/// </summary>
		public bool Synchronize_crossovers
		{
			get
			{
				return _Synchronize_crossovers;
			}
			set
			{
				if (_Synchronize_crossovers != value)
				{
					_Synchronize_crossovers = value;

					if (!__NoFire)
						FireCmd(3473, DT._bool, value);

					if (!__NoPresetValueChanged)
						PresetValueChanged = true;
				}
			}
		}
		#endregion

		#region implement

		/// <summary>
		/// The getter returns Mono when there is no module, Stereo when nIn is 2, MultiChannel when
		/// nIn is 3 to 8, and Mono otherwise. The setter targets 1, 2 or 8 inputs and multiplies by
		/// the way count read from the module type, using 2 for any other type. For example,
		/// setting Stereo on a 3-way type gives 2 in and 6 out. ChangeInOutNum runs only if either
		/// count differs.
		/// </summary>
		public EnumChannelType ChannelType
		{
			get
			{
				if (Module == null)
					return EnumChannelType.Mono;

				int nIn = Module.ModuleProto.nIn;
				if (nIn == 2)
					return EnumChannelType.Stereo;
				else if (nIn >= 3 && nIn <= 8)
					return EnumChannelType.MultiChannel;
				else
					return EnumChannelType.Mono;
			}
			set
			{
				if (Module == null)
					return;

				EnumChannelType oldCountType = this.ChannelType;
				if (oldCountType == value)
					return;

				int nIn = Module.ModuleProto.nIn;
				int nOut = Module.ModuleProto.nOut;

				int newInCount = 1;
				int newOutCount = 1;

				switch (value)
				{
					case EnumChannelType.Mono:
						newInCount = 1;
						break;
					case EnumChannelType.Stereo:
						newInCount = 2;
						break;
					case EnumChannelType.MultiChannel:
						newInCount = 8;
						break;
				}

				newOutCount = newInCount * 2;

				EnumModuleType proType = Module.ModuleProto.ModuleType;

				if (proType == EnumModuleType.Crossover_2_Way_24
					|| proType == EnumModuleType.Crossover_2_Way_48)
				{
					newOutCount = newInCount * 2;
				}

				else if (proType == EnumModuleType.Crossover_3_Way_24
					|| proType == EnumModuleType.Crossover_3_Way_48)
				{
					newOutCount = newInCount * 3;
				}
				else if (proType == EnumModuleType.Crossover_4_Way_24
					|| proType == EnumModuleType.Crossover_4_Way_48)
				{
					newOutCount = newInCount * 4;
				}

				if ((nIn != newInCount) || (nOut != newOutCount))
				{
					Module.ChangeInOutNum(newInCount, newOutCount);
				}
			}
		}

		/// <summary>
		/// The setter clamps to 1..8, so 0 becomes 1 and 12 becomes 8. Outputs are inputs times the
		/// way count from the module type; for example, 3 channels on a 4-way type give 12 outputs.
		/// </summary>
		public int ChannelCount
		{
			get
			{
				if (Module == null)
					return 1;

				return Module.ModuleProto.nIn;
			}
			set
			{
				if (Module == null)
					return;

				int oldInCount = Module.ModuleProto.nIn;
				int oldOutCount = Module.ModuleProto.nOut;

				int newInCount = value;

				if (newInCount < 1)
					newInCount = 1;
				if (newInCount > DataCrossover.C_Max_ChannelCount)
					newInCount = DataCrossover.C_Max_ChannelCount;

				int newOutCount = newInCount * 2;
				EnumModuleType proType = Module.ModuleProto.ModuleType;

				if (proType == EnumModuleType.Crossover_2_Way_24 || proType == EnumModuleType.Crossover_2_Way_48)
				{
					newOutCount = newInCount * 2;
				}
				else if (proType == EnumModuleType.Crossover_3_Way_24 || proType == EnumModuleType.Crossover_3_Way_48)
				{
					newOutCount = newInCount * 3;
				}
				else if (proType == EnumModuleType.Crossover_4_Way_24 || proType == EnumModuleType.Crossover_4_Way_48)
				{
					newOutCount = newInCount * 4;
				}

				if ((oldInCount != newInCount) || (oldOutCount != newOutCount))
				{
					Module.ChangeInOutNum(newInCount, newOutCount);
				}
			}
		}

		/// <summary>
		/// __NoFire stays true for the whole setup, so the initial assignments send no commands; it
		/// is cleared at the end. The module's nPara is set to the way count.
		/// </summary>
		public DataCrossover(CModule module, int ways, bool is48)
			: base(module)
		{
			__NoFire = true;
			if (Module != null)
			{
				Module.ModuleProto.nPara = ways;
			}

			TField field = DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "", MyNumericDataType.Int32, 0, 0);
			field.EditorEnabled = false;

			#region 输入输出设置

			#region input
			field = DataTbl.Fields.AddNumericField("Input Level(dB)", "", MyNumericDataType.Single, -100, 12);
            #endregion
            #region output
            field = DataTbl.Fields.AddNumericField("Low Output Level (dB)", "", MyNumericDataType.Single, -100, 12);
			field = DataTbl.Fields.AddNumericField("Mid Output Level (dB)", "", MyNumericDataType.Single, -100, 12);
			field = DataTbl.Fields.AddNumericField("High Output Level (dB)", "", MyNumericDataType.Single, -100, 12);
			field = DataTbl.Fields.AddNumericField("Low Mid Output Level (dB)", "", MyNumericDataType.Single, -100, 12);
			field = DataTbl.Fields.AddNumericField("Mid High Output Level (dB)", "", MyNumericDataType.Single, -100, 12);
			#endregion

			#endregion

			#region 通道设置

			field = DataTbl.Fields.AddNumericField("Low LP Cutoff Frequency", "", MyNumericDataType.Single, (float)20, (float)20000);
            field.EditorIncrement = new decimal(200);
			field = DataTbl.Fields.AddNumericField("Low Mid LP Cutoff Frequency", "", MyNumericDataType.Single, (float)20, (float)20000);
			field.EditorIncrement = new decimal(200);
			field = DataTbl.Fields.AddNumericField("Mid LP Cutoff Frequency", "", MyNumericDataType.Single, (float)20, (float)20000);
			field.EditorIncrement = new decimal(200);
			field = DataTbl.Fields.AddNumericField("Mid High LP Cutoff Frequency", "", MyNumericDataType.Single, (float)20, (float)20000);
			field.EditorIncrement = new decimal(200);
			field = DataTbl.Fields.AddNumericField("High LP Cutoff Frequency", "", MyNumericDataType.Single, (float)20, (float)20000);
			field.EditorIncrement = new decimal(200);


			field = DataTbl.Fields.AddNumericField("Low Mid HP Cutoff Frequency", "", MyNumericDataType.Single, (float)20, (float)20000);
			field.EditorIncrement = new decimal(200);
			field = DataTbl.Fields.AddNumericField("Mid HP Cutoff Frequency", "", MyNumericDataType.Single, (float)20, (float)20000);
			field.EditorIncrement = new decimal(200);
			field = DataTbl.Fields.AddNumericField("Mid High HP Cutoff Frequency", "", MyNumericDataType.Single, (float)20, (float)20000);
			field.EditorIncrement = new decimal(200);
			field = DataTbl.Fields.AddNumericField("High HP Cutoff Frequency", "", MyNumericDataType.Single, (float)20, (float)20000);
            field.EditorIncrement = new decimal(200);
			#endregion

			#region 界面自定义设置，通道类型和数量
			field = DataTbl.Fields.AddNumericField("Channel Type", "", MyNumericDataType.UInt8, 0, 0);
			field.EditorTypeOnPropertyGrid = MyEditorType.ComboBox;
			EnumChannelType emType = EnumChannelType.Mono;
			// Adds one combo item for each enum value from Mono through MultiChannel, stepping by
			// increment, so it depends on those values being consecutive.
			while (emType <= EnumChannelType.MultiChannel)
			{
				field.ComboBoxFillItems.Add((int)emType, emType.ToString(), "");
				emType = ++emType;
			}

			field = DataTbl.Fields.AddNumericField("Channel Count", "", MyNumericDataType.Int32, 1, DataCrossover.C_Max_ChannelCount);

			#endregion

			#region systeminit

			Ways = ways;
			NFreqs = (2 * Ways - 2);
			Is48 = is48;
			Sample_Rate_S_sec = 48000;
			CurveIndex = Ways - 1;

			_Input = false;
			_Input_Level_dB = 0;
			Input_Identifier = "Input";

			Output = new Bools(Ways, this, 2170, DT._bool);
			Output_Level_dB = new Decimals(Ways, this, 2174, DT._float);
			Output_Identifier = new string[ways];
			Output_Polarity = new Bools(Ways, this, 2178, DT._bool);

			Cutoff_Frequency = new Decimals(NFreqs, this, 2158, DT._float);
			Filter_Type_Slope = new Strings(NFreqs, this, 2164, DT._enum_Filter_Type_Slope2);

			_Synchronize_crossovers = true;

			// Names come out as Low/High for 2 ways, Low/Mid/High for 3 ways, and Low/Low Mid/Mid
			// High/High for 4 ways. With more ways, every middle band after index 1 is named "Mid
			// High".
			for (int i = 0; i < Ways; i++)
			{
				Output[i] = false;
				Output_Level_dB[i] = 0;
				Output_Polarity[i] = false;

				if (i == 0)
					Output_Identifier[i] = "Low";
				else if (i == Ways - 1)
					Output_Identifier[i] = "High";
				else
				{
					if (i == 1)
					{
						if (Ways == 3)
							Output_Identifier[i] = "Mid";
						else
							Output_Identifier[i] = "Low Mid";
					}
					else
						Output_Identifier[i] = "Mid High";
				}

			}
			// Each pair of a crossover point starts with the same value. The final branch writes
			// indexes up to 5, so it needs NFreqs of at least 6, which means Ways of at least 4.
			if (Ways == 2)
			{
				Cutoff_Frequency[0] = Cutoff_Frequency[1] = 1000;
			}
			else if (Ways == 3)
			{
				Cutoff_Frequency[0] = Cutoff_Frequency[1] = 250;
				Cutoff_Frequency[2] = Cutoff_Frequency[3] = 2500;
			}
			else
			{
				Cutoff_Frequency[0] = Cutoff_Frequency[1] = 160;
				Cutoff_Frequency[2] = Cutoff_Frequency[3] = 800;
				Cutoff_Frequency[4] = Cutoff_Frequency[5] = 4000;
			}

			for (int i = 0; i < NFreqs; i++)
			{
				Filter_Type_Slope[i] = "L-R 24";
			}
			#endregion

			InitMask();

			__NoFire = false;
		}

		/// <summary>
		/// Clamps a proposed cutoff between the neighbouring pairs and never looks at its own
		/// partner. Odd indexes read their left bound from i-2 and i-3 and their right bound from
		/// i+1 and i+2; even indexes read left from i-1 and i-2 and right from i+2 and i+3. The
		/// left bound is the larger of the left pair and the right bound is the smaller of the
		/// right pair. For example, with NFreqs 4 and index 2, leftF is max(C[1], C[0]) and the
		/// right side is out of range, so freqMax stays 20000.
		/// </summary>
		public decimal LimitFreqScope(int freqIndex, decimal freq)
		{
			int nLeftIndex = 0;
			int nLeftIndexOther = 0;
			int nRightIndex = 0;
			int nRightIndexOther = 0;

			if ((freqIndex % 2) == 1)
			{
				nLeftIndex = freqIndex - 2;
				nLeftIndexOther = freqIndex - 3;
				nRightIndex = freqIndex + 1;
				nRightIndexOther = freqIndex + 2;
			}
			else
			{
				nLeftIndex = freqIndex - 1;
				nLeftIndexOther = freqIndex - 2;
				nRightIndex = freqIndex + 2;
				nRightIndexOther = freqIndex + 3;
			}

			decimal leftF = decimal.MinValue;
			decimal rightF = decimal.MaxValue;


			if (nLeftIndex >= 0)
				leftF = Cutoff_Frequency[nLeftIndex];
			if (nLeftIndexOther >= 0)
				leftF = Math.Max(Cutoff_Frequency[nLeftIndexOther], leftF);

			if (nRightIndex < NFreqs)
				rightF = Cutoff_Frequency[nRightIndex];
			if (nRightIndexOther < NFreqs)
				rightF = Math.Min(Cutoff_Frequency[nRightIndexOther], rightF);

			decimal freqMin = 20;
			decimal freqMax = 20000;

			// When there is no left neighbour, leftF stays decimal.MinValue and the lower limit
			// stays 20; a right neighbour at 20000 or above leaves the upper limit at 20000.
			if (leftF > 0)
			{
				freqMin = (decimal)(ControlGraphFreqBase.FreqRightCol((double)leftF));
			}
			if (rightF < 20000)
			{
				freqMax = (decimal)(ControlGraphFreqBase.FreqLeftCol((double)rightF));
			}

			if (freq < freqMin)
				freq = freqMin;
			if (freq > freqMax)
				freq = freqMax;

			return freq;
		}

		#endregion

		#region ReadWriteDsp

		/// <summary>
		/// Returns false before reading anything if the base read fails. The read order must match
		/// WriteDSP exactly, and identifiers are present only in RW mode. Ways and NFreqs are
		/// overwritten from the stream while the masks keep their constructed sizes. Input,
		/// Input_Level_dB and Synchronize_crossovers go through their setters, so changed values
		/// can fire commands unless __NoFire is set.
		/// </summary>
		public override bool ReadDSP(BinaryReader rd, CReadArgs e)
		{
			if (!base.ReadDSP(rd, e))
				return false;

			Ways = rd.ReadInt32();//0
			NFreqs = rd.ReadInt32();//1
			Is48 = rd.ReadBoolean();//2
			Sample_Rate_S_sec = rd.ReadInt32();//3
			Input = rd.ReadBoolean();//4
			Input_Level_dB = rd.ReadDecimal();//5

            if (e.RWType == lbeRWType.RW)
            {
                Input_Identifier = rd.ReadString();//6
            }


			Output.ReadDSP(rd, e);//7 8 9 10 11 12 13 14 15 16 17 18
			Output_Level_dB.ReadDSP(rd, e);//19  20 21 22 23 24
			if (e.RWType == lbeRWType.RW)
			{
				Output_Identifier = ReadWriteHelper.ReadStringArray(rd); ;//25 26 27
			}
			Output_Polarity.ReadDSP(rd, e);//28 29 30 31 32 33
			Cutoff_Frequency.ReadDSP(rd, e);//34 35 36 37 38 39 40 41 42 43 44
			Filter_Type_Slope.ReadDSP(rd, e);//45 46 47 48 49 50 51 52 53 54 55
			Synchronize_crossovers = rd.ReadBoolean();//56

			return true;
		}

		/// <summary>
		/// Writes backing fields directly, ignores the base result and returns true in every case.
		/// </summary>
		public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
		{
			base.WriteDSP(wt, e);

			wt.Write(Ways);//0
			wt.Write(NFreqs);//1
			wt.Write(Is48);//2
			wt.Write(Sample_Rate_S_sec);//3
			wt.Write(_Input);//4
			wt.Write(_Input_Level_dB);//5

			if (e.RWType == lbeRWType.RW)
			{
				wt.Write(Input_Identifier);//6
			}

			Output.WriteDSP(wt, e);//7 8 9 10 11 12 13 14 15 16 17 18
			Output_Level_dB.WriteDSP(wt, e);//19  20 21 22 23 24

			if (e.RWType == lbeRWType.RW)
			{
				ReadWriteHelper.WriteStringArray(wt, Output_Identifier);//25 26 27
			}

			Output_Polarity.WriteDSP(wt, e);//28 29 30 31 32 33
			Cutoff_Frequency.WriteDSP(wt, e);//34 35 36 37 38 39 40 41 42 43 44
			Filter_Type_Slope.WriteDSP(wt, e);//45 46 47 48 49 50 51 52 53 54 55
			wt.Write(_Synchronize_crossovers);//56


			return true;
		}
		#endregion

		#region link
		//检查连接信号线
		public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
		{
			base.CheckingLinkSignal(sender, e);

			// An enabled Input cancels every link regardless of index.
			bool oldInput = this.Input;
			if (oldInput)
			{
				e.Cancel = true;
			}
			else
			{
				int count = this.Module.ModuleProto.nIn;

				// A count of zero or less cancels the link before the modulo below could divide by
				// zero.
				if (count <= 0)
				{
					e.Cancel = true;
				}
				else
				{
					//通道数从1到8
					int inputLinkIndex = e.OutputLinkIndex % count;

					//如果输入通道号与输出对应通道号相同
					if (e.InputLinkIndex == inputLinkIndex)
					{
						// The band index is the output link index divided by the channel count. The link is cancelled
						// when that band's Output flag is true, so only bands whose flag is false
						// accept a link.
						int num2 = e.OutputLinkIndex / count;
						bool bCanLink = Output[num2];
						e.Cancel = bCanLink;
					}
					else
					{
						e.Cancel = true;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Appends the way count and the Is48 flag to the base key, for example "3False", so the
		/// key varies with both settings.
		/// </summary>
		public override string DSPCheckingKey()
		{
			string s = Ways.ToString() + Is48.ToString();
			return base.DSPCheckingKey() + s;
		}

		/// <summary>
		/// Index 0 gives "Input 1".
		/// </summary>
		public override string GetInputIdentifier(int nIndex)
		{
			string name = " " + (nIndex + 1).ToString();
			return Input_Identifier + name;
		}

		/// <summary>
		/// Splits a flat output index into channel and band. For example, with ChannelCount 2 and 3
		/// ways, index 5 gives channel 1 and band 2, which returns "High 2". A band beyond
		/// Output_Identifier returns an empty string.
		/// </summary>
		public override string GetOutputIdentifier(int nIndex)
		{
			int count = this.ChannelCount;

			if (count < 1)
				count = 1;

			int num3 = nIndex % count; //2路输出时（低通，高通，双路输出）下标为1通道,3路输出时（低通，中通和高通，3路输出）下班为2通道
			int num4 = ((nIndex - num3) / count); //2路输出时为0（低通）或1（高通），3路输出为0（低通），1（中通），2（高通）
			string str2 = " " + (num3 + 1).ToString(); 
			if ((num4 >= 0) && (num4 < Output_Identifier.Length))
				return Output_Identifier[num4] + str2;
			else
				return "";
		}
	}
}
