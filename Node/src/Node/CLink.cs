using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Node {
  /// <summary>A line through a list of points, straight or Bezier, with an optional arrowhead.</summary>
  [Serializable]
  public class CStroke : CShape {
    public const int ChangedAllPoints = 1201, ChangedStyle = 1202, ChangedHighlightPen = 1236;
    private List<PointF> myPoints = new List<PointF>();
    /// <summary>The bends the user placed; a link routes through them.</summary>
    protected List<PointF> m_UserInsertedPoints = new List<PointF>();
    public List<PointF> UserInsertedPoints { get { return m_UserInsertedPoints; } }
    private CStrokeStyle myStyle = CStrokeStyle.Line;
    private float myCurviness = 10;
    private Pen myHighlightPen;
    private bool myToArrow;
    private float myToArrowLength = 10, myToArrowShaftLength = 8, myToArrowWidth = 8;

    public CStroke() { BrushStyle = CBrushStyle.None; }

    #region Points
    public int PointsCount { get { return myPoints.Count; } }
    public PointF GetPoint(int i) { return myPoints[i]; }
    public PointF[] CopyPointsArray() { return myPoints.ToArray(); }

    private void PointsChanging() { if (!SuspendsUpdates) Changing(ChangedAllPoints); }
    private void PointsChanged() {
      ResetPath();
      InvalidBounds = true;
      if (!SuspendsUpdates) { RectangleF b = Bounds; Changed(ChangedAllPoints, 0, null, b, 0, null, b); }
    }
    public virtual void SetPoint(int i, PointF p) {
      if (i < 0 || i >= myPoints.Count || myPoints[i] == p) return;
      PointsChanging(); myPoints[i] = p; PointsChanged();
    }
    public void SetPoints(PointF[] pts) { PointsChanging(); myPoints = new List<PointF>(pts); PointsChanged(); }
    public int AddPoint(PointF p) { PointsChanging(); myPoints.Add(p); PointsChanged(); return myPoints.Count - 1; }
    public void RemovePoint(int i) { if (i < 0 || i >= myPoints.Count) return; PointsChanging(); myPoints.RemoveAt(i); PointsChanged(); }
    public void ClearPoints() { if (myPoints.Count == 0) return; PointsChanging(); myPoints.Clear(); PointsChanged(); }

    /// <summary>
    /// Moves, turns and scales the points from index first to last so those two ends land on the
    /// new points; false when the old ends coincide.
    /// </summary>
    public bool AdjustPoints(int first, PointF newFirst, int last, PointF newLast) {
      if (first < 0 || last >= myPoints.Count || first >= last) return false;
      PointF a = myPoints[first], b = myPoints[last];
      double ox = b.X - a.X, oy = b.Y - a.Y, nx = newLast.X - newFirst.X, ny = newLast.Y - newFirst.Y;
      double ol = ox * ox + oy * oy;
      if (ol < 1e-6) return false;
      double cos = (ox * nx + oy * ny) / ol, sin = (ox * ny - oy * nx) / ol;
      PointsChanging();
      for (int i = first; i <= last; i++) {
        double dx = myPoints[i].X - a.X, dy = myPoints[i].Y - a.Y;
        myPoints[i] = new PointF((float)(newFirst.X + dx * cos - dy * sin), (float)(newFirst.Y + dx * sin + dy * cos));
      }
      myPoints[last] = newLast;
      PointsChanged();
      return true;
    }

    /// <summary>The first point other than except that lies at p, or -1.</summary>
    public int FindPointExcept(PointF p, int except) {
      for (int i = 0; i < myPoints.Count; i++)
        if (i != except && IsApprox(myPoints[i].X, p.X) && IsApprox(myPoints[i].Y, p.Y)) return i;
      return -1;
    }
    public bool IsApprox(float a, float b) { return Math.Abs(a - b) < 0.5f; }
    /// <summary>The direction of the vector (x, y) in degrees, 0 to 360, clockwise from the X axis.</summary>
    public static float GetAngle(float x, float y) {
      if (x == 0) return y > 0 ? 90 : y < 0 ? 270 : 0;
      if (y == 0) return x > 0 ? 0 : 180;
      float a = (float)(Math.Atan2(y, x) * 180 / Math.PI);
      return a < 0 ? a + 360 : a;
    }
    /// <summary>Index of the first and last point that handles may move.</summary>
    public int FirstPickIndex { get { return myPoints.Count > 3 ? 1 : 0; } }
    public int LastPickIndex { get { return myPoints.Count > 3 ? myPoints.Count - 2 : myPoints.Count - 1; } }
    #endregion

    #region Appearance
    public CStrokeStyle Style { get { return myStyle; } set { CStrokeStyle old = myStyle; myStyle = value; ResetPath(); Changed(ChangedStyle, (int)old, null, NullRect, (int)value, null, NullRect); } }
    public float Curviness { get { return myCurviness; } set { myCurviness = value; } }
    public Pen HighlightPen { get { return myHighlightPen; } set { Pen old = myHighlightPen; myHighlightPen = value; Changed(ChangedHighlightPen, 0, old, NullRect, 0, value, NullRect); } }
    public bool ToArrow { get { return myToArrow; } set { myToArrow = value; InvalidBounds = true; } }
    public float ToArrowLength { get { return myToArrowLength; } set { myToArrowLength = value; } }
    public float ToArrowShaftLength { get { return myToArrowShaftLength; } set { myToArrowShaftLength = value; } }
    public float ToArrowWidth { get { return myToArrowWidth; } set { myToArrowWidth = value; } }
    #endregion

    protected override RectangleF ComputeBounds() {
      if (myPoints.Count == 0) return base.ComputeBounds();
      float l = float.MaxValue, t = float.MaxValue, r = float.MinValue, b = float.MinValue;
      foreach (PointF p in myPoints) { l = Math.Min(l, p.X); t = Math.Min(t, p.Y); r = Math.Max(r, p.X); b = Math.Max(b, p.Y); }
      float w = Math.Max(PenWidth, myHighlightPen != null ? myHighlightPen.Width : 0) / 2 + (myToArrow ? myToArrowWidth : 0);
      return new RectangleF(l - w, t - w, r - l + 2 * w, b - t + 2 * w);
    }

    /// <summary>Moving the bounds moves every point; resizing them scales the points.</summary>
    protected override void OnBoundsChanged(RectangleF old) {
      base.OnBoundsChanged(old);
      RectangleF nw = Bounds;
      if (myPoints.Count == 0) return;
      float sx = old.Width > 0 ? nw.Width / old.Width : 1, sy = old.Height > 0 ? nw.Height / old.Height : 1;
      for (int i = 0; i < myPoints.Count; i++)
        myPoints[i] = new PointF(nw.X + (myPoints[i].X - old.X) * sx, nw.Y + (myPoints[i].Y - old.Y) * sy);
      ResetPath();
    }

    public override GraphicsPath MakePath() {
      GraphicsPath p = new GraphicsPath();
      if (myPoints.Count < 2) return p;
      PointF[] pts = myPoints.ToArray();
      if (myStyle == CStrokeStyle.Bezier && pts.Length >= 4 && (pts.Length - 1) % 3 == 0) p.AddBeziers(pts);
      else p.AddLines(pts);
      return p;
    }

    public override bool ContainsPoint(PointF p) {
      using (Pen wide = new Pen(Color.Black, Math.Max(PenWidth, 1) + 6)) return GetPath().IsOutlineVisible(p, wide);
    }

    public override CObject CopyObject(CCopyDictionary env) {
      CStroke s = (CStroke)base.CopyObject(env);
      if (s != null) { s.myPoints = new List<PointF>(myPoints); s.m_UserInsertedPoints = new List<PointF>(m_UserInsertedPoints); }
      return s;
    }

    public override void CopyOldValueForUndo(CChangedEventArgs e) {
      if (e.SubHint == ChangedAllPoints) { if (e.IsBeforeChanging) e.OldValue = CopyPointsArray(); }
      else base.CopyOldValueForUndo(e);
    }
    public override void CopyNewValueForRedo(CChangedEventArgs e) {
      if (e.SubHint == ChangedAllPoints) { if (!e.IsBeforeChanging) e.NewValue = CopyPointsArray(); }
      else base.CopyNewValueForRedo(e);
    }
    public override void ChangeValue(CChangedEventArgs e, bool undo) {
      switch (e.SubHint) {
        case ChangedAllPoints: if (e.GetValue(undo) != null) SetPoints((PointF[])e.GetValue(undo)); break;
        case ChangedStyle: Style = (CStrokeStyle)e.GetInt(undo); break;
        case ChangedHighlightPen: HighlightPen = (Pen)e.GetValue(undo); break;
        default: base.ChangeValue(e, undo); break;
      }
    }

    public override void Paint(Graphics g, CView view) {
      if (myPoints.Count < 2) return;
      GraphicsPath path = GetPath();
      if (myHighlightPen != null) g.DrawPath(myHighlightPen, path);
      if (Pen != null) g.DrawPath(Pen, path);
      if (myToArrow && Pen != null) {
        PointF end = myPoints[myPoints.Count - 1], prev = myPoints[myPoints.Count - 2];
        for (int i = myPoints.Count - 2; i >= 0 && prev == end; i--) prev = myPoints[i];
        double a = Math.Atan2(end.Y - prev.Y, end.X - prev.X);
        float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
        PointF tip = end, back = new PointF(end.X - cos * myToArrowLength, end.Y - sin * myToArrowLength);
        PointF shaft = new PointF(end.X - cos * myToArrowShaftLength, end.Y - sin * myToArrowShaftLength);
        float hw = myToArrowWidth / 2;
        PointF[] head = { tip, new PointF(back.X - sin * hw, back.Y + cos * hw), shaft, new PointF(back.X + sin * hw, back.Y - cos * hw) };
        using (Brush b = new SolidBrush(Pen.Color)) g.FillPolygon(b, head);
      }
    }

    /// <summary>Handles on the inner points; a resizable stroke's points can be dragged.</summary>
    public override void AddSelectionHandles(CSelection sel, CObject selectedObj) {
      RemoveSelectionHandles(sel);
      if (!CanResize() || myPoints.Count < 2) { sel.CreateBoundingHandle(this, selectedObj); return; }
      for (int i = FirstPickIndex; i <= LastPickIndex; i++)
        if (i > 0 && i < myPoints.Count - 1) sel.CreateResizeHandle(this, selectedObj, myPoints[i], 8192 + i, true);
    }

    /// <summary>Moves the point of the handle (ids 8192 + index).</summary>
    public override void DoResize(CView view, RectangleF origRect, PointF newPoint, int whichHandle, CInputState evttype, SizeF min, SizeF max) {
      if (whichHandle >= 8192 && whichHandle - 8192 < myPoints.Count) SetPoint(whichHandle - 8192, newPoint);
      else base.DoResize(view, origRect, newPoint, whichHandle, evttype, min, max);
    }
  }

  /// <summary>
  /// A stroke between two ports. Its ends follow the ports: moving a node re-routes its links
  /// through CalculateStroke.
  /// </summary>
  [Serializable]
  public class CLink : CStroke, ILink {
    public const int ChangedFromPort = 1301, ChangedToPort = 1302, ChangedOrthogonal = 1303;
    private IPort myFromPort, myToPort;
    private bool myOrthogonal, myAvoidsNodes;
    private CLinkAdjustingStyle myAdjustingStyle = CLinkAdjustingStyle.Calculate;
    private int myOneToMultiLinkIndex = -1;

    public CLink() { Pen = new Pen(Color.Black, 1); Selectable = true; Resizable = true; }

    #region Ports
    public IPort FromPort { get { return myFromPort; } set { SetPort(ref myFromPort, value, ChangedFromPort); } }
    public IPort ToPort { get { return myToPort; } set { SetPort(ref myToPort, value, ChangedToPort); } }
    private void SetPort(ref IPort field, IPort value, int hint) {
      IPort old = field;
      if (old == value) return;
      CPort op = old as CPort, np = value as CPort;
      field = value;
      if (op != null && op != (hint == ChangedFromPort ? myToPort : myFromPort) as CPort) op.RemoveLink(this);
      if (np != null) np.AddLink(this);
      Changed(hint, 0, old, NullRect, 0, value, NullRect);
      if (myFromPort != null && myToPort != null) CalculateStroke();
    }
    public INode FromNode { get { return myFromPort != null ? myFromPort.Node : null; } }
    public INode ToNode { get { return myToPort != null ? myToPort.Node : null; } }
    public ILink AbstractLink { get { return this; } }
    CObject ILink.CObject { get { return this; } }
    /// <summary>Order of the link among links drawn together: its port's place along its side.</summary>
    public float SortedKey { get { IPort p = myFromPort ?? myToPort; return p != null ? (float)p.SortedKey : 0; } }
    public bool IsSelfLoop { get { return myFromPort != null && myFromPort == myToPort; } }

    /// <summary>A link in the diagram is registered with its ports; one taken out is unregistered.</summary>
    protected internal override void OnLayerChanged(CLayer oldLayer, CLayer newLayer) {
      base.OnLayerChanged(oldLayer, newLayer);
      CPort f = myFromPort as CPort, t = myToPort as CPort;
      if (newLayer == null) { if (f != null) f.RemoveLink(this); if (t != null) t.RemoveLink(this); }
      else { if (f != null) f.AddLink(this); if (t != null) t.AddLink(this); if (f != null && t != null) CalculateStroke(); }
    }

    /// <summary>A port of this link changed; the route follows it.</summary>
    public virtual void OnPortChanged(IPort port, int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect) {
      CalculateStroke();
    }
    #endregion

    #region Routing
    public bool Orthogonal { get { return myOrthogonal; } set { bool old = myOrthogonal; myOrthogonal = value; Changed(ChangedOrthogonal, 0, old, NullRect, 0, value, NullRect); CalculateStroke(); } }
    public bool AvoidsNodes { get { return myAvoidsNodes; } set { myAvoidsNodes = value; } }
    public CLinkAdjustingStyle AdjustingStyle { get { return myAdjustingStyle; } set { myAdjustingStyle = value; } }
    public int OneToMultiLinkIndex { get { return myOneToMultiLinkIndex; } set { myOneToMultiLinkIndex = value; } }
    public void CopyUserInsertedPoints(CLink src) { m_UserInsertedPoints = new List<PointF>(src.m_UserInsertedPoints); }

    /// <summary>Adds a bend the user placed while drawing: after the others when drawing forwards.</summary>
    public void InsertPointBratavia(bool forwards, PointF p) {
      if (forwards) m_UserInsertedPoints.Add(p); else m_UserInsertedPoints.Insert(0, p);
      CalculateStroke();
    }

    /// <summary>Recomputes the points from the ports, their spots and the user's bends.</summary>
    public virtual void CalculateStroke() {
      if (myFromPort == null || myToPort == null || myFromPort.CObject == null || myToPort.CObject == null) return;
      CPort fp = myFromPort as CPort, tp = myToPort as CPort;
      int fs = fp != null ? fp.FromSpot : 0, ts = tp != null ? tp.ToSpot : 0;
      if (fs == 0 && ts == 0 && !myOrthogonal) {
        if (Style == CStrokeStyle.Bezier) CalculateBezierNoSpot(myFromPort.CObject, fp, myToPort.CObject, tp);
        else CalculateLineNoSpot(myFromPort.CObject, fp, myToPort.CObject, tp);
        return;
      }
      bool susp = SuspendsUpdates;
      if (!susp) Changing(ChangedAllPoints);
      SuspendsUpdates = true;
      PointF a = fp != null ? fp.GetFromLinkPoint(this) : myFromPort.CObject.Center;
      PointF b = tp != null ? tp.GetToLinkPoint(this) : myToPort.CObject.Center;
      float fdir = fp != null ? fp.GetFromLinkDir(this) : 0, tdir = tp != null ? tp.GetToLinkDir(this) : 180;
      PointF a2 = Extend(a, fdir, fp != null ? fp.GetFromEndSegmentLength(this) : 0);
      PointF b2 = Extend(b, tdir, tp != null ? tp.GetToEndSegmentLength(this) : 0);
      ClearPoints();
      AddPoint(a);
      AddPoint(a2);
      if (myOrthogonal && m_UserInsertedPoints.Count == 0) AddOrthoPoints(a2, fdir, b2, tdir);
      foreach (PointF p in m_UserInsertedPoints) AddPoint(p);
      AddPoint(b2);
      AddPoint(b);
      SuspendsUpdates = susp;
      FinishRoute(susp);
    }
    private static PointF Extend(PointF p, float dir, float len) {
      double r = dir * Math.PI / 180;
      return new PointF(p.X + (float)Math.Round(Math.Cos(r) * len, 3), p.Y + (float)Math.Round(Math.Sin(r) * len, 3));
    }
    private void FinishRoute(bool susp) {
      ResetPath();
      InvalidBounds = true;
      if (!susp) { RectangleF nb = Bounds; Changed(ChangedAllPoints, 0, null, nb, 0, null, nb); }
    }
    private void EndPoints(CObject fromObj, CPort fromPort, CObject toObj, CPort toPort, out PointF a, out PointF b) {
      PointF fc = fromObj.Center, tc = toObj.Center;
      if (m_UserInsertedPoints.Count > 0) { tc = m_UserInsertedPoints[0]; }
      a = fromPort != null ? fromPort.GetFromLinkPoint(this) : fromObj.GetNearestIntersectionPoint(tc, fc, out a) ? a : fc;
      PointF fc2 = m_UserInsertedPoints.Count > 0 ? m_UserInsertedPoints[m_UserInsertedPoints.Count - 1] : fc;
      b = toPort != null ? toPort.GetToLinkPoint(this) : toObj.GetNearestIntersectionPoint(fc2, toObj.Center, out b) ? b : toObj.Center;
    }
    /// <summary>A straight route between the edges of the two objects, through the user's bends.</summary>
    public void CalculateLineNoSpot(CObject fromObj, CPort fromPort, CObject toObj, CPort toPort) {
      PointF a, b;
      EndPoints(fromObj, fromPort, toObj, toPort, out a, out b);
      bool susp = SuspendsUpdates;
      if (!susp) Changing(ChangedAllPoints);
      SuspendsUpdates = true;
      ClearPoints();
      AddPoint(a);
      foreach (PointF p in m_UserInsertedPoints) AddPoint(p);
      AddPoint(b);
      SuspendsUpdates = susp;
      FinishRoute(susp);
    }
    /// <summary>A curve bowing by Curviness to one side of the straight line.</summary>
    public void CalculateBezierNoSpot(CObject fromObj, CPort fromPort, CObject toObj, CPort toPort) {
      PointF a, b;
      EndPoints(fromObj, fromPort, toObj, toPort, out a, out b);
      float dx = b.X - a.X, dy = b.Y - a.Y, len = (float)Math.Sqrt(dx * dx + dy * dy);
      float nx = len > 0 ? -dy / len * Curviness : 0, ny = len > 0 ? dx / len * Curviness : 0;
      bool susp = SuspendsUpdates;
      if (!susp) Changing(ChangedAllPoints);
      SuspendsUpdates = true;
      ClearPoints();
      AddPoint(a);
      AddPoint(new PointF(a.X + dx / 3 + nx, a.Y + dy / 3 + ny));
      AddPoint(new PointF(a.X + 2 * dx / 3 + nx, a.Y + 2 * dy / 3 + ny));
      AddPoint(b);
      SuspendsUpdates = susp;
      FinishRoute(susp);
    }
    /// <summary>Adds the corners of a right-angled route from a (leaving at fromDir) to b (entered from toDir).</summary>
    public void AddOrthoPoints(PointF a, float fromDir, PointF b, float toDir) {
      bool fh = fromDir == 0 || fromDir == 180, th = toDir == 0 || toDir == 180;
      if (fh && th) { float mx = (a.X + b.X) / 2; AddPoint(new PointF(mx, a.Y)); AddPoint(new PointF(mx, b.Y)); }
      else if (!fh && !th) { float my = (a.Y + b.Y) / 2; AddPoint(new PointF(a.X, my)); AddPoint(new PointF(b.X, my)); }
      else if (fh) AddPoint(new PointF(b.X, a.Y));
      else AddPoint(new PointF(a.X, b.Y));
    }
    #endregion

    /// <summary>A copy keeps the ports only when they were copied too; otherwise it is unlinked.</summary>
    public override CObject CopyObject(CCopyDictionary env) {
      CLink l = (CLink)base.CopyObject(env);
      if (l != null) {
        l.myFromPort = null; l.myToPort = null;
        env.AddDelayedLink(this, l);
      }
      return l;
    }
    internal void FixCopiedPorts(CLink src, CCopyDictionary env) {
      IPort f = src.myFromPort != null ? env[src.myFromPort.CObject] as IPort : null;
      IPort t = src.myToPort != null ? env[src.myToPort.CObject] as IPort : null;
      Initializing = true;
      FromPort = f; ToPort = t;
      Initializing = false;
    }

    public override void ChangeValue(CChangedEventArgs e, bool undo) {
      switch (e.SubHint) {
        case ChangedFromPort: FromPort = (IPort)e.GetValue(undo); break;
        case ChangedToPort: ToPort = (IPort)e.GetValue(undo); break;
        case ChangedOrthogonal: Orthogonal = (bool)e.GetValue(undo); break;
        default: base.ChangeValue(e, undo); break;
      }
    }

    /// <summary>Besides the point handles, a relink handle at each end (1024 from, 1025 to).</summary>
    public override void AddSelectionHandles(CSelection sel, CObject selectedObj) {
      base.AddSelectionHandles(sel, selectedObj);
      if (PointsCount < 2 || sel.View == null || !sel.View.CanRelinkObjects()) return;
      sel.CreateResizeHandle(this, selectedObj, GetPoint(0), 1024, true);
      sel.CreateResizeHandle(this, selectedObj, GetPoint(PointsCount - 1), 1025, true);
    }
  }
}
