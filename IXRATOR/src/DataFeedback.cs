/*
 * Holds the settings of an N-band filter module. Each band has a centre frequency, gain,
 * bandwidth, fix flag and bypass flag, and the module also has a max depth, width, fix-all and
 * bypass-all value. Each scalar property setter ignores a value equal to the current one.
 * Otherwise it sends its own command id through FireCmd unless __NoFire is set, and marks the
 * preset as changed unless __NoPresetValueChanged is set. ReadDSP and WriteDSP stream the fields
 * in one fixed order, and the selected band, band labels and channel identifier are included only
 * for RW_dsp. A preset is a shallow clone with its own per-band collections and masks, and
 * RestoreMeToMain copies back only entries whose mask flag is on.
 */
using System;
using System.IO;
using System.Windows.Forms;

using RENRITIA.Utils;

namespace IXRATOR
{
    [Serializable]
    class DataFeedback : CDataBase
    {
        /// <summary>
        /// Band count. Every per-band array and per-band mask is sized to it, and ResizeCoreData
        /// and ResizeMask both compare against it to decide whether to resize.
        /// </summary>
        public int N;
        /// <summary>
        /// Selected band. SendFreqGainBwWhenFixBandChanged adds it to the base command ids, and
        /// ResizeCoreData resets it to 0 whenever the band count changes, so it cannot point past a
        /// shrunk array.
        /// </summary>
        public int BandIndex;
        public string[] Band;
        public Decimals Center_Frequence_HZ;
        public Decimals Filter_Gain_dB;
        public Decimals Bandwidth_octaves;
        decimal _Max_Depth_dB;
        public decimal Max_Depth_dB
        {
            get { return _Max_Depth_dB; }
            set
            {
                if (_Max_Depth_dB != value)
                {
                    _Max_Depth_dB = value;
                    if (!__NoFire) FireCmd(2841, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        bool _Width;
        public bool Width
        {
            get { return _Width; }
            set
            {
                if (_Width != value)
                {
                    _Width = value;
                    if (!__NoFire) FireCmd(3509, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public Bools Fix_Band;
        bool _Fix_All;
        public bool Fix_All
        {
            get { return _Fix_All; }
            set
            {
                if (_Fix_All != value)
                {
                    _Fix_All = value;
                    if (!__NoFire) FireCmd(2286, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        public Bools Bypass_Band;
        bool _Bypass_All;
        public bool Bypass_All
        {
            get { return _Bypass_All; }
            set
            {
                if (_Bypass_All != value)
                {
                    _Bypass_All = value;
                    if (!__NoFire) FireCmd(106, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Plain field with no setter, so changing it sends no command and does not mark the preset
        /// as changed; it is still written to and read from the stream.
        /// </summary>
        public bool Feedback_ResetAll;
        /// <summary>
        /// Returned for every input and output index, so all channels of this module share one
        /// identifier.
        /// </summary>
        public string Channel_Identifier;

        /// <summary>
        /// Display-only flags, stored at the end of the stream for every RW type.
        /// </summary>
        public bool ShowDragPoints;
        public bool ShowSingleBandCurve;

        /// <summary>
        /// __NoFire stays raised until the last line, so any setter called here that checks
        /// __NoFire sends nothing while the defaults are filled in.
        /// </summary>
        public DataFeedback(CModule module, int n) : base(module)
        {
            __NoFire = true;

            // Registers editor limits, steps and decimal places on DataTbl: sample rate is
            // display-only, centre frequency runs 20 to 20000, gain -30 to 0 dB, bandwidth 0.01 to
            // 4 octaves and max depth -20 to 0 dB.
            Node.Comm.TField fld = DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "", Node.Comm.MyNumericDataType.Dec, 0, 0);
            fld.EditorEnabled = false;

            fld = DataTbl.Fields.AddNumericField("Center Frequence (Hz)", "", Node.Comm.MyNumericDataType.Integer, 20, 20000);
            fld.EditorIncrement = 10;
            fld.DecimalCount = 2;

            fld = DataTbl.Fields.AddNumericField("Filter Gain (dB)", "", Node.Comm.MyNumericDataType.Integer, -30, 0);
            fld.EditorIncrement = 0.1M;
            fld.DecimalCount = 1;

            fld = DataTbl.Fields.AddNumericField("Bandwidth (octaves)", "", Node.Comm.MyNumericDataType.Integer, 0.01f, 4);
            fld.EditorIncrement = 0.01M;
            fld.DecimalCount = 3;

            fld = DataTbl.Fields.AddNumericField("Max Depth (dB)", "", Node.Comm.MyNumericDataType.Integer, -20, 0);
            fld.EditorIncrement = 0.1M;
            fld.DecimalCount = 2;

            N = n;
            BandIndex = 0;
            Band = new string[N];
            // SendFreqGainBwWhenFixBandChanged offsets the bases 139, 2253 and 41 by BandIndex, so
            // these three constructor arguments and that method must stay in step.
            Center_Frequence_HZ = new Decimals(N, this, 139, DT._float);
            Filter_Gain_dB = new Decimals(N, this, 2253, DT._float);
            Bandwidth_octaves = new Decimals(N, this, 41, DT._float);
            // The backing fields are written directly, skipping the setters; -20 is the lower end
            // of the Max Depth editor range registered above.
            _Max_Depth_dB = -20;
            _Width = false;

            Fix_Band = new Bools(N, this, 2318, DT._bool);
            _Fix_All = false;

            Bypass_Band = new Bools(N, this, 107, DT._bool);
            _Bypass_All = false;

            Channel_Identifier = "";

            ShowDragPoints = true;
            ShowSingleBandCurve = true;

            // Every band starts the same way: labelled "Band 1" to "Band N", at 1000 Hz, 0 dB and
            // 0.5 octave, not fixed and not bypassed.
            for (int i = 0; i < N; i++)
            {
                    Band[i] = "Band " + (i + 1);
                    Center_Frequence_HZ[i] = 1000;
                    Filter_Gain_dB[i] = 0;
                    Bandwidth_octaves[i] = 0.5M;
                    Fix_Band[i] = false;
                    Bypass_Band[i] = false;
            }

            // The masks are built after N is set because their lengths depend on it.
            InitMask();
            __NoFire = false;
        }
        /// <summary>
        /// Takes the band count from the prototype's nPara and changes nothing when it already
        /// matches. Otherwise every per-band array is resized, with new bands filled as "Band X",
        /// 1000 Hz, 0.5 octave and cleared flags. The masks are not touched here; ResizeMask
        /// compares N with the mask length, so it only sees the new size after N has been updated.
        /// </summary>
        public override void ResizeCoreData()
        {
            int N1 = Module.ModuleProto.nPara;
            if (N != N1)
            {
                BandIndex = 0;

                Util.ResizeTo(ref Band, N1, "Band X");
                Center_Frequence_HZ.ResizeTo(N1, 1000);
                // Gain is resized without an explicit fill value, unlike the other per-band
                // arrays.
                Filter_Gain_dB.ResizeTo(N1);
                Bandwidth_octaves.ResizeTo(N1, 0.5M);
                Fix_Band.ResizeTo(N1, false);
                Bypass_Band.ResizeTo(N1, false);

                N = N1;
            }
        }

        /// <summary>
        /// Sends the selected band's frequency, gain and bandwidth without checking __NoFire, using
        /// each base id plus BandIndex. For example, BandIndex 2 sends on 141, 2255 and 43.
        /// </summary>
        public void SendFreqGainBwWhenFixBandChanged()
        {
            FireCmd(139 + BandIndex, DT._float, Center_Frequence_HZ[BandIndex], true);
            FireCmd(2253 + BandIndex, DT._float, Filter_Gain_dB[BandIndex], true);
            FireCmd(41 + BandIndex, DT._float, Bandwidth_octaves[BandIndex], true);
        }

        /// <summary>
        /// Reads in exactly the order WriteDSP writes and stops with false if the base part fails.
        /// N comes from the stream and nothing is resized here. Scalars are assigned through their
        /// properties, so a value that differs from the current one goes through FireCmd and
        /// PresetValueChanged unless the caller has raised the flags.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            N = rd.ReadInt32();
            // BandIndex and the labels are present only in an RW_dsp stream. Reading them for
            // another type would shift every later field.
            if (e.RWType == Node.lbeRWType.RW_dsp)
            {
                BandIndex = rd.ReadInt32();
                Band = Node.ReadWriteHelper.ReadStringArray(rd);
            }
            Center_Frequence_HZ.ReadDSP(rd, e);
            Filter_Gain_dB.ReadDSP(rd, e);
            Bandwidth_octaves.ReadDSP(rd, e);
            Max_Depth_dB = rd.ReadDecimal();
            Width = rd.ReadBoolean();
            Fix_Band.ReadDSP(rd, e);
            Fix_All = rd.ReadBoolean();
            Bypass_Band.ReadDSP(rd, e);
            Bypass_All = rd.ReadBoolean();
            Feedback_ResetAll = rd.ReadBoolean();
            // Like the labels, the identifier is present only in an RW_dsp stream.
            if (e.RWType == Node.lbeRWType.RW_dsp)
            {
                Channel_Identifier = rd.ReadString();
            }

            // The display flags are read for every RW type.
            ShowDragPoints = rd.ReadBoolean();
            ShowSingleBandCurve = rd.ReadBoolean();

            return true;
        }
        /// <summary>
        /// Writes the backing fields rather than the properties. Any field added here has to be
        /// added at the same position in ReadDSP, including the RW_dsp checks.
        /// </summary>
        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            wt.Write(N);
            if (e.RWType == Node.lbeRWType.RW_dsp)
            {
                wt.Write(BandIndex);
                Node.ReadWriteHelper.WriteStringArray(wt, Band);
            }
            Center_Frequence_HZ.WriteDSP(wt, e);
            Filter_Gain_dB.WriteDSP(wt, e);
            Bandwidth_octaves.WriteDSP(wt, e);
            wt.Write(_Max_Depth_dB);
            wt.Write(_Width);
            Fix_Band.WriteDSP(wt, e);
            wt.Write(_Fix_All);
            Bypass_Band.WriteDSP(wt, e);
            wt.Write(_Bypass_All);
            wt.Write(Feedback_ResetAll);
            if (e.RWType == Node.lbeRWType.RW_dsp)
            {
                wt.Write(Channel_Identifier);
            }

            wt.Write(ShowDragPoints);
            wt.Write(ShowSingleBandCurve);
            return true;
        }

        public override String GetInputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }
        public override String GetOutputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }
        /// <summary>
        /// Appends the band count, so eight bands give the base key followed by "_Band8" and
        /// layouts with different band counts yield different keys.
        /// </summary>
        public override String DSPCheckingKey()
        {
            String BandMode = "_Band" + N;
            return base.DSPCheckingKey() + BandMode;
        }

        /// <summary>
        /// Per-band masks get N entries and the four shared values get one entry each. All start
        /// on, so a fresh preset covers every value.
        /// </summary>
        private void InitMask()
        {
            Mask_Center_Frequence_HZ = new bool[N];
            Mask_Filter_Gain_dB = new bool[N];
            Mask_Bandwidth_octaves = new bool[N];
            Mask_Fix_Band = new bool[N];
            Mask_Bypass_Band = new bool[N];
            Mask_Max_Depth_dB = new bool[1];
            Mask_Width = new bool[1];
            Mask_Fix_All = new bool[1];
            Mask_Bypass_All = new bool[1];
            TurnAllMask(true);
        }


        /// <summary>
        /// Only the per-band masks depend on N, and new entries are filled with true. For example,
        /// growing from 4 to 6 bands turns entries 4 and 5 on, while the single-entry masks keep
        /// their size.
        /// </summary>
        public override void ResizeMask()
        {
            if (N != Mask_Center_Frequence_HZ.Length)
            {
                Util.ResizeTo<bool>(ref Mask_Center_Frequence_HZ, N, true);
                Util.ResizeTo<bool>(ref Mask_Filter_Gain_dB, N, true);
                Util.ResizeTo<bool>(ref Mask_Bandwidth_octaves, N, true);
                Util.ResizeTo<bool>(ref Mask_Fix_Band, N, true);
                Util.ResizeTo<bool>(ref Mask_Bypass_Band, N, true);
            }
        }
        /// <summary>
        /// Loops up to N, so the per-band masks must already have at least N entries from InitMask
        /// or ResizeMask.
        /// </summary>
        public override void TurnAllMask(bool on)
        {
            for (int i = 0; i < N; i++)
            {
                Mask_Center_Frequence_HZ[i] = on;
                Mask_Filter_Gain_dB[i] = on;
                Mask_Bandwidth_octaves[i] = on;
                Mask_Fix_Band[i] = on;
                Mask_Bypass_Band[i] = on;
            }
            Mask_Max_Depth_dB[0] = on;
            Mask_Width[0] = on;
            Mask_Fix_All[0] = on;
            Mask_Bypass_All[0] = on;
        }
        public bool[] Mask_Center_Frequence_HZ;
        public bool[] Mask_Filter_Gain_dB;
        public bool[] Mask_Bandwidth_octaves;
        public bool[] Mask_Fix_Band;
        public bool[] Mask_Bypass_Band;
        public bool[] Mask_Max_Depth_dB;
        public bool[] Mask_Width;
        public bool[] Mask_Fix_All;
        public bool[] Mask_Bypass_All;

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the Decimals, Bools, Band and mask
        /// arrays with this object, and writing a band through the clone changes the original too.
        /// </summary>
        public DataFeedback MClone()
        {
            DataFeedback nObj = (DataFeedback)base.MemberwiseClone();

            return nObj;
        }
        /// <summary>
        /// Starts from a shallow clone, then replaces the five per-band collections with clones
        /// owned by nObj and copies the masks. As a result, editing the preset's values or masks
        /// leaves the main data alone.
        /// </summary>
        public override CDataBase ClonePresetFromMe()
        {
            DataFeedback nObj = (DataFeedback)base.MemberwiseClone();
            nObj.IsPreset = true;
            nObj.Center_Frequence_HZ = Center_Frequence_HZ.Clone(nObj);
            nObj.Filter_Gain_dB = Filter_Gain_dB.Clone(nObj);
            nObj.Bandwidth_octaves = Bandwidth_octaves.Clone(nObj);
            nObj.Fix_Band = Fix_Band.Clone(nObj);
            nObj.Bypass_Band = Bypass_Band.Clone(nObj);
            nObj.CopyMaskFrom(this);
            return nObj;
        }

        /// <summary>
        /// The loop runs over this preset's N, so the main data's collections and this preset's
        /// masks must have at least N entries. Per-band values go through the main data's indexers,
        /// while the four shared values are written to backing fields, which skips FireCmd and
        /// PresetValueChanged.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataFeedback cd = (DataFeedback)coredata;
            for (int i = 0; i < N; i++)
            {
                if (Mask_Center_Frequence_HZ[i]) cd.Center_Frequence_HZ[i] = Center_Frequence_HZ[i];
                if (Mask_Filter_Gain_dB[i]) cd.Filter_Gain_dB[i] = Filter_Gain_dB[i];
                if (Mask_Bandwidth_octaves[i]) cd.Bandwidth_octaves[i] = Bandwidth_octaves[i];
                if (Mask_Fix_Band[i]) cd.Fix_Band[i] = Fix_Band[i];
                if (Mask_Bypass_Band[i]) cd.Bypass_Band[i] = Bypass_Band[i];
            }
            if (Mask_Max_Depth_dB[0]) cd._Max_Depth_dB = Max_Depth_dB;
            if (Mask_Width[0]) cd._Width = Width;
            if (Mask_Fix_All[0]) cd._Fix_All = Fix_All;
            if (Mask_Bypass_All[0]) cd._Bypass_All = Bypass_All;
        }
        /// <summary>
        /// Replaces every mask array with Util.CloneBools of the source's array and copies MaskOn.
        /// The cast throws if the source is not a DataFeedback.
        /// </summary>
        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataFeedback obj = (DataFeedback)dataPreset;
            Mask_Center_Frequence_HZ = Util.CloneBools(obj.Mask_Center_Frequence_HZ);
            Mask_Filter_Gain_dB = Util.CloneBools(obj.Mask_Filter_Gain_dB);
            Mask_Bandwidth_octaves = Util.CloneBools(obj.Mask_Bandwidth_octaves);
            Mask_Fix_Band = Util.CloneBools(obj.Mask_Fix_Band);
            Mask_Bypass_Band = Util.CloneBools(obj.Mask_Bypass_Band);
            Mask_Max_Depth_dB = Util.CloneBools(obj.Mask_Max_Depth_dB);
            Mask_Width = Util.CloneBools(obj.Mask_Width);
            Mask_Fix_All = Util.CloneBools(obj.Mask_Fix_All);
            Mask_Bypass_All = Util.CloneBools(obj.Mask_Bypass_All);

            MaskOn = obj.MaskOn;
        }
    }

}
