// Stand-in for DevExpress (DevExpress.XtraGrid): GridControl, a Control that hosts the control of its MainView
// (a GridView draws with a DataGridView, a WinExplorerView with a tile panel) and hands the view its DataSource;
// mouse, key and drag events of the hosted control are raised on the grid (and on the view) as they happen.
// Also the level tree the designers fill (GridLevelNode): the stand-in shows only the main level.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = -2147483648;

        BaseView mainView;
        object dataSource;
        Control hosted;
        int updateCount;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection(this);
            LevelTree = new GridLevelNode();
            Size = new Size(400, 200);
        }

        public ViewRepositoryCollection ViewCollection { get; }
        /// <summary>The master-detail levels the designers declare; the stand-in shows the main level.</summary>
        public GridLevelNode LevelTree { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }

        /// <summary>The view shown; made on first use (a GridView) when none was given.</summary>
        public BaseView MainView
        {
            get
            {
                if (mainView == null) MainView = new GridView();
                return mainView;
            }
            set
            {
                if (mainView == value) return;
                mainView = value;
                if (mainView != null) mainView.GridControl = this;
                Host();
            }
        }
        public BaseView DefaultView => MainView;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                DataSourceChanged();
            }
        }
        void DataSourceChanged()
        {
            if (updateCount == 0 && mainView != null) mainView.OnDataSourceChanged();
        }

        /// <summary>Reads the data source again: rows added, removed or changed in a plain list show.</summary>
        public void RefreshDataSource() { DataSourceChanged(); }
        public void ForceInitialize() { Host(); DataSourceChanged(); }

        public void BeginUpdate() { updateCount++; }
        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) DataSourceChanged();
        }
        public void BeginInit() { updateCount++; }
        public void EndInit() { EndUpdate(); }

        /// <summary>Puts the main view's control into the grid, filling it, and joins its events to the grid's.</summary>
        void Host()
        {
            Control c = mainView?.ViewControl;
            if (hosted == c) return;
            if (hosted != null)
            {
                Unhook(hosted);
                Controls.Remove(hosted);
            }
            hosted = c;
            if (c == null) return;
            c.Dock = DockStyle.Fill;
            c.AllowDrop = AllowDrop;
            Hook(c);
            Controls.Add(c);
            DataSourceChanged();
        }

        void Hook(Control c)
        {
            if (!(c is Views.Grid.GridViewGrid)) { c.MouseDown += ChildMouseDown; c.MouseUp += ChildMouseUp; c.MouseMove += ChildMouseMove; }
            c.MouseWheel += ChildMouseWheel; c.MouseLeave += ChildMouseLeave; c.MouseEnter += ChildMouseEnter;
            c.Click += ChildClick; c.DoubleClick += ChildDoubleClick; c.MouseClick += ChildMouseClick; c.MouseDoubleClick += ChildMouseDoubleClick;
            c.KeyDown += ChildKeyDown; c.KeyUp += ChildKeyUp; c.KeyPress += ChildKeyPress;
            c.GotFocus += ChildGotFocus; c.LostFocus += ChildLostFocus;
            c.DragEnter += ChildDragEnter; c.DragOver += ChildDragOver; c.DragDrop += ChildDragDrop; c.DragLeave += ChildDragLeave;
        }
        void Unhook(Control c)
        {
            c.MouseDown -= ChildMouseDown; c.MouseUp -= ChildMouseUp; c.MouseMove -= ChildMouseMove;
            c.MouseWheel -= ChildMouseWheel; c.MouseLeave -= ChildMouseLeave; c.MouseEnter -= ChildMouseEnter;
            c.Click -= ChildClick; c.DoubleClick -= ChildDoubleClick; c.MouseClick -= ChildMouseClick; c.MouseDoubleClick -= ChildMouseDoubleClick;
            c.KeyDown -= ChildKeyDown; c.KeyUp -= ChildKeyUp; c.KeyPress -= ChildKeyPress;
            c.GotFocus -= ChildGotFocus; c.LostFocus -= ChildLostFocus;
            c.DragEnter -= ChildDragEnter; c.DragOver -= ChildDragOver; c.DragDrop -= ChildDragDrop; c.DragLeave -= ChildDragLeave;
        }

        // The hosted control fills the grid, so its coordinates are the grid's. A handler that marks the
        // DXMouseEventArgs handled keeps the view's own handling of the press or move from running.
        static DevExpress.Utils.DXMouseEventArgs Dx(MouseEventArgs e) { return e as DevExpress.Utils.DXMouseEventArgs ?? new DevExpress.Utils.DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta); }
        internal bool RaiseMouseDown(MouseEventArgs e) { var a = Dx(e); mainView?.RaiseMouseDown(a); if (!a.Handled) OnMouseDown(a); return a.Handled; }
        internal bool RaiseMouseUp(MouseEventArgs e) { var a = Dx(e); mainView?.RaiseMouseUp(a); if (!a.Handled) OnMouseUp(a); return a.Handled; }
        internal bool RaiseMouseMove(MouseEventArgs e) { var a = Dx(e); mainView?.RaiseMouseMove(a); if (!a.Handled) OnMouseMove(a); return a.Handled; }
        void ChildMouseDown(object s, MouseEventArgs e) { RaiseMouseDown(e); }
        void ChildMouseUp(object s, MouseEventArgs e) { RaiseMouseUp(e); }
        void ChildMouseMove(object s, MouseEventArgs e) { RaiseMouseMove(e); }
        void ChildMouseWheel(object s, MouseEventArgs e) { var a = Dx(e); mainView?.RaiseMouseWheel(a); if (!a.Handled) OnMouseWheel(a); }
        void ChildMouseLeave(object s, EventArgs e) { mainView?.RaiseMouseLeave(e); OnMouseLeave(e); }
        void ChildMouseEnter(object s, EventArgs e) { mainView?.RaiseMouseEnter(e); OnMouseEnter(e); }
        void ChildClick(object s, EventArgs e) { mainView?.RaiseClick(e); OnClick(e); }
        void ChildDoubleClick(object s, EventArgs e) { mainView?.RaiseDoubleClick(e); OnDoubleClick(e); }
        void ChildMouseClick(object s, MouseEventArgs e) { OnMouseClick(e); }
        void ChildMouseDoubleClick(object s, MouseEventArgs e) { OnMouseDoubleClick(e); }
        void ChildKeyDown(object s, KeyEventArgs e) { mainView?.RaiseKeyDown(e); if (!e.Handled) OnKeyDown(e); }
        void ChildKeyUp(object s, KeyEventArgs e) { mainView?.RaiseKeyUp(e); if (!e.Handled) OnKeyUp(e); }
        void ChildKeyPress(object s, KeyPressEventArgs e) { mainView?.RaiseKeyPress(e); if (!e.Handled) OnKeyPress(e); }
        void ChildGotFocus(object s, EventArgs e) { mainView?.RaiseGotFocus(e); OnGotFocus(e); }
        void ChildLostFocus(object s, EventArgs e) { mainView?.RaiseLostFocus(e); OnLostFocus(e); }
        void ChildDragEnter(object s, DragEventArgs e) { OnDragEnter(e); }
        void ChildDragOver(object s, DragEventArgs e) { OnDragOver(e); }
        void ChildDragDrop(object s, DragEventArgs e) { OnDragDrop(e); }
        void ChildDragLeave(object s, EventArgs e) { OnDragLeave(e); }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; if (hosted != null) hosted.AllowDrop = value; }
        }

        public override bool Focused => base.Focused || (hosted != null && hosted.ContainsFocus);
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); hosted?.Focus(); }

        bool loaded;
        /// <summary>Called once, when the grid is first shown with its views and data in place.</summary>
        protected virtual void OnLoaded() { }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (loaded) return;
            loaded = true;
            OnLoaded();
        }
    }

    /// <summary>The views a grid owns (the designers add the main view and detail templates here).</summary>
    public class ViewRepositoryCollection : CollectionBase
    {
        readonly GridControl grid;
        internal ViewRepositoryCollection(GridControl grid) { this.grid = grid; }
        public BaseView this[int index] => (BaseView)List[index];
        public int Add(BaseView view)
        {
            int i = List.Contains(view) ? List.IndexOf(view) : List.Add(view);
            view.GridControl = grid;
            return i;
        }
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }
        public bool Contains(BaseView view) { return List.Contains(view); }
        public void Remove(BaseView view) { List.Remove(view); }
    }

    /// <summary>One level of the grid's master-detail tree, named by the relation that leads to it.</summary>
    public class GridLevelNode
    {
        public string RelationName { get; set; } = "";
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelNodeCollection : CollectionBase
    {
        public GridLevelNode this[int index] => (GridLevelNode)List[index];
        public void AddRange(GridLevelNode[] nodes) { foreach (GridLevelNode n in nodes) List.Add(n); }
    }
}
