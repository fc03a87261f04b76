/*
 * Holds the state and commands of a bag-tracking search form: a bag tag number, a flight number
 * and a departure date. Each is normalized when assigned, and the two text fields are validated
 * through the base view model. The scan command fills the tag from a platform scanner service. The
 * track command checks connectivity and validation, sends a request through the bag tracking
 * service, caches a found result stamped with the current language and its request, and then opens
 * the status page. Date pickers on either platform write back through SelectedDepartureDate, whose
 * setter rebuilds the displayed date text through DepartureDateChange.
 */
using DallaVex.Shared;
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Xamarin.Forms;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions;
using Plugin.Connectivity;
using Refit;
using Fusillade;

namespace DallaVex
{
    public class BagTrackingViewModel : BaseViewModel
    {
        #region Properties
        private string _bagTagNumber;
        /// <summary>
        /// Change notification is raised before validation, so bound views see the normalized text
        /// first. A null value is stored as is and still validated, which lets the Required rule
        /// report it.
        /// </summary>
        [NumberOnly]
        [Display(Name = nameof(Resources.BagTagNumber), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.BagTagNumberIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string BagTagNumber
        {
            get { return _bagTagNumber; }
            set
            {
                _bagTagNumber = value;
                if (_bagTagNumber != null)
                {
                    // The stored value is trimmed and upper-cased, and validation further down is
                    // given the stored value. For example, " ab12 " is stored and checked as "AB12".
                    _bagTagNumber = _bagTagNumber.Trim().ToUpper();
                }

                SetPropertyChanged(nameof(BagTagNumber));
                ValidateProperty(_bagTagNumber, nameof(BagTagNumber));
            }
        }
        private string _flightNumber;
        /// <summary>
        /// Unlike BagTagNumber, only whitespace is trimmed here, not case. The length rule of one
        /// to six characters and the other attribute rules are checked against the trimmed value,
        /// so " 302 " is stored and checked as "302".
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(Resources.FlightNumberIsRequired), ErrorMessageResourceType = typeof(Resources))]
        [StringLength(6, MinimumLength = 1, ErrorMessageResourceName = nameof(Resources.StringLengthMustBe6), ErrorMessageResourceType = typeof(Resources))]
        [NumberOnly]
        [Display(Name = nameof(Resources.FlightNumber), ResourceType = typeof(Resources))]
        public string FlightNumber
        {
            get { return _flightNumber; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }

                SetPropertyChanged(ref _flightNumber, value);
                ValidateProperty(value, nameof(FlightNumber));
            }
        }

        /// <summary>
        /// Starts at the moment of construction; the constructor assigns it again through the
        /// property so that the display text is produced.
        /// </summary>
        DateTime selectedDepartureDate = DateTime.Now;
        public DateTime SelectedDepartureDate
        {
            get => selectedDepartureDate;
            // Each assignment raises change notification and then calls DepartureDateChange, which
            // rebuilds DepartureDateLong and its color from the new value. Callers that set this
            // property get the display text without formatting it themselves.
            set
            {
                SetPropertyChanged(ref selectedDepartureDate, value);
                SetPropertyChanged(nameof(SelectedDepartureDate));
                DepartureDateChange(selectedDepartureDate);
            }
        }
        private string _departureLabel;
        public string DepartureDateLabel
        {
            get { return _departureLabel; }
            set
            {
                _departureLabel = value;
                SetPropertyChanged("DepartureDateLabel");
            }
        }
        /// <summary>
        /// Text shown for the chosen date: the SelectDepart resource until a date is set, then
        /// either yyyy-MM-dd text or Ethiopian calendar text.
        /// </summary>
        string departureDateLong;
        public string DepartureDateLong
        {
            get { return departureDateLong; }
            set
            {
                SetPropertyChanged(ref departureDateLong, value);
            }
        }
        Color departureDateLongColor;
        public Color DepartureDateLongColor
        {
            get => departureDateLongColor;
            set
            {
                departureDateLongColor = value;
                SetPropertyChanged(nameof(DepartureDateLongColor));
            }
        }
        DateTime departureMaximumDate;
        public DateTime DepartureMaximumDate
        {
            get => departureMaximumDate;
            set
            {
                departureMaximumDate = value;
                SetPropertyChanged(nameof(DepartureMaximumDate));
            }
        }
        DateTime departureMinimumDate;
        public DateTime DepartureMinimumDate
        {
            get => departureMinimumDate;
            set
            {
                departureMinimumDate = value;
                SetPropertyChanged(nameof(DepartureMinimumDate));
            }
        }

        public ICommand BagTrakingCommand { get; set; }
        public ICommand BarCodScannerCommand { get; set; }
        #endregion

        /// <summary>
        /// Used by every date-formatting path in this class when the Ethiopian calendar setting is
        /// on.
        /// </summary>
        public EthiopianCalendarFormatter etCalenar;
        /// <summary>
        /// Created once in the constructor; every search from this view model goes through this
        /// instance.
        /// </summary>
        private IBagTrackingService BagTrackingService;
        #region Constructor
        public BagTrackingViewModel()
        {
            // Each handler catches and logs its own exceptions, so none escape these async command
            // lambdas.
            BagTrakingCommand = new Command(async () => await BagTracking_Clicked());
            BarCodScannerCommand = new Command(async () => await BarCodeScanner_Clicked());
            DepartureDateLabel = Resources.SelectDepart;
            DepartureDateLong = Resources.SelectDepart;
            BagTrackingService = new BagTrackingService(new ApiBagTrackingService(null));
            // Must be created before SelectedDepartureDate is assigned below, because that setter
            // calls DepartureDateChange, which uses this formatter when the Ethiopian calendar
            // setting is on.
            etCalenar = new EthiopianCalendarFormatter();
            // The picker bounds cover the year up to now.
            DepartureMaximumDate = DateTime.Now;
            DepartureMinimumDate = DateTime.Now.AddYears(-1);
            // This assignment overwrites the SelectDepart text set above with the formatted
            // current date, by way of DepartureDateChange.
            SelectedDepartureDate = DateTime.Now;
            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
            {
                DepartureDateLong = etCalenar.FormatDate(SelectedDepartureDate, EthiopianCalendarFormat.WeekDaynumMonthStringYear);
            }

        }
        #endregion

        #region Methods
        /// <summary>
        /// Asks the scanner service resolved through DependencyService for a code and copies it
        /// into BagTagNumber. Scanned text therefore goes through the setter's trimming,
        /// upper-casing and validation.
        /// </summary>
        async Task BarCodeScanner_Clicked()
        {
            try
            {
                string resultOfQRCode = await DependencyService.Get<IQrScannerService>().ScanAsync();

                // A null or empty result leaves the current tag untouched.
                if (!string.IsNullOrEmpty(resultOfQRCode) && resultOfQRCode != null)
                {
                    // When the literal 0071 appears anywhere in the result, the first four
                    // characters are dropped; other results are used whole. For example, a
                    // 10-character result containing it becomes its last 6 characters.
                    if (resultOfQRCode.Contains("0071") == true)
                    {
                        BagTagNumber = resultOfQRCode.Substring(4);
                    }
                    else
                    {
                        BagTagNumber = resultOfQRCode;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
        /// <summary>
        /// Runs a search. The HUD stays up for the whole block and is disposed on every exit,
        /// including the early returns.
        /// </summary>
        async Task BagTracking_Clicked()
        {
            try
            {
                using (var HUD = new HUD())
                {
                    // Checked before validation, so an offline device gets the network message
                    // even when fields are invalid.
                    if (CrossConnectivity.Current.IsConnected == false)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }
                    // Validate runs the field rules; any reported error stops the search here with
                    // no request sent.
                    Validate();
                    if (HasErrors) return;
                    
                    // The request uses the normalized tag, the date as yyyy-MM-dd in the resource
                    // culture, and the fixed "ET" code as both the caller and the flight-number
                    // prefix. For example, a flight entered as " 302 " becomes "ET302".
                    StarBagTrackRequest BagTrackingReq = new StarBagTrackRequest
                    {
                        bagTagNumber = this.BagTagNumber,
                        callingAirline = "ET",
                        departureDate = SelectedDepartureDate.ToString("yyyy-MM-dd", Resources.Culture),
                        flightNumber = "ET" + this.FlightNumber.Trim()
                    };
                    var bagTrackingCache = new BagTrackingCache();
                    var BagTrackingRes = await BagTrackingService.GetBagTracking(Priority.UserInitiated, BagTrackingReq, "Bearer OAUTH-TOKEN");
                            // A response counts as found only when currentBagStatus is present;
                            // anything else ends in the no-info toast.
                            if (BagTrackingRes != null && BagTrackingRes?.currentBagStatus != null)
                            {
                        // The language code and the request are stored with the cached result.
                        // RecentBagTrackingViewModel.Initialize compares the code with the current
                        // language and re-sends the stored request when they differ.
                        BagTrackingRes.Savedlanguage = Settings.Current.LanguageCode;
                        BagTrackingRes.BagTrackingReqest = BagTrackingReq;
                                // The result is cached before navigating, so it stays in the saved
                                // list even if pushing the status page throws.
                                await bagTrackingCache.SaveBagTrackingAsync(BagTrackingRes);
                                await PageService.GetPageServiceInstance
                                        .OnPushAsync(new BagTrackingStatus(BagTrackingRes));
                            }
                            else
                            {
                        Resources.ThereIsNoAvailableBagInfo.ToToast(ToastNotificationType.Error);
                            }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Opens the calendar page in one-way mode with the current selection preselected. The
        /// callback runs when a date is picked, and only its departure argument is used.
        /// </summary>
        public async Task GetFlightDateFromiOS()
        {
            try
            {
                var selectedDateShort = SelectedDepartureDate;
                DateTime maximumDateShort = DateTime.Now.AddYears(-1);
                DateTime minimumDateShort = DateTime.Now;
                await PageService.GetPageServiceInstance
                                       .OnPushAsync(new CalendarPage(TripType.ONEWAY
                               , (departureDate, returnDate) =>
                               {
                                   // Assigning through the property already reformats
                                   // DepartureDateLong through DepartureDateChange, and the
                                   // Ethiopian step below repeats that formatting.
                                   SelectedDepartureDate = departureDate;

                                   if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                   {
                                       DepartureDateLong = etCalenar.FormatDate(SelectedDepartureDate, EthiopianCalendarFormat.WeekDaynumMonthStringYear);
                                   }
                                   DepartureDateLongColor = Color.Black;
                               }, selectedDateShort, null, minimumDateShort, maximumDateShort, DateTime.Now, true)
                               {
                                   BarBackgroundColor = Color.White
                               });


            }
            catch (Exception excption)
            {
                Utility.ErrorLog(excption, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
        /// <summary>
        /// Opens the shared date-time picker in single-trip mode. While the label still shows the
        /// SelectDepart text, no date is preselected.
        /// </summary>
        public async Task GetFlightDateFromAndroid(bool isdeparture)
        {
            try
            {
                DateTime? selectedDateShort = SelectedDepartureDate;

                if (DepartureDateLong == Resources.SelectDepart)
                {
                    selectedDateShort = null;
                }
                DateTime maximumDateShort = DateTime.Now.AddYears(-1);
                DateTime minimumDateShort = DateTime.Now;

                await CalleTo.OpenDateTimePicker(eTCalendarResoponseModel =>
                {
                    // This text does not last: assigning SelectedDepartureDate below calls
                    // DepartureDateChange. The label therefore ends as yyyy-MM-dd or Ethiopian
                    // text, not in this pattern.
                    DepartureDateLong = eTCalendarResoponseModel.DepartureDateTime.ToString("ddd, dd MMM yyyy", Resources.Culture);

                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        DepartureDateLong = etCalenar.FormatDate(eTCalendarResoponseModel.DepartureDateTime, EthiopianCalendarFormat.WeekDaynumMonthStringYear);
                    }
                    DepartureDateLongColor = Color.Black;

                    SelectedDepartureDate = eTCalendarResoponseModel.DepartureDateTime;

                },
    DallaVex.Shared.Models.DateSelectionMode.SingleTrip, minimumDateShort, selectedDateShort, null, maximumDateShort, true);
            }
            catch (Exception excption)
            {
                Utility.ErrorLog(excption, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
        /// <summary>
        /// Builds the display text for a date as yyyy-MM-dd in the resource culture. Ethiopian
        /// calendar text replaces it when that setting is on. The color is set to black in both
        /// cases.
        /// </summary>
        public void DepartureDateChange(DateTime selectedDepartureDate)
        {
            try
            {
                if (!string.IsNullOrEmpty(DepartureDateLong))
                {
                    DepartureDateLongColor = Color.Black;
                }
                DepartureDateLong = selectedDepartureDate.ToString("yyyy-MM-dd", Resources.Culture);

                DepartureDateLongColor = Color.Black;
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    string s = etCalenar.FormatDate(selectedDepartureDate, EthiopianCalendarFormat.WeekDaynumMonthStringYear);
                    DepartureDateLong = s;
                }
            }
            catch (Exception excption)
            {
                // The failing date is logged along with the exception.
                Utility.ErrorLog<DateTime>(excption, this.GetType().FullName + "." + this.GetType().Name, selectedDepartureDate);
            }
        }
        #endregion
    }

}
