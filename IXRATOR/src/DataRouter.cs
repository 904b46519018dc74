using System;
using System.Timers;
using System.IO;
using Node;
using RENRITIA.Utils;

namespace IXRATOR {
    /// <summary>
    /// Input-to-output routing matrix where On[i, j] connects input i to output j.
    /// </summary>
    [Serializable]
    internal class DataRouter : CDataBase, IMatrixModuleData {

        #region Fields

        #region Value
        public int N;
        public int M;

        public string IndexBy;

        public string[] Inputs;
        public string[] Outputs;

        public int InputsIndex;
        public int OutputsIndex;

        public Boolss On;

        public string[] InputIdentifier;
        public string[] OutputIdentifier;
        #endregion
        #endregion

        #region Methods
        private void InitMask() {
            TurnAllMask(true);
        }

        /// <summary>
        /// The router has no per-value masks, so a restore always applies the whole matrix.
        /// </summary>
        public override void ResizeMask() {
            
        }

        public override void TurnAllMask(bool on) {
            
        }

        public override CDataBase ClonePresetFromMe() {
            DataRouter dataPreset = (DataRouter)this.MemberwiseClone();
            dataPreset.IsPreset = true;
            dataPreset.On = this.On.Clone(dataPreset);
            dataPreset.CopyMaskFrom(this);
            return dataPreset;
        }

        /// <summary>
        /// Every cell goes through SetCheck, so enabling a cell clears the other inputs on that
        /// output.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata) {
            DataRouter coreRouter = (DataRouter)coredata;
            for (int i = 0; i < N; ++i) {
                for (int j = 0; j < M; ++j) {
                    SetCheck(coreRouter, i, j, this.On[i, j]);
                }
            }
        }

        /// <summary>
        /// Keeps at most one active input per output column: setting a cell on turns off every
        /// other row in column c. Setting it off touches nothing else.
        /// </summary>
        private void SetCheck(DataRouter router, int r, int c, bool on) {
            router.On[r, c] = on;
            if (on) {
                for (int i = 0; i < router.N; ++i) {
                    if (i == r) continue;

                    if (router.On[i, c]) {
                        router.On[i, c] = false;
                    }
                }
            }
        }

        public override void CopyMaskFrom(CDataBase dataPreset) {
            DataRouter otherData = (DataRouter)dataPreset;
            MaskOn = otherData.MaskOn;
        }

        /// <summary>
        /// n inputs by m outputs, all routes off, indexed by outputs.
        /// </summary>
        public DataRouter(CModule module, int n, int m)
            : base(module) {

            __NoFire = true;

            N = n;
            M = m;

            IndexBy = "Outputs";

            InputsIndex = 0;
            OutputsIndex = 0;

            Inputs = new string[N];
            Outputs = new string[M];

            InputIdentifier = new string[N];
            OutputIdentifier = new string[M];

            On = new Boolss(n, m, this, 3434);
            for (int i = 0; i < N; ++i) {
                Inputs[i] = "Input " + (i + 1);
                InputIdentifier[i] = "" + (i + 1);
            }

            for (int i = 0; i < M; ++i) {
                Outputs[i] = "Output " + (i + 1);
                OutputIdentifier[i] = "" + (i + 1);
            }

            for (int i = 0; i < N; ++i) {
                for (int j = 0; j < M; ++j) {
                    On[i, j] = false;
                }
            }

            InitMask();
            __NoFire = false;
        }

        /// <summary>
        /// Unlike the meters, this runs even when the counts are unchanged. It keeps the existing
        /// cells and adds new ones as off.
        /// </summary>
        public override void ResizeCoreData() {
            int newInputs = base.Module.ModuleProto.nIn;
            int newOutput = base.Module.ModuleProto.nOut;

            Util.ResizeTo(ref Inputs, newInputs, "Input X");
            Util.ResizeTo(ref InputIdentifier, newInputs, "X");

            Util.ResizeTo(ref Outputs, newOutput, "Output X");
            Util.ResizeTo(ref OutputIdentifier, newOutput, "X");


            On.ResizeTo(newInputs, newOutput, false);

            N = newInputs;
            M = newOutput;
            InputsIndex = 0;
            OutputsIndex = 0;
        }
        #endregion

        #region Cmd
        /// <summary>
        /// InputsIndex and OutputsIndex are always read, while the names and identifiers are read
        /// only for loadV1; the order matches WriteDSP.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e) {
            if (!base.ReadDSP(rd, e)) return false;
            N = rd.ReadInt32();
            M = rd.ReadInt32();
            if (e.RWType == lbeRWType.loadV1)
            {
                IndexBy = rd.ReadString();
                Inputs = ReadWriteHelper.ReadStringArray(rd);
                Outputs = ReadWriteHelper.ReadStringArray(rd);
            }
            InputsIndex = rd.ReadInt32();
            OutputsIndex = rd.ReadInt32();
            On.ReadDSP(rd, e);
            if (e.RWType == lbeRWType.loadV1)
            {
                InputIdentifier = ReadWriteHelper.ReadStringArray(rd);
                OutputIdentifier = ReadWriteHelper.ReadStringArray(rd);
            }
            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e) {
            base.WriteDSP(wt, e);
            wt.Write(N);
            wt.Write(M);
            if (e.RWType == lbeRWType.loadV1)
            {
                wt.Write(IndexBy);
                ReadWriteHelper.WriteStringArray(wt, Inputs);
                ReadWriteHelper.WriteStringArray(wt, Outputs);
            }
            wt.Write(InputsIndex);
            wt.Write(OutputsIndex);
            On.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.loadV1)
            {
                ReadWriteHelper.WriteStringArray(wt, InputIdentifier);
                ReadWriteHelper.WriteStringArray(wt, OutputIdentifier);
            }
            return true;
        }
        #endregion

        public override string GetInputIdentifier(int nIndex) {
            if (nIndex >= 0 && nIndex < InputIdentifier.Length)
                return InputIdentifier[nIndex];
            return "";
        }

        public override string GetOutputIdentifier(int nIndex) {
            if (nIndex >= 0 && nIndex < OutputIdentifier.Length)
                return OutputIdentifier[nIndex];
            return "";
        }

        /// <summary>
        /// The link signal passes only when the cell is on, so a route that is off cancels it.
        /// </summary>
        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e) {
            base.CheckingLinkSignal(sender, e);

            bool bcheck = On[e.InputLinkIndex, e.OutputLinkIndex];
            if (bcheck) e.Cancel = false;
            else e.Cancel = true;
        }

        #region IMatrixModuleData
        public bool GetInput_I(int nIndex) { throw new NotImplementedException(); }
        public void SetInput_I(int nIndex, bool value) { throw new NotImplementedException(); }
        public decimal GetInput_I_Level_dB(int nIndex) { throw new NotImplementedException(); }
        public void SetInput_I_Level_dB(int nIndex, decimal value) { throw new NotImplementedException(); }
#if JALLAZO
        // The JALLAZO interface has pan; these GALRELOR mixers have none.
        public decimal GetInput_I_Pan(int nIndex) { return 0; }
        public void SetInput_I_Pan(int nIndex, decimal value) { }
#endif
        public bool GetOutput_I(int nIndex) { throw new NotImplementedException(); }
        public void SetOutput_I(int nIndex, bool value) { throw new NotImplementedException(); }
        public decimal GetOutput_I_Level_dB(int nIndex) { throw new NotImplementedException(); }
        public void SetOutput_I_Level_dB(int nIndex, decimal value) { throw new NotImplementedException(); }
        /// <summary>
        /// Writes the cell directly, without the one-input-per-output rule that SetCheck enforces.
        /// </summary>
        public bool GetLevel_State(int nRowIndex, int nColumnIndex) { return On[nRowIndex, nColumnIndex]; }
        public void SetLevel_State(int nRowIndex, int nColumnIndex, bool value) { On[nRowIndex, nColumnIndex] = value; }
        public decimal GetLevel_dB(int nRowIndex, int nColumnIndex) { throw new NotImplementedException(); }
        public void SetLevel_dB(int nRowIndex, int nColumnIndex, decimal value) { throw new NotImplementedException(); }
        public bool GetDelay_State(int nRowIndex, int nColumnIndex) { throw new NotImplementedException(); }
        public void SetDelay_State(int nRowIndex, int nColumnIndex, bool value) { throw new NotImplementedException(); }
        public decimal GetDelay(int nRowIndex, int nColumnIndex) { throw new NotImplementedException(); }
        public void SetDelay(int nRowIndex, int nColumnIndex, decimal value) { throw new NotImplementedException(); }
        public Boolss GetMainBoolss(bool tableIsLevel = true) { return this.On; }
        #endregion


        #region IDataObject
        /// <summary>
        /// No bounds check here, unlike GetInputIdentifier.
        /// </summary>
        public string GetInput_I_Identifier(int nIndex) { return InputIdentifier[nIndex]; }
        public void SetInput_I_Identifier(int nIndex, string value) { InputIdentifier[nIndex] = value; }
        public string GetOutput_I_Identifier(int nIndex) { return OutputIdentifier[nIndex]; }
        public void SetOutput_I_Identifier(int nIndex, string value) { OutputIdentifier[nIndex] = value; }
        #endregion
    }
}
