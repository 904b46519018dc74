/*
 * Models one cell of the room grid. It holds display data (text, value, tag, check state), room
 * identity (ID, RoomID, RoomName, GroupID) and a Style, and exposes four walls built from that
 * style's borders. A cell learns its position only through F_SetRowAndColumn, so its row and
 * column indexes, neighbour lookups and Key all depend on that call having been made. Painting and
 * click handling go through the owning grid's control, which gets its events first. The copy and
 * binary read/write methods move cell data between cells or streams, and the walls are rebuilt
 * from the style borders each time they are read.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using RENRITIA.DrawLib.lbnGraphic;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    /// <summary>
    /// Represents Room cell in ControlRoomGrid control
    /// </summary>
    public class CRoomGridCell:IRoomGridCell 
    {
        #region Variables
        /// <summary>
        /// Not written by WriteBinary or read by ReadBinary; only CopyFrom and the property carry
        /// it over.
        /// </summary>
        private object m_Value = null;
        private string m_Text ="Cell";
        private object m_Tag = null;
        /// <summary>
        /// Owning grid, fixed at construction; all control, view and neighbour lookups go through
        /// it.
        /// </summary>
        private CRoomGrid m_Grid = null;
        private bool m_Checked = false;

        /// <summary>
        /// Both stay null until F_SetRowAndColumn runs, and while null RowIndex and ColumnIndex
        /// report -1.
        /// </summary>
        private CRoomGridRow m_GridRow = null;
        private CRoomGridColumn m_GridColumn = null;

        /// <summary>
        /// Starts as a copy of the grid's style; CopyFrom replaces the object, so a Style reference
        /// taken earlier no longer belongs to this cell after a CopyFrom.
        /// </summary>
        private Style m_Style = null;
        #endregion

        #region lbnGraphic.IJAGridCell

        private int m_ID = 0;
        private int m_RoomID = 0;
        private string m_RoomName = "";
        private int m_GroupID  =0;

        /// <summary>
        /// Created lazily by the wall properties on first access, not in the constructor.
        /// </summary>
        CRoomWall m_LeftWall = null;
        CRoomWall m_TopWall = null;
        CRoomWall m_RightWall = null;
        CRoomWall m_BottomWall = null;
        #endregion
        ////////////////////////////////////////////////////////////////
        /// <summary>
        /// Constructor
        /// </summary>
        public CRoomGridCell(CRoomGrid oGrid)
        {
            m_Grid = oGrid;
            // The cell's style is the grid style until a column is attached, after which
            // F_SetRowAndColumn copies the column style over it.
            m_Style = new Style(oGrid.Style);
        }
        public object Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
        /// <summary>
        /// Get or set Text in cell
        /// </summary>
        public string Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                m_Text = value;
            }
        }
        /// <summary>
        /// Packs the position into one number as RowIndex * 10000 + ColumnIndex, so row 3, column 7
        /// gives 30007. Positions map to distinct keys only while column indexes stay below 10000,
        /// and an unattached cell (-1, -1) gives -10001.
        /// </summary>
        public long Key
        {
            get
            {
                return RowIndex * 10000 + ColumnIndex;
            }
        }
        /// <summary>
        /// Get or set User defined object for cell
        /// </summary>
        public object Tag
        {
            get
            {
                return m_Tag;
            }
            set
            {
                m_Tag = value;
            }
        }
        ///////////////////////////////////////////////////////////////
        #region Grid relations...
        /// <summary>
        /// Sets parent row and column of the cell
        /// </summary>
        internal void F_SetRowAndColumn(CRoomGridRow oGridRow, CRoomGridColumn oGridColumn)
        {
            m_GridRow = oGridRow;
            m_GridColumn = oGridColumn;
            // A null column leaves the current style untouched, so the cell keeps the grid style
            // it got at construction.
            if (oGridColumn != null)
            {
                m_Style.CopyFrom(oGridColumn.Style);
            }
        }
        /// <summary>
        /// Get parent Grid row (row where this cell is located)
        /// </summary>
        public CRoomGridRow GridRow
        {
            get
            {
                return m_GridRow;
            }
        }
        /// <summary>
        /// Get parent Grid column (column where this cell is located)
        /// </summary>
        public CRoomGridColumn GridColumn
        {
            get
            {
                // Resolved through the grid's column list at the current ColumnIndex rather than
                // taken from the stored column reference.
                return m_Grid.Columns[ColumnIndex];
            }
        }
        /// <summary>
        /// Get cell's Style
        /// </summary>
        public Style Style
        {
            get
            {
                return m_Style;
            }
        }
        public CRoomGrid Grid
        {
            get
            {
                return m_Grid;
            }
        }
        public ControlRoomGrid GridControl
        {
            get
            {
                return m_Grid.GridControl;
            }
        }
        /// <summary>
        /// Reference to view object
        /// </summary>
        public CRoomGridView GridView
        {
            get
            {
                return m_Grid.GridView;
            }
        }
        /// <summary>
        /// Indicate is the cell is selected in grid selection
        /// </summary>
        public bool IsSelected
        {
            get
            {
                // Selection state is owned by the grid view, not stored in the cell.
                return m_Grid.GridView.IsCellSelected(this);
            }
        }
        /// <summary>
        /// get or set Check state for cell.
        /// ControlRoomGrid.AllowCellChecked also needs to be set to true
        /// </summary>
        public bool Checked
        {
            get
            {
                return m_Checked;
            }
            set
            {
                // Assigning the current value does nothing, and no event is raised here in either
                // case.
                if (m_Checked != value)
                {
                    m_Checked = value;
                }
            }
        }
        #endregion
        //////////////////////////////////////////////////////////////
        #region Painting...
        public virtual void Paint(object sender, CRoomGridCellPaintArgs e)
        {
			// Handlers get the first chance to paint; setting Handled skips all default painting
			// below, including the focus rectangle.
			this.GridControl.OnCellPainting(e);
			if (e.Handled)
				return;

            Graphics oGraphics = e.Graphics;            
            Font oFont = this.GridControl.Font;
            Style oStyle = this.Style;
            Rectangle rcBounds = e.Bounds;

			// Draws the background, then the text, then the borders, then the focus, so each later
			// layer lies on top of the earlier ones.
			Brush oBrush = this.Grid.GdiManager.GetTextBrush(oStyle.Interior.Color);
			oGraphics.FillRectangle(oBrush, e.Bounds);
			
			e.ExtendedGraphics.DrawCellText(this.Text, oStyle, rcBounds, "");

			e.ExtendedGraphics.DrawBordersExtend(this.Style, e.Bounds);

            PaintFocus(sender, e);
            return;
        }
        public virtual void PaintActiveEmptyWalls(CRoomGridCellPaintArgs e, Rectangle rcBounds) 
        {
            // Each wall getter first refreshes the wall from the current style border, so the
            // active-empty rendering uses up-to-date borders.
            this.LeftWall.PaintActiveEmptyWall(e, rcBounds);
            this.TopWall.PaintActiveEmptyWall(e, rcBounds);
            this.RightWall.PaintActiveEmptyWall(e, rcBounds);
            this.BottomWall.PaintActiveEmptyWall(e, rcBounds);            
        }
        public virtual void PaintInTheEnd(object sender, CRoomGridCellPaintArgs e)
        {
        }
		
		public virtual void PaintFocus(object sender, CRoomGridCellPaintArgs e)
		{
            if (e.IsFocusCell)
            {
                Rectangle rcFocus = e.Bounds;
                CRoomGridFocus oFocus = this.Grid.Focus;
                // A negative inflate shrinks the rectangle on every side: bounds (10,10,100,30)
                // with offsets 2 and 3 give (12,13,96,24).
                rcFocus.Inflate(-oFocus.OffsetX, -oFocus.OffsetY);

                e.ExtendedGraphics.DrawBorders(oFocus.Style, rcFocus);
            }
		}
        internal void OnGotSelection(CRoomSelection oSelection)
        {
        }
        internal void OnLostSelection(CRoomSelection oSelection)
        {
        }
        #endregion
        //////////////////////////////////////////////////////////////
        #region Mouse and keyboard events processing...
        /// <summary>
        /// Called by Grid when occured left mouse click in cell
        /// Throws ControlRoomGrid.CellClick event
        /// </summary>
        /// <returns>
        /// Always returns true
        /// </returns>
        public virtual bool OnClick(CRoomGridInputEventArgs evt, CRoomGrid oGrid)
        {
			// CellClick is raised on every click, whether or not checking is allowed.
			CRoomGridCellArgs e = new CRoomGridCellArgs(this, evt);
            oGrid.GridControl.OnCellClicked(e);
        
            if (oGrid.GridControl.AllowCellChecked)
            {
                // Handlers can cancel the checking event, and the checked event follows only when
                // they did not; this method never changes Checked itself.
                CRoomGridCellChangingArgs eChecking = new CRoomGridCellChangingArgs(this, evt);
                oGrid.GridControl.OnCellChecking(eChecking);
                if (!eChecking.Cancel)
                {
                    oGrid.GridControl.OnCellChecked(eChecking);
                }
            }
            return true;
        }
        /// <summary>
        /// Called by Grid when double click occures in cell
        /// </summary>
        /// <returns>
        /// Always returns true
        /// </returns>
        public virtual bool OnDoubleClick(CRoomGridInputEventArgs evt, CRoomGrid oGrid)
        {
			CRoomGridCellArgs e = new CRoomGridCellArgs(this, evt);
            oGrid.GridControl.OnCellDoubleClicked(e);
            return true;
        }
        /// <summary>
        /// Called by Grid when context click occures in cell
        /// </summary>
        /// <returns>
        /// Always returns true
        /// </returns>
        public virtual bool OnContextClick(CRoomGridInputEventArgs evt, CRoomGrid oGrid)
        {
            // Does nothing here but still reports the event as handled; the hover and enter/leave
            // handlers below behave the same way.
            return true;
        }
        public virtual bool OnHover(CRoomGridInputEventArgs evt, CRoomGrid oGrid)
        {
            return true;
        }
		public virtual bool OnEnterLeave(CRoomGridCell from, CRoomGridCell to, CRoomGrid oGrid)
		{
			return true;
		}
        public virtual bool OnMouseOver(CRoomGridInputEventArgs evt, CRoomGrid oGrid)
        {
            // GetCursorName returns null in this class, so the base cell leaves the cursor
            // unchanged and returns false; an override must supply a name to change it.
            string sCursorName = GetCursorName(oGrid);
            if (sCursorName != null)
            {
                oGrid.GridControl.CursorName = sCursorName;
                return true;
            }
            return false;
        }
        public virtual string GetCursorName(CRoomGrid view)
        {
            return null;
        }
        public virtual string GetToolTip(CRoomGrid view)
        {
            return null;
        }
        #endregion
        //////////////////////////////////////////////////////////////
        #region Overrides rules...
        /// <summary>
        /// Return true if cell can be viewed. 
        /// Called by Grid when painting
        /// </summary>
        public virtual bool CanView()
        {
            return true;
        }
        /// <summary>
        /// Return true if cell can be selected. 
        /// Called by Grid when mouse selection
        /// </summary>
        public virtual bool CanSelect()
        {
            return true;
        }
        /// <summary>
        /// Return true if cell can be copied. 
        /// Called by Grid when copy occures
        /// </summary>
        public virtual bool CanCopy()
        {
            return true;
        }
        /// <summary>
        /// Return true if cell can be moved or resized. 
        /// Called by Grid when moving or resize 
        /// if can occures   
        /// </summary>
        public virtual bool CanMove()
        {
            return true;
        }
        #endregion
        //////////////////////////////////////////////////////////////
        #region IRoomGridCell interface
        public int RowIndex
        {
            get
            {
                if (m_GridRow != null)
                {
                    // The index comes from the row object, so it follows the renumbering the row
                    // list does after a removal.
                    return m_GridRow.Index;
                }
                else
                {
                    return -1;
                }
            }
            // Assignments are ignored; the position is set only through F_SetRowAndColumn.
            set
            {
                //not used
            }
        }
        public int ColumnIndex
        {
            get
            {
                if (m_GridColumn != null)
                {
                    return m_GridColumn.Index;
                }
                else
                {
                    return -1;
                }
            }
            set
            {
                //not used
            }
        }
        public override string ToString()
        {
            // Returns Text, so any list that shows the cell displays its text.
            return this.Text;
        }
        public virtual string PositionInfo()
        {
            // Row 2, column 5 yields "(2,5)", and an unattached cell yields "(-1,-1)".
            return "(" + RowIndex.ToString() + "," + ColumnIndex.ToString() + ")";
        }  
        public CRoomGridCell LeftCell
        {
            get
            {
                // Returns null past the grid edge: column 0 has no left cell because -1 fails
                // ColumnIsValid. Only the column is checked, and the row index is used unchanged;
                // the other three neighbours work the same way on their own axis.
                int col = ColumnIndex - 1;
                if (Grid.ColumnIsValid(col)) return Grid.Cells(RowIndex, col);
                else return null;
            }
        }
        public CRoomGridCell RightCell
        {
            get
            {
                int col = ColumnIndex + 1;
                if (Grid.ColumnIsValid(col)) return Grid.Cells(RowIndex, col);
                else return null;
            }
        }
        public CRoomGridCell UpCell
        {
            get
            {
                int row = RowIndex - 1;
                if (Grid.RowIsValid(row)) return Grid.Cells(row, ColumnIndex);
                else return null;
            }
        }
        public CRoomGridCell DownCell
        {
            get
            {
                int row = RowIndex + 1;
                if (Grid.RowIsValid(row)) return Grid.Cells(row, ColumnIndex);
                else return null;
            }
        }
        public IRoomWall LeftWall
        {
            get 
            {
                // Created on first access from the style's left border. Each later access
                // refreshes the same wall object from that border, so the returned wall follows
                // style changes. The other three walls follow this pattern.
                if (m_LeftWall == null) m_LeftWall = new CRoomWall(this, RoomWallDirection.Left, this.Style.LeftBorder);
                else m_LeftWall.CopyFromBorder(this.Style.LeftBorder);

                return m_LeftWall;
            }
        }
        public IRoomWall TopWall
        {
            get 
            {
                if (m_TopWall == null) m_TopWall = new CRoomWall(this, RoomWallDirection.Top, this.Style.TopBorder);
                else m_TopWall.CopyFromBorder(this.Style.TopBorder);

                return m_TopWall;
            }
        }
        public IRoomWall RightWall
        {
            get
            {
                if (m_RightWall == null) m_RightWall = new CRoomWall(this, RoomWallDirection.Right, this.Style.RightBorder);
                else m_RightWall.CopyFromBorder(this.Style.RightBorder);

                return m_RightWall;
            }
        }
        public IRoomWall BottomWall
        {
            get
            {
                if (m_BottomWall == null) m_BottomWall = new CRoomWall(this, RoomWallDirection.Bottom, this.Style.BottomBorder);
                else m_BottomWall.CopyFromBorder(this.Style.BottomBorder);

                return m_BottomWall;
            }
        }
        public CRoomGridCellObject ToCellObject()
        {
            return new CRoomGridCellObject(this);
        }
        public void CopyFrom(IRoomGridCell oCell)
        {
            // The style is replaced before the walls are copied, so each wall getter first
            // refreshes from the new style borders and then takes the source wall's state on top.
            // The grid, row and column links are kept, so the cell stays at its own position.
            m_Style = new Style(oCell.Style);
            LeftWall.CopyFrom(oCell.LeftWall);
            TopWall.CopyFrom(oCell.TopWall);
            RightWall.CopyFrom(oCell.RightWall);
            BottomWall.CopyFrom(oCell.BottomWall);
            m_Value = oCell.Value;
            m_Text = oCell.Text;
            m_Tag = oCell.Tag;
            m_Checked = oCell.Checked;
            m_ID = oCell.ID;
            m_RoomID = oCell.RoomID;
            m_RoomName = oCell.RoomName;
            m_GroupID = oCell.GroupID;
        }
        public int ID 
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }
        public int RoomID
        {
            get
            {
                return m_RoomID;
            }
            set
            {
                m_RoomID = value;
            }
        }
        public string RoomName
        {
            get
            {
                return m_RoomName;
            }
            set
            {
                m_RoomName = value;
            }
        }
        public void SetWallsType(RoomCellsBorderType oBorderType)
        {
            // A side changes only if its wall is active and currently removed. The facing wall of
            // the neighbour (the left cell's right wall, and so on) gets the same type, so both
            // cells agree on the shared edge. A cell on the grid edge with no neighbour changes
            // only its own wall.
            if (LeftWall != null)
            {
                if (LeftWall.IsActiveWall)
                {
                    if (LeftWall.WallIsRemoved)
                    {
                        LeftWall.SetWallType(oBorderType);
                        if (LeftCell != null) LeftCell.RightWall.SetWallType(oBorderType);                                
                    }
                }                
            }
            
            if (TopWall != null)
            {                          
                if (TopWall.IsActiveWall)
                {
                    if (TopWall.WallIsRemoved)
                    {
                        TopWall.SetWallType(oBorderType);
                        if (UpCell != null) UpCell.BottomWall.SetWallType(oBorderType);
                    }
                }                 
            }                         
            if (RightWall != null)
            {                           
                if (RightWall.IsActiveWall)
                {
                    if (RightWall.WallIsRemoved)
                    {
                        RightWall.SetWallType(oBorderType);
                        if (RightCell != null) RightCell.LeftWall.SetWallType(oBorderType);
                    }
                }                 
            }   

            if (BottomWall != null)
            {                               
                if (BottomWall.IsActiveWall)
                {
                    if (BottomWall.WallIsRemoved)
                    {
                        BottomWall.SetWallType(oBorderType);
                        if (DownCell != null) DownCell.TopWall.SetWallType(oBorderType);
                    }
                }
            }
        }
        public bool IsValid()
        {
            // True only once the cell is attached to both a row and a column.
            return RowIndex >=0 && ColumnIndex >=0;            
        }
        public int GroupID 
        {
            get
            {
                return m_GroupID;
            }
            set
            {
                m_GroupID = value;
            }
        }
        public void CopyWalls(IRoomGridCell oCell)
        {
            // Unlike CopyFrom, this copies into the existing Style object and leaves the text,
            // value, tag, check state and room identifiers unchanged.
            this.Style.CopyFrom(oCell.Style);
            this.LeftWall.CopyFrom(oCell.LeftWall);
            this.TopWall.CopyFrom(oCell.TopWall);
            this.RightWall.CopyFrom(oCell.RightWall);
            this.BottomWall.CopyFrom(oCell.BottomWall);       
        }
        public void ReadBinary(System.IO.BinaryReader rd)
        {
            // The field order must match WriteBinary exactly: text, checked, ID, room ID, room
            // name, group ID, then style. Value and Tag are not stored, and the walls are not
            // stored either; their getters rebuild them from the borders of the style read here.
            m_Text = rd.ReadString();
            m_Checked = rd.ReadBoolean();
            m_ID = rd.ReadInt32();
            m_RoomID = rd.ReadInt32();
            m_RoomName = rd.ReadString();
            m_GroupID = rd.ReadInt32();

            this.Style.Read(rd);                
        }
        public void WriteBinary(System.IO.BinaryWriter wt)
        {
            // BinaryWriter.Write(string) throws ArgumentNullException on null, so Text and
            // RoomName must be non-null when saving.
            wt.Write(m_Text);
            wt.Write(m_Checked);
            wt.Write(m_ID);
            wt.Write(m_RoomID);
            wt.Write(m_RoomName);
            wt.Write(m_GroupID);

            this.Style.Write(wt);
        }
        #endregion

    }

}
