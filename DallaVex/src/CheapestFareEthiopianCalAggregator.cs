/*
 * Regroups each origin-destination plan's daily lowest fares from Gregorian months into Ethiopian
 * months, changing the response in place. Each month's totals are copied from its cheapest day.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DallaVex.Booking;
using EthiopianCalendar;

namespace DallaVex
{
    /// <summary>
    /// Regroups a cheapest-fare answer, whose days come grouped by Gregorian month, into Ethiopian
    /// calendar months: Month and Year become the Ethiopian month number and year, and each month's
    /// amounts are those of its cheapest day.
    /// </summary>
    public class CheapestFareEthiopianCalAggregator
    {
        public LowestFareSearchResponse AggregateResult(LowestFareSearchResponse response)
        {
            // A null response or a null search list is returned unchanged.
            if (response?.lowestFareSearches == null)
                return response;
            foreach (var od in response.lowestFareSearches)
            {
                if (od?.MonthLowestfares == null)
                    continue;
                // Merges the days of all incoming months and skips null month entries.
                var days = od.MonthLowestfares.Where(m => m?.DateRangeLowestfares != null).SelectMany(m => m.DateRangeLowestfares).ToList();
                var months = new List<MonthLowestfare>();
                foreach (var day in days)
                {
                    // Days with an unparsable date are skipped, so they drop out of the result
                    // when the month list is replaced.
                    if (!DateTime.TryParse(day.DepartureDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out var departure))
                        continue;
                    var et = new EthiopianDate(departure);
                    // Day now holds the Ethiopian day of the month, not the Gregorian one.
                    day.Day = et.Day;
                    day.EthiopianMonthYear = $"{et.Month}/{et.Year}";
                    // Months are matched on their Ethiopian month and year strings and kept in the
                    // order they first appear.
                    var month = months.FirstOrDefault(m => m.Month == et.Month.ToString() && m.Year == et.Year.ToString());
                    if (month == null)
                    {
                        month = new MonthLowestfare { Month = et.Month.ToString(), Year = et.Year.ToString(), DateRangeLowestfares = new List<DateRangeLowestfare>() };
                        months.Add(month);
                    }
                    month.DateRangeLowestfares.Add(day);
                }
                foreach (var month in months)
                {
                    // First cannot fail, because every month holds at least one day. OrderBy is
                    // stable, so on a tie the earlier day in the list wins.
                    var cheapest = month.DateRangeLowestfares.OrderBy(d => d.Total).First();
                    month.Total = cheapest.Total;
                    month.Fare = cheapest.Fare;
                    month.Tax = cheapest.Tax;
                    month.Currency = cheapest.Currency;
                }
                // A plan with no parsable days ends up with an empty month list.
                od.MonthLowestfares = months;
            }
            return response;
        }
    }
}
