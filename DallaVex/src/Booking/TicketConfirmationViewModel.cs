/*
 * Holds the bindable state of the ticket confirmation screen and runs its buttons: seat change,
 * extras, meal pre-order, closing and going on to payment. The constructor wires each command to a
 * handler and resets the pre-order meal globals. The network handlers check connectivity first,
 * then send PNR and LastName to a reservation or meal service and store any returned reservation.
 * They copy the returned Sabre cookies into SabreCookieGlobalVariables for the next page and push
 * that page. PNR and LastName must therefore be set before those commands run. Close and
 * continue-to-payment share two navigation paths chosen by IsNewBooking.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using Rg.Plugins.Popup.Extensions;
using XamEffects;
using Xamarin.Forms;
namespace DallaVex.Booking
{
    public partial class TicketConfirmationViewModel : BaseViewModel
    {

        /// <summary>
        /// Backing fields for the three cost texts. Each public setter below stores the new value
        /// and then calls SetPropertyChanged with its own property name.
        /// </summary>
        private string cashTotalCost;
        private string milesTotalCost;
        private string totalToBeCharged;
        private bool isAwardSearch;
        /// <summary>
        /// Like most plain setters in this class, this one assigns without comparing the old and
        /// new values, so SetPropertyChanged is called on every assignment.
        /// </summary>
        public bool IsAwardSearch
        {
            get { return isAwardSearch; }
            set
            {
                isAwardSearch = value;
                SetPropertyChanged(nameof(IsAwardSearch));
            }
        } 
        public string CashTotalCost
        {
            get { return cashTotalCost; }
            set
            {
                cashTotalCost = value;
                SetPropertyChanged(nameof(CashTotalCost));
            }
        }
        public string MilesTotalCost
        {
            get { return milesTotalCost; }
            set
            {
                milesTotalCost = value;
                SetPropertyChanged(nameof(MilesTotalCost));
            }
        }
        public string TotalToBeCharged
        {
            get { return totalToBeCharged; }
            set
            {
                totalToBeCharged = value;
                SetPropertyChanged(nameof(TotalToBeCharged));
            }
        }

        /// <summary>
        /// A plain auto-property that raises no change notification. A value set after a binding
        /// has read it, such as the -180 that GetAirportList assigns, is not pushed to the view by
        /// this property.
        /// </summary>
        public double IconRotation{
            get;
            set;
        }

        /// <summary>
        /// Private backing property for BookingPriceBreakDownList. Only the public property raises
        /// a change when the collection is replaced.
        /// </summary>
        private ObservableCollection<BookingBreakDownPNR> bookingPnrList { get; set; }
        public ObservableCollection<BookingBreakDownPNR> BookingPriceBreakDownList
        {
            get { return bookingPnrList; }
            set
            {
                bookingPnrList = value;
                SetPropertyChanged(nameof(BookingPriceBreakDownList));
            }
        }

        /// <summary>
        /// Backs BookingConfirmationInfoWithPNR, declared further down, which is why the field and
        /// property names differ.
        /// </summary>
        private string bookingConfirmationInfoPnr;

        private string bookingConfirmationInfoWithTime;
        /// <summary>
        /// Backing fields for the stop-airport flag and the stop-airport text, exposed as
        /// IsStopAirportAvilable and StopAiroprtsList below.
        /// </summary>
        private bool isStopAirportAvilable;
        private string stopAiroprtsList;
        private string _eVisaMessage;
        /// <summary>
        /// Public property whose name starts with a lowercase letter. Bindings must use exactly
        /// eVisaMessage.
        /// </summary>
        public string eVisaMessage
        {
            get { return _eVisaMessage; }
            set
            {
                _eVisaMessage = value;
                SetPropertyChanged(nameof(eVisaMessage));
            }
        }

        public string StopAiroprtsList
        {
            get { return stopAiroprtsList; }
            set
            {
                stopAiroprtsList = value;
                SetPropertyChanged(nameof(StopAiroprtsList));
            }
        }

        public bool IsStopAirportAvilable
        {
            get { return isStopAirportAvilable; }
            set
            {
                isStopAirportAvilable = value;
                SetPropertyChanged(nameof(IsStopAirportAvilable));
            }
        }

        /// <summary>
        /// Backs NonStopAirports, which is kept separately from IsStopAirportAvilable. Nothing in
        /// this class sets one from the other.
        /// </summary>
        private bool nonStopAirports;

        public bool NonStopAirports
        {
            get { return nonStopAirports; }
            set
            {
                nonStopAirports = value;
                SetPropertyChanged(nameof(NonStopAirports));
            }
        }

        /// <summary>
        /// Backs IsOutBound. The field and the property have different names.
        /// </summary>
        private bool outBound;
        public bool IsOutBound
        {
            get { return outBound; }
            set
            {
                outBound = value;
                SetPropertyChanged(nameof(IsOutBound));
            }
        }

        private string bookingPayAtAgentInfo;
        public string BookingPayAtAgentInfo
        {
            get { return bookingPayAtAgentInfo;}
            set
            {
                bookingPayAtAgentInfo = value;
                SetPropertyChanged(nameof(BookingPayAtAgentInfo));
            }
        }


        /// <summary>
        /// Reads and writes bookingConfirmationInfoPnr, declared near the top of the class.
        /// </summary>
        public string BookingConfirmationInfoWithPNR
        {
            get { return bookingConfirmationInfoPnr; }
            set
            {
                bookingConfirmationInfoPnr = value;
                SetPropertyChanged(nameof(BookingConfirmationInfoWithPNR));
            }
        }
        public string BookingConfirmationInfoWithTime
        {
            get { return bookingConfirmationInfoWithTime; }
            set
            {
                bookingConfirmationInfoWithTime = value;
                SetPropertyChanged(nameof(BookingConfirmationInfoWithTime));
            }
        }

        private string totalFlightTime;

        public string TotalFlightTime
        {
            get { return totalFlightTime;}
            set
            {
                totalFlightTime = value;
                SetPropertyChanged(nameof(TotalFlightTime));
            }
        }

        private string departureTime;
        public string DepartureTime
        {
            get { return departureTime; }
            set
            {
                departureTime = value;
                SetPropertyChanged(nameof(DepartureTime));
            }
        }

        private string arrivalTime;
        public string ArrivalTime
        {
            get { return arrivalTime; }
            set
            {
                arrivalTime = value;
                SetPropertyChanged(nameof(ArrivalTime));
            }
        }

        private string arrivalAirportCode;
        public string ArrivalAirportCode
        {
            get { return arrivalAirportCode; }
            set
            {
                arrivalAirportCode = value;
                SetPropertyChanged(nameof(ArrivalAirportCode));
            }
        }

        private string departureAirportCode;
        public string DepartureAirportCode
        {
            get { return departureAirportCode; }
            set
            {
                departureAirportCode = value;
                SetPropertyChanged(nameof(DepartureAirportCode));
            }
        }

        private string departureDate;
        public string DepartureDate
        {
            get { return departureDate; }
            set
            {
                departureDate = value;
                SetPropertyChanged(nameof(DepartureDate));
            }
        }

        private string bookingClass;
        public string BookingClass
        {
            get { return bookingClass; }
            set
            {
                bookingClass = value;
                SetPropertyChanged(nameof(BookingClass));
            }
        }

        /// <summary>
        /// Backs NumberofStop, which is held as text rather than as a number.
        /// </summary>
        private string numberofStop;
        public string NumberofStop
        {
            get { return numberofStop; }
            set
            {
                numberofStop = value;
                SetPropertyChanged(nameof(NumberofStop));
            }
        }

        private string flightNumberAndModel;
        public string FlightNumberAndModel
        {
            get { return flightNumberAndModel; }
            set
            {
                flightNumberAndModel = value;
                SetPropertyChanged(nameof(FlightNumberAndModel));
            }
        }

        private string aircraftModel;
        public string AircraftModel
        {
            get { return aircraftModel; }
            set
            {
                aircraftModel = value;
                SetPropertyChanged(nameof(AircraftModel));
            }
        }

        private string timeTicketed;
        public string TimeTicketed
        {
            get { return timeTicketed; }
            set
            {
                timeTicketed = value;
                SetPropertyChanged(nameof(TimeTicketed));
            }
        }


        private string lastName;
        /// <summary>
        /// LastName is sent with PNR in every seat, extras and meal request here. The meal menu
        /// request receives it as FamilyName.
        /// </summary>
        public string LastName
        {
            get => lastName;
            set
            {
                lastName = value;
                SetPropertyChanged(nameof(LastName));
                // The new value is validated after subscribers have been notified of the change.
                ValidateProperty(value);
            }
        }


        private string _pnr;
        /// <summary>
        /// PNR is the booking reference used in each reservation and meal request. GoBackToHome
        /// also passes it to the error log.
        /// </summary>
        public string PNR
        {
            get { return _pnr; }
            set
            {
                _pnr = value;
                SetPropertyChanged(nameof(PNR));
            }
        }

        /// <summary>
        /// IsHoldOn starts as true.
        /// </summary>
        private bool _isHoldOn = true;
        /// <summary>
        /// Setting IsHoldOn raises a change even when the new value equals the current one.
        /// </summary>
        public bool IsHoldOn
        {
            get { return _isHoldOn; }
            set
            {
                _isHoldOn = value;
                SetPropertyChanged(nameof(IsHoldOn));
            }
        }

        private bool isCarTrawlerVisible;

        /// <summary>
        /// Only a flag for the view. BookaCarCommand opens the car page whatever this value is.
        /// </summary>
        public bool IsCarTrawlerVisible
        {
            get { return isCarTrawlerVisible; }
            set
            {
                isCarTrawlerVisible = value;
                SetPropertyChanged(nameof(IsCarTrawlerVisible));
            }
        }


        private string ticketInfoWithPNR;
        public string TicketInfoWithPNR
        {
            get { return ticketInfoWithPNR; }
            set
            {
                ticketInfoWithPNR = value;
                SetPropertyChanged(nameof(TicketInfoWithPNR));
            }
        }

        private string ticketInfoWithArrivalAirport;
        public string TicketInfoWithArrivalAirport
        {
            get { return ticketInfoWithArrivalAirport; }
            set
            {
                ticketInfoWithArrivalAirport = value;
                SetPropertyChanged(nameof(TicketInfoWithArrivalAirport));
            }
        }

        private string ancillaryInfoWithArrivalAirport;
        public string AncillaryInfoWithArrivalAirport
        {
            get { return ancillaryInfoWithArrivalAirport;}
            set
            {
                ancillaryInfoWithArrivalAirport = value;
                SetPropertyChanged(nameof(AncillaryInfoWithArrivalAirport));
            }
        }

        /// <summary>
        /// One reservation store per view model instance. ChangeSeat, ChangeSeatButton_Clicked and
        /// AddAncillaryButton_Clicked each pass the returned pnr to SaveReservationAsync before
        /// checking IsPastReservation.
        /// </summary>
        IReservarion reservation = new MyReservationList();

        private TicketConfirmationModel ticketConfirmationModel;
        public TicketConfirmationModel TicketConfirmationModel
        {
            get { return ticketConfirmationModel;}
            set
            {
                ticketConfirmationModel = value;
                SetPropertyChanged(nameof(TicketConfirmationModel));
            }
        }
        /// <summary>
        /// Public backing property for TicketConfirmationSegmentList. Assigning it directly
        /// bypasses the change notification that the list setter raises.
        /// </summary>
        public ObservableCollection<TicketConfirmationModel> _ticketConfirmationModel { get; set;}
        public ObservableCollection<TicketConfirmationModel> TicketConfirmationSegmentList{
            get{return _ticketConfirmationModel;}
            set{
                _ticketConfirmationModel = value;
                SetPropertyChanged(nameof(TicketConfirmationSegmentList));
            }
        }

        private BookingConfirmationModel bookingConfirmationModel;
        public BookingConfirmationModel BookingConfirmationModel
        {
            get { return bookingConfirmationModel; }
            set
            {
                bookingConfirmationModel = value;
                SetPropertyChanged(nameof(BookingConfirmationModel));
            }
        }
        /// <summary>
        /// Public backing property for BookingConfirmationSegmentList. Writing it directly raises
        /// no change at all.
        /// </summary>
        public ObservableCollection<BookingConfirmationModel> _bookingConfirmationModel { get; set; }
        public ObservableCollection<BookingConfirmationModel> BookingConfirmationSegmentList
        {
            get { return _bookingConfirmationModel; }
            set
            {
                _bookingConfirmationModel = value;
                // This setter raises a change for BookingConfirmationModel, not for
                // BookingConfirmationSegmentList. Bindings to the list are not refreshed when it
                // is replaced.
                SetPropertyChanged(nameof(BookingConfirmationModel));
            }
        }

        /// <summary>
        /// A plain auto-property with no change notification. It keeps whatever response a caller
        /// assigns.
        /// </summary>
        public InitializeSeatsMTOResponse InitializeSeatsMTOResponse { get; set; }

        private bool _isTicketed;
        public bool IsTicketed
        {
            get { return _isTicketed; }
            set
            {
                // This overload receives the field by reference, so the setter itself never
                // assigns _isTicketed.
                SetPropertyChanged(ref _isTicketed, value, nameof(IsTicketed));
            }
        }

        private bool isFromMyReservation;
        /// <summary>
        /// True for the confirmation of a booking just made (not opened from My Reservation): closing
        /// it goes back to the home page.
        /// </summary>
        public bool IsNewBooking { get; set; }

        /// <summary>
        /// GetAirportList reads this flag to choose between the fixed "Reserved ticket" title and
        /// Resources.TicketConfirmation.
        /// </summary>
        public bool IsFromMyReservation
        {
            get { return isFromMyReservation; }
            set
            {
                SetPropertyChanged(ref isFromMyReservation, value, nameof(IsFromMyReservation));
            }
        }
        private bool isForFlatFreeUpgrade;
        public bool IsForFlatFreeUpgrade
        {
            get { return isForFlatFreeUpgrade; }
            set
            {
                SetPropertyChanged(ref isForFlatFreeUpgrade, value, nameof(IsForFlatFreeUpgrade));
            }
        }
        private bool isFromDrareviaPay;
        /// <summary>
        /// Set through the same by-reference overload as IsTicketed and IsFromMyReservation.
        /// </summary>
        public bool IsFromDrareviaPay
        {
            get { return isFromDrareviaPay; }
            set
            {
                SetPropertyChanged(ref isFromDrareviaPay, value, nameof(IsFromDrareviaPay));
            }
        }
        private string ticketConfirmationMessages;

        public string TicketConfirmationMessages
        {
            get { return ticketConfirmationMessages; }
            set
            {
                ticketConfirmationMessages = value;
                SetPropertyChanged(nameof(TicketConfirmationMessages));
            }
        }

        private bool isBooking;
        public bool IsBooking
        {
            get { return isBooking; }
            set
            {
                isBooking = value;
                SetPropertyChanged(nameof(IsBooking));
            }
        }

        private string confirmationPageTitle;
        public string ConfirmationPageTitle
        {
            get { return confirmationPageTitle; }
            set
            {
                confirmationPageTitle = value;
                SetPropertyChanged(nameof(ConfirmationPageTitle));
            }
        }

        /// <summary>
        /// The reservation shown on this screen, replaced as a whole object. Changes inside it
        /// raise nothing here.
        /// </summary>
        private MyReservation _myReservation;
        public MyReservation MyReservation
        {
            get
            {
                return _myReservation;
            }
            set
            {
                _myReservation = value;
                SetPropertyChanged(nameof(MyReservation));
            }
        }

        private PNRStatus _pnrStatus;
        public PNRStatus PnrStatus
        {
            get { return _pnrStatus; }
            set 
            {
                _pnrStatus = value;
                SetPropertyChanged(nameof(PnrStatus));
            }
        }

        private string updateType;

        /// <summary>
        /// Backs TripType, which is separate from the TripType inside BookingGlobalVariables that
        /// CustomEvent reads.
        /// </summary>
        private TripType tripType;

        public TripType TripType
        {
            get { return tripType; }
            set
            {
                tripType = value;
                SetPropertyChanged(nameof(TripType));
            }
        }

        private string stopAirportName;

        public string StopAirportName
        {
            get { return stopAirportName; }
            set
            {
                stopAirportName = value;
                SetPropertyChanged(nameof(StopAirportName));
            }
        }

        /// <summary>
        /// The constructor only wires commands, resets the meal globals and creates the calendar
        /// formatter. It sends no request, so the screen is filled later by
        /// InitializeConfirmationPage or GetAirportList.
        /// </summary>
        public TicketConfirmationViewModel()
        {
            // The Task-returning handlers are awaited inside async lambdas.
            // ChangeSeatButtonClicked runs the seat-map flow in ChangeSeatButton_Clicked, not the
            // ChangeSeat method.
            ChangeSeatButtonClicked = new Command(async () => await ChangeSeatButton_Clicked());
            AddAncillaryCommand = new Command(async () => await AddAncillaryButton_Clicked());
            // UpdateMealButton_Clicked and CloseButton_Clicked are async void, so these commands
            // call them without being able to await their completion.
            UpdateMealButtonClicked = new Command(() => UpdateMealButton_Clicked());
            OnCloseButtonClickedCommand = new Command(() => CloseButton_Clicked());
            PreOrderMealCommand = new Command(async () => await PreOrderMealButton_Clicked());
            // Both segment lists start as empty collections rather than null, so bindings and
            // callers can add to them at once.
            BookingConfirmationSegmentList = new ObservableCollection<BookingConfirmationModel>();
            TicketConfirmationSegmentList = new ObservableCollection<TicketConfirmationModel>();
            // Opens the car page with the HOMEPAGEIN touch point. It has no connectivity check and
            // no HUD.
            BookaCarCommand = new Command(async () =>
            {
                var page = new CarTrawlerWebView(CarTrawlerTouchPoint.HOMEPAGEIN);
                await PageService.GetPageServiceInstance.OnPushAsync(page);
            });
            // The icon is rotated 180 degrees only when the app language is en_US. GetAirportList
            // repeats the same check.
            if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.en_US))
            {
                IconRotation = -180;
            }
            // Both pre-order meal globals are reset whenever this view model is constructed.
            // GetAirportList constructs another instance, so it also resets them.
            PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse = new MealResponse();
            PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave = new PreOrderRequest();

            // ContinueToPaymentButton_Clicked has no try/catch, so a failure ends this command's
            // task with an exception instead of being logged.
            ContinueToPaymentButtonClicked = new Command(async () => await ContinueToPaymentButton_Clicked());
            AddFrequentFlyerNumberButtonClicked = new Command(() => AddFrequentFlyerNumber_ButtonClicked());
            // The command parameter is the flight summary StackLayout. FlightInfo is rebuilt from
            // it by FlightSummery.
            PrepareViewModelCommand = new Command<StackLayout>(async flightSummeryStackLayout => await PrepareViewModel(flightSummeryStackLayout));
            // Created once per instance. ChangeSeat uses it to build Ethiopian calendar texts when
            // Settings.Current.ShowDateTimeInEthiopianCalendar is on.
            etCalenar = new EthiopianCalendarFormatter();
            // Setting IsNextDay here raises a change during construction, before any view has
            // bound to the instance.
            IsNextDay = false;

        }

        /// <summary>
        /// This method contains no await, so it runs to completion synchronously and returns an
        /// already finished task.
        /// </summary>
        public async Task PrepareViewModel(StackLayout flightSummeryStackLayout) {

            // This first assignment is immediately replaced by the next line. It raises an extra
            // property change.
            FlightInfo = new FlightInfo();
            FlightInfo = ViewModels.BookingShared.FlightSummeryStackLayoutViewModel.FlightSummery(flightSummeryStackLayout);

        }

        /// <summary>
        /// The trip summary starts collapsed.
        /// </summary>
        private bool isTripSummaryCollapsed = true;

        /// <summary>
        /// ChangeSeat declares a local variable with the same name, so its assignments there,
        /// including the final null, never touch this field or the bound FlightInfo.
        /// </summary>
        private FlightInfo flightInfo;

        public FlightInfo FlightInfo
        {
            get { return flightInfo; }
            set
            {
                flightInfo = value;
                SetPropertyChanged(nameof(FlightInfo));
            }
        }


        public bool IsTripSummaryCollapsed
        {
            get { return isTripSummaryCollapsed; }
            set
            {
                isTripSummaryCollapsed = value;
                SetPropertyChanged(nameof(IsTripSummaryCollapsed));
            }
        }

        /// <summary>
        /// Plain auto-properties with no change notification. They hold layout state that is read
        /// back rather than bound.
        /// </summary>
        public double FlightSummaryStackLayoutHeight { get; set; }
        public bool IsTripSummaryInitialized { get; set; }

        private ObservableCollection<SelectedPNRPassenger> _passengerList;
        public ObservableCollection<SelectedPNRPassenger> PassengerList
        {
            get { return _passengerList; }
            set
            {
                _passengerList = value;
                SetPropertyChanged(nameof(PassengerList));
            }
        }
        /// <summary>
        /// Only awaits GetNavigationParameter. Any exception from it reaches the caller of this
        /// method.
        /// </summary>
        public async Task InitializeConfirmationPage()
        {
            await GetNavigationParameter();
        }
        /// <summary>
        /// This builds the analytics event from the first segment of the selected flight. Multicity
        /// trips read the first MultiCitySegment instead. The multicity branch sets no ArrivalDate.
        /// When neither branch applies, or anything throws, an empty request is returned after
        /// logging.
        /// </summary>
        public CustomEventRequest CustomEvent()
        {
            try
            {
                // The first branch is taken for any non-multicity trip, even when it has no
                // segments. In that case itineraryPart is null, and the error lands in the catch,
                // which returns an empty request.
                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails != null &&
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.Multicity)
                {
                    var itineraryPart = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.FirstOrDefault()?.itineraryPart?.segments?.FirstOrDefault();
                    var CustomEventRequest = new CustomEventRequest
                    {
                        DepartureAirportName = itineraryPart.originAirportName,
                        DepartureAirportCode = itineraryPart.origin,
                        DepartureDate = itineraryPart.departure.ToString(),
                        ArrivalAirportCode = itineraryPart.destination,
                        ArrivalAirportName = itineraryPart.destinationAirportName,
                        ArrivalDate = itineraryPart.arrival.ToString()
                    };
                    // This local copy of the child count is assigned, but the request text is
                    // built from NumberOfChildren again.
                    int noofchildren;
                    CustomEventRequest.AdultNumber = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfAdult.ToString();

                    noofchildren = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfChildren;
                    CustomEventRequest.ChildNumber = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfChildren.ToString();

                    CustomEventRequest.InfantNumber = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfInfant.ToString();

                    CustomEventRequest.TripType = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType.ToString();

                    return CustomEventRequest;
                }
                else if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments != null &&
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments?.Count > 0
                    && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.MultiCitySegments?.FirstOrDefault() != null)
                {
                    // If DepartureAirport or ArrivalAirport of this segment is null, the
                    // dereference below throws and the catch returns an empty request.
                    var itineraryPart = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.MultiCitySegments?.FirstOrDefault();
                    var CustomEventRequest = new CustomEventRequest
                    {
                        DepartureAirportName = itineraryPart.DepartureAirport.AirportName,
                        DepartureAirportCode = itineraryPart.DepartureAirport.AirportCode,
                        DepartureDate = itineraryPart.DepartureDate.ToString(),
                        ArrivalAirportCode = itineraryPart.ArrivalAirport.AirportCode,
                        ArrivalAirportName = itineraryPart.ArrivalAirport.AirportName
                    };
                    int noofchildren;
                    CustomEventRequest.AdultNumber = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfAdult.ToString();

                    noofchildren = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfChildren;
                    CustomEventRequest.ChildNumber = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfChildren.ToString();

                    CustomEventRequest.InfantNumber = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfInfant.ToString();

                    CustomEventRequest.TripType = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType.ToString();

                    return CustomEventRequest;
                }
                else
                    return new CustomEventRequest();


            }
            catch (Exception ex)
            {

                // The error is logged with the type's full name and short name. The caller still
                // receives a usable, empty request instead of null.
                Utility.ErrorLog(ex, $"{ GetType().FullName}.{ GetType().Name}");
                return new CustomEventRequest();
            }
        }

        /// <summary>
        /// Public so that other code can format Ethiopian calendar dates with the same instance
        /// that the constructor created.
        /// </summary>
        public EthiopianCalendarFormatter etCalenar;

        /// <summary>
        /// This builds the confirmation screen from the seat-initialization results. A null list
        /// does nothing. The method is async void, so callers cannot await it, and exceptions
        /// thrown after an await are not observed by the caller.
        /// </summary>
        public async void GetAirportList(List<PnrInitializeSeats> initializeSeats)
        {
            if (initializeSeats != null)
            {
                // Repeats the constructor's language check. Because IconRotation raises no change,
                // this assignment only matters for bindings that read the property later.
                if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.en_US))
                {
                    IconRotation = -180;
                }
                // The Sabre cookies of the booking stay in SabreCookieGlobalVariables (this version
                // saves no booking request and no cookies in Settings).
                // The title is hardcoded for reservations and comes from Resources otherwise.
                if (IsFromMyReservation == true) { ConfirmationPageTitle = "Reserved ticket"; }
                else { ConfirmationPageTitle = Resources.TicketConfirmation; }


                // The confirmation rows of the reservation are built by GetNavigationParameter
                // (TicketConfirmationViewModel.ConfirmationDetails.cs) from the same reservation list.
            }
        }


        /// <summary>
        /// Unlike the seat and extras handlers, this one shows no HUD while the meal menu is
        /// requested.
        /// </summary>
        public async Task PreOrderMealButton_Clicked()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            try
            {
                // Only PNR and LastName from this object reach the meal menu request, the latter
                // as FamilyName. SabreCookies and askOnlinePrice are filled in but not sent.
                MealMenuAncillaryRequest pachedRequest = new MealMenuAncillaryRequest
                {
                    LastName = LastName,
                    PNR = PNR,
                    SabreCookies = SabreCookieGlobalVariables.SabreCookies,
                    askOnlinePrice = "askOnlinePrice"
                };

                // The eligibility call is wrapped in ExecuteWithExtraShortTimeout. The result
                // replaces the global response that was set to an empty MealResponse in the
                // constructor.
                PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse = await ExecuteWithExtraShortTimeout(async () => await new PreOrderMealService(new ApiPreOrderMealService(null)).GetMealMenuAsync(Priority.UserInitiated, new PreOrderMealMenuRequest { PNR = pachedRequest.PNR, FamilyName = pachedRequest.LastName }, "Bearer OAUTH-TOKEN").ConfigureAwait(false));

                // The meal page is constructed before the response is checked, so it exists even
                // when it is never pushed.
                Page pachedPage = new PreOrderMealPage();
                // Any non-null response opens the meal page. Its StatusAPI is not checked at this
                // point.
                if (PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse != null)
                {
                    // Any existing pre-order meal page and all popups are cleared before the new
                    // page is pushed. This keeps only one meal page on the stack.
                    await PreOrderMealDependencyService.PreOrderMealDependencyServiceInstance.RemovePreOrderMealPage();
                    await PageService.GetPageServiceInstance.PopAllPopupAsync();

                    await PageService.GetPageServiceInstance.OnPushAsync(pachedPage);
                }
                else if (PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse != null)
                {
                    AppUserFreindlyMessage.Message($@"{PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse?.MessageAPI} {(PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse.ErrorList?.Count > 0 ? string.Join(",", PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse.ErrorList) : "")}");
                }
                else
                {
                    // Shown when the eligibility call returned null. An exception instead goes to
                    // the catch below and shows no message.
                    AppUserFreindlyMessage.Message(Resources.FailedPerformAction);
                }
            }
            catch (Exception ex)
            {

                // Failures of the service call, the timeout wrapper or the navigation are all only
                // logged here.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }



        /// <summary>
        /// This fetches the seat map for the current PNR and last name, saves the returned
        /// reservation, and opens seat selection. A status other than OK shows the API message and
        /// errors. A null status or a null response shows a generic message.
        /// </summary>
        public async Task ChangeSeatButton_Clicked()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            // The HUD is disposed when the using block ends, including the early return for a past
            // reservation.
            using (new HUD())
            {
                // A new service and API client is created on every tap. Nothing is kept between
                // taps.
                IMyReservationService myreservationservice = new MyReservationService(new ApiMyReservationService());
                try
                {
                    // Requests the seat map with MTOType.SeatMap through PostSeatInitialization.
                    // ChangeSeat instead calls PostAncillaryInitialization with MTOType.Seat.
                    var initializeSeatsMTOResponse = await myreservationservice.PostSeatInitialization(Priority.UserInitiated, new InitializeSeatsMTORequest { PNR = PNR, LastName = LastName, MTOType = MTOType.SeatMap }, "Bearer OAUTH-TOKEN");
                    if (initializeSeatsMTOResponse != null)
                    {
                        if (initializeSeatsMTOResponse.StatusAPI != null)
                        {
                            // Any status that does not equal the name of OperationStatus.OK,
                            // ignoring case, shows the API message and the comma-joined error
                            // list. An empty list adds only a trailing space.
                            if (!string.Equals(initializeSeatsMTOResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage($"{initializeSeatsMTOResponse?.MessageAPI} {(initializeSeatsMTOResponse.ErrorList?.Count > 0 ? string.Join(",", initializeSeatsMTOResponse.ErrorList) : "")}");

                            }
                            else
                            {
                                // The reservation is saved before the past-reservation check. This
                                // means the saved copy is refreshed even when the seat change is
                                // then refused.
                                await reservation.SaveReservationAsync(initializeSeatsMTOResponse.pnr);

                                if (initializeSeatsMTOResponse.pnr.IsPastReservation)
                                {
                                    Resources.YouCantChangeSeatForThePastReservation.ToToast(ToastNotificationType.Error);
                                    return;
                                }


                                // The Sabre cookies returned with this response replace the global
                                // ones. The pushed page continues the same Sabre session.
                                SabreCookieGlobalVariables.SabreCookies = initializeSeatsMTOResponse?.cookieSabreDataRequest?.SabreCookies;
                                // The page receives the whole response along with IsTicketed. The
                                // bar color is read from the "etColor" application resource, and a
                                // missing key throws into the catch below.
                                var page = new PassengerListForChangeSeatMap(initializeSeatsMTOResponse, IsTicketed, true)
                                {
                                    BarBackgroundColor = (Color)Application.Current.Resources["etColor"]
                                };


                                await PageService.GetPageServiceInstance.OnPushAsync(page);
                            }
                        }
                        else /// notification for non successful response
                        {
                            // Reached when the response exists but its StatusAPI is null.
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                    else
                    {
                        // A null response from the service shows this error toast, and no page is
                        // pushed.
                        Resources.FailedToInitalizingFlight.ToToast(ToastNotificationType.Error);
                    }
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
                }
            }
        }

        /// <summary>
        /// This Method Add Bag, InFlight and OneTime add ons
        /// </summary>
        /// <returns></returns>
        public async Task AddAncillaryButton_Clicked()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }

            using (new HUD())
            {
                IMyReservationService myreservationservice = new MyReservationService(new ApiMyReservationService());
                try
                {
                    // Uses the same seat initialization call as ChangeSeatButton_Clicked, but with
                    // MTOType.AddBag.
                    var initializeSeats = await myreservationservice.PostSeatInitialization(Priority.UserInitiated, new InitializeSeatsMTORequest { PNR = PNR, LastName = LastName, MTOType = MTOType.AddBag }, "Bearer OAUTH-TOKEN");


                    if (initializeSeats != null)
                    {

                        if (initializeSeats.StatusAPI != null)
                        {
                            if (!string.Equals(initializeSeats.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage($"{initializeSeats?.MessageAPI} {(initializeSeats.ErrorList?.Count > 0 ? string.Join(",", initializeSeats.ErrorList) : "")}");
                            }
                            else
                            {
                                // As with seat change, the reservation is saved before the
                                // past-reservation check, so it is stored even if adding extras is
                                // refused.
                                await reservation.SaveReservationAsync(initializeSeats.pnr);
                                if (initializeSeats.pnr.IsPastReservation)
                                {
                                    // Shows this toast without the Error notification type that
                                    // the seat path uses.
                                    Resources.YouCantAddAncillaryForThePastReservation.ToToast();
                                    return;
                                }
                                // This adopts the Sabre session cookies from this response for the
                                // ancillary pages that follow.
                                SabreCookieGlobalVariables.SabreCookies = initializeSeats?.cookieSabreDataRequest?.SabreCookies;
                                // The extras of this version are chosen on the ancillary list page.
                                IAncillaryService ancillaryService = new AncillaryService(new ApiAncillaryService());
                                // The ancillary list request carries the cookies stored on the
                                // line above, so the list comes from the session that
                                // initialization returned.
                                var ancillaryResponse = await ancillaryService.GetAncillaryListAsync(Priority.UserInitiated, new AncillaryRequest() { CookieSabreDataRequest = new CookieSabreDataRequest() { SabreCookies = SabreCookieGlobalVariables.SabreCookies }, Flow = Flow.Booking, Storefront = Storefront.Sabre }, "Bearer OAUTH-TOKEN");
                                // The response goes to the page whatever its status or content.
                                // This constructor takes no FlightInfo, unlike the six-argument
                                // call in ChangeSeat.
                                var page = new AncillaryListPage(ancillaryResponse, true, IsTicketed, initializeSeats, PNR);

                                await PageService.GetPageServiceInstance.OnPushAsync(page);
                            }
                        }
                        else /// notification for non successful response
                        {
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                    else
                    {
                        Resources.FailedToInitalizingFlight.ToToast(ToastNotificationType.Error);
                    }
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
                }

            }
        }
        /// <summary>
        /// Passes the "UpdateMeal" key to UpdateMealAndFrequentFlyer.
        /// AddFrequentFlyerNumber_ButtonClicked passes "UpdateFrequentFlyerNumber" to the same
        /// method.
        /// </summary>
        public async void UpdateMealButton_Clicked()
        {
            // This call is not awaited, so the method returns before the update flow finishes.
            UpdateMealAndFrequentFlyer("UpdateMeal");
        }

        /// <summary>
        /// A new booking resets the home page and pops back with a transition, then clears
        /// IsNewBooking. Any other entry removes the meal page and pops just one page. IsNewBooking
        /// is cleared only after the new-booking navigation succeeds.
        /// </summary>
        public async void CloseButton_Clicked()
        {
            try
            {

                // IsNewBooking is reset only inside this branch. If the navigation throws, the
                // flag stays true for the next close.
                if (IsNewBooking)
                {
                    // If GetHomePageInstance is null, the ?. yields a null task and awaiting it
                    // throws. The catch logs this, and IsNewBooking stays true.
                    await AppShell.GetHomePageInstance?.ResetHomePage();
                    await MainNavigation.GetNavInstance().PopAllPopupAsync();
                    // This pop uses an action transition. The other branch uses a plain PopAsync.
                    await MainNavigation.GetNavInstance().PopActionTransitionAsync();
                    IsNewBooking = false;
                }
                else
                {
                    // For an existing booking the meal page is removed first, then all popups, and
                    // only then is a single page popped.
                    await PreOrderMealDependencyService.PreOrderMealDependencyServiceInstance.RemovePreOrderMealPage();
                    await MainNavigation.GetNavInstance().PopAllPopupAsync();
                    await MainNavigation.GetNavInstance().PopAsync();
                }
            }
            catch (Exception ex)
            {

                // Navigation failures in either branch are only logged. The user sees no message.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }

        }

        private bool isNextDay;

        public bool IsNextDay
        {
            get { return isNextDay; }
            set { 
                isNextDay = value;
                SetPropertyChanged(nameof(IsNextDay));
            }
        }

        private bool isTotalTaxVisible;

        /// <summary>
        /// Uses the same plain setter pattern as the other flags in this class.
        /// </summary>
        public bool IsTotalTaxVisible
        {
            get { return isTotalTaxVisible; }
            set
            {
                isTotalTaxVisible = value;
                SetPropertyChanged(nameof(IsTotalTaxVisible));
            }
        }


        /// <summary>
        /// This matches the CloseButton_Clicked navigation, except that IsNewBooking is always
        /// cleared afterwards in both branches; then the held booking is reloaded and its payment
        /// page opened. It has no try/catch, so a navigation failure propagates to the command.
        /// </summary>
        public async Task ContinueToPaymentButton_Clicked()
        {
            if (IsNewBooking)
            {
                // The same null-task case as in CloseButton_Clicked applies here, but without a
                // catch the exception ends the command's task and skips the payment step.
                await AppShell.GetHomePageInstance?.ResetHomePage();
                // Popups are closed through PageService here, while CloseButton_Clicked closes
                // them through MainNavigation.
                await PageService.GetPageServiceInstance.PopAllPopupAsync();

                await MainNavigation.GetNavInstance().PopActionTransitionAsync();
            }
            else
            {
                await PreOrderMealDependencyService.PreOrderMealDependencyServiceInstance.RemovePreOrderMealPage();
                await PageService.GetPageServiceInstance.PopAllPopupAsync();
                await MainNavigation.GetNavInstance().PopAsync();
            }
            // Cleared after either branch. A later close or continue therefore takes the
            // existing-booking path.
            IsNewBooking = false;
            // Runs only after the pop has finished, so the payment flow starts from the page left
            // on top.
            await BackToManageBookingPage();
        }

        public async void AddFrequentFlyerNumber_ButtonClicked()
        {
            // This tap recognizer is created and subscribed but never attached to any view.
            // OnUpdateOption_Tapped therefore does not run from this method.
            TapGestureRecognizer PachedTap = new TapGestureRecognizer();
            PachedTap.Tapped += OnUpdateOption_Tapped;
            // As in UpdateMealButton_Clicked, this call is not awaited, so the handler returns
            // before the update flow finishes.
            UpdateMealAndFrequentFlyer("UpdateFrequentFlyerNumber");

        }


        /// <summary>
        /// This gives tap feedback. It tints the view and scales it to 90% over 50 ms, holds for 50
        /// ms, then restores it over 50 ms, for about 150 ms in total. The source must be a View;
        /// otherwise frame is null.
        /// </summary>
        private async void OnUpdateOption_Tapped(object source, EventArgs arg)
        {
            View frame = source as View;
            TouchEffect.SetColor(frame, Color.WhiteSmoke);

            // Each ScaleTo is awaited, so the shrink, the pause and the restore run one after
            // another rather than at the same time.
            await frame.ScaleTo(0.9, 50, Easing.Linear);
            await Task.Delay(50);
            await frame.ScaleTo(1, 50, Easing.Linear);
        }

        /// <summary>
        /// Backs IsForFlyGate, a flag for the view that nothing else in this class reads.
        /// </summary>
        private bool isForFlyGate;

        public bool IsForFlyGate
        {
            get { return isForFlyGate; }
            set
            {
                isForFlyGate = value;
                SetPropertyChanged(nameof(IsForFlyGate));
            }
        }
    }
}
