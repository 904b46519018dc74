using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the inc/dec and ramp level controls: the channel count, ganged or not, and
    /// ramp or steps. Each channel has an up and a down logic input on top; ganged ones share one
    /// pair.
    /// </summary>
    public class FormLevelIncPara : FormCountPara
    {
        private readonly CheckEdit checkGang;
        private readonly CheckEdit checkRamp;

        public FormLevelIncPara(CModule module, bool inserting)
            : base(module, inserting, "Level Inc/Dec", "Channel", new[] { 1, 2, 3, 4, 5, 6, 7, 8, 10, 12, 16 }, 1, 32, module.ModuleProto.nIn)
        {
            EnumModuleType type = module.ModuleProto.ModuleType;
            checkGang = AddOption("Ganged", type == EnumModuleType.Control_Level_Inc_Dec_ganged || type == EnumModuleType.Control_Level_Ramp_ganged);
            checkRamp = AddOption("Ramp", type == EnumModuleType.Control_Level_Ramp || type == EnumModuleType.Control_Level_Ramp_ganged);
        }

        protected override void ApplyPara()
        {
            EnumModuleType type;
            if (checkRamp.Checked)
                type = checkGang.Checked ? EnumModuleType.Control_Level_Ramp_ganged : EnumModuleType.Control_Level_Ramp;
            else
                type = checkGang.Checked ? EnumModuleType.Control_Level_Inc_Dec_ganged : EnumModuleType.Control_Level_Inc_Dec;
            Module.ChangeTypeAndInOutTopNum(type, N, N, checkGang.Checked ? 2 : N * 2);
        }
    }
}
