using System;
using System.Numerics;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// 倍频程算法
    /// </summary>
    public class AlgOctave : AlgBase
    {
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="centerFreqs">中心频率列表</param>
        /// <param name="gains">增益列表</param>
        /// <param name="bandwidth">带宽（Oct）</param>
        /// <param name="bypass">每段是否bypass</param>
        /// <param name="bypassAll">dsp是否bypass</param>
        /// <returns></returns>
        public static double[] Calculate(double[] centerFreqs, double[] gains, double bandwidth, bool[] bypass, bool bypassAll)
        {
            // Only grid points are computed. Bypass gives a flat 0 dB curve.
            double[] items = new double[321];
            if (bypassAll)
                return items;
            double fs = 48000;
            double bw = bandwidth;

            // Q from bandwidth in octaves. For 1 octave, Q = sqrt(2) / (2 - 1), about 1.414.
            double Q = P(2, bw / 2.0) / (P(2, bw) - 1);
            double[] b = new double[3];
            double[] a = new double[3];

            for (int j = 0; j < centerFreqs.Length; j++)
            {
                if (bypass[j])
                    continue;
                double fp = centerFreqs[j];
                double g = gains[j];

                // Amplitude of half the gain in dB, as in the peaking-EQ form: b uses alp*A, a
                // uses alp/A.
                var A = P10(g / 40.0);

                double w0 = 2 * PI * fp / fs;

                var alp = Math.Sin(w0) / (2 * Q);

                b[0] = 1 + alp * A;
                b[1] = -2 * Math.Cos(w0);
                b[2] = 1 - alp * A;
                a[0] = 1 + alp / A;
                a[1] = -2 * Math.Cos(w0);
                a[2] = 1 - alp / A;

                // Normalize so that a[0] = 1, which the evaluation below assumes.
                b[0] /= a[0];
                b[1] /= a[0];
                b[2] /= a[0];

                a[1] /= a[0];
                a[2] /= a[0];

                for (int i = 0; i <= 320; i++)
                {
                    double fi = F[i];
                    Complex z1 = exp(-2.0 * PI * fi / fs);
                    Complex z2 = exp(-4.0 * PI * fi / fs);
                    Complex amp = ((Complex)b[0] + Complex.Multiply((Complex)b[1], z1) + Complex.Multiply((Complex)b[2], z2)) / ((Complex)1.0 + Complex.Multiply((Complex)a[1], z1) + Complex.Multiply((Complex)a[2], z2));

                    // Bands are cascaded, so dB values add.
                    items[i] += 20 * Math.Log10(Complex.Abs(amp));
                }
            }
            return items;
        }
    }
}
