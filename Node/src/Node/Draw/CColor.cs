/*
 * Holds one color in five models at once (alpha plus RGB, CMY, CMYK, HSB and HSL) as floats, and
 * keeps them in step by routing every change through RGB. A setter or Set method writes the fields
 * of its own model and converts them to RGB with a static helper. It then derives each of the
 * other models from that new RGB through the private update methods. The model that was written is
 * not recomputed, so the values given are kept exactly. Creation methods build a default instance
 * and call a Set method, while the Color-returning methods skip the struct and produce a
 * System.Drawing.Color directly.
 */
using System;
using System.Drawing;

namespace Node.Draw
{
	public struct CColor
	{
		/// <summary>
		/// Alpha and the components of every model are stored side by side. All of them lie in 0 to
		/// 1 except the two hues, which lie in 0 to 360, and RGB is the source the other models are
		/// rebuilt from.
		/// </summary>
		private float myAlpha;
		private float myRgbRed;
		private float myRgbGreen;
		private float myRgbBlue;
		private float myCmyCyan;
		private float myCmyMagenta;
		private float myCmyYellow;
		private float myCmykCyan;
		private float myCmykMagenta;
		private float myCmykYellow;
		private float myCmykKey;
		private float myHsbHue;
		private float myHsbSat;
		private float myHsbBright;
		private float myHslHue;
		private float myHslSat;
		private float myHslLum;

		#region Properties

		/// <summary>
		/// True only when alpha and all RGB channels are zero, which holds for a default struct. A
		/// color set with SetArgb(0, 0, 0, 0) also reports empty.
		/// </summary>
		public bool IsEmpty {
			get {
				return (this.myAlpha == 0.0f && this.myRgbRed == 0.0f &&
				        this.myRgbBlue == 0.0 && this.myRgbGreen == 0.0 );
			}
		}

		/// <summary>
		/// Returns a zeroed instance, so IsEmpty holds for it; it reads nothing from the instance
		/// it is called on.
		/// </summary>
		public CColor Empty {
			get {
				return new CColor ();
			}
		}

		/// <summary>
		/// Pushes brightness halfway toward 1 with a floor of 0.9, and halves saturation with a
		/// ceiling of 0.1. Both inputs are read from this, and ret is a struct copy, so the
		/// original is unchanged. For brightness 0.6 and saturation 0.6, 1 - 0.4 / 2 = 0.8 rises to
		/// 0.9, and 0.3 drops to 0.1. The stored hue survives because the HSB setters do not
		/// rebuild HSB from RGB.
		/// </summary>
		public CColor VeryLight {
			get {
				CColor ret = this;
				ret.HsbBrightness = Math.Max( 1.0f - (( 1.0f - this.HsbBrightness) / 2.0f), 0.9f);
				ret.HsbSaturation = Math.Min( this.HsbSaturation / 2.0f, 0.1f);
				return ret;
			}
		}

		/// <summary>
		/// Scales brightness by 1.4 on a copy and caps it at 1. For example 0.5 becomes 0.7, while
		/// 0.8 gives 1.12 and is capped to 1; a brightness of 0 stays black.
		/// </summary>
		public CColor Lighter {
			get {
				CColor ret = this;
				float tmp = this.HsbBrightness;
				tmp *= 1.4f;
				if ( tmp < 0.0f ) tmp = 0.0f;
				else if ( tmp > 1.0f ) tmp = 1.0f;
				ret.HsbBrightness = tmp;
				return ret;
			}
		}

		/// <summary>
		/// Divides brightness by 1.4, so 0.7 becomes 0.5; repeated calls approach 0 but never go
		/// below it.
		/// </summary>
		public CColor Darker {
			get {
				CColor ret = this;
				float tmp = this.HsbBrightness;
				tmp /= 1.4f;
				if ( tmp < 0.0f ) tmp = 0.0f;
				else if ( tmp > 1.0f ) tmp = 1.0f;
				ret.HsbBrightness = tmp;
				return ret;
			}
		}

		/// <summary>
		/// Divides HSB saturation by 1.4 on a copy, moving the color toward grey while the stored
		/// hue and brightness stay as they were.
		/// </summary>
		public CColor Softer {
			get {
				CColor ret = this;
				float tmp = this.HsbSaturation;
				tmp /= 1.4f;
				if (tmp < 0.0f)	tmp = 0.0f;
				else if (tmp > 1.0f) tmp = 1.0f;
				ret.HsbSaturation = tmp;
				return ret;
			}
		}

		/// <summary>
		/// Multiplies HSB saturation by 1.4 and caps it at 1; a grey with saturation 0 stays grey
		/// because 0 times 1.4 is 0.
		/// </summary>
		public CColor Intenser {
			get {
				CColor ret = this;
				float tmp = this.HsbSaturation;
				tmp *= 1.4f;
				if (tmp < 0.0f)	tmp = 0.0f;
				else if (tmp > 1.0f) tmp = 1.0f;
				ret.HsbSaturation = tmp;
				return ret;
			}
		}

		public Color Color {
			get {
				// Math.Round here works on doubles and rounds halves to the even number, so a
				// channel of 0.5 gives 127.5 and becomes 128.
				return Color.FromArgb(
					(byte)Math.Round(this.Alpha * 255.0f),
					(byte)Math.Round(this.RgbRed * 255.0f),
					(byte)Math.Round(this.RgbGreen * 255.0f),
					(byte)Math.Round(this.RgbBlue * 255.0f) );
			}
			set {
				// Divides each byte by 255 into the 0 to 1 range and goes through SetArgb, so
				// every derived model is refreshed.
				this.SetArgb(value.A/255.0f, value.R/255.0f, value.G/255.0f, value.B/255.0f);
			}
		}

		public float Alpha {
			get {
				return myAlpha;
			}
			set {
				// An unchanged value returns before the range check. Alpha is stored alone because
				// no color model depends on it.
				if(this.myAlpha == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive");
				this.myAlpha = value;
			}
		}

		public float RgbRed {
			get {
				return myRgbRed;
			}
			set {
				// The early return skips all conversion work when the channel already holds this
				// value.
				if (this.myRgbRed == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				myRgbRed = value;

				// The order of these four calls does not matter, because each one reads only the
				// RGB fields.
				this.UpdateCmyFromRgb();
				this.UpdateCmykFromRgb();
				this.UpdateHsbFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		public float RgbGreen {
			get {
				return myRgbGreen;
			}
			set {
				if(this.myRgbGreen == value) return;

				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				this.myRgbGreen = value;

				this.UpdateCmyFromRgb();
				this.UpdateCmykFromRgb();
				this.UpdateHsbFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		public float RgbBlue {
			get {
				return myRgbBlue;
			}
			set {
				if (this.myRgbBlue == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");
				this.myRgbBlue = value;

				this.UpdateCmyFromRgb();
				this.UpdateCmykFromRgb();
				this.UpdateHsbFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		public float HsbHue {
			get {
				return myHsbHue;
			}
			set {
				if (this.myHsbHue == value) return;
				// Hue may be exactly 360, which the conversion treats the same as 0.
				if (value > 360.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 360 inclusive.");

				this.myHsbHue = value;

				// UpdateHsbFromRgb is not called, so the stored HSB values stay as given. This
				// holds even where RGB alone could not recover them, such as the hue of a grey.
				this.UpdateRgbFromHsb();
				this.UpdateCmyFromRgb();
				this.UpdateCmykFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		public float HsbSaturation {
			get {
				return this.myHsbSat;
			}
			set {
				if (this.myHsbSat == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				this.myHsbSat = value;

				this.UpdateRgbFromHsb();
				this.UpdateCmyFromRgb();
				this.UpdateCmykFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		public float HsbBrightness {
			get {
				return this.myHsbBright;
			}
			set {
				if (this.myHsbBright == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				this.myHsbBright = value;

				this.UpdateRgbFromHsb();
				this.UpdateCmyFromRgb();
				this.UpdateCmykFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		public float HslHue {
			get {
				return this.myHslHue;
			}
			set {
				if (this.myHslHue == value) return;
				if (value > 360.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 360 inclusive.");

				this.myHslHue = value;

				// The HSL fields are kept as given, and only the other three models follow the new
				// RGB.
				this.UpdateRgbFromHsl();
				this.UpdateCmyFromRgb();
				this.UpdateCmykFromRgb();
				this.UpdateHsbFromRgb();
			}
		}

		public float HslSaturation {
			get {
				return this.myHslSat;
			}
			set {
				if (this.myHslSat == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				this.myHslSat = value;

				this.UpdateRgbFromHsl();
				this.UpdateCmyFromRgb();
				this.UpdateCmykFromRgb();
				this.UpdateHsbFromRgb();
			}
		}

		public float HslLuminance {
			get {
				return this.myHslLum;
			}
			set {
				if (this.myHslLum == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				this.myHslLum = value;

				this.UpdateRgbFromHsl();
				this.UpdateCmyFromRgb();
				this.UpdateCmykFromRgb();
				this.UpdateHsbFromRgb();
			}
		}

		public float CmyCyan {
			get {
				return this.myCmyCyan;
			}
			set {
				if (this.myCmyCyan == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				this.myCmyCyan = value;

				// CMY is not rebuilt from RGB here. CMYK is, and that recomputes its key from the
				// new channels.
				this.UpdateRgbFromCmy();
				this.UpdateCmykFromRgb();
				this.UpdateHsbFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		public float CmyMagenta {
			get {
				return this.myCmyMagenta;
			}
			set {
				if (this.myCmyMagenta == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				this.myCmyMagenta = value;

				this.UpdateRgbFromCmy();
				this.UpdateCmykFromRgb();
				this.UpdateHsbFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		public float CmyYellow {
			get {
				return this.myCmyYellow;
			}
			set {
				if (this.myCmyYellow == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				this.myCmyYellow = value;

				this.UpdateRgbFromCmy();
				this.UpdateCmykFromRgb();
				this.UpdateHsbFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		public float CmykCyan {
			get {
				return this.myCmykCyan;
			}
			set {
				if (this.myCmykCyan == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				this.myCmykCyan = value;

				this.UpdateRgbFromCmyk();
				this.UpdateCmyFromRgb();
				this.UpdateHsbFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		public float CmykMagenta {
			get {
				return this.myCmykMagenta;
			}
			set {
				if (this.myCmykMagenta == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				this.myCmykMagenta = value;

				this.UpdateRgbFromCmyk();
				this.UpdateCmyFromRgb();
				this.UpdateHsbFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		public float CmykYellow {
			get {
				return this.myCmykYellow;
			}
			set {
				if (this.myCmykYellow == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				this.myCmykYellow = value;

				this.UpdateRgbFromCmyk();
				this.UpdateCmyFromRgb();
				this.UpdateHsbFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		public float CmykKey {
			get {
				return this.myCmykKey;
			}
			set {
				if (this.myCmykKey == value) return;
				if (value > 1.0f || value < 0.0f)
					throw new ArgumentException ("value must be between 0 and 1 inclusive.");

				this.myCmykKey = value;
				// With key 1 every RGB channel becomes 0 whatever the other inks hold, yet those
				// inks stay stored in the CMYK fields.
				this.UpdateRgbFromCmyk();
				this.UpdateCmyFromRgb();
				this.UpdateHsbFromRgb();
				this.UpdateHslFromRgb();
			}
		}

		#endregion

		/// <summary>
		/// Compares only alpha and RGB with exact float equality, ignoring derived fields. Two
		/// greys set through HSB with different stored hues but the same brightness therefore
		/// compare equal.
		/// </summary>
		public override bool Equals (object obj)
		{
			if (!(obj is CColor)) return false;

			CColor comp = (CColor)obj;
			return (this.myAlpha == comp.myAlpha &&
			        this.myRgbRed == comp.myRgbRed &&
			        this.myRgbGreen == comp.myRgbGreen &&
			        this.myRgbBlue == comp.myRgbBlue);
		}

		/// <summary>
		/// Uses the same four fields as Equals, so equal colors hash alike. Because the parts are
		/// combined with XOR, swapping the red and green values gives the same hash.
		/// </summary>
		public override int GetHashCode ()
		{
			return 
				this.myAlpha.GetHashCode() ^
				this.myRgbRed.GetHashCode() ^
				this.myRgbGreen.GetHashCode() ^
				this.myRgbBlue.GetHashCode();
		}

		/// <summary>
		/// Same four-field test as Equals, without boxing.
		/// </summary>
		public static bool operator == (CColor lhs, CColor rhs)
		{
			return (lhs.myAlpha == rhs.myAlpha && lhs.myRgbRed == rhs.myRgbRed &&
			        lhs.myRgbGreen == rhs.myRgbGreen && lhs.myRgbBlue == rhs.myRgbBlue);
		}

		/// <summary>
		/// Exact negation of the equality operator: true as soon as any of the four fields differs.
		/// </summary>
		public static bool operator != (CColor lhs, CColor rhs)
		{
			return (lhs.myAlpha != rhs.myAlpha || lhs.myRgbRed != rhs.myRgbRed ||
			        lhs.myRgbGreen != rhs.myRgbGreen || lhs.myRgbBlue != rhs.myRgbBlue);
		}

		public override string ToString ()
		{
			return this.ToHex();
		}

		/// <summary>
		/// Builds #RRGGBB from the rounded channels and leaves alpha out. Convert.ToString with
		/// base 16 gives lowercase digits without padding, so a channel of 10 yields "a", which is
		/// padded and uppercased to "0A".
		/// </summary>
		public string ToHex ()
		{
			string sRed = Convert.ToString ( (Byte) Math.Round (this.RgbRed * 255.0f), 16);
			string sGreen = Convert.ToString ( (Byte) Math.Round (this.RgbGreen * 255.0f), 16);
			string sBlue = Convert.ToString ( (Byte) Math.Round (this.RgbBlue * 255.0f), 16);

			if (sRed.Length < 2) sRed = "0" + sRed;
			if (sGreen.Length < 2) sGreen = "0" + sGreen;
			if (sBlue.Length < 2) sBlue = "0" + sBlue;

			return "#" + sRed.ToUpper() + sGreen.ToUpper() + sBlue.ToUpper();
		}

		/// <summary>
		/// Checks all four arguments before writing any field, so an out-of-range value throws and
		/// leaves the color unchanged.
		/// </summary>
		public void SetArgb (float alpha, float red, float green, float blue)
		{
			if ( (alpha < 0.0f || alpha > 1.0f) || (red < 0.0f || red > 1.0f) ||
			     (green < 0.0f || green > 1.0f) || (blue < 0.0f || blue > 1.0f) )
				throw new ArgumentException( "Invalid values.");

			this.myAlpha = alpha;
			this.myRgbRed = red;
			this.myRgbGreen = green;
			this.myRgbBlue = blue;

			this.UpdateCmyFromRgb();
			this.UpdateCmykFromRgb();
			this.UpdateHsbFromRgb();
			this.UpdateHslFromRgb();
		}

		/// <summary>
		/// Keeps the current alpha, which is 0 on a default struct. SetRgb on new CColor()
		/// therefore leaves the color fully transparent, whereas FromRgb sets alpha to 1.
		/// </summary>
		public void SetRgb (float red, float green, float blue)
		{
			this.SetArgb (this.myAlpha, red, green, blue);
		}

		/// <summary>
		/// Hue is checked against 0 to 360 and the rest against 0 to 1 before anything is written.
		/// </summary>
		public void SetAhsb (float alpha, float hue, float saturation, float brightness)
		{
			if ( (alpha < 0.0f || alpha > 1.0f) || (hue < 0.0f || hue > 360.0f) ||
			    (saturation < 0.0f || saturation > 1.0f) || (brightness < 0.0f || brightness > 1.0f) )
				throw new ArgumentException( "Invalid values.");

			this.myAlpha = alpha;
			this.myHsbHue = hue;
			this.myHsbSat = saturation;
			this.myHsbBright = brightness;

			this.UpdateRgbFromHsb();
			this.UpdateCmyFromRgb();
			this.UpdateCmykFromRgb();
			this.UpdateHslFromRgb();
		}

		public void SetHsb (float hue, float saturation, float brightness)
		{
			this.SetAhsb (this.myAlpha, hue, saturation, brightness);
		}

		public void SetAhsl (float alpha, float hue, float saturation, float luminance)
		{
			if ( (alpha < 0.0f || alpha > 1.0f) || (hue < 0.0f || hue > 360.0f) ||
			    (saturation < 0.0f || saturation > 1.0f) || (luminance < 0.0f || luminance > 1.0f) )
				throw new ArgumentException( "Invalid values.");

			this.myAlpha = alpha;
			this.myHslHue = hue;
			this.myHslSat = saturation;
			this.myHslLum = luminance;

			this.UpdateRgbFromHsl();
			this.UpdateCmyFromRgb();
			this.UpdateCmykFromRgb();
			this.UpdateHsbFromRgb();
		}

		public void SetHsl (float hue, float saturation, float luminance)
		{
			this.SetAhsl (this.myAlpha, hue, saturation, luminance);
		}

		/// <summary>
		/// Like the other Set methods, the model given is stored as is and only the other models
		/// are derived from the resulting RGB.
		/// </summary>
		public void SetAcmy (float alpha, float cyan, float magenta, float yellow)
		{
			if ( (alpha < 0.0f || alpha > 1.0f) || (cyan < 0.0f || cyan > 1.0f) ||
			    (magenta < 0.0f || magenta > 1.0f) || (yellow < 0.0f || yellow > 1.0f) )
				throw new ArgumentException( "Invalid values.");

			this.myAlpha = alpha;
			this.myCmyCyan = cyan;
			this.myCmyMagenta = magenta;
			this.myCmyYellow = yellow;

			this.UpdateRgbFromCmy();
			this.UpdateCmykFromRgb();
			this.UpdateHsbFromRgb();
			this.UpdateHslFromRgb();
		}

		public void SetCmy (float cyan, float magenta, float yellow)
		{
			this.SetAcmy (this.myAlpha, cyan, magenta, yellow);
		}

		public void SetAcmyk (float alpha, float cyan, float magenta, float yellow, float key)
		{
			if ( (alpha < 0.0f || alpha > 1.0f) || (cyan < 0.0f || cyan > 1.0f) ||
			    (magenta < 0.0f || magenta > 1.0f) || (yellow < 0.0f || yellow > 1.0f) ||
			    (key < 0.0f || key > 1.0f) )
				throw new ArgumentException( "Invalid values.");

			this.myAlpha = alpha;
			this.myCmykCyan = cyan;
			this.myCmykMagenta = magenta;
			this.myCmykYellow = yellow;
			this.myCmykKey = key;

			this.UpdateRgbFromCmyk();
			this.UpdateCmyFromRgb();
			this.UpdateHsbFromRgb();
			this.UpdateHslFromRgb();
		}

		public void SetCmyk (float cyan, float magenta, float yellow, float key)
		{
			this.SetAcmyk (this.myAlpha, cyan, magenta, yellow, key);
		}

		#region Conversion Helpers

		/// <summary>
		/// The out arguments write straight into this struct's RGB fields.
		/// </summary>
		private void UpdateRgbFromHsb ()
		{
			CColor.HsbToRgb (this.myHsbHue, this.myHsbSat, this.myHsbBright, out this.myRgbRed,
			                 out this.myRgbGreen, out this.myRgbBlue);
		}

		private void UpdateRgbFromHsl ()
		{
			CColor.HslToRgb (this.myHslHue, this.myHslSat, this.myHslLum, out this.myRgbRed,
			                 out this.myRgbGreen, out this.myRgbBlue);
		}

		private void UpdateRgbFromCmy ()
		{
			CColor.CmyToRgb (this.myCmyCyan, this.myCmyMagenta, this.myCmyYellow, out this.myRgbRed,
			                 out this.myRgbGreen, out this.myRgbBlue);
		}

		private void UpdateRgbFromCmyk ()
		{
			CColor.CmykToRgb (this.myCmykCyan, this.myCmykMagenta, this.myCmykYellow, this.myCmykKey,
			                  out this.myRgbRed, out this.myRgbGreen, out this.myRgbBlue);
		}

		/// <summary>
		/// Brightness is the largest channel and saturation is the spread divided by it. For RGB
		/// (1, 0.5, 0), red is largest and green is not below blue, so hue is 60 * 0.5 / 1 = 30 and
		/// saturation is (1 - 0) / 1 = 1. For (1, 0, 0.5), green is below blue, and the raw -30 is
		/// lifted by 360 to 330.
		/// </summary>
		private void UpdateHsbFromRgb ()
		{
			this.myHsbBright = Math.Max (this.myRgbRed, Math.Max (this.myRgbGreen, this.myRgbBlue));
			float minBright = Math.Min (this.myRgbRed, Math.Min (this.myRgbGreen, this.myRgbBlue));
			
			// Equal channels mean grey: hue is set to 0 and the hue divisions, which would divide
			// by zero, are skipped. When two channels tie for largest, the red branch wins over
			// green.
			if (this.myHsbBright == minBright) this.myHsbHue = 0;
			else if (this.myHsbBright == this.myRgbRed)  {
				if (this.myRgbGreen < this.myRgbBlue)
					this.myHsbHue = ((60 * (( this.myRgbGreen - this.myRgbBlue) / ( this.myHsbBright - minBright))) + 360);
				else
					this.myHsbHue = (60 * ((this.myRgbGreen - this.myRgbBlue) / (this.myHsbBright - minBright)));
			} else if (this.myHsbBright == this.myRgbGreen) this.myHsbHue = (60 * (( this.myRgbBlue - this.myRgbRed) /
			       (this.myHsbBright - minBright) )) + 120;
			else this.myHsbHue = (60 * (((this.myRgbRed - this.myRgbGreen) / (this.myHsbBright - minBright) ))) + 240;
			
			// Black would divide by zero, so its saturation is fixed at 0.
			if (this.myHsbBright == 0.0f) this.myHsbSat = 0.0f;
			else this.myHsbSat = (this.myHsbBright - minBright) / this.myHsbBright;
		}

		/// <summary>
		/// Luminance is the mean of the largest and smallest channel. For (1, 0.5, 0), luminance is
		/// 0.5 and hue is 30; since 0.5 is not above 0.5, saturation is 1 / (1 + 0) = 1.
		/// </summary>
		private void UpdateHslFromRgb ()
		{
			float hscMax = Math.Max (this.myRgbRed, Math.Max (this.myRgbGreen, this.myRgbBlue) );
			float hscMin = Math.Min (this.myRgbRed, Math.Min (this.myRgbGreen, this.myRgbBlue) );

			this.myHslLum = 0.5f * (hscMax + hscMin);
			// Grey gets hue and saturation 0. This also keeps both saturation formulas from
			// dividing by zero, which would otherwise happen for black and for white.
			if (hscMax == hscMin) {
				this.myHslHue = 0.0f;
				this.myHslSat = 0.0f;
			}
			else {
				// Only the red branch can go negative, when green is below blue; the loop after
				// these branches adds 360 until hue is non-negative.
				if (hscMax == this.myRgbRed) this.myHslHue = (60.0f * (( this.myRgbGreen - this.myRgbBlue) /
				                                                     (hscMax - hscMin)));
				else if (hscMax == this.myRgbGreen)	this.myHslHue = (60.0f * (( this.myRgbBlue - this.myRgbRed) / 
				         (hscMax - hscMin) ) + 120.0f);
				else this.myHslHue = ((60.0f * ((this.myRgbRed - this.myRgbGreen) / ( 
				(hscMax - hscMin) ) )) + 240.0f);
				while (this.myHslHue < 0) this.myHslHue += 360.0f;

				// Above mid luminance the spread is divided by 2 minus (max plus min). For RGB (1,
				// 0.8, 0.6), luminance is 0.8 and saturation is 0.4 / 0.4 = 1.
				if (this.myHslLum > 0.5f) this.myHslSat = (hscMax - hscMin) / (2.0f - ( hscMax + hscMin));
				else this.myHslSat = (hscMax - hscMin) / ( hscMax + hscMin);
			}
		}

		/// <summary>
		/// Each CMY channel is the complement of its RGB channel, so RGB (1, 0.5, 0) becomes (0,
		/// 0.5, 1).
		/// </summary>
		private void UpdateCmyFromRgb ()
		{
			this.myCmyCyan = 1.0f - this.myRgbRed;
			this.myCmyMagenta = 1.0f - this.myRgbGreen;
			this.myCmyYellow = 1.0f - this.myRgbBlue;
		}

		/// <summary>
		/// Key is the smallest complement, and the remaining inks are scaled into what is left. For
		/// RGB (0.2, 0.4, 0.6), the complements are 0.8, 0.6 and 0.4 and the key is 0.4. That gives
		/// cyan 0.4 / 0.6 ≈ 0.667, magenta ≈ 0.333 and yellow 0.
		/// </summary>
		private void UpdateCmykFromRgb ()
		{
			float C = 1.0f - this.myRgbRed;
			float M = 1.0f - this.myRgbGreen;
			float Y = 1.0f - this.myRgbBlue;

			this.myCmykKey = Math.Min (C, Math.Min (M, Y) );
			// Pure black gives key 1, which would divide by zero, so the inks are set to 0.
			if (this.myCmykKey == 1.0f) {
				this.myCmykCyan = 0.0f;
				this.myCmykMagenta = 0.0f; 
				this.myCmykYellow = 0.0f;
			} else {
				this.myCmykCyan = (C - this.myCmykKey) / (1.0f - this.myCmykKey);
				this.myCmykMagenta = (M - this.myCmykKey) / (1.0f - this.myCmykKey);
				this.myCmykYellow = (Y - this.myCmykKey) / (1.0f - this.myCmykKey);
			}
		}

		#endregion

		#region Static Conversion Helpers

		/// <summary>
		/// Splits the hue circle into six 60-degree sectors: Hi picks the sector and f is the
		/// position inside it. p, q and t are the low, falling and rising channel values. For hue
		/// 90 with saturation and brightness 1, Hi is 1, f is 0.5, p is 0 and q is 0.5, giving RGB
		/// (0.5, 1, 0).
		/// </summary>
		private static void HsbToRgb (float hue, float saturation, float brightness, out float red, out float green, out float blue)
		{
			// Zero saturation is grey: every channel equals brightness and hue is ignored.
			if (saturation == 0.0f) {
				red = brightness;
				green = brightness;
				blue = brightness;
			}
			else {
				// The modulo folds hue 360 into sector 0, where f is 0, so the result equals that
				// of hue 0.
				int Hi = (int)(Math.Floor (hue / 60.0) % 6);
				float f = hue/60 - (float)Math.Floor (hue / 60.0);
				float p = brightness * (1.0f - saturation);
				float q = brightness * (1.0f - f *  saturation);
				float t = brightness * (1.0f - (1.0f - f) * saturation);

				switch(Hi) {
				case 0:
				// Any Hi outside 0 to 5 falls through to the sector-0 values, so every path
				// assigns all three out parameters.
				default:
					red = brightness;
					green = t;
					blue = p;
					break;
				case 1:
					red = q;
					green = brightness;
					blue = p;
					break;
				case 2:
					red = p;
					green = brightness;
					blue = t;
					break;
				case 3:
					red = p;
					green = q;
					blue = brightness;
					break;
				case 4:
					red = t;
					green = p;
					blue = brightness;
					break;
				case 5:
					red = brightness;
					green = p;
					blue = q;
					break;
				}
			}
		}

		/// <summary>
		/// Q and P are the upper and lower channel levels. Each channel samples one piecewise curve
		/// at the hue shifted by a third of the circle, red ahead and blue behind. For hue 0,
		/// saturation 1 and luminance 0.5, Q = 0.5 + 1 - 0.5 = 1 and P = 0. Red's position 0.333
		/// lands on the flat top, giving 1, and green's position 0 gives P, which is 0.
		/// </summary>
		private static void HslToRgb (float hue, float saturation, float luminance, out float red, out float green, out float blue)
		{
			if (saturation == 0.0f) {
				red = luminance;
				green = luminance;
				blue = luminance;
			}
			else {
				float Q = (luminance < 0.5) ?
					(luminance * ( 1.0f + saturation)) :
					(luminance + saturation - (luminance * saturation));
				float P = (2.0f * luminance) - Q;

				float H = hue / 360.0f;
				float Tr = H + 0.333333333f;
				float Tg = H;
				float Tb = H - 0.333333333f;

				// Each shifted position is wrapped once back into 0 to 1. One step is enough
				// because hue is at most 360, so positions range from about -0.333 to 1.333.
				if ( Tr < 0) Tr += 1.0f;
				else if ( Tr > 1.0f) Tr -= 1.0f;
				if ( Tg < 0) Tg += 1.0f;
				else if ( Tg > 1.0f) Tg -= 1.0f;
				if ( Tb < 0) Tb += 1.0f;
				else if ( Tb > 1.0f) Tb -= 1.0f;

				// Below 1/6 the value climbs from P toward Q, up to 1/2 it stays at Q, up to 2/3
				// it falls back toward P, and beyond that it stays at P.
				if (Tr < 0.166666667f) red = P + ( Q - P) * 6.0f * Tr;
				else if ( Tr < 0.5f) red = Q;
				else if ( Tr < 0.666666667f) 
					red = P + ( Q - P) * 6.0f * (0.666666667f - Tr);
				else red = P;

				if (Tg < 0.166666667f) green = P + ( Q - P) * 6.0f * Tg;
				else if ( Tg < 0.5f) green = Q;
				else if ( Tg < 0.666666667f) 
					green = P + ( Q - P) * 6.0f * (0.666666667f - Tg);
				else green = P;

				if (Tb < 0.166666667f) blue = P + ( Q - P) * 6.0f * Tb;
				else if ( Tb < 0.5f) blue = Q;
				else if ( Tb < 0.666666667f) 
					blue = P + ( Q - P) * 6.0f * (0.666666667f - Tb);
				else blue = P;

				// Each channel is capped at 1 before returning.
				if (red > 1.0f) red = 1.0f;
				if (green > 1.0f) green = 1.0f;
				if (blue > 1.0f) blue = 1.0f;
			}
		}

		/// <summary>
		/// CMY is the plain complement of RGB, so this and UpdateCmyFromRgb undo each other.
		/// </summary>
		private static void CmyToRgb (float cyan, float magenta, float yellow, out float red, out float green, out float blue)
		{
			red = 1.0f - cyan;
			green = 1.0f - magenta;
			blue = 1.0f - yellow;
		}

		/// <summary>
		/// Each channel equals (1 - ink) * (1 - key); cyan 0.5 with key 0.5 gives red 0.25.
		/// </summary>
		private static void CmykToRgb (float cyan, float magenta, float yellow, float key, out float red, out float green, out float blue)
		{
			red = (1.0f - cyan * (1.0f - key) - key);
			green = (1.0f - magenta * (1.0f - key) - key);
			blue = (1.0f - yellow * (1.0f - key) - key);
		}

		#endregion

		#region Static Methods - Creation

		/// <summary>
		/// Builds through SetArgb, so all models are derived from the color's bytes divided by 255.
		/// </summary>
		public static CColor From(System.Drawing.Color color)
		{
			CColor ret = new CColor();
			ret.SetArgb(color.A/255.0f, color.R/255.0f, color.G/255.0f, color.B/255.0f);
			return ret;
		}

		/// <summary>
		/// Looks up the System.Drawing known color, then converts it through the Color overload.
		/// </summary>
		public static CColor From (KnownColor color)
		{
			return CColor.From( System.Drawing.Color.FromKnownColor(color));
		}

		public static CColor From (string name)
		{
			return CColor.From( System.Drawing.Color.FromName(name));
		}

		/// <summary>
		/// Any argument outside 0 to 1 throws through SetArgb.
		/// </summary>
		public static CColor FromArgb (float alpha, float red, float green, float blue)
		{
			CColor ret = new CColor();
			ret.SetArgb (alpha, red, green, blue);
			return ret;
		}

		/// <summary>
		/// Alpha 1 makes the result opaque, unlike SetRgb on a default instance.
		/// </summary>
		public static CColor FromRgb (float red, float green, float blue)
		{
			return CColor.FromArgb (1.0f, red, green, blue);
		}

		/// <summary>
		/// Casting to byte truncates instead of rounding, so 0.5 gives 127 here, where the Color
		/// property gives 128.
		/// </summary>
		public static Color ColorFromArgb (float alpha, float red, float green, float blue)
		{
			return Color.FromArgb( (byte)(alpha * 255), (byte)(red * 255), (byte)(green * 255), (byte)(blue * 255));
		}

		public static Color ColorFromRgb (float red, float green, float blue)
		{
			return CColor.ColorFromArgb (1.0f, red, green, blue);
		}

		/// <summary>
		/// Creates the color through SetAhsb, so the given HSB values are kept exactly.
		/// </summary>
		public static CColor FromAhsb (float alpha, float hue, float saturation, float brightness)
		{
			CColor ret = new CColor();
			ret.SetAhsb (alpha, hue, saturation, brightness);
			return ret;
		}

		public static CColor FromHsb (float hue, float saturation, float brightness)
		{
			return CColor.FromAhsb (1.0f, hue, saturation, brightness);
		}

		/// <summary>
		/// Validates the same ranges as SetAhsb, then converts to RGB without building a CColor,
		/// truncating each channel to a byte as ColorFromArgb does.
		/// </summary>
		public static Color ColorFromAhsb (float alpha, float hue, float saturation, float brightness)
		{
			if ( (alpha < 0.0f || alpha > 1.0f) || (hue < 0.0f || hue > 360.0f) ||
			    (saturation < 0.0f || saturation > 1.0f) || (brightness < 0.0f || brightness > 1.0f) )
				throw new ArgumentException( "Invalid values.");

			float red, green, blue;
			CColor.HsbToRgb (hue, saturation, brightness, out red, out green, out blue);
			return Color.FromArgb( (byte)(alpha * 255), (byte)(red * 255), (byte)(green * 255), (byte)(blue * 255));
		}

		public static Color ColorFromHsb (float hue, float saturation, float brightness)
		{
			return CColor.ColorFromAhsb (1.0f, hue, saturation, brightness);
		}

		public static CColor FromAhsl (float alpha, float hue, float saturation, float luminance)
		{
			CColor ret = new CColor();
			ret.SetAhsl (alpha, hue, saturation, luminance);
			return ret;
		}

		public static CColor FromHsl (float hue, float saturation, float luminance)
		{
			return CColor.FromAhsl (1.0f, hue, saturation, luminance);
		}

		/// <summary>
		/// Validates, converts with HslToRgb and truncates each channel to a byte without building
		/// a CColor.
		/// </summary>
		public static Color ColorFromAhsl (float alpha, float hue, float saturation, float luminance)
		{
			if ( (alpha < 0.0f || alpha > 1.0f) || (hue < 0.0f || hue > 360.0f) ||
			    (saturation < 0.0f || saturation > 1.0f) || (luminance < 0.0f || luminance > 1.0f) )
				throw new ArgumentException( "Invalid values.");

			float red, green, blue;
			CColor.HslToRgb( hue, saturation, luminance, out red, out green, out blue);
			return Color.FromArgb( (byte)(alpha * 255), (byte)(red * 255), (byte)(green * 255), (byte)(blue * 255));
		}

		public static Color ColorFromHsl (float hue, float saturation, float luminance)
		{
			return CColor.ColorFromAhsl (1.0f, hue, saturation, luminance);
		}
		
		public static CColor FromAcmy (float alpha, float cyan, float magenta, float yellow)
		{
			CColor ret = new CColor();
			ret.SetAcmy (alpha, cyan, magenta, yellow);
			return ret;
		}

		public static CColor FromCmy (float cyan, float magenta, float yellow)
		{
			return CColor.FromAcmy (1.0f, cyan, magenta, yellow);
		}

		/// <summary>
		/// Validates, complements each ink and truncates the channels to bytes.
		/// </summary>
		public static Color ColorFromAcmy (float alpha, float cyan, float magenta, float yellow)
		{
			if ( (alpha < 0.0f || alpha > 1.0f) || (cyan < 0.0f || cyan > 1.0f) ||
			    (magenta < 0.0f || magenta > 1.0f) || (yellow < 0.0f || yellow > 1.0f) )
				throw new ArgumentException( "Invalid values.");

			float red, green, blue;
			CColor.CmyToRgb( cyan, magenta, yellow, out red, out green, out blue);
			return Color.FromArgb( (byte)(alpha * 255), (byte)(red * 255), (byte)(green * 255), (byte)(blue * 255));
		}

		public static Color ColorFromCmy (float cyan, float magenta, float yellow)
		{
			return CColor.ColorFromAcmy (1.0f, cyan, magenta, yellow);
		}

		public static CColor FromAcmyk (float alpha, float cyan, float magenta, float yellow, float key)
		{
			CColor ret = new CColor();
			ret.SetAcmyk (alpha, cyan, magenta, yellow, key);
			return ret;
		}

		public static CColor FromCmyk (float cyan, float magenta, float yellow, float key)
		{
			return CColor.FromAcmyk (1.0f, cyan, magenta, yellow, key);
		}

		/// <summary>
		/// Converts with CmykToRgb and truncates each channel to a byte. Cyan 0.5 with key 0.5
		/// gives red 0.25, which becomes 63.
		/// </summary>
		public static Color ColorFromAcmyk (float alpha, float cyan, float magenta, float yellow, float key)
		{
			if ( (cyan < 0.0f || cyan > 1.0f) ||
			    (magenta < 0.0f || magenta > 1.0f) || (yellow < 0.0f || yellow > 1.0f) ||
			    (key < 0.0f || key > 1.0f) )
				throw new ArgumentException( "Invalid values.");

			float red, green, blue;
			CColor.CmykToRgb (cyan, magenta, yellow, key, out red, out green, out blue);
			return Color.FromArgb( (byte)(alpha * 255), (byte)(red * 255), (byte)(green * 255), (byte)(blue * 255));
		}

		/// <summary>
		/// Passes alpha 1, so the result is opaque.
		/// </summary>
		public static Color ColorFromCmyk (float cyan, float magenta, float yellow, float key)
		{
			return CColor.ColorFromAcmyk (1.0f, cyan, magenta, yellow, key);
		}
		#endregion
	}
}
