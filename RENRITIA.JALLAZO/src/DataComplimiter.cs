/*
 * Holds one compressor-style block's settings (attack, release, ratio, threshold, bypass), its
 * labels and its per-channel Status readings. Each setter acts only when the value really changes.
 * It then sends the value through FireCmd unless __NoFire is set, and flags PresetValueChanged
 * unless __NoPresetValueChanged is set. Presets come from ClonePresetFromMe and go back through
 * RestoreMeToMain, which copies back only the masked fields. ReadDSP and WriteDSP must keep the
 * same field order.
 */
using System;
using RENRITIA.DrawLib;
using RENRITIA.Utils;
using RENRITIA.Interfaces;
using Node.Comm;
using System.IO;
using Node;

namespace RENRITIA.JALLAZO
{
	[Serializable]
	class DataComplimiter : CDataBase
	{
		/// <summary>
		/// Each mask array has a single element because every setting here is one value for the
		/// whole block. A true element lets RestoreMeToMain copy that setting.
		/// </summary>
		public bool[] Mask_Attack_Time_ms;
		public bool[] Mask_Release_Time_ms;
		public bool[] Mask_Compression_Ratio;
		public bool[] Mask_Threshold_dB;
		public bool[] Mask_Bypass;

		protected const Int32 C_Max_ChannelCount = 8;
		decimal _Attack_Time_ms;		//	攻击时间，单位是ms
		decimal _Release_Time_ms;		 //	释放时间，单位是ms
		decimal _Compression_Ratio;		 //	压缩比
		decimal _Threshold_dB;			//	阈值门限，单位是db
		bool _Bypass;
		public string  Meter_Label = "";//仪表盘的标签。
        public string Channel_Identifier="";
        public string Output_Identifier="";
		public float[] Status; 
		#region==========	操作掩码	=========
		private void InitMask()
		{
			Mask_Attack_Time_ms = new bool[1] ;
			Mask_Release_Time_ms = new bool[1] ;
			Mask_Compression_Ratio = new bool[1] ;
			Mask_Threshold_dB = new bool[1] ;
			Mask_Bypass = new bool[1] ;

			TurnAllMask(true) ;
		}
		public override void TurnAllMask(bool on)
		{
			Mask_Attack_Time_ms[0] = on;
			Mask_Release_Time_ms[0] = on;
			Mask_Compression_Ratio[0] = on;
			Mask_Threshold_dB[0] = on;
			Mask_Bypass[0] = on;
		}
		public override CDataBase ClonePresetFromMe()
		{
			// MemberwiseClone is shallow, so the clone starts out sharing this object's mask
			// arrays and Status array. CopyMaskFrom then reassigns the clone's mask fields from
			// this object.
			CDataBase clone = this.MemberwiseClone() as CDataBase;
			clone.IsPreset = true ;
            clone.CopyMaskFrom(this);//掩码始终保持和主表一致
			DataComplimiter dest = clone as DataComplimiter;
			return dest;
		}
		public override void RestoreMeToMain(CDataBase coredata)
		{
			// If coredata is not a DataComplimiter, dest is null and the first masked assignment
			// throws.
			DataComplimiter dest = coredata as DataComplimiter;
			// These writes go to dest's backing fields, not its properties, so restoring sends no
			// FireCmd and does not set PresetValueChanged on dest. For example, if only
			// Mask_Bypass[0] is true, only the bypass state moves to dest.
			if (Mask_Attack_Time_ms[0]) dest._Attack_Time_ms = Attack_Time_ms;
			if (Mask_Release_Time_ms[0]) dest._Release_Time_ms = Release_Time_ms;
			if (Mask_Compression_Ratio[0]) dest._Compression_Ratio = Compression_Ratio;
			if (Mask_Threshold_dB[0]) dest._Threshold_dB = Threshold_dB;
			if (Mask_Bypass[0]) dest._Bypass = Bypass;
		}

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataComplimiter src = dataPreset as DataComplimiter;
            Mask_Attack_Time_ms = Util.CloneBools(src.Mask_Attack_Time_ms);
			Mask_Release_Time_ms = Util.CloneBools(src.Mask_Release_Time_ms);
			Mask_Compression_Ratio = Util.CloneBools(src.Mask_Compression_Ratio);
			Mask_Threshold_dB = Util.CloneBools(src.Mask_Threshold_dB);
			Mask_Bypass = Util.CloneBools(src.Mask_Bypass);
            MaskOn = src.MaskOn;
        }
		#endregion
		public decimal Attack_Time_ms 
		{
			get{return _Attack_Time_ms ;}
			set{
				if (_Attack_Time_ms != value)
				{
					_Attack_Time_ms = value ;
					if(!__NoFire)FireCmd(40, DT._float, value) ;
					if(!__NoPresetValueChanged)PresetValueChanged = true ;
				}
			}
		}
		public decimal Release_Time_ms 
		{
			get{return _Release_Time_ms ;}
			set{
				if (_Release_Time_ms != value)
				{
					_Release_Time_ms = value ;
					if(!__NoFire)FireCmd(3400, DT._float, value) ;
					if(!__NoPresetValueChanged)PresetValueChanged = true ;
				}
			}
		}
		public decimal Compression_Ratio 
		{
			get{return _Compression_Ratio ;}
			set{
				if (_Compression_Ratio != value)
				{
					_Compression_Ratio = value ;
					if(!__NoFire)FireCmd(2124, DT._float, value) ;
					if(!__NoPresetValueChanged)PresetValueChanged = true ;
				}
			}
		}
		public decimal Threshold_dB 
		{
			get{return _Threshold_dB ;}
			set{
				if (_Threshold_dB != value)
				{
					_Threshold_dB= value ;
					if(!__NoFire)FireCmd(3474, DT._float, value) ;
					if(!__NoPresetValueChanged)PresetValueChanged = true ;
				}
			}
		}
		public bool Bypass 
		{
			get{return _Bypass ;}
			set{
				if (_Bypass != value)
				{
					_Bypass = value ;
					if(!__NoFire)FireCmd(74, DT._bool, value) ;
					if(!__NoPresetValueChanged)PresetValueChanged = true ;
				}
			}
        }

        public EnumChannelType ChannelType
        {
            get
            {
                // Input count maps to channel type as follows: no module or 1 input gives Mono, 2
                // gives Stereo, and 3 to 8 gives MultiChannel. A count of 0 or more than 8 falls
                // back to Mono.
                if (Module == null) return EnumChannelType.Mono;
                Int32 nIn = Module.ModuleProto.nIn;
                if (nIn == 2) return EnumChannelType.Stereo;
                if (nIn >= 3 && nIn <= C_Max_ChannelCount) return EnumChannelType.MultiChannel;
                return EnumChannelType.Mono;
            }
        }
        public Int32 ChannelCount
        {
            get
            {
                if (Module == null) return 1;
                return Module.ModuleProto.nIn;
            }
            set
            {
                if (Module == null) return;
                Int32 nIn = Module.ModuleProto.nIn;
                Int32 nOut = Module.ModuleProto.nOut;
                // The requested count is clamped to 1..8 and used for both inputs and outputs. For
                // example, setting 12 on a module with 8 in and 8 out clamps to 8, so
                // ChangeInOutNum is not called; setting 0 becomes 1.
                Int32 v = value;
                if (v < 1) v = 1;
                if (v > C_Max_ChannelCount) v = C_Max_ChannelCount;
                Int32 outv = v;
                if (nIn != v
                    || nOut != outv)
                {
                    Module.ChangeInOutNum(v, outv);
                }
            }
        }

		public DataComplimiter(CModule module)
			: base(module)
		{
			// __NoFire stays true through the whole constructor so that setup sends no commands;
			// it is cleared at the end.
			__NoFire = true ;
			TField field ;
            // Field ranges are attack 0.1 to 2000, release 0.1 to 40000, ratio 1 to 100 and
            // threshold -60 to 24.
            field = DataTbl.Fields.AddNumericField("Attack Time (ms)", "", MyNumericDataType._FLOAT, 0.1f, 2000);	//	攻击时间/毫秒
            field = DataTbl.Fields.AddNumericField("Release Time (ms)", "", MyNumericDataType._FLOAT, 0.1f, 40000);	//	释放时间/毫秒
            field = DataTbl.Fields.AddNumericField("Compression Ratio", "", MyNumericDataType._FLOAT, 1, 100);		//	压缩比
            field = DataTbl.Fields.AddNumericField("Threshold (dBu)", "", MyNumericDataType._FLOAT, -60, 24);		//	阈值门限dB
			_Attack_Time_ms = 0.5m ;
            _Release_Time_ms = 50;
			_Compression_Ratio = 1;
			_Threshold_dB = 0 ;
			_Bypass = false ;
            Meter_Label = "Comp " + 0.ToString();
            Channel_Identifier = "Input";
            Output_Identifier = "Output";
			Int32 n = ChannelCount;
			this.Status = new float[n];
			for (Int32 i = 0; i < n; i++)
			{
				Status[i] = float.MinValue;
			}

			InitMask() ;
            __NoFire = false;
		}
        public override void ResizeCoreData()
        {
            base.ResizeCoreData();
			// Status is rebuilt only when its length no longer matches ChannelCount. A rebuild
			// resets every entry to float.MinValue and drops earlier readings.
			Int32 n0 = this.Status.Length ;
			Int32 n1 = ChannelCount;
			if (n0 != n1)
			{
				this.Status = new float[n1];
				for (Int32 i = 0; i < n1; i++)
				{
					Status[i] = float.MinValue;
				}
			}
        }
		public override bool ReadDSP(System.IO.BinaryReader rd, Node.CReadArgs e)
		{
			if (!base.ReadDSP(rd, e)) return false;
			// Values are assigned through the properties, so each changed value is sent with
			// FireCmd and marks PresetValueChanged unless the flags suppress it. WriteDSP, by
			// contrast, reads the backing fields.
			Attack_Time_ms = rd.ReadDecimal() ;
			Release_Time_ms = rd.ReadDecimal() ;
			Compression_Ratio = rd.ReadDecimal() ;
			Threshold_dB = rd.ReadDecimal() ;
			Bypass = rd.ReadBoolean() ;
            // The three label strings exist in the stream only for Expert reads and writes. Both
            // sides must test the same RWType or the stream falls out of step.
            if (e.RWType == Node.lbeRWType.Expert)
            {
                Meter_Label = rd.ReadString();
                Channel_Identifier = rd.ReadString();
                Output_Identifier = rd.ReadString();
            }
			return true ;
		}
		public override bool WriteDSP(System.IO.BinaryWriter wt, Node.CWriteArgs e)
		{
			base.WriteDSP(wt, e) ;
			// The order must match ReadDSP: attack, release, ratio and threshold as decimals, then
			// bypass, then the Expert-only strings.
			wt.Write(_Attack_Time_ms) ;
			wt.Write(_Release_Time_ms) ;
			wt.Write(_Compression_Ratio) ;
			wt.Write(_Threshold_dB) ;
			wt.Write(_Bypass) ;
            if (e.RWType == Node.lbeRWType.Expert)
            {
                wt.Write(Meter_Label);
                wt.Write(Channel_Identifier);
                wt.Write(Output_Identifier);
            }
			return true ;
		}
        public override string GetInputIdentifier(int nIndex)
        {
            // Stereo gives " Left" for index 0 and " Right" for any other index. MultiChannel
            // numbers from 1, so index 2 with "Input" gives "Input Channel 3". Mono gives the bare
            // identifier.
            EnumChannelType t = this.ChannelType;
            switch (t)
            {
                case EnumChannelType.Stereo:
                    if (nIndex == 0) return Channel_Identifier + " Left";
                    else return Channel_Identifier + " Right";
                case EnumChannelType.MultiChannel:
                    string suffix = " Channel " + (nIndex + 1).ToString();
                    return Channel_Identifier + suffix;
            }
            return Channel_Identifier;
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            EnumChannelType t = this.ChannelType;
            string s = this.Output_Identifier;
            switch (t)
            {
                case EnumChannelType.Stereo:
                    if (nIndex == 0) return s + " Left";
                    return s + " Right";
                case EnumChannelType.MultiChannel:
                    string suffix = " Channel " + (nIndex + 1).ToString();
                    return s + suffix;
            }
            return s;
        }
        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);
            // This overrides whatever the base decided: a link is allowed exactly when its input
            // and output indices are equal, so input 1 can only feed output 1.
            if (e.InputLinkIndex == e.OutputLinkIndex) e.Cancel = false;
            else e.Cancel = true;

        }
	}
}
