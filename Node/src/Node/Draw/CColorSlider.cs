using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Node.Draw
{
    /// <summary>
    /// A track for one component of a colour: the track shows the colours the component runs
    /// through (from the current colour when Dynamic, else from the component alone), the cursor
    /// marks the current value, and a drag sets it.
    /// </summary>
    [DefaultEvent("ColorChanged")]
    class CColorSlider : Control
    {
        private CColor myColor = CColor.FromRgb(0, 0, 0);
        private CColorComponent myColorComponent;
        private Orientation myOrientation = Orientation.Horizontal;
        private bool myReversed, myDynamic, myDragging;
        private Color myCursorColor = System.Drawing.Color.Black, myTrackColor = System.Drawing.Color.Black;
        private Size myCursorSize = new Size(9, 7);

        public event EventHandler ColorChanged;
        public event EventHandler MouseScrollStart;
        public event EventHandler MouseScrollFinish;

        public CColorSlider()
        {
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        [Browsable(false)]
        public CColor Color
        {
            get { return myColor; }
            set
            {
                if (myColor.Equals(value)) return;
                myColor = value;
                Invalidate();
                if (ColorChanged != null) ColorChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>The component's value in the colour, 0 to 1.</summary>
        public float Value
        {
            get { return Get(myColor, myColorComponent); }
            set
            {
                CColor c = myColor;
                Set(ref c, myColorComponent, Math.Max(0f, Math.Min(1f, value)));
                Color = c;
            }
        }
        public CColorComponent ColorComponent { get { return myColorComponent; } set { myColorComponent = value; Invalidate(); } }
        public Orientation Orientation { get { return myOrientation; } set { myOrientation = value; Invalidate(); } }
        public bool Reversed { get { return myReversed; } set { myReversed = value; Invalidate(); } }
        public bool Dynamic { get { return myDynamic; } set { myDynamic = value; Invalidate(); } }
        public Color CursorColor { get { return myCursorColor; } set { myCursorColor = value; Invalidate(); } }
        public Color TrackColor { get { return myTrackColor; } set { myTrackColor = value; Invalidate(); } }
        public Size CursorSize { get { return myCursorSize; } set { myCursorSize = value; Invalidate(); } }

        private static float Get(CColor c, CColorComponent k)
        {
            switch (k)
            {
                case CColorComponent.RgbRed: return c.RgbRed;
                case CColorComponent.RgbGreen: return c.RgbGreen;
                case CColorComponent.RgbBlue: return c.RgbBlue;
                case CColorComponent.HsbBrightness: return c.HsbBrightness;
                case CColorComponent.HslLuminance: return c.HslLuminance;
                case CColorComponent.CmyCyan: return c.CmyCyan;
                case CColorComponent.CmyMagenta: return c.CmyMagenta;
                case CColorComponent.CmyYellow: return c.CmyYellow;
                case CColorComponent.CmykCyan: return c.CmykCyan;
                case CColorComponent.CmykMagenta: return c.CmykMagenta;
                case CColorComponent.CmykYellow: return c.CmykYellow;
                default: return c.CmykKey;
            }
        }
        private static void Set(ref CColor c, CColorComponent k, float v)
        {
            switch (k)
            {
                case CColorComponent.RgbRed: c.RgbRed = v; break;
                case CColorComponent.RgbGreen: c.RgbGreen = v; break;
                case CColorComponent.RgbBlue: c.RgbBlue = v; break;
                case CColorComponent.HsbBrightness: c.HsbBrightness = v; break;
                case CColorComponent.HslLuminance: c.HslLuminance = v; break;
                case CColorComponent.CmyCyan: c.CmyCyan = v; break;
                case CColorComponent.CmyMagenta: c.CmyMagenta = v; break;
                case CColorComponent.CmyYellow: c.CmyYellow = v; break;
                case CColorComponent.CmykCyan: c.CmykCyan = v; break;
                case CColorComponent.CmykMagenta: c.CmykMagenta = v; break;
                case CColorComponent.CmykYellow: c.CmykYellow = v; break;
                default: c.CmykKey = v; break;
            }
        }

        private bool Vertical { get { return myOrientation == Orientation.Vertical; } }
        /// <summary>The track, inset by half a cursor at each end and a cursor's depth on the cursor side.</summary>
        private Rectangle Track
        {
            get
            {
                int along = myCursorSize.Width / 2, depth = myCursorSize.Height;
                return Vertical ? new Rectangle(0, along, Math.Max(1, Width - depth), Math.Max(1, Height - 2 * along))
                                : new Rectangle(along, 0, Math.Max(1, Width - 2 * along), Math.Max(1, Height - depth));
            }
        }
        private float FractionAt(Point p)
        {
            Rectangle t = Track;
            float f = Vertical ? (float)(p.Y - t.Top) / t.Height : (float)(p.X - t.Left) / t.Width;
            return myReversed ? 1 - f : f;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle t = Track;
            bool cmy = myColorComponent >= CColorComponent.CmyCyan;
            CColor c = myDynamic ? myColor : (cmy ? CColor.FromRgb(1, 1, 1) : CColor.FromRgb(0, 0, 0));
            int n = Vertical ? t.Height : t.Width;
            for (int i = 0; i < n; i++)
            {
                float f = (float)i / Math.Max(1, n - 1);
                Set(ref c, myColorComponent, myReversed ? 1 - f : f);
                using (Pen p = new Pen(c.Color))
                {
                    if (Vertical) e.Graphics.DrawLine(p, t.Left, t.Top + i, t.Right - 1, t.Top + i);
                    else e.Graphics.DrawLine(p, t.Left + i, t.Top, t.Left + i, t.Bottom - 1);
                }
            }
            using (Pen p = new Pen(myTrackColor)) e.Graphics.DrawRectangle(p, t.X, t.Y, t.Width - 1, t.Height - 1);

            float v = myReversed ? 1 - Value : Value;
            int at = (int)((Vertical ? t.Top : t.Left) + v * (n - 1)), half = myCursorSize.Width / 2;
            Point[] tri = Vertical
                ? new[] { new Point(t.Right, at), new Point(t.Right + myCursorSize.Height, at - half), new Point(t.Right + myCursorSize.Height, at + half) }
                : new[] { new Point(at, t.Bottom), new Point(at - half, t.Bottom + myCursorSize.Height), new Point(at + half, t.Bottom + myCursorSize.Height) };
            using (Brush b = new SolidBrush(myCursorColor)) e.Graphics.FillPolygon(b, tri);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            myDragging = true;
            if (MouseScrollStart != null) MouseScrollStart(this, EventArgs.Empty);
            Value = FractionAt(e.Location);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (myDragging) Value = FractionAt(e.Location);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!myDragging || e.Button != MouseButtons.Left) return;
            myDragging = false;
            Value = FractionAt(e.Location);
            if (MouseScrollFinish != null) MouseScrollFinish(this, EventArgs.Empty);
        }
    }

    /// <summary>A swatch of a colour: one half opaque, the other as drawn over a checkerboard, so its alpha shows.</summary>
    class CColorPreview : Control
    {
        private Color myColor = System.Drawing.Color.Transparent;
        private Orientation myOrientation = Orientation.Horizontal;

        public CColorPreview()
        {
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }
        public Color Color { get { return myColor; } set { myColor = value; Invalidate(); } }
        public Orientation Orientation { get { return myOrientation; } set { myOrientation = value; Invalidate(); } }
        public BorderStyle BorderStyle { get { return myBorderStyle; } set { myBorderStyle = value; Invalidate(); } }
        private BorderStyle myBorderStyle = BorderStyle.None;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle all = ClientRectangle;
            Rectangle checker = myOrientation == Orientation.Horizontal
                ? new Rectangle(all.Width / 2, 0, all.Width - all.Width / 2, all.Height)
                : new Rectangle(0, all.Height / 2, all.Width, all.Height - all.Height / 2);
            using (Brush fore = new SolidBrush(ForeColor))
                for (int x = checker.Left; x < checker.Right; x += 4)
                    for (int y = checker.Top; y < checker.Bottom; y += 4)
                        if (((x - checker.Left) / 4 + (y - checker.Top) / 4) % 2 == 0) e.Graphics.FillRectangle(fore, x, y, 4, 4);
            using (Brush b = new SolidBrush(myColor)) e.Graphics.FillRectangle(b, checker);
            using (Brush b = new SolidBrush(System.Drawing.Color.FromArgb(255, myColor))) e.Graphics.FillRectangle(b, all.X, all.Y, all.Width - checker.Width * (myOrientation == Orientation.Horizontal ? 1 : 0), all.Height - checker.Height * (myOrientation == Orientation.Vertical ? 1 : 0));
            if (myBorderStyle != BorderStyle.None) ControlPaint.DrawBorder(e.Graphics, all, ForeColor, ButtonBorderStyle.Solid);
        }
    }

    /// <summary>
    /// Picks a solid colour: the colour models on the first tab, and the basic, web and system
    /// palettes (sorted by hue) on tabs that are filled when first shown.
    /// </summary>
    class CColorSolidPanel : UserControl
    {
        private readonly CColorModelPanel myModelPanel = new CColorModelPanel();
        private readonly TabControl myTabs = new TabControl();
        private bool mySetting;

        public event EventHandler ColorChanged;
        public event EventHandler MouseScrollStart;
        public event EventHandler MouseScrollFinish;

        public CColorSolidPanel()
        {
            myTabs.Dock = DockStyle.Fill;
            TabPage models = new TabPage("Models");
            myModelPanel.Dock = DockStyle.Fill;
            models.Controls.Add(myModelPanel);
            myTabs.TabPages.Add(models);
            AddPalette("Basic", CColorCollection.BasicPalette);
            AddPalette("Web", CColorCollection.NonSystemPalette);
            AddPalette("System", CColorCollection.SystemPalette);
            Controls.Add(myTabs);
            myModelPanel.ColorChanged += (s, e) => { if (!mySetting && ColorChanged != null) ColorChanged(this, e); };
            myModelPanel.MouseScrollStart += (s, e) => { if (MouseScrollStart != null) MouseScrollStart(this, e); };
            myModelPanel.MouseScrollFinish += (s, e) => { if (MouseScrollFinish != null) MouseScrollFinish(this, e); };
        }

        [Browsable(false)]
        public CColor Color
        {
            get { return myModelPanel.Color; }
            set
            {
                mySetting = true;
                try { myModelPanel.Color = value; }
                finally { mySetting = false; }
            }
        }

        private void AddPalette(string sName, CColorCollection oPalette)
        {
            DelayedTabPage page = new DelayedTabPage();
            page.Text = sName;
            myTabs.TabPages.Add(page); // before Init: the page fills itself once it has a parent
            page.Init = () =>
            {
                ListBox list = new ListBox { Dock = DockStyle.Fill, DrawMode = DrawMode.OwnerDrawFixed, IntegralHeight = false };
                foreach (CColor c in oPalette.GetSortedColors(new CColorHsbComparer())) list.Items.Add(c);
                list.DrawItem += (s, e) =>
                {
                    if (e.Index < 0) return;
                    e.DrawBackground();
                    CColor c = (CColor)list.Items[e.Index];
                    string name = NameOf(oPalette, c);
                    using (Brush b = new SolidBrush(c.Color)) e.Graphics.FillRectangle(b, e.Bounds.X + 2, e.Bounds.Y + 1, 24, e.Bounds.Height - 2);
                    using (Brush t = new SolidBrush(e.ForeColor)) e.Graphics.DrawString(name, e.Font, t, e.Bounds.X + 30, e.Bounds.Y);
                };
                list.SelectedIndexChanged += (s, e) =>
                {
                    if (list.SelectedItem is CColor) { myModelPanel.Color = (CColor)list.SelectedItem; }
                };
                return list;
            };
        }

        private static string NameOf(CColorCollection oPalette, CColor c)
        {
            System.Collections.Generic.IEnumerator<string> names = oPalette.GetNames(c);
            return names.MoveNext() ? names.Current : c.ToHex();
        }
    }
}
