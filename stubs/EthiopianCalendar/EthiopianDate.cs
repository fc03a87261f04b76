// Stand-in for the EthiopianCalendar package (not served by NuGet here): EthiopianDate, a date of the
// Ethiopian calendar (12 months of 30 days and a 13th of 5, or 6 in the year before a Gregorian leap
// year), converted to and from the Gregorian calendar through the Julian day number.
using System;

namespace EthiopianCalendar
{
    public class EthiopianDate
    {
        // Julian day number of the day before 1 Meskerem 1 (Amete Mihret era).
        const int JdEpochOffset = 1723856;
        // Julian day number of 1 January 2000 (Gregorian).
        const int JdOf2000 = 2451545;
        static readonly DateTime Gregorian2000 = new DateTime(2000, 1, 1);

        public EthiopianDate(int year, int month, int day)
        {
            if (year < 1)
                throw new ArgumentOutOfRangeException(nameof(year), year, "The year must be 1 or later.");
            if (month < 1 || month > 13)
                throw new ArgumentOutOfRangeException(nameof(month), month, "The month must be between 1 and 13.");
            if (day < 1 || day > DaysInMonth(year, month))
                throw new ArgumentOutOfRangeException(nameof(day), day, $"The day must be between 1 and {DaysInMonth(year, month)} in month {month} of {year}.");
            Year = year;
            Month = month;
            Day = day;
        }

        public EthiopianDate(DateTime gregorianDate)
        {
            int jdn = (gregorianDate.Date - Gregorian2000).Days + JdOf2000;
            int r = (jdn - JdEpochOffset) % 1461;
            int n = r % 365 + 365 * (r / 1460);
            Year = 4 * ((jdn - JdEpochOffset) / 1461) + r / 365 - r / 1460;
            Month = n / 30 + 1;
            Day = n % 30 + 1;
        }

        public int Year { get; }

        public int Month { get; }

        public int Day { get; }

        public static bool IsLeapYear(int year) => year % 4 == 3;

        public static int DaysInMonth(int year, int month)
        {
            if (month < 13)
                return 30;
            return IsLeapYear(year) ? 6 : 5;
        }

        int ToJulianDayNumber()
        {
            return JdEpochOffset + 365 + 365 * (Year - 1) + Year / 4 + 30 * Month + Day - 31;
        }

        public DateTime ToGregorianDate()
        {
            return Gregorian2000.AddDays(ToJulianDayNumber() - JdOf2000);
        }

        public override bool Equals(object obj) => obj is EthiopianDate other && other.Year == Year && other.Month == Month && other.Day == Day;

        public override int GetHashCode() => (Year * 13 + Month) * 31 + Day;

        public override string ToString() => $"{Day:00}/{Month:00}/{Year:0000}";

        /// <summary>
        /// Numeric custom format: yyyy, yy, MM, M, dd and d stand for the Ethiopian year, month
        /// and day; other characters are copied.
        /// </summary>
        public string ToString(string format) => System.Text.RegularExpressions.Regex.Replace(format ?? "", "yyyy|yy|MM|M|dd|d", m =>
            m.Value == "yyyy" ? Year.ToString("0000") : m.Value == "yy" ? (Year % 100).ToString("00") : m.Value == "MM" ? Month.ToString("00")
            : m.Value == "M" ? Month.ToString() : m.Value == "dd" ? Day.ToString("00") : Day.ToString());
    }
}

