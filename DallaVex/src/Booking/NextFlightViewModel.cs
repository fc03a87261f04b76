/*
 * Backs a screen where the user picks one more flight segment: departure and arrival airports, a
 * departure date and a flight number. The airport labels and the date picker are bound to commands
 * that open picker pages, and each picker's callback writes the choice back into bindable
 * properties that raise change notifications. Once a date is chosen, the segment goes to the owner
 * through OnFlightSelected as a Destination. Outside segment editing, a new search is also saved
 * in the background as a recent search. A recent-search list can refill the airports and date,
 * taking a stored multi-city trip's first segment after refreshing its airports from the airport
 * service. Because assigning DepartureDate can report the segment, flags and airports must be set
 * before the date.
 */
#region NameSpaces
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using Plugin.Connectivity;
using Refit;
using Rg.Plugins.Popup.Services;
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
#endregion
namespace DallaVex.Booking
{
    /// <summary>
    /// Derives from Shared.BaseViewModel, whose SetPropertyChanged, ValidateProperty, IsBusy and
    /// Busy scope this class relies on.
    /// </summary>
    public class NextFlightViewModel : Shared.BaseViewModel
    {

        #region Fileds
        /// <summary>
        /// Used whenever Settings.Current.ShowDateTimeInEthiopianCalendar is on; each formatting
        /// step first writes the culture-based text and then overwrites it with this formatter's
        /// output.
        /// </summary>
        EthiopianCalendarFormatter etCalenar;
        string departureAirport;
        string arrivalAirport;
        DateTime departureDate;
        bool flightNumberGrid;
        string _flightNumber;
        bool isDepartureAndArrivalAirportSelected;
        #endregion

        #region Properties
        public bool FlightNumberGrid
        {
            get => flightNumberGrid;
            set
            {
                flightNumberGrid = value;
                SetPropertyChanged("FlightNumberGrid");
            }
        }
        /// <summary>
        /// Gate for DepartureDateChange: while it is false, assigning a date changes nothing else.
        /// Within this class it is set true only when a recent flight is chosen, and set back to
        /// false after a date is reported or the back button is pressed.
        /// </summary>
        public bool IsViewModelInitialed
        {
            get; 
            set; 
        }

        /// <summary>
        /// When true, an existing segment is being edited: chosen dates only refresh the formatted
        /// text, are not saved as recent searches and are not reported by the date handlers, and
        /// MaximumDepartureDate may cap the picker.
        /// </summary>
        public bool IsFromEditSegment
        {
            get;
            set;
        }

        /// <summary>
        /// Lower bound for both date pickers, initial date of the iOS calendar, and also handed to
        /// the recent-flight list.
        /// </summary>
        public DateTime MinimumDepartureDate { get; set; }
        /// <summary>
        /// Caps the picker only when IsFromEditSegment is true and this is not DateTime.MinValue;
        /// otherwise the cap is DateTime.Now.AddYears(1), so the default value never limits
        /// anything.
        /// </summary>
        public DateTime MaximumDepartureDate { get; set; }
        /// <summary>
        /// The attributes supply the resource-based display name and the message for a missing
        /// value, used when the setter hands the new value to ValidateProperty.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "FlightNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "FlightNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string FlightNumber
        {
            get { return _flightNumber; }
            set
            {
                _flightNumber = value;
                SetPropertyChanged("FlightNumber");
                // Validation runs after the change notification, on every assignment, including
                // null or empty text.
                ValidateProperty(value, "FlightNumber");
            }
        }
        public bool IsDepartureAndArrivalAirportSelected
        {
            get => isDepartureAndArrivalAirportSelected;
            set
            {
                isDepartureAndArrivalAirportSelected = value;
                SetPropertyChanged("IsDepartureAndArrivalAirportSelected");
            }
        }
        /// <summary>
        /// Starts as the resource placeholder and later holds "ShortName (Code)"; the airport
        /// pickers compare the tapped label's text with this value to decide which side is being
        /// chosen.
        /// </summary>
        public string DepartureAirport
        {
            get => departureAirport;
            set
            {
                departureAirport = value;
                SetPropertyChanged("DepartureAirport");
            }
        }
        public string ArrivalAirport
        {
            get => arrivalAirport;
            set
            {
                arrivalAirport = value;
                SetPropertyChanged("ArrivalAirport");
            }
        }
        /// <summary>
        /// Any date after DateTime.MinValue also runs DepartureDateChange, which may save and
        /// report the segment; assigning default(DateTime) only stores it. DepartureDateChange
        /// reads DepartureAirportObj and ArrivalAirportObj, so those should already hold the
        /// intended airports.
        /// </summary>
        public DateTime DepartureDate
        {
            set
            {
                SetPropertyChanged("DepartureDate");
                departureDate = value;
                if (departureDate.Date > DateTime.MinValue.Date)
                {
                    DepartureDateChange(departureDate.Date);
                }
            }
            get => departureDate;
        }

        string departureDateFormated;
        /// <summary>
        /// Not derived from DepartureDate; every date path sets it explicitly, either as "dd MMMM
        /// yyyy" in Resources.Culture or in the Ethiopian MMMM_DD_YYYY form.
        /// </summary>
        public string DepartureDateFormated
        {
            get => departureDateFormated;
            set
            {
                departureDateFormated = value;
                SetPropertyChanged("DepartureDateFormated");
            }
        }
        /// <summary>
        /// Full airport records behind the display texts; they feed each Destination, the saved
        /// recent search and the opposite-side arguments of the airport pickers.
        /// </summary>
        public Shared.Airport DepartureAirportObj { get; set; }
        public Shared.Airport ArrivalAirportObj { get; set; }

        /// <summary>
        /// Once true, SaveRecentFlightAsync stores nothing and the back button and
        /// DepartureDateChange pass true as the callback flag.
        /// </summary>
        public bool IsFlightInfoFromRecentSearched { get; set; }
        /// <summary>
        /// Receives the segment and a flag: the iOS calendar passes true, the other-platform picker
        /// passes false, and the back button and DepartureDateChange pass true on iOS or when the
        /// data came from a recent search.
        /// </summary>
        public Action<Destination, bool> OnFlightSelected { get; set; }
        public ICommand SelectdDepartureDateCommand { get; private set; }
        public ICommand OnRecentFlightCommand { get; private set; }
        public ICommand BackButtonCommand { get; private set; }
        public ICommand SelectdDepartureAirportCommand { get; private set; }
        public ICommand SelectdArrivalAirportCommand { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Seeding both display texts with the resource placeholders is what lets the airport
        /// handlers recognise the untouched departure label by its text.
        /// </summary>
        public NextFlightViewModel()
        {
            etCalenar = new EthiopianCalendarFormatter();
            DepartureAirport = Resources.DepartureAirport;
            ArrivalAirport = Resources.ArrivalAirport;
            // The airport commands receive the tapped Label so its text can be compared and its
            // style changed; the date command receives a DatePicker.
            SelectdDepartureAirportCommand = new Command<Label>(async (Label airportLabel) => await SelectDepartureAirport_Tabbed(airportLabel));
            SelectdArrivalAirportCommand = new Command<Label>(async (Label airportLabel) => await SelectArrivalAirport_Tabbed(airportLabel));
            SelectdDepartureDateCommand = new Command<DatePicker>(async (departureDatePicker) => await SelectDepartureDate_Tabbed(departureDatePicker));
            OnRecentFlightCommand = new Command(async () => await RecentFlightToolbarItem_Clicked());
            BackButtonCommand = new Command(async () => await BackButton_Clicked());
        }

        #endregion

        #region Method
        /// <summary>
        /// This method is used to Display Departure Airport.
        /// It popups up all list of airport that need to be displayed.
        /// </summary>
        private async Task SelectDepartureAirport_Tabbed(Label airportLabel)
        {
            // The departure-side setup object is told the currently chosen arrival and the
            // previous departure before the picker page is built.
            DallaVex.Shared.Interfaces.IAZDepartureAirport azDepartureAirport = new Shared.Interfaces.AZAirport();
            azDepartureAirport.SelectedArrivalAirport = ArrivalAirportObj;
            azDepartureAirport.PrevDepartureAirport = DepartureAirportObj;            
            try
            {
                // Besides the callback, the picker gets the code and short name of the opposite
                // airport: if the tapped label shows the departure text, the arrival's values are
                // passed, otherwise the departure's, and either may be null.
                var page = new AirportPickerTabbedPage(azDepartureAirport, async (selectedAirport) =>
                {
                    if (selectedAirport != null)
                    {
                        // The label counts as the departure label only when its text equals
                        // DepartureAirport, ignoring case; any other label fills the arrival side.
                        // Example: short name "Nairobi" and code "NBO" give "Nairobi (NBO)", and
                        // the label turns bold, opaque and black.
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
                        // The flag only turns true here, once both airport objects are present.
                        if (DepartureAirportObj != null && ArrivalAirportObj != null)
                        {
                            IsDepartureAndArrivalAirportSelected = true;
                        }
                    }
                    // The modal is popped after every callback, including a null, cancelled
                    // selection.
                    await PageService.GetPageServiceInstance.OnPopModalAsync();
                }, string.Equals(airportLabel?.Text, DepartureAirport, StringComparison.OrdinalIgnoreCase) ? ArrivalAirportObj?.AirportCode : DepartureAirportObj?.AirportCode, string.Equals(airportLabel?.Text, DepartureAirport, StringComparison.OrdinalIgnoreCase) ? ArrivalAirportObj?.AirportShortName : DepartureAirportObj?.AirportShortName);
                await PageService.GetPageServiceInstance.OnPushModalAsync(page);
            }
            catch (Exception ex)
            {
                // Failures while building or pushing the picker are logged with the setup object
                // and leave the current selection unchanged.
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", azDepartureAirport);
            }
        }
        /// <summary>
        /// This method is used to Display Arrival Airport.
        /// It popups up all list of airport that need to be displayed.
        /// </summary>
        private async Task SelectArrivalAirport_Tabbed(Label airportLabel)
        {
            // Same flow as the departure handler, but the setup goes through the arrival interface
            // with the chosen departure and previous arrival; the callback still picks the side by
            // label text, not by which command ran.
            DallaVex.Shared.Interfaces.IAZArrivalAirport azArrivalAirport = new Shared.Interfaces.AZAirport();
            azArrivalAirport.SelectedDepartureAirport = DepartureAirportObj;
            azArrivalAirport.PrevArrivalAirport = ArrivalAirportObj;
            try
            {
                var page = new AirportPickerTabbedPage(azArrivalAirport, async (selectedAirport) =>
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
                }, string.Equals(airportLabel?.Text, DepartureAirport, StringComparison.OrdinalIgnoreCase) ? ArrivalAirportObj?.AirportCode : DepartureAirportObj?.AirportCode, string.Equals(airportLabel?.Text, DepartureAirport, StringComparison.OrdinalIgnoreCase) ? ArrivalAirportObj?.AirportShortName : DepartureAirportObj?.AirportShortName);
                await PageService.GetPageServiceInstance.OnPushModalAsync(page);
            }
            catch (Exception ex)
            {
                // Logged without the setup object, unlike the departure handler.
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
            }
        }
        /// <summary>
        /// This method is used to Select Departure Date.
        /// It popups up Departure Date to be selected.
        /// </summary>
        private async Task SelectDepartureDate_Tabbed(DatePicker departureDatePicker)
        {
            try
            {
                // iOS pushes a CalendarPage and other platforms call CalleTo.OpenDateTimePicker;
                // both apply the same cap rule and the same order: save, report, format, then
                // assign DepartureDate.
                if(Device.RuntimePlatform == Device.iOS)
                {
                    var maxDate = DateTime.Now.AddYears(1);

                    if(IsFromEditSegment && MaximumDepartureDate != DateTime.MinValue)
                    {
                        maxDate = MaximumDepartureDate;
                    }

                    // A one-way calendar bounded by MinimumDepartureDate and maxDate, starting at
                    // MinimumDepartureDate; only the callback's first date is used.
                    var page = new CalendarPage(TripType.OneWay, (departureDate, returnDate) =>
                    {
                        // Runs before the report and stores nothing when editing or when the data
                        // came from a recent search.
                        SaveRecentFlightAsync(departureDate);
                        // While editing, the date is only formatted and stored, never reported
                        // from here.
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

                        DepartureDateFormated = departureDate.ToString("dd MMMM yyyy", Resources.Culture);
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            DepartureDateFormated = etCalenar.FormatDate(departureDate, EthiopianCalendarFormat.MMMM_DD_YYYY);
                        }
                        // On iOS the setter's DepartureDateChange returns at once, so this path
                        // reports the segment exactly once.
                        DepartureDate = departureDate;
                    }, null, null, MinimumDepartureDate, maxDate, MinimumDepartureDate);
                    page.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(page);
                }
                else
                {
                    var maxDate = DateTime.Now.AddYears(1);

                    if (IsFromEditSegment && MaximumDepartureDate != DateTime.MinValue)
                    {
                        maxDate = MaximumDepartureDate;
                    }

                    // A single-date picker whose response model's DepartureDateTime drives the
                    // same steps as the iOS path, but reports with flag false;
                    // MaximumDepartureDate is passed again as the last argument.
                    await CalleTo.OpenDateTimePicker((eTCalendarResoponseModel) =>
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
                        }

                        DepartureDateFormated = eTCalendarResoponseModel.DepartureDateTime.ToString("dd MMMM yyyy", Resources.Culture);
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            DepartureDateFormated = etCalenar.FormatDate(eTCalendarResoponseModel.DepartureDateTime, EthiopianCalendarFormat.MMMM_DD_YYYY);
                        }
                        // Unlike on iOS, this assignment reaches DepartureDateChange, which acts
                        // further only while IsViewModelInitialed is true.
                        DepartureDate = eTCalendarResoponseModel.DepartureDateTime;
                    }, DallaVex.Shared.Models.DateSelectionMode.single, MinimumDepartureDate, maxDate, null,MaximumDepartureDate);
                }
            }
            catch (Exception ex)
            {
                // An exception while opening a picker shows an error toast and is logged.
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                Utility.ErrorLog(ex, "SelectDepartureDate_Tabbed()");
            }
        }

        async Task BackButton_Clicked()
        {
            // Reports whatever is currently held, which may be null airports or a default date.
            OnFlightSelected?.Invoke(new Destination()
            {
                DepartureAirport = DepartureAirportObj,
                ArrivalAirport = ArrivalAirportObj,
                DepartureDateTime = DepartureDate,
                FlightNumber = FlightNumber

            }, Device.RuntimePlatform == Device.iOS || IsFlightInfoFromRecentSearched);
            // Cleared so that a later date assignment does not report the segment again.
            IsViewModelInitialed = false;
        }

        public void DepartureDateChange(DateTime selectedDepartureDate)
        {
            // On iOS the calendar callback does the reporting, so this method never acts there.
            if (Device.RuntimePlatform == Device.iOS)
                return;

            if (IsViewModelInitialed)// To avoid while returning back to segment screen OnFlightSelected method invoking.
            {
                // In edit mode only the formatted text is refreshed and IsViewModelInitialed stays
                // true.
                if (IsFromEditSegment)
                {
                    DepartureDateFormated = selectedDepartureDate.ToString("dd MMMM yyyy", Resources.Culture);
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        DepartureDateFormated = etCalenar.FormatDate(selectedDepartureDate, EthiopianCalendarFormat.MMMM_DD_YYYY);
                    }
                }
                else
                {
                    // Otherwise the date is saved, reported with its time part stripped, and the
                    // gate closed so one selection reports once.
                    SaveRecentFlightAsync(selectedDepartureDate);
                    OnFlightSelected?.Invoke(new Destination()
                    {
                        DepartureAirport = DepartureAirportObj,
                        ArrivalAirport = ArrivalAirportObj,
                        DepartureDateTime = selectedDepartureDate.Date,
                        FlightNumber = FlightNumber
                    }, Device.RuntimePlatform == Device.iOS || IsFlightInfoFromRecentSearched);
                    IsViewModelInitialed = false;
                }
            }
        }
        private void SaveRecentFlightAsync(DateTime departureDate)
        {
            // Only new searches outside segment editing are stored; a search loaded from the
            // recent list is not stored again.
            if (!IsFlightInfoFromRecentSearched && !IsFromEditSegment)
            {
                // The save runs on the thread pool and is not awaited; the airport objects are
                // read when the task runs, so a change made before then is what gets stored.
                Task.Run(() => 
                {
                    var recentFlightStorage = new RecentSearchedFlight();
                    // A missing airport leaves its code, name, country code and train station
                    // codes null and its flags false.
                    RecentSearchedFlight flightStorage = new RecentSearchedFlight();
                    flightStorage.DepartureAirportCode = DepartureAirportObj?.AirportCode;
                    flightStorage.DepartureAirportName = DepartureAirportObj?.AirportShortName;
                    flightStorage.ArrivalAirportCode = ArrivalAirportObj?.AirportCode;
                    flightStorage.ArrivalAirportName = ArrivalAirportObj?.AirportShortName;
                    flightStorage.IsArrivalAirportDomestic = ArrivalAirportObj != null ? ArrivalAirportObj.IsDomestic : false;
                    flightStorage.IsDepartureAirportDomestic = DepartureAirportObj != null ? DepartureAirportObj.IsDomestic : false;
                    flightStorage.DepartureDate = departureDate;
                    flightStorage.SearchedDate = DateTime.UtcNow;
                    flightStorage.IsBirthDateRequiredForOrigin = DepartureAirportObj != null ? DepartureAirportObj.IsBirthDateRequired : false;
                    flightStorage.IsBirthDateRequiredForDestination = ArrivalAirportObj != null ? ArrivalAirportObj.IsBirthDateRequired : false;
                    flightStorage.DepartureCountryCode = DepartureAirportObj?.CountryCode;
                    flightStorage.ArrivalCountryCode = ArrivalAirportObj?.CountryCode;
                    flightStorage.IsOriginHasTrain = DepartureAirportObj != null ? DepartureAirportObj.HasTrain : false;
                    flightStorage.OriginTrainStationsCode = DepartureAirportObj != null ? DepartureAirportObj.TrainStationsCode : null;
                    flightStorage.IsDestinationHasTrain = ArrivalAirportObj != null ? ArrivalAirportObj.HasTrain : false;

                    flightStorage.DestinationTrainStationsCode = ArrivalAirportObj != null ? ArrivalAirportObj.TrainStationsCode : null;

                    // Prefers the departure's train station codes when it has a train, then the
                    // arrival's when it has one, else null; a departure without a train and an
                    // arrival with one gives the arrival's codes.
                    flightStorage.TrainStationsCode = DepartureAirportObj != null && DepartureAirportObj.HasTrain ? DepartureAirportObj.TrainStationsCode : ArrivalAirportObj != null && ArrivalAirportObj.HasTrain ? ArrivalAirportObj.TrainStationsCode : null;
                    // Built from departure code, arrival code and the UTC time as
                    // "yyyy/MM/dd-H:mm:ss" in invariant culture, joined by hyphens, so ADD and NBO
                    // give an Id starting "ADD-NBO-"; a missing airport leaves its part empty, as
                    // in "-NBO-".
                    flightStorage.Id = $"{DepartureAirportObj?.AirportCode}-{ArrivalAirportObj?.AirportCode}-{DateTime.UtcNow.ToString("yyyy/MM/dd-H:mm:ss", CultureInfo.InvariantCulture)}";
                    // Every record saved from this screen is marked as a multi-city segment.
                    flightStorage.IsMultiCitySegment = true;
                    (recentFlightStorage as IRecentSearchedFlight).SaveRecentFlightAsync(flightStorage);
                });
            }
        }

        async Task RecentFlightToolbarItem_Clicked()
        {
            // The IsBusy check and Busy scope keep a second tap from pushing another list while a
            // push is under way.
            if (IsBusy)
                return;

            using (new BaseViewModel.Busy(this))
            {
                // The list receives the selection callback, MinimumDepartureDate and true; the
                // page is popped after every callback, including a null choice.
                await PageService.GetPageServiceInstance.OnPushAsync(new RecentFlightList(async (recentFlight) =>
                {
                    if (recentFlight != null)
                    {
                        // Set before anything else: the first flag keeps the refilled search from
                        // being saved again, the second lets the later DepartureDate assignment
                        // pass DepartureDateChange's gate and report the segment.
                        IsFlightInfoFromRecentSearched = true;
                        IsViewModelInitialed = true;
                        if (recentFlight.TripType != TripType.MultiCity)
                        {
                            // Non-multi-city entries rebuild both airports from the stored fields,
                            // with the stored name serving as name, short name and label.
                            DepartureAirportObj = new Airport() { AirportCode = recentFlight.DepartureAirportCode, AirportName = recentFlight.DepartureAirportName, AirportShortName = recentFlight.DepartureAirportName, Label = recentFlight.DepartureAirportName, IsDomestic = recentFlight.IsDepartureAirportDomestic, IsBirthDateRequired = recentFlight.IsBirthDateRequiredForOrigin, HasTrain = recentFlight.IsOriginHasTrain, TrainStationsCode = recentFlight.OriginTrainStationsCode, CountryCode = recentFlight.DepartureCountryCode };
                            ArrivalAirportObj = new Airport() { AirportCode = recentFlight.ArrivalAirportCode, AirportName = recentFlight.ArrivalAirportName, Label = recentFlight.ArrivalAirportName, AirportShortName = recentFlight.ArrivalAirportName, IsDomestic = recentFlight.IsArrivalAirportDomestic, IsBirthDateRequired = recentFlight.IsBirthDateRequiredForDestination, HasTrain = recentFlight.IsDestinationHasTrain, TrainStationsCode = recentFlight.DestinationTrainStationsCode, CountryCode = recentFlight.ArrivalCountryCode };
                            DepartureAirport = $"{DepartureAirportObj.AirportShortName} ({DepartureAirportObj.AirportCode})";
                            ArrivalAirport = $"{ArrivalAirportObj.AirportShortName} ({ArrivalAirportObj.AirportCode})";
                            if (DepartureAirportObj != null && ArrivalAirportObj != null)
                            {
                                IsDepartureAndArrivalAirportSelected = true;
                            }
                            // The date is assigned last, after a short pause, because that
                            // assignment triggers the report that reads the airport objects set
                            // above.
                            await Task.Delay(200);
                            DepartureDate = recentFlight.DepartureDate;
                        }
                        else
                        {
                            // For a multi-city entry, while a HUD is shown, the full airport list
                            // is fetched and the stored trip with the same Id is looked up.
                            using (var hud = new HUD())
                            {
                                AirportsResponse airportsResponse = null;
                                IAirportService airportService = new AirportService(new ApiService(Keys.MicroServiceUrl));
                                airportsResponse = await airportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                                var multiCityFlights = await new RecentMulticityFlights().GetRecentMultiCityFlightAsync();
                                if (multiCityFlights != null && multiCityFlights.Count > 0)
                                {
                                    RecentMulticitySegment values = multiCityFlights.Where(selected => selected.Id == recentFlight.Id).FirstOrDefault();
                                    // Continues only when the matched trip has at least one
                                    // segment.
                                    if (values != null && values?.SelectedFullFlightDetails != null && values?.SelectedFullFlightDetails?.MultiCitySegments?.Count > 0)
                                    {
                                        // Without a usable airport list the segments keep their
                                        // stored airports.
                                        if (airportsResponse != null)
                                        {
                                            if (airportsResponse.AirportList != null && airportsResponse.AirportList.Count > 0)
                                            {
                                                // Each segment's airports are replaced by the full
                                                // airport record with the same code, compared
                                                // case-insensitively. A code with no match keeps
                                                // its stored airport.
                                                foreach (var airportName in values.SelectedFullFlightDetails.MultiCitySegments)
                                                {
                                                    airportName.ArrivalAirport = airportsResponse.AirportList.Where(a => a.AirportCode.ToUpper() == airportName.ArrivalAirport.AirportCode.ToUpper()).FirstOrDefault() ?? airportName.ArrivalAirport;
                                                    airportName.DepartureAirport = airportsResponse.AirportList.Where(a => a.AirportCode.ToUpper() == airportName.DepartureAirport.AirportCode.ToUpper()).FirstOrDefault() ?? airportName.DepartureAirport;
                                                }
                                            }

                                        }
                                        // Only the first segment fills the form: its departure
                                        // airport, arrival airport and departure date.
                                        DepartureAirportObj = values?.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.DepartureAirport != null ? values.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureAirport : null;
                                        ArrivalAirportObj = values?.SelectedFullFlightDetails.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport != null ? values.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().ArrivalAirport : null;
                                        DepartureAirport = $"{DepartureAirportObj.AirportShortName} ({DepartureAirportObj.AirportCode})";
                                        ArrivalAirport = $"{ArrivalAirportObj.AirportShortName} ({ArrivalAirportObj.AirportCode})";
                                        if (DepartureAirportObj != null && ArrivalAirportObj != null)
                                        {
                                            IsDepartureAndArrivalAirportSelected = true;
                                        }
                                        await Task.Delay(200);
                                        // When the chain to the first segment's date yields
                                        // nothing, the current UTC time is used instead.
                                        DepartureDate = values?.SelectedFullFlightDetails?.MultiCitySegments?.FirstOrDefault()?.DepartureDate != null ? values.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureDate :  DateTime.UtcNow;

                                    }
                                    values = null;
                                }
                                airportsResponse = null;
                            }
                        }
                    }
                    await PageService.GetPageServiceInstance.OnPopAsync();
                }, MinimumDepartureDate, true));
            }
        }
        #endregion
    }
}
