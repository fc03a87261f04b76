/*
 * Turns the selected passengers in the shared check-in state into editable rows, lets the user
 * fill in missing data, then sends a document update. The constructor creates only an empty list;
 * PreparePassengerListViewModel must run first to build one row per selected passenger, set its
 * Is...Required flags from CHECK_IN eligibility reasons, and prune the shared documentUpdateRQ
 * objects in place. Tapping a row that still needs data subscribes to the "PassengerDetails"
 * message and opens EditPassengerDetailsPage, whose reply replaces that row. The check-in command
 * refuses while any row is incomplete, then builds the update from the shared entries. The
 * commands share the IsBusy guard and the Busy scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using DallaVex.Shared;
using System.Collections.ObjectModel;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Holds the rows shown in the passenger list and the three commands the view binds to; all
    /// passenger data it edits or sends lives in CheckInGlobalVariables.
    /// </summary>
    public class PassengerListViewModel : BaseViewModel
    {
        /// <summary>
        /// The row last opened in the editor; it starts as an empty model, but the lookup before
        /// opening the editor can set it to null.
        /// </summary>
        private PassengerDetailsModel currentlySelectedPassenger;
        /// <summary>
        /// Rows are added by PreparePassengerListViewModel and replaced one at a time by the editor
        /// reply; the check-in command reads their IsPassengerNotEntered flags.
        /// </summary>
        private ObservableCollection<PassengerDetailsModel> passengerDetailsList;

        /// <summary>
        /// Set through SetPropertyChanged, like PassengerDetailsList, so the binding sees a new
        /// value.
        /// </summary>
        public PassengerDetailsModel CurrentlySelectedPassenger
        {
            get => currentlySelectedPassenger;
            set => SetPropertyChanged(ref currentlySelectedPassenger, value);
        }


        /// <summary>
        /// Edits replace items inside this collection through Remove and Insert rather than
        /// assigning a new collection, so the view is updated through the collection's own change
        /// events.
        /// </summary>
        public ObservableCollection<PassengerDetailsModel> PassengerDetailsList
        {
            get => passengerDetailsList;
            set => SetPropertyChanged(ref passengerDetailsList, value);
        }

        /// <summary>
        /// Assigned once in the constructor; the private setters keep the view from replacing them.
        /// </summary>
        public ICommand PassengerListViewItemSelectedCommand { get; private set; }
        public ICommand CheckInButtonCommand { get; private set; }
        public ICommand CloseButtonCommand { get; private set; }
        

        /// <summary>
        /// Loads no passenger data; a caller must run PreparePassengerListViewModel before the list
        /// has rows.
        /// </summary>
        public PassengerListViewModel()
        {
            CurrentlySelectedPassenger = new PassengerDetailsModel();
            PassengerDetailsList = new ObservableCollection<PassengerDetailsModel>();

            // The tapped row arrives as the command parameter; the async lambda is not awaited by
            // Command, so errors have to be handled inside the called method, which logs them.
            PassengerListViewItemSelectedCommand = new Command<PassengerDetailsModel>(async (passengerDetails) => await PassengerListView_ItemSelectedAsync(passengerDetails));
            // Runs CheckInPassengers without awaiting it; its own try and catch log failures.
            CheckInButtonCommand = new Command(async () => await CheckInPassengers());
            // CloseButton_Clicked is async void, so this command returns before the alert is
            // answered.
            CloseButtonCommand = new Command(() => CloseButton_Clicked());
           
        }

        /// <summary>
        /// Check-In passengers.
        /// </summary>
        private async Task CheckInPassengers()
        {
            // A second tap while a check-in, edit or close is running is ignored here.
            if (IsBusy)
                return;

            // An exception from the lookup, the cleanup loop or UpdatePaxDocument is only logged;
            // the user gets no toast for it.
            try
            {
                // Busy marks the view model busy for the duration, so repeated taps during the
                // update return early at the IsBusy check.
                using (new Busy(this))
                {

                    // Check-in is refused while any row is still incomplete; the editor replaces
                    // rows through MessagingCenter, so this reads the current replacements.
                    if (PassengerDetailsList.Where(pax => pax.IsPassengerNotEntered).ToList().Count > 0)
                    {
                        // Shown with an error style and InvalidInput as its title; the early
                        // return leaves the using block, so the Busy instance is disposed on this
                        // path too.
                        Resources.IncompleteInputPleaseEnterAllPassengerInformation.ToToast(ToastNotificationType.Error, Resources.InvalidInput);
                        return;
                    }

                    // Walks the rows in list order, and each row updates its matching shared
                    // entry.
                    foreach (PassengerDetailsModel passenger in PassengerDetailsList)
                    {
                        // Same substring match as in PreparePassengerListViewModel. If no selected
                        // passenger matches, FirstOrDefault gives null and the dereference below
                        // throws, which the catch logs and the update is then never sent.
                        PassengerInformation selectedPassengerInformation = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.Where(pax => pax != null && pax.IsPassengerSelectedForCheckin == true && passenger?.PaxId != null && passenger.PaxId.Contains(pax.passengerID) == true).FirstOrDefault();

                        // When passport data is not required for this passenger, its passport
                        // request is cleared so UpdatePaxDocument sends no passport section for
                        // it.
                        if (passenger.PassportInfoProp.IsPassportInfoRequired != true && selectedPassengerInformation.documentUpdateRQ != null)
                        {
                            // This writes to the shared entry, so the change stays even if the
                            // later update call fails.
                            selectedPassengerInformation.documentUpdateRQ.documentsPassportRequest = null;
                        }

                    }

                    // The update is built from the shared CheckInInfo entries changed above, not
                    // from this view model's rows.
                    DocumentUpdate documentUpdateService = new DocumentUpdate();
                    // Awaited inside the Busy scope, so the view model stays busy until the update
                    // finishes or throws.
                    await documentUpdateService.UpdatePaxDocument();


                }
            }
            catch (Exception ex)
            {
                // Logs only the type name; no passenger data is attached here, unlike the other
                // two catch blocks.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// Appends rows without clearing PassengerDetailsList first, so each call adds another row
        /// per selected passenger, and the second pass also revisits rows from earlier calls.
        /// </summary>
        public void PreparePassengerListViewModel()
        {
            // Reads the selected passengers from the shared check-in state. Entries are mutated in
            // place, so the cleanups here change what DocumentUpdate later sends.
            List<PassengerInformation> SelectedPassengerList = CheckInGlobalVariables
                .GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList
                .Where(pax => pax.IsPassengerSelectedForCheckin == true).ToList();

            // One exception ends both passes; rows already added stay in the list, and shared
            // entries already pruned stay pruned.
            try
            {
                // Iterates a snapshot taken by ToList, so the shared list is read only once for
                // selection.
                foreach (PassengerInformation pax in SelectedPassengerList)
                {
                    // Repeats the selection filter, so only non-null entries selected for check-in
                    // go further.
                    if (pax != null && pax.IsPassengerSelectedForCheckin == true)
                    {
                        // With no eligibility data, every document request is cleared.
                        // documentUpdateRQ is assumed non-null on this path; a null one throws and
                        // the catch ends the whole loop, so later passengers are not added.
                        if (pax.eligibilities == null)
                        {
                            // No row is added for such a passenger, because the Add call sits in
                            // the else branch below; only the clearing happens.
                            pax.documentUpdateRQ.documentsAddressRequest = null;
                            pax.documentUpdateRQ.documentsPassportRequest = null;
                            pax.documentUpdateRQ.documentsEmergencyContactRequest = null;
                            pax.documentUpdateRQ.documentsFrequentflyerRequest = null;
                            pax.documentUpdateRQ.documentsSecureflightRequest = null;
                            pax.documentUpdateRQ.documentsweightCategoryRequest = null;
                        }
                        else
                        {
                            // for Address
                            Address ResidenceAddress = null;
                            // Both addresses stay null when there is no address request or its
                            // list is empty, so every address field on the row reads null through
                            // the ?. accesses.
                            Address DestinationAddress = null;

                            // for weight category
                            WeightCategory? weightCategory = null;

                            // Never assigned, so the passport Gender falls back to null when the
                            // document has none.
                            string gender = null;

                       


                            //Residence & Destination Address
                            if (pax.documentUpdateRQ != null)
                            {
                                // The checks below run in order: request, address list, then a
                                // non-empty list.
                                if (pax.documentUpdateRQ.documentsAddressRequest != null)
                                {
                                    // The address request is marked to cover the infant too; this
                                    // holds even when no addresses exist.
                                    pax.documentUpdateRQ.documentsAddressRequest.applyToInfant = true;
                                    if (pax.documentUpdateRQ.documentsAddressRequest.address != null)
                                    {

                                        // An empty address list skips the lookups, so neither
                                        // address becomes an empty Address.
                                        if (pax.documentUpdateRQ.documentsAddressRequest.address.Count > 0)
                                        {
                                            // Type match is case-insensitive against the
                                            // AddressType enum name. A missing entry becomes an
                                            // empty Address, so its fields read as null rather
                                            // than the whole Address being null.
                                            ResidenceAddress = pax.documentUpdateRQ.documentsAddressRequest.address.Where(D => D?.Type.ToUpper() == Enum.GetName(typeof(AddressType), AddressType.Residence).ToUpper()).FirstOrDefault() != null ? pax.documentUpdateRQ.documentsAddressRequest.address.Where(D => D?.Type.ToUpper() == Enum.GetName(typeof(AddressType), AddressType.Residence).ToUpper()).FirstOrDefault() : new Address();

                                            // Example: a list holding one entry with Type
                                            // "residence" gives ResidenceAddress that entry, after
                                            // both sides are uppercased, and DestinationAddress a
                                            // new Address, because no entry matches Destination.
                                            DestinationAddress = pax.documentUpdateRQ.documentsAddressRequest.address.Where(D => D?.Type.ToUpper() == Enum.GetName(typeof(AddressType), AddressType.Destination).ToUpper()).FirstOrDefault() != null ? pax.documentUpdateRQ.documentsAddressRequest.address.Where(D => D?.Type.ToUpper() == Enum.GetName(typeof(AddressType), AddressType.Destination).ToUpper()).FirstOrDefault() : new Address();
                                        }

                                    }
                                }
                            }

                            //Weight Category
                            if (pax?.documentUpdateRQ != null)
                            {
                                // The category is derived only when the request exists but carries
                                // no value; otherwise the stored string is parsed, and an
                                // unparsable one leaves weightCategory null.
                                if (pax?.documentUpdateRQ?.documentsweightCategoryRequest != null)
                                {
                                    // The derivation branch runs when the stored weightCategory
                                    // string is null; any non-null string goes to the TryParse
                                    // branch instead.
                                    if (pax != null && pax.documentUpdateRQ?.documentsweightCategoryRequest?.weightCategory == null)
                                    {
                                        // Gender comes from secure-flight pre-screening data
                                        // first, then the passport document. Adults with neither,
                                        // or with a gender other than MALE/FEMALE, get no
                                        // category.
                                        string paxGender = pax?.documentUpdateRQ?.documentsSecureflightRequest?.passengerInfo?.PreScreeningData?.Gender?.ToUpper() ?? pax?.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.Gender?.ToUpper();
                                        // A fiscal code (ADT/CHD/INF) takes precedence;
                                        // PassengerType (ADULT/CHILD/INFANT) is used only when no
                                        // fiscal code is present, even if the code matches none of
                                        // the three.
                                        if (pax != null && pax.documentUpdateRQ?.documentsweightCategoryRequest?.fiscalCode != null)
                                        {
                                            // Example: fiscalCode "adt" and a passport Gender of
                                            // "female" are uppercased to ADT and FEMALE, giving
                                            // ADULT_FEMALE; ADT with no gender from either source
                                            // leaves weightCategory null.
                                            if (pax?.documentUpdateRQ?.documentsweightCategoryRequest?.fiscalCode?.ToUpper() == "ADT" && paxGender != null)
                                            {
                                                if (paxGender == "MALE")
                                                {
                                                    weightCategory = WeightCategory.ADULT_MALE;
                                                }
                                                else if (paxGender == "FEMALE")
                                                {
                                                    weightCategory = WeightCategory.ADULT_FEMALE;
                                                }
                                            }
                                            else if (pax?.documentUpdateRQ?.documentsweightCategoryRequest?.fiscalCode?.ToUpper() == "CHD")
                                            {
                                                // CHD and INF need no gender, so children and
                                                // infants always get a category when their fiscal
                                                // code matches.
                                                weightCategory = WeightCategory.CHILD;
                                            }
                                            else if (pax?.documentUpdateRQ?.documentsweightCategoryRequest?.fiscalCode?.ToUpper() == "INF")
                                            {
                                                // INFANT is set here, but the second pass sends no
                                                // weight request for it.
                                                weightCategory = WeightCategory.INFANT;
                                            }
                                        }
                                        else
                                        {
                                            // Reached only when fiscalCode is null; a null
                                            // PassengerType leaves the category null.
                                            if (pax?.PassengerType != null)
                                            {
                                                // Works like the fiscal-code branch, with ADULT,
                                                // CHILD and INFANT in place of ADT, CHD and INF and
                                                // the same gender rule for adults.
                                                if (pax?.PassengerType?.ToUpper() == "ADULT" && paxGender != null)
                                                {
                                                    if (paxGender == "MALE")
                                                    {
                                                        weightCategory = WeightCategory.ADULT_MALE;
                                                    }
                                                    else if (paxGender == "FEMALE")
                                                    {
                                                        weightCategory = WeightCategory.ADULT_FEMALE;
                                                    }
                                                }
                                                else if (pax?.PassengerType?.ToUpper() == "CHILD")
                                                {
                                                    // Matching is on the uppercased type, so "child" and
                                                    // "Child" both give CHILD.
                                                    weightCategory = WeightCategory.CHILD;
                                                }
                                                else if (pax?.PassengerType?.ToUpper() == "INFANT")
                                                {
                                                    weightCategory = WeightCategory.INFANT;
                                                }
                                            }

                                        }
                                    }
                                    else if (Enum.TryParse(pax?.documentUpdateRQ?.documentsweightCategoryRequest?.weightCategory, out WeightCategory weight))
                                    {
                                        // Example: a stored "CHILD" parses to
                                        // WeightCategory.CHILD; this overload of Enum.TryParse is
                                        // case-sensitive, so "child" fails and the category stays
                                        // null.
                                        weightCategory = weight;
                                    }
                                }
                            }



                            // Each row starts as incomplete and tappable; the real completion
                            // state is set in the second pass below once all flags are known.
                            PassengerDetailsList.Add(new PassengerDetailsModel
                            {
                                PaxId = pax.documentUpdateRQ?.documentsPassportRequest?.passengerId != null ? pax.documentUpdateRQ?.documentsPassportRequest?.passengerId : pax.passengerID,
                                PassengerType = $"{Resources.PassengerType} {(pax.PassengerType != "" ? pax.PassengerType.ToString() : "Unknown")}",

                                PassportInfoProp = new PassportInfoModel
                                {
                                    FirstName = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.PersonName?.First,
                                    LastName = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.PersonName?.Last,
                                    Gender = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.Gender != null ? pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.Gender : gender,
                                    BirthDate = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.DateOfBirth,
                                    Nationality = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.Nationality,
                                    IssuingCountry = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.IssuingCountry,
                                    ExpiryDate = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.ExpiryDate,
                                    DocumentType = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.Type,
                                    DocumentNumber = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.Number,
                                    CountryOfBirth = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.CountryOfBirth,
                                    PlaceOfBirth = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.PlaceOfBirth,
                                    ApplicableCountry = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.ApplicableCountry,
                                    IssuingPlace = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.IssuingPlace,
                                    IssueDate = pax.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.IssueDate,

                                    IsPassportInfoRequired =

                                pax.eligibilities?.Where(e =>
                                        e.Type == Enum.GetName(typeof(EligibilityType), EligibilityType.CHECK_IN) &&
                                        e.Reason != null && e.Reason.Any(r => r.Category == Enum.GetName(typeof(EligibilityReasonCode), EligibilityReasonCode.PASSENGER_DOES_NOT_HAVE_REQUIRED_IDENTITY_DOCUMENTS))).ToList().Count > 0
                                    ? true
                                    : false
                                },
                                AddressInfoProp = new AddressInfoModel
                                {
                                    ResidenceStreetAddress = ResidenceAddress?.Street1,
                                    ResidencePostalCode = ResidenceAddress?.PostalCode,
                                    ResidenceCity = ResidenceAddress?.City,
                                    ResidenceCountry = ResidenceAddress?.Country,
                                    ResidenceState = ResidenceAddress?.StateProvince,
                                    DestinationStreetAddress = DestinationAddress?.Street1,
                                    DestinationPostalCode = DestinationAddress?.PostalCode,
                                    DestinationCity = DestinationAddress?.City,
                                    DestinationCountry = DestinationAddress?.Country,
                                    DestinationState = DestinationAddress?.StateProvince,

                                    IsResidenceAddressRequired =
                                    pax.eligibilities?.Where(e =>
                                        e.Type == Enum.GetName(typeof(EligibilityType), EligibilityType.CHECK_IN) &&
                                        e.Reason != null && e.Reason.Any(r => r.Category == Enum.GetName(typeof(EligibilityReasonCode), EligibilityReasonCode.PASSENGER_DOES_NOT_HAVE_RESIDENCE_ADDRESS_DATA) || r.Category == Enum.GetName(typeof(EligibilityReasonCode), EligibilityReasonCode.PASSENGER_DOES_NOT_HAVE_RESIDENCE_COUNTRY))).ToList().Count > 0
                                    ? true
                                    : false,

                                    IsDestinationAddressRequired =
                                    pax.eligibilities?.Where(e =>
                                        e.Type == Enum.GetName(typeof(EligibilityType), EligibilityType.CHECK_IN) &&
                                        e.Reason != null && e.Reason.Any(r => r.Category == Enum.GetName(typeof(EligibilityReasonCode), EligibilityReasonCode.PASSENGER_DOES_NOT_HAVE_DESTINATION_ADDRESS_DATA))).ToList().Count > 0
                                    ? true
                                    : false
                                },


                                EmergencyContactProp = new EmergencyContactInfoModel
                                {
                                    ContactFirstName = pax.documentUpdateRQ?.documentsEmergencyContactRequest?.emergencyContact?.Name?.Split(' ')?.ToList().FirstOrDefault(),
                                    ContactLastName = pax.documentUpdateRQ?.documentsEmergencyContactRequest?.emergencyContact?.Name?.Split(' ')?.ToList().LastOrDefault(),
                                    ContactPhoneNumber = pax.documentUpdateRQ?.documentsEmergencyContactRequest?.emergencyContact?.ContactDetails,
                                    ContactRelationship = pax.documentUpdateRQ?.documentsEmergencyContactRequest?.emergencyContact?.Relationship,
                                    ContactCountry = pax.documentUpdateRQ?.documentsEmergencyContactRequest?.emergencyContact?.CountryCode,

                                    IsEmergencyContactRequired =
                                    pax.eligibilities?.Where(e =>
                                        e.Type == Enum.GetName(typeof(EligibilityType), EligibilityType.CHECK_IN) &&
                                        e.Reason != null && e.Reason.Any(r => r.Category == Enum.GetName(typeof(EligibilityReasonCode), EligibilityReasonCode.PASSENGER_DOES_NOT_HAVE_REQUIRED_EMERGENCY_CONTACT))).ToList().Count > 0
                                    ? true
                                    : false
                                },
                                WeightCategoryProp = new WeightCategoryInfoModel
                                {
                                    WeightCategory = weightCategory ?? 0,
                                    PassengerType = $"{Resources.PassengerType} {(pax.PassengerType != "" ? pax.PassengerType.ToString() : "Unknown")}",
                                    IsWeightCategoryRequired =
                                        pax.eligibilities?.Where(e =>
                                       e.Type == Enum.GetName(typeof(EligibilityType), EligibilityType.CHECK_IN) && e.Type == Enum.GetName(typeof(EligibilityType), EligibilityType.CHECK_IN) &&
                                       e.Reason != null && e.Reason.Any(r => r.Category == Enum.GetName(typeof(EligibilityReasonCode), EligibilityReasonCode.MISSING_PASSENGER_WEIGHT_CATEGORY))).ToList().Count > 0 &&
                                       (weightCategory == WeightCategory.NotSelected || weightCategory == null)
                                       ? true
                                       : false
                                },
                                AdditionalVerificationProp = new AdditionalVerificationModel
                                {
                                    IsAdditionalVerificationRequired = pax?.eligibilities?.Where(e =>
                                     e.Type == Enum.GetName(typeof(EligibilityType), EligibilityType.CHECK_IN) &&
                                     e.Reason != null && e.Reason.Any(r => r.Category == Enum.GetName(typeof(EligibilityReasonCode), EligibilityReasonCode.PASSENGER_DOES_NOT_HAVE_VISA)))?.ToList().Count > 0
                                     ? true
                                     : false,

                                    IssuePlace = pax.documentUpdateRQ?.documentsPassportRequest?.passengerVisa?.IssuingPlace,
                                    IssueDate = pax.documentUpdateRQ?.documentsPassportRequest?.passengerVisa?.IssueDate,
                                    VisaNumber = pax.documentUpdateRQ?.documentsPassportRequest?.passengerVisa?.Number,
                                    CountryCode = pax?.eligibilities?.Where(e =>
                                     e.Type == Enum.GetName(typeof(EligibilityType), EligibilityType.CHECK_IN) &&
                                     e.Reason != null && e.Reason.Any(r => r.Category == Enum.GetName(typeof(EligibilityReasonCode), EligibilityReasonCode.PASSENGER_DOES_NOT_HAVE_VISA)))?.FirstOrDefault()?.Reason?.FirstOrDefault()?.Property?.FirstOrDefault()?.Value,
                                },
                                // This is to make the view editable.
                                IsPassengerInfoEntered = false,
                                IsPassengerNotEntered = true,
                                ProfileStatus = Resources.TapToEdit,
                                ProfileStatusColor = Color.FromHex("#A4A4A4")
                            });







                        }
                    }
                }


                // Second pass over the list built above: a passenger counts as complete only when
                // none of the six Is...Required flags is true, and each flag stays null when
                // eligibilities is null, so those passengers come out complete.
                foreach (PassengerDetailsModel passenger in PassengerDetailsList)
                {
                    // The flags come from the row built above: each is true when some CHECK_IN
                    // eligibility has a reason with the matching category, and the residence flag
                    // accepts either of two categories. The weight flag also needs the category
                    // still null or NotSelected, so a derived CHILD, for example, removes that
                    // requirement. Example: a passenger whose only reason is
                    // PASSENGER_DOES_NOT_HAVE_VISA has only the verification flag true, so the
                    // result is false.
                    passenger.IsPassengerInfoEntered = !(passenger.AdditionalVerificationProp.IsAdditionalVerificationRequired == true ||
                        passenger.PassportInfoProp.IsPassportInfoRequired == true ||
                        passenger.AddressInfoProp.IsResidenceAddressRequired == true ||
                        passenger.AddressInfoProp.IsDestinationAddressRequired == true ||
                        passenger.EmergencyContactProp.IsEmergencyContactRequired == true ||
                        passenger.WeightCategoryProp.IsWeightCategoryRequired == true);

                    // CheckInPassengers blocks on this flag, and the editor reply can replace the
                    // row with one that carries its own value.
                    passenger.IsPassengerNotEntered = !passenger.IsPassengerInfoEntered;

                    // Show Profile Status
                    if (passenger.IsPassengerInfoEntered == true)
                    {
                        // Matching uses PaxId.Contains(passengerID), a substring test, not
                        // equality; PaxId may come from the passport request's passengerId rather
                        // than passengerID, and the first substring hit wins.
                        var paxInformation = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.Where(pax => pax != null && pax.IsPassengerSelectedForCheckin == true && passenger?.PaxId != null && passenger.PaxId.Contains(pax.passengerID) == true).FirstOrDefault();
                        // Only complete rows get the completed text and the etColor resource;
                        // incomplete rows keep the grey tap-to-edit status set when they were
                        // built.
                        passenger.ProfileStatus = Resources.CompletedProfile;
                        passenger.ProfileStatusColor = (Color)Application.Current.Resources["etColor"];

                        // When no shared entry matches, the row is still shown as complete, but no
                        // shared request is pruned. Otherwise the weight request is rebuilt with
                        // the shared entry's passengerID, not the row's PaxId: a row holding
                        // ADULT_MALE produces weightCategory "ADULT_MALE" through the enum's
                        // ToString.
                        if (paxInformation?.documentUpdateRQ != null)
                        {
                            // For a complete passenger, the frequent-flyer, secure-flight, address
                            // and emergency-contact parts are dropped from the shared request, so
                            // only passport and weight data remain to be sent for them.
                            paxInformation.documentUpdateRQ.documentsFrequentflyerRequest = null;
                            // These clears happen only for rows already complete; incomplete rows
                            // keep every request part until the editor and check-in change them.
                            paxInformation.documentUpdateRQ.documentsSecureflightRequest = null;

                            // The weight-category request is rebuilt from the row's chosen value
                            // rather than kept as received; NotSelected and INFANT produce no
                            // request at all, so nothing is sent for them.
                            paxInformation.documentUpdateRQ.documentsweightCategoryRequest = passenger?.WeightCategoryProp?.WeightCategory != WeightCategory.NotSelected && passenger?.WeightCategoryProp?.WeightCategory != WeightCategory.INFANT ? new DocumentsWeightCategoryRQ
                            {
                                passengerId = paxInformation.passengerID,
                                weightCategory = passenger?.WeightCategoryProp?.WeightCategory.ToString()
                            }
                            : null;
                            // Complete passengers lose their visa model here; any later code
                            // touching AdditionalVerificationProp must allow for null, as
                            // PassengerListView_ItemSelectedAsync does.
                            passenger.AdditionalVerificationProp = null;
                            // The passport request is left in place here; CheckInPassengers
                            // decides later whether to clear it, based on IsPassportInfoRequired.
                            paxInformation.documentUpdateRQ.documentsAddressRequest = null;
                            paxInformation.documentUpdateRQ.documentsEmergencyContactRequest = null;
                        }

                    }





                }
            }
            catch (Exception ex)
            {
                // Logs the selected shared entries with the exception; the rows already built are
                // not logged.
                Utility.ErrorLog(ex, base.GetType().FullName + "." + base.GetType().Name, SelectedPassengerList);
            }
        }

        /// <summary>
        /// Passenger list view item selected async.
        /// </summary>
        /// <param name="passengerDetails">Selected passenger.</param>
        private async Task PassengerListView_ItemSelectedAsync(PassengerDetailsModel passengerDetails)
        {
            // Tapping a row opens the editor only when at least one Is...Required flag is true;
            // rows that are complete, or whose sub-models were cleared, are ignored.
            if (IsBusy)
                return;

            // Set when any of the six requirement flags is true on a non-null sub-model.
            bool checkList = false;

            // Each test checks its sub-model for null first, since a complete row has
            // AdditionalVerificationProp set to null during preparation.
            if (passengerDetails.PassportInfoProp != null && passengerDetails.PassportInfoProp.IsPassportInfoRequired == true)
            {
                checkList = true;
            }
            else if (passengerDetails.AdditionalVerificationProp != null && passengerDetails.AdditionalVerificationProp.IsAdditionalVerificationRequired == true)
            {
                checkList = true;
            }
            else if (passengerDetails.AddressInfoProp != null && passengerDetails.AddressInfoProp.IsDestinationAddressRequired == true)
            {
                checkList = true;
            }
            else if (passengerDetails.AddressInfoProp != null && passengerDetails.AddressInfoProp.IsResidenceAddressRequired == true)
            {
                checkList = true;
            }
            else if (passengerDetails.EmergencyContactProp != null && passengerDetails.EmergencyContactProp.IsEmergencyContactRequired == true)
            {
                checkList = true;
            }
            else if (passengerDetails.WeightCategoryProp != null && passengerDetails.WeightCategoryProp.IsWeightCategoryRequired == true)
            {
                checkList = true;
            }
            // A row with no outstanding requirement returns here, before the busy scope and before
            // any subscription, so nothing changes.
            if (checkList != true)
            {
                return;
            }
            try
            {
                // Busy covers only the subscription and the page push; the reply handler runs
                // later, outside this scope.
                using (new Busy(this))
                {
                    if (passengerDetails != null)
                    {
                        // Details page.
                        MessagingCenter.Unsubscribe<EditPassengerDetailsPage, PassengerDetailsModel>(this, "PassengerDetails");
                        // Delivery needs the same message name and the sender and argument types
                        // EditPassengerDetailsPage and PassengerDetailsModel; a message sent with
                        // other types does not reach this handler.
                        MessagingCenter.Subscribe<EditPassengerDetailsPage, PassengerDetailsModel>(this, "PassengerDetails", async (sender, model) =>
                        {
                            // The edited model replaces the row at the same index, matched by
                            // PaxId equality, keeping list order. The handler unsubscribes itself,
                            // so each push gets one reply.
                            PassengerDetailsModel updatePassenger = PassengerDetailsList.Where(pax => pax.PaxId == model.PaxId).FirstOrDefault();

                            // When no row has the reply's PaxId, nothing is replaced and no
                            // message is shown; the handler still unsubscribes.
                            if (updatePassenger != null)
                            {
                                // The toast branch below runs only when IndexOf cannot find the
                                // row that FirstOrDefault just returned.
                                int index = PassengerDetailsList.IndexOf(updatePassenger);
                                if (index != -1)
                                {
                                    // Example: for a reply matching the third of four rows, Remove
                                    // leaves three rows and Insert puts the model back at index 2,
                                    // keeping the order; the collection raises a change event for
                                    // each step.
                                    PassengerDetailsList.Remove(updatePassenger);
                                    PassengerDetailsList.Insert(index, model);
                                }
                                else
                                {
                                    Resources.PassengerNotFound.ToToast(ToastNotificationType.Error);
                                }
                            }

                            // Runs after the replacement or the no-match case alike, so a second
                            // reply to the same push is ignored.
                            MessagingCenter.Unsubscribe<EditPassengerDetailsPage, PassengerDetailsModel>(this, "PassengerDetails");
                        });

                        // The row is looked up again by PaxId rather than passing the tapped item
                        // straight to the editor.
                        CurrentlySelectedPassenger = PassengerDetailsList.Where(pax => pax.PaxId == passengerDetails.PaxId).FirstOrDefault();

                        // Null when no row has the tapped PaxId; then no page opens, and the
                        // subscription stays until the next tap clears it.
                        if (CurrentlySelectedPassenger != null)
                        {
                            // The editor gets the list's own row object with a white navigation
                            // bar; the edited result comes back only through the message handled
                            // above.
                            EditPassengerDetailsPage passengerDetailsPage = new EditPassengerDetailsPage(CurrentlySelectedPassenger) { BarBackgroundColor = Color.White };
                            // The push is awaited inside the busy scope, so taps on other rows are
                            // ignored until it completes.
                            await PageService.GetPageServiceInstance.OnPushAsync(passengerDetailsPage);
                        }
                    }

                }
            }
            catch (Exception ex)
            {

                // The tapped row is logged with the exception to show which passenger failed.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, passengerDetails);
            }
        }

        /// <summary>
        /// async void: exceptions from the alert or navigation are not caught here. Navigation to
        /// root happens only after the user confirms.
        /// </summary>
        private async void CloseButton_Clicked()
        {
            // Uses the same IsBusy guard as the other commands, so closing is ignored during a
            // check-in or an edit.
            if (IsBusy)
                return;

            // Busy lasts for the whole alert, so other commands stay blocked while the question is
            // open.
            using (new Busy(this))
            {
                // The resource strings give the question and the Yes and No choices; only a true
                // result leads to navigation.
                if (await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSureYouWantToNavigateToHomePage, null, Resources.Yes, Resources.No))
                {
                    // Pops back to the root page; this screen's rows and the shared check-in state
                    // are not reset here.
                    await PageService.GetPageServiceInstance.OnPopToRoot();
                }
            }
        }
    }
}
