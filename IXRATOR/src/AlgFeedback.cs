using System;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// 反馈抑制算法
    /// </summary>
    public class AlgFeedback : AlgBase
    {
        /// <summary>
        /// 求曲线
        /// </summary>
        /// <param name="centerFreqs">中心频率 </param>
        /// <param name="gains">增益 </param>
        /// <param name="bandwidths">带宽 </param>
        /// <param name="bypass">每段是否bypass</param>
        /// <param name="bypassAll">bypass dsp</param>
        /// <returns></returns>
        public static double[] Calculate(double[] centerFreqs, double[] gains, double[] bandwidths, bool[] bypass, bool bypassAll)
        {
            // 321 grid points followed by one point at each exact center frequency, in input
            // order.
            int starts = 321 + centerFreqs.Length;
            double[] items = new double[starts];
            for (int i1 = 0; i1 < centerFreqs.Length; i1++)
            {
                if (bypassAll || bypass[i1])
                    continue;
                // A band with 0 dB gain is flat. It is skipped because the A_2 denominator would
                // be 0 at this gain.
                if (gains[i1] == 0)
                    continue;
                double f1 = centerFreqs[i1];
                double g1 = gains[i1];
                double b1 = bandwidths[i1];
                double[] hs = Calculate1Band(centerFreqs[i1], gains[i1], bandwidths[i1], centerFreqs);

                for (int j = 0; j < starts; j++)
                    items[j] += hs[j];
            }

            return items;
        }
        /// <summary>
        /// 一段频段的结果
        /// </summary>
        /// <param name="centerFreq">中心频率</param>
        /// <param name="gain">增益</param>
        /// <param name="bandwidth">带宽</param>
        /// <param name="additionalFreqs">插值点</param>
        /// <returns></returns>
        public static double[] Calculate1Band(double centerFreq, double gain, double bandwidth, double[] additionalFreqs)
        {
            double[] items = new double[321 + additionalFreqs.Length];
            if (gain == 0)
                return items;
            double G0 = 1;
            // GB is the full gain and G is half of it in dB, taken as the bandwidth edge level.
            // For gain = -12 dB, GB = 0.251 and G = 0.501.
            double GB = P10((gain / 20));
            double G = P10(gain / 40);
            double w0 = 2 * Math.PI * centerFreq;
            double DW = w0 * bandwidth;
            // Analog peaking-filter coefficients where DW is the bandwidth in rad/s, taken as a
            // fraction of w0.
            double A_2 = DW * DW * (G * G - G0 * G0) / (GB * GB - G * G);
            double B_2 = GB * GB * A_2;
            for (int i = 0; i <= 320; i++)
            {
                items[i] = CalcPoint(F[i], G0, w0, A_2, B_2);
            }
            for (int i = 0; i < additionalFreqs.Length; i++)
            {
                items[321 + i] = CalcPoint(additionalFreqs[i], G0, w0, A_2, B_2);
            }
            return items;
        }
        private static double CalcPoint(double fi, double G0, double w0, double A_2, double B_2)
        {
            double w = 2 * Math.PI * fi;
            // |H|^2, so 10*log10 gives dB. At w = w0 this reduces to B_2/A_2 = GB^2, which is the
            // set gain.
            double H2 = Math.Abs((G0 * G0 * Math.Pow(w * w - w0 * w0, 2) + B_2 * w * w) / (Math.Pow(w * w - w0 * w0, 2) + A_2 * w * w));
            return 10 * Math.Log10(H2);
        }
    }
}
