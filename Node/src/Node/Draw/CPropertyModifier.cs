/*
 * Exposes the editable appearance properties (pen, brush, text, list and subgraph settings) of the
 * objects in a collection, normally a view's selection, and applies new values to them.
 * FindProperty and ModifyProperty walk each collection item, filtered by the Primary/Secondary and
 * kind flags in CPropertyModifierChoice, down through subgraphs and groups to the leaf objects,
 * where an integer subhint and a part select one setting. Handlers on the view keep the collection
 * in step with the selection and document, and a nesting counter suppresses notifications while a
 * selection batch or a modification is running. Reads record which objects supplied a value, so
 * later document changes re-notify listeners only when one of those objects changed. Pens and
 * brushes are copied before editing, so the instance an object currently holds is not mutated
 * here.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;

namespace Node.Draw
{

  /// <summary>CPropertyModifier implements the standard property system</summary>
  /// <remarks>
  ///  By binding a CPropertyModifier to the objects in a CView, you can retrieve
  ///   the properties of those objects, using Windows to display them in PropertyGrids or
  ///   similar controls.  You can also change the properties of those objects via
  ///   CPropertyModifier.
  /// </remarks>
  public class CPropertyModifier : INotifyPropertyChanged
  {
    #region Constructors
    /// <summary>Constructs a CPropertyModifier</summary>
    public CPropertyModifier()
    {
      // Each delegate is built once here, and these same instances are added in AddViewHandlers
      // and removed in RemoveViewHandlers whenever the view changes.
      mySelectionStartingHandler = new EventHandler(View_SelectionStarting);
      mySelectionFinishedHandler = new EventHandler(View_SelectionFinished);
      myGotSelectionHandler = new CSelectionEventHandler(View_ObjectGotSelection);
      myLostSelectionHandler = new CSelectionEventHandler(View_ObjectLostSelection);
      myPropertyChangedHandler = new PropertyChangedEventHandler(View_PropertyChanged);
      myDocumentChangedHandler = new CChangedEventHandler(Document_Changed);
    }
    #endregion

    #region Data Members

    /// <summary>
    /// Backing field for View; the getter of View reads it, so the handler add/remove helpers act
    /// on whatever view is stored here at the time they run.
    /// </summary>
    private CView myView;
    /// <summary>
    /// Objects that FindProperty and ModifyProperty enumerate; every element is cast to CObject
    /// during the walk.
    /// </summary>
    private ICollection myCollection;
    /// <summary>
    /// When true, ModifyProperty returns at once, so no object is changed.
    /// </summary>
    private bool myReadOnly;

    /// <summary>
    /// True only while Document_Changed is raising its Collection notification, letting listeners
    /// tell a document-driven refresh from a selection change.
    /// </summary>
    private bool myIsDocumentChanging;

    /// <summary>
    /// Nesting depth of selection batches and running modifications; zero means idle, and
    /// IsUpdatingSelection tests it for being above zero.
    /// </summary>
    private int myUpdateLevel;

    /// <summary>
    /// Objects that returned a non-null value on a past lookup; filled by
    /// FindObjectPropertyInternal, emptied by RaiseCollectionChanged, and searched by IsObserved.
    /// </summary>
    private CCollection myObservedObjects = new CCollection();

    /// <summary>
    /// One argument instance per property name is kept and reused for every notification of that
    /// property.
    /// </summary>
    private static readonly PropertyChangedEventArgs myChangedView =
        new PropertyChangedEventArgs("View");
    private static readonly PropertyChangedEventArgs myChangedCollection =
        new PropertyChangedEventArgs("Collection");
    private static readonly PropertyChangedEventArgs myChangedReadOnly =
        new PropertyChangedEventArgs("ReadOnly");

    #endregion

    #region Public Properties

    /// <summary>Gets or sets the view to modify</summary>
    public CView View
    {
      get { return myView; }
      set
      {
        // Reassigning the same view does nothing, so no handlers are doubled and no event is
        // raised.
        if (myView != value)
        {
          // Handlers are removed while myView still holds the old view, then added after the
          // assignment, so only the new view stays connected.
          RemoveViewHandlers();
          myView = value;
          AddViewHandlers();
          OnPropertyChanged(myChangedView);

          // Setting Collection to the view's selection makes the Collection setter call back into
          // View with the same view, which stops at the equality check above, so the mutual
          // setting ends after one round.
          if (value != null)
            Collection = value.Selection;
          else
            Collection = null;
        }
      }
    }

    /// <summary>
    /// Gets or sets the collection of objects to be examined and modified in response to
    /// FindProperty and ModifyProperty calls.
    /// </summary>
    /// <remarks>
    ///  The View property implicitly sets this to be the selection collection of that View.
    /// </remarks>
    public ICollection Collection
    {
      get { return myCollection; }
      set
      {
        // Only a different collection clears the observed objects and raises a Collection
        // notification; assigning the same one is ignored.
        if (myCollection != value)
        {
          myCollection = value;
          RaiseCollectionChanged();

          // When the collection is a selection bound to a view, View follows it; because
          // myCollection is already assigned, the View setter's call back into Collection is a
          // no-op. Example: assigning view B's selection while View is A switches View to B and
          // keeps this collection.
          CSelection sel = value as CSelection;
          if (sel != null && sel.View != null)
            View = sel.View;
        }
      }
    }

    /// <summary>
    ///  Gets or sets whether this CPropertyModifier should accept changes to the nodes
    /// </summary>
    /// <remarks>
    ///  ModifyProperty silently ignores calls while ReadOnly is true
    /// </remarks>
    public bool ReadOnly
    {
      get { return myReadOnly; }
      set
      {
        // Only a real change raises the ReadOnly notification.
        if (myReadOnly != value)
        {
          myReadOnly = value;
          OnPropertyChanged(myChangedReadOnly);
        }
      }
    }

    /// <summary>
    ///  Returns whether the model that this CPropertyModifier watches is changing,
    ///  while the change of an observed object is being reported.
    /// </summary>
    public bool IsDocumentChanging
    { get { return myIsDocumentChanging; } }

    /// <summary>Returns whether we are in the process of updating the selection</summary>
    private bool IsUpdatingSelection
    { get { return myUpdateLevel > 0; } }

    #endregion

    #region Events

    /// <summary>The event by which this class reports changes in its properties and collection</summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>Raises the PropertyChanged event with the given argument</summary>
    /// <param name="evt">The event descriptor</param>
    protected virtual void OnPropertyChanged(PropertyChangedEventArgs evt)
    {
      // Raised synchronously on the caller's thread; with no subscribers nothing happens.
      if (PropertyChanged != null)
        PropertyChanged(this, evt);
    }
    #endregion

    #region Public Methods

    /// <summary>Directly raise a change in the collection</summary>
    private void RaiseCollectionChanged()
    {
      // Observed objects belong to the old lookups, so they are emptied before listeners re-query
      // and rebuild the list through FindProperty.
      myObservedObjects.Clear();
      OnPropertyChanged(myChangedCollection);
    }

    /// <summary>Starts an undo transaction in the document model for this view's document</summary>
    /// <remarks>
    ///  You should only have to call these methods explicitly if you are doing several
    ///  unrelated modifications at once.
    /// </remarks>
    public bool StartTransaction()
    { return View != null ? View.StartTransaction() : false; }

    /// <summary>Finishes the undo transaction that was started with StartTransaction</summary>
    /// <param name="tname">The name to display in the Edit-&gt;Undo menu</param>
    public bool FinishTransaction(string tname)
    { return View != null ? View.FinishTransaction(tname) : false; }

    #endregion

    #region Utility Methods

    /// <summary>Start updating the selection, in case the selection needs updating</summary>
    private bool StartUpdate()
    {
      // Returns true only on the move from idle to the first level; callers in this file ignore
      // the result.
      bool wasnot = (myUpdateLevel == 0);
      myUpdateLevel++;
      return wasnot;
    }
    /// <summary>Finish updating the selection, in case the selection needs updating</summary>
    private bool FinishUpdate()
    {
      // Returns true only when the outermost level is finishing (level 1 to 0); the level never
      // drops below zero even if calls are unbalanced.
      bool was = (myUpdateLevel == 1);
      if (myUpdateLevel > 0) myUpdateLevel--;
      return was;
    }

    /// <summary>Connect to the new view</summary>
    private void AddViewHandlers()
    {
      // Subscribes to selection batch start and end, single-object selection changes, view
      // property changes and document changes of the current view, if any.
      if (View != null)
      {
        View.SelectionStarting += mySelectionStartingHandler;
        View.SelectionFinished += mySelectionFinishedHandler;
        View.ObjectGotSelection += myGotSelectionHandler;
        View.ObjectLostSelection += myLostSelectionHandler;
        View.PropertyChanged += myPropertyChangedHandler;
        View.DocumentChanged += myDocumentChangedHandler;
      }
    }

    /// <summary>Disconnect from the old view</summary>
    private void RemoveViewHandlers()
    {
      // Must run while the old view is still stored, or its handlers would stay attached and keep
      // firing into this instance.
      if (View != null)
      {
        View.SelectionStarting -= mySelectionStartingHandler;
        View.SelectionFinished -= mySelectionFinishedHandler;
        View.ObjectGotSelection -= myGotSelectionHandler;
        View.ObjectLostSelection -= myLostSelectionHandler;
        View.PropertyChanged -= myPropertyChangedHandler;
        View.DocumentChanged -= myDocumentChangedHandler;
      }
    }

    /// <summary>
    /// The paired starting/finished handlers bracket a selection batch so that per-object selection
    /// events inside it do not each raise a notification.
    /// </summary>
    private EventHandler mySelectionStartingHandler;
    private EventHandler mySelectionFinishedHandler;
    /// <summary>
    /// Each batch start deepens the nesting level, which mutes the got/lost handlers and
    /// Document_Changed until the batch ends.
    /// </summary>
    private void View_SelectionStarting(object sender, EventArgs e)
    { StartUpdate(); }
    /// <summary>
    /// Only the end of the outermost batch reports the collection as changed, so a batch of many
    /// selection changes yields a single notification.
    /// </summary>
    private void View_SelectionFinished(object sender, EventArgs e)
    {
      // Example: two nested batches raise the level to 2; the first finish returns false, the
      // second returns true and raises the notification once.
      if (FinishUpdate())
        RaiseCollectionChanged();
    }

    private CSelectionEventHandler myGotSelectionHandler;
    private CSelectionEventHandler myLostSelectionHandler;
    /// <summary>
    /// Outside a batch, each object joining or leaving the selection immediately clears observed
    /// objects and raises the Collection notification.
    /// </summary>
    private void View_ObjectGotSelection(object sender, CSelectionEventArgs e)
    { if (!IsUpdatingSelection) RaiseCollectionChanged(); }

    private void View_ObjectLostSelection(object sender, CSelectionEventArgs e)
    { if (!IsUpdatingSelection) RaiseCollectionChanged(); }

    private PropertyChangedEventHandler myPropertyChangedHandler;
    /// <summary>
    /// A new document on the view makes earlier lookups stale, so the collection is reported
    /// changed; any other view property is ignored.
    /// </summary>
    private void View_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Document")
        RaiseCollectionChanged();
    }

    private CChangedEventHandler myDocumentChangedHandler;
    void Document_Changed(object sender, CChangedEventArgs e)
    {
      // All four conditions must hold: a view with a non-empty selection, the given hint, a
      // changed object that supplied a value on a past lookup, and no batch or modification in
      // progress. Modifications made by ModifyProperty are thus never echoed back.
      if ( View != null && View.Selection.Count > 0 &&
          e.Hint == 901 &&
          IsObserved(e.CObject) &&
          !IsUpdatingSelection)
      {
        // The flag is raised only around this notification, and observed objects are kept, because
        // the selection itself has not changed.
        myIsDocumentChanging = true;
        OnPropertyChanged(myChangedCollection);
        myIsDocumentChanging = false;
      }
    }

    /// <summary>
    /// Determines whether an object is in the list of observed objects
    /// </summary>
    /// <param name="x">the object to test</param>
    /// <returns>true if the object is observed</returns>
    private bool IsObserved(CObject x)
    {
      // Linear search by reference equality; a null object is never observed.
      if (x == null) return false;
      foreach (CObject y in myObservedObjects)
      { if (y == x) return true; }
      return false;
    }

    #endregion

    #region Get Properties

    /// <summary>Returns a property for the given subhint and choice</summary>
    public object FindProperty(int subhint, CPropertyModifierChoice choice)
    {
      // Both short overloads just package their arguments into a CPropertyModifierArgs and defer
      // to the virtual overload.
      return FindProperty(new CPropertyModifierArgs(subhint, choice));
    }

    /// <summary>Returns a property for the given subhint, part and choice</summary>
    public object FindProperty(int subhint, CPropertyModifierPart part, CPropertyModifierChoice choice)
    {
      return FindProperty(new CPropertyModifierArgs(subhint, part, choice));
    }

    /// <summary>Returns the value of a property of the first matching object in the collection</summary>
    public virtual object FindProperty(CPropertyModifierArgs e)
    {
      // No collection means no value; the same null is returned when no item yields anything.
      if (Collection == null) return null;

      bool primary = true;
      // The Choice flags pick which items are searched: Primary alone looks only at the first
      // item, Secondary alone skips the first item, and both search every item in order.
      foreach (CObject x in Collection)
      {
        if (primary && (e.Choice & CPropertyModifierChoice.Primary) != 0 ||
          !primary && (e.Choice & CPropertyModifierChoice.Secondary) != 0)
        {
          object result = FindItemProperty(x, e);
          if (result != null)
            return result;
        }
        // primary is cleared after the first element, whether or not it was examined. The first
        // non-null value in enumeration order wins, so when selected items differ, the earliest
        // one's value is reported.
        primary = false;
      }
      return null;
    }

    /// <summary>
    /// Searches for the nodes/links/subgraph properties that we should show in the grid control
    /// </summary>
    protected virtual object FindItemProperty(CObject item, CPropertyModifierArgs e)
    {
      // Subgraphs are searched in three stages: the subgraph itself, then its non-node non-link
      // members, then, with Nested, its nodes and links; the first non-null value wins.
      if (item is CSubGraphBase)
      {
        if ((e.Choice & CPropertyModifierChoice.SubGraphs) != 0)
        {
          object underlying = FindObjectPropertyInternal(item, e);
          if (underlying != null)
            return underlying;

          // Child subgraphs are entered only when Nested is set; other members that are neither
          // nodes nor links are searched with their group children.
          foreach (CObject obj in ((CSubGraphBase)item))
          {
            if (obj is CSubGraphBase)
            {
              if ((e.Choice & CPropertyModifierChoice.Nested) != 0)
              {
                object n = FindItemProperty(obj, e);
                if (n != null) return n;
              }
            }
            else if (!(obj is INode) && !(obj is ILink))
            {
              // The rest of the objects might be marginal objects, view subobjects
              // or comments (groups), which are searched together with their children.
              object p = RecurseFindChildren(obj, e);
              if (p != null) return p;
            }
          }
        }
        // This stage runs even when SubGraphs is clear, so Nested with RegularNodes or Links
        // reaches nodes and links held inside a subgraph. Each one goes back through
        // FindItemProperty, which applies the kind flags again.
        if ((e.Choice & CPropertyModifierChoice.Nested) != 0 &&
          ((e.Choice & CPropertyModifierChoice.RegularNodes) != 0 ||
          (e.Choice & CPropertyModifierChoice.Links) != 0))
        {
          // Need to recursively call with nodes and links
          foreach (CObject obj in (CSubGraphBase)item)
          {
            // Only nodes and links are visited here; the other members were handled in the
            // SubGraphs stage above.
            if (obj is INode || obj is ILink)
            {
              object k = FindItemProperty(obj, e);
              if (k != null)
                return k;
            }
          }
        }
        return null;
      }
      else if (item is INode)
      {
        // A node or link is searched only when its kind flag is set, and then together with its
        // group children.
        if ((e.Choice & CPropertyModifierChoice.RegularNodes) != 0)
          return RecurseFindChildren(item, e);
      }
      else if (item is ILink)
      {
        if ((e.Choice & CPropertyModifierChoice.Links) != 0)
          return RecurseFindChildren(item, e);
      }
      else
      {
        if ((e.Choice & CPropertyModifierChoice.Other) != 0)
          return RecurseFindChildren(item, e);
      }
      return null;
    }

    private object RecurseFindChildren(CObject item, CPropertyModifierArgs e)
    {
      // Without the Ports flag, a port is skipped along with everything below it.
      if ((e.Choice & CPropertyModifierChoice.Ports) == 0 && item is IPort)
        return null;

      // The item is checked before its children, so a group's own value wins over values held by
      // its members.
      object underlying = FindObjectPropertyInternal(item, e);
      if (underlying != null)
        return underlying;

      // Groups are walked depth-first in enumeration order, stopping at the first member that
      // yields a value.
      if (item is CGroup)
      {
        foreach (CObject obj in (CGroup)item)
        {
          underlying = RecurseFindChildren(obj, e);
          if (underlying != null)
            return underlying;
        }
      }
      return null;
    }

    /// <summary>
    /// Contains the logic of keeping track of which objects are leaves below selected nodes
    /// </summary>
    private object FindObjectPropertyInternal(CObject obj, CPropertyModifierArgs e)
    {
      // Only objects that actually supplied a value are recorded, each at most once, so
      // Document_Changed reacts only to objects whose values are on show.
      object underlying = FindObjectProperty(obj, e);
      if (underlying != null)
      {
        if (!myObservedObjects.Contains(obj))
          myObservedObjects.Add(obj);
      }
      return underlying;
    }

    /// <summary>Returns the property for the given object and the given hint</summary>
    protected virtual object FindObjectProperty(CObject obj, CPropertyModifierArgs e)
    {
      // Objects for which CanView returns false contribute nothing.
      if (!obj.CanView())
        return null;
      // Each subhint is tied to one object type; any other type, and any subhint not listed,
      // yields null. Value-type results are boxed so a found false or zero still counts as
      // non-null.
      switch (e.SubHint)
      {
        case 1101: // Pen
          // Pen subhints return one part of the pen picked by e.Part through GetPenPart.
          return obj is CShape ? GetPenPart(((CShape)obj).Pen, e) : null;
        case 1102: // Brush
          return obj is CShape ? GetBrushPart((CShape)obj, ((CShape)obj).Brush, e) : null;
        case 1502: // Font Family name
          return obj is CText ? ((CText)obj).FamilyName : null;
        case 1503: // Font size
          return obj is CText ? (object)((CText)obj).FontSize : null;
        case 1504: // Text alignment, left, center, right
          return obj is CText ? (object)((CText)obj).Alignment : null;
        case 1505: // Text color
          return obj is CText ? (object)((CText)obj).TextColor : null;
        case 1506: // Text background color
          return obj is CText ? (object)((CText)obj).BackgroundColor : null;
        case 1508: // Text bold
          return obj is CText ? (object)((CText)obj).Bold : null;
        case 1509: // Text italic
          return obj is CText ? (object)((CText)obj).Italic : null;
        case 1510: // Text Underline
          return obj is CText ? (object)((CText)obj).Underline : null;
        case 1511: // Text StrikeThrough
          return obj is CText ? (object)((CText)obj).StrikeThrough : null;
        case 1512: // Text Multiline
          return obj is CText ? (object)((CText)obj).Multiline : null;
        case 1518: // text is auto-growing/shrinking
          return obj is CText ? (object)((CText)obj).AutoResizes : null;
        case 1520: // Text is wrapping/not
          return obj is CText ? (object)((CText)obj).Wrapping : null;
        case 1521: // Text wrapping width
          return obj is CText ? (object)((CText)obj).WrappingWidth : null;
        case 2503: // List Line Pen
          return obj is CListGroup ? GetPenPart(((CListGroup)obj).LinePen, e) : null;
        case 2504: // List Border Pen
          return obj is CListGroup ? GetPenPart(((CListGroup)obj).BorderPen, e) : null;
        case 2505: // Brush
          return obj is CListGroup ? GetBrushPart((CListGroup)obj,
            ((CListGroup)obj).Brush, e) : null;
        case 1530: // Text Bordered
          return obj is CText ? (object)((CText)obj).Bordered : null;
        case 2704: // SubGraph BackgroundColor
          return obj is CSubGraph ? (object)((CSubGraph)obj).BackgroundColor : null;
        case 2708: // SubGraph BorderColor
          return obj is CSubGraph ? GetPenPart(((CSubGraph)obj).BorderPen, e) : null;
        case 1236: // StrokeHighlightPen
          return obj is CStroke ? GetPenPart(((CStroke)obj).HighlightPen, e) : null;
        default:
          break;
      }
      return null;
    }

    /// <summary>Gets parts of brushes</summary>
    protected virtual object GetBrushPart(CObject obj, Brush b, CPropertyModifierArgs e)
    {
      // Shapes and list groups answer through their own brush properties rather than by inspecting
      // the brush object; HatchStyle is derived from BrushStyle by CShape.ToHatchStyle, and
      // EndPoint and FocusPoint both read BrushPoint.
      if (obj is CShape)
      {
        if (e.Part == CPropertyModifierPart.Color) return ((CShape)obj).BrushColor;
        if (e.Part == CPropertyModifierPart.BrushStyle) return ((CShape)obj).BrushStyle;
        if (e.Part == CPropertyModifierPart.HatchStyle) return CShape.ToHatchStyle(((CShape)obj).BrushStyle);
        if (e.Part == CPropertyModifierPart.ForeColor) return ((CShape)obj).BrushForeColor;
        if (e.Part == CPropertyModifierPart.MidColor) return ((CShape)obj).BrushMidColor;
        if (e.Part == CPropertyModifierPart.MidFraction) return ((CShape)obj).BrushMidFraction;
        if (e.Part == CPropertyModifierPart.StartPoint) return ((CShape)obj).BrushStartPoint;
        if (e.Part == CPropertyModifierPart.EndPoint) return ((CShape)obj).BrushPoint;
        if (e.Part == CPropertyModifierPart.FocusPoint) return ((CShape)obj).BrushPoint;
        if (e.Part == CPropertyModifierPart.FocusScales) return ((CShape)obj).BrushFocusScales;
        if (e.Part == CPropertyModifierPart.All) return ((CShape)obj).Brush;
      }
      // Same part mapping as for shapes, applied to list groups.
      if (obj is CListGroup)
      {
        if (e.Part == CPropertyModifierPart.Color) return ((CListGroup)obj).BrushColor;
        if (e.Part == CPropertyModifierPart.BrushStyle) return ((CListGroup)obj).BrushStyle;
        if (e.Part == CPropertyModifierPart.HatchStyle) return CShape.ToHatchStyle(((CListGroup)obj).BrushStyle);
        if (e.Part == CPropertyModifierPart.ForeColor) return ((CListGroup)obj).BrushForeColor;
        if (e.Part == CPropertyModifierPart.MidColor) return ((CListGroup)obj).BrushMidColor;
        if (e.Part == CPropertyModifierPart.MidFraction) return ((CListGroup)obj).BrushMidFraction;
        if (e.Part == CPropertyModifierPart.StartPoint) return ((CListGroup)obj).BrushStartPoint;
        if (e.Part == CPropertyModifierPart.EndPoint) return ((CListGroup)obj).BrushPoint;
        if (e.Part == CPropertyModifierPart.FocusPoint) return ((CListGroup)obj).BrushPoint;
        if (e.Part == CPropertyModifierPart.FocusScales) return ((CListGroup)obj).BrushFocusScales;
        if (e.Part == CPropertyModifierPart.All) return ((CListGroup)obj).Brush;
      }
      // The raw brush is consulted only when no part above matched.
      if (b == null) return null;
      // A solid brush reports its single color whatever part is asked for.
      if (b is SolidBrush)
      {
        SolidBrush sb = (SolidBrush)b;
        return sb.Color;
      }
      // A hatch brush answers only Color, ForeColor and HatchStyle; other parts fall through to
      // null.
      if (b is HatchBrush)
      {
        HatchBrush hb = (HatchBrush)b;
        if (e.Part == CPropertyModifierPart.Color) return hb.BackgroundColor;
        if (e.Part == CPropertyModifierPart.ForeColor) return hb.ForegroundColor;
        if (e.Part == CPropertyModifierPart.HatchStyle) return hb.HatchStyle;
      }
      // Color reads the first entry of LinearColors and ForeColor the last.
      if (b is LinearGradientBrush)
      {
        LinearGradientBrush lb = (LinearGradientBrush)b;
        if (e.Part == CPropertyModifierPart.Color) return lb.LinearColors[0];
        if (e.Part == CPropertyModifierPart.ForeColor) return lb.LinearColors[lb.LinearColors.Length - 1];
        // A middle color exists only when the brush carries an interpolation blend with more than
        // two colors; the second entry is returned.
        if (e.Part == CPropertyModifierPart.MidColor)
        {
          // Any exception from reading the interpolation colors is swallowed, so the lookup just
          // yields null.
          try
          {
            ColorBlend ib = lb.InterpolationColors;
            if (ib != null && ib.Colors.Length > 2)
              return ib.Colors[1];
          }
          catch (Exception)
          { }
        }
      }
      else if (b is PathGradientBrush)
      {
        // Color is the center color of a path gradient.
        PathGradientBrush pb = (PathGradientBrush)b;
        if (e.Part == CPropertyModifierPart.Color) return pb.CenterColor;
        // ForeColor is the first surround color.
        if (e.Part == CPropertyModifierPart.ForeColor) return pb.SurroundColors[0];
      }
      return null;
    }

    /// <summary>Gets parts of pens</summary>
    protected virtual object GetPenPart(Pen p, CPropertyModifierArgs e)
    {
      // A missing pen yields null; so does any part not listed, including All.
      if (p == null) return null;
      // Each case boxes the pen property so that the FindObjectProperty caller gets an object.
      switch (e.Part)
      {
        case CPropertyModifierPart.Color: return p.Color;
        case CPropertyModifierPart.Width: return p.Width;
        case CPropertyModifierPart.DashOffset: return p.DashOffset;
        case CPropertyModifierPart.DashStyle: return p.DashStyle;
        case CPropertyModifierPart.LineJoin: return p.LineJoin;
        case CPropertyModifierPart.MiterLimit: return p.MiterLimit;
      }
      return null;
    }

    #endregion

    #region Modify Property

    /// <summary>Sets a property for the given subhint and choice</summary>
    public void ModifyProperty(int subhint, CPropertyModifierChoice choice, object val)
    {
      // Both short overloads build a CPropertyModifierArgs and defer to the virtual overload.
      ModifyProperty(new CPropertyModifierArgs(subhint, choice), val);
    }

    /// <summary>Sets a property for the given subhint, part and choice</summary>
    public void ModifyProperty(int subhint, CPropertyModifierPart part, CPropertyModifierChoice choice, object val)
    {
      ModifyProperty(new CPropertyModifierArgs(subhint, part, choice), val);
    }

    /// <summary>Sets a property of the prespecified subset of the model</summary>
    /// <remarks>
    ///  This method is used to set whole classes of properties to the same value.
    /// </remarks>
    /// <param name="e">Describes which subset of the nodes and links to which the given property
    ///  value should be applied, and which property to change</param>
    /// <param name="newval">An object that contains the new value for the given property -- currently
    ///  takes Color, Boolean, string, float, whatever is appropriate for the property in question.
    /// </param>
    public virtual void ModifyProperty(CPropertyModifierArgs e, object newval)
    {
      // Nothing happens during a selection batch, while another modification runs, when ReadOnly
      // is set, or without a collection.
      if (IsUpdatingSelection || ReadOnly || Collection == null) return;
      // Raising the level mutes the selection and document handlers while objects change, so the
      // edits cause no Collection notifications of their own.
      StartUpdate();
      try
      {
        bool primary = true;
        // Same Primary/Secondary rule as FindProperty, except every chosen item is changed instead
        // of stopping at the first hit.
        foreach (CObject x in Collection)
        {
          if (primary && (e.Choice & CPropertyModifierChoice.Primary) != 0 ||
            !primary && (e.Choice & CPropertyModifierChoice.Secondary) != 0)
          {
            ModifyItemProperty(x, e, newval);
          }
          primary = false;
        }
      }
      finally
      {
        // The finally lowers the level even when a setter or cast throws, so later calls are not
        // blocked by a leftover level; the result of FinishUpdate is ignored, so no notification
        // follows the edit.
        FinishUpdate();
      }
    }

    /// <summary>Handles changing subgraphs and nodesAndLinks</summary>
    protected virtual void ModifyItemProperty(CObject item, CPropertyModifierArgs e, object newval)
    {
      // Mirrors FindItemProperty: with SubGraphs the subgraph itself, its nested subgraphs (when
      // Nested is set) and its non-node non-link members are changed, then with Nested its nodes
      // and links.
      if (item is CSubGraphBase)
      {
        if ((e.Choice & CPropertyModifierChoice.SubGraphs) != 0)
        {
          // The subgraph's own property is set first, before any of its members.
          ModifyObjectProperty(item, e, newval);
          foreach (CObject child in (CSubGraphBase)item)
          {
            if (child is CSubGraphBase)
            {
              if ((e.Choice & CPropertyModifierChoice.Nested) != 0)
                ModifyItemProperty(child, e, newval);
              continue;
            }
            if (child is INode || child is ILink)
              continue;

            RecurseModifyChildren(child, e, newval);
          }
        }
        // Continues only when Nested and at least one of RegularNodes or Links are set. Example:
        // Choice of SubGraphs alone returns here, leaving nodes and links inside untouched.
        if ((e.Choice & (CPropertyModifierChoice.RegularNodes | CPropertyModifierChoice.Links)) == 0 ||
          (e.Choice & CPropertyModifierChoice.Nested) == 0)
          return;

        // Need to recursively call with nodes and links
        foreach (CObject obj in (CSubGraphBase)item)
        {
          // Each node or link goes back through ModifyItemProperty, so its own kind flag still
          // decides whether it changes.
          if (obj is INode || obj is ILink)
            ModifyItemProperty(obj, e, newval);
        }
      }
      else if (item is INode)
      {
        if ((e.Choice & CPropertyModifierChoice.RegularNodes) != 0)
          RecurseModifyChildren(item, e, newval);
      }
      else if (item is ILink)
      {
        if ((e.Choice & CPropertyModifierChoice.Links) != 0)
          RecurseModifyChildren(item, e, newval);
      }
      else
      {
        if ((e.Choice & CPropertyModifierChoice.Other) != 0)
          RecurseModifyChildren(item, e, newval);
      }
    }

    private void RecurseModifyChildren(CObject item, CPropertyModifierArgs e, object newval)
    {
      // As on the read side, a port and everything below it is skipped unless Ports is set.
      if ((e.Choice & CPropertyModifierChoice.Ports) == 0 && item is IPort)
        return;

      // The item is set before its group members, then every member of a group is visited
      // depth-first.
      ModifyObjectProperty(item, e, newval);

      if (item is CGroup)
      {
        foreach (CObject obj in (CGroup)item)
          RecurseModifyChildren(obj, e, newval);
      }
    }

    /// <summary>Sets the property for the given object and the given hint (hint, subclass, attribute)</summary>
    protected virtual void ModifyObjectProperty(CObject obj, CPropertyModifierArgs e, object newval)
    {
      // Objects for which CanView returns false are left unchanged.
      if (!obj.CanView())
        return;
      // For brush subhints, the parts that shapes and list groups expose as properties are set
      // directly and the method returns; other parts, such as MidFraction or FocusScales, fall
      // through to the switch below.
      if (e.SubHint == 1102 || e.SubHint == 2505) // Write brush properties
      {
        switch (e.Part)
        {
          // newval is unboxed with a direct cast, so it must be boxed with the exact type named,
          // for example a Color here; a different boxed type throws InvalidCastException.
          case CPropertyModifierPart.Color:
            if (obj is CShape)
            { ((CShape)obj).BrushColor = (Color)newval; return; }
            if (obj is CListGroup)
            { ((CListGroup)obj).BrushColor = (Color)newval; return; }
            break; // break out of 'switch'
          case CPropertyModifierPart.BrushStyle:
            if (obj is CShape)
            { ((CShape)obj).BrushStyle = (CBrushStyle)newval; return; }
            if (obj is CListGroup)
            { ((CListGroup)obj).BrushStyle = (CBrushStyle)newval; return; }
            break; // break out of 'switch'
          case CPropertyModifierPart.ForeColor:
            if (obj is CShape)
            { ((CShape)obj).BrushForeColor = (Color)newval; return; }
            if (obj is CListGroup)
            { ((CListGroup)obj).BrushForeColor = (Color)newval; return; }
            break; // break out of 'switch'
          case CPropertyModifierPart.MidColor:
            if (obj is CShape)
            { ((CShape)obj).BrushMidColor = (Color)newval; return; }
            if (obj is CListGroup)
            { ((CListGroup)obj).BrushMidColor = (Color)newval; return; }
            break; // break out of 'switch'
          // A HatchStyle value is stored by converting it to the matching brush style with
          // CShape.ToBrushStyle.
          case CPropertyModifierPart.HatchStyle:
            if (obj is CShape)
            { ((CShape)obj).BrushStyle = CShape.ToBrushStyle((HatchStyle)newval); return; }
            if (obj is CListGroup)
            { ((CListGroup)obj).BrushStyle = CShape.ToBrushStyle((HatchStyle)newval); return; }
            break; // break out of 'switch'
        }
      }

      // Shapes take pen color and width through their own properties; other pen parts reach the
      // copy-and-edit path in the switch below.
      if (e.SubHint == 1101) // PenColor
      {
        if (e.Part == CPropertyModifierPart.Color)
        { if (obj is CShape) { ((CShape)obj).PenColor = (Color)newval; return; } }
        else if (e.Part == CPropertyModifierPart.Width)
        { if (obj is CShape) { ((CShape)obj).PenWidth = (float)newval; return; } }
      }
      // Each subhint targets one object type; objects of other types, and unlisted subhints, are
      // left alone.
      switch (e.SubHint)
      {
        case 1101: // Pen
          // The pen is edited on a copy made by SetPenPart and the copy assigned back, so the pen
          // the shape held is not mutated.
          if (obj is CShape) { ((CShape)obj).Pen = SetPenPart(((CShape)obj).Pen, e, newval); }
          break;

        case 1102: // Brush
          // Reached for brush parts not handled above; the brush returned by SetBrushPart is
          // assigned back. Example: Part FocusScales with a SizeF sets BrushFocusScales inside
          // SetBrushPart, which returns the shape's resulting Brush.
          if (obj is CShape) { ((CShape)obj).Brush = SetBrushPart((CShape)obj, ((CShape)obj).Brush, e, newval); }
          break;

        case 1502: // Font Family Name
          if (obj is CText) { ((CText)obj).FamilyName = (string)newval; return; }
          break;

        case 1503: // Font size
          // Size and width subhints expect a boxed float; alignment expects a boxed int and the
          // style flags a boxed bool.
          if (obj is CText) { ((CText)obj).FontSize = (float)newval; return; }
          break;

        case 1504: // Text alignment, left, center, right
          if (obj is CText) { ((CText)obj).Alignment = (int)newval; return; }
          break;

        case 1505: // Text color
          if (obj is CText) { ((CText)obj).TextColor = (Color)newval; return; }
          break;

        case 1506: // Text background color
          if (obj is CText) { ((CText)obj).BackgroundColor = (Color)newval; return; }
          break;

        case 1508: // Text bold
          if (obj is CText) { ((CText)obj).Bold = (bool)newval; return; }
          break;

        case 1509: // Text italic
          if (obj is CText) { ((CText)obj).Italic = (bool)newval; return; }
          break;

        case 1510: // Text Underline
          if (obj is CText) { ((CText)obj).Underline = (bool)newval; return; }
          break;

        case 1511: // Text StrikeThrough
          if (obj is CText) { ((CText)obj).StrikeThrough = (bool)newval; return; }
          break;

        case 1512: // Text Multiline
          if (obj is CText) { ((CText)obj).Multiline = (bool)newval; return; }
          break;

        case 1518: // text is auto-growing/shrinking
          if (obj is CText) { ((CText)obj).AutoResizes = (bool)newval; return; }
          break;

        case 1520: // Text is wrapping/not
          if (obj is CText) { ((CText)obj).Wrapping = (bool)newval; return; }
          break;

        case 1521: // Text wrapping width
          if (obj is CText) { ((CText)obj).WrappingWidth = (float)newval; }
          break;

        case 2503: // List Line Pen
          if (obj is CListGroup) { ((CListGroup)obj).LinePen = SetPenPart(((CListGroup)obj).LinePen, e, newval); return; }
          break;

        case 2504: // List Border Pen
          if (obj is CListGroup) { ((CListGroup)obj).BorderPen = SetPenPart(((CListGroup)obj).BorderPen, e, newval); return; }
          break;

        case 2505: // Brush
          if (obj is CListGroup) { ((CListGroup)obj).Brush = SetBrushPart((CListGroup)obj, ((CListGroup)obj).Brush, e, newval); return; }
          break;

        case 1530: // Text Bordered
          if (obj is CText) { ((CText)obj).Bordered = (bool)newval; }
          break;

        case 2704: // SubGraph BackgroundColor
          if (obj is CSubGraph) { ((CSubGraph)obj).BackgroundColor = (Color)newval; }
          break;

        case 2708: // SubGraph BorderColor
          if (obj is CSubGraph) { ((CSubGraph)obj).BorderPen = SetPenPart(((CSubGraph)obj).BorderPen, e, newval); }
          break;

        case 1236: // StrokeHighlightPen
          if (obj is CStroke) { ((CStroke)obj).HighlightPen = SetPenPart(((CStroke)obj).HighlightPen, e, newval); }
          break;

        default:
          break;
      }
    }

    /// <summary>Sets a part of a brush</summary>
    protected virtual Brush SetBrushPart(CObject obj, Brush b, CPropertyModifierArgs e, object newval)
    {
      // A color value is routed by object type first: shapes and list groups take Color, ForeColor
      // and MidColor through their own properties and return their resulting brush.
      if (newval is Color)
      {
        Color c = (Color)newval;
        if (obj is CShape)
        {
          CShape shape = (CShape)obj;
          if (e.Part == CPropertyModifierPart.Color) { shape.BrushColor = c; return shape.Brush; }
          if (e.Part == CPropertyModifierPart.ForeColor) { shape.BrushForeColor = c; return shape.Brush; }
          if (e.Part == CPropertyModifierPart.MidColor) { shape.BrushMidColor = c; return shape.Brush; }
        }
        if (obj is CListGroup)
        {
          CListGroup list = (CListGroup)obj;
          if (e.Part == CPropertyModifierPart.Color) { list.BrushColor = c; return list.Brush; }
          if (e.Part == CPropertyModifierPart.ForeColor) { list.BrushForeColor = c; return list.Brush; }
          if (e.Part == CPropertyModifierPart.MidColor) { list.BrushMidColor = c; return list.Brush; }
        }

        // For other cases an empty color removes the brush, and the null then matches none of the
        // type checks below, so null is returned; a non-empty color on a missing brush starts from
        // a white solid brush.
        if (c == Color.Empty)
        {
          b = null;
        }
        else
        {
          if (b == null)
            b = Brushes.White;
        }

        // A new brush is built instead of changing the existing one, so the shared system brush
        // from Brushes.White and any brush in use stay as they are. Example: no brush and Red
        // gives a new solid Red brush.
        if (b is SolidBrush)
        {
          b = new SolidBrush(c);
        }
        else if (b is HatchBrush)
        {
          // Hatch brush colors can only be given to the constructor, so a new brush is made with
          // the same style and one color replaced.
          HatchBrush hb = (HatchBrush)b;
          if (e.Part == CPropertyModifierPart.Color)
            b = new HatchBrush(hb.HatchStyle, c, hb.BackgroundColor);
          else if (e.Part == CPropertyModifierPart.ForeColor)
            b = new HatchBrush(hb.HatchStyle, hb.ForegroundColor, c);
        }
        else if (b is LinearGradientBrush)
        {
          // The gradient is copied and its colors array cloned, so edits touch neither the current
          // brush nor its array.
          LinearGradientBrush lb = (LinearGradientBrush)CopyBrush(b);
          Color[] ac = (Color[])lb.LinearColors.Clone();
          if (e.Part == CPropertyModifierPart.Color)
            ac[1] = c;
          else if (e.Part == CPropertyModifierPart.ForeColor)
            ac[0] = c;
          else if (e.Part == CPropertyModifierPart.MidColor)
          {
            try
            {
              ColorBlend ib = lb.InterpolationColors;
              // A middle color is written only when the brush already has a blend of more than two
              // colors; the new blend keeps the old positions, and any exception from this is
              // ignored.
              if (ib != null && ib.Colors.Length > 2)
              {
                lb.InterpolationColors = new ColorBlend()
                {
                  Colors = new Color[]
                  {
                    ac[0],
                    c,
                    ac[1]
                  },
                  Positions = ib.Positions,
                };
              }
            }
            catch (Exception)
            { }
          }
          // The edited end colors are written back to the copy in every case, including after a
          // MidColor change.
          lb.LinearColors = ac;
          b = lb;
        }
        else if (b is PathGradientBrush)
        {
          // Path gradients are copied too; Color sets the center color.
          PathGradientBrush pb = (PathGradientBrush)CopyBrush(b);
          if (e.Part == CPropertyModifierPart.Color)
          {
            pb.CenterColor = c;
          }
          else if (e.Part == CPropertyModifierPart.ForeColor)
          {
            // ForeColor replaces the surround colors with one entry.
            pb.SurroundColors = new Color[] { c };
          }
          b = pb;
        }
        return b;
      }
      else if (newval is HatchStyle)
      {
        // A hatch style is applied only to an existing hatch brush, by rebuilding it with the same
        // colors; other brush kinds fall through and end with null.
        if (b is HatchBrush)
        {
          HatchBrush hb = (HatchBrush)b;
          if (e.Part == CPropertyModifierPart.HatchStyle)
            b = new HatchBrush((HatchStyle)newval, hb.ForegroundColor, hb.BackgroundColor);
          return b;
        }
      }
      // The remaining branches each match a value type and a part, set the matching brush property
      // on a shape or list group, and return its resulting brush.
      if (newval is CBrushStyle)
      {
        CBrushStyle bs = (CBrushStyle)newval;
        if (obj is CShape)
        {
          if (e.Part == CPropertyModifierPart.BrushStyle)
          {
            ((CShape)obj).BrushStyle = bs;
            return ((CShape)obj).Brush;
          }
        }
        if (obj is CListGroup)
        {
          if (e.Part == CPropertyModifierPart.BrushStyle)
          {
            ((CListGroup)obj).BrushStyle = bs;
            return ((CListGroup)obj).Brush;
          }
        }
      }
      if (newval is Brush)
      {
        Brush newb = (Brush)newval;
        if (obj is CShape)
        {
          if (e.Part == CPropertyModifierPart.All)
          {
            ((CShape)obj).Brush = newb;
            return ((CShape)obj).Brush;
          }
        }
        if (obj is CListGroup)
        {
          if (e.Part == CPropertyModifierPart.All)
          {
            ((CListGroup)obj).Brush = newb;
            return ((CListGroup)obj).Brush;
          }
        }
      }
      if (newval is float)
      {
        float f = (float)newval;
        if (obj is CShape)
        {
          if (e.Part == CPropertyModifierPart.MidFraction)
          {
            ((CShape)obj).BrushMidFraction = f;
            return ((CShape)obj).Brush;
          }
        }
        if (obj is CListGroup)
        {
          if (e.Part == CPropertyModifierPart.MidFraction)
          {
            ((CListGroup)obj).BrushMidFraction = f;
            return ((CListGroup)obj).Brush;
          }
        }
      }
      // EndPoint and FocusPoint both write BrushPoint, as GetBrushPart reads both from it.
      if (newval is PointF)
      {
        PointF pf = (PointF)newval;
        if (obj is CShape)
        {
          if (e.Part == CPropertyModifierPart.StartPoint)
          {
            ((CShape)obj).BrushStartPoint = pf;
            return ((CShape)obj).Brush;
          }
          if (e.Part == CPropertyModifierPart.EndPoint || e.Part == CPropertyModifierPart.FocusPoint)
          {
            ((CShape)obj).BrushPoint = pf;
            return ((CShape)obj).Brush;
          }
        }
        if (obj is CListGroup)
        {
          if (e.Part == CPropertyModifierPart.StartPoint)
          {
            ((CListGroup)obj).BrushStartPoint = pf;
            return ((CListGroup)obj).Brush;
          }
          if (e.Part == CPropertyModifierPart.EndPoint || e.Part == CPropertyModifierPart.FocusPoint)
          {
            ((CListGroup)obj).BrushPoint = pf;
            return ((CListGroup)obj).Brush;
          }
        }
      }
      if (newval is SizeF)
      {
        SizeF s = (SizeF)newval;
        if (obj is CShape)
        {
          if (e.Part == CPropertyModifierPart.FocusScales)
          {
            ((CShape)obj).BrushFocusScales = s;
            return ((CShape)obj).Brush;
          }
        }
        if (obj is CListGroup)
        {
          if (e.Part == CPropertyModifierPart.FocusScales)
          {
            ((CListGroup)obj).BrushFocusScales = s;
            return ((CListGroup)obj).Brush;
          }
        }
      }
      // Null when no value type, object type and part combination matched; the caller assigns this
      // result as the brush.
      return null;
    }

    /// <summary>Sets a part of a pen</summary>
    protected virtual Pen SetPenPart(Pen p, CPropertyModifierArgs e, object newval)
    {
      // The pen the caller passed is never changed: a missing pen starts as a new black pen, an
      // existing one is copied first.
      if (p == null)
        p = new Pen(Color.Black);
      else
        p = CopyPen(p);
      // newval must be a boxed float for Width, DashOffset and MiterLimit, and the matching enum
      // for DashStyle and LineJoin.
      switch (e.Part)
      {
        case CPropertyModifierPart.Color:
          p.Color = (Color)newval;
          break;

        case CPropertyModifierPart.Width:
          p.Width = (float)newval;
          break;

        case CPropertyModifierPart.DashOffset:
          p.DashOffset = (float)newval;
          break;

        case CPropertyModifierPart.DashStyle:
          p.DashStyle = (DashStyle)newval;
          break;

        case CPropertyModifierPart.LineJoin:
          p.LineJoin = (LineJoin)newval;
          break;

        case CPropertyModifierPart.MiterLimit:
          p.MiterLimit = (float)newval;
          break;

        // Any other part returns the copy unchanged.
        default:
          break;
      }
      return p;
    }
    #endregion

    #region Copy

    /// <summary>
    /// Returns a new brush of the same kind, or null for a null input or a brush kind not listed.
    /// </summary>
    private Brush CopyBrush(Brush b)
    {
      if (b == null) return null;

      // Solid and hatch brushes are rebuilt from their properties; gradients use Clone.
      if (b is SolidBrush)
      {
        SolidBrush sb = (SolidBrush)b;
        return new SolidBrush(sb.Color);
      }
      else if (b is HatchBrush)
      {
        HatchBrush hb = (HatchBrush)b;
        return new HatchBrush(hb.HatchStyle, hb.ForegroundColor, hb.BackgroundColor);
      }
      else if (b is LinearGradientBrush)
      {
        LinearGradientBrush lb = (LinearGradientBrush)b;
        return (Brush)lb.Clone();
      }
      else if (b is PathGradientBrush)
      {
        PathGradientBrush pb = (PathGradientBrush)b;
        return (Brush)pb.Clone();
      }
      else if (b is TextureBrush)
      {
        // A texture brush is rebuilt from its image and wrap mode only.
        TextureBrush tb = (TextureBrush)b;
        return new TextureBrush(tb.Image, tb.WrapMode);
      }
      return null;
    }

    private Pen CopyPen(Pen p)
    {
      if (p == null) return null;
      // The copy starts from the source color and width; the remaining settings are copied one by
      // one below.
      Pen newpen = new Pen(p.Color, p.Width);
      // Any exception while reading or copying the source brush is ignored, and the copy keeps the
      // brush from its color.
      try
      {
        newpen.Brush = CopyBrush(p.Brush);
      }
      catch
      {
      }
      // DashStyle is set before the pattern, and the pattern is copied only for Custom, since
      // assigning DashPattern switches a pen to the Custom style.
      newpen.DashStyle = p.DashStyle;
      if (newpen.DashStyle == DashStyle.Custom)
        newpen.DashPattern = p.DashPattern;
      newpen.Alignment = p.Alignment;
      newpen.DashOffset = p.DashOffset;
      newpen.DashCap = p.DashCap;
      newpen.EndCap = p.EndCap;
      newpen.StartCap = p.StartCap;
      newpen.LineJoin = p.LineJoin;
      newpen.MiterLimit = p.MiterLimit;
      // The compound array is copied only when the source pen has one.
      if (p.CompoundArray.Length > 0)
        newpen.CompoundArray = p.CompoundArray;
      return newpen;
    }

    #endregion
  }
}
