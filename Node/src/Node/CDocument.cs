using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Node {
  /// <summary>Something that holds layers: a document, or a view for its own view-only objects.</summary>
  public interface ILayerCollectionContainer {
    CLayerCollection Layers { get; }
    bool IsInDocument { get; }
    bool IsInView { get; }
  }
  /// <summary>What the user may do to the objects of a document, view or layer.</summary>
  public interface ILayerAbilities {
    bool CanMoveObjects();
    bool CanCopyObjects();
    bool CanResizeObjects();
    bool CanDeleteObjects();
    bool CanInsertObjects();
    bool CanLinkObjects();
    bool CanEditObjects();
  }

  /// <summary>A list of objects; optionally without duplicates.</summary>
  [Serializable]
  public class CCollection : ICollection, IEnumerable<CObject> {
    private List<CObject> myObjects = new List<CObject>();
    private bool myChecksDuplicates = true;
    public CCollection() {}
    public bool InternalChecksForDuplicates { get { return myChecksDuplicates; } set { myChecksDuplicates = value; } }
    public int Count { get { return myObjects.Count; } }
    public bool IsEmpty { get { return myObjects.Count == 0; } }
    public CObject First { get { return myObjects.Count > 0 ? myObjects[0] : null; } }
    public CObject Last { get { return myObjects.Count > 0 ? myObjects[myObjects.Count - 1] : null; } }
    public virtual void Add(CObject obj) { if (obj != null && (!myChecksDuplicates || !myObjects.Contains(obj))) myObjects.Add(obj); }
    public void Add(IPort port) { if (port != null) Add(port.CObject); }
    public void Add(CPort port) { Add((CObject)port); }
    public virtual bool Remove(CObject obj) { return myObjects.Remove(obj); }
    public bool Contains(CObject obj) { return obj != null && myObjects.Contains(obj); }
    public virtual void Clear() { myObjects.Clear(); }
    public CObject[] CopyArray() { return myObjects.ToArray(); }
    public IEnumerator<CObject> GetEnumerator() { return new List<CObject>(myObjects).GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    public void CopyTo(Array array, int index) { ((ICollection)myObjects).CopyTo(array, index); }
    public bool IsSynchronized { get { return false; } }
    public object SyncRoot { get { return this; } }
    internal List<CObject> List { get { return myObjects; } }
  }

  /// <summary>A z-ordered list of top-level objects, in a document or in a view.</summary>
  [Serializable]
  public class CLayer : IEnumerable<CObject> {
    private List<CObject> myObjects = new List<CObject>();
    private CDocument myDocument;
    [NonSerialized] private CView myView;
    private bool myVisible = true, myAllowMove = true, myAllowDelete = true, myAllowEdit = true;
    internal CLayer(CDocument doc, CView view) { myDocument = doc; myView = view; }

    public CDocument Document { get { return myDocument; } }
    /// <summary>The view of a view layer, else the document's view.</summary>
    public CView View { get { return myView ?? (myDocument != null ? myDocument.View : null); } }
    public bool IsInDocument { get { return myDocument != null; } }
    public bool IsInView { get { return myView != null; } }
    public bool Visible { get { return myVisible; } set { myVisible = value; RaiseChanged(904, 0, null, 0, null, CObject.NullRect, 0, null, CObject.NullRect); } }
    public bool AllowMove { get { return myAllowMove; } set { myAllowMove = value; } }
    public bool AllowDelete { get { return myAllowDelete; } set { myAllowDelete = value; } }
    public bool AllowEdit { get { return myAllowEdit; } set { myAllowEdit = value; } }
    public int Count { get { return myObjects.Count; } }

    public CLayerEnumerator GetEnumerator() { return new CLayerEnumerator(myObjects, true); }
    public CLayerEnumerator Backwards { get { return new CLayerEnumerator(myObjects, false); } }
    IEnumerator<CObject> IEnumerable<CObject>.GetEnumerator() { return GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    public bool Contains(CObject obj) { return obj != null && obj.Layer == this && obj.IsTopLevel; }

    /// <summary>Adds a top-level object in front of the others (taking it out of where it was).</summary>
    public void Add(CObject obj) {
      if (obj == null || Contains(obj)) return;
      if (myDocument != null) {
        CAddingObjectEventArgs e = new CAddingObjectEventArgs(obj);
        CView v = View;
        if (v != null) { v.OnAddingObjectEvent(this, e); if (e.Cancel) return; }
      }
      obj.Remove();
      myObjects.Add(obj);
      obj.SetLayer(this);
      RaiseChanged(CDocument.InsertedObject, 0, obj, 0, this, CObject.NullRect, 0, this, obj.Bounds);
    }
    /// <summary>Takes a top-level object out; a node takes its links out with it.</summary>
    public void Remove(CObject obj) {
      int i = obj != null ? myObjects.IndexOf(obj) : -1;
      if (i < 0) return;
      myObjects.RemoveAt(i);
      obj.SetLayer(null);
      RaiseChanged(CDocument.RemovedObject, 0, obj, i, this, obj.Bounds, 0, this, CObject.NullRect);
    }
    /// <summary>Moves obj to just after dest in z-order; with no dest, in front of all.</summary>
    public void MoveAfter(CObject dest, CObject obj) { MoveAfter(dest, obj, false); }
    /// <summary>With no dest, toBack puts obj behind all the others.</summary>
    public void MoveAfter(CObject dest, CObject obj, bool toBack) {
      if (!myObjects.Remove(obj)) return;
      int i = dest != null ? myObjects.IndexOf(dest) : -1;
      myObjects.Insert(i >= 0 ? i + 1 : toBack ? 0 : myObjects.Count, obj);
      RaiseChanged(CDocument.ChangedZOrder, 0, obj, 0, null, CObject.NullRect, 0, null, CObject.NullRect);
    }
    internal int IndexOf(CObject obj) { return myObjects.IndexOf(obj); }
    internal void InsertAt(int i, CObject obj) {
      obj.Remove();
      myObjects.Insert(Math.Max(0, Math.Min(i, myObjects.Count)), obj);
      obj.SetLayer(this);
      RaiseChanged(CDocument.InsertedObject, 0, obj, 0, this, CObject.NullRect, 0, this, obj.Bounds);
    }

    internal void RaiseChanged(int hint, int subhint, CObject obj, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect) {
      if (myDocument != null) myDocument.RaiseChanged(hint, subhint, obj, oldI, oldVal, oldRect, newI, newVal, newRect);
      else if (myView != null) myView.Invalidate();
    }
  }

  /// <summary>The layers of a document or view, back to front.</summary>
  [Serializable]
  public class CLayerCollection : IEnumerable<CLayer> {
    private List<CLayer> myLayers = new List<CLayer>();
    private CDocument myDocument;
    [NonSerialized] private CView myView;
    internal CLayerCollection(CDocument doc, CView view) { myDocument = doc; myView = view; myLayers.Add(new CLayer(doc, view)); }
    public CLayer Default { get { return myLayers[0]; } }
    public int Count { get { return myLayers.Count; } }
    public CLayer this[int i] { get { return myLayers[i]; } }
    public CLayer CreateNewLayerAfter(CLayer dest) {
      CLayer l = new CLayer(myDocument, myView);
      int i = dest != null ? myLayers.IndexOf(dest) : -1;
      myLayers.Insert(i < 0 ? myLayers.Count : i + 1, l);
      return l;
    }
    public IEnumerator<CLayer> GetEnumerator() { return myLayers.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    /// <summary>Puts the objects of coll in painting order, back to front.</summary>
    public void SortByZOrder(CCollection coll) {
      List<CObject> order = new List<CObject>();
      foreach (CLayer l in myLayers) foreach (CObject o in l) order.Add(o);
      coll.List.Sort((a, b) => order.IndexOf(a.TopLevelObject).CompareTo(order.IndexOf(b.TopLevelObject)));
    }
  }

  /// <summary>Walks every object of every layer of a document, back to front.</summary>
  public struct CLayerCollectionObjectEnumerator : IEnumerator<CObject>, IEnumerable<CObject> {
    private CLayerEnumerator myEnum;
    internal CLayerCollectionObjectEnumerator(CLayerCollection layers) {
      List<CObject> all = new List<CObject>();
      foreach (CLayer l in layers) foreach (CObject o in l) all.Add(o);
      myEnum = new CLayerEnumerator(all, true);
    }
    public CObject Current { get { return myEnum.Current; } }
    object IEnumerator.Current { get { return Current; } }
    public bool MoveNext() { return myEnum.MoveNext(); }
    public void Reset() { myEnum.Reset(); }
    public void Dispose() {}
    public CLayerCollectionObjectEnumerator GetEnumerator() { CLayerCollectionObjectEnumerator e = this; e.Reset(); return e; }
    IEnumerator<CObject> IEnumerable<CObject>.GetEnumerator() { return GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  /// <summary>Maps objects to their copies, so shared parts are copied once and links find their copied ports.</summary>
  public class CCopyDictionary {
    private Dictionary<CObject, CObject> myMap = new Dictionary<CObject, CObject>();
    private List<KeyValuePair<CLink, CLink>> myLinks = new List<KeyValuePair<CLink, CLink>>();
    public CCopyDictionary() {}
    public CCopyDictionary(CView view) { View = view; }
    public CView View;
    public CObject this[CObject obj] {
      get { CObject c; return obj != null && myMap.TryGetValue(obj, out c) ? c : null; }
      set { if (obj != null) myMap[obj] = value; }
    }
    /// <summary>The copy of obj, made now unless it was made before.</summary>
    public CObject Copy(CObject obj) {
      if (obj == null) return null;
      CObject c = this[obj];
      return c ?? obj.CopyObject(this);
    }
    internal void AddDelayedLink(CLink src, CLink copy) { myLinks.Add(new KeyValuePair<CLink, CLink>(src, copy)); }
    /// <summary>Connects copied links to the copies of their ports (none when a port was not copied).</summary>
    public void FinishDelayedCopies() {
      foreach (KeyValuePair<CLink, CLink> p in myLinks) p.Value.FixCopiedPorts(p.Key, this);
      myLinks.Clear();
    }
  }

  /// <summary>
  /// The objects of a diagram in layers. It reports every change through Changed, records the
  /// changes of open transactions for undo and redo, and keeps its size around its objects.
  /// </summary>
  [Serializable]
  public class CDocument : ILayerCollectionContainer, ILayerAbilities {
    public const int RepaintAll = 900, ChangedObject = 901, InsertedObject = 902, RemovedObject = 903,
      ChangedLayer = 904, ChangedZOrder = 905, ChangedSize = 906;

    private CLayerCollection myLayers;
    private PointF myTopLeft;
    private SizeF mySize;
    private bool myIsChanged, mySuspendsRouting;
    private CCollection myDelayedRoutings = new CCollection();
    [NonSerialized] private CView myView;
    [NonSerialized] private CChangedEventHandler myChanged;
    [NonSerialized] private List<List<CChangedEventArgs>> myEdits = new List<List<CChangedEventArgs>>();
    [NonSerialized] private List<string> myEditNames = new List<string>();
    [NonSerialized] private int myUndoIndex;
    [NonSerialized] private List<CChangedEventArgs> myCurrent;
    [NonSerialized] private int myTransactionLevel;
    [NonSerialized] private bool myUndoing;
    [NonSerialized] private Dictionary<KeyValuePair<CObject, int>, CChangedEventArgs> myPending = new Dictionary<KeyValuePair<CObject, int>, CChangedEventArgs>();

    public CDocument() { myLayers = new CLayerCollection(this, null); }

    public event CChangedEventHandler Changed { add { myChanged += value; } remove { myChanged -= value; } }

    #region Layers and objects
    public CLayerCollection Layers { get { return myLayers; } }
    public CLayer DefaultLayer { get { return myLayers.Default; } }
    public bool IsInDocument { get { return true; } }
    public bool IsInView { get { return false; } }
    /// <summary>The view that shows this document (the last main view given it).</summary>
    public CView View { get { return myView; } set { myView = value; } }
    public void Add(CObject obj) { DefaultLayer.Add(obj); }
    public void Remove(CObject obj) { if (obj != null && obj.Document == this) obj.Remove(); }
    public CLayerCollectionObjectEnumerator GetEnumerator() { return new CLayerCollectionObjectEnumerator(myLayers); }
    #endregion

    #region Size
    public PointF TopLeft { get { return myTopLeft; } set { myTopLeft = value; } }
    public SizeF Size { get { return mySize; } set { mySize = value; } }
    /// <summary>Grows the document to at least the given size; true when it changed.</summary>
    public bool UpdateDocumentSize(SizeF size) {
      SizeF n = new SizeF(Math.Max(mySize.Width, size.Width), Math.Max(mySize.Height, size.Height));
      if (n == mySize) return false;
      mySize = n;
      RaiseChanged(ChangedSize, 0, null, 0, null, CObject.NullRect, 0, null, CObject.NullRect);
      return true;
    }
    private void IncludeBounds(RectangleF b) {
      if (b.Width == 0 && b.Height == 0) return;
      float l = Math.Min(myTopLeft.X, b.Left), t = Math.Min(myTopLeft.Y, b.Top);
      float r = Math.Max(myTopLeft.X + mySize.Width, b.Right), bo = Math.Max(myTopLeft.Y + mySize.Height, b.Bottom);
      myTopLeft = new PointF(l, t);
      mySize = new SizeF(r - l, bo - t);
    }
    /// <summary>The union of the painted bounds of the objects.</summary>
    public static RectangleF ComputeBounds(IEnumerable<CObject> coll, CView view) {
      RectangleF r = CObject.NullRect;
      bool any = false;
      foreach (CObject o in coll) {
        if (o == null) continue;
        RectangleF b = o.ExpandPaintBounds(o.Bounds, view);
        r = any ? RectangleF.Union(r, b) : b;
        any = true;
      }
      return r;
    }
    #endregion

    #region Routing
    /// <summary>While set, links of moving ports are routed later, in DoDelayedRouting.</summary>
    public bool SuspendsRouting { get { return mySuspendsRouting; } set { mySuspendsRouting = value; } }
    public CCollection DelayedRoutings { get { return myDelayedRoutings; } }
    public void ResumeRouting(bool old, CView view) { SuspendsRouting = old; if (!old) DoDelayedRouting(null); }
    public void DoDelayedRouting(IEnumerable<CObject> coll) {
      foreach (CObject o in myDelayedRoutings) { CLink l = o as CLink; if (l != null && l.Document == this) l.CalculateStroke(); }
      myDelayedRoutings.Clear();
    }
    #endregion

    #region Changes and undo
    public bool IsDocumentChanged { get { return myIsChanged; } set { myIsChanged = value; } }

    internal void OnObjectChanging(CObject obj, int subhint) {
      if (myUndoing || myCurrent == null) return;
      CChangedEventArgs e = new CChangedEventArgs();
      e.Hint = ChangedObject; e.SubHint = subhint; e.CObject = obj; e.Document = this; e.IsBeforeChanging = true;
      obj.CopyOldValueForUndo(e);
      myPending[new KeyValuePair<CObject, int>(obj, subhint)] = e;
    }

    public void RaiseChanged(int hint, int subhint, CObject obj, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect) {
      CChangedEventArgs e = new CChangedEventArgs();
      e.Hint = hint; e.SubHint = subhint; e.CObject = obj; e.Document = this;
      e.OldInt = oldI; e.OldValue = oldVal; e.OldRect = oldRect; e.NewInt = newI; e.NewValue = newVal; e.NewRect = newRect;
      if (obj != null) {
        CChangedEventArgs pending;
        KeyValuePair<CObject, int> key = new KeyValuePair<CObject, int>(obj, subhint);
        if (hint == ChangedObject && myPending.TryGetValue(key, out pending)) { myPending.Remove(key); e.OldValue = pending.OldValue; }
        if (hint == ChangedObject) obj.CopyNewValueForRedo(e);
        if (hint == InsertedObject || hint == ChangedObject && subhint == CObject.ChangedBounds) IncludeBounds(obj.Bounds);
      }
      if (!myUndoing && myCurrent != null && obj != null && (hint != ChangedObject || !obj.Initializing)) myCurrent.Add(e);
      if (hint != RepaintAll) myIsChanged = true;
      if (myChanged != null) myChanged(this, e);
    }

    public void StartTransaction() {
      if (myTransactionLevel++ == 0) myCurrent = new List<CChangedEventArgs>();
    }
    /// <summary>Ends a transaction; the outermost one becomes one undoable edit when it changed anything.</summary>
    public bool FinishTransaction(string name) {
      if (myTransactionLevel == 0) return false;
      if (--myTransactionLevel > 0) return true;
      List<CChangedEventArgs> edit = myCurrent;
      myCurrent = null;
      myPending.Clear();
      if (edit == null || edit.Count == 0 || name == null) return false;
      if (myUndoIndex < myEdits.Count) { myEdits.RemoveRange(myUndoIndex, myEdits.Count - myUndoIndex); myEditNames.RemoveRange(myUndoIndex, myEditNames.Count - myUndoIndex); }
      myEdits.Add(edit); myEditNames.Add(name);
      myUndoIndex = myEdits.Count;
      return true;
    }
    /// <summary>Ends the open transactions and undoes what they changed.</summary>
    public void AbortTransaction() {
      List<CChangedEventArgs> edit = myCurrent;
      myCurrent = null; myTransactionLevel = 0; myPending.Clear();
      if (edit != null) Apply(edit, true);
    }
    public bool CanUndo() { return myTransactionLevel == 0 && myUndoIndex > 0; }
    public bool CanRedo() { return myTransactionLevel == 0 && myUndoIndex < myEdits.Count; }
    public void Undo() { if (CanUndo()) Apply(myEdits[--myUndoIndex], true); }
    public void Redo() { if (CanRedo()) Apply(myEdits[myUndoIndex++], false); }

    private void Apply(List<CChangedEventArgs> edit, bool undo) {
      myUndoing = true;
      try {
        for (int n = 0; n < edit.Count; n++) {
          CChangedEventArgs e = edit[undo ? edit.Count - 1 - n : n];
          CLayer layer = (e.OldValue ?? e.NewValue) as CLayer;
          if (e.Hint == InsertedObject && layer != null) { if (undo) e.CObject.Remove(); else layer.Add(e.CObject); }
          else if (e.Hint == RemovedObject && layer != null) { if (undo) layer.InsertAt(e.OldInt, e.CObject); else e.CObject.Remove(); }
          else if (e.Hint == ChangedObject && e.CObject != null) e.CObject.ChangeValue(e, undo);
        }
      } finally { myUndoing = false; }
      RaiseChanged(RepaintAll, 0, null, 0, null, CObject.NullRect, 0, null, CObject.NullRect);
    }
    #endregion

    #region Copy
    /// <summary>
    /// Copies the objects into this document, moved by offset: nodes and shapes first, then links,
    /// which keep only the ports that were copied with them.
    /// </summary>
    public CCopyDictionary CopyFromCollection(IEnumerable<CObject> coll, SizeF offset, CView view) {
      CCopyDictionary env = new CCopyDictionary(view);
      List<CObject> tops = new List<CObject>();
      foreach (CObject o in coll) if (o != null && o.CanCopy() && !tops.Contains(o.TopLevelObject)) tops.Add(o.TopLevelObject);
      List<CObject> copies = new List<CObject>();
      foreach (CObject o in tops.FindAll(o => !(o is CLink)).Concat(tops.FindAll(o => o is CLink))) { CObject c = env.Copy(o); if (c != null) copies.Add(c); }
      env.FinishDelayedCopies();
      foreach (CObject c in copies) {
        if (!(c is CLink) || ((CLink)c).FromPort == null && ((CLink)c).ToPort == null) { PointF p = c.Position; c.Position = new PointF(p.X + offset.Width, p.Y + offset.Height); }
        DefaultLayer.Add(c);
        if (c is CLink) ((CLink)c).CalculateStroke();
      }
      return env;
    }
    #endregion

    public bool CanMoveObjects() { return true; }
    public bool CanCopyObjects() { return true; }
    public bool CanResizeObjects() { return true; }
    public bool CanDeleteObjects() { return true; }
    public bool CanInsertObjects() { return true; }
    public bool CanLinkObjects() { return true; }
    public bool CanEditObjects() { return true; }
  }
}
