/*
 * Loads stored reservations into a dated list of upcoming ticketed trips, starts check-in for a
 * booking reference and last name, and saves the signed-in user's web-profile trips as local
 * reservations. PrepareMyReservationList reads reservations through MyReservation, resolves
 * airport names once per call and turns each eligible record into a MyReservationBO whose state
 * drives NoReservation and HaveRefreshInfo. GoToCheckInPaxList sends a lookup, rebuilds the shared
 * CheckInInfo singleton with one document-request bundle per passenger, and then either pushes a
 * travel-restriction page or goes straight to CheckInPassengerListPage. AutoFetchMyTripDetail logs
 * in with stored credentials and saves each returned trip through SaveMyReservationAsync.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Bindable view model; every property setter raises a change notification through the base
    /// SetPropertyChanged so the bound page refreshes.
    /// </summary>
    public class CheckInMyFlightViewModel : Shared.BaseViewModel
    {
        #region variable
        readonly IAirportService _iAirportService;
        readonly MyReservation myReservation;
        /// <summary>
        /// One service serves both the booking lookup in GoToCheckInPaxList and the trip fetch in
        /// AutoFetchMyTripDetail.
        /// </summary>
        readonly ICheckInService checkInService;
        readonly ICheckInService filterService;
        /// <summary>
        /// PrepareMyReservationList writes this field directly rather than through CheckInType, so
        /// that assignment raises no change notification.
        /// </summary>
        CheckInType checkinType;
        string bookingReferenceNo;
        private bool _noReservation;
        private bool _haveReservation;
        /// <summary>
        /// Only the constructor sets this to false and PrepareMyReservationList only sets it to
        /// true, so once an eligible reservation is seen it stays true for the life of this
        /// instance.
        /// </summary>
        private bool _eligablePNRFound;
        /// <summary>
        /// After a load this holds the age text of the last reservation processed, which is the one
        /// with the latest departure because the loop visits reservations in departure order.
        /// </summary>
        private string _reservationRefreshInfo;
        private ObservableCollection<MyReservationBO> _myReservationFutureList;
        /// <summary>
        /// Used only when the Ethiopian calendar setting is on, to replace the Gregorian departure
        /// and return dates on each list item.
        /// </summary>
        public EthiopianCalendarFormatter etCalenar;
        #endregion
        #region property

        /// <summary>
        /// Sent as part of the lookup request in GoToCheckInPaxList.
        /// </summary>
        public CheckInType CheckInType
        {
            get => checkinType;
            set
            {
                checkinType = value;
                SetPropertyChanged(nameof(CheckInType));
            }
        }

        /// <summary>
        /// Sent as the booking reference in the lookup request; a null value is sent as an empty
        /// string.
        /// </summary>
        public string BookingReferenceNo
        {
            get => bookingReferenceNo;
            set
            {
                bookingReferenceNo = value;
                SetPropertyChanged(nameof(BookingReferenceNo));
            }
        }

        public ICommand AddMyReservationCommand { get; private set; }
        /// <summary>
        /// Set by PrepareMyReservationList to true exactly when no upcoming ticketed reservation
        /// was added to the list.
        /// </summary>
        public bool NoReservation
        {
            get => _noReservation;
            set
            {
                _noReservation = value;
                SetPropertyChanged(nameof(NoReservation));
            }
        }


        /// <summary>
        /// Always set to the inverse of NoReservation at the end of a successful
        /// PrepareMyReservationList.
        /// </summary>
        public bool HaveRefreshInfo
        {
            get => _haveReservation;
            set
            {
                SetPropertyChanged(ref _haveReservation, value);
            }
        }

        /// <summary>
        /// Holds either the RefreshedJustNow text or the LastRefrheshdNTimeAgo text with the
        /// elapsed hours and minutes placed where the {0} token was.
        /// </summary>
        public string ReservationRefreshInfo
        {
            get => _reservationRefreshInfo;
            set => SetPropertyChanged(ref _reservationRefreshInfo, value);
        }

        /// <summary>
        /// PrepareMyReservationList assigns a new collection at the start of every run, so bindings
        /// see a new instance and items from a previous run never carry over.
        /// </summary>
        public ObservableCollection<MyReservationBO> MyReservationFutureList
        {
            get => _myReservationFutureList;
            set => SetPropertyChanged(ref _myReservationFutureList, value);
        }

        public bool EligablePNRFound
        {
            get => _eligablePNRFound;
            set
            {
                _eligablePNRFound = value;
                SetPropertyChanged(nameof(EligablePNRFound));
            }
        }
        /// <summary>
        /// Localized display name and validation rules: a value is required, must be 2 to 30
        /// characters long and must pass LetterOnly; the setter validates on each assignment, but
        /// GoToCheckInPaxList sends the value without checking the result.
        /// </summary>
        [Display(Name = nameof(Resources.LastName), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.LastNameIsRequired), ErrorMessageResourceType = typeof(Resources))]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceName = nameof(Resources.LastNameCanNotBeTooShort), ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string LastName
        {
            get => lastName;
            set
            {
                lastName = value;
                SetPropertyChanged(nameof(LastName));
                ValidateProperty(value, nameof(LastName));
            }
        }

        string lastName;

        #endregion
        #region Constructor
        /// <summary>
        /// Passing nulls makes the main constructor create a default airport service and a new
        /// MyReservation.
        /// </summary>
        public CheckInMyFlightViewModel() : this(null, null)
        {
        }
        /// <summary>
        /// Either argument may be null and is then replaced with a default; the check-in and filter
        /// services are always created here and cannot be supplied by the caller.
        /// </summary>
        public CheckInMyFlightViewModel(MyReservation _myReservation, IAirportService iAirportService)
        {
            var apiService = new ApiService(Keys.MicroServiceUrl);
            _iAirportService = iAirportService ?? new AirportService(apiService);

            // The stored reservations read by PrepareMyReservationList come from this object, so a
            // caller can supply its own source.
            myReservation = _myReservation ?? new MyReservation();
            checkInService = new CheckInService(new ApiCheckInService());
            filterService = new CheckInService(new ApiPnrFilterService(Keys.MicroServiceUrl));
            EligablePNRFound = false;
            etCalenar = new EthiopianCalendarFormatter();
        }
        #endregion
        #region Reservation related
        /// <summary>
        /// Rebuilds MyReservationFutureList from stored reservations; any exception is logged and
        /// leaves the properties as they were when it was thrown, for example with a partly filled
        /// list.
        /// </summary>
        public async Task PrepareMyReservationList()
        {
            try {
                checkinType = CheckInType.PNR;
                // Starting from an empty collection means running the method twice does not add
                // duplicate items.
                MyReservationFutureList = new ObservableCollection<MyReservationBO>();
                SharedCode sharedcode = new SharedCode();
                // A null or empty result skips the loop, so the list stays empty and NoReservation
                // becomes true below.
                var reslist = await myReservation.GetMyReservationsAsync();
                if (reslist != null && reslist.Count > 0)
                {
                    // Airports are fetched once and reused for every item; if the response or its
                    // list is null, each airport name lookup below simply yields null.
                    AirportsResponse? allAirports = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    // Sorting before building items is what keeps the list in departure order;
                    // null entries are skipped by the check below.
                    foreach (MyReservation reservation in reslist.OrderBy(r => r?.DepartureDate))
                    {
                        if (reservation != null)
                        {
                            // Only reservations that are not past and are ticketed become list
                            // items; all others are ignored without a message.
                            if (reservation?.IsPastReservation == false)
                            {
                                if (reservation?.IsTicketed == true)
                                {
                                    EligablePNRFound = true;

                                    // Minutes since the reservation was stored, with fractional
                                    // minutes dropped by the cast; for example, a record stored
                                    // 95.7 minutes ago gives 95.
                                    var timespan = (int)(DateTime.Now - reservation.StoredDateTime).TotalMinutes;
                                    ReservationRefreshInfo = sharedcode.GetHoursAndMinutes(timespan,true);
                                    // A formatted age containing "0h 0m" is shown as
                                    // RefreshedJustNow; any other value is placed into the
                                    // LastRefrheshdNTimeAgo text by replacing its {0} token.
                                    if (ReservationRefreshInfo.Contains("0h 0m"))
                                    {
                                        ReservationRefreshInfo = Resources.RefreshedJustNow;
                                    }
                                    else
                                    {
                                        ReservationRefreshInfo = Resources.LastRefrheshdNTimeAgo.Replace("{0}", ReservationRefreshInfo);
                                    }

                                    // FullName takes the form LAST/FIRST in upper case, and
                                    // airport names are matched on upper-cased codes, so a stored
                                    // code of "add" still finds the airport with code "ADD".
                                    // ReturnDate stays empty unless the trip type is Return. A
                                    // non-null Status must be the exact name of a
                                    // BookingStatusCode member, or Enum.Parse throws and the outer
                                    // catch ends the whole load. A null Status defaults to
                                    // TicketOkUnflownUnchanged. The arrow is a single arrow for
                                    // OneWay, the exchange icon for Return, and both stacked on
                                    // two lines for any other trip type.
                                    var vm = new MyReservationBO
                                    {
                                        FullName = string.Format("{0}/{1}", reservation.LastName?.ToUpper(), reservation.FirstName?.ToUpper()),
                                        Origin = reservation.DepartureAirport,
                                        DepartureAirport = allAirports?.AirportList?.Where(a => a.AirportCode?.ToUpper() == reservation.DepartureAirport?.ToUpper()).FirstOrDefault()?.AirportShortName,
                                        LastName = reservation.LastName?.ToUpper(),
                                        Destination = reservation.ArrivalAirport,
                                        ArrivalAiport = allAirports?.AirportList?.Where(a => a.AirportCode?.ToUpper() == reservation.ArrivalAirport?.ToUpper()).FirstOrDefault()?.AirportShortName,
                                        DepartureDate = reservation.DepartureDate.ToString("ddd, dd MMM yyyy", Resources.Culture),
                                        PNR = reservation.PNR,
                                        ReturnDate = reservation.TripType == TripType.Return ? reservation.ReturnDate.ToString("ddd, dd MMM yyyy",Resources.Culture) : "",
                                        IsPastReservation = reservation.IsPastReservation,
                                        bookingStatusCode = reservation.Status != null ? (BookingStatusCode)Enum.Parse(typeof(BookingStatusCode), reservation.Status) : BookingStatusCode.TicketOkUnflownUnchanged,
                                        ReservationRefreshInfo = ReservationRefreshInfo,
                                        FAArrow =   reservation.TripType == TripType.OneWay ? FontAwesome.FALongArrowRight : reservation.TripType == TripType.Return ? FontAwesome.FAExchange : FontAwesome.FAExchange + "\n" + FontAwesome.FALongArrowRight,
                                    };

                                    // With the Ethiopian calendar setting on, the Gregorian dates
                                    // set above are overwritten using the separate DepartureTime
                                    // and ReturnTime strings, when present.
                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                    {
                                        if (reservation.DepartureTime?.Date != null)
                                        {
                                            DateTime time = DateTime.MinValue;
                                            // If the string cannot be parsed, TryParse leaves time
                                            // at DateTime.MinValue and that value is formatted
                                            // instead.
                                            DateTime.TryParse(reservation.DepartureTime.Date, CultureInfo.InvariantCulture, DateTimeStyles.None, out time);
                                            // SpecifyKind only labels the parsed value as UTC
                                            // without shifting its clock time, so the hour and
                                            // minute passed to the formatter are exactly as
                                            // parsed.
                                            time = DateTime.SpecifyKind(time, DateTimeKind.Utc);
                                            var et = etCalenar.FormatDateTime(time, time.Hour, time.Minute, EthiopianCalendarFormat.fe);
                                            vm.DepartureDate = et.Date;
                                        }
                                        // This runs whenever ReturnTime has a date, even for a
                                        // one-way trip whose Gregorian ReturnDate was left empty.
                                        if (reservation.ReturnTime?.Date != null)
                                        {
                                            DateTime time = DateTime.MinValue;
                                            DateTime.TryParse(reservation.ReturnTime.Date, CultureInfo.InvariantCulture, DateTimeStyles.None, out time);
                                            time = DateTime.SpecifyKind(time, DateTimeKind.Utc);
                                            var et = etCalenar.FormatDateTime(time, time.Hour, time.Minute, EthiopianCalendarFormat.fe);
                                            vm.ReturnDate = et.Date;
                                        }
                                        
                                    }
                                    // The language setting is compared with the enum member name,
                                    // and for ET the item's icon is turned by -180 degrees.
                                    if(Settings.Current?.Language==System.Enum.GetName(typeof(Language), Language.ET))
                                    {
                                        vm.IconRotation = -180;
                                    }
                                    // The check at the top of this block already excludes past
                                    // reservations, so every item built here is added.
                                    if (!vm.IsPastReservation) MyReservationFutureList.Add(vm);
                                }
                            }
                        }
                    }
                }
                // Items are already in departure order, because stored reservations are visited
                // sorted by their departure date before the items are built.
                if (MyReservationFutureList?.Count > 0)
                {
                    NoReservation = false;
                }
                else
                {
                    NoReservation = true;
                }
                // HaveRefreshInfo always ends as the inverse of NoReservation, so refresh text is
                // shown only when at least one item exists.
                if (NoReservation)
                {
                    HaveRefreshInfo = false;
                }
                else
                {
                    HaveRefreshInfo = true;
                }

            }
            catch (Exception ex)
            {
                // The log uses the type's full name as its source; nothing is shown to the user.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        #endregion



        #region Processes for starting check-in
        /// <summary>
        /// Looks up the booking, fills the shared CheckInInfo with one entry per passenger and
        /// opens the next page; when offline it shows a network message and returns without sending
        /// anything.
        /// </summary>
        public async Task GoToCheckInPaxList()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            PNRLookupRQ request = null;
            // LastName is sent as it stands, even if its validation above failed.
            request = new PNRLookupRQ { pnr = BookingReferenceNo ?? "", CheckInType = CheckInType, lastname = LastName };
            var service = new HUD();
            try
            {
                // This try has only a finally block, so an exception from the lookup call reaches
                // the caller after the disposal below has run.
                var pNRLookupRS = await checkInService.GetCheckInInformationAsync(Fusillade.Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                // A null response, or one without StatusAPI, produces the generic null-value
                // message.
                if (pNRLookupRS != null)
                {
                    if (pNRLookupRS.StatusAPI != null)
                    {

                        // Failures while processing the response are logged together with the
                        // response and show nothing to the user.
                        try
                        {

                            // Only a status equal to the OK member name proceeds; otherwise the
                            // error list is shown comma-joined, or else the API message is shown
                            // as a toast, or else a generic not-OK message.
                            if (pNRLookupRS.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.OK))
                            {
                                // Replacing the shared CheckInInfo means the passenger lists
                                // filled below start from a new object instead of those from any
                                // earlier lookup.
                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo = new CheckInInfo();
                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PNR = pNRLookupRS?.reservation.RecordLocator;
                                DocumentsAddressRQ? documentsAddressRQ = null;
                                DocumentsEmergencyContactRQ? documentsEmergencyContactRQ = null;
                                DocumentsFrequentFlyerRQ? frequentFlyerRQ = null;
                                DocumentsWeightCategoryRQ? weightCategoryRQ = null;
                                DocumentsSecureFlightRQ? documentsSecureFlightRQ = null;
                                PassengerDocumentsDetial? documentsPassportRQ = null;
                                List<PassengerSegment>? passengerSegments = null;


                                // The response's conversation cookies are kept in a static holder
                                // that is shared across the app.
                                SabreCookieGlobalVariables.CheckInConversationCookies = pNRLookupRS?.checkInSabreDataRequest?.SabreCookies;

                                // The same itinerary object is attached to every passenger entry
                                // built below.
                                Itinerary? itinerary = pNRLookupRS.reservation.Itinerary;
                                // If the passenger collection is null or empty, the loop and the
                                // travel-restriction step are skipped and the else branch shows
                                // the API message instead.
                                if (pNRLookupRS.reservation.Passengers.Passenger?.Count() > 0)
                                {
                                    foreach (Passenger passenger in pNRLookupRS.reservation.Passengers.Passenger)
                                    {
                                        // Stays empty when the passenger has no type value.
                                        var passengerType = string.Empty;
                                        if (passenger != null)
                                        {
                                            // Fresh request objects for each passenger keep
                                            // entries from sharing or overwriting each other's
                                            // data; the nullable locals declared above are only
                                            // reused as variables.
                                            documentsAddressRQ = new DocumentsAddressRQ();
                                            documentsEmergencyContactRQ = new DocumentsEmergencyContactRQ();
                                            frequentFlyerRQ = new DocumentsFrequentFlyerRQ();
                                            weightCategoryRQ = new DocumentsWeightCategoryRQ();
                                            documentsSecureFlightRQ = new DocumentsSecureFlightRQ();
                                            documentsPassportRQ = new PassengerDocumentsDetial();
                                            documentsEmergencyContactRQ.passengerId = passenger.Id != null ? passenger.Id : null;
                                            frequentFlyerRQ.passengerId = passenger.Id != null ? passenger.Id : null;
                                            weightCategoryRQ.passengerId = passenger.Id != null ? passenger.Id : null;
                                            documentsSecureFlightRQ.passengerId = passenger.Id != null ? passenger.Id : null;
                                            documentsPassportRQ.passengerId = passenger.Id != null ? passenger.Id : null;
                                            documentsAddressRQ.passengerId = passenger.Id != null ? passenger.Id : null;
                                            passengerSegments = new List<PassengerSegment>();
                                            // This is the passenger's own segment list, not a
                                            // copy, or null without a PassengerSegments container.
                                            passengerSegments = passenger?.PassengerSegments?.PassengerSegment;
                                            if (passenger != null)
                                            {
                                                // Only the first emergency contact and the first
                                                // loyalty account are copied into the requests.
                                                if (passenger.EmergencyContact != null)
                                                {
                                                    documentsEmergencyContactRQ.emergencyContact = passenger.EmergencyContact.FirstOrDefault();

                                                }
                                                if (passenger.LoyaltyAccount != null)
                                                {
                                                    frequentFlyerRQ.airline = passenger.LoyaltyAccount.FirstOrDefault()?.MemberAirline;
                                                    frequentFlyerRQ.number = passenger.LoyaltyAccount.FirstOrDefault()?.MemberId;
                                                }
                                                // A weight category of "0" is treated as not set,
                                                // while the fiscal code is always copied, even when
                                                // it is null.
                                                if (passenger.WeightCategory != null && passenger.WeightCategory != "0") weightCategoryRQ.weightCategory = passenger.WeightCategory;
                                                weightCategoryRQ.fiscalCode = passenger.FiscalCode;
                                                if (passenger.TransportationSecurity != null)
                                                {
                                                    documentsSecureFlightRQ.passengerInfo = passenger.TransportationSecurity;
                                                }
                                                // Both documents are always created, so the passport
                                                // request carries non-null passport and visa objects
                                                // even for a passenger with no documents.
                                                var pasportDoc = new PassengerDocumentDocument();
                                                var visaDoc = new PassengerDocumentDocument();
                                                if (passenger != null)
                                                {
                                                    pasportDoc.PersonName = new PersonName();
                                                    passengerType = passenger?.Type?.Value;
                                                    pasportDoc.PersonName.First = passenger.PersonName.First;
                                                    pasportDoc.PersonName.Middle = passenger.PersonName.Middle;
                                                    pasportDoc.PersonName.Last = passenger.PersonName.Last;
                                                }
                                                if (passenger.PassengerDocument?.Count > 0)
                                                {
                                                    // The passport is the first document whose type
                                                    // equals the name of DOC_SACSType.P; its name is
                                                    // used only if the passenger name was not set above.
                                                    PassengerDocument? pasport = passenger.PassengerDocument.Where(D => D.Document.Type == Enum.GetName(typeof(DOC_SACSType), DOC_SACSType.P)).FirstOrDefault();
                                                    if (pasport != null)
                                                    {
                                                        if (pasportDoc.PersonName == null)
                                                        {

                                                            pasportDoc.PersonName = new PersonName();
                                                            pasportDoc.PersonName.First = pasport.Document.PersonName?.First;
                                                            pasportDoc.PersonName.Middle = pasport.Document.PersonName?.Middle;
                                                            pasportDoc.PersonName.Last = pasport.Document.PersonName?.Last;
                                                        }
                                                        pasportDoc.Gender = pasport.Document.Gender;
                                                        pasportDoc.DateOfBirth = pasport.Document.DateOfBirth;
                                                        pasportDoc.Number = pasport.Document.Number;
                                                        pasportDoc.IssuingCountry = pasport.Document.IssuingCountry;
                                                        pasportDoc.Type = pasport.Document.Type;
                                                        pasportDoc.Nationality = pasport.Document.Nationality;
                                                        pasportDoc.ExpiryDate = pasport.Document.ExpiryDate;
                                                        pasportDoc.CountryOfBirth = pasport.Document.CountryOfBirth;
                                                        pasportDoc.PlaceOfBirth = pasport.Document.PlaceOfBirth;
                                                        pasportDoc.ApplicableCountry = pasport.Document.ApplicableCountry;
                                                        pasportDoc.IssuingPlace = pasport.Document.IssuingPlace;
                                                        pasportDoc.IssueDate = pasport.Document.IssueDate;
                                                    }
                                                    // The visa is the first document typed "VISA"; it
                                                    // carries no holder name, gender, birth or expiry
                                                    // data.
                                                    PassengerDocument? visa = passenger.PassengerDocument.Where(D => D.Document.Type == "VISA").FirstOrDefault();
                                                    if (visa != null)
                                                    {
                                                        visaDoc.Number = visa.Document.Number;
                                                        visaDoc.IssuingCountry = visa.Document.IssuingCountry;
                                                        visaDoc.Type = visa.Document.Type;
                                                        visaDoc.Nationality = visa.Document.Nationality;
                                                        visaDoc.ApplicableCountry = visa.Document.ApplicableCountry;
                                                        visaDoc.IssuingPlace = visa.Document.IssuingPlace;
                                                        visaDoc.IssueDate = visa.Document.IssueDate;
                                                    }
                                                }

                                                documentsPassportRQ.passengerDocument = pasportDoc;
                                                documentsPassportRQ.passengerVisa = visaDoc;
                                                // The address request is always marked to apply to
                                                // an infant as well.
                                                documentsAddressRQ.applyToInfant = true;
                                                // Non-null addresses are copied with their type in
                                                // upper case; a passenger without addresses gets an
                                                // empty list rather than null.
                                                List<Address> addressList = new List<Address>();
                                                if (passenger.ContactDetails?.Address?.Count > 0)
                                                {
                                                    foreach (var add in passenger.ContactDetails.Address)
                                                    {
                                                        if (add != null)
                                                        {
                                                            addressList.Add(new Address()
                                                            {
                                                                Street1 = add.Street1,
                                                                Type = add.Type?.ToUpper(),
                                                                StateProvince = add.StateProvince,
                                                                PostalCode = add.PostalCode,
                                                                City = add.City,
                                                                Country = add.Country
                                                            });
                                                        }
                                                    }
                                                }
                                                documentsAddressRQ.address = addressList;
                                            }
                                            // Starts true and becomes false at the first flight
                                            // not checked in; a passenger with no segments or
                                            // flights counts as checked in for all. For example,
                                            // with two segments where the second has an unchecked
                                            // flight, the result is false.
                                            bool isPassengerCheckedInForAllSegments = true;
                                            if (passenger.PassengerSegments?.PassengerSegment?.Count > 0)
                                            {
                                                foreach (var seg in passenger.PassengerSegments.PassengerSegment)
                                                {
                                                    if (seg?.PassengerFlight?.Count > 0)
                                                    {
                                                        foreach (var flight in seg.PassengerFlight)
                                                        {
                                                            if (!flight.CheckedIn)
                                                            {
                                                                isPassengerCheckedInForAllSegments = false;
                                                                break;
                                                            }
                                                        }
                                                        if (!isPassengerCheckedInForAllSegments) break;
                                                    }
                                                }
                                            }

                                            // Each processed passenger gets an entry that starts
                                            // unselected for check-in and holds the six document
                                            // requests built above.
                                            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.Add(new PassengerInformation()
                                            {
                                                PassengerType = passengerType,
                                                passengerSegments = passengerSegments,
                                                itinerary = itinerary,
                                                eligibilities = passenger?.Eligibilities?.Eligibility,
                                                passengerID = passenger.Id,
                                                IsPassengerCheckedInForAllSegments = isPassengerCheckedInForAllSegments,
                                                IsPassengerSelectedForCheckin = false,
                                                documentUpdateRQ = new DocumentUpdateRequest()
                                                {
                                                    documentsAddressRequest = documentsAddressRQ,

                                                    documentsEmergencyContactRequest = documentsEmergencyContactRQ,

                                                    documentsFrequentflyerRequest = frequentFlyerRQ,

                                                    documentsSecureflightRequest = documentsSecureFlightRQ,

                                                    documentsPassportRequest = documentsPassportRQ,

                                                    documentsweightCategoryRequest = weightCategoryRQ

                                                },
                                                FrequentFlyer = passenger?.LoyaltyAccount
                                            });

                                            // Only passengers with a name are added here, so
                                            // PassengerInfoList can hold fewer entries than
                                            // PassengerInformationList.
                                            if (passenger.PersonName != null)
                                            {
                                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInfoList.Add(
                                                new PassengerInfo()
                                                {
                                                    PassengerID = passenger.Id,
                                                    FirstName = passenger.PersonName.First,
                                                    LastName = passenger.PersonName.Last,
                                                    MiddleName = passenger.PersonName.Middle,
                                                    PassengerType = passenger.Type.Value,
                                                }
                                                );
                                            }
                                        }
                                    }

                                    // Travel restrictions are checked once, after all passengers
                                    // are stored; with restrictions the restriction page is
                                    // pushed, and the passenger list opens only if the user agrees
                                    // on it.
                                    CheckInTravelRestriction checkInTravelRestriction = new CheckInTravelRestriction();
                                    ObservableCollection<TravelRestriction> lstTravelRestriction = await checkInTravelRestriction.GetCheckinRestrictionCheck(pNRLookupRS);
                                    if (lstTravelRestriction != null && lstTravelRestriction.Count > 0)
                                    {
                                        TravelRestrictionPage travelRestrictionPage = new TravelRestrictionPage(async (HasTravelRestrictionAgreed) =>
                                        {
                                            // Declining does nothing further here, so the user
                                            // stays on the restriction page.
                                            if (HasTravelRestrictionAgreed)
                                            {
                                                await CheckInPassengerListPage(pNRLookupRS);
                                            }
                                        }, lstTravelRestriction)
                                        { BarBackgroundColor = Color.White };
                                        await PageService.GetPageServiceInstance.OnPushAsync(travelRestrictionPage);
                                    }
                                    else
                                    {
                                        await CheckInPassengerListPage(pNRLookupRS);
                                    }

                                }
                                else
                                {
                                    // Reached when the booking has no passengers; CheckInInfo then
                                    // holds only the PNR and no page is pushed.
                                    Extensions.ToToast(pNRLookupRS.MessageAPI, ToastNotificationType.Error);
                                }

                            }
                            else
                            {
                                if (pNRLookupRS.ErrorList?.Count > 0) AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",", pNRLookupRS.ErrorList));
                                else if (pNRLookupRS.MessageAPI != null) Extensions.ToToast(pNRLookupRS.MessageAPI, ToastNotificationType.Error);
                                else AppUserFreindlyMessage.StatusNotOkMessage(null);
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, pNRLookupRS);
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }
                else
                {
                    if (pNRLookupRS?.MessageAPI != null)
                    {
                        Extensions.ToToast(pNRLookupRS.MessageAPI, ToastNotificationType.Error);
                    }
                    else
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }
            }
            finally
            {
                // Runs on every exit path after the HUD instance was created, including when the
                // lookup throws.
                service.Dispose();
                service = null;
            }
        }

        /// <summary>
        /// Pushes the passenger list page with the lookup response and the last name that was
        /// entered; it is reached directly or from the restriction page's agreement callback, and
        /// errors are only logged.
        /// </summary>
        public async Task CheckInPassengerListPage(PNRlookupResponse pNRLookupRS)
        {
            try
            {
                var checkInPassengerListForWeb = new CheckInPassengerListPage(pNRLookupRS, LastName);
                checkInPassengerListForWeb.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushAsync(checkInPassengerListForWeb);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        #endregion

        #region My Trip detail
        /// <summary>
        /// Saves the signed-in user's trips as local reservations; it does nothing when FlyerID is
        /// empty and shows a network message when offline.
        /// </summary>
        public async Task AutoFetchMyTripDetail()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            MyTripsWebProfileResponse myTripsWebProfileResponse = new MyTripsWebProfileResponse();

            var credential = new CredentialsService();
            bool IsLogedIn = false;
            if (!string.IsNullOrEmpty(Settings.Current.FlyerID))
            {
                // A login is attempted only when a login type is stored, that type is not Website,
                // and a stored password exists; otherwise IsLogedIn stays false and the
                // session-expired toast is shown.
                if (!string.IsNullOrEmpty(Settings.Current.LoginType) && !Settings.Current.LoginType.Equals(Enum.GetName(typeof(LoginType), LoginType.Website), StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(credential.Password) && !string.IsNullOrWhiteSpace(credential.Password))
                {
                    // The Email login type is used when the stored type equals its name; any other
                    // type logs in by FlyerID.
                    IsLogedIn = await new Account().WebLoginAsync(Settings.Current.LoginType.Equals(Enum.GetName(typeof(LoginType), LoginType.Email), StringComparison.OrdinalIgnoreCase) ? LoginType.Email : LoginType.FlyerID, "Trying to login...");

                }
                if (IsLogedIn)
                {
                    // The request carries the web-profile cookies from the static holder, which
                    // the login above may have set.
                    myTripsWebProfileResponse = await checkInService.GetMyTripDetail(Fusillade.Priority.UserInitiated, new MyTripsWebProfileRequest { cookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.WebProfileCookies } });
                    // When no trip list comes back, the method returns without any message.
                    if (myTripsWebProfileResponse?.trips == null)
                    {
                        return;
                    }
                    if (myTripsWebProfileResponse?.trips != null)
                    {
                        foreach (var trip in myTripsWebProfileResponse.trips)
                        {
                            // This local shadows the field of the same name, so each trip is saved
                            // through a new object and the field's stored list is not changed
                            // directly.
                            MyReservation myReservation = new MyReservation();
                            myReservation.IsPastReservation = trip.IsPastReservation;
                            // Stamping the save time means a list loaded soon afterwards reports
                            // these reservations as refreshed just now.
                            myReservation.StoredDateTime = DateTime.Now;
                            myReservation.PNR = trip.pnr;
                            myReservation.Status = trip.state;
                            myReservation.DepartureAirport = trip.origin;
                            myReservation.ArrivalAirport = trip.destination;
                            // Convert.ToDateTime throws on a date it cannot parse; nothing here
                            // catches that, so the loop ends and the trips saved before it remain
                            // stored.
                            myReservation.DepartureDate = Convert.ToDateTime(trip.departureDate, CultureInfo.InvariantCulture);
                            // The names come from the stored profile settings rather than from the
                            // trip, so the list's LAST/FIRST name reflects the signed-in user.
                            myReservation.FirstName = Settings.Current.FirstName;
                            myReservation.LastName = Settings.Current.LastName;
                            await myReservation.SaveMyReservationAsync(myReservation);
                        }
                    }
                }
                else
                {
                    Extensions.ToToast(Resources.YourSessionHasExpiredPleaseLoginToViewYourTrip, ToastNotificationType.Info);
                }
            }
        }
        #endregion

    }
}
