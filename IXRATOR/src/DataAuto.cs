using System;
using System.IO;
using RENRITIA.DrawLib;
using RENRITIA.Interfaces;
using RENRITIA.Utils;
using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    [Serializable]
    internal class DataAuto : CDataBase, IMatrixModuleData
    {
        public int _N;
        public int M;
        public int LogicOutCount;
        public bool EnableDirectOutputs;
        public Bools Input;
        public Decimals Input_Level_dB;
        public string[] Input_Identifier;
        bool _Mix_Output;
        decimal _Mix_Level;
        public string Mix_Identifier;
        string _Mic_Logic;
        bool _Logic_Outs_Follow;
        bool _OML_Enabled;
        int _OML_Max_Open_Mics;
        public string[] Ctrl_Out_Identifier;
        public string[] Output_Identifier;
        public String Index_By;
        public int ChannelIndex;
        public Bools Level_State;
        public Strings Direct_Output;
        public Bools Manual;
        public Bools NOM_Gain_Enable;
        public Decimals Off_Attenuation_dB;
        public Decimals Gate_Hold_Time;
        public int GateIndex;
        public Strings Logic_Output;
        public Bools Inverted;

        public bool[] Mask_Input;
        public bool[] Mask_Input_Level_dB;
        public bool[] Mask_Level_State;
        public bool[] Mask_Mix_Output;
        public bool[] Mask_Mix_Level;

        public int N
        {
            get
            {
                return _N;
            }
            set { if (_N != value) { _N = value; CreateDynamicFields(); } }
        }
        /// <summary>
        /// Rebuilds the per-channel fields from scratch. Each channel gets input level (-100..12
        /// dB), off attenuation (-80..-10 dB) and gate hold (1..6000 ms). After them come the
        /// bus-wide fields and the OML field.
        /// </summary>
        protected override void OnCreateDynamicFields()
        {
            DataTbl.Fields.ClearDynamicFields();
            global::Node.Comm.TField dc;

            for (int i = 0; i < _N; i++)
            {
                dc = DataTbl.Fields.AddNumericField("Input " + (i + 1).ToString() + " Level(dB)", "", global::Node.Comm.MyNumericDataType.tFloat, (float)-100, (float)12);
                dc.SetDynamicField(true);

                dc = DataTbl.Fields.AddNumericField("Channel " + (i + 1).ToString() + " Off Attenuation (dB)", "", global::Node.Comm.MyNumericDataType.tFloat, (float)-80, (float)-10);
                dc.SetDynamicField(true);

                dc = DataTbl.Fields.AddNumericField("Channel " + (i + 1).ToString() + " Gate Hold Time(ms)", "", global::Node.Comm.MyNumericDataType.tType32, (float)1, (float)6000);
                dc.SetDynamicField(true);
            }

            dc = DataTbl.Fields.AddNumericField("Bus 1 Off Attenuation (dB)", "", global::Node.Comm.MyNumericDataType.tFloat, (float)-80, (float)-10);
            dc.SetDynamicField(true);


            dc = DataTbl.Fields.AddNumericField("Bus 1 Gate Hold Time(ms)", "", global::Node.Comm.MyNumericDataType.tType32, (float)1, (float)6000);
            dc.SetDynamicField(true);

            // Range depends on _N, so this field must be rebuilt whenever the channel count
            // changes.
            dc = DataTbl.Fields.AddNumericField("OML Max Open Mics", "", global::Node.Comm.MyNumericDataType.tType32, (float)1, (float)this.OMLMaxOpenMicsMaxValue);
            dc.SetDynamicField(true);
        }
        /// <summary>
        /// Each setter below acts only when the value changes. It sends its command unless __NoFire
        /// is set, and flags the preset as changed unless __NoPresetValueChanged is set.
        /// </summary>
        public bool Mix_Output
        {
            get { return _Mix_Output; }
            set
            {
                if (_Mix_Output != value)
                {
                    _Mix_Output = value;
                    if (!__NoFire) FireCmd(2974, DT._bool, value);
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
                    if (!__NoFire) FireCmd(2973, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public String Mic_Logic
        {
            get { return _Mic_Logic; }
            set
            {
                if (_Mic_Logic != value)
                {
                    _Mic_Logic = value;
                    if (!__NoFire) FireCmd(2938, DT._enum_Mic_Logic, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public bool Logic_Outs_Follow
        {
            get { return _Logic_Outs_Follow; }
            set
            {
                if (_Logic_Outs_Follow != value)
                {
                    _Logic_Outs_Follow = value;
                    if (!__NoFire) FireCmd(2839, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public bool OML_Enabled
        {
            get { return _OML_Enabled; }
            set
            {
                if (_OML_Enabled != value)
                {
                    _OML_Enabled = value;
                    if (!__NoFire) FireCmd(3089, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public int OML_Max_Open_Mics
        {
            get { return _OML_Max_Open_Mics; }
            set
            {
                if (_OML_Max_Open_Mics != value)
                {
                    _OML_Max_Open_Mics = value;
                    if (!__NoFire) FireCmd(3121, DT._sbyte, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        #region constructor
        public DataAuto(CModule module, int n, int m, int b)
            : base(module)
        {
            // Initial values are assigned through the setters, and __NoFire keeps them from
            // sending commands. It is cleared only at the end of construction.
            __NoFire = true;
            // _N is assigned directly, so the N setter does not rebuild the fields.
            // CreateDynamicFields is therefore called explicitly below.
            _N = n;
            M = m;
            global::Node.Comm.TField dg = DataTbl.Fields.AddNumericField("Mix Level(dB)", "", global::Node.Comm.MyNumericDataType.tFloat, (float)-100, (float)12);
            CreateDynamicFields();
            LogicOutCount = b;
            EnableDirectOutputs = M > 1;
            Index_By = "Bus";
            ChannelIndex = 0;

            Input = new Bools(N, this, 2482, DT._bool);
            // Level
            Input_Level_dB = new Decimals(N, this, 2578, DT._float);
            // text
            Input_Identifier = new string[n];

            // boolean off        
            Mix_Output = false;
            // Level
            Mix_Level = 0;
            Mix_Identifier = "Mix";
            Mic_Logic = "None";
            Logic_Outs_Follow = false;
            OML_Enabled = false;
            // OML limit defaults to N-1, capped at 7. For example, N=4 gives 3, N=12 gives 7, and
            // N=1 gives 0.
            OML_Max_Open_Mics = _N - 1 > 7 ? 7 : (_N - 1);
            // boolean on
            Level_State = new Bools(N, this, 1836, DT._bool);
            // enum         
            Direct_Output = new Strings(N, this, 972, DT._enum_Direct_Output);
            // boolean off
            Manual = new Bools(N, this, 1868, DT._bool);
            // boolean on
            NOM_Gain_Enable = new Bools(N, this, 1900, DT._bool);
            // Level
            Off_Attenuation_dB = new Decimals(N, this, 1932, DT._float);
            // Delay
            Gate_Hold_Time = new Decimals(N, this, 1004, DT._float);
            Logic_Output = new Strings(LogicOutCount, this, 3569, DT._enum_Logic);
            Inverted = new Bools(LogicOutCount, this, 2677, DT._bool);
            Ctrl_Out_Identifier = new string[LogicOutCount];


            Output_Identifier = new string[n];

            for (int i = 0; i < n; i++)
            {
                Input[i] = false;
                Input_Level_dB[i] = 0;
                Input_Identifier[i] = (i + 1).ToString();
                Level_State[i] = true;
                Direct_Output[i] = "Post Gate/Pre Nom";
                Manual[i] = false;
                NOM_Gain_Enable[i] = true;
                Off_Attenuation_dB[i] = (decimal)-40;
                Gate_Hold_Time[i] = 1000;
                Output_Identifier[i] = (i + 1).ToString();
            }

            for (int i = 0; i < LogicOutCount; i++)
            {
                Logic_Output[i] = "Follow Gate";
                Inverted[i] = false;
                Ctrl_Out_Identifier[i] = (i + 1).ToString();
            }

            InitMask();
            __NoFire = false;

        }
        #endregion

        #region ResizeCoreData
        /// <summary>
        /// Brings the stored data in line with the module's current pin counts. Channels are nIn,
        /// outputs are nOut and logic outputs are nBottom. New slots get the same defaults the
        /// constructor uses.
        /// </summary>
        public override void ResizeCoreData()
        {
            int nn = Module.ModuleProto.nIn;
            int nc = Module.ModuleProto.nOut;
            int ne = Module.ModuleProto.nBottom;
            Index_By = "Bus";

            if (!(nc == M))
            {
                M = nc;
                EnableDirectOutputs = nc > 1;
                Util.ResizeTo(ref Output_Identifier, nn, "X");
            }
            // A channel-count change also resets OML and Mic_Logic. Existing OML values may not
            // fit the new count.
            if (!(nn == N))
            {
                ChannelIndex = 0;
                Input.ResizeTo(nn);
                Input_Level_dB.ResizeTo(nn);
                Util.ResizeTo(ref Input_Identifier, nn, "X");
                Level_State.ResizeTo(nn, true);
                Direct_Output.ResizeTo(nn, "Post Gate/Pre Nom");
                Manual.ResizeTo(nn, false);
                NOM_Gain_Enable.ResizeTo(nn, true);
                Off_Attenuation_dB.ResizeTo(nn, (decimal)-40);
                Gate_Hold_Time.ResizeTo(nn, 1000.0m);
                OML_Enabled = false;
                // Uses nn, not OMLMaxOpenMicsMaxValue, because _N still holds the old count until
                // the assignment below.
                OML_Max_Open_Mics = nn - 1 > 7 ? 7 : (nn - 1);
                Mic_Logic = "None";

                // Assigned last, after the collections are resized. The setter then rebuilds the
                // dynamic fields for the new count.
                N = nn;
            }
            if (!(LogicOutCount == ne))
            {
                Logic_Output.ResizeTo(ne, "Follow Gate");
                Inverted.ResizeTo(ne, false);
                Util.ResizeTo(ref Ctrl_Out_Identifier, ne, "X");

                LogicOutCount = ne;
            }
        }

        #endregion
        /// <summary>
        /// Upper bound for the open-mic limit is N-1, capped at 7. This bound is also applied to
        /// the "OML Max Open Mics" field.
        /// </summary>
        public int OMLMaxOpenMicsMaxValue
        {
            get
            {
                return _N - 1 > 7 ? 7 : (_N - 1);
            }
        }

        #region ReadDSPandWriteDSP
        /// <summary>
        /// Fields must be read in exactly the order WriteDSP writes them. Identifiers, Index_By and
        /// ChannelIndex are only in the stream when RWType is OnSoft, so both sides must test the
        /// same flag at the same points.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;
            // Setting N through the property rebuilds the dynamic fields when the count changes.
            // The per-channel collections that follow are then read at that width.
            N = rd.ReadInt32();
            M = rd.ReadInt32();
            LogicOutCount = rd.ReadInt32();
            EnableDirectOutputs = rd.ReadBoolean();
            Input.ReadDSP(rd, e);
            Input_Level_dB.ReadDSP(rd, e);
            if (e.RWType == global::Node.lbeRWType.OnSoft)
            {
                Input_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }
            Mix_Output = rd.ReadBoolean();
            Mix_Level = rd.ReadDecimal();
            if (e.RWType == global::Node.lbeRWType.OnSoft)
            {
                Mix_Identifier = rd.ReadString();
            }
            Mic_Logic = rd.ReadString();
            Logic_Outs_Follow = rd.ReadBoolean();

            OML_Enabled = rd.ReadBoolean();
            OML_Max_Open_Mics = rd.ReadInt32();

            if (e.RWType == global::Node.lbeRWType.OnSoft)
            {
                Ctrl_Out_Identifier = ReadWriteHelper.ReadStringArray(rd);
                Output_Identifier = ReadWriteHelper.ReadStringArray(rd);
                Index_By = rd.ReadString();
                ChannelIndex = rd.ReadInt32();
            }

            Level_State.ReadDSP(rd, e);
            Direct_Output.ReadDSP(rd, e);
            Manual.ReadDSP(rd, e);
            NOM_Gain_Enable.ReadDSP(rd, e);
            Off_Attenuation_dB.ReadDSP(rd, e);
            Gate_Hold_Time.ReadDSP(rd, e);
            GateIndex = rd.ReadInt32();
            Logic_Output.ReadDSP(rd, e);
            Inverted.ReadDSP(rd, e);
            return true;
        }
        /// <summary>
        /// Mirror of ReadDSP. Any field added, removed or reordered here must change there too, or
        /// every later value is read at the wrong offset.
        /// </summary>
        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            wt.Write(N);
            wt.Write(M);
            wt.Write(LogicOutCount);
            wt.Write(EnableDirectOutputs);
            Input.WriteDSP(wt, e);
            Input_Level_dB.WriteDSP(wt, e);
            if (e.RWType == global::Node.lbeRWType.OnSoft)
            {
                ReadWriteHelper.WriteStringArray(wt, Input_Identifier);
            }

            // The backing fields are written here, while ReadDSP restores through the properties.
            wt.Write(_Mix_Output);
            wt.Write(_Mix_Level);
            if (e.RWType == global::Node.lbeRWType.OnSoft)
            {
                wt.Write(Mix_Identifier);
            }
            wt.Write(_Mic_Logic);
            wt.Write(_Logic_Outs_Follow);
            wt.Write(_OML_Enabled);
            wt.Write(_OML_Max_Open_Mics);

            if (e.RWType == global::Node.lbeRWType.OnSoft)
            {
                ReadWriteHelper.WriteStringArray(wt, Ctrl_Out_Identifier);
                ReadWriteHelper.WriteStringArray(wt, Output_Identifier);
                wt.Write(Index_By);
                wt.Write(ChannelIndex);
            }
            Level_State.WriteDSP(wt, e);
            Direct_Output.WriteDSP(wt, e);
            Manual.WriteDSP(wt, e);
            NOM_Gain_Enable.WriteDSP(wt, e);
            Off_Attenuation_dB.WriteDSP(wt, e);
            Gate_Hold_Time.WriteDSP(wt, e);
            wt.Write(GateIndex);
            Logic_Output.WriteDSP(wt, e);
            Inverted.WriteDSP(wt, e);

            return true;
        }
        #endregion

        public override string GetInputIdentifier(int nIndex)
        {
            // An out-of-range index returns an empty name instead of throwing.
            if (nIndex >= 0 && nIndex < Input_Identifier.Length)
                return Input_Identifier[nIndex];
            else
                return "";
        }

        /// <summary>
        /// The last output, M-1, is the mix and takes its name from Mix_Identifier. Lower indices
        /// use Output_Identifier.
        /// </summary>
        public override string GetOutputIdentifier(int nIndex)
        {
            if (nIndex == M - 1)
                return Mix_Identifier;
            else
                return Output_Identifier[nIndex];
        }

        /// <summary>
        /// Any index outside Ctrl_Out_Identifier, including a negative one, gets the mix name.
        /// </summary>
        public override string GetCtrlOutIdentifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < Ctrl_Out_Identifier.Length)
                return Ctrl_Out_Identifier[nIndex];
            else
                return Mix_Identifier;
        }

        #region Override simulator
        /// <summary>
        /// Setting Cancel to true marks the input-to-output path as not passing. A true Input flag
        /// blocks every path from that channel.
        /// </summary>
        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);

            // Input[i] set to true means the channel is switched off, so nothing from it reaches
            // any output.
            bool muted = Input[e.InputLinkIndex];

            if (muted)
            {
                e.Cancel = true;
            }
            else if (EnableDirectOutputs)
            {
                //in direct mode, the input port is also visible on output

                if (e.InputLinkIndex == e.OutputLinkIndex)
                {
                    //check the corrensponding input port
                    e.Cancel = Input[e.InputLinkIndex];
                }
                else
                {

                    // The mix output passes only while Mix_Output is false and the channel's
                    // Level_State is true. The same rule applies in the branch without direct
                    // outputs.
                    if (e.OutputLinkIndex == N)
                    {
                        if (Mix_Output)
                        {
                            e.Cancel = true;

                        }
                        else
                        {
                            bool l;

                            if (!Level_State[e.InputLinkIndex]) l = true; else l = false;

                            e.Cancel = l;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                if (Mix_Output)
                {
                    e.Cancel = true;
                }
                else
                {
                    bool l;

                    if (!Level_State[e.InputLinkIndex]) l = true; else l = false;

                    e.Cancel = l;
                }
            }
        }
        #endregion

        #region IMatrixModuleData 成员

        public bool GetInput_I(int nIndex)
        {
            return Input[nIndex];
        }

        public void SetInput_I(int nIndex, bool value)
        {
            Input[nIndex] = value;
        }

        public decimal GetInput_I_Level_dB(int nIndex)
        {
            return Input_Level_dB[nIndex];
        }

        public void SetInput_I_Level_dB(int nIndex, decimal value)
        {
            Input_Level_dB[nIndex] = value;
        }
#if JALLAZO
        // The JALLAZO interface has pan; these GALRELOR mixers have none.
        public decimal GetInput_I_Pan(int nIndex) { return 0; }
        public void SetInput_I_Pan(int nIndex, decimal value) { }
#endif

        /// <summary>
        /// There is only one mix output, so the index is ignored by these output accessors.
        /// </summary>
        public bool GetOutput_I(int nIndex)
        {
            return Mix_Output;
        }

        public void SetOutput_I(int nIndex, bool value)
        {
            Mix_Output = value;
        }

        public decimal GetOutput_I_Level_dB(int nIndex)
        {
            return Mix_Level;
        }

        public void SetOutput_I_Level_dB(int nIndex, decimal value)
        {
            Mix_Level = value;
        }

        /// <summary>
        /// Level state is per channel only. The column index is ignored.
        /// </summary>
        public bool GetLevel_State(int nRowIndex, int nColumnIndex)
        {
            return Level_State[nRowIndex];
        }

        public void SetLevel_State(int nRowIndex, int nColumnIndex, bool value)
        {
            Level_State[nRowIndex] = value;
        }

        public decimal GetLevel_dB(int nRowIndex, int nColumnIndex)
        {
            throw new NotImplementedException();
        }

        public void SetLevel_dB(int nRowIndex, int nColumnIndex, decimal value)
        {
            throw new NotImplementedException();
        }

        public bool GetDelay_State(int nRowIndex, int nColumnIndex)
        {
            throw new NotImplementedException();
        }

        public void SetDelay_State(int nRowIndex, int nColumnIndex, bool value)
        {
            throw new NotImplementedException();
        }

        public decimal GetDelay(int nRowIndex, int nColumnIndex)
        {
            throw new NotImplementedException();
        }

        public void SetDelay(int nRowIndex, int nColumnIndex, decimal value)
        {
            throw new NotImplementedException();
        }

        public Boolss GetMainBoolss(bool tableIsLevel = true)
        {
            return null;
        }

        public string GetInput_I_Identifier(int nIndex)
        {
            return Input_Identifier[nIndex];
        }

        public void SetInput_I_Identifier(int nIndex, string value)
        {
            Input_Identifier[nIndex] = value;
        }

        /// <summary>
        /// Same mapping as GetOutputIdentifier, with M-1 being the mix.
        /// </summary>
        public string GetOutput_I_Identifier(int nIndex)
        {
            return nIndex == M - 1 ? Mix_Identifier : Output_Identifier[nIndex];
        }

        public void SetOutput_I_Identifier(int nIndex, string value)
        {
        }
        #endregion

        /// <summary>
        /// Masks choose which values a preset restores. Per-channel masks have N entries and the
        /// mix masks have one entry each. All start on.
        /// </summary>
        private void InitMask()
        {
            Mask_Input = new bool[this.N];
            Mask_Input_Level_dB = new bool[this.N];
            Mask_Level_State = new bool[this.N];
            Mask_Mix_Output = new bool[1];
            Mask_Mix_Level = new bool[1];

            this.TurnAllMask(true);
        }
        /// <summary>
        /// Only the per-channel masks follow N. New entries are switched on, and the single mix
        /// entries never change size.
        /// </summary>
        public override void ResizeMask()
        {
            if (this.N != Mask_Input.Length)
            {
                Util.ResizeTo(ref Mask_Input, this.N, true);
                Util.ResizeTo(ref Mask_Input_Level_dB, this.N, true);
                Util.ResizeTo(ref Mask_Level_State, this.N, true);
            }
        }

        public override void TurnAllMask(bool on)
        {
            for (int i = 0; i < N; i++)
            {
                Mask_Input[i] = on;
                Mask_Input_Level_dB[i] = on;
                Mask_Level_State[i] = on;
            }
            Mask_Mix_Output[0] = on;
            Mask_Mix_Level[0] = on;
        }

        #region Preset相关函数

        /// <summary>
        /// MemberwiseClone copies references, so each settings collection is cloned with the copy
        /// as its new owner. The plain string arrays stay shared with this instance.
        /// </summary>
        public override CDataBase ClonePresetFromMe()
        {
            DataAuto data = (DataAuto)this.MemberwiseClone();
            data.IsPreset = true;

            data.Input = this.Input.Clone(data);
            data.Input_Level_dB = this.Input_Level_dB.Clone(data);
            data.Level_State = this.Level_State.Clone(data);
            data.Direct_Output = this.Direct_Output.Clone(data);
            data.Manual = this.Manual.Clone(data);
            data.NOM_Gain_Enable = this.NOM_Gain_Enable.Clone(data);
            data.Off_Attenuation_dB = this.Off_Attenuation_dB.Clone(data);
            data.Gate_Hold_Time = this.Gate_Hold_Time.Clone(data);
            data.Logic_Output = this.Logic_Output.Clone(data);
            data.Inverted = this.Inverted.Clone(data);

            //复制mask信息
            data.CopyMaskFrom(this);
            return data;
        }
        /// <summary>
        /// Only input on/off, input level, level state and the two mix values are governed by
        /// masks. Every other setting is always copied to the main data.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataAuto data = (DataAuto)coredata;

            // The loop covers this preset's N and LogicOutCount, so the target must have at least
            // as many channels and logic outputs.
            for (int i = 0; i < N; i++)
            {
                if (this.Mask_Input[i]) data.Input[i] = this.Input[i];
                if (this.Mask_Input_Level_dB[i]) data.Input_Level_dB[i] = this.Input_Level_dB[i];
                if (this.Mask_Level_State[i]) data.Level_State[i] = this.Level_State[i];
                data.Direct_Output[i] = Direct_Output[i];
                data.Manual[i] = Manual[i];
                data.NOM_Gain_Enable[i] = NOM_Gain_Enable[i];
                data.Off_Attenuation_dB[i] = Off_Attenuation_dB[i];
                data.Gate_Hold_Time[i] = Gate_Hold_Time[i];
            }

            for (int i = 0; i < LogicOutCount; i++)
            {
                data.Logic_Output[i] = Logic_Output[i];
                data.Inverted[i] = Inverted[i];
            }

            // Mix and logic values go to the backing fields, bypassing the setters and their
            // command and preset-change handling.
            if (this.Mask_Mix_Output[0]) data._Mix_Output = this.Mix_Output;
            if (this.Mask_Mix_Level[0]) data._Mix_Level = this.Mix_Level;
            data._Mic_Logic = _Mic_Logic;
            data._Logic_Outs_Follow = _Logic_Outs_Follow;

            data._OML_Enabled = _OML_Enabled;
            data._OML_Max_Open_Mics = _OML_Max_Open_Mics;
        }

        /// <summary>
        /// Copies of the source masks are taken, so later mask edits on either side stay separate.
        /// </summary>
        public override void CopyMaskFrom(CDataBase dataSrc)
        {
            DataAuto data1 = (DataAuto)dataSrc;
            Mask_Input = Util.CloneBools(data1.Mask_Input);
            Mask_Input_Level_dB = Util.CloneBools(data1.Mask_Input_Level_dB);
            Mask_Level_State = Util.CloneBools(data1.Mask_Level_State);
            Mask_Mix_Level = Util.CloneBools(data1.Mask_Mix_Level);
            Mask_Mix_Output = Util.CloneBools(data1.Mask_Mix_Output);
            MaskOn = data1.MaskOn;
        }
        #endregion
    }
}
