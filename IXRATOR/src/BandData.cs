#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Settings of one equalizer band. Bypass keeps the values but switches the band off.
    /// </summary>
    public class BandData
    {
        public double CenterFreq;
        public double Gain;
        public double Bandwidth;
        public bool Bypass;

        public BandData(double freq, double gain, double bandwidth,bool bypass)
        {
            CenterFreq = freq;
            Gain = gain;
            Bandwidth = bandwidth;
            Bypass = bypass;
        }

        /// <summary>
        /// Decimal inputs, as from numeric editors, are converted to double when stored.
        /// </summary>
        public BandData(decimal freq, decimal gain, decimal bandwidth, bool bypass)
        {
            CenterFreq = decimal.ToDouble(freq);
            Gain = decimal.ToDouble(gain);
            Bandwidth = decimal.ToDouble(bandwidth);
            Bypass = bypass;
        }
    }
}
