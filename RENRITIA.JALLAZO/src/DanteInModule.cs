/*
 * Input-side Dante module built on DanteModule: swapping channel numbers stores the new array,
 * passes its length to the base count update, and refreshes the node label only when the length is
 * unchanged.
 */
using System;


namespace RENRITIA.JALLAZO
{
	[Serializable]
    public class DanteInModule : DanteModule
	{
		public DanteInModule(EnumModuleType moduleType)
			: base(moduleType)
		{
		}

		public DanteInModule(CModuleProto moduleProto, bool createProperties = true)
			: base(moduleProto, createProperties)
		{
		}

        protected override CDataBase CreateCoreData() {
            return new DataDanteIn(this);
        }

        public override void ChangeChannelNumbers(int[] channelNumbers) {
            // The old array is read before it is overwritten so its length can be compared below.
            int[] inOldNumbers = ((DataDante)CoreData).ChannelNumbers;
            ((DataDante)CoreData).ChannelNumbers = channelNumbers;

            this.ChangeInOutTopBottomNum(0, channelNumbers.Length, 0, 0);

            // The label is refreshed only when the old and new arrays have equal length, for
            // example renumbering 8 channels to another 8.
            if (inOldNumbers.Length == channelNumbers.Length)
                this.Node.SetAdditionalLabel();
        }
    }
}
