using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;

using RENRITIA.Utils;
using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
  /// <summary>
  /// Draggable point on the equalizer curve. Its hit areas (Bounds and the bandwidth bounds) follow
  /// their locations.
  /// </summary>
  public class FreqDragPoint
  {
    public bool Visible;
    public bool IsActive;
    public bool HasBwPoint;
    public bool AllowDraging;
    private Brush _ActiveBrush;
    private Brush _DeactiveBrush;

    /// <summary>
    /// The colour follows IsActive, so Activate and Deactivate change the drawn colour without
    /// swapping brushes.
    /// </summary>
    public Brush Brush { get { return IsActive ? _ActiveBrush : _DeactiveBrush; } }

    public RectangleF Bounds;
    private PointF _location;
    public PointF Location
    {
      get { return _location; }
      set
      {
        // Bounds is rebuilt only when the location changes. It is an 8x8 box centred on the point,
        // e.g. (100, 50) gives (96, 46, 8, 8).
        if (_location != value)
        {
          _location = value;
          Bounds = new RectangleF(_location.X - 4, _location.Y - 4, 8, 8);
        }
      }
    }

    public double Bandwidth;
    public RectangleF LeftBwBounds;
    public RectangleF RightBwBounds;
    private PointF _LeftBwLocation;
    private PointF _RightBwLocation;
    public PointF LeftBwLocation
    {
      get { return _LeftBwLocation; }
      set
      {
        if (_LeftBwLocation != value)
        {
          _LeftBwLocation = value;
          // The left handle box lies wholly left of its location: (200, 50) gives (194, 46, 6, 8).
          LeftBwBounds = new RectangleF(_LeftBwLocation.X - 6, _LeftBwLocation.Y - 4, 6, 8);
        }
      }
    }
    public PointF RightBwLocation
    {
      get { return _RightBwLocation; }
      set
      {
        if (_RightBwLocation != value)
        {
          _RightBwLocation = value;
          // The right handle box starts at its location: (300, 50) gives (300, 46, 6, 8).
          RightBwBounds = new RectangleF(_RightBwLocation.X, _RightBwLocation.Y - 4, 6, 8);
        }
      }
    }

    /// <summary>
    /// Defaults are active, no bandwidth handles, visible and dragging allowed.
    /// </summary>
    public FreqDragPoint() : this(true) { }
    public FreqDragPoint(bool isActive) : this(isActive, false) { }
    public FreqDragPoint(bool isActive, bool hasBwPoint) : this(isActive, hasBwPoint, true) { }
    public FreqDragPoint(bool isActive, bool hasBwPoint, bool visible)
    {
      Visible = visible;
      IsActive = isActive;
      HasBwPoint = hasBwPoint;
      AllowDraging = true;

      _ActiveBrush = new SolidBrush(Color.Yellow);
      _DeactiveBrush = new SolidBrush(Color.LightSkyBlue);
    }

    public void Activate()
    {
      IsActive = true;
    }

    public void Deactivate()
    {
      IsActive = false;
    }

    public void SetActiveBrush(Brush brush)
    {
      _ActiveBrush = brush;
    }

    public void SetDeactiveBrush(Brush brush)
    {
      _DeactiveBrush = brush;
    }
  }
}
