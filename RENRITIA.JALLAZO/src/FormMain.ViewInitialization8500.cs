/*
 * Fills the module palette for the 8500 layout in three passes: fourteen category views are laid
 * out, fourteen lists are filled, and MakeCol pairs each view with its list. It covers the same
 * categories as InitListViews8000 plus an amplifier view and an external-IO view. It adds audio
 * player and recorder entries, uses the stereo matrix mixers, and gives the Dante entries zeroed
 * numbers. Lists are appended to without being cleared, so new entries follow whatever each list
 * already holds.
 */
using System.Windows.Forms;
using Node;
using DevExpress.Utils;
using log4net;

namespace RENRITIA.JALLAZO
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, RENRITIA.Interfaces.IDesigner
    {
        /// <summary>
        /// Uses the same twelve common views and lists as InitListViews8000, plus ampView/ampList
        /// and exioView/exioList. Because both methods only append, each list holds one layout's
        /// entries only if just one of them runs on empty lists.
        /// </summary>
        void InitListViews8500()
        {
            InitViewLayout(ioView);
            InitViewLayout(mixersView);
            InitViewLayout(equalizersView);
            InitViewLayout(filtersView);
            InitViewLayout(crossoversView);
            InitViewLayout(dynamicsView);
            InitViewLayout(routersView);
            InitViewLayout(delaysView);
            InitViewLayout(controlsView);
            InitViewLayout(metersView);
            InitViewLayout(generatorsView);
            InitViewLayout(specialityView);
            // ampView and exioView exist only in this layout, and each needs its own MakeCol call
            // at the end.
            InitViewLayout(ampView);
            InitViewLayout(exioView);

            ioList.Add(new ListItem("JALLAZO", "JALLAZO device", Icons["module_io"]));
            // This AEC entry is a plain ListItem named "AEC". The 8000 list names it "AEC N" and
            // also adds a DM_AEC module item, which is absent here.
            ioList.Add(new ListItem("AEC", "AEC N Channels", Icons["module_io"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.USB_Input, 0, 2, Icons["module_netlink"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.USB_Output, 2, 0, Icons["module_netlink"]));
            // Dante_In and Dante_Out pass 0, 0 here, not the 0, 16 and 16, 0 of the 8000 list.
            // They also use the module_dante icon instead of module_netlink.
            ioList.Add(CreateModuleListItem(EnumModuleType.Dante_In, 0, 0, Icons["module_dante"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.Dante_Out, 0, 0, Icons["module_dante"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.Module_Text, 0, 0, Icons["module_netlink"]));
            // AudioPlayer and AudioRecorder use the five-number overload with mirrored values, 0,
            // 2 for the player and 2, 0 for the recorder, and zeros in the remaining slots.
            ioList.Add(CreateModuleListItem(EnumModuleType.AudioPlayer, 0, 2, 0, 0, 0, Icons["module_netlink"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.AudioRecorder, 2, 0, 0, 0, 0, Icons["module_netlink"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Auto, Icons["module_mixer_auto"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Auto_GainSharing, Icons["module_mixer_auto"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, Icons["module_mixer_standard"]));
            // The stereo matrix types take the places that Mixer_Matrix and Mixer_Matrix_wDelay
            // hold in the 8000 list.
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix_Stereo, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix_wDelay_Stereo, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Room_Combiner, 0, 0, Icons["module_mixer_matrix"]));
            // The equalizer, filter, crossover and dynamics entries match the 8000 list argument
            // for argument.
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Band_Parametric, 1, 1, 0, 0, 1, Icons["module_equalizer_band_parametric"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Octave_1_3, Icons["module_equalizer_octave"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Feedback_Suppressor, 1, 1, 0, 0, 1, Icons["module_equalizer_feedback_suppressor"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_HighPass_24, Icons["module_filter_highpass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_HighPass_48, Icons["module_filter_highpass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_LowPass_24, Icons["module_filter_lowpass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_LowPass_48, Icons["module_filter_lowpass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_HighShelf, Icons["module_filter_highshelf"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_LowShelf, Icons["module_filter_lowshelf"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_Band_All_Pass, 1, 1, 0, 0, 1, Icons["module_filter_band_all_pass"]));
            crossoversList.Add(CreateModuleListItem(EnumModuleType.Crossover_2_Way_24, Icons["module_crossover"]));
            crossoversList.Add(CreateModuleListItem(EnumModuleType.Crossover_2_Way_48, Icons["module_crossover"]));
            crossoversList.Add(CreateModuleListItem(EnumModuleType.Crossover_3_Way_24, Icons["module_crossover"]));
            crossoversList.Add(CreateModuleListItem(EnumModuleType.Crossover_3_Way_48, Icons["module_crossover"]));
            crossoversList.Add(CreateModuleListItem(EnumModuleType.Crossover_4_Way_24, Icons["module_crossover"]));
            crossoversList.Add(CreateModuleListItem(EnumModuleType.Crossover_4_Way_48, Icons["module_crossover"]));
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_Leveler, Icons["module_dynamic_leveler"]));
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_CompLimiter, Icons["module_dynamic_complimiter"]));
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_Ducker, Icons["module_dynamic_ducker"]));
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_Noise_Gate, Icons["module_dynamic_noise_gate"]));
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_ANC, Icons["module_dynamic_anc"]));
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_AGC, Icons["module_dynamic_anc"]));
            // Both routers use the type-and-icon overload here, unlike the explicit 2, 4 and 2, 1
            // in the 8000 list.
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Router_SourceSelection, Icons["module_router_sourceselection"]));
            // The delay entry and the control, meter, generator and speciality entries below
            // repeat the 8000 list unchanged.
            delaysList.Add(CreateModuleListItem(EnumModuleType.Module_Delay, 1, 1, 0, 0, 5, Icons["module_delay"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level, 2, 2, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_Inc_Dec, 2, 2, 4, 0, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_Ramp, 2, 2, 4, 0, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Invert, 2, 2, Icons["module_control_invert"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Mute, 2, 2, Icons["module_control_mute"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_NOT, 0, 0, 2, 2, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_AND, 0, 0, 2, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_NAND, 0, 0, 2, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_OR, 0, 0, 2, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_NOR, 0, 0, 2, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_XOR, 0, 0, 2, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Flip_Flop, 0, 0, 2, 2, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_State, 0, 0, 0, 2, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_Delay, 0, 0, 2, 2, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Preset_Button, 0, 0, 1, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.GPIO_Volume, 0, 0, 0, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.GPIO_Select, 0, 0, 0, 8, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.GPIO_Logic_Output, 0, 0, 1, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.CP8000, 0, 0, 0, 6, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.CommandStringExtend, 0, 0, 1, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Calendar, 0, 0, 0, 1, Icons["module_control_logic"]));

            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Sig_Present, 1, 0, Icons["module_meter_sig_present"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Peak, 1, 0, Icons["module_meter_peak"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_RMS, 1, 0, Icons["module_meter_rms"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Logic, 0, 0, 1, 0, Icons["module_meter_logic"]));
            generatorsList.Add(CreateModuleListItem(EnumModuleType.Generator_Tone, Icons["module_generator_tone"]));
            generatorsList.Add(CreateModuleListItem(EnumModuleType.Generator_Pink, Icons["module_generator_pink"]));
            generatorsList.Add(CreateModuleListItem(EnumModuleType.Generator_White, Icons["module_generator_white"]));
            specialityList.Add(new ListItem("PassThrough In", "PassThrough In", Icons["module_speciality"]));
            specialityList.Add(new ListItem("PassThrough Out", "PassThrough Out", Icons["module_speciality"]));

            // The amplifier entry takes its third and fourth values from DataDSeriesLake.N_LogicIn
            // and N_LogicOut rather than literals, so those constants decide what
            // CreateModuleListItem receives.
            ampList.Add(CreateModuleListItem(EnumModuleType.Amplifiers_D_Series_Lake, 0, 0, DataDSeriesLake.N_LogicIn, DataDSeriesLake.N_LogicOut, Icons["module_amplifiers_d_200_4l"]));

            // Both external-IO entries pass all-zero numbers and differ only in module type and
            // icon key.
            exioList.Add(CreateModuleListItem(EnumModuleType.External_IO_KT_4X_WP, 0, 0, 0, 0, Icons["external_io_kt_4x_wp"]));
            exioList.Add(CreateModuleListItem(EnumModuleType.External_IO_KT_22X_WP, 0, 0, 0, 0, Icons["external_io_kt_22x_wp"]));

            // Lists are bound only after all of them are filled. The last two calls bind the
            // amplifier and external-IO categories, which exist only in this layout.
            MakeCol(ioView, ioList);
            MakeCol(mixersView, mixersList);
            MakeCol(equalizersView, equalizersList);
            MakeCol(filtersView, filtersList);
            MakeCol(crossoversView, crossoversList);
            MakeCol(dynamicsView, dynamicsList);
            MakeCol(routersView, routersList);
            MakeCol(delaysView, delaysList);
            MakeCol(controlsView, controlsList);
            MakeCol(metersView, metersList);
            MakeCol(generatorsView, generatorsList);
            MakeCol(specialityView, specialityList);
            MakeCol(ampView, ampList);
            MakeCol(exioView, exioList);
        }
    }
}
