/*
 * Computes the decibel response of a single low- or high-shelf filter at F[0] to F[320]. Calculate
 * fixes Q at 0.7071 and derives three numerator coefficients into a and three denominator
 * coefficients into b. It scales them by b[0], then evaluates their ratio at each point as 20
 * log10 of its magnitude.
 */
using System;
using RENRITIA.Utils;
using System.Numerics;

namespace RENRITIA.JALLAZO
{
    public class AlgShelf : AlgBase
    {
        //low shelf滤波器：
        //H(z)＝((b0+b1z－1+b2z－2)/(a0+a1z－1+a2z－2))(z=ej*2π*fi/fs)
        //a1=-2(g-1-(g+1)cosi)
        //a2=g+1+(g-1)cosi-2g^0.5alpha
        //b0=g(g+1-(g-1)cosi+2g^0.5alpha)
        //b1=2g(g-1-(g+1)cosi)
        //b2=g(g+1-(g-1)cosi-2g^0.5alpha)
        //g=10^(gain/40)
        //i=2π*fc/fs
        //alpha=sini/2Q
        //20lg|H(z)|=10lgg^2(B,z)

        //high shelf滤波器：
        //H(z)=((b0+b1z－1+b2z－2)/(a0+a1z－1+a2z－2))(z=ej*2π*fi/fs)
        //   a1=-2(g-1+(g+1)cosi)
        //   a2=g+1-(g-1)cosi-2g^0.5alpha
        //   b0=g(g+1+(g-1)cosi+2g^0.5alpha)
        //   b1=-2g(g-1+(g+1)cosi)
        //   b2=g(g+1+(g-1)cosi-2g^0.5alpha)

        /// <summary>
        /// 计算傅里叶响应
        /// </summary>
        /// <param name="highPass"></param>
        /// <param name="cutoffFreq"></param>
        /// <param name="gain"></param>
        /// <returns></returns>
        public static double[] Calculate(bool highPass, double cutoffFreq, double gain)
        {
            double[] point = new double[321];

            // This local value hides the inherited fs used by AlgEqualizer, so shelf curves use
            // 48000 both for w and for the per-point terms in the loop.
            double fs = 48000;
            double fc = cutoffFreq;
            double gaindB = gain;
            double Q = 0.7071;

            double dBG = P10(gaindB / 40);
            double w = 2 * PI * fc / fs;
            double alf = Math.Sin(w) / (2 * Q);

            double[] a = new double[3];
            double[] b = new double[3];

            // highPass selects the set whose numerator follows the high-shelf formulas above,
            // otherwise the low-shelf set is used. Both branches use the same terms and differ
            // only in their signs.
            if (highPass)
            {
                a[0] = dBG * (dBG + 1 + (dBG - 1) * Math.Cos(w) + 2 * P(dBG, 0.5) * alf);
                a[1] = -2 * dBG * (dBG - 1 + (dBG + 1) * Math.Cos(w));
                a[2] = dBG * (dBG + 1 + (dBG - 1) * Math.Cos(w) - 2 * P(dBG, 0.5) * alf);
                b[0] = dBG + 1 - (dBG - 1) * Math.Cos(w) + 2 * P(dBG, 0.5) * alf;
                b[1] = 2 * (dBG - 1 - (dBG + 1) * Math.Cos(w));
                b[2] = dBG + 1 - (dBG - 1) * Math.Cos(w) - 2 * P(dBG, 0.5) * alf;
            }
            else
            {
                a[0] = dBG * (dBG + 1 - (dBG - 1) * Math.Cos(w) + 2 * P(dBG, 0.5) * alf);
                a[1] = 2 * dBG * (dBG - 1 - (dBG + 1) * Math.Cos(w));
                a[2] = dBG * (dBG + 1 - (dBG - 1) * Math.Cos(w) - 2 * P(dBG, 0.5) * alf);
                b[0] = dBG + 1 + (dBG - 1) * Math.Cos(w) + 2 * P(dBG, 0.5) * alf;
                b[1] = -2 * (dBG - 1 + (dBG + 1) * Math.Cos(w));
                b[2] = dBG + 1 + (dBG - 1) * Math.Cos(w) - 2 * P(dBG, 0.5) * alf;
            }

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
                double fi = F[j];
                Complex x = AlgBase.exp(-2 * PI * fi / fs);
                Complex x2 = AlgBase.exp(-4 * PI * fi / fs);
                // Numerator from a and denominator from b, matching the array names, unlike
                // AlgEqualizer, where the arrays reach CalcPoint in swapped order.
                Complex y = ((Complex)a[0] + Complex.Multiply((Complex)a[1], x) + Complex.Multiply((Complex)a[2], x2)) / ((Complex)1 + Complex.Multiply((Complex)b[1], x) + Complex.Multiply((Complex)b[2], x2));
                // Equal numerator and denominator magnitudes give 0 dB, and a larger numerator
                // gives a positive value.
                point[j] = 20 * Math.Log10(Complex.Abs(y));
            }
            return point;
        }
    }
}
