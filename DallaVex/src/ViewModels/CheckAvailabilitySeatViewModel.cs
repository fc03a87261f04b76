/*
 * Backs a screen that checks seat availability on a flight without a booking. The user picks
 * departure and arrival airports in modal pickers, picks a departure date in a calendar that
 * depends on the platform, chooses a cabin with two class commands and types a flight number.
 * Input setters store the value, call SetPropertyChanged and, for inputs, ValidateProperty.
 * CheckColor turns placeholder text gray and chosen values black, and the HasError flags mark
 * which inputs failed. Submitting checks connectivity, runs ValidateEntry and the attribute check
 * on FlightNumber, and only then calls the seat service. A successful reply is converted one
 * segment at a time through ObjectMaper and pushed either to one seat-map page or to a segment
 * list page.
 */
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using DallaVex.Shared.Models;
using Fusillade;
using Microsoft.AppCenter.Crashes;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using static DallaVex.Shared.OperationStatus;


namespace DallaVex.ViewModels
{
    public class CheckAvailabilitySeatViewModel : BaseViewModel
    {
        /// <summary>
        /// ET calenar object
        /// </summary>
        private readonly EthiopianCalendarFormatter etCalenar;
        /// <summary>
        /// seatWithOutbookingServices object
        /// </summary>
        private ISeatWithOutBookingService seatWithOutBookingService;
        /// <summary>
        /// Getter Setter for DepartureAirport Name
        /// </summary>
        public string DepartureAirportName
        {
            get
            {
                return departingAirportName;
            }
            // Setting the name also calls ValidateProperty under the same name. The placeholder
            // text Resources.DepartureAirport means nothing is chosen, to CheckColor, to
            // ValidateEntry and to the exchange handler.
            set
            {
                departingAirportName = value;
                SetPropertyChanged("DepartureAirportName");
                ValidateProperty(value, "DepartureAirportName");
            }
        }
        /// <summary>
        /// Getter Setter for DepartureAirport
        /// </summary>
        public Airport DepartureAirport
        {
            get
            {
                return departingAirport;
            }
            // The picker callback and the exchange handler keep this in step with
            // DepartureAirportName. Its AirportCode becomes the request Origin, and the request
            // reads it without a null check.
            set
            {
                departingAirport = value;
                SetPropertyChanged("DepartureAirport");
                ValidateProperty(value, "DepartureAirport");
            }
        }
        /// <summary>
        /// Getter Setter for DepartureAirport Name Color
        /// </summary>
        public Xamarin.Forms.Color DepartureAirportNameColor
        {
            get
            {
                return departureAirportNameColor;
            }
            // The only values assigned in this class are inactiveFontColor and Color.Black.
            // CheckColor or the exchange handler picks between them.
            set
            {
                departureAirportNameColor = value;
                SetPropertyChanged("DepartureAirportNameColor");
            }
        }
       
        /// <summary>
        /// DepartureAirportname has Error or Not 
        /// </summary>
        public bool DepartureAirportHasError
        {
            get
            {
                return departureAirportHasError;
            }
            // ValidateEntry sets this to true. Only the departure picker callback sets it back to
            // false, once an airport is actually chosen.
            set
            {
                departureAirportHasError = value;
                SetPropertyChanged("DepartureAirportHasError");
            }
        }
        /// <summary>
        /// Getter Setter for ArrivalAirport Name
        /// </summary>
        /// 
        public string ArrivalAirportName
        {
            get
            {
                return arrivalAirportName;
            }
            // Same pattern as the departure name: the placeholder Resources.ArrivalAirport counts
            // as no airport chosen.
            set
            {
                arrivalAirportName = value;
                SetPropertyChanged("ArrivalAirportName");
                ValidateProperty(value, "ArrivalAirportName");
            }
        }
        /// <summary>
        /// Getter Setter for ArrivalAirport
        /// </summary>
        public Airport ArrivalAirport
        {
            get
            {
                return arrivalAirport;
            }
            // Its AirportCode becomes the request Destination. The exchange handler may set it to
            // null when it moves the arrival airport over to departure.
            set
            {
                arrivalAirport = value;
                SetPropertyChanged("ArrivalAirport");
                ValidateProperty(value, "ArrivalAirport");
            }
        }
        /// <summary>
        /// Getter Setter for ArrivalAirport Name Color
        /// </summary>
        public Color ArrivalAirportNameColor
        {
            get
            {
                return arrivalAirportNameColor;
            }
            // Gray while the placeholder shows and black once an airport is chosen, assigned by
            // CheckColor or the exchange handler.
            set
            {
                arrivalAirportNameColor = value;
                SetPropertyChanged("ArrivalAirportNameColor");
            }
        }
        /// <summary>
        /// ArrivalAirportname has Error or Not 
        /// </summary>
        public bool ArrivalAirportHasError
        {
            get
            {
                return arrivalAirportHasError;
            }
            // Set by ValidateEntry. Only the arrival picker callback clears it, and only for a
            // non-null selection.
            set
            {
                arrivalAirportHasError = value;
                SetPropertyChanged("ArrivalAirportHasError");
            }
        }
        /// <summary>
        /// Getter Setter for DepartureDate 
        /// </summary>
        public string DepartureDate
        {
            get
            {
                return departureDate;
            }
            // Holds the chosen date formatted with the pattern "yyyy-MM-ddTHH:mm:ss" and is sent
            // as the request DepartureDate without change. The text the user sees is kept
            // separately in DepartureDateName.
            set
            {
                departureDate = value;
                SetPropertyChanged("DepartureDate");
                ValidateProperty(value, "DepartureDate");
            }
        }
        /// <summary>
        /// Getter Setter for DepartureDateName 
        /// </summary>
        public string DepartureDateName
        {
            get
            {
                return departureDateName;
            }
            // ValidateEntry and CheckColor compare this display text, not DepartureDate, with
            // Resources.ChooseDeparureDate to decide whether a date was chosen.
            set
            {
                departureDateName = value;
                SetPropertyChanged("DepartureDateName");
                ValidateProperty(value, "DepartureDateName");
            }
        }
        /// <summary>
        /// Getter Setter for DepartureDateColor 
        /// </summary>
        public Color DepartureDateColor
        {
            get
            {
                return departureDateColor;
            }
            set
            {
                departureDateColor = value;
                SetPropertyChanged("DepartureDateColor");
            }
        }
        /// <summary>
        /// DepartureDate has Error or Not 
        /// </summary>
        public bool DepartureDateHasError
        {
            get
            {
                return departureDateHasError;
            }
            // Set by ValidateEntry. In this class it is cleared only in the Android date picker
            // callback.
            set
            {
                departureDateHasError = value;
                SetPropertyChanged("DepartureDateHasError");
            }
        }
        /// <summary>
        /// FlightNumber 
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.FlightNumberIsRequired))]
        [StringLength(4, MinimumLength = 3, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.StringLengthMustBeMinimum3AndMaximum4Digits))]
        [NumberOnly]
        [Display(ResourceType = typeof(Resources), Name = nameof(Resources.FlightNumber))]
        public string FlightNumber
        {
            get
            {
                return flightNumber;
            }
            // Validator.TryValidateProperty checks the attributes above at submit time: the value
            // is required, must be 3 to 4 characters long and must pass NumberOnly. For example
            // "12" and "12345" both fail on length. ValidateEntry separately rejects null and the
            // exact text "0".
            set
            {
                flightNumber = value;
                SetPropertyChanged("FlightNumber");
                ValidateProperty(value, "FlightNumber");
            }
        }
        /// <summary>
        /// FlightNumber has Error or Not 
        /// </summary>
        public bool FlightNumberHasError
        {
            get
            {
                return flightNumberHasError;
            }
            // Set to true by ValidateEntry, or at submit when the attribute check on FlightNumber
            // fails.
            set
            {
                flightNumberHasError = value;
                SetPropertyChanged("FlightNumberHasError");
            }
        }
        /// <summary>
        /// BrandId 
        /// </summary>
        public string BrandId
        {
            get
            {
                return brandId;
            }
            // The class commands assign only "EF" or "CD". The request sends the value
            // upper-cased.
            set
            {
                brandId = value;
                SetPropertyChanged("BrandId");
                ValidateProperty(value, "BrandId");
            }
        }
        /// <summary>
        /// BrandId Color
        /// </summary>
        public Color BrandIdColor
        {
            get
            {
                return brandIdColor;
            }
            // CheckColor sets this to gray only while BrandId is null.
            set
            {
                brandIdColor = value;
                SetPropertyChanged("BrandIdColor");
            }

        }
        /// <summary>
        /// BrandedId has Error or Not 
        /// </summary>
        public bool BrandedIdHasError
        {
            get
            {
                return brandedIdHasError;
            }
            // Both class commands reset this to false. ValidateEntry sets it to true only when
            // BrandId is null, and BrandId is never null after the constructor unless it is
            // assigned from outside.
            set
            {
                brandedIdHasError = value;
                SetPropertyChanged("BrandedIdHasError");
            }
        }
        /// <summary>
        /// Getter Setter for Departure Airport 
        /// </summary>
        private Airport departingAirport
        {
            // These private auto-properties are the backing stores for the public properties
            // above. The public properties add change notification and validation around them.
            get;
            set;
        }
        /// <summary>
        /// Getter Setter for Arrival Airport 
        /// </summary>
        private Airport arrivalAirport
        {
            get;
            set;
        }
        /// <summary>
        /// Getter Setter for Departure Date 
        /// </summary>
        private string departureDate
        {
            get;
            set;
        }
        /// <summary>
        /// Getter Setter for FlightNumber
        /// </summary>
        private string flightNumber
        {
            get;
            set;
        }
        /// <summary>
        /// Getter Setter for BrandId 
        /// </summary>
        private string brandId
        {
            get;
            set;
        }

        /// <summary>
        /// Gray used for placeholder text. CheckColor and the exchange handler assign it whenever
        /// an input shows its placeholder, and the class buttons use the same hex value for the
        /// cabin that is not selected.
        /// </summary>
        public readonly Color inactiveFontColor = Color.FromHex("#9E9E9E");
        /// <summary>
        /// All five commands are assigned once in the constructor and never replaced.
        /// </summary>
        public ICommand SubmitCheckSeatWithOutBookingClickedCommand { get; set; }
        /// <summary>
        /// Takes the command parameter "Departure", "Arrival" or "DepartureDate". Any other string
        /// opens nothing, but it still sets IsBusy and clears it again.
        /// </summary>
        public ICommand OnPickerButtonClickedCommand { get; set; }
        /// <summary>
        /// The parameter is the exchange icon's Frame, which is rotated after the airports are
        /// swapped or moved.
        /// </summary>
        public ICommand AirportExchangeCommand { get; set; }

        public ICommand EconomyBookingClassCommand { get; set; }
        public ICommand BusinessBookingClassCommand { get; set; }
        public DateTime CurrentlySelectedDepartureDate { get; set; }

        #region "Private Variables"
        private Xamarin.Forms.Color departureAirportNameColor;
        private string departingAirportName;
        private string arrivalAirportName;
        private Xamarin.Forms.Color arrivalAirportNameColor;
        private Xamarin.Forms.Color departureDateColor;
        private Xamarin.Forms.Color brandIdColor;
        private string departureDateName;
        private bool departureAirportHasError;
        private bool arrivalAirportHasError;
        private bool departureDateHasError;
        private bool flightNumberHasError;
        private bool brandedIdHasError;
        /// <summary>
        /// Failure flag that stays set once raised. ValidateEntry and the attribute check on
        /// FlightNumber only ever set it to true, and the submit method clears it just before it
        /// returns on failure. So each submit starts from false unless ValidateEntry was called
        /// from elsewhere.
        /// </summary>
        private bool hasError;
        /// <summary>
        /// Records which way the exchange icon last turned, so the next click rotates it to the
        /// opposite absolute angle.
        /// </summary>
        private bool isRotate;
        #endregion
        /// <summary>
        /// Used only when the reply has several segments, to look up airport names by their codes.
        /// </summary>
        private readonly IAirportService _iAirportService;
        /// <summary>
        /// These four values are set only by EconomyClassClicked and BusinessClassClicked. They
        /// highlight the chosen cabin with a darker color and font size 18, against 16 for the
        /// other cabin.
        /// </summary>
        private Xamarin.Forms.Color _economyClassColor;
        private Xamarin.Forms.Color _businessClassColor;
        private double _economyClassFontSize;
        private double _businessClassFontSize;

        public Xamarin.Forms.Color EconomyClassColor
        {
            get { return _economyClassColor; }
            set
            {
                _economyClassColor = value;
                SetPropertyChanged("EconomyClassColor");
            }
        }

        public Xamarin.Forms.Color BusinessClassColor
        {
            get { return _businessClassColor; }
            set
            {
                _businessClassColor = value;
                SetPropertyChanged("BusinessClassColor");
            }
        }

        public double EconomyClassFontSize
        {
            get { return _economyClassFontSize; }
            set
            {
                _economyClassFontSize = value;
                SetPropertyChanged("EconomyClassFontSize");
            }
        }

        public double BusinessClassFontSize
        {
            get { return _businessClassFontSize; }
            set
            {
                _businessClassFontSize = value;
                SetPropertyChanged("BusinessClassFontSize");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DallaVex.ViewModels.CheckAvailabilitySeatViewModel"/> class.
        /// </summary>
        public CheckAvailabilitySeatViewModel()
        {
            // Runs before any input has a value, so every null test in CheckColor takes the
            // inactive branch and all four colors start gray.
            CheckColor();

            // The placeholder texts are written through the setters. The rest of the class
            // recognizes an input that is not yet chosen by comparing it with these same resource
            // strings.
            DepartureAirportName = Resources.DepartureAirport;
            ArrivalAirportName = Resources.ArrivalAirport;
            DepartureDateName = Resources.ChooseDeparureDate;
            etCalenar = new EthiopianCalendarFormatter();
            EconomyBookingClassCommand = new Command(() => EconomyClassClicked());
            BusinessBookingClassCommand = new Command(() => BusinessClassClicked());

            // Each instance of this view model creates its own seat service here and its own
            // airport service below.
            seatWithOutBookingService = new SeatWithOutBookingService(new APISeatWithOutBookingService(null));
            SubmitCheckSeatWithOutBookingClickedCommand = new Command(async () => await SubmitCheckSeatWithOutBookingClicked());
            OnPickerButtonClickedCommand =
                new Command<string>(async (string type) => await OnPickerButtonClicked(type));
            IApiService apiService = new ApiService(Keys.MicroServiceUrl);
            this._iAirportService = new AirportService(apiService);
            AirportExchangeCommand = new Command<Frame>((Frame) => AirportExchangeIconClicked(Frame));
            // Called last so that Economy is the default selection: BrandId starts as "EF" with
            // the Economy cabin highlighted.
            EconomyClassClicked();
        }

        /// <summary>
        /// Swaps or moves the chosen airports between departure and arrival, then spins the icon.
        /// An airport counts as chosen when its name is neither empty nor the placeholder and its
        /// Airport object is set. If both are chosen they swap. If only one is chosen it moves to
        /// the other side, and the side it left goes back to placeholder text, gray color and null.
        /// The method is async void, so all work, the animation included, sits inside the try.
        /// </summary>
        private async void AirportExchangeIconClicked(Frame Frame)
        {
            try
            {
                // The && operators bind tighter than ||. So this returns early, without rotating
                // the icon, when both names are placeholders or both names are empty.
                if (DepartureAirportName == Resources.DepartureAirport && ArrivalAirportName == Resources.ArrivalAirport || (string.IsNullOrEmpty(DepartureAirportName) && string.IsNullOrEmpty(ArrivalAirportName)))
                {
                    return;
                }
                else
                {
                    if (DepartureAirportName != Resources.DepartureAirport && this.DepartureAirport != null && !string.IsNullOrEmpty(DepartureAirportName))
                    {
                        if (ArrivalAirportName != Resources.ArrivalAirport && this.ArrivalAirport != null && !string.IsNullOrEmpty(ArrivalAirportName))
                        {
                            // Names and Airport objects are swapped separately and must stay
                            // paired. The request takes its codes from the objects, while
                            // ValidateEntry checks only the names.
                            var ara = ArrivalAirportName;
                            ArrivalAirportName = DepartureAirportName;
                            DepartureAirportName = ara;
                            var aa = DepartureAirport;
                            DepartureAirport = ArrivalAirport;
                            ArrivalAirport = aa;
                        }
                        else
                        {
                            // Only departure is chosen, so it moves to arrival and departure
                            // returns to its placeholder state. The colors are set directly here
                            // because CheckColor is not called.
                            ArrivalAirportName = DepartureAirportName;
                            ArrivalAirport = DepartureAirport;
                            ArrivalAirportNameColor = Color.Black;

                            DepartureAirportName = Resources.DepartureAirport;
                            DepartureAirportNameColor = inactiveFontColor;
                            DepartureAirport = null;

                        }
                    }
                    else if (ArrivalAirportName != Resources.ArrivalAirport && this.ArrivalAirport != null && !string.IsNullOrEmpty(ArrivalAirportName))
                    {
                        // Only arrival is chosen, so this mirrors the branch above: arrival moves
                        // to departure and is reset to its placeholder, gray and null.
                        DepartureAirportName = ArrivalAirportName;
                        DepartureAirport = ArrivalAirport;
                        DepartureAirportNameColor = Color.Black;

                        ArrivalAirportName = Resources.ArrivalAirport;
                        ArrivalAirportNameColor = inactiveFontColor;
                        ArrivalAirport = null;
                    }
                }
                // RotateTo sets an absolute angle over 250 ms. Alternating between 180 and -180
                // therefore turns the icon half a turn on the first click and a full turn on each
                // later click.
                if (isRotate == false)
                {
                    await Frame.RotateTo(180, 250);
                    isRotate = true;
                }
                else
                {
                    await Frame.RotateTo(-180, 250);
                    isRotate = false;
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog($"{GetType().FullName} . {GetType().Name}");
            }
        }

        public void EconomyClassClicked()
        {
            EconomyClassColor = Xamarin.Forms.Color.FromHex("#212121");
            BusinessClassColor = Xamarin.Forms.Color.FromHex("#9E9E9E");
            EconomyClassFontSize = 18;
            BusinessClassFontSize = 16;
            BrandId = "EF";
            // A cabin is now chosen, so any earlier brand error is cleared.
            BrandedIdHasError = false;
        }

        public void BusinessClassClicked()
        {
            BusinessClassColor = Xamarin.Forms.Color.FromHex("#212121");
            EconomyClassColor = Xamarin.Forms.Color.FromHex("#9E9E9E");
            EconomyClassFontSize = 16;
            BusinessClassFontSize = 18;
            BrandId = "CD";
            // Same as the Economy command with the highlight reversed and "CD" as the brand.
            BrandedIdHasError = false;
        }

        /// <summary>
        /// Checks the color of the font Booking Flight
        /// </summary>
        public void CheckColor()
        {
            // Each input is gray while it is null or still shows its placeholder, and black
            // otherwise. BrandId has no placeholder, so only null makes it gray.
            if (ArrivalAirportName == null || ArrivalAirportName == Resources.ArrivalAirport)
            {
                ArrivalAirportNameColor = inactiveFontColor;
            }
            else
            {
                ArrivalAirportNameColor = Color.Black;
            }
            if (DepartureAirportName == null || DepartureAirportName == Resources.DepartureAirport)
            {
                DepartureAirportNameColor = inactiveFontColor;
            }
            else
            {
                DepartureAirportNameColor = Color.Black;
            }
            if (DepartureDateName == null || DepartureDateName == Resources.ChooseDeparureDate)

            {
                DepartureDateColor = inactiveFontColor;
            }
            else
            {
                DepartureDateColor = Color.Black;
            }
            if (BrandId == null)

            {
                BrandIdColor = inactiveFontColor;
            }
            else
            {
                BrandIdColor = Color.Black;
            }
        }

        /// <summary>
        /// Opens the picker named by type. While one picker is opening, the IsBusy check ignores
        /// further taps. The HUD is still disposed on that early return, because the return sits
        /// inside the using block. IsBusy is cleared once the picker page has been pushed, not when
        /// the user finishes choosing.
        /// </summary>
        private async Task OnPickerButtonClicked(string type)
        {
            using (var d = new HUD())
            {
                if (IsBusy)
                {
                    return;
                }
                IsBusy = true;
                if (type == "Departure")
                {
                    // PrevDepartureAirport gives the picker the current departure airport. The
                    // arrival airport's code and name are passed as the other side, together with
                    // a true flag that the arrival branch does not pass.
                    IAZDepartureAirport azAirport = new AZAirport();
                    azAirport.SelectedArrivalAirport = null;
                    azAirport.PrevDepartureAirport = DepartureAirport;
                    AirportPickerTabbedPage airportPickerTabbedPage = new AirportPickerTabbedPage(azAirport, async selectedDepartureAirport =>
                    {
                        // A null selection leaves the current airport unchanged. The modal is
                        // popped in either case.
                        if (selectedDepartureAirport != null)
                        {
                            DepartureAirport = selectedDepartureAirport;
                            DepartureAirportName = selectedDepartureAirport.AirportName;
                            CheckColor();
                            this.DepartureAirportHasError = false;
                        }
                        await PageService.GetPageServiceInstance.OnPopModalAsync();
                    }, ArrivalAirport?.AirportCode, ArrivalAirport?.AirportName, true);
                    await PageService.GetPageServiceInstance.OnPushModalAsync(airportPickerTabbedPage);
                }
                else if (type == "Arrival")
                {
                    IAZDepartureAirport azAirport = new AZAirport();
                    azAirport.SelectedArrivalAirport = null;
                    // For arrival, the current arrival airport goes into PrevDepartureAirport, and
                    // the departure airport's code and name are passed as the other side.
                    azAirport.PrevDepartureAirport = ArrivalAirport;
                    AirportPickerTabbedPage airportPickerTabbedPage = new AirportPickerTabbedPage(azAirport, async selectedDepartureAirport =>
                    {
                        if (selectedDepartureAirport != null)
                        {
                            ArrivalAirport = selectedDepartureAirport;
                            ArrivalAirportName = selectedDepartureAirport.AirportName;
                            CheckColor();
                            this.ArrivalAirportHasError = false;
                        }
                        await PageService.GetPageServiceInstance.OnPopModalAsync();
                    }, DepartureAirport?.AirportCode, DepartureAirport?.AirportName);
                    await PageService.GetPageServiceInstance.OnPushModalAsync(airportPickerTabbedPage);
                }
                else if (type == "DepartureDate")
                {
                    // Android uses CalleTo.OpenDateTimePicker in single-date mode. Other platforms
                    // push a one-way CalendarPage.
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        await CalleTo.OpenDateTimePicker((eTCalendarResoponseModel) =>
                        {
                            // The same date is stored twice: the request pattern in DepartureDate,
                            // and a display string in DepartureDateName. The display string uses
                            // the Ethiopian calendar when the user setting asks for it, and
                            // otherwise the format "ddd, dd MMM yyyy" in Resources.Culture.
                            DepartureDate = eTCalendarResoponseModel.DepartureDateTime.ToString("yyyy-MM-ddTHH:mm:ss");
                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                DepartureDateName = etCalenar.FormatDate(eTCalendarResoponseModel.DepartureDateTime, EthiopianCalendarFormat.ShortDayNameMonthNameDayYear);
                            }

                            else
                            {
                                DepartureDateName = eTCalendarResoponseModel.DepartureDateTime.ToString("ddd, dd MMM yyyy", Resources.Culture);
                            }
                            CheckColor();
                            DepartureDateHasError = false;
                        },  DateSelectionMode.SingleDateSelection);

                    }
                    else
                    {
                        try
                        {

                            // The selectable range runs from now to one year ahead, and the last
                            // constructor argument starts the calendar at now.
                            DateTime departureMinDate = DateTime.Now;
                            DateTime departureMaxDate =
                           DateTime.Now.AddYears(1);
                            CalendarPage _calendarPage = new
                            CalendarPage(
                                TripType.OnWay,
                                (departureDate, returnDate) =>
                                {
                                    // The returnDate argument is not used, since the page is
                                    // opened for a one-way trip.
                                    DepartureDate = departureDate.ToString("yyyy-MM-ddTHH:mm:ss");

                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                    {
                                        DepartureDateName = etCalenar.FormatDate(departureDate, EthiopianCalendarFormat.ShortDayNameMonthNameDayYear);
                                    }

                                    else
                                    {
                                        DepartureDateName = departureDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
                                    }

                                    CheckColor();
                                   
                                },
                                null,
                                null,
                                departureMinDate,
                                departureMaxDate,
                                departureMinDate);
                            _calendarPage.BarBackgroundColor = Color.White;
                            await PageService.GetPageServiceInstance.OnPushAsync(_calendarPage);

                        }
                        catch (Exception ex)
                        {
                            ex.ErrorLog($"{GetType().FullName}.{GetType().Name}");
                        }
                    }
                }
                // Reached after every branch, including an unknown type string.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Validates the entry.
        /// </summary>
        /// <remarks>
        /// Validates the UI fields if not, no need to call the server for BookingFlight.
        /// </remarks>
        public void ValidateEntry()
        {

            // These checks only ever set flags to true and never clear them. A field stays marked
            // until its own picker or command clears it, and hasError gathers the result for the
            // submit method.
            if (ArrivalAirportName == null || ArrivalAirportName == Resources.ArrivalAirport)
            {
                ArrivalAirportHasError = true;
                hasError = true;
            }
            if (DepartureAirportName == null || DepartureAirportName == Resources.DepartureAirport)
            {
                DepartureAirportHasError = true;
                hasError = true;
            }
            if (DepartureDateName == null || DepartureDateName == Resources.ChooseDeparureDate)
            {
                DepartureDateHasError = true;
                hasError = true;
            }
            // Only null and the exact text "0" are caught here. An empty string or a wrong length
            // is left to the attribute check at submit.
            if (FlightNumber == null || FlightNumber == "0")
            {
                FlightNumberHasError = true;
                hasError = true;
            }
            if (BrandId == null)
            {
                BrandedIdHasError = true;
                hasError = true;
            }
        }

        /// <summary>
        /// Validates the form, sends the seat request and acts on the reply. It shows a network
        /// message when offline, an error dialog with MessageAPI when the status is not success,
        /// and a null-value message when no reply came. One segment opens a seat-map page and
        /// several open a segment list page, while a success with no segments shows nothing. Any
        /// exception is logged, and the HUD is disposed on every exit from the using block.
        /// </summary>
        private async Task SubmitCheckSeatWithOutBookingClicked()
        {
            // Connectivity is checked before the HUD is created, so a tap while offline only shows
            // the network message.
            if (!CrossConnectivity.Current.IsConnected)
            {
                 AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            SeatMapResponse seatMapResponse = new SeatMapResponse();
            try
            {
                SeatWithOutBookingResponse SeatWithOutBookingResponse = new SeatWithOutBookingResponse();
                using (HUD hw = new HUD())
                {
                    ValidateEntry();

                    //Validate Free input
                    Validate();
                    // Validate() runs first, then FlightNumber is checked on its own against its
                    // attributes. Passing null for the results list means no messages are
                    // collected; only the returned bool is used.
                    if (!Validator.TryValidateProperty(FlightNumber, new ValidationContext(this) { MemberName = nameof(FlightNumber) }, null))
                    {
                        FlightNumberHasError = true;
                        hasError = true;
                    }
                    // A flag from any step above stops the submit before a request is built.
                    if (hasError)
                    {
                        // Back to false when user deselect all options
                        hasError = false;
                        return;
                    }
                    // BrandId is upper-cased. The airport codes come from the Airport objects, not
                    // from the displayed names.
                    SeatWithOutBookingRequest seatwithRequest = new SeatWithOutBookingRequest()
                    {
                        brandId = BrandId.ToUpper(),
                        DepartureDate = DepartureDate,
                        Destination = ArrivalAirport.AirportCode,
                        FlightNumber = FlightNumber,
                        Origin = DepartureAirport.AirportCode
                    };
                    var seatRequestRaq = Newtonsoft.Json.JsonConvert.SerializeObject(seatwithRequest);
                    // The call is sent with Fusillade's UserInitiated priority.
                    SeatWithOutBookingResponse = await seatWithOutBookingService.GetSeatWithOutBooking(Priority.UserInitiated, seatwithRequest, "Bearer OAUTH-TOKEN");
                    var jsonResponse = Newtonsoft.Json.JsonConvert.SerializeObject(SeatWithOutBookingResponse);

                    if (SeatWithOutBookingResponse != null)
                    {
                        // The status is a string compared with the enum member name returned by
                        // Enum.GetName. It must match "Success" exactly, case included.
                        if (SeatWithOutBookingResponse?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.Success))
                        {
                            if (SeatWithOutBookingResponse?.segmentSeatMaps != null && SeatWithOutBookingResponse?.segmentSeatMaps?.Count > 0)
                            {
                                // With one segment, that segment is mapped and SeatMapPage opens
                                // directly with its seat map.
                                if (SeatWithOutBookingResponse.segmentSeatMaps.Count == 1)
                                {

                                    
                                    seatMapResponse = new SeatMapResponse
                                    {
                                        segmentSeatMaps = new List<Shared.SegmentSeatMap>() {await  ObjectMaper(SeatWithOutBookingResponse.segmentSeatMaps.FirstOrDefault()) },
                                        StatusAPI = SeatWithOutBookingResponse.StatusAPI
                                    };
                                    
                                    await PageService.GetPageServiceInstance.OnPushAsync(
                                       new SeatMapPage(seatMapResponse, null, null, null, null, null, false, false, seatMapResponse.segmentSeatMaps.FirstOrDefault().seatMap, false, true));
                                }
                                else
                                {
                                    List<segementList> segementLists = new List<segementList>();
                                    // With several segments, all airports are fetched once so that
                                    // each segment's names can be found by code. A code with no
                                    // match leaves that name null.
                                    var apiResponse = await this._iAirportService.GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                                    var airportList = apiResponse;
                                    // ObjectMaper contains no await, so its task is already
                                    // complete when awaited. Each async delegate adds its item
                                    // before ForEach moves on, so both lists are full when the
                                    // page is pushed. Segments without a seat map or without
                                    // segment data are left out of segementLists.
                                    SeatWithOutBookingResponse.segmentSeatMaps.ForEach(async delegate (SegmentSeatMap items)
                                    {
                                        if (items?.seatMap != null)
                                        {
                                            if (items?.segment != null)
                                            {
                                                segementList sm = new segementList();
                                                sm.ArrivalAirportCode = items?.segment?.destination;
                                                sm.DepartureAirportCode = items?.segment?.origin;
                                                sm.ArrivalAirportName = airportList?.AirportList?.Where(airport => airport?.AirportCode == items?.segment?.destination)?.FirstOrDefault()?.AirportName;
                                                sm.DepartureAirportName = airportList?.AirportList?.Where(airport => airport?.AirportCode == items?.segment?.origin)?.FirstOrDefault()?.AirportName;
                                                sm.segmentSeatMap = await this.ObjectMaper(items);
                                                segementLists.Add(sm);
                                            }
                                        }
                                    });
                                    seatMapResponse = new SeatMapResponse
                                    {
                                        StatusAPI = SeatWithOutBookingResponse.StatusAPI
                                    };
                                    seatMapResponse.segmentSeatMaps = new List<Shared.SegmentSeatMap>();
                                    // This second pass maps every segment again and keeps only
                                    // non-null results. So seatMapResponse can hold more entries
                                    // than segementLists when some segments lacked a seat map or
                                    // segment data.
                                    SeatWithOutBookingResponse.segmentSeatMaps.ForEach(async delegate (SegmentSeatMap items)
                                    {
                                        var segementSeat = await this.ObjectMaper(items);
                                        if (segementSeat != null)
                                        {
                                            seatMapResponse.segmentSeatMaps.Add(segementSeat);
                                        }
                                    });
                                    await PageService.GetPageServiceInstance.OnPushAsync(new SeatWithoutBookingSegementListPage(segementLists, seatMapResponse));
                                }
                            }
                        }
                        else
                        {
                            // The service's own message is shown unchanged under the Error title.
                            await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Error, SeatWithOutBookingResponse.MessageAPI, Resources.Ok);
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }

            }
            catch (Exception Ex)
            {
                Ex.ErrorLog($"{GetType().FullName}.{GetType().Name}");
            }
        }

        /// <summary>
        /// Copies a SegmentSeatMap from the service into the Shared model and fills missing values
        /// with defaults: empty strings, 0, false, or DateTime.Now for dates. A null input still
        /// gives a segment made of defaults with no cabins. The method returns null only when an
        /// exception is thrown, and the input is logged with the error.
        /// </summary>
        private async Task<Shared.SegmentSeatMap> ObjectMaper(SegmentSeatMap segmentSeatMaps)
        {
            try
            {

                SeatMapResponse seatMapResponse = new SeatMapResponse();
                Flight flights = new Flight();
                {
                    flights.DepartureDate = (segmentSeatMaps?.segment?.departure == null ? DateTime.Now : segmentSeatMaps.segment.departure);
                    flights.Destination = (segmentSeatMaps?.segment?.destination == null ? "" : segmentSeatMaps.segment.destination);
                    flights.Origin = (segmentSeatMaps?.segment?.origin == null ? "" : segmentSeatMaps.segment.origin);
                    flights.SegementID = (segmentSeatMaps?.segment?.id == null ? "" : segmentSeatMaps.segment.id);
                };
                FlightSeat flight = new FlightSeat
                {
                    airlineCode = (segmentSeatMaps?.segment?.flight?.airlineCode == null ? "" : segmentSeatMaps.segment.flight.airlineCode),
                    flightNumber = (segmentSeatMaps?.segment?.flight?.flightNumber == null ? 0 : segmentSeatMaps.segment.flight.flightNumber),
                    operatingAirlineCode = (segmentSeatMaps?.segment?.flight?.operatingAirlineCode == null ? "" : segmentSeatMaps.segment.flight.operatingAirlineCode),
                    stopAirports = (segmentSeatMaps?.segment?.flight?.stopAirports == null ? null : segmentSeatMaps.segment.flight.stopAirports)
                };
                Shared.SegmentOfferInformation segmentOfferInformation = new Shared.SegmentOfferInformation
                {
                    awardFare = (segmentSeatMaps?.segment?.segmentOfferInformation?.awardFare == null ? false : segmentSeatMaps.segment.segmentOfferInformation.awardFare),
                    flightsMiles = (segmentSeatMaps?.segment?.segmentOfferInformation?.flightsMiles == null ? 0 : segmentSeatMaps.segment.segmentOfferInformation.flightsMiles)

                };
                Shared.Segment segment = new Shared.Segment
                {
                    arrival = (segmentSeatMaps?.segment?.arrival == null ? DateTime.Now : segmentSeatMaps.segment.arrival),
                    bookingClass = (segmentSeatMaps?.segment?.bookingClass == null ? "" : segmentSeatMaps?.segment?.bookingClass),
                    cabinClass = (segmentSeatMaps?.segment?.cabinClass == null ? "" : segmentSeatMaps?.segment?.cabinClass),
                    departure = (segmentSeatMaps?.segment?.departure == null ? DateTime.Now : segmentSeatMaps.segment.departure),
                    destination = (segmentSeatMaps?.segment?.destination == null ? "" : segmentSeatMaps?.segment?.destination),
                    duration = (segmentSeatMaps?.segment?.duration == null ? 0 : segmentSeatMaps.segment.duration),
                    equipment = (segmentSeatMaps?.segment?.equipment == null ? "" : segmentSeatMaps?.segment?.equipment),
                    fareBasis = (segmentSeatMaps?.segment?.fareBasis == null ? "" : segmentSeatMaps?.segment?.fareBasis),
                    flight = flight,
                    layoverDuration = (segmentSeatMaps?.segment?.layoverDuration == null ? 0 : segmentSeatMaps.segment.layoverDuration),
                    origin = (segmentSeatMaps?.segment?.origin == null ? "" : segmentSeatMaps?.segment?.origin),
                    segmentOfferInformation = segmentOfferInformation,
                    type = (segmentSeatMaps?.segment?.type == null ? "" : segmentSeatMaps?.segment?.type),
                    id = (segmentSeatMaps?.segment?.id == null ? "" : segmentSeatMaps?.segment?.id)
                };
                List<CabinSeat> cabins = new List<CabinSeat>();
                // A cabin is kept only if it has at least one seat row, a row only if it has at
                // least one seat, and null seats are skipped. A cabin whose rows were all dropped
                // is still added, with an empty seatRows list.
                if (segmentSeatMaps?.seatMap?.cabins != null)
                {
                    if (segmentSeatMaps?.seatMap?.cabins.Count > 0)
                    {
                        segmentSeatMaps.seatMap.cabins.ForEach(delegate (Cabin items)
                        {
                            List<Shared.SeatRow> seatRows = new List<Shared.SeatRow>();
                            if (items?.seatRows != null && items?.seatRows.Count > 0)
                            {
                                items.seatRows.ForEach(delegate (SeatRow seats)
                                {
                                    List<SeatResponse> seatResponses = new List<SeatResponse>();
                                    if (seats?.seats != null && seats?.seats.Count > 0)
                                    {

                                        seats.seats.ForEach(delegate (Seat seat)
                                        {
                                            // Because of this guard, the seat != null tests inside
                                            // the initializer below always take their true branch.
                                            if (seat != null)
                                            {
                                                SeatResponse seatResponse = new SeatResponse
                                                {
                                                    available = seat != null ? seat.available : false,
                                                    code = (seat?.code == null ? null : seat?.code),
                                                    designations = (seat?.designations == null ? null : seat?.designations),
                                                    entitled = seat != null ? seat.entitled : false,
                                                    entitledRuleId = (seat?.entitledRuleId == null ? null : seat?.entitledRuleId),
                                                    feeWaived = seat != null ? seat.feeWaived : false,
                                                    feeWaivedRuleId = (seat?.feeWaivedRuleId == null ? null : seat?.feeWaivedRuleId),
                                                    freeOfCharge = seat != null ? seat.freeOfCharge : false,
                                                    limitations = (seat?.limitations == null ? null : seat?.limitations),
                                                    originallySelected = seat != null ? seat.originallySelected : false,
                                                    prices = (seat?.prices == null ? null : seat?.prices),
                                                    refundIndicator = (seat?.refundIndicator == null ? null : seat?.refundIndicator),
                                                    seatCharacteristics = (seat?.seatCharacteristics == null ? null : seat?.seatCharacteristics),
                                                    slotCharacteristics = (seat?.slotCharacteristics == null ? null : seat?.slotCharacteristics),
                                                    storefrontSlotCode = (seat?.storefrontSlotCode == null ? null : seat?.storefrontSlotCode),
                                                    taxes = (seat?.taxes == null ? null : seat?.taxes),
                                                    total = (seat?.total == null ? null : seat?.total)
                                                };
                                                seatResponses.Add(seatResponse);
                                            }
                                        });
                                        Shared.SeatRow seatRow = new Shared.SeatRow
                                        {
                                            rowNumber = (seats == null ? 0 : seats.rowNumber),
                                            seatCodes = (seats?.seatCodes == null ? null : seats?.seatCodes),
                                            seats = seatResponses
                                        };
                                        seatRows.Add(seatRow);
                                    }
                                });
                                // As with the row fallback, items cannot be null here, because the
                                // seatRows check above needed it to be set.
                                CabinSeat cabin = new CabinSeat
                                {
                                    firstRow = (items == null ? 0 : items.firstRow),
                                    lastRow = (items == null ? 0 : items.lastRow),
                                    deck = (items?.deck == null ? null : items?.deck),
                                    seatColumns = (items?.seatColumns == null ? null : items?.seatColumns),
                                    seatRows = seatRows
                                };
                                cabins.Add(cabin);
                            }
                        });
                    }
                }
                // Built even when no cabin survived, so a successful call always returns a
                // seatMap, possibly with an empty cabin list.
                Shared.SeatMap seatMap = new Shared.SeatMap
                {
                    aircraft = (segmentSeatMaps?.seatMap?.aircraft == null ? null : segmentSeatMaps?.seatMap?.aircraft),
                    cabins = cabins,
                    id = (segmentSeatMaps?.seatMap?.id == null ? null : segmentSeatMaps?.seatMap?.id),
                    rowsDisabledCauses = (segmentSeatMaps?.seatMap?.rowsDisabledCauses == null ? null : segmentSeatMaps?.seatMap?.rowsDisabledCauses)
                };
                return new Shared.SegmentSeatMap
                {
                    segment = segment,
                    seatMap = seatMap
                };
            }
            catch (Exception ex)
            {
                // The failing input is logged with the exception, and execution falls through to
                // return null.
                ex.ErrorLog<SegmentSeatMap>($"{GetType().FullName}.{GetType().Name}", segmentSeatMaps);
            }
            return null;
        }
    }

}
