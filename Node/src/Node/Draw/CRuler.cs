/*
 * Draws a ruler control that caches its tick marks and number labels in an off-screen bitmap and
 * paints cursors on top of it at each paint. Property setters mark the bitmap stale with
 * ResetRuler and raise PropertyChanged, whose raiser also invalidates the control. OnPaint then
 * calls GetBitmap, which rebuilds the bitmap only when it is stale, and copies the clipped area to
 * the screen. Values move between ruler units (Units), document units handled as CDrawUnit.Pixel,
 * and screen pixels. Screen pixels are scaled by DocScale and WorldScale, offset by StartValue and
 * the border, and optionally mirrored. Size and border changes discard the bitmap, so it is
 * recreated at the new size with the border drawn once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using Node.Draw;
using System.Collections.Generic;
using System.Linq;

namespace Node.Draw
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(CRuler), "Controls\\CRuler.bmp")]
	public class CRuler : Control, INotifyPropertyChanged
	{
		
			#region Properties

		private Orientation myOrientation = Orientation.Horizontal;
		[Category("Ruler Appearance")]
		[DefaultValue(Orientation.Horizontal)]
		[Description("The vertical or horizontal display orientation of the ruler.")]
		public virtual Orientation Orientation
		{
			get {return myOrientation; }
			set
			{
				if (myOrientation != value)
				{
					myOrientation = value;
					ResetRuler();
					this.RaisePropertyChangedEvent("Orientation");
				}
			}
		}

		private CDrawUnit myUnits = CDrawUnit.Pixel;
		[Category("Measurement")]
		[DefaultValue(CDrawUnit.Pixel)]
		[Description("The ruler's units of measure.")]
		public virtual CDrawUnit Units
		{
			get {return myUnits; }
			set
			{
				if (myUnits != value)
				{
					myUnits = value;
					ResetRuler();
					this.RaisePropertyChangedEvent("Units");
				}
			}
		}

		/// <summary>
		/// Default tick styles, cloned into each ruler so that per-instance edits leave this static
		/// array untouched. DrawMarks pairs Marks[0] with the coarsest interval it draws and later
		/// entries with finer intervals.
		/// </summary>
		private static readonly CRulerMark[] myDefaultMarks = 
			new CRulerMark[]{
				new CRulerMark(0.0f,1.0f,true),
				new CRulerMark(0.3f,1.0f,true),
				new CRulerMark(0.5f,1.0f,true),
				new CRulerMark(0.7f,1.0f,false),
				new CRulerMark(0.8f,1.0f,false),
			};

		/// <summary>
		/// These defaults are already in descending order, which is the order the Intervals setter
		/// produces and DrawMarks relies on.
		/// </summary>
		private static readonly double[] myDefaultIntervals = 
			new double[]
            { 
                50000,
                10000,
                5000,
                1000,
                500,
                100,
                50,
                10,
                5.0,
                1.0,
                0.5,
                0.1f
            };

		private CRulerTextOrientation myTextOrientation;
		[Category("Ruler Appearance")]
        [DefaultValue(CRulerTextOrientation.Normal)]
		[Description("The orientation of the text on the ruler.")]
		public virtual CRulerTextOrientation TextOrientation
		{
			get {return myTextOrientation; }
			set
			{
				if (myTextOrientation != value)
				{
					myTextOrientation = value;
					ResetRuler();
					this.RaisePropertyChangedEvent("TextOrientation");
				}
			}
		}

		private ContentAlignment myTextAlignment = ContentAlignment.TopRight;
		[Category("Ruler Appearance")]
		[DefaultValue(ContentAlignment.TopRight)]
		[Description("The alignment of the text on the ruler.")]
		public virtual ContentAlignment TextAlignment
		{
			get {return myTextAlignment; }
			set
			{
				if (myTextAlignment != value)
				{
					myTextAlignment = value;
					ResetRuler();
					this.RaisePropertyChangedEvent("TextAlignment");
				}
			}
		}
		private string myTextFormat = "{0:G}";
		[Category("Ruler Appearance")]
		[DefaultValue("{0:G}")]
		[Description("The format string for the labels")]
		public virtual string TextFormat
		{
			get {return myTextFormat; }
			set
			{
				if (myTextFormat != value)
				{
					myTextFormat = value;
					ResetRuler();
					this.RaisePropertyChangedEvent("TextFormat");
				}
			}
		}

		private BorderStyle myBorderStyle = BorderStyle.None;
		[Category("Appearance")]
		[DefaultValue(BorderStyle.None)]
		[Description("The border style of the ruler.")]
		public virtual BorderStyle BorderStyle
		{
			get {return myBorderStyle; }
			set
			{

				if (myBorderStyle != value)
				{
					myBorderStyle = value;
					ResetBitmapGraphics();
					this.RaisePropertyChangedEvent("BorderStyle");
				}
			}
		}

		private Border3DStyle myBorder3DStyle = Border3DStyle.Flat;
		[Category("Appearance")]
		[DefaultValue(Border3DStyle.Flat)]
		[Description("The 3D border style of the ruler.")]
		public virtual Border3DStyle Border3DStyle
		{
			get {return myBorder3DStyle; }
			set
			{

				if (myBorder3DStyle != value)
				{
					myBorder3DStyle = value;
					ResetBitmapGraphics();
					this.RaisePropertyChangedEvent("Border3DStyle");
				}
			}
		}
		
		private List<CRulerCursor> myCursors = new List<CRulerCursor>();
		private PropertyChangedEventHandler myCursorChangingHandler;
		private PropertyChangedEventHandler myCursorChangedHandler;

		private bool myShowsCursors = true;
		[Category("Ruler Display")]
		[DefaultValue(true)]
		[Description("Determines wether the ruler's collection of CRulerCursors will be displayed.")]
		public virtual bool ShowsCursors
		{
			get
			{
				return myShowsCursors;
			}
			set
			{
				if (myShowsCursors != value)
				{
					myShowsCursors = value;
					ResetRuler();
					this.RaisePropertyChangedEvent("ShowsCursors");
				}
			}
		}
		
		private bool myShowsNumbers = true;
		[Category("Ruler Display")]
		[DefaultValue(true)]
		[Description("The visibility of the text on the ruler.")]
		public virtual bool ShowsNumbers
		{
			get
			{
				return myShowsNumbers;
			}
			set
			{
				if (myShowsNumbers != value)
				{
					myShowsNumbers = value;
					ResetRuler();
					this.RaisePropertyChangedEvent("ShowsNumbers");
				}
			}
		}

		/// <summary>
		/// Each ruler gets its own copy, so ResetMarks and external edits never touch the shared
		/// defaults.
		/// </summary>
		private CRulerMark[] myMarks = (CRulerMark[])myDefaultMarks.Clone();
		[Category("Measurement")]
		[Description("The measurements used when drawing the intervals onto the ruler.")]
		public virtual CRulerMark[] Marks
		{
			get
			{
				return myMarks;
			}
			set
			{
				// Equals on arrays compares references, so assigning a different array with the
				// same contents still counts as a change.
				if (!myMarks.Equals(value))
				{
					myMarks=value;
					ResetRuler();
					this.RaisePropertyChangedEvent("Marks");
				}
			}
		}

		/// <summary>
		/// Follows the designer's ShouldSerialize/Reset naming pattern. Marks are written only when
		/// they differ element by element from the defaults, and ResetMarks restores a fresh copy.
		/// </summary>
		private bool ShouldSerializeMarks()
		{
			return Marks == null || !Marks.SequenceEqual(myDefaultMarks);
		}
		private void ResetMarks()
		{
			myMarks = (CRulerMark[])myDefaultMarks.Clone();
		}

		private double[] myIntervals = (double[])myDefaultIntervals.Clone();
		[Category("Measurement")]
		[Description("The intervals on the ruler.")]
		public virtual double[] Intervals
		{
			get
			{
				return myIntervals;
			}
			set
			{
				if(myIntervals != value)
				{
					// A null array is accepted, and DrawMarks then draws nothing.
					if (value != null)
					{
						for (int i = 0; i < value.Length; i++)
						{
							if (value[i] <= 0) 
							{
								throw new Exception("All intervals must be positive, non-zero values.");
							}
						}
						// Sorting and then reversing reorders the caller's own array in place into
						// descending order; for example {1, 10, 5} becomes {10, 5, 1}. DrawMarks
						// treats index 0 as the largest interval.
						Array.Sort(value);
						Array.Reverse(value);
					}
					myIntervals = value;
					ResetRuler();
					this.RaisePropertyChangedEvent("Intervals");
				}
			}
		}		

		/// <summary>
		/// Intervals are serialized only when they differ from the defaults. ResetIntervals
		/// restores a fresh copy of the defaults.
		/// </summary>
		private bool ShouldSerializeIntervals()
		{
			return Intervals == null || !Intervals.SequenceEqual(myDefaultIntervals);
		}

		private void ResetIntervals()
		{
			myIntervals = (double[])myDefaultIntervals.Clone();
		}

		private double myStartValue = 0.0;
		[Category("Measurement")]
		[DefaultValue(0.0f)]
		[Description("The value, in selected units, at which the ruler begins measuring.")]
		public virtual double StartValue
		{
			get
			{
				return myStartValue;
			}
			set
			{
				if(myStartValue != value)
				{
					myStartValue = value;
					ResetRuler();
					this.RaisePropertyChangedEvent("StartValue");
				}
			}
			
		}


		/// <summary>
		/// The ruler value at the far edge. The visible length along the ruler, minus both borders,
		/// is converted through document units into ruler units.
		/// </summary>
		public double EndValue
		{
			get
			{
				int orientationLength = (this.Orientation == Orientation.Horizontal)?this.Width:this.Height;
				orientationLength = orientationLength - 2*GetBorderWidth();
				return ConvertDocToUnits(ConvertPixelToDoc(orientationLength));
			}
		}

		[Category("Measurement")]
		[Description("The StartValue of the ruler using document units.")]
		public virtual double DocStartValue
		{
			// StartValue expressed in document units. The setter converts back and goes through
			// StartValue, so the ruler resets and notifies listeners.
			get
			{
				return ConvertUnitsToDoc(StartValue);
			}
			set
			{
				StartValue = ConvertDocToUnits(value);
			}
		}


		private float myWorldScale = 1.0f;
		[Category("Ruler Display")]
		[DefaultValue(1.0f)]
		[Description("The ratio of displayed units to normally scaled units.")]
		public virtual float WorldScale
		{
			get 
			{
				return myWorldScale;
			}
			set
			{
				// Zero and negative values are rejected because PixelsToDoc divides by this scale.
				if (value <= 0)
				{
					throw new Exception("WorldScale must be a value greater than zero.");
				}
				if (myWorldScale != value)
				{
					myWorldScale = value;
					ResetRuler();
					this.RaisePropertyChangedEvent("WorldScale");
				}
			}
		}

		private float myDocScale = 1.0f;
		[Category("Ruler Display")]
		[DefaultValue(1.0f)]
		[Description("The ratio of displayed document units to normally scaled document units.")]
		public virtual float DocScale
		{
			get 
			{
				return myDocScale;
			}
			set
			{
				// Zero and negative values are rejected for the same reason as WorldScale:
				// PixelsToDoc divides by this scale.
				if (value <= 0)
				{
					throw new Exception("DocScale must be a value greater than zero.");
				}
				if (myDocScale != value)
				{
					myDocScale = value;
					ResetRuler();
					this.RaisePropertyChangedEvent("DocScale");
				}
			}
		}

		private bool myReverseDirection;
		[Category("Ruler Appearance")]
		[DefaultValue(false)]
		[Description("The direction of the ruler's measurement.")]
		public virtual bool ReverseDirection
		{
			get
			{
				return myReverseDirection;
			}
			set
			{
				if (myReverseDirection != value)
				{
					myReverseDirection = value;
					ResetRuler();
					this.RaisePropertyChangedEvent("ReverseDirection");
				}
			}
		}

		/// <summary>
		/// The inner area, inset by the border width on every side. Marks and cursors are clipped
		/// to it, so the border stays intact.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				int borderWidth = GetBorderWidth();
				return new Rectangle(borderWidth, borderWidth, this.Width - (2 * borderWidth), this.Height - (2 * borderWidth));
			}
		}

		public Color MarkColor {get;set;}
		public Color BorderColor {get;set;}

		#endregion

		#region Constructor

		public CRuler()
		{
			// Opaque skips background erasing, because OnPaint covers the clipped area with the
			// cached bitmap. ResizeRedraw repaints on any size change, and DoubleBuffer draws
			// off-screen.
			this.SetStyle(ControlStyles.UserPaint | 
				ControlStyles.Opaque |
				ControlStyles.ResizeRedraw | 
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);
			this.UpdateStyles();
			// The two cursor handlers are created once, so AddCursor and RemoveCursor attach and
			// detach the same delegates.
			myCursorChangingHandler = new PropertyChangedEventHandler(cursor_PropertyChanging);
			myCursorChangedHandler = new PropertyChangedEventHandler(cursor_PropertyChanged);
			this.Size = new Size(300, 22);
			MarkColor = Color.Black;
		}

		#endregion

		#region INotifyPropertyChanged Methods

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs evt)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, evt);
			}
			
			// Every property notification also invalidates the control. This is how a setter that
			// only called ResetRuler gets the bitmap rebuilt on the next paint.
			Invalidate();
		}

		private void RaisePropertyChangedEvent( string propname)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(propname));
		}

		#endregion

		#region Cursor Methods

		public virtual void AddCursor(CRulerCursor c)
		{
			// A cursor already in the list is ignored, so its handlers are never attached twice.
			// Invalidating its area shows it without rebuilding the ruler bitmap.
			if (!myCursors.Contains(c))
			{
				myCursors.Add(c);
				c.PropertyChanging += myCursorChangingHandler;
				c.PropertyChanged += myCursorChangedHandler;
				InvalidateCursor(c);
			}
		}

		public virtual void RemoveCursor(CRulerCursor c)
		{
			if (myCursors.Contains(c))
			{
				// Invalidating before removal uses the cursor's current position, so the area
				// where it was drawn repaints without it.
				InvalidateCursor(c);
				c.PropertyChanging -= myCursorChangingHandler;
				c.PropertyChanged -= myCursorChangedHandler;
				myCursors.Remove(c);
			}
		}

		public virtual bool ContainsCursor(CRulerCursor c)
		{
			return myCursors.Contains(c);
		}

		public IEnumerable<CRulerCursor> GetCursorEnumerable()
		{
			// Returns the internal list itself rather than a copy.
			return myCursors;
		}

		#endregion

		#region Conversion Methods

		/// <summary>
		/// Converts a pixel distance to document measurement
		/// </summary>
		public double ConvertPixelToDoc(float pixelMeasure)
		{
			// The steps run in this order: remove the border offset, mirror against the full width
			// or height if reversed, scale to document units, then add the start. For example,
			// with no border, no reversal, DocScale 2, WorldScale 1 and start 0, pixel 40 becomes
			// 20 document units.
			float ret = pixelMeasure - GetBorderWidth();
			if (ReverseDirection)
			{
				ret = (this.Orientation == Orientation.Horizontal) ? this.Width - ret : this.Height - ret;
			}
			return PixelsToDoc(ret) + ConvertUnitsToDoc(StartValue);
		}

		/// <summary>
		/// Converts a document measure to the correct pixel distance
		/// </summary>
		public float ConvertDocToPixel(double docMeasure)
		{
			// The inverse of ConvertPixelToDoc. The start is subtracted after both values are
			// scaled to pixels, the result is mirrored when reversed, and the border is added
			// back. For example, with DocScale 2 and start 0, document 20 gives 40 pixels, or 260
			// when reversed on a 300-wide ruler.
			float ret = (float)(DocToPixels(docMeasure) - DocToPixels(ConvertUnitsToDoc(StartValue)));
			if (ReverseDirection) 
			{
				ret = (this.Orientation == Orientation.Horizontal) ? this.Width - ret : this.Height - ret;
			}
			return ret + GetBorderWidth();
		}

		public double ConvertDocToUnits(double value)
		{
			// Document units are treated as CDrawUnit.Pixel. The X or Y conversion follows
			// Orientation, so a vertical ruler uses the vertical conversion.
			if (Orientation == Orientation.Horizontal)
			{
				return CDrawUnits.ConvertX(value,CDrawUnit.Pixel, this.Units);
			}
			else
			{
				return CDrawUnits.ConvertY(value,CDrawUnit.Pixel, this.Units);
			}
		}

		public double ConvertUnitsToDoc(double value)
		{
			if (Orientation == Orientation.Horizontal)
			{
				return CDrawUnits.ConvertX(value, Units, CDrawUnit.Pixel);
			}
			else
			{
				return CDrawUnits.ConvertY(value, Units, CDrawUnit.Pixel);
			}
		}

		private double DocToPixels(double value)
		{
			// The two scales multiply, so DocScale 2 and WorldScale 1.5 make one document unit 3
			// pixels. PixelsToDoc divides by the same factors.
			return value * DocScale * WorldScale;
		}

		private double PixelsToDoc(double value)
		{
			return (value / DocScale) / WorldScale;
		}

		private int GetBorderWidth()
		{
			// The border thickness on one side, taken from system metrics. DisplayRectangle, the
			// conversions and the drawing code all inset by this amount.
			switch (BorderStyle)
			{
				case BorderStyle.FixedSingle:
					return SystemInformation.BorderSize.Width;

				case BorderStyle.Fixed3D:
					return SystemInformation.Border3DSize.Width;

				default: // .BorderStyle.None
					return 0;
			}
		}
		#endregion

		#region Overriden methods

		protected override void OnResize(EventArgs e)
		{
			// Base will cause a repaint, so no additional invalidation needed here
			if ((Width > 0) && (Height > 0))
			{
				ResetBitmapGraphics();
			}
			base.OnResize (e);
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			// Colours and the font are baked into the cached bitmap, so each of these changes
			// marks it stale.
			ResetRuler();
			base.OnBackColorChanged (e);
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			ResetRuler();
			base.OnForeColorChanged (e);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			ResetRuler();
			base.OnFontChanged (e);
		}

		protected override void OnSystemColorsChanged(EventArgs e)
		{
			ResetRuler();
			base.OnSystemColorsChanged (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if ((Width <= 0) || (Height <= 0))
			{
				return;
			}

			System.Drawing.Graphics graphics = e.Graphics;
			// Only the invalidated area is copied. GetBitmap first rebuilds the bitmap if it is
			// stale.
			Rectangle rectBuffer = e.ClipRectangle;

			graphics.DrawImage(GetBitmap(), rectBuffer, rectBuffer, GraphicsUnit.Pixel);

			if (ShowsCursors)
			{
				// Cursors are drawn directly on the screen graphics at each paint, over the
				// bitmap. They are clipped to the inner area, so moving one never needs a bitmap
				// rebuild and never covers the border.
				graphics.SetClip(this.DisplayRectangle);
				DrawCursors(graphics);
			}
		}

		#endregion

		#region Ruler Drawing

		protected virtual void DrawCursors(Graphics g)
		{
			foreach (CRulerCursor cur in myCursors)
			{
				cur.Paint(g, this, ConvertDocToPixel(cur.Value));
			}
		}

		protected virtual void DrawNumber(Graphics g, Brush backBrush, Brush textBrush, 
			StringFormat sf,
			CRulerMark rm, double number)
		{
			// The label's centre is placed at the point from GetTextLocation, because DrawMarks
			// passes a StringFormat centred on both axes. The graphics are translated and rotated
			// to that point so the string is drawn at the origin. Save and Restore undo both
			// transforms before the next label.
			string text = GetTextForNumber(number);
			SizeF strSize = g.MeasureString(text, Font, new PointF(0.0f, 0.0f), sf);
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
            // The TextOrientation enum's numeric value is used directly as the rotation angle in
            // degrees.
            float textOrientation = (float)TextOrientation;
			float pixelTickValue = ConvertDocToPixel(ConvertUnitsToDoc(number));
			PointF textLocation = GetTextLocation(strSize, pixelTickValue, textOrientation);
			g.TranslateTransform(textLocation.X, textLocation.Y);
			g.RotateTransform((float)textOrientation);
			g.DrawString(text, Font, textBrush,new PointF(0,0) ,sf);
			g.Restore(state);
		}

		public virtual string GetTextForNumber(double number)
		{
			// TextFormat is a composite format string with the value as argument 0. The default
			// "{0:G}" gives, for example, "50" or "0.5".
			return string.Format(TextFormat, number);
		}

		protected virtual void DrawMark(Graphics g, CRulerMark rm, double number)
		{
			// Start and End are fractions of the inner thickness across the ruler. For example, a
			// horizontal ruler 22 pixels high with no border and a mark from 0.5 to 1.0 draws from
			// y 11 to y 22 at the tick's x position.
			float pixelTickValue = ConvertDocToPixel(ConvertUnitsToDoc(number));
			Pen markPen = new Pen(MarkColor, rm.Width);

			int borderWidth = GetBorderWidth();
			if (Orientation == Orientation.Horizontal)
			{
				int h = Height - (2 * borderWidth);
				g.DrawLine(markPen, pixelTickValue, (rm.Start * h) + borderWidth,
					pixelTickValue, (rm.End * h) + borderWidth);
			}
			else
			{
				int w = Width - (2 * borderWidth);
				g.DrawLine(markPen, (rm.Start * w) + borderWidth, pixelTickValue,
					(rm.End * w) + borderWidth, pixelTickValue);
			}
			markPen.Dispose();
		}		

		// Algorithm details...
		//
		// for each interval, in reverse order (largest to smallest), starting at Interval[currDrawIndex]
		//	lastValue = start
		//	while number is less than lastvalue + interval
		//	{
		//		determine whether any smaller interval will hit on number (mod == 0)
		//		if it does, don't call DrawNumber
		//		move on
		//	}
		//	indexMark--
		protected virtual void DrawMarks(Graphics g, Brush backBrush)
		{
			// Nothing is drawn unless there are both marks and intervals.
			if ((Marks == null) || (Marks.Length < 1) || 
				(Intervals == null) || (Intervals.Length < 1))
			{
				return;
			}


			int pixelMeasure = (this.Orientation == Orientation.Horizontal) ? this.Width : this.Height;
			pixelMeasure = pixelMeasure - 2 * GetBorderWidth();



			// The intervals are in decreasing order: [big ---------> little]
			// [difference] is the difference of the index of the interval to the start of the marks
			// the idea about difference is that although there are n intervals, there might be
			//   fewer marks in the array (maxindex - index < marks.length), so we might not use
			//   all of the intervals (in this case, difference = maxindex - index - marks.length

			int biggestInterval = Intervals.Length - 1;
			// Starting from the last and smallest interval, this skips intervals whose on-screen
			// spacing is 3 pixels or less. The index left over is the finest interval wide enough
			// to draw, or -1 if none is.
			while (biggestInterval >= 0 && DocToPixels(ConvertUnitsToDoc(Intervals[biggestInterval])) <= 3)
			{
				biggestInterval--;
			}
			
			// calculate the start id difference
			int startDifference = biggestInterval - Marks.Length + 1;
			// When no interval qualifies, biggestInterval is -1, startDifference clamps to 0, and
			// the loop below never runs.
			if (startDifference < 0)
			{
				startDifference = 0;
			}
			// calculate largest index possible in the marks
			int markID = biggestInterval - startDifference;

			SolidBrush textBrush = new SolidBrush(ForeColor);
			StringFormat strFormat = new StringFormat( StringFormatFlags.NoWrap | StringFormatFlags.NoClip );
				
			strFormat.Alignment = StringAlignment.Center;
			strFormat.LineAlignment = StringAlignment.Center;

			// The loop runs from the finest interval to the coarsest, with markID stepping down
			// alongside it. The finest drawn interval therefore gets the highest mark index used.
			for ( int intervalID = biggestInterval; intervalID >= startDifference; intervalID--, markID--)
			{
				CRulerMark rm = Marks[markID];
				double interval = Intervals[intervalID];
				
				double lastValue;
				double oneAfterLast;
                // lastValue is the largest multiple of the interval at or before the low end of
                // the visible range. oneAfterLast is one interval past the multiple at or before
                // the high end. With ReverseDirection the low end lies at the far pixel edge, so
                // the two edges swap. For example, a visible range of 12 to 57 with interval 10
                // yields 10, 20, 30, 40 and 50; the 10 lies before the start and is clipped.
                if (ReverseDirection)
                {
                    lastValue = (Math.Floor(this.ConvertDocToUnits(this.ConvertPixelToDoc(pixelMeasure))/interval)*interval);
                    oneAfterLast = Math.Floor(this.ConvertDocToUnits(this.ConvertPixelToDoc(0.0f))/interval)*interval + interval;
                }
                else
                {
                    lastValue = (Math.Floor(this.ConvertDocToUnits(this.ConvertPixelToDoc(0.0f))/interval)*interval);
                    oneAfterLast = Math.Floor(this.ConvertDocToUnits(this.ConvertPixelToDoc(pixelMeasure))/interval)*interval + interval;
                }

                for (double value = lastValue;
					value < oneAfterLast;
					value += interval)
				{
					bool sub = false;
					// Indices below intervalID hold coarser intervals. A value that is an exact
					// multiple of one of them, as 0 always is, is left to that coarser pass. Each
					// position then gets only one mark and label; for example, the 10-interval
					// pass skips 50 when 50 is also drawn.
					for (int subIndex = intervalID-1; subIndex >= startDifference; subIndex--)
					{
						if ((value % Intervals[subIndex]) == 0)
						{
							sub = true;
							break;
						}
					}
					if (!(sub))
					{
						// value is the .NET double unit value that is the current total
						//  measure (not in pixel value).  dist is used to determine the screen
						//  location of this value
						if (ShowsNumbers && rm.Numbered)
						{
							DrawNumber(g, backBrush, textBrush, strFormat, rm, value);
						}
						DrawMark(g, rm, value);
					}
				}
			}

			// These brushes and formats are created once per redraw and released after every
			// interval has been drawn.
			strFormat.Dispose();
			textBrush.Dispose();
		}

		private PointF GetTextLocation(SizeF stringSize, float pixelMeasure, float angle)
		{
			// Works in ruler-relative terms first: textX runs along the ruler and textY across it.
			// The two are swapped at the end for vertical rulers.
			float textX = 0;
			float textY = 0;
			int height = Height;
			float offsetX;
			float offsetY;

			// offsetX and offsetY are half the text's extent along and across the ruler. Width and
			// height trade places for any angle that is not a multiple of 180.
			if ((angle % 180) == 0)
			{
				offsetX = (stringSize.Width/2);
				offsetY = (stringSize.Height/2);
			}
			else
			{
				offsetX = (stringSize.Height/2);
				offsetY = (stringSize.Width/2);
			}

			if (Orientation == Orientation.Vertical)
			{
				// On a vertical ruler the along and across halves swap, the along offset is
				// negated, and the cross-ruler extent becomes Width.
				float t = offsetX;
				offsetX = offsetY;
				offsetY = t;
				offsetX = -offsetX;
				height = Width;
			}

			switch (TextAlignment)
			{
				// Left alignment puts the text's centre half its extent plus one pixel before the
				// tick, Right puts it after, and Center puts it on the tick. Top, Middle and
				// Bottom place it against the near border, at mid-thickness, or against the far
				// border.
				case ContentAlignment.TopLeft:
					textX = (pixelMeasure) - offsetX-1;
					textY = GetBorderWidth() + offsetY;
					break;
				case ContentAlignment.TopCenter:
					textX = pixelMeasure;
					textY = GetBorderWidth() + offsetY;
					break;
				case ContentAlignment.TopRight:
					textX = pixelMeasure + offsetX+1;
					textY = GetBorderWidth() + offsetY;
					break;
				case ContentAlignment.MiddleLeft:
					textX = (pixelMeasure) - offsetX-1;
					textY = height/2;
					break;
				case ContentAlignment.MiddleCenter:
					textX = pixelMeasure;
					textY = (height/2);
					break;
				case ContentAlignment.MiddleRight:
					textX = pixelMeasure + offsetX+1;
					textY = height/2;
					break;
				case ContentAlignment.BottomLeft:
					textX = (pixelMeasure) - offsetX-1;
					textY = height - GetBorderWidth() - offsetY;
					break;
				case ContentAlignment.BottomCenter:
					textX = pixelMeasure;
					textY = height  - GetBorderWidth() - offsetY;
					break;
				case ContentAlignment.BottomRight:
					textX = pixelMeasure + offsetX+1;
					textY = height - GetBorderWidth() - offsetY;
					break;
			} 
			if (Orientation == Orientation.Horizontal)
			{
				return new PointF(textX, textY);
			}
			else
			{
				return new PointF(textY, textX);
			}
		}

		#endregion

		#region Bitmap

		private Bitmap myBitmap;
		private Graphics myGraphics = null;
		private bool myRulerValid = false;

		public Bitmap GetBitmap()
		{
			// Rebuilds the bitmap first if it is stale. The returned bitmap remains owned by the
			// ruler and is disposed on the next resize or border change.
			RedrawRuler();
			return myBitmap;
		}

		private void ResetBitmapGraphics()
		{
			// Drops the bitmap and its Graphics so that RedrawRuler recreates both at the current
			// size with the current border.
			if (myGraphics != null) 
			{
				myGraphics.Dispose();
				myGraphics = null;
			}
			if (myBitmap != null)
			{
				myBitmap.Dispose();
				myBitmap = null;
			}
			ResetRuler();
		}

		private void ResetRuler()
		{
			// Only marks the drawing stale. The work happens lazily in RedrawRuler on the next
			// GetBitmap call.
			myRulerValid = false;
		}

		private void RedrawRuler()
		{
			// Create new bitmap if one does not exist, or is invalid (based on whether or not
			//  the Size property has changed
			if ((myBitmap == null) || (myGraphics == null)) 
			{
				myBitmap = new Bitmap(Width, Height);
				myGraphics = Graphics.FromImage(myBitmap);
				// Set the border style up here so its properly indented later
				if (BorderStyle == BorderStyle.FixedSingle) 
				{
					ControlPaint.DrawBorder(myGraphics, ClientRectangle, this.BorderColor, ButtonBorderStyle.Solid);
				}
				else if (BorderStyle == BorderStyle.Fixed3D) 
				{
					ControlPaint.DrawBorder3D(myGraphics, ClientRectangle, Border3DStyle);
				}
				// The clip keeps later fills and marks inside the border drawn just above, so the
				// border is painted only once per bitmap.
				myGraphics.SetClip(this.DisplayRectangle);
			}

			// Determine whether or not to redraw the ruler
			if (!myRulerValid) 
			{
				myRulerValid = true;
				// The fill below is clipped to the inner area, so it wipes the old marks but keeps
				// the border.
				Brush backBrush = new SolidBrush(BackColor);

				//Clear the canvas
				myGraphics.FillRectangle(backBrush, myGraphics.ClipBounds);

				myGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				DrawMarks(myGraphics, backBrush);

				backBrush.Dispose();
			}
		}
		#endregion

		#region Cursor Updating

		private Rectangle ClipRectInBorder(Rectangle rect)
		{
			// A cursor's paint bounds are trimmed to the inner area, so invalidation never reaches
			// the border.
			Rectangle inside = DisplayRectangle;
			inside.Intersect(rect);
			return inside;
		}

		private void cursor_PropertyChanging(object sender, PropertyChangedEventArgs e)
		{
			// Both notifications invalidate the cursor's current paint bounds, so whichever
			// position it reports at each one is repainted.
			InvalidateCursor((CRulerCursor)sender);
		}

		private void cursor_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			InvalidateCursor((CRulerCursor)sender);
		}
		
		private void InvalidateCursor(CRulerCursor c)
		{
 			Invalidate(ClipRectInBorder(c.GetPaintBounds(this, ConvertDocToPixel(c.Value))));
		}

		#endregion

	}
}
