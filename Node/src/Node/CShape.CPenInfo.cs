using System.Drawing;
using System.Drawing.Drawing2D;

namespace Node
{
    public partial class CShape
    {
        /// <summary>
        /// The values of a pen, kept instead of the Pen itself so they can be compared, copied
        /// and undone; GetPen makes the Pen.
        /// </summary>
        public sealed class CPenInfo
        {
            public Color Color = Color.Black;
            public float Width = 1;
            public DashStyle DashStyle = DashStyle.Solid;
            public float DashOffset;
            public LineJoin LineJoin = LineJoin.Miter;
            public float MiterLimit = 10;

            public CPenInfo() { }

            public CPenInfo(CPenInfo other)
            {
                Color = other.Color; Width = other.Width; DashStyle = other.DashStyle;
                DashOffset = other.DashOffset; LineJoin = other.LineJoin; MiterLimit = other.MiterLimit;
            }

            public Pen GetPen()
            {
                Pen pen = new Pen(Color, Width) { LineJoin = LineJoin, MiterLimit = MiterLimit };
                if (DashStyle != DashStyle.Solid) { pen.DashStyle = DashStyle; pen.DashOffset = DashOffset; }
                return pen;
            }

            public override bool Equals(object obj)
            {
                CPenInfo o = obj as CPenInfo;
                return o != null && o.Color == Color && o.Width == Width && o.DashStyle == DashStyle
                    && o.DashOffset == DashOffset && o.LineJoin == LineJoin && o.MiterLimit == MiterLimit;
            }

            public override int GetHashCode()
            {
                return Color.GetHashCode() ^ Width.GetHashCode() ^ (int)DashStyle;
            }
        }

        public static readonly CPenInfo PenInfo_Black = new CPenInfo();

        /// <summary>The values of a pen; null for no pen.</summary>
        public static CPenInfo GetPenInfo(Pen pen)
        {
            if (pen == null) return null;
            CPenInfo info = new CPenInfo { Color = pen.Color, Width = pen.Width, DashStyle = pen.DashStyle, LineJoin = pen.LineJoin, MiterLimit = pen.MiterLimit };
            if (pen.DashStyle != DashStyle.Solid) info.DashOffset = pen.DashOffset;
            return info;
        }

        public static CBrushStyle ToBrushStyle(HatchStyle hatch)
        {
            return CBrushStyle.Hatch + (int)hatch;
        }

        /// <summary>The hatch of a hatch brush style; other styles give the default hatch.</summary>
        public static HatchStyle ToHatchStyle(CBrushStyle style)
        {
            return style >= CBrushStyle.Hatch ? (HatchStyle)(style - CBrushStyle.Hatch) : HatchStyle.BackwardDiagonal;
        }
    }
}
