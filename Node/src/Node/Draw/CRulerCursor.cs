namespace Node.Draw {
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  // A RulerCursor is some graphical element that is painted on a ruler (CRuler). It appears
  // as a line on a horizontal or vertical ruler, but subclasses are free to override this behavior.
  // These objects are placed at different positions on a ruler. For example, margins are represented
  // by RulerCursors, and there are also RulerCursors that just mark a particular position other than a
  // margin.
  public class CRulerCursor : INotifyPropertyChanged {
    /// <summary>
    /// A new cursor is one pixel wide and 22 pixels high, so by default it paints as a thin line.
    /// </summary>
    public CRulerCursor() {
      mySize=new Size(1,22);
    }
    
    public event PropertyChangedEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanging(PropertyChangedEventArgs evt) {
      if (PropertyChanging!=null)
        PropertyChanging(this, evt);
    }

    protected virtual void OnPropertyChanged(PropertyChangedEventArgs evt) {
      if (PropertyChanged!=null)
        PropertyChanged(this, evt);
    }

    /// <summary>
    /// Both events take PropertyChangedEventArgs, so the Changing and Changed sets carry the same
    /// names. They are static so that raising an event never allocates.
    /// </summary>
    private static readonly PropertyChangedEventArgs myChangingValue = new PropertyChangedEventArgs("Value");
    private static readonly PropertyChangedEventArgs myChangingForeColor = new PropertyChangedEventArgs("ForeColor");
    private static readonly PropertyChangedEventArgs myChangingBackColor = new PropertyChangedEventArgs("BackColor");
    private static readonly PropertyChangedEventArgs myChangingSize = new PropertyChangedEventArgs("Size");

    private static readonly PropertyChangedEventArgs myChangedValue = new PropertyChangedEventArgs("Value");
    private static readonly PropertyChangedEventArgs myChangedForeColor = new PropertyChangedEventArgs("ForeColor");
    private static readonly PropertyChangedEventArgs myChangedBackColor = new PropertyChangedEventArgs("BackColor");
    private static readonly PropertyChangedEventArgs myChangedSize = new PropertyChangedEventArgs("Size");

    private Color myForeColor=Color.Black;
    public virtual Color ForeColor {
      get {return myForeColor;}
      set {
        // Nothing is raised when the value is unchanged. PropertyChanging fires before the field
        // is written, so its handlers still read the old value.
        if (myForeColor!=value) {
          OnPropertyChanging(myChangingForeColor);
          myForeColor=value;
          OnPropertyChanged(myChangedForeColor);
        }
      }
    }
    private Color myBackColor=Color.White;
    public virtual Color BackColor {
      get {return myBackColor;}
      set {
        if (myBackColor!=value) {
          OnPropertyChanging(myChangingBackColor);
          myBackColor=value;
          OnPropertyChanged(myChangedBackColor);
        }
      }
    }
    private Size mySize;
    public virtual Size Size {
      get {return mySize;}
      set {
        if (mySize!=value) {
          OnPropertyChanging(myChangingSize);
          mySize=value;
          OnPropertyChanged(myChangedSize);
        }
      }
    }
    /// <summary>
    /// Width and Height go through the virtual Size, so an override of Size and its notifications
    /// also apply here.
    /// </summary>
    public int Width {
      get {return Size.Width;}
      set {Size=new Size(value, Size.Height);}
    }
    public int Height {
      get {return Size.Height;}
      set {Size = new Size(Size.Width,value);}
    }

    private double myValue;
    public virtual double Value {
      get {return myValue;}
      set {
        // A NaN never equals itself, so assigning NaN raises both events every time.
        if (myValue!=value) {
          OnPropertyChanging(myChangingValue);
          myValue=value;
          OnPropertyChanged(myChangedValue);
        }
      }
    }

    // Position may actually be in between pixels, this is the method by which that should be done.
    // pixelPosition is the desired position of the cursor; although each subclass of CRulerCursor is
    // responsible for drawing between pixels with antialiasing.
    public virtual void Paint(Graphics g, CRuler ruler, float pixelPosition) {
      // A zero-width pen draws a single pixel line whatever transform the Graphics has.
      Pen p=new Pen(ForeColor, 0F);

      if (ruler.Orientation==Orientation.Horizontal)
        g.DrawLine(p, pixelPosition, 0, pixelPosition, ruler.Height);
      else
        g.DrawLine(p, 0, pixelPosition, ruler.Width, pixelPosition);

      p.Dispose();
    }

    // GetPaintBounds computes the area of the indicator (pixel coordinates) indicating the area in which it
    // would draw itself in the entire ruler.
    // pixelPosition is the desired position of the cursor; we don't actually know where the cursor starts and ends,
    // it may be broader than two pixels. This method computes that.
    public virtual Rectangle GetPaintBounds(CRuler ruler, float pixelPosition) {
      // Width/2 is integer division, and the casts truncate toward zero. For example, Width 5 at
      // position 20 gives 17 to 23, a span of 6. Width 1 at position 10.6 gives 9 to 11.
      int outerLeft=(int)(pixelPosition-Width/2-1);
      int outerRight=(int)(pixelPosition+Width/2+1);

      // Across the ruler the bounds always cover its full height or width.
      if (ruler.Orientation==Orientation.Horizontal)
        return new Rectangle(outerLeft, 0, outerRight-outerLeft, ruler.Height);
      else
        return new Rectangle(0, outerLeft, ruler.Width, outerRight-outerLeft);
    }
  }
}
