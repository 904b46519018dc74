/*
 * Supplies the base behaviour that every grid interaction tool shares, working on one CRoomGrid.
 * The grid owns the active Tool and the first and last inputs, and each handler here reads them
 * from the grid. The default handlers do nothing, except mouse-up, cancel and Escape, which end
 * the tool through StopTool. Subclasses override CanStart/Start/Stop and the Do* handlers.
 * HitTestMouseSignal and MouseMovingCursorName let the manager give hover feedback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public abstract class CRoomGridTool : IRoomGridTool
	{
		#region Methods area
		/// <summary>
		/// Refuses a null grid at once, because every property below goes through m_Grid.
		/// </summary>
		protected CRoomGridTool(CRoomGrid oGrid)
		{
			if (oGrid == null)
			{
				throw new ArgumentNullException("oGrid");
			}
			m_Grid = oGrid;

		}

		#region Basic methods

		public virtual bool CanStart()
		{
			return true;
		}

		public virtual void Start()
		{
		}
		public virtual void Stop()
		{
		}

		public virtual void DoMouseDown()
		{
		}
		public virtual void DoMouseMove()
		{
		}
		/// <summary>
		/// By default releasing the mouse ends the tool, so a tool that does nothing more returns
		/// control after one press.
		/// </summary>
		public virtual void DoMouseUp()
		{
			StopTool();
		}
		public virtual void DoMouseWheel()
		{
		}
		public virtual void DoMouseHover()
		{
		}
		public virtual void DoCancelMouse()
		{
			StopTool();
		}
		/// <summary>
		/// Escape is routed through DoCancelMouse, so a subclass's cancel override also runs for
		/// the key.
		/// </summary>
		public virtual void DoKeyDown()
		{
			if (LastInput.Key == Keys.Escape)
			{
				DoCancelMouse();
			}
		}
		/// <summary>
		/// CurrentObjectWasSelected is recorded before the selection changes. On an empty spot, the
		/// selection is cleared only when neither Control nor Shift is held. On a cell, Control
		/// toggles it and Shift adds it, and both raise the selection-changed event here. A plain
		/// click makes the cell the only selection, and no event is raised from this method.
		/// </summary>
		public virtual void DoSelect(CRoomGridInputEventArgs evt)
		{
			CurrentObject = GridView.PickCellByLocation(evt.ViewPoint);
			CurrentObjectWasSelected = GridView.Selection.Contains(CurrentObject);
			if (CurrentObject == null)
			{
				if (!evt.Control && !evt.Shift)
				{
					Selection.Clear();
				}
			}
			else
			{
				if (evt.Control)
				{
					Selection.Toggle(CurrentObject);
					GridControl.OnSelectionChangedEvent();
				}
				else if (evt.Shift)
				{
					Selection.Add(CurrentObject);
					GridControl.OnSelectionChangedEvent();
				}
				else
				{
					Selection.Select(CurrentObject);
				}
			}
		}
		public virtual bool DoClick(CRoomGridInputEventArgs evt)
		{
			if (evt.DoubleClick)
			{
				return Grid.DoDoubleClick(evt);
			}
			else
			{
				return Grid.DoSingleClick(evt);
			}
		}

		/// <summary>
		/// Clears the grid's tool only if this instance is the active one, so calling it on a tool
		/// that was already replaced does not remove the newer tool.
		/// </summary>
		public void StopTool()
		{
			if (Grid.Tool == this)
			{
				Grid.Tool = null;
			}
		}
		#endregion

		#region DragSize
		/// <summary>
		/// Static and shared by all tools; it starts from the system drag size.
		/// </summary>
		private static Size myDragSize = System.Windows.Forms.SystemInformation.DragSize;
		public static Size DragSize
		{
			get { return CRoomGridTool.myDragSize; }
			set { CRoomGridTool.myDragSize = value; }
		}

		/// <summary>
		/// Uses half the drag size as the threshold on each axis. With a 4x4 drag size, a first
		/// point of (10,10) and a last point of (13,10) give 3 &gt; 2, so the result is true.
		/// </summary>
		public virtual bool IsBeyondDragSize()
		{
			Point p = Grid.FirstInput.ViewPoint;
			Point p2 = Grid.LastInput.ViewPoint;
			return Math.Abs(p2.X - p.X) > DragSize.Width / 2 || Math.Abs(p2.Y - p.Y) > DragSize.Height / 2;
		}

		/// <summary>
		/// Returns a minus b per component as a SizeF; the overloads only change which operand is a
		/// point and which is a size.
		/// </summary>
		public static SizeF SubtractPoints(PointF a, PointF b)
		{
			return new SizeF(a.X - b.X, a.Y - b.Y);
		}

		public static SizeF SubtractPoints(PointF a, SizeF b)
		{
			return new SizeF(a.X - b.Width, a.Y - b.Height);
		}

		public static SizeF SubtractPoints(SizeF a, PointF b)
		{
			return new SizeF(a.Width - b.X, a.Height - b.Y);
		}
		#endregion

		#region DragMove

		public virtual void DoDragMoveOffset(SizeF offsetEndPort)
		{
		}
		#endregion

		#region People area

		public CRoomGridInputEventArgs FirstInput
		{
			get { return Grid.FirstInput; }
		}

		public CRoomGridInputEventArgs LastInput
		{
			get { return Grid.LastInput; }
		}

		public CRoomSelection Selection
		{
			get { return GridView.Selection; }
		}

		public CRoomGridCell CurrentObject
		{
			get { return this.myCurrentObject; }
			set { this.myCurrentObject = value; }
		}
		internal bool CurrentObjectWasSelected
		{
			get { return this.myCurrentObjectWasSelected; }
			set { this.myCurrentObjectWasSelected = value; }
		}

		public bool IsDoubleClick
		{
			get { return LastInput.DoubleClick; }
		}


		public string TransactionResult
		{
			get { return myTransactionResult; }
			set { myTransactionResult = value; }
		}
		#endregion People area
		#endregion Methods area

		#region Efindow things

		/// <summary>
		/// False means the tool does not claim the hover, so the manager will not pre-select it on
		/// mouse-down.
		/// </summary>
		public virtual bool HitTestMouseSignal()
		{
			return false;
		}
		/// <summary>
		/// An empty name makes the manager fall back to the control's default cursor.
		/// </summary>
		public virtual string MouseMovingCursorName()
		{
			return "";
		}
		#endregion

		// 自动根据时间拖动内容
		public virtual void DoMouseMoveInScrollTimer()
		{

		}
		#region members

		private CRoomGrid m_Grid;

		public CRoomGrid Grid
		{
			get { return m_Grid; }
		}

		public CRoomGridView GridView
		{
			get { return m_Grid.GridView; }
		}

		public ControlRoomGrid GridControl
		{
			get { return m_Grid.GridControl; }
		}

		private string myTransactionResult;

		private CRoomGridCell myCurrentObject;
		private bool myCurrentObjectWasSelected;

		#endregion membeers
	}
}
