namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Parameters dialog of the Calendar block: how many triggers it holds (ModuleProto.nPara, at
    /// most 32, the width of each trigger attribute range).
    /// </summary>
    public class FormCalendarPara : FormCountPara
    {
        public FormCalendarPara(CModule module, bool inserting)
            : base(module, inserting, "Calendar", "Trigger", new[] { 1, 2, 4, 8, 16, 32 }, 0, 32, module.ModuleProto.nPara)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeParaNum(N);
        }
    }
}
