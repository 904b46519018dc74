/*
 * Computes the dB magnitude response of one shelving biquad at the 321 values of F; highPass
 * chooses between a high shelf and a low shelf. It builds the coefficients, normalizes them by
 * a[0] and evaluates the transfer function inline, in the same way AlgEqualizer.CalcPoint does.
 */
using System;
using System.Numerics;

namespace IXRATOR
{
    public class AlgShelf : AlgBase
    {
        static public double[] Calculate(bool highPass, double cutoffFreq, double gain)
        {
            double[] Hz = new double[321];

            // This local fs of 48000 is the rate used for w0 and for every evaluated point in this
            // method.
            double fs = 48000;
            double f0 = cutoffFreq;
            double dGain = gain;

            // Q is fixed, so the shelf slope does not depend on any argument.
            double Q = 0.7071;
            double A = P10(dGain / 40);
            double w0 = 2 * PI * f0 / fs;

            double alpha = Math.Sin(w0) / (2 * Q);

            double[] b = new double[3], a = new double[3];

            // The two branches differ only in the signs of the (A - 1) cosine terms and of b[1]
            // and a[1]. True gives the high-shelf form and false gives the low-shelf form.
            if (highPass)
            {
                b[0] = A * (A + 1 + (A - 1) * Math.Cos(w0) + (2 * P(A, 0.5)) * alpha);
                b[1] = -2 * A * ((A - 1) + (A + 1) * Math.Cos(w0));
                b[2] = A * (A + 1 + (A - 1) * Math.Cos(w0) - (2 * P(A, 0.5)) * alpha);
                a[0] = (A + 1) - (A - 1) * Math.Cos(w0) + (2 * P(A, 0.5)) * alpha;
                a[1] = 2 * ((A - 1) - (A + 1) * Math.Cos(w0));
                a[2] = (A + 1) - (A - 1) * Math.Cos(w0) - (2 * P(A, 0.5)) * alpha;
            }
            else
            {
                b[0] = A * (A + 1 - (A - 1) * Math.Cos(w0) + (2 * P(A, 0.5)) * alpha);
                b[1] = 2 * A * ((A - 1) - (A + 1) * Math.Cos(w0));
                b[2] = A * (A + 1 - (A - 1) * Math.Cos(w0) - (2 * P(A, 0.5)) * alpha);
                a[0] = (A + 1) + (A - 1) * Math.Cos(w0) + (2 * P(A, 0.5)) * alpha;
                a[1] = -2 * ((A - 1) + (A + 1) * Math.Cos(w0));
                a[2] = (A + 1) + (A - 1) * Math.Cos(w0) - (2 * P(A, 0.5)) * alpha;
            }

            b[0] = b[0] / a[0];
            b[1] = b[1] / a[0];
            b[2] = b[2] / a[0];
            a[1] = a[1] / a[0];
            a[2] = a[2] / a[0];

            for (int i = 0; i <= 320; i++)
            {
                double fi = F[i];
                Complex ep1 = exp(-2 * PI * fi / fs);
                Complex ep2 = exp(-4 * PI * fi / fs);
                Complex p = (b[0] + b[1] * ep1 + b[2] * ep2) / (1 + a[1] * ep1 + a[2] * ep2);
                Hz[i] = 20 * Math.Log10(Complex.Abs(p));
            }

            return Hz;
        }

    }
}
