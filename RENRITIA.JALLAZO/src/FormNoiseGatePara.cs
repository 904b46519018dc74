namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Parameters dialog of the Noise Gate block: its channel count, 1 (mono) to 8.
    /// </summary>
    public class FormNoiseGatePara : FormCountPara
    {
        public FormNoiseGatePara(CModule module, bool inserting)
            : base(module, inserting, "Noise Gate", "Channel", new[] { 1, 2, 4, 8 }, 1, 8, ((DataNoiseGate)module.CoreData).ChannelCount)
        {
        }

        protected override void ApplyPara()
        {
            ((DataNoiseGate)Module.CoreData).ChannelCount = N;
        }
    }
}
