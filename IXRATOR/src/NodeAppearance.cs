using System;
using System.ComponentModel;
using System.Drawing;
using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// The look of a module node, as the property grid's "Appearance" row, the format bar and the
    /// design file read and write it: box position and size, text and font, colours, border and
    /// text alignment. Every value lives in the node itself.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class NodeAppearance
    {
        private readonly UnitNode m_Node;

        public NodeAppearance(UnitNode node)
        {
            m_Node = node;
        }

        public float Left
        {
            get { return m_Node.IconLeft; }
            set { m_Node.IconLeft = value; }
        }

        public float Top
        {
            get { return m_Node.IconTop; }
            set { m_Node.IconTop = value; }
        }

        public float Width
        {
            get { return m_Node.IconWidth; }
            set { m_Node.IconWidth = value; }
        }

        public float Height
        {
            get { return m_Node.IconHeight; }
            set { m_Node.IconHeight = value; }
        }

        public string Text
        {
            get { return m_Node.Text; }
            set { m_Node.Text = value; }
        }

        public Font Font
        {
            get { return m_Node.Label.Font; }
            set
            {
                CText label = m_Node.Label;
                label.FamilyName = value.Name;
                label.FontSize = value.Size;
                label.Bold = value.Bold;
                label.Italic = value.Italic;
                label.Underline = value.Underline;
                label.StrikeThrough = value.Strikeout;
            }
        }

        public Color BackColor
        {
            get { return m_Node.Shape.BrushColor; }
            set { m_Node.Shape.BrushColor = value; }
        }

        public Color ForeColor
        {
            get { return m_Node.Shape.BrushForeColor; }
            set { m_Node.Shape.BrushForeColor = value; }
        }

        public Color TextColor
        {
            get { return m_Node.Label.TextColor; }
            set { m_Node.Label.TextColor = value; }
        }

        public Color BorderColor
        {
            get { return m_Node.Shape.PenColor; }
            set { m_Node.Shape.PenColor = value; }
        }

        public float BorderWidth
        {
            get { return m_Node.Shape.PenWidth; }
            set { m_Node.Shape.PenWidth = value; }
        }

        /// <summary>The label's alignment spot (Spot.MiddleLeft, Spot.Center, Spot.MiddleRight).</summary>
        [Browsable(false)]
        public int InnerTextAlignment
        {
            get { return m_Node.Label.Alignment; }
            set { m_Node.Label.Alignment = value; }
        }

        /// <summary>The grid's choice: 0 left, 1 centre, 2 right.</summary>
        public int TextAlignment
        {
            get { return InnerTextAlignment == Spot.MiddleLeft ? 0 : InnerTextAlignment == Spot.MiddleRight ? 2 : 1; }
            set { InnerTextAlignment = value == 0 ? Spot.MiddleLeft : value == 2 ? Spot.MiddleRight : Spot.Center; }
        }

        public override string ToString()
        {
            return string.Empty;
        }
    }
}
