using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security;

namespace Node.Draw
{
	//===========================================================
	// CLASS CFontDropDown
	//===========================================================

	/// <summary>
	/// The CFontDropDown class is a combo box to edit a string property and it automatically lists the fonts that are available on the system. The font faces may be drawn in their own style.
	/// </summary>
	[ToolboxItem(true)]
	internal class CFontDropDown : CPropertyDropDown
	{
		// construction 

		private List<Font> myFontList = new List<Font>();
		/// <summary>
		/// Filled once per process when the type loads, and shared by every instance. Fonts
		/// installed later do not appear.
		/// </summary>
		private static List<FontFamily> myDataSource = UpdateDataSource();
		private HorizontalAlignment myTextAlign;
		private bool myStyled;
		private bool mySizeToFit;

	
		/// <summary>
		/// Gets or sets whether the size of the control is adjusted to fit the font names.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [size to fit]; otherwise, <c>false</c>.
		/// </value>
		[Category("Behavior"),
		Description("Determines if the control is auto resized based on its content."),
		DefaultValue(false)]
		public virtual bool SizeToFit
		{
			get { return mySizeToFit; }
			set { if (mySizeToFit != value) { mySizeToFit = value; } }
		}

		/// <summary>
		/// Gets or sets how the names of the fonts are aligned in the menu items.
		/// </summary>
		/// <value>The text align.</value>
		[Category("Appearance"),
		Description("The horizontal alignment of the displayed text."),
		DefaultValue(HorizontalAlignment.Left)]
		public virtual HorizontalAlignment TextAlign
		{
			get { return myTextAlign; }
			set { if (myTextAlign != value) { myTextAlign = value; } }
		}

		/// <summary>
		/// Gets or sets whether the names of the fonts are displayed in their own fonts.
		/// </summary>
		/// <value><c>true</c> if styled; otherwise, <c>false</c>.</value>
		[Category("Appearance"),
		Description("Determines if the names of the fonts are displayed in their own fonts."),
		DefaultValue(false)]
		public virtual bool Styled
		{
			get { return myStyled; }
			set { if (myStyled != value) { myStyled = value;  } }
		}

		/// <summary>
		/// Gets or sets the size of the font face in the font list.
		/// </summary>
		/// <value>The size of the font.</value>
		[Category("Appearance"),
		Description("Determines the size of the styled fonts in the list."),
		DefaultValue(8.25f)]
		public virtual float FontSize
		{
			get { return Font.Size; }
			set { if (Font.Size != value) { Font = new Font(Font.FontFamily, value, Font.Style); } }
		}

		/// <summary>
		/// Initializes a new instance of the CFontDropDown class.
		/// </summary>
		public CFontDropDown()
		{
			// myFontList must be built before Items is filled. Both come from myDataSource in the
			// same order, so a list index is also an index into myFontList, which DrawListItem
			// relies on.
			UpdateFontList();
			this.Property = 1502;	// CDP_TEXTFONT;
			Items.AddRange(myDataSource.ToArray());
		}
		
		/// <summary>
		/// Performs custom drawing of the list item.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void DrawListItem(DrawItemEventArgs e)
		{
			// The background is filled first so the item area is cleared even when no text is
			// drawn.
			Brush b = new SolidBrush(e.BackColor);
			e.Graphics.FillRectangle(b, e.Bounds);
			b.Dispose();

			object item;
			// Index -1 is the edit area, drawn from CustomItem. A new Font is created for it on
			// every draw.
			if (e.Index == -1)
			{
				item = new Font(CustomItem as FontFamily, FontSize);
			}
			else
			{
				item = myFontList[e.Index];
			}

			if (item is Font)
			{
				Font f = (item as Font);
				b = new SolidBrush(e.ForeColor);
				bool hadtohelpmyselfout = false;
				try
				{
					// Symbol-charset fonts and Cambria Math are drawn with the control font so
					// their names stay legible. If reading the LOGFONT is refused for security
					// reasons, the font is treated as a normal one.
					LOGFONT lf = new LOGFONT();
					f.ToLogFont(lf);
					const int FONT_CHARSET_SYMBOL = 2;
					hadtohelpmyselfout = (lf.lfCharSet == FONT_CHARSET_SYMBOL || f.Name=="Cambria Math");
				}
				catch (VerificationException)
				{
				}
				catch (SecurityException)
				{
				}

				Font printf = f;
				if (!Styled || hadtohelpmyselfout)
				{
					printf = Font;
				}
				SizeF sz = e.Graphics.MeasureString(f.Name, printf);
				// Centres the text vertically, clamped to the top: text 20 high in an item 16 high
				// gives -2, so it is drawn at 0.
				float y = (e.Bounds.Height - sz.Height) / 2;
				if (y < 0)
				{
					y = 0;
				}
				float x;
				if (TextAlign == HorizontalAlignment.Left)
				{
					x = 0;
				}
				else if (TextAlign == HorizontalAlignment.Right)
				{
					// This is negative when the name is wider than the item.
					x = e.Bounds.Width - sz.Width;
				}
				else
				{
					x = (e.Bounds.Width - sz.Width) / 2;
				}
				e.Graphics.DrawString(f.Name, printf, b, e.Bounds.Left + x , e.Bounds.Top + y);
				b.Dispose();
			}
		}

		/// <summary>
		/// Parses a string.
		/// </summary>
		/// <param name="s">The string.</param>
		/// <returns>The font family if it can be found in the list, otherwise the default sans serif font.</returns>
		public override object Parse(string s)
		{
			// Uses an exact, case-sensitive name match and never returns null.
			foreach (FontFamily f in myDataSource)
			{
				if (f.Name.Equals(s))
				{
					return f;
				}
			}
			return FontFamily.GenericSansSerif;
		}
		
		/// <summary>
		/// Modifies objects.
		/// </summary>
		public override void ModifyObjects()
		{
			// IsUpdating is checked so a selection made by UpdateControl is not sent back as an
			// edit.
			if (PropertyModifier == null || IsUpdating || !Enabled || !Visible)
				return;
			if (SelectedItem is FontFamily)
			{
				PropertyModifier.StartTransaction();
				// Stores the family name, which is the form UpdateControl expects to find.
				PropertyModifier.ModifyProperty(Property, PropertyChoice, ((FontFamily)SelectedItem).Name);
				PropertyModifier.FinishTransaction("modified text font family properties");
			}
		}
		
		/// <summary>
		/// Updates the control.
		/// </summary>
		public override void UpdateControl()
		{
			if (PropertyModifier == null || IsUpdating || !Enabled)
				return;
			StartUpdate();
			object val = PropertyModifier.FindProperty(Property, PropertyChoice);
			object item = null;
			// A non-string value or an unknown name leaves item null, which clears the selection.
			if (val is string)
			{
				foreach (FontFamily f in myDataSource)
				{
					if (f.Name.Equals(val))
					{
						item = f;
						break;
					}
				}
			}
			SelectedItem = item;
			FinishUpdate();
		}

		private void UpdateFontList()
		{
			myFontList.Clear();
			foreach (FontFamily f in myDataSource)
			{
				myFontList.Add(new Font(f, FontSize, FontStyle.Regular));
			}
		}
		
		private void AdjustSizeToFit()
		{
			Graphics g = CreateGraphics();
			float w = 0;
			float h = 0;

			if (Styled)
			{
				foreach (Font f in myFontList)
				{
					SizeF sz = g.MeasureString(f.Name, f);
					if (sz.Width > w)
					{
						w = sz.Width;
					}
					if (sz.Height > h)
					{
						h = sz.Height;
					}
				}
			}
			else
			{
				foreach (Font f in myFontList)
				{
					SizeF sz = g.MeasureString(f.Name, Font);
					if (sz.Width > w)
					{
						w = sz.Width;
					}
					if (sz.Height > h)
					{
						h = sz.Height;
					}
				}
			}
			// The size is left unchanged when the list is empty.
			if (w != 0 && h != 0)
			{
				Width = (int)w + 16;
				ItemHeight = (int)h;
			}
			g.Dispose();
		}
		
		private static List<FontFamily> UpdateDataSource()
		{
			List<FontFamily> ff = new List<FontFamily>();
			FontFamily[] f = FontFamily.Families;
			foreach(FontFamily font in f)
			{
				// Only families with a Regular style are kept, because UpdateFontList creates a
				// Regular Font for each family and that fails for families without one.
				if (font.IsStyleAvailable(FontStyle.Regular))
				{
					ff.Add(font);
				}
			}
			return ff;
		}
	}
}
