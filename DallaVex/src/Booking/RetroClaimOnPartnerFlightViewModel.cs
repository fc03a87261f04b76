/*
 * Holds the form for claiming miles on a past partner-airline flight and sends the claim. The view
 * first awaits PrepareRetroClaimOnPartner to fill the airline list, and the user picks a flight
 * date through the iOS or Android picker method. The submit command then validates the form,
 * builds a request from the fields, Settings and the picked objects, calls the claim service and
 * turns each returned item into lines of one message. The constructor prefills the name and sets
 * the date window that the pickers use.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Connectivity;
using System.Windows.Input;
using Xamarin.Forms;
using DallaVex.Shared;
using DallaVex.Shared.Models;
using System.ComponentModel.DataAnnotations;
using System.Linq;
namespace DallaVex.Booking
{
    public class RetroClaimOnPartnerFlightViewModel : BaseViewModel
    {
        /// <summary>
        /// Most text fields below share one setter pattern: store the value, raise the change
        /// notice, then pass the new value to the base class's ValidateProperty. Their attribute
        /// rules are therefore checked as the value changes, not only on submit. FullName is
        /// prefilled by the constructor, but the request built on submit takes the name parts from
        /// Settings, not from this field.
        /// </summary>
        private string _fullName;
        [Display(Name = "FullName_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "FullNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string FullName
        {
            get => _fullName;
            set
            {
                _fullName = value;
                SetPropertyChanged(nameof(FullName));
                ValidateProperty(value);
            }
        }

        private string _surname;
        [Display(Name = "SurNameOnTicket", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "SurNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string SurName
        {
            get => _surname;
            set
            {
                _surname = value;
                SetPropertyChanged(nameof(SurName));
                ValidateProperty(value);
            }
        }

        private string _seatno;
        [Display(Name = "SeatNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "SeatNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string SeatNo
        {
            get => _seatno;
            set
            {
                _seatno = value;
                SetPropertyChanged(nameof(SeatNo));
                ValidateProperty(value);
            }
        }

        private string _origin;
        [Display(Name = "Origin", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "DepartureAirportIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string Origin
        {
            get => _origin;
            set
            {
                _origin = value;
                SetPropertyChanged(nameof(Origin));
                ValidateProperty(value);
            }
        }

        private string _cabin;
        [Display(Name = "CabinClass", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "CabinClassIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string CabinClassRetro
        {
            get => _cabin;
            set
            {
                _cabin = value;
                SetPropertyChanged(nameof(CabinClassRetro));
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// StringLength with equal maximum and minimum allows exactly 13 characters. An entry of 12
        /// or 14 characters fails with the StringLengthMustBe13 message.
        /// </summary>
        private string _ticketno;
        [Display(Name = "TicketNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "TicketNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(13, MinimumLength = 13, ErrorMessageResourceName = "StringLengthMustBe13", ErrorMessageResourceType = typeof(Resources))]
        public string TicketNo
        {
            get => _ticketno;
            set
            {
                _ticketno = value;
                SetPropertyChanged(nameof(TicketNo));
                ValidateProperty(value);
            }
        }

        private string _ticketname;
        [Display(Name = "NameOnTheTicket", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "TicketNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string NameOnTheTicket
        {
            get => _ticketname;
            set
            {
                _ticketname = value;
                SetPropertyChanged(nameof(NameOnTheTicket));
                ValidateProperty(value);
            }
        }


        /// <summary>
        /// StringLength(4) sets only a maximum, so up to four characters pass. Because it names no
        /// resource, a failure shows the framework's default message.
        /// </summary>
        private string _flightno;
        [Display(Name = "FlightNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "FlightNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(4)]
        public string FlightNumber
        {
            get => _flightno;
            set
            {
                _flightno = value;
                SetPropertyChanged(nameof(FlightNumber));
                ValidateProperty(value);
            }
        }

        
        /// <summary>
        /// This setter validates before it notifies, the reverse of the other fields. The airline
        /// code sent on submit comes from PartnerAirlinesObj, not from this text.
        /// </summary>
        private string partnerAirline;
        [Display(Name = "PartnerAirlines", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "PartnerAirlineIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string PartnerAirlines
        {
            get => partnerAirline;
            set
            {
                partnerAirline = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(PartnerAirlines));
            }
        }

        private string _destination;
        [Display(Name = "Destination", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "ArrivalAirportIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string Destination
        {
            get => _destination;
            set
            {
                _destination = value;
                SetPropertyChanged(nameof(Destination));
                ValidateProperty(value);
            }
        }

        private string _bookingclass;
        [Display(Name = "BookingClass", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "BookingClassIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string BookingClass
        {
            get => _bookingclass;
            set
            {
                _bookingclass = value;
                SetPropertyChanged(nameof(BookingClass));
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Unlike the other text fields, setting this value runs no per-field validation.
        /// </summary>
        private string _pnr;
        [Display(Name = "BookingReference", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "BookingReferenceNoIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string PNR
        {
            get => _pnr;
            set
            {
                _pnr = value;
                SetPropertyChanged(nameof(PNR));
            }
        }

        /// <summary>
        /// On submit, Origin in the request is read from this object's AirportCode, not from the
        /// Origin text. Destination is read the same way from ArrivalAirportObj. Both objects use
        /// the ref overload of SetPropertyChanged, which stores and notifies in one call.
        /// </summary>
        private Airport _departureAirportObj;
        public Airport DepartureAirportObj
        {
            get
            {
                return _departureAirportObj;
            }
            set
            {
                SetPropertyChanged(ref _departureAirportObj, value, nameof(DepartureAirportObj));
            }
        }

        private Airport _arrivalAirportObj;
        public Airport ArrivalAirportObj
        {
            get
            {
                return _arrivalAirportObj;
            }
            set
            {
                SetPropertyChanged(ref _arrivalAirportObj, value, nameof(ArrivalAirportObj));
            }
        }

        /// <summary>
        /// DepartureDate defaults to DateTime.MinValue. Required is always met by a non-nullable
        /// DateTime, so an unpicked date is checked separately on submit.
        /// </summary>
        DateTime departureMaximumDate;
        DateTime departureMinimumDate;
        DateTime departureDate;
        [Display(Name = "FlightDate", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "DateIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public DateTime DepartureDate
        {
            get => departureDate;
            set => SetPropertyChanged(ref departureDate, value);
        }

        /// <summary>
        /// Both date bounds are set once in the constructor and handed to the pickers.
        /// </summary>
        public DateTime DepartureMaximumDate
        {
            get
            {
                return departureMaximumDate;
            }

            set
            {
                departureMaximumDate = value;
                SetPropertyChanged(nameof(DepartureMaximumDate));
            }
        }
        public DateTime DepartureMinimumDate
        {
            get
            {
                return departureMinimumDate;
            }

            set
            {
                departureMinimumDate = value;
                SetPropertyChanged(nameof(DepartureMinimumDate));
            }
        }

        /// <summary>
        /// partnerAirlinesService fetches the airline list and _iSelroRiaService sends the claim.
        /// The constructor creates both, each wrapping its API class.
        /// </summary>
        readonly IPartnerAirlinesService partnerAirlinesService;
        ISelroRiaService _iSelroRiaService;
        /// <summary>
        /// These fields back the label that shows the picked date. Each picker callback writes the
        /// text and switches the colour to black. inactiveFontColor is a fixed grey that nothing in
        /// this class reads.
        /// </summary>
        Color departureDateLongColor;
        string departureDateLong;
        public readonly Color inactiveFontColor = Color.FromHex("#9E9E9E");
        public Color DepartureDateLongColor
        {
            get => departureDateLongColor;
            set
            {
                departureDateLongColor = value;
                SetPropertyChanged(nameof(DepartureDateLongColor));
            }
        }
        public string DepartureDateLong
        {
            get => departureDateLong;
            set => SetPropertyChanged(ref departureDateLong, value);
        }

        /// <summary>
        /// Submit clears this flag before each claim call and sets it only when the answer produced
        /// text. A message from an earlier submit therefore stays hidden while the new call runs.
        /// </summary>
        bool _responseHasMessage;
        public bool ResponseHasMessage
        {
            get
            {
                return _responseHasMessage;
            }
            set
            {
                _responseHasMessage = value;
                SetPropertyChanged(nameof(ResponseHasMessage));
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Holds the joined lines built from the claim answer, each line ending in a newline.
        /// </summary>
        string _userFriendlyMessage;
        public string UserFriendlyMessage
        {
            get
            {
                return _userFriendlyMessage;
            }
            set
            {
                _userFriendlyMessage = value;
                SetPropertyChanged(nameof(UserFriendlyMessage));
                ValidateProperty(value);
            }
        }
        /// <summary>
        /// The setter raises no change notice. Submit reads AirlineCode from this object, so the
        /// value must be set before the command runs.
        /// </summary>
        private AirlinesRes partnerAirlinesObj;
        public AirlinesRes PartnerAirlinesObj
        {
            get
            {
                return partnerAirlinesObj;
            }
            set
            {
                partnerAirlinesObj = value;
            }
        }
        /// <summary>
        /// PrepareRetroClaimOnPartner replaces this list as a whole, and the property raises no
        /// change notice. A view must read it after that task completes.
        /// </summary>
        public List<AirlinesRes> PartnerAirlinesList { get; set; }
        public ICommand SubmitClaimButtonClickedCommand { get; private set; }
        /// <summary>
        /// Both pickers use this formatter to rewrite the date label when the Ethiopian calendar
        /// setting is on.
        /// </summary>
        EthiopianCalendarFormatter etCalendar;
        public bool IsViewModelInitialed { get; set; }
      
        /// <summary>
        /// The command wraps the async void handler, so Command.Execute returns before the claim
        /// call finishes.
        /// </summary>
        public RetroClaimOnPartnerFlightViewModel()
        {
            etCalendar = new EthiopianCalendarFormatter();
            partnerAirlinesService = new PartnerAirlinesService(new ApiPartnerAirlinesService());
            PartnerAirlinesList = new List<AirlinesRes>();
            SubmitClaimButtonClickedCommand = new Command(() => SubmitClaimButtonClicked());
            _iSelroRiaService = new SelroRiaService(new ApiSelroRiaService());
            // The three parts are joined with single spaces, so an empty middle name leaves two
            // spaces between first and last name.
            FullName = $"{Settings.Current.FirstName} {Settings.Current.MiddleName} {Settings.Current.LastName}";
            // The window is relative to the current local time, time of day included. A flight
            // from 365 days ago up to 4 days ago can be picked; a flight 3 days ago cannot.
            DepartureMinimumDate = DateTime.Now.AddDays(-365);
            DepartureMaximumDate = DateTime.Now.AddDays(-4);

        }

        /// <summary>
        /// Loads the partner airlines. A null response leaves PartnerAirlinesList as it was, which
        /// on first use is the empty list from the constructor. A null or empty airline collection
        /// replaces the list with a new empty one.
        /// </summary>
        public async Task PrepareRetroClaimOnPartner()
        {
            var partnerAirlineResponse = await partnerAirlinesService.GetPartnerAirlinesAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
            if (partnerAirlineResponse != null)
            {
                if (partnerAirlineResponse?.AirlinesResponses != null)
                {
                    if (partnerAirlineResponse.AirlinesResponses?.Count > 0)
                    {
                        // FindIndex returns only the first airline whose CountryCode equals "ET",
                        // using an exact, case-sensitive match, so at most one entry is removed.
                        var index = partnerAirlineResponse.AirlinesResponses.FindIndex(airline => airline.CountryCode == "ET");
                        if (index >= 0)
                        {
                            partnerAirlineResponse.AirlinesResponses.RemoveAt(index);
                        }
                        // Copies the remaining airlines into a new list instance, so later changes
                        // to the response do not reach the view.
                        this.PartnerAirlinesList = new List<AirlinesRes>(partnerAirlineResponse.AirlinesResponses);
                    }
                    else
                    {
                        this.PartnerAirlinesList = new List<AirlinesRes>();
                    }
                }
                else
                {
                    this.PartnerAirlinesList = new List<AirlinesRes>();
                }
            }
        }

        /// <summary>
        /// The checks run in order and each returns early: annotation validation, then the date
        /// check, then connectivity. Only when all pass is a request sent.
        /// </summary>
        private async void SubmitClaimButtonClicked()
        {
            string claimMessage = string.Empty;
            // Validate fills the error state. When it fails, the view scrolls to the first
            // property that has an error.
            Validate();
            if (HasErrors)
            {
                ScrollToControlProperty(GetFirstInvalidPropertyName);
                return;
            }
            // After this check, a DepartureDate value always comes from a picker callback.
            if (DepartureDate == default(DateTime))
            {
                Resources.DateIsRequired.ToToast(Shared.ToastNotificationType.Error);
                ScrollToControlProperty(nameof(DepartureDate));
                return;
            }
            // The using block disposes the HUD on every exit path, including the offline return
            // just below and the end of the awaited call.
            using (var hud = new HUD())
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                // The picked text is compared with the localized resource strings. The First text
                // maps to "F", Economy to "Y" and Business to "C". A null value, the Cancel text
                // or any other text leaves an empty string, and that empty string is sent as the
                // cabin class.
                string cabinClassValue = string.Empty;
                if (CabinClassRetro != null)
                {
                    if (!CabinClassRetro.Equals(Resources.Cancel, StringComparison.OrdinalIgnoreCase))
                    {
                        if (CabinClassRetro == Resources.First)
                        {
                            cabinClassValue = "F";
                        }
                        else if (CabinClassRetro == Resources.Economy)
                        {
                            cabinClassValue = "Y";
                        }
                        else if (CabinClassRetro == Resources.Business)
                        {
                            cabinClassValue = "C";
                        }
                    }
                }
                
                // Names and FlyerID come from Settings, the airport codes from the two airport
                // objects, and the airline code from PartnerAirlinesObj. In a .NET custom format,
                // each "/" in "dd/MM/yyyy" is written as the current culture's date separator.
                var request = new PartnerRetroactiveMileageClaimBOReq()
                {
                    FirstName = Settings.Current.FirstName,
                    MiddleName = Settings.Current.MiddleName,
                    LastName = Settings.Current.LastName,
                    FlyerID = Settings.Current.FlyerID,
                    TicketNumber = TicketNo,
                    BookingClass = BookingClass,
                    CabinClass = cabinClassValue,
                    Destination = ArrivalAirportObj.AirportCode,
                    FlightDate = DepartureDate.ToString("dd/MM/yyyy"),
                    FlightNumber = FlightNumber,
                    AirlineName = PartnerAirlinesObj.AirlineCode,
                    NameOnTheTicket = NameOnTheTicket,
                    Origin = DepartureAirportObj.AirportCode,
                    PNR = PNR,
                    SeatNo = SeatNo,
                    SureName = SurName
                };
                // Hides any message from the previous submit before the new call.
                ResponseHasMessage = false;
                var retroResponse = await _iSelroRiaService.RetroClaimOnPartnerFlight(Fusillade.Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                string messageToShow = string.Empty;
                // A null or empty answer shows the app's null-value message instead of building
                // text.
                if (retroResponse != null && (retroResponse?.Count > 0))
                {
                    foreach (var item in retroResponse)
                    {
                        // A non-empty status gives exactly one line. The code checks run in the
                        // order written, each with Contains rather than a prefix match, and the
                        // first hit wins. A status that matches no code is shown unchanged.
                        if (!string.IsNullOrEmpty(item.ProcessStatus))
                        {
                            if (item.ProcessStatus.Contains("95-"))
                            {
                                messageToShow += $"{Resources.ErrorCode95}\n";
                            }
                            else if (item.ProcessStatus.Contains("00-"))
                            {
                                messageToShow += $"{Resources.ErrorCode00}\n";
                            }
                            else if (item.ProcessStatus.Contains("02-"))
                            {
                                messageToShow += $"{Resources.ErrorCode02}\n";
                            }
                            else if (item.ProcessStatus.Contains("12-"))
                            {
                                messageToShow += $"{Resources.ErrorCode12}\n";
                            }
                            else if (item.ProcessStatus.Contains("22-"))
                            {
                                messageToShow += $"{Resources.ErrorCode22}\n";
                            }
                            else if (item.ProcessStatus.Contains("26-"))
                            {
                                messageToShow += $"{Resources.ErrorCode26}\n";
                            }
                            else if (item.ProcessStatus.Contains("33-"))
                            {
                                messageToShow += $"{Resources.ErrorCode33}\n";
                            }
                            else if (item.ProcessStatus.Contains("35-"))
                            {
                                messageToShow += $"{Resources.ErrorCode35}\n";
                            }
                            else if (item.ProcessStatus.Contains("69-"))
                            {
                                messageToShow += $"{Resources.ErrorCode69}\n";
                            }
                            else if (item.ProcessStatus.Contains("92-"))
                            {
                                messageToShow += $"{Resources.ErrorCode92}\n";
                            }
                            else if (item.ProcessStatus.Contains("93-"))
                            {
                                messageToShow += $"{Resources.ErrorCode93}\n";

                            }
                            else if (item.ProcessStatus.Contains("94-"))
                            {
                                messageToShow += $"{Resources.ErrorCode94}\n";

                            }
                            else if (item.ProcessStatus.Contains("96-"))
                            {
                                messageToShow += $"{Resources.ErrorCode96}\n";

                            }
                            else if (item.ProcessStatus.Contains("103-"))
                            {
                                messageToShow += $"{Resources.ErrorCode103}\n";
                            }
                            else if (item.ProcessStatus.Contains("981-"))
                            {
                                messageToShow += $"{Resources.ErrorCode981}\n";
                            }
                            else if (item.ProcessStatus.Contains("982-"))
                            {
                                messageToShow += $"{Resources.ErrorCode982}\n";
                            }
                            else if (item.ProcessStatus.Contains("105-"))
                            {
                                messageToShow += $"{Resources.ErrorCode105}\n";
                            }
                            else if (item.ProcessStatus.Contains("980-"))
                            {
                                messageToShow += $"{Resources.ErrorCode980}\n";
                            }
                            else
                            {
                                messageToShow += $"{item.ProcessStatus}\n";
                            }
                        }
                        // Without a status, the answer's message is shown, as for a claim on our flights.
                        else if (!string.IsNullOrEmpty(item.Message))
                        {
                            messageToShow += $"{item.Message}\n";
                        }
                        // Besides the status or message line, every non-empty string in the four
                        // lists below is appended on its own line. For example, an item whose
                        // status contains "00-" and whose ErrorMessage holds one text gives two
                        // lines.
                        if (item.ErrorMessage != null)
                        {
                            foreach (var message in item.ErrorMessage)
                            {
                                if (!string.IsNullOrEmpty(message))
                                {
                                    messageToShow += $"{message}\n";
                                }
                            }
                        }
                        if (item.ExceptionMessage != null)
                        {
                            foreach (var message in item.ExceptionMessage)
                            {
                                if (!string.IsNullOrEmpty(message))
                                {
                                    messageToShow += $"{message}\n";
                                }
                            }
                        }
                        if (item.Exceptions != null)
                        {
                            foreach (var message in item.Exceptions)
                            {
                                if (!string.IsNullOrEmpty(message))
                                {
                                    messageToShow += $"{message}\n";
                                }
                            }
                        }
                        if (item.Errors != null)
                        {
                            foreach (var message in item.Errors)
                            {
                                if (!string.IsNullOrEmpty(message))
                                {
                                    messageToShow += $"{message}\n";
                                }
                            }
                        }
                    }
                    // If no item added any text, a generic error toast is shown and
                    // ResponseHasMessage stays false.
                    if (!string.IsNullOrEmpty(messageToShow))
                    {
                        ResponseHasMessage = true;
                        UserFriendlyMessage = messageToShow;
                    }
                    else
                    {
                        Resources.ErrorHasOccuredPleaseTryAgain.ToToast(Shared.ToastNotificationType.Error);
                    }
                }
                else
                {
                    AppUserFreindlyMessage.NullValueMessage();
                }
            }
        }


        /// <summary>
        /// Opens a one-way CalendarPage and pushes it onto the navigation stack. The callback fills
        /// in the date when the user confirms.
        /// </summary>
        public async Task GetFlightDateFromiOS()
        {
            try
            {
                var existingDepartureDate = (DateTime?)DepartureDate;

                // While the label still shows the placeholder text, no date has been picked, so
                // null is passed and the calendar opens with no day preselected.
                if (DepartureDateLong == Resources.SelectDepart)
                {
                    existingDepartureDate = null;
                }
                // The callback writes the label in the resource culture's "ddd, dd MMM yyyy"
                // format, sets the colour and stores the date. When the Ethiopian setting is on,
                // the label is then overwritten. returnDate is ignored because the trip type is
                // one-way.
                var calenderRoute = new CalendarPage(TripType.OneWay,

                                (departureDate, returnDate) =>
                                {
                                    DepartureDateLong = departureDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
                                    DepartureDateLongColor = Color.Black;
                                    DepartureDate = departureDate;
                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                    {
                                        DepartureDateLong = etCalendar.FormatDate(departureDate, EthiopianCalendarFormat.MonthDayShortYear);
                                    }
                                },
                                existingDepartureDate,
                                null,
                                DepartureMinimumDate,
                                DepartureMaximumDate,
                                DepartureMinimumDate);

                // The calendar's bar background is set to white before the page is shown.
                calenderRoute.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushAsync(calenderRoute);
            }
            catch (Exception exception)
            {
                // Exceptions are logged with the type's full name and short name and are not
                // rethrown, so the form stays as it was.
                Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Opens the platform date picker through CalleTo in depart-only mode. Only the minimum
        /// date is passed, so the window's upper bound is not handed to this picker.
        /// </summary>
        public async Task GetFlightDateFromAndroid()
        {
            try
            {
                var existingDepartureDate = DepartureDate;
                var isDepartureDateNullForAndroid = (DepartureDateLong == Resources.SelectDepart);
                // The callback sets the label first, overwrites it with the Ethiopian format when
                // that setting is on, then sets the colour and stores the picked date.
                await CalleTo.OpenDateTimePicker(
                    (eTCalendarResoponseModel) =>
                    {
                        DepartureDateLong = eTCalendarResoponseModel.DepartureDateTime.ToString("ddd, dd MMM yyyy", Resources.Culture);
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            DepartureDateLong = etCalendar.FormatDate(eTCalendarResoponseModel.DepartureDateTime, EthiopianCalendarFormat.MonthDayShortYear);
                        }
                        DepartureDateLongColor = Color.Black;
                        DepartureDate = eTCalendarResoponseModel.DepartureDateTime;
                    },
                DateSelectionMode.OnlyDepartDate,
                DepartureMinimumDate
                    );

            }
            catch (Exception exception)
            {
                // As in the iOS path, a failure is logged and swallowed, leaving the date fields
                // unchanged.
                Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
