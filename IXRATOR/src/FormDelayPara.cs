#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the delay: its maximum delay in milliseconds.
    /// </summary>
    public class FormDelayPara : FormCountPara
    {
        public FormDelayPara(CModule module, bool inserting)
            : base(module, inserting, "Delay", "{0} ms", new[] { 5, 10, 20, 50, 100, 250, 500, 1000, 2000 }, 1, 2000, module.ModuleProto.nPara)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeParaNum(N);
        }
    }
}
