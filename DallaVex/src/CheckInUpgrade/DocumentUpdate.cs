/*
 * Builds the passenger document-update request for check-in, sends it, and moves the app to the
 * next page based on the reply. UpdatePaxDocument reads the selected passengers from the shared
 * CheckInGlobalVariables instance and turns each one's sub-requests into a PassengerDetail with
 * numbered ids. It then attaches the current conversation cookies and posts the request through
 * the service built in the constructor. CheckinWithoutDocUpdate posts the same kind of request
 * with every document section null. Both hand an Ok reply to CheckIn, which either rebuilds the
 * global passenger list through PrepareTimaticUpdateVisa when a visa is missing, or opens the
 * payment or boarding pass page. Those methods read and replace the passenger list and cookies, so
 * the visa path changes what the next update sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using DallaVex.Shared;
using Xamarin.Forms;
using Plugin.Connectivity;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Keeps no passenger data of its own. It reads from and writes to global check-in state, so
    /// separate instances act on the same passenger list and cookies.
    /// </summary>
    public class DocumentUpdate
    {
        /// <summary>
        /// Set once by the constructor and used by both sending methods. It is the only instance
        /// state.
        /// </summary>
        private ICheckInService checkInService;

        /// <summary>
        /// The service is built here with a null argument to the API service, so every instance
        /// makes its own service chain.
        /// </summary>
        public DocumentUpdate()
        {
            // The API layer is created first because CheckInService takes it as its constructor
            // argument.
            IApiCheckInService apiCheckInService = new ApiCheckInService(null);
            checkInService = new CheckInService(apiCheckInService);
        }
        /// <summary>
        /// Works in three stages: collect the selected passengers into passengerDetailList, convert
        /// each one into a PassengerDetail inside documentUpdateRQ, then check connectivity and
        /// send. A failure in the conversion stage is logged and ends the method before anything is
        /// sent. Any other exception is caught by the outer handler and logged, so a caller
        /// awaiting this task sees it complete normally.
        /// </summary>
        public async Task UpdatePaxDocument()
        {
            try
            {
                // This is the payload that gets sent. The second stage adds one PassengerDetail to
                // its passengerDetails for each entry of passengerDetailList, in the same order.
                DocumentUpdateRQ documentUpdateRQ = new DocumentUpdateRQ();
                // Intermediate list with one DocumentUpdateRequest for each passenger that will be
                // sent. Its entries point at the passenger's own sub-request objects, which are
                // assigned straight across.
                List<DocumentUpdateRequest> passengerDetailList = new List<DocumentUpdateRequest>();

                //********** Populate Request Model. => passengerDetailList *******************

                foreach (PassengerInformation passengerInformation in CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList)
                {
                    // Only passengers that are selected for check-in and already carry a document
                    // update request are sent. All other passengers are left out of the request
                    // entirely.
                    if (passengerInformation != null && passengerInformation.IsPassengerSelectedForCheckin && passengerInformation.documentUpdateRQ != null)
                    {
                        // The passenger id comes first from the passenger itself. Otherwise it is
                        // taken from the sub-requests in a fixed order: weight category, passport,
                        // secure flight, frequent flyer, address. If none of them has an id, it
                        // stays as an empty string.
                        string passengerId = "";
                        // IsNullOrEmpty treats an empty passengerID like a missing one. The
                        // sub-request checks below only test for null, so an empty sub-request id
                        // is accepted and ends the search.
                        if (!string.IsNullOrEmpty(passengerInformation.passengerID))
                        {
                            passengerId = passengerInformation.passengerID;
                        }
                        else
                        {
                            // Example: with passengerID empty, a null weight category request and
                            // a passport request whose id is "P2", the resolved id is "P2", even
                            // if a later sub-request holds another id.
                            if (passengerInformation.documentUpdateRQ.documentsweightCategoryRequest != null && passengerInformation.documentUpdateRQ.documentsweightCategoryRequest.passengerId != null)
                            {
                                passengerId = passengerInformation.documentUpdateRQ.documentsweightCategoryRequest.passengerId;
                            }
                            else if (passengerInformation.documentUpdateRQ.documentsPassportRequest != null && passengerInformation.documentUpdateRQ.documentsPassportRequest.passengerId != null)
                            {
                                passengerId = passengerInformation.documentUpdateRQ.documentsPassportRequest.passengerId;
                            }
                            else if (passengerInformation.documentUpdateRQ.documentsSecureflightRequest != null && passengerInformation.documentUpdateRQ.documentsSecureflightRequest.passengerId != null)
                            {
                                passengerId = passengerInformation.documentUpdateRQ.documentsSecureflightRequest.passengerId;
                            }
                            else if (passengerInformation.documentUpdateRQ.documentsFrequentflyerRequest != null && passengerInformation.documentUpdateRQ.documentsFrequentflyerRequest.passengerId != null)
                            {
                                passengerId = passengerInformation.documentUpdateRQ.documentsFrequentflyerRequest.passengerId;
                            }
                            else if (passengerInformation.documentUpdateRQ.documentsAddressRequest != null && passengerInformation.documentUpdateRQ.documentsAddressRequest.passengerId != null)
                            {
                                passengerId = passengerInformation.documentUpdateRQ.documentsAddressRequest.passengerId;
                            }
                        }

                        // After this block every sent passenger always has an emergency contact
                        // request. The decline flag is true exactly when no contact is present,
                        // and the request's passenger id is overwritten with the id resolved
                        // above.
                        if (passengerInformation.documentUpdateRQ.documentsEmergencyContactRequest == null)
                        {
                            // The new object has no emergencyContact. When the conversion stage
                            // reads it, the contact is null, so that passenger's emergencyContacts
                            // is set to null. The object is stored on the global passenger, so it
                            // stays there for later calls.
                            passengerInformation.documentUpdateRQ.documentsEmergencyContactRequest = new DocumentsEmergencyContactRQ()
                            {
                                declineEmergencyContact = true,
                                passengerId = passengerId
                            };
                        }
                        else
                        {
                            if (passengerInformation.documentUpdateRQ.documentsEmergencyContactRequest.emergencyContact == null)
                            {
                                passengerInformation.documentUpdateRQ.documentsEmergencyContactRequest.declineEmergencyContact = true;
                            }
                            else
                            {
                                passengerInformation.documentUpdateRQ.documentsEmergencyContactRequest.declineEmergencyContact = false;
                            }
                            // Overwriting keeps the contact request's id equal to the resolved id,
                            // even if the stored id was null or different.
                            passengerInformation.documentUpdateRQ.documentsEmergencyContactRequest.passengerId = passengerId;
                        }

                        // passengerId is the resolved id. additionalTravelInformationRequest comes
                        // from the passenger itself rather than from its documentUpdateRQ. The
                        // other six sections are taken from documentUpdateRQ.
                        passengerDetailList.Add(new DocumentUpdateRequest()
                        {
                            additionalTravelInformationRequest = passengerInformation.additionalTravelInformationRequest,
                            passengerId = passengerId,
                            documentsAddressRequest = passengerInformation.documentUpdateRQ.documentsAddressRequest,
                            documentsEmergencyContactRequest = passengerInformation.documentUpdateRQ.documentsEmergencyContactRequest,
                            documentsFrequentflyerRequest = passengerInformation.documentUpdateRQ.documentsFrequentflyerRequest,
                            documentsPassportRequest = passengerInformation.documentUpdateRQ.documentsPassportRequest,
                            documentsSecureflightRequest = passengerInformation.documentUpdateRQ.documentsSecureflightRequest,
                            documentsweightCategoryRequest = passengerInformation.documentUpdateRQ.documentsweightCategoryRequest,
                        });
                    }
                }


                // ==================== Sabre Format ================================//
                try
                {
                    // Each pass builds one PassengerDetail. Emergency contacts, loyalty accounts,
                    // documents, transportation security and weight category are set to null when
                    // they have no data. Addresses are never nulled, so they keep whatever the new
                    // instance starts with.
                    foreach (DocumentUpdateRequest passenger in passengerDetailList)
                    {
                        // This counter numbers the address ids per passenger. For a passenger "P1"
                        // with two addresses the ids are "P1.ad1" and "P1.ad2". The same variable
                        // is later reset to 1 for the single-entry ids.
                        int aCont = 0;
                        // The lists and the transportationSecurity object on this new instance are
                        // used directly below and are not created here.
                        PassengerDetail wPassengerDetail = new PassengerDetail();
                        wPassengerDetail.passengerId = passenger.passengerId;




                        // ================ Address (In one loop with DocumentRequests)

                        if (passenger?.documentsAddressRequest?.address != null)
                        {
                            // Addresses are numbered from 1 in list order. An empty list adds
                            // nothing and leaves aCont at 0.
                            foreach (Address address in passenger.documentsAddressRequest.address)
                            {
                                // The counter is raised before it is used, so the first id ends in
                                // "1", not "0".
                                aCont++;
                                // Each field is copied one by one into the outgoing address type,
                                // including company name and the second street line when they are
                                // present.
                                wPassengerDetail.addresses.Add(new AddressSabre()
                                {
                                    id = passenger?.passengerId + ".ad" + aCont,
                                    city = address.City,
                                    companyName = address.CompanyName,
                                    country = address.Country,
                                    postalCode = address.PostalCode,
                                    stateProvince = address.StateProvince,
                                    street1 = address.Street1,
                                    street2 = address.Street2,
                                    type = address.Type
                                });
                            }
                        }

                        // ================ Emergency


                        EmergencyContact wEmergencyContact = passenger?.documentsEmergencyContactRequest?.emergencyContact;
                        // A contact whose ContactDetails is null is dropped entirely, even if it
                        // has a name and relationship.
                        if (wEmergencyContact?.ContactDetails != null) {
                            // Only one emergency contact is sent per passenger, so its id always
                            // ends in ".ec1".
                            aCont = 1;// Index of wEmergency wAddress, right now only 1
                            wPassengerDetail.emergencyContacts.Add(new EmergencyContactSabre() { 
                                contactDetails = wEmergencyContact.ContactDetails,
                                countryCode = wEmergencyContact.CountryCode,
                                id = passenger?.passengerId + ".ec" + aCont,
                                name = wEmergencyContact.Name,
                                relationship = wEmergencyContact.Relationship
                            });
                        }
                        else wPassengerDetail.emergencyContacts = null;

                        // ================= FREQ FLYER

                        DocumentsFrequentFlyerRQ wDocumentsFrequentFlyer = passenger?.documentsFrequentflyerRequest;
                        // A frequent flyer request object is enough to add a loyalty account, even
                        // when its airline and number are null.
                        if (wDocumentsFrequentFlyer != null)
                            wPassengerDetail.loyaltyAccounts.Add(new LoyaltyAccountSabre() { 
                                memberAirline = wDocumentsFrequentFlyer.airline,
                                memberId = wDocumentsFrequentFlyer.number
                            });
                        else wPassengerDetail.loyaltyAccounts = null;

                        // ================ Addition DOC INFO

                        if (passenger.additionalTravelInformationRequest != null && passenger?.additionalTravelInformationRequest.IsAdditionalVerificationRequired == true)
                        {
                            // The visa document is built from the additional verification data. It
                            // uses the same country code for applicable and issuing country and
                            // has no person name.
                            AdditionalVerificationModel timatic = passenger.additionalTravelInformationRequest;
                            aCont = 1;

                            // This block runs before the passport block. A passenger with both
                            // gets the visa ("P1.vi1") as the first entry of documents and the
                            // passport ("P1.dc1") second.
                            wPassengerDetail.documents.Add(new DocumentSabre()
                            {
                                document = new Document2()
                                {
                                    id = passenger?.passengerId + ".vi" + aCont,
                                    issuingPlace = timatic.IssuePlace,
                                    number = timatic.VisaNumber,
                                    type = "VISA",
                                    issueDate = timatic.IssueDate,
                                    applicableCountry = timatic.CountryCode,
                                    issuingCountry = timatic.CountryCode,
                                    personName = null
                                }
                            });
                        }

                        // ================ Documents
                        PassengerDocumentsDetial wDocumentsPassportRequest = passenger?.documentsPassportRequest;
                        // A passport request without a passengerDocument adds nothing. The
                        // documents list is then nulled below only if there is also no additional
                        // travel information.
                        if (wDocumentsPassportRequest != null)
                        {
                            if (wDocumentsPassportRequest?.passengerDocument != null)
                            {
                                PassengerDocumentDocument wPassengerDocument = wDocumentsPassportRequest?.passengerDocument;
                                aCont = 1;
                                // Every listed field is copied, including the nested name.
                                // PersonName must be non-null here; otherwise the inner catch logs
                                // the error and the method returns without sending.
                                wPassengerDetail.documents.Add(new DocumentSabre()
                                {
                                    document = new Document2()
                                    {
                                        id = passenger?.passengerId + ".dc" + aCont,
                                        applicableCountry = wPassengerDocument.ApplicableCountry,
                                        countryOfBirth = wPassengerDocument.CountryOfBirth,
                                        dateOfBirth = wPassengerDocument.DateOfBirth,
                                        expiryDate = wPassengerDocument.ExpiryDate,
                                        gender = wPassengerDocument.Gender,
                                        issuingCountry = wPassengerDocument.IssuingCountry,
                                        issuingPlace = wPassengerDocument.IssuingPlace,
                                        nationality = wPassengerDocument.Nationality,
                                        number = wPassengerDocument.Number,
                                        personName = new DocumentUpdatePersonName()
                                        {
                                            first = wPassengerDocument.PersonName.First,
                                            last = wPassengerDocument.PersonName.Last,
                                            middle = wPassengerDocument.PersonName.Middle,
                                            prefix = wPassengerDocument.PersonName.Prefix,
                                            raw = wPassengerDocument.PersonName.Raw,
                                            suffix = wPassengerDocument.PersonName.Suffix
                                        },
                                        placeOfBirth = wPassengerDocument.PlaceOfBirth,
                                        type = wPassengerDocument.Type,
                                    }
                                });
                            }
                        }
                        // Is Not loaded to Request so we null it
                        if (wDocumentsPassportRequest?.passengerDocument == null && passenger.additionalTravelInformationRequest == null)
                            wPassengerDetail.documents = null;

                        // ================ TRS

                        DocumentsSecureFlightRQ wDocumentsSecureflightRequest = passenger?.documentsSecureflightRequest;
                        // Secure flight details are sent only when pre-screening data exists.
                        // Known traveller and redress numbers on their own are dropped, and the
                        // pre-screening person name must be non-null here.
                        if (wDocumentsSecureflightRequest?.passengerInfo?.PreScreeningData != null)
                        {
                            PreScreeningData wPreScreeningData = wDocumentsSecureflightRequest.passengerInfo.PreScreeningData;
                            // The known traveller and redress numbers are written onto the
                            // existing transportationSecurity object. Pre-screening data is
                            // replaced by a fresh copy with a new PersonName.
                            wPassengerDetail.transportationSecurity.knownTravelerNumber = wDocumentsSecureflightRequest.passengerInfo.KnownTravelerNumber;
                            wPassengerDetail.transportationSecurity.redressNumber = wDocumentsSecureflightRequest.passengerInfo.RedressNumber;
                            wPassengerDetail.transportationSecurity.preScreeningData = new PreScreeningData()
                            {
                                DateOfBirth = wPreScreeningData.DateOfBirth,
                                Gender = wPreScreeningData.Gender,
                                PersonName = new PersonName()
                                {
                                    First = wPreScreeningData.PersonName.First,
                                    Last = wPreScreeningData.PersonName.Last,
                                    Middle = wPreScreeningData.PersonName.Middle,
                                    Prefix = wPreScreeningData.PersonName.Prefix,
                                    Raw = wPreScreeningData.PersonName.Raw,
                                    Suffix = wPreScreeningData.PersonName.Suffix,
                                }
                            };
                        }
                        else wPassengerDetail.transportationSecurity = null;

                        // ================ Weight Categoty
                        DocumentsWeightCategoryRQ documentsweightCategoryRequest = passenger?.documentsweightCategoryRequest;
                        // Any weight category request sets the field, even when its weightCategory
                        // is null. PrepareTimaticUpdateVisa leaves a "0" weight unset, so such
                        // passengers send a null value here.
                        if (documentsweightCategoryRequest != null)
                        {
                            wPassengerDetail.weightCategory = documentsweightCategoryRequest.weightCategory;
                        }
                        else wPassengerDetail.weightCategory = null;


                        // The detail is added only after all sections are set. An exception
                        // partway through a passenger sends nothing, because the inner catch
                        // returns.
                        documentUpdateRQ.passengerDetails.Add(wPassengerDetail);
                    }

                    // Cookies are attached once for the whole request, after every passenger has
                    // been converted. Their value is read from global state at this moment.
                    documentUpdateRQ.checkInSabreDataRequest = new CookieSabreDataRequest()
                    {
                        SabreCookies = SabreCookieGlobalVariables.CheckInConversationCookies
                    };

                }
                catch (Exception ex)
                {

                    // The logged location joins the type's full name and short name.
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                    // Returning here skips the connectivity check and the service call, so a
                    // failed conversion sends nothing and shows none of the messages below.
                    return;

                }

                // =========== End SabreFormat ==================
                if (!CrossConnectivity.Current.IsConnected)
                {
                    // Connectivity is checked only after the request is fully built, so a
                    // conversion failure is still logged when the device is offline.
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                // The HUD object is disposed when the block ends, including when the service call
                // throws. The exception then reaches the outer catch.
                using (new HUD())
                {
                    // The awaited reply supplies StatusAPI, MessageAPI and ErrorList, which are
                    // read below. A null reply and a null status both lead to the same null-value
                    // message.
                    var documentUpdateRes = await checkInService.DocumentUpdate(Fusillade.Priority.UserInitiated, documentUpdateRQ, "Bearer OAUTH-TOKEN");

                    if (documentUpdateRes != null)
                    {
                        if (documentUpdateRes.StatusAPI != null)
                        {
                            // The status is compared as a string against the enum member's name,
                            // so the service must return exactly that text.
                            if (documentUpdateRes.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.Ok))
                            {
                                // CheckIn is async void, so it is not awaited here. This task and
                                // the HUD block can finish while CheckIn is still running its own
                                // work.
                                CheckIn(documentUpdateRes);
                            }
                            else
                            {
                                // The alert text is the API message followed by a numbered error
                                // list. For example, the message "Failed" with errors "A" and "B"
                                // gives "Failed\n1. A\n2. B\n".
                                string message = documentUpdateRes?.MessageAPI + Environment.NewLine;
                                if (documentUpdateRes.ErrorList?.Count > 0)
                                {
                                    int indexCount = 1;
                                    foreach (string error in documentUpdateRes.ErrorList)
                                    {
                                        // Each pass appends the counter, the error and a newline.
                                        // A null error gives an empty item, because String.Format
                                        // writes null arguments as empty text.
                                        message = String.Format("{0}{1}. {2}{3}", message, indexCount.ToString(), error, Environment.NewLine);
                                        indexCount++;
                                    }
                                }
                                // This call is awaited inside the using block, so the HUD object
                                // is disposed only after it completes. The button text is the
                                // upper-cased Ok resource.
                                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured,
                                                                                  message,
                                                                                  Resources.Ok.ToUpper());
                            }
                        }
                        else
                        {
                            // Reached when a reply arrived but carries no status, so neither the
                            // Ok path nor the error list is used.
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
                // Exceptions from building passengerDetailList and from the send stage end up
                // here. This log uses only the type's full name.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        /// <summary>
        /// This method is async void, so callers cannot await it or see its errors. Every exception
        /// is logged inside it instead. It sends the selected passengers with every document field
        /// null and asks the service to skip the document update.
        /// </summary>
        public async void CheckinWithoutDocUpdate()
        {
            // Unlike UpdatePaxDocument, there is no connectivity check before the service call,
            // and the request is built inside the HUD block.
            try
            {
                using (new HUD())
                {
                    // One detail for each selected passenger, holding only its id. The id comes
                    // from passengerID with no fallback to sub-requests, so it may be null or
                    // empty.
                    List<PassengerDetail> passengerArray = new List<PassengerDetail>();
                    // Starts false, so a set of passengers with no eligibility reasons ends up
                    // with IgnoreTimaticVerify true.
                    bool needsTSAregistration = false;
                    DocumentUpdateRQ request;
                    // If the global instance, its CheckInInfo or the list is null, the request is
                    // still sent, with an empty passengerDetails list.
                    if (CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo?.PassengerInformationList != null)
                    {
                        foreach (var pax in CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList)
                        {
                            if (pax != null && pax.IsPassengerSelectedForCheckin)
                            {
                                passengerArray.Add(
                                    new PassengerDetail
                                    {
                                        passengerId = pax.passengerID,
                                        transportationSecurity = null,
                                        addresses = null,
                                        documents = null,
                                        emergencyContacts = null,
                                        loyaltyAccounts = null,
                                        weightCategory = null
                                    }
                                );
                                // Once one selected passenger needs additional verification, the
                                // eligibilities of the passengers after it are no longer examined.
                                if (!needsTSAregistration && pax.eligibilities != null && pax.eligibilities.Count > 0)
                                {
                                    // Example: eligibilities A with reasons {OTHER} and then B
                                    // with reasons {ADDITIONAL_VERIFICATION_REQUIRED} make the
                                    // flag false after A and true after B, then stop. In the
                                    // reverse order, B alone sets it and the loop stops at once.
                                    foreach(var eligibility in pax.eligibilities)
                                    {
                                        // Eligibilities with a null or empty reason list leave the
                                        // flag as it was.
                                        if (eligibility.Reason != null && eligibility.Reason.Count > 0)
                                        {
                                            // The flag is reassigned for each eligibility that has
                                            // reasons. The break keeps a true result from being
                                            // overwritten by a later eligibility.
                                            needsTSAregistration = eligibility.Reason.Any(x => x.Category == "ADDITIONAL_VERIFICATION_REQUIRED");
                                            if (needsTSAregistration)
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // IgnoreDocumentUpdate is always true here. IgnoreTimaticVerify is the
                    // negation of the flag, so a single selected passenger needing additional
                    // verification makes it false for the whole request.
                    request = new DocumentUpdateRQ {
                        passengerDetails = passengerArray,
                        IgnoreDocumentUpdate = true,
                        IgnoreTimaticVerify = !needsTSAregistration,
                        checkInSabreDataRequest = new CookieSabreDataRequest()
                        {
                            SabreCookies = SabreCookieGlobalVariables.CheckInConversationCookies
                        }
                    };
                    // Same service, priority and authorization argument as UpdatePaxDocument. Only
                    // the request differs.
                    var documentUpdateRes = await checkInService.DocumentUpdate(Fusillade.Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");

                    if (documentUpdateRes != null)
                    {
                        if (documentUpdateRes.StatusAPI != null)
                        {
                            if (documentUpdateRes.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.Ok))
                            {
                                // Not awaited, as in UpdatePaxDocument. The HUD block here can
                                // close before CheckIn opens its own.
                                CheckIn(documentUpdateRes);
                            }
                            else
                            {
                                // Built the same way as in UpdatePaxDocument: the API message, a
                                // newline, then the numbered errors, each followed by a newline.
                                string message = documentUpdateRes?.MessageAPI + Environment.NewLine;
                                if (documentUpdateRes.ErrorList?.Count > 0)
                                {
                                    int indexCount = 1;
                                    foreach (string error in documentUpdateRes.ErrorList)
                                    {
                                        message = String.Format("{0}{1}. {2}{3}", message, indexCount.ToString(), error, Environment.NewLine);
                                        indexCount++;
                                    }
                                }
                                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured,
                                                                                  message,
                                                                                  Resources.Ok.ToUpper());
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                    else
                    {
                        // A null reply gets the same message as a reply with a null status.
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        /// <summary>
        /// This rebuilds the global passenger list from the reservation in the response, then
        /// reopens the passenger list so visa details can be entered. A passenger stays selected
        /// only if a passenger with the same id was selected in the old list.
        /// </summary>
        private async Task PrepareTimaticUpdateVisa(TimaticVerifyResponse timaticResponse)
        {
            // The old list is kept only to look up which passenger ids were selected. None of its
            // other data carries over to the rebuilt entries.
            List<PassengerInformation> oldPaxList = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList;
            // From here on, the global list holds only passengers rebuilt from the response, in
            // response order.
            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList = new List<PassengerInformation>();
            // PNR is replaced with the record locator of the response reservation.
            CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PNR = timaticResponse?.reservation.RecordLocator;
            // Declared outside the loop, but each non-null passenger gets fresh objects, so no two
            // passengers share sub-request objects.
            DocumentsAddressRQ documentsAddressRequest = null;
            DocumentsEmergencyContactRQ documentsEmergencyContactRequest = null;
            DocumentsFrequentFlyerRQ documentsFrequentflyerRequest = null;
            DocumentsWeightCategoryRQ documentsweightCategoryRequest = null;
            DocumentsSecureFlightRQ documentsSecureflightRequest = null;
            PassengerDocumentsDetial documentsPassportRequest = null;
            List<PassengerSegment> passengerSegements = null;
            // The conversation cookies are replaced with those from the response before the list
            // is rebuilt, so later requests continue the new conversation.
            SabreCookieGlobalVariables.CheckInConversationCookies = timaticResponse.checkInSabreDataRequest?.SabreCookies;
            // The same itinerary object is attached to every rebuilt passenger.
            var itinerary = timaticResponse.reservation.Itinerary;
            // If the Passenger list is null, ?. makes the count null, which is not greater than
            // zero. A missing list is then treated as empty, the global list stays empty, and the
            // pages still change.
            bool isPassengersListNotEmpty = timaticResponse.reservation.Passengers.Passenger?.Count() > 0 ? true : false;

            if (isPassengersListNotEmpty)
            {
                foreach (Passenger paxWithFeatures in timaticResponse.reservation.Passengers.Passenger)
                {
                    // Reset for each passenger. It later takes the passenger's Type value, which
                    // may be null, and becomes PassengerType.
                    String wTypeValue = string.Empty;
                    // Null entries in the response are skipped and get no PassengerInformation.
                    if (paxWithFeatures != null)
                    {
                        documentsAddressRequest = new DocumentsAddressRQ();
                        documentsEmergencyContactRequest = new DocumentsEmergencyContactRQ();
                        documentsFrequentflyerRequest = new DocumentsFrequentFlyerRQ();
                        documentsweightCategoryRequest = new DocumentsWeightCategoryRQ();
                        documentsSecureflightRequest = new DocumentsSecureFlightRQ();
                        documentsPassportRequest = new PassengerDocumentsDetial();
                        // All six sub-requests get the same passenger id, so the id fallback in
                        // UpdatePaxDocument finds the same value whichever one it reads.
                        documentsEmergencyContactRequest.passengerId = paxWithFeatures.Id != null ? paxWithFeatures.Id : null;
                        documentsFrequentflyerRequest.passengerId = paxWithFeatures.Id != null ? paxWithFeatures.Id : null;
                        documentsweightCategoryRequest.passengerId = paxWithFeatures.Id != null ? paxWithFeatures.Id : null;
                        documentsSecureflightRequest.passengerId = paxWithFeatures.Id != null ? paxWithFeatures.Id : null;
                        documentsPassportRequest.passengerId = paxWithFeatures.Id != null ? paxWithFeatures.Id : null;
                        documentsAddressRequest.passengerId = paxWithFeatures.Id != null ? paxWithFeatures.Id : null;

                        passengerSegements = new List<PassengerSegment>();
                        // The new list assigned on the line above is replaced at once by the
                        // passenger's own segment list.
                        passengerSegements = paxWithFeatures?.PassengerSegments?.PassengerSegment;

                        //********** Populate Request Model. => passengerDetailList *******************
                        if (paxWithFeatures != null)
                        {
                            // Only the first emergency contact is kept. The rest are not carried
                            // into the request.
                            if (paxWithFeatures.EmergencyContact != null)
                            {
                                documentsEmergencyContactRequest.emergencyContact = paxWithFeatures.EmergencyContact.FirstOrDefault();
                            }
                            if (paxWithFeatures.LoyaltyAccount != null)
                            {
                                // FirstOrDefault is taken separately for airline and number. An
                                // empty loyalty list leaves both null, but the non-null request
                                // object still produces a loyalty account in UpdatePaxDocument.
                                // The full list is kept as FrequentFlyer.
                                documentsFrequentflyerRequest.airline = paxWithFeatures.LoyaltyAccount.FirstOrDefault()?.MemberAirline;
                                documentsFrequentflyerRequest.number = paxWithFeatures.LoyaltyAccount.FirstOrDefault()?.MemberId;
                            }
                            // A weight category of "0" is treated the same as no weight category,
                            // so the field stays unset.
                            if (paxWithFeatures.WeightCategory != null && paxWithFeatures.WeightCategory != "0")
                            {
                                documentsweightCategoryRequest.weightCategory = paxWithFeatures.WeightCategory;
                            }
                            if (paxWithFeatures.TransportationSecurity != null)
                            {
                                // The whole security object from the response becomes
                                // passengerInfo. UpdatePaxDocument sends it only when its
                                // PreScreeningData is non-null.
                                documentsSecureflightRequest.passengerInfo = paxWithFeatures.TransportationSecurity;
                            }

                            // Both documents are always created and stored on the passport
                            // request. Because passengerDocument is then never null, the next
                            // UpdatePaxDocument always builds a passport entry ending in ".dc1"
                            // for this passenger, even when only booking names are known.
                            var passengerDocument = new PassengerDocumentDocument();
                            var passengerVisa = new PassengerDocumentDocument();

                            //**********  Populate above Passenger Document details *********/
                            if (paxWithFeatures != null)
                            {
                                // The name is first taken from the booking. A passport document,
                                // if found, overwrites it with the passport name.
                                passengerDocument.PersonName = new PersonName();
                                wTypeValue = paxWithFeatures?.Type?.Value;
                                // Only first, middle and last names are copied from the booking.
                                // Prefix, suffix and raw stay unset.
                                passengerDocument.PersonName.First = paxWithFeatures.PersonName.First;
                                passengerDocument.PersonName.Middle = paxWithFeatures.PersonName.Middle;
                                passengerDocument.PersonName.Last = paxWithFeatures.PersonName.Last;
                            }

                            //********** Populate Passport Document details from API Response *********/
                            if (paxWithFeatures.PassengerDocument?.Count > 0)
                            {
                                // Only the first document whose type equals the name of
                                // DOC_SACSType.P is used as the passport. Any later ones are
                                // ignored.
                                var passportDocumnetDetail = paxWithFeatures.PassengerDocument.Where(D => D.Document.Type == Enum.GetName(typeof(DOC_SACSType), DOC_SACSType.P)).FirstOrDefault();
                                if (passportDocumnetDetail != null)
                                {
                                    // A new PersonName replaces the booking name rather than
                                    // merging with it. A passport with no middle name therefore
                                    // clears the booking's middle name.
                                    passengerDocument.PersonName = new PersonName();
                                    passengerDocument.PersonName.First = passportDocumnetDetail.Document.PersonName.First;
                                    passengerDocument.PersonName.Middle = passportDocumnetDetail.Document.PersonName.Middle;
                                    passengerDocument.PersonName.Last = passportDocumnetDetail.Document.PersonName.Last;
                                    // Gender, birth, issue and expiry details come only from the
                                    // passport. Without one, they stay unset on the document that
                                    // will be sent.
                                    passengerDocument.Gender = passportDocumnetDetail.Document.Gender;
                                    passengerDocument.DateOfBirth = passportDocumnetDetail.Document.DateOfBirth;
                                    passengerDocument.Number = passportDocumnetDetail.Document.Number;
                                    passengerDocument.IssuingCountry = passportDocumnetDetail.Document.IssuingCountry;
                                    passengerDocument.Type = passportDocumnetDetail.Document.Type;
                                    passengerDocument.Nationality = passportDocumnetDetail.Document.Nationality;
                                    passengerDocument.ExpiryDate = passportDocumnetDetail.Document.ExpiryDate;
                                    passengerDocument.CountryOfBirth = passportDocumnetDetail.Document.CountryOfBirth;
                                    passengerDocument.PlaceOfBirth = passportDocumnetDetail.Document.PlaceOfBirth;
                                    passengerDocument.ApplicableCountry = passportDocumnetDetail.Document.ApplicableCountry;
                                    passengerDocument.IssuingPlace = passportDocumnetDetail.Document.IssuingPlace;
                                    passengerDocument.IssueDate = passportDocumnetDetail.Document.IssueDate;
                                }

                                //********** Populate Visa Document details from API Response *********/
                                var visaDocumentDetail = paxWithFeatures.PassengerDocument.Where(D => D.Document.Type == "VISA").FirstOrDefault();
                                if (visaDocumentDetail != null)
                                {
                                    // Only seven fields are copied for the visa. Name, birth
                                    // details and expiry date are left unset.
                                    passengerVisa.Number = visaDocumentDetail.Document.Number;
                                    passengerVisa.IssuingCountry = visaDocumentDetail.Document.IssuingCountry;
                                    passengerVisa.Type = visaDocumentDetail.Document.Type;
                                    passengerVisa.Nationality = visaDocumentDetail.Document.Nationality;
                                    passengerVisa.ApplicableCountry = visaDocumentDetail.Document.ApplicableCountry;
                                    passengerVisa.IssuingPlace = visaDocumentDetail.Document.IssuingPlace;
                                    passengerVisa.IssueDate = visaDocumentDetail.Document.IssueDate;
                                }
                            }
                            documentsPassportRequest.passengerDocument = passengerDocument;
                            documentsPassportRequest.passengerVisa = passengerVisa;
                            // The address request is always marked to apply to the infant as well.
                            documentsAddressRequest.applyToInfant = true;
                            // An empty list, not null, is stored when there are no addresses, so
                            // UpdatePaxDocument's address loop simply runs zero times.
                            List<Address> addressList = new List<Address>();
                            if (paxWithFeatures.ContactDetails?.Address?.Count > 0)
                            {
                                foreach (var address in paxWithFeatures.ContactDetails.Address)
                                {
                                    // Null address entries are skipped. The rest get upper-cased
                                    // types, so "home" is stored as "HOME".
                                    if (address != null)
                                    {
                                        // Address types are upper-cased. Company name and second
                                        // street line are not copied from the response.
                                        addressList.Add(new Address()
                                        {
                                            Street1 = address.Street1,
                                            Type = address.Type?.ToUpper(),
                                            StateProvince = address.StateProvince,
                                            PostalCode = address.PostalCode,
                                            City = address.City,
                                            Country = address.Country,
                                        });
                                    }
                                }
                            }
                            documentsAddressRequest.address = addressList;
                        }

                        // A passenger with no segments or no flights counts as checked in for all
                        // segments. The first flight not checked in ends both loops.
                        bool isPassengerCheckedInForAllSegments = true;
                        if (paxWithFeatures.PassengerSegments?.PassengerSegment?.Count > 0)
                        {
                            // Example: segments holding flights [checked, checked] and [checked,
                            // not checked] stop at the second flight of the second segment, with
                            // the flag false.
                            foreach (PassengerSegment segment in paxWithFeatures.PassengerSegments.PassengerSegment)
                            {
                                if (segment != null && segment.PassengerFlight?.Count > 0)
                                {
                                    foreach (PassengerFlight flight in segment.PassengerFlight)
                                    {
                                        // Each flight in a non-empty list must be non-null here.
                                        // Segments that are null or have no flights are passed
                                        // over without changing the flag.
                                        if (!flight.CheckedIn)
                                        {
                                            isPassengerCheckedInForAllSegments = false;
                                            break;
                                        }
                                    }
                                    if (!isPassengerCheckedInForAllSegments)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        bool isPaxSeletedForCheckIn = false;
                        // Selection is matched by passenger id against the list that existed
                        // before this rebuild.
                        if (oldPaxList != null && oldPaxList.Where(i => i.passengerID == paxWithFeatures.Id && i.IsPassengerSelectedForCheckin).FirstOrDefault() != null)
                        {
                            // A passenger who is new in the response, or who was not selected
                            // before, starts unselected and so is not sent by the next
                            // UpdatePaxDocument.
                            isPaxSeletedForCheckIn = true;
                        }
                        // passengerID is set from the same Id, so UpdatePaxDocument uses it
                        // directly unless it is null or empty. additionalTravelInformationRequest
                        // is not set here.
                        CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.Add(new PassengerInformation
                        {
                            PassengerType = wTypeValue,
                            passengerSegments = passengerSegements,
                            itinerary = itinerary,
                            passengerID = paxWithFeatures.Id,
                            eligibilities = paxWithFeatures?.Eligibilities?.Eligibility,
                            IsPassengerCheckedInForAllSegments = isPassengerCheckedInForAllSegments,
                            IsPassengerSelectedForCheckin = isPaxSeletedForCheckIn,
                            documentUpdateRQ = new DocumentUpdateRequest
                            {
                                documentsAddressRequest = documentsAddressRequest,
                                documentsEmergencyContactRequest = documentsEmergencyContactRequest,
                                documentsFrequentflyerRequest = documentsFrequentflyerRequest,
                                documentsSecureflightRequest = documentsSecureflightRequest,
                                documentsPassportRequest = documentsPassportRequest,
                                documentsweightCategoryRequest = documentsweightCategoryRequest
                            },
                            FrequentFlyer = paxWithFeatures?.LoyaltyAccount
                        });
                    }
                }
            }

            // The current page is popped before the passenger list page is pushed, so the two do
            // not stack.
            await PageService.GetPageServiceInstance.OnPopAsync();

            var passengerListPage = new PassengerListPage(false);
            // The page is created and styled before it is pushed, and false is passed to its
            // constructor as given.
            passengerListPage.BarBackgroundColor = Color.White;

            await PageService.GetPageServiceInstance.OnPushAsync(passengerListPage);
        }

        /// <summary>
        /// This method is async void, and every exception is logged inside it. It handles an Ok
        /// response in a set order: a missing visa comes first, then the boarding pass and payment
        /// pages.
        /// </summary>
        public async void CheckIn(CheckInResponse documentUpdateRes)
        {
            // Every exception below, including failures to push pages, is logged here and not
            // passed on, since the method is async void.
            try
            {
                // Connectivity is checked again even though both callers have just sent. An
                // offline device shows the network message and opens no page.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                using (new HUD())
                {
                    
                    // Set when any passenger has a check-in eligibility with a missing-visa
                    // reason. The scan stops at the first such passenger.
                    bool needs_ui_update = false;
                    // If the reply has no reservation or passenger list, no visa check is made and
                    // the boarding pass path is tried.
                    if (documentUpdateRes?.Reservation?.Passengers?.Passenger != null)
                    {
                        foreach (Passenger pax in documentUpdateRes.Reservation.Passengers.Passenger)
                        {
                            if(pax?.Eligibilities?.Eligibility != null)
                            {
                                var list = pax.Eligibilities.Eligibility;
                                // Only check-in eligibilities whose reason is a missing visa
                                // trigger the visa flow. Eligibilities with a null reason list
                                // are skipped.
                                if (list?.Where(e => (e.Type == Enum.GetName(typeof(EligibilityType), EligibilityType.CHECK_IN) &&
                                e.Reason != null && e.Reason.Any(r => r.Category == Enum.GetName(typeof(EligibilityReasonCode), EligibilityReasonCode.PASSENGER_DOES_NOT_HAVE_VISA)))).ToList().Count > 0)
                                {
                                    needs_ui_update = true;
                                    break;
                                }
                            }
                            
                        }
                    }
                    
                    // When a visa is missing, the boarding pass and payment pages are never
                    // reached. The response is repackaged as a Timatic verify response so the
                    // passenger list can be rebuilt from it.
                    if (needs_ui_update)
                    {
                        // The visa message is shown before the passenger list is rebuilt and the
                        // pages are changed.
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.PleaseUpdateVisaInformation);
                        var timaticResponseObj = new TimaticVerifyResponse();
                        // Only the reservation, results and cookies are carried over into the
                        // repackaged response. Boarding passes are not.
                        timaticResponseObj.reservation = documentUpdateRes?.Reservation;
                        timaticResponseObj.results = documentUpdateRes?.Results;
                        timaticResponseObj.checkInSabreDataRequest = documentUpdateRes?.checkInSabreDataRequest;
                        // Awaited, so the pop and push of pages finish before the method returns
                        // inside the HUD block.
                        await PrepareTimaticUpdateVisa(timaticResponseObj);
                        return;
                    }

                    // Boarding passes are only tested for null. An empty collection still leads to
                    // the payment or boarding pass page.
                    if (documentUpdateRes?.BoardingPasses != null)
                    {
                        // The reply's reservation is saved on the global boarding pass response
                        // before either page opens. The object holding it must already exist.
                        CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.BoardingPassResponse.Reservation = documentUpdateRes.Reservation;
                        // A pending payment opens the payment page instead of the boarding pass,
                        // even though boarding passes were returned.
                        if (CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.IsPaymentPending == true)
                        {
                            // The page receives the air extra ids from global state and the
                            // reservation from this reply.
                            CheckInPaymentPage checkInPaymentPage = new CheckInPaymentPage(CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.AirExtraIds, documentUpdateRes.Reservation);
                            await PageService.GetPageServiceInstance.OnPushAsync(checkInPaymentPage);
                            return;
                        }
                        else
                        {
                            BoardingPassPage boardingPassPage = new BoardingPassPage();
                            // The page is built and styled before the platform check, so it is
                            // created even on platforms where it is never shown.
                            boardingPassPage.BarBackgroundColor = Color.White;
                            // The boarding pass opens modally on Android and pushed on iOS. On any
                            // other platform no page is opened.
                            if (Device.RuntimePlatform == "Android")
                            {
                                await PageService.GetPageServiceInstance.OnPushModalAsync(boardingPassPage);
                            }
                            if (Device.RuntimePlatform == "iOS")
                            {
                                await PageService.GetPageServiceInstance.OnPushAsync(boardingPassPage);
                            }
                            // Returning here after either platform branch skips the error message
                            // below.
                            return;
                        }
                    }
                    else
                    {
                        // An Ok status without boarding passes is reported as an error.
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.ErrorHasOccured);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the visa rebuild and from page navigation are logged here with the
                // type's full name.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

    }
}
