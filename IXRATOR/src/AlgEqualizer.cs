/*
 * Computes the summed magnitude response, in dB, of a bank of second-order peaking filters.
 * Calculate asks Calculate1Band for each band's curve and adds the curves point by point.
 * Calculate1Band builds the biquad coefficients, normalizes them, and samples them through
 * CalcPoint at the 321 values of F and then at every band's center frequency.
 */
using System;
using System.Numerics;

namespace IXRATOR
{
    public class AlgEqualizer : AlgBase
    {
        /// <summary>
        /// gains, bandwidths and bypass must be at least as long as centerFreqs. With 3 bands the
        /// result has 324 entries: indices 0..320 follow F, and 321..323 hold the total at each
        /// center frequency. Adding dB values multiplies the bands' linear gains, and no bands at
        /// all gives 321 zeros.
        /// </summary>
        static public double[] Calculate(double[] centerFreqs, double[] gains, double[] bandwidths, bool[] bypass, bool bypassAll)
        {
            int length = 321 + centerFreqs.Length;
            double[] result = new double[length];
            for (int n = 0; n < centerFreqs.Length; n++)
            {
                double[] temp = Calculate1Band(centerFreqs[n], gains[n], bandwidths[n], bypass[n], bypassAll, centerFreqs);
                for (int i = 0; i < length; i++)
                    result[i] = result[i] + temp[i];
            }
            return result;
        }

        static public double[] Calculate1Band(double centerFreq, double gain, double bandwidth, bool bypass, bool bypassAll, double[] additionalFreqs)
        {
            double[] Hz = new double[321 + additionalFreqs.Length];
            // A bypassed band returns all zeros, which adds 0 dB to the sum.
            if (bypass | bypassAll)
            {
                return Hz;
            }
            else
            {
                double f0 = centerFreq;
                double dgain = gain;
                double fl = bandwidth;
                double Q = P(2, fl / 2) / (P(2, fl) - 1);
                double A = P10(dgain / 40);
                double w0 = 2 * PI * f0 / fs;
                double alpha = Math.Sin(w0) / (2 * Q);
                double[] b = new double[3], a = new double[3];

                b[0] = 1 + alpha * A;
                b[1] = -2 * Math.Cos(w0);
                b[2] = 1 - alpha * A;
                a[0] = 1 + alpha / A;
                a[1] = -2 * Math.Cos(w0);
                a[2] = 1 - alpha / A;

                // Dividing by a[0] makes the denominator's leading term 1, which CalcPoint
                // assumes.
                b[0] = b[0] / a[0];
                b[1] = b[1] / a[0];
                b[2] = b[2] / a[0];
                a[1] = a[1] / a[0];
                a[2] = a[2] / a[0];

                for (int i = 0; i <= 320; i++)
                {
                    Hz[i] = CalcPoint(F[i], a, b);
                }
                for (int i = 0; i < additionalFreqs.Length; i++)
                {
                    Hz[321 + i] = CalcPoint(additionalFreqs[i], a, b);
                }
                return Hz;
            }
        }

        static private double CalcPoint(double fi, double[] a, double[] b)
        {
            Complex ep1 = exp(-2 * PI * fi / fs);
            Complex ep2 = exp(-4 * PI * fi / fs);
            Complex p = (b[0] + b[1] * ep1 + b[2] * ep2) / (1 + a[1] * ep1 + a[2] * ep2);

            return 20 * Math.Log10(Complex.Abs(p));
        }
    }
}
