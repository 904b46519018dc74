/*
 * Stores the parameters of a stereo-capable matrix mixer: N physical inputs by M physical outputs,
 * with per-channel flags, levels and pans, and N×M crosspoint level and delay grids. Mono channels
 * come first and stereo pairs follow. A "mix" index names either a mono channel or a whole pair,
 * and the Calc* helpers map it to the pair's first physical channel. In design mode the Set*
 * accessors copy each write onto the pair's second channel. The stereo pair counts are packed into
 * one integer module parameter, decoded in the constructor and in ResizeCoreData; ReadDSP and
 * WriteDSP stream the fields in one fixed order, and parallel masks decide which values a preset
 * pushes back into the main data.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Node;
using RENRITIA.Utils;
using Node.Comm;
using System.Runtime.CompilerServices;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// 此结构用于立体声矩阵.
    /// 注:输入与输出的通道数不能为0,因为立体声矩阵模块存储的内部数据结构以及参数读取与写入相关.
    /// </summary>
    [Serializable]
    class DataMatrixStereo : CDataBase, IMatrixModuleData
    {
        #region 字段声明
        /// <summary>
        /// Taken from the module prototype in the constructor and again in ResizeCoreData; IsDelay
        /// and DSPCheckingKey both depend on it.
        /// </summary>
        private EnumModuleType ModuleType;

        /// <summary>
        /// Set to "Bus" by the constructor; like Channel and Bus it is carried in the stream only
        /// for Estimate reads and writes.
        /// </summary>
        public String Index_By = "";

        public String Channel = "";

        public String Bus = "";

        /// <summary>
        /// Reset to 0 by the constructor and by ResizeCoreData; unlike the Channel and Bus strings,
        /// it is written in every stream mode.
        /// </summary>
        public int ChannelIndex = 0;

        public int BusIndex = 0;

        /// <summary>
        /// Physical per-input flag of length N; a true entry makes CheckingLinkSignal cancel every
        /// link from that input.
        /// </summary>
        public Bools Input_I;                   // N

        public Decimals Input_I_Level_dB;       // N

        public Decimals Input_I_Pan;            // N

        /// <summary>
        /// Sized N, but GetInputIdentifier reads a stereo pair's label from the pair's mix-index
        /// slot, not from its physical index.
        /// </summary>
        public String[] Input_I_Identifier;   // N

        /// <summary>
        /// Physical per-output flag of length M; a true entry makes CheckingLinkSignal cancel every
        /// link into that output.
        /// </summary>
        public Bools Output_I;                // M

        public Decimals Output_I_Level_dB;    // M

        public String[] Output_I_Identifier;  // M

        /// <summary>
        /// Crosspoint grid indexed [physical input, physical output]; a link passes
        /// CheckingLinkSignal only where this is true.
        /// </summary>
        public Boolss Level_State;            // N*M

        public Decimalss Level_dB;            // N*M

        public Boolss Delay_State;            // N*M

        public Decimalss Delay;               // N*M

        /// <summary>
        /// Masks run parallel to the parameter containers with the same physical sizes; a true
        /// entry lets RestoreMeToMain copy that value from a preset into the main data.
        /// </summary>
        public bool[] Mask_Input_I;

        public bool[] Mask_Input_I_Level_dB;

        public bool[] Mask_Input_I_Pan;

        public bool[] Mask_Output_I;

        public bool[] Mask_Output_I_Level_dB;

        /// <summary>
        /// Jagged [input][output] masks. Level_State and Delay_State have no masks because
        /// RestoreMeToMain always copies them.
        /// </summary>
        public bool[][] Mask_Level_dB;

        public bool[][] Mask_Delay;

        #endregion

        #region 属性
        public int InputCount
        {
            get
            {
                return _InputCount;
            }
            set
            {
                // The dynamic table fields are rebuilt only on an actual change, so assigning the
                // same count again, as ReadDSP may do, leaves them untouched.
                if (_InputCount != value)
                {
                    _InputCount = value;
                    this.CreateDynamicFields();
                } 
            }
        }

        /// <summary>
        /// The constructor writes this backing field directly, so the fields are built once, after
        /// the stereo counts are known, instead of from the setter.
        /// </summary>
        private int _InputCount = 0;

        public int N
        {
            get
            {
                return this._InputCount;
            }
        }

        public int InputCount_Mix
        {
            get
            {
                // Counts entries in mix terms, where a mono channel and a stereo pair each count
                // once: N=6 with 2 pairs gives 2 mono + 2 = 4.
                return this._InMonoCount + this._InStereoCount;
            }
        }

        public int InStereoCount
        {
            get
            {
                return this._InStereoCount;
            }
        }

        /// <summary>
        /// Number of input pairs, decoded by ParsePara from bytes 0-1 of the module parameter.
        /// </summary>
        private int _InStereoCount = 0;

        public int InMonoCount
        {
            get
            {
                return _InMonoCount;
            }
        }

        /// <summary>
        /// Equals N minus two per stereo pair. It is also the boundary below which every Calc and
        /// IsStereo helper treats an input index as mono.
        /// </summary>
        private int _InMonoCount = 0;

        public int OutputCount
        {
            get
            {
                return _OutputCount;
            }
            set
            {
                if (_OutputCount != value)
                {
                    _OutputCount = value;
                    this.CreateDynamicFields();
                }
            }
        }

        private int _OutputCount = 0;

        public int M
        {
            get
            {
                return _OutputCount;
            }
        }

        public int OutputCount_Mix
        {
            get
            {
                // Same mix count for outputs: each mono output and each output pair counts once.
                return this._OutMonoCount + this._OutStereoCount;
            }
        }

        public int OutStereoCount
        {
            get
            {
                return this._OutStereoCount;
            }
        }

        /// <summary>
        /// Number of output pairs, decoded by ParsePara from bytes 2-3 of the module parameter.
        /// </summary>
        private int _OutStereoCount = 0;

        public int OutMonoCount
        {
            get
            {
                return _OutMonoCount;
            }
        }
        private int _OutMonoCount = 0;

        #region Delay部分
        public bool IsDelay
        {
            get
            {
                // True only for the Mixer_Matrix_wDelay_Stereo module type. The delay grids are
                // allocated for every type.
                return this.ModuleType == EnumModuleType.Mixer_Matrix_wDelay_Stereo;
            }
        }
        #endregion

        #endregion

        #region 动态字段
        /// <summary>
        /// Adds one bus level field per output and one delay field per input on top of the fixed
        /// fields.
        /// </summary>
        protected override void OnCreateDynamicFields()
        {
            bool bAddInputs = true;
            bool bAddDynamic = true;
            bool bAddOutputs = true;
            // All three flags are fixed true, so the base fixed fields are requested for inputs,
            // the dynamic part and outputs, and both loops below always run.
            OnCreateFixedDynamicFields(_InputCount, _OutputCount, bAddInputs, bAddDynamic, bAddOutputs);

            TField field;
            int nCount = _InputCount;
            if (bAddDynamic)
            {
                for (int i = 0; i < _OutputCount; i++)
                {
                    // Names are 1-based: output 0 gets "Bus 1 Level (dB)", a float field ranged
                    // -100 to 0.
                    field = ((TTableBase)DataTbl).Fields.AddNumericField("Bus " + (i + 1).ToString() + " Level (dB)", "", MyNumericDataType.Float, -100f, 0f);
                    ((TFieldBase)field).SetDynamicField(true);
                }
            }
            if (bAddDynamic)
            {
                for (int i = 0; i < nCount; i++)
                {
                    // One delay field per input: input 0 gets "Channel 1 Delay", a float field
                    // ranged 0 to 1000.
                    field = ((TTableBase)DataTbl).Fields.AddNumericField("Channel " + (i + 1).ToString() + " Delay", "", MyNumericDataType.Float, 0f, 1000f);
                    ((TFieldBase)field).SetDynamicField(true);
                }
            }
        }
        #endregion

        #region 构造析构
        /// <summary>
        /// 构造方法. 注:输入与输出的通道数不能为0. 因为在内部，会有对数组进行扩充处理.
        /// </summary>
        /// <param name="module"></param>
        /// <param name="n">输入数量</param>
        /// <param name="m">输出数量</param>
        /// <param name="nPara"></param>
        public DataMatrixStereo(CModule module, int n, int m, int nPara)
            : base(module)
        {
            // Held true for the whole construction and reset on the last line, so every default
            // below is written while it is set.
            this.__NoFire = true;

            ModuleType = module.ModuleProto.ModuleType;

            this._InputCount = n;
            this._OutputCount = m;

            // Example: on a little-endian machine, nPara 65538 decodes to 2 input pairs and 1
            // output pair.
            ParsePara(nPara, out _InStereoCount, out _OutStereoCount);

            // With n=6 and 2 input pairs this leaves 2 mono inputs at physical 0-1, with pairs at
            // 2-3 and 4-5.
            _InMonoCount = _InputCount - _InStereoCount * 2;
            _OutMonoCount = _OutputCount - _OutStereoCount * 2;

            // Runs after the counts are final because OnCreateDynamicFields sizes its field loops
            // from them.
            CreateDynamicFields();

            Index_By = "Bus";
            Channel = "Channel 1";
            Bus = "Bus 1";

            ChannelIndex = 0;
            BusIndex = 0;

            Input_I = new Bools(this.InputCount, this, 2482, DT._bool);

            Input_I_Level_dB = new Decimals(this.InputCount, this, 2578, DT._float);

            Input_I_Pan = new Decimals(this.InputCount, this, 2514, DT._float);

            Input_I_Identifier = new String[n];

            Output_I = new Bools(m, this, 3185, DT._bool);

            Output_I_Level_dB = new Decimals(m, this, 3217, DT._float);

            Output_I_Identifier = new String[m];

            // The four grids are sized n by m and are indexed by physical input and output.
            Level_State = new Boolss(n, m, this, 1836);

            Level_dB = new Decimalss(n, m, this, 1068, DT._float);

            Delay_State = new Boolss(n, m, this, 940);

            Delay = new Decimalss(n, m, this, 172, DT._float);

            #region 初始化默认值
            // Input levels are left as created; flags start false, pans start at 0, and
            // identifiers are "1" to "n" in physical order.
            for(int i=0; i<_InputCount; i++)
            {
                this.Input_I[i] = false;
                this.Input_I_Pan[i] = 0m;
                this.Input_I_Identifier[i] = (i + 1).ToString();
            }
            for(int i=0; i<this.OutputCount; i++)
            {
                this.Output_I[i] = false;
                this.Output_I_Identifier[i] = (i + 1).ToString();
            }
            #endregion

            // Masks are built last so they match the counts set above.
            InitMask();

            this.__NoFire = false;
        }
        #endregion

        #region 重载成员函数

        #region 索引计算
        public int CalcMixInputIndex(int nInputIndex)
        {
            // Maps a physical input to its mix index: mono indices pass through and both channels
            // of a pair give the same entry. With 2 mono inputs, physical 4 (offset 0) and
            // physical 5 (offset 1) both give 2 + (5-2-1)/2 = 3.
            if (nInputIndex < _InMonoCount) return nInputIndex;
            else
            {
                int nInputOffset = (nInputIndex - this._InMonoCount) % 2;
                int nInputIndex_In1 = this._InMonoCount + (nInputIndex - this._InMonoCount - nInputOffset) / 2;
                return nInputIndex_In1;
            }
        }

        public int CalcInputIndex(int nMixInputIndex)
        {
            // Inverse of CalcMixInputIndex, returning the pair's first (left) channel: with 2 mono
            // inputs, mix 3 gives 2 + (3-2)*2 = 4.
            if (nMixInputIndex < _InMonoCount) return nMixInputIndex;
            else return _InMonoCount + (nMixInputIndex - _InMonoCount) * 2;
        }

        public int CalcMixOutputIndex(int nOutputIndex)
        {
            // Same mapping as CalcMixInputIndex, using the output mono count.
            if (nOutputIndex < this._OutMonoCount) return nOutputIndex;
            else
            {
                int nOutputOffset = (nOutputIndex - this._OutMonoCount) % 2;
                int nOutputIndex_In1 = this._OutMonoCount + (nOutputIndex - this._OutMonoCount - nOutputOffset) / 2;
                return nOutputIndex_In1;
            }
        }

        public int CalcOutputIndex(int nMixOutputIndex)
        {
            // Same mix-to-physical mapping as CalcInputIndex, using the output mono count.
            if (nMixOutputIndex < _OutMonoCount) return nMixOutputIndex;
            else return _OutMonoCount + (nMixOutputIndex - _OutMonoCount) * 2;
        }

        public bool IsStereoInput(int nInputIndex)
        {
            // Works for both physical and mix indices, because mono channels occupy the same low
            // indices in both numberings.
            return nInputIndex >= _InMonoCount;
        }

        public bool IsStereoOutput(int nOutputIndex)
        {
            return nOutputIndex >= _OutMonoCount;
        }

        //本方法用于Mixer变化导致模块参数改变时,需要处理的情况!
        public static void ParsePara(int nPara, out int nInStereoCount, out int nOutStereoCount)
        {
            // Splits the 32-bit value in BitConverter's machine byte order: bytes 0-1 become the
            // input pair count and bytes 2-3 the output pair count, each read as a signed 16-bit
            // value.
            byte[] GlobalParaByte = BitConverter.GetBytes(nPara);
            nInStereoCount = BitConverter.ToInt16(GlobalParaByte, 0);
            nOutStereoCount = BitConverter.ToInt16(GlobalParaByte, 2);
        }
                
        public static int MergePara(int nInStereoCount, int nOutStereoCount)
        {
            // Inverse of ParsePara: each count is truncated to 16 bits and put in the same byte
            // positions. On a little-endian machine MergePara(2, 1) returns 65538, and
            // ParsePara(65538) gives back 2 and 1.
            byte[] btHL = new byte[4];

            byte[] btIn = BitConverter.GetBytes((short)nInStereoCount);
            byte[] btOut = BitConverter.GetBytes((short)nOutStereoCount);

            btHL[0] = btIn[0];
            btHL[1] = btIn[1];
            btHL[2] = btOut[0];
            btHL[3] = btOut[1];

            return BitConverter.ToInt32(btHL, 0);
        }
        #endregion

        #region ResizeCoreData
        // dataPreset模板可能来自旧版本的数据.
        public override void ResizeCoreData()
        {
            // Sizes and the stereo layout are all re-read from the module prototype, so the
            // prototype must already hold the new nIn, nOut and nPara.
            this.ModuleType = this.Module.ModuleProto.ModuleType;
            int newN = Module.ModuleProto.nIn;
            int newM = Module.ModuleProto.nOut;
            
            // Containers are resized first so they match the new counts before the count setters
            // below rebuild the dynamic fields.
            Input_I.ResizeTo(newN);

            Input_I_Level_dB.ResizeTo(newN);

            Input_I_Pan.ResizeTo(newN, 0m);

            // Existing identifiers are kept; "X" is passed as the fill argument for added slots.
            Util.ResizeTo(ref Input_I_Identifier, newN, "X");

            Output_I.ResizeTo(newM);

            Output_I_Level_dB.ResizeTo(newM);

            Util.ResizeTo(ref Output_I_Identifier, newM, "X");

            Level_State.ResizeTo(newN, newM, false);

            Level_dB.ResizeTo(newN, newM, 0m);

            Delay_State.ResizeTo(newN, newM, false);

            Delay.ResizeTo(newN, newM, 0m);

            // Through the setters, so the dynamic fields are rebuilt only when a count changes.
            // OnCreateDynamicFields reads only the totals, so parsing the stereo counts afterwards
            // does not affect it.
            InputCount = newN;
            OutputCount = newM;

            ParsePara(Module.ModuleProto.nPara, out _InStereoCount, out _OutStereoCount);
            
            _InMonoCount = _InputCount - _InStereoCount * 2;
            _OutMonoCount = _OutputCount - _OutStereoCount * 2;

            Channel = "Channel 1";
            Bus = "Bus 1";

            ChannelIndex = 0;
            BusIndex = 0;

            // Every parameter value is reset after resizing, so a resize discards earlier
            // settings. Identifiers and masks are left as they are.
            for(int i=0; i<InputCount; i++)
            {
                this.Input_I[i] = false;
                this.Input_I_Level_dB[i] = 0m;
                this.Input_I_Pan[i] = 0m;
            }

            for(int i=0; i<OutputCount; i++)
            {
                this.Output_I[i] = false;
                this.Output_I_Level_dB[i] = 0m;
            }

            for(int i=0; i<InputCount; i++)
                for(int j=0; j<OutputCount; j++)
                {
                    this.Level_State[i,j] = false;
                    this.Level_dB[i,j] = 0;
                    this.Delay_State[i, j] = false;
                    this.Delay[i, j] = 0;
                }
        }
        #endregion

        #region DSP参数读写控制
        public override bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            // Returns false at once if the base read fails. Otherwise it consumes exactly the
            // sequence WriteDSP produces, so a field added to one must be added to the other at
            // the same position.
            if (!base.ReadDSP(rd, e)) return false;

            // Assigned through the setters, so if the stored counts differ the dynamic fields are
            // rebuilt before the arrays are read.
            this.InputCount = rd.ReadInt32();
            this.OutputCount = rd.ReadInt32();

            // The selection strings and identifier arrays exist in the stream only in Estimate
            // mode. ChannelIndex and BusIndex are present in every mode.
            if (e.RWType == lbeRWType.Estimate)
            {
                this.Index_By = rd.ReadString();
                this.Channel = rd.ReadString();
                this.Bus = rd.ReadString();
            }

            this.ChannelIndex = rd.ReadInt32();
            this.BusIndex = rd.ReadInt32();

            this.Input_I.ReadDSP(rd, e);
            this.Input_I_Level_dB.ReadDSP(rd, e);
            this.Input_I_Pan.ReadDSP(rd, e);
            if (e.RWType == lbeRWType.Estimate)
            {
                this.Input_I_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }

            this.Output_I.ReadDSP(rd, e);
            this.Output_I_Level_dB.ReadDSP(rd, e);
            if (e.RWType == lbeRWType.Estimate)
            {
                this.Output_I_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }

            // The four N×M grids come last, in the order Level_State, Level_dB, Delay_State,
            // Delay.
            this.Level_State.ReadDSP(rd, e);
            this.Level_dB.ReadDSP(rd, e);
            this.Delay_State.ReadDSP(rd, e);
            this.Delay.ReadDSP(rd, e);
           
            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            // Writes the sequence ReadDSP consumes. The stereo pair counts are not stored; they
            // come from the module parameter instead.
            base.WriteDSP(wt, e);

            wt.Write(this.InputCount);
            wt.Write(this.OutputCount);

            if (e.RWType == lbeRWType.Estimate)
            {
                wt.Write(this.Index_By);
                wt.Write(this.Channel);
                wt.Write(this.Bus);
            }

            wt.Write(this.ChannelIndex);
            wt.Write(this.BusIndex);

            this.Input_I.WriteDSP(wt, e);
            this.Input_I_Level_dB.WriteDSP(wt, e);
            this.Input_I_Pan.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.Estimate)
            {
                ReadWriteHelper.WriteStringArray(wt, this.Input_I_Identifier);
            }

            this.Output_I.WriteDSP(wt, e);
            this.Output_I_Level_dB.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.Estimate)
            {
                ReadWriteHelper.WriteStringArray(wt, this.Output_I_Identifier);
            }

            this.Level_State.WriteDSP(wt, e);
            this.Level_dB.WriteDSP(wt, e);
            this.Delay_State.WriteDSP(wt, e);
            this.Delay.WriteDSP(wt, e);
            
            return true;
        }
        #endregion

        #region 端口选线
        /// <summary>checking through input-output link signal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);
            // Link indices are physical, not mix indices. A true Output_I on the target output
            // cancels the link before the input is examined.
            bool bOutput_I = this.Output_I[e.OutputLinkIndex];
            if (bOutput_I)
            {
                e.Cancel = true;
                return;
            }
            bool bInput_I = this.Input_I[e.InputLinkIndex];
            bool bState = this.Level_State[e.InputLinkIndex, e.OutputLinkIndex];
            // The link passes only when the input flag is false and the crosspoint is on. For
            // example, Input_I[0]=false with Level_State[0,1]=true leaves link 0→1 uncancelled.
            // Every path sets Cancel, so whatever the base call left there is overwritten.
            if (!bInput_I && bState) e.Cancel = false;
            else e.Cancel = true;
        }
        #endregion
        #endregion

        #region 重载方法，此不属于重载，而是重硬件协议编码相关
        public override String DSPCheckingKey()
        {
            // Appending the module type's enum name makes the key differ between the delay and
            // non-delay variants of this data.
            String suffix = "_" + ModuleType.ToString();
            return base.DSPCheckingKey() + suffix;
        }
        #endregion

        #region 参数控制
        public bool GetInput_I(int nIndex)
        {
            // Takes a mix index and, for a stereo pair, reads only the left channel: with 2 mono
            // inputs, mix 3 reads physical 4.
            int nGetIndex = this.CalcInputIndex(nIndex);//计算对应实际索引
            return this.Input_I[nGetIndex];
        }

        public void SetInput_I(int nIndex, bool value)
        {
            int nSetIndex = this.CalcInputIndex(nIndex);//计算对应实际索引
            this.Input_I[nSetIndex] = value;
            // In design mode a write to a stereo entry is also applied to the right channel; in
            // run mode only the left channel changes. The bound check keeps the +1 inside N.
            if (this.DesignMode && IsStereoInput(nIndex))
            {
                int nSetIndex1 = nSetIndex + 1;
                if (nSetIndex1 < this.InputCount)
                    this.Input_I[nSetIndex1] = value;
            }
        }

        public decimal GetInput_I_Level_dB(int nIndex)
        {
            int nGetIndex = this.CalcInputIndex(nIndex);//计算对应实际索引
            return this.Input_I_Level_dB[nGetIndex];
        }

        public void SetInput_I_Level_dB(int nIndex, decimal value)
        {
            int nSetIndex = this.CalcInputIndex(nIndex);
            this.Input_I_Level_dB[nSetIndex] = value;
            // Same left/right mirroring as SetInput_I.
            if (this.DesignMode && IsStereoInput(nIndex))
            {
                int nSetIndex1 = nSetIndex + 1;
                if (nSetIndex1 < this.InputCount)
                    this.Input_I_Level_dB[nSetIndex1] = value;
            }
        }

        public decimal GetInput_I_Pan(int nIndex)
        {
            int nGetIndex = this.CalcInputIndex(nIndex);//计算对应实际索引
            return this.Input_I_Pan[nGetIndex];
        }

        public void SetInput_I_Pan(int nIndex, decimal value)
        {
            int nSetIndex = this.CalcInputIndex(nIndex);
            this.Input_I_Pan[nSetIndex] = value;
            // Pan follows the same rule, so in design mode both channels of a pair get the same
            // pan value.
            if (this.DesignMode && IsStereoInput(nIndex))
            {
                int nSetIndex1 = nSetIndex + 1;
                if (nSetIndex1 < this.InputCount)
                    this.Input_I_Pan[nSetIndex1] = value;
            }
        }

        // 输出 -------------------------------------
        public bool GetOutput_I(int nIndex)
        {
            // Output accessors follow the same mix-to-physical rule, using the output mono count.
            int nGetIndex = this.CalcOutputIndex(nIndex);//计算对应实际索引
            return this.Output_I[nGetIndex];
        }

        public void SetOutput_I(int nIndex, bool value)
        {
            int nSetIndex = this.CalcOutputIndex(nIndex);//计算对应实际索引
            this.Output_I[nSetIndex] = value;
            // Design-mode mirroring onto the right output channel, bounded by M.
            if (this.DesignMode && IsStereoOutput(nIndex))
            {
                int nSetIndex1 = nSetIndex + 1;
                if (nSetIndex1 < this.OutputCount)
                    this.Output_I[nSetIndex1] = value;
            }
        }

        protected bool DesignMode
        {
            get
            {
                // Treated as design mode when there is no module. Otherwise it is the inverse of
                // the view's RunMode, which requires Module.View to be a CView.
                bool r = true;
                if (Module != null) r = !((CView)Module.View).RunMode;
                return r;
            }
        }

        public decimal GetOutput_I_Level_dB(int nIndex)
        {
            int nGetIndex = this.CalcOutputIndex(nIndex);//计算对应实际索引
            return this.Output_I_Level_dB[nGetIndex];
        }

        public void SetOutput_I_Level_dB(int nIndex, decimal value)
        {
            int nSetIndex = this.CalcOutputIndex(nIndex);
            this.Output_I_Level_dB[nSetIndex] = value;
            if (this.DesignMode && IsStereoOutput(nIndex))
            {
                int nSetIndex1 = nSetIndex + 1;
                if (nSetIndex1 < this.OutputCount)
                    this.Output_I_Level_dB[nSetIndex1] = value;
            }
        }

        // 映射 --------------------------
        public bool GetLevel_State(int nRowIndex, int nColumnIndex)
        {
            // Row is an input mix index and column an output mix index; for a stereo block the
            // value comes from its top-left cell.
            int nInputIndex = this.CalcInputIndex(nRowIndex);//计算对应实际索引
            int nOutputIndex = this.CalcOutputIndex(nColumnIndex);//计算对应实际索引
            return this.Level_State[nInputIndex, nOutputIndex];
        }

        public void SetLevel_State(int nRowIndex, int nColumnIndex, bool value)
        {
            int nInputIndex = this.CalcInputIndex(nRowIndex);
            int nOutputIndex = this.CalcOutputIndex(nColumnIndex);
            this.Level_State[nInputIndex, nOutputIndex] = value;
            // Design mode copies the value across the whole stereo block: 2×2 cells for
            // pair-to-pair, two rows for pair-to-mono, two columns for mono-to-pair. With 2 mono
            // inputs and 1 mono output, row 3 and column 1 are both pairs, map to [4,1], and set
            // the block [4..5, 1..2].
            if (this.DesignMode)
            {
                bool bStereoInput = IsStereoInput(nRowIndex);
                bool bStereoOutput = IsStereoOutput(nColumnIndex);

                if (bStereoInput && bStereoOutput)
                {
                    for (int i = 0; i < 2; i++)
                        for (int j = 0; j < 2; j++)
                            this.Level_State[nInputIndex + i, nOutputIndex + j] = value;
                }
                else if (bStereoInput)
                {
                    this.Level_State[nInputIndex + 1, nOutputIndex] = value;
                }
                else if (bStereoOutput)
                {
                    this.Level_State[nInputIndex, nOutputIndex + 1] = value;
                }
            }
        }

        public decimal GetLevel_dB(int nRowIndex, int nColumnIndex)
        {
            int nInputIndex = this.CalcInputIndex(nRowIndex);
            int nOutputIndex = this.CalcOutputIndex(nColumnIndex);
            return this.Level_dB[nInputIndex, nOutputIndex];
        }

        public void SetLevel_dB(int nRowIndex, int nColumnIndex, decimal value)
        {
            int nInputIndex = this.CalcInputIndex(nRowIndex);
            int nOutputIndex = this.CalcOutputIndex(nColumnIndex);
            this.Level_dB[nInputIndex, nOutputIndex] = value;
            // Same block mirroring as SetLevel_State, applied to the level grid.
            if (this.DesignMode)
            {
                bool bStereoInput = IsStereoInput(nRowIndex);
                bool bStereoOutput = IsStereoOutput(nColumnIndex);

                if (bStereoInput && bStereoOutput)
                {
                    for (int i = 0; i < 2; i++)
                        for (int j = 0; j < 2; j++)
                            this.Level_dB[nInputIndex + i, nOutputIndex + j] = value;
                }
                else if (bStereoInput)
                {
                    this.Level_dB[nInputIndex + 1, nOutputIndex] = value;
                }
                else if (bStereoOutput)
                {
                    this.Level_dB[nInputIndex, nOutputIndex + 1] = value;
                }
            }
        }

        public bool GetDelay_State(int nRowIndex, int nColumnIndex)
        {
            int nInputIndex = this.CalcInputIndex(nRowIndex);//计算对应实际索引
            int nOutputIndex = this.CalcOutputIndex(nColumnIndex);//计算对应实际索引
            return this.Delay_State[nInputIndex, nOutputIndex];
        }

        public void SetDelay_State(int nRowIndex, int nColumnIndex, bool value)
        {
            int nInputIndex = this.CalcInputIndex(nRowIndex);
            int nOutputIndex = this.CalcOutputIndex(nColumnIndex);
            this.Delay_State[nInputIndex, nOutputIndex] = value;
            // Same block mirroring as SetLevel_State, applied to the delay on/off grid.
            if (this.DesignMode)
            {
                bool bStereoInput = IsStereoInput(nRowIndex);
                bool bStereoOutput = IsStereoOutput(nColumnIndex);

                if (bStereoInput && bStereoOutput)
                {
                    for (int i = 0; i < 2; i++)
                        for (int j = 0; j < 2; j++)
                            this.Delay_State[nInputIndex + i, nOutputIndex + j] = value;
                }
                else if (bStereoInput)
                {
                    this.Delay_State[nInputIndex + 1, nOutputIndex] = value;
                }
                else if (bStereoOutput)
                {
                    this.Delay_State[nInputIndex, nOutputIndex + 1] = value;
                }
            }
        }

        public decimal GetDelay(int nRowIndex, int nColumnIndex)
        {
            int nInputIndex = this.CalcInputIndex(nRowIndex);
            int nOutputIndex = this.CalcOutputIndex(nColumnIndex);
            return this.Delay[nInputIndex, nOutputIndex];
        }

        public void SetDelay(int nRowIndex, int nColumnIndex, decimal value)
        {
            int nInputIndex = this.CalcInputIndex(nRowIndex);
            int nOutputIndex = this.CalcOutputIndex(nColumnIndex);
            this.Delay[nInputIndex, nOutputIndex] = value;
            // Same block mirroring as SetLevel_State, applied to the delay values.
            if (this.DesignMode)
            {
                bool bStereoInput = IsStereoInput(nRowIndex);
                bool bStereoOutput = IsStereoOutput(nColumnIndex);

                if (bStereoInput && bStereoOutput)
                {
                    for (int i = 0; i < 2; i++)
                        for (int j = 0; j < 2; j++)
                            this.Delay[nInputIndex + i, nOutputIndex + j] = value;
                }
                else if (bStereoInput)
                {
                    this.Delay[nInputIndex + 1, nOutputIndex] = value;
                }
                else if (bStereoOutput)
                {
                    this.Delay[nInputIndex, nOutputIndex + 1] = value;
                }
            }
        }

        public Boolss GetMainBoolss(bool tableIsLevel = true)
        {
            // Selects the level grid by default and the delay grid when tableIsLevel is false.
            if (tableIsLevel)
                return Level_State;
            else
                return Delay_State;
        }

        //标识
        public String GetInput_I_Identifier(int nIndex)
        {
            // Identifier accessors use raw array positions with no mix conversion. Out-of-range
            // reads return "" and out-of-range writes are ignored.
            if (nIndex >= 0 && nIndex < this.Input_I_Identifier.Length)
                return Input_I_Identifier[nIndex];
            else
                return "";
        }

        public void SetInput_I_Identifier(int nIndex, String value)
        {
            if(nIndex >= 0 && nIndex < this.Input_I_Identifier.Length)
            {
                Input_I_Identifier[nIndex] = value;                
            }
        }

        public String GetOutput_I_Identifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < this.Output_I_Identifier.Length)
                return Output_I_Identifier[nIndex];
            else
                return "";
        }

        public void SetOutput_I_Identifier(int nIndex, String value)
        {
            if (nIndex >= 0 && nIndex < this.Output_I_Identifier.Length)
            {
                Output_I_Identifier[nIndex] = value;
            }
        }

        public override string GetInputIdentifier(int nIndex)
        {
            // Takes a physical index. A mono input gives "Input " plus its label; a pair channel
            // takes its label from the pair's mix-index slot and adds Left or Right. With 2 mono
            // inputs and default identifiers, index 5 has offset 1 and label slot 2 + (5-2-1)/2 =
            // 3, so it returns "Input 4 Right".
            if (nIndex >= 0 && nIndex < Input_I_Identifier.Length)
            {
                if (nIndex < _InMonoCount)
                    return "Input " + this.GetInput_I_Identifier(nIndex);
                else
                {
                    int nOffset = (nIndex - _InMonoCount) % 2;
                    int nIndex_In1 = _InMonoCount + (nIndex - _InMonoCount - nOffset) / 2;
                    String sLabel = this.GetInput_I_Identifier(nIndex_In1);
                    if (nOffset == 0)
                        return "Input " + sLabel + " Left";
                    else
                        return "Input " + sLabel + " Right";
                }
            }
            else
                return "";
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            // Same labelling rule for outputs, using the output mono count.
            if (nIndex >= 0 && nIndex < Output_I_Identifier.Length)
            {
                if (nIndex < _OutMonoCount)
                    return "Output " + this.GetOutput_I_Identifier(nIndex);
                else
                {
                    int nOffset = (nIndex - _OutMonoCount) % 2;
                    int nIndex_In1 = _OutMonoCount + (nIndex - _OutMonoCount - nOffset) / 2;
                    String sLabel = this.GetOutput_I_Identifier(nIndex_In1);
                    if (nOffset == 0)
                        return "Output " + sLabel + " Left";
                    else
                        return "Output " + sLabel + " Right";
                }
            }
            else
                return "";
        }
        #endregion

        #region Mask Action
        /// <summary>
        /// It will Create Identical Mask Arrays with the BaseArray
        /// </summary>
        private void InitMask()
        {
            // Sized from the current physical counts, so this must run after the counts are set.
            Mask_Input_I = new bool[InputCount];
            Mask_Input_I_Level_dB = new bool[InputCount];
            Mask_Input_I_Pan = new bool[InputCount];
            Mask_Output_I = new bool[OutputCount];
            Mask_Output_I_Level_dB = new bool[OutputCount];
            
            Mask_Level_dB = new bool[InputCount][];
            Mask_Delay = new bool[InputCount][];
            for (int i = 0; i < InputCount; i++)
            {
                Mask_Level_dB[i] = new bool[OutputCount];
                Mask_Delay[i] = new bool[OutputCount];
            }

            // All masks start on, so by default a preset restores every masked value.
            TurnAllMask(true);
        }

        /// <summary>
        /// update the mask when base array's size changed.
        /// </summary>
        public override void ResizeMask()
        {
            // The current lengths of Mask_Input_I and Mask_Output_I stand for the old counts. Each
            // group is resized only if its count changed, with true passed for added entries.
            int outOldInput = Mask_Input_I.Length;
            int outOldOutput = Mask_Output_I.Length;

            if (InputCount != outOldInput)
            {
                Util.ResizeTo<bool>(ref Mask_Input_I, InputCount, true);
                Util.ResizeTo<bool>(ref Mask_Input_I_Level_dB, InputCount, true);
                Util.ResizeTo<bool>(ref Mask_Input_I_Pan, InputCount, true);
            }

            if (OutputCount != outOldOutput)
            {
                Util.ResizeTo<bool>(ref Mask_Output_I, OutputCount, true);
                Util.ResizeTo<bool>(ref Mask_Output_I_Level_dB, OutputCount, true);
            }

            // The grid masks depend on both counts, so a change in either one resizes them.
            if (InputCount != outOldInput || OutputCount != outOldOutput)
            {
                Util.ResizeTo(ref Mask_Level_dB, InputCount, OutputCount, true);
                Util.ResizeTo(ref Mask_Delay, InputCount, OutputCount, true);
            }
        }

        /// <summary>
        /// Turn all masks on or off
        /// </summary>
        public override void TurnAllMask(bool on)
        {
            // Loops run to the current counts, so the masks must already match them, as after
            // InitMask or ResizeMask.
            for (int i = 0; i < InputCount; i++)
            {
                Mask_Input_I[i] = on;
                Mask_Input_I_Level_dB[i] = on;
                Mask_Input_I_Pan[i] = on;
            }
            for (int i = 0; i < OutputCount; i++)
            {
                Mask_Output_I[i] = on;
                Mask_Output_I_Level_dB[i] = on;
            }
            for (int i = 0; i < InputCount; i++)
                for (int j = 0; j < OutputCount; j++)
                {
                    Mask_Level_dB[i][j] = on;
                    Mask_Delay[i][j] = on;
                }
        }
        #endregion  

        #region Preset interface

        /// <summary>
        /// Clone from me
        /// </summary>
        /// <returns></returns>
        public override CDataBase ClonePresetFromMe()
        {
            // MemberwiseClone copies references, so each parameter container is then cloned with
            // the new object as owner to keep preset edits separate. The identifier arrays are not
            // re-created and stay shared with this object.
            DataMatrixStereo newOne = (DataMatrixStereo)this.MemberwiseClone();
            newOne.IsPreset = true;

            newOne.Input_I = Input_I.Clone(newOne);

            newOne.Input_I_Level_dB = Input_I_Level_dB.Clone(newOne);

            newOne.Input_I_Pan = Input_I_Pan.Clone(newOne);

            newOne.Output_I = Output_I.Clone(newOne);

            newOne.Output_I_Level_dB = Output_I_Level_dB.Clone(newOne);

            newOne.Level_State = Level_State.Clone(newOne);

            newOne.Level_dB = Level_dB.Clone(newOne);

            newOne.Delay_State = Delay_State.Clone(newOne);

            newOne.Delay = Delay.Clone(newOne);

            // Mask state is taken from this object, so the preset starts with the same masks.
            newOne.CopyMaskFrom(this);

            return newOne;
        }

        /// <summary>
        /// Restore me from cores of preset
        /// </summary>
        /// <param name="coredata"></param>
        public override void RestoreMeToMain(CDataBase coredata)
        {
            // Runs on the preset and writes into the main data passed in. The loops use this
            // preset's counts, so the target must be at least as large.
            DataMatrixStereo _coredata = (DataMatrixStereo)coredata;

            for (int i = 0; i < InputCount; i++)
            {
                // Each scalar value is copied only where its mask is true.
                if (Mask_Input_I[i]) _coredata.Input_I[i] = this.Input_I[i];
                if (Mask_Input_I_Level_dB[i]) _coredata.Input_I_Level_dB[i] = this.Input_I_Level_dB[i];
                if (Mask_Input_I_Pan[i]) _coredata.Input_I_Pan[i] = this.Input_I_Pan[i];
            }
            for (int i = 0; i < OutputCount; i++)
            {
                if (Mask_Output_I[i]) _coredata.Output_I[i] = this.Output_I[i];
                if (Mask_Output_I_Level_dB[i]) _coredata.Output_I_Level_dB[i] = this.Output_I_Level_dB[i];
            }
            for (int i = 0; i < InputCount; i++)
            {
                for (int j = 0; j < OutputCount; j++)
                {
                    _coredata.Level_State[i, j] = this.Level_State[i, j];//端口映射设置对各种模板都起作用
                    if (Mask_Level_dB[i][j]) _coredata.Level_dB[i, j] = this.Level_dB[i, j];

                    // Delay_State, like Level_State, is copied regardless of mask; only the Delay
                    // values themselves are masked.
                    _coredata.Delay_State[i, j] = this.Delay_State[i, j];
                    if (Mask_Delay[i][j]) _coredata.Delay[i, j] = this.Delay[i, j];
                }
            }
        }

        /// <summary>
        /// Copy Mask from preset 注:在模块参数存储时不需要读写此项参数.
        /// </summary>
        /// <param name="dataPreset"></param>
        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataMatrixStereo p = (DataMatrixStereo)dataPreset;

            // Every mask array is replaced from the preset through Util.CloneBools or CloneBoolss,
            // and MaskOn is taken over too.
            Mask_Input_I = Util.CloneBools(p.Mask_Input_I);

            Mask_Input_I_Level_dB = Util.CloneBools(p.Mask_Input_I_Level_dB);

            Mask_Input_I_Pan = Util.CloneBools(p.Mask_Input_I_Pan);

            Mask_Output_I = Util.CloneBools(p.Mask_Output_I);

            Mask_Output_I_Level_dB = Util.CloneBools(p.Mask_Output_I_Level_dB);

            Mask_Level_dB = Util.CloneBoolss(p.Mask_Level_dB);

            Mask_Delay = Util.CloneBoolss(p.Mask_Delay);

            MaskOn = p.MaskOn;
        }
        #endregion
    }
}
