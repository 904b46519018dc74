/*
 * Reports a click on the cell border under the pointer when the control's border action type is
 * BorderClicked. The hover hit test caches the border and picks a directional pan cursor. Start
 * repaints and raises the clicked event, then ends the tool.
 */
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public class CRoomToolCellsBorderClickAction : CRoomGridTool
	{
		public CRoomToolCellsBorderClickAction(CRoomGrid oGrid) : base(oGrid)
		{

		}
		public override bool CanStart()
		{
			return this.GridControl.CellsBorderActionType == RoomCellsBorderActionType.BorderClicked;
		}

		/// <summary>
		/// Repaints for any button, but raises OnCellsBorderClicked only for a left-button press.
		/// </summary>
		public override void Start()
		{
			if (this.m_LastCellsBorder != null)
			{
				this.Grid.Invalidate();

				if (this.LastInput.IsLeftButton)
				{
					CRoomCellsBorderArgs e = new CRoomCellsBorderArgs(this.m_LastCellsBorder);
					this.GridControl.OnCellsBorderClicked(e);
				}
			}
			StopTool();
		}

		public override void Stop()
		{
			this.CurrentObject = null;
		}

		public override void DoMouseMove()
		{
		}
		public override void DoMouseUp()
		{
			this.StopTool();
		}

		public override void DoCancelMouse()
		{
			base.DoCancelMouse();
		}

		/// <summary>
		/// This caches the border that Start and the cursor choice depend on; it accepts only
		/// left/right or up/down borders that subscribers do not cancel.
		/// </summary>
		public override bool HitTestMouseSignal()
		{
			if (!this.CanStart())
				return false;
			this.m_LastCellsBorder = this.GridView.PickCellsBorderByLocation(this.LastInput.ViewPoint);
			if (m_LastCellsBorder != null)
			{
				if (this.m_LastCellsBorder.IsLeftAndRightBorder || this.m_LastCellsBorder.IsUpAndDownBorder)
				{
					CRoomCellsBorderSignalArgs e = new CRoomCellsBorderSignalArgs(this.m_LastCellsBorder);
					this.GridControl.OnCellsBorderSignal(e);
					if (e.Cancel)
						return false;
					return true;
				}
			}
			return false;
		}

		public CRoomCellsBorder LastCellsBorder
		{
			get { return m_LastCellsBorder; }
		}
		/// <summary>
		/// The cursor points away from the side the pointer is on: inside the left cell it shows
		/// "paneast", otherwise "panwest", and the same holds vertically.
		/// </summary>
		public override string MouseMovingCursorName()
		{
			if (m_LastCellsBorder != null)
			{
				if (this.m_LastCellsBorder.IsLeftAndRightBorder)
				{
					if (this.m_LastCellsBorder.IsInLeftCell)
						return "paneast";
					return "panwest";
				}
				if (this.m_LastCellsBorder.IsUpAndDownBorder)
				{
					if (this.m_LastCellsBorder.IsInUpCell)
						return "pansouth";
					return "pannorth";
				}
			}
			return base.MouseMovingCursorName();
		}


		#region members
		private CRoomCellsBorder m_LastCellsBorder = null;
		#endregion group states
	}
}
