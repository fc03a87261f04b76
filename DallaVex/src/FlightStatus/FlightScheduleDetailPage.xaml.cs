/*
 * Shows a week of flight schedules for one route as a row of tappable dates above a scrollable
 * list of flight cards, for either the outbound or the return leg. The constructor stores the
 * schedule responses and airports, then calls PrepareTheUI. PrepareTheUI takes the first response
 * for the outbound view or the last for the return view, rebuilds the date row with
 * PrepareDateColumn and the card list with PrepareFlightScheduleList, and sets the week-navigation
 * buttons. Tapped dates are kept in page fields shared by both views; a round trip needs a date
 * tapped in each view before a FlightBookingPage is pushed. The week buttons fetch new schedules
 * through the view model, shift the stored date by seven days and redraw.
 */
using DallaVex.Booking;
using DallaVex.Shared;
using EthiopianCalendar;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.FlightStatus
{
    public partial class FlightScheduleDetailPage : FlightScheduleDetailPageXaml
    {
        /// <summary>
        /// Schedule responses for the current week. PrepareTheUI draws the outbound view from the
        /// first element and the return view from the last, so a round-trip list is expected to
        /// hold the outbound response first. The week buttons replace the list only when the view
        /// model returns a non-null result.
        /// </summary>
        List<FlightScheduleResponse> FlightSchedules;
        /// <summary>
        /// Route endpoints as passed in. The return view shows them in reverse order but never
        /// swaps the fields, so booking always passes DepartureAirport as origin.
        /// </summary>
        Airport DepartureAirport;
        Airport ArrivalAirport;
        /// <summary>
        /// Dates that anchor each leg's week. The week buttons move them by seven days, and
        /// PrepareTheUI compares them with now to enable or disable those buttons.
        /// SelectedReturnDate stays at its default value unless the constructor received a round
        /// trip with a non-empty return date.
        /// </summary>
        DateTime SelectedDepartureDate;
        DateTime SelectedReturnDate;
        /// <summary>
        /// Dates picked by tapping day labels, carried from the tap handlers into the
        /// FlightBookingPage constructor. Picking an outbound date also presets the return date to
        /// seven days later, which is what a one-way booking passes on.
        /// </summary>
        DateTime departureDateBooking;
        DateTime arrivalDateBooking;
        /// <summary>
        /// Selection flags shared by every date tap handler. They survive a switch between the
        /// outbound and return views, and both are cleared just before a booking page is pushed, so
        /// the next booking starts fresh.
        /// </summary>
        bool isArrivalDateSelected = false;
        bool isDepartureDateSelected = false;
        /// <summary>
        /// One formatter instance used for every Ethiopian calendar date and time string the page
        /// builds.
        /// </summary>
        public EthiopianCalendarFormatter etCalenar;
        /// <summary>
        /// True while the outbound leg is shown. Tap handlers read it when the tap happens rather
        /// than when they were attached, so the same date labels act on whichever leg is current.
        /// </summary>
        bool isDepartureDisplaying { get; set; }
        /// <summary>
        /// The return date arrives as a string and is converted only for a round trip.
        /// _flightSchedules should be ordered outbound first, then return, to match what
        /// PrepareTheUI reads.
        /// </summary>
        public FlightScheduleDetailPage (
            List<FlightScheduleResponse> _flightSchedules,
            Airport departure,
            Airport arrival,
            bool IsRoundTrip,
            DateTime _selectedDepartureDate,
            string _selectedReturnDate = null)
        {
            // Any exception during setup, such as a null airport, is logged and swallowed. In that
            // case the page can open partly filled.
            try
            {
                InitializeComponent ();
                etCalenar = new EthiopianCalendarFormatter ();
                FlightSchedules = _flightSchedules;
                DepartureAirport = departure;
                ArrivalAirport = arrival;
                SelectedDepartureDate = _selectedDepartureDate;
                // Convert.ToDateTime parses with the current culture. An empty or missing string
                // leaves SelectedReturnDate at its default.
                if (IsRoundTrip && !string.IsNullOrEmpty (_selectedReturnDate))
                    SelectedReturnDate = Convert.ToDateTime (_selectedReturnDate);
                // The view model flag decides later whether a date tap goes to the return view or
                // straight to booking.
                ViewModel.IsRoundTrip = IsRoundTrip;
                ViewModel.DepartureAirportFullName = departure.AirportName;
                ViewModel.ArrivalAirportFullName = arrival.AirportName;
                isDepartureDisplaying = true;
                // Starts on the outbound view. PrepareTheUI sets isDepartureDisplaying again, so
                // the assignment just above matches what it will set.
                PrepareTheUI ();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog (ex, GetType ().FullName);
            }
        }

        /// <summary>
        /// Rebuilds both the date row and the flight list for one leg inside a HUD. The HUD is
        /// disposed when the block ends. This method has no try/catch, so errors here reach its
        /// caller; the two builders it calls log their own errors.
        /// </summary>
        public void PrepareTheUI (bool isDeparture = true)
        {
            // Stored before any drawing, so tap handlers created below see the leg that is being
            // shown.
            isDepartureDisplaying = isDeparture;
            using (new HUD ())
            {
                if (isDeparture)
                {
                    // The outbound leg uses the first response. With an empty list FirstOrDefault
                    // gives null, and both builders then show the "no schedule" message.
                    PrepareDateColumn (FlightSchedules.FirstOrDefault ());
                    PrepareFlightScheduleList (FlightSchedules.FirstOrDefault (), isDeparture);
                    // The header names follow the leg shown. The return branch below swaps them so
                    // the header reads from the arrival airport back to the departure airport.
                    ViewModel.DepartureAirportFullName = DepartureAirport.AirportName;
                    ViewModel.ArrivalAirportFullName = ArrivalAirport.AirportName;
                }
                else
                {
                    // The return leg uses the last response, which is the same object as the first
                    // when the list holds only one response.
                    PrepareDateColumn (FlightSchedules.LastOrDefault ());
                    PrepareFlightScheduleList (FlightSchedules.LastOrDefault (), isDeparture);
                    ViewModel.DepartureAirportFullName = ArrivalAirport.AirportName;
                    ViewModel.ArrivalAirportFullName = DepartureAirport.AirportName;
                }

                // The button rules are the same for both legs and differ only in the date they
                // test.
                if (isDepartureDisplaying)
                {
                    // Going back a week is blocked once the anchor date is less than four days
                    // from now. For example, with now on 1 March, an anchor of 6 March still
                    // allows one step back to 27 February, and that date then disables the button.
                    if (SelectedDepartureDate < DateTime.Now.AddDays (4))
                    {
                        LastWeekButton.IsEnabled = false;
                        LastWeekButton.Text = FontAwesome.FABan;
                        LastWeekButton.TextColor = Color.FromHex ("#e0e0e0");
                    }
                    else
                    {
                        LastWeekButton.IsEnabled = true;
                        LastWeekButton.Text = FontAwesome.FAChevronCircleLeft;
                        LastWeekButton.TextColor = Color.FromHex ("#2E7D32");
                    }
                    // Going forward is blocked once the anchor date is more than one year after
                    // now, which limits how far ahead schedules are requested.
                    if (SelectedDepartureDate > DateTime.Now.AddYears (1))
                    {
                        NextWeekButton.IsEnabled = false;
                        NextWeekButton.Text = FontAwesome.FABan;
                        NextWeekButton.TextColor = Color.FromHex ("#e0e0e0");
                    }
                    else
                    {
                        NextWeekButton.IsEnabled = true;
                        NextWeekButton.Text = FontAwesome.FAChevronCircleRight;
                        NextWeekButton.TextColor = Color.FromHex ("#2E7D32");
                    }
                }
                else
                {
                    // Same rules as above, but tested against SelectedReturnDate. If that date is
                    // still at its default, it is earlier than now and the back button is
                    // disabled.
                    if (SelectedReturnDate < DateTime.Now.AddDays (4))
                    {
                        LastWeekButton.IsEnabled = false;
                        LastWeekButton.Text = FontAwesome.FABan;
                        LastWeekButton.TextColor = Color.FromHex ("#e0e0e0");
                    }
                    else
                    {
                        LastWeekButton.IsEnabled = true;
                        LastWeekButton.Text = FontAwesome.FAChevronCircleLeft;
                        LastWeekButton.TextColor = Color.FromHex ("#2E7D32");
                    }
                    if (SelectedReturnDate > DateTime.Now.AddYears (1))
                    {
                        NextWeekButton.IsEnabled = false;
                        NextWeekButton.Text = FontAwesome.FABan;
                        NextWeekButton.TextColor = Color.FromHex ("#e0e0e0");
                    }
                    else
                    {
                        NextWeekButton.IsEnabled = true;
                        NextWeekButton.Text = FontAwesome.FAChevronCircleRight;
                        NextWeekButton.TextColor = Color.FromHex ("#2E7D32");
                    }
                }

            }
        }


        /// <summary>
        /// Builds the row of weekday letters and day numbers from the first schedule's operating
        /// days, and marks days that have no available flight. Every day label gets a tap handler
        /// that records the outbound or return date and, once enough is chosen, opens the booking
        /// page. A null or empty response only shows the "no schedule" message; any other error is
        /// logged together with the response.
        /// </summary>
        public void PrepareDateColumn (FlightScheduleResponse flightScheduleResponse)
        {
            try
            {
                // Nothing below runs without at least one schedule, because the day row and the
                // range labels come from flightSchedules[0].
                if (flightScheduleResponse == null || flightScheduleResponse.flightSchedules == null
                    || flightScheduleResponse.flightSchedules.Count == 0)
                {
                    NoFlightScheduleAvailable.IsVisible = true;
                    return;
                }

                // Header range strings come from the first and last operating day of the first
                // schedule, formatted with the app's resource culture, for example "03 March".
                ViewModel.FirstDate = DateTime.Parse (flightScheduleResponse.flightSchedules.FirstOrDefault ().operatingDays.FirstOrDefault ().date).ToString ("dd MMMM", Shared.Resources.Culture);
                ViewModel.LastDate = DateTime.Parse (flightScheduleResponse.flightSchedules.FirstOrDefault ().operatingDays.LastOrDefault ().date).ToString ("dd MMMM", Shared.Resources.Culture);
                // Parsed with the invariant culture. The tap handler later takes month and year
                // from these two values.
                ViewModel.FirstDateTime = DateTime.Parse (flightScheduleResponse.flightSchedules.FirstOrDefault ().operatingDays.FirstOrDefault ().date, CultureInfo.InvariantCulture);
                ViewModel.LastDateTime = DateTime.Parse (flightScheduleResponse.flightSchedules.FirstOrDefault ().operatingDays.LastOrDefault ().date, CultureInfo.InvariantCulture);

                // With the Ethiopian setting on, the header strings are replaced; FirstDateTime
                // and LastDateTime stay Gregorian for the tap logic.
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    var etFirstDate = DateTime.Parse (flightScheduleResponse.flightSchedules.FirstOrDefault ().operatingDays.FirstOrDefault ().date);
                    var etLastDate = DateTime.Parse (flightScheduleResponse.flightSchedules.FirstOrDefault ().operatingDays.LastOrDefault ().date);

                    ViewModel.FirstDate = etCalenar.FormatDate (etFirstDate, EthiopianCalendarFormat.dd_mm_YYYY);
                    ViewModel.LastDate = etCalenar.FormatDate (etLastDate, EthiopianCalendarFormat.dd_mm_YYYY);
                }

                // The old row is cleared before the new grids are added. This happens only when
                // there is data to replace it with.
                FlightDateStack?.Children.Clear ();

                var flightScheduleOperatingDays = flightScheduleResponse?.flightSchedules?.FirstOrDefault ()?.operatingDays;

                // Collects two-digit day numbers, as "dd" strings, that are available in any
                // schedule and not before today. A day counts if at least one flight operates on
                // it. The Contains check keeps each day number once.
                var operatingDayAvailable = new List<string> ();
                foreach (var fsResponse in flightScheduleResponse.flightSchedules)
                {
                    foreach (var opDay in fsResponse.operatingDays)
                    {
                        if (opDay.available)
                        {
                            var selectedDate = Convert.ToDateTime (opDay.date);
                            var selectedDateFormatted = selectedDate.ToString ("dd");
                            // The date comparison compares full date values, so "today" counts
                            // when the operating day's time part is midnight, and only those days
                            // are offered.
                            if (!operatingDayAvailable.Contains (selectedDateFormatted) && Convert.ToDateTime (opDay.date) >= DateTime.Today)
                            {
                                operatingDayAvailable.Add (selectedDateFormatted);
                            }
                        }
                    }
                }
                // Column index shared by the two grids, so each weekday letter sits above its day
                // number.
                int _index = 0;

                //Dates row container
                var dayInWeekGrid = new Grid
                {
                    BackgroundColor = Color.FromHex ("#60ac5d"),
                };

                // The white day-number grid. It is wrapped in a CardView below, while the weekday
                // grid is added bare.
                var dateInMonth = new Grid
                {
                    BackgroundColor = Color.White,
                };

                // Only the first schedule's days build the row. Availability from every schedule
                // was merged above.
                foreach (var date in flightScheduleOperatingDays)
                {
                    // Each label gets its own recognizer. The handler reads its CommandParameter
                    // when tapped, and that value is assigned later in this loop.
                    var tapGestureRecognizer = new TapGestureRecognizer ();
                    tapGestureRecognizer.Tapped += async (s, e) =>
                    {
                        // The parameter is the Gregorian day number, even when Ethiopian digits
                        // are displayed.
                        var dateLabel = tapGestureRecognizer?.CommandParameter.ToString ();
                        var firstDateTime = ViewModel.FirstDateTime;
                        string month;
                        // Month and year are inferred from the day number alone. Days above 6 take
                        // the week's first date, and days 1 to 6 take its last date. For a row
                        // from 28 January to 3 February, tapping "30" gives 30/01 and tapping "02"
                        // gives 02/02. This works for rows that reach at most six days into the
                        // next month.
                        if (int.Parse (dateLabel) > 6)
                        {
                            month = firstDateTime.ToString ("MM");
                        }
                        else
                        {
                            var lastDateTime = ViewModel.LastDateTime;
                            month = lastDateTime.ToString ("MM");
                        }
                        // Same day-number rule as the month, so a row spanning December and
                        // January gets the right year.
                        var year = int.Parse (dateLabel) > 6 ? firstDateTime.ToString ("yyyy") : ViewModel.LastDateTime.ToString ("yyyy");
                        // The leg comes from the current view at tap time, not from the view in
                        // which the row was built.
                        if (isDepartureDisplaying)
                        {
                            var selectedDepartureDate = dateLabel + "/" + month + "/" + year;
                            // ParseExact needs the two-digit day from CommandParameter and the
                            // "MM" month to match "dd/MM/yyyy".
                            departureDateBooking = DateTime.ParseExact (selectedDepartureDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                            // Presets the return as one week later. A one-way booking passes this
                            // value on unchanged, and a round trip overwrites it when a return
                            // date is tapped.
                            arrivalDateBooking = departureDateBooking.AddDays (7);
                            isDepartureDateSelected = true;
                        }
                        else
                        {
                            // A return date can be chosen only after an outbound date. The flag
                            // outlives a switch between views, so the order can be outbound,
                            // switch, then return.
                            if (!isDepartureDateSelected)
                            {
                                Shared.Resources.ChooseDepartureDateFirst.ToToast ();
                                return;
                            }

                            var selectedArrivalDate = dateLabel + "/" + month + "/" + year;
                            arrivalDateBooking = DateTime.ParseExact (selectedArrivalDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                            isArrivalDateSelected = true;
                        }
                        // Checked for both legs. A tap in the return view also re-checks the
                        // outbound date already stored.
                        if (Convert.ToDateTime (departureDateBooking) < DateTime.Today)
                        {
                            Shared.Resources.InvalidDateSelected.ToToast ();
                            return;
                        }
                        // A round trip needs both dates. A one-way trip skips this block and books
                        // directly below.
                        if (ViewModel.IsRoundTrip)
                        {
                            // First outbound tap on a round trip: the page moves itself to the
                            // return view and styles the toggle buttons the way
                            // ReturnScheduleButton_Clicked does.
                            if (!isArrivalDateSelected)
                            {
                                Shared.Resources.ChooseReturnDate.ToToast ();
                                // The flag is cleared before redrawing, so PrepareTheUI builds the
                                // return leg and new handlers act on it.
                                isDepartureDisplaying = false;
                                PrepareTheUI (isDepartureDisplaying);
                                ReturnScheduleButton.BackgroundColor = Color.FromHex ("#60ac5d");
                                ReturnScheduleButton.TextColor = Color.White;
                                DepartingScheduleButton.BorderColor = Color.FromHex ("#9E9E9E");
                                ReturnScheduleButton.BorderColor = Color.FromHex ("#60ac5d");
                                DepartingScheduleButton.BackgroundColor = Color.White;
                                DepartingScheduleButton.TextColor = Color.FromHex ("#9E9E9E");
                                // Disabled so the outbound date cannot be changed while a return
                                // date is pending. It is enabled again just before booking.
                                DepartingScheduleButton.IsEnabled = false;
                                return;
                            }
                            // A return earlier than the outbound date is rejected. The same day is
                            // allowed.
                            if (Convert.ToDateTime (arrivalDateBooking) < departureDateBooking)
                            {
                                Shared.Resources.InvalidDateSelected.ToToast ();
                                return;
                            }

                            // The state is reset before the push, so coming back to this page
                            // starts a new selection.
                            DepartingScheduleButton.IsEnabled = true;
                            isDepartureDateSelected = false;
                            isArrivalDateSelected = false;
                            using (new HUD ())
                            {
                                // Origin and destination stay in outbound order for both legs. The
                                // view model's round-trip flag tells the booking page whether the
                                // return date matters.
                                var page = new FlightBookingPage (DepartureAirport.AirportCode, ArrivalAirport.AirportCode, departureDateBooking, arrivalDateBooking, ViewModel.IsRoundTrip);
                                await PageService.GetPageServiceInstance.OnPushAsync (page);
                            }
                            return;
                        }

                        // One-way path. It is reached only when ViewModel.IsRoundTrip is false.
                        isDepartureDateSelected = false;
                        isArrivalDateSelected = false;
                        using (new HUD ())
                        {
                            // The return date passed here is the outbound date plus seven days,
                            // set when the outbound date was tapped.
                            var page = new FlightBookingPage (DepartureAirport.AirportCode, ArrivalAirport.AirportCode, departureDateBooking, arrivalDateBooking, ViewModel.IsRoundTrip);
                            await PageService.GetPageServiceInstance.OnPushAsync (page);
                        }

                    };
                    // Only the first character of dayOfWeek is shown, for example "M".
                    var dayInWeekText = new Label { Text = date.dayOfWeek[0].ToString (), FontSize = Device.GetNamedSize (NamedSize.Small, typeof (Label)), HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, Margin = new Thickness (3) };
                    dayInWeekText.TextColor = Color.White;

                    var dateInMonthText = new Label { Text = DateTime.Parse (date.date).ToString ("dd"), FontSize = Device.GetNamedSize (NamedSize.Small, typeof (Label)), HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, Margin = new Thickness (3) };
                    dateInMonthText.TextColor = Color.FromHex ("#60ac5d");

                    // The Ethiopian date is used only for the displayed day number when the
                    // setting is on.
                    var etDate = new EthiopianDate (DateTime.Parse (date.date));

                    // Runs before the Ethiopian substitution below, because the set holds
                    // Gregorian "dd" strings. Reordering these steps would mark the wrong days.
                    if (!operatingDayAvailable.Contains (dateInMonthText.Text))
                    {
                        dateInMonthText.TextColor = Color.FromHex ("#9E9E9E");
                        dateInMonthText.IsEnabled = false;
                    }

                    // Changes only what is displayed. The tap handler still receives the Gregorian
                    // day through CommandParameter.
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        dateInMonthText.Text = etDate.ToString ("dd");
                    }
                    // The handler reads this value on each tap, so assigning it after the handler
                    // was attached has no effect on the result.
                    tapGestureRecognizer.CommandParameter = DateTime.Parse (date.date).ToString ("dd");
                    dateInMonthText.GestureRecognizers.Add (tapGestureRecognizer);
                    // Grid.Children.Add with a column and row creates a column for each index it
                    // receives.
                    dayInWeekGrid.Children.Add (dayInWeekText, _index, 0);
                    dateInMonth.Children.Add (dateInMonthText, _index++, 0);


                }
                // Wraps the day-number grid in a card with no padding, so its columns line up with
                // the weekday grid above.
                CardView dateView = new CardView
                {
                    CornerRadius = 2,
                    Content = dateInMonth,
                    Padding = new Thickness (0)
                };
                FlightDateStack.Children.Add (dayInWeekGrid);
                FlightDateStack.Children.Add (dateView);
                // A caret icon at the bottom of the row. The FontAwesome font is named differently
                // on iOS than on the other platforms.
                FlightDateStack.Children.Add (new Label
                {
                    Text = FontAwesome.FACaretUp,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.End,
                    Margin = new Thickness (0, 0, 0, -3),
                    FontSize = Device.GetNamedSize (NamedSize.Large, typeof (Label)),
                    FontFamily = Device.RuntimePlatform == "iOS" ? "FontAwesome" : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.End
                });
                // Hidden only after the row was built without an exception; a caught error leaves
                // the message as it was.
                NoFlightScheduleAvailable.IsVisible = false;
            }
            catch (Exception ex)
            {
                // The log tag combines the full type name, the short type name and the method
                // name, and the response is attached for diagnosis.
                Utility.ErrorLog (ex, GetType ().FullName + "." + GetType ().Name + "PrepareDateColumn_flightScheduleResponse", flightScheduleResponse);
            }
        }

        /// <summary>
        /// Builds one card per schedule item for the given leg, then places all the cards in the
        /// scroll view in one step. A card shows the route and the overall times, a check or ban
        /// icon for each operating day, and a stop and duration summary. When an item has more than
        /// one flight, the card adds an expandable list of its flights. Errors are logged together
        /// with the response.
        /// </summary>
        public void PrepareFlightScheduleList (FlightScheduleResponse flightScheduleResponse, bool isDeparture = true)
        {
            try
            {
                // With no data, the old list is removed as well as showing the message, so an
                // earlier leg's flights are not left on screen.
                if (flightScheduleResponse == null || flightScheduleResponse?.flightSchedules == null
                    || flightScheduleResponse?.flightSchedules.Count == 0)
                {
                    NoFlightScheduleAvailable.IsVisible = true;
                    ScrollView.Content = null;
                    return;
                }

                //List of flight
                var flightStackContainer = new StackLayout { Spacing = 10, Padding = new Thickness (2) };
                // Cleared before the loop. If an exception is thrown partway through, the scroll
                // view stays empty.
                ScrollView.Content = null;

                // ToList iterates over a copy of the schedule list.
                foreach (FlightScheduleRes item in flightScheduleResponse.flightSchedules.ToList())
                {
                    //Nested StackLayout for Flight Detail

                    // Flight number and Airport detail
                    Grid gridFlightStack = new Grid
                    {
                        ColumnSpacing = 0
                    };
                    // The route and times column takes one third of the card width, and the day
                    // icons take the other two thirds (2.5 : 5).
                    gridFlightStack.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (2.5, GridUnitType.Star) });
                    gridFlightStack.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (5, GridUnitType.Star) });
                    // Shows airport codes such as "ADD - NBO" for the outbound leg; the next check
                    // reverses them for the return leg.
                    var flightNumber = new Label
                    {
                        Text = DepartureAirport.AirportCode + " - " + ArrivalAirport.AirportCode,
                        HorizontalOptions = LayoutOptions.Center,
                        FontSize = 14,
                        TextColor = Color.FromHex ("#666666"),
                        VerticalOptions = LayoutOptions.Center
                    };
                    if (!isDeparture)
                    {
                        flightNumber.Text = ArrivalAirport.AirportCode + " - " + DepartureAirport.AirportCode;
                    }

                    // Ethiopian formatting uses today's date with the flight's hour and minute, so
                    // only the time part matters. The overall span runs from the first flight's
                    // departure to the last flight's arrival.
                    var gcTime = etCalenar.FormatDateTime (DateTime.Now, item.flights.FirstOrDefault ().departure.Hour, item.flights.FirstOrDefault ().departure.Minute, EthiopianCalendarFormat.AmPm);
                    var gcTime2 = etCalenar.FormatDateTime (DateTime.Now, item.flights.LastOrDefault ().arrival.Hour, item.flights.LastOrDefault ().arrival.Minute, EthiopianCalendarFormat.AmPm);

                    // Default Gregorian 24-hour times, replaced below when the Ethiopian setting
                    // is on.
                    string displayTime = item.flights?.FirstOrDefault ().departure.ToString ("HH:mm");
                    string displayArrivalTime = item.flights?.LastOrDefault ().arrival.ToString ("HH:mm");
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        displayTime = gcTime.Time;
                        displayArrivalTime = gcTime2.Time;
                    }
                    var flightTimeStack = new StackLayout
                    {
                        Padding = new Thickness (5, 0),
                        HorizontalOptions = LayoutOptions.Fill,
                        Children = {
                            new StackLayout {
                                Orientation = StackOrientation.Horizontal,
                                HorizontalOptions = LayoutOptions.Center,
                                Children = {
                                    new Label {
                                        Text = displayTime,
                                        HorizontalOptions = LayoutOptions.Start,
                                        FontSize = 14,
                                        TextColor = Color.FromHex ("#212121"),
                                        VerticalOptions = LayoutOptions.Center,
                                    },
                                    new Label {
                                        Text = "-",
                                        HorizontalOptions = LayoutOptions.Center,
                                        FontSize = 10,
                                        TextColor = Color.FromHex ("#212121"),
                                        VerticalOptions = LayoutOptions.Center,
                                    },
                                    new Label {
                                        Text = displayArrivalTime,
                                        HorizontalOptions = LayoutOptions.Start,
                                        FontSize = 14,
                                        TextColor = Color.FromHex ("#212121"),
                                        VerticalOptions = LayoutOptions.Center,
                                    }
                                }
                            },
                        }
                    };
                    // The route label goes under the time row in the same left column.
                    flightTimeStack.Children.Add (flightNumber);

                    // One star-width column per operating day. If the item lists its days in the
                    // same order as the date row, the icons line up under those days.
                    Grid dayAvailabilityGrid = new Grid
                    {
                        Padding = new Thickness (5),
                        BackgroundColor = Color.White,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        HeightRequest = 50
                    };
                    int _index = 0;
                    foreach (var opday in item.operatingDays)
                    {
                        var checkic = new Label
                        {
                            Margin = new Thickness (3),
                            Text = FontAwesome.FACheck,
                            HorizontalOptions = LayoutOptions.Center,
                            FontSize = 16,
                            VerticalOptions = LayoutOptions.Center,
                            TextColor = Color.FromHex ("#60ac5d"),
                            FontFamily = Device.RuntimePlatform == "iOS" ? "FontAwesome" : "fontawesomeWebfont.ttf#fontawesomeWebfont"
                        };
                        // Unavailable days show a grey ban icon instead of the green check.
                        if (!opday.available)
                        {
                            checkic.Text = FontAwesome.FABan;
                            checkic.TextColor = Color.FromHex ("#e0e0e0");
                        }
                        // Column definitions are added explicitly here, unlike the date row, so
                        // every day gets an equal star width.
                        dayAvailabilityGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
                        dayAvailabilityGrid.Children.Add (checkic, _index++, 0);
                    }

                    gridFlightStack.Children.Add (flightTimeStack, 0, 0);
                    gridFlightStack.Children.Add (dayAvailabilityGrid, 1, 0);

                    // Exactly one stop uses the singular word, zero uses the nonstop text, and any
                    // other count, negative included, uses the plural.
                    string stopLabel;
                    if (item.totalStops == 1)
                    {
                        stopLabel = $"{item.totalStops} {Shared.Resources.Stop}";
                    }
                    else if (item.totalStops == 0)
                    {
                        // Falls back to an empty string when the resource is null, so the label
                        // never gets a null text.
                        stopLabel = Shared.Resources.Nonstop ?? "";
                    }
                    else
                    {
                        stopLabel = $"{item.totalStops} {Shared.Resources.Stops}";
                    }
                    // Only the hours component is shown and the minutes are dropped. For example,
                    // 135 minutes gives ", 2 Hours", 90 gives ", 1 Hour", 45 gives ", 0 Hour", and
                    // 1500 minutes (25 hours) gives ", 1 Hour" because t.Hours excludes whole
                    // days.
                    var t = TimeSpan.FromMinutes (item.totalDuration);
                    string answer = string.Empty;
                    // Only more than one hour takes the plural word, so zero and one both use the
                    // singular.
                    if (t.Hours > 1)
                    {
                        answer = $", {t.Hours} {Shared.Resources.Hours}";
                    }
                    else
                    {
                        answer = $", {t.Hours} {Shared.Resources.Hour}";
                    }

                    // The summary block: the route and day grid, a divider, then the stop and
                    // duration labels side by side with no spacing. The duration text starts with
                    // a comma for that reason.
                    var flightDetailStack = new StackLayout
                    {
                        Children = {
                            new StackLayout{
                                Children =  {
                                    gridFlightStack
                                }
                            },
                            new HeaderDivider{ Padding = new Thickness(5,0)},
                            new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                Padding = new Thickness(10,0),
                                Spacing=0,
                                Children =
                                {
                                    new Label{ Text = stopLabel,TextColor = Color.FromHex("#666666")},
                                    new Label{Text= answer,TextColor = Color.FromHex("#666666")},
                                }
                            },
                        }


                    };
                    // A placeholder; both branches below replace stackBox.
                    var stackBox = flightDetailStack;

                    // Only multi-flight items get the expandable list of individual flights.
                    if (item.flights.Count > 1)
                    {
                        var moreDetailLabel = new Label
                        {
                            Text = Shared.Resources.MoreDetail,
                            TextColor = Color.FromHex ("#2E7D32"),
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.Center
                        };

                        // The footer is the tap target for expanding. Its negative vertical margin
                        // pulls it closer to the content above and below.
                        var expanderFooter = new StackLayout
                        {
                            Padding = new Thickness (5),
                            Margin = new Thickness (0, -5, 0, -5),
                            BackgroundColor = Color.White,
                            VerticalOptions = LayoutOptions.Center,
                            Children =
                        {
                            new HeaderDivider{Padding = new Thickness(5,0), VerticalOptions = LayoutOptions.End},
                            moreDetailLabel
                        }
                        };

                        // Starts hidden. The footer tap toggles it, and each card keeps its own
                        // expanded state.
                        StackLayout flightDetailStackContianer = new StackLayout
                        {
                            IsVisible = false
                        };

                        // One row per flight, each preceded by a thin divider, whose height is 1
                        // on Android and 0.5 elsewhere.
                        foreach (var flight in item.flights)
                        {
                            string flightStopLabel = "";
                            // Per-flight stop text. Zero uses the nonstop text, one the singular
                            // and more than one the plural. A negative count leaves the text
                            // empty, unlike the summary label above.
                            if (flight.numberOfStops == 0)
                            {
                                flightStopLabel = Shared.Resources.Nonstop;
                            }
                            else if (flight.numberOfStops == 1)
                            {
                                flightStopLabel = $"{flight.numberOfStops} {Shared.Resources.Stop}";
                            }
                            else if (flight.numberOfStops > 0)
                            {
                                flightStopLabel = $"{flight.numberOfStops} {Shared.Resources.Stops}";
                            }

                            // As for the summary, only the hour and minute go into the Ethiopian
                            // time.
                            var flightDepartureEtTime = etCalenar.FormatDateTime (DateTime.Now, flight.departure.Hour,
                            flight.departure.Minute, EthiopianCalendarFormat.AmPm);

                            var flightArrivetEtTime = etCalenar.FormatDateTime (DateTime.Now, flight.arrival.Hour,
                            flight.arrival.Minute, EthiopianCalendarFormat.AmPm);

                            // Gregorian 24-hour strings, replaced when the Ethiopian setting is
                            // on.
                            string flightDepartureTime = flight.departure.ToString ("HH:mm");
                            string flightArrivalTime = flight.arrival.ToString ("HH:mm");

                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                flightDepartureTime = flightDepartureEtTime.Time;
                                flightArrivalTime = flightArrivetEtTime.Time;
                            }

                            // A row of three parts: origin and destination codes, then stops and
                            // carrier with flight number, then the time span and the duration in
                            // minutes.
                            var flightStackRow = new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                MinimumHeightRequest = 75,
                                Spacing = 10,
                                Padding = 5,
                                Children =
                        {
                            new Label
                            {
                                Text = flight.origin + " - " + flight.destination,
                                HorizontalOptions = LayoutOptions.EndAndExpand,
                                VerticalOptions = LayoutOptions.Center,
                                TextColor = Color.FromHex("#666666"),
                                HorizontalTextAlignment = TextAlignment.End,

                            },
                            new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                Spacing = 10,
                                Children =
                                {
                                    new Label
                                    {
                                        Text =  flightStopLabel,
                                        VerticalOptions = LayoutOptions.Center,
                                        HorizontalOptions = LayoutOptions.Center,
                                        TextColor = Color.FromHex("#666666")
                                    },
                                    new Label
                                    {
                                        Text = flight.operatingCarrier + " - " + flight.flightNumber,
                                        VerticalOptions = LayoutOptions.Center,
                                        HorizontalOptions = LayoutOptions.Center,
                                        TextColor = Color.FromHex("#666666")
                                    }
                                }
                            },
                            new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                Spacing = 10,
                                Children =
                                {
                                    new Label
                                    {
                                        Text = flightDepartureTime + " - " + flightArrivalTime,
                                        VerticalOptions = LayoutOptions.Center,
                                        HorizontalOptions = LayoutOptions.Center,
                                        TextColor = Color.FromHex("#666666")

                                    },
                                    new Label
                                    {
                                        Text= $"{flight.duration} {Shared.Resources.Minutes}",
                                        VerticalOptions = LayoutOptions.Center,
                                        HorizontalOptions = LayoutOptions.Center,
                                        TextColor = Color.FromHex("#666666")
                                    },
                                }
                            }
                          }
                            };

                            // The divider goes before each row, so the first row also has a line
                            // above it.
                            flightDetailStackContianer.Children.Add (new BoxView
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.FromHex ("#ECECEC"),
                                HeightRequest = Device.RuntimePlatform == "Android" ? 1 : .5
                            });
                            flightDetailStackContianer.Children.Add (flightStackRow);

                        }

                        // The handler captures this card's container and label, so each card
                        // toggles only its own flights.
                        var expanderClickTap = new TapGestureRecognizer ();
                        expanderFooter.GestureRecognizers.Add (expanderClickTap);
                        // Switches between expanded and collapsed and swaps the footer text to
                        // match.
                        expanderClickTap.Tapped += (s, e) =>
                        {
                            if (flightDetailStackContianer.IsVisible == true)
                            {
                                flightDetailStackContianer.IsVisible = false;
                                moreDetailLabel.Text = Shared.Resources.MoreDetail;
                            }
                            else
                            {
                                flightDetailStackContianer.IsVisible = true;
                                moreDetailLabel.Text = Shared.Resources.Lessdetail;
                            }
                        };

                        // Order inside the card: the summary, the hidden flight list, then the
                        // toggle footer.
                        stackBox = new StackLayout
                        {
                            Padding = new Thickness (0, 5, 0, 0),
                            Children = { flightDetailStack, flightDetailStackContianer, expanderFooter }
                        };
                    }
                    else
                    {
                        stackBox = new StackLayout
                        {
                            Padding = new Thickness (0, 5, 0, 0),
                            Children = { flightDetailStack }
                        };
                    }

                    // Each item becomes one card in the vertical list.
                    CardView flightView = new CardView
                    {
                        Content = stackBox,
                        MinimumHeightRequest = 150,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness (0, 5)
                    };
                    flightStackContainer.Children.Add (flightView);
                }

                // The finished list replaces the scroll content in one step, once every card is
                // built.
                ScrollView.Content = flightStackContainer;
                NoFlightScheduleAvailable.IsVisible = false;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog (ex, GetType ().FullName + "." + GetType ().Name + "PrepareFlightScheduleList_flightScheduleResponse", flightScheduleResponse);
            }
        }

        /// <summary>
        /// Switches back to the outbound view. Date taps disable this button while a return date is
        /// pending.
        /// </summary>
        private void DepartingScheduleButton_Clicked (object sender, EventArgs e)
        {
            // Tapping the leg already shown does nothing.
            if (isDepartureDisplaying)
            {
                return;
            }
            // The flag is set for every trip type, but the view is redrawn and restyled only for a
            // round trip.
            isDepartureDisplaying = true;
            // The button colors mirror those set by the return tab and by the date tap handler.
            if (ViewModel.IsRoundTrip)
            {
                PrepareTheUI ();
                DepartingScheduleButton.BackgroundColor = Color.FromHex ("#60ac5d");
                DepartingScheduleButton.TextColor = Color.White;
                ReturnScheduleButton.BackgroundColor = Color.White;
                ReturnScheduleButton.TextColor = Color.FromHex ("#9E9E9E");
                DepartingScheduleButton.BorderColor = Color.FromHex ("#60ac5d");
                ReturnScheduleButton.BorderColor = Color.FromHex ("#9E9E9E");
            }
        }

        /// <summary>
        /// Switches to the return view. The guard skips the redraw when the return view is already
        /// shown.
        /// </summary>
        private void ReturnScheduleButton_Clicked (object sender, EventArgs e)
        {
            if (!isDepartureDisplaying)
            {
                return;
            }
            // The flag is set before PrepareTheUI, which sets it again from its argument.
            isDepartureDisplaying = false;
            PrepareTheUI (false);
            ReturnScheduleButton.BackgroundColor = Color.FromHex ("#60ac5d");
            ReturnScheduleButton.TextColor = Color.White;
            DepartingScheduleButton.BackgroundColor = Color.White;
            DepartingScheduleButton.TextColor = Color.FromHex ("#9E9E9E");
            DepartingScheduleButton.BorderColor = Color.FromHex ("#9E9E9E");
            ReturnScheduleButton.BorderColor = Color.FromHex ("#60ac5d");
        }

        /// <summary>
        /// Moves the current leg back one week. It asks the view model for new schedules and
        /// changes the stored date and the view only when a list comes back.
        /// </summary>
        private async void LastWeekButton_Tapped (object sender, EventArgs e)
        {
            List<FlightScheduleResponse> flightSchedule;
            // The outbound view fetches a one-way list for the earlier date. The return view keeps
            // the outbound date and fetches a round-trip list with the return date moved back.
            if (isDepartureDisplaying)
            {
                flightSchedule = await ViewModel.FlightScheduleButton_Clicked (DepartureAirport, ArrivalAirport, SelectedDepartureDate.AddDays (-7), null, false);
                // A null result keeps the current list, so the page still has something to draw.
                FlightSchedules = flightSchedule ?? FlightSchedules;
            }
            else
            {
                // The return date is passed as a string made with the current culture's
                // DateTime.ToString.
                flightSchedule = await ViewModel.FlightScheduleButton_Clicked (DepartureAirport, ArrivalAirport, SelectedDepartureDate, SelectedReturnDate.AddDays (-7).ToString (), true);
                FlightSchedules = flightSchedule ?? FlightSchedules;
            }
            // A null result changes nothing, so the stored date keeps matching the schedules
            // shown.
            if (flightSchedule != null)
            {
                if (isDepartureDisplaying)
                {
                    SelectedDepartureDate = SelectedDepartureDate.AddDays (-7);
                }
                else
                {
                    SelectedReturnDate = SelectedReturnDate.AddDays (-7);
                }
                // The redraw also re-checks the week buttons against the new anchor date.
                PrepareTheUI (isDepartureDisplaying);
            }
        }

        /// <summary>
        /// Moves forward one week; it mirrors LastWeekButton_Tapped with +7 days.
        /// </summary>
        private async void NextWeekButton_Tapped (object sender, EventArgs e)
        {
            List<FlightScheduleResponse> flightSchedule;
            if (isDepartureDisplaying)
            {
                // The outbound request is one-way, with no return date.
                flightSchedule = await ViewModel.FlightScheduleButton_Clicked (DepartureAirport, ArrivalAirport, SelectedDepartureDate.AddDays (7), null, false);
                FlightSchedules = flightSchedule ?? FlightSchedules;
            }
            else
            {
                flightSchedule = await ViewModel.FlightScheduleButton_Clicked (DepartureAirport, ArrivalAirport, SelectedDepartureDate, SelectedReturnDate.AddDays (7).ToString (), true);
                FlightSchedules = flightSchedule ?? FlightSchedules;
            }
            // The stored date is shifted only when new data came back, so a failed fetch leaves
            // the page unchanged.
            if (flightSchedule != null)
            {
                if (isDepartureDisplaying)
                {
                    SelectedDepartureDate = SelectedDepartureDate.AddDays (7);
                }
                else
                {
                    SelectedReturnDate = SelectedReturnDate.AddDays (7);
                }

                // The redraw disables the forward button once the anchor date is more than a year
                // from now.
                PrepareTheUI (isDepartureDisplaying);
            }
        }
    }
}
