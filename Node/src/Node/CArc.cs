using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Node {
 /// <summary>
  /// The <code>CArc</code> class is a <code>CShape</code> that represents a section of an
  /// ellipse. The arc is drawn with its <code>CShape.Pen</code>
  /// property. And the portion of the arc that is visible is determined by the interval of
  /// angles running from the <code>StartAngle</code> through the <code>SweepAngle</code>.
  /// Both of these angles actually specify the
  /// points within a unit circle, not the general ellipse, but the resulting point is then scaled by
  /// the bounding rectangle width and height and translated by its center to
  /// find a point on the ellipse with a given rectangle.
  /// </summary>
  [Serializable()]
  public class CArc : CShape {
    /// <summary>
    /// Resize permissions live in spare bits of InternalFlags, bits 20 and 21.
    /// </summary>
    private const int flagResizableStartAngle = 1 << 20;
    private const int flagResizableEndAngle = 1 << 21;

    /// <summary>
    /// A SubHint indicating that the starting angle of this arc has changed.
    /// </summary>
    public const int ChangedStartAngle = 1471;

    /// <summary>
    /// A SubHint indicating that the sweep angle of this arc has changed.
    /// </summary>
    public const int ChangedSweepAngle = 1472;

    /// <summary>
    /// A SubHint indicating that a Resizable StartAngle of this arc has changed.
    /// </summary>
    public const int ChangedResizableStartAngle = 1473;

    /// <summary>
    /// A SubHint indicating that a Resizable EndAngle of this arc has changed.
    /// </summary>
    public const int ChangedResizableEndAngle = 1474;

    /// <summary>
    /// This is the selection handle ID for changing the start angle of the arc.
    /// </summary>
    public const int StartAngleHandleID = 1044;

    /// <summary>
    /// This is the selection handle ID for changing the sweep (end) angle of the arc.
    /// </summary>
    public const int EndAngleHandleID = 1045;

    private float myStartAngle;

    /// <summary>
    /// Gets or sets the beginning of the range of angles of the arc that are to be shown.
    /// </summary>
    /// <value>The start angle is measured in degrees.
    /// The value is adjusted to be non-negative and less than 360.
    /// This value defaults to 0.
    /// </value>
    [
    Category("Appearance"),
    DefaultValue(0),
    Description("The start angle for the side of the arc"),
    ]
    public float StartAngle {
      get {
        return myStartAngle;
      }
      set {
        float ang = myStartAngle;
        if (value < 0)
        {
          // Negative angles wrap upward, for example -30 becomes 330; a multiple of 360 such as
          // -360 gives 360, outside the [0, 360) range.
          value = 360 - ((-value) % 360);
        }
        else {
          if (value >= 360)
          {
            value = value % 360;;
          }
        }
        if (ang != value) {
          myStartAngle = value;
          ResetPath();
          // Angles travel through MakeRect so the float values fit the rectangle slots of the
          // change record; ChangeValue reads them back with GetFloat.
          Changed(ChangedStartAngle, 0, null, MakeRect(ang), 0, null, MakeRect(value));
        }
      }
    }

    /// <summary>
    /// Gets or sets the angular length of the arc that is to be shown.
    /// </summary>
    /// <value>The sweep angle is measured in degrees.
    /// It may be positive or negative, and its absolute value may exceed 360.
    /// The sweep angle is capped between -360 and 360.
    /// This value defaults to 300.
    /// </value>
    [
    Category("Appearance"),
    DefaultValue(300),
    Description("The sweep angle for the body of the arc"),
    ]
    public float SweepAngle {
      get {
        return mySweepAngle;
      }
      set {
        float ang = mySweepAngle;
        // Only values beyond plus or minus 360 are reduced, so exactly 360 or -360 stays as a full
        // circle; 450 becomes 90.
        if (value > 360 || value < -360)
        {
          value = value % 360;
        }
        if (ang != value) {
          mySweepAngle = value;
          ResetPath();
          Changed(ChangedSweepAngle, 0, null, MakeRect (ang), 0, null, MakeRect(value));
        }
      }
    }
    /// <summary>Gets or sets whether users can resize the Start Angle of this resizable object.</summary>
    /// <value><c>true</c> if the user can resize the start angle; otherwise <c>false</c>.
    /// This defaults to <c>true</c>.
    /// </value>
    [
    Category("Behavior"),
    DefaultValue(true),
    Description("Whether users can resize the start angle of this resizable object.")
    ]
    public virtual bool ResizableStartAngle
    {
      get { return ((InternalFlags & flagResizableStartAngle) != 0); }
      set
      {
        bool old = (InternalFlags & flagResizableStartAngle) != 0;
        if(old != value)
        {
          
          if(value)
            InternalFlags |=  flagResizableStartAngle;
          else
            InternalFlags &= ~flagResizableStartAngle;
          
          Changed(ChangedResizableStartAngle, 0, old,CObject.NullRect, 0, value, CObject.NullRect);
        }
        
      }
    }
    
    /// <summary>Gets or sets whether users can resize the End Angle of this resizable object.</summary>
    /// <value><c>true</c> if the user can resize the end angle; otherwise <c>false</c>.
    /// This defaults to <c>true</c>.
    /// </value>
    [
    Category("Behavior"),
    DefaultValue(true),
    Description("Whether users can resize the end angle of this resizable object.")
    ]
    public virtual bool ResizableEndAngle
    {
      get { return ((InternalFlags & flagResizableEndAngle) != 0); }
      set
      {
        bool old = (InternalFlags & flagResizableEndAngle) != 0;
        if(old != value)
        {
          
          if(value)
            InternalFlags |=  flagResizableEndAngle;
          else
            InternalFlags &= ~flagResizableEndAngle;
          
          Changed(ChangedResizableEndAngle, 0, old,CObject.NullRect, 0, value, CObject.NullRect);
        }
        
      }
    }

    private float mySweepAngle = 300;

    /// <summary>
    /// Initializes a new instance of the <see cref="CArc"/> class.
    /// </summary>
    public CArc() : base() {
      // Both angle handles are enabled at construction, together with the 0x200 flag.
      InternalFlags |= flagResizableStartAngle | flagResizableEndAngle | 0x200;
    }

    /// <summary>
    /// Draws the non-transparent parts of the arc.
    /// </summary>
    /// <param name="g">The <code>Graphics</code> in which to draw.</param>
    /// <param name="view">The view in whose context to paint.</param>
    /// <remarks>This method uses the <code>StartAngle</code> and <code>SweepAngle</code> properties to
    /// find the portion of the arc.  It uses the <code>CShape.Pen</code> to draw the arc,
    /// and draws a shadow first when the arc is shadowed.
    /// </remarks>
    public override void Paint(Graphics g, CView view) {
      float a = StartAngle;
      float m = SweepAngle;
      RectangleF r = Bounds;
      // The shadow is drawn first so the arc covers it, and only when there is a pen.
      if (Shadowed) {
        SizeF off = GetShadowOffset(view);
        if (Pen != null) {
          Pen p = GetShadowPen(view, PenWidth);
          DrawArc(g, view, p, r.X + off.Width, r.Y + off.Height, r.Width, r.Height, a, m);
        }
      }
      DrawArc(g, view, Pen, r.X, r.Y, r.Width, r.Height, a, m);
    }//End Paint.


    /// <summary>
    /// Creates a new <code>GraphicsPath</code> that represents the arc.
    /// </summary>
    /// <returns>A new <code>GraphicsPath</code> with the points of the arc.</returns>
    /// <remarks>This is used internally by
    /// <code>CObject.Contains</code>,
    /// <code>IntersectsRect</code>, <code>GetNearestIntersectionPoint</code>, and <code>PointInPolygon</code>.
    /// </remarks>
    public override GraphicsPath MakePath() {
      GraphicsPath p = new GraphicsPath(FillMode.Winding);
      RectangleF r = Bounds;       
        // An empty or inverted bounds gives an empty path instead of passing a zero size to
        // AddArc.
        if (r.Width > 0 && r.Height > 0) {
          p.AddArc(r.X, r.Y, r.Width, r.Height, StartAngle, SweepAngle);
        }
        return (p);
    }//End MakePath.


    /// <summary>
    /// Handles updates to a vertex.
    /// </summary>
    /// <param name="view"><see cref="CView"/> to handle events for; use the <see cref="CView.CurrentEvent"/> to handle this event.</param>
    /// <param name="origRect">The original bounds before the beginning of a resize.</param>
    /// <param name="newPoint">Mouse movement duing this mosue canvas move.</param>
    /// <param name="whichHandle">Selected handle.</param>
    /// <param name="evttype">Current event type.</param>
    /// <param name="min">The minimum size of the rectangle after this resize.</param>
    /// <param name="max"> The maximum size of the rectangle after this resize.</param>
    public override void DoResize ( CView view, RectangleF origRect, PointF newPoint, 
                                    int whichHandle, CInputState evttype, 
                                    SizeF min, SizeF max ) 
   {   
    // Angle handles apply on every move when resizing in realtime, otherwise only at Finish, and
    // always on Cancel; other cases go to the base resize.
    if ((whichHandle == StartAngleHandleID || whichHandle == EndAngleHandleID) &&
          (!(!ResizesRealtime && evttype != CInputState.Finish) || evttype == CInputState.Cancel)) {
          if (whichHandle == StartAngleHandleID) {
            // this puts the angle in the range [0 - 360)
            // assume the center of the arc is its bounding rectangle's center
            RectangleF r = Bounds;
            float w = r.Width / 2;
            float h= r.Height / 2;
            float x = r.X + w;
            float y = r.Y + h;
            float ang = CStroke.GetAngle(newPoint.X - x, newPoint.Y - y);

            // when changing the start angle, want to keep the end angle the same as before
            // need to account for negative sweep angle values too
            float sweepang = SweepAngle - (ang - StartAngle);
            if (SweepAngle >= 0) {
              if (sweepang < 0)
                sweepang += 360;
            } else {
              if (sweepang >= 0)
                sweepang -= 360;
            }
            // Sweep is set before start so both use the old StartAngle in the computation above.
            SweepAngle = sweepang;
            StartAngle = ang;
  
          } else if (whichHandle ==EndAngleHandleID) {
            // this puts the angle in the range [0 - 360)
            // assume the center of the arc is its bounding rectangle's center
            RectangleF r = Bounds;
            float w = r.Width/2;
            float h = r.Height/2;
            float x = r.X + w;
            float y = r.Y + h;
            float ang = CStroke.GetAngle(newPoint.X - x, newPoint.Y - y);
  
            // sweep angle depends on whether is positive or negative
            // need to always calculate positive angle between 0 and 360
            float sweepang = ang - StartAngle;
            if (SweepAngle >= 0) {
              if (sweepang < 0)
                sweepang += 360;
            } else {
              if (sweepang >= 0)
                sweepang -= 360;
            }
            SweepAngle = sweepang;
          }
      } else {
        base.DoResize(view, origRect, newPoint, whichHandle, evttype, min, max);
      }
    }//End DoResize.

    
/// <summary>
    /// Creates the selection handles. This method
    /// is called by <see cref="CSelection.Add"/>.
    /// </summary>
    /// <param name="sel">The <see cref="CSelection"/> that is to provide this with Handles.</param>
    /// <param name="selectedObj">The object that is selected.</param>
    /// <remarks>
    /// This method calls the base method and, if <c>CObject::CanReshape</c> is true,
    /// adds handles for the start and end angles.
    /// </remarks>
    public override void AddSelectionHandles(CSelection  sel, CObject selectedObj)
    {
      base.AddSelectionHandles(sel, selectedObj);
      if (CanReshape()) {
        if(ResizableStartAngle){
        PointF ang=GetPointAtAngle(StartAngle);
        IHandle h =sel.CreateResizeHandle(this, selectedObj, ang, StartAngleHandleID, true);
        MakeDiamondResizeHandle(h,1);
        }
        if(ResizableEndAngle){
          // End handle is placed at start plus sweep, which may exceed 360 or go negative; the
          // trig below accepts that.
          PointF ang2=GetPointAtAngle(StartAngle+SweepAngle);
          IHandle h2=sel.CreateResizeHandle(this, selectedObj, ang2, EndAngleHandleID, true);
          MakeDiamondResizeHandle(h2, 1);
        }
      }
    }//End AddSelectionHandles.



    internal PointF GetPointAtAngle(float ang) {
      RectangleF r = Bounds;
      float w = r.Width / 2;
      float h = r.Height / 2;
      float x = r.X + w;
      float y = r.Y + h;
      // A zero width collapses the ellipse, so the center is returned to avoid dividing by zero.
      if (w == 0) {
        return new PointF(x, y);
      } else {
        float t = (float)Math.Cos(ang/180*Math.PI);
        // Solves the ellipse radius along the ray at the given angle; f is the squared
        // eccentricity, 0 for a circle, where dist equals w.
        float f = 1 - (h*h)/(w*w);
        float dist = (float)(w*Math.Sqrt((1-f)/(1-f*t*t)));
        float tx = dist*t;
        PointF p =new PointF(x + tx, (float)(y + Math.Tan(ang/180*Math.PI) * tx));
        return (p);
      }
    }//End GetPointAtAngle.
    /// <summary>
    /// Determines whether a point is in a portion of the arc.
    /// </summary>
    /// <param name="p">Point to check. This is in document coordinates.</param>
    /// <returns><c>true</c> if the point is in the area of the arc; otherwise <c>false</c>.</returns>
    /// <remarks>
    /// This method checks whether the point is in the portion of the allowed angles,
    /// and within the width and height of the object, and also not within the inner
    /// region of the ellipse.
    /// </remarks>
    public override bool ContainsPoint(PointF p) {
      if (!base.ContainsPoint(p)) return false;
      RectangleF Rect = Bounds;
      float half = PenWidth / 2;
      float w1 = Rect.Width / 2;
      float h1 = Rect.Height / 2;
      float x1 = Rect.X + w1;
      float y1 = Rect.Y + h1;
      // Tolerance ring is half the pen width plus 2 on each side of the ellipse outline; points
      // outside the outer ellipse or inside the inner one miss.
      w1 += half + 2;
      h1 += half + 2;
      if (w1 == 0f || h1 == 0f) return false;
      float xx = p.X - x1;
      float yy = p.Y - y1;
      if (xx*xx/(w1*w1) + yy*yy/(h1*h1) > 1f) return false;
      w1 = Rect.Width / 2 - half - 2;
      h1 = Rect.Height / 2 - half - 2;
      if (w1 > 0 && h1 > 0 && xx*xx/(w1*w1) + yy*yy/(h1*h1) < 1f) return false;
      float ang = CStroke.GetAngle(p.X - x1, p.Y - y1);
      float start;
      float sweep;
      // A negative sweep is turned into a positive range ending at the start angle.
      if (SweepAngle < 0) {
        start = StartAngle + SweepAngle;
        sweep = -SweepAngle;
      } else {
        start = StartAngle;
        sweep = SweepAngle;
      }
      if (start < 0) start += 360;
      if (sweep > 360) return true;
      // Ranges crossing 0 degrees match on either side: start 300, sweep 100 accepts 300 through
      // 360 and 0 through 40.
      if (start + sweep > 360) return (ang >= start || ang <= start + sweep - 360);
      return (ang >= start && ang <= start + sweep);
    }//End ContainsPoint.

   
    /// <summary>
    /// Finds the intersection of a line segment with the border of the section of the arc that is shown.
    /// </summary>
    /// <param name="p1">Point 1 of line segment. This is in document coordinates.</param>
    /// <param name="p2">Point 2 of line segment. This is in document coordinates.</param>
    /// <param name="result">PointF in document coordinates of intersection of line segment with objects bounds.</param>
    /// <returns><c>true</c> if there is an intersection, <c>false</c> otherwise.</returns>
    /// <remarks>
    /// This method checks also whether the intersection point is within the angle restriction.
    /// </remarks>
    public override bool GetNearestIntersectionPoint(PointF p1, PointF p2, out PointF result) {
      RectangleF Rect = Bounds;
      float half = PenWidth/2;
      // Bounds grow by half the pen width so links meet the outside of the drawn stroke.
      InflateRect(ref Rect, half, half);
      return CEllipse.NearestIntersectionOnArc(Rect, p1, p2, out result, StartAngle, SweepAngle);
    }
    /// <summary>
    /// Changes the value of a change.
    /// </summary>
    /// <param name="e">Change event argument.</param>
    /// <param name="undo">True if changes undone, false if changes redone.</param>
    /// <remarks>
    /// This protected function is called by <c>ChangeNext</c>.
    /// </remarks>
    public override void ChangeValue(CChangedEventArgs e, bool undo) {
      switch (e.SubHint) {

        case ChangedStartAngle:
          StartAngle = (float)e.GetFloat(undo);
          break;

        case ChangedSweepAngle:
          SweepAngle = (float)e.GetFloat(undo);
          break;
        
        case ChangedResizableStartAngle:
          this.ResizableStartAngle = (bool)e.GetValue(undo);
          break;
        
        case ChangedResizableEndAngle:
          this.ResizableEndAngle = (bool)e.GetValue(undo);
          break;

        default:
          base.ChangeValue(e, undo);
          break;
      }
    }//End ChangeValue.
  

}//End Class CArc.
}//End Namespace.
