using System.Collections.Generic;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Inserting an audio pass-through out: the out joins the group of an audio pass-through in
    /// (chosen by its pass-through ID) and takes its channel count.
    /// </summary>
    public class FormPassThroughOutPara : FormCountPara
    {
        public FormPassThroughOutPara(CModule module, bool inserting)
            : base(module, inserting, "Pass Through Out", "Pass Through {0}", InputIDs(module), 1, 255, FirstID(module))
        {
        }

        private static int[] InputIDs(CModule module)
        {
            List<int> ids = new List<int>();
            foreach (CModule m in module.View.FindModule(EnumModuleType.PassThrough_Audio_In))
                ids.Add(((DataPassThrough)m.CoreData).PassThroughID);
            return ids.ToArray();
        }

        private static int FirstID(CModule module)
        {
            int[] ids = InputIDs(module);
            return ids.Length > 0 ? ids[0] : 1;
        }

        protected override void ApplyPara()
        {
            foreach (CModule input in Module.View.FindModule(EnumModuleType.PassThrough_Audio_In))
            {
                DataPassThrough inData = (DataPassThrough)input.CoreData;
                if (inData.PassThroughID != N)
                    continue;
                DataPassThrough outData = (DataPassThrough)Module.CoreData;
                outData.PassThroughID = N;
                ModuleGroup group = input.Group;
                if (group != null)
                {
#if JALLAZO
                    if (!group.Modules.Contains(Module))
                        group.AddModule(Module);
#else
                    List<CModule> members = new List<CModule>(group.Modules ?? new CModule[0]);
                    if (!members.Contains(Module))
                        members.Add(Module);
                    group.Modules = members.ToArray();
                    Module.Group = group;
#endif
                    outData.Group = group;
                }
                FormPassThroughPara.SetChannelCount(Module, FormPassThroughPara.ChannelCount(input));
                return;
            }
        }
    }
}
