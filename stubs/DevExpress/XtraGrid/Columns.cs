// Stand-in for DevExpress (DevExpress.XtraGrid.Columns): GridColumn, the column collection of a view and the
// column options. A column names a field of the view's data source (FieldName), its caption, place (VisibleIndex),
// width, editor (ColumnEdit) and appearance; a change makes the owning view lay itself out again.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        string fieldName = "", caption;
        int visibleIndex = -1, width = 75;
        bool visible;
        RepositoryItem columnEdit;

        public GridColumn()
        {
            AppearanceCell.Changed += delegate { Changed(); };
            AppearanceHeader.Changed += delegate { Changed(); };
            OptionsColumn.Changed = Changed;
        }

        /// <summary>The view that holds the column.</summary>
        public ColumnView View { get; internal set; }
        public string Name { get; set; } = "";
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get { return caption; } set { caption = value; Changed(); } }
        /// <summary>Caption shown in the header: the caption, else the field name.</summary>
        internal string GetCaption() { return string.IsNullOrEmpty(caption) ? fieldName : caption; }

        /// <summary>Place among the shown columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                Changed();
            }
        }
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (visible && visibleIndex < 0 && View != null) visibleIndex = View.Columns.VisibleCount - 1;
                Changed();
            }
        }
        public int Width { get { return width; } set { width = Math.Max(value, MinWidth); Changed(); } }
        public int MinWidth { get; set; } = 20;
        public int AbsoluteIndex => View == null ? -1 : View.Columns.IndexOf(this);
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }
        DevExpress.Data.ColumnSortOrder sortOrder;
        /// <summary>Sorts the view's rows by this column (after the columns before it that sort too).</summary>
        public DevExpress.Data.ColumnSortOrder SortOrder { get { return sortOrder; } set { sortOrder = value; Changed(); } }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        /// <summary>Values of an unbound column (a field the data source doesn't have), per row object.</summary>
        internal readonly Dictionary<object, object> UnboundValues = new Dictionary<object, object>();

        public void BestFit() { View?.BestFitColumn(this); }

        void Changed() { View?.LayoutChanged(); }

        public override string ToString() { return GetCaption(); }
    }

    public class OptionsColumn : ViewOptionsBase
    {
        bool allowEdit = true, allowFocus = true, allowSize = true;
        public bool AllowEdit { get { return allowEdit; } set { Set(ref allowEdit, value); } }
        public bool AllowFocus { get { return allowFocus; } set { Set(ref allowFocus, value); } }
        public bool AllowSize { get { return allowSize; } set { Set(ref allowSize, value); } }
        public bool AllowMove { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public DefaultBoolean AllowMerge { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowShowHide { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        readonly ColumnView view;
        public GridColumnCollection(ColumnView view) { this.view = view; }
        public ColumnView View => view;

        public GridColumn this[int index] => (GridColumn)List[index];
        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);

        public void Add(GridColumn column)
        {
            column.View = view;
            List.Add(column);
        }
        public void AddRange(GridColumn[] columns)
        {
            view?.BeginUpdate();
            foreach (GridColumn c in columns) if (!List.Contains(c)) Add(c);
            view?.EndUpdate();
        }
        internal int IndexOf(GridColumn column) { return List.IndexOf(column); }

        internal GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn c in List) if (c.FieldName == fieldName) return c;
            return null;
        }

        internal int VisibleCount
        {
            get { int n = 0; foreach (GridColumn c in List) if (c.Visible) n++; return n; }
        }

        /// <summary>The shown columns in their VisibleIndex order.</summary>
        internal List<GridColumn> VisibleColumns
        {
            get
            {
                var shown = new List<GridColumn>();
                foreach (GridColumn c in List) if (c.Visible) shown.Add(c);
                shown.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : a.AbsoluteIndex.CompareTo(b.AbsoluteIndex));
                return shown;
            }
        }

        protected override void OnClearComplete() { view?.LayoutChanged(); }
        protected override void OnInsertComplete(int index, object value) { view?.LayoutChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((GridColumn)value).View = null; view?.LayoutChanged(); }

        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator() { foreach (GridColumn c in List) yield return c; }
    }
}
