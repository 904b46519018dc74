using System;
using Node;
using Node.Comm;
using System.IO;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO {
#else
namespace IXRATOR {
#endif
    // マトリックス
    [Serializable]
    class DataMatrix : CDataBase, IMatrixModuleData {
        // 入力レベル状態設定マスク
        public bool[] Mask_Input_I;
        // 入力レベル値マスク
        public bool[] Mask_Input_I_Level_dB;
        // 出力レベル状態設定マスク
        public bool[] Mask_Output_I;
        // 出力レベル値マスク
        public bool[] Mask_Output_I_Level_dB;
        // レベル値マスク
        public bool[][] Mask_Level_dB;
        // ディレイ値マスク
        public bool[][] Mask_Delay;
        // チャンネル数。（前部ユニットに依存する場合のみ、設定操作可能とする。）
        private int _N;
        // バス数。（後部ユニットに依存する場合のみ、設定操作可能とする。）
        private int _M;

        /// <summary>
        /// ModuleType is read from the module prototype in the constructor and in ResizeCoreData.
        /// It decides IsDelay and is part of DSPCheckingKey.
        /// </summary>
        private EnumModuleType ModuleType;

        /// <summary>
        /// インデックス元
        /// </summary>
        public string Index_By;
        /// <summary>
        /// チャンネル名
        /// </summary>
        public string Channel;
        /// <summary>
        /// バス名
        /// </summary>
        public string Bus;
        /// <summary>
        /// チャンネルインデックス
        /// </summary>
        public int ChannelIndex;
        /// <summary>
        /// バスインデックス
        /// </summary>
        public int BusIndex;

        #region モジュールコアデータベースコード
        // [パラメータ] 入力レベル状態設定
        public Bools Input_I;
        // [パラメータ] 入力レベル値 (dB)
        public Decimals Input_I_Level_dB;
        //「入力端子識別子」配列。Length はチャンネル数と等しい。
        public string[] Input_I_Identifier;
        // [パラメータ] 出力レベル状態設定
        public Bools Output_I;
        // [パラメータ] 出力レベル値 (dB)
        public Decimals Output_I_Level_dB;
        //「出力端子識別子」配列。Length はバス数と等しい。
        public string[] Output_I_Identifier;
        // [パラメータ] レベル状態設定
        public Boolss Level_State;
        // [パラメータ] レベル値 (dB)
        public Decimalss Level_dB;
        // [パラメータ] ディレイ状態設定
        public Boolss Delay_State;
        // [パラメータ] ディレイ値
        public Decimalss Delay;
        #endregion

        /// <summary>
        /// マスク値を初期化する
        /// </summary>
        private void InitMask() {
            // Input masks have N elements, output masks have M, and the crosspoint masks are N
            // rows of M columns each. This matches Level_dB and Delay.
            Mask_Input_I = new bool[N];
            Mask_Input_I_Level_dB = new bool[N];
            Mask_Output_I = new bool[M];
            Mask_Output_I_Level_dB = new bool[M];
            Mask_Level_dB = new bool[N][];
            Mask_Delay = new bool[N][];
            for (int i = 0; i < N; i++) {
                Mask_Level_dB[i] = new bool[M];
                Mask_Delay[i] = new bool[M];
            }
            TurnAllMask(true);
        }

        /// <summary>
        /// マスク値を再開辟してすべて Mask_On に初期化する
        /// </summary>
        public override void ResizeMask() {
            // The current mask lengths are compared with N and M, so arrays are only reallocated
            // when a size has really changed.
            int n = Mask_Input_I.Length;
            int m = Mask_Output_I.Length;
            // The new elements are filled with true, so any new channel or bus starts out included
            // in preset restores.
            if (N != n) {
                Util.ResizeTo(ref Mask_Input_I, N, true);
                Util.ResizeTo(ref Mask_Input_I_Level_dB, N, true);
            }
            if (M != m) {
                Util.ResizeTo(ref Mask_Output_I, M, true);
                Util.ResizeTo(ref Mask_Output_I_Level_dB, M, true);
            }
            // The crosspoint masks depend on both sizes, so they are reshaped when either N or M
            // changes.
            if (N != n || M != m) {
                Util.ResizeTo(ref Mask_Level_dB, N, M, true);
                Util.ResizeTo(ref Mask_Delay, N, M, true);
            }
        }

        /// <summary>
        /// すべてのマスク値に指定した値にする
        /// </summary>
        /// <param name="on">オンかオフか</param>
        public override void TurnAllMask(bool on) {
            // This assumes the mask arrays already match N and M. Call ResizeMask first after a
            // size change.
            for (int i = 0; i < N; i++) {
                Mask_Input_I[i] = on;
                Mask_Input_I_Level_dB[i] = on;
            }
            for (int i = 0; i < M; i++) {
                Mask_Output_I[i] = on;
                Mask_Output_I_Level_dB[i] = on;
            }
            for (int i = 0; i < N; i++) {
                for (int j = 0; j < M; j++) {
                    Mask_Level_dB[i][j] = on;
                    Mask_Delay[i][j] = on;
                }
            }
        }

        /// <summary>
        /// すべてのパラメータ値を複製したプリセット値を作成する
        /// </summary>
        /// <returns>コアデータベース。請求があったのでプリセットにする。</returns>
        public override CDataBase ClonePresetFromMe() {
            DataMatrix d = (DataMatrix)MemberwiseClone();
            d.IsPreset = true;
            // Each parameter array is cloned with the new object as its owner. Commands from the
            // preset's arrays then come from the preset, not from the master.
            d.Input_I = Input_I.Clone(d);
            d.Input_I_Level_dB = Input_I_Level_dB.Clone(d);
            d.Output_I = Output_I.Clone(d);
            d.Output_I_Level_dB = Output_I_Level_dB.Clone(d);
            d.Level_State = Level_State.Clone(d);
            d.Level_dB = Level_dB.Clone(d);
            d.Delay_State = Delay_State.Clone(d);
            d.Delay = Delay.Clone(d);
            d.CopyMaskFrom(this);
            return d;
        }

        /// <summary>
        /// パラメータをマスクに従ってマスターにリストアする
        /// </summary>
        /// <param name="coredata">マスター側コアデータベース</param>
        public override void RestoreMeToMain(CDataBase coredata) {
            DataMatrix core = (DataMatrix)coredata;
            // The loops use this preset's N and M, so the master must be at least that size. The
            // indexers are not bounds-checked here.
            for (int i = 0; i < N; i++) {
                if (Mask_Input_I[i]) core.Input_I[i] = Input_I[i];
                if (Mask_Input_I_Level_dB[i]) core.Input_I_Level_dB[i] = Input_I_Level_dB[i];
            }
            for (int i = 0; i < M; i++) {
                if (Mask_Output_I[i]) core.Output_I[i] = Output_I[i];
                if (Mask_Output_I_Level_dB[i]) core.Output_I_Level_dB[i] = Output_I_Level_dB[i];
            }
            for (int i = 0; i < N; i++) {
                for (int j = 0; j < M; j++) {
                    // Level_State and Delay_State are always copied, whatever the mask. Only the
                    // level and delay values are subject to Mask_Level_dB and Mask_Delay.
                    core.Level_State[i, j] = Level_State[i, j];     // ステータス値はマスクの対象にしない。
                    if (Mask_Level_dB[i][j]) core.Level_dB[i, j] = Level_dB[i, j];
                    core.Delay_State[i, j] = Delay_State[i, j];     // ステータス値はマスクの対象にしない。
                    if (Mask_Delay[i][j]) core.Delay[i, j] = Delay[i, j];
                }
            }
        }

        /// <summary>
        /// 指定したプリセットからマスクをコピーする
        /// </summary>
        /// <param name="dataPreset">プリセット</param>
        public override void CopyMaskFrom(CDataBase dataPreset) {
            DataMatrix d = (DataMatrix)dataPreset;
            Mask_Input_I = Util.CloneBools(d.Mask_Input_I);
            Mask_Input_I_Level_dB = Util.CloneBools(d.Mask_Input_I_Level_dB);
            Mask_Output_I = Util.CloneBools(d.Mask_Output_I);
            Mask_Output_I_Level_dB = Util.CloneBools(d.Mask_Output_I_Level_dB);
            // CloneBoolss copies both levels of the jagged array, so the rows are not shared with
            // the preset.
            Mask_Level_dB = Util.CloneBoolss(d.Mask_Level_dB);
            Mask_Delay = Util.CloneBoolss(d.Mask_Delay);
            MaskOn = d.MaskOn;
        }

        /// <summary>
        /// チャンネル数。（前部ユニットに依存する場合のみ、設定操作可能とする。）
        /// </summary>
        public int N {
            get {
                return _N;
            }

            // Changing N rebuilds the dynamic editor fields. Assigning the current value does
            // nothing.
            set {
                if (_N == value) return;
                _N = value;
                CreateDynamicFields();
            }
        }

        /// <summary>
        /// バス数。（後部ユニットに依存する場合のみ、設定操作可能とする。）
        /// </summary>
        public int M {
            get {
                return _M;
            }

            // Changing M also rebuilds the dynamic editor fields. Assigning the current value does
            // nothing.
            set {
                if (_M == value) return;
                _M = value;
                CreateDynamicFields();
            }
        }

        /// <summary>
        /// Only the Mixer_Matrix_wDelay module type counts as having delay.
        /// </summary>
        public bool IsDelay {
            get {
                return ModuleType == EnumModuleType.Mixer_Matrix_wDelay;
            }
        }

        /// <summary>
        /// NやMの変更に伴って動的フィールドを再開辟する
        /// </summary>
        protected override void OnCreateDynamicFields() {
            // All three flags are always true, so the fixed fields and both sets of per-index
            // fields are always created.
            bool makeFader = true;
            bool makeDelay = true;
            bool makeFilter = true;
            OnCreateFixedDynamicFields(_N, _M, makeFader, makeDelay, makeFilter);

            {
                TField f;
                //【バスレベル】
                if (makeDelay) {
                    // One field is added per index, numbered from 1: with _M = 3, the names run
                    // "Bus 1" to "Bus 3".
                    for (int i = 0; i < _M; i++) {
                        f = DataTbl.Fields.AddNumericField("Bus " + (i + 1).ToString() + " Level (dB)", "", MyNumericDataType.Double, -100, 0);
                        f.SetDynamicField(true);
                    }
                }
                //【入力ディレイ】
                if (makeDelay) {
                    for (int i = 0; i < _N; i++) {
                        // The delay fields allow 0 to 1000 and are numbered from 1 in the same
                        // way.
                        f = DataTbl.Fields.AddNumericField("Channel " + (i + 1).ToString() + " Delay", "", MyNumericDataType.Double, 0, 1000);
                        f.SetDynamicField(true);
                    }
                }
            }
        }

        /// <summary>
        /// データ構造化コンストラクタ
        /// </summary>
        /// <param name="module">モジュールデータベース</param>
        public DataMatrix(CModule module, int n, int m) : base(module) {
            // __NoFire stays set until the end of the constructor, so the defaults below send no
            // commands to the device.
            __NoFire = true;

            // The module type is read before the fields are built, so IsDelay and DSPCheckingKey
            // are correct from the start.
            ModuleType = (EnumModuleType)((int)module.ModuleProto.ModuleType);

            // The backing fields are set directly, so the N and M setters do not each rebuild the
            // fields. There is then one explicit rebuild.
            _N = n;
            _M = m;
            CreateDynamicFields();

            Index_By = "Bus";
            Channel = "Channel 1";
            Bus = "Bus 1";
            ChannelIndex = 0;
            BusIndex = 0;

            // Every parameter array needs its own command code. The crosspoint arrays are N by M,
            // to match the masks built in InitMask.
            Input_I = new Bools(N, this, 2482, DT._bool);
            Input_I_Level_dB = new Decimals(N, this, 2578, DT._float);
            Input_I_Identifier = new string[n];

            Output_I = new Bools(m, this, 3185, DT._bool);
            Output_I_Level_dB = new Decimals(m, this, 3217, DT._float);
            Output_I_Identifier = new string[m];

            Level_State = new Boolss(n, m, this, 1836);
            Level_dB = new Decimalss(n, m, this, 1068, DT._float);
            Delay_State = new Boolss(n, m, this, 940);
            Delay = new Decimalss(n, m, this, 172, DT._float);

            // Identifiers default to their 1-based position: 3 channels give "1", "2", "3".
            for (int i = 0; i < n; i++) {
                Input_I[i] = false;
                Input_I_Level_dB[i] = 0;
                Input_I_Identifier[i] = (i + 1).ToString();
            }

            for (int i = 0; i < M; i++) {
                Output_I[i] = false;
                Output_I_Level_dB[i] = 0;
                Output_I_Identifier[i] = (i + 1).ToString();
            }

            // InitMask comes last because it sizes the masks from N and M, which must already be
            // set.
            InitMask();
            __NoFire = false;
        }

        /// <summary>
        /// チャンネル数とバス数を取得し、パラメータコア値の配列の長さを合わせる。
        /// </summary>
        public override void ResizeCoreData() {
            // The prototype is the source of the sizes. Its nIn gives the rows (channels) and nOut
            // gives the columns (buses).
            ModuleType = (EnumModuleType)((int)Module.ModuleProto.ModuleType);

            int parenty = Module.ModuleProto.nIn;
            int parentx = Module.ModuleProto.nOut;
            // The arrays are resized before N and M are assigned. New identifiers get "X", and new
            // states and values get false and 0.
            Input_I.ResizeTo(parenty);
            Input_I_Level_dB.ResizeTo(parenty);
            Util.ResizeTo(ref Input_I_Identifier, parenty, "X");
            Output_I.ResizeTo(parentx);
            Output_I_Level_dB.ResizeTo(parentx);
            Util.ResizeTo(ref Output_I_Identifier, parentx, "X");
            Level_State.ResizeTo(parenty, parentx, false);
            Level_dB.ResizeTo(parenty, parentx, 0);
            Delay_State.ResizeTo(parenty, parentx, false);
            Delay.ResizeTo(parenty, parentx, 0);

            // The N and M setters only rebuild the dynamic fields if the size changed. The masks
            // are not resized here, so ResizeMask still has to be called.
            N = parenty;
            M = parentx;
            // The selected channel and bus go back to the first ones, so a stale index cannot
            // point past the new size.
            Channel = "Channel 1";
            Bus = "Bus 1";
            ChannelIndex = 0;
            BusIndex = 0;
        }

        /// <summary>
        /// DSPから読む
        /// </summary>
        /// <param name="rd">バイナリー読取装置</param>
        /// <param name="e">読取引数</param>
        /// <returns>成否</returns>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e) {
            if (!base.ReadDSP(rd, e)) return false;
            // N and M are read through their setters, which can rebuild the dynamic fields. The
            // parameter arrays then read their own data, sizes included.
            N = rd.ReadInt32();
            M = rd.ReadInt32();

            if (e.RWType == lbeRWType.ForFileLink) {
                Index_By = rd.ReadString();
                Channel = rd.ReadString();
                Bus = rd.ReadString();
            }

            // ChannelIndex and BusIndex are always in the stream, but the names before them are
            // only there for ForFileLink.
            ChannelIndex = rd.ReadInt32();
            BusIndex = rd.ReadInt32();
            Input_I.ReadDSP(rd, e);
            Input_I_Level_dB.ReadDSP(rd, e);
            if (e.RWType == lbeRWType.ForFileLink) {
                // The identifier arrays are only read for ForFileLink. Otherwise the values from
                // construction or the last resize stay in place.
                Input_I_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }
            Output_I.ReadDSP(rd, e);
            Output_I_Level_dB.ReadDSP(rd, e);
            if (e.RWType == lbeRWType.ForFileLink) {
                Output_I_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }
            Level_State.ReadDSP(rd, e);
            Level_dB.ReadDSP(rd, e);
            Delay_State.ReadDSP(rd, e);
            Delay.ReadDSP(rd, e);

            return true;
        }

        /// <summary>
        /// DSPへ書く
        /// </summary>
        /// <param name="wt">バイナリー書込装置</param>
        /// <param name="e">書込引数</param>
        /// <returns>成否</returns>
        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e) {
            base.WriteDSP(wt, e);
            // The order here must match ReadDSP exactly: the sizes, the names when ForFileLink,
            // the indices, the input arrays, the output arrays, then the four crosspoint arrays.
            wt.Write(N);
            wt.Write(M);
            if (e.RWType == lbeRWType.ForFileLink) {
                wt.Write(Index_By);
                wt.Write(Channel);
                wt.Write(Bus);
            }
            wt.Write(ChannelIndex);
            wt.Write(BusIndex);
            Input_I.WriteDSP(wt, e);
            Input_I_Level_dB.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.ForFileLink) {
                ReadWriteHelper.WriteStringArray(wt, Input_I_Identifier);
            }
            Output_I.WriteDSP(wt, e);
            Output_I_Level_dB.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.ForFileLink) {
                ReadWriteHelper.WriteStringArray(wt, Output_I_Identifier);
            }
            Level_State.WriteDSP(wt, e);
            Level_dB.WriteDSP(wt, e);
            Delay_State.WriteDSP(wt, e);
            Delay.WriteDSP(wt, e);
            return true;
        }

        /// <summary>
        /// 端子名を返す
        /// </summary>
        /// <param name="nIndex">インデックス</param>
        /// <returns>端子名</returns>
        public override string GetInputIdentifier(int nIndex) {
            // An out-of-range index returns "" rather than throwing.
            if (nIndex >= 0 && nIndex < Input_I_Identifier.Length) return Input_I_Identifier[nIndex];
            else return "";
        }

        /// <summary>
        /// 端子名を返す
        /// </summary>
        /// <param name="nIndex">インデックス</param>
        /// <returns>端子名</returns>
        public override string GetOutputIdentifier(int nIndex) {
            if (nIndex >= 0 && nIndex < Output_I_Identifier.Length) return Output_I_Identifier[nIndex];
            else return "";
        }

        /// <summary>
        /// リンク確立前の判定
        /// </summary>
        /// <param name="sender">送り主</param>
        /// <param name="e">引数</param>
        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e) {
            base.CheckingLinkSignal(sender, e);
            // A link passes only when the output's state is off, the input's state is off, and the
            // crosspoint's Level_State is on. For example, input off, output off and crosspoint on
            // lets the link through. Indices are not range-checked.
            bool quare = Output_I[e.OutputLinkIndex];
            if (quare) {      // ステータスがオンならリンクさせない
                e.Cancel = true;
            } else {
                bool q2 = Input_I[e.InputLinkIndex];
                bool q1 = Level_State[e.InputLinkIndex, e.OutputLinkIndex];
                if (!q2 && q1) e.Cancel = false;
                else e.Cancel = true;
            }
        }

        public override string DSPCheckingKey() {
            // The module type is added to the key, so matrices with and without delay give
            // different keys.
            string moduleTypeStr = "_" + ModuleType.ToString();
            return base.DSPCheckingKey() + moduleTypeStr;
        }

        #region IMatrixModuleData

        //「入力レベル状態設定」を返す
        public bool GetInput_I(int nIndex) {
            return Input_I[nIndex];
        }
        //「入力レベル状態設定」をセットする
        public void SetInput_I(int nIndex, bool value) {
            Input_I[nIndex] = value;
        }
        //「入力レベル値 (dB)」を返す
        public decimal GetInput_I_Level_dB(int nIndex) {
            return Input_I_Level_dB[nIndex];
        }
        //「入力レベル値 (dB)」をセットする
        public void SetInput_I_Level_dB(int nIndex, decimal value) {
            Input_I_Level_dB[nIndex] = value;
        }
#if JALLAZO
        // The JALLAZO interface has pan; these GALRELOR mixers have none.
        public decimal GetInput_I_Pan(int nIndex) { return 0; }
        public void SetInput_I_Pan(int nIndex, decimal value) { }
#endif
        //「出力レベル状態設定」を返す
        public bool GetOutput_I(int nIndex) {
            return Output_I[nIndex];
        }
        //「出力レベル状態設定」をセットする
        public void SetOutput_I(int nIndex, bool value) {
            Output_I[nIndex] = value;
        }
        //「出力レベル値 (dB)」を返す
        public decimal GetOutput_I_Level_dB(int nIndex) {
            return Output_I_Level_dB[nIndex];
        }
        //「出力レベル値 (dB)」をセットする
        public void SetOutput_I_Level_dB(int nIndex, decimal value) {
            Output_I_Level_dB[nIndex] = value;
        }
        //「レベル状態設定」を返す
        public bool GetLevel_State(int nRowIndex, int nColumnIndex) {
            return Level_State[nRowIndex, nColumnIndex];
        }
        //「レベル状態設定」をセットする
        public void SetLevel_State(int nRowIndex, int nColumnIndex, bool value) {
            Level_State[nRowIndex, nColumnIndex] = value;
        }
        //「レベル値 (dB)」を返す
        public decimal GetLevel_dB(int nRowIndex, int nColumnIndex) {
            return Level_dB[nRowIndex, nColumnIndex];
        }
        //「レベル値 (dB)」をセットする
        public void SetLevel_dB(int nRowIndex, int nColumnIndex, decimal value) {
            Level_dB[nRowIndex, nColumnIndex] = value;
        }
        //「ディレイ状態設定」を返す
        public bool GetDelay_State(int nRowIndex, int nColumnIndex) {
            return Delay_State[nRowIndex, nColumnIndex];
        }
        //「ディレイ状態設定」をセットする
        public void SetDelay_State(int nRowIndex, int nColumnIndex, bool value) {
            Delay_State[nRowIndex, nColumnIndex] = value;
        }
        //「ディレイ値」を返す
        public decimal GetDelay(int nRowIndex, int nColumnIndex) {
            return Delay[nRowIndex, nColumnIndex];
        }
        //「ディレイ値」をセットする
        public void SetDelay(int nRowIndex, int nColumnIndex, decimal value) {
            Delay[nRowIndex, nColumnIndex] = value;
        }
        //「メインの値の配列型」を返す
        public Boolss GetMainBoolss(bool tableIsLevel = true) {
            // The default returns the level states. Pass false to get the delay states.
            if (tableIsLevel) return Level_State;
            else return Delay_State;
        }
        //「入力端子識別子」を返す
        public string GetInput_I_Identifier(int nIndex) {
            // Unlike GetInputIdentifier, this indexes directly and throws when out of range.
            return Input_I_Identifier[nIndex];
        }
        //「入力端子識別子」をセットする
        public void SetInput_I_Identifier(int nIndex, string value) {
            Input_I_Identifier[nIndex] = value;
        }
        //「出力端子識別子」を返す
        public string GetOutput_I_Identifier(int nIndex) {
            return Output_I_Identifier[nIndex];
        }
        //「出力端子識別子」をセットする
        public void SetOutput_I_Identifier(int nIndex, string value) {
            Output_I_Identifier[nIndex] = value;
        }
        #endregion
    }
}
