using System;
using System.Drawing;
using System.Windows.Forms;

namespace Node {
  /// <summary>A mouse and keyboard mode of a view; the view passes its input to its current tool.</summary>
  public interface ITool {
    CView View { get; }
    bool CanStart();
    void Start();
    void Stop();
    void DoMouseDown();
    void DoMouseMove();
    void DoMouseUp();
    void DoMouseWheel();
    void DoMouseHover();
    void DoCancelMouse();
    void DoKeyDown();
    void DoKeyUp();
  }

  /// <summary>The base of the tools: access to the view, its selection and the inputs of a gesture.</summary>
  [Serializable]
  public class CTool : ITool {
    [NonSerialized] private CView myView;
    [NonSerialized] private CObject myCurrentObject;
    private string myTransactionResult;

    public CTool(CView view) { myView = view; }
    public CView View { get { return myView; } }
    public CSelection Selection { get { return myView.Selection; } }
    public CObject CurrentObject { get { return myCurrentObject; } set { myCurrentObject = value; } }
    public CInputEventArgs FirstInput { get { return myView.FirstInput; } }
    public CInputEventArgs LastInput { get { return myView.LastInput; } }
    /// <summary>The name of the undoable edit; null when the gesture changed nothing lasting.</summary>
    public string TransactionResult { get { return myTransactionResult; } set { myTransactionResult = value; } }

    public virtual bool CanStart() { return true; }
    public virtual void Start() {}
    public virtual void Stop() {}
    public virtual void DoMouseDown() {}
    public virtual void DoMouseMove() {}
    public virtual void DoMouseUp() { StopTool(); }
    public virtual void DoMouseWheel() { View.DoWheel(LastInput); }
    public virtual void DoMouseHover() {}
    public virtual void DoCancelMouse() { TransactionResult = null; StopTool(); }
    public virtual void DoKeyDown() { if (LastInput.Key == Keys.Escape) DoCancelMouse(); }
    public virtual void DoKeyUp() {}

    /// <summary>Hands the view back to its default tool.</summary>
    public void StopTool() { if (myView.Tool == this) myView.Tool = null; }
    public void StartTransaction() { TransactionResult = null; myView.StartTransaction(); }
    public void StopTransaction() { myView.FinishTransaction(TransactionResult); }
    public bool IsBeyondDragSize() {
      Size d = SystemInformation.DragSize;
      return Math.Abs(LastInput.ViewPoint.X - FirstInput.ViewPoint.X) > d.Width / 2 || Math.Abs(LastInput.ViewPoint.Y - FirstInput.ViewPoint.Y) > d.Height / 2;
    }
    public static SizeF SubtractPoints(PointF a, PointF b) { return new SizeF(a.X - b.X, a.Y - b.Y); }
    public static SizeF SubtractPoints(SizeF a, PointF b) { return new SizeF(a.Width - b.X, a.Height - b.Y); }
    public static SizeF SubtractPoints(PointF a, SizeF b) { return new SizeF(a.X - b.Width, a.Y - b.Height); }

    /// <summary>Selects what the click hit: Control toggles it, Shift adds it, else it becomes the selection.</summary>
    public virtual void DoSelect(CInputEventArgs evt) {
      CObject obj = View.PickObject(true, false, evt.DocPoint, true);
      CurrentObject = obj;
      if (obj == null) { if (!evt.Control && !evt.Shift) Selection.Clear(); return; }
      if (evt.Control) Selection.Toggle(obj);
      else if (evt.Shift) Selection.Add(obj);
      else if (!Selection.Contains(obj)) Selection.Select(obj);
      else if (Selection.Primary != obj) { Selection.Remove(obj); Selection.Add(obj); }
    }
    /// <summary>Reports a single or double click on what it hit, or on the background.</summary>
    public virtual void DoClick(CInputEventArgs evt) {
      CObject obj = View.PickObject(true, false, evt.DocPoint, false);
      if (evt.DoubleClick) View.DoDoubleClick(evt, obj); else View.DoSingleClick(evt, obj);
    }
  }

  /// <summary>The default tool: starts the first mouse tool that can start for a press, a drag or a release.</summary>
  [Serializable]
  public class CToolManager : CTool {
    public CToolManager(CView view) : base(view) {}
    public override void DoMouseDown() { if (!PickTool(View.MouseDownTools)) View.DoBackgroundMouseDown(); }
    public override void DoMouseMove() { if (LastInput.Buttons != MouseButtons.None) PickTool(View.MouseMoveTools); }
    public override void DoMouseUp() { PickTool(View.MouseUpTools); }
    public override void DoMouseHover() { View.DoHover(LastInput); }
    public override void DoKeyDown() { View.DoKeyDown(LastInput); }
    public override void DoCancelMouse() {}
    private bool PickTool(System.Collections.Generic.List<ITool> tools) {
      foreach (ITool t in tools) {
        if (!t.CanStart()) continue;
        View.Tool = t;
        return true;
      }
      return false;
    }
  }

  /// <summary>Drags a handle of a selected object to resize it (or move one of its points).</summary>
  [Serializable]
  public class CToolResizing : CTool {
    private int myHandleID;
    private RectangleF myOriginalBounds;
    private CObject mySelected;
    public CToolResizing(CView view) : base(view) {}
    public SizeF MinimumSize = new SizeF(1, 1), MaximumSize = new SizeF(1e9f, 1e9f);
    public int HandleID { get { return myHandleID; } }

    public override bool CanStart() {
      if (FirstInput.IsContextButton || View.RunMode || !View.CanResizeObjects()) return false;
      IHandle h = View.PickObject(false, true, FirstInput.DocPoint, true) as IHandle;
      return h != null && h.HandleID != 0 && h.HandleID != 1024 && h.HandleID != 1025 && h.HandledObject != null && h.HandledObject.CanResize();
    }
    public override void Start() {
      IHandle h = (IHandle)View.PickObject(false, true, FirstInput.DocPoint, true);
      CurrentObject = h.HandledObject;
      mySelected = h.SelectedObject;
      myHandleID = h.HandleID;
      myOriginalBounds = CurrentObject.Bounds;
      StartTransaction();
      CurrentObject.RemoveSelectionHandles(Selection);
    }
    public override void DoMouseMove() { DoResizing(CInputState.Continue); View.DoAutoScroll(LastInput.ViewPoint); }
    public override void DoMouseUp() {
      DoResizing(CInputState.Finish);
      TransactionResult = "Resize";
      View.RaiseObjectResized(CurrentObject);
      StopTool();
    }
    public override void DoCancelMouse() { DoResizing(CInputState.Cancel); TransactionResult = null; StopTool(); }
    public virtual void DoResizing(CInputState evttype) {
      if (CurrentObject == null) return;
      PointF p = evttype == CInputState.Cancel ? FirstInput.DocPoint : View.SnapResizePoint(LastInput.DocPoint, CurrentObject);
      CurrentObject.DoResize(View, myOriginalBounds, p, myHandleID, evttype, MinimumSize, MaximumSize);
    }
    public override void Stop() {
      View.StopAutoScroll();
      View.DrawXorBox(Rectangle.Empty, false);
      if (CurrentObject != null && mySelected != null && Selection.Contains(mySelected)) mySelected.AddSelectionHandles(Selection, mySelected);
      CurrentObject = null;
      mySelected = null;
      StopTransaction();
    }
  }

  /// <summary>Drags a box over the background and selects what it covers.</summary>
  [Serializable]
  public class CToolRubberBanding : CTool {
    private Rectangle myBox;
    public CToolRubberBanding(CView view) : base(view) {}
    public Rectangle Box { get { return myBox; } }
    public override bool CanStart() {
      return !FirstInput.IsContextButton && IsBeyondDragSize() && View.PickObject(true, false, FirstInput.DocPoint, true) == null;
    }
    public override void DoMouseMove() {
      Point a = FirstInput.ViewPoint, b = LastInput.ViewPoint;
      myBox = Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
      View.DrawXorBox(myBox, true);
      View.DoAutoScroll(LastInput.ViewPoint);
    }
    public override void DoMouseUp() {
      DoMouseMove();
      View.DrawXorBox(myBox, false);
      View.SelectInRectangle(View.ConvertViewToDoc(myBox), LastInput.Shift || LastInput.Control);
      StopTool();
    }
    public override void Stop() { View.StopAutoScroll(); View.DrawXorBox(myBox, false); myBox = Rectangle.Empty; }
  }

  /// <summary>A right click: selects what it hit (unless it is already selected) and reports the click.</summary>
  [Serializable]
  public class CToolContext : CTool {
    private bool mySingleSelection = true;
    public CToolContext(CView view) : base(view) {}
    public bool SingleSelection { get { return mySingleSelection; } set { mySingleSelection = value; } }
    public override bool CanStart() { return LastInput.IsContextButton; }
    public override void Start() {
      CObject obj = View.PickObject(true, false, LastInput.DocPoint, true);
      if (obj != null && (!Selection.Contains(obj) || mySingleSelection && Selection.Count > 1)) Selection.Select(obj);
      if (obj == null && mySingleSelection) Selection.Clear();
      View.DoContextClick(LastInput, obj);
      StopTool();
    }
  }

  /// <summary>
  /// Draws a new link from a port, or moves an end of an existing link, through temporary ports
  /// and links in the view's own layer; the real link is made when the mouse is released over a
  /// port that may take it.
  /// </summary>
  [Serializable]
  public class CToolLinking : CTool {
    /// <summary>A port of the view layer that an end of a link being drawn is attached to.</summary>
    [Serializable]
    public class CTemporaryPort : CPort {
      public IPort AllocatedPort;
      public CTemporaryPort() { Style = CPortStyle.None; Pen = null; BrushStyle = CBrushStyle.None; Size = new SizeF(0, 0); }
    }

    private ILink myLink;
    private IPort myOriginalStartPort, myStartPort, myEndPort, myOriginalEndPort;
    private bool myForwards = true;
    protected bool myLinkingNew;
    [NonSerialized] public CMultiLinkManager myMultiLinkManager;

    public CToolLinking(CView view) : base(view) { myMultiLinkManager = new CMultiLinkManager(view, this); }

    public ILink Link { get { return myLink; } set { myLink = value; } }
    public IPort OriginalStartPort { get { return myOriginalStartPort; } set { myOriginalStartPort = value; } }
    /// <summary>The temporary port at the fixed end, and the one that follows the mouse.</summary>
    public IPort StartPort { get { return myStartPort; } }
    public IPort EndPort { get { return myEndPort; } }
    /// <summary>True when the link is drawn from its From end towards its To end.</summary>
    public bool Forwards { get { return myForwards; } set { myForwards = value; } }
    public bool IsDoubleClick { get { return LastInput.DoubleClick; } }

    public override bool CanStart() {
      if (FirstInput.IsContextButton || View.RunMode || !View.CanLinkObjects()) return false;
      IPort p = PickPort(FirstInput.DocPoint);
      OriginalStartPort = p;
      return p != null && (IsValidFromPort(p) || IsValidToPort(p));
    }
    public override void Start() { StartTransaction(); }
    public override void DoMouseMove() { DoLinking(LastInput.DocPoint); View.DoAutoScroll(LastInput.ViewPoint); }
    public override void DoMouseUp() {
      IPort p = PickNearestPort(LastInput.DocPoint);
      if (p != null) {
        if (myLinkingNew) { if (Forwards) DoNewLink(OriginalStartPort, p); else DoNewLink(p, OriginalStartPort); }
        else if (Forwards) DoRelink(Link, OriginalStartPort, p); else DoRelink(Link, p, OriginalStartPort);
      } else if (!myLinkingNew) DoNoRelink(Link, Forwards ? OriginalStartPort : null, Forwards ? null : OriginalStartPort);
      StopTool();
    }
    public override void DoCancelMouse() {
      if (!myLinkingNew && myLink != null) RestoreRelinked();
      TransactionResult = null;
      StopTool();
    }

    public override void Stop() {
      myMultiLinkManager.Stop();
      if (!myLinkingNew && myLink != null && myEndPort != null && (myLink.ToPort == myEndPort || myLink.FromPort == myEndPort)) RestoreRelinked();
      if (myLinkingNew && myLink != null && myLink.CObject.IsInView) { myLink.FromPort = null; myLink.ToPort = null; myLink.CObject.Remove(); }
      foreach (IPort p in new IPort[] { myStartPort, myEndPort }) if (p != null && p.CObject.IsInView) p.CObject.Remove();
      myStartPort = myEndPort = null;
      myLink = null;
      myOriginalEndPort = null;
      myLinkingNew = false;
      CurrentObject = null;
      View.StopAutoScroll();
      StopTransaction();
    }

    #region Ports
    public bool IsValidFromPort(IPort p) { CPort cp = p as CPort; return cp != null && cp.IsValidFrom && cp.CanView(); }
    public bool IsValidToPort(IPort p) { CPort cp = p as CPort; return cp != null && cp.IsValidTo && cp.CanView(); }
    public virtual bool IsValidLink(IPort from, IPort to) { CPort f = from as CPort; return f != null && f.IsValidLink(to); }

    /// <summary>The document port under p, if any.</summary>
    public IPort PickPort(PointF p) {
      foreach (CPort port in View.DocumentPorts()) {
        RectangleF r = port.Bounds;
        CObject.InflateRect(ref r, 2, 2);
        if (r.Contains(p) && port.CanView()) return port;
      }
      return null;
    }
    /// <summary>The nearest port within PortGravity of p that a link from (or to) the start port may reach.</summary>
    public IPort PickNearestPort(PointF p) {
      IPort start = OriginalStartPort;
      IPort best = null;
      float bestD = View.PortGravity * View.PortGravity;
      foreach (CPort port in View.DocumentPorts()) {
        if (!port.CanView() || start != null && (Forwards ? !IsValidLink(start, port) : !IsValidLink(port, start))) continue;
        PointF c = port.Center;
        float d = (c.X - p.X) * (c.X - p.X) + (c.Y - p.Y) * (c.Y - p.Y);
        RectangleF r = port.Bounds;
        if (r.Contains(p)) d = 0;
        if (d <= bestD) { bestD = d; best = port; }
      }
      return best;
    }

    /// <summary>A temporary port: a copy of the template's side and spots, or (following) a point at p.</summary>
    public IPort F_CreateTemporaryPort(UnitNodePort template, PointF p, bool isTo, bool follows) {
      CTemporaryPort tp = new CTemporaryPort();
      if (!follows && template != null) F_ImitatePort(tp, template);
      else tp.Bounds = new RectangleF(p, new SizeF(0, 0));
      tp.IsValidFrom = !isTo;
      tp.IsValidTo = isTo;
      View.Layers.Default.Add(tp);
      return tp;
    }
    /// <summary>A temporary link in the view layer between two (temporary) ports.</summary>
    public ILink F_CreateTemporaryLink(IPort from, IPort to) {
      CLink l = new CPolygonLink();
      l.Pen = new Pen(View.PrimarySelectionColor, 1);
      l.Selectable = false;
      l.FromPort = from;
      l.ToPort = to;
      View.Layers.Default.Add(l);
      l.CalculateStroke();
      return l;
    }
    /// <summary>Gives the temporary port the place, side and spots of real (or plain ones when null).</summary>
    public void F_ImitatePort(IPort temp, IPort real) {
      CPort t = temp as CPort, r = real as CPort;
      if (t == null) return;
      if (r != null) {
        t.WhichSide = r.WhichSide; t.FromSpot = r.FromSpot; t.ToSpot = r.ToSpot; t.EndSegmentLength = r.EndSegmentLength;
        t.Bounds = r.Bounds;
      } else { t.FromSpot = Spot.NoSpot; t.ToSpot = Spot.NoSpot; }
    }
    #endregion

    #region Linking
    /// <summary>Begins a new link at port; ports selected with it on the same side get links too.</summary>
    public void StartNewLink(IPort port, PointF dc) {
      myLinkingNew = true;
      OriginalStartPort = port;
      Forwards = IsValidFromPort(port);
      UnitNodePort up = port as UnitNodePort;
      myStartPort = F_CreateTemporaryPort(up, port.CObject.Center, !Forwards, false);
      if (up == null) F_ImitatePort(myStartPort, port);
      myEndPort = F_CreateTemporaryPort(up, dc, Forwards, true);
      Link = Forwards ? F_CreateTemporaryLink(myStartPort, myEndPort) : F_CreateTemporaryLink(myEndPort, myStartPort);
      if (up != null && View.PortSelection.Count > 0) myMultiLinkManager.CreateRelevantLinks(up, dc, Forwards);
      DoLinking(dc);
    }
    /// <summary>Begins moving one end of an existing link: the To end when forwards, else the From end.</summary>
    public void StartRelink(ILink link, bool forwards, PointF dc) {
      myLinkingNew = false;
      Link = link;
      Forwards = forwards;
      OriginalStartPort = forwards ? link.FromPort : link.ToPort;
      myOriginalEndPort = forwards ? link.ToPort : link.FromPort;
      myEndPort = F_CreateTemporaryPort(null, dc, forwards, true);
      if (forwards) link.ToPort = myEndPort; else link.FromPort = myEndPort;
      DoLinking(dc);
    }
    /// <summary>Moves the loose end to dc, or onto the nearest port that may take it.</summary>
    public void DoLinking(PointF dc) {
      if (myEndPort == null) return;
      IPort near = PickNearestPort(dc);
      F_ImitatePort(myEndPort, near);
      if (near == null) myEndPort.CObject.Bounds = new RectangleF(dc, new SizeF(0, 0));
      if (myMultiLinkManager.LinkCount > 0) myMultiLinkManager.DoLinking(myStartPort, myEndPort, dc, near);
    }
    /// <summary>Makes a real link from one port to another.</summary>
    public ILink DoNewLink(IPort from, IPort to) { return DoNewLink(Link, from, to); }
    /// <summary>Makes a real link like the temporary one (its bends included) from one port to another.</summary>
    public ILink DoNewLink(ILink temp, IPort from, IPort to) {
      ILink l = View.CreateLink(from, to);
      if (l == null) return null;
      CLink cl = l as CLink, tl = temp as CLink;
      if (cl != null && tl != null && tl != cl) { cl.CopyUserInsertedPoints(tl); cl.CalculateStroke(); }
      TransactionResult = "New Link";
      View.RaiseLinkCreated(l.CObject);
      return l;
    }
    /// <summary>Attaches the moved end of a link to its new port.</summary>
    public void DoRelink(ILink link, IPort from, IPort to) {
      if (link == null) return;
      link.FromPort = from;
      link.ToPort = to;
      TransactionResult = "Relink";
      View.RaiseLinkRelinked(link.CObject);
    }
    /// <summary>
    /// The moved end was dropped on no port: unless a NoRelinking handler cancels, the link is
    /// deleted; otherwise it goes back to its old ports.
    /// </summary>
    public void DoNoRelink(ILink link, IPort from, IPort to) {
      if (link == null) return;
      RestoreRelinked();
      CNoRelinkEventArgs e = new CNoRelinkEventArgs(link, from, to);
      View.OnNoRelinkingEvent(e);
      if (e.Cancel) return;
      link.CObject.Remove();
      TransactionResult = "Remove Link";
      View.OnNoRelinkedEvent(e);
    }
    private void RestoreRelinked() {
      if (myLink == null || myLinkingNew) return;
      if (Forwards) myLink.ToPort = myOriginalEndPort; else myLink.FromPort = myOriginalEndPort;
    }
    #endregion
  }
}
