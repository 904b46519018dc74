namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// My Calendar Trigger Interval Type
    /// </summary>
    public enum MyCalendarTriggerIntervalType : byte
    {
        /// <summary>
        /// The underlying type is byte, with explicit values from 0 to 4 for the interval unit.
        /// </summary>
        Seconds = 0,
        Minutes = 1,
        Hours = 2,
        Days = 3,
        Weeks = 4,
    }
}
