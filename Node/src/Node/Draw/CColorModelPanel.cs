/*
 * A tabbed color editor that holds one CColor value and shows it in five models: RGB, CMY, CMYK,
 * HSB and HSL, each with sliders or a wheel plus numeric boxes. An edit from any slider, wheel,
 * numeric box or the RGB hex box writes into the shared color and calls RaiseColorChangedEvent.
 * That call notifies subscribers and then runs UpdateControls, which pushes the color back into
 * every control. The mySuspendUpdates flag breaks the feedback loop this creates: while
 * UpdateControls writes to the controls, their change handlers see the flag and return without
 * touching the color. Mouse-wheel start and finish notifications from each slider and wheel are
 * re-raised as the panel's own events.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Node.Draw
{
	/// <summary>
	/// A UserControl that hosts one TabControl. Every child control is created in
	/// InitializeComponent, so the constructor must call it before any field is touched.
	/// </summary>
	internal class CColorModelPanel : UserControl
	{
		#region Public Events

		/// <summary>
		/// Raised from OnColorChanged whenever the stored color changes, whether through the Color
		/// setter or any child control. It fires before the child controls are refreshed, so a
		/// handler reading Color gets the new value while the numeric boxes may still show the old
		/// one.
		/// </summary>
		public event EventHandler ColorChanged;

		/// <summary>Occurs when the user starts scrolling the value of the control using the mouse's scroll wheel.</summary>
		public event EventHandler MouseScrollStart;

		/// <summary>Occurs when the user finishes scrolling the value of the control using the mouse's scroll wheel.</summary>
		public event EventHandler MouseScrollFinish;

		#endregion // Public Events

		#region Private Fields

		/// <summary>
		/// The one color shared by every tab. Handlers for the numeric boxes and the hex box change
		/// components of this field directly instead of going through the Color setter, so no
		/// equality check runs on those paths and the event is raised even when nothing differs.
		/// </summary>
		private CColor					myColor;
		/// <summary>
		/// Reentrancy guard that is true only while UpdateControls is writing values into the child
		/// controls. Every handler that feeds back into the color checks it first, so the writes
		/// made by UpdateControls are not read back as new edits.
		/// </summary>
		private bool					mySuspendUpdates;
		private CColorSlider			myHsbBrightnessSlider;
		private CHsbColorWheel			myHsbWheel;
		private TabPage					myRgbTab;
		private CColorSlider			myRgbRedSlider;
		private CColorSlider			myRgbGreenSlider;
		private CColorSlider			myRgbBlueSlider;
		private TabPage					myHsbTab;
		private TabPage					myCmykTab;
		private CColorSlider			myCmykCyanSlider;
		private CColorSlider			myCmykMagentaSlider;
		private CColorSlider			myCmykYellowSlider;
		private TabPage					myHslTab;
		private TabPage					myCmyTab;
		private Panel					myHsbPanel;
		private Panel					myRgbPanel;
		private Panel					myCmykPanel;
		private CColorSlider			myCmyCyanSlider;
		private CColorSlider			myCmyMagentaSlider;
		private CColorSlider			myCmyYellowSlider;
		private CColorSlider			myCmykKeySlider;
		private NumericUpDown			myRgbBlueValue;
		private NumericUpDown			myRgbGreenValue;
		private NumericUpDown			myRgbRedValue;
		private NumericUpDown			myHsbBrightnessValue;
		private NumericUpDown			myHsbSaturationValue;
		private NumericUpDown			myHsbHueValue;
		private NumericUpDown			myCmykKeyValue;
		private NumericUpDown			myCmykYellowValue;
		private NumericUpDown			myCmykMagentaValue;
		private NumericUpDown			myCmykCyanValue;
		private NumericUpDown			myHslLuminanceValue;
		private NumericUpDown			myHslSaturationValue;
		private NumericUpDown			myHslHueValue;
		private NumericUpDown			myCmyYellowValue;
		private NumericUpDown			myCmyMagentaValue;
		private NumericUpDown			myCmyCyanValue;
		private CColorSlider			myHslLuminanceSlider;
		private CHslColorWheel			myHslWheel;
		private CheckBox				myRgbDynamic;
		private CheckBox				myCmyDynamic;
		private CheckBox				myCmykDynamic;
		private CheckBox				myHsbDynamic;
		private CheckBox				myHslDynamic;
		private Label					myRgbHexLabel;
		private TextBox					myRgbHexTextbox;
		/// <summary>
		/// Holds the five model tabs; the panel's size matches it at 256 by 192.
		/// </summary>
		private TabControl				myTabControl;

		#endregion // Private Fields

		#region Public Properties

		/// <summary>
		/// Reading returns the stored color. Assigning a different color stores it, raises
		/// ColorChanged and refreshes every child control.
		/// </summary>
		public CColor Color
		{
			get { return myColor; }
			set
			{
				// Because of this equality check, assigning the same color again raises no event
				// and leaves the controls as they are.
				if (!myColor.Equals ((object) value))
				{
					myColor = value;
					RaiseColorChangedEvent ();
				}
			}
		}

		#endregion // Public Properties

		#region Construction

		/// <summary>
		/// Only the mouse-scroll forwarding is wired here. Each control's ColorChanged or
		/// ValueChanged handler is attached inside InitializeComponent.
		/// </summary>
		public CColorModelPanel ()
		{
			// Must come first: it creates every slider and wheel that the subscriptions below
			// dereference.
			InitializeComponent ();

			// Fourteen children, twelve sliders and two wheels, all route scroll start and finish
			// to the same two forwarding handlers.
			myRgbRedSlider.MouseScrollStart += Slider_MouseScrollStart;
			myRgbRedSlider.MouseScrollFinish += Slider_MouseScrollFinish;
			myRgbGreenSlider.MouseScrollStart += Slider_MouseScrollStart;
			myRgbGreenSlider.MouseScrollFinish += Slider_MouseScrollFinish;
			myRgbBlueSlider.MouseScrollStart += Slider_MouseScrollStart;
			myRgbBlueSlider.MouseScrollFinish += Slider_MouseScrollFinish;
			myCmyCyanSlider.MouseScrollStart += Slider_MouseScrollStart;
			myCmyCyanSlider.MouseScrollFinish += Slider_MouseScrollFinish;
			myCmyMagentaSlider.MouseScrollStart += Slider_MouseScrollStart;
			myCmyMagentaSlider.MouseScrollFinish += Slider_MouseScrollFinish;
			myCmyYellowSlider.MouseScrollStart += Slider_MouseScrollStart;
			myCmyYellowSlider.MouseScrollFinish += Slider_MouseScrollFinish;
			myCmykCyanSlider.MouseScrollStart += Slider_MouseScrollStart;
			myCmykCyanSlider.MouseScrollFinish += Slider_MouseScrollFinish;
			myCmykMagentaSlider.MouseScrollStart += Slider_MouseScrollStart;
			myCmykMagentaSlider.MouseScrollFinish += Slider_MouseScrollFinish;
			myCmykYellowSlider.MouseScrollStart += Slider_MouseScrollStart;
			myCmykYellowSlider.MouseScrollFinish += Slider_MouseScrollFinish;
			myCmykKeySlider.MouseScrollStart += Slider_MouseScrollStart;
			myCmykKeySlider.MouseScrollFinish += Slider_MouseScrollFinish;
			myHsbBrightnessSlider.MouseScrollStart += Slider_MouseScrollStart;
			myHsbBrightnessSlider.MouseScrollFinish += Slider_MouseScrollFinish;
			// The wheels raise the same scroll events as the sliders and share the same handlers.
			myHsbWheel.MouseScrollStart += Slider_MouseScrollStart;
			myHsbWheel.MouseScrollFinish += Slider_MouseScrollFinish;
			myHslLuminanceSlider.MouseScrollStart += Slider_MouseScrollStart;
			myHslLuminanceSlider.MouseScrollFinish += Slider_MouseScrollFinish;
			myHslWheel.MouseScrollStart += Slider_MouseScrollStart;
			myHslWheel.MouseScrollFinish += Slider_MouseScrollFinish;
		}

		#endregion // Construction

		#region Protected Methods

		/// <summary>
		/// The single entry for change notification, used by every edit handler. It always passes
		/// EventArgs.Empty.
		/// </summary>
		private void RaiseColorChangedEvent ()
		{
			OnColorChanged (EventArgs.Empty);
		}

		/// <summary>
		/// A derived class that overrides this without calling the base version stops both the
		/// public event and the refresh of the child controls.
		/// </summary>
		protected virtual void OnColorChanged (EventArgs e)
		{
			if (ColorChanged != null)
				ColorChanged (this, e);

			// The refresh runs after the subscribers. As a result, every path through
			// RaiseColorChangedEvent ends with all controls resynchronised to myColor.
			UpdateControls ();
		}

		#endregion // Protected Methods

		#region Private Methods

		/// <summary>
		/// Copies myColor into every slider, wheel and numeric box. Sliders and wheels get the
		/// whole color. Each numeric box gets one component scaled to its display range: RGB by
		/// 255, the CMY and CMYK components, saturation, brightness and luminance by 100, and hue
		/// unscaled in degrees. For example, RgbRed 0.5 becomes 127.5 as the red box Value, and
		/// CmykKey 0.25 becomes 25.
		/// </summary>
		private void UpdateControls ()
		{
			// Nested calls triggered by the writes further down return here at once.
			if (mySuspendUpdates)
				return;

			// The hue boxes allow up to 360 (their Maximum), and 360 degrees is the same hue as 0,
			// so a value above 359 is wrapped to 0 before anything else. Writing 0 fires the hue
			// box's handler; since the flag is still false, it stores hue 0 in myColor and raises
			// the change event. The explicit call then refreshes again with the wrapped value, and
			// the return keeps this call from refreshing a third time.
			if (myHsbHueValue.Value > 359)
			{
				myHsbHueValue.Value = 0;
				UpdateControls ();
				return;
			}

			// The same wrap for the HSL hue box. It is reached only once the HSB hue box is below
			// 360.
			if (myHslHueValue.Value > 359)
			{
				myHslHueValue.Value = 0;
				UpdateControls ();
				return;
			}

			// Set before any write, so every ValueChanged and ColorChanged fired by the
			// assignments below is ignored by the handlers. Without it, each write would be read
			// back as a user edit and could push one model's rounded values through another.
			mySuspendUpdates = true;

			// Sliders and wheels receive the full color and take their own component from it.
			myRgbRedSlider.Color = Color;
			myRgbGreenSlider.Color = Color;
			myRgbBlueSlider.Color = Color;
			myCmyCyanSlider.Color = Color;
			myCmyMagentaSlider.Color = Color;
			myCmyYellowSlider.Color = Color;
			myCmykCyanSlider.Color = Color;
			myCmykMagentaSlider.Color = Color;
			myCmykYellowSlider.Color = Color;
			myCmykKeySlider.Color = Color;
			myHsbWheel.Color = Color;
			myHsbBrightnessSlider.Color = Color;
			myHslWheel.Color = Color;
			myHslLuminanceSlider.Color = Color;

			// Components are stored as fractions in myColor, and the boxes show them scaled.
			// NumericUpDown throws ArgumentOutOfRangeException when Value is set outside its
			// Minimum to Maximum range. The scaled values therefore have to stay within 0 to 255,
			// 0 to 100 or 0 to 360 depending on the box.
			myRgbRedValue.Value = (decimal) (Color.RgbRed * 255);
			myRgbGreenValue.Value = (decimal) (Color.RgbGreen * 255);
			myRgbBlueValue.Value = (decimal) (Color.RgbBlue * 255);
			myCmyCyanValue.Value = (decimal) (Color.CmyCyan * 100);
			myCmyMagentaValue.Value = (decimal) (Color.CmyMagenta * 100);
			myCmyYellowValue.Value = (decimal) (Color.CmyYellow * 100);
			myCmykCyanValue.Value = (decimal) (Color.CmykCyan * 100);
			myCmykMagentaValue.Value = (decimal) (Color.CmykMagenta * 100);
			myCmykYellowValue.Value = (decimal) (Color.CmykYellow * 100);
			myCmykKeyValue.Value = (decimal) (Color.CmykKey * 100);
			// Hue is already in degrees, so it is copied without scaling. Both hue boxes accept 0
			// to 360.
			myHsbHueValue.Value = (decimal) Color.HsbHue;
			myHsbSaturationValue.Value = (decimal) (Color.HsbSaturation * 100);
			myHsbBrightnessValue.Value = (decimal) (Color.HsbBrightness * 100);
			myHslHueValue.Value = (decimal) Color.HslHue;
			myHslSaturationValue.Value = (decimal) (Color.HslSaturation * 100);
			myHslLuminanceValue.Value = (decimal) (Color.HslLuminance * 100);

			// Cleared only at the end. If an assignment above throws, the flag stays true and
			// later edits from the child controls are ignored.
			mySuspendUpdates = false;
		}

		/// <summary>
		/// Re-raises with the panel as sender and fresh EventArgs. Subscribers therefore see the
		/// panel rather than the individual slider or wheel that scrolled.
		/// </summary>
		private void Slider_MouseScrollStart (object sender, EventArgs e)
		{
			if (MouseScrollStart != null)
				MouseScrollStart (this, EventArgs.Empty);
		}

		/// <summary>
		/// Counterpart of Slider_MouseScrollStart for the end of a wheel scroll, shared by the same
		/// fourteen children.
		/// </summary>
		private void Slider_MouseScrollFinish (object sender, EventArgs e)
		{
			if (MouseScrollFinish != null)
				MouseScrollFinish (this, EventArgs.Empty);
		}

		/// <summary>
		/// The shared ColorChanged handler for all twelve CColorSlider instances. It adopts the
		/// slider's full color through the Color setter, which raises the event and refreshes the
		/// controls when the color differs. The explicit UpdateControls afterwards refreshes even
		/// when the setter found the color unchanged.
		/// </summary>
		private void Slider_ColorChanged (object sender, EventArgs e)
		{
			// Skipped while UpdateControls is itself setting the slider's color.
			if (!mySuspendUpdates)
			{
				// The cast expects a CColorSlider; only sliders are wired to this handler in
				// InitializeComponent.
				Color = ((CColorSlider) sender).Color;
				UpdateControls ();
			}
		}

		/// <summary>
		/// Same pattern as Slider_ColorChanged, for the HSB wheel. It takes the wheel's whole
		/// color, so hue, saturation and brightness all come from it.
		/// </summary>
		private void HsbWheel_ColorChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				Color = ((CHsbColorWheel) sender).Color;
				UpdateControls ();
			}
		}

		/// <summary>
		/// Same pattern again, for the HSL wheel.
		/// </summary>
		private void HslWheel_ColorChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				Color = ((CHslColorWheel) sender).Color;
				UpdateControls ();
			}
		}

		/// <summary>
		/// Every numeric box handler follows one pattern. Unless UpdateControls is writing, it
		/// converts the box value back to a fraction, stores it in one component of myColor and
		/// raises the change event, which refreshes every other control. Here 255 maps to 1.0 and
		/// 51 to 0.2. The division runs in decimal before the cast to float.
		/// </summary>
		private void myRgbRedValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.RgbRed = (float) (myRgbRedValue.Value / 255);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// Green counterpart, with the same 0 to 255 scale as red.
		/// </summary>
		private void myRgbGreenValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.RgbGreen = (float) (myRgbGreenValue.Value / 255);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// Blue counterpart, with the same 0 to 255 scale.
		/// </summary>
		private void myRgbBlueValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.RgbBlue = (float) (myRgbBlueValue.Value / 255);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// The CMY boxes use a 0 to 100 percent scale: 100 becomes 1.0 and 40 becomes 0.4.
		/// </summary>
		private void myCmyCyanValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.CmyCyan = (float) (myCmyCyanValue.Value / 100);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// Magenta on the same percent scale as cyan.
		/// </summary>
		private void myCmyMagentaValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.CmyMagenta = (float) (myCmyMagentaValue.Value / 100);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// Yellow on the same percent scale.
		/// </summary>
		private void myCmyYellowValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.CmyYellow = (float) (myCmyYellowValue.Value / 100);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// The CMYK boxes use the same percent scale as CMY, but they write the separate CMYK
		/// components of myColor.
		/// </summary>
		private void myCmykCyanValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.CmykCyan = (float) (myCmykCyanValue.Value / 100);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// Magenta for the CMYK model.
		/// </summary>
		private void myCmykMagentaValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.CmykMagenta = (float) (myCmykMagentaValue.Value / 100);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// Yellow for the CMYK model.
		/// </summary>
		private void myCmykYellowValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.CmykYellow = (float) (myCmykYellowValue.Value / 100);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// The key box uses the same percent scale; 30 stores 0.3 as CmykKey.
		/// </summary>
		private void myCmykKeyValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.CmykKey = (float) (myCmykKeyValue.Value / 100);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// Hue is passed through in degrees with no division, matching the unscaled copy in
		/// UpdateControls. A value of 360 is stored first, and the refresh that follows wraps the
		/// box to 0.
		/// </summary>
		private void myHsbHueValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.HsbHue = (float) myHsbHueValue.Value;
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// Saturation on the percent scale: 75 becomes 0.75.
		/// </summary>
		private void myHsbSaturationValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.HsbSaturation = (float) (myHsbSaturationValue.Value / 100);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// Brightness on the percent scale.
		/// </summary>
		private void myHsbBrightnessValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.HsbBrightness = (float) (myHsbBrightnessValue.Value / 100);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// HSL hue, in degrees like the HSB hue, with the same wrap of 360 to 0 during the refresh.
		/// </summary>
		private void myHslHueValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.HslHue = (float) myHslHueValue.Value;
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// HSL saturation on the percent scale, separate from the HSB saturation component.
		/// </summary>
		private void myHslSaturationValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.HslSaturation = (float) (myHslSaturationValue.Value / 100);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// Luminance on the percent scale: 50 becomes 0.5.
		/// </summary>
		private void myHslLuminanceValue_ValueChanged (object sender, EventArgs e)
		{
			if (!mySuspendUpdates)
			{
				myColor.HslLuminance = (float) (myHslLuminanceValue.Value / 100);
				RaiseColorChangedEvent ();
			}
		}

		/// <summary>
		/// Copies the check state to every slider on the RGB tab. The panel never reads Dynamic
		/// itself, so its effect lies within CColorSlider.
		/// </summary>
		private void myRgbDynamic_CheckedChanged (object sender, EventArgs e)
		{
			myRgbRedSlider.Dynamic = myRgbDynamic.Checked;
			myRgbGreenSlider.Dynamic = myRgbDynamic.Checked;
			myRgbBlueSlider.Dynamic = myRgbDynamic.Checked;
		}

		/// <summary>
		/// Same for the three CMY sliders.
		/// </summary>
		private void myCmyDynamic_CheckedChanged (object sender, EventArgs e)
		{
			myCmyCyanSlider.Dynamic = myCmyDynamic.Checked;
			myCmyMagentaSlider.Dynamic = myCmyDynamic.Checked;
			myCmyYellowSlider.Dynamic = myCmyDynamic.Checked;
		}

		/// <summary>
		/// Same for all four CMYK sliders, including the key slider.
		/// </summary>
		private void myCmykDynamic_CheckedChanged (object sender, EventArgs e)
		{
			myCmykCyanSlider.Dynamic = myCmykDynamic.Checked;
			myCmykMagentaSlider.Dynamic = myCmykDynamic.Checked;
			myCmykYellowSlider.Dynamic = myCmykDynamic.Checked;
			myCmykKeySlider.Dynamic = myCmykDynamic.Checked;
		}

		/// <summary>
		/// The HSB tab has one slider. The HSB wheel's own Dynamic setting is not changed here.
		/// </summary>
		private void myHsbDynamic_CheckedChanged (object sender, EventArgs e)
		{
			myHsbBrightnessSlider.Dynamic = myHsbDynamic.Checked;
		}

		/// <summary>
		/// Likewise, only the luminance slider follows this check box; the HSL wheel keeps its own
		/// setting.
		/// </summary>
		private void myHslDynamic_CheckedChanged (object sender, EventArgs e)
		{
			myHslLuminanceSlider.Dynamic = myHslDynamic.Checked;
		}

		/// <summary>
		/// Cleans the typed text to at most six lowercase hex digits. Once exactly six remain it
		/// applies them as an RGB color, and it writes the cleaned text back into the box. With
		/// fewer than six digits the color is left unchanged. For input "#FF-80-00" the cleaned
		/// string is "ff8000", giving red 255, green 128 and blue 0.
		/// </summary>
		private void myRgbHexTextbox_TextChanged (object sender, EventArgs e)
		{
			string aHex = myRgbHexTextbox.Text;

			// Lowercasing lets the lowercase-only digit set below accept upper-case input.
			aHex = aHex.ToLower ();

			string aHexValidChars = "abcdef1234567890";
			// Walks from the end so that removing a character does not shift the positions still
			// to be checked.
			for (int q = (aHex.Length - 1); q >= 0; q--)
			{
				if (aHexValidChars.IndexOf (aHex.Substring (q, 1)) <= -1)
				{
					// N.b.: force the string to have valid
					// characters in it
					aHex = aHex.Remove (q, 1);
				}
			}

			// N.b.: restrict the string's length
			// to 6 characters
			if (aHex.Length > 6)
			{
				// Keeps the first six digits; anything past them is dropped.
				aHex = aHex.Remove (6, aHex.Length - 6);
			}

			// N.b.: all hex strings should be
			// exactly 6 characters in length
			if (aHex.Length == 6)
			{
				// Each pair of digits is one channel, in red, green, blue order. Parsing with
				// HexNumber succeeds here because only hex digits remain.
				NumberStyles aNumberStyles = NumberStyles.HexNumber;

				float aR = int.Parse (aHex.Substring (0, 2), aNumberStyles);
				float aG = int.Parse (aHex.Substring (2, 2), aNumberStyles);
				float aB = int.Parse (aHex.Substring (4, 2), aNumberStyles);
			
				// Channels are scaled to 0 to 1 before storing, so "ff8000" becomes 1.0, about
				// 0.502 and 0. This path bypasses the Color setter's equality check, so the event
				// is raised even for an unchanged color. UpdateControls then refreshes the sliders
				// and numeric boxes but does not write to this text box.
				myColor.SetRgb (aR / 255, aG / 255, aB / 255);
				RaiseColorChangedEvent ();
			}

			// N.b.: adjust the user's entry so they 
			// can't get by with entering bad data
			if (myRgbHexTextbox.Text != aHex)
			{
				// Moves the caret left by the number of characters removed, so it stays near where
				// the user was typing. With "#FF-80-00" and the caret at the end, 9 minus 3
				// removed gives 6.
				int aCaret = myRgbHexTextbox.SelectionStart - (myRgbHexTextbox.Text.Length - aHex.Length);
				// Assigning Text fires this handler again. That nested run sees an already clean
				// string, applies it again if it has six digits, and skips this rewrite because
				// the text then matches.
				myRgbHexTextbox.Text = aHex;
				// Clamped to the new text, since the subtraction can go below 0 when characters
				// before the caret were removed.
				myRgbHexTextbox.SelectionStart = Math.Max (0, Math.Min (aCaret, aHex.Length));
			}
		}

		#endregion // Private Methods

		#region Designer Generated Code

		/// <summary>
		/// Builds and lays out every child control in a fixed order. First all controls are
		/// created. Then layout is suspended and BeginInit is called on each NumericUpDown, which
		/// defers the check of Value against Minimum and Maximum. Properties and handlers are then
		/// set per control. The matching EndInit and ResumeLayout calls come last.
		/// </summary>
		private void InitializeComponent ()
		{
			this.myHsbPanel = new System.Windows.Forms.Panel();
			this.myHsbBrightnessSlider = new Node.Draw.CColorSlider();
			this.myHsbDynamic = new System.Windows.Forms.CheckBox();
			this.myHsbWheel = new Node.Draw.CHsbColorWheel();
			this.myHsbHueValue = new System.Windows.Forms.NumericUpDown();
			this.myHsbSaturationValue = new System.Windows.Forms.NumericUpDown();
			this.myHsbBrightnessValue = new System.Windows.Forms.NumericUpDown();
			this.myTabControl = new System.Windows.Forms.TabControl();
			this.myRgbTab = new System.Windows.Forms.TabPage();
			this.myRgbPanel = new System.Windows.Forms.Panel();
			this.myRgbHexTextbox = new System.Windows.Forms.TextBox();
			this.myRgbHexLabel = new System.Windows.Forms.Label();
			this.myRgbDynamic = new System.Windows.Forms.CheckBox();
			this.myRgbRedSlider = new Node.Draw.CColorSlider();
			this.myRgbGreenSlider = new Node.Draw.CColorSlider();
			this.myRgbBlueSlider = new Node.Draw.CColorSlider();
			this.myRgbRedValue = new System.Windows.Forms.NumericUpDown();
			this.myRgbGreenValue = new System.Windows.Forms.NumericUpDown();
			this.myRgbBlueValue = new System.Windows.Forms.NumericUpDown();
			this.myCmyTab = new System.Windows.Forms.TabPage();
			this.myCmyDynamic = new System.Windows.Forms.CheckBox();
			this.myCmyCyanSlider = new Node.Draw.CColorSlider();
			this.myCmyMagentaSlider = new Node.Draw.CColorSlider();
			this.myCmyYellowSlider = new Node.Draw.CColorSlider();
			this.myCmyCyanValue = new System.Windows.Forms.NumericUpDown();
			this.myCmyMagentaValue = new System.Windows.Forms.NumericUpDown();
			this.myCmyYellowValue = new System.Windows.Forms.NumericUpDown();
			this.myCmykTab = new System.Windows.Forms.TabPage();
			this.myCmykPanel = new System.Windows.Forms.Panel();
			this.myCmykDynamic = new System.Windows.Forms.CheckBox();
			this.myCmykCyanSlider = new Node.Draw.CColorSlider();
			this.myCmykMagentaSlider = new Node.Draw.CColorSlider();
			this.myCmykYellowSlider = new Node.Draw.CColorSlider();
			this.myCmykKeySlider = new Node.Draw.CColorSlider();
			this.myCmykCyanValue = new System.Windows.Forms.NumericUpDown();
			this.myCmykMagentaValue = new System.Windows.Forms.NumericUpDown();
			this.myCmykYellowValue = new System.Windows.Forms.NumericUpDown();
			this.myCmykKeyValue = new System.Windows.Forms.NumericUpDown();
			this.myHsbTab = new System.Windows.Forms.TabPage();
			this.myHslTab = new System.Windows.Forms.TabPage();
			this.myHslDynamic = new System.Windows.Forms.CheckBox();
			this.myHslHueValue = new System.Windows.Forms.NumericUpDown();
			this.myHslSaturationValue = new System.Windows.Forms.NumericUpDown();
			this.myHslLuminanceValue = new System.Windows.Forms.NumericUpDown();
			this.myHslLuminanceSlider = new Node.Draw.CColorSlider();
			this.myHslWheel = new Node.Draw.CHslColorWheel();
			// Every SuspendLayout and BeginInit from here on is paired with a ResumeLayout or
			// EndInit at the end of this method. A new container or numeric box needs both halves.
			this.myHsbPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.myHsbHueValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.myHsbSaturationValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.myHsbBrightnessValue)).BeginInit();
			this.myTabControl.SuspendLayout();
			this.myRgbTab.SuspendLayout();
			this.myRgbPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.myRgbRedValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.myRgbGreenValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.myRgbBlueValue)).BeginInit();
			this.myCmyTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.myCmyCyanValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.myCmyMagentaValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.myCmyYellowValue)).BeginInit();
			this.myCmykTab.SuspendLayout();
			this.myCmykPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.myCmykCyanValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.myCmykMagentaValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.myCmykYellowValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.myCmykKeyValue)).BeginInit();
			this.myHsbTab.SuspendLayout();
			this.myHslTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.myHslHueValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.myHslSaturationValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.myHslLuminanceValue)).BeginInit();
			this.SuspendLayout();
			// 
			// myHsbPanel
			// 
			this.myHsbPanel.Controls.Add(this.myHsbBrightnessSlider);
			this.myHsbPanel.Controls.Add(this.myHsbDynamic);
			this.myHsbPanel.Controls.Add(this.myHsbWheel);
			this.myHsbPanel.Controls.Add(this.myHsbHueValue);
			this.myHsbPanel.Controls.Add(this.myHsbSaturationValue);
			this.myHsbPanel.Controls.Add(this.myHsbBrightnessValue);
			// The HSB panel fills its tab. It is created first but is attached to myHsbTab further
			// down.
			this.myHsbPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myHsbPanel.Location = new System.Drawing.Point(0, 0);
			this.myHsbPanel.Name = "myHsbPanel";
			this.myHsbPanel.Size = new System.Drawing.Size(248, 166);
			this.myHsbPanel.TabIndex = 0x20;
			// 
			// myHsbBrightnessSlider
			// 
			this.myHsbBrightnessSlider.ColorComponent = Node.Draw.CColorComponent.HsbBrightness;
			this.myHsbBrightnessSlider.CursorColor = System.Drawing.SystemColors.WindowText;
			this.myHsbBrightnessSlider.CursorSize = new System.Drawing.Size(9, 7);
			this.myHsbBrightnessSlider.Dynamic = false;
			this.myHsbBrightnessSlider.Location = new System.Drawing.Point(224, 8);
			this.myHsbBrightnessSlider.Name = "myHsbBrightnessSlider";
			this.myHsbBrightnessSlider.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.myHsbBrightnessSlider.Reversed = true;
			this.myHsbBrightnessSlider.Size = new System.Drawing.Size(20, 152);
			this.myHsbBrightnessSlider.TabIndex = 4;
			this.myHsbBrightnessSlider.TrackColor = System.Drawing.SystemColors.WindowText;
			// This is only a starting position; UpdateControls replaces it with the brightness of
			// myColor at the first refresh.
			this.myHsbBrightnessSlider.Value = 1F;
			// The handler is wired after Value is set, so the starting Value assignment cannot
			// reach Slider_ColorChanged; the same order holds for every slider below.
			this.myHsbBrightnessSlider.ColorChanged += new System.EventHandler(this.Slider_ColorChanged);
			// 
			// myHsbDynamic
			// 
			this.myHsbDynamic.Location = new System.Drawing.Point(160, 136);
			this.myHsbDynamic.Name = "myHsbDynamic";
			this.myHsbDynamic.Size = new System.Drawing.Size(72, 24);
			this.myHsbDynamic.TabIndex = 5;
			this.myHsbDynamic.Text = "Dynamic";
			this.myHsbDynamic.CheckedChanged += new System.EventHandler(this.myHsbDynamic_CheckedChanged);
			// 
			// myHsbWheel
			// 
			this.myHsbWheel.Brightness = 1F;
			this.myHsbWheel.CursorSize = new System.Drawing.Size(5, 5);
			this.myHsbWheel.Dynamic = false;
			this.myHsbWheel.Location = new System.Drawing.Point(8, 8);
			this.myHsbWheel.Name = "myHsbWheel";
			this.myHsbWheel.Size = new System.Drawing.Size(148, 152);
			this.myHsbWheel.TabIndex = 0;
			// The wheel has its own handler instead of the slider one, because the cast in
			// Slider_ColorChanged expects a CColorSlider.
			this.myHsbWheel.ColorChanged += new System.EventHandler(this.HsbWheel_ColorChanged);
			// 
			// myHsbHueValue
			// 
			this.myHsbHueValue.Location = new System.Drawing.Point(168, 8);
			// Maximum 360 lets the hue box reach a full circle; UpdateControls turns 360 back into
			// 0.
			this.myHsbHueValue.Maximum = new decimal(new int[] {
									360,
									0,
									0,
									0});
			this.myHsbHueValue.Name = "myHsbHueValue";
			this.myHsbHueValue.Size = new System.Drawing.Size(52, 20);
			this.myHsbHueValue.TabIndex = 1;
			this.myHsbHueValue.ValueChanged += new System.EventHandler(this.myHsbHueValue_ValueChanged);
			// 
			// myHsbSaturationValue
			// 
			this.myHsbSaturationValue.Location = new System.Drawing.Point(168, 32);
			// No Maximum is set, so this box keeps the NumericUpDown default range of 0 to 100,
			// matching the percent scale.
			this.myHsbSaturationValue.Name = "myHsbSaturationValue";
			this.myHsbSaturationValue.Size = new System.Drawing.Size(52, 20);
			this.myHsbSaturationValue.TabIndex = 2;
			this.myHsbSaturationValue.ValueChanged += new System.EventHandler(this.myHsbSaturationValue_ValueChanged);
			// 
			// myHsbBrightnessValue
			// 
			this.myHsbBrightnessValue.Location = new System.Drawing.Point(168, 112);
			this.myHsbBrightnessValue.Name = "myHsbBrightnessValue";
			this.myHsbBrightnessValue.Size = new System.Drawing.Size(52, 20);
			this.myHsbBrightnessValue.TabIndex = 3;
			this.myHsbBrightnessValue.ValueChanged += new System.EventHandler(this.myHsbBrightnessValue_ValueChanged);
			// 
			// myTabControl
			// 
			this.myTabControl.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			// Tabs appear in the order of these Add calls: RGB, CMY, CMYK, HSB, HSL.
			this.myTabControl.Controls.Add(this.myRgbTab);
			this.myTabControl.Controls.Add(this.myCmyTab);
			this.myTabControl.Controls.Add(this.myCmykTab);
			this.myTabControl.Controls.Add(this.myHsbTab);
			this.myTabControl.Controls.Add(this.myHslTab);
			this.myTabControl.Location = new System.Drawing.Point(0, 0);
			this.myTabControl.Name = "myTabControl";
			// The RGB tab is the one shown first.
			this.myTabControl.SelectedIndex = 0;
			this.myTabControl.Size = new System.Drawing.Size(256, 192);
			this.myTabControl.TabIndex = 0;
			// 
			// myRgbTab
			// 
			this.myRgbTab.Controls.Add(this.myRgbPanel);
			this.myRgbTab.Location = new System.Drawing.Point(4, 22);
			this.myRgbTab.Name = "myRgbTab";
			this.myRgbTab.Size = new System.Drawing.Size(248, 166);
			this.myRgbTab.TabIndex = 0;
			this.myRgbTab.Text = "RGB";
			this.myRgbTab.ToolTipText = "Red, Green, Blue";
			// 
			// myRgbPanel
			// 
			this.myRgbPanel.Controls.Add(this.myRgbHexTextbox);
			this.myRgbPanel.Controls.Add(this.myRgbHexLabel);
			this.myRgbPanel.Controls.Add(this.myRgbDynamic);
			this.myRgbPanel.Controls.Add(this.myRgbRedSlider);
			this.myRgbPanel.Controls.Add(this.myRgbGreenSlider);
			this.myRgbPanel.Controls.Add(this.myRgbBlueSlider);
			this.myRgbPanel.Controls.Add(this.myRgbRedValue);
			this.myRgbPanel.Controls.Add(this.myRgbGreenValue);
			this.myRgbPanel.Controls.Add(this.myRgbBlueValue);
			this.myRgbPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myRgbPanel.Location = new System.Drawing.Point(0, 0);
			this.myRgbPanel.Name = "myRgbPanel";
			this.myRgbPanel.Size = new System.Drawing.Size(248, 166);
			this.myRgbPanel.TabIndex = 0;
			// 
			// myRgbHexTextbox
			// 
			this.myRgbHexTextbox.Location = new System.Drawing.Point(192, 108);
			this.myRgbHexTextbox.Name = "myRgbHexTextbox";
			this.myRgbHexTextbox.Size = new System.Drawing.Size(52, 20);
			this.myRgbHexTextbox.TabIndex = 8;
			// The only handler on the hex box. It runs on every keystroke and again when it
			// rewrites the text itself.
			this.myRgbHexTextbox.TextChanged += new System.EventHandler(this.myRgbHexTextbox_TextChanged);
			// 
			// myRgbHexLabel
			// 
			this.myRgbHexLabel.AutoSize = true;
			this.myRgbHexLabel.Location = new System.Drawing.Point(150, 111);
			this.myRgbHexLabel.Name = "myRgbHexLabel";
			this.myRgbHexLabel.Size = new System.Drawing.Size(45, 13);
			this.myRgbHexLabel.TabIndex = 7;
			this.myRgbHexLabel.Text = "HEX:  #";
			// 
			// myRgbDynamic
			// 
			this.myRgbDynamic.Location = new System.Drawing.Point(8, 136);
			this.myRgbDynamic.Name = "myRgbDynamic";
			this.myRgbDynamic.Size = new System.Drawing.Size(80, 24);
			this.myRgbDynamic.TabIndex = 6;
			this.myRgbDynamic.Text = "Dynamic";
			this.myRgbDynamic.CheckedChanged += new System.EventHandler(this.myRgbDynamic_CheckedChanged);
			// 
			// myRgbRedSlider
			// 
			this.myRgbRedSlider.ColorComponent = Node.Draw.CColorComponent.RgbRed;
			this.myRgbRedSlider.CursorColor = System.Drawing.SystemColors.WindowText;
			this.myRgbRedSlider.CursorSize = new System.Drawing.Size(9, 7);
			this.myRgbRedSlider.Dynamic = false;
			this.myRgbRedSlider.Location = new System.Drawing.Point(8, 8);
			this.myRgbRedSlider.Name = "myRgbRedSlider";
			this.myRgbRedSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.myRgbRedSlider.Reversed = false;
			this.myRgbRedSlider.Size = new System.Drawing.Size(176, 20);
			this.myRgbRedSlider.TabIndex = 0;
			this.myRgbRedSlider.TrackColor = System.Drawing.SystemColors.WindowText;
			// The RGB sliders start at 0, and the matching boxes start at the default Value of 0.
			this.myRgbRedSlider.Value = 0F;
			this.myRgbRedSlider.ColorChanged += new System.EventHandler(this.Slider_ColorChanged);
			// 
			// myRgbGreenSlider
			// 
			this.myRgbGreenSlider.ColorComponent = Node.Draw.CColorComponent.RgbGreen;
			this.myRgbGreenSlider.CursorColor = System.Drawing.SystemColors.WindowText;
			this.myRgbGreenSlider.CursorSize = new System.Drawing.Size(9, 7);
			this.myRgbGreenSlider.Dynamic = false;
			this.myRgbGreenSlider.Location = new System.Drawing.Point(8, 40);
			this.myRgbGreenSlider.Name = "myRgbGreenSlider";
			this.myRgbGreenSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.myRgbGreenSlider.Reversed = false;
			this.myRgbGreenSlider.Size = new System.Drawing.Size(176, 20);
			this.myRgbGreenSlider.TabIndex = 2;
			this.myRgbGreenSlider.TrackColor = System.Drawing.SystemColors.WindowText;
			this.myRgbGreenSlider.Value = 0F;
			this.myRgbGreenSlider.ColorChanged += new System.EventHandler(this.Slider_ColorChanged);
			// 
			// myRgbBlueSlider
			// 
			this.myRgbBlueSlider.ColorComponent = Node.Draw.CColorComponent.RgbBlue;
			this.myRgbBlueSlider.CursorColor = System.Drawing.SystemColors.WindowText;
			this.myRgbBlueSlider.CursorSize = new System.Drawing.Size(9, 7);
			this.myRgbBlueSlider.Dynamic = false;
			this.myRgbBlueSlider.Location = new System.Drawing.Point(8, 72);
			this.myRgbBlueSlider.Name = "myRgbBlueSlider";
			this.myRgbBlueSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.myRgbBlueSlider.Reversed = false;
			this.myRgbBlueSlider.Size = new System.Drawing.Size(176, 20);
			this.myRgbBlueSlider.TabIndex = 4;
			this.myRgbBlueSlider.TrackColor = System.Drawing.SystemColors.WindowText;
			this.myRgbBlueSlider.Value = 0F;
			this.myRgbBlueSlider.ColorChanged += new System.EventHandler(this.Slider_ColorChanged);
			// 
			// myRgbRedValue
			// 
			this.myRgbRedValue.Location = new System.Drawing.Point(192, 8);
			// The RGB boxes go up to 255, matching the scaling by 255 in UpdateControls and the
			// division by 255 in the box handlers.
			this.myRgbRedValue.Maximum = new decimal(new int[] {
									255,
									0,
									0,
									0});
			this.myRgbRedValue.Name = "myRgbRedValue";
			this.myRgbRedValue.Size = new System.Drawing.Size(52, 20);
			this.myRgbRedValue.TabIndex = 1;
			this.myRgbRedValue.ValueChanged += new System.EventHandler(this.myRgbRedValue_ValueChanged);
			// 
			// myRgbGreenValue
			// 
			this.myRgbGreenValue.Location = new System.Drawing.Point(192, 40);
			this.myRgbGreenValue.Maximum = new decimal(new int[] {
									255,
									0,
									0,
									0});
			this.myRgbGreenValue.Name = "myRgbGreenValue";
			this.myRgbGreenValue.Size = new System.Drawing.Size(52, 20);
			this.myRgbGreenValue.TabIndex = 3;
			this.myRgbGreenValue.ValueChanged += new System.EventHandler(this.myRgbGreenValue_ValueChanged);
			// 
			// myRgbBlueValue
			// 
			this.myRgbBlueValue.Location = new System.Drawing.Point(192, 72);
			this.myRgbBlueValue.Maximum = new decimal(new int[] {
									255,
									0,
									0,
									0});
			this.myRgbBlueValue.Name = "myRgbBlueValue";
			this.myRgbBlueValue.Size = new System.Drawing.Size(52, 20);
			this.myRgbBlueValue.TabIndex = 5;
			this.myRgbBlueValue.ValueChanged += new System.EventHandler(this.myRgbBlueValue_ValueChanged);
			// 
			// myCmyTab
			// 
			this.myCmyTab.Controls.Add(this.myCmyDynamic);
			this.myCmyTab.Controls.Add(this.myCmyCyanValue);
			this.myCmyTab.Controls.Add(this.myCmyMagentaValue);
			this.myCmyTab.Controls.Add(this.myCmyYellowValue);
			this.myCmyTab.Controls.Add(this.myCmyCyanSlider);
			this.myCmyTab.Controls.Add(this.myCmyMagentaSlider);
			this.myCmyTab.Controls.Add(this.myCmyYellowSlider);
			this.myCmyTab.Location = new System.Drawing.Point(4, 22);
			this.myCmyTab.Name = "myCmyTab";
			this.myCmyTab.Size = new System.Drawing.Size(248, 166);
			this.myCmyTab.TabIndex = 0x4;
			this.myCmyTab.Text = "CMY";
			this.myCmyTab.ToolTipText = "Cyan, Magenta, Yellow";
			// 
			// myCmyDynamic
			// 
			this.myCmyDynamic.Location = new System.Drawing.Point(8, 136);
			this.myCmyDynamic.Name = "myCmyDynamic";
			this.myCmyDynamic.Size = new System.Drawing.Size(80, 24);
			this.myCmyDynamic.TabIndex = 6;
			this.myCmyDynamic.Text = "Dynamic";
			this.myCmyDynamic.CheckedChanged += new System.EventHandler(this.myCmyDynamic_CheckedChanged);
			// 
			// myCmyCyanSlider
			// 
			this.myCmyCyanSlider.ColorComponent = Node.Draw.CColorComponent.CmyCyan;
			this.myCmyCyanSlider.CursorColor = System.Drawing.SystemColors.WindowText;
			this.myCmyCyanSlider.CursorSize = new System.Drawing.Size(9, 7);
			this.myCmyCyanSlider.Dynamic = false;
			this.myCmyCyanSlider.Location = new System.Drawing.Point(8, 8);
			this.myCmyCyanSlider.Name = "myCmyCyanSlider";
			this.myCmyCyanSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.myCmyCyanSlider.Reversed = false;
			this.myCmyCyanSlider.Size = new System.Drawing.Size(176, 20);
			this.myCmyCyanSlider.TabIndex = 0;
			this.myCmyCyanSlider.TrackColor = System.Drawing.SystemColors.WindowText;
			// The CMY sliders start at 1 and their boxes at 100, the same amount on both scales.
			this.myCmyCyanSlider.Value = 1F;
			this.myCmyCyanSlider.ColorChanged += new System.EventHandler(this.Slider_ColorChanged);
			// 
			// myCmyMagentaSlider
			// 
			this.myCmyMagentaSlider.ColorComponent = Node.Draw.CColorComponent.CmyMagenta;
			this.myCmyMagentaSlider.CursorColor = System.Drawing.SystemColors.WindowText;
			this.myCmyMagentaSlider.CursorSize = new System.Drawing.Size(9, 7);
			this.myCmyMagentaSlider.Dynamic = false;
			this.myCmyMagentaSlider.Location = new System.Drawing.Point(8, 40);
			this.myCmyMagentaSlider.Name = "myCmyMagentaSlider";
			this.myCmyMagentaSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.myCmyMagentaSlider.Reversed = false;
			this.myCmyMagentaSlider.Size = new System.Drawing.Size(176, 20);
			this.myCmyMagentaSlider.TabIndex = 2;
			this.myCmyMagentaSlider.TrackColor = System.Drawing.SystemColors.WindowText;
			this.myCmyMagentaSlider.Value = 1F;
			this.myCmyMagentaSlider.ColorChanged += new System.EventHandler(this.Slider_ColorChanged);
			// 
			// myCmyYellowSlider
			// 
			this.myCmyYellowSlider.ColorComponent = Node.Draw.CColorComponent.CmyYellow;
			this.myCmyYellowSlider.CursorColor = System.Drawing.SystemColors.WindowText;
			this.myCmyYellowSlider.CursorSize = new System.Drawing.Size(9, 7);
			this.myCmyYellowSlider.Dynamic = false;
			this.myCmyYellowSlider.Location = new System.Drawing.Point(8, 72);
			this.myCmyYellowSlider.Name = "myCmyYellowSlider";
			this.myCmyYellowSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.myCmyYellowSlider.Reversed = false;
			this.myCmyYellowSlider.Size = new System.Drawing.Size(176, 20);
			this.myCmyYellowSlider.TabIndex = 4;
			this.myCmyYellowSlider.TrackColor = System.Drawing.SystemColors.WindowText;
			this.myCmyYellowSlider.Value = 1F;
			this.myCmyYellowSlider.ColorChanged += new System.EventHandler(this.Slider_ColorChanged);
			// 
			// myCmyCyanValue
			// 
			this.myCmyCyanValue.Location = new System.Drawing.Point(192, 8);
			this.myCmyCyanValue.Name = "myCmyCyanValue";
			this.myCmyCyanValue.Size = new System.Drawing.Size(52, 20);
			this.myCmyCyanValue.TabIndex = 1;
			// Value is assigned before ValueChanged is wired, so this starting value does not
			// write into myColor.
			this.myCmyCyanValue.Value = new decimal(new int[] {
									100,
									0,
									0,
									0});
			this.myCmyCyanValue.ValueChanged += new System.EventHandler(this.myCmyCyanValue_ValueChanged);
			// 
			// myCmyMagentaValue
			// 
			this.myCmyMagentaValue.Location = new System.Drawing.Point(192, 40);
			this.myCmyMagentaValue.Name = "myCmyMagentaValue";
			this.myCmyMagentaValue.Size = new System.Drawing.Size(52, 20);
			this.myCmyMagentaValue.TabIndex = 3;
			this.myCmyMagentaValue.Value = new decimal(new int[] {
									100,
									0,
									0,
									0});
			this.myCmyMagentaValue.ValueChanged += new System.EventHandler(this.myCmyMagentaValue_ValueChanged);
			// 
			// myCmyYellowValue
			// 
			this.myCmyYellowValue.Location = new System.Drawing.Point(192, 72);
			this.myCmyYellowValue.Name = "myCmyYellowValue";
			this.myCmyYellowValue.Size = new System.Drawing.Size(52, 20);
			this.myCmyYellowValue.TabIndex = 5;
			this.myCmyYellowValue.Value = new decimal(new int[] {
									100,
									0,
									0,
									0});
			this.myCmyYellowValue.ValueChanged += new System.EventHandler(this.myCmyYellowValue_ValueChanged);
			// 
			// myCmykTab
			// 
			this.myCmykTab.Controls.Add(this.myCmykPanel);
			this.myCmykTab.Location = new System.Drawing.Point(4, 22);
			this.myCmykTab.Name = "myCmykTab";
			this.myCmykTab.Size = new System.Drawing.Size(248, 166);
			this.myCmykTab.TabIndex = 0x2;
			this.myCmykTab.Text = "CMYK";
			this.myCmykTab.ToolTipText = "Cyan, Magenta, Yellow, Key";
			this.myCmykTab.Visible = false;
			// 
			// myCmykPanel
			// 
			this.myCmykPanel.Controls.Add(this.myCmykDynamic);
			this.myCmykPanel.Controls.Add(this.myCmykCyanSlider);
			this.myCmykPanel.Controls.Add(this.myCmykMagentaSlider);
			this.myCmykPanel.Controls.Add(this.myCmykYellowSlider);
			this.myCmykPanel.Controls.Add(this.myCmykKeySlider);
			this.myCmykPanel.Controls.Add(this.myCmykCyanValue);
			this.myCmykPanel.Controls.Add(this.myCmykMagentaValue);
			this.myCmykPanel.Controls.Add(this.myCmykYellowValue);
			this.myCmykPanel.Controls.Add(this.myCmykKeyValue);
			this.myCmykPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myCmykPanel.Location = new System.Drawing.Point(0, 0);
			this.myCmykPanel.Name = "myCmykPanel";
			this.myCmykPanel.Size = new System.Drawing.Size(248, 166);
			this.myCmykPanel.TabIndex = 0;
			// 
			// myCmykDynamic
			// 
			this.myCmykDynamic.Location = new System.Drawing.Point(8, 136);
			this.myCmykDynamic.Name = "myCmykDynamic";
			this.myCmykDynamic.Size = new System.Drawing.Size(80, 24);
			this.myCmykDynamic.TabIndex = 8;
			this.myCmykDynamic.Text = "Dynamic";
			this.myCmykDynamic.CheckedChanged += new System.EventHandler(this.myCmykDynamic_CheckedChanged);
			// 
			// myCmykCyanSlider
			// 
			this.myCmykCyanSlider.ColorComponent = Node.Draw.CColorComponent.CmykCyan;
			this.myCmykCyanSlider.CursorColor = System.Drawing.SystemColors.WindowText;
			this.myCmykCyanSlider.CursorSize = new System.Drawing.Size(9, 7);
			this.myCmykCyanSlider.Dynamic = false;
			this.myCmykCyanSlider.Location = new System.Drawing.Point(8, 8);
			this.myCmykCyanSlider.Name = "myCmykCyanSlider";
			this.myCmykCyanSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.myCmykCyanSlider.Reversed = false;
			this.myCmykCyanSlider.Size = new System.Drawing.Size(176, 20);
			this.myCmykCyanSlider.TabIndex = 0;
			this.myCmykCyanSlider.TrackColor = System.Drawing.SystemColors.WindowText;
			this.myCmykCyanSlider.Value = 1F;
			this.myCmykCyanSlider.ColorChanged += new System.EventHandler(this.Slider_ColorChanged);
			// 
			// myCmykMagentaSlider
			// 
			this.myCmykMagentaSlider.ColorComponent = Node.Draw.CColorComponent.CmykMagenta;
			this.myCmykMagentaSlider.CursorColor = System.Drawing.SystemColors.WindowText;
			this.myCmykMagentaSlider.CursorSize = new System.Drawing.Size(9, 7);
			this.myCmykMagentaSlider.Dynamic = false;
			this.myCmykMagentaSlider.Location = new System.Drawing.Point(8, 40);
			this.myCmykMagentaSlider.Name = "myCmykMagentaSlider";
			this.myCmykMagentaSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.myCmykMagentaSlider.Reversed = false;
			this.myCmykMagentaSlider.Size = new System.Drawing.Size(176, 20);
			this.myCmykMagentaSlider.TabIndex = 2;
			this.myCmykMagentaSlider.TrackColor = System.Drawing.SystemColors.WindowText;
			this.myCmykMagentaSlider.Value = 1F;
			this.myCmykMagentaSlider.ColorChanged += new System.EventHandler(this.Slider_ColorChanged);
			// 
			// myCmykYellowSlider
			// 
			this.myCmykYellowSlider.ColorComponent = Node.Draw.CColorComponent.CmykYellow;
			this.myCmykYellowSlider.CursorColor = System.Drawing.SystemColors.WindowText;
			this.myCmykYellowSlider.CursorSize = new System.Drawing.Size(9, 7);
			this.myCmykYellowSlider.Dynamic = false;
			this.myCmykYellowSlider.Location = new System.Drawing.Point(8, 72);
			this.myCmykYellowSlider.Name = "myCmykYellowSlider";
			this.myCmykYellowSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.myCmykYellowSlider.Reversed = false;
			this.myCmykYellowSlider.Size = new System.Drawing.Size(176, 20);
			this.myCmykYellowSlider.TabIndex = 4;
			this.myCmykYellowSlider.TrackColor = System.Drawing.SystemColors.WindowText;
			this.myCmykYellowSlider.Value = 1F;
			this.myCmykYellowSlider.ColorChanged += new System.EventHandler(this.Slider_ColorChanged);
			// 
			// myCmykKeySlider
			// 
			this.myCmykKeySlider.ColorComponent = Node.Draw.CColorComponent.CmykKey;
			this.myCmykKeySlider.CursorColor = System.Drawing.SystemColors.WindowText;
			this.myCmykKeySlider.CursorSize = new System.Drawing.Size(9, 7);
			this.myCmykKeySlider.Dynamic = false;
			// The key slider sits in a fourth row, below the three CMYK color sliders.
			this.myCmykKeySlider.Location = new System.Drawing.Point(8, 104);
			this.myCmykKeySlider.Name = "myCmykKeySlider";
			this.myCmykKeySlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.myCmykKeySlider.Reversed = false;
			this.myCmykKeySlider.Size = new System.Drawing.Size(176, 20);
			this.myCmykKeySlider.TabIndex = 6;
			this.myCmykKeySlider.TrackColor = System.Drawing.SystemColors.WindowText;
			// Key starts at 0 while cyan, magenta and yellow start at 1, mirroring the CMY
			// starting values.
			this.myCmykKeySlider.Value = 0F;
			this.myCmykKeySlider.ColorChanged += new System.EventHandler(this.Slider_ColorChanged);
			// 
			// myCmykCyanValue
			// 
			this.myCmykCyanValue.Location = new System.Drawing.Point(192, 8);
			this.myCmykCyanValue.Name = "myCmykCyanValue";
			this.myCmykCyanValue.Size = new System.Drawing.Size(52, 20);
			this.myCmykCyanValue.TabIndex = 1;
			this.myCmykCyanValue.Value = new decimal(new int[] {
									100,
									0,
									0,
									0});
			this.myCmykCyanValue.ValueChanged += new System.EventHandler(this.myCmykCyanValue_ValueChanged);
			// 
			// myCmykMagentaValue
			// 
			this.myCmykMagentaValue.Location = new System.Drawing.Point(192, 40);
			this.myCmykMagentaValue.Name = "myCmykMagentaValue";
			this.myCmykMagentaValue.Size = new System.Drawing.Size(52, 20);
			this.myCmykMagentaValue.TabIndex = 3;
			this.myCmykMagentaValue.Value = new decimal(new int[] {
									100,
									0,
									0,
									0});
			this.myCmykMagentaValue.ValueChanged += new System.EventHandler(this.myCmykMagentaValue_ValueChanged);
			// 
			// myCmykYellowValue
			// 
			this.myCmykYellowValue.Location = new System.Drawing.Point(192, 72);
			this.myCmykYellowValue.Name = "myCmykYellowValue";
			this.myCmykYellowValue.Size = new System.Drawing.Size(52, 20);
			this.myCmykYellowValue.TabIndex = 5;
			this.myCmykYellowValue.Value = new decimal(new int[] {
									100,
									0,
									0,
									0});
			this.myCmykYellowValue.ValueChanged += new System.EventHandler(this.myCmykYellowValue_ValueChanged);
			// 
			// myCmykKeyValue
			// 
			this.myCmykKeyValue.Location = new System.Drawing.Point(192, 104);
			this.myCmykKeyValue.Name = "myCmykKeyValue";
			this.myCmykKeyValue.Size = new System.Drawing.Size(52, 20);
			this.myCmykKeyValue.TabIndex = 7;
			// No Value is set here, so the key box starts at the default 0, matching its slider.
			this.myCmykKeyValue.ValueChanged += new System.EventHandler(this.myCmykKeyValue_ValueChanged);
			// 
			// myHsbTab
			// 
			this.myHsbTab.Controls.Add(this.myHsbPanel);
			this.myHsbTab.Location = new System.Drawing.Point(4, 22);
			this.myHsbTab.Name = "myHsbTab";
			this.myHsbTab.Size = new System.Drawing.Size(248, 166);
			this.myHsbTab.TabIndex = 0x1;
			this.myHsbTab.Text = "HSB";
			this.myHsbTab.ToolTipText = "Hue, Saturation, Brightness";
			this.myHsbTab.Visible = false;
			// 
			// myHslTab
			// 
			this.myHslTab.Controls.Add(this.myHslLuminanceSlider);
			this.myHslTab.Controls.Add(this.myHslDynamic);
			this.myHslTab.Controls.Add(this.myHslHueValue);
			this.myHslTab.Controls.Add(this.myHslSaturationValue);
			this.myHslTab.Controls.Add(this.myHslLuminanceValue);
			this.myHslTab.Controls.Add(this.myHslWheel);
			this.myHslTab.Location = new System.Drawing.Point(4, 22);
			this.myHslTab.Name = "myHslTab";
			this.myHslTab.Size = new System.Drawing.Size(248, 166);
			this.myHslTab.TabIndex = 0x3;
			this.myHslTab.Text = "HSL";
			this.myHslTab.ToolTipText = "Hue, Saturation, Luminance";
			// 
			// myHslDynamic
			// 
			this.myHslDynamic.Location = new System.Drawing.Point(160, 136);
			this.myHslDynamic.Name = "myHslDynamic";
			this.myHslDynamic.Size = new System.Drawing.Size(72, 24);
			this.myHslDynamic.TabIndex = 5;
			this.myHslDynamic.Text = "Dynamic";
			this.myHslDynamic.CheckedChanged += new System.EventHandler(this.myHslDynamic_CheckedChanged);
			// 
			// myHslHueValue
			// 
			this.myHslHueValue.Location = new System.Drawing.Point(168, 8);
			this.myHslHueValue.Maximum = new decimal(new int[] {
									360,
									0,
									0,
									0});
			this.myHslHueValue.Name = "myHslHueValue";
			this.myHslHueValue.Size = new System.Drawing.Size(52, 20);
			this.myHslHueValue.TabIndex = 1;
			this.myHslHueValue.ValueChanged += new System.EventHandler(this.myHslHueValue_ValueChanged);
			// 
			// myHslSaturationValue
			// 
			this.myHslSaturationValue.Location = new System.Drawing.Point(168, 32);
			this.myHslSaturationValue.Name = "myHslSaturationValue";
			this.myHslSaturationValue.Size = new System.Drawing.Size(52, 20);
			this.myHslSaturationValue.TabIndex = 2;
			this.myHslSaturationValue.ValueChanged += new System.EventHandler(this.myHslSaturationValue_ValueChanged);
			// 
			// myHslLuminanceValue
			// 
			this.myHslLuminanceValue.Location = new System.Drawing.Point(168, 112);
			this.myHslLuminanceValue.Name = "myHslLuminanceValue";
			this.myHslLuminanceValue.Size = new System.Drawing.Size(52, 20);
			this.myHslLuminanceValue.TabIndex = 3;
			// The luminance box starts at 50, matching the 0.5 starting luminance of the slider
			// and wheel.
			this.myHslLuminanceValue.Value = new decimal(new int[] {
									50,
									0,
									0,
									0});
			this.myHslLuminanceValue.ValueChanged += new System.EventHandler(this.myHslLuminanceValue_ValueChanged);
			// 
			// myHslLuminanceSlider
			// 
			this.myHslLuminanceSlider.ColorComponent = Node.Draw.CColorComponent.HslLuminance;
			this.myHslLuminanceSlider.CursorColor = System.Drawing.SystemColors.WindowText;
			this.myHslLuminanceSlider.CursorSize = new System.Drawing.Size(9, 7);
			this.myHslLuminanceSlider.Dynamic = false;
			this.myHslLuminanceSlider.Location = new System.Drawing.Point(224, 8);
			this.myHslLuminanceSlider.Name = "myHslLuminanceSlider";
			this.myHslLuminanceSlider.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.myHslLuminanceSlider.Reversed = true;
			this.myHslLuminanceSlider.Size = new System.Drawing.Size(20, 152);
			this.myHslLuminanceSlider.TabIndex = 4;
			this.myHslLuminanceSlider.TrackColor = System.Drawing.SystemColors.WindowText;
			// Half luminance on the 0 to 1 scale the slider uses, shown as 50 in the box.
			this.myHslLuminanceSlider.Value = 0.5F;
			this.myHslLuminanceSlider.ColorChanged += new System.EventHandler(this.Slider_ColorChanged);
			// 
			// myHslWheel
			// 
			this.myHslWheel.CursorSize = new System.Drawing.Size(5, 5);
			this.myHslWheel.Dynamic = false;
			this.myHslWheel.Location = new System.Drawing.Point(8, 8);
			// The wheel's starting luminance equals the slider's, so the two agree before the
			// first refresh.
			this.myHslWheel.Luminance = 0.5F;
			this.myHslWheel.Name = "myHslWheel";
			this.myHslWheel.Size = new System.Drawing.Size(148, 152);
			this.myHslWheel.TabIndex = 0;
			this.myHslWheel.ColorChanged += new System.EventHandler(this.HslWheel_ColorChanged);
			// 
			// CColorModelPanel
			// 
			this.Controls.Add(this.myTabControl);
			// The Name string is independent of the class name; code that looks this control up by
			// Name must use this string.
			this.Name = "CViewColorModelPanel";
			this.Size = new System.Drawing.Size(256, 192);
			this.myHsbPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.myHsbHueValue)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.myHsbSaturationValue)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.myHsbBrightnessValue)).EndInit();
			this.myTabControl.ResumeLayout(false);
			this.myRgbTab.ResumeLayout(false);
			this.myRgbPanel.ResumeLayout(false);
			// The RGB panel is the only container given an immediate PerformLayout; it holds the
			// auto-sized hex label.
			this.myRgbPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.myRgbRedValue)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.myRgbGreenValue)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.myRgbBlueValue)).EndInit();
			this.myCmyTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.myCmyCyanValue)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.myCmyMagentaValue)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.myCmyYellowValue)).EndInit();
			this.myCmykTab.ResumeLayout(false);
			this.myCmykPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.myCmykCyanValue)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.myCmykMagentaValue)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.myCmykYellowValue)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.myCmykKeyValue)).EndInit();
			this.myHsbTab.ResumeLayout(false);
			this.myHslTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.myHslHueValue)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.myHslSaturationValue)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.myHslLuminanceValue)).EndInit();
			// Resumes the panel's own layout last, after all children, without forcing an
			// immediate layout pass.
			this.ResumeLayout(false);

		}
		#endregion // Designer Generated Code
	}
}
