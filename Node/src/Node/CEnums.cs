using System;
using System.Drawing;
using System.Windows.Forms;

namespace Node {
  /// <summary>
  /// Spots are int constants naming a point of an object's bounds; the four side middles double
  /// as the ids of the side resize handles (Top and Right up to 64, Bottom and Left above it).
  /// </summary>
  public sealed class Spot {
    private Spot() {}
    public const int NoSpot = 0;
    public const int Center = 1;
    public const int Middle = Center;
    public const int TopLeft = 2;
    public const int TopRight = 4;
    public const int BottomRight = 8;
    public const int BottomLeft = 16;
    public const int Top = 32;
    public const int Right = 64;
    public const int MiddleRight = Right;
    public const int Bottom = 128;
    public const int Left = 256;
    public const int MiddleLeft = Left;
  }

  /// <summary>The four side spots, as an enum; the values are those of Spot.</summary>
  public enum lbeSpot { Top = Spot.Top, Right = Spot.Right, Bottom = Spot.Bottom, Left = Spot.Left }

  /// <summary>Side of a node a port sits on; the values are UnitNodePort's side codes.</summary>
  public enum lbeWhichSide {
    LeftSide = 0, RightSide = 1, TopSide = 2, BottomSide = 3,
    Left = LeftSide, Right = RightSide, Top = TopSide, Bottom = BottomSide,
    _LEFT = LeftSide, _RIGHT = RightSide, _TOP = TopSide, _BOTTOM = BottomSide,
    eFrom_Left = LeftSide, eFrom_Right = RightSide, eFrom_Top = TopSide, eFrom_Bottom = BottomSide
  }

  public enum CInputState { Start, Continue, Finish, Cancel }
  public enum CPortStyle { None, Object }
  public enum CStrokeStyle { Line, Bezier }
  public enum CLinkAdjustingStyle { Calculate, Scale, Stretch, End }
  public enum CFigure { None, Rectangle, Circle }
  public enum CSubGraphState { Expanded, Collapsed, Expanding, Collapsing }
  public enum CViewScrollBarVisibility { IfNeeded, Show, Hide }
  public enum CViewSheetStyle { None, Sheet }
  public enum CViewSnapStyle { None, Grid, NoSnapToGrid = None, GridSnap = Grid }
  public enum CViewGridStyle { None, Lines, Pixel }
  [Flags]
  public enum CViewDisableKeys { None = 0, ArrowMove = 1, Delete = 2, Clipboard = 4, Undo = 8, SelectAll = 16 }
  [Flags]
  public enum CPickInRectangleStyle {
    FullTouch = 0, IncludeBounds = 1, StyleMask = 3, PickLinks = 4, IncludeInnerAttachedLinks = 8,
    SelectableOnlyIntersectsBounds = 16
  }
  /// <summary>How UnitNode spreads its ports along a side.</summary>
  public enum NodePortLayoutMode { DistanceFixed, ByLine, Direct }
  /// <summary>What UnitNode.AutoAdjustSize changes after the port counts change.</summary>
  public enum lbeAdjustSizeOption { None, Width, Height, Both }
  public enum NodeLabelPositon { RightBottom, Middle, Bottom, RIGHT = RightBottom, BOTTOM = Bottom }
  public enum lbeTextVerticalAlignment { Center, Top, Bottom, TOP = Top, BOTTOM = Bottom }

  #region Event args and delegates
  /// <summary>One mouse, key or drag input, in view and document coordinates.</summary>
  [Serializable]
  public class CInputEventArgs : EventArgs {
    public CInputEventArgs() {}
    public CInputEventArgs(CInputEventArgs e) {
      ViewPoint = e.ViewPoint; DocPoint = e.DocPoint; Buttons = e.Buttons; Modifiers = e.Modifiers;
      Key = e.Key; Delta = e.Delta; DoubleClick = e.DoubleClick; InputState = e.InputState;
      MouseEventArgs = e.MouseEventArgs; DragEventArgs = e.DragEventArgs;
    }
    public Point ViewPoint;
    public PointF DocPoint;
    public MouseButtons Buttons;
    public Keys Modifiers;
    public Keys Key;
    public int Delta;
    public bool DoubleClick;
    public CInputState InputState;
    [NonSerialized] public MouseEventArgs MouseEventArgs;
    [NonSerialized] public DragEventArgs DragEventArgs;
    public bool Shift { get { return (Modifiers & Keys.Shift) != 0; } }
    public bool Control { get { return (Modifiers & Keys.Control) != 0; } }
    public bool Alt { get { return (Modifiers & Keys.Alt) != 0; } }
    public bool IsContextButton { get { return Buttons == MouseButtons.Right; } }
  }

  /// <summary>
  /// One change of a document object or of the document; it keeps old and new values so the
  /// document can undo and redo it through CObject.ChangeValue.
  /// </summary>
  [Serializable]
  public class CChangedEventArgs : EventArgs {
    public int Hint, SubHint, OldInt, NewInt;
    public object OldValue, NewValue;
    public RectangleF OldRect, NewRect;
    public CObject CObject;
    public CDocument Document;
    public bool IsBeforeChanging;
    public CObject Object { get { return CObject; } }
    public object GetValue(bool undo) { return undo ? OldValue : NewValue; }
    public int GetInt(bool undo) { return undo ? OldInt : NewInt; }
    public float GetFloat(bool undo) { return undo ? OldRect.X : NewRect.X; }
    public SizeF GetSize(bool undo) { return undo ? OldRect.Size : NewRect.Size; }
    public PointF GetPoint(bool undo) { return undo ? OldRect.Location : NewRect.Location; }
    public RectangleF GetRect(bool undo) { return undo ? OldRect : NewRect; }
  }

  public class CSelectionEventArgs : EventArgs {
    public CSelectionEventArgs(CObject obj) { CObject = obj; }
    public CObject CObject;
  }

  public class CObjectEventArgs : CInputEventArgs {
    public CObjectEventArgs(CObject obj, CInputEventArgs e) : base(e) { CObject = obj; }
    public CObject CObject;
  }

  public class CObjectEnterLeaveEventArgs : EventArgs {
    public CObjectEnterLeaveEventArgs(CObject from, CObject to, CInputEventArgs e) { From = from; To = to; Input = e; }
    public CObject From, To;
    public CInputEventArgs Input;
  }

  /// <summary>A link end the user dropped on no valid port: the link and the ports it had.</summary>
  public class CNoRelinkEventArgs : EventArgs {
    public CNoRelinkEventArgs(ILink link, IPort from, IPort to) { Link = link; FromPort = from; ToPort = to; }
    public ILink Link;
    public IPort FromPort, ToPort;
    public bool Cancel;
  }

  /// <summary>
  /// Asks whether a signal passes from the input link (entering a node at port InputLinkIndex) to
  /// the output link (leaving at OutputLinkIndex); ToRight tells the direction of the search.
  /// </summary>
  public class CCheckingSignalArgs : EventArgs {
    public CCheckingSignalArgs(ILink inputLink, int inputLinkIndex, ILink outputLink, int outputLinkIndex, bool toRight) {
      InputLink = inputLink; InputLinkIndex = inputLinkIndex; OutputLink = outputLink; OutputLinkIndex = outputLinkIndex; ToRight = toRight;
    }
    public ILink InputLink { get; private set; }
    public int InputLinkIndex { get; private set; }
    public ILink OutputLink { get; private set; }
    public int OutputLinkIndex { get; private set; }
    public bool ToRight { get; private set; }
    public bool Cancel { get; set; }
  }

  public delegate void CInputEventHandler(object sender, CInputEventArgs e);
  public delegate void CObjectEventHandler(object sender, CObjectEventArgs e);
  public delegate void CObjectEnterLeaveEventHandler(object sender, CObjectEnterLeaveEventArgs e);
  public delegate void CSelectionEventHandler(object sender, CSelectionEventArgs e);
  public delegate void CChangedEventHandler(object sender, CChangedEventArgs e);
  public delegate void CAddingObjectEventHandler(object sender, CAddingObjectEventArgs e);
  public delegate void CNoRelinkingEventHandler(CView sender, CNoRelinkEventArgs e);
  public delegate void CNoRelinkedEventHandler(CView sender, CNoRelinkEventArgs e);
  public delegate void CGetToolTipHandler(object sender, CGetToolTipArgs e);
  public delegate void CFileDragDroppedHandler(object sender, CFileDragDroppedArgs e);
  #endregion
}

namespace Node {
  /// <summary>How a view marks the signal paths of its links.</summary>
  public enum PersistentSignalPathIdentMode {
    Off, Normal, Locked, OnlyShowCurrentSelection, ShowAll, Invisible,
    None = Off, On = Normal, Auto = OnlyShowCurrentSelection, Manual = ShowAll, KeepID = Invisible
  }
}
