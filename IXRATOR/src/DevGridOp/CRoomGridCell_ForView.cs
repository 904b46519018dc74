/*
 * Paints one room cell of the grid in one of two layouts, picked by the owning view's ViewType.
 * The compact layout shows a shortened room name and a room/group line. The full layout adds a
 * table of input, output and source levels and mutes, plus the source number. Both layouts fill
 * the group color, draw text only in the first cell of a merged range, then draw borders, active
 * empty walls and focus. PaintInTheEnd then adds wall ID badges on top. The focus outline of a
 * merged range traces only the walls that are not removed, so the merged room reads as one shape.
 */
using RENRITIA.DrawLib;
using RENRITIA.DrawLib.lbnGraphic;
using RENRITIA.DrawLib.GraphControls.RoomGrid;
using System.Drawing;
using System.Windows.Forms;

namespace IXRATOR.DevGridOp
{
    public class CRoomGridCell_ForView: CRoomGridCell
    {
        /// <summary>
        /// Input state shown in the full-view table: the level with two decimals, the mute as On or
        /// Off.
        /// </summary>
        public bool MuteIn = false;
        public decimal LevelIn = 0;
        public decimal LevelInMin = 0;
        public decimal LevelInMax = 63;

        public bool MuteOut = false;
        public decimal LevelOut = 0;
        public decimal LevelOutMin = 0;
        public decimal LevelOutMax = 63;

        /// <summary>
        /// Zero or below shows "No Source" in full view; a positive value shows "Source N".
        /// </summary>
        public int Source = 0;
        public bool MuteSource = false;
        public decimal LevelSource = 0;
        public decimal LevelSourceMin = 0;
        public decimal LevelSourceMax = 63;

        /// <summary>
        /// Its font is used for the room text in both layouts.
        /// </summary>
        protected Style m_BodyStyle = null;

        public CRoomGridCell_ForView(CRoomGrid oGrid, Style oBodyStyle)
            :base(oGrid)
        {
            m_BodyStyle = oBodyStyle;
        }

        /// <summary>
        /// Goes through the grid's static lookup, so cells and grid agree on the color for each
        /// group.
        /// </summary>
        public Color GetGroupBackColor(int nGroupID)
        {
            return CRoomGrid_ForView.gGetGroupBackColor(nGroupID);
        }

        /// <summary>
        /// Any ViewType other than CompactView, FullView included, gets the full layout.
        /// </summary>
        public override void Paint(object sender, CRoomGridCellPaintArgs e)
        {
            if (((CRoomGridView)this.GridView).ViewType == (int)RoomGridViewType.CompactView)
                this.Paint_CompactView(sender,e);
            else
                this.Paint_FullView(sender,e);
        }

        /// <summary>
        /// Kept in Tag. IsFocusMerge and PaintFocus read Tag directly, so putting anything else in
        /// Tag makes the cell count as unmerged.
        /// </summary>
        public CRoomGridRange MergedRange
        {
            get{ return this.Tag as CRoomGridRange; }
            set { this.Tag = value; }
        }

        private void Paint_CompactView(object sender, CRoomGridCellPaintArgs e)
        {
            Rectangle oCellR = e.Bounds;
            CRoomGridCell_ForView oCell = e.GridCell as CRoomGridCell_ForView;

            Color oCellBackColor = GetGroupBackColor(oCell.GroupID);
            // Writes the group color into the cell's own style on every paint, so the border call
            // below uses the current group color.
            base.Style.Interior.Color = oCellBackColor;
            Brush oBrush = e.GdiManager.GetTextBrush(oCellBackColor);
            e.ExtendedGraphics.FillRect(oBrush, oCellR);

            // A cell with ID 0 or below gets only the background fill: no text, borders, walls or
            // focus.
            if (oCell.ID > 0)
            {
                string sRoomName = oCell.RoomName;
                // An empty name falls back to "Room 5" for RoomID 5. A longer name is cut to 10
                // characters, e.g. "Conference Hall" becomes "Conference".
                if (string.IsNullOrEmpty(sRoomName))
                {
                    sRoomName = "Room " + oCell.RoomID.ToString();
                }
                else if (sRoomName.Length > 10 )
                {
                    sRoomName = sRoomName.Substring(0, 10);
                }

                string sRoomGroup = oCell.RoomID.ToString();
                // A trailing space pads one-digit room IDs so the slash lines up: RoomID 5,
                // GroupID 2 gives "5 /2", and RoomID 12 gives "12/2".
                if (sRoomGroup.Length == 1) 
                    sRoomGroup += " ";
                string sGroupID = oCell.GroupID.ToString();
                sRoomGroup = sRoomGroup + "/" + sGroupID;

                Font oFont = ((Control)this.GridControl).Font;
                Font oBodyFont = e.GdiManager.GetFont(m_BodyStyle.Font);
                SizeF oSizeF = e.Graphics.MeasureString(sRoomName, oBodyFont);
                int nSplit = 1;
                // Centers two lines, each one text height plus nSplit. For a 40 px cell and 13 px
                // text, (40 - 14*2)/2 = 6, so the name starts 6 px below the top. X centers on the
                // name's width.
                float nY = (float)oCellR.Y + ((float)oCellR.Height - (oSizeF.Height + nSplit) * 2) / 2;
                float nX = (float)oCellR.X + ((float)oCellR.Width - oSizeF.Width) / 2;
                Brush oFocusBrush = e.GdiManager.GetTextBrush(oCell.Style.ForeColor);

                // Only the first cell of a merged range draws the label, so a merged room shows it
                // once. The other cells still get borders, walls and focus.
                bool IsDraw = true;
                CRoomGridRange oRange = this.MergedRange;
                if (oRange != null)
                {
                    if (oRange.First != oCell)
                        IsDraw = false;
                }

                if (IsDraw)
                {
                    e.Graphics.DrawString(sRoomName, oBodyFont, oFocusBrush, nX, nY);

                    oSizeF = e.Graphics.MeasureString(sRoomGroup, oBodyFont);
                    nX = (float)oCellR.X + ((float)oCellR.Width - oSizeF.Width) / 2;
                    // The second line sits one text height plus 2 px below the first and is
                    // re-centered on its own width.
                    nY = nY + oSizeF.Height + nSplit * 2;

                    e.Graphics.DrawString(sRoomGroup, oBodyFont, oFocusBrush, nX, nY);
                }

                // Borders come after the text, so they are drawn over it.
                e.ExtendedGraphics.DrawBordersExtend(base.Style, oCellR);

                this.PaintActiveEmptyWalls(e, oCellR);

                if (oCell.Checked)
                {
                    this.PaintFocus(sender, e);
                }
            }
        }

        private void Paint_FullView(object sender, CRoomGridCellPaintArgs e)
        {
            Rectangle oCellR = e.Bounds;
            CRoomGridCell_ForView oCell = e.GridCell as CRoomGridCell_ForView;

            Color oCellBackColor = GetGroupBackColor(oCell.GroupID);
            base.Style.Interior.Color = oCellBackColor;
            Brush oBrush = e.GdiManager.GetTextBrush(oCellBackColor);
            e.ExtendedGraphics.FillRect(oBrush, oCellR);
            
            if (oCell.ID > 0)
            {
                string sRoomName = oCell.RoomName;
                if (string.IsNullOrEmpty(sRoomName))
                {
                    sRoomName = "Room " + oCell.RoomID.ToString();
                }
                else if (sRoomName.Length > 17)
                {
                    sRoomName = sRoomName.Substring(0, 17);
                }

                string sGroup = "grp" + oCell.GroupID.ToString();
                // For RoomID 5 and GroupID 2 this gives "rm5 / grp2".
                string sRoomGroup = "rm" + oCell.RoomID.ToString() + " / " +  sGroup;

                Font oFont = ((Control)this.GridControl).Font;
                Font oBodyFont = e.GdiManager.GetFont(m_BodyStyle.Font);
                SizeF oSizeF = e.Graphics.MeasureString(sRoomName, oBodyFont);

                // nColMinWidth is the side margin of the level table.
                int nColMinWidth = 12;
                int nSplit = 1;
                // Centers a block of seven text lines and six 1 px gaps. For a 140 px cell and 13
                // px text, the cast gives 43, which integer-divides to 21 px of top offset.
                int nY = oCellR.Y + (int)(oCellR.Height - (oSizeF.Height * 7) - nSplit * 6) / 2;
                float fY = (float)nY;
                float fX = (float)oCellR.X + ((float)oCellR.Width - oSizeF.Width) / 2;
                Brush oFocusBrush = e.GdiManager.GetTextBrush(oCell.Style.ForeColor);

                bool IsDraw = true;
                CRoomGridRange oRange = this.MergedRange;
                if (oRange != null)
                {
                    if (oRange.First != oCell)
                        IsDraw = false;
                }

                if (IsDraw)
                {
                    {
                        e.Graphics.DrawString(sRoomName, oBodyFont, oFocusBrush, fX, fY);
                        // Each step adds the height truncated to whole pixels plus the gap. This
                        // matches the (int) Y that PaintSimpleRow is given.
                        fY = fY + (int)(oSizeF.Height) + nSplit;

                        oSizeF = e.Graphics.MeasureString(sRoomGroup, oBodyFont);
                        fX = (float)oCellR.X + ((float)oCellR.Width - oSizeF.Width) / 2;
                        e.Graphics.DrawString(sRoomGroup, oBodyFont, oFocusBrush, fX, fY);

                        // The label column takes half of the width inside the margins and each
                        // value column a quarter. A 200 px cell leaves 176, giving 88, 44 and 44.
                        int[] arrColWidth = { (oCellR.Width - nColMinWidth * 2) / 2, (oCellR.Width - nColMinWidth * 2) / 4, (oCellR.Width - nColMinWidth * 2) / 4 };
                        // Header row: an empty label column, then the column titles, both in the
                        // body font.
                        string[] arrText = { "", "Level", "Mute" };

                        fY = fY + (int)(oSizeF.Height) + nSplit;
                        PaintSimpleRow(e.Graphics, oBodyFont, oBodyFont, oFocusBrush, oCellR.Left + nColMinWidth, (int)fY, arrColWidth, arrText);

                        // The same array is overwritten for each row, so every row must set all
                        // three entries.
                        arrText[0] = "Input";
                        arrText[1] = string.Format("{0:F2}", LevelIn);
                        arrText[2] = MuteIn ? "On" : "Off";
                        fY = fY + (int)(oSizeF.Height) + nSplit;
                        // In data rows the label (PaintSimpleRow's oBoldFont) uses the body font
                        // and the values use the control's font.
                        PaintSimpleRow(e.Graphics,oFont,oBodyFont, oFocusBrush, oCellR.Left + nColMinWidth, (int)fY, arrColWidth, arrText);

                        arrText[0] = "Output";
                        arrText[1] = string.Format("{0:F2}", LevelOut);
                        arrText[2] = MuteOut ? "On" : "Off";
                        fY = fY + (int)(oSizeF.Height) + nSplit;
                        PaintSimpleRow(e.Graphics, oFont, oBodyFont, oFocusBrush, oCellR.Left + nColMinWidth, (int)fY, arrColWidth, arrText);

                        arrText[0] = "Source";
                        arrText[1] = string.Format("{0:F2}", LevelSource);
                        arrText[2] = MuteSource ? "On" : "Off";
                        // Twice the gap before the source row separates it from the input and
                        // output rows.
                        fY = fY + (int)(oSizeF.Height) + nSplit * 2;

                        // The frame starts 1 px above the source row and 2 px wider than the
                        // margin on each side. It is two text lines tall, so it encloses the
                        // source row and the source caption below it.
                        Rectangle oRegionR = new Rectangle(oCellR.Left + nColMinWidth - 2, (int)(fY - nSplit), oCellR.Width - (nColMinWidth - 2) * 2, (int)oSizeF.Height * 2 + nSplit * 2);
                        PaintSimpleRow(e.Graphics, oFont, oBodyFont, oFocusBrush, oCellR.Left + nColMinWidth, (int)fY, arrColWidth, arrText);

                        // sRoomName is reused here to hold the source caption.
                        sRoomName = "No Source";
                        if (Source > 0)
                        {
                            sRoomName = "Source " + Source.ToString();
                        }

                        oSizeF = e.Graphics.MeasureString(sRoomName, oBodyFont);
                        fY = fY + (int)(oSizeF.Height) + nSplit;
                        fX = (float)oCellR.Left + ((float)oCellR.Width - oSizeF.Width) / 2;
                        e.Graphics.DrawString(sRoomName, oBodyFont, oFocusBrush, fX, fY);

                        // The white frame is drawn last, over the two framed lines.
                        e.Graphics.DrawRectangle(Pens.White, oRegionR);
                    }
                }
                e.ExtendedGraphics.DrawBordersExtend(base.Style, oCellR);

                this.PaintActiveEmptyWalls(e, oCellR);

                if (oCell.Checked)
                {
                    this.PaintFocus(sender, e);
                }
            }
        }

        /// <summary>
        /// Runs after the cell paint and overlays badges with the top and right wall IDs. A badge
        /// appears only for a wall with a positive ID that is still present or marked active.
        /// </summary>
        public override void PaintInTheEnd(object sender, CRoomGridCellPaintArgs e)
        {
            CRoomGridCell_ForView oCell = e.GridCell as CRoomGridCell_ForView;
            if (oCell.ID > 0)
            {
                RoomGridViewType eType = (RoomGridViewType)oCell.GridView.ViewType;

                int nCutUnit = 10;
                if (eType == RoomGridViewType.FullView)
                {
                    // The badge's inset from the corner is 10 px in compact view and 30 px in full
                    // view.
                    nCutUnit = 30;
                }

                Rectangle oR;
                Pen oPen = Pens.White;
                int nSplit = 0;
                string sIndex = "";
                SizeF oSizeF;
                float nY = 0;
                float nX = 0;
                Rectangle oCellR = e.Bounds;
                Font oFont = ((Control)this.GridControl).Font;
                Brush oBackBrush = e.GdiManager.GetTextBrush(GetGroupBackColor(oCell.GroupID));
                Brush oForeBrush = e.GdiManager.GetTextBrush(oCell.Style.ForeColor);

                if (oCell.TopWall.ID > 0 && (!oCell.TopWall.WallIsRemoved || oCell.TopWall.IsActiveWall))
                {
                    sIndex = oCell.TopWall.ID.ToString();
                    // One-digit IDs get a leading zero, so 7 shows as "07".
                    if (sIndex.Length == 1)
                        sIndex = "0" + sIndex;
                    oSizeF = e.Graphics.MeasureString(sIndex, oFont);
                    // The top-wall badge hugs the top edge, with its right side nCutUnit in from
                    // the right edge.
                    nX = oCellR.Right - nCutUnit - oSizeF.Width;
                    nY = oCellR.Top + nSplit;
                    oR = new Rectangle((int)nX, (int)nY, (int)oSizeF.Width, (int)oSizeF.Height);

                    e.Graphics.FillRectangle(oBackBrush, oR);
                    e.Graphics.DrawString(sIndex, oFont, oForeBrush, nX, nY);
                    e.Graphics.DrawRectangle(oPen, oR);
                }

                if (oCell.RightWall.ID > 0 && (!oCell.RightWall.WallIsRemoved || oCell.RightWall.IsActiveWall))
                {
                    sIndex = oCell.RightWall.ID.ToString();
                    if (sIndex.Length == 1)
                        sIndex = "0" + sIndex;
                    oSizeF = e.Graphics.MeasureString(sIndex, oFont);
                    nX = oCellR.Right - oSizeF.Width - nSplit;

                    // The right-wall badge hugs the right edge. In full view it sits nCutUnit
                    // below the top; otherwise nCutUnit above the bottom.
                    if (eType == RoomGridViewType.FullView)
                        nY = oCellR.Top + nCutUnit;
                    else
                        nY = oCellR.Bottom - nCutUnit - oSizeF.Height;
                    oR = new Rectangle((int)nX, (int)nY, (int)oSizeF.Width, (int)oSizeF.Height);

                    e.Graphics.FillRectangle(oBackBrush, oR);
                    e.Graphics.DrawString(sIndex, oFont, oForeBrush, nX, nY);
                    e.Graphics.DrawRectangle(oPen, oR);
                }
            }
        }

        /// <summary>
        /// Returns true when any cell of a merged range of two or more cells has focus. A range of
        /// one, or no range, falls back to the cell's own focus.
        /// </summary>
        private bool IsFocusMerge(CRoomGridCell oCell)
        {
            CRoomGridRange oMergedRange = oCell.Tag as CRoomGridRange;
            CRoomGridView oGridView = oCell.GridView;
            if ((oMergedRange != null) && (oMergedRange.Count >= 2))
            {
                CRoomGridCell oTempCell;
                for (int i = 0; i < oMergedRange.Count; i++)
                {
                    oTempCell = oMergedRange[i] as CRoomGridCell;
                    if (oGridView.IsFocus(oTempCell.RowIndex, oTempCell.ColumnIndex))
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return oGridView.IsFocus(oCell.RowIndex, oCell.ColumnIndex);
            }
        }

        /// <summary>
        /// Draws when the cell or its merged range has focus, or when the cell is checked.
        /// </summary>
        public override void PaintFocus(object sender, CRoomGridCellPaintArgs e)
        {
            if (IsFocusMerge(e.GridCell) || e.GridCell.Checked)
            {
                Rectangle oR = e.Bounds;
                CRoomGridFocus oFocus = base.Grid.Focus;

                // The outline sits 6 px inside each cell rectangle.
                int nInflate = 6;
                CRoomGridRange oMergedRange = this.Tag as CRoomGridRange;
                if ((oMergedRange != null) && (oMergedRange.Count >= 2))
                {
                    CRoomGridCell oTempCell;
                    // Every side is drawn with the focus style's left border.
                    Border oBorder = oFocus.Style.LeftBorder;
                    for (int i = 0; i < oMergedRange.Count; i++)
                    {
                        oTempCell = oMergedRange[i] as CRoomGridCell;
                        // Only cells in view are outlined, and each uses its own rectangle rather
                        // than e.Bounds.
                        if (base.GridView.CellIsInView(oTempCell))
                        {
                            oR = base.GridView.GetCellRectangle(oTempCell);
                            oR.Inflate(-nInflate, -nInflate);

                            // Only walls that are not removed are drawn, so the shared inner edges
                            // of the merged cells stay open and the outline traces the room's
                            // outer shape.
                            if (!oTempCell.LeftWall.WallIsRemoved)
                            {
                                e.ExtendedGraphics.DrawBorder(oBorder, oR.X, oR.Y, oR.X, oR.Bottom);
                            }

                            if (!oTempCell.TopWall.WallIsRemoved)
                            {
                                e.ExtendedGraphics.DrawBorder(oBorder, oR.X, oR.Y, oR.Right, oR.Y);
                            }

                            if (!oTempCell.RightWall.WallIsRemoved)
                            {
                                e.ExtendedGraphics.DrawBorder(oBorder, oR.Right, oR.Y, oR.Right, oR.Bottom);
                            }
                            if (!oTempCell.BottomWall.WallIsRemoved)
                            {
                                e.ExtendedGraphics.DrawBorder(oBorder, oR.Right, oR.Bottom, oR.X, oR.Bottom);
                            }
                        }
                    }
                }
                else
                {
                    // With no range of two or more, the cell's own bounds get the full focus
                    // border style.
                    oR.Inflate(-nInflate, -nInflate);
                    e.ExtendedGraphics.DrawBorders(oFocus.Style, oR);
                }
            }
        }

        /// <summary>
        /// Draws one table row from X. Column 0 is left-aligned in oBoldFont. Each later column is
        /// centered in its width in oFont: text 20 px wide in a 44 px column starts 12 px in. Empty
        /// text is skipped, but X still advances by the column width, so the columns stay aligned.
        /// </summary>
        private void PaintSimpleRow(Graphics g,Font oFont,Font oBoldFont, Brush oBrush, int X, int Y, int[] arrColWidth, string[] arrText)
        {
            int nCols = arrColWidth.Length;
            int nX = X;
            string sText;
            SizeF oSizeF;
            int nSplit = 0;
            for (int i = 0; i < nCols; i++)
            {
                sText = arrText[i];
                if (!string.IsNullOrEmpty(sText))
                {
                    if (i > 0)
                    {
                        oSizeF = g.MeasureString(sText, oFont);
                        nSplit = (int)(arrColWidth[i] - oSizeF.Width) / 2;
                        g.DrawString(sText, oFont, oBrush, nX + nSplit, Y);
                    }
                    else
                    {
                        nSplit = 0;
                        g.DrawString(sText, oBoldFont, oBrush, nX + nSplit, Y);
                    }
                }
                nX = nX + arrColWidth[i];
            }
        }
    }
}
