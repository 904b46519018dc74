/*
 * Holds the settings of a single-channel noise gate: attack and release time in ms, a threshold
 * and a bypass flag, each with a one-element preset mask, plus a meter label, a terminal name and
 * a status value. Each parameter setter fires its own device command and flags the preset as
 * changed, but only when the value differs from the current one. ClonePresetFromMe makes presets,
 * and RestoreMeToMain writes them back as the masks allow. ReadDSP and WriteDSP share one field
 * order, with the label and name added only for ForFileLink.
 */
using System;
using System.Linq;
using Node;
using Node.Comm;
using System.IO;
using RENRITIA.Utils;

namespace IXRATOR {
    // ノイズゲート
    [Serializable]
    class DataNoiseGate : CDataBase {
        // 攻撃時間(ms)値マスク
        public bool[] Mask_Attack_Time_ms;
        // 解放時間(ms)値マスク
        public bool[] Mask_Release_Time_ms;
        // 閾値(dB)値マスク
        public bool[] Mask_Threshold_dB;
        // バイパス値マスク
        public bool[] Mask_Bypass;
        // [パラメータ] 攻撃時間(ms)
        private decimal _Attack_Time_ms;
        // [パラメータ] 解放時間(ms)
        private decimal _Release_Time_ms;
        // [パラメータ] 閾値(dB)
        private decimal _Threshold_dB;
        // [パラメータ] バイパス
        private bool _Bypass;

        /// <summary>
        /// メーター部のラベル
        /// </summary>
        public string Meter_Label;
        /// <summary>
        /// 入力端子の端子名
        /// </summary>
        public string Channel_Identifier;
        /// <summary>
        /// モジュールステータス
        /// </summary>
        public float Status;

        /// <summary>
        /// マスク値を初期化する
        /// </summary>
        private void InitMask() {
            // There is one mask per parameter, each of length one, and TurnAllMask, CopyMaskFrom
            // and RestoreMeToMain only touch index 0.
            Mask_Attack_Time_ms = new bool[1];
            Mask_Release_Time_ms = new bool[1];
            Mask_Threshold_dB = new bool[1];
            Mask_Bypass = new bool[1];
            TurnAllMask(true);
        }

        /// <summary>
        /// すべてのマスク値にオンにする
        /// </summary>
        /// <param name="on">オンかオフか</param>
        public override void TurnAllMask(bool on) {
            Mask_Attack_Time_ms[0] = on;
            Mask_Release_Time_ms[0] = on;
            Mask_Threshold_dB[0] = on;
            Mask_Bypass[0] = on;
        }

        /// <summary>
        /// すべてのパラメータ値を複製したプリセット値を作成する
        /// </summary>
        /// <returns>コアデータベース。請求があったのでプリセットにする。</returns>
        public override CDataBase ClonePresetFromMe() {
            // MemberwiseClone carries over the four backing values, Meter_Label,
            // Channel_Identifier and Status. Only the mask fields are then reassigned by
            // CopyMaskFrom.
            DataNoiseGate d = (DataNoiseGate)MemberwiseClone();
            d.IsPreset = true;
            d.CopyMaskFrom(this);
            return d;
        }

        /// <summary>
        /// パラメータをマスクに従ってマスターにリストアする
        /// </summary>
        /// <param name="coredata">マスター側コアデータベース</param>
        public override void RestoreMeToMain(CDataBase coredata) {
            DataNoiseGate core = (DataNoiseGate)coredata;
            // Each parameter whose mask is on is copied into the master's backing field, bypassing
            // its setter, so the restore itself fires no command and does not set
            // PresetValueChanged on the master. With Mask_Bypass[0] false, for example, the master
            // keeps its own bypass value.
            if (Mask_Attack_Time_ms[0]) core._Attack_Time_ms = Attack_Time_ms;
            if (Mask_Release_Time_ms[0]) core._Release_Time_ms = Release_Time_ms;
            if (Mask_Threshold_dB[0]) core._Threshold_dB = Threshold_dB;
            if (Mask_Bypass[0]) core._Bypass = Bypass;
        }

        /// <summary>
        /// 指定したプリセットからマスクをコピーする
        /// </summary>
        /// <param name="dataPreset">プリセット</param>
        public override void CopyMaskFrom(CDataBase dataPreset) {
            DataNoiseGate d = (DataNoiseGate)dataPreset;
            Mask_Attack_Time_ms = Util.CloneBools(d.Mask_Attack_Time_ms);
            Mask_Release_Time_ms = Util.CloneBools(d.Mask_Release_Time_ms);
            Mask_Threshold_dB = Util.CloneBools(d.Mask_Threshold_dB);
            Mask_Bypass = Util.CloneBools(d.Mask_Bypass);
            MaskOn = d.MaskOn;
        }

        /// <summary>
        /// [パラメータ] 攻撃時間(ms)へのプロパティアクセサ。
        /// </summary>
        public decimal Attack_Time_ms {
            get {
                return _Attack_Time_ms;
            }
            set {
                if (_Attack_Time_ms != value) {
                    _Attack_Time_ms = value;
                    // Command code 40 is sent with a float payload. Assigning the current value
                    // changes nothing and sends nothing.
                    if (!__NoFire) FireCmd(40, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// [パラメータ] 解放時間(ms)へのプロパティアクセサ。
        /// </summary>
        public decimal Release_Time_ms {
            get {
                return _Release_Time_ms;
            }
            set {
                if (_Release_Time_ms != value) {
                    _Release_Time_ms = value;
                    // Same pattern with command code 3400.
                    if (!__NoFire) FireCmd(3400, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// [パラメータ] 閾値(dB)へのプロパティアクセサ。
        /// </summary>
        public decimal Threshold_dB {
            get {
                return _Threshold_dB;
            }
            set {
                if (_Threshold_dB != value) {
                    _Threshold_dB = value;
                    // Same pattern with command code 3474.
                    if (!__NoFire) FireCmd(3474, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// [パラメータ] バイパスへのプロパティアクセサ。
        /// </summary>
        public bool Bypass {
            get {
                return _Bypass;
            }
            set {
                if (_Bypass != value) {
                    _Bypass = value;
                    // Bypass uses command code 74 with a bool payload.
                    if (!__NoFire) FireCmd(74, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// データ構造化コンストラクタ
        /// </summary>
        /// <param name="module">モジュールデータベース</param>
        public DataNoiseGate(CModule module) : base(module) {
            __NoFire = true;
            TField f = null;
            // The editor field ranges are threshold -60 to 24, attack 0.1 to 2000 ms and release
            // 0.1 to 40000 ms, each shown with one decimal place. The defaults below (0, 0.5 and
            // 50) fall inside them.
            f = DataTbl.Fields.AddNumericField("Threshold (dBu)", "", MyNumericDataType.Single, -60, 24);
            f.DecimalCount = 1;
            f = DataTbl.Fields.AddNumericField("Attack Time (ms)", "", MyNumericDataType.Single, 0.1f, 2000);
            f.DecimalCount = 1;
            f = DataTbl.Fields.AddNumericField("Release Time (ms)", "", MyNumericDataType.Single, 0.1f, 40000);
            f.DecimalCount = 1;
            // The backing fields are set directly while __NoFire is on, so the defaults neither
            // fire commands nor mark the preset changed.
            _Attack_Time_ms = (decimal)0.5;
            _Release_Time_ms = 50;
            _Threshold_dB = 0;
            _Bypass = false;

            // Meter_Label and Channel_Identifier are only read and written for ForFileLink
            // streams. Otherwise ReadDSP leaves them as they are.
            Meter_Label = "Noise 0";
            Channel_Identifier = "";
            Status = 0;
            InitMask();
            __NoFire = false;
        }

        /// <summary>
        /// 端子名を返す
        /// </summary>
        /// <param name="nIndex">インデックス</param>
        /// <returns>端子名</returns>
        public override string GetInputIdentifier(int nIndex) {
            // The gate has one channel, so the index is ignored and the same name serves for input
            // and output.
            return Channel_Identifier;
        }

        /// <summary>
        /// 端子名を返す
        /// </summary>
        /// <param name="nIndex">インデックス</param>
        /// <returns>端子名</returns>
        public override string GetOutputIdentifier(int nIndex) {
            return GetInputIdentifier(nIndex);
        }

        /// <summary>
        /// DSPから読む
        /// </summary>
        /// <param name="rd">バイナリー読取装置</param>
        /// <param name="e">読取引数</param>
        /// <returns>成否</returns>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e) {
            // If the base read fails, nothing below is read and false is returned.
            if (!base.ReadDSP(rd, e)) return false;
            // Assigning through the setters means each changed value fires its command unless
            // __NoFire is set.
            Attack_Time_ms = rd.ReadDecimal();
            Release_Time_ms = rd.ReadDecimal();
            Threshold_dB = rd.ReadDecimal();
            Bypass = rd.ReadBoolean();

            if (e.RWType == lbeRWType.ForFileLink) {
                Meter_Label = rd.ReadString();
                Channel_Identifier = rd.ReadString();
            }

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
            // The order must mirror ReadDSP: attack, release and threshold as decimals, bypass as
            // a bool, then the label and channel name for ForFileLink.
            wt.Write(_Attack_Time_ms);
            wt.Write(_Release_Time_ms);
            wt.Write(_Threshold_dB);
            wt.Write(_Bypass);

            if (e.RWType == lbeRWType.ForFileLink) {
                wt.Write(Meter_Label);
                wt.Write(Channel_Identifier);
            }

            return true;
        }

    }
}
