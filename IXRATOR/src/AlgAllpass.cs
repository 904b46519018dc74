using System;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// 全通算法
    /// </summary>
    public class AlgAllPass : AlgBaseVariable
    {
        /// <summary>
        /// Sums the phase of every active band, then wraps each total into [-180, 180] degrees. The
        /// result has XPoints grid points plus two points bracketing each center frequency.
        /// </summary>
        public static double[] Calculate(double[] centerFreqs, double[] bandwidths, bool[] bypass, bool bypassAll)
        {
            // Each center frequency adds a pair of points just below and just above it, so the
            // array holds XPoints + 2 * n entries. XPoints is 0 unless COL_STEPS has been assigned
            // first.
            int starts = XPoints + 2 * centerFreqs.Length;
            double[] items = new double[starts];
            for (int ci = 0; ci < centerFreqs.Length; ci++)
            {
                if (bypassAll || bypass[ci])
                    continue;
                double[] hs = CalculateCurve(centerFreqs[ci], bandwidths[ci], centerFreqs);

                for (int j = 0; j < starts; j++)
                    items[j] += hs[j];
            }

            for (int i = 0; i < starts; i++)
            {
                // The % operator keeps the sign, so a sum of -500 becomes -140 and a sum of 500
                // becomes 140. The checks below then fold any value still beyond ±180.
                items[i] %= 360;
                if (items[i] < -180)
                    items[i] += 360;
                else if (items[i] > 180)
                    items[i] -= 360;
            }
            return items;
        }

        public static double[] CalculateCurve(double centerFreq, double bandwidth, double[] additionalFreqs)
        {
            double[] items = new double[XPoints + 2 * additionalFreqs.Length];
            // t1 is not used below; the band edges come from t and t2.
            double t1 = P2(bandwidth / 2) / (P2(bandwidth) - 1);
            // The lower band edge is centerFreq / sqrt(2^bw) and the upper edge is centerFreq *
            // sqrt(2^bw). For 1 kHz and bw = 1 that gives about 707 and 1414 Hz.
            double t2 = centerFreq / P(P2(bandwidth), 0.5);
            double t = centerFreq * P(P2(bandwidth), 0.5);
            // The upper edge is clamped to Nyquist, because tan(PI*f/fs) diverges as f nears fs/2.
            t = Math.Min(t, fs / 2);

            double meTa = t - t2;
            double one = (1.0 - Math.Tan(PI * meTa / fs)) / (Math.Tan(PI * meTa / fs) + 1);
            double two = -Math.Cos(2 * PI * centerFreq / fs);

            for (int j = 0; j < XPoints; j++)
            {
                items[j] = CalculatePoint(F[j], one, two);
            }

            for (int i = 0; i < additionalFreqs.Length; i++)
            {
                // Points at ±0.01% around each center frequency capture the steep phase transition
                // there, which the grid could step across.
                items[XPoints + i * 2] = CalculatePoint(additionalFreqs[i] * 0.9999, one, two);
                items[XPoints + i * 2 + 1] = CalculatePoint(additionalFreqs[i] * 1.0001, one, two);
            }

            return items;
        }

        public static double CalculatePoint(double freq, double c, double d)
        {
            double t2 = (double)(freq / fs) * 2 * PI;
            // Phase of the numerator minus phase of the denominator of the second-order all-pass,
            // written as angles of polynomials in e^{-jw}.
            double ttt = Math.Atan2(-(d * (1 + c) * Math.Sin(t2) + Math.Sin(2 * t2)), (c + d * (1 + c) * Math.Cos(t2) + Math.Cos(2 * t2)));
            double ttt1 = Math.Atan2(-(d * (1 + c) * Math.Sin(t2) + c * Math.Sin(2 * t2)), (1 + d * (1 + c) * Math.Cos(t2) + c * Math.Cos(2 * t2)));

            double result = (ttt - ttt1) * 180 / PI;
            if (result < -180)
                result += 360;

            if (result > 180)
                result -= 360;

            return result;
        }
    }
}
