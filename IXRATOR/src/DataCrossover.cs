/*
 * Holds the settings of a crossover module with Ways outputs and NFreqs = 2 * Ways - 2 cutoff
 * frequencies and filter slopes, which are kept as the pairs (0,1), (2,3) and so on. The
 * constructor builds the editor field table and fills in defaults, then creates one mask array per
 * parameter with every flag on. ClonePresetFromMe makes a preset. RestoreMeToMain writes a preset
 * back, copying only the values whose mask flag is set; when synchronising is on, it then forces
 * each odd frequency and slope to equal its even partner. ReadDSP and WriteDSP stream the same
 * fields in the same order, and carry identifier strings only for the Pst read/write type.
 */
using System;
using System.Linq;
using System.IO;
using Node;
using Node.Comm;
using RENRITIA.Interfaces;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Rows;

namespace IXRATOR
{
    /// <summary>
    /// Each mask array lines up index for index with one parameter, and a true entry means
    /// RestoreMeToMain copies that value from the preset. Per-output masks have Ways entries and
    /// per-frequency masks have NFreqs entries. The scalar parameters Input, Input_Level_dB and
    /// Synchronize_crossovers use one-element arrays.
    /// </summary>
    [Serializable]
    class DataCrossover : CDataBase
    {
        //
        // Masks
        //
        public bool[] Mask_Output, Mask_Output_Level_dB, Mask_Output_Polarity, Mask_Cutoff_Frequency, Mask_Filter_Type_Slope;
        public bool[] Mask_Input, Mask_Input_Level_dB;
        public bool[] Mask_Synchronize_crossovers;

        /// <summary>
        /// The constructor derives NFreqs as 2 * Ways - 2, so a 2-way has 2 frequencies, a 3-way 4
        /// and a 4-way 6. The masks and collections are sized from these two counts.
        /// </summary>
        public int Ways, NFreqs;
        public bool Is48;
        /// <summary>
        /// The constructor sets 48000 whatever Is48 is, and ReadDSP can overwrite it from the
        /// stream.
        /// </summary>
        public int Sample_Rate_S_sec;
        public int CurveIndex;

        /// <summary>
        /// Sizes every mask from the current Ways and NFreqs, so it must run after those are set;
        /// the constructor calls it last. All flags start on, so a fresh preset restores every
        /// value.
        /// </summary>
        void InitMask()
        {
            Mask_Output = new bool[Ways];
            Mask_Output_Level_dB = new bool[Ways];
            Mask_Output_Polarity = new bool[Ways];
            Mask_Cutoff_Frequency = new bool[NFreqs];
            Mask_Filter_Type_Slope = new bool[NFreqs];
            Mask_Input = new bool[1];
            Mask_Input_Level_dB = new bool[1];
            Mask_Synchronize_crossovers = new bool[1];

            TurnAllMask(true);
        }

        /// <summary>
        /// The loops assume the mask arrays have at least Ways and NFreqs entries, which InitMask
        /// provides.
        /// </summary>
        public override void TurnAllMask(bool on)
        {
            for (int i = 0; i < Ways; i++)
            {
                Mask_Output[i] = 
                    Mask_Output_Level_dB[i] = 
                    Mask_Output_Polarity[i] = 
                    on;
            }
            for (int i = 0; i < NFreqs; i++)
            {
                Mask_Cutoff_Frequency[i] =
                Mask_Filter_Type_Slope[i] =
                on;
            }

            Mask_Input[0] = on;
            Mask_Input_Level_dB[0] = on;
            Mask_Synchronize_crossovers[0] = on;
        }

        public override CDataBase ClonePresetFromMe()
        {
            // MemberwiseClone is shallow: value fields are copied, but the collection objects and
            // mask arrays would still be shared with this object, so the lines below replace them.
            DataCrossover dataPreset = (DataCrossover)MemberwiseClone();
            dataPreset.IsPreset = true;

            // Each collection is replaced with what its Clone returns when given the preset,
            // mirroring the constructor, which passes the owning object to every collection.
            dataPreset.Output = Output.Clone(dataPreset);
            dataPreset.Output_Level_dB = Output_Level_dB.Clone(dataPreset);
            dataPreset.Output_Polarity = Output_Polarity.Clone(dataPreset);
            dataPreset.Cutoff_Frequency = Cutoff_Frequency.Clone(dataPreset);
            dataPreset.Filter_Type_Slope = Filter_Type_Slope.Clone(dataPreset);

            // Gives the preset the mask arrays returned by CloneBools for this object's masks,
            // together with its MaskOn flag.
            dataPreset.CopyMaskFrom(this);
            return dataPreset;
        }

        /// <summary>
        /// coredata must be a DataCrossover, and its collections are indexed with this preset's
        /// Ways and NFreqs, so both objects need the same shape.
        /// </summary>
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataCrossover dataMain = (DataCrossover)coredata;
            for (int i = 0; i < Ways; i++)
            {
                if (Mask_Output[i]) dataMain.Output[i] = Output[i];
                if (Mask_Output_Level_dB[i]) dataMain.Output_Level_dB[i] = Output_Level_dB[i];
                if (Mask_Output_Polarity[i]) dataMain.Output_Polarity[i] = Output_Polarity[i];
            }
            for (int i = 0; i < NFreqs; i++)
            {
                if (Mask_Cutoff_Frequency[i]) dataMain.Cutoff_Frequency[i] = Cutoff_Frequency[i];
                if (Mask_Filter_Type_Slope[i]) dataMain.Filter_Type_Slope[i] = Filter_Type_Slope[i];
            }
            if (Mask_Input[0]) dataMain._Input = Input; // Let's not fire off events and set PresetValueChanged = true;
            if (Mask_Input_Level_dB[0]) dataMain._Input_Level_dB = Input_Level_dB;
            if (Mask_Synchronize_crossovers[0]) dataMain._Synchronize_crossovers = Synchronize_crossovers;

            // If the synchronise box is ticked, fix up all the odd frequency and slope values to match the even ones
            if (dataMain._Synchronize_crossovers)
            {
                // This runs after the masked copy, so it also pairs main values that the mask left
                // alone. Example: Ways 3 with frequencies 250, 300, 2500, 2600 becomes 250, 250,
                // 2500, 2500, and the slopes are paired the same way.
                for (int i = 0; i < NFreqs / 2; i++)
                {
                    dataMain.Cutoff_Frequency[2 * i + 1] = dataMain.Cutoff_Frequency[2 * i];
                    dataMain.Filter_Type_Slope[2 * i + 1] = dataMain.Filter_Type_Slope[2 * i];
                }
            }
        }

        /// <summary>
        /// dataPreset must be a DataCrossover. Each mask is replaced with what CloneBools returns
        /// for the matching source array, and MaskOn is taken as well.
        /// </summary>
        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataCrossover data = (DataCrossover)dataPreset;
            Mask_Output = RENRITIA.Utils.Util.CloneBools(data.Mask_Output);
            Mask_Output_Level_dB = RENRITIA.Utils.Util.CloneBools(data.Mask_Output_Level_dB);
            Mask_Output_Polarity = RENRITIA.Utils.Util.CloneBools(data.Mask_Output_Polarity);
            Mask_Cutoff_Frequency = RENRITIA.Utils.Util.CloneBools(data.Mask_Cutoff_Frequency);
            Mask_Filter_Type_Slope = RENRITIA.Utils.Util.CloneBools(data.Mask_Filter_Type_Slope);
            Mask_Input = RENRITIA.Utils.Util.CloneBools(data.Mask_Input);
            Mask_Input_Level_dB = RENRITIA.Utils.Util.CloneBools(data.Mask_Input_Level_dB);
            Mask_Synchronize_crossovers = RENRITIA.Utils.Util.CloneBools(data.Mask_Synchronize_crossovers);
            MaskOn = data.MaskOn;
        }

        //
        // DSP data
        //
        bool _Input; public bool Input
        { get { return _Input; } set { if (_Input != value) { _Input = value; if (!__NoFire) FireCmd((int)EnumAttrType.Input, DT._bool, value); if (!__NoPresetValueChanged) PresetValueChanged = true; } } }
        /// <summary>
        /// Like Input above, this setter acts only when the value changes. It sends FireCmd with
        /// the attribute id and data type unless __NoFire is set, and marks PresetValueChanged
        /// unless __NoPresetValueChanged is set. Writing the backing field instead skips both, as
        /// the constructor and RestoreMeToMain do.
        /// </summary>
        decimal _Input_Level_dB; public decimal Input_Level_dB
        { get { return _Input_Level_dB; } set { if (_Input_Level_dB != value) { _Input_Level_dB = value; if (!__NoFire) FireCmd((int)EnumAttrType.Input_Level_dB, DT._float, value); if (!__NoPresetValueChanged) PresetValueChanged = true; } } }
        public string Input_Identifier;
        /// <summary>
        /// Per-output collections with Ways entries, each built with this object and an attribute
        /// id and data type for its entries.
        /// </summary>
        public Bools Output;
        public Decimals Output_Level_dB;
        public string[] Output_Identifier;
        public Bools Output_Polarity;
        /// <summary>
        /// Has NFreqs entries stored as pairs (2k, 2k+1); synchronising copies the even entry into
        /// the odd one.
        /// </summary>
        public Decimals Cutoff_Frequency;
        public Strings Filter_Type_Slope;

        /// <summary>
        /// Defaults to true in the constructor. RestoreMeToMain reads the restored value to decide
        /// whether to pair frequencies and slopes.
        /// </summary>
        bool _Synchronize_crossovers; public bool Synchronize_crossovers
        { get { return _Synchronize_crossovers; } set { if (_Synchronize_crossovers != value) { _Synchronize_crossovers = value; if (!__NoFire) FireCmd((int)EnumAttrType.Synchronize_crossovers, DT._bool, value); if (!__NoPresetValueChanged) PresetValueChanged = true; } } }

        //-----------------------------------------------------------------
        // Abstract CModuleData methods
        //-----------------------------------------------------------------

        public DataCrossover(
            CModule module, int ways, bool is48
            )
            : base(module)
        {
            // Stays set for the whole constructor, so the setters shown here skip FireCmd while
            // defaults are filled in. It is cleared at the end, once the masks exist.
            __NoFire = true;

            // The sample rate field is read-only with range 0 to 0. Levels range from -100 to +12
            // dB, and cutoffs from 20 to 20000 with an editor step of 200.
            TField f = DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "", MyNumericDataType.Integer, 0, 0);	f.EditorEnabled = false;
            f = DataTbl.Fields.AddNumericField("Input Level(dB)", "", MyNumericDataType.Float, -100.0f, +12.0f);
            f = DataTbl.Fields.AddNumericField("Low Output Level (dB)", "", MyNumericDataType.Float, -100.0f, +12.0f);
            f = DataTbl.Fields.AddNumericField("Mid Output Level (dB)", "", MyNumericDataType.Float, -100.0f, +12.0f);
            f = DataTbl.Fields.AddNumericField("High Output Level (dB)", "", MyNumericDataType.Float, -100.0f, +12.0f);
            f = DataTbl.Fields.AddNumericField("Low Mid Output Level (dB)", "", MyNumericDataType.Float, -100.0f, +12.0f);
            f = DataTbl.Fields.AddNumericField("Mid High Output Level (dB)", "", MyNumericDataType.Float, -100.0f, +12.0f);
            f = DataTbl.Fields.AddNumericField("Low LP Cutoff Frequency", "", MyNumericDataType.Float, 20, 20000);	f.EditorIncrement = 200;
            f = DataTbl.Fields.AddNumericField("Low Mid LP Cutoff Frequency", "", MyNumericDataType.Float, 20, 20000);	f.EditorIncrement = 200;
            f = DataTbl.Fields.AddNumericField("Mid LP Cutoff Frequency", "", MyNumericDataType.Float, 20, 20000);	f.EditorIncrement = 200;
            f = DataTbl.Fields.AddNumericField("Mid High LP Cutoff Frequency", "", MyNumericDataType.Float, 20, 20000);	f.EditorIncrement = 200;
            f = DataTbl.Fields.AddNumericField("High LP Cutoff Frequency", "", MyNumericDataType.Float, 20, 20000);	f.EditorIncrement = 200;
            f = DataTbl.Fields.AddNumericField("Low Mid HP Cutoff Frequency", "", MyNumericDataType.Float, 20, 20000);	f.EditorIncrement = 200;
            f = DataTbl.Fields.AddNumericField("Mid HP Cutoff Frequency", "", MyNumericDataType.Float, 20, 20000);	f.EditorIncrement = 200;
            f = DataTbl.Fields.AddNumericField("Mid High HP Cutoff Frequency", "", MyNumericDataType.Float, 20, 20000);	f.EditorIncrement = 200;
            f = DataTbl.Fields.AddNumericField("High HP Cutoff Frequency", "", MyNumericDataType.Float, 20, 20000);	f.EditorIncrement = 200;

            Ways = ways;
            NFreqs = 2 * Ways - 2;
            Is48 = is48;
            Sample_Rate_S_sec = 48000;
            CurveIndex = Ways - 1;

            // Backing fields are set directly, so no command fires and PresetValueChanged is
            // untouched.
            _Input = false;
            _Input_Level_dB = 0.0m;
            Input_Identifier = "";
            Output = new Bools(Ways, this, (int)EnumAttrType.Crossover_Output, DT._bool);
            Output_Level_dB = new Decimals(Ways, this, (int)EnumAttrType.Crossover_Output_Level_dB, DT._float);
            Output_Identifier = new string[ways];
            Output_Polarity = new Bools(Ways, this, (int)EnumAttrType.Crossover_Output_Polarity, DT._bool);
            Cutoff_Frequency = new Decimals(NFreqs, this, (int)EnumAttrType.Crossover_Cutoff_Frequency, DT._float);
            Filter_Type_Slope = new Strings(NFreqs, this, (int)EnumAttrType.Crossover_Filter_Type_Slope, DT._enum_Filter_Type_Slope2);

            _Synchronize_crossovers = true;

            // Default values-------
            for (int i = 0; i < Ways; i++)
            {
                Output[i] = false;
                Output_Level_dB[i] = 0.0m;
                Output_Polarity[i] = false;
                // Names follow the output count: 2-way gives Low, High; 3-way gives Low, Mid,
                // High; 4-way gives Low, Low Mid, Mid High, High. Any inner output past index 1 is
                // named Mid High.
                if (i == 0) Output_Identifier[i] = "Low";
                else if (i == (Ways - 1)) Output_Identifier[i] = "High";
                else
                {
                    if (i == 1)
                    {
                        if (Ways == 3)
                            Output_Identifier[i] = "Mid"; // there is no Low Mid in a 3 way, so it's called Mid
                        else
                            Output_Identifier[i] = "Low Mid";
                    }
                    else Output_Identifier[i] = "Mid High";
                }
            }
            // Defaults give both entries of each pair the same frequency, so a synchronised
            // crossover starts consistent. The last branch writes indices 0 to 5 and so expects
            // six frequencies, as with Ways 4.
            if (Ways == 2)
            {
                Cutoff_Frequency[0] = Cutoff_Frequency[1] = 1000.0m;
            }
            else if (Ways == 3)
            {
                Cutoff_Frequency[0] = Cutoff_Frequency[1] = 250.0m;
                Cutoff_Frequency[2] = Cutoff_Frequency[3] = 2500.0m;
            }
            else
            {
                Cutoff_Frequency[0] = Cutoff_Frequency[1] = 160.0m;
                Cutoff_Frequency[2] = Cutoff_Frequency[3] = 800.0m;
                Cutoff_Frequency[4] = Cutoff_Frequency[5] = 4000.0m;
            }

            for (int i = 0; i < NFreqs; i++)
            {
                Filter_Type_Slope[i] = "L-R 24";
            }

            //------------------

            InitMask();
            __NoFire = false;

        }

        /// <summary>
        /// Clamps a new value for cutoff freqIndex so it stays between the pairs on either side of
        /// its own pair (2k, 2k+1). The partner in its own pair is not used as a limit.
        /// </summary>
        public decimal LimitFreqScope(int freqIndex, decimal freq)
        {
            int leftneighborhood1 = 0, leftneighborhood2 = 0, rightneighborhood1 = 0, rightneighborhood2 = 0;

            // For an odd index i the partner is i-1, the lower pair is i-2 and i-3, and the upper
            // pair is i+1 and i+2. For an even i the partner is i+1, the lower pair is i-1 and
            // i-2, and the upper pair is i+2 and i+3. Example with Ways 3 and frequencies 250,
            // 250, 2500, 2500: index 1 has no lower pair, so its floor stays 20, and its ceiling
            // comes from min(2500, 2500) passed through FreqLeftCol.
            if (freqIndex % 2 == 1)
            {
                leftneighborhood1 = freqIndex - 2;
                leftneighborhood2 = freqIndex - 3;
                rightneighborhood1 = freqIndex + 1;
                rightneighborhood2 = freqIndex + 2;
            }
            else
            {
                leftneighborhood1 = freqIndex - 1;
                leftneighborhood2 = freqIndex - 2;
                rightneighborhood1 = freqIndex + 2;
                rightneighborhood2 = freqIndex + 3;
            }

            // Neighbours outside 0..NFreqs-1 leave these at the decimal extremes, which the checks
            // below turn into the defaults 20 and 20000.
            decimal lowerlimit = decimal.MinValue;
            decimal upperlimit = decimal.MaxValue;
            if (leftneighborhood1 >= 0) lowerlimit = Cutoff_Frequency[leftneighborhood1];
            if (leftneighborhood2 >= 0) lowerlimit = Math.Max(Cutoff_Frequency[leftneighborhood2], lowerlimit);
            if (rightneighborhood1 < NFreqs) upperlimit = Cutoff_Frequency[rightneighborhood1];
            if (rightneighborhood2 < NFreqs) upperlimit = Math.Min(Cutoff_Frequency[rightneighborhood2], upperlimit);
            decimal lowerlimitfreq = 20;
            // The neighbour limits are not used as they are. They pass through
            // ControlGraphFreqBase.FreqRightCol and FreqLeftCol, and freq is clamped to those
            // results.
            if (lowerlimit > 0)
            {
                lowerlimitfreq = (decimal)ControlGraphFreqBase.FreqRightCol((double)lowerlimit);
            }
            decimal upperlimitfreq = 20000;
            if (upperlimit < 20000)
            {
                upperlimitfreq = (decimal)ControlGraphFreqBase.FreqLeftCol((double)upperlimit);
            }

            if (freq < lowerlimitfreq) freq = lowerlimitfreq;
            if (freq > upperlimitfreq) freq = upperlimitfreq;

            return freq;
        }

        /// <summary>
        /// Reads fields in exactly the order WriteDSP writes them. Input, Input_Level_dB and
        /// Synchronize_crossovers go through their setters, so a changed value fires a command
        /// unless __NoFire is set and marks PresetValueChanged unless that is suppressed.
        /// </summary>
        public override bool ReadDSP(System.IO.BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            Ways = rd.ReadInt32();
            NFreqs = rd.ReadInt32();
            Is48 = rd.ReadBoolean();
            Sample_Rate_S_sec = rd.ReadInt32();

            Input = rd.ReadBoolean();
            Input_Level_dB = rd.ReadDecimal();
            // Identifier strings are in the stream only for the Pst type; for other types they are
            // neither written nor read.
            if (e.RWType == Node.lbeRWType.Pst)
            {
                Input_Identifier = rd.ReadString();
            }
            Output.ReadDSP(rd, e);
            Output_Level_dB.ReadDSP(rd, e);
            if (e.RWType == Node.lbeRWType.Pst)
            {
                Output_Identifier = Node.ReadWriteHelper.ReadStringArray(rd);
            }
            Output_Polarity.ReadDSP(rd, e);
            Cutoff_Frequency.ReadDSP(rd, e);
            Filter_Type_Slope.ReadDSP(rd, e);
            Synchronize_crossovers = rd.ReadBoolean();

            return true;
        }

        /// <summary>
        /// Writes the backing fields, which hold the same values the properties return. Any change
        /// of order here must be matched in ReadDSP.
        /// </summary>
        public override bool WriteDSP(System.IO.BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(Ways);
            wt.Write(NFreqs);
            wt.Write(Is48);
            wt.Write(Sample_Rate_S_sec);

            wt.Write(_Input);
            wt.Write(_Input_Level_dB);
            if (e.RWType == Node.lbeRWType.Pst)
            {
                wt.Write(Input_Identifier);
            }
            Output.WriteDSP(wt, e);
            Output_Level_dB.WriteDSP(wt, e);
            if (e.RWType == Node.lbeRWType.Pst)
            {
                Node.ReadWriteHelper.WriteStringArray(wt, Output_Identifier);
            }
            Output_Polarity.WriteDSP(wt, e);
            Cutoff_Frequency.WriteDSP(wt, e);
            Filter_Type_Slope.WriteDSP(wt, e);
            wt.Write(_Synchronize_crossovers);

            return true;
        }

        //
        // Other fcts
        //

        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            // Cancel becomes true whenever the input is connected, whatever the outputs are.
            // Otherwise it is set to the Output flag at the link's index, which replaces whatever
            // the base call set, so an unconnected output leaves Cancel false.
            base.CheckingLinkSignal(sender, e);
            if (Input)                  { e.Cancel = true; return; } // has input connected-only
            e.Cancel = Output[e.OutputLinkIndex]; // has "the" output connected only
        }

        public override string DSPCheckingKey() // Called when DSP checking starts
        {
            // Example: 3 ways with Is48 true appends "3True" to the base key, so changing Ways or
            // Is48 changes the key.
            string key = Ways.ToString() + Is48.ToString();
            return base.DSPCheckingKey() + key;
        }

        /// <summary>
        /// There is a single input name, so nIndex is ignored.
        /// </summary>
        public override string GetInputIdentifier(int nIndex)
        {
            return Input_Identifier;
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            // nIndex must be below Ways.
            return Output_Identifier[nIndex];
        }
    }
}
