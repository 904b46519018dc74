using System;
using System.Numerics;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    #region 有标定的标准曲线
    /// <summary>
    /// 算法基类
    /// </summary>
    public class AlgBase
    {
        #region members
        /// <summary>
        /// 频点数量
        /// </summary>
        protected static int COL_STEPS = 10;
        /// <summary>
        /// 32 intervals between the 33 Grids values, with 10 steps each, plus the final 24 kHz
        /// point gives 321.
        /// </summary>
        protected static int XPoints = 32 * 10 + 1;

        private static double[] _F = null;
        /// <summary>
        /// 标定频点列表
        /// </summary>
        protected static double[] F
        {
            get
            {
                if (_F == null)
                    Init();
                return _F;
            }
        }
        private static double[] Grids = new double[33] { 16, 20, 25, 31.5, 40, 50, 63, 80, 100, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600, 2000, 2500, 3150, 4000, 5000, 6300, 8000, 10000, 12500, 16000, 20000, 24000 };
        /// <summary>
        /// 创建频点列表
        /// </summary>
        protected static void Init()
        {
            _F = new double[XPoints];
            for (int i = 0; i < 32; i++)
            {
                // Geometric step, so each interval is split evenly on a log scale. From 1000 to
                // 1250 each step is about 1.0226 times the last.
                var multiple = Math.Pow(Grids[i + 1] / Grids[i], 1.0 / COL_STEPS);
                _F[i * COL_STEPS] = Grids[i];
                for (int j = 0; j < COL_STEPS - 1; j++)
                    _F[i * COL_STEPS + j + 1] = _F[i * COL_STEPS + j] * multiple;
            }
            // The last point is set exactly rather than by repeated multiplication, so rounding
            // drift cannot move the 24 kHz endpoint.
            _F[XPoints - 1] = Grids[32];
        }
        protected static double fs = 48000;
        protected static double PI = Math.PI;
        #endregion
        protected static double P(double x, double y)
        {
            return Math.Pow(x, y);
        }
        /// <summary>
        /// 10的y次方
        /// </summary>
        /// <param name="y">指数</param>
        /// <returns></returns>
        protected static double P10(double y)
        {
            return Math.Pow(10, y);
        }
        /// <summary>
        /// 欧拉变换((e^i)^arg)
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        protected static Complex exp(double arg)
        {
            return new Complex(Math.Cos(arg), Math.Sin(arg));
        }
    }
    #endregion

    /// <summary>
    /// 有标定的标准曲线
    /// </summary>
    public class AlgBaseVariable
    {
        /// <summary>
        /// 采样率
        /// </summary>
        public static double fs = 48000;
        private static int _COL_STEPS = 10;
        /// <summary>
        /// 频点数量
        /// </summary>
        public static int COL_STEPS
        {
            get { return _COL_STEPS; }
            set
            {
                _COL_STEPS = value;
                // _XPoints is updated by this setter and starts from the default COL_STEPS.
                // _F is cleared here, so the next read of F rebuilds it with the new length.
                _XPoints = 32 * _COL_STEPS + 1;
                _F = null;
            }
        }
        private static int _XPoints = 32 * _COL_STEPS + 1;
        /// <summary>
        /// 频点数量
        /// </summary>
        protected static int XPoints
        {
            get { return _XPoints; }
        }
        private static double[] _F = null;
        /// <summary>
        /// 标定频点列表
        /// </summary>
        protected static double[] F
        {
            get
            {
                if (_F == null)
                    Init();
                return _F;
            }
        }

        private static double[] Grids = new double[33] { 16, 20, 25, 31.5, 40, 50, 63, 80, 100, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600, 2000, 2500, 3150, 4000, 5000, 6300, 8000, 10000, 12500, 16000, 20000, 24000 };
        /// <summary>
        /// 创建频点列表
        /// </summary>
        protected static void Init()
        {
            // The grid is built at the first read of F after COL_STEPS was last set, with its
            // value at that time.
            _F = new double[XPoints];
            for (int i = 0; i < 32; i++)
            {
                var multiple = Math.Pow(Grids[i + 1] / Grids[i], 1.0 / COL_STEPS);
                _F[i * COL_STEPS] = Grids[i];
                for (int j = 0; j < COL_STEPS - 1; j++)
                {
                    _F[i * COL_STEPS + j + 1] = _F[i * COL_STEPS + j] * multiple;
                }
            }
            _F[XPoints - 1] = Grids[32];
        }
        /// <summary>
        /// PI
        /// </summary>
        protected static double PI = 3.14159265358979323846;
        protected static double P(double x, double y)
        {
            return Math.Pow(x, y);
        }
        protected static double P2(double y)
        {
            return Math.Pow(2, y);
        }
    }
}
