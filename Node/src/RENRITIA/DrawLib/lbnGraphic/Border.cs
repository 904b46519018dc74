using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace RENRITIA.DrawLib.lbnGraphic
{
    // The parts spell some members their own ways; those spellings are aliases of one value.
    public enum LineStyle : byte { None, Continuous, Dash, LinesStyle_Solid = Continuous, bcLsSolid = Continuous, 简单形 = Continuous, 最适街道 = Continuous }
    public enum LineWeight : byte { None, Hairline, Thin, Medium, Thick, 极细线 = Thin, LineWeight_1 = Thin, bcLwMedium = Medium, 波浪线 = Medium, 红线 = Thick }
    public enum PatternStyle : byte
    {
        None, Solid, Gray75, Gray50, Gray25, Gray125, Gray0625, HorzStripe, VertStripe, ReverseDiagStripe, DiagStripe,
        DiagCross, ThickDiagCross, ThinHorzStripe, ThinVertStripe, ThinReverseDiagStripe, ThinDiagStripe, ThinHorzCross, ThinDiagCross
    }
    public enum HorizontalAlignment : byte { Left, Center, Right }
    public enum VerticalAlignment : byte { Top, Center, Bottom }

    public interface IFont
    {
        Color ForeColor { get; set; }
        string Name { get; set; }
        int Size { get; set; }
        FontStyle FontStyle { get; set; }
    }

    /// <summary>One border line of a cell: colour, line style and weight.</summary>
    public class Border
    {
        public Color Color = Color.Gray;
        public LineStyle Style = LineStyle.Continuous;
        public LineWeight Weight = LineWeight.Thin;

        public Border() { }
        public Border(Border oBorder) { CopyFrom(oBorder); }
        public Border(Color cColor, LineStyle nLineStyle, LineWeight nWeight) { SetValues(cColor, nLineStyle, nWeight); }

        public void SetValues(Color cColor, LineStyle nLineStyle, LineWeight nWeight)
        {
            Color = cColor; Style = nLineStyle; Weight = nWeight;
        }
        public void CopyFrom(Border oBorder) { SetValues(oBorder.Color, oBorder.Style, oBorder.Weight); }

        /// <summary>Like CFont.Clone: a null source nulls the destination, else it is filled in place.</summary>
        public static void Clone(Border oSour, ref Border oDest)
        {
            if (oSour == null) { oDest = null; return; }
            if (oDest == null) oDest = new Border();
            oDest.CopyFrom(oSour);
        }
        public void Read(BinaryReader rd)
        {
            Color = Color.FromArgb(rd.ReadInt32()); Style = (LineStyle)rd.ReadByte(); Weight = (LineWeight)rd.ReadByte();
        }
        public void Write(BinaryWriter wt)
        {
            wt.Write(Color.ToArgb()); wt.Write((byte)Style); wt.Write((byte)Weight);
        }
        /// <summary>Pen width of the weight; 0 draws nothing.</summary>
        public int Width
        {
            get { return Style == LineStyle.None ? 0 : Weight == LineWeight.Medium ? 2 : Weight == LineWeight.Thick ? 3 : (int)Weight > 0 ? 1 : 0; }
        }
    }

    public class Alignment
    {
        public HorizontalAlignment Horizontal = HorizontalAlignment.Left;
        public VerticalAlignment Vertical = VerticalAlignment.Top;
        public int Indent;
        public bool WrapText;

        public Alignment() { }
        public Alignment(HorizontalAlignment h, VerticalAlignment v, int nIndent, bool bWrapText)
        {
            Horizontal = h; Vertical = v; Indent = nIndent; WrapText = bWrapText;
        }
        public static void Clone(Alignment oSour, ref Alignment oDest)
        {
            if (oSour == null) { oDest = null; return; }
            if (oDest == null) oDest = new Alignment();
            oDest.Horizontal = oSour.Horizontal; oDest.Vertical = oSour.Vertical; oDest.Indent = oSour.Indent; oDest.WrapText = oSour.WrapText;
        }
        public void Read(BinaryReader rd)
        {
            Horizontal = (HorizontalAlignment)rd.ReadByte(); Vertical = (VerticalAlignment)rd.ReadByte(); Indent = rd.ReadInt32(); WrapText = rd.ReadBoolean();
        }
        public void Write(BinaryWriter wt)
        {
            wt.Write((byte)Horizontal); wt.Write((byte)Vertical); wt.Write(Indent); wt.Write(WrapText);
        }
    }

    /// <summary>Caches the brushes and fonts that cell painting asks for; the manager owns them.</summary>
    public class GdiManager
    {
        private readonly Dictionary<int, Brush> m_Brushes = new Dictionary<int, Brush>();
        private readonly Dictionary<string, Font> m_Fonts = new Dictionary<string, Font>();
        private static GdiManager g_Default;

        public Brush GetTextBrush(Color cColor)
        {
            Brush b;
            if (!m_Brushes.TryGetValue(cColor.ToArgb(), out b)) m_Brushes[cColor.ToArgb()] = b = new SolidBrush(cColor);
            return b;
        }
        public Font GetFont(CFont oFont)
        {
            Font f;
            if (!m_Fonts.TryGetValue(oFont.FontKey, out f))
                m_Fonts[oFont.FontKey] = f = new Font(oFont.FontName, oFont.FontSize * oFont.Zoom, oFont.FontStyle);
            return f;
        }
        public void Release()
        {
            foreach (Brush b in m_Brushes.Values) b.Dispose();
            foreach (Font f in m_Fonts.Values) f.Dispose();
            m_Brushes.Clear(); m_Fonts.Clear();
        }
        public static GdiManager gDefaultGdiManager()
        {
            return g_Default ?? (g_Default = new GdiManager());
        }
        public static void gReleaseDefaultGdiManager()
        {
            if (g_Default != null) g_Default.Release();
            g_Default = null;
        }
    }

    /// <summary>Draws cell borders and cell text from a Style.</summary>
    public class ExtendedGraphics
    {
        private readonly Graphics m_g;
        public ExtendedGraphics(Graphics g) { m_g = g; }

        public void DrawBorder(Border oBorder, int x1, int y1, int x2, int y2)
        {
            if (oBorder == null || oBorder.Width == 0) return;
            using (Pen pen = new Pen(oBorder.Color, oBorder.Width))
            {
                if (oBorder.Style == LineStyle.Dash) pen.DashStyle = DashStyle.Dash;
                m_g.DrawLine(pen, x1, y1, x2, y2);
            }
        }
        /// <summary>The four borders inside the rectangle.</summary>
        public void DrawBorders(Style oStyle, Rectangle rc)
        {
            DrawBorders(oStyle, rc.Left, rc.Top, rc.Right - 1, rc.Bottom - 1);
        }
        /// <summary>The four borders on the grid lines around the rectangle, shared with the neighbour cells.</summary>
        public void DrawBordersExtend(Style oStyle, Rectangle rc)
        {
            DrawBorders(oStyle, rc.Left, rc.Top, rc.Right, rc.Bottom);
        }
        private void DrawBorders(Style oStyle, int l, int t, int r, int b)
        {
            DrawBorder(oStyle.LeftBorder, l, t, l, b);
            DrawBorder(oStyle.TopBorder, l, t, r, t);
            DrawBorder(oStyle.RightBorder, r, t, r, b);
            DrawBorder(oStyle.BottomBorder, l, b, r, b);
        }
        public void FillRect(Brush oBrush, Rectangle rc) { m_g.FillRectangle(oBrush, rc); }

        /// <summary>The text in the style's font, colour and alignment; a format string formats a number.</summary>
        public void DrawCellText(string sText, Style oStyle, Rectangle rc, string sFormat)
        {
            if (string.IsNullOrEmpty(sText)) return;
            double d;
            if (!string.IsNullOrEmpty(sFormat) && double.TryParse(sText, out d)) sText = d.ToString(sFormat);
            Alignment a = oStyle.Alignment ?? Style.DefaultAlignment;
            using (StringFormat sf = new StringFormat())
            using (Font font = (oStyle.Font ?? Style.DefaultFont).GetFont())
            using (Brush brush = new SolidBrush(oStyle.ForeColor))
            {
                sf.Alignment = (StringAlignment)a.Horizontal;
                sf.LineAlignment = (StringAlignment)a.Vertical;
                if (!a.WrapText) sf.FormatFlags = StringFormatFlags.NoWrap;
                rc.X += a.Indent; rc.Width -= a.Indent;
                m_g.DrawString(sText, font, brush, rc, sf);
            }
        }
    }
}
