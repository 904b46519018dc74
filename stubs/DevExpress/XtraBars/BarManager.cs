// Stand-in for DevExpress (DevExpress.XtraBars): BarManager, Bar, BarDockControl, StandaloneBarDockControl,
// BarAndDockingController, PopupMenu and PopupControlContainer. The manager turns each bar into a MenuStrip
// (main menu), StatusStrip (status bar) or ToolStrip placed in the dock control of its side, row by row; it
// runs item shortcuts from the form's keys and saves/restores the bar, item and dock panel layout as XML (to a
// stream or the registry). Popup menus open as a ContextMenuStrip; a popup container opens in a borderless form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarOptions
    {
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawSizeGrip { get; set; }
    }

    public class Bar : IBarLinkContainer
    {
        bool visible = true;
        BarDockStyle dockStyle = BarDockStyle.Top;
        internal ToolStrip Strip;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinkPersistInfoCollection(this);
        }
        public Bar(BarManager manager) : this() { manager?.Bars.Add(this); }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }

        public BarManager Manager { get; internal set; }
        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        public int DockRow { get; set; }
        public int DockCol { get; set; }
        public int Offset { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarItemLinkCollection ItemLinks { get; }
        public LinkPersistInfoCollection LinksPersistInfo { get; }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public object Tag { get; set; }
        public bool IsMainMenu => Manager != null && Manager.MainMenu == this;
        public bool IsStatusBar => Manager != null && Manager.StatusBar == this;

        public BarDockStyle DockStyle { get { return dockStyle; } set { dockStyle = value; Manager?.PlaceBars(); } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (Strip != null) Strip.Visible = value;
                Manager?.PlaceBars();
            }
        }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }
        public BarItemLink InsertItem(BarItemLink before, BarItem item) { return ItemLinks.Insert(before == null ? ItemLinks.Count : ItemLinks.IndexOf(before), item); }
        public void RemoveLink(BarItemLink link) { ItemLinks.Remove(link); }
        public void ClearLinks() { ItemLinks.Clear(); }

        void IBarLinkContainer.LinksChanged() { if (Strip != null) BarLinks.Fill(this, Strip.Items, Strip is MenuStrip); }

        /// <summary>The strip that shows the bar, made on first use.</summary>
        internal ToolStrip GetStrip()
        {
            if (Strip != null) return Strip;
            Strip = IsStatusBar ? new StatusStrip { SizingGrip = OptionsBar.DrawSizeGrip }
                : IsMainMenu ? new MenuStrip() : new ToolStrip { GripStyle = OptionsBar.DrawDragBorder ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden };
            Strip.Text = Text;
            Strip.Name = BarName;
            Strip.Visible = visible;
            Strip.Dock = System.Windows.Forms.DockStyle.None;
            if (Manager?.ItemsFont != null) Strip.Font = Manager.ItemsFont;
            if (OptionsBar.MultiLine && !(Strip is StatusStrip)) Strip.LayoutStyle = ToolStripLayoutStyle.Flow;
            BarLinks.Fill(this, Strip.Items, Strip is MenuStrip);
            return Strip;
        }
    }

    public class Bars : CollectionBase
    {
        readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public Bar this[int index] => (Bar)List[index];
        public Bar this[string name] { get { foreach (Bar b in List) if (b.BarName == name) return b; return null; } }
        public int Add(Bar bar) { return List.Add(bar); }
        public void AddRange(Bar[] bars) { foreach (var b in bars) List.Add(b); }
        public bool Contains(Bar bar) { return List.Contains(bar); }
        protected override void OnInsertComplete(int index, object value) { ((Bar)value).Manager = manager; manager.PlaceBars(); }
        protected override void OnRemoveComplete(int index, object value)
        {
            var bar = (Bar)value;
            bar.Strip?.Parent?.Controls.Remove(bar.Strip);
            manager.PlaceBars();
        }
    }

    public class BarItems : CollectionBase
    {
        readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }
        public BarItem this[int index] => (BarItem)List[index];
        public int Add(BarItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        public bool Contains(BarItem item) { return List.Contains(item); }
        public void Remove(BarItem item) { List.Remove(item); }
        public BarItem FindById(int id) { foreach (BarItem i in List) if (i.Id == id) return i; return null; }
        protected override void OnInsertComplete(int index, object value)
        {
            var item = (BarItem)value;
            item.SetManager(manager);
            if (item.Id < 0) item.Id = manager.GetNewItemId();
        }
        protected override void OnRemoveComplete(int index, object value) { ((BarItem)value).SetManager(null); }
    }

    public class BarDockControls : CollectionBase
    {
        public BarDockControl this[int index] => (BarDockControl)List[index];
        public int Add(BarDockControl control) { return List.Add(control); }
        public void AddRange(BarDockControl[] controls) { foreach (var c in controls) List.Add(c); }
        public BarDockControl this[BarDockStyle style] { get { foreach (BarDockControl c in List) if (c.DockStyle == style && !(c is StandaloneBarDockControl)) return c; return null; } }
    }

    /// <summary>The strip of one side of the form; it holds the bars of that side in rows.</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl() { Size = new Size(0, 0); }

        public BarManager Manager { get; set; }
        public BarDockStyle DockStyle
        {
            get
            {
                switch (Dock)
                {
                    case System.Windows.Forms.DockStyle.Top: return BarDockStyle.Top;
                    case System.Windows.Forms.DockStyle.Bottom: return BarDockStyle.Bottom;
                    case System.Windows.Forms.DockStyle.Left: return BarDockStyle.Left;
                    case System.Windows.Forms.DockStyle.Right: return BarDockStyle.Right;
                    default: return this is StandaloneBarDockControl ? BarDockStyle.Standalone : BarDockStyle.None;
                }
            }
        }

        bool Vertical => Dock == System.Windows.Forms.DockStyle.Left || Dock == System.Windows.Forms.DockStyle.Right;

        /// <summary>Places the bars in rows (DockRow) ordered by DockCol, and sizes itself to them.</summary>
        internal virtual void Arrange(IEnumerable<Bar> bars)
        {
            SuspendLayout();
            foreach (Control c in Controls.Cast<Control>().ToArray())
            {
                if (c is Panel row)
                {
                    foreach (Control s in row.Controls.Cast<Control>().ToArray()) row.Controls.Remove(s);
                    row.Dispose();
                }
                else Controls.Remove(c);
            }
            int extent = 0;
            var rows = bars.Where(b => b.Visible).GroupBy(b => b.DockRow).OrderBy(g => g.Key).ToList();
            // Docked controls stack from the edge: add the outermost row last.
            for (int r = rows.Count - 1; r >= 0; r--)
            {
                var ordered = rows[r].OrderBy(b => b.DockCol).ToList();
                int rowExtent = 0;
                if (ordered.Count == 1 && (ordered[0].OptionsBar.UseWholeRow || ordered[0].IsMainMenu || ordered[0].IsStatusBar))
                {
                    ToolStrip strip = ordered[0].GetStrip();
                    strip.Dock = Vertical ? System.Windows.Forms.DockStyle.Left : System.Windows.Forms.DockStyle.Top;
                    if (Vertical) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                    Controls.Add(strip);
                    rowExtent = Vertical ? strip.PreferredSize.Width : strip.PreferredSize.Height;
                }
                else
                {
                    var row = new Panel { Dock = Vertical ? System.Windows.Forms.DockStyle.Left : System.Windows.Forms.DockStyle.Top, Margin = Padding.Empty };
                    int pos = 0;
                    foreach (Bar bar in ordered)
                    {
                        ToolStrip strip = bar.GetStrip();
                        strip.Dock = System.Windows.Forms.DockStyle.None;
                        if (Vertical) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                        strip.AutoSize = false;
                        strip.Size = strip.GetPreferredSize(Size.Empty);
                        strip.Location = Vertical ? new Point(0, pos) : new Point(pos, 0);
                        pos += Vertical ? strip.Height : strip.Width;
                        row.Controls.Add(strip);
                        rowExtent = Math.Max(rowExtent, Vertical ? strip.Width : strip.Height);
                    }
                    if (Vertical) row.Width = rowExtent; else row.Height = rowExtent;
                    Controls.Add(row);
                }
                extent += rowExtent;
            }
            if (Vertical) Width = extent; else Height = extent;
            ResumeLayout(true);
        }
    }

    public class StandaloneBarDockControl : BarDockControl
    {
        public bool AutoSizeInLayoutControl { get; set; }

        internal override void Arrange(IEnumerable<Bar> bars)
        {
            SuspendLayout();
            Controls.Clear();
            foreach (Bar bar in bars.Where(b => b.Visible).OrderByDescending(b => b.DockRow))
            {
                ToolStrip strip = bar.GetStrip();
                strip.Dock = System.Windows.Forms.DockStyle.Top;
                Controls.Add(strip);
            }
            ResumeLayout(true);
        }
    }

    public class BarAndDockingControllerProperties
    {
        public bool AllowLinkLighting { get; set; } = true;
        public Size DefaultGlyphSize { get; set; } = new Size(16, 16);
        public Size DefaultLargeGlyphSize { get; set; } = new Size(32, 32);
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container?.Add(this); }
        public BarAndDockingControllerProperties PropertiesBar { get; } = new BarAndDockingControllerProperties();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        Control form;
        int initCount;
        Font itemsFont;

        public BarManager()
        {
            Bars = new Bars(this);
            Items = new BarItems(this);
        }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public Bars Bars { get; }
        public BarItems Items { get; }
        public BarManagerCategoryCollection Categories { get; } = new BarManagerCategoryCollection();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public bool ShowFullMenus { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public BarAndDockingController Controller { get; set; }
        public Docking.DockManager DockManager { get; set; }
        public object Images { get; set; }
        public string RegistryPath { get; set; } = "";
        public Font ItemsFont { get { return itemsFont ?? form?.Font ?? Control.DefaultFont; } set { itemsFont = value; } }

        public event ItemClickEventHandler ItemClick;
        public event LayoutAllowEventHandler BeforeLoadLayout;

        internal int GetNewItemId() { return MaxItemId++; }
        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }

        /// <summary>The form (or control) whose sides hold the bars.</summary>
        public Control Form
        {
            get { return form; }
            set
            {
                if (form == value) return;
                if (form is Form old) old.KeyDown -= OnFormKeyDown;
                form = value;
                if (form is Form f)
                {
                    f.KeyPreview = true;
                    f.KeyDown += OnFormKeyDown;
                }
                PlaceBars();
            }
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (--initCount <= 0) { initCount = 0; PlaceBars(); } }

        /// <summary>Puts every bar into the dock control of its side (making the dock controls when none were given).</summary>
        internal void PlaceBars()
        {
            if (initCount > 0 || form == null) return;
            if (DockControls.Count == 0 && Bars.Count > 0)
            {
                foreach (var dock in new[] { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right })
                {
                    var c = new BarDockControl { Dock = dock, Manager = this };
                    DockControls.Add(c);
                    form.Controls.Add(c);
                }
            }
            foreach (BarDockControl c in DockControls)
            {
                c.Manager = this;
                BarDockControl target = c;
                var bars = Bars.Cast<Bar>().Where(b => b.StandaloneBarDockControl != null ? b.StandaloneBarDockControl == target : b.DockStyle == target.DockStyle && !(target is StandaloneBarDockControl));
                c.Arrange(bars.ToList());
            }
        }

        /// <summary>Runs the item whose shortcut was pressed.</summary>
        void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.None) return;
            foreach (BarItem item in Items)
            {
                if (item.ItemShortcut.IsExist && item.ItemShortcut.Key == e.KeyData && item.Enabled && item.IsShown)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    item.PerformClick();
                    return;
                }
            }
        }

        void IDXMenuManager.ShowPopupMenu(DXPopupMenu menu, Control control, Point pos) { menu.ShowPopup(control, pos); }


        // Layout: bars (visibility, side, row, column) and the dock panels of DockManager. Which items show is the
        // code's (factory mode shows an item that a normal run hides), so the layout keeps no item.
        XElement SaveLayout()
        {
            var root = new XElement("Layout");
            foreach (Bar b in Bars)
                root.Add(new XElement("Bar", new XAttribute("Name", b.BarName), new XAttribute("Visible", b.Visible),
                    new XAttribute("Dock", b.DockStyle), new XAttribute("Row", b.DockRow), new XAttribute("Col", b.DockCol)));
            if (DockManager != null) root.Add(DockManager.SaveLayout());
            return root;
        }

        void RestoreLayout(XElement root)
        {
            var e = new LayoutAllowEventArgs("");
            BeforeLoadLayout?.Invoke(this, e);
            if (!e.Allow) return;
            int was = initCount;
            initCount++;
            foreach (var x in root.Elements("Bar"))
            {
                Bar b = Bars[(string)x.Attribute("Name")];
                if (b == null) continue;
                b.Visible = (bool)x.Attribute("Visible");
                b.DockStyle = (BarDockStyle)Enum.Parse(typeof(BarDockStyle), (string)x.Attribute("Dock"));
                b.DockRow = (int)x.Attribute("Row");
                b.DockCol = (int)x.Attribute("Col");
            }
            initCount = was;
            if (DockManager != null && root.Element("Docking") != null) DockManager.RestoreLayout(root.Element("Docking"));
            PlaceBars();
        }

        public void SaveLayoutToStream(Stream stream) { SaveLayout().Save(stream); }
        public void RestoreLayoutFromStream(Stream stream) { RestoreLayout(XElement.Load(stream)); }
        public void SaveLayoutToXml(string path) { SaveLayout().Save(path); }
        public void RestoreLayoutFromXml(string path) { RestoreLayout(XElement.Load(path)); }

        public void SaveLayoutToRegistry()
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistryPath))
                key.SetValue("BarLayout", SaveLayout().ToString(SaveOptions.DisableFormatting));
        }

        public void RestoreLayoutFromRegistry()
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegistryPath))
            {
                if (key?.GetValue("BarLayout") is string xml) RestoreLayout(XElement.Parse(xml));
                // BeforeLoadLayout comes also when nothing was saved: the window keeps its default layout then.
                else BeforeLoadLayout?.Invoke(this, new LayoutAllowEventArgs(""));
            }
        }
    }

    /// <summary>A context menu of bar item links, opened as a ContextMenuStrip; BeforePopup may cancel it.</summary>
    public class PopupMenu : Component, IBarLinkContainer, IDXDropDownControl, ISupportInitialize
    {
        ContextMenuStrip strip;

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinkPersistInfoCollection(this);
        }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public BarManager Manager { get; set; }
        public string Name { get; set; } = "";
        public bool ShowCaption { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinkPersistInfoCollection LinksPersistInfo { get; }
        public bool Visible => strip != null && strip.Visible;
        public object Tag { get; set; }

        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }
        public void RemoveLink(BarItemLink link) { ItemLinks.Remove(link); }
        public void ClearLinks() { ItemLinks.Clear(); }
        void IBarLinkContainer.LinksChanged() { if (strip != null && strip.Visible) BarLinks.Fill(this, strip.Items, true); }

        /// <summary>Opens the menu at a screen point.</summary>
        public void ShowPopup(Point screenPoint)
        {
            var e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel) return;
            if (strip == null)
            {
                strip = new ContextMenuStrip();
                strip.Closed += (s, a) => CloseUp?.Invoke(this, EventArgs.Empty);
            }
            if (Manager?.ItemsFont != null) strip.Font = Manager.ItemsFont;
            BarLinks.Fill(this, strip.Items, true);
            if (strip.Items.Count == 0) return;
            Popup?.Invoke(this, EventArgs.Empty);
            strip.Show(screenPoint);
        }

        public void ShowPopup(BarManager manager, Point screenPoint) { if (manager != null) Manager = manager; ShowPopup(screenPoint); }
        public void HidePopup() { strip?.Close(); }

        void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos) { ShowPopup(control != null ? control.PointToScreen(pos) : pos); }
        void IDXDropDownControl.Hide() { HidePopup(); }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing) { if (disposing) strip?.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>A panel of controls that opens in a borderless pop-up form; closing it raises CloseUp.</summary>
    public class PopupControlContainer : Panel, IDXDropDownControl, ISupportInitialize
    {
        Form popupForm;
        Panel frame;
        BorderStyles borderStyle;

        public PopupControlContainer() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public PopupControlContainer(IContainer container) : this() { container?.Add(this); }

        public BarManager Manager { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool CloseOnLostFocus { get; set; } = true;
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public bool ShowCloseButton { get; set; }
        public Size FormMinimumSize { get; set; }
        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public bool IsOpened => popupForm != null && popupForm.Visible;

        /// <summary>Opens the container at a screen point, in a form that holds it (Parent.Parent is that form).</summary>
        public void ShowPopup(Point screenPoint)
        {
            if (popupForm == null || popupForm.IsDisposed)
            {
                popupForm = new Form
                {
                    FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual,
                    MinimumSize = FormMinimumSize, TopMost = true, KeyPreview = true
                };
                frame = new Panel { Dock = DockStyle.Fill };
                popupForm.Controls.Add(frame);
                popupForm.Deactivate += (s, e) => { if (CloseOnLostFocus || CloseOnOuterMouseClick) HidePopup(); };
                popupForm.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) HidePopup(); };
            }
            if (Parent != frame)
            {
                Parent?.Controls.Remove(this);
                Dock = DockStyle.Fill;
                frame.Controls.Add(this);
            }
            Visible = true;
            popupForm.Location = screenPoint;
            popupForm.ClientSize = new Size(Math.Max(Width, FormMinimumSize.Width), Math.Max(Height, FormMinimumSize.Height));
            Popup?.Invoke(this, EventArgs.Empty);
            Form owner = Manager?.Form?.FindForm() ?? Form.ActiveForm;
            if (owner != null && owner != popupForm) popupForm.Show(owner); else popupForm.Show();
        }

        public void ShowPopup(BarManager manager, Point screenPoint) { if (manager != null) Manager = manager; ShowPopup(screenPoint); }

        public void HidePopup()
        {
            if (popupForm == null || !popupForm.Visible) return;
            popupForm.Hide();
            CloseUp?.Invoke(this, EventArgs.Empty);
        }

        void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos) { ShowPopup(control != null ? control.PointToScreen(pos) : pos); }
        void IDXDropDownControl.Hide() { HidePopup(); }
        bool IDXDropDownControl.Visible => IsOpened;

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && popupForm != null && !popupForm.IsDisposed)
            {
                frame.Controls.Remove(this);
                popupForm.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
