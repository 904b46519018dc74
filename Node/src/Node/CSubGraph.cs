using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace Node {

/// <summary>
/// This class represents an expanded "subgraph" made of lots of objects,
/// or a collapsed "subgraph" a single representative object that looks
/// significantly different from the expanded version.
/// </summary>
[Serializable]
public class CSubGraph : CSubGraphBase, ICollapsible {
  /// <summary>
  /// This change hint indicates that the <see cref="Label"/> property has changed.
  /// </summary>
  public const int ChangedLabel = 2702;
  /// <summary>
  /// This change hint indicates that the <see cref="Collapsible"/> property has changed.
  /// </summary>
  public const int ChangedCollapsible = 2703;
  /// <summary>
  /// This change hint indicates that the <see cref="BackgroundColor"/> property has changed.
  /// </summary>
  public const int ChangedBackgroundColor = 2704;
  /// <summary>
  /// This change hint indicates that the <see cref="Opacity"/> property has changed.
  /// </summary>
  public const int ChangedOpacity = 2705;
  /// <summary>
  /// This change hint indicates that the <see cref="LabelSpot"/> property has changed.
  /// </summary>
  public const int ChangedLabelSpot = 2706;
  /// <summary>
  /// This change hint indicates that the <see cref="TopLeftMargin"/> property has changed.
  /// </summary>
  public const int ChangedTopLeftMargin = 2707;
  /// <summary>
  /// This change hint indicates that the <see cref="BorderPen"/> property has changed.
  /// </summary>
  public const int ChangedBorderPen = 2708;
  /// <summary>
  /// This change hint indicates that the <see cref="Corner"/> property has changed.
  /// </summary>
  public const int ChangedCorner = 2710;
  /// <summary>
  /// This change hint indicates that the <see cref="Port"/> property has changed.
  /// </summary>
  public const int ChangedPort = 2711;
  /// <summary>
  /// This change hint indicates that the <see cref="BottomRightMargin"/> property has changed.
  /// </summary>
  public const int ChangedBottomRightMargin = 2712;
  /// <summary>
  /// This change hint indicates that the <see cref="CollapsedTopLeftMargin"/> property has changed.
  /// </summary>
  public const int ChangedCollapsedTopLeftMargin = 2713;
  /// <summary>
  /// This change hint indicates that the <see cref="CollapsedBottomRightMargin"/> property has changed.
  /// </summary>
  public const int ChangedCollapsedBottomRightMargin = 2714;
  /// <summary>
  /// This change hint indicates that the <see cref="CollapsedCorner"/> property has changed.
  /// </summary>
  public const int ChangedCollapsedCorner = 2715;
  /// <summary>
  /// This change hint indicates that the <see cref="CollapsedLabelSpot"/> property has changed.
  /// </summary>
  public const int ChangedCollapsedLabelSpot = 2716;
  /// <summary>
  /// This change hint indicates that the <see cref="CollapsedObject"/> property has changed.
  /// </summary>
  public const int ChangedCollapsedObject = 2717;
  /// <summary>
  /// This change hint indicates that the <see cref="State"/> property has changed.
  /// </summary>
  public const int ChangedState = 2718;
  /// <summary>
  /// This change hint indicates that the <see cref="SavedBounds"/> property has changed.
  /// </summary>
  public const int ChangedSavedBounds = 2719;
  /// <summary>
  /// This change hint indicates that the <see cref="SavedPaths"/> property has changed.
  /// </summary>
  public const int ChangedSavedPaths = 2720;
  /// <summary>
  /// This change hint indicates that the <see cref="WasExpanded"/> property has changed.
  /// </summary>
  public const int ChangedWasExpanded = 2721;
  /// <summary>
  /// This change hint indicates that the <see cref="ExpandedResizable"/> property has changed.
  /// </summary>
  public const int ChangedExpandedResizable = 2722;

  private CSubGraphState myState;

  private CSubGraphHandle myHandle;
  private CText myLabel;
  private CPort myPort;
  private CObject myCollapsedObject;
  private Color myBackgroundColor = Color.LightBlue;
  private float myOpacity = 25f;
  private int myLabelSpot = Spot.Top;
  private int myCollapsedLabelSpot = Spot.Center;
  private SizeF myCorner;
  private SizeF myCollapsedCorner;
  private SizeF myTopLeftMargin = new SizeF(4, 4);
  private SizeF myBottomRightMargin = new SizeF(4, 4);
  private SizeF myCollapsedTopLeftMargin;
  private SizeF myCollapsedBottomRightMargin;
  private CShape.CPenInfo myBorderPenInfo;
  private Dictionary<CObject, RectangleF> myBoundsHashtable = new Dictionary<CObject, RectangleF>();
  private Dictionary<CObject, PointF[]> myPathsHashtable = new Dictionary<CObject, PointF[]>();

  private const int flagCollapsible = 0x02000000;
  private const int flagExpandedResizable = 0x04000000;
  private const int flagWasExpanded = 0x08000000;

  [NonSerialized]
  private RectangleF mySavedBoundsInsideMargins;
  [NonSerialized]
  private RectangleF myOriginalResizeDecorationBounds;

  /// <summary>
  /// Initializes a new instance of the <see cref="CSubGraph"/> class.
  /// </summary>
  public CSubGraph()
    : base() {
    // Collapsible starts on. The other two flag bits are set and cleared exactly as in the base
    // class flags.
    InternalFlags |= flagCollapsible | 0x00020000;
    InternalFlags &= ~0x00000010;
    //
    myHandle = CreateHandle();
    Add(myHandle);
    //
    myCollapsedObject = CreateCollapsedObject();
    Add(myCollapsedObject);
    //
    myLabel = CreateLabel();
    Add(myLabel);
    //
    myPort = CreatePort();
    // InsertBefore(null, ...) is used here and for the collapsed object to bypass the Add
    // override, which inserts before the handle.
    InsertBefore(null, myPort);
    //
    Initializing = false;
    // Initializing is cleared before this call because LayoutChildren returns immediately while it
    // is set.
    LayoutChildren(null);
  }

  /// <summary>
  /// Create the <see cref="CText"/> used as the <see cref="Label"/>.
  /// </summary>
  protected virtual CText CreateLabel() {
    return new CText() { Selectable = false, Alignment = Spot.Bottom, Wrapping = true, Bold = true, Editable = true };
  }

  /// <summary>
  /// Create the <see cref="CSubGraphHandle"/> used as the <see cref="Handle"/>.
  /// </summary>
  protected virtual CSubGraphHandle CreateHandle() {
    return new CSubGraphHandle();
  }

  /// <summary>
  /// Create the <see cref="CPort"/> used as the <see cref="Port"/>; by default there is none.
  /// </summary>
  protected virtual CPort CreatePort() {
    return null;
  }

  /// <summary>
  /// Create the object used as the <see cref="CollapsedObject"/>; by default there is none.
  /// </summary>
  protected virtual CObject CreateCollapsedObject() {
    return null;
  }

  #region Accessing Properties

  /// <summary>
  /// Get the <see cref="CSubGraphHandle"/> object that will almost always be the first member of
  /// the subgraph's collection of children.
  /// </summary>
  /// <value>
  /// The default value is a new instance of the <see cref="CSubGraphHandle"/> class.
  /// </value>
  public CSubGraphHandle Handle {
    get { return myHandle; }
  }

  /// <summary>
  /// Gets or sets the <see cref="CText"/> object that appears inside the background and at or near
  /// the location of the <see cref="Handle"/> when the node is expanded or the
  /// <see cref="CollapsedObject"/> when the node is collapsed.
  /// </summary>
  /// <value>
  /// The default value is a new instance of the <see cref="CText"/> class.
  /// </value>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public override CText Label {
    get { return myLabel; }
    set {
      CText old = myLabel;
      if (old == value) return;
      if (old != null) Remove(old);
      myLabel = value;
      if (value != null) Add(value);
      Changed(ChangedLabel, 0, old, NullRect, 0, value, NullRect);
    }
  }

  /// <summary>
  /// Gets or sets the <see cref="CPort"/> that performs linking.
  /// </summary>
  /// <value>
  /// The default value is <c>null</c> for the <see cref="CSubGraph"/> class.
  /// </value>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public virtual CPort Port {
    get { return myPort; }
    set {
      CPort old = myPort;
      if (old == value) return;
      if (old != null) Remove(old);
      myPort = value;
      if (value != null) InsertBefore(null, value);
      Changed(ChangedPort, 0, old, NullRect, 0, value, NullRect);
    }
  }

  /// <summary>
  /// Gets or sets the <see cref="CObject"/> displayed when this subgraph is collapsed.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is <c>null</c> for the <see cref="CSubGraph"/> class.
  /// </value>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public virtual CObject CollapsedObject {
    get { return myCollapsedObject; }
    set {
      CObject old = myCollapsedObject;
      if (old == value) return;
      if (old != null) Remove(old);
      myCollapsedObject = value;
      if (value != null) InsertBefore(null, value);
      Changed(ChangedCollapsedObject, 0, old, NullRect, 0, value, NullRect);
      // A replacement collapsed object takes its visibility from the old one. With no old object,
      // it is shown only when the group is collapsed.
      if (!Initializing && CollapsedObject != null) {
        if (old != null) {
          CollapsedObject.Visible = old.Visible;
          CollapsedObject.Printable = old.Printable;
        } else {
          CollapsedObject.Visible = !IsExpanded;
          CollapsedObject.Printable = !IsExpanded;
        }
      }
    }
  }

  /// <summary>
  /// Gets or sets the maximum width and height of the corners of the background
  /// when this subgraph is expanded.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is an empty <see cref="System.Drawing.SizeF"/>.
  /// This value cannot be negative.
  /// </value>
  [Category("Appearance"),
  Description("The maximum radial width and height of each corner"),
  TypeConverter(typeof(CSizeFConverter))]
  public virtual SizeF Corner {
    get { return myCorner; }
    set {
      SizeF old = myCorner;
      if (old != value && value.Width >= 0 && value.Height >= 0) {
        myCorner = value;
        Changed(ChangedCorner, 0, null, MakeRect(old), 0, null, MakeRect(value));
      }
    }
  }

  /// <summary>
  /// Gets or sets the maximum width and height of the corners of the background
  /// when this subgraph is collapsed.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is an empty <see cref="System.Drawing.SizeF"/>.
  /// This value cannot be negative.
  /// </value>
  [Category("Appearance"),
  Description("The maximum radial width and height of each corner of a collapsed node"),
  TypeConverter(typeof(CSizeFConverter))]
  public virtual SizeF CollapsedCorner {
    get { return myCollapsedCorner; }
    set {
      SizeF old = myCollapsedCorner;
      if (old != value && value.Width >= 0 && value.Height >= 0) {
        myCollapsedCorner = value;
        Changed(ChangedCollapsedCorner, 0, null, MakeRect(old), 0, null, MakeRect(value));
      }
    }
  }

  /// <summary>
  /// Gets or sets the pen to use to draw the outline of the background.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is null, meaning no outline around the groups.
  /// </value>
  [Category("Appearance"),
  Description("The pen used to draw an outline for this node.")]
  public virtual Pen BorderPen {
    get { return (BorderPenInfo != null) ? BorderPenInfo.GetPen() : null; }
    set { BorderPenInfo = CShape.GetPenInfo(value); }
  }
  internal CShape.CPenInfo BorderPenInfo {
    get { return myBorderPenInfo; }
    set {
      CShape.CPenInfo old = myBorderPenInfo;
      // Setting an equal pen info records no change and fires no undo event.
      if (old == value || (old != null && old.Equals(value))) return;
      myBorderPenInfo = value;
      Changed(ChangedBorderPen, 0, old, NullRect, 0, value, NullRect);
    }
  }
  /// <summary>
  /// Gets or sets the <see cref="Color"/> of the <see cref="BorderPen"/>.
  /// </summary>
  [Category("Appearance"),
   Description("The color of the pen used to draw the border of the group")]
  public Color BorderPenColor {
    get {
      CShape.CPenInfo info = BorderPenInfo;
      if (info != null) return info.Color;
      return Color.Empty;
    }
    set {
      CShape.CPenInfo info = BorderPenInfo;
      CShape.CPenInfo newinfo = null;
      if (info != null) {
        if (info.Color == value) return;
        if (value != Color.Empty) {
          // change just the pen's color, not other properties
          newinfo = new CShape.CPenInfo(info);
          newinfo.Color = value;
        }
      } else {
        if (value != Color.Empty) {
          // create a new solid pen with the current width
          newinfo = new CShape.CPenInfo();
          newinfo.Width = this.BorderPenWidth;
          newinfo.Color = value;
        }
      }
      BorderPenInfo = newinfo;
    }
  }
  /// <summary>
  /// Gets or sets the width of the <see cref="BorderPen"/>.
  /// </summary>
  [Category("Appearance"),
   DefaultValue(0),
   Description("The width of the pen used to draw the outline of the shape.")]
  public float BorderPenWidth {
    get {
      CShape.CPenInfo info = BorderPenInfo;
      if (info != null) return info.Width;
      return 0;
    }
    set {
      CShape.CPenInfo info = BorderPenInfo;
      float w = 0;
      if (info != null) {
        w = info.Width;
      } else {
        // With no pen yet, the new pen is based on the black default pen, with only its width
        // replaced.
        info = CShape.PenInfo_Black;
      }
      if (w == value) return;
      BorderPenInfo = new CShape.CPenInfo(info) { Width = value };
    }
  }

  /// <summary>
  /// Gets or sets the position of the <see cref="Handle"/>.
  /// </summary>
  public override PointF Location {
    get {
      if (this.Handle != null) return this.Handle.Position;
      return this.Position;
    }
    set {
      if (this.Handle != null) {
        // Location refers to the handle's position. The whole group is moved by the offset between
        // the requested location and the handle, which keeps the handle's offset within the group
        // unchanged.
        SizeF diff = CTool.SubtractPoints(this.Handle.Position, this.Position);
        this.Position = new PointF(value.X - diff.Width, value.Y - diff.Height);
      } else this.Position = value;
    }
  }

  /// <summary>
  /// Gets or sets the spot where the <see cref="Label"/> should be positioned when this group is expanded.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is <see cref="Spot.Top"/>.
  /// The value must be a simple spot, one of the corners or sides or center.
  /// </value>
  [Category("Appearance"),
  DefaultValue(Spot.Top),
  Description("The spot where the label should be positioned")]
  public virtual int LabelSpot {
    get { return myLabelSpot; }
    set {
      int old = myLabelSpot;
      if (old != value) {
        myLabelSpot = value;
        Changed(ChangedLabelSpot, old, null, NullRect, value, null, NullRect);
        if (!Initializing) LayoutChildren(null);
      }
    }
  }
  /// <summary>
  /// Gets or sets the spot where the <see cref="Label"/> should be positioned when this group is collapsed.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is <see cref="Spot.Center"/>.
  /// The value must be a simple spot, one of the corners or sides or center.
  /// </value>
  [Category("Appearance"),
  DefaultValue(Spot.Center),
  Description("The spot where the label should be positioned when the node is collapsed")]
  public virtual int CollapsedLabelSpot {
    get { return myCollapsedLabelSpot; }
    set {
      int old = myCollapsedLabelSpot;
      if (old != value) {
        myCollapsedLabelSpot = value;
        Changed(ChangedCollapsedLabelSpot, old, null, NullRect, value, null, NullRect);
        if (!Initializing) LayoutChildren(null);
      }
    }
  }

  /// <summary>
  /// Gets or sets the amount of space between the <see cref="Label"/>
  /// and the left/top side of the background when this subgraph is expanded.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is 4x4.
  /// This value cannot be negative.
  /// </value>
  [Category("Appearance"),
  Description("The margin around the text inside the background at the left side and the top"),
  TypeConverter(typeof(CSizeFConverter))]
  public virtual SizeF TopLeftMargin {
    get { return myTopLeftMargin; }
    set {
      SizeF old = myTopLeftMargin;
      if (old != value && value.Width >= 0 && value.Height >= 0) {
        myTopLeftMargin = value;
      if (!Initializing) InvalidBounds = true;
        Changed(ChangedTopLeftMargin, 0, null, MakeRect(old), 0, null, MakeRect(value));
      }
    }
  }
  /// <summary>
  /// Gets or sets the amount of space between the <see cref="Label"/>
  /// and the right/bottom side of the background when this subgraph is expanded.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is 4x4.
  /// This value cannot be negative.
  /// </value>
  [Category("Appearance"),
  Description("The margin around the text inside the background at the right side and the bottom"),
  TypeConverter(typeof(CSizeFConverter))]
  public virtual SizeF BottomRightMargin {
    get { return myBottomRightMargin; }
    set {
      SizeF old = myBottomRightMargin;
      if (old != value && value.Width >= 0 && value.Height >= 0) {
        myBottomRightMargin = value;
        if (!Initializing) InvalidBounds = true;
        Changed(ChangedBottomRightMargin, 0, null, MakeRect(old), 0, null, MakeRect(value));
      }
    }
  }
  /// <summary>
  /// Gets or sets the amount of space between the <see cref="Label"/>
  /// and the left/top side of the background when this subgraph is collapsed.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is zero by zero.
  /// This value cannot be negative.
  /// </value>
  [Category("Appearance"),
  Description("The margin around the text inside the background at the left side and the top of a collapsed subgraph"),
  TypeConverter(typeof(CSizeFConverter))]
  public virtual SizeF CollapsedTopLeftMargin {
    get { return myCollapsedTopLeftMargin; }
    set {
      SizeF old = myCollapsedTopLeftMargin;
      if (old != value && value.Width >= 0 && value.Height >= 0) {
        myCollapsedTopLeftMargin = value;
        if (!Initializing) InvalidBounds = true;
        Changed(ChangedCollapsedTopLeftMargin, 0, null, MakeRect(old), 0, null, MakeRect(value));
      }
    }
  }
  /// <summary>
  /// Gets or sets the amount of space between the <see cref="Label"/>
  /// and the right/bottom side of the background when this subgraph is collapsed.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is zero by zero.
  /// This value cannot be negative.
  /// </value>
  [Category("Appearance"),
  Description("The margin around the text inside the background at the right side and the bottom of a collapsed subgraph"),
  TypeConverter(typeof(CSizeFConverter))]
  public virtual SizeF CollapsedBottomRightMargin {
    get { return myCollapsedBottomRightMargin; }
    set {
      SizeF old = myCollapsedBottomRightMargin;
      if (old != value && value.Width >= 0 && value.Height >= 0) {
        myCollapsedBottomRightMargin = value;
        if (!Initializing) InvalidBounds = true;
        Changed(ChangedCollapsedBottomRightMargin, 0, null, MakeRect(old), 0, null, MakeRect(value));
      }
    }
  }

  /// <summary>
  /// Gets or sets whether or not this node is expanded or collapsed.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is true.
  /// Returns false even if this node is in the process of expanding or collapsing.
  /// To actually start the expansion or collapsing process, call <see cref="Expand"/>
  /// or <see cref="Collapse"/>.
  /// </value>
  [Category("Appearance"), 
   DefaultValue(true),
   Description("Whether this subgraph is in an expanded state")]
  public bool IsExpanded {
    get { return State == CSubGraphState.Expanded; }
    set {
      if (!value && State == CSubGraphState.Expanded) {
        Collapse();
      } else if (value && State == CSubGraphState.Collapsed) {
        Expand();
      }
    }
  }

  /// <summary>
  /// Gets or sets the local state of this node: whether it is collapsed, expanded,
  /// or currently collapsing or expanding.
  /// </summary>
  /// <value>
  /// The default value is <see cref="CSubGraphState.Expanded"/>.
  /// </value>
  protected internal CSubGraphState State {
    get { return myState; }
    set {
      CSubGraphState old = myState;
      if (old == value) return;
      myState = value;
      Changed(ChangedState, (int)old, null, NullRect, (int)value, null, NullRect);
    }
  }

  /// <summary>
  /// Gets a hashtable that maps child objects to RectangleFs describing
  /// their bounds when this subgraph was collapsed.
  /// </summary>
  public Dictionary<CObject, RectangleF> SavedBounds {
    get { return myBoundsHashtable; }
  }

  /// <summary>
  /// Gets a hashtable that maps child objects (links) to points arrays describing
  /// their paths when this subgraph was collapsed.
  /// </summary>
  public Dictionary<CObject, PointF[]> SavedPaths {
    get { return myPathsHashtable; }
  }

  private bool ExpandedResizable {
    get { return (InternalFlags & flagExpandedResizable) != 0; }
    set {
      bool old = ((InternalFlags & flagExpandedResizable) != 0);
      if (old == value) return;
      if (value) {
        InternalFlags |= flagExpandedResizable;
      } else {
        InternalFlags &= ~flagExpandedResizable;
      }
      Changed(ChangedExpandedResizable, 0, old, NullRect, 0, value, NullRect);
    }
  }

  /// <summary>
  /// Gets whether or not this node was expanded when its parent was collapsed.
  /// </summary>
  /// <value>
  /// The default value is false.
  /// </value>
  public bool WasExpanded {
    get { return (InternalFlags & flagWasExpanded) != 0; }
    set {
      bool old = ((InternalFlags & flagWasExpanded) != 0);
      if (old == value) return;
      if (value) {
        InternalFlags |= flagWasExpanded;
      } else {
        InternalFlags &= ~flagWasExpanded;
      }
      Changed(ChangedWasExpanded, 0, old, NullRect, 0, value, NullRect);
    }
  }

  #endregion Accessing Properties

  #region Operations

  #region ICollapsible functions

  /// <summary>
  /// Gets or sets whether an end-user can change the <see cref="IsExpanded"/> property of this
  /// node by left clicking the handle.
  /// </summary>
  /// <value>
  /// The default value is true.
  /// </value>
  [Category("Behavior"), 
   DefaultValue(true),
   Description("Whether the user is allowed to expand and collapse this subgraph")]
  public virtual bool Collapsible {
    get { return (InternalFlags & flagCollapsible) != 0; }
    set {
      bool old = ((InternalFlags & flagCollapsible) != 0);
      if (old == value) return;
      if (value) {
        InternalFlags |= flagCollapsible;
      } else {
        InternalFlags &= ~flagCollapsible;
      }
      Changed(ChangedCollapsible, 0, old, NullRect, 0, value, NullRect);
    }
  }

  #endregion ICollapsible functions

  /// <summary>
  /// Gets or sets the color of the background rectangle when this group is expanded.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is <see cref="Color.LightBlue"/>.
  /// The opacity of the background is controlled by <see cref="Opacity"/>.
  /// </value>
  [Category("Appearance"),
  Description("The background color for the group; the opacity is specified separately")]
  public virtual Color BackgroundColor {
    get { return myBackgroundColor; }
    set {
      Color old = myBackgroundColor;
      if (old != value) {
        myBackgroundColor = value;
        Changed(ChangedBackgroundColor, 0, old, NullRect, 0, value, NullRect);
      }
    }
  }

  /// <summary>
  /// Gets or sets the percentage opacity when this group is expanded.
  /// </summary>
  /// @category Appearance
  /// <value>
  /// The default value is 25.
  /// The opacity must be a number between 0 and 100; values outside of that range are
  /// ignored.
  /// </value>
  [Category("Appearance"),
  DefaultValue(20f),
  Description("The opaqueness of the background; the background color is specified separately")]
  public virtual float Opacity {
    get { return myOpacity; }
    set {
      float old = myOpacity;
      if (old != value && value >= 0 && value <= 100) {
        myOpacity = value;
        Changed(ChangedOpacity, 0, null, MakeRect(old), 0, null, MakeRect(value));
      }
    }
  }

  #endregion Operations

  #region Basic Overrides

  /// <summary>
  /// Make sure this subgraph has one and only one handle child and one port child.
  /// </summary>
  protected override void CopyChildren(CGroup newgroup, CCopyDictionary env) {
    CSubGraph newsubgraph = (CSubGraph)newgroup;
    newsubgraph.myHandle = null;
    newsubgraph.myLabel = null;
    newsubgraph.myPort = null;
    newsubgraph.myCollapsedObject = null;
    // First, copy all of the objects and save the copies in the environment
    foreach (CObject obj in this) {
      env.Copy(obj);
    }
    // Second, after all of the objects have been copied, add copies to the new subgraph
    foreach (CObject child in this) {
      CObject newchild = env[child];
      newsubgraph.Add(newchild);
      if (child == myHandle) {
        newsubgraph.myHandle = (CSubGraphHandle)newchild;
      } else if (child == myLabel) {
        newsubgraph.myLabel = (CText)newchild;
      } else if (child == myPort) {
        newsubgraph.myPort = (CPort)newchild;
      } else if (child == myCollapsedObject) {
        newsubgraph.myCollapsedObject = newchild;
      }
    }
    // Third, copy the cached child bounds rectangles
    newsubgraph.myBoundsHashtable = new Dictionary<CObject, RectangleF>();
    foreach (KeyValuePair<CObject, RectangleF> kvp in this.myBoundsHashtable) {
      CObject key = kvp.Key;  // CNode or CLink
      CObject newkey = env[key];
      if (newkey != null) {
        RectangleF value = kvp.Value;
        newsubgraph.myBoundsHashtable[newkey] = value;
      }
    }
    // Fourth, copy the cached link points arrays
    newsubgraph.myPathsHashtable = new Dictionary<CObject,PointF[]>();
    foreach (KeyValuePair<CObject, PointF[]> kvp in this.myPathsHashtable) {
      CObject key = kvp.Key;  // CLink
      CObject newkey = env[key];
      if (newkey != null) {
        PointF[] path = kvp.Value;
        // Path arrays are cloned so the copy and the original never share point storage.
        newsubgraph.myPathsHashtable[newkey] = path.Clone() as PointF[];
      }
    }
  }

  /// <summary>
  /// Add another child after making sure that the <see cref="Handle"/> is the first child.
  /// </summary>
  /// <param name="obj"></param>
  public override void Add(CObject obj) {
    // Once the handle exists, new children are inserted before it, keeping it in the same place in
    // the child order.
    if (this.Handle != null && this.Count >= 1) {
      InsertBefore(this.Handle, obj);
    } else base.Add(obj);
  }
  /// <summary>
  /// Remove a child, keeping track of cached children and special children.
  /// </summary>
  /// <param name="obj"></param>
  /// <returns>false if the object is not present</returns>
  public override bool Remove(CObject obj) {
    bool result = base.Remove(obj);
    if (obj == myHandle) {
      myHandle = null;
    } else if (obj == myLabel) {
      myLabel = null;
    } else if (obj == myPort) {
      myPort = null;
    } else if (obj == myCollapsedObject) {
      myCollapsedObject = null;
    }
    if (SavedBounds.ContainsKey(obj)) {
      SavedBounds.Remove(obj);
    }
    if (SavedPaths.ContainsKey(obj)) {
      SavedPaths.Remove(obj);
    }
    return result;
  }

  /// <summary>
  /// Return the "official" name for important children.
  /// </summary>
  /// <param name="child"></param>
  /// <returns></returns>
  /// @hideinitializer
  public override string FindName(CObject child) {
    if (child == this.Handle) return "Handle";
    else if (child == this.Label) return "Label";
    else if (child == this.Port) return "Port";
    else if (child == this.CollapsedObject) return "CollapsedObject";
    else return base.FindName(child);
  }
  /// <summary>
  /// Return a child at a different "official" name for important children.
  /// </summary>
  /// <param name="name"></param>
  /// <returns></returns>
  /// @hideinitializer
  public override CObject FindChild(string name) {
    if (name == "Handle") return this.Handle;
    else if (name == "Label") return this.Label;
    else if (name == "Port") return this.Port;
    else if (name == "CollapsedObject") return this.CollapsedObject;
    else return base.FindChild(name);
  }

  /// <summary>
  /// Paints the decoration and children objects.
  /// </summary>
  public override void Paint(Graphics g, CView view) {
    if (this.PaintsDecoration(view)) {
      PaintDecoration(g, view);
    }
    base.Paint(g, view);
  }

  /// <summary>
  /// Return whether the decorations of the group are painted.
  /// </summary>
  /// <remarks>
  /// If the collapsed object can't be viewed, then it's because the subgraph should be
  /// expanded.  So the subgraph should draw its decorations.
  /// </remarks>
  public virtual bool PaintsDecoration(CView view) {
    // Decoration is painted only when the collapsed object is absent or cannot be viewed, or
    // cannot be printed when printing.
    if (this.CollapsedObject == null) return true;
    if (!view.IsPrinting)
      return !this.CollapsedObject.CanView();
    return !this.CollapsedObject.CanPrint();
  }
  /// <summary>
  /// Draws background and border rectangles in simple rectangular form or in rounded rectangular form.
  /// </summary>
  protected virtual void PaintDecoration(Graphics g, CView view) {
    SizeF corner;
    if (this.IsExpanded) corner = this.Corner; else corner = this.CollapsedCorner;
    RectangleF r = this.ComputeBorder();
    using (GraphicsPath path = new GraphicsPath(FillMode.Winding)) {
      if (this.Opacity > 0) {
        CRoundedRectangle.MakeRoundedRectangularPath(path, 0, 0, r, corner);
        if (this.Shadowed) {
          SizeF so = this.GetShadowOffset(view);
          using (GraphicsPath path2 = new GraphicsPath(FillMode.Winding)) {
            CRoundedRectangle.MakeRoundedRectangularPath(path2, so.Width, so.Height, r, corner);
            Region region = new Region(path2);
            // Don't draw shadow where shape is
            region.Exclude(path);
            Brush brush = this.GetShadowBrush(view);
            g.FillRegion(brush, region);
            region.Dispose();
          }
        }
        // Opacity, a percentage from 0 to 100, is converted to an alpha value from 0 to 255. For
        // example, 25 becomes round(63.75), which is 64.
        int alpha = (int)(Math.Round(this.Opacity / 100f * 255f));
        Color c = Color.FromArgb(alpha, this.BackgroundColor);
        Brush fillbrush = new SolidBrush(c);
        CShape.DrawPath(g, view, null, fillbrush, path);
        fillbrush.Dispose();
        // The path is cleared here so that the border below can reuse the same GraphicsPath
        // object.
        path.Reset();
      }
      if (this.BorderPen != null) {
        float w = (this.BorderPenInfo != null) ? this.BorderPenInfo.Width : this.BorderPen.Width ;
        // The border is inset by half the pen width so the whole stroke stays inside the
        // rectangle. With a width of 4, each side moves in by 2.
        r.Inflate(-w/2, -w/2);
        CRoundedRectangle.MakeRoundedRectangularPath(path, 0, 0, r, corner);
        CShape.DrawPath(g, view, this.BorderPen, null, path);
      }
    }//using
  }

  /// <summary>
  /// Gets the smallest RectangleF that includes all the area that might possibly need painting,
  /// given a RectangleF that bounds the shape in document coordinates.
  /// This takes into account the current margins and the <see cref="Shadowed"/> property.
  /// </summary>
  /// <param name="rect">a rectangle that conservatively includes the actual
  /// shape portion of this subgraph</param>
  /// <param name="view">the <see cref="CView"/> where this subgraph is to be painted</param>
  public override RectangleF ExpandPaintBounds(RectangleF rect, CView view) {
    SizeF tlm, brm;
    if (this.IsExpanded) {
      tlm = this.TopLeftMargin;
      brm = this.BottomRightMargin;
    } else {
      tlm = this.CollapsedTopLeftMargin;
      brm = this.CollapsedBottomRightMargin;
    }
    // Each side gets at least one unit of margin. The shadow offset widens only the side it points
    // to, so a shadow of (3,-2) grows the right side to at least 3 and the top to at least 2.
    float l = Math.Max(1, tlm.Width);
    float r = Math.Max(1, brm.Width);
    float t = Math.Max(1, tlm.Height);
    float b = Math.Max(1, brm.Height);
    // allow for the shadow
    if (this.Shadowed) {
      SizeF so = this.GetShadowOffset(view);
      if (so.Width < 0) {
        l = Math.Max(l, -so.Width);
      } else {
        r = Math.Max(r, so.Width);
      }
      if (so.Height < 0) {
        t = Math.Max(t, -so.Height);
      } else {
        b = Math.Max(b, so.Height);
      }
    }
    return new RectangleF(rect.X - l, rect.Y - t, rect.Width + l + r, rect.Height + t + b);
  }

  /// <summary>
  /// This includes the decoration.
  /// </summary>
  protected override RectangleF ComputeBounds() {
    RectangleF result = new RectangleF();
    bool first = false;
    foreach (CObject obj in this.GetEnumerator()) {
      if (obj.Visible) {
        RectangleF r = obj.Bounds;
        if (!first) {
          result = r;
          first = true;
        } else {
          result = UnionRect(result, r);
        }
      }
    }
    // no visible children: start from the current bounds
    if (!first) result = this.Bounds;
    return UnionRect(result, this.ComputeBorder());
  }

  /// <summary>
  /// Gets the rectangle including the margins, which surrounds the
  /// subgraph's decoration.
  /// </summary>
  public virtual RectangleF ComputeBorder() {
    RectangleF result = this.ComputeInsideMargins(null);
    // An empty inside rectangle falls back to the current bounds and gets no margins added.
    if (result.Width > 0 && result.Height > 0) {
      SizeF tlm, brm;
      if (this.IsExpanded) {
        tlm = this.TopLeftMargin;
        brm = this.BottomRightMargin;
      } else {
        tlm = this.CollapsedTopLeftMargin;
        brm = this.CollapsedBottomRightMargin;
      }
      result.X -= tlm.Width;
      result.Y -= tlm.Height;
      result.Width += tlm.Width + brm.Width;
      result.Height += tlm.Height + brm.Height;
    } else result = this.Bounds;
    return result;
  }

  private static RectangleF BoundsWithoutMargins(CSubGraph sg) {
    RectangleF r = sg.Bounds;
    SizeF tlm, brm;
    if (sg.IsExpanded) {
      tlm = sg.TopLeftMargin;
      brm = sg.BottomRightMargin;
    } else {
      tlm = sg.CollapsedTopLeftMargin;
      brm = sg.CollapsedBottomRightMargin;
    }
    r.X += tlm.Width;
    r.Y += tlm.Height;
    r.Width -= tlm.Width + brm.Width;
    r.Height -= tlm.Height + brm.Height;
    return r;
  }

  /// <summary>
  /// Gets the rectangle inscribed within the margins, which surrounds the
  /// children.
  /// This ignores those children when collapsed, and ignores children that normally
  /// move with the collapsed object, such as port children.
  /// </summary>
  public virtual RectangleF ComputeInsideMargins(CObject ignore) {
    RectangleF result = new RectangleF();
    bool first = false;
    bool moreThanOne = false;
    foreach (CObject obj in this) {
      if (ignore != null && obj == ignore) continue;
      if (this.ComputeInsideMarginsSkip(obj)) continue;
      RectangleF r = obj.Bounds;
      // Hidden children are measured by their inner area. For a collapsed subgraph this is its
      // bounds minus its margins; otherwise it is the bounds of its selection object, when one
      // exists.
      if (!obj.Visible) {
        // we assume collapsed : non-visible objects have no bounds
        if (obj is CSubGraph) {
          r = BoundsWithoutMargins((CSubGraph)obj);
        } else if (obj.SelectionObject != null) {
          r = obj.SelectionObject.Bounds;
        }
      }
      if (!first) {
        result = r;
        first = true;
      } else {
        moreThanOne = true;
        result = UnionRect(result, r);
      }
    }
    if (!first) {
      // nothing when expanded... should have saved bounds from being collapsed
      if (this.CollapsedObject != null) {
        result = this.CollapsedObject.Bounds;
      } else {
        result = mySavedBoundsInsideMargins;
      }
    } else {
      // The inside rectangle is cached only when exactly one child contributed. This cache is the
      // fallback used when nothing contributes and there is no collapsed object.
      if (first && !moreThanOne) {
        mySavedBoundsInsideMargins = result;
      }
    }
    return result;
  }

  /// <summary>
  /// Collapsed bounds changes are mirrored into SavedBounds[this], so after the collapsed node is
  /// dragged, expanding starts from the moved spot. This reads SavedBounds[this] without a check,
  /// so it relies on Collapse having stored that entry before State becomes Collapsed.
  /// </summary>
  protected override void OnBoundsChanged(RectangleF old) {
    base.OnBoundsChanged(old);
    // we assume that whenever this group is collapsed,
    // the collapsed image can move around the document,
    // affecting the graphs that it is inside
    if (this.State == CSubGraphState.Collapsed) {
      // adjust SavedBounds[this] even though may not be in use right now
      RectangleF orig = this.SavedBounds[this];
      orig.X += this.Left - old.X;
      orig.Y += this.Top - old.Y;
      this.SavedBounds[this] = orig;
    }
  }

  protected virtual bool ComputeInsideMarginsSkip(CObject child) {
    if (child == this.Handle) return true;
    else if (child == this.Label) {
      if (!child.Visible) return true;
    } else if (child == this.Port) {
      return true;
    } else if (child == this.CollapsedObject) {
      if (!child.Visible) return true;
    } else if (child is ILink) {
      if (!child.Visible || !this.IsExpanded) return true;
      ILink link = (ILink)child;
      // don't include "embedded" links that connect a child node, like a port does...
      if (this.Port != null && (link.FromPort == this.Port || link.ToPort == this.Port)) return true;
      // A link whose end port belongs to a visible object is treated as an external connection and
      // is left out of the enclosed area.
      if (link.FromPort != null && link.FromPort.CObject.IsInView) return true;
      if (link.ToPort != null && link.ToPort.CObject.IsInView) return true;
    } else {
      // ignore decorative outside stuff... so manual move continues to work
      if (this.CollapsedObject != null && !child.Visible && !this.IsExpanded) return true;
    }
    return false;
  }

  public override void AddSelectionHandles(CSelection sel, CObject selectedObj) {
    this.RemoveSelectionHandles(sel);
    CView view = sel.View;
    bool canResizeObjects = (view == null || view.CanResizeObjects());
    if (!this.CanResize() || !canResizeObjects) {
      sel.CreateBoundingHandle(this, selectedObj);
    } else {
      RectangleF r = this.ComputeBorder();
      float l = r.X;
      float l2 = r.X + r.Width / 2;
      float l3 = r.X + r.Width;
      float t = r.Y;
      float t2 = r.Y + r.Height / 2;
      float t3 = r.Y + r.Height;
      sel.CreateResizeHandle(this, selectedObj, new PointF(l, t), Spot.TopLeft, true);
      sel.CreateResizeHandle(this, selectedObj, new PointF(l3, t), Spot.TopRight, true);
      sel.CreateResizeHandle(this, selectedObj, new PointF(l3, t3), Spot.BottomRight, true);
      sel.CreateResizeHandle(this, selectedObj, new PointF(l, t3), Spot.BottomLeft, true);
      sel.CreateResizeHandle(this, selectedObj, new PointF(l2, t), Spot.Top, true);
      sel.CreateResizeHandle(this, selectedObj, new PointF(l3, t2), Spot.Right, true);
      sel.CreateResizeHandle(this, selectedObj, new PointF(l2, t3), Spot.Bottom, true);
      sel.CreateResizeHandle(this, selectedObj, new PointF(l, t2), Spot.Left, true);
    }
  }
  /// <summary>
  /// Resize the subgraph by changing the <see cref="TopLeftMargin"/> and <see cref="BottomRightMargin"/> properties.
  /// Each <see cref="CSelectionHandle"/> uses its own version of this method to compute <paramref name="newPoint"/>
  /// that has been snapped to grids or guidelines or the same location as
  /// another handle or bounding rectangle.
  /// </summary>
  public override void DoResize(CView view, RectangleF origRect, PointF newPoint, int whichHandle, CInputState evttype, SizeF min, SizeF max) {
    // Resizing is measured from the decoration border captured at Start, not from the origRect the
    // caller passes in.
    if (evttype == CInputState.Start) this.myOriginalResizeDecorationBounds = this.ComputeBorder();
    origRect = this.myOriginalResizeDecorationBounds;
    RectangleF r = this.ComputeInsideMargins(null);
    RectangleF r2;
    if (evttype == CInputState.Cancel) {
      r2 = origRect;
    } else {
      // The minimum size is the children's inside-margins rectangle, so the border can never
      // shrink past the children.
      r2 = ComputeResize(origRect, newPoint, whichHandle, new SizeF(r.Width, r.Height), max, true);
    }
    // When resizing does not happen in real time, only an XOR outline is drawn, and the margins
    // are applied at Finish. Cancel is handled by the real-time branch above, which restores
    // origRect.
    if (this.ResizesRealtime || evttype == CInputState.Cancel) {
      // The resize is expressed as new margins around the fixed children rectangle. Each margin is
      // clamped at zero because the margin setters reject negative values.
      SizeF bra = new SizeF(Math.Max(0, r2.Right - r.Right), Math.Max(0, r2.Bottom - r.Bottom));
      SizeF tla = new SizeF(Math.Max(0, r.X - r2.X), Math.Max(0, r.Y - r2.Y));
      if (this.IsExpanded) {
        this.BottomRightMargin = bra;
        this.TopLeftMargin = tla;
      } else {
        this.CollapsedBottomRightMargin = bra;
        this.CollapsedTopLeftMargin = tla;
      }
      this.LayoutChildren(null);
    } else {
      Rectangle newr = view.ConvertDocToView(r2);
      view.DrawXorBox(newr, !(evttype == CInputState.Finish));
      if (evttype == CInputState.Finish) {
        SizeF bra = new SizeF(Math.Max(0, r2.Right - r.Right), Math.Max(0, r2.Bottom - r.Bottom));
        SizeF tla = new SizeF(Math.Max(0, r.X - r2.X), Math.Max(0, r.Y - r2.Y));
        if (this.IsExpanded) {
          this.BottomRightMargin = bra;
          this.TopLeftMargin = tla;
        } else {
          this.CollapsedBottomRightMargin = bra;
          this.CollapsedTopLeftMargin = tla;
        }
        this.LayoutChildren(null);
      }
    }
  }

  #endregion Basic Overrides

  #region Layout

  /// <summary>
  /// This overridable function gets called whenever any child is modified,
  /// and it gives the subgraph a chance to fixup any of its children.
  /// Children handling (de)serialization will not cause this method to be called.
  /// </summary>
  /// <remarks>
  /// <para>
  /// This method will always recompute the placement of the collapsed object,
  /// because it depends on the others.
  /// The placement of the label and handle are recomputed only in certain situations, so
  /// <see cref="LayoutLabel"/> and <see cref="LayoutHandle"/> are also exposed.
  /// </para>
  /// </remarks>
  public override void LayoutChildren(CObject childchanged) {
    if (this.Initializing) return;
    // No layout runs mid-transition, because children are being moved deliberately at that point.
    if (this.State == CSubGraphState.Collapsing || this.State == CSubGraphState.Expanding) return;
    // Changes to the handle or the port do not trigger layout, because layout itself moves them
    // and would otherwise recurse.
    if (childchanged == this.Handle && childchanged != null) {
      return;
    }
    if (childchanged == this.Port && childchanged != null) {
      return;
    }
    LayoutCollapsedObject();
    LayoutLabel();
    LayoutHandle();
    // The label is laid out a second time if the handle landed exactly on the label's position, so
    // that PositionLabel can shift it clear of the handle.
    if (this.Handle != null && this.Label != null && this.Handle.Position == this.Label.Position) LayoutLabel();
    LayoutPort();
  }
  /// <summary>
  /// Position the <see cref="CollapsedObject"/> inside the margins when expanded,
  /// or at the collapsed rectangle when collapsed.
  /// </summary>
  public virtual void LayoutCollapsedObject() {
    CObject back = this.CollapsedObject;
    if (back == null) return;
    RectangleF r;
    if (this.IsExpanded) {
      r = ComputeInsideMargins(back);
    } else {
      SizeF s = ComputeCollapsedSize(true);
      r = ComputeCollapsedRectangle(s);
    }
    back.Position = new PointF(r.X, r.Y);
  }
  /// <summary>
  /// Position the <see cref="Label"/> based on
  /// the values of <see cref="LabelSpot"/> and <see cref="CollapsedLabelSpot"/>.
  /// </summary>
  public virtual void LayoutLabel() {
    CText lab = this.Label;
    if (lab == null) return;
    int spot;
    RectangleF r;
    if (this.IsExpanded) {
      int nonchildren = 0;
      if (this.Handle != null) nonchildren++;
      if (this.Label != null) nonchildren++;
      if (this.Port != null) nonchildren++;
      if (this.CollapsedObject != null) nonchildren++;
      // While expanded, if only the special children exist, the label is left where it is.
      if (nonchildren == this.Count) return;
      spot = this.LabelSpot;
      r = ComputeInsideMargins(lab);
    } else {
      spot = this.CollapsedLabelSpot;
      CObject back = this.CollapsedObject;
      if (back != null) {
        r = back.Bounds;
      } else {
        SizeF s = ComputeCollapsedSize(true);
        r = ComputeCollapsedRectangle(s);
      }
    }
    PointF pt = GetRectangleSpotLocation(r, spot);
    this.PositionLabel(lab, spot, pt);
  }
  private void PositionLabel(CText lab, int spot, PointF pt) {
    if (spot == Spot.TopLeft) {
      lab.Alignment = spot;
      lab.SetSpotLocation(Spot.BottomLeft, pt);
      if (this.Handle != null && this.Handle.Position == lab.Position) {
        // At the top-left spot the label is moved right by the handle's width plus 2 so it does
        // not cover the handle.
        pt.X += this.Handle.Width + 2;
        lab.SetSpotLocation(Spot.BottomLeft, pt);
      }
    } else if (spot == Spot.TopRight) {
      lab.Alignment = spot;
      lab.SetSpotLocation(Spot.BottomRight, pt);
    } else if (spot == Spot.BottomRight) {
      lab.Alignment = spot;
      lab.SetSpotLocation(Spot.TopRight, pt);
    } else if (spot == Spot.BottomLeft) {
      lab.Alignment = spot;
      lab.SetSpotLocation(Spot.TopLeft, pt);
    } else {
      // For a side or centre spot, the label is anchored by the opposite spot. At Spot.Top, for
      // instance, its bottom edge sits on the top centre of the area.
      lab.Alignment = SpotOpposite(spot);
      lab.SetSpotLocation(SpotOpposite(spot), pt);
    }
  }
  /// <summary>
  /// Position the <see cref="Handle"/> at the top-left corner
  /// of the rectangle including only the children.
  /// </summary>
  public virtual void LayoutHandle() {
    if (!this.IsExpanded) return;
    CSubGraphHandle handle = this.Handle;
    if (handle != null) {
      RectangleF r = ComputeInsideMargins(null);
      handle.Position = new PointF(r.X, r.Y);
    }
  }
  /// <summary>
  /// Position the <see cref="Port"/> at the <see cref="Handle"/> or
  /// <see cref="Label"/>.
  /// </summary>
  public virtual void LayoutPort() {
    CPort port = this.Port;
    if (port != null) {
      RectangleF r;
      if (this.Handle != null) {
        r = Handle.Bounds;
        port.Bounds = r;
      } else if (this.Label != null) {
        port.Bounds = Label.Bounds;
      } else {
        r = ComputeInsideMargins(null);
        port.Position = new PointF(r.X, r.Y);
      }
    }
  }
  /// <summary>
  /// Compute the size of this subgraph when collapsed.
  /// </summary>
  /// <remarks>
  /// When <paramref name="visible"/> is true and there is a <see cref="CollapsedObject"/>,
  /// the result is the size of that object.
  /// Otherwise the result is the largest width and height of the ordinary children,
  /// ignoring the handle, label, port, collapsed object and links.
  /// </remarks>
  /// <param name="visible">whether or not to use the size of the <see cref="CollapsedObject"/></param>
  public virtual SizeF ComputeCollapsedSize(bool visible) {
    SizeF result = new SizeF(0, 0);

    if (visible && this.CollapsedObject != null) {
      result = this.CollapsedObject.Size;
    } else {

      // guess the size
      foreach (CObject child in this) {
        if (this.ComputeCollapsedSizeSkip(child)) continue;

        SizeF childSize;
        if (child is CSubGraph) {
          CSubGraph childSubGraph = (CSubGraph)child;
          if (childSubGraph.IsExpanded) {
            // An expanded nested subgraph counts at its own guessed collapsed size, because it
            // will shrink to that size when this subgraph collapses.
            childSize = childSubGraph.ComputeCollapsedSize(false);
          } else {
            RectangleF r = BoundsWithoutMargins(childSubGraph);
            childSize = new SizeF(r.Width, r.Height);
          }
        } else if (child.SelectionObject != null) {
            childSize = child.SelectionObject.Size;
        } else {
          childSize = child.Size;
        }

        result.Width = Math.Max(result.Width, childSize.Width);
        result.Height = Math.Max(result.Height, childSize.Height);
      }
    }
    return result;
  }
  protected virtual bool ComputeCollapsedSizeSkip(CObject child) {
    if (!(child != this.Handle
          && child != this.Label
          && child != this.Port
          && child != this.CollapsedObject
          && !(child is ILink))) {
      // special children and links don't determine the collapsed size
      return true;
    }
    // When there is a collapsed object, hidden children are skipped. This is what keeps collapsed
    // nested subgraphs from inflating the size.
    if (this.CollapsedObject != null && !child.Visible) {
      return true;
    }
    return false;
  }

  protected virtual PointF ComputeReferencePoint() {
    PointF origpos;
    // The reference point is the handle position when there is a handle, otherwise Position.
    // Saving and restoring must both use it so that relative offsets match.
    if (this.Handle != null) {
      origpos = this.Handle.Position;
    } else {
      origpos = this.Position;
    }
    return origpos;
  }
  protected virtual RectangleF ComputeCollapsedRectangle(SizeF s) {
    PointF cpos = ComputeReferencePoint();
    return new RectangleF(cpos.X, cpos.Y, s.Width, s.Height);
  }

  /// <summary>
  /// Tell this group to collapse itself.
  /// </summary>
  public virtual void Collapse() {
    if (State != CSubGraphState.Expanded) return;

    if (!this.Collapsible) return;

    CDocument doc = this.Document;
    bool oldl = false;
    // Routing is suspended so links do not re-route on every child move. The previous
    // SuspendsRouting value is handed back to ResumeRouting so that nested collapses restore the
    // outer state.
    if (doc != null) { oldl = doc.SuspendsRouting; doc.SuspendsRouting = true; }
    // While the state is Collapsing, LayoutChildren returns early, so moving children here does
    // not trigger a partial relayout.
    this.State = CSubGraphState.Collapsing;
    // The Initializing change brackets the whole collapse, and the matching reset comes at the
    // end. The Changing calls record the dictionaries before any entry is written, so undo can
    // restore the entire pre-collapse snapshot.
    Changed(ChangedInitializing, 0, false, NullRect, 0, true, NullRect);
    Changing(ChangedSavedPaths);
    Changing(ChangedSavedBounds);
    // remember this subgraph's original bounds
    this.SavedBounds[this] = this.Bounds;
    // keep track of the ports inside
    this.MarkPortsInside(this, true);
    this.PrepareCollapse();

    // choose the collapsed object bounds so that they fit the entire collapsed node well.
    SizeF s = ComputeCollapsedSize(true);
    RectangleF r = ComputeCollapsedRectangle(s);
    // remember the child objects' original bounds
    foreach (CObject child in this) {
      this.SaveChildBounds(child, r);
    }
    // collapse/move all of the children to the new subgraph rectangle
    foreach (CObject child in this) {
      this.CollapseChild(child, r);
    }
    this.FinishCollapse(r);
    this.State = CSubGraphState.Collapsed;
    this.LayoutChildren(null);
    this.InvalidBounds = true;
    Changed(ChangedSavedBounds, 0, null, NullRect, 0, null, NullRect);
    Changed(ChangedSavedPaths, 0, null, NullRect, 0, null, NullRect);
    Changed(ChangedInitializing, 0, true, NullRect, 0, false, NullRect);

    // tell the document that we're done with the graph
    if (doc != null) doc.ResumeRouting(oldl, null);
  }
  protected virtual void PrepareCollapse() {}

  protected virtual void SaveChildBounds(CObject child, RectangleF sgrect) {
    if (child == Handle) { // save nothing
    } else if (child == Label) {  // save nothing
      return;
    } else if (child == Port) {  // save nothing
      return;
    } else if (child == CollapsedObject) {  // save nothing
      return;
    } else {
      // Saved geometry is relative to the handle position, or to Position when there is no handle.
      // For example, a child at (150,80) with the handle at (100,50) is stored as (50,30). It is
      // then re-applied relative to wherever the collapsed node has moved.
      PointF referencePoint = ComputeReferencePoint();
      if (child is CLink || child is CLabeledLink) {
        // save paths instead of bounds for links
        CStroke link;  // this would be the top-level autonomous link
        // For a labeled link the path belongs to RealLink, while the dictionary key remains the
        // labeled link itself.
        if (child is CLink) {
          link = (CLink)child;
        } else {
          link = ((CLabeledLink)child).RealLink;
        }
        if (link != null) {
          PointF[] path = link.CopyPointsArray();
          for (int i = 0; i < path.Length; i++) {
            PointF pt = path[i];
            pt.X -= referencePoint.X;
            pt.Y -= referencePoint.Y;
            path[i] = pt;
          }
          this.SavedPaths[child] = path;
        }
      } else {
        RectangleF r = child.Bounds;
        this.SavedBounds[child] = new RectangleF(r.X - referencePoint.X, r.Y - referencePoint.Y, r.Width, r.Height);
      }
    }
  }
  protected virtual void CollapseChild(CObject child, RectangleF sgrect) {
    if (child == Handle) { // nothing -- the handle stays visible
      return;
    } else if (child == Label) {  // nothing
      return;
    } else if (child == Port) {  // nothing -- the port will ignore the Bounds property changes
      return;
    } else if (child == CollapsedObject) {  // nothing
      return;
    } else if (!(child is ILink)) {
      CSubGraph childSubGraph = child as CSubGraph;
      // An expanded nested subgraph is collapsed first and flagged WasExpanded, so that
      // ExpandChild can reopen it later.
      if (childSubGraph != null && childSubGraph.IsExpanded) {
        childSubGraph.WasExpanded = true;
        childSubGraph.Collapse();
      }
      // Each child is centred in the collapsed rectangle. With sgrect at (0,0,40,20) and a child
      // 10 wide and 6 high, the child's position becomes (15,7).
      PointF cp = new PointF(sgrect.X + sgrect.Width / 2, sgrect.Y + sgrect.Height / 2);
      child.Position = new PointF(cp.X - child.Width / 2, cp.Y - child.Height / 2);
    }
    // links are not moved, only hidden
    child.Visible = false;
    child.Printable = false;
  }
  protected virtual void FinishCollapse(RectangleF sgrect) {
    if (this.CollapsedObject != null) {
      this.CollapsedObject.Visible = true;
      this.CollapsedObject.Printable = true;
    }
    // Change Resizable temporarily
    if (this.Resizable) {
      this.ExpandedResizable = true;
      this.Resizable = false;
    }
  }

  private void MarkPortsInside(CGroup parent, bool inside) {
    foreach (CObject child in parent) {
      CPort port = child as CPort;
      if (port != null) {
        // Recursion goes into plain groups but not into nested subgraphs, which mark their own
        // ports when they collapse.
        port.InsideCollapsedSubGraph = inside;
      } else {
        CGroup childGroup = child as CGroup;
        if (childGroup != null && !(childGroup is CSubGraph)) {
            this.MarkPortsInside(childGroup, inside);
        }
      }
    }
  }

  /// <summary>
  /// Tell this group to expand itself.
  /// </summary>
  public virtual void Expand() {
    if (this.State != CSubGraphState.Collapsed) return;

    if (!this.Collapsible) return;

    CDocument doc = this.Document;
    bool oldl = false;
    if (doc != null) { oldl = doc.SuspendsRouting; doc.SuspendsRouting = true; }
    this.State = CSubGraphState.Expanding;
    Changed(ChangedInitializing, 0, false, NullRect, 0, true, NullRect);
    Changing(ChangedSavedPaths);
    Changing(ChangedSavedBounds);
    this.MarkPortsInside(this, false);
    this.PrepareExpand();

    // Each child is moved to where it was before the node was collapsed
    PointF referencePoint = this.ComputeReferencePoint();
    // Nodes are restored first and links afterwards. Link paths are stored relative to the
    // reference point, and the ports they attach to must already be back in place, or routing
    // would follow the nodes' collapsed positions.
    foreach (CObject child in this) {
      if (child is ILink) continue;
      this.ExpandChild(child, referencePoint);
    }
    // Restore the links after all the other children have been moved
    foreach (CObject child in this) {
      if (!(child is ILink)) continue;
      this.ExpandChild(child, referencePoint);
    }

    // Read before FinishExpand clears SavedBounds. A count of one or less means at most the entry
    // for this subgraph was saved, so there were no ordinary children to restore. In that case the
    // group is moved back to its saved top-left after layout.
    bool wasempty = this.SavedBounds.Count <= 1;
    RectangleF saved = new RectangleF();
    if (this.SavedBounds.ContainsKey(this)) saved = this.SavedBounds[this];
    this.FinishExpand(referencePoint);
    this.State = CSubGraphState.Expanded;
    this.LayoutChildren(null);
    this.InvalidBounds = true;
    if (wasempty) this.Position = new PointF(saved.X, saved.Y);
    Changed(ChangedSavedBounds, 0, null, NullRect, 0, null, NullRect);
    Changed(ChangedSavedPaths, 0, null, NullRect, 0, null, NullRect);
    Changed(ChangedInitializing, 0, true, NullRect, 0, false, NullRect);

    // tell the document that we're done with the graph
    if (doc != null) doc.ResumeRouting(oldl, null);
  }
  protected virtual void PrepareExpand() {}
  protected virtual void ExpandChild(CObject child, PointF hpos) {
    if (child == this.CollapsedObject) return;
    child.Visible = true;
    child.Printable = true;

    if (child is CLink || child is CLabeledLink) {
      // restore the original paths for links
      CStroke link;  // this would be the top-level autonomous link
      if (child is CLink) {
        link = (CLink)child;
      } else {
        link = ((CLabeledLink)child).RealLink;
      }
      if (link != null && this.SavedPaths.ContainsKey(child)) {
        PointF[] savedpts = this.SavedPaths[child];
        PointF[] clonedpts = (PointF[])savedpts.Clone();
        for (int i = 0; i < savedpts.Length; i++) {
          PointF pt = clonedpts[i];
          pt.X += hpos.X;
          pt.Y += hpos.Y;
          clonedpts[i] = pt;
        }
        // just sets path points, rather than changing Bounds
        // because Bounds might be different than the path bounds
        link.SetPoints(clonedpts);
        CDocument doc = child.Document;
        if (doc != null) doc.DelayedRoutings.Remove(child);
      }
    } else if (this.SavedBounds.ContainsKey(child)) {
      RectangleF saved = this.SavedBounds[child];
      CSubGraph childSubGraph = child as CSubGraph;
      // The nested subgraph is expanded before it is positioned, because expanding moves its
      // children relative to its own handle.
      if (childSubGraph != null && childSubGraph.WasExpanded) {
        childSubGraph.WasExpanded = false;
        childSubGraph.Expand();
      }
      child.Position = new PointF(hpos.X + saved.X, hpos.Y + saved.Y);
    }
  }
  protected virtual void FinishExpand(PointF hpos) {
    if (this.CollapsedObject != null) {
      this.CollapsedObject.Visible = false;
      this.CollapsedObject.Printable = false;
    }
    // Restore Resizable
    if (this.ExpandedResizable) {
      this.ExpandedResizable = false;
      this.Resizable = true;
    }
    // The saved state is only meaningful while collapsed. The Changing and Changed pairs around
    // this call capture both sides of the clear for undo.
    this.SavedBounds.Clear();
    this.SavedPaths.Clear();
  }

  public void Toggle() {
    if (this.State == CSubGraphState.Expanded) {
      this.Collapse();
    } else if (this.State == CSubGraphState.Collapsed) {
      this.Expand();
    }
  }

  public virtual void ExpandAll() {
    this.Expand();
    // ExpandAll expands this subgraph before its children, so nested ones flagged WasExpanded open
    // during Expand and the rest open afterwards.
    foreach (CObject child in this) {
      CSubGraph childsubgraph = child as CSubGraph;
      if (childsubgraph != null) {
        childsubgraph.ExpandAll();
      }
    }
  }

  #endregion Layout

  #region ICustomChanges Members

  public override void CopyOldValueForUndo(CChangedEventArgs e) {
    switch (e.SubHint) {
      case ChangedSavedBounds:
        // Only the dictionary is copied, not its PointF arrays. Undo and redo rely on Expand and
        // Collapse replacing arrays rather than mutating them in place.
        if (e.IsBeforeChanging) e.OldValue = new Dictionary<CObject, RectangleF>(myBoundsHashtable);
        break;
      case ChangedSavedPaths:
        if (e.IsBeforeChanging) e.OldValue = new Dictionary<CObject, PointF[]>(myPathsHashtable);
        break;
      default:
        base.CopyOldValueForUndo(e);
        break;
    }
  }
  public override void CopyNewValueForRedo(CChangedEventArgs e) {
    switch (e.SubHint) {
      case ChangedSavedBounds:
        if (!e.IsBeforeChanging) e.NewValue = new Dictionary<CObject, RectangleF>(myBoundsHashtable);
        break;
      case ChangedSavedPaths:
        if (!e.IsBeforeChanging) e.NewValue = new Dictionary<CObject, PointF[]>(myPathsHashtable);
        break;
      default:
        base.CopyNewValueForRedo(e);
        break;
    }
  }
  // called when undoing/redoing
  public override void ChangeValue(CChangedEventArgs e, bool undo) {
    switch (e.SubHint) {
      case ChangedLabel:
        this.Label = (CText)e.GetValue(undo);
        break;
      case ChangedCollapsible:
        this.Collapsible = (bool)e.GetValue(undo);
        break;
      case ChangedBackgroundColor:
        this.BackgroundColor = (Color)e.GetValue(undo);
        break;
      case ChangedOpacity:
        this.Opacity = e.GetFloat(undo);
        break;
      case ChangedLabelSpot:
        this.LabelSpot = e.GetInt(undo);
        break;
      case ChangedTopLeftMargin:
        this.TopLeftMargin = e.GetSize(undo);
        break;
      case ChangedBorderPen:
        object p = e.GetValue(undo);
        // The undo value may be a Pen or a CPenInfo, and either form is applied.
        if (p is Pen) {
          this.BorderPen = (Pen)p;
        } else if (p is CShape.CPenInfo) {
          this.BorderPenInfo = (CShape.CPenInfo)p;
        }
        break;
      case ChangedCorner:
        this.Corner = e.GetSize(undo);
        break;
      case ChangedPort:
        this.Port = (CPort)e.GetValue(undo);
        break;
      case ChangedBottomRightMargin:
        this.BottomRightMargin = e.GetSize(undo);
        break;
      case ChangedCollapsedTopLeftMargin:
        this.CollapsedTopLeftMargin = e.GetSize(undo);
        break;
      case ChangedCollapsedBottomRightMargin:
        this.CollapsedBottomRightMargin = e.GetSize(undo);
        break;
      case ChangedCollapsedCorner:
        this.CollapsedCorner = e.GetSize(undo);
        break;
      case ChangedCollapsedLabelSpot:
        this.CollapsedLabelSpot = e.GetInt(undo);
        break;
      case ChangedCollapsedObject:
        this.CollapsedObject = (CObject)e.GetValue(undo);
        break;
      case ChangedState:
        this.State = (CSubGraphState)e.GetInt(undo);
        break;
      case ChangedSavedBounds:
        Dictionary<CObject, RectangleF> hashtable = (Dictionary<CObject, RectangleF>)e.GetValue(undo);
        if (hashtable != null) {
          // A copy is stored so that later edits to the live dictionary do not alter the recorded
          // undo value.
          this.myBoundsHashtable = new Dictionary<CObject, RectangleF>(hashtable);
        } else this.myBoundsHashtable.Clear();
        break;
      case ChangedSavedPaths:
        Dictionary<CObject, PointF[]> hashtable2 = (Dictionary<CObject, PointF[]>)e.GetValue(undo);
        if (hashtable2 != null) {
          this.myPathsHashtable = new Dictionary<CObject, PointF[]>(hashtable2);
        } else this.myPathsHashtable.Clear();
        break;
      case ChangedWasExpanded:
        this.WasExpanded = (bool)e.GetValue(undo);
        break;
      case ChangedExpandedResizable:
        this.ExpandedResizable = (bool)e.GetValue(undo);
        break;
      default:
        base.ChangeValue(e, undo);
        break;
    }
  } // end Change

  #endregion
}
}
