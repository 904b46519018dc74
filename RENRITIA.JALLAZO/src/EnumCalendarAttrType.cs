/*
 * Calendar attribute codes. CalendarTriggerCount and CalendarLogicOutState equal EnumAttrType's
 * Calendar_TriggerCount and Calendar_LogicOutState.
 */
namespace RENRITIA.JALLAZO
{
    /*
     * [适用于DM8500]Calendar模块属性
     */
    public enum EnumCalendarAttrType
    {
        CalendarTriggerCount = 0x28F3,
        CalendarLogicOutState = 0x28F4,
        /// <summary>
        /// From here on, each code is 0x20 above the previous one, so each attribute spans 32
        /// codes.
        /// </summary>
        CalendarTriggerEnable = 0x3AAF,
        CalendarTriggerType = 0x3ACF,
        CalendarTriggerTime = 0x3AEF,
        CalendarWeekDayRepeatOption = 0x3B0F,
        CalendarIntervalType = 0x3B2F,
        CalendarSpacingInterval = 0x3B4F,
        CalendarPresetLogicOut = 0x3B6F,
    }
}
