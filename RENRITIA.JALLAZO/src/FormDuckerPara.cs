namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Parameters dialog of the Ducker block: its channel count, 1 (mono) to 8. The block has one
    /// more input than channels, the sense input.
    /// </summary>
    public class FormDuckerPara : FormCountPara
    {
        public FormDuckerPara(CModule module, bool inserting)
            : base(module, inserting, "Ducker", "Channel", new[] { 1, 2, 4, 8 }, 1, 8, ((DataDucker)module.CoreData).ChannelCount)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeInOutNum(N + 1, N);
        }
    }
}
