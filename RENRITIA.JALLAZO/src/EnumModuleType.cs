#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /*
     * [适用于DM8500]模块类型
     */
    public enum EnumModuleType
    {
        /// <summary>
        /// 未知模块
        /// </summary>
        Module_Unknown = 0,
        /// <summary>
        /// DM Input - 10 Channel
        /// </summary>
        DM_Input_10_Channel = 1,
        /// <summary>
        /// DM Output - 6 Channel
        /// </summary>
        DM_Output_6_Channel = 2,
        /// <summary>
        /// DM AEC
        /// </summary>
        DM_AEC = 3,
        /// <summary>
        /// AEC Reference - 8 Channel
        /// </summary>
        DM_AEC_Ref_8_Channel = 4,
        /// <summary>
        /// Auto Mixer
        /// </summary>
        Mixer_Auto = 5,
        /// <summary>
        /// Standard Mixer
        /// </summary>
        Mixer_Standard = 6,
        /// <summary>
        /// Matrix Mixer
        /// </summary>
        Mixer_Matrix = 7,
        /// <summary>
        /// Matrix Mixer with Delay
        /// </summary>
        Mixer_Matrix_wDelay = 8,
        /// <summary>
        /// Auto Combiner
        /// </summary>
        Mixer_Auto_Combiner = 9,
        /// <summary>
        /// Band Parametric EQ
        /// </summary>
        Equalizer_Band_Parametric = 10,
        /// <summary>
        /// 1/3 Octave EQ
        /// </summary>
        Equalizer_Octave_1_3 = 11,
        /// <summary>
        /// 2/3 Octave EQ
        /// </summary>
        Equalizer_Octave_2_3 = 12,
        /// <summary>
        /// 1 Octave EQ
        /// </summary>
        Equalizer_Octave_1 = 13,
        /// <summary>
        /// Feedback Suppressor
        /// </summary>
        Equalizer_Feedback_Suppressor = 14,
        /// <summary>
        /// High Pass 24dB
        /// </summary>
        Filter_HighPass_24 = 15,
        /// <summary>
        /// High Pass 48dB
        /// </summary>
        Filter_HighPass_48 = 16,
        /// <summary>
        /// Low Pass 24dB
        /// </summary>
        Filter_LowPass_24 = 17,
        /// <summary>
        /// Low Pass 48dB
        /// </summary>
        Filter_LowPass_48 = 18,
        /// <summary>
        /// High Shelf
        /// </summary>
        Filter_HighShelf = 19,
        /// <summary>
        /// Low Shelf
        /// </summary>
        Filter_LowShelf = 20,
        /// <summary>
        /// Band All Pass
        /// </summary>
        Filter_Band_All_Pass = 21,
        /// <summary>
        /// Crossover - 2-Way 24dB
        /// </summary>
        Crossover_2_Way_24 = 22,
        /// <summary>
        /// Crossover - 2-Way 48dB
        /// </summary>
        Crossover_2_Way_48 = 23,
        /// <summary>
        /// Crossover - 3-Way 24dB
        /// </summary>
        Crossover_3_Way_24 = 24,
        /// <summary>
        /// Crossover - 3-Way 48dB
        /// </summary>
        Crossover_3_Way_48 = 25,
        /// <summary>
        /// Crossover - 4-Way 24dB
        /// </summary>
        Crossover_4_Way_24 = 26,
        /// <summary>
        /// Crossover - 4-Way 48dB
        /// </summary>
        Crossover_4_Way_48 = 27,
        /// <summary>
        /// Leveler
        /// </summary>
        Dynamic_Leveler = 28,
        /// <summary>
        /// Comp-Limiter
        /// </summary>
        Dynamic_CompLimiter = 29,
        /// <summary>
        /// Ducker
        /// </summary>
        Dynamic_Ducker = 30,
        /// <summary>
        /// Noise Gate
        /// </summary>
        Dynamic_Noise_Gate = 31,
        /// <summary>
        /// Ambient Noise Compensation
        /// </summary>
        Dynamic_ANC = 32,
        /// <summary>
        /// Router
        /// </summary>
        Module_Router = 33,
        /// <summary>
        /// Delay
        /// </summary>
        Module_Delay = 34,
        /// <summary>
        /// Level
        /// </summary>
        Control_Level = 35,
        /// <summary>
        /// Level - Ganged
        /// </summary>
        Control_Level_ganged = 36,
        /// <summary>
        /// Level Inc-Dec
        /// </summary>
        Control_Level_Inc_Dec = 37,
        /// <summary>
        /// Level Inc-Dec - ganged
        /// </summary>
        Control_Level_Inc_Dec_ganged = 38,
        /// <summary>
        /// Level Ramp
        /// </summary>
        Control_Level_Ramp = 39,
        /// <summary>
        /// Level Ramp - ganged
        /// </summary>
        Control_Level_Ramp_ganged = 40,
        /// <summary>
        /// Invert
        /// </summary>
        Control_Invert = 41,
        /// <summary>
        /// Invert - Ganged
        /// </summary>
        Control_Invert_ganged = 42,
        /// <summary>
        /// Mute
        /// </summary>
        Control_Mute = 43,
        /// <summary>
        /// Mute - Ganged
        /// </summary>
        Control_Mute_ganged = 44,
        /// <summary>
        /// Preset Button
        /// </summary>
        Control_Preset_Button = 45,
        /// <summary>
        /// Remote Preset Button
        /// </summary>
        Control_Remote_Preset_Button = 46,        
        /// <summary>
        /// Logic NOT
        /// </summary>
        Control_Logic_NOT = 47,
        /// <summary>
        /// Logic AND
        /// </summary>
        Control_Logic_AND = 48,
        /// <summary>
        /// Logic NAND
        /// </summary>
        Control_Logic_NAND = 49,
        /// <summary>
        /// Logic OR
        /// </summary>
        Control_Logic_OR = 50,
        /// <summary>
        /// Logic NOR
        /// </summary>
        Control_Logic_NOR = 51,
        /// <summary>
        /// Logic XOR
        /// </summary>
        Control_Logic_XOR = 52,
        /// <summary>
        /// Flip-Flop
        /// </summary>
        Control_Flip_Flop = 53,
        /// <summary>
        /// Logic State
        /// </summary>
        Control_Logic_State = 54,
        /// <summary>
        /// Logic Delay
        /// </summary>
        Control_Logic_Delay = 55,        
        /// <summary>
        /// Meter Signal Present
        /// </summary>
        Meter_Sig_Present = 56,
        /// <summary>
        /// Meter Peak
        /// </summary>
        Meter_Peak = 57,
        /// <summary>
        /// Meter RMS
        /// </summary>
        Meter_RMS = 58,
        /// <summary>
        /// Generator Tone
        /// </summary>
        Generator_Tone = 59,
        /// <summary>
        /// Generator Pink
        /// </summary>
        Generator_Pink = 60,
        /// <summary>
        /// Generator White
        /// </summary>
        Generator_White = 61,
        /// <summary>
        /// Diagnostic Transfer Function
        /// </summary>
        Diagnostic_Transfer_Function = 62,
        /// <summary>
        /// Meter Logic
        /// </summary>
        Meter_Logic = 63,
        /// <summary>
        /// Router Source Selection
        /// </summary>
        Router_SourceSelection = 64,
        /// <summary>
        /// UltraNet In [GALRELOR]
        /// </summary>
        UltraNet_In = 65,
        /// <summary>
        /// UltraNet Out [GALRELOR]
        /// </summary>
        UltraNet_Out = 66,
        /// <summary>
        /// GPIO[GALRELOR] Volume
        /// </summary>
        GPIO_Volume = 67,
        /// <summary>
        /// GPIO[GALRELOR] Select
        /// </summary>
        GPIO_Select = 68,
        /// <summary>
        /// Logic Output[GALRELOR]
        /// </summary>
        GPIO_Logic_Output = 69,
        /// <summary>
        /// Text[GALRELOR]
        /// </summary>
        Module_Text = 70,
        /// <summary>
        /// USB In[SS DSP(DM841)[SS DSP(DM841)]
        /// </summary>
        USB_Input = 71,
        /// <summary>
        /// USB Out[SS DSP(DM841)]
        /// </summary>
        USB_Output = 72,
        /// <summary>
        /// [SS DSP(DM841)]Dante_In = 73,
        /// </summary>
        Dante_In = 73,
        /// <summary>
        /// [SS DSP(DM841)]Dante_Out = 74,
        /// </summary>
        Dante_Out = 74,
        /// <summary>
        /// CP8000: 75
        /// </summary>
        CP8000 = 75,
        /// <summary>
        /// Room_Combiner: 76
        /// </summary>
        Mixer_Room_Combiner = 76,
        /// <summary>
        /// PassThROUGH TRANSPARENT UART IN: 77
        /// </summary>
        PassThrough_Audio_In = 77,
        /// <summary>
        /// PassThROUGH TRANSPARENT UART OUT: 78
        /// </summary>
        PassThrough_Audio_Out = 78,
        /// <summary>
        /// PassThROUGH TRANSPARENT ETHERNET IN: 79
        /// </summary>
        PassThrough_Logic_In = 79,
        /// <summary>
        /// PassThROUGH TRANSPARENT ETHERNET OUT: 80
        /// </summary>
        PassThrough_Logic_Out = 80,
        /// <summary>
        /// AGC: 81
        /// </summary>
        Dynamic_AGC = 81,
        /// <summary>
        /// Gain_Sharing_Mixer_Auto: 82
        /// </summary>
        Mixer_Auto_GainSharing = 82,
        /// <summary>
        /// CPE8000: 83, actually it is not a new modules, but the concept is a bit change
        /// </summary>
        CPE8000 = 83,
        /// <summary>
        /// Command_String: 84
        /// </summary>
        CommandString = 84,
        /// <summary>
        /// The values from here on carry no description, but they follow on from 84 one by one.
        /// Each must keep its explicit number because the numbers are persisted and exchanged as
        /// module type codes.
        /// </summary>
        Dante_In_2 = 85,
        Dante_In_3 = 86,
        Dante_In_4 = 87,
        Dante_Out_2 = 88,
        Dante_Out_3 = 89,
        Dante_Out_4 = 90,
        AudioPlayer = 91,
        AudioRecorder = 92,
        Amplifiers_D_Series_Lake = 93,
        External_IO_KT_4X_WP = 94,
        External_IO_KT_22X_WP = 95,
        Calendar = 96,
        Mixer_Matrix_Stereo = 97,
        Mixer_Matrix_wDelay_Stereo = 98,
        Router_SourceSelection_Stereo = 99,
        /// <summary>
        /// A new module type must take 101 or higher. Reordering these entries would keep their
        /// numbers, because every entry is assigned explicitly.
        /// </summary>
        CommandStringExtend = 100,
        // Range bounds CModuleNode.UpdateSpecialLabel uses for the per-channel blocks.
        Filter_Compressor_Expander = Dynamic_Leveler,
        Filter_Headroom = Dynamic_CompLimiter,
        Router_Level = Module_Router,
        Router_Delay = Module_Delay,
    }

}
