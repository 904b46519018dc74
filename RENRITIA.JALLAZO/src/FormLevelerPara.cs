namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Parameters dialog of the Leveler block: its channel count, 1 (mono) to 8.
    /// </summary>
    public class FormLevelerPara : FormCountPara
    {
        public FormLevelerPara(CModule module, bool inserting)
            : base(module, inserting, "Leveler", "Channel", new[] { 1, 2, 4, 8 }, 1, 8, ((DataLeveler)module.CoreData).ChannelCount)
        {
        }

        protected override void ApplyPara()
        {
            ((DataLeveler)Module.CoreData).ChannelCount = N;
        }
    }
}
