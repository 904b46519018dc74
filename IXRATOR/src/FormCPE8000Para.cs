#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the CPE8000 wall panel: how many items (logic outputs below) it offers.
    /// </summary>
    public class FormCPE8000Para : FormCountPara
    {
        public FormCPE8000Para(CModule module, bool inserting)
            : base(module, inserting, "CPE8000", "Item", new[] { 1, 2, 4, 6, 8, 16, 32 }, 1, 32, module.ModuleProto.nBottom)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeBottomNum(N);
        }
    }
}
