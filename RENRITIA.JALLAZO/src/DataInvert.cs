/*
 * Holds per-channel polarity-invert switches for a module with N channels, or one shared switch
 * when ganging is on. The gang, alignment and label-hiding flags come from bits 0, 1 and 2 of the
 * module's nPara value, both at construction and in ResizeCoreData. ArrLen (1 or N) sizes the
 * Invert values, their labels and the mask. Channel_Identifier always keeps one entry per channel.
 * Presets clone the Invert container and mask so RestoreMeToMain can copy masked entries back.
 */
using System;
using System.Linq;
using System.Text;
using Node;
using RENRITIA.Utils;
using Node.Comm;
using RENRITIA.Interfaces;
using System.Collections;

namespace RENRITIA.JALLAZO
{
    [Serializable]
    class DataInvert : CDataBase
    {
        public bool[] Mask_Invert;

        void InitMask()
        {
            Mask_Invert = new bool[ArrLen];
            TurnAllMask(true);
        }

        /// <summary>
        /// Brings the mask to ArrLen entries, passing true as the fill value to Util.ResizeTo. When
        /// ganged, it forces the single mask entry on.
        /// </summary>
        public override void ResizeMask()
        {
            if (ArrLen != Mask_Invert.Length)
            {
                Util.ResizeTo(ref Mask_Invert, ArrLen, true); 
            }
            if (GangEnabled)
                Mask_Invert[0] = true;

        }

        public override void TurnAllMask(bool on)
        {
           
            for (int i = 0; i < ArrLen; i++)
            {
                Mask_Invert[i] = on;
            }
        }


        #region Preset Mask
        public override CDataBase ClonePresetFromMe()
        {
            DataInvert dataPreset = (DataInvert)this.MemberwiseClone();
            dataPreset.IsPreset = true;

            // MemberwiseClone would leave the preset sharing the main object's Bools, so the
            // preset gets its own clone bound to itself.
            dataPreset.Invert = Invert.Clone(dataPreset);
            dataPreset.CopyMaskFrom(this);

            return dataPreset;
        }
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataInvert tb = (DataInvert)coredata;
            // Copies only the entries whose mask is set, index by index up to ArrLen.
            for (int n = 0; n < ArrLen; n++)
            {
                if (Mask_Invert[n]) tb.Invert[n] = Invert[n];

            }
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataInvert obj = (DataInvert)dataPreset;
            Mask_Invert = Util.CloneBools(obj.Mask_Invert);
            MaskOn = obj.MaskOn;
        }
        #endregion Preset Mask

        
        /// <summary>
        /// 裝置的陣列大小
        /// </summary>
        public int ArrLen
        {
            // With ganging on, one value drives every channel and the arrays hold a single entry;
            // otherwise there is one per channel, so N = 4 gives 4.
            get { return GangEnabled ? (1) : (N); }
        }

        public int N;
        public bool GangEnabled;
        public bool AlignHorizontal;
        public bool HideLabel;

        public DataInvert(CModule module, int n, int nPara)
            : base(module)
        {
            __NoFire = true;

            N = n;

            // The flags are bits of nPara. For example, nPara = 5 (binary 101) turns on
            // GangEnabled and HideLabel and leaves AlignHorizontal off.
            BitArray bits = new BitArray(BitConverter.GetBytes(nPara));
            GangEnabled = bits[0];
            AlignHorizontal = bits[1];
            HideLabel = bits[2];
            ChannelIndex = 0;


            Invert = new Bools(ArrLen, this, 2611, DT._bool);
            Invert_Label = new string[ArrLen];
            // Identifiers are sized by n, not ArrLen, because every physical channel still has
            // links when ganged. They default to "1", "2" and so on.
            Channel_Identifier = new string[n];
            for (int i = 0; i < ArrLen; i++)
            {
                Invert[i] = false;
                Invert_Label[i] = GangEnabled ? "Label" : "Chan " + (i + 1);
            }

            for (int i = 0; i < N; i++)
                Channel_Identifier[i] = (i + 1).ToString();


            InitMask();

            __NoFire = false;
        }

        public override void ResizeCoreData()
        {
            // Rereads the channel count and flags from the module prototype. The size test runs
            // before GangEnabled is updated, so ArrLen still reflects the old layout. For example,
            // switching 4 channels to ganged gives n = 1 against ArrLen 4 and shrinks Invert and
            // the labels to one entry.
            int nIn = Module.ModuleProto.nIn;

            BitArray bits = new BitArray(BitConverter.GetBytes(Module.ModuleProto.nPara));
            bool gangEnabled = bits[0];
            bool alignHorizontal = bits[1];
            bool hideLabel = bits[2];

            int n = gangEnabled ? (1) : (nIn);

            if (n != ArrLen)
            {
                ChannelIndex = 0;
                Invert.ResizeTo(n, false);
                if (gangEnabled)
                    Util.ResizeTo(ref Invert_Label, n, "Label");
                else
                    Util.ResizeTo(ref Invert_Label, n, "Chan X");
            }

            GangEnabled = gangEnabled;
            AlignHorizontal = alignHorizontal;
            HideLabel = hideLabel;

            // Identifiers follow the raw input count, and new entries are set to "X".
            if (N != nIn)
            {
                Util.ResizeTo(ref Channel_Identifier, nIn, "X");
                N = nIn;
            }

        }

        public int ChannelIndex;       
        public Bools Invert;
        public string[] Invert_Label;
        public string[] Channel_Identifier;

        public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            // The field order must match WriteDSP. Invert values are read into the existing Bools,
            // and labels and identifiers exist only in lbeRWType.All streams.
            if (!base.ReadDSP(rd, e))
                return false;

            N = rd.ReadInt32();
            GangEnabled = rd.ReadBoolean();
            AlignHorizontal = rd.ReadBoolean();
            HideLabel = rd.ReadBoolean();
            ChannelIndex = rd.ReadInt32();


            Invert.ReadDSP(rd, e);
            if (e.RWType == lbeRWType.All)
            {
                
                Invert_Label = ReadWriteHelper.ReadStringArray(rd);
                Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }
            return true;
        }

        public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);
            wt.Write(GangEnabled);
            wt.Write(AlignHorizontal);
            wt.Write(HideLabel);
            wt.Write(ChannelIndex);
            
            Invert.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.All)
            {
                
                ReadWriteHelper.WriteStringArray(wt, Invert_Label);
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }
            return true;
        }


        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);

            // Only a link from an input to the output with the same index carries signal.
            if (e.InputLinkIndex == e.OutputLinkIndex)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        
        

       
        public override string GetInputIdentifier(int nIndex)
        {
            // Indexes outside the identifier array return an empty string.
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length)
                return Channel_Identifier[nIndex] ;
            else return "";
        }
        public override string GetOutputIdentifier(int nIndex)
        {
            return GetInputIdentifier(nIndex);
        }
        public override string DSPCheckingKey()
        {
            string Key = GangEnabled ? "_Gang" : "";
            return base.DSPCheckingKey() + Key;
        }
    }
}
