#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the RMS and peak meters: their channel count.
    /// </summary>
    public class FormRmsPara : FormCountPara
    {
        public FormRmsPara(CModule module, bool inserting)
            : base(module, inserting, module.ModuleProto.ShortName, "Channel", new[] { 1, 2, 4, 6, 8, 16 }, 1, 32, module.ModuleProto.nIn)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeInNum(N);
        }
    }
}
