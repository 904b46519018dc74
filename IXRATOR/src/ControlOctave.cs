using System;
using System.Drawing.Drawing2D;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Octave equalizer graph: one curve for the combined response and one drag point per band;
    /// dragging a point vertically changes that band's gain.
    /// </summary>
    public class ControlOctave : ControlGraphFreqBase
    {
        /// <summary>
        /// Band count, taken from the centre frequency array in SetGraphPara. It stays 0 until
        /// then, so ActiveBandIndex touches no drag points and no drag points are built.
        /// </summary>
        private int N = new int();

        public EnumModuleType OctaveType = new EnumModuleType();

        #region 全局参数

        public enum OctaveEvent
        {
            ActiveBandChanged,
            GainChanged,
            MovingEnded
        }

        public class OctaveEventArgs : System.EventArgs
        {
            public OctaveEvent Event;
            public int ActiveBandIndex;
            public double Gain;
        }
        public delegate void PropertyChangeHandle(object sender, OctaveEventArgs e);
        public event PropertyChangeHandle OctavePropertyChanged;

        private double[] CenterFrequency;
        private double[] Gain;//频点中心频率与增益
        public bool[] BypassBand;
        #endregion

        public ControlOctave()
        {
            Init();
        }

        private void Init()
        {
            SetMaxMinDb(15, -30);

            CenterFrequency = new double[3];
            Gain = new double[3];
        }

        /// <summary>
        /// 设置频点属性
        /// </summary>
        /// <param name="centerFreq">中心频率</param>
        /// <param name="gain">增益，单位dB</param>
        /// <param name="bypassBands">各频点是否旁路</param>
        public void SetGraphPara(double[] centerFreq, double[] gain, bool[] bypassBands)
        {
            // The arrays are kept by reference, so gain edits made while dragging are written
            // straight into the caller's gain array.
            CenterFrequency = centerFreq;
            Gain = gain;
            BypassBand = bypassBands;
            // Gain (and BypassBand, if used per band) must be at least this long, or the drag
            // point placement below indexes past its end.
            N = CenterFrequency.Length;
            CreateCurvesAndPoints();
        }

        /// <summary>
        /// 按当前参数创建曲线
        /// </summary>
        public void CreateCurvesAndPoints()
        {
            #region 曲线
            if (this.Curves == null)
            {
                Curves = new FreqCurve[1];
                Curves[0] = new FreqCurve(true);
            }
            // Types other than 1/3 and 2/3 octave keep factor 1.
            double factor = 1;
            if(OctaveType== EnumModuleType.Equalizer_Octave_1_3)
            {
                factor = 1.0/3;
            }
            else if(OctaveType == EnumModuleType.Equalizer_Octave_2_3)
            {
                factor = 2.0/3;
            }
            
            double[] dbs = AlgOctave.Calculate(CenterFrequency, Gain,factor, BypassBand, this.BypassAll);
            Curves[0].Ys = this.DbsToYs(dbs);
            #endregion

            #region 频点
            // Points are rebuilt only when the band count changes, so redraws during a drag keep
            // each point's active state.
            if (DragPoints == null || DragPoints.Length != N)
            {
                DragPoints = new FreqDragPoint[N];
                for (int i = 0; i < N; i++)
                    DragPoints[i] = new FreqDragPoint(false, true);
            }
            for (int i = 0; i < N; i++)
            {
                DragPoints[i].Location = this.FreqDbToXY(CenterFrequency[i], Gain[i]);
            }
            #endregion
        }

        #region Drag point

        private int _ActiveBandIndex;
        public int ActiveBandIndex
        {
            get
            {
                return _ActiveBandIndex;
            }
            set
            {
                // No range check: an index outside 0..N-1 leaves every point deactivated.
                _ActiveBandIndex = value;
                for (int i = 0; i < N; i++)
                {
                    if (_ActiveBandIndex == i)
                    {
                        DragPoints[i].Activate();
                    }
                    else
                    {
                        DragPoints[i].Deactivate();
                    }
                }
                Invalidate();
            }
        }

        protected override void OnMouseDownDragPoint(FreqDragPoint dragPoint)
        {
            int i = Array.IndexOf(this.DragPoints, dragPoint);
            if (i < 0) return;

            // Clicking the already active point raises no event.
            if (ActiveBandIndex != i)
            {
                ActiveBandIndex = i;
                if (this.OctavePropertyChanged != null)
                {
                    OctaveEventArgs x = new OctaveEventArgs();
                    x.Event = OctaveEvent.ActiveBandChanged;
                    x.ActiveBandIndex = ActiveBandIndex;
                    this.OctavePropertyChanged(this, x);
                }
            }            
        }

        protected override void OnMovingDragPoint(FreqDragPoint p)
        {
            int i = Array.IndexOf(this.DragPoints, p);
            if (i < 0) return;

            // Rounded to two decimals, e.g. -3.456 becomes -3.46. The redraw below then snaps the
            // point to the rounded gain.
            Gain[i] = Math.Round(YToDb(p.Location.Y),2) ;

            CreateCurvesAndPoints();
            Invalidate();

            if (this.OctavePropertyChanged != null)
            {
                OctaveEventArgs x = new OctaveEventArgs();
                x.Event = OctaveEvent.GainChanged;
                x.ActiveBandIndex = ActiveBandIndex;
                x.Gain = Gain[i];
                this.OctavePropertyChanged(this, x);
            }
        }

        protected override void OnMovingEnded(FreqDragPoint p)
        {
            int i = Array.IndexOf(this.DragPoints, p);
            if (i < 0) return;

            // Carries no gain; listeners use the value from the last GainChanged.
            if (OctavePropertyChanged != null)
            {
                OctaveEventArgs x = new OctaveEventArgs();
                x.Event = OctaveEvent.MovingEnded;
                x.ActiveBandIndex = ActiveBandIndex;
                this.OctavePropertyChanged(this, x);
            }

        }

        #endregion    

    }
}
