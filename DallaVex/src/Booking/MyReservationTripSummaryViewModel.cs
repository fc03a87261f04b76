/*
 * Backs a reservation trip summary screen: it holds the booking's bindable state (passenger and
 * price lists, fare strings, status and feature flags) and wires commands that send the user on to
 * check-in, seat change, ancillaries, upgrades, cancellation, booking change and payment. Each
 * property setter stores its value and raises a change notification, so the bound page refreshes
 * whenever a loader elsewhere in the class assigns it. PNR and LastName must be set before any
 * command runs, because nearly every handler builds its request or its next page from them. The
 * network handlers share one pattern: check connectivity, show a HUD, call a service, compare
 * StatusAPI with an OperationStatus name ignoring case, then push a page or show a message. Some
 * handlers also write static globals (Sabre cookies, pre-order meal state, the bid flag) that the
 * pages they open read later.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.Connectivity;
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;
using Xamarin.Forms;
using Fusillade;
using DallaVex.Booking.UI.Pages.CancelAndRefund;
using System.Collections.Generic;
using Xamarin.Essentials;
using DallaVex.Booking.UI.Pages;
using System.Net.Http;
using Newtonsoft.Json;
using DallaVex.CheckIn;
using Akavache;

namespace DallaVex.Booking
{
    public partial class MyReservationTripSummaryViewModel : BaseViewModel
    {
        // PNR Status
        PNRStatus _pnrStatus;

        /// <summary>
        /// The setter raises a notification on every assignment, even when the value has not
        /// changed.
        /// </summary>
        public CheckInUpgrade.CheckInType CheckInType
        {
            get
            {
                return checkinType;
            }

            set
            {
                checkinType = value;
                SetPropertyChanged(nameof(CheckInType));
            }
        }

        /// <summary>
        /// The handlers below build their requests from PNR, not from this value, so setting only
        /// this property does not change what they send.
        /// </summary>
        public string BookingReferenceNo
        {
            get
            {
                return bookingReferenceNo;
            }

            set
            {
                bookingReferenceNo = value;
                SetPropertyChanged(nameof(BookingReferenceNo));
            }
        }

        /// <summary>
        /// The setter has no equality check, so assigning the same name still makes the view
        /// refresh.
        /// </summary>
        public string FirstName
        {
            get
            {
                return firstName;
            }

            set
            {
                firstName = value;
                SetPropertyChanged(nameof(FirstName));
            }
        }

        /// <summary>
        /// The upgrade, check-in, seat initialization and cancel flows send this value as the
        /// passenger's last name, so it must be filled before those commands fire.
        /// </summary>
        public string LastName
        {
            get
            {
                return lastName;
            }

            set
            {
                lastName = value;
                SetPropertyChanged(nameof(LastName));
            }
        }

        public string PassengerType
        {
            get
            {
                return passType;
            }

            set
            {
                passType = value;
                SetPropertyChanged(nameof(PassengerType));
            }
        }

        /// <summary>
        /// This private property backs PassengersList; assigning it directly raises no change
        /// notification.
        /// </summary>
        ObservableCollection<PassList> passengersList { get; set; }

        /// <summary>
        /// ContinueToPaymentButton_Clicked copies this collection into a list of IPassenger, so it
        /// must be assigned before payment starts. Replacing the collection raises this
        /// notification, while changing its items raises only the collection's own change events.
        /// </summary>
        public ObservableCollection<PassList> PassengersList
        {
            get
            {
                return passengersList;
            }

            set
            {
                passengersList = value;
                SetPropertyChanged(nameof(PassengersList));
            }
        }

        /// <summary>
        /// Backs BookingPriceBreakDownList, and assigning it directly skips the change
        /// notification.
        /// </summary>
        ObservableCollection<BookingBreakDownPNR> bookingPnrList { get; set; }

        /// <summary>
        /// Replacing the whole list through this setter is what makes the view rebind.
        /// </summary>
        public ObservableCollection<BookingBreakDownPNR> BookingPriceBreakDownList
        {
            get
            {
                return bookingPnrList;
            }

            set
            {
                bookingPnrList = value;
                SetPropertyChanged(nameof(BookingPriceBreakDownList));
            }
        }

        /// <summary>
        /// The passenger counts are plain integers with no range check, so a negative value is
        /// stored as given.
        /// </summary>
        public int NumberofAdult
        {
            get
            {
                return numberofAdult;
            }

            set
            {
                numberofAdult = value;
                SetPropertyChanged(nameof(NumberofAdult));
            }
        }

        public int NumberofChild
        {
            get
            {
                return numberofChild;
            }

            set
            {
                numberofChild = value;
                SetPropertyChanged(nameof(NumberofChild));
            }
        }

        public int NumberofInfant
        {
            get
            {
                return numberofInfant;
            }

            set
            {
                numberofInfant = value;
                SetPropertyChanged(nameof(NumberofInfant));
            }
        }

        /// <summary>
        /// Uses the ref overload of SetPropertyChanged, which both stores the value and raises the
        /// notification.
        /// </summary>
        public string TotalTax
        {
            get { return totalTax; }
            set { SetPropertyChanged(ref totalTax, value); }
        }

        /// <summary>
        /// A status flag the view binds to. Nothing in the handlers below reads it, so it only
        /// controls what the screen shows.
        /// </summary>
        public bool IsReadyToCheckIn
        {
            get
            {
                return isReadyToCheckIn;
            }

            set
            {
                isReadyToCheckIn = value;

                SetPropertyChanged(nameof(IsReadyToCheckIn));
            }
        }

        public bool IsEligibleToUpgrade
        {
            get
            {
                return isEligibleToUpgrade;
            }

            set
            {
                isEligibleToUpgrade = value;

                SetPropertyChanged(nameof(IsEligibleToUpgrade));
            }
        }
        /// <summary>
        /// The backing field isUpgradeAllowed is public, so code that writes the field directly
        /// skips this notification.
        /// </summary>
        public bool IsUpgradeAllowed
        {
            get
            {
                return isUpgradeAllowed;
            }

            set
            {
                isUpgradeAllowed = value;

                SetPropertyChanged(nameof(IsUpgradeAllowed));
            }
        }
        /// <summary>
        /// The exchange, refund, seat and ancillary flags below share one shape: assign, then
        /// notify. Their values come from whoever loads the reservation.
        /// </summary>
        public bool IsExchangeEnabled
        {
            get
            {
                return isExchangeEnabled;

            }
            set
            {
                isExchangeEnabled = value;
                SetPropertyChanged(nameof(IsExchangeEnabled));

            }
        }

        public bool IsRefundEnabled
        {
            get
            {
                return isRefundEnabled;

            }
            set
            {
                isRefundEnabled = value;
                SetPropertyChanged(nameof(IsRefundEnabled));

            }
        }
        public bool IsSeatSelectEnabled
        {
            get
            {
                return isSeatSelectEnabled;

            }
            set
            {
                isSeatSelectEnabled = value;
                SetPropertyChanged(nameof(IsSeatSelectEnabled));

            }
        }

        /// <summary>
        /// Marks how the screen was reached; the handlers in this class do not branch on it.
        /// </summary>
        public bool IsFromMYB
        {
            get
            {
                return isFromMYB;

            }
            set
            {
                isFromMYB = value;
                SetPropertyChanged(nameof(IsFromMYB));

            }
        }
        public bool IsAddModifySeatEnabled
        {
            get
            {
                return isAddModifySeatEnabled;

            }
            set
            {
                isAddModifySeatEnabled = value;
                SetPropertyChanged(nameof(IsAddModifySeatEnabled));

            }
        }
        public bool IsAddModifyAncillaryEnabled
        {
            get
            {
                return isAddModifyAncillaryEnabled;

            }
            set
            {
                isAddModifyAncillaryEnabled = value;
                SetPropertyChanged(nameof(IsAddModifyAncillaryEnabled));

            }
        }
        /// <summary>
        /// A plain auto-property with no change notification. UpgradeFlightButton_Clicked first
        /// sets it to an empty instance and then to the service result, so a failed call leaves the
        /// empty instance rather than an earlier offer.
        /// </summary>
        public GetUpgradeOfferResponse GetUpgradeOfferResponse { get; set; }
        public string TotalDuration
        {
            get
            {
                return totalDuration;
            }
            set
            {
                totalDuration = value;
                SetPropertyChanged(nameof(TotalDuration));
            }
        }

        public ObservableCollection<PassengerItineraryDoc> PassengersDetails
        {
            get { return passengersDetails; }
            set
            {
                SetPropertyChanged(ref passengersDetails, value);
            }
        }

        public ObservableCollection<PassengerItineraryDoc> PassengerItineraryDocs
        {
            get { return passengerItineraryDocs; }
            set
            {
                SetPropertyChanged(ref passengerItineraryDocs, value);
            }
        }


        /// <summary>
        /// Holds the ticketing status as display text. It is kept apart from IsTicketed, which
        /// drives the handlers.
        /// </summary>
        public string ReservationTicketingStatus
        {
            get
            {
                return _reservationTicketingStatus;
            }

            set
            {
                _reservationTicketingStatus = value;
                SetPropertyChanged(nameof(ReservationTicketingStatus));
            }
        }
        /// <summary>
        /// A plain auto-property with no notification, so bindings will not refresh when it is set.
        /// </summary>
        public string PaxLastName { get; set; }
        public bool IsRoundTrip
        {
            get { return isRoundTrip; }
            set
            {
                isRoundTrip = value;
                SetPropertyChanged(nameof(IsRoundTrip));
            }
        }
        /// <summary>
        /// Backed by _isHoldOn, whose initializer makes a new instance report true until a caller
        /// clears it.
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
        /// <summary>
        /// The whole reservation object; ShowTicketNumbersButton_Clicked hands it unchanged to the
        /// ticket number page.
        /// </summary>
        public MyReservation MyReservation
        {
            get { return _myReservation; }
            set
            {
                _myReservation = value;
                SetPropertyChanged(nameof(MyReservation));
            }
        }
        /// <summary>
        /// The submit button's caption and visibility are separate properties, so a caller sets
        /// both to change how the button appears.
        /// </summary>
        public string SubmitButtonText
        {
            get
            {
                return _submitButtonText;
            }

            set
            {
                _submitButtonText = value;

                SetPropertyChanged(nameof(SubmitButtonText));
            }
        }
        public bool IsSubmitButtonVisible
        {
            get
            {
                return _isSubmitButtonVisible;
            }

            set
            {
                _isSubmitButtonVisible = value;

                SetPropertyChanged(nameof(IsSubmitButtonVisible));
            }
        }
        /// <summary>
        /// The setter notifies only PnrStatus; flags such as IsHoldOn that depend on the status
        /// must be set separately.
        /// </summary>
        public PNRStatus PnrStatus
        {
            get
            {
                return _pnrStatus;

            }
            set
            {
                _pnrStatus = value;

                SetPropertyChanged(nameof(PnrStatus));

            }
        }
        /// <summary>
        /// Gates ShowTicketNumbersButton_Clicked and is passed to the seat map page and the payment
        /// view model, so it must hold the real ticketing state before those commands run.
        /// </summary>
        public bool IsTicketed
        {
            get
            {
                return _isTicketed;

            }
            set
            {
                SetPropertyChanged(ref _isTicketed, value);

            }
        }
        /// <summary>
        /// The record locator that every service request and navigation target in this class is
        /// built from.
        /// </summary>
        public string PNR
        {
            get
            {
                return _pnr;
            }
            set
            {
                SetPropertyChanged(ref _pnr, value);
            }
        }

        /// <summary>
        /// Reads and writes the _pricePerPassenger field, so that field name and this property name
        /// refer to the same value.
        /// </summary>
        public string TotalBaseFare
        {
            get { return _pricePerPassenger; }
            set
            {
                SetPropertyChanged(ref _pricePerPassenger, value);
            }
        }

        /// <summary>
        /// Price amounts and their currencies are kept as separate strings; the view combines each
        /// pair, and none of them is parsed here.
        /// </summary>
        public string TaxFeesAndCharger
        {
            get
            {
                return _taxFeesAndCharger;
            }
            set
            {
                SetPropertyChanged(ref _taxFeesAndCharger, value);

            }
        }

        public string TotalPrice
        {
            get
            {
                return _totalPrice;
            }
            set
            {
                SetPropertyChanged(ref _totalPrice, value);

            }
        }

        public string TotalBaseFareCurrency
        {
            get { return _pricePerPassengerCurrency; }
            set
            {
                SetPropertyChanged(ref _pricePerPassengerCurrency, value);

            }
        }

        public string TaxFeesAndChargerCurrency
        {
            get { return _taxFeesAndChargerCurrency; }
            set
            {
                SetPropertyChanged(ref _taxFeesAndChargerCurrency, value);

            }
        }

        public string TotalPriceCurrency
        {
            get { return _totalPriceCurrency; }
            set
            {
                SetPropertyChanged(ref _totalPriceCurrency, value);

            }
        }

        /// <summary>
        /// A plain auto-property with no notification; the handlers below do not read it.
        /// </summary>
        public string TripType { get; set; }

        /// <summary>
        /// The ancillary and seat totals are display strings stored through the ref overload.
        /// </summary>
        public string TotalAncillaryPrice
        {
            get
            {
                return totalAncillaryPrice;
            }
            set
            {
                SetPropertyChanged(ref totalAncillaryPrice, value);

            }
        }
        public string TotalSeatPrice
        {
            get
            {
                return totalSeatPrice;
            }
            set
            {
                SetPropertyChanged(ref totalSeatPrice, value);

            }
        }

        /// <summary>
        /// The setter assigns the field and then notifies by name, the same pattern as the non-ref
        /// properties.
        /// </summary>
        public ObservableCollection<PassengerTicketNumberList> PassengerTicketList
        {
            get { return passengerTicketList; }
            set
            {
                passengerTicketList = value;
                SetPropertyChanged(nameof(PassengerTicketList));
            }
        }
        /// <summary>
        /// ContinueToPaymentButton_Clicked maps each segment to its OriginalItineraryObject to
        /// build the payment itinerary, so every segment needs that object set.
        /// </summary>
        public ObservableCollection<TripSummerySegment> TripSummerySegmentList
        {
            get
            {
                return _tripSummerySegment;
            }
            set
            {
                SetPropertyChanged(ref _tripSummerySegment, value);
            }

        }

        /// <summary>
        /// The constructor sets this to an empty collection, so the view binds to a list that is
        /// not null before any breakdown loads.
        /// </summary>
        public ObservableCollection<FareBreakDown> TotalFareBreakDown
        {
            get { return totalFareBreakDown; }
            set
            {
                totalFareBreakDown = value;
                SetPropertyChanged(nameof(TotalFareBreakDown));


            }
        }

        /// <summary>
        /// Public field backing the height property; writing to it directly skips the change
        /// notification the bound list relies on.
        /// </summary>
        public int tripSummerySegmentListHeight;
        /// <summary>
        /// The page reads this height to size the segment list, so it should be updated whenever
        /// the segment count changes.
        /// </summary>
        public int TripSummerySegmentListHeight
        {
            get { return tripSummerySegmentListHeight; }
            set
            {
                tripSummerySegmentListHeight = value;
                SetPropertyChanged(nameof(TripSummerySegmentListHeight));
            }
        }

        /// <summary>
        /// A public field with no notification; changes to it are not seen by bindings.
        /// </summary>
        public TripSummerySegment TripSummerySegment;

        /// <summary>
        /// Created in the constructor. It is public, so other code can use or replace the
        /// formatter.
        /// </summary>
        public EthiopianCalendarFormatter etCalenar;
        /// <summary>
        /// Two-way selection of a segment in the list; the ref overload stores the value and
        /// notifies.
        /// </summary>
        public TripSummerySegment SelectedTripSummery
        {
            get
            {
                return _selectedTripSummery;
            }
            set
            {
                SetPropertyChanged(ref _selectedTripSummery, value);
            }

        }

        /// <summary>
        /// A public field that backs the height property, so writing it directly skips the
        /// notification, the same as tripSummerySegmentListHeight.
        /// </summary>
        public int passengerDetailsListViewHeight;
        public int PassengerDetailsListViewHeight
        {
            get { return passengerDetailsListViewHeight; }
            set
            {
                passengerDetailsListViewHeight = value;
                SetPropertyChanged(nameof(PassengerDetailsListViewHeight));
            }
        }

        /// <summary>
        /// Seat block, select seat and change seat visibility are independent flags, and each one
        /// is set separately.
        /// </summary>
        public bool IsSeatBlockEnabled
        {
            get
            {
                return isSeatBlockEnabled;
            }
            set
            {
                isSeatBlockEnabled = value;
                SetPropertyChanged(nameof(IsSeatBlockEnabled));
            }
        }
        public bool IsSelectSeatVisible
        {
            get
            {
                return isSelectSeatVisible;
            }
            set
            {
                isSelectSeatVisible = value;
                SetPropertyChanged(nameof(IsSelectSeatVisible));
            }
        }
        public bool IsChangeSeatEnabled
        {
            get
            {
                return isChangeSeatEnabled;
            }
            set
            {
                isChangeSeatEnabled = value;
                SetPropertyChanged(nameof(IsChangeSeatEnabled));
            }
        }

        private GetPNRBNPLResponse _getPNRBNPLResponse;

        /// <summary>
        /// The BNPL lookup result. ContinueToPaymentButton_Clicked reads its Data for the session
        /// and PNR root, and a null value sends the payment page defaults instead.
        /// </summary>
        public GetPNRBNPLResponse getPNRBNPLResponse
        {
            get
            {
                return _getPNRBNPLResponse;
            }
            set
            {
                _getPNRBNPLResponse = value;

                SetPropertyChanged(nameof(getPNRBNPLResponse));
            }
        }


        /// <summary>
        /// Most commands have private setters and are assigned once in the constructor.
        /// CancelFlightButtonClicked, UpgradeFlightClicked and BidToUpgradeButtontClicked have
        /// public setters, so other code can replace them.
        /// </summary>
        public ICommand SeatBlockButtonClicked { private set; get; }
        public ICommand CheckInButtonClicked { private set; get; }

        public ICommand ChangeSeatButtonClicked { private set; get; }
        public ICommand ChangeBookingButtonClicked { private set; get; }
        public ICommand CancelFlightButtonClicked { set; get; }
        public ICommand ContinueToPaymentButtonClicked { private set; get; }
        public ICommand ChangePassengerDetailsButtonClicked { private set; get; }
        public ICommand CloseButtonClicked { private set; get; }
        public ICommand ShowTicketNumbersButtonClicked { private set; get; }
        public ICommand TripTotalCostCommand { private set; get; }
        public ICommand AddAncillaryCommand { private set; get; }
        public ICommand PreOrderMealCommand { private set; get; }
        public ICommand UpgradeFlightClicked { set; get; }

        /// <summary>
        /// A new PlusGradeService is created for every view model instance unless a caller replaces
        /// this public field.
        /// </summary>
        public IPlusGradeService getPlusGrade = new PlusGradeService(new APIPlusGradeService());
        /// <summary>
        /// Bound to BidToUpgradeFlightButtontClickedAsync in the constructor.
        /// </summary>
        public ICommand BidToUpgradeButtontClicked { set; get; }
        /// <summary>
        /// filterService and checkInService are both CheckInService instances, but they are built
        /// over different API services. The PNR lookup in CheckInButton_Clicked goes through
        /// filterService.
        /// </summary>
        readonly ICheckInService filterService;
        readonly ICheckInService checkInService;
        DallaVex.CheckInUpgrade.CheckInType checkinType;
        IPreOrderMealService PreOrderMealService;
        readonly IApiPreOrderMealService apiPreOrderMealService;
        string bookingReferenceNo;
        ISeatBlockService seatBlockService;
        /// <summary>
        /// ChangeSeatButton_Clicked and AddAncillaryButton_Clicked declare a local variable with
        /// this name, which hides this field inside those methods.
        /// </summary>
        MyReservationService myReservationService;
        int numberofAdult;
        int numberofChild;
        int numberofInfant;
        string totalTax;
        string adultLabel;
        string childLabel;
        string infantLabel;
        string firstName;
        string lastName;
        string passType;
        bool isReadyToCheckIn;
        bool isEligibleToUpgrade;
        /// <summary>
        /// This field is public, unlike the other flag fields, so it can be written without raising
        /// IsUpgradeAllowed's notification.
        /// </summary>
        public bool isUpgradeAllowed;
        bool isExchangeEnabled;
        bool isRefundEnabled;
        bool isSeatSelectEnabled;
        bool isFromMYB;
        bool isAddModifySeatEnabled;
        bool isAddModifyAncillaryEnabled;
        MyReservation _myReservation;
        /// <summary>
        /// The injected reservation dependency; it is kept apart from _myReservation, which holds
        /// the MyReservation value the view binds to.
        /// </summary>
        readonly IMyReservation myReservation;
        readonly IItinerary itinerary;
        readonly IBookingPrice bookingPrice;
        readonly IAirportService _iAirportService;
        readonly IPNRStatusService pNRStatusService;
        string _reservationTicketingStatus;
        string _submitButtonText;
        bool _isSubmitButtonVisible;
        string _pricePerPassenger;
        string _pricePerPassengerCurrency;
        string _taxFeesAndCharger;
        string _taxFeesAndChargerCurrency;
        string _totalPrice;
        string _totalPriceCurrency;
        string _pnr;
        bool _isTicketed;
        /// <summary>
        /// The hold flag starts true, so the booking is treated as on hold until a loaded status
        /// clears it.
        /// </summary>
        bool _isHoldOn = true;
        bool isRoundTrip;
        string totalAncillaryPrice;
        string totalSeatPrice;
        string totalDuration;
        ObservableCollection<PassengerItineraryDoc> passengersDetails;
        ObservableCollection<PassengerItineraryDoc> passengerItineraryDocs;
        ObservableCollection<TripSummerySegment> _tripSummerySegment;
        ObservableCollection<PassengerTicketNumberList> passengerTicketList;
        ObservableCollection<FareBreakDown> totalFareBreakDown;
        TripSummerySegment _selectedTripSummery;
        bool isSeatBlockEnabled;
        bool isSelectSeatVisible;
        /// <summary>
        /// Seat change starts enabled and stays so unless the status logic turns it off.
        /// </summary>
        bool isChangeSeatEnabled = true;

        /// <summary>
        /// The parameterless constructor passes nulls so that each dependency falls back to its
        /// default implementation.
        /// </summary>
        public MyReservationTripSummaryViewModel() : this(null, null, null, null, null)
        {
        }
        /// <summary>
        /// The commands are created first and the dependencies after them, so a dependency
        /// constructor that throws leaves the object half built.
        /// </summary>
        public MyReservationTripSummaryViewModel(IMyReservation _myReservation, IItinerary _itinerary, IBookingPrice _bookingPrice
            , IAirportService iAirportService, IPNRStatusService _pNRStatusService)
        {
            // Command runs each async lambda without awaiting it, so the view never waits for the
            // handler to finish, and a second tap can start another run.
            ShowTicketNumbersButtonClicked = new Command(async () => await ShowTicketNumbersButton_Clicked());
            CloseButtonClicked = new Command(async () => await CloseButton_Clicked());
            ContinueToPaymentButtonClicked = new Command(async () => await GotoSelectPaymentType());
            ChangeSeatButtonClicked = new Command(async () => await ChangeSeatButton_Clicked());
            ChangeBookingButtonClicked = new Command(async () => await ChangeBookingButton_Clicked());
            CancelFlightButtonClicked = new Command(async () => await CancelFlightButton_Clicked());
            ChangePassengerDetailsButtonClicked = new Command(async () => await ChangePassengerDetailsButton_Clicked());
            TripTotalCostCommand = new Command(async () => await TripTotalCost_Tapped());
            AddAncillaryCommand = new Command(async () => await AddAncillaryButton_Clicked());
            // This lambda is synchronous because UpgradeFlightButton_Clicked returns void and
            // cannot be awaited.
            UpgradeFlightClicked = new Command(() => UpgradeFlightButton_Clicked());
            BidToUpgradeButtontClicked = new Command(async () => await BidToUpgradeFlightButtontClickedAsync());
            TotalFareBreakDown = new ObservableCollection<FareBreakDown>();
            // Each injected dependency falls back to a default concrete service when null, which
            // lets tests replace any of them.
            this.myReservation = _myReservation ?? new MyReservation();
            this.itinerary = _itinerary ?? new MyReservationItinerary();
            this.bookingPrice = _bookingPrice ?? new MyReservationTotalBookingPrice();
            this._iAirportService = iAirportService ?? new AirportService(new ApiService(DallaVex.Shared.Keys.MicroServiceUrl));
            this.pNRStatusService = _pNRStatusService ?? new PNRStatusService(new ApiPNRStatusService());
            // Unlike the injected dependencies, these services are always created here and cannot
            // be replaced through the constructor.
            myReservationService = new MyReservationService(new ApiMyReservationService());
            filterService = new CheckInService(new ApiPnrFilterService(DallaVex.Shared.Keys.MicroServiceUrl));
            // The check-in command is bound to ContinueCheckInBtn_OnClicked, not to
            // CheckInButton_Clicked.
            CheckInButtonClicked = new Command(async () => await ContinueCheckInBtn_OnClicked());
            SeatBlockButtonClicked = new Command(async () => await SeatBlockButton_Clicked());
            checkInService = new CheckInService(new ApiCheckInService());
            etCalenar = new EthiopianCalendarFormatter();
            apiPreOrderMealService = new ApiPreOrderMealService();
            // PreOrderMealService and apiPreOrderMealService share one API service instance.
            PreOrderMealService = new PreOrderMealService(apiPreOrderMealService);
            PreOrderMealCommand = new Command(async () => await PreOrderMealButton_Clicked());
            // The meal service is built twice from the same API service, and the second instance
            // replaces the first.
            PreOrderMealService = new PreOrderMealService(apiPreOrderMealService);
            // The global pre-order meal state is reset every time this view model is constructed,
            // so earlier meal eligibility and saved requests are cleared whenever the screen
            // opens.
            PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse = new MealResponse();
            PreOrderMealGlobalVariables.GetGlobalVariables.PreOrderRequestSave = new PreOrderRequest();
        }

        /// <summary>
        /// This handler is async void, so exceptions only reach the catch block inside it; nothing
        /// awaits it, and the command can fire again while a request is still pending.
        /// </summary>
        private async void UpgradeFlightButton_Clicked()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                // The HUD is disposed when the block exits, including on the early return after
                // navigation, so the busy indicator is always cleared.
                using (new HUD())
                {
                    // Clearing the response before the call means a thrown exception leaves an
                    // empty response, not the previous offers.
                    GetUpgradeOfferResponse = new GetUpgradeOfferResponse();

                    FlightUpgradeRequest request = new FlightUpgradeRequest();
                    // The offer request is keyed only by PNR and LastName, so both must be set
                    // before the command runs.
                    request.PNR = PNR;
                    request.LastName = LastName;

                    IFlatFreeUpgradeService flatFreeUpgradeService = new FlatFreeUpgradeService(new ApiFlatFreeUpgradeService(Keys.MicroServiceUrl));
                    // The await runs inside the HUD block, so the busy indicator stays up until
                    // the service returns or throws.
                    GetUpgradeOfferResponse responseValue = await flatFreeUpgradeService.GetPNRDetailAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                    GetUpgradeOfferResponse = responseValue;

                    // A null response, a null StatusAPI, and a successful status with no offers
                    // all end in NullValueMessage.
                    if (GetUpgradeOfferResponse != null)
                    {
                        if (GetUpgradeOfferResponse.StatusAPI != null)
                        {
                            // Only a status equal to the ClientDownload name, ignoring case,
                            // counts as success; any other status shows the server message,
                            // falling back to the API message and then a generic error.
                            if (string.Equals(GetUpgradeOfferResponse.StatusAPI, Enum.GetName(
                            typeof(OperationStatus), OperationStatus.ClientDownload
                            ), StringComparison.OrdinalIgnoreCase))
                            {
                                if (GetUpgradeOfferResponse != null)
                                {
                                    if (GetUpgradeOfferResponse?.upgradeOffers != null)
                                    {
                                        // An offer list that is null or empty is treated the same
                                        // as a missing response and shows the null-value message
                                        // instead of opening the offer list page.
                                        if (GetUpgradeOfferResponse?.upgradeOffers.Count > 0)
                                        {
                                            // The page receives the whole response, and the return
                                            // skips the null-value message below.
                                            await PageService.GetPageServiceInstance.OnPushAsync(new FlatFreeUpgradeListPage(GetUpgradeOfferResponse));
                                            return;
                                        }
                                    }
                                }

                                // Reached when the status matches but upgradeOffers is null or has
                                // zero entries.
                                AppUserFreindlyMessage.NullValueMessage();
                            }
                            else
                            {
                                // If Message is null and MessageAPI holds "Not eligible", the user
                                // sees "Not eligible"; if both are null, the generic resource text
                                // is shown.
                                AppUserFreindlyMessage.StatusNotOkMessage(GetUpgradeOfferResponse.Message ?? GetUpgradeOfferResponse.MessageAPI ?? Resources.ErrorHasOccuredPleaseTryAgain);
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not shown, so a failed upgrade lookup ends silently
                // for the user once the HUD closes.
                Utility.ErrorLog(ex, this.GetType().FullName, this.GetType().Name);
            }
        }
        /// <summary>
        /// This handler only sets a flag and pushes a page, so it has no connectivity check and no
        /// HUD.
        /// </summary>
        async Task BidToUpgradeFlightButtontClickedAsync()
        {
            // The flag is global and is set before the page is pushed, so the bid page can read it
            // as it is built; nothing here resets it afterwards.
            DiscountOfferGlobalVariables.GetGlobalVariables.IsFromBid = true;
            await PageService.GetPageServiceInstance.OnPushAsync(new PlusGradePage());
        }
        public async Task PreOrderMealButton_Clicked()
        {
            // The passenger list for pre-order meal is PreOrderEligiblePaxPage, opened by PreOrderMeal once the menu is fetched.
            await PreOrderMeal();
        }

        /// <summary>
        /// The connectivity check comes before the HUD is shown, so an offline tap never displays
        /// the busy indicator.
        /// </summary>
        async Task CheckInButton_Clicked()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            using (new HUD())
            {
                try
                {
                    // The lookup is keyed by PNR and LastName, and its result is passed whole to
                    // the passenger list page.
                    ServiceResult<PNRlookupResponse> pnrlookupResponse = await filterService.SyabreDataSignIn(PNR, LastName);
                    if (pnrlookupResponse != null)
                    {
                        // The cookies from the lookup go into a static field before the passenger
                        // list page opens, and later check-in calls read them from there. A
                        // ServiceResult that is not null but holds a null Response throws on this
                        // line and is only logged.
                        SabreCookieGlobalVariables.CheckInConversationCookies = pnrlookupResponse.Response.checkInSabreDataRequest?.SabreCookies;
                        // The return makes the HUD close after navigation, so the loading
                        // indicator does not cover the new page.
                        await PageService.GetPageServiceInstance.OnPushAsync(new DallaVex.CheckInUpgrade.CheckInPassengerListPage(pnrlookupResponse.Response, LastName));
                        return;
                    }
                    else
                    {
                        // A null lookup result gets a toast rather than the null-value alert used
                        // by the other handlers.
                        Extensions.ToToast(Resources.FailedToInitalizingFlight, ToastNotificationType.Error);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is caught inside the HUD block, so the indicator still closes
                    // before the error is logged.
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                }
            }

        }

        /// <summary>
        /// A public helper that opens the same passenger list page as CheckInButton_Clicked for a
        /// lookup result the caller already has, with a white bar added. It makes no network call
        /// and no connectivity check.
        /// </summary>
        public async Task CheckInPassengerListPage(PNRlookupResponse pNRLookupRS)
        {
            DallaVex.CheckInUpgrade.CheckInPassengerListPage checkInPassengerListPage = new DallaVex.CheckInUpgrade.CheckInPassengerListPage(pNRLookupRS, LastName);
            checkInPassengerListPage.BarBackgroundColor = Color.White;
            await PageService.GetPageServiceInstance.OnPushAsync(checkInPassengerListPage);
        }

        /// <summary>
        /// This runs the same seat initialization as ChangeSeatButton_Clicked but skips the
        /// past-reservation check, and it opens the seat map page through the two-argument
        /// constructor.
        /// </summary>
        async Task AddAncillaryButton_Clicked()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            using (new HUD())
            {
                // A new reservation service is built on every tap rather than reusing the field.
                IMyReservationService myReservationService = new MyReservationService(new ApiMyReservationService());
                try
                {
                    InitializeSeatsMTORequest InitializeSeatsMTORequest = new InitializeSeatsMTORequest();
                    InitializeSeatsMTORequest.PNR = PNR;
                    InitializeSeatsMTORequest.LastName = LastName;
                    // Seat initialization uses the same PNR and LastName request as the seat
                    // change flow, and its response is passed to the seat map page.
                    InitializeSeatsMTOResponse seatInitialize = await myReservationService.PostSeatInitialization(Priority.UserInitiated, InitializeSeatsMTORequest, "Bearer OAUTH-TOKEN");
                    if (seatInitialize != null)
                    {
                        if (seatInitialize.StatusAPI != null)
                        {
                            // The comparison ignores case, so a StatusAPI of "ok" or "OK" both
                            // count as success when the OK name is "OK".
                            if (string.Equals(seatInitialize.StatusAPI, Enum.GetName(
                           typeof(OperationStatus), OperationStatus.OK
                            ), StringComparison.OrdinalIgnoreCase))
                            {
                                // The Sabre cookies from the seat initialization are kept globally
                                // for the seat map calls that follow and replace any earlier
                                // value; null-conditional access means a missing cookie block
                                // stores null.
                                SabreCookieGlobalVariables.SabreCookies = seatInitialize?.cookieSabreDataRequest?.SabreCookies;
                                string data = JsonConvert.SerializeObject(seatInitialize);

                                // IsTicketed goes to the page with the response, so the page knows
                                // whether the booking is already ticketed.
                                PassengerListForChangeSeatMap passengerListForChangeSeatMap = new PassengerListForChangeSeatMap(seatInitialize, IsTicketed);
                                passengerListForChangeSeatMap.BarBackgroundColor = Color.White;
                                await PageService.GetPageServiceInstance.OnPushAsync(passengerListForChangeSeatMap);
                            }
                            else
                            {
                                // ErrorList entries are joined with commas after the API message;
                                // an empty or null list adds nothing, which leaves a trailing
                                // space.
                                AppUserFreindlyMessage.StatusNotOkMessage($"{seatInitialize?.MessageAPI} {(seatInitialize.ErrorList?.Count > 0 ? string.Join(",", seatInitialize.ErrorList) : "")}");
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.NullValueMessage();
                        }

                    }
                    else
                    {
                        // A null response gets the same flight initialization toast as a failed
                        // check-in lookup.
                        Extensions.ToToast(Resources.FailedToInitalizingFlight, ToastNotificationType.Error);
                    }
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                }
            }
        }

        /// <summary>
        /// Ticket numbers exist only once the booking is ticketed, so the tap does nothing
        /// otherwise.
        /// </summary>
        async Task ShowTicketNumbersButton_Clicked()
        {
            // A booking that is not ticketed returns at once and pushes no page.
            if (IsTicketed)
                await PageService.GetPageServiceInstance.OnPushAsync(new ShowTicketNumbersPage(MyReservation));
        }

        async Task CloseButton_Clicked()
        {
            // The alert passes a null title; only an explicit Yes pops back to the root page and
            // drops the whole reservation flow.
            bool answer = await PageService.GetPageServiceInstance.OnDisplayAlertAsync
            (
            Resources.AreYouSureYouWantToCancelThis,
            null,
            Resources.Yes,
            Resources.No
            );

            // A false answer returns without navigation, so the trip summary page stays on the
            // stack.
            if (!answer)
                return;

            await PageService.GetPageServiceInstance.OnPopToRoot();
        }

        /// <summary>
        /// Without BNPL session data the payment page gets an empty Session and a null root, so the
        /// commission is passed as null.
        /// </summary>
        public async Task ContinueToPaymentButton_Clicked()
        {
            // Both start as defaults that the BNPL data may overwrite; the empty Session is what
            // the payment page gets when there is no session data.
            PNRRoot pNRRoot=null;
            Session session = new Session();

            // For example, when getPNRBNPLResponse is null, or its Data is null, session stays
            // empty, pNRRoot stays null and the commission argument is null.
            var PnrSessionData = getPNRBNPLResponse;
            if (PnrSessionData?.Data != null)
            {
                pNRRoot = PnrSessionData.Data.RootObject;
                session = PnrSessionData.Data.sessionData;
            }

            // TripSummerySegmentList and PassengersList must already be loaded, since a null
            // collection throws here and this method has no catch.
            Balance2PayViewModel balance2PayViewModel = new Balance2PayViewModel(session, null, TripSummerySegmentList.Select(x => x.OriginalItineraryObject).ToList(), PassengersList.ToList<IPassenger>(), BankSearchType.BALANCETOPAY, IsTicketed, false, false, false, null, null, pNRRoot?.commission, false);
            // The record locator is the trip's PNR (PnrStatus here is the PNRStatus enum, which holds none).
            balance2PayViewModel.PnrRecordLocator = PNR;
            // The page is opened in balance-to-pay mode, matching the search type given to the
            // view model.
            await PageService.GetPageServiceInstance.OnPushAsync(new Balance2PayPage(balance2PayViewModel, BankSearchType.BALANCETOPAY, false));
        }
        public async Task ChangeBookingButton_Clicked()
        {
            // The change flow uses PaxLastName, while the other actions use LastName, so both must
            // be filled for the change page to find the booking.
            await PageService.GetPageServiceInstance.OnPushAsync(new FlightBookingPage(PNR, PaxLastName) { BarBackgroundColor = Color.White });
        }
        /// <summary>
        /// Pushes the cancel and refund summary with no connectivity check or HUD; the page does
        /// its own loading from PNR and LastName.
        /// </summary>
        public async Task CancelFlightButton_Clicked()
        {
            CancelAndRefundTransactionSummaryPage cancelAndRefundTransactionSummaryPage = new CancelAndRefundTransactionSummaryPage(PNR, LastName, "Bearer OAUTH-TOKEN");
            cancelAndRefundTransactionSummaryPage.BarBackgroundColor = Color.White;
            await PageService.GetPageServiceInstance.OnPushAsync(cancelAndRefundTransactionSummaryPage);
        }

        public async Task ChangeSeatButton_Clicked()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            using (new HUD())
            {
                // A new service is created per tap, as in AddAncillaryButton_Clicked.
                IMyReservationService myReservationService = new MyReservationService(new ApiMyReservationService());
                try
                {
                    InitializeSeatsMTORequest InitializeSeatsMTORequest = new InitializeSeatsMTORequest();
                    InitializeSeatsMTORequest.PNR = PNR;
                    InitializeSeatsMTORequest.LastName = LastName;
                    // If the call throws, the catch below logs the exception and no page is
                    // pushed.
                    InitializeSeatsMTOResponse seatInitialize = await myReservationService.PostSeatInitialization(Priority.UserInitiated, InitializeSeatsMTORequest, "Bearer OAUTH-TOKEN");
                    if (seatInitialize != null)
                    {
                        if (seatInitialize.StatusAPI != null)
                        {
                            if (string.Equals(seatInitialize.StatusAPI, Enum.GetName(
                            typeof(OperationStatus), OperationStatus.OK
                            ), StringComparison.OrdinalIgnoreCase))
                            {
                                // The past-reservation check runs before the cookies are stored,
                                // so a refused request leaves the previous global cookies
                                // untouched.
                                if (seatInitialize.pnr.IsPastReservation)
                                {
                                    // The return leaves the using block, so the HUD is disposed
                                    // before the toast stays on screen.
                                    Extensions.ToToast(Resources.YouCantChangeSeatForThePastReservation, ToastNotificationType.Error);
                                    return;
                                }
                                SabreCookieGlobalVariables.SabreCookies = seatInitialize?.cookieSabreDataRequest?.SabreCookies;
                                string data = JsonConvert.SerializeObject(seatInitialize);

                                // The third argument, false, is the only difference from the page
                                // built by the ancillary flow.
                                PassengerListForChangeSeatMap passengerListForChangeSeatMap = new PassengerListForChangeSeatMap(seatInitialize, IsTicketed, false);
                                passengerListForChangeSeatMap.BarBackgroundColor = Color.White;
                                await PageService.GetPageServiceInstance.OnPushAsync(passengerListForChangeSeatMap);
                            }
                            else
                            {
                                // Builds the same status message as the ancillary flow, with the
                                // error entries joined by commas after the API message.
                                AppUserFreindlyMessage.StatusNotOkMessage($"{seatInitialize?.MessageAPI} {(seatInitialize.ErrorList?.Count > 0 ? string.Join(",", seatInitialize.ErrorList) : "")}");
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.NullValueMessage();
                        }

                    }
                    else
                    {
                        // A null seat initialization response shows a toast and pushes no page.
                        Extensions.ToToast(Resources.FailedToInitalizingFlight, ToastNotificationType.Error);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions, including one thrown when pnr is null during the
                    // past-reservation check, are only logged and not shown to the user.
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                }
            }
        }
    }
}
