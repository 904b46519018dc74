/*
 * Drives a 16 by 16 room grid control used to design a layout. It builds the grid, turns
 * selection, checking and border events into updates of one shared checked-cell list, paints cells
 * by whether they are checked and whether their room number is within the valid limit, and allows
 * a border to move only when the cells on both sides are checked. Selection start clears the
 * temporary cells. Selection finish stores a selection as temporary cells unless it holds exactly
 * one cell, and action completion confirms them and re-formats. RestoreCellWalls copies wall
 * openings from an earlier set of cells onto new ones, then closes walls along the layout's outer
 * edge.
 */
using System;
using System.Collections.Generic;
using RENRITIA.DrawLib.GraphControls.RoomGrid;
using RENRITIA.DrawLib.GraphControls;
using RENRITIA.DrawLib.lbnGraphic;
using System.Drawing;

namespace IXRATOR.DevGridOp
{
    public class CRoomGrid_ForDesign : CRoomGridBase
    {
        /// <summary>
        /// Used as a room number limit when painting: a checked cell with RoomID 16 gets the normal
        /// checked color, while RoomID 17 gets the invalid color.
        /// </summary>
        public const int C_MaxValidCellsCount = 16;
        public const int C_RowsCount = 16;
        public const int C_ColumnsCount = 16;

        /// <summary>
        /// Shared state behind every handler and public member here, holding both temporary and
        /// confirmed cells.
        /// </summary>
        private CRoomGridCheckedCellList m_CheckedList;

        public List<IRoomGridCell> OldCells = new List<IRoomGridCell>();

        public CRoomGrid_ForDesign(ControlRoomGrid oGridControl)
            : base(oGridControl)
        {
            // The list is bound to the control's grid before any handler is attached, so a handler
            // that calls FormatCells always finds it set.
            m_CheckedList = new CRoomGridCheckedCellList(oGridControl.Grid);

            m_GridControl.SelectionStarting += new EventHandler(m_GridControl_SelectionStarting);
            m_GridControl.SelectionFinished += new EventHandler(m_GridControl_SelectionFinished);
            m_GridControl.SelectionActionCompleted += new EventHandler(m_GridControl_SelectionActionCompleted);

            m_GridControl.CellsBorderSignal += new RoomCellsBorderSignalHandler(m_GridControl_CellsBorderSignal);
            m_GridControl.CellPainting += new RoomCellPaintingHandler(m_GridControl_CellPainting);
            m_GridControl.CellChecked += new RoomCellCheckedHandler(m_GridControl_CellChecked);
            m_GridControl.CellsBorderChanged += new RoomCellsBorderChangedHandler(m_GridControl_CellsBorderChanged);
        }

        /// <summary>
        /// A moved border changes room shapes, so the checked list is formatted again.
        /// </summary>
        private void m_GridControl_CellsBorderChanged(object sender, CRoomCellsBorderArgs e)
        {
            m_CheckedList.FormatCells();
        }

        /// <summary>
        /// Makes the grid create design-specific cells for every cell it adds.
        /// </summary>
        protected override void OnCreateGridCellEvent(object sender, RENRITIA.DrawLib.GraphControls.RoomGrid.CreateRoomGridCellArgs e)
        {
            e.NewGridCell = new CRoomGridCell_ForDesign(e.Grid);
        }

        /// <summary>
        /// Checking or unchecking a cell changes the set of rooms, so the list is formatted again.
        /// </summary>
        private void m_GridControl_CellChecked(object sender, CRoomGridCellArgs e)
        {
            m_CheckedList.FormatCells();
        }

        /// <summary>
        /// Sets the fill color on each paint, so a cell's color always follows its current Checked
        /// state and RoomID. Unchecked cells fall back to the grid's default interior color.
        /// </summary>
        private void m_GridControl_CellPainting(object sender, CRoomGridCellPaintArgs e)
        {
            CRoomGridCell oCell = e.GridCell;
            
            if (oCell.Checked)
            {
                if (oCell.RoomID <= C_MaxValidCellsCount)
                {
                    oCell.Style.Interior.Color = m_CheckedList.FillColor_Checked;
                }
                else
                {
                    oCell.Style.Interior.Color = m_CheckedList.FillColor_CheckedInvalid;
                }
            }
            else
            {
                oCell.Style.Interior.Color = m_GridControl.Grid.Style.Interior.Color;
            }
        }

        /// <summary>
        /// Only left-right and up-down borders are judged. For any other kind of border, e.Cancel
        /// keeps whatever value it arrived with.
        /// </summary>
        private void m_GridControl_CellsBorderSignal(object sender, CRoomCellsBorderSignalArgs e)
        {
            if (e.CellsBorder.IsLeftAndRightBorder)
            {
                //如果选中的单元，左右边界都已选中，则允许移动
                if (e.CellsBorder.LeftCell.Checked && e.CellsBorder.RightCell.Checked)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else if (e.CellsBorder.IsUpAndDownBorder)
            {
                //如果选中的单元，上下边界都已选中，则允许移动
                if (e.CellsBorder.UpCell.Checked && e.CellsBorder.DownCell.Checked)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Runs first in a selection gesture and drops temporary cells from the previous one.
        /// </summary>
        private void m_GridControl_SelectionStarting(object sender, EventArgs e)
        {
            //清除临时选择的单元集
            m_CheckedList.ClearTempCells();
        }

        /// <summary>
        /// Runs last: temporary cells become confirmed, and only then is the list formatted, so
        /// formatting sees the confirmed set.
        /// </summary>
        private void m_GridControl_SelectionActionCompleted(object sender, EventArgs e)
        {
            //确认所选中的单元集
            m_CheckedList.ConfirmTempCells();
            //重排
            m_CheckedList.FormatCells();
        }

        private void m_GridControl_SelectionFinished(object sender, EventArgs e)
        {
            // A one-cell selection leaves the temporary set untouched. An empty selection still
            // clears it and re-formats.
            if (this.GridView.Selection.Count != 1)
            {
                //清除临时选择的单元集
                m_CheckedList.ClearTempCells();
                //将选择集临时保存
                foreach (CRoomGridCell oCell in this.GridView.Selection)
                {
                    m_CheckedList.AddTempCell(oCell);
                }
                //重排
                m_CheckedList.FormatCells();
            }
        }

        /// <summary>
        /// The base setup runs first. All changes are wrapped in BeginUpdate and EndUpdate so the
        /// control redraws only once at the end.
        /// </summary>
        protected override void OnInitGrid()
        {
            base.OnInitGrid();

            m_GridControl.BeginUpdate();

            //网格对象
            m_GridControl.Grid.Clear();

            //视图对象
            m_GridControl.GridView.ViewColumnsCountPointed = C_ColumnsCount;
            m_GridControl.GridView.ViewRowsCountPointed = C_RowsCount;
            m_GridControl.GridView.ColumnAutoWidth = true;
            m_GridControl.GridView.RowAutoWidth = true;

            //默认样式
            m_GridControl.Grid.Style.SetBorders(Color.White, LineStyle.LinesStyle_Solid, LineWeight.LineWeight_1);

            //允许边界操作
            m_GridControl.CellsBorderActionType = RoomCellsBorderActionType.Move;
            //允许单元选中操作
            m_GridControl.AllowCellChecked = true;
            //允许多选
            m_GridControl.GridView.SelectionManager.MultiSelect = true;

            #region "添加列"

            CRoomGridColumn oColumn;
            CRoomGrid oGrid = m_GridControl.Grid;
            CRoomGridView oView = m_GridControl.GridView;
            // Columns get the names C0 through C15, and each name is passed twice to Add.
            string sColumnName = "";
            for (int n = 0; n < C_ColumnsCount; n++)
            {
                sColumnName = "C" + n.ToString();
                oColumn = oGrid.Columns.Add(sColumnName, sColumnName, RoomColumnDataType.DataType_String);
            }

            #endregion

            #region "添加行"

            // Rows are added with an empty argument, giving 16 rows.
            for (int n = 0; n < C_RowsCount; n++)
            {
                oGrid.Rows.Add("");
            }

            #endregion

            #region "设置单元文本"

            // The loops use the grid's own counts, so they blank 16 x 16 = 256 cells.
            for (int nRow = 0; nRow < oGrid.RowsCount; nRow++)
            {
                for (int nCol = 0; nCol < oGrid.ColumnsCount; nCol++)
                {
                    oGrid.Cells(nRow, nCol).Text = "";
                }
            }

            #endregion

            m_GridControl.EndUpdate(true);
        }

        /// <summary>
        /// Returns the checked list's own list object, so callers see later changes to it.
        /// </summary>
        public List<IRoomGridCell> SelectedList
        {
            get
            {
                return m_CheckedList.SelectedList;
            }
        }

        /// <summary>
        /// A linear scan for the highest RoomID among the selected cells. For IDs 3, 7 and 5 it
        /// returns 7. An empty list returns 0, and so does a list whose IDs are all below 1.
        /// </summary>
        public int GetMaxRoomID()
        {
            int nMax = 0;
            for (int i = 0; i < m_CheckedList.SelectedList.Count; i++)
            {
                if (nMax < m_CheckedList.SelectedList[i].RoomID )
                    nMax = m_CheckedList.SelectedList[i].RoomID;
            }
            return nMax;
        }

        #region "处理优化图"

        /// <summary>
        /// Builds the result from the checked list's current state.
        /// </summary>
        public CRoomGridResult GetResult()
        {
            return m_CheckedList.GetResult();
        }

        #endregion

        public int MaxValidCellsCount
        {
            get
            {
                return C_MaxValidCellsCount;
            }
        }

        /// <summary>
        /// The lower limit is fixed at 2, while the upper limit comes from C_MaxValidCellsCount.
        /// </summary>
        public int MinValidCellsCount
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Clearing is handed entirely to the checked list.
        /// </summary>
        public void ClearAll()
        {
            m_CheckedList.ClearAll();
        }

        /// <summary>
        /// 重新计算图。恢复墙
        /// </summary>
        public void CalcAgain()
        {
            // Re-formats the checked list, which is the same step the event handlers run.
            m_CheckedList.FormatCells();
        }

        /// <summary>
        /// 恢复所有单元的墙，用优化图的单元信息
        /// </summary>
        /// <param name="newCells"></param>
        /// <param name="oldCells"></param>
        public void RestoreCellWalls(List<IRoomGridCell> newCells, List<IRoomGridCell> oldCells)
        {
            // Step 1 only opens walls, and step 2 only closes them. Because step 2 runs second, it
            // can close again a side that step 1 opened, when that side faces the grid edge or a
            // cell with RoomID below 1.
            IRoomGridCell oNewCell;
            CRoomGridCell cell;

            //第1步：找到新网格中的相应的新单元，
            foreach (IRoomGridCell oldCell in oldCells)
            {
                // Cells are matched by row and column index. An old cell with no match in newCells
                // is skipped, and if several cells share a position, the first one in the list
                // wins.
                oNewCell = FindCellInList(newCells, oldCell.RowIndex , oldCell.ColumnIndex);
                
                //判断新单元
                if (oNewCell != null)
                {
                    //新网格单元的左侧墙与旧网格单元左侧墙的类型不同时
                    if (oNewCell.LeftWall.WallType == RoomWallType.Wall_Line && oldCell.LeftWall.WallType == RoomWallType.Wall_None)
                    {
                        //恢复新网格单元左侧墙为无墙
                        oNewCell.LeftWall.SetWallType(RoomCellsBorderType.Wall_None);
                    }
                    //新网格单元的上侧墙与旧网格单元上侧墙的类型不同时
                    if (oNewCell.TopWall.WallType == RoomWallType.Wall_Line && oldCell.TopWall.WallType == RoomWallType.Wall_None)
                    {
                        //恢复新网格单元上侧墙为无墙
                        oNewCell.TopWall.SetWallType(RoomCellsBorderType.Wall_None);
                    }
                    //新网格单元的右侧墙与旧网格单元右侧墙的类型不同时
                    if (oNewCell.RightWall.WallType == RoomWallType.Wall_Line && oldCell.RightWall.WallType == RoomWallType.Wall_None)
                    {
                        //恢复新网格单元右侧墙为无墙
                        oNewCell.RightWall.SetWallType(RoomCellsBorderType.Wall_None);
                    }
                    //新网格单元的下侧墙与旧网格单元下侧墙的类型不同时
                    if (oNewCell.BottomWall.WallType == RoomWallType.Wall_Line && oldCell.BottomWall.WallType == RoomWallType.Wall_None)
                    {
                        //恢复新网格单元下侧墙为无墙
                        oNewCell.BottomWall.SetWallType(RoomCellsBorderType.Wall_None);
                    }
                }
            }

            //第2步：设置边界，当新单元的某方向无邻居时此方向为边墙
            foreach (IRoomGridCell newCell in newCells)
            {
                // Neighbours are looked up on the grid cell at the same position, not in newCells,
                // so a neighbour's RoomID decides whether a wall is drawn.
                cell = Grid.Cells(newCell.RowIndex, newCell.ColumnIndex);
                // A cell in column 0 has no left neighbour, so its left wall becomes a line. A
                // neighbour with RoomID 0 also gets a line, because it is outside the layout.
                if (cell.LeftCell == null)
                {
                    newCell.LeftWall.SetWallType(RoomCellsBorderType.Wall_Line);
                }
                else
                {
                    if (cell.LeftCell.RoomID < 1 )//不是优化图的单元时，画边墙。
                        newCell.LeftWall.SetWallType(RoomCellsBorderType.Wall_Line);
                }

                // The same edge rule applies upward: row 0, or an upper cell with RoomID below 1,
                // closes the top wall.
                if (cell.UpCell == null)
                {
                    newCell.TopWall.SetWallType(RoomCellsBorderType.Wall_Line);
                }
                else
                {
                    if (cell.UpCell.RoomID < 1)//不是优化图的单元时，画边墙。
                        newCell.TopWall.SetWallType(RoomCellsBorderType.Wall_Line);
                }

                // In the last column, or next to a cell with RoomID below 1, the right wall
                // becomes a line.
                if (cell.RightCell == null)
                {
                    newCell.RightWall.SetWallType(RoomCellsBorderType.Wall_Line);
                }
                else
                {
                    if (cell.RightCell.RoomID < 1)//不是优化图的单元时，画边墙。
                        newCell.RightWall.SetWallType(RoomCellsBorderType.Wall_Line);
                }

                // In the last row, or above a cell with RoomID below 1, the bottom wall becomes a
                // line.
                if (cell.DownCell == null)
                {
                    newCell.BottomWall.SetWallType(RoomCellsBorderType.Wall_Line);
                }
                else
                {
                    if (cell.DownCell.RoomID < 1)//不是优化图的单元时，画边墙。
                        newCell.BottomWall.SetWallType(RoomCellsBorderType.Wall_Line);
                }
            }
        }

        /// <summary>
        /// 从指定列表中通过行列坐标查找单元
        /// </summary>
        /// <param name="Cells"></param>
        /// <param name="nRowIndex"></param>
        /// <param name="nColumnIndex"></param>
        /// <returns></returns>
        private IRoomGridCell FindCellInList(List<IRoomGridCell> Cells, int nRowIndex, int nColumnIndex)
        {
            // A linear search that returns the first cell matching both indices, or null when no
            // cell matches or the list is empty.
            foreach (IRoomGridCell cell in Cells)
            {
                if (cell.RowIndex == nRowIndex && cell.ColumnIndex == nColumnIndex)
                {
                    return cell;
                }
            }
            return null;
        }
    }
}
