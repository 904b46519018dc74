/*
 * Drop-down that offers pen widths from 0 to 10 in steps of 0.5 and edits the width part of the
 * pen property through the inherited property modifier. Each entry is drawn as its number followed
 * by a sample line of that width. ModifyObjects writes a selected float back inside a transaction.
 * UpdateControl selects the float the modifier finds, or clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Node.Draw
{
	//---------------------------------------------------------------------------
	[ToolboxItem(true)]
	internal class CPenWidthDropDown: CPropertyDropDown
	{
		//-----------------------------------------------------------------------
		private static float[] myWidths = new float[]
			{
				0.0f, 0.5f, 1.0f, 1.5f, 2.0f, 2.5f, 3.0f, 3.5f, 4.0f, 4.5f, 5.0f,
				5.5f, 6.0f, 6.5f, 7.0f, 7.5f, 8.0f, 8.5f, 9.0f, 9.5f, 10.0f
			};

		private static List<float> UpdateDataSource()
		{
			List<float> aDataSource = new List<float>();

			foreach(float aWidth in myWidths)
			{
				aDataSource.Add(aWidth);
			}
			return aDataSource;
		}

		/// <summary>
		/// Must stay below myWidths, because static fields initialise in text order and
		/// UpdateDataSource reads myWidths.
		/// </summary>
		private static List<float> myDataSource = UpdateDataSource();
	
		//-----------------------------------------------------------------------
		public CPenWidthDropDown()
		{
			Property = CPropertyId.Pen;
			PropertyPart = CPropertyModifierPart.Width;
			// Every instance fills its Items from the shared static list, which gives 21 entries.
			foreach(float aWidth in myDataSource)
			{
				Items.Add(aWidth);
			}
		}
	
		//-----------------------------------------------------------------------
		protected override void DrawListItem(DrawItemEventArgs e)
		{
			Brush aBackBrush = new SolidBrush(e.BackColor);
			e.Graphics.FillRectangle(aBackBrush, e.Bounds);
			aBackBrush.Dispose();

			object anItem;
			// Index -1 is drawn from CustomItem instead of from Items.
			if(e.Index == -1)
			{
				anItem = CustomItem;
			}
			else
			{
				anItem = Items[e.Index];
			}

			if(anItem is float)
			{
				Rectangle anItemRect = GetItemRectangle(e);
				
				float aSizeItem = (float)anItem;

				// Draw the size text

				Rectangle aSizeRect = new Rectangle(
					anItemRect.X, anItemRect.Y,
					20, anItemRect.Height);
				Brush aTextBrush = new SolidBrush(e.ForeColor);
				e.Graphics.DrawString(aSizeItem.ToString(),
					e.Font, aTextBrush, aSizeRect);
				aTextBrush.Dispose();
				
				// Draw the width line

				Rectangle aPenRect = new Rectangle(
					anItemRect.X + 20 + 5, anItemRect.Y,
					anItemRect.Width - 20 - 5, anItemRect.Height);
				
				// The number takes a 20-pixel column. The sample line starts 5 pixels after it and
				// runs across the vertical middle of the item rectangle.
				Point aPointA = new Point(aPenRect.Left, aPenRect.Y + aPenRect.Height / 2);
				Point aPointB = new Point(aPenRect.Right, aPenRect.Y + aPenRect.Height / 2);
				Pen aPen = new Pen(e.ForeColor, aSizeItem);
				
				e.Graphics.DrawLine(aPen, aPointA, aPointB);
				aPen.Dispose();
			}
		}

		//-----------------------------------------------------------------------
		public override object Parse(string s)
		{
			object anItem;
			try
			{
				// Single.Parse uses the current culture. Any string it rejects, such as an empty
				// one or "abc", yields 1.0.
				anItem = Single.Parse(s);
			}
			catch
			{
				anItem = 1.0f;
			}
			return anItem;
		}

		//-----------------------------------------------------------------------
		public override void ModifyObjects()
		{
			if(PropertyModifier == null ||
				IsUpdating ||
				Enabled == false ||
				Visible == false)
			{
				return;
			}

			// A selection that is not a float, including no selection at all, writes nothing.
			if(SelectedItem is float)
			{
				PropertyModifier.StartTransaction();
				PropertyModifier.ModifyProperty(Property, PropertyPart, PropertyChoice, SelectedItem);
				PropertyModifier.FinishTransaction("modified pen width properties");
			}
		}
		//-----------------------------------------------------------------------
		public override void UpdateControl()
		{
			if(PropertyModifier == null ||
				IsUpdating ||
				Enabled == false)
			{
				return;
			}
			StartUpdate();
			
			object aProperty = PropertyModifier.FindProperty(Property, PropertyPart, PropertyChoice);
			// Any result that is not a float, including null, clears the selection. The
			// surrounding update lock keeps the IsUpdating guard in ModifyObjects closed while the
			// selection changes.
			if(aProperty is float)
			{
				SelectedItem = aProperty;
			}
			else
			{
				SelectedItem = null;
			}
			
			FinishUpdate();
		}
	}
	//---------------------------------------------------------------------------
}
