/*
 * Hosts a CRoomGrid inside a WinForms control and routes user-facing behaviour through it: the
 * constructor builds the grid and hands it to ControlBase, and the rest of the class holds
 * settings, cursors, autoscrolling, reversible drawing and events. The grid and its tools call the
 * public On... methods to raise events to subscribers, and every such method checks its handler
 * for null first. Autoscrolling runs on a one-shot System.Threading.Timer that each tick re-arms.
 * Its callback marshals back to the UI thread with Invoke, then either lets the current action
 * tool AutoAdjust or scrolls the view by one row or column. It scrolls when the last input point
 * lies in a 30-pixel band just inside the cell bounds. The Allow flags are only stored here and
 * read back through the Can... methods.
 */
using RENRITIA.DrawLib.GraphControls.RoomGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Node;

namespace RENRITIA.DrawLib.GraphControls {
	/// <summary>
	/// Owns exactly one CRoomGrid, created in the constructor and never replaced, so Grid and
	/// GridView are non-null after construction.
	/// </summary>
	public class ControlRoomGrid : ControlBase {
		/// <summary>
		/// Created lazily by DoInternalAutoScroll with no due time and no period, so it only fires
		/// when armed by Change; each arm is one-shot and must be renewed by the tick.
		/// </summary>
		private System.Threading.Timer myAutoScrollTimer;
		private System.Threading.Timer myHoverTimer;
		/// <summary>
		/// Mirrors whether the timer is armed; DoInternalAutoScroll arms only when this is false,
		/// so repeated calls during a drag don't restart the countdown, and autoScrollTick ignores
		/// a tick once StopAutoScroll has cleared it.
		/// </summary>
		private bool myAutoScrollTimerEnabled;
		private Point myAutoScrollPoint;
		/// <summary>
		/// True while an action tool drives autoscrolling through DoAutoAction; it makes the tick
		/// call the tool's AutoAdjust instead of scrolling the view, and makes arming always use
		/// AutoScrollDelay.
		/// </summary>
		private bool myActioning;

		private CRoomGrid m_Grid = null;
		/// <summary>
		/// Defaults to the system scroll bar thickness, the same value ResetAutoScrollRegion
		/// restores.
		/// </summary>
		private Size myAutoScrollRegion = new Size(SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight);
		private int myAutoScrollTime = 100; // ms per AutoScroll step
		private int myAutoScrollDelay = 1000; // ms delay outside AutoScrollRegion

		private bool myPanning = false;
		private RoomViewDisableKeys myDisableKeys = RoomViewDisableKeys.ArrowMove;
		private bool myAllowSelect = true;
		private bool myAllowMove = true;
		private bool myAllowCopy = true;
		private bool myAllowResize = true;
		private bool myAllowDelete = true;
		private bool myAllowInsert = true;
		private bool myAllowEdit = true;

		private bool myAllowMouse = true;
		private bool myAllowKey = true;
		private bool myAllowCellChecked = false;
		private bool myAllowDragOut = true;
		private Cursor myDefaultCursor;
		/// <summary>
		/// Rectangle last drawn by DrawXorBox, kept together with the valid flag below so it can be
		/// drawn a second time to erase it.
		/// </summary>
		private Rectangle myPrevXorRect;
		private bool myPrevXorRectValid;
		private bool myDrawsXorMode = false;
		private int myMaximumSelectionCount;
		private RoomCellsBorderActionType m_CellsBorderActionType = RoomCellsBorderActionType.NoAction;
		/// <summary>
		/// Created on first use by the DebugForm property.
		/// </summary>
		private frmDebug myDebugForm = null;

		public event RoomGrid.CreateRoomGridCellEventHandler CreateGridCellEvent;

		[
		Category("CView"),
		Description("The user finished resizing an object (a CSelectionEventHandler)")
		]
		public event System.EventHandler SelectionActionCompleted = null;
		
		[
		Category("ControlRoomGrid"),
		Description("A RoomGridCell Created Event.")
		]
		public event System.EventHandler SelectionStarting;

		[
		Category("CView"),
		Description("Raised after a number of objects are selected or de-selected.")
		]
		public event System.EventHandler SelectionFinished;

		public event RoomGrid.RoomCellsBorderSignalHandler CellsBorderSignal = null;

		public event RoomGrid.RoomCellsBorderChangingHandler CellsBorderChanging = null;

		public event RoomGrid.RoomCellsBorderChangedHandler CellsBorderChanged = null;

		public event RoomGrid.RoomCellsBorderClickedHandler CellsBorderClicked = null;

		public event RoomGrid.RoomGridClickedHandler GridClicked = null;

		public event RoomGrid.RoomGridDoubleClickedHandler GridDoubleClicked = null;

		public event RoomGrid.RoomGridClickedHandler GridBackgroundClicked = null;

		public event RoomGrid.RoomGridDoubleClickedHandler GridBackgroundDoubleClicked = null;

		public event RoomGrid.RoomGridMouseDownUpHandler GridMouseUp = null;

		public event RoomGrid.RoomGridMouseDownUpHandler GridMouseDown = null;

		public event RoomGrid.RoomCellClickedHandler CellClicked = null;

		public event RoomGrid.RoomCellDoubleClickedHandler CellDoubleClicked = null;

		public event RoomGrid.RoomCellCheckedHandler CellChecked = null;

		public event RoomGrid.RoomCellCheckingHandler CellChecking = null;

		public event RoomGrid.RoomCellPaintingHandler CellPainting = null;

		public event RoomGrid.RoomTopRowChangedHandler TopRowChanged = null;

		public event RoomGrid.RoomLeftColumnChangedHandler LeftColumnChanged = null;

		public event RoomGrid.RoomGridFocusChangedHandler FocusCellChanged = null;

		public event RoomGrid.RoomGridFocusChangingHandler FocusCellChanging = null;

		internal bool IsDesignMode {
			get { return this.DesignMode; }
		}

		/// <summary>
		/// Lets a subscriber supply the new cell; NewGridCell is cleared first so a value left over
		/// in e is not mistaken for the subscriber's. Handled reports whether the subscriber
		/// supplied one; otherwise a plain CRoomGridCell for m_Grid is created, so on return
		/// e.NewGridCell is never null.
		/// </summary>
		internal void OnCreateRoomGridCellEvent(CreateRoomGridCellArgs e) {
			if (CreateGridCellEvent != null) {
				e.NewGridCell = null;
				CreateGridCellEvent(this, e);
				if (e.NewGridCell != null) {
					e.Handled = true;
				} else {
					e.NewGridCell = new CRoomGridCell(m_Grid);
					e.Handled = false;
				}
			} else {
				e.NewGridCell = new CRoomGridCell(m_Grid);
				e.Handled = false;
			}
		}

		public CRoomGrid Grid {
			get { return m_Grid; }
		}

		// SHORTCUT : Grid.GridView
		public CRoomGridView GridView {
			// Dereferences m_Grid directly, which is safe only because the constructor assigns it
			// before anything else.
			get { return m_Grid.GridView; }
		}

		public ControlRoomGrid()
			: base() {
			// The grid is built before InitializeComponent so that m_Grid is already set for
			// anything that reads Grid or GridView during initialisation.
			m_Grid = new CRoomGrid(this, this, true);
			InitializeComponent();

			// Setup is bracketed by ControlBase's BeginUpdate and EndUpdate, and AttachShape hands
			// m_Grid to the base control.
			BeginUpdate();
			BackColor = Color.Transparent;
			AttachShape(m_Grid);
			EndUpdate(false);
		}
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// ControlRoomGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "ControlRoomGrid";
			this.Size = new System.Drawing.Size(301, 115);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Clears the underlying Document.
		/// </summary>
		public void Clear() {
			Grid.Clear();
		}

		public virtual void RequestFocus() {
			try {
				this.Focus();
			} catch (Exception) {
				// this methods may be run from a separate thread
				// where calling Focus() will throw an exception
			}
		}

		// This is necessary when the cursor is set from within one of the tools,
		// to make it accessible from the DocumentView's OnPaint() and OnMouseMove().
		internal void SetCursor(Cursor c) {
			try {
				SetCursor2(c);
			} catch (Exception) {
				// most likely thread-related exceptions
			}
		}
		private void SetCursor2(Cursor c) {
			// A null cursor or the one already set is ignored, so CursorName with an unrecognised
			// name leaves the current cursor unchanged.
			if (c != null && base.Cursor != c) {
				base.Cursor = c;
			}
		}


		// if there's no custom cursor, use base.DefaultCursor

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Cursor DefaultCursor {
			get {
				// With no custom cursor stored, the base default is reported; assigning null
				// restores that fallback.
				if (myDefaultCursor == null) {
					return base.DefaultCursor;
				} else {
					return myDefaultCursor;
				}
			}
			set {
				if (myDefaultCursor != value) {
					myDefaultCursor = value;
				}
			}
		}


		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Cursor Cursor {
			get {
				return base.Cursor;
			}
			set {
				// Routed through SetCursor so a thread-related exception is swallowed and a null
				// value is ignored instead of reaching base.Cursor.
				SetCursor(value);
			}
		}

		/// <summary>
		/// Gets a standardized name for the current value of the Cursor property.
		/// Use <see cref="CursorName"/> if you need to set Cursor using a string parameter.
		/// </summary>
		[
		Category("Behavior"),
		Description("The standard cursor name for the default cursor for this view"),
		DefaultValue("default")
		]
		public virtual string CursorName {
			get {
				// Compared by reference with DefaultCursor before the standard cursors, so if
				// DefaultCursor is set to Cursors.Hand the getter returns "default", not
				// "pointer". Cursors not in the list give null. Names are not always round-trip:
				// setting "n-resize" selects SizeNS, which reads back as "s-resize".
				Cursor c = this.Cursor;
				if (c == DefaultCursor)
					return "default";
				else if (c == Cursors.AppStarting)
					return "appstarting";
				else if (c == Cursors.Arrow)
					return "arrow";
				else if (c == Cursors.Cross)
					return "crosshair";
				else if (c == Cursors.Hand)
					return "pointer";
				else if (c == Cursors.Help)
					return "help";
				else if (c == Cursors.HSplit)
					return "row-resize";
				else if (c == Cursors.IBeam)
					return "text";
				else if (c == Cursors.No)
					return "not-allowed";
				else if (c == Cursors.NoMove2D)
					return "nomove2d";
				else if (c == Cursors.NoMoveHoriz)
					return "nomovehoriz";
				else if (c == Cursors.NoMoveVert)
					return "nomovevert";
				else if (c == Cursors.PanEast)
					return "paneast";
				else if (c == Cursors.PanNE)
					return "panne";
				else if (c == Cursors.PanNorth)
					return "pannorth";
				else if (c == Cursors.PanNW)
					return "pannw";
				else if (c == Cursors.PanSE)
					return "panse";
				else if (c == Cursors.PanSouth)
					return "pansouth";
				else if (c == Cursors.PanSW)
					return "pansw";
				else if (c == Cursors.PanWest)
					return "panwest";
				else if (c == Cursors.SizeAll)
					return "move";
				else if (c == Cursors.SizeNESW)
					return "ne-resize";
				else if (c == Cursors.SizeNS)
					return "s-resize";
				else if (c == Cursors.SizeNWSE)
					return "se-resize";
				else if (c == Cursors.SizeWE)
					return "e-resize";
				else if (c == Cursors.UpArrow)
					return "uparrow";
				else if (c == Cursors.VSplit)
					return "col-resize";
				else if (c == Cursors.WaitCursor)
					return "wait";
				else
					return null;
			}
			set {
				// The name is standardised first, so "SizeAll", "sizeall" and "move" all select
				// Cursors.SizeAll. A null value becomes "default" and yields DefaultCursor. An
				// unmatched name leaves c null, which SetCursor2 ignores.
				Cursor c = null;
				string cn = StandardizeCursorName(value);
				switch (cn) {
					case "default": c = this.DefaultCursor; break;
					case "pointer": c = Cursors.Hand; break;
					case "hand": c = Cursors.Hand; break;
					case "move": c = Cursors.SizeAll; break;
					case "n-resize": c = Cursors.SizeNS; break;
					case "ne-resize": c = Cursors.SizeNESW; break;
					case "nw-resize": c = Cursors.SizeNWSE; break;
					case "s-resize": c = Cursors.SizeNS; break;
					case "se-resize": c = Cursors.SizeNWSE; break;
					case "sw-resize": c = Cursors.SizeNESW; break;
					case "e-resize": c = Cursors.SizeWE; break;
					case "w-resize": c = Cursors.SizeWE; break;
					case "crosshair": c = Cursors.Cross; break;
					case "col-resize": c = Cursors.VSplit; break;
					case "row-resize": c = Cursors.HSplit; break;
					case "text": c = Cursors.IBeam; break;
					case "help": c = Cursors.Help; break;
					case "wait": c = Cursors.WaitCursor; break;
					case "not-allowed": c = Cursors.No; break;
					case "appstarting": c = Cursors.AppStarting; break;
					case "arrow": c = Cursors.Arrow; break;
					case "nomove2d": c = Cursors.NoMove2D; break;
					case "nomovehoriz": c = Cursors.NoMoveHoriz; break;
					case "nomovevert": c = Cursors.NoMoveVert; break;
					case "paneast": c = Cursors.PanEast; break;
					case "panne": c = Cursors.PanNE; break;
					case "pannorth": c = Cursors.PanNorth; break;
					case "pannw": c = Cursors.PanNW; break;
					case "panse": c = Cursors.PanSE; break;
					case "pansouth": c = Cursors.PanSouth; break;
					case "pansw": c = Cursors.PanSW; break;
					case "panwest": c = Cursors.PanWest; break;
					case "uparrow": c = Cursors.UpArrow; break;
					default: break;
				}
				this.SetCursor(c);
			}
		}

		/// <summary>
		/// Given a cursor name, return the corresponding CSS-style standardized cursor name.
		/// The string is case-insensitive.  Returns "default" for null; unknown names are returned in lower case.
		/// </summary>
		/// <example>
		/// StandardizeCursorName("SizeAll") returns "move"
		/// StandardizeCursorName("Hand") returns "pointer"
		/// StandardizeCursorName("Cross") returns "crosshair"
		/// </example>
		public virtual string StandardizeCursorName(string s) {
			if (s == null) {
				return "default";
			}
			// Invariant-culture lowering keeps matching independent of the user's culture. For
			// example, "WaitCursor" becomes "waitcursor" and maps to "wait".
			string st = s.ToLower(CultureInfo.InvariantCulture);
			switch (st) {
				case "default": return "default";
				case "auto": return "default";
				case "cross": return "crosshair";
				case "hand": return "pointer";
				case "sizeall": return "move";
				case "sizenesw": return "ne-resize";
				case "sizens": return "s-resize";
				case "sizenwse": return "se-resize";
				case "sizewe": return "e-resize";
				case "vsplit": return "col-resize";
				case "hsplit": return "row-resize";
				case "no": return "not-allowed";
				case "waitcursor": return "wait";
				case "ibeam": return "text";
			}
			// Names not in the table come back only lower-cased; "Pointer" returns "pointer",
			// which is already a standard name that the CursorName setter accepts.
			return st;
		}

		public virtual void DetectHover(Point viewPnt) {
		}


		private void StopHoverTimer() {
		}

		/// <summary>
		/// Timers are released only on the managed-dispose path and set to null, so
		/// StopAutoScroll's null check skips them afterwards.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (myAutoScrollTimer != null) {
					myAutoScrollTimer.Dispose();
					myAutoScrollTimer = null;
				}
				if (myHoverTimer != null) {
					myHoverTimer.Dispose();
					myHoverTimer = null;
				}
			}
			base.Dispose(disposing);
		}

		[
		Category("Behavior"),
		Description("The margin in the view where a mouse drag will automatically cause the view to scroll.")
		]
		public virtual System.Drawing.Size AutoScrollRegion {
			get {
				return myAutoScrollRegion;
			}
			// The check for negative dimensions runs only when the value differs, and such a value
			// throws ArgumentException, whereas the integer timing properties below ignore
			// negatives silently.
			set {
				Size old = myAutoScrollRegion;
				if (old != value) {
					if (value.Width < 0 || value.Height < 0) {
						throw new ArgumentException("New Size value for CView.AutoScrollRegion must have non-negative dimensions");
					}
					myAutoScrollRegion = value;
				}
			}
		}
		[
		Category("Behavior"),
		Description("How long to wait in the autoscroll margin before performing any autoscrolling."),
		DefaultValue(1000)
		]
		public int AutoScrollDelay {
			get {
				return myAutoScrollDelay;
			}
			// Negative values are ignored. This delay is used for the first tick when the control
			// is not focused or when an action tool is autoscrolling; with the default 1000 ms,
			// scrolling starts one second after arming.
			set {
				int old = myAutoScrollDelay;
				if (old != value && value >= 0) {
					myAutoScrollDelay = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("How long to wait before changing the DocPosition during autoscrolling."),
		DefaultValue(100)
		]
		public int AutoScrollTime {
			get {
				return myAutoScrollTime;
			}
			// Negative values are ignored. This is the interval for every re-arm, and for the
			// first tick when focused; the default 100 ms gives about ten scroll steps per second.
			set {
				int old = myAutoScrollTime;
				if (old != value && value >= 0) {
					myAutoScrollTime = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Controls which keys do not have their normal effect."),
		DefaultValue(RoomViewDisableKeys.ArrowMove)
		]
		public RoomViewDisableKeys DisableKeys {
			get {
				return myDisableKeys;
			}
			set {
				RoomViewDisableKeys old = myDisableKeys;
				if (old != value) {
					myDisableKeys = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Whether the user can select objects, if visible."),
		DefaultValue(true)
		]
		public bool AllowSelect {
			get {
				return myAllowSelect;
			}
			set {
				bool old = myAllowSelect;
				if (old != value) {
					myAllowSelect = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Whether the user can move selected objects."),
		DefaultValue(true)
		]
		public bool AllowMove {
			get {
				return myAllowMove;
			}
			set {
				bool old = myAllowMove;
				if (old != value) {
					myAllowMove = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Whether the user can copy selected objects."),
		DefaultValue(true)
		]
		public bool AllowCopy {
			get {
				return myAllowCopy;
			}
			set {
				bool old = myAllowCopy;
				if (old != value) {
					myAllowCopy = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Whether the user can resize selected objects."),
		DefaultValue(true)
		]
		public bool AllowResize {
			get {
				return myAllowResize;
			}
			set {
				bool old = myAllowResize;
				if (old != value) {
					myAllowResize = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Whether the user can delete selected objects."),
		DefaultValue(true)
		]
		public bool AllowDelete {
			get {
				return myAllowDelete;
			}
			set {
				bool old = myAllowDelete;
				if (old != value) {
					myAllowDelete = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Whether the user can insert new objects."),
		DefaultValue(true)
		]
		public bool AllowInsert {
			get {
				return myAllowInsert;
			}
			set {
				bool old = myAllowInsert;
				if (old != value) {
					myAllowInsert = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Whether the user can edit objects."),
		DefaultValue(true)
		]
		public bool AllowEdit {
			get {
				return myAllowEdit;
			}
			set {
				bool old = myAllowEdit;
				if (old != value) {
					myAllowEdit = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Whether the user can type keystroke commands in this grid."),
		DefaultValue(true)
		]
		public bool AllowKey {
			get {
				return myAllowKey;
			}
			set {
				bool old = myAllowKey;
				if (old != value) {
					myAllowKey = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Whether the user can use the mouse in this grid."),
		DefaultValue(true)
		]
		public bool AllowMouse {
			get {
				return myAllowMouse;
			}
			set {
				bool old = myAllowMouse;
				if (old != value) {
					myAllowMouse = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Whether the user can cell checked in this grid."),
		DefaultValue(false)
		]
		public bool AllowCellChecked {
			get {
				return myAllowCellChecked;
			}
			set {
				bool old = myAllowCellChecked;
				if (old != value) {
					myAllowCellChecked = value;
				}
			}
		}

		/// <summary>
		/// Reports whether base.AllowDrop could be set. On any exception it also turns AllowDragOut
		/// off and returns false, leaving AllowDrop unchanged.
		/// </summary>
		internal bool InitAllowDrop(bool dnd) {
			try {
				InitAllowDrop2(dnd);
			} catch (Exception) {
				AllowDragOut = false;
				return false;
			}
			return true;
		}
		private void InitAllowDrop2(bool dnd) {
			base.AllowDrop = dnd;
		}
		[
		Category("Behavior"),
		Description("Whether to accept drag-and-drop events"),
		DefaultValue(true)
		]
		public override bool AllowDrop {
			get {
				return base.AllowDrop;
			}
			// Same fallback as InitAllowDrop, but the failure is not reported to the caller.
			set {
				try {
					InitAllowDrop2(value);
				} catch (Exception) {
					AllowDragOut = false;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Whether the user can drag the selection out of this view to another window."),
		DefaultValue(true)
		]
		public bool AllowDragOut {
			get {
				return myAllowDragOut;
			}
			set {
				bool old = myAllowDragOut;
				if (old != value) {
					myAllowDragOut = value;
				}
			}
		}

		[
		Category("Behavior"),
		Description("Whether rubber-band drawing (DrawXorBox) actually draws in XOR mode"),
		DefaultValue(false)
		]
		public virtual bool DrawsXorMode {
			get {
				return myDrawsXorMode;
			}
			set {
				bool old = myDrawsXorMode;
				if (old != value) {
					myDrawsXorMode = value;
				}
			}
		}
		/// <summary>
		/// The Can... methods return the matching Allow flag and are virtual so a subclass can add
		/// its own conditions.
		/// </summary>
		public virtual bool CanSelectObjects() {
			return AllowSelect;
		}
		public virtual bool CanMoveObjects() {
			return AllowMove;
		}
		public virtual bool CanCopyObjects() {
			return AllowCopy;
		}
		public virtual bool CanResizeObjects() {
			return AllowResize;
		}
		public virtual bool CanDeleteObjects() {
			return AllowDelete;
		}
		public virtual bool CanInsertObjects() {
			return AllowInsert;
		}
		public virtual bool CanEditObjects() {
			return AllowEdit;
		}
		private void ResetAutoScrollRegion() {
			AutoScrollRegion = new Size(SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight);
		}

		/// <summary>
		/// Records the point and arms the timer through the non-action path, so the first step
		/// waits AutoScrollTime when focused and AutoScrollDelay otherwise.
		/// </summary>
		public virtual void DoAutoScroll(Point viewPnt) {
			myPanning = true;
			this.myAutoScrollPoint = viewPnt;
			DoInternalAutoScroll();
		}

		/// <summary>
		/// Only the first call arms the timer; later calls do nothing until StopAutoScroll clears
		/// myActioning.
		/// </summary>
		internal void DoAutoAction() {
			if (!myActioning) {
				myActioning = true;
				DoInternalAutoScroll();
			}
		}

		/// <summary>
		/// The timer's state object is the autoScrollTick delegate, which autoScrollCallback casts
		/// back and invokes. Each Change uses period -1, so exactly one tick follows and continuing
		/// depends on the tick re-arming.
		/// </summary>
		private void DoInternalAutoScroll() {
			if (myAutoScrollTimer == null) {
				myAutoScrollTimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.autoScrollCallback), new EventHandler(this.autoScrollTick), -1, -1);
				myAutoScrollTimerEnabled = false;
			}
			// With defaults, an action tool waits 1000 ms before its first AutoAdjust. A plain
			// autoscroll waits 100 ms if the control is focused, and 1000 ms if it is not.
			if (myActioning) {
				if (!myAutoScrollTimerEnabled) {
					myAutoScrollTimerEnabled = true;
					myAutoScrollTimer.Change(AutoScrollDelay, -1);
				}
			} else {
				if (!myAutoScrollTimerEnabled) {
					myAutoScrollTimerEnabled = true;
					if (!this.Focused) {
						myAutoScrollTimer.Change(AutoScrollDelay, -1);
					} else {
						myAutoScrollTimer.Change(AutoScrollTime, -1);
					}
				}
			}
		}

		/// <summary>
		/// Disarms without disposing, so the next DoAutoScroll reuses the same timer. A tick
		/// already queued still runs, but autoScrollTick sees the cleared flag and does nothing.
		/// </summary>
		public void StopAutoScroll() {
			myActioning = false;
			if (myAutoScrollTimer != null) {
				myAutoScrollTimerEnabled = false;
				myAutoScrollTimer.Change(-1, -1);
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread, so the tick is marshalled with Invoke, which needs a
		/// window handle. The two exceptions caught cover the control being disposed or losing its
		/// handle between the check and the call.
		/// </summary>
		private void autoScrollCallback(object obj) {
			if (this.IsHandleCreated) {
				// we need to get back to the UI thread in order to invoke
				try {
					this.Invoke((EventHandler)obj);
				} catch (ObjectDisposedException) {
				} catch (InvalidOperationException) {
				}
			}
		}

		// This is necessary to allow autoscrolling when the user isn't doing anything
		// by making use of a timer.
		private void autoScrollTick(object sender, EventArgs evt) {
			if (myAutoScrollTimerEnabled) {
				if (myActioning) {
					// The timer is re-armed only while the tool is a CRoomToolAction with an
					// ActionObject. Otherwise no further tick comes, yet the enabled flag stays
					// true, so DoInternalAutoScroll will not arm again until StopAutoScroll resets
					// it.
					CRoomToolAction tool = Grid.Tool as CRoomToolAction;
					if (tool != null && tool.ActionObject != null) {
						tool.AutoAdjust();
						myAutoScrollTimer.Change(AutoScrollTime, -1);
					}
				} else {
					// Re-armed before scrolling, so ticks keep coming every AutoScrollTime ms
					// until StopAutoScroll. OnAutoScrollTimerFunc decides whether each tick
					// actually moves the view.
					myAutoScrollTimer.Change(AutoScrollTime, -1);
					OnAutoScrollTimerFunc();
				}
			}
		}

		/// <summary>
		/// Shrinks the cell bounds by 30 pixels per side and scrolls only when the last input point
		/// lies in the band between the shrunk and the full bounds. For CellsBounds (0,0,300,200),
		/// the inner rectangle spans x 30 to 270. A point at x=10 gives 10-30=-20, which scrolls
		/// left. A point at x=280 gives 280-270=10, which scrolls right. A point at x=-5 gives -35,
		/// which is outside the band, so nothing happens.
		/// </summary>
		protected virtual void OnAutoScrollTimerFunc() {
			Rectangle rect = GridView.ViewInfo.CellsBounds;
			// This value is a distance in pixels, the width of the scroll band, not a time.
			int myScrollDelay = 30;
			rect.Inflate(-myScrollDelay, -myScrollDelay);
			Point p = Grid.LastInput.ViewPoint;
			if (rect.Contains(p)) {
				// everything's fine -- no scrolling needed
			} else {
				BeginUpdate();
				try {
					// The tool type is captured before the indices change.
					bool isTool = Grid.Tool is CRoomToolMultiSelecting || Grid.Tool is CRoomToolDragging;
					int oldX = GridView.LeftColumnIndex;
					int oldY = GridView.TopRowIndex;
					// At most one direction per tick, tested in the order left, right, up, down,
					// so a point in a corner of the band scrolls only horizontally. Left and up
					// stop at index 0; right and down have no upper limit here.
					if (p.X - rect.X < 0 && p.X - rect.X > -myScrollDelay) {
						// scroll left
						if (GridView.LeftColumnIndex > 0) {
							GridView.LeftColumnIndex--;
						}
					} else if (p.X - rect.Right > 0 && p.X - rect.Right < myScrollDelay) {
						// scroll right
						GridView.LeftColumnIndex++;
					} else if (p.Y - rect.Y < 0 && p.Y - rect.Y > -myScrollDelay) {
						// scroll up
						if (GridView.TopRowIndex > 0) {
							GridView.TopRowIndex--;
						}
					} else if (p.Y - rect.Bottom > 0 && p.Y - rect.Bottom < myScrollDelay) {
						// scroll down
						GridView.TopRowIndex++;
					}
					// Only a multi-selecting or dragging tool, and only when an index actually
					// changed, gets a mouse-move call so it can respond to the shifted view.
					if (isTool) {
						if (oldX != GridView.LeftColumnIndex || oldY != GridView.TopRowIndex) {
							Grid.Tool.DoMouseMoveInScrollTimer();
						}
					}
				} catch (Exception) {
				} finally {
					EndUpdate(true);
				}
			}
		}

		public void OnGridClicked(CRoomGridInputEventArgs e) {
			if (GridClicked != null) GridClicked(this, e);
		}

		public void OnGridMouseUp(CRoomGridInputEventArgs e) {
			if (GridMouseUp != null) GridMouseUp(this, e);
		}

		public void OnGridMouseDown(CRoomGridInputEventArgs e) {
			if (GridMouseDown != null) GridMouseDown(this, e);
		}

		public void OnGridDoubleClicked(CRoomGridInputEventArgs e) {
			if (GridDoubleClicked != null) GridDoubleClicked(this, e);
		}

		public void OnGridBackgroundClicked(CRoomGridInputEventArgs e) {
			if (GridBackgroundClicked != null) GridBackgroundClicked(this, e);
		}

		public void OnGridBackgroundDoubleClicked(CRoomGridInputEventArgs e) {
			if (GridBackgroundDoubleClicked != null) GridBackgroundDoubleClicked(this, e);
		}
		/// <summary>
		/// Occurs when the Cells of a row or rows of the list have been clicked.
		/// </summary>
		public void OnCellClicked(CRoomGridCellArgs evt) {
			if (CellClicked != null) {
				CellClicked(this, evt);
			}
		}
		/// <summary>
		/// Occurs when a Cells of a row or rows of the list have been double-clicked.
		/// </summary>
		public void OnCellDoubleClicked(CRoomGridCellArgs evt) {
			if (CellDoubleClicked != null) {
				CellDoubleClicked(this, evt);
			}
		}
		/// <summary>
		/// Occurs when the CheckState of a Cells in a row has been changed.
		/// </summary>
		public void OnCellChecked(CRoomGridCellArgs evt) {
			// The cell is toggled only when AllowCellChecked is on and the left button was used,
			// before the handlers run, so subscribers see the new state; the grid is then
			// invalidated to repaint. Otherwise neither the toggle nor the event happens.
			if (myAllowCellChecked && evt.LastInput.Buttons == MouseButtons.Left) {
				evt.GridCell.Checked = !evt.GridCell.Checked;
				if (CellChecked != null) {
					CellChecked(this, evt);
				}
				Grid.Invalidate();
			}
		}
		/// <summary>
		/// Occurs when the CheckState of a Cells in a row is being changed.
		/// </summary>
		public void OnCellChecking(CRoomGridCellChangingArgs evt) {
			// Uses the same gates as OnCellChecked but changes nothing itself; it only lets
			// subscribers see the pending change.
			if (myAllowCellChecked && CellChecking != null && evt.LastInput.Buttons == MouseButtons.Left) {
				CellChecking(this, evt);
			}
		}

		public void OnCellPainting(CRoomGridCellPaintArgs evt) {
			if (CellPainting != null) {
				CellPainting(this, evt);
			}
		}

		public void OnFocusCellChanged(CRoomGridCellArgs e) {
			if (FocusCellChanged != null) FocusCellChanged(this, e);
		}
		public void OnFocusCellChanging(CRoomGridCellChangingArgs e) {
			if (FocusCellChanging != null) FocusCellChanging(this, e);
		}

		public void OnTopRowChanged(CRoomTopRowChangedArgs e) {
			if (TopRowChanged != null) TopRowChanged(this, e);
		}

		public void OnLeftColumnChanged(CRoomLeftColumnChangedArgs e) {
			if (LeftColumnChanged != null) LeftColumnChanged(this, e);
		}

		public event EventHandler VScrollBarVisibleChanged;
		public event EventHandler HScrollBarVisibleChanged;
		/// <summary>
		/// Both scroll bar notifications carry EventArgs.Empty, so subscribers must query
		/// GetVScrollBarProperties or GetHScrollBarProperties for the new state.
		/// </summary>
		public void OnVScrollBarVisibleChanged() {
			if (VScrollBarVisibleChanged != null) {
				VScrollBarVisibleChanged(this, EventArgs.Empty);
			}
		}
		public void OnHScrollBarVisibleChanged() {
			if (HScrollBarVisibleChanged != null) {
				HScrollBarVisibleChanged(this, EventArgs.Empty);
			}
		}

		public CRoomScrollBarProperties GetVScrollBarProperties() {
			return GridView.GetVScrollBarProperties();
		}
		public CRoomScrollBarProperties GetHScrollBarProperties() {
			return GridView.GetHScrollBarProperties();
		}

		public void OnSelectionChangedEvent() {
		}

		/// <summary>
		/// Points are converted to screen coordinates because ControlPaint's reversible drawing
		/// works on the screen. Drawing the same line twice erases it.
		/// </summary>
		public void DrawXorLine(int ax, int ay, int bx, int by) {
			Point dc = new Point(ax, ay);
			Point de = new Point(bx, by);
			Point p0 = this.PointToScreen(dc);
			Point p1 = this.PointToScreen(de);
			Color color = Color.Green;
			if (color == Color.Empty) {
				color = this.BackColor;
			}
			System.Windows.Forms.ControlPaint.DrawReversibleLine(p0, p1, color);
		}

		/// <summary>
		/// Draws a thick reversible frame around the client rectangle converted to screen
		/// coordinates; drawing it again at the same place restores the pixels.
		/// </summary>
		public void DrawXorRectangle(Rectangle rect) {
			Rectangle r = this.RectangleToScreen(rect);
			Color color = Color.Green;
			if (color == Color.Empty) {
				color = this.BackColor;
			}
			System.Windows.Forms.ControlPaint.DrawReversibleFrame(r, color, System.Windows.Forms.FrameStyle.Thick);
		}

		/// <summary>
		/// Draw a reversible frame, calling <see cref="DrawXorRectangle"/>, after erasing the previous one.
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="drawnew">if false, do not draw a new rectangle when erasing the old one</param>
		public virtual void DrawXorBox(Rectangle rect, bool drawnew) {
			// The previous frame is erased by drawing it again, and the valid flag is cleared
			// first so a failed erase is never retried. Erasing runs whatever DrawsXorMode is, but
			// a new frame is drawn only when DrawsXorMode is on, which is false by default. Any
			// drawing exception turns DrawsXorMode off. Sequence: (r1, true) draws r1, (r2, true)
			// erases r1 and draws r2, and (any, false) erases r2.
			if (myPrevXorRectValid) {
				myPrevXorRectValid = false;
				try {
					DrawXorRectangle(myPrevXorRect);
				} catch (Exception) {
					DrawsXorMode = false;
				}
			}
			if (drawnew) {
				if (DrawsXorMode) {
					try {
						DrawXorRectangle(rect);
						myPrevXorRect = rect;
						myPrevXorRectValid = true;
					} catch (Exception) {
						DrawsXorMode = false;
					}
				}
			}
		}

		[
		Category("Selection"),
		Description("The maximum number of selected objects"),
		DefaultValue(999999)
		]
		public virtual int MaximumSelectionCount {
			get {
				return myMaximumSelectionCount;
			}
			set {
				// Negative values are ignored.
				if (value != myMaximumSelectionCount && value >= 0) {
					myMaximumSelectionCount = value;
				}
			}
		}

		public virtual RoomCellsBorderActionType CellsBorderActionType {
			get { return m_CellsBorderActionType; }
			set {
				if (value != m_CellsBorderActionType) {
					m_CellsBorderActionType = value;
				}
			}
		}

		// Creates the debug form on first use and shows it at the bottom-left.
		private frmDebug DebugForm {
			// Accessing this property always leaves the form visible, creating it on first use and
			// showing it again if it was hidden, so each AddDebugLine brings the form back.
			get {
				if (myDebugForm == null) {
					myDebugForm = new frmDebug();
					myDebugForm.Location = new Point(0, this.Height - myDebugForm.Height);
					myDebugForm.Show(this);
				} else {
					if (!myDebugForm.Visible) myDebugForm.Show(this);
				}
				return myDebugForm;
			}
		}
		// Add line in a new item to the list box
		public void AddDebugLine(string sLine) {
			DebugForm.AddLog(sLine);
		}

		public void OnSelectionStarting() {
			if (SelectionStarting != null) {
				SelectionStarting(this, EventArgs.Empty);
			}
		}

		public void OnSelectionFinished() {
			if (SelectionFinished != null) {
				SelectionFinished(this, EventArgs.Empty);
			}
		}

		public void OnSelectionActionCompleted() {
			if (SelectionActionCompleted != null) SelectionActionCompleted(this, EventArgs.Empty);
		}

		public void OnCellsBorderSignal(CRoomCellsBorderSignalArgs e) {
			if (CellsBorderSignal != null) CellsBorderSignal(this, e);
		}

		public void OnCellsBorderChanging(CRoomCellsBorderChangingArgs e) {
			if (CellsBorderChanging != null) CellsBorderChanging(this, e);
		}
		public void OnCellsBorderChanged(CRoomCellsBorderArgs e) {
			if(CellsBorderChanged != null) CellsBorderChanged(this, e);
		}

		public void OnCellsBorderClicked(CRoomCellsBorderArgs e) {
			if (CellsBorderClicked != null) CellsBorderClicked(this, e);
		}

		/// <summary>
		/// Builds a sample grid inside one update bracket: six columns, the first a string column
		/// and the rest numeric, and 100 empty rows, with a view of 4 columns by 5 rows. Each
		/// cell's text is its row and column index, so row 3, column 2 reads "3-2".
		/// </summary>
		public void CreateTestGrid() {
			BeginUpdate();
			Grid.Clear();
			GridView.ViewColumnsCountPointed = 4;
			GridView.ViewRowsCountPointed = 5;
			GridView.ColumnAutoWidth = true;
			GridView.RowAutoWidth = true;
			CellsBorderActionType = RoomCellsBorderActionType.BorderAddRemove;
			CRoomGridColumn column = Grid.Columns.Add("X1", "X1", RoomColumnDataType.DTString);
			column = Grid.Columns.Add("X2", "X2", RoomColumnDataType.DTNumeric);
			column = Grid.Columns.Add("X3", "X3", RoomColumnDataType.DTNumeric);
			column = Grid.Columns.Add("X4", "X4", RoomColumnDataType.DTNumeric);
			column = Grid.Columns.Add("X5", "X5", RoomColumnDataType.DTNumeric);
			column = Grid.Columns.Add("X6", "X6", RoomColumnDataType.DTNumeric);
			for (int i = 0; i < 100; i++) {
				Grid.Rows.Add("");
			}
			// Loops use the counts the grid reports rather than the literals above.
			for (int i = 0; i < Grid.RowsCount; i++) {
				for (int j = 0; j < Grid.ColumnsCount; j++) {
					Grid.Cells(i, j).Text = i.ToString() + "-" + j.ToString();
				}
			}
			EndUpdate(true);
		}

		/// <summary>
		/// Delegates to GridView with the same four arguments.
		/// </summary>
		public Size EstimateGridSize(int nViewColumnsCountPointed, int nViewRowsCountPointed,
			int nColumnWidthPointed, int nRowHeightPointed) {
			return GridView.EstimateGridSize(nViewColumnsCountPointed, nViewRowsCountPointed,
				nColumnWidthPointed, nRowHeightPointed);
		}
	}
}
