/*
 * Gathers modules into a group and keeps each module's Group back-reference in step: construction
 * and AddModule point it at this group, and DeleteModule clears it.
 */
using System;
using System.Collections.Generic;


namespace RENRITIA.JALLAZO
{
    [Serializable]
    public class ModuleGroup
    {
        public readonly List<CModule> Modules;

        public ModuleGroup(CModule[] modules)
        {
            Modules = new List<CModule>(modules);
            foreach (CModule module in Modules)
                module.Group = this;
        }

        public void AddModule(CModule module)
        {
            Modules.Add(module);
            module.Group = this;
        }

        public void DeleteModule(CModule module)
        {
            // Group is cleared even when the module was not in this list or belonged to another
            // group.
            Modules.Remove(module);
            if (module.Group != null)
                module.Group = null;
        }
    }
}
