namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Parameters dialog of the 2-, 3- and 4-way crossovers (both slopes): the channel count,
    /// 1 (mono) to 8; DataCrossover.ChannelCount gives each channel one output per way.
    /// </summary>
    public class FormCrossoverPara : FormCountPara
    {
        public FormCrossoverPara(CModule module, bool inserting)
            : base(module, inserting, module.ModuleProto.NodeText, "Channel", new[] { 1, 2, 4, 8 }, 1, 8, ((DataCrossover)module.CoreData).ChannelCount)
        {
        }

        protected override void ApplyPara()
        {
            ((DataCrossover)Module.CoreData).ChannelCount = N;
        }
    }
}
