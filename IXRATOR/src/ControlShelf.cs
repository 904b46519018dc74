using System;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Shelf filter graph with a single drag point: horizontal position sets the cutoff, vertical
    /// position sets the gain.
    /// </summary>
    public class ControlShelf : ControlGraphFreqBase
    {
        #region 全局参数

        public class ShelfEventArgs : System.EventArgs
        {
            public ShelfEvent Event;
            public double CutoffFreq;
            public double Gain;
        }
        public delegate void PropertyChangeHandle(object sender, ShelfEventArgs e);
        public event PropertyChangeHandle ShelfPropertyChanged;

        public enum ShelfEvent
        {
            FreqGainChanged,
            MovingEnded
        }
        

        /// <summary>
        /// 是否高频
        /// </summary>
        public bool IsHigh = false;

        /// <summary>
        /// 截止频率
        /// </summary>
        private double CutoffFrequency;

        /// <summary>
        /// 增益。单位dB
        /// </summary>
        private double Gain;

        #endregion

        public ControlShelf()
        {
            Init();
        }

        private void Init()
        {
            // These limits match the clamp applied while dragging.
            SetMaxMinDb(9, -27);
        }
        
        /// <summary>
        /// 设置频点属性
        /// </summary>
        /// <param name="Cutoff_Frequency">截止频率</param>
        /// <param name="gain">增益，单位dB</param>
        public void SetGraphPara(double Cutoff_Frequency, double gain)
        {
            CutoffFrequency = Cutoff_Frequency;
            Gain = gain;
            CreateCurvesAndPoints();
        }

        /// <summary>
        /// 按当前参数创建曲线
        /// </summary>
        public void CreateCurvesAndPoints()
        {
            #region 曲线

            // IsHigh is read only here, so set it before SetGraphPara for the curve to reflect it.
            double[] dbs = AlgShelf.Calculate(IsHigh, CutoffFrequency, Gain);

            if (this.Curves == null)
            {
                Curves = new FreqCurve[1];
                Curves[0] = new FreqCurve(true);
            }
            this.Curves[0].Ys = this.DbsToYs(dbs);
            #endregion

            #region 频点
            // The point is drawn at half the gain, e.g. -12 dB puts it at -6 dB. The drag handler
            // doubles it back.
            double gainOfPoint = Gain / 2;

            if (this.DragPoints == null)
            {
                DragPoints = new FreqDragPoint[1];
                DragPoints[0] = new FreqDragPoint();
            }

            this.DragPoints[0].Location = this.FreqDbToXY(CutoffFrequency, gainOfPoint);
            #endregion
        }

        public void Bypass(bool bypass)
        {
            // Before the first CreateCurvesAndPoints there is no point, so the call has no effect
            // and nothing is remembered.
            if (this.DragPoints != null && this.DragPoints.Length == 1)
            {
                if (bypass)
                    this.DragPoints[0].Deactivate();
                else
                    this.DragPoints[0].Activate();
            }
        }

        #region Drag point

        protected override void OnMovingDragPoint(FreqDragPoint p)
        {
            CutoffFrequency = Math.Round(XToFreq(p.Location.X), 2);
            // Doubling after rounding, e.g. a point at -4.567 gives -4.57, then -9.14.
            double g = 2 * Math.Round(YToDb(p.Location.Y),2);
            // A point at 6 dB gives 12, which is clamped to 9. The redraw then moves the point
            // back to 4.5.
            if (g > 9) g = 9; if (g < -27) g = -27;
            Gain = g;

            CreateCurvesAndPoints(); 
            Invalidate();

            if (this.ShelfPropertyChanged != null)
            {
                ShelfEventArgs x = new ShelfEventArgs();
                x.Event = ShelfEvent.FreqGainChanged;                
                x.CutoffFreq = this.CutoffFrequency;
                x.Gain = this.Gain;
                this.ShelfPropertyChanged(this, x);
            }        
        }

        protected override void OnMovingEnded(FreqDragPoint p)
        {
            if(this.ShelfPropertyChanged != null)
            {
                ShelfEventArgs x = new ShelfEventArgs();
                x.Event = ShelfEvent.MovingEnded;
                // Cutoff and gain are left at 0 here; listeners use the last FreqGainChanged
                // values.
                this.ShelfPropertyChanged(this, x);
            }
        }

        #endregion
        
    }
}
