#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the all-pass filter: its band count.
    /// </summary>
    public class FormAllPassPara : FormCountPara
    {
        public FormAllPassPara(CModule module, bool inserting)
            : base(module, inserting, "All Pass", "Band", new[] { 1, 2, 3, 4, 5, 6, 8, 10 }, 1, 16, module.ModuleProto.nPara)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeParaNum(N);
        }
    }
}
