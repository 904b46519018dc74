using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace Node {
  /*
   * A CView displays a CDocument.
   * By combining a number of these Controls in various
   *   docking panes, CView is one main base for a diagram editor.
   */

  /// <summary>
  /// This is the standard view control class.
  /// </summary>
  public partial class CView : Control, INotifyPropertyChanged, ILayerCollectionContainer, ILayerAbilities {
    /// <summary>
    /// Both are filled in by the VersionName getter the first time it computes the assembly name;
    /// they stay 0 until then.
    /// </summary>
    internal static int myVersionMajor;
    internal static int myVersionMinor;

    #region "Design-time stuff"

    private ScrollEventHandler myVertScrollHandler;
    private ScrollEventHandler myHorizScrollHandler;

    private Control myTopLeftCorner;
    private Control myTopRightCorner;
    private Control myBottomRightCorner;
    private Control myBottomLeftCorner;

    private Control myTopBar;
    private Control myRightBar;
    private Control myBottomBar;
    private Control myLeftBar;

    #endregion //Design-time stuff

    #region Object printing

    /// <summary>
    /// Whether to print multiple-page shadows
    /// </summary>
    private bool myPrintsViewObjects;

    /// <summary>
    /// A class used when printing a View.  You must reset it yourself after printing.
    /// </summary>
    [NonSerialized]
    private PrintInfo myPrintInfo;

    #endregion //Object printing

    #region Fields and properties

    /// <summary>
    /// A list of separate events to queue and then handle one at a time on the next idle
    /// </summary>
    [NonSerialized]
    private EventHandler mySafeOnDocumentChangedDelegate;
    [NonSerialized]
    private Queue<CChangedEventArgs> myQueuedEvents;

    // Drag-and-drop
    private CObject myExternalDragImage;
    [NonSerialized]
    private bool myPretendsInternalDrag;
    private bool myExternalDragDropsOnEnter;

    /// <summary>
    /// The Graphics for the event currently being painted -- for user code to paint into
    /// </summary>
    [NonSerialized]
    internal PaintEventArgs myPaintEventArgs;
    /// <summary>
    /// Managed lock counter, so we can do something big in the background, like re-lay-out the document
    /// </summary>
    private int mySuppressPaint;

    [NonSerialized]
    private System.Threading.Timer myAutoScrollTimer;
    [NonSerialized]
    private bool myAutoScrollTimerEnabled;
    [NonSerialized]
    private Point myAutoScrollPoint;
    [NonSerialized]
    private bool myActioning;
    [NonSerialized]
    private bool myPanning;
    [NonSerialized]
    private Point myPanningOrigin;
    [NonSerialized]
    private ToolTip myToolTip;
    [NonSerialized]
    private Cursor myDefaultCursor;
    [NonSerialized]
    private System.Threading.Timer myHoverTimer;
    [NonSerialized]
    private bool myHoverTimerEnabled;
    private Point myHoverPoint;
    [NonSerialized]
    private FormWindowState myWindowState;

    // For drawing a rubber band if CTRL-key-dragging
    /// <summary>
    /// Whether to draw XOR-ed rubber band
    /// </summary>
    private bool myDrawsXorMode;
    /// <summary>
    /// The previous XOR-ed rubber band
    /// </summary>
    [NonSerialized]
    private Rectangle myPrevXorRect;
    /// <summary>
    /// Whether the previous XOR-ed rubber band is valid
    /// </summary>
    [NonSerialized]
    private bool myPrevXorRectValid;

    // For showing visual feedback for tools
    /// <summary>
    /// The rubber-band marquee for the SelectionTool
    /// </summary>
    [NonSerialized]
    private CRectangle myMarquee;

    // For editing labels
    [NonSerialized]
    private CControl myEditControl;
    #endregion

    // user-visible controls, besides the scroll bars

    /// <summary>
    /// A list of all the Control children of this View
    /// </summary>
    [NonSerialized]
    private List<CControl> myControls;
    /// <summary>
    /// The modal (Modal=true) Control, if there is one
    /// </summary>
    [NonSerialized]
    private Control myModalControl;
    /// <summary>
    /// Whether to ignore the immediately following MouseUp
    /// </summary>
    [NonSerialized]
    private bool myCancelMouseDown;

    // Document stuff
    private ImageList myImageList;
    /// <summary>
    /// The document that this view displays and edits
    /// </summary>
    private CDocument myDocument;
    /// <summary>
    /// The function to call when this view's document has been modified
    /// </summary>
    [NonSerialized]
    private CChangedEventHandler myDocChangedEventHandler;
    /// <summary>
    /// The selection of objects in this view's document
    /// </summary>
    private CSelection mySelection;
    /// <summary>
    /// Whether the selection disappears when the view isn't focused
    /// </summary>
    private bool myHidesSelection;
    private CLayerCollection myLayers;
    private CLayer myBackgroundLayer;

    private PointF myOrigin;
    /// <summary>
    /// the absolute center of the visible part of the document
    /// </summary>
    private PointF myPreviousCenter;

    /// <summary>
    /// Useful for printing this view's document
    /// </summary>
    [NonSerialized]
    internal Bitmap myBuffer;
    [NonSerialized]
    private bool myIsRenderingBitmap;

    [NonSerialized]
    private SolidBrush myBackgroundBrush;

    [NonSerialized]
    private PointF[][] myTempArrays = new PointF[25][];

    #region "Commands and Tools"

    // Tool stuff
    /// <summary>
    /// This view's current tool, which handles mouse input as an event loop
    /// </summary>
    private ITool myTool;
    /// <summary>
    /// This view's default tool, which gets used automatically when the Tool finishes
    /// </summary>
    private ITool myDefaultTool;

    private List<ITool> myMouseDownTools;
    private List<ITool> myMouseMoveTools;
    private List<ITool> myMouseUpTools;

    private bool myDragsRealtime;

    private bool mySelectionDropRejectOverValid;
    private CObject mySelectionDropRejectOver;
    #endregion //Commands and Tools

    #region "Sheet"

    private CGrid myBackgroundGrid;
    private CSheet mySheet;
    private CViewSheetStyle mySheetStyle;

    [NonSerialized]
    private SolidBrush myShadowBrush;
    [NonSerialized]
    private Pen myShadowPen;

    #endregion //Sheet

    #region Properties

    /// <summary>
    /// An object that handles embedding "tool forms" inside the main Editor View
    /// </summary>
    [NonSerialized]
    private CEmbedFormManager myEmbedFormManager;

    #endregion //Properties

    /// <summary>
    /// The debug window is created on first use and owned by this view; if it has been hidden, it
    /// is shown again, so any read brings it back on screen.
    /// </summary>
    private frmDebug DebugForm
    {
        get
        {
            if (myDebugForm == null)
            {
                myDebugForm = new frmDebug(this);
                // X is 0, and Y places the form's bottom edge at the view's height.
                myDebugForm.Location = new Point(0, this.Height - myDebugForm.Height);
                myDebugForm.Show(this);
            }
            else
            {
                if(myDebugForm.Visible == false)
                {
                    myDebugForm.Show(this);
                }
            }

            return myDebugForm;
        }
    }

    /// <summary>
    /// Every call makes the debug window visible.
    /// </summary>
    public void AddDebugLine(string sLine)
    {
       DebugForm.AddLog(sLine);
    }

    #region "Events"
    /// <summary>
    /// The user has finished moving the selection
    /// </summary>
    [Category("CView"),
    Description("The user has finished moving the selection.")]
    public event EventHandler SelectionMoved;
    /// <summary>
    /// The user has copied the selection
    /// </summary>
    [Category("CView"),
    Description("The user has copied the selection.")]
    public event EventHandler SelectionCopied;

    /// <summary>
    /// Raised before the user has deleted the selected objects (a CancelEventHandler)
    /// </summary>
    [Category("CView"),
    Description("Raised before the user has deleted the selected objects (a CancelEventHandler)")]
    public event CancelEventHandler SelectionDeleting;
    /// <summary>
    /// The user has deleted the selected objects
    /// </summary>
    [Category("CView"),
    Description("The user has deleted the selected objects.")]
    public event EventHandler SelectionDeleted;

    /// <summary>
    /// An object ot added to this view's selection (a CSelectionEventHandler)
    /// </summary>
    [Category("CView"),
    Description("An object ot added to this view's selection (a CSelectionEventHandler)")]
    public event CSelectionEventHandler ObjectGotSelection;
    /// <summary>
    /// An object was removed from this view's selection (a CSelectionEventHandler)
    /// </summary>
    [Category("CView"),
    Description("An object was removed from this view's selection (a CSelectionEventHandler)")]
    public event CSelectionEventHandler ObjectLostSelection;
    /// <summary>
    /// Raised before a number of objects are selected or de-selected
    /// </summary>
    [Category("CView"),
    Description("Raised before a number of objects are selected or de-selected.")]
    public event EventHandler SelectionStarting;
    /// <summary>
    /// Raised after a number of objects are selected or de-selected
    /// </summary>
    [Category("CView"),
    Description("Raised after a number of objects are selected or de-selected.")]
    public event EventHandler SelectionFinished;

    /// <summary>
    /// The user finished resizing an object (a CSelectionEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The user finished resizing an object (a CSelectionEventHandler)")]
    public event CSelectionEventHandler ObjectResized;

    /// <summary>
    /// A property value has been changed (a PropertyChangedEventHandler)
    /// </summary>
    [Category("CView"),
    Description("A property value has been changed (a PropertyChangedEventHandler)")]
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// A CDocument.Changed event occurred (a CChangedEventHandler)
    /// </summary>
    [Category("CView"),
    Description("A CDocument.Changed event occurred (a CChangedEventHandler)")]
    public event CChangedEventHandler DocumentChanged;

    /// <summary>
    /// The user drew a new link (a CSelectionEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The user drew a new link (a CSelectionEventHandler)")]
    public event CSelectionEventHandler LinkCreated;
    /// <summary>
    /// The user reconnected an existing link (a CSelectionEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The user reconnected an existing link (a CSelectionEventHandler)")]
    public event CSelectionEventHandler LinkRelinked;
    
    /// <summary>
    /// A document object was single clicked by the user (a CObjectEventHandler)
    /// </summary>
    [Category("CView"),
    Description("A document object was single clicked by the user (a CObjectEventHandler)")]
    public event CObjectEventHandler ObjectSingleClicked;
    /// <summary>
    /// A document object was double clicked by the user (a CObjectEventHandler)
    /// </summary>
    [Category("CView"),
    Description("A document object was double clicked by the user (a CObjectEventHandler)")]
    public event CObjectEventHandler ObjectDoubleClicked;
    /// <summary>
    /// A document object was context clicked by the user (a CObjectEventHandler)
    /// </summary>
    [Category("CView"),
    Description("A document object was context clicked by the user (a CObjectEventHandler)")]
    public event CObjectEventHandler ObjectContextClicked;

    /// <summary>
    /// The user performed a single click on the background, not over any document object (a CInputEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The user performed a single click on the background, not over any document object (a CInputEventHandler)")]
    public event CInputEventHandler BackgroundSingleClicked;
    /// <summary>
    /// The user performed a double click on the background, not over any document object (a CInputEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The user performed a double click on the background, not over any document object (a CInputEventHandler)")]
    public event CInputEventHandler BackgroundDoubleClicked;
    /// <summary>
    /// The user performed a context click on the background, not over any document object (a CInputEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The user performed a context click on the background, not over any document object (a CInputEventHandler)")]
    public event CInputEventHandler BackgroundContextClicked;

    /// <summary>
    /// The mouse entered and/or left a document object during a mouse-over or a drag (a CObjectEnterLeaveEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The mouse entered and/or left a document object during a mouse-over or a drag (a CObjectEnterLeaveEventHandler)")]
    public event CObjectEnterLeaveEventHandler ObjectEnterLeave;

    /// <summary>
    /// The view's Selection has been dragged over a document object (a CObjectEventHandler); to reject a drop, set .InputState to Cancel
    /// </summary>
    [Category("CView"),
    Description("The view's Selection has been dragged over a document object (a CObjectEventHandler); to reject a drop, set .InputState to Cancel")]
    public event CObjectEventHandler ObjectSelectionDropReject;
    /// <summary>
    /// The view's Selection has been dragged over the background (a CInputEventHandler); to reject a drop, set .InputState to Cancel
    /// </summary>
    [Category("CView"),
    Description("The view's Selection has been dragged over the background (a CInputEventHandler); to reject a drop, set .InputState to Cancel")]
    public event CInputEventHandler BackgroundSelectionDropReject;

    /// <summary>
    /// The user dropped the view's Selection onto a document object (a CObjectEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The user dropped the view's Selection onto a document object (a CObjectEventHandler)")]
    public event CObjectEventHandler ObjectSelectionDropped;
    /// <summary>
    /// The user dropped the view's selection onto the background of the view (a CInputEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The user dropped the view's selection onto the background of the view (a CInputEventHandler)")]
    public event CInputEventHandler BackgroundSelectionDropped;

    /// <summary>
    /// The user hovered over a document object (a CObjectEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The user hovered over a document object (a CObjectEventHandler)")]
    public event CObjectEventHandler ObjectHover;
    /// <summary>
    /// The user hovered over the background (a CInputEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The user hovered over the background (a CInputEventHandler)")]
    public event CInputEventHandler BackgroundHover;

    /// <summary>
    /// The user copied something into the clipboard from this view's document
    /// </summary>
    [Category("CView"),
    Description("The user copied something into the clipboard from this view's document")]
    public event EventHandler ClipboardCopied;
    /// <summary>
    /// The user has pasted a copy of the clipboard into this view's document
    /// </summary>
    [Category("CView"),
    Description("The user has pasted a copy of the clipboard into this view's document")]
    public event EventHandler ClipboardPasted;

    /// <summary>
    /// The user has dropped some objects into this document (a CInputEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The user has dropped some objects into this document (a CInputEventHandler)")]
    public event CInputEventHandler ExternalObjectsDropped;

    /// <summary>
    /// The user has finished editing an object (a CSelectionEventHandler)
    /// </summary>
    [Category("CView"),
    Description("The user has finished editing an object (a CSelectionEventHandler)")]
    public event CSelectionEventHandler ObjectEdited;

    /// <summary>
    /// The user is adding object to document event
    /// </summary>
    [Category("CView"),
    Description("The user is adding object to document event")]
    public event CAddingObjectEventHandler AddingObjectEvent;

    /// <summary>
    /// The user add object to selection or remove object from selection
    /// </summary>
    [Category("CView"),
    Description("The user add object to selection or remove object from selection")]
    public event EventHandler SelectionChangedEvent;

    /// <summary>
    /// RunMode Changed Event
    /// </summary>
    [Category("CView"),
    Description("RunMode Changed Event")]
    public event EventHandler RunModeChanged;

    public bool RunMode
    {
        get { return m_RunMode; }
        set
        {
            // RunModeChanged is raised only on an actual change, never when the same value is
            // assigned again.
            if (m_RunMode != value)
            {
                m_RunMode = value;
                if (RunModeChanged != null)
                {
                    RunModeChanged(this, EventArgs.Empty);
                }
            }
        }
    }



    /// <summary>
    /// The user removing the link line
    /// </summary>
    [Category("CView"),
    Description("The user removing the link line")]
    public event CNoRelinkingEventHandler NoRelinkingEvent;

    /// <summary>
    /// The user removed the line line
    /// </summary>
    [Category("CView"),
    Description("The user removed the line line")]
    public event CNoRelinkedEventHandler NoRelinkedEvent;

    /// <summary>
    /// Raise AddingObjectEvent
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public virtual void OnAddingObjectEvent(object sender, CAddingObjectEventArgs e)
    {
        if (AddingObjectEvent != null)
        {
            AddingObjectEvent(sender, e);
        }
    }

    /// <summary>
    /// Raise SelectionChangedEvent
    /// </summary>
    internal void OnSelectionChangedEvent()
    {
        // SelectionFinished is always raised after this event, so its handlers also run on every
        // single selection change.
        if(SelectionChangedEvent != null)
            SelectionChangedEvent(this,EventArgs.Empty);
        RaiseSelectionFinished();
    }

    /// <summary>
    /// CNoRelinkingEventHandler
    /// </summary>
    /// <param name="e"></param>
    internal void OnNoRelinkingEvent(CNoRelinkEventArgs e)
    {
        if (NoRelinkingEvent != null)
            NoRelinkingEvent(this, e);

    }

    /// <summary>
    /// CNoRelinkedEventHandler
    /// </summary>
    /// <param name="e"></param>
    internal void OnNoRelinkedEvent(CNoRelinkEventArgs e)
    {
        // The overridable hook runs before the NoRelinkedEvent subscribers, so a subclass sees the
        // event first.
        OnNoRelinked(e);

        if (NoRelinkedEvent != null)
            NoRelinkedEvent(this, e);
    }

    protected virtual void OnNoRelinked(CNoRelinkEventArgs e)
    {
    }

    #endregion //Events

    /// <summary>
    /// The height of the cm present in the GDI canvas
    /// </summary>
    /// <returns>The height of the cm present in the GDI canvas.</returns>
    public virtual float GetRulerWH() {
        // The base view has no ruler, so it reports 0; views that draw rulers override this.
        return 0.0f;
        
    }

    /// <summary>
    /// Returns 0 when there is no horizontal bar or it is hidden, so callers can subtract the
    /// result unconditionally.
    /// </summary>
    public int GetHScrollBarHeight() {
      System.Windows.Forms.HScrollBar horiz = HorizontalScrollBar;
      if (horiz != null && horiz.Visible)
        return horiz.Height;
      return 0;
    }

    /// <summary>
    /// Gets width of the vertical scroll bar (if it's visible).
    /// </summary>
    /// <returns></returns>
    public int GetVScrollBarWidth() {
      // Returns 0 when there is no vertical bar or it is hidden.
      System.Windows.Forms.VScrollBar vert = VerticalScrollBar;
      if (vert != null && vert.Visible)
        return vert.Width;
      return 0;
    }

      public CViewFunctions ViewFunctions
      {
          get
          {
              // Created on first access and reused for the rest of the view's life.
              if (m_ViewFunctions == null)
                  m_ViewFunctions = new CViewFunctions(this);
              return m_ViewFunctions;
          }
      }
    /// <summary>
    /// Manages forms.
    /// </summary>
    public CEmbedFormManager EmbedFormManager {
      get {
        // Created on first access and reused for the rest of the view's life.
        if (myEmbedFormManager == null)
          myEmbedFormManager = new CEmbedFormManager(this);
        return myEmbedFormManager;
      }
    }

    /// <summary>
    /// The library version number as a floating point value
    /// </summary>
    /// <value></value>
    public static float Version {
      // A negative myVersion means not yet computed; the parsed value is cached after the first
      // successful parse.
      get { 
        if (myVersion < 0) {
          string ver = VersionName;
          int first = ver.IndexOf ('.');
          if (first >= 0) { // "x.xx.a.b"
            int second = ver.IndexOf ('.', first+1);  // at ".a."?
            if (second > 0) { // convert "x.xx.a.b" to "x.xx"
              ver = ver.Substring (0, second);
            }
          }
          try {
            // The invariant culture makes '.' the decimal separator regardless of the user's
            // locale.
            myVersion = float.Parse (ver, System.Globalization.NumberFormatInfo.InvariantInfo);
          } catch (ArithmeticException) {}
        }
        return myVersion;
      }
    }

    /// <summary>
    /// The version of the library assembly
    /// </summary>
    public static string VersionName {
      get { 
        if (myVersionAssembly == null || myVersionAssembly.Length == 0) {
          string full = System.Reflection.Assembly.GetExecutingAssembly().FullName;
          // An assembly's FullName has the form "Name, Version=..., Culture=...,
          // PublicKeyToken=...", so everything before the first comma is the simple name.
          myVersionAssembly = full.Substring (0, full.IndexOf(','));
          // This call re-enters the getter, which now returns at once because myVersionAssembly
          // was set on the line above; setting it after this call would make the recursion
          // endless.
          string ver = VersionName;
          int first = ver.IndexOf('.'), second = ver.IndexOf('.', first+1);
          myVersionMajor = int.Parse (ver.Substring (0, first), NumberFormatInfo.InvariantInfo);
          myVersionMinor = int.Parse (ver.Substring (first+1, second-first-1), NumberFormatInfo.InvariantInfo);
        }
        return "4.2.0.4";
      }
      set {
        // A null value is ignored and leaves myLK and myCAN as they were.
        if (value == null)
          return;
        myLK = value;
        // GetCallingAssembly gives the assembly whose code called this setter, not this library.
        string full = System.Reflection.Assembly.GetCallingAssembly().FullName;
        myCAN = full.Substring (0, full.IndexOf(','));
      }
    }

    #region Scroll bar and corner properties

    /// <summary>
    /// A vertical scroll bar, whether it's on the left side or the right side of the view
    /// </summary>
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public System.Windows.Forms.VScrollBar VerticalScrollBar {
      get {
        // The right side wins when both sides hold a vertical bar; returns null when neither does.
        if (RightBar is System.Windows.Forms.VScrollBar)
          return RightBar as System.Windows.Forms.VScrollBar;
        return LeftBar as System.Windows.Forms.VScrollBar;
      }
      set {
        // Replaces the right-hand bar only if it currently is a vertical scroll bar; otherwise the
        // value goes to LeftBar, even when that slot was empty.
        if (RightBar is System.Windows.Forms.VScrollBar)
          RightBar = value;
        else
          LeftBar = value;
      }
    }
    /// <summary>
    /// The visibility policy for the vertical scroll bar
    /// </summary>
    [Category("Appearance"),
    Description("The visibility policy for the vertical scroll bar."),
    DefaultValue(CViewScrollBarVisibility.IfNeeded)]
    public virtual CViewScrollBarVisibility ShowVerticalScrollBar {
      get { return myShowVertScroll; }
      set {
        CViewScrollBarVisibility old = myShowVertScroll;
        // Scroll bars are laid out again only when the policy actually changes.
        if (old != value) {
          myShowVertScroll = value;
          LayoutScrollBars(true);
          RaisePropertyChangedEvent("ShowVerticalScrollBar");
        }
      }
    }

    /// <summary>
    /// A horizontal scroll bar, whether it's on the top or the bottom of the view
    /// </summary>
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public System.Windows.Forms.HScrollBar HorizontalScrollBar {
      get {
        // The bottom wins when both sides hold a horizontal bar; returns null when neither does.
        if (BottomBar is System.Windows.Forms.HScrollBar)
          return BottomBar as System.Windows.Forms.HScrollBar;
        return TopBar as System.Windows.Forms.HScrollBar;
      }
      set {
        // Replaces the bottom bar only if it currently is a horizontal scroll bar; otherwise the
        // value goes to TopBar.
        if (BottomBar is System.Windows.Forms.HScrollBar)
          BottomBar = value;
        else
          TopBar = value;
      }
    }
    /// <summary>
    /// The visibility policy for the horizontal scroll bar
    /// </summary>
    [Category("Appearance"),
    Description("The visibility policy for the horizontal scroll bar."),
    DefaultValue(CViewScrollBarVisibility.IfNeeded)]
    public virtual CViewScrollBarVisibility ShowHorizontalScrollBar {
      get { return myShowHorizScroll; }
      set {
        CViewScrollBarVisibility old = myShowHorizScroll;
        if (old != value) {
          myShowHorizScroll = value;
          LayoutScrollBars(true);
          RaisePropertyChangedEvent("ShowHorizontalScrollBar");
        }
      }
    }

    /// <summary>
    /// An arbitrary Control for the top-left corner
    /// </summary>
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual Control TopLeftCorner {
      get { return myTopLeftCorner; }
      set {
        Control old = myTopLeftCorner;
        if (old != value) {
          // Checked before any state changes, so a rejected value leaves the old control in place.
          if (value != null && value.Parent != null) {  // don't steal any Control
            throw new ArgumentException("new Control already belongs to a Control; remove it from there first");
          }
          // The old control is only removed from Controls; it is not disposed, so the caller may
          // reuse it.
          if (old != null) {
            Controls.Remove(old);
          }
          myTopLeftCorner = value;
          if (value != null) {
            Controls.Add(value);
          }
          LayoutScrollBars(true);
          RaisePropertyChangedEvent("TopLeftCorner");
        }
      }
    }
    /// <summary>
    /// An arbitrary Control for the top-right corner
    /// </summary>
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual Control TopRightCorner {
      get { return myTopRightCorner; }
      set {
        Control old = myTopRightCorner;
        if (old != value) {
          if (value != null && value.Parent != null) {  // don't steal any Control
            throw new ArgumentException("new Control already belongs to a Control; remove it from there first");
          }
          if (old != null) {
            Controls.Remove(old);
          }
          myTopRightCorner = value;
          if (value != null) {
            Controls.Add(value);
          }
          LayoutScrollBars(true);
          RaisePropertyChangedEvent("TopRightCorner");
        }
      }
    }
    /// <summary>
    /// An arbitrary Control for the bottom-right corner
    /// </summary>
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual Control BottomRightCorner {
      get { return myBottomRightCorner; }
      set {
        Control old = myBottomRightCorner;
        if (old != value) {
          if (value != null && value.Parent != null) {  // don't steal any Control
            throw new ArgumentException("new Control already belongs to a Control; remove it from there first");
          }
          if (old != null) {
            Controls.Remove(old);
          }
          myBottomRightCorner = value;
          if (value != null) {
            Controls.Add(value);
          }
          LayoutScrollBars(true);
          RaisePropertyChangedEvent("BottomRightCorner");
        }
      }
    }
    /// <summary>
    /// An arbitrary Control for the bottom-left corner
    /// </summary>
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual Control BottomLeftCorner {
      get { return myBottomLeftCorner; }
      set {
        Control old = myBottomLeftCorner;
        if (old != value) {
          if (value != null && value.Parent != null) {  // don't steal any Control
            throw new ArgumentException("new Control already belongs to a Control; remove it from there first");
          }
          if (old != null) {
            Controls.Remove(old);
          }
          myBottomLeftCorner = value;
          if (value != null) {
            Controls.Add(value);
          }
          LayoutScrollBars(true);
          RaisePropertyChangedEvent("BottomLeftCorner");
        }
      }
    }

    /// <summary>
    /// An arbitary Control that appears just above the right-hand side of the view, next to the TopRightCorner
    /// </summary>
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual Control TopBar {
      get { return myTopBar; }
      set {
        Control old = myTopBar;
        if (old != value) {
          if (value != null && value.Parent != null) {  // don't steal any Control
            throw new ArgumentException("new Control already belongs to a Control; remove it from there first");
          }
          // The scroll handler is detached before the old bar is removed, so a bar that is reused
          // elsewhere no longer scrolls this view.
          if (old != null) {
            HScrollBar horiz = old as HScrollBar;
            if (horiz != null) {
              horiz.Scroll -= myHorizScrollHandler;
            }
            Controls.Remove(old);
          }
          myTopBar = value;
          if (value != null) {
            Controls.Add(value);
            // Only an HScrollBar gets the handler and a SmallChange taken from
            // ScrollSmallChange.Width; any other control is just placed in the slot.
            HScrollBar horiz = value as HScrollBar;
            if (horiz != null) {
              horiz.SmallChange = ScrollSmallChange.Width;
              horiz.Scroll += myHorizScrollHandler;
            }
          }
          LayoutScrollBars(true);
          RaisePropertyChangedEvent("TopBar");
        }
      }
    }
    /// <summary>
    /// An arbitary Control that appears just to the right of the view, next to the TopRightCorner
    /// </summary>
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual Control RightBar {
      get { return myRightBar; }
      set {
        Control old = myRightBar;
        if (old != value) {
          if (value != null && value.Parent != null) {  // don't steal any Control
            throw new ArgumentException("new Control already belongs to a Control; remove it from there first");
          }
          if (old != null) {
            VScrollBar vert = old as VScrollBar;
            if (vert != null) {
              vert.Scroll -= myVertScrollHandler;
            }
            Controls.Remove(old);
          }
          myRightBar = value;
          if (value != null) {
            Controls.Add(value);
            // Only a VScrollBar gets the handler and a SmallChange taken from
            // ScrollSmallChange.Height; any other control is just placed in the slot.
            VScrollBar vert = value as VScrollBar;
            if (vert != null) {
              vert.SmallChange = ScrollSmallChange.Height;
              vert.Scroll += myVertScrollHandler;
            }
          }
          LayoutScrollBars(true);
          RaisePropertyChangedEvent("RightBar");
        }
      }
    }
    /// <summary>
    /// An arbitary Control that appears just below the bottom of the view, next to the BottomRightCorner
    /// </summary>
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual Control BottomBar {
      get { return myBottomBar; }
      set {
        Control old = myBottomBar;
        if (old != value) {
          if (value != null && value.Parent != null) {  // don't steal any Control
            throw new ArgumentException("new Control already belongs to a Control; remove it from there first");
          }
          if (old != null) {
            HScrollBar horiz = old as HScrollBar;
            if (horiz != null) {
              horiz.Scroll -= myHorizScrollHandler;
            }
            Controls.Remove(old);
          }
          myBottomBar = value;
          if (value != null) {
            Controls.Add(value);
            HScrollBar horiz = value as HScrollBar;
            if (horiz != null) {
              horiz.SmallChange = ScrollSmallChange.Width;
              horiz.Scroll += myHorizScrollHandler;
            }
          }
          LayoutScrollBars(true);
          RaisePropertyChangedEvent("BottomBar");
        }
      }
    }
    /// <summary>
    /// An arbitary Control that appears just to the left of the view, next to the BottomLeftCorner
    /// </summary>
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual Control LeftBar {
      get { return myLeftBar; }
      set {
        Control old = myLeftBar;
        if (old != value) {
          if (value != null && value.Parent != null) {  // don't steal any Control
            throw new ArgumentException("new Control already belongs to a Control; remove it from there first");
          }
          if (old != null) {
            VScrollBar vert = old as VScrollBar;
            if (vert != null) {
              vert.Scroll -= myVertScrollHandler;
            }
            Controls.Remove(old);
          }
          myLeftBar = value;
          if (value != null) {
            Controls.Add(value);
            VScrollBar vert = value as VScrollBar;
            if (vert != null) {
              vert.SmallChange = ScrollSmallChange.Height;
              vert.Scroll += myVertScrollHandler;
            }
          }
          LayoutScrollBars(true);
          RaisePropertyChangedEvent("LeftBar");
        }
      }
    }
    #endregion

    #region "Document-->View conversion"

    /// <summary>
    /// The document that this view is displaying
    /// </summary>
    [Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual CDocument Document {
      get { return myDocument; }
      set {
        if (value == null) {
          // Null is rejected before anything is touched, so a view always keeps some document once
          // one has been set.
          throw new ArgumentException("New value for CView.Document must not be null");
        }
        // Nothing is changed if the same document is assigned again.
        CDocument old = Document;
        if (value != old) {
          // Everything tied to the old document is undone before the swap: its Changed handler,
          // any active tool, a pending mouse-down cancel, label editing and the selection. None of
          // them may refer to old objects once the new document is in place.
          if (old != null && myDocChangedEventHandler != null) {
            old.Changed -= myDocChangedEventHandler;
          }
          if (Tool != null) {
            DoCancelMouse();
          }
          myCancelMouseDown = false;
          DoEndEdit();
          if (Selection != null) {
            Selection.Clear();
          }
          myDocument = value;
          // The new document is hooked up before PropertyChanged is raised, so handlers see a
          // fully connected view; the layers are then rebuilt from the new document last.
          value.Changed += myDocChangedEventHandler;
          RaisePropertyChangedEvent("Document");
          InitializeLayersFromDocument();
        }
      }
    }

    /// <summary>
    /// Gets/Sets whether the document has been changed.
    /// </summary>
    public bool IsDocumentChanged
    {
        // Reads false when there is no document; the setter does nothing in that case.
        get { return myDocument != null && myDocument.IsDocumentChanged; }
        set { if (myDocument != null) myDocument.IsDocumentChanged = value; }
    }

    /// <summary>
    /// The apparent size of the document, which may be different from CDocument.Size.
    /// </summary>
    [Category("Appearance"),
    Description("The apparent size of the document, which may be different from CDocument.Size"),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual SizeF DocumentSize {
      get {
        // For the scroll range: the document's own size, plus the absolute shadow offset, so the
        // shadows can be scrolled into view whichever way they fall. For example, a 100x80
        // document with a shadow offset of (5,-5) gives 105x85.
        SizeF size = Document.Size;
        // Add in shadow size, so's scroll bars allow seeing shadows on all sides -- this fixes scroll up/left cutting off shadows
        size.Width += Math.Abs(ShadowOffset.Width);
        size.Height += Math.Abs(ShadowOffset.Height);
        if (SheetStyle == CViewSheetStyle.None) {
          // Pairs with DocumentTopLeft, which returns (0,0) in this case. With TopLeft.X at -20
          // and a width of 105, the width becomes 85, so the scroll range covers only the part at
          // non-negative X.
          if (!ShowsNegativeCoordinates) {  // not seeing document that's at negative coordinates, so force document size to include origin
            PointF tl = Document.TopLeft;
            if (tl.X < 0) {
              size.Width += tl.X;  // reduce width because left side of document is at negative X
            }
            if (tl.Y < 0) {
              size.Height += tl.Y;
            }
          }
          return size;
        } else if (Sheet != null) {
          // the sheet is what matters the most, but also show all of the document
          // don't shrink, because then the center might end up off-sheet
          PointF ctr = Sheet.Center;
          Size clientSize = DisplayRectangle.Size;
          SizeF clientSizeD = ConvertViewToDoc(clientSize);
          // A box twice the client size, in document units, centered on the sheet's center. With a
          // 400x300 client at a scale of 1, it reaches 400 units to each side of the center
          // horizontally and 300 vertically.
          RectangleF visibleRect = new RectangleF(ctr.X - clientSizeD.Width, ctr.Y - clientSizeD.Height,
                                                  clientSizeD.Width  + clientSizeD.Width,
                                                  clientSizeD.Height + clientSizeD.Height);
          PointF tl = Document.TopLeft;
          RectangleF uni = CObject.UnionRect(visibleRect,  // visible values
                                             new RectangleF(tl.X, tl.Y, size.Width, size.Height));
          // The result is the union of that box, the document bounds and the sheet bounds, so the
          // size never falls below any of the three.
          uni = CObject.UnionRect(uni, Sheet.Bounds);
          return new SizeF(uni.Width, uni.Height);
        } else {  // show the document extents and the document
          // With a sheet style but no Sheet object, the extent size is added once in total.
          // DocumentTopLeft moves the origin back by half of it, which leaves an equal margin on
          // every side.
          SizeF extentSizeD = DocExtentSize;
          return new SizeF(size.Width  + extentSizeD.Width,
                           size.Height + extentSizeD.Height);
        }
      }
    }
    /// <summary>
    /// The apparent top-left corner of the document, which may be different from CDocument.TopLeft.
    /// </summary>
    [Category("Appearance"),
    Description("The apparent top-left corner of the document, which may be different from CDocument.TopLeft"),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual PointF DocumentTopLeft {
      get {
        // Must agree with DocumentSize for each sheet style, or the scroll range and the origin
        // will describe different rectangles.
        if (SheetStyle != CViewSheetStyle.None) { // provide a margin around the sheet
          PointF docTL;
          SizeF extentSizeD;
          if (Sheet != null) {  // provide enough space for Sheet (and show everything but shadows)
            SizeF size = Document.Size;
            // Add in shadow size, so's scroll bars allow seeing shadows on all sides -- this fixes scroll up/left cutting off shadows
            size.Width += Math.Abs(ShadowOffset.Width);
            size.Height += Math.Abs(ShadowOffset.Height);
            PointF ctr = Sheet.Center;
            Size clientSize = DisplayRectangle.Size;
            // The client width is enlarged by the vertical bar's width when the horizontal bar is
            // visible, and the height by the horizontal bar's height when the vertical bar is
            // visible.
            if (HorizontalScrollBar != null && HorizontalScrollBar.Visible && VerticalScrollBar != null) {
              clientSize.Width += VerticalScrollBar.Width;
            }
            if (VerticalScrollBar != null && VerticalScrollBar.Visible && HorizontalScrollBar != null) {
              clientSize.Height += HorizontalScrollBar.Height;
            }
            SizeF clientSizeD = ConvertViewToDoc(clientSize);
            RectangleF visibleRect = new RectangleF(ctr.X - clientSizeD.Width, ctr.Y - clientSizeD.Height,
                                                    clientSizeD.Width  + clientSizeD.Width,
                                                    clientSizeD.Height + clientSizeD.Height);
            PointF tl = Document.TopLeft;
            RectangleF uni = CObject.UnionRect(visibleRect,  // visible values
                                               new RectangleF(tl.X, tl.Y, size.Width, size.Height));
            uni = CObject.UnionRect(uni, Sheet.Bounds);
            // Same union as in DocumentSize, but here its top-left corner is what is returned.
            return new PointF(uni.X, uni.Y);
          } else {
            docTL = Document.TopLeft;
            extentSizeD = DocExtentSize;
            // Half the extent margin goes before the document on each axis; the other half falls
            // after it through DocumentSize.
            return new PointF(docTL.X - extentSizeD.Width/2,
                              docTL.Y - extentSizeD.Height/2);
          }
        } else {
          if (ShowsNegativeCoordinates) {
            PointF docTL     = Document.TopLeft;
            SizeF shadowSize = ShadowOffset;

            // Only a negative shadow offset moves the origin left or up so that shadow can be
            // scrolled to; a positive offset is covered by the size alone.
            if (shadowSize.Width < 0)
              docTL.X = (float)(docTL.X + shadowSize.Width);

            if (shadowSize.Height < 0)
              docTL.Y = (float)(docTL.Y + shadowSize.Height);

            return docTL;
          }
          else
            return new PointF();
        }
      }
    }
    #endregion //"Document-->View conversion"

    #region Show/Hide negative coordinates

    /// <summary>
    /// Whether any parts of the document at negative coordinates can be seen or scrolled to
    /// </summary>
    [Category("Appearance"),
     Description("Whether any parts of the document at negative coordinates can be seen or scrolled to."),
     DefaultValue(true)]
    public virtual bool ShowsNegativeCoordinates {
      get {
        return myShowsNegativeCoordinates;
      }
      set {
        bool old = myShowsNegativeCoordinates;
        // Only raises PropertyChanged; DocumentSize and DocumentTopLeft read the new value the
        // next time they are asked.
        if (old != value) {
          myShowsNegativeCoordinates = value;
          RaisePropertyChangedEvent("ShowsNegativeCoordinates");
        }
      }
    }

    #endregion //Show/Hide negative coordinates
  }
}
