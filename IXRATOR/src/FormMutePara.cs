using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the mute control: channel count and the options DataMute reads from the
    /// prototype's parameter bits (1 ganged, 2 horizontal, 4 labels hidden).
    /// </summary>
    public class FormMutePara : FormCountPara
    {
        private readonly CheckEdit checkGang;
        private readonly CheckEdit checkAlignHorizontal;
        private readonly CheckEdit checkHideLabel;

        public FormMutePara(CModule module, bool inserting)
            : base(module, inserting, "Mute Control", "Channel", new[] { 1, 2, 3, 4, 5, 6, 7, 8, 10, 12, 16 }, 1, 32, module.ModuleProto.nIn)
        {
            int bits = module.ModuleProto.nPara;
            checkGang = AddOption("Ganged", module.ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged);
            checkAlignHorizontal = AddOption("Align Horizontal", (bits & 2) != 0);
            checkHideLabel = AddOption("Hide Label", (bits & 4) != 0);
        }

        protected override void ApplyPara()
        {
            EnumModuleType type = checkGang.Checked ? EnumModuleType.Control_Mute_ganged : EnumModuleType.Control_Mute;
            int userData = (checkGang.Checked ? 1 : 0) + (checkAlignHorizontal.Checked ? 2 : 0) + (checkHideLabel.Checked ? 4 : 0);
            Module.ChangeTypeAndNum(type, N, N, 0, 0, userData);
        }
    }
}
