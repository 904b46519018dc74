/*
 * Fills the module palette for the 8000 layout in three passes: twelve category views are laid
 * out, twelve matching lists receive entries, and then MakeCol pairs each view with its list. Most
 * entries come from CreateModuleListItem. It takes a module type, then none, two, four or five
 * numeric arguments, then an icon looked up by key in Icons. A few entries are plain ListItem
 * objects built from a name, a description and an icon. The lists are only appended to and are
 * never cleared here.
 */
using DevExpress.Utils;
using Node;
using System.Windows.Forms;

namespace RENRITIA.JALLAZO
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, RENRITIA.Interfaces.IDesigner
    {
        /// <summary>
        /// Compared with InitListViews8500, this layout has no amplifier or external-IO views. It
        /// also lists DM_AEC, UltraNet_In and the non-stereo matrix mixers, and it gives the
        /// routers explicit numbers.
        /// </summary>
        void InitListViews8000()
        {
            // Every view is laid out before any list is touched. The same twelve views are passed
            // to MakeCol at the end, so a new category needs a call in both places plus its own
            // list.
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

            // The first and third I/O entries are plain ListItem objects rather than module-type
            // items. Here the second of them is named "AEC N", where the 8500 list names it "AEC".
            ioList.Add(new ListItem("JALLAZO", "JALLAZO device", Icons["module_io"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.DM_AEC, 1, 1, Icons["module_io"]));
            ioList.Add(new ListItem("AEC N", "AEC N Channels", Icons["module_io"]));
            // Input and output types mirror each other. UltraNet_In, USB_Input and Dante_In put
            // their nonzero value second (0, 16 and 0, 2), while USB_Output and Dante_Out put it
            // first (2, 0 and 16, 0).
            ioList.Add(CreateModuleListItem(EnumModuleType.UltraNet_In, 0, 16, Icons["module_netlink"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.USB_Input, 0, 2, Icons["module_netlink"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.USB_Output, 2, 0, Icons["module_netlink"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.Dante_In, 0, 16, Icons["module_netlink"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.Dante_Out, 16, 0, Icons["module_netlink"]));
            // Module_Text goes through the two-number overload with both values zero.
            ioList.Add(CreateModuleListItem(EnumModuleType.Module_Text, 0, 0, Icons["module_netlink"]));
            // Entries given only a type and an icon use the shortest overload, so any other values
            // are decided inside CreateModuleListItem.
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Auto, Icons["module_mixer_auto"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Auto_GainSharing, Icons["module_mixer_auto"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix_wDelay, Icons["module_mixer_matrix"]));
            // Mixer_Room_Combiner is the only mixer given explicit numbers, and both are zero.
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Room_Combiner, 0, 0, Icons["module_mixer_matrix"]));
            // The five-number overload passes 1, 1, 0, 0, 1 for the parametric equalizer, the
            // feedback suppressor and the all-pass filter, and 1, 1, 0, 0, 5 for the delay. Only
            // the last value differs between them.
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
            // Dynamic_AGC reuses the module_dynamic_anc icon key. Several types share a key this
            // way, so the key, not the type, decides the picture.
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_AGC, Icons["module_dynamic_anc"]));

            // In this layout both routers carry explicit numbers (2, 4 and 2, 1). The 8500 list
            // adds them with the type-and-icon overload instead.
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 2, 4, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Router_SourceSelection, 2, 1, Icons["module_router_sourceselection"]));
            delaysList.Add(CreateModuleListItem(EnumModuleType.Module_Delay, 1, 1, 0, 0, 5, Icons["module_delay"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level, 2, 2, Icons["module_control_level"]));
            // The level controls use the four-number overload with 2, 2 followed by 4, 0. The
            // logic entries below pass 0, 0 and put their values in the third and fourth slots: 2,
            // 1 for AND, NAND, OR, NOR and XOR, and 2, 2 for NOT, Flip_Flop and Logic_Delay.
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

            // The preset, GPIO, CP8000, command-string and calendar entries also go into
            // controlsList and share the module_control_logic icon. Their third and fourth values
            // range from 0, 0 for GPIO_Volume to 0, 8 for GPIO_Select.
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Preset_Button, 0, 0, 1, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.GPIO_Volume, 0, 0, 0, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.GPIO_Select, 0, 0, 0, 8, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.GPIO_Logic_Output, 0, 0, 1, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.CP8000, 0, 0, 0, 6, Icons["module_control_logic"]));

            controlsList.Add(CreateModuleListItem(EnumModuleType.CommandStringExtend, 0, 0, 1, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Calendar, 0, 0, 0, 1, Icons["module_control_logic"]));

            // The signal, peak and RMS meters pass 1, 0 through the two-number overload, while
            // Meter_Logic uses the four-number overload with 0, 0, 1, 0.
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Sig_Present, 1, 0, Icons["module_meter_sig_present"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Peak, 1, 0, Icons["module_meter_peak"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_RMS, 1, 0, Icons["module_meter_rms"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Logic, 0, 0, 1, 0, Icons["module_meter_logic"]));
            generatorsList.Add(CreateModuleListItem(EnumModuleType.Generator_Tone, Icons["module_generator_tone"]));
            generatorsList.Add(CreateModuleListItem(EnumModuleType.Generator_Pink, Icons["module_generator_pink"]));
            generatorsList.Add(CreateModuleListItem(EnumModuleType.Generator_White, Icons["module_generator_white"]));
            // The speciality entries are plain ListItem objects whose name and description are the
            // same string.
            specialityList.Add(new ListItem("PassThrough In", "PassThrough In", Icons["module_speciality"]));
            specialityList.Add(new ListItem("PassThrough Out", "PassThrough Out", Icons["module_speciality"]));

            // MakeCol runs only after every list is filled. Each call pairs a view with the list
            // of the same category, in the same order as the InitViewLayout calls above.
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
        }
    }
}
