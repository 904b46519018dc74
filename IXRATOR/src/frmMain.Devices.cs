/*
 * Fills the Design view's module palettes and keeps the device list, device grid, device menu and
 * status bar in step with device changes reported by NetService.ClientManager. InitListViews
 * prepares twelve palette views, fills one list per category with module entries, then calls
 * MakeCol on each view with its list. A DeviceChanged event is moved onto the UI thread by
 * OnDeviceChanged and then fans out through OnDeviceChangedCore. ListDevice is updated first, and
 * the other views follow in a fixed order. ListDevice's DevicesChanging and DevicesChanged
 * handlers share FocusDeviceID, so the grid keeps the same device focused across a refresh.
 */
using RENRITIA.Interfaces;
using System;
using DE = DevExpress.XtraEditors;
using DEMask = DevExpress.XtraEditors.Mask;

namespace IXRATOR
{
    /// <summary>
    /// 设备相关的部分
    /// 
    /// 函数命名约定
    /// **Core      实际执行时调用，不负责多线程检查
    /// 
    /// 事件对象命名约定
    /// ListDevice  设备列表上触发设备状改变的事件（设备列表改变设备状态改变集合直接修改时触发，会造成列表更新等动作）
    /// DeviceGrid  Grid上设备列表改变时触发的事件（design界面）
    /// Device      单个设备上触发的设备列表变更时触发的事件
    /// </summary>
    public partial class FormMain : IDesigner
    {
        /// <summary>
        /// Design界面显示时初始化左侧模块列表
        /// </summary>
        private void InitListViews()
        {
            // InitViewLayout runs on each of the twelve palette views before any items are added.
            // The same twelve views are passed to MakeCol at the end, so a new category needs a
            // view, a list, an InitViewLayout call and a MakeCol call.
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

            // The GALRELOR and AEC N entries are built straight from a name, a description and an
            // icon rather than through CreateModuleListItem, so no module type or numbers are
            // passed for them. Every Icons lookup in this method uses a fixed key, so each of
            // those keys must exist in Icons when this runs.
            ioList.Add(new ListItem("GALRELOR", "GALRELOR device", Icons["module_io"]));
            // CreateModuleListItem is called here with four argument shapes: type and icon; type,
            // two numbers and icon; type, four numbers and icon; and type, five numbers and icon.
            // The count of numbers picks the overload, so keep it when copying an entry.
            ioList.Add(CreateModuleListItem(EnumModuleType.DM_AEC, 1, 1, Icons["module_io"]));
            ioList.Add(new ListItem("AEC N", "AEC N Channels", Icons["module_io"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.UltraNet_In, 0, 16, Icons["module_netlink"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.USB_Input, 0, 2, Icons["module_netlink"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.USB_Output, 2, 0, Icons["module_netlink"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.Dante_In, 0, 16, Icons["module_netlink"]));
            ioList.Add(CreateModuleListItem(EnumModuleType.Dante_Out, 16, 0, Icons["module_netlink"]));
            // Module_Text sits in the IO palette with both numbers zero and shares the
            // module_netlink icon key with the USB, UltraNet and Dante entries.
            ioList.Add(CreateModuleListItem(EnumModuleType.Module_Text, 0, 0, Icons["module_netlink"]));

            // One module type can appear several times with different numbers, and each call
            // appends a separate entry. For example, Mixer_Auto appears four times with first
            // numbers 4, 8, 16 and 32, and the second number is 1 each time.
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Auto, 4, 1, Icons["module_mixer_auto"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Auto, 8, 1, Icons["module_mixer_auto"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Auto, 16, 1, Icons["module_mixer_auto"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Auto, 32, 1, Icons["module_mixer_auto"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Auto_GainSharing, 4, 1, Icons["module_mixer_auto"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Auto_GainSharing, 8, 1, Icons["module_mixer_auto"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Auto_GainSharing, 16, 1, Icons["module_mixer_auto"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Auto_GainSharing, 32, 1, Icons["module_mixer_auto"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, 4, 2, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, 4, 4, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, 8, 2, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, 8, 4, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, 8, 6, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, 10, 4, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, 10, 6, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, 12, 4, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, 12, 6, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, 16, 6, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, 16, 16, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Standard, 24, 24, Icons["module_mixer_standard"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix, 4, 4, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix_wDelay, 4, 4, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix, 8, 8, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix_wDelay, 8, 8, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix, 10, 4, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix, 10, 6, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix, 12, 4, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix, 12, 6, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix, 16, 4, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix, 16, 6, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix, 16, 16, Icons["module_mixer_matrix"]));
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Matrix, 24, 24, Icons["module_mixer_matrix"]));
            // Mixer_Room_Combiner is the only mixer entry with both numbers zero, and it reuses
            // the matrix icon key.
            mixersList.Add(CreateModuleListItem(EnumModuleType.Mixer_Room_Combiner, 0, 0, Icons["module_mixer_matrix"]));

            // In the five-number form, the first four numbers are 1, 1, 0, 0 for every parametric
            // and feedback-suppressor entry. Only the fifth varies (1, 3, 5, 7, 10, 16), so these
            // rows differ in that last value alone.
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Band_Parametric, 1, 1, 0, 0, 1, Icons["module_equalizer_band_parametric"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Band_Parametric, 1, 1, 0, 0, 3, Icons["module_equalizer_band_parametric"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Band_Parametric, 1, 1, 0, 0, 5, Icons["module_equalizer_band_parametric"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Band_Parametric, 1, 1, 0, 0, 7, Icons["module_equalizer_band_parametric"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Band_Parametric, 1, 1, 0, 0, 10, Icons["module_equalizer_band_parametric"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Band_Parametric, 1, 1, 0, 0, 16, Icons["module_equalizer_band_parametric"]));
            // The octave equalizers use the icon-only overload, so each variant is told apart by
            // its enum value alone and no numbers are passed here.
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Octave_1_3, Icons["module_equalizer_octave"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Octave_2_3, Icons["module_equalizer_octave"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Octave_1, Icons["module_equalizer_octave"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Feedback_Suppressor, 1, 1, 0, 0, 1, Icons["module_equalizer_feedback_suppressor"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Feedback_Suppressor, 1, 1, 0, 0, 3, Icons["module_equalizer_feedback_suppressor"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Feedback_Suppressor, 1, 1, 0, 0, 5, Icons["module_equalizer_feedback_suppressor"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Feedback_Suppressor, 1, 1, 0, 0, 7, Icons["module_equalizer_feedback_suppressor"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Feedback_Suppressor, 1, 1, 0, 0, 10, Icons["module_equalizer_feedback_suppressor"]));
            equalizersList.Add(CreateModuleListItem(EnumModuleType.Equalizer_Feedback_Suppressor, 1, 1, 0, 0, 16, Icons["module_equalizer_feedback_suppressor"]));

            // Pass and shelf filters use the icon-only overload. The all-pass entries below reuse
            // the five-number form with the same 1, 1, 0, 0 prefix as the equalizers.
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_HighPass_24, Icons["module_filter_highpass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_HighPass_48, Icons["module_filter_highpass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_LowPass_24, Icons["module_filter_lowpass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_LowPass_48, Icons["module_filter_lowpass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_HighShelf, Icons["module_filter_highshelf"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_LowShelf, Icons["module_filter_lowshelf"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_Band_All_Pass, 1, 1, 0, 0, 1, Icons["module_filter_band_all_pass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_Band_All_Pass, 1, 1, 0, 0, 3, Icons["module_filter_band_all_pass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_Band_All_Pass, 1, 1, 0, 0, 5, Icons["module_filter_band_all_pass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_Band_All_Pass, 1, 1, 0, 0, 7, Icons["module_filter_band_all_pass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_Band_All_Pass, 1, 1, 0, 0, 10, Icons["module_filter_band_all_pass"]));
            filtersList.Add(CreateModuleListItem(EnumModuleType.Filter_Band_All_Pass, 1, 1, 0, 0, 16, Icons["module_filter_band_all_pass"]));

            // Each crossover variant is its own enum value, and all six share the module_crossover
            // icon key.
            crossoversList.Add(CreateModuleListItem(EnumModuleType.Crossover_2_Way_24, Icons["module_crossover"]));
            crossoversList.Add(CreateModuleListItem(EnumModuleType.Crossover_2_Way_48, Icons["module_crossover"]));
            crossoversList.Add(CreateModuleListItem(EnumModuleType.Crossover_3_Way_24, Icons["module_crossover"]));
            crossoversList.Add(CreateModuleListItem(EnumModuleType.Crossover_3_Way_48, Icons["module_crossover"]));
            crossoversList.Add(CreateModuleListItem(EnumModuleType.Crossover_4_Way_24, Icons["module_crossover"]));
            crossoversList.Add(CreateModuleListItem(EnumModuleType.Crossover_4_Way_48, Icons["module_crossover"]));

            // Dynamic_AGC reuses the module_dynamic_anc icon key, so changing that icon changes
            // both the ANC and the AGC entries.
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_Leveler, Icons["module_dynamic_leveler"]));
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_CompLimiter, Icons["module_dynamic_complimiter"]));
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_Ducker, Icons["module_dynamic_ducker"]));
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_Noise_Gate, Icons["module_dynamic_noise_gate"]));
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_ANC, Icons["module_dynamic_anc"]));
            dynamicsList.Add(CreateModuleListItem(EnumModuleType.Dynamic_AGC, Icons["module_dynamic_anc"]));

            // The fifteen Module_Router entries take three entries for each first number 2, 4, 8,
            // 16 and 32. The four Router_SourceSelection entries below all keep the second number
            // at 1 while the first runs 2, 4, 8, 16.
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 2, 4, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 2, 8, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 2, 16, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 4, 4, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 4, 8, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 4, 16, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 8, 8, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 8, 16, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 8, 32, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 16, 8, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 16, 16, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 16, 32, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 32, 8, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 32, 16, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Module_Router, 32, 32, Icons["module_router"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Router_SourceSelection, 2, 1, Icons["module_router_sourceselection"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Router_SourceSelection, 4, 1, Icons["module_router_sourceselection"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Router_SourceSelection, 8, 1, Icons["module_router_sourceselection"]));
            routersList.Add(CreateModuleListItem(EnumModuleType.Router_SourceSelection, 16, 1, Icons["module_router_sourceselection"]));

            // The seven Module_Delay entries use the five-number form with the shared 1, 1, 0, 0
            // prefix, and the fifth value grows from 5 to 2000.
            delaysList.Add(CreateModuleListItem(EnumModuleType.Module_Delay, 1, 1, 0, 0, 5, Icons["module_delay"]));
            delaysList.Add(CreateModuleListItem(EnumModuleType.Module_Delay, 1, 1, 0, 0, 10, Icons["module_delay"]));
            delaysList.Add(CreateModuleListItem(EnumModuleType.Module_Delay, 1, 1, 0, 0, 50, Icons["module_delay"]));
            delaysList.Add(CreateModuleListItem(EnumModuleType.Module_Delay, 1, 1, 0, 0, 100, Icons["module_delay"]));
            delaysList.Add(CreateModuleListItem(EnumModuleType.Module_Delay, 1, 1, 0, 0, 500, Icons["module_delay"]));
            delaysList.Add(CreateModuleListItem(EnumModuleType.Module_Delay, 1, 1, 0, 0, 1000, Icons["module_delay"]));
            delaysList.Add(CreateModuleListItem(EnumModuleType.Module_Delay, 1, 1, 0, 0, 2000, Icons["module_delay"]));

            // Level, Invert and Mute, with their ganged variants, use the two-number form with
            // equal numbers (2/2 up to 16/16). The later control entries switch to the four-number
            // form.
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level, 2, 2, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level, 4, 4, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level, 8, 8, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_ganged, 4, 4, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_ganged, 8, 8, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_ganged, 16, 16, Icons["module_control_level"]));
            // Ungrouped Inc_Dec and Ramp rows repeat the two equal numbers and set the third to
            // twice the first (2 gives 4, 4 gives 8). Their ganged rows keep the third at 2
            // whatever the first two are, and the fourth is 0 in all eight rows.
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_Inc_Dec, 2, 2, 4, 0, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_Inc_Dec, 4, 4, 8, 0, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_Inc_Dec_ganged, 4, 4, 2, 0, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_Inc_Dec_ganged, 8, 8, 2, 0, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_Ramp, 2, 2, 4, 0, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_Ramp, 4, 4, 8, 0, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_Ramp_ganged, 4, 4, 2, 0, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Level_Ramp_ganged, 8, 8, 2, 0, Icons["module_control_level"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Invert, 2, 2, Icons["module_control_invert"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Invert, 4, 4, Icons["module_control_invert"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Invert, 8, 8, Icons["module_control_invert"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Invert_ganged, 4, 4, Icons["module_control_invert"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Invert_ganged, 8, 8, Icons["module_control_invert"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Invert_ganged, 16, 16, Icons["module_control_invert"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Mute, 2, 2, Icons["module_control_mute"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Mute, 4, 4, Icons["module_control_mute"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Mute, 8, 8, Icons["module_control_mute"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Mute_ganged, 4, 4, Icons["module_control_mute"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Mute_ganged, 8, 8, Icons["module_control_mute"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Mute_ganged, 16, 16, Icons["module_control_mute"]));
            // Every logic row has its first two numbers zero. NOT, Flip_Flop and Logic_Delay set
            // equal third and fourth numbers (2/2, 4/4, 8/8), while AND, NAND, OR, NOR and XOR fix
            // the fourth at 1 and vary the third over 2, 4 and 8.
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_NOT, 0, 0, 2, 2, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_NOT, 0, 0, 4, 4, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_NOT, 0, 0, 8, 8, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_AND, 0, 0, 2, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_AND, 0, 0, 4, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_AND, 0, 0, 8, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_NAND, 0, 0, 2, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_NAND, 0, 0, 4, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_NAND, 0, 0, 8, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_OR, 0, 0, 2, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_OR, 0, 0, 4, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_OR, 0, 0, 8, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_NOR, 0, 0, 2, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_NOR, 0, 0, 4, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_NOR, 0, 0, 8, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_XOR, 0, 0, 2, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_XOR, 0, 0, 4, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_XOR, 0, 0, 8, 1, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Flip_Flop, 0, 0, 2, 2, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Flip_Flop, 0, 0, 4, 4, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Flip_Flop, 0, 0, 8, 8, Icons["module_control_logic"]));
            // Logic_State sets only the fourth number (2, 4, 8) and leaves the third at zero, the
            // reverse of the Preset_Button rows that follow.
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_State, 0, 0, 0, 2, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_State, 0, 0, 0, 4, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_State, 0, 0, 0, 8, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_Delay, 0, 0, 2, 2, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_Delay, 0, 0, 4, 4, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Logic_Delay, 0, 0, 8, 8, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Preset_Button, 0, 0, 1, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Preset_Button, 0, 0, 4, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Preset_Button, 0, 0, 8, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.Control_Preset_Button, 0, 0, 10, 0, Icons["module_control_logic"]));
            // GPIO_Volume is the only control entry with all four numbers zero. GPIO_Select and
            // CP8000 set only the fourth number, while GPIO_Logic_Output and CommandString set
            // only the third.
            controlsList.Add(CreateModuleListItem(EnumModuleType.GPIO_Volume, 0, 0, 0, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.GPIO_Select, 0, 0, 0, 8, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.GPIO_Logic_Output, 0, 0, 1, 0, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.CP8000, 0, 0, 0, 6, Icons["module_control_logic"]));
            controlsList.Add(CreateModuleListItem(EnumModuleType.CommandString, 0, 0, 1, 0, Icons["module_control_logic"]));

            // Signal-present, peak and RMS meters use the two-number form with the second number
            // zero and the first at 1, 2, 4 or 8. Meter_Logic uses the four-number form with only
            // the third number set.
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Sig_Present, 1, 0, Icons["module_meter_sig_present"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Sig_Present, 2, 0, Icons["module_meter_sig_present"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Sig_Present, 4, 0, Icons["module_meter_sig_present"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Sig_Present, 8, 0, Icons["module_meter_sig_present"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Peak, 1, 0, Icons["module_meter_peak"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Peak, 2, 0, Icons["module_meter_peak"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Peak, 4, 0, Icons["module_meter_peak"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Peak, 8, 0, Icons["module_meter_peak"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_RMS, 1, 0, Icons["module_meter_rms"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_RMS, 2, 0, Icons["module_meter_rms"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_RMS, 4, 0, Icons["module_meter_rms"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_RMS, 8, 0, Icons["module_meter_rms"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Logic, 0, 0, 1, 0, Icons["module_meter_logic"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Logic, 0, 0, 2, 0, Icons["module_meter_logic"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Logic, 0, 0, 4, 0, Icons["module_meter_logic"]));
            metersList.Add(CreateModuleListItem(EnumModuleType.Meter_Logic, 0, 0, 8, 0, Icons["module_meter_logic"]));

            // Generators use the icon-only overload, one entry per enum value, each with its own
            // icon key.
            generatorsList.Add(CreateModuleListItem(EnumModuleType.Generator_Tone, Icons["module_generator_tone"]));
            generatorsList.Add(CreateModuleListItem(EnumModuleType.Generator_Pink, Icons["module_generator_pink"]));
            generatorsList.Add(CreateModuleListItem(EnumModuleType.Generator_White, Icons["module_generator_white"]));

            // Like the GALRELOR entry, these are created directly by name and not from a module
            // type.
            specialityList.Add(new ListItem("PassThrough In", "PassThrough In", Icons["module_speciality"]));
            // The name is passed as both the first and second ListItem argument here, whereas the
            // GALRELOR and AEC N entries pass a separate description.
            specialityList.Add(new ListItem("PassThrough Out", "PassThrough Out", Icons["module_speciality"]));

            // MakeCol runs only after every list has been filled. Each call pairs a view with the
            // list of the same category, in the same order as the InitViewLayout calls, so an
            // entry added to a list after this point is not part of these calls.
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

        /// <summary>
        /// 初始化主题相关功能
        /// </summary>
        private void InitCfgAndIcon()
        {
            // The three steps run in a fixed order: the icons are loaded first, then the control
            // dialogs and design view are switched, then the network map.
            LoadSkinIcons();
            SwitchSkinOfControlDlgAndDesign();
            SwitchSkinOfNetworkMap();
        }

        /// <summary>
        /// Design界面显示时初始化ZoomCtrl控件属性
        /// </summary>
        private void InitToolbars()
        {
            // This is an explicit cast, so if tComboZoom.Edit holds any other repository item
            // type, it throws InvalidCastException instead of yielding null.
            var edit = (DE.Repository.RepositoryItemPopupBaseAutoSearchEdit)tComboZoom.Edit;
            // With a RegEx mask, DevExpress restricts typing to text that matches EditMask.
            edit.Mask.MaskType = DEMask.MaskType.RegEx;
            // One or more digits with an optional trailing percent sign match, such as "150" or
            // "150%". Text like "%", "1.5" or "-10" does not match. No range is enforced, so "0"
            // or "99999%" pass the mask and any bounds must be checked where the zoom value is
            // read.
            edit.Mask.EditMask = @"\d+%?";
        }

        /// <summary>
        /// 初始化设备相关的事件处理程序
        /// </summary>
        private void InitDeviceEvents()
        {
            // Each call adds the three handlers again, so calling InitDeviceEvents twice would
            // make each device event run its handler twice.
            SubscribeDevicesChangedEvent();
        }

        #region 设备改变时触发的事件

        /// <summary>
        /// 订阅设备改变（单个设备的属性改变，设备加入和离开）时触发的事件
        /// 客户列表类当有变更时通过事件调用方法来更新列表内容
        /// </summary>
        private void SubscribeDevicesChangedEvent()
        {
            // 监听设备改变事件。
            NetService.ClientManager.DeviceChanged += new Action<DeviceChangedArgs>(OnDeviceChanged);

            // 设备树受到设备改变的影响，监听相应的事件
            ListDevice.DevicesChanging += new Action<CListDevice>(DeviceGrid_DevicesChanging);
            // These two handlers form a pair. DevicesChanging saves the focused device ID into
            // FocusDeviceID before ListDevice is modified, and DevicesChanged refreshes the grid
            // and uses that ID to restore focus. The saved ID reflects the old selection only if
            // DevicesChanging is raised before the list changes.
            ListDevice.DevicesChanged += new Action<CListDevice>(DeviceGrid_DevicesChanged);
        }

        /// <summary>
        /// 设备改变时的回调函数
        /// </summary>
        /// <param name="args"></param>
        private void OnDeviceChanged(DeviceChangedArgs args)
        {
            // When DeviceChanged is raised on a thread other than the form's, InvokeRequired is
            // true. Invoke then re-enters this method on the UI thread, where InvokeRequired is
            // false and the Core method runs. Invoke is synchronous, so the raising thread waits
            // until all four updates finish, and an exception thrown there surfaces on that
            // thread.
            if (InvokeRequired)
                Invoke(new delegateOnDeviceChanged(OnDeviceChanged), args);
            else
                OnDeviceChangedCore(args);
        }

        /// <summary>
        /// This delegate type matches OnDeviceChanged's signature and is used here only to wrap
        /// that method for Invoke.
        /// </summary>
        private delegate void delegateOnDeviceChanged(DeviceChangedArgs args);

        /// <summary>
        /// 更新设备时更新设备菜单列表，状态栏的设备列表和设备列表界面
        /// </summary>
        /// <param name="args"></param>
        private void OnDeviceChangedCore(DeviceChangedArgs args)
        {
            // ListDevice is updated first, so DevicesView, the device menu and the status bar
            // receive the same args after the stored list already reflects the change. The four
            // calls run one after another on the UI thread, and if one throws, the ones after it
            // do not run.
            ListDevice_DeviceChanged(args);
            DevicesView.OnDeviceChanged(args);
            DeviceMenuList_DeviceChanged(args);
            StatusbarDeviceList_DeviceChanged(args);
        }

        /// <summary>
        /// 单个设备改变时触发
        /// </summary>
        /// <param name="args"></param>
        private void ListDevice_DeviceChanged(DeviceChangedArgs args)
        {
            // 更新设备列表
            switch (args.ChangedType)
            {
                // Add and property-change pass the whole record, while removal needs only DeviceID
                // and AllDevicesRemoved empties the list. Any other ChangedType matches no case
                // and leaves ListDevice untouched, though the other three views in
                // OnDeviceChangedCore still receive it.
                case EnumChangedType.DeviceAdded: ListDevice.AddDevice(args.DeviceRec); break;
                case EnumChangedType.DeviceRemoved: ListDevice.RemoveDevice(args.DeviceRec.DeviceID); break;
                case EnumChangedType.DevicePropertiesChanged: ListDevice.UpdateDeviceFrom(args.DeviceRec); break;
                case EnumChangedType.AllDevicesRemoved: ListDevice.Clear(); break;
            }
        }

        /// <summary>
        /// 设备列表即将修改时触发，记录选中的设备ID
        /// </summary>
        private void DeviceGrid_DevicesChanging(CListDevice listDevice)
        {
            // The focused device ID is read before the list changes, because after the change row
            // positions may no longer point at the same device. FocusDeviceID carries this value
            // to DeviceGrid_DevicesChanged.
            FocusDeviceID = UtilClient.GetSelectedDeviceID(gridDeviceView);
        }

        /// <summary>
        /// 左侧设备列表修改后，刷新列表内容并将当前更改呈现在界面上
        /// </summary>
        /// <param name="listDevice">设备列表改变时触发，保留焦点在修改的设备</param>
        private void DeviceGrid_DevicesChanged(CListDevice listDevice)
        {
            // 刷新设备表。
            gridDevice.RefreshDataSource();
            // RefreshDataSource reloads the rows, which can move or drop the focused row, so focus
            // is restored by the saved ID rather than by position. For example, if device B is at
            // index 2 and the device at index 0 is removed, B moves to index 1 and the search
            // below finds it there.
            SetDeviceGridFocus(FocusDeviceID);
        }

        private void SetDeviceGridFocus(string deviceID)
        {
            // A null ID means no device was selected. The method returns at once, leaving focus
            // wherever the refresh put it and leaving the panel buttons unchanged.
            if (deviceID == null)
                return;

            // This is a linear search of ListDevice by DeviceID, and the first match wins. If the
            // saved device was removed, the loop ends without a match, focus is not set and
            // UpdateDevicePanelButtons is not called.
            for (int i = 0; i < ListDevice.Count; i++)
            {
                if (ListDevice[i].DeviceID == deviceID)
                {
                    // GetRowHandle turns the list index into the grid's row handle, which can
                    // differ from the index when the view is sorted or grouped. Using the raw
                    // index as FocusedRowHandle could focus a different device.
                    int rowHandle = gridDeviceView.GetRowHandle(i);
                    gridDeviceView.FocusedRowHandle = rowHandle;
                    // The selected client is read after focus has moved, so the panel buttons
                    // follow the newly focused row rather than the one focused before the refresh.
                    var client = GetSelectedClient();
                    UpdateDevicePanelButtons(client);
                    return;
                }
            }
        }

        /// <summary>
        /// 仅更新Device菜单
        /// </summary>
        /// <param name="args"></param>
        private void DeviceMenuList_DeviceChanged(DeviceChangedArgs args)
        {
            // Only the mOpenDeviceDesign menu is updated from here. The status bar list is handled
            // separately by StatusbarDeviceList_DeviceChanged, which OnDeviceChangedCore calls
            // right after this.
            UpdateDeviceMenu(mOpenDeviceDesign, args);
        }

        #endregion
    }
}
