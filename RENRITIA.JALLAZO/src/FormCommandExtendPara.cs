namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Parameters dialog of the extended Command String block: how many command strings (its
    /// control inputs, nTop) it holds, at most 32, the width of their identifier range.
    /// </summary>
    public class FormCommandExtendPara : FormCountPara
    {
        public FormCommandExtendPara(CModule module, bool inserting)
            : base(module, inserting, "Command String", "Command String", new[] { 1, 2, 4, 8, 16, 32 }, 1, 32, module.ModuleProto.nTop)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeTopNum(N);
        }
    }
}
