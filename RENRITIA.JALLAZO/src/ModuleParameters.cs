/*
 * Opens the modal parameter dialog that matches a module's prototype type and reports whether the
 * user confirmed it. ShowParameterDialog compares ModuleProto.ModuleType against one long if/else
 * chain, constructs one Form subclass for the first match, and leaves dlg null for unlisted types.
 * For AEC modules it first derives a channel cap through AecChannelLimit, from the caller's
 * argument, the module's group or the view's AEC usage. A built dialog closes the module's open
 * control dialog, runs modally, is disposed, and yields true only for DialogResult.OK.
 */
namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Every member is static and the class holds no fields, so callers use it without an instance
    /// and nothing carries over from one dialog call to the next.
    /// </summary>
    public class ModuleParameters
    {
        /// <summary>
        /// The AEC channels this AEC module may have: the count the caller gives, else the device's
        /// 8 less the channels the other AEC modules use.
        /// </summary>
        private static int AecChannelLimit(CModule module, object arg)
        {
            // A boxed int in arg is returned unchanged, with no check against the device total.
            // For example, arg 3 gives a cap of 3 even if the view already counts 8 channels in
            // use. Any other object, including null or a module taken from the group, falls
            // through to the computed value.
            if (arg is int) return (int)arg;
            // Starts from a fixed 8, subtracts the view's count of AEC channels, then adds this
            // module's own input count back. If the view's count includes this module, its current
            // channels are not held against it. Example: a view count of 6 and nIn of 2 give 8 - 6
            // + 2 = 4. The result is not clamped, so a view count of at least 8 plus nIn yields
            // zero or a negative cap.
            return 8 - module.View.CalcAECChannelsCount() + module.ModuleProto.nIn;
        }

        /// <summary>
        /// Overload for callers with no extra argument. An AEC module then looks its cap up from
        /// its group, or computes it from the view.
        /// </summary>
        public static bool ShowParameterDialog(CModule module, bool inserting)
        {
            // Only the AEC branch reads arg, so for every other type this gives the same result as
            // the three-argument call.
            return ShowParameterDialog(module, inserting, null);
        }

        /// <summary>
        /// inserting goes unchanged to every dialog constructor and also selects the pass-through
        /// output dialog; arg matters only for AEC modules. False is returned both when the user
        /// cancels and when the type has no dialog here, so the return value alone does not tell
        /// those two cases apart.
        /// </summary>
        public static bool ShowParameterDialog(CModule module, bool inserting, object arg)
        {
            // Stays null unless a branch below matches. The null check after the chain turns an
            // unlisted type into a false return without showing anything or touching the control
            // dialog.
            System.Windows.Forms.Form dlg = null;

            // Read once from the prototype, and every branch compares this single value, so the
            // first matching branch decides which dialog is built.
            var type = module.ModuleProto.ModuleType;

            // AEC is the one type whose dialog takes a third constructor argument, a channel cap,
            // alongside the module and the inserting flag.
            if (type == EnumModuleType.DM_AEC)
            {
                // Applies only when the caller passed no argument and the group holds at least two
                // modules; then the entry at index 1 becomes arg. Group and Modules are both
                // null-checked before indexing, so a module with no group, or with a one-entry
                // list, keeps arg null. The borrowed entry sets the cap only if it is a boxed int;
                // otherwise AecChannelLimit computes the cap.
                if (arg == null && module.Group != null && module.Group.Modules != null && module.Group.Modules.Count > 1)
                    arg = module.Group.Modules[1];

                // The cap is worked out once here, before the form exists, and passed as an int
                // value. Changes made inside the dialog do not update the number the form
                // received.
                dlg = new FormAECPara(module, inserting, AecChannelLimit(module, arg));
            }
            else
                if (type == EnumModuleType.Dante_In)
                    dlg = new FormDanteInPara(module, inserting);
                else
                    if (type == EnumModuleType.Dante_Out)
                        dlg = new FormDanteOutPara(module, inserting);
                    else
                        if (type == EnumModuleType.Dante_In)
                        {
                            dlg = new FormAECPara(module, inserting, AecChannelLimit(module, arg));
                        }
                        else
                            if (type == EnumModuleType.PassThrough_Audio_In
                                || type == EnumModuleType.PassThrough_Audio_Out
                                || type == EnumModuleType.PassThrough_Logic_In
                                || type == EnumModuleType.PassThrough_Logic_Out
                                )
                            {
                                // All four pass-through types share this branch, and only an audio
                                // output being inserted gets the separate output form. Example:
                                // PassThrough_Audio_Out with inserting false, or
                                // PassThrough_Logic_Out with inserting true, both open
                                // FormPassThroughPara.
                                if (inserting && type == EnumModuleType.PassThrough_Audio_Out)
                                {
                                    // This form is used only during insertion; once the module
                                    // exists, editing an audio output uses the general
                                    // pass-through form.
                                    dlg = new FormPassThroughOutPara(module, inserting);
                                }
                                else dlg = new FormPassThroughPara(module, inserting);
                            }
                            else
                                if (type == EnumModuleType.AudioPlayer)
                                    dlg = new FormAudioPlayerPara(module, inserting);
                                else
                                    if (type == EnumModuleType.AudioRecorder)
                                        dlg = new FormAudioRecorderPara(module, inserting);
                                    else
                                        if (type == EnumModuleType.Mixer_Auto)
                                            dlg = new FormAutoMixerPara(module, inserting);
                                        else
                                            if (type == EnumModuleType.Mixer_Auto_GainSharing)
                                                dlg = new FormAutoMixerGainSharingPara(module, inserting);
                                            else
                                                if (type == EnumModuleType.Mixer_Standard)
                                                    dlg = new FormStandardPara(module, inserting);
                                                else
                                                    if (type == EnumModuleType.Mixer_Matrix || type == EnumModuleType.Mixer_Matrix_wDelay)
                                                        dlg = new FormMatrixPara(module, inserting);
                                                    else
                                                        if (type == EnumModuleType.Mixer_Matrix_Stereo || type == EnumModuleType.Mixer_Matrix_wDelay_Stereo)
                                                            dlg = new FormMatrixStereoPara(module, inserting);
                                                        else
                                                            if (type == EnumModuleType.Mixer_Room_Combiner)
                                                                dlg = new FormRoomCombinerPara(module, inserting);
                                                            else
                                                                if (type == EnumModuleType.Equalizer_Band_Parametric)
                                                                    dlg = new FormEqPara(module, inserting);
                                                                else
                                                                    if (type == EnumModuleType.Equalizer_Octave_1_3 || type == EnumModuleType.Equalizer_Octave_2_3 || type == EnumModuleType.Equalizer_Octave_1)
                                                                        dlg = new FormOctavePara(module, inserting);
                                                                    else
                                                                        if (type == EnumModuleType.Equalizer_Feedback_Suppressor)
                                                                            dlg = new FormFeedbackPara(module, inserting);
                                                                        else
                                                                            if (type == EnumModuleType.Filter_Band_All_Pass)
                                                                                dlg = new FormAllPassPara(module, inserting);
                                                                            else
                                                                                if (type == EnumModuleType.Dynamic_AGC)
                                                                                    dlg = new FormAgcPara(module, inserting);
                                                                                else
                                                                                    if (type == EnumModuleType.Module_Router)
                                                                                        dlg = new FormRouterPara(module, inserting);
                                                                                    else
                                                                                        if (type == EnumModuleType.Router_SourceSelection || type == EnumModuleType.Router_SourceSelection_Stereo)
                                                                                            dlg = new FormSourcePara(module, inserting);
                                                                                        else
                                                                                            if (type == EnumModuleType.Module_Delay)
                                                                                                dlg = new FormDelayPara(module, inserting);
                                                                                            else
                                                                                                if (type == EnumModuleType.Control_Level || type == EnumModuleType.Control_Level_ganged)
                                                                                                    dlg = new FormLevelPara(module, inserting);
                                                                                                else
                                                                                                    if (type == EnumModuleType.Control_Level_Inc_Dec || type == EnumModuleType.Control_Level_Inc_Dec_ganged
                                                                                                        || type == EnumModuleType.Control_Level_Ramp || type == EnumModuleType.Control_Level_Ramp_ganged)
                                                                                                        dlg = new FormLevelIncPara(module, inserting);
                                                                                                    else
                                                                                                        if (type == EnumModuleType.Control_Mute || type == EnumModuleType.Control_Mute_ganged)
                                                                                                            dlg = new FormMutePara(module, inserting);
                                                                                                        else
                                                                                                            if (type == EnumModuleType.Control_Invert || type == EnumModuleType.Control_Invert_ganged)
                                                                                                                dlg = new FormInvertPara(module, inserting);
                                                                                                            else
                                                                                                                if (type == EnumModuleType.Control_Logic_NOT
                                                                                                                    || type == EnumModuleType.Control_Logic_AND
                                                                                                                    || type == EnumModuleType.Control_Logic_NAND
                                                                                                                    || type == EnumModuleType.Control_Logic_OR
                                                                                                                    || type == EnumModuleType.Control_Logic_NOR
                                                                                                                    || type == EnumModuleType.Control_Logic_XOR
                                                                                                                    || type == EnumModuleType.Control_Flip_Flop
                                                                                                                    || type == EnumModuleType.Control_Logic_State
                                                                                                                    )
                                                                                                                    dlg = new FormLogicGatePara(module, inserting);
                                                                                                                else
                                                                                                                    if (type == EnumModuleType.Control_Logic_Delay)
                                                                                                                        dlg = new FormLogicDelayPara(module, inserting);
                                                                                                                    else
                                                                                                                        if (type == EnumModuleType.Control_Preset_Button || type == EnumModuleType.Control_Remote_Preset_Button)
                                                                                                                            dlg = new FormPresetBtnPara(module, inserting);
                                                                                                                        else
                                                                                                                            if (type == EnumModuleType.GPIO_Volume)
                                                                                                                                dlg = new FormGpioVolumePara(module, inserting);
                                                                                                                            else
                                                                                                                                if (type == EnumModuleType.GPIO_Select)
                                                                                                                                    dlg = new FormGpioSelectPara(module, inserting);
                                                                                                                                else
                                                                                                                                    if (type == EnumModuleType.GPIO_Logic_Output)
                                                                                                                                        dlg = new FormGpioLogicOutputPara(module, inserting);
                                                                                                                                    else
                                                                                                                                        if (type == EnumModuleType.CP8000)
                                                                                                                                            dlg = new FormCP8000Para(module, inserting);
                                                                                                                                        else
                                                                                                                                            if (type == EnumModuleType.CPE8000)
                                                                                                                                                dlg = new FormCPE8000Para(module, inserting);
                                                                                                                                            else
                                                                                                                                                if (type == EnumModuleType.CommandString)
                                                                                                                                                    dlg = new FormCommandPara(module, inserting);
                                                                                                                                                else
                                                                                                                                                    if (type == EnumModuleType.CommandStringExtend)
                                                                                                                                                        dlg = new FormCommandExtendPara(module, inserting);
                                                                                                                                                    else
                                                                                                                                                        if (type == EnumModuleType.Calendar)
                                                                                                                                                            dlg = new FormCalendarPara(module, inserting);
                                                                                                                                                        else
                                                                                                                                                            if (type == EnumModuleType.Meter_Sig_Present)
                                                                                                                                                                dlg = new FormSignalPara(module, inserting);
                                                                                                                                                            else
                                                                                                                                                                if (type == EnumModuleType.Meter_RMS || type == EnumModuleType.Meter_Peak)
                                                                                                                                                                    dlg = new FormRmsPara(module, inserting);
                                                                                                                                                                else
                                                                                                                                                                    if (type == EnumModuleType.Meter_Logic)
                                                                                                                                                                        dlg = new FormLogicMeterPara(module, inserting);
                                                                                                                                                                    else
                                                                                                                                                                        if (type == EnumModuleType.Dynamic_CompLimiter)
                                                                                                                                                                            dlg = new FormComplimiterPara(module, inserting);
                                                                                                                                                                        else
                                                                                                                                                                            if (type == EnumModuleType.Dynamic_Ducker)
                                                                                                                                                                                dlg = new FormDuckerPara(module, inserting);
                                                                                                                                                                            else
                                                                                                                                                                                if (type == EnumModuleType.Dynamic_Leveler)
                                                                                                                                                                                    dlg = new FormLevelerPara(module, inserting);
                                                                                                                                                                                else
                                                                                                                                                                                    if (type == EnumModuleType.Dynamic_Noise_Gate)
                                                                                                                                                                                        dlg = new FormNoiseGatePara(module, inserting);
                                                                                                                                                                                    else
                                                                                                                                                                                        if (type == EnumModuleType.Filter_HighPass_24
                                                                                                                                                                                            || type == EnumModuleType.Filter_HighPass_48
                                                                                                                                                                                            || type == EnumModuleType.Filter_LowPass_24
                                                                                                                                                                                            || type == EnumModuleType.Filter_LowPass_48
                                                                                                                                                                                            )
                                                                                                                                                                                        {
                                                                                                                                                                                            // The four high-pass and low-pass variants, at 24
                                                                                                                                                                                            // and 48, share one form, built with the same two
                                                                                                                                                                                            // arguments as the other non-AEC dialogs. The
                                                                                                                                                                                            // variant is not passed separately and reaches the
                                                                                                                                                                                            // form only through the module.
                                                                                                                                                                                            dlg = new FormHighLowPassPara(module, inserting);
                                                                                                                                                                                        }
                                                                                                                                                                                        else
                                                                                                                                                                                            if (type == EnumModuleType.Filter_HighShelf || type == EnumModuleType.Filter_LowShelf)
                                                                                                                                                                                                dlg = new FormShelfPara(module, inserting);
                                                                                                                                                                                            else
                                                                                                                                                                                                if (type == EnumModuleType.Crossover_2_Way_24
                                                                                                                                                                                                    || type == EnumModuleType.Crossover_2_Way_48
                                                                                                                                                                                                    || type == EnumModuleType.Crossover_3_Way_24
                                                                                                                                                                                                    || type == EnumModuleType.Crossover_3_Way_48
                                                                                                                                                                                                    || type == EnumModuleType.Crossover_4_Way_24
                                                                                                                                                                                                    || type == EnumModuleType.Crossover_4_Way_48
                                                                                                                                                                                                    )
                                                                                                                                                                                                {
                                                                                                                                                                                                    // This is the chain's last branch, where the six
                                                                                                                                                                                                    // crossover variants (2, 3 and 4 way, each at 24 and
                                                                                                                                                                                                    // 48) share one form. A type matching none of the
                                                                                                                                                                                                    // branches leaves dlg null.
                                                                                                                                                                                                    dlg = new FormCrossoverPara(module, inserting);
                                                                                                                                                                                                }

            // The control dialog is closed only once a parameter dialog exists, so a call for an
            // unlisted type leaves any open control window as it was.
            if (dlg != null)
            {
                // ControlDlg is cast to Form before Close, so whatever object is stored there must
                // be a Form, or the cast throws InvalidCastException before the parameter dialog
                // appears. The code here closes that window but does not clear the ControlDlg
                // reference.
                if (module.ControlDlg != null)
                {
                    ((System.Windows.Forms.Form)module.ControlDlg).Close();
                }

                // ShowDialog blocks the calling thread until the dialog closes. The captured
                // result is whatever DialogResult the form set, or the button that closed it.
                var result = dlg.ShowDialog();
                // A form shown with ShowDialog is hidden rather than disposed when it closes, so
                // it is released here explicitly. The result has already been captured, so nothing
                // is read from the form afterwards.
                dlg.Dispose();

                // Only OK counts as acceptance. Cancel, closing from the title bar (which gives
                // Cancel), and every other result return false.
                return result == System.Windows.Forms.DialogResult.OK;
            }
            else return false;
        }
    }
}
