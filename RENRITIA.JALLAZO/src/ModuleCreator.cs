/*
 * Factory that picks the module subclass from the module type. Dante_In and Dante_Out get
 * DanteInModule or DanteOutModule, and any other type gets a plain CModule.
 */
using RENRITIA.Upgrade.JALLAZO;

namespace RENRITIA.JALLAZO
{
    public class ModuleCreator
    {
        /// <summary>
        /// Builds a new module from the type alone.
        /// </summary>
        public static CModule Create(EnumModuleType moduleType)
        {
            if (moduleType == EnumModuleType.Dante_In)
                return new DanteInModule(moduleType);

            if (moduleType == EnumModuleType.Dante_Out)
                return new DanteOutModule(moduleType);

            return new CModule(moduleType);
        }

        /// <summary>
        /// Same dispatch as above, keyed on the prototype's ModuleType, with createProperties
        /// passed through.
        /// </summary>
        public static CModule Create(CModuleProto moduleProto, bool createProperties = true)
        {
            if (moduleProto.ModuleType == EnumModuleType.Dante_In)
                return new DanteInModule(moduleProto, createProperties);

            if (moduleProto.ModuleType == EnumModuleType.Dante_Out)
                return new DanteOutModule(moduleProto, createProperties);

            return new CModule(moduleProto, createProperties);
        }

        /// <summary>
        /// Does not check the type: it always returns a plain CModule bound to the given node, even
        /// for Dante types.
        /// </summary>
        public static CModule Create(CModuleProto moduleProto, CModuleNode node)
        {
            return new CModule(moduleProto, node);
        }
    }
}
