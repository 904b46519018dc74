// Stand-in for DevExpress (DevExpress.XtraNavBar): NavBarControl as an explorer bar on a Panel. Groups are
// stacked caption bands (image, caption, expand sign) each followed, when expanded, by its control container
// (GroupClientHeight high); a vertical scroll bar scrolls the whole. CalcHitInfo tells the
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

    /// <summary>An item of a navigation bar (the forms name the type only).</summary>
    public class NavBarItem : Component
    {
        public string Caption { get; set; } = "";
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

        public NavBarGroup() { }
        public NavBarGroup(string caption) { Caption = caption; }

        public NavBarControl NavBar { get; internal set; }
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

    public class NavBarHitInfo
    {
        public Point HitPoint { get; internal set; }
        public NavBarGroup Group { get; internal set; }
        public bool InGroupCaption { get; internal set; }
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
        const int CaptionHeight = 26;
        readonly VScrollBar scroll = new VScrollBar { Dock = DockStyle.Right, Visible = false, SmallChange = 20 };
        readonly Dictionary<NavBarGroup, Rectangle> captions = new Dictionary<NavBarGroup, Rectangle>();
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
        public NavBarGroup ActiveGroup { get; set; }
        public bool ExplorerBarShowGroupButtons { get; set; } = true;
        public NavBarViewKind PaintStyleKind { get; set; }
        public string PaintStyleName { get; set; } = "";
        public SkinExplorerBarViewScrollStyle SkinExplorerBarViewScrollStyle { get; set; }
        public bool StoreDefaultPaintStyleName { get; set; }
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();


        public NavBarViewInfo GetViewInfo() { return viewInfo; }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (--initCount <= 0) { initCount = 0; LayoutGroups(); } }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is NavBarGroupControlContainer) LayoutGroups();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutGroups(); }

        /// <summary>Places captions and expanded containers from the top, less the scroll offset.</summary>
        internal void LayoutGroups()
        {
            if (initCount > 0) return;
            captions.Clear();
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
        }

        /// <summary>The group, caption or link under a point.</summary>
        public NavBarHitInfo CalcHitInfo(Point point)
        {
            var hi = new NavBarHitInfo { HitPoint = point };
            foreach (var c in captions)
                if (c.Value.Contains(point)) { hi.Group = c.Key; hi.InGroupCaption = true; return hi; }
            foreach (NavBarGroup g in Groups)
                if (g.ControlContainer != null && g.ControlContainer.Visible && g.ControlContainer.Bounds.Contains(point)) hi.Group = g;
            return hi;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            NavBarHitInfo hi = CalcHitInfo(e.Location);
            if (hi.InGroupCaption && ExplorerBarShowGroupButtons) hi.Group.Expanded = !hi.Group.Expanded;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (scroll.Visible) scroll.Value = Math.Max(0, Math.Min(scroll.Maximum - scroll.LargeChange + 1, scroll.Value - e.Delta / 4));
        }
    }
}
