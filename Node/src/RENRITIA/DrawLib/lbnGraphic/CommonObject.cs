/*
 * Provides GDI+ drawing helpers: text drawn at any rotation angle, a font description that can be
 * scaled and serialized, a fill description that produces brushes, and an adapter that exposes a
 * style's colour and font through IFont. Rotated text is placed in stages: the text is measured,
 * the bounding box of the rotated text is computed, and a centre point inside the layout rectangle
 * is chosen from the requested alignments. The text is then drawn centred on that point while the
 * Graphics transform is rotated about it. CFont and Interior each read and write a fixed binary
 * field order, so a stream must be read back with the same classes in the same order it was
 * written. Both Clone methods set the destination to null when the source is null; otherwise they
 * reuse or create the destination and copy into it.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
namespace RENRITIA.DrawLib.lbnGraphic
{
    //绘制文本
    public class GraphicsText
    {
        //绘图类
        Graphics _graphics;
        //构造函数
        public GraphicsText(Graphics g)
        {
            _graphics = g;
        }
        //GDI+的内部实现不支持TEXT角度90度问题
        //参考：http://www.codeproject.com/csharp/RotText.asp
        #region Graphics property
        //绘图类
        public Graphics Graphics
        {
            get
            {
                return _graphics;
            }
            // Setting this sends later calls to another surface; nothing else in the object
            // depends on the old one.
            set
            {
                _graphics = value;
            }
        }
        #endregion //Graphics property
        //绘制文本（支持旋转角度的问题）
        public void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format, float angle)
        {
            //获取当前字符串的实际大小
            SizeF sizeText = _graphics.MeasureString(s, font);
            //获取当前文本角度后的大小
            SizeF sizeF = ConvertSize(sizeText, angle);
            //获取正确的坐标
            PointF point = GetRotatePoint(sizeF, layoutRectangle, format);
            //转化为居中（确保文本的中心点不变化）
            StringFormat cFormat = new StringFormat(format);
            // Centring is needed because GetRotatePoint returns the centre of the rotated box, and
            // the text is rotated about that same point, so the rotated text fills that box. The
            // copy leaves the caller's format unchanged and keeps its other settings. Example:
            // 100x20 text at 90 degrees with Near/Near in a rectangle at (0,0) gives the point
            // (10,50), so the text covers x 0..20 and y 0..100. The point overload then rotates
            // the transform about the point, draws, and restores the saved transform.
            cFormat.Alignment = StringAlignment.Center;
            cFormat.LineAlignment = StringAlignment.Center;
            //绘制文本
            DrawString(s, font, brush, point, cFormat, angle);
        }
        //绘制文本
        public void DrawString(string s, Font font, Brush brush, PointF point, StringFormat format, float angle)
        {
            //保存原来的矩阵信息
            Matrix lastM = _graphics.Transform;
            //目标矩阵
            Matrix destMatrix = _graphics.Transform;
            //旋转矩阵
            destMatrix.RotateAt(angle, point);
            //文本输出矩阵
            _graphics.Transform = destMatrix;
            //绘制文本
            _graphics.DrawString(s, font, brush, point, format);
            //恢复矩阵
            _graphics.Transform = lastM;
        }
        //获取角度变化后的大小
        private SizeF ConvertSize(SizeF size, float angle)
        {
            // Rotates the four corners of the text box about its centre by angle degrees and
            // returns the width and height of their axis-aligned bounding box. Example: 100x20 at
            // 90 degrees gives corners such as (10,-50) and (-10,50), so the result is 20x100. At
            // 45 degrees both sides become about 84.85, and at 0 or 180 degrees the size is
            // unchanged.
            Matrix m = new Matrix();
            m.Rotate(angle);
            //获取当前的四个顶点
            PointF[] ptS = new PointF[4];
            // The corners sit symmetrically about the origin, so the rotation turns the box about
            // its centre, which is the same point the text is later rotated about.
            ptS[0].X = -size.Width / 2;
            ptS[0].Y = -size.Height / 2;
            ptS[1].X = -size.Width / 2;
            ptS[1].Y = size.Height / 2;
            ptS[2].X = size.Width / 2;
            ptS[2].Y = size.Height / 2;
            ptS[3].X = size.Width / 2;
            ptS[3].Y = -size.Height / 2;
            //转换点
            m.TransformPoints(ptS);
            //获取大小
            float sX = float.MaxValue;
            float eX = float.MinValue;
            float sY = float.MaxValue;
            float eY = float.MinValue;
            foreach (PointF pt in ptS)
            {
                if (pt.X < sX) sX = pt.X;
                if (pt.X > eX) eX = pt.X;
                if (pt.Y < sY) sY = pt.Y;
                if (pt.Y > eY) eY = pt.Y;
            }
            //当前的大小
            SizeF newSize = new SizeF(eX - sX, eY - sY);
            return newSize;
        }
        //获取正确的绘制坐标
        private PointF GetRotatePoint(SizeF size, RectangleF layoutRectangle, StringFormat format)
        {
            // Returns the centre at which a box of the given rotated size sits in layoutRectangle.
            // Alignment sets X and LineAlignment sets Y. Near and Far move the centre in by half
            // the box, so the box edge meets the rectangle edge.
            PointF pt = new PointF();
            switch (format.Alignment)
            {
                case StringAlignment.Near:
                    pt.X = layoutRectangle.Left + size.Width / 2;
                    break;
                case StringAlignment.Center:
                    // Centring ignores the box size, so a box wider than the rectangle overhangs
                    // both sides equally.
                    pt.X = (layoutRectangle.Left + layoutRectangle.Right) / 2;
                    break;
                case StringAlignment.Far:
                    // Example: Right 200 and width 20 give X = 190, so the box spans 180 to 200.
                    pt.X = layoutRectangle.Right - size.Width / 2;
                    break;
            }
            switch (format.LineAlignment)
            {
                case StringAlignment.Near:
                    pt.Y = layoutRectangle.Top + size.Height / 2;
                    break;
                case StringAlignment.Center:
                    pt.Y = (layoutRectangle.Top + layoutRectangle.Bottom) / 2;
                    break;
                case StringAlignment.Far:
                    pt.Y = layoutRectangle.Bottom - size.Height / 2;
                    break;
            }
            return pt;
        }
    }
    //字体
    public class CFont
    {
        /// <summary>
        /// Empty by default. FontName then reports a fallback name, while GetFont and Write use
        /// this stored value as it is.
        /// </summary>
        private string _fontName="";
        /// <summary>
        /// Unscaled size; GetFont multiplies it by _Zoom.
        /// </summary>
        private short _fontSize;
        private FontStyle _fontStyle;
        /// <summary>
        /// Display scale factor, 1 by default. Read and Write skip it, so a reloaded font keeps
        /// whatever zoom the object already had.
        /// </summary>
        private float _Zoom = 1;
        /// <summary>
        /// Copies all four settings, including Zoom. The ref argument is read but never reassigned.
        /// </summary>
        public void CopyFrom(ref CFont oFont)
        {
            CFont oF = (CFont)oFont;
            // This goes through the FontName getter, so an empty source name arrives in the copy
            // as Verdana.
            _fontName = oF.FontName;
            _fontSize = oF.FontSize;
            _fontStyle = oF.FontStyle;
            _Zoom = oF.Zoom;
        }
        /// <summary>
        /// Takes the name, style and size from a Font but leaves Zoom untouched. The size is
        /// truncated to a whole number, so 9.75 becomes 9.
        /// </summary>
        public void CopyFrom(Font oFont)
        {
            _fontName = oFont.Name;
            _fontSize = (short)oFont.Size;
            _fontStyle = oFont.Style;
        }
        //克隆
        public static void Clone(CFont oSourFont,ref CFont oDestFont)
        {
            // When the destination already exists it is overwritten in place, so every other
            // reference to that object sees the new values.
            if (oSourFont == null)
            {
                oDestFont =  null;
            }
            else
            {
                if (oDestFont == null)
                {
                    oDestFont = new CFont();
                }
                oDestFont.CopyFrom(ref oSourFont);
            }
        }
        public string FontName
        {
            get
            {
                // A null or empty stored name reads back as Verdana. FontKey and CopyFrom read the
                // name through this getter.
                if (string.IsNullOrEmpty(_fontName))
                    return "Verdana";
                return _fontName;
            }
            set
            {
                if (_fontName == value) return;
                _fontName = value;
            }
        }
        public float Zoom
        {
            get { return _Zoom; }
            set
            {
                if (_Zoom == value) return;
                _Zoom = value;
            }
        }
        public short FontSize
        {
            get { return _fontSize; }
            set
            {
                if (_fontSize == value) return;
                _fontSize = value;
            }
        }
        public FontStyle FontStyle
        {
            get { return _fontStyle; }
            set
            {
                if (_fontStyle == value) return;
                _fontStyle = value;
            }
        }
        //SetFont
        public void SetFont(string sFontName, short nFontSize, FontStyle eFontStyle)
        {
            // The three values are assigned together; Zoom is not touched.
            if (_fontName == sFontName && _fontSize == nFontSize && _fontStyle == eFontStyle)
            {
                return;
            }
            else
            {
                _fontName = sFontName;
                _fontSize = nFontSize;
                _fontStyle = eFontStyle;
            }
        }
        //GetFont
        public Font GetFont()
        {
            // Each call builds a new Font whose size is FontSize times Zoom in the constructor's
            // default point unit, so 10 at zoom 1.5 gives 15. The caller owns the result and
            // disposes it.
            return new Font(_fontName, _fontSize*_Zoom, _fontStyle);
        }
        public string FontKey
        {
            get
            {
                // Combines the effective name, size, style and zoom, for example "Arial10Bold1.5",
                // so fonts with equal settings share a key. The zoom part follows the current
                // culture's number format.
                return this.FontName + this._fontSize.ToString() + this._fontStyle.ToString() + this._Zoom.ToString();
            }
        }
        public CFont()
        {      
        }
        /// <summary>
        /// Zoom keeps its default of 1.
        /// </summary>
        public CFont(string sFontName, short nFontSize, FontStyle eFontStyle)
        {
            _fontName = sFontName;
            _fontSize = nFontSize;
            _fontStyle = eFontStyle;

        }

        ~CFont()
        {

        }
        public void Read(System.IO.BinaryReader rd)
        {

            // Fields come in the order Write emits them: an Int16 size, one style byte, then the
            // length-prefixed name string. Changing the order in either method breaks existing
            // streams.
            _fontSize = rd.ReadInt16();
            _fontStyle = (FontStyle)rd.ReadByte();
            _fontName = rd.ReadString();
        
        
        }
        public void Write(System.IO.BinaryWriter wt)
        {
            // A short is written as two bytes, which matches ReadInt16. The style fits in one byte
            // because every FontStyle flag combination is at most 15.
            wt.Write(_fontSize);
            wt.Write(Convert.ToByte(_fontStyle));
            wt.Write(_fontName);
        
        }
    }//CFont

    //实体对象样式定义
    public class Interior
    {
        /// <summary>
        /// Background of hatched fills and the only colour of a Solid fill.
        /// </summary>
        private Color _color;
        /// <summary>
        /// Hatch line colour, used as the HatchBrush foreground over _color.
        /// </summary>
        private Color _patternColor;
        private PatternStyle _pattern;

        public void Read(System.IO.BinaryReader rd)
        {
            // Each colour is stored as a four-byte ARGB integer, followed by the pattern as one
            // byte, in the same order Write uses. Colours come back as plain ARGB values without
            // known-colour names.
            _color = Color.FromArgb(rd.ReadInt32());
            _patternColor = Color.FromArgb(rd.ReadInt32());
            _pattern =(PatternStyle)rd.ReadByte();
        }
        public void Write(System.IO.BinaryWriter wt)
        {

            wt.Write(_color.ToArgb());
            wt.Write(_patternColor.ToArgb()); 
            wt.Write(Convert.ToByte(_pattern)); 
        
        }
        /// <summary>
        /// Gives a white fill with a white pattern colour; _pattern keeps the enum's default value.
        /// </summary>
        public Interior()
        {
            _color = Color.White;
            _patternColor = _color;
        }

        public Interior(Color color, Color patternColor, PatternStyle pattern)
        {
            // Color.Empty is rejected. For any pattern other than None and Solid an empty pattern
            // colour is also rejected, because GetBrush draws the hatch lines in that colour.
            if (color.IsEmpty)
            {
                throw new ArgumentOutOfRangeException("Interior color cannot be empty.");
            }

            switch (pattern)
            {
                case PatternStyle.None:
                case PatternStyle.Solid:
                    break;
                default:
                    if( patternColor.IsEmpty )
                    {
                        throw new ArgumentOutOfRangeException("Interior pattern color cannot be empty if pattern style has a value other than None.");
                    }
                    break;
            }
            _color = color;
            _patternColor = patternColor;
            _pattern = pattern;
        }

        /// <summary>
        /// Takes raw ARGB integers and a pattern byte, the same form that Read uses, and does no
        /// validation.
        /// </summary>
        public Interior(int lColor, int lPatternColor, byte bPattern)
        {
            _color = Color.FromArgb(lColor);
            _patternColor = Color.FromArgb(lPatternColor);
            _pattern = (PatternStyle)bPattern;
        } 

        ~Interior()
        {
        }

        /// <summary>
        /// A null argument leaves this object unchanged.
        /// </summary>
        public void CopyFrom(Interior oInterior)
        {
            if( oInterior == null )
            {
                return;
            }

            // The fields are assigned directly, so copying the colour does not trigger the Solid
            // reset that the Color setter performs.
            _color = oInterior.Color;
            _patternColor = oInterior.PatternColor;
            _pattern = oInterior.Pattern;
        }
        //克隆
        public static void Clone(Interior oSourInterior, ref Interior oDestInterior)
        {
            // Follows the same null and reuse rules as CFont.Clone.
            if (oSourInterior == null)
            {
                oDestInterior =  null;
            }
            else
            {
                if (oDestInterior == null)
                {
                    oDestInterior = new Interior();
                }
                oDestInterior.CopyFrom(oSourInterior);
            }
        }

        public PatternStyle Pattern
        {
            get { return _pattern; }
            set 
            {
                if (_pattern == value) return;
                _pattern = value;

            }
        }

        public Color Color
        {
            get { return _color; }
            set 
            {
                // Only a different colour resets the pattern to Solid, which discards any hatch;
                // reassigning the same colour keeps the hatch. To get a hatched fill, set Pattern
                // after Color.
                if (_color.Equals(value)) return;
                _color = value;
                _pattern = PatternStyle.Solid;

            }
        }

        public Color PatternColor
        {
            get { return _patternColor; }
            set 
            {
                if (_patternColor.Equals(value)) return;
                _patternColor = value;
                
            }
        }

        /// <summary>
        /// Sets all three values at once, with no validation and without the Solid reset that the
        /// Color setter applies.
        /// </summary>
        public void SetValues(Color cColor, PatternStyle nPattern, Color cPatterColor)
        {
            _color = cColor;
            _pattern = nPattern;
            _patternColor = cPatterColor;
        }


        //Get Brush
        public Brush GetBrush()
        {

            // None returns null, so a caller must check before filling. Every other result is a
            // new brush that the caller owns.
            if (_pattern == PatternStyle.None)
            {
                return null;
            }
            else if (_pattern == PatternStyle.Solid)
            {
                return new SolidBrush(_color);
            }
            else //Pattern
            {

                // Each hatch draws its lines in _patternColor over a _color background.
                switch (Pattern)
                {

                    case PatternStyle.Gray75:
                        return new HatchBrush(HatchStyle.Percent75, _patternColor, _color);

                    case PatternStyle.Gray50:
                        return new HatchBrush(HatchStyle.Percent50, _patternColor, _color);

                    case PatternStyle.Gray25:
                        return new HatchBrush(HatchStyle.Percent25, _patternColor, _color);

                    case PatternStyle.Gray125:
                        return new HatchBrush(HatchStyle.Percent10, _patternColor, _color);

                    case PatternStyle.Gray0625:
                        return new HatchBrush(HatchStyle.Percent05, _patternColor, _color);

                    case PatternStyle.HorzStripe:
                        return new HatchBrush(HatchStyle.DarkHorizontal, _patternColor, _color);

                    case PatternStyle.VertStripe:
                        return new HatchBrush(HatchStyle.DarkVertical, _patternColor, _color);

                    case PatternStyle.ReverseDiagStripe:
                        return new HatchBrush(HatchStyle.DarkDownwardDiagonal, _patternColor, _color);

                    case PatternStyle.DiagStripe:
                        return new HatchBrush(HatchStyle.DarkUpwardDiagonal, _patternColor, _color);

                    case PatternStyle.DiagCross:
                        return new HatchBrush(HatchStyle.SmallCheckerBoard, _patternColor, _color);

                    case PatternStyle.ThickDiagCross:
                        return new HatchBrush(HatchStyle.Trellis, _patternColor, _color);

                    case PatternStyle.ThinHorzStripe:
                        return new HatchBrush(HatchStyle.LightHorizontal, _patternColor, _color);

                    case PatternStyle.ThinVertStripe:
                        return new HatchBrush(HatchStyle.LightVertical, _patternColor, _color);

                    case PatternStyle.ThinReverseDiagStripe:
                        return new HatchBrush(HatchStyle.LightDownwardDiagonal, _patternColor, _color);

                    case PatternStyle.ThinDiagStripe:
                        return new HatchBrush(HatchStyle.LightUpwardDiagonal, _patternColor, _color);

                    case PatternStyle.ThinHorzCross:
                        return new HatchBrush(HatchStyle.SmallGrid, _patternColor, _color);

                    case PatternStyle.ThinDiagCross:
                        return new HatchBrush(HatchStyle.DiagonalCross, _patternColor, _color);
                }
            }
            // Reached for any pattern value that has no case above, which then gets a solid fill.
            return new SolidBrush(_color);



        }
    }

    //外观
    public class OuterStyle:IFont
    {
        /// <summary>
        /// Style whose ForeColor and Font every IFont member reads and writes directly; nothing is
        /// cached here.
        /// </summary>
        private Style m_ObjectStyle;
        public OuterStyle(Style value)
        {
            m_ObjectStyle = value;
        }
        #region IFont 成员

        public Color ForeColor
        {
            get
            {
                return m_ObjectStyle.ForeColor;
            }
            set
            {
                m_ObjectStyle.ForeColor = value;
            }
        }

        public string Name
        {
            get
            {
                return m_ObjectStyle.Font.FontName;
            }
            set
            {
                m_ObjectStyle.Font.FontName = value;
            }
        }

        public int Size
        {
            get
            {
                return m_ObjectStyle.Font.FontSize;
            }
            set
            {
                // The int is cast to short, so only values within the short range are kept
                // unchanged.
                m_ObjectStyle.Font.FontSize = (short)value;
            }
        }

        public FontStyle FontStyle
        {
            get
            {
                return m_ObjectStyle.Font.FontStyle;
            }
            set
            {
                m_ObjectStyle.Font.FontStyle = value;
            }
        }

        #endregion
    }
}
