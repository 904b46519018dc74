namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Parameters dialog of the high-pass and low-pass filters (both slopes): the channel count,
    /// 1 (mono) to 8, inputs and outputs alike (DataHighLowPass.ChannelCount).
    /// </summary>
    public class FormHighLowPassPara : FormCountPara
    {
        public FormHighLowPassPara(CModule module, bool inserting)
            : base(module, inserting, module.ModuleProto.NodeText, "Channel", new[] { 1, 2, 4, 8 }, 1, 8, ((DataHighLowPass)module.CoreData).ChannelCount)
        {
        }

        protected override void ApplyPara()
        {
            ((DataHighLowPass)Module.CoreData).ChannelCount = N;
        }
    }
}
