// Stand-in for DevExpress (DevExpress.XtraVerticalGrid): PropertyGridControl, built on the WinForms PropertyGrid.
// Setting SelectedObject makes one row per property the object's type descriptor gives (an ICustomTypeDescriptor
// such as a designer module is asked for its own properties), named "row" + field name, with child rows for
// expandable values ("rowAppearance_Font"). The PropertyGrid shows the object through those rows: a row's caption,
// read-only state and editor (RowEdit: a combo's items become the value list, a spin editor's limits bound the
// value) apply to what it shows and edits. Also the rows, their collection, the default editors (kept: the
// PropertyGrid edits bool and Color rows with its own), the options, enums and PropertyDescriptionControl, which
// shows the focused row's description.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum PropertySort { NoSort, Categorized }
    public enum TreeButtonStyle { Default, OfficeAnimation, Office2 }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForAll }

    public class PropertyGridControl : Control, ISupportInitialize
    {
        readonly PropertyGrid grid;
        object selected;
        object[] selectedObjects;
        int updateCount;
        bool refreshPending;

        public PropertyGridControl()
        {
            Rows = new VGridRows(this, null);
            grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false, PropertySort = System.Windows.Forms.PropertySort.NoSort };
            grid.SelectedGridItemChanged += (s, e) => FocusedRowChanged?.Invoke(this, EventArgs.Empty);
            grid.PropertyValueChanged += (s, e) => CellValueChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(grid);
            Size = new Size(200, 300);
        }

        public VGridRows Rows { get; }
        public DefaultEditorCollection DefaultEditors { get; } = new DefaultEditorCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public PGridOptionsBehavior OptionsBehavior { get; } = new PGridOptionsBehavior();
        public PGridOptionsView OptionsView { get; } = new PGridOptionsView();
        public TreeButtonStyle TreeButtonStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        internal PropertyGrid InnerGrid => grid;

        /// <summary>Raised when the focused row or a value changed (the description control follows it).</summary>
        internal event EventHandler FocusedRowChanged, CellValueChanged;

        /// <summary>The object shown; setting it makes the rows of its properties.</summary>
        public object SelectedObject
        {
            get { return selected; }
            set
            {
                selected = value;
                selectedObjects = value == null ? null : new[] { value };
                RetrieveFields();
            }
        }
        public object[] SelectedObjects
        {
            get { return selectedObjects; }
            set
            {
                selectedObjects = value;
                selected = value != null && value.Length > 0 ? value[0] : null;
                RetrieveFields();
            }
        }

        /// <summary>Makes the rows from the selected object's properties (when there are none yet) and shows it.</summary>
        void RetrieveFields()
        {
            if (selected != null && Rows.Count == 0)
                foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(selected) ?? PropertyDescriptorCollection.Empty)
                    if (pd.IsBrowsable) Rows.Add(MakeRow(pd, null));
            ShowObject();
        }

        BaseRow MakeRow(PropertyDescriptor pd, BaseRow parent)
        {
            var row = new EditorRow(parent == null ? "row" + pd.Name : parent.Name + "_" + pd.Name);
            row.Properties.FieldName = parent == null ? pd.Name : parent.Properties.FieldName + "." + pd.Name;
            row.Properties.Caption = pd.DisplayName;
            row.Descriptor = pd;
            object value = null;
            if (pd.Converter != null && pd.Converter.GetPropertiesSupported() && selected != null && parent == null)
            {
                try { value = pd.GetValue(selected); } catch (Exception) { value = null; }
                if (value != null)
                    foreach (PropertyDescriptor child in pd.Converter.GetProperties(value) ?? PropertyDescriptorCollection.Empty)
                        if (child.IsBrowsable) row.ChildRows.Add(MakeRow(child, row));
            }
            return row;
        }

        void ShowObject()
        {
            if (updateCount > 0) { refreshPending = true; return; }
            refreshPending = false;
            foreach (BaseRow r in Rows) KeepExpanded(r);
            grid.SelectedObject = selected == null ? null : new RowsView(this, selected);
            ApplyExpanded();
        }

        /// <summary>A row changed (editor, read-only, caption): the grid shows it again once updates end.</summary>
        internal void RowsChanged()
        {
            if (updateCount > 0) { refreshPending = true; return; }
            ShowObject();
        }

        public void BeginUpdate() { updateCount++; }
        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0 && refreshPending) ShowObject();
        }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        /// <summary>Reads the shown values again.</summary>
        public override void Refresh()
        {
            foreach (BaseRow r in Rows) KeepExpanded(r);
            grid.Refresh();
            ApplyExpanded();
            base.Refresh();
        }

        /// <summary>Writes the text being typed in the focused row's in-place box to its property.</summary>
        public bool PostEditor()
        {
            GridItem item = grid.SelectedGridItem;
            TextBox box = ActiveTextBox(grid);
            PropertyDescriptor pd = item?.PropertyDescriptor;
            if (box == null || pd == null || pd.IsReadOnly) return true;
            object owner = item.Parent != null && item.Parent.GridItemType == GridItemType.Property ? item.Parent.Value : grid.SelectedObject;
            try
            {
                object value = pd.Converter.ConvertFromString(box.Text);
                if (!Equals(value, pd.GetValue(owner))) pd.SetValue(owner, value);
            }
            catch (Exception ex) when (ex is FormatException || ex is NotSupportedException || ex is ArgumentException || ex.InnerException is FormatException)
            {
                return false;
            }
            Refresh();
            return true;
        }

        static TextBox ActiveTextBox(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is TextBox box && box.Visible && box.Focused) return box;
                TextBox inner = ActiveTextBox(c);
                if (inner != null) return inner;
            }
            return null;
        }

        public BaseRow GetRowByFieldName(string fieldName) { return Rows.FindByFieldName(fieldName); }

        /// <summary>The rows shown now: the top rows and the children of expanded rows.</summary>
        public VGridRows VisibleRows
        {
            get
            {
                var shown = new VGridRows(this, null, false);
                AddVisible(Rows, shown);
                return shown;
            }
        }
        void AddVisible(VGridRows rows, VGridRows shown)
        {
            foreach (BaseRow r in rows)
            {
                if (!r.Visible) continue;
                shown.Add(r);
                if (r.Expanded) AddVisible(r.ChildRows, shown);
            }
        }

        static string PathOf(GridItem item)
        {
            string path = item.PropertyDescriptor?.Name;
            for (GridItem p = item.Parent; p != null && p.PropertyDescriptor != null; p = p.Parent) path = p.PropertyDescriptor.Name + "." + path;
            return path;
        }

        GridItem RootItem
        {
            get
            {
                GridItem item = grid.SelectedGridItem;
                while (item?.Parent != null) item = item.Parent;
                return item;
            }
        }

        internal GridItem FindItem(BaseRow row)
        {
            GridItem root = RootItem;
            return root == null ? null : FindItem(root, row.Properties.FieldName);
        }
        static GridItem FindItem(GridItem parent, string path)
        {
            foreach (GridItem item in parent.GridItems)
            {
                if (item.GridItemType == GridItemType.Category) { GridItem f = FindItem(item, path); if (f != null) return f; continue; }
                if (item.PropertyDescriptor == null) continue;
                if (PathOf(item) == path) return item;
                if (path.StartsWith(PathOf(item) + ".", StringComparison.Ordinal)) { GridItem f = FindItem(item, path); if (f != null) return f; }
            }
            return null;
        }

        void KeepExpanded(BaseRow row)
        {
            if (row.ChildRows.Count == 0) return;
            GridItem item = FindItem(row);
            if (item != null && item.Expandable) row.StoredExpanded = item.Expanded;
            foreach (BaseRow c in row.ChildRows) KeepExpanded(c);
        }

        void ApplyExpanded()
        {
            foreach (BaseRow r in Rows) ApplyExpanded(r);
        }
        void ApplyExpanded(BaseRow row)
        {
            if (row.ChildRows.Count == 0) return;
            GridItem item = FindItem(row);
            if (item != null && item.Expandable && item.Expanded != row.StoredExpanded) item.Expanded = row.StoredExpanded;
            foreach (BaseRow c in row.ChildRows) ApplyExpanded(c);
        }

        /// <summary>The selected object as the PropertyGrid sees it: its properties through the rows. It stays the owner
        /// of its properties (Mono's PropertyGrid would show the owner instead); the rows' descriptors reach the object.</summary>
        internal class RowsView : ICustomTypeDescriptor
        {
            readonly PropertyGridControl owner;
            internal readonly object target;
            public RowsView(PropertyGridControl owner, object target) { this.owner = owner; this.target = target; }

            public PropertyDescriptorCollection GetProperties(Attribute[] attributes) { return owner.Rows.Descriptors(); }
            public PropertyDescriptorCollection GetProperties() { return GetProperties(null); }
            public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
            public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(target); }
            public string GetClassName() { return TypeDescriptor.GetClassName(target); }
            public string GetComponentName() { return TypeDescriptor.GetComponentName(target); }
            public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(target); }
            public EventDescriptor GetDefaultEvent() { return null; }
            public PropertyDescriptor GetDefaultProperty() { return null; }
            public object GetEditor(Type editorBaseType) { return null; }
            public EventDescriptorCollection GetEvents(Attribute[] attributes) { return EventDescriptorCollection.Empty; }
            public EventDescriptorCollection GetEvents() { return EventDescriptorCollection.Empty; }
            public override string ToString() { return Convert.ToString(target); }
        }
    }

    public class PGridOptionsBehavior
    {
        public PropertySort PropertySort { get; set; } = PropertySort.Categorized;
        public bool ResizeRowHeaders { get; set; } = true;
    }

    public class PGridOptionsView
    {
        public bool ShowRootCategories { get; set; } = true;
    }

    /// <summary>Shows the caption and description of the focused row of its PropertyGrid.</summary>
    public class PropertyDescriptionControl : Control
    {
        PropertyGridControl propertyGrid;
        public PropertyDescriptionControl() { Size = new Size(200, 60); DoubleBuffered = true; }

        public PropertyGridControl PropertyGrid
        {
            get { return propertyGrid; }
            set
            {
                if (propertyGrid != null) propertyGrid.FocusedRowChanged -= Changed;
                propertyGrid = value;
                if (propertyGrid != null) propertyGrid.FocusedRowChanged += Changed;
                Invalidate();
            }
        }
        void Changed(object sender, EventArgs e) { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GridItem item = propertyGrid?.InnerGrid.SelectedGridItem;
            if (item == null) return;
            var r = Rectangle.Inflate(ClientRectangle, -3, -3);
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                int h = bold.Height;
                TextRenderer.DrawText(e.Graphics, item.Label ?? "", bold, new Rectangle(r.X, r.Y, r.Width, h), ForeColor, TextFormatFlags.EndEllipsis);
                TextRenderer.DrawText(e.Graphics, item.PropertyDescriptor?.Description ?? "", Font,
                    new Rectangle(r.X, r.Y + h + 2, r.Width, Math.Max(0, r.Height - h - 2)), ForeColor, TextFormatFlags.WordBreak);
            }
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>One row of a vertical grid: a property of the shown object, with its children.</summary>
    public abstract class BaseRow
    {
        bool visible = true;
        protected BaseRow(string name)
        {
            Name = name;
            Properties = new RowProperties(this);
            ChildRows = new VGridRows(null, this);
        }
        public string Name { get; set; }
        public RowProperties Properties { get; }
        public VGridRows ChildRows { get; }
        internal BaseRow ParentRow;
        internal PropertyDescriptor Descriptor;
        internal PropertyGridControl Grid => ParentRow != null ? ParentRow.Grid : owner;
        internal PropertyGridControl owner;
        /// <summary>The expanded state kept while the grid makes its items again.</summary>
        internal bool StoredExpanded;

        /// <summary>Whether the row shows its children; read from the grid when the row is shown.</summary>
        public bool Expanded
        {
            get
            {
                GridItem item = Grid?.FindItem(this);
                return item != null && item.Expandable ? item.Expanded : StoredExpanded;
            }
            set
            {
                StoredExpanded = value;
                GridItem item = Grid?.FindItem(this);
                if (item != null && item.Expandable) item.Expanded = value;
            }
        }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        internal void Changed() { Grid?.RowsChanged(); }

        /// <summary>The descriptor the PropertyGrid shows for this row: its caption, read-only state and editor apply.</summary>
        internal PropertyDescriptor Shown()
        {
            return Descriptor == null ? null : new RowDescriptor(this, Descriptor);
        }
    }

    public class EditorRow : BaseRow
    {
        public EditorRow(string name) : base(name) { }
    }

    public class RowProperties
    {
        readonly BaseRow row;
        string caption;
        bool readOnly;
        RepositoryItem rowEdit;
        internal RowProperties(BaseRow row) { this.row = row; }
        public string FieldName { get; set; } = "";
        public string Caption { get { return caption; } set { caption = value; row.Changed(); } }
        public bool ReadOnly { get { return readOnly; } set { if (readOnly == value) return; readOnly = value; row.Changed(); } }
        public RepositoryItem RowEdit { get { return rowEdit; } set { rowEdit = value; row.Changed(); } }
    }

    public class VGridRows : IEnumerable<BaseRow>
    {
        readonly List<BaseRow> rows = new List<BaseRow>();
        readonly PropertyGridControl grid;
        readonly BaseRow parent;
        readonly bool owning = true;
        internal VGridRows(PropertyGridControl grid, BaseRow parent) { this.grid = grid; this.parent = parent; }
        internal VGridRows(PropertyGridControl grid, BaseRow parent, bool owning) : this(grid, parent) { this.owning = owning; }

        public int Count => rows.Count;
        public BaseRow this[int index] => rows[index];
        /// <summary>The row with that name, at any depth.</summary>
        public BaseRow this[string name]
        {
            get
            {
                foreach (BaseRow r in rows)
                {
                    if (r.Name == name) return r;
                    BaseRow c = r.ChildRows[name];
                    if (c != null) return c;
                }
                return null;
            }
        }

        public int Add(BaseRow row)
        {
            if (owning)
            {
                row.ParentRow = parent;
                row.owner = grid;
            }
            rows.Add(row);
            return rows.Count - 1;
        }
        public void Clear()
        {
            rows.Clear();
            if (owning && parent == null) grid?.RowsChanged();
        }

        internal BaseRow FindByFieldName(string fieldName)
        {
            foreach (BaseRow r in rows)
            {
                if (r.Properties.FieldName == fieldName) return r;
                BaseRow c = r.ChildRows.FindByFieldName(fieldName);
                if (c != null) return c;
            }
            return null;
        }

        internal PropertyDescriptorCollection Descriptors()
        {
            var list = new List<PropertyDescriptor>();
            foreach (BaseRow r in rows)
            {
                if (!r.Visible) continue;
                PropertyDescriptor pd = r.Shown();
                if (pd != null) list.Add(pd);
            }
            return new PropertyDescriptorCollection(list.ToArray());
        }

        public IEnumerator<BaseRow> GetEnumerator() { return rows.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return rows.GetEnumerator(); }
    }

    /// <summary>A property as its row shows it: the row's caption and read-only state, its editor's values and limits.</summary>
    class RowDescriptor : PropertyDescriptor
    {
        readonly BaseRow row;
        readonly PropertyDescriptor inner;
        public RowDescriptor(BaseRow row, PropertyDescriptor inner) : base(inner) { this.row = row; this.inner = inner; }

        public override string DisplayName => string.IsNullOrEmpty(row.Properties.Caption) ? inner.DisplayName : row.Properties.Caption;
        public override string Category => inner.Category;
        public override string Description => inner.Description;
        public override bool IsReadOnly => inner.IsReadOnly || row.Properties.ReadOnly || (row.Properties.RowEdit?.ReadOnly ?? false);
        public override Type ComponentType => inner.ComponentType;
        public override Type PropertyType => inner.PropertyType;
        public override TypeConverter Converter => new RowConverter(row, inner.Converter);
        public override object GetEditor(Type editorBaseType)
        {
            if (row.Properties.RowEdit is RepositoryItemComboBox) return null;
            if (row.Properties.RowEdit?.GetType() == typeof(RepositoryItemButtonEdit) && editorBaseType == typeof(UITypeEditor))
                return new RowButtonEditor(row, (RepositoryItemButtonEdit)row.Properties.RowEdit);
            return inner.GetEditor(editorBaseType);
        }
        static object Target(object component) { return component is PropertyGridControl.RowsView view ? view.target : component; }
        public override bool CanResetValue(object component) { return !IsReadOnly && inner.CanResetValue(Target(component)); }
        public override object GetValue(object component) { return inner.GetValue(Target(component)); }
        public override void ResetValue(object component) { inner.ResetValue(Target(component)); }
        public override bool ShouldSerializeValue(object component) { return inner.ShouldSerializeValue(Target(component)); }

        /// <summary>Writes the value; a spin editor with limits keeps it within them.</summary>
        public override void SetValue(object component, object value)
        {
            if (row.Properties.RowEdit is RepositoryItemSpinEdit spin && value != null && spin.MaxValue > spin.MinValue)
            {
                try
                {
                    decimal d = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                    decimal clamped = Math.Min(spin.MaxValue, Math.Max(spin.MinValue, d));
                    if (clamped != d) value = Convert.ChangeType(clamped, Nullable.GetUnderlyingType(inner.PropertyType) ?? inner.PropertyType, CultureInfo.InvariantCulture);
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { }
            }
            inner.SetValue(Target(component), value);
        }
    }

    /// <summary>A button edit row's "..." button: a click raises the editor's ButtonClick for its first button.</summary>
    class RowButtonEditor : UITypeEditor
    {
        readonly BaseRow row;
        readonly RepositoryItemButtonEdit edit;
        public RowButtonEditor(BaseRow row, RepositoryItemButtonEdit edit) { this.row = row; this.edit = edit; }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.Modal; }

        /// <summary>Gives back the value the click's handler left in the property.</summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (edit.Buttons.Count > 0) edit.RaiseButtonClick(row.Grid, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(edit.Buttons[0]));
            return context?.PropertyDescriptor != null && context.Instance != null ? context.PropertyDescriptor.GetValue(context.Instance) : value;
        }
    }

    /// <summary>The property's own converter, with the row's combo items as its value list and its child rows as its properties.</summary>
    class RowConverter : TypeConverter
    {
        readonly BaseRow row;
        readonly TypeConverter inner;
        public RowConverter(BaseRow row, TypeConverter inner) { this.row = row; this.inner = inner ?? new TypeConverter(); }

        RepositoryItemComboBox Combo => row.Properties.RowEdit as RepositoryItemComboBox;

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) { return Combo != null && sourceType == typeof(string) || inner.CanConvertFrom(context, sourceType); }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) { return inner.CanConvertTo(context, destinationType); }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (Combo != null && value is string s)
            {
                foreach (object item in Combo.Items)
                    if (Convert.ToString(item) == s && context?.PropertyDescriptor != null && context.PropertyDescriptor.PropertyType.IsInstanceOfType(item)) return item;
                if (!inner.CanConvertFrom(context, typeof(string))) return s;
            }
            return inner.ConvertFrom(context, culture, value);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return inner.ConvertTo(context, culture, value, destinationType);
        }
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return Combo != null || inner.GetStandardValuesSupported(context); }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            if (Combo != null) return Combo.TextEditStyle != DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            return inner.GetStandardValuesExclusive(context);
        }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (Combo == null) return inner.GetStandardValues(context);
            var values = new ArrayList();
            Type type = context?.PropertyDescriptor?.PropertyType;
            foreach (object item in Combo.Items)
            {
                object v = item;
                if (type != null && !type.IsInstanceOfType(item) && inner.CanConvertFrom(context, typeof(string)))
                {
                    try { v = inner.ConvertFromString(context, CultureInfo.CurrentCulture, Convert.ToString(item)); }
                    catch (Exception) { v = item; }
                }
                values.Add(v);
            }
            return new StandardValuesCollection(values);
        }
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) { return row.ChildRows.Count > 0 || inner.GetPropertiesSupported(context); }
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            if (row.ChildRows.Count > 0) return row.ChildRows.Descriptors();
            return inner.GetProperties(context, value, attributes);
        }
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) { return inner.GetCreateInstanceSupported(context); }
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues) { return inner.CreateInstance(context, propertyValues); }
        public override bool IsValid(ITypeDescriptorContext context, object value) { return inner.IsValid(context, value); }
    }

    /// <summary>The editor a property grid uses for every row of a type.</summary>
    public class DefaultEditor
    {
        public DefaultEditor(Type editingType, RepositoryItem editor) { EditingType = editingType; Editor = editor; }
        public Type EditingType { get; set; }
        public RepositoryItem Editor { get; set; }
    }

    public class DefaultEditorCollection : CollectionBase
    {
        public void AddRange(DefaultEditor[] editors) { foreach (DefaultEditor d in editors) List.Add(d); }
    }
}
