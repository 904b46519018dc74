/*
 * Extends the cell arguments with a writable Cancel flag that starts false.
 */
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public class CRoomGridCellChangingArgs : CRoomGridCellArgs
	{
		public bool Cancel = false;
		public CRoomGridCellChangingArgs(CRoomGridCell oGridCell, CRoomGridInputEventArgs eArgs) : base(oGridCell, eArgs)
		{
		}
	}
}
