// Stand-in for DevExpress (DevExpress.XtraBars.Docking): DockManager, DockPanel (a Panel with a caption bar,
// docked to a side of the form beside a Splitter, floating in a tool window, hidden, or auto-hidden),
// ControlContainer, AutoHideContainer (a strip of tabs that slide their panels out), the Sizing and Docking
// events and layout save/restore. The caption's buttons and menu dock, float, auto-hide and close a panel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockPanelOptions
    {
        public bool AllowDockAsTabbedDocument { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool FloatOnDblClick { get; set; } = true;
    }

    public class DockingOptions
    {
        public bool HideImmediatelyOnAutoHide { get; set; }
        public bool ShowCaptionImage { get; set; }
    }

    public class SizingEventArgs : CancelEventArgs
    {
        public SizingEventArgs(DockPanel panel, Size newSize) { Panel = panel; NewSize = newSize; }
        public DockPanel Panel { get; }
        public Size NewSize { get; }
    }
    public delegate void SizingEventHandler(object sender, SizingEventArgs e);

    public class DockingEventArgs : CancelEventArgs
    {
        public DockingEventArgs(DockPanel panel, DockPanel targetPanel, DockingStyle dock) { Panel = panel; TargetPanel = targetPanel; Dock = dock; }
        public DockPanel Panel { get; }
        public DockPanel TargetPanel { get; }
        public DockingStyle Dock { get; }
    }
    public delegate void DockingEventHandler(object sender, DockingEventArgs e);

    /// <summary>The client area of a dock panel; the panel's controls go here.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
        public DockPanel Panel => Parent as DockPanel;
    }

    public class DockPanel : Panel
    {
        readonly Panel header = new Panel { Dock = DockStyle.Top, Height = 20 };
        readonly Label caption = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        readonly Button closeButton = new Button { Dock = DockStyle.Right, Width = 20, Text = "\u00D7", FlatStyle = FlatStyle.Flat, TabStop = false };
        readonly Button pinButton = new Button { Dock = DockStyle.Right, Width = 20, Text = "\u25A1", FlatStyle = FlatStyle.Flat, TabStop = false };
        DockingStyle dock = DockingStyle.Left;
        DockVisibility visibility = DockVisibility.Visible;
        Splitter splitter;
        Form floatForm;
        Image image;
        internal bool SlidOut;

        public DockPanel()
        {
            closeButton.FlatAppearance.BorderSize = 0;
            pinButton.FlatAppearance.BorderSize = 0;
            header.BackColor = SystemColors.ActiveCaption;
            caption.ForeColor = SystemColors.ActiveCaptionText;
            header.Controls.Add(caption);
            header.Controls.Add(pinButton);
            header.Controls.Add(closeButton);
            Controls.Add(header);
            closeButton.Click += (s, e) => Close();
            pinButton.Click += (s, e) => Visibility = visibility == DockVisibility.AutoHide ? DockVisibility.Visible : DockVisibility.AutoHide;
            caption.DoubleClick += (s, e) => { if (Options.FloatOnDblClick && Options.AllowFloating) DockTo(dock == DockingStyle.Float ? SavedDock : DockingStyle.Float); };
            caption.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowCaptionMenu(e.Location); };
            Size = new Size(200, 200);
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public DockManager DockManager { get; internal set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ControlContainer ControlContainer => Controls.OfType<ControlContainer>().FirstOrDefault();
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Guid ID { get; set; } = Guid.NewGuid();
        public Size FloatSize { get; set; } = new Size(250, 300);
        public Point FloatLocation { get; set; }
        public bool FloatVertical { get; set; }
        public Size OriginalSize { get; set; }
        public DockingStyle SavedDock { get; set; } = DockingStyle.Left;
        public int SavedIndex { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public string Hint { get; set; } = "";
        public Image Image { get { return image; } set { image = value; caption.Image = value; caption.ImageAlign = ContentAlignment.MiddleLeft; } }

        public override string Text { get { return base.Text; } set { base.Text = value; caption.Text = (image != null ? "     " : "") + value; if (floatForm != null) floatForm.Text = value; Parent?.Invalidate(); } }

        /// <summary>The side the panel is docked to, or Float.</summary>
        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                if (value != DockingStyle.Float) SavedDock = value;
                Place();
            }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility == value) return;
                visibility = value;
                Place();
            }
        }

        public bool IsActive => ContainsFocus;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer c) { c.Dock = DockStyle.Fill; c.BringToFront(); }
        }

        /// <summary>Shows the panel: an auto-hidden one slides out, a hidden one becomes visible.</summary>
        public new void Show()
        {
            if (visibility == DockVisibility.AutoHide) DockManager?.SlideOut(this);
            else Visibility = DockVisibility.Visible;
        }

        public new void Hide()
        {
            if (visibility == DockVisibility.AutoHide) DockManager?.SlideIn(this);
            else Visibility = DockVisibility.Hidden;
        }

        public void Close()
        {
            if (visibility == DockVisibility.AutoHide) DockManager?.SlideIn(this);
            Visibility = DockVisibility.Hidden;
        }

        /// <summary>Docks the panel to a side (or floats it), as the user's choice would; Docking may refuse it.</summary>
        public void DockTo(DockingStyle style)
        {
            var e = new DockingEventArgs(this, null, style);
            DockManager?.RaiseDocking(e);
            if (e.Cancel) return;
            if (visibility == DockVisibility.AutoHide) DockManager?.SlideIn(this);
            visibility = DockVisibility.Visible;
            Dock = style;
        }


        void ShowCaptionMenu(Point p)
        {
            var menu = new DXPopupMenu();
            if (Options.AllowFloating) menu.Items.Add(new DXMenuItem("Float", (s, e) => DockTo(DockingStyle.Float)));
            foreach (var side in new[] { DockingStyle.Left, DockingStyle.Right, DockingStyle.Top, DockingStyle.Bottom })
            {
                DockingStyle d = side;
                menu.Items.Add(new DXMenuItem("Dock " + d, (s, e) => DockTo(d)));
            }
            if (Options.ShowAutoHideButton) menu.Items.Add(new DXMenuItem("Auto Hide", (s, e) => Visibility = DockVisibility.AutoHide) { BeginGroup = true });
            if (Options.ShowCloseButton) menu.Items.Add(new DXMenuItem("Close", (s, e) => Close()));
            menu.ShowPopup(caption, p);
        }

        static DockStyle ToDockStyle(DockingStyle d)
        {
            switch (d)
            {
                case DockingStyle.Top: return DockStyle.Top;
                case DockingStyle.Bottom: return DockStyle.Bottom;
                case DockingStyle.Right: return DockStyle.Right;
                case DockingStyle.Fill: return DockStyle.Fill;
                default: return DockStyle.Left;
            }
        }

        bool Vertical => dock == DockingStyle.Top || dock == DockingStyle.Bottom;

        /// <summary>Puts the panel where its Dock and Visibility say: on the form beside a splitter, in a float window, or away.</summary>
        internal void Place()
        {
            Form form = DockManager?.Form as Form;
            if (form == null || DockManager.IsLoading) return;
            closeButton.Visible = Options.ShowCloseButton;
            pinButton.Visible = Options.ShowAutoHideButton && dock != DockingStyle.Float;
            pinButton.Text = visibility == DockVisibility.AutoHide ? "\u25A1" : "\u25A0";
            if (visibility != DockVisibility.AutoHide) DockManager.RemoveFromAutoHide(this);
            if (splitter != null) { splitter.Parent?.Controls.Remove(splitter); splitter.Dispose(); splitter = null; }
            if (visibility == DockVisibility.Hidden)
            {
                floatForm?.Hide();
                base.Visible = false;
                return;
            }
            if (visibility == DockVisibility.AutoHide)
            {
                floatForm?.Hide();
                DockManager.AddToAutoHide(this);
                return;
            }
            if (dock == DockingStyle.Float)
            {
                if (floatForm == null || floatForm.IsDisposed)
                {
                    floatForm = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual };
                    floatForm.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Close(); } };
                }
                floatForm.Text = Text;
                floatForm.Location = FloatLocation.IsEmpty ? new Point(form.Left + 100, form.Top + 100) : FloatLocation;
                floatForm.ClientSize = FloatSize;
                base.Dock = DockStyle.Fill;
                if (Parent != floatForm) { Parent?.Controls.Remove(this); floatForm.Controls.Add(this); }
                base.Visible = true;
                if (!floatForm.Visible) floatForm.Show(form);
                return;
            }
            floatForm?.Hide();
            if (Parent != form) { Parent?.Controls.Remove(this); form.Controls.Add(this); }
            base.Dock = ToDockStyle(dock);
            base.Visible = true;
            if (dock != DockingStyle.Fill)
            {
                splitter = new Splitter { Dock = base.Dock, MinSize = 20 };
                Size before = Size;
                splitter.SplitterMoving += (s, e) => before = Size;
                splitter.SplitterMoved += (s, e) =>
                {
                    var args = new SizingEventArgs(this, Size);
                    DockManager.RaiseSizing(args);
                    if (args.Cancel) Size = before;
                };
                form.Controls.Add(splitter);
            }
            DockManager.ArrangeZOrder(this, splitter);
        }
    }

    /// <summary>A strip on one side of the form with a tab per auto-hidden panel; a tab slides its panel out.</summary>
    public class AutoHideContainer : Panel
    {
        public AutoHideContainer() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }
        public DockManager DockManager { get; internal set; }
        internal List<DockPanel> Panels => Controls.OfType<DockPanel>().ToList();
        bool Vertical => Dock == DockStyle.Left || Dock == DockStyle.Right;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DockPanel p) { p.Visible = false; Invalidate(); }
        }
        protected override void OnControlRemoved(ControlEventArgs e) { base.OnControlRemoved(e); Invalidate(); }

        IEnumerable<KeyValuePair<DockPanel, Rectangle>> Tabs()
        {
            int pos = 2;
            foreach (var p in DockManager?.AutoHidePanels(this) ?? Panels)
            {
                int len = TextRenderer.MeasureText(p.Text, Font).Width + 16;
                yield return new KeyValuePair<DockPanel, Rectangle>(p, Vertical ? new Rectangle(2, pos, Width - 4, len) : new Rectangle(pos, 2, len, Height - 4));
                pos += len + 2;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var tab in Tabs())
            {
                Rectangle r = tab.Value;
                e.Graphics.FillRectangle(tab.Key.SlidOut ? SystemBrushes.ControlLight : SystemBrushes.Control, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                if (Vertical)
                {
                    var state = e.Graphics.Save();
                    e.Graphics.TranslateTransform(r.Right - 2, r.Top + 4);
                    e.Graphics.RotateTransform(90);
                    e.Graphics.DrawString(tab.Key.Text, Font, SystemBrushes.ControlText, 0, 0);
                    e.Graphics.Restore(state);
                }
                else TextRenderer.DrawText(e.Graphics, tab.Key.Text, Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (var tab in Tabs())
                if (tab.Value.Contains(e.Location))
                {
                    if (tab.Key.SlidOut) DockManager?.SlideIn(tab.Key); else DockManager?.SlideOut(tab.Key);
                    return;
                }
        }
    }

    public class DockPanelCollection : CollectionBase
    {
        public DockPanel this[int index] => (DockPanel)List[index];
        public DockPanel this[string name] { get { foreach (DockPanel p in List) if (p.Name == name) return p; return null; } }
        public int Add(DockPanel panel) { return List.Contains(panel) ? List.IndexOf(panel) : List.Add(panel); }
        public void AddRange(DockPanel[] panels) { foreach (var p in panels) Add(p); }
        public bool Contains(DockPanel panel) { return List.Contains(panel); }
        public void Remove(DockPanel panel) { List.Remove(panel); }
    }

    public class AutoHideContainerCollection : CollectionBase
    {
        public AutoHideContainer this[int index] => (AutoHideContainer)List[index];
        public int Add(AutoHideContainer c) { return List.Add(c); }
        public void AddRange(AutoHideContainer[] containers) { foreach (var c in containers) List.Add(c); }
    }

    public class DockManager : Component, ISupportInitialize
    {
        Control form;
        int initCount;
        readonly Dictionary<DockPanel, AutoHideContainer> autoHidden = new Dictionary<DockPanel, AutoHideContainer>();

        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }

        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
        public DockPanelCollection HiddenPanels { get; } = new DockPanelCollection();
        public AutoHideContainerCollection AutoHideContainers { get; } = new AutoHideContainerCollection();
        public List<string> TopZIndexControls { get; } = new List<string>();
        public DockingOptions DockingOptions { get; } = new DockingOptions();
        public BarAndDockingController Controller { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public bool AllowGlyphSkinning { get; set; }
        public int AutoHideSpeed { get; set; } = 1;
        public int DockModeVS2005FadeFramesCount { get; set; }
        public int DockModeVS2005FadeSpeed { get; set; }
        internal bool IsLoading => initCount > 0;

        /// <summary>Every panel: root, hidden and auto-hidden.</summary>
        public DockPanel[] Panels => RootPanels.Cast<DockPanel>().Concat(HiddenPanels.Cast<DockPanel>())
            .Concat(AutoHideContainers.Cast<AutoHideContainer>().SelectMany(c => c.Panels)).Concat(autoHidden.Keys).Distinct().ToArray();

        public Control Form { get { return form; } set { form = value; PlaceAll(); } }

        public event SizingEventHandler Sizing;
        public event DockingEventHandler Docking;

        internal void RaiseSizing(SizingEventArgs e) { Sizing?.Invoke(this, e); }
        internal void RaiseDocking(DockingEventArgs e) { Docking?.Invoke(this, e); }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (--initCount <= 0) { initCount = 0; PlaceAll(); } }

        void PlaceAll()
        {
            if (initCount > 0 || form == null) return;
            foreach (AutoHideContainer c in AutoHideContainers) c.DockManager = this;
            foreach (DockPanel p in Panels) p.DockManager = this;
            foreach (DockPanel p in Panels) p.Place();
        }

        internal IEnumerable<DockPanel> AutoHidePanels(AutoHideContainer c)
        {
            return Panels.Where(p => p.Visibility == DockVisibility.AutoHide && ContainerFor(p) == c);
        }

        static DockStyle SideOf(DockPanel p)
        {
            switch (p.SavedDock)
            {
                case DockingStyle.Top: return DockStyle.Top;
                case DockingStyle.Bottom: return DockStyle.Bottom;
                case DockingStyle.Left: return DockStyle.Left;
                default: return DockStyle.Right;
            }
        }

        /// <summary>The auto-hide strip of the panel's side, made when the form has none.</summary>
        AutoHideContainer ContainerFor(DockPanel p)
        {
            if (autoHidden.TryGetValue(p, out var known)) return known;
            DockStyle side = SideOf(p);
            var c = AutoHideContainers.Cast<AutoHideContainer>().FirstOrDefault(x => x.Dock == side);
            if (c == null && form != null)
            {
                c = new AutoHideContainer { Dock = side, DockManager = this, BackColor = SystemColors.Control };
                if (side == DockStyle.Left || side == DockStyle.Right) c.Width = 24; else c.Height = 22;
                AutoHideContainers.Add(c);
                form.Controls.Add(c);
                ArrangeZOrder(c, null);
            }
            return c;
        }

        internal void AddToAutoHide(DockPanel p)
        {
            AutoHideContainer c = ContainerFor(p);
            if (c == null) return;
            autoHidden[p] = c;
            if (!p.SlidOut && p.Parent != c) { p.Parent?.Controls.Remove(p); c.Controls.Add(p); }
            p.Visible = p.SlidOut;
            c.Visible = true;
            c.Invalidate();
        }

        internal void RemoveFromAutoHide(DockPanel p)
        {
            if (!autoHidden.TryGetValue(p, out var c)) return;
            p.SlidOut = false;
            autoHidden.Remove(p);
            if (p.Parent == c) c.Controls.Remove(p);
            c.Invalidate();
        }

        /// <summary>Shows an auto-hidden panel over the form next to its strip until it loses focus.</summary>
        internal void SlideOut(DockPanel p)
        {
            if (!autoHidden.TryGetValue(p, out var c) || form == null) return;
            foreach (var other in autoHidden.Keys.Where(x => x.SlidOut && x != p).ToList()) SlideIn(other);
            Size size = p.OriginalSize.IsEmpty ? new Size(250, 250) : p.OriginalSize;
            c.Controls.Remove(p);
            form.Controls.Add(p);
            p.SlidOut = true;
            ((Control)p).Dock = DockStyle.None;
            Rectangle r = c.Bounds;
            switch (c.Dock)
            {
                case DockStyle.Right: p.Bounds = new Rectangle(r.Left - size.Width, r.Top, size.Width, r.Height); break;
                case DockStyle.Left: p.Bounds = new Rectangle(r.Right, r.Top, size.Width, r.Height); break;
                case DockStyle.Bottom: p.Bounds = new Rectangle(r.Left, r.Top - size.Height, r.Width, size.Height); break;
                default: p.Bounds = new Rectangle(r.Left, r.Bottom, r.Width, size.Height); break;
            }
            p.Visible = true;
            p.BringToFront();
            p.Focus();
            EventHandler leave = null;
            leave = (s, e) => { p.Leave -= leave; if (p.SlidOut) SlideIn(p); };
            p.Leave += leave;
            c.Invalidate();
        }

        internal void SlideIn(DockPanel p)
        {
            if (!p.SlidOut || !autoHidden.TryGetValue(p, out var c)) return;
            p.SlidOut = false;
            p.Visible = false;
            p.Parent?.Controls.Remove(p);
            c.Controls.Add(p);
            c.Invalidate();
        }

        /// <summary>Keeps docking order: bar dock controls outermost, then auto-hide strips, then panels and splitters, fill controls innermost.</summary>
        internal void ArrangeZOrder(Control panel, Control splitter)
        {
            if (form == null) return;
            form.Controls.SetChildIndex(panel, 0);
            if (splitter != null) form.Controls.SetChildIndex(splitter, 0);
            foreach (Control c in form.Controls.Cast<Control>().Where(c => c.Dock == DockStyle.Fill || c is MdiClient).ToList()) form.Controls.SetChildIndex(c, 0);
            foreach (Control c in form.Controls.Cast<Control>().Where(c => c is AutoHideContainer).ToList()) form.Controls.SetChildIndex(c, form.Controls.Count - 1);
            foreach (Control c in form.Controls.Cast<Control>().Where(c => c is BarDockControl).ToList()) form.Controls.SetChildIndex(c, form.Controls.Count - 1);
        }

        internal XElement SaveLayout()
        {
            var root = new XElement("Docking");
            foreach (DockPanel p in Panels)
                root.Add(new XElement("Panel", new XAttribute("Name", p.Name), new XAttribute("Dock", p.Dock), new XAttribute("Visibility", p.Visibility),
                    new XAttribute("Width", p.Width), new XAttribute("Height", p.Height)));
            return root;
        }

        internal void RestoreLayout(XElement root)
        {
            foreach (var x in root.Elements("Panel"))
            {
                DockPanel p = Panels.FirstOrDefault(q => q.Name == (string)x.Attribute("Name"));
                if (p == null) continue;
                p.Size = new Size((int)x.Attribute("Width"), (int)x.Attribute("Height"));
                p.Dock = (DockingStyle)Enum.Parse(typeof(DockingStyle), (string)x.Attribute("Dock"));
                p.Visibility = (DockVisibility)Enum.Parse(typeof(DockVisibility), (string)x.Attribute("Visibility"));
            }
        }

        public void SaveLayoutToXml(string path) { SaveLayout().Save(path); }
        public void RestoreLayoutFromXml(string path) { RestoreLayout(XElement.Load(path)); }
    }
}
