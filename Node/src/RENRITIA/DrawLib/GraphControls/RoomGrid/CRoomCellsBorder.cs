/*
 * Models the shared edge between two neighbouring grid cells, held either as a left/right pair or
 * as an up/down pair. Each Set method clears the other pair, so after a Set call at most one
 * orientation is active. A border type is applied by writing the same line style and weight onto
 * both cells' facing sides: the left cell's right border and the right cell's left border, or the
 * up cell's bottom border and the down cell's top border. Each border keeps its existing colour.
 * Reading the type back inspects only the first cell's side. CurrentCell marks which of the two
 * cells the edge is viewed from, and the IsIn* properties test it against the active pair.
 */
using RENRITIA.DrawLib.lbnGraphic;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    /// <summary>
    /// 2个相邻单元间的边界类，记录相邻单元，边界的类型
    /// </summary>
    public class CRoomCellsBorder
    {
        /// <summary>
        /// Only one of the two pairs is meant to hold cells at a time; the Set methods null the
        /// other pair so orientation checks never see both.
        /// </summary>
        private CRoomGridCell m_LeftCell = null;
        private CRoomGridCell m_RightCell = null;
        private CRoomGridCell m_UpCell = null;
        private CRoomGridCell m_DownCell = null;

        /// <summary>
        /// Set only through CurrentCell. The Set methods do not clear it, so after re-pairing it
        /// can still point at a cell from the previous pair.
        /// </summary>
        private CRoomGridCell m_CurrentCell = null;


        /// <summary>
        /// 是否是水平相临的边界（即左-右边界）
        /// </summary>
        public bool IsLeftAndRightBorder
        {
            // Both cells must be non-null; a pair with a null member counts as neither
            // orientation, and every branch below then falls through to its empty result.
            get { return m_LeftCell != null && m_RightCell != null; }
        }
        /// <summary>
        /// 是否是垂直相临的边界（即上-下边界）
        /// </summary>
        public bool IsUpAndDownBorder
        {
            get { return m_UpCell != null && m_DownCell != null; }
        }

        /// <summary>
        /// 设置左右加边界
        /// </summary>
        /// <param name="oLeftCell"></param>
        /// <param name="oRightCell"></param>
        public void SetLeftAndRightBorder(CRoomGridCell oLeftCell, CRoomGridCell oRightCell)
        {
            // Passing the cells in swapped order is not detected; later code treats whichever cell
            // is given first as the left one.
            this.m_LeftCell = oLeftCell;
            this.m_RightCell = oRightCell;
            // Clearing the vertical pair keeps the orientation unambiguous, so SetCellsBorderType,
            // OldCellsBorderType and Wall all take the horizontal branch.
            this.m_UpCell = null;
            this.m_DownCell = null;
        }

        /// <summary>
        /// 设置上下边界
        /// </summary>
        /// <param name="oUpCell"></param>
        /// <param name="oDownCell"></param>
        public void SetUpAndDownBorder(CRoomGridCell oUpCell, CRoomGridCell oDownCell)
        {
            // Mirror of SetLeftAndRightBorder: the horizontal pair is cleared so only the up/down
            // branch applies afterwards.
            this.m_LeftCell = null;
            this.m_RightCell = null;
            this.m_UpCell = oUpCell;
            this.m_DownCell = oDownCell;
        }


        /// <summary>
        /// 在左边的单元格
        /// </summary>
        public bool IsInLeftCell
        {
            get
            {
                // Returns false for a vertical or incomplete border even if CurrentCell happens to
                // equal the stored left cell reference.
                if (this.IsLeftAndRightBorder)
                {
                    // Reference comparison. A null CurrentCell gives false here because the left
                    // cell is known to be non-null.
                    return this.m_LeftCell == m_CurrentCell;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 在右边的单元格
        /// </summary>
        public bool IsInRightCell
        {
            get
            {
                if (this.IsLeftAndRightBorder)
                {
                    return this.m_RightCell == m_CurrentCell;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 在上边的单元格
        /// </summary>
        public bool IsInUpCell
        {
            get
            {
                // The same pattern as the horizontal checks, but against the up/down pair; a
                // left/right border always gives false.
                if (this.IsUpAndDownBorder)
                {
                    return this.m_UpCell == m_CurrentCell;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 在下边的单元格
        /// </summary>
        public bool IsInDownCell
        {
            get
            {
                if (this.IsUpAndDownBorder)
                {
                    return this.m_DownCell == m_CurrentCell;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 左边的单元
        /// </summary>
        public CRoomGridCell LeftCell
        {
            get { return m_LeftCell; }
        }

        /// <summary>
        /// 右边的单元
        /// </summary>
        public CRoomGridCell RightCell
        {
            get { return m_RightCell; }
        }

        /// <summary>
        /// 上边的单元
        /// </summary>
        public CRoomGridCell UpCell
        {
            get { return m_UpCell; }
        }

        /// <summary>
        /// 下边的单元
        /// </summary>
        public CRoomGridCell DownCell
        {
            get { return m_DownCell; }
        }


        /// <summary>
        /// 设置单元边界的类型
        /// </summary>
        /// <param name="eCellsBorderType"></param>
        public void SetCellsBorderType(RoomCellsBorderType eCellsBorderType)
        {
            // The names are reused for both orientations: "left" is the first cell's facing side
            // and "right" is the second cell's. In a vertical border these are the up cell's
            // bottom border and the down cell's top border.
            Border oLeftBorder = null;
            Border oRightBorder = null;

            if (this.IsLeftAndRightBorder)
            {
                oLeftBorder = this.LeftCell.Style.RightBorder;
                oRightBorder = this.RightCell.Style.LeftBorder;
            }
            else if (this.IsUpAndDownBorder)
            {
                oLeftBorder = this.UpCell.Style.BottomBorder;
                oRightBorder = this.DownCell.Style.TopBorder;
            }

            // An incomplete pair leaves both borders null, so the call changes nothing rather than
            // throwing.
            if (oLeftBorder != null && oRightBorder != null)
            {
                switch (eCellsBorderType)
                {
                    case RoomCellsBorderType.NoBorder:
                        // The colour is passed back unchanged, so only style and weight change.
                        // For example, NoBorder on a horizontal pair sets the left cell's right
                        // border and the right cell's left border both to None/None. Both sides
                        // are written so either cell draws the edge the same way.
                        oLeftBorder.SetValues(oLeftBorder.Color, LineStyle.None, LineWeight.None);
                        oRightBorder.SetValues(oRightBorder.Color, LineStyle.None, LineWeight.None);
                        break;

                    case RoomCellsBorderType.NormalBorder:
                        // NormalBorder is a dashed hairline on both facing sides.
                        oLeftBorder.SetValues(oLeftBorder.Color, LineStyle.Dash, LineWeight.Hairline);
                        oRightBorder.SetValues(oRightBorder.Color, LineStyle.Dash, LineWeight.Hairline);
                        break;

                    case RoomCellsBorderType.ThickBorder:
                        // ThickBorder is a continuous thick line on both facing sides.
                        oLeftBorder.SetValues(oLeftBorder.Color, LineStyle.Continuous, LineWeight.Thick);
                        oRightBorder.SetValues(oRightBorder.Color, LineStyle.Continuous, LineWeight.Thick);
                        break;
                    // Any other enum value is treated exactly like NormalBorder.
                    default:
                        oLeftBorder.SetValues(oLeftBorder.Color, LineStyle.Dash, LineWeight.Hairline);
                        oRightBorder.SetValues(oRightBorder.Color, LineStyle.Dash, LineWeight.Hairline);
                        break;
                }
            }


        }

        /// <summary>
        /// 得到老版本的单元边界的类型
        /// </summary>
        public RoomCellsBorderType OldCellsBorderType
        {
            get
            {
                // Maps the first cell's facing border weight back to a border type. An incomplete
                // pair reports NoBorder.
                if (this.IsLeftAndRightBorder)
                {
                    // Only the weight is examined, not the style, so a continuous hairline also
                    // reads as NormalBorder. Any weight other than None, Hairline or Thick maps to
                    // NormalBorder, matching the default branch of SetCellsBorderType.
                    if (this.m_LeftCell.Style.RightBorder.Weight == LineWeight.None)
                        return RoomCellsBorderType.NoBorder;
                    else if (this.m_LeftCell.Style.RightBorder.Weight == LineWeight.Hairline)
                        return RoomCellsBorderType.NormalBorder;
                    else if (this.m_LeftCell.Style.RightBorder.Weight == LineWeight.Thick)
                        return RoomCellsBorderType.ThickBorder;
                    else
                        return RoomCellsBorderType.NormalBorder;
                }
                else if (this.IsUpAndDownBorder)
                {
                    // For a vertical pair, the up cell's bottom border decides the result. The
                    // down cell's top border is assumed to match, which holds when
                    // SetCellsBorderType produced it.
                    if (this.m_UpCell.Style.BottomBorder.Weight == LineWeight.None)
                        return RoomCellsBorderType.NoBorder;
                    else if (this.m_UpCell.Style.BottomBorder.Weight == LineWeight.Hairline)
                        return RoomCellsBorderType.NormalBorder;
                    else if (this.m_UpCell.Style.BottomBorder.Weight == LineWeight.Thick)
                        return RoomCellsBorderType.ThickBorder;
                    else
                        return RoomCellsBorderType.NormalBorder;
                }
                else
                    return RoomCellsBorderType.NoBorder;
            }
        }

        /// <summary>
        /// 当前单元－影响边界属性的单元
        /// </summary>
        public CRoomGridCell CurrentCell
        {
            // Setting this does not check that the value is one of the paired cells. If it is not,
            // every IsIn* property returns false.
            get { return this.m_CurrentCell; }
            set { this.m_CurrentCell = value; }
        }

        public override string ToString()
        {
            // Builds "first-second Current Cell is X" from the cells' PositionInfo. CurrentCell
            // must be assigned first, because its PositionInfo is called for either valid
            // orientation.
            if (this.IsLeftAndRightBorder)
                return this.LeftCell.PositionInfo() + "-" + this.RightCell.PositionInfo() + " Current Cell is " + this.CurrentCell.PositionInfo();
            else if (this.IsUpAndDownBorder)
                return this.UpCell.PositionInfo() + "-" + this.DownCell.PositionInfo() + ") Current Cell is " + this.CurrentCell.PositionInfo();
            else
                return "Invalid CellsBorder";
        }

        public void SetBorders(System.Drawing.Color cColor, RENRITIA.DrawLib.lbnGraphic.LineStyle nLineStyle, RENRITIA.DrawLib.lbnGraphic.LineWeight nWeight)
        {

        }

        /// <summary>
        /// Returns the wall stored on the first cell's facing side: the left cell's right wall or
        /// the up cell's bottom wall. The second cell's wall is never consulted, and an incomplete
        /// pair yields null.
        /// </summary>
        public IRoomWall Wall
        {
            get
            {
                if (this.IsLeftAndRightBorder)
                {
                    return this.LeftCell.RightWall;
                }
                else if (this.IsUpAndDownBorder)
                {
                    return this.UpCell.BottomWall;
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// 单元边界参数列
    /// </summary>
    public class CRoomCellsBorderArgs
    {
        /// <summary>
        /// Wraps the border being reported so handlers can inspect its cells and orientation.
        /// </summary>
        private CRoomCellsBorder m_CellsBorder = null;

        public CRoomCellsBorderArgs(CRoomCellsBorder oCellsBorder)
        {
            this.m_CellsBorder = oCellsBorder;
        }

        public CRoomCellsBorder CellsBorder
        {
            get { return this.m_CellsBorder; }
        }
    }

    /// <summary>
    /// 单元边界正在改了的参数
    /// </summary>
    public class CRoomCellsBorderChangingArgs : CRoomCellsBorderArgs
    {
        /// <summary>
        /// A handler sets this to ask that the pending border change be skipped; the class only
        /// carries the flag and acts on nothing itself.
        /// </summary>
        public bool Cancel = false;

        public CRoomCellsBorderChangingArgs(CRoomCellsBorder oCellsBorder)
            : base(oCellsBorder)
        { }
    }

    /// <summary>
    /// 单元边界改变的参数
    /// </summary>
    public class CRoomCellsBorderSignalArgs : CRoomCellsBorderArgs
    {
        /// <summary>
        /// The same kind of flag as on the changing arguments; whether it is honoured depends on
        /// whoever raises the notification.
        /// </summary>
        public bool Cancel = false;

        public CRoomCellsBorderSignalArgs(CRoomCellsBorder oCellsBorder)
            : base(oCellsBorder)
        { }
    }
}
