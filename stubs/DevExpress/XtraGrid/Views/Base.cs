// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Base): BaseView and ColumnView, the views a GridControl
// shows. A view reads its rows from the grid's DataSource (IList, IListSource such as a DataTable, BindingList),
// row handle = place in the list, or in the order of the sorting columns; values are read and written through the
// list's property descriptors and CellValueChanged / FocusedRowChanged / SelectionChanged are raised as they happen. Also the view events' args
// and enums of this namespace. Built on System.Windows.Forms; the drawing is done by the derived views.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Auto }
    public enum ShowFilterPanelMode { Default, Never }
    public enum GridAnimationType { Default, AnimateAllContent, AnimateFocusedItem }

    /// <summary>A view of a GridControl: the grid hosts the control the view draws with.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl grid;
        int updateCount;
        public string Name { get; set; }
        public object Tag { get; set; }
        public string ViewCaption { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public GridControl GridControl
        {
            get { return grid; }
            set
            {
                if (grid == value) return;
                grid = value;
                if (grid != null && !grid.ViewCollection.Contains(this)) grid.ViewCollection.Add(this);
            }
        }

        internal bool IsLoading => updateCount > 0;

        public event MouseEventHandler MouseDown, MouseUp, MouseMove, MouseWheel;
        public event EventHandler MouseLeave, MouseEnter, Click, DoubleClick, GotFocus, LostFocus;
        public event KeyEventHandler KeyDown, KeyUp;
        public event KeyPressEventHandler KeyPress;

        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseMouseWheel(MouseEventArgs e) { MouseWheel?.Invoke(this, e); }
        internal void RaiseMouseLeave(EventArgs e) { MouseLeave?.Invoke(this, e); }
        internal void RaiseMouseEnter(EventArgs e) { MouseEnter?.Invoke(this, e); }
        internal void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
        internal void RaiseGotFocus(EventArgs e) { GotFocus?.Invoke(this, e); }
        internal void RaiseLostFocus(EventArgs e) { LostFocus?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }

        /// <summary>The control this view draws with; made once, hosted by the grid while the view is its MainView.</summary>
        internal abstract Control ViewControl { get; }

        /// <summary>Called by the grid when its data source changed or must be read again.</summary>
        internal abstract void OnDataSourceChanged();

        public virtual int RowCount => 0;

        public void BeginInit() { updateCount++; }
        public void EndInit() { EndUpdate(); }
        public virtual void BeginUpdate() { updateCount++; }
        public virtual void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) LayoutChanged();
        }
        public void BeginDataUpdate() { BeginUpdate(); }
        public void EndDataUpdate() { EndUpdate(); }

        /// <summary>Lays the columns and rows out again from the options and redraws.</summary>
        public virtual void LayoutChanged() { if (updateCount == 0) OnLayoutChanged(); }
        internal abstract void OnLayoutChanged();
        public virtual void RefreshData() { OnDataSourceChanged(); }
        public void Invalidate() { ViewControl.Invalidate(); }
        public bool Focus() { return ViewControl.Focus(); }
    }

    /// <summary>A view with columns bound to the fields of the grid's data source.</summary>
    public abstract class ColumnView : BaseView
    {
        readonly GridColumnCollection columns;
        IList list;
        PropertyDescriptorCollection props;
        IBindingList listNotify;
        public ViewAppearances Appearance { get; } = new ViewAppearances();
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public bool ActiveFilterEnabled { get; set; } = true;

        protected ColumnView()
        {
            columns = new GridColumnCollection(this);
            Appearance.Changed += delegate { Invalidate(); };
            OptionsBehavior.Changed = OptionsSelection.Changed = delegate { LayoutChanged(); };
        }

        public GridColumnCollection Columns => columns;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged, CellValueChanging;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor, HiddenEditor;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        public event EventHandler DataSourceChanged;

        protected void RaiseFocusedRowChanged(int prev, int focused)
        {
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, focused));
        }
        protected void RaiseFocusedColumnChanged(GridColumn prev, GridColumn focused)
        {
            FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, focused));
        }
        protected internal void RaiseCellValueChanging(CellValueChangedEventArgs e) { CellValueChanging?.Invoke(this, e); }
        protected void RaiseCellValueChanged(CellValueChangedEventArgs e) { CellValueChanged?.Invoke(this, e); }
        protected bool RaiseShowingEditor()
        {
            var e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            return !e.Cancel;
        }
        protected void RaiseShownEditor() { ShownEditor?.Invoke(this, EventArgs.Empty); }
        protected void RaiseHiddenEditor() { HiddenEditor?.Invoke(this, EventArgs.Empty); }
        protected void RaiseSelectionChanged()
        {
            SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }

        internal override void OnLayoutChanged() { OnDataChanged(); }

        // ---- data ----
        /// <summary>Binds the view to the grid's current data source; columns are made from its fields when there are none.</summary>
        internal override void OnDataSourceChanged()
        {
            object source = GridControl?.DataSource;
            if (listNotify != null) listNotify.ListChanged -= OnListChanged;
            list = null; props = null; listNotify = null;
            if (source != null)
            {
                object resolved = ListBindingHelper.GetList(source);
                list = resolved as IList;
                if (list == null && resolved is IEnumerable en && !(resolved is string))
                {
                    var copy = new ArrayList();
                    foreach (object o in en) copy.Add(o);
                    list = copy;
                }
                else if (list == null && resolved != null) list = new object[] { resolved };
                props = ItemProperties(list);
                listNotify = list as IBindingList;
                if (listNotify != null) listNotify.ListChanged += OnListChanged;
                if (columns.Count == 0) PopulateColumns();
            }
            OnDataChanged();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The fields of a list's items: a typed list's own, else those of its item type (or first item).</summary>
        internal static PropertyDescriptorCollection ItemProperties(IList list)
        {
            if (list is ITypedList typed) return typed.GetItemProperties(null);
            Type type = ListBindingHelper.GetListItemType(list);
            if ((type == null || type == typeof(object)) && list.Count > 0 && list[0] != null) return TypeDescriptor.GetProperties(list[0]);
            return type == null ? new PropertyDescriptorCollection(null) : TypeDescriptor.GetProperties(type);
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                props = ItemProperties(list);
            // one row's values changed: without sorting only that row is drawn again
            if (e.ListChangedType == ListChangedType.ItemChanged && order == null && e.NewIndex >= 0)
                OnRowChanged(e.NewIndex);
            else
                OnDataChanged();
        }

        /// <summary>The rows or fields changed: the rows are sorted again and the view redraws with the new count.</summary>
        protected virtual void OnDataChanged() { SortRows(); }

        void SortRows()
        {
            order = null;
            var sorted = new List<GridColumn>();
            foreach (GridColumn c in columns) if (c.SortOrder != DevExpress.Data.ColumnSortOrder.None) sorted.Add(c);
            if (list == null || sorted.Count == 0) return;
            var rows = new List<int>();
            for (int i = 0; i < list.Count; i++) rows.Add(i);
            var keys = new object[sorted.Count][];
            for (int k = 0; k < sorted.Count; k++)
            {
                keys[k] = new object[list.Count];
                PropertyDescriptor pd = GetDescriptor(sorted[k].FieldName);
                for (int i = 0; i < list.Count; i++) keys[k][i] = pd?.GetValue(list[i]);
            }
            // a stable sort: equal keys keep the order of the list
            rows.Sort((x, y) =>
            {
                for (int k = 0; k < sorted.Count; k++)
                {
                    int r = CompareValues(keys[k][x], keys[k][y]);
                    if (r != 0) return sorted[k].SortOrder == DevExpress.Data.ColumnSortOrder.Descending ? -r : r;
                }
                return x.CompareTo(y);
            });
            order = rows;
        }

        static int CompareValues(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull ? 0 : -1;
            if (b == null || b is DBNull) return 1;
            if (a is string sa) return string.Compare(sa, Convert.ToString(b), StringComparison.CurrentCulture);
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }

        List<int> order;
        /// <summary>The sorted order, made again when a list without change notices grew or shrank.</summary>
        List<int> Order
        {
            get
            {
                if (order != null && order.Count != list.Count) SortRows();
                return order;
            }
        }
        internal IList DataList => list;
        /// <summary>The list the rows are read from (a DataTable is read through its view).</summary>
        public object DataSource => (object)list ?? GridControl?.DataSource;

        public override int RowCount => list?.Count ?? 0;
        public int DataRowCount => RowCount;

        internal PropertyDescriptor GetDescriptor(string fieldName)
        {
            if (props == null || string.IsNullOrEmpty(fieldName)) return null;
            return props.Find(fieldName, true);
        }

        /// <summary>The type of a column's field, or of its values when it is unbound.</summary>
        internal Type GetColumnType(GridColumn column)
        {
            PropertyDescriptor pd = column == null ? null : GetDescriptor(column.FieldName);
            return pd != null ? pd.PropertyType : typeof(object);
        }

        /// <summary>Makes one column per field of the data source, in the source's order.</summary>
        public virtual void PopulateColumns()
        {
            if (props == null) return;
            BeginUpdate();
            columns.Clear();
            int index = 0;
            foreach (PropertyDescriptor pd in props)
            {
                if (!pd.IsBrowsable) continue;
                var column = new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName, Name = "col" + pd.Name };
                columns.Add(column);
                column.VisibleIndex = index++;
            }
            EndUpdate();
        }

        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }
        public int GetRowHandle(int dataSourceIndex)
        {
            if (!IsValidRowHandle(dataSourceIndex)) return GridControl.InvalidRowHandle;
            return Order == null ? dataSourceIndex : Order.IndexOf(dataSourceIndex);
        }
        public int GetDataSourceRowIndex(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return -1;
            return Order == null ? rowHandle : Order[rowHandle];
        }
        public int ViewRowHandleToDataSourceIndex(int rowHandle) { return GetDataSourceRowIndex(rowHandle); }

        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? list[GetDataSourceRowIndex(rowHandle)] : null; }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return null;
            if (column.UnboundValues.TryGetValue(row, out object v)) return v;
            PropertyDescriptor pd = GetDescriptor(column.FieldName);
            return pd?.GetValue(row);
        }
        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, ColumnOf(fieldName)); }

        /// <summary>Text shown for a cell: the column's display format, or the value's own text.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            string text = column?.ColumnEdit != null && !(column.ColumnEdit is RepositoryItemCheckEdit) ? column.ColumnEdit.GetDisplayText(value)
                : value == null || value is DBNull ? "" : Convert.ToString(value);
            return text;
        }

        /// <summary>Writes a cell through the field's descriptor (converted to its type) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return;
            PropertyDescriptor pd = GetDescriptor(column.FieldName);
            if (pd == null)
                column.UnboundValues[row] = value;
            else
            {
                if (pd.IsReadOnly) return;
                pd.SetValue(row, ConvertTo(value, pd.PropertyType));
                if (row is DataRowView drv && drv.IsEdit) drv.EndEdit();
            }
            RaiseCellValueChanged(new CellValueChangedEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column)));
            OnRowChanged(rowHandle);
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, ColumnOf(fieldName), value); }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            if (target == typeof(object)) return value;
            if (target.IsEnum) return value is string s ? Enum.Parse(target, s) : Enum.ToObject(target, value);
            TypeConverter converter = TypeDescriptor.GetConverter(target);
            if (value is string text && converter.CanConvertFrom(typeof(string))) return converter.ConvertFromString(text);
            return Convert.ChangeType(value, target);
        }

        GridColumn ColumnOf(string fieldName)
        {
            GridColumn column = columns.ColumnByFieldName(fieldName);
            if (column == null && GetDescriptor(fieldName) != null) column = new GridColumn { FieldName = fieldName, View = this };
            return column;
        }

        internal virtual void BestFitColumn(GridColumn column) { }

        /// <summary>A row's values changed: the view redraws it.</summary>
        protected virtual void OnRowChanged(int rowHandle) { Invalidate(); }

        public void RefreshRow(int rowHandle) { OnRowChanged(rowHandle); }
        public void RefreshRowCell(int rowHandle, GridColumn column) { OnRowChanged(rowHandle); }

        // ---- focus, selection, editing: the derived view keeps them ----
        public abstract int FocusedRowHandle { get; set; }
        public abstract GridColumn FocusedColumn { get; set; }
        public abstract int[] GetSelectedRows();
        public abstract void SelectRow(int rowHandle);
        public abstract void UnselectRow(int rowHandle);
        public abstract void ClearSelection();
        public abstract void SelectAll();
        public abstract bool IsRowSelected(int rowHandle);
        public int SelectedRowsCount => GetSelectedRows().Length;

        public virtual void ShowEditor() { }
        public virtual void HideEditor() { }
        public virtual void CloseEditor() { PostEditor(); HideEditor(); }
        public virtual bool PostEditor() { return true; }
        public virtual DevExpress.XtraEditors.BaseEdit ActiveEditor => null;
        internal bool IsEditing => ActiveEditor != null;
    }

    public class ViewAppearances
    {
        public event EventHandler Changed;
        protected AppearanceObject Make()
        {
            var a = new AppearanceObject();
            a.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            return a;
        }
        public ViewAppearances() { Row = Make(); HeaderPanel = Make(); }
        /// <summary>The cells of every row.</summary>
        public AppearanceObject Row { get; }
        public AppearanceObject HeaderPanel { get; }
    }

    /// <summary>Options whose change makes the view lay itself out again.</summary>
    public abstract class ViewOptionsBase
    {
        internal Action Changed;
        protected void Set<T>(ref T field, T value)
        {
            if (Equals(field, value)) return;
            field = value;
            Changed?.Invoke();
        }
    }

    public class ColumnViewOptionsBehavior : ViewOptionsBase
    {
        bool editable = true, readOnly;
        public bool Editable { get { return editable; } set { Set(ref editable, value); } }
        public bool ReadOnly { get { return readOnly; } set { Set(ref readOnly, value); } }
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool KeepGroupExpandedOnSorting { get; set; } = true;
        public bool CopyToClipboardWithColumnHeaders { get; set; } = true;
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class ColumnViewOptionsSelection : ViewOptionsBase
    {
        bool multiSelect;
        public bool MultiSelect { get { return multiSelect; } set { Set(ref multiSelect, value); } }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
        {
            PrevFocusedColumn = prevFocusedColumn;
            FocusedColumn = focusedColumn;
        }
        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>Args of a cell's custom draw: draw on Graphics/Cache within Bounds and set Handled, or change Appearance.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds, AppearanceObject appearance,
            int rowHandle, GridColumn column, object cellValue, string displayText)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Column = column;
            CellValue = cellValue; DisplayText = displayText;
        }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}
