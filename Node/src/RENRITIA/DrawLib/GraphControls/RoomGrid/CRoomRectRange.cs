/*
 * Holds an inclusive rectangle of grid row and column indices. Every constructor normalizes it so
 * the start indices never exceed the end indices, whichever corner is given first. It can be built
 * from four indices, from two opposite corner cells, or from one cell as a one-by-one range, and
 * it cannot be changed afterwards. Negative start indices mark the empty range used by Empty.
 */
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    public class CRoomRectRange
    {
        /// <summary>
        /// The -1 defaults match Empty; each constructor overwrites all four fields.
        /// </summary>
        private int m_StartRowIndex = -1;
        private int m_EndRowIndex = -1;
        private int m_StartColumnIndex = -1;
        private int m_EndColumnIndex = -1;

        /// <summary>
        /// 新建矩形区域(
        /// </summary>
        /// <param name="nStartRowIndex"></param>
        /// <param name="nStartColumnIndex"></param>
        /// <param name="nEndRowIndex"></param>
        /// <param name="nEndColumnIndex"></param>
        public CRoomRectRange(int nStartRowIndex, int nStartColumnIndex, int nEndRowIndex, int nEndColumnIndex)
        {
            // Each axis is ordered separately. For example, (5, 4, 2, 1) becomes rows 2..5 and
            // columns 1..4, so a selection dragged from bottom-right to top-left still yields a
            // proper rectangle.
            this.m_StartRowIndex = nStartRowIndex <= nEndRowIndex ? nStartRowIndex : nEndRowIndex;
            this.m_EndRowIndex = nStartRowIndex <= nEndRowIndex ? nEndRowIndex : nStartRowIndex;
            this.m_StartColumnIndex = nStartColumnIndex <= nEndColumnIndex ? nStartColumnIndex : nEndColumnIndex;
            this.m_EndColumnIndex = nStartColumnIndex <= nEndColumnIndex ? nEndColumnIndex : nStartColumnIndex;
        }


        /// <summary>
        /// 新建矩形区域(
        /// </summary>
        /// <param name="oStartCell"></param>
        /// <param name="oEndCell"></param>
        public CRoomRectRange(CRoomGridCell oStartCell, CRoomGridCell oEndCell)
        {
            // The same per-axis ordering, using the two cells' RowIndex and ColumnIndex. Only the
            // numbers are kept, not the cells, so later changes to the cells do not move the
            // range.
            this.m_StartRowIndex = oStartCell.RowIndex <= oEndCell.RowIndex ? oStartCell.RowIndex : oEndCell.RowIndex;
            this.m_EndRowIndex = oStartCell.RowIndex <= oEndCell.RowIndex ? oEndCell.RowIndex : oStartCell.RowIndex;
            this.m_StartColumnIndex = oStartCell.ColumnIndex <= oEndCell.ColumnIndex ? oStartCell.ColumnIndex : oEndCell.ColumnIndex;
            this.m_EndColumnIndex = oStartCell.ColumnIndex <= oEndCell.ColumnIndex ? oEndCell.ColumnIndex : oStartCell.ColumnIndex;
        }

        /// <summary>
        /// 新建矩形区域(
        /// </summary>
        /// <param name="oStartCell"></param>
        public CRoomRectRange(CRoomGridCell oStartCell)
        {
            // Start and end are equal on both axes, giving a range that covers exactly this one
            // cell.
            this.m_StartRowIndex = oStartCell.RowIndex;
            this.m_EndRowIndex = this.m_StartRowIndex;
            this.m_StartColumnIndex = oStartCell.ColumnIndex;
            this.m_EndColumnIndex = this.m_StartColumnIndex;
        }

        /// <summary>
        /// 是否是空。表示左上角位置的StartRowIndex与StartColumnIndex小于0。
        /// </summary>
        public bool IsEmpty
        {
            // Both start indices must be negative. A range with only one negative start index is
            // not reported as empty.
            get { return this.m_StartRowIndex < 0 && this.m_StartColumnIndex < 0; }
        }

        /// <summary>
        /// 开始点行索引
        /// </summary>
        public int StartRowIndex
        {
            get { return this.m_StartRowIndex; }
        }

        /// <summary>
        /// 结束点行索引
        /// </summary>
        public int EndRowIndex
        {
            get { return this.m_EndRowIndex; }
        }

        /// <summary>
        /// 开始列索引
        /// </summary>
        public int StartColumnIndex
        {
            get { return this.m_StartColumnIndex; }
        }

        /// <summary>
        /// 结束列索引
        /// </summary>
        public int EndColumnIndex
        {
            get { return this.m_EndColumnIndex; }
        }


        /// <summary>
        /// Represent an empty CRoomRectRange
        /// </summary>
        public static CRoomRectRange Empty = new CRoomRectRange(-1, -1, -1, -1);
    }
}
