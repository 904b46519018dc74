using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Node {
  public interface IPort {
    CObject CObject { get; }
    int WhichSide { get; set; }
    lbeWhichSide WhichSideEnum { get; }
    double SortedKey { get; }
    INode Node { get; }
  }
  public interface ILink {
    CObject CObject { get; }
    IPort FromPort { get; set; }
    IPort ToPort { get; set; }
    INode FromNode { get; }
    INode ToNode { get; }
    float SortedKey { get; }
  }
  public interface INode {
    CObject CObject { get; }
    IEnumerable<INode> Sources { get; }
    IEnumerable<ILink> SourceLinks { get; }
    IEnumerable<ILink> DestinationLinks { get; }
  }
  /// <summary>A selection handle: which one it is, the object it resizes and the selected object.</summary>
  public interface IHandle {
    int HandleID { get; }
    CObject HandledObject { get; }
    CObject SelectedObject { get; }
    CObject CObject { get; }
  }

  /// <summary>Walks a snapshot of a port's links, all of them or only those entering or leaving.</summary>
  public struct CPortLinkEnumerator : IEnumerator<ILink>, IEnumerable<ILink> {
    private List<CLink> myArray;
    private int myIndex;
    internal CPortLinkEnumerator(List<CLink> links) { myArray = links; myIndex = -1; }
    public ILink Current { get { return myArray[myIndex]; } }
    object IEnumerator.Current { get { return Current; } }
    public int Count { get { return myArray.Count; } }
    public bool MoveNext() { if (myIndex + 1 < myArray.Count) { myIndex++; return true; } return false; }
    public void Reset() { myIndex = -1; }
    public void Dispose() {}
    public CPortLinkEnumerator GetEnumerator() { CPortLinkEnumerator e = this; e.Reset(); return e; }
    IEnumerator<ILink> IEnumerable<ILink>.GetEnumerator() { return GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }
  public struct CPortFilteredLinkEnumerator : IEnumerator<CLink>, IEnumerable<CLink> {
    private List<CLink> myArray;
    private int myIndex;
    internal CPortFilteredLinkEnumerator(List<CLink> links) { myArray = links; myIndex = -1; }
    public CLink Current { get { return myArray[myIndex]; } }
    object IEnumerator.Current { get { return Current; } }
    public int Count { get { return myArray.Count; } }
    public bool MoveNext() { if (myIndex + 1 < myArray.Count) { myIndex++; return true; } return false; }
    public void Reset() { myIndex = -1; }
    public void Dispose() {}
    public CPortFilteredLinkEnumerator GetEnumerator() { CPortFilteredLinkEnumerator e = this; e.Reset(); return e; }
    IEnumerator<CLink> IEnumerable<CLink>.GetEnumerator() { return GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  /// <summary>
  /// The place on a node where links attach. It knows its links, which ones it may take, and where
  /// and in which direction a link leaves or enters it.
  /// </summary>
  [Serializable]
  public class CPort : CShape, IPort {
    public const int ChangedPortObject = 1801, ChangedLinks = 1802;
    [NonSerialized] private List<CLink> myLinks = new List<CLink>();
    private int myFromSpot = Spot.NoSpot, myToSpot = Spot.NoSpot, myWhichSide;
    private float myEndSegmentLength = 10;
    private bool myValidFrom = true, myValidTo = true, myValidSingleLink, myAutoRescales = true, myInsideCollapsed;
    private CPortStyle myStyle = CPortStyle.Object;
    private CObject myPortObject;

    public CPort() { Size = new SizeF(6, 6); Selectable = false; Resizable = false; Pen = Pens.Black; BrushColor = Color.White; }

    #region Links
    internal List<CLink> LinkList { get { return myLinks; } }
    internal void AddLink(CLink l) { if (!myLinks.Contains(l)) myLinks.Add(l); }
    internal void RemoveLink(CLink l) { myLinks.Remove(l); }
    public CPortLinkEnumerator Links { get { return new CPortLinkEnumerator(new List<CLink>(myLinks)); } }
    public CPortFilteredLinkEnumerator SourceLinks { get { return new CPortFilteredLinkEnumerator(myLinks.FindAll(l => l.ToPort == (IPort)this)); } }
    public CPortFilteredLinkEnumerator DestinationLinks { get { return new CPortFilteredLinkEnumerator(myLinks.FindAll(l => l.FromPort == (IPort)this)); } }
    public int LinksCount { get { return myLinks.Count; } }
    public int SourceLinksCount { get { return SourceLinks.Count; } }
    public int DestinationLinksCount { get { return DestinationLinks.Count; } }
    /// <summary>Removes every link of this port from the diagram.</summary>
    public void ClearLinks() { foreach (CLink l in myLinks.ToArray()) l.Remove(); myLinks.Clear(); }
    /// <summary>Re-routes every link of this port, or queues them while the document suspends routing.</summary>
    public void UpdateLinks() {
      CDocument d = Document;
      foreach (CLink l in myLinks.ToArray()) if (d != null && d.SuspendsRouting) d.DelayedRoutings.Add(l); else l.CalculateStroke();
    }

    /// <summary>Tells the links of this port about a change of the port (same arguments as Changed).</summary>
    public void LinksOnPortChanged(int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect) {
      foreach (CLink l in myLinks.ToArray()) l.OnPortChanged(this, subhint, oldI, oldVal, oldRect, newI, newVal, newRect);
    }

    protected override void OnBoundsChanged(RectangleF old) { base.OnBoundsChanged(old); UpdateLinks(); }

    /// <summary>A port leaving the diagram takes its links with it.</summary>
    protected internal override void OnLayerChanged(CLayer oldLayer, CLayer newLayer) {
      base.OnLayerChanged(oldLayer, newLayer);
      if (newLayer == null && oldLayer != null && !oldLayer.IsInView)
        foreach (CLink l in myLinks.ToArray()) if (l.Layer == oldLayer || l.Document == oldLayer.Document) l.Remove();
    }
    #endregion

    #region Validity
    public bool IsValidFrom { get { return myValidFrom; } set { myValidFrom = value; } }
    public bool IsValidTo { get { return myValidTo; } set { myValidTo = value; } }
    public bool IsValidSingleLink { get { return myValidSingleLink; } set { myValidSingleLink = value; } }

    /// <summary>Whether a link may go from this port to toPort.</summary>
    public virtual bool IsValidLink(IPort toPort) {
      CPort to = toPort as CPort;
      if (to == null || to == this || !IsValidFrom || !to.IsValidTo) return false;
      if (IsValidSingleLink && LinksCount > 0 || to.IsValidSingleLink && to.LinksCount > 0) return false;
      INode n = Node;
      if (n != null && n == to.Node) return false;
      foreach (CLink l in myLinks) if (l.ToPort == toPort) return false;
      return true;
    }
    /// <summary>Whether one more link may end here.</summary>
    public bool CanLinkTo() { return IsValidTo && (!IsValidSingleLink || LinksCount == 0); }
    public virtual bool IsInputPort() { return IsValidTo && !IsValidFrom; }
    #endregion

    #region Side and link geometry
    public int WhichSide { get { return myWhichSide; } set { myWhichSide = value; } }
    public lbeWhichSide WhichSideEnum { get { return (lbeWhichSide)myWhichSide; } }
    /// <summary>The opposite side.</summary>
    public int WhichSideReversed { get { return myWhichSide ^ 1; } }
    /// <summary>Position along the side: Y for left and right ports, X for top and bottom ones.</summary>
    public double SortedKey { get { PointF c = Center; return myWhichSide <= 1 ? c.Y : c.X; } }
    /// <summary>Whether the port is among the ports picked in its document's view.</summary>
    public bool TempSelected { get { CDocument d = Document; return d != null && d.View != null && d.View.PortSelection.Contains(this); } }
    public int FromSpot { get { return myFromSpot; } set { myFromSpot = value; } }
    public int ToSpot { get { return myToSpot; } set { myToSpot = value; } }
    public float EndSegmentLength { get { return myEndSegmentLength; } set { myEndSegmentLength = value; } }
    public bool AutoRescales { get { return myAutoRescales; } set { myAutoRescales = value; } }
    public bool InsideCollapsedSubGraph { get { return myInsideCollapsed; } set { myInsideCollapsed = value; } }

    private PointF LinkPointAt(int spot, ILink link, bool from) {
      if (spot == Spot.NoSpot) {
        CObject other = null;
        if (link != null) { IPort op = from ? link.ToPort : link.FromPort; if (op != null) other = op.CObject; }
        return other != null ? GetLinkPointFromPoint(other.Center) : Center;
      }
      UnitNodePort u = this as UnitNodePort;
      return u != null ? u.GetLinkPoint(spot) : GetSpotLocation(spot);
    }
    public PointF GetFromLinkPoint(ILink link) { return LinkPointAt(FromSpot, link, true); }
    public PointF GetToLinkPoint(ILink link) { return LinkPointAt(ToSpot, link, false); }
    /// <summary>Where the line from p to the port's center enters the port.</summary>
    public PointF GetLinkPointFromPoint(PointF p) {
      PointF res;
      return GetNearestIntersectionPoint(p, Center, out res) ? res : Center;
    }
    public float GetFromEndSegmentLength(ILink link) { return EndSegmentLength; }
    public float GetToEndSegmentLength(ILink link) { return EndSegmentLength; }
    public float GetFromLinkDir(ILink link) { return SpotDir(FromSpot, link, true); }
    public float GetToLinkDir(ILink link) { return SpotDir(ToSpot, link, false); }
    private float SpotDir(int spot, ILink link, bool from) {
      switch (spot) {
        case Spot.Right: return 0;
        case Spot.Bottom: return 90;
        case Spot.Left: return 180;
        case Spot.Top: return 270;
      }
      IPort op = link == null ? null : from ? link.ToPort : link.FromPort;
      if (op == null || op.CObject == null) return 0;
      PointF a = Center, b = op.CObject.Center;
      return CStroke.GetAngle(b.X - a.X, b.Y - a.Y);
    }
    #endregion

    #region Appearance and structure
    public CPortStyle Style { get { return myStyle; } set { myStyle = value; Changed(ChangedPortObject, 0, null, NullRect, 0, null, NullRect); } }
    /// <summary>The object drawn for the port when Style is Object; it is fitted to the port's bounds.</summary>
    public CObject PortObject {
      get { return myPortObject; }
      set { CObject old = myPortObject; myPortObject = value; Changed(ChangedPortObject, 0, old, NullRect, 0, value, NullRect); }
    }
    /// <summary>The node this port belongs to.</summary>
    public INode Node { get { for (CObject p = Parent; p != null; p = p.Parent) if (p is INode) return (INode)p; return null; } }
    public INode ParentNode { get { return Node; } }
    public CObject CObject { get { return this; } }

    public override void Paint(Graphics g, CView view) {
      if (myStyle == CPortStyle.Object && myPortObject != null) {
        if (myPortObject.Bounds != Bounds) myPortObject.SetBoundsQuietly(Bounds);
        if (myPortObject is CShape) ((CShape)myPortObject).ResetPath();
        myPortObject.Paint(g, view);
      } else base.Paint(g, view);
    }

    public override CObject CopyObject(CCopyDictionary env) {
      CPort p = (CPort)base.CopyObject(env);
      if (p != null) {
        p.myLinks = new List<CLink>();
        if (myPortObject != null) p.myPortObject = myPortObject.CopyObject(new CCopyDictionary());
      }
      return p;
    }

    public override void ChangeValue(CChangedEventArgs e, bool undo) {
      if (e.SubHint == ChangedPortObject) { if (e.OldValue != null || e.NewValue != null) PortObject = (CObject)e.GetValue(undo); }
      else base.ChangeValue(e, undo);
    }
    #endregion
  }
}
