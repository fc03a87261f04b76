/*
 * Builds the data behind a date-picker calendar: weeks of CalendarDay items and a header grid of
 * weekday labels. It can build Gregorian weeks for one month, or a continuous Sunday-first run of
 * weeks labelled with Ethiopian day numbers. BuildMonth drives BuildWeek, and the two share the
 * DateOfTheMonth cursor. Each BuildWeek call reads the cursor and moves it forward seven days, so
 * the cursor must be set before the first call. StartingReferenceDate decides which Gregorian days
 * are disabled and which one is marked today. When the user confirms, the command passes
 * DepartureDate and ReturnDate to the OnSelectedDates callback and then awaits the page service's
 * OnPopAsync.
 */
using EthiopianCalendar;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class CalendarViewModel : BaseViewModel
    {
        /// <summary>
        /// Receives the departure date and the optional return date when the confirm command runs.
        /// </summary>
        public Action<DateTime, DateTime?> OnSelectedDates { get; set; }
        /// <summary>
        /// Scratch flag that BuildWeek rewrites for every day it builds, so after a call it only
        /// reflects the last day of that week.
        /// </summary>
        public bool IsDisable { get; set; }
        public TripType TripType { get; set; }
        /// <summary>
        /// Shared cursor: BuildMonth sets it, and each BuildWeek call starts from it and leaves it
        /// seven days later.
        /// </summary>
        public DateTime DateOfTheMonth { get; set; }
        public DateTime SelectedDateMonth { get; set; }
        /// <summary>
        /// Only BuildMonthsEC reads this, to keep one padding day enabled; the comparison includes
        /// the time of day.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime? DepartureDate { get; set; }
        public DateTime? ReturnDate { get; set; }
        /// <summary>
        /// Reference for BuildWeek: days before its date are disabled, and the day on its date is
        /// flagged as today.
        /// </summary>
        public DateTime StartingReferenceDate;
        bool isDateSelected;
        public bool IsDateSelected
        {
            get
            {
                return isDateSelected;
            }
            set
            {
                isDateSelected = value;
                SetPropertyChanged(nameof(IsDateSelected));
            }
        }
        string confirmButtonText;
        public string ConfirmButtonText
        {
            get
            {
                return confirmButtonText;
            }
            set
            {
                confirmButtonText = value;
                SetPropertyChanged(nameof(ConfirmButtonText));
            }
        }
        string calendarTitle;
        public string CalendarTitle
        {
            get
            {
                return calendarTitle;
            }
            set
            {
                calendarTitle = value;
                SetPropertyChanged(nameof(CalendarTitle));
            }
        }
        public ICommand OnConfirmDateButtonClickedCommand { get; private set; }
        public CalendarViewModel()
        {
            CalendarTitle = Resources.ChooseDeparureDate;
            ConfirmButtonText = Resources.ConfirmDate;
            OnConfirmDateButtonClickedCommand = new Command(async () => await OnConfirmDateButton_Clicked());
        }
        async Task OnConfirmDateButton_Clicked()
        {
            // DepartureDate must be set before this runs because its Value is read. ReturnDate is
            // passed through and may be null.
            OnSelectedDates?.Invoke(DepartureDate.Value, ReturnDate);
            await PageService.GetPageServiceInstance.OnPopAsync();
        }
        /// <summary>
        /// Sets the cursor to start and adds weeks until at least four are built and the last week
        /// moved the cursor into a new month. Example: start is Friday 1 March 2024. The first week
        /// backs up to Sunday 25 Feb. Weeks then begin on 25 Feb, 3, 10, 17, 24 and 31 Mar. The
        /// sixth week leaves the cursor on 7 Apr, so the loop stops with six weeks.
        /// </summary>
        public List<Week> BuildMonth(
                                     DateTime start,
                                     DateTime month)
        {
            DateOfTheMonth = start;

            var weeks = new List<Week>();

            bool isDone = false;
            var lastMonth = DateOfTheMonth.Month;
            int count = 0;
            while (!isDone)
            {
                weeks.Add(BuildWeek(month));
                // count++ is false for the first three weeks, which guarantees four weeks.
                // lastMonth starts as the month of start, not of the backed-up Sunday.
                isDone = (count++ > 2) && (lastMonth != DateOfTheMonth.Month);
                lastMonth = DateOfTheMonth.Month;
            }

            return weeks;
        }
        /// <summary>
        /// Lays out weeks from the Sunday on or before startDate through endDate. The result is
        /// empty if endDate is earlier than that Sunday.
        /// </summary>
        public List<Week> BuildMonthsEC(DateTime startDate, DateTime endDate)
        {
            var weeks = new List<Week>();
            DateTime monthStartDate = startDate;
            var number = 0;
            // Each weekday name maps to how many days to step back to Sunday. Sunday matches no
            // branch and keeps 0.
            if (monthStartDate.DayOfWeek.ToString().Equals("Monday", StringComparison.OrdinalIgnoreCase))
            {
                number = 1;
            }
            if (monthStartDate.DayOfWeek.ToString().Equals("Tuesday", StringComparison.OrdinalIgnoreCase))
            {
                number = 2;
            }
            if (monthStartDate.DayOfWeek.ToString().Equals("Wednesday", StringComparison.OrdinalIgnoreCase))
            {
                number = 3;
            }
            if (monthStartDate.DayOfWeek.ToString().Equals("Thursday", StringComparison.OrdinalIgnoreCase))
            {
                number = 4;
            }
            if (monthStartDate.DayOfWeek.ToString().Equals("Friday", StringComparison.OrdinalIgnoreCase))
            {
                number = 5;
            }
            if (monthStartDate.DayOfWeek.ToString().Equals("Saturday", StringComparison.OrdinalIgnoreCase))
            {
                number = 6;
            }
            // Example: a Wednesday startDate steps back 3 days, so Sunday, Monday and Tuesday
            // become leading days before the range.
            monthStartDate = monthStartDate.AddDays(-number);

            while (monthStartDate <= endDate)
            {
                var week = new List<CalendarDay>();
                for (int i = 0; i < 7; i++)
                {
                    // The final week stops at endDate, so it can hold fewer than seven days.
                    if (!(monthStartDate <= endDate))
                        break;

                    // Name is the invariant English Gregorian weekday, and Number is the Ethiopian
                    // day of the month. Every day counts as current month; only days before
                    // startDate start out disabled.
                    var day = new CalendarDay
                    {
                        Name = monthStartDate.ToString("ddd", CultureInfo.InvariantCulture),
                        Number = new EthiopianDate(monthStartDate).Day.ToString(),
                        IsCurrentMonth = true,
                        IsToday = monthStartDate.Date == DateTime.Today,
                        Disabled = monthStartDate.Date < startDate.Date,
                        Date = monthStartDate
                    };

                    // A leading day stays enabled only if its midnight date equals StartDate
                    // exactly.
                    if (day.Disabled)
                    {
                        if (day.Date.Date == StartDate)
                        {
                            day.Disabled = false;
                        }
                    }

                    week.Add(day);
                    monthStartDate = monthStartDate.AddDays(1);
                }

                weeks.Add(new Week { Days = week });
            }

            return weeks;
        }
        /// <summary>
        /// Builds seven consecutive days from the cursor and leaves the cursor on the following
        /// day. On any exception it logs and returns an empty Week.
        /// </summary>
        public Week BuildWeek(DateTime selectedMonth)
        {
            try
            {
                var week = new Week();
                List<CalendarDay> days = new List<CalendarDay>();
                var firstOfMonth = new DateTime(DateOfTheMonth.Year, DateOfTheMonth.Month, 1);
                var number = 0;
                // Alignment to Sunday happens only when the cursor sits exactly on the first of
                // its month, which is normally the first call from BuildMonth. A later Sunday that
                // falls on the 1st maps to 0 and does not move.
                if (DateOfTheMonth.Date == firstOfMonth.Date)
                {
                    if (DateOfTheMonth.DayOfWeek.ToString().Equals("Monday", StringComparison.OrdinalIgnoreCase))
                    {
                        number = 1;
                    }
                    if (DateOfTheMonth.DayOfWeek.ToString().Equals("Tuesday", StringComparison.OrdinalIgnoreCase))
                    {
                        number = 2;
                    }
                    if (DateOfTheMonth.DayOfWeek.ToString().Equals("Wednesday", StringComparison.OrdinalIgnoreCase))
                    {
                        number = 3;
                    }
                    if (DateOfTheMonth.DayOfWeek.ToString().Equals("Thursday", StringComparison.OrdinalIgnoreCase))
                    {
                        number = 4;
                    }
                    if (DateOfTheMonth.DayOfWeek.ToString().Equals("Friday", StringComparison.OrdinalIgnoreCase))
                    {
                        number = 5;
                    }
                    if (DateOfTheMonth.DayOfWeek.ToString().Equals("Saturday", StringComparison.OrdinalIgnoreCase))
                    {
                        number = 6;
                    }
                    // Example: Friday 1 March gives number 5, so the week starts on Sunday 25
                    // February.
                    DateOfTheMonth = DateOfTheMonth.AddDays(-number);
                }
                for (int i = 0; i < 7; i++)
                {
                    // Reset for every day so that the flag from the previous day does not carry
                    // over.
                    IsDisable = false;

                    // The difference is zero only when the cursor, time included, falls exactly
                    // one year after the reference date. That single day is disabled, and later
                    // days are not.
                    var diff = (DateOfTheMonth - StartingReferenceDate.Date.AddYears(1)).TotalDays;
                    if (0 == diff)
                    {
                        IsDisable = true;
                    }
                    else if (DateOfTheMonth.Date < StartingReferenceDate.Date)
                    {
                        IsDisable = true;
                    }
                    else if ((DateOfTheMonth - StartingReferenceDate).TotalDays == 0)
                    {
                        IsDisable = false;
                    }

                    // IsCurrentMonth compares month numbers only, not years. IsToday compares
                    // against the reference date, not the system clock.
                    days.Add(new CalendarDay
                    {
                        Name = DateOfTheMonth.ToString("ddd", CultureInfo.InvariantCulture),
                        Number = DateOfTheMonth.Day.ToString(),
                        IsCurrentMonth = DateOfTheMonth.Month == selectedMonth.Month,
                        IsToday = DateOfTheMonth.Date == StartingReferenceDate.Date,
                        Disabled = IsDisable,
                        Date = DateOfTheMonth
                    });
                    // Advancing here is what lets BuildMonth keep calling BuildWeek for
                    // consecutive weeks.
                    DateOfTheMonth = DateOfTheMonth.AddDays(1);
                }
                week.Days = days;
                return week;
            }
            catch (Exception ex)
            {
                // The Week constructor makes Days an empty list, so callers get no days rather
                // than null.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, selectedMonth);
                return new Week();
            }
        }
        /// <summary>
        /// Builds a one-row header of seven equal star-width columns with weekday labels. The
        /// labels run Sunday to Saturday, matching the Sunday-first weeks built above.
        /// </summary>
        public Grid GetWeekDaysGrid()
        {
            var grid = new Grid();
            RowDefinitionCollection rowCollection = new RowDefinitionCollection();
            ColumnDefinitionCollection columnDefinition = new ColumnDefinitionCollection();
            try
            {
                columnDefinition.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                columnDefinition.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                columnDefinition.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                columnDefinition.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                columnDefinition.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                columnDefinition.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                columnDefinition.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions = columnDefinition;
                grid.RowDefinitions = rowCollection;

                List<string> daysOfTheWeek = new List<string>();

                daysOfTheWeek.Add(Resources.Sun);
                daysOfTheWeek.Add(Resources.Mon);
                daysOfTheWeek.Add(Resources.Tue);
                daysOfTheWeek.Add(Resources.Wed);
                daysOfTheWeek.Add(Resources.Thu);
                daysOfTheWeek.Add(Resources.Fri);
                daysOfTheWeek.Add(Resources.Sat);
                int count = 0;
                foreach (var day in daysOfTheWeek)
                {
                    // count supplies the column index 0 to 6, and every label goes in row 0.
                    grid.Children.Add(new Label { Text = day, TextColor = Color.Black, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, FontSize = 16, IsEnabled = false, BackgroundColor = Color.White }, count++, 0);
                }
            }
            catch (Exception ex)
            {
                // The grid is still returned after a failure, holding whatever was added before
                // it.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, grid);
            }
            return grid;
        }
    }
    public class Month
    {
        public Month()
        {
            Weeks = new List<Week>();
        }
        public string MonthName { get; set; }
        public List<Week> Weeks { get; set; }
    }
    public class Week
    {
        public Week()
        {
            // Days starts as an empty list, so a Week never exposes null days.
            Days = new List<CalendarDay>();
        }
        public List<CalendarDay> Days { get; set; }
    }
    public class CalendarDay
    {
        public string Name { get; set; }
        /// <summary>
        /// Holds the Gregorian day from BuildWeek, but the Ethiopian day from BuildMonthsEC.
        /// </summary>
        public string Number { get; set; }
        public bool IsCurrentMonth { get; set; }
        public bool IsToday { get; set; }
        public bool Disabled { get; set; }
        public DateTime Date { get; set; }
    }
}
