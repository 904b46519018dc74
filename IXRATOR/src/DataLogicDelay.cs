using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;
using Node;
using Node.Comm;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO {
#else
namespace IXRATOR {
#endif
[Serializable]
    class DataLogicDelay : CDataBase {
        public bool[] Mask_On_Delay, Mask_Off_Delay, Mask_Bypass;   // Masking flag of Functional parameter
        public int N;                                               // No. of channels

        public int ChannelIndex;                                    // Current display channel index
        public Decimals On_Delay;
        public Decimals Off_Delay;
        public Bools Bypass;
        public string[] Channel_Identifier;
        
        void InitMask() {
            Mask_On_Delay = new bool[N];
            Mask_Off_Delay = new bool[N];
            Mask_Bypass = new bool[N];
            TurnAllMask(true);
        }

        /// <summary>
        /// All three masks are resized together, so checking one length is enough. New entries
        /// start as true.
        /// </summary>
        public override void ResizeMask() {
            if (N != Mask_On_Delay.Length) {
                Util.ResizeTo(ref Mask_On_Delay, N, true);
                Util.ResizeTo(ref Mask_Off_Delay, N, true);
                Util.ResizeTo(ref Mask_Bypass, N, true);
            }
        }

        public override void TurnAllMask(bool on) {
            for (int i = 0; i < N; i++) {
                Mask_On_Delay[i] = on;
                Mask_Off_Delay[i] = on;
                Mask_Bypass[i] = on;
            }
        }

        /// <summary>
        /// Value arrays are cloned against the new object, so editing the preset leaves the main
        /// data alone.
        /// </summary>
        public override CDataBase ClonePresetFromMe()
        {
            DataLogicDelay cd = (DataLogicDelay)MemberwiseClone();

            cd.IsPreset = true;
            cd.On_Delay = On_Delay.Clone(cd);
            cd.Off_Delay = Off_Delay.Clone(cd);
            cd.Bypass = Bypass.Clone(cd);
            cd.CopyMaskFrom(this);
            return cd;
        }

        /// <summary>
        /// Only the channels whose mask is set are restored. Each value is assigned through the
        /// arrays and may be sent to the device.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata) {
            DataLogicDelay cd = (DataLogicDelay)coredata;
            for (int i = 0; i < N; i++) {
                if (Mask_On_Delay[i]) cd.On_Delay[i] = On_Delay[i];
                if (Mask_Off_Delay[i]) cd.Off_Delay[i] = Off_Delay[i];
                if (Mask_Bypass[i]) cd.Bypass[i] = Bypass[i];
            }
        }
        
        public override void CopyMaskFrom(CDataBase dataPreset) {
            DataLogicDelay cd = (DataLogicDelay)dataPreset;
            Mask_On_Delay = Util.CloneBools(cd.Mask_On_Delay);
            Mask_Off_Delay = Util.CloneBools(cd.Mask_Off_Delay);
            Mask_Bypass = Util.CloneBools(cd.Mask_Bypass);
            MaskOn = cd.MaskOn;
        }
    
        /// <summary>
        /// Every array and mask is sized by n, one entry per channel.
        /// </summary>
        public DataLogicDelay(CModule module, int n) : base(module) {
            // Prevents the default values from being sent to the device during construction.
            __NoFire = true;

            N = n;
            ChannelIndex = 0;

            On_Delay = new Decimals(N, this, (int)EnumAttrType.On_Delay_ms, DT._int);
            Off_Delay = new Decimals(N, this, (int)EnumAttrType.Off_Delay_ms, DT._int);
            Bypass = new Bools(N, this, (int)EnumAttrType.Bypass, DT._bool);
            Channel_Identifier = new string[N];

            for (int c = 0; c < N; c++) {
                On_Delay[c] = 0;
                Off_Delay[c] = 0;
                Bypass[c] = false;
                Channel_Identifier[c] = (c + 1).ToString();
            }

            InitMask();
            __NoFire = false;
        }

        public override void ResizeCoreData() {
           // The channel count comes from the module's top connector count.
           int mN = Module.ModuleProto.nTop;

            if (N != mN) {
                // The displayed channel is reset because the old index may lie beyond the new
                // count.
                ChannelIndex = 0;
                On_Delay.ResizeTo(mN, 0);
                Off_Delay.ResizeTo(mN, 0);
                Bypass.ResizeTo(mN, false);
                Util.ResizeTo(ref Channel_Identifier, mN, "X");
                // N is updated last, so the comparison above uses the old count.
                N = mN;
            }
        }

        public override bool ReadDSP(BinaryReader rd, CReadArgs e) {
            if (!base.ReadDSP(rd, e)) return false;

            // N and the channel index are read before the arrays, in the same order WriteDSP
            // writes them.
            N = rd.ReadInt32();
            ChannelIndex = rd.ReadInt32();

            On_Delay.ReadDSP(rd, e);
            Off_Delay.ReadDSP(rd, e);
            Bypass.ReadDSP(rd, e);

            if (e.RWType == lbeRWType.Full) {
                Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e) {
            base.WriteDSP(wt, e);

            wt.Write(N);
            wt.Write(ChannelIndex);

            On_Delay.WriteDSP(wt, e);
            Off_Delay.WriteDSP(wt, e);
            Bypass.WriteDSP(wt, e);

            if (e.RWType == lbeRWType.Full) {
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
            }

            return true;
        }

        public override string GetCtrlInIdentifier(int nIndex) {
            // An index outside the identifier array returns an empty string.
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length) return Channel_Identifier[nIndex];
            else return "";
        }

        public override string GetCtrlOutIdentifier(int nIndex)
        {
            if (nIndex >= 0 && nIndex < Channel_Identifier.Length) return Channel_Identifier[nIndex];
            else return "";
        }
    } // of DataLogic_Delay
} // of namespace
