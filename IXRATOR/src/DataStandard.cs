using System;
using System.IO;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Matrix mixer data with N inputs (rows) and M outputs (columns). It stores a switch and a
    /// level for each input and output, and an on/off state for each crosspoint.
    /// </summary>
    [Serializable()]
    class DataStandard : CDataBase, IMatrixModuleData
    {
        public bool[] Mask_Input_I;
        public bool[] Mask_Input_I_Level_dB;
        public bool[] Mask_Output_I;
        public bool[] Mask_Output_I_Level_dB;

        private int _N;
        private int _M;

        public string Index_By;

        public string Channel;
        public string Bus;

        public int ChannelIndex;
        public int BusIndex;

        public Bools Input_I;
        public Decimals Input_I_Level_dB;
        public string[] Input_I_Identifier;

        public Bools Output_I;
        public Decimals Output_I_Level_dB;
        public string[] Output_I_Identifier;

        public Boolss Level_State;

        private void InitMask()
        {
            this.Mask_Input_I = new bool[N];
            this.Mask_Input_I_Level_dB = new bool[N];

            this.Mask_Output_I = new bool[M];
            this.Mask_Output_I_Level_dB = new bool[M];

            TurnAllMask(true);
        }

        public override void ResizeMask()
        {
            int oldRowCount = Mask_Input_I.Length;
            int oldColumnCount = Mask_Output_I.Length;

            if (N != oldRowCount)
            {
                // New mask entries start on. Rows and columns are resized separately, so changing
                // only N keeps the output masks as they are.
                RENRITIA.Utils.Util.ResizeTo(ref this.Mask_Input_I, N, true);
                RENRITIA.Utils.Util.ResizeTo(ref this.Mask_Input_I_Level_dB, N, true);
            }

            if (M != oldColumnCount)
            {
                RENRITIA.Utils.Util.ResizeTo(ref this.Mask_Output_I, M, true);
                RENRITIA.Utils.Util.ResizeTo(ref this.Mask_Output_I_Level_dB, M, true);
            }
        }

        public override void TurnAllMask(bool on)
        {
            for (int i = 0; i < N; i++)
            {
                Mask_Input_I[i] = on;
                Mask_Input_I_Level_dB[i] = on;
            }

            for (int i = 0; i < M; i++)
            {
                Mask_Output_I[i] = on;
                Mask_Output_I_Level_dB[i] = on;
            }
        }

        #region ICloneable
        public override CDataBase ClonePresetFromMe()
        {
            DataStandard clone = (DataStandard)this.MemberwiseClone();

            clone.IsPreset = true;
            // Each table is cloned with the clone as its owner, so the preset neither shares
            // values with the main data nor sends commands for it.
            clone.Input_I = Input_I.Clone(clone);
            clone.Input_I_Level_dB = Input_I_Level_dB.Clone(clone);
            clone.Output_I = Output_I.Clone(clone);
            clone.Output_I_Level_dB = Output_I_Level_dB.Clone(clone);
            clone.Level_State = Level_State.Clone(clone);

            clone.CopyMaskFrom(this);

            return clone;
        }

        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataStandard obj = (DataStandard)coredata;

            for (int i = 0; i < N; i++)
            {
                if (Mask_Input_I[i]) obj.Input_I[i] = Input_I[i];
                if (Mask_Input_I_Level_dB[i]) obj.Input_I_Level_dB[i] = Input_I_Level_dB[i];
            }

            for (int i = 0; i < M; i++)
            {
                if (Mask_Output_I[i]) obj.Output_I[i] = Output_I[i];
                if (Mask_Output_I_Level_dB[i]) obj.Output_I_Level_dB[i] = Output_I_Level_dB[i];
            }

            // Crosspoints have no mask, so they are always restored. The indices run [input,
            // output], matching the Boolss(n, m) layout.
            for (int c = 0; c < N; c++)
            {
                for (int r = 0; r < M; r++)
                {
                    obj.Level_State[c, r] = Level_State[c, r];
                }
            }
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataStandard obj = (DataStandard)dataPreset;

            Mask_Input_I = RENRITIA.Utils.Util.CloneBools(obj.Mask_Input_I);
            Mask_Input_I_Level_dB = RENRITIA.Utils.Util.CloneBools(obj.Mask_Input_I_Level_dB);
            Mask_Output_I = RENRITIA.Utils.Util.CloneBools(obj.Mask_Output_I);
            Mask_Output_I_Level_dB = RENRITIA.Utils.Util.CloneBools(obj.Mask_Output_I_Level_dB);
            this.MaskOn = obj.MaskOn;
        }
        #endregion

        #region Dynamic Fields

        public int N
        {
            get
            {
                return _N;
            }
            set
            {
                // Setting N or M to a new value rebuilds the dynamic fields. Setting the same
                // value does nothing.
                if (_N != value)
                {
                    _N = value;

                    CreateDynamicFields();
                }
            }
        }

        public int M
        {
            get
            {
                return _M;
            }
            set
            {
                if (_M != value)
                {
                    _M = value;

                    CreateDynamicFields();
                }
            }
        }

        protected override void OnCreateDynamicFields()
        {
            bool inputLevel = true;
            // This matrix has input levels but no delay, which matches the delay accessors below
            // throwing NotSupportedException.
            bool inputDelay = false;
            bool inputExist = true;

            OnCreateFixedDynamicFields(_N, _M, inputLevel, inputDelay, inputExist);
        }

        #endregion

        public DataStandard(CModule module, int n, int m)
            : base(module)
        {
            this.__NoFire = true;

            // The backing fields are set directly and the fields are built once, because the N and
            // M setters would each rebuild them.
            this._N = n; this._M = m;

            CreateDynamicFields();

            this.Index_By = "Bus";

            this.Channel = "Channel 1";
            this.Bus = "Bus 1";

            this.ChannelIndex = 0;
            this.BusIndex = 0;

            this.Input_I = new Bools(N, this, 2482, DT._bool);
            this.Input_I_Level_dB = new Decimals(N, this, 2578, DT._float);
            this.Input_I_Identifier = new string[n];

            this.Output_I = new Bools(m, this, 3185, DT._bool);
            this.Output_I_Level_dB = new Decimals(m, this, 3217, DT._float);
            this.Output_I_Identifier = new string[m];

            // Crosspoint commands use 1836 and take no data type argument, unlike the other
            // tables.
            this.Level_State = new Boolss(n, m, this, 1836);

            for (int i = 0; i < n; i++)
            {
                this.Input_I[i] = false;
                this.Input_I_Level_dB[i] = 0;
                this.Input_I_Identifier[i] = (i + 1).ToString();
            }

            for (int i = 0; i < M; i++)
            {
                this.Output_I[i] = false;
                this.Output_I_Level_dB[i] = 0;
                this.Output_I_Identifier[i] = (i + 1).ToString();
            }

            InitMask();

            this.__NoFire = false;
        }

        public override void ResizeCoreData()
        {
            int n = this.Module.ModuleProto.nIn;
            int m = this.Module.ModuleProto.nOut;

            // The tables are resized before N and M. Each setter rebuilds the fields on its own,
            // so a change to both sizes rebuilds them twice.
            this.Input_I.ResizeTo(n);
            this.Input_I_Level_dB.ResizeTo(n);
            RENRITIA.Utils.Util.ResizeTo(ref this.Input_I_Identifier, n, "X");

            this.Output_I.ResizeTo(m);
            this.Output_I_Level_dB.ResizeTo(m);
            RENRITIA.Utils.Util.ResizeTo(ref this.Output_I_Identifier, m, "X");

            this.Level_State.ResizeTo(n, m, false);

            N = n;
            M = m;

            this.Channel = "Channel 1";
            this.Bus = "Bus 1";

            this.ChannelIndex = 0;
            this.BusIndex = 0;
        }

        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            N = rd.ReadInt32();
            M = rd.ReadInt32();

            if (e.RWType == Node.lbeRWType.All)
            {
                Index_By = rd.ReadString();
                Channel = rd.ReadString();
                Bus = rd.ReadString();
            }

            // Both indices are stored for every read type, while their names are stored only for a
            // full read.
            ChannelIndex = rd.ReadInt32();
            BusIndex = rd.ReadInt32();

            Input_I.ReadDSP(rd, e);
            Input_I_Level_dB.ReadDSP(rd, e);

            if (e.RWType == Node.lbeRWType.All)
            {
                Input_I_Identifier = Node.ReadWriteHelper.ReadStringArray(rd);
            }

            Output_I.ReadDSP(rd, e);
            Output_I_Level_dB.ReadDSP(rd, e);

            if (e.RWType == Node.lbeRWType.All)
            {
                Output_I_Identifier = Node.ReadWriteHelper.ReadStringArray(rd);
            }

            // The matrix comes last in the stream. It is read after both size tables, and WriteDSP
            // keeps the same order.
            Level_State.ReadDSP(rd, e);

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);
            wt.Write(M);

            if (e.RWType == Node.lbeRWType.All)
            {
                wt.Write(Index_By);
                wt.Write(Channel);
                wt.Write(Bus);
            }
            wt.Write(ChannelIndex);
            wt.Write(BusIndex);

            Input_I.WriteDSP(wt, e);
            Input_I_Level_dB.WriteDSP(wt, e);

            if (e.RWType == Node.lbeRWType.All)
            {
                Node.ReadWriteHelper.WriteStringArray(wt, Input_I_Identifier);
            }

            Output_I.WriteDSP(wt, e);
            Output_I_Level_dB.WriteDSP(wt, e);

            if (e.RWType == Node.lbeRWType.All)
            {
                Node.ReadWriteHelper.WriteStringArray(wt, Output_I_Identifier);
            }

            Level_State.WriteDSP(wt, e);

            return true;
        }

        public override string GetInputIdentifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < Input_I_Identifier.Length) return Input_I_Identifier[nIndex]; else return "";
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < Output_I_Identifier.Length) return Output_I_Identifier[nIndex]; else return "";
        }

        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);

            // A link is blocked when its output switch is on. Otherwise it passes only when its
            // crosspoint is on and its input switch is off. Because it indexes without checking,
            // the link indices must be inside N and M.
            bool OCV = Output_I[e.OutputLinkIndex];
            if (OCV)
            {
                e.Cancel = true;
                return;
            }

            bool ICV = Input_I[e.InputLinkIndex];
            bool SV = Level_State[e.InputLinkIndex, e.OutputLinkIndex];

            // A non-short-circuit AND is used, but both operands are plain bools, so the result is
            // the same as with &&.
            if (!ICV & SV)
                e.Cancel = false;
            else
                e.Cancel = true;
        }

        #region IMatrixModule Member

        public bool GetInput_I(int nIndex)
        {
            return this.Input_I[nIndex];
        }

        public void SetInput_I(int nIndex, bool value)
        {
            this.Input_I[nIndex] = value;
        }

        public decimal GetInput_I_Level_dB(int nIndex)
        {
            return this.Input_I_Level_dB[nIndex];
        }

        public void SetInput_I_Level_dB(int nIndex, decimal value)
        {
            this.Input_I_Level_dB[nIndex] = value;
        }
#if JALLAZO
        // The JALLAZO interface has pan; these GALRELOR mixers have none.
        public decimal GetInput_I_Pan(int nIndex) { return 0; }
        public void SetInput_I_Pan(int nIndex, decimal value) { }
#endif

       

        public bool GetOutput_I(int nIndex)
        {
            return this.Output_I[nIndex];
        }

        public void SetOutput_I(int nIndex, bool value)
        {
            this.Output_I[nIndex] = value;
        }

        public decimal GetOutput_I_Level_dB(int nIndex)
        {
            return this.Output_I_Level_dB[nIndex];
        }

        public void SetOutput_I_Level_dB(int nIndex, decimal value)
        {
            this.Output_I_Level_dB[nIndex] = value;
        }



        public bool GetLevel_State(int nRowIndex, int nColumnIndex)
        {
            return this.Level_State[nRowIndex, nColumnIndex];
        }

        public void SetLevel_State(int nRowIndex, int nColumnIndex, bool value)
        {
            this.Level_State[nRowIndex, nColumnIndex] = value;
        }

        public decimal GetLevel_dB(int nRowIndex, int nColumnIndex)
        {
            throw new System.NotSupportedException();
        }

        public void SetLevel_dB(int nRowIndex, int nColumnIndex, decimal value)
        {
            throw new System.NotSupportedException();
        }

        public bool GetDelay_State(int nRowIndex, int nColumnIndex)
        {
            throw new System.NotSupportedException();
        }

        public void SetDelay_State(int nRowIndex, int nColumnIndex, bool value)
        {
            throw new System.NotSupportedException();
        }

        public decimal GetDelay(int nRowIndex, int nColumnIndex)
        {
            throw new System.NotSupportedException();
        }

        public void SetDelay(int nRowIndex, int nColumnIndex, decimal value)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The argument is ignored. With no level or delay grid here, the crosspoint state is the
        /// only table returned.
        /// </summary>
        public Boolss GetMainBoolss(bool tableIsLevel=true)
        {
            return this.Level_State;
        }

        public string GetInput_I_Identifier(int nIndex)
        {
            return this.Input_I_Identifier[nIndex];
        }

        public void SetInput_I_Identifier(int nIndex, string value)
        {
            this.Input_I_Identifier[nIndex] = value;
        }

        public string GetOutput_I_Identifier(int nIndex)
        {
            return this.Output_I_Identifier[nIndex];

        }

        public void SetOutput_I_Identifier(int nIndex, string value)
        {
            this.Output_I_Identifier[nIndex] = value;
        }

        #endregion
    }
}
