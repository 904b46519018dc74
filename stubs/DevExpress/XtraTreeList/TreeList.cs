// Stand-in for DevExpress (DevExpress.XtraTreeList): TreeList, a tree with columns built on a TreeView whose node
// text is drawn column by column under an optional header. Nodes are appended unbound (AppendNode with one value
// per column and the parent's id) or made from a bound list (DataSource: one node per item, values read through
// the item's properties by the columns' field names). FocusedNodeChanged is raised when the selection moves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum LineStyle { None, Percent50, Dot }

    public class TreeList : Control, ISupportInitialize
    {
        readonly TreeView tree;
        readonly HeaderPanel header;
        readonly List<TreeListNode> allNodes = new List<TreeListNode>();
        object dataSource;
        int unboundLoad;
        bool syncing;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            tree = new TreeView
            {
                Dock = DockStyle.Fill, HideSelection = false, FullRowSelect = true, DrawMode = TreeViewDrawMode.OwnerDrawText,
                BorderStyle = BorderStyle.None,
            };
            header = new HeaderPanel(this) { Dock = DockStyle.Top, Height = Font.Height + 8 };
            tree.DrawNode += DrawNode;
            tree.AfterSelect += (s, e) => { if (!syncing) ChangeFocus(e.Node?.Tag as TreeListNode); };
            tree.MouseDown += (s, e) => OnMouseDown(e);
            tree.MouseUp += (s, e) => OnMouseUp(e);
            tree.DoubleClick += (s, e) => OnDoubleClick(e);
            tree.Click += (s, e) => OnClick(e);
            tree.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(tree);
            Controls.Add(header);
            OptionsView.Changed = ApplyOptions;
            ApplyOptions();
            Size = new Size(200, 150);
        }

        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public bool ActiveFilterEnabled { get; set; } = true;
        public int FixedLineWidth { get; set; } = 2;
        public LineStyle TreeLineStyle { get { return lineStyle; } set { lineStyle = value; ApplyOptions(); } }
        LineStyle lineStyle = LineStyle.Percent50;

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        void ApplyOptions()
        {
            header.Visible = OptionsView.ShowColumns;
            tree.ShowRootLines = OptionsView.ShowRoot;
            tree.ShowPlusMinus = OptionsView.ShowButtons;
            tree.ShowLines = OptionsView.ShowRoot && TreeLineStyle != LineStyle.None;
            tree.Invalidate();
        }

        // ---- data ----
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshDataSource(); }
        }

        /// <summary>Makes the nodes again from the bound list: one root node per item, its Id the item's index.</summary>
        public void RefreshDataSource()
        {
            if (dataSource == null) return;
            IList list = ListBindingHelper.GetList(dataSource) as IList;
            int focusedId = FocusedNode?.Id ?? -1;
            BeginUnboundLoad();
            ClearNodes();
            if (list != null)
            {
                PropertyDescriptorCollection props = DevExpress.XtraGrid.Views.Base.ColumnView.ItemProperties(list);
                foreach (object item in list)
                {
                    var node = new TreeListNode(this, allNodes.Count) { DataItem = item, Properties = props };
                    allNodes.Add(node);
                    Nodes.AddNode(node);
                }
            }
            EndUnboundLoad();
            if (focusedId >= 0 && focusedId < allNodes.Count) FocusedNode = allNodes[focusedId];
        }

        public void BeginUnboundLoad() { unboundLoad++; tree.BeginUpdate(); }
        public void EndUnboundLoad()
        {
            if (unboundLoad > 0) unboundLoad--;
            tree.EndUpdate();
            if (unboundLoad == 0) SyncTree();
        }
        public void BeginInit() { }
        public void EndInit() { SyncTree(); }

        /// <summary>Adds a node with one value per column under the node whose Id is parentNodeId (-1: a root node).</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            TreeListNode parent = parentNodeId >= 0 && parentNodeId < allNodes.Count ? allNodes[parentNodeId] : null;
            return AppendNode(nodeData, parent);
        }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(this, allNodes.Count);
            if (nodeData is object[] values) node.Values.AddRange(values);
            else if (nodeData != null) node.Values.Add(nodeData);
            allNodes.Add(node);
            (parentNode == null ? Nodes : parentNode.Nodes).AddNode(node);
            return node;
        }

        void ClearNodes()
        {
            allNodes.Clear();
            Nodes.ClearNodes();
            SyncTree();
        }

        /// <summary>Builds the TreeView's nodes from the TreeListNodes, keeping the expanded state and focus.</summary>
        internal void SyncTree()
        {
            if (unboundLoad > 0) return;
            syncing = true;
            try
            {
                tree.BeginUpdate();
                tree.Nodes.Clear();
                foreach (TreeListNode n in Nodes) tree.Nodes.Add(Build(n));
                tree.EndUpdate();
                if (focused != null && focused.TreeNode != null) tree.SelectedNode = focused.TreeNode;
            }
            finally { syncing = false; }
            if (focused != null && focused.TreeNode == null) ChangeFocus(null);
        }

        /// <summary>Shows a node appended outside an unbound load under its parent's TreeView node.</summary>
        internal void NodeAdded(TreeListNode node, TreeListNode parent)
        {
            if (unboundLoad > 0) return;
            if (parent != null && parent.TreeNode == null) { SyncTree(); return; }
            (parent == null ? tree.Nodes : parent.TreeNode.Nodes).Add(Build(node));
        }

        TreeNode Build(TreeListNode n)
        {
            var tn = new TreeNode(n.GetDisplayText(0)) { Tag = n };
            n.TreeNode = tn;
            foreach (TreeListNode c in n.Nodes) tn.Nodes.Add(Build(c));
            if (n.Expanded) tn.Expand();
            return tn;
        }

        internal void NodeChanged(TreeListNode n)
        {
            if (n.TreeNode != null) { n.TreeNode.Text = n.GetDisplayText(0); tree.Invalidate(); }
        }

        // ---- focus ----
        TreeListNode focused;
        public TreeListNode FocusedNode
        {
            get { return focused; }
            set
            {
                if (value?.TreeNode != null) { syncing = true; tree.SelectedNode = value.TreeNode; syncing = false; }
                ChangeFocus(value);
            }
        }

        void ChangeFocus(TreeListNode node)
        {
            if (node == focused) return;
            TreeListNode old = focused;
            focused = node;
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
        }

        /// <summary>Focuses the last shown node.</summary>
        public void MoveLast()
        {
            TreeListNode last = Nodes.LastNode;
            while (last != null && last.Expanded && last.Nodes.Count > 0) last = last.Nodes.LastNode;
            if (last != null) FocusedNode = last;
        }

        public void ExpandAll() { foreach (TreeListNode n in allNodes) n.Expanded = true; tree.ExpandAll(); }

        // ---- drawing ----
        /// <summary>Draws a node's values at their columns' places (the first column starts at the node's indent).</summary>
        void DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (!(e.Node.Tag is TreeListNode n) || e.Bounds.IsEmpty) return;
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            Color back = selected ? SystemColors.Highlight : tree.BackColor;
            Color fore = selected ? SystemColors.HighlightText : tree.ForeColor;
            var row = new Rectangle(e.Bounds.X, e.Bounds.Y, Math.Max(e.Bounds.Width, tree.ClientSize.Width - e.Bounds.X), e.Bounds.Height);
            using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, row);
            List<TreeListColumn> shown = Columns.VisibleColumns;
            int x = 0;
            for (int i = 0; i < shown.Count; i++)
            {
                TreeListColumn c = shown[i];
                int left = i == 0 ? e.Bounds.X : x;
                int right = i == shown.Count - 1 && OptionsView.AutoWidth ? tree.ClientSize.Width : x + c.Width;
                var r = new Rectangle(left + 1, e.Bounds.Y, Math.Max(0, right - left - 2), e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, n.GetDisplayText(c), tree.Font, r, fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                x += c.Width;
            }
        }

        class HeaderPanel : Control
        {
            readonly TreeList owner;
            public HeaderPanel(TreeList owner) { this.owner = owner; DoubleBuffered = true; }
            protected override void OnPaint(PaintEventArgs e)
            {
                int x = 0;
                foreach (TreeListColumn c in owner.Columns.VisibleColumns)
                {
                    var r = new Rectangle(x, 0, c.Width, Height);
                    ControlPaint.DrawButton(e.Graphics, r, ButtonState.Flat);
                    TextRenderer.DrawText(e.Graphics, c.GetCaption(), Font, Rectangle.Inflate(r, -3, 0), ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    x += c.Width;
                }
            }
        }

        internal void ColumnsChanged() { header.Invalidate(); tree.Invalidate(); }
    }

    public class TreeListOptionsView
    {
        internal Action Changed;
        bool showColumns = true, showRoot = true, showButtons = true;
        public bool ShowColumns { get { return showColumns; } set { showColumns = value; Changed?.Invoke(); } }
        public bool ShowRoot { get { return showRoot; } set { showRoot = value; Changed?.Invoke(); } }
        public bool ShowButtons { get { return showButtons; } set { showButtons = value; Changed?.Invoke(); } }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool AutoChangeParent { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool ResizeNodes { get; set; } = true;
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool AllowCopyToClipboard { get; set; } = true;
    }

    public class TreeListOptionsCustomization { public bool AllowQuickHideColumns { get; set; } = true; }
    public class TreeListOptionsLayout { public bool AddNewColumns { get; set; } = true; }
    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
}

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        int visibleIndex = -1, width = 75;
        bool visible;
        public TreeList TreeList { get; internal set; }
        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Caption { get; set; }
        public string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        public int MinWidth { get; set; } = 20;
        public int Width { get { return width; } set { width = Math.Max(value, MinWidth); TreeList?.ColumnsChanged(); } }
        public DevExpress.XtraTreeList.Data.UnboundColumnType UnboundType { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set { visibleIndex = value; visible = value >= 0; TreeList?.ColumnsChanged(); }
        }
        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (visible && visibleIndex < 0) visibleIndex = TreeList?.Columns.VisibleColumns.Count ?? 0; TreeList?.ColumnsChanged(); }
        }
        /// <summary>Position in the tree's column collection; unbound node values are stored by it.</summary>
        public int AbsoluteIndex => TreeList == null ? -1 : TreeList.Columns.IndexOf(this);
    }

    public class TreeListOptionsColumn
    {
        public bool FixedWidth { get; set; }
    }

    public class TreeListColumnCollection : CollectionBase
    {
        readonly TreeList tree;
        public TreeListColumnCollection(TreeList tree) { this.tree = tree; }
        public TreeListColumn this[int index] => (TreeListColumn)List[index];
        public TreeListColumn this[string fieldName]
        {
            get { foreach (TreeListColumn c in List) if (c.FieldName == fieldName) return c; return null; }
        }
        public void Add(TreeListColumn column) { column.TreeList = tree; List.Add(column); tree.ColumnsChanged(); }
        public void AddRange(TreeListColumn[] columns) { foreach (TreeListColumn c in columns) Add(c); }
        internal int IndexOf(TreeListColumn column) { return List.IndexOf(column); }
        internal List<TreeListColumn> VisibleColumns
        {
            get
            {
                var shown = new List<TreeListColumn>();
                foreach (TreeListColumn c in List) if (c.Visible) shown.Add(c);
                shown.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
                return shown;
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        bool expanded;
        internal TreeListNode(TreeList tree, int id)
        {
            TreeList = tree;
            Id = id;
            Nodes = new TreeListNodes(tree, this);
        }
        public TreeList TreeList { get; }
        public int Id { get; }
        public TreeListNodes Nodes { get; }
        internal TreeNode TreeNode;
        internal readonly List<object> Values = new List<object>();
        internal object DataItem;
        internal PropertyDescriptorCollection Properties;

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                expanded = value;
                if (TreeNode != null) { if (value) TreeNode.Expand(); else TreeNode.Collapse(); }
            }
        }

        /// <summary>The node's value in a column: its bound item's field, else the value appended for the column.</summary>
        public object GetValue(TreeListColumn column)
        {
            if (column == null) return null;
            if (DataItem != null)
            {
                PropertyDescriptor pd = Properties?.Find(column.FieldName, true);
                return pd?.GetValue(DataItem);
            }
            int i = column.AbsoluteIndex;
            return i >= 0 && i < Values.Count ? Values[i] : null;
        }
        public object GetValue(int columnIndex) { return columnIndex >= 0 && columnIndex < TreeList.Columns.Count ? GetValue(TreeList.Columns[columnIndex]) : null; }

        public void SetValue(TreeListColumn column, object value)
        {
            if (column == null) return;
            if (DataItem != null)
                Properties?.Find(column.FieldName, true)?.SetValue(DataItem, value);
            else
            {
                int i = column.AbsoluteIndex;
                while (Values.Count <= i) Values.Add(null);
                Values[i] = value;
            }
            TreeList.NodeChanged(this);
        }

        public string GetDisplayText(TreeListColumn column) { return Convert.ToString(GetValue(column)); }
        public string GetDisplayText(int columnIndex) { return Convert.ToString(GetValue(columnIndex)); }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> nodes = new List<TreeListNode>();
        readonly TreeList tree;
        readonly TreeListNode parent;
        internal TreeListNodes(TreeList tree, TreeListNode parent) { this.tree = tree; this.parent = parent; }
        public TreeListNode this[int index] => nodes[index];
        public int Count => nodes.Count;
        internal TreeListNode LastNode => nodes.Count > 0 ? nodes[nodes.Count - 1] : null;
        internal void AddNode(TreeListNode node)
        {
            nodes.Add(node);
            tree.NodeAdded(node, parent);
        }
        internal void ClearNodes() { nodes.Clear(); }
        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return nodes.GetEnumerator(); }
    }
}
