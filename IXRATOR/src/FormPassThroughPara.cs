#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Parameters of a pass-through module: its channel count. The pass-through in and the outs
    /// of its group carry the same channels, so all of them take the new count.
    /// </summary>
    public class FormPassThroughPara : FormCountPara
    {
        public FormPassThroughPara(CModule module, bool inserting)
            : base(module, inserting, "Pass Through", "Channel", new[] { 1, 2, 4, 8, 16 }, 1, 32, ChannelCount(module))
        {
        }

        internal static int ChannelCount(CModule module)
        {
            CModuleProto p = module.ModuleProto;
            return p.nIn + p.nOut + p.nTop + p.nBottom;
        }

        /// <summary>The channels sit on the module's one side: audio in left/right, logic top/bottom.</summary>
        internal static void SetChannelCount(CModule module, int n)
        {
            CModuleProto p = module.ModuleProto;
            module.ChangeInOutTopBottomNum(p.nIn > 0 ? n : 0, p.nOut > 0 ? n : 0, p.nTop > 0 ? n : 0, p.nBottom > 0 ? n : 0);
        }

        protected override void ApplyPara()
        {
            if (Module.Group != null && Module.Group.Modules != null)
                foreach (CModule member in Module.Group.Modules)
                    SetChannelCount(member, N);
            else
                SetChannelCount(Module, N);
        }
    }
}
