using System.Drawing;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class BandPoint : BandData
    {
        // Dot Bounds for paint
        public RectangleF Bounds;       //中心点
        public RectangleF BandWidthPoint1Bounds;   //左边点1
        public RectangleF BandWidthPoint2Bounds;    //右边点2
        public PointF[] CurvePoints;    //曲线段，用几个PointF来显示
        public double[] Dbs;
        private ControlEq Parent;

        /// <summary>
        /// 曲线点的定义
        /// </summary>
        public BandPoint(ControlEq parent, double freq, double gain, double bandwidth)
            : base(freq, gain, bandwidth, false)
        {
            this.Parent = parent;
        }
        /// <summary>
        /// Parent stays null with this constructor and the decimal one; only the first constructor
        /// sets it.
        /// </summary>
        public BandPoint(double freq, double gain, double bandwidth, bool bypass)
            : base(freq, gain, bandwidth, bypass)
        {
        }
        public BandPoint(decimal freq, decimal gain, decimal bandwidth, bool bypass)
            : base(freq, gain, bandwidth, bypass)
        {
        }
        // Position (center of point)
        Point m_Location;
        public Point Location
        {
            get { return m_Location; }
            set
            {
                // Equality check skips rebuilding the hit box when the point is set to where it
                // already is; the box is rebuilt only on a real move.
                if (m_Location != value)
                {
                    m_Location = value;
                    // Hit box is an 8x8 square centred on the point, e.g. location (100,50) gives
                    // (96,46,8,8).
                    Bounds = new Rectangle(
                        m_Location.X - 4, m_Location.Y - 4, 8, 8
                    );
                }
            }
        }
        // Position (center of point)
        Point m_BandWidthPoint1Location;
        public Point BandWidthPoint1Location
        {
            get { return m_BandWidthPoint1Location; }
            set
            {
                if (m_BandWidthPoint1Location != value)
                {
                    m_BandWidthPoint1Location = value;
                    // Handle hit box is 6x6 centred on the handle, e.g. (40,20) gives (37,17,6,6),
                    // smaller than the centre dot's.
                    BandWidthPoint1Bounds = new Rectangle(
                        m_BandWidthPoint1Location.X - 3, m_BandWidthPoint1Location.Y - 3, 6, 6
                    );
                }
            }
        }
        Point m_BandWidthPoint2Location;
        public Point BandWidthPoint2Location
        {
            get { return m_BandWidthPoint2Location; }
            set
            {
                if (m_BandWidthPoint2Location != value)
                {
                    m_BandWidthPoint2Location = value;
                    // Same 6x6 centred box as the first handle, kept in step with its location.
                    BandWidthPoint2Bounds = new Rectangle(
                        m_BandWidthPoint2Location.X - 3, m_BandWidthPoint2Location.Y - 3, 6, 6
                    );
                }
            }
        }
    }
}
