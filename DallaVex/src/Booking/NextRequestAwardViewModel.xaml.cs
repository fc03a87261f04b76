/*
 * Drives a screen for entering one multi-city flight segment: a flight number, a departure
 * airport, an arrival airport and a departure date. Airport choices come back from a modal
 * AirportPickerTabbedPage through a callback. That callback writes both the "ShortName (CODE)"
 * display text and the Airport object, and raises IsDepartureAndArrivalAirportSelected once both
 * objects exist. A date pick, the back button, or (off iOS) a DepartureDate change while
 * IsViewModelInitialed is true first validates FlightNumber and then hands a Destination to
 * OnFlightSelected. New segments are stored as recent searches on a background task, and picking a
 * recent flight refills the airports and the date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using DallaVex.Shared.Models;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class NextRequestAwardViewModel : BaseViewModel
    {
        string departureAirport;
        string arrivalAirport;
        DateTime departureDate;
        string _flightNumber;
        bool isDepartureAndArrivalAirportSelected;
        bool flightNumberGrid;
        string departureDateFormated;
        /// <summary>
        /// Used to overwrite the Gregorian "dd MMMM yyyy" text with an Ethiopian-calendar string
        /// whenever Settings.Current.ShowDateTimeInEthiopianCalendar is on; it is created in the
        /// constructor.
        /// </summary>
        public  EthiopianCalendarFormatter  etCalendar;
        public bool FlightNumberGrid
        {
            get => flightNumberGrid;
            set
            {
                flightNumberGrid = value;
                SetPropertyChanged(nameof(FlightNumberGrid));
            }
        }

        /// <summary>
        /// Gates DepartureDateChange. It is cleared after a segment is handed to OnFlightSelected
        /// (back button, date change, or the non-iOS picker when not editing), so later
        /// DepartureDate assignments don't hand the same segment off a second time.
        /// </summary>
        public bool IsViewModelInitialed { get; set; }
        /// <summary>
        /// When true, date picks only refresh DepartureDateFormated: nothing is saved as recent and
        /// neither the pickers nor DepartureDateChange call OnFlightSelected. It also lets
        /// MaximumDepartureDate cap the calendars. BackButton_Clicked still invokes the callback.
        /// </summary>
        public bool IsFromEditSegment { get; set; }
        /// <summary>
        /// Passed as the lower bound to both calendars and to the recent-flight list.
        /// MaximumDepartureDate is used as the upper bound only while editing and only when it
        /// isn't DateTime.MinValue.
        /// </summary>
        public DateTime MinimumDepartureDate { get; set; }
        public DateTime MaximumDepartureDate { get; set; }

        /// <summary>
        /// Required, 3 to 6 characters. For example "ET5" passes and a 7-character value fails. The
        /// setter validates on every assignment, and the pickers and the back button validate again
        /// before any hand-off.
        /// </summary>
        [Display(Name = "FlightNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "FlightNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(6, MinimumLength = 3, ErrorMessageResourceName = "StringLengthMustBeBetween3And6", ErrorMessageResourceType = typeof(Resources))]
        public string FlightNumber
        {
            get => _flightNumber;
            set
            {
                _flightNumber = value;
                SetPropertyChanged(nameof(FlightNumber));
                ValidateProperty(value, nameof(FlightNumber));
            }
        }

        public bool IsDepartureAndArrivalAirportSelected
        {
            get => isDepartureAndArrivalAirportSelected;
            set
            {
                isDepartureAndArrivalAirportSelected = value;
                SetPropertyChanged(nameof(IsDepartureAndArrivalAirportSelected));
            }
        }

        public string DepartureAirport
        {
            get => departureAirport;
            set
            {
                departureAirport = value;
                SetPropertyChanged(nameof(DepartureAirport));
            }
        }

        public string ArrivalAirport
        {
            get => arrivalAirport;
            set
            {
                arrivalAirport = value;
                SetPropertyChanged(nameof(ArrivalAirport));
            }
        }

        /// <summary>
        /// Any date whose day is after DateTime.MinValue's day goes on to DepartureDateChange, so
        /// default(DateTime) never triggers a hand-off. Assigning this from a picker callback or
        /// from a recent flight can therefore reach OnFlightSelected through that method.
        /// </summary>
        public DateTime DepartureDate
        {
            get => departureDate;
            set
            {
                SetPropertyChanged(nameof(DepartureDate));
                departureDate = value;
                if (departureDate.Date > DateTime.MinValue.Date)
                {
                    DepartureDateChange(departureDate.Date);
                }
            }
        }

        public string DepartureDateFormated
        {
            get => departureDateFormated;
            set
            {
                departureDateFormated = value;
                SetPropertyChanged(nameof(DepartureDateFormated));
            }
        }

        /// <summary>
        /// The Airport objects are the real selection; DepartureAirport and ArrivalAirport are only
        /// their display text.
        /// </summary>
        public Airport DepartureAirportObj { get; set; }
        public Airport ArrivalAirportObj { get; set; }
        /// <summary>
        /// Set when a recent flight is chosen. It stops SaveRecentFlightAsync from storing the
        /// flight again and forces the flag passed to OnFlightSelected to true in the back-button
        /// and date-change paths.
        /// </summary>
        public bool IsFlightInfoFromRecentSearched { get; set; }
        /// <summary>
        /// Receives the built Destination plus a flag: true from the iOS calendar, false from the
        /// other platforms' picker, and "iOS or from recent" from the back button and
        /// DepartureDateChange.
        /// </summary>
        public Action<Destination, bool> OnFlightSelected { get; set; }

        public ICommand SelectdDepartureDateCommand { get; private set; }
        public ICommand OnRecentFlightCommand { get; private set; }
        public ICommand BackButtonCommand { get; private set; }
        public ICommand SelectdDepartureAirportCommand { get; private set; }
        public ICommand SelectdArrivalAirportCommand { get; private set; }


        public NextRequestAwardViewModel()
        {
            // These placeholders also act as the first comparison value: the airport callbacks
            // treat a tapped label whose text still equals DepartureAirport as the departure
            // field.
            DepartureAirport = Resources.DepartureAirport;
            ArrivalAirport = Resources.ArrivalAirport;
            SelectdDepartureAirportCommand = new Command<Label>(async (airportLabel) => await SelectDepartureAirport_Tabbed(airportLabel));
            SelectdArrivalAirportCommand = new Command<Label>(async (airportLabel) => await SelectArrivalAirport_Tabbed(airportLabel));
            SelectdDepartureDateCommand = new Command<DatePicker>(async (departureDatePicker) => await SelectDepartureDate_Tabbed(departureDatePicker));
            OnRecentFlightCommand = new Command(async () => await RecentFlightToolbarItem_Clicked());
            BackButtonCommand = new Command(async () => await BackButton_Clicked());
            etCalendar = new EthiopianCalendarFormatter();
        }
        //-----------------------------------Selecte Departure and Arrival Event Handlers----------------------------------------
        async Task SelectDepartureAirport_Tabbed(Label airportLabel)
        {
            // The picker is seeded with the opposite side's current airport and this side's
            // previous pick.
            IAZDepartureAirport azDepartureAirport = new AZAirport();
            azDepartureAirport.SelectedArrivalAirport = ArrivalAirportObj;
            azDepartureAirport.PrevDepartureAirport = DepartureAirportObj;


            try
            {
                // The last two arguments are the opposite airport's code and short name, chosen
                // with the same label-text test as the callback. They are null while that side is
                // unset.
                AirportPickerTabbedPage page = new AirportPickerTabbedPage(azDepartureAirport, async (selectedAirport) =>
                {
                    if (selectedAirport != null)
                    {
                        // The side is decided by comparing the label text with DepartureAirport
                        // case-insensitively, not by which command fired. If the label shows
                        // "Addis Ababa (ADD)" and DepartureAirport holds the same text, the
                        // departure side is updated; any other text updates arrival.
                        if (string.Equals(airportLabel?.Text, DepartureAirport, StringComparison.OrdinalIgnoreCase))
                        {
                            DepartureAirport = $"{selectedAirport.AirportShortName} ({selectedAirport.AirportCode})";
                            airportLabel.FontFamily = "RobotoBold";
                            airportLabel.Opacity = 1;
                            airportLabel.TextColor = Color.Black;
                            DepartureAirportObj = selectedAirport;
                        }
                        else
                        {
                            ArrivalAirport = $"{selectedAirport.AirportShortName} ({selectedAirport.AirportCode})";
                            airportLabel.FontFamily = "RobotoBold";
                            airportLabel.Opacity = 1;
                            airportLabel.TextColor = Color.Black;
                            ArrivalAirportObj = selectedAirport;
                        }
                        // The flag is raised once both objects exist; nothing in these callbacks
                        // lowers it again.
                        if (DepartureAirportObj != null && ArrivalAirportObj != null)
                        {
                            IsDepartureAndArrivalAirportSelected = true;
                        }
                    }
                    // The modal is popped even when selectedAirport is null, so cancelling still
                    // closes the picker.
                    await PageService.GetPageServiceInstance.OnPopModalAsync();
                },
                    string.Equals(airportLabel?.Text, DepartureAirport, StringComparison.OrdinalIgnoreCase) ? ArrivalAirportObj?.AirportCode : DepartureAirportObj?.AirportCode,
                    string.Equals(airportLabel?.Text, DepartureAirport, StringComparison.OrdinalIgnoreCase) ? ArrivalAirportObj?.AirportShortName : DepartureAirportObj?.AirportShortName);
                await PageService.GetPageServiceInstance.OnPushModalAsync(page);
            }
            catch (Exception ex)
            {
                // The seeded AZAirport is passed along with the exception for the log.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, azDepartureAirport);
            }
        }
        /// <summary>
        /// Same flow as SelectDepartureAirport_Tabbed, but the picker is seeded through
        /// IAZArrivalAirport with the departure choice and the previous arrival pick. The callback
        /// still picks the side by label text.
        /// </summary>
        async Task SelectArrivalAirport_Tabbed(Label airportLabel)
        {
            IAZArrivalAirport azArrivalAirport = new AZAirport();
            azArrivalAirport.SelectedDepartureAirport = DepartureAirportObj;
            azArrivalAirport.PrevArrivalAirport = ArrivalAirportObj;

            try
            {
                AirportPickerTabbedPage page = new AirportPickerTabbedPage(azArrivalAirport, async (selectedAirport) =>
                {
                    if (selectedAirport != null)
                    {
                        if (string.Equals(airportLabel?.Text, DepartureAirport, StringComparison.OrdinalIgnoreCase))
                        {
                            DepartureAirport = $"{selectedAirport.AirportShortName} ({selectedAirport.AirportCode})";
                            airportLabel.FontFamily = "RobotoBold";
                            airportLabel.Opacity = 1;
                            airportLabel.TextColor = Color.Black;
                            DepartureAirportObj = selectedAirport;
                        }
                        else
                        {
                            ArrivalAirport = $"{selectedAirport.AirportShortName} ({selectedAirport.AirportCode})";
                            airportLabel.FontFamily = "RobotoBold";
                            airportLabel.Opacity = 1;
                            airportLabel.TextColor = Color.Black;
                            ArrivalAirportObj = selectedAirport;
                        }
                        if (DepartureAirportObj != null && ArrivalAirportObj != null)
                        {
                            IsDepartureAndArrivalAirportSelected = true;
                        }
                    }
                    await PageService.GetPageServiceInstance.OnPopModalAsync();
                },
                    string.Equals(airportLabel?.Text, DepartureAirport, StringComparison.OrdinalIgnoreCase) ? ArrivalAirportObj?.AirportCode : DepartureAirportObj?.AirportCode,
                    string.Equals(airportLabel?.Text, DepartureAirport, StringComparison.OrdinalIgnoreCase) ? ArrivalAirportObj?.AirportShortName : DepartureAirportObj?.AirportShortName);
                await PageService.GetPageServiceInstance.OnPushModalAsync(page);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        /// <summary>
        /// The flight number is validated before any calendar opens, so a date can't be chosen with
        /// an invalid number. iOS uses a pushed CalendarPage, and other platforms use CalleTo's
        /// picker.
        /// </summary>
        async Task SelectDepartureDate_Tabbed(DatePicker departureDatePicker)
        {
            try
            {
                ValidateProperty(FlightNumber, nameof(FlightNumber));
                if (HasErrors)
                {
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // Despite its name, this is the calendar's upper date bound: one year from
                    // now, or MaximumDepartureDate while editing a segment that has one.
                    var year = DateTime.Now.AddYears(1);
                    if (IsFromEditSegment && MaximumDepartureDate != DateTime.MinValue)
                    {
                        year = MaximumDepartureDate;
                    }
                    CalendarPage page = new CalendarPage(TripType.MultiCitySegment, (departureDate, returnDate) =>
                    {
                        // Returns at once; the recent-search record is written on a thread-pool
                        // task, so the hand-off below doesn't wait for it.
                        SaveRecentFlightAsync(departureDate);
                        if (!IsFromEditSegment)
                        {
                            OnFlightSelected?.Invoke(new Destination()
                            {
                                DepartureAirport = DepartureAirportObj,
                                ArrivalAirport = ArrivalAirportObj,
                                DepartureDateTime = departureDate,
                                FlightNumber = FlightNumber
                            }, true);
                        }
                        // The Gregorian text is built first and is then replaced when the
                        // Ethiopian-calendar setting is on.
                        DepartureDateFormated = departureDate.ToString("dd MMMM yyyy", Resources.Culture);
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            DepartureDateFormated = etCalendar.FormatDate(departureDate, EthiopianCalendarFormat.FullyFormated);
                        }
                        // Assigned last. On iOS DepartureDateChange returns immediately, so this
                        // assignment doesn't trigger a second hand-off.
                        DepartureDate = departureDate;
                    }, null, null, MinimumDepartureDate, year);

                    page.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(page);
                }
                else
                {
                    var year = DateTime.Now.AddYears(1);
                    if (IsFromEditSegment && MaximumDepartureDate != DateTime.MinValue)
                    {
                        year = MaximumDepartureDate;
                    }
                    // On other platforms the same steps run from the date-time picker's response,
                    // with the same lower and upper bounds as the iOS path.
                    await CalleTo.OpenDateTimePicker(eTCalendarResoponseModel =>
                    {
                        SaveRecentFlightAsync(eTCalendarResoponseModel.DepartureDateTime);
                        if (!IsFromEditSegment)
                        {
                            OnFlightSelected?.Invoke(new Destination()
                            {
                                DepartureAirport = DepartureAirportObj,
                                ArrivalAirport = ArrivalAirportObj,
                                DepartureDateTime = eTCalendarResoponseModel.DepartureDateTime,
                                FlightNumber = FlightNumber
                            }, false);
                            // Cleared right after the hand-off, so the DepartureDate assignment at
                            // the end of this callback reaches DepartureDateChange with the gate
                            // closed and does nothing there.
                            IsViewModelInitialed = false;
                        }
                        DepartureDateFormated = eTCalendarResoponseModel.DepartureDateTime.ToString("dd MMMM yyyy", Resources.Culture);
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            DepartureDateFormated = etCalendar.FormatDate(eTCalendarResoponseModel.DepartureDateTime, EthiopianCalendarFormat.FullyFormated);
                        }
                        DepartureDate = eTCalendarResoponseModel.DepartureDateTime;
                    }, DateSelectionMode.SingleDate, MinimumDepartureDate, null, null, year);
                }
            }
            catch (Exception ex)
            {
                // Any failure in validation, navigation or the picker shows an error toast and is
                // logged.
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                Utility.ErrorLog(ex, nameof(SelectDepartureDate_Tabbed) + "()");
            }
        }
        /// <summary>
        /// Validates only the flight number, then sends whatever is currently held. Airports may be
        /// null and DepartureDate may still be its default. The flag is true on iOS or when the
        /// data came from a recent flight.
        /// </summary>
        private async Task BackButton_Clicked()
        {
            ValidateProperty(FlightNumber, nameof(FlightNumber));
            if (HasErrors)
            {
                ScrollToControlProperty(GetFirstInvalidPropertyName);
                return;
            }
            OnFlightSelected?.Invoke(new Destination()
            {
                DepartureAirport = DepartureAirportObj,
                ArrivalAirport = ArrivalAirportObj,
                DepartureDateTime = DepartureDate,
                FlightNumber = FlightNumber
            }, Device.RuntimePlatform == Device.iOS || IsFlightInfoFromRecentSearched);
            IsViewModelInitialed = false;
        }
        /// <summary>
        /// Runs for every non-default DepartureDate assignment. On iOS it does nothing, because the
        /// calendar callback already does the save and the hand-off. Elsewhere it acts only while
        /// IsViewModelInitialed is true: when editing it just reformats the date, otherwise it
        /// validates, saves and hands off.
        /// </summary>
        public void DepartureDateChange(DateTime selectedDepartureDate)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                return;
            }
            if (IsViewModelInitialed)
            {
                if (IsFromEditSegment)
                {
                    DepartureDateFormated = selectedDepartureDate.ToString("dd MMMM yyyy", Resources.Culture);
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        DepartureDateFormated = etCalendar.FormatDate(selectedDepartureDate, EthiopianCalendarFormat.FullyFormated);
                    }
                }
                else
                {
                    ValidateProperty(FlightNumber, nameof(FlightNumber));
                    if (HasErrors)
                    {
                        ScrollToControlProperty(GetFirstInvalidPropertyName);
                        return;
                    }
                    SaveRecentFlightAsync(selectedDepartureDate);
                    // The time of day is dropped with .Date before the segment is handed off.
                    OnFlightSelected?.Invoke(new Destination()
                    {
                        DepartureAirport = DepartureAirportObj,
                        ArrivalAirport = ArrivalAirportObj,
                        DepartureDateTime = selectedDepartureDate.Date,
                        FlightNumber = FlightNumber
                    }, Device.RuntimePlatform == Device.iOS || IsFlightInfoFromRecentSearched);
                    // Closing the gate means later DepartureDate changes won't resend this
                    // segment.
                    IsViewModelInitialed = false;
                }
            }
        }
        /// <summary>
        /// Returns at once; nothing awaits the task. The airport objects and FlightNumber are read
        /// when the task runs, not when this method is called.
        /// </summary>
        void SaveRecentFlightAsync(DateTime departureDate)
        {
            // Flights loaded from the recent list are not stored again, and edited segments are
            // not stored at all.
            if (!IsFlightInfoFromRecentSearched && !IsFromEditSegment)
            {
                Task.Run(() =>
                {
                    // One instance does the saving; the object built below is the record it
                    // stores.
                    IRecentSearchedFlight recentSearchedFlight = new RecentSearchedFlight();
                    // Every airport field falls back to null or false when that airport is unset.
                    // TrainStationsCode takes the departure's codes if departure has a train, else
                    // the arrival's if arrival has one, else null. The Id joins the two codes and
                    // a UTC timestamp in "yyyy/MM/dd-H:mm:ss" invariant format, for example
                    // "ADD-NBO-" followed by the timestamp.
                    RecentSearchedFlight recentFlight = new RecentSearchedFlight()
                    {
                        DepartureAirportCode = DepartureAirportObj?.AirportCode,
                        DepartureAirportName = DepartureAirportObj?.AirportShortName,
                        ArrivalAirportCode = ArrivalAirportObj?.AirportCode,
                        ArrivalAirportName = ArrivalAirportObj?.AirportShortName,
                        IsArrivalAirportDomestic = ArrivalAirportObj != null ? ArrivalAirportObj.IsDomestic : false,
                        IsDepartureAirportDomestic = DepartureAirportObj != null ? DepartureAirportObj.IsDomestic : false,
                        DepartureDate = departureDate,
                        SearchedDate = DateTime.UtcNow,
                        IsBirthDateRequiredForOrigin = DepartureAirportObj != null ? DepartureAirportObj.IsBirthDateRequired : false,
                        IsBirthDateRequiredForDestination = ArrivalAirportObj != null ? ArrivalAirportObj.IsBirthDateRequired : false,
                        DepartureCountryCode = DepartureAirportObj?.CountryCode,
                        ArrivalCountryCode = ArrivalAirportObj?.CountryCode,
                        FlightNumber = FlightNumber,
                        IsOriginHasTrain = DepartureAirportObj != null ? DepartureAirportObj.HasTrain : false,
                        OriginTrainStationsCode = DepartureAirportObj != null ? DepartureAirportObj.TrainStationsCode : null,
                        IsDestinationHasTrain = ArrivalAirportObj != null ? ArrivalAirportObj.HasTrain : false,
                        DestinationTrainStationsCode = ArrivalAirportObj != null ? ArrivalAirportObj.TrainStationsCode : null,
                        TrainStationsCode = DepartureAirportObj != null ? DepartureAirportObj.HasTrain ? DepartureAirportObj.TrainStationsCode : ArrivalAirportObj != null ? ArrivalAirportObj.HasTrain ? ArrivalAirportObj.TrainStationsCode : null : null : ArrivalAirportObj != null ? ArrivalAirportObj.HasTrain ? ArrivalAirportObj.TrainStationsCode : null : null,
                        Id = $"{DepartureAirportObj?.AirportCode}-{ArrivalAirportObj?.AirportCode}-{DateTime.UtcNow.ToString("yyyy/MM/dd-H:mm:ss", CultureInfo.InvariantCulture)}",
                        IsMultiCitySegment = true
                    };
                    recentSearchedFlight.SaveRecentFlightAsync(recentFlight);
                });
            }
        }
        /// <summary>
        /// The IsBusy check plus the Busy scope block a double tap from pushing two lists. The
        /// scope ends once the push completes, not when a flight is chosen.
        /// </summary>
        async Task RecentFlightToolbarItem_Clicked()
        {
            if (IsBusy)
            {
                return;
            }
            using (new Busy(this))
            {

                await PageService.GetPageServiceInstance.OnPushAsync(new RecentFlightList(async (recentFlight) =>
                {

                    if (recentFlight != null)
                    {
                        IsFlightInfoFromRecentSearched = true;
                        // Airport objects are rebuilt from the stored fields. AirportName,
                        // AirportShortName and Label all take the single stored name.
                        DepartureAirportObj = new Airport()
                        {
                            AirportCode = recentFlight.DepartureAirportCode,
                            AirportName = recentFlight.DepartureAirportName,
                            AirportShortName = recentFlight.DepartureAirportName,
                            Label = recentFlight.DepartureAirportName,
                            IsDomestic = recentFlight.IsDepartureAirportDomestic,
                            IsBirthDateRequired = recentFlight.IsBirthDateRequiredForOrigin,
                            HasTrain = recentFlight.IsOriginHasTrain,
                            TrainStationsCode = recentFlight.OriginTrainStationsCode,
                            CountryCode = recentFlight.DepartureCountryCode
                        };
                        ArrivalAirportObj = new Airport()
                        {
                            AirportCode = recentFlight.ArrivalAirportCode,
                            AirportName = recentFlight.ArrivalAirportName,
                            Label = recentFlight.ArrivalAirportName,
                            AirportShortName = recentFlight.ArrivalAirportName,
                            IsDomestic = recentFlight.IsArrivalAirportDomestic,
                            IsBirthDateRequired = recentFlight.IsBirthDateRequiredForDestination,
                            HasTrain = recentFlight.IsDestinationHasTrain,
                            TrainStationsCode = recentFlight.DestinationTrainStationsCode,
                            CountryCode = recentFlight.ArrivalCountryCode
                        };
                        // The display text is rebuilt, so later label matching in the airport
                        // callbacks compares against this new text.
                        DepartureAirport = $"{DepartureAirportObj.AirportShortName} ({DepartureAirportObj.AirportCode})";
                        ArrivalAirport = $"{ArrivalAirportObj.AirportShortName} ({ArrivalAirportObj.AirportCode})";
                        if (DepartureAirportObj != null && ArrivalAirportObj != null)
                        {
                            IsDepartureAndArrivalAirportSelected = true;
                        }
                        // DepartureDate is set 200 ms later. That can run DepartureDateChange and
                        // hand the recent flight off with the flag true, since
                        // IsFlightInfoFromRecentSearched is now set.
                        await Task.Delay(200);
                        DepartureDate = recentFlight.DepartureDate;
                    }
                    // The list is popped whether or not a flight was chosen.
                    await PageService.GetPageServiceInstance.OnPopAsync();
                },MinimumDepartureDate,true));
            }
        }
    }
}
