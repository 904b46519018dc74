using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the level control: its channel count and whether one fader drives them all.
    /// </summary>
    public class FormLevelPara : FormCountPara
    {
        private readonly CheckEdit checkGang;

        public FormLevelPara(CModule module, bool inserting)
            : base(module, inserting, "Level Control", "Channel", new[] { 1, 2, 3, 4, 5, 6, 7, 8, 10, 12, 16 }, 1, 32, module.ModuleProto.nIn)
        {
            checkGang = AddOption("Ganged", module.ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged);
        }

        protected override void ApplyPara()
        {
            Module.ChangeTypeAndInOutNum(checkGang.Checked ? EnumModuleType.Control_Level_ganged : EnumModuleType.Control_Level, N, N);
        }
    }
}
