/*
 * Runs the continue-check-in action from the reservation trip summary. It looks up the booking for
 * check-in by PNR and last name, and on success rebuilds the shared check-in state from the
 * response before moving to the next page. For each passenger it builds six document update
 * requests, works out whether every flight is already checked in, and appends entries to the two
 * passenger lists of the shared CheckInInfo. CheckInInfo is replaced at the start of every
 * successful lookup, so later check-in screens read only this booking's passengers. Once all
 * passengers are processed, a travel-restriction check decides whether the restriction page or the
 * check-in passenger list comes next. Failures end in a toast or a user-facing message, and
 * exceptions raised after the response arrives are logged rather than shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class MyReservationTripSummaryViewModel : BaseViewModel
    {
        /// <summary>
        /// Called from the continue check-in button. The awaited lookup and the later page push
        /// both run inside the HUD's using block, so the HUD is disposed only after navigation has
        /// been awaited or a message shown. An exception from the lookup call itself is outside the
        /// try below and reaches the caller, though the HUD is still disposed.
        /// </summary>
        public async Task ContinueCheckInBtn_OnClicked()
        {
            // A null PNR is sent as an empty string, the last name is passed as is, and EREDOCPNR
            // selects the lookup type for the check-in service.
            var reservationReq = new CheckInUpgrade.PNRLookupRQ()
            {
                pnr = PNR ?? "",
                CheckInType = CheckInUpgrade.CheckInType.EREDOCPNR,
                lastname = LastName,
            };

            using (HUD hud = new HUD())
            {
                // The request is sent with UserInitiated priority and a fixed authorization header
                // value.
                var reservationInfo = await checkInService.GetCheckInInformationAsync(
                    Fusillade.Priority.UserInitiated, reservationReq, "Bearer OAUTH-TOKEN");
                // The response is processed only when the service returned an object that has a
                // status. A null response or a missing status ends in the null-value message.
                if (reservationInfo != null)
                {
                    if (reservationInfo.StatusAPI is not null)
                    {
                        try
                        {
                            // Enum.GetName yields the member's name, so the status must equal the
                            // string "Success" exactly. Any other value, including a differently
                            // cased "success", goes to the error branch.
                            if (reservationInfo.StatusAPI ==
                                Enum.GetName(typeof(OperationStatus), OperationStatus.Success))
                            {
                                // Replacing CheckInInfo discards passengers stored by any earlier
                                // lookup, so the list additions below start from whatever the new
                                // object holds.
                                CheckInUpgrade.CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo = new();
                                // The PNR stored for later steps is the record locator taken from
                                // the response, not the PNR sent in the request.
                                CheckInUpgrade.CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PNR =
                                    reservationInfo?.reservation.RecordLocator;

                                // These request variables are declared outside the loop but get
                                // new objects for every passenger, so each PassengerInformation
                                // entry keeps its own set.
                                CheckInUpgrade.DocumentsAddressRQ documentsAddressRequest = null;
                                CheckInUpgrade.DocumentsEmergencyContactRQ documentsEmergencyContactRequest = null;
                                CheckInUpgrade.DocumentsFrequentFlyerRQ documentsFrequentflyerRequest = null;
                                CheckInUpgrade.DocumentsWeightCategoryRQ documentsweightCategoryRequest = null;
                                CheckInUpgrade.DocumentsSecureFlightRQ documentsSecureflightRequest = null;
                                CheckInUpgrade.PassengerDocumentsDetial documentsPassportRequest = null;
                                List<CheckInUpgrade.PassengerSegment> ps = null;

                                // Overwrites the shared CheckInConversationCookies with the
                                // cookies from this response. The value becomes null when
                                // checkInSabreDataRequest is absent, replacing any earlier value.
                                Shared.SabreCookieGlobalVariables.CheckInConversationCookies =
                                    reservationInfo?.checkInSabreDataRequest?.SabreCookies;

                                //Itinerary
                                var itinerary = reservationInfo!.reservation.Itinerary;

                                // A null or empty passenger collection skips the per-passenger
                                // work, the restriction check and navigation. It falls to the else
                                // branch that toasts MessageAPI.
                                if (reservationInfo.reservation.Passengers.Passenger?.Count() > 0)
                                {
                                    foreach (var pass in reservationInfo.reservation.Passengers.Passenger)
                                    {
                                        // Null passengers are skipped entirely and add nothing to
                                        // either shared list.
                                        if (pass != null)
                                        {
                                            // type holds an empty string until the passenger's
                                            // Type value is read below. It becomes null when Type
                                            // is null.
                                            string type = string.Empty;

                                            documentsAddressRequest =
                                                new CheckInUpgrade.DocumentsAddressRQ();
                                            documentsEmergencyContactRequest =
                                                new CheckInUpgrade.DocumentsEmergencyContactRQ();
                                            documentsFrequentflyerRequest =
                                                new CheckInUpgrade.DocumentsFrequentFlyerRQ();
                                            documentsweightCategoryRequest =
                                                new CheckInUpgrade.DocumentsWeightCategoryRQ();
                                            documentsSecureflightRequest =
                                                new CheckInUpgrade.DocumentsSecureFlightRQ();
                                            documentsPassportRequest = new CheckInUpgrade.PassengerDocumentsDetial();

                                            // All six requests are keyed by the same passenger Id,
                                            // which may be null.
                                            documentsEmergencyContactRequest.passengerId =
                                                pass.Id == null ? null : pass.Id;
                                            documentsFrequentflyerRequest.passengerId =
                                                pass.Id == null ? null : pass.Id;
                                            documentsweightCategoryRequest.passengerId =
                                                pass.Id == null ? null : pass.Id;
                                            documentsSecureflightRequest.passengerId =
                                                pass.Id == null ? null : pass.Id;
                                            documentsPassportRequest.passengerId = pass.Id == null ? null : pass.Id;
                                            documentsAddressRequest.passengerId =
                                                pass.Id == null ? null : pass.Id;

                                            ps = new List<CheckInUpgrade.PassengerSegment>();
                                            // ps refers to the passenger's own PassengerSegment
                                            // list, or is null when PassengerSegments is absent.
                                            ps = pass?.PassengerSegments?.PassengerSegment;

                                            if (pass is not null)
                                            {
                                                if (pass.EmergencyContact is not null)
                                                {
                                                    // Only the first emergency contact is sent, and an
                                                    // empty collection gives null.
                                                    documentsEmergencyContactRequest.emergencyContact =
                                                        pass.EmergencyContact.FirstOrDefault();
                                                }

                                                if (pass.LoyaltyAccount is not null)
                                                {
                                                    // Airline and member id both come from the first
                                                    // loyalty account. With an empty collection, both
                                                    // stay null through the ?. access.
                                                    documentsFrequentflyerRequest.airline =
                                                        pass.LoyaltyAccount.FirstOrDefault()?.MemberAirline;
                                                    documentsFrequentflyerRequest.number =
                                                        pass.LoyaltyAccount.FirstOrDefault()?.MemberId;
                                                }

                                                if (pass.WeightCategory is not null)
                                                {
                                                    documentsweightCategoryRequest.weightCategory =
                                                        pass.WeightCategory;
                                                }

                                                // The fiscal code is copied even when null, unlike
                                                // the weight category, which is set only when
                                                // present.
                                                documentsweightCategoryRequest.fiscalCode =
                                                    pass.FiscalCode;

                                                if (pass.TransportationSecurity is not null)
                                                {
                                                    // The secure flight request takes the passenger's
                                                    // TransportationSecurity data unchanged.
                                                    documentsSecureflightRequest.passengerInfo =
                                                        pass.TransportationSecurity;
                                                }

                                                // Both documents are always attached to the passport
                                                // request below. A passenger with no passport or
                                                // visa still sends non-null, mostly empty documents.
                                                var passport = new CheckInUpgrade.PassengerDocumentDocument();
                                                var visaInfo = new CheckInUpgrade.PassengerDocumentDocument();
                                                if (pass is not null)
                                                {
                                                    // The passport name comes from the passenger's own
                                                    // PersonName, not from the passport document.
                                                    passport.PersonName = new CheckInUpgrade.PersonName();
                                                    type = pass?.Type?.Value;
                                                    passport.PersonName.First = pass.PersonName.First;
                                                    passport.PersonName.Middle = pass.PersonName.Middle;
                                                    passport.PersonName.Last = pass.PersonName.Last;
                                                }

                                                if (pass.PassengerDocument?.Count > 0)
                                                {
                                                    // Picks the first document whose type equals the
                                                    // name of DOC_SACSType.P, the string "P". For
                                                    // documents typed ["VISA", "P", "P"], the second one
                                                    // is chosen. An entry with a null Document throws
                                                    // here and lands in the catch below.
                                                    var D = pass.PassengerDocument
                                                        .Where(D => D.Document.Type ==
                                                                    Enum.GetName(typeof(DOC_SACSType), DOC_SACSType.P))
                                                        .FirstOrDefault();

                                                    if (D is not null)
                                                    {
                                                        if (passport.PersonName == null)
                                                        {
                                                            passport.PersonName = new CheckInUpgrade.PersonName();
                                                            passport.PersonName.First = D.Document.PersonName?.First;
                                                            passport.PersonName.Middle =
                                                                D.Document.PersonName?.Middle;
                                                            passport.PersonName.Last = D.Document.PersonName?.Last;
                                                        }

                                                        // Copies the identity, birth, issue and expiry
                                                        // fields of the matched passport document as they
                                                        // are, nulls included.
                                                        passport.Gender = D.Document.Gender;
                                                        passport.DateOfBirth = D.Document.DateOfBirth;
                                                        passport.Number = D.Document.Number;
                                                        passport.IssuingCountry = D.Document.IssuingCountry;
                                                        passport.Type = D.Document.Type;
                                                        passport.Nationality = D.Document.Nationality;
                                                        passport.ExpiryDate = D.Document.ExpiryDate;
                                                        passport.CountryOfBirth = D.Document.CountryOfBirth;
                                                        passport.PlaceOfBirth = D.Document.PlaceOfBirth;
                                                        passport.ApplicableCountry = D.Document.ApplicableCountry;
                                                        passport.IssuingPlace = D.Document.IssuingPlace;
                                                        passport.IssueDate = D.Document.IssueDate;
                                                    }

                                                    // The visa lookup is a separate pass over the same
                                                    // documents and matches the literal type "VISA"
                                                    // case-sensitively. With the example above, it picks
                                                    // the first entry.
                                                    var V = pass.PassengerDocument
                                                        .Where(D => D.Document.Type == "VISA").FirstOrDefault();

                                                    if (V is not null)
                                                    {
                                                        // For the visa, only number, issuing country, type,
                                                        // nationality, applicable country, issuing place and
                                                        // issue date are copied. No name, gender, birth or
                                                        // expiry fields are copied.
                                                        visaInfo.Number = V.Document.Number;
                                                        visaInfo.IssuingCountry = V.Document.IssuingCountry;
                                                        visaInfo.Type = V.Document.Type;
                                                        visaInfo.Nationality = V.Document.Nationality;
                                                        visaInfo.ApplicableCountry = V.Document.ApplicableCountry;
                                                        visaInfo.IssuingPlace = V.Document.IssuingPlace;
                                                        visaInfo.IssueDate = V.Document.IssueDate;
                                                    }
                                                }

                                                documentsPassportRequest.passengerDocument = passport;
                                                documentsPassportRequest.passengerVisa = visaInfo;

                                                // applyToInfant is set to true for every passenger's
                                                // address request, adults included.
                                                documentsAddressRequest.applyToInfant = true;
                                                var p = new List<CheckInUpgrade.Address>();
                                                // Builds a fresh address list and skips null
                                                // entries, so two addresses with one null yield a
                                                // one-item list. The list is empty rather than null
                                                // when the passenger has no addresses.
                                                if (pass.ContactDetails?.Address?.Count > 0)
                                                {
                                                    foreach (CheckInUpgrade.Address address in pass.ContactDetails
                                                                 .Address)
                                                    {
                                                        if (address is not null)
                                                        {
                                                            // Type is upper-cased, so "home" becomes "HOME". The
                                                            // other fields are copied as they are.
                                                            p.Add(new CheckInUpgrade.Address()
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

                                                documentsAddressRequest.address = p;
                                            }

                                            // Starts true and turns false at the first flight
                                            // whose CheckedIn equals false. A passenger with no
                                            // segments or no flights counts as checked in for all
                                            // segments.
                                            bool IsPassengerCheckedIn = true;
                                            if (pass?.PassengerSegments?.PassengerSegment?.Count > 0)
                                            {
                                                foreach (CheckInUpgrade.PassengerSegment ps1 in pass
                                                             .PassengerSegments.PassengerSegment)
                                                {
                                                    if (ps1 is not null)
                                                    {
                                                        if (ps1.PassengerFlight?.Count > 0)
                                                        {
                                                            foreach (CheckInUpgrade.PassengerFlight pf in ps1
                                                                         .PassengerFlight)
                                                            {
                                                                // For example, segment A with flights [true, true]
                                                                // and segment B with [true, false] stops at B's
                                                                // second flight. The inner break leaves the flight
                                                                // loop, and the check below leaves the segment loop.
                                                                if (pf.CheckedIn == false)
                                                                {
                                                                    IsPassengerCheckedIn = false;
                                                                    break;
                                                                }
                                                            }

                                                            // Once a flight is found not checked in, the result
                                                            // can no longer change, so scanning the remaining
                                                            // segments stops here.
                                                            if (IsPassengerCheckedIn == false)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // Every non-null passenger gets one entry, which
                                            // starts unselected for check-in. It holds the
                                            // passenger's segments, the shared itinerary,
                                            // eligibilities, loyalty accounts and the six document
                                            // requests built above.
                                            CheckInUpgrade.CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo
                                                .PassengerInformationList.Add(
                                                    new CheckInUpgrade.PassengerInformation()
                                                    {
                                                        PassengerType = type,
                                                        passengerSegments = ps,
                                                        itinerary = itinerary,
                                                        passengerID = pass.Id,
                                                        eligibilities = pass?.Eligibilities?.Eligibility,
                                                        IsPassengerCheckedInForAllSegments = IsPassengerCheckedIn,
                                                        IsPassengerSelectedForCheckin = false,
                                                        documentUpdateRQ = new()
                                                        {
                                                            documentsAddressRequest = documentsAddressRequest,
                                                            documentsEmergencyContactRequest =
                                                                documentsEmergencyContactRequest,
                                                            documentsFrequentflyerRequest =
                                                                documentsFrequentflyerRequest,
                                                            documentsSecureflightRequest =
                                                                documentsSecureflightRequest,
                                                            documentsPassportRequest = documentsPassportRequest,
                                                            documentsweightCategoryRequest =
                                                                documentsweightCategoryRequest
                                                        },
                                                        FrequentFlyer = pass?.LoyaltyAccount,
                                                    }
                                                );
                                            // The passenger list shows the names kept by passenger id, as check-in's other lookups keep them.
                                            if (pass.PersonName != null)
                                                CheckInUpgrade.CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInfoList.Add(new PassengerInfo
                                                {
                                                    PassengerID = pass.Id,
                                                    FirstName = pass.PersonName.First,
                                                    LastName = pass.PersonName.Last,
                                                    MiddleName = pass.PersonName.Middle,
                                                    PassengerType = pass.Type.Value
                                                });
                                        }
                                    }

                                    // Runs once, after every passenger has been stored, and
                                    // receives the whole response.
                                    var restrictions = await new CheckIn.CheckInTravelRestriction()
                                        .GetCheckinRestrictionCheck(reservationInfo);

                                    // A null or empty result means no restrictions and goes
                                    // straight to the passenger list.
                                    if (restrictions?.Count > 0)
                                    {
                                        // The response is kept in the view model field before the
                                        // page is pushed, because the page itself receives only
                                        // the restrictions and CheckInRestrictionDelegate.
                                        checkInReservationInfo = reservationInfo;
                                        var restrictionsPage = new TravelRestrictionPage(CheckInRestrictionDelegate,
                                            restrictions)
                                        {
                                            BarBackgroundColor = Color.White
                                        };
                                        // The push is awaited inside the HUD block, so the HUD is
                                        // disposed only after the push completes.
                                        await PageService.GetPageServiceInstance.OnPushAsync(
                                            restrictionsPage);
                                    }
                                    else
                                    {
                                        // With no restrictions, the same response is passed on to
                                        // the check-in passenger list.
                                        await CheckInPassengerListPage(reservationInfo);
                                    }
                                }
                                else
                                {
                                    // Reached with a Success status but no passengers in the
                                    // response.
                                    reservationInfo.MessageAPI.ToToast();
                                }
                            }
                            else
                            {
                                // Errors are joined with commas, so ["E1", "E2"] is shown as
                                // "E1,E2". The API message is used only when the list is null or
                                // empty, and a null argument is passed when neither exists.
                                if (reservationInfo.ErrorList?.Count > 0)
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",",
                                        reservationInfo.ErrorList));
                                }
                                else if (reservationInfo.MessageAPI is not null)
                                {
                                    reservationInfo.MessageAPI.ToToast();
                                }
                                else
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(null);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Exceptions raised while handling the response are logged together
                            // with the response and are not shown to the user. For an instance of
                            // exactly this class, the tag reads
                            // DallaVex.Booking.MyReservationTripSummaryViewModel.MyReservationTripSummaryViewModel.
                            e.ErrorLog(GetType().FullName + "." + GetType().Name, reservationInfo);
                        }
                    }
                    else
                    {
                        // A response without StatusAPI gets the generic null-value message and no
                        // further processing.
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }
                else if (reservationInfo?.MessageAPI is not null)
                {
                    reservationInfo.MessageAPI.ToToast();
                }
                else
                {
                    // A null response from the service ends here.
                    AppUserFreindlyMessage.NullValueMessage();
                }
            }
        }
    }
}
