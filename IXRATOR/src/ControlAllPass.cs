#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	using System;

	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>
	/// Each band has a drag point at its centre frequency, with handles at its two bandwidth edges.
	/// Every edit is reported through AllPassPropertyChanged.
	/// </summary>
	public class ControlAllPass : ControlGraphFreqBase
	{
		public event PropertyChangeHandle AllPassPropertyChanged;

		public delegate void PropertyChangeHandle(object sender, AllPassEventArgs e);

		public enum AllPassEvent
		{
			ActiveBandChanged,	// change ActiveBandIndex
			CenterFreqChanged,
			BandwidthChanged,
			MovingEnded,
		}
		
		public class AllPassEventArgs : EventArgs
		{
			public AllPassEvent Event;

			public int ActiveBandIndex;
			public double CenterFreq;
			public double Bandwidth;
		}

		#region Variables

		int N;

		double[] CenterFrequency;

		double[] Bandwidth;

		public bool[] BypassBand;

		public bool ShowSingleBandCurve;

		int _ActiveBandIndex;

		#endregion

		#region Constructors

		public ControlAllPass()
		{
			Init();
		}
		void Init()
		{
			COL_STEPS = 10;
			AlgBaseVariable.COL_STEPS = 10;
			// The vertical axis spans -180 to 180.
			SetMaxMinDb(180, -180);
			CenterFrequency = new double[3];
			Bandwidth = new double[3];
		}

		#endregion
		/// <summary>
		/// The arrays are kept by reference, so dragging writes back into the caller's arrays. N
		/// comes from centerFreq, and the other two arrays need at least as many entries.
		/// </summary>
		public void SetGraphPara(double[] centerFreq, double[] bandwidth, bool[] bypassBands)
		{
			CenterFrequency = centerFreq;
			Bandwidth = bandwidth;
			BypassBand = bypassBands;

			N = CenterFrequency.Length;
			CreateCurvesAndPoints();
		}
		public void CreateCurvesAndPoints()
		{
			// The curve count is fixed on the first call, so ShowSingleBandCurve must be set
			// before it.
			if (Curves == null)
			{
				if (ShowSingleBandCurve)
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

			double[] db = AlgAllPass.Calculate(CenterFrequency, Bandwidth, BypassBand, BypassAll);

			// Two points per band straddle the centre; for example, 1000 Hz gives 999.9 and
			// 1000.1.
			double[] f = new double[CenterFrequency.Length * 2];
			for (int i = 0; i < CenterFrequency.Length; i++)
			{
				f[i * 2] = CenterFrequency[i] * 0.9999;
				f[i * 2 + 1] = CenterFrequency[i] * 1.0001;
			}

			Curves[0].Points = FreqDbsToPointsWithAdditional(
					f, db);

			if (ShowSingleBandCurve)
			{
				double[] fi = new double[] { CenterFrequency[ActiveBandIndex] };
				db = AlgAllPass.CalculateCurve(
					CenterFrequency[ActiveBandIndex],
					Bandwidth[ActiveBandIndex],
					fi);

				f = new double[2];
				f[0] = CenterFrequency[ActiveBandIndex] * 0.9999;
				f[1] = CenterFrequency[ActiveBandIndex] * 1.0001;
				Curves[1].Points = FreqDbsToPointsWithAdditional(
						f, db);
			}

			// Drag points are reused while the band count stays the same, so they keep their
			// active state.
			if (DragPoints == null || DragPoints.Length != N)
			{
				DragPoints = new FreqDragPoint[N];
				for (int i = 0; i < N; i++)
					DragPoints[i] = new FreqDragPoint(false, true);
			}

			for (int i = 0; i < N; i++)
			{
				DragPoints[i].Location = FreqDbToXY(CenterFrequency[i], 0);

				// Bandwidth is in octaves, split evenly around the centre: 2 octaves at 1000 Hz
				// puts the edges at 500 and 2000 Hz.
				double multi = Math.Pow(2d, Bandwidth[i] / 2d);

				float x = FreqToX(CenterFrequency[i] / multi);

				DragPoints[i].LeftBwLocation = new PointF(
					x, DragPoints[i].Location.Y);

				x = FreqToX(CenterFrequency[i] * multi);

				DragPoints[i].RightBwLocation = new PointF(
						x, DragPoints[i].Location.Y);
			}
		}
		public int ActiveBandIndex
		{
			get
			{
				return _ActiveBandIndex;
			}
			// There is no range check; an index outside 0..N-1 leaves every band deactivated.
			set
			{
				_ActiveBandIndex = value;
				for (int i = 0; i < N; i++)
				{
					if (_ActiveBandIndex == i)
					{
						if (ShowSingleBandCurve)
						{
							double[] fi = new double[] { CenterFrequency[i] };

							double[] db = AlgAllPass.CalculateCurve(
								CenterFrequency[i],
								Bandwidth[i],
								fi);

							Curves[1].Points = FreqDbsToPointsWithAdditional(
									fi, db);
						}

						DragPoints[i].Activate();
					}
					else
						DragPoints[i].Deactivate();
				}
				Invalidate();
			}
		}
		protected override void OnMouseDownDragPoint(FreqDragPoint dragPoint)
		{
			int ind = Array.IndexOf(DragPoints, dragPoint);
			if (ind < 0) return;
			if (ActiveBandIndex != ind)
			{
				ActiveBandIndex = ind;
				if (AllPassPropertyChanged != null)
				{
					AllPassEventArgs e = new AllPassEventArgs();
					e.Event = AllPassEvent.ActiveBandChanged;
					e.ActiveBandIndex = ActiveBandIndex;
					AllPassPropertyChanged(this, e);
				}
			}
		}
		protected override void OnMovingDragPoint(FreqDragPoint p)
		{
			int ind = Array.IndexOf(DragPoints, p);
			if (ind < 0) return;

			// Rounded to two decimals; the event reports the rounded value.
			CenterFrequency[ind] = Math.Round(
					XToFreq(p.Location.X), 2);

			CreateCurvesAndPoints();
			Invalidate();

			if (AllPassPropertyChanged != null)
			{
				AllPassEventArgs e = new AllPassEventArgs();

				e.Event = AllPassEvent.CenterFreqChanged;
				e.ActiveBandIndex = ActiveBandIndex;
				e.CenterFreq = CenterFrequency[ind];

				AllPassPropertyChanged(this, e);
			}
		}
		protected override void OnMovingBwPoint(FreqDragPoint p)
		{
			int ind = Array.IndexOf(DragPoints, p);
			if (ind < 0) return;

			Bandwidth[ind] = Math.Round(p.Bandwidth, 2);

			CreateCurvesAndPoints();
			Invalidate();

			if (AllPassPropertyChanged != null)
			{
				AllPassEventArgs e = new AllPassEventArgs();

				e.Event = AllPassEvent.BandwidthChanged;
				e.ActiveBandIndex = ind;
				e.Bandwidth = Bandwidth[ind];

				AllPassPropertyChanged(this, e);
			}
		}
		/// <summary>
		/// Reports only the band index, with no frequency or bandwidth.
		/// </summary>
		protected override void OnMovingEnded(FreqDragPoint p)
		{
			int ind = Array.IndexOf(DragPoints, p);
			if (ind < 0) return;

			if (AllPassPropertyChanged != null)
			{
				AllPassEventArgs e = new AllPassEventArgs();

				e.Event = AllPassEvent.MovingEnded;
				e.ActiveBandIndex = ActiveBandIndex;

				AllPassPropertyChanged(this, e);
			}
		}

	}

}
