#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Preset mask of the auto mixer: per input its mute, level and gating state, and the mix
    /// output's mute and level. Built like FormStandardMask.
    /// </summary>
    public class FormAutoMixerMask : FormMaskBase
    {
        public FormAutoMixerMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            DataAuto auto = (DataAuto)presetCoreData;
            CMaskAttrGroup inputs = Mask.AddGroup();
            inputs.ColHead = "Inputs";
            inputs.RowNames = new string[] { "Mute In", "Level In", "Level State" };
            inputs.MaskValuesOrg = new[] { auto.Mask_Input, auto.Mask_Input_Level_dB, auto.Mask_Level_State };

            CMaskAttrGroup mix = Mask.AddGroup();
            mix.ColHead = "Mix";
            mix.RowNames = new string[] { "Mute Out", "Level Out" };
            mix.MaskValuesOrg = new[] { auto.Mask_Mix_Output, auto.Mask_Mix_Level };

            CreateLayout(Mask);
            Text = Module.ModuleProto.FullName;
        }
    }

    /// <summary>
    /// Preset mask of the gain-sharing auto mixer: per input its mute and whether it takes part,
    /// and the mix's mute and level.
    /// </summary>
    public class FormAutoMixerGainSharingMask : FormMaskBase
    {
        public FormAutoMixerGainSharingMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            DataAutoGainSharing auto = (DataAutoGainSharing)presetCoreData;
            CMaskAttrGroup inputs = Mask.AddGroup();
            inputs.ColHead = "Inputs";
            inputs.RowNames = new string[] { "Mute In", "State" };
            inputs.MaskValuesOrg = new[] { auto.Mask_InputMuted, auto.Mask_State };

            CMaskAttrGroup mix = Mask.AddGroup();
            mix.ColHead = "Mix";
            mix.RowNames = new string[] { "Mute Out", "Level Out" };
            mix.MaskValuesOrg = new[] { auto.Mask_Mix_Muted, auto.Mask_Mix_Level };

            CreateLayout(Mask);
            Text = Module.ModuleProto.FullName;
        }
    }
}
