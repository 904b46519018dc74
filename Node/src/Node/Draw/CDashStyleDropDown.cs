/*
 * A drop-down that lists the DashStyle values other than Custom, draws each entry as a horizontal
 * line in that style, and binds the selection to the dash-style part of the pen property. The list
 * is built once into a static field that all instances share, and each constructor copies it into
 * Items. UpdateControl reads the current value from PropertyModifier and selects it. ModifyObjects
 * writes the chosen style back inside a transaction. Both methods do nothing while IsUpdating is
 * set or no PropertyModifier is attached.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System;

namespace Node.Draw
{
    [ToolboxItem(true)]
    class CDashStyleDropDown : CPropertyDropDown
    {
        #region Implementation

        private int myPenWidth;
        /// <summary>
        /// Built once when the type is initialized. Custom is left out, so neither the list nor
        /// Parse ever yields it.
        /// </summary>
        private static List<DashStyle> myDataSource = UpdateDataSource();

        #endregion

        #region Public Properties

        [Category("Appearance")]
        [DefaultValue(0)]
        [Description("Determines the width of the pen when drawing the control.")]
        public int PenWidth
        {
            get { return myPenWidth; }

            set
            {
                int OldValue = myPenWidth;
                // The setter only stores the width and does not redraw, so a new width shows only
                // when items are next drawn.
                if (OldValue != value)
                {
                    myPenWidth = value;
                }
            }
        }
        #endregion

        #region Constructor

        public CDashStyleDropDown()
            : base()
        {
            Property = CPropertyId.Pen;
            PropertyPart = CPropertyModifierPart.DashStyle;

            foreach (DashStyle ds in myDataSource)
            {
                Items.Add(ds);
            }
        }
        #endregion

        protected override void DrawListItem(DrawItemEventArgs e)
        {
            Brush BackColorBrush = new SolidBrush(e.BackColor);
            e.Graphics.FillRectangle(BackColorBrush, e.Bounds);
            BackColorBrush.Dispose();

            object Item;

            // Index -1 means no list item is being drawn, so CustomItem is drawn instead.
            if (e.Index == -1)
            {
                Item = CustomItem;
            }
            else
            {
                Item = Items[e.Index];
            }

            if (Item is DashStyle)
            {
                Rectangle ItemRectangle = GetItemRectangle(e);

                DashStyle ds = ((DashStyle)Item);

                // The line starts 5 pixels in from the left and still ends at the item's right
                // edge; for X=0 and Width=100 it runs from 5 to 100.
                Rectangle LineRectangle = new Rectangle(ItemRectangle.X + 5,
                ItemRectangle.Y,
                ItemRectangle.Width - 5,
                ItemRectangle.Height);

                Point LeftPoint = new Point(LineRectangle.Left,
                                            LineRectangle.Y + LineRectangle.Height / 2);

                Point RightPoint = new Point(LineRectangle.Right,
                                           LineRectangle.Y + LineRectangle.Height / 2);

                // With the default PenWidth of 0, GDI+ still draws a line one pixel wide.
                Pen p = new Pen(e.ForeColor, PenWidth);
                p.DashStyle = ds;
                e.Graphics.DrawLine(p, LeftPoint, RightPoint);
                p.Dispose();
            }
        }

        public override object Parse(string s)
        {
            // The match is case-sensitive against enum names, and an unmatched string falls back
            // to Solid; a null s throws here.
            foreach (DashStyle ds in myDataSource)
            {
                if (s.Equals(ds.ToString()))
                {
                    return ds;
                }
            }
            return DashStyle.Solid;
        }

        public override void ModifyObjects()
        {
            // Unlike UpdateControl, this also requires the control to be visible.
            if (PropertyModifier == null || IsUpdating || !Enabled || !Visible)
                return;

            // A null or non-DashStyle selection opens no transaction and changes nothing.
            if (SelectedItem is DashStyle)
            {
                PropertyModifier.StartTransaction();
                PropertyModifier.ModifyProperty(Property,
                                                    PropertyPart,
                                                    PropertyChoice,
                                                    SelectedItem);
                PropertyModifier.FinishTransaction("modified pen dash style properties");
            }
        }

        public override void UpdateControl()
        {
            if (PropertyModifier == null || IsUpdating || !Enabled)
                return;

            StartUpdate();

            object PropertyValue = PropertyModifier.FindProperty(Property,
                                                        PropertyPart,
                                                        PropertyChoice);

            if (PropertyValue is DashStyle)
            {
                SelectedItem = PropertyValue;
            }
            else
            {
                // Any value that is not a DashStyle clears the selection.
                SelectedItem = null;
            }

            FinishUpdate();
        }

        private static List<DashStyle> UpdateDataSource()
        {
            List<DashStyle> ret = new List<DashStyle>();
            // Enum.GetValues returns the values in ascending order, so the list follows that
            // order.
            Array vals = Enum.GetValues(typeof(DashStyle));
            foreach (DashStyle e in vals)
            {
                if (e != DashStyle.Custom)
                {
                    ret.Add(e);
                }
            }

            return ret;
        }
    }
}
