using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// 陷波控件
    /// </summary>
    public class ControlFeedback : ControlGraphFreqBase
    {
        public enum FeedbackEvent { ActiveBandChanged, FreqGainChanged, BandwidthChanged, MovingEnded }
        public class FeedbackEventArgs : EventArgs
        {
            public FeedbackEvent Event;
            public int ActiveBandIndex;
            public double CenterFreq;
            public double Gain;
            public double Bandwidth;
        }

        public delegate void PropertyChangeHandle(object sender, FeedbackEventArgs e);
        public event PropertyChangeHandle FeedbackPropertyChanged;


        int N;
        double[] CenterFrequency;
        double[] Gain;
        double[] Bandwidth;
        public bool[] BypassBand;
        public bool[] FixBand;
        public bool FixAll;

        public bool ShowSingleBandCurve;
        private int _ActiveBandIndex;

        public ControlFeedback()
        {
            Init();
        }

        private void Init()
        {
            SetMaxMinDb(15, -30);

            CenterFrequency = new double[3];
            Gain = new double[3];
            Bandwidth = new double[3];

        }

        /// <summary>
        /// The arrays are kept by reference, not copied, so drag edits write straight into the
        /// caller's arrays. N comes from centerFreq; the other arrays must be at least that long.
        /// </summary>
        public void SetGraphPara(double[] centerFreq, double[] gain, double[] bandwidth, bool[] bypassBands, bool[] fixBands)
        {
            this.CenterFrequency = centerFreq;
            this.Gain = gain;
            this.Bandwidth = bandwidth;
            this.BypassBand = bypassBands;
            this.FixBand = fixBands;
            this.N = CenterFrequency.Length;
            this.CreateCurvesAndPoints();
        }

        public void CreateCurvesAndPoints()
        {
            // Curves is built only once, so ShowSingleBandCurve must be set before the first call.
            // Turning it on later leaves no Curves[1] to write into.
            if (Curves == null)
            {
                if(ShowSingleBandCurve)
                {
                    Curves = new FreqCurve[2];
                    Curves[0] = new FreqCurve(true);
                    Curves[1] = new FreqCurve(false);
                }
                else
                {
                    Curves = new FreqCurve[1];
                    Curves[0] = new FreqCurve(true);
                }
            }

            double[] freqDbs = AlgFeedback.Calculate(CenterFrequency, Gain, Bandwidth, BypassBand, BypassAll);
            Curves[0].Points = FreqDbsToPointsWithAdditional(CenterFrequency, freqDbs);

            if(ShowSingleBandCurve)
            {
                // The single-band curve is evaluated only at the active band's own centre
                // frequency.
                double[] freq = new double[] { CenterFrequency[ActiveBandIndex] };
                freqDbs = AlgFeedback.Calculate1Band(CenterFrequency[ActiveBandIndex], Gain[ActiveBandIndex], Bandwidth[ActiveBandIndex], freq);
                Curves[1].Points = FreqDbsToPointsWithAdditional(freq, freqDbs);
            }
            

            //---------------以下为陷波的拖动点-----------------
            if (DragPoints == null || DragPoints.Length != N)
            {
                DragPoints = new FreqDragPoint[N];
                for (int i = 0; i < N; i++)
                    DragPoints[i] = new FreqDragPoint(false, true);
            }
            for (int i = 0; i < N; i++)
            {
                DragPoints[i].Location = FreqDbToXY(CenterFrequency[i], Gain[i]);

                // The left and right handles sit Bandwidth/2 octaves either side of the centre.
                // For example, 1000 Hz with bandwidth 1 gives a ratio of about 1.414, so the
                // handles sit near 707 Hz and 1414 Hz.
                double freqRatio = Math.Pow(2, Bandwidth[i] / 2);
                float leftx = FreqToX(CenterFrequency[i] / freqRatio);
                DragPoints[i].LeftBwLocation = new PointF(leftx, DragPoints[i].Location.Y);

                float rightx = FreqToX(CenterFrequency[i] * freqRatio);
                DragPoints[i].RightBwLocation = new PointF(rightx, DragPoints[i].Location.Y);

            }
        }

        public void SetFixBand(bool isFix)
        {
            FixBand[ActiveBandIndex] = isFix;

            SetColorAndDraging();
        }

        public void SetFixAll(bool isFixAll)
        {
            FixAll = isFixAll;

            SetColorAndDraging();
        }

        /// <summary>
        /// This needs Curves and DragPoints to exist, so call it only after SetGraphPara. FixBand
        /// must cover every drag point.
        /// </summary>
        private void SetColorAndDraging()
        {
            Color activeColor = Color.FromArgb(255, 176, 176);
            Color deactiveColor = Color.FromArgb(255, 96, 96);

            bool isFix = false;
            // If any single band is fixed, every curve switches to the yellow and blue pens. Point
            // brushes are still chosen per band below.
            for (int i = 0; i < FixBand.Length; i++)
                if (FixBand[i] == true) isFix = true;

            if (FixAll || isFix)
            {
                for (int i = 0; i < Curves.Length; i++)
                {
                    Curves[i].SetActivePen(new Pen(Color.Yellow, 1));
                    Curves[i].SetDeactivePen(new Pen(Color.LightSkyBlue, 1));
                }
            }
            else
            {
                for (int i = 0; i < Curves.Length; i++)
                {
                    Curves[i].SetActivePen(new Pen(activeColor, 1));
                    Curves[i].SetDeactivePen(new Pen(deactiveColor, 1));
                }
            }
            for (int i = 0; i < DragPoints.Length; i++)
            {
                if (FixAll || FixBand[i] == true)
                {
                    DragPoints[i].SetActiveBrush(new SolidBrush(Color.Yellow));
                    DragPoints[i].SetDeactiveBrush(new SolidBrush(Color.LightSkyBlue));
                    DragPoints[i].AllowDraging = true;
                }
                else
                {
                    DragPoints[i].SetActiveBrush(new SolidBrush(activeColor));
                    DragPoints[i].SetDeactiveBrush(new SolidBrush(deactiveColor));
                    DragPoints[i].AllowDraging = false;
                }
            }
        }

        /// <summary>
        /// 当前拖动点的序号
        /// </summary>
        public int ActiveBandIndex
        {
            set
            {
                // There is no range check. A value outside 0..N-1 deactivates every point, but
                // CreateCurvesAndPoints would then index out of range.
                _ActiveBandIndex = value;
                for (int i = 0; i < N; i++)
                {
                    if (_ActiveBandIndex == i)
                    {
                        if (ShowSingleBandCurve)
                        {
                            double[] freq = new double[] { CenterFrequency[ActiveBandIndex] };
                            double[] freqDbs = AlgFeedback.Calculate1Band(CenterFrequency[ActiveBandIndex], Gain[ActiveBandIndex], Bandwidth[ActiveBandIndex], freq);
                            Curves[1].Points = FreqDbsToPointsWithAdditional(freq, freqDbs);
                        }
                        DragPoints[i].Activate();
                    }
                    else
                        DragPoints[i].Deactivate();
                }

                // The control repaints on every set, even when the value is unchanged.
                Invalidate();
            }
            get { return _ActiveBandIndex; }
        }
        /// <summary>
        /// 按下拖动点后
        /// </summary>
        protected override void OnMouseDownDragPoint(FreqDragPoint dragPoint)
        {
            int index = Array.IndexOf(DragPoints, dragPoint);
            // A point that does not belong to this control is ignored.
            if (index < 0) return;
            // Clicking the band that is already active raises no event.
            if (ActiveBandIndex != index)
            {
                ActiveBandIndex = index;

                if (FeedbackPropertyChanged != null)
                {
                    FeedbackEventArgs e = new FeedbackEventArgs();
                    e.Event = FeedbackEvent.ActiveBandChanged;
                    e.ActiveBandIndex = ActiveBandIndex;
                    FeedbackPropertyChanged(this, e);
                }
            }
        }
        /// <summary>
        /// 正在移动陷波点
        /// </summary>
        protected override void OnMovingDragPoint(FreqDragPoint p)
        {
            int index = Array.IndexOf(DragPoints, p);
            if (index < 0) return;

            // Values are rounded to two decimals before the clamp, and the event reports the
            // stored values.
            CenterFrequency[index] = Math.Round(XToFreq(p.Location.X), 2);
            Gain[index] = Math.Round(YToDb(p.Location.Y), 2);
            // A notch may only cut, so any gain above 0 dB is held at 0.
            if (Gain[index] > 0) Gain[index] = 0;


            // Rebuilding moves the point onto the rounded and clamped position.
            CreateCurvesAndPoints();
            Invalidate();

            if (FeedbackPropertyChanged != null)
            {
                FeedbackEventArgs e = new FeedbackEventArgs();
                e.Event = FeedbackEvent.FreqGainChanged;
                e.ActiveBandIndex = ActiveBandIndex;
                e.CenterFreq = CenterFrequency[index];
                e.Gain = Gain[index];
                FeedbackPropertyChanged(this, e);
            }
        }
        /// <summary>
        /// 正在移动陷波点带宽
        /// </summary>
        protected override void OnMovingBwPoint(FreqDragPoint p)
        {
            int index = Array.IndexOf(DragPoints, p);
            if (index < 0) return;

            Bandwidth[index] = Math.Round(p.Bandwidth, 2);
            CreateCurvesAndPoints();
            Invalidate();

            if (FeedbackPropertyChanged != null)
            {
                FeedbackEventArgs e = new FeedbackEventArgs();
                e.Event = FeedbackEvent.BandwidthChanged;
                e.ActiveBandIndex = index;
                e.Bandwidth = Bandwidth[index];
                FeedbackPropertyChanged(this, e);
            }
        }

        protected override void OnMovingEnded(FreqDragPoint p)
        {
            int index = Array.IndexOf(DragPoints, p);
            if (index < 0) return;

            if (FeedbackPropertyChanged != null)
            {
                FeedbackEventArgs e = new FeedbackEventArgs();
                // Only the band index is sent; read the final values from the earlier change
                // events or the shared arrays.
                e.Event = FeedbackEvent.MovingEnded;
                e.ActiveBandIndex = ActiveBandIndex;
                FeedbackPropertyChanged(this, e);
            }
        }
    }
}
