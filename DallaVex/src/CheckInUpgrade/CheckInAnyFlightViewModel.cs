/*
 * Runs a check-in lookup form where the user enters a last name plus either a booking reference or
 * a ticket number, and two toggle commands switch between those modes. On submit, the fields are
 * checked against their data-annotation attributes, an analytics event is logged and the check-in
 * service is called. An OK response is turned, passenger by passenger, into document update
 * requests stored on the shared CheckInGlobalVariables instance. A travel-restriction check then
 * either pushes a restriction page, which continues to the passenger list only on agreement, or
 * pushes the passenger list page directly. The constructor does not set the visibility flags, so
 * they stay false until PrepareCheckInAnyFlightViewModel or a toggle handler runs.
 */
using DallaVex.CheckIn;
using DallaVex.Shared;
using DallaVex.Shared.ViewModels;
using Fusillade;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// CheckInType decides which identifier field is shown and which validation results count on
    /// submit; every bindable property raises a change notification through SetPropertyChanged
    /// after storing its value.
    /// </summary>
    public class CheckInAnyFlightViewModel :BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Built in the constructor around a new ApiCheckInService and used only by
        /// SubmitCheckInAnyFlight for the lookup call.
        /// </summary>
        private ICheckInService checkInService;
        private string lastName;
        private string ticketNumber;
         private string bookingReferenceNo;
        private CheckInType checkInType;
        private bool isTicketNumberVisible;
        private bool isBookingReferenceNoVisible;
        private bool isLastNameVisible;
        private bool isArabicLanguageEnabled;
        private ObservableCollection<TravelRestriction> travelSegmentInfo;
        private Color pNRToggleButtonBackgroundColor;
        private Color pNRToggleButtonTextColor;
        private Color ticketToggleButtonBackgroundColor;
        private Color ticketToggleButtonTextColor;

        private bool isSeatBlockEnabled;
        private ISeatBlockService seatBlockService;


        #endregion Fields

        #region Properties
        /// <summary>
        /// Resolved from the Xamarin.Forms DependencyService when the field initializer runs, which
        /// is before the constructor body that uses it to record the screen name.
        /// </summary>
        private IAnalytics firebaseanalytics = DependencyService.Get<IAnalytics>();

        /// <summary>
        /// After PrepareCheckInAnyFlightViewModel or either toggle handler runs, exactly one of
        /// IsTicketNumberVisible and IsBookingReferenceNoVisible is true, and IsLastNameVisible is
        /// true in both modes.
        /// </summary>
        public bool IsTicketNumberVisible
        {
            get { return isTicketNumberVisible; }
            set
            {
                isTicketNumberVisible = value;
                SetPropertyChanged("IsTicketNumberVisible");
            }
        }

        public bool IsLastNameVisible
        {
            get { return isLastNameVisible; }
            set
            {
                isLastNameVisible = value;
                SetPropertyChanged("IsLastNameVisible");
            }
        }

        public bool IsBookingReferenceNoVisible
        {
            get { return isBookingReferenceNoVisible; }
            set
            {
                isBookingReferenceNoVisible = value; SetPropertyChanged("IsBookingReferenceNoVisible");
            }
        }

        public bool IsArabicLanguageEnabled
        {
            get => isArabicLanguageEnabled;
            set
            {
                isArabicLanguageEnabled = value;
                SetPropertyChanged("IsArabicLanguageEnabled");
            }
        }

        /// <summary>
        /// The value must be present, 2 to 256 characters long and letters only; for example "Li"
        /// meets the length rule and "L" does not.
        /// </summary>
        [Display(Name = "LastName", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "LastNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(256, MinimumLength = 2, ErrorMessageResourceName = "LastNameCanNotBeTooShort", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string LastName
        {
            get { return lastName; }
            set
            {
                // Validation runs on the incoming value before it is stored, so errors always
                // describe what the user just typed.
                ValidateProperty(value);
                SetPropertyChanged(ref lastName, value);
            }
        }

        /// <summary>
        /// StringLength with both bounds at 13, together with NumberOnly, means exactly 13 digits;
        /// a 12-digit entry fails the length rule.
        /// </summary>
        [Display(Name = "TicketNumber", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "TicketNumberIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(13, MinimumLength = 13, ErrorMessageResourceName = "StringLengthMustBe13", ErrorMessageResourceType = typeof(Resources))]
        [NumberOnly]
        public string TicketNumber
        {
            get { return ticketNumber; }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref ticketNumber, value);
            }
        }

        /// <summary>
        /// Exactly six letters are required, so "ABC12" fails on both length and letters.
        /// </summary>
        [Display(Name = "BookingReference", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "BookingReferenceIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(6, MinimumLength = 6, ErrorMessageResourceName = "StringLengthMustBe6", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string BookingReferenceNo
        {
            // The backing field keeps the text as typed and only reads are upper-cased; "abcdef"
            // is stored as typed and read back as "ABCDEF", and a null field reads as null.
            get { return bookingReferenceNo?.ToUpper(); }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref bookingReferenceNo, value);
            }
        }

        public ObservableCollection<TravelRestriction> TravelSegmentInfo
        {
            get { return travelSegmentInfo; }
            set
            {
                travelSegmentInfo = value;
                SetPropertyChanged("TravelSegmentInfo");
            }
        }

        /// <summary>
        /// None is the starting value; PrepareCheckInAnyFlightViewModel treats it like PNR, and on
        /// submit None matches neither mode branch, so nothing is sent.
        /// </summary>
        public CheckInType CheckInType
        {
            get { return checkInType; }
            set
            {
                checkInType = value;
                SetPropertyChanged("CheckInType");
            }
        }

        public Color PNRToggleButtonBackgroundColor
        {
            get { return pNRToggleButtonBackgroundColor; }
            set
            {
                pNRToggleButtonBackgroundColor = value;
                SetPropertyChanged("PNRToggleButtonBackgroundColor");
            }
        }

        public Color PNRToggleButtonTextColor
        {
            get { return pNRToggleButtonTextColor; ; }
            set
            {
                pNRToggleButtonTextColor = value;
                SetPropertyChanged("PNRToggleButtonTextColor");
            }
        }

        public Color TicketToggleButtonBackgroundColor
        {
            get { return ticketToggleButtonBackgroundColor; }
            set
            {
                ticketToggleButtonBackgroundColor = value;
                SetPropertyChanged("TicketToggleButtonBackgroundColor");
            }
        }

        public Color TicketToggleButtonTextColor
        {
            get { return ticketToggleButtonTextColor; }
            set
            {
                ticketToggleButtonTextColor = value;
                SetPropertyChanged("TicketToggleButtonTextColor");
            }
        }

        /// <summary>
        /// All four commands are assigned once in the constructor; the two toggle commands take the
        /// tapped Button as their parameter.
        /// </summary>
        public ICommand SubmitCheckInButtonClickedCommand { get; private set; }

        public ICommand PNRToggleButtonClickedCommand { get; private set; }

        public ICommand TicketToggleButtonClickedCommand { get; private set; }

        public ICommand UpgradeFlightCommand { get; private set; }

        #endregion Properties
        #region Ctor

        public bool IsSeatBlockEnabled
        {
            get => isSeatBlockEnabled;
            set
            {
                isSeatBlockEnabled = value;
                SetPropertyChanged("IsSeatBlockEnabled");
            }
        }      

        /// <summary>
        /// The Button passed to the toggle commands must sit inside a Grid, because
        /// ChangeButtonColor restyles only through the button's Parent. The check-in and seat block
        /// services are built directly here rather than passed in.
        /// </summary>
        public CheckInAnyFlightViewModel()
        {
            firebaseanalytics.SetScreenName(ScreenNames.CheckInAnyFlightPage, GetType().Name);
            // SubmitCheckInInfo_Clicked is async void, so the command returns as soon as the first
            // await inside it starts; the IsBusy check at its top is what stops a second tap from
            // running a parallel submission.
            SubmitCheckInButtonClickedCommand = new Command(() => { SubmitCheckInInfo_Clicked(); });
            UpgradeFlightCommand = new Command(async () => { await FlightupgradePage(); });

            PNRToggleButtonClickedCommand = new Command<Button>((Button button) => { PNRToggleButton_Clicked(button); });
            TicketToggleButtonClickedCommand = new Command<Button>((Button button) => { TicketToggleButton_Clicked(button); });

            IApiCheckInService apiCheckInService = new ApiCheckInService();
            checkInService = new CheckInService(apiCheckInService);

            IApiSeatBlockService apiSeatBlockService = new ApiSeatBlockService();
            seatBlockService = new SeatBlockService(apiSeatBlockService);
            // Only the exact code "AR-EG" turns the Arabic flag on; any other value, including
            // "ar-eg" in lower case, leaves it false.
            IsArabicLanguageEnabled=Settings.Current.LanguageCode == "AR-EG" ? true : false;
        }

        /// <summary>
        /// Asks for confirmation and pushes PlusGradePage with isFromCheckIn set only when the
        /// alert returns true, which is the Upgrade button; Cancel does nothing.
        /// </summary>
        private async Task FlightupgradePage()
        {
            var result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.UpgradeTitle, Resources.UpgradeMessage, Resources.Upgrade, Resources.Cancel);
            if (result)
                await PageService.GetPageServiceInstance.OnPushAsync(new PlusGradePage(isFromCheckIn: true));
        }

        #endregion

        #region Methods
        /// <summary>
        /// Only the None and PNR modes are reset to the booking-reference layout, so a view model
        /// already in VCR mode keeps its ticket-number layout when this is called again.
        /// </summary>
        public void PrepareCheckInAnyFlightViewModel()
        {
            if (CheckInType == CheckInType.None || CheckInType == CheckInType.PNR)
            {
                CheckInType = CheckInType.PNR;
                IsBookingReferenceNoVisible = true;
                IsTicketNumberVisible = false;
                // Last name is shown in this initial state because PNR mode requires it.
                IsLastNameVisible = true;
            }

            // The offline warning is informational only; the method changes nothing else, and
            // submission checks connectivity again on its own.
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
            }
        }

        /// <summary>
        /// Validates the visible fields for the current mode, builds a PNRLookupRQ from them and
        /// hands it to SubmitCheckInAnyFlight; on invalid input it scrolls to the first invalid
        /// field instead.
        /// </summary>
        private async void SubmitCheckInInfo_Clicked()
        {
            if (IsBusy) { return; }
            // Both using scopes span the awaited SubmitCheckInAnyFlight call, so they are disposed
            // only after the whole lookup and navigation finish, or at the early return when
            // offline.
            using (new BaseViewModel.Busy(this))
            {
                using (new HUD())
                {
                    if (!CrossConnectivity.Current.IsConnected)
                    {

                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }

                    // Validate runs first so the validation results read on the next lines
                    // describe the current field values.
                    Validate();

                    var isValid = false;

                    var rq = new PNRLookupRQ();
                    try
                    {
                        // Every field carries a Required rule, so the hidden field always fails;
                        // each branch below counts only errors whose first member name is one of
                        // the two fields shown in its mode. For example, in PNR mode an empty
                        // TicketNumber does not block submission.
                        var validationResult = GetModelValidationResult();
                        if (CheckInType == CheckInType.PNR)
                        {
                            if (validationResult.Where(vr => vr?.MemberNames?.FirstOrDefault() == Utility.GetMemberName<CheckInAnyFlightViewModel>(c => c.BookingReferenceNo) ||
                            vr?.MemberNames?.FirstOrDefault() == Utility.GetMemberName<CheckInAnyFlightViewModel>(c => c.LastName)).ToList().Count == 0)
                            {
                                isValid = true;
                                rq = new PNRLookupRQ();
                                // An empty booking reference is sent as an empty string rather
                                // than null; validation has already rejected it by this point, so
                                // this only guards the call to ToUpper.
                                rq.pnr = !string.IsNullOrEmpty(BookingReferenceNo)?BookingReferenceNo.ToUpper():"";
                                rq.lastname = LastName;
                                rq.CheckInType = CheckInType.PNR;
                            }
                        }
                        else if (CheckInType == CheckInType.VCR)
                        {
                            if (validationResult.Where(vr => vr?.MemberNames?.FirstOrDefault() == Utility.GetMemberName<CheckInAnyFlightViewModel>(c => c.TicketNumber) ||
                            vr?.MemberNames?.FirstOrDefault() == Utility.GetMemberName<CheckInAnyFlightViewModel>(c => c.LastName)).ToList().Count == 0)
                            {
                                isValid = true;
                                rq = new PNRLookupRQ();
                                rq.virtualCouponRecordNumber = TicketNumber;
                                rq.lastname = LastName;
                                rq.CheckInType = CheckInType.VCR;
                            }
                        }

                        // isValid stays false when CheckInType is None, because neither mode
                        // branch runs, and that case falls through to the scroll.
                        if (isValid)
                        {
                            CheckInAnyFlightAnalticsModel checkInAnyFlightAnalticsModel = new CheckInAnyFlightAnalticsModel();
                
                    // The analytics model gets an identifier only when exactly one field is
                    // non-null. If the user filled both fields before toggling, the event is sent
                    // with neither. A 13-digit ticket number always fits in a long, since a long
                    // holds up to 19 digits.
                    if (BookingReferenceNo==null && TicketNumber!=null)
                    {
                        if (long.TryParse(TicketNumber, out long result))
                            checkInAnyFlightAnalticsModel.TicketNumber = result;
                    }
                    else if(BookingReferenceNo!=null && TicketNumber==null)
                    {
                        checkInAnyFlightAnalticsModel.PNR = BookingReferenceNo?.ToUpper();
                    }  
                            
                    // The null-conditional call skips the event when no analytics service was
                    // registered.
                    firebaseanalytics?.CheckInAnyFlight(checkInAnyFlightAnalticsModel);

                            await SubmitCheckInAnyFlight(rq);
                           
                        }
                        else
                        {
                             // GetFirstInvalidPropertyName is passed to ScrollToControlProperty so
                             // the view can bring the first failing field into sight.
                             ScrollToControlProperty(GetFirstInvalidPropertyName);
                        }
                    }
                    catch (Exception exe)
                    {
                        // Any exception from validation, analytics or the lookup is logged
                        // together with the request and is not rethrown, so the command never
                        // faults.
                        Utility.ErrorLog(exe,GetType().FullName+"."+GetType().Name,rq);
                    }
                }
            }
        }

        /// <summary>
        /// Branches on the response. A non-null status other than ERROR goes to the OK or not-OK
        /// handling. ERROR with a group check-in URL offers the group web page. Everything else
        /// shows the null-value message.
        /// </summary>
        public async Task SubmitCheckInAnyFlight(PNRLookupRQ pNRLookupRQ)
        {
            var pNRLookupRS = await checkInService.GetCheckInInformationAsync(Priority.UserInitiated, pNRLookupRQ, "Bearer OAUTH-TOKEN");
            if (pNRLookupRS != null)
            {
                // The reservation is saved before the status is inspected, so this runs for every
                // non-null response, ERROR included.
                await new SaveMyTripReservation().SaveMyReservation(pNRLookupRQ.pnr, pNRLookupRQ.lastname);
                // Status values are compared as enum names, so StatusAPI must equal the text
                // returned by Enum.GetName, for example "OK" or "ERROR", with the same casing.
                if (pNRLookupRS.StatusAPI != null && pNRLookupRS.StatusAPI != Enum.GetName(typeof(OperationStatus), OperationStatus.ERROR))
                {
                    try
                    {
                        // Not-OK messages are chosen in order: the joined error list if it has
                        // entries, then MessageAPI as a warning toast, then the generic status
                        // message.
                        if (pNRLookupRS.StatusAPI != Enum.GetName(typeof(OperationStatus), OperationStatus.OK))
                        {
                            if (pNRLookupRS.ErrorList?.Count > 0)
                                AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",", pNRLookupRS.ErrorList));
                            else if (pNRLookupRS.MessageAPI != null)
                                pNRLookupRS.MessageAPI.ToToast(ToastNotificationType.Warning, null);
                            else
                                AppUserFreindlyMessage.StatusNotOkMessage(null);
                        }
                        else
                        {
                            // A fresh CheckInInfo replaces the data from any earlier lookup, and
                            // all passenger entries built below are added to this new instance.
                            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo = new CheckInInfo();
                            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PNR = pNRLookupRS?.reservation.RecordLocator;
                            DocumentsAddressRQ addressRequest = null;
                            DocumentsEmergencyContactRQ emergencyContactRequest = null;
                            DocumentsFrequentFlyerRQ frequentFlyerRequest = null;
                            DocumentsWeightCategoryRQ weightCategoryRequest = null;
                            DocumentsSecureFlightRQ secureFlightRequest = null;
                            PassengerDocumentsDetial passportRequest = null;
                            List<PassengerSegment> passengerSegmentList = null;
                            // The Sabre conversation cookies from this response are kept in a
                            // static holder, so they can be reached outside this view model.
                            SabreCookieGlobalVariables.CheckInConversationCookies = pNRLookupRS?.checkInSabreDataRequest?.SabreCookies;

                            // The same itinerary object is attached to every passenger entry built
                            // below.
                            Itinerary itinerary = pNRLookupRS.reservation.Itinerary;
                            // When the passenger list is null, the null-conditional count yields
                            // null, the comparison is false, and the else branch shows MessageAPI
                            // as a toast.
                            if (pNRLookupRS.reservation.Passengers.Passenger?.Count() > 0)
                            {
                                foreach (var passenger in pNRLookupRS.reservation.Passengers.Passenger)
                                {
                                    var passengerType = string.Empty;
                                    // A null passenger is skipped entirely and adds no entry to
                                    // either global list.
                                    if (passenger != null)
                                    {
                                        // All six request objects are created anew for each
                                        // passenger, so no values carry over from the previous
                                        // passenger.
                                        addressRequest = new DocumentsAddressRQ();
                                        emergencyContactRequest = new DocumentsEmergencyContactRQ();
                                        frequentFlyerRequest = new DocumentsFrequentFlyerRQ();
                                        weightCategoryRequest = new DocumentsWeightCategoryRQ();
                                        secureFlightRequest = new DocumentsSecureFlightRQ();
                                        passportRequest = new PassengerDocumentsDetial();

                                        emergencyContactRequest.passengerId = passenger.Id != null ? passenger.Id : null;
                                        frequentFlyerRequest.passengerId = passenger.Id != null ? passenger.Id : null;
                                        weightCategoryRequest.passengerId = passenger.Id != null ? passenger.Id : null;
                                        secureFlightRequest.passengerId = passenger.Id != null ? passenger.Id : null;
                                        passportRequest.passengerId = passenger.Id != null ? passenger.Id : null;
                                        addressRequest.passengerId = passenger.Id != null ? passenger.Id : null;
                                        passengerSegmentList = new List<PassengerSegment>();
                                        passengerSegmentList = passenger?.PassengerSegments?.PassengerSegment;
                                        if (passenger != null)
                                        {
                                            if (passenger.EmergencyContact != null)
                                                emergencyContactRequest.emergencyContact = passenger.EmergencyContact.FirstOrDefault();
                                            if (passenger.LoyaltyAccount != null)
                                            {
                                                frequentFlyerRequest.airline = passenger.LoyaltyAccount.FirstOrDefault()?.MemberAirline;
                                                frequentFlyerRequest.number = passenger.LoyaltyAccount.FirstOrDefault()?.MemberId;
                                            }

                                            // A weight category of "0" is treated as no value and
                                            // leaves the request's weight category unset, while
                                            // the fiscal code is always copied.
                                            if (passenger.WeightCategory != null && passenger.WeightCategory != "0")
                                                weightCategoryRequest.weightCategory = passenger.WeightCategory;
                                            
                                            weightCategoryRequest.fiscalCode = passenger.FiscalCode;

                                            if (passenger.TransportationSecurity != null)
                                                secureFlightRequest.passengerInfo = passenger.TransportationSecurity;

                                            // The visa document stays an empty object when the
                                            // passenger has no visa entry, but it is still
                                            // attached to the passport request.
                                            PassengerDocumentDocument passengerVisaDocument = new PassengerDocumentDocument();
                                            PassengerDocumentDocument passengerDocument = new PassengerDocumentDocument();

                                            if (passenger != null)
                                            {
                                                passengerDocument.PersonName = new PersonName();
                                                passengerType = passenger?.Type?.Value;
                                                passengerDocument.PersonName.First = passenger.PersonName.First;
                                                passengerDocument.PersonName.Middle = passenger.PersonName.Middle;
                                                passengerDocument.PersonName.Last = passenger.PersonName.Last;
                                            }

                                            // Gender and date of birth first come from the
                                            // passenger record; a passport document found below
                                            // overwrites them with its own values.
                                            passengerDocument.Gender = passenger.Gender;
                                            passengerDocument.DateOfBirth = passenger.DateOfBirth;

                                            if (passenger.PassengerDocument?.Count > 0)
                                            {

                                                // The passport is the first document whose type
                                                // equals the name of DOC_SACSType.P, and the visa
                                                // below is the first whose type is the literal
                                                // "VISA"; later matches are ignored.
                                                var passportDetails = (from D in passenger.PassengerDocument
                                                                       where D.Document.Type == Enum.GetName(typeof(DOC_SACSType), DOC_SACSType.P)
                                                                       select D).FirstOrDefault();


                                                if (passportDetails != null)
                                                {
                                                    if (passengerDocument.PersonName == null)
                                                    {
                                                        passengerDocument.PersonName = new PersonName();
                                                        passengerDocument.PersonName.First = passportDetails.Document.PersonName?.First;
                                                        passengerDocument.PersonName.Middle = passportDetails.Document.PersonName?.Middle;
                                                        passengerDocument.PersonName.Last = passportDetails.Document.PersonName?.Last;
                                                        passengerDocument.PersonName.Prefix = passportDetails.Document.PersonName?.Prefix;
                                                    }

                                                    passengerDocument.Gender = passportDetails.Document.Gender;
                                                    passengerDocument.DateOfBirth = passportDetails.Document.DateOfBirth;
                                                    passengerDocument.Number = passportDetails.Document.Number;
                                                    passengerDocument.IssuingCountry = passportDetails.Document.IssuingCountry;
                                                    passengerDocument.Type = passportDetails.Document.Type;
                                                    passengerDocument.Nationality = passportDetails.Document.Nationality;
                                                    passengerDocument.ExpiryDate = passportDetails.Document.ExpiryDate;
                                                    passengerDocument.CountryOfBirth = passportDetails.Document.CountryOfBirth;
                                                    passengerDocument.PlaceOfBirth = passportDetails.Document.PlaceOfBirth;
                                                    passengerDocument.ApplicableCountry = passportDetails.Document.ApplicableCountry;
                                                    passengerDocument.IssuingPlace = passportDetails.Document.IssuingPlace;
                                                    passengerDocument.IssueDate = passportDetails.Document.IssueDate;


                                                }

                                                var visaDetails = (from D in passenger.PassengerDocument
                                                                   where D.Document.Type == "VISA"
                                                                   select D).FirstOrDefault();

                                                if (visaDetails != null)
                                                {
                                                    passengerVisaDocument.Number = visaDetails.Document.Number;
                                                    passengerVisaDocument.IssuingCountry = visaDetails.Document.IssuingCountry;
                                                    passengerVisaDocument.Type = visaDetails.Document.Type;
                                                    passengerVisaDocument.Nationality = visaDetails.Document.Nationality;
                                                    passengerVisaDocument.ApplicableCountry = visaDetails.Document.ApplicableCountry;
                                                    passengerVisaDocument.IssuingPlace = visaDetails.Document.IssuingPlace;
                                                    passengerVisaDocument.IssueDate = visaDetails.Document.IssueDate;

                                                }
                                            }
                                            passportRequest.passengerDocument = passengerDocument;
                                            passportRequest.passengerVisa = passengerVisaDocument;
                                            // applyToInfant is set to true for every passenger's
                                            // address request.
                                            addressRequest.applyToInfant = true;
                                            List<Address> li = new List<Address>();
                                            // Null address entries are skipped and each address
                                            // type is upper-cased; a passenger without addresses
                                            // gets an empty list rather than null.
                                            if (passenger.ContactDetails?.Address?.Count > 0)
                                            {
                                                foreach (var adds in passenger.ContactDetails.Address)
                                                {
                                                    if (adds != null)
                                                        li.Add(new Address
                                                        {
                                                            Street1 = adds.Street1,
                                                            Type = adds.Type?.ToUpper(),
                                                            StateProvince = adds.StateProvince,
                                                            PostalCode = adds.PostalCode,
                                                            City = adds.City,
                                                            Country = adds.Country
                                                        });

                                                }
                                            }
                                            addressRequest.address = li;
                                        }
                                        // Stays true unless some flight in some segment is not
                                        // checked in. The first such flight breaks both loops. A
                                        // passenger with segments A (all flights checked in) and B
                                        // (one flight open) ends false. A passenger with no
                                        // segments counts as checked in for all.
                                        bool isChecked = true;
                                        if (passenger.PassengerSegments?.PassengerSegment?.Count > 0)
                                        {
                                            foreach (var passS in passenger.PassengerSegments.PassengerSegment)
                                            {
                                                if (passS != null)
                                                {
                                                    if (passS.PassengerFlight?.Count > 0)
                                                    {
                                                        foreach (var pFlight in passS.PassengerFlight)
                                                        {
                                                            if (!pFlight.CheckedIn)
                                                            {
                                                                isChecked = false;
                                                                break;
                                                            }
                                                        }

                                                        if (!isChecked)
                                                            break;
                                                    }
                                                }
                                            }
                                        }

                                        // Every non-null passenger gets an entry, starting
                                        // unselected for check-in.
                                        CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.Add(new PassengerInformation
                                        {
                                            PassengerType = passengerType,
                                            passengerSegments = passengerSegmentList,
                                            itinerary = itinerary,
                                            eligibilities = passenger?.Eligibilities?.Eligibility,
                                            passengerID = passenger.Id,
                                            IsPassengerCheckedInForAllSegments = isChecked,
                                            IsPassengerSelectedForCheckin = false,
                                            documentUpdateRQ = new DocumentUpdateRequest
                                            {
                                                documentsAddressRequest = addressRequest,
                                                documentsEmergencyContactRequest = emergencyContactRequest,
                                                documentsFrequentflyerRequest = frequentFlyerRequest,
                                                documentsSecureflightRequest = secureFlightRequest,
                                                documentsPassportRequest = passportRequest,
                                                documentsweightCategoryRequest = weightCategoryRequest
                                            },
                                            FrequentFlyer = passenger?.LoyaltyAccount
                                        });

                                        // Only passengers with a PersonName enter
                                        // PassengerInfoList, so it can be shorter than
                                        // PassengerInformationList.
                                        if(passenger.PersonName != null)
                                        {
                                            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInfoList.Add(new
                                           PassengerInfo { 
                                               PassengerID=passenger.Id,
                                               FirstName=passenger.PersonName.First,
                                               LastName= passenger.PersonName.Last,
                                               MiddleName=passenger.PersonName.Middle,
                                               PassengerType=passenger.Type.Value});
                                        }
                                       
                                    }
                                }

                                // A non-empty restriction list pushes the restriction page, whose
                                // callback continues to the passenger list only when the user
                                // agrees; otherwise the passenger list is pushed at once.
                                var checkInRestriction = new CheckInTravelRestriction();
                                var travelRestrictions = await checkInRestriction.GetCheckinRestrictionCheck(pNRLookupRS);
                                if (travelRestrictions != null && travelRestrictions.Count > 0)
                                {
                                    var travelRestrictionPage = new TravelRestrictionPage(async (HasTravelRestrictionAgreed) =>
                                    {
                                        if (HasTravelRestrictionAgreed)
                                            await CheckInPassengerListPage(pNRLookupRS);
                                    }, travelRestrictions);
                                    travelRestrictionPage.BarBackgroundColor = Xamarin.Forms.Color.White;
                                    await PageService.GetPageServiceInstance.OnPushAsync(travelRestrictionPage);
                                }
                                else
                                {
                                    await CheckInPassengerListPage(pNRLookupRS);
                                }
                            }
                            else
                            {
                                pNRLookupRS.MessageAPI.ToToast(ToastNotificationType.Warning,null);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures while building passenger data or navigating are logged with the
                        // whole response and not rethrown.
                        Utility.ErrorLog(ex,GetType().FullName + "." + GetType().Name,pNRLookupRS);
                    }
                }
                else if (pNRLookupRS.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.ERROR) && pNRLookupRS.GroupCheckinUrl != null)
                {
                    var result = await Shared.PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Information, Resources.GroupCheckinInfo, Resources.Yes, Resources.No);
                    if (result)
                    {
                        var groupCheckinWebViewPage = new CheckIn.GroupCheckinWebViewPage(pNRLookupRS.GroupCheckinUrl);
                        // The bar colour is read from the application resource "etColor", so that
                        // resource must exist at this point.
                        groupCheckinWebViewPage.BarBackgroundColor = (Color)Xamarin.Forms.Application.Current.Resources["etColor"];
                        await PageService.GetPageServiceInstance.OnPushAsync(groupCheckinWebViewPage);
                    }
                }
                else
                {
                  AppUserFreindlyMessage.NullValueMessage();
                }
            }
            else if (pNRLookupRS?.MessageAPI != null)
            {
                pNRLookupRS.MessageAPI.ToToast(ToastNotificationType.Warning, null);
            }
            else
            {
              AppUserFreindlyMessage.NullValueMessage();
            }
        }
         
        /// <summary>
        /// LastName is read when this runs, which can be later, from the restriction page callback,
        /// so it passes whatever the field holds at that moment.
        /// </summary>
        public async Task CheckInPassengerListPage(PNRlookupResponse pNRLookupRS)
        {
           var pushpage= new CheckInPassengerListPage(pNRLookupRS,LastName);
            pushpage.BarBackgroundColor = Xamarin.Forms.Color.White;
            await PageService.GetPageServiceInstance.OnPushAsync(pushpage);
        }

        /// <summary>
        /// Switches to booking-reference mode and restyles the tapped button; the IsBusy check
        /// drops taps that arrive while a submission is in progress.
        /// </summary>
        private void PNRToggleButton_Clicked(Button PnrToggleButton)
        {
            if (IsBusy) { return; }
            using (new BaseViewModel.Busy(this))
            {
                CheckInType = CheckInType.PNR;
                IsTicketNumberVisible = false;
                IsBookingReferenceNoVisible = true;
                IsLastNameVisible = true;
                ChangeButtonColor(PnrToggleButton);
            }
        }

        /// <summary>
        /// Mirror of the booking-reference toggle for ticket-number mode; last name stays visible
        /// in both modes.
        /// </summary>
        private void TicketToggleButton_Clicked(Button ticketToggleButton)
        {
            if (IsBusy) { return; }
            using (new BaseViewModel.Busy(this))
            {
                CheckInType = CheckInType.VCR;
                IsTicketNumberVisible = true;
                IsBookingReferenceNoVisible = false;
                IsLastNameVisible = true;
                ChangeButtonColor(ticketToggleButton);
            }
        }

        /// <summary>
        /// Gives the tapped button the selected style (filled background, white bold text, size 12)
        /// and a sibling the unselected style. It does nothing when the button's parent is not a
        /// Grid.
        /// </summary>
        private void ChangeButtonColor(Button btnShowFareIn)
        {
            if (btnShowFareIn.Parent is Grid parent)
            {
                btnShowFareIn.BorderColor = Color.FromHex("#60AC5D");
                btnShowFareIn.TextColor = Color.FromHex("#FFFFFF");
                btnShowFareIn.BackgroundColor = Color.FromHex("#60AC5D");
                btnShowFareIn.FontSize = 12;
                btnShowFareIn.FontFamily = "RobotoBold";

                foreach (View view in parent.Children)
                {
                    // Only the first non-null child that is not the tapped button is restyled
                    // before the method returns, so any further children keep their current style.
                    if (view != null && view != btnShowFareIn)
                    {
                        (view as Button).FontSize = 10;
                        (view as Button).FontAttributes = FontAttributes.None;
                        (view as Button).BorderColor = Color.FromHex("#60AC5D");
                        (view as Button).TextColor = Color.FromHex("#60AC5D");
                        (view as Button).BackgroundColor = Color.FromHex("#FFFFFF");

                        return;
                    }
                }
            }
        }
        #endregion Methods
    }
}
