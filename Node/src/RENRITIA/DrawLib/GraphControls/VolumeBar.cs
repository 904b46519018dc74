/*
 * Draws a vertical level meter with tick labels beside the bar, dark colour bands as the bar
 * background, active colour bands filled up to the current value, and the value as text
 * underneath. OnPaint splits the drawing rectangle into bar, scale and label areas, points the
 * shared YConvert at the bar and the min/max range, and then runs the four drawing steps in order.
 * Marks added through AddValueScale also set the range and the limits that Value is clamped to.
 * Colour bands are TVolumeScale records sorted by value, which can also be read from and written
 * to binary streams. TColorPair supplies preset colour pairs, and TDrawArgs carries the graphics,
 * rectangle and font for a paint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Node;
using System.Windows.Forms;

namespace RENRITIA.DrawLib.GraphControls
{
    /// <summary>
    /// 柱状图控件
    /// </summary>
    public class CVolumeBar : TShape
    {
        /// <summary>
        /// Switches the foreground between filling upward from the bar bottom and filling downward
        /// from the bar top; it repaints only when the flag actually changes.
        /// </summary>
        public bool ValueIsInverted
        {
            get
            {
                return m_ValueIsInverted;
            }
            set
            {
                if (m_ValueIsInverted != value)
                {
                    m_ValueIsInverted = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Value-to-pixel mapping, rebuilt at the start of every OnPaint from the bar rectangle and
        /// m_MinValue..m_MaxValue and read by every drawing step; its ReverseCoord stays false, so
        /// higher values map higher on screen.
        /// </summary>
        private YConvert m_YConvert = null;
        /// <summary>
        /// Colour bands keyed by their upper value and kept in ascending order; each band runs from
        /// the previous band's value (or the bar bottom) up to its own value.
        /// </summary>
        private SortedList<float, TVolumeScale> m_ColorScaleList = new SortedList<float, TVolumeScale>();
        /// <summary>
        /// Scale marks, each mapped to itself so the SortedList keeps them ascending and unique.
        /// </summary>
        private SortedList<float, float> m_ValueScaleList = new SortedList<float, float>();
        private float m_Value = 0F;
        private float m_MinValue = -64F;
        private float m_MaxValue = 36F;
        /// <summary>
        /// Limits that the Value setter clamps to; every AddValueScale call resets them to the
        /// current min and max.
        /// </summary>
        private float m_ValueMinLtd = -64F;
        private float m_ValueMaxLtd = 36F;
        private float m_Step = 4F;
        private Color m_ValueBackColor = Color.Black;
        private Color m_ValueForeColor = Color.White;
        private Color m_ScaleForeColor = Color.DarkGray;
        private bool m_ValueIsInverted = false;      //是否倒影，从顶端往下显示，默认从低端往上显示
        /// <summary>
        /// 构造函数
        /// </summary>
        public CVolumeBar(IRoot oRoot, bool bAllocID = true)
            : base(oRoot, bAllocID)
        {
            // The (IRoot, bool) signature matches the arguments TShapeCreator passes when it
            // creates shapes by reflection.
            m_YConvert = new YConvert();
        }
        ~CVolumeBar()
        {
            m_ValueScaleList.Clear();
            m_ColorScaleList.Clear();
        }
        /// <summary>
        /// 设置刻度数据
        /// </summary>
        /// <param name="fMinValue">最小值</param>
        /// <param name="fMaxValue">最大值</param>
        /// <param name="fStep">等分步进</param>
        public void SetScalesData(float fMinValue, float fMaxValue, float fStep)
        {
            // Changes the painted range and step without touching the mark list or the Value
            // limits, so marks outside the new range are drawn clamped to the ends of the bar.
            m_MinValue = fMinValue;
            m_MaxValue = fMaxValue;
            m_Step = fStep;
            this.Invalidate();
        }
        /// <summary>
        /// 绘制图形之前，先绘制背景
        /// </summary>
        public override void OnPaintBackgroud(object sender, TDrawArgs e)
        {
            e.Graphics.Clear(this.BackColor);
        }
        /// <summary>
        /// 开始绘制
        /// </summary>
        public override void OnPaint(object sender, TDrawArgs e)
        {
            // Layout example: a drawing rectangle at 0,0 sized 50x200 with a text height of 12
            // gives a label strip 14 high at Y=186, a scale area from X=18, and a 16-wide bar from
            // Y=6 to Y=180. The half-text-height inset keeps the top and bottom tick labels, which
            // are centred on their Y, inside the control.
            base.OnPaint(sender, e);
            RectangleF rectDraw = e.DrawRectangleF;
            RectangleF rectVolumeBars, rectLabel, rectScale;
            //空隙
            float fDrawOffset = 2;
            //刻度的宽度
            float fScaleWidth = (int)((rectDraw.Width - fDrawOffset) / 2);
            //文字矩称的高度
            float fLabelHeight = 16;
            Graphics g = e.Graphics;
            Font DrawFont = e.ControlFont;
            SizeF measureSize = g.MeasureString(m_MaxValue.ToString(), DrawFont);
            float fMaxValueLength = measureSize.Height + 2;
            float fYOffset = measureSize.Height / 2;
            //绘制音量条
            rectVolumeBars = new RectangleF((int)(rectDraw.X + fDrawOffset), (int)(rectDraw.Y + fYOffset), fLabelHeight, rectDraw.Height - fMaxValueLength - fYOffset * 2);
            //绘制刻度分画
            rectScale = new RectangleF(rectDraw.X + fLabelHeight + fDrawOffset, rectDraw.Y, rectDraw.Width - fLabelHeight - fDrawOffset, rectDraw.Height - fMaxValueLength);
            //绘制数值文本
            rectLabel = new RectangleF(rectDraw.X, rectDraw.Bottom - fMaxValueLength, rectDraw.Width, fMaxValueLength);
            // The converter must be set up before the calls below, which all map values through
            // it. The background is drawn before the foreground so that active bands cover the
            // dark ones.
            m_YConvert.SetYs(rectVolumeBars.Top, rectVolumeBars.Bottom);
            m_YConvert.SetValues(m_MinValue, m_MaxValue);
            //画刻度值
            this.OnDrawValueScales(g, rectScale, DrawFont);
            //画音量的底色图
            this.OnDrawVolumeBarBackgroud(g, rectVolumeBars);
            //画音量的标示
            this.OnDrawVolumeValueLabel(g, rectLabel, DrawFont);
            //画音量的波谱
            this.OnDrawVolumeBarForegroud(g, rectVolumeBars);
        }
        /// <summary>
        /// 绘制数值刻度
        /// </summary>
        protected void OnDrawValueScales(Graphics g, RectangleF rectScale, Font oFont)
        {
            // Draws one label per scale mark in ascending order. Positive values get a "+" prefix,
            // zero has no sign, and negatives keep their own minus sign. If an exception occurs,
            // the remaining labels are not drawn, but the brush is still disposed below.
            SolidBrush oScaleFontBrush = null;
            try
            {
                oScaleFontBrush = new SolidBrush(m_ScaleForeColor);
                float fValue = m_MinValue;
                string strText = "";
                float Y;
                SizeF measureSize;
                for (int i = 0; i < m_ValueScaleList.Count; i++)
                {
                    fValue = m_ValueScaleList.Values[i];
                    if (fValue > 0)
                    {
                        strText = "+" + fValue.ToString();
                    }
                    else
                    {
                        strText = fValue.ToString();
                    }
                    Y = m_YConvert.ValueToY(fValue);
                    measureSize = g.MeasureString(strText, oFont);
                    // Each label is vertically centred on its mark's Y and nudged 1 pixel down.
                    g.DrawString(strText, oFont, oScaleFontBrush, new PointF(rectScale.Left + 2, Y - measureSize.Height / 2 + 1));
                }
            }
            catch (Exception)
            {

            }
            if (oScaleFontBrush != null)
            {
                oScaleFontBrush.Dispose();
                oScaleFontBrush = null;
            }
        }
        /// <summary>
        /// 绘制音量背景
        /// </summary>
        protected void OnDrawVolumeBarBackgroud(Graphics g, RectangleF rectVolumeBars)
        {
            // Draws every band in its dark colours. Example with the bar from Y=6 to Y=180, range
            // -64..36 and bands at -20, 0 and 36: the bands cover 103.44..180, 68.64..103.44 and
            // 6..68.64.
            TVolumeScale oColorScale;
            float Y = 0;
            float O = -1;
            LinearGradientBrush oLBrush = null;
            int nCdlCount = m_ColorScaleList.Count;
            for (int i = 0; i < nCdlCount; i++)
            {
                try
                {
                    oColorScale = m_ColorScaleList.Values[i];
                    Y = (float)m_YConvert.ValueToY(oColorScale.ScaleValue);
                    // O holds the lower edge of the current band: the bar bottom for the first
                    // band, then the top of the previous band.
                    if (O < 0) O = rectVolumeBars.Bottom;
                    RectangleF rectColor = RectangleF.FromLTRB(rectVolumeBars.X, Y, rectVolumeBars.Right, O);
                    // A band whose value maps at or below the previous edge has no height and is
                    // not drawn, but O still moves to its Y.
                    if (rectColor.Height > 0)
                    {
                        // A single band is rounded at both ends. Otherwise the lowest band gets
                        // the bottom shape, the highest band gets the top shape, and the bands
                        // between are plain rectangles.
                        if (nCdlCount == 1)
                        {
                            //画一个圆角
                            GraphHelper.Draw3DVolumeRoundRect(g, rectColor, oColorScale.FillColorDark, oColorScale.FillColorDarkTo);
                        }
                        else
                        {
                            if (i == 0)
                            {
                                //画一个圆角
                                GraphHelper.Draw3DVolumeButtomRect(g, rectColor, oColorScale.FillColorDark, oColorScale.FillColorDarkTo);
                            }
                            else if (i == nCdlCount - 1)//最后一个矩形
                            {
                                //画一个圆角
                                GraphHelper.Draw3DVolumeTopRect(g, rectColor, oColorScale.FillColorDark, oColorScale.FillColorDarkTo);
                            }
                            else
                            {
                                GraphHelper.Draw3DVolumeRect(g, rectColor, oColorScale.FillColorDark, oColorScale.FillColorDarkTo);
                            }
                        }
                    }
                    O = Y;
                }
                catch (Exception)
                {
                    O = Y;
                }
                if (oLBrush != null)
                {
                    oLBrush.Dispose();
                    oLBrush = null;
                }
            }//end for
        }
        /// <summary>
        /// 绘制音量前景（音量波)
        /// </summary>
        protected void OnDrawVolumeBarForegroud(Graphics g, RectangleF rectVolumeBars)
        {
            // Fills the active colours of the bands that lie between the bar edge and the current
            // value. FindColorScaleByValue returns the index of the band that contains the value,
            // or -1 for an empty list in the non-inverted case, so neither loop runs when there
            // are no bands.
            float O = -1;
            float Y;
            int nColorScaleIndex = this.FindColorScaleByValue(m_Value);
            float fFloor = 0F;
            RectangleF rectColor;
            TVolumeScale oColorScale;
            int nCdlCount = m_ColorScaleList.Count;
            if (m_ValueIsInverted)
            {
                TVolumeScale oCdlTo;
                // Inverted: walks from the top band down to the value's band, starting at the bar
                // top, and fills each band down to the higher of the value and the next lower
                // band's value. With the example bands and a value of -10 (index 1), band 2 covers
                // 6..68.64 (stopping at 0), and band 1 covers 68.64..86.04 (stopping at -10).
                for (int i = nCdlCount - 1; i >= nColorScaleIndex; i--)
                {
                    oColorScale = m_ColorScaleList.Values[i];
                    fFloor = m_Value;
                    if (i - 1 >= nColorScaleIndex)
                    {
                        oCdlTo = m_ColorScaleList.Values[i - 1];
                        if (m_Value < oCdlTo.ScaleValue)
                        {
                            fFloor = oCdlTo.ScaleValue;
                        }
                    }
                    Y = m_YConvert.ValueToY(fFloor);
                    if (O < 0)
                    {
                        O = m_ValueIsInverted ? rectVolumeBars.Top : rectVolumeBars.Bottom;
                    }
                    if (m_ValueIsInverted)
                    {
                        rectColor = RectangleF.FromLTRB(rectVolumeBars.X, O, rectVolumeBars.Right, Y);
                    }
                    else
                    {
                        rectColor = RectangleF.FromLTRB(rectVolumeBars.X, Y, rectVolumeBars.Right, O);
                    }
                    if (rectColor.Height > 0)
                    {
                        try
                        {
                            if (nCdlCount == 1)
                            {
                                //画一个圆角
                                GraphHelper.Draw3DVolumeRoundRect(g, rectColor, oColorScale.FillColorActive, oColorScale.FillColorActiveTo);
                            }
                            else
                            {
                                if (i == 0)
                                {
                                    //画一个圆角
                                    GraphHelper.Draw3DVolumeButtomRect(g, rectColor, oColorScale.FillColorActive, oColorScale.FillColorActiveTo);
                                }
                                else if (i == nCdlCount - 1)//最后一个矩形
                                {
                                    //画一个圆角
                                    GraphHelper.Draw3DVolumeTopRect(g, rectColor, oColorScale.FillColorActive, oColorScale.FillColorActiveTo);
                                }
                                else
                                {
                                    GraphHelper.Draw3DVolumeRect(g, rectColor, oColorScale.FillColorActive, oColorScale.FillColorActiveTo);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            //ignore rectangle
                            O = Y;
                        }
                    }
                    O = Y;
                }//end for
            }
            else
            {
                // Upright: walks from the lowest band up to the value's band, starting at the bar
                // bottom, and fills each band up to the lower of its own value and the current
                // value. With a value of -10, band 0 covers 103.44..180 and band 1 covers
                // 86.04..103.44.
                for (int i = 0; i <= nColorScaleIndex; i++)
                {
                    oColorScale = m_ColorScaleList.Values[i];

                    if (m_Value > oColorScale.ScaleValue) fFloor = oColorScale.ScaleValue; else fFloor = m_Value;
                    if (m_ValueIsInverted) Y = m_YConvert.ValueToY(fFloor); else Y = m_YConvert.ValueToY(fFloor);
                    if (O < 0)
                    {
                        O = m_ValueIsInverted ? rectVolumeBars.Top : rectVolumeBars.Bottom;
                    }
                    if (m_ValueIsInverted)
                    {
                        rectColor = RectangleF.FromLTRB(rectVolumeBars.X, O, rectVolumeBars.Right, Y);
                    }
                    else
                    {
                        rectColor = RectangleF.FromLTRB(rectVolumeBars.X, Y, rectVolumeBars.Right, O);
                    }
                    if (rectColor.Height > 0)
                    {
                        try
                        {
                            if (nCdlCount == 1)
                            {
                                GraphHelper.Draw3DVolumeRoundRect(g, rectColor, oColorScale.FillColorActive, oColorScale.FillColorActiveTo);
                            }
                            else
                            {
                                if (i == 0)
                                {
                                    GraphHelper.Draw3DVolumeButtomRect(g, rectColor, oColorScale.FillColorActive, oColorScale.FillColorActiveTo);
                                }
                                else if (i == nCdlCount - 1)//最后一个矩形
                                {
                                    GraphHelper.Draw3DVolumeTopRect(g, rectColor, oColorScale.FillColorActive, oColorScale.FillColorActiveTo);
                                }
                                else
                                {
                                    GraphHelper.Draw3DVolumeRect(g, rectColor, oColorScale.FillColorActive, oColorScale.FillColorActiveTo);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            //ignore rectangle
                            O = Y;
                        }
                    }
                    O = Y;
                }//end for
            }
        }
        /// <summary>
        /// 绘制音量数值
        /// </summary>
        protected void OnDrawVolumeValueLabel(Graphics g, RectangleF rectLabel, Font oFont)
        {
            // Fills the label strip with ValueBackColor, then centres the value formatted with two
            // decimals (for example -10 becomes "-10.00"), nudged 1 pixel down. The first brush is
            // disposed before the foreground brush is created, and the check below disposes
            // whichever brush is still held.
            SolidBrush oSfb = null;
            try
            {
                oSfb = new SolidBrush(m_ValueBackColor);
                g.FillRectangle(oSfb, rectLabel);
                oSfb.Dispose();
                oSfb = null;
                SizeF measureSize;
                string strText = m_Value.ToString("0.00");
                measureSize = g.MeasureString(strText, oFont);
                oSfb = new SolidBrush(m_ValueForeColor);
                g.DrawString(strText, oFont, oSfb, new PointF(rectLabel.X + (rectLabel.Width - measureSize.Width) / 2, rectLabel.Y + (rectLabel.Height - measureSize.Height) / 2 + 1));
            }
            catch (Exception)
            {

            }

            if (oSfb != null)
            {
                oSfb.Dispose();
                oSfb = null;
            }
        }
        /// <summary>
        /// Walks the bands in ascending order, tracking the previous band's value as the lower edge
        /// (starting at m_MinValue), and returns the first band whose range includes the control's
        /// current value. With bands -20, 0, 36 and range -64..36, the value -10 fails [-64,-20]
        /// and falls in [-20,0], giving 1. If no band matches, it returns 0 when inverted and the
        /// last index otherwise.
        /// </summary>
        private int FindColorScaleByValue(float fVolumeValue)
        {
            float Bottom = m_MinValue;
            TVolumeScale oCdl;
            for (int i = 0; i < m_ColorScaleList.Count; i++)
            {
                oCdl = m_ColorScaleList.Values[i];
                if (m_Value >= Bottom && m_Value <= oCdl.ScaleValue)
                {
                    return i;
                }
                Bottom = oCdl.ScaleValue;
            }
            if (m_ValueIsInverted) return 0; else return m_ColorScaleList.Count - 1;
        }
        /// <summary>
        /// 增加颜色数值刻度
        /// </summary>
        /// <param name="fScaleValue">数值刻度</param>
        /// <param name="cFillColorDark">暗填充色</param>
        /// <param name="cFillColorActive">活动填充色</param>
        public void AddColorScale(float fScaleValue, Color cFillColorDark, Color cFillColorActive)
        {
            // Bands are keyed by value, so adding a second band at an existing value keeps the
            // first one. No repaint is requested, so a new band appears at the next paint.
            if (!m_ColorScaleList.ContainsKey(fScaleValue))
            {
                TVolumeScale tColorScale = new TVolumeScale(fScaleValue, cFillColorDark, cFillColorActive);
                m_ColorScaleList.Add(fScaleValue, tColorScale);
            }
        }
        public void AddColorScale(float fScaleValue, TColorPair oColorPair)
        {
            AddColorScale(fScaleValue, oColorPair.FillColorDark, oColorPair.FillColorActive);
        }

        /// <summary>
        /// 清空颜色数值刻度
        /// </summary>
        public void ClearColorScales()
        {
            if (m_ColorScaleList != null)
            {
                this.m_ColorScaleList.Clear();
            }
        }
        /// <summary>
        /// 颜色数值刻度的总数
        /// </summary>
        public int ColorScaleCount
        {
            get
            {
                return m_ColorScaleList.Count;
            }
        }
        /// <summary>
        /// 设置数值最小值
        /// </summary>
        public float MinValue
        {
            get
            {
                return m_MinValue;
            }
        }
        /// <summary>
        /// 设置数值最大值
        /// </summary>
        public float MaxValue
        {
            get
            {
                return m_MaxValue;
            }
        }
        /// <summary>
        /// 允许值的最小限制
        /// </summary>
        public float ValueMinLtd
        {
            get
            {
                return m_ValueMinLtd;
            }
            set
            {
                m_ValueMinLtd = value;
            }
        }
        /// <summary>
        /// 允许值的最大限制
        /// </summary>
        public float ValueMaxLtd
        {
            get
            {
                return m_ValueMaxLtd;
            }
            set
            {
                m_ValueMaxLtd = value;
            }
        }
        /// <summary>
        /// 设置刻度步进值
        /// </summary>
        public float Step
        {
            get
            {
                return m_Step;
            }
        }
        /// <summary>
        /// 增加数值刻度
        /// </summary>
        public void AddValueScale(float fValueScale)
        {
            // When the list is empty, min and max are first reset to the incoming mark, so the
            // range afterwards spans exactly the added marks. Example: adding 0, then -64, then 36
            // gives 0..0, then -64..0, then -64..36. A duplicate is not stored, but the limits are
            // still reset and a repaint is requested.
            if (m_ValueScaleList.Count < 1)
            {
                m_MinValue = fValueScale;
                m_MaxValue = fValueScale;
            }
            if (!m_ValueScaleList.ContainsKey(fValueScale))
            {
                m_ValueScaleList.Add(fValueScale, fValueScale);
                if (m_MinValue > fValueScale) m_MinValue = fValueScale;

                if (m_MaxValue < fValueScale) m_MaxValue = fValueScale;
            }
            m_ValueMinLtd = m_MinValue;

            m_ValueMaxLtd = m_MaxValue;
            this.Invalidate();
        }
        /// <summary>
        /// 增加数值刻度
        /// </summary>
        public void AddValueScales(params float[] arrValueScales)
        {
            // After all marks are added, the current value is set to the new minimum through the
            // field, so it bypasses the Value setter's clamp and change check.
            foreach (float f in arrValueScales)
            {
                AddValueScale(f);
            }
            m_Value = m_MinValue;
        }
        /// <summary>
        /// 设置刻度参数
        /// </summary>
        /// <param name="fMinValue">数值刻度的最小值</param>
        /// <param name="fMaxValue">数值刻度的最大值</param>
        /// <param name="fStep">数值刻度的按步进值</param>
        public void AddValueScale(float fMinValue, float fMaxValue, float fStep)
        {
            // The two ends are swapped if they are given in reverse order. A step of zero or less
            // produces only the two end marks.
            if (fMinValue <= fMaxValue)
            {
                m_MinValue = fMinValue;
                m_MaxValue = fMaxValue;
            }
            else
            {
                m_MinValue = fMaxValue;
                m_MaxValue = fMinValue;
            }
            m_ValueMinLtd = m_MinValue;
            m_ValueMaxLtd = m_MaxValue;
            m_Step = fStep;
            if (fStep <= 0)
            {
                AddValueScale(m_MinValue);
                AddValueScale(m_MaxValue);
            }
            else
            {
                float fValue = m_MinValue, fMax = m_MaxValue;
                // Marks go at min, min+step and so on below max, then max is added. For -64 to 36
                // with step 20 this gives -64, -44, -24, -4, 16, 36. The first mark resets the
                // range to itself, so the loop keeps the requested max aside.
                while (fValue < fMax)
                {
                    AddValueScale(fValue);
                    fValue += fStep;
                }
                AddValueScale(fMax);
            }
            m_Value = m_MinValue;
            this.Invalidate();
        }
        /// <summary>
        /// 清空数值刻度
        /// </summary>
        public void ClearValueScales()
        {
            // Min and max drop to 0 and the limits and current value stay as they were. Because
            // the list is now empty, the next AddValueScale resets the range to its own mark. No
            // repaint is requested.
            if (m_ValueScaleList != null)
            {
                this.m_ValueScaleList.Clear();
            }
            m_MinValue = 0F;
            m_MaxValue = 0F;
        }
        /// <summary>
        /// 数值刻度的数量
        /// </summary>
        public int ValueScaleCount
        {
            get
            {
                return m_ValueScaleList.Count;
            }
        }
        /// <summary>
        /// 获取数值刻度
        /// </summary>
        public float GetValueScale(int nIndex)
        {
            // Marks are returned in ascending order; an index outside 0..ValueScaleCount-1 throws.
            return m_ValueScaleList.Values[nIndex];
        }
        /// <summary>
        /// 获取颜色数值刻度
        /// </summary>
        public TVolumeScale GetColorScale(int nIndex)
        {
            // TVolumeScale is a struct, so the caller gets a copy, and changing it does not affect
            // the stored band.
            return m_ColorScaleList.Values[nIndex];
        }
        /// <summary>
        /// 设置当前数值
        /// </summary>
        public float Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                // The value is compared before clamping. Example: with limits -64..36, setting 50
                // stores 36; setting 50 again still differs from 36, so it clamps and repaints
                // again.
                if (m_Value != value)
                {
                    m_Value = value;
                    if (value > m_ValueMaxLtd) m_Value = m_ValueMaxLtd;
                    else if (value < m_ValueMinLtd) m_Value = m_ValueMinLtd;
                    else m_Value = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 当前数值的背景颜色
        /// </summary>
        public Color ValueBackColor
        {
            get
            {
                return m_ValueBackColor;
            }
            set
            {
                // The colour setters do not request a repaint; a new colour shows at the next
                // paint.
                if (m_ValueBackColor != value)
                {
                    m_ValueBackColor = value;
                }
            }
        }
        /// <summary>
        /// 当前数值的前景颜色
        /// </summary>
        public Color ValueForeColor
        {
            get
            {
                return m_ValueForeColor;
            }
            set
            {
                if (m_ValueForeColor != value)
                {
                    m_ValueForeColor = value;
                }
            }
        }
        /// <summary>
        /// 刻度的前景颜色
        /// </summary>
        public Color ScaleForeColor
        {
            get
            {
                return m_ScaleForeColor;
            }
            set
            {
                if (m_ScaleForeColor != value)
                {
                    m_ScaleForeColor = value;
                }
            }
        }
    }
    /// <summary>
    /// 音量刻度数据
    /// </summary>
    public struct TVolumeScale : IReadWrite
    {
        /// <summary>
        /// 音量值
        /// </summary>
        public float ScaleValue;
        /// <summary>
        /// 暗填充色
        /// </summary>
        public Color FillColorDark;
        /// <summary>
        /// 暗填充色TO
        /// </summary>
        public Color FillColorDarkTo;
        /// <summary>
        /// 活动填充色
        /// </summary>
        public Color FillColorActive;
        /// <summary>
        /// 活动填充色To
        /// </summary>
        public Color FillColorActiveTo;
        /// <summary>
        /// 构造函数
        /// </summary>
        public TVolumeScale(float fScaleValue, Color cFillColorDark, Color cFillColorActive)
        {
            // The "To" colours are derived from the given colours with ColorHelper.ChangeColor,
            // using a factor of 0.2 for the dark colour and 0.5 for the active colour.
            ScaleValue = fScaleValue;
            FillColorDark = cFillColorDark;
            FillColorActive = cFillColorActive;
            FillColorDarkTo = ColorHelper.ChangeColor(FillColorDark, 0.2F);
            FillColorActiveTo = ColorHelper.ChangeColor(FillColorActive, 0.5F);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public TVolumeScale(float fScaleValue, TColorPair oColorPair)
        {
            ScaleValue = fScaleValue;
            FillColorDark = oColorPair.FillColorDark;
            FillColorActive = oColorPair.FillColorActive;
            FillColorDarkTo = ColorHelper.ChangeColor(FillColorDark, 0.2F);
            FillColorActiveTo = ColorHelper.ChangeColor(FillColorActive, 0.5F);
        }
        /// <summary>
        /// ScaleValue, the two dark colours and the two active colours are stored. The field order
        /// must match Write exactly.
        /// </summary>
        public bool Read(BinaryReader rd, CReadArgs e)
        {
            ScaleValue = rd.ReadSingle();
            int nValue = rd.ReadInt32();
            FillColorDark = Color.FromArgb(nValue);
            nValue = rd.ReadInt32();
            FillColorDarkTo = Color.FromArgb(nValue);
            nValue = rd.ReadInt32();
            FillColorActive = Color.FromArgb(nValue);
            nValue = rd.ReadInt32();
            FillColorActiveTo = Color.FromArgb(nValue);
            return true;
        }
        /// <summary>
        /// Colours are written as 32-bit ARGB integers, which Read turns back with Color.FromArgb,
        /// so the derived "To" colours come from the stream rather than being recomputed.
        /// </summary>
        public bool Write(BinaryWriter wt, CWriteArgs e)
        {
            wt.Write(ScaleValue);
            wt.Write(FillColorDark.ToArgb());
            wt.Write(FillColorDarkTo.ToArgb());
            wt.Write(FillColorActive.ToArgb());
            wt.Write(FillColorActiveTo.ToArgb());
            return true;
        }
    }
    /// <summary>
    /// 色彩对
    /// </summary>
    public class TColorPair
    {
        /// <summary>
        /// 暗填充色
        /// </summary>
        public Color FillColorDark;
        /// <summary>
        /// 活动填充色
        /// </summary>
        public Color FillColorActive;
        /// <summary>
        /// 构造函数
        /// </summary>
        public TColorPair(Color cFillColorDark, Color cFillColorActive)
        {
            FillColorDark = cFillColorDark;
            FillColorActive = cFillColorActive;
        }
        /// <summary>
        /// Shared static instances: assigning to their fields changes the preset for every later
        /// use.
        /// </summary>
        public static TColorPair VolGreenColorPair = new TColorPair(Color.FromArgb(0, 54, 0), Color.FromArgb(0, 217, 0));
        public static TColorPair VolYellowColorPair = new TColorPair(Color.FromArgb(65, 62, 0), Color.Orange);
        public static TColorPair VolRedColorPair = new TColorPair(Color.FromArgb(108, 10, 0), Color.FromArgb(255, 28, 2));
    }
    /// <summary>
    /// 绘图参数
    /// </summary>
    public class TDrawArgs
    {
        private Graphics m_g = null;
        private RectangleF m_DrawingRectF;
        private Rectangle m_DrawingRect;
        private Font m_ControlFont;
        /// <summary>
        /// 构造函数
        /// </summary>
        public TDrawArgs(Graphics g, RectangleF tDrawingRectF, Font oControlFont)
        {
            m_g = g;
            m_DrawingRectF = tDrawingRectF;
            m_ControlFont = oControlFont;
            // The integer rectangle truncates each float toward zero, so 10.7, 5.2, 100.9, 50.5
            // becomes 10, 5, 100, 50.
            m_DrawingRect = new Rectangle((int)m_DrawingRectF.X, (int)m_DrawingRectF.Y, (int)m_DrawingRectF.Width, (int)m_DrawingRectF.Height);
        }
        /// <summary>
        /// 全局字体
        /// </summary>
        public Font ControlFont
        {
            get
            {
                return m_ControlFont;
            }
        }
        /// <summary>
        /// GDI+对象
        /// </summary>
        public Graphics Graphics
        {
            get
            {
                return m_g;
            }
        }
        public RectangleF DrawRectangleF
        {
            get
            {
                return m_DrawingRectF;
            }
        }
        public Rectangle DrawRectangle
        {
            get
            {
                return m_DrawingRect;
            }
        }
    }
}
