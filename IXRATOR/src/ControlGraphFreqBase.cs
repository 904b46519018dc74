using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

#if JALLAZO
namespace RENRITIA.JALLAZO {
#else
namespace IXRATOR {
#endif
    /// <summary>
    /// Base graph for frequency-response controls: 32 log-spaced columns between the entries of
    /// Grids, a linear dB scale from DbMax down to DbMin, curves drawn over the grid, and draggable
    /// points whose moves are passed to the virtual On* hooks.
    /// </summary>
    public class ControlGraphFreqBase : Control {
        public ControlGraphFreqBase() {
            // Init must run before the first size change, because OnSizeChanged reads XSteps and
            // XPoints, and COL_STEPS sets both of them.
            Init();
            // GridsLog is static and shared by every instance, so only the first construction
            // fills it.
            InitGridsLog();
        }

        private void Init() {
            this.m_InnerBound = new Rectangle(this.m_LeftMargin, this.m_TopMargin, 0, 0);
            this.m_FormatLeft.Alignment = StringAlignment.Near;
            this.m_FormatCenter.Alignment = StringAlignment.Center;
            this.m_FormatRight.Alignment = StringAlignment.Far;

            // Opaque together with AllPaintingInWmPaint skips the background erase, and OnPaint
            // covers the whole clip from the buffer, so nothing flickers.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque
                | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);

            this.COL_STEPS = 10;
        }

        #region 基本参数

        public int COLS                                          // 列数
        {
            get
            {
                return 32;
            }
        }

        int _COL_STEPS = 10;                                     // 列步数
        /// <summary>
        /// Setting this recomputes XSteps and XPoints. With 10 steps that gives 32*10 = 320 steps
        /// and 321 sample points, one more than the steps so that both edges are included.
        /// </summary>
        public int COL_STEPS
        {
            get
            {
                return _COL_STEPS;
            }
            set
            {
                this._COL_STEPS = value;
                this._XSteps = this.COLS * this._COL_STEPS;
                this._XPoints = this.COLS * this._COL_STEPS + 1;
            }
        }

        int _XSteps;
        public int XSteps { get { return _XSteps; } }

        int _XPoints;
        public int XPoints { get { return _XPoints; } }

        public bool ShowDragPoints = true;                        // 显示拖放点
        public bool BypassAll = false;                            // 是否全部旁路

        #endregion
        #region 线性枚举字符串

        StringFormat m_FormatLeft = new StringFormat();
        StringFormat m_FormatCenter = new StringFormat();
        StringFormat m_FormatRight = new StringFormat();
        #endregion
        #region 边界参数

        int m_TopMargin = 30;
        int m_LeftMargin = 30;
        int ROWS = 12;                  // 行数

        double DbMax = 9.0;
        double DbMin = -27.0;
        double DbRange = 9.0 - (-27.0);
        string[] YScaleTexts = { "9", "6", "3", "0", "-3", "-6", "-9", "-12", "-15", "-18", "-21", "-24", "-27" };

        /// <summary>
        /// Only three dB ranges have scale labels. Any other pair falls back to phase labels from
        /// 180° to -180°, and ROWS follows the label count. For example, 15/-30 gives 16 labels and
        /// 15 rows.
        /// </summary>
        public void SetMaxMinDb(double max, double min) {
            this.DbMax = max;
            this.DbMin = min;
            this.DbRange = this.DbMax - this.DbMin;

            if (DbMax == 15 && DbMin == -30)
                YScaleTexts = new string[] { "15", "12", "9", "6", "3", "0", "-3", "-6", "-9", "-12", "-15", "-18", "-21", "-24", "-27", "-30" };
            else if (DbMax == 9 && DbMin == -27)
                YScaleTexts = new string[] { "9", "6", "3", "0", "-3", "-6", "-9", "-12", "-15", "-18", "-21", "-24", "-27" };
            else if (DbMax == 12 && DbMin == -24)
                YScaleTexts = new string[] { "12", "9", "6", "3", "0", "-3", "-6", "-9", "-12", "-15", "-18", "-21", "-24" };
            else
                YScaleTexts = new string[] { "180°", "150°", "120°", "90°", "60°", "30°", "0°", "-30°", "-60°", "-90°", "-120°", "-150°", "-180°" };

            // ROWS changes only the grid drawing. RowSize is recomputed in OnSizeChanged, so a
            // call made after the control is sized needs a resize before the rows line up.
            this.ROWS = YScaleTexts.Length - 1;
        }
        double RowSize;                 // 行大小

        protected double ColSize;       // 列大小
        double XStepSize;               // 步大小
        public double YUnitSize;        // 单位SIZE

        string[] XScaleTexts = { "20", "25", "31.5", "40", "50", "63", "80", "100", "125", "160", "200", "250", "315", "400", "500", "630", "800", "1k", "1.25k", "1.6k", "2k", "2.5k", "3.15k", "4k", "5k", "6.3k", "8k", "10k", "12.5k", "16k", "20k" };

        int[] GridXs;                   // GRID的X网格

        #endregion
        #region Graph X , Y, DragPoint

        float[] Xs;                     // Graph X坐标

        public FreqCurve[] Curves;      // 频响曲线
        PointF[] CurvePoints;           // 频响曲线数组N

        public  void SetGraphSelectedPoint(int i) {
            this.m_selectedDragPoint = DragPoints[i];
        }
        public FreqDragPoint[] DragPoints;          // 频点上的拖动点


        #endregion
        #region 坐标转换

        static double[] GridsLog;
        /// <summary>
        /// There are 33 frequencies for 32 columns. 16 Hz and 25 kHz are the outer edges and are
        /// not labelled, which is why the X labels start at Grids[1].
        /// </summary>
        static double[] Grids = { 16, 20, 25, 31.5, 40, 50, 63, 80, 100, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600, 2000, 2500, 3150, 4000, 5000, 6300, 8000, 10000, 12500, 16000, 20000, 25000 };

        #endregion
        #region Dispose, onpaint drawcurves...



        /// <summary>
        /// The two null checks guard the brushes together. m_InnerBackgroundBrush is created on
        /// every paint, while the outer and text brushes are created only when PaintOuter does not
        /// return early.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing); // Call base class's dispose
            if (m_Buffer != null) {
                m_Buffer.Dispose();
                m_Buffer = null;
            }
            if (m_InnerBackgroundBrush != null) {
                m_TextBrush.Dispose();
                m_OuterBackgroundBrush.Dispose();
                m_InnerBackgroundBrush.Dispose();
                m_InnerBackgroundBrush = null;
            }
        }

        Bitmap m_Buffer = null;
        protected override void OnPaint(PaintEventArgs evt) {
            try {
                Graphics g_onscreen = evt.Graphics;
                g_onscreen.PageUnit = GraphicsUnit.Pixel;
                g_onscreen.SmoothingMode = SmoothingMode.HighQuality;
                Rectangle clipRect = evt.ClipRectangle;
                if (clipRect.Width <= 0 || clipRect.Height <= 0) return;

                Rectangle rect = this.ClientRectangle;
                if (rect.Width <= 0 || rect.Height <= 0) return;
                // The buffer is reallocated only when it is missing, too narrow or too short. A
                // larger leftover buffer is kept after the control shrinks.
                if (!(m_Buffer != null && m_Buffer.Width >= rect.Width) || m_Buffer.Height < rect.Height) {
                    if (m_Buffer != null) {
                        m_Buffer.Dispose();
                    }
                    m_Buffer = new Bitmap(rect.Width, rect.Height, g_onscreen);
                }

                Graphics g_offscreen = Graphics.FromImage(m_Buffer);
                g_offscreen.PageUnit = GraphicsUnit.Pixel;
                g_offscreen.SmoothingMode = SmoothingMode.HighQuality;

                PaintOuter(g_offscreen, clipRect);
                PaintInner(g_offscreen);
                // Only the clip rectangle is copied to the screen, so parts of the buffer outside
                // the clip may be stale without showing.
                g_onscreen.DrawImage(m_Buffer, clipRect, clipRect, GraphicsUnit.Pixel);

                g_offscreen.Dispose();

                base.OnPaint(evt);
            } catch (Exception ex) {
                CMsgBox.MsgBoxErr("onpaint Exception " + ex.ToString());
            }
        }

        #region 坐标系统

        SolidBrush m_InnerBackgroundBrush;
        SolidBrush m_OuterBackgroundBrush;
        SolidBrush m_TextBrush;
        Pen m_PenGrid;
        Rectangle m_InnerBound;           // 方框的边界N
        private void PaintOuter(Graphics g, Rectangle clipRect) {
            // When the invalidated area lies entirely inside the plot box, the margins, border and
            // scale labels are not repainted.
            if (this.m_InnerBound.Contains(clipRect))
                return;

            if (m_OuterBackgroundBrush == null)
                m_OuterBackgroundBrush = new SolidBrush(AppCfg.Current.Graph_scale_backcolor);
            else if (m_OuterBackgroundBrush.Color != AppCfg.Current.Graph_scale_backcolor)
                m_OuterBackgroundBrush.Color = AppCfg.Current.Graph_scale_backcolor;
            g.FillRectangle(m_OuterBackgroundBrush, 0, 0, this.Width, this.Height);
            ControlPaint.DrawBorder(g, new Rectangle(0, 0, this.Width, this.Height), AppCfg.Current.Graph_bordercolor, ButtonBorderStyle.Solid);

            if (m_TextBrush == null)
                m_TextBrush = new SolidBrush(AppCfg.Current.Graph_scale_textcolor);
            else if (m_TextBrush.Color != AppCfg.Current.Graph_scale_textcolor)
                m_TextBrush.Color = AppCfg.Current.Graph_scale_textcolor;
            float left = m_InnerBound.Left;
            float top;
            float right = m_InnerBound.Right;
            float bottom;
            for (int r = 0; r <= ROWS; ++r) {
                // Each label is shifted up by half the font height so that it is centred on its
                // grid row.
                top = (float)(m_InnerBound.Top + r * RowSize - Font.Height / 2.0f);
                Font scaleFont = new Font(this.Font.FontFamily, Font.Size - 1);
                // A range over 300 matches only the 360-degree phase scale, whose wider labels are
                // drawn with a font one point smaller.
                if (this.DbRange > 300) {
                    g.DrawString(YScaleTexts[r], scaleFont, m_TextBrush, left - 1.0f, top, m_FormatRight);
                    g.DrawString(YScaleTexts[r], scaleFont, m_TextBrush, right + 4.0f, top, m_FormatLeft);
                } else {
                    g.DrawString(YScaleTexts[r], Font, m_TextBrush, left - 2.0f, top, m_FormatRight);
                    g.DrawString(YScaleTexts[r], Font, m_TextBrush, right + 5.0f, top, m_FormatLeft);
                }
            }
            top = m_InnerBound.Top;
            bottom = m_InnerBound.Bottom;
            // Labels are placed at the inner grid lines 1..31 and alternate between the top and
            // the bottom to avoid overlapping. Label c belongs at line c+1.
            for (int c = 0; c < COLS - 1; ++c) {
                left = GridXs[c + 1];
                if (c % 2 == 0)
                    g.DrawString(XScaleTexts[c], Font, m_TextBrush, left, top - 5.0f - Font.Height, m_FormatCenter);
                else
                    g.DrawString(XScaleTexts[c], Font, m_TextBrush, left, bottom + 5.0f, m_FormatCenter);
            }
        }

        static void InitGridsLog() {
            if (GridsLog == null) {
                GridsLog = new double[32];
                for (int i = 0; i < 32; i++) {
                    // Each entry is the log width of one column. For example, log10(20/16) ≈
                    // 0.097. FreqToX and XToFreq divide by these values to interpolate within a
                    // column.
                    GridsLog[i] = Math.Log10(Grids[i + 1] / Grids[i]);
                }
            }
        }

        //点的坐标转换成象素坐标
        public PointF FreqDbToXY(double freq, double gain) {

            float y = DbToY(gain);
            float x = FreqToX(freq);
            return new PointF(x, y);
        }

        //dbs转换成象素坐标
        public float[] DbsToYs(double[] db) {
            float[] ys = new float[db.Length];
            for (int i = 0; i < db.Length; i++) {
                ys[i] = DbToY(db[i]);
            }
            return ys;
        }

        //曲线dbs转换成象素坐标
        public PointF[] FreqDbsToPointsWithAdditional(double[] additionalFreqs, double[] dbs) {
            List<PointF> newPoints = new List<PointF>();
            for (int i = 0; i < Xs.Length; i++) {//Xs是象素N
                newPoints.Add(new PointF(Xs[i], DbToY(dbs[i])));
            }

            for (int i = 0; i < additionalFreqs.Length; i++) {
                float x = this.FreqToX(additionalFreqs[i]);
                // The inner loop keeps going after an insert. The list has grown, but the new
                // point fails the strict test against its neighbours, so it is not inserted twice.
                for (int j = 0; j < newPoints.Count - 1; j++) {
                    if (x > newPoints[j].X && x < newPoints[j + 1].X)
                        newPoints.Insert(j + 1, new PointF(x, DbToY(dbs[321 + i])));
                }
            }
            return newPoints.ToArray();
        }

        #endregion
        #region 频响和dragPoint



        private void PaintInner(Graphics g) {
            PaintInnerBackground(g);
            PaintCurves(g);
            PaintPoints(g);
        }

        private void PaintInnerBackground(Graphics g) {
            if (m_InnerBackgroundBrush == null)
                m_InnerBackgroundBrush = new SolidBrush(AppCfg.Current.Graph_backcolor);
            else if (m_InnerBackgroundBrush.Color != AppCfg.Current.Graph_backcolor)
                m_InnerBackgroundBrush.Color = AppCfg.Current.Graph_backcolor;
            g.FillRectangle(m_InnerBackgroundBrush, m_InnerBound);
            ControlPaint.DrawBorder(
                g,
                new Rectangle(m_InnerBound.Left - 1, m_InnerBound.Top - 1, m_InnerBound.Width + 4, m_InnerBound.Height + 4),
                AppCfg.Current.Graph_inner_bordercolor, ButtonBorderStyle.Solid);

            if (m_PenGrid == null)
                m_PenGrid = new Pen(AppCfg.Current.Graph_gridcolor);
            else if (m_PenGrid.Color != AppCfg.Current.Graph_gridcolor)
                m_PenGrid.Color = AppCfg.Current.Graph_gridcolor;
            float left, top, right, bottom;
            for (int r = 0; r <= ROWS; ++r) {
                left = m_InnerBound.Left;
                top = (float)(m_InnerBound.Top + r * RowSize);
                right = m_InnerBound.Right - 1;
                g.DrawLine(m_PenGrid, left, top, right, top);
            }
            for (int c = 0; c <= COLS; ++c) {
                left = GridXs[c];
                top = m_InnerBound.Top;
                bottom = m_InnerBound.Bottom;
                g.DrawLine(m_PenGrid, left, top, left, bottom);
            }
        }

        /// <summary>
        /// The clip limits curves to the plot box. It is still set when PaintPoints draws, so
        /// points at the edges are clipped as well.
        /// </summary>
        private void PaintCurves(Graphics g) {
            g.SetClip(m_InnerBound);
            if (Curves == null)
                return;
            // Inactive curves are drawn first, so active ones end up on top. Drag points use the
            // same two-pass order.
            for (int i = 0; i < Curves.Length; i++) {
                if (!Curves[i].IsActive) {
                    DrawCurveCore(g, Curves[i]);
                }
            }
            for (int i = 0; i < Curves.Length; i++) {
                if (Curves[i].IsActive) {
                    DrawCurveCore(g, Curves[i]);
                }
            }
        }

        /// <summary>
        /// Explicit Points take priority. Otherwise Ys are drawn against the shared X positions,
        /// but only when they hold exactly XPoints values.
        /// </summary>
        private void DrawCurveCore(Graphics g, FreqCurve curve) {
            if (curve.Points != null && curve.Points.Length > 0)//Point[]
            {
                GraphicsPath path = new GraphicsPath();
                path.AddLines(curve.Points);
                g.DrawPath(curve.LinePen, path);
                path.Dispose();
            } else if (curve.Ys != null && curve.Ys.Length == XPoints) {
                for (int k = 0; k < XPoints; k++) {
                    this.CurvePoints[k].Y = curve.Ys[k];//无该项赋值XY都是0
                }
                GraphicsPath path = new GraphicsPath();
                path.AddLines(this.CurvePoints);
                g.DrawPath(curve.LinePen, path);
                path.Dispose();
            }
        }

        private void PaintPoints(Graphics g) {
            if (!ShowDragPoints)
                return;
            if (DragPoints == null) return;
            for (int i = 0; i < DragPoints.Length; i++) {
                if (DragPoints[i].Visible && !DragPoints[i].IsActive) {
                    PaintPoints2(g, DragPoints[i]);
                }
            }

            for (int i = 0; i < DragPoints.Length; i++) {
                if (DragPoints[i].Visible && DragPoints[i].IsActive) {
                    PaintPoints2(g, DragPoints[i]);
                }
            }
        }


        private void PaintPoints2(Graphics g, FreqDragPoint p) {
            if (p.AllowDraging)
                g.FillEllipse(p.Brush, p.Location.X - 4, p.Location.Y - 4, 8, 8);
            else {
                PointF[] points = new PointF[3];
                points[0] = new PointF(p.Location.X - 6, p.Location.Y + 4);
                points[1] = new PointF(p.Location.X + 6, p.Location.Y + 4);
                points[2] = new PointF(p.Location.X, p.Location.Y - 8);
                g.FillPolygon(p.Brush, points);
            }


            if (p.HasBwPoint) {
                PointF[] points = new PointF[3];
                points[0] = new PointF(p.LeftBwLocation.X - 6, p.LeftBwLocation.Y - 4);
                points[1] = new PointF(p.LeftBwLocation.X - 6, p.LeftBwLocation.Y + 4);
                points[2] = new PointF(p.LeftBwLocation.X, p.LeftBwLocation.Y);
                g.FillPolygon(p.Brush, points);

                points[0] = new PointF(p.RightBwLocation.X + 6, p.RightBwLocation.Y - 4);
                points[1] = new PointF(p.RightBwLocation.X + 6, p.RightBwLocation.Y + 4);
                points[2] = new PointF(p.RightBwLocation.X, p.RightBwLocation.Y);
                g.FillPolygon(p.Brush, points);
            }
        }




        #endregion
        #endregion

        #region 坐标转换

        //频率转换成X坐标
        public float FreqToX(double freq) {
            // Frequencies outside 16 Hz to 25 kHz are clamped to the box edges. Inside, the
            // position is interpolated logarithmically within the column that contains the
            // frequency.
            double x = m_InnerBound.Left;
            if (freq <= Grids[0])
                x = GridXs[0];
            else if (freq >= Grids[32])
                x = GridXs[32];
            else {
                for (int i = 0; i < 32; i++) {
                    if (freq == Grids[i])//找到准确的frequency
                    {
                        x = GridXs[i];
                        break;
                    }
                    else if (freq > Grids[i] && freq < Grids[i + 1]) {
                        // Worked example: 18 Hz lies in column 0, at log10(18/16)/log10(20/16) ≈
                        // 0.53 of a column from Left.
                        x = m_InnerBound.Left + i * this.ColSize + this.ColSize / GridsLog[i] * Math.Log10(freq / Grids[i]);
                        break;
                    }
                }
            }
            return (float)x;
        }

        //dB转换成Y坐标
        public float DbToY(double db) {
            // This is linear in dB. With the 9/-27 range and a 360 px height, 0 dB falls at Top +
            // 90.
            double y = m_InnerBound.Top + m_InnerBound.Height / DbRange * (DbMax - db);
            return (float)y;
        }

        // 象素转换成Freq
        public double XToFreq(float x) {
            // Exact grid-line pixels return the labelled frequency precisely, so a point snapped
            // to a line reads back as for example 1000 rather than 999.8.
            for (int i = 0; i <= 32; i++) {
                if (GridXs[i] == x) return Grids[i];
            }

            // This is the inverse of FreqToX's interpolation. x must lie inside the box, because
            // the column index is used directly on Grids and GridsLog.
            double coli = (x - m_InnerBound.Left) / ColSize;
            int coli0 = (int)coli;
            double f = coli % 1;

            return Grids[coli0] * Math.Pow(10, f * GridsLog[coli0]);
        }

        public double YToDb(double y) {
            double db = DbMax - (y - m_InnerBound.Top) * DbRange / m_InnerBound.Height;
            return db;
        }

        //通过Freq获取定义Freq
        public static double FreqRightCol(double freq) {
            double f = freq;
            if (freq <= Grids[1])
                f = Grids[2];
            else if (freq >= Grids[30])
                f = Grids[31];
            else {
                for (int i = 2; i < 30; i++) {
                    if (freq == Grids[i]) {
                        f = Grids[i + 1];
                        break;
                    } else if (freq > Grids[i] && freq < Grids[i + 1]) {
                        f = freq * Grids[i + 1] / Grids[i];
                        break;
                    }
                }
            }
            return f;
        }
        public static double FreqLeftCol(double freq) {
            double f = freq;
            if (freq <= Grids[2])
                f = Grids[1];
            else if (freq >= Grids[31])
                f = Grids[30];
            else {
                for (int i = 3; i < 31; i++) {
                    if (freq == Grids[i]) {
                        f = Grids[i - 1];
                        break;
                    } else if (freq > Grids[i] && freq < Grids[i + 1]) {
                        f = freq * Grids[i - 1] / Grids[i];
                        break;
                    }
                }
            }
            return f;
        }

        #endregion

        #region 数据参数

        private void UpdateBandPointBounds(BandPoint bandPoint) {
            bandPoint.Location = Point.Round(this.FreqDbToXY(bandPoint.CenterFreq, bandPoint.Gain));
            // The half width in pixels is the bandwidth times 1.5 columns. The bandwidth handles
            // sit at half the gain.
            int bwHalf = (int)(bandPoint.Bandwidth * this.ColSize * 3 / 2);
            int bw1X = bandPoint.Location.X - bwHalf;
            int bw2X = bandPoint.Location.X + bwHalf;
            int bwY = (int)this.DbToY(bandPoint.Gain / 2);
            bandPoint.BandWidthPoint1Location = new Point(bw1X, bwY);
            bandPoint.BandWidthPoint2Location = new Point(bw2X, bwY);
        }




        protected override void OnSizeChanged(EventArgs evt) {
            this.m_InnerBound.Width = this.Width - 2 * this.m_LeftMargin;
            this.m_InnerBound.Height = this.Height - 2 * this.m_TopMargin;

            // Every pixel mapping depends on these sizes, so conversions are valid only after the
            // first size change.
            this.RowSize = (float)this.m_InnerBound.Height / (float)ROWS;
            this.ColSize = (float)this.m_InnerBound.Width / (float)COLS;
            this.XStepSize = (float)this.m_InnerBound.Width / (float)this.XSteps;
            this.YUnitSize = this.m_InnerBound.Height / (float)this.DbRange;

            this.Xs = new float[this.XPoints];
            this.CurvePoints = new PointF[this.XPoints];
            for (int i = 0; i < this.XPoints; i++) {
                // Curve X positions are spaced evenly and linearly across the box, at one step per
                // XSteps.
                this.Xs[i] = m_LeftMargin + (float)(this.Width - 2 * m_LeftMargin) / (float)this.XSteps * i;
                this.CurvePoints[i].X = this.Xs[i];
            }

            //GridXs
            if (this.GridXs == null)
                this.GridXs = new int[COLS + 1];
            // Grid lines are rounded to whole pixels. Exact matches in XToFreq and the drag clamps
            // compare against these rounded values.
            for (int c = 0; c <= COLS; ++c)
                this.GridXs[c] = (int)Math.Round(m_InnerBound.Left + c * ColSize);
            base.OnSizeChanged(evt);
        }
        #endregion
        #region 拖动

        enum PressedPointType {
            None,
            FreqPoint,
            LeftBwPoint,
            RightBwPoint
        }

        PressedPointType m_pressed = PressedPointType.None;
        FreqDragPoint m_selectedDragPoint;
        protected override void OnMouseDown(MouseEventArgs evt) {
            if (evt.Button != MouseButtons.Left)
                return;
            // Presses in the margins are ignored, with a one-pixel tolerance around the box.
            if (evt.X < m_LeftMargin - 1 || evt.X > Width - m_LeftMargin - 1) return;
            if (evt.Y < m_TopMargin - 1 || evt.Y > Height - m_TopMargin - 1) return;

            m_pressed = PressedPointType.None;
            if (DragPoints != null) {
                // Active points are tested first, so a point drawn on top wins when points
                // overlap. IsDragpointClicked sets the press state as a side effect.
                foreach (FreqDragPoint p in DragPoints) {
                    if (p.Visible && p.IsActive && IsDragpointClicked(p, evt.Location)) {
                        return;
                    }
                }
                foreach (FreqDragPoint p in DragPoints) {
                    if (p.Visible && !p.IsActive && IsDragpointClicked(p, evt.Location)) {
                        return;
                    }
                }
            }

            if (Curves != null) {
                for (int k = 0; k < Curves.Length; k++) {
                    if (Curves[k].Points != null && Curves[k].Points.Length > 0)//Point[]
                    {
                        for (int i = 0; i < Curves[k].Points.Length; i++) {
                            double dist = Math.Pow((Curves[k].Points[i].Y - evt.Location.Y), 2) + Math.Pow((Curves[k].Points[i].X - evt.Location.X), 2);
                            // A squared distance of 9 or less means the press was within 3 px of a
                            // curve sample.
                            if (dist <= 9) {
                                OnCurveClicked(k);
                                return;
                            }
                        }
                    } else if (Curves[k].Ys != null && Curves[k].Ys.Length > 0)//Y[]
                    {
                        for (int i = 0; i < Math.Min(this.XPoints, Curves[k].Ys.Length); i++) {
                            double dist = Math.Pow((Curves[k].Ys[i] - evt.Location.Y), 2) + Math.Pow((Xs[i] - evt.Location.X), 2);
                            if (dist <= 9) {
                                OnCurveClicked(k);
                                return;
                            }
                        }
                    }
                }
            }
        }

        bool IsDragpointClicked(FreqDragPoint dragPoint, Point location) {
            if (dragPoint.Bounds.Contains(location)) {
                m_pressed = PressedPointType.FreqPoint;
                m_selectedDragPoint = dragPoint;
                OnMouseDownDragPoint(m_selectedDragPoint);
                return true;
            } else if (dragPoint.LeftBwBounds.Contains(location)) {
                m_pressed = PressedPointType.LeftBwPoint;
                m_selectedDragPoint = dragPoint;
                OnMouseDownDragPoint(m_selectedDragPoint);
                return true;
            } else if (dragPoint.RightBwBounds.Contains(location)) {
                m_pressed = PressedPointType.RightBwPoint;
                m_selectedDragPoint = dragPoint;
                OnMouseDownDragPoint(m_selectedDragPoint);
                return true;
            } else
                return false;
        }

        protected override void OnMouseMove(MouseEventArgs evt) {
            if (!ShowDragPoints)
                return;
            if (m_pressed == PressedPointType.None)
                return;

            if (m_pressed == PressedPointType.FreqPoint) {
                if (!m_selectedDragPoint.AllowDraging)
                    return;
                int x = evt.X;
                int y = evt.Y;
                // The frequency point is kept between the first and last inner grid lines, 20 Hz
                // to 20 kHz, and vertically inside the box.
                if (x < GridXs[1]) x = GridXs[1]; else if (x > GridXs[COLS - 1]) x = GridXs[COLS - 1];
                if (y < this.m_InnerBound.Top) y = this.m_InnerBound.Top; else if (y > m_InnerBound.Bottom) y = m_InnerBound.Bottom;
                m_selectedDragPoint.Location = new Point(x, y);
                OnMovingDragPoint(m_selectedDragPoint);
            } else if (m_pressed == PressedPointType.LeftBwPoint
                || m_pressed == PressedPointType.RightBwPoint) {
                if (!m_selectedDragPoint.AllowDraging)
                    return;
                float newX = evt.X;

                float MinBandwidth = 0.01f;
                float MaxBandwidth = 4f;

                // Bandwidth is measured in octaves, symmetric around the centre frequency, and
                // kept between 0.01 and 4 octaves. A handle at centre/2 gives 2·log2(2) = 2
                // octaves.
                double centerF = XToFreq(m_selectedDragPoint.Location.X);

                double bw;
                if (m_pressed == PressedPointType.LeftBwPoint) {
                    double minf = centerF / Math.Pow(2, MinBandwidth / 2);
                    double maxf = centerF / Math.Pow(2, MaxBandwidth / 2);
                    
                    float minx = FreqToX(minf);
                    float maxx = FreqToX(maxf);

                    // On the left, a larger x means a narrower band, so minx is the upper limit
                    // and maxx the lower one. The right side is the mirror image.
                    if (newX > minx) {
                        newX = minx;
                        bw = MinBandwidth;
                    } else if (newX < maxx) {
                        newX = maxx;
                        bw = MaxBandwidth;
                    } else {
                        double newFreq = XToFreq(newX);
                        bw = 2 * Math.Log(centerF / newFreq, 2);
                    }
                } else {
                    double minf = centerF * Math.Pow(2, MinBandwidth / 2);
                    double maxf = centerF * Math.Pow(2, MaxBandwidth / 2);
                    
                    float minx = FreqToX(minf);
                    float maxx = FreqToX(maxf);

                    if (newX < minx) {
                        newX = minx;
                        bw = MinBandwidth;
                    } else if (newX > maxx) {
                        newX = maxx;
                        bw = MaxBandwidth;
                    } else {
                        double newFreq = XToFreq(newX);
                        bw = 2 * Math.Log(newFreq / centerF, 2);
                    }
                }
                m_selectedDragPoint.Bandwidth = bw;
                OnMovingBwPoint(m_selectedDragPoint);
            }
        }

        protected override void OnMouseUp(MouseEventArgs evt) {
            // The end of a drag is reported once, only when a press had selected something.
            if (m_pressed != PressedPointType.None) {
                this.m_pressed = PressedPointType.None;
                OnMovingEnded(m_selectedDragPoint);
            }
        }
        #endregion
        
        protected virtual void OnMouseDownDragPoint(FreqDragPoint dragPoint) { }
        protected virtual void OnMovingDragPoint(FreqDragPoint dragPoint) { }
        protected virtual void OnMovingBwPoint(FreqDragPoint dragPoint) { }
        protected virtual void OnMovingEnded(FreqDragPoint dragPoint) { }
        protected virtual void OnCurveClicked(int i) { }
    }
}
