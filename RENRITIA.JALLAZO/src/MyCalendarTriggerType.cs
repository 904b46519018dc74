namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// My Calendar Trigger Type
    /// </summary>
    public enum MyCalendarTriggerType : byte
    {
        /// <summary>
        /// The underlying type is byte, with explicit values from 0 to 2.
        /// </summary>
        NoRecurrenceTrigger = 0,
        WeekdayRepeatTrigger = 1,
        IntervalTrigger = 2,
    }
}
