/*
 * Builds the month-by-month model that a date picker shows, then hands off to a platform
 * implementation of ICalleTo that opens the picker. OpenDateTimePicker clears bounds whose year is
 * 1 and picks PrepareDateTimeET or PrepareDateTime from the Ethiopian-calendar setting. Only after
 * that does it call OpenDatePicker through DependencyService, so the month data exists before the
 * picker opens. Both prepare methods rebuild the shared static _dateModelList with one
 * ETCalendarRequestModel. That model holds one CalendarRequestModel per displayed month, each with
 * its dates, enable flags and weekday headers. The Ethiopian path takes each Ethiopian month from
 * fixed Gregorian start and end days and fills its days through PopulateETDays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EthiopianCalendar;
using DallaVex.Shared.Models;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    /// <summary>
    /// Shared ICalleTo implementation; its result forwarding goes to whichever ICalleTo
    /// DependencyService resolves, and its own OpenDatePicker does no work.
    /// </summary>
    public class CalleTo : ICalleTo
    {
        /// <summary>
        /// Constant returned by GetActivityRequestCode; nothing else in this class reads it.
        /// </summary>
        private static readonly int _requestCode = 987;

        /// <summary>
        /// Single instance behind GetInstance; the static OpenDateTimePicker runs the prepare
        /// methods on it.
        /// </summary>
        private static CalleTo calleTo;

        /// <summary>
        /// Result of the latest PrepareDateTime or PrepareDateTimeET call. Each call replaces it
        /// with a new list and adds its single model only on success, so after a failure it is
        /// empty.
        /// </summary>
        public static List<ETCalendarRequestModel> _dateModelList;

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        internal static CalleTo GetInstance()
        {
            if (calleTo == null)
            {
                calleTo = new CalleTo();
            }
            return calleTo;
        }
        public int GetActivityRequestCode()
        {
            return _requestCode;
        }
        /// <summary>
        /// Static entry point that normalizes the bounds, builds the month data for the active
        /// calendar, then opens the platform picker with the selection mode and any preselected
        /// departure and return dates.
        /// </summary>
        public static async Task OpenDateTimePicker(Action<ETCalendarResoponseModel> _action, DateSelectionMode dateSelectionMode, DateTime? minDate = null, DateTime? departureDate = null, DateTime? returnDate = null, DateTime? maxDate = null, bool isReverseOrder = false)
        {
            // A bound whose Year is 1, as default(DateTime) and DateTime.MinValue have, counts as
            // no bound, so the prepare methods fall back to today or one year from now.
            if (maxDate != null && maxDate.Value.Year == 1)
            {

                maxDate = null;

            }
            if (minDate != null && minDate.Value.Year == 1)
            {
                minDate = null;
            }

            // Awaiting here finishes the month data before the picker opens; the returned bool is
            // not used, and after a failed prepare _dateModelList is empty.
            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                await GetInstance().PrepareDateTimeET(maxDate, minDate, isReverseOrder);
            else
                await GetInstance().PrepareDateTime(maxDate, minDate, isReverseOrder);

            // The registered platform class opens the screen and gets false as its reverse-order
            // flag, so isReverseOrder only shapes the prepared months.
            await DependencyService.Get<ICalleTo>().OpenDatePicker(_action, dateSelectionMode, departureDate, returnDate, false);
        }

        /// <summary>
        /// This method is called before calendar UI is being initialized. It generates the Days of the month including weekend, name of the days and set the start day of the month.
        /// </summary>
        /// <param name="maxDate"> The last selectable date. It can also be null, then one year from today is used</param>
        /// <param name="minDate"> The first selectable date. It can also be null, then today is used</param>
        /// <param name="isReverseOrder"> Generates the months backwards from the first selectable date</param>
        public async Task<bool> PrepareDateTime(DateTime? maxDate = null, DateTime? minDate = null, bool isReverseOrder = false)
        {
            try
            {
                _dateModelList = new List<ETCalendarRequestModel>();
                // These defaulted limits only decide which months are generated; enabling days
                // below reads the original minDate and maxDate, which may still be null.
                var maximumDate = !(maxDate.HasValue) ? DateTime.Now.AddYears(1) : maxDate.Value;//End date must allow only selecting of 1 year range from start date
                var calendarMinDate = !(minDate.HasValue) ? DateTime.Now : minDate.Value;
                var _dateModel = new ETCalendarRequestModel();
                _dateModel.CurrentDate = DateTime.Now;
                _dateModel.CalendarRequestModels = new List<CalendarRequestModel>();
                // Counts calendar months inclusively: minDate 2024-10-15 and maxDate 2025-03-01
                // give 1*12 + (3 - 10) + 1 = 6, October through March.
                var numberOfMonths = (maximumDate.Year - calendarMinDate.Year) * 12 + (maximumDate.Month - calendarMinDate.Month) + 1;
                // When isReverseOrder is set, the months run backwards, so the count is taken from
                // the size of the month gap in either direction.
                if (isReverseOrder)
                {
                    // For example, minDate 2025-03-10 and maxDate 2024-10-01 give -12 + 7 + 1 = -4
                    // above, and |-4 - 1| + 1 = 6 months, March back to October.
                    numberOfMonths = Math.Abs(numberOfMonths - 1) + 1;
                }
                for (int i = 0; i < numberOfMonths; i++)
                {
                    // Forward order steps i months after calendarMinDate and reverse order steps i
                    // months before it, so the first month is the month of calendarMinDate either
                    // way.
                    var date = calendarMinDate.AddMonths(i);
                    if (isReverseOrder)
                    {
                        date = calendarMinDate.AddMonths(-1 * i);
                    }
                    var month = new CalendarRequestModel();
                    month.Dates = new List<Dates>();

                    // Every day that GetDates returns for this year and month becomes one Dates
                    // entry with its own enable flag.
                    ETCalendarExtension.GetDates(DateTime.Now, date.Year, date.Month).ForEach(time =>
                    {
                        var dates = new Dates();
                        // With neither bound given, a day stays enabled when it is not earlier
                        // than the current moment minus one day.
                        if (minDate == null && maxDate == null)
                        {
                            if (time >= DateTime.Now.AddDays(-1))
                            {
                                dates.isDisableDate = false;
                            }
                            else
                            {
                                dates.isDisableDate = true;
                            }
                        }
                        else
                        {
                            // Reverse order enables a day only between maxDate minus one day and
                            // minDate plus one day, so here minDate is the later limit and maxDate
                            // the earlier one.
                            if (isReverseOrder)
                            {
                                if ((minDate != null && minDate.Value.Date.AddDays(1) < time) || (maxDate != null && maxDate.Value.Date.AddDays(-1) > time))
                                {
                                    dates.isDisableDate = true;
                                }
                                else
                                {
                                    dates.isDisableDate = false;
                                }
                            }
                            else if ((minDate != null && minDate.Value.Date > time) || (maxDate != null && maxDate.Value.Date < time))
                            {
                                // Forward order disables days before minDate's date or after
                                // maxDate's date, both taken at midnight; a bound that is null
                                // never disables anything.
                                dates.isDisableDate = true;
                            }
                            else
                            {
                                dates.isDisableDate = false;
                            }
                        }
                        dates.dateTime = time;
                        dates.Day = time.Day;
                        month.Dates.Add(dates);
                    });
                    // Year label and month names come from date, the Gregorian month being
                    // rendered.
                    month.Year = date.Year.ToString();
                    // GetDates is called again with the same arguments just to get the day count.
                    month.NumberOfDay = ETCalendarExtension.GetDates(DateTime.Now, date.Year, date.Month).Count;

                    // MonthStartDay is the first listed day's weekday formatted in en-US, so it
                    // can match the English DayName enum names compared below; MonthLocalName
                    // follows Resources.Culture.
                    month.Months = new Monthss()
                    {
                        MonthEnName = date.ToString("MMMM"),
                        MonthLocalName = date.ToString("MMMM", Resources.Culture),
                        MonthStartDay = month.Dates.FirstOrDefault().dateTime.ToString("dddd", new System.Globalization.CultureInfo("en-US")),
                        MonthValue = date.Month,
                        MonthYear = date.Year
                    };
                    month.Days = new List<Day>();
                    // One header per DayName name, in the enum's value order. TryParse maps each
                    // name back to its value for the localized label, and the name equal to
                    // MonthStartDay, ignoring case, is flagged as the month's first weekday.
                    Enum.GetNames(typeof(DayName)).ToList()
                        .ForEach(day =>
                        {
                            var dayy = new Day();
                            dayy.DayEnName = day.ToString();
                            if (Enum.TryParse(day, true, out DayName res))
                            {
                                dayy.DayValue = res;
                                dayy.DayName = ETCalendarExtension.GetLocalizedWeekOfDay(res);
                            }

                            if (day.Equals(month.Months.MonthStartDay, StringComparison.OrdinalIgnoreCase))
                            {
                                dayy.IsStartDay = true;
                            }
                            month.Days.Add(dayy);
                        });
                    _dateModel.CalendarRequestModels.Add(month);
                }
                _dateModelList.Add(_dateModel);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and false returned, leaving _dateModelList as the empty
                // list created at the start.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                await Task.Delay(0);
                return false;
            }
        }
        /// <summary>
        /// Builds the same model for the Ethiopian calendar by walking Gregorian months and, for
        /// each one, emitting the Ethiopian month that starts inside it, with day numbers from
        /// EthiopianDate.
        /// </summary>
        public async Task<bool> PrepareDateTimeET(DateTime? maxDate = null, DateTime? minDate = null, bool isReverseOrder = false)
        {
            try
            {
                _dateModelList = new List<ETCalendarRequestModel>();
                var _dateModel = new ETCalendarRequestModel();
                _dateModel.CalendarRequestModels = new List<CalendarRequestModel>();
                // CurrentDate here is today's UTC date with no time part, unlike the local
                // DateTime.Now that PrepareDateTime stores.
                _dateModel.CurrentDate = DateTime.UtcNow.Date;
                var maximumDate = !(maxDate.HasValue) ? DateTime.Now.AddYears(1) : maxDate.Value;//End date must allow only selecting of 1 year range from start date
                var calendarMinDate = !(minDate.HasValue) ? DateTime.Now : minDate.Value;
                // minDate is cut to its date, or set to today's local date when absent, so
                // PopulateETDays compares whole days and minDate.Value below always has a value.
                minDate = !(minDate.HasValue) ? DateTime.Now.Date : minDate.Value.Date;
                // Stepping back 13 days makes forward order start early enough that the Ethiopian
                // month containing minDate is not skipped. For example, 2024-10-05 becomes
                // 2024-09-22, so September is generated, and its month starting September 11 holds
                // October 5.
                calendarMinDate = calendarMinDate.AddDays(-13);

                // Each year of difference counts 13 here. minDate 2024-10-05, shifted to
                // 2024-09-22, and maxDate 2025-03-01 give 13 + (3 - 9) + 1 = 8 Gregorian months,
                // September 2024 through April 2025.
                var numberOfMonths = (maximumDate.Year - calendarMinDate.Year) * 13 + (maximumDate.Month - calendarMinDate.Month) + 1;
                if (isReverseOrder)
                {
                    numberOfMonths = Math.Abs(numberOfMonths - 1) + 1;
                }
                for (int i = 0; i < numberOfMonths; i++)
                {
                    var date = calendarMinDate.AddMonths(i);
                    if (isReverseOrder)
                    {
                        date = calendarMinDate.AddMonths(-1 * i);
                    }
                    // Only the Year and Month of date are read below; the day is reset to 1.
                    date = new DateTime(date.Year, date.Month, 1);
                    var month = new CalendarRequestModel();
                    month.Months = new Monthss();
                    month.Months.MonthValue = date.Month;
                    month.Months.MonthYear = date.Year;

                    // September yields two entries: the short month from September 6 and the
                    // 30-day month after it, which gets its weekday headers from the shared block
                    // after the branch chain.
                    if (date.Month == 9)
                    {
                        var septemberCount = 6;
                        var septemberEndCount = 11;
                        var septemberStart = 12;
                        var septemberEnd = 11;
                        // When Year % 4 == 3 (for example 2023), the short month ends September 11
                        // and the next starts September 12. Other years use 10 and 11, so 2024
                        // gives September 6–10, then September 11–October 10, 30 days.
                        if (date.Year % 4 != 3)
                        {
                            septemberEndCount = 10;
                            septemberStart = 11;
                            septemberEnd = 10;
                        }
                        var ethiopianDate = new EthiopianDate(new DateTime(date.Year, 9, septemberCount));
                        month.Months.MonthLocalName = Resources.PuagumeET;
                        month.Year = ethiopianDate.Year.ToString();
                        month.Months.MonthStartDay = new DateTime(date.Year, 9, septemberCount).DayOfWeek.ToString();
                        month.NumberOfDay = 6;
                        month.Days = new List<Day>();
                        // Same header construction as the shared block below, run here because the
                        // short month is added before that block runs.
                        Enum.GetNames(typeof(DayName)).ToList()
                            .ForEach(day =>
                            {
                                var dayy = new Day();
                                dayy.DayEnName = day.ToString();
                                if (Enum.TryParse(day, true, out DayName res))
                                {
                                    dayy.DayValue = res;
                                    dayy.DayName = ETCalendarExtension.GetLocalizedWeekOfDay(res);
                                }
                                if (day.Equals(month.Months.MonthStartDay, StringComparison.OrdinalIgnoreCase))
                                {
                                    dayy.IsStartDay = true;
                                }
                                month.Days.Add(dayy);
                            });
                        // Both September entries use maximumDate minus one day as their upper
                        // limit, while the other branches pass maximumDate itself.
                        month.Dates = await PopulateETDays(new DateTime(date.Year, 9, septemberCount), new DateTime(date.Year, 9, septemberEndCount), minDate.Value, maximumDate.AddDays(-1), isReverseOrder);
                        _dateModel.CalendarRequestModels.Add(month);


                        // Fresh model for the month after the short one; it is added to the list
                        // at the end of the loop body like every other month.
                        month = new CalendarRequestModel();
                        month.Months = new Monthss();
                        month.Months.MonthValue = date.Month;
                        month.Months.MonthYear = date.Year;
                        var septemberDate = new EthiopianDate(new DateTime(date.Year, 9, septemberStart));

                        month.Months.MonthLocalName = Resources.SeptemberET;
                        month.Year = septemberDate.Year.ToString();
                        month.Months.MonthStartDay = new DateTime(date.Year, 9, septemberStart).DayOfWeek.ToString();
                        month.NumberOfDay = 30;
                        month.Dates = await PopulateETDays(new DateTime(date.Year, 9, septemberStart), new DateTime(date.Year, 10, septemberEnd), minDate.Value, maximumDate.AddDays(-1), isReverseOrder);
                    }
                    else if (date.Month == 10)
                    {
                        // month.Year is the Ethiopian year of a Gregorian day inside this month,
                        // read through EthiopianDate.
                        var octoberDate = new EthiopianDate(new DateTime(date.Year, 10, 13));
                        month.Months.MonthLocalName = Resources.OctoberET;
                        month.Year = octoberDate.Year.ToString();
                        month.NumberOfDay = 30;
                        // Year % 4 == 3 moves start and end one day later: 2023 gives October
                        // 12–November 10 and 2024 gives October 11–November 9, 30 days either way.
                        if (date.Year % 4 == 3)
                        {
                            month.Months.MonthStartDay = new DateTime(date.Year, 10, 12).DayOfWeek.ToString();
                            month.Dates = await PopulateETDays(new DateTime(date.Year, 10, 12), new DateTime(date.Year, 11, 10), minDate.Value, maximumDate, isReverseOrder);
                        }
                        else
                        {
                            month.Months.MonthStartDay = new DateTime(date.Year, 10, 11).DayOfWeek.ToString();
                            month.Dates = await PopulateETDays(new DateTime(date.Year, 10, 11), new DateTime(date.Year, 11, 9), minDate.Value, maximumDate, isReverseOrder);
                        }
                    }
                    else if (date.Month == 11)
                    {
                        var novDate = new EthiopianDate(new DateTime(date.Year, 11, 12));
                        month.Months.MonthLocalName = Resources.NovemberET;
                        month.Year = novDate.Year.ToString();
                        month.NumberOfDay = 30;
                        if (date.Year % 4 == 3)
                        {
                            month.Months.MonthStartDay = new DateTime(date.Year, 11, 11).DayOfWeek.ToString();
                            month.Dates = await PopulateETDays(new DateTime(date.Year, 11, 11), new DateTime(date.Year, 12, 10), minDate.Value, maximumDate, isReverseOrder);
                        }
                        else
                        {
                            month.Months.MonthStartDay = new DateTime(date.Year, 11, 10).DayOfWeek.ToString();
                            month.Dates = await PopulateETDays(new DateTime(date.Year, 11, 10), new DateTime(date.Year, 12, 9), minDate.Value, maximumDate, isReverseOrder);
                        }
                    }
                    else if (date.Month == 12)
                    {
                        var decDate = new EthiopianDate(new DateTime(date.Year, 12, 12));
                        month.Months.MonthLocalName = Resources.DecemberET;
                        month.Year = decDate.Year.ToString();
                        month.NumberOfDay = 30;
                        // The end year comes from date.AddMonths(1), so a December month ends in
                        // January of the next year, for example December 10, 2024 to January 8,
                        // 2025.
                        if (date.Year % 4 == 3)
                        {
                            month.Months.MonthStartDay = new DateTime(date.Year, 12, 11).DayOfWeek.ToString();
                            month.Dates = await PopulateETDays(new DateTime(date.Year, 12, 11), new DateTime(date.AddMonths(1).Year, 1, 9), minDate.Value, maximumDate, isReverseOrder);
                        }
                        else
                        {
                            month.Months.MonthStartDay = new DateTime(date.Year, 12, 10).DayOfWeek.ToString();
                            month.Dates = await PopulateETDays(new DateTime(date.Year, 12, 10), new DateTime(date.AddMonths(1).Year, 1, 8), minDate.Value, maximumDate, isReverseOrder);
                        }
                    }
                    else if (date.Month == 1)
                    {
                        var janDate = new EthiopianDate(new DateTime(date.Year, 1, 11));
                        month.Months.MonthLocalName = Resources.JanuaryET;
                        month.Year = janDate.Year.ToString();
                        month.NumberOfDay = 30;
                        // From January the one-day shift follows Year % 4 == 0, the year after the
                        // == 3 years used above, so one Ethiopian year keeps one offset; January
                        // 2024 starts on January 10.
                        if (date.Year % 4 == 0)
                        {
                            month.Months.MonthStartDay = new DateTime(date.Year, 1, 10).DayOfWeek.ToString();
                            month.Dates = await PopulateETDays(new DateTime(date.Year, 1, 10), new DateTime(date.Year, 2, 8), minDate.Value, maximumDate, isReverseOrder);
                        }
                        else
                        {
                            month.Months.MonthStartDay = new DateTime(date.Year, 1, 9).DayOfWeek.ToString();
                            month.Dates = await PopulateETDays(new DateTime(date.Year, 1, 9), new DateTime(date.Year, 2, 7), minDate.Value, maximumDate, isReverseOrder);
                        }
                    }
                    else if (date.Month == 2)
                    {
                        var febDate = new EthiopianDate(new DateTime(date.Year, 2, 10));
                        month.Months.MonthLocalName = Resources.FebruaryET;
                        month.Year = febDate.Year.ToString();
                        month.NumberOfDay = 30;
                        // Both cases end on March 9 because February 29 absorbs the shift:
                        // February 9–March 9, 2024 and February 8–March 9, 2025 are each 30 days.
                        if (date.Year % 4 == 0)
                        {
                            month.Months.MonthStartDay = new DateTime(date.Year, 2, 9).DayOfWeek.ToString();
                            month.Dates = await PopulateETDays(new DateTime(date.Year, 2, 9), new DateTime(date.Year, 3, 9), minDate.Value, maximumDate, isReverseOrder);
                        }
                        else
                        {
                            month.Months.MonthStartDay = new DateTime(date.Year, 2, 8).DayOfWeek.ToString();
                            month.Dates = await PopulateETDays(new DateTime(date.Year, 2, 8), new DateTime(date.Year, 3, 9), minDate.Value, maximumDate, isReverseOrder);
                        }
                    }
                    else if (date.Month == 3)
                    {
                        // From March on, start and end days are fixed with no leap adjustment;
                        // March 10–April 8 is 30 days.
                        var marDate = new EthiopianDate(new DateTime(date.Year, 3, 10));
                        month.Months.MonthLocalName = Resources.MarchET;
                        month.Year = marDate.Year.ToString();
                        month.Months.MonthStartDay = new DateTime(date.Year, 3, 10).DayOfWeek.ToString();
                        month.NumberOfDay = 30;
                        month.Dates = await PopulateETDays(new DateTime(date.Year, 3, 10), new DateTime(date.Year, 4, 8), minDate.Value, maximumDate, isReverseOrder);
                    }
                    else if (date.Month == 4)
                    {
                        var aprilDate = new EthiopianDate(new DateTime(date.Year, 4, 9));
                        month.Months.MonthLocalName = Resources.AprilET;
                        month.Year = aprilDate.Year.ToString();
                        month.Months.MonthStartDay = new DateTime(date.Year, 4, 9).DayOfWeek.ToString();
                        month.NumberOfDay = 30;
                        month.Dates = await PopulateETDays(new DateTime(date.Year, 4, 9), new DateTime(date.Year, 5, 8), minDate.Value, maximumDate, isReverseOrder);
                    }
                    else if (date.Month == 5)
                    {
                        var mayDate = new EthiopianDate(new DateTime(date.Year, 5, 9));
                        month.Months.MonthLocalName = Resources.MayET;
                        month.Year = mayDate.Year.ToString();
                        month.Months.MonthStartDay = new DateTime(date.Year, 5, 9).DayOfWeek.ToString();
                        month.NumberOfDay = 30;
                        month.Dates = await PopulateETDays(new DateTime(date.Year, 5, 9), new DateTime(date.Year, 6, 7), minDate.Value, maximumDate, isReverseOrder);
                    }
                    else if (date.Month == 6)
                    {
                        var juneDate = new EthiopianDate(new DateTime(date.Year, 6, 8));
                        month.Months.MonthLocalName = Resources.JuneET;
                        month.Year = juneDate.Year.ToString();
                        month.Months.MonthStartDay = new DateTime(date.Year, 6, 8).DayOfWeek.ToString();
                        month.NumberOfDay = 30;
                        month.Dates = await PopulateETDays(new DateTime(date.Year, 6, 8), new DateTime(date.Year, 7, 7), minDate.Value, maximumDate, isReverseOrder);
                    }
                    else if (date.Month == 7)
                    {
                        var julyDate = new EthiopianDate(new DateTime(date.Year, 7, 8));
                        month.Months.MonthLocalName = Resources.JulyET;
                        month.Year = julyDate.Year.ToString();
                        month.Months.MonthStartDay = new DateTime(date.Year, 7, 8).DayOfWeek.ToString();
                        month.NumberOfDay = 30;
                        month.Dates = await PopulateETDays(new DateTime(date.Year, 7, 8), new DateTime(date.Year, 8, 6), minDate.Value, maximumDate, isReverseOrder);
                    }
                    else if (date.Month == 8)
                    {
                        var augDate = new EthiopianDate(new DateTime(date.Year, 8, 7));
                        month.Months.MonthLocalName = Resources.AugestET;
                        month.Year = augDate.Year.ToString();
                        month.Months.MonthStartDay = new DateTime(date.Year, 8, 7).DayOfWeek.ToString();
                        month.NumberOfDay = 30;
                        month.Dates = await PopulateETDays(new DateTime(date.Year, 8, 7), new DateTime(date.Year, 9, 5), minDate.Value, maximumDate, isReverseOrder);
                    }

                    // Weekday headers for the entry built by the branch above; in September this
                    // is the second entry, since the short month got its own headers earlier.
                    month.Days = new List<Day>();
                    Enum.GetNames(typeof(DayName)).ToList()
                        .ForEach(day =>
                        {
                            var dayy = new Day();
                            dayy.DayEnName = day.ToString();
                            if (Enum.TryParse(day, true, out DayName res))
                            {
                                dayy.DayValue = res;
                                dayy.DayName = ETCalendarExtension.GetLocalizedWeekOfDay(res);
                            }
                            if (day.Equals(month.Months.MonthStartDay, StringComparison.OrdinalIgnoreCase))
                            {
                                dayy.IsStartDay = true;
                            }
                            month.Days.Add(dayy);
                        });
                    _dateModel.CalendarRequestModels.Add(month);
                }
                _dateModelList.Add(_dateModel);
                return true;
            }
            catch (Exception ex)
            {
                // On failure the shared list stays empty and false is returned, as in
                // PrepareDateTime.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                await Task.Delay(0);
                return false;
            }
        }
        /// <summary>
        /// Lists every Gregorian day from startDate to endDate inclusive, each with its Ethiopian
        /// day number and an enable flag; October 11 to November 9 yields 30 entries, and a
        /// startDate after endDate yields none.
        /// </summary>
        public async Task<List<Dates>> PopulateETDays(DateTime startDate, DateTime endDate, DateTime minDate, DateTime maxDate, bool isReverseOrder = false)
        {
            var dates = new List<Dates>();
            bool isDisabledate = false;
            while (startDate <= endDate)
            {
                if (isReverseOrder)
                {
                    // Reverse order enables only days from maxDate up to minDate inclusive,
                    // treating minDate as the later limit.
                    if (minDate < startDate || maxDate > startDate)
                    {
                        isDisabledate = true;
                    }
                    else
                    {
                        isDisabledate = false;
                    }
                }
                else
                {
                    // Forward order disables days before minDate or after maxDate. When maxDate
                    // carries a time of day, the day at midnight on that date is still not after
                    // it and stays enabled.
                    if (minDate > startDate || maxDate < startDate)
                    {
                        isDisabledate = true;
                    }
                    else
                    {
                        isDisabledate = false;
                    }
                }

                // The flag is set again on every pass, so each entry reflects only its own day.
                dates.Add(new Dates { Day = new EthiopianDate(startDate).Day, dateTime = startDate, isDisableDate = isDisabledate });
                startDate = startDate.AddDays(1);
            }
            return dates;
        }

        /// <summary>
        /// This forwards the result to the platform implementation registered for ICalleTo.
        /// </summary>
        public void OnActivityResult(int requestCode, string resultCode, string data)
        {
            DependencyService.Get<ICalleTo>().OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// This shared implementation does nothing. The screen is opened by the platform-registered
        /// ICalleTo.
        /// </summary>
        public Task OpenDatePicker(Action<ETCalendarResoponseModel> _action, DateSelectionMode dateSelectionMode, DateTime? departureDate, DateTime? returnDate, bool isReverseOrder = false)
        {
            return Task.CompletedTask;
        }
    }
}
