#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the logic meter: its channel count (logic inputs on top).
    /// </summary>
    public class FormLogicMeterPara : FormCountPara
    {
        public FormLogicMeterPara(CModule module, bool inserting)
            : base(module, inserting, "Logic Meter", "Channel", new[] { 1, 2, 4, 6, 8, 16 }, 1, 32, module.ModuleProto.nTop)
        {
        }

        protected override void ApplyPara()
        {
            Module.ChangeTopNum(N);
        }
    }
}
