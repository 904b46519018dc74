#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the logic delay: its channel count (a logic input on top and an output below each).
    /// </summary>
    public class FormLogicDelayPara : FormCountPara
    {
        public FormLogicDelayPara(CModule module, bool inserting)
            : base(module, inserting, "Logic Delay", "Channel", new[] { 1, 2, 4, 6, 8, 16 }, 1, 32, module.ModuleProto.nTop)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeInOutTopBottomNum(0, 0, N, N);
        }
    }
}
