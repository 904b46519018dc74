/*
 * Holds the settings of one high-pass or low-pass filter module: cutoff frequency, filter
 * type/slope string and bypass. It also keeps the module's channel count in step with them. Each
 * property setter sends a real change out through FireCmd and sets PresetValueChanged, unless the
 * inherited __NoFire or __NoPresetValueChanged switch is set. Presets are shallow clones, and
 * their one-element masks decide which values RestoreMeToMain writes back into the main object.
 * Channel layout is not stored here but read from and written to Module.ModuleProto, so
 * ChannelType and ChannelCount only take effect once a module is attached.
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
    class DataHighLowPass : CDataBase //NodeBase
    {
        /// <summary>
        /// Each mask has one element because every parameter here is a single value. A true entry
        /// means RestoreMeToMain copies that value from the preset.
        /// </summary>
        public bool[] Mask_Cutoff_Frequency;
        public bool[] Mask_Filter_Type_Slope;
        public bool[] Mask_Bypass;


        /// <summary>
        /// Upper bound for input and output counts. ChannelCount clamps to it, and setting
        /// MultiChannel means exactly this many channels.
        /// </summary>
        protected const int C_Max_ChannelCount = 8;

        public bool Is48;

        public bool IsHighPass;
        /// <summary>
        /// Allocates the masks and turns them all on, so a new preset restores every parameter
        /// until a mask is cleared.
        /// </summary>
        void InitMask()
        {
            Mask_Cutoff_Frequency = new bool[1];
            Mask_Filter_Type_Slope = new bool[1];
            Mask_Bypass = new bool[1];
            TurnAllMask(true);
        }

        public override void TurnAllMask(bool on)
        {
            Mask_Cutoff_Frequency[0] = on;
            Mask_Filter_Type_Slope[0] = on;
            Mask_Bypass[0] = on;
        }



        #region Preset Mask
        public override CDataBase ClonePresetFromMe()
        {
            // MemberwiseClone copies the mask array references, so CopyMaskFrom then gives the
            // preset the arrays returned by Util.CloneBools instead of the main object's.
            DataHighLowPass dataPreset = (DataHighLowPass)this.MemberwiseClone();
            dataPreset.IsPreset = true;

            dataPreset.CopyMaskFrom(this);

            return dataPreset;
        }
        public override void RestoreMeToMain(CDataBase coredata)
        {
            // Writes only masked values into the main object. It assigns the backing fields
            // directly, so these writes neither call FireCmd nor set PresetValueChanged on the
            // target.
            DataHighLowPass tb = (DataHighLowPass)coredata;

            if (Mask_Cutoff_Frequency[0]) tb._Cutoff_Frequency = Cutoff_Frequency;
            if (Mask_Filter_Type_Slope[0]) tb._Filter_Type_Slope = Filter_Type_Slope;
            if (Mask_Bypass[0]) tb._Bypass = Bypass;
        }

        public override void CopyMaskFrom(CDataBase dataPreset)
        {
            DataHighLowPass obj = (DataHighLowPass)dataPreset;
            Mask_Cutoff_Frequency = Util.CloneBools(obj.Mask_Cutoff_Frequency);
            Mask_Filter_Type_Slope = Util.CloneBools(obj.Mask_Filter_Type_Slope);
            Mask_Bypass = Util.CloneBools(obj.Mask_Bypass);
            MaskOn = obj.MaskOn;
        }
        #endregion Preset Mask

       

        

        #region 屬性

        decimal _Cutoff_Frequency;
        public decimal Cutoff_Frequency
        {
            get
            {
                return _Cutoff_Frequency;
            }
            set
            {
                // Assigning the current value does nothing, so only a real change sends a command
                // or marks the preset as changed.
                if (_Cutoff_Frequency != value)
                {
                    _Cutoff_Frequency = value;
                    if (!__NoFire) FireCmd(2247, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        string _Filter_Type_Slope;
        public string Filter_Type_Slope
        {
            get
            {
                return _Filter_Type_Slope;
            }
            set
            {
                if (_Filter_Type_Slope != value)
                {
                    _Filter_Type_Slope = value;
                    if (!__NoFire) FireCmd(2285, DT._enum_Filter_Type_Slope2, value); 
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

        

        /// <summary>
        /// Text form of ChannelType for editors. Any string other than the Stereo or MultiChannel
        /// name, null included, selects Mono, and the change goes through the ChannelType setter.
        /// </summary>
        public string ChannelTypeString
        {
            get { return ChannelType.ToString(); }
            set
            {
                EnumChannelType oldV = ChannelType;
                EnumChannelType newV = EnumChannelType.Mono;
                if (value == EnumChannelType.Stereo.ToString()) newV = EnumChannelType.Stereo;
                else
                    if (value == EnumChannelType.MultiChannel.ToString())
                        newV = EnumChannelType.MultiChannel;
                    else
                        newV = EnumChannelType.Mono;

                if (oldV != newV)
                {
                    ChannelType = newV;
                }
            }
        }
        public EnumChannelType ChannelType
        {
            // Derived from the module's input count: 2 gives Stereo, 3 to 8 gives MultiChannel,
            // and 1 or anything above 8 gives Mono. With no module it reports Mono.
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
            // Setting a type resizes the module to 1, 2 or 8 inputs and outputs; for example,
            // Stereo on a one-channel module calls ChangeInOutNum(2, 2). The getter already
            // reports MultiChannel for 3 to 7 channels, so setting MultiChannel on a 5-channel
            // module returns early and changes nothing.
            set
            {
                if (Module == null)
                    return;

                EnumChannelType oldV = ChannelType;
                if (oldV == value)
                    return;

                int nIn_old = Module.ModuleProto.nIn;
                int nOut_old = Module.ModuleProto.nOut;

                int nIn_new = 1;
                int nOut_new = 1;

                switch (value)
                {
                    case EnumChannelType.Mono: nIn_new = 1; nOut_new = 1; break;
                    case EnumChannelType.Stereo: nIn_new = 2; nOut_new = 2; break;
                    case EnumChannelType.MultiChannel: nIn_new = C_Max_ChannelCount; nOut_new = C_Max_ChannelCount; break;
                }

                // ChangeInOutNum is called only when a count actually differs, so repeated sets
                // leave the module alone.
                if ((nIn_old != nIn_new) || (nOut_old != nOut_new))
                {
                    Module.ChangeInOutNum(nIn_new, nOut_new);
                }
            }
        }

        public int ChannelCount 
        {
            // Reports the module's input count, or 1 when no module is attached.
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

                // The requested count is clamped to 1..8 and outputs follow inputs. For example,
                // 12 becomes 8 in and 8 out, and 0 becomes 1 and 1.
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
        public DataHighLowPass(CModule module,bool isHighPass ,bool is48)
            : base (module)
        {
            // Firing is off during construction so the defaults below send no commands; it is
            // switched back on at the end.
            __NoFire = true;

            TField fld;

            // The sample rate field is for display only, with its editor disabled.
            fld = DataTbl.Fields.AddNumericField("Sample Rate(S/sec)", "",
                MyNumericDataType.my_int, 0, 0); // Only for show
            fld.EditorEnabled = false;

            fld = DataTbl.Fields.AddNumericField("Cutoff Frequency", "",
                MyNumericDataType.my_float, 20,20000);
            fld.EditorIncrement = 200; 
            fld.DecimalCount = 2;

            fld = DataTbl.Fields.AddNumericField("Channel Type", "",
                MyNumericDataType.my_byte, 0, 0);
            fld.EditorTypeOnPropertyGrid = MyEditorType.Combo;
            // Fills the combo with every EnumChannelType from Mono through MultiChannel, keyed by
            // its integer value.
            for (EnumChannelType ect = EnumChannelType.Mono; ect <= EnumChannelType.MultiChannel; ect++)
            {
                fld.ComboBoxFillItems.Add((int)ect, ect.ToString());
            }

            fld = DataTbl.Fields.AddNumericField("Channel Count", "",
                MyNumericDataType.my_int, 1, C_Max_ChannelCount);

            Is48 = is48;
               
            IsHighPass = isHighPass;
            // High-pass filters start at 80 and low-pass filters at 16000, both inside the
            // 20..20000 range given to the Cutoff Frequency field.
            if (IsHighPass)
                Cutoff_Frequency = 80;
            else 
                Cutoff_Frequency = 16000;
            Filter_Type_Slope = "L-R 12";
            _Bypass = false;
            Channel_Identifier = "";

            InitMask();

            __NoFire = false;
        }

       

        /// <summary>
        /// Reads in the same order WriteDSP writes. Values go through the property setters, so a
        /// changed value fires its command when __NoFire is off. The identifier is present only in
        /// lbeRWType.All streams.
        /// </summary>
        public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e))
                return false;

            Is48 = rd.ReadBoolean();
            IsHighPass = rd.ReadBoolean();

            Cutoff_Frequency = rd.ReadDecimal();
            Filter_Type_Slope = rd.ReadString();
            Bypass = rd.ReadBoolean();
            if (e.RWType == lbeRWType.All)
            {
                Channel_Identifier = rd.ReadString();
            }
            return true;
        }

        /// <summary>
        /// The base result is not checked, and this always returns true.
        /// </summary>
        public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(Is48);
            wt.Write(IsHighPass);

            wt.Write(_Cutoff_Frequency);
            wt.Write(_Filter_Type_Slope);
            wt.Write(_Bypass);
            if (e.RWType == lbeRWType.All)
            {
                wt.Write(Channel_Identifier);
            }
            return true;
        }
        /// <summary>
        /// Appends the module type name to the base key, or nothing when the module or its
        /// prototype is missing.
        /// </summary>
        public override string DSPCheckingKey()
        {
            string Key = "";
            if (Module != null && Module.ModuleProto != null)
            {
                Key = Module.ModuleProto.ModuleType.ToString();
            }
            else
            {
                Key = "";
            }
            return base.DSPCheckingKey() + Key;
        }
        /// <summary>
        /// Passes signal only from an input to the output with the same index; every crossed link
        /// is cancelled.
        /// </summary>
        public override void CheckingLinkSignal(object sender, CCheckSignalArgs e)
        {
            base.CheckingLinkSignal(sender, e);

            if (e.InputLinkIndex == e.OutputLinkIndex)
                e.Cancel = false;
            else
                e.Cancel = true;
        }

        public string Channel_Identifier;
        /// <summary>
        /// Every input and output index returns the same single identifier.
        /// </summary>
        public override string GetInputIdentifier(int nIndex)
        {

            return Channel_Identifier;

        }

        public override string GetOutputIdentifier(int nIndex)
        {

            return Channel_Identifier;

        }

    }
}
