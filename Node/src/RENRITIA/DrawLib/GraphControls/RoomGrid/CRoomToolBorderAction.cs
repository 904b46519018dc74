/*
 * Cycles the border type of the cell border under the pointer when the control's border action
 * type is BorderAddRemove. HitTestMouseSignal runs during hover, caches the border that was hit
 * and sets a split cursor. On the next mouse-down the manager activates this tool, and Start
 * changes the cached border.
 */
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public class CRoomToolBorderAction : CRoomGridTool
	{
		public CRoomToolBorderAction(CRoomGrid oGrid) : base(oGrid)
		{

		}
		public override bool CanStart()
		{
			return this.GridControl.CellsBorderActionType == RoomCellsBorderActionType.BorderAddRemove;
		}

		/// <summary>
		/// Start depends on m_LastCellsBorder having been cached by HitTestMouseSignal. The types
		/// cycle NoBorder to NormalBorder to ThickBorder, and anything else goes back to NoBorder.
		/// </summary>
		public override void Start()
		{
			if (this.m_LastCellsBorder != null)
			{
				CRoomCellsBorderChangingArgs e = new CRoomCellsBorderChangingArgs(this.m_LastCellsBorder);
				this.GridControl.OnCellsBorderChanging(e);
				// A subscriber that sets Cancel leaves the border unchanged.
				if (e.Cancel)
					return;
				RoomCellsBorderType type = this.m_LastCellsBorder.OldCellsBorderType;
				RoomCellsBorderType newType ;
				if (type == RoomCellsBorderType.NoBorder)
					newType = RoomCellsBorderType.NormalBorder;
				else if (type == RoomCellsBorderType.NormalBorder)
					newType = RoomCellsBorderType.ThickBorder;
				else
					newType = RoomCellsBorderType.NoBorder;
				this.m_LastCellsBorder.SetCellsBorderType(newType);
				this.Grid.Invalidate();
				// The changing-args object is passed on as the changed event's args, so the same
				// instance reaches both events.
				CRoomCellsBorderArgs e2 = e;
				this.GridControl.OnCellsBorderChanged(e2);
			}
			this.StopTool();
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
		/// Only borders that split left/right or up/down count as hits, and OnCellsBorderSignal
		/// subscribers can veto them through Cancel.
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
		/// Returns "vsplit" for a vertical divider and "hsplit" for a horizontal one; otherwise it
		/// uses the base empty name.
		/// </summary>
		public override string MouseMovingCursorName()
		{
			if (m_LastCellsBorder != null)
			{
				if (this.m_LastCellsBorder.IsLeftAndRightBorder)
				{
					return "vsplit";
				}
				if (this.m_LastCellsBorder.IsUpAndDownBorder)
				{
					return "hsplit";
				}
			}
			return base.MouseMovingCursorName();
		}


		#region members
		private CRoomCellsBorder m_LastCellsBorder = null;
		#endregion group states
	}
}
