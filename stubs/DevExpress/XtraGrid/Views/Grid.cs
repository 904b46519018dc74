// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Grid): GridView, a table view drawn by a DataGridView in
// virtual mode. It shows the rows of the grid's data source in its visible columns, keeps the focused row and
// column and the selection, raises the style and custom draw events while it paints, and edits a cell through
// the cell's repository editor (CustomRowCellEdit, else the column's ColumnEdit, else a text or check edit) placed
// over the cell; a check editor gets the press that opens it. Also its options, event args, enums and the popup
// menu of the headers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMenuType { User, Summary, Column, Group, Row }
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public class GridView : ColumnView
    {
        readonly GridViewGrid dgv;
        int focusedRow = GridControl.InvalidRowHandle;
        GridColumn focusedColumn;
        bool syncing;
        int rowHeight = -1;
        BaseEdit editor;
        int editRow;
        GridColumn editColumn;
        int lastTopRow, lastLeftCoord;

        public GridView()
        {
            dgv = new GridViewGrid(this);
            OptionsView.Changed = OptionsCustomization.Changed = delegate { LayoutChanged(); };
            ApplyOptions();
        }
        public GridView(GridControl grid) : this() { GridControl = grid; }

        internal override Control ViewControl => dgv;

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public new GridOptionsSelection OptionsSelection => gridSelection;
        readonly GridOptionsSelection gridSelection = new GridOptionsSelection();
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public string DesignFormatVersion { get; set; }
        public int IndicatorWidth { get { return dgv.RowHeadersWidth; } set { if (value > 3) dgv.RowHeadersWidth = value; } }
        public ScrollVisibility HorzScrollVisibility { get { return horz; } set { horz = value; ApplyOptions(); } }
        public ScrollVisibility VertScrollVisibility { get { return vert; } set { vert = value; ApplyOptions(); } }
        ScrollVisibility horz = ScrollVisibility.Auto, vert = ScrollVisibility.Auto;

        /// <summary>Height of every row in pixels; -1 is the font's height.</summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; ApplyOptions(); }
        }

        // ---- events ----
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event CustomRowCellEditEventHandler CustomRowCellEdit, CustomRowCellEditForEditing;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowClickEventHandler RowClick;
        public event EventHandler TopRowChanged, LeftCoordChanged, RowCountChanged;

        // ---- layout ----
        /// <summary>Builds the table's columns from the visible GridColumns and its row count from the data.</summary>
        protected override void OnDataChanged()
        {
            base.OnDataChanged();
            if (IsLoading) return;
            int prevRow = focusedRow;
            syncing = true;
            try
            {
                List<GridColumn> shown = Columns.VisibleColumns;
                bool same = dgv.Columns.Count == shown.Count;
                for (int i = 0; same && i < shown.Count; i++) same = dgv.Columns[i].Tag == shown[i];
                if (!same || editor != null && (editRow >= RowCount || !shown.Contains(editColumn))) CancelEditor();
                if (!same)
                {
                    dgv.Columns.Clear();
                    foreach (GridColumn c in shown)
                    {
                        var dc = new DataGridViewTextBoxColumn { Tag = c, SortMode = DataGridViewColumnSortMode.NotSortable };
                        dgv.Columns.Add(dc);
                    }
                }
                for (int i = 0; i < shown.Count; i++)
                {
                    DataGridViewColumn dc = dgv.Columns[i];
                    GridColumn c = shown[i];
                    dc.HeaderText = c.GetCaption();
                    dc.Name = c.Name;
                    dc.Resizable = c.OptionsColumn.AllowSize && OptionsCustomization.AllowColumnResizing ? DataGridViewTriState.True : DataGridViewTriState.False;
                    dc.Width = Math.Max(c.Width, dc.MinimumWidth);
                }
                FitColumns();
                int count = shown.Count == 0 ? 0 : RowCount; // a table without columns holds no rows
                bool countChanged = dgv.RowCount != count;
                if (countChanged) dgv.RowCount = count;
                ApplyOptions();
                if (focusedRow >= count || (focusedRow < 0 && count > 0)) focusedRow = count > 0 ? Math.Min(Math.Max(focusedRow, 0), count - 1) : GridControl.InvalidRowHandle;
                if (focusedColumn != null && !focusedColumn.Visible) focusedColumn = null;
                if (focusedColumn == null && shown.Count > 0) focusedColumn = shown[0];
                MoveCurrentCell();
                PlaceEditor();
                dgv.Invalidate();
                if (countChanged) RowCountChanged?.Invoke(this, EventArgs.Empty);
            }
            finally { syncing = false; }
            if (prevRow != focusedRow) RaiseFocusedRowChanged(prevRow, focusedRow);
        }

        void ApplyOptions()
        {
            dgv.RowHeadersVisible = OptionsView.ShowIndicator;
            dgv.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            dgv.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            dgv.AllowUserToResizeRows = OptionsCustomization.AllowRowSizing;
            dgv.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            int height = rowHeight > 0 ? rowHeight : dgv.Font.Height + 7;
            if (dgv.RowTemplate.Height != height)
            {
                dgv.RowTemplate.Height = height;
                if (dgv.RowCount > 0)
                {
                    // the rows are made again from the template
                    bool was = syncing;
                    syncing = true;
                    int n = dgv.RowCount;
                    dgv.RowCount = 0;
                    dgv.RowCount = n;
                    MoveCurrentCell();
                    syncing = was;
                }
            }
            dgv.MultiSelect = OptionsSelection.MultiSelect;
            dgv.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect
                ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            ScrollBars bars = ScrollBars.None;
            if (horz != ScrollVisibility.Never && !OptionsView.ColumnAutoWidth) bars |= ScrollBars.Horizontal;
            if (vert != ScrollVisibility.Never) bars |= ScrollBars.Vertical;
            dgv.ScrollBars = bars;
        }

        /// <summary>With ColumnAutoWidth the shown columns share the table's width in proportion to their widths.</summary>
        internal void FitColumns()
        {
            if (!OptionsView.ColumnAutoWidth || dgv.Columns.Count == 0) return;
            int width = dgv.ClientSize.Width - (dgv.RowHeadersVisible ? dgv.RowHeadersWidth : 0) - 1;
            if (VerticalScrollBarShown) width -= SystemInformation.VerticalScrollBarWidth;
            if (width <= 0) return;
            int total = 0;
            foreach (DataGridViewColumn dc in dgv.Columns) total += Math.Max(1, ((GridColumn)dc.Tag).Width);
            bool was = syncing;
            syncing = true;
            int left = width;
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                DataGridViewColumn dc = dgv.Columns[i];
                int w = i == dgv.Columns.Count - 1 ? left : (int)((long)width * Math.Max(1, ((GridColumn)dc.Tag).Width) / total);
                dc.Width = Math.Max(dc.MinimumWidth, w);
                left -= dc.Width;
            }
            syncing = was;
        }

        internal override void BestFitColumn(GridColumn column)
        {
            int i = DisplayIndexOf(column);
            if (i < 0) return;
            dgv.AutoResizeColumn(i, DataGridViewAutoSizeColumnMode.AllCells);
            column.Width = dgv.Columns[i].Width;
        }
        public void BestFitColumns() { foreach (GridColumn c in Columns.VisibleColumns) BestFitColumn(c); }

        int DisplayIndexOf(GridColumn column)
        {
            for (int i = 0; i < dgv.Columns.Count; i++) if (dgv.Columns[i].Tag == column) return i;
            return -1;
        }
        GridColumn ColumnAt(int displayIndex)
        {
            return displayIndex >= 0 && displayIndex < dgv.Columns.Count ? (GridColumn)dgv.Columns[displayIndex].Tag : null;
        }

        // ---- focus and selection ----
        public override int FocusedRowHandle
        {
            get { return focusedRow; }
            set
            {
                if (!IsValidRowHandle(value)) value = RowCount > 0 ? Math.Max(0, Math.Min(value, RowCount - 1)) : GridControl.InvalidRowHandle;
                SetFocus(value, focusedColumn);
            }
        }
        public override GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set { SetFocus(focusedRow, value); }
        }
        public int GetFocusedDataSourceRowIndex() { return GetDataSourceRowIndex(focusedRow); }
        public object GetFocusedValue() { return GetRowCellValue(focusedRow, focusedColumn); }
        public void SetFocusedValue(object value) { SetRowCellValue(focusedRow, focusedColumn, value); }

        void SetFocus(int row, GridColumn column)
        {
            if (row == focusedRow && column == focusedColumn) return;
            CloseEditor();
            int prevRow = focusedRow;
            GridColumn prevColumn = focusedColumn;
            focusedRow = row;
            focusedColumn = column;
            syncing = true;
            try { MoveCurrentCell(); } finally { syncing = false; }
            if (prevRow != row) RaiseFocusedRowChanged(prevRow, row);
            if (prevColumn != column) RaiseFocusedColumnChanged(prevColumn, column);
            dgv.Invalidate();
        }

        void MoveCurrentCell()
        {
            int col = DisplayIndexOf(focusedColumn);
            if (col < 0 && dgv.Columns.Count > 0) col = 0;
            if (focusedRow >= 0 && focusedRow < dgv.RowCount && col >= 0)
            {
                if (dgv.CurrentCell == null || dgv.CurrentCell.RowIndex != focusedRow || dgv.CurrentCell.ColumnIndex != col)
                {
                    try { dgv.CurrentCell = dgv[col, focusedRow]; } catch (InvalidOperationException) { }
                }
            }
            // without a horizontal scroll bar the columns fit: nothing may stay scrolled out of view
            if ((dgv.ScrollBars & ScrollBars.Horizontal) == 0) dgv.ScrollTo(0);
        }

        /// <summary>The table's current cell moved (keys, mouse): the focus follows and its events are raised.</summary>
        internal void OnCurrentCellChanged()
        {
            if (syncing || dgv.CurrentCell == null) return;
            SetFocus(dgv.CurrentCell.RowIndex, ColumnAt(dgv.CurrentCell.ColumnIndex));
        }

        public override int[] GetSelectedRows()
        {
            var rows = new SortedSet<int>();
            if (dgv.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                foreach (DataGridViewRow r in dgv.SelectedRows) rows.Add(r.Index);
            else
                foreach (DataGridViewCell c in dgv.SelectedCells) rows.Add(c.RowIndex);
            if (rows.Count == 0 && !OptionsSelection.MultiSelect && IsValidRowHandle(focusedRow)) rows.Add(focusedRow);
            return new List<int>(rows).ToArray();
        }
        public override void SelectRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) dgv.Rows[rowHandle].Selected = true; }
        public override void UnselectRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) dgv.Rows[rowHandle].Selected = false; }
        public override void ClearSelection() { dgv.ClearSelection(); }
        public override void SelectAll() { dgv.SelectAll(); }
        public override bool IsRowSelected(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return false;
            if (!OptionsSelection.MultiSelect) return rowHandle == focusedRow;
            return dgv.Rows[rowHandle].Selected || dgv.Rows.SharedRow(rowHandle).Selected;
        }
        internal void OnSelectionChanged() { if (!syncing) RaiseSelectionChanged(); }

        // ---- scrolling ----
        public int TopRowIndex
        {
            get { return dgv.FirstDisplayedScrollingRowIndex; }
            set { if (value >= 0 && value < dgv.RowCount) dgv.FirstDisplayedScrollingRowIndex = value; }
        }
        public int LeftCoord
        {
            get { return dgv.HorizontalScrollingOffset; }
            set { dgv.ScrollTo(value); }
        }

        internal void OnScroll()
        {
            if (dgv.FirstDisplayedScrollingRowIndex != lastTopRow)
            {
                lastTopRow = dgv.FirstDisplayedScrollingRowIndex;
                TopRowChanged?.Invoke(this, EventArgs.Empty);
            }
            if (dgv.HorizontalScrollingOffset != lastLeftCoord)
            {
                lastLeftCoord = dgv.HorizontalScrollingOffset;
                LeftCoordChanged?.Invoke(this, EventArgs.Empty);
            }
            PlaceEditor();
        }

        // ---- hit test and view info ----
        /// <summary>What lies at a point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            var hi = new GridHitInfo { HitPoint = pt };
            DataGridView.HitTestInfo t = dgv.HitTest(pt.X, pt.Y);
            switch (t.Type)
            {
                case DataGridViewHitTestType.Cell:
                    hi.HitTest = GridHitTest.RowCell; hi.RowHandle = t.RowIndex; hi.Column = ColumnAt(t.ColumnIndex); break;
                case DataGridViewHitTestType.RowHeader:
                    hi.HitTest = GridHitTest.RowIndicator; hi.RowHandle = t.RowIndex; break;
                case DataGridViewHitTestType.ColumnHeader:
                    hi.HitTest = GridHitTest.Column; hi.Column = ColumnAt(t.ColumnIndex); break;
                case DataGridViewHitTestType.TopLeftHeader:
                    hi.HitTest = GridHitTest.ColumnButton; break;
                case DataGridViewHitTestType.HorizontalScrollBar:
                    hi.HitTest = GridHitTest.HScrollBar; break;
                case DataGridViewHitTestType.VerticalScrollBar:
                    hi.HitTest = GridHitTest.VScrollBar; break;
                default:
                    hi.HitTest = dgv.ClientRectangle.Contains(pt) ? GridHitTest.EmptyRow : GridHitTest.None; break;
            }
            return hi;
        }
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        public BaseViewInfo GetViewInfo() { return new GridViewInfo(this); }
        /// <summary>The area the rows and headers are drawn in, in grid coordinates.</summary>
        public Rectangle ViewRect => dgv.DisplayRectangle;

        /// <summary>The rows drawn now, top to bottom.</summary>
        internal List<GridRowInfo> DisplayedRows
        {
            get
            {
                var rows = new List<GridRowInfo>();
                int first = dgv.FirstDisplayedScrollingRowIndex;
                if (first < 0) return rows;
                for (int i = first; i < dgv.RowCount; i++)
                {
                    Rectangle r = dgv.GetRowDisplayRectangle(i, false);
                    if (r.Height == 0) break;
                    rows.Add(new GridRowInfo(i, r));
                }
                return rows;
            }
        }

        /// <summary>A cell's rectangle in grid coordinates (empty when the cell isn't shown).</summary>
        internal Rectangle GetCellBounds(int rowHandle, GridColumn column)
        {
            int col = DisplayIndexOf(column);
            if (col < 0 || !IsValidRowHandle(rowHandle)) return Rectangle.Empty;
            return dgv.GetCellDisplayRectangle(col, rowHandle, false);
        }
        internal bool VerticalScrollBarShown
        {
            get { foreach (Control c in dgv.Controls) if (c is System.Windows.Forms.VScrollBar && c.Visible) return true; return false; }
        }

        protected override void OnRowChanged(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle) && rowHandle < dgv.RowCount) dgv.InvalidateRow(rowHandle);
        }

        // ---- drawing ----
        /// <summary>The appearance a cell is drawn with: row, column, selection and focus (highlighted), then the style events.</summary>
        internal AppearanceObject CellAppearance(int row, GridColumn column, out bool focusedCell)
        {
            var app = new AppearanceObject();
            app.Assign(Appearance.Row);
            Merge(app, column.AppearanceCell);
            // Rows given light text and no background of their own are drawn dark, as the designers' dark skin does.
            if (app.GetBackColor().IsEmpty && app.Options.UseForeColor && app.ForeColor.GetBrightness() > 0.8f) app.BackColor = SystemColors.ControlDarkDark;
            bool isFocusedRow = row == focusedRow && (dgv.ContainsFocus || !OptionsSelection.EnableAppearanceHideSelection);
            focusedCell = row == focusedRow && column == focusedColumn && FocusRectStyle == DrawFocusRectStyle.CellFocus;
            bool selected = OptionsSelection.MultiSelect && IsRowSelected(row) && row != focusedRow;
            if (selected || isFocusedRow && OptionsSelection.EnableAppearanceFocusedRow)
            {
                app.BackColor = SystemColors.Highlight;
                app.ForeColor = SystemColors.HighlightText;
            }
            if (RowStyle != null) RowStyle(this, new RowStyleEventArgs(row, app));
            if (RowCellStyle != null) RowCellStyle(this, new RowCellStyleEventArgs(row, column, app, GetRowCellValue(row, column)));
            return app;
        }

        static void Merge(AppearanceObject target, AppearanceObject source)
        {
            if (source.Options.UseBackColor && !source.BackColor.IsEmpty) target.BackColor = source.BackColor;
            if (source.Options.UseForeColor && !source.ForeColor.IsEmpty) target.ForeColor = source.ForeColor;
            if (source.Options.UseFont) target.Font = source.Font;
            if (source.Options.UseTextOptions)
            {
                target.Options.UseTextOptions = true;
                target.TextOptions.HAlignment = source.TextOptions.HAlignment;
                target.TextOptions.VAlignment = source.TextOptions.VAlignment;
            }
        }

        internal void PaintCell(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 && e.ColumnIndex >= 0)
            {
                if (CustomDrawColumnHeader == null && !HasAppearance(ColumnAt(e.ColumnIndex).AppearanceHeader) && !HasAppearance(Appearance.HeaderPanel)) return;
                PaintHeader(e, ColumnAt(e.ColumnIndex));
                return;
            }
            if (e.ColumnIndex < 0 && e.RowIndex >= 0)
            {
                if (CustomDrawRowIndicator == null) return;
                using (var cache = new GraphicsCache(e.Graphics))
                {
                    var app = new AppearanceObject();
                    var args = new RowIndicatorCustomDrawEventArgs(cache, e.CellBounds, app, e.RowIndex);
                    CustomDrawRowIndicator(this, args);
                    if (args.Handled) e.Handled = true;
                    else if (args.Info.DisplayText != null)
                    {
                        e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                        TextRenderer.DrawText(e.Graphics, args.Info.DisplayText, dgv.Font, e.CellBounds, SystemColors.ControlText,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                        e.Handled = true;
                    }
                }
                return;
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            int row = e.RowIndex;
            GridColumn column = ColumnAt(e.ColumnIndex);
            AppearanceObject appearance = CellAppearance(row, column, out bool focusedCell);
            object value = GetRowCellValue(row, column);
            string text = GetRowCellDisplayText(row, column);
            Rectangle bounds = e.CellBounds;
            using (var cache = new GraphicsCache(e.Graphics))
            {
                Region clip = e.Graphics.Clip;
                e.Graphics.SetClip(bounds);
                try
                {
                    // the background first, then the custom draw, then the editor's content over what it drew
                    Color back = appearance.GetBackColor();
                    if (back.IsEmpty) back = dgv.DefaultCellStyle.BackColor;
                    using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, bounds);
                    if (CustomDrawCell != null)
                    {
                        var args = new RowCellCustomDrawEventArgs(cache, bounds, appearance, row, column, value, text);
                        CustomDrawCell(this, args);
                        text = args.DisplayText;
                        if (args.Handled)
                        {
                            e.Paint(bounds, DataGridViewPaintParts.Border);
                            e.Handled = true;
                            return;
                        }
                        Color changed = appearance.GetBackColor();
                        if (!changed.IsEmpty && changed != back)
                        {
                            back = changed;
                            using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, bounds);
                        }
                    }
                    RepositoryItem item = GetCellEdit(row, column, false);
                    Rectangle content = Rectangle.Inflate(bounds, -2, 0);
                    if (item is RepositoryItemCheckEdit check)
                        DrawCheck(e.Graphics, content, check, value, appearance, back);
                    else
                    {
                        TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
                        HorzAlignment h = appearance.Options.UseTextOptions ? appearance.TextOptions.HAlignment : HorzAlignment.Default;
                        if (h == HorzAlignment.Default && value != null && (value is decimal || value is double || value is float || value is int || value is long)) h = HorzAlignment.Far;
                        if (h == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
                        else if (h == HorzAlignment.Far) flags |= TextFormatFlags.Right;
                        TextRenderer.DrawText(e.Graphics, text, appearance.GetFont(), content, appearance.GetForeColor(), flags);
                    }
                    e.Paint(bounds, DataGridViewPaintParts.Border);
                    if (focusedCell && dgv.ContainsFocus) ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(bounds, -1, -1));
                    e.Handled = true;
                }
                finally
                {
                    e.Graphics.Clip = clip;
                }
            }
        }

        static bool HasAppearance(AppearanceObject a)
        {
            return a.Options.UseBackColor || a.Options.UseForeColor || a.Options.UseFont || a.Options.UseTextOptions;
        }

        void PaintHeader(DataGridViewCellPaintingEventArgs e, GridColumn column)
        {
            var app = new AppearanceObject();
            Merge(app, Appearance.HeaderPanel);
            Merge(app, column.AppearanceHeader);
            using (var cache = new GraphicsCache(e.Graphics))
            {
                var args = new ColumnHeaderCustomDrawEventArgs(cache, e.CellBounds, app, column);
                CustomDrawColumnHeader?.Invoke(this, args);
                if (args.Handled) { e.Handled = true; return; }
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                if (app.Options.UseBackColor && !app.BackColor.IsEmpty)
                    using (var b = new SolidBrush(app.BackColor)) e.Graphics.FillRectangle(b, Rectangle.Inflate(e.CellBounds, -1, -1));
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
                HorzAlignment h = app.Options.UseTextOptions ? app.TextOptions.HAlignment : HorzAlignment.Default;
                if (h == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
                else if (h == HorzAlignment.Far) flags |= TextFormatFlags.Right;
                Color fore = app.Options.UseForeColor && !app.ForeColor.IsEmpty ? app.ForeColor : SystemColors.ControlText;
                TextRenderer.DrawText(e.Graphics, args.Info.Caption, app.GetFont(), args.Info.CaptionRect, fore, flags);
                e.Handled = true;
            }
        }

        static void DrawCheck(Graphics g, Rectangle bounds, RepositoryItemCheckEdit check, object value, AppearanceObject app, Color back)
        {
            bool on = IsChecked(check, value);
            var box = new Rectangle(bounds.X, bounds.Y + (bounds.Height - 13) / 2, 13, 13);
            string caption = check.Caption;
            HorzAlignment h = check.GlyphAlignment;
            if (string.IsNullOrEmpty(caption) && (h == HorzAlignment.Default || h == HorzAlignment.Center)) box.X = bounds.X + (bounds.Width - 13) / 2;
            else if (h == HorzAlignment.Far) box.X = bounds.Right - 13;
            Image picture = on ? check.PictureChecked : check.PictureUnchecked;
            if (picture != null)
                g.DrawImage(picture, new Rectangle(box.X, bounds.Y + (bounds.Height - picture.Height) / 2, picture.Width, picture.Height));
            else if (check.CheckStyle == DevExpress.XtraEditors.Controls.CheckStyles.Radio)
                ControlPaint.DrawRadioButton(g, box, on ? ButtonState.Checked : ButtonState.Normal);
            else
                ControlPaint.DrawCheckBox(g, box, (on ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
            if (!string.IsNullOrEmpty(caption))
            {
                var text = new Rectangle(box.Right + 3, bounds.Y, Math.Max(0, bounds.Right - box.Right - 3), bounds.Height);
                if (h == HorzAlignment.Far) text = new Rectangle(bounds.X, bounds.Y, Math.Max(0, box.X - bounds.X - 3), bounds.Height);
                TextRenderer.DrawText(g, caption, app.GetFont(), text, app.GetForeColor(), TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        static bool IsChecked(RepositoryItemCheckEdit check, object value)
        {
            if (value == null || value is DBNull) return false;
            if (check.ValueChecked != null && Equals(Convert.ToString(value), Convert.ToString(check.ValueChecked))) return true;
            if (value is bool b) return b;
            return false;
        }

        // ---- editing ----
        /// <summary>The repository item of a cell: CustomRowCellEditForEditing (when editing), CustomRowCellEdit, else the column's.</summary>
        internal RepositoryItem GetCellEdit(int row, GridColumn column, bool forEditing)
        {
            // a column without an editor edits as a check box (bool fields) or a text box
            RepositoryItem item = column.ColumnEdit ?? (GetColumnType(column) == typeof(bool) ? (RepositoryItem)DefaultCheck : DefaultText);
            if (CustomRowCellEdit != null)
            {
                var e = new CustomRowCellEditEventArgs(row, column, item);
                CustomRowCellEdit(this, e);
                item = e.RepositoryItem;
            }
            if (forEditing && CustomRowCellEditForEditing != null)
            {
                var e = new CustomRowCellEditEventArgs(row, column, item);
                CustomRowCellEditForEditing(this, e);
                item = e.RepositoryItem;
            }
            return item;
        }
        RepositoryItemCheckEdit defaultCheck;
        RepositoryItemTextEdit defaultText;
        RepositoryItemCheckEdit DefaultCheck => defaultCheck ?? (defaultCheck = new RepositoryItemCheckEdit { Caption = "" });
        RepositoryItemTextEdit DefaultText => defaultText ?? (defaultText = new RepositoryItemTextEdit());

        bool CanEdit(GridColumn column)
        {
            return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column != null
                && column.OptionsColumn.AllowEdit && IsValidRowHandle(focusedRow);
        }

        public override DevExpress.XtraEditors.BaseEdit ActiveEditor => editor as BaseEdit;

        /// <summary>Opens the focused cell's editor over the cell (a check editor toggles at once).</summary>
        public override void ShowEditor()
        {
            if (editor != null || !CanEdit(focusedColumn)) return;
            if (!RaiseShowingEditor()) return;
            int row = focusedRow;
            GridColumn column = focusedColumn;
            RepositoryItem item = GetCellEdit(row, column, true);
            if (item.ReadOnly) return;
            editRow = row;
            editColumn = column;
            BaseEdit c = item.CreateEditor();
            c.EditValue = GetRowCellValue(row, column);
            c.EditValueChanged += EditorValueChanged;
            editor = c;
            c.KeyDown += EditorKeyDown;
            c.Leave += EditorLeave;
            dgv.Controls.Add(c);
            PlaceEditor();
            c.Focus();
            if (c is TextEdit t && t.MaskBox != null && OptionsBehavior.AutoSelectAllInEditor) t.MaskBox.SelectAll();
            RaiseShownEditor();
        }

        object EditorValue => editor?.EditValue;

        void EditorValueChanged(object sender, EventArgs e)
        {
            if (editor == null) return;
            RaiseCellValueChanging(new CellValueChangedEventArgs(editRow, editColumn, EditorValue));
        }
        void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { CloseEditor(); dgv.Focus(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) { CancelEditor(); dgv.Focus(); e.Handled = true; }
        }
        void EditorLeave(object sender, EventArgs e) { CloseEditor(); }

        void PlaceEditor()
        {
            if (editor == null) return;
            Rectangle r = GetCellBounds(editRow, editColumn);
            if (r.IsEmpty) { editor.Visible = false; return; }
            editor.Visible = true;
            editor.Bounds = r;
        }

        /// <summary>Writes the editor's value to the cell when it changed.</summary>
        public override bool PostEditor()
        {
            if (editor == null) return true;
            object value = EditorValue;
            object current = GetRowCellValue(editRow, editColumn);
            if (Equals(value, current)) return true;
            // a text editor holds the cell's text: unchanged text is no new value
            if (value is string text && !(current is string) && text == GetRowCellDisplayText(editRow, editColumn)) return true;
            try
            {
                SetRowCellValue(editRow, editColumn, value);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
                return false;
            }
        }
        public override void HideEditor() { CancelEditor(); }
        public override void CloseEditor()
        {
            if (editor == null) return;
            PostEditor();
            CancelEditor();
        }
        void CancelEditor()
        {
            Control c = editor;
            if (c == null) return;
            editor = null;
            c.Leave -= EditorLeave;
            c.KeyDown -= EditorKeyDown;
            dgv.Controls.Remove(c);
            c.Dispose();
            RaiseHiddenEditor();
            dgv.InvalidateCell(DisplayIndexOf(editColumn) < 0 ? 0 : DisplayIndexOf(editColumn), editRow < dgv.RowCount ? editRow : 0);
        }

        // ---- mouse ----
        /// <summary>A press on a cell focuses it; on a check cell it opens the check editor and hands it the press,
        /// which toggles it unless a handler of the editor's MouseDown marks the press handled.</summary>
        internal void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            Rectangle cell = dgv.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            var args = new RowClickEventArgs(new DXMouseEventArgs(e.Button, e.Clicks, cell.X + e.X, cell.Y + e.Y, 0), e.RowIndex);
            RowClick?.Invoke(this, args);
            if (e.ColumnIndex < 0 || e.Button != MouseButtons.Left || args.Handled) return;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || !column.OptionsColumn.AllowFocus) return;
            SetFocus(e.RowIndex, column);
            if (!(GetCellEdit(e.RowIndex, column, true) is RepositoryItemCheckEdit)) return;
            ShowEditor();
            if (editor is CheckEdit check)
            {
                var press = new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, 0);
                check.Properties.RaiseMouseDown(check, press);
                if (!press.Handled) check.Toggle();
            }
        }
        internal void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
        {
            if (editor is CheckEdit check && e.RowIndex == editRow && ColumnAt(e.ColumnIndex) == editColumn)
                check.Properties.RaiseMouseUp(check, new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, 0));
        }
        internal void OnCellClick(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex != focusedRow || ColumnAt(e.ColumnIndex) != focusedColumn) return;
            if (editor == null && !(GetCellEdit(e.RowIndex, focusedColumn, true) is RepositoryItemCheckEdit)) ShowEditor();
        }
        /// <summary>Space on a check cell toggles it through its editor.</summary>
        internal bool ToggleFocusedCheck()
        {
            if (!IsValidRowHandle(focusedRow) || focusedColumn == null || !(GetCellEdit(focusedRow, focusedColumn, true) is RepositoryItemCheckEdit)) return false;
            ShowEditor();
            (editor as CheckEdit)?.Toggle();
            return true;
        }
        internal void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            GridHitInfo hi = CalcHitInfo(e.Location);
            GridMenuType type;
            if (hi.InRow) type = GridMenuType.Row;
            else if (hi.HitTest == GridHitTest.Column) type = GridMenuType.Column;
            else type = GridMenuType.User;
            if (hi.InRow && IsValidRowHandle(hi.RowHandle)) FocusedRowHandle = hi.RowHandle;
            var menu = new GridViewMenu(this);
            if (type == GridMenuType.Column && OptionsMenu.EnableColumnMenu) menu.AddColumnItems(hi.Column);
            var args = new PopupMenuShowingEventArgs(menu, type, hi, e.Location);
            PopupMenuShowing?.Invoke(this, args);
            if (!args.Allow || args.Menu == null) return;
            bool any = false;
            foreach (DXMenuItem item in args.Menu.Items) any |= item.Visible;
            if (any) args.Menu.ShowPopup(dgv, e.Location);
        }
    }

    /// <summary>The DataGridView a GridView draws with; it hands its events to the view. The mouse handlers of the
    /// view and grid run before its own handling of a press, move or release, and may stop it.</summary>
    class GridViewGrid : DataGridView
    {
        readonly GridView view;
        public GridViewGrid(GridView view)
        {
            this.view = view;
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = false;
            RowHeadersWidth = 20;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.None;
            DoubleBuffered = true;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            StandardTab = true;
        }
        protected override void OnCurrentCellChanged(EventArgs e) { base.OnCurrentCellChanged(e); view.OnCurrentCellChanged(); }
        protected override void OnSelectionChanged(EventArgs e) { base.OnSelectionChanged(e); view.OnSelectionChanged(); Invalidate(); }
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e) { base.OnCellPainting(e); if (!e.Handled) view.PaintCell(e); }
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e) { base.OnCellMouseDown(e); view.OnCellMouseDown(e); }
        protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e) { base.OnCellMouseUp(e); view.OnCellMouseUp(e); }
        protected override void OnCellClick(DataGridViewCellEventArgs e) { base.OnCellClick(e); view.OnCellClick(e); }
        static DXMouseEventArgs Dx(MouseEventArgs e) { return new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta); }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            var a = Dx(e);
            if (view.GridControl == null || !view.GridControl.RaiseMouseDown(a)) base.OnMouseDown(a);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            var a = Dx(e);
            if (view.GridControl == null || !view.GridControl.RaiseMouseMove(a)) base.OnMouseMove(a);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            var a = Dx(e);
            if (view.GridControl != null && view.GridControl.RaiseMouseUp(a)) return;
            base.OnMouseUp(a);
            view.OnMouseUp(a);
        }
        protected override void OnScroll(ScrollEventArgs e) { base.OnScroll(e); view.OnScroll(); }
        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (e.Column.Tag is GridColumn c && !view.OptionsView.ColumnAutoWidth && c.Width != e.Column.Width) c.Width = e.Column.Width;
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); view.FitColumns(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            // a plain list (no change notices) that grew or shrank: the view reads it again
            if (!view.IsLoading && view.GridControl != null && RowCount != (ColumnCount == 0 ? 0 : view.RowCount))
                BeginInvoke((Action)view.RefreshData);
            base.OnPaint(e);
        }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData == Keys.F2 || keyData == Keys.Enter) && !view.IsEditing) { view.ShowEditor(); return view.IsEditing || base.ProcessDialogKey(keyData); }
            return base.ProcessDialogKey(keyData);
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && !char.IsControl(e.KeyChar) && e.KeyChar != ' ' && !view.IsEditing)
            {
                view.ShowEditor();
                if (view.ActiveEditor is TextEdit te && te.MaskBox != null) { te.MaskBox.Text = e.KeyChar.ToString(); te.MaskBox.SelectionStart = 1; e.Handled = true; }
            }
            else if (e.KeyChar == ' ' && !view.IsEditing) e.Handled = view.ToggleFocusedCheck();
        }
        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            if (e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is GridColumn c) e.Value = view.GetRowCellDisplayText(e.RowIndex, c);
        }
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; }

        /// <summary>Scrolls to a horizontal offset through the table's scroll bar, which moves what it draws.</summary>
        internal void ScrollTo(int offset)
        {
            foreach (Control c in Controls)
                if (c is System.Windows.Forms.HScrollBar bar)
                {
                    offset = Math.Max(bar.Minimum, Math.Min(offset, Math.Max(bar.Minimum, bar.Maximum - bar.LargeChange + 1)));
                    if (bar.Value != offset) bar.Value = offset;
                }
            offset = Math.Max(0, offset);
            if (HorizontalScrollingOffset != offset) HorizontalScrollingOffset = offset;
            if (offset == 0 && ColumnCount > 0 && FirstDisplayedScrollingColumnIndex != 0)
                try { FirstDisplayedScrollingColumnIndex = 0; } catch (InvalidOperationException) { }
        }
    }

    public class GridOptionsView : ViewOptionsBase
    {
        bool showIndicator = true, showColumnHeaders = true, columnAutoWidth = true, rowAutoHeight;
        public bool ShowIndicator { get { return showIndicator; } set { Set(ref showIndicator, value); } }
        public bool ShowColumnHeaders { get { return showColumnHeaders; } set { Set(ref showColumnHeaders, value); } }
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { Set(ref columnAutoWidth, value); } }
        public bool RowAutoHeight { get { return rowAutoHeight; } set { Set(ref rowAutoHeight, value); } }
        public bool ShowGroupPanel { get; set; } = true;
        public GroupFooterShowMode GroupFooterShowMode { get; set; } = GroupFooterShowMode.VisibleIfExpanded;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsCustomization : ViewOptionsBase
    {
        bool allowColumnResizing = true, allowRowSizing;
        public bool AllowColumnResizing { get { return allowColumnResizing; } set { Set(ref allowColumnResizing, value); } }
        public bool AllowRowSizing { get { return allowRowSizing; } set { Set(ref allowRowSizing, value); } }
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public DefaultBoolean ShowAddNewSummaryItem { get; set; }
        public bool ShowSplitItem { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        public bool UseTabKey { get; set; } = true;
        public bool AutoMoveRowFocus { get; set; } = true;
        public bool UseOfficePageNavigation { get; set; } = true;
    }

    public class GridOptionsSelection : ColumnViewOptionsSelection
    {
        GridMultiSelectMode multiSelectMode;
        public GridMultiSelectMode MultiSelectMode { get { return multiSelectMode; } set { Set(ref multiSelectMode, value); } }
    }

    /// <summary>The popup menu of a grid view; for a column header it holds the sort and best fit items.</summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; }
        internal void AddColumnItems(GridColumn column)
        {
            if (column == null) return;
            if (View.OptionsCustomization.AllowSort && column.OptionsColumn.AllowSort != DefaultBoolean.False)
            {
                Items.Add(new DXMenuItem("Sort Ascending", delegate { Sort(column, DevExpress.Data.ColumnSortOrder.Ascending); }));
                Items.Add(new DXMenuItem("Sort Descending", delegate { Sort(column, DevExpress.Data.ColumnSortOrder.Descending); }));
                Items.Add(new DXMenuItem("Clear Sorting", delegate { Sort(column, DevExpress.Data.ColumnSortOrder.None); }));
            }
            Items.Add(new DXMenuItem("Best Fit", delegate { column.BestFit(); }) { BeginGroup = Items.Count > 0 });
        }
        void Sort(GridColumn column, DevExpress.Data.ColumnSortOrder order)
        {
            foreach (GridColumn c in View.Columns) if (c != column) c.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            column.SortOrder = order;
            View.LayoutChanged();
        }
    }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance, object cellValue)
        {
            RowHandle = rowHandle; Column = column; Appearance = appearance; CellValue = cellValue;
        }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public object CellValue { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem;
        }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridViewMenu menu, GridMenuType menuType, GridHitInfo hitInfo, Point point)
        {
            Menu = menu; MenuType = menuType; HitInfo = hitInfo; Point = point;
        }
        public GridViewMenu Menu { get; set; }
        public GridMenuType MenuType { get; }
        public GridHitInfo HitInfo { get; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(DXMouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
        }
        public int RowHandle { get; }
        public bool Handled { get; set; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, GridColumn column)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; Column = column;
            Info = new HeaderObjectInfoArgs { Caption = column.GetCaption(), Bounds = bounds, CaptionRect = Rectangle.Inflate(bounds, -3, 0) };
        }
        public HeaderObjectInfoArgs Info { get; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public GridColumn Column { get; }
        public bool Handled { get; set; }
    }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    /// <summary>Draw args of a row's indicator (the row header); Info.DisplayText is drawn when set.</summary>
    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle;
            Info = new IndicatorObjectInfoArgs { Bounds = bounds };
        }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public int RowHandle { get; }
        public IndicatorObjectInfoArgs Info { get; }
        public bool Handled { get; set; }
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class HeaderObjectInfoArgs
    {
        public string Caption { get; set; }
        public Rectangle Bounds { get; set; }
        public Rectangle CaptionRect { get; set; }
    }

    public class IndicatorObjectInfoArgs
    {
        public bool IsRowIndicator { get; set; } = true;
        public int ImageIndex { get; set; } = -1;
        public string DisplayText { get; set; }
        public Rectangle Bounds { get; set; }
    }
}
