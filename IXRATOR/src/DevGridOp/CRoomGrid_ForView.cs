/*
 * Copies a rectangular block of room cells supplied by the caller into this class's own grid, lets
 * the user edit walls and group membership there, and writes the edited cells back. The
 * constructor recolors the caller's cells, wires the grid control's events and builds the grid
 * through CreateGridCells. That method places each source cell at its offset from the block's
 * top-left corner and numbers the walls shared by copied cells. A wall click goes from
 * m_GridControl_CellsBorderClicked into OnCellsBorderAction, which gathers the cells reachable on
 * each side, picks a group ID and wall type from their room and group counts, and raises
 * RoomStateChanged. Selection events widen check marks to whole rooms, and ClickGroupMenuItem
 * reassigns groups for a row, a column or the checked cells. Group colors come from a static table
 * that gSetGroupColors must fill before any group is colored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RENRITIA.DrawLib.lbnGraphic;
using RENRITIA.DrawLib.GraphControls;
using RENRITIA.DrawLib.GraphControls.RoomGrid;

namespace IXRATOR.DevGridOp
{

    /// <summary>
    /// Cells in this grid are created by OnCreateGridCellEvent as CRoomGridCell_ForView, and the
    /// "as" casts below that read GroupID depend on the grid being filled through that hook.
    /// </summary>
    public class CRoomGrid_ForView : CRoomGridBase
    {
        /// <summary>
        /// Upper bound on visible columns; CalcViewColumnsCountPointed returns the lesser of this
        /// and what fits on the primary screen.
        /// </summary>
        public const int C_ViewColumnsCountPointed = 9;           //設定呼叫時的預設起始寬度為幾格. 其中會被螢幕寬度所限制.
        /// <summary>
        /// Upper bound on visible rows; CalcViewRowsCountPointed applies it the same way.
        /// </summary>
        public const int C_ViewRowsCountPointed = 6;              //設定呼叫時的預設起始高度為幾格. 其中會被螢幕高度所限制.
        /// <summary>
        /// Pixel height that the usable screen height is divided by; it is halved to 80 in
        /// CompactView.
        /// </summary>
        public const int C_RowHeightPointed = 160;                //設定呼叫時各格高度的預設像素. 其中會被螢幕高度所限制.
        /// <summary>
        /// Pixel width that the usable screen width is divided by; it is halved to 75 in
        /// CompactView.
        /// </summary>
        public const int C_ColumnWidthPointed = 150;             //設定呼叫時各格寬度的預設像素. 其中會被螢幕寬度所限制.
        /// <summary>
        /// Group 0 means no group: FindStartRoomID returns room 0 for it, GetCellsGroupID returns
        /// it for an empty set, and GetFreeUsableGroupID returns it when every ID is taken.
        /// </summary>
        public const int C_DefaultGroupID = 0;                       //集合的預設值.
        /// <summary>
        /// Exclusive upper bound of the free-ID search, so GetFreeUsableGroupID hands out IDs from
        /// 1 to 31.
        /// </summary>
        public const int C_MaxGroupID = 32;                            //集合的最多數.
        /// <summary>
        /// Holds a reference to the caller's list, not a copy; the constructor recolors these cells
        /// and CopyDataToModuleCells writes the edited grid cells back into these same objects.
        /// </summary>
        private List<IRoomGridCell> m_SelectedCellList;
        /// <summary>
        /// Shared by every instance and indexed by group ID in gGetGroupBackColor; it stays null
        /// until gSetGroupColors runs.
        /// </summary>
        protected static Color[] g_GroupColors;                     //每個集合的顏色.
        /// <summary>
        /// The grid cells that received copies in CreateGridCells, in the order of
        /// m_SelectedCellList; FindStartRoomID and ClickGroupMenuItem scan it, so it must be set
        /// before either runs.
        /// </summary>
        public List<IRoomGridCell> UsedCells = null;

        /// <summary>
        /// bCallByDesignMode is passed on to CreateGridCells, where false makes each copied cell
        /// take the source cell's walls again and draw white borders.
        /// </summary>
        public CRoomGrid_ForView(ControlRoomGrid oGridControl, List<IRoomGridCell> oSelectedCellList, bool bCallByDesignMode)
            : base(oGridControl)
        {
            // The selected cells get the grid's background color before CreateGridCells copies
            // from them, and CopyDataToModuleCells later keeps whatever background each source
            // cell has at write-back time.
            m_SelectedCellList = oSelectedCellList;
            //將選取格的背景色先複製從前景格.
            foreach (IRoomGridCell oCell in m_SelectedCellList)
                oCell.Style.Interior.Color = oGridControl.Grid.Style.Interior.Color;

            //預設為縮小的 View.
            m_GridControl.GridView.ViewType = (int)m_ViewType;

            // CellsBorderSignal decides which walls may be clicked, CellsBorderClicked performs
            // the edit, and the three selection events keep the check marks in step with the
            // selection.
            m_GridControl.CellsBorderSignal += new RoomCellsBorderSignalHandler(m_GridControl_CellsBorderSignal);
            m_GridControl.SelectionStarting += new EventHandler(m_GridControl_SelectionStarting);
            m_GridControl.SelectionFinished += new EventHandler(m_GridControl_SelectionFinished);
            m_GridControl.SelectionActionCompleted += new EventHandler(m_GridControl_SelectionActionCompleted);
            m_GridControl.CellsBorderClicked += new RoomCellsBorderClickedHandler(m_GridControl_CellsBorderClicked);

            //將要顯示的資料欄位複製到 Grid 中.
            CreateGridCells(bCallByDesignMode);
        }

        // Internal events handle, set isolate room/group number. 
        void m_GridControl_CellsBorderClicked(object sender, CRoomCellsBorderArgs e)
        {
            //
            //為了程式應用方便, 特定義收到事件時的該二格的象限方向有上下左右四個變數值.
            //
            if (e.CellsBorder.IsLeftAndRightBorder)
            {
                // Reorders the pair so the cell the click belongs to (CurrentCell) is always
                // passed first and its neighbor second; OnCellsBorderAction treats the first as
                // the start side. Clicking from the right cell of a pair passes the right cell,
                // then the left.
                CRoomGridCell_ForView oLeftCell = e.CellsBorder.LeftCell as CRoomGridCell_ForView;
                CRoomGridCell_ForView oRightCell = e.CellsBorder.RightCell as CRoomGridCell_ForView;

                if (e.CellsBorder.CurrentCell != e.CellsBorder.LeftCell)
                {
                    oLeftCell = e.CellsBorder.RightCell as CRoomGridCell_ForView;
                    oRightCell = e.CellsBorder.LeftCell as CRoomGridCell_ForView;
                }

                // Either cast yields null if a cell is not a CRoomGridCell_ForView, and
                // OnCellsBorderAction then returns without doing anything.
                OnCellsBorderAction(oLeftCell, oRightCell, e);
            }
            else if (e.CellsBorder.IsUpAndDownBorder)
            {
                CRoomGridCell_ForView oUpCell = e.CellsBorder.UpCell as CRoomGridCell_ForView;
                CRoomGridCell_ForView oDownCell = e.CellsBorder.DownCell as CRoomGridCell_ForView;

                // Same rule for a horizontal border: the current cell goes first, whether it is
                // the upper or the lower one.
                if (e.CellsBorder.CurrentCell != e.CellsBorder.UpCell)
                {
                    oUpCell = e.CellsBorder.DownCell as CRoomGridCell_ForView;
                    oDownCell = e.CellsBorder.UpCell as CRoomGridCell_ForView;
                }

                OnCellsBorderAction(oUpCell, oDownCell, e);
            }
        }

        /// <summary>
        /// Returns true only when each cell can reach the other through removed walls and cells
        /// with a room, meaning the two sides are already joined by some path. In that case it
        /// toggles the clicked wall itself, removed to thick and anything else to removed, and the
        /// caller does no group work. The second search starts from oToCell with a fresh exclusion
        /// set, so each direction is checked with its own wall flags.
        /// </summary>
        private bool DoWholeLoopConnected(CRoomGridCell_ForView oStartCell, CRoomGridCell_ForView oToCell, CRoomCellsBorderArgs e)
        {
            Dictionary<long, CRoomGridCell> oDict = new Dictionary<long, CRoomGridCell>();
            // Only the keys of this map are read by FindWholeLoopConnected; seeding it with the
            // start cell's key keeps the walk from coming back to its origin, and the stored value
            // is never used.
            oDict.Add(oStartCell.Key, oToCell);
            bool bFound = FindWholeLoopConnected(oStartCell, oDict, oToCell);
            
            if (bFound)
            {
                oDict.Clear();
                oDict.Add(oStartCell.Key, oStartCell);
                bFound = FindWholeLoopConnected(oToCell, oDict, oStartCell);
            }

            if (bFound)
            {
                if (e.CellsBorder.Wall.WallIsRemoved)
                    e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.ThickWall);
                else
                    e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.RemoveWall);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Cells with the same RoomID need no group change: the wall between them is toggled and
        /// true tells OnCellsBorderAction to stop. This runs before the count branches, so loop
        /// checks and group rewrites only ever see cells of different rooms.
        /// </summary>
        private bool DoCellsAreSameRoom(CRoomGridCell_ForView oStartCell, CRoomGridCell_ForView oToCell, CRoomCellsBorderArgs e)
        {
            if (oStartCell.RoomID == oToCell.RoomID)
            {
                if (!e.CellsBorder.Wall.WallIsRemoved)
                {
                    e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.RemoveWall);
                }
                else
                {
                    e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.ThickWall);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Decides what a wall click between two cells does. Each side's region is the set of cells
        /// reachable from that cell through removed walls into cells with RoomID above 0, without
        /// stepping onto the other clicked cell. The number of distinct rooms in each region then
        /// selects one of four branches. Two single rooms merge under a shared or new group, or
        /// split back to group 0. A side with several rooms usually keeps or passes on its group
        /// ID. On success RoomStateChanged carries a room of the chosen group, or 0.
        /// </summary>
        private void OnCellsBorderAction(CRoomGridCell_ForView oStartCell, CRoomGridCell_ForView oToCell, CRoomCellsBorderArgs e)
        {
            // Null comes from the casts in the click handler; returning here happens before
            // BeginUpdate, so no update bracket is opened.
            if (oStartCell == null || oToCell == null)
                return;

            //檢查下兩格是否已經有其它集合或是設定某集合, 如果有時會採用哪個集合?
            bool bSucceed = false;
            
            // Bracketed by the EndUpdate(true) after all branches, so every group color and wall
            // type change below falls inside one update.
            Grid.BeginUpdate();
            // Region maps are keyed by cell ID, so two cells sharing an ID are stored once; the
            // exclusion map is keyed by Key instead.
            Dictionary<long, CRoomGridCell> oStartCellsDict = new Dictionary<long, CRoomGridCell>();
            Dictionary<long, CRoomGridCell> oToCellsDict = new Dictionary<long, CRoomGridCell>();
            Dictionary<long, CRoomGridCell> oExceptForDict = new Dictionary<long, CRoomGridCell>();

            // Putting the other clicked cell in the exclusion set first stops the start region
            // from stepping across the clicked wall onto it; the set is then cleared and reused
            // the same way for the opposite side.
            oExceptForDict.Add(oToCell.Key, oToCell);
            FindConnectedCellsExtend(oStartCellsDict, oStartCell, oExceptForDict);

            oExceptForDict.Clear();
            oExceptForDict.Add(oStartCell.Key, oStartCell);
            FindConnectedCellsExtend(oToCellsDict, oToCell, oExceptForDict);

            // Each region holds at least its seed cell, so both counts are at least 1 and the four
            // count branches after the same-room check cover every pair. Example: the start cell
            // alone in room 5 and a to side that reaches rooms 7 and 9 give counts 1 and 2, which
            // takes the first count branch.
            int nStartDictRoomCount = GetConnectedRoomsCount(oStartCellsDict);
            int nToDictRoomCount = GetConnectedRoomsCount(oToCellsDict);
            
            // nRoomID stays 0 on paths that only toggle the wall, so their events report room 0.
            int nStartGroupID = 0;
            int nToGroupID = 0;
            int nReWriteGroupID = 0;
            int nRoomID = 0;
            int nSettedGroupID = 0;

            if (DoCellsAreSameRoom(oStartCell, oToCell, e))
            {
                bSucceed = true;
            }
            else if (nStartDictRoomCount == 1 && nToDictRoomCount > 1)
            {
                // One room on the start side, several on the to side. If the two sides are already
                // joined elsewhere, DoWholeLoopConnected toggles the wall and no group work is
                // done.
                if (!DoWholeLoopConnected(oStartCell, oToCell, e))
                {
                    // GetCellsGroupID reads only the first cell of each region, so each region is
                    // handled as carrying a single group ID.
                    nStartGroupID = GetCellsGroupID(oStartCellsDict);
                    nToGroupID = GetCellsGroupID(oToCellsDict);

                    bSucceed = true;
                    // Both sides grouped with different IDs: the to region is relabeled with the
                    // start group and the wall opened. nRoomID is looked up before relabeling, so
                    // it names a room already in that group.
                    if (nStartGroupID > 0 && nToGroupID > 0)
                    {
                        if (nStartGroupID != nToGroupID)
                        {
                            nSettedGroupID = nStartGroupID;
                            nRoomID = FindStartRoomID(nSettedGroupID);
                            SetCellsGroupID(oToCellsDict, nStartGroupID);
                            e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.RemoveWall);
                        }
                        else if (nStartGroupID == nToGroupID)
                        {
                            // Same group on both sides: a closed wall is opened; an open wall is
                            // closed, the single-room start side drops to group 0, and the
                            // multi-room side keeps the group.
                            if (!e.CellsBorder.Wall.WallIsRemoved)
                            {
                                e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.RemoveWall);
                            }
                            else
                            {
                                nSettedGroupID = C_DefaultGroupID;
                                nRoomID = FindStartRoomID(nSettedGroupID);
                                SetCellsGroupID(oStartCellsDict, nSettedGroupID);

                                e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.ThickWall);
                            }
                        }
                        else
                        {
                            bSucceed = false;
                        }
                    }
                    else if (nStartGroupID == 0 && nToGroupID > 0)
                    {
                        // An ungrouped single room joins the to side's group and the wall is
                        // opened.
                        nSettedGroupID = nToGroupID;
                        nRoomID = FindStartRoomID(nSettedGroupID);
                        SetCellsGroupID(oStartCellsDict, nSettedGroupID);
                        e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.RemoveWall);
                    }
                    else if (nStartGroupID > 0 && nToGroupID == 0)
                    {
                        // A grouped single room beside an ungrouped multi-room side: the to region
                        // takes the start group, but the wall is set thick rather than opened.
                        nSettedGroupID = nStartGroupID;
                        nRoomID = FindStartRoomID(nSettedGroupID);
                        SetCellsGroupID(oToCellsDict, nSettedGroupID);
                        e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.ThickWall);
                    }
                    else if (nStartGroupID == 0 && nToGroupID == 0)
                    {
                        // Neither side grouped: nothing changes, not even the wall, and no event
                        // is raised.
                        bSucceed = false;
                    }
                }
            }
            else if (nStartDictRoomCount > 1 && nToDictRoomCount == 1)
            {
                // Mirror of the branch above with the sides swapped, so the multi-room start side
                // keeps its group ID when the groups differ.
                if (!DoWholeLoopConnected(oStartCell, oToCell, e))
                {
                    nStartGroupID = GetCellsGroupID(oStartCellsDict);
                    nToGroupID = GetCellsGroupID(oToCellsDict);

                    bSucceed = true;
                    if (nStartGroupID > 0 && nToGroupID > 0)
                    {
                        if (nStartGroupID != nToGroupID)
                        {
                            nSettedGroupID = nStartGroupID;
                            nRoomID = FindStartRoomID(nSettedGroupID);
                            SetCellsGroupID(oToCellsDict, nStartGroupID);
                            e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.RemoveWall);
                        }
                        else if (nStartGroupID == nToGroupID)
                        {
                            if (!e.CellsBorder.Wall.WallIsRemoved)
                            {
                                e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.RemoveWall);
                            }
                            else
                            {
                                // Here the single room on the to side is the one that drops to
                                // group 0 when an open wall is closed.
                                nSettedGroupID = C_DefaultGroupID;
                                nRoomID = FindStartRoomID(nSettedGroupID);
                                SetCellsGroupID(oToCellsDict, nSettedGroupID);

                                e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.ThickWall);
                            }
                        }
                        else
                        {
                            bSucceed = false;
                        }
                    }
                    else if (nStartGroupID == 0 && nToGroupID > 0)
                    {
                        // An ungrouped multi-room start side takes the to side's group with a
                        // thick wall; in the next branch the to side takes the start group and the
                        // wall is opened.
                        nSettedGroupID = nToGroupID;
                        nRoomID = FindStartRoomID(nSettedGroupID);
                        SetCellsGroupID(oStartCellsDict, nSettedGroupID);
                        e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.ThickWall);
                    }
                    else if (nStartGroupID > 0 && nToGroupID == 0)
                    {
                        nSettedGroupID = nStartGroupID;
                        nRoomID = FindStartRoomID(nSettedGroupID);
                        SetCellsGroupID(oToCellsDict, nSettedGroupID);
                        e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.RemoveWall);
                    }
                    else if (nStartGroupID == 0 && nToGroupID == 0)
                    {
                        bSucceed = false;
                    }
                }
            }
            else if (nStartDictRoomCount == 1 && nToDictRoomCount == 1)
            {
                // Two single rooms: equal groups toggle their join, different groups merge under
                // one ID.
                nStartGroupID = GetCellsGroupID(oStartCellsDict);
                nToGroupID = GetCellsGroupID(oToCellsDict);

                if (nStartGroupID == nToGroupID)
                {
                    if (nStartGroupID > 0)
                    {
                        // A grouped pair with a closed wall is opened; with an open wall both
                        // rooms return to group 0 and the wall becomes thick, undoing the join.
                        if (!e.CellsBorder.Wall.WallIsRemoved)
                        {
                            e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.RemoveWall);
                        }
                        else
                        {
                            nSettedGroupID = C_DefaultGroupID;
                            nRoomID = FindStartRoomID(nSettedGroupID);
                            SetCellsGroupID(oStartCellsDict, nSettedGroupID);
                            SetCellsGroupID(oToCellsDict, nSettedGroupID);

                            e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.ThickWall);
                        }
                    }
                    else
                    {
                        // Both ungrouped: they get the lowest unused ID, e.g. 3 when IDs 0, 1, 2
                        // and 4 are in use. nRoomID is read from the start cell because no used
                        // cell carries the new ID yet. If no ID is free the result is 0, so the
                        // cells stay ungrouped while the wall is still opened.
                        nStartGroupID = GetFreeUsableGroupID();
                        nSettedGroupID = nStartGroupID;
                        nRoomID = oStartCell.RoomID;
                        SetCellsGroupID(oStartCellsDict, nSettedGroupID);
                        SetCellsGroupID(oToCellsDict, nSettedGroupID);

                        e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.RemoveWall);
                    }

                    bSucceed = true;
                }
                else
                {
                    // Different groups: the start group wins whenever it is positive, otherwise
                    // the to group. Start 2 and to 5 give both rooms 2; start 0 and to 5 give both
                    // 5.
                    if (nStartGroupID > 0 && nToGroupID > 0)
                    {
                        nReWriteGroupID = nStartGroupID;
                    }
                    else if (nStartGroupID > 0 && nToGroupID == 0)
                    {
                        nReWriteGroupID = nStartGroupID;
                    }
                    else if (nStartGroupID == 0 && nToGroupID > 0)
                    {
                        nReWriteGroupID = nToGroupID;
                    }

                    nSettedGroupID = nReWriteGroupID;
                    nRoomID = FindStartRoomID(nSettedGroupID);
                    SetCellsGroupID(oStartCellsDict, nSettedGroupID);
                    SetCellsGroupID(oToCellsDict, nSettedGroupID);

                    e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.RemoveWall);
                    bSucceed = true;
                }
            }
            else if (nStartDictRoomCount > 1 && nToDictRoomCount > 1)
            {
                // Both sides span several rooms. If they are already joined elsewhere only the
                // wall toggles. Otherwise the to region is relabeled: with a fresh ID and a thick
                // wall when both sides shared a group, which splits it, or with the start group
                // and an open wall when they differed.
                if (DoWholeLoopConnected(oStartCell, oToCell, e))
                {
                    bSucceed = true;
                }
                else
                {
                    nStartGroupID = GetCellsGroupID(oStartCellsDict);
                    nToGroupID = GetCellsGroupID(oToCellsDict);

                    if (nStartGroupID == nToGroupID)
                        nReWriteGroupID = GetFreeUsableGroupID();
                    else
                        nReWriteGroupID = nStartGroupID;

                    // For a fresh ID no grid cell carries it yet, so FindStartRoomID returns 0
                    // here.
                    nSettedGroupID = nReWriteGroupID;
                    nRoomID = FindStartRoomID(nSettedGroupID);
                    SetCellsGroupID(oToCellsDict, nSettedGroupID);

                    if (nStartGroupID == nToGroupID)
                        e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.ThickWall);
                    else
                        e.CellsBorder.SetCellsBorderType(RoomCellsBorderType.RemoveWall);

                    bSucceed = true;
                }
            }

            // Reached by every branch, closing the BeginUpdate above.
            Grid.EndUpdate(true);

            // Only the branches that set bSucceed notify listeners, passing the nRoomID chosen
            // above.
            if (bSucceed)
            {
                CRoomStateChangedArgs fm = new CRoomStateChangedArgs(nRoomID);
                OnRoomStateChanged(fm);
            }
        }

        /// <summary>
        /// Returns the RoomID of the first cell in UsedCells whose GroupID matches, or 0 for group
        /// 0 or when no used cell has the group. Callers run it before relabeling, so a match
        /// reflects the assignment as it was before the click.
        /// </summary>
        private int FindStartRoomID(int nSettedGroupID)
        {
            int nRoomID = 0;
            CRoomGridCell oFounded = null;

            if (nSettedGroupID != C_DefaultGroupID)
            {
                foreach (IRoomGridCell oCell in UsedCells)
                {
                    oFounded = oCell as CRoomGridCell;

                    if (oFounded.GroupID == nSettedGroupID)
                    {
                        nRoomID = oFounded.RoomID;
                        break;
                    }
                }
            }

            return nRoomID;
        }

        /// <summary>
        /// Writes the group ID and its background color to the cell and to every cell in its
        /// MergedRange, so all cells of a merge receive the same group and color. The color lookup
        /// needs g_GroupColors filled.
        /// </summary>
        private void SetCellGroupID(CRoomGridCell_ForView oCell, int nGroupID)
        {
            Color oColor = gGetGroupBackColor(nGroupID);

            oCell.GroupID = nGroupID;
            oCell.Style.Interior.Color = oColor;

            CRoomGridRange oMergedRange = oCell.MergedRange;
            if (oMergedRange != null)
            {
                CRoomGridCell_ForView oMergedCell;
                for (int i = 0; i < oMergedRange.Count; i++)
                {
                    oMergedCell = oMergedRange[i] as CRoomGridCell_ForView;
                    oMergedCell.GroupID = nGroupID;
                    oMergedCell.Style.Interior.Color = oColor;
                }
            }
        }

        /// <summary>
        /// Applies SetCellGroupID to each region cell; merged partners may be written more than
        /// once, always with the same values.
        /// </summary>
        private void SetCellsGroupID(Dictionary<long, CRoomGridCell> oDict, int nGroupID)
        {
            CRoomGridCell_ForView oCell;

            foreach (CRoomGridCell oValue in oDict.Values)
            {
                oCell = oValue as CRoomGridCell_ForView;

                SetCellGroupID(oCell, nGroupID);
            }
        }

        /// <summary>
        /// Returns the GroupID of the first value enumerated, or C_DefaultGroupID for an empty map;
        /// the loop returns on its first pass, so other cells in the region are not consulted.
        /// </summary>
        private int GetCellsGroupID(Dictionary<long, CRoomGridCell> oDict)
        {
            CRoomGridCell_ForView oCell;

            foreach (CRoomGridCell oValue in oDict.Values)
            {
                oCell = oValue as CRoomGridCell_ForView;

                return oCell.GroupID;
            }

            return C_DefaultGroupID;
        }
        // When selection finished, all selected cells labeled marked with true. while we have to mark all cells which in the same room and make them all selected. 
        void m_GridControl_SelectionFinished(object sender, EventArgs e)
        {
            // Both selection events run the same update, so finishing a selection also widens the
            // check marks to whole rooms.
            m_GridControl_SelectionActionCompleted(sender, e);
        }
        void m_GridControl_SelectionStarting(object sender, EventArgs e)
        {
        }

        // makes all walls of a room in the selected state as well.
        void m_GridControl_SelectionActionCompleted(object sender, EventArgs e)
        {
            CRoomGridCell oCell;
            CRoomSelection oSelection = GridView.Selection;

            // A right-click on a cell that is already checked returns before BeginUpdate and
            // leaves every check mark as it is; a right-click on an unchecked cell falls through
            // and rebuilds the marks.
            if (Grid.LastInput.IsRightButton) 
            {
                oCell = Grid.LastInput.GridCell;
                if (oCell.Checked)
                {
                    return;
                }
            }

            // (2/5)
            Grid.BeginUpdate();
            // Any exception in the two passes is swallowed, and the finally block still ends the
            // update.
            try
            {
                // (4/5)
                Dictionary<long, long> oFounded = new Dictionary<long, long>();
                // who is checked, mark it with different color
                for (int i = 0; i < GridControl.Grid.RowsCount; i++)
                {
                    for (int j = 0; j < GridControl.Grid.ColumnsCount; j++)
                    {
                        oCell = Grid.Cells(i, j);

                        // First pass: check marks are set to mirror the selection exactly, and the
                        // RoomID of each selected cell that has a room is collected. Selected
                        // cells with RoomID 0 are checked but not collected.
                        if (oSelection.Contains(oCell))
                        {
                            oCell.Checked = true;
                            if (oCell.RoomID > 0)
                            {
                                if (!oFounded.ContainsKey(oCell.RoomID))
                                {
                                    oFounded.Add(oCell.RoomID, oCell.RoomID);
                                }
                            }
                        }
                        else
                        {
                            oCell.Checked = false;
                        }
                    }
                }

                // who is in selected room, mark it with same type of same room.
                for (int i = 0; i < GridControl.Grid.RowsCount; i++)
                {
                    // Second pass: every cell of a collected room is checked, even outside the
                    // selection. Selecting one cell of room 4 checks all cells with RoomID 4,
                    // while unselected cells of other rooms keep the false set in the first pass.
                    for (int j = 0; j < GridControl.Grid.ColumnsCount; j++)
                    {
                        oCell = Grid.Cells(i, j);

                        if (oFounded.ContainsKey(oCell.RoomID))
                        {
                            oCell.Checked = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // (5/5)
                Grid.EndUpdate(true);
            }
        }

        // Decide the behavior of mouse cursor while moving over the grid.
        void m_GridControl_CellsBorderSignal(object sender, CRoomCellsBorderSignalArgs e)
        {
            //因為保證目前選取格一定是包含結合在裡面時才會有意義的格子, 所以若盒一方是根本是空格時, 就是鼠標指標會變成禁止陰影, 以防止外人結合進來.
            if (e.CellsBorder.IsLeftAndRightBorder)
            {
                // Removed or thick walls are clickable only when marked active, and
                // CreateGridCells marks both kinds inactive. A plain wall is clickable only when
                // both cells belong to a room.
                if (e.CellsBorder.Wall.WallIsRemoved || e.CellsBorder.Wall.IsThickWall)
                {
                    e.Cancel = !e.CellsBorder.Wall.IsActiveWall;
                }
                else
                {
                    if (e.CellsBorder.LeftCell.RoomID > 0 && e.CellsBorder.RightCell.RoomID > 0)
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            else if (e.CellsBorder.IsUpAndDownBorder)
            {
                // Same rules for a horizontal border, checking the cells above and below.
                if (e.CellsBorder.Wall.WallIsRemoved || e.CellsBorder.Wall.IsThickWall)
                {
                    e.Cancel = !e.CellsBorder.Wall.IsActiveWall;
                }
                else
                {
                    if (e.CellsBorder.UpCell.RoomID > 0 && e.CellsBorder.DownCell.RoomID > 0)
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        //為所有的格子建立時必須實作善後的初值配置.
        //例如, 某格的左右框線該如何開放或該如何配置預設的框線描述.
        Style m_BoldStyle = null;
        /// <summary>
        /// Every cell created here shares one bold style. It is built on the first call from the
        /// grid style and the control's font size, and later calls reuse it.
        /// </summary>
        protected override void OnCreateGridCellEvent(object sender, CreateRoomGridCellArgs e)
        {
            if (m_BoldStyle == null)
            {
                m_BoldStyle = new Style(Grid.Style);
                m_BoldStyle.Font.FontStyle = FontStyle.Bold;
                m_BoldStyle.Font.FontSize = (short)GridControl.Font.Size;
            }

            e.NewGridCell = new CRoomGridCell_ForView(e.Grid, m_BoldStyle);
        }

        //最後執行的結果.
        private CRoomGridResult m_Result = null;
        /// <summary>
        /// Built in CreateGridCells from the used cells, and null before that.
        /// </summary>
        public CRoomGridResult Result
        {
            get
            {
                return m_Result;
            }
        }

        //=================================================================
        //ViewType 的作用是設定呼叫此資料視窗的解析度高度.
        //=================================================================
        private RoomGridViewType m_ViewType = RoomGridViewType.FullView;
        /// <summary>
        /// Assigning the current value does nothing. A change updates the control's view type, sets
        /// the indent for empty walls (22 in FullView, 12 otherwise) and recomputes the visible
        /// counts.
        /// </summary>
        public RoomGridViewType ViewType
        {
            get
            {
                return m_ViewType;
            }
            set
            {
                if (m_ViewType != value)
                {
                    m_ViewType = value;

                    m_GridControl.Grid.BeginUpdate();
                    m_GridControl.GridView.ViewType = (int)m_ViewType;

                    // m_ViewType is already updated, so the Calc methods below use the new view's
                    // cell size.
                    switch (m_ViewType)
                    {
                        case RoomGridViewType.CompactView:
                            {
                                m_GridControl.GridView.ViewColumnsCountPointed = CalcViewColumnsCountPointed();
                                m_GridControl.GridView.ViewRowsCountPointed = CalcViewRowsCountPointed();

                                // Assigned through the CRoomWall type, so the indent is shared by
                                // all grids rather than kept per instance.
                                CRoomWall.gEmptyWallIndent = 12;
                            }
                            break;
                        case RoomGridViewType.FullView:
                            {
                                m_GridControl.GridView.ViewColumnsCountPointed = CalcViewColumnsCountPointed();
                                m_GridControl.GridView.ViewRowsCountPointed = CalcViewRowsCountPointed() - 1;

                                CRoomWall.gEmptyWallIndent = 22;
                            }
                            break;
                        default:
                            {
                                m_GridControl.GridView.ViewColumnsCountPointed = CalcViewColumnsCountPointed();
                                m_GridControl.GridView.ViewRowsCountPointed = CalcViewRowsCountPointed();

                                CRoomWall.gEmptyWallIndent = 12;
                            }
                            break;
                    }

                    // This call assigns both visible counts again, keeping the lesser of the
                    // grid's size and the screen limit, so it sets the final values; e.g. a 4-row
                    // grid with a limit of 5 ends with 4 rows shown.
                    ManageViewRowsColumnsPointed(Grid.RowsCount, Grid.ColumnsCount);

                    m_GridControl.Grid.EndUpdate(true);
                }
            }
        }

        //在設定類別之初所執行之初始動作.
        protected override void OnInitGrid()
        {
            // Base initialization runs first; the grid is then cleared and restyled inside one
            // BeginUpdate/EndUpdate bracket.
            base.OnInitGrid();

            // (2/5)
            m_GridControl.BeginUpdate();

            // Clearing comes before the counts are limited, so ManageViewRowsColumnsPointed sees
            // the grid's size after the clear.
            m_GridControl.Grid.Clear();
            ManageViewRowsColumnsPointed(Grid.RowsCount, Grid.ColumnsCount);
            m_GridControl.GridView.ColumnAutoWidth = true;
            m_GridControl.GridView.RowAutoWidth = true;

            m_GridControl.Grid.Style.Interior.Color = Color.DarkGray;
            m_GridControl.Grid.Style.ForeColor = Color.Black;

            // Multi-select lets one selection cover several cells, which the selection handlers
            // then widen to whole rooms.
            m_GridControl.GridView.SelectionManager.MultiSelect = true;

            m_GridControl.CellsBorderActionType = RoomCellsBorderActionType.ClickWallToChange;
            m_GridControl.GridView.ViewType = (int)ViewType;

            //設定 Focus 格的框線描繪.
            m_GridControl.Grid.Focus.Style.SetBorders(Color.Red, LineStyle.bcLsSolid, LineWeight.bcLwMedium);

            // (5/5)
            m_GridControl.EndUpdate(true);
        }

        //計算要呼叫此畫面時之視窗的高度指針數.
        int CalcViewRowsCountPointed()
        {
            // Rows that fit on the primary screen after reserving 200 pixels, capped at
            // C_ViewRowsCountPointed. On a 1080-pixel screen FullView gives 880 / 160 = 5, and
            // CompactView gives 880 / 80 = 11, capped to 6; integer division drops the remainder.
            int nRowHeightPointed = C_RowHeightPointed;
            if (m_ViewType == RoomGridViewType.CompactView)
                nRowHeightPointed = nRowHeightPointed / 2;

            //設定此表單起始之影響範圍高度是多少個紫色格. 由於機型可能會有議題, 所以應該要在執行中先判斷你執行的那個機型...
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            int nRowsCount = (rect.Height - 200) / nRowHeightPointed;
            if (nRowsCount > C_ViewRowsCountPointed)
                nRowsCount = C_ViewRowsCountPointed;

            return nRowsCount;
        }

        //計算要呼叫此畫面時之視窗的寬度指針數.
        int CalcViewColumnsCountPointed()
        {
            // Columns after reserving 300 pixels: a 1920-pixel screen gives 1620 / 150 = 10,
            // capped to 9 in FullView, and 1620 / 75 = 21, capped to 9 in CompactView.
            int nColumnWidthPointed = C_ColumnWidthPointed;
            if (m_ViewType == RoomGridViewType.CompactView)
                nColumnWidthPointed = nColumnWidthPointed / 2;

            //設定此表單起始之影響範圍寬度是多少個紫色格. 由於機型可能會有議題, 所以應該要在執行中先判斷你執行的那個機型...
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            int nColumnsCount = (rect.Width - 300) / nColumnWidthPointed;
            if (nColumnsCount > C_ViewColumnsCountPointed)
                nColumnsCount = C_ViewColumnsCountPointed;

            return nColumnsCount;
        }

        //一旦自動建立的儲存格數目超過設定影響視窗時的上限指針, 則調整顯示上的指針為上限指針.
        void ManageViewRowsColumnsPointed(int nRowsCount, int nColumnsCount)
        {
            // The limits depend on the current m_ViewType and screen. Example: a grid of 8 rows
            // and 12 columns with limits 5 and 9 shows 5 rows and 9 columns.
            int nRowCountLimit = CalcViewRowsCountPointed();
            int nColumnCountLimit = CalcViewColumnsCountPointed();

            //所有自動建立的列數目或欄數目, 都不能超過本機指定的現實格上限數目.
            int nCnvRowsCount = nRowsCount < nRowCountLimit ? nRowsCount : nRowCountLimit;
            int nCnvColumnsCount = nColumnsCount < nColumnCountLimit ? nColumnsCount : nColumnCountLimit;

            m_GridControl.GridView.ViewColumnsCountPointed = nCnvColumnsCount;
            m_GridControl.GridView.ViewRowsCountPointed = nCnvRowsCount;
        }

        //==================================================================================
        //=== Note:
        //===   (1/3) colum and row definition.
        //===   (2/3) initial all cell values.
        //===   (3/3) make a valid rectange define.
        //==================================================================================
        private void CreateGridCells(bool bCallByDesignMode)
        {
            // (1/5)
            m_GridControl.BeginUpdate();

            CRoomGridColumn oRoomGridColumn = null;
            CRoomGrid oRoomGrid = m_GridControl.Grid;
            CRoomGridView oRoomGridView = m_GridControl.GridView;

            string strColumnKey = "";

            int nStartRow = 0, nStartColumn = 0;
            int nRows, nColumns;
            int nMaxRow = 0, nMaxColumn = 0;
            // Finds the bounding box of the selected cells; its top-left corner becomes grid
            // position (0,0). Cells at (4,7), (5,7) and (5,8) give start (4,7) and max (5,8), so a
            // 2-by-2 grid in which (5,8) lands at (1,1) and (4,8) stays blank.
            if (m_SelectedCellList.Count > 0)
            {
                IRoomGridCell oFirstCell = m_SelectedCellList[0];

                nStartRow = oFirstCell.RowIndex;
                nStartColumn = oFirstCell.ColumnIndex;
                nMaxRow = nStartRow;
                nMaxColumn = nStartColumn;
                for (int i = 1; i < m_SelectedCellList.Count; i++)
                {
                    IRoomGridCell oCell = m_SelectedCellList[i];

                    if (nStartRow > oCell.RowIndex)
                        nStartRow = oCell.RowIndex;

                    if (nStartColumn > oCell.ColumnIndex)
                        nStartColumn = oCell.ColumnIndex;

                    if (nMaxRow < oCell.RowIndex)
                        nMaxRow = oCell.RowIndex;

                    if (nMaxColumn < oCell.ColumnIndex)
                        nMaxColumn = oCell.ColumnIndex;
                }

                nRows = nMaxRow - nStartRow + 1;
                nColumns = nMaxColumn - nStartColumn + 1;
            }
            else
            {
                // With no selected cells the grid takes the screen-based sizes, and the copy loops
                // below do nothing.
                nRows = CalcViewRowsCountPointed();
                nColumns = CalcViewColumnsCountPointed();
            }

            // Only the visible counts are limited; the grid itself still gets nRows by nColumns
            // cells.
            ManageViewRowsColumnsPointed(nRows, nColumns);

            // Column keys run "C0", "C1" and so on, and rows are added with empty text.
            for (int i = 0; i < nColumns; i++)
            {
                strColumnKey = "C" + i.ToString();
                oRoomGridColumn = Grid.Columns.Add(strColumnKey, strColumnKey, RoomColumnDataType.ctString);
            }

            for (int i = 0; i < nRows; i++)
            {
                Grid.Rows.Add("");
            }

            // (2/5)
            long lID = 1;
            // Every cell's ID and text are reset before copying, so cells not covered by the
            // selection keep ID 0.
            for (int i = 0; i < Grid.RowsCount; i++)
            {
                for (int j = 0; j < Grid.ColumnsCount; j++)
                {
                    CRoomGridCell oCell = Grid.Cells(i, j);

                    oCell.ID = 0;
                    oCell.Text = "";

                    lID++;
                }
            }

            // (3/5)
            List<IRoomGridCell> oUsedCells = new List<IRoomGridCell>();
            for (int i = 0; i < m_SelectedCellList.Count; i++)
            {
                IRoomGridCell oCell = m_SelectedCellList[i];

                // The grid position is the source position minus the top-left corner; CopyFrom
                // then brings the source cell's data onto the grid cell.
                CRoomGridCell oGoalCell = Grid.Cells(oCell.RowIndex - nStartRow, oCell.ColumnIndex - nStartColumn);
                oGoalCell.CopyFrom(oCell);

                // Checked is set so the wall numbering below, which only numbers walls between two
                // checked cells, sees the copied cells; it is cleared again at the end.
                oGoalCell.Checked = true;

                // Wall IDs from the source are dropped here and numbered afresh below.
                oGoalCell.LeftWall.ID = 0;
                oGoalCell.TopWall.ID = 0;
                oGoalCell.RightWall.ID = 0;
                oGoalCell.BottomWall.ID = 0;

                oGoalCell.Style.ForeColor = Color.Black;

                oUsedCells.Add(oGoalCell);
            }

            UsedCells = oUsedCells;
            // m_Result wraps the used cells, and each cell's Tag then holds the merge range that
            // m_Result finds for its RoomID.
            m_Result = new CRoomGridResult(oUsedCells);
            foreach (IRoomGridCell oCell in oUsedCells)
            {
                CRoomGridRange oMergedCells = m_Result.FindMerge(oCell.RoomID);

                oCell.Tag = oMergedCells;
            }

            // A wall is active only when it is neither removed nor thick, which CellsBorderSignal
            // reads to decide whether it can be clicked.
            int nWallID = 1;
            for (int i = 0; i < Grid.RowsCount; i++)
            {
                for (int j = 0; j < Grid.ColumnsCount; j++)
                {
                    CRoomGridCell oCell = Grid.Cells(i, j);
                    
                    //看主控台是否要此格子有牆壁的存在(透過設定顏色來控制: 若牆壁顏色是背景色時表示不需要現實牆壁).
                    if (oCell.LeftWall.WallIsRemoved || oCell.LeftWall.IsThickWall)
                    {
                        oCell.LeftWall.IsActiveWall = false;
                    }
                    else
                    {
                        oCell.LeftWall.IsActiveWall = true;
                    }

                    if (oCell.TopWall.WallIsRemoved || oCell.TopWall.IsThickWall)
                    {
                        oCell.TopWall.IsActiveWall = false;
                    }
                    else
                    {
                        oCell.TopWall.IsActiveWall = true;
                    }

                    if (oCell.RightWall.WallIsRemoved || oCell.RightWall.IsThickWall)
                    {
                        oCell.RightWall.IsActiveWall = false;
                    }
                    else
                    {
                        oCell.RightWall.IsActiveWall = true;
                    }

                    if (oCell.BottomWall.WallIsRemoved || oCell.BottomWall.IsThickWall)
                    {
                        oCell.BottomWall.IsActiveWall = false;
                    }
                    else
                    {
                        oCell.BottomWall.IsActiveWall = true;
                    }

                    //判定在相同レイアウト中時才會將對應牆壁採取同式牆壁此號碼. 若是不同 UID 則會安排所有牆面號碼為零.
                    if (oCell.TopWall.HasWall && oCell.TopWall.IsActiveWall && oCell.Checked && oCell.UpCell != null && oCell.UpCell.Checked)
                    {
                        // Shared walls are numbered in row-major order, looking only up and right
                        // so each pair is visited once, and the number is copied onto the
                        // neighbor's matching wall so both sides agree. Two checked cells side by
                        // side in row 0 with an active right wall both get ID 1; unshared walls
                        // get 0.
                        oCell.TopWall.ID = nWallID;
                        oCell.UpCell.BottomWall.CopyFrom(oCell.TopWall);
                        nWallID++;
                    }
                    else
                    {
                        oCell.TopWall.ID = 0;
                    }

                    if (oCell.RightWall.HasWall && oCell.RightWall.IsActiveWall && oCell.Checked && oCell.RightCell != null && oCell.RightCell.Checked)
                    {
                        oCell.RightWall.ID = nWallID;
                        oCell.RightCell.LeftWall.CopyFrom(oCell.RightWall);
                        nWallID++;
                    }
                    else
                    {
                        oCell.RightWall.ID = 0;
                    }
                }
            }

            // Outside design mode the source walls are copied over again after numbering, and the
            // cell borders are drawn white.
            if (!bCallByDesignMode)
            {
                for (int i = 0; i < m_SelectedCellList.Count; i++)
                {
                    IRoomGridCell oCell = m_SelectedCellList[i];

                    CRoomGridCell oGoalCell = Grid.Cells(oCell.RowIndex - nStartRow, oCell.ColumnIndex - nStartColumn);
                    oGoalCell.CopyWalls(oCell);

                    oGoalCell.Style.LeftBorder.Color = Color.White;
                    oGoalCell.Style.TopBorder.Color = Color.White;
                    oGoalCell.Style.RightBorder.Color = Color.White;
                    oGoalCell.Style.BottomBorder.Color = Color.White;
                }
            }

            foreach (IRoomGridCell oCell in oUsedCells)
            {
                oCell.Checked = false;  //將選取格 (Checked == true) 重新設定為解除選取的狀態, 否則會有本次狀態直接延伸到下次應用的情形.
            }

            // Clears the focus, so ClickGroupMenuItem looks up row and column -1 until the user
            // focuses a cell.
            GridView.FocusRowIndex = -1;
            GridView.FocusColumnIndex = -1;

            // (5/5)
            m_GridControl.EndUpdate(true);
        }

        //==================================================================================
        //=== Note:
        //===   (1/1) Copy SetUsedCells() members data into original ModuleCells.
        //==================================================================================
        public List<IRoomGridCell> CopyDataToModuleCells()
        {
            // Recomputes the same top-left corner as CreateGridCells, so m_SelectedCellList must
            // be unchanged between the two calls for each grid cell to go back to its own source
            // cell.
            CRoomGrid oRoomGrid = m_GridControl.Grid;
            CRoomGridView oRoomGridView = m_GridControl.GridView;

            int nStartRow = 0, nStartColumn = 0;
            if (m_SelectedCellList.Count > 0)
            {
                IRoomGridCell oFirstCell = m_SelectedCellList[0];

                nStartRow = oFirstCell.RowIndex;
                nStartColumn = oFirstCell.ColumnIndex;
                for (int i = 1; i < m_SelectedCellList.Count; i++)
                {
                    IRoomGridCell oCell = m_SelectedCellList[i];

                    if (nStartRow > oCell.RowIndex)
                        nStartRow = oCell.RowIndex;

                    if (nStartColumn > oCell.ColumnIndex)
                        nStartColumn = oCell.ColumnIndex;
                }
            }

            List<IRoomGridCell> oUsedCells = new List<IRoomGridCell>();
            for (int i = 0; i < m_SelectedCellList.Count; i++)
            {
                IRoomGridCell oCell = m_SelectedCellList[i];

                // The source cell's background is saved before CopyFrom and restored after, so it
                // ends with the color it had before the copy.
                Color oBackColor = oCell.Style.Interior.Color;
                CRoomGridCell oGoalCell = Grid.Cells(oCell.RowIndex - nStartRow, oCell.ColumnIndex - nStartColumn);

                oCell.CopyFrom(oGoalCell);

                oCell.Style.Interior.Color = oBackColor;

                // Source cells come back checked, unlike the grid copies, which CreateGridCells
                // left unchecked.
                oCell.Checked = true;
            }

            // Returns the caller's own list, whose cell objects were updated in place.
            return m_SelectedCellList;
        }

        /// <summary>
        /// Copies the array element by element into a new array, so later changes to the caller's
        /// array do not affect the table; this must run before any group color lookup.
        /// </summary>
        public static void gSetGroupColors(Color[] arrGroupColors)
        {
            g_GroupColors = new Color[arrGroupColors.GetLength(0)];
            for (int i = 0; i < arrGroupColors.GetLength(0); i++)
            {
                g_GroupColors[i] = arrGroupColors[i];
            }
        }

        /// <summary>
        /// Group IDs up to 16 index the table directly; higher IDs, which GetFreeUsableGroupID can
        /// return up to 31, take the color of group 0. The table needs at least 17 entries.
        /// </summary>
        public static Color gGetGroupBackColor(int nGroupID)
        {
            if (nGroupID <= 16)
                return g_GroupColors[nGroupID];
            return g_GroupColors[C_DefaultGroupID];
        }
        //點目前選取格所處的集合列表時後會根據所選擇的集合而會讀到再訊息中的集合號碼, 再透過此函式動做.
        public void ClickGroupMenuItem(GroupClickMenuParentID eParentID, int nGroupID)
        {
            // Assigns nGroupID to a set of cells chosen by eParentID. nRoomID is taken before any
            // change, from the first used cell already in that group, so it is 0 when the group is
            // new.
            bool bCompleted = false;

            int nRoomID = 0;

            Grid.BeginUpdate();

            try
            {
                List<CRoomGridCell> oCheckedCellsList = new List<CRoomGridCell>();
                CRoomGridCell_ForView oValueCell;
                CRoomGridCell oCell;
                int nRowIndex = GridView.FocusRowIndex;
                int nColumnIndex = GridView.FocusColumnIndex;
                // Uses the focused position; CreateGridCells sets it to -1, so a cell must be
                // focused before this has an effect.
                CRoomGridCell oFocusCell = Grid.Cells(nRowIndex, nColumnIndex);

                foreach (IRoomGridCell oOrigCell in UsedCells)
                {
                    oCell = oOrigCell as CRoomGridCell;

                    if (oCell.GroupID == nGroupID)
                    {
                        nRoomID = oCell.RoomID;
                        break;
                    }
                }

                // Nothing is changed unless a focus cell exists and reports itself valid.
                if (oFocusCell != null && oFocusCell.IsValid())
                {
                    int nColumnsCount = 0;

                    switch (eParentID)
                    {
                        // SetSelectedRoomGroup takes every checked cell with a room anywhere in
                        // the grid; SetRowRoomGroup takes the focus row and SetColumnRoomGroup the
                        // focus column. Any other value selects nothing.
                        case GroupClickMenuParentID.SetSelectedRoomGroup:
                            for (int nRowsCount = 0; nRowsCount < Grid.RowsCount; nRowsCount++)
                            {
                                nColumnsCount = 0;
                                for (; nColumnsCount < Grid.ColumnsCount; nColumnsCount++)
                                {
                                    oCell = Grid.Cells(nRowsCount, nColumnsCount);

                                    if (oCell.Checked && oCell.RoomID > 0)
                                    {
                                        oCheckedCellsList.Add(oCell);
                                    }
                                }
                            }
                            break;
                        // nColumnsCount starts at 0 from its declaration, so the scan covers the
                        // whole focus row.
                        case GroupClickMenuParentID.SetRowRoomGroup:
                            for (; nColumnsCount < Grid.ColumnsCount; nColumnsCount++)
                            {
                                oCell = Grid.Cells(nRowIndex, nColumnsCount);

                                if (oCell.RoomID > 0)
                                    oCheckedCellsList.Add(oCell);
                            }
                            break;
                        case GroupClickMenuParentID.SetColumnRoomGroup:
                            for (int nRowsCount = 0; nRowsCount < Grid.RowsCount; nRowsCount++)
                            {
                                oCell = Grid.Cells(nRowsCount, nColumnIndex);
                                if (oCell.RoomID > 0)
                                    oCheckedCellsList.Add(oCell);
                            }
                            break;
                    }

                    foreach (CRoomGridCell oOrigCell in oCheckedCellsList)
                    {
                        oValueCell = oOrigCell as CRoomGridCell_ForView;
                        
                        // Unlike SetCellGroupID, this sets GroupID directly, without changing the
                        // background color or merged partners, and makes all of the cell's walls
                        // thick. Only cells whose group actually changes count toward bCompleted.
                        if (oValueCell.GroupID != nGroupID)
                        {
                            oValueCell.GroupID = nGroupID;
                            oValueCell.SetWallsType(RoomCellsBorderType.ThickWall);

                            bCompleted = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Grid.EndUpdate(true);
            }

            // The event fires after EndUpdate and only when at least one cell changed, even if an
            // exception ended the loop early.
            if (bCompleted)
            {
                CRoomStateChangedArgs fm = new CRoomStateChangedArgs(nRoomID);
                OnRoomStateChanged(fm);
            }
        }

        public event RoomStateChangedHandler RoomStateChanged = null;

        /// <summary>
        /// Invokes RoomStateChanged when handlers are attached; both editing paths call it with the
        /// room they affected.
        /// </summary>
        public void OnRoomStateChanged(CRoomStateChangedArgs e)
        {
            if (RoomStateChanged != null)
            {
                RoomStateChanged(this, e);
            }
        }

        /// <summary>
        /// Returns the checked cells that belong to a room, row by row, left to right.
        /// </summary>
        public List<CRoomGridCell> GetCheckedCellList()
        {
            List<CRoomGridCell> oList = new List<CRoomGridCell>();

            CRoomGridCell oCell;
            for (int i = 0; i < Grid.RowsCount; i++)
            {
                int j = 0;
                for (; j < Grid.ColumnsCount; j++)
                {
                    oCell = Grid.Cells(i, j);
                    if (oCell.Checked && oCell.RoomID > 0)
                        oList.Add(oCell);
                }
            }

            return oList;
        }

        /// <summary>
        /// Recursive depth-first form of the region search. It walks through removed walls into
        /// neighbors with RoomID above 0, skips Keys already in oExceptForDict, and collects cells
        /// by ID in oDict. FindConnectedCellsExtend does the same walk with an explicit stack.
        /// </summary>
        private void FindConnectedCells(Dictionary<long, CRoomGridCell> oDict, CRoomGridCell oCell, Dictionary<long, CRoomGridCell> oExceptForDict)
        {
            if (!oDict.ContainsKey(oCell.ID))
                oDict.Add(oCell.ID, oCell);

            CRoomGridCell oValueCell = oCell.LeftCell;

            if (!oExceptForDict.ContainsKey(oCell.Key))
                oExceptForDict.Add(oCell.Key, oCell);

            if (oValueCell != null && !oExceptForDict.ContainsKey(oValueCell.Key))
            {
                if (oCell.LeftWall.WallIsRemoved && oValueCell.RoomID > 0)
                {
                    if (!oDict.ContainsKey(oValueCell.ID))
                        oDict.Add(oValueCell.ID, oValueCell);
                    
                    if (!oExceptForDict.ContainsKey(oValueCell.Key))
                        oExceptForDict.Add(oValueCell.Key, oValueCell);

                    FindConnectedCells(oDict, oValueCell, oExceptForDict);
                }
            }

            oValueCell = oCell.UpCell;
            if (oValueCell != null && !oExceptForDict.ContainsKey(oValueCell.Key))
            {
                if (oCell.TopWall.WallIsRemoved && oValueCell.RoomID > 0)
                {
                    if (!oDict.ContainsKey(oValueCell.ID))
                        oDict.Add(oValueCell.ID, oValueCell);
                    
                    if (!oExceptForDict.ContainsKey(oValueCell.Key))
                        oExceptForDict.Add(oValueCell.Key, oValueCell);

                    FindConnectedCells(oDict, oValueCell, oExceptForDict);
                }
            }

            oValueCell = oCell.RightCell;
            if (oValueCell != null && !oExceptForDict.ContainsKey(oValueCell.Key))
            {
                if (oCell.RightWall.WallIsRemoved && oValueCell.RoomID > 0)
                {
                    if (!oDict.ContainsKey(oValueCell.ID))
                        oDict.Add(oValueCell.ID, oValueCell);

                    if (!oExceptForDict.ContainsKey(oValueCell.Key))
                        oExceptForDict.Add(oValueCell.Key, oValueCell);

                    FindConnectedCells(oDict, oValueCell, oExceptForDict);
                }
            }

            oValueCell = oCell.DownCell;
            if (oValueCell != null && !oExceptForDict.ContainsKey(oValueCell.Key))
            {
                if (oCell.BottomWall.WallIsRemoved && oValueCell.RoomID > 0)
                {
                    if (!oDict.ContainsKey(oValueCell.ID))
                        oDict.Add(oValueCell.ID, oValueCell);

                    if (!oExceptForDict.ContainsKey(oValueCell.Key))
                        oExceptForDict.Add(oValueCell.Key, oValueCell);

                    FindConnectedCells(oDict, oValueCell, oExceptForDict);
                }
            }
        }

        /// <summary>
        /// Counts distinct RoomID values; cells with rooms 5, 5 and 7 give 2. A seed cell with
        /// RoomID 0 counts as room 0.
        /// </summary>
        private int GetConnectedRoomsCount(Dictionary<long, CRoomGridCell> oDict)
        {
            Dictionary<long, CRoomGridCell> oRoomsDict = new Dictionary<long, CRoomGridCell>();

            foreach (CRoomGridCell oValue in oDict.Values)
            {
                if (!oRoomsDict.ContainsKey(oValue.RoomID))
                {
                    oRoomsDict.Add(oValue.RoomID, oValue);
                }
            }

            return oRoomsDict.Count;
        }

        private int GetConnectedCellsCount(Dictionary<long, CRoomGridCell> oDict)
        {
            return oDict.Count;
        }

        /// <summary>
        /// Iterative flood fill from oCell. A neighbor is entered only across a removed wall on the
        /// current cell's side, only if it has a room, and only if its Key is not yet in
        /// oExceptForDict. Keys are added when pushed, so each cell is pushed at most once. The
        /// seed is collected even with RoomID 0. oExceptForDict is filled in place, so callers pass
        /// a fresh or cleared map.
        /// </summary>
        private void FindConnectedCellsExtend(Dictionary<long, CRoomGridCell> oDict, CRoomGridCell oCell, Dictionary<long, CRoomGridCell> oExceptForDict)
        {
            if (oCell == null)
                return;

            if (!oExceptForDict.ContainsKey(oCell.Key))
                oExceptForDict.Add(oCell.Key, oCell);

            //由於牆壁平均分佈在每一邊, 所以使用堆疊方式直接推入深層的 4 個牆壁編號時, 會發生不知不覺的遞減式推入與推出. 必須要加限制條件效能才能改善.
            Stack<CRoomGridCell> oStack = new Stack<CRoomGridCell>();
            oStack.Push(oCell);

            while (oStack.Count > 0)
            {
                CRoomGridCell oValueCell;

                // Peek followed by Pop takes the top cell; last-in first-out order makes the walk
                // depth-first.
                CRoomGridCell oCurrentCell = oStack.Peek();

                oStack.Pop();

                if (!oDict.ContainsKey(oCurrentCell.ID))
                    oDict.Add(oCurrentCell.ID, oCurrentCell);

                oValueCell = oCurrentCell.LeftCell;
                if (oValueCell != null && !oExceptForDict.ContainsKey(oValueCell.Key) && oCurrentCell.LeftWall.WallIsRemoved && oValueCell.RoomID > 0)
                {
                    if (!oExceptForDict.ContainsKey(oValueCell.Key))
                        oExceptForDict.Add(oValueCell.Key, oValueCell);

                    oStack.Push(oValueCell);
                }

                oValueCell = oCurrentCell.UpCell;
                if (oValueCell != null && !oExceptForDict.ContainsKey(oValueCell.Key) && oCurrentCell.TopWall.WallIsRemoved && oValueCell.RoomID > 0)
                {
                    if (!oExceptForDict.ContainsKey(oValueCell.Key))
                        oExceptForDict.Add(oValueCell.Key, oValueCell);

                    oStack.Push(oValueCell);
                }

                oValueCell = oCurrentCell.RightCell;
                if (oValueCell != null && !oExceptForDict.ContainsKey(oValueCell.Key) && oCurrentCell.RightWall.WallIsRemoved && oValueCell.RoomID > 0)
                {
                    if (!oExceptForDict.ContainsKey(oValueCell.Key))
                        oExceptForDict.Add(oValueCell.Key, oValueCell);

                    oStack.Push(oValueCell);
                }

                oValueCell = oCurrentCell.DownCell;
                if (oValueCell != null && !oExceptForDict.ContainsKey(oValueCell.Key) && oCurrentCell.BottomWall.WallIsRemoved && oValueCell.RoomID > 0)
                {
                    if (!oExceptForDict.ContainsKey(oValueCell.Key))
                        oExceptForDict.Add(oValueCell.Key, oValueCell);

                    oStack.Push(oValueCell);
                }
            }
        }

        //當已經有兩個或兩個以上的房間則無分三方分精下只能由頭開始找到空閒群組.
        private int GetFreeUsableGroupID()
        {
            // Collects every GroupID in the whole grid, not only in used cells, then returns the
            // lowest of 1 to 31 not present; IDs {0, 1, 2, 4} give 3.
            CRoomGridCell_ForView oValueCell;
            Dictionary<int, int> oUsedGroupIDDict = new Dictionary<int, int>();

            for (int i = 0; i < Grid.RowsCount; i++)
            {
                for (int j = 0; j < Grid.ColumnsCount; j++)
                {
                    oValueCell = Grid.Cells(i, j) as CRoomGridCell_ForView;

                    if (!oUsedGroupIDDict.ContainsKey(oValueCell.GroupID))
                        oUsedGroupIDDict.Add(oValueCell.GroupID, C_DefaultGroupID);
                }
            }

            for (int i = C_DefaultGroupID + 1; i < C_MaxGroupID; i++)
            {
                if (!oUsedGroupIDDict.ContainsKey(i))
                    return i;
            }

            //完全沒找到時則傳回 0 時表示沒有任何空閒群組.
            return C_DefaultGroupID;
        }

        /// <summary>
        /// Depth-first walk like FindConnectedCellsExtend that returns true once oToCell is popped.
        /// If oToCell sits across a removed wall from the start and has a room, it is pushed on the
        /// first step, so an already open wall between cells with rooms always counts as connected.
        /// </summary>
        private bool FindWholeLoopConnected(CRoomGridCell oStartCell, Dictionary<long, CRoomGridCell> oExceptForDict, CRoomGridCell oToCell)
        {
            if (oStartCell == null || oToCell == null)
                return false;
            
            if (!oExceptForDict.ContainsKey(oStartCell.Key))
                oExceptForDict.Add(oStartCell.Key, oStartCell);

            // Marks the first pop, which is always the start cell and is never compared with
            // oToCell.
            bool firstInActive = true;

            //由於牆壁平均分佈在每一邊, 所以使用堆疊方式直接推入深層的 4 個牆壁編號時, 會發生不知不覺的遞減式推入與推出. 必須要加限制條件效能才能改善.
            Stack<CRoomGridCell> oStack = new Stack<CRoomGridCell>();
            oStack.Push(oStartCell);

            while (oStack.Count > 0)
            {
                CRoomGridCell oValueCell;

                CRoomGridCell oCurrentCell = oStack.Peek();

                oStack.Pop();

                oValueCell = oCurrentCell.LeftCell;
                if (oValueCell != null && !oExceptForDict.ContainsKey(oValueCell.Key) && oCurrentCell.LeftWall.WallIsRemoved && oValueCell.RoomID > 0)
                {
                    if (!oExceptForDict.ContainsKey(oValueCell.Key))
                        oExceptForDict.Add(oValueCell.Key, oValueCell);

                    oStack.Push(oValueCell);
                }

                oValueCell = oCurrentCell.UpCell;
                if (oValueCell != null && !oExceptForDict.ContainsKey(oValueCell.Key) && oCurrentCell.TopWall.WallIsRemoved && oValueCell.RoomID > 0)
                {
                    if (!oExceptForDict.ContainsKey(oValueCell.Key))
                        oExceptForDict.Add(oValueCell.Key, oValueCell);

                    oStack.Push(oValueCell);
                }

                oValueCell = oCurrentCell.RightCell;
                if (oValueCell != null && !oExceptForDict.ContainsKey(oValueCell.Key) && oCurrentCell.RightWall.WallIsRemoved && oValueCell.RoomID > 0)
                {
                    if (!oExceptForDict.ContainsKey(oValueCell.Key))
                        oExceptForDict.Add(oValueCell.Key, oValueCell);

                    oStack.Push(oValueCell);
                }

                oValueCell = oCurrentCell.DownCell;
                if (oValueCell != null && !oExceptForDict.ContainsKey(oValueCell.Key) && oCurrentCell.BottomWall.WallIsRemoved && oValueCell.RoomID > 0)
                {
                    if (!oExceptForDict.ContainsKey(oValueCell.Key))
                        oExceptForDict.Add(oValueCell.Key, oValueCell);

                    oStack.Push(oValueCell);
                }

                //啟始所在
                if (firstInActive)
                {
                    firstInActive = false;

                    // Dropping oToCell's key after the first step lets it be pushed again when
                    // another path reaches it.
                    if (oExceptForDict.ContainsKey(oToCell.Key))
                        oExceptForDict.Remove(oToCell.Key);
                }
                else
                {
                    // Compared as object references, so any == operator defined on the cell type
                    // is bypassed.
                    if ((object)oCurrentCell == (object)oToCell)
                    {
                        return true;
                    }
                }
            }

            // The stack emptied without reaching oToCell.
            return false;
        }        
    }
}
