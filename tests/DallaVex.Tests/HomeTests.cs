/*
 * Checks the aggregator that regroups the lowest-fare search's Gregorian months into months of the
 * Ethiopian calendar, with the days renumbered and the month's fare taken from its cheapest day.
 */
using System;
using System.Linq;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Home's cheapest-fare cards: the lowest-fare search regrouped into Ethiopian months.
    /// </summary>
    public class HomeTests
    {
        [Fact]
        public void Home_cheapest_fares_regroup_into_Ethiopian_months_with_the_cheapest_day_as_the_month_fare()
        {
            // 10 September 2025 is Pagume 5, 2017; 11 September 2025 is Meskerem 1, 2018.
            var day = new Func<string, double, DallaVex.Booking.DateRangeLowestfare>((date, total) =>
                new DallaVex.Booking.DateRangeLowestfare { DepartureDate = date, Total = total, Currency = "USD" });
            var response = new DallaVex.Booking.LowestFareSearchResponse();
            response.lowestFareSearches.Add(new DallaVex.Booking.LowestFareSearchOD
            {
                MonthLowestfares = new System.Collections.Generic.List<DallaVex.Booking.MonthLowestfare>
                {
                    new DallaVex.Booking.MonthLowestfare { Month = "9", Year = "2025", DateRangeLowestfares = new System.Collections.Generic.List<DallaVex.Booking.DateRangeLowestfare>
                        { day("2025-09-10", 300), day("2025-09-11", 250), day("2025-09-12", 200) } }
                }
            });

            // Only the first origin-destination's months are read; the aggregator returns a
            // response of the same shape.
            var months = new CheapestFareEthiopianCalAggregator().AggregateResult(response).lowestFareSearches[0].MonthLowestfares;

            // The one Gregorian month splits at the Ethiopian new year: its first day falls in
            // month 13 of one year, the other two in month 1 of the next.
            Assert.Equal(new[] { "13/2017", "1/2018" }, months.Select(m => $"{m.Month}/{m.Year}"));
            // Each month's Total is its cheapest day: 300 for the lone day, and min(250, 200) =
            // 200 for the other two.
            Assert.Equal(new[] { 300d, 200d }, months.Select(m => m.Total));
            Assert.Equal(5, months[0].DateRangeLowestfares.Single().Day);
            // Days are renumbered within their new month, so the two later fares become days 1 and
            // 2.
            Assert.Equal(new[] { 1, 2 }, months[1].DateRangeLowestfares.Select(d => d.Day));
        }
    }
}
