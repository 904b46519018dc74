/*
 * Holds the editable state of a graphic equalizer module. Its bands come from one of three fixed
 * center-frequency tables, chosen by module type in the constructor and again when ResizeCoreData
 * sees the type change. Each band has a gain and a bypass flag in Decimals and Bools collections
 * bound to this object. There is also one all-band bypass, whose setter fires a command unless
 * __NoFire is set. ClonePresetFromMe makes presets, and RestoreMeToMain writes back only the
 * values whose mask entry is on. ReadDSP and WriteDSP share one field order; band names and the
 * channel identifier appear only in the loadV1 layout.
 */
using System;
using System.Timers;
using System.IO;
using Node;
using RENRITIA.Utils;
using Node.Comm;

namespace IXRATOR {
    [Serializable]
    internal class DataOctave : CDataBase {
        /// <summary>
        /// Kept out of serialization. It records the type the band table was built for, so
        /// ResizeCoreData can detect a type change and DSPCheckingKey can name the table.
        /// </summary>
        [NonSerialized]
        EnumModuleType m_octaveType;

        #region Fields

        #region Mask
        /// <summary>
        /// One mask entry per band for gain and for bypass, and a single entry for the all-band
        /// bypass. An entry that is on lets RestoreMeToMain copy that value from a preset.
        /// </summary>
        public bool[] Mask_Filter_Gain_dB;
        public bool[] Mask_Bypass_Band;
        public bool[] Mask_Bypass_All;
        #endregion

        #region Value
        /// <summary>
        /// Band count, set to Freqs.Length: 31 for the 1/3-octave table, 15 for the 2/3 table and
        /// 10 for the full-octave table.
        /// </summary>
        public int N;
        public int BandIndex;
        public string[] Band;
        public Decimals Center_Frequence_HZ;
        public Decimals Filter_Gain_dB;
        public Bools Bypass_Band;

        bool _Bypass_All;
        /// <summary>
        /// Acts only on a real change, so assigning the current value neither fires a command nor
        /// sets PresetValueChanged.
        /// </summary>
        public bool Bypass_All {
            get { return _Bypass_All; }
            set { 
                if (_Bypass_All != value) {
                    _Bypass_All = value; 
                    if (!__NoFire) FireCmd(106, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public string Channel_Identifier;

        public bool ShowDragPoints;

        public bool ShowSingleBandCurve;

        public decimal[] Freqs;
        #endregion

        #endregion


        #region Methods
        private void InitMask() {
            Mask_Filter_Gain_dB = new bool[N];
            Mask_Bypass_Band = new bool[N];
            Mask_Bypass_All = new bool[1];
            // New masks start all on, so a fresh preset restores every value.
            TurnAllMask(true);
        }

        public override void TurnAllMask(bool on) {
            for (int i = 0; i < N; ++i) {
                Mask_Filter_Gain_dB[i] = on;
                Mask_Bypass_Band[i] = on;
            }

            // The all-band mask has a single slot outside the loop, so it is set even when N is
            // zero.
            Mask_Bypass_All[0] = on;
        }

        /// <summary>
        /// Center frequencies in Hz, lowest first; entry i becomes the center of band i+1.
        /// </summary>
        readonly static decimal[] Freqs_1_3 = new decimal[] {
            20m, 25m, 31.5m,
            40m, 50m, 63m, 80m,
            100m, 125m, 160m,
            200m, 250m, 315m, 400m,
            500m, 630m, 800m, 1000m, 1250m, 1600m,
            2000m, 2500m, 3150m, 4000m,
            5000m, 6300m, 8000m,
            10000m, 12500m, 16000m,
            20000m
        };

        readonly static decimal[] Freqs_2_3 = new decimal[] {
            25m, 40m,
            63m, 100m, 160m, 
            250m, 400m, 630m, 
            1000m, 1600m, 2500m, 
            4000m, 6300m, 
            10000m, 16000m
        };

        readonly static decimal[] Freqs_1 = new decimal[] {
            31.5m,
            63m, 125m, 250m, 
            500m, 1000m, 2000m, 
            4000m, 8000m, 16000m
        };

        public override CDataBase ClonePresetFromMe() {
            // MemberwiseClone shares every reference field. The gain and bypass collections are
            // therefore replaced by Clone(dataPreset), and the masks by copies. Band, Freqs and
            // Center_Frequence_HZ stay shared with this object.
            DataOctave dataPreset = (DataOctave)this.MemberwiseClone();
            dataPreset.IsPreset = true;
            dataPreset.Filter_Gain_dB = this.Filter_Gain_dB.Clone(dataPreset);
            dataPreset.Bypass_Band = this.Bypass_Band.Clone(dataPreset);
            dataPreset.CopyMaskFrom(this);
            return dataPreset;
        }

        /// <summary>
        /// Walks this preset's N bands, so the live data must have at least as many. For example,
        /// with Mask_Filter_Gain_dB[3] off and Mask_Bypass_Band[3] on, band 4 keeps its live gain
        /// but takes the preset's bypass flag.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata) {
            DataOctave coreOctave = (DataOctave)coredata;
            for (int i = 0; i < N; ++i) {
                if (Mask_Filter_Gain_dB[i]) coreOctave.Filter_Gain_dB[i] = this.Filter_Gain_dB[i];
                if (Mask_Bypass_Band[i]) coreOctave.Bypass_Band[i] = this.Bypass_Band[i];
            }

            // Writes the backing field, so restoring the all-band bypass skips the setter's
            // FireCmd and PresetValueChanged steps.
            if (Mask_Bypass_All[0]) coreOctave._Bypass_All = this.Bypass_All;
        }

        /// <summary>
        /// ClonePresetFromMe calls this so the preset gets its own mask arrays and the source's
        /// MaskOn.
        /// </summary>
        public override void CopyMaskFrom(CDataBase dataPreset) {
            DataOctave otherData = (DataOctave)dataPreset;
            Mask_Filter_Gain_dB = Util.CloneBools(otherData.Mask_Filter_Gain_dB);
            Mask_Bypass_Band = Util.CloneBools(otherData.Mask_Bypass_Band);
            Mask_Bypass_All = Util.CloneBools(otherData.Mask_Bypass_All);
            MaskOn = otherData.MaskOn;
        }

        public DataOctave(CModule module, EnumModuleType octaveType)
            : base(module) {

            // __NoFire stays set until construction ends, so filling in defaults fires no
            // commands.
            __NoFire = true;
            m_octaveType = octaveType;

            // Registers the table columns. Only Filter Gain is left editable, with range -30 to
            // 15, steps of 0.1 and one decimal shown.
            TField field = DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "", MyNumericDataType.NdtUnsigned, 0, 0);
            field.EditorEnabled = false;
            field = DataTbl.Fields.AddNumericField("Center Frequence (Hz)", "", MyNumericDataType.NdtFreq, 0, 0);
            field.EditorEnabled = false;
            field = DataTbl.Fields.AddNumericField("Center Freq. (Hz)", "", MyNumericDataType.NdtFreq, 0, 0);
            field.EditorEnabled = false;
            field = DataTbl.Fields.AddNumericField("Filter Gain (dB)", "", MyNumericDataType.NdtFreq, -30, 15);
            field.EditorIncrement = 0.1m;
            field.DecimalCount = 1;
            // Any type other than the 1/3 and 2/3 equalizers falls back to the full-octave table;
            // ResizeCoreData and DSPCheckingKey use the same fallback.
            if (octaveType == EnumModuleType.Equalizer_Octave_1_3) {
                Freqs = Freqs_1_3;
            }
            else if (octaveType == EnumModuleType.Equalizer_Octave_2_3) {
                Freqs = Freqs_2_3;
            }
            else {
                Freqs = Freqs_1;
            }

            N = Freqs.Length;
            BandIndex = 0;
            Band = new string[N];

            // These collections are sized from N, so they must be built after N is taken from
            // Freqs.
            Center_Frequence_HZ = new Decimals(N, this,
                139, DT._float);
            Filter_Gain_dB = new Decimals(N, this,
                2253, DT._float);
            Bypass_Band = new Bools(N, this,
                107, DT._bool);
            _Bypass_All = false;
            Channel_Identifier = "";
            ShowDragPoints = true;
            ShowSingleBandCurve = true;
            // Band i+1 is named "Band i+1" and gets its center from Freqs[i], with 0 dB gain and
            // no bypass.
            for (int i = 0; i < N; i++) {
                Band[i] = "Band " + (i + 1);
                Center_Frequence_HZ[i] = Freqs[i];
                Filter_Gain_dB[i] = 0.0M;
                Bypass_Band[i] = false;
            }

            // Comes after N is set, since InitMask sizes the masks from N.
            InitMask();
            __NoFire = false;
        }

        /// <summary>
        /// Runs only when the module's type has changed. All bands are rebuilt from scratch, so
        /// gains and bypass flags reset to 0 dB and off. The masks are rebuilt to N with every mask on.
        /// </summary>
        public override void ResizeCoreData() {

            // The type comes from the module prototype. If it matches, the method returns at once
            // and the current gains survive.
            EnumModuleType newType = base.Module.ModuleProto.ModuleType;
            if (m_octaveType == newType) return;

            m_octaveType = newType;
            
            if (m_octaveType == EnumModuleType.Equalizer_Octave_1_3) {
                Freqs = Freqs_1_3;
            } else if (m_octaveType == EnumModuleType.Equalizer_Octave_2_3) {
                Freqs = Freqs_2_3;
            } else {
                Freqs = Freqs_1;
            }

            N = Freqs.Length;
            Band = new string[N];
            Center_Frequence_HZ = new Decimals(N, this,
                139, DT._float);
            Filter_Gain_dB = new Decimals(N, this,
                2253, DT._float);
            Bypass_Band = new Bools(N, this,
                107, DT._bool);
            for (int n = 0; n < N; n++) {
                Band[n] = "Band " + (n + 1);
                Center_Frequence_HZ[n] = Freqs[n];
                Filter_Gain_dB[n] = 0.0M;
                Bypass_Band[n] = false;
            }
            // Resets BandIndex because the old index may exceed the new count; for example, 20
            // under the 1/3 table is past the end of the 10-band octave table.
            BandIndex = 0;
            InitMask();
        }

        #endregion

        #region Cmd
        /// <summary>
        /// Reads in WriteDSP's order. BandIndex, Band and Channel_Identifier exist only in the
        /// loadV1 layout, so other layouts keep the current values. A false from the base read
        /// returns before anything here is read.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e) {
            if (!base.ReadDSP(rd, e)) return false;
            N = rd.ReadInt32();
            if (e.RWType == lbeRWType.loadV1)
            {
                BandIndex = rd.ReadInt32();
                Band = ReadWriteHelper.ReadStringArray(rd);
            }
            Center_Frequence_HZ.ReadDSP(rd, e);
            Filter_Gain_dB.ReadDSP(rd, e);
            Bypass_Band.ReadDSP(rd, e);
            // Goes through the property, so a changed value fires a command and marks the preset
            // changed unless the suppress flags are set.
            Bypass_All = rd.ReadBoolean();
            if (e.RWType == lbeRWType.loadV1)
            {
                Channel_Identifier = rd.ReadString();
            }
            ShowDragPoints = rd.ReadBoolean();
            ShowSingleBandCurve = rd.ReadBoolean();
            // Freqs is replaced by the stored table, so after a load it reflects the stream rather
            // than m_octaveType.
            Freqs = ReadWriteHelper.ReadDecimalArray(rd);

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e) {
            base.WriteDSP(wt, e);
            wt.Write(N);
            if (e.RWType == lbeRWType.loadV1)
            {
                wt.Write(BandIndex);
                ReadWriteHelper.WriteStringArray(wt, Band);
            }
            Center_Frequence_HZ.WriteDSP(wt, e);
            Filter_Gain_dB.WriteDSP(wt, e);
            Bypass_Band.WriteDSP(wt, e);
            // Writes the backing field, while ReadDSP restores the value through the property.
            wt.Write(_Bypass_All);
            if (e.RWType == lbeRWType.loadV1)
            {
                wt.Write(Channel_Identifier);
            }
            wt.Write(ShowDragPoints);
            wt.Write(ShowSingleBandCurve);
            ReadWriteHelper.WriteDecimalArray(wt, Freqs);

            return true;
        }

        /// <summary>
        /// Appends the table name for the current type to the base key, so the three layouts give
        /// different keys even when the base key is the same.
        /// </summary>
        public override string DSPCheckingKey() {
            string strOctaveType = "";
            if (m_octaveType == EnumModuleType.Equalizer_Octave_1_3) {
                strOctaveType = "Freqs_1_3";
            }
            else if (m_octaveType == EnumModuleType.Equalizer_Octave_2_3) {
                strOctaveType = "Freqs_2_3";
            }
            else {
                strOctaveType = "Freqs_1";
            }

            return base.DSPCheckingKey() + strOctaveType;
        }

        /// <summary>
        /// One identifier serves the whole module, so nIndex is ignored and inputs and outputs
        /// report the same string.
        /// </summary>
        public override string GetInputIdentifier(int nIndex) {
            return Channel_Identifier;
        }

        public override string GetOutputIdentifier(int nIndex) {
            return GetInputIdentifier(nIndex);
        }
        #endregion //Cmd
    }
}
