#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the preset button: how many presets (buttons) it holds.
    /// </summary>
    public class FormPresetBtnPara : FormCountPara
    {
        public FormPresetBtnPara(CModule module, bool inserting)
            : base(module, inserting, "Preset Button", "Preset", new[] { 1, 2, 4, 6, 8, 16 }, 1, 32, module.ModuleProto.nTop)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeTopNum(N);
        }
    }
}
