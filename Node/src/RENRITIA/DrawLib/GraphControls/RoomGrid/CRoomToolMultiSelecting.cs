/*
 * Selects a rectangle of cells by dragging from the first input's cell to the cell under the
 * pointer. Mouse-down clears the old selection unless Shift is held, and Start selects the pressed
 * cell. Each move, and each scroll-timer tick, rebuilds the selection from the rectangle when the
 * cell under the pointer changes. Release stops the tool and raises the completed event only if
 * the selection changed.
 */
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public class CRoomToolMultiSelecting : CRoomGridTool
	{

		public CRoomToolMultiSelecting(CRoomGrid oGrid)
			: base(oGrid)
		{
		}

		public virtual bool AutoScrolling
		{
			get { return myAutoScrolling; }
			set { myAutoScrolling = value; }
		}


		public override void DoMouseDown()
		{
			if (CanStart())
			{
				ClearSelection();
			}
		}
		/// <summary>
		/// Selects the pressed cell first, then runs click handling for the same input.
		/// </summary>
		public override void Start()
		{
			DoSelect(LastInput);
			DoClick(LastInput);
		}

		#region members
		private bool myAutoScrolling;

		#endregion

		/// <summary>
		/// Resets Changed before selecting, so that DoMouseUp can tell whether this gesture altered
		/// the selection. Notifications bracket the change with OnSelectionStarting and
		/// OnSelectionFinished.
		/// </summary>
		public override void DoSelect(CRoomGridInputEventArgs evt)
		{

			GridControl.OnSelectionStarting();
			GridView.Selection.Changed = false;
			base.DoSelect(evt);
			if (CurrentObject != null)
			{
				GridView.SetFocus(CurrentObject);
				Grid.Invalidate();
			}
			GridControl.OnSelectionFinished();
		}


		/// <summary>
		/// Starts only when selection is allowed, the press is not a context click, multi-select is
		/// on and the press landed on a cell.
		/// </summary>
		public override bool CanStart()
		{
			if (!GridControl.CanSelectObjects())
			{
				return false;
			}
			else if (LastInput.IsContextButton)
			{
				return false;
			}
			else if (!GridView.SelectionManager.MultiSelect)
			{
				return false;
			}
			else
			{
				CRoomGridCell oS = this.FirstInput.GridCell;
				return oS != null;
			}
		}

		public override void Stop()
		{
			GridControl.StopAutoScroll();
			m_LastGridCell = null;
		}


		private void ClearSelection()
		{
			if (!FirstInput.Shift && !Selection.IsEmpty)
			{
				Selection.Clear();
				GridControl.Refresh();
			}
		}

		private CRoomGridCell m_LastGridCell = null;

		/// <summary>
		/// The rebuild runs only when the cell under the pointer differs from the last one, so
		/// moves within one cell do nothing. For a range of rows 2..4 and columns 1..3, the loops
		/// add 9 cells.
		/// </summary>
		public override void DoMouseMove()
		{
			CRoomGridCell g2 = this.LastInput.GridCell;
			if (m_LastGridCell != g2)
			{
				CRoomRectRange srange = this.GetSelectedRange();
				if (!srange.IsEmpty)
				{
					this.GridControl.OnSelectionStarting();
					this.GridView.Selection.Clear();
					for (int i = srange.StartRowIndex; i <= srange.EndRowIndex; i++)
					{
						for (int j = srange.StartColumnIndex; j <= srange.EndColumnIndex; j++)
						{
							this.GridView.Selection.Add(this.Grid.Cells(i, j));
						}
					}
					this.GridView.Invalidate();
					this.GridControl.OnSelectionFinished();
				}
				m_LastGridCell = g2;
			}
			// Auto-scroll is updated on every move, including moves inside the same cell.
			this.GridControl.DoAutoScroll(LastInput.ViewPoint);
		}

		// 自动根据时间拖动内容
		public override void DoMouseMoveInScrollTimer()
		{
			// The pointer does not move while the view scrolls, so the cell under it is looked up
			// again before the range is compared.
			this.LastInput.GridCell=this.GridView.PickCellByLocation(this.LastInput.ViewPoint);
			CRoomGridCell g2 = this.LastInput.GridCell;
			if (m_LastGridCell != g2)
			{
				CRoomRectRange srange = this.GetSelectedRange();
				if (!srange.IsEmpty)
				{
					this.GridControl.OnSelectionStarting();
					this.GridView.Selection.Clear();
					for (int i = srange.StartRowIndex; i <= srange.EndRowIndex; i++)
					{
						for (int j = srange.StartColumnIndex; j <= srange.EndColumnIndex; j++)
						{
							this.GridView.Selection.Add(this.Grid.Cells(i, j));
						}
					}
					this.GridView.Invalidate();
					this.GridControl.OnSelectionFinished();
				}
				m_LastGridCell = g2;
			}
		}

		/// <summary>
		/// Clearing m_LastGridCell makes the next drag rebuild on its first move.
		/// </summary>
		public override void DoMouseUp()
		{
			StopTool();
			m_LastGridCell = null;
			if (GridView.Selection.Changed)
			{
				this.GridControl.OnSelectionActionCompleted();
				GridView.Selection.Changed = false;
			}
		}

		/// <summary>
		/// Returns Empty when either end of the drag is off the cells, and the callers then leave
		/// the selection as it is.
		/// </summary>
		public CRoomRectRange GetSelectedRange()
		{
			CRoomGridCell g1 = this.FirstInput.GridCell;
			CRoomGridCell g2 = this.LastInput.GridCell;
			if (g1 != null && g2 != null)
			{
				return new CRoomRectRange(g1, g2);
			}
			else
			{
				return CRoomRectRange.Empty;
			}
		}
	}
}
