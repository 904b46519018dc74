#pragma warning disable 414, 3021

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace Node {
//' The CViewToolDragging tool handles dragging the selected objects.
[Serializable()]
public class CToolDragging : CTool {

public CToolDragging(CView v) : base(v) {
}

#region Properties

/// <summary>
/// Proxy objects (an invisible CDragRectangle plus a CDragImage) added to the view's default layer
/// while copying or while not dragging in realtime; null otherwise.
/// </summary>
[NonSerialized]
private CSelection myDragSelection;
public CSelection DragSelection {
    get {return myDragSelection;}
    set {myDragSelection = value;}
}

/// <summary>
/// Holds CurrentObject as it was when the proxies were made; ClearDragSelection puts it back into
/// CurrentObject, and the finish step measures the drop offset from its position.
/// </summary>
[NonSerialized]
private CObject myDragSelectionOrigObj;
public CObject DragSelectionOriginalObject {
    get {return myDragSelectionOrigObj;}
    set {myDragSelectionOrigObj = value;}
}

/// <summary>
/// Objects that are really moved or copied, computed lazily by DoDragging and reset to null by
/// Stop.
/// </summary>
[NonSerialized]
private CSelection myEffectiveSelection;
public CSelection EffectiveSelection {
    get {return myEffectiveSelection;}
}
/// <summary>
/// When true, a copy drop recomputes the effective selection using copy permissions and copies that
/// instead of the plain Selection.
/// </summary>
private bool myCopiesEffectiveSelection = false;
public virtual bool CopiesEffectiveSelection {
  get { return myCopiesEffectiveSelection; }
  set { myCopiesEffectiveSelection = value; }
}

/// <summary>
/// When true, ComputeEffectiveSelection also adds links whose far end is unconnected or is itself
/// being dragged.
/// </summary>
private bool myEffectiveSelectionIncludesLinks = true;
public virtual bool EffectiveSelectionIncludesLinks {
  get { return myEffectiveSelectionIncludesLinks; }
  set { myEffectiveSelectionIncludesLinks = value; }
}
private bool myHidesSelectionHandles = true;
public virtual bool HidesSelectionHandles {
  get { return myHidesSelectionHandles; }
  set { myHidesSelectionHandles = value; }
}

/// <summary>
/// Stop sets this back to true, so clearing it affects only one drag.
/// </summary>
private bool mySelectsWhenStarts = true;
public bool SelectsWhenStarts {
    get {return mySelectsWhenStarts;}
    set {mySelectsWhenStarts = value;}
}
/// <summary>
/// Set only when Start actually removed the handles, so Stop restores them only in that case.
/// </summary>
[NonSerialized]
private bool mySelectionHidden = false;

/// <summary>
/// Click point minus CurrentObject.Position at start; subtracting it keeps the grabbed point under
/// the cursor. Example: click (110,60) on an object at (100,50) gives (10,10); with the cursor at
/// (130,90), rel is (30,40) and the move offset is (20,30).
/// </summary>
[NonSerialized]
private SizeF myMoveOffset;
public SizeF MoveOffset {
    get {return myMoveOffset;}
    set {myMoveOffset = value;}
}

/// <summary>
/// Object last found under the pointer, so DoMouseOver raises enter/leave only when it changes.
/// </summary>
[NonSerialized]
private CObject myLastObject = null;

#endregion

#region Start/Stop

//' Don't bother making a Dragging tool if we're going to ignore it.
public override bool CanStart() {
  if (View.RunMode)
    return false;
  if (!View.CanMoveObjects() && !View.CanCopyObjects() && !View.AllowDragOut)
    return false;
  // Don't allow them to drag out by the context button
  if (LastInput.IsContextButton)
    return false;
  // If they click and then move toward the other, we want a drag to start
  if (!IsBeyondDragSize())
    return false;
  // Requires a pickable object under the first press point that can be moved or copied, not just
  // any click that passed the drag-size threshold.
  CObject obj = View.PickObject(true, false, FirstInput.DocPoint, true);
    // Make sure it's draggable
  if (obj == null || (!obj.CanMove() && !obj.CanCopy()))
    return false;
  return true;
}

public override void Start() {
    if (SelectsWhenStarts) {
      // When nothing is under the press point, Start returns before any transaction is opened.
      CurrentObject = View.PickObject(true, false, FirstInput.DocPoint, true);
      if (CurrentObject == null)
          return;
      // The offset between the object positio and the point they clicked on
      MoveOffset = SubtractPoints(FirstInput.DocPoint, CurrentObject.Position);
    }
    StartTransaction();
    // The grabbed object may not be selected yet: Shift or Control adds it, otherwise it replaces
    // the selection.
    if (SelectsWhenStarts && !Selection.Contains(CurrentObject)) { // we may have jumped to an object
        if (FirstInput.Shift || FirstInput.Control)
            Selection.Add(CurrentObject);
        else
            Selection.Select(CurrentObject);
    }
    // Routing is suspended while objects move live without realtime routing; Stop clears the flag
    // and runs the delayed routing.
    if (!View.DragRoutesRealtime && View.DragsRealtime)
        View.Document.SuspendsRouting = true;
    if (HidesSelectionHandles) {
        mySelectionHidden = true;
        Selection.RemoveAllSelectionHandles();
    }
    // myModalDropped is reset here and set by DoMouseUp, so the finally block can tell a completed
    // drop, which just stops the tool, from anything else, which is cancelled and puts the objects
    // back.
    if (View.AllowDragOut) {
        myModalDropped = false;
        try {
            // set the selection's offset to represent the point we grabbed it from
            if (Selection.Primary != null) {
                // The hot spot is the grab point relative to the primary object; the finally block
                // resets it to zero.
                SizeF offset = SubtractPoints(LastInput.DocPoint, Selection.Primary.Position);
                Selection.HotSpot = offset;
            }
            DoDragDrop(Selection, DragDropEffects.All);
        } catch (System.Security.VerificationException e) {
            CObject.Trace("CViewToolDragging Start: " + e.ToString());
        } catch (System.Security.SecurityException e) {
            CObject.Trace("CViewToolDragging Start: " + e.ToString());
        } finally {            // get these things done anyway
            if (!myModalDropped) {
                DoCancelMouse();
            } else {
                StopTool();
            }
            Selection.HotSpot = new SizeF(0, 0);
        }
    }
    return;
}

/// <summary>
/// Overridable hook that hands the selection collection to the view's drag-drop call.
/// </summary>
public virtual void DoDragDrop(ICollection coll, DragDropEffects allow) {
  View.DoDragDrop(coll, allow);
}

public override void Stop() {
    // Delayed routing runs only when a TransactionResult was set, so a cancelled drag, which nulls
    // it, skips the routing.
    View.Document.SuspendsRouting = false;
    if (!View.DragRoutesRealtime && View.DragsRealtime && TransactionResult != null)
        View.Document.DoDelayedRouting(EffectiveSelection);
    View.StopAutoScroll();
    if (mySelectionHidden) {
        mySelectionHidden = false;
        Selection.AddAllSelectionHandles();
    }
    // Must run before CurrentObject is cleared, because ClearDragSelection restores CurrentObject
    // from the original object.
    ClearDragSelection();
    myEffectiveSelection = null;
    MoveOffset = new SizeF(0.0f, 0.0f);
    CurrentObject = null;
    SelectsWhenStarts = true;
    StopTransaction();
}
#endregion

#region Events

/// <summary>
/// The drag effect becomes Copy when Control is held and copying is allowed, Move when moving is
/// allowed (left unchanged if the view pretends an internal drag), and None otherwise.
/// </summary>
public override void DoMouseMove() {
    DragEventArgs dragEvent = LastInput.DragEventArgs;
    if (dragEvent != null) {
        if (MustBeCopying() && MayBeCopying()) {
          dragEvent.Effect = DragDropEffects.Copy;
        } else if (MayBeMoving()) {
          if (!View.PretendsInternalDrag)
            dragEvent.Effect = DragDropEffects.Move;
        } else {
          dragEvent.Effect = DragDropEffects.None;
        }
    }
    LastInput.InputState = CInputState.Continue;
    // The view may reject dropping at this point, which overrides any effect chosen above.
    if (dragEvent != null &&View.DoSelectionDropReject(LastInput))
        dragEvent.Effect = DragDropEffects.None;
    DoDragging(CInputState.Continue);
    DoMouseOver(LastInput);
    View.DoAutoScroll(LastInput.ViewPoint);
}

/// <summary>
/// Picks while excluding the selection, so the object found is the one beneath the dragged items.
/// </summary>
public virtual void DoMouseOver(CInputEventArgs evt) {
  CObject oldObj = myLastObject;
  CObject newObj = View.PickObjectExcluding(true, false,
    evt.DocPoint, false, Selection);
  if (oldObj != newObj) {
      myLastObject = newObj;
      View.DoObjectEnterLeave(oldObj, newObj, evt);
  }
}
[NonSerialized]
private bool myModalDropped = false;

/// <summary>
/// Marks the modal drag as dropped before anything else, so the finally block in Start stops rather
/// than cancels.
/// </summary>
public override void DoMouseUp() {
    myModalDropped = true;
    // Signal the InputState
    LastInput.InputState = CInputState.Finish;
    if (View.DoSelectionDropReject(LastInput)) {
        DoCancelMouse();
        // Delete the drag selection if it was externally dropped
        DragEventArgs dragEvent = LastInput.DragEventArgs;
        // When the view drops external drags on enter and this drop was not internal, the rejected
        // selection is deleted.
        if ((dragEvent != null) && View.ExternalDragDropsOnEnter && !View.IsInternalDragDrop(dragEvent)) {
            View.DeleteSelection(View.Selection);
        }
    } else {
        bool copying = MustBeCopying() && MayBeCopying();
        bool moving = MayBeMoving();
        DoDragging(CInputState.Finish);
        View.DoSelectionDropped(LastInput);
        // The TransactionResult string names the committed action; if the drop is neither a copy
        // nor a move, it is cancelled instead.
        if (copying) {
            TransactionResult = "Copy Selection";
            View.RaiseSelectionCopied();
            StopTool();
        } else if (moving) {
            TransactionResult = "Move Selection";
            View.RaiseSelectionMoved();
            StopTool();
        } else {
          DoCancelMouse();
        }    
        DoMouseOver(LastInput);
    }
}

/// <summary>
/// When the real objects were moved live (no proxies exist), they are moved back to where they
/// started. Example: start position (100,50), click (110,60), MoveOffset (10,10); now at (130,80),
/// so offset = (100,50) - (130,80) = (-30,-30).
/// </summary>
public override void DoCancelMouse() {
    if (CurrentObject != null && DragSelection == null) {
        SizeF offset = SubtractPoints(SubtractPoints(FirstInput.DocPoint, MoveOffset), CurrentObject.Position);
        if (offset.Width != 0.0f || offset.Height != 0.0f)
            View.MoveSelection(EffectiveSelection != null ? EffectiveSelection : Selection,
                offset, false, false);
    }
    // A null TransactionResult marks the drag as cancelled for Stop.
    TransactionResult = null;
    StopTool();
}

#endregion

/// <summary>
/// All of these are required: the drag data allows Copy, the view allows both insertion and
/// copying, and at least one selected object can be copied; an empty selection gives false.
/// </summary>
public virtual bool MayBeCopying() {
  DragEventArgs evt = LastInput.DragEventArgs;
  if (evt != null && (evt.AllowedEffect & DragDropEffects.Copy) != DragDropEffects.Copy)
    return false;
  if (!View.CanInsertObjects())  // copying may insert copies
    return false;
  if (!View.CanCopyObjects())
    return false;
  foreach (CObject obj in Selection) {
    if (obj.CanCopy())
      return true;
  }
  return false;
}

/// <summary>
/// Needs Control held, unless the drag data excludes the Copy effect.
/// </summary>
public virtual bool MustBeCopying() {
  DragEventArgs evt = LastInput.DragEventArgs;
  return (evt == null || (evt.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy) && LastInput.Control;
}

/// <summary>
/// PretendsInternalDrag lets moving proceed even when the drag data excludes the Move effect.
/// </summary>
public virtual bool MayBeMoving() {
    DragEventArgs dragEvent = LastInput.DragEventArgs;
    if (dragEvent != null && (dragEvent.AllowedEffect & DragDropEffects.Move) != DragDropEffects.Move && !View.PretendsInternalDrag)
      return false;
    if (!View.CanMoveObjects())
      return false;
    foreach (CObject obj in Selection) {
      if (obj.CanMove())
        return true;
    }
    return false;
}

/// <summary>
/// Needs Shift held, with the Move effect allowed or an internal drag pretended.
/// </summary>
public virtual bool MustBeMoving() {
  DragEventArgs evt = LastInput.DragEventArgs;
  return (evt == null || (evt.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move || View.PretendsInternalDrag) && LastInput.Shift;
}

public virtual void DoDragging(CInputState evttype) {
  if (CurrentObject == null)
    return;
    // Offset moves CurrentObject so its position trails the cursor by MoveOffset.
    SizeF rel = SubtractPoints(LastInput.DocPoint, CurrentObject.Position);
    SizeF offset = new SizeF(rel.Width - MoveOffset.Width, rel.Height - MoveOffset.Height);
    bool copying = MayBeCopying() && MustBeCopying();
    bool moving = MayBeMoving();
  DragEventArgs dragEvent = LastInput.DragEventArgs;
  // External drags never produce copies.
  if (dragEvent != null && !View.IsInternalDragDrop(dragEvent)) // only internal dragdrops inserts copies
    copying = false;
    // The effective selection is built once per drag, using move permissions unless copying.
    if (EffectiveSelection == null)
        myEffectiveSelection = ComputeEffectiveSelection(Selection, !copying);
    if (evttype != CInputState.Finish) {  // continuous
        CSelection selToMove = null;
        // Proxies move when copying or when dragging is not realtime; real objects move only for a
        // realtime move; otherwise nothing moves.
        if (copying || !View.DragsRealtime) {
            MakeDragSelection();
            selToMove = DragSelection;
        } else if (moving) {
            ClearDragSelection();
            selToMove = EffectiveSelection;
        }
        if (selToMove != null) {
            // Only the first movable non-link object is snapped; the whole set then shifts by that
            // snapped delta so relative positions hold. Example: location (10,10), offset (7,3),
            // snap to (20,10) gives offset2 (10,0).
            CObject usefulObj = null;
            // Find the first non-link, moveable object
            foreach (CObject o in selToMove) {
                if (!(o is ILink) && o.CanMove()) {
                    usefulObj = o;
                    break;
                }
            }
            SizeF offset2 = offset;
            if (usefulObj != null) {
                PointF oldLoc = usefulObj.Location;
                PointF newLoc = new PointF(oldLoc.X + offset.Width, oldLoc.Y + offset.Height);
                newLoc = View.SnapPoint(newLoc, usefulObj);
                offset2.Width = newLoc.X - oldLoc.X;
                offset2.Height = newLoc.Y - oldLoc.Y;
            }
            View.MoveSelection(selToMove, offset2, false, false);
        }
    } else {  // finishing
        SizeF off = offset;
        // The proxies are removed before the real objects change; off is how far CurrentObject has
        // moved from the object recorded when the proxies were made.
        if (DragSelection != null) {  // drag selection was in effect
            off = SubtractPoints(CurrentObject.Position, DragSelectionOriginalObject.Position);
            ClearDragSelection();
        }
        // A copy that would land with its top or left below zero has that component of the offset
        // set to zero. Example: top 20 with off.Height -30 becomes 0.
        if (copying) {
          RectangleF rect = Selection.GetSelectionRectF();
          if ((rect.Top + off.Height) < 0)
            off.Height = 0;
          if ((rect.Left + off.Width) < 0)
            off.Width = 0;
            if (CopiesEffectiveSelection) {
                myEffectiveSelection = ComputeEffectiveSelection(Selection, false);
                View.CopySelection(EffectiveSelection, off, true);
            } else
                View.CopySelection(Selection, off, true);
        } else if (moving) {
            if (EffectiveSelection == null)
                myEffectiveSelection = ComputeEffectiveSelection(Selection, true);
            View.MoveSelection(EffectiveSelection, off, true, false);
        }
    }
}

/// <summary>
/// Maps each object to its DraggingObject, keeps those with move or copy permission, skips any
/// already included directly or through an ancestor, and remembers the non-top-level ones.
/// </summary>
public virtual CSelection ComputeEffectiveSelection(ICollection coll, bool move) {
    Dictionary<CObject,bool> draggeds = new Dictionary<CObject,bool>();
    CCollection withchildren = null;
    CSelection eff = new CSelection(null);
    foreach (CObject o in coll) {
        CObject obj = o.DraggingObject;
        if (obj != null && (move ? obj.CanMove() : obj.CanCopy()) && !alreadyDragged(draggeds, obj)) {
            draggeds[obj] = true;
            if (!obj.IsTopLevel) {
        if (withchildren == null)
          withchildren = new CCollection();
                withchildren.Add(obj);
            }
            eff.Add(obj);
        }
    }
    if (EffectiveSelectionIncludesLinks) {
        // A snapshot is needed because links are added to eff inside the loop.
        CObject[] array = eff.CopyArray();   // avoid collection modification inside foreach
        for (int i = 0; i < array.Length; i++) {
            CObject o = array[i];
            if (o is INode) {
                INode node = (INode)o;
                foreach (ILink link in node.DestinationLinks) {
                    // An incoming link joins only if its source end is unconnected or is already
                    // being dragged (directly or via a parent).
                    if (!alreadyDragged(draggeds, link.CObject) &&(link.ToPort == null || alreadyDragged(draggeds, link.ToPort.CObject))) {
                        draggeds[link.CObject] = true;
                        eff.Add(link.CObject);
                    }
                }
                foreach (ILink link in node.SourceLinks) {
                    if (!alreadyDragged(draggeds, link.CObject) && (link.FromPort == null || alreadyDragged(draggeds, link.FromPort.CObject))) {
                        draggeds[link.CObject] = true;
                        eff.Add(link.CObject);
                    }
                }
            }
        }
    }
    // Removes non-top-level objects whose group is also present, so each moves once through its
    // group; this covers children added before their group.
    if (withchildren != null) {
    CCollection children = null;
    foreach (CObject o in eff) {
      CObject obj = o.DraggingObject;
      if (obj is CGroup) {
        foreach (CObject child in withchildren) {
          if (child.IsChildOf(obj)) {
            if (children == null)
              children = new CCollection();
            children.Add(child);
          }
        }
      }
    }
    if (children != null) {
      foreach (CObject o in children) {
        eff.Remove(o);
      }
    }
    }
    return eff;
}

/// <summary>
/// Walks the Parent chain, so an object counts as dragged if it or any ancestor is in the
/// dictionary.
/// </summary>
private bool alreadyDragged(Dictionary<CObject,bool> draggeds, CObject o) {
  CObject obj = o;
  while (obj != null) {
    if (draggeds.ContainsKey(obj)) {
      return true;
    }
    obj = obj.Parent;
  }
  return false;
}

public virtual CSelection CreateDragSelection() {
  // create a drag selection containing visuals for everything in Selection
  CSelection result = new CSelection(null);
    // Offset converts the Position reference point to the Location reference point, used by both
    // proxies.
    PointF origPos = CurrentObject.Position;
    PointF origLoc = CurrentObject.Location;
    SizeF offset = SubtractPoints(origLoc, origPos);
    CDragRectangle rect = new CDragRectangle();
    rect.Bounds = CurrentObject.Bounds;
    rect.Offset = offset;
    rect.Visible = false;
    View.Layers.Default.Add(rect);
    result.Add(rect);
    // first get all the objects in a sorted geometrical order
  CCollection coll = new CCollection(); // even if we remove links, might be copy of groups
    coll.InternalChecksForDuplicates = false;
  if (EffectiveSelection != null)
    foreach (CObject obj in EffectiveSelection) {
      coll.Add(obj.DraggingObject);
    }
  else
    foreach (CObject obj in Selection) {
      coll.Add(obj.DraggingObject);
    }
  View.Document.Layers.SortByZOrder(coll);
  RectangleF coordsbounds = CDocument.ComputeBounds(coll, View);
  // 1e21 is a sentinel; if the collection is empty, it stays and the image uses the plain offset.
  float objtop = 1e21f;
  float objleft = 1e21f;
  foreach (CObject obj in coll) {
    if (obj.Top < objtop)
      objtop = obj.Top;
    if (obj.Left < objleft)
      objleft = obj.Left;
  }
  // Bitmap size is capped at 2000 pixels per side. Example: width 5000 at scale 1 gives scale 0.4,
  // making 2000 pixels.
  float scale = View.WorldScale.Width;
  // limit the size of the images returned from GetBitmapFromCollection since memory is limited
  if (coordsbounds.Width * scale > 2000 || coordsbounds.Height * scale > 2000) {
    scale *= Math.Min(2000 / (coordsbounds.Width * scale), 2000 / (coordsbounds.Height * scale));
  }
    // now get some bitmap representing them
  Bitmap map = View.GetBitmapFromCollection(coll, coordsbounds, scale, false);
  CDragImage image = new CDragImage();
  image.Image = map;
  // Dividing the pixel size by scale gives the image's bounds in document units.
  image.Bounds = new RectangleF(coordsbounds.X, coordsbounds.Y, map.Width / scale, map.Height / scale);
    if (objtop < 1e21f && objleft < 1e21f) {
        image.Offset = new SizeF(objleft - coordsbounds.X + offset.Width,
            objtop - coordsbounds.Y + offset.Height);
    } else {
        image.Offset = offset;
    }
  View.Layers.Default.Add(image);
  result.Add(image);
  return result;
}

/// <summary>
/// Builds the proxies only once per drag; an empty result leaves no drag selection.
/// </summary>
public virtual void MakeDragSelection() {
    // if we've never created it, add to document and the view
    if (DragSelection == null) {
        DragSelectionOriginalObject = CurrentObject;
        DragSelection = CreateDragSelection();
        if (DragSelection == null || DragSelection.IsEmpty) {
            DragSelectionOriginalObject = null;
            DragSelection = null;
            return;
        }
        // move it under the cursor where the selection was
        SizeF offset = SubtractPoints(SubtractPoints(FirstInput.DocPoint, MoveOffset),
            DragSelectionOriginalObject.Position);
        // Moves the real objects back to their starting place, using the same formula as
        // DoCancelMouse, in case they were moved live before the proxies appeared.
        if (offset.Width != 0.0f || offset.Height != 0.0f)
            View.MoveSelection(EffectiveSelection != null ? EffectiveSelection : Selection,
                offset, false, false);
    // if the originally dragged object is not displayed in this view,
    // we want to move around the drag selection's primary object instead
    if (CurrentObject.View != View)
      CurrentObject = DragSelection.Primary;
    }
}

/// <summary>
/// Removes every proxy and restores CurrentObject to the object dragged before the proxies were
/// made.
/// </summary>
public virtual void ClearDragSelection() {
    // remove the drag selection from the document and view
    if (DragSelection != null) {
        foreach (CObject obj in DragSelection)
            obj.Remove();
        DragSelection = null;
        CurrentObject = DragSelectionOriginalObject;
    DragSelectionOriginalObject = null;
    }
}
}
}
