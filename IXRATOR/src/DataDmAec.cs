/*
 * Holds per-channel settings and measured values for a multichannel block, with one slot per
 * channel; N comes from the module's nIn. Aec_Enabled packs two switches into one value: 1 is AEC
 * on, 2 is noise reduction on, 3 is both, and 0 is neither. Noise_Reduction holds the chosen
 * noise-reduction level. Per-channel bool masks choose which settings RestoreMeToMain copies from
 * a preset. ResizeCoreData and ResizeMask adapt the arrays to a new channel count, and ReadDSP and
 * WriteDSP stream the settings but not the measured values.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Node;
using Node.Comm;
using RENRITIA.Utils;

namespace IXRATOR
{
    [Serializable]
    public class DataDmAec : CDataBase
    {
        public int N; //对象会复制，所以无需 [NonSerialized]
        public int ChannelIndex;
        public string[] Channel; // 通道名称
        public Sbytes Aec_Enabled;
        public Sbytes Noise_Reduction;
        public Sbytes Nonlinear_Processing;
        public string[] Channel_Identifier;
        public bool[] Peak;
        public float[] Ref;         // 测量数据
        public float[] Mic;      // 测量数据
        public float[] Out;
        public float[] ERL;
        public float[] ERLE;
        public float[] TER;
        public float[] LastERLE;
        public Decimals MinThreshold;
        public int[] AecNumbers; //DM多通道

        public bool[] IsFromDM8000Input; //标识SignalFrom是否为DM8000Input



        public bool[] Mask_Aec_Enabled;
        public bool[] Mask_Noise_Reduction;
        public bool[] Mask_Nonlinear_Processing;
        public bool[] Mask_MinThreshold;

        public DataDmAec(CModule module)
            : base(module)
        {
            __NoFire = true;
            // N must be set before any array is sized, because every per-channel array and mask
            // gets N slots.
            this.N = module.ModuleProto.nIn;

            ChannelIndex = 0;
            Channel = new string[N];
            // Each Sbytes or Decimals array is built with this object, a base attribute id and a
            // data type.
            Aec_Enabled = new Sbytes(N, this, (int)EnumAttrType.AEC_Enabled, DT._sbyte);
            Noise_Reduction = new Sbytes(N, this, (int)EnumAttrType.Noise_Reduction, DT._sbyte);
            Nonlinear_Processing = new Sbytes(N, this, (int)EnumAttrType.Non_linear_processing, DT._sbyte);

            Channel_Identifier = new string[N];

            Peak = new bool[N];
            ERL = new float[N];
            ERLE = new float[N];
            TER = new float[N];
            Ref= new float[N];
            Mic= new float[N];
            Out= new float[N];
            LastERLE= new float[N];

            MinThreshold = new Decimals(N, this, (int)EnumAttrType.Min_Threshold_1, DT._float);

            AecNumbers = new int[N];
            IsFromDM8000Input = new bool[N];
            // Per-channel defaults are: AEC mode 1 (AEC on, noise reduction off), level 1,
            // nonlinear processing 1, and MinThreshold -100. Names run "Channel 1", "Channel 2"
            // and so on. Signal levels start at negative infinity and ERL, ERLE and TER start at
            // 0.
            for (int i = 0; i < N; i++)
            {
                Channel[i] = "Channel " + (i + 1).ToString();
                Aec_Enabled[i] = 1;
                Noise_Reduction[i] = 1;
                Nonlinear_Processing[i] = 1;

                Channel_Identifier[i] = (i + 1).ToString();
                LastERLE[i] = 0;

                MinThreshold[i] = -100;

                ERL[i] = ERLE[i] = TER[i] = 0;
                Ref[i] = Mic[i] = Out[i] = float.NegativeInfinity;

                IsFromDM8000Input[i] = true;
            }
            InitMask();
            __NoFire = false;
        }

        public override void ResizeCoreData()
        {
            int module_N = Module.ModuleProto.nIn;

            #region GALRELOR added.
            // Returns at once when the count is unchanged, so nothing is touched.
            if (N == module_N) return;

            // Fill values match the constructor defaults, except that names become the literal
            // "Channel X" and "X".
            Aec_Enabled.ResizeTo(module_N, 1);
            Noise_Reduction.ResizeTo(module_N, 1);
            Nonlinear_Processing.ResizeTo(module_N, 1);

            Util.ResizeTo(ref Channel, module_N, "Channel X");
            Util.ResizeTo(ref Channel_Identifier, module_N, "X");

            Util.ResizeTo(ref Peak, module_N, false);
            Util.ResizeTo(ref Ref, module_N, float.NegativeInfinity);
            Util.ResizeTo(ref Mic, module_N, float.NegativeInfinity);
            Util.ResizeTo(ref Out, module_N, float.NegativeInfinity);
            Util.ResizeTo(ref ERL, module_N, 0);
            Util.ResizeTo(ref ERLE, module_N, 0);
            Util.ResizeTo(ref TER, module_N, 0);
            Util.ResizeTo(ref LastERLE, module_N, 0);

            MinThreshold.ResizeTo(module_N, -100);
            #endregion

            #region setup
            // ChannelIndex is reset to 0 so it cannot point past a shrunk list. The masks are not
            // resized here; ResizeMask does that from the updated N.
            ChannelIndex = 0;
            this.N = module_N;
            #endregion

            #region DM Multiple Channels
            Util.ResizeTo(ref AecNumbers, module_N);
            Util.ResizeTo(ref IsFromDM8000Input, module_N, true);
            #endregion
        }

        public bool IsAecEnabled(int i)
        {
            // Example: 3 makes both IsAecEnabled and IsNREnabled true, while 2 makes only
            // IsNREnabled true.
            return (Aec_Enabled[i] == 1) || (Aec_Enabled[i] == 3);
        }

        public bool IsNREnabled(int i)
        {
            return (Aec_Enabled[i] == 2) || (Aec_Enabled[i] == 3);
        }

        public string NRValueToText(int i)
        {
            // When noise reduction is off, the stored level is kept but "Off" is shown; otherwise
            // the level index is looked up in the DT._enum_NR list.
            if (IsNREnabled(i))
                return CRepositoryLib.Instance.EnumItem(DT._enum_NR, Noise_Reduction[i]);
            else
                return "Off";
        }

        public void SetNRByText(int i, string text)
        {
            // Changes only the noise-reduction part of Aec_Enabled. "Off" maps 3 to 1 and 2 to 0.
            // Any other text maps 0 to 2 and 1 to 3, and stores that text's index in DT._enum_NR
            // as the level. Example: mode 1 with a level text becomes 3.
            bool aec_changed = false, noise_reduction_changed = false;

            if (text == "Off")
            {
                if (Aec_Enabled[i] == 3)
                {
                    Aec_Enabled[i] = 1;
                    aec_changed = true;
                }
                else if (Aec_Enabled[i] == 2)
                {
                    Aec_Enabled[i] = 0;
                    aec_changed = true;
                }
            }
            else
            {
                if (Aec_Enabled[i] == 0)
                {
                    Aec_Enabled[i] = 2;
                    aec_changed = true;
                }
                else if (Aec_Enabled[i] == 1)
                {
                    Aec_Enabled[i] = 3;
                    aec_changed = true;
                }

                // The level is written even when noise reduction was already on, so picking
                // another level in mode 2 or 3 changes only Noise_Reduction.
                Noise_Reduction[i] = (sbyte)CRepositoryLib.Instance.IndexOfEnum(text, DT._enum_NR);
                noise_reduction_changed = true;
            }

            // Commands go to the channel's id (base id + i) and only for what changed.
            // PresetValueChanged is set after any call, even "Off" on a channel whose noise
            // reduction is already off.
            if (!__NoFire)
            {
                if (aec_changed) FireCmd((int)EnumAttrType.AEC_Enabled + i, DT._sbyte, Aec_Enabled[i], true);
                if (noise_reduction_changed) FireCmd((int)EnumAttrType.Noise_Reduction + i, DT._sbyte, Noise_Reduction[i], true);
            }
            if (!__NoPresetValueChanged) PresetValueChanged = true;
        }

        public override bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            // The order mirrors WriteDSP: N, then ChannelIndex and names for rwDSP only, the three
            // Sbytes arrays, identifiers for rwDSP only, and MinThreshold.
            N = rd.ReadInt32();
            if (e.RWType == lbeRWType.rwDSP)
            {
                ChannelIndex = rd.ReadInt32();
                Channel = ReadWriteHelper.ReadStringArray(rd);
            }

            Aec_Enabled.ReadDSP(rd, e);
            Noise_Reduction.ReadDSP(rd, e);
            Nonlinear_Processing.ReadDSP(rd, e);

            if (e.RWType == lbeRWType.rwDSP)
            {
                Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }

            MinThreshold.ReadDSP(rd, e);

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            wt.Write(N);
            if (e.RWType == lbeRWType.rwDSP)
            {
                wt.Write(ChannelIndex);
                ReadWriteHelper.WriteStringArray(wt, Channel);
            }
            Aec_Enabled.WriteDSP(wt, e);
            Noise_Reduction.WriteDSP(wt, e);
            Nonlinear_Processing.WriteDSP(wt, e);

            if (e.RWType == lbeRWType.rwDSP)
            {
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }
            MinThreshold.WriteDSP(wt, e);
            return true;
        }

        public override string GetInputIdentifier(int nIndex)
        {
            // An out-of-range index returns an empty string instead of throwing.
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
                return Channel_Identifier[nIndex];
            else
                return "";
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
                return Channel_Identifier[nIndex];
            else
                return "";
        }

        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);
            // A link is allowed only when its input and output link indexes are equal.
            if (e.InputLinkIndex != e.OutputLinkIndex)
            {
                e.Cancel = true;
            }
        }

        #region handling presets
        void InitMask()
        {
            // The masks are sized by N, so N must be set first; they all start on.
            Mask_Aec_Enabled = new bool[N];
            Mask_Noise_Reduction = new bool[N];
            Mask_Nonlinear_Processing = new bool[N];
            Mask_MinThreshold = new bool[N];

            TurnAllMask(true);
        }

        public override void ResizeMask()
        {
            #region resize
            // Only the length of Mask_Aec_Enabled is checked, and all four masks are resized
            // together with new slots on.
            if (N != Mask_Aec_Enabled.Length)
            {
                Util.ResizeTo(ref Mask_Aec_Enabled, N, true);
                Util.ResizeTo(ref Mask_Noise_Reduction, N, true);
                Util.ResizeTo(ref Mask_Nonlinear_Processing, N, true);
                Util.ResizeTo(ref Mask_MinThreshold, N, true);
            }
            #endregion
        }

        public override void TurnAllMask(bool on)
        {
            // Loops to N, so every mask must hold at least N slots.
            for (int i = 0; i < N; i++)
            {
                Mask_Aec_Enabled[i] = on;
                Mask_Noise_Reduction[i] = on;
                Mask_Nonlinear_Processing[i] = on;
                Mask_MinThreshold[i] = on;
            }
        }

        public override CDataBase ClonePresetFromMe()
        {
            var clone = (DataDmAec)this.MemberwiseClone();
            clone.IsPreset = true;
            // MemberwiseClone would leave the clone sharing these four setting objects with this
            // object, so each is replaced by a Clone bound to the clone. Plain arrays such as
            // Channel and the measured values stay shared.
            clone.Aec_Enabled = Aec_Enabled.Clone(clone);
            clone.Noise_Reduction = Noise_Reduction.Clone(clone);
            clone.Nonlinear_Processing = Nonlinear_Processing.Clone(clone);
            clone.MinThreshold = MinThreshold.Clone(clone);
            clone.CopyMaskFrom(this);
            return clone;
        }

        public override void RestoreMeToMain(CDataBase coredata)
        {
            var t = (DataDmAec)coredata;
            // Loops over the preset's N and writes through the live object's indexers, only for
            // channels whose mask is set.
            for (int i = 0; i < N; i++)
            {
                if (Mask_Aec_Enabled[i]) t.Aec_Enabled[i] = this.Aec_Enabled[i];
                if (Mask_Noise_Reduction[i]) t.Noise_Reduction[i] = this.Noise_Reduction[i];
                if (Mask_Nonlinear_Processing[i]) t.Nonlinear_Processing[i] = this.Nonlinear_Processing[i];
                if (Mask_MinThreshold[i]) t.MinThreshold[i] = MinThreshold[i];
            }
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            // The cast throws InvalidCastException if dataPreset is another data type.
            var t = (DataDmAec)dataPreset;
            Mask_Aec_Enabled = Util.CloneBools(t.Mask_Aec_Enabled);
            Mask_Noise_Reduction = Util.CloneBools(t.Mask_Noise_Reduction);
            Mask_Nonlinear_Processing = Util.CloneBools(t.Mask_Nonlinear_Processing);
            Mask_MinThreshold = Util.CloneBools(t.Mask_MinThreshold);
            this.MaskOn = t.MaskOn;
        }
        #endregion
    }
}
