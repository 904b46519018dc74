using System;
using System.Drawing;

namespace Node.Draw
{
	//============================================================
	// class CDrawUnits
	//============================================================
	public class CDrawUnits
	{
		/// <summary>
		/// The one instance behind every static member. The field initializer runs once, so the DPI
		/// read in the constructor stays fixed for the process, and names set through SetUnitName
		/// are shared by all callers.
		/// </summary>
		private static CDrawUnits myGlobalDrawUnits = new CDrawUnits();

		//------------------------------------------------------------
		private double myDpiX;
		private double myDpiY;

		/// <summary>
		/// Gets the DP in x.
		/// </summary>
		public static double DpiX
		{
			get { return myGlobalDrawUnits.myDpiX; }
		}

		/// <summary>
		/// Gets the DP in  y.
		/// </summary>
		public static double DpiY
		{
			get { return myGlobalDrawUnits.myDpiY; }
		}

		//------------------------------------------------------------

		// make this class a singleton
		private CDrawUnits()
		{
			// The resolution is read from a Graphics on a 1x1 bitmap, so no window handle is
			// needed. Both objects are disposed once the two values are copied.
			Bitmap b = new Bitmap(1,1);
			Graphics g = Graphics.FromImage(b);
			myDpiX = g.DpiX;
			myDpiY = g.DpiY;
			g.Dispose();
			b.Dispose();
		}

		/// <summary>
		/// Converts a value from one unit to another in the x direction.
		/// </summary>
		/// <param name="val">The value to convert.</param>
		/// <param name="from">The unit to convert from.</param>
		/// <param name="to">The unit to convert to.</param>
		/// <returns>The converted value.</returns>
		public static double ConvertX(double val, CDrawUnit from, CDrawUnit to)
		{
			// Converts in two steps: first to pixels using the horizontal DPI, then from pixels to
			// the target. Pixel and None match no case in either switch, so both pass through as
			// raw pixels. Example at 96 DPI: 10 mm gives 10 * 96 / 25.4 ≈ 37.8 px, and 37.8 / 96 ≈
			// 0.394 in.
			if (from == to)
			{
				return val;
			}
			else
			{
				double pixel_val = val;
				switch (from) 
				{
					case CDrawUnit.Millimeter:
						pixel_val *= DpiX / 25.4;
						break;
					case CDrawUnit.Centimeter:
						pixel_val *= DpiX / 2.54;
						break;
					case CDrawUnit.Meter:
						// 0.0254 is metres per inch, so this factor is pixels per metre: 96 /
						// 0.0254 ≈ 3779.5 at 96 DPI.
						pixel_val *= DpiX / 0.0254;
						break;
					case CDrawUnit.Point:
						pixel_val *= DpiX / 72.0;
						break;
					case CDrawUnit.Inch:
						pixel_val *= DpiX;
						break;
					case CDrawUnit.Foot:
						pixel_val *= DpiX * 12.0;
						break;
					case CDrawUnit.Yard:
						pixel_val *= DpiX * 36.0;
						break;
				}
				
				switch (to) 
				{
					case CDrawUnit.Millimeter:
						pixel_val /= DpiX / 25.4;
						break;
					case CDrawUnit.Centimeter:
						pixel_val /= DpiX / 2.54;
						break;
					case CDrawUnit.Meter:
						pixel_val /= DpiX / 0.0254;
						break;
					case CDrawUnit.Point:
						pixel_val /= DpiX / 72.0;
						break;
					case CDrawUnit.Inch:
						pixel_val /= DpiX;
						break;
					case CDrawUnit.Foot:
						pixel_val /= DpiX * 12.0;
						break;
					case CDrawUnit.Yard:
						pixel_val /= DpiX * 36.0;
						break;
				}
				return pixel_val;
			}
		}

		/// <summary>
		/// Converts a value from one unit to another in the y direction.
		/// </summary>
		/// <param name="val">The value to convert.</param>
		/// <param name="from">The unit to convert from.</param>
		/// <param name="to">The unit to convert to.</param>
		/// <returns>The converted value.</returns>
		public static double ConvertY(double val, CDrawUnit from, CDrawUnit to)
		{
			// Same steps as ConvertX but with the vertical DPI, which can differ from the
			// horizontal one. Keep the unit tables of the two methods in step.
			if (from == to)
			{
				return val;
			}
			else
			{
				double pixel_val = val;
				switch (from) 
				{
					case CDrawUnit.Millimeter:
						pixel_val *= DpiY / 25.4;
						break;
					case CDrawUnit.Centimeter:
						pixel_val *= DpiY / 2.54;
						break;
					case CDrawUnit.Meter:
						pixel_val *= DpiY / 0.0254;
						break;
					case CDrawUnit.Point:
						pixel_val *= DpiY / 72.0;
						break;
					case CDrawUnit.Inch:
						pixel_val *= DpiY;
						break;
					case CDrawUnit.Foot:
						pixel_val *= DpiY * 12.0;
						break;
					case CDrawUnit.Yard:
						pixel_val *= DpiY * 36.0;
						break;
				}
				switch (to) 
				{
					case CDrawUnit.Millimeter:
						pixel_val /= DpiY / 25.4;
						break;
					case CDrawUnit.Centimeter:
						pixel_val /= DpiY / 2.54;
						break;
					case CDrawUnit.Meter:
						pixel_val /= DpiY / 0.0254;
						break;
					case CDrawUnit.Point:
						pixel_val /= DpiY / 72.0;
						break;
					case CDrawUnit.Inch:
						pixel_val /= DpiY;
						break;
					case CDrawUnit.Foot:
						pixel_val /= DpiY * 12.0;
						break;
					case CDrawUnit.Yard:
						pixel_val /= DpiY * 36.0;
						break;
				}
				return pixel_val;
			}
		}

		/// <summary>
		/// Formats a value as a string with the unit abbreviated name.
		/// </summary>
		/// <param name="val">The value to format.</param>
		/// <param name="u">The unit.</param>
		/// <returns>The formatted output.</returns>
		public static string Format(double val, CDrawUnit u)
		{
			// The number uses the current culture, the same culture double.Parse reads in Parse,
			// so the output can be parsed back. None gets no suffix, which avoids a trailing space
			// after the empty abbreviation.
			if (u == CDrawUnit.None)
                return val.ToString();
			else
				return val.ToString() + " " + UnitAbbreviatedName(u);
		}

		/// <summary>
		/// Formats a value as a string with the unit abbreviated name.
		/// </summary>
		/// <param name="val">The value to format.</param>
		/// <param name="u">The unit.</param>
		/// <returns>The formatted output.</returns>
		public static string Format(float val, CDrawUnit u)
		{
			if (u == CDrawUnit.None)
				return val.ToString();
			else
				return val.ToString() + " " + UnitAbbreviatedName(u);
		}

		/// <summary>
		/// Parses a string containing a value and an optional unit as their long or abbreviated names.
		/// </summary>
		/// <param name="s">The string to parse.</param>
		/// <param name="u">The unit that was parsed, or CDrawUnit.None if no unit was found.</param>
		/// <returns>The value.</returns>
		public static double Parse(string s, out CDrawUnit u)
		{
			// Returns 0 with None when the number cannot be parsed or s is null, because every
			// exception is caught below. An unrecognised unit keeps the parsed value and returns
			// None.
			u = CDrawUnit.None;
			double val = 0;
			try
			{
				string unitstring = "";
				int startindex = s.Length - 1;
				// Splits at the last digit: "12.5 mm" gives "12.5" and " mm". With no digit at
				// all, the whole string goes to double.Parse, which then normally throws and
				// yields 0.
				while (startindex >= 0 && !Char.IsDigit(s[startindex]))
					startindex--;
				if (startindex >= 0)
				{
					++startindex;
					val = double.Parse(s.Substring(0, startindex));
					unitstring = s.Substring(startindex);
				}
				else
					val = double.Parse(s);
				if (unitstring.Length > 0)
				{
					unitstring = unitstring.TrimStart(null); // remove leading spaces
					// Input is lowercased before matching, so only lowercase names can match.
					// Names passed to SetUnitName must be lowercase to be recognised here.
					unitstring = unitstring.ToLower();
					// Order matters because matching is by prefix. Long names come first, so
					// "millimeter" is not taken by the "m" abbreviation. "mm" is tried before "m",
					// so millimetres are not read as metres. Text after a unit name is ignored, so
					// "5 inches" is read as inches.
					if (MatchLong(unitstring, CDrawUnit.Pixel))
						u = CDrawUnit.Pixel;
					else if (MatchLong(unitstring, CDrawUnit.Millimeter))
						u = CDrawUnit.Millimeter;
					else if (MatchLong(unitstring, CDrawUnit.Centimeter))
						u = CDrawUnit.Centimeter;
					else if (MatchLong(unitstring, CDrawUnit.Meter))
						u = CDrawUnit.Meter;
					else if (MatchLong(unitstring, CDrawUnit.Point))
						u = CDrawUnit.Point;
					else if (MatchLong(unitstring, CDrawUnit.Inch))
						u = CDrawUnit.Inch;
					else if (MatchLong(unitstring, CDrawUnit.Foot))
						u = CDrawUnit.Foot;
					else if (MatchLong(unitstring, CDrawUnit.Yard))
						u = CDrawUnit.Yard;
					else if (MatchAbbrev(unitstring, CDrawUnit.Pixel))
						u = CDrawUnit.Pixel;
					else if (MatchAbbrev(unitstring, CDrawUnit.Millimeter))
						u = CDrawUnit.Millimeter;
					else if (MatchAbbrev(unitstring, CDrawUnit.Centimeter))
						u = CDrawUnit.Centimeter;
					else if (MatchAbbrev(unitstring, CDrawUnit.Meter))
						u = CDrawUnit.Meter;
					else if (MatchAbbrev(unitstring, CDrawUnit.Point))
						u = CDrawUnit.Point;
					else if (MatchAbbrev(unitstring, CDrawUnit.Inch))
						u = CDrawUnit.Inch;
					else if (MatchAbbrev(unitstring, CDrawUnit.Foot))
						u = CDrawUnit.Foot;
					else if (MatchAbbrev(unitstring, CDrawUnit.Yard))
						u = CDrawUnit.Yard;
					else
						u = CDrawUnit.None;
				}
			}
			catch(Exception)
			{
				u = CDrawUnit.None;
			}
			return val;
		}

		private static bool MatchAbbrev(string s, CDrawUnit u)
		{
			return s.StartsWith(UnitAbbreviatedName(u));
		}
		
		private static bool MatchLong(string s, CDrawUnit u)
		{
			return s.StartsWith(UnitLongName(u));
		}

		/// <summary>
		/// Default names. Format writes the abbreviation, and Parse accepts either form.
		/// </summary>
		private string myPixelAbbrevName = "px";
		private string myMillimeterAbbrevName = "mm";
		private string myCentimeterAbbrevName = "cm";
		private string myMeterAbbrevName = "m";
		private string myPointAbbrevName = "pt";
		private string myInchAbbrevName = "in";
		private string myFootAbbrevName = "ft";
		private string myYardAbbrevName = "yd";

		private string myPixelLongName = "pixel";
		private string myMillimeterLongName = "millimeter";
		private string myCentimeterLongName = "centimeter";
		private string myMeterLongName = "meter";
		private string myPointLongName = "point";
		private string myInchLongName = "inch";
		private string myFootLongName = "foot";
		private string myYardLongName = "yard";

		/// <summary>
		/// Returns the abbreviated name for given unit.
		/// </summary>
		/// <param name="u">The unit.</param>
		/// <returns>The name.</returns>
		public static string UnitAbbreviatedName(CDrawUnit u)
		{
			// Returns an empty string for None or any unlisted value.
			switch (u)
			{
				case CDrawUnit.Pixel:
					return myGlobalDrawUnits.myPixelAbbrevName;
				case CDrawUnit.Millimeter:
					return myGlobalDrawUnits.myMillimeterAbbrevName;
				case CDrawUnit.Centimeter:
					return myGlobalDrawUnits.myCentimeterAbbrevName;
				case CDrawUnit.Meter:
					return myGlobalDrawUnits.myMeterAbbrevName;
				case CDrawUnit.Point:
					return myGlobalDrawUnits.myPointAbbrevName;
				case CDrawUnit.Inch:
					return myGlobalDrawUnits.myInchAbbrevName;
				case CDrawUnit.Foot:
					return myGlobalDrawUnits.myFootAbbrevName;
				case CDrawUnit.Yard:
					return myGlobalDrawUnits.myYardAbbrevName;
				default:
					return "";
			}
		}
		
		/// <summary>
		/// Returns the long name for given unit.
		/// </summary>
		/// <param name="u">The unit.</param>
		/// <returns>The name.</returns>
		public static string UnitLongName(CDrawUnit u)
		{
			switch (u)
			{
				case CDrawUnit.Pixel:
					return myGlobalDrawUnits.myPixelLongName;
				case CDrawUnit.Millimeter:
					return myGlobalDrawUnits.myMillimeterLongName;
				case CDrawUnit.Centimeter:
					return myGlobalDrawUnits.myCentimeterLongName;
				case CDrawUnit.Meter:
					return myGlobalDrawUnits.myMeterLongName;
				case CDrawUnit.Point:
					return myGlobalDrawUnits.myPointLongName;
				case CDrawUnit.Inch:
					return myGlobalDrawUnits.myInchLongName;
				case CDrawUnit.Foot:
					return myGlobalDrawUnits.myFootLongName;
				case CDrawUnit.Yard:
					return myGlobalDrawUnits.myYardLongName;
				default:
					return "";
			}
		}
		
		/// <summary>
		/// Sets the unit names.
		/// </summary>
		/// <param name="u">The unit.</param>
		/// <param name="abbrevname">The abbreviated name.</param>
		/// <param name="longname">The long name.</param>
		public static void SetUnitName(CDrawUnit u, string abbrevname, string longname)
		{
			// A unit not listed here, such as None, is ignored.
			switch (u)
			{
				case CDrawUnit.Pixel:
					myGlobalDrawUnits.myPixelAbbrevName = abbrevname;
					myGlobalDrawUnits.myPixelLongName = longname;
					break;
				case CDrawUnit.Millimeter:
					myGlobalDrawUnits.myMillimeterAbbrevName = abbrevname;
					myGlobalDrawUnits.myMillimeterLongName = longname;
					break;
				case CDrawUnit.Centimeter:
					myGlobalDrawUnits.myCentimeterAbbrevName = abbrevname;
					myGlobalDrawUnits.myCentimeterLongName = longname;
					break;
				case CDrawUnit.Meter:
					myGlobalDrawUnits.myMeterAbbrevName = abbrevname;
					myGlobalDrawUnits.myMeterLongName = longname;
					break;
				case CDrawUnit.Point:
					myGlobalDrawUnits.myPointAbbrevName = abbrevname;
					myGlobalDrawUnits.myPointLongName = longname;
					break;
				case CDrawUnit.Inch:
					myGlobalDrawUnits.myInchAbbrevName = abbrevname;
					myGlobalDrawUnits.myInchLongName = longname;
					break;
				case CDrawUnit.Foot:
					myGlobalDrawUnits.myFootAbbrevName = abbrevname;
					myGlobalDrawUnits.myFootLongName = longname;
					break;
				case CDrawUnit.Yard:
					myGlobalDrawUnits.myYardAbbrevName = abbrevname;
					myGlobalDrawUnits.myYardLongName = longname;
					break;
			}
		}		
	}
}
