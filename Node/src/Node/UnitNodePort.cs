/*
 * Defines a link port for a UnitNode, whose side (left, right, top or bottom) sets its link
 * direction, its link spots, where its label goes and which partner ports it may link to. The
 * constructor makes right and bottom ports link sources and left and top ports link targets, and
 * IsValidLink accepts only a port on the opposite side. A port and its UnitNodePortLabel refer to
 * each other: setting Name updates the label's text, and the label's Text setter writes back to
 * Name, with the equality checks in both setters ending that round trip. Property changes are
 * recorded with SubHints, and ChangeValue replays them for undo and redo.
 */
using System;
using System.Drawing;
using Node.Comm;
using System.Windows.Forms;



namespace Node
{
  [Serializable()]
  public class UnitNodePort : CPort
  {
    /// <summary>
    /// SubHints recorded by the setters below and dispatched in ChangeValue; unmatched values fall
    /// through to the base class there.
    /// </summary>
    public const int ChangedName = 2430;
    public const int ChangedLabel = 2431;
    public const int ChangedSideIndex = 2432;
    public const int ChangedLeftSide = 2433;

    /// <summary>
    /// Side values stored in WhichSide; they choose link direction in the constructor, label
    /// placement in LayoutLabel and the allowed partner side in IsValidLink.
    /// </summary>
    public const int LeftSide = 0;
    public const int RightSide = 1;
    public const int TopSide = 2;
    public const int BottomSide = 3;

    private UnitNodePortLabel myPortLabel;
    private bool _Enable;
    public Color PortColor
    {
      get { return _PortColor; }
      // Setting the color rebuilds the icon at once through CreateIcon, which also resets Style
      // and Size.
      set
      {
        _PortColor = value;
        CreateIcon();
      }
    }//End PortColor.

    public bool Enable
    {
      get { return _Enable; }
      set
      {
        _Enable = value;
        // A disabled port loses its icon and link validity; re-enabling restores the icon via
        // CreateIcon and sets IsValidFrom and IsValidTo again from the side.
        if(_Enable == true)
        {
          CreateIcon();
          IsValidFrom = WhichSide == RightSide || WhichSide == BottomSide;
          IsValidTo = WhichSide == LeftSide || WhichSide == TopSide;
        }
        else
        {
          // A disabled port is drawn with a gray pen and light gray brush at 8 by 8 and accepts
          // links in neither direction.
          Style = CPortStyle.None;
          Pen = Pens.Gray;
          Brush = Brushes.LightGray;
          Size = new SizeF(8,8);
          IsValidFrom = false;
          IsValidTo = false;
          AutoRescales = false;
        }
      }
    }//End Enable.

    private Color _PortColor = Color.White;
    /// <summary>
    /// Replaces the port's appearance with a 10 by 10 circle filled with a gradient of PortColor
    /// and outlined with a zero-width black pen; the constructor, the PortColor setter and
    /// re-enabling all call it.
    /// </summary>
    public void CreateIcon()
    {
 
      Style = CPortStyle.Object;
      CDrawing ico = new CDrawing(CFigure.Circle);
      ico.FillMiddleGradient(PortColor);
      ico.PenWidth = 0.0f;
      ico.PenColor = Color.Black;
      PortObject = ico;
      Size = new SizeF(10,10);
    }//End CreateIcon.

    public override bool IsInputPort()
    {
      
      // Left ports (side 0) and top ports count as inputs, the same sides the constructor marks
      // IsValidTo.
      lbeWhichSide whichSide = (lbeWhichSide)WhichSide;
      if((int)whichSide==0 || WhichSideEnum == lbeWhichSide.TopSide )
        return true;
      else
        return false;
    }//End IsInputPort.

    #region Custom Members
    private int mySideIndex = -1;
    /// <summary>
    /// Position of the port along its side, -1 until set; old and new values go in the integer
    /// slots of the change record, which ChangeValue reads back with GetInt.
    /// </summary>
    public virtual int SideIndex
    {
      get { return mySideIndex; }
      set
      {
        int ind = mySideIndex;
        if(ind != value)
        {
          mySideIndex = value;
          Changed(ChangedSideIndex, ind, null, CObject.NullRect, value, null, CObject.NullRect);
        }
      }
    }

    private string myName = "";
    public virtual string Name
    {
      get { return myName ; }
      set
      {
        string nm = myName;
        
        // This check ends the Name and Label.Text round trip: the label pushes its text back here,
        // finds it equal and stops.
        if(nm != value)
        {
          myName = value;
          Changed(ChangedName, 0, nm, CObject.NullRect, 0, value, CObject.NullRect);
          // While Initializing, only the field and the change record are updated; neither the
          // label nor the links are told.
          if(!Initializing)
          {
            if (Label != null)
            {
              Label.Text = value;
            }
            LinksOnPortChanged(ChangedName , 0, nm,
              CObject.NullRect, 0, value, CObject.NullRect);

          }
        }
      }
    }//End Name.

    public virtual UnitNodePortLabel Label
    {
      get { return myPortLabel; }
      set
      {
        // Swapping labels detaches the old one (its Port cleared, removed from its group) and
        // attaches the new one to this port and to the port's Parent group if there is one, then
        // records the change and places the label unless initializing.
        UnitNodePortLabel label = myPortLabel;
        if (label != value)
        {
          if (label != null)
          {
            label.Port = null;
            if (label.Parent != null) label.Parent.Remove(label);
          }

          myPortLabel = value;
          if (value != null)
          {
            value.Port = this;
            if (Parent != null) Parent.Add(value);
          }
          Changed(  ChangedLabel, 0, label, CObject.NullRect ,
            0, value, CObject.NullRect );
          if(!Initializing)
          {
            LayoutLabel();
          }
        }
      }// End set.
    }//End Label.
    public virtual float LabelSpacing
    {
      get 
      {
        // Ports outside a UnitNode use a spacing of 2; inside one, left ports use the node's left
        // spacing and every other side uses its right spacing.
        UnitNode uNode = Parent as UnitNode;
        if(uNode == null)
          return 2;

        if( this.WhichSide  == LeftSide )
          return uNode.LeftPortsLabelSpacing;
        else
          return uNode.RightPortsLabelSpacing;
      }
    }//End LabelSpacing.

    public virtual float PortAndLabelWidth
    {
      get
      {
        // Returns the port's own Width when visible and 0 when hidden; the label's width is not
        // added here.
        if(!this.Visible)
          return 0;
        else
          return this.Width ;
      }
    }//End PortAndLabelWidth get.

    public virtual float PortAndLabelHeight
    {
      get
      {
        if(!this.Visible)
          return 0.0F ;
        else
          return this.Height;
      }
    }//End PortAndLabelHeight get.

    
    /// <summary>
    /// Not serialized, so it is null after deserialization until GetToolTip builds it again.
    /// </summary>
    [NonSerialized]
    public CGetToolTipHandler GetToolTipHandler = null;

    
    

    public UnitNodePort(int whichSide) : base()
    {
      if(CViewGlobalVars.gLinkerHasExtendLine== true)
        EndSegmentLength = 10;
      else
        EndSegmentLength = 1;
      
      WhichSide = whichSide;
      // Right and bottom ports start links and left and top ports receive them; a side value
      // outside 0 to 3 gets neither.
      IsValidFrom = whichSide == RightSide || whichSide == BottomSide;
      IsValidTo = whichSide == LeftSide || whichSide == TopSide;
      // Both spots follow the side, and any side other than right, bottom or left falls through to
      // the top spot.
      FromSpot = 	(int)(whichSide == RightSide ? lbeSpot.Right :
        (whichSide == BottomSide ? lbeSpot.Bottom :
        (whichSide == LeftSide ? lbeSpot.Left : lbeSpot.Top)));
        
      ToSpot = (int)(whichSide == RightSide ? lbeSpot.Right :
        (whichSide == BottomSide ? lbeSpot.Bottom :
        (whichSide == LeftSide ? lbeSpot.Left : lbeSpot.Top)));
      

      // Target ports are limited through IsValidSingleLink.
      if (IsValidTo) IsValidSingleLink = true;
      AutoRescales= false;
      CreateIcon();
    }
    public override CObject CopyObject(CCopyDictionary env)
    {
      // The label is copied through env, and the copy's Port is then pointed at the new port
      // instead of this one.
      UnitNodePort port = (UnitNodePort)base.CopyObject(env);
      if (port != null && myPortLabel != null)
      {
        port.myPortLabel= (UnitNodePortLabel)env.Copy(myPortLabel);
        if (port.myPortLabel != null)
        {
          port.myPortLabel.Port= port;
        }
      }
      return port;
    }//End CopyObject.



    #region Layout
    /// <summary>
    /// Positions the label based on which side the port is on
    /// </summary>
    public virtual void LayoutLabel()
    {
      
      CText label = Label;
      if (label != null)
      {
        if (WhichSide == LeftSide)
        {
          // Left ports put the label's left spot at the port's right spot plus LabelSpacing, so
          // the text runs rightward from the port; right ports mirror this.
          label.Alignment = (int)lbeSpot.Left;
          

          PointF p = GetSpotLocation((int)lbeSpot.Right);
          p.X += LabelSpacing;
          label.SetSpotLocation((int)lbeSpot.Left, p);
          
        }
        else if(WhichSide == RightSide)
        {
          label.Alignment = (int)lbeSpot.Right;
          

          PointF p = GetSpotLocation((int)lbeSpot.Left);
          p.X -= LabelSpacing;
          label.SetSpotLocation((int)lbeSpot.Right, p);
        }
        else if(WhichSide == TopSide )
        {
          label.Alignment = (int)lbeSpot.Top;
          
          // Top ports put the label's top directly at the port's bottom, with no spacing added.
          PointF p = GetSpotLocation((int)lbeSpot.Bottom);
          p.Y += 0;
          label.SetSpotLocation((int)lbeSpot.Top, p);
        }
        else if(WhichSide == BottomSide)
        {
          label.Alignment = (int)lbeSpot.Bottom;
          

          // Bottom ports put the label's bottom at the port's top minus LabelSpacing.
          PointF p = GetSpotLocation((int)lbeSpot.Top);
          p.Y -= LabelSpacing;
          label.SetSpotLocation((int)lbeSpot.Bottom, p);
        }

      
      }
    }//End LayoutLabel.


    public virtual PointF GetLinkPoint(int spot)
    {
      // Moves the link end outward past a visible label: for a right spot with bounds X 0, width
      // 10 and height 10, a label 30 wide and spacing 2, the point is (42, 5). Spot values up to
      // 64 are tested only against Top and Right, larger ones only against Bottom and Left; other
      // spots fall back to GetSpotLocation.
      if (spot <= 64)
      {
        //Top
        if (spot == (int)lbeSpot.Top)
        {
          RectangleF r = Bounds;
          PointF p = new PointF(r.X + r.Width / 2, r.Y);
          UnitNodePortLabel label = Label;
          if (label != null && label.Visible)
          {
            p.Y -= label.Height + LabelSpacing;
          }
          return p;
        }
        //Right
        if (spot == (int)lbeSpot.Right)
        {
          RectangleF r = Bounds;
          PointF p = new PointF(r.X + r.Width, r.Y + r.Height / 2);
          UnitNodePortLabel label = Label;
          if (label != null && label.Visible)
          {
            p.X += label.Width + LabelSpacing;
          }
          return p;
        }
      }
      //Bottom
      else
      {
        if (spot == (int)lbeSpot.Bottom)
        {
          RectangleF r = Bounds;
          PointF p = new PointF(r.X + r.Width / 2, r.Y + r.Height);
          UnitNodePortLabel label = Label;
          if (label != null && label.Visible)
          {
            p.Y += label.Height + LabelSpacing;
          }
          return p;
        }
        //Left
        else if (spot == (int)lbeSpot.Left)
        {
          RectangleF r = Bounds;
          PointF p = new PointF(r.X, r.Y + r.Height / 2);
          UnitNodePortLabel label = Label;
          if (label != null && label.Visible)
          {
            p.X -= label.Width + LabelSpacing;
          }
          return p;
        }
      }
      return GetSpotLocation(spot);
    }//End GetLinkPoint.
    #endregion
    

    public override string GetToolTip(CView view)
    {
      // The cast requires the port's Node to be a UnitNode; the handler is rebuilt when null or
      // not bound to this node's OnGetPortToolTip, since delegates compare equal by target and
      // method.
      UnitNode portNode = (UnitNode)Node;
      if(GetToolTipHandler == null || GetToolTipHandler != new CGetToolTipHandler(portNode.OnGetPortToolTip))
        GetToolTipHandler = new CGetToolTipHandler(portNode.OnGetPortToolTip); 
       
      
      
      // The arguments start with Name; the result is the handler's NewToolTip unless it set
      // Cancel, in which case Name is returned.
      CGetToolTipArgs e = new CGetToolTipArgs(this,Name);
      GetToolTipHandler(this,e);

      if(!e.Cancel)
      {
        
        return e.NewToolTip;
      }
      else
      {
        
        return Name;
      }
    }//End GetToolTip.

    public override void ChangeValue(CChangedEventArgs e, bool undo)
    {
      // Replays a recorded change through the property setters; SideIndex was stored in the
      // integer slots, Name and Label in the object slots.
      switch (e.SubHint)
      {
        case ChangedName:
          this.Name = (string)e.GetValue(undo);
          break;
        
        case ChangedLabel:
          this.Label = (UnitNodePortLabel)e.GetValue(undo);
          break;
        
        case ChangedSideIndex:
          this.SideIndex = e.GetInt(undo);
          break;

        default:
          base.ChangeValue(e, undo);
          break;
      }
    }//End ChangeValue.
    #region Union Extension

    public override bool IsValidLink(IPort toPort)
    {
      // After the base checks, only links between UnitNodePorts on opposite sides pass, left with
      // right and top with bottom; a side outside 0 to 3 adds no restriction.
      UnitNodePort uPort = toPort as UnitNodePort;
      if (uPort == null)
        return false;

      if (!base.IsValidLink(toPort))
        return false;
      else if (this.WhichSide == LeftSide && uPort.WhichSide != RightSide)
        return false;
      else if (this.WhichSide == RightSide && uPort.WhichSide != LeftSide)
        return false;
      else if (this.WhichSide == TopSide && uPort.WhichSide != BottomSide)
        return false;
      else if (this.WhichSide == BottomSide && uPort.WhichSide != TopSide)
        return false;
      else
        return true;
    }//End IsValidLink.
    #endregion Union Extension
    #endregion
  }//End Class UnitNodePort.
}//End Namespace.
