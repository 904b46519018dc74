/*
 * Holds one leveler channel's response time, threshold and bypass, each kept in a private field. A
 * property setter acts only when the value changes. It then fires a device command unless __NoFire
 * is set, and marks the preset as changed unless __NoPresetValueChanged is set. A preset is a
 * memberwise copy with its own mask arrays, and RestoreMeToMain copies the masked values back into
 * the main object. ReadDSP and WriteDSP share one field order, with the label and identifier
 * present only in Full mode.
 */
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

namespace IXRATOR {
[Serializable]
    class DataLeveler : CDataBase {
        /// <summary>
        /// Each mask has a single entry, and a true entry lets RestoreMeToMain copy that value from
        /// the preset.
        /// </summary>
        public bool[] Mask_Response_Time_ms, Mask_Threshold_dB, Mask_Bypass;   // Masking flag of Functional parameter
        decimal _Response_Time_ms;
        decimal _Threshold_dB;
        bool _Bypass;
        public string Meter_Label, Channel_Identifier;
        public float Status;
        
        void InitMask() {
            Mask_Response_Time_ms = new bool[1];
            Mask_Threshold_dB = new bool[1];
            Mask_Bypass = new bool[1];
            TurnAllMask(true);
        }

        public override void TurnAllMask(bool on) {
            Mask_Response_Time_ms[0] = on;
            Mask_Threshold_dB[0] = on;
            Mask_Bypass[0] = on;
        }

        public override CDataBase ClonePresetFromMe()
        {
            // The value fields are plain values, so the memberwise copy already holds its own
            // copies, and only the masks need separate arrays.
            DataLeveler cd = (DataLeveler)MemberwiseClone();

            cd.IsPreset = true;
            cd.CopyMaskFrom(this);
            return cd;
        }

        public override void RestoreMeToMain(CDataBase coredata) {
            DataLeveler cd = (DataLeveler)coredata;
            // Response time and threshold are written to the backing fields, so no command fires
            // and PresetValueChanged is not set for them. Bypass goes through its setter and may
            // do both.
            if (Mask_Response_Time_ms[0]) cd._Response_Time_ms = Response_Time_ms;
            if (Mask_Threshold_dB[0]) cd._Threshold_dB = Threshold_dB;
            if (Mask_Bypass[0]) cd.Bypass = Bypass;
        }
        
        public override void CopyMaskFrom(CDataBase dataPreset) {
            DataLeveler cd = (DataLeveler)dataPreset;
            Mask_Response_Time_ms = Util.CloneBools(cd.Mask_Response_Time_ms);
            Mask_Threshold_dB = Util.CloneBools(cd.Mask_Threshold_dB);
            Mask_Bypass = Util.CloneBools(cd.Mask_Bypass);
            MaskOn = cd.MaskOn;
        }

        // 0
        public decimal Response_Time_ms {
            get { return _Response_Time_ms; }
            set {
                // Assigning the current value does nothing, so repeated writes send no command.
                if (_Response_Time_ms != value) {
                    _Response_Time_ms = value;
                    if (!__NoFire) FireCmd((int)EnumAttrType.Response_Time_ms, DT._float, value);   // 3401 0D49
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        // 1
        public decimal Threshold_dB {
            get { return _Threshold_dB; }
            set {
                if (_Threshold_dB != value) {
                    _Threshold_dB = value;
                    if (!__NoFire) FireCmd((int)EnumAttrType.Threshold_dB, DT._float, value);   // 3474 0D92
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        // 2
        public bool Bypass {
            get { return _Bypass; }
            set {
                if (_Bypass != value) {
                    _Bypass = value;
                    if (!__NoFire) FireCmd((int)EnumAttrType.Bypass, DT._bool, value);    // 74   004A
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

       
        public DataLeveler(CModule module)
            : base(module) {
            // __NoFire blocks commands while the defaults are set, though the defaults below go
            // straight to the backing fields.
            __NoFire = true;

            // Functional parameter defintion
            Node.Comm.TField numeric = DataTbl.Fields.AddNumericField("Response Time (ms)", "", MyNumericDataType.UFPT16, 0.1F, 40000F);
            // The increment and decimal count apply to the response time field, which spans 0.1 to
            // 40000.
            numeric.EditorIncrement = 1;
            numeric.DecimalCount = 1;
            // The threshold field spans -60 to 24.
            numeric = DataTbl.Fields.AddNumericField("Threshold (dBu)", "", MyNumericDataType.UFPT16, -60, 24F);

            // Initalize value
            _Response_Time_ms = 1000;
            _Threshold_dB = 0;
            _Bypass = false;
            // This yields "Chan 0".
            Meter_Label = "Chan " + 0.ToString();
            Channel_Identifier = "";
            Status = 0;

            InitMask();
            __NoFire = false;
        }

        public override bool ReadDSP(BinaryReader rd, CReadArgs e) {
            if (!base.ReadDSP(rd, e)) return false;

            // Values go through the setters, so a changed value may fire a command and mark the
            // preset as changed.
            Response_Time_ms = rd.ReadDecimal();    //0
            Threshold_dB = rd.ReadDecimal();        //1
            Bypass = rd.ReadBoolean();              //2

            if (e.RWType == lbeRWType.Full) {
                Meter_Label = rd.ReadString();
                Channel_Identifier = rd.ReadString();
            }
            // Status comes after the Full-only strings and is read in every mode, which matches
            // WriteDSP.
            Status = rd.ReadSingle();
            return true;
        }
        
        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e) {
            base.WriteDSP(wt, e);
           
            // Writes the backing fields in the order ReadDSP expects.
            wt.Write(_Response_Time_ms);
            wt.Write(_Threshold_dB);
            wt.Write(_Bypass);

            if (e.RWType == lbeRWType.Full) {
                wt.Write(Meter_Label);
                wt.Write(Channel_Identifier);
            }

            wt.Write(Status);
            return true;
        }

        /// <summary>
        /// Every index gets the same identifier, so the result does not depend on nIndex.
        /// </summary>
        public override string GetInputIdentifier(int nIndex) {
            return Channel_Identifier;
        }

        public override string GetOutputIdentifier(int nIndex) {
            return GetInputIdentifier(nIndex);
        }

    } // of DataLeveler
} // of namespace
