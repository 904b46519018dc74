using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Node {
  /// <summary>A sheet of paper drawn behind the document.</summary>
  [Serializable]
  public class CSheet : CRectangle {}
  /// <summary>Where in a grid cell dragged and resized objects snap to.</summary>
  public enum CSnapCellSpot { TopLeft, Center }

  /// <summary>The grid drawn behind the document, which points can snap to.</summary>
  [Serializable]
  public class CGrid : CRectangle {
    public SizeF CellSize = new SizeF(10, 10);
    public Color LineColor = Color.FromArgb(230, 230, 230), MajorLineColor = Color.LightGray;
    public DashStyle LineDashStyle = DashStyle.Solid;
    public float LineWidth = 1;
    public Size MajorLineFrequency = new Size(5, 5);
    public CViewGridStyle Style = CViewGridStyle.None;
    public CViewSnapStyle SnapDrag = CViewSnapStyle.None, SnapResize = CViewSnapStyle.None;
    public bool SnapOpaque;
    public CSnapCellSpot SnapCellSpot = CSnapCellSpot.TopLeft;
    public int UnboundedSpots;

    /// <summary>The grid point (cell corner, or cell centre) nearest p.</summary>
    public PointF FindNearestGridPoint(PointF p) {
      float ox = SnapCellSpot == CSnapCellSpot.Center ? CellSize.Width / 2 : 0, oy = SnapCellSpot == CSnapCellSpot.Center ? CellSize.Height / 2 : 0;
      if (CellSize.Width <= 0 || CellSize.Height <= 0) return p;
      return new PointF((float)Math.Round((p.X - ox) / CellSize.Width) * CellSize.Width + ox, (float)Math.Round((p.Y - oy) / CellSize.Height) * CellSize.Height + oy);
    }

    /// <summary>Lines (or dots) over the clip, every MajorLineFrequency-th one in the major colour.</summary>
    public void PaintGrid(Graphics g, RectangleF clip, float scale) {
      if (!Visible || Style == CViewGridStyle.None || CellSize.Width * scale < 3 || CellSize.Height * scale < 3) return;
      int x0 = (int)Math.Floor(clip.Left / CellSize.Width), x1 = (int)Math.Ceiling(clip.Right / CellSize.Width);
      int y0 = (int)Math.Floor(clip.Top / CellSize.Height), y1 = (int)Math.Ceiling(clip.Bottom / CellSize.Height);
      using (Pen minor = new Pen(LineColor, LineWidth / scale), major = new Pen(MajorLineColor, LineWidth / scale)) {
        if (LineDashStyle != DashStyle.Custom) minor.DashStyle = LineDashStyle; else minor.DashStyle = DashStyle.Dot;
        for (int i = x0; i <= x1; i++)
          for (int j = y0; j <= y1 && Style == CViewGridStyle.Pixel; j++)
            g.FillRectangle(minor.Brush, i * CellSize.Width, j * CellSize.Height, 1 / scale, 1 / scale);
        if (Style != CViewGridStyle.Lines) return;
        for (int i = x0; i <= x1; i++)
          g.DrawLine(MajorLineFrequency.Width > 0 && i % MajorLineFrequency.Width == 0 ? major : minor, i * CellSize.Width, clip.Top, i * CellSize.Width, clip.Bottom);
        for (int j = y0; j <= y1; j++)
          g.DrawLine(MajorLineFrequency.Height > 0 && j % MajorLineFrequency.Height == 0 ? major : minor, clip.Left, j * CellSize.Height, clip.Right, j * CellSize.Height);
      }
    }
  }
  /// <summary>A control hosted over a document object while it is edited.</summary>
  [Serializable]
  public class CControl : CObject {}
  /// <summary>The state of a print job of a view.</summary>
  public class PrintInfo {}

  /// <summary>
  /// The half of CView that displays and edits the document: coordinates, scrolling and zoom,
  /// painting, picking, the selection, the mouse tools, moving/copying/deleting and undo.
  /// </summary>
  public partial class CView {
    #region Fields of the other half
    private CViewScrollBarVisibility myShowHorizScroll = CViewScrollBarVisibility.IfNeeded;
    private CViewScrollBarVisibility myShowVertScroll = CViewScrollBarVisibility.IfNeeded;
    private bool myShowsNegativeCoordinates = true;
    private static float myVersion = -1;
    private static string myVersionAssembly;
    private static string myLK;
    private static string myCAN;
    private frmDebug myDebugForm;
    private bool m_RunMode;
    private CViewFunctions m_ViewFunctions;
    #endregion

    private float myDocScale = 1;
    private SizeF myShadowOffset = new SizeF(5, 5);
    private Color myShadowColor = Color.FromArgb(63, Color.Black);
    private CSelection myPortSelection;
    private CLayer mySelectionLayer;
    private CInputEventArgs myFirstInput = new CInputEventArgs(), myLastInput = new CInputEventArgs();
    private Color myPrimarySelectionColor = Color.Blue, myNoFocusSelectionColor = Color.LightBlue;
    private float myResizeHandleWidth = 6, myResizeHandleHeight = 6, myResizeHandlePenWidth = 1, myBoundingHandlePenWidth = 2;
    private bool myAllowMove = true, myAllowCopy = true, myAllowDelete = true, myAllowInsert = true, myAllowLink = true,
      myAllowEdit = true, myAllowResize = true, myAllowSelect = true, myAllowDragOut, myAllowRelink = true, myDragRoutesRealtime = true;
    private CPickInRectangleStyle mySelectInRectangleStyle = CPickInRectangleStyle.SelectableOnlyIntersectsBounds;
    private CViewDisableKeys myDisableKeys = CViewDisableKeys.None;
    private float myPortGravity = 10, myArrowMoveSmall = 1, myArrowMoveLarge = 10;
    private bool myBackgroundHasSheet, myIsPrinting;
    private int myUpdateLevel;
    private string myCursorName = "default";
    private Timer myScrollTimer;

    public CView() : this(null) {}
    public CView(CDocument doc) {
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
      BackColor = Color.White;
      MyResources.Init();
      CViewGlobalVars.ViewLogonIn();
      myDocChangedEventHandler = new CChangedEventHandler(SafeOnDocumentChanged);
      myHorizScrollHandler = new ScrollEventHandler(OnHorizScroll);
      myVertScrollHandler = new ScrollEventHandler(OnVertScroll);
      myLayers = new CLayerCollection(null, this);
      myBackgroundLayer = myLayers.Default;
      mySelectionLayer = myLayers.CreateNewLayerAfter(myBackgroundLayer);
      mySelection = new CSelection(this);
      myPortSelection = new CSelection(null);
      myToolTip = new ToolTip();
      myMouseDownTools = new List<ITool>();
      myMouseMoveTools = new List<ITool> { new CToolRelinking(this), new CToolResizing(this), new CToolLinkingNew(this),
        new CToolDragging(this), new CToolRubberBanding(this) };
      myMouseUpTools = new List<ITool> { new CToolContext(this), new CToolSelecting(this) };
      myDefaultTool = new CToolManager(this);
      RightBar = new VScrollBar();
      BottomBar = new HScrollBar();
      TopLeftCorner = new Control(); TopRightCorner = new Control(); BottomLeftCorner = new Control(); BottomRightCorner = new Control();
      Document = doc ?? new CDocument();
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (myDocument != null) myDocument.Changed -= myDocChangedEventHandler;
        if (myScrollTimer != null) myScrollTimer.Dispose();
        CViewGlobalVars.ViewLogonOut();
        MyResources.Release();
      }
      base.Dispose(disposing);
    }

    #region Properties
    public CLayerCollection Layers { get { return myLayers; } }
    public CLayer SelectionLayer { get { return mySelectionLayer; } }
    public bool IsInDocument { get { return false; } }
    public bool IsInView { get { return true; } }
    public CSelection Selection { get { return mySelection; } }
    /// <summary>Ports picked together so that links can be drawn from all of them at once.</summary>
    public CSelection PortSelection { get { return myPortSelection; } }
    public CInputEventArgs FirstInput { get { return myFirstInput; } }
    public CInputEventArgs LastInput { get { return myLastInput; } }
    public bool IsPrinting { get { return myIsPrinting; } }
    public bool IsUpdating { get { return myUpdateLevel > 0; } }

    private void SetProp<T>(ref T field, T value, string name) {
      if (Equals(field, value)) return;
      field = value;
      RaisePropertyChangedEvent(name);
      Invalidate();
    }
    public Color PrimarySelectionColor { get { return myPrimarySelectionColor; } set { SetProp(ref myPrimarySelectionColor, value, "PrimarySelectionColor"); } }
    public Color NoFocusSelectionColor { get { return myNoFocusSelectionColor; } set { SetProp(ref myNoFocusSelectionColor, value, "NoFocusSelectionColor"); } }
    /// <summary>Sizes of the selection handles, in document units.</summary>
    public float ResizeHandleWidth { get { return myResizeHandleWidth; } set { SetProp(ref myResizeHandleWidth, value, "ResizeHandleWidth"); } }
    public float ResizeHandleHeight { get { return myResizeHandleHeight; } set { SetProp(ref myResizeHandleHeight, value, "ResizeHandleHeight"); } }
    public float ResizeHandlePenWidth { get { return myResizeHandlePenWidth; } set { SetProp(ref myResizeHandlePenWidth, value, "ResizeHandlePenWidth"); } }
    public float BoundingHandlePenWidth { get { return myBoundingHandlePenWidth; } set { SetProp(ref myBoundingHandlePenWidth, value, "BoundingHandlePenWidth"); } }
    public SizeF ShadowOffset { get { return myShadowOffset; } set { SetProp(ref myShadowOffset, value, "ShadowOffset"); } }
    public Color ShadowColor { get { return myShadowColor; } set { SetProp(ref myShadowColor, value, "ShadowColor"); } }
    public CSheet Sheet { get { return mySheet; } set { SetProp(ref mySheet, value, "Sheet"); } }
    public CViewSheetStyle SheetStyle { get { return mySheetStyle; } set { SetProp(ref mySheetStyle, value, "SheetStyle"); LayoutScrollBars(true); } }
    public bool BackgroundHasSheet { get { return myBackgroundHasSheet; } set { SetProp(ref myBackgroundHasSheet, value, "BackgroundHasSheet"); } }

    public bool AllowMove { get { return myAllowMove; } set { myAllowMove = value; } }
    public bool AllowCopy { get { return myAllowCopy; } set { myAllowCopy = value; } }
    public bool AllowDelete { get { return myAllowDelete; } set { myAllowDelete = value; } }
    public bool AllowInsert { get { return myAllowInsert; } set { myAllowInsert = value; } }
    public bool AllowLink { get { return myAllowLink; } set { myAllowLink = value; } }
    public bool AllowEdit { get { return myAllowEdit; } set { myAllowEdit = value; } }
    public bool AllowResize { get { return myAllowResize; } set { myAllowResize = value; } }
    public bool AllowSelect { get { return myAllowSelect; } set { myAllowSelect = value; } }
    public bool AllowDragOut { get { return myAllowDragOut; } set { myAllowDragOut = value; } }
    public bool DragsRealtime { get { return myDragsRealtime; } set { myDragsRealtime = value; } }
    public bool DragRoutesRealtime { get { return myDragRoutesRealtime; } set { myDragRoutesRealtime = value; } }
    public bool ExternalDragDropsOnEnter { get { return myExternalDragDropsOnEnter; } set { myExternalDragDropsOnEnter = value; } }
    public bool PretendsInternalDrag { get { return myPretendsInternalDrag; } set { myPretendsInternalDrag = value; } }
    public CPickInRectangleStyle SelectInRectangleStyle { get { return mySelectInRectangleStyle; } set { mySelectInRectangleStyle = value; } }
    public CViewDisableKeys DisableKeys { get { return myDisableKeys; } set { myDisableKeys = value; } }
    /// <summary>How near (document units) a link end must come to a port to snap to it.</summary>
    public float PortGravity { get { return myPortGravity; } set { myPortGravity = value; } }
    public float ArrowMoveSmall { get { return myArrowMoveSmall; } set { myArrowMoveSmall = value; } }
    public float ArrowMoveLarge { get { return myArrowMoveLarge; } set { myArrowMoveLarge = value; } }

    public virtual bool CanSelectObjects() { return myAllowSelect && !RunMode; }
    public virtual bool CanMoveObjects() { return myAllowMove && !RunMode && (myDocument == null || myDocument.CanMoveObjects()); }
    public virtual bool CanCopyObjects() { return myAllowCopy && !RunMode; }
    public virtual bool CanResizeObjects() { return myAllowResize && !RunMode; }
    public virtual bool CanDeleteObjects() { return myAllowDelete && !RunMode; }
    public virtual bool CanInsertObjects() { return myAllowInsert && !RunMode; }
    public virtual bool CanLinkObjects() { return myAllowLink && !RunMode; }
    public virtual bool CanRelinkObjects() { return myAllowRelink && CanLinkObjects(); }
    public virtual bool CanEditObjects() { return myAllowEdit && !RunMode; }
    #endregion

    #region Coordinates, zoom and scrolling
    /// <summary>
    /// The zoom: view pixels per document unit. Setting it always reports DocScale, so views that
    /// size their handles by the scale (CDrawView) do so even when the scale stays.
    /// </summary>
    public virtual float DocScale {
      get { return myDocScale; }
      set {
        if (value <= 0) return;
        if (value != myDocScale) {
          PointF c = DocExtentCenter;
          myDocScale = value;
          DocExtentCenter = c;
          LayoutScrollBars(true);
          Invalidate();
        }
        RaisePropertyChangedEvent("DocScale");
      }
    }
    public SizeF WorldScale { get { return new SizeF(myDocScale, myDocScale); } }
    /// <summary>The document point shown at the top-left corner of the view.</summary>
    public virtual PointF DocPosition {
      get { return myOrigin; }
      set {
        PointF tl = DocumentTopLeft;
        SizeF sz = DocumentSize, ext = DocExtentSize;
        float x = Math.Max(tl.X, Math.Min(value.X, tl.X + Math.Max(0, sz.Width - ext.Width)));
        float y = Math.Max(tl.Y, Math.Min(value.Y, tl.Y + Math.Max(0, sz.Height - ext.Height)));
        if (!ShowsNegativeCoordinates) { x = Math.Max(0, x); y = Math.Max(0, y); }
        PointF p = new PointF(x, y);
        if (p == myOrigin) return;
        myOrigin = p;
        RaisePropertyChangedEvent("DocPosition");
        LayoutScrollBars(false);
        Invalidate();
      }
    }
    /// <summary>The size of the visible part of the document.</summary>
    public SizeF DocExtentSize { get { return ConvertViewToDoc(DisplayRectangle.Size); } }
    public PointF DocExtentCenter {
      get { SizeF e = DocExtentSize; return new PointF(myOrigin.X + e.Width / 2, myOrigin.Y + e.Height / 2); }
      set { SizeF e = DocExtentSize; DocPosition = new PointF(value.X - e.Width / 2, value.Y - e.Height / 2); }
    }
    /// <summary>The area the view draws the document in: the client area less the bars.</summary>
    public override Rectangle DisplayRectangle {
      get {
        Rectangle r = ClientRectangle;
        if (myLeftBar != null && myLeftBar.Visible) { r.X += myLeftBar.Width; r.Width -= myLeftBar.Width; }
        if (myRightBar != null && myRightBar.Visible) r.Width -= myRightBar.Width;
        if (myTopBar != null && myTopBar.Visible) { r.Y += myTopBar.Height; r.Height -= myTopBar.Height; }
        if (myBottomBar != null && myBottomBar.Visible) r.Height -= myBottomBar.Height;
        r.Width = Math.Max(0, r.Width); r.Height = Math.Max(0, r.Height);
        return r;
      }
    }
    public Point ConvertDocToView(PointF p) {
      Rectangle d = DisplayRectangle;
      return new Point((int)Math.Round((p.X - myOrigin.X) * myDocScale) + d.X, (int)Math.Round((p.Y - myOrigin.Y) * myDocScale) + d.Y);
    }
    public Size ConvertDocToView(SizeF s) { return new Size((int)Math.Round(s.Width * myDocScale), (int)Math.Round(s.Height * myDocScale)); }
    public Rectangle ConvertDocToView(RectangleF r) { return new Rectangle(ConvertDocToView(r.Location), ConvertDocToView(r.Size)); }
    public PointF ConvertViewToDoc(Point p) {
      Rectangle d = DisplayRectangle;
      return new PointF((p.X - d.X) / myDocScale + myOrigin.X, (p.Y - d.Y) / myDocScale + myOrigin.Y);
    }
    public SizeF ConvertViewToDoc(Size s) { return new SizeF(s.Width / myDocScale, s.Height / myDocScale); }
    public RectangleF ConvertViewToDoc(Rectangle r) { return new RectangleF(ConvertViewToDoc(r.Location), ConvertViewToDoc(r.Size)); }

    /// <summary>The small scroll step in pixels.</summary>
    public Size ScrollSmallChange { get { return new Size(16, 16); } }

    /// <summary>Places the bars and corners at the edges and sets the scroll ranges from the document size.</summary>
    public virtual void LayoutScrollBars(bool update) {
      if (myHorizScrollHandler == null) return;
      HScrollBar h = HorizontalScrollBar;
      VScrollBar v = VerticalScrollBar;
      SizeF docSize = myDocument != null ? DocumentSize : new SizeF();
      Size cs = ClientSize;
      if (h != null) h.Visible = myShowHorizScroll == CViewScrollBarVisibility.Show || myShowHorizScroll == CViewScrollBarVisibility.IfNeeded && docSize.Width * myDocScale > cs.Width - (v != null ? v.Width : 0);
      if (v != null) v.Visible = myShowVertScroll == CViewScrollBarVisibility.Show || myShowVertScroll == CViewScrollBarVisibility.IfNeeded && docSize.Height * myDocScale > cs.Height - (h != null && h.Visible ? h.Height : 0);
      int lw = myLeftBar != null && myLeftBar.Visible ? myLeftBar.Width : 0, rw = myRightBar != null && myRightBar.Visible ? myRightBar.Width : 0;
      int th = myTopBar != null && myTopBar.Visible ? myTopBar.Height : 0, bh = myBottomBar != null && myBottomBar.Visible ? myBottomBar.Height : 0;
      if (myTopBar != null) myTopBar.Bounds = new Rectangle(lw, 0, Math.Max(0, cs.Width - lw - rw), myTopBar.Height);
      if (myBottomBar != null) myBottomBar.Bounds = new Rectangle(lw, cs.Height - bh, Math.Max(0, cs.Width - lw - rw), myBottomBar.Height);
      if (myLeftBar != null) myLeftBar.Bounds = new Rectangle(0, th, myLeftBar.Width, Math.Max(0, cs.Height - th - bh));
      if (myRightBar != null) myRightBar.Bounds = new Rectangle(cs.Width - rw, th, myRightBar.Width, Math.Max(0, cs.Height - th - bh));
      if (myTopLeftCorner != null) myTopLeftCorner.Bounds = new Rectangle(0, 0, lw, th);
      if (myTopRightCorner != null) myTopRightCorner.Bounds = new Rectangle(cs.Width - rw, 0, rw, th);
      if (myBottomLeftCorner != null) myBottomLeftCorner.Bounds = new Rectangle(0, cs.Height - bh, lw, bh);
      if (myBottomRightCorner != null) myBottomRightCorner.Bounds = new Rectangle(cs.Width - rw, cs.Height - bh, rw, bh);
      if (myDocument == null) return;
      PointF tl = DocumentTopLeft;
      Size ext = DisplayRectangle.Size;
      if (h != null) SetBar(h, docSize.Width * myDocScale, ext.Width, (myOrigin.X - tl.X) * myDocScale);
      if (v != null) SetBar(v, docSize.Height * myDocScale, ext.Height, (myOrigin.Y - tl.Y) * myDocScale);
    }
    private static void SetBar(ScrollBar bar, float total, int visible, float pos) {
      int max = Math.Max(0, (int)Math.Ceiling(total));
      int large = Math.Max(1, visible);
      bar.Minimum = 0;
      bar.Maximum = Math.Max(max, 0);
      bar.LargeChange = large;
      bar.Value = Math.Max(0, Math.Min((int)pos, Math.Max(0, bar.Maximum - large + 1)));
    }
    private void OnHorizScroll(object sender, ScrollEventArgs e) {
      DocPosition = new PointF(DocumentTopLeft.X + e.NewValue / myDocScale, myOrigin.Y);
    }
    private void OnVertScroll(object sender, ScrollEventArgs e) {
      DocPosition = new PointF(myOrigin.X, DocumentTopLeft.Y + e.NewValue / myDocScale);
    }
    protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutScrollBars(true); }
    protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
    protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

    private Size myAutoScrollRegion = new Size(16, 16);
    /// <summary>The margin along the edges where a drag scrolls the view.</summary>
    public Size AutoScrollRegion { get { return myAutoScrollRegion; } set { myAutoScrollRegion = value; } }
    /// <summary>Scrolls while the pointer is within AutoScrollRegion of an edge during a drag.</summary>
    public void DoAutoScroll(Point viewPoint) {
      Rectangle d = DisplayRectangle;
      int m = myAutoScrollRegion.Width, n = myAutoScrollRegion.Height;
      if (d.Width <= 2 * m || d.Height <= 2 * n) return;
      float dx = viewPoint.X < d.Left + m ? -8 : viewPoint.X > d.Right - m ? 8 : 0;
      float dy = viewPoint.Y < d.Top + n ? -8 : viewPoint.Y > d.Bottom - n ? 8 : 0;
      if (dx == 0 && dy == 0) { StopAutoScroll(); return; }
      myAutoScrollPoint = viewPoint;
      if (myScrollTimer == null) {
        myScrollTimer = new Timer();
        myScrollTimer.Interval = 50;
        myScrollTimer.Tick += delegate {
          Point p = myAutoScrollPoint;
          float sx = p.X < DisplayRectangle.Left + m ? -8 : p.X > DisplayRectangle.Right - m ? 8 : 0;
          float sy = p.Y < DisplayRectangle.Top + n ? -8 : p.Y > DisplayRectangle.Bottom - n ? 8 : 0;
          DocPosition = new PointF(myOrigin.X + sx / myDocScale, myOrigin.Y + sy / myDocScale);
        };
      }
      myAutoScrollTimerEnabled = true;
      myScrollTimer.Start();
    }
    public void StopAutoScroll() { if (myScrollTimer != null) myScrollTimer.Stop(); myAutoScrollTimerEnabled = false; }

    /// <summary>The wheel scrolls; with Control it zooms.</summary>
    public virtual void DoWheel(CInputEventArgs evt) {
      if (evt.Control) DocScale = Math.Max(ZoomMinRatio, Math.Min(ZoomMaxRatio, DocScale * (evt.Delta > 0 ? 1.1f : 1 / 1.1f)));
      else if (evt.Shift) DocPosition = new PointF(myOrigin.X - evt.Delta / 4f / myDocScale, myOrigin.Y);
      else DocPosition = new PointF(myOrigin.X, myOrigin.Y - evt.Delta / 4f / myDocScale);
    }
    /// <summary>Scrolls as little as needed to show the rectangle.</summary>
    public void ScrollRectangleToVisible(RectangleF r) {
      SizeF e = DocExtentSize;
      float x = myOrigin.X, y = myOrigin.Y;
      if (r.Right > x + e.Width) x = r.Right - e.Width;
      if (r.Left < x) x = r.Left;
      if (r.Bottom > y + e.Height) y = r.Bottom - e.Height;
      if (r.Top < y) y = r.Top;
      DocPosition = new PointF(x, y);
    }
    /// <summary>Zooms and scrolls so the whole document fits.</summary>
    public void RescaleToFit() {
      SizeF sz = myDocument.Size;
      Size d = DisplayRectangle.Size;
      if (sz.Width <= 0 || sz.Height <= 0 || d.Width <= 0 || d.Height <= 0) return;
      DocScale = Math.Min(d.Width / sz.Width, d.Height / sz.Height);
      DocPosition = myDocument.TopLeft;
    }
    #endregion

    #region Document, layers and painting
    /// <summary>Starts showing the document set in Document.</summary>
    protected virtual void InitializeLayersFromDocument() {
      if (myDocument.View == null || !(this is COverview)) myDocument.View = this;
      myOrigin = DocumentTopLeft;
      LayoutScrollBars(true);
      Invalidate();
    }

    private void SafeOnDocumentChanged(object sender, CChangedEventArgs e) {
      if (e.Hint == CDocument.RemovedObject && e.CObject != null) {
        Selection.Remove(e.CObject);
        foreach (CObject o in Selection.CopyArray()) if (o.IsChildOf(e.CObject)) Selection.Remove(o);
      } else if (e.CObject != null && e.Hint == CDocument.ChangedObject && (e.SubHint == CObject.ChangedBounds || e.CObject is CStroke)) {
        Selection.UpdateHandles(e.CObject);
      }
      if (e.Hint == CDocument.InsertedObject || e.Hint == CDocument.ChangedSize) LayoutScrollBars(false);
      if (myUpdateLevel == 0) Invalidate();
      if (DocumentChanged != null) DocumentChanged(this, e);
    }

    public void BeginUpdate() { myUpdateLevel++; }
    public void EndUpdate() { if (myUpdateLevel > 0 && --myUpdateLevel == 0) { LayoutScrollBars(true); Invalidate(); } }

    protected override void OnPaint(PaintEventArgs e) {
      if (mySuppressPaint > 0 || myDocument == null) return;
      myPaintEventArgs = e;
      Graphics g = e.Graphics;
      Rectangle d = DisplayRectangle;
      using (Brush b = new SolidBrush(BackColor)) g.FillRectangle(b, d);
      GraphicsState st = g.Save();
      g.SetClip(d);
      g.SmoothingMode = SmoothingMode.AntiAlias;
      g.TranslateTransform(d.X, d.Y);
      g.ScaleTransform(myDocScale, myDocScale);
      g.TranslateTransform(-myOrigin.X, -myOrigin.Y);
      RectangleF clip = ConvertViewToDoc(e.ClipRectangle);
      PaintObjects(g, clip);
      g.Restore(st);
      if (myBorderStyle == BorderStyle.FixedSingle) ControlPaint.DrawBorder(g, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
      else if (myBorderStyle == BorderStyle.Fixed3D) ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
      if (myDrawsXorMode && myPrevXorRectValid)
        using (Pen p = new Pen(Color.Black) { DashStyle = DashStyle.Dot }) g.DrawRectangle(p, myPrevXorRect);
      base.OnPaint(e);
      myPaintEventArgs = null;
    }

    /// <summary>Paints the visible objects of the document layers, then those of the view's layers.</summary>
    protected virtual void PaintObjects(Graphics g, RectangleF clip) {
      if (mySheet != null && mySheetStyle != CViewSheetStyle.None) mySheet.Paint(g, this);
      if (!myIsPrinting) Grid.PaintGrid(g, clip, myDocScale);
      PaintLayers(g, clip, myDocument.Layers);
      if (!myIsPrinting && myPortSelection.Count > 0)
        using (Pen p = new Pen(myPrimarySelectionColor, 1 / myDocScale)) foreach (CObject port in myPortSelection) { RectangleF r = port.Bounds; g.DrawRectangle(p, r.X - 1, r.Y - 1, r.Width + 2, r.Height + 2); }
      PaintLayers(g, clip, myLayers);
    }
    private void PaintLayers(Graphics g, RectangleF clip, CLayerCollection layers) {
      foreach (CLayer layer in layers) {
        if (!layer.Visible) continue;
        foreach (CObject o in layer) {
          if (!o.CanView() || myIsPrinting && !o.CanPrint()) continue;
          if (!clip.IntersectsWith(o.ExpandPaintBounds(o.Bounds, this)) && clip.Width > 0) continue;
          o.Paint(g, this);
        }
      }
    }

    /// <summary>Draws (on) or removes (off) the dotted rubber-band rectangle, in view coordinates.</summary>
    public void DrawXorBox(Rectangle rect, bool on) {
      Rectangle old = myPrevXorRect;
      bool wasValid = myPrevXorRectValid;
      myDrawsXorMode = on;
      myPrevXorRectValid = on && rect.Width >= 0 && rect.Height >= 0;
      myPrevXorRect = rect;
      if (wasValid) { old.Inflate(2, 2); Invalidate(old); }
      if (myPrevXorRectValid) { rect.Inflate(2, 2); Invalidate(rect); }
    }

    /// <summary>A picture of the objects in bounds at the given scale.</summary>
    public Bitmap GetBitmapFromCollection(IEnumerable<CObject> coll, RectangleF bounds, float scale, bool paper) {
      int w = Math.Max(1, (int)Math.Ceiling(bounds.Width * scale)), h = Math.Max(1, (int)Math.Ceiling(bounds.Height * scale));
      Bitmap bmp = new Bitmap(w, h);
      using (Graphics g = Graphics.FromImage(bmp)) {
        if (paper) g.Clear(BackColor);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.ScaleTransform(scale, scale);
        g.TranslateTransform(-bounds.X, -bounds.Y);
        myIsRenderingBitmap = true;
        try { foreach (CObject o in coll) if (o.CanView()) o.Paint(g, this); } finally { myIsRenderingBitmap = false; }
      }
      return bmp;
    }
    /// <summary>A picture of the whole document at scale 1.</summary>
    public Bitmap GetBitmap() {
      List<CObject> all = new List<CObject>();
      foreach (CObject o in myDocument.GetEnumerator()) all.Add(o);
      RectangleF r = CDocument.ComputeBounds(all, this);
      return GetBitmapFromCollection(all, r, 1, true);
    }
    #endregion

    #region Picking
    /// <summary>The front-most object at p in the document and/or the view's layers.</summary>
    public CObject PickObject(bool doc, bool view, PointF p, bool selectableOnly) { return PickObjectExcluding(doc, view, p, selectableOnly, null); }
    public CObject PickObjectExcluding(bool doc, bool view, PointF p, bool selectableOnly, IEnumerable<CObject> excluded) {
      List<CObject> skip = excluded != null ? new List<CObject>(excluded) : null;
      CObject o = null;
      if (view) o = PickIn(myLayers, p, selectableOnly, skip);
      if (o == null && doc && myDocument != null) o = PickIn(myDocument.Layers, p, selectableOnly, skip);
      return o;
    }
    private CObject PickIn(CLayerCollection layers, PointF p, bool selectableOnly, List<CObject> skip) {
      List<CLayer> ls = new List<CLayer>(layers);
      for (int li = ls.Count - 1; li >= 0; li--) {
        if (!ls[li].Visible) continue;
        foreach (CObject o in ls[li].Backwards) {
          if (!o.CanView() || skip != null && skip.Contains(o) || !o.ContainsPoint(p)) continue;
          CObject hit = o is CGroup ? ((CGroup)o).PickChild(p, false) ?? o : o;
          if (selectableOnly) hit = hit.SelectionObject;
          if (hit == null || skip != null && skip.Contains(hit)) continue;
          return hit;
        }
      }
      return null;
    }
    /// <summary>Every port of the document, nested ones included.</summary>
    public IEnumerable<CPort> DocumentPorts() {
      if (myDocument == null) yield break;
      Stack<CObject> st = new Stack<CObject>();
      foreach (CObject o in myDocument.GetEnumerator()) st.Push(o);
      while (st.Count > 0) {
        CObject o = st.Pop();
        if (o is CPort) yield return (CPort)o;
        if (o is CGroup) foreach (CObject c in (CGroup)o) st.Push(c);
      }
    }
    /// <summary>The selectable top objects in rect: wholly inside, or only touching with IncludeBounds.</summary>
    public List<CObject> PickObjectsInRectangle(RectangleF rect, CPickInRectangleStyle style) {
      List<CObject> res = new List<CObject>();
      bool touch = (style & CPickInRectangleStyle.IncludeBounds) != 0;
      foreach (CObject o in myDocument.GetEnumerator()) {
        if (!o.CanSelect()) continue;
        if (o is CLink && (style & CPickInRectangleStyle.PickLinks) == 0 && (style & CPickInRectangleStyle.SelectableOnlyIntersectsBounds) == 0) continue;
        RectangleF b = o.Bounds;
        if (touch ? rect.IntersectsWith(b) : rect.Contains(b)) res.Add(o);
      }
      return res;
    }
    /// <summary>The visible ports whose centers lie in the view rectangle.</summary>
    public CCollection PickPortsInRectangle(Rectangle viewRect) {
      RectangleF rect = ConvertViewToDoc(viewRect);
      CCollection res = new CCollection();
      foreach (CPort p in DocumentPorts()) if (p.CanView() && rect.Contains(p.Center)) res.Add(p);
      return res;
    }
    public void SelectInRectangle(RectangleF rect, bool add) {
      RaiseSelectionStarting();
      if (!add) Selection.Clear();
      foreach (CObject o in PickObjectsInRectangle(rect, mySelectInRectangleStyle)) Selection.Add(o);
      // ports caught without their node are picked together, to draw links from all of them at once
      myPortSelection.Clear();
      foreach (CPort p in PickPortsInRectangle(ConvertDocToView(rect))) if (!Selection.Contains(p.TopLevelObject)) myPortSelection.Add(p);
      RaiseSelectionFinished();
    }
    public void SelectAll() {
      RaiseSelectionStarting();
      foreach (CObject o in myDocument.GetEnumerator()) if (o.CanSelect()) Selection.Add(o);
      RaiseSelectionFinished();
    }
    /// <summary>Where an object being dragged should go: the nearest grid point when GridSnapDrag is on.</summary>
    public virtual PointF SnapPoint(PointF p, CObject obj) { return GridSnapDrag == CViewSnapStyle.Grid ? Grid.FindNearestGridPoint(p) : p; }
    /// <summary>Where a resize handle being dragged should go, by GridSnapResize.</summary>
    public virtual PointF SnapResizePoint(PointF p, CObject obj) { return GridSnapResize == CViewSnapStyle.Grid ? Grid.FindNearestGridPoint(p) : p; }
    #endregion

    #region Editing: move, copy, delete, links, undo
    public bool StartTransaction() { if (myDocument == null) return false; myDocument.StartTransaction(); return true; }
    public bool FinishTransaction(string name) { return myDocument != null && myDocument.FinishTransaction(name); }
    public void AbortTransaction() { if (myDocument != null) myDocument.AbortTransaction(); }
    public bool CanUndo() { return myDocument != null && myDocument.CanUndo(); }
    public bool CanRedo() { return myDocument != null && myDocument.CanRedo(); }
    public virtual void Undo() { DoCancelMouse(); Selection.Clear(); myDocument.Undo(); }
    public virtual void Redo() { DoCancelMouse(); Selection.Clear(); myDocument.Redo(); }

    /// <summary>
    /// Moves the movable objects of coll by offset; their links follow their ports. A finishing
    /// move snaps the first movable non-link object, as the dragging tool does, and the rest keep
    /// their places to it.
    /// </summary>
    public virtual void MoveSelection(IEnumerable coll, SizeF offset, bool finishing, bool routeNow) {
      if (coll == null || offset.Width == 0 && offset.Height == 0) return;
      foreach (object item in coll) {
        CObject o = item as CObject;
        if (!finishing || o == null || o is ILink || !o.CanMove()) continue;
        PointF snapped = SnapPoint(new PointF(o.Location.X + offset.Width, o.Location.Y + offset.Height), o);
        offset = new SizeF(snapped.X - o.Location.X, snapped.Y - o.Location.Y);
        break;
      }
      foreach (object item in coll) {
        CObject o = item as CObject;
        if (o == null || !o.CanMove()) continue;
        CLink l = o as CLink;
        if (l != null && (l.FromPort != null || l.ToPort != null)) continue;
        PointF p = o.Position;
        o.Position = new PointF(p.X + offset.Width, p.Y + offset.Height);
      }
    }
    /// <summary>
    /// Copies the objects of coll into the document, moved by offset, and selects the copies. The
    /// callers that copy this view's own objects check CanCopyObjects; a paste only inserts.
    /// </summary>
    public virtual CCopyDictionary CopySelection(IEnumerable coll, SizeF offset, bool selectCopies) {
      if (coll == null || !CanInsertObjects()) return null;
      List<CObject> objs = new List<CObject>();
      foreach (object o in coll) if (o is CObject) objs.Add((CObject)o);
      StartTransaction();
      CCopyDictionary env = myDocument.CopyFromCollection(objs, offset, this);
      if (selectCopies) {
        RaiseSelectionStarting();
        Selection.Clear();
        foreach (CObject o in objs) { CObject c = env[o.TopLevelObject]; if (c != null && c.Document == myDocument) Selection.Add(c); }
        RaiseSelectionFinished();
      }
      FinishTransaction("Copy Selection");
      return env;
    }
    /// <summary>Removes the deletable objects of coll (a node's links go with it).</summary>
    public virtual bool DeleteSelection(IEnumerable coll) {
      if (coll == null || !CanDeleteObjects()) return false;
      CancelEventArgs ce = new CancelEventArgs();
      if (SelectionDeleting != null) SelectionDeleting(this, ce);
      if (ce.Cancel) return false;
      StartTransaction();
      List<CObject> objs = new List<CObject>();
      foreach (object o in coll) if (o is CObject) objs.Add((CObject)o);
      foreach (CObject o in objs) if (o.CanDelete() && o.Document == myDocument) { Selection.Remove(o); o.Remove(); }
      FinishTransaction("Delete Selection");
      if (SelectionDeleted != null) SelectionDeleted(this, EventArgs.Empty);
      return true;
    }
    public void EditDelete() { DeleteSelection(Selection); }
    /// <summary>Copies the selection next to itself.</summary>
    public void EditDuplicate() { if (CanCopyObjects()) CopySelection(Selection, new SizeF(10, 10), true); }

    /// <summary>
    /// The objects last copied, kept in a document of their own; the system clipboard holds the
    /// format "Node.CDocument" to tell that they are there.
    /// </summary>
    private static CDocument myClipboardDocument;
    public static readonly string ClipboardFormat = typeof(CDocument).FullName;
    public virtual void EditCopy() {
      if (Selection.IsEmpty || !CanCopyObjects()) return;
      CDocument clip = new CDocument();
      clip.CopyFromCollection(Selection, SizeF.Empty, this);
      myClipboardDocument = clip;
      try { Clipboard.SetDataObject(new DataObject(ClipboardFormat, Guid.NewGuid().ToString()), false); } catch (Exception) {}
      if (ClipboardCopied != null) ClipboardCopied(this, EventArgs.Empty);
    }
    public virtual void EditCut() { EditCopy(); EditDelete(); }
    /// <summary>Copies the objects on the clipboard into the document and selects them.</summary>
    public virtual void EditPaste() {
      bool present = false;
      try { IDataObject d = Clipboard.GetDataObject(); present = d != null && d.GetDataPresent(ClipboardFormat); } catch (Exception) {}
      if (!present || myClipboardDocument == null || !CanInsertObjects()) return;
      List<CObject> objs = new List<CObject>(myClipboardDocument.GetEnumerator());
      CopySelection(objs, new SizeF(10, 10), true);
      if (ClipboardPasted != null) ClipboardPasted(this, EventArgs.Empty);
    }

    /// <summary>Makes the link a user drew from one port to another and adds it to the document.</summary>
    public virtual ILink CreateLink(IPort from, IPort to) {
      CLink l = new CPolygonLink();
      l.FromPort = from;
      l.ToPort = to;
      myDocument.DefaultLayer.Add(l);
      if (l.Document == null) { l.FromPort = null; l.ToPort = null; return null; }
      l.CalculateStroke();
      return l;
    }
    #endregion

    #region Tools and input
    public ITool DefaultTool { get { return myDefaultTool; } set { myDefaultTool = value; } }
    /// <summary>The tool getting the input; setting null goes back to the default tool.</summary>
    public ITool Tool {
      get { return myTool; }
      set {
        ITool old = myTool;
        if (value == null) value = myDefaultTool;
        if (old == value) return;
        myTool = value;
        if (old != null) old.Stop();
        if (value != null && myTool == value) value.Start();
      }
    }
    public List<ITool> MouseDownTools { get { return myMouseDownTools; } }
    public List<ITool> MouseMoveTools { get { return myMouseMoveTools; } }
    public List<ITool> MouseUpTools { get { return myMouseUpTools; } }
    /// <summary>The mouse tool of the given type (or, with subclass, derived from it).</summary>
    public ITool FindMouseTool(Type t, bool subclass) {
      foreach (List<ITool> list in new[] { myMouseDownTools, myMouseMoveTools, myMouseUpTools })
        foreach (ITool tool in list) if (tool.GetType() == t || subclass && t.IsInstanceOfType(tool)) return tool;
      return null;
    }
    public ITool FindMouseTool(Type t) { return FindMouseTool(t, false); }
    /// <summary>Puts newTool where the tool of type t was; returns the old tool.</summary>
    public ITool ReplaceMouseTool(Type t, ITool newTool) {
      foreach (List<ITool> list in new[] { myMouseDownTools, myMouseMoveTools, myMouseUpTools })
        for (int i = 0; i < list.Count; i++)
          if (t.IsInstanceOfType(list[i])) { ITool old = list[i]; list[i] = newTool; return old; }
      return null;
    }

    public string CursorName {
      get { return myCursorName; }
      set {
        myCursorName = value ?? "default";
        switch (myCursorName) {
          case "move": Cursor = Cursors.SizeAll; break;
          case "pointer": case "hand": Cursor = Cursors.Hand; break;
          case "crosshair": Cursor = Cursors.Cross; break;
          case "wait": Cursor = Cursors.WaitCursor; break;
          case "not-allowed": Cursor = Cursors.No; break;
          default: Cursor = DefaultCursor; break;
        }
      }
    }

    public void DoCancelMouse() { if (myTool != null && myTool != myDefaultTool) myTool.DoCancelMouse(); Tool = null; }
    public void DoEndEdit() { if (myEditControl != null) { myEditControl.Remove(); myEditControl = null; } }

    private CInputEventArgs MakeInput(MouseEventArgs e, CInputState state) {
      CInputEventArgs a = new CInputEventArgs();
      a.ViewPoint = new Point(e.X, e.Y);
      a.DocPoint = ConvertViewToDoc(a.ViewPoint);
      a.Buttons = e.Button; a.Modifiers = Control.ModifierKeys; a.Delta = e.Delta;
      a.DoubleClick = e.Clicks > 1; a.InputState = state; a.MouseEventArgs = e;
      return a;
    }
    protected override void OnMouseDown(MouseEventArgs e) {
      base.OnMouseDown(e);
      Focus();
      myLastInput = MakeInput(e, CInputState.Start);
      if (myTool == null || myTool == myDefaultTool) myFirstInput = myLastInput;
      if (myTool == null) Tool = myDefaultTool;
      if (myTool != null) myTool.DoMouseDown();
    }
    protected override void OnMouseMove(MouseEventArgs e) {
      base.OnMouseMove(e);
      myLastInput = MakeInput(e, CInputState.Continue);
      if (myTool != null) myTool.DoMouseMove();
    }
    protected override void OnMouseUp(MouseEventArgs e) {
      base.OnMouseUp(e);
      bool dbl = myLastInput.DoubleClick;
      myLastInput = MakeInput(e, CInputState.Finish);
      myLastInput.DoubleClick = dbl;
      if (myTool != null) myTool.DoMouseUp();
    }
    protected override void OnMouseDoubleClick(MouseEventArgs e) {
      base.OnMouseDoubleClick(e);
      myLastInput = MakeInput(e, CInputState.Start);
      myLastInput.DoubleClick = true;
    }
    protected override void OnMouseWheel(MouseEventArgs e) {
      base.OnMouseWheel(e);
      myLastInput = MakeInput(e, CInputState.Continue);
      if (myTool != null) myTool.DoMouseWheel();
    }
    protected override void OnMouseHover(EventArgs e) {
      base.OnMouseHover(e);
      if (myTool != null) myTool.DoMouseHover();
      ResetMouseEventArgs();
    }
    protected override void OnKeyDown(KeyEventArgs e) {
      base.OnKeyDown(e);
      myLastInput = new CInputEventArgs(myLastInput);
      myLastInput.Key = e.KeyCode; myLastInput.Modifiers = e.Modifiers;
      if (myTool == null) Tool = myDefaultTool;
      if (myTool != null) myTool.DoKeyDown();
    }
    protected override void OnKeyUp(KeyEventArgs e) {
      base.OnKeyUp(e);
      myLastInput = new CInputEventArgs(myLastInput);
      myLastInput.Key = e.KeyCode; myLastInput.Modifiers = e.Modifiers;
      if (myTool != null) myTool.DoKeyUp();
    }
    protected override bool IsInputKey(Keys k) {
      Keys c = k & Keys.KeyCode;
      return c == Keys.Left || c == Keys.Right || c == Keys.Up || c == Keys.Down || base.IsInputKey(k);
    }

    /// <summary>Keys of the default tool: Delete, arrows move, Ctrl+A/C/Z/Y, Escape.</summary>
    public virtual void DoKeyDown(CInputEventArgs evt) {
      if (RunMode) return;
      bool ctrl = evt.Control;
      float step = evt.Shift ? myArrowMoveLarge : myArrowMoveSmall;
      SizeF off = SizeF.Empty;
      switch (evt.Key) {
        case Keys.Delete: EditDelete(); return;
        case Keys.Escape: Selection.Clear(); return;
        case Keys.A: if (ctrl) SelectAll(); return;
        case Keys.C: if (ctrl) EditCopy(); return;
        case Keys.X: if (ctrl) EditCut(); return;
        case Keys.V: if (ctrl) EditPaste(); return;
        case Keys.Z: if (ctrl) Undo(); return;
        case Keys.Y: if (ctrl) Redo(); return;
        case Keys.Left: off = new SizeF(-step, 0); break;
        case Keys.Right: off = new SizeF(step, 0); break;
        case Keys.Up: off = new SizeF(0, -step); break;
        case Keys.Down: off = new SizeF(0, step); break;
        default: return;
      }
      if (!CanMoveObjects() || Selection.IsEmpty) return;
      StartTransaction();
      MoveSelection(Selection, off, false, true);
      FinishTransaction("Move Selection");
      RaiseSelectionMoved();
    }

    public virtual void DoBackgroundMouseDown() {}
    public virtual void DoSingleClick(CInputEventArgs evt, CObject obj) {
      for (CObject o = obj; o != null; o = o.Parent) if (o.OnSingleClick(evt, this)) break;
      if (obj != null) { if (ObjectSingleClicked != null) ObjectSingleClicked(this, new CObjectEventArgs(obj, evt)); }
      else if (BackgroundSingleClicked != null) BackgroundSingleClicked(this, evt);
    }
    public virtual void DoDoubleClick(CInputEventArgs evt, CObject obj) {
      for (CObject o = obj; o != null; o = o.Parent) if (o.OnDoubleClick(evt, this)) break;
      if (obj != null) { if (ObjectDoubleClicked != null) ObjectDoubleClicked(this, new CObjectEventArgs(obj, evt)); }
      else if (BackgroundDoubleClicked != null) BackgroundDoubleClicked(this, evt);
    }
    public virtual void DoContextClick(CInputEventArgs evt, CObject obj) {
      for (CObject o = obj; o != null; o = o.Parent) if (o.OnContextClick(evt, this)) break;
      if (obj != null) { if (ObjectContextClicked != null) ObjectContextClicked(this, new CObjectEventArgs(obj, evt)); }
      else if (BackgroundContextClicked != null) BackgroundContextClicked(this, evt);
    }
    /// <summary>Shows the tooltip of what the pointer rests on and reports the hover.</summary>
    public virtual void DoHover(CInputEventArgs evt) {
      CObject obj = PickObject(true, false, evt.DocPoint, false);
      string tip = null;
      for (CObject o = obj; o != null && tip == null; o = o.Parent) tip = o.GetToolTip(this);
      myToolTip.SetToolTip(this, tip ?? "");
      if (obj != null) { if (ObjectHover != null) ObjectHover(this, new CObjectEventArgs(obj, evt)); }
      else if (BackgroundHover != null) BackgroundHover(this, evt);
    }
    public void DoObjectEnterLeave(CObject from, CObject to, CInputEventArgs evt) {
      if (ObjectEnterLeave != null) ObjectEnterLeave(this, new CObjectEnterLeaveEventArgs(from, to, evt));
    }
    /// <summary>Asks the handlers whether the selection may be dropped here; true when one rejects it.</summary>
    public bool DoSelectionDropReject(CInputEventArgs evt) {
      CObject over = PickObjectExcluding(true, false, evt.DocPoint, false, Selection);
      CInputState keep = evt.InputState;
      if (over != null) { if (ObjectSelectionDropReject != null) { CObjectEventArgs a = new CObjectEventArgs(over, evt); ObjectSelectionDropReject(this, a); evt.InputState = a.InputState; } }
      else if (BackgroundSelectionDropReject != null) BackgroundSelectionDropReject(this, evt);
      bool rejected = evt.InputState == CInputState.Cancel;
      evt.InputState = keep;
      return rejected;
    }
    public void DoSelectionDropped(CInputEventArgs evt) {
      CObject over = PickObjectExcluding(true, false, evt.DocPoint, false, Selection);
      if (over != null) { if (ObjectSelectionDropped != null) ObjectSelectionDropped(this, new CObjectEventArgs(over, evt)); }
      else if (BackgroundSelectionDropped != null) BackgroundSelectionDropped(this, evt);
    }
    /// <summary>A file was dropped on the view (AllowDrop must be set).</summary>
    public event CFileDragDroppedHandler FileDragDropped;
    protected override void OnDragEnter(DragEventArgs e) {
      base.OnDragEnter(e);
      if (e.Data != null && e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
    }
    protected override void OnDragDrop(DragEventArgs e) {
      base.OnDragDrop(e);
      string[] files = e.Data != null ? e.Data.GetData(DataFormats.FileDrop) as string[] : null;
      if (files != null && FileDragDropped != null) foreach (string f in files) FileDragDropped(this, new CFileDragDroppedArgs(f));
    }
    public bool IsInternalDragDrop(DragEventArgs e) { return e == null || e.Data != null && e.Data.GetDataPresent(typeof(CSelection)); }
    #endregion

    #region Raising events
    public void RaisePropertyChangedEvent(string name) { OnPropertyChanged(new PropertyChangedEventArgs(name)); }
    protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) { if (PropertyChanged != null) PropertyChanged(this, e); }
    public void RaiseSelectionStarting() { if (SelectionStarting != null) SelectionStarting(this, EventArgs.Empty); }
    public void RaiseSelectionFinished() { if (SelectionFinished != null) SelectionFinished(this, EventArgs.Empty); }
    public void RaiseSelectionMoved() { if (SelectionMoved != null) SelectionMoved(this, EventArgs.Empty); }
    public void RaiseSelectionCopied() { if (SelectionCopied != null) SelectionCopied(this, EventArgs.Empty); }
    public void RaiseObjectGotSelection(CObject obj) { Invalidate(); if (ObjectGotSelection != null) ObjectGotSelection(this, new CSelectionEventArgs(obj)); OnSelectionChangedEvent(); }
    public void RaiseObjectLostSelection(CObject obj) { Invalidate(); if (ObjectLostSelection != null) ObjectLostSelection(this, new CSelectionEventArgs(obj)); OnSelectionChangedEvent(); }
    public void RaiseObjectResized(CObject obj) { if (ObjectResized != null) ObjectResized(this, new CSelectionEventArgs(obj)); }
    public void RaiseObjectEdited(CObject obj) { if (ObjectEdited != null) ObjectEdited(this, new CSelectionEventArgs(obj)); }
    public void RaiseLinkCreated(CObject obj) { if (LinkCreated != null) LinkCreated(this, new CSelectionEventArgs(obj)); }
    public void RaiseLinkRelinked(CObject obj) { if (LinkRelinked != null) LinkRelinked(this, new CSelectionEventArgs(obj)); }
    #endregion
  }
}

namespace Node {
  public partial class CView {
    private bool myHasLinkSignal = true;
    private PersistentSignalPathIdentMode mySignalMode = PersistentSignalPathIdentMode.Normal;
    private float myZoomMinRatio = 0.1f, myZoomMaxRatio = 10f;
    /// <summary>Whether the view marks signal paths on its links.</summary>
    public bool HasLinkSignal { get { return myHasLinkSignal; } set { SetProp(ref myHasLinkSignal, value, "HasLinkSignal"); } }
    public PersistentSignalPathIdentMode PersistentSignalPathIdentMode { get { return mySignalMode; } set { SetProp(ref mySignalMode, value, "PersistentSignalPathIdentMode"); } }
    /// <summary>The smallest and largest DocScale the user may zoom to.</summary>
    public float ZoomMinRatio { get { return myZoomMinRatio; } set { myZoomMinRatio = value; } }
    public float ZoomMaxRatio { get { return myZoomMaxRatio; } set { myZoomMaxRatio = value; } }
  }
}

namespace Node {
  /// <summary>The grid, border, cursor, ordering, extent and printing commands of a view.</summary>
  public partial class CView {
    #region Grid
    public CGrid Grid { get { if (myBackgroundGrid == null) myBackgroundGrid = new CGrid(); return myBackgroundGrid; } }
    private void GridChanged(string name) { RaisePropertyChangedEvent(name); Invalidate(); }
    public SizeF GridCellSize { get { return Grid.CellSize; } set { Grid.CellSize = value; GridChanged("GridCellSize"); } }
    public float GridCellSizeWidth { get { return Grid.CellSize.Width; } set { GridCellSize = new SizeF(value, Grid.CellSize.Height); } }
    public float GridCellSizeHeight { get { return Grid.CellSize.Height; } set { GridCellSize = new SizeF(Grid.CellSize.Width, value); } }
    public Color GridLineColor { get { return Grid.LineColor; } set { Grid.LineColor = value; GridChanged("GridLineColor"); } }
    public DashStyle GridLineDashStyle { get { return Grid.LineDashStyle; } set { Grid.LineDashStyle = value; GridChanged("GridLineDashStyle"); } }
    public float GridLineWidth { get { return Grid.LineWidth; } set { Grid.LineWidth = value; GridChanged("GridLineWidth"); } }
    public Color GridMajorLineColor { get { return Grid.MajorLineColor; } set { Grid.MajorLineColor = value; GridChanged("GridMajorLineColor"); } }
    public Size GridMajorLineFrequency { get { return Grid.MajorLineFrequency; } set { Grid.MajorLineFrequency = value; GridChanged("GridMajorLineFrequency"); } }
    public CViewGridStyle GridStyle { get { return Grid.Style; } set { Grid.Style = value; GridChanged("GridStyle"); } }
    public CViewSnapStyle GridSnapDrag { get { return Grid.SnapDrag; } set { Grid.SnapDrag = value; GridChanged("GridSnapDrag"); } }
    public CViewSnapStyle GridSnapResize { get { return Grid.SnapResize; } set { Grid.SnapResize = value; GridChanged("GridSnapResize"); } }
    public bool GridSnapOpaque { get { return Grid.SnapOpaque; } set { Grid.SnapOpaque = value; } }
    public CSnapCellSpot GridSnapCellSpot { get { return Grid.SnapCellSpot; } set { Grid.SnapCellSpot = value; } }
    public int GridUnboundedSpots { get { return Grid.UnboundedSpots; } set { Grid.UnboundedSpots = value; } }
    #endregion

    #region Look and behaviour
    public float ShadowWidth { get { return ShadowOffset.Width; } set { ShadowOffset = new SizeF(value, ShadowOffset.Height); } }
    public float ShadowHeight { get { return ShadowOffset.Height; } set { ShadowOffset = new SizeF(ShadowOffset.Width, value); } }
    private BorderStyle myBorderStyle = BorderStyle.None;
    public BorderStyle BorderStyle { get { return myBorderStyle; } set { SetProp(ref myBorderStyle, value, "BorderStyle"); } }
    /// <summary>The cursor over the view when no tool shows another one.</summary>
    public new Cursor DefaultCursor {
      get { return myDefaultCursor ?? Cursors.Default; }
      set { myDefaultCursor = value; if (myTool == null || myTool == myDefaultTool) Cursor = DefaultCursor; }
    }
    /// <summary>Whether a right click selects only the object under the pointer.</summary>
    public bool ContextClickSingleSelection {
      get { CToolContext t = FindMouseTool(typeof(CToolContext), true) as CToolContext; return t != null && t.SingleSelection; }
      set { CToolContext t = FindMouseTool(typeof(CToolContext), true) as CToolContext; if (t != null) t.SingleSelection = value; }
    }
    #endregion

    #region Z-order
    private void Order(bool front, bool oneStep) {
      if (Selection.IsEmpty) return;
      StartTransaction();
      List<CObject> objs = new List<CObject>();
      foreach (CObject o in Selection) if (o.IsTopLevel && o.Layer != null) objs.Add(o.TopLevelObject);
      if (!front) objs.Reverse();
      foreach (CObject o in objs) {
        List<CObject> all = new List<CObject>(o.Layer);
        int i = all.IndexOf(o);
        CObject dest = front ? (oneStep ? (i + 1 < all.Count ? all[i + 1] : null) : null)
                             : (oneStep ? (i >= 2 ? all[i - 2] : null) : null);
        if (front) o.Layer.MoveAfter(dest, o);
        else if (dest != null) o.Layer.MoveAfter(dest, o);
        else o.Layer.MoveAfter(null, o, true);
      }
      FinishTransaction("Order");
    }
    public void OrderBringToFront() { Order(true, false); }
    public void OrderSendToBack() { Order(false, false); }
    public void OrderBringForward() { Order(true, true); }
    public void OrderSendBackward() { Order(false, true); }
    #endregion

    #region Extent
    /// <summary>Fits the document size to its objects again and lays the scroll bars out.</summary>
    public void UpdateExtent() {
      List<CObject> all = new List<CObject>(myDocument.GetEnumerator());
      RectangleF r = CDocument.ComputeBounds(all, this);
      myDocument.TopLeft = new PointF(Math.Min(0, r.X), Math.Min(0, r.Y));
      myDocument.Size = new SizeF(Math.Max(r.Right, 0) - myDocument.TopLeft.X, Math.Max(r.Bottom, 0) - myDocument.TopLeft.Y);
      LayoutScrollBars(true);
    }
    public void UpdateView() { Invalidate(); Update(); }
    #endregion

    #region Printing
    /// <summary>Prints the document on one page, scaled to fit.</summary>
    public void Print() {
      using (System.Drawing.Printing.PrintDocument pd = MakePrintDocument())
      using (PrintDialog dlg = new PrintDialog()) {
        dlg.Document = pd;
        if (dlg.ShowDialog(this) == DialogResult.OK) pd.Print();
      }
    }
    public void PrintPreview() {
      using (System.Drawing.Printing.PrintDocument pd = MakePrintDocument())
      using (PrintPreviewDialog dlg = new PrintPreviewDialog()) { dlg.Document = pd; dlg.ShowDialog(this); }
    }
    private System.Drawing.Printing.PrintDocument MakePrintDocument() {
      System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
      pd.DocumentName = Text;
      pd.PrintPage += delegate(object s, System.Drawing.Printing.PrintPageEventArgs e) {
        List<CObject> all = new List<CObject>(myDocument.GetEnumerator());
        RectangleF r = CDocument.ComputeBounds(all, this);
        Rectangle m = e.MarginBounds;
        if (r.Width <= 0 || r.Height <= 0) return;
        float scale = Math.Min(1, Math.Min(m.Width / r.Width, m.Height / r.Height));
        GraphicsState st = e.Graphics.Save();
        e.Graphics.TranslateTransform(m.X, m.Y);
        e.Graphics.ScaleTransform(scale, scale);
        e.Graphics.TranslateTransform(-r.X, -r.Y);
        myIsPrinting = true;
        try { foreach (CObject o in all) if (o.CanPrint()) o.Paint(e.Graphics, this); } finally { myIsPrinting = false; }
        e.Graphics.Restore(st);
      };
      return pd;
    }
    #endregion
  }
}
