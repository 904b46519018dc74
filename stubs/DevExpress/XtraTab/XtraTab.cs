// Stand-in for DevExpress (DevExpress.XtraTab and DevExpress.XtraTabbedMdi): XtraTabControl and XtraTabPage on
// TabControl/TabPage (header side, page width, images, SelectedPageChanged with the previous page, hit test),
// and XtraTabbedMdiManager, which shows a tab strip above the MDI client of its form: one XtraMdiTabPage per
// MDI child (filling the client, without border), selecting a tab activates the child, closing a child removes
// its page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    public enum TabOrientation { Default, Horizontal, Vertical }
    [Flags] public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }
    public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

    /// <summary>A control that shows tab headers.</summary>
    public interface IXtraTab
    {
        Control OwnerControl { get; }
    }

    public interface IXtraTabPage
    {
        string Text { get; }
        Image Image { get; }
        IXtraTab TabControl { get; }
    }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage, IXtraTabPage
    {
        Image image;
        public XtraTabPage() { Appearance.Header.Changed += (s, e) => Parent?.Invalidate(); }
        public XtraTabPage(string text) : this() { Text = text; }
        public PageAppearance Appearance { get; } = new PageAppearance();
        public Image Image { get { return image; } set { image = value; (Parent as XtraTabControl)?.UpdateImages(); } }
        public bool PageEnabled { get { return Enabled; } set { Enabled = value; } }

        XtraTabControl hiddenFrom;
        int hiddenIndex;
        /// <summary>False takes the page out of its tab control; true puts it back where it stood.</summary>
        public bool PageVisible
        {
            get { return hiddenFrom == null; }
            set
            {
                if (value == PageVisible) return;
                if (!value)
                {
                    if (!(Parent is XtraTabControl owner)) return;
                    hiddenFrom = owner;
                    hiddenIndex = owner.TabPages.IndexOf(this);
                    owner.TabPages.Remove(this);
                }
                else
                {
                    XtraTabControl owner = hiddenFrom;
                    hiddenFrom = null;
                    owner.TabPages.Insert(Math.Min(hiddenIndex, owner.TabPages.Count), this);
                }
            }
        }
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
        public DefaultBoolean ShowCloseButton { get; set; }
        public IXtraTab TabControl => Parent as XtraTabControl;
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabControl : TabControl, IXtraTab, ISupportInitialize
    {
        XtraTabPage previous;
        TabHeaderLocation headerLocation;
        int tabPageWidth;

        public XtraTabControl()
        {
            ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            ShowToolTips = true;
        }

        public Control OwnerControl => this;
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public TabOrientation HeaderOrientation { get; set; }
        public TabButtons HeaderButtons { get; set; }
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public TabHeaderLocation HeaderLocation
        {
            get { return headerLocation; }
            set
            {
                headerLocation = value;
                Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left
                    : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
            }
        }

        public int TabPageWidth
        {
            get { return tabPageWidth; }
            set
            {
                tabPageWidth = value;
                SizeMode = value > 0 ? TabSizeMode.Fixed : TabSizeMode.Normal;
                if (value > 0) ItemSize = new Size(value, ItemSize.Height > 0 ? ItemSize.Height : 20);
            }
        }

        DefaultBoolean showTabHeader = DefaultBoolean.Default;
        /// <summary>False hides the headers (flat zero-height items), leaving only the pages.</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return showTabHeader; }
            set
            {
                showTabHeader = value;
                bool hide = value == DefaultBoolean.False;
                base.Appearance = hide ? TabAppearance.FlatButtons : TabAppearance.Normal;
                SizeMode = hide ? TabSizeMode.Fixed : tabPageWidth > 0 ? TabSizeMode.Fixed : TabSizeMode.Normal;
                ItemSize = hide ? new Size(0, 1) : new Size(tabPageWidth, 20);
            }
        }

        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }

        public event TabPageChangedEventHandler SelectedPageChanged;


        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage page = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, page));
            previous = page;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            UpdateImages();
            if (previous == null) previous = SelectedTabPage;
        }

        /// <summary>Gives each page with an image its entry in the control's image list.</summary>
        internal void UpdateImages()
        {
            ImageList.Images.Clear();
            foreach (TabPage p in TabPages)
            {
                if (p is XtraTabPage x && x.Image != null)
                {
                    ImageList.Images.Add(x.Image);
                    p.ImageIndex = ImageList.Images.Count - 1;
                }
                else p.ImageIndex = -1;
            }
        }

        public BaseTabHitInfo CalcHitInfo(Point point)
        {
            var hi = new BaseTabHitInfo { HitPoint = point };
            for (int i = 0; i < TabCount; i++)
                if (GetTabRect(i).Contains(point)) hi.Page = TabPages[i] as XtraTabPage;
            return hi;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class BaseTabHitInfo
    {
        public IXtraTabPage Page { get; set; }
        public Point HitPoint { get; set; }
    }
}

namespace DevExpress.XtraTabbedMdi
{
    public class XtraMdiTabPage : IXtraTabPage
    {
        readonly XtraTabbedMdiManager manager;
        internal readonly TabPage Tab = new TabPage();
        Image image;

        internal XtraMdiTabPage(XtraTabbedMdiManager manager, Form child)
        {
            this.manager = manager;
            MdiChild = child;
            Tab.Text = child.Text;
            Tab.Tag = this;
        }

        public Form MdiChild { get; }
        public string Text { get { return Tab.Text; } set { Tab.Text = value; } }
        public string Tooltip { get { return Tab.ToolTipText; } set { Tab.ToolTipText = value; } }
        public Image Image { get { return image; } set { image = value; manager.UpdateImages(); } }
        public bool PageEnabled { get; set; } = true;
        public DefaultBoolean ShowCloseButton { get; set; }
        public IXtraTab TabControl => manager;
    }

    public class MdiTabPageEventArgs : EventArgs
    {
        public MdiTabPageEventArgs(XtraMdiTabPage page) { Page = page; }
        public XtraMdiTabPage Page { get; }
    }
    public delegate void MdiTabPageEventHandler(object sender, MdiTabPageEventArgs e);

    public class XtraMdiTabPageCollection : IEnumerable<XtraMdiTabPage>
    {
        readonly XtraTabbedMdiManager manager;
        internal readonly List<XtraMdiTabPage> List = new List<XtraMdiTabPage>();
        internal XtraMdiTabPageCollection(XtraTabbedMdiManager manager) { this.manager = manager; }
        public int Count => List.Count;
        public XtraMdiTabPage this[int index] => List[index];
        public XtraMdiTabPage this[Form child] => List.FirstOrDefault(p => p.MdiChild == child);
        public int IndexOf(XtraMdiTabPage page) { return List.IndexOf(page); }
        /// <summary>Closes every child form, which removes its page.</summary>
        public void Clear() { foreach (var p in List.ToArray()) p.MdiChild.Close(); }
        public IEnumerator<XtraMdiTabPage> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
    }

    public class XtraTabbedMdiManager : Component, ISupportInitialize, IXtraTab
    {
        Form mdiParent;
        MdiClient client;
        readonly TabControl strip = new TabControl { Dock = DockStyle.Top, Height = 24, ShowToolTips = true };
        XtraMdiTabPage selected;
        bool syncing;

        public XtraTabbedMdiManager()
        {
            Pages = new XtraMdiTabPageCollection(this);
            strip.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            strip.Visible = false;
            strip.SelectedIndexChanged += (s, e) =>
            {
                if (syncing) return;
                if (strip.SelectedTab?.Tag is XtraMdiTabPage p) SelectedPage = p;
            };
            strip.MouseUp += (s, e) => MouseUp?.Invoke(this, e);
            strip.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
            strip.MouseDoubleClick += (s, e) => { if (e.Button == MouseButtons.Middle) CalcHitInfoPage(e.Location)?.MdiChild.Close(); };
        }
        public XtraTabbedMdiManager(IContainer container) : this() { container?.Add(this); }

        public XtraMdiTabPageCollection Pages { get; }
        public Control OwnerControl => strip;
        public DevExpress.XtraBars.BarAndDockingController Controller { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public TabHeaderLocation HeaderLocation { get; set; }
        public TabButtons HeaderButtons { get; set; }
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }
        public DefaultBoolean ShowToolTips { get; set; }

        public event MdiTabPageEventHandler PageAdded;
        public event MdiTabPageEventHandler PageRemoved;
        public event EventHandler SelectedPageChanged;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseDown;

        /// <summary>The form whose MDI children get tabs.</summary>
        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent == value) return;
                if (mdiParent != null) { mdiParent.MdiChildActivate -= OnMdiChildActivate; mdiParent.Layout -= OnParentLayout; mdiParent.Controls.Remove(strip); }
                if (client != null) client.ControlAdded -= OnClientControlAdded;
                mdiParent = value;
                client = null;
                if (value == null) return;
                value.IsMdiContainer = true;
                client = value.Controls.OfType<MdiClient>().FirstOrDefault();
                value.MdiChildActivate += OnMdiChildActivate;
                value.Layout += OnParentLayout;
                if (client != null) client.ControlAdded += OnClientControlAdded;
                value.Controls.Add(strip);
                value.Controls.SetChildIndex(strip, 0);
                if (client != null) value.Controls.SetChildIndex(client, 0);
                foreach (Form child in value.MdiChildren) AddPage(child);
            }
        }

        public XtraMdiTabPage SelectedPage
        {
            get { return selected; }
            set
            {
                if (value == null || !Pages.List.Contains(value)) return;
                if (mdiParent?.ActiveMdiChild != value.MdiChild) value.MdiChild.Activate();
                Select(value);
            }
        }

        bool ordering;

        /// <summary>Keeps the tab strip docked right above the MDI client, inside panels docked later.</summary>
        void OnParentLayout(object sender, LayoutEventArgs e)
        {
            if (ordering || client == null || mdiParent == null) return;
            var controls = mdiParent.Controls;
            if (controls.GetChildIndex(strip) == controls.GetChildIndex(client) + 1) return;
            ordering = true;
            try
            {
                controls.SetChildIndex(strip, 0);
                controls.SetChildIndex(client, 0);
            }
            finally { ordering = false; }
        }

        void Select(XtraMdiTabPage page)
        {
            if (selected == page) return;
            selected = page;
            syncing = true;
            try { if (page != null) strip.SelectedTab = page.Tab; }
            finally { syncing = false; }
            SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnClientControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control is Form f) AddPage(f);
        }

        void AddPage(Form child)
        {
            if (Pages[child] != null) return;
            var page = new XtraMdiTabPage(this, child);
            Pages.List.Add(page);
            child.FormBorderStyle = FormBorderStyle.None;
            child.Dock = DockStyle.Fill;
            // A docked child that is also maximized resizes itself without end under Mono, so the
            // pages keep their children in the Normal state (the forms maximize them themselves).
            child.Resize += (s, e) => { if (child.WindowState == FormWindowState.Maximized) child.WindowState = FormWindowState.Normal; };
            child.TextChanged += (s, e) => page.Text = child.Text;
            child.FormClosed += (s, e) => RemovePage(page);
            syncing = true;
            try { strip.TabPages.Add(page.Tab); }
            finally { syncing = false; }
            strip.Visible = true;
            PageAdded?.Invoke(this, new MdiTabPageEventArgs(page));
            if (mdiParent?.ActiveMdiChild == child) Select(page);
        }

        void RemovePage(XtraMdiTabPage page)
        {
            if (!Pages.List.Remove(page)) return;
            syncing = true;
            try { strip.TabPages.Remove(page.Tab); }
            finally { syncing = false; }
            strip.Visible = Pages.Count > 0;
            if (selected == page) selected = null;
            PageRemoved?.Invoke(this, new MdiTabPageEventArgs(page));
            if (Pages.Count > 0 && mdiParent?.ActiveMdiChild != null) Select(Pages[mdiParent.ActiveMdiChild]);
            else if (Pages.Count == 0) SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnMdiChildActivate(object sender, EventArgs e)
        {
            Form child = mdiParent.ActiveMdiChild;
            if (child == null) return;
            child.BringToFront();
            XtraMdiTabPage page = Pages[child];
            if (page == null) { AddPage(child); page = Pages[child]; }
            Select(page);
        }

        internal void UpdateImages()
        {
            strip.ImageList.Images.Clear();
            foreach (var p in Pages.List)
            {
                if (p.Image != null) { strip.ImageList.Images.Add(p.Image); p.Tab.ImageIndex = strip.ImageList.Images.Count - 1; }
                else p.Tab.ImageIndex = -1;
            }
        }

        XtraMdiTabPage CalcHitInfoPage(Point point)
        {
            for (int i = 0; i < strip.TabCount; i++)
                if (strip.GetTabRect(i).Contains(point)) return strip.TabPages[i].Tag as XtraMdiTabPage;
            return null;
        }

        /// <summary>The page whose header is at a point of the tab strip.</summary>
        public BaseTabHitInfo CalcHitInfo(Point point) { return new BaseTabHitInfo { Page = CalcHitInfoPage(point), HitPoint = point }; }

        /// <summary>Applies the tab header margins of the active skin to the strip's height.</summary>
        public void LayoutChanged()
        {
            SkinElement header = TabSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel)[TabSkins.SkinTabHeader];
            strip.Padding = new Point(6 + header.ContentMargins.Left, 3 + (header.ContentMargins.Top + header.ContentMargins.Bottom) / 2);
            strip.Height = strip.Font.Height + 10 + header.ContentMargins.Top + header.ContentMargins.Bottom;
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing) { if (disposing) MdiParent = null; base.Dispose(disposing); }
    }
}
