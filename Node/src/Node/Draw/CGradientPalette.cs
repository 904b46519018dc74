/*
 * A palette that lists the gradient styles of CBrushStyle and draws each one as a swatch. To paint
 * an item, it configures a throwaway CRectangle with that style and the three colors held here,
 * then fills with whichever brush the shape produces: a linear gradient or a path gradient.
 * Changing any of the three colors invalidates the palette, so every swatch is redrawn with the
 * new colors. The selected and highlighted items come from CDrawPaletteBase and only decide which
 * border is drawn around a swatch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Node.Draw
{
    /// <summary>
    /// Displays a list of gradient styles and allows the user to select one.
    /// </summary>
    class CGradientPalette : CDrawPaletteBase
    {
        /// <summary>
        /// The three colors are copied into every sample CRectangle in DrawItem.
        /// </summary>
        Color myColor;

        /// <summary>
        /// The setter repaints only when the value actually changes, so assigning the same color
        /// costs nothing.
        /// </summary>
        public Color BrushColor
        {
            get { return myColor; }
            set
            {
                if (myColor != value)
                {
                    myColor = value;
                    this.Invalidate();
                }
            }
        }

        Color myMidColor;

        public Color BrushMidColor
        {
            get { return myMidColor; }
            set
            {
                if (myMidColor != value)
                {
                    myMidColor = value;
                    this.Invalidate();
                }
            }
        }

        Color myForeColor;

        public Color BrushForeColor
        {
            get { return myForeColor; }
            set
            {
                if (myForeColor != value)
                {
                    myForeColor = value;
                    this.Invalidate();
                }
            }
        }


        /// <summary>
        /// Create a new CGradientPalette.
        /// </summary>
        public CGradientPalette()
        {
            // initialise the list items
            Array lStyles = Enum.GetValues(typeof(CBrushStyle));
            // Enum.GetValues returns the values in the order of their underlying integers, so the
            // list follows that order.
            foreach (CBrushStyle lStyle in lStyles)
            {
                // Only styles whose integer value is below 0xFD and not 0 are listed, and Solid is
                // excluded, which leaves only the gradient styles in the palette.
                if ((int)lStyle < 0xFD && (int)lStyle != 0 && lStyle != CBrushStyle.Solid)
                    Items.Add(lStyle);
            }
        }

        /// <summary>
        /// Draw a single gradient sample.
        /// </summary>
        protected override void DrawItem(DrawItemEventArgs e)
        {
            System.Drawing.Rectangle lRect = e.Bounds;
            // The index is used as given; the list only calls this for existing items.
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
                // The CRectangle is never shown; it exists only to build the brush and, for path
                // gradients, the path, sized to this item's bounds.
                CRectangle lDummy = new CRectangle();
                lDummy.Bounds = e.Bounds;
                CBrushStyle lBrush = (CBrushStyle)lGeom;
                lDummy.BrushStyle = lBrush;
                lDummy.BrushColor = myColor;
                lDummy.BrushMidColor = myMidColor;
                lDummy.BrushForeColor = myForeColor;
                // The as-cast yields null for any non-linear brush, which sends control to the
                // path-gradient branch.
                LinearGradientBrush lGradBrush = lDummy.Brush as LinearGradientBrush;
                if (lGradBrush != null)
                {
                    // The fill is done at 0,0 under a translation to the item's corner, and the
                    // translation is undone immediately after so that the borders and later items
                    // are not shifted; the size is reduced by 2 so the border stays visible.
                    e.Graphics.TranslateTransform(lRect.X, lRect.Y);
                    e.Graphics.FillRectangle(lGradBrush,  0, 0, lRect.Width - 2, lRect.Height - 2);
                    e.Graphics.TranslateTransform(-lRect.X, - lRect.Y);
                }
                else if (lDummy.Brush is PathGradientBrush)
                {
                    // A path gradient is filled along the shape's own path rather than a
                    // rectangle; the path is created per call and disposed here.
                    PathGradientBrush lPathBrush = (PathGradientBrush)lDummy.Brush;
                    GraphicsPath lPath = lDummy.MakePath();
                    e.Graphics.FillPath(lPathBrush, lPath);
                    lPath.Dispose();
                }
                // Both operands are typed object, so == compares references: it matches only when
                // SelectedItem is the same boxed value stored in Items.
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
