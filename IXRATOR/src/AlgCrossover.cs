using System;
using System.Numerics;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// 分频算法
    /// </summary>
    public class AlgCrossover : AlgBase
    {
        /// <summary>
        /// 计算分频器曲线
        /// </summary>
        /// <param name="highPass1">true为高通 false为低通</param>
        /// <param name="cutoffFreq1">分频点</param>
        /// <param name="isLR1">true为LR false为BW</param>
        /// <param name="orders1">阶数</param>
        /// <param name="highPass2"></param>
        /// <param name="cutoffFreq2"></param>
        /// <param name="isLR2"></param>
        /// <param name="orders2"></param>
        /// <returns></returns>
        public static double[] Calculate(bool highPass1, double cutoffFreq1, bool isLR1, int orders1,
            bool highPass2, double cutoffFreq2, bool isLR2, int orders2)
        {
            // The two halves are summed in dB, which multiplies their magnitudes. This is how a
            // band-pass is formed from a high-pass and a low-pass.
            double[] highDbs = Calculate(highPass1, cutoffFreq1, isLR1, orders1);
            double[] lowDbs = Calculate(highPass2, cutoffFreq2, isLR2, orders2);

            for (int i = 0; i < highDbs.Length; i++)
            {
                highDbs[i] += lowDbs[i];
            }
            return highDbs;
        }
        /// <summary>
        /// 计算分频器曲线
        /// </summary>
        /// <param name="highPass">true为高通 false为低通</param>
        /// <param name="cutoffFreq">截止频率</param>
        /// <param name="isLR">true为LR false为BW</param>
        /// <param name="orders">阶数</param>
        /// <returns></returns>
        public static double[] Calculate(bool highPass, double cutoffFreq, bool isLR, int orders)
        {
            // Fixed to the 321-point grid of AlgBase, which does not follow
            // AlgBaseVariable.COL_STEPS.
            double[] result = new double[321];
            for (int i = 0; i <= 320; i++)
            {
                result[i] = CalculateOne(F[i], highPass, cutoffFreq, isLR, orders);
            }
            return result;
        }
        /// <summary>
        /// 计算分频器曲线上单个点
        /// </summary>
        /// <param name="fi">频率点</param>
        /// <param name="highPass">高通还是低通</param>
        /// <param name="fc">截止频率</param>
        /// <param name="isLR">LR还是BW</param>
        /// <param name="order">阶数</param>
        /// <returns></returns>
        public static double CalculateOne(double fi, bool highPass, double fc, bool isLR, int order)
        {
            // Room for at most four biquads. With LR, order is a dB/oct slope divided by 6, so 2,
            // 4 and 8 are the expected values.
            double[][] b_c = new double[4][], a_c = new double[4][];
            int n = 0;
            double result;
            if (isLR)
            {
                // LR order 2 is one biquad with Q = 0.5, which is the 2*WC term in place of
                // sqrt(2)*WC.
                if (order == 2)
                {
                    double WC = Math.Tan(PI * fc / fs);
                    double K2 = 1.0 / (1.0 + 2.0 * WC + WC * WC);
                    n = 1;
                    b_c[0] = new double[3];
                    a_c[0] = new double[3];
                    if (highPass)
                    {
                        b_c[0][0] = K2;
                        b_c[0][1] = -2.0 * K2;
                        b_c[0][2] = K2;
                    }
                    else
                    {
                        b_c[0][0] = WC * WC * K2;
                        b_c[0][1] = 2.0 * WC * WC * K2;
                        b_c[0][2] = WC * WC * K2;
                    }
                    a_c[0][0] = 1.0;
                    a_c[0][1] = 2.0 * (WC * WC - 1.0) * K2;
                    a_c[0][2] = (1.0 - 2.0 * WC + WC * WC) * K2;
                }
                else if (order == 4)
                {
                    n = 2;
                    // LR order 4 is a 2nd-order Butterworth biquad applied twice, which squares
                    // its response.
                    double[][][] hr = my_butter_cas(highPass, (order / 2), fc);
                    b_c[0] = hr[0][0];
                    a_c[0] = hr[1][0];
                    b_c[1] = hr[0][0];
                    a_c[1] = hr[1][0];
                }
                else
                {
                    // Any other LR order takes this branch and assumes my_butter_cas returns two
                    // sections, as it does for order 8 (4th-order Butterworth). Other orders leave
                    // b_c[1] null or cause an index error.
                    n = 4;
                    double[][][] hr = my_butter_cas(highPass, (order / 2), fc);
                    b_c[0] = hr[0][0];
                    a_c[0] = hr[1][0];
                    b_c[1] = hr[0][1];
                    a_c[1] = hr[1][1];
                    b_c[2] = hr[0][0];
                    a_c[2] = hr[1][0];
                    b_c[3] = hr[0][1];
                    a_c[3] = hr[1][1];
                }
            }
            else
            {
                double[][][] hr = my_butter_cas(highPass, order, fc);
                b_c = hr[0];
                a_c = hr[1];
                // One biquad per pair of poles, plus a first-order section when the order is odd.
                // Order 3 gives 2 sections.
                n = (order + 1) / 2;
            }
            result = CalcMultiple(b_c, a_c, n, fi);
            // Deep stopband values are floored at -100 dB, which also keeps log10(0) = -infinity
            // off the graph.
            if (result < -100)
                result = -100;
            return result;
        }
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="b_c">my_butter_cas返回的分子系数</param>
        /// <param name="a_c"></param>
        /// <param name="n">计算几阶</param>
        /// <param name="fi">频率点</param>
        /// <returns></returns>
        private static double CalcMultiple(double[][] b_c, double[][] a_c, int n, double fi)
        {
            Complex amp = 1.0;
            // z^-1 and z^-2 on the unit circle at frequency fi.
            Complex z1 = exp(-2.0 * PI * fi / fs);
            Complex z2 = exp(-4.0 * PI * fi / fs);
            for (int j = 0; j < n; j++)
            {
                Complex temp = CalcHz(b_c[j], a_c[j], z1, z2);
                amp = Complex.Multiply(amp, temp);
            }
            return CalcMag(amp);
        }
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="b"></param>
        /// <param name="a"></param>
        /// <param name="z1"></param>
        /// <param name="z2"></param>
        /// <returns></returns>
        private static Complex CalcHz(double[] b, double[] a, Complex z1, Complex z2)
        {
            Complex amp = 1.0;
            // Biquad transfer function with a[0] normalized to 1. First-order sections use zero
            // b[2] and a[2].
            amp = ((Complex)b[0] + Complex.Multiply((Complex)b[1], z1) + Complex.Multiply((Complex)b[2], z2)) / ((Complex)1.0 + Complex.Multiply((Complex)a[1], z1) + Complex.Multiply((Complex)a[2], z2));
            return amp;
        }
        private static double CalcMag(Complex Amp)
        {
            double mag = 20.0 * Math.Log10(Complex.Abs(Amp));
            return mag;
        }
        /// <summary>
        /// 级联
        /// </summary>
        /// <param name="highPass"></param>
        /// <param name="filter_order"></param>
        /// <param name="fc"></param>
        /// <returns></returns>
        private static double[][][] my_butter_cas(bool highPass, int filter_order, double fc)
        {
            int SECTIONS = (filter_order + 1) / 2;
            double[][] b_c = new double[SECTIONS][];
            double[][] a_c = new double[SECTIONS][];

            // Bilinear transform prewarping, which places the analog cutoff exactly at fc after
            // discretization.
            double WC = Math.Tan(PI * fc / fs);

            if (filter_order % 2 == 1)
            {
                int NC = (filter_order - 1) / 2;
                int Nyq = filter_order;

                if (highPass)
                {
                    b_c[0] = new double[3];
                    a_c[0] = new double[3];
                    b_c[0][0] = 1.0 / (WC + 1.0);
                    b_c[0][1] = -1.0 / (WC + 1.0);
                    b_c[0][2] = 0.0;
                    a_c[0][0] = 1.0;
                    a_c[0][1] = (WC - 1.0) / (WC + 1.0);
                    a_c[0][2] = 0.0;

                    for (int j = 0; j <= NC - 1; j++)
                    {
                        b_c[1 + j] = new double[3];
                        a_c[1 + j] = new double[3];
                        // Pole angles for an odd order skip the real pole, which the first-order
                        // section above handles. For order 3, CS = cos(PI/3) = 0.5.
                        double CS = Math.Cos(PI * ((2.0 * j + 2) / (2.0 * Nyq)));
                        double K2 = 1.0 / (1.0 + 2.0 * WC * CS + WC * WC);
                        b_c[1 + j][0] = K2;
                        b_c[1 + j][1] = -2.0 * K2;
                        b_c[1 + j][2] = K2;
                        a_c[1 + j][0] = 1.0;
                        a_c[1 + j][1] = 2.0 * (WC * WC - 1.0) * K2;
                        a_c[1 + j][2] = (1.0 - 2.0 * WC * CS + WC * WC) * K2;
                    }
                }
                else
                {
                    b_c[0] = new double[3];
                    a_c[0] = new double[3];
                    b_c[0][0] = WC / (WC + 1.0);
                    b_c[0][1] = WC / (WC + 1.0);
                    b_c[0][2] = 0.0;
                    a_c[0][0] = 1.0;
                    a_c[0][1] = (WC - 1.0) / (WC + 1.0);
                    a_c[0][2] = 0.0;

                    for (int j = 0; j <= NC - 1; j++)
                    {
                        b_c[1 + j] = new double[3];
                        a_c[1 + j] = new double[3];
                        double CS = Math.Cos(PI * ((2.0 * j + 2) / (2.0 * Nyq)));
                        double K2 = 1.0 / (1.0 + 2.0 * WC * CS + WC * WC);
                        b_c[1 + j][0] = WC * WC * K2;
                        b_c[1 + j][1] = 2.0 * WC * WC * K2;
                        b_c[1 + j][2] = WC * WC * K2;
                        a_c[1 + j][0] = 1.0;
                        a_c[1 + j][1] = 2.0 * (WC * WC - 1.0) * K2;
                        a_c[1 + j][2] = (1.0 - 2.0 * WC * CS + WC * WC) * K2;
                    }
                }
            }
            else
            {
                int NC = filter_order / 2;
                int Nyq = filter_order;
                if (highPass)
                {
                    for (int j = 0; j <= NC - 1; j++)
                    {
                        b_c[j] = new double[3];
                        a_c[j] = new double[3];
                        // Pole angles for an even order are (2j+1)*PI/(2N). For order 4 these are
                        // cos(PI/8) and cos(3*PI/8).
                        double CS = Math.Cos(PI * ((2.0 * j + 1) / (2.0 * Nyq)));
                        double K2 = 1.0 / (1.0 + 2.0 * WC * CS + WC * WC);
                        b_c[j][0] = K2;
                        b_c[j][1] = -2.0 * K2;
                        b_c[j][2] = K2;
                        a_c[j][0] = 1.0;
                        a_c[j][1] = 2.0 * (WC * WC - 1.0) * K2;
                        a_c[j][2] = (1.0 - 2.0 * WC * CS + WC * WC) * K2;
                    }
                }
                else
                {
                    for (int j = 0; j <= NC - 1; j++)
                    {
                        b_c[j] = new double[3];
                        a_c[j] = new double[3];
                        double CS = Math.Cos(PI * (((2.0 * j + 1)) / (2.0 * Nyq)));
                        double K2 = 1.0 / (1.0 + 2.0 * WC * CS + WC * WC);
                        b_c[j][0] = WC * WC * K2;
                        b_c[j][1] = 2.0 * WC * WC * K2;
                        b_c[j][2] = WC * WC * K2;
                        a_c[j][0] = 1.0;
                        a_c[j][1] = 2.0 * (WC * WC - 1.0) * K2;
                        a_c[j][2] = (1.0 - 2.0 * WC * CS + WC * WC) * K2;
                    }
                }
            }
            return new double[][][] { b_c, a_c };
        }
    }
}
