/*
 * Holds the layout state of a grid view and derives its drawing rectangles from it. The outer
 * Bounds are inset by OffsetLeftRight and OffsetTopBottom on each side. The inset area is then
 * split into a top-left corner, a column header strip, a row header strip and the cell area, using
 * header sizes set through the internal setters. Every rectangle is recomputed on each read from
 * the current fields, and scroll bar visibility is also stored here.
 */
using System.Drawing;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    /// <summary>
    /// Caclulates and helds information about rectangles for drawing
    /// </summary>
    public class CRoomViewInfo
    {
        #region Variables

        CRoomGridView m_GridView;
        /// <summary>
        /// Applied on both sides, so the usable width shrinks by twice this value; OffsetTopBottom
        /// does the same for the height.
        /// </summary>
        internal int OffsetLeftRight = 0;
        internal int OffsetTopBottom = 0;

        /// <summary>
        /// Public and writable, and the rectangle properties read it on every call, so assigning it
        /// is enough to move every region.
        /// </summary>
        public Rectangle Bounds = Rectangle.Empty;

        internal int AutoSizedColumnWidth = 0;
        internal int AutoSizedRowHeight = 0;

        private int m_RowsHeaderWidth = 0;
        private int m_ColumnsHeaderHeight = 0;

        public int ViewColumnsCount = 0;
        public int ViewRowsCount = 0;

        private bool m_VScrollBarVisible = false;
        private bool m_HScrollBarVisible = false;

        #endregion

        ////////////////////////////////////////////////////////////////////
        #region Constructor

        public CRoomViewInfo(CRoomGridView oGridView)
        {
            m_GridView = oGridView;
        }

        #endregion
        ////////////////////////////////////////////////////////////////////
        #region Properties

        public CRoomGrid Grid
        {
            get
            {
                return m_GridView.Grid;
            }
        }
        public CRoomGridView GridView
        {
            get
            {
                return m_GridView;
            }
        }
        public ControlRoomGrid GridControl
        {
            get
            {
                return m_GridView.GridControl;
            }
        }
        public int RowsHeaderWidth
        {
            get
            {
                return m_RowsHeaderWidth;
            }
        }
        public int ColumnsHeaderHeight
        {
            get
            {
                return m_ColumnsHeaderHeight;
            }
        }
        /// <summary>
        /// Header sizes change only through these internal setters. Until they are set they are
        /// zero, and the cell area starts right at the inset corner.
        /// </summary>
        internal void F_SetRowsHeaderWidth(int value)
        {
            m_RowsHeaderWidth = value;
        }
        internal void F_SetColumnsHeight(int value)
        {
            m_ColumnsHeaderHeight = value;
        }

        public Rectangle CellsBounds
        {
            get
            {
                // Bounds (0,0,400,300), offsets 5 and 5, row header width 40 and column header
                // height 20 put the cells at (45,25), sized 350x270, ending 5 pixels before the
                // right and bottom edges.
                int nWidth = Bounds.Width - OffsetLeftRight * 2 - RowsHeaderWidth;
                int nHeight = Bounds.Height - OffsetTopBottom * 2 - ColumnsHeaderHeight;
                return new Rectangle(Bounds.X + OffsetLeftRight + RowsHeaderWidth,
                    Bounds.Y + OffsetTopBottom + ColumnsHeaderHeight, nWidth, nHeight);
            }
        }
        public Rectangle RowsHeaderBounds
        {
            get
            {
                // With the same numbers the row header is (5,25,40,270): to the left of the cells
                // and as tall as they are.
                int nWidth = RowsHeaderWidth;
                int nHeight = Bounds.Height - OffsetTopBottom * 2 - ColumnsHeaderHeight;
                return new Rectangle(Bounds.X + OffsetLeftRight,
                    Bounds.Y + OffsetTopBottom + ColumnsHeaderHeight, nWidth, nHeight);
            }
        }
        public Rectangle ColumnsHeaderBounds
        {
            get
            {
                // With the same numbers the column header is (45,5,350,20): above the cells and as
                // wide as they are.
                int nWidth = Bounds.Width - OffsetLeftRight * 2 - RowsHeaderWidth;
                int nHeight = ColumnsHeaderHeight;
                return new Rectangle(Bounds.X + OffsetLeftRight+ RowsHeaderWidth,
                    Bounds.Y + OffsetTopBottom, nWidth, nHeight);
            }
        }
        public Rectangle LeftTopBounds
        {
            get
            {
                // The corner where both headers meet; with the same numbers it is (5,5,40,20).
                return new Rectangle(Bounds.X + OffsetLeftRight,
                    Bounds.Y + OffsetTopBottom, RowsHeaderWidth, ColumnsHeaderHeight);
            }
        }

        /// <summary>
        /// The rectangles above leave no space for scroll bars; these flags only record the
        /// visibility set through the internal setters.
        /// </summary>
        public bool VScrollBarVisible
        {
            get
            {
                return m_VScrollBarVisible;  
            }
        }
        public bool HScrollBarVisible
        {
            get
            {
                return m_HScrollBarVisible;  
            }
        }
        internal void F_SetVScrollBarVisible(bool bVisible)
        {
            m_VScrollBarVisible = bVisible;
        }
        internal void F_SetHScrollBarVisible(bool bVisible)
        {
            m_HScrollBarVisible = bVisible;
        }

        #endregion
    }
}
