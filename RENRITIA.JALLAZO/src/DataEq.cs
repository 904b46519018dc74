/*
 * Holds the parameters of a multi-band equalizer module: per-band center frequency, gain,
 * bandwidth and bypass, a global bypass, the sample rate and per-channel identifiers. The band
 * count N is set by the constructor and later follows ModuleProto.nPara through ResizeCoreData.
 * The channel count is read live from the module's input count and changed through ChangeInOutNum.
 * WriteDSP and ReadDSP stream the same fields in the same order, and include the name arrays only
 * for the All read/write type. Presets are shallow clones whose per-band mask arrays decide which
 * values RestoreMeToMain copies back into the main data.
 */
#region using

using System;
using RENRITIA.DrawLib;
using Node;
using RENRITIA.JALLAZO;
using Node.Comm;
using System.Reflection;
using RENRITIA.Utils;
using DevExpress.XtraVerticalGrid;

#endregion

namespace RENRITIA.JALLAZO
{
    [Serializable]
    class DataEq : CDataBase
    {

        /// <summary>
        /// Upper bound on inputs and outputs; MultiChannel means exactly this many, and
        /// ChannelCount clamps to it.
        /// </summary>
        protected const int C_Max_ChannelCount = 8;

        /// <summary>
        /// Band count; it sizes the per-band value collections and the mask arrays, and
        /// ResizeCoreData keeps it in step with ModuleProto.nPara.
        /// </summary>
        public int N;

        public int Sample_Rate_S_sec;
       
        public string[] Band;//波段名称列表

        public Decimals Center_Frequence_HZ;//中心频率
        public Decimals Filter_Gain_dB;//增益

        public Decimals Bandwidth_octaves; //带宽(quality)

        public Bools Bypass_Band;

        /// <summary>
        /// Backing field for Bypass_All; RestoreMeToMain and WriteDSP use it directly, so they skip
        /// the property's command and preset flag.
        /// </summary>
        bool _Bypass_All;


        public string[] Channel_Identifiers;

        //以下为特别变量

        public int BandIndex
        {
            get
            {
                return this.m_BandIndex;
            }
            set
            {
                if (this.m_BandIndex != value)
                {
                    this.m_BandIndex = value;
                }
            }
        }

        public bool Bypass_All
        {
            get
            {
                return this._Bypass_All;
            }
            set
            {

                // Only a real change acts: it fires command 106 with the new value unless __NoFire
                // is set, as during construction, and marks the preset changed unless
                // __NoPresetValueChanged is set.
                if (this._Bypass_All != value)
                {
                    this._Bypass_All = value;
                    if (!this.__NoFire)
                        this.FireCmd(106, DT._bool, value);
                    if (!this.__NoPresetValueChanged)
                        this.PresetValueChanged = true;
                }
            }
        }

        public EnumChannelType ChannelType
        {
            get
            {
                // Derived from the module's input count: 2 is Stereo and 3 to 8 is MultiChannel,
                // while 1, 0, values above 8 or a missing module all count as Mono.
                if (this.Module == null)
                    return EnumChannelType.Mono;

                int In = this.Module.ModuleProto.nIn;

                if (In == 2)
                    return EnumChannelType.Stereo;
                else if (In >= 3 && In <= C_Max_ChannelCount)
                    return EnumChannelType.MultiChannel;
                else
                    return EnumChannelType.Mono;
            }
            set
            {
                if (this.Module == null)
                    return;

                // The comparison is against the derived type, so a 4-input module already counts
                // as MultiChannel, and setting MultiChannel leaves it at 4 instead of widening it
                // to 8.
                EnumChannelType ct = this.ChannelType;
                if (ct == value)
                    return;

                int In = this.Module.ModuleProto.nIn;
                int Out = this.Module.ModuleProto.nOut;

                int InNew = 1;
                int OutNew = 1;

                switch (value)
                {
                    case EnumChannelType.Mono:
                        InNew = 1;
                        OutNew = 1;
                        break;
                    case EnumChannelType.Stereo:
                        InNew = 2;
                        OutNew = 2;
                        break;
                    case EnumChannelType.MultiChannel:
                        InNew = C_Max_ChannelCount;
                        OutNew = C_Max_ChannelCount;
                        break;
                }

                // The module's pins are rebuilt only when the count differs; Mono maps to 1/1,
                // Stereo to 2/2 and MultiChannel to 8/8.
                if (In != InNew || Out != OutNew)
                {
                    this.Module.ChangeInOutNum(InNew, OutNew);
                }
            }

        }

        public int ChannelCount
        {
            get
            {
                if (Module == null)
                    return 1;

                return Module.ModuleProto.nIn;
            }
            set
            {
                if (Module == null)
                    return;

                int In = this.Module.ModuleProto.nIn;
                int Out = this.Module.ModuleProto.nOut;

                // Clamped to 1..8, with outputs always equal to inputs, so 0 becomes 1 and 12
                // becomes 8; with no module the set is ignored.
                int InNew = value;
                if (InNew < 1) InNew = 1;
                if (InNew > C_Max_ChannelCount) InNew = C_Max_ChannelCount;

                int OutNew = InNew;

                if (In != InNew || Out != OutNew)
                {
                    this.Module.ChangeInOutNum(InNew, OutNew);
                }
            }

        }


        /// <summary>
        /// Selected band; ResizeCoreData resets it to 0 whenever the band count changes.
        /// </summary>
        int m_BandIndex = 0;


        //以下为界面绘图需要保存和读写的变量，可能需要，
        public bool ShowDragPoints;
        public bool ShowSingleBandCurve;

        //以下为Mask变量
        public bool[] Mask_Center_Frequence_HZ;
        public bool[] Mask_Filter_Gain_dB;
        public bool[] Mask_Bandwidth_octaves;
        public bool[] Mask_Bypass_Band;
        /// <summary>
        /// Mask_Bypass_All always has a single element; the other masks have N elements, one per
        /// band.
        /// </summary>
        public bool[] Mask_Bypass_All;

        public DataEq(CModule module, int nPara)
            : base(module)
        {
            // Suppresses FireCmd while the fields are initialized; the flag is cleared again at
            // the end of the constructor.
            this.__NoFire = true;

            TField fd;
            // Registers the grid fields with their limits, for example 20..20000 for center
            // frequency and 1..C_Max_ChannelCount for channel count.
            fd = DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "");
            fd.EditorEnabled = false;
            fd = DataTbl.Fields.AddNumericField("Center Frequence (Hz)", "", MyNumericDataType.MyFloat, 20, 20000);
            fd.EditorIncrement = 10;
            fd.DecimalCount = 2;
            fd = DataTbl.Fields.AddNumericField("Bandwidth (octaves)", "", MyNumericDataType.MyFloat, 0.01f, 4);
            fd.EditorIncrement = 0.01m;
            fd.DecimalCount = 3;
            fd = DataTbl.Fields.AddNumericField("Filter Gain (dB)", "", MyNumericDataType.MyFloat, -30, 15);
            fd.EditorIncrement = 0.1m;
            fd.DecimalCount = 1;
            fd = DataTbl.Fields.AddNumericField("Channel Type", "", MyNumericDataType.MyByte, 0, 0);
            fd.EditorTypeOnPropertyGrid = MyEditorType.ComboBox;
            // The combo box lists every channel type from Mono through MultiChannel, stored as its
            // byte value.
            for (EnumChannelType ct = EnumChannelType.Mono; ct <= EnumChannelType.MultiChannel; ct++)
            {
                fd.ComboBoxFillItems.Add((byte)ct, ct.ToString());
            }
            fd = DataTbl.Fields.AddNumericField("Channel Count", "", MyNumericDataType.MyUInt32, 1, C_Max_ChannelCount);

            this.N = nPara;
            // The channel count comes from the module's current input count, or 1 when there is no
            // module, and it sizes Channel_Identifiers.
            int n = this.ChannelCount;

            this.BandIndex = 0;
            this.Sample_Rate_S_sec = 48000;
            this.Band = new String[nPara];
            this.Center_Frequence_HZ = new Decimals(this.N, this, 139, DT._float);
            this.Filter_Gain_dB = new Decimals(this.N, this, 2253, DT._float);
            this.Bandwidth_octaves = new Decimals(this.N, this, 41, DT._float);

            this.Bypass_Band = new Bools(this.N, this, 107, DT._bool);

            this._Bypass_All = false;

            this.ShowDragPoints = true;
            this.ShowSingleBandCurve = true;

           
            this.Channel_Identifiers = new String[n];

            for (int i = 0; i < nPara; i++)
            {
                Band[i] = "Band " + (i + 1).ToString();
                this.Bandwidth_octaves[i] = 0.5M;
                this.Filter_Gain_dB[i] = 0;
                this.Bypass_Band[i] = false;

                // Spreads the bands geometrically between 16 Hz and 16*1562.5 = 25000 Hz,
                // endpoints excluded; for N = 2 the exponents are 1/3 and 2/3, which give about
                // 185.66 and 2154.4, truncated to 185 and 2154.
                double x = 16 * Math.Pow(1562.5, (i + 1.0) / (this.N + 1));

                this.Center_Frequence_HZ[i] = (decimal)(int)x;

            }


            for (int i = 0; i < n; i++)
            {
                Channel_Identifiers[i] = (i + 1).ToString();
            }



            // Must run after N is assigned, because the mask arrays are sized from it.
            this.InitMask();

            this.__NoFire = false;
        }

        public override void ResizeCoreData()
        {
            int nPara = this.Module.ModuleProto.nPara;

            if (this.N != nPara)
            {
                // Reset so that the selected band cannot point past a shrunk band list.
                this.BandIndex = 0;

                Util.ResizeTo(ref this.Band, nPara, "Band X");

                // Default frequencies are recomputed for the new count with the same spacing as in
                // the constructor, and are passed to ResizeTo together with the new size.
                decimal[] freqs = new decimal[nPara];
                for (int i = 0; i < nPara; i++)
                    freqs[i] = (int)(16 * Math.Pow(1562.5, (i + 1.0) / (nPara + 1)));

                this.Center_Frequence_HZ.ResizeTo(nPara, freqs);
                this.Filter_Gain_dB.ResizeTo(nPara);
                this.Bandwidth_octaves.ResizeTo(nPara, 0.5M);
                this.Bypass_Band.ResizeTo(nPara, false);

                // N is updated last; ResizeMask compares N against the mask length, so the masks
                // follow the new count only once N is set.
                this.N = nPara;
            }

            // Channel identifiers follow the module's input count, independently of the band
            // count.
            int n = ChannelCount;

            if (this.Channel_Identifiers.Length != n)
            {
                Util.ResizeTo(ref this.Channel_Identifiers, n, "X");
            }

        }

        public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            // Fields must be read in exactly the order that WriteDSP writes them.
            if (!base.ReadDSP(rd, e))
                return false;

            this.N = rd.ReadInt32();



            this.BandIndex = rd.ReadInt32();
            this.Sample_Rate_S_sec = rd.ReadInt32();
            // Band names and channel identifiers are in the stream only for the All read/write
            // type; otherwise the current arrays are kept.
            if (e.RWType == lbeRWType.All)
            {
                this.Band = ReadWriteHelper.ReadStringArray(rd);
            }
            this.Center_Frequence_HZ.ReadDSP(rd, e);
            this.Filter_Gain_dB.ReadDSP(rd, e);
            this.Bandwidth_octaves.ReadDSP(rd, e);
            this.Bypass_Band.ReadDSP(rd, e);
            // Set through the property, so a changed value fires its command and marks the preset
            // changed unless the suppressing flags are set.
            this.Bypass_All = rd.ReadBoolean();

            if (e.RWType == lbeRWType.All)
            {
                this.Channel_Identifiers = ReadWriteHelper.ReadStringArray(rd);
            }


            this.ShowDragPoints = rd.ReadBoolean();
            this.ShowSingleBandCurve = rd.ReadBoolean();

            return true;
        }

        public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            


            wt.Write(N);

            wt.Write(BandIndex);
            wt.Write(Sample_Rate_S_sec);

            if (e.RWType == lbeRWType.All)
            {
                ReadWriteHelper.WriteStringArray(wt, Band);
            }

            Center_Frequence_HZ.WriteDSP(wt, e);
            Filter_Gain_dB.WriteDSP(wt, e);
            Bandwidth_octaves.WriteDSP(wt, e);
            Bypass_Band.WriteDSP(wt, e);
            // Writes the backing field; ReadDSP reads it back at the same position through
            // Bypass_All.
            wt.Write(_Bypass_All);

            if (e.RWType == lbeRWType.All)
            {
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifiers);
            }


            wt.Write(ShowDragPoints);
            wt.Write(ShowSingleBandCurve);



            return true;
        }

        public override string DSPCheckingKey()
        {
            // The band count is part of the key: N = 10 appends "Band10", so data with a different
            // band count gives a different key.
            string sextra = "Band" + N.ToString();
            return base.DSPCheckingKey() + sextra;
        }


        public override string GetInputIdentifier(int nIndex)
        {
            // Out-of-range indices, including negative ones, return an empty string instead of
            // throwing.
            if (nIndex >= 0 && nIndex < Channel_Identifiers.Length)
                return Channel_Identifiers[nIndex];
            else
                return "";
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            // Inputs and outputs share one identifier list, because links only join channel i to
            // channel i.
            return GetInputIdentifier(nIndex);
        }

        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);

            // Overrides whatever the base decided: a link is allowed only between matching input
            // and output indices, so input 2 may link to output 2 but not to output 3.
            if (e.InputLinkIndex == e.OutputLinkIndex)
                e.Cancel = false;
            else
                e.Cancel = true;

        }



        #region Mask相关

        private void InitMask()
        {
            // Creates every mask with the current N and turns all of them on, so a new preset
            // restores every value.
            this.Mask_Center_Frequence_HZ = new bool[N];
            this.Mask_Filter_Gain_dB = new bool[N];
            this.Mask_Bandwidth_octaves = new bool[N];
            this.Mask_Bypass_Band = new bool[N];
            this.Mask_Bypass_All = new bool[1];

            this.TurnAllMask(true);
        }

        public override void ResizeMask()
        {
            // Only the center frequency mask length is checked, because the four per-band masks
            // are always resized together; the single Mask_Bypass_All entry never changes size.
            if (this.N != Mask_Center_Frequence_HZ.Length)
            {
                Util.ResizeTo(ref Mask_Center_Frequence_HZ, N, true);
                Util.ResizeTo(ref Mask_Filter_Gain_dB, N, true);
                Util.ResizeTo(ref Mask_Bandwidth_octaves, N, true);
                Util.ResizeTo(ref Mask_Bypass_Band, N, true);
            }
        }

        public override void TurnAllMask(bool on)
        {
            for (int i = 0; i < N; i++)
            {
                Mask_Center_Frequence_HZ[i] = on;
                Mask_Filter_Gain_dB[i] = on;
                Mask_Bandwidth_octaves[i] = on;
                Mask_Bypass_Band[i] = on;
            }
            Mask_Bypass_All[0] = on;
        }

        public override CDataBase ClonePresetFromMe()
        {
            // MemberwiseClone shares every reference field, so the per-band collections are
            // replaced with Clone(data) results; Band and Channel_Identifiers stay shared with
            // this instance.
            DataEq data = (DataEq)MemberwiseClone();
            data.IsPreset = true;

            data.Center_Frequence_HZ = this.Center_Frequence_HZ.Clone(data);

            data.Bandwidth_octaves = this.Bandwidth_octaves.Clone(data);
            data.Filter_Gain_dB = this.Filter_Gain_dB.Clone(data);
            data.Bypass_Band = this.Bypass_Band.Clone(data);

            // The preset takes its masks and the MaskOn flag through CopyMaskFrom rather than
            // sharing the arrays reference-copied by MemberwiseClone.
            data.CopyMaskFrom(this);

            return data;
        }

        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataEq main = (DataEq)coredata;
            // Copies only masked entries, band by band; the loop runs over this preset's N, so
            // main needs at least as many bands.
            for (int i = 0; i < N; i++)
            {
                if (Mask_Center_Frequence_HZ[i])
                    main.Center_Frequence_HZ[i] = Center_Frequence_HZ[i];
                if (Mask_Filter_Gain_dB[i])
                    main.Filter_Gain_dB[i] = Filter_Gain_dB[i];
                if (Mask_Bandwidth_octaves[i])
                    main.Bandwidth_octaves[i] = Bandwidth_octaves[i];
                if (Mask_Bypass_Band[i])
                    main.Bypass_Band[i] = Bypass_Band[i];
            }

            // Assigns main's backing field directly, so restoring the global bypass fires no
            // command and does not set PresetValueChanged.
            if (Mask_Bypass_All[0])
                main._Bypass_All = Bypass_All;
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            // The argument must be a DataEq, or the cast throws InvalidCastException; the masks
            // are taken through Util.CloneBools.
            DataEq dataMe = (DataEq)dataPreset;

            Mask_Center_Frequence_HZ = Util.CloneBools(dataMe.Mask_Center_Frequence_HZ);
            Mask_Filter_Gain_dB = Util.CloneBools(dataMe.Mask_Filter_Gain_dB);
            Mask_Bandwidth_octaves = Util.CloneBools(dataMe.Mask_Bandwidth_octaves);
            Mask_Bypass_Band = Util.CloneBools(dataMe.Mask_Bypass_Band);
            Mask_Bypass_All = Util.CloneBools(dataMe.Mask_Bypass_All);

            this.MaskOn = dataMe.MaskOn;
        }

        #endregion


    }
}
