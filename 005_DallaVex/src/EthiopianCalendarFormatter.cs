using System;
using System.Globalization;
using EthiopianCalendar;

namespace DallaVex.Shared
{
    /// <summary>
    /// Formats dates in the Ethiopian calendar for the pages that show them when the setting
    /// ShowDateTimeInEthiopianCalendar is on (written from its callers: FormatDate,
    /// FormatDateTime, GetEthiopianMonthDescription, GetMonthResource). The date is converted by
    /// EthiopianDate; the format's name decides the parts shown: names with "Short" use the short
    /// month name, names with "Day" or "Week" start with the day of the week, names with "Time",
    /// "Hours", "AmPm" or "12" add the time (12-hour with AM/PM for the last two).
    /// </summary>
    public class EthiopianCalendarFormatter
    {
        static readonly string[] MonthNames =
        {
            "Meskerem", "Tikimt", "Hidar", "Tahsas", "Tir", "Yekatit", "Megabit",
            "Miyazia", "Ginbot", "Sene", "Hamle", "Nehase", "Pagume"
        };

        static readonly string[] DayNames =
        {
            "Ehud", "Segno", "Maksegno", "Erob", "Hamus", "Arb", "Kidame"
        };

        /// <summary>
        /// The formatted parts of one moment.
        /// </summary>
        public class EthiopianDateTime
        {
            public string Date { get; set; }
            public string Time { get; set; }
            public string DayName { get; set; }
            public string Month { get; set; }
            public int Year { get; set; }
            public int Day { get; set; }
        }

        public string GetMonthResource(int month)
        {
            return month >= 1 && month <= MonthNames.Length ? MonthNames[month - 1] : string.Empty;
        }

        public string GetEthiopianMonthDescription(DateTime date)
        {
            var etDate = new EthiopianDate(date);
            return string.Format("{0} {1}", GetMonthResource(etDate.Month), etDate.Year);
        }

        public string FormatDate(DateTime date, EthiopianCalendarFormat format)
        {
            return FormatDateTime(date, date.Hour, date.Minute, format).Date;
        }

        public EthiopianDateTime FormatDateTime(DateTime date, int hour, int minute, EthiopianCalendarFormat format)
        {
            var etDate = new EthiopianDate(date);
            var name = format.ToString();
            var month = GetMonthResource(etDate.Month);
            if (name.IndexOf("Short", StringComparison.OrdinalIgnoreCase) >= 0 && month.Length > 3)
            {
                month = month.Substring(0, 3);
            }
            var dayName = DayNames[(int)date.DayOfWeek];
            var text = string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", etDate.Day, month, etDate.Year);
            if (name.IndexOf("Day", StringComparison.OrdinalIgnoreCase) >= 0 || name.IndexOf("Week", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                text = string.Format("{0}, {1}", dayName, text);
            }

            string time;
            if (name.IndexOf("AmPm", StringComparison.OrdinalIgnoreCase) >= 0 || name.Contains("12"))
            {
                var twelve = hour % 12 == 0 ? 12 : hour % 12;
                time = string.Format(CultureInfo.InvariantCulture, "{0}:{1:00} {2}", twelve, minute, hour < 12 ? "AM" : "PM");
            }
            else
            {
                time = string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}", hour, minute);
            }
            if (name.IndexOf("Time", StringComparison.OrdinalIgnoreCase) >= 0 || name.IndexOf("Hours", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                text = string.Format("{0} {1}", text, time);
            }

            return new EthiopianDateTime
            {
                Date = text,
                Time = time,
                DayName = dayName,
                Month = month,
                Year = etDate.Year,
                Day = etDate.Day
            };
        }
    }
}
