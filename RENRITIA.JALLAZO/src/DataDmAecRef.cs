/*
 * Holds a module's AEC number and marks that data as not copyable.
 */
using System;

namespace RENRITIA.JALLAZO
{
	[Serializable]
	public class DataDmAecRef : CDataBase
	{
		public int AecNumber;

		public DataDmAecRef(CModule module)
			: base(module)
		{
			this.Copyable = false;
			this.CopyDSPable = false;
		}
	}
}
