/*
 * Holds one delay block's delay time, display unit and bypass state, and converts between
 * milliseconds and distance units using the static ratio fields. The delay is always stored in
 * milliseconds; Delay_Value reads and writes it in the current Units. Changing Units resends the
 * unit and the delay re-expressed in it. The module's nPara is the upper limit on the stored
 * milliseconds.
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
	class DataDelay : CDataBase
	{
		#region==========	数据属性 =========
		//每个通道有一个单位，不同通道之间的单位可以不同。不同的单位之间的数据通过换算关系转换成毫秒
		public static decimal Ratio_centimeters = (decimal)(34346E-3);	//	343.46 m/s 对应每毫秒多少厘米
		public static decimal Ratio_meters = (decimal)(34346E-5);		//	343.46 m/s 对应每毫秒多少米
		public static decimal Ratio_inches = (decimal)(13522E-3);		//	343.46 m/s 对应每毫秒多少英寸
		public static decimal Ratio_feet = (decimal)(1126837E-6);		//	343.46 m/s 对应每毫秒多少英尺
		
        public bool[] Mask_Delay_Value;
        public bool[] Mask_Bypass;

		decimal _Delay_Time_ms = 0m;// 延时的毫秒数
		string _Units = "milliseconds";//延时的单位
		bool _Bypass = false;//是否旁通操作
        public string Channel_Identifier = "";
		#endregion

		#region==========    操作掩码    =========
		private void InitMask()
		{
			Mask_Delay_Value = new bool[1] ;
			Mask_Bypass = new bool[1] ;
			TurnAllMask(true) ;
		}
		public override void TurnAllMask(bool on)
		{
			Mask_Delay_Value[0] = on;
			Mask_Bypass[0] = on;
		}
		public override CDataBase ClonePresetFromMe()
		{
			CDataBase clone = this.MemberwiseClone() as CDataBase;
			clone.IsPreset = true ;
			clone.CopyMaskFrom(this);//掩码始终保持和主表一致
			DataDelay dest = clone as DataDelay;
			return dest;
		}
		public override void RestoreMeToMain(CDataBase coredata)
		{
			DataDelay dest = coredata as DataDelay;
            // Units is copied before Delay_Value because dest's setter converts by dest's own
            // Units. The value then passes through this preset's rounding, dest's nPara cap and
            // dest's change check. Unlike the bypass write, this path can therefore send a
            // command.
            if (Mask_Delay_Value[0])
            {
                dest._Units = Units;
                dest.Delay_Value = Delay_Value;
            }
			if (Mask_Bypass[0]) dest._Bypass = Bypass;
		}

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataDelay src = dataPreset as DataDelay;
            Mask_Delay_Value = Util.CloneBools(src.Mask_Delay_Value);
            Mask_Bypass = Util.CloneBools(src.Mask_Bypass);
            MaskOn = src.MaskOn;
        }
		#endregion
        public decimal Delay_Time_ms
        {
            get { return Math.Round(_Delay_Time_ms,2); ; }
        }
		public decimal Delay_Value
		{
			get
			{
				// The getter multiplies milliseconds by the unit's ratio and rounds per unit:
				// centimeters to 1 place, meters to 3, and inches, feet and any other unit string
				// (including "milliseconds") to 2. For example, 10 ms in meters is 10 × 0.34346 =
				// 3.4346, returned as 3.435.
				decimal d = _Delay_Time_ms;
				if (this.Units == "centimeters")
				{
					d *= Ratio_centimeters;
					return Math.Round(d, 1);
				}
				else if (this.Units == "meters")
				{
					d *= Ratio_meters;
					return Math.Round(d,3);
				}
				else if (this.Units == "inches")
				{
					d *= Ratio_inches;
					return Math.Round(d,2);
				}
				else if (this.Units == "feet")
				{
					d *= Ratio_feet;
					return Math.Round(d,2);
				}
				else return Math.Round(d,2);
			}
			set
			{
				// The setter divides the value back to milliseconds and caps it at nPara, or at
				// 2000 when there is no module; there is no lower cap. For example, with nPara
				// 100, 50 meters is about 145.6 ms and is stored as 100.
				decimal d = value;
                Int32 nHighLimit = 2000;
                if (this.Module != null) nHighLimit = this.Module.ModuleProto.nPara;
				if (this.Units == "centimeters") d /= Ratio_centimeters;
				else if (this.Units == "meters") d /= Ratio_meters;
				else if (this.Units == "inches") d /= Ratio_inches;
				else if(this.Units=="feet") d/= Ratio_feet;
				if (d > (decimal)nHighLimit) d = nHighLimit;
				
				if (d != _Delay_Time_ms)
				{
					_Delay_Time_ms = d;
					if(!__NoFire)FireCmd(2249, DT._float, value) ;
					if(!__NoPresetValueChanged)PresetValueChanged = true ;
				}
			}
		}//设置/获取延时毫秒数

		public decimal Delay_centimeters { get { return Math.Round( _Delay_Time_ms * Ratio_centimeters, 1) ; } }	//	按照厘米换算
		public decimal Delay_meters { get { return Math.Round(_Delay_Time_ms * Ratio_meters,3); } }		//	按照米换算
		public decimal Delay_inches { get { return Math.Round( _Delay_Time_ms * Ratio_inches,1); } }		//	按照英寸换算
		public decimal Delay_feet { get { return Math.Round( _Delay_Time_ms * Ratio_feet , 2) ; } }			//	按照英尺换算
		public string Units 
		{
			get{return _Units ;}
			set
			{
				if(_Units != value )
				{
					_Units = value ;
					if(!__NoFire)
					{
						// Only the unit changes here and _Delay_Time_ms stays the same, so the
						// second command sends the same delay re-expressed in the new unit.
						FireCmd(3508, DT._enum_Units, value, true) ;
						FireCmd(2249, DT._float, Delay_Value, true) ;						
					}
					if(!__NoPresetValueChanged)PresetValueChanged = true ;
				}
			}
		}
		public bool Bypass 
		{
			get{return _Bypass ;}
			set
			{
				if (_Bypass != value)
				{
					_Bypass = value ;
					if(!__NoFire)FireCmd(74, DT._bool, value) ;
					if(!__NoPresetValueChanged)PresetValueChanged = true ;
				}
			}
		}
		void SetUnitAndDelay(string units,decimal delay_time_ms)
		{
			// Sets both fields directly, with no change check and no nPara cap. It then fires both
			// commands whenever __NoFire allows, so the unit and its matching value go out
			// together.
			_Delay_Time_ms = delay_time_ms;
			_Units = units;
			if(!__NoFire)
			{
				FireCmd(3508, DT._enum_Units, _Units, true) ;
				FireCmd(2249, DT._float, Delay_Value, true) ;
			}
			if(!__NoPresetValueChanged)PresetValueChanged = true ;
		}

        public DataDelay(CModule module, int n)
            : base(module)
        {
            __NoFire = true;
			TField field;
			field = this.DataTbl.Fields.AddNumericField("Delay Value", "", MyNumericDataType._Byte, 0, module.ModuleProto.nPara);	//	延时值

            _Delay_Time_ms = 0;
			_Units = "milliseconds";//延时的单位
			_Bypass = false;//是否旁通操作
            Channel_Identifier = "";
			InitMask() ;

			__NoFire = false;			
        }
        public override void ResizeCoreData()
        {
            // This only clamps a delay that is above the new nPara. Nothing is sent, and a smaller
            // delay is left as it is.
            Int32 n = this.Module.ModuleProto.nPara;
            if (this._Delay_Time_ms > n)
                this._Delay_Time_ms = n;
            
        }
		public override bool ReadDSP(BinaryReader rd, CReadArgs e)
		{
			if (!base.ReadDSP(rd, e)) return false;
			// The read order mirrors WriteDSP: milliseconds, unit string, bypass, then the
			// Expert-only identifier.
			decimal delay_time_ms = rd.ReadDecimal();
			string units = rd.ReadString();
			SetUnitAndDelay(units, delay_time_ms);

			Bypass = rd.ReadBoolean();
            if (e.RWType == Node.lbeRWType.Expert)
            {
                Channel_Identifier = rd.ReadString();
            }
			return true;
		}
		public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
		{
			base.WriteDSP(wt, e);
			wt.Write(_Delay_Time_ms);
			wt.Write(Units);
			wt.Write(_Bypass);
            if (e.RWType == Node.lbeRWType.Expert)
            {
                wt.Write(Channel_Identifier);
            }
			return true;
		}

        public override string GetInputIdentifier(int nIndex)
        {
            
            // Every index, input or output, gets the same identifier.
            return Channel_Identifier;
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }
        public override string DSPCheckingKey()
        {
            // Adds the delay limit to the base key, so blocks with different limits give different
            // keys. For example, nPara 1000 appends "_Delay1000".
            string s = "_Delay" + Module.ModuleProto.nPara.ToString();
            return base.DSPCheckingKey() + s;
        }
	}
}
