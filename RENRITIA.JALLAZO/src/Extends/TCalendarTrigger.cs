/*
 * Stores the settings of one calendar trigger and turns them into display text. A trigger has an
 * enabled flag, a time, a recurrence kind and an output state byte; the recurrence kind is none, a
 * set of weekdays, or a fixed interval with a count and a unit. The string properties read these
 * fields on every call and cache nothing. TCalendarTriggerList wraps triggers in a BindingList so
 * bound views see items being added or removed.
 */
using System;
using System.ComponentModel;
using RENRITIA.DrawLib.GraphControls;

namespace RENRITIA.JALLAZO.Extends
{
    public class TCalendarTrigger
    {
        bool m_TriggerEnabled = true;
        DateTime m_TriggerTime = DateTime.Now;
        MyCalendarTriggerType m_TriggerType = MyCalendarTriggerType.NoRecurrenceTrigger;
        /// <summary>
        /// Weekday bits are read at indexes 0 to 6, Sunday through Saturday, which is the same
        /// order as System.DayOfWeek; no other index is read here.
        /// </summary>
        TBitArray m_WeekDayRepeatOptionBits = new TBitArray(0);
        /// <summary>
        /// Together with the unit below, these defaults make an interval trigger read "Recur Every
        /// 1 Hours".
        /// </summary>
        int m_TriggerInterval = 1;
        MyCalendarTriggerIntervalType m_TriggerIntervalType = MyCalendarTriggerIntervalType.Hours;
        /// <summary>
        /// Any nonzero value counts as On; see the Bool and String views below.
        /// </summary>
        byte m_TriggerLogicOutState = 0;

        public TCalendarTrigger()
        {
            TriggerTime = DateTime.Now;
        }
        #region "properties"
        public bool TriggerEnabled
        {
            get { return m_TriggerEnabled; }
            set { m_TriggerEnabled = value; }
        }
        public DateTime TriggerTime
        {
            get { return m_TriggerTime; }
            set { m_TriggerTime = value; }
        }

        public string TriggerTimeString
        {
            // In a custom format string, "/" and ":" are replaced by the current culture's date
            // and time separators, so this text is not the same across cultures.
            get { return m_TriggerTime.ToString("yyyy/MM/dd HH:mm:ss"); }
        }


        public byte TriggerLogicOutState
        {
            get { return m_TriggerLogicOutState; }
            set { m_TriggerLogicOutState = value; }
        }

        public bool TriggerLogicOutStateBool
        {
            // A raw value of 5 reads as true here, while the setter only ever stores 0 or 1.
            get { return m_TriggerLogicOutState > 0; }
            set { m_TriggerLogicOutState = (byte)(value ? 1 : 0); }
        }

        public string TriggerLogicOutStateString
        {
            get
            {
                if (m_TriggerLogicOutState == 0) return "Off";
                else return "On";
            }
        }

        public MyCalendarTriggerType TriggerType
        {
            get { return m_TriggerType; }
            set { m_TriggerType = value; }
        }

        public string TriggerTypeString
        {
            get
            {
                switch (m_TriggerType)
                {
                    case MyCalendarTriggerType.NoRecurrenceTrigger:
                        return "No Recurrence";
                    case MyCalendarTriggerType.WeekdayRepeatTrigger:
                        return "Weekday Repeat";
                    case MyCalendarTriggerType.IntervalTrigger:
                        return "Interval Repeat";
                    default:
                        // A trigger kind other than the three named ones gets an empty label.
                        return "";
                }
            }
        }

        /// <summary>
        /// returns the repeat options name in string, used for information displayed, separated by space
        /// </summary>
        public string WeekDayRepeatOptionString
        {
            get
            {
                string strret = "";
                string str = "";
                // Days are scanned Sunday first and joined with single spaces, so bits 1 and 5
                // give "Monday Friday"; with no bits set the result is an empty string.
                for (int i = 0; i <= 6; i++)
                {
                    if (m_WeekDayRepeatOptionBits.GetValue((byte)i))
                    {
                        switch (i)
                        {
                            case 0://Sun
                                str = "Sunday";
                                break;
                            case 1://Mon
                                str = "Monday";
                                break;
                            case 2://Tue
                                str = "Tuesday";
                                break;
                            case 3://Wed
                                str = "Wednesday";
                                break;
                            case 4://Thu
                                str = "Thursday";
                                break;
                            case 5://Fri
                                str = "Friday";
                                break;
                            case 6://Sat
                                str = "Saturday";
                                break;
                        }

                        if (strret.Length > 0)
                            strret = strret + " " + str;
                        else
                            strret = str;
                    }
                }
                return strret;
            }
        }

        public TBitArray WeekdayRepeatOptionBits
        {
            get { return m_WeekDayRepeatOptionBits; }
        }

        public int TriggerInterval
        {
            get { return m_TriggerInterval; }
            set { m_TriggerInterval = value; }
        }

        public MyCalendarTriggerIntervalType TriggerIntervalType
        {
            get { return m_TriggerIntervalType; }
            set { m_TriggerIntervalType = value; }
        }
        public string TriggerIntervalTypeString
        {
            // The enum member name is used as is, for example "Hours", with no singular form when
            // the interval is 1.
            get { return m_TriggerIntervalType.ToString(); }
        }

        /// <summary>
        /// returns the descrition of current repeat options, used for information displayed
        /// </summary>
        public string TriggerDescription
        {
            get
            {
                // TriggerEnabled and TriggerTime play no part in the description, and a one-off
                // trigger describes itself as an empty string.
                switch (m_TriggerType)
                {
                    case MyCalendarTriggerType.NoRecurrenceTrigger:
                        return "";
                    case MyCalendarTriggerType.WeekdayRepeatTrigger:
                        return WeekDayRepeatOptionString;
                    case MyCalendarTriggerType.IntervalTrigger:
                        return "Recur Every " + m_TriggerInterval.ToString()
                             + " " + TriggerIntervalTypeString;
                    default:
                        return "";
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// BindingList raises ListChanged when items are added, removed or replaced. Edits to a
    /// trigger's own properties are not reported, because TCalendarTrigger does not implement
    /// INotifyPropertyChanged.
    /// </summary>
    public class TCalendarTriggerList : BindingList<TCalendarTrigger>
    {
        public TCalendarTriggerList()
            : base()
        {
        }
    }
}
