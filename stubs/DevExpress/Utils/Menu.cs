// Stand-in for DevExpress (DevExpress.Utils.Menu): DXMenuItem, DXSubMenuItem, DXPopupMenu and DXMenuItemCollection,
// shown through a System.Windows.Forms ContextMenuStrip whose items fire Click; and IDXDropDownControl, what a
// drop-down button opens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>Something that can show a popup menu (a bar manager hands itself to editors as this).</summary>
    public interface IDXMenuManager
    {
        void ShowPopupMenu(DXPopupMenu menu, Control control, Point pos);
    }

    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }

        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool BeginGroup { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;

        public void GenerateClickEvent() { Click?.Invoke(this, EventArgs.Empty); }

        /// <summary>The WinForms item that shows this one.</summary>
        internal virtual ToolStripItem CreateToolStripItem()
        {
            var t = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Tag = this };
            t.Click += (s, e) => GenerateClickEvent();
            return t;
        }
    }

    public class DXMenuItemCollection : CollectionBase
    {
        public DXMenuItem this[int index] => (DXMenuItem)List[index];
        public int Add(DXMenuItem item) { return List.Add(item); }
        public void Insert(int index, DXMenuItem item) { List.Insert(index, item); }
        public void Remove(DXMenuItem item) { List.Remove(item); }
        public bool Contains(DXMenuItem item) { return List.Contains(item); }
        public int IndexOf(DXMenuItem item) { return List.IndexOf(item); }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
        public event EventHandler BeforePopup;

        internal void OnBeforePopup() { BeforePopup?.Invoke(this, EventArgs.Empty); }

        internal void FillToolStrip(ToolStripItemCollection target)
        {
            foreach (DXMenuItem item in Items)
            {
                if (!item.Visible) continue;
                if (item.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(item.CreateToolStripItem());
            }
        }

        internal override ToolStripItem CreateToolStripItem()
        {
            var t = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Tag = this };
            OnBeforePopup();
            FillToolStrip(t.DropDownItems);
            return t;
        }
    }

    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() { }
        public DXPopupMenu(EventHandler beforePopup) { if (beforePopup != null) BeforePopup += beforePopup; }

        /// <summary>Opens the menu at a point of the control's client area.</summary>
        public void ShowPopup(Control control, Point pos)
        {
            OnBeforePopup();
            var strip = new ContextMenuStrip();
            FillToolStrip(strip.Items);
            if (strip.Items.Count == 0) return;
            strip.Closed += (s, e) => control.BeginInvoke(new Action(strip.Dispose));
            strip.Show(control, pos);
        }
    }
}

namespace DevExpress.Utils
{
    /// <summary>A control that a DropDownButton opens: a popup menu or a popup container.</summary>
    public interface IDXDropDownControl
    {
        void Show(DevExpress.Utils.Menu.IDXMenuManager manager, System.Windows.Forms.Control control, System.Drawing.Point pos);
        void Hide();
        bool Visible { get; }
    }
}
