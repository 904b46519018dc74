/*
 * Holds the settings of a feedback suppressor block and keeps the live device, the file format and
 * the presets in step with them. The per-band collections are created bound to this instance with
 * base command numbers (139, 2253, 41, 2318, 107). The four global scalars send their own command
 * through a property setter and flag the preset as changed. The constructor builds the editor
 * field table and fills in defaults while firing is switched off. ResizeCoreData follows the
 * module's band count, ReadDSP and WriteDSP share one field order, and presets are made by
 * ClonePresetFromMe and applied back through RestoreMeToMain under per-value masks.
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
using System.IO;
using System.Resources;


#endregion

namespace RENRITIA.JALLAZO
{
	/// <summary>
	/// Parameter set for a feedback suppressor block. It uses per-band frequency, gain (at most 0
	/// dB), bandwidth, fixed and bypass flags, and global max depth, width, fix-all and bypass-all.
	/// It has one channel identifier.
	/// </summary>
	[Serializable]
	class DataFeedback : CDataBase
	{
        /// <summary>
        /// Band count; it sizes Band, every per-band collection and every per-band mask array.
        /// ResizeCoreData and ReadDSP change it.
        /// </summary>
        public int N;

        /// <summary>
        /// Selected band; SendFreqGainBwWhenFixBandChanged adds it to each base command number, and
        /// ResizeCoreData resets it to 0 whenever the band count changes.
        /// </summary>
        public int BandIndex;

        public string[] Band;

        public Decimals Center_Frequence_HZ;
        public Decimals Filter_Gain_dB;
        /// <summary>
        /// Backing fields are written directly by the constructor, WriteDSP and RestoreMeToMain,
        /// which bypasses the command-sending setters below.
        /// </summary>
        decimal _Max_Depth_dB;
        bool _Width;
        public Decimals Bandwidth_octaves;


        public Bools Fix_Band;
        bool _Fix_All;


        public Bools Bypass_Band;
        bool _Bypass_All;

        /// <summary>
        /// Plain field with no setter logic; it is saved and loaded, but no mask covers it and
        /// RestoreMeToMain does not copy it.
        /// </summary>
        public bool Feedback_ResetAll;
        /// <summary>
        /// A single identifier that serves every input and output index.
        /// </summary>
        public string Channel_Identifier;

        public bool ShowDragPoints;
        public bool ShowSingleBandCurve;

        /// <summary>
        /// Per-band masks have length N; the four global masks below are single-slot arrays read at
        /// index 0.
        /// </summary>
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
        /// Sends command 2841 as a float when the value changes, unless __NoFire is set.
        /// </summary>
        public decimal Max_Depth_dB
        {
            get
            {
                 return this._Max_Depth_dB;
            }
            set
            {
                // The equality check means assigning the current value sends nothing and leaves
                // PresetValueChanged alone.
                if (this._Max_Depth_dB != value)
                {
                    this._Max_Depth_dB = value;
                    if(!this.__NoFire)
                        this.FireCmd(2841, DT._float, value);
                    // The preset flag is governed by its own switch, so it is still set when
                    // __NoFire suppresses the command.
                    if (!this.__NoPresetValueChanged)
                        this.PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Sends command 3509 when the value changes, unless __NoFire is set.
        /// </summary>
        public bool Width
        {
            get
            {
               
                return this._Width;
            }
            set
            {
                if (this._Width != value)
                {
                    this._Width = value;
                    if (!this.__NoFire)
                        this.FireCmd(3509, DT._bool, value);

                    if (!this.__NoPresetValueChanged)
                        this.PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Sends command 2286 when the value changes, unless __NoFire is set.
        /// </summary>
        public bool Fix_All
        {
            get
            {
               
                return this._Fix_All;
            }
            set
            {
                if (this._Fix_All != value)
                {
                    this._Fix_All = value;
                    if (!this.__NoFire)
                        this.FireCmd(2286, DT._bool, value);

                    if (!this.__NoPresetValueChanged)
                        this.PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Sends command 106 as a bool on change unless __NoFire is set, and marks the preset as
        /// changed unless __NoPresetValueChanged is set.
        /// </summary>
        public bool Bypass_All
        {
            get
            {

                return this._Bypass_All;
            }
            set
            {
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

        


        /// <summary>
        /// n is the band count. Firing is off for the whole body and only turned back on at the
        /// end.
        /// </summary>
        public DataFeedback(CModule module, int n)
            : base(module)
        {
            this.__NoFire = true;

            TField fd;
            fd = DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "");
            fd.EditorEnabled = false;
            fd = DataTbl.Fields.AddNumericField("Center Frequence (Hz)", "", MyNumericDataType.MyFloat, 20, 20000);
            fd.EditorIncrement = 10;
            fd.DecimalCount = 2;
            // Gain tops out at 0 dB here, so band gains can only cut; the equalizer allows up to
            // 15 dB.
            fd = DataTbl.Fields.AddNumericField("Filter Gain (dB)", "", MyNumericDataType.MyFloat, -30, 0);
            fd.EditorIncrement = 0.1m;
            fd.DecimalCount = 1;
            fd = DataTbl.Fields.AddNumericField("Bandwidth (octaves)", "", MyNumericDataType.MyFloat, 0.01f, 4);
            fd.EditorIncrement = 0.01m;
            fd.DecimalCount = 3;
            // The range -20 to 0 dB matches the -20 dB default given to _Max_Depth_dB below.
            fd = DataTbl.Fields.AddNumericField("Max Depth (dB)", "", MyNumericDataType.MyFloat, -20, 0);
            fd.EditorIncrement = 0.1m;
            fd.DecimalCount = 2;


            // N must be set first because the band arrays and collections below are sized from it.
            N = n;
            BandIndex = 0;
            Band = new string[N];

            Center_Frequence_HZ = new Decimals(N, this, 139, DT._float);
            Filter_Gain_dB = new Decimals(N, this, 2253, DT._float);
            // The fields are used instead of the properties, so no command is sent and the preset
            // is not flagged.
            _Max_Depth_dB = -20;
            _Width = false;

            Bandwidth_octaves = new Decimals(N, this, 41, DT._float);

            Fix_Band = new Bools(N, this, 2318, DT._bool);
            _Fix_All = false;

            Bypass_Band = new Bools(N, this, 107, DT._bool);
            _Bypass_All = false;

            Channel_Identifier = "";

            ShowDragPoints = true;
            ShowSingleBandCurve = true;


            for (int i = 0; i < N; i++)
			{
                Band[i] = "Band " + (i + 1).ToString();

                // Every band starts at 1000 Hz, unlike the equalizer's log spacing; resize uses
                // the same value for new bands.
                Center_Frequence_HZ[i] = 1000;
                Filter_Gain_dB[i] = 0;
                Bandwidth_octaves[i] = 0.5M;

                Fix_Band[i] = false;
                Bypass_Band[i] = false;
            }

            // InitMask sizes its per-band arrays from N, so it runs after N and the collections
            // are set up.
            this.InitMask();

            this.__NoFire = false;
        }

        /// <summary>
        /// Only the band count follows the module; there is one channel identifier, so nothing is
        /// resized for channels.
        /// </summary>
        public override void ResizeCoreData()
        {
            int nPara = this.Module.ModuleProto.nPara;

            if (this.N != nPara)
            {
                // Resetting to 0 keeps the index inside the new range; for example, going from 5
                // bands to 3 with index 4 selected would otherwise point past the end.
                this.BandIndex = 0;

                Util.ResizeTo(ref this.Band, nPara, "Band X");

                // Frequencies of added bands start at 1000 Hz like the constructor's, and added
                // bandwidths at 0.5 octave. Gain is resized with no explicit default.
                Center_Frequence_HZ.ResizeTo(nPara, 1000);
                Filter_Gain_dB.ResizeTo(nPara);
                Bandwidth_octaves.ResizeTo(nPara, 0.5M);

                Fix_Band.ResizeTo(nPara, false);
                Bypass_Band.ResizeTo(nPara, false);

                // Set after the collections are resized, matching the equalizer's order.
                this.N = nPara;
            }
        }

        /// <summary>
        /// Sends the current band's frequency, gain and bandwidth as three commands. Each band's
        /// address is its base command plus the band index: 139, 2253 and 41. For band 2 these are
        /// 141, 2255 and 43. This relies on BandIndex being in range.
        /// </summary>
        public void SendFreqGainBwWhenFixBandChanged()
        {
            this.FireCmd(139 + this.BandIndex, DT._float, this.Center_Frequence_HZ[this.BandIndex], true);//中心频率
            this.FireCmd(2253 + this.BandIndex, DT._float, this.Filter_Gain_dB[this.BandIndex], true);//增益
            this.FireCmd(41 + this.BandIndex, DT._float, this.Bandwidth_octaves[this.BandIndex], true);//带宽
        }

        /// <summary>
        /// The order must match WriteDSP. Here BandIndex is stored only when RWType is All, unlike
        /// the equalizer. Setting the globals through their properties may fire commands.
        /// </summary>
        public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            // The base part comes first in the stream; if it fails, false is returned before this
            // class reads anything.
            if (!base.ReadDSP(rd, e))
                return false;

            this.N = rd.ReadInt32();

            // BandIndex and the band names are present only in All mode; otherwise the current
            // values stay as they are.
            if (e.RWType == lbeRWType.All)
            {
                this.BandIndex = rd.ReadInt32();
                this.Band = ReadWriteHelper.ReadStringArray(rd);
            }
            this.Center_Frequence_HZ.ReadDSP(rd, e);
            this.Filter_Gain_dB.ReadDSP(rd, e);
            this.Bandwidth_octaves.ReadDSP(rd, e);

            // The setters run here, so each changed global can send its command and mark the
            // preset, depending on the current __NoFire and __NoPresetValueChanged.
            this.Max_Depth_dB = rd.ReadDecimal();
            this.Width = rd.ReadBoolean();

            this.Fix_Band.ReadDSP(rd, e);
            this.Fix_All = rd.ReadBoolean();

            this.Bypass_Band.ReadDSP(rd, e);
            this.Bypass_All = rd.ReadBoolean();

            // Stored and loaded as a plain field and never sent to the device here.
            this.Feedback_ResetAll = rd.ReadBoolean();
            if (e.RWType == lbeRWType.All)
            {
                this.Channel_Identifier = rd.ReadString();
            }

            // The two display flags are always last and are read in every mode.
            this.ShowDragPoints = rd.ReadBoolean();
            this.ShowSingleBandCurve = rd.ReadBoolean();

            return true;
        }

        public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            // Every read in ReadDSP must mirror these writes one for one. For example, in All mode
            // BandIndex comes right after N.
            wt.Write(this.N);
            if (e.RWType == lbeRWType.All)
            {
                wt.Write(this.BandIndex);
                ReadWriteHelper.WriteStringArray(wt, this.Band);
            }
            this.Center_Frequence_HZ.WriteDSP(wt, e);
            this.Filter_Gain_dB.WriteDSP(wt, e);
            this.Bandwidth_octaves.WriteDSP(wt, e);

            // Writes the fields directly so that saving fires nothing.
            wt.Write(this._Max_Depth_dB);
            wt.Write(this._Width);

            this.Fix_Band.WriteDSP(wt, e);
            wt.Write(this._Fix_All);

            this.Bypass_Band.WriteDSP(wt, e);
            wt.Write(this._Bypass_All);

            // Written between bypass-all and the channel identifier, the same place ReadDSP reads
            // it.
            wt.Write(this.Feedback_ResetAll);

            if (e.RWType == lbeRWType.All)
            {
                wt.Write(this.Channel_Identifier);
            }

            wt.Write(this.ShowDragPoints);
            wt.Write(this.ShowSingleBandCurve);

            return true;
        }


        /// <summary>
        /// The index is ignored, so every input returns the same identifier.
        /// </summary>
        public override string GetInputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }


        public override string DSPCheckingKey()
        {
            // For example, six bands give the suffix "_Band6". The underscore makes the key differ
            // from the equalizer's "Band6".
            string sextra = "_Band" + N.ToString();
            return base.DSPCheckingKey() + sextra;
        }


        #region Mask
        private void InitMask()
        {
            this.Mask_Center_Frequence_HZ = new bool[N];
            this.Mask_Filter_Gain_dB = new bool[N];
            this.Mask_Bandwidth_octaves = new bool[N];
            this.Mask_Fix_Band = new bool[N];
            this.Mask_Bypass_Band = new bool[N];
            // Global masks are single slots and are never resized with N.
            this.Mask_Max_Depth_dB = new bool[1];
            this.Mask_Width = new bool[1];
            this.Mask_Fix_All = new bool[1];
            this.Mask_Bypass_All = new bool[1];

            // Every value starts included in presets.
            this.TurnAllMask(true);
        }

        public override void ResizeMask()
        {
            // The frequency mask length stands for all per-band masks. New slots are true, and the
            // single-slot global masks are left as they are.
            if (this.N != this.Mask_Center_Frequence_HZ.Length)
            {
                Util.ResizeTo(ref this.Mask_Center_Frequence_HZ, N, true);
                Util.ResizeTo(ref this.Mask_Filter_Gain_dB, N, true);
                Util.ResizeTo(ref this.Mask_Bandwidth_octaves, N, true);
                Util.ResizeTo(ref this.Mask_Fix_Band, N, true);
                Util.ResizeTo(ref this.Mask_Bypass_Band, N, true);
            }
        }

        public override void TurnAllMask(bool on)
        {
            // Assumes every per-band mask has at least N entries, which InitMask and ResizeMask
            // provide.
            for (int i = 0; i < this.N; i++)
            {
                this.Mask_Center_Frequence_HZ[i] = on;
                this.Mask_Filter_Gain_dB[i] = on;
                this.Mask_Bandwidth_octaves[i] = on;
                this.Mask_Fix_Band[i] = on;
                this.Mask_Bypass_Band[i] = on;
            }
            this.Mask_Max_Depth_dB[0] = on;
            this.Mask_Width[0] = on;
            this.Mask_Fix_All[0] = on;
            this.Mask_Bypass_All[0] = on;
        }

        /// <summary>
        /// A shallow copy: the per-band collections and mask arrays are shared with this instance.
        /// </summary>
        public DataFeedback MClone()
        {
            DataFeedback data = (DataFeedback)MemberwiseClone();
            return data;
        }

        /// <summary>
        /// The per-band collections are cloned and bound to the copy so that edits to the preset do
        /// not reach the live data. Masks are deep-copied.
        /// </summary>
        public override CDataBase ClonePresetFromMe()
        {
            // After MemberwiseClone, the Band array and Channel_Identifier stay shared with this
            // instance; only the collections and masks are replaced below.
            DataFeedback data = (DataFeedback)MemberwiseClone();
            data.IsPreset = true;

            data.Center_Frequence_HZ = this.Center_Frequence_HZ.Clone(data);

            data.Filter_Gain_dB = this.Filter_Gain_dB.Clone(data);
            data.Bandwidth_octaves = this.Bandwidth_octaves.Clone(data);

            data.Fix_Band = this.Fix_Band.Clone(data);
            data.Bypass_Band = this.Bypass_Band.Clone(data);
            // Runs on the copy and replaces the mask arrays it shares with this instance with
            // separate copies.
            data.CopyMaskFrom(this);

            return data;
        }

        public override void RestoreMeToMain(CDataBase coredata)
        {
            // The loop runs over the preset's N, so main must have at least that many bands. Only
            // entries whose mask is true are copied; for example, a true Mask_Filter_Gain_dB[2]
            // copies band 2's gain only.
            DataFeedback main = (DataFeedback)coredata;

            //将可变长度Array类型的成员变量传至主数据集
            for (int i = 0; i < N; i++)
            {
                if (Mask_Center_Frequence_HZ[i])
                    main.Center_Frequence_HZ[i] = Center_Frequence_HZ[i];
                if (Mask_Filter_Gain_dB[i])
                    main.Filter_Gain_dB[i] = Filter_Gain_dB[i];
                if (Mask_Bandwidth_octaves[i])
                    main.Bandwidth_octaves[i] = Bandwidth_octaves[i];
                if (Mask_Fix_Band[i])
                    main.Fix_Band[i] = Fix_Band[i];
                if (Mask_Bypass_Band[i])
                    main.Bypass_Band[i] = Bypass_Band[i];
            }

            //非可变长度类型的成员变量
            if (Mask_Max_Depth_dB[0])
                main._Max_Depth_dB = Max_Depth_dB;
            // Like max depth above, the globals go straight into main's backing fields. Their
            // setters do not run, so commands 2841, 3509, 2286 and 106 are not sent and main's
            // preset flag is not set from here.
            if (Mask_Width[0])
                main._Width = Width;
            if (Mask_Fix_All[0])
                main._Fix_All = Fix_All;
            if (Mask_Bypass_All[0])
                main._Bypass_All = Bypass_All;
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataFeedback dataMe = (DataFeedback)dataPreset;

            // CloneBools gives this instance its own mask arrays, so later mask edits on one
            // instance do not change the other.
            Mask_Center_Frequence_HZ = Util.CloneBools(dataMe.Mask_Center_Frequence_HZ);
            Mask_Filter_Gain_dB = Util.CloneBools(dataMe.Mask_Filter_Gain_dB);
            Mask_Bandwidth_octaves = Util.CloneBools(dataMe.Mask_Bandwidth_octaves);
            Mask_Fix_Band = Util.CloneBools(dataMe.Mask_Fix_Band);
            Mask_Bypass_Band = Util.CloneBools(dataMe.Mask_Bypass_Band);
            Mask_Max_Depth_dB = Util.CloneBools(dataMe.Mask_Max_Depth_dB);
            Mask_Width = Util.CloneBools(dataMe.Mask_Width);
            Mask_Fix_All = Util.CloneBools(dataMe.Mask_Fix_All);
            Mask_Bypass_All = Util.CloneBools(dataMe.Mask_Bypass_All);

            // MaskOn is copied along with the arrays.
            this.MaskOn = dataMe.MaskOn;
        }
        #endregion

    }
}
