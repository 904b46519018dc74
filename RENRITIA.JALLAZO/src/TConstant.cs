namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Attribute codes of the D-Series Lake block under the names DataDSeriesLake sends them by;
    /// each is the EnumAttrType code of the same setting (the first code of a per-channel range).
    /// </summary>
    public static class TConstant
    {
        public const int CMD_LAKE_SHOWMAINS = (int)EnumAttrType.Lake_ShowMain;
        public const int CMD_LAKE_SHOW_FRAME_PRESETS = (int)EnumAttrType.Lake_ShowFramePresets;
        public const int CMD_LAKE_SHOW_INPUT_ROUTERS_AND_MIXERS = (int)EnumAttrType.Lake_ShowInputRoutersAndMixers;
        public const int CMD_LAKE_SHOW_LOAD_PILOT = (int)EnumAttrType.Lake_ShowLoadPilot;
        public const int CMD_LAKE_ATTRIBUTE_LIST = (int)EnumAttrType.Lake_AttributeList;
        public const int CMD_LAKE_IPADDRESS = (int)EnumAttrType.Lake_IpAddress;
        public const int CMD_LAKE_CONNECTED = (int)EnumAttrType.Lake_Connected;
        public const int CMD_LAKE_FRAME_STATUS = (int)EnumAttrType.Lake_FrameStatus;
        public const int CMD_LAKE_FRAME_LABEL = (int)EnumAttrType.Lake_FrameLabel;
        public const int CMD_LAKE_FRAME_ID_LOW = (int)EnumAttrType.Lake_FrameID_Low;
        public const int CMD_LAKE_FRAME_ID_HIGH = (int)EnumAttrType.Lake_FrameID_High;
        public const int CMD_LAKE_FIRMWARE_VERSION = (int)EnumAttrType.Lake_FirmwareVersion;
        public const int CMD_LAKE_POWER = (int)EnumAttrType.Lake_Power;
        public const int CMD_LAKE_SELECTED = (int)EnumAttrType.Lake_Selected;
        public const int CMD_LAKE_DUAL_REDUNDANCY = (int)EnumAttrType.Lake_DualRedundancy;
        public const int CMD_LAKE_DANTE = (int)EnumAttrType.Lake_Dante;
        public const int CMD_LAKE_LINKSTATUS = (int)EnumAttrType.Lake_LinkStatus;
        public const int CMD_LAKE_NETWORK_IP_CONFIG = (int)EnumAttrType.Lake_NetworkIPConfig;
        public const int CMD_LAKE_MAINS_FUSE_TYPE = (int)EnumAttrType.Lake_Mains_FuseType;
        public const int CMD_LAKE_MAINS_NOMINAL_CURRENT = (int)EnumAttrType.Lake_Mains_NominalCurrent;
        public const int CMD_LAKE_FRAMEPRESET_SELECTED_INDEX = (int)EnumAttrType.Lake_FramePreset_SelectedIndex;
        public const int CMD_LAKE_FRAMEPRESET_PRESET_NAME = (int)EnumAttrType.Lake_FramePreset_PresetName;
        public const int CMD_LAKE_FRAMEPRESET_PRESET_OPERATION = (int)EnumAttrType.Lake_FramePreset_Operation;
        public const int CMD_LAKE_POWER_CHANNELS_ATTENUATION = (int)EnumAttrType.Lake_Power_Attenuation;
        public const int CMD_LAKE_POWER_CHANNELS_MUTE = (int)EnumAttrType.Lake_Power_Mute;
        public const int CMD_LAKE_ROUTERPRIORITY = (int)EnumAttrType.Lake_IRAM_RouterPriority;
        public const int CMD_LAKE_ROUTERMUTE = (int)EnumAttrType.Lake_IRAM_RouterInputMute;
        public const int CMD_LAKE_MIXERGAIN = (int)EnumAttrType.Lake_IRAM_MixerGain;
        public const int CMD_LAKE_PILOTENABLE = (int)EnumAttrType.Lake_LoadPilot_Enable;
        public const int CMD_LAKE_PILOTREADINGTONE1 = (int)EnumAttrType.Lake_LoadPilot_Reading_Tone1;
        public const int CMD_LAKE_PILOTREADINGTONE2 = (int)EnumAttrType.Lake_LoadPilot_Reading_Tone2;
        public const int CMD_LAKE_PILOTTHRESHOLDTONE1LOWER = (int)EnumAttrType.Lake_LoadPilot_Threshold_Tone1_Lower;
        public const int CMD_LAKE_PILOTTHRESHOLDTONE2LOWER = (int)EnumAttrType.Lake_LoadPilot_Threshold_Tone2_Lower;
        public const int CMD_LAKE_PILOTTHRESHOLDTONE1UPPER = (int)EnumAttrType.Lake_LoadPilot_Threshold_Tone1_Upper;
        public const int CMD_LAKE_PILOTTHRESHOLDTONE2UPPER = (int)EnumAttrType.Lake_LoadPilot_Threshold_Tone2_Upper;
        public const int CMD_LAKE_LOGICIN = (int)EnumAttrType.Lake_LogicIn;
        public const int CMD_LAKE_LOGICOUT = (int)EnumAttrType.Lake_LogicOut;
    }
}
