/*
 * Dante output module whose core data is a DataDanteOut. It accepts a new channel list, resizes
 * its connections to match, and refreshes the node label when the channel count is unchanged.
 */
using System;

using RENRITIA.Upgrade.JALLAZO;

namespace RENRITIA.JALLAZO
{
    [Serializable]
    public class DanteOutModule : DanteModule
    {
        public DanteOutModule(EnumModuleType moduleType)
            : base(moduleType)
        {
        }

        public DanteOutModule(CModuleProto moduleProto, bool createProperties = true)
            : base(moduleProto, createProperties)
        {}

        protected override CDataBase CreateCoreData()
        {
            return new DataDanteOut(this);
        }
        public override void ChangeChannelNumbers(int[] channelNumbers)
        {
            // Captured before replacement so the old and new lengths can be compared below.
            var oldCount = ((DataDante)CoreData).ChannelNumbers;
            ((DataDante)CoreData).ChannelNumbers = channelNumbers;
            // Passes the new channel count as the first of four counts, with zero for the other
            // three.
            ChangeInOutTopBottomNum(channelNumbers.Length, 0, 0, 0);

            // Example: 4 channels replaced by 4 other numbers refreshes the label; going from 4 to
            // 6 skips it.
            if (oldCount.Length == channelNumbers.Length)
                Node.SetAdditionalLabel();
        }
    }
}
