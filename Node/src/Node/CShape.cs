using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Node {
  /// <summary>The brush settings of a shape, and the Brush made from them for given bounds.</summary>
  [Serializable]
  internal class CBrushInfo {
    public CBrushStyle Style = CBrushStyle.None;
    public Color Color = Color.White, ForeColor = Color.Black, MidColor = Color.Gray;
    public PointF Point = new PointF(0.5f, 0.5f), StartPoint = new PointF(0, 0);
    public float MidFraction = 0.5f;
    public SizeF FocusScales = new SizeF(0, 0);
    [NonSerialized] public Brush Custom;

    public CBrushInfo Clone() { CBrushInfo b = (CBrushInfo)MemberwiseClone(); return b; }

    /// <summary>Takes the style and colours of a solid or hatch brush; other brushes are kept as given.</summary>
    public void SetBrush(Brush b) {
      Custom = null;
      if (b == null) Style = CBrushStyle.None;
      else if (b is SolidBrush) { Style = CBrushStyle.Solid; Color = ((SolidBrush)b).Color; }
      else if (b is HatchBrush) {
        HatchBrush h = (HatchBrush)b;
        Style = CShape.ToBrushStyle(h.HatchStyle); ForeColor = h.ForegroundColor; Color = h.BackgroundColor;
      } else { Style = CBrushStyle.Solid; Custom = b; }
    }

    public Brush MakeBrush(RectangleF r, GraphicsPath path) {
      if (Custom != null) return Custom;
      if (Style == CBrushStyle.None) return null;
      if (Style == CBrushStyle.Solid) return new SolidBrush(Color);
      if (Style >= CBrushStyle.Hatch) return new HatchBrush(CShape.ToHatchStyle(Style), ForeColor, Color);
      if (r.Width < 1) r.Width = 1;
      if (r.Height < 1) r.Height = 1;
      if (Style == CBrushStyle.ShapeSimpleGradient || Style == CBrushStyle.ShapeHighlightGradient) {
        GraphicsPath p = path != null && path.PointCount > 2 ? path : RectPath(r);
        PathGradientBrush pb = new PathGradientBrush(p);
        pb.CenterColor = ForeColor;
        pb.SurroundColors = new Color[] { Color };
        if (Style == CBrushStyle.ShapeHighlightGradient) {
          pb.CenterPoint = new PointF(r.X + r.Width * Point.X, r.Y + r.Height * Point.Y);
          pb.FocusScales = new PointF(FocusScales.Width, FocusScales.Height);
        }
        return pb;
      }
      LinearGradientMode mode;
      switch (Style) {
        case CBrushStyle.SimpleGradientHorizontal: case CBrushStyle.MiddleGradientHorizontal: mode = LinearGradientMode.Horizontal; break;
        case CBrushStyle.SimpleGradientForwardDiagonal: case CBrushStyle.MiddleGradientForwardDiagonal: mode = LinearGradientMode.ForwardDiagonal; break;
        case CBrushStyle.SimpleGradientBackwardDiagonal: case CBrushStyle.MiddleGradientBackwardDiagonal: mode = LinearGradientMode.BackwardDiagonal; break;
        default: mode = LinearGradientMode.Vertical; break;
      }
      RectangleF gr = new RectangleF(r.X - 0.5f, r.Y - 0.5f, r.Width + 1, r.Height + 1);
      LinearGradientBrush lb = new LinearGradientBrush(gr, Color, ForeColor, mode);
      if (Style >= CBrushStyle.MiddleGradientVertical && Style <= CBrushStyle.MiddleGradientBackwardDiagonal) {
        ColorBlend blend = new ColorBlend(3);
        blend.Colors = new Color[] { Color, MidColor, Color };
        blend.Positions = new float[] { 0, Math.Max(0.01f, Math.Min(0.99f, MidFraction)), 1 };
        lb.InterpolationColors = blend;
      }
      return lb;
    }
    private static GraphicsPath RectPath(RectangleF r) { GraphicsPath p = new GraphicsPath(); p.AddRectangle(r); return p; }
  }

  /// <summary>A figure drawn with a pen and filled with a brush along the path MakePath gives.</summary>
  [Serializable]
  public partial class CShape : CObject {
    public const int ChangedPen = 1101;
    public const int ChangedBrush = 1102;

    private Pen myPen = Pens.Black;
    private CBrushInfo myBrush = new CBrushInfo();
    [NonSerialized] private GraphicsPath myPath;
    [NonSerialized] private Brush myMadeBrush;
    [NonSerialized] private RectangleF myMadeBrushRect;

    public CShape() {}

    #region Pen
    public virtual Pen Pen {
      get { return myPen; }
      set {
        Pen old = myPen;
        if (old != value) { myPen = value; ResetPath(); Changed(ChangedPen, 0, old, NullRect, 0, value, NullRect); }
      }
    }
    public float PenWidth {
      get { return myPen != null ? myPen.Width : 0; }
      set {
        if (myPen == null) Pen = new Pen(Color.Black, value);
        else if (myPen.Width != value) { Pen p = (Pen)myPen.Clone(); p.Width = value; Pen = p; }
      }
    }
    public Color PenColor {
      get { return myPen != null ? myPen.Color : Color.Empty; }
      set {
        if (myPen == null) Pen = new Pen(value);
        else if (myPen.Color != value) { Pen p = (Pen)myPen.Clone(); p.Color = value; Pen = p; }
      }
    }
    #endregion

    #region Brush
    /// <summary>The fill; made from BrushStyle and the brush colours unless set to another kind of brush.</summary>
    public virtual Brush Brush {
      get {
        RectangleF r = Bounds;
        if (myMadeBrush == null || myMadeBrushRect != r) {
          myMadeBrush = myBrush.MakeBrush(r, myBrush.Style >= CBrushStyle.ShapeSimpleGradient && myBrush.Style < CBrushStyle.Hatch ? GetPath() : null);
          myMadeBrushRect = r;
        }
        return myMadeBrush;
      }
      set { CBrushInfo n = myBrush.Clone(); n.SetBrush(value); SetBrushInfo(n); }
    }
    private void SetBrushInfo(CBrushInfo n) {
      CBrushInfo old = myBrush;
      myBrush = n;
      myMadeBrush = null;
      Changed(ChangedBrush, 0, old, NullRect, 0, n, NullRect);
    }
    private CBrushInfo EditBrush() { return myBrush.Clone(); }
    public CBrushStyle BrushStyle { get { return myBrush.Style; } set { CBrushInfo n = EditBrush(); n.Custom = null; n.Style = value; SetBrushInfo(n); } }
    public Color BrushColor { get { return myBrush.Color; } set { CBrushInfo n = EditBrush(); n.Custom = null; n.Color = value; if (n.Style == CBrushStyle.None) n.Style = CBrushStyle.Solid; SetBrushInfo(n); } }
    public Color BrushForeColor { get { return myBrush.ForeColor; } set { CBrushInfo n = EditBrush(); n.ForeColor = value; SetBrushInfo(n); } }
    public Color BrushMidColor { get { return myBrush.MidColor; } set { CBrushInfo n = EditBrush(); n.MidColor = value; SetBrushInfo(n); } }
    public PointF BrushPoint { get { return myBrush.Point; } set { CBrushInfo n = EditBrush(); n.Point = value; SetBrushInfo(n); } }
    public PointF BrushStartPoint { get { return myBrush.StartPoint; } set { CBrushInfo n = EditBrush(); n.StartPoint = value; SetBrushInfo(n); } }
    public float BrushMidFraction { get { return myBrush.MidFraction; } set { CBrushInfo n = EditBrush(); n.MidFraction = value; SetBrushInfo(n); } }
    public SizeF BrushFocusScales { get { return myBrush.FocusScales; } set { CBrushInfo n = EditBrush(); n.FocusScales = value; SetBrushInfo(n); } }

    /// <summary>A gradient from c at the edges to a lighter c in the middle.</summary>
    public void FillMiddleGradient(Color c) {
      CBrushInfo n = EditBrush();
      n.Custom = null; n.Style = CBrushStyle.MiddleGradientVertical; n.Color = c;
      n.MidColor = Color.FromArgb(c.A, (c.R + 255) / 2, (c.G + 255) / 2, (c.B + 255) / 2);
      SetBrushInfo(n);
    }
    #endregion

    #region Path
    /// <summary>The outline in document coordinates; a rectangle of the bounds unless overridden.</summary>
    public virtual GraphicsPath MakePath() {
      GraphicsPath p = new GraphicsPath();
      p.AddRectangle(Bounds);
      return p;
    }
    public GraphicsPath GetPath() {
      if (myPath == null) myPath = MakePath();
      return myPath;
    }
    public void ResetPath() { myPath = null; myMadeBrush = null; }
    protected override void OnBoundsChanged(RectangleF old) { base.OnBoundsChanged(old); ResetPath(); }
    #endregion

    public override CObject CopyObject(CCopyDictionary env) {
      CShape s = (CShape)base.CopyObject(env);
      if (s != null) { s.myBrush = myBrush.Clone(); s.myPath = null; s.myMadeBrush = null; if (myPen != null) s.myPen = (Pen)myPen.Clone(); }
      return s;
    }

    public override void ChangeValue(CChangedEventArgs e, bool undo) {
      switch (e.SubHint) {
        case ChangedPen: Pen = (Pen)e.GetValue(undo); break;
        case ChangedBrush: SetBrushInfo(((CBrushInfo)e.GetValue(undo)).Clone()); break;
        default: base.ChangeValue(e, undo); break;
      }
    }

    public override void Paint(Graphics g, CView view) {
      GraphicsPath path = GetPath();
      if (Shadowed) {
        SizeF off = GetShadowOffset(view);
        using (GraphicsPath sp = (GraphicsPath)path.Clone()) {
          using (Matrix m = new Matrix()) { m.Translate(off.Width, off.Height); sp.Transform(m); }
          Brush sb = GetShadowBrush(view);
          DrawPath(g, view, null, Brush != null ? sb : null, sp);
          if (Brush == null && Pen != null) { using (Pen sp2 = GetShadowPen(view, PenWidth)) DrawPath(g, view, sp2, null, sp); }
          sb.Dispose();
        }
      }
      DrawPath(g, view, Pen, Brush, path);
    }

    public override bool ContainsPoint(PointF p) {
      GraphicsPath path = GetPath();
      if (Brush != null && path.IsVisible(p)) return true;
      using (Pen wide = new Pen(Color.Black, Math.Max(PenWidth, 0) + 4)) return path.IsOutlineVisible(p, wide);
    }

    public static void DrawPath(Graphics g, CView view, Pen pen, Brush brush, GraphicsPath path) {
      if (brush != null) g.FillPath(brush, path);
      if (pen != null) g.DrawPath(pen, path);
    }

    public void DrawArc(Graphics g, CView view, Pen pen, float x, float y, float w, float h, float start, float sweep) {
      if (pen != null && w > 0 && h > 0) g.DrawArc(pen, x, y, w, h, start, sweep);
    }
  }

  [Serializable]
  public class CRectangle : CShape {
    public CRectangle() {}
  }

  [Serializable]
  public class CEllipse : CShape {
    public override GraphicsPath MakePath() {
      GraphicsPath p = new GraphicsPath();
      p.AddEllipse(Bounds);
      return p;
    }
    public override bool GetNearestIntersectionPoint(PointF p1, PointF p2, out PointF result) {
      RectangleF r = Bounds;
      float half = PenWidth / 2;
      InflateRect(ref r, half, half);
      return NearestIntersectionOnArc(r, p1, p2, out result, 0, 360);
    }

    /// <summary>
    /// Where the line from p1 to p2 crosses the ellipse inscribed in rect, within the arc from
    /// startAngle sweeping sweepAngle degrees; the crossing nearest p1.
    /// </summary>
    public static bool NearestIntersectionOnArc(RectangleF rect, PointF p1, PointF p2, out PointF result, float startAngle, float sweepAngle) {
      result = p2;
      float a = rect.Width / 2, b = rect.Height / 2;
      if (a <= 0 || b <= 0) return false;
      float cx = rect.X + a, cy = rect.Y + b;
      double x1 = (p1.X - cx) / a, y1 = (p1.Y - cy) / b, dx = (p2.X - p1.X) / a, dy = (p2.Y - p1.Y) / b;
      double qa = dx * dx + dy * dy, qb = 2 * (x1 * dx + y1 * dy), qc = x1 * x1 + y1 * y1 - 1;
      double disc = qb * qb - 4 * qa * qc;
      if (qa == 0 || disc < 0) return false;
      double sq = Math.Sqrt(disc);
      double[] ts = { (-qb - sq) / (2 * qa), (-qb + sq) / (2 * qa) };
      bool found = false;
      double best = double.MaxValue;
      foreach (double t in ts) {
        double px = x1 + t * dx, py = y1 + t * dy;
        if (Math.Abs(sweepAngle) < 360) {
          double ang = Math.Atan2(py * b, px * a) * 180 / Math.PI;
          double rel = ((ang - startAngle) % 360 + 360) % 360;
          if (sweepAngle >= 0 ? rel > sweepAngle : (360 - rel) % 360 > -sweepAngle) continue;
        }
        double d = Math.Abs(t);
        if (d < best) { best = d; result = new PointF((float)(cx + px * a), (float)(cy + py * b)); found = true; }
      }
      return found;
    }
  }

  [Serializable]
  public class CRoundedRectangle : CShape {
    private SizeF myCorner = new SizeF(10, 10);
    public SizeF Corner { get { return myCorner; } set { myCorner = value; ResetPath(); } }
    public override GraphicsPath MakePath() {
      GraphicsPath p = new GraphicsPath();
      MakeRoundedRectangularPath(p, 0, 0, Bounds, myCorner);
      return p;
    }
    /// <summary>Adds the outline of rect, moved by (xoff, yoff), with rounded corners of the given size.</summary>
    public static void MakeRoundedRectangularPath(GraphicsPath path, float xoff, float yoff, RectangleF rect, SizeF corner) {
      RectangleF r = new RectangleF(rect.X + xoff, rect.Y + yoff, rect.Width, rect.Height);
      float w = Math.Min(corner.Width * 2, r.Width), h = Math.Min(corner.Height * 2, r.Height);
      path.StartFigure();
      if (w <= 0 || h <= 0) { path.AddRectangle(r); return; }
      path.AddArc(r.X, r.Y, w, h, 180, 90);
      path.AddArc(r.Right - w, r.Y, w, h, 270, 90);
      path.AddArc(r.Right - w, r.Bottom - h, w, h, 0, 90);
      path.AddArc(r.X, r.Bottom - h, w, h, 90, 90);
      path.CloseFigure();
    }
  }

  /// <summary>A shape drawn from one of the stock figures.</summary>
  [Serializable]
  public class CDrawing : CShape {
    private CFigure myFigure;
    public CDrawing() {}
    public CDrawing(CFigure figure) { myFigure = figure; }
    public override GraphicsPath MakePath() {
      GraphicsPath p = new GraphicsPath();
      if (myFigure == CFigure.Circle) p.AddEllipse(Bounds); else p.AddRectangle(Bounds);
      return p;
    }
  }

  /// <summary>A bitmap stretched over its bounds.</summary>
  [Serializable]
  public class CImage : CObject {
    [NonSerialized] private Image myImage;
    public Image Image { get { return myImage; } set { myImage = value; Changed(ChangedBounds, 0, null, NullRect, 0, null, NullRect); } }
    public override void Paint(Graphics g, CView view) {
      if (myImage != null) g.DrawImage(myImage, Bounds);
    }
  }
}
