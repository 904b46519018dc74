/*
 * Maintains a scrollable view over a grid of room cells: it tracks which row and column sit at the
 * top left, which cell has focus, and which cells are selected, and it paints the visible part.
 * Painting runs in one order: PaintGrid calls CalcBeforePaint, which fills the shared
 * CRoomViewInfo with visible row and column counts, auto-sized widths and scroll bar visibility,
 * and then draws cells, focus and headers from those cached values. Hit testing, scroll limits and
 * cell rectangles all read the same CRoomViewInfo, so their results reflect the most recent paint.
 * Property setters clamp, store, invalidate the grid and raise change notifications on the owning
 * control. The selection and edit commands check the control's permission methods first and set
 * its cursor name around the work.
 */
using System;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using RENRITIA.DrawLib;
using RENRITIA.DrawLib.lbnGraphic;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    /// <summary>
    ///  对网格的视图。
    /// </summary>
    public class CRoomGridView
    {
        /// <summary>
        /// The grid that owns rows, columns, cells, headers and focus; nearly every member of the
        /// view reads through it, and it is fixed at construction.
        /// </summary>
        private CRoomGrid m_Grid;
        //网格的内容相对于视图的偏移。
        private int m_TopRowIndex = 0;
        /// <summary>
        /// TopRowIndex and this field are the first visible row and column, in grid indices.
        /// CalcBeforePaint may lower them directly without raising events when the visible counts
        /// shrink.
        /// </summary>
        private int m_LeftColumnIndex = 0;
        private bool m_ColumnAutoWidth = false;	//栏的宽度自动缩放。
        private bool m_RowAutoWidth = false;		//行的高度自动缩放。
        /// <summary>
        /// A value of -1 for either focus index means no cell has focus; IsFocus treats any
        /// negative value as no focus.
        /// </summary>
        private int m_FocusRowIndex = -1;			//焦点位置。
        private int m_FocusColumnIndex = -1;			//焦点位置。
        /// <summary>
        /// A value above zero fixes how many rows CalcBeforePaint reports as visible; zero or less
        /// makes it measure row heights against the paint bounds. The columns field below works the
        /// same way.
        /// </summary>
        private int m_ViewRowsCountPointed = 16;		//指定显示的行数；
        private int m_ViewColumnsCountPointed = 16;		//指定显示的栏数；
        private int m_MarginLeftRight = 1;			//内容在显示区中的左右边距。
        private int m_MarginTopBottom = 1;			//内容在显示区中的上下边距。
        private bool m_AllowUserToCheckCell = true;		//允许复选格。

        private bool m_AllowKey = true;			//允许键盘操作
        private bool m_AllowMouse = true;			//允许鼠标操作。

        //缓存属性
        private CRoomViewInfo m_ViewInfo = null;
        /// <summary>
        /// The selection manager is built from the grid, while the selection itself is built from
        /// this view.
        /// </summary>
        private CRoomGridSelectionManager m_SelectionManager = null;	//选择集管理器
        private CRoomSelection m_Selection = null;		//选择集
        private bool m_HidesSelection = false;
        private int m_ViewType = 0;

        /// <summary>
        /// The order matters: ViewInfo is created first because the properties that clamp scrolling
        /// read its counts, and CreateSelection is virtual, so an override runs here before any
        /// derived constructor body.
        /// </summary>
        public CRoomGridView(CRoomGrid oGrid)
        {
            m_Grid = oGrid;
            m_ViewInfo = new CRoomViewInfo(this);
            m_SelectionManager = new CRoomGridSelectionManager(m_Grid);
            m_Selection = CreateSelection();
        }

        public CRoomGrid Grid
        {
            get { return m_Grid; }
        }

        public ControlRoomGrid GridControl
        {
            get { return m_Grid.GridControl; }
        }

        public CRoomViewInfo ViewInfo
        {
            get { return m_ViewInfo; }
        }

        public CRoomGridFocus Focus
        {
            get { return m_Grid.Focus; }
        }

        public CRoomGridSelectionManager SelectionManager
        {
            get { return m_SelectionManager; }
        }

        public CRoomSelection Selection
        {
            get { return m_Selection; }
        }

        /// <summary>
        /// Derived views can override this to supply their own selection type; it is called once,
        /// from the constructor.
        /// </summary>
        public virtual CRoomSelection CreateSelection()
        {
            return new CRoomSelection(this);
        }

        public bool AllowKey
        {
            get { return m_AllowKey; }
            set
            {
                bool v = m_AllowKey;
                if (v != value)
                {
                    m_AllowKey = value;
                }
            }
        }

        public bool AllowMouse
        {
            get { return m_AllowMouse; }
            set
            {
                bool v = m_AllowMouse;
                if (v != value)
                {
                    m_AllowMouse = value;
                }
            }
        }

        /// <summary>
        /// The setter clamps the value to the range from 0 to GetVScrollMaxValue. For example, with
        /// 50 rows and 16 visible, 40 becomes 34 and -3 becomes 0. Invalidate and OnTopRowChanged
        /// run only when the stored value actually changes.
        /// </summary>
        public int TopRowIndex
        {
            get { return m_TopRowIndex; }
            set
            {
                int v = value;
                int max = GetVScrollMaxValue();
                if (v > max) v = max;
                if (v < 0) v = 0;
                if (m_TopRowIndex != v)
                {
                    m_TopRowIndex = v;
                    this.Invalidate();
                    CRoomTopRowChangedArgs e = new CRoomTopRowChangedArgs(this.m_TopRowIndex);
                    this.GridControl.OnTopRowChanged(e);
                }
            }
        }

        /// <summary>
        /// The result is the largest TopRowIndex that still fills the view: rows count minus the
        /// visible rows count, never below zero. For example, 50 rows with 16 visible gives 34, and
        /// 10 rows with 16 visible gives 0. The visible count is the one cached by the last
        /// CalcBeforePaint.
        /// </summary>
        public int GetVScrollMaxValue()
        {
            int CountRowsInView = ViewInfo.ViewRowsCount;
            if (CountRowsInView < 0) CountRowsInView = 0;

            int max = Grid.RowsCount - CountRowsInView;
            if (max < 0) max = 0;
            return max;
        }

        public int LeftColumnIndex
        {
            get { return m_LeftColumnIndex; }
            set
            {
                int v = value;
                int max = GetHScrollMaxValue();
                if (v > max) v = max;
                if (v < 0) v = 0;
                if (m_LeftColumnIndex != v)
                {
                    m_LeftColumnIndex = v;
                    this.Invalidate();
                    CRoomLeftColumnChangedArgs e = new CRoomLeftColumnChangedArgs(this.m_LeftColumnIndex);
                    this.GridControl.OnLeftColumnChanged(e);

                }
            }
        }

        /// <summary>
        /// This is the same calculation as GetVScrollMaxValue, applied to columns: the columns
        /// count minus the visible columns from the last paint, floored at zero.
        /// </summary>
        public int GetHScrollMaxValue()
        {
            int CountColumnsInView = ViewInfo.ViewColumnsCount;
            if (CountColumnsInView < 0) CountColumnsInView = 0;
            int max = Grid.ColumnsCount - CountColumnsInView;
            if (max < 0) max = 0;
            return max;
        }

        /// <summary>
        /// Changing this only stores the flag and repaints. Nothing in this view reads it, so its
        /// effect lies with the code that draws the selection.
        /// </summary>
        public bool HidesSelection
        {
            get { return m_HidesSelection; }
            set
            {
                if (m_HidesSelection != value)
                {
                    m_HidesSelection = value;
                    Invalidate();
                }

            }
        }

        /// <summary>
        /// Setting one focus index reuses the other current index and goes through SetFocus, so the
        /// changing and changed notifications and the cancel check still apply.
        /// </summary>
        public int FocusRowIndex
        {
            get { return m_FocusRowIndex; }
            set
            {
                if (m_FocusRowIndex != value)
                {
                    this.SetFocus(value, m_FocusColumnIndex);
                }
            }
        }

        public int FocusColumnIndex
        {
            get { return m_FocusColumnIndex; }
            set
            {
                if (m_FocusColumnIndex != value)
                {
                    this.SetFocus(m_FocusRowIndex, value);
                }
            }
        }

        /// <summary>
        /// The getter returns 0 when there is no valid focus. The setter scans rows first, then
        /// columns, and focuses the first cell whose RoomID matches. If no cell matches, focus is
        /// left unchanged.
        /// </summary>
        public int FocusRoomID
        {
            get
            {
                if (Focus.IsValid) return Focus.Cell.RoomID;
                else return 0;
            }
            set
            {
                for (int r = 0; r < this.Grid.RowsCount; r++)
                {
                    for (int c = 0; c < this.Grid.ColumnsCount; c++)
                    {
                        if (this.Grid.Cells(r, c).RoomID == value)
                        {
                            this.SetFocus(r, c);
                            return;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Moves focus to the given indices only if they differ from the current ones.
        /// </summary>
        public void SetFocus(int nRowIndex, int nColumnIndex)
        {
            if (m_FocusRowIndex != nRowIndex || m_FocusColumnIndex != nColumnIndex)
            {

                // The cancelable changing notification is raised only for a valid target cell. An
                // invalid pair, such as -1 and -1, is stored without it, which clears the focus.
                if (this.Grid.CellIsValid(nRowIndex, nColumnIndex))
                {
                    CRoomGridCellChangingArgs args = new CRoomGridCellChangingArgs(this.Grid.Cells(nRowIndex, nColumnIndex), this.Grid.LastInput);
                    this.GridControl.OnFocusCellChanging(args);
                    if (args.Cancel) return;
                }

                // The indices are stored before the changed notification, so handlers that read
                // Grid.Focus or the focus indices already see the new cell.
                m_FocusRowIndex = nRowIndex;
                m_FocusColumnIndex = nColumnIndex;
                // The changed notification is skipped when the stored pair does not form a valid
                // focus, yet the view is still invalidated so the old focus mark disappears.
                if (this.Grid.Focus.IsValid)
                {
                    CRoomGridCellArgs e = new CRoomGridCellArgs(this.Grid.Focus.Cell, this.Grid.LastInput);
                    this.GridControl.OnFocusCellChanged(e);
                }
                this.Invalidate();
            }
        }
        /// <summary>
        /// A null cell clears focus directly, with no changing or changed notification. A non-null
        /// cell goes through the index overload using that cell's own row and column.
        /// </summary>
        public void SetFocus(CRoomGridCell oGridCell)
        {
            if (oGridCell == null)
            {
                this.m_FocusRowIndex = -1;
                this.m_FocusColumnIndex = -1;
                this.Invalidate();
            }
            else
            {
                this.SetFocus(oGridCell.RowIndex, oGridCell.ColumnIndex);
            }
        }

        /// <summary>
        /// This is the visible row count from the last CalcBeforePaint, including a last row that
        /// is only partly visible. It may be stale until the next paint.
        /// </summary>
        public int ViewRowsCount
        {
            get { return m_ViewInfo.ViewRowsCount; }
        }

        public int ViewColumnsCount
        {
            get { return m_ViewInfo.ViewColumnsCount; }
        }

        /// <summary>
        /// Changing the fixed count only invalidates; the new count takes effect when
        /// CalcBeforePaint runs during the next paint.
        /// </summary>
        public int ViewRowsCountPointed
        {
            get { return m_ViewRowsCountPointed; }
            set
            {
                if (m_ViewRowsCountPointed != value)
                {
                    m_ViewRowsCountPointed = value;
                    this.Invalidate();
                }
            }
        }

        public int ViewColumnsCountPointed
        {
            get { return m_ViewColumnsCountPointed; }
            set
            {
                if (m_ViewColumnsCountPointed != value)
                {
                    m_ViewColumnsCountPointed = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Every view-side repaint request is routed to the grid, which may hold it back between
        /// BeginUpdate and EndUpdate.
        /// </summary>
        public void Invalidate()
        {
            m_Grid.Invalidate();
        }

        /// <summary>
        /// 开始执行批量操作：此后将不会刷新屏幕以提高执行速度。此时，请不要修改TopRowIndex或者LeftColumnIndex，否则可能会导致死循环。
        /// </summary>
        public void BeginUpdate()
        {
            this.m_Grid.BeginUpdate();
        }

        /// <summary>
        /// 结束了批量操作：
        /// 如果需要刷新才执行刷新。此时，请不要修改TopRowIndex或者LeftColumnIndex，否则可能会导致死循环。
        /// </summary>
        /// <param name="bForceRefresh">强制刷新。</param>
        public void EndUpdate(bool bForceRefresh = false)
        {
            this.m_Grid.EndUpdate(bForceRefresh);
        }

        //自动缩放：自动缩放会使网格大小和显示栏数固定。

        public bool ColumnAutoWidth
        {
            get { return m_ColumnAutoWidth; }
            set
            {
                if (m_ColumnAutoWidth != value)
                {
                    m_ColumnAutoWidth = value;
                    m_Grid.Invalidate();
                }
            }
        }

        public bool RowAutoWidth
        {
            get { return m_RowAutoWidth; }
            set
            {
                if (m_RowAutoWidth != value)
                {
                    m_RowAutoWidth = value;
                    m_Grid.Invalidate();
                }
            }
        }

        public GdiManager GdiManager
        {
            get { return m_Grid.GdiManager; }
        }

        #region Paint

        /// <summary>
        /// 计算在绘制之前要用到的参数。
        /// </summary>
        internal void CalcBeforePaint(System.Drawing.Rectangle rcBounds)
        {
            // These locals are reused in both passes of the loop below and also carry auto-sized
            // values into ViewInfo.
            int nColumnWidth = 0;
            int nRowHeight = 0;
            int nViewColumnsCount = 0;
            int nViewRowsCount = 0;

            // Header sizes are copied into ViewInfo first, because the measuring below starts
            // after the row header width and the column header height.
            ViewInfo.F_SetRowsHeaderWidth(m_Grid.RowsHeader.GetHeaderWidth());
            ViewInfo.F_SetColumnsHeight(m_Grid.ColumnsHeader.GetHeaderHeight());

            CRoomViewInfo oViewInfo = ViewInfo;
            //计算显示区包含有多少行多少栏
            for (int loop = 0; loop <= 1; loop++)
            {

                // The loop runs at most twice. The counts depend on TopRowIndex and
                // LeftColumnIndex, so if the first pass has to pull those indices back, the second
                // pass measures again from the new start.
                if (m_ViewColumnsCountPointed > 0)
                {
                    nViewColumnsCount = m_ViewColumnsCountPointed;
                }
                else
                {
                    // Columns are added from LeftColumnIndex until the right edge of one passes
                    // the bounds minus the margin; that column is counted even though it is only
                    // partly visible. If every remaining column fits, the count is all columns
                    // from LeftColumnIndex to the end.
                    nViewColumnsCount = 0;
                    int nx = rcBounds.X + m_MarginLeftRight + oViewInfo.RowsHeaderWidth;
                    nViewColumnsCount = m_Grid.ColumnsCount - LeftColumnIndex;
                    for (int i = LeftColumnIndex; i < m_Grid.ColumnsCount; i++)
                    {
                        nColumnWidth = GetColumnWidth(i);
                        nx += nColumnWidth;
                        if (nx > rcBounds.Right - m_MarginLeftRight)
                        {
                            nViewColumnsCount = i - LeftColumnIndex + 1;
                            break;
                        }
                    }
                }

                if (m_ViewRowsCountPointed > 0)
                {
                    nViewRowsCount = m_ViewRowsCountPointed;
                }
                else
                {
                    // For example, with bounds starting at Y 0 and ending at 100, a margin of 1, a
                    // header of 20 and rows of 25, the running bottom goes 46, 71, 96, then 121,
                    // which passes 99. The loop stops at the fourth row, so 4 rows count as
                    // visible.
                    int ny = rcBounds.Y + m_MarginTopBottom + oViewInfo.ColumnsHeaderHeight;
                    nViewRowsCount = m_Grid.RowsCount - TopRowIndex;
                    for (int i = TopRowIndex; i < m_Grid.RowsCount; i++)
                    {
                        nRowHeight = GetRowHeight(i);
                        ny += nRowHeight;
                        if (ny > rcBounds.Bottom - m_MarginTopBottom)
                        {
                            nViewRowsCount = i - TopRowIndex + 1;
                            break;
                        }
                    }

                }

                // The plain margins are stored first; the auto-size branches below may replace
                // them with the offsets that center the content.
                ViewInfo.OffsetLeftRight = m_MarginLeftRight;
                ViewInfo.OffsetTopBottom = m_MarginTopBottom;
                ViewInfo.ViewColumnsCount = nViewColumnsCount;
                ViewInfo.ViewRowsCount = nViewRowsCount;
                ViewInfo.Bounds = rcBounds;

                // In auto width, the space left after the row header and both margins is divided
                // evenly across the visible columns. For example, a width of 200 with a header of
                // 20, a margin of 1 and 6 columns gives 178 / 6 = 29 per column, and an offset of
                // (200 - 20 - 174) / 2 = 3. The zero check avoids dividing by zero.
                if (ColumnAutoWidth && nViewColumnsCount > 0)
                {
                    nColumnWidth = (rcBounds.Width - oViewInfo.RowsHeaderWidth - m_MarginLeftRight * 2) / nViewColumnsCount;
                    m_ViewInfo.OffsetLeftRight = (rcBounds.Width - oViewInfo.RowsHeaderWidth - nColumnWidth * nViewColumnsCount) / 2;
                    m_ViewInfo.AutoSizedColumnWidth = nColumnWidth;
                }
                else
                {
                    // A width of zero marks that no auto width is in effect; GetColumnWidth
                    // returns this cached value only while ColumnAutoWidth is set.
                    m_ViewInfo.AutoSizedColumnWidth = 0;
                }

                // Rows follow the same rule as columns: the height minus the column header and
                // both margins is split evenly, and the leftover is halved to center the rows
                // vertically.
                if (RowAutoWidth && nViewRowsCount > 0)
                {
                    nRowHeight = (rcBounds.Height - oViewInfo.ColumnsHeaderHeight - m_MarginTopBottom * 2) / nViewRowsCount;
                    m_ViewInfo.OffsetTopBottom = (rcBounds.Height - oViewInfo.ColumnsHeaderHeight - nRowHeight * nViewRowsCount) / 2;
                    m_ViewInfo.AutoSizedRowHeight = nRowHeight;
                }
                else
                {
                    m_ViewInfo.AutoSizedRowHeight = 0;
                }

                // A scroll direction is needed when the grid holds more items than are visible.
                // The row result drives the vertical bar and the column result drives the
                // horizontal bar.
                bool bHvisible = Grid.RowsCount > m_ViewInfo.ViewRowsCount;
                bool bVvisible = Grid.ColumnsCount > m_ViewInfo.ViewColumnsCount;
                // The control is notified only when visibility actually flips, so repeated paints
                // do not raise repeated notifications.
                if (bHvisible != m_ViewInfo.VScrollBarVisible)
                {
                    m_ViewInfo.F_SetVScrollBarVisible(bHvisible);
                    this.GridControl.OnVScrollBarVisibleChanged();
                }
                if (bVvisible != m_ViewInfo.HScrollBarVisible)
                {
                    m_ViewInfo.F_SetHScrollBarVisible(bVvisible);
                    this.GridControl.OnHScrollBarVisibleChanged();
                }
                bool bNeedAgain = false;

                // If the view now holds more rows than remain below TopRowIndex, for instance
                // after the window grows, the top row is pulled back to the new maximum.
                if (bHvisible)
                {
                    if (TopRowIndex > GetVScrollMaxValue())
                    {
                        // The field is written directly rather than through TopRowIndex, so no
                        // Invalidate or OnTopRowChanged runs from inside paint. The counts then
                        // need the second pass.
                        m_TopRowIndex = GetVScrollMaxValue();
                        bNeedAgain = true;
                    }

                }
                if (bVvisible)
                {
                    if (LeftColumnIndex > GetHScrollMaxValue())
                    {
                        m_LeftColumnIndex = GetHScrollMaxValue();
                        bNeedAgain = true;
                    }
                }
                // If neither index had to move, the counts already match the current start, and
                // one pass is enough.
                if (!bNeedAgain)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 绘制该网格和所有的格。
        /// </summary>
        internal void PaintGrid(Object sender, TDrawArgs e)
        {
            // The draw rectangle from the paint arguments is both the bounds for measuring and the
            // clip region.
            System.Drawing.Rectangle rcClient = e.DrawRectangle;
            // This must run before any drawing, because every paint step below and every hit test
            // read the counts and bounds it stores in ViewInfo.
            CalcBeforePaint(rcClient); //此步会计算右下。
            e.Graphics.SetClip(rcClient);
            // An empty grid still gets its layout computed and the clip set, but nothing is drawn.
            if (m_Grid.RowsCount < 1 || m_Grid.ColumnsCount < 1) return;

            // One ExtendedGraphics wrapper is shared by every paint step in this pass.
            ExtendedGraphics gEx = new ExtendedGraphics(e.Graphics);
            // Paint Cell in two times.第一次绘制格的"背景"，第二次绘制格的"绘制到最后"部分。
            this.PaintGridBody(sender, e, gEx, false);

            //Paint focus
            this.PaintFocus(sender, e, gEx);

            //Paint LefTop Area 
            this.PaintLeftTopArea(sender, e, gEx);

            //确定在标题上绘制的是第几行，第几栏。
            int RightColumnIndex = LeftColumnIndex + m_ViewInfo.ViewColumnsCount - 1;
            // These are the last row and column indices to draw; they can lie past the grid's end
            // when a fixed count exceeds what remains, and the header loops also stop at the
            // grid's size.
            int BottomRowIndex = TopRowIndex + m_ViewInfo.ViewRowsCount - 1;
            //Paint Row headers
            this.PaintRowsHeader(sender, e, gEx, BottomRowIndex);

            //Paint Column headers
            this.PaintColumnsHeader(sender, e, gEx, RightColumnIndex);


            //Paint Cell second
            this.PaintGridBody(sender, e, gEx, true);
        }

        /// <summary>
        /// 绘制网格内的格。
        /// </summary>
        /// <param name="sender">触发事件的对象。</param>
        /// <param name="e"></param>
        /// <param name="bPaintInTheEnd">格是否应注册"绘制到最后"。</param>
        internal void PaintGridBody(Object sender, TDrawArgs e, ExtendedGraphics oExtendedGraphics, bool bPaintInTheEnd)
        {
            // CellsBounds, a value from CRoomViewInfo, gives the top left corner of the first
            // visible cell; positions then advance by each row's height and each column's width.
            System.Drawing.Rectangle rcCells = m_ViewInfo.CellsBounds;

            int lp = rcCells.X;
            int tp = rcCells.Y;
            int nColumnIndex = 0;
            int RightColumnIndex = LeftColumnIndex + m_ViewInfo.ViewColumnsCount - 1;
            int BottomRowIndex = TopRowIndex + m_ViewInfo.ViewRowsCount - 1;
            int nColumnWidth = 0;
            int nRowHeight = 0;
            System.Drawing.Rectangle rcCell = System.Drawing.Rectangle.Empty;
            CRoomGridCellPaintArgs eCell;
            CRoomGridCell oCell;
            CRoomGridRow oARow;
            CRoomGridColumn oAColumn = null;

            lp = rcCells.X;
            tp = rcCells.Y;
            // Rows run from TopRowIndex and stop at whichever comes first, the grid's last row or
            // the last visible row.
            for (int r = TopRowIndex; r < m_Grid.RowsCount; r++)
            {
                if (r > BottomRowIndex)
                {
                    break;
                }
                // The height comes from GetRowHeight, so in auto mode every row gets the same
                // cached height.
                nRowHeight = GetRowHeight(r);
                rcCell.Y = tp;
                rcCell.Height = nRowHeight;
                oARow = m_Grid.Rows[r];

                lp = rcCells.X;
                for (nColumnIndex = LeftColumnIndex; nColumnIndex < m_Grid.ColumnsCount; nColumnIndex++)
                {
                    if (nColumnIndex > RightColumnIndex)
                    {
                        //已经到最后一栏了。
                        break;
                    }

                    oAColumn = m_Grid.Columns[nColumnIndex];
                    nColumnWidth = GetColumnWidth(nColumnIndex);
                    rcCell.X = lp;
                    rcCell.Width = nColumnWidth;

                    // The cell comes from the row object by column index, and a new paint argument
                    // is built for each cell on each pass.
                    oCell = oARow[nColumnIndex];
                    eCell = new CRoomGridCellPaintArgs(this, e.Graphics, rcCell,
                        r, nColumnIndex, oCell, oExtendedGraphics);

                    //获取绘制样式
                    eCell.IsSelected = IsCellSelected(oCell);
                    // Selection state and style are set on the arguments before either paint call,
                    // so both passes see the same values.
                    eCell.SelectionStyle = SelectionManager.Style;

                    // The pass with the flag set runs after the headers, so whatever a cell draws
                    // in its final part appears on top of them.
                    if (bPaintInTheEnd)
                    {
                        oCell.PaintInTheEnd(sender, eCell);
                    }
                    else
                    {
                        oCell.Paint(sender, eCell);
                    }

                    lp += nColumnWidth;
                    
                }
                tp += nRowHeight;
            }
        }

        /// <summary>
        /// 绘制焦点。
        /// </summary>
        internal void PaintFocus(Object sender, TDrawArgs e, ExtendedGraphics oExtendedGraphics)
        {
            // Focus is painted only when both indices are valid for the grid, whether or not the
            // cell is scrolled into view.
            if (m_Grid.RowIsValid(this.FocusRowIndex) && m_Grid.ColumnIsValid(this.FocusColumnIndex))
            {
                System.Drawing.Rectangle rcFocus = System.Drawing.Rectangle.Empty;
                CRoomGridCellPaintArgs eFocus;
                CRoomGridCell oCell = Grid.Cells(FocusRowIndex, FocusColumnIndex);
                // For a cell above or left of the view, the rectangle has coordinates before the
                // cells area, and the clip set in PaintGrid keeps it from drawing there.
                rcFocus = GetCellRectangle(oCell);

                //Focus style
                eFocus = new CRoomGridCellPaintArgs(this, e.Graphics, rcFocus, FocusRowIndex,
                    FocusColumnIndex, oCell, oExtendedGraphics);

                // Drawing the focus itself is delegated to the focused cell.
                oCell.PaintFocus(sender, eFocus);
            }
        }

        /// <summary>
        /// 绘制左上角区域。
        /// </summary>
        internal void PaintLeftTopArea(Object sender, TDrawArgs e, ExtendedGraphics oExtendedGraphics)
        {
            // The top left corner is drawn only while it is marked visible, with its own style and
            // the bounds from ViewInfo.
            if (m_Grid.LeftTopArea.Visible)
            {
                System.Drawing.Rectangle r = m_ViewInfo.LeftTopBounds;
                CRoomGridLeftTopAreaPaintArgs oArgs = null;
                Style oStyle;
                //获取绘制样式

                oStyle = m_Grid.LeftTopArea.Style;
                oArgs = new CRoomGridLeftTopAreaPaintArgs(this, e.Graphics, r, oStyle, oExtendedGraphics);
                m_Grid.LeftTopArea.Paint(sender, oArgs);
            }

        }

        /// <summary>
        /// 绘制行标题
        /// </summary>
        internal void PaintRowsHeader(Object sender, TDrawArgs e, ExtendedGraphics oExtendedGraphics, int nTheBottomRowIndex)
        {
            if (m_Grid.RowsHeader.Visible)
            {
                System.Drawing.Rectangle rcRowsHeader = m_ViewInfo.RowsHeaderBounds;
                CRoomGridRowsHeaderPaintArgs oArgs = null;
                Style oStyle = Grid.RowsHeader.Style;
                // Each header slot spans the full header width and takes the height of its row, so
                // the headers line up with the body rows drawn by PaintGridBody.
                int nThisTop = rcRowsHeader.Y;
                int nRowHeight;
                System.Drawing.Rectangle r = System.Drawing.Rectangle.Empty;
                for (int i = TopRowIndex; i < m_Grid.RowsCount; i++)
                {
                    if (i > nTheBottomRowIndex)
                    {
                        //已经到最后一行了。
                        break;
                    }

                    nRowHeight = GetRowHeight(i);
                    r.X = rcRowsHeader.X;
                    r.Width = rcRowsHeader.Width;
                    r.Y = nThisTop;
                    r.Height = nRowHeight;

                    //获取样式
                    oArgs = new CRoomGridRowsHeaderPaintArgs(this, e.Graphics, r, i, oStyle, oExtendedGraphics);
                    // The header paints each row slot in turn; the row index is passed in the
                    // arguments.
                    m_Grid.RowsHeader.Paint(sender, oArgs);

                    nThisTop += nRowHeight;
                }

            }

        }

        /// <summary>
        /// 绘制栏标题
        /// </summary>
        internal void PaintColumnsHeader(Object sender, TDrawArgs e, ExtendedGraphics oExtendedGraphics, int nTheRightColumnIndex)
        {
            if (m_Grid.ColumnsHeader.Visible)
            {
                System.Drawing.Rectangle rcColumnsHeader = m_ViewInfo.ColumnsHeaderBounds;
                CRoomGridCoumnsHeaderPaintArgs oArgs = null;
                Style oStyle = Grid.ColumnsHeader.Style;
                // Column headers step across from the left edge of the header area by each
                // column's width, the same stepping PaintGridBody uses.
                int nThisLeft = rcColumnsHeader.X;
                int nColumnWidth;
                System.Drawing.Rectangle r = System.Drawing.Rectangle.Empty;
                for (int i = LeftColumnIndex; i < m_Grid.ColumnsCount; i++)
                {
                    if (i > nTheRightColumnIndex)
                    {
                        //已经到最后一栏了。
                        break;
                    }

                    nColumnWidth = GetColumnWidth(i);
                    r.X = nThisLeft;
                    r.Width = nColumnWidth;
                    r.Y = rcColumnsHeader.Y;
                    r.Height = rcColumnsHeader.Height;

                    //获取样式
                    oArgs = new CRoomGridCoumnsHeaderPaintArgs(this, e.Graphics, r, i, oStyle, oExtendedGraphics);
                    m_Grid.ColumnsHeader.Paint(sender, oArgs);

                    nThisLeft += nColumnWidth;
                }

            }

        }
        #endregion

        /// <summary>
        /// 检查指定的格是否在显示视图上能看到。
        /// </summary>
        /// <param name="nRowIndex"></param>
        /// <param name="nColumnIndex"></param>
        /// <returns></returns>
        public bool CellIsInView(int nRowIndex, int nColumnIndex)
        {
            // The test uses the visible counts from the last paint, so a partly visible last row
            // or column counts as in view.
            int RightColumnIndex = LeftColumnIndex + m_ViewInfo.ViewColumnsCount - 1;
            int BottomRowIndex = TopRowIndex + m_ViewInfo.ViewRowsCount - 1;

            if (nRowIndex >= TopRowIndex && nRowIndex <= BottomRowIndex)
            {
                if (nColumnIndex >= LeftColumnIndex && nColumnIndex <= RightColumnIndex)
                    return true;
            }
            return false;
        }

        public bool CellIsInView(CRoomGridCell oCell)
        {
            return CellIsInView(oCell.RowIndex, oCell.ColumnIndex);
        }

        /// <summary>
        /// X is mapped to a column by walking widths from LeftColumnIndex. For example, with cells
        /// starting at 30 and widths of 40, X = 95 falls in 70 to 109 and returns LeftColumnIndex +
        /// 1.
        /// </summary>
        public int XToColumnIndex(int X)
        {
            System.Drawing.Rectangle rcCells = m_ViewInfo.CellsBounds;
            int pox = rcCells.X;

            // -1 means left of the cells area and -2 means right of it. Callers such as
            // PickObjectsInRectangle depend on these two codes.
            if (X < pox) return -1;
            if (X > rcCells.Right) return -2;

            int nWidthOfACell = 0;
            for (int i = LeftColumnIndex; i < m_Grid.ColumnsCount; i++)
            {
                nWidthOfACell = GetColumnWidth(i);
                if (X >= pox && X < pox + nWidthOfACell)
                {
                    return i;
                }
                if (X > rcCells.Right)
                {
                    return -2;
                }
                pox += nWidthOfACell;
            }

            // This is reached when X is inside the cells area but past the last column of the
            // grid.
            return -1;
        }

        /// <summary>
        /// The result is the left edge of a column relative to the current scroll, and it can be
        /// negative. For example, with LeftColumnIndex 3, cells starting at 30 and widths of 40,
        /// column 1 gives 30 - 40 - 40 = -50.
        /// </summary>
        public int ColumnIndexToX(int nColumnIndex)
        {
            System.Drawing.Rectangle rcCells = m_ViewInfo.CellsBounds;
            int pox = rcCells.X;
            int nWidthOfACell = 0;

            if (nColumnIndex < LeftColumnIndex)
            {
                for (int i = LeftColumnIndex - 1; i >= nColumnIndex; i--)
                {
                    nWidthOfACell = GetColumnWidth(i);
                    pox -= nWidthOfACell;
                }
                return pox;
            }

            // For a column at or right of LeftColumnIndex, the widths of the columns before it are
            // added. The column does not have to be visible, so the result may lie beyond the
            // right edge.
            for (int i = LeftColumnIndex; i < nColumnIndex; i++)
            {
                nWidthOfACell = GetColumnWidth(i);
                pox += nWidthOfACell;
            }
            return pox;
        }

        /// <summary>
        /// This mirrors XToColumnIndex along the vertical axis, with the same -1 and -2 codes.
        /// </summary>
        public int YToRowIndex(int Y)
        {
            System.Drawing.Rectangle rcCells = m_ViewInfo.CellsBounds;
            int poy = rcCells.Y;

            if (Y < poy) return -1;
            if (Y > rcCells.Bottom) return -2;
            int nHeightOfACell = 0;
            for (int i = TopRowIndex; i < m_Grid.RowsCount; i++)
            {
                nHeightOfACell = GetRowHeight(i);
                if (Y >= poy && Y < poy + nHeightOfACell)
                {
                    return i;
                }
                if (Y > rcCells.Bottom)
                {
                    return -2;
                }
                poy += nHeightOfACell;
            }
            // This is reached when Y is inside the cells area but below the last row of the grid.
            return -1;
        }

        /// <summary>
        /// This mirrors ColumnIndexToX: rows above TopRowIndex give a top edge above the cells
        /// area.
        /// </summary>
        public int RowIndexToY(int nRowIndex)
        {
            System.Drawing.Rectangle rcCells = m_ViewInfo.CellsBounds;
            int poy = rcCells.Y;

            int nHeightOfACell = 0;
            if (nRowIndex < TopRowIndex)
            {
                for (int i = TopRowIndex - 1; i >= nRowIndex; i--)
                {
                    nHeightOfACell = GetRowHeight(i);
                    poy -= nHeightOfACell;
                }
                return poy;
            }

            for (int i = TopRowIndex; i < nRowIndex; i++)
            {
                nHeightOfACell = GetRowHeight(i);
                poy += nHeightOfACell;
            }
            return poy;
        }

        /// <summary>
        /// Finds the cell boundary nearest a point, within a tolerance. Column lines are tested
        /// first, and row lines only if no column line is close enough. It returns null when the
        /// point lies outside the cells area or is not near any line.
        /// </summary>
        public CRoomCellsBorder PickCellsBorderByLocation(System.Drawing.Point ptLocation)
        {

            System.Drawing.Rectangle rcCells = m_ViewInfo.CellsBounds;
            int pox = rcCells.X;
            int X = ptLocation.X;
            int Y = ptLocation.Y;

            //先分别检查X和Y是否在可视区域内：只有在此区域中，才可能会选到连接线。

            if (X < pox) return null;
            // Points exactly on the right or bottom edge still count as inside, because only
            // values strictly greater are rejected.
            if (X > rcCells.Right) return null;
            int poy = rcCells.Y;
            if (Y < poy) return null;
            if (Y > rcCells.Bottom) return null;

            int nWidthOfACell = 0;
            int nHeightOfACell = 0;
            // The tolerance in pixels on either side of a line. A point within 5 of a boundary,
            // such as X from 65 to 75 for a line at 70, selects that line.
            int BORDERWIDTH = 5;

            // The border object is created before the search, so a hit near a line can return it
            // even when no cells were set on it.
            CRoomCellsBorder oCellsBorder = new CRoomCellsBorder();

            //列线
            for (int i = LeftColumnIndex; i < m_Grid.ColumnsCount; i++)
            {
                nWidthOfACell = GetColumnWidth(i);
                pox += nWidthOfACell;
                // pox now holds the right edge of column i, which is the line between column i and
                // column i + 1.
                if (Math.Abs(X - pox) <= BORDERWIDTH)
                {
                    // Both neighbors sit in the row under the point; they are set only when that
                    // row is valid and a column exists to the right of the line.
                    int rowindex = YToRowIndex(ptLocation.Y);
                    if ((m_Grid.RowIsValid(rowindex)) && (m_Grid.ColumnIsValid(i + 1)))
                    {
                        oCellsBorder.SetLeftAndRightBorder(m_Grid.Cells(rowindex, i), m_Grid.Cells(rowindex, i + 1));
                        //确定当前是哪个格。
                        if (X <= pox)
                            oCellsBorder.CurrentCell = oCellsBorder.LeftCell;
                        else
                            oCellsBorder.CurrentCell = oCellsBorder.RightCell;
                    }
                    // The object is returned as soon as any line is within tolerance, even if the
                    // neighbor check above failed.
                    return oCellsBorder;
                }
                // The search stops once the running edge passes the visible area, so columns
                // beyond the view are never examined.
                if (pox > rcCells.Right)
                {
                    break;
                }
            }

            //行线

            for (int i = TopRowIndex; i < m_Grid.RowsCount; i++)
            {
                nHeightOfACell = GetRowHeight(i);
                poy += nHeightOfACell;
                // Row lines are found the same way, using each row's bottom edge and the column
                // under the point.
                if (Math.Abs(Y - poy) <= BORDERWIDTH)
                {
                    int colindex = XToColumnIndex(ptLocation.X);
                    if (m_Grid.ColumnIsValid(colindex) && m_Grid.RowIsValid(i + 1))
                    {
                        oCellsBorder.SetUpAndDownBorder(m_Grid.Cells(i, colindex), m_Grid.Cells(i + 1, colindex));
                        // A point on or above the line makes the upper cell current; a point below
                        // makes the lower cell current. The column case uses the same rule for
                        // left and right.
                        if (Y <= poy)
                            oCellsBorder.CurrentCell = oCellsBorder.UpCell;
                        else
                            oCellsBorder.CurrentCell = oCellsBorder.DownCell;
                    }
                    return oCellsBorder;
                }

                if (poy > rcCells.Bottom)
                {
                    break;
                }
            }

            // The point is inside the cells area but not within tolerance of any row or column
            // line.
            return null;
        }

        /// <summary>
        /// 获取某栏的宽度。
        /// </summary>
        public int GetColumnWidth(int nColumnIndex)
        {
            // In auto width every column reports the same cached width, which stays 0 until
            // CalcBeforePaint has run with auto width on.
            if (m_ColumnAutoWidth)
            {
                return m_ViewInfo.AutoSizedColumnWidth;
            }
            else
            {
                return m_Grid.Columns.GetColumnWidth(nColumnIndex);
            }
        }

        /// <summary>
        /// 获取某行的高度。
        /// </summary>
        /// <param name="nRowIndex"></param>
        /// <returns></returns>
        public int GetRowHeight(int nRowIndex)
        {
            // The rule is the same as GetColumnWidth: in auto mode the cached height applies to
            // every row, and it is 0 before the first auto-sized paint.
            if (m_RowAutoWidth)
            {
                return m_ViewInfo.AutoSizedRowHeight;
            }
            else
            {
                return m_Grid.Rows.GetRowHeight(nRowIndex);
            }
        }

        /// <summary>
        /// Both indices must match and be non-negative, so a pair of -1 values never counts as
        /// focused.
        /// </summary>
        public bool IsFocus(int nRowIndex, int nColumnIndex)
        {
            return m_FocusRowIndex == nRowIndex && m_FocusColumnIndex == nColumnIndex
                && m_FocusRowIndex >= 0 && m_FocusColumnIndex >= 0;
        }

        public bool AllowUserToCheckCell
        {
            get { return m_AllowUserToCheckCell; }
            set
            {
                if (m_AllowUserToCheckCell != value)
                {
                    m_AllowUserToCheckCell = value;
                }
            }
        }

        public bool RowIsValid(int nRowIndex)
        {
            return m_Grid.RowIsValid(nRowIndex);
        }
        public bool ColumnIsValid(int nColumnIndex)
        {
            return m_Grid.ColumnIsValid(nColumnIndex);
        }

        /// <summary>
        /// 根据坐标获取Cell。
        /// </summary>
        /// <param name="ptLocation">位置。</param>
        /// <returns></returns>
        public CRoomGridCell GetCellByLocation(System.Drawing.Point ptLocation)
        {
            // Any negative code from the converters fails the validity checks, so points outside
            // the cells area, or past the last row or column, give null.
            int c = XToColumnIndex(ptLocation.X);
            int r = YToRowIndex(ptLocation.Y);
            if (m_Grid.RowIsValid(r) && m_Grid.ColumnIsValid(c))
            {
                return m_Grid.Cells(r, c);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 采摘格。
        /// </summary>
        /// <param name="ptLocation"></param>
        /// <returns></returns>
        public CRoomGridCell PickCellByLocation(System.Drawing.Point ptLocation)
        {
            // This resolves the point the same way as GetCellByLocation and returns null for
            // points that do not land on a cell.
            int c = XToColumnIndex(ptLocation.X);
            int r = YToRowIndex(ptLocation.Y);
            if (m_Grid.RowIsValid(r) && m_Grid.ColumnIsValid(c))
            {
                return m_Grid.Cells(r, c);
            }
            else
            {
                return null;
            }
        }

        public void RaiseObjectGotSelection(CRoomGridCell obj)
        {

        }

        public void RaiseObjectLostSelection(CRoomGridCell obj)
        {

        }

        public void RaiseSelectionStarting()
        {

        }

        public void RaiseSelectionFinished()
        {

        }

        public void StartTransaction()
        {

        }

        public void FinishTransaction(string sTransactionName)
        {

        }

        /// <summary>
        /// 清空选择集。
        /// </summary>
        /// <param name="sel">要清空的选择集。</param>
        public virtual void ClearSelection(CRoomSelection sel)
        {
            // Clearing is skipped entirely when the control does not allow selection, even for a
            // selection other than the view's own.
            if (GridControl.CanSelectObjects())
            {
                sel.Clear();
            }
        }

        /// <summary>
        /// 删除选中的对业对象。
        /// </summary>
        /// <param name="sel">对值到删除的选择集的引用。如果为null，则会选择当前Grid使用的选择集sel。
        /// 如果最终删除当前选择集，则会刷新界面上对应的记录：清除选择。</param>
        public virtual void DeleteSelection(CRoomSelection sel)
        {
            // A null argument falls back to the view's own selection.
            if (sel == null)
            {
                sel = this.Selection;
            }

            //不能删除当前选择集并且禁止删除，则退出。
            if (sel == Selection && !(GridControl.CanDeleteObjects()))
            {
                // The CanDeleteObjects check guards only the view's own selection; a selection
                // passed in by the caller is cleared whatever that check returns.
                return;
            }

            //选择集为空，则退出。
            if (sel.IsEmpty)
            {
                // An empty selection returns before any transaction starts, so no transaction name
                // is ever passed on for it.
                return;
            }

            // The name stays null if anything inside the try throws, so FinishTransaction receives
            // null after a failure and the name below only after success.
            string tn = null;

            try
            {

                StartTransaction();

                RaiseSelectionStarting();

                // Deleting here means clearing the selection set, bracketed by the selection
                // starting and finished calls.
                sel.Clear();

                RaiseSelectionFinished();

                tn = "Delete Selection";

            }
            finally
            {
                FinishTransaction(tn);
            }
        }

        /// <summary>
        /// 选择对象。
        /// </summary>
        public virtual void SelectAll()
        {
            // Nothing happens, not even the cursor change, when the control does not allow
            // selection.
            if (!GridControl.CanSelectObjects())
            {
                return;
            }

            try
            {

                // The cursor name is set before the scan, and the finally block below always sets
                // it back, even if adding a cell throws.
                GridControl.CursorName = "wait";

                // Cells are gathered first and added afterwards, so the starting and finished
                // calls bracket only the additions.
                List<CRoomGridCell> colCells = new List<CRoomGridCell>();
                CRoomGridCell oARoomGridCell;
                for (int r = 0; r < Grid.RowsCount; r++)
                {
                    for (int c = 0; c < Grid.ColumnsCount; c++)
                    {
                        oARoomGridCell = Grid.Cells(r, c);
                        // Only cells that report both CanView and CanSelect are added; cells
                        // already in the selection are not skipped here.
                        if (oARoomGridCell.CanView() && oARoomGridCell.CanSelect())
                        {
                            colCells.Add(oARoomGridCell);
                        }
                    }
                }

                if (colCells.Count > 0)	//让我们防止意外添加
                {
                    RaiseSelectionStarting();
                    foreach (CRoomGridCell oACell in colCells)
                    {
                        Selection.Add(oACell);
                    }
                    RaiseSelectionFinished();
                }
            }
            finally
            {
                GridControl.CursorName = "default";
            }

        }

        /// <summary>
        /// 根据指定的矩形，选择其中的对象。
        /// </summary>
        /// <param name="rect"></param>
        public virtual void SelectInRectangle(Rectangle rect)
        {
            // This checks the same permission as SelectAll and restores the cursor in the same
            // way.
            if (!GridControl.CanSelectObjects())
            {
                return;
            }

            try
            {

                GridControl.CursorName = "wait";

                CRoomCollection coll = new CRoomCollection();
                // Duplicate checks are turned off because the rectangle walk visits each cell
                // once.
                coll.InternalChecksForDuplicates = false;
                // The control's maximum selection count is passed as the limit, and the collected
                // cells are added to the selection in one AddRange call.
                PickObjectsInRectangle(rect, coll, this.GridControl.MaximumSelectionCount);
                Selection.AddRange(coll);
            }
            finally
            {
                GridControl.CursorName = "default";
            }
        }

        /// <summary>
        /// 获取指定位置内的全部格。
        /// </summary>
        /// <param name="rect">指定的矩形范围。</param>
        /// <param name="coll">要填充对象的集合类型。如果为null，则新建一个集合。</param>
        /// <param name="max">返回格的最大数量。</param>
        public ICollection<CRoomGridCell> PickObjectsInRectangle(Rectangle rect, ICollection <CRoomGridCell> coll, int max)
        {

            // With a null collection a new one is created and returned, so callers can pass null
            // and use the return value.
            if (coll == null)
            {
                coll = new CRoomCollection() { InternalChecksForDuplicates = false }; ;
            }

            // Each corner of the rectangle is converted to a row or column index, or to one of the
            // negative codes that the lines below replace.
            int r1 = YToRowIndex(rect.Y);
            int c1 = XToColumnIndex(rect.X);
            int r2 = YToRowIndex(rect.Bottom);
            int c2 = XToColumnIndex(rect.Right);

            // A -1 code, meaning before the area or past the last column, maps to the top row or
            // left column. A -2 code, meaning beyond the area, maps to one past the last visible
            // index for the start and to the last visible index for the end, capped at the last
            // index of the grid.
            if (r1 == -1) r1 = TopRowIndex;
            else if (r1 == -2) { r1 = TopRowIndex + ViewInfo.ViewRowsCount; if (r1 > Grid.RowsCount - 1) r1 = Grid.RowsCount - 1; }

            if (c1 == -1) c1 = LeftColumnIndex;
            else if (c1 == -2) { c1 = LeftColumnIndex + ViewInfo.ViewColumnsCount; if (c1 > Grid.ColumnsCount - 1) c1 = Grid.ColumnsCount - 1; }

            if (r2 == -1) r2 = TopRowIndex;
            else if (r2 == -2) { r2 = TopRowIndex + ViewInfo.ViewRowsCount - 1; if (r2 > Grid.RowsCount - 1) r2 = Grid.RowsCount - 1; }

            if (c2 == -1) c2 = LeftColumnIndex;
            else if (c2 == -2) { c2 = LeftColumnIndex + ViewInfo.ViewColumnsCount - 1; if (c2 > Grid.ColumnsCount - 1) c2 = Grid.ColumnsCount - 1; }


            // If the mapped start lies after the mapped end, for example r1 greater than r2, the
            // loops below do not run and the collection comes back unchanged.
            CRoomGridCell oARoomGridCell = null;
            // The loop runs from r1 and c1 up to and including r2 and c2.
            for (int r = r1; r <= r2; r++)
            {
                for (int c = c1; c <= c2; c++)
                {
                    // Only cells that report CanSelect are added; unlike SelectAll, CanView is not
                    // checked.
                    oARoomGridCell = m_Grid.Cells(r, c);
                    if (oARoomGridCell.CanSelect())
                    {
                        coll.Add(oARoomGridCell);
                    }
                }
            }
            return coll;
        }

        /// <summary>
        /// 移除选中格。
        /// </summary>
        public virtual void EditDelete()
        {
            // The cursor is set around the delete of the view's own selection; any permission
            // check happens inside DeleteSelection.
            try
            {
                GridControl.CursorName = "wait";
                DeleteSelection(Selection);
            }
            finally
            {
                GridControl.CursorName = "default";
            }
        }

        /// <summary>
        /// 复制选中的格。
        /// </summary>
        /// <param name="oSelection">指定要复制的选中格集合。说明：当Selection不是选择集时，这代表使用者提供了自己的选择集。</param>
        public virtual void CopyToClipboard(CRoomSelection oSelection)
        {
        }

        /// <summary>
        /// 将选中格复制到剪切板中。
        /// </summary>
        public virtual void EditCopy()
        {
            // Copying is skipped entirely, with no cursor change or transaction, when the control
            // does not allow it.
            if (!GridControl.CanCopyObjects())
            {
                return;
            }

            // The name is assigned only after CopyToClipboard returns, so a failed copy finishes
            // its transaction with a null name.
            string tn = null;

            try
            {
                GridControl.CursorName = "wait";
                StartTransaction();
                CopyToClipboard(Selection);
                tn = "Copy";
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, so the finally block still finishes the
                // transaction and resets the cursor before it reaches the caller.
                throw;
            }
            finally
            {
                FinishTransaction(tn);
                GridControl.CursorName = "default";
            }
        }

        /// <summary>
        /// 将选中格剪切。
        /// </summary>
        public virtual void EditCut()
        {
            // A cut requires both copy and delete permission; if either is missing, nothing
            // happens.
            if (!GridControl.CanCopyObjects())
            {
                return;
            }
            if (!GridControl.CanDeleteObjects())
            {
                return;
            }

            string tn = null;

            try
            {
                GridControl.CursorName = "wait";
                // The copy and the delete share this outer transaction, and DeleteSelection starts
                // and finishes its own transaction inside it.
                StartTransaction();
                CopyToClipboard(Selection);
                // The delete runs only after CopyToClipboard returns normally; an exception from
                // the copy skips it.
                DeleteSelection(Selection);
                tn = "Cut";
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                FinishTransaction(tn);
                GridControl.CursorName = "default";
            }

        }

        /// <summary>
        /// 完成粘贴操作。
        /// </summary>
        public virtual void EditPaste()
        {
            // Without insert permission the paste returns at once; otherwise it opens a
            // transaction named Paste and restores the cursor.
            if (!GridControl.CanInsertObjects())
            {
                return;
            }

            string tn = null;

            try
            {
                GridControl.CursorName = "wait";
                StartTransaction();
                tn = "Paste";
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                FinishTransaction(tn);
                GridControl.CursorName = "default";
            }


        }

        public virtual void EditEdit()
        {
            // The selection's primary cell is passed to EditGridCell, which derived views can
            // override.
            this.EditGridCell(this.Selection.Primary);

        }

        /// <summary>
        /// 开始编辑选中的格。
        /// </summary>
        public virtual void EditGridCell(CRoomGridCell oGridCell)
        {
        }

        /// <summary>
        /// 按页滚动。
        /// </summary>
        /// <param name="dx">水平方向滚动，正负方向滚动。设置为0时，水平方向不滚动。</param>
        /// <param name="dy">垂直方向滚动，正负方向滚动。设置为0时，垂直方向不滚动。</param>
        public virtual void ScrollPage(float dx, float dy)
        {

        }

        public virtual void GoHome()
        {
            // Assigning through the property keeps the clamp, the repaint and the OnTopRowChanged
            // notification.
            this.TopRowIndex = 0;
        }

        public virtual void GoEnd()
        {
            // This scrolls to the last full page using the visible row count from the last paint;
            // only rows move, and the column offset is untouched.
            this.TopRowIndex = this.GetVScrollMaxValue();
        }

        /// <summary>
        /// 撤消上一次操作。
        /// </summary>
        public virtual void Undo()
        {

        }
        /// <summary>
        /// 重做。
        /// </summary>
        public virtual void Redo()
        {

        }

        /// <summary>
        /// 根据传入的偏移参数重置第一行，第一栏，同时使得页面发生了改变。
        /// </summary>
        /// <param name="nOffsetRow">待移动的偏移行数量。</param>
        /// <param name="nOffsetColumn">待移动的偏移栏数量。</param>
        public virtual void MoveFocus(int nOffsetRow, int nOffsetColumn)
        {
            // The offsets scroll the view; the focus indices themselves are not changed here. The
            // targets may be out of range, and the setters clamp them.
            int top = this.TopRowIndex + nOffsetRow;
            int left = this.LeftColumnIndex + nOffsetColumn;
            // Batching keeps the two property changes below from each causing a separate repaint.
            this.BeginUpdate();
            // The refresh decision compares the requested targets before clamping, so a request
            // past the end still forces a refresh even if clamping leaves the indices where they
            // were.
            bool bNeedRefresh = TopRowIndex != top || LeftColumnIndex != left;
            this.TopRowIndex = top;
            this.LeftColumnIndex = left;
            // EndUpdate gets the force flag only when a move was requested, so a zero offset skips
            // the forced repaint.
            this.EndUpdate(bNeedRefresh);
        }

        /// <summary>
        /// 检查是否已经被选中。
        /// </summary>
        /// <param name="nRowIndex"></param>
        /// <param name="nColumnIndex"></param>
        /// <returns></returns>
        public bool IsCellSelected(int nRowIndex, int nColumnIndex)
        {
            return IsCellSelected(Grid.Cells(nRowIndex, nColumnIndex));
        }

        public bool IsCellSelected(CRoomGridCell oGridCell)
        {
            // A null cell is never selected; otherwise the answer comes from the view's own
            // selection.
            if (oGridCell == null)
                return false;
            return Selection.Contains(oGridCell);
        }

        /// <summary>
        /// The rectangle is in view coordinates relative to the current scroll, so cells outside
        /// the view get positions outside the cells area.
        /// </summary>
        public Rectangle GetCellRectangle(int nRowIndex, int nColumnIndex)
        {
            int left = ColumnIndexToX(nColumnIndex);
            int top = RowIndexToY(nRowIndex);
            int w = GetColumnWidth(nColumnIndex);
            int h = GetRowHeight(nRowIndex);
            return new Rectangle(left, top, w, h);
        }

        /// <summary>
        /// 返回指定格的矩形，如果格为null，则返回Rectangle.Empty。
        /// </summary>
        /// <param name="oGridCell">将要计算矩形的工作表格。</param>
        /// <returns></returns>
        public Rectangle GetCellRectangle(CRoomGridCell oGridCell)
        {
            // A null cell gives Rectangle.Empty rather than throwing; PaintFocus relies on this
            // overload.
            if (oGridCell == null) return Rectangle.Empty;
            return GetCellRectangle(oGridCell.RowIndex, oGridCell.ColumnIndex);
        }

        /// <summary>
        /// The range for the vertical bar runs from 0 to the largest top row index, and its value
        /// is TopRowIndex.
        /// </summary>
        public CRoomScrollBarProperties GetVScrollBarProperties()
        {
            int minimum = 0;
            int maximum = GetVScrollMaxValue();
            int smallChange = 1;
            // Both the small and large changes are one row, so a page step on the bar moves one
            // row, the same as an arrow step.
            int largeChange = 1;
            // This is the same condition CalcBeforePaint uses to show the vertical bar, computed
            // from the cached visible count.
            bool hasSufficientDataToScroll = (Grid.RowsCount > ViewInfo.ViewRowsCount);
            int value = TopRowIndex;

            return new CRoomScrollBarProperties(minimum, maximum, smallChange, largeChange, hasSufficientDataToScroll, value);
        }

        public CRoomScrollBarProperties GetHScrollBarProperties()
        {
            int minimum = 0;
            int maximum = GetHScrollMaxValue();
            int smallChange = 1;
            int largeChange = 1;
            bool hasSufficientDataToScroll = (Grid.ColumnsCount > ViewInfo.ViewColumnsCount);
            int value = LeftColumnIndex;

            return new CRoomScrollBarProperties(minimum, maximum, smallChange, largeChange, hasSufficientDataToScroll, value);
        }

        /// <summary>
        /// 根据指定的单元格宽度和行数，列数，估计大致的网格大小，包括边距。
        /// </summary>
        /// <param name="nViewColumnsCountPointed"></param>
        /// <param name="nViewRowsCountPointed"></param>
        /// <param name="nColumnWidthPointed"></param>
        /// <param name="nRowHeightPointed"></param>
        /// <returns></returns>
        public System.Drawing.Size EstimateGridSize(int nViewColumnsCountPointed, int nViewRowsCountPointed, int nColumnWidthPointed, int nRowHeightPointed)
        {
            // The size is the margins plus the cells only; header width and height are not
            // included. For example, 16 columns of 30 with a margin of 1 gives 2 + 480 = 482.
            int w = m_MarginLeftRight * 2 + nViewColumnsCountPointed * nColumnWidthPointed;
            int h = m_MarginTopBottom * 2 + nViewRowsCountPointed * nRowHeightPointed;
            return new System.Drawing.Size(w, h);

        }

        public int ViewType
        {
            get { return m_ViewType; }
            set
            {
                if (m_ViewType != value)
                {
                    m_ViewType = value;
                }
            }
        }
    }
}
