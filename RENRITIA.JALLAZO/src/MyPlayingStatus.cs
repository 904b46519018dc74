namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Playing status of MPD.
    /// </summary>
    public enum MyPlayingStatus
    {
        /// <summary>
        /// With no explicit values, PLS_Unknown = 0 is the default state.
        /// </summary>
        PLS_Unknown,
        PLS_Stop,
        PLS_Play,
        PLS_Pause,
    }
}
