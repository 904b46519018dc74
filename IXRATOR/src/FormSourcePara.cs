using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the source selection: the number of sources and whether each has a logic
    /// input on top that selects it.
    /// </summary>
    public class FormSourcePara : FormCountPara
    {
        private readonly CheckEdit checkLogic;

        public FormSourcePara(CModule module, bool inserting)
            : base(module, inserting, "Source Selection", "Source", new[] { 2, 3, 4, 5, 6, 8, 10, 12, 16 }, 2, 32, module.ModuleProto.nIn)
        {
            checkLogic = AddOption("Logic Inputs", module.ModuleProto.nTop > 0);
        }

        protected override void ApplyPara()
        {
            Module.ChangeInOutTopNum(N, Module.ModuleProto.nOut, checkLogic.Checked ? N : 0);
        }
    }
}
