/*
 * Carries the grid cell and the input event that applies to it, both fixed at construction and
 * exposed read-only to event handlers.
 */
using System.Runtime.CompilerServices;
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public class CRoomGridCellArgs
	{
		private CRoomGridCell m_GridCell;
		private CRoomGridInputEventArgs m_LastInput;
		public CRoomGridCell GridCell
		{
			get
			{
				return this.m_GridCell;
			}
		}
		public CRoomGridInputEventArgs LastInput
		{
			get
			{
				return this.m_LastInput;
			}
		}
		public CRoomGridCellArgs(CRoomGridCell oGridCell, CRoomGridInputEventArgs eArgs)
		{
			this.m_GridCell = oGridCell;
			this.m_LastInput = eArgs;
		}
	}
}
