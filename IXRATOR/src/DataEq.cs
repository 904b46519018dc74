/*
 * Holds the settings of an N-band equalizer: per-band centre frequency, gain, bandwidth and
 * bypass, plus a global bypass and two display flags. The constructor spreads the centre
 * frequencies geometrically. ResizeCoreData rebuilds the band collections when the module's
 * parameter count differs from N, and ResizeMask then brings the per-band masks to N. Settings are
 * streamed in a fixed order, with names and the channel identifier only in rwUsr mode. Presets are
 * cloned and restored under masks, and the band count is appended to the DSP checking key.
 */
using System;
using RENRITIA.Utils;
using Node;
using Node.Comm;
using System.IO;

namespace IXRATOR
{
	[Serializable]
	class DataEq : CDataBase
	{
		public int
			N,
			BandIndex,
			Sample_Rate_S_sec;
		public string[]
			Band;
		public Decimals
			Center_Frequence_HZ,
			Filter_Gain_dB,
			Bandwidth_octaves;
		public Bools
			Bypass_Band;
		bool
			_Bypass_All;
		public string
			Channel_Identifier;

		/// <summary>
		/// Display flags are streamed in every mode, not only rwUsr.
		/// </summary>
		public bool
			ShowDragPoints,
			ShowSingleBandCurve;

		/// <summary>
		/// The band masks hold N entries, while Mask_Bypass_All keeps a single entry.
		/// </summary>
		public bool[]
			Mask_Center_Frequence_HZ,
			Mask_Filter_Gain_dB,
			Mask_Bandwidth_octaves,
			Mask_Bypass_Band,
			Mask_Bypass_All;

		public bool Bypass_All
		{
			get
			{
				return _Bypass_All;
			}
			set
			{
				if (_Bypass_All != value)
				{
					_Bypass_All = value;
					if (!__NoFire) FireCmd(106, (DT._bool), value);
					if (!__NoPresetValueChanged) PresetValueChanged = true;
				}
			}
		}


		public DataEq(CModule module, int n)
			: base(module)
		{

			__NoFire = true;

			TField f;
			// The sample-rate field has range 0 to 0 and its editor is disabled.
			f = DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "", MyNumericDataType.ndt_Long, 0, 0);
			f.EditorEnabled = false;
			f = DataTbl.Fields.AddNumericField("Center Frequence (Hz)", "", MyNumericDataType.ndt_Single, 20, 20e3f);
			f.EditorIncrement = 10;
			f.DecimalCount = 2;
			f = DataTbl.Fields.AddNumericField("Bandwidth (octaves)", "", MyNumericDataType.ndt_Single, 0.01f, 4);
			f.EditorIncrement = 0.01M;
			f.DecimalCount = 3;
			f = DataTbl.Fields.AddNumericField("Filter Gain (dB)", "", MyNumericDataType.ndt_Single, -30, 15);
			f.EditorIncrement = 0.1M;
			f.DecimalCount = 1;

			N = n;

			BandIndex = 0;
			Sample_Rate_S_sec = 48000;
			Band = new string[n];
			Center_Frequence_HZ = new Decimals(N, this, 139, DT._float);
			Filter_Gain_dB = new Decimals(N, this, 2253, DT._float);
			Bandwidth_octaves = new Decimals(N, this, 41, DT._float);
			Bypass_Band = new Bools(N, this, 107, DT._bool);

			_Bypass_All = false;
			Channel_Identifier = "";

			ShowDragPoints = true;
			ShowSingleBandCurve = true;

			for (int i = 0; i < n; i++)
			{
				Band[i] = "Band " + (i + 1).ToString();
				// new decimal(5, 0, 0, false, 1) is 0.5, so each band starts at 0.5 octaves and 0
				// dB gain.
				Bandwidth_octaves[i] = new decimal(5, 0, 0, false, 1);
				Filter_Gain_dB[i] = decimal.Zero;
				Bypass_Band[i] = false;

                // Frequencies run geometrically between 16 Hz and 16 × 1562.5 = 25000 Hz, both
                // ends excluded, and are truncated to whole hertz. For example, N = 3 gives
                // exponents 0.25, 0.5 and 0.75, which yield about 100, 632 and 3976 Hz.
                double freq = 16 * Math.Pow(1562.5, (i + 1.0) / (N + 1));
				Center_Frequence_HZ[i] = (decimal)(int)freq;
			}

			InitMask();

			__NoFire = false;
		}

		public override void ResizeCoreData()
		{
			int n = Module.ModuleProto.nPara;

			// Nothing happens when the counts match. Otherwise BandIndex resets to 0, Band uses
			// "Band X" as its fill, and the centre frequencies get a spread recomputed for n.
			// Masks are untouched here, so ResizeMask must follow, because TurnAllMask and
			// RestoreMeToMain index every band mask up to N.
			if (N != n)
			{
				BandIndex = 0;

				Util.ResizeTo(ref Band, n, "Band X");

                decimal[] arr = new decimal[n];
                for (int i = 0; i < n; i++)
                    arr[i] = (decimal)(int)(16 * Math.Pow(1562.5, (i + 1.0) / (n + 1)));
                Center_Frequence_HZ.ResizeTo(n, arr);
				Filter_Gain_dB.ResizeTo(n);
				Bandwidth_octaves.ResizeTo(n, new decimal(5, 0, 0, false, 1));
				Bypass_Band.ResizeTo(n, false);

				// N changes only after every collection has been resized.
				N = n;
			}
		}

		public override bool ReadDSP(BinaryReader rd, CReadArgs e)
		{
			if (!base.ReadDSP(rd, e))
				return false;

			// N, BandIndex and Sample_Rate_S_sec are read in every mode. Bypass_All is assigned
			// through its setter, so a changed value fires.
			N = rd.ReadInt32();
			BandIndex = rd.ReadInt32();
			Sample_Rate_S_sec = rd.ReadInt32();
			if (e.RWType == lbeRWType.rwUsr)
			{
				Band = ReadWriteHelper.ReadStringArray(rd);
			}
			Center_Frequence_HZ.ReadDSP(rd, e);
			Filter_Gain_dB.ReadDSP(rd, e);
			Bandwidth_octaves.ReadDSP(rd, e);
			Bypass_Band.ReadDSP(rd, e);

			Bypass_All = rd.ReadBoolean();

			if (e.RWType == lbeRWType.rwUsr)
			{
				Channel_Identifier = rd.ReadString();
			}

			ShowDragPoints = rd.ReadBoolean();
			ShowSingleBandCurve = rd.ReadBoolean();

			return true;
		}

		public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
		{
			base.WriteDSP(wt, e);

			wt.Write(N);
			wt.Write(BandIndex);
			wt.Write(Sample_Rate_S_sec);
			if (e.RWType == lbeRWType.rwUsr)
			{
				ReadWriteHelper.WriteStringArray(wt, Band);
			}
			Center_Frequence_HZ.WriteDSP(wt, e);
			Filter_Gain_dB.WriteDSP(wt, e);
			Bandwidth_octaves.WriteDSP(wt, e);
			Bypass_Band.WriteDSP(wt, e);

			wt.Write(_Bypass_All);
			if (e.RWType == lbeRWType.rwUsr)
			{
				wt.Write(Channel_Identifier);
			}
			wt.Write(ShowDragPoints);
			wt.Write(ShowSingleBandCurve);

			return true;
		}

		public override string DSPCheckingKey()
		{
			// With N = 10 the key gains "Band10", so data with different band counts produce
			// different keys.
			string nn = "Band" + N.ToString();
			return base.DSPCheckingKey() + nn;
		}

		public override string GetInputIdentifier(int nIndex)
		{
			return Channel_Identifier;
		}

		public override string GetOutputIdentifier(int nIndex)
		{
			return Channel_Identifier;
		}

		void InitMask()
		{
			Mask_Center_Frequence_HZ = new bool[N];
			Mask_Filter_Gain_dB = new bool[N];
			Mask_Bandwidth_octaves = new bool[N];
			Mask_Bypass_Band = new bool[N];
			Mask_Bypass_All = new bool[1];

			TurnAllMask(true);
		}

		public override void ResizeMask()
		{
			// Only the centre-frequency mask length is checked, since all four band masks are
			// resized together. Entries beyond the old length are filled with true.
			if (N != Mask_Center_Frequence_HZ.Length)
			{
				Util.ResizeTo(ref Mask_Center_Frequence_HZ, N, true);
				Util.ResizeTo(ref Mask_Filter_Gain_dB, N, true);
				Util.ResizeTo(ref Mask_Bandwidth_octaves, N, true);
				Util.ResizeTo(ref Mask_Bypass_Band, N, true);
			}
		}

		public override void TurnAllMask(bool on)
		{
			for (int i = 0; i < N; i++)
			{
				Mask_Center_Frequence_HZ[i] = on;
				Mask_Filter_Gain_dB[i] = on;
				Mask_Bandwidth_octaves[i] = on;
				Mask_Bypass_Band[i] = on;

			}
			Mask_Bypass_All[0] = on;
		}

		public override CDataBase ClonePresetFromMe()
		{
			DataEq a = (DataEq)this.MemberwiseClone();

			a.IsPreset = true;

			a.Center_Frequence_HZ = Center_Frequence_HZ.Clone(a);
			a.Bandwidth_octaves = Bandwidth_octaves.Clone(a);
			a.Filter_Gain_dB = Filter_Gain_dB.Clone(a);
			a.Bypass_Band = Bypass_Band.Clone(a);

			a.CopyMaskFrom(this);

			return a;
		}

		public override void RestoreMeToMain(CDataBase coredata)
		{
			DataEq a = (DataEq)coredata;

			for (int i = 0; i < N; i++)
			{
				if (Mask_Center_Frequence_HZ[i])
					a.Center_Frequence_HZ[i] = Center_Frequence_HZ[i];
				if (Mask_Filter_Gain_dB[i])
					a.Filter_Gain_dB[i] = Filter_Gain_dB[i];
				if (Mask_Bandwidth_octaves[i])
					a.Bandwidth_octaves[i] = Bandwidth_octaves[i];
				if (Mask_Bypass_Band[i])
					a.Bypass_Band[i] = Bypass_Band[i];
			}
			// Assigning a._Bypass_All skips its setter, so no FireCmd runs for it on the target.
			if (Mask_Bypass_All[0])
				a._Bypass_All = Bypass_All;
		}

		public override void CopyMaskFrom(CDataBase dataPreset)
		{
			DataEq d = (DataEq)dataPreset;

			Mask_Center_Frequence_HZ = Util.CloneBools(d.Mask_Center_Frequence_HZ);
			Mask_Filter_Gain_dB = Util.CloneBools(d.Mask_Filter_Gain_dB);
			Mask_Bandwidth_octaves = Util.CloneBools(d.Mask_Bandwidth_octaves);
			Mask_Bypass_Band = Util.CloneBools(d.Mask_Bypass_Band);
			Mask_Bypass_All = Util.CloneBools(d.Mask_Bypass_All);

			this.MaskOn = d.MaskOn;
		}

	}

}
