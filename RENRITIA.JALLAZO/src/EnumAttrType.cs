using System;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /*
     * [适用于DM8500]属性
     */
    public enum EnumAttrType
    {
        #region 基本属性

        ///<summary>
        /// 未知
        ///</summary>
        Attr_Unknown = 0x0000,

        #endregion 基本属性

        #region 模块内部属性

        ///<summary>
        /// AEC_Enabled
        ///</summary>
        AEC_Enabled = 0x0001,
        ///<summary>
        /// Allocated To Unit
        ///</summary>
        AllocatedToUnit = 0x0021,
        ///<summary>
        /// Ambient Identifier
        ///</summary>
        Ambient_Identifier = 0x0022,
        ///<summary>
        /// Ambient Label
        ///</summary>
        Ambient_Label = 0x0023,
        ///<summary>
        /// Ambient Level
        ///</summary>
        Ambient_Level = 0x0024,
        ///<summary>
        /// Ambient Mute
        ///</summary>
        Ambient_Mute = 0x0025,
        ///<summary>
        /// Ambient Response Time
        ///</summary>
        Ambient_Response_Time = 0x0026,
        ///<summary>
        /// Ambient Threshold
        ///</summary>
        Ambient_Threshold = 0x0027,
        ///<summary>
        /// Attack Time (ms)
        ///</summary>
        Attack_Time_ms = 0x0028,
        ///<summary>
        /// Bandwidth (octaves)
        ///</summary>
        Bandwidth_octaves = 0x0029,
        ///<summary>
        /// Bus
        ///</summary>
        Bus = 0x0049,
        ///<summary>
        /// Bypass
        ///</summary>
        Bypass = 0x004A,
        ///<summary>
        /// Bypass All
        ///</summary>
        Bypass_All = 0x006A,
        ///<summary>
        /// Bypass Band
        ///</summary>
        Bypass_Band = 0x006B,
        ///<summary>
        /// Center Frequence (Hz)
        ///</summary>
        Center_Frequence_HZ = 0x008B,
        ///<summary>
        /// Channel
        ///</summary>
        Channel = 0x00AB,
        ///<summary>
        /// Channel 1 Delay
        ///</summary>
        Channel_1_Delay = 0x00AC,
        ///<summary>
        /// Channel 1 Delay State
        ///</summary>
        Channel_1_Delay_State = 0x03AC,
        ///<summary>
        /// Channel 1 Direct Output
        ///</summary>
        Channel_1_Direct_Output = 0x03CC,
        ///<summary>
        /// Channel 1 Gate Hold Time (ms)
        ///</summary>
        Channel_1_Gate_Hold_Time_ms = 0x03EC,
        ///<summary>
        /// Channel 1 Identifier
        ///</summary>
        Channel_1_Identifier = 0x040C,
        ///<summary>
        /// Channel 1 Level dB
        ///</summary>
        Channel_1_Level_dB = 0x042C,
        ///<summary>
        /// Channel 1 Level State
        ///</summary>
        Channel_1_Level_State = 0x072C,
        ///<summary>
        /// Channel 1 Manual
        ///</summary>
        Channel_1_Manual = 0x074C,
        ///<summary>
        /// Channel 1 NOM Gain Enable
        ///</summary>
        Channel_1_NOM_Gain_Enable = 0x076C,
        ///<summary>
        /// Channel 1 Off Attenuation (dB)
        ///</summary>
        Channel_1_Off_Attenuation_dB = 0x078C,
        ///<summary>
        /// Channel 1 State
        ///</summary>
        Channel_1_State = 0x07AC,
        ///<summary>
        /// Channel Identifier
        ///</summary>
        Channel_Identifier = 0x07CC,
        ///<summary>
        /// Channel Label
        ///</summary>
        Channel_Label = 0x07EC,
        ///<summary>
        /// Command ID
        ///</summary>
        Command_ID = 0x080C,
        ///<summary>
        /// Command String
        ///</summary>
        Command_String = 0x082C,
        ///<summary>
        /// Compression Ratio
        ///</summary>
        Compression_Ratio = 0x084C,
        ///<summary>
        /// Control Identifier
        ///</summary>
        Control_Identifier = 0x084D,
        ///<summary>
        /// Country
        ///</summary>
        Country = 0x086D,
        ///<summary>
        /// Crossover Cutoff Frequency
        ///</summary>
        Crossover_Cutoff_Frequency = 0x086E,
        ///<summary>
        /// Crossover Filter Type and Slope
        ///</summary>
        Crossover_Filter_Type_Slope = 0x0874,
        ///<summary>
        /// Crossover Output
        ///</summary>
        Crossover_Output = 0x087A,
        ///<summary>
        /// Crossover Output Level dB
        ///</summary>
        Crossover_Output_Level_dB = 0x087E,
        ///<summary>
        /// Crossover Output Polarity
        ///</summary>
        Crossover_Output_Polarity = 0x0882,
        ///<summary>
        /// Ctrl In Identifier
        ///</summary>
        Ctrl_In_Identifier = 0x0886,
        ///<summary>
        /// Ctrl Out 1 Identifier
        ///</summary>
        Ctrl_Out_1_Identifier = 0x08A6,
        ///<summary>
        /// Ctrl Out  Identifier
        ///</summary>
        Ctrl_Out_Identifier = 0x08C6,
        ///<summary>
        /// Cutoff Frequency
        ///</summary>
        Cutoff_Frequency = 0x08C7,
        ///<summary>
        /// Delay Time (ms)
        ///</summary>
        Delay_Time_ms = 0x08C8,
        ///<summary>
        /// Delay_value
        ///</summary>
        Delay_value = 0x08C9,
        ///<summary>
        /// Ducking Level dB
        ///</summary>
        Ducking_Level_dB = 0x08CA,
        ///<summary>
        /// Enable Logic In
        ///</summary>
        Enable_Logic_In = 0x08CB,
        ///<summary>
        /// Enable Logic Out
        ///</summary>
        Enable_Logic_Out = 0x08CC,
        ///<summary>
        /// Filter Gain dB
        ///</summary>
        Filter_Gain_dB = 0x08CD,
        ///<summary>
        /// Filter Type and Slope
        ///</summary>
        Filter_Type_Slope = 0x08ED,
        ///<summary>
        /// Fix All Bands
        ///</summary>
        Fix_All_Bands = 0x08EE,
        ///<summary>
        /// Fix Band
        ///</summary>
        Fix_Band = 0x090E,
        ///<summary>
        /// Fixed In Unit
        ///</summary>
        Fixed_In_Unit = 0x092E,
        ///<summary>
        /// Frequency (Hz)
        ///</summary>
        Frequency_HZ = 0x092F,
        ///<summary>
        /// FullScale dBu
        ///</summary>
        FullScale_dBu = 0x0930,
        ///<summary>
        /// Gain Label
        ///</summary>
        Gain_Label = 0x0950,
        ///<summary>
        /// Gain Ratio
        ///</summary>
        Gain_Ratio = 0x0951,
        ///<summary>
        /// Hold Time (ms)
        ///</summary>
        Hold_Time_ms = 0x0952,
        ///<summary>
        /// Indefinite Peak Hold
        ///</summary>
        Indefinite_Peak_Hold = 0x0972,
        ///<summary>
        /// Indefinite RMS Hold
        ///</summary>
        Indefinite_RMS_Hold = 0x0992,
        ///<summary>
        /// Input
        ///</summary>
        Input = 0x09B2,
        ///<summary>
        /// Input Gain dB
        ///</summary>
        Input_Gain_dB = 0x09D2,
        ///<summary>
        /// Input Identifier
        ///</summary>
        Input_Identifier = 0x09F2,
        ///<summary>
        /// Input Level dB
        ///</summary>
        Input_Level_dB = 0x0A12,
        ///<summary>
        /// InstanceID
        ///</summary>
        InstanceID = 0x0A32,
        ///<summary>
        /// Invert
        ///</summary>
        Invert = 0x0A33,
        ///<summary>
        /// Invert Label
        ///</summary>
        Invert_Label = 0x0A53,
        ///<summary>
        /// Invert Logic In
        ///</summary>
        Invert_Logic_In = 0x0A73,
        ///<summary>
        /// Invert Logic Out
        ///</summary>
        Invert_Logic_Out = 0x0A74,
        ///<summary>
        /// Inverted
        ///</summary>
        Inverted = 0x0A75,
        ///<summary>
        /// Label
        ///</summary>
        Label = 0x0A95,
        ///<summary>
        /// Level dB
        ///</summary>
        Level_dB = 0x0A96,
        ///<summary>
        /// Level dBu
        ///</summary>
        Level_dBu = 0x0AB6,
        ///<summary>
        /// Level Inc Dec (dB)
        ///</summary>
        Level_Inc_Dec_dB = 0x0AB7,
        ///<summary>
        /// Level Label
        ///</summary>
        Level_Label = 0x0AD7,
        ///<summary>
        /// LMH Enabled
        ///</summary>
        LMH_Enabled = 0x0AF7,
        ///<summary>
        /// Logic Out Follows Channel
        ///</summary>
        Logic_Outs_Follow = 0x0B17,
        ///<summary>
        /// Low Pass Frequency
        ///</summary>
        Low_Pass_Frequency = 0x0B18,
        ///<summary>
        /// Max Depth dB
        ///</summary>
        Max_Depth_dB = 0x0B19,
        ///<summary>
        /// Maximum
        ///</summary>
        Maximum = 0x0B39,
        ///<summary>
        /// Maximum Gain
        ///</summary>
        Maximum_Gain = 0x0B59,
        ///<summary>
        /// Meter Label
        ///</summary>
        Meter_Label = 0x0B5A,
        ///<summary>
        /// Mic Logic
        ///</summary>
        Mic_Logic = 0x0B7A,
        ///<summary>
        /// Minimum
        ///</summary>
        Minimum = 0x0B7B,
        ///<summary>
        /// Minimum Gain
        ///</summary>
        Minimum_Gain = 0x0B9B,
        ///<summary>
        /// Mix Identifier
        ///</summary>
        Mix_Identifier = 0x0B9C,
        ///<summary>
        /// Mix Level
        ///</summary>
        Mix_Level = 0x0B9D,
        ///<summary>
        /// Mix Output
        ///</summary>
        Mix_Output = 0x0B9E,
        ///<summary>
        /// Mix Sense
        ///</summary>
        Mix_Sense = 0x0B9F,
        ///<summary>
        /// Mute
        ///</summary>
        Mute = 0x0BA0,
        ///<summary>
        /// Mute Label
        ///</summary>
        Mute_Label = 0x0BA1,
        ///<summary>
        /// Muted
        ///</summary>
        Muted = 0x0BC1,
        ///<summary>
        /// Noise Reduction
        ///</summary>
        Noise_Reduction = 0x0BE1,
        ///<summary>
        /// Non linear processing
        ///</summary>
        Non_linear_processing = 0x0BE9,
        ///<summary>
        /// Off Delay (ms)
        ///</summary>
        Off_Delay_ms = 0x0BF1,
        ///<summary>
        /// OML Enabled
        ///</summary>
        OML_Enabled = 0x0C11,
        ///<summary>
        /// OML Max Open Mics
        ///</summary>
        OML_Max_Open_Mics = 0x0C31,
        ///<summary>
        /// On Delay (ms)
        ///</summary>
        On_Delay_ms = 0x0C51,
        ///<summary>
        /// Output
        ///</summary>
        Output = 0x0C71,
        ///<summary>
        /// Output 1 Level dB
        ///</summary>
        Output_1_Level_dB = 0x0C91,
        ///<summary>
        /// Output Identifier
        ///</summary>
        Output_Identifier = 0x0CB1,
        ///<summary>
        /// Output Level dB
        ///</summary>
        Output_Level_dB = 0x0CD1,
        ///<summary>
        /// Password Level
        ///</summary>
        Password_Level = 0x0CD7,
        ///<summary>
        /// Meter Peak Hold Enable
        ///</summary>
        Peak_Hold = 0x0CD8,
        ///<summary>
        /// Phantom Power
        ///</summary>
        Phantom_Power = 0x0CF8,
        ///<summary>
        /// Preset Button
        ///</summary>
        Preset_Button = 0x0D02,
        ///<summary>
        /// Program Identifier
        ///</summary>
        Program_Identifier = 0x0D22,
        ///<summary>
        /// Program Label
        ///</summary>
        Program_Label = 0x0D23,
        ///<summary>
        /// Program Level
        ///</summary>
        Program_Level = 0x0D24,
        ///<summary>
        /// Program Mute
        ///</summary>
        Program_Mute = 0x0D25,
        ///<summary>
        /// Program Response Time
        ///</summary>
        Program_Response_Time = 0x0D26,
        ///<summary>
        /// Program Threshold
        ///</summary>
        Program_Threshold = 0x0D27,
        ///<summary>
        /// Ramp Rate (ms)
        ///</summary>
        Ramp_Rate_ms = 0x0D28,
        ///<summary>
        /// Release Time (ms)
        ///</summary>
        Release_Time_ms = 0x0D48,
        ///<summary>
        /// Response Time (ms)
        ///</summary>
        Response_Time_ms = 0x0D49,
        ///<summary>
        /// RMS Hold
        ///</summary>
        RMS_Hold = 0x0D4A,
        ///<summary>
        /// Router  On
        ///</summary>
        Router_On = 0x0D6A,
        ///<summary>
        /// Sense Identifier
        ///</summary>
        Sense_Identifier = 0x0D8A,
        ///<summary>
        /// Sense Level
        ///</summary>
        Sense_Level = 0x0D8B,
        ///<summary>
        /// Sense Level dB
        ///</summary>
        Sense_Level_dB = 0x0D8C,
        ///<summary>
        /// Start Frequency (Hz)
        ///</summary>
        Start_Frequency_HZ = 0x0D8D,
        ///<summary>
        /// Stop Frequency (Hz)
        ///</summary>
        Stop_Frequency_HZ = 0x0D8E,
        ///<summary>
        /// Sweep
        ///</summary>
        Sweep = 0x0D8F,
        ///<summary>
        /// Sweep Interval
        ///</summary>
        Sweep_Interval = 0x0D90,
        ///<summary>
        /// Synchronize crossovers
        ///</summary>
        Synchronize_crossovers = 0x0D91,
        ///<summary>
        /// Threshold dB
        ///</summary>
        Threshold_dB = 0x0D92,
        ///<summary>
        /// Time
        ///</summary>
        Time = 0x0DB2,
        ///<summary>
        /// Time Interval
        ///</summary>
        Time_Interval = 0x0DB3,
        ///<summary>
        /// Units
        ///</summary>
        Units = 0x0DB4,
        ///<summary>
        /// Width
        ///</summary>
        Width_1 = 0x0DB5,
        #endregion 模块内部属性
        #region UI属性

        ///<summary>
        /// Left
        ///</summary>
        Left = 0x0DD5,
        ///<summary>
        /// Top
        ///</summary>
        Top = 0x0DD6,
        ///<summary>
        /// Width
        ///</summary>
        Width = 0x0DD7,
        ///<summary>
        /// Height
        ///</summary>
        Height = 0x0DD8,
        ///<summary>
        /// Text
        ///</summary>
        Text = 0x0DD9,
        ///<summary>
        /// FontName
        ///</summary>
        FontName = 0x0DDA,
        ///<summary>
        /// FontSize
        ///</summary>
        FontSize = 0x0DDB,
        ///<summary>
        /// FontUnit
        ///</summary>
        FontUnit = 0x0DDC,
        ///<summary>
        /// FontGdiCharSet
        ///</summary>
        FontGdiCharSet = 0x0DDD,
        ///<summary>
        /// FontGdiVerticalFont
        ///</summary>
        FontGdiVerticalFont = 0x0DDE,
        ///<summary>
        /// FontStyle 0000000000000HIU
        ///</summary>
        FontStyle = 0x0DDF,
        ///<summary>
        /// BackColor
        ///</summary>
        BackColor = 0x0DE0,
        ///<summary>
        /// TextColor
        ///</summary>
        TextColor = 0x0DE1,
        ///<summary>
        /// BorderColor
        ///</summary>
        BorderColor = 0x0DE2,
        ///<summary>
        /// BorderWidth
        ///</summary>
        BorderWidth = 0x0DE3,
        ///<summary>
        /// ForeColor
        ///</summary>
        ForeColor = 0x0DE4,
        ///<summary>
        /// TextAlignment
        ///</summary>
        TextAlignment = 0x0DE5,
        #endregion UI属性

        #region 新增属性

        ///<summary>
        /// Echo Detect
        ///</summary>
        Echo_Detect = 0x0DE6,

        ///<summary>
        /// Echo Path Changed
        ///</summary>
        Echo_Path_Changed = 0x0DE7,

        ///<summary>
        /// Min Threshold
        ///</summary>
        Min_Threshold_1 = 0x0DE8,

        /// <summary>
        /// Horizon_Align 0500-2 DSP(DM841)
        /// </summary>
        AlignHorizontal = 0x0DF0,

        /// <summary>
        /// The values in this enum are the codes exchanged with the hardware, so an existing value
        /// must never be renumbered or reused. A new attribute takes an unused value and must not
        /// overlap a reserved gap.
        /// </summary>
        Logic_1 = 0x0DF1,

        /// <summary>
        /// Source Selection Module's logic out command.
        /// </summary>
        Selected_Source = 0x0E11,

        /// <summary>
        /// Meter Module's logic out command.
        /// </summary>
        RMS_Status = 0x0E12,

        /// <summary>
        /// Meter Module's logic out command.
        /// </summary>
        Peak_Status = 0x0E13,

        /// <summary>
        /// Meter Module's logic out command.
        /// </summary>
        SigPresent_Status = 0x0E14,

        /// <summary>
        /// AEC Module's logic out command.
        /// </summary>
        AEC_Status_1 = 0x0E15,

        /// <summary>
        /// The gap from AEC_Status_1 (0x0E15) up to this value leaves eight codes, 0x0E15 through
        /// 0x0E1C, for the AEC status entries.
        /// </summary>
        GALRELOR_Peak_Status = 0x0E1D,

        /// <summary>
        /// Leveler Dynamic Module's logic out command, based on v4.3
        /// </summary>
        Leveler_Status = 0x0E1E,

        /// <summary>
        /// CompLimiter Dynamic Module's logic out command, based on v4.3
        /// </summary>
        CompLimiter_Status = 0x0E1F,

        /// <summary>
        /// NoiseGate Dynamic Module's logic out command, based on v4.3
        /// </summary>
        NoiseGate_Status = 0x0E20,

        /// <summary>
        /// ANC Dynamic Module's logic out command, based on v4.3
        /// </summary>
        ANC_Status = 0x0E21,

        /// <summary>
        /// LevelGain's logic out command, based on v4.3
        /// </summary>
        LevelRamp_Status = 0x0E22,

        /// <summary>
        /// Feedback's logic out command, based on v4.3
        /// </summary>
        Feedback_Status = 0x0E23,

        /// <summary>
        /// Feedback's logic out command, based on v4.3
        /// </summary>
        Feedback_ResetAll = 0x0E24,

        /// <summary>
        /// LogicMeter's logic out command, based on v4.3
        /// </summary>
        LogicMeter_Status = 0x0E25,

        /// <summary>
        /// MasterMute's logic out command, based on v4.3
        /// </summary>
        Mute_Status = 0x0E26,

        /// <summary>
        /// Dante identifier
        /// </summary>
        GPIO_ID = 0x0E27,

        /// <summary>
        /// ModuleType, AttrType and Number each take a single consecutive code. The gap from
        /// GPIO_ID (0x0E27) up to here keeps six codes reserved.
        /// </summary>
        ModuleType = 0x0E2D,

        AttrType = 0x0E2E,

        Number = 0x0E2F,

        USB_Input_Status = 0x0E30,

        USB_Output_Status = 0x0E31,

        MaskOn = 0x0E32,

        SourceSelection_Status = 0x0E33,

        InstanceTag = 0x0E34,

        /// <summary>
        /// The CP8000 module type, instance ID and attribute type each take a block of six codes.
        /// For example, CP8000_ModuleType covers 0x0E35 through 0x0E3A before CP8000_InstanceID
        /// starts.
        /// </summary>
        CP8000_ModuleType = 0x0E35,

        CP8000_InstanceID = 0x0E3B,

        CP8000_AttrType = 0x0E41,

        CP8000_Select = 0x0E47,

        RC_WallLogic = 0x0E48,

        RC_SourceLogic = 0x0E49,

        RC_CellData = 0x0E4A,

        RC_RoomCount = 0x0E4B,

        /// <summary>
        /// The RC_ names and groups step by 0x20, which leaves 32 codes each, presumably one per
        /// room. RC_WallRoomIDs takes 0x40 codes before RC_WallState.
        /// </summary>
        RC_RoomName = 0x0E4C,

        RC_RoomGroup = 0x0E6C,

        RC_GroupUsed = 0x0E8C,

        RC_WallCount = 0x0E8D,

        RC_WallRoomIDs = 0x0E8E,

        RC_WallState = 0x0ECE,

        RC_MuteIn = 0x0ED0,

        RC_LevelIn = 0x0EF0,

        RC_LevelInMin = 0x0F10,

        RC_LevelInMax = 0x0F30,

        RC_MuteOut = 0x0F50,

        RC_LevelOut = 0x0F51,

        RC_LevelOutMin = 0x0F71,

        RC_LevelOutMax = 0x0F91,

        RC_Source = 0x0FB1,

        RC_MuteSource = 0x0FD1,

        RC_LevelSource = 0x0FD2,

        RC_LevelSourceMin = 0x0FF2,

        RC_LevelSourceMax = 0x1012,

        RC_Source_Identifier = 0x1032,

        RC_Status = 0x1036,

        RC_AutomixerInstanceID = 0x1037,

        AGC_Target_Level = 0x1038,

        AGC_Minimum_Threshold = 0x1039,

        AGC_Hold_Time = 0x103A,

        AGC_Maximum_Attenuation = 0x103B,

        AGC_Maximum_Gain = 0x103C,

        AGC_Maximum_Gain_Adjustment_Rate = 0x103D,

        AGC_Limiter = 0x103E,

        AGC_Speech = 0x103F,

        AGC_Minimum_SNR = 0x1040,

        AGC_Status = 0x1041,

        AGC_SideChain_Identifier = 0x1042,

        GSAutoM_Gain_Resp_Time = 0x1043,

        GSAutoM_Mic_Isolation = 0x1044,

        GSAutoM_Mix_Muted = 0x1045,

        GSAutoM_Mix_Level = 0x1046,

        GSAutoM_Mix_LevelMax = 0x1047,

        GSAutoM_Mix_LevelMin = 0x1048,

        /// <summary>
        /// Each GSAutoM_ per-input attribute steps by 0x20 (32 codes), indexed by input from its
        /// base value.
        /// </summary>
        GSAutoM_Input_Muted = 0x1049,

        GSAutoM_State = 0x1069,

        GSAutoM_DirectOutput_Muted = 0x1089,

        GSAutoM_DirectOutput_Level = 0x10A9,

        GSAutoM_DirectOutput_LevelMax = 0x10C9,

        GSAutoM_DirectOutput_LevelMin = 0x10E9,

        GSAutoM_Status = 0x1109,

        CPE8000_DeviceName = 0x110A,

        CPE8000_SelectText = 0x110B,

        CPE8000_Select = 0x110C,

        CPE8000_ItemCount = 0x110D,

        /// <summary>
        /// Each CPE8000_ per-item attribute from ItemName onward reserves 0x20 codes, one per item
        /// index.
        /// </summary>
        CPE8000_ItemName = 0x110E,

        CPE8000_ModuleType = 0x112E,

        CPE8000_InstanceID = 0x114E,

        CPE8000_AttrType = 0x116E,

        CPE8000_LogicIndex = 0x118E,

        CPE8000_Level = 0x11AE,

        CPE8000_LevelMin = 0x11CE,

        CPE8000_LevelMax = 0x11EE,

        CPE8000_LevelPercent = 0x120E,

        CPE8000_LevelDataType = 0x122E,

        CPE8000_LevelDataLen = 0x124E,

        Command_Trigger = 0x126E,

        AEC_Number = 0x126F,

        AEC_IsDM8000Input = 0x128F,

        CP8000_MuteAfterStart = 0x12AF,

        Dante_Channel_Number = 0x12B0,

        EQ_Channel_Type = 0x12B1,

        #region CommandString

        /// <summary>
        /// serial port destination type
        /// </summary>
        CmdStr_DestinationType = 0x12B2,

        /// <summary>
        /// type of serial port
        /// </summary>
        CmdStr_SerialPortType = 0x12B3,

        /// <summary>
        /// type of protocol
        /// </summary>
        CmdStr_ProtocolType = 0x12B4,

        /// <summary>
        /// IP address(string)
        /// </summary>
        CmdStr_ServerAddrStr = 0x12B5,

        /// <summary>
        /// IP address(IPv4 struct)
        /// </summary>
        CmdStr_ServerAddrIp4 = 0x12B6,

        /// <summary>
        /// Remote Port
        /// </summary>
        CmdStr_RemotePort = 0x12B7,

        /// <summary>
        /// Local Port
        /// </summary>
        CmdStr_LocalPort = 0x12B8,

        /// <summary>
        /// Auto connect or not
        /// </summary>
        CmdStr_AutoConnect = 0x12B9,

        /// <summary>
        /// Connect status
        /// </summary>
        CmdStr_ConnectStatus = 0x12BA,

        /// <summary>
        /// Connect log
        /// </summary>
        CmdStr_ConnectLog = 0x12BB,

        /// <summary>
        /// Array count of expected response string
        /// </summary>
        CmdStr_ExpectedResponseCount = 0x12BC,

        /// <summary>
        /// Buffer of expected responses
        /// </summary>
        CmdStr_ExpectedResponseBuffer = 0x12BD,

        /// <summary>
        /// The string coding method, such as ASCII, Unicode, UTF-8
        /// </summary>
        CmdStr_Encoding = 0x12BE,

        /// <summary>
        /// Expected serial number
        /// </summary>
        CmdStr_SequenceExpected = 0x12DE,

        /// <summary>
        /// Actual serial number
        /// </summary>
        CmdStr_SequenceResponse = 0x12FE,

        /// <summary>
        /// Expected response ID
        /// </summary>
        CmdStr_ExpectedResponseId = 0x131E,

        /// <summary>
        /// Expected issue ID
        /// </summary>
        CmdStr_ExpectedCmdId = 0x133E,

        /// <summary>
        /// Expected response string
        /// </summary>
        CmdStr_ExpectedResponseStr = 0x135E,

        /// <summary>
        /// Expected logic out port
        /// </summary>
        CmdStr_ExpectedLogicOutPort = 0x137E,

        // Names DataCommandExtend uses (through MyCmd) for codes above.
        CmdStr_CommandID = Command_ID,
        CmdStr_CommandString = Command_String,
        CmdStr_CommandStringEncoding = CmdStr_Encoding,
        CmdStr_ExpectedResponseString = CmdStr_ExpectedResponseStr,
        CmdStr_ExpectedLogicOutPortIndex = CmdStr_ExpectedLogicOutPort,
        C_FIRST_CMD_TRIGGER = Command_Trigger,

        #endregion CommandString
        #endregion 新增属性
        #region 扩展属性
        //注意:以下属性是C#端的扩展,但是不向硬件转化
        //以下属性值设置在方法FireCmd()的负责人中:目前目标是使FireCmd()只进行与硬件打交道的工作,其他的工作放在外面!!!
        ///<summary>
        /// 第一个属性起始值.
        ///</summary>
        FireCmd_Attr_Start=0x2711,
        /// <summary>
        /// Instance ID, the only external expositions ID, for users to use.
        /// </summary>
        ModuleInstanceID = 0x271F,

        /// <summary>
        /// 模块实例的Tag
        /// </summary>
        ModuleInstanceTag = 0x2720,

        /// <summary>
        /// 模块实例的Tag的描述
        /// </summary>
        ModuleInstanceText = 0x2721,

        /// <summary>
        /// AEC语音识别延迟时间(单位ms)
        /// </summary>
        AEC_ERL = 0x2722,

        /// <summary>
        /// AEC语音识别提高的数值(单位dB)
        /// </summary>
        AEC_ERLE = 0x2742,

        /// <summary>
        /// AEC语音识别的Attack Time(单位ms)
        /// </summary>
        AEC_TER = 0x2762,

        /// <summary>
        /// 处于AEC模块输入端的Ref信号值。
        /// </summary>
        AEC_Ref = 0x2782,

        /// <summary>
        /// 处于AEC模块输入端的Mic信号值
        /// </summary>
        AEC_Mic = 0x27A2,

        /// <summary>
        /// 处于AEC模块输出端的Out信号值
        /// </summary>
        AEC_Out = 0x27C2,

        /// <summary>
        /// AEC声音特征检测
        /// </summary>
        AEC_EchoDetect = 0x27E2,

        /// <summary>
        /// AEC声定特征改变
        /// </summary>
        AEC_EchoPathChanged = 0x2802,

        /// <summary>
        /// Array 1 Status
        /// </summary>
        Array_1_Status = 0x2822,

        /// <summary>
        /// Array 2 Status
        /// </summary>
        Array_2_Status = 0x2842,

        /// <summary>
        /// Array 3 Status
        /// </summary>
        Array_3_Status = 0x2862,

        /// <summary>
        /// Array 4 Status
        /// </summary>
        Array_4_Status = 0x2882,

        /// <summary>
        /// Everything from FireCmd_Attr_Start (0x2711) up to Status_Attr_Start is a client-side
        /// extension and is not sent to the hardware.
        /// </summary>
        ActiveIndex = 0x28A2,

        ShowDragPoints = 0x28A3,

        ShowSingleBandCurve = 0x28A4,

        FloatValueWithUnit = 0x28A5,

        /// <summary>
        /// The MusicPlr_ values are consecutive single codes. Inserting one in the middle would
        /// shift the codes that follow it if they were written implicitly, which is why each one
        /// carries an explicit value.
        /// </summary>
        MusicPlr_AutoReconnect = 0x28A6,

        MusicPlr_cmd_diskinfo = 0x28A7,

        MusicPlr_cmd_add = 0x28A8,

        MusicPlr_cmd_crop = 0x28A9,

        MusicPlr_cmd_play_current = 0x28AA,

        MusicPlr_cmd_del = 0x28AB,

        MusicPlr_cmd_play = 0x28AC,

        MusicPlr_cmd_next = 0x28AD,

        MusicPlr_cmd_prev = 0x28AE,

        MusicPlr_cmd_pause = 0x28AF,

        MusicPlr_cmd_pause_if_playing = 0x28B0,

        MusicPlr_cmd_toggle = 0x28B1,

        MusicPlr_cmd_cdprev = 0x28B2,

        MusicPlr_cmd_stop = 0x28B3,

        MusicPlr_cmd_seek = 0x28B4,

        MusicPlr_cmd_seek_through = 0x28B5,

        MusicPlr_cmd_clear = 0x28B6,

        MusicPlr_cmd_outputs = 0x28B7,

        MusicPlr_cmd_enable = 0x28B8,

        MusicPlr_cmd_disable = 0x28B9,

        MusicPlr_cmd_toggle_output = 0x28BA,

        MusicPlr_cmd_update = 0x28BB,

        MusicPlr_cmd_lsplaylists = 0x28BC,

        MusicPlr_cmd_playlist = 0x28BD,

        MusicPlr_cmd_listall = 0x28BE,

        MusicPlr_cmd_ls = 0x28BF,

        MusicPlr_cmd_load = 0x28C0,

        MusicPlr_cmd_save = 0x28C1,

        MusicPlr_cmd_rm = 0x28C2,

        MusicPlr_cmd_playlistadd = 0x28C3,

        MusicPlr_cmd_playlistdelete = 0x28C4,

        MusicPlr_cmd_playlistclear = 0x28C5,

        MusicPlr_cmd_playlistmove = 0x28C6,

        MusicPlr_cmd_playlistrename = 0x28C7,

        MusicPlr_cmd_playlast = 0x28C8,

        MusicPlr_Repeat = 0x28C9,

        MusicPlr_Random = 0x28CA,

        MusicPlr_SingleSongMode = 0x28CB,

        MusicPlr_Sequence = 0x28CC,

        MusicPlr_ElapsedPercent = 0x28CD,

        MusicPlr_MpdItemList = 0x28CE,

        MusicPlr_Volume = 0x28CF,

        MusicPlr_Queue_Length = 0x28D0,

        MusicPlr_Queue_Version = 0x28D1,

        MusicPlr_State = 0x28D2,

        MusicPlr_Crossfade = 0x28D3,

        MusicPlr_MixrampDb = 0x28D4,

        MusicPlr_MixrampDelay = 0x28D5,

        MusicPlr_Song_Pos = 0x28D6,

        MusicPlr_Song_ID = 0x28D7,

        MusicPlr_Next_Song_Pos = 0x28D8,

        MusicPlr_Next_Song_ID = 0x28D9,

        MusicPlr_Elapsed_Time = 0x28DA,

        MusicPlr_Elapsed_Ms = 0x28DB,

        MusicPlr_Total_Time = 0x28DC,

        MusicPlr_Kbit_Rate = 0x28DD,

        MusicPlr_Update_ID = 0x28DE,

        MusicPlr_Error = 0x28DF,

        MusicPlr_AudioFormat_Sample_Rate = 0x28E0,

        MusicPlr_AudioFormat_Bits = 0x28E1,

        MusicPlr_AudioFormat_Channels = 0x28E2,

        MusicPlr_AudioFormat_reserved0 = 0x28E3,

        MusicPlr_AudioFormat_reserved1 = 0x28E4,

        MusicPlr_FileFormat = 0x28E5,

        MusicPlr_BitRate = 0x28E6,

        MusicPlr_SampleRate = 0x28E7,

        MusicPlr_RecordTime = 0x28E8,

        MusicPlr_Prefix = 0x28E9,

        MusicPlr_AvailableDiskSize = 0x28EA,

        MusicPlr_RecordSeconds = 0x28EB,

        MusicPlr_TotalDiskSize = 0x28EC,

        MusicPlr_FileName = 0x28ED,

        MusicPlr_IncludeDate = 0x28EE,

        MusicPlr_IncludeTime = 0x28EF,

        MusicPlr_IncludeSequence = 0x28F0,

        MusicPlr_TotalSizeLimit = 0x28F1,

        MusicPlr_SequenceNumber = 0x28F2,

        /// <summary>
        /// These two values must stay equal to CalendarTriggerCount and CalendarLogicOutState in
        /// EnumCalendarAttrType, which use 0x28F3 and 0x28F4.
        /// </summary>
        Calendar_TriggerCount = 0x28F3,

        Calendar_LogicOutState = 0x28F4,

        /// <summary>
        /// This is the start of the plugin range. The Lake_ and KonneKT_ attributes sit after this
        /// value.
        /// </summary>
        Plugin_Attr_Start = 0x2AF7,

        Lake_ShowMain = 0x2AF8,

        Lake_ShowFramePresets = 0x2AF9,

        Lake_ShowInputRoutersAndMixers = 0x2AFA,

        Lake_ShowLoadPilot = 0x2AFB,

        Lake_FrameID_High = 0x2AFC,

        Lake_FrameID_Low = 0x2AFD,

        Lake_Connected = 0x2AFE,

        Lake_IpAddress = 0x2AFF,

        Lake_FrameStatus = 0x2B00,

        Lake_FrameLabel = 0x2B01,

        Lake_FrameID = 0x2B02,

        Lake_FirmwareVersion = 0x2B03,

        Lake_Power = 0x2B04,

        Lake_Selected = 0x2B05,

        Lake_DualRedundancy = 0x2B06,

        Lake_Dante = 0x2B07,

        Lake_LinkStatus = 0x2B08,

        Lake_NetworkIPConfig = 0x2B09,

        Lake_AmpInfo = 0x2B0A,

        /// <summary>
        /// Lake_Power_Mute and Lake_Power_Attenuation each reserve 0x20 codes. The IRAM mixer gain
        /// reserves 0x300 (768) codes before Lake_LoadPilot_Enable.
        /// </summary>
        Lake_Power_Mute = 0x2B0B,

        Lake_Power_Attenuation = 0x2B2B,

        Lake_Mains_Input = 0x2B4B,

        Lake_Mains_FuseType = 0x2B4C,

        Lake_Mains_ActualFuseType = 0x2B4D,

        Lake_Mains_NominalCurrent = 0x2B4E,

        Lake_Mains_ActualCurrnet = 0x2B4F,

        Lake_FramePreset_SelectedIndex = 0x2B50,

        Lake_FramePreset_PresetName = 0x2B51,

        Lake_FramePreset_Operation = 0x2B52,

        Lake_IRAM_RouterPriority = 0x2B53,

        Lake_IRAM_RouterInputMute = 0x2B73,

        Lake_IRAM_MixerGain = 0x2B93,

        Lake_LoadPilot_Enable = 0x2E93,

        Lake_LoadPilot_Reading_Tone1 = 0x2EB3,

        Lake_LoadPilot_Reading_Tone2 = 0x2ED3,

        Lake_LoadPilot_Threshold_Tone1_Lower = 0x2EF3,

        Lake_LoadPilot_Threshold_Tone2_Lower = 0x2F13,

        Lake_LoadPilot_Threshold_Tone1_Upper = 0x2F33,

        Lake_LoadPilot_Threshold_Tone2_Upper = 0x2F53,

        Lake_AttributeList = 0x2F73,

        Lake_LogicIn = 0x2F74,

        Lake_LogicOut = 0x2F75,

        // Names DataDSeriesLake uses for the first code of each per-channel range above.
        Lake_FramePreset_PresetOperation = Lake_FramePreset_Operation,
        Lake_RouterPriority_1 = Lake_IRAM_RouterPriority,
        Lake_RouterMute_1 = Lake_IRAM_RouterInputMute,
        Lake_MixerGain_1 = Lake_IRAM_MixerGain,
        Lake_PilotEnable_1 = Lake_LoadPilot_Enable,
        Lake_PilotReadingTone1_1 = Lake_LoadPilot_Reading_Tone1,
        Lake_PilotReadingTone2_1 = Lake_LoadPilot_Reading_Tone2,
        Lake_PilotThresholdTone1Lower_1 = Lake_LoadPilot_Threshold_Tone1_Lower,
        Lake_PilotThresholdTone2Lower_1 = Lake_LoadPilot_Threshold_Tone2_Lower,
        Lake_PilotThresholdTone1Upper_1 = Lake_LoadPilot_Threshold_Tone1_Upper,
        Lake_PilotThresholdTone2Upper_1 = Lake_LoadPilot_Threshold_Tone2_Upper,
        Lake_PowerChannelsMute_1 = Lake_Power_Mute,
        Lake_PowerChannelsAttenuation_1 = Lake_Power_Attenuation,

        KonneKT_ID = 0x2F76,

        KonneKT_Name = 0x2F77,

        KonneKT_IP = 0x2F78,

        KonneKT_Mac = 0x2F79,

        KonneKT_FirmwareVersion = 0x2F7A,

        KonneKT_Identify = 0x2F7B,

        KonneKT_Refresh = 0x2F7C,

        KonneKT_ChannelName = 0x2F7D,

        KonneKT_Gain = 0x2F9D,

        KonneKT_Phantom = 0x2FBD,

        KonneKT_ChannelStatus = 0x2FDD,

        #endregion 扩展属性
        #region 内部属性
        ///<summary>
        /// 状态属性起始值,后续增加的属性均可用该值之后的值.
        ///</summary>
        Status_Attr_Start=0x3A99,

        /// <summary>
        /// 属性"Connected"用于标识:连接状态.
        /// </summary>
        Status_Connected=0x3A9A,

        /// <summary>
        /// 属性"Streaming"用于标识:streaming状态.
        /// </summary>
        Status_Streaming=0x3A9B,
        /// <summary>
        /// Program Status.
        /// </summary>
        Program_Status=0x3A9C,

        /// <summary>
        /// Amb Status
        /// </summary>
        Amb_Status = 0x3A9D,

        /// <summary>
        /// Gain Status
        /// </summary>
        Gain_Status = 0x3A9E,

        /// <summary>
        /// Source Module's left list row selected or not.
        /// </summary>
        Source_RowSelected = 0x3A9F,
        ///<summary>
        /// 最后一个状态属性值.
        ///</summary>
        Status_End=0x3AA0,

        /// <summary>
        /// This attribute used to dentify uniquness of DRC/DES/MIC.
        /// </summary>
        UniqueLongKey = 0x3AA1,

        /// <summary>
        /// Txt, NumText, etc. type size
        /// </summary>
        ViewSizeType = 0x3AA2,

        /// <summary>
        /// The width and height's textual unit: Fixed, Auto, Relative
        /// </summary>
        ViewUnits = 0x3AA3,

        /// <summary>
        /// Txt, NumText's view width
        /// </summary>
        ViewWidth = 0x3AA4,

        /// <summary>
        /// Txt, NumText's view height
        /// </summary>
        ViewHeight = 0x3AA5,
        /// <summary>
        /// 页面左边某个树的内容的类型，如文件页面等
        /// </summary>
        FilePageType = 0x3AA6,


        /// <summary>
        /// These AGC status codes come after Status_End, so any code that tests for the range
        /// between Status_Attr_Start and Status_End will not treat them as status attributes.
        /// </summary>
        AGC_Side_Chain_Status = 0x3AA7,

        AGC_Input_Level_Status = 0x3AA8,

        AGC_Gain_Status = 0x3AA9,

        AGC_Limiter_Active_Status = 0x3AAA,

        AGC_Active_Status = 0x3AAB,

        AGC_Noise_Floor_Status = 0x3AAC,

        AGC_SNR_Status = 0x3AAD,

        /// <summary>
        /// 总是隐藏scrollBar,而不考虑可见区域大小.
        /// </summary>
        AlwaysHideScrollBars=0x3AAE,
        #endregion 内部属性

        /// <summary>
        /// 用于实现通讯数组的属性.
        /// </summary>
        CommArrayAttrType1=EnumAttrType.AlwaysHideScrollBars + 1,

        /// <summary>
        /// Each communication array attribute reserves 32 codes starting at its base.
        /// CommArrayAttrType1 is 0x3AAE + 1 = 0x3AAF, and CommArrayAttrType20 is 0x3AAF + 19 × 32 =
        /// 0x3D0F.
        /// </summary>
        CommArrayAttrType2=CommArrayAttrType1+32,
        
        CommArrayAttrType3=CommArrayAttrType2+32,
        
        CommArrayAttrType4=CommArrayAttrType3+32,
        
        CommArrayAttrType5=CommArrayAttrType4+32,
        
        CommArrayAttrType6=CommArrayAttrType5+32,
        
        CommArrayAttrType7=CommArrayAttrType6+32,
        
        CommArrayAttrType8=CommArrayAttrType7+32,
        
        CommArrayAttrType9=CommArrayAttrType8+32,
        
        CommArrayAttrType10 = CommArrayAttrType9 + 32,

        CommArrayAttrType11 = CommArrayAttrType10 + 32,

        CommArrayAttrType12 = CommArrayAttrType11 + 32,

        CommArrayAttrType13 = CommArrayAttrType12 + 32,

        CommArrayAttrType14 = CommArrayAttrType13 + 32,

        CommArrayAttrType15 = CommArrayAttrType14 + 32,

        CommArrayAttrType16 = CommArrayAttrType15 + 32,

        CommArrayAttrType17 = CommArrayAttrType16 + 32,

        CommArrayAttrType18 = CommArrayAttrType17 + 32,

        CommArrayAttrType19 = CommArrayAttrType18 + 32,

        /// <summary>
        /// LastAttrType is CommArrayAttrType20 + 32 = 0x3D2F. New arrays must be inserted before it
        /// so that it still marks the end of the range.
        /// </summary>
        CommArrayAttrType20 = CommArrayAttrType19 + 32,

        /// <summary>
        /// 标记最后使用的属性值!
        /// </summary>
        LastAttrType=CommArrayAttrType20+32,

        /// <summary>
        /// 读取或者写入所有属性
        /// </summary>
        Attr_All=0xffff
    }
}
