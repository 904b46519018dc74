/*
 * Opens the modal parameter dialog for a module, choosing the form class from the module
 * prototype's type, and reports whether the user confirmed it with OK. Several module types share
 * one form and are grouped in the same branch, and a type with no branch opens nothing and returns
 * false. When a form is chosen, any control dialog the module has open is closed before the modal
 * form is shown, and the form is disposed as soon as it closes.
 */
using RENRITIA.Utils;
using log4net;
using System.Drawing.Design;
using IXRATOR;

namespace IXRATOR
{
    /// <summary>
    /// Static helper with no state; each call builds a new form and disposes it before returning.
    /// </summary>
    public class ModuleParameters
    {
        /// <summary>
        /// Calls the three-argument overload with max 0, which only matters for the AEC dialog.
        /// </summary>
        public static bool ShowParameterDialog(CModule module, bool inserting)
        {
            return ShowParameterDialog(module, inserting, 0);
        }

        /// <summary>
        /// inserting is passed to every form and also selects the pass-through output form; max
        /// reaches only FormAECPara, for DM_AEC modules.
        /// </summary>
        public static bool ShowParameterDialog(CModule module, bool inserting, int max)
        {
            System.Windows.Forms.Form form = null;
          
            // Every comparison reads module.ModuleProto.ModuleType, so the prototype's type
            // chooses the form, and the chain stops at the first matching branch.
            if (module.ModuleProto.ModuleType == EnumModuleType.DM_AEC)
                form = new FormAECPara(module, inserting, max);
            else if (module.ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_In
                     || module.ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_Out
                     || module.ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_In
                     || module.ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_Out)
            {
                // Only an Audio Out pass-through that is being inserted gets
                // FormPassThroughOutPara; editing an existing one, and any other pass-through
                // kind, uses FormPassThroughPara, so inserting a PassThrough_Logic_Out still opens
                // FormPassThroughPara.
                if (inserting && module.ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_Out)
                {
                    form = new FormPassThroughOutPara(module, inserting);
                }
                else
                    form = new FormPassThroughPara(module, inserting);
            }
            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Auto)
                form = new FormAutoMixerPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
                form = new FormAutoMixerGainSharingPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Standard)
                form = new FormStandardPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix
                     || module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay)
                form = new FormMatrixPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner)
                form = new FormRoomCombinerPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric)
                form = new FormEqPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3
                     || module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1
                     || module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3)
                form = new FormOctavePara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
                form = new FormFeedbackPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Filter_Band_All_Pass)
                form = new FormAllPassPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC)
                form = new FormAgcPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Module_Router)
                form = new FormRouterPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection)
                form = new FormSourcePara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Module_Delay)
                form = new FormDelayPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Level
                     || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged)
                form = new FormLevelPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec
                     || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged
                     || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp
                     || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged)
                form = new FormLevelIncPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Mute
                     ||module.ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged)
                form = new FormMutePara(module, inserting);


            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Invert
                     || module.ModuleProto.ModuleType == EnumModuleType.Control_Invert_ganged)
                form = new FormInvertPara(module, inserting);



            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOT
                || module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_AND
                || module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_NAND
                || module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_OR
                || module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOR
                || module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_XOR
                || module.ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop
                || module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_State)
                form = new FormLogicGatePara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_Delay)
                form = new FormLogicDelayPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button
                     || module.ModuleProto.ModuleType == EnumModuleType.Control_Remote_Preset_Button)
                form = new FormPresetBtnPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.GPIO_Volume)
                form = new FormGpioVolumePara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.GPIO_Select)
                form = new FormGpioSelectPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.GPIO_Logic_Output)
                form = new FormGpioLogicOutputPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.CP8000)
                form = new FormCP8000Para(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.CPE8000)
                form = new FormCPE8000Para(module, inserting);

            else if (module.ModuleProto.ModuleType == EnumModuleType.CommandString)
                form = new FormCommandPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present)
                form = new FormSignalPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_RMS
                   || module.ModuleProto.ModuleType == EnumModuleType.Meter_Peak)
                form = new FormRmsPara(module, inserting);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_Logic)
                form = new FormLogicMeterPara(module, inserting);

            // form stays null for any module type not listed in the chain; the method then returns
            // false, the same result as a cancelled dialog, and leaves the module's control dialog
            // open.
            if (form != null)
            {
                // Closes the module's own control dialog, if one is open, before the parameter
                // form is shown modally.
                if (module.ControlDlg != null)
                {
                    module.ControlDlg.Close();
                }
                // ShowDialog blocks until the form closes; the form is disposed right after, since
                // a form shown modally is hidden rather than disposed when it closes.
                System.Windows.Forms.DialogResult result = form.ShowDialog();
                form.Dispose();
                // Only DialogResult.OK counts as confirmed; Cancel, closing from the title bar or
                // any other result returns false.
                return result == System.Windows.Forms.DialogResult.OK;
            }
            else
                return false;
        }

    }
}
