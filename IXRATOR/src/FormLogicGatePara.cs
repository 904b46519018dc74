#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of the logic gates: NOT and flip-flop have one output per input, AND/NAND/OR/
    /// NOR/XOR combine their inputs into one output, and the logic state has only outputs.
    /// </summary>
    public class FormLogicGatePara : FormCountPara
    {
        public FormLogicGatePara(CModule module, bool inserting)
            : base(module, inserting, module.ModuleProto.ShortName, IsStateType(module) ? "Output" : IsChannelType(module) ? "Channel" : "Input",
                  new[] { 1, 2, 3, 4, 5, 6, 7, 8, 16 }, 1, 32, IsStateType(module) ? module.ModuleProto.nBottom : module.ModuleProto.nTop)
        {
        }

        private static bool IsStateType(CModule module)
        {
            return module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_State;
        }

        private static bool IsChannelType(CModule module)
        {
            return module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOT
                || module.ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop;
        }

        protected override void ApplyPara()
        {
            if (IsStateType(Module))
                Module.ChangeInOutTopBottomNum(0, 0, 0, N);
            else if (IsChannelType(Module))
                Module.ChangeInOutTopBottomNum(0, 0, N, N);
            else
                Module.ChangeInOutTopBottomNum(0, 0, N, 1);
        }
    }
}
