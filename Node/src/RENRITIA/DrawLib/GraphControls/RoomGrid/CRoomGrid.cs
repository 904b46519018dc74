/*
 * Acts as the drawable shape behind a room grid control and holds the grid's rows, columns,
 * headers, focus, default style and view. It sends painting and hit testing to the view, or in
 * design mode draws a fixed 3x3 red placeholder grid. Mouse and key events are copied into one
 * reused CRoomGridInputEventArgs (LastInput) and passed to the active tool; a mouse press is also
 * copied into FirstInput. Repaint requests go through the owning control and are dropped while
 * that control reports it is updating, so BeginUpdate and EndUpdate calls should be paired.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using RENRITIA.DrawLib.lbnGraphic;
using System.Collections.Generic;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    /// <summary>
    /// Grid shape that owns the grid's parts and routes input to the current tool; the owning
    /// control supplies focus, cursor, repaint and the public events.
    /// </summary>
    public class CRoomGrid : TShape
    {
        /// <summary>
        /// 获取和设置自定义资料
        /// </summary>
        public object Tag = null;
        /// <summary>
        /// Paints the grid, picks cells and borders by point, and holds the selection and the
        /// AllowMouse/AllowKey switches read by every input handler.
        /// </summary>
        private CRoomGridView m_GridView = null;

        /// <summary>
        /// Owning control; Invalidate, update batching, focus, cursor and all raised grid events go
        /// through it.
        /// </summary>
        private ControlRoomGrid m_GridControl = null;

        private CRoomColumnList m_Columns = null;
        private CRoomRowList m_Rows = null;

        private CRoomGridCoumnsHeader m_ColumnsHeader = null;
        private CRoomGridRowsHeader m_RowsHeader = null;
        private CRoomGridLeftTopArea m_LeftTopArea = null;
        
        private CRoomGridFocus m_Focus = null;

        private Style m_Style = null;

        /// <summary>
        /// Active tool receiving every Do* input call; the Tool setter keeps it non-null by falling
        /// back to myDefaultTool.
        /// </summary>
        private IRoomGridTool myTool;
        private IRoomGridTool myDefaultTool;
        /// <summary>
        /// The three tool lists stay null until their property is first read.
        /// </summary>
        private List<IRoomGridTool> myMouseDownTools;
        private List<IRoomGridTool> myMouseMoveTools;
        private List<IRoomGridTool> myMouseUpTools;

        private GdiManager m_GdiManager = null;

        /// <summary>
        /// Set by DoCancelMouse and cleared by the next DoMouseDown, so it can hold back at most
        /// one press.
        /// </summary>
        private bool myCancelMouseDown = false;

        /// <summary>
        /// Single instances reused for every event: LastInput is overwritten on each input,
        /// FirstInput only on mouse down.
        /// </summary>
        private CRoomGridInputEventArgs m_FirstInput = new CRoomGridInputEventArgs();
        private CRoomGridInputEventArgs m_LastInput = new CRoomGridInputEventArgs();
          
        /// <summary>
        /// The default tool is created and started last. CreateDefaultTool is virtual, and an
        /// override must return a non-null tool or the Start call throws.
        /// </summary>
        public CRoomGrid(ControlRoomGrid oRoomGrid, IRoot oRoot, bool bAllocID = true):base(oRoot, bAllocID)
        {
            m_GridControl = oRoomGrid;

            // Default look: white dashed hairline borders, centred text, white text on a black
            // interior.
            m_Style = new Style(true);
            m_Style.SetBorders(Color.White, LineStyle.Dash, LineWeight.Hairline );
            m_Style.Alignment.Horizontal = lbnGraphic.HorizontalAlignment.Center;
            m_Style.Alignment.Vertical = lbnGraphic.VerticalAlignment.Center;
            m_Style.ForeColor = Color.White;
            m_Style.Interior.Color = Color.Black;

            m_Columns = new CRoomColumnList(this);
            m_Rows = new CRoomRowList(this);

            m_GdiManager = new GdiManager();

            m_ColumnsHeader = new CRoomGridCoumnsHeader(this);
            m_RowsHeader = new CRoomGridRowsHeader(this);
            m_LeftTopArea = new CRoomGridLeftTopArea(this); 

            m_Focus = new CRoomGridFocus(this);

            m_GridView = new CRoomGridView(this);

            myDefaultTool = CreateDefaultTool();
            myTool = this.DefaultTool;
            myTool.Start();
        }

        ~CRoomGrid()
        {
            m_GdiManager = null;
        }

        public ControlRoomGrid GridControl
        {
            get
            {
                return m_GridControl;
            }
        }

        public CRoomGridView GridView
        {
            get
            {
                return m_GridView;
            }
        }

        public GdiManager GdiManager
        {
            get
            {
                return m_GdiManager;
            }
        }

        public CRoomGridSelectionManager SelectionManager
        {
            get
            {
                return m_GridView.SelectionManager ;
            }
        }

        public CRoomGridFocus Focus
        {
            get
            {
                return m_Focus;
            }
        }

        public CRoomSelection Selection
        {
            get
            {
                return m_GridView.Selection;
            }
        }

        public CRoomGridCoumnsHeader ColumnsHeader
        {
            get
            {
                return m_ColumnsHeader;
            }
        }

        public CRoomGridRowsHeader RowsHeader
        {
            get
            {
                return m_RowsHeader;
            }
        }

        public CRoomGridLeftTopArea LeftTopArea
        {
            get
            {
                return m_LeftTopArea;
            }
        }

        /// <summary>
        /// 请求重画
        /// </summary>
        public override void Invalidate()
        { 
            // While the control is inside BeginUpdate/EndUpdate, the request is dropped here, not
            // queued.
            if (m_GridControl.IsUpdating()) return;  

            m_GridControl.Invalidate();
        }

        public void BeginUpdate()
        {
            m_GridControl.BeginUpdate();

        }

        /// <summary>
        /// bForceRefresh is passed through unchanged; what EndUpdate does with it is decided by the
        /// control.
        /// </summary>
        public void EndUpdate(bool bForceRefresh = false)
        {
            m_GridControl.EndUpdate(bForceRefresh);

        }

        public CRoomColumnList Columns
        {
            get
            {
                return m_Columns;
            }
        }

        public int ColumnsCount
        {
            get
            {
                return m_Columns.Count;
            }
        }

        public CRoomRowList Rows
        {
            get
            {
                return m_Rows;
            }
        }

        public int RowsCount
        {
            get
            {
                return m_Rows.Count;
            }
        }

        /// <summary>
        /// Rows are emptied before columns, then a repaint is requested, which is skipped if an
        /// update is in progress.
        /// </summary>
        public void Clear()
        {
            m_Rows.Clear();
            m_Columns.Clear();
            this.Invalidate();
        }

        /// <summary>
        /// The cell comes from whatever handler of the control's create-cell event set NewGridCell;
        /// this method builds no cell itself.
        /// </summary>
        public CRoomGridCell CreateGridCell()
        {
            CreateRoomGridCellArgs oArgs = new CreateRoomGridCellArgs(this);

            m_GridControl.OnCreateRoomGridCellEvent(oArgs);

            return oArgs.NewGridCell;
        }

        /// <summary>
        /// No range check is done; call CellIsValid first. The column may be given by index or by
        /// name, as the row indexer accepts.
        /// </summary>
        public CRoomGridCell Cells(int nRowIndex, object vColumnIndexOrName)
        {
            return this.m_Rows[nRowIndex][vColumnIndexOrName];
        }

        public Style Style
        {
            get
            {
                return m_Style;
            }
        }

        /// <summary>
        /// Overridden with an empty body so the base background painting does not run; the view or
        /// design-mode drawing covers the area.
        /// </summary>
        public override void OnPaintBackgroud(object sender, TDrawArgs e)
        {
        }

        /// <summary>
        /// The base painting runs first. Then either the design-time placeholder or the real grid
        /// view is drawn, never both.
        /// </summary>
        public override void OnPaint(object sender, TDrawArgs e)
        {
            base.OnPaint(sender, e);

            bool bIsDesignMode = m_GridControl.IsDesignMode;
            if (bIsDesignMode)
            {
                OnPaintDesignMode(sender, e);
            }
            else
            {
                GridView.PaintGrid(sender, e);
            }
        }

        /// <summary>
        /// Draws the same 3x3 red line grid as OnPaintDesignMode.
        /// </summary>
        private void OnPaintGrid(object sender, TDrawArgs e)
        {
            // 计算全部区域
            Rectangle rectAll = e.DrawRectangle;

            // Fixed 3x3 layout, independent of the Rows and Columns lists.
            int nGridRows = 3;
            int nGridCols = 3;

            int nCellLineWidth = 1;

            int nCellWidth = (rectAll.Width - (nCellLineWidth * 2)) / nGridCols;
            int nCellHeight = (rectAll.Height - (nCellLineWidth * 2)) / nGridRows;

            int nGridLeftMargin = (rectAll.Width - (nCellWidth * nGridCols)) / 2;
            int nGridTopMargin = (rectAll.Height - (nCellHeight * nGridRows)) / 2;

            Graphics graphics = e.Graphics;
            Pen p = Pens.Red;

            // 画横线
            int nLineLeft = rectAll.Left + nGridLeftMargin;
            int nLineTop = rectAll.Top + nGridTopMargin;
            for (int i = 0; i < nGridRows + 1; i++)
            {
                nLineLeft = rectAll.Left + nGridLeftMargin;

                 int nLineRight = rectAll.Right - nGridLeftMargin;
                int nLineBottom = nLineTop;
                graphics.DrawLine(p, nLineLeft, nLineTop, nLineRight, nLineBottom);

                nLineTop += nCellHeight;
                if (i == nGridRows - 1) nLineTop = rectAll.Bottom - nGridTopMargin;

            }

            nLineLeft = rectAll.Left + nGridLeftMargin;
            nLineTop = rectAll.Top + nGridTopMargin;
            for (int i = 0; i < nGridCols + 1; i++)
            {
                nLineTop = rectAll.Top + nGridTopMargin;

                int nLineBottom = rectAll.Bottom - nGridTopMargin;
                int nLineRight = nLineLeft;
                graphics.DrawLine(p, nLineLeft, nLineTop, nLineRight, nLineBottom);

                nLineLeft += nCellWidth;
                if (i == nGridCols - 1) nLineLeft = rectAll.Right - nGridLeftMargin;
            }
        }

        /// <summary>
        /// Design-time placeholder: a 3x3 red line grid centred in DrawRectangle, drawn as four
        /// horizontal and four vertical lines.
        /// </summary>
        private void OnPaintDesignMode(object sender, TDrawArgs e)
        {
            Rectangle rectAll = e.DrawRectangle;

            int nGridRows = 3;
            int nGridCols = 3;

            int nCellLineWidth = 1;

            // Two pixels are reserved for the outer lines before dividing. Example: width 102
            // gives (102-2)/3 = 33 per cell and a left margin of (102-99)/2 = 1.
            int nCellWidth = (rectAll.Width - (nCellLineWidth * 2)) / nGridCols;
            int nCellHeight = (rectAll.Height - (nCellLineWidth * 2)) / nGridRows;

            int nGridLeftMargin = (rectAll.Width - (nCellWidth * nGridCols)) / 2;
            int nGridTopMargin = (rectAll.Height - (nCellHeight * nGridRows)) / 2;

            Graphics graphics = e.Graphics;
            Pen p = Pens.Red;

            // 画横线
            int nLineLeft = rectAll.Left + nGridLeftMargin;
            int nLineTop = rectAll.Top + nGridTopMargin;
            for (int i = 0; i < nGridRows + 1; i++)
            {
                nLineLeft = rectAll.Left + nGridLeftMargin;

                int nLineRight = rectAll.Right - nGridLeftMargin;
                int nLineBottom = nLineTop;
                graphics.DrawLine(p, nLineLeft, nLineTop, nLineRight, nLineBottom);

                nLineTop += nCellHeight;
                // The last line snaps to the far edge minus the margin, so any leftover pixel goes
                // to the last row. With height 102 the loop would end at top+100, but the line is
                // drawn at top+101.
                if (i == nGridRows - 1) nLineTop = rectAll.Bottom - nGridTopMargin;

            }

            nLineLeft = rectAll.Left + nGridLeftMargin;
            nLineTop = rectAll.Top + nGridTopMargin;
            for (int i = 0; i < nGridCols + 1; i++)
            {
                nLineTop = rectAll.Top + nGridTopMargin;

                int nLineBottom = rectAll.Bottom - nGridTopMargin;
                int nLineRight = nLineLeft;
                graphics.DrawLine(p, nLineLeft, nLineTop, nLineRight, nLineBottom);

                nLineLeft += nCellWidth;
                // Same snap for columns: width 102 puts the last vertical line at left+101, making
                // the last column 34 pixels wide, not 33.
                if (i == nGridCols - 1) nLineLeft = rectAll.Right - nGridLeftMargin;
            }
        }

        /// <summary>
        /// True only for 0 &lt;= index &lt; RowsCount, so an empty grid rejects every index,
        /// including 0.
        /// </summary>
        public bool RowIsValid(int nRowIndex)
        {
            if (nRowIndex >= 0 && this.RowsCount > 0 && nRowIndex < this.RowsCount) return true;
            else return false;

        }

        public bool ColumnIsValid(int nColumnIndex)
        {
            if (nColumnIndex >= 0 && this.ColumnsCount > 0 && nColumnIndex < this.ColumnsCount) return true;
            else return false;

        }

        /// <summary>
        /// Both indexes must be in range; use this before Cells or row indexing.
        /// </summary>
        public bool CellIsValid(int nRowIndex, int nColumnIndex)
        {
            return this.RowIsValid(nRowIndex ) && this.ColumnIsValid(nColumnIndex);

        }

        public CRoomGridCell PickCellByLocation(Point ptLocation)
        {
            return m_GridView.PickCellByLocation(ptLocation);
        }
         
        public CRoomGridInputEventArgs FirstInput
        {
            get
            {
                return m_FirstInput;
            }
        }

        public CRoomGridInputEventArgs LastInput
        {
            get
            {
                return m_LastInput;
            }
        }

        /// <summary>
        /// Key data goes into LastInput only when the view allows keys. ViewPoint and GridCell keep
        /// their values from the last mouse event. The base handler runs in either case.
        /// </summary>
        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            CRoomGridInputEventArgs evt = this.LastInput;
             if ( GridView.AllowKey )
            {
                evt.Buttons = MouseButtons.None;
                evt.Modifiers = e.Modifiers;
                evt.Delta = 0;
                evt.Key = e.KeyCode;
                evt.KeyEventArgs = e;
                evt.InputState = RoomInputState.Start;
                this.DoKeyDown();
            }

            base.OnKeyDown(sender, e);

            // The KeyEventArgs reference is cleared after the event so it does not outlive the
            // event.
            evt.KeyEventArgs = null;
        }

        public virtual void DoKeyDown()
        {
            this.Tool.DoKeyDown();
        }

        /// <summary>
        /// Fills LastInput with the press and copies it into FirstInput. The press position and
        /// cell then stay available after later moves overwrite LastInput.
        /// </summary>
        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            CRoomGridInputEventArgs evt = this.LastInput;
            if ( GridView.AllowMouse)
            {
                evt.ViewPoint = new Point(e.X, e.Y);
                evt.GridCell = GridView.PickCellByLocation(evt.ViewPoint);
                evt.Buttons = e.Button;
                evt.Modifiers = System.Windows.Forms.Control.ModifierKeys;
                evt.Delta = e.Delta;
                evt.Key = Keys.None;
                evt.MouseEventArgs = e;
                evt.InputState = RoomInputState.Start;

                CRoomGridInputEventArgs evtFirst = this.FirstInput;
                evtFirst.ViewPoint = evt.ViewPoint;
                evtFirst.GridCell = evt.GridCell;
                evtFirst.Buttons = evt.Buttons;
                evtFirst.Modifiers = evt.Modifiers;
                evtFirst.Delta = evt.Delta;
                evtFirst.Key = evt.Key;
                evtFirst.MouseEventArgs = e;
                evtFirst.InputState = RoomInputState.Start;

                this.DoMouseDown();
            }

            base.OnMouseDown(sender, e);

            // Both event-args references are cleared after the base handler, so tools can read
            // them only during the call.
            evt.MouseEventArgs = null;
            FirstInput.MouseEventArgs = null;
        }

        /// <summary>
        /// Focus state is read before RequestFocus. The tool gets the press if the control already
        /// had focus or no cancel is pending. Example: after DoCancelMouse, a press that only
        /// brings focus to the control is dropped, and the flag is then cleared either way.
        /// </summary>
        public virtual void DoMouseDown()
        {
            bool bFocused = this.GridControl.Focused;
            this.GridControl.RequestFocus(); 
            if (bFocused || !myCancelMouseDown)
            {
                this.Tool.DoMouseDown();
            }
            myCancelMouseDown = false;
        }

        public virtual void DoMouseMove()
        {
            this.Tool.DoMouseMove();
        }

        public virtual void DoMouseUp()
        {
            this.Tool.DoMouseUp();
        }

        public virtual  void DoMouseWheel()
        {
            this.Tool.DoMouseWheel();
        }

        public virtual void DoMouseHover()
        {
            this.Tool.DoMouseHover();
        }

        /// <summary>
        /// Marks the next unfocused press to be suppressed and tells the active tool to cancel.
        /// </summary>
        public virtual void DoCancelMouse()
        {
            myCancelMouseDown = true;
            this.Tool.DoCancelMouse();

        }

        /// <summary>
        /// One wheel notch is 120 units, and a positive delta scrolls up. Example: Delta 240 gives
        /// nStep -2, so TopRowIndex goes down by 2. Delta 60 truncates to 0, so nothing scrolls.
        /// </summary>
        public virtual void DoWheel(CRoomGridInputEventArgs evt)
        {
            if (evt.Delta == 0) return;

            int nStep = -evt.Delta / 120;

            this.GridView.TopRowIndex = this.GridView.TopRowIndex + nStep;
       }

        /// <summary>
        /// Uses the cell already stored in evt without picking again; true only when that cell
        /// handles the hover.
        /// </summary>
        public virtual bool DoHover(CRoomGridInputEventArgs evt)
        {
            // 判断是否Hover到每个单元格
            CRoomGridCell cell = evt.GridCell;
            if (cell != null)
            {
                if (cell.OnHover(evt, this))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same fill as mouse down, but marked Continue and without touching FirstInput.
        /// </summary>
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            CRoomGridInputEventArgs evt = this.LastInput;
            Point ptLocation = new Point(e.X, e.Y);
            if ( GridView.AllowMouse)
            {
                evt.ViewPoint = ptLocation;
                evt.GridCell = m_GridView.PickCellByLocation(evt.ViewPoint);
                evt.Buttons = e.Button ;
                evt.Modifiers = System.Windows.Forms.Control.ModifierKeys;
                evt.Delta = e.Delta;
                evt.Key = Keys.None;
                evt.MouseEventArgs = e;
                evt.InputState = RoomInputState.Continue;
                this.DoMouseMove();
            }

            base.OnMouseMove(sender, e);

            evt.MouseEventArgs = null;
        }

        /// <summary>
        /// Marked Finish; FirstInput is left as it was at the press, so it can still be compared
        /// with the release.
        /// </summary>
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            CRoomGridInputEventArgs evt = this.LastInput;
            if ( GridView.AllowMouse)
            { 
                evt.ViewPoint = new Point(e.X, e.Y);
                evt.GridCell = m_GridView.PickCellByLocation(evt.ViewPoint);
                evt.Buttons = e.Button ;
                evt.Modifiers = System.Windows.Forms.Control.ModifierKeys;
                evt.Delta = e.Delta;
                evt.Key = Keys.None;
                evt.MouseEventArgs = e;
                evt.InputState = RoomInputState.Finish;
                DoMouseUp();
            }

            base.OnMouseUp(sender, e);

            evt.MouseEventArgs = null;
        }

        /// <summary>
        /// Coordinates in e are not read. A new MouseEventArgs with click count 2 is built from the
        /// buttons and point stored in LastInput, and the tool sees it as a mouse-up with
        /// DoubleClick set.
        /// </summary>
        public override void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            CRoomGridInputEventArgs evt = this.LastInput;
            if ( GridView.AllowMouse)
            {
                evt.MouseEventArgs = new System.Windows.Forms.MouseEventArgs(evt.Buttons, 2, evt.ViewPoint.X, evt.ViewPoint.Y, evt.Delta);
                evt.DoubleClick = true;
                evt.InputState = RoomInputState.Finish;
                this.DoMouseUp();

                this.GridControl.OnGridDoubleClicked(evt);

                // The cell double-click event is raised only when the point is not on a cells
                // border and lies over a cell. The grid double-click event above is raised in
                // every case.
                CRoomCellsBorder cellsBorder = this.GridView.PickCellsBorderByLocation(evt.ViewPoint );
                if (cellsBorder == null)
                {
                    if (evt.GridCell != null)
                    {
                        CRoomGridCellArgs cellEvent = new CRoomGridCellArgs(evt.GridCell, evt);
                        this.GridControl.OnCellDoubleClicked(cellEvent);

                    }
                }
            }

            base.OnMouseDoubleClick(sender, e);
            // DoubleClick is reset after the base handler, so later events in LastInput are not
            // seen as double clicks.
            evt.DoubleClick = false;
            evt.MouseEventArgs = null;

        }

        /// <summary>
        /// Only fills LastInput and forwards it to the tool; scrolling itself happens in DoWheel.
        /// </summary>
        public override void OnMouseWheel(object sender, MouseEventArgs e)
        {
            CRoomGridInputEventArgs evt = this.LastInput;
            if ( GridView.AllowMouse )
            {
                evt.ViewPoint = new Point(e.X, e.Y);
                evt.GridCell = m_GridView.PickCellByLocation(evt.ViewPoint);
                evt.Buttons = e.Button ;
                evt.Modifiers = System.Windows.Forms.Control.ModifierKeys;
                evt.Delta = e.Delta;
                evt.Key = Keys.None;
                evt.MouseEventArgs = e;
                evt.InputState = RoomInputState.Start;
                DoMouseWheel();
            }

            base.OnMouseWheel(sender, e);

            evt.MouseEventArgs = null;
        }

        /// <summary>
        /// Mouse-enter carries no coordinates, so the global cursor position is converted to client
        /// coordinates before picking a cell.
        /// </summary>
        public override void OnMouseEnter(object sender, EventArgs e)
        {
            base.OnMouseEnter(sender, e);

            if (GridView.AllowMouse)
            {
                CRoomGridInputEventArgs evt = this.LastInput;

                Point ptMousePos = System.Windows.Forms.Control.MousePosition;
                evt.ViewPoint = GridControl.PointToClient(ptMousePos);
                evt.GridCell = m_GridView.PickCellByLocation(evt.ViewPoint);
                evt.Buttons = System.Windows.Forms.Control.MouseButtons;
                evt.Modifiers = System.Windows.Forms.Control.ModifierKeys;
                evt.Delta = 0;
                evt.Key = Keys.None;
                evt.MouseEventArgs = null;
                evt.InputState = RoomInputState.Start;

                CRoomGridCell cell = evt.GridCell;
                if (cell != null)
                {
                    // Enter is reported with a null "from" cell, and only when the cursor lands on
                    // a cell.
                    DoObjectEnterLeave(null, cell, LastInput);
                }
            }
        }

        /// <summary>
        /// Any pending hover timer or auto-scroll is stopped before the base leave handling.
        /// </summary>
        public override void OnMouseLeave(object sender, EventArgs e)
        {
            this.StopHoverTimer();
            this.StopAutoScroll();

            base.OnMouseLeave(sender, e);

            if (GridView.AllowMouse)
            {
                // The current cell is known only when the active tool is a CRoomToolManager; with
                // any other tool no leave is reported.
                CRoomToolManager toolManager = this.Tool as CRoomToolManager;
                CRoomGridCell currentObject = toolManager != null ? toolManager.CurrentObject : null;
                if (currentObject != null)
                {
                    DoObjectEnterLeave(currentObject, null, LastInput);
                }
            }
        }

        /// <summary>
        /// Overridable hook with no behaviour here; "from" is null on enter and "to" is null on
        /// leave.
        /// </summary>
        public virtual void DoObjectEnterLeave(CRoomGridCell from, CRoomGridCell to, CRoomGridInputEventArgs evt)
        {
        }  

        /// <summary>
        /// Picks the cell again from ViewPoint, not from evt.GridCell. When no cell handles the
        /// move, the background handler resets the cursor. Hover detection runs in every case.
        /// </summary>
        public virtual bool DoMouseOver(CRoomGridInputEventArgs evt)
        {
            CRoomGridCell cell = m_GridView.PickCellByLocation(evt.ViewPoint);
            bool bCellMouseOvered = false;
            if (cell != null)
            {
                if (cell.OnMouseOver(evt, this))
                {
                    bCellMouseOvered = true;
                }
            }

            if (!bCellMouseOvered)
            {
                DoBackgroundMouseOver(evt);
            }

            this.GridControl.DetectHover(evt.ViewPoint);
            return bCellMouseOvered;
        }

        public virtual void DoBackgroundMouseOver(CRoomGridInputEventArgs evt)
        {
            GridControl.SetCursor(GridControl.DefaultCursor);
        }
        
        public virtual IRoomGridTool CreateDefaultTool()
        {
            return new CRoomToolManager(this);
        }

        /// <summary>
        /// Changing the default tool does not replace the active tool; it is used the next time
        /// Tool is set to null.
        /// </summary>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IRoomGridTool DefaultTool
        {
            get
            {
                return this.myDefaultTool;
            }
            set
            {
                if (this.myDefaultTool == value) return;
                if (value == null)
                {
                    // Null is refused here so the Tool setter's fallback always has a tool to
                    // start.
                    throw new ArgumentException("New value for CView.DefaultTool must not be null");
                }
                else
                {
                    this.myDefaultTool = value;
                }
            }
        }

        /// <summary>
        /// Setting the same tool does nothing, so the tool is not restarted. Otherwise the old tool
        /// is stopped before the new one, or the default for null, is started.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IRoomGridTool Tool
        {
            get
            {
                return this.myTool;
            }
            set
            {
                if (this.myTool == value) return;

                if (this.myTool != null) this.myTool.Stop();

                if (value == null)
                {
                    this.myTool = this.DefaultTool;
                }
                else
                {
                    this.myTool = value;
                }

                if (this.myTool !=null) this.myTool.Start();
            }
        }

        /// <summary>
        /// Built once on first read with five tools in the order listed; later reads return the
        /// same list, so changes made by callers persist.
        /// </summary>
        [Browsable(false)]
        public virtual IList<IRoomGridTool> MouseDownTools
        {
            get
            {
                if (this.myMouseDownTools == null)
                {
                    this.myMouseDownTools = new List<IRoomGridTool>();

                    this.myMouseDownTools.Add(new CRoomToolMultiSelecting(this));
                    this.myMouseDownTools.Add(new CRoomToolSelecting(this));

                    this.myMouseDownTools.Add(new CRoomToolAction(this));
                    this.myMouseDownTools.Add(new CRoomToolBorderAction(this));

                    this.myMouseDownTools.Add(new CRoomToolCellsBorderClickAction(this));
                }
                return this.myMouseDownTools;
            }
        }

        /// <summary>
        /// Lazily holds only the dragging tool until callers add more.
        /// </summary>
        [Browsable(false)]
        public virtual IList<IRoomGridTool> MouseMoveTools
        {
            get
            {
                if (this.myMouseMoveTools == null)
                {
                    this.myMouseMoveTools = new List<IRoomGridTool>();

                    myMouseMoveTools.Add(new CRoomToolDragging(this));
                }
                return myMouseMoveTools;
            }
        }

        /// <summary>
        /// Starts empty and is created on first read.
        /// </summary>
        [Browsable(false)]
        public virtual IList<IRoomGridTool> MouseUpTools
        {
            get
            {
                if (this.myMouseUpTools == null)
                {
                    this.myMouseUpTools = new List<IRoomGridTool>();
                }
                return myMouseUpTools;
            }
        }

        #region 自动滚动及点击

        public void DoAutoAction()
        {
        }

        public void StopAutoScroll()
        {
        }

        public void StopHoverTimer()
        {
        }

        /// <summary>
        /// The grid-clicked event is raised before the cell's OnClick. A click off any cell raises
        /// only the background event. Returns true only when the cell handled the click.
        /// </summary>
        public virtual bool DoSingleClick(CRoomGridInputEventArgs evt)
        {
            CRoomGridCell cell = this.GridView.PickCellByLocation(evt.ViewPoint);
            if (cell != null)
            {
                this.GridControl.OnGridClicked(evt);
                if (cell.OnClick(evt, this))
                {
                    return true;
                }
            }
            else
            {
                GridControl.OnGridBackgroundClicked(evt);
            }

            return false;
        }

        /// <summary>
        /// Same pattern as DoSingleClick: the grid double-click event, then the cell's own handler,
        /// or the background double-click event when no cell is under the point.
        /// </summary>
        public virtual bool DoDoubleClick(CRoomGridInputEventArgs evt)
        {
            CRoomGridCell cell = this.GridView.PickCellByLocation(evt.ViewPoint);
            if (cell != null)
            {
                this.GridControl.OnGridDoubleClicked(evt);
                if (cell.OnDoubleClick(evt, this))
                {
                    return true;
                }
            }
            else
            {
                GridControl.OnGridBackgroundDoubleClicked(evt);
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Passes the requested column and row counts and their sizes straight to the view, which
        /// computes the size.
        /// </summary>
        public Size EstimateGridSize(int nViewColumnsCountPointed, int nViewRowsCountPointed, int nColumnWidthPointed, int nRowHeightPointed )
        {
            return this.GridView.EstimateGridSize(nViewColumnsCountPointed, nViewRowsCountPointed, nColumnWidthPointed, nRowHeightPointed ); 
        }

    }

}
