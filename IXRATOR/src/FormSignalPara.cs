#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the signal-present meter: its channel count.
    /// </summary>
    public class FormSignalPara : FormCountPara
    {
        public FormSignalPara(CModule module, bool inserting)
            : base(module, inserting, "Signal Present Meter", "Channel", new[] { 1, 2, 4, 6, 8, 16 }, 1, 32, module.ModuleProto.nIn)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeInNum(N);
        }
    }
}
