/*
 * Computes the summed decibel response of a multi-band equalizer. Calculate asks Calculate1Band
 * for each band's curve and adds the curves point by point. Calculate1Band builds three numerator
 * and three denominator coefficients for one band. It evaluates them through CalcPoint at F[0] to
 * F[320] and at one extra point per entry of additionalFreqs. Adding dB values equals multiplying
 * the bands' linear gains.
 */
using System;
using System.Numerics;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
{
    public class AlgEqualizer : AlgBase
    {
        /// <summary>
        /// 总计算
        /// </summary>
        /// <param name="centerFreqs"></param>
        /// <param name="gains"></param>
        /// <param name="bandwidths"></param>
        /// <param name="bypass"></param>
        /// <param name="bypassAll"></param>
        /// <returns></returns>
        public static double[] Calculate(double[] centerFreqs, double[] gains, double[] bandwidths, bool[] bypass, bool bypassAll)
        {
            // Entries 0 to 320 hold the response at F[0] to F[320], and entry 321 + i holds the
            // response at centerFreqs[i], because each band also gets every center frequency as an
            // extra point. gains, bandwidths and bypass must be at least as long as centerFreqs.
            // Empty input yields 321 zeros.
            int arrayLength = 321 + centerFreqs.Length;
            double[] t = new double[arrayLength];

            for (int i = 0; i < centerFreqs.Length; i++)
            {
                double[] p = Calculate1Band(centerFreqs[i], gains[i], bandwidths[i], bypass[i], bypassAll, centerFreqs);

                // Summing in dB means two bands that each give +3 dB at a point give +6 dB there.
                for (int j = 0; j < arrayLength; j++)
                    t[j] += p[j];
            }


            return t;
        }





        /// <summary>
        /// 计算单个
        /// </summary>
        /// <param name="centerFreq"></param>
        /// <param name="gain"></param>
        /// <param name="bandwidth"></param>
        /// <param name="bypass"></param>
        /// <param name="bypassAll"></param>
        /// <returns></returns>
        public static double[] Calculate1Band(double centerFreq, double gain, double bandwidth, bool bypass, bool bypassAll, double[] additionalFreqs)
        {
            double[] point = new double[321 + additionalFreqs.Length];

            // A bypassed band returns all zeros, which adds 0 dB and leaves the sum unchanged.
            if (bypass || bypassAll)
                return point;

            /*------------
                * 公式21
                -------------*/
            double Fc = centerFreq;
            double GaindB = gain;
            double dFB = bandwidth;
            double Q = P(2, dFB / 2) / (P(2, dFB) - 1);
            double dBG = P10(GaindB / 40);

            double w = 2 * PI * Fc / fs;
            double alf = Math.Sin(w) / (2 * Q);
            double[] a = new double[3];
            double[] b = new double[3];
            a[0] = 1 + alf * dBG;
            a[1] = -2 * Math.Cos(w);
            a[2] = 1 - alf * dBG;
            b[0] = 1 + alf / dBG;
            b[1] = -2 * Math.Cos(w);
            b[2] = 1 - alf / dBG;

            /*------------
             * 系数归一化
             -------------*/
            a[0] /= b[0];
            a[1] /= b[0];
            a[2] /= b[0];
            b[1] /= b[0];
            b[2] /= b[0];

            for (int j = 0; j <= 320; j++)
            {
                // b and a land in CalcPoint's a and b parameters in swapped order, so the a array
                // built from alf * dBG forms the numerator and the normalized b forms the
                // denominator.
                point[j] = CalcPoint(F[j], b, a);
            }

            for (int i = 0; i < additionalFreqs.Length; i++)
            {
                point[321 + i] = CalcPoint(additionalFreqs[i], b, a);
            }

            return point;
        }

        private static double CalcPoint(double fi, double[] a, double[] b)
        {
            Complex x = exp(-2 * PI * fi / fs);
            Complex x2 = exp(-4 * PI * fi / fs);

            Complex y = ((Complex)b[0] + Complex.Multiply((Complex)b[1], x) + Complex.Multiply((Complex)b[2], x2)) / ((Complex)1 + Complex.Multiply((Complex)a[1], x) + Complex.Multiply((Complex)a[2], x2));
            return 20 * Math.Log10(Complex.Abs(y));
        }

        

    }
}
