namespace RENRITIA.JALLAZO
{
    // Define timer actions.
    public enum TimerActionType
    {
        /// <summary>
        /// Mute all modules.
        /// </summary>
        MuteAll,
    }
}
