using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Node {
  /// <summary>An extra text on a unit node, placed at one of the NodeLabelPositon places.</summary>
  [Serializable]
  public class UnitNodeLabel : CText {
    private NodeLabelPositon myPosition;
    public UnitNodeLabel() { Selectable = false; Alignment = Spot.Center; }
    public NodeLabelPositon LabelPosition { get { return myPosition; } set { myPosition = value; } }
  }

  /// <summary>
  /// A node drawn as a box (the Icon, also its Shape) with its name (Label) inside and ports on
  /// its four sides. The port counts can change; the box then grows to hold the ports.
  /// </summary>
  [Serializable]
  public class UnitNode : CNode {
    public const float PortSpacing = 20, GroupGap = 10, PortSize = 10;
    private static float myFontScale = 1;
    public static float FontScale { get { return myFontScale; } set { myFontScale = value; } }

    private CShape myIcon;
    private CText myLabel;
    private List<UnitNodePort> myLeft = new List<UnitNodePort>(), myRight = new List<UnitNodePort>(),
      myTop = new List<UnitNodePort>(), myBottom = new List<UnitNodePort>();
    private List<UnitNodeLabel> myLabels = new List<UnitNodeLabel>();
    private int[][] myGroups = new int[4][];
    private NodePortLayoutMode myLayoutMode = CViewGlobalVars.gNodePortLayoutMode;
    private SizeF myMinimumIconSize = new SizeF(60, 40);
    private Color myPortColor = Color.White;
    private float myLeftSpacing = 2, myRightSpacing = 2;
    [NonSerialized] private bool myLayingOut;

    public UnitNode() { Resizable = false; }

    /// <summary>Builds the box, the name and the ports; ports are named 1, 2, ... per side.</summary>
    public virtual void Initialize(string text, int nLeft, int nRight, int nTop, int nBottom) {
      Initializing = true;
      if (myIcon == null) {
        myIcon = new CRectangle();
        myIcon.Pen = new Pen(Color.Black, 1);
        myIcon.BrushColor = Color.LightYellow;
        myIcon.Selectable = false;
        myIcon.Bounds = new RectangleF(Position, myMinimumIconSize);
        Add(myIcon);
      }
      if (myLabel == null) {
        myLabel = new CText();
        myLabel.Selectable = false;
        myLabel.Alignment = Spot.Center;
        myLabel.FontSize = CText.DefaultFontSize * FontScale;
        Add(myLabel);
      }
      myLabel.Text = text ?? "";
      SetCount(myLeft, UnitNodePort.LeftSide, nLeft);
      SetCount(myRight, UnitNodePort.RightSide, nRight);
      SetCount(myTop, UnitNodePort.TopSide, nTop);
      SetCount(myBottom, UnitNodePort.BottomSide, nBottom);
      Initializing = false;
      myLabel.UpdateSize();
      FitIcon(lbeAdjustSizeOption.Both);
      LayoutChildren(null);
      InvalidBounds = true;
    }

    #region Parts
    public CObject Icon { get { return myIcon; } }
    public CShape Shape { get { return myIcon; } }
    public CText Label { get { return myLabel; } }
    public string Text { get { return myLabel != null ? myLabel.Text : ""; } set { if (myLabel != null) myLabel.Text = value; } }

    public List<UnitNodePort> LeftPorts { get { return myLeft; } }
    public List<UnitNodePort> RightPorts { get { return myRight; } }
    public List<UnitNodePort> TopPorts { get { return myTop; } }
    public List<UnitNodePort> BottomPorts { get { return myBottom; } }
    public int LeftPortsCount { get { return myLeft.Count; } set { SetCount(myLeft, UnitNodePort.LeftSide, value); } }
    public int RightPortsCount { get { return myRight.Count; } set { SetCount(myRight, UnitNodePort.RightSide, value); } }
    public int TopPortsCount { get { return myTop.Count; } set { SetCount(myTop, UnitNodePort.TopSide, value); } }
    public int BottomPortsCount { get { return myBottom.Count; } set { SetCount(myBottom, UnitNodePort.BottomSide, value); } }
    public UnitNodePort GetRightPort(int i) { return i >= 0 && i < myRight.Count ? myRight[i] : null; }
    public float LeftPortsLabelSpacing { get { return myLeftSpacing; } set { myLeftSpacing = value; } }
    public float RightPortsLabelSpacing { get { return myRightSpacing; } set { myRightSpacing = value; } }
    public NodePortLayoutMode NodePortLayoutMode { get { return myLayoutMode; } set { myLayoutMode = value; LayoutChildren(null); } }
    /// <summary>A room combiner is the node whose ports are laid out in groups.</summary>
    public bool IsRoomCombiner { get { return myLayoutMode != NodePortLayoutMode.DistanceFixed; } }
    public SizeF MinimumIconSize { get { return myMinimumIconSize; } set { myMinimumIconSize = value; } }

    /// <summary>The colour of every port's circle.</summary>
    public Color PortColor {
      get { return myPortColor; }
      set { myPortColor = value; foreach (List<UnitNodePort> side in Sides()) foreach (UnitNodePort p in side) p.PortColor = value; }
    }

    private IEnumerable<List<UnitNodePort>> Sides() { yield return myLeft; yield return myRight; yield return myTop; yield return myBottom; }

    /// <summary>Adds or removes ports at the end of a side; a removed port takes its links along.</summary>
    private void SetCount(List<UnitNodePort> side, int whichSide, int count) {
      count = Math.Max(0, count);
      while (side.Count > count) {
        UnitNodePort p = side[side.Count - 1];
        side.RemoveAt(side.Count - 1);
        p.ClearLinks();
        p.Label = null;
        Remove(p);
      }
      while (side.Count < count) {
        UnitNodePort p = new UnitNodePort(whichSide);
        p.Initializing = true;
        p.SideIndex = side.Count;
        p.PortColor = myPortColor;
        p.Name = (side.Count + 1).ToString();
        side.Add(p);
        Add(p);
        UnitNodePortLabel label = new UnitNodePortLabel();
        label.Text = p.Name;
        p.Label = label;
        p.Initializing = false;
      }
      if (!Initializing) LayoutChildren(null);
    }

    /// <summary>Ports in groups of the given sizes along each side (for grouped layouts).</summary>
    public void SetPortGroupByArgs(int[] left, int[] top, int[] right, int[] bottom) {
      myGroups[0] = left; myGroups[1] = right; myGroups[2] = top; myGroups[3] = bottom;
      LayoutChildren(null);
    }
    #endregion

    #region Additional labels
    public UnitNodeLabel AddAddtionalLabel(NodeLabelPositon pos, string text) {
      UnitNodeLabel l = new UnitNodeLabel();
      l.LabelPosition = pos;
      l.FontSize = CText.DefaultFontSize * FontScale;
      l.Text = text;
      myLabels.Add(l);
      Add(l);
      LayoutLabels();
      return l;
    }
    public void ClearAddtionalLabels() {
      foreach (UnitNodeLabel l in myLabels) Remove(l);
      myLabels.Clear();
    }
    #endregion

    #region Icon edges
    private RectangleF IconRect { get { return myIcon != null ? myIcon.Bounds : Bounds; } }
    /// <summary>Setting an edge moves the whole node so that the box edge lands there.</summary>
    public float IconLeft { get { return IconRect.Left; } set { MoveBy(value - IconRect.Left, 0); } }
    public float IconTop { get { return IconRect.Top; } set { MoveBy(0, value - IconRect.Top); } }
    public float IconRight { get { return IconRect.Right; } set { MoveBy(value - IconRect.Right, 0); } }
    public float IconBottom { get { return IconRect.Bottom; } set { MoveBy(0, value - IconRect.Bottom); } }
    private void MoveBy(float dx, float dy) { if (dx != 0 || dy != 0) { PointF p = Position; Position = new PointF(p.X + dx, p.Y + dy); } }
    /// <summary>Setting a size resizes the box and lays the ports out again.</summary>
    public float IconWidth { get { return IconRect.Width; } set { SetIconSize(new SizeF(value, IconRect.Height)); } }
    public float IconHeight { get { return IconRect.Height; } set { SetIconSize(new SizeF(IconRect.Width, value)); } }
    private void SetIconSize(SizeF s) {
      if (myIcon == null) return;
      myIcon.Bounds = new RectangleF(myIcon.Position, s);
    }
    /// <summary>The inside of the box, inset by the given margin.</summary>
    public RectangleF GetEditorBounds(float inset) {
      RectangleF r = IconRect;
      r.Inflate(-inset, -inset);
      return r;
    }
    #endregion

    #region Size and layout
    private static float SideLength(int count, int[] groups) {
      int gaps = groups != null ? Math.Max(0, groups.Length - 1) : 0;
      return count * PortSpacing + gaps * GroupGap;
    }
    /// <summary>The box size that holds the ports and the name.</summary>
    public SizeF GetNeededIconSize() {
      float h = Math.Max(SideLength(myLeft.Count, myGroups[0]), SideLength(myRight.Count, myGroups[1]));
      float w = Math.Max(SideLength(myTop.Count, myGroups[2]), SideLength(myBottom.Count, myGroups[3]));
      if (myLabel != null) { SizeF t = myLabel.MeasureText(); w = Math.Max(w, t.Width + 8); h = Math.Max(h, t.Height + 4); }
      return new SizeF(Math.Max(w, myMinimumIconSize.Width), Math.Max(h, myMinimumIconSize.Height));
    }
    private void FitIcon(lbeAdjustSizeOption option) {
      if (myIcon == null || option == lbeAdjustSizeOption.None) return;
      SizeF need = GetNeededIconSize(), cur = myIcon.Size;
      if (option != lbeAdjustSizeOption.Height) cur.Width = need.Width;
      if (option != lbeAdjustSizeOption.Width) cur.Height = need.Height;
      SetIconSize(cur);
    }

    /// <summary>Which sizes must change when the port counts become the given ones.</summary>
    public lbeAdjustSizeOption CalcAdjustSizeOption(int nLeft, int nTop, int nRight, int nBottom) {
      bool h = Math.Max(nLeft, nRight) != Math.Max(myLeft.Count, myRight.Count);
      bool w = Math.Max(nTop, nBottom) != Math.Max(myTop.Count, myBottom.Count);
      return h && w ? lbeAdjustSizeOption.Both : h ? lbeAdjustSizeOption.Height : w ? lbeAdjustSizeOption.Width : lbeAdjustSizeOption.None;
    }
    public void AutoAdjustSize(CView view, lbeAdjustSizeOption option) {
      FitIcon(option);
      LayoutChildren(null);
      InvalidBounds = true;
      if (view != null) view.Invalidate();
    }

    /// <summary>Puts the ports along the box edges (outside it), then the labels.</summary>
    public override void LayoutChildren(CObject childchanged) {
      if (myIcon == null || myLayingOut || Initializing) return;
      myLayingOut = true;
      try {
        RectangleF r = myIcon.Bounds;
        PlaceSide(myLeft, myGroups[0], r.Top, r.Height, (p, c) => p.Position = new PointF(r.Left - p.Width, c - p.Height / 2));
        PlaceSide(myRight, myGroups[1], r.Top, r.Height, (p, c) => p.Position = new PointF(r.Right, c - p.Height / 2));
        PlaceSide(myTop, myGroups[2], r.Left, r.Width, (p, c) => p.Position = new PointF(c - p.Width / 2, r.Top - p.Height));
        PlaceSide(myBottom, myGroups[3], r.Left, r.Width, (p, c) => p.Position = new PointF(c - p.Width / 2, r.Bottom));
        foreach (List<UnitNodePort> side in Sides()) foreach (UnitNodePort p in side) p.LayoutLabel();
        LayoutLabels();
      } finally { myLayingOut = false; }
    }
    private static void PlaceSide(List<UnitNodePort> ports, int[] groups, float start, float length, Action<UnitNodePort, float> place) {
      float used = SideLength(ports.Count, groups);
      float pos = start + (CViewGlobalVars.gPortsAlignTopLeft ? 0 : (length - used) / 2) + PortSpacing / 2;
      int group = 0, inGroup = 0;
      foreach (UnitNodePort p in ports) {
        if (groups != null && group < groups.Length && inGroup >= groups[group] && groups[group] > 0) { group++; inGroup = 0; pos += GroupGap; }
        place(p, pos);
        pos += PortSpacing;
        inGroup++;
      }
    }

    /// <summary>The name in the middle of the box; extra labels at their places.</summary>
    protected virtual void LayoutLabels() {
      RectangleF r = IconRect;
      if (myLabel != null) myLabel.SetSpotLocation(Spot.Center, GetRectangleSpotLocation(r, Spot.Center));
      foreach (UnitNodeLabel l in myLabels) {
        switch (l.LabelPosition) {
          case NodeLabelPositon.Middle: l.SetSpotLocation(Spot.Center, GetRectangleSpotLocation(r, Spot.Center)); break;
          case NodeLabelPositon.Bottom: l.SetSpotLocation(Spot.Top, GetRectangleSpotLocation(r, Spot.Bottom)); break;
          default: l.SetSpotLocation(Spot.BottomRight, new PointF(r.Right - 2, r.Bottom - 1)); break;
        }
      }
    }
    #endregion

    #region Copy and app hooks
    /// <summary>The copy gets its own box, name, ports and labels, found through the copy dictionary.</summary>
    public override CObject CopyObject(CCopyDictionary env) {
      UnitNode n = (UnitNode)base.CopyObject(env);
      if (n == null) return null;
      n.myIcon = (CShape)env[myIcon];
      n.myLabel = (CText)env[myLabel];
      n.myLeft = myLeft.ConvertAll(p => (UnitNodePort)env[p]);
      n.myRight = myRight.ConvertAll(p => (UnitNodePort)env[p]);
      n.myTop = myTop.ConvertAll(p => (UnitNodePort)env[p]);
      n.myBottom = myBottom.ConvertAll(p => (UnitNodePort)env[p]);
      n.myLabels = myLabels.ConvertAll(l => (UnitNodeLabel)env[l]);
      n.myGroups = (int[][])myGroups.Clone();
      return n;
    }

    public virtual void OnGetPortToolTip(object sender, CGetToolTipArgs e) {}
    public virtual bool ReadDSP(BinaryReader rd, CReadArgs e) { return true; }
    public virtual bool WriteDSP(BinaryWriter wt, CWriteArgs e) { return true; }
    public virtual string DSPCheckingKey { get { return ""; } }
    #endregion
  }
}
