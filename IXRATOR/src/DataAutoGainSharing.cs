using System;
using Node;
using Node.Comm;
using RENRITIA.Utils;
using System.IO;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameter data for an auto gain-sharing block with N inputs and M outputs; the last output
    /// (index M - 1) is the mix, and the others are per-input direct outputs.
    /// </summary>
    [Serializable()]
    class DataAutoGainSharing : CDataBase, IMatrixModuleData
    {
        public int N;
        public int M;
        /// <summary>
        /// Set only when there is more than one output, because with one output the only output is
        /// the mix.
        /// </summary>
        public bool EnableDirectOutputs;

        private byte _Gain_Resp_Time;
        private decimal _Mic_Isolation;
        private bool _Mix_Muted;
        private decimal _Mix_Level, _Mix_LevelMax, _Mix_LevelMin;

        public string Mix_Identifier;

        public string Index_By;
        public int ChannelIndex;
        public Bools InputMuted;
        public string[] Input_Identifier;
        public Bools State;
        public Bools DirectOutput_Muted;
        public Decimals DirectOutput_Level, DirectOutput_LevelMax, DirectOutput_LevelMin;
        public string[] DirectOutput_Identifier;
        public float[] Status;

        public bool[] Mask_InputMuted;
        public bool[] Mask_Mix_Muted;
        public bool[] Mask_Mix_Level;
        public bool[] Mask_State;

        /// <summary>
        /// Each setter below fires its device command only when the value actually changes and
        /// __NoFire is clear, then marks the preset as changed unless __NoPresetValueChanged is
        /// set.
        /// </summary>
        public byte Gain_Resp_Time
        {
            get { return _Gain_Resp_Time; }
            set
            {
                if (_Gain_Resp_Time != value)
                {
                    _Gain_Resp_Time = value;
                    if (!__NoFire) FireCmd(4163, DT._sbyte, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Mic_Isolation
        {
            get { return _Mic_Isolation; }
            set
            {
                if (_Mic_Isolation != value)
                {
                    _Mic_Isolation = value;
                    if (!__NoFire) FireCmd(4164, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public bool Mix_Muted
        {
            get { return _Mix_Muted; }
            set
            {
                if (_Mix_Muted != value)
                {
                    _Mix_Muted = value;
                    if (!__NoFire) FireCmd(4165, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public decimal Mix_Level
        {
            get { return _Mix_Level; }
            set
            {
                if (_Mix_Level != value)
                {
                    _Mix_Level = value;
                    if (!__NoFire) FireCmd(4166, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Mix_LevelMax
        {
            get { return _Mix_LevelMax; }
            set
            {
                if (_Mix_LevelMax != value)
                {
                    _Mix_LevelMax = value;
                    if (!__NoFire) FireCmd(4167, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public decimal Mix_LevelMin
        {
            get { return _Mix_LevelMin; }
            set
            {
                if (_Mix_LevelMin != value)
                {
                    _Mix_LevelMin = value;
                    if (!__NoFire) FireCmd(4168, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public DataAutoGainSharing(CModule module, int n, int m)
            : base(module)
        {
            // Default values are assigned through the setters, so firing stays off until
            // construction finishes and no commands go to the device for them.
            __NoFire = true;

            N = n;
            M = m;
            EnableDirectOutputs = M > 1;

            Gain_Resp_Time = 10;
            Mic_Isolation = 1m;
            Mix_Muted = false;
            Mix_Level = 0m;
            Mix_LevelMax = 12m;
            Mix_LevelMin = -100m;

            Mix_Identifier = "Mix";

            Index_By = "Bus";
            ChannelIndex = 0;
            // Per-input collections use command ids spaced 32 apart (4169, 4201, 4233 and so on),
            // which leaves room for up to 32 inputs per group.
            InputMuted = new Bools(N, this, 4169, DT._bool);
            Input_Identifier = new string[n];
            State = new Bools(N, this, 4201, DT._bool);
            DirectOutput_Muted = new Bools(N, this, 4233, DT._bool);
            DirectOutput_Level = new Decimals(N, this, 4265, DT._float);
            DirectOutput_LevelMax = new Decimals(N, this, 4297, DT._float);
            DirectOutput_LevelMin = new Decimals(N, this, 4329, DT._float);
            DirectOutput_Identifier = new string[n];

            Status = new float[n];

            #region 初始化参数
            // Input and direct-output identifiers default to 1-based labels; for example, input 0
            // shows as "1".
            for (int i = 0; i < n; i++)
            {
                InputMuted[i] = false;
                Input_Identifier[i] = (i + 1).ToString();
                State[i] = true;

                DirectOutput_Muted[i] = false;
                DirectOutput_Level[i] = 0m;
                DirectOutput_LevelMax[i] = 12m;
                DirectOutput_LevelMin[i] = -100m;
                DirectOutput_Identifier[i] = (i + 1).ToString();
            }
            #endregion

            // InitMask sizes the masks from N, so it must run after N is assigned.
            InitMask();

            __NoFire = false;
        }

        /// <summary>
        /// Called when the prototype's channel counts change; N and M follow nIn and nOut, and the
        /// per-input arrays are resized only when the input count differs.
        /// </summary>
        public override void ResizeCoreData()
        {
            int nIn = Module.ModuleProto.nIn;
            int nOut = Module.ModuleProto.nOut;

            Index_By = "Bus";

            if (M != nOut)
            {
                M = nOut;
                EnableDirectOutputs = nOut > 1;
            }

            if (N != nIn)
            {
                // The selected channel is reset because the old index may be past the new input
                // count.
                ChannelIndex = 0;

                InputMuted.ResizeTo(nIn);
                // New slots get the identifier "X", and growing State keeps new inputs on,
                // matching the constructor default.
                Util.ResizeTo(ref Input_Identifier, nIn, "X");
                State.ResizeTo(nIn, true);

                DirectOutput_Muted.ResizeTo(nIn, false);
                DirectOutput_Level.ResizeTo(nIn);
                DirectOutput_LevelMax.ResizeTo(nIn, 12m);
                DirectOutput_LevelMin.ResizeTo(nIn, -100m);
                Util.ResizeTo(ref DirectOutput_Identifier, nIn, "X");

                Util.ResizeTo(ref Status, nIn);

                // N is updated last; the mask arrays are resized separately in ResizeMask, which
                // compares against this N.
                N = nIn;
            }
        }

        #region Read/Write Workspace
        /// <summary>
        /// Field order must match WriteDSP exactly. Identifiers, Index_By and ChannelIndex exist
        /// only in file streams, so device streams skip them.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            N = rd.ReadInt32();
            M = rd.ReadInt32();
            EnableDirectOutputs = rd.ReadBoolean();

            InputMuted.ReadDSP(rd, e);
            if (e.RWType == lbeRWType.File)
            {
                Input_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }

            // Values are assigned through the setters, so each changed value fires its command
            // unless __NoFire is set by the caller.
            Mix_Muted = rd.ReadBoolean();
            Mix_Level = rd.ReadDecimal();
            Mix_LevelMax = rd.ReadDecimal();
            Mix_LevelMin = rd.ReadDecimal();
            if (e.RWType == lbeRWType.File)
            {
                Mix_Identifier = rd.ReadString();
            }

            State.ReadDSP(rd, e);
            DirectOutput_Muted.ReadDSP(rd, e);
            DirectOutput_Level.ReadDSP(rd, e);
            DirectOutput_LevelMax.ReadDSP(rd, e);
            DirectOutput_LevelMin.ReadDSP(rd, e);
            if (e.RWType == lbeRWType.File)
            {
                DirectOutput_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }

            Gain_Resp_Time = rd.ReadByte();
            Mic_Isolation = rd.ReadDecimal();
            if (e.RWType == lbeRWType.File)
            {
                Index_By = rd.ReadString();
                ChannelIndex = rd.ReadInt32();
            }
            return true;
        }

        /// <summary>
        /// The base result is ignored and true is always returned. Private fields are written
        /// directly, so writing never fires commands.
        /// </summary>
        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);
            wt.Write(M);
            wt.Write(EnableDirectOutputs);

            InputMuted.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.File)
            {
                ReadWriteHelper.WriteStringArray(wt, Input_Identifier);
            }

            wt.Write(_Mix_Muted);
            wt.Write(_Mix_Level);
            wt.Write(_Mix_LevelMax);
            wt.Write(_Mix_LevelMin);
            if (e.RWType == lbeRWType.File)
            {
                wt.Write(Mix_Identifier);
            }

            State.WriteDSP(wt, e);
            DirectOutput_Muted.WriteDSP(wt, e);
            DirectOutput_Level.WriteDSP(wt, e);
            DirectOutput_LevelMax.WriteDSP(wt, e);
            DirectOutput_LevelMin.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.File)
            {
                ReadWriteHelper.WriteStringArray(wt, DirectOutput_Identifier);
            }

            wt.Write(_Gain_Resp_Time);
            wt.Write(_Mic_Isolation);
            if (e.RWType == lbeRWType.File)
            {
                wt.Write(Index_By);
                wt.Write(ChannelIndex);
            }
            return true;
        }
        #endregion

        public override string GetInputIdentifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < Input_Identifier.Length)
                return Input_Identifier[nIndex];
            else
                return "";
        }

        /// <summary>
        /// The mix output is the last index; any other index reads DirectOutput_Identifier, which
        /// has N entries.
        /// </summary>
        public override string GetOutputIdentifier(int nIndex)
        {
            if (nIndex == M - 1)
                return Mix_Identifier;
            else
                return DirectOutput_Identifier[nIndex];
        }

        /// <summary>
        /// Decides whether signal flows from an input link to an output link; e.Cancel = true means
        /// no signal.
        /// </summary>
        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);

            bool inputMuted = InputMuted[e.InputLinkIndex];
            if (inputMuted) // 如果 Input Muted, 所有 Output 均无信号
            {
                e.Cancel = true;
            }
            else
            {
                // With a single output, only the mix path exists, so an input reaches it when the
                // mix is unmuted and the input's State is on.
                if (! EnableDirectOutputs)
                {
                    //  如果不支持 Direct Outputs, 只进 Mixer (Output 只有一路信号)
                    e.Cancel = Mix_Muted || !State[e.InputLinkIndex];
                }
                else
                {
                    // 如果支持 Direct Outputs
                    if (e.InputLinkIndex == e.OutputLinkIndex)
                    {
                        // (Input[i] -> Output[i]) Input Muted and DirectOutput Muted both turn on to cancel the signal
                        e.Cancel = InputMuted[e.InputLinkIndex] || DirectOutput_Muted[e.InputLinkIndex];
                    }
                    else if (e.OutputLinkIndex == N)
                    {
                        // (Input[i] -> Mixer) Input Muted and Mix Muted and no Mic on both turn on to cancel the signal
                        e.Cancel = !Mix_Muted && State[e.InputLinkIndex] ? DirectOutput_Muted[e.InputLinkIndex] : true;
                    }
                    else
                    {
                        // Input -> Output (X) 不允许连接(Cancel)
                        e.Cancel = true;
                    }
                }
            }
        }

        #region IGainModuleData
        /// <summary>
        /// The gain interface maps per-input level to the direct-output level, and every output
        /// index maps to the single mix mute and level.
        /// </summary>
        public bool GetInput_I(int nIndex)
        {
            return InputMuted[nIndex];
        }

        public void SetInput_I(int nIndex, bool value)
        {
            InputMuted[nIndex] = value;
        }

        public decimal GetInput_I_Level_dB(int nIndex)
        {
            return DirectOutput_Level[nIndex];
        }

        public void SetInput_I_Level_dB(int nIndex, decimal value)
        {
            DirectOutput_Level[nIndex] = value;
        }
#if JALLAZO
        // The JALLAZO interface has pan; these GALRELOR mixers have none.
        public decimal GetInput_I_Pan(int nIndex) { return 0; }
        public void SetInput_I_Pan(int nIndex, decimal value) { }
#endif

        public bool GetOutput_I(int nIndex)
        {
            return Mix_Muted;
        }

        public void SetOutput_I(int nIndex, bool value)
        {
            Mix_Muted = value;
        }

        public decimal GetOutput_I_Level_dB(int nIndex)
        {
            return Mix_Level;
        }

        public void SetOutput_I_Level_dB(int nIndex, decimal value)
        {
            Mix_Level = value;
        }
        #endregion

        #region IMatrixModuleData
        /// <summary>
        /// The column index is ignored because each input has a single gain-sharing State.
        /// </summary>
        public bool GetLevel_State(int nRowIndex, int nColumnIndex)
        {
            return State[nRowIndex];
        }
        public void SetLevel_State(int nRowIndex, int nColumnIndex, bool value)
        {
            State[nRowIndex] = value;
        }
        public decimal GetLevel_dB(int nRowIndex, int nColumnIndex)
        {
            throw new NotSupportedException();
        }
        public void SetLevel_dB(int nRowIndex, int nColumnIndex, decimal value)
        {
            throw new NotSupportedException();
        }
        public bool GetDelay_State(int nRowIndex, int nColumnIndex)
        {
            throw new NotSupportedException();
        }
        public void SetDelay_State(int nRowIndex, int nColumnIndex, bool value)
        {
            throw new NotSupportedException();
        }
        public decimal GetDelay(int nRowIndex, int nColumnIndex)
        {
            throw new NotSupportedException();
        }
        public void SetDelay(int nRowIndex, int nColumnIndex, decimal value)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Returns null, so callers must handle having no bool table.
        /// </summary>
        public Boolss GetMainBoolss(bool tableIsLevel = true)
        {
            return null;
        }
        #endregion

        #region IMatrixChannelIdentifier
        public string GetInput_I_Identifier(int nIndex)
        {
            return Input_Identifier[nIndex];
        }
        public void SetInput_I_Identifier(int nIndex, string value)
        {
            Input_Identifier[nIndex] = value;
        }
        public string GetOutput_I_Identifier(int nIndex)
        {
            return Mix_Identifier;
        }
        public void SetOutput_I_Identifier(int nIndex, string value)
        {
            Mix_Identifier = value;
        }
        #endregion

        #region Preset Data between initweb and main
        /// <summary>
        /// The mix masks hold one element each; the input masks hold N. All masks start on, so a
        /// new preset restores everything.
        /// </summary>
        private void InitMask()
        {
            Mask_InputMuted = new bool[N];
            Mask_Mix_Muted = new bool[1];
            Mask_Mix_Level = new bool[1];
            Mask_State = new bool[N];

            TurnAllMask(true);
        }
        /// <summary>
        /// Resizes only when N has changed; new slots are masked on.
        /// </summary>
        public override void ResizeMask()
        {
            if (N != Mask_InputMuted.Length)
            {
                Util.ResizeTo(ref Mask_InputMuted, N, true);
                Util.ResizeTo(ref Mask_State, N, true);
            }
        }
        public override void TurnAllMask(bool on)
        {
            for (int i = 0; i < N; i++)
            {
                Mask_InputMuted[i] = on;
                Mask_State[i] = on;
            }
            Mask_Mix_Muted[0] = on;
            Mask_Mix_Level[0] = on;
        }
        /// <summary>
        /// MemberwiseClone shares arrays with this object, so the collections a preset changes are
        /// cloned and rebound to the copy. The identifier string arrays and Status stay shared.
        /// </summary>
        public override CDataBase ClonePresetFromMe()
        {
            var data = (DataAutoGainSharing)this.MemberwiseClone();

            // fields require cloned data
            data.IsPreset = true;
            data.InputMuted = this.InputMuted.Clone(data);
            data.State = this.State.Clone(data);
            data.DirectOutput_Muted = this.DirectOutput_Muted.Clone(data);
            data.DirectOutput_Level = this.DirectOutput_Level.Clone(data);
            data.DirectOutput_LevelMax = this.DirectOutput_LevelMax.Clone(data);
            data.DirectOutput_LevelMin = this.DirectOutput_LevelMin.Clone(data);

            // mask
            data.CopyMaskFrom(this);
            return data;
        }
        /// <summary>
        /// Masked fields are restored only when their mask is set. Direct-output values,
        /// Mic_Isolation and Gain_Resp_Time are always restored. Backing fields are written
        /// directly, so the mix values, isolation and response time send no device command here.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataAutoGainSharing main = (DataAutoGainSharing)coredata;
            for (int i = 0; i < N; i++)
            {
                if (Mask_InputMuted[i]) main.InputMuted[i] = InputMuted[i];
                if (Mask_State[i]) main.State[i] = State[i];
                main.DirectOutput_Muted[i] = DirectOutput_Muted[i];
                main.DirectOutput_Level[i] = DirectOutput_Level[i];
                main.DirectOutput_LevelMax[i] = DirectOutput_LevelMax[i];
                main.DirectOutput_LevelMin[i] = DirectOutput_LevelMin[i];
            }
            if (Mask_Mix_Muted[0]) main._Mix_Muted = Mix_Muted;
            if (Mask_Mix_Level[0])
            {
                main._Mix_Level = Mix_Level;
                main._Mix_LevelMax = _Mix_LevelMax;
                main._Mix_LevelMin = _Mix_LevelMin;
            }

            main._Mic_Isolation = _Mic_Isolation;
            main._Gain_Resp_Time = _Gain_Resp_Time;
        }
        public override void CopyMaskFrom(CDataBase dataSrc)
        {
            var data = (DataAutoGainSharing)dataSrc;
            Mask_InputMuted = Util.CloneBools(data.Mask_InputMuted);
            Mask_Mix_Muted = Util.CloneBools(data.Mask_Mix_Muted);
            Mask_Mix_Level = Util.CloneBools(data.Mask_Mix_Level);
            Mask_State = Util.CloneBools(data.Mask_State);
            MaskOn = data.MaskOn;
        }
        #endregion
    }
}
