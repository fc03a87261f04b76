/*
 * Builds a travel date picker. The constructor turns a span of dates into a list of months,
 * Gregorian or Ethiopian depending on a setting, and renders each month as a title, a weekday row
 * and a seven-column grid of day buttons. Every day button is also recorded in
 * SeatMapCustomButtonList with its date and a name key built from that date. That list is the only
 * way the click and clear handlers get back to the buttons. calendarButton_Clicked moves the view
 * model through a small state machine keyed on which of DepartureDate and ReturnDate are set,
 * recolouring buttons as it goes, and OnClearDates_Clicked repaints the selection plain and resets
 * the view model's dates, title and confirm text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using EthiopianCalendar;
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Plugin.Settings;
using System.Globalization;

namespace DallaVex.Shared
{
    public partial class CalendarPage : CalendarPageXaml
    {
        /// <summary>
        /// Holds one entry for every day button the constructor builds, including filler days from
        /// adjacent months. Click handling finds entries by ButtonId, while range painting and
        /// clearing find them by the Name key. Filler days have an empty Name, so a date lookup
        /// never matches them.
        /// </summary>
        List<SeatMapCustomButton> SeatMapCustomButtonList = new List<SeatMapCustomButton>();


        Button currentSelectedButton;
        /// <summary>
        /// Set once in the constructor from startingReferenceDate or the current time. It anchors
        /// the month count, and OnClearDates_Clicked restores SelectedDateMonth and StartDate to
        /// it.
        /// </summary>
        readonly DateTime StartingReferenceDate;

        /// <summary>
        /// Formats month titles and the month part of every Name key. The handlers rebuild keys
        /// with this same culture, so it must not change after the buttons are registered, or
        /// lookups stop matching.
        /// </summary>
        CultureInfo currentCalture = new CultureInfo(Utility.GetLocalizedLanguageCode(false));

        /// <summary>
        /// minimumDepartureTime and maximumDepartureTime bound which days are enabled. With
        /// isReverseOrder the months run backwards from the reference date, and the minimum acts as
        /// the later bound and the maximum as the earlier one. Exceptions are logged and not
        /// rethrown, so the page still exists with whatever months were added before the failure.
        /// </summary>
        public CalendarPage(TripType tripType, Action<DateTime, DateTime?> selectedDatesAction, DateTime? departureDate,
                                DateTime? returnDate, DateTime minimumDepartureTime, DateTime maximumDepartureTime,
                                    DateTime? startingReferenceDate = null, bool isReverseOrder = false)
        {
            try
            {
                if (DallaVex.Shared.Resources.Culture?.Name == "th")
                {
                    // The app has a mixture of Thai date items and English date items
                    // as a result we had to change this because of the Thai language labels.
                    // we content the fact that this is calendar does not need to be translated to the Thai language
                    currentCalture = new CultureInfo("en-US");
                }

                ViewModel.StartingReferenceDate = StartingReferenceDate;

                // Falls back to DateTime.Now when no reference date is passed; both month loops
                // count from this value.
                this.StartingReferenceDate = startingReferenceDate ?? DateTime.Now;
                ViewModel.TripType = tripType;
                ViewModel.OnSelectedDates = selectedDatesAction;
                ViewModel.DepartureDate = departureDate;
                ViewModel.ReturnDate = returnDate;
                // StartDate starts at the minimum departure time. The Ethiopian branch starts its
                // months from it, while the Gregorian loop overwrites it with the first day of
                // each month it builds.
                ViewModel.StartDate = minimumDepartureTime;
                ViewModel.SelectedDateMonth = this.StartingReferenceDate;
                // calendarStackLayout comes from the XAML created here, so every child added below
                // depends on this call running first.
                InitializeComponent();

                // A multi-city selection keeps only a departure date, so the view model's return
                // date is dropped. The grid painting below still reads the returnDate parameter,
                // not the view model.
                if (ViewModel.TripType == TripType.MultiCities)
                {
                    ViewModel.ReturnDate = null;
                }

                List<Month> months = new List<Month>();
                DateTime maxDepartureDate = maximumDepartureTime;

                // month is reused: the Gregorian branch fills it as the first month, while the
                // Ethiopian loop replaces it on every pass.
                Month month = new Month();


                // Each pass of the Ethiopian loop takes one Gregorian month and builds the
                // Ethiopian month that begins in it, using fixed Gregorian start and end days. In
                // Gregorian years with Year % 4 == 3, the months from September to December start
                // one day later. In years with Year % 4 == 0, January and February do.
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    // From passed starting date to last ending date

                    DateTime firstDate = ViewModel.StartDate.AddMonths(-1);
                    // Forward order starts one month before StartDate, which adds the Ethiopian
                    // month beginning in the previous Gregorian month; reverse order starts at
                    // StartDate itself.
                    if (isReverseOrder)
                    {
                        firstDate = ViewModel.StartDate;
                    }

                    // Counts 13 per year of difference plus 2. Example: reference January 2024 and
                    // maximum March 2024 give 0*13 + 3 - 1 + 2 = 4 passes from firstDate. Each
                    // September pass adds a second month, so months can end up with more entries
                    // than count.
                    int count = ((maxDepartureDate.Year - StartingReferenceDate.Year) * 13) + maxDepartureDate.Month - StartingReferenceDate.Month+2;
                    if (isReverseOrder)
                    {
                        // Negating makes count positive when the maximum lies before the reference
                        // date; the loop then walks backwards with AddMonths(-i).
                        count = -1 * count;
                    }

                    for (int i = 0; i < count; i++)
                    {
                        DateTime day = firstDate.AddMonths(i);

                        if (isReverseOrder)
                        {
                            day = firstDate.AddMonths(-1 * i);
                        }

                        // Normalised to the first of the month; only Year and Month of day are
                        // read below.
                        day = new DateTime(day.Year, day.Month, 1);

                        month = new Month();
                        // September yields two entries: the short Pagume month from 6 September,
                        // then Meskerem. Example: 2023 (2023 % 4 == 3) gives Pagume 6 to 11
                        // September and Meskerem 12 September to 11 October. 2024 gives Pagume 6
                        // to 10 September and Meskerem 11 September to 10 October.
                        if (day.Month == 9)
                        {
                            int mydate = 11, date10 = 12;
                            int date11 = 11;

                            if(day.Year%4 != 3 )
                            {
                                mydate = 10;
                                date10 = 11;
                                date11 = 10;
                            }
                            month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 9, 6),  new DateTime(day.Year, 9, mydate));


                            // The title's Ethiopian year is taken from 6 September, a date inside
                            // the Pagume range.
                            EthiopianDate etDate = new EthiopianDate(new DateTime(day.Year, 9, 6));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.PuagumeET, etDate.Year);

                            // Pagume is added here; the Meskerem month built next is added by the
                            // shared Add at the end of the pass.
                            months.Add(month);

                            month = new Month();

                            month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 9, date10), new DateTime(day.Year, 10, date11));

                            etDate = new EthiopianDate(new DateTime(day.Year, 9, date10));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.SeptemberET, etDate.Year);
                        }
                        else if (day.Month == 10)
                        {
                            // Each remaining branch names the month from a day inside its range
                            // and passes the first and last Gregorian days of the Ethiopian month
                            // to BuildMonthsEC.
                            EthiopianDate etDate = new EthiopianDate(new DateTime(day.Year, 10, 13));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.OctoberET, etDate.Year);
                            // Example: October 2023 (2023 % 4 == 3) gives 12 October to 10
                            // November, and October 2024 gives 11 October to 9 November.
                            if (day.Year % 4 == 3)
                            {
                                month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 10, 12), new DateTime(day.Year, 11, 10));
                            }
                            else
                            {
                                month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 10, 11), new DateTime(day.Year, 11, 9));
                            }
                        }
                        else if (day.Month == 11)
                        {
                            EthiopianDate etDate = new EthiopianDate(new DateTime(day.Year, 11, 12));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.NovemberET, etDate.Year);

                            if (day.Year % 4 == 3)
                            {
                                month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 11, 11), new DateTime(day.Year, 12, 10));
                            }
                            else
                            {
                                month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 11, 10), new DateTime(day.Year, 12, 9));
                            }
                        }
                        else if (day.Month == 12)
                        {
                            EthiopianDate etDate = new EthiopianDate(new DateTime(day.Year, 12, 12));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.DecemberET, etDate.Year);

                            if (day.Year % 4 == 3)
                            {
                                // The end date falls in January of the next Gregorian year, so its
                                // year comes from day.AddMonths(1). Example: December 2023 gives
                                // 11 December 2023 to 9 January 2024.
                                month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 12, 11), new DateTime(day.AddMonths(1).Year, 1, 9));
                            }
                            else
                            {
                                month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 12, 10), new DateTime(day.AddMonths(1).Year, 1, 8));
                            }
                        }
                        else if (day.Month == 1)
                        {
                            EthiopianDate etDate = new EthiopianDate(new DateTime(day.Year, 1, 11));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.JanuaryET, etDate.Year);

                            // From January the one-day shift follows Year % 4 == 0, the Gregorian
                            // year after the one whose September to December were shifted.
                            // Example: 2024 gives 10 January to 8 February, and 2025 gives 9
                            // January to 7 February.
                            if (day.Year % 4 == 0)
                            {
                                month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 1, 10), new DateTime(day.Year, 2, 8));
                            }
                            else
                            {
                                month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 1, 9), new DateTime(day.Year, 2, 7));
                            }
                        }
                        else if (day.Month == 2)
                        {
                            EthiopianDate etDate = new EthiopianDate(new DateTime(day.Year, 2, 10));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.FebruaryET, etDate.Year);

                            if (day.Year % 4 == 0)
                            {
                                month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 2, 9), new DateTime(day.Year, 3, 9));
                            }
                            else
                            {
                                // Both February branches end on 9 March, so the month is one day
                                // longer when it starts on 8 February.
                                month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 2, 8), new DateTime(day.Year, 3, 9));
                            }
                        }
                        else if (day.Month == 3)
                        {
                            EthiopianDate etDate = new EthiopianDate(new DateTime(day.Year, 3, 10));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.MarchET, etDate.Year);

                            // From March onwards the ranges no longer depend on the year.
                            month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 3, 10), new DateTime(day.Year, 4, 8));
                        }
                        else if (day.Month == 4)
                        {
                            EthiopianDate etDate = new EthiopianDate(new DateTime(day.Year, 4, 9));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.AprilET, etDate.Year);

                            month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 4, 9), new DateTime(day.Year, 5, 8));
                        }
                        else if (day.Month == 5)
                        {
                            EthiopianDate etDate = new EthiopianDate(new DateTime(day.Year, 5, 9));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.MayET, etDate.Year);

                            month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 5, 9), new DateTime(day.Year, 6, 7));
                        }
                        else if (day.Month == 6)
                        {
                            EthiopianDate etDate = new EthiopianDate(new DateTime(day.Year, 6, 8));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.JuneET, etDate.Year);

                            month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 6, 8), new DateTime(day.Year, 7, 7));
                        }
                        else if (day.Month == 7)
                        {
                            EthiopianDate etDate = new EthiopianDate(new DateTime(day.Year, 7, 8));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.JulyET, etDate.Year);

                            month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 7, 8), new DateTime(day.Year, 8, 6));
                        }
                        else if (day.Month == 8)
                        {
                            EthiopianDate etDate = new EthiopianDate(new DateTime(day.Year, 8, 7));
                            month.MonthName = string.Format("{0}-{1}", DallaVex.Shared.Resources.AugestET, etDate.Year);

                            // Ends on 5 September, the day before the next September pass starts
                            // Pagume on the 6th.
                            month.Weeks = ViewModel.BuildMonthsEC(new DateTime(day.Year, 8, 7), new DateTime(day.Year, 9, 5));
                        }
                        // Adds this pass's single month, or Meskerem in a September pass.
                        months.Add(month);
                    }

                    string itemJSON = JsonConvert.SerializeObject(months);
                }
                else
                {
                    // From passed starting date to last ending date

                    month.Weeks = ViewModel.BuildMonth(new DateTime(ViewModel.SelectedDateMonth.Year, ViewModel.SelectedDateMonth.Month, 1), ViewModel.SelectedDateMonth);
                    // The first month is built and labelled from SelectedDateMonth, so its days
                    // match its title and the months that follow.
                    month.MonthName = ViewModel.SelectedDateMonth.ToString("MMMM yyyy", currentCalture);

                    months.Add(month);

                    // Counts months from the reference month through the maximum month, inclusive.
                    // Example: reference March 2024 and maximum February 2025 give 1*12 + 2 - 3 +
                    // 1 = 12, so the loop adds 11 months after the first one, ending with February
                    // 2025.
                    int count = ((maxDepartureDate.Year - StartingReferenceDate.Year) * 12) + maxDepartureDate.Month - StartingReferenceDate.Month + 1;
                    if (isReverseOrder)
                    {
                        count = -1 * count;
                    }

                    // Starts at 1 because the reference month was already added above.
                    for (int i = 1; i < count; i++)
                    {
                        // ViewModel.StartDate doubles as the loop cursor, so after construction it
                        // holds the first day of the last month built rather than
                        // minimumDepartureTime.
                        ViewModel.StartDate = StartingReferenceDate.AddMonths(i);

                        if (isReverseOrder)
                        {
                            ViewModel.StartDate = StartingReferenceDate.AddMonths(-1 * i);
                        }

                        // Trimmed to the first of the month, then passed to BuildMonth as both the
                        // month start and the reference date.
                        ViewModel.StartDate = new DateTime(ViewModel.StartDate.Year, ViewModel.StartDate.Month, 1);

                        month = new Month();
                        month.Weeks = ViewModel.BuildMonth(ViewModel.StartDate, ViewModel.StartDate);
                        month.MonthName = ViewModel.StartDate.ToString("MMMM yyyy", currentCalture);

                        months.Add(month);
                    }
                }

                List<Grid> gridList = new List<Grid>();

                Grid gridCalendar = null;



                Color calendarButtonButtonBackgroundColor = Color.White;
                Color calendarButtonButtonTextColor = (Color)Application.Current.Resources["etColor"];

                for (int i = 0; i < months.Count; i++)
                {

                    // Each month adds three children to calendarStackLayout in order: the title
                    // label, the weekday header from GetWeekDaysGrid, then the day grid.
                    StackLayout stackL = new StackLayout()
                    {
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Center,
                        Children = {
                            new Label {
                                Text = months[i].MonthName,
                                VerticalOptions = LayoutOptions.Center,
                                HorizontalOptions = LayoutOptions.Center,
                                FontFamily = "RobotoBold",
                                TextColor = Color.Black,
                                FontSize = 18
                            }
                        },
                        Padding = new Thickness(10, 0, 0, 0)
                    };
                    calendarStackLayout.Children.Add(stackL);
                    calendarStackLayout.Children.Add(ViewModel.GetWeekDaysGrid());

                    gridCalendar = new Grid();
                    RowDefinitionCollection rowDefinitions = new RowDefinitionCollection();
                    ColumnDefinitionCollection columnDefinitions = new ColumnDefinitionCollection();
                    int gridRowNumber = months[i].Weeks.Count;
                    // Row heights use integer division: 2 stars for four or five weeks, 1 star for
                    // six. Every row of one grid gets the same value, so the rows share height
                    // equally either way.
                    rowDefinitions.Add(new RowDefinition { Height = new GridLength((10 / gridRowNumber), GridUnitType.Star) });
                    // The row count is built up in steps: one row, a second for exactly two weeks,
                    // four more for more than two weeks, and a sixth for exactly six weeks. So
                    // three or four weeks still get five rows, and more than six weeks also get
                    // five.
                    if (months[i].Weeks.Count == 2)
                        rowDefinitions.Add(new RowDefinition { Height = new GridLength((10 / gridRowNumber), GridUnitType.Star) });
                    if (months[i].Weeks.Count > 2)
                    {
                        rowDefinitions.Add(new RowDefinition { Height = new GridLength((10 / gridRowNumber), GridUnitType.Star) });
                        rowDefinitions.Add(new RowDefinition { Height = new GridLength((10 / gridRowNumber), GridUnitType.Star) });
                        rowDefinitions.Add(new RowDefinition { Height = new GridLength((10 / gridRowNumber), GridUnitType.Star) });
                        rowDefinitions.Add(new RowDefinition { Height = new GridLength((10 / gridRowNumber), GridUnitType.Star) });
                    }
                    if (gridRowNumber == 6)
                        rowDefinitions.Add(new RowDefinition { Height = new GridLength((10 / gridRowNumber), GridUnitType.Star) });



                    // Seven equal columns, one per weekday; day k of each week goes in column k.
                    columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    gridCalendar.ColumnDefinitions = columnDefinitions;

                    gridCalendar.RowDefinitions = rowDefinitions;
                    // The 0.5 spacing lets the grey grid background show between the buttons as
                    // thin lines.
                    gridCalendar.RowSpacing = 0.5;
                    gridCalendar.ColumnSpacing = 0.5;

                    gridCalendar.BackgroundColor = Color.FromHex("#AEAEAE");

                    // Both values are reassigned for every day in the loop below, so nothing
                    // carries over from one day to the next.
                    bool IsEnabled = false;
                    Color buttonBackColor = Color.FromHex("#F0F0F0");
                    // First Set All the days according with its status (Available, Disabled, Out of Month)
                    if (departureDate.HasValue && tripType == TripType.OneWay)
                    {
                        // IsDateSelected is set when the passed dates already form a complete
                        // selection: a departure for one-way, or a departure and a return for any
                        // trip type.
                        ViewModel.IsDateSelected = true;
                    }
                    else if (departureDate.HasValue && returnDate.HasValue)
                    {
                        ViewModel.IsDateSelected = true;
                    }
                    // j is the week, which is the grid row, and k is the day within it, which is
                    // the grid column.
                    for (int j = 0; j < months[i].Weeks.Count; j++)
                    {
                        for (int k = 0; k < months[i].Weeks[j].Days.Count; k++)
                        {
                            if (isReverseOrder)
                            {
                                // In reverse order minimumDepartureTime is the later bound and
                                // maximumDepartureTime the earlier one; days outside that span are
                                // disabled and shaded darker.
                                if (months[i].Weeks[j].Days[k].Date.Date > minimumDepartureTime.Date ||
                                months[i].Weeks[j].Days[k].Date.Date < maxDepartureDate.Date)
                                {
                                    IsEnabled = false;
                                    buttonBackColor = Color.FromHex("#D4D7D5");
                                }
                                else
                                {
                                    // Inside the span, a day is clickable only when it belongs to
                                    // the month shown and its Disabled flag is off. Filler days
                                    // from adjacent months keep the darker shade.
                                    IsEnabled = months[i].Weeks[j].Days[k].IsCurrentMonth && !months[i].Weeks[j].Days[k].Disabled;
                                    buttonBackColor = months[i].Weeks[j].Days[k].IsCurrentMonth ? Color.FromHex("#F0F0F0") : Color.FromHex("#D4D7D5");
                                }
                            }
                            else
                            {
                                // Forward order disables days before the minimum or after the
                                // maximum. The comparison uses .Date on both sides, so times of
                                // day are ignored.
                                if (months[i].Weeks[j].Days[k].Date.Date < minimumDepartureTime.Date ||
                                months[i].Weeks[j].Days[k].Date.Date > maxDepartureDate.Date)
                                {
                                    IsEnabled = false;
                                    buttonBackColor = Color.FromHex("#D4D7D5");
                                }
                                else
                                {
                                    IsEnabled = months[i].Weeks[j].Days[k].IsCurrentMonth && !months[i].Weeks[j].Days[k].Disabled;
                                    buttonBackColor = months[i].Weeks[j].Days[k].IsCurrentMonth ? Color.FromHex("#F0F0F0") : Color.FromHex("#D4D7D5");
                                }
                            }


                            // AutomationId joins the month, week and day indexes as text; for
                            // month 1, week 2, day 3 it is "123".
                            Button calendarButton = new Button()
                            {
                                Text = months[i].Weeks[j].Days[k].Number,
                                TextColor = Color.Black,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                CornerRadius = 0,
                                FontSize = 12,
                                BorderWidth = 0.5,
                                WidthRequest = 40,
                                HeightRequest = 40,
                                BorderColor = Color.FromHex("#B5B5B5"),
                                IsEnabled = IsEnabled,
                                BackgroundColor = buttonBackColor,
                                AutomationId = (i).ToString() + (j).ToString() + (k).ToString()
                            };
                            // calendarDayButton refers to the same Button object as
                            // calendarButton; setting properties on either changes the one button.
                            Button calendarDayButton = calendarButton;
                            // Preselected dates are painted only on days of the month shown;
                            // filler days from neighbouring months are never painted as selected.
                            if (months[i].Weeks[j].Days[k].IsCurrentMonth)
                            {
                                // With a departure but no return passed, only the departure day is
                                // marked: dark green, white text and corner radius 20.
                                if (departureDate.HasValue && !returnDate.HasValue)
                                {
                                    if (months[i].Weeks[j].Days[k].Date.Date == departureDate.Value.Date)
                                    {
                                        calendarDayButton.BackgroundColor = (Color)Application.Current.Resources["darkGreen"];
                                        calendarDayButton.TextColor = Color.White;
                                        calendarDayButton.CornerRadius = 20;
                                    }
                                }
                                else if (departureDate.HasValue && returnDate.HasValue)
                                {
                                    // With both dates passed, every enabled day from departure to
                                    // return inclusive gets white text. The two ends are dark
                                    // green with radius 20, and the days between are light green.
                                    // Example: 5 to 8 March marks 5 and 8 dark and 6 and 7 light.
                                    ViewModel.IsDateSelected = true;
                                    if (IsEnabled)
                                    {

                                        if (months[i].Weeks[j].Days[k].Date.Date >= departureDate.Value.Date && months[i].Weeks[j].Days[k].Date.Date <= returnDate.Value.Date)
                                        {
                                            calendarDayButton.TextColor = Color.White;
                                            if (months[i].Weeks[j].Days[k].Date.Date == departureDate.Value.Date || months[i].Weeks[j].Days[k].Date.Date == returnDate.Value.Date)
                                            {
                                                calendarDayButton.BackgroundColor = (Color)Application.Current.Resources["darkGreen"];
                                                calendarDayButton.CornerRadius = 20;
                                            }
                                            else
                                            {
                                                calendarDayButton.BackgroundColor = (Color)Application.Current.Resources["lightGreen"];
                                            }
                                        }
                                    }
                                }

                            }
                            // Name is the lookup key the handlers rebuild: the Day resource text,
                            // then the month and year in currentCalture, then the two-digit day in
                            // invariant digits. For 5 March 2024 in en-US, the part after the
                            // resource text is "March-202405". Filler days get an empty Name.
                            SeatMapCustomButtonList.Add(
                                                    new SeatMapCustomButton
                                                    {
                                                        Name = months[i].Weeks[j].Days[k].IsCurrentMonth ? string.Format("{0}{1}", DallaVex.Shared.Resources.Day, months[i].Weeks[j].Days[k].Date.ToString("MMMM-yyyy", currentCalture) + months[i].Weeks[j].Days[k].Date.ToString("dd", CultureInfo.InvariantCulture)) : "",
                                                        ButtonId = calendarDayButton.Id,
                                                        IsSelected = false,
                                                        ButtonRef = calendarDayButton,
                                                        IsOccupid = false,
                                                        Date = months[i].Weeks[j].Days[k].Date
                                                    });


                            // Every day button, enabled or not, is wired to the same click
                            // handler.
                            calendarDayButton.Clicked += calendarButton_Clicked;
                            // Grid.Children.Add(view, left, top) takes the column first and then
                            // the row, so k is the column and j the row.
                            gridCalendar.Children.Add(calendarDayButton, k, j);
                        }
                    }
                    calendarStackLayout.Children.Add(gridCalendar);
                }
            }
            catch (Exception exc)
            {

                // Logs the exception with the view model and swallows it.
                exc.ErrorLog<CalendarViewModel>(this.GetType().FullName + "." + this.GetType().Name, ViewModel);
            }
        }

        /// <summary>
        /// Advances the selection one step based on which view model dates are set. With none set,
        /// it starts a selection. With only a departure set, it either replaces the departure
        /// (one-way, multi-city) or completes a range (other trip types). With both set, it clears
        /// the range and starts again from the clicked day. The code after the branches then marks
        /// the clicked button dark green with white text and radius 20.
        /// </summary>
        public void calendarButton_Clicked(object source, EventArgs args)
        {

            // A sender that is not a Button leaves the method without any change.
            var clickedCalendarButton = source as Button;

            try
            {
                if (clickedCalendarButton != null)
                {
                    currentSelectedButton = clickedCalendarButton;

                    // Matches by the button's Id. Every day button was registered in the
                    // constructor, so this finds the entry holding the button's Date.
                    var calendarButton = SeatMapCustomButtonList.Where(b => b.ButtonId == clickedCalendarButton.Id).ToList().FirstOrDefault();

                    if (ViewModel.DepartureDate == null && ViewModel.ReturnDate == null)
                    {
                        // One-way and multi-city finish with a single click, so the confirm text
                        // is set and IsDateSelected becomes true. Other trip types store the
                        // departure and wait for a return date with IsDateSelected false.
                        if (ViewModel.TripType == TripType.OneWay || ViewModel.TripType == TripType.MultiCities)
                        {
                            ViewModel.DepartureDate = calendarButton.Date;
                            ViewModel.CalendarTitle = DallaVex.Shared.Resources.FlightDateSelected;
                            ViewModel.ConfirmButtonText = DallaVex.Shared.Resources.ConfirmDate;
                            ViewModel.IsDateSelected = true;

                            clickedCalendarButton.CornerRadius = 20;
                            clickedCalendarButton.BackgroundColor = (Color)Application.Current.Resources["darkGreen"]; ;
                            clickedCalendarButton.TextColor = Color.White;
                        }
                        else
                        {
                            ViewModel.DepartureDate = calendarButton.Date;
                            ViewModel.CalendarTitle = DallaVex.Shared.Resources.ChooseReturnDate;
                            ViewModel.IsDateSelected = false;
                        }
                    }
                    else if (ViewModel.DepartureDate != null && ViewModel.ReturnDate == null)
                    {
                        if (ViewModel.TripType == TripType.OneWay || ViewModel.TripType == TripType.MultiCities)
                        {
                            // Clicking a different date repaints the previous departure button
                            // plain, finding it by its Name key; clicking the same date skips this
                            // and only repaints that button as selected.
                            if (ViewModel.DepartureDate != null && ViewModel.DepartureDate.Value.Date != calendarButton.Date)
                            {
                                var dateBeforeSelectedButton = SeatMapCustomButtonList.Where(b => b.Name == string.Format("{0}{1}", DallaVex.Shared.Resources.Day, ViewModel.DepartureDate?.ToString("MMMM-yyyy", currentCalture) + ViewModel.DepartureDate?.ToString("dd", CultureInfo.InvariantCulture))).ToList().FirstOrDefault();
                                if (dateBeforeSelectedButton != null)
                                {
                                    dateBeforeSelectedButton.ButtonRef.BackgroundColor = Color.FromHex("#F0F0F0");
                                    dateBeforeSelectedButton.ButtonRef.TextColor = Color.Black;
                                    if (dateBeforeSelectedButton.ButtonRef.CornerRadius != 0)
                                        dateBeforeSelectedButton.ButtonRef.CornerRadius = 0;
                                }
                            }

                            ViewModel.DepartureDate = calendarButton.Date;
                            ViewModel.CalendarTitle = DallaVex.Shared.Resources.FlightDateSelected;
                            ViewModel.ConfirmButtonText = DallaVex.Shared.Resources.ConfirmDate;
                            ViewModel.IsDateSelected = true;

                            clickedCalendarButton.CornerRadius = 20;
                            clickedCalendarButton.BackgroundColor = (Color)Application.Current.Resources["darkGreen"]; ;
                            clickedCalendarButton.TextColor = Color.White;
                        }
                        else
                        {
                            // The second click of a range sets the return date. If it lies before
                            // the departure, the two are swapped, so DepartureDate holds the
                            // earlier date from here on.
                            ViewModel.ReturnDate = calendarButton.Date;
                            var tempReturnDate = ViewModel.ReturnDate == null ? (DateTime?)null : ViewModel.ReturnDate.Value.Date;
                            var tempdepartureDate = ViewModel.DepartureDate == null ? (DateTime?)null : ViewModel.DepartureDate.Value.Date;
                            if (tempReturnDate < tempdepartureDate)
                            {
                                var temp = ViewModel.DepartureDate.Value;
                                ViewModel.DepartureDate = ViewModel.ReturnDate;
                                ViewModel.ReturnDate = temp;
                            }

                            // Both dates are non-null here, and Convert.ToDateTime unboxes them,
                            // so daysDiff is the span in days between departure and return.
                            var daysDiff =
                           (Convert.ToDateTime(ViewModel.ReturnDate, CultureInfo.InvariantCulture) -
                                       Convert.ToDateTime(ViewModel.DepartureDate, CultureInfo.InvariantCulture)).TotalDays;


                            var tempDepartureDate = ViewModel.DepartureDate;
                            // Paints only the days strictly between the two ends light green.
                            // Example: 5 to 9 March gives daysDiff 4, so the loop runs for i = 0,
                            // 1, 2 and paints 6, 7 and 8 March. The two ends keep the dark green
                            // from their own clicks.
                            for (int i = 0; i < daysDiff - 1; i++)
                            {
                                tempDepartureDate = tempDepartureDate?.AddDays(1);
                                var dateInLineWithSelected = SeatMapCustomButtonList.Where(b => b.Name == string.Format("{0}{1}", DallaVex.Shared.Resources.Day, tempDepartureDate?.ToString("MMMM-yyyy", currentCalture) + tempDepartureDate?.ToString("dd", CultureInfo.InvariantCulture))).ToList().FirstOrDefault();
                                if (dateInLineWithSelected != null)
                                {
                                    dateInLineWithSelected.ButtonRef.BackgroundColor = (Color)Application.Current.Resources["lightGreen"];
                                    dateInLineWithSelected.ButtonRef.TextColor = Color.White;
                                }
                            }

                            if (ViewModel.DepartureDate != null && ViewModel.ReturnDate != null)
                            {
                                TimeSpan diff = (Convert.ToDateTime(ViewModel.ReturnDate, CultureInfo.InvariantCulture)) -
                           (Convert.ToDateTime(ViewModel.DepartureDate, CultureInfo.InvariantCulture));
                                var daysDif = diff.TotalDays;

                                // Ranges longer than one day show the inclusive day count in the
                                // title: 5 to 9 March gives 4 + 1 = 5. A difference of 0 or 1 uses
                                // the single-date texts instead.
                                if (daysDif > 1)
                                {
                                    ViewModel.CalendarTitle = string.Format("{0} " + DallaVex.Shared.Resources.DaySelected, daysDif + 1);
                                    ViewModel.ConfirmButtonText = DallaVex.Shared.Resources.ConfirmDates;
                                }
                                else
                                {
                                    ViewModel.CalendarTitle = DallaVex.Shared.Resources.DaysSelectedIs1;
                                    ViewModel.ConfirmButtonText = DallaVex.Shared.Resources.ConfirmDate;
                                }
                            }
                            ViewModel.IsDateSelected = true;

                        }
                    }
                    else if (ViewModel.DepartureDate != null && ViewModel.ReturnDate != null)
                    {
                        if (ViewModel.DepartureDate != null && ViewModel.ReturnDate != null)
                        {
                            // With a full range set, a click starts over: the old range is
                            // repainted plain, the clicked day becomes the new departure, and the
                            // title asks for a return date again.
                            var tempdaysDiff =
                      (Convert.ToDateTime(ViewModel.ReturnDate, CultureInfo.InvariantCulture) -
                                  Convert.ToDateTime(ViewModel.DepartureDate, CultureInfo.InvariantCulture)).TotalDays;
                            ViewModel.CalendarTitle = DallaVex.Shared.Resources.ChooseReturnDate;
                            ViewModel.IsDateSelected = false;
                            var tempDepartureDate = ViewModel.DepartureDate;

                            // ViewModel.DepartureDate itself is the cursor here, moving forward
                            // one day per pass, and is replaced by the clicked date afterwards.
                            // The loop runs tempdaysDiff + 2 times, so for 5 to 9 March it resets
                            // the buttons for 5 through 10 March.
                            for (int i = 0; i <= tempdaysDiff + 1; i++)
                            {
                                var dateInLineWithSelected = SeatMapCustomButtonList.Where(b => b.Name == string.Format("{0}{1}", DallaVex.Shared.Resources.Day, ViewModel.DepartureDate?.ToString("MMMM-yyyy", currentCalture) + ViewModel.DepartureDate?.ToString("dd", CultureInfo.InvariantCulture))).ToList().FirstOrDefault();
                                if (dateInLineWithSelected != null)
                                {
                                    dateInLineWithSelected.ButtonRef.BackgroundColor = Color.FromHex("#F0F0F0");
                                    dateInLineWithSelected.ButtonRef.TextColor = Color.Black;
                                    if (dateInLineWithSelected.ButtonRef.CornerRadius != 0)
                                        dateInLineWithSelected.ButtonRef.CornerRadius = 0;
                                }

                                ViewModel.DepartureDate = ViewModel.DepartureDate?.AddDays(1);
                            }
                            // The clicked day becomes the new departure and the return is cleared,
                            // which puts the state back into the departure-only case for the next
                            // click.
                            ViewModel.DepartureDate = calendarButton.Date;
                            ViewModel.ReturnDate = null;
                        }

                    }
                    // Runs after every branch, so the clicked button ends up marked as selected
                    // even when a branch above had already painted it.
                    clickedCalendarButton.CornerRadius = 20;
                    clickedCalendarButton.BackgroundColor = (Color)Application.Current.Resources["darkGreen"]; ;
                    clickedCalendarButton.TextColor = Color.White;
                }
            }

            catch (Exception exc)
            {
                // Errors are logged with the clicked button and not rethrown.
                exc.ErrorLog<Button>(this.GetType().FullName + "." + this.GetType().Name, clickedCalendarButton);
            }
        }

        /// <summary>
        /// Repaints the current selection plain through the Name keys, then resets the view model
        /// to no selection, with the reference date as the shown month and as StartDate.
        /// DepartureDate is used as a moving cursor in the range loop before it is set to null.
        /// </summary>
        public async void OnClearDates_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (ViewModel.DepartureDate != null && ViewModel.ReturnDate != null)
                {
                    var daysDif = ((Convert.ToDateTime(ViewModel.ReturnDate, CultureInfo.InvariantCulture)) -
                   (Convert.ToDateTime(ViewModel.DepartureDate, CultureInfo.InvariantCulture))).TotalDays;

                    // The loop is inclusive: 5 to 9 March gives daysDif 4 and resets five buttons,
                    // 5 through 9 March.
                    for (int i = 0; i <= daysDif; i++)
                    {
                        var calendarButton = SeatMapCustomButtonList.Where(b => b.Name == string.Format("{0}{1}", DallaVex.Shared.Resources.Day, ViewModel.DepartureDate?.ToString("MMMM-yyyy", currentCalture) + ViewModel.DepartureDate?.ToString("dd", CultureInfo.InvariantCulture))).ToList().FirstOrDefault();
                        if (calendarButton != null)
                        {
                            calendarButton.ButtonRef.BackgroundColor = Color.FromHex("#F0F0F0");
                            calendarButton.ButtonRef.TextColor = Color.Black;
                            // Only rounded buttons, the departure and return ends, have their
                            // radius reset; the light green days between them already have radius
                            // 0.
                            if (calendarButton.ButtonRef.CornerRadius > 2)
                                calendarButton.ButtonRef.CornerRadius = 0;
                        }
                        ViewModel.DepartureDate = ViewModel.DepartureDate?.AddDays(1);
                    }
                }
                else if (ViewModel.DepartureDate != null && ViewModel.ReturnDate == null)
                {
                    // With only a departure set, there is a single button to repaint.
                    var calendarButton = SeatMapCustomButtonList.Where(b => b.Name == string.Format("{0}{1}", DallaVex.Shared.Resources.Day, ViewModel.DepartureDate?.ToString("MMMM-yyyy", currentCalture) + ViewModel.DepartureDate?.ToString("dd", CultureInfo.InvariantCulture))).ToList().FirstOrDefault();
                    if (calendarButton != null)
                    {
                        calendarButton.ButtonRef.BackgroundColor = Color.FromHex("#F0F0F0");
                        calendarButton.ButtonRef.TextColor = Color.Black;
                        if (calendarButton.ButtonRef.CornerRadius > 2)
                            calendarButton.ButtonRef.CornerRadius = 0;
                    }
                }

                // StartDate goes back to the reference date, not to the minimumDepartureTime the
                // constructor first assigned.
                ViewModel.SelectedDateMonth = StartingReferenceDate;
                ViewModel.StartDate = StartingReferenceDate;
                ViewModel.DepartureDate = null;
                ViewModel.ReturnDate = null;
                ViewModel.IsDateSelected = false;
                // The title asks for a departure date again, and the confirm text returns to its
                // single-date form.
                ViewModel.CalendarTitle = DallaVex.Shared.Resources.ChooseDeparureDate;
                ViewModel.ConfirmButtonText = DallaVex.Shared.Resources.ConfirmDate;
            }

            catch (Exception exc)
            {
                exc.ErrorLog<CalendarViewModel>(this.GetType().FullName + "." + this.GetType().Name, ViewModel);
            }
        }
    }
}
