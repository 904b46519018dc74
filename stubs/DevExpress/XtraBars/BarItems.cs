// Stand-in for DevExpress (DevExpress.XtraBars): bar items (BarItem, BarButtonItem, BarCheckItem, BarSubItem,
// BarStaticItem, BarEditItem, BarListItem, BarToolbarsListItem, BarMdiChildrenListItem, BarLinkContainerItem),
// their links, link collections, persist infos, shortcuts, categories and ItemClick args. Every link shows
// its item as a System.Windows.Forms ToolStripItem that follows the item's caption, glyph, state and shortcut,
// and a click on it raises the item's ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemEventFireMode { Default, Immediate, Postponed }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16 }

    public class BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
        public BarShortcut(Keys key) { Key = key; }
        public BarShortcut(Keys key, Keys secondKey) : this(key) { SecondKey = secondKey; }
        public Keys Key { get; }
        public Keys SecondKey { get; }
        public bool IsExist => Key != Keys.None;
        public override string ToString() { return IsExist ? new KeysConverter().ConvertToString(Key) : ""; }
    }

    public class BarManagerCategory
    {
        public BarManagerCategory() { }
        public BarManagerCategory(string name) { Name = name; }
        public BarManagerCategory(string name, Guid guid) : this(name) { Guid = guid; }
        public string Name { get; set; } = "";
        public string Caption { get => Name; set => Name = value; }
        public Guid Guid { get; set; } = Guid.NewGuid();
        public bool Visible { get; set; } = true;
        public override string ToString() { return Name; }
    }

    public class BarManagerCategoryCollection : CollectionBase
    {
        public BarManagerCategory this[int index] => (BarManagerCategory)List[index];
        public BarManagerCategory this[string name] { get { foreach (BarManagerCategory c in List) if (c.Name == name) return c; return null; } }
        public int Add(BarManagerCategory category) { return List.Add(category); }
        public void AddRange(BarManagerCategory[] categories) { foreach (var c in categories) List.Add(c); }
        public BarManagerCategory GetCategoryByGuid(Guid guid) { foreach (BarManagerCategory c in List) if (c.Guid == guid) return c; return null; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(int index) { Index = index; }
        public int Index { get; }
    }
    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

    /// <summary>The designer's record of one link: which item, whether a group starts there and its paint style.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefines, bool mostRecentlyUsed, BarItem item, bool beginGroup) : this(item, beginGroup)
        {
            UserDefine = userDefines;
        }
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) : this(item)
        {
            UserDefine = userDefines; PaintStyle = paintStyle;
        }
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string keyTip, bool beginGroup, bool visible,
            bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle) : this(item, beginGroup)
        {
            UserDefine = userDefines; Visible = visible; Width = width; PaintStyle = paintStyle;
        }
        public BarItem Item { get; set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; }
        public BarLinkUserDefines UserDefine { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
    }

    /// <summary>The persist infos of a link container; adding them places the links at once.</summary>
    public class LinkPersistInfoCollection : CollectionBase
    {
        readonly IBarLinkContainer owner;
        internal LinkPersistInfoCollection(IBarLinkContainer owner) { this.owner = owner; }
        public LinkPersistInfo this[int index] => (LinkPersistInfo)List[index];
        public int Add(LinkPersistInfo info) { int i = List.Add(info); owner.ItemLinks.AddFromInfo(info); return i; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var info in infos) Add(info); }
        protected override void OnClearComplete() { owner.ItemLinks.Clear(); }
    }

    /// <summary>Something that holds item links: a bar, a sub-menu, a popup menu, a link container item.</summary>
    public interface IBarLinkContainer
    {
        BarItemLinkCollection ItemLinks { get; }
        void LinksChanged();
    }

    public class BarItemLink
    {
        bool visible = true, beginGroup;
        internal readonly List<ToolStripItem> Shown = new List<ToolStripItem>();

        internal BarItemLink(BarItem item, IBarLinkContainer container) { Item = item; LinkedObject = container; }
        public BarItem Item { get; }
        public object LinkedObject { get; }
        public string Caption => Item.Caption;
        public bool BeginGroup { get { return beginGroup; } set { beginGroup = value; LinkChanged(); } }
        public bool Visible { get { return visible; } set { visible = value; LinkChanged(); } }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarLinkUserDefines UserDefine { get; set; }
        public int Width { get; set; }
        public bool Enabled => Item.Enabled;
        public BarManager Manager => Item.Manager;

        void LinkChanged() { (LinkedObject as IBarLinkContainer)?.LinksChanged(); }

        public void Focus() { foreach (var t in Shown) t.Select(); }
        public void ShowPopup() { foreach (var t in Shown) if (t is ToolStripDropDownItem d) { d.ShowDropDown(); return; } }
        public void HidePopup() { foreach (var t in Shown) if (t is ToolStripDropDownItem d) d.HideDropDown(); }
    }

    public class BarItemLinkCollection : CollectionBase
    {
        readonly IBarLinkContainer owner;
        internal BarItemLinkCollection(IBarLinkContainer owner) { this.owner = owner; }
        public BarItemLink this[int index] => (BarItemLink)List[index];

        public BarItemLink Add(BarItem item) { return Insert(Count, item); }
        public BarItemLink Add(BarItem item, bool beginGroup) { var l = Add(item); l.BeginGroup = beginGroup; return l; }

        public BarItemLink Insert(int index, BarItem item)
        {
            var link = new BarItemLink(item, owner);
            item.AddLink(link);
            List.Insert(index, link);
            return link;
        }

        internal void AddFromInfo(LinkPersistInfo info)
        {
            if (info.Item == null) return;
            var link = Add(info.Item);
            link.BeginGroup = info.BeginGroup;
            link.Visible = info.Visible;
            link.PaintStyle = info.PaintStyle;
            link.UserDefine = info.UserDefine;
            link.Width = info.Width;
        }

        public void Remove(BarItemLink link) { List.Remove(link); }
        public bool Contains(BarItemLink link) { return List.Contains(link); }
        public int IndexOf(BarItemLink link) { return List.IndexOf(link); }

        protected override void OnRemoveComplete(int index, object value) { ((BarItemLink)value).Item.RemoveLink((BarItemLink)value); owner?.LinksChanged(); }
        protected override void OnClear() { foreach (BarItemLink l in List) l.Item.RemoveLink(l); }
        protected override void OnClearComplete() { owner?.LinksChanged(); }
        protected override void OnInsertComplete(int index, object value) { owner?.LinksChanged(); }
    }

    public class BarItem : Component
    {
        string caption = "", hint = "";
        Image glyph, largeGlyph;
        bool enabled = true;
        BarItemVisibility visibility;
        BarShortcut shortcut = BarShortcut.Empty;
        readonly List<BarItemLink> links = new List<BarItemLink>();
        BarManager manager;

        public BarItem() { }

        public BarManager Manager
        {
            get { return manager; }
            set { if (manager == value) return; manager?.Items.Remove(this); manager = value; if (value != null && !value.Items.Contains(this)) value.Items.Add(this); }
        }
        internal void SetManager(BarManager m) { manager = m; }

        public string Name { get; set; } = "";
        public int Id { get; set; } = -1;
        public object Tag { get; set; }
        public Guid CategoryGuid { get; set; }
        public BarManagerCategory Category { get { return manager?.Categories.GetCategoryByGuid(CategoryGuid); } set { CategoryGuid = value?.Guid ?? Guid.Empty; } }
        public string Description { get; set; } = "";
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemEventFireMode ItemClickFireMode { get; set; }
        public int Width { get; set; }
        public ImageList Images => manager?.Images as ImageList;
        public int ImageIndex { get; set; } = -1;

        public string Caption { get { return caption; } set { caption = value ?? ""; Update(); } }
        public string Hint { get { return hint; } set { hint = value ?? ""; Update(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; Update(); } }
        public Image LargeGlyph { get { return largeGlyph; } set { largeGlyph = value; Update(); } }
        public Image Image { get { return glyph; } set { Glyph = value; } }
        public virtual bool Enabled { get { return enabled; } set { enabled = value; Update(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Update(); } }
        public BarShortcut ItemShortcut { get { return shortcut; } set { shortcut = value ?? BarShortcut.Empty; Update(); } }

        /// <summary>The links that show this item.</summary>
        public BarItemLink[] Links => links.ToArray();
        internal void AddLink(BarItemLink link) { links.Add(link); }
        internal void RemoveLink(BarItemLink link) { links.Remove(link); }

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemDoubleClick;

        public void PerformClick() { PerformClick(links.Count > 0 ? links[0] : null); }

        /// <summary>Raises ItemClick of the item, then the manager's ItemClick.</summary>
        protected internal virtual void PerformClick(BarItemLink link)
        {
            if (!enabled) return;
            var e = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, e);
            manager?.RaiseItemClick(e);
        }

        internal void RaiseDoubleClick(BarItemLink link) { ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, link)); }

        internal bool IsShown => visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;

        /// <summary>Makes every link show the current state.</summary>
        protected internal void Update()
        {
            foreach (var link in links)
                foreach (var t in link.Shown) UpdateToolStripItem(t, link);
        }

        /// <summary>The ToolStripItems that show one link (several for list items).</summary>
        internal virtual IEnumerable<ToolStripItem> CreateToolStripItems(BarItemLink link, bool inMenu)
        {
            ToolStripItem t = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            t.Click += (s, e) => PerformClick(link);
            t.DoubleClick += (s, e) => RaiseDoubleClick(link);
            yield return t;
        }

        internal virtual void UpdateToolStripItem(ToolStripItem t, BarItemLink link) { UpdateCommon(t, link); }

        /// <summary>Caption, glyph, hint, state and shortcut shown on a ToolStripItem.</summary>
        internal void UpdateCommon(ToolStripItem t, BarItemLink link)
        {
            bool inMenu = t.Owner is ToolStripDropDown || t.Owner is MenuStrip || t is ToolStripMenuItem;
            BarItemPaintStyle style = link.UserDefine.HasFlag(BarLinkUserDefines.PaintStyle) ? link.PaintStyle : PaintStyle;
            t.Text = caption;
            t.Image = glyph ?? (ImageIndex >= 0 && Images != null && ImageIndex < Images.Images.Count ? Images.Images[ImageIndex] : null);
            t.DisplayStyle = inMenu || t.Image == null ? ToolStripItemDisplayStyle.ImageAndText
                : style == BarItemPaintStyle.CaptionGlyph || style == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            if (style == BarItemPaintStyle.Caption && !inMenu) t.DisplayStyle = ToolStripItemDisplayStyle.Text;
            t.ToolTipText = hint.Length > 0 ? hint : caption.Replace("&", "");
            t.Enabled = enabled;
            t.Visible = link.Visible && IsShown;
            t.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            if (Width > 0 && !inMenu) { t.AutoSize = false; t.Width = Width; }
            if (t is ToolStripMenuItem mi) mi.ShortcutKeyDisplayString = shortcut.IsExist ? shortcut.ToString() : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (var link in links.ToArray()) (link.LinkedObject as IBarLinkContainer)?.ItemLinks.Remove(link);
            base.Dispose(disposing);
        }
    }

    public class BarButtonItem : BarItem
    {
        bool down;
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption) { ImageIndex = imageIndex; }

        public BarButtonStyle ButtonStyle { get; set; }
        public IDXDropDownControl DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        public int GroupIndex { get; set; }
        public bool Down { get { return down; } set { if (down == value) return; down = value; Update(); } }

        protected internal override void PerformClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check) Down = !Down;
            if (ButtonStyle == BarButtonStyle.DropDown && DropDownControl != null && (ActAsDropDown || link == null))
            {
                ShowDropDown(link);
                return;
            }
            base.PerformClick(link);
        }

        void ShowDropDown(BarItemLink link)
        {
            ToolStripItem t = link?.Shown.Count > 0 ? link.Shown[0] : null;
            if (t?.Owner != null)
            {
                Rectangle b = t.Bounds;
                DropDownControl.Show(Manager, t.Owner, new Point(b.Left, b.Bottom));
            }
            else DropDownControl.Show(Manager, null, Control.MousePosition);
        }

        internal override IEnumerable<ToolStripItem> CreateToolStripItems(BarItemLink link, bool inMenu)
        {
            if (ButtonStyle == BarButtonStyle.DropDown && DropDownControl != null && !inMenu)
            {
                var split = new ToolStripSplitButton();
                split.ButtonClick += (s, e) => { if (ActAsDropDown) ShowDropDown(link); else base.PerformClick(link); };
                split.DropDownOpening += (s, e) => { split.HideDropDown(); ShowDropDown(link); };
                split.DropDownItems.Add(new ToolStripSeparator());
                yield return split;
                yield break;
            }
            foreach (var t in base.CreateToolStripItems(link, inMenu)) yield return t;
        }

        internal override void UpdateToolStripItem(ToolStripItem t, BarItemLink link)
        {
            base.UpdateToolStripItem(t, link);
            if (t is ToolStripButton b) b.Checked = down;
            else if (t is ToolStripMenuItem m) m.Checked = down;
        }
    }

    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool check) { Manager = manager; isChecked = check; }
        public int GroupIndex { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (value && GroupIndex != 0 && Manager != null)
                    foreach (BarItem item in Manager.Items)
                        if (item is BarCheckItem other && other != this && other.GroupIndex == GroupIndex) other.Checked = false;
                Update();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        public event ItemClickEventHandler CheckedChanged;

        protected internal override void PerformClick(BarItemLink link)
        {
            if (!Enabled) return;
            if (GroupIndex == 0 || !isChecked) Checked = !isChecked;
            base.PerformClick(link);
        }

        internal override void UpdateToolStripItem(ToolStripItem t, BarItemLink link)
        {
            base.UpdateToolStripItem(t, link);
            if (t is ToolStripButton b) b.Checked = isChecked;
            else if (t is ToolStripMenuItem m) m.Checked = isChecked;
        }
    }

    /// <summary>Shows its links in place of itself inside the container that holds it.</summary>
    public class BarLinkContainerItem : BarItem, IBarLinkContainer
    {
        public BarLinkContainerItem()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinkPersistInfoCollection(this);
        }
        public BarItemLinkCollection ItemLinks { get; }
        public LinkPersistInfoCollection LinksPersistInfo { get; }
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }
        public BarItemLink InsertItem(BarItemLink before, BarItem item) { return ItemLinks.Insert(before == null ? ItemLinks.Count : ItemLinks.IndexOf(before), item); }
        public void RemoveLink(BarItemLink link) { ItemLinks.Remove(link); }
        public void ClearLinks() { ItemLinks.Clear(); }
        void IBarLinkContainer.LinksChanged() { OnLinksChanged(); }
        protected virtual void OnLinksChanged() { foreach (var link in Links) (link.LinkedObject as IBarLinkContainer)?.LinksChanged(); }

        internal override IEnumerable<ToolStripItem> CreateToolStripItems(BarItemLink link, bool inMenu)
        {
            var items = new List<ToolStripItem>();
            BarLinks.AddLinks(this, items, inMenu);
            return items;
        }
        internal override void UpdateToolStripItem(ToolStripItem t, BarItemLink link) { }
    }

    /// <summary>A sub-menu: a drop-down item whose links are rebuilt when they change; Popup fires as it opens.</summary>
    public class BarSubItem : BarLinkContainerItem
    {
        public BarSubItem() { }
        public BarSubItem(BarManager manager, string caption) { Manager = manager; Caption = caption; }

        public event EventHandler Popup;
        public event EventHandler CloseUp;

        protected override void OnLinksChanged()
        {
            foreach (var link in Links)
                foreach (var t in link.Shown)
                    if (t is ToolStripDropDownItem d) BarLinks.Fill(this, d.DropDownItems, true);
        }

        internal override IEnumerable<ToolStripItem> CreateToolStripItems(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem d = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            BarLinks.Fill(this, d.DropDownItems, true);
            d.DropDownOpening += (s, e) => { Popup?.Invoke(this, EventArgs.Empty); BarLinks.Fill(this, d.DropDownItems, true); };
            d.DropDownClosed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return new ToolStripItem[] { d };
        }

        internal override void UpdateToolStripItem(ToolStripItem t, BarItemLink link) { UpdateCommon(t, link); }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;
        public bool AutoSize { get; set; } = true;
        public BarItemBorderStyle Border { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        internal override IEnumerable<ToolStripItem> CreateToolStripItems(BarItemLink link, bool inMenu)
        {
            ToolStripItem t = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripStatusLabel();
            t.Click += (s, e) => PerformClick(link);
            yield return t;
        }

        internal override void UpdateToolStripItem(ToolStripItem t, BarItemLink link)
        {
            base.UpdateToolStripItem(t, link);
            t.TextAlign = TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            if (t is ToolStripStatusLabel l)
            {
                l.BorderSides = Border == BarItemBorderStyle.None ? ToolStripStatusLabelBorderSides.None : ToolStripStatusLabelBorderSides.All;
                if (Appearance.Options.UseForeColor) l.ForeColor = Appearance.ForeColor;
                if (Appearance.Options.UseBackColor) l.BackColor = Appearance.BackColor;
            }
        }
    }

    public enum BarItemBorderStyle { Default, None, Single, Lowered, Raised }

    /// <summary>An editor on a bar: an editor made from the Edit repository item, hosted in a ToolStripControlHost.</summary>
    public class BarEditItem : BarItem
    {
        object editValue;
        RepositoryItem edit;
        public RepositoryItem Edit { get { return edit; } set { edit = value; foreach (var l in Links) (l.LinkedObject as IBarLinkContainer)?.LinksChanged(); } }
        public int EditWidth { get; set; } = 100;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (var link in Links)
                    foreach (var t in link.Shown)
                        if (t is ToolStripControlHost h && h.Control is BaseEdit be && !Equals(be.EditValue, value)) be.EditValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public event EventHandler EditValueChanged;

        /// <summary>The editor shown on one link (null when not shown).</summary>
        public BaseEdit GetEditor(BarItemLink link)
        {
            foreach (var t in link.Shown) if (t is ToolStripControlHost h) return h.Control as BaseEdit;
            return null;
        }

        internal override IEnumerable<ToolStripItem> CreateToolStripItems(BarItemLink link, bool inMenu)
        {
            if (edit == null) { foreach (var t in base.CreateToolStripItems(link, inMenu)) yield return t; yield break; }
            BaseEdit editor = edit.CreateEditor();
            editor.Width = Width > 0 ? Width : EditWidth;
            editor.EditValue = editValue;
            // Typed text is taken once committed (Enter, or leaving the box); a pick from a list at once.
            editor.EditValueChanged += (s, e) => { if (!editor.Typing) EditValue = editor.EditValue; };
            editor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) EditValue = editor.EditValue; };
            editor.LostFocus += (s, e) => EditValue = editor.EditValue;
            var host = new EditHost(editor) { AutoSize = false, Width = editor.Width, Height = Math.Max(editor.Height, 20) };
            yield return host;
        }

        /// <summary>
        /// Holds the editor at the size it is given: Mono's ToolStrip lays an item out at its preferred size, which
        /// for a hosted panel is next to nothing. Mono's host also disposes its control when it is finalized; the
        /// editor is disposed only by code on the window's thread.
        /// </summary>
        class EditHost : ToolStripControlHost
        {
            public EditHost(Control editor) : base(editor) { }
            public override Size GetPreferredSize(Size constrainingSize) { return Size; }
            protected override void Dispose(bool disposing) { if (disposing) base.Dispose(disposing); }
        }

        internal override void UpdateToolStripItem(ToolStripItem t, BarItemLink link)
        {
            if (t is ToolStripControlHost h)
            {
                h.Enabled = Enabled;
                h.Visible = link.Visible && IsShown;
                h.ToolTipText = Hint.Length > 0 ? Hint : Caption;
            }
            else base.UpdateToolStripItem(t, link);
        }
    }

    /// <summary>A list of strings shown as menu items; a click raises ListItemClick with the index.</summary>
    public class BarListItem : BarItem
    {
        public BarListItem() { Strings.ListChanged = () => BarLinks.RefreshContainers(this); }
        public Strings Strings { get; } = new Strings();
        public bool ShowNumbers { get; set; }
        public bool ShowChecks { get; set; }
        public int ItemIndex { get; set; } = -1;
        public event ListItemClickEventHandler ListItemClick;

        internal override IEnumerable<ToolStripItem> CreateToolStripItems(BarItemLink link, bool inMenu)
        {
            for (int i = 0; i < Strings.Count; i++)
            {
                int index = i;
                var t = new ToolStripMenuItem((ShowNumbers ? "&" + (i + 1) + " " : "") + Strings[i]) { Checked = ShowChecks && i == ItemIndex, Enabled = Enabled };
                t.Click += (s, e) =>
                {
                    ItemIndex = index;
                    ListItemClick?.Invoke(this, new ListItemClickEventArgs(index));
                    PerformClick(link);
                };
                yield return t;
            }
        }
        internal override void UpdateToolStripItem(ToolStripItem t, BarItemLink link) { t.Enabled = Enabled; t.Visible = link.Visible && IsShown; }
    }

    /// <summary>The strings of a list item (the recent files, for example); changes rebuild the menus showing them.</summary>
    public class Strings : CollectionBase
    {
        internal Action ListChanged;
        /// <summary>foreach over the list gives strings (003 SkinCfg copies them into a List&lt;string&gt;).</summary>
        public new IEnumerator<string> GetEnumerator() { foreach (object s in InnerList) yield return (string)s; }
        public string this[int index] { get { return (string)List[index]; } set { List[index] = value; } }
        public int Add(string s) { return List.Add(s); }
        public void AddRange(string[] strings) { foreach (var s in strings) List.Add(s); }
        public void Insert(int index, string s) { List.Insert(index, s); }
        public void Remove(string s) { if (List.Contains(s)) List.Remove(s); }
        public bool Contains(string s) { return List.Contains(s); }
        public int IndexOf(string s) { return List.IndexOf(s); }
        protected override void OnInsertComplete(int index, object value) { ListChanged?.Invoke(); }
        protected override void OnRemoveComplete(int index, object value) { ListChanged?.Invoke(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { ListChanged?.Invoke(); }
        protected override void OnClearComplete() { ListChanged?.Invoke(); }
    }

    /// <summary>One checked menu item per bar of the manager; a click shows or hides that bar.</summary>
    public class BarToolbarsListItem : BarItem
    {

        internal override IEnumerable<ToolStripItem> CreateToolStripItems(BarItemLink link, bool inMenu)
        {
            var holder = new ToolStripMenuItem(Caption.Length > 0 ? Caption : "Toolbars");
            holder.DropDownOpening += (s, e) =>
            {
                holder.DropDownItems.Clear();
                if (Manager == null) return;
                foreach (Bar bar in Manager.Bars)
                {
                    Bar b = bar;
                    var t = new ToolStripMenuItem(b.Text.Length > 0 ? b.Text : b.BarName) { Checked = b.Visible };
                    t.Click += (s2, e2) => b.Visible = !b.Visible;
                    holder.DropDownItems.Add(t);
                }
            };
            holder.DropDownItems.Add(new ToolStripSeparator());
            yield return holder;
        }
        internal override void UpdateToolStripItem(ToolStripItem t, BarItemLink link) { t.Enabled = Enabled; t.Visible = link.Visible && IsShown; }
    }

    /// <summary>One menu item per MDI child of the manager's form; a click activates it.</summary>
    public class BarMdiChildrenListItem : BarItem
    {
        public bool ShowCheckBox { get; set; } = true;
        public bool ShowNumbers { get; set; } = true;

        internal override IEnumerable<ToolStripItem> CreateToolStripItems(BarItemLink link, bool inMenu)
        {
            var holder = new ToolStripMenuItem(Caption.Length > 0 ? Caption : "Windows");
            holder.DropDownOpening += (s, e) =>
            {
                holder.DropDownItems.Clear();
                var form = Manager?.Form as Form;
                if (form == null) return;
                int n = 1;
                foreach (Form child in form.MdiChildren)
                {
                    Form c = child;
                    var t = new ToolStripMenuItem((ShowNumbers ? "&" + n++ + " " : "") + c.Text) { Checked = ShowCheckBox && form.ActiveMdiChild == c };
                    t.Click += (s2, e2) => c.Activate();
                    holder.DropDownItems.Add(t);
                }
            };
            holder.DropDownItems.Add(new ToolStripSeparator());
            yield return holder;
        }
        internal override void UpdateToolStripItem(ToolStripItem t, BarItemLink link) { t.Enabled = Enabled; t.Visible = link.Visible && IsShown; }
    }

    /// <summary>Turns the links of a container into ToolStripItems.</summary>
    internal static class BarLinks
    {
        internal static void Fill(IBarLinkContainer container, ToolStripItemCollection target, bool inMenu)
        {
            var items = new List<ToolStripItem>();
            AddLinks(container, items, inMenu);
            ForgetShown(target);
            target.Clear();
            target.AddRange(items.ToArray());
            foreach (ToolStripItem t in items)
                if (t.Tag is BarItemLink l) l.Item.UpdateToolStripItem(t, l);
        }

        /// <summary>Drops shown items (and those of their drop-downs) from their links.</summary>
        internal static void ForgetShown(ToolStripItemCollection items)
        {
            foreach (ToolStripItem t in items)
            {
                if (t.Tag is BarItemLink l) l.Shown.Remove(t);
                if (t is ToolStripDropDownItem d) ForgetShown(d.DropDownItems);
            }
        }

        internal static void AddLinks(IBarLinkContainer container, List<ToolStripItem> items, bool inMenu)
        {
            foreach (BarItemLink link in container.ItemLinks)
            {
                if (link.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                foreach (ToolStripItem t in link.Item.CreateToolStripItems(link, inMenu))
                {
                    if (t.Tag == null && (!(link.Item is BarLinkContainerItem) || link.Item is BarSubItem))
                    {
                        t.Tag = link;
                        link.Shown.Add(t);
                    }
                    items.Add(t);
                }
            }
        }

        /// <summary>Rebuilds the containers that show an item (a list item whose strings changed).</summary>
        internal static void RefreshContainers(BarItem item)
        {
            foreach (var link in item.Links) (link.LinkedObject as IBarLinkContainer)?.LinksChanged();
        }
    }
}
