/*
 * Holds per-channel peak meter settings for N channels: hold time, peak hold and indefinite hold
 * flags, plus channel names, meter labels, identifiers and a status level for each channel. Every
 * per-channel array and mask is sized by N, which the constructor takes as an argument and
 * ResizeCoreData later matches to the module's input count. Masks have one entry per channel per
 * setting, and RestoreMeToMain copies back only the masked ones. The same identifier array names
 * both inputs and outputs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Node;
using Node.Comm;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
	{
	[Serializable]
	class DataPeak : CDataBase
		{
		#region Mask

		public bool[] Mask_Hold_Time_ms		;
		public bool[] Mask_Peak_Hold			;
		public bool[] Mask_Indefinite_Peak_Hold;

		void InitMask()
			{
			Mask_Hold_Time_ms			= new bool[N];
			Mask_Peak_Hold				= new bool[N];
			Mask_Indefinite_Peak_Hold	= new bool[N];
			TurnAllMask(true);
			}
		/// <summary>
		/// Compares N with the mask length, so it picks up a new channel count only after
		/// ResizeCoreData has updated N. All three masks are resized together with true as the fill
		/// argument.
		/// </summary>
		public override void ResizeMask()
			{
			if (N != Mask_Hold_Time_ms.Length)
				{
				Util.ResizeTo(ref Mask_Hold_Time_ms, N, true);
				Util.ResizeTo(ref Mask_Peak_Hold, N, true);
				Util.ResizeTo(ref Mask_Indefinite_Peak_Hold, N, true);
				}
			}
		public override void TurnAllMask(bool on)
			{
			for (int n = 0; n < N; ++n)
				{
				Mask_Hold_Time_ms[n]			= on;
				Mask_Peak_Hold[n]				= on;
				Mask_Indefinite_Peak_Hold[n]	= on;
				}
			}
		public override CDataBase ClonePresetFromMe()
			{
			var preset = (DataPeak)this.MemberwiseClone();
			preset.IsPreset = true;
			preset.Hold_Time_ms = Hold_Time_ms.Clone(preset);	//clone是浅克隆。
			preset.Peak_Hold = Peak_Hold.Clone(preset);	//clone是浅克隆。
			preset.Indefinite_Peak_Hold = Indefinite_Peak_Hold.Clone(preset);	//clone是浅克隆。
			preset.CopyMaskFrom(this);
			return preset;
			}

		/// <summary>
		/// Loops over this preset's N, so the main object's containers must have at least N
		/// entries.
		/// </summary>
		public override void RestoreMeToMain(CDataBase coredata)
			{
			var dataMain = (DataPeak)coredata;
			for (int n = 0; n < N; ++n)
				{
				if (Mask_Hold_Time_ms[n])		dataMain.Hold_Time_ms[n]			= Hold_Time_ms[n];
				if (Mask_Peak_Hold[n])			dataMain.Peak_Hold[n]				= Peak_Hold[n];
				if (Mask_Indefinite_Peak_Hold[n])dataMain.Indefinite_Peak_Hold[n]	= Indefinite_Peak_Hold[n];
				}
			}
		public override void CopyMaskFrom(CDataBase dataPreset)
			{
			var gate = (DataPeak)dataPreset;

			this.Mask_Hold_Time_ms			= Util.CloneBools(gate.Mask_Hold_Time_ms);
			this.Mask_Peak_Hold				= Util.CloneBools(gate.Mask_Peak_Hold);
			this.Mask_Indefinite_Peak_Hold	= Util.CloneBools(gate.Mask_Indefinite_Peak_Hold);

			this.MaskOn = gate.MaskOn;
			}

		#endregion

		#region Fields

		public int		N;
		public int		ChannelIndex;
		public string[]	Channel;
		public Decimals	Hold_Time_ms;
		public Bools	Peak_Hold;
		public Bools	Indefinite_Peak_Hold;

		#endregion

		#region Custom fileds

		public string[] Meter_Label;
		public string[] Channel_Identifier;
	
		public float[] Status;
		public System.Collections.Generic.List<CTimeValue>[] HistoryStatus;


		#endregion

		public DataPeak(CModule module, int n)
			: base(module)
			{
			this.__NoFire = true;

			TField field = DataTbl.Fields.AddNumericField("Hold Time (ms)", "", MyNumericDataType.i16, 0, 2000);

			this.N = n;
			this.ChannelIndex			= 0;
			this.Channel				= new string[n];
			this.Hold_Time_ms			= new Decimals(N, this, 0x952, DT._float);
			this.Peak_Hold				= new Bools(N, this, 0xCD8, DT._bool);
			this.Indefinite_Peak_Hold	= new Bools(N, this, 0x972, DT._bool);
			this.Meter_Label			= new string[n];
			this.Channel_Identifier		= new string[n];
			// Status starts at -100 per channel. Neither it nor HistoryStatus is read or written
			// by ReadDSP or WriteDSP.
			this.Status					= new float[n];

			for (int i = 0; i < n; i++)
				{
				Channel[i]				= "Channel " + (i + 1).ToString();
				Hold_Time_ms[i]			= 0;
				Peak_Hold[i]			= false;
				Indefinite_Peak_Hold[i]	= false;
				Meter_Label[i]			= "Chan " + (i + 1).ToString();
				// Identifiers are one-based channel numbers as text, so channel index 0 gets "1".
				Channel_Identifier[i]   = (i + 1).ToString();
				Status[i]				= -100;
				}

			InitMask();
			this.__NoFire = false;
			}
		public override void ResizeCoreData()
			{
			// old is the module's input count. When it differs from N, every per-channel array is
			// resized to it, with "Channel X", "Chan X", "X" and -100 given to the resize calls,
			// and ChannelIndex is reset to 0.
			int old = Module.ModuleProto.nIn;
			if (old != N)
				{
				Util.ResizeTo(ref Channel				, old, "Channel X");
				Hold_Time_ms.ResizeTo(old);
				Peak_Hold.ResizeTo(old, false);
				Indefinite_Peak_Hold.ResizeTo(old, false);
				Util.ResizeTo(ref Meter_Label			, old, "Chan X");
				Util.ResizeTo(ref Channel_Identifier	, old, "X");
				Util.ResizeTo(ref Status				, old, -100f);

				this.ChannelIndex = 0;

				// N is updated last, so ResizeMask, which compares N with the mask length, can
				// then bring the masks to the same size.
				this.N = old;
				}
			}

		public override bool ReadDSP(BinaryReader rd, CReadArgs e)
			{
			if (!base.ReadDSP(rd, e)) return false;

			// The count comes first in the stream, ahead of the containers. ChannelIndex, channel
			// names, labels and identifiers are present only in file mode.
			this.N = rd.ReadInt32();

			if (e.RWType == lbeRWType.file)
				{
				this.ChannelIndex = rd.ReadInt32();
				this.Channel = ReadWriteHelper.ReadStringArray(rd);
				}

			this.Hold_Time_ms.ReadDSP(rd, e);
			this.Peak_Hold.ReadDSP(rd, e);
			this.Indefinite_Peak_Hold.ReadDSP(rd, e);

			if (e.RWType == lbeRWType.file)
				{
				this.Meter_Label = ReadWriteHelper.ReadStringArray(rd);
				this.Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
				}

			return true;
			}
		public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
			{
			base.WriteDSP(wt, e);

			wt.Write(this.N);

			if (e.RWType == lbeRWType.file)
				{
				wt.Write(this.ChannelIndex);
				ReadWriteHelper.WriteStringArray(wt, this.Channel);
				}

			this.Hold_Time_ms.WriteDSP(wt, e);
			this.Peak_Hold.WriteDSP(wt, e);
			this.Indefinite_Peak_Hold.WriteDSP(wt, e);

			if (e.RWType == lbeRWType.file)
				{
				ReadWriteHelper.WriteStringArray(wt, this.Meter_Label);
				ReadWriteHelper.WriteStringArray(wt, this.Channel_Identifier);
				}
			return true;
			}

		public override string GetInputIdentifier(int nIndex)
			{
			// Indices outside the identifier array give an empty string instead of throwing.
			if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
				return Channel_Identifier[nIndex];
			else
				return "";
			}

		public override string GetOutputIdentifier(int nIndex)
			{
			if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
				return Channel_Identifier[nIndex];
			else
				return "";
			}

		}
	}
