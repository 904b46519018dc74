/*
 * Acts as the grid's idle tool and dispatches input to the specialised tools. While hovering, it
 * finds the first mouse-down tool that claims the pointer and uses that tool's cursor. On
 * mouse-down it hands control to that tool, or to the first mouse-down tool that can start. If no
 * tool can start, it marks itself Started, so that later moves and the release are offered to the
 * move and release tool lists. Key presses are mapped to view commands unless the control disables
 * them.
 */
using System;
using System.Windows.Forms;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	[Serializable()]
	public class CRoomToolManager : CRoomGridTool
	{
		public CRoomToolManager(CRoomGrid oGrid)
			: base(oGrid)
		{
		}

		public override void Stop()
		{
			Started = false;
		}

		public bool Started
		{
			get { return myStarted; }
			set { myStarted = value; }
		}

		/// <summary>
		/// A tool found during hover is activated without checking CanStart again. The Started flag
		/// is set only when no mouse-down tool accepts the press.
		/// </summary>
		public override void DoMouseDown()
		{
			if (this.m_MouseDownMovingSignalTool != null)
			{
				Grid.Tool = m_MouseDownMovingSignalTool;
			}
			else
			{
				foreach (object oT in Grid.MouseDownTools)
				{
					IRoomGridTool oRGT = oT as IRoomGridTool;
					if (oRGT != null && oRGT.CanStart())
					{
						Grid.Tool = oRGT;
						return;
					}
				}
				Started = true;
			}
		}
		/// <summary>
		/// When Started, the first move tool that can start takes over. Otherwise this is a plain
		/// hover, and the signal tool is recomputed each move so that mouse-down and the cursor
		/// reflect the current point.
		/// </summary>
		public override void DoMouseMove()
		{
			if (Started)
			{
				foreach (object oT in Grid.MouseMoveTools)
				{
					IRoomGridTool oRGT = oT as IRoomGridTool;
					if (oRGT != null && oRGT.CanStart())
					{
						Grid.Tool = oRGT;
						return;
					}
				}

			}
			else
			{
				this.m_MouseDownMovingSignalTool = null;
				foreach (object oT in Grid.MouseDownTools)
				{
					IRoomGridTool oRGT = oT as IRoomGridTool;
					if (oRGT != null && oRGT.CanStart() && oRGT.HitTestMouseSignal())
					{
						this.m_MouseDownMovingSignalTool = oRGT;
						break;
					}
				}
			}
			this.DoMouseOver(this.LastInput);
			string cursorName = "";
			if (this.m_MouseDownMovingSignalTool != null)
			{
				cursorName = this.m_MouseDownMovingSignalTool.MouseMovingCursorName();
			}

			// An empty name or no signal tool resets the cursor to the default, so a pan or split
			// cursor does not linger.
			if (!string.IsNullOrEmpty(cursorName))
			{
				GridControl.CursorName = cursorName;
			}
			else
			{
				GridControl.SetCursor(GridControl.DefaultCursor);
			}
		}
		/// <summary>
		/// Enter/leave fires only when the cell under the pointer changes, with the old and the new
		/// cell, either of which may be null. The general mouse-over runs on every call.
		/// </summary>
		public virtual void DoMouseOver(CRoomGridInputEventArgs evt)
		{
			CRoomGridCell oGT = CurrentObject;
			CRoomGridCell oG = GridView.PickCellByLocation(evt.ViewPoint);
			if (oGT != oG)
			{
				CurrentObject = oG;
				Grid.DoObjectEnterLeave(oGT, oG, evt);
			}
			Grid.DoMouseOver(evt);
		}
		/// <summary>
		/// When no drag started, the release goes to the control's mouse-up event instead of to a
		/// release tool.
		/// </summary>
		public override void DoMouseUp()
		{
			if (Started)
			{
				foreach (object oT in Grid.MouseUpTools)
				{
					IRoomGridTool oRGT = oT as IRoomGridTool;
					if (oRGT != null && oRGT.CanStart())
					{
						Grid.Tool = oRGT;
						break;
					}
				}
			}
			else
			{
				GridControl.OnGridMouseUp(LastInput);
			}
		}

		public override void DoMouseWheel()
		{
			Grid.DoWheel(LastInput);
		}
		public override void DoMouseHover()
		{
			Grid.DoHover(LastInput);
		}
		/// <summary>
		/// Branches are tested in order and only the first match runs. Because the Delete branch
		/// comes first, Shift+Delete reaches cut only when Delete is disabled. Ctrl+Shift+Z skips
		/// undo because of the !bShift test and reaches redo. Each command is guarded by its
		/// RoomViewDisableKeys bit.
		/// </summary>
		public override void DoKeyDown()
		{
			CRoomGridInputEventArgs evt = LastInput;
			bool bControl = evt.Control;
			bool bShift = evt.Shift;
			RoomViewDisableKeys dk = this.Grid.GridControl.DisableKeys;
			Keys key = evt.Key;
			if (key == Keys.Delete && (dk & RoomViewDisableKeys.Delete) == 0)
			{
				GridView.EditDelete();
			}
			else if (bControl && key == Keys.A && ((dk & RoomViewDisableKeys.SelectAll) == 0))
			{
				GridView.SelectAll();
			}
			else if (((bControl && key == Keys.C) || (bControl && key == Keys.Insert)) && ((dk & RoomViewDisableKeys.Clipboard) == 0))
			{
				GridView.EditCopy();
			}
			else if (((bControl && key == Keys.X) || (bShift && key == Keys.Delete)) && ((dk & RoomViewDisableKeys.Clipboard) == 0))
			{
				GridView.EditCut();
			}
			else if (((bControl && key == Keys.V) || (bShift && key == Keys.Insert)) && ((dk & RoomViewDisableKeys.Clipboard) == 0))
			{
				GridView.EditPaste();
			}
			else if (key == Keys.F2 && (dk & RoomViewDisableKeys.Edit) == 0)
			{
				GridView.EditEdit();
			}
			else if (key == Keys.Next && (dk & RoomViewDisableKeys.Page) == 0)
			{
				if (bShift) GridView.ScrollPage(1, 0);
				else GridView.ScrollPage(0, 1);
			}
			else if (key == Keys.Prior && (dk & RoomViewDisableKeys.Page) == 0)
			{
				if (bShift) GridView.ScrollPage(-1, 0);
				else GridView.ScrollPage(0, -1);
			}
			else if (key == Keys.Home && (dk & RoomViewDisableKeys.Home) == 0)
			{
				GridView.GoHome();
			}
			else if (key == Keys.End && (dk & RoomViewDisableKeys.End) == 0)
			{
				GridView.GoEnd();
			}
			else if (bControl && !bShift && key == Keys.Z && ((dk & RoomViewDisableKeys.Undo) == 0))
			{
				GridView.Undo();
			}
			else if (((bControl && Keys.Y == key) || (bControl && bShift && Keys.Z == key)) && ((dk & RoomViewDisableKeys.Undo) == 0))
			{
				GridView.Redo();
			}
			else if (key == Keys.Escape && (dk & RoomViewDisableKeys.CancelDeselects) == 0)
			{
				// Clears the selection, then the base handler treats Escape as a cancel.
				GridView.ClearSelection(Selection);
				base.DoKeyDown();
			}
			else if (key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right)
			{
				// Each arrow key moves the focus one cell, for example Left gives (-1,0) and Down
				// gives (0,1).
				int dx = 0, dy = 0;
				switch (key)
				{
					case Keys.Left:
						dx = -1; break;
					case Keys.Up:
						dy = -1; break;
					case Keys.Right:
						dx = 1; break;
					case Keys.Down:
						dy = 1; break;
				}
				GridView.MoveFocus(dx, dy);
			}
			else
			{
				base.DoKeyDown();
			}
		}

		#region members
		[NonSerialized]
		private bool myStarted;
		private IRoomGridTool m_MouseDownMovingSignalTool = null;
		#endregion group states
	}
}
