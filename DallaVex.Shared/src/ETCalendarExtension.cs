/*
 * Calendar helpers that list every day of a month and give a localized short weekday name.
 */
using DallaVex.Shared;
using DallaVex.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DallaVex.Shared
{
    public static class ETCalendarExtension
    {
        public static List<DateTime> GetDates(this DateTime dateTime, int year, int month)
        {
            // The receiver is not read; a leap-year February yields 29 dates, day 1 through 29.
            return Enumerable.Range(1, DateTime.DaysInMonth(year, month))
            .Select(day => new DateTime(year, month, day))
            .ToList();
        }

        public static string GetLocalizedWeekOfDay(this DayName dayName)
        {
            // The cast relies on DayName sharing DayOfWeek's numbering; Resources.Culture is used
            // when set, otherwise the UI culture.
            return (Resources.Culture ?? System.Globalization.CultureInfo.CurrentUICulture).DateTimeFormat.GetShortestDayName((DayOfWeek)dayName);
        }
    }
}
