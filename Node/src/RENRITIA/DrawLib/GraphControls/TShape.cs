using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Node;

namespace RENRITIA.DrawLib.GraphControls
{
    /// <summary>The owner of shapes: the control they are drawn on.</summary>
    public interface IRoot
    {
        TShapeCreator ShapeCreator { get; }
    }

    /// <summary>
    /// A shape with an ID. The constructor (IRoot, bool) is the one TShapeCreator calls; a shape
    /// made for reading gets no new ID, because Read supplies it.
    /// </summary>
    public class TShapeBase
    {
        private static int g_LastID;
        private readonly IRoot m_Root;
        public int ID;

        public TShapeBase(IRoot oRoot, bool bAllocID = true)
        {
            m_Root = oRoot;
            if (bAllocID) ID = System.Threading.Interlocked.Increment(ref g_LastID);
        }
        public IRoot Root { get { return m_Root; } }

        /// <summary>Write puts the type name first, which TShapeList.Read reads before it creates the shape.</summary>
        public virtual bool Read(BinaryReader rd, CReadArgs e)
        {
            ID = rd.ReadInt32();
            return true;
        }
        public virtual bool Write(BinaryWriter wt, CWriteArgs e)
        {
            wt.Write(GetType().FullName);
            wt.Write(ID);
            return true;
        }
    }

    /// <summary>A shape drawn on its root control, which hands it the control's paint, mouse and key events.</summary>
    public class TShape : TShapeBase
    {
        public Color ForeColor = Color.Black;
        public Color BackColor = Color.Transparent;
        public string Text = "";

        public TShape(IRoot oRoot, bool bAllocID = true) : base(oRoot, bAllocID) { }

        public virtual void Invalidate()
        {
            ControlBase c = Root as ControlBase;
            if (c != null) c.OnInvalidate();
        }
        public virtual void OnPaintBackgroud(object sender, TDrawArgs e)
        {
            if (BackColor.A != 0)
                using (Brush b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, e.DrawRectangleF);
        }
        public virtual void OnPaint(object sender, TDrawArgs e) { }
        public virtual void OnMouseDown(object sender, MouseEventArgs e) { }
        public virtual void OnMouseMove(object sender, MouseEventArgs e) { }
        public virtual void OnMouseUp(object sender, MouseEventArgs e) { }
        public virtual void OnMouseDoubleClick(object sender, MouseEventArgs e) { }
        public virtual void OnMouseWheel(object sender, MouseEventArgs e) { }
        public virtual void OnMouseEnter(object sender, EventArgs e) { }
        public virtual void OnMouseLeave(object sender, EventArgs e) { }
        public virtual void OnKeyDown(object sender, KeyEventArgs e) { }
    }

    public class TContainer : TShape
    {
        public TContainer(IRoot oRoot, bool bAllocID = true) : base(oRoot, bAllocID) { }
    }

    /// <summary>
    /// A control that draws the shapes attached to it, and hands them its mouse and key events.
    /// Between BeginUpdate and EndUpdate repaint requests are dropped.
    /// </summary>
    public class ControlBase : UserControl, IRoot
    {
        private readonly System.Collections.Generic.List<TShape> m_Shapes = new System.Collections.Generic.List<TShape>();
        private TShapeCreator m_ShapeCreator;
        private int m_UpdateCount;

        public ControlBase()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
        }
        public TShapeCreator ShapeCreator
        {
            get { return m_ShapeCreator ?? (m_ShapeCreator = new TShapeCreator(this)); }
        }
        public void AttachShape(TShape oShape)
        {
            if (!m_Shapes.Contains(oShape)) m_Shapes.Add(oShape);
            OnInvalidate();
        }
        public void BeginUpdate() { m_UpdateCount++; }
        public void EndUpdate(bool bRefresh = true)
        {
            if (m_UpdateCount > 0) m_UpdateCount--;
            if (bRefresh) OnInvalidate();
        }
        public bool IsUpdating() { return m_UpdateCount > 0; }
        public void OnInvalidate()
        {
            if (!IsUpdating()) Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TDrawArgs args = new TDrawArgs(e.Graphics, ClientRectangle, Font);
            foreach (TShape s in m_Shapes) { s.OnPaintBackgroud(this, args); s.OnPaint(this, args); }
        }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); foreach (TShape s in m_Shapes) s.OnMouseDown(this, e); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); foreach (TShape s in m_Shapes) s.OnMouseMove(this, e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); foreach (TShape s in m_Shapes) s.OnMouseUp(this, e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); foreach (TShape s in m_Shapes) s.OnMouseDoubleClick(this, e); }
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); foreach (TShape s in m_Shapes) s.OnMouseWheel(this, e); }
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); foreach (TShape s in m_Shapes) s.OnMouseEnter(this, e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); foreach (TShape s in m_Shapes) s.OnMouseLeave(this, e); }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); foreach (TShape s in m_Shapes) s.OnKeyDown(this, e); }
    }

    /// <summary>Off, On, Peak and Warning, each with the images CBulb shows; the parts' other spellings are aliases.</summary>
    public enum BulbState
    {
        Off, None = Off, none = Off, OFF = Off, gray = Off, Hollow = Off, Unknown = Off,
        On, ON = On, Green = On, GreenOn = On, ok = On, Ok = On, State1 = On,
        Peak, Red = Peak, Error = Peak, Fail = Peak,
        Warning
    }

    public static class ColorHelper
    {
        /// <summary>A lighter colour for a positive factor (towards white), a darker one for a negative.</summary>
        public static Color ChangeColor(Color c, float fCorrection)
        {
            Func<int, int> f = v => (int)(fCorrection < 0 ? v * (1 + fCorrection) : v + (255 - v) * fCorrection);
            return Color.FromArgb(c.A, f(c.R), f(c.G), f(c.B));
        }
    }

    /// <summary>The segments of a level bar, shaded from one colour to the other across the bar.</summary>
    public static class GraphHelper
    {
        public static void Draw3DVolumeRect(Graphics g, RectangleF rc, Color c1, Color c2) { Draw(g, rc, c1, c2, false, false); }
        public static void Draw3DVolumeTopRect(Graphics g, RectangleF rc, Color c1, Color c2) { Draw(g, rc, c1, c2, true, false); }
        public static void Draw3DVolumeButtomRect(Graphics g, RectangleF rc, Color c1, Color c2) { Draw(g, rc, c1, c2, false, true); }
        public static void Draw3DVolumeRoundRect(Graphics g, RectangleF rc, Color c1, Color c2) { Draw(g, rc, c1, c2, true, true); }

        private static void Draw(Graphics g, RectangleF rc, Color c1, Color c2, bool bRoundTop, bool bRoundBottom)
        {
            if (rc.Width <= 0 || rc.Height <= 0) return;
            float r = System.Math.Min(rc.Width, rc.Height) / 3;
            using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
            using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rc, c2, c1, 0f))
            {
                brush.SetBlendTriangularShape(0.5f);
                if (bRoundTop) { path.AddArc(rc.Left, rc.Top, 2 * r, 2 * r, 180, 90); path.AddArc(rc.Right - 2 * r, rc.Top, 2 * r, 2 * r, 270, 90); }
                else { path.AddLine(rc.Left, rc.Top, rc.Right, rc.Top); }
                if (bRoundBottom) { path.AddArc(rc.Right - 2 * r, rc.Bottom - 2 * r, 2 * r, 2 * r, 0, 90); path.AddArc(rc.Left, rc.Bottom - 2 * r, 2 * r, 2 * r, 90, 90); }
                else { path.AddLine(rc.Right, rc.Bottom, rc.Left, rc.Bottom); }
                path.CloseFigure();
                g.FillPath(brush, path);
            }
        }
    }
}
