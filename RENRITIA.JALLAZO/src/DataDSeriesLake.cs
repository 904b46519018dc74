/*
 * Holds the editor-side state of a networked amplifier frame module and moves it between the
 * property grid, a binary design stream and a tagged attribute protocol. Most scalar setters skip
 * unchanged values; otherwise they store the value, send a FireCmd with a command id and type tag
 * unless __NoFire is set, and set PresetValueChanged unless __NoPresetValueChanged is set.
 * Per-channel, per-router and logic-pin values live in Bools, Sbytes and Decimals collections that
 * are bound to this object with their own command ids. When the object is not a preset, PackAttrs
 * writes the settings under EnumAttrType ids, and UnpackAttr routes received attributes back
 * through the same setters, decoding the raw amplifier status buffer through SeparateAmpInfo.
 * GetAttributeListBuffer turns groups of attribute ids into the byte list held in AttrbuteList,
 * and the constructor keeps __NoFire true while it assigns defaults, so building the object sends
 * no commands.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using RENRITIA.JALLAZO.Extends;
using RENRITIA.Interfaces;
using DMModuleLib;
using DMModuleLib.DataAccess;
using DMModuleLib.DataAccess.DesignFiles;
using Node;
using PropertyChangingEventArgs = System.ComponentModel.PropertyChangingEventArgs;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Marked serializable, so every instance field except the NonSerialized _bufferWriter is part
    /// of the serialized object state.
    /// </summary>
    [Serializable]
    class DataDSeriesLake : TDataBaseExtend
    {
        /// <summary>
        /// Static, so the counts are shared by every instance. The constructor forces the module's
        /// top and bottom pin counts to these values, and the logic loops in PackAttrs and
        /// UnpackAttr use them as their bounds.
        /// </summary>
        public static int N_LogicIn = 9;
        public static int N_LogicOut = 9;

        /// <summary>
        /// Size of the AttrbuteList buffer: one count byte plus room for 30 four-byte ids, since 1
        /// + 30 × 4 = 121.
        /// </summary>
        public int N_AttributeList_Length = 121;

        /// <summary>
        /// Scratch writer that AttachAttributeToList fills with one group of ids;
        /// GetAttributeListBuffer replaces it before each group, so its contents never carry over
        /// between calls.
        /// </summary>
        [NonSerialized] private TBufferWriter _bufferWriter;

        bool _ShowMains;
        /// <summary>
        /// Change-checked setter: assigning the current value does nothing. A new value fires
        /// CMD_LAKE_SHOWMAINS with a bool tag unless __NoFire is set and marks the preset as
        /// changed unless __NoPresetValueChanged is set. It is also edited as the "Show Mains"
        /// YES/NO property and saved by WriteDSP.
        /// </summary>
        public bool ShowMains
        {
            get => _ShowMains;
            set
            {
                if (_ShowMains != value)
                {
                    _ShowMains = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_SHOWMAINS, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        bool _ShowFramePresets;
        /// <summary>
        /// Same change-checked pattern as ShowMains, under CMD_LAKE_SHOW_FRAME_PRESETS; edited as
        /// "Show Frame Presets" and saved by WriteDSP.
        /// </summary>
        public bool ShowFramePresets
        {
            get => _ShowFramePresets;
            set
            {
                if (_ShowFramePresets != value)
                {
                    _ShowFramePresets = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_SHOW_FRAME_PRESETS, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        bool _ShowInputRoutersAndMixers;
        /// <summary>
        /// Same pattern under CMD_LAKE_SHOW_INPUT_ROUTERS_AND_MIXERS; edited as "Show Input Routers
        /// And Mixers" and saved by WriteDSP.
        /// </summary>
        public bool ShowInputRoutersAndMixers
        {
            get => _ShowInputRoutersAndMixers;
            set
            {
                if (_ShowInputRoutersAndMixers != value)
                {
                    _ShowInputRoutersAndMixers = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_SHOW_INPUT_ROUTERS_AND_MIXERS, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        bool _ShowLoadPilot;
        /// <summary>
        /// Same pattern under CMD_LAKE_SHOW_LOAD_PILOT; edited as "Show Load Pilot" and saved by
        /// WriteDSP.
        /// </summary>
        public bool ShowLoadPilot
        {
            get => _ShowLoadPilot;
            set
            {
                if (_ShowLoadPilot != value)
                {
                    _ShowLoadPilot = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_SHOW_LOAD_PILOT, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        private byte[] _AttrbuteList;
        /// <summary>
        /// The change check compares array references, not contents. Assigning a new array with
        /// identical bytes still fires CMD_LAKE_ATTRIBUTE_LIST, while editing bytes in place
        /// through the getter fires nothing. The layout is the one built by GetAttributeListBuffer:
        /// a count in byte 0, then four-byte ids.
        /// </summary>
        public byte[] AttrbuteList
        {
            get => _AttrbuteList;
            set
            {
                if (_AttrbuteList != value)
                {
                    _AttrbuteList = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_ATTRIBUTE_LIST, DT._Bytes, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;

                    string str = string.Empty;
                    foreach (byte b in value)
                    {
                        if (b != 0)
                            str += b + " ";
                    }
                }
            }
        }
        int _IpAddress;
        /// <summary>
        /// Set from a received Lake_IpAddress attribute, packed as an int, and listed in the Frame
        /// attribute group.
        /// </summary>
        public int IpAddress
        {
            get => _IpAddress;
            set
            {
                if (_IpAddress != value)
                {
                    _IpAddress = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_IPADDRESS, DT._int, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        bool _Connected;
        /// <summary>
        /// Set from a received Lake_Connected attribute and listed in the Frame group.
        /// </summary>
        public bool Connected
        {
            get => _Connected;
            set
            {
                if (_Connected != value)
                {
                    _Connected = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_CONNECTED, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        sbyte _FrameStatus;
        /// <summary>
        /// FrameStatusToString maps 1 to "On", 0 to "Standby" and any other value, negatives
        /// included, to "Off-line".
        /// </summary>
        public sbyte FrameStatus
        {
            get => _FrameStatus;
            set
            {
                if (_FrameStatus != value)
                {
                    _FrameStatus = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_FRAME_STATUS, DT._sbyte, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        protected string _frameLabel;
        /// <summary>
        /// PackAttrs writes this label into a fixed 32-byte string slot.
        /// </summary>
        public string FrameLabel
        {
            get => _frameLabel;
            set
            {
                if (_frameLabel != value)
                {
                    _frameLabel = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_FRAME_LABEL, DT._string, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        int _FrameID_Low;
        /// <summary>
        /// Lower half of the frame id. GetStringFrameID joins it with FrameID_High, and both halves
        /// are saved by WriteDSP and restored by ReadDSP.
        /// </summary>
        public int FrameID_Low
        {
            get => _FrameID_Low;
            set
            {
                if (_FrameID_Low != value)
                {
                    _FrameID_Low = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_FRAME_ID_LOW, DT._int, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        int _FrameID_High;
        /// <summary>
        /// Upper half of the frame id; it is written before FrameID_Low's partner fields in the
        /// design stream and printed first by GetStringFrameID.
        /// </summary>
        public int FrameID_High
        {
            get => _FrameID_High;
            set
            {
                if (_FrameID_High != value)
                {
                    _FrameID_High = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_FRAME_ID_HIGH, DT._int, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        protected string _FirmwareVersion;
        /// <summary>
        /// Packed into a fixed 32-byte string slot, like FrameLabel.
        /// </summary>
        public string FirmwareVersion
        {
            get => _FirmwareVersion;
            set
            {
                if (_FirmwareVersion != value)
                {
                    _FirmwareVersion = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_FIRMWARE_VERSION, DT._string, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        sbyte _Power;
        /// <summary>
        /// Has no equality check, so every assignment fires CMD_LAKE_POWER and marks the preset
        /// changed, even when it repeats the current value. Each received Lake_Power attribute
        /// therefore fires a command.
        /// </summary>
        public sbyte Power
        {
            get => _Power;
            set
            {
                _Power = value;
                if (!__NoFire) FireCmd(TConstant.CMD_LAKE_POWER, DT._sbyte, value);
                if (!__NoPresetValueChanged) PresetValueChanged = true;
            }
        }
        bool _Selected;
        /// <summary>
        /// Has no equality check, like Power, so repeated assignments of the same value each fire
        /// CMD_LAKE_SELECTED.
        /// </summary>
        public bool Selected
        {
            get => _Selected;
            set
            {
                _Selected = value;
                if (!__NoFire) FireCmd(TConstant.CMD_LAKE_SELECTED, DT._bool, value);
                if (!__NoPresetValueChanged) PresetValueChanged = true;
            }
        }
        bool _DualRedundancy;
        /// <summary>
        /// Change-checked flag, set from received attributes and listed in the Frame group.
        /// </summary>
        public bool DualRedundancy
        {
            get => _DualRedundancy;
            set
            {
                if (_DualRedundancy != value)
                {
                    _DualRedundancy = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_DUAL_REDUNDANCY, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        bool _Dante;
        /// <summary>
        /// Change-checked flag, set from received attributes and listed in the Frame group.
        /// </summary>
        public bool Dante
        {
            get => _Dante;
            set
            {
                if (_Dante != value)
                {
                    _Dante = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_DANTE, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        uint _LinkStatus;
        /// <summary>
        /// Stored as uint and read back with GetAttrUIntValue, but fired and packed with the
        /// DT._int tag.
        /// </summary>
        public uint LinkStatus
        {
            get => _LinkStatus;
            set
            {
                if (_LinkStatus != value)
                {
                    _LinkStatus = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_LINKSTATUS, DT._int, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        sbyte _NetworkIPConfig;
        /// <summary>
        /// Change-checked sbyte setting, set from received attributes and listed in the Frame
        /// group.
        /// </summary>
        public sbyte NetworkIPConfig
        {
            get => _NetworkIPConfig;
            set
            {
                if (_NetworkIPConfig != value)
                {
                    _NetworkIPConfig = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_NETWORK_IP_CONFIG, DT._sbyte, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Raw status buffer from a received Lake_AmpInfo attribute and null until one arrives.
        /// SeparateAmpInfo decodes it only when its size equals _AmpInfoBufferrSize.
        /// </summary>
        public TBuffer AmpInfo;
        /// <summary>
        /// One entry per router. Element i maps to attribute id Lake_RouterPriority_1 + i, and
        /// RouterMute follows the same base-plus-index scheme.
        /// </summary>
        public Sbytes RouterPriority;
        public Bools RouterMute;
        /// <summary>
        /// Flat array of N_Mixer × 4 = 16 gains; element i maps to Lake_MixerGain_1 + i.
        /// </summary>
        public Decimals MixerGain;
        /// <summary>
        /// These per-channel arrays are plain fields, not bound collections. SeparateAmpInfo writes
        /// into them without firing any command, and they are never packed.
        /// </summary>
        public sbyte[] PowerChannelsTemperature;
        public sbyte[] PowerChannelsStatus;
        public float[] PowerChannelsGainReduction;
        public float[] PowerChannelsCurrent;
        public float[] PowerChannelsVoltage;
        public float[] PowerChannelsPower;

        /// <summary>
        /// Bound collections that carry per-channel commands; PackAttrs sends them and UnpackAttr
        /// restores them by index.
        /// </summary>
        public Decimals PowerChannelsAttenuation;
        public Bools PowerChannelMute;

        /// <summary>
        /// Raw 16-bit word read from AmpInfo bytes 2–3. SeparateMainsInput derives MainsVoltage and
        /// MainsCurrent from it.
        /// </summary>
        public short MainsInput;
        public float MainsCurrent;
        public int MainsVoltage;
        sbyte _FuseType;
        /// <summary>
        /// FuseTypeToString maps 0, 1 and 2 to names and anything else to "Error".
        /// </summary>
        public sbyte FuseType
        {
            get => _FuseType;
            set
            {
                if (_FuseType != value)
                {
                    _FuseType = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_MAINS_FUSE_TYPE, DT._sbyte, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        sbyte _ActualFuseType;
        /// <summary>
        /// Plain store with no command and no preset flag; in this file it is set only from
        /// received Lake_Mains_ActualFuseType attributes.
        /// </summary>
        public sbyte ActualFuseType
        {
            get => _ActualFuseType;
            set => _ActualFuseType = value;
        }
        decimal _NominalCurrent;
        /// <summary>
        /// Kept as decimal but fired, packed and unpacked with a float tag, so a round trip keeps
        /// only float precision, about seven significant digits.
        /// </summary>
        public decimal NominalCurrent
        {
            get => _NominalCurrent;
            set
            {
                if (_NominalCurrent != value)
                {
                    _NominalCurrent = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_MAINS_NOMINAL_CURRENT, DT._float, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        decimal _ActualCurrent;
        /// <summary>
        /// Plain store with no command, set only from received Lake_Mains_ActualCurrnet attributes.
        /// </summary>
        public decimal ActualCurrent
        {
            get => _ActualCurrent;
            set => _ActualCurrent = value;
        }
        sbyte _PresetSelectedIndex;
        /// <summary>
        /// Unlike most setters, it passes an extra true argument to FireCmd.
        /// </summary>
        public sbyte PresetSelectedIndex
        {
            get => _PresetSelectedIndex;
            set
            {
                if (_PresetSelectedIndex != value)
                {
                    _PresetSelectedIndex = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_FRAMEPRESET_SELECTED_INDEX, DT._sbyte, value, true);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        string _PresetName;
        /// <summary>
        /// Packed into a fixed 64-byte string slot.
        /// </summary>
        public string PresetName
        {
            get => _PresetName;
            set
            {
                if (_PresetName != value)
                {
                    _PresetName = value;
                    if (!__NoFire) FireCmd(TConstant.CMD_LAKE_FRAMEPRESET_PRESET_NAME, DT._string, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }
        sbyte _PresetOperation;
        /// <summary>
        /// Has no equality check and passes the extra true argument to FireCmd, so assigning the
        /// same operation twice fires the command twice.
        /// </summary>
        public sbyte PresetOperation
        {
            get => _PresetOperation;
            set
            {
                _PresetOperation = value;
                if (!__NoFire) FireCmd(TConstant.CMD_LAKE_FRAMEPRESET_PRESET_OPERATION, DT._sbyte, value, true);
                if (!__NoPresetValueChanged) PresetValueChanged = true;
            }
        }

        public int PresetLength = 100;

        /// <summary>
        /// Pilot settings, each with N_Channel entries. For channel i, PackAttrs writes seven ids
        /// in this order: enable, the two readings, the two lower thresholds and then the two upper
        /// thresholds.
        /// </summary>
        public Bools PilotEnable;
        public Decimals PilotReadingTone1;
        public Decimals PilotReadingTone2;
        public Decimals PilotThresholdTone1Lower;
        public Decimals PilotThresholdTone2Lower;
        public Decimals PilotThresholdTone1Upper;
        public Decimals PilotThresholdTone2Upper;
        /// <summary>
        /// Field initializers run before the constructor body, so every array and collection is
        /// sized from these values of 4. Changing a count later does not resize them, while the
        /// pack and unpack loops read the current value.
        /// </summary>
        public int N_Channel = 4;
        public int N_Router = 4;
        public int N_Mixer = 4;
        /// <summary>
        /// Bound collections sized by the static pin counts; ResizeCoreData can later resize them
        /// to the module prototype's counts.
        /// </summary>
        public Bools LogicIn;
        public Bools LogicOut;
        /// <summary>
        /// The only AmpInfo size that SeparateAmpInfo accepts; a buffer of any other size leaves
        /// every decoded field unchanged.
        /// </summary>
        int _AmpInfoBufferrSize = 60;

        /// <summary>
        /// The module is passed to the base class before this body runs, so Module is available for
        /// the pin-count check below.
        /// </summary>
        public DataDSeriesLake(CModule module) : base(module)
        {

            // Suppresses FireCmd during setup, so assigning AttrbuteList through its property and
            // building the bound collections send no commands.
            __NoFire = true;

            _bufferWriter = new TBufferWriter(1024);
            // With only the Frame group this yields 11 ids: byte 0 holds 11, bytes 1–44 hold the
            // ids and bytes 45–120 stay zero.
            AttrbuteList = GetAttributeListBuffer(new DSeriesLakeAttributeType[] { DSeriesLakeAttributeType.Frame});

            // Defaults go straight to the backing fields, bypassing the setters and their preset
            // flag.
            _ShowMains = false;
            _ShowFramePresets = false;
            _ShowInputRoutersAndMixers = false;
            _ShowLoadPilot = false;
            _IpAddress = 0;
            _Connected = false;
            _FrameStatus = 0;
            _frameLabel = "";
            _FrameID_Low = 0;
            _FrameID_High = 0;
            _FirmwareVersion = "";
            _Power = 0;
            _Selected = false;
            _DualRedundancy = false;
            _Dante = false;
            _LinkStatus = 0;
            _NetworkIPConfig = 0;
            AmpInfo = null;

            // Each collection receives this object and a command id, which lets element writes
            // report back under that command.
            PowerChannelsAttenuation = new Decimals(N_Channel, this, TConstant.CMD_LAKE_POWER_CHANNELS_ATTENUATION, DT._float);
            PowerChannelMute = new Bools(N_Channel, this, TConstant.CMD_LAKE_POWER_CHANNELS_MUTE, DT._bool);

            // Temperatures start at 2 rather than 0. A decoded AmpInfo buffer overwrites each
            // entry with a two-bit value from 0 to 3.
            PowerChannelsTemperature = new sbyte[N_Channel];
            for (int i = 0; i < N_Channel; i++)
            {
                PowerChannelsTemperature[i] = 2;
            }
            PowerChannelsStatus = new sbyte[N_Channel];
            PowerChannelsGainReduction = new float[N_Channel];
            PowerChannelsCurrent = new float[N_Channel];
            PowerChannelsVoltage = new float[N_Channel];
            PowerChannelsPower = new float[N_Channel];
            _FuseType = 0;
            _NominalCurrent = 0;
            _PresetSelectedIndex = 0;
            _PresetName = "";
            _PresetOperation = 0;

            RouterPriority = new Sbytes(N_Router, this, TConstant.CMD_LAKE_ROUTERPRIORITY, DT._sbyte);
            RouterMute = new Bools(N_Router, this, TConstant.CMD_LAKE_ROUTERMUTE, DT._bool);
            // Sixteen gains, matching the N_Mixer × 4 bounds used by PackAttrs, UnpackAttr and the
            // attribute list.
            MixerGain = new Decimals(N_Mixer * 4, this, TConstant.CMD_LAKE_MIXERGAIN, DT._float);

            PilotEnable = new Bools(N_Channel, this, TConstant.CMD_LAKE_PILOTENABLE, DT._bool);
            PilotReadingTone1 = new Decimals(N_Channel, this, TConstant.CMD_LAKE_PILOTREADINGTONE1, DT._float);
            PilotReadingTone2 = new Decimals(N_Channel, this, TConstant.CMD_LAKE_PILOTREADINGTONE2, DT._float);
            PilotThresholdTone1Lower = new Decimals(N_Channel, this, TConstant.CMD_LAKE_PILOTTHRESHOLDTONE1LOWER, DT._float);
            PilotThresholdTone2Lower = new Decimals(N_Channel, this, TConstant.CMD_LAKE_PILOTTHRESHOLDTONE2LOWER, DT._float);
            PilotThresholdTone1Upper = new Decimals(N_Channel, this, TConstant.CMD_LAKE_PILOTTHRESHOLDTONE1UPPER, DT._float);
            PilotThresholdTone2Upper = new Decimals(N_Channel, this, TConstant.CMD_LAKE_PILOTTHRESHOLDTONE2UPPER, DT._float);

            LogicIn = new Bools(N_LogicIn, this, TConstant.CMD_LAKE_LOGICIN, DT._bool);
            LogicOut = new Bools(N_LogicOut, this, TConstant.CMD_LAKE_LOGICOUT, DT._bool);

            // Aligns the module's pin counts with the LogicIn and LogicOut sizes, so each logic
            // pin has a matching entry.
            if (Module.nTop != N_LogicIn || Module.nBottom != N_LogicOut)
            {
                Module.nTop = N_LogicIn;
                Module.nBottom = N_LogicOut;
            }

            // From here on, setter changes fire commands again.
            __NoFire = false;
        }

        #region comunication interface
        /// <summary>
        /// Reads the base part first and stops with false if it fails. It then reads two ints and
        /// four bools in exactly the order WriteDSP writes them. Values go through the properties,
        /// so a changed value fires its command unless the caller has set __NoFire.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            FrameID_Low = rd.ReadInt32();
            FrameID_High = rd.ReadInt32();
            
            ShowMains = rd.ReadBoolean();
            ShowFramePresets = rd.ReadBoolean();
            ShowInputRoutersAndMixers = rd.ReadBoolean();
            ShowLoadPilot = rd.ReadBoolean();

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            // The base result is not checked, and this method always returns true.
            base.WriteDSP(wt, e);
            
            // Field order is part of the stream format: FrameID_Low, FrameID_High, then the four
            // Show flags. ReadDSP must read them in this order.
            wt.Write(_FrameID_Low);
            wt.Write(_FrameID_High);
            wt.Write(_ShowMains);
            wt.Write(_ShowFramePresets);
            wt.Write(_ShowInputRoutersAndMixers);
            wt.Write(_ShowLoadPilot);

            return true;
        }

        #endregion comunication interface

        /// <summary>
        /// Every input and output index gets the same label, whatever nIndex is.
        /// </summary>
        public override string GetInputIdentifier(int nIndex)
        {
            return "D-Series Lake";
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            return GetInputIdentifier(nIndex);
        }

        #region Preset
        /// <summary>
        /// For a non-preset object, appends each attribute to mapData through FillAttr, which
        /// advances offsetAttr and attrsDataLen, and increments attrsCount once per attribute. With
        /// the default counts that is 23 scalars + 8 router + 16 mixer + 28 pilot + 8 power-channel
        /// + 18 logic = 101 attributes. The pv buffers and counters are left untouched.
        /// </summary>
        public override int PackAttrs(
            bool isFull,
            ref byte[] mapData,// all properties
            ref byte[] dataPv,// pv data
            ref short attrsCount,
            ref short attrsCountPv,
            ref int offsetAttr,
            ref int offsetAttrPv,
            ref short attrsDataLen,
            ref short attrsDataLenPv)
        {
            // Presets pack nothing here; the whole body runs only when isPre is 0.
            int isPre = IsPreset ? 1 : 0;

            if (isPre == 0)
            {
                FillAttr((int)EnumAttrType.Lake_ShowMain, DT._bool, ShowMains, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_ShowFramePresets, DT._bool, ShowFramePresets, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_ShowInputRoutersAndMixers, DT._bool, ShowInputRoutersAndMixers, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_ShowLoadPilot, DT._bool, ShowLoadPilot, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_AttributeList, DT._Bytes, AttrbuteList, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_FrameID_Low, DT._int, FrameID_Low, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_FrameID_High, DT._int, FrameID_High, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_IpAddress, DT._int, IpAddress, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;

                // Strings use fixed-width slots: 32 bytes for the label and firmware version, and
                // 64 bytes for the preset name.
                FillAttr_FixedString((int)EnumAttrType.Lake_FrameLabel, DT._string, FrameLabel, 32, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr_FixedString((int)EnumAttrType.Lake_FirmwareVersion, DT._string, FirmwareVersion, 32, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;

                FillAttr((int)EnumAttrType.Lake_Connected, DT._bool, Connected, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_FrameStatus, DT._sbyte, FrameStatus, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_Power, DT._sbyte, Power, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_Selected, DT._bool, Selected, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_DualRedundancy, DT._bool, DualRedundancy, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_Dante, DT._bool, Dante, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_LinkStatus, DT._int, LinkStatus, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_NetworkIPConfig, DT._sbyte, NetworkIPConfig, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;

                FillAttr((int)EnumAttrType.Lake_Mains_FuseType, DT._sbyte, FuseType, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_Mains_NominalCurrent, DT._float, NominalCurrent, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;

                FillAttr((int)EnumAttrType.Lake_FramePreset_SelectedIndex, DT._sbyte, PresetSelectedIndex, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr_FixedString((int)EnumAttrType.Lake_FramePreset_PresetName, DT._string, PresetName, 64, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;
                FillAttr((int)EnumAttrType.Lake_FramePreset_PresetOperation, DT._sbyte, PresetOperation, ref mapData, ref offsetAttr, ref attrsDataLen);
                ++attrsCount;

                // Router attributes are interleaved per router: priority i, then mute i.
                for (int i = 0; i < N_Router; ++i)
                {
                    FillAttr((int)EnumAttrType.Lake_RouterPriority_1 + i, DT._sbyte, RouterPriority[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                    FillAttr((int)EnumAttrType.Lake_RouterMute_1 + i, DT._bool, RouterMute[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                }

                // Mixer gains are written in flat index order, ids Lake_MixerGain_1 + 0 to + 15.
                for (int i = 0; i < N_Mixer * 4; ++i)
                {
                    FillAttr((int)EnumAttrType.Lake_MixerGain_1 + i, DT._float, MixerGain[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                }

                // Seven ids per channel, each family's id offset by the channel index.
                for (int i = 0; i < N_Channel; ++i)
                {
                    FillAttr((int)EnumAttrType.Lake_PilotEnable_1 + i, DT._bool, PilotEnable[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                    FillAttr((int)EnumAttrType.Lake_PilotReadingTone1_1 + i, DT._float, PilotReadingTone1[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                    FillAttr((int)EnumAttrType.Lake_PilotReadingTone2_1 + i, DT._float, PilotReadingTone2[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                    FillAttr((int)EnumAttrType.Lake_PilotThresholdTone1Lower_1 + i, DT._float, PilotThresholdTone1Lower[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                    FillAttr((int)EnumAttrType.Lake_PilotThresholdTone2Lower_1 + i, DT._float, PilotThresholdTone2Lower[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                    FillAttr((int)EnumAttrType.Lake_PilotThresholdTone1Upper_1 + i, DT._float, PilotThresholdTone1Upper[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                    FillAttr((int)EnumAttrType.Lake_PilotThresholdTone2Upper_1 + i, DT._float, PilotThresholdTone2Upper[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                }

                // Attenuation and mute alternate for each channel.
                for (int i = 0; i < N_Channel; ++i)
                {
                    FillAttr((int)EnumAttrType.Lake_PowerChannelsAttenuation_1 + i, DT._float, PowerChannelsAttenuation[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;

                    FillAttr((int)EnumAttrType.Lake_PowerChannelsMute_1 + i, DT._bool, PowerChannelMute[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                }

                // Each logic pin is packed under its own id, consecutive from the array's base id.
                for (int i = 0; i < N_LogicIn; ++i)
                {
                    FillAttr((int)EnumAttrType.Lake_LogicIn + i, DT._bool, LogicIn[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                }
                for (int i = 0; i < N_LogicOut; ++i)
                {
                    FillAttr((int)EnumAttrType.Lake_LogicOut + i, DT._bool, LogicOut[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    ++attrsCount;
                }
            }

            // Returns 0 for both preset and non-preset objects.
            return 0;
        }

        /// <summary>
        /// Decodes one attribute starting at attrInfoOffset and routes it to the matching setter or
        /// collection element. Assignments go through the properties, so changed values fire
        /// commands unless __NoFire is set.
        /// </summary>
        public override int UnpackAttr(
             byte[] data,         // all unpack data
             int attrInfoOffset,  // offset of attrInfo
             bool isPrivate       // is preset type or normal type
             )
        {
            // The attribute id is a 16-bit value at attrInfoOffset + AttrOffset_AttrType. It is
            // compared against single EnumAttrType values and against base-plus-count ranges.
            EnumAttrType atype = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + AttrOffset_AttrType);

            // Private attributes are not applied; only the tick count below changes for them.
            if (!isPrivate)
            {
                if (atype == EnumAttrType.Lake_ShowMain)
                {
                    ShowMains = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_ShowFramePresets)
                {
                    ShowFramePresets = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_ShowInputRoutersAndMixers)
                {
                    ShowInputRoutersAndMixers = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_ShowLoadPilot)
                {
                    ShowLoadPilot = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_IpAddress)
                {
                    IpAddress = GetAttrIntValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_Connected)
                {
                    Connected = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_FrameStatus)
                {
                    FrameStatus = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_FrameLabel)
                {
                    FrameLabel = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_FrameID_Low)
                {
                    FrameID_Low = GetAttrIntValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_FrameID_High)
                {
                    FrameID_High = GetAttrIntValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_FirmwareVersion)
                {
                    FirmwareVersion = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_Power)
                {
                    Power = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_Selected)
                {
                    Selected = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_DualRedundancy)
                {
                    DualRedundancy = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_Dante)
                {
                    Dante = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_LinkStatus)
                {
                    LinkStatus = GetAttrUIntValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_NetworkIPConfig)
                {
                    NetworkIPConfig = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_Mains_FuseType)
                {
                    FuseType = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_Mains_ActualFuseType)
                {
                    ActualFuseType = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_Mains_NominalCurrent)
                {
                    NominalCurrent = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_Mains_ActualCurrnet)
                {
                    ActualCurrent = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_FramePreset_SelectedIndex)
                {
                    PresetSelectedIndex = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                }
                else if (atype == EnumAttrType.Lake_FramePreset_PresetName)
                {
                    PresetName = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_RouterPriority_1 && atype < EnumAttrType.Lake_RouterPriority_1 + N_Router)
                {
                    int nIndex = atype - EnumAttrType.Lake_RouterPriority_1;
                    RouterPriority[nIndex] = GetAttrSbyteValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_RouterMute_1 && atype < EnumAttrType.Lake_RouterMute_1 + N_Router)
                {
                    int nIndex = atype - EnumAttrType.Lake_RouterMute_1;
                    RouterMute[nIndex] = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_MixerGain_1 && atype < EnumAttrType.Lake_MixerGain_1 + N_Mixer * 4)
                {
                    int nIndex = atype - EnumAttrType.Lake_MixerGain_1;
                    MixerGain[nIndex] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_PilotEnable_1 && atype < EnumAttrType.Lake_PilotEnable_1 + N_Channel)
                {
                    int nIndex = atype - EnumAttrType.Lake_PilotEnable_1;
                    PilotEnable[nIndex] = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_PilotReadingTone1_1 && atype < EnumAttrType.Lake_PilotReadingTone1_1 + N_Channel)
                {
                    int nIndex = atype - EnumAttrType.Lake_PilotReadingTone1_1;
                    PilotReadingTone1[nIndex] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_PilotReadingTone2_1 && atype < EnumAttrType.Lake_PilotReadingTone2_1 + N_Channel)
                {
                    int nIndex = atype - EnumAttrType.Lake_PilotReadingTone2_1;
                    PilotReadingTone2[nIndex] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_PilotThresholdTone1Lower_1 && atype < EnumAttrType.Lake_PilotThresholdTone1Lower_1 + N_Channel)
                {
                    int nIndex = atype - EnumAttrType.Lake_PilotThresholdTone1Lower_1;
                    PilotThresholdTone1Lower[nIndex] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_PilotThresholdTone2Lower_1 && atype < EnumAttrType.Lake_PilotThresholdTone2Lower_1 + N_Channel)
                {
                    int nIndex = atype - EnumAttrType.Lake_PilotThresholdTone2Lower_1;
                    PilotThresholdTone2Lower[nIndex] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_PilotThresholdTone1Upper_1 && atype < EnumAttrType.Lake_PilotThresholdTone1Upper_1 + N_Channel)
                {
                    int nIndex = atype - EnumAttrType.Lake_PilotThresholdTone1Upper_1;
                    PilotThresholdTone1Upper[nIndex] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_PilotThresholdTone2Upper_1 && atype < EnumAttrType.Lake_PilotThresholdTone2Upper_1 + N_Channel)
                {
                    int nIndex = atype - EnumAttrType.Lake_PilotThresholdTone2Upper_1;
                    PilotThresholdTone2Upper[nIndex] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_PowerChannelsAttenuation_1 && atype < EnumAttrType.Lake_PowerChannelsAttenuation_1 + N_Channel)
                {
                    int nIndex = atype - EnumAttrType.Lake_PowerChannelsAttenuation_1;
                    PowerChannelsAttenuation[nIndex] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_PowerChannelsMute_1 && atype < EnumAttrType.Lake_PowerChannelsMute_1 + N_Channel)
                {
                    int nIndex = atype - EnumAttrType.Lake_PowerChannelsMute_1;
                    PowerChannelMute[nIndex] = GetAttrBoolValue(data, attrInfoOffset);
                } 
                else if (atype == EnumAttrType.Lake_AmpInfo)
                {
                    AmpInfo = GetAttrBufferValue(data, attrInfoOffset);
                    SeparateAmpInfo();
                }
                else if (atype >= EnumAttrType.Lake_LogicIn && atype < EnumAttrType.Lake_LogicIn + N_LogicIn)
                {
                    int n = atype - EnumAttrType.Lake_LogicIn;
                    LogicIn[n] = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (atype >= EnumAttrType.Lake_LogicOut && atype < EnumAttrType.Lake_LogicOut + N_LogicOut)
                {
                    int n = atype - EnumAttrType.Lake_LogicOut;
                    LogicOut[n] = GetAttrBoolValue(data, attrInfoOffset);
                }
            }

            // Runs on every call, including private attributes and ids that match no branch.
            IncreaseTickCount();

            return 0;
        }

        #endregion Preset

        #region property propertyEditor

        /// <summary>
        /// Adds the common module properties, then the four Show flags as "YES"/"NO" strings that
        /// RaiseNotifyPropertyChanged parses back.
        /// </summary>
        public override void CreateProperties()
        {
            CModule m = Module;
            m.CreatePropertiesCommon();

            m.AddProperty("Show Mains", ShowMains ? "YES" : "NO");
            m.AddProperty("Show Frame Presets", ShowFramePresets ? "YES" : "NO");
            m.AddProperty("Show Input Routers And Mixers", ShowInputRoutersAndMixers ? "YES" : "NO");
            m.AddProperty("Show Load Pilot", ShowLoadPilot ? "YES" : "NO");
            
        }

        /// <summary>
        /// Returns early when there is no module. Otherwise it gives each flag a NO/YES combo
        /// editor and locks all four flags while the view is in run mode.
        /// </summary>
        public override void SetPropsEditor()
        {
            if (!HasModule) return;
            var m = Module;
            bool isRunMode = Module.View.RunMode;

            m.SetPropEditorCombo("Show Mains", "combo_NOYES");
            m.SetPropEditorCombo("Show Frame Presets", "combo_NOYES");
            m.SetPropEditorCombo("Show Input Routers And Mixers", "combo_NOYES");
            m.SetPropEditorCombo("Show Load Pilot", "combo_NOYES");

            m.EnableProperty("Show Mains", !isRunMode);
            m.EnableProperty("Show Frame Presets", !isRunMode);
            m.EnableProperty("Show Input Routers And Mixers", !isRunMode);
            m.EnableProperty("Show Load Pilot", !isRunMode);
        }

        /// <summary>
        /// The checks are independent ifs on the property name. Only the exact string "YES" gives
        /// true; any other value, such as "yes", gives false.
        /// </summary>
        public override void RaiseNotifyPropertyChanged(ModulePropertyDescriptor pd)
        {
            if (pd.Name == "Show Mains")
            {
                ShowMains = (string)pd.Value == "YES";
            }
            if (pd.Name == "Show Frame Presets")
            {
                ShowFramePresets = (string)pd.Value == "YES";
            }
            if (pd.Name == "Show Input Routers And Mixers")
            {
                ShowInputRoutersAndMixers = (string)pd.Value == "YES";
            }
            if (pd.Name == "Show Load Pilot")
            {
                ShowLoadPilot = (string)pd.Value == "YES";
            }
        }

        #endregion property propertyeditor

        /// <summary>
        /// Compares the static pin counts with the module prototype's top and bottom counts and
        /// resizes LogicIn and LogicOut when they differ.
        /// </summary>
        public override void ResizeCoreData()
        {
            int n_LogicIn = Module.ModuleProto.nTop;
            int n_LogicOut = Module.ModuleProto.nBottom;
            if (N_LogicIn != n_LogicIn)
            {
                LogicIn.ResizeTo(n_LogicIn, false);
            }
            if (N_LogicOut != n_LogicOut)
            {
                LogicOut.ResizeTo(n_LogicOut, false);
            }
        }

        #region SyncAttries
        /// <summary>
        /// Returns null for a null or empty group list. Otherwise it concatenates each group's ids
        /// after a total-count byte. For example, Frame then Mains gives 11 ids in bytes 1–44, 5
        /// ids in bytes 45–64 and 16 in byte 0. The buffer holds at most 30 ids.
        /// </summary>
        public byte[] GetAttributeListBuffer(DSeriesLakeAttributeType[] listType)
        {
            if (listType == null || listType.Length == 0)
            {
                return null;
            }
            var buffer = new byte[N_AttributeList_Length];
            int offset = 1;
            byte total = 0;
            // Each group is written by a fresh writer from offset 1. Its ids are appended after
            // those of earlier groups and its count is added to byte 0. A fresh writer also
            // replaces the one that is null after deserialization, because that field is not
            // serialized.
            foreach (DSeriesLakeAttributeType type in listType)
            {
                _bufferWriter = new TBufferWriter(1024);
                AttachAttributeToList(type);
                var actualBuffer = _bufferWriter.GetActualBuffer();
                // The copy length assumes four-byte ids: a count of 11 copies 44 bytes, starting
                // after the writer's own count byte.
                int idBytes = actualBuffer[0] * sizeof(int);
                TDesignUtil.BytesCopy(actualBuffer, 1, ref buffer, offset, idBytes);
                offset += idBytes;
                total = (byte)(total + actualBuffer[0]);
            }
            buffer[0] = total;

            return buffer;
        }

        /// <summary>
        /// Writes a count byte at index 0, followed by the group's ids as ints from index 1. With
        /// the default counts, Frame has 11 ids, Mains 5, FramePreset 2, InputRoutersAndMixers 24,
        /// LoadPilot 28 and PowerChannels 9. Any other group writes none.
        /// </summary>
        void AttachAttributeToList(DSeriesLakeAttributeType type)
        {
            _bufferWriter.WriteByte(0, 0); //first index stands for the attribute list count
            int index = 1;
            int move;
            byte count = 0;
            switch (type)
            {
                // Frame status ids: IP address, label, firmware, connection, status, power,
                // selection, redundancy, Dante, link status and network IP config.
                case DSeriesLakeAttributeType.Frame:
                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_IpAddress);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_FrameLabel);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_FirmwareVersion);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_Connected);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_FrameStatus);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_Power);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_Selected);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_DualRedundancy);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_Dante);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_LinkStatus);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_NetworkIPConfig);
                    index += move;
                    count++;

                    break;
                // The Mains group includes Lake_AmpInfo because mains readings are decoded from
                // that buffer.
                case DSeriesLakeAttributeType.Mains:
                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_AmpInfo);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_Mains_FuseType);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_Mains_ActualFuseType);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_Mains_NominalCurrent);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_Mains_ActualCurrnet);
                    index += move;
                    count++;

                    break;

                case DSeriesLakeAttributeType.FramePreset:

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_FramePreset_SelectedIndex);
                    index += move;
                    count++;

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_FramePreset_PresetName);
                    index += move;
                    count++;

                    break;

                // Eight router ids (priority and mute per router), then the 16 mixer gain ids: 24
                // in all.
                case DSeriesLakeAttributeType.InputRoutersAndMixers:
                    for (int i = 0; i < N_Router; i++)
                    {
                        move = _bufferWriter.WriteInt32(index, (int)(EnumAttrType.Lake_RouterPriority_1 + i));
                        index += move;
                        count++;

                        move = _bufferWriter.WriteInt32(index, (int)(EnumAttrType.Lake_RouterMute_1 + i));
                        index += move;
                        count++;
                    }
                    for (int i = 0; i < N_Mixer * 4; i++)
                    {
                        move = _bufferWriter.WriteInt32(index, (int)(EnumAttrType.Lake_MixerGain_1 + i));
                        index += move;
                        count++;
                    }
                    break;

                // Seven pilot ids for each of the four channels, 28 in all, in the same order
                // PackAttrs uses.
                case DSeriesLakeAttributeType.LoadPilot:
                    for (int i = 0; i < N_Channel; i++)
                    {
                        move = _bufferWriter.WriteInt32(index, (int)(EnumAttrType.Lake_PilotEnable_1 + i));
                        index += move;
                        count++;

                        move = _bufferWriter.WriteInt32(index, (int)(EnumAttrType.Lake_PilotReadingTone1_1 + i));
                        index += move;
                        count++;

                        move = _bufferWriter.WriteInt32(index, (int)(EnumAttrType.Lake_PilotReadingTone2_1 + i));
                        index += move;
                        count++;

                        move = _bufferWriter.WriteInt32(index, (int)(EnumAttrType.Lake_PilotThresholdTone1Lower_1 + i));
                        index += move;
                        count++;

                        move = _bufferWriter.WriteInt32(index, (int)(EnumAttrType.Lake_PilotThresholdTone2Lower_1 + i));
                        index += move;
                        count++;

                        move = _bufferWriter.WriteInt32(index, (int)(EnumAttrType.Lake_PilotThresholdTone1Upper_1 + i));
                        index += move;
                        count++;

                        move = _bufferWriter.WriteInt32(index, (int)(EnumAttrType.Lake_PilotThresholdTone2Upper_1 + i));
                        index += move;
                        count++;

                    }
                    break;
                // Lake_AmpInfo again, because channel temperature, status, gain reduction, voltage
                // and power are decoded from it.
                case DSeriesLakeAttributeType.PowerChannels:

                    move = _bufferWriter.WriteInt32(index, (int)EnumAttrType.Lake_AmpInfo);
                    index += move;
                    count++;

                    // Number = N_Channel
                    for (int i = 0; i < N_Channel; i++)
                    {
                        move = _bufferWriter.WriteInt32(index, (int)(EnumAttrType.Lake_PowerChannelsAttenuation_1 + i));
                        index += move;
                        count++;

                        move = _bufferWriter.WriteInt32(index, (int)(EnumAttrType.Lake_PowerChannelsMute_1 + i));
                        index += move;
                        count++;
                    }

                    break;

                default: break;
            }


            // Overwrites the placeholder count once all ids are written; GetAttributeListBuffer
            // reads this byte.
            _bufferWriter.WriteByte(0, count);

        }

        #endregion SyncAttries

        #region helpers

        /// <summary>
        /// Formats both halves as lowercase hex, zero-padded to 8 digits. For example, High 0x1A
        /// and Low 255 give "0000001a:000000ff". A negative half prints as its 32-bit
        /// two's-complement form, so -1 gives "ffffffff".
        /// </summary>
        public virtual string GetStringFrameID()
        {
            const int pad = 8;
            string hi = Convert.ToString(FrameID_High, 16);
            string low = Convert.ToString(FrameID_Low, 16);
            hi = hi.PadLeft(pad, '0');
            low = low.PadLeft(pad, '0');
            return $"{hi}:{low}";
        }

        /// <summary>
        /// Only 1 and 0 have their own names; every other status value reads "Off-line".
        /// </summary>
        public string FrameStatusToString()
        {
            sbyte v = FrameStatus;
            if (v == 1)
                return "On";
            else if (v == 0)
                return "Standby";
            else
                return "Off-line";
        }

        /// <summary>
        /// index must lie in 0..N_Channel-1, or the array access throws IndexOutOfRangeException.
        /// Decoding stores only bit 0, so decoded values are 0 ("Off") or 1 ("On").
        /// </summary>
        public string PowerChannelsStatusToString(int index)
        {
            sbyte v = PowerChannelsStatus[index];
            if (v == 1)
                return "On";
            else if (v == 0)
                return "Off";
            else
                return "Error";
        }

        /// <summary>
        /// Maps the configured fuse type, not ActualFuseType.
        /// </summary>
        public string FuseTypeToString()
        {
            sbyte v = FuseType;
            if (v == 0)
                return "Conservative";
            else if (v == 1)
                return "Fast";
            else if (v == 2)
                return "Universal";
            else
                return "Error";
        }

        /// <summary>
        /// Decodes a 60-byte AmpInfo buffer. The mains word sits at bytes 2–3, and each channel i
        /// occupies an 8-byte slot: a status word at 4 + 8i and single bytes at 8 + 8i, 10 + 8i and
        /// 11 + 8i. For i = 3 the last byte read is 35, which is within the 60-byte buffer.
        /// </summary>
        void SeparateAmpInfo()
        {
            if (AmpInfo == null || AmpInfo.BufferSize != _AmpInfoBufferrSize)
                return;

            var b = AmpInfo.GetBuffer();
            const int baseOffset = 8;
            // BitConverter reads in machine byte order, which is little-endian on common
            // platforms.
            MainsInput = BitConverter.ToInt16(b, 2);

            // Mains values are derived before the channel loop, from the word just read.
            SeparateMainsInput();

            int offset, temp;
            for (int i = 0; i < N_Channel; ++i)
            {
                // Channel 2's status word starts at byte 4 + 16 = 20.
                offset = 4 + (baseOffset * i);
                temp = BitConverter.ToInt32(b, offset);
                // Bits 27–28 give a temperature code from 0 to 3, and bit 0 gives status. A word
                // of 0x10000001 yields temperature 2 and status 1.
                PowerChannelsTemperature[i] = (sbyte)((temp >> 27) & 0x03);
                PowerChannelsStatus[i] = (sbyte)(temp & 1);
                offset = 8 + (baseOffset * i);
                // Gain reduction comes from byte 8 + 8i, status-word bytes aside.
                var v = ByteToLimiterFloatValue(b[offset]);
                PowerChannelsGainReduction[i] = v;
                offset = 10 + (baseOffset * i);
                // Voltage and power use the same byte-to-float formula at offsets 10 + 8i and 11 +
                // 8i.
                v = ByteToVoltageFloatValue(b[offset]);
                PowerChannelsVoltage[i] = v;
                offset = 11 + (baseOffset * i);
                v = ByteToPowerFloatValue(b[offset]);

                PowerChannelsPower[i] = v;

            }
        }

        /// <summary>
        /// Uses the low byte of MainsInput for voltage and bits 1–8 for current; the two fields
        /// share bits 1–7.
        /// </summary>
        void SeparateMainsInput()
        {
            int mains = MainsInput & 0xff;
            // Because mains is at most 255, the min returns mains and (mains − 275) / 6 is
            // negative, so it is clamped to 0. The formula reduces to max(0, mains − 43): for
            // example 230 gives 187, and 40 gives 0.
            MainsVoltage = Math.Max(0, Math.Min(mains, 275) + Math.Max(0, (mains - 275) / 6) - 43);
            // Shifting right by one and masking with 0xff picks bits 1–8. The mask also removes
            // sign-extension bits of a negative short.
            var v = (MainsInput >> 1) & 0xff;
            MainsCurrent = GetPSUMainsCurrent(v);

        }

        sbyte SetPowerChannelsStatus(byte value)
        {
            if (value >= (byte)(255) || !(value > 0))
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Scales one byte to a non-positive value in tenths: 25 gives −2.5, and 255 gives −25.5.
        /// </summary>
        float ByteToLimiterFloatValue(byte b)
        {
            float v = (float)Convert.ToDecimal(b);
            return (float)(v * -0.1f);
        }

        /// <summary>
        /// Maps 0..255 onto −127.5..0 in half steps: 200 gives −27.5, and 255 gives 0.
        /// </summary>
        float ByteToVoltageFloatValue(byte b)
        {
            float v = (float)Convert.ToDecimal(b);
            return v / 2f - 127.5f;
        }

        /// <summary>
        /// Same mapping as ByteToVoltageFloatValue: 0 gives −127.5, and 255 gives 0.
        /// </summary>
        float ByteToPowerFloatValue(byte b)
        {
            float v = (float)Convert.ToDecimal(b);
            return v / 2f - 127.5f;
        }

        /// <summary>
        /// n is 128.5, so the result is (128.5 / 256) × (b − 1), about 0.502 per step. For example,
        /// b = 201 gives about 100.39, b = 1 gives 0, and b = 0 gives about −0.502.
        /// </summary>
        float GetPSUMainsCurrent(int b)
        {
            float a = 0f;
            float N = 127.5f;
            float n = N - a + 1f;
            float d = 256f;
            return a + ((n / d) * (b - 1));
        }
        #endregion helpers

    }
}
