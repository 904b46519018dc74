/*
 * Polarity-invert settings for N channels, held either as one flag per channel or, when ganged, as
 * a single flag for all. ArrLen (1 or N) sizes the Invert flags, labels and masks, while the
 * channel identifiers always have N entries. The gang, horizontal-alignment and hide-label flags
 * come from the low three bits of the prototype's nPara, both in the constructor and in
 * ResizeCoreData. Presets use per-entry masks, a clone with its own Invert collection, and a
 * masked copy back to the main data.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Windows.Forms;
using RENRITIA.Utils;

namespace IXRATOR
{
    [Serializable]
    class DataInvert : CDataBase
    {
        public bool[] Mask_Invert;

        private void InitMask()
        {
            // Depends on ArrLen, so N and GangEnabled must already be set.
            Mask_Invert = new bool[ArrLen];
            TurnAllMask(true);
        }
        /// <summary>
        /// Resizes to ArrLen and fills new entries with true. When ganged, the single entry is
        /// forced on, so presets always carry the shared flag.
        /// </summary>
        public override void ResizeMask()
        {
            if (ArrLen != Mask_Invert.Length)
            {
                Util.ResizeTo(ref Mask_Invert, ArrLen, true);
            }
            if (GangEnabled) Mask_Invert[0] = true;
        }
        public override void TurnAllMask(bool on)
        {
            for (int i = 0; i < ArrLen; i++)
            {
                Mask_Invert[i] = on;
            }
        }

        #region 预设

        // 克隆自己，变为预设数据，所以必须本身不能是预设数据
        public override CDataBase ClonePresetFromMe()
        {
            DataInvert ndata = (DataInvert)this.MemberwiseClone();
            ndata.IsPreset = true;
            // Only the Invert collection is cloned with the preset as owner; the masks are copied
            // by CopyMaskFrom.
            ndata.Invert = Invert.Clone(ndata);
            ndata.CopyMaskFrom(this);
            return ndata;
        }
        // 比较 主算法数据和现在载入的预设，把有处理的项目赋值给主算法数据
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataInvert mainData = (DataInvert)coredata;
            // Runs over this preset's ArrLen, so the main data's Invert must have at least that
            // many entries.
            for (int i = 0; i < ArrLen; i++)
            {
                if (Mask_Invert[i]) mainData.Invert[i] = Invert[i];
            }
        }
        // 从DataPreset复制一份处理列表
        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataInvert obj = (DataInvert)dataPreset;
            Mask_Invert = Util.CloneBools(obj.Mask_Invert);
            MaskOn = obj.MaskOn;
        }

        #endregion



        /// <summary>
        /// For example, with N = 4 this is 4 when not ganged and 1 when ganged.
        /// </summary>
        public int ArrLen
        {
            get { return GangEnabled ? 1 : N; }
        }

        public int N;
        

        // Parameter
        public bool GangEnabled;
        public bool AlignHorizontal;
        public bool HideLabel;

        // 随预设存储
        public int ChannelIndex;
        public Bools Invert;

        public String[] Invert_Label;

        public String[] Channel_Identifier;

        public DataInvert(CModule module, int n, int nPara)
            : base(module)
        {
            __NoFire = true;

            N = n;

            // Bit 0 of nPara enables gang, bit 1 horizontal alignment and bit 2 hidden labels. On
            // a little-endian machine, nPara 5 (binary 101) gives ganged, not horizontal, labels
            // hidden.
            BitArray ba = new BitArray(BitConverter.GetBytes(nPara));
            GangEnabled = ba.Get(0);
            AlignHorizontal = ba.Get(1);
            HideLabel = ba.Get(2);

            ChannelIndex = 0;
            Invert = new Bools(ArrLen, this, 2611, DT._bool);
            Invert_Label = new String[ArrLen];
            Channel_Identifier = new String[n];

            // Ganged gives the single label "Label"; otherwise the labels run "Chan 1" to "Chan
            // N".
            for (int i = 0; i < ArrLen; i++)
            {
                Invert[i] = false;
                if (GangEnabled) Invert_Label[i] = "Label";
                else Invert_Label[i] = "Chan " + (i + 1);
            }
            for (int i = 0; i < N; i++)
            {
                Channel_Identifier[i] = (i + 1).ToString();
            }

            InitMask();
            __NoFire = false;
        }
        /// <summary>
        /// Reads the channel count from nIn and the flags from nPara. The size check compares the
        /// current ArrLen, built from the old GangEnabled and N, with the new one, so it must run
        /// before those fields are updated. For example, 4 channels switching to ganged compares 4
        /// with 1 and resizes Invert and the labels to one entry.
        /// </summary>
        public override void ResizeCoreData()
        {
            int N1 = Module.ModuleProto.nIn;
            BitArray ba = new BitArray(BitConverter.GetBytes(Module.ModuleProto.nPara));
            bool GangEnabled1 = ba.Get(0);
            bool AlignHorizontal1 = ba.Get(1);
            bool HideLabel1 = ba.Get(2);

            int ArrLen1 = GangEnabled1 ? 1 : N1;
            if (ArrLen != ArrLen1)
            {
                ChannelIndex = 0;
                Invert.ResizeTo(ArrLen1, false);
                if (GangEnabled1) Util.ResizeTo(ref Invert_Label, ArrLen1, "Label");
                else Util.ResizeTo(ref Invert_Label, ArrLen1, "Chan X");
            }
            GangEnabled = GangEnabled1;
            AlignHorizontal = AlignHorizontal1;
            HideLabel = HideLabel1;
            

            // The identifiers follow N only, whatever the gang setting.
            if (N != N1)
            {
                Util.ResizeTo(ref Channel_Identifier, N1, "X");
                N = N1;
            }
        }
        /// <summary>
        /// Reads in WriteDSP's order. The labels and identifiers are present only in an RW_dsp
        /// stream.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            N = rd.ReadInt32();
            GangEnabled = rd.ReadBoolean();
            AlignHorizontal = rd.ReadBoolean();
            HideLabel = rd.ReadBoolean();

            ChannelIndex = rd.ReadInt32();
            Invert.ReadDSP(rd, e);

            if (e.RWType == Node.lbeRWType.RW_dsp)
            {
                Invert_Label = Node.ReadWriteHelper.ReadStringArray(rd);

                Channel_Identifier = Node.ReadWriteHelper.ReadStringArray(rd);
            }

            return true;
        }
        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            wt.Write(N);
            wt.Write(GangEnabled);
            wt.Write(AlignHorizontal);
            wt.Write(HideLabel);

            wt.Write(ChannelIndex);
            Invert.WriteDSP(wt, e);

            if (e.RWType == Node.lbeRWType.RW_dsp)
            {
                Node.ReadWriteHelper.WriteStringArray(wt, Invert_Label);

                Node.ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }
            return true;
        }

        /// <summary>
        /// After the base check, the Cancel flag is overwritten in both branches. A link is allowed
        /// only when the input and output indices are equal, so channel i connects only to output
        /// i.
        /// </summary>
        public override void CheckingLinkSignal(object sender,  CCheckSignalArgs e)
        {
  	         base.CheckingLinkSignal(sender, e);

             if (e.InputLinkIndex == e.OutputLinkIndex)
             {
                 e.Cancel = false;
             }
             else
             {
                 e.Cancel = true;
             }            
        }
        /// <summary>
        /// An out-of-range index returns an empty string instead of throwing.
        /// </summary>
        public override String GetInputIdentifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
                return Channel_Identifier[nIndex];
            else
                return "";
        }
        public override String GetOutputIdentifier(int nIndex)
        {
            return GetInputIdentifier(nIndex);
        }

        /// <summary>
        /// Appends "_Gang" when ganged, so ganged and per-channel layouts yield different keys.
        /// </summary>
        public override String DSPCheckingKey()
        {
            String GangMode = GangEnabled ? "_Gang" : "";
            return base.DSPCheckingKey() + GangMode;
        }
    }
}
