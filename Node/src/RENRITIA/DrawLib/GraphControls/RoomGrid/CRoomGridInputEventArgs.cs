/*
 * Holds one grid input event: the view point, the cell under it, the mouse buttons, the modifier
 * keys, the key, the wheel delta and the double-click flag, plus the raw WinForms mouse, drag and
 * key args it came from. Tools read these values through the grid's first and last inputs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public class CRoomGridInputEventArgs : EventArgs
	{
		public CRoomGridInputEventArgs()
		{ }

		/// <summary>
		/// Copies every field one for one, so the copy and the source share the same cell and
		/// WinForms args objects. A null source throws NullReferenceException.
		/// </summary>
		public CRoomGridInputEventArgs(CRoomGridInputEventArgs evt)
		{
			ViewPoint = evt.ViewPoint;
			GridCell = evt.GridCell;
			Buttons = evt.Buttons;
			Modifiers = evt.Modifiers;
			Key = evt.Key;
			MouseEventArgs = evt.MouseEventArgs;
			DragEventArgs = evt.DragEventArgs;
			KeyEventArgs = evt.KeyEventArgs;
			DoubleClick = evt.DoubleClick;
			Delta = evt.Delta;
			InputState = evt.InputState;
		}

		#region Data

		private Point myViewPoint;
		public Point ViewPoint
		{
			get { return myViewPoint; }
			set { myViewPoint = value; }
		}

		private CRoomGridCell myGridCell;
		public CRoomGridCell GridCell
		{
			get { return myGridCell; }
			set { myGridCell = value; }
		}
		private MouseButtons myButtons;
		public MouseButtons Buttons
		{
			get { return myButtons; }
			set { myButtons = value; }
		}

		/// <summary>
		/// Uses an exact match, so this is true only when the right button is pressed alone;
		/// Left|Right gives false. IsLeftButton follows the same rule.
		/// </summary>
		public bool IsRightButton
		{
			get { return myButtons == MouseButtons.Right; }
		}

		public bool IsLeftButton
		{
			get { return myButtons == MouseButtons.Left; }
		}

		private Keys myModifiers;
		public Keys Modifiers
		{
			get { return myModifiers; }
			set { myModifiers = value; }
		}

		private Keys myKey;
		public Keys Key
		{
			get { return myKey; }
			set { myKey = value; }
		}

		private MouseEventArgs myMouseEventArgs;
		public MouseEventArgs MouseEventArgs
		{
			get { return myMouseEventArgs; }
			set { myMouseEventArgs = value; }
		}

		private DragEventArgs myDragEventArgs;
		public DragEventArgs DragEventArgs
		{
			get { return myDragEventArgs; }
			set { myDragEventArgs = value; }
		}

		private KeyEventArgs myKeyEventArgs;
		public KeyEventArgs KeyEventArgs
		{
			get { return myKeyEventArgs; }
			set { myKeyEventArgs = value; }
		}

		private bool myDoubleClick;
		public bool DoubleClick
		{
			get { return myDoubleClick; }
			set { myDoubleClick = value; }
		}

		private int myDelta;
		public int Delta
		{
			get { return myDelta; }
			set { myDelta = value; }
		}

		/// <summary>
		/// Defaults to Start, so a newly built args object reports the start state until it is set.
		/// </summary>
		private RoomInputState myInputState = RoomInputState.Start;
		public RoomInputState InputState
		{
			get { return myInputState; }
			set { myInputState = value; }

		}

		#endregion
		#region key modifiers

		/// <summary>
		/// Tests the modifier flag bits rather than equality, so Control stays true when Shift or
		/// Alt is also held.
		/// </summary>
		public virtual bool Control
		{
			get { return (Modifiers & Keys.Control) == Keys.Control; }
		}

		public virtual bool Shift
		{
			get { return (Modifiers & Keys.Shift) == Keys.Shift; }
		}

		public virtual bool Alt
		{
			get { return (Modifiers & Keys.Alt) == Keys.Alt; }
		}
		#endregion key modifiers

		/// <summary>
		/// Gives the same result as IsRightButton; this is the check that tools use to leave
		/// context-menu clicks alone.
		/// </summary>
		public virtual bool IsContextButton
		{
			get
			{
				return Buttons == MouseButtons.Right;
			}
		}
	}
}
