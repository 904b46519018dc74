/*
 * Base for objects tied to a room grid: it stores the grid and forwards GridView and GridControl
 * to it on each access.
 */
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public class CRoomObjectBase
	{
		protected CRoomGrid m_Grid;
		public CRoomGrid Grid
		{
			get
			{
				return this.m_Grid;
			}
		}
		public CRoomGridView GridView
		{
			get
			{
				return this.m_Grid.GridView;
			}
		}
		public ControlRoomGrid GridControl
		{
			get
			{
				return this.m_Grid.GridControl;
			}
		}
		public CRoomObjectBase(CRoomGrid oGrid)
		{
			this.m_Grid = oGrid;
		}
	}
}
