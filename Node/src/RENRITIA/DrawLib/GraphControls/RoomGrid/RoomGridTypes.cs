using System;
using System.Collections.Generic;
using System.Drawing;
using RENRITIA.DrawLib.lbnGraphic;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    // The parts spell some members their own ways; those spellings are aliases of one value.
    public enum RoomCellsBorderType { NoBorder, NormalBorder, ThickBorder, RemoveWall = NoBorder, Wall_None = NoBorder, Wall_Line = NormalBorder, ThickWall = ThickBorder }
    public enum RoomWallType { None, Normal, Thick, Wall_None = None, Wall_Line = Normal }
    public enum RoomCellsBorderActionType { NoAction, BorderAddRemove, BorderClicked, Move, ClickWallToChange }
    public enum RoomInputState { Start, Continue, Finish }
    public enum RoomWallDirection { Left, Top, Right, Bottom }
    public enum RoomColumnDataType { DTString, DTNumeric, DataType_String = DTString, ctString = DTString }
    [Flags]
    public enum RoomViewDisableKeys
    {
        None = 0, ArrowMove = 1, Page = 2, Home = 4, End = 8, Clipboard = 0x10, Undo = 0x20, Delete = 0x40, SelectAll = 0x80, Edit = 0x100, CancelDeselects = 0x200
    }

    public delegate void CreateRoomGridCellEventHandler(ControlRoomGrid sender, CreateRoomGridCellArgs e);
    public delegate void RoomCellCheckedHandler(ControlRoomGrid sender, CRoomGridCellArgs e);
    public delegate void RoomCellCheckingHandler(ControlRoomGrid sender, CRoomGridCellChangingArgs e);
    public delegate void RoomCellClickedHandler(ControlRoomGrid sender, CRoomGridCellArgs e);
    public delegate void RoomCellDoubleClickedHandler(ControlRoomGrid sender, CRoomGridCellArgs e);
    public delegate void RoomCellPaintingHandler(ControlRoomGrid sender, CRoomGridCellPaintArgs e);
    public delegate void RoomCellsBorderChangedHandler(ControlRoomGrid sender, CRoomCellsBorderArgs e);
    public delegate void RoomCellsBorderChangingHandler(ControlRoomGrid sender, CRoomCellsBorderChangingArgs e);
    public delegate void RoomCellsBorderClickedHandler(ControlRoomGrid sender, CRoomCellsBorderArgs e);
    public delegate void RoomCellsBorderSignalHandler(ControlRoomGrid sender, CRoomCellsBorderSignalArgs e);
    public delegate void RoomGridClickedHandler(ControlRoomGrid sender, CRoomGridInputEventArgs e);
    public delegate void RoomGridDoubleClickedHandler(ControlRoomGrid sender, CRoomGridInputEventArgs e);
    public delegate void RoomGridMouseDownUpHandler(ControlRoomGrid sender, CRoomGridInputEventArgs e);
    public delegate void RoomGridFocusChangedHandler(ControlRoomGrid sender, CRoomGridCellArgs e);
    public delegate void RoomGridFocusChangingHandler(ControlRoomGrid sender, CRoomGridCellChangingArgs e);
    public delegate void RoomTopRowChangedHandler(ControlRoomGrid sender, CRoomTopRowChangedArgs e);
    public delegate void RoomLeftColumnChangedHandler(ControlRoomGrid sender, CRoomLeftColumnChangedArgs e);

    public interface IRoomGridTool
    {
        bool CanStart();
        void Start();
        void Stop();
        void DoMouseDown();
        void DoMouseMove();
        void DoMouseUp();
        void DoMouseWheel();
        void DoMouseHover();
        void DoCancelMouse();
        void DoKeyDown();
        void DoMouseMoveInScrollTimer();
        bool HitTestMouseSignal();
        string MouseMovingCursorName();
    }

    public interface IRoomGridCell
    {
        Style Style { get; }
        int RowIndex { get; set; }
        int ColumnIndex { get; set; }
        int ID { get; set; }
        int RoomID { get; set; }
        int GroupID { get; set; }
        string RoomName { get; set; }
        string Text { get; set; }
        bool Checked { get; set; }
        object Value { get; set; }
        object Tag { get; set; }
        IRoomWall LeftWall { get; }
        IRoomWall TopWall { get; }
        IRoomWall RightWall { get; }
        IRoomWall BottomWall { get; }
        void CopyFrom(IRoomGridCell oCell);
    }

    public interface IRoomWall
    {
        int ID { get; set; }
        IRoomGridCell Cell { get; }
        RoomWallDirection WallDirection { get; }
        Border Border { get; }
        RoomWallType WallType { get; }
        bool HasWall { get; }
        bool WallIsRemoved { get; }
        bool IsThickWall { get; }
        bool IsActiveWall { get; set; }
        void CopyFrom(IRoomWall oRoomWall);
        void SetWallType(RoomCellsBorderType oBorderType);
        void PaintActiveEmptyWall(CRoomGridCellPaintArgs e, Rectangle rcBounds);
    }

    /// <summary>A cell that reacts to a press, a drag and a release (CRoomToolAction).</summary>
    public interface IRoomActionObject
    {
        bool ActionEnabled { get; }
        bool ActionActivated { set; }
        void OnActionActivated(CRoomGrid oGrid, CRoomGridInputEventArgs e);
        void OnActionAdjusted(CRoomGrid oGrid, CRoomGridInputEventArgs e);
        void OnAction(CRoomGrid oGrid, CRoomGridInputEventArgs e);
        void OnActionCancelled(CRoomGrid oGrid);
    }

    public class CreateRoomGridCellArgs
    {
        private readonly CRoomGrid m_Grid;
        public CRoomGridCell NewGridCell;
        public bool Handled;
        public CreateRoomGridCellArgs(CRoomGrid oGrid) { m_Grid = oGrid; }
        public CRoomGrid Grid { get { return m_Grid; } }
    }

    public class CRoomGridColumn
    {
        internal int m_Index;
        public readonly string Name;
        public string Caption;
        public RoomColumnDataType DataType;
        public int Width = 60;
        public Style Style;

        public CRoomGridColumn(CRoomGrid oGrid, string sName, string sCaption, RoomColumnDataType eDataType)
        {
            Name = sName; Caption = sCaption; DataType = eDataType;
            Style = new Style(oGrid.Style);
        }
        public int Index { get { return m_Index; } }
    }

    public class CRoomColumnList
    {
        private readonly CRoomGrid m_Grid;
        private readonly List<CRoomGridColumn> m_List = new List<CRoomGridColumn>();

        public CRoomColumnList(CRoomGrid oGrid) { m_Grid = oGrid; }
        public CRoomGridColumn this[int nIndex] { get { return m_List[nIndex]; } }
        public int Count { get { return m_List.Count; } }

        public CRoomGridColumn Add(string sName, string sCaption, RoomColumnDataType eDataType)
        {
            CRoomGridColumn c = new CRoomGridColumn(m_Grid, sName, sCaption, eDataType) { m_Index = m_List.Count };
            m_List.Add(c);
            return c;
        }
        public void Clear() { m_List.Clear(); }
        public int IndexOf(string sName)
        {
            return m_List.FindIndex(c => string.Equals(c.Name, sName, StringComparison.OrdinalIgnoreCase));
        }
        public int GetColumnWidth(int nIndex) { return m_List[nIndex].Width; }
    }

    /// <summary>A header area of the grid: hidden unless shown, drawn in its own style.</summary>
    public class CRoomGridHeaderBase : CRoomObjectBase
    {
        public bool Visible;
        public Style Style;
        public CRoomGridHeaderBase(CRoomGrid oGrid) : base(oGrid)
        {
            Style = new Style(true);
            Style.Alignment.Horizontal = HorizontalAlignment.Center;
            Style.Alignment.Vertical = VerticalAlignment.Center;
            Style.Interior.Color = SystemColors.Control;
        }
        protected void PaintArea(ExtendedGraphics g, GdiManager gdi, Graphics graphics, Rectangle rc, string sText)
        {
            graphics.FillRectangle(gdi.GetTextBrush(Style.Interior.Color), rc);
            g.DrawCellText(sText, Style, rc, "");
            g.DrawBorders(Style, rc);
        }
    }

    public class CRoomGridCoumnsHeader : CRoomGridHeaderBase
    {
        public int Height = 20;
        public CRoomGridCoumnsHeader(CRoomGrid oGrid) : base(oGrid) { }
        public int GetHeaderHeight() { return Visible ? Height : 0; }
        public virtual void Paint(object sender, CRoomGridCoumnsHeaderPaintArgs e)
        {
            PaintArea(e.ExtendedGraphics, e.GdiManager, e.Graphics, e.Bounds, Grid.Columns[e.ColumnIndex].Caption);
        }
    }

    public class CRoomGridRowsHeader : CRoomGridHeaderBase
    {
        public int Width = 30;
        public CRoomGridRowsHeader(CRoomGrid oGrid) : base(oGrid) { }
        public int GetHeaderWidth() { return Visible ? Width : 0; }
        public virtual void Paint(object sender, CRoomGridRowsHeaderPaintArgs e)
        {
            PaintArea(e.ExtendedGraphics, e.GdiManager, e.Graphics, e.Bounds, (e.RowIndex + 1).ToString());
        }
    }

    public class CRoomGridLeftTopArea : CRoomGridHeaderBase
    {
        public CRoomGridLeftTopArea(CRoomGrid oGrid) : base(oGrid) { }
        public virtual void Paint(object sender, CRoomGridLeftTopAreaPaintArgs e)
        {
            PaintArea(e.ExtendedGraphics, e.GdiManager, e.Graphics, e.Bounds, "");
        }
    }

    /// <summary>The focus frame: the cell at the view's focus row and column, drawn inset by OffsetX/OffsetY.</summary>
    public class CRoomGridFocus : CRoomObjectBase
    {
        public Style Style;
        public int OffsetX = 2;
        public int OffsetY = 2;
        public CRoomGridFocus(CRoomGrid oGrid) : base(oGrid)
        {
            Style = new Style(true);
            Style.SetBorders(Color.Yellow, LineStyle.Continuous, LineWeight.Medium);
        }
        public bool IsValid { get { return Grid.CellIsValid(GridView.FocusRowIndex, GridView.FocusColumnIndex); } }
        public CRoomGridCell Cell { get { return IsValid ? Grid.Cells(GridView.FocusRowIndex, GridView.FocusColumnIndex) : null; } }
    }

    /// <summary>How cells are selected: MultiSelect lets a drag select a range; Style is the look of a selected cell.</summary>
    public class CRoomGridSelectionManager : CRoomObjectBase
    {
        public bool MultiSelect;
        public Style Style;
        public CRoomGridSelectionManager(CRoomGrid oGrid) : base(oGrid)
        {
            Style = new Style(oGrid.Style);
            Style.Interior.Color = SystemColors.Highlight;
            Style.ForeColor = SystemColors.HighlightText;
        }
    }

    /// <summary>
    /// A drag that no mouse-down tool took: it scrolls the view when the pointer nears the edge,
    /// and ends with the release.
    /// </summary>
    public class CRoomToolDragging : CRoomGridTool
    {
        public CRoomToolDragging(CRoomGrid oGrid) : base(oGrid) { }
        public override bool CanStart()
        {
            return LastInput.IsLeftButton && IsBeyondDragSize();
        }
        public override void DoMouseMove()
        {
            GridControl.DoAutoScroll(LastInput.ViewPoint);
        }
        public override void DoMouseUp()
        {
            StopTool();
            GridControl.OnGridMouseUp(LastInput);
        }
        public override void Stop()
        {
            GridControl.StopAutoScroll();
        }
    }

    /// <summary>A detached copy of a cell: its values, style and walls, no longer tied to the grid.</summary>
    public class CRoomGridCellObject : IRoomGridCell
    {
        private Style m_Style;
        private readonly CRoomWallObject m_LeftWall, m_TopWall, m_RightWall, m_BottomWall;

        public CRoomGridCellObject(CRoomGridCell oCell)
        {
            m_LeftWall = new CRoomWallObject(this, oCell.LeftWall);
            m_TopWall = new CRoomWallObject(this, oCell.TopWall);
            m_RightWall = new CRoomWallObject(this, oCell.RightWall);
            m_BottomWall = new CRoomWallObject(this, oCell.BottomWall);
            CopyFrom(oCell);
        }
        public Style Style { get { return m_Style; } }
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public int ID { get; set; }
        public int RoomID { get; set; }
        public int GroupID { get; set; }
        public string RoomName { get; set; }
        public string Text { get; set; }
        public bool Checked { get; set; }
        public object Value { get; set; }
        public object Tag { get; set; }
        public IRoomWall LeftWall { get { return m_LeftWall; } }
        public IRoomWall TopWall { get { return m_TopWall; } }
        public IRoomWall RightWall { get { return m_RightWall; } }
        public IRoomWall BottomWall { get { return m_BottomWall; } }

        public void CopyFrom(IRoomGridCell oCell)
        {
            m_Style = new Style(oCell.Style);
            m_LeftWall.CopyFrom(oCell.LeftWall); m_TopWall.CopyFrom(oCell.TopWall);
            m_RightWall.CopyFrom(oCell.RightWall); m_BottomWall.CopyFrom(oCell.BottomWall);
            RowIndex = oCell.RowIndex; ColumnIndex = oCell.ColumnIndex; ID = oCell.ID; RoomID = oCell.RoomID;
            GroupID = oCell.GroupID; RoomName = oCell.RoomName; Text = oCell.Text; Checked = oCell.Checked;
            Value = oCell.Value; Tag = oCell.Tag;
        }
        public override string ToString() { return Text; }
    }
}
