using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public delegate void ActiveXDocumentChangedHandler(object sender, XMdiTabPageDocumentEventArgs e);
    public delegate void ActiveXDocumentChangingHandler(object sender, XMdiTabPageDocumentCancelEventArgs e);

    /// <summary>
    /// Unknown is treated like Cancel.
    /// </summary>
    public enum CloseViewResult
    {
        Unknown = 0, // 等同于cancel
        OK = 1,
        No = 2,
        UnChanged = 3,
        Error = 4,
        Cancel = 5
    }

    public enum CompileState
    {
        Success = 0, 
        Fail = 1, 
        Cancel = 2, 
    }

    public enum EnumAction
    {
        Download = 0,
        Upgrade = 1,
        RecallPreset = 2,
        ModifyPreset = 3,
        Reboot = 4,
        SetDeviceName = 5,
        SetInternalIP = 6,
        OpenDesign = 7,
        GetDeviceInfo = 8,
        SetPortInfo =9,
        DeviceProtection =10,
        Login = 11,
        ChangePwd= 12,
        RestoreFactoryDefaults=13,
    }

    /// <summary>
    /// ddq3.2-与ddq2.8的值需保持一直，否则导致ddq2.8加载失败
    /// <para>DT_int DT_shot DT_sbyte DT_float DT_bool DT_string DT_enum(key) DT_Unknown</para>
    /// </summary>
    public enum DT
    {
        /// <summary>
        /// Numeric values must stay the same across versions, or older designs fail to load; new
        /// members go at the end.
        /// </summary>
        _int = 0,
        _short = 1,
        _sbyte = 2,
        _float = 3,

        _bool = 4,
        _string = 5,

        /// <summary>
        /// Each comment lists that enum's choices in value order, separated by '|'.
        /// </summary>
        _enum_NOYES = 6,        //no|yes          
        _enum_OFFON = 7,        //Off|On
        _enum_Mute = 8,         //Mute|UnMute   
        _enum_Auto_Answer = 9,  //Auto Answer|Auto Hang Up|Disabled
        _enum_Auto_Disconnect = 10,  //Return to Auto Answer|Off
        _enum_Direct_Output = 11,    //Direct Output 1|Direct Output 2|No Direct Output
        _enum_Country = 12,          //Co. Mexico/N. America|France|Germany|China|UK|Rest of the World
        _enum_Filter_Type_Slope = 13,   //Butterworth|Bessel|Linkwitz-Riley
        _enum_Filter_Type_Slope2 = 14,  //Butterworth|Bessel|Linkwitz-Riley  
        _enum_Group = 15,            //A|B|C|D	
        _enum_Invert = 16,           //Normal|Invert
        _enum_In_Audio = 17,        //Analogue|VoIP|Mute
        _enum_Mic_Logic = 18,         //+24V|Talkback|Off
        _enum_NR = 19,               //NR:Short|NR:Med|NR:Long|NR:Max
        _enum_Non_linear_processing = 20, //Normal|Low|High			
        _enum_Outputs = 21,          //Output 1|Output 2|Output 3|Output 4|Output 5|Output 6
        _enum_Password_Level = 22,   //User|Administrator
        _enum_Preset_Button = 23,   //Latching|Momentary
        _enum_Entry = 24,              //First Entry|Last Entry|Lowest Level|Highest Level|Smallest Loss|Largest Loss
        _enum_Sweep_Interval = 25,  //1 s|2 s|3 s...|10 s  
        _enum_Units = 26,           //Distance|Time
        _enum_Width = 27,          //By Position|By Level
        _enum_Channel_State = 28,   //Off|On|Mute|Opened|Closed
        _enum_Logic = 29,           //Independent|Same as Linked Channel|Opens with Linked Channel
        _enum_Ramp_Rate = 30,       //0 (fastest)|1|...|10
        _enum_Set = 31,             //Active|Passive

        _enum_NR_Off = 32,          //NR Off|NR:Short|...
        /// <summary>
        /// Reading this type through RENRITIA.PreviewValue raises an error.
        /// </summary>
        _Double = 33,               //对应DM.PreviewValue中取值将会报错，具体见其他类型报错处理
        _Bytes = 34,
        _Bytes_UTF8 = 35,
        _Bytes_Unicode = 36,
        _Unknown = 37,      //0=A...|50=10%|100=20%|1000=100%
    }

    public enum DSeriesLakeAttributeType
    {
        Frame,
        Mains,
        FramePreset,
        InputRoutersAndMixers,
        LoadPilot,
        PowerChannels,
    }

	/// <summary>
	/// Tail length code; DMAecModule defaults to Ms150.
	/// </summary>
	public enum EnumAecTailLength
	{
		Ms150 = 0x00,
		Ms300 = 0x01,
		Short = Ms150,
		Medium = Ms300,
	}
}
