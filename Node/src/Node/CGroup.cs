using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Node {
  /// <summary>
  /// An object made of child objects: its bounds are their union, moving it moves them, and a
  /// child that changes size makes it lay out its children again.
  /// </summary>
  [Serializable]
  public class CGroup : CObject, IEnumerable<CObject> {
    public const int ChangedAddChild = 1051;
    public const int ChangedRemoveChild = 1052;

    private List<CObject> myChildren = new List<CObject>();
    [NonSerialized] private bool myMovingChildren;
    [NonSerialized] private bool myLayingOut;

    public CGroup() {}

    public int Count { get { return myChildren.Count; } }
    public CObject this[int i] { get { return myChildren[i]; } }
    /// <summary>Walks a snapshot of the children, back to front.</summary>
    public CLayerEnumerator GetEnumerator() { return new CLayerEnumerator(new List<CObject>(myChildren), true); }
    IEnumerator<CObject> IEnumerable<CObject>.GetEnumerator() { return GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    public CObject[] CopyArray() { return myChildren.ToArray(); }
    public bool Contains(CObject obj) { return obj != null && obj.Parent == this; }

    public virtual void Add(CObject obj) { Insert(myChildren.Count, obj); }
    public void InsertBefore(CObject before, CObject obj) {
      int i = before != null ? myChildren.IndexOf(before) : -1;
      Insert(i < 0 ? myChildren.Count : i, obj);
    }
    public void InsertAfter(CObject after, CObject obj) {
      int i = after != null ? myChildren.IndexOf(after) : -1;
      Insert(i < 0 ? myChildren.Count : i + 1, obj);
    }
    private void Insert(int index, CObject obj) {
      if (obj == null || obj == this || obj.Parent == this) return;
      obj.Remove();
      myChildren.Insert(index, obj);
      obj.SetParent(this);
      if (Layer != null) obj.OnLayerChanged(null, Layer);
      Changed(ChangedAddChild, index, obj, NullRect, 0, obj, NullRect);
      if (!Initializing) { LayoutChildren(obj); InvalidBounds = true; RectangleF b = Bounds; }
    }

    public virtual bool Remove(CObject obj) {
      int i = obj != null ? myChildren.IndexOf(obj) : -1;
      if (i < 0) return false;
      myChildren.RemoveAt(i);
      CLayer layer = Layer;
      obj.SetParent(null);
      if (layer != null) obj.OnLayerChanged(layer, null);
      Changed(ChangedRemoveChild, i, obj, NullRect, 0, obj, NullRect);
      if (!Initializing) { LayoutChildren(null); InvalidBounds = true; RectangleF b = Bounds; }
      return true;
    }

    public virtual string FindName(CObject child) { return ""; }
    public virtual CObject FindChild(string name) { return null; }

    protected internal override void OnLayerChanged(CLayer oldLayer, CLayer newLayer) {
      base.OnLayerChanged(oldLayer, newLayer);
      foreach (CObject c in myChildren.ToArray()) c.OnLayerChanged(oldLayer, newLayer);
    }

    /// <summary>Puts the children in place after childchanged (null: any) changed.</summary>
    public virtual void LayoutChildren(CObject childchanged) {}

    protected override RectangleF ComputeBounds() {
      RectangleF r = NullRect;
      bool any = false;
      foreach (CObject c in myChildren) {
        if (!c.Visible) continue;
        r = any ? RectangleF.Union(r, c.Bounds) : c.Bounds;
        any = true;
      }
      return any ? r : base.ComputeBounds();
    }

    /// <summary>Moves the children by the offset and scales them by the size change.</summary>
    protected override void OnBoundsChanged(RectangleF old) {
      base.OnBoundsChanged(old);
      RectangleF nw = Bounds;
      if (myChildren.Count == 0 || old.Width == 0 && old.Height == 0 && old.X == 0 && old.Y == 0 && Initializing) return;
      float sx = old.Width > 0 ? nw.Width / old.Width : 1, sy = old.Height > 0 ? nw.Height / old.Height : 1;
      bool moveOnly = old.Size == nw.Size;
      myMovingChildren = true;
      try {
        foreach (CObject c in myChildren.ToArray()) {
          if (c is CLink) continue;
          RectangleF cb = c.Bounds;
          if (moveOnly) c.Position = new PointF(cb.X + nw.X - old.X, cb.Y + nw.Y - old.Y);
          else c.Bounds = new RectangleF(nw.X + (cb.X - old.X) * sx, nw.Y + (cb.Y - old.Y) * sy, cb.Width * sx, cb.Height * sy);
        }
      } finally { myMovingChildren = false; }
      if (!moveOnly) LayoutChildren(null);
    }

    internal void OnChildBoundsChanged(CObject child, RectangleF old) {
      if (myMovingChildren || myLayingOut || Initializing) return;
      myLayingOut = true;
      try { LayoutChildren(child); } finally { myLayingOut = false; }
      InvalidBounds = true;
      RectangleF b = Bounds;
    }

    public override CObject CopyObject(CCopyDictionary env) {
      CGroup g = (CGroup)base.CopyObject(env);
      if (g != null) {
        g.myChildren = new List<CObject>();
        bool init = g.Initializing;
        g.Initializing = true;
        CopyChildren(g, env);
        g.Initializing = init;
      }
      return g;
    }

    protected virtual void CopyChildren(CGroup newgroup, CCopyDictionary env) {
      foreach (CObject c in myChildren) {
        CObject cc = env.Copy(c);
        if (cc != null) { newgroup.myChildren.Add(cc); cc.SetParent(newgroup); }
      }
    }

    public override void ChangeValue(CChangedEventArgs e, bool undo) {
      switch (e.SubHint) {
        case ChangedAddChild:
          if (undo) Remove((CObject)e.OldValue); else Insert(Math.Min(e.OldInt, myChildren.Count), (CObject)e.OldValue);
          break;
        case ChangedRemoveChild:
          if (undo) Insert(Math.Min(e.OldInt, myChildren.Count), (CObject)e.OldValue); else Remove((CObject)e.OldValue);
          break;
        default: base.ChangeValue(e, undo); break;
      }
    }

    public override void Paint(Graphics g, CView view) {
      foreach (CObject c in myChildren) {
        if (!c.CanView()) continue;
        if (view != null && view.IsPrinting && !c.CanPrint()) continue;
        c.Paint(g, view);
      }
    }

    public override bool ContainsPoint(PointF p) {
      for (int i = myChildren.Count - 1; i >= 0; i--)
        if (myChildren[i].CanView() && myChildren[i].ContainsPoint(p)) return true;
      return false;
    }

    /// <summary>The front-most visible child at p, descending into child groups.</summary>
    public virtual CObject PickChild(PointF p, bool selectableOnly) {
      for (int i = myChildren.Count - 1; i >= 0; i--) {
        CObject c = myChildren[i];
        if (!c.CanView() || !c.ContainsPoint(p)) continue;
        CGroup cg = c as CGroup;
        CObject found = cg != null ? cg.PickChild(p, selectableOnly) : null;
        if (found != null) return found;
        if (!selectableOnly || c.CanSelect()) return c;
      }
      return null;
    }

    public override RectangleF ExpandPaintBounds(RectangleF rect, CView view) {
      foreach (CObject c in myChildren) rect = UnionRect(rect, c.ExpandPaintBounds(c.Bounds, view));
      return base.ExpandPaintBounds(rect, view);
    }
  }

  /// <summary>A group that links can connect to through its ports.</summary>
  [Serializable]
  public class CNode : CGroup, INode {
    public enum Search { Links, SourceLinks, DestinationLinks, Nodes, Sources, Destinations, Ports }

    /// <summary>The links, nodes or ports around this node that the search names.</summary>
    public List<T> findAll<T>(Search s) where T : class {
      List<T> res = new List<T>();
      foreach (CPort p in AllPorts()) {
        if (s == Search.Ports) { Add(res, p as T); continue; }
        foreach (CLink l in p.LinkList) {
          bool incoming = l.ToPort == (IPort)p, outgoing = l.FromPort == (IPort)p;
          bool take = s == Search.Links || s == Search.Nodes || (s == Search.SourceLinks || s == Search.Sources) && incoming
            || (s == Search.DestinationLinks || s == Search.Destinations) && outgoing;
          if (!take) continue;
          if (s == Search.Links || s == Search.SourceLinks || s == Search.DestinationLinks) Add(res, l as T);
          else {
            INode other = (incoming ? l.FromNode : null) ?? (outgoing ? l.ToNode : null);
            if (s == Search.Nodes && other == (INode)this) other = incoming ? l.ToNode : l.FromNode;
            Add(res, other as T);
          }
        }
      }
      return res;
    }
    private static void Add<T>(List<T> list, T item) where T : class { if (item != null && !list.Contains(item)) list.Add(item); }

    private IEnumerable<CPort> AllPorts() {
      foreach (CObject c in this) {
        if (c is CPort) yield return (CPort)c;
        else if (c is CGroup && !(c is CNode)) foreach (CObject cc in (CGroup)c) if (cc is CPort) yield return (CPort)cc;
      }
    }

    public CNodeLinkEnumerator Links { get { return new CNodeLinkEnumerator(this, Search.Links); } }
    public CNodeLinkEnumerator SourceLinks { get { return new CNodeLinkEnumerator(this, Search.SourceLinks); } }
    public CNodeLinkEnumerator DestinationLinks { get { return new CNodeLinkEnumerator(this, Search.DestinationLinks); } }
    public CNodeNodeEnumerator Nodes { get { return new CNodeNodeEnumerator(this, Search.Nodes); } }
    public CNodeNodeEnumerator Sources { get { return new CNodeNodeEnumerator(this, Search.Sources); } }
    public CNodeNodeEnumerator Destinations { get { return new CNodeNodeEnumerator(this, Search.Destinations); } }
    public CNodePortEnumerator Ports { get { return new CNodePortEnumerator(this, Search.Ports); } }
    IEnumerable<INode> INode.Sources { get { return Sources; } }
    IEnumerable<ILink> INode.SourceLinks { get { return SourceLinks; } }
    IEnumerable<ILink> INode.DestinationLinks { get { return DestinationLinks; } }
    CObject INode.CObject { get { return this; } }

    /// <summary>Moving a node re-routes the links of its ports.</summary>
    protected override void OnBoundsChanged(RectangleF old) {
      base.OnBoundsChanged(old);
      foreach (CPort p in AllPorts()) p.UpdateLinks();
    }
  }

  public interface ICollapsible {
    bool Collapsible { get; set; }
    bool IsExpanded { get; }
    void Collapse();
    void Expand();
  }

  /// <summary>A node that holds other nodes and links, under a label.</summary>
  [Serializable]
  public class CSubGraphBase : CNode {
    private CText myLabel;
    public virtual CText Label {
      get { return myLabel; }
      set { if (myLabel != null) Remove(myLabel); myLabel = value; if (value != null) Add(value); }
    }
  }

  /// <summary>The small handle of a subgraph that the user grabs.</summary>
  [Serializable]
  public class CSubGraphHandle : CRectangle {
    public CSubGraphHandle() { Selectable = false; Resizable = false; Size = new SizeF(10, 10); Pen = null; }
  }

  public class CSizeFConverter : SizeFConverter {}

  /// <summary>A link drawn with labels: the link itself is RealLink, the labels its siblings.</summary>
  [Serializable]
  public class CLabeledLink : CGroup {
    private CStroke myRealLink;
    public CStroke RealLink {
      get { return myRealLink; }
      set { if (myRealLink != null) Remove(myRealLink); myRealLink = value; if (value != null) Add(value); }
    }
  }

  /// <summary>A group drawn as a list: a filled, bordered box with lines between its items.</summary>
  [Serializable]
  public class CListGroup : CGroup {
    public const int ChangedLinePen = 2503, ChangedBorderPen = 2504, ChangedBrush = 2505;
    private Pen myLinePen = Pens.Gray, myBorderPen = Pens.Black;
    private CBrushInfo myBrush = new CBrushInfo();

    public Pen LinePen { get { return myLinePen; } set { Pen old = myLinePen; myLinePen = value; Changed(ChangedLinePen, 0, old, NullRect, 0, value, NullRect); } }
    public Pen BorderPen { get { return myBorderPen; } set { Pen old = myBorderPen; myBorderPen = value; Changed(ChangedBorderPen, 0, old, NullRect, 0, value, NullRect); } }
    public Brush Brush { get { return myBrush.MakeBrush(Bounds, null); } set { CBrushInfo n = myBrush.Clone(); n.SetBrush(value); SetBrush(n); } }
    private void SetBrush(CBrushInfo n) { CBrushInfo old = myBrush; myBrush = n; Changed(ChangedBrush, 0, old, NullRect, 0, n, NullRect); }
    private CBrushInfo Edit() { CBrushInfo n = myBrush.Clone(); n.Custom = null; return n; }
    public CBrushStyle BrushStyle { get { return myBrush.Style; } set { CBrushInfo n = Edit(); n.Style = value; SetBrush(n); } }
    public Color BrushColor { get { return myBrush.Color; } set { CBrushInfo n = Edit(); n.Color = value; SetBrush(n); } }
    public Color BrushForeColor { get { return myBrush.ForeColor; } set { CBrushInfo n = Edit(); n.ForeColor = value; SetBrush(n); } }
    public Color BrushMidColor { get { return myBrush.MidColor; } set { CBrushInfo n = Edit(); n.MidColor = value; SetBrush(n); } }
    public PointF BrushPoint { get { return myBrush.Point; } set { CBrushInfo n = Edit(); n.Point = value; SetBrush(n); } }
    public PointF BrushStartPoint { get { return myBrush.StartPoint; } set { CBrushInfo n = Edit(); n.StartPoint = value; SetBrush(n); } }
    public float BrushMidFraction { get { return myBrush.MidFraction; } set { CBrushInfo n = Edit(); n.MidFraction = value; SetBrush(n); } }
    public SizeF BrushFocusScales { get { return myBrush.FocusScales; } set { CBrushInfo n = Edit(); n.FocusScales = value; SetBrush(n); } }

    public override void ChangeValue(CChangedEventArgs e, bool undo) {
      switch (e.SubHint) {
        case ChangedLinePen: LinePen = (Pen)e.GetValue(undo); break;
        case ChangedBorderPen: BorderPen = (Pen)e.GetValue(undo); break;
        case ChangedBrush: SetBrush((CBrushInfo)e.GetValue(undo)); break;
        default: base.ChangeValue(e, undo); break;
      }
    }

    public override void Paint(Graphics g, CView view) {
      RectangleF r = Bounds;
      Brush b = Brush;
      if (b != null) g.FillRectangle(b, r);
      bool first = true;
      if (myLinePen != null)
        foreach (CObject c in this) {
          if (!first && c.Visible) g.DrawLine(myLinePen, r.X, c.Top, r.Right, c.Top);
          first = false;
        }
      base.Paint(g, view);
      if (myBorderPen != null) g.DrawRectangle(myBorderPen, r.X, r.Y, r.Width, r.Height);
    }
  }
}
