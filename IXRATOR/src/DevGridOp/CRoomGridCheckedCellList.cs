/*
 * Tracks which cells of a room grid are selected and turns the selected cells into numbered rooms.
 * CRoomGridCheckedCellList keeps confirmed and temporary selections keyed by cell Key and marks
 * cells through their Checked flag. FormatCells then rescans the whole grid: it resets unselected
 * cells, redraws borders so that neighbouring selected cells share white inner lines, and spreads
 * room numbers across walls whose WallIsRemoved is set. Every Cells(i, j) scan runs row by row, so
 * numbering follows row-major order. SelectedList and GetResult read the Checked flags back, and
 * CRoomGridResult groups those cells by RoomID.
 */
using System.Collections.Generic;
using System.Drawing;
using RENRITIA.DrawLib.GraphControls.RoomGrid;
using RENRITIA.DrawLib.lbnGraphic;

namespace IXRATOR.DevGridOp
{
    /// <summary>
    /// The grid's own cells hold the visible state (Checked, RoomID, Text, colours). The two lists
    /// here only record which keys were added confirmed or temporarily, so the grid must outlive
    /// this object and be the one passed to the constructor.
    /// </summary>
    public class CRoomGridCheckedCellList
    {
        /// <summary>
        /// Room numbers up to and including this value get FillColor_Checked in FormatCells, and
        /// higher ones get FillColor_CheckedInvalid. For example, the 17th room found is filled
        /// with the invalid colour.
        /// </summary>
        public const int C_MaxValidCount = 16;
        #region mer members
        CRoomGrid m_Grid;
        /// <summary>
        /// Public and read at each FormatCells call, so a new colour takes effect on the next
        /// format rather than immediately.
        /// </summary>
        public Color FillColor_Checked = Color.Blue;
        public Color FillColor_CheckedInvalid = Color.Red;
        #endregion

        public CRoomGridCheckedCellList(CRoomGrid oGrid)
        {
            m_Grid = oGrid;
        }

        #region implement

        /// <summary>
        /// Confirmed selections keyed by cell Key. A key already present is ignored, so adding the
        /// same cell twice keeps one entry.
        /// </summary>
        private SortedList<long, CRoomGridCell> m_List = new SortedList<long, CRoomGridCell>();
        /// <summary>
        /// Pending selections, kept apart from m_List so that ClearTempCells can undo them without
        /// touching confirmed cells.
        /// </summary>
        private SortedList<long, CRoomGridCell> m_TempList = new SortedList<long, CRoomGridCell>();

        /// <summary>
        /// Only a first insertion marks the cell checked. A duplicate key leaves both the list and
        /// the cell unchanged.
        /// </summary>
        private void Add(CRoomGridCell oCell)
        {
            if (!m_List.ContainsKey(oCell.Key))
            {
                m_List.Add(oCell.Key, oCell);

                FormatCheckedCell(oCell);
            }
        }

        /// <summary>
        /// Sets Checked right away, so FormatCells and SelectedList already treat a temporary cell
        /// as selected before it is confirmed.
        /// </summary>
        public void AddTempCell(CRoomGridCell oCell)
        {
            if (!m_TempList.ContainsKey(oCell.Key))
            {
                m_TempList.Add(oCell.Key, oCell);
                FormatCheckedCell(oCell);
            }
        }

        /// <summary>
        /// Only the key is dropped from the temporary list. The cell's Checked flag and appearance
        /// are not changed here.
        /// </summary>
        public void RemoveTempCell(CRoomGridCell oCell)
        {
            if (m_TempList.ContainsKey(oCell.Key))
            {
                m_TempList.Remove(oCell.Key);
            }
        }

        /// <summary>
        /// Moves each pending cell into m_List through Add, so cells already confirmed are skipped,
        /// and then empties the temporary list.
        /// </summary>
        public void ConfirmTempCells()
        {
            CRoomGridCell oCell;
            for (int i = 0; i < m_TempList.Count; i++)
            {
                oCell = m_TempList.Values[i];
                Add(oCell);
            }
            m_TempList.Clear();
        }

        /// <summary>
        /// Both lists are emptied before the grid is reset, so Contains returns false for every
        /// cell afterwards. Every cell is unchecked first, so the FormatCells pass inside the same
        /// update block finds no checked cells and only resets borders.
        /// </summary>
        public void ClearAll()
        {
            m_List.Clear();
            m_TempList.Clear();
            m_Grid.BeginUpdate();
            CRoomGridCell oCell;
            for (int i = 0; i < m_Grid.RowsCount; i++)
            {
                for (int j = 0; j < m_Grid.ColumnsCount; j++)
                {
                    oCell = m_Grid.Cells(i, j);
                    FormatUnCheckedCell(oCell);
                }
            }
            
            FormatCells();
            
            m_Grid.EndUpdate(true);
        }

        /// <summary>
        /// A temporary cell that is also confirmed keeps its checked state. Only cells found solely
        /// in the temporary list are reset.
        /// </summary>
        public void ClearTempCells()
        {
            CRoomGridCell oCell;
            for (int i = 0; i < m_TempList.Count; i++)
            {
                oCell = m_TempList.Values[i];
                if (!m_List.ContainsKey(oCell.Key))
                    FormatUnCheckedCell(oCell);
            }
            m_TempList.Clear();
        }

        /// <summary>
        /// Resets the room data and fill to the unselected state. The fill comes from the grid's
        /// own interior colour, not from a constant. A null cell is ignored.
        /// </summary>
        private void FormatUnCheckedCell(CRoomGridCell oCell)
        {
            if (oCell == null)
                return;
            oCell.ID = 0;
            oCell.RoomID = 0;
            oCell.RoomName = "";
            oCell.Text = "";
            oCell.Style.Interior.Color = m_Grid.Style.Interior.Color;

            oCell.Checked = false;
        }

        private void FormatCheckedCell(CRoomGridCell oCell)
        {
            oCell.Checked = true;
        }
        /// <summary>
        /// True when the key is in either the confirmed or the temporary list. This goes by the
        /// lists, not by the cell's Checked flag.
        /// </summary>
        public bool Contains(CRoomGridCell oCell)
        {
            if (m_List.ContainsKey(oCell.Key))
                return true;
            else if (m_TempList.ContainsKey(oCell.Key))
                return true;
            return false;
        }
        #endregion

        #region private functions
        /// <summary>
        /// Decides whether a border must be kept when borders are redrawn: true means SetBorders
        /// and SetBorder leave it alone. An unchecked cell never keeps any border, and a weight not
        /// listed in the switch is treated like 极细线 and gets overwritten.
        /// </summary>
        private bool BorderHasWall(CRoomGridCell oCell, Border oBorder)
        {
            if (oCell.Checked == false)
                return false;
            switch (oBorder.Weight)
            {
                case LineWeight.Hairline: //去掉房间内的细线
                    return true;
                case LineWeight.极细线: //外墙,且没有墙变化时
                    return false;
                case LineWeight.波浪线: //去掉这种墙线，用来表示 已经拆除的墙
                    return true;
                case LineWeight.红线: //去掉这种墙线，用来表示  变动的墙
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Applies the same colour, style and weight to all four sides, skipping each side that
        /// BorderHasWall keeps for this cell.
        /// </summary>
        private void SetBorders(CRoomGridCell oCell, Style oStyle, Color cColor, LineStyle nLineStyle, LineWeight nWeight)
        {
            Border oBorder = oStyle.LeftBorder;
            if (!BorderHasWall(oCell, oBorder))
                oBorder.SetValues(cColor, nLineStyle, nWeight);

            oBorder = oStyle.TopBorder;
            if (!BorderHasWall(oCell, oBorder))
                oBorder.SetValues(cColor, nLineStyle, nWeight);

            oBorder = oStyle.RightBorder;
            if (!BorderHasWall(oCell, oBorder))
                oBorder.SetValues(cColor, nLineStyle, nWeight);

            oBorder = oStyle.BottomBorder;
            if (!BorderHasWall(oCell, oBorder))
                oBorder.SetValues(cColor, nLineStyle, nWeight);
        }
        /// <summary>
        /// Unlike SetBorders, writes all four sides without asking BorderHasWall, so kept wall
        /// weights are replaced too.
        /// </summary>
        private void ClearBordersWall(CRoomGridCell oCell, Style oStyle, Color cColor, LineStyle nLineStyle, LineWeight nWeight)
        {
            Border oBorder = oStyle.LeftBorder;
            oBorder.SetValues(cColor, nLineStyle, nWeight);

            oBorder = oStyle.TopBorder;
            oBorder.SetValues(cColor, nLineStyle, nWeight);

            oBorder = oStyle.RightBorder;
            oBorder.SetValues(cColor, nLineStyle, nWeight);

            oBorder = oStyle.BottomBorder;
            oBorder.SetValues(cColor, nLineStyle, nWeight);
        }
        /// <summary>
        /// Single-side version of SetBorders. The cell passed in only decides the Checked test, so
        /// it can differ from the cell that owns the border.
        /// </summary>
        private void SetBorder(CRoomGridCell oCell, Border oBorder, Color cColor, LineStyle nLineStyle, LineWeight nWeight)
        {
            if (!BorderHasWall(oCell, oBorder))
                oBorder.SetValues(cColor, nLineStyle, nWeight);
        }
        /// <summary>
        /// Writes the border unconditionally. The cell argument is not read.
        /// </summary>
        private void ClearBorderWall(CRoomGridCell oCell, Border oBorder, Color cColor, LineStyle nLineStyle, LineWeight nWeight)
        {
            oBorder.SetValues(cColor, nLineStyle, nWeight);
        }
        #endregion
        /// <summary>
        /// Rebuilds the whole grid's look and room numbering in three passes inside one update
        /// block. First, collect the checked cells and reset the others. Second, redraw borders
        /// between checked cells. Third, number rooms in row-major order. Each pass depends on the
        /// one before, because the third reads RoomID values that the second has set to zero.
        /// </summary>
        public void FormatCells()
        {
            CRoomGridCell oCurCell;
            int nRoomID = 1;
            m_Grid.BeginUpdate();//暂停表格自动重绘

            List<CRoomGridCell> oList = new List<CRoomGridCell>();
            Dictionary<long, CRoomGridCell> oDictionary = new Dictionary<long, CRoomGridCell>();

            // Neutral border colour for the first pass, taken from the grid style's left border.
            Color cColor = m_Grid.Style.LeftBorder.Color;
            Color cWhiteColor = Color.White;
            LineStyle nNoneSingleLineStyle = LineStyle.简单形;
            LineStyle nNoneDoubleLineStyle = LineStyle.最适街道;

            #region 添加已经确定的格子线条
            // Pass one visits every cell. Checked cells are collected in row-major order, which
            // later decides both their ID and which cell opens each room.
            for (int i = 0; i < m_Grid.RowsCount; i++)
            {
                for (int j = 0; j < m_Grid.ColumnsCount; j++)
                {
                    oCurCell = m_Grid.Cells(i, j);
                    if (oCurCell.Checked)
                    {
                        oList.Add(oCurCell);
                        if (!oDictionary.ContainsKey(oCurCell.Key))
                        {
                            oDictionary.Add(oCurCell.Key, oCurCell);
                        }
                    }
                    else
                    {
                        // Unchecked cells lose any leftover room number or fill from an earlier
                        // format.
                        FormatUnCheckedCell(oCurCell);
                    }
                    // Every cell gets the plain style. For unchecked cells BorderHasWall is always
                    // false, so all four sides are reset. Checked cells keep sides whose weight
                    // BorderHasWall protects.
                    SetBorders(oCurCell, oCurCell.Style, cColor, nNoneSingleLineStyle, LineWeight.极细线);
                }
            }
            #endregion

            // From here both border branches draw in white. Shared sides use the 最适街道 style
            // through SetBorder, and sides facing an unchecked or missing neighbour use the 简单形
            // style unconditionally.
            cColor = Color.White;
            nRoomID = 1;
            // Pass two gives each checked cell a running ID (1, 2, 3… in row-major order) and
            // clears its room data.
            for (int i = 0; i < oList.Count; i++)
            {//所有党员cell置 格子间墙面色与颜色为0
                oCurCell = oList[i];
                oCurCell.ID = nRoomID;
                // RoomID must be zero before pass three, because the parent search treats RoomID >
                // 0 as an already numbered cell. Without this reset, numbers from an earlier
                // format would be inherited.
                oCurCell.RoomID = 0;
                oCurCell.RoomName = "";
                oCurCell.Text = "";
                nRoomID++;
                // Both sides of a shared edge are set, this cell's side and the neighbour's facing
                // side, so the line looks the same from either cell. The neighbour's side is also
                // checked through BorderHasWall against the current cell, which is checked here.
                if (oCurCell.LeftCell != null && oCurCell.LeftCell.Checked)
                {
                    SetBorder(oCurCell,
                        oCurCell.Style.LeftBorder, cWhiteColor, nNoneDoubleLineStyle, LineWeight.极细线);
                    SetBorder(oCurCell,
                        oCurCell.LeftCell.Style.RightBorder, cWhiteColor, nNoneDoubleLineStyle, LineWeight.极细线);
                }
                else
                {
                    // The side is drawn whether or not BorderHasWall would keep it, and the facing
                    // side of an existing unchecked neighbour is rewritten as well.
                    ClearBorderWall(oCurCell,
                        oCurCell.Style.LeftBorder, cColor, nNoneSingleLineStyle, LineWeight.极细线);
                    if (oCurCell.LeftCell != null)
                    {
                        ClearBorderWall(oCurCell,
                            oCurCell.LeftCell.Style.RightBorder, cColor, nNoneSingleLineStyle, LineWeight.极细线);
                    }
                }
                if (oCurCell.UpCell != null && oCurCell.UpCell.Checked)
                {
                    SetBorder(oCurCell,
                        oCurCell.Style.TopBorder, cWhiteColor, nNoneDoubleLineStyle, LineWeight.极细线);
                    SetBorder(oCurCell,
                        oCurCell.UpCell.Style.BottomBorder, cWhiteColor, nNoneDoubleLineStyle, LineWeight.极细线);
                }
                else
                {
                    ClearBorderWall(oCurCell,
                        oCurCell.Style.TopBorder, cColor, nNoneSingleLineStyle, LineWeight.极细线);
                    if (oCurCell.UpCell != null)
                    {
                        ClearBorderWall(oCurCell,
                            oCurCell.UpCell.Style.BottomBorder, cColor, nNoneSingleLineStyle, LineWeight.极细线);
                    }
                }
                if (oCurCell.RightCell != null && oCurCell.RightCell.Checked)
                {
                    SetBorder(oCurCell,
                        oCurCell.Style.RightBorder, cWhiteColor, nNoneDoubleLineStyle, LineWeight.极细线);
                    SetBorder(oCurCell,
                        oCurCell.RightCell.Style.LeftBorder, cWhiteColor, nNoneDoubleLineStyle, LineWeight.极细线);
                }
                else
                {
                    ClearBorderWall(oCurCell,
                        oCurCell.Style.RightBorder, cColor, nNoneSingleLineStyle, LineWeight.极细线);
                    if (oCurCell.RightCell != null)
                    {
                        ClearBorderWall(oCurCell,
                           oCurCell.RightCell.Style.LeftBorder, cColor, nNoneSingleLineStyle, LineWeight.极细线);
                    }
                }
                if (oCurCell.DownCell != null && oCurCell.DownCell.Checked)
                {
                    SetBorder(oCurCell,
                        oCurCell.Style.BottomBorder, cWhiteColor, nNoneDoubleLineStyle, LineWeight.极细线);
                    SetBorder(oCurCell,
                       oCurCell.DownCell.Style.TopBorder, cWhiteColor, nNoneDoubleLineStyle, LineWeight.极细线);
                }
                else
                {
                    ClearBorderWall(oCurCell,
                        oCurCell.Style.BottomBorder, cColor, nNoneSingleLineStyle, LineWeight.极细线);
                    if (oCurCell.DownCell != null)
                    {
                        ClearBorderWall(oCurCell,
                           oCurCell.DownCell.Style.TopBorder, cColor, nNoneSingleLineStyle, LineWeight.极细线);
                    }
                }
            }
            nRoomID = 1;
            Dictionary<long, CRoomGridCell> oExceptList = new Dictionary<long, CRoomGridCell>();
            CRoomGridCell oParentCell;
            #region 计算房间
            // Pass three. Each cell either inherits the room of an already numbered cell reachable
            // through removed walls, or opens a new room. For example, with (0,0) and (0,1)
            // checked and the wall between them removed, (0,0) opens Room 1. Then (0,1) finds
            // (0,0) through its left side and also becomes Room 1. A separate checked cell at
            // (0,3) opens Room 2.
            for (int i = 0; i < oList.Count; i++)
            {
                oCurCell = oList[i];
                oParentCell = null;
                // The first cell in row-major order cannot have a numbered neighbour yet, so the
                // search is skipped and it always opens room 1.
                if (i == 0)
                {//起始Cell为standard cell
                    oParentCell = null;
                }
                else
                {
                    oExceptList.Clear();
                    // The current cell starts in the exclusion set, so the search never steps back
                    // onto it.
                    oExceptList.Add(oCurCell.Key, oCurCell);
                    oParentCell = null;
                    FindParentCellExtend(oDictionary, oCurCell, oExceptList, ref oParentCell);
                }
                // Room numbers come only from this counter, so they are consecutive from 1 in the
                // order rooms are first met. The per-cell ID from pass two is a separate count.
                if (oParentCell != null)
                { //有父母格子，继承父母格子的房间号
                    oCurCell.RoomID = oParentCell.RoomID;
                    oCurCell.RoomName = "Room " + oCurCell.RoomID.ToString();
                }
                else
                { //顺序设置房间号
                    oCurCell.RoomID = nRoomID;
                    oCurCell.RoomName = "Room " + oCurCell.RoomID.ToString();
                    nRoomID++;
                }
                // The displayed text is the room number, so every cell of one room shows the same
                // figure.
                oCurCell.Text = oCurCell.RoomID.ToString();
                #region   Format Color Cell
                if (oCurCell.RoomID <= C_MaxValidCount)
                {
                    oCurCell.Style.Interior.Color = FillColor_Checked;
                }
                else
                {
                    oCurCell.Style.Interior.Color = FillColor_CheckedInvalid;
                }
                #endregion
            }
            #endregion

            m_Grid.EndUpdate(true);//刷新表格
        }

        /// <summary>
        /// ={第一优先} 最左 > 最上 > 最右 > 最下
        /// </summary>
        private CRoomGridCell FindParentCell(Dictionary<long, CRoomGridCell> oDict, CRoomGridCell oCell, Dictionary<long, CRoomGridCell> oExceptForDict)
        {
            // Looks for a parent through a neighbour in the order left, up, right, down. A
            // neighbour qualifies only if it is checked (in oDict), not excluded, and the wall on
            // this side has WallIsRemoved set. A numbered neighbour is returned at once, and an
            // unnumbered one is searched from recursively. Once a direction qualifies, its result,
            // even null, is returned without trying the remaining directions.
            CRoomGridCell oCellChecked = oCell.LeftCell;
            if (oCellChecked != null
                && !oExceptForDict.ContainsKey(oCellChecked.Key)
                && oCell.LeftWall.WallIsRemoved
                && oDict.ContainsKey(oCellChecked.Key))
            {
                //好，确定前一个已经选中的格子
                if (oCellChecked.RoomID > 0)
                {//前一个选中的格子的房间号 已经确定，返回之
                    return oCellChecked;
                }
                else
                {//前一个选中的格子 的房间号 没有确定，以当前格子为准
                    // The cell being left is added to the exclusions before recursing, so the
                    // deeper search cannot come straight back to it.
                    if (!oExceptForDict.ContainsKey(oCell.Key))
                        oExceptForDict.Add(oCell.Key, oCell);
                    return FindParentCell(oDict, oCellChecked, oExceptForDict);
                }
            }

            oCellChecked = oCell.UpCell;
            if (oCellChecked != null
                && !oExceptForDict.ContainsKey(oCellChecked.Key)
                && oCell.TopWall.WallIsRemoved
                && oDict.ContainsKey(oCellChecked.Key))
            {
                //好，确定前一个已经选中的格子
                if (oCellChecked.RoomID > 0)
                {//前一个选中的格子的房间号 已经确定，返回之
                    return oCellChecked;
                }
                else
                {//前一个选中的格子 的房间号 没有确定，以当前格子为准
                    if (!oExceptForDict.ContainsKey(oCell.Key))
                        oExceptForDict.Add(oCell.Key, oCell);
                    return FindParentCell(oDict, oCellChecked, oExceptForDict);
                }
            }

            oCellChecked = oCell.RightCell;
            if (oCellChecked != null
                && !oExceptForDict.ContainsKey(oCellChecked.Key)
                && oCell.RightWall.WallIsRemoved
                && oDict.ContainsKey(oCellChecked.Key))
            {
                //好，确定前一个已经选中的格子
                if (oCellChecked.RoomID > 0)
                {//前一个选中的格子的房间号 已经确定，返回之
                    return oCellChecked;
                }
                else
                {//前一个选中的格子 的房间号 没有确定，以当前格子为准
                    if (!oExceptForDict.ContainsKey(oCell.Key))
                        oExceptForDict.Add(oCell.Key, oCell);
                    return FindParentCell(oDict, oCellChecked, oExceptForDict);
                }
            }

            oCellChecked = oCell.DownCell;
            if (oCellChecked != null
                && !oExceptForDict.ContainsKey(oCellChecked.Key)
                && oCell.BottomWall.WallIsRemoved
                && oDict.ContainsKey(oCellChecked.Key))
            {
                //好，确定前一个已经选中的格子
                if (oCellChecked.RoomID > 0)
                {//前一个选中的格子的房间号 已经确定，返回之
                    return oCellChecked;
                }
                else
                {//前一个选中的格子 的房间号 没有确定，以当前格子为准
                    if (!oExceptForDict.ContainsKey(oCell.Key))
                        oExceptForDict.Add(oCell.Key, oCell);
                    return FindParentCell(oDict, oCellChecked, oExceptForDict);
                }
            }
            else
                return null;
        }
        /// <summary>
        /// Same neighbour rules as FindParentCell, but the result goes through oParentCell instead
        /// of a return value. When a direction's recursion finds nothing, the remaining directions
        /// are still tried.
        /// </summary>
        private void FindParentCellExtend(Dictionary<long, CRoomGridCell> oDict, CRoomGridCell oCell,
            Dictionary<long, CRoomGridCell> oExceptForDict, ref CRoomGridCell oParentCell)
        {
            // Once any call has found a parent, every deeper or later recursive call ends here at
            // once, which stops the search from spreading further.
            if (oParentCell != null)
                return;
            CRoomGridCell oCellChecked = oCell.LeftCell;
            if (oCellChecked != null
                && !oExceptForDict.ContainsKey(oCellChecked.Key)
                && oCell.LeftWall.WallIsRemoved
                && oDict.ContainsKey(oCellChecked.Key))
            {
                //好，确定前一个已经选中的格子
                if (oCellChecked.RoomID > 0)
                {//前一个选中的格子的房间号 已经确定，返回之
                    // A neighbour with RoomID > 0 was numbered earlier in pass three. Cells later
                    // in row-major order still have the zero set in pass two, so they can only be
                    // stepped through.
                    oParentCell = oCellChecked;
                }
                else
                {//前一个选中的格子 的房间号 没有确定，以当前格子为准
                    if (!oExceptForDict.ContainsKey(oCell.Key))
                        oExceptForDict.Add(oCell.Key, oCell);
                    FindParentCellExtend(oDict, oCellChecked, oExceptForDict, ref oParentCell);
                }
            }

            oCellChecked = oCell.UpCell;
            if (oCellChecked != null
                && !oExceptForDict.ContainsKey(oCellChecked.Key)
                && oCell.TopWall.WallIsRemoved
                && oDict.ContainsKey(oCellChecked.Key))
            {
                //好，确定前一个已经选中的格子
                if (oCellChecked.RoomID > 0)
                {//前一个选中的格子的房间号 已经确定，返回之
                    oParentCell = oCellChecked;
                }
                else
                {//前一个选中的格子 的房间号 没有确定，以当前格子为准
                    if (!oExceptForDict.ContainsKey(oCell.Key))
                        oExceptForDict.Add(oCell.Key, oCell);
                    FindParentCellExtend(oDict, oCellChecked, oExceptForDict, ref oParentCell);
                }
            }

            oCellChecked = oCell.RightCell;
            if (oCellChecked != null
                && !oExceptForDict.ContainsKey(oCellChecked.Key)
                && oCell.RightWall.WallIsRemoved
                && oDict.ContainsKey(oCellChecked.Key))
            {
                //好，确定前一个已经选中的格子
                if (oCellChecked.RoomID > 0)
                {//前一个选中的格子的房间号 已经确定，返回之
                    oParentCell = oCellChecked;
                }
                else
                {//前一个选中的格子 的房间号 没有确定，以当前格子为准
                    if (!oExceptForDict.ContainsKey(oCell.Key))
                        oExceptForDict.Add(oCell.Key, oCell);
                    FindParentCellExtend(oDict, oCellChecked, oExceptForDict, ref oParentCell);
                }
            }

            oCellChecked = oCell.DownCell;
            if (oCellChecked != null
                && !oExceptForDict.ContainsKey(oCellChecked.Key)
                && oCell.BottomWall.WallIsRemoved
                && oDict.ContainsKey(oCellChecked.Key))
            {
                //好，确定前一个已经选中的格子
                if (oCellChecked.RoomID > 0)
                {//前一个选中的格子的房间号 已经确定，返回之
                    oParentCell = oCellChecked;
                }
                else
                {//前一个选中的格子 的房间号 没有确定，以当前格子为准
                    if (!oExceptForDict.ContainsKey(oCell.Key))
                        oExceptForDict.Add(oCell.Key, oCell);
                    FindParentCellExtend(oDict, oCellChecked, oExceptForDict, ref oParentCell);
                }
            }
        }
        /// <summary>
        /// Built fresh on each read by scanning the grid row by row and taking every cell whose
        /// Checked flag is set. Temporary cells that are still checked are included, and the two
        /// lists play no part.
        /// </summary>
        public List<IRoomGridCell> SelectedList
        {
            get
            {
                List<IRoomGridCell> oList = new List<IRoomGridCell>();

                IRoomGridCell oCellValue;

                CRoomGridCell oCellInGrid;
                for (int i = 0; i < m_Grid.RowsCount; i++)
                {
                    for (int j = 0; j < m_Grid.ColumnsCount; j++)
                    {
                        oCellInGrid = m_Grid.Cells(i, j);
                        if (oCellInGrid.Checked)
                        {
                            // ToCellObject is called on the grid cell, so the list holds whatever
                            // IRoomGridCell that method produces rather than the grid cells
                            // themselves.
                            oCellValue = oCellInGrid.ToCellObject();
                            oList.Add(oCellValue);
                        }
                    }
                }

                return oList;
            }
        }
        /// <summary>
        /// Snapshot of the current Checked flags, grouped by room. Call FormatCells first so that
        /// the RoomID values it groups by are current.
        /// </summary>
        public CRoomGridResult GetResult()
        {
            return new CRoomGridResult(SelectedList);
        }
    }
    /// <summary>
    /// 统一的选中块 结果
    /// </summary>
    public class CRoomGridResult
    {
        
        #region members
        /// <summary>
        /// Holds the same list object passed to the constructor. It is not a copy, so Clear empties
        /// the caller's list too.
        /// </summary>
        List<IRoomGridCell> m_SelectedList = null;
        public List<IRoomGridCell> SelectedList { get { return m_SelectedList; } }
        /// <summary>
        /// One range per distinct room number, ordered by that key because it is a SortedList.
        /// </summary>
        SortedList<long, CRoomGridRange> m_MergedList = new SortedList<long, CRoomGridRange>();
        public SortedList<long, CRoomGridRange> MergedList { get { return m_MergedList; } }
        #endregion
        #region
        /// <summary>
        /// 构造函数
        /// </summary>
        public CRoomGridResult(List<IRoomGridCell> oSelectedList)
        {
            // A null list throws in the foreach. An empty list leaves MergedList empty.
            m_SelectedList = oSelectedList;
            foreach (IRoomGridCell oIRoomGridCell in m_SelectedList)
            {
                //分组 by 房间id
                CRoomGridRange oRange;
                // Cells are matched by their RoomID. The first cell of a room creates the range,
                // which is stored under the range's own RoomID. Later cells with the same number
                // are added to it in SelectedList order, for example three cells with RoomID 2 end
                // up in one range.
                if (m_MergedList.ContainsKey(oIRoomGridCell.RoomID))
                {
                    oRange = m_MergedList[oIRoomGridCell.RoomID];
                }
                else
                {
                    oRange = new CRoomGridRange(oIRoomGridCell.RoomID);
                    m_MergedList.Add(oRange.RoomID, oRange);
                }
                oRange.AddObject(oIRoomGridCell);
            }
        }
        /// <summary>
        /// Returns null rather than throwing when no cell carries that room number.
        /// </summary>
        public CRoomGridRange FindMerge(long nRoomID)
        {
            if (m_MergedList.ContainsKey(nRoomID))
                return m_MergedList[nRoomID];
            return null;
        }
        /// <summary>
        /// Empties both collections, including the list that was passed to the constructor.
        /// </summary>
        public void Clear()
        {
            m_MergedList.Clear();
            m_SelectedList.Clear();
        }
        #endregion
    }
}
