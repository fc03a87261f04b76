/*
 * Backs the flight-schedule search form and sends the search, opening the detail page on success.
 * The form holds departure and arrival airports, a one-way/round-trip toggle, departure and return
 * dates with their picker limits, and the date labels shown to the user. Setting DepartureDate
 * always runs DepartureDateChange, which colours and reformats the departure label and raises the
 * return minimum. ReturnDateChange is called explicitly and rejects a return day before the
 * departure day. Labels use a fixed weekday-day-month-year pattern in the resource culture, or the
 * Ethiopian long format when that setting is on.
 */
using DallaVex.Shared;
using DallaVex.Shared.Models;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Xamarin.Forms;
using System.Linq;
using System.Windows.Input;
using System.Threading.Tasks;

namespace DallaVex.FlightStatus
{
    public class FlightScheduleViewModel : BaseViewModel
    {
        /// <summary>
        /// Schedule service created in the constructor; only FlightScheduleButton_Clicked uses it.
        /// </summary>
        IFlightScheduleService flightStatusService;
        /// <summary>
        /// Either the injected airport service or one built over the microservice URL;
        /// SetDefaultAirport reads the airport list from it.
        /// </summary>
        private readonly IAirportService _iAirportService;
        private bool isRoundTrip;
        /// <summary>
        /// Names bound to the form and checked by the Required attributes below, while the matching
        /// Airport objects supply the codes that go into the search request.
        /// </summary>
        private string _departureAirport;
        private string _arrivalAirport;
        private Airport _departureAirportObj;
        private Airport _arrivalAirportObj;
        private Color oneWayLabelColor;
        private Color roundTripLabelColor;
        private DateTime departureDate;
        private DateTime returnDate;
        
        private DateTime departureMaximumDate;
        private DateTime departureMinimumDate;
        private DateTime returnMaximumDate;
        private DateTime returnMinimumDate;
        /// <summary>
        /// Label texts for the chosen dates. They also act as state: while one holds the
        /// SelectDepart or SelectReturn resource text, no date counts as picked, which the date
        /// methods test.
        /// </summary>
        private string departureDateLong;

        private Color departureDateLongColor;

        private string returnDateLong;

        private Color returnDateLongColor;
        /// <summary>
        /// Formatter used for every date label whenever
        /// Settings.Current.ShowDateTimeInEthiopianCalendar is on.
        /// </summary>
        public EthiopianCalendarFormatter etCalenar;
        public DateTime DepartureDate
        {
            // The value is stored before DepartureDateChange runs because that method reads the
            // labels and ReturnDate. The calendar callbacks rely on this setter to refresh the
            // departure label.
            set
            {
                this.SetPropertyChanged(ref departureDate, value);
                DepartureDateChange(departureDate);
            }
            get
            {
                return departureDate;
            }
        }
        public DateTime ReturnDate
        {
            get { return returnDate; }
            // Unlike DepartureDate, this setter runs no date check; callers that need the order
            // check call ReturnDateChange themselves.
            set
            {
                this.SetPropertyChanged(ref returnDate, value);
            }
        }
        /// <summary>
        /// Picker limits: DepartureDateChange sets ReturnMinimumDate to the chosen departure and
        /// ReturnDateChange sets DepartureMaximumDate to the chosen return, both only for round
        /// trips after initialisation.
        /// </summary>
        public DateTime DepartureMaximumDate
        {
            get { return departureMaximumDate; }
            set
            {
                this.departureMaximumDate = value;
                this.SetPropertyChanged(nameof(DepartureMaximumDate));
            }
        }
        public DateTime DepartureMinimumDate
        {
            get { return departureMinimumDate; }
            set
            {
                this.departureMinimumDate = value;
                this.SetPropertyChanged(nameof(DepartureMinimumDate));
            }
        }
        public DateTime ReturnMaximumDate
        {
            get { return returnMaximumDate; }
            set
            {
                this.returnMaximumDate = value;
                this.SetPropertyChanged(nameof(ReturnMaximumDate));
            }
        }
        public DateTime ReturnMinimumDate
        {
            get { return returnMinimumDate; }
            set
            {
                this.returnMinimumDate = value;
                this.SetPropertyChanged(nameof(ReturnMinimumDate));
            }
        }

        public string DepartureDateLong
        {
            get { return departureDateLong; }
            set
            {
                this.SetPropertyChanged(ref departureDateLong, value);
            }
        }
        public Color DepartureDateLongColor
        {
            get { return departureDateLongColor; }
            set
            {
                this.departureDateLongColor = value;
                this.SetPropertyChanged(nameof(DepartureDateLongColor));
            }
        }

        public string ReturnDateLong
        {
            get { return returnDateLong; }
            set
            {
                this.returnDateLong = value;
                this.SetPropertyChanged(nameof(ReturnDateLong));
            }
        }
        public Color ReturnDateLongColor
        {
            get { return returnDateLongColor; }
            set
            {
                this.returnDateLongColor = value;
                this.SetPropertyChanged(nameof(ReturnDateLongColor));
            }
        }
        public Color OneWayLabelColor
        {
            get { return oneWayLabelColor; }
            set
            {
                this.oneWayLabelColor = value;
                this.SetPropertyChanged(nameof(OneWayLabelColor));
            }
        }
        public Color RoundTripLabelColor
        {
            get { return roundTripLabelColor; }
            set
            {
                this.roundTripLabelColor = value;
                this.SetPropertyChanged(nameof(RoundTripLabelColor));
            }
        }
        public bool IsRoundTrip
        {
            get { return isRoundTrip; }
            set
            {
                this.isRoundTrip = value;
                this.SetPropertyChanged(nameof(IsRoundTrip));
            }
        }

        /// <summary>
        /// Its AirportCode becomes the origin of the first leg and the destination of the return
        /// leg; SetDefaultAirport fills it from the stored default code.
        /// </summary>
        public Airport DepartureAirportObj
        {
            get { return _departureAirportObj; }
            set
            {
                this.SetPropertyChanged(ref _departureAirportObj, value);
            }
        }
        public Airport ArrivalAirportObj
        {
            get { return _arrivalAirportObj; }
            set
            {
                this.SetPropertyChanged(ref _arrivalAirportObj, value);
            }
        }
        /// <summary>
        /// A null or empty name fails validation, and FlightScheduleButton_Clicked then scrolls to
        /// this field instead of searching.
        /// </summary>
        [Display(Name = nameof(Resources.WhereFrom), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.DepartureAirportIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string DepartureAirport
        {
            get { return _departureAirport; }
            set
            {
                this.SetPropertyChanged(ref _departureAirport, value);
                this.ValidateProperty(value);
            }
        }
       
        [Display(Name = nameof(Resources.WhereTo), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.ArrivalAirportIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string ArrivalAirport
        {
            get { return _arrivalAirport; }
            set
            {
                this.SetPropertyChanged(ref _arrivalAirport, value);
                this.ValidateProperty(value);
            }
        }

        public ICommand FlightScheduleButtonCommand { get; private set; }
        public ICommand RoundTripCommand {private set; get;}
        /// <summary>
        /// Gates label formatting in DepartureDateChange and ReturnDateChange; it starts false, so
        /// the constructor formats its own labels.
        /// </summary>
        public bool IsViewModelInitialized { get; set; }
        /// <summary>
        /// Chains with no airport service so the main constructor builds the default one.
        /// </summary>
        public FlightScheduleViewModel() : this(null)
        {
        }
        /// <summary>
        /// Colour for labels that show a placeholder; as a field initialiser it is set before any
        /// constructor body runs, so the date methods can use it during construction.
        /// </summary>
        public readonly Color inactiveFontColor = Color.FromHex("#9E9E9E");
        /// <summary>
        /// The whole setup sits in a try whose catch discards any exception, so a failure part way
        /// leaves the remaining properties at their defaults.
        /// </summary>
        public FlightScheduleViewModel(IAirportService iAirportService)
        {
            try
            {
                etCalenar = new EthiopianCalendarFormatter();
                OneWayLabelColor = Color.FromHex("#8e8e8e");
                RoundTripLabelColor = (Color)Application.Current.Resources["etColor"];
                // The form starts as a round trip, with the same label colours that
                // RoundTrip_Clicked sets for that state.
                this.IsRoundTrip = true;
                FlightScheduleButtonCommand = new Command(() => { FlightScheduleButton_Clicked(); });
                RoundTripCommand = new Command(() => { RoundTrip_Clicked(); });
                IApiFlightScheduleService apiFlightScheduleService = new ApiFlightScheduleService(null);
                this.flightStatusService = new FlightScheduleService(apiFlightScheduleService);
                IApiService apiService = new ApiService(Keys.MicroServiceUrl);
                _iAirportService = iAirportService ?? new AirportService(apiService);
                // Placeholders are set before DepartureDate is assigned below. When that text is
                // non-empty, DepartureDateChange only colours the label, and because
                // IsViewModelInitialized is still false it skips formatting, which the following
                // lines then do.
                DepartureDateLong = Resources.SelectDepart;
                ReturnDateLong = Resources.SelectReturn;


                // Departure defaults to one hour from now and return to seven days from now;
                // starting at 10:00 gives 11:00 today and 10:00 a week later.
                this.DepartureDate = DateTime.Now.AddHours(1);
                ReturnDate = DateTime.Now.AddDays(7);
                DepartureDateLong = this.DepartureDate.ToString(format: "ddd, dd MMM yyyy", provider: Resources.Culture);
                ReturnDateLong = ReturnDate.ToString(format: "ddd, dd MMM yyyy", provider: Resources.Culture);
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    DepartureDateLong = etCalenar.FormatDate(this.DepartureDate, EthiopianCalendarFormat.LongDate);
                    ReturnDateLong = etCalenar.FormatDate(ReturnDate, EthiopianCalendarFormat.LongDate);
                }
                // An async void call that is not awaited, so the constructor returns before the
                // airport lookup finishes; its errors are logged inside SetDefaultAirport.
                SetDefaultAirport();
            }
            catch (Exception)
            {
            }
        }

        
       
        /// <summary>
        /// Prefills the departure airport from the stored default code. It does nothing when no
        /// code is set; otherwise it loads all airports and takes the first whose code matches
        /// ignoring case. The arrival airport is left untouched.
        /// </summary>
        public async void SetDefaultAirport()
        {
            try
            {
                if (string.IsNullOrEmpty(Settings.Current?.DefaultAirportCode))
                    return;

                var airports = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                if (airports?.AirportList != null)
                {
                    // The first lookup lowercases with null-conditional access on both sides; only
                    // when it finds a match is the list searched again to take that airport.
                    if (airports.AirportList.Where(a => a.AirportCode?.ToLower() == Settings.Current.DefaultAirportCode?.ToLower()).FirstOrDefault() != null)
                    {
                        DepartureAirportObj = airports.AirportList.Where(a => a.AirportCode.ToLower() == Settings.Current.DefaultAirportCode.ToLower()).FirstOrDefault();
                        if (DepartureAirportObj != null)
                        {
                            // Setting the name also runs validation, so the Required error on the
                            // departure field clears once a default is found.
                            DepartureAirport = DepartureAirportObj.AirportName;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
        /// <summary>
        /// Bound to FlightScheduleButtonCommand and async void, so it cannot be awaited; exceptions
        /// from validation, the service call or navigation are caught and logged here.
        /// </summary>
        public async void FlightScheduleButton_Clicked()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                this.Validate();
                if (this.HasErrors)
                {
                    this.ScrollToControlProperty(this.GetFirstInvalidPropertyName);
                    return;
                }
                // Codes come from the Airport objects, not from the validated name strings; the
                // first leg goes from departure to arrival on DepartureDate.
                var FlightScheduleRequest = new FlightScheduleRequest
                {
                    FlightSchedule = new List<FlightSchedule>() {
                      new FlightSchedule() {
                    departureDate = DepartureDate,
                    destination = ArrivalAirportObj.AirportCode,
                    origin = DepartureAirportObj.AirportCode,
                    requestType = RequestType.WEEK
                    }
                }
                };
                // A round trip adds the reverse leg on the user's ReturnDate, not on a date
                // derived from the departure.
                if (IsRoundTrip)
                    FlightScheduleRequest.FlightSchedule.Add(new FlightSchedule()
                    {
                        departureDate = ReturnDate,
                        destination = DepartureAirportObj.AirportCode,
                        origin = ArrivalAirportObj.AirportCode,
                        requestType = RequestType.WEEK

                    });
                AllFlightScheduleResponse flightScheduleResponse;
                // The HUD is disposed only after the awaited call returns, so its lifetime spans
                // the whole request.
                using (new HUD())
                {
                    //call Flight schedule from flight schedule service
                    flightScheduleResponse = await flightStatusService.GetFlightScheduleAsync(Fusillade.Priority.UserInitiated, flightScheduleRequest: FlightScheduleRequest, authorization: "Bearer OAUTH-TOKEN");
                }
                
                if (flightScheduleResponse != null && flightScheduleResponse.flightSchedules != null)
                {
                    if (flightScheduleResponse.StatusAPI != null)
                    {
                        // Any status other than OK or SUCCESS, compared ignoring case, reports the
                        // API message and stays on this page.
                        if (!string.Equals(flightScheduleResponse.StatusAPI, "OK", StringComparison.OrdinalIgnoreCase) && !string.Equals(flightScheduleResponse.StatusAPI, "SUCCESS", StringComparison.OrdinalIgnoreCase))
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(flightScheduleResponse.MessageAPI);
                        }
                        else
                        {
                                
                            FlightScheduleDetailPage flightScheduleDetailDetailsPage;
                            // On success the detail page receives the schedules, both airports,
                            // the trip type and DepartureDate. A round trip also passes ReturnDate
                            // as text from DateTime.ToString(); a one-way search passes null.
                            if (IsRoundTrip)
                            {
                                 flightScheduleDetailDetailsPage = new FlightScheduleDetailPage(flightScheduleResponse.flightSchedules, DepartureAirportObj, ArrivalAirportObj, IsRoundTrip, DepartureDate, ReturnDate.ToString());
                                await PageService.GetPageServiceInstance.OnPushAsync(flightScheduleDetailDetailsPage);
                            }
                            else
                            {
                                 flightScheduleDetailDetailsPage = new FlightScheduleDetailPage(flightScheduleResponse.flightSchedules, DepartureAirportObj, ArrivalAirportObj, IsRoundTrip, DepartureDate, null);
                                await PageService.GetPageServiceInstance.OnPushAsync(flightScheduleDetailDetailsPage);
                            }

                        }
                       
                    }
                    else
                    {
                        // A missing status, or a missing response or schedule list below, each end
                        // with the same null-value message.
                        AppUserFreindlyMessage.NullValueMessage();

                    }
                }
                else 
                {
                    AppUserFreindlyMessage.NullValueMessage();

                }
            }
            catch (Exception ex)
            {

                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }



        /// <summary>
        /// Pushes the calendar page in one-way or round-trip mode, preselecting the current dates
        /// and allowing picks from now to one year ahead. The dates are only written back when the
        /// page invokes the callback.
        /// </summary>
        public async Task GetFlightDateFromiOS()
        {
            try
            {
                DateTime? currentDepartureDate = this.DepartureDate;
                DateTime? currentReturnDate = this.ReturnDate;


                
                    DateTime minimumDate = DateTime.Now;
                    DateTime maximumDate = DateTime.Now.AddYears(1); 
                

                    TripType selectedTripType;
                selectedTripType = TripType.OneWay;
                if (IsRoundTrip)
                    selectedTripType = TripType.RoundTrip;
                await PageService.GetPageServiceInstance.OnPushAsync(new CalendarPage(selectedTripType, (departureDate, returnDate) =>
                {
                    // Departure is assigned first so that ReturnDateChange below compares the new
                    // return against the new departure; the setter also runs DepartureDateChange.
                    this.DepartureDate = departureDate;
                    // A one-way pick or a null return leaves ReturnDate and its label unchanged.
                    if (selectedTripType == TripType.RoundTrip && returnDate!=null)
                    {
                        ReturnDate = (DateTime)returnDate;
                        ReturnDateChange(ReturnDate);
                    }
                },
                 currentDepartureDate,
                 currentReturnDate,
                 minimumDate,
                 maximumDate)
                {
                    BarBackgroundColor = Color.White
                });
              
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
           
        }

        /// <summary>
        /// Calls CalleTo.OpenDateTimePicker in the mode matching the trip type with the current
        /// dates. A date whose label still shows its placeholder is passed as null, so the picker
        /// opens without preselecting it.
        /// </summary>
        public async Task GetFlightDateFromAndroid(bool isdeparture)
        {
            try
            {
                DateTime? departureDate = this.DepartureDate;
                DateTime? returnDate = this.ReturnDate;
                if (DepartureDateLong == Resources.SelectDepart)
                {
                    
                        departureDate = null;

                }

                if (ReturnDateLong == Resources.SelectReturn)
                {
                    returnDate = null;
                }

                TripType selectedTripType;
                selectedTripType = TripType.OneWay;
                if (IsRoundTrip)
                    selectedTripType = TripType.RoundTrip;
                 await CalleTo.OpenDateTimePicker(selection =>
                {
                    // The label is written before DepartureDate is set; the setter's
                    // DepartureDateChange then sees a non-empty label and, once initialised,
                    // rewrites it in the same format.
                    DepartureDateLong = selection.DepartureDateTime.ToString(format: "ddd, dd MMM yyyy", provider: Resources.Culture);
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                         DepartureDateLong = etCalenar.FormatDate(selection.DepartureDateTime, EthiopianCalendarFormat.LongDate);
                    }


                    DepartureDateLongColor = Color.Black;
                      this.DepartureDate = selection.DepartureDateTime;
                    // For round trips the return label and ReturnDate are set directly without
                    // ReturnDateChange, so on this path no order check runs and
                    // DepartureMaximumDate is not updated.
                    if (selectedTripType == TripType.RoundTrip)
                        {
                            ReturnDateLong = (selection.ReturnDateTime).ToString(format: "ddd, dd MMM yyyy", provider: Resources.Culture);
                            ReturnDateLongColor = Color.Black;
                        ReturnDate = selection.ReturnDateTime;
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            string convertedDate =etCalenar.FormatDate(selection.ReturnDateTime, EthiopianCalendarFormat.LongDate);
                            ReturnDateLong = convertedDate;
                        }
                           

                        }
                        else
                        {
                            // A one-way selection resets the return label to its placeholder and
                            // inactive colour, which makes the next call pass a null return date
                            // to the picker.
                            ReturnDateLong = Resources.SelectReturn;
                            ReturnDateLongColor = inactiveFontColor;
                        }

                    
                },
                selectedTripType==TripType.RoundTrip?DateSelectionMode.RoundTripTrip: DateSelectionMode.OneWayTrip, null,departureDate, returnDate);
            }
            catch (Exception ex)
            {

                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
        /// <summary>
        /// Colours the departure label black when it has text. Only when the label is empty does
        /// the round-trip check run, which rejects a departure day after the chosen return day by
        /// resetting the label and raising an error toast. After initialisation it then formats the
        /// label and, for round trips, makes the departure the earliest allowed return.
        /// </summary>
        public void DepartureDateChange(DateTime selectedDepartureDate)
        {
            try
            {
                if (!string.IsNullOrEmpty(DepartureDateLong ) )
                {
                    DepartureDateLongColor = Color.Black;
                }
                else
                if (IsRoundTrip)
                {
                    // Only calendar days are compared: a departure on day 10 with a return on day
                    // 9 is rejected, while the same day passes. The check is skipped while the
                    // return label still shows its placeholder.
                    if ((selectedDepartureDate.Date > ReturnDate.Date && !ReturnDateLong.Equals(Resources.SelectReturn, StringComparison.OrdinalIgnoreCase)))
                    {
                        DepartureDateLong = Resources.SelectDepart;

                        DepartureDateLongColor = inactiveFontColor;

                        Resources.DepartureDateCanNotBeAfterArrivalDate.ToToast(ToastNotificationType.Error);
                        return;
                    }
                }
                if (IsViewModelInitialized)
                {
                    DepartureDateLong = selectedDepartureDate.ToString(format: "ddd, dd MMM yyyy", provider: Resources.Culture);
                    DepartureDateLongColor = Color.Black;
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        string convertedDate =etCalenar.FormatDate(selectedDepartureDate, EthiopianCalendarFormat.LongDate);
                        DepartureDateLong = convertedDate;
                    }
                    if (IsRoundTrip)
                    {
                        ReturnMinimumDate = selectedDepartureDate;
                    }
                }

            }
            catch (Exception ex)
            {

                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, selectedDepartureDate);
            }
        }

        /// <summary>
        /// For round trips it rejects a return day earlier than the departure day, unless the
        /// departure label still shows its placeholder. On rejection the return label goes back to
        /// the placeholder, its colour turns inactive only after initialisation, and an error toast
        /// is raised. Otherwise, once initialised, it formats the label, stores the date and, for
        /// round trips, caps the departure picker at this return.
        /// </summary>
        public void ReturnDateChange(DateTime returnDate)
        {
            try
            {
                if (IsRoundTrip)
                {
                    // Uses .Date, so times are ignored: a departure at 23:00 and a return at 01:00
                    // on the same day pass, while a return on the previous day fails.
                    if (returnDate.Date < DepartureDate.Date && !DepartureDateLong.Equals(Resources.SelectDepart, StringComparison.OrdinalIgnoreCase))
                    {
                        ReturnDateLong = Resources.SelectReturn;
                        if (IsViewModelInitialized)
                        {
                            ReturnDateLongColor = inactiveFontColor;
                        }
                        Resources.ReturnDateCanNotBeBeforeDepartureDate.ToToast(ToastNotificationType.Error);
                        return;
                    }
                }
                if (IsViewModelInitialized)
                {
                    ReturnDateLong = returnDate.ToString(format: "ddd, dd MMM yyyy", provider: Resources.Culture);
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        string convertedDate =etCalenar.FormatDate(returnDate, EthiopianCalendarFormat.LongDate);
                        ReturnDateLong = convertedDate;
                    }
                    ReturnDateLongColor = Color.Black;
                    // Stores the same value the calendar callback already assigned; the ReturnDate
                    // setter runs no further checks.
                    ReturnDate = returnDate;
                    if (IsRoundTrip)
                    {
                        DepartureMaximumDate = returnDate;
                    }
                }
            }
            catch (Exception ex)
            {

                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, returnDate);
            }



        }
        /// <summary>
        /// Toggles the trip type and swaps the two label colours, so the selected mode gets the
        /// app's resource colour and the other gets the fixed inactive hex colour.
        /// </summary>
        private void RoundTrip_Clicked()
        {
            if (!IsRoundTrip)
            {
                this.IsRoundTrip = true;
                OneWayLabelColor = Color.FromHex("#8e8e8e");
                RoundTripLabelColor = (Color)Application.Current.Resources["etColor"];
            }
            else
            {
                this.IsRoundTrip = false;
                RoundTripLabelColor = Color.FromHex("#8e8e8e");
                OneWayLabelColor = (Color)Application.Current.Resources["etColor"];
            }
        }
    }
}
