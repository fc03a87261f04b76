/*
 * Converts a Gregorian date with the EthiopianCalendar library's EthiopianDate and writes its day,
 * month and year in one of many named layouts. FormatDate picks the layout, and FormatDateTime
 * adds a time of day that is given separately. Both get month names through GetMonthResource and
 * ShortMonth, which read the language setting on every call, so a language switch takes effect at
 * once.
 */
using System;
using EthiopianCalendar;

namespace DallaVex.Shared
{
    /// <summary>
    /// Writes a Gregorian DateTime as an Ethiopian calendar date, in the layout an
    /// EthiopianCalendarFormat names. Callers use it when Settings.Current.ShowDateTimeInEthiopianCalendar
    /// is on. Month and weekday names are in Amharic when the app's language code is "AM", otherwise
    /// transliterated.
    /// </summary>
    public class EthiopianCalendarFormatter
    {
        /// <summary>
        /// Thirteen entries in calendar order, indexed by month minus one; the thirteenth is the
        /// short month at the end of the year.
        /// </summary>
        static readonly string[] MonthNames = { "Meskerem", "Tikimt", "Hidar", "Tahsas", "Tir", "Yekatit", "Megabit", "Miyazya", "Ginbot", "Sene", "Hamle", "Nehase", "Pagume" };
        static readonly string[] MonthNamesAm = { "መስከረም", "ጥቅምት", "ኅዳር", "ታኅሣሥ", "ጥር", "የካቲት", "መጋቢት", "ሚያዝያ", "ግንቦት", "ሰኔ", "ሐምሌ", "ነሐሴ", "ጳጉሜ" };
        /// <summary>
        /// Indexed by (int)DayOfWeek, so Sunday is 0.
        /// </summary>
        static readonly string[] DayNamesAm = { "እሑድ", "ሰኞ", "ማክሰኞ", "ረቡዕ", "ሐሙስ", "ዓርብ", "ቅዳሜ" };

        /// <summary>
        /// A null Settings or a null language code counts as not Amharic; the comparison ignores
        /// case, so "am" matches too.
        /// </summary>
        static bool IsAmharic => string.Equals(Settings.Current?.LanguageCode, "AM", StringComparison.OrdinalIgnoreCase);

        /// <summary>Name of an Ethiopian month (1 to 13).</summary>
        public string GetMonthResource(int month)
        {
            // An out-of-range month gives an empty string, which ShortMonth and the layouts then
            // pass through as an empty name.
            if (month < 1 || month > 13)
                return string.Empty;
            return (IsAmharic ? MonthNamesAm : MonthNames)[month - 1];
        }

        /// <summary>Short upper-case name of the Ethiopian month a Gregorian date falls in.</summary>
        public string GetEthiopianMonthDescription(DateTime date)
        {
            // For example, a date in Tikimt gives "TIK"; in Amharic the full name is returned,
            // since upper-casing leaves it unchanged.
            return ShortMonth(new EthiopianDate(date).Month).ToUpperInvariant();
        }

        public string FormatDate(DateTime date, EthiopianCalendarFormat format = EthiopianCalendarFormat.Short)
        {
            var et = new EthiopianDate(date);
            // The weekday comes from the Gregorian date, since both calendars share the same day.
            string dayName = IsAmharic ? DayNamesAm[(int)date.DayOfWeek] : date.DayOfWeek.ToString();
            // Latin names are cut to three letters, so Wednesday becomes Wed; Amharic names are
            // kept whole.
            string shortDay = IsAmharic ? dayName : dayName.Substring(0, 3);
            string month = GetMonthResource(et.Month);
            string shortMonth = ShortMonth(et.Month);
            switch (format)
            {
                case EthiopianCalendarFormat.Short:
                case EthiopianCalendarFormat.NumericShort:
                case EthiopianCalendarFormat.dd_mm_YYYY:
                    // Day and month are padded to two digits but the year is not, so Ethiopian 5
                    // Tikimt 2016 gives "05/02/2016".
                    return $"{et.Day:00}/{et.Month:00}/{et.Year}";
                case EthiopianCalendarFormat.Long:
                case EthiopianCalendarFormat.LongDate:
                case EthiopianCalendarFormat.FullyFormated:
                case EthiopianCalendarFormat.DAYNAME_DAY_MONTHNAME_YEAR:
                case EthiopianCalendarFormat.THEE_DD_BEFER_DD_DD_THE_HD_CLTD:
                    return $"{dayName}, {et.Day:00} {month} {et.Year}";
                case EthiopianCalendarFormat.EEE__dd_MMM__yyyy:
                case EthiopianCalendarFormat.dddMMMddyyyy:
                case EthiopianCalendarFormat.ShortDayNameMonthNameDayYear:
                case EthiopianCalendarFormat.WeekDaynumMonthStringYear:
                case EthiopianCalendarFormat.DateInGCWithDayOfWeek:
                case EthiopianCalendarFormat.DetailDateFormat:
                case EthiopianCalendarFormat.DetailedReport:
                case EthiopianCalendarFormat.ETHDateTimeWithDayShortMonth:
                    return $"{shortDay}, {et.Day:00} {shortMonth} {et.Year}";
                case EthiopianCalendarFormat.MMMM_DD_YYYY:
                    return $"{month} {et.Day:00}, {et.Year}";
                case EthiopianCalendarFormat.MonthDayShortYear:
                    return $"{shortMonth} {et.Day:00}, {et.Year}";
                case EthiopianCalendarFormat.ddMMMMyyyy:
                case EthiopianCalendarFormat.EtDayMonthYear:
                    return $"{et.Day:00} {month} {et.Year}";
                case EthiopianCalendarFormat.MMMMdd:
                    return $"{month} {et.Day:00}";
                case EthiopianCalendarFormat.MMMyyyy:
                    return $"{shortMonth} {et.Year}";
                case EthiopianCalendarFormat.ed_MMM:
                    return $"{et.Day:00} {shortMonth}";
                case EthiopianCalendarFormat.dddDD:
                    return $"{shortDay} {et.Day:00}";
                case EthiopianCalendarFormat.dddDDmmm:
                case EthiopianCalendarFormat.ShortReport:
                    return $"{shortDay} {et.Day:00} {shortMonth}";
                case EthiopianCalendarFormat.dddMMMdd:
                    return $"{shortDay}, {shortMonth} {et.Day:00}";
                // Any layout not listed here lands in this case, including the AMPM-style layouts
                // that FormatDateTime checks, e.g. "05 Tik 2016".
                default:
                    return $"{et.Day:00} {shortMonth} {et.Year}";
            }
        }

        /// <summary>
        /// The Ethiopian date of <paramref name="date"/> with the time of day given by hour and minute:
        /// 12-hour with AM/PM for the AMPM-like layouts, else 24-hour.
        /// </summary>
        public EthiopianFormattedDate FormatDateTime(DateTime date, int hour, int minute, EthiopianCalendarFormat format = EthiopianCalendarFormat.Short)
        {
            var et = new EthiopianDate(date);
            bool twelveHour = format == EthiopianCalendarFormat.AMPM || format == EthiopianCalendarFormat.AmPm || format == EthiopianCalendarFormat.TT
                || format == EthiopianCalendarFormat.m12hours || format == EthiopianCalendarFormat.date_Time12;
            // The hour comes from the parameters, not from date. With minute 5: hour 0 gives
            // "12:05 AM", 12 gives "12:05 PM" and 13 gives "01:05 PM". The 24-hour output pads
            // both parts, e.g. "09:05".
            string time = twelveHour ? $"{(hour % 12 == 0 ? 12 : hour % 12):00}:{minute:00} {(hour < 12 ? "AM" : "PM")}" : $"{hour:00}:{minute:00}";
            string formattedDate = FormatDate(date, format);
            // DateTime joins the two parts with one space, e.g. "05 Tik 2016 01:05 PM".
            return new EthiopianFormattedDate
            {
                Date = formattedDate,
                Time = time,
                Day = et.Day,
                Month = et.Month,
                Year = et.Year,
                DateTime = $"{formattedDate} {time}"
            };
        }

        string ShortMonth(int month)
        {
            string name = GetMonthResource(month);
            // Amharic names are returned whole. Latin names of three letters or fewer, such as
            // Tir, are kept as they are, and longer ones are cut, so Meskerem becomes Mes.
            return IsAmharic || name.Length <= 3 ? name : name.Substring(0, 3);
        }
    }
}
