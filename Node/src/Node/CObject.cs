using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Node {
  /// <summary>
  /// The base of every diagram object: bounds, flags, parent and layer, painting, hit testing,
  /// selection handles, resizing, change notification for undo, and copying.
  /// </summary>
  [Serializable]
  public abstract class CObject {
    #region Change hints
    public const int ChangedBounds = 1001;
    public const int ChangedVisible = 1003;
    public const int ChangedFlags = 1004;
    public const int ChangedInitializing = 1041;
    #endregion

    #region Flags
    internal const int flagVisible = 0x0001;
    internal const int flagSelectable = 0x0002;
    internal const int flagMovable = 0x0004;
    internal const int flagCopyable = 0x0008;
    internal const int flagResizable = 0x0010;
    internal const int flagReshapable = 0x0020;
    internal const int flagDeletable = 0x0040;
    internal const int flagEditable = 0x0080;
    internal const int flagPrintable = 0x0100;
    internal const int flagShadowed = 0x0200;
    internal const int flagInitializing = 0x0400;
    internal const int flagResizesRealtime = 0x0800;
    internal const int flagInvalidBounds = 0x1000;
    internal const int flagSuspendsUpdates = 0x2000;
    #endregion

    public static readonly RectangleF NullRect = new RectangleF();

    private RectangleF myBounds = new RectangleF(0, 0, 10, 10);
    private int myInternalFlags = flagVisible | flagSelectable | flagMovable | flagCopyable | flagResizable
      | flagReshapable | flagDeletable | flagPrintable;
    [NonSerialized] private CGroup myParent;
    [NonSerialized] private CLayer myLayer;

    protected CObject() {}

    #region Geometry
    /// <summary>The bounds in document coordinates; setting them moves or resizes the object.</summary>
    public virtual RectangleF Bounds {
      get {
        if ((myInternalFlags & flagInvalidBounds) != 0) {
          myInternalFlags &= ~flagInvalidBounds;
          RectangleF r = ComputeBounds();
          if (r != myBounds) {
            RectangleF old = myBounds;
            myBounds = r;
            Changed(ChangedBounds, 0, null, old, 0, null, r);
            if (Parent != null) Parent.OnChildBoundsChanged(this, old);
          }
        }
        return myBounds;
      }
      set {
        RectangleF old = Bounds;
        if (value.Width < 0) value.Width = 0;
        if (value.Height < 0) value.Height = 0;
        if (old != value) {
          myBounds = value;
          Changed(ChangedBounds, 0, null, old, 0, null, value);
          OnBoundsChanged(old);
          if (Parent != null) Parent.OnChildBoundsChanged(this, old);
        }
      }
    }

    /// <summary>Sets the bounds without raising anything; for subclasses that recompute.</summary>
    internal void SetBoundsQuietly(RectangleF r) { myBounds = r; }

    /// <summary>Marks the bounds for recomputation by ComputeBounds on the next read.</summary>
    public bool InvalidBounds {
      get { return (myInternalFlags & flagInvalidBounds) != 0; }
      set { if (value) myInternalFlags |= flagInvalidBounds; else myInternalFlags &= ~flagInvalidBounds; }
    }

    protected virtual RectangleF ComputeBounds() { return myBounds; }

    /// <summary>Called after Bounds changed; groups move their children, strokes their points.</summary>
    protected virtual void OnBoundsChanged(RectangleF old) {}

    public PointF Position {
      get { return Bounds.Location; }
      set { RectangleF b = Bounds; Bounds = new RectangleF(value, b.Size); }
    }
    /// <summary>The point used for dragging and snapping; the top-left corner unless overridden.</summary>
    public virtual PointF Location {
      get { return Position; }
      set { Position = value; }
    }
    public PointF Center {
      get { return GetSpotLocation(Spot.Center); }
      set { SetSpotLocation(Spot.Center, value); }
    }
    public SizeF Size {
      get { return Bounds.Size; }
      set { RectangleF b = Bounds; Bounds = new RectangleF(b.Location, value); }
    }
    public float Width {
      get { return Bounds.Width; }
      set { RectangleF b = Bounds; Bounds = new RectangleF(b.X, b.Y, value, b.Height); }
    }
    public float Height {
      get { return Bounds.Height; }
      set { RectangleF b = Bounds; Bounds = new RectangleF(b.X, b.Y, b.Width, value); }
    }
    public float Left {
      get { return Bounds.X; }
      set { RectangleF b = Bounds; Bounds = new RectangleF(value, b.Y, b.Width, b.Height); }
    }
    public float Top {
      get { return Bounds.Y; }
      set { RectangleF b = Bounds; Bounds = new RectangleF(b.X, value, b.Width, b.Height); }
    }
    public float Right { get { return Bounds.Right; } }
    public float Bottom { get { return Bounds.Bottom; } }

    public virtual PointF GetSpotLocation(int spot) { return GetRectangleSpotLocation(Bounds, spot); }

    /// <summary>Moves the object so that its given spot lands on p.</summary>
    public virtual void SetSpotLocation(int spot, PointF p) {
      PointF s = GetSpotLocation(spot);
      PointF pos = Position;
      Position = new PointF(pos.X + p.X - s.X, pos.Y + p.Y - s.Y);
    }

    public static PointF GetRectangleSpotLocation(RectangleF r, int spot) {
      float x = r.X + r.Width / 2, y = r.Y + r.Height / 2;
      switch (spot) {
        case Spot.TopLeft: return r.Location;
        case Spot.TopRight: return new PointF(r.Right, r.Y);
        case Spot.BottomRight: return new PointF(r.Right, r.Bottom);
        case Spot.BottomLeft: return new PointF(r.X, r.Bottom);
        case Spot.Top: return new PointF(x, r.Y);
        case Spot.Right: return new PointF(r.Right, y);
        case Spot.Bottom: return new PointF(x, r.Bottom);
        case Spot.Left: return new PointF(r.X, y);
        default: return new PointF(x, y);
      }
    }

    public static int SpotOpposite(int spot) {
      switch (spot) {
        case Spot.TopLeft: return Spot.BottomRight;
        case Spot.TopRight: return Spot.BottomLeft;
        case Spot.BottomRight: return Spot.TopLeft;
        case Spot.BottomLeft: return Spot.TopRight;
        case Spot.Top: return Spot.Bottom;
        case Spot.Right: return Spot.Left;
        case Spot.Bottom: return Spot.Top;
        case Spot.Left: return Spot.Right;
        default: return spot;
      }
    }

    public static RectangleF UnionRect(RectangleF a, RectangleF b) {
      if (a.Width == 0 && a.Height == 0 && a.X == 0 && a.Y == 0) return b;
      if (b.Width == 0 && b.Height == 0 && b.X == 0 && b.Y == 0) return a;
      return RectangleF.Union(a, b);
    }
    public static void InflateRect(ref RectangleF r, float w, float h) {
      r.X -= w; r.Width += 2 * w; r.Y -= h; r.Height += 2 * h;
    }
    /// <summary>Packs a float, size or point into a rectangle, the form change records keep them in.</summary>
    public static RectangleF MakeRect(float v) { return new RectangleF(v, 0, 0, 0); }
    public static RectangleF MakeRect(SizeF s) { return new RectangleF(0, 0, s.Width, s.Height); }
    public static RectangleF MakeRect(PointF p) { return new RectangleF(p.X, p.Y, 0, 0); }
    #endregion

    #region Flags
    public int InternalFlags {
      get { return myInternalFlags; }
      set { myInternalFlags = value; }
    }
    private bool GetFlag(int f) { return (myInternalFlags & f) != 0; }
    private void SetFlag(int f, bool v, int hint) {
      bool old = GetFlag(f);
      if (old != v) {
        if (v) myInternalFlags |= f; else myInternalFlags &= ~f;
        Changed(hint, f, old, NullRect, f, v, NullRect);
      }
    }
    public virtual bool Visible { get { return GetFlag(flagVisible); } set { SetFlag(flagVisible, value, ChangedVisible); } }
    public virtual bool Selectable { get { return GetFlag(flagSelectable); } set { SetFlag(flagSelectable, value, ChangedFlags); } }
    public virtual bool Movable { get { return GetFlag(flagMovable); } set { SetFlag(flagMovable, value, ChangedFlags); } }
    public virtual bool Copyable { get { return GetFlag(flagCopyable); } set { SetFlag(flagCopyable, value, ChangedFlags); } }
    public virtual bool Resizable { get { return GetFlag(flagResizable); } set { SetFlag(flagResizable, value, ChangedFlags); } }
    public virtual bool Reshapable { get { return GetFlag(flagReshapable); } set { SetFlag(flagReshapable, value, ChangedFlags); } }
    public virtual bool Deletable { get { return GetFlag(flagDeletable); } set { SetFlag(flagDeletable, value, ChangedFlags); } }
    public virtual bool Editable { get { return GetFlag(flagEditable); } set { SetFlag(flagEditable, value, ChangedFlags); } }
    public virtual bool Printable { get { return GetFlag(flagPrintable); } set { SetFlag(flagPrintable, value, ChangedFlags); } }
    public virtual bool Shadowed { get { return GetFlag(flagShadowed); } set { SetFlag(flagShadowed, value, ChangedFlags); } }
    public virtual bool ResizesRealtime { get { return GetFlag(flagResizesRealtime); } set { SetFlag(flagResizesRealtime, value, ChangedFlags); } }
    /// <summary>While set, changes are not recorded for undo and not laid out by the parent.</summary>
    public bool Initializing {
      get { return GetFlag(flagInitializing); }
      set { if (value) myInternalFlags |= flagInitializing; else myInternalFlags &= ~flagInitializing; }
    }
    public bool SuspendsUpdates {
      get { return GetFlag(flagSuspendsUpdates); }
      set { if (value) myInternalFlags |= flagSuspendsUpdates; else myInternalFlags &= ~flagSuspendsUpdates; }
    }

    public virtual bool CanView() { return Visible && (Parent == null ? (Layer == null || Layer.Visible) : Parent.CanView()); }
    public virtual bool CanPrint() { return Printable && CanView(); }
    public virtual bool CanSelect() { return Selectable && CanView(); }
    public virtual bool CanMove() { return Movable && (Layer == null || Layer.AllowMove); }
    public virtual bool CanCopy() { return Copyable; }
    public virtual bool CanResize() { return Resizable && (Layer == null || Layer.AllowMove); }
    public virtual bool CanReshape() { return Reshapable && CanResize(); }
    public virtual bool CanDelete() { return Deletable && (Layer == null || Layer.AllowDelete); }
    public virtual bool CanEdit() { return Editable; }
    #endregion

    #region Structure
    public CGroup Parent { get { return myParent; } }
    internal void SetParent(CGroup g) { myParent = g; }

    /// <summary>The layer of the top-level object this one belongs to.</summary>
    public CLayer Layer { get { return myParent != null ? myParent.Layer : myLayer; } }
    internal void SetLayer(CLayer layer) {
      CLayer old = Layer;
      myLayer = layer;
      if (old != layer) OnLayerChanged(old, layer);
    }
    /// <summary>Called when this object (or its top-level ancestor) enters or leaves a layer.</summary>
    protected internal virtual void OnLayerChanged(CLayer oldLayer, CLayer newLayer) {}

    public CDocument Document { get { CLayer l = Layer; return l != null ? l.Document : null; } }
    /// <summary>The view whose own layer holds this object; null for document objects.</summary>
    public CView View { get { CLayer l = Layer; return l != null && l.IsInView ? l.View : null; } }
    public bool IsInDocument { get { return Document != null; } }
    public bool IsInView { get { CLayer l = Layer; return l != null && l.IsInView; } }
    public bool IsTopLevel { get { return myParent == null; } }
    /// <summary>The z-order place of the top-level object in its layer (0 at the back), or -1.</summary>
    public int LayerIndex { get { CObject t = TopLevelObject; return t.myLayer != null ? t.myLayer.IndexOf(t) : -1; } }
    public CObject TopLevelObject { get { CObject o = this; while (o.Parent != null) o = o.Parent; return o; } }

    public bool IsChildOf(CObject obj) {
      for (CObject p = myParent; p != null; p = p.Parent) if (p == obj) return true;
      return false;
    }

    /// <summary>The object that a click on this one selects.</summary>
    public virtual CObject SelectionObject {
      get {
        CObject o = this;
        while (o != null && !o.CanSelect()) o = o.Parent;
        return o;
      }
    }
    /// <summary>The object that moves when this one is dragged: the part of a node is the node.</summary>
    public virtual CObject DraggingObject {
      get {
        CObject o = this;
        while (o.Parent != null && !(o.Parent is CSubGraphBase)) o = o.Parent;
        return o;
      }
    }

    public void Remove() {
      if (myParent != null) myParent.Remove(this);
      else if (myLayer != null) myLayer.Remove(this);
    }
    #endregion

    #region Change notification and undo
    /// <summary>Announces a coming change, so the document can keep the old value for undo.</summary>
    public void Changing(int subhint) {
      CDocument doc = Document;
      if (doc != null && !Initializing) doc.OnObjectChanging(this, subhint);
    }

    /// <summary>Reports a change of this object with its old and new values.</summary>
    public virtual void Changed(int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect) {
      CLayer layer = Layer;
      if (layer != null && !SuspendsUpdates)
        layer.RaiseChanged(901, subhint, this, oldI, oldVal, oldRect, newI, newVal, newRect);
    }

    public virtual void CopyOldValueForUndo(CChangedEventArgs e) {}
    public virtual void CopyNewValueForRedo(CChangedEventArgs e) {}

    /// <summary>Sets a property back (undo) or forward (redo) from a change record.</summary>
    public virtual void ChangeValue(CChangedEventArgs e, bool undo) {
      switch (e.SubHint) {
        case ChangedBounds: Bounds = e.GetRect(undo); break;
        case ChangedVisible: Visible = (bool)e.GetValue(undo); break;
        case ChangedFlags: SetFlag(e.GetInt(undo), (bool)e.GetValue(undo), ChangedFlags); break;
        case ChangedInitializing: Initializing = (bool)e.GetValue(undo); break;
      }
    }
    #endregion

    #region Copy
    /// <summary>Makes a detached copy; subclasses fix up the references they own through env.</summary>
    public virtual CObject CopyObject(CCopyDictionary env) {
      CObject copy = (CObject)MemberwiseClone();
      copy.myParent = null;
      copy.myLayer = null;
      env[this] = copy;
      return copy;
    }
    #endregion

    #region Painting and hit testing
    public virtual void Paint(Graphics g, CView view) {}

    /// <summary>The area painting touches, which may be larger than Bounds (shadows).</summary>
    public virtual RectangleF ExpandPaintBounds(RectangleF rect, CView view) {
      if (Shadowed && view != null) {
        SizeF off = GetShadowOffset(view);
        rect = UnionRect(rect, new RectangleF(rect.X + off.Width, rect.Y + off.Height, rect.Width, rect.Height));
      }
      return rect;
    }

    public virtual bool ContainsPoint(PointF p) {
      RectangleF r = Bounds;
      InflateRect(ref r, 1, 1);
      return r.Contains(p);
    }

    /// <summary>The point where the line from p1 to p2 meets the bounds, nearest to p1.</summary>
    public virtual bool GetNearestIntersectionPoint(PointF p1, PointF p2, out PointF result) {
      return NearestIntersectionOnRect(Bounds, p1, p2, out result);
    }

    internal static bool NearestIntersectionOnRect(RectangleF r, PointF p1, PointF p2, out PointF result) {
      result = p2;
      float best = float.MaxValue;
      bool found = false;
      PointF[] c = { r.Location, new PointF(r.Right, r.Y), new PointF(r.Right, r.Bottom), new PointF(r.X, r.Bottom) };
      for (int i = 0; i < 4; i++) {
        PointF q;
        if (IntersectSegments(p1, p2, c[i], c[(i + 1) % 4], out q)) {
          float d = (q.X - p1.X) * (q.X - p1.X) + (q.Y - p1.Y) * (q.Y - p1.Y);
          if (d < best) { best = d; result = q; found = true; }
        }
      }
      return found;
    }

    /// <summary>Intersection of the infinite line a1-a2 with the segment b1-b2.</summary>
    internal static bool IntersectSegments(PointF a1, PointF a2, PointF b1, PointF b2, out PointF result) {
      result = new PointF();
      float d = (a2.X - a1.X) * (b2.Y - b1.Y) - (a2.Y - a1.Y) * (b2.X - b1.X);
      if (Math.Abs(d) < 1e-6f) return false;
      float u = ((b1.X - a1.X) * (a2.Y - a1.Y) - (b1.Y - a1.Y) * (a2.X - a1.X)) / d;
      if (u < -1e-4f || u > 1.0001f) return false;
      result = new PointF(b1.X + u * (b2.X - b1.X), b1.Y + u * (b2.Y - b1.Y));
      return true;
    }

    public virtual bool OnSingleClick(CInputEventArgs evt, CView view) { return false; }
    public virtual bool OnDoubleClick(CInputEventArgs evt, CView view) { return false; }
    public virtual bool OnContextClick(CInputEventArgs evt, CView view) { return false; }
    public virtual string GetToolTip(CView view) { return null; }
    public virtual void DoBeginEdit(CView view) {}

    public SizeF GetShadowOffset(CView view) { return view != null ? view.ShadowOffset : new SizeF(5, 5); }
    public Pen GetShadowPen(CView view, float width) {
      return new Pen(view != null ? view.ShadowColor : Color.FromArgb(63, Color.Black), width);
    }
    public Brush GetShadowBrush(CView view) {
      return new SolidBrush(view != null ? view.ShadowColor : Color.FromArgb(63, Color.Black));
    }

    [Conditional("DEBUG")]
    public static void Trace(string msg) { System.Diagnostics.Trace.WriteLine(msg); }
    #endregion

    #region Selection handles and resizing
    /// <summary>Eight resize handles when the object can be resized, else one bounding handle.</summary>
    public virtual void AddSelectionHandles(CSelection sel, CObject selectedObj) {
      RemoveSelectionHandles(sel);
      if (!CanResize()) { sel.CreateBoundingHandle(this, selectedObj); return; }
      RectangleF r = Bounds;
      foreach (int spot in ResizeSpots)
        sel.CreateResizeHandle(this, selectedObj, GetRectangleSpotLocation(r, spot), spot, true);
    }
    internal static readonly int[] ResizeSpots = { Spot.TopLeft, Spot.Top, Spot.TopRight, Spot.Right,
      Spot.BottomRight, Spot.Bottom, Spot.BottomLeft, Spot.Left };

    public void RemoveSelectionHandles(CSelection sel) { if (sel != null) sel.RemoveHandles(this); }

    public void MakeDiamondResizeHandle(IHandle handle, int spot) {
      CResizeHandle h = handle as CResizeHandle;
      if (h != null) h.Diamond = true;
    }

    /// <summary>Moves the edges of origRect named by the handle to newPoint, within min and max.</summary>
    public RectangleF ComputeResize(RectangleF origRect, PointF newPoint, int handle, SizeF min, SizeF max, bool reshape) {
      float l = origRect.X, t = origRect.Y, r = origRect.Right, b = origRect.Bottom;
      bool left = handle == Spot.TopLeft || handle == Spot.BottomLeft || handle == Spot.Left;
      bool right = handle == Spot.TopRight || handle == Spot.BottomRight || handle == Spot.Right;
      bool top = handle == Spot.TopLeft || handle == Spot.TopRight || handle == Spot.Top;
      bool bottom = handle == Spot.BottomLeft || handle == Spot.BottomRight || handle == Spot.Bottom;
      if (left) l = Math.Max(r - max.Width, Math.Min(newPoint.X, r - min.Width));
      if (right) r = Math.Min(l + max.Width, Math.Max(newPoint.X, l + min.Width));
      if (top) t = Math.Max(b - max.Height, Math.Min(newPoint.Y, b - min.Height));
      if (bottom) b = Math.Min(t + max.Height, Math.Max(newPoint.Y, t + min.Height));
      RectangleF res = new RectangleF(l, t, r - l, b - t);
      if (!reshape && origRect.Width > 0 && origRect.Height > 0 && (left || right) && (top || bottom)) {
        float ratio = origRect.Width / origRect.Height;
        if (res.Width / res.Height > ratio) res.Width = res.Height * ratio; else res.Height = res.Width / ratio;
        if (left) res.X = r - res.Width;
        if (top) res.Y = b - res.Height;
      }
      return res;
    }

    /// <summary>Resizes to follow the handle; without realtime resizing only the finish applies.</summary>
    public virtual void DoResize(CView view, RectangleF origRect, PointF newPoint, int whichHandle, CInputState evttype, SizeF min, SizeF max) {
      if (evttype == CInputState.Cancel) { Bounds = origRect; return; }
      if (!ResizesRealtime && evttype != CInputState.Finish) {
        if (view != null) view.DrawXorBox(view.ConvertDocToView(ComputeResize(origRect, newPoint, whichHandle, min, max, CanReshape())), evttype != CInputState.Finish);
        return;
      }
      Bounds = ComputeResize(origRect, newPoint, whichHandle, min, max, CanReshape());
    }
    #endregion
  }
}
