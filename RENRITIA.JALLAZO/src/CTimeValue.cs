/*
 * Pairs a timestamp with a float reading, both set through the constructor.
 */
using System;

namespace RENRITIA.JALLAZO
{
    public class CTimeValue
    {
        public DateTime Time;
        public float Value;

        public CTimeValue(DateTime time, float value)
        {
            Time = time;
            Value = value;
        }
    }
}
