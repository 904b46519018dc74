/*
 * Holds the settings of a leveler module, namely response time in ms, threshold in dB and bypass,
 * applied to all of the module's channels at once. Each scalar setter fires a command and marks
 * the preset changed on a real change, unless the inherited switches block it. The channel count
 * lives on the module prototype: ChannelType is read-only here, and ChannelCount resizes the
 * module, clamped to 1..8. Status keeps one float per channel, starting at float.MinValue, and is
 * rebuilt whenever ResizeCoreData sees the count change.
 */
using System;
using System.Linq;
using RENRITIA.Utils;
using Node;

using Node.Comm;
using RENRITIA.Interfaces;

namespace RENRITIA.JALLAZO
{
    [Serializable]
    class DataLeveler : CDataBase //NodeBase
    {
        /// <summary>
        /// One-element masks, since each parameter is a single value for the whole module.
        /// </summary>
        public bool[] Mask_Response_Time_ms;
        public bool[] Mask_Threshold_dB;
        public bool[] Mask_Bypass;


        protected const int C_Max_ChannelCount = 8;

        void InitMask()
        {
            Mask_Response_Time_ms = new bool[1];
            Mask_Threshold_dB = new bool[1];
            Mask_Bypass = new bool[1];

            TurnAllMask(true);
        }

        public override void TurnAllMask(bool on)
        {
            Mask_Response_Time_ms[0] = on;
            Mask_Threshold_dB[0] = on;
            Mask_Bypass[0] = on;

        }



        #region Preset Mask
        public override CDataBase ClonePresetFromMe()
        {
            DataLeveler dataPreset = (DataLeveler)this.MemberwiseClone();
            dataPreset.IsPreset = true;

            // CopyMaskFrom re-creates the mask arrays so the preset does not share them with the
            // main object.
            dataPreset.CopyMaskFrom(this);

            return dataPreset;
        }
        public override void RestoreMeToMain(CDataBase coredata)
        {
            DataLeveler tb = (DataLeveler)coredata;

            // Response time and threshold go straight into the backing fields. Bypass goes through
            // its property, so restoring it can fire the bypass command and set PresetValueChanged
            // on the target.
            if (Mask_Response_Time_ms[0]) tb._Response_Time_ms = Response_Time_ms;
            if (Mask_Threshold_dB[0]) tb._Threshold_dB = Threshold_dB;
            if (Mask_Bypass[0]) tb.Bypass = Bypass;
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataLeveler obj = (DataLeveler)dataPreset;
            Mask_Response_Time_ms = Util.CloneBools(obj.Mask_Response_Time_ms);
            Mask_Threshold_dB = Util.CloneBools(obj.Mask_Threshold_dB);
            Mask_Bypass = Util.CloneBools(obj.Mask_Bypass);
            MaskOn = obj.MaskOn;
        }
        #endregion Preset Mask

        #region 屬性

        decimal _Response_Time_ms;
        public decimal Response_Time_ms
        {
            get
            {
                return _Response_Time_ms;
            }
            set
            {
                // Equal values are ignored, so repeated sets cause no command traffic.
                if (_Response_Time_ms != value)
                {
                    _Response_Time_ms = value;
                    if (!__NoFire) FireCmd(3401, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        decimal _Threshold_dB;
        public decimal Threshold_dB
        {
            get
            {
                return _Threshold_dB;
            }
            set
            {
                if (_Threshold_dB != value)
                {
                    _Threshold_dB = value;
                    if (!__NoFire) FireCmd(3474, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        bool _Bypass;
        public bool Bypass
        {
            get
            {
                return _Bypass;
            }
            set
            {
                if (_Bypass != value)
                {
                    _Bypass = value;
                    if (!__NoFire) FireCmd(74, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public EnumChannelType ChannelType
        {
            // Two inputs report Stereo and 3 to 8 report MultiChannel; one input, more than 8, or
            // no module reports Mono.
            get
            {
                if (Module == null)
                    return EnumChannelType.Mono;

                int nIn = Module.ModuleProto.nIn;
                if (nIn == 2)
                    return EnumChannelType.Stereo;
                else if ((nIn >= 3) && (nIn <= C_Max_ChannelCount))
                    return EnumChannelType.MultiChannel;
                else
                    return EnumChannelType.Mono;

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

                int nIn_old = Module.ModuleProto.nIn;
                int nOut_old = Module.ModuleProto.nOut;

                // Clamped to 1..8 with outputs equal to inputs; for example, 10 becomes 8 in and 8
                // out.
                int nIn_new = value;
                if (nIn_new < 1) nIn_new = 1;
                if (nIn_new > C_Max_ChannelCount) nIn_new = C_Max_ChannelCount;

                int nOut_new = nIn_new;

                if ((nIn_old != nIn_new) || (nOut_old != nOut_new))
                {
                    Module.ChangeInOutNum(nIn_new, nOut_new);
                }
            }
        }


        #endregion 屬性
        public DataLeveler(CModule module)
            : base (module)
        {
            __NoFire = true;

            TField fld;
            
            // The response time field spans 0.1 to 40000 with step 1 and one decimal; the
            // threshold field spans -60 to +24.
            fld = DataTbl.Fields.AddNumericField("Response Time (ms)", "",
                MyNumericDataType.my_float, 0.1f,40000);
            fld.EditorIncrement = 1; 
            fld.DecimalCount =1;

            fld = DataTbl.Fields.AddNumericField("Threshold (dBu)", "",
                MyNumericDataType.my_float, -60, +24);
 
             // Defaults are written to the backing fields, which call no FireCmd whatever __NoFire
             // holds.
             _Response_Time_ms = 1000;
            _Threshold_dB = 0;
            _Bypass = false;
            Meter_Label = "Chan " + (0);
            Channel_Identifier = "Input";
            Output_Identifier = "Output";

            // Without a module ChannelCount is 1, so Status starts with one entry.
            int n = ChannelCount;
            Status = new float[n];
            for (int i = 0; i < n; i++)
            {
                Status[i] = float.MinValue;
            }

            InitMask();

            __NoFire = false;
        }

        


        public override void ResizeCoreData()
        {
            // Runs the base resize first, then replaces Status only when its length differs from
            // the channel count. The new array is filled with float.MinValue, so earlier readings
            // are dropped.
            base.ResizeCoreData();

            int currentSize = Status.Length;
            int newSize = ChannelCount;
            if (currentSize != newSize)
            {
                Status = new float[newSize];
                for (int i = 0; i < newSize; i++)
                {
                    Status[i] = float.MinValue;
                }
            }
        }

        public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            // The order must match WriteDSP, and the three label strings come only in
            // lbeRWType.All streams.
            if (!base.ReadDSP(rd, e))
                return false;

            Response_Time_ms = rd.ReadDecimal();
            Threshold_dB = rd.ReadDecimal();
            Bypass = rd.ReadBoolean();
            if (e.RWType == lbeRWType.All)
            {
                Meter_Label = rd.ReadString();
                Channel_Identifier = rd.ReadString();
                Output_Identifier = rd.ReadString(); 
            }
            return true;
        }

        public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(_Response_Time_ms);
            wt.Write(_Threshold_dB);
            wt.Write(_Bypass);
            if (e.RWType == lbeRWType.All)
            {
                wt.Write(Meter_Label);
                wt.Write(Channel_Identifier);
                wt.Write(Output_Identifier);
            }
            return true;
        }


        public string Meter_Label;
        public float[] Status;
        public string Channel_Identifier = "";
        public string Output_Identifier = "";

        public override string GetInputIdentifier(int nIndex)
        {
            // For Stereo, index 0 appends " Left" to the identifier and any other index appends "
            // Right". For MultiChannel, index 2 appends " Channel 3". Mono returns the identifier
            // unchanged, so with the defaults stereo input 1 is "Input Right".
            EnumChannelType ct = ChannelType;
            switch (ct)
            {
                case EnumChannelType.Stereo:
                    if (nIndex == 0)
                        return Channel_Identifier + " Left";
                    else
                        return Channel_Identifier + " Right";                    
                case EnumChannelType.MultiChannel:
                    string strSub = " Channel " + ((nIndex + 1).ToString());
                    return Channel_Identifier + strSub;
            }
            return Channel_Identifier;
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            // Uses the same naming as the inputs, built on Output_Identifier, so stereo output 0
            // is "Output Left".
            EnumChannelType ct = ChannelType;
            string sFix = Output_Identifier;
            switch (ct)
            {
                case EnumChannelType.Stereo:
                    if (nIndex == 0)
                        return sFix + " Left";
                    else
                        return sFix + " Right";
                case EnumChannelType.MultiChannel:
                    string strSub = " Channel " + ((nIndex + 1).ToString());
                    return sFix + strSub;
            }
            return sFix;
        }
        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);

            // Signal passes only between matching input and output indexes.
            if (e.InputLinkIndex == e.OutputLinkIndex)
                e.Cancel = false;
            else
                e.Cancel = true;
        }


       

       

        
    }
}
