using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

#if JALLAZO
namespace RENRITIA.JALLAZO {
#else
namespace IXRATOR {
#endif
    /// <summary>
    /// High-pass or low-pass view with one curve and one cutoff drag point. Dragging changes only
    /// the cutoff frequency.
    /// </summary>
    public class ControlHighLowPass : ControlGraphFreqBase {
        public ControlHighLowPass() {
            Init();
        }
        void Init() {
            SetMaxMinDb(9, -27);
        }

        // 设置频响曲线
        private double CutoffFrequency;
        private bool IsLR;
        private int Order;

        public bool IsHighPass = false;                      // 高通或低通
        public bool Is48 = true;

        /// <summary>
        /// The type and slope string is expected as "&lt;type&gt; &lt;dB/oct&gt;", for example "L-R
        /// 24", which gives order 24/6 = 4. A missing second part throws.
        /// </summary>
        public void SetGraphPara(double Cutoff_Frequency, string Filter_Type_Slope) {
            this.CutoffFrequency = Cutoff_Frequency;
            string[] strs = Filter_Type_Slope.Split(new char[] { ' ' });
            this.IsLR = strs[0] == "L-R";
            int slope = Int32.Parse(strs[1]);
            this.Order = slope / 6;
            CreateCurvesAndPoints();
        }

        /// <summary>
        /// 频响曲线创建
        /// </summary>
        public void CreateCurvesAndPoints() {
            double[] dbs = AlgCrossover.Calculate(IsHighPass, CutoffFrequency, IsLR, Order);
            if (Curves == null) {
                Curves = new FreqCurve[1];
                Curves[0] = new FreqCurve(true);
            }

            Curves[0].Ys = DbsToYs(dbs);

            // The drag point is placed on the curve, at the filter's own response at the cutoff.
            double f0 = AlgCrossover.CalculateOne(CutoffFrequency, true, CutoffFrequency, IsLR, Order);
            if (DragPoints == null) {
                DragPoints = new FreqDragPoint[1];
                DragPoints[0] = new FreqDragPoint();
            }
            DragPoints[0].Location = this.FreqDbToXY(CutoffFrequency, f0);
        }

        public void Bypass(bool bypass) {
            if (DragPoints != null && DragPoints.Length == 1) {
                if (bypass)
                    DragPoints[0].Deactivate();
                else
                    DragPoints[0].Activate();
            }
        }

        #region 拖动

        protected override void OnMovingDragPoint(FreqDragPoint p) {
            // The cutoff is rounded to 0.01 Hz before the curve is rebuilt and the change is
            // reported.
            CutoffFrequency = Math.Round(this.XToFreq(p.Location.X), 2);
            CreateCurvesAndPoints();
            Invalidate();
            if (HighLowPassPropertyChanged != null) {
                HighLowPassEventArgs ev = new HighLowPassEventArgs();
                ev.Event = HighLowPassEvent.CenterFreqChanged;
                ev.CenterFreq = CutoffFrequency;
                HighLowPassPropertyChanged(this, ev);
            }
        }


        /// <summary>
        /// This tells listeners the drag has finished, for example so they can commit the value. No
        /// frequency is sent with it.
        /// </summary>
        protected override void OnMovingEnded(FreqDragPoint p) {
            if (HighLowPassPropertyChanged != null) {
                HighLowPassEventArgs ev = new HighLowPassEventArgs();
                ev.Event = HighLowPassEvent.MovingEnded;
                HighLowPassPropertyChanged(this, ev);
            }

        }
        #endregion

        public enum HighLowPassEvent {
            CenterFreqChanged,
            MovingEnded
        }
        public class HighLowPassEventArgs : EventArgs {
            public HighLowPassEvent Event;
            public double CenterFreq;
        }
        public delegate void PropertyChangeHandle(object sender, HighLowPassEventArgs e);
        public event PropertyChangeHandle HighLowPassPropertyChanged;
    }
}
