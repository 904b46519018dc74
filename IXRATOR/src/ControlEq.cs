using System;
using System.Drawing;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Response graph of the parametric EQ (FormEq): the summed curve of all bands from
    /// AlgEqualizer, optionally the active band alone, and a drag point per band that moves its
    /// frequency and gain, with side handles for its bandwidth. Built like ControlFeedback.
    /// </summary>
    public class ControlEq : ControlGraphFreqBase
    {
        public enum EqEvent { ActiveBandChanged, FreqGainChanged, BandwidthChanged, MovingEnded }

        public class EqEventArgs : EventArgs
        {
            public EqEvent Event;
            public int ActiveBandIndex;
            public double CenterFreq;
            public double Gain;
            public double Bandwidth;
        }

        public delegate void PropertyChangeHandle(object sender, EqEventArgs e);
        public event PropertyChangeHandle EqPropertyChanged;

        private int N;
        private double[] CenterFrequency = new double[0];
        private double[] Gain = new double[0];
        private double[] Bandwidth = new double[0];
        private bool[] BypassBand = new bool[0];
        public bool ShowSingleBandCurve;
        private int _ActiveBandIndex;

        public ControlEq()
        {
            SetMaxMinDb(15, -30);
        }

        public void SetGraphPara(double[] centerFreq, double[] gain, double[] bandwidth, bool[] bypassBands)
        {
            CenterFrequency = centerFreq;
            Gain = gain;
            Bandwidth = bandwidth;
            BypassBand = bypassBands;
            N = CenterFrequency.Length;
            CreateCurvesAndPoints();
        }

        public void CreateCurvesAndPoints()
        {
            if (Curves == null)
            {
                Curves = ShowSingleBandCurve
                    ? new FreqCurve[] { new FreqCurve(true), new FreqCurve(false) }
                    : new FreqCurve[] { new FreqCurve(true) };
            }
            if (N == 0)
                return;

            Curves[0].Points = FreqDbsToPointsWithAdditional(CenterFrequency, AlgEqualizer.Calculate(CenterFrequency, Gain, Bandwidth, BypassBand, BypassAll));
            if (ShowSingleBandCurve && Curves.Length > 1)
                UpdateSingleBandCurve();

            if (DragPoints == null || DragPoints.Length != N)
            {
                DragPoints = new FreqDragPoint[N];
                for (int i = 0; i < N; i++)
                    DragPoints[i] = new FreqDragPoint(false, true);
            }
            for (int i = 0; i < N; i++)
            {
                DragPoints[i].Location = FreqDbToXY(CenterFrequency[i], Gain[i]);
                double freqRatio = Math.Pow(2, Bandwidth[i] / 2);
                DragPoints[i].LeftBwLocation = new PointF(FreqToX(CenterFrequency[i] / freqRatio), DragPoints[i].Location.Y);
                DragPoints[i].RightBwLocation = new PointF(FreqToX(CenterFrequency[i] * freqRatio), DragPoints[i].Location.Y);
                DragPoints[i].Visible = ShowDragPoints;
            }
        }

        private void UpdateSingleBandCurve()
        {
            int i = Math.Min(_ActiveBandIndex, N - 1);
            double[] freq = new double[] { CenterFrequency[i] };
            Curves[1].Points = FreqDbsToPointsWithAdditional(freq,
                AlgEqualizer.Calculate1Band(CenterFrequency[i], Gain[i], Bandwidth[i], BypassBand[i], BypassAll, freq));
        }

        public int ActiveBandIndex
        {
            get { return _ActiveBandIndex; }
            set
            {
                _ActiveBandIndex = value;
                if (DragPoints == null)
                    return;
                if (ShowSingleBandCurve && Curves != null && Curves.Length > 1 && N > 0)
                    UpdateSingleBandCurve();
                for (int i = 0; i < DragPoints.Length; i++)
                {
                    if (i == _ActiveBandIndex)
                        DragPoints[i].Activate();
                    else
                        DragPoints[i].Deactivate();
                }
                Invalidate();
            }
        }

        private void Fire(EqEvent evt, int index)
        {
            if (EqPropertyChanged == null)
                return;
            EqEventArgs e = new EqEventArgs();
            e.Event = evt;
            e.ActiveBandIndex = index;
            e.CenterFreq = CenterFrequency[index];
            e.Gain = Gain[index];
            e.Bandwidth = Bandwidth[index];
            EqPropertyChanged(this, e);
        }

        protected override void OnMouseDownDragPoint(FreqDragPoint dragPoint)
        {
            int index = Array.IndexOf(DragPoints, dragPoint);
            if (index < 0 || index == ActiveBandIndex)
                return;
            ActiveBandIndex = index;
            Fire(EqEvent.ActiveBandChanged, index);
        }

        protected override void OnMovingDragPoint(FreqDragPoint p)
        {
            int index = Array.IndexOf(DragPoints, p);
            if (index < 0) return;
            CenterFrequency[index] = Math.Round(XToFreq(p.Location.X), 2);
            Gain[index] = Math.Round(YToDb(p.Location.Y), 2);
            CreateCurvesAndPoints();
            Invalidate();
            Fire(EqEvent.FreqGainChanged, index);
        }

        protected override void OnMovingBwPoint(FreqDragPoint p)
        {
            int index = Array.IndexOf(DragPoints, p);
            if (index < 0) return;
            Bandwidth[index] = Math.Round(p.Bandwidth, 2);
            CreateCurvesAndPoints();
            Invalidate();
            Fire(EqEvent.BandwidthChanged, index);
        }

        protected override void OnMovingEnded(FreqDragPoint p)
        {
            int index = Array.IndexOf(DragPoints, p);
            if (index < 0) return;
            Fire(EqEvent.MovingEnded, index);
        }
    }
}
