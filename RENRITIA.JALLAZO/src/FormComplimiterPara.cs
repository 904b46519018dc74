namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Parameters dialog of the Comp-Limiter block: its channel count, 1 (mono) to 8.
    /// </summary>
    public class FormComplimiterPara : FormCountPara
    {
        public FormComplimiterPara(CModule module, bool inserting)
            : base(module, inserting, "Comp-Limiter", "Channel", new[] { 1, 2, 4, 8 }, 1, 8, ((DataComplimiter)module.CoreData).ChannelCount)
        {
        }

        protected override void ApplyPara()
        {
            ((DataComplimiter)Module.CoreData).ChannelCount = N;
        }
    }
}
