/*
 * Holds the state of a single-output noise source: one mute flag and one level in dBu, each with a
 * one-element preset mask. The Mute and Level_dBu setters send a device command and mark the
 * preset as changed, unless __NoFire or __NoPresetValueChanged is set. ClonePresetFromMe makes a
 * preset copy, and RestoreMeToMain later writes the values whose masks are on back to the master.
 * ReadDSP and WriteDSP share one stream layout, and the output name is only present for
 * ForFileLink.
 */
using System;
using System.Linq;
using Node;
using Node.Comm;
using System.IO;
using RENRITIA.Utils;

namespace IXRATOR {
    // 増減音
    [Serializable]
    class DataNoise : CDataBase {
        /// <summary>
        /// ミュートマスク
        /// </summary>
        public bool[] Mask_Mute;
        /// <summary>
        /// レベル値マスク
        /// </summary>
        public bool[] Mask_Level_dBu;
        /// <summary>
        /// [パラメータ] ミュート状態
        /// </summary>
        private bool _Mute;
        /// <summary>
        /// [パラメータ] レベル値 (dBu)
        /// </summary>
        private decimal _Level_dBu;
        /// <summary>
        /// 出力端子の端子名
        /// </summary>
        public string Output_Identifier;

        /// <summary>
        /// マスク値を初期化する
        /// </summary>
        private void InitMask() {
            // Each mask has a single element because there is one mute and one level, so
            // TurnAllMask, CopyMaskFrom and RestoreMeToMain only use index 0.
            Mask_Mute = new bool[1];
            Mask_Level_dBu = new bool[1];
            TurnAllMask(true);
        }

        /// <summary>
        /// すべてのマスク値にオンにする
        /// </summary>
        /// <param name="on">オンかオフか</param>
        public override void TurnAllMask(bool on) {
            Mask_Mute[0] = on;
            Mask_Level_dBu[0] = on;
        }

        /// <summary>
        /// すべてのパラメータ値を複製したプリセット値を作成する
        /// </summary>
        /// <returns>コアデータベース。請求があったのでプリセットにする。</returns>
        public override CDataBase ClonePresetFromMe() {
            // MemberwiseClone carries over _Mute, _Level_dBu and Output_Identifier as they are.
            // CopyMaskFrom then reassigns the preset's mask fields from this object's masks
            // through Util.CloneBools.
            DataNoise d = (DataNoise)MemberwiseClone();
            d.IsPreset = true;
            d.CopyMaskFrom(this);
            return d;
        }

        /// <summary>
        /// パラメータをマスクに従ってマスターにリストアする
        /// </summary>
        /// <param name="coredata">マスター側コアデータベース</param>
        public override void RestoreMeToMain(CDataBase coredata) {
            DataNoise core = (DataNoise)coredata;
            // The master's backing fields are written directly, so its setters do not run: the
            // restore itself fires no command and does not set PresetValueChanged.
            if (Mask_Mute[0]) core._Mute = Mute;
            if (Mask_Level_dBu[0]) core._Level_dBu = Level_dBu;
        }

        /// <summary>
        /// 指定したプリセットからマスクをコピーする
        /// </summary>
        /// <param name="dataPreset">プリセット</param>
        public override void CopyMaskFrom(CDataBase dataPreset) {
            DataNoise d = (DataNoise)dataPreset;
            Mask_Mute = Util.CloneBools(d.Mask_Mute);
            Mask_Level_dBu = Util.CloneBools(d.Mask_Level_dBu);
            MaskOn = d.MaskOn;
        }

        /// <summary>
        /// [パラメータ] ミュート状態
        /// </summary>
        public bool Mute {
            get {
                return _Mute;
            }
            set {
                if (_Mute == value) return;
                _Mute = value;
                // An equal value returns early, so assigning the current value sends nothing.
                // Otherwise command code 2976 goes out with a bool payload unless __NoFire is set.
                if (!__NoFire) FireCmd(2976, DT._bool, value);
                if (!__NoPresetValueChanged) PresetValueChanged = true;
            }
        }

        /// <summary>
        /// [パラメータ] レベル値 (dBu)
        /// </summary>
        public decimal Level_dBu {
            get {
                return _Level_dBu;
            }
            set {
                if (_Level_dBu == value) return;
                _Level_dBu = value;
                // Same pattern as Mute, with command code 2742 and the float data type.
                if (!__NoFire) FireCmd(2742, DT._float, value);
                if (!__NoPresetValueChanged) PresetValueChanged = true;
            }
        }

        /// <summary>
        /// データ構造化コンストラクタ
        /// </summary>
        /// <param name="module">モジュールデータベース</param>
        public DataNoise(CModule module) : base(module) {
            __NoFire = true;

            // The editor field allows -100 to 36 dBu, and the -64 default set below lies inside
            // that range.
            TField fVin = DataTbl.Fields.AddNumericField("Level (dBu)", "", MyNumericDataType.Single, -100, 36);

            // A new noise module starts muted at -64 dBu. The backing fields are set directly, so
            // no command or preset change is raised.
            _Mute = true;
            _Level_dBu = -64;
            Output_Identifier = "";
            InitMask();

            __NoFire = false;
        }

        /// <summary>
        /// DSPから読む
        /// </summary>
        /// <param name="rd">バイナリー読取装置</param>
        /// <param name="e">読取引数</param>
        /// <returns>成否</returns>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e) {
            if (!base.ReadDSP(rd, e)) return false;
            // The values go through the setters, so each one that differs from the current value
            // fires its command, unless __NoFire is set.
            Mute = rd.ReadBoolean();
            Level_dBu = rd.ReadDecimal();

            if (e.RWType == lbeRWType.ForFileLink) {
                Output_Identifier = rd.ReadString();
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
            // The order must match ReadDSP: mute, level as a decimal, then the output name only
            // for ForFileLink.
            wt.Write(_Mute);
            wt.Write(_Level_dBu);

            if (e.RWType == lbeRWType.ForFileLink) {
                wt.Write(Output_Identifier);
            }

            return true;
        }

        /// <summary>
        /// 端子名を返す
        /// </summary>
        /// <param name="nIndex">インデックス</param>
        /// <returns>端子名</returns>
        public override string GetInputIdentifier(int nIndex) {
            // There is one terminal name, so every nIndex, in or out of range, returns
            // Output_Identifier.
            return Output_Identifier;
        }

        /// <summary>
        /// 端子名を返す
        /// </summary>
        /// <param name="nIndex">インデックス</param>
        /// <returns>端子名</returns>
        public override string GetOutputIdentifier(int nIndex) {
            return GetInputIdentifier(nIndex);
        }


    }
}
