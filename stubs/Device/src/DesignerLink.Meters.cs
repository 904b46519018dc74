// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: the levels its status
// stream (STATUS_UPDATE) carries, as the designers' status parsers read them.
using System;

namespace Device
{
    public partial class DesignerLink
    {
        /// <summary>
        /// The DM input's peaks go out in dB; the other meters as linear amplitudes, which the
        /// designers turn into dB (a dB value there would read as silence).
        /// </summary>
        float MeterLevel(byte moduleType, int index)
        {
            double wave = Math.Sin(m_MeterPhase + index);
            return (float)(moduleType == 1 ? -30 + 20 * wave : 0.5 + 0.45 * wave);
        }
    }
}
