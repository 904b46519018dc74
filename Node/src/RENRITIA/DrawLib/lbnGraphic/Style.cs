/*
 * Holds cell-style formatting: a font, a foreground color, alignment, a fill interior, four
 * borders and a format string. Style(true) builds a full set of default sub-objects, while
 * Style(false) leaves them null. CopyFrom and Clone fill a style by cloning each sub-object from a
 * source. Read and Write stream the same fields in a fixed order, with each optional sub-object
 * preceded by a presence flag, so the two methods must change together. DefaultStyle and the other
 * static defaults are single shared instances.
 */
using System;
using System.IO; 
using System.Drawing;
 
namespace RENRITIA.DrawLib.lbnGraphic
{    
    public class Style
    {
        /// <summary>
        /// Sub-objects may be null, and the getters return them as they are, so callers must check
        /// before use.
        /// </summary>
        internal CFont m_Font = null;
        internal Color m_ForeColor = Color.Black;
        internal Alignment m_Alignment = null;
        internal Interior m_Interior = null;
        internal Border m_LeftBorder = null;
        internal Border m_TopBorder = null;
        internal Border m_RightBorder = null;
        internal Border m_BottomBorder = null;
        /// <summary>
        /// Not streamed by Read or Write and not copied by CopyFrom; it lives only on the instance
        /// where it was set.
        /// </summary>
        internal string m_FormatText = "";
 
        public const string DEFAULTFont_NAME = "Verdana";
        public const float DEFAULTFont_SIZE = 9;
        public const string DEFAULT_EXCEL_Format = "General";
 
        public static readonly CFont DefaultFont = new CFont("Verdana", 9, FontStyle.Regular);
        public static readonly Alignment DefaultAlignment = new Alignment();
        public static readonly Color DefaultForeColor = Color.Black;
        public static readonly Color DefaultBorderColor = Color.Gray;
        public static readonly Interior DefaultInterior = new Interior();
        /// <summary>
        /// Must stay below DefaultBorderColor, because Style(true) reads that field and static
        /// initializers run in text order. If placed earlier, the borders would get the default
        /// empty Color.
        /// </summary>
        public static readonly Style DefaultStyle = new Style(true);
        #region Construction
        public Style(bool bCreateObjects)
        {
            // With false, every sub-object stays null, which Clone relies on before copying into a
            // new style.
            if(bCreateObjects)
            {
                m_Font = new CFont(DEFAULTFont_NAME, Convert.ToInt16(9), FontStyle.Regular);
                m_LeftBorder = new Border(DefaultBorderColor, LineStyle.Continuous, LineWeight.Thin);
                m_TopBorder = new Border(DefaultBorderColor, LineStyle.Continuous, LineWeight.Thin);
                m_RightBorder = new Border(DefaultBorderColor, LineStyle.Continuous, LineWeight.Thin);
                m_BottomBorder = new Border(DefaultBorderColor, LineStyle.Continuous, LineWeight.Thin);
                m_Interior = new Interior(Color.White, Color.White, PatternStyle.Solid);
                m_Alignment = new Alignment(HorizontalAlignment.Left, VerticalAlignment.Top, 0, false);
            }
            m_ForeColor = DefaultForeColor;
        }

        /// <summary>
        /// A null source leaves every sub-object null and the fore color at Color.Black from the
        /// field initializer.
        /// </summary>
        public Style(Style oStyle)
        {
            CopyFrom(oStyle);
        }
 
        public void CopyFrom(Style oSourStyle)
        {
            // A null source is ignored, keeping this style's current values. Each sub-object goes
            // through its type's static Clone with a ref to the field, so Clone can fill a null
            // field or replace it. FormatText is not copied.
            if(oSourStyle != null)
            {
                ForeColor=oSourStyle.ForeColor;
                CFont.Clone(oSourStyle.Font,ref m_Font);
                Alignment.Clone(oSourStyle.Alignment,ref m_Alignment);
                Interior.Clone(oSourStyle.Interior,ref m_Interior);
                Border.Clone(oSourStyle.LeftBorder, ref m_LeftBorder);
                Border.Clone(oSourStyle.TopBorder, ref m_TopBorder);
                Border.Clone(oSourStyle.RightBorder, ref m_RightBorder);
                Border.Clone(oSourStyle.BottomBorder, ref m_BottomBorder);
            }
        }
 
        /// <summary>
        /// Does nothing for a null source, leaving oDestStyle as it was, even if it is null.
        /// Otherwise it allocates an empty Style(false) if needed and copies into it.
        /// </summary>
        public static void Clone(Style oSourStyle, ref Style oDestStyle)
        {
            if(oSourStyle != null)
            {
                if(oDestStyle == null)
                {
                    oDestStyle = new Style(false);
                }
                oDestStyle.CopyFrom(oSourStyle);
            }
        }
        /// <summary>
        /// Mirrors Write field by field: an ARGB int, then a bool flag for each of font, alignment,
        /// interior and the left, top, right and bottom borders, followed by that object when the
        /// flag is true. A false flag leaves the existing field untouched rather than nulling it,
        /// so reading into a used style keeps its earlier sub-object.
        /// </summary>
        public void Read(BinaryReader rd)
        {
            m_ForeColor= Color.FromArgb(rd.ReadInt32());
            bool bHasSubObject = false;
            bHasSubObject = rd.ReadBoolean();
            if(bHasSubObject)
            {
                m_Font=new CFont();
                m_Font.Read(rd);
            }
            bHasSubObject = rd.ReadBoolean();
            if(bHasSubObject)
            {
                m_Alignment=new Alignment();
                m_Alignment.Read(rd);
            }
            bHasSubObject = rd.ReadBoolean();
            if(bHasSubObject)
            {
                m_Interior=new Interior();
                m_Interior.Read(rd);
            }
            bHasSubObject = rd.ReadBoolean();
            if(bHasSubObject)
            {
                m_LeftBorder=new Border();
                m_LeftBorder.Read(rd);
            }
            bHasSubObject = rd.ReadBoolean();
            if(bHasSubObject)
            {
                m_TopBorder=new Border();
                m_TopBorder.Read(rd);
            }
            bHasSubObject = rd.ReadBoolean();
            if(bHasSubObject)
            {
                m_RightBorder=new Border();
                m_RightBorder.Read(rd);
            }
            bHasSubObject = rd.ReadBoolean();
            if(bHasSubObject)
            {
                m_BottomBorder=new Border();
                m_BottomBorder.Read(rd);
            }
        }
        public void Write(BinaryWriter wt)
        {
            // The fore color is stored as a 32-bit ARGB int, which Read turns back into a Color
            // with Color.FromArgb.
            wt.Write(m_ForeColor.ToArgb());
 
            // The flag is written even for null parts, so the stream always holds seven flags for
            // Read to consume in the same order.
            bool bHasSubObject = false;
            bHasSubObject = (m_Font!=null);
            wt.Write(bHasSubObject);
            if(m_Font!=null) m_Font.Write(wt);
            bHasSubObject = (m_Alignment!=null);
            wt.Write(bHasSubObject);
            if(m_Alignment!=null) m_Alignment.Write(wt);
            bHasSubObject = (m_Interior!=null);
            wt.Write(bHasSubObject);
            if(m_Interior!=null) m_Interior.Write(wt);
            bHasSubObject = (m_LeftBorder!=null);
            wt.Write(bHasSubObject);
            if(m_LeftBorder!=null) m_LeftBorder.Write(wt);
            bHasSubObject = (m_TopBorder!=null);
            wt.Write(bHasSubObject);
            if(m_TopBorder!=null) m_TopBorder.Write(wt);
            bHasSubObject = (m_RightBorder!=null);
            wt.Write(bHasSubObject);
            if(m_RightBorder!=null) m_RightBorder.Write(wt);
            bHasSubObject = (m_BottomBorder!=null);
            wt.Write(bHasSubObject);
            if(m_BottomBorder!=null) m_BottomBorder.Write(wt);
        }
        /// <summary>
        /// Resets to what Style(false) gives, apart from FormatText, which keeps its value.
        /// </summary>
        public void Clear()
        {
            m_Font=null;
            m_ForeColor=DefaultForeColor;
            m_Alignment=null;
            m_Interior=null;
            m_LeftBorder=null;
            m_TopBorder=null;
            m_RightBorder=null;
            m_BottomBorder=null;
        }
 
        public void CreateDefaultFont()
        {
            m_Font = new CFont(DEFAULTFont_NAME, 9, FontStyle.Regular);
        }
        #endregion
 
        #region as same as Excel
        /// <summary>
        /// Keeps references to the given font, alignment, interior and four borders rather than
        /// cloning them, so later changes to those objects show through this style; the fore color
        /// starts black.
        /// </summary>
        public Style(CFont font,
                Color backColor, 
                Alignment alignment,
                Interior interior,
                string format, 
                Border leftBorder,
                Border rightBorder, 
                Border topBorder, 
                Border bottomBorder,
                Border diagonalLeftBorder,
                Border diagonalRightBorder, 
                byte notAllocEvent=0)
        {
            this.m_Font = font;
            this.m_ForeColor=Color.Black;
            this.m_Alignment = alignment;
            this.m_Interior = interior;
            this.m_LeftBorder = leftBorder;
            this.m_RightBorder = rightBorder;
            this.m_TopBorder = topBorder;
            this.m_BottomBorder = bottomBorder;
        }
        public Alignment Alignment
        {
            get{return m_Alignment;}
        }
        public CFont Font
        {
            get{return m_Font;}
        }
        public Color ForeColor
        {
            get{return m_ForeColor;}
            set{m_ForeColor=value;}
        }
        public Interior Interior
        {
            get {return m_Interior;}
        }
        public Border LeftBorder
        {
            get {return m_LeftBorder;}
        }
        public Border TopBorder
        {
            get {return m_TopBorder;}
        }
        public Border RightBorder
        {
            get {return m_RightBorder;}
        }
        public Border BottomBorder
        {
            get {return m_BottomBorder;}
        }
        public string FormatText
        {
            get {return m_FormatText;}
            set {m_FormatText = value;}
        }
        /// <summary>
        /// Writes the same color, line style and weight into all four existing borders, so each
        /// border must be non-null, as after Style(true).
        /// </summary>
        public void SetBorders(Color cColor,LineStyle nLineStyle,LineWeight nWeight)
        {
            Border b=LeftBorder;
            b.SetValues(cColor,nLineStyle,nWeight);
            b=TopBorder;
            b.SetValues(cColor,nLineStyle,nWeight);
            b=RightBorder;
            b.SetValues(cColor,nLineStyle,nWeight);
            b=BottomBorder;
            b.SetValues(cColor,nLineStyle,nWeight);
        }
        #endregion
    }
}
