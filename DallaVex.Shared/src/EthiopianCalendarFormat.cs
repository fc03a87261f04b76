/*
 * Declares named date layouts for Ethiopian calendar display as an enum with implicit values that
 * count up from zero in declaration order.
 */
namespace DallaVex.Shared
{
    /// <summary>
    /// Named date layouts for Ethiopian calendar display.
    /// </summary>
    public enum EthiopianCalendarFormat
    {
        /// <summary>
        /// Short is zero, so an unset value selects Short.
        /// </summary>
        Short,
        Long,
        dddMMMdd,
        dddMMMddyyyy,
        dddDDmmm,
        ddMMMMyyyy,
        MMMMdd,
        MMMyyyy,
        dddDD,
        // Further layouts the callers name.
        AMPM, AmPm, CONCISE, CommonFormat, DAYNAME_DAY_MONTHNAME_YEAR, DateInGCWithDayOfWeek, DateOnly, DetailDateFormat,
        /// <summary>
        /// Values keep counting across these shared lines, so inserting or reordering a name shifts
        /// every later value.
        /// </summary>
        DetailedReport, EEE__dd_MMM__yyyy, ETHDateTimeWithDayShortMonth, EtDayMonthYear, FromEnglish, FullyFormated, Hours,
        LongDate, MMMM_DD_YYYY, MediumDate, MonthDayShortYear, Normal, NumericShort, ShortDateTime, ShortDayNameMonthNameDayYear,
        ShortFormat, ShortPattern, ShortReport, THEE_DD_BEFER_DD_DD_THE_HD_CLTD, TT, WeekDaynumMonthStringYear, date_Time12,
        dd_mm_YYYY, ed_MMM, fe, m12hours
    }
}
