// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Grid.ViewInfo): what lies at a point of a GridView
// (GridHitInfo) and the view's layout as it is drawn now (GridViewInfo: cell rectangles, scroll bars), both read
// from the view's DataGridView.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The layout of a view as it is drawn now.</summary>
    public abstract class BaseViewInfo
    {
        protected BaseViewInfo(BaseView view) { View = view; }
        public BaseView View { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, RowCell, RowIndicator, Column, ColumnButton, EmptyRow, GroupPanel, HScrollBar, VScrollBar, Footer, RowDetail }
    public enum ScrollBarPresence { Hidden, Visible }

    public class GridHitInfo
    {
        public Point HitPoint { get; internal set; }
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public bool InRow => HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator;
        public bool InRowCell => HitTest == GridHitTest.RowCell;
    }

    /// <summary>The drawn layout of a GridView: a cell's rectangle and whether the scroll bars show.</summary>
    public class GridViewInfo : BaseViewInfo
    {
        readonly GridView view;
        public GridViewInfo(GridView view) : base(view) { this.view = view; }
        public new GridView View => view;

        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            Rectangle r = view.GetCellBounds(rowHandle, column);
            return r.IsEmpty ? null : new GridCellInfo(r);
        }
        public List<GridRowInfo> RowsInfo => view.DisplayedRows;
        public ScrollBarPresence VScrollBarPresence => view.VerticalScrollBarShown ? ScrollBarPresence.Visible : ScrollBarPresence.Hidden;
        public Rectangle Bounds => view.GridControl == null ? Rectangle.Empty : view.GridControl.ClientRectangle;
    }

    public class GridRowInfo
    {
        public GridRowInfo(int rowHandle, Rectangle bounds) { RowHandle = rowHandle; Bounds = bounds; }
        public int RowHandle { get; }
        public Rectangle Bounds { get; }
    }

    public class GridCellInfo
    {
        public GridCellInfo(Rectangle bounds) { Bounds = bounds; }
        public Rectangle Bounds { get; }
        public Rectangle CellValueRect => Rectangle.Inflate(Bounds, -2, -1);
    }
}
