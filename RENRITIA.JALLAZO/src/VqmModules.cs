namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Flags: AEC_NR combines AEC and NR, and Bypass (0) means neither.
    /// </summary>
    public enum EnumAEC
    {
        AEC = 0x01,
        NR = 0x02,
        Bypass = 0x00,
        AEC_NR = 0x01|0x02,
    }

    /// <summary>
    /// Metrics for one AEC channel, identified by ChannelIndex.
    /// </summary>
    public struct AecStatus
    {
        public int ChannelIndex;

        /// <summary>
        /// SSP Input to the algorithm 
        /// </summary>
        public float Ref;

        /// <summary>
        /// SSP input to the algorithm from the mic 
        /// </summary>
        public float Mic;

        /// <summary>
        /// Noise suppressed output 
        /// </summary>
        public float Out;

        /// <summary>
        /// Echo return loss
        /// </summary>
        public float ERL;

        /// <summary>
        /// Echo return loss enhancement 
        /// </summary>
        public float ERLE;

        /// <summary>
        /// Terminal echo return loss
        /// </summary>
        public float TER;
    }
}
