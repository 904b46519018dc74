#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the parametric EQ: its band count.
    /// </summary>
    public class FormEqPara : FormCountPara
    {
        public FormEqPara(CModule module, bool inserting)
            : base(module, inserting, "Parametric EQ", "Band", new[] { 1, 3, 5, 7, 10, 16 }, 1, 16, module.ModuleProto.nPara)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeParaNum(N);
        }
    }
}
