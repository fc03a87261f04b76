/*
 * Builds the flight search page and fills its view model differently for each way the page can be
 * opened: a plain search, a promotional destination, explicit search values, a cheapest-fare pick,
 * a change of an existing booking, a dynamic link and a custom event. Each constructor sets
 * view-model values, loads the XAML, mirrors the section icons for right-to-left layouts where it
 * does so, and trims toolbar items by index, all inside a try/catch that logs and swallows any
 * failure, so a failed setup still yields a half-filled page. OnAppearing runs one-time view-model
 * setup and resets the shared exchange flag on every appearance. The date, promo-code and
 * voice-search handlers pass user actions on to view-model methods, and the voice handler first
 * clears the form.
 */
using Akavache;
using DallaVex.Shared;
using Microsoft.AppCenter.Analytics;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SharedResources = DallaVex.Shared.Resources;

namespace DallaVex.Booking
{
    public partial class FlightBookingPage : FlightBookingPageXaml
    {
        /// <summary>
        /// One formatter per page, used wherever Settings.Current.ShowDateTimeInEthiopianCalendar
        /// asks for dates in the Ethiopian calendar instead of the culture's "ddd, dd MMM yyyy"
        /// form.
        /// </summary>
        EthiopianCalendarFormatter etCalenar = new EthiopianCalendarFormatter();
        bool isRotate;
        /// <summary>
        /// A call with no arguments binds to this constructor rather than the one with an optional
        /// parameter, because C# overload resolution prefers a candidate that needs no default
        /// values.
        /// </summary>
        public FlightBookingPage()
        {
            try
            {
                // View-model values are set before InitializeComponent, so the view model must
                // already exist on the base type, and these values are in place when the XAML is
                // loaded.
                ViewModel.FindFlightsButtonText = SharedResources.FindFlights;
                ViewModel.searchFlightAnalticsModel.SearchTerm = "BookingClassBoth";
                // BookingGlobalVariables is a shared singleton, so this clears an exchange flag
                // that a change-booking page may have left set.
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight = false;
                InitializeComponent();
                if (Device.RuntimePlatform == Device.iOS)
                {
                    IconImageSource = "book.png";
                }
                // Of the constructors here, only this one gives the view model a reference to the
                // page.
                ViewModel.flightBookingPage = this;
                ViewModel.BookAFlight = SharedResources.BookAFlight;
                // The flow direction is compared by its enum name, so this matches only when
                // FlowDirectionFlow's text is exactly "RightToLeft".
                if (FlowDirectionFlow.ToString() == Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RightToLeft))
                {
                    // RotationY of 180 mirrors each section icon horizontally so it points the
                    // right way in a right-to-left layout.
                    departureairportImage.RotationY = 180;
                    arrivalairportImage.RotationY = 180;
                    flightdatesImage.RotationY = 180;
                    bookingclassImage.RotationY = 180;
                    passengerImage.RotationY = 180;
                }
                Initialize();
                // Index 2 is removed before index 1 on purpose: removing 1 first would shift the
                // third item down, and the second removal would hit a different item. For example,
                // [A, B, C, D] becomes [A, B, D] and then [A, D], keeping the first item and
                // everything after the third.
                if (ToolbarItems.Count > 2)
                {
                    ToolbarItems.RemoveAt(2);
                }
                if (ToolbarItems.Count > 1)
                {
                    ToolbarItems.RemoveAt(1);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so construction always completes, but the
                // page may be only partly set up.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Same setup as the parameterless constructor, plus a destination preset from a promotion;
        /// the hard-coded analytics term here is "Economy" rather than "BookingClassBoth".
        /// </summary>
        public FlightBookingPage(string promotionalArrivalAirportCode = null)
        {
            try
            {
                ViewModel.PromotionalArrivalAirportCode = promotionalArrivalAirportCode;
                ViewModel.FindFlightsButtonText = SharedResources.FindFlights;
                ViewModel.searchFlightAnalticsModel.SearchTerm = "Economy";
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight = false;
                InitializeComponent();
                if (Device.RuntimePlatform == Device.iOS)
                {
                    IconImageSource = "book.png";
                }
                // A preset destination means the "to" label shows a real airport, so it is drawn
                // black instead of in the placeholder colour.
                if (!string.IsNullOrEmpty(promotionalArrivalAirportCode))
                {
                    lblToAirportName.TextColor = Color.Black;
                }
                ViewModel.BookAFlight = SharedResources.BookAFlight;
                if (FlowDirectionFlow.ToString() == Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RightToLeft))
                {
                    departureairportImage.RotationY = 180;
                    arrivalairportImage.RotationY = 180;
                    flightdatesImage.RotationY = 180;
                    bookingclassImage.RotationY = 180;
                    passengerImage.RotationY = 180;
                }
                Initialize();
                if (ToolbarItems.Count > 2)
                {
                    ToolbarItems.RemoveAt(2);
                }
                if (ToolbarItems.Count > 1)
                {
                    ToolbarItems.RemoveAt(1);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Prefills a complete search from explicit values. bookingClass is used both as the raw
        /// analytics term and, lower-cased, to choose the cabin command.
        /// </summary>
        public FlightBookingPage(string departureAirport, string arrivalAirport, DateTime departureDate, DateTime arrivalDate, bool isRoundTrip = false, string promoCode = null, string bookingClass = null)
        {
            try
            {
                ViewModel.FindFlightsButtonText = SharedResources.FindFlights;
                // The analytics term keeps the caller's spelling and case; only the switch below
                // lower-cases it.
                ViewModel.searchFlightAnalticsModel.SearchTerm = bookingClass ?? "Economy";
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight = false;
                InitializeComponent();
                if (Device.RuntimePlatform == Device.iOS)
                {
                    IconImageSource = "book.png";
                }
                ViewModel.BookAFlight = SharedResources.BookAFlight;
                ViewModel.DepartureAirportCode = departureAirport;
                ViewModel.ArrivalAirportCode = arrivalAirport;
                ViewModel.IsRoundTrip = isRoundTrip;
                // The return date is stored even for a one-way search; the round-trip branch below
                // stores it again along with its display text.
                ViewModel.ReturnDate = arrivalDate;
                ViewModel.PromoCode = promoCode;
                if (bookingClass != null)
                {
                    // Only the exact lower-case spellings "bussines", "economy" and "both" pick a
                    // specific command, so any other value, for example "first", falls through to
                    // the Both command. A null bookingClass runs no command at all.
                    switch (bookingClass.ToLower())
                    {
                        case "bussines":
                            ViewModel.BusinessBookingClassCommand.Execute(null);
                            break;
                        case "economy":
                            ViewModel.EconomyBookingClassCommand.Execute(null);
                            break;
                        case "both":
                            ViewModel.BothBookingClassCommand.Execute(null);
                            break;
                        default:
                            ViewModel.BothBookingClassCommand.Execute(null);
                            break;
                    }
                }
                if (FlowDirectionFlow.ToString() == Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RightToLeft))
                {
                    departureairportImage.RotationY = 180;
                    arrivalairportImage.RotationY = 180;
                    flightdatesImage.RotationY = 180;
                    bookingclassImage.RotationY = 180;
                    passengerImage.RotationY = 180;
                }
                // Departure text is built here and the raw date stored separately, so bindings get
                // both the display string and the value the pickers use.
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    ViewModel.DepartureDateLong = etCalenar.FormatDate(departureDate, EthiopianCalendarFormat.ShortPattern);
                }
                else
                {
                    ViewModel.DepartureDateLong = departureDate.ToString("ddd, dd MMM yyyy", SharedResources.Culture);
                }
                ViewModel.DepartureDateLongColor = Color.Black;
                ViewModel.DepartureDate = departureDate;
                lblDepartureDate.TextColor = Color.FromHex("#212121");
                // Exactly one trip-type label gets the theme colour "etColor" and the others get
                // grey #8e8e8e, which marks the selected trip type.
                if (!isRoundTrip)
                {
                    ViewModel.IsOneWay = true;
                    ViewModel.IsRoundTrip = false;
                    ViewModel.OneWayLabelColor = (Color)Application.Current.Resources["etColor"];
                    ViewModel.RoundTripLabelColor = Color.FromHex("#8e8e8e");
                    ViewModel.MultiCityLabelColor = Color.FromHex("#8e8e8e");
                    ViewModel.TripType = TripType.Oneway;
                }
                else
                {
                    ViewModel.IsRoundTrip = true;
                    ViewModel.IsOneWay = false;
                    ViewModel.OneWayLabelColor = Color.FromHex("#8e8e8e");
                    ViewModel.RoundTripLabelColor = (Color)Application.Current.Resources["etColor"];
                    ViewModel.MultiCityLabelColor = Color.FromHex("#8e8e8e");
                    ViewModel.TripType = TripType.Round;
                    // ReturnMonthDay always uses the "dd/MM" pattern, whichever calendar the long
                    // return text uses.
                    ViewModel.ReturnMonthDay = arrivalDate.ToString("dd/MM", SharedResources.Culture);
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        ViewModel.ReturnDateLong = etCalenar.FormatDate(arrivalDate, EthiopianCalendarFormat.ShortPattern);
                    }
                    else
                    {
                        ViewModel.ReturnDateLong = arrivalDate.ToString("ddd, dd MMM yyyy", SharedResources.Culture);
                    }
                    ViewModel.ReturnDateLongColor = Color.Black;
                    ViewModel.ReturnDate = arrivalDate;
                    lblReturnDate.TextColor = Color.FromHex("#212121");
                }
                // Initialize and InitializeFlightScheduleValues run only after the airports and
                // dates are set, so the schedule setup sees the prefilled search.
                Initialize();
                ViewModel.InitializeFlightScheduleValues();
                lblToAirportName.TextColor = Color.Black;
                // The return limit is one day later than the departure limit, both counted from
                // the current local time.
                ViewModel.DepartureMaximumDate = DateTime.Now.AddDays(329);
                ViewModel.ReturnMaximumDate = DateTime.Now.AddDays(330);
                ViewModel.IsOriginAndDestinationSelected = true;
                if (ToolbarItems.Count > 2)
                {
                    ToolbarItems.RemoveAt(2);
                }
                if (ToolbarItems.Count > 1)
                {
                    ToolbarItems.RemoveAt(1);
                }
                // After the two guarded removals, this also drops the first item. It has no count
                // check, so if the list were empty here it would throw and the catch below would
                // log it.
                ToolbarItems.RemoveAt(0);

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Opens the page from a cheapest-fare pick. The destination code comes first and the
        /// departure code second, so callers must pass them in that order.
        /// </summary>
        public FlightBookingPage(string destinationairportCode, string departureairportcode, DateTime selectedDepartureDate, DateTime arrivalDate)
        {
            try
            {
                ViewModel.PromotionalArrivalAirportCode = null;
                ViewModel.FindFlightsButtonText = SharedResources.FindFlights;
                ViewModel.BookAFlight = SharedResources.BookAFlight;
                // Set before the trip-type checks below, so their IsFromCheapestFares conditions
                // hold within this constructor.
                ViewModel.IsFromCheapestFares = true;
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight = false;
                InitializeComponent();
                Initialize();
                // DateTime is a value type, so these four locals are plain copies of the two
                // parameters, and each pair holds the same date.
                DateTime arrivalDates = arrivalDate;
                DateTime departureDateTemp = selectedDepartureDate;
                DateTime arrivalDatesTemps = arrivalDate;
                DateTime departureDates = selectedDepartureDate;

                ViewModel.DepartureDate = departureDates;
                // The label colours use a case-insensitive match on the stored trip-way setting,
                // while TripType below uses an exact, case-sensitive match. A stored value of
                // "Return" therefore recolours the labels but leaves TripType unchanged.
                if (Settings.Current.ChooseFlightWay.Equals("oneway", System.StringComparison.OrdinalIgnoreCase) && ViewModel.IsFromCheapestFares)
                {
                    ViewModel.IsOneWay = true;
                    ViewModel.IsRoundTrip = false;
                    ViewModel.OneWayLabelColor = (Color)Application.Current.Resources["etColor"];
                    ViewModel.RoundTripLabelColor = Color.FromHex("#8e8e8e");
                    ViewModel.MultiCityLabelColor = Color.FromHex("#8e8e8e");
                }
                else if (Settings.Current.ChooseFlightWay.Equals("return", System.StringComparison.OrdinalIgnoreCase) && ViewModel.IsFromCheapestFares)
                {
                    ViewModel.OneWayLabelColor = Color.FromHex("#8e8e8e");
                    ViewModel.RoundTripLabelColor = (Color)Application.Current.Resources["etColor"];
                    ViewModel.MultiCityLabelColor = Color.FromHex("#8e8e8e");
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        ViewModel.ReturnDateLong = etCalenar.FormatDate(arrivalDatesTemps, EthiopianCalendarFormat.ShortPattern);
                    }
                    else
                    {
                        ViewModel.ReturnDateLong = arrivalDatesTemps.ToString("ddd, dd MMM yyyy", SharedResources.Culture);
                    }
                    lblReturnDate.TextColor = Color.Black;
                    // The month/day patterns in this constructor end with a space, "dd/MM ", so
                    // their text differs from the "dd/MM" form used elsewhere.
                    ViewModel.ReturnMonthDay = arrivalDates.ToString("dd/MM ", SharedResources.Culture);
                    ViewModel.ReturnDate = arrivalDatesTemps;
                    ViewModel.IsOneWay = false;
                }
                // Any setting other than exactly "oneway" or "return" leaves TripType as the view
                // model already had it.
                if (Settings.Current.ChooseFlightWay == "oneway")
                {
                    ViewModel.TripType = TripType.Oneway;
                }
                else if (Settings.Current.ChooseFlightWay == "return")
                {
                    ViewModel.TripType = TripType.Round;
                }
                lblToAirportName.TextColor = Color.Black;
                ViewModel.ArrivalAirportCode = destinationairportCode;
                ViewModel.DepartureAirportCode = departureairportcode;
                ViewModel.DepartureMaximumDate = DateTime.Now.AddDays(329);
                ViewModel.ReturnMaximumDate = DateTime.Now.AddDays(330);
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    ViewModel.DepartureDateLong = etCalenar.FormatDate(departureDates, EthiopianCalendarFormat.ShortPattern);
                }
                else
                {
                    ViewModel.DepartureDateLong = departureDates.ToString("ddd, dd MMM yyyy", SharedResources.Culture);
                }
                lblDepartureDate.TextColor = Color.Black;
                ViewModel.DepartureMonthDay = departureDateTemp.ToString("dd/MM ", SharedResources.Culture);
                ViewModel.IsOriginAndDestinationSelected = true;
                // Cheapest-fare values are set up after the airports and dates are in place, and
                // the cabin choice below is applied after that.
                ViewModel.InitializeCheapestFareValues();
                if (ViewModel.IsFromCheapestFares)
                {
                    // The stored class setting "1" selects economy and "2" selects business; any
                    // other value keeps the current cabin selection.
                    if (Settings.Current.ChooseFlightClass.Equals("1"))
                    {
                        ViewModel.EconomyClassClicked();
                    }
                    else if (Settings.Current.ChooseFlightClass.Equals("2"))
                    {
                        ViewModel.BusinessClassClicked();
                    }
                }
                if (ToolbarItems.Count > 2)
                {
                    ToolbarItems.RemoveAt(2);
                }
                if (ToolbarItems.Count > 1)
                {
                    ToolbarItems.RemoveAt(1);
                }
                // As in the explicit-search constructor, only items that were beyond the third
                // toolbar slot remain after this.
                ToolbarItems.RemoveAt(0);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Opens the page to change an existing booking, found by booking reference and last name.
        /// The exchange flag is raised before anything else, and the view model keeps both keys so
        /// OnAppearing can tell this page is an exchange.
        /// </summary>
        public FlightBookingPage(string pnr, string lastName)
        {
            try
            {
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight = true;
                ViewModel.PNR = pnr;
                ViewModel.LastName = lastName;
                ViewModel.FindFlightsButtonText = SharedResources.FindFlights;
                InitializeComponent();
                Initialize();
                // PrepareExchangeCommand receives the toolbar collection itself, after the XAML
                // and Initialize have run, so the items it works on already exist.
                ViewModel.PrepareExchangeCommand.Execute(ToolbarItems);
                if (Device.RuntimePlatform == Device.iOS)
                {
                    IconImageSource = "book.png";
                }
                // Hides the airport swap, trip-type choice and passenger section, and clears the
                // one-way and round-trip tap handlers, so those parts of the booking cannot be
                // changed here.
                AirportExchangeIcon.IsVisible = false;
                AirportIconFrame.IsVisible = false;
                ViewModel.BookAFlight = SharedResources.ChangeBooking;
                lblOneWay.GestureRecognizers.Clear();
                lblRoundTrip.GestureRecognizers.Clear();
                TripTypeStrip.IsVisible = false;
                TripTypeGrid.IsVisible = false;
                PaxDetailFrame.IsVisible = false;
                // Removes the second column and the ShowFareIn view from the promo-code grid, so
                // only the promo-code part of that row remains.
                if (PromoCodeAndShowFareIn.ColumnDefinitions.Count > 1) { PromoCodeAndShowFareIn.ColumnDefinitions.RemoveAt(1); }
                PromoCodeAndShowFareIn.Children.Remove(ShowFareIn);
                if (ToolbarItems.Count > 0)
                {
                    ToolbarItems.RemoveAt(0);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Opens the page from a dynamic link. InitializeComponent runs first and Initialize is
        /// never called, and a null model returns right after the toolbar is trimmed, leaving only
        /// the titles and IsDynamicLink set.
        /// </summary>
        public FlightBookingPage(DynamicLinkModel dynamicLinkModel)
        {
            try
            {
                InitializeComponent();
                ViewModel.BookAFlight = SharedResources.BookAFlight;
                ViewModel.FindFlightsButtonText = SharedResources.FindFlights;
                ViewModel.IsDynamicLink = true;
                if (ToolbarItems.Count > 2)
                {
                    ToolbarItems.RemoveAt(2);
                }
                if (ToolbarItems.Count > 1)
                {
                    ToolbarItems.RemoveAt(1);
                }
                if (dynamicLinkModel == null)
                    return;
                if (dynamicLinkModel?.Origin != null)
                {
                    // The airport labels keep their bindings, so they show the names PerpareData sets from the link.
                    lblFromAirportName.TextColor = Color.Black;
                }
                if (dynamicLinkModel?.Destination != null)
                {
                    lblToAirportName.TextColor = Color.Black;
                }
                // PerpareData fills the search from the link before the cabin and trip type below
                // are applied, so those two choices take precedence over anything it sets for
                // them.
                ViewModel.PerpareData(dynamicLinkModel);
                // A booking class that matches none of these three values leaves the cabin as
                // PerpareData left it.
                if (dynamicLinkModel.BookingClass == CabinClassName.Economy)
                {
                    ViewModel.EconomyClassClicked();
                }
                else if (dynamicLinkModel.BookingClass == CabinClassName.Bussines)
                {
                    ViewModel.BusinessClassClicked();
                }
                else if (dynamicLinkModel.BookingClass == CabinClassName.Both)
                {
                    ViewModel.BothClassClicked();
                }
                // The null checks here repeat the early return above, so the model is never null
                // at this point.
                if (dynamicLinkModel!= null && dynamicLinkModel.JourneyType == TripType.Oneway)
                {
                    ViewModel.TripType = TripType.Oneway;
                    ViewModel.IsOneWay = true;
                    ViewModel.IsMultiCities = false;
                    ViewModel.IsRoundTrip = false;
                    ViewModel.OneWayLabelColor = (Color)Application.Current.Resources["etColor"];
                    ViewModel.RoundTripLabelColor = Color.FromHex("#8e8e8e");
                    ViewModel.MultiCityLabelColor = Color.FromHex("#8e8e8e");
                }
                else if (dynamicLinkModel != null && dynamicLinkModel.JourneyType == TripType.Round)
                {
                    ViewModel.IsOneWay = false;
                    ViewModel.IsMultiCities = false;
                    ViewModel.IsRoundTrip = true;
                    ViewModel.OneWayLabelColor = Color.FromHex("#8e8e8e");
                    ViewModel.RoundTripLabelColor = (Color)Application.Current.Resources["etColor"];
                    ViewModel.MultiCityLabelColor = Color.FromHex("#8e8e8e");
                    ViewModel.TripType = TripType.Round;
                }
                else if (dynamicLinkModel != null && dynamicLinkModel.JourneyType == TripType.Multicity)
                {
                    ViewModel.IsOneWay = false;
                    ViewModel.IsMultiCities = true;
                    ViewModel.IsRoundTrip = false;
                    ViewModel.OneWayLabelColor = Color.FromHex("#8e8e8e");
                    ViewModel.RoundTripLabelColor = Color.FromHex("#8e8e8e");
                    ViewModel.MultiCityLabelColor = (Color)Application.Current.Resources["etColor"];
                    ViewModel.TripType = TripType.Multicity;
                }
                else
                {
                    ViewModel.TripType = TripType.Round;
                    ViewModel.IsOneWay = false;
                    ViewModel.IsMultiCities = false;
                    ViewModel.IsRoundTrip = true;
                }

                // The date labels turn black only when PerpareData produced date text, which means
                // the link carried a date.
                if (ViewModel.DepartureDateLong != null)
                {
                    lblDepartureDate.TextColor = Color.Black;
                }
                if (ViewModel.ReturnDateLong != null)
                {
                    lblReturnDate.TextColor = Color.Black;
                }
                // The promo-code entry starts hidden for link-driven searches.
                entryPromotionalCode.IsVisible = false;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType()?.FullName + "." + GetType()?.Name);
            }

        }


        /// <summary>
        /// Opens the page from a custom event. The view model is filled from the event before the
        /// titles are set, and it is marked IsDynamicLink just as a link-opened page is.
        /// </summary>
        public FlightBookingPage(CustomEventRequest customEvent)
        {
            try
            {
                InitializeComponent();
                ViewModel.InitializeCustomEvent(customEvent);
                ViewModel.BookAFlight = SharedResources.BookAFlight;
                ViewModel.FindFlightsButtonText = SharedResources.FindFlights;
                ViewModel.IsDynamicLink = true;
                if (ToolbarItems.Count > 2)
                {
                    ToolbarItems.RemoveAt(2);
                }
                if (ToolbarItems.Count > 1)
                {
                    ToolbarItems.RemoveAt(1);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType()?.FullName + "." + GetType()?.Name);
            }
        }

        /// <summary>
        /// Calls only the base Initialize; the cheapest-fare and exchange constructors call it
        /// after InitializeComponent.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // The Book tab's page is built once: a change-booking flow left unpaid must not leak into its search.
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight = ViewModel.PNR != null;
                // IsViewModelInitialed makes this block run on the first appearance only, while
                // the exchange-flag reset above and the promo-code check below run on every
                // appearance.
                if (!ViewModel.IsViewModelInitialed)
                {

                    ViewModel.IsViewModelInitialed = true;
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        IconImageSource = "book_selected.png";
                    }
                    // These colours come from the page's own resource dictionary and are applied
                    // after a constructor has run, so on first appearance they replace colours a
                    // constructor set, such as the black departure date, unless
                    // OnInitializeViewModel sets them again.
                    ViewModel.ArrivalAirportNameColor = (Color)Resources["InactiveFontColor"];
                    ViewModel.ArrivalAirportCodeColor = (Color)Resources["InactiveFontColor"];
                    ViewModel.ReturnDateLongColor = (Color)Resources["InactiveFontColor"];
                    ViewModel.ReturnMonthDayColor = (Color)Resources["InactiveFontColor"];
                    ViewModel.DepartureDateLongColor = (Color)Resources["InactiveFontColor"];
                    ViewModel.DepartureMonthDayColor = (Color)Resources["InactiveFontColor"];
                    ViewModel.OnInitializeViewModel.Execute(null);
                    var tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.Tapped += async (sender, eventargs) =>
                    {
                        ViewModel.AirportExchangeCommand.Execute(null);
                        if (!this.isRotate)
                        {
                            await this.SpinIcon.RotateTo(360, 250);
                            isRotate = true;
                        }
                        else
                        {
                            await this.SpinIcon.RotateTo(-360, 250);
                            isRotate = false;
                        }

                    };
                }
                // These two promo codes are cleared every time the page appears, so they are never
                // carried into a later search; any other code is kept.
                if (ViewModel?.PromoCode != null)
                {
                    if (ViewModel?.PromoCode == "DOM81" || ViewModel?.PromoCode == "DOM71" )
                    {
                        ViewModel.PromoCode = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// iOS uses one date method for both buttons. Android passes true here for the departure
        /// date and false from the return button.
        /// </summary>
        private async void DepartureDateButton_Clicked(object source, EventArgs args)
        {
            try
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // With ConfigureAwait(false), code after this await may run off the UI thread;
                    // nothing follows it in this handler.
                    await ViewModel.GetFlightDateFromiOS().ConfigureAwait(false);
                }
                else
                {
                    await ViewModel.GetFlightDateFromAndroid(true);
                }
            }
            catch (Exception ex)
            {
                // Handlers declared async void cannot pass an exception to their caller, so each
                // one is logged here instead of crashing the app.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        private async void ReturnDateButton_Clicked(object source, EventArgs args)
        {
            try
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    await ViewModel.GetFlightDateFromiOS();
                }
                else
                {
                    await ViewModel.GetFlightDateFromAndroid(false);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        private void EntryPromotionalCode_Unfocused(object sender, FocusEventArgs e)
        {
            // An entry left empty or null when it loses focus is hidden again; an entry with text
            // stays visible.
            if (string.IsNullOrEmpty(entryPromotionalCode.Text))
            {
                entryPromotionalCode.IsVisible = false;
            }
        }

        /// <summary>
        /// Starts a voice search. It resets every search field to its placeholder state, points the
        /// recogniser's callback at this page's view model, and then shows the voice popup.
        /// </summary>
        private async void VoiceSearch_Clicked(object source, EventArgs args)
        {
            try
            {
                // If any popup is already showing, the handler does nothing, so a second voice
                // popup can't be stacked over it.
                if (PopupNavigation.Instance.PopupStack?.Count > 0) return;

                // Airports and dates go back to their prompt texts and inactive colours, so the
                // voice result fills an empty form rather than merging with earlier choices.
                ViewModel.DepartureAirportFullName = SharedResources.WhereFrom;
                ViewModel.DepartureAirportCode = string.Empty;
                ViewModel.DepartureAirportName = string.Empty;
                ViewModel.DepartureAirportCodeColor = ViewModel.inactiveFontColor;
                ViewModel.DepartureAirportNameColor = ViewModel.inactiveFontColor;
                ViewModel.ArrivalAirportFullName = SharedResources.WhereTo;
                ViewModel.ArrivalAirportCode = string.Empty;
                ViewModel.ArrivalAirportName = string.Empty;
                ViewModel.ArrivalAirportCodeColor = ViewModel.inactiveFontColor;
                ViewModel.ArrivalAirportNameColor = ViewModel.inactiveFontColor;
                ViewModel.ReturnDateLong = SharedResources.SelectReturn;
                ViewModel.ReturnMonthDayColor = ViewModel.inactiveFontColor;
                ViewModel.ReturnDateLongColor = ViewModel.inactiveFontColor;
                ViewModel.DepartureDateLong = SharedResources.SelectDepart;
                ViewModel.DepartureMonthDayColor = ViewModel.inactiveFontColor;
                ViewModel.DepartureDateLongColor = ViewModel.inactiveFontColor;
                ViewModel.BothBookingClassCommand.Execute(null);
                // Passenger counts reset to one adult and no infants or children. The texts join a
                // count and a resource word with a space, for example "1 " followed by the Adult
                // text.
                ViewModel.NumberOfAdult = 1;
                ViewModel.NumberOfInfant = 0;
                ViewModel.NumberOfChild = 0;
                ViewModel.NumberOfInfantText = string.Format("{0} {1}", ViewModel.NumberOfInfant, SharedResources.Infant);
                ViewModel.NumberOfChildText = string.Format("{0} {1}", ViewModel.NumberOfChildren, SharedResources.Child);
                ViewModel.NumberOfAdultText = string.Format("{0} {1}", ViewModel.NumberOfAdult, SharedResources.Adult);
                ViewModel.NumberOfAdultForPassengerSelection = ViewModel.NumberOfAdult;
                ViewModel.NumberOfInfantForPassengerSelection = ViewModel.NumberOfInfant;

                // What is recognised fills this page's search.
                DallaVex.Shared.Helpers.VoiceRecognition.GetInstance.OnRecognizeTextFinished = async model => await ViewModel.SearchFlightByVoiceAsync(model);
                UI.Pages.Booking.VoiceSearchPopUpPage voiceSearch = new UI.Pages.Booking.VoiceSearchPopUpPage();
                await PopupNavigation.Instance.PushAsync(voiceSearch);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this log entry passes only the type's full name.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }
}
