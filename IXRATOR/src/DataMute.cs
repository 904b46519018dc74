using System;
using Node;
using Node.Comm;
using System.IO;
using System.Collections;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    // ミュート
    [Serializable]
    class DataMute : CDataBase {
        // ミュート値マスク
        public bool[] Mask_Muted;
        // フォーム上の配列配置数
        public int N;
        // [パラメータ] 「ギャング」チェック状態
        public bool GangEnabled;
        // [パラメータ] 「入力」チェック状態
        public bool InputEnabled;
        // [パラメータ] 「横に並べる」チェック状態
        public bool AlignHorizontal;
        // [パラメータ] 「ラベル非表示」チェック状態
        public bool HideLabel;
        // [パラメータ] 現在参照中のチャンネルインデックス
        public int ChannelIndex;
        // [パラメータ] ミュート状態
        public Bools Muted;
        // [パラメータ] ラベル文字列
        public string[] Mute_Label;
        /// <summary>
        /// チャンネル名
        /// </summary>
        public string[] Channel_Identifier;

        /// <summary>
        /// 「ギャング」チェック状態に基づく配列の Length
        /// </summary>
        public int ArrLen {
            get {
                // When gang is on, one mute value controls every channel, so the mute arrays have
                // a single element. Otherwise they have N elements.
                return GangEnabled ? 1 : N;
            }
        }

        /// <summary>
        /// マスク値を初期化する
        /// </summary>
        private void InitMask() {
            Mask_Muted = new bool[ArrLen];
            TurnAllMask(true);
        }

        public override void ResizeMask() {
            // New mask elements are true. When gang is on, the single mask is always forced on, so
            // a preset restore always carries the ganged mute.
            if (ArrLen != Mask_Muted.Length) {
                Util.ResizeTo(ref Mask_Muted,ArrLen,true);
            }
            if (GangEnabled) Mask_Muted[0] = true;
        }

        /// <summary>
        /// すべてのマスク値にオンにする
        /// </summary>
        /// <param name="on">オンかオフか</param>
        public override void TurnAllMask(bool on) {
            for (int i = 0; i < ArrLen; i++) {
                Mask_Muted[i] = on;
            }
        }

        /// <summary>
        /// すべてのパラメータ値を複製したプリセット値を作成する
        /// </summary>
        /// <returns>コアデータベース。請求があったのでプリセットにする。</returns>
        public override CDataBase ClonePresetFromMe() {
            // Muted is cloned with the preset as its owner, and the masks are copied. Nothing
            // mutable is shared with the master except the label and identifier arrays.
            DataMute d = (DataMute)MemberwiseClone();
            d.IsPreset = true;
            d.Muted = Muted.Clone(d);
            d.CopyMaskFrom(this);
            return d;
        }

        /// <summary>
        /// パラメータをマスクに従ってマスターにリストアする
        /// </summary>
        /// <param name="coredata">マスター側コアデータベース</param>
        public override void RestoreMeToMain(CDataBase coredata) {
            DataMute core = (DataMute)coredata;
            // The loop uses this preset's ArrLen, so the master's Muted must have at least that
            // many elements.
            for (int i = 0; i < ArrLen; i++) {
                if (Mask_Muted[i]) core.Muted[i] = Muted[i];
            }
        }

        /// <summary>
        /// 指定したプリセットからマスクをコピーする
        /// </summary>
        /// <param name="dataPreset">プリセット</param>
        public override void CopyMaskFrom(CDataBase dataPreset) {
            DataMute d = (DataMute)dataPreset;
            Mask_Muted = Util.CloneBools(d.Mask_Muted);
            MaskOn = d.MaskOn;
        }

        /// <summary>
        /// データ構造化コンストラクタ
        /// </summary>
        /// <param name="module">モジュールデータベース</param>
        public DataMute(CModule module,int n,int nPara) : base(module) {
            __NoFire = true;
            N = n;

            // The low four bits of nPara hold gang, input, horizontal alignment and hidden label,
            // starting from the least significant bit. For example, nPara = 5 (binary 0101) turns
            // on gang and horizontal alignment.
            BitArray bits = new BitArray(System.BitConverter.GetBytes(nPara));
            GangEnabled = bits[0];
            InputEnabled = bits[1];
            AlignHorizontal = bits[2];
            HideLabel = bits[3];
            ChannelIndex = 0;

            // Muted and Mute_Label have ArrLen elements, while Channel_Identifier always has N.
            // With gang on and N = 4, the sizes are 1, 1 and 4.
            Muted = new Bools(ArrLen, this, 3009, DT._bool);
            Mute_Label = new string[ArrLen];
            Channel_Identifier = new string[n];

            for (int i = 0; i < ArrLen; i++) {
                Muted[i] = false;
                // A ganged mute gets the single label "Label". Otherwise the labels are "Chan 1",
                // "Chan 2", and so on.
                Mute_Label[i] = GangEnabled ? "Label" : "Chan " + (i+1).ToString();
            }
            for (int i = 0; i < N; i++)
                Channel_Identifier[i] = (i + 1).ToString();
            // InitMask reads ArrLen, so GangEnabled and N must already be set.
            InitMask();
            __NoFire = false;
        }

        /// <summary>
        /// 配置情報に従って配列長を変更する
        /// </summary>
        public override void ResizeCoreData() {
            int n = Module.ModuleProto.nIn;
            BitArray bits = new BitArray(System.BitConverter.GetBytes(Module.ModuleProto.nPara));
            bool newGangEnabled = bits[0];
            bool newInputEnabled = bits[1];
            bool newAlignHorizontal = bits[2];
            bool newHideLabel = bits[3];
            // newArrLen is compared with ArrLen while GangEnabled and N still hold their old
            // values. This is why the flags are only assigned after the comparison.
            int newArrLen = newGangEnabled ? 1 : n;
            if (newArrLen != ArrLen) {
                // ギャング状態に基づく配列長の変更があったときのみ
                // ChannelIndex は配列長を超えないように 0 にしておく
                ChannelIndex = 0;

                // Only existing entries are kept. New mutes are false, and new labels are "Label"
                // or "Chan X" depending on the new gang state.
                Muted.ResizeTo(newArrLen, false);
                if (newGangEnabled)
                    Util.ResizeTo(ref Mute_Label,newArrLen, "Label");
                else
                    Util.ResizeTo(ref Mute_Label, newArrLen, "Chan X");
            }
            GangEnabled = newGangEnabled;
            InputEnabled = newInputEnabled;
            AlignHorizontal = newAlignHorizontal;
            HideLabel = newHideLabel;

            // Channel_Identifier follows the terminal count, not the gang state. New names are "".
            if (N != n) {
                Util.ResizeTo(ref Channel_Identifier, n, "");
                N = n;
            }
        }

        /// <summary>
        /// DSPから読む
        /// </summary>
        /// <param name="rd">バイナリー読取装置</param>
        /// <param name="e">読取引数</param>
        /// <returns>成否</returns>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e) {
            if (!base.ReadDSP(rd, e)) return false;
            // These are plain fields, so reading them has no side effects. Muted then reads its
            // own length from the stream.
            N = rd.ReadInt32();
            GangEnabled = rd.ReadBoolean();
            InputEnabled = rd.ReadBoolean();
            AlignHorizontal = rd.ReadBoolean();
            HideLabel = rd.ReadBoolean();
            ChannelIndex = rd.ReadInt32();

            Muted.ReadDSP(rd, e);
            if (e.RWType == lbeRWType.ForFileLink) {
                Mute_Label = ReadWriteHelper.ReadStringArray(rd);
                Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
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
            // The order here must match ReadDSP: N, the four flags, ChannelIndex, Muted, then the
            // label and identifier arrays when ForFileLink.
            wt.Write(N);
            wt.Write(GangEnabled);
            wt.Write(InputEnabled);
            wt.Write(AlignHorizontal);
            wt.Write(HideLabel);
            wt.Write(ChannelIndex);

            Muted.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.ForFileLink) {
                ReadWriteHelper.WriteStringArray(wt, Mute_Label);
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }
            return true;
        }

        /// <summary>
        /// 端子名を返す
        /// </summary>
        /// <param name="nIndex">インデックス</param>
        /// <returns>端子名</returns>
        public override string GetInputIdentifier(int nIndex) {
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length) return Channel_Identifier[nIndex];
            else return "";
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
        /// リンク確立前の判定
        /// </summary>
        /// <param name="sender">送り主</param>
        /// <param name="e">引数</param>
        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e) {
            base.CheckingLinkSignal(sender, e);
            // Only same-index pairs can link. A mute passes channel i to output i, and it is
            // cancelled when that channel is muted. When gang is on, Muted[0] decides for every
            // channel.
            if (e.InputLinkIndex == e.OutputLinkIndex) {
                if (GangEnabled) {
                    e.Cancel = Muted[0];
                } else {
                    e.Cancel = Muted[e.InputLinkIndex];
                }
            } else {
                e.Cancel = true;
            }
        }


        public override string DSPCheckingKey() {
            // Ganged mutes get a different key from per-channel mutes.
            string gangStr = GangEnabled ? "_Gang" : "";
            return base.DSPCheckingKey() + gangStr;
        }
    }
}
