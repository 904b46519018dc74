/*
 * Defines the shared base for Dante modules, which differs from CModule only by a
 * channel-renumbering hook.
 */
using System;
using RENRITIA.Upgrade.JALLAZO;

namespace RENRITIA.JALLAZO
{
    [Serializable]
    public class DanteModule : CModule
    {
        public DanteModule(EnumModuleType moduleType)
            : base(moduleType)
        {}

        public DanteModule(CModuleProto moduleProto, bool createProperties = true)
            : base(moduleProto, createProperties)
        {}

        /// <summary>
        /// Does nothing here, so plain Dante modules ignore the call; DanteOutModule overrides it.
        /// </summary>
        public virtual void ChangeChannelNumbers(int[] channelNumbers)
        {
        }
    }
}
