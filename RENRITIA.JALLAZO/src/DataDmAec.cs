/*
 * Holds per-channel echo-cancellation settings for a block with one channel per module input. The
 * settings are the enable state, noise reduction, nonlinear processing and minimum threshold, plus
 * meter readings and labels. Settings live in Sbytes and Decimals containers, each built with its
 * own command code. Meter arrays are plain arrays filled by UpdateAecStatus. Every per-channel
 * array is sized to N; ResizeCoreData and ResizeMask follow changes in the input count, and
 * RestoreMeToMain copies preset values back under per-channel masks.
 */
using System;
using RENRITIA.Utils;
using Node;
using RENRITIA.Interfaces;
using Node.Comm;
using System.IO;

namespace RENRITIA.JALLAZO
{
	[Serializable]
    public class DataDmAec : CDataBase
    {
		#region==========    数据结构Code定义 =========
        public Int32 N;
		public Int32 ChannelIndex;
		public string[] Channel;
        public EnumAecTailLength TailLength;
        /// <summary>
        /// Each entry packs two flags, as read by IsAecEnabled and IsNREnabled: 0 is all off, 1 is
        /// AEC only, 2 is noise reduction only, and 3 is both.
        /// </summary>
        public Sbytes Aec_Enabled;
        public Sbytes Noise_Reduction;
        public Sbytes Nonlinear_Processing;
        public string[] Channel_Identifier;
		public bool[] Peak;						//	有没有峰值，峰值电平
		public float[] Ref;				//	显示的每个通道声音的音量范围。
		public float[] Mic;							//	当前AEC的音频级别
		public float[] Out;
		public float[] ERL;
		public float[] ERLE;
		public float[] TER;
        public float[] LastERLE;
        public Decimals MinThreshold;
        #endregion
        #region==========    模式相关寄存器 =========
		public Int32[] AecNumbers;					//	AEC模型在DSP内的序号,从0开始。
		public Int32 AecNumber;						//	DSP500中，同时刻，只能有一个AEC模块Working在低延时状态下。该变量记录当前Working的AEC的序号。从0开始。
		public bool[] IsFromDMInput;                //  表明该通道的仪表值是否是对应的 DM 输入通道的仪表值
		#endregion
		#region==========	操作掩码	=========
        public bool[] Mask_Aec_Enabled;
        public bool[] Mask_Noise_Reduction;
        public bool[] Mask_Nonlinear_Processing;
        public bool[] Mask_MinThreshold;

        #endregion
        public DataDmAec(CModule module)
            : base(module)
        {
			#region==========	数据定义过程 =========
			this.__NoFire = true;
			// N follows the module's input count and is the length that every per-channel array
			// here must share.
			this.N = module.ModuleProto.nIn ;
			this.ChannelIndex = 0 ;
			this.Channel = new string[N];
            this.TailLength = GetTailLengthByChannelCount(N);
            this.Aec_Enabled = new Sbytes(N, this, 1, DT._sbyte);		//是否开启每个 AEC
            this.Noise_Reduction = new Sbytes(N, this, 3041, DT._sbyte);
            this.Nonlinear_Processing = new Sbytes(N, this, 3049, DT._sbyte);
            this.Channel_Identifier = new string[N];

            this.Peak = new bool[N] ;
			this.ERL = new float[N];
			this.ERLE = new float[N];
			this.TER = new float[N];
			this.Ref = new float[N]; 
			this.Mic = new float[N];
			this.Out = new float[N];
            this.LastERLE = new float[N];
            this.MinThreshold=new Decimals(N,this, 3560, DT._float);

			AecNumbers = new Int32[N];
            IsFromDMInput = new bool[N];
			for (Int32 i = 0; i < N; i++)
			{
				Channel[i] = "Channel " + (i + 1).ToString() ;
				// The default 1 means AEC on and noise reduction off. Noise_Reduction still holds
				// 1, ready for when noise reduction is switched on.
				Aec_Enabled[i] = 1 ;
                Noise_Reduction[i] = 1;
                Nonlinear_Processing[i] = 1;
                Channel_Identifier[i] = (i + 1).ToString();
                this.LastERLE[i] = 0;
                this.MinThreshold[i]= -100;
				this.ERL[i] = this.ERLE[i] = this.TER[i] = 0f;
				// Negative infinity marks a meter that has no reading yet; the ratio readings
				// start at 0.
				this.Ref[i] = this.Mic[i] = this.Out[i] = float.NegativeInfinity ;
                this.IsFromDMInput[i] = true;
			}
			InitMask() ;
			this.Copyable = false;
			this.CopyDSPable = false;
			this.__NoFire = false ;
          #endregion
        }
        #region==========	数据重构过程	=========
        /// <summary>
		/// 刷新与通道数有关的二级数据，比如设置了输入通道后，调用该方法。
		/// </summary>
        public override void ResizeCoreData()
		{
			Int32 nAfterResize = this.Module.ModuleProto.nIn;
			// Returns early when the count is unchanged, so existing values are kept. New slots
			// get enable state 1, MinThreshold -100, the labels "Channel X" and "X", and meters at
			// negative infinity.
			if (N == nAfterResize) return;

            // Tail length is recomputed for the new count: 4 channels give Medium, and any other
            // count gives Short.
            this.TailLength = GetTailLengthByChannelCount(nAfterResize);
            this.Aec_Enabled.ResizeTo(nAfterResize, (sbyte)1);
            this.Noise_Reduction.ResizeTo(nAfterResize, (sbyte)1);
            this.Nonlinear_Processing.ResizeTo(nAfterResize, (sbyte)1);
            Util.ResizeTo(ref this.Channel, nAfterResize, "Channel X");
            Util.ResizeTo(ref this.Channel_Identifier, nAfterResize, "X");
            Util.ResizeTo(ref this.Peak, nAfterResize);
            Util.ResizeTo(ref this.Ref, nAfterResize, float.NegativeInfinity);
            Util.ResizeTo(ref this.Mic, nAfterResize, float.NegativeInfinity);
            Util.ResizeTo(ref this.Out, nAfterResize, float.NegativeInfinity);
			Util.ResizeTo(ref this.ERL, nAfterResize);
			Util.ResizeTo(ref this.ERLE, nAfterResize);
            Util.ResizeTo(ref this.TER, nAfterResize);
            Util.ResizeTo(ref this.LastERLE, nAfterResize);
            this.MinThreshold.ResizeTo(nAfterResize,-100);

			// N is updated only after the arrays are resized, and ChannelIndex returns to 0.
			// ResizeMask compares mask length with N, so it sees the new count only once this has
			// run.
			ChannelIndex = 0 ;
			N = nAfterResize;

			Util.ResizeTo(ref AecNumbers, nAfterResize);
            Util.ResizeTo(ref IsFromDMInput, nAfterResize, true);
		}
        EnumAecTailLength GetTailLengthByChannelCount(Int32 count)
        {
            return count == 4 ? EnumAecTailLength.Medium : EnumAecTailLength.Short;
        }

        public bool IsAecEnabled(Int32 i)
        {
            return Aec_Enabled[i] == 1 || Aec_Enabled[i] == 3;
        }
        public bool IsNREnabled(Int32 i)
        {
            return Aec_Enabled[i] == 2 || Aec_Enabled[i] == 3;
        }
        public string NRValueToText(Int32 i)
        {
            if (IsNREnabled(i))
                return CRepositoryLib.Instance.EnumItem(DT._enum_NR, this.Noise_Reduction[i]);
            else
                return "Off";

        }
        public void SetNRByText(Int32 i, string text)
        {
            bool bAecEnableChanged = false; ;
            bool bNRChanged = false;
            // "Off" clears the noise-reduction flag and keeps the stored Noise_Reduction value, so
            // 2 becomes 0 and 3 becomes 1. Any other text sets the flag (0 becomes 2, 1 becomes 3)
            // and stores the text's index in the NR enum list.
            if (text == "Off")
            {
                if (Aec_Enabled[i] == 2)
                {
                    Aec_Enabled[i] = 0;
                    bAecEnableChanged = true;
                }
                else if (Aec_Enabled[i] == 3)
                {
                    Aec_Enabled[i] = 1;
                    bAecEnableChanged = true;
                }
                //不改变降噪值
            }
            else
            {
                if (Aec_Enabled[i] == 0)
                {
                    Aec_Enabled[i] = 2;
                    bAecEnableChanged = true;
                }
                else if (Aec_Enabled[i] == 1)
                {
                    Aec_Enabled[i] = 3;
                    bAecEnableChanged = true;
                }
                this.Noise_Reduction[i] = (sbyte)CRepositoryLib.Instance.IndexOfEnum(text, DT._enum_NR);
                bNRChanged = true;
            }
            if (!__NoFire)
            {
                // The per-channel codes are the base codes passed to the Aec_Enabled and
                // Noise_Reduction constructors plus i. For example, channel index 2 uses 3 and
                // 3043.
                if (bAecEnableChanged) FireCmd( 1 + i, DT._sbyte, this.Aec_Enabled[i], true);
                if (bNRChanged) FireCmd( 3041 + i, DT._sbyte, this.Noise_Reduction[i], true);
            }
            if (!__NoPresetValueChanged) PresetValueChanged = true;
        }
        public void UpdateAecStatus(AecStatus aecStatus)
        {
            // The channel comes from the status record, and an index outside 0..N-1 throws on the
            // array writes. Peak and LastERLE are not touched here.
            Int32 i = aecStatus.ChannelIndex;
            this.Ref[i] = aecStatus.Ref;
            this.Mic[i] = aecStatus.Mic;
            this.Out[i] = aecStatus.Out;
            this.ERL[i] = aecStatus.ERL;
            this.ERLE[i] = aecStatus.ERLE;
            this.TER[i] = aecStatus.TER;
        }
        #endregion
        #region==========	持久化读写	=========
        /// <summary>
		/// 刷新数据的方法，不要指望把它当成一般的方传出来使用
		/// 它是泛指的刷新，多处适用，不仅仅是刷新DSP寄存器数据，也可以刷新仪表值。
		/// </summary>
		public override Boolean ReadDSP(System.IO.BinaryReader rd, Node.CReadArgs e)
		{
			if(!base.ReadDSP(rd, e)) return false;
			// N is taken from the stream, but no array is resized here; the containers read their
			// own data. The read order must match WriteDSP: N, the Expert-only ChannelIndex and
			// names, the three Sbytes, the Expert-only identifiers, then MinThreshold.
			this.N = rd.ReadInt32();
            if (e.RWType == Node.lbeRWType.Expert)
            {
                this.ChannelIndex = rd.ReadInt32();
                this.Channel = Node.ReadWriteHelper.ReadStringArray(rd);
            }
			this.Aec_Enabled.ReadDSP(rd, e) ;
			this.Noise_Reduction.ReadDSP(rd, e) ;
			this.Nonlinear_Processing.ReadDSP(rd, e) ;
            if (e.RWType == Node.lbeRWType.Expert)
            {
                this.Channel_Identifier = Node.ReadWriteHelper.ReadStringArray(rd);
            }
            this.MinThreshold.ReadDSP(rd, e);
			return true ;
		}
		public override bool WriteDSP(System.IO.BinaryWriter wt, Node.CWriteArgs e)
		{
			base.WriteDSP(wt, e) ;
			wt.Write(this.N) ;
            if (e.RWType == Node.lbeRWType.Expert)
            {
                wt.Write(this.ChannelIndex);
                Node.ReadWriteHelper.WriteStringArray(wt, this.Channel);
            }
			this.Aec_Enabled.WriteDSP(wt, e) ;
			this.Noise_Reduction.WriteDSP(wt, e) ;
			this.Nonlinear_Processing.WriteDSP(wt, e) ;
            if (e.RWType ==Node.lbeRWType.Expert)
            {
                Node.ReadWriteHelper.WriteStringArray(wt, this.Channel_Identifier);
            }
            this.MinThreshold.WriteDSP(wt, e);
			return true ;
        }
        #endregion
        #region==========	LINK线动态属性自定义	=========
        public override string GetInputIdentifier(int nIndex)
        {
            // Inputs and outputs share the same per-channel label, and an index out of range gives
            // an empty string.
            if (nIndex >= 0 && nIndex < this.Channel_Identifier.Length)
                return this.Channel_Identifier[nIndex];
            else return "";
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < this.Channel_Identifier.Length)
                return this.Channel_Identifier[nIndex];
            else return "";
        }
        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);
            // Only mismatched links are cancelled; links with matching indices keep whatever the
            // base decided.
            if (e.InputLinkIndex != e.OutputLinkIndex)
            {
                e.Cancel = true;
            }

        }
        #endregion




        #region==========	操作掩码	=========
        private void InitMask()
        {
            // There is one mask entry per channel, all sized to N and all on at the start.
            Mask_Aec_Enabled = new bool[N];
            Mask_Noise_Reduction = new bool[N];
            Mask_Nonlinear_Processing = new bool[N];
            Mask_MinThreshold = new bool[N];

            TurnAllMask(true);
        }
        public override void ResizeMask()
        {
            // The length of Mask_Aec_Enabled stands for all four masks. Growing fills the new
            // entries with true, so added channels are restored by default.
            if (N != Mask_Aec_Enabled.Length)
            {
                Util.ResizeTo(ref Mask_Aec_Enabled, N, true);
                Util.ResizeTo(ref Mask_Noise_Reduction, N, true);
                Util.ResizeTo(ref Mask_Nonlinear_Processing, N, true);
                Util.ResizeTo(ref Mask_MinThreshold, N, true);
            }
        }
        public override void TurnAllMask(bool on)
        {
            // The loop runs to N, so each mask must be at least N long when this runs.
            for (Int32 i = 0; i < N; i++)
            {
                Mask_Aec_Enabled[i] = on;
                Mask_Noise_Reduction[i] = on;
                Mask_Nonlinear_Processing[i] = on;
                Mask_MinThreshold[i]=on;
            }
        }
        public override CDataBase ClonePresetFromMe()
        {
            // MemberwiseClone is shallow, so without the next four lines the preset would share
            // the main object's setting containers. Each container is replaced by its Clone called
            // with the clone. The plain arrays, such as Channel and the meters, stay shared.
            CDataBase clone = this.MemberwiseClone() as CDataBase;
            clone.IsPreset = true;
            (clone as DataDmAec).Aec_Enabled = Aec_Enabled.Clone(clone);
            (clone as DataDmAec).Noise_Reduction = Noise_Reduction.Clone(clone);
            (clone as DataDmAec).Nonlinear_Processing = Nonlinear_Processing.Clone(clone);
            (clone as DataDmAec).MinThreshold = MinThreshold.Clone(clone);
            clone.CopyMaskFrom(this);//掩码始终保持和主表一致
            DataDmAec dest = clone as DataDmAec;
            return dest;
        }
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataDmAec dest = coredata as DataDmAec;
            // Runs over this preset's N channels and writes through dest's indexers, copying only
            // entries whose mask is true. For example, if Mask_MinThreshold[1] is false, channel 2
            // keeps dest's threshold.
            for (Int32 i = 0; i < N; i++)
            {
                if (Mask_Aec_Enabled[i]) dest.Aec_Enabled[i] = Aec_Enabled[i];
                if (Mask_Noise_Reduction[i]) dest.Noise_Reduction[i] = Noise_Reduction[i];
                if (Mask_Nonlinear_Processing[i]) dest.Nonlinear_Processing[i] = Nonlinear_Processing[i];
                if (Mask_MinThreshold[i]) dest.MinThreshold[i] = MinThreshold[i];
            }
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataDmAec src = dataPreset as DataDmAec;
            Mask_Aec_Enabled = Util.CloneBools(src.Mask_Aec_Enabled);
            Mask_Noise_Reduction = Util.CloneBools(src.Mask_Noise_Reduction);
            Mask_Nonlinear_Processing = Util.CloneBools(src.Mask_Nonlinear_Processing);
            Mask_MinThreshold = Util.CloneBools(src.Mask_MinThreshold);
            MaskOn = src.MaskOn;
        }
        #endregion
    }
}
