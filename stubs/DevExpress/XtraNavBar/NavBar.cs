// Stand-in for DevExpress (DevExpress.XtraNavBar): NavBarControl as an explorer bar on a Panel. Groups are
// stacked caption bands (image, caption, expand sign) each followed, when expanded, by its control container
// (GroupClientHeight high) or its item links; a vertical scroll bar scrolls the whole. CalcHitInfo tells the
// group and part under a point; with group buttons shown a caption click expands or collapses the group.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, SmallIconsText, SmallIconsList, LargeIconsText, LargeIconsList, ControlContainer }
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }
    public enum SkinExplorerBarViewScrollStyle { Default, Buttons, ScrollBar }

    public class NavBarItem : Component
    {
        public NavBarItem() { }
        public NavBarItem(string caption) { Caption = caption; }
        public string Caption { get; set; } = "";
        public string Name { get; set; } = "";
        public Image SmallImage { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public event NavBarLinkEventHandler LinkClicked;
        internal void RaiseLinkClicked(NavBarItemLink link) { LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link)); }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
        public NavBarGroup Group { get; internal set; }
        public string Caption => Item.Caption;
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; }
    }
    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavLinkCollection : CollectionBase
    {
        readonly NavBarGroup group;
        internal NavLinkCollection(NavBarGroup group) { this.group = group; }
        public NavBarItemLink this[int index] => (NavBarItemLink)List[index];
        public NavBarItemLink Add(NavBarItem item) { var l = new NavBarItemLink(item) { Group = group }; List.Add(l); return l; }
        public void AddRange(NavBarItemLink[] links) { foreach (var l in links) { l.Group = group; List.Add(l); } }
        protected override void OnInsertComplete(int index, object value) { group.NavBar?.LayoutGroups(); }
        protected override void OnRemoveComplete(int index, object value) { group.NavBar?.LayoutGroups(); }
    }

    /// <summary>The panel that holds a ControlContainer group's controls.</summary>
    public class NavBarGroupControlContainer : Panel
    {
        public NavBarGroupControlContainer() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public NavBarGroup OwnerGroup { get; internal set; }
    }

    public class NavBarGroup : Component
    {
        bool expanded;
        int groupClientHeight = 100;
        string caption = "";
        NavBarGroupControlContainer container;

        public NavBarGroup() { ItemLinks = new NavLinkCollection(this); }
        public NavBarGroup(string caption) : this() { Caption = caption; }

        public NavBarControl NavBar { get; internal set; }
        public NavLinkCollection ItemLinks { get; }
        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public Image SmallImage { get; set; }
        public Size SmallImageSize { get; set; } = new Size(16, 16);
        public NavBarGroupStyle GroupStyle { get; set; }
        public bool Visible { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string Caption { get { return caption; } set { caption = value ?? ""; NavBar?.Invalidate(); } }
        public int GroupClientHeight { get { return groupClientHeight; } set { groupClientHeight = value; NavBar?.LayoutGroups(); } }

        public NavBarGroupControlContainer ControlContainer
        {
            get { return container; }
            set { container = value; if (value != null) value.OwnerGroup = this; NavBar?.LayoutGroups(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                expanded = value;
                NavBar?.LayoutGroups();
                NavBar?.RaiseGroupExpandedChanged(this);
            }
        }
    }

    public class NavBarGroupCollection : CollectionBase
    {
        readonly NavBarControl owner;
        internal NavBarGroupCollection(NavBarControl owner) { this.owner = owner; }
        public NavBarGroup this[int index] => (NavBarGroup)List[index];
        public NavBarGroup this[string caption] { get { foreach (NavBarGroup g in List) if (g.Caption == caption) return g; return null; } }
        public NavBarGroup Add() { var g = new NavBarGroup(); List.Add(g); return g; }
        public int Add(NavBarGroup group) { return List.Add(group); }
        public void AddRange(NavBarGroup[] groups) { foreach (var g in groups) List.Add(g); }
        protected override void OnInsertComplete(int index, object value) { ((NavBarGroup)value).NavBar = owner; owner.LayoutGroups(); }
        protected override void OnRemoveComplete(int index, object value) { ((NavBarGroup)value).NavBar = null; owner.LayoutGroups(); }
    }

    public class NavBarItemCollection : CollectionBase
    {
        public NavBarItem this[int index] => (NavBarItem)List[index];
        public int Add(NavBarItem item) { return List.Add(item); }
        public void AddRange(NavBarItem[] items) { foreach (var i in items) List.Add(i); }
    }

    public class NavBarHitInfo
    {
        public Point HitPoint { get; internal set; }
        public NavBarGroup Group { get; internal set; }
        public NavBarItemLink Link { get; internal set; }
        public bool InGroupCaption { get; internal set; }
        public bool InLink => Link != null;
    }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; } = 180;
    }

    public class NavBarViewInfo
    {
        internal NavBarViewInfo(VScrollBar bar) { ScrollBar = bar; }
        public VScrollBar ScrollBar { get; }
    }

    public class NavBarControl : Panel, ISupportInitialize
    {
        const int CaptionHeight = 26, LinkHeight = 22;
        readonly VScrollBar scroll = new VScrollBar { Dock = DockStyle.Right, Visible = false, SmallChange = 20 };
        readonly Dictionary<NavBarGroup, Rectangle> captions = new Dictionary<NavBarGroup, Rectangle>();
        readonly List<KeyValuePair<NavBarItemLink, Rectangle>> links = new List<KeyValuePair<NavBarItemLink, Rectangle>>();
        readonly NavBarViewInfo viewInfo;
        int initCount;

        public NavBarControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            Groups = new NavBarGroupCollection(this);
            viewInfo = new NavBarViewInfo(scroll);
            Controls.Add(scroll);
            scroll.ValueChanged += (s, e) => LayoutGroups();
            BackColor = SystemColors.Window;
        }

        public NavBarGroupCollection Groups { get; }
        public NavBarItemCollection Items { get; } = new NavBarItemCollection();
        public NavBarGroup ActiveGroup { get; set; }
        public bool ExplorerBarShowGroupButtons { get; set; } = true;
        public NavBarViewKind PaintStyleKind { get; set; }
        public string PaintStyleName { get; set; } = "";
        public SkinExplorerBarViewScrollStyle SkinExplorerBarViewScrollStyle { get; set; }
        public bool StoreDefaultPaintStyleName { get; set; }
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public event NavBarGroupEventHandler GroupExpanded;
        public event NavBarGroupEventHandler GroupCollapsed;
        public event NavBarLinkEventHandler LinkClicked;

        public NavBarViewInfo GetViewInfo() { return viewInfo; }

        internal void RaiseGroupExpandedChanged(NavBarGroup g)
        {
            if (g.Expanded) GroupExpanded?.Invoke(this, new NavBarGroupEventArgs(g));
            else GroupCollapsed?.Invoke(this, new NavBarGroupEventArgs(g));
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (--initCount <= 0) { initCount = 0; LayoutGroups(); } }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is NavBarGroupControlContainer) LayoutGroups();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutGroups(); }

        /// <summary>Places captions, expanded containers and links from the top, less the scroll offset.</summary>
        internal void LayoutGroups()
        {
            if (initCount > 0) return;
            captions.Clear();
            links.Clear();
            int width = ClientSize.Width - (scroll.Visible ? scroll.Width : 0);
            int y = -scroll.Value, total = 0;
            foreach (NavBarGroup g in Groups)
            {
                if (!g.Visible) { if (g.ControlContainer != null) g.ControlContainer.Visible = false; continue; }
                captions[g] = new Rectangle(2, y + 2, width - 4, CaptionHeight);
                y += CaptionHeight + 4;
                int client = 0;
                if (g.Expanded)
                {
                    if (g.GroupStyle == NavBarGroupStyle.ControlContainer && g.ControlContainer != null) client = g.GroupClientHeight;
                    else foreach (NavBarItemLink l in g.ItemLinks) { links.Add(new KeyValuePair<NavBarItemLink, Rectangle>(l, new Rectangle(10, y + client, width - 14, LinkHeight))); client += LinkHeight; }
                }
                if (g.ControlContainer != null)
                {
                    g.ControlContainer.Visible = g.Expanded && g.GroupStyle == NavBarGroupStyle.ControlContainer;
                    if (g.ControlContainer.Visible) g.ControlContainer.Bounds = new Rectangle(2, y, width - 4, client);
                }
                y += client;
                total = y + scroll.Value;
            }
            bool needScroll = total > ClientSize.Height;
            if (scroll.Visible != needScroll) { scroll.Visible = needScroll; if (!needScroll) scroll.Value = 0; }
            scroll.Maximum = Math.Max(0, total);
            scroll.LargeChange = Math.Max(1, ClientSize.Height);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var c in captions)
            {
                Rectangle r = c.Value;
                using (var b = new System.Drawing.Drawing2D.LinearGradientBrush(r, SystemColors.ControlLightLight, SystemColors.ControlDark, 90f))
                    e.Graphics.FillRectangle(b, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                int x = r.Left + 4;
                if (c.Key.SmallImage != null) { Size s = c.Key.SmallImageSize; e.Graphics.DrawImage(c.Key.SmallImage, new Rectangle(x, r.Top + (r.Height - s.Height) / 2, s.Width, s.Height)); x += s.Width + 4; }
                TextRenderer.DrawText(e.Graphics, c.Key.Caption, new Font(Font, FontStyle.Bold), new Rectangle(x, r.Top, r.Right - x - 20, r.Height), SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                TextRenderer.DrawText(e.Graphics, c.Key.Expanded ? "\u25B2" : "\u25BC", Font, new Rectangle(r.Right - 20, r.Top, 18, r.Height), SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            }
            foreach (var l in links)
            {
                int x = l.Value.Left;
                if (l.Key.Item.SmallImage != null) { e.Graphics.DrawImage(l.Key.Item.SmallImage, new Rectangle(x, l.Value.Top + 3, 16, 16)); x += 20; }
                TextRenderer.DrawText(e.Graphics, l.Key.Caption, Font, new Rectangle(x, l.Value.Top, l.Value.Right - x, l.Value.Height),
                    l.Key.Item.Enabled ? Color.RoyalBlue : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }

        /// <summary>The group, caption or link under a point.</summary>
        public NavBarHitInfo CalcHitInfo(Point point)
        {
            var hi = new NavBarHitInfo { HitPoint = point };
            foreach (var c in captions)
                if (c.Value.Contains(point)) { hi.Group = c.Key; hi.InGroupCaption = true; return hi; }
            foreach (var l in links)
                if (l.Value.Contains(point)) { hi.Link = l.Key; hi.Group = l.Key.Group; return hi; }
            foreach (NavBarGroup g in Groups)
                if (g.ControlContainer != null && g.ControlContainer.Visible && g.ControlContainer.Bounds.Contains(point)) hi.Group = g;
            return hi;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            NavBarHitInfo hi = CalcHitInfo(e.Location);
            if (hi.InGroupCaption && ExplorerBarShowGroupButtons) hi.Group.Expanded = !hi.Group.Expanded;
            else if (hi.InLink && hi.Link.Item.Enabled)
            {
                hi.Link.Item.RaiseLinkClicked(hi.Link);
                LinkClicked?.Invoke(this, new NavBarLinkEventArgs(hi.Link));
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (scroll.Visible) scroll.Value = Math.Max(0, Math.Min(scroll.Maximum - scroll.LargeChange + 1, scroll.Value - e.Delta / 4));
        }
    }
}
