// Stand-in for DevExpress (DevExpress.XtraGrid.Views.WinExplorer): WinExplorerView, a view that shows each row of
// the grid's data source as a tile (the image column's picture over the text column's text), drawn by a control
// of its own that wraps the tiles into rows; a click focuses a tile, CalcHitInfo tells which tile lies at a point
// (its row and row object). Also its column set, style options and hit info.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public enum WinExplorerViewStyle { Default, ExtraLarge, Large, Medium, Small }

    public class WinExplorerView : ColumnView
    {
        readonly TilePanel panel;
        int focusedRow = GridControl.InvalidRowHandle;
        readonly HashSet<int> selection = new HashSet<int>();

        public WinExplorerView()
        {
            panel = new TilePanel(this);
            OptionsView.Changed = () => panel.Relayout();
        }

        internal override Control ViewControl => panel;
        public WinExplorerViewColumns ColumnSet { get; } = new WinExplorerViewColumns();
        public WinExplorerViewOptionsView OptionsView { get; } = new WinExplorerViewOptionsView();
        public WinExplorerViewOptionsViewStyles OptionsViewStyles { get; } = new WinExplorerViewOptionsViewStyles();
        public string PaintStyleName { get; set; }

        internal WinExplorerViewStyleOptions StyleOptions
        {
            get
            {
                switch (OptionsView.Style)
                {
                    case WinExplorerViewStyle.ExtraLarge: return OptionsViewStyles.ExtraLarge;
                    case WinExplorerViewStyle.Large: return OptionsViewStyles.Large;
                    case WinExplorerViewStyle.Small: return OptionsViewStyles.Small;
                    default: return OptionsViewStyles.Medium;
                }
            }
        }

        internal GridColumn ImageColumn
        {
            get
            {
                switch (OptionsView.Style)
                {
                    case WinExplorerViewStyle.ExtraLarge: return ColumnSet.ExtraLargeImageColumn ?? ColumnSet.LargeImageColumn;
                    case WinExplorerViewStyle.Large: return ColumnSet.LargeImageColumn ?? ColumnSet.ExtraLargeImageColumn;
                    case WinExplorerViewStyle.Small: return ColumnSet.SmallImageColumn ?? ColumnSet.MediumImageColumn;
                    default: return ColumnSet.MediumImageColumn ?? ColumnSet.LargeImageColumn;
                }
            }
        }

        protected override void OnDataChanged()
        {
            base.OnDataChanged();
            if (focusedRow >= RowCount) focusedRow = RowCount > 0 ? RowCount - 1 : GridControl.InvalidRowHandle;
            selection.RemoveWhere(r => r >= RowCount);
            panel.Relayout();
        }

        public override int FocusedRowHandle
        {
            get { return focusedRow; }
            set
            {
                if (!IsValidRowHandle(value)) value = GridControl.InvalidRowHandle;
                if (value == focusedRow) return;
                int prev = focusedRow;
                focusedRow = value;
                if (!OptionsSelection.MultiSelect) { selection.Clear(); if (value >= 0) selection.Add(value); RaiseSelectionChanged(); }
                panel.Invalidate();
                RaiseFocusedRowChanged(prev, value);
            }
        }
        public override GridColumn FocusedColumn { get { return ColumnSet.TextColumn; } set { } }
        public override int[] GetSelectedRows() { var rows = new List<int>(selection); rows.Sort(); return rows.ToArray(); }
        public override void SelectRow(int rowHandle) { if (IsValidRowHandle(rowHandle) && selection.Add(rowHandle)) { panel.Invalidate(); RaiseSelectionChanged(); } }
        public override void UnselectRow(int rowHandle) { if (selection.Remove(rowHandle)) { panel.Invalidate(); RaiseSelectionChanged(); } }
        public override void ClearSelection() { if (selection.Count > 0) { selection.Clear(); panel.Invalidate(); RaiseSelectionChanged(); } }
        public override void SelectAll() { for (int i = 0; i < RowCount; i++) selection.Add(i); panel.Invalidate(); RaiseSelectionChanged(); }
        public override bool IsRowSelected(int rowHandle) { return selection.Contains(rowHandle); }

        /// <summary>What lies at a point of the grid control: a tile (its row) or empty space.</summary>
        public WinExplorerViewHitInfo CalcHitInfo(Point pt)
        {
            int row = panel.RowAt(pt);
            var hi = new WinExplorerViewHitInfo { HitPoint = pt };
            if (row >= 0) hi.ItemInfo = new WinExplorerItemViewInfo(new WinExplorerRow(GetRow(row)));
            return hi;
        }

        internal string TextOf(int row) { return ColumnSet.TextColumn == null ? "" : GetRowCellDisplayText(row, ColumnSet.TextColumn); }
        internal string DescriptionOf(int row) { return ColumnSet.DescriptionColumn == null ? "" : GetRowCellDisplayText(row, ColumnSet.DescriptionColumn); }
        internal Image ImageOf(int row) { GridColumn c = ImageColumn; return c == null ? null : GetRowCellValue(row, c) as Image; }

        /// <summary>The control the tiles are drawn on; it wraps them to its width.</summary>
        class TilePanel : ScrollableControl
        {
            readonly WinExplorerView view;
            readonly ToolTip tip = new ToolTip();
            int tipRow = -1;
            public TilePanel(WinExplorerView view)
            {
                this.view = view;
                DoubleBuffered = true;
                BackColor = SystemColors.Window;
                ForeColor = SystemColors.WindowText;
                SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw, true);
            }

            Size TileSize
            {
                get
                {
                    WinExplorerViewStyleOptions o = view.StyleOptions;
                    Padding im = o.ImageMargins, cm = o.ContentMargins;
                    int w = Math.Max(o.ImageSize.Width + im.Horizontal, 64) + cm.Horizontal;
                    int h = o.ImageSize.Height + im.Vertical + Font.Height * 2 + o.ImageToTextIndent + cm.Vertical;
                    return new Size(w, h);
                }
            }
            int Columns => Math.Max(1, (ClientSize.Width - view.StyleOptions.HorizontalIndent) / (TileSize.Width + view.StyleOptions.HorizontalIndent));

            internal Rectangle TileBounds(int row)
            {
                Size t = TileSize;
                WinExplorerViewStyleOptions o = view.StyleOptions;
                int col = row % Columns, line = row / Columns;
                return new Rectangle(o.HorizontalIndent + col * (t.Width + o.HorizontalIndent) + AutoScrollPosition.X,
                    o.VerticalIndent + line * (t.Height + o.VerticalIndent) + AutoScrollPosition.Y, t.Width, t.Height);
            }
            internal int RowAt(Point p)
            {
                for (int i = 0; i < view.RowCount; i++) if (TileBounds(i).Contains(p)) return i;
                return GridControl.InvalidRowHandle;
            }

            internal void Relayout()
            {
                int lines = (view.RowCount + Columns - 1) / Columns;
                AutoScrollMinSize = new Size(0, view.StyleOptions.VerticalIndent + lines * (TileSize.Height + view.StyleOptions.VerticalIndent));
                AutoScroll = view.OptionsView.ScrollVisibility != ScrollVisibility.Never;
                Invalidate();
            }
            protected override void OnResize(EventArgs e) { base.OnResize(e); Relayout(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                WinExplorerViewStyleOptions o = view.StyleOptions;
                for (int i = 0; i < view.RowCount; i++)
                {
                    Rectangle r = TileBounds(i);
                    if (!r.IntersectsWith(e.ClipRectangle)) continue;
                    bool selected = view.IsRowSelected(i) || i == view.FocusedRowHandle;
                    Color back = selected ? Color.FromArgb(204, 232, 255) : BackColor;
                    using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, r);
                    Rectangle content = new Rectangle(r.X + o.ContentMargins.Left, r.Y + o.ContentMargins.Top, r.Width - o.ContentMargins.Horizontal, r.Height - o.ContentMargins.Vertical);
                    var imageBox = new Rectangle(content.X + (content.Width - o.ImageSize.Width) / 2, content.Y + o.ImageMargins.Top, o.ImageSize.Width, o.ImageSize.Height);
                    Image img = view.ImageOf(i);
                    if (img != null) e.Graphics.DrawImage(img, imageBox);
                    var text = new Rectangle(content.X, imageBox.Bottom + o.ImageMargins.Bottom + o.ImageToTextIndent, content.Width, content.Bottom - imageBox.Bottom - o.ImageMargins.Bottom);
                    TextRenderer.DrawText(e.Graphics, view.TextOf(i), Font, text, ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                Focus();
                int row = RowAt(e.Location);
                if (row >= 0)
                {
                    if (view.OptionsSelection.MultiSelect && (ModifierKeys & Keys.Control) != 0)
                    {
                        if (view.IsRowSelected(row)) view.UnselectRow(row); else view.SelectRow(row);
                    }
                    else if (view.OptionsSelection.MultiSelect) { view.selection.Clear(); view.SelectRow(row); }
                    view.FocusedRowHandle = row;
                }
                base.OnMouseDown(e);
            }
            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                int row = RowAt(e.Location);
                if (row == tipRow) return;
                tipRow = row;
                tip.SetToolTip(this, row >= 0 ? view.DescriptionOf(row) : "");
            }
        }
    }

    public class WinExplorerViewColumns
    {
        public GridColumn TextColumn { get; set; }
        public GridColumn DescriptionColumn { get; set; }
        public GridColumn SmallImageColumn { get; set; }
        public GridColumn MediumImageColumn { get; set; }
        public GridColumn LargeImageColumn { get; set; }
        public GridColumn ExtraLargeImageColumn { get; set; }
    }

    public class WinExplorerViewOptionsView : ViewOptionsBase
    {
        WinExplorerViewStyle style = WinExplorerViewStyle.Default;
        ScrollVisibility scroll = ScrollVisibility.Auto;
        public WinExplorerViewStyle Style { get { return style; } set { Set(ref style, value); } }
        public ScrollVisibility ScrollVisibility { get { return scroll; } set { Set(ref scroll, value); } }
        public GridAnimationType AnimationType { get; set; }
    }

    public class WinExplorerViewOptionsViewStyles
    {
        public WinExplorerViewStyleOptions Small { get; } = new WinExplorerViewStyleOptions(new Size(16, 16));
        public WinExplorerViewStyleOptions Medium { get; } = new WinExplorerViewStyleOptions(new Size(48, 48));
        public WinExplorerViewStyleOptions Large { get; } = new WinExplorerViewStyleOptions(new Size(96, 96));
        public WinExplorerViewStyleOptions ExtraLarge { get; } = new WinExplorerViewStyleOptions(new Size(256, 256));
    }

    public class WinExplorerViewStyleOptions
    {
        public WinExplorerViewStyleOptions(Size imageSize) { ImageSize = imageSize; }
        public Size ImageSize { get; set; }
        public Padding ContentMargins { get; set; } = new Padding(2);
        public Padding ImageMargins { get; set; } = new Padding(2);
        public int HorizontalIndent { get; set; } = 4;
        public int VerticalIndent { get; set; } = 4;
        public int ImageToTextIndent { get; set; } = 2;
    }
}

namespace DevExpress.XtraGrid.Views.WinExplorer.ViewInfo
{
    public class WinExplorerViewHitInfo
    {
        public Point HitPoint { get; internal set; }
        public WinExplorerItemViewInfo ItemInfo { get; internal set; }
        public bool InItem => ItemInfo != null;
    }

    /// <summary>A drawn tile: its row.</summary>
    public class WinExplorerItemViewInfo
    {
        public WinExplorerItemViewInfo(WinExplorerRow row) { Row = row; }
        public WinExplorerRow Row { get; }
    }

    public class WinExplorerRow
    {
        public WinExplorerRow(object rowKey) { RowKey = rowKey; }
        /// <summary>The row's object in the data source.</summary>
        public object RowKey { get; }
    }
}
