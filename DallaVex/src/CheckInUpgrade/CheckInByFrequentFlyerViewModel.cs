/*
 * Backs a screen that looks up a reservation for check-in by last name, frequent flyer program and
 * frequent flyer number. The form properties are validated through their data-annotation
 * attributes each time they are set. The submit command checks connectivity and validation, builds
 * a PNRLookupRQ, records an analytics event and calls the check-in service. On an Ok status it
 * saves the trip, replaces the shared CheckInGlobalVariables CheckInInfo, fills it with
 * per-passenger document requests and name entries, then runs the travel-restriction check before
 * opening the passenger list page. The two Prepare methods load the program picker list and
 * prefill the form from Settings for frequent-flyer logins.
 */
namespace DallaVex.CheckInUpgrade
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Threading.Tasks;
    using DallaVex.CheckIn;
    using DallaVex.Shared;
    using DallaVex.Shared.ViewModels;
    using Plugin.Connectivity;
    using Xamarin.Forms;

    /// <summary>
    /// Holds the lookup form state and the commands bound by the page; validation of the annotated
    /// properties runs through the inherited ValidateProperty, Validate, GetModelValidationResult
    /// and GetFirstInvalidPropertyName members.
    /// </summary>
    public class CheckInByFrequentFlyerViewModel : BaseViewModel
    {
        /// <summary>
        /// Resolved through the Xamarin.Forms DependencyService as a field initializer, so it is
        /// already set when the constructor body calls SetScreenName.
        /// </summary>
        IAnalytics firebaseanalytics = DependencyService.Get<IAnalytics>();
        /// <summary>
        /// Created in the constructor and used only by PrepareFrequntFlyerProgramList to fetch the
        /// programs offered in the picker.
        /// </summary>
        IFrequentFlyerProgramService frequentFlyerProgramService;

        /// <summary>
        /// Created in the constructor and used by the submit path for the reservation lookup.
        /// </summary>
        private ICheckInService checkInService;
        private string lastName;
        private string frequentFlyerNo;
        private string frequentFlyerProgram;

        /// <summary>
        /// Backing field for CheckInType; both the submit path and
        /// PrepareCheckInByFrequentFlyerViewModel set it to FFP.
        /// </summary>
        private CheckInType checkInType;

        /// <summary>
        /// Required, 2 to 30 characters and letters only; the display name and error texts come
        /// from the shared resources.
        /// </summary>
        [Display(Name = nameof(Resources.LastName), ResourceType = typeof(Shared.Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.LastNameIsRequired), ErrorMessageResourceType = typeof(Shared.Resources))]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceName = nameof(Resources.LastNameCanNotBeTooShort), ErrorMessageResourceType = (typeof(Shared.Resources)))]
        [LetterOnly]
        public string LastName
        {
            get => lastName;
            set
            {
                // The value is stored and announced first, then validated, so validation errors
                // are recomputed on every edit, including edits made in code by
                // PrepareCheckInByFrequentFlyerViewModel.
                lastName = value;
                SetPropertyChanged(nameof(LastName));
                ValidateProperty(value, nameof(LastName));
            }
        }

        /// <summary>
        /// Free-text program name, 2 to 256 characters; it is sent as the airline only when
        /// FrequentFlyerProgramObj has no Value.
        /// </summary>
        [Display(Name = nameof(Resources.FrequentFlyer), ResourceType = typeof(Shared.Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.FrequentFlyerProgramIsRequired), ErrorMessageResourceType = typeof(Shared.Resources))]
        [StringLength(256, MinimumLength = 2, ErrorMessageResourceName = nameof(Resources.FrequentFlyerCanNotBeTooShort), ErrorMessageResourceType = (typeof(Shared.Resources)))]
        public string FrequentFlyerProgram
        {
            get => frequentFlyerProgram;
            set
            {
                // Same order as LastName: store, notify, then validate the new value.
                frequentFlyerProgram = value;
                SetPropertyChanged(nameof(FrequentFlyerProgram));

                ValidateProperty(value, nameof(FrequentFlyerProgram));
            }
        }

        /// <summary>
        /// Only required; unlike the other two form fields it has no length rule.
        /// </summary>
        [Display(Name = nameof(Resources.FrequentFlyerNumber), ResourceType = typeof(Shared.Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.FrequentFlyerNoIsRequired), ErrorMessageResourceType = (typeof(Shared.Resources)))]
        public string FrequentFlyerNo
        {
            get => frequentFlyerNo;
            set
            {
                // Store, notify, then validate, so clearing the number in code immediately re-runs
                // the required check.
                frequentFlyerNo = value;
                SetPropertyChanged(nameof(FrequentFlyerNo));
                ValidateProperty(value, nameof(FrequentFlyerNo));
            }

        }

        /// <summary>
        /// Not validated; it only raises a change notification and is copied into the lookup
        /// request on submit.
        /// </summary>
        public CheckInType CheckInType
        {
            get => checkInType;
            set
            {
                checkInType = value;
                SetPropertyChanged(nameof(CheckInType));
            }
        }

        /// <summary>
        /// Selected program from the picker; its Value takes precedence over the
        /// FrequentFlyerProgram text as the airline code, and its NameEN is preferred for
        /// analytics. The constructor creates an empty instance so later code can assign its
        /// members.
        /// </summary>
        public FrequentFlyerProgram FrequentFlyerProgramObj { get; set; }

        /// <summary>
        /// Replaced as a whole by PrepareFrequntFlyerProgramList; as an auto-property its setter
        /// raises no change notification.
        /// </summary>
        public List<FrequentFlyerProgram> FrequentFlyerProgramList { get; set; }

        /// <summary>
        /// Bound to the submit button; runs SubmitCheckInInfo_Clicked without awaiting it.
        /// </summary>
        public System.Windows.Input.ICommand SubmitCheckInButtonClickedCommand { get; private set; }

        public System.Windows.Input.ICommand FrequentFlyerProgramButtonClickedCommand { get; private set; }

        public System.Windows.Input.ICommand CancelFrequentFlyerProgramInfoButtonClickedCommand { get; private set; }

        public System.Windows.Input.ICommand TransparentBoxClickedCommand { get; private set; }

        /// <summary>
        /// Records the screen name, wires the submit command, builds both services, starts with an
        /// empty program list and an empty selected program, and warns when there is no network.
        /// </summary>
        public CheckInByFrequentFlyerViewModel()
        {
            firebaseanalytics.SetScreenName(Shared.ScreenNames.CheckInFlightByFrequentFlyerNumberPage, GetType().Name);

            // The lambda discards the call's result, so errors after the first await surface only
            // through the try blocks inside SubmitCheckInInfo_Clicked.
            SubmitCheckInButtonClickedCommand = new Command(() => { SubmitCheckInInfo_Clicked(); });

            // Each API client is built with a null argument and wrapped by its service class; the
            // same pattern is used for the check-in service below.
            IApiFrequentFlyerProgramService apiFrequentFlyerProgramService = new ApiFrequentFlyerProgramService(null);
            frequentFlyerProgramService = new FrequentFlyerProgramService(apiFrequentFlyerProgramService);

            IApiCheckInService checkinService = new ApiCheckInService(null);
            checkInService = new CheckInService(checkinService);

            FrequentFlyerProgramList = new List<FrequentFlyerProgram>();

            // Only informs the user; construction continues offline so the page can still be
            // shown.
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
            }

            // PrepareCheckInByFrequentFlyerViewModel assigns FrequentFlyerProgramObj.Value and
            // Name directly, which needs this instance to exist.
            FrequentFlyerProgramObj = new FrequentFlyerProgram();
        }

        /// <summary>
        /// async void because it is invoked from a Command; the outer and inner catch blocks log
        /// failures instead of letting them escape. Flow: connectivity, validation, request
        /// building, analytics, lookup, then either filling the shared check-in state and
        /// navigating or showing an error.
        /// </summary>
        private async void SubmitCheckInInfo_Clicked()
        {
            // Returns at once when IsBusy is set; otherwise the whole submit runs inside a Busy
            // scope that is disposed when the method ends, including on the early return below.
            if (IsBusy) return;
            using (new Busy(this))
            {
                // Offline submits stop here, before validation, so no field errors are shown.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                // Validate evaluates all annotated properties; the result list is read next.
                Validate();
                // Created outside the try so the outer catch can log the request even when
                // building it fails.
                PNRLookupRQ pNRLookupRQ = new PNRLookupRQ();
                try
                {
                    // With a null result, null == 0 is false, so a missing result goes to the
                    // scroll-to-first-invalid branch just like a non-empty error list.
                    if (GetModelValidationResult()?.Count == 0)
                    {
                        // The form's CheckInType is set to FFP before being copied into the
                        // request.
                        CheckInType = CheckInType.FFP;
                        pNRLookupRQ.CheckInType = CheckInType;
                        pNRLookupRQ.lastname = LastName;
                        pNRLookupRQ.frequentFlyerNumber = FrequentFlyerNo;

                        // Airline selection example: a picked program with Value "XY" sends "XY";
                        // with Value null and typed text "Sample" it sends "Sample".
                        if(FrequentFlyerProgramObj?.Value != null)
                            pNRLookupRQ.frequentFlyerAirline = FrequentFlyerProgramObj.Value;
                        else
                            pNRLookupRQ.frequentFlyerAirline = FrequentFlyerProgram;

                        // The HUD stays up for the analytics call and the whole lookup and result
                        // processing, including navigation pushes awaited inside it.
                        using (new HUD())
                        {
                            //Analytics
                            CheckInFlightByFlyerNumberAnalticsModel checkInFlightByFlyerNumberAnalticsModel = new CheckInFlightByFlyerNumberAnalticsModel
                            {
                                FlyerNumber = pNRLookupRQ?.frequentFlyerNumber,
                                FlyerProgram = FrequentFlyerProgramObj?.NameEN == null ?  pNRLookupRQ?.frequentFlyerAirline : FrequentFlyerProgramObj.NameEN
                            };
                            // The analytics event is skipped when no IAnalytics implementation was
                            // resolved.
                            if (firebaseanalytics != null)
                            {
                                firebaseanalytics.CheckInFlightByFlyerNumber(checkInFlightByFlyerNumberAnalticsModel);
                            }

                            // The lookup is queued at Fusillade's UserInitiated priority; the
                            // response drives every branch below.
                            var pNRLookupRS = await checkInService.GetCheckInInformationAsync(Fusillade.Priority.UserInitiated, pNRLookupRQ, "Bearer OAUTH-TOKEN");

                            // When the response itself is null, the else-if below finds no
                            // MessageAPI through the conditional access, so the user gets the
                            // null-value message.
                            if (pNRLookupRS != null)
                            {
                                // A response without StatusAPI is treated like a missing response
                                // and shows the null-value message.
                                if (pNRLookupRS.StatusAPI != null)
                                {
                                    try
                                    {
                                        // Compares the status string with the enum member's name
                                        // "Ok" using ordinal, case-sensitive string equality, so a
                                        // status such as "OK" takes the not-Ok branch.
                                        if (pNRLookupRS.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.Ok))
                                        {
                                            // The reservation is saved under its record locator
                                            // and the last name sent in the request before the
                                            // shared check-in state is rebuilt.
                                            await new DallaVex.Shared.ViewModels.SaveMyTripReservation().SaveMyReservation(pNRLookupRS?.reservation?.RecordLocator, pNRLookupRQ?.lastname);
                                            // A fresh CheckInInfo replaces any earlier one, so
                                            // passenger data from a previous lookup is not carried
                                            // into this check-in.
                                            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo = new CheckInInfo();
                                            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PNR = pNRLookupRS?.reservation.RecordLocator;

                                            // Declared once but reassigned for each passenger, so
                                            // every PassengerInformation receives its own request
                                            // objects.
                                            DocumentsAddressRQ documentAddressRQ = null;
                                            DocumentsEmergencyContactRQ documentEmergencyContactRQ = null;
                                            DocumentsFrequentFlyerRQ documentFrequentFlyerRQ = null;
                                            DocumentsWeightCategoryRQ weightCategoryRQ = null;
                                            DocumentsSecureFlightRQ secureFlightRQ = null;
                                            PassengerDocumentsDetial documentPassportRQ = null;
                                            List<PassengerSegment> passengersegmentList = null;


                                            // Sabre conversation cookies are kept in a shared
                                            // static so they outlive this view model; null if the
                                            // response carries none.
                                            SabreCookieGlobalVariables.CheckInConversationCookies = pNRLookupRS?.checkInSabreDataRequest?.SabreCookies;

                                            // One itinerary reference is attached to every
                                            // passenger entry built below.
                                            Itinerary itinerary = pNRLookupRS.reservation.Itinerary;

                                            // A null or empty passenger collection skips all
                                            // processing and navigation and shows MessageAPI as an
                                            // error toast instead.
                                            if (pNRLookupRS.reservation.Passengers.Passenger != null && pNRLookupRS.reservation.Passengers.Passenger.Count() > 0)
                                            {
                                                // Null passenger entries are skipped entirely and
                                                // add nothing to either shared list.
                                                foreach (var item in pNRLookupRS.reservation.Passengers.Passenger)
                                                {
                                                    // Stays empty unless the passenger has a Type value,
                                                    // and is stored as the PassengerType of the
                                                    // information entry.
                                                    string paxType = string.Empty;
                                                    if (item != null)
                                                    {
                                                        documentAddressRQ = new DocumentsAddressRQ();
                                                        documentEmergencyContactRQ = new DocumentsEmergencyContactRQ();
                                                        documentFrequentFlyerRQ = new DocumentsFrequentFlyerRQ();
                                                        weightCategoryRQ = new DocumentsWeightCategoryRQ();
                                                        secureFlightRQ = new DocumentsSecureFlightRQ();

                                                        documentPassportRQ = new PassengerDocumentsDetial();
                                                        // The same passenger Id is copied into each of the
                                                        // six document requests so each request identifies
                                                        // its passenger on its own.
                                                        documentEmergencyContactRQ.passengerId = item.Id != null ? item.Id : null;
                                                        documentFrequentFlyerRQ.passengerId = item.Id != null ? item.Id : null;
                                                        weightCategoryRQ.passengerId = item.Id != null ? item.Id : null;
                                                        secureFlightRQ.passengerId = item.Id != null ? item.Id : null;
                                                        documentPassportRQ.passengerId = item.Id != null ? item.Id : null;
                                                        documentAddressRQ.passengerId = item.Id != null ? item.Id : null;
                                                        // The new list is immediately replaced by the
                                                        // passenger's own segment list, which may be null.
                                                        passengersegmentList = new List<PassengerSegment>();
                                                        passengersegmentList = item?.PassengerSegments?.PassengerSegment;

                                                        if (item != null)
                                                        {
                                                            // Only the first emergency contact is used.
                                                            if (item.EmergencyContact != null)
                                                                documentEmergencyContactRQ.emergencyContact = item.EmergencyContact.FirstOrDefault();

                                                            if (item.LoyaltyAccount != null)
                                                            {
                                                                // Only the first loyalty account supplies the
                                                                // airline and member number; an empty collection
                                                                // leaves both null.
                                                                documentFrequentFlyerRQ.airline = item.LoyaltyAccount.FirstOrDefault()?.MemberAirline;
                                                                documentFrequentFlyerRQ.number = item.LoyaltyAccount.FirstOrDefault()?.MemberId;
                                                            }

                                                            // A weight category of "0" is treated as none and
                                                            // left unset, while the fiscal code is copied
                                                            // regardless.
                                                            if (item.WeightCategory != null && item.WeightCategory != "0")
                                                            {
                                                                weightCategoryRQ.weightCategory = item.WeightCategory;
                                                            }

                                                            weightCategoryRQ.fiscalCode = item.FiscalCode;

                                                            if (item.TransportationSecurity != null)
                                                            {
                                                                secureFlightRQ.passengerInfo = item.TransportationSecurity;
                                                            }

                                                            // Both documents are created for every passenger, so
                                                            // the passport request carries document objects even
                                                            // when the passenger has no documents.
                                                            PassengerDocumentDocument passportDocument = new PassengerDocumentDocument();
                                                            PassengerDocumentDocument visaDocument = new PassengerDocumentDocument();
                                                            if (item != null)
                                                            {
                                                                // The passport document's name, gender and birth
                                                                // date start from the passenger record.
                                                                passportDocument.PersonName = new PersonName();
                                                                paxType = item?.Type?.Value;
                                                                passportDocument.PersonName.First = item.PersonName.First;
                                                                passportDocument.PersonName.Middle = item.PersonName.Middle;
                                                                passportDocument.PersonName.Last = item.PersonName.Last;
                                                            }

                                                            // These two values are overwritten below when a
                                                            // passport document is found.
                                                            passportDocument.Gender = item.Gender;
                                                            passportDocument.DateOfBirth = item.DateOfBirth;

                                                            if (item.PassengerDocument?.Count > 0)
                                                            {
                                                                // The passport is the first document whose type
                                                                // equals the name of DOC_SACSType.P, that is "P".
                                                                PassengerDocument passport = item.PassengerDocument.Where(D => D.Document.Type == Enum.GetName(typeof(DOC_SACSType), DOC_SACSType.P)).FirstOrDefault();
                                                                if (passport != null)
                                                                {
                                                                    // Passport name fields are used only when no name
                                                                    // was set from the passenger record.
                                                                    if (passportDocument.PersonName == null)
                                                                    {
                                                                        passportDocument.PersonName = new PersonName();
                                                                        passportDocument.PersonName.First = passport.Document.PersonName?.First;
                                                                        passportDocument.PersonName.Middle = passport.Document.PersonName?.Middle;
                                                                        passportDocument.PersonName.Last = passport.Document.PersonName?.Last;
                                                                        passportDocument.PersonName.Prefix = passport.Document.PersonName?.Prefix;
                                                                    }
                                                                    // Values from the passport document override the
                                                                    // passenger-record gender and birth date and fill
                                                                    // the passport details.
                                                                    passportDocument.Gender = passport.Document.Gender;
                                                                    passportDocument.DateOfBirth = passport.Document.DateOfBirth;
                                                                    passportDocument.Number = passport.Document.Number;
                                                                    passportDocument.IssuingCountry = passport.Document.IssuingCountry;

                                                                    passportDocument.Type = passport.Document.Type;
                                                                    passportDocument.Nationality = passport.Document.Nationality;
                                                                    passportDocument.ExpiryDate = passport.Document.ExpiryDate;
                                                                    passportDocument.CountryOfBirth = passport.Document.CountryOfBirth;
                                                                    passportDocument.PlaceOfBirth = passport.Document.PlaceOfBirth;

                                                                    passportDocument.ApplicableCountry = passport.Document.ApplicableCountry;
                                                                    passportDocument.IssuingPlace = passport.Document.IssuingPlace;
                                                                    passportDocument.IssueDate = passport.Document.IssueDate;
                                                                }

                                                                // The visa is the first document of literal type
                                                                // "VISA"; only document details are copied, no name,
                                                                // gender or birth date.
                                                                PassengerDocument visa = item.PassengerDocument.Where(D => D.Document.Type == "VISA").FirstOrDefault();
                                                                if (visa != null)
                                                                {
                                                                    visaDocument.Number = visa.Document.Number;
                                                                    visaDocument.IssuingCountry = visa.Document.IssuingCountry;
                                                                    visaDocument.Type = visa.Document.Type;
                                                                    visaDocument.Nationality = visa.Document.Nationality;
                                                                    visaDocument.ApplicableCountry = visa.Document.ApplicableCountry;
                                                                    visaDocument.IssuingPlace = visa.Document.IssuingPlace;
                                                                    visaDocument.IssueDate = visa.Document.IssueDate;
                                                                }
                                                            }

                                                            documentPassportRQ.passengerDocument = passportDocument;
                                                            documentPassportRQ.passengerVisa = visaDocument;
                                                            // Set for every passenger's address request.
                                                            documentAddressRQ.applyToInfant = true;

                                                            // Null addresses are skipped and each Type is
                                                            // upper-cased, for example "home" becomes "HOME";
                                                            // with no addresses an empty list is sent rather
                                                            // than null.
                                                            List<Address> lstAddress = new List<Address>();

                                                            if (item.ContactDetails != null && (item.ContactDetails.Address?.Count > 0))
                                                            {
                                                                foreach (var address in item.ContactDetails.Address)
                                                                {
                                                                    if (address != null)
                                                                    {
                                                                        lstAddress.Add(new Address
                                                                        {
                                                                            Street1 = address.Street1,
                                                                            Type = address.Type?.ToUpper(),
                                                                            StateProvince = address.StateProvince,
                                                                            PostalCode = address.PostalCode,
                                                                            City = address.City,
                                                                            Country = address.Country
                                                                        });
                                                                    }
                                                                }
                                                            }
                                                            documentAddressRQ.address = lstAddress;
                                                        }

                                                        // Starts true, so a passenger with no segments or
                                                        // flights counts as checked in on every segment.
                                                        // Example: segments with flights [checked, checked]
                                                        // and [checked, not checked] give false; the first
                                                        // unchecked flight ends both loops.
                                                        bool isCompletedCheckedIn = true;

                                                        if (item.PassengerSegments != null && (item.PassengerSegments.PassengerSegment?.Count > 0))
                                                        {
                                                            foreach (var segment in item.PassengerSegments.PassengerSegment)
                                                            {
                                                                if (segment != null && (segment.PassengerFlight?.Count > 0))
                                                                {
                                                                    foreach (var C in segment.PassengerFlight)
                                                                    {
                                                                        if (C.CheckedIn == false)
                                                                        {
                                                                            isCompletedCheckedIn = false;
                                                                            break;
                                                                        }
                                                                    }
                                                                    // Stops scanning the remaining segments once one
                                                                    // unchecked flight has been found.
                                                                    if (isCompletedCheckedIn == false) { break; }
                                                                }
                                                            }
                                                        }

                                                        // Every non-null passenger gets an entry, initially
                                                        // not selected for check-in, holding the document
                                                        // update requests built above.
                                                        CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.Add(new PassengerInformation
                                                        {
                                                            PassengerType = paxType,
                                                            passengerSegments = passengersegmentList,
                                                            itinerary = itinerary,
                                                            passengerID = item.Id,
                                                            eligibilities = item?.Eligibilities?.Eligibility,
                                                            IsPassengerCheckedInForAllSegments = isCompletedCheckedIn,
                                                            IsPassengerSelectedForCheckin = false,
                                                            documentUpdateRQ = new DocumentUpdateRequest
                                                            {
                                                                documentsAddressRequest = documentAddressRQ,
                                                                documentsEmergencyContactRequest = documentEmergencyContactRQ,
                                                                documentsFrequentflyerRequest = documentFrequentFlyerRQ,
                                                                documentsSecureflightRequest = secureFlightRQ,
                                                                documentsPassportRequest = documentPassportRQ,
                                                                documentsweightCategoryRequest = weightCategoryRQ
                                                            },
                                                            FrequentFlyer = item?.LoyaltyAccount
                                                        });

                                                        // Name entries are added only for passengers with a
                                                        // PersonName, so PassengerInfoList can be shorter
                                                        // than PassengerInformationList.
                                                        if (item.PersonName != null)
                                                        {
                                                            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInfoList.Add(new PassengerInfo
                                                            {
                                                                PassengerID = item.Id,
                                                                FirstName = item.PersonName.First,
                                                                LastName = item.PersonName.Last,
                                                                MiddleName = item.PersonName.Middle,
                                                                PassengerType = item.Type.Value
                                                            });
                                                        }
                                                    }
                                                }

                                                // The restriction check runs only after every
                                                // passenger has been added to the shared state.
                                                CheckInTravelRestriction checkInTravelRestriction = new CheckInTravelRestriction();
                                                var travelRestrictionResult = await checkInTravelRestriction.GetCheckinRestrictionCheck(pNRLookupRS);

                                                // With restrictions, the restriction page is pushed
                                                // and the passenger list opens only from its
                                                // callback when the user agrees; with none, the
                                                // passenger list opens directly.
                                                if (travelRestrictionResult != null && travelRestrictionResult.Count > 0)
                                                {
                                                    var checkInTravelRestrictionPage = new TravelRestrictionPage(async (HasTravelRestrictionAgreed) =>
                                                    {
                                                        if (HasTravelRestrictionAgreed)
                                                            await CheckInPassengerListPage(pNRLookupRS);
                                                    }, travelRestrictionResult);
                                                    // White navigation bar, matching the passenger list
                                                    // page.
                                                    checkInTravelRestrictionPage.BarBackgroundColor = Color.White;
                                                    await PageService.GetPageServiceInstance.OnPushAsync(checkInTravelRestrictionPage);
                                                }
                                                else
                                                {
                                                    await CheckInPassengerListPage(pNRLookupRS);
                                                }
                                            }
                                            else
                                                Extensions.ToToast(pNRLookupRS.MessageAPI, ToastNotificationType.Error, null);
                                        }
                                        else
                                        {
                                            // Error precedence: joined error list, then MessageAPI
                                            // as a toast, then a generic message. Example: errors
                                            // "A" and "B" are shown as "A,B".
                                            if (pNRLookupRS.ErrorList?.Count > 0)
                                            {
                                                AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",", pNRLookupRS.ErrorList));
                                            }
                                            else if (pNRLookupRS.MessageAPI != null)
                                                pNRLookupRS.MessageAPI.ToToast(ToastNotificationType.Error, null);
                                            else
                                                AppUserFreindlyMessage.StatusNotOkMessage(null);
                                        }
                                    }
                                    catch (Exception exception)
                                    {
                                        // Failures while processing an Ok or error response are
                                        // logged with the response; the name passed is the full
                                        // type name, a dot and the short type name.
                                        Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, pNRLookupRS);
                                    }
                                }
                                else
                                {
                                    AppUserFreindlyMessage.NullValueMessage();
                                }
                            }
                            else if (pNRLookupRS?.MessageAPI != null)
                                pNRLookupRS.MessageAPI.ToToast(ToastNotificationType.Error, null);
                            else
                            {
                                AppUserFreindlyMessage.NullValueMessage();
                            }
                        }
                    }
                    else
                    {
                        // Validation failed, so the page scrolls to the first property that has an
                        // error.
                        ScrollToControlProperty(GetFirstInvalidPropertyName);
                    }
                }
                catch (Exception exception)
                {
                    // Failures before or around the lookup call are logged with the request that
                    // was being built.
                    Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, pNRLookupRQ);
                }
            }

        }

        /// <summary>
        /// Called both from the restriction page callback and directly after a lookup; it passes
        /// the form's current LastName and logs, rather than rethrows, any failure to build or push
        /// the page.
        /// </summary>
        public async Task CheckInPassengerListPage(PNRlookupResponse pNRLookupRS)
        {

            try
            {
                var checkInPassengerListPage = new CheckInPassengerListPage(pNRLookupRS, LastName);
                checkInPassengerListPage.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushAsync(checkInPassengerListPage);
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, GetType().FullName);
            }
        }

        /// <summary>
        /// Loads the picker's program list inside a HUD; there is no catch, so a failing call
        /// propagates to the caller after the HUD is disposed.
        /// </summary>
        public async Task PrepareFrequntFlyerProgramList()
        {
            using (new HUD())
            {
                // Uses the same UserInitiated priority as the reservation lookup.
                var frequentFlyerProgramsResponse = await frequentFlyerProgramService.GetFrequentFlyerProgramsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                // The programs are copied into a new list; a null lstLoyalityProgram makes the
                // List constructor throw ArgumentNullException.
                if (frequentFlyerProgramsResponse != null)
                {
                    // Get the list from api and add in checkin flyer list
                    FrequentFlyerProgramList = new List<FrequentFlyerProgram>(frequentFlyerProgramsResponse.lstLoyalityProgram);
                }
                else
                {
                    // A null response leaves the picker with a single empty program entry instead
                    // of an empty list.
                    FrequentFlyerProgramList = new List<FrequentFlyerProgram> { new FrequentFlyerProgram { }};
                }
            }
        }

        /// <summary>
        /// Prefills the form only for a session logged in with the FFP login type and a non-empty
        /// FlyerID; values the user already entered are kept where the conditions allow. Each
        /// assignment goes through the property setters, so it raises change notifications and runs
        /// validation.
        /// </summary>
        public void PrepareCheckInByFrequentFlyerViewModel()
        {
            if (Settings.Current != null && Settings.Current.FlyerID != null && !string.IsNullOrEmpty(Settings.Current.FlyerID) && Settings.Current.LoginType == Enum.GetName(typeof(LoginType), LoginType.FFP))
            {
            
                // Keeps a typed program name; otherwise applies the fixed default.
                FrequentFlyerProgram = !string.IsNullOrEmpty(FrequentFlyerProgram) ? FrequentFlyerProgram : "Sample Air";

                // Keeps an existing program code; otherwise applies the fixed default code.
                FrequentFlyerProgramObj.Value = !string.IsNullOrEmpty(FrequentFlyerProgramObj?.Value) ? FrequentFlyerProgramObj.Value : "ET";
                // The stored FlyerID is used only when the program code matches "ET" ignoring
                // case, so "et" matches too; any other code clears the number to an empty string.
                FrequentFlyerNo = !string.IsNullOrEmpty(Settings.Current?.FlyerID) && string.Equals(FrequentFlyerProgramObj?.Value, "ET", StringComparison.OrdinalIgnoreCase) ? Settings.Current?.FlyerID.ToString() : "";
                FrequentFlyerProgramObj.Name = !string.IsNullOrEmpty(FrequentFlyerProgram) ? FrequentFlyerProgram : "Sample Air";
                // Last name precedence: the current value, then the stored settings last name,
                // then empty.
                LastName = !string.IsNullOrEmpty(LastName) ? LastName : !string.IsNullOrEmpty(Settings.Current?.LastName) ? Settings.Current?.LastName.ToString() : "";
            }

            // Set for every caller, logged in or not, and followed by the same offline warning as
            // the constructor.
            CheckInType = CheckInType.FFP;
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
            }
        }
    }
}
