/*
 * A palette that shows each System.Drawing.Drawing2D.HatchStyle as a swatch, filled with a hatch
 * brush in the two colors held here. The constructor fills the items from the list that EnumToList
 * returns for HatchStyle. DrawItem paints one item at a time and picks its border from the base
 * class's selected and highlighted items. Changing either color invalidates the palette, so every
 * swatch is redrawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace Node.Draw
{
    /// <summary>
    /// Displays a list of hatches and allows the user to select one.
    /// </summary>
    class CHatchPalette : CDrawPaletteBase
    {
        /// <summary>
        /// This color is passed to HatchBrush as the background color; BrushForeColor is used for
        /// the hatch lines.
        /// </summary>
        Color myBrushColor;

        /// <summary>
        /// The setter invalidates only on an actual change.
        /// </summary>
        public Color BrushColor
        {
            get { return myBrushColor; }
            set
            {
                if (myBrushColor != value)
                {
                    myBrushColor = value;
                    this.Invalidate();
                }
            }
        }

        Color myBrushForeColor;
        public Color BrushForeColor
        {
            get { return myBrushForeColor; }
            set
            {
                if (myBrushForeColor != value)
                {
                    myBrushForeColor = value;
                    this.Invalidate();
                }
            }
        }

        public CHatchPalette()
        {
            // initialise the list items
            System.Collections.Generic.List<HatchStyle> lStyles = EnumToList<HatchStyle>(typeof(System.Drawing.Drawing2D.HatchStyle), null);
            // Items are added in the order EnumToList returns them.
            for (int i = 0; i < lStyles.Count; i++)
            {
                Items.Add(lStyles[i]);
            }
        }

        /// <summary>
        /// Draw a single hatch sample.
        /// </summary>
        protected override void DrawItem(DrawItemEventArgs e)
        {
            System.Drawing.Rectangle lRect = e.Bounds;
            object lGeom = Items[e.Index];
            if (lGeom == null)
            {
                // no geometry is represented by a red line.
                e.Graphics.DrawLine(System.Drawing.Pens.Red,
                    new System.Drawing.Point(lRect.Top, lRect.Left),
                    new System.Drawing.Point(lRect.Bottom, lRect.Right));
                ControlPaint.DrawBorder(e.Graphics, lRect, System.Drawing.Color.Black, System.Windows.Forms.ButtonBorderStyle.Solid);
            }
            else
            {
                HatchStyle lStyle = (HatchStyle)lGeom;
                // A new brush is made for each item and disposed straight after the fill.
                HatchBrush lBrush = new HatchBrush(lStyle, BrushForeColor, BrushColor);
                // The fill is one pixel narrower and shorter than the item, leaving the edge for
                // the border drawn next.
                e.Graphics.FillRectangle(lBrush, lRect.X, lRect.Y, lRect.Width - 1, lRect.Height - 1);
                lBrush.Dispose();

                // This is a reference comparison of boxed values, as in the other palettes: it
                // matches only the same object held in Items.
                if (lGeom == SelectedItem)
                {
                    ControlPaint.DrawBorder3D(e.Graphics, lRect, SelectedItemBorder);
                }
                else if (lGeom == HighlightedItem)
                {
                    ControlPaint.DrawBorder3D(e.Graphics, lRect, HighlightedItemBorder);
                }
                else ControlPaint.DrawBorder(e.Graphics, lRect, System.Drawing.Color.Black, System.Windows.Forms.ButtonBorderStyle.Solid);
            }
        }
    }
}
