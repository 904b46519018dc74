using System;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class ControlCrossover : ControlGraphFreqBase
    {
        #region
        public event PropertyChangeHandle CrossoverPropertyChanged;
        private int _Ways = 2;
        /// <summary>
        /// 分几路
        /// </summary>
        public int Ways
        {
            get { return _Ways; }
            set
            {
                _Ways = value;
                // Each boundary between two adjacent ways has two cutoffs: the low-pass of the
                // lower way and the high-pass of the upper way. 2 ways give 2 cutoffs, 3 ways give
                // 4.
                NFreqs = 2 * _Ways - 2;
                CutoffFrequency = new double[NFreqs];
                IsLR = new bool[NFreqs];
                Orders = new int[NFreqs];
            }
        }
        public bool Is48 = true;
        private int NFreqs = 2;
        private double[] CutoffFrequency;
        private bool[] IsLR = new bool[2];
        private int[] Orders = new int[2];
        public ControlCrossover()
        {
            Init();
        }
        private void Init()
        {
            SetMaxMinDb(9, -27);
        }
        /// <summary>
        /// 设置分频器的参数
        /// </summary>
        /// <param name="Cutoff_Frequency"></param>
        /// <param name="Filter_Type_Slope"></param>
        public void SetGraphPara(double[] Cutoff_Frequency, Strings Filter_Type_Slope)
        {
            CutoffFrequency = Cutoff_Frequency;
            // Each entry is expected as "<type> <slope>", for example "L-R 24". 24 dB/oct / 6
            // gives order 4.
            for (int i = 0; i < 2 * Ways - 2; i++)
            {
                string[] s = Filter_Type_Slope[i].Split(' ');
                IsLR[i] = s[0] == "L-R";
                int n = int.Parse(s[1]);
                Orders[i] = n / 6;
            }
            CreateCurvesAndPoints();
        }
        public void CreateCurvesAndPoints()
        {
            // Curves and DragPoints are created again whenever their lengths no longer match
            // Ways.
            if (Curves == null || Curves.Length != Ways)
            {
                Curves = new FreqCurve[Ways];
                for (int i = 0; i < Ways - 1; i++)
                    Curves[i] = new FreqCurve(false);
                Curves[Ways - 1] = new FreqCurve(true);
            }
            // Way 0 is a low-pass only, middle ways are high-pass plus low-pass, and the last way
            // is high-pass only.
            double[] hs = AlgCrossover.Calculate(false, CutoffFrequency[0], IsLR[0], Orders[0]);
            Curves[0].Ys = DbsToYs(hs);
            for (int i = 1; i <= Ways - 2; i++)
            {
                // Middle way i uses the high-pass cutoff at index 2i-1 and the low-pass cutoff at
                // index 2i.
                double[] hss = AlgCrossover.Calculate(true, CutoffFrequency[2 * i - 1], IsLR[2 * i - 1], Orders[2 * i - 1], false, CutoffFrequency[2 * i], IsLR[2 * i], Orders[2 * i]);
                Curves[i].Ys = DbsToYs(hss);
            }
            double[] hse = AlgCrossover.Calculate(true, CutoffFrequency[NFreqs - 1], IsLR[NFreqs - 1], Orders[NFreqs - 1]);
            Curves[Ways - 1].Ys = DbsToYs(hse);



            if (DragPoints == null || DragPoints.Length != NFreqs)
            {
                DragPoints = new FreqDragPoint[NFreqs];
                for (int i = 0; i < NFreqs; i++)
                {
                    DragPoints[i] = new FreqDragPoint();
                }
            }
            for (int i = 0; i < NFreqs / 2; i++)
            {
                DragPoints[2 * i + 1].Visible = !Synchronize_crossovers;
                // Each point is placed on its curve at its own cutoff, which is the curve's level
                // at the cutoff frequency.
                double Hz1 = AlgCrossover.CalculateOne(CutoffFrequency[i * 2], false, CutoffFrequency[i * 2], IsLR[i * 2], Orders[i * 2]);
                DragPoints[i * 2].Location = FreqDbToXY(CutoffFrequency[i * 2], Hz1);
                // With synchronized crossovers the odd high-pass point is hidden and keeps its
                // last location. The even point stands for both cutoffs.
                if (!Synchronize_crossovers)
                {
                    double Hz2 = AlgCrossover.CalculateOne(CutoffFrequency[i * 2 + 1], true, CutoffFrequency[i * 2 + 1], IsLR[i * 2 + 1], Orders[i * 2 + 1]);
                    DragPoints[i * 2 + 1].Location = FreqDbToXY(CutoffFrequency[i * 2 + 1], Hz2);
                }
            }
        }
        public bool Synchronize_crossovers;

        private int _ActiveCurveIndex;
        /// <summary>
        /// 当前选中的分频点
        /// </summary>
        public int ActiveCurveIndex
        {
            get { return _ActiveCurveIndex; }
            set
            {
                if (_ActiveCurveIndex == value)
                    return;
                // Out-of-range values are clamped to 0..Ways-1 rather than rejected.
                if (value >= Ways)
                    _ActiveCurveIndex = Ways - 1;
                else if (value < 0)
                    _ActiveCurveIndex = 0;
                else
                    _ActiveCurveIndex = value;
                for (int i = 0; i < Curves.Length; i++)
                {
                    if (_ActiveCurveIndex == i)
                        Curves[i].Activate();
                    else
                        Curves[i].Deactivate();
                }
                // Activates the points that bound the selected way: its low-pass cutoff on the
                // right and the high-pass cutoff on the left.
                for (int i = 0; i < DragPoints.Length; i++)
                {
                    DragPoints[i].Deactivate();
                }
                if (_ActiveCurveIndex == 0)
                    DragPoints[0].Activate();
                else if (_ActiveCurveIndex == Ways - 1)
                {
                    if (Synchronize_crossovers)
                        DragPoints[NFreqs - 2].Activate();
                    else
                        DragPoints[NFreqs - 1].Activate();
                }
                else
                {
                    if (Synchronize_crossovers)
                    {
                        // When synchronized, the left bound is the visible even point of the
                        // previous pair.
                        DragPoints[2 * _ActiveCurveIndex - 2].Activate();
                        DragPoints[2 * _ActiveCurveIndex].Activate();
                    }
                    else
                    {
                        DragPoints[2 * _ActiveCurveIndex - 1].Activate();
                        DragPoints[2 * _ActiveCurveIndex].Activate();
                    }
                }
                Invalidate();
                CrossoverEventArgs cc = new CrossoverEventArgs();
                cc.Event = CrossoverEvent.ActiveCurveChanged;
                cc.ActiveCurveIndex = ActiveCurveIndex;
                if (CrossoverPropertyChanged != null)
                    CrossoverPropertyChanged(this, cc);
            }
        }

        protected override void OnMouseDownDragPoint(FreqDragPoint dragPoint)
        {
            int i = Array.IndexOf(DragPoints, dragPoint);
            if (i < 0) return;
            bool ChangeActiveCurve = false;
            if (Synchronize_crossovers)
            {
                if (2 * ActiveCurveIndex != i && 2 * ActiveCurveIndex != i + 2)
                {
                    // When synchronized, the visible point 2k sits between way k and way k+1. This
                    // branch also raises the event a second time, after the ActiveCurveIndex
                    // setter has raised it.
                    ActiveCurveIndex = i / 2;
                    ChangeActiveCurve = true;
                }
            }
            else
            {
                if (2 * ActiveCurveIndex != i && 2 * ActiveCurveIndex != i + 1)
                {
                    ActiveCurveIndex = (i + 1) / 2;
                }
            }
            if (ChangeActiveCurve)
            {
                if (CrossoverPropertyChanged != null)
                {
                    CrossoverEventArgs cc = new CrossoverEventArgs();
                    cc.Event = CrossoverEvent.ActiveCurveChanged;
                    cc.ActiveCurveIndex = ActiveCurveIndex;
                    CrossoverPropertyChanged(this, cc);
                }
            }
        }
        protected override void OnMovingDragPoint(FreqDragPoint p)
        {
            int i = Array.IndexOf(DragPoints, p);
            if (i < 0) return;
            double maxx = float.MinValue;
            double minx = float.MaxValue;

            int left = i - 1;
            // Neighbouring cutoffs of the same pair (2k and 2k+1) may cross each other. Only
            // points of other pairs limit the drag.
            int right = i + 2;
            if (i % 2 == 1)
            {
                left = i - 2;
                right = i + 1;
            }
            for (int a = 0; a <= left; a++)
                if (DragPoints[a].Visible)
                    maxx = Math.Max(DragPoints[a].Location.X, maxx);
            for (int a = right; a < NFreqs; a++)
                if (DragPoints[a].Visible)
                    minx = Math.Min(DragPoints[a].Location.X, minx);

            // Keeps at least one column of distance from neighbouring visible points.
            maxx += ColSize;
            minx -= ColSize;

            double xx = p.Location.X;
            if (p.Location.X < maxx) xx = maxx;
            // The right limit is applied last, so it wins when the two limits overlap.
            if (p.Location.X > minx) xx = minx;

            CutoffFrequency[i] = Math.Round(XToFreq((float)xx), 2);
            if (Synchronize_crossovers)
                CutoffFrequency[i + 1] = CutoffFrequency[i];
            CreateCurvesAndPoints();
            Invalidate();
            if (CrossoverPropertyChanged != null)
            {
                CrossoverEventArgs cc = new CrossoverEventArgs();
                cc.Event = CrossoverEvent.CenterFreqChanged;
                cc.ActiveCurveIndex = ActiveCurveIndex;
                cc.FreqIndex = i;
                cc.CenterFreq = CutoffFrequency[i];
                CrossoverPropertyChanged(this, cc);
            }
        }
        protected override void OnMovingEnded(FreqDragPoint p)
        {
            int i = Array.IndexOf(DragPoints, p);
            if (i < 0) return;
            if (CrossoverPropertyChanged != null)
            {
                CrossoverEventArgs cc = new CrossoverEventArgs();
                cc.Event = CrossoverEvent.MovingEnded;
                cc.ActiveCurveIndex = ActiveCurveIndex;
                cc.FreqIndex = i;
                CrossoverPropertyChanged(this, cc);
            }
        }
        protected override void OnCurveClicked(int i)
        {
            ActiveCurveIndex = i;
        }

        #endregion
        public enum CrossoverEvent
        {
            CenterFreqChanged,
            ActiveCurveChanged,
            MovingEnded
        }
        public class CrossoverEventArgs : EventArgs
        {
            public CrossoverEvent Event;
            public int FreqIndex;
            public double CenterFreq;
            public int ActiveCurveIndex;
        }

        public delegate void PropertyChangeHandle(object sender, CrossoverEventArgs e);

    }
}
