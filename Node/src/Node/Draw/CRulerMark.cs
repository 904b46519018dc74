namespace Node.Draw {
  // Represents a mark on a ruler (CRuler). the only currently used additional descriptor of ruler
  // marks is whether they are numbered. For example, in the horizontal ruler you'd number the increments
  // mark, but may not want to number the every-ten-pixels marks (which are often too small for large numbers.
  public struct CRulerMark {
    /// <summary>
    /// Start and End are clamped to 0..1, so 1.5 becomes 1 and -0.2 becomes 0. Start is not
    /// required to be below End, and NaN passes the clamp unchanged.
    /// </summary>
    public CRulerMark(float start, float end, bool numbered) {
      if (start>1) start=1; else if (start<0) start=0;
      if (end>1) end=1; else if (end<0) end=0;

      myStart=start;
      myEnd=end;
      myNumbered=numbered;

      // A struct constructor must assign every field, so this overload sets Width to 0.
      myWidth=0;
    }

    public CRulerMark(float start, float end, bool numbered, float width) {
      if (start>1) start=1; else if (start<0) start=0;
      if (end>1) end=1; else if (end<0) end=0;
      if (width<0) width=0;

      myStart=start;
      myEnd=end;
      myNumbered=numbered;
      myWidth=width;
    }

    private float myStart;
    public float Start {
      get {return myStart;}
      set {
        // The setters apply the same clamps as the constructors, so the range holds after any
        // assignment.
        if (value>1) value=1; else if (value<0) value=0;
        myStart=value;
      }
    }

    private float myEnd;
    public float End {
      get {return myEnd;}
      set {
        if (value>1) value=1; else if (value<0) value=0;
        myEnd=value;
      }
    }

    private bool myNumbered;
    public bool Numbered {
      get {return myNumbered;}
      set {myNumbered=value;}
    }

    private float myWidth;
    public float Width {
      get {return myWidth;}
      set {
        if (value<0) value=0;
        myWidth=value;
      }
    }
  }
}
