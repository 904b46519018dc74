#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the AEC module: its channel count, up to the AEC channels the device has left.
    /// </summary>
    public class FormAECPara : FormCountPara
    {
        public FormAECPara(CModule module, bool inserting, int max)
            : base(module, inserting, "AEC", "Channel", new[] { 1, 2, 4, 8 }, 1, max > 0 ? max : 8, module.ModuleProto.nIn)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeInOutNum(N, N);
        }
    }
}
