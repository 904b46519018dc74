using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Node {
  /// <summary>
  /// A handle on a selected object: a small square (or diamond) in the view's own layer that the
  /// resizing and relinking tools grab.
  /// </summary>
  [Serializable]
  public class CResizeHandle : CRectangle, IHandle {
    private int myHandleID;
    private CObject myHandled, mySelected;
    public bool Diamond;
    public bool Filled = true;
    public CResizeHandle(CObject handled, CObject selected, int id) { myHandled = handled; mySelected = selected; myHandleID = id; Resizable = false; Movable = false; }
    public int HandleID { get { return myHandleID; } }
    public CObject HandledObject { get { return myHandled; } }
    public CObject SelectedObject { get { return mySelected; } }
    CObject IHandle.CObject { get { return this; } }
    /// <summary>Drawn in the view's selection colour, or its no-focus colour while it has no focus.</summary>
    public override void Paint(Graphics g, CView view) {
      Color c = view == null ? Color.Blue : view.ContainsFocus ? view.PrimarySelectionColor : view.NoFocusSelectionColor;
      GraphicsPath path = GetPath();
      if (HandleID == 0) { using (Pen p = new Pen(c, PenWidth)) g.DrawPath(p, path); return; }
      using (Brush b = new SolidBrush(Filled ? c : Color.White)) g.FillPath(b, path);
      if (Pen != null) g.DrawPath(Pen, path);
    }
    public override GraphicsPath MakePath() {
      if (!Diamond) return base.MakePath();
      RectangleF r = Bounds;
      GraphicsPath p = new GraphicsPath();
      p.AddPolygon(new PointF[] { GetRectangleSpotLocation(r, Spot.Top), GetRectangleSpotLocation(r, Spot.Right),
        GetRectangleSpotLocation(r, Spot.Bottom), GetRectangleSpotLocation(r, Spot.Left) });
      return p;
    }
  }

  /// <summary>The objects selected in a view; each gets its handles while it is selected.</summary>
  public class CSelection : CCollection {
    private CView myView;
    private SizeF myHotSpot;
    private Dictionary<CObject, List<CObject>> myHandles = new Dictionary<CObject, List<CObject>>();

    public CSelection(CView view) { myView = view; }
    public CView View { get { return myView; } }
    public CObject Primary { get { return First; } }
    /// <summary>Where the pointer is, relative to the primary object, during a drag out of the view.</summary>
    public SizeF HotSpot { get { return myHotSpot; } set { myHotSpot = value; } }

    public override void Add(CObject obj) {
      if (obj == null || Contains(obj)) return;
      base.Add(obj);
      if (myView != null) {
        obj.AddSelectionHandles(this, obj);
        myView.RaiseObjectGotSelection(obj);
      }
    }
    public override bool Remove(CObject obj) {
      if (!base.Remove(obj)) return false;
      if (myView != null) {
        obj.RemoveSelectionHandles(this);
        RemoveHandles(obj);
        myView.RaiseObjectLostSelection(obj);
      }
      return true;
    }
    /// <summary>Makes obj the only selected object.</summary>
    public void Select(CObject obj) {
      if (Count == 1 && Primary == obj) return;
      if (myView != null) myView.RaiseSelectionStarting();
      foreach (CObject o in CopyArray()) if (o != obj) Remove(o);
      Add(obj);
      if (myView != null) myView.RaiseSelectionFinished();
    }
    public void Toggle(CObject obj) { if (Contains(obj)) Remove(obj); else Add(obj); }
    public override void Clear() {
      if (IsEmpty) return;
      if (myView != null) myView.RaiseSelectionStarting();
      foreach (CObject o in CopyArray()) Remove(o);
      if (myView != null) myView.RaiseSelectionFinished();
    }

    public RectangleF GetSelectionRectF() { return CDocument.ComputeBounds(this, myView); }

    #region Handles
    public int GetHandleCount(CObject obj) { List<CObject> l; return obj != null && myHandles.TryGetValue(obj, out l) ? l.Count : 0; }
    public void AddAllSelectionHandles() { foreach (CObject o in this) o.AddSelectionHandles(this, o); }
    public void RemoveAllSelectionHandles() { foreach (CObject o in new List<CObject>(myHandles.Keys)) RemoveHandles(o); }
    /// <summary>Refreshes the handles of a selected object after it moved or changed shape.</summary>
    internal void UpdateHandles(CObject obj) {
      if (myView == null) return;
      CObject sel = obj;
      while (sel != null && !Contains(sel)) sel = sel.Parent;
      if (sel != null && GetHandleCount(sel) > 0) sel.AddSelectionHandles(this, sel);
    }

    private IHandle AddHandle(CObject handled, CResizeHandle h) {
      if (myView == null) return h;
      List<CObject> l;
      if (!myHandles.TryGetValue(handled, out l)) myHandles[handled] = l = new List<CObject>();
      l.Add(h);
      myView.SelectionLayer.Add(h);
      return h;
    }
    /// <summary>A handle at loc that resizes obj (id is the spot or point the handle moves).</summary>
    public IHandle CreateResizeHandle(CObject obj, CObject selectedObj, PointF loc, int id, bool filled) {
      float w = myView != null ? myView.ResizeHandleWidth : 6, hh = myView != null ? myView.ResizeHandleHeight : 6;
      CResizeHandle h = new CResizeHandle(obj, selectedObj, id);
      h.Bounds = new RectangleF(loc.X - w / 2, loc.Y - hh / 2, w, hh);
      h.Filled = filled;
      Color c = myView != null ? myView.PrimarySelectionColor : Color.Blue;
      h.Pen = new Pen(Color.Black, myView != null ? myView.ResizeHandlePenWidth : 1);
      h.BrushColor = filled ? c : Color.White;
      return AddHandle(obj, h);
    }
    /// <summary>A frame around obj that cannot be dragged, for objects that cannot be resized.</summary>
    public IHandle CreateBoundingHandle(CObject obj, CObject selectedObj) {
      CResizeHandle h = new CResizeHandle(obj, selectedObj, 0);
      RectangleF r = obj.Bounds;
      float m = myView != null ? 2 / myView.DocScale : 2;
      CObject.InflateRect(ref r, m, m);
      h.Bounds = r;
      h.Selectable = false;
      h.BrushStyle = CBrushStyle.None;
      h.Pen = new Pen(myView != null ? myView.PrimarySelectionColor : Color.Blue, myView != null ? myView.BoundingHandlePenWidth : 1);
      return AddHandle(obj, h);
    }
    internal void RemoveHandles(CObject obj) {
      List<CObject> l;
      if (obj == null || !myHandles.TryGetValue(obj, out l)) return;
      myHandles.Remove(obj);
      foreach (CObject h in l) h.Remove();
    }
    #endregion
  }
}
