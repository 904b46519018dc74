using System;
using RENRITIA;
using RENRITIA.Utils;
using Node;
using System.Xml.Linq;
using Node.Comm;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    // Control Data Per Module Instance Handle ------------------------------------------------
    [Serializable]
    class DataAllPass : CDataBase
    {
        public bool[] Mask_Center_Frequence_HZ;
        public bool[] Mask_Bandwidth_octaves;
        public bool[] Mask_Bypass_Band;
        public bool[] Mask_Bypass_All;

        public int N;
        public int BandIndex;
        public string[] Band;
        public Decimals Center_Frequence_HZ;
        public Decimals Bandwidth_octaves;
        public Bools Bypass_Band;
        private bool _Bypass_All;
        public string Channel_Identifier;
        public bool ShowDragPoints;
        public bool ShowSingleBandCurve;

        //----------------------------------------
        //CDataPreset Members
        private void InitMask()
        {
            Mask_Center_Frequence_HZ = new bool[N];
            Mask_Bandwidth_octaves = new bool[N];
            Mask_Bypass_Band = new bool[N];
            Mask_Bypass_All = new bool[1];

            TurnAllMask(true);
        }
        //----------------------------------------
        public override void ResizeMask()
        {
            // Only the per-band masks follow N; Mask_Bypass_All always has one entry. New entries
            // are set to true.
            if (N != Mask_Center_Frequence_HZ.Length)
            {
                Util.ResizeTo(ref Mask_Center_Frequence_HZ, N, true);
                Util.ResizeTo(ref Mask_Bandwidth_octaves, N, true);
                Util.ResizeTo(ref Mask_Bypass_Band, N, true);
            }
        }
        //----------------------------------------
        public override void TurnAllMask(bool on)
        {
            for (int i = 0; i < N; i++)
            {
                Mask_Center_Frequence_HZ[i] = on;
                Mask_Bandwidth_octaves[i] = on;
                Mask_Bypass_Band[i] = on;
            }
            Mask_Bypass_All[0] = on;
        }
        //----------------------------------------
        //override it for deep copy
        public override CDataBase ClonePresetFromMe()
        {
            // MemberwiseClone shares every reference field, so the three value arrays are cloned
            // against the new owner and the masks are copied; Band is still shared with the
            // source.
            DataAllPass clone = (DataAllPass)MemberwiseClone();
            clone.IsPreset = true;
            clone.Center_Frequence_HZ = Center_Frequence_HZ.Clone(clone);
            clone.Bandwidth_octaves = Bandwidth_octaves.Clone(clone);
            clone.Bypass_Band = Bypass_Band.Clone(clone);
            clone.CopyMaskFrom(this);
            return clone;
        }
        //----------------------------------------
        //override it
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataAllPass main = (DataAllPass)coredata;
            // Only entries whose mask is true are copied, so a preset can recall a subset of bands
            // or parameters. Both objects are assumed to have at least N entries.
            for (int i = 0; i < N; i++)
            {
                if (Mask_Center_Frequence_HZ[i]) main.Center_Frequence_HZ[i] = Center_Frequence_HZ[i];
                if (Mask_Bandwidth_octaves[i]) main.Bandwidth_octaves[i] = Bandwidth_octaves[i];
                if (Mask_Bypass_Band[i]) main.Bypass_Band[i] = Bypass_Band[i];
            }

            // The field is set directly so restoring a preset into the main data fires no command
            // for Bypass_All.
            if (Mask_Bypass_All[0]) main._Bypass_All = Bypass_All;

        }
        //override it
        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataAllPass d = (DataAllPass)dataPreset;
            Mask_Center_Frequence_HZ = Util.CloneBools(d.Mask_Center_Frequence_HZ);
            Mask_Bandwidth_octaves = Util.CloneBools(d.Mask_Bandwidth_octaves);
            Mask_Bypass_Band = Util.CloneBools(d.Mask_Bypass_Band);
            Mask_Bypass_All = Util.CloneBools(d.Mask_Bypass_All);
            MaskOn = d.MaskOn;
        }
        //----------------------------------------
        //End of CDataPreset Members
        public bool Bypass_All
        {
            get
            {
                return _Bypass_All;
            }
            set
            {
                // Setting the same value again does nothing, so no duplicate command goes out and
                // the preset is not marked changed.
                if (_Bypass_All != value)
                {
                    _Bypass_All = value;
                    if (!__NoFire) FireCmd((int)EnumAttrType.Bypass_All, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public DataAllPass(CModule module, int n)
            : base(module)
        {
            // Commands stay suppressed while defaults are filled in, so building the object sends
            // nothing; they are enabled again at the end.
            __NoFire = true;

            //data table
            Node.Comm.TField field = DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "", MyNumericDataType.Unsigned32, 0, 0);
            field.EditorEnabled = false;
            field = DataTbl.Fields.AddNumericField("Center Frequence (Hz)", "", MyNumericDataType.Float, 20, 20000);
            field.EditorIncrement = 10.0M;
            field.DecimalCount = 2;
            field = DataTbl.Fields.AddNumericField("Bandwidth (octaves)", "", MyNumericDataType.Float, 0.01f, 4);
            field.EditorIncrement = 0.01M;
            field.DecimalCount = 3;
            //---------------

            N = n;
            BandIndex = 0;
            Band = new string[n];
            Center_Frequence_HZ = new Decimals(n, this, (int)EnumAttrType.Center_Frequence_HZ, DT._float);
            Bandwidth_octaves = new Decimals(n, this, (int)EnumAttrType.Bandwidth_octaves, DT._float);
            Bypass_Band = new Bools(n, this, (int)EnumAttrType.Bypass_Band, DT._bool);
            _Bypass_All = false;
            Channel_Identifier = "";
            ShowDragPoints = true;
            ShowSingleBandCurve = true;

            for (int i = 0; i < n; i++)
            {
                Band[i] = "Band " + (i + 1).ToString();
                Bandwidth_octaves[i] = 0.5M;
                Bypass_Band[i] = false;
                Center_Frequence_HZ[i] = 1000;
            }

            // The masks are built after N is set and start all on, so a fresh preset recalls every
            // value.
            InitMask();

            __NoFire = false;
        }

        //-----------------------------------------------
        public override void ResizeCoreData()
        {
            // The band count is taken from the module prototype; new bands get 0.5 octaves, 1000
            // Hz and the name "Band X".
            int n = Module.ModuleProto.nPara;
            if (N != n)
            {
                //-----------
                BandIndex = 0;
                // BandIndex is reset first so it never points past a shrunken array.
                Util.ResizeTo(ref Band, n, "Band X");
                Bandwidth_octaves.ResizeTo(n, 0.5M);
                Bypass_Band.ResizeTo(n);
                Center_Frequence_HZ.ResizeTo(n, 1000);
                //-----------
                N = n;
            }
        }
        //-----------------------------------------------
        public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;
            
            // N is read before the arrays and written first in WriteDSP; the field order here must
            // match WriteDSP exactly, including the Formal-only fields, or every later value is
            // read from the wrong offset.
            N = rd.ReadInt32();
            // BandIndex, the band names and Channel_Identifier appear in the stream only for
            // Formal reads and writes; other types skip them on both sides.
            if (e.RWType == lbeRWType.Formal)
            {
               BandIndex = rd.ReadInt32();
               Band = ReadWriteHelper.ReadStringArray(rd);
            }
            // Each array reads its own contents through ReadDSP, so N and the arrays can disagree
            // if the stream holds a different count from the one this instance was built with.
            Center_Frequence_HZ.ReadDSP(rd, e);
            Bandwidth_octaves.ReadDSP(rd, e);
            Bypass_Band.ReadDSP(rd, e);
            // Assigning through the property, not the field, fires Bypass_All and marks the preset
            // changed when the loaded value differs from the current one.
            Bypass_All = rd.ReadBoolean();
            if (e.RWType == lbeRWType.Formal)
            {
                Channel_Identifier = rd.ReadString();
            }
            ShowDragPoints = rd.ReadBoolean();
            ShowSingleBandCurve = rd.ReadBoolean();
            
            return true;
        }
        
        //-----------------------------------------------
        public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);
            if (e.RWType == lbeRWType.Formal)
            {
                wt.Write(BandIndex);
                ReadWriteHelper.WriteStringArray(wt, Band);
            }

            Center_Frequence_HZ.WriteDSP(wt, e);
            Bandwidth_octaves.WriteDSP(wt, e);
            Bypass_Band.WriteDSP(wt, e);

            // The backing field is written directly, so saving never fires a command.
            wt.Write(_Bypass_All);
            if (e.RWType == lbeRWType.Formal)
            {
                wt.Write(Channel_Identifier);
            }
            wt.Write(ShowDragPoints);
            wt.Write(ShowSingleBandCurve);

            return true;
        }

        public override string GetInputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            return Channel_Identifier;
        }
        //-----------------------------
        public override string DSPCheckingKey()
        {
            // The band count is part of the key, so for example 4 bands give "AllPass4" after the
            // base key.
            string xkey = "AllPass" + N.ToString();
            return base.DSPCheckingKey() + xkey;
        }
    }
}
