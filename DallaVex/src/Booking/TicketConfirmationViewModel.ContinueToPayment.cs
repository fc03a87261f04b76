/*
 * Moves the user from a ticket confirmation to the payment page, first rebuilding the shared
 * booking state that the payment flow reads. When the booking is on hold, a pay-later lookup by
 * PNR and last name plus an airport list fill the singleton's selected flights, airports, trip
 * type, passengers, per-travel-part passenger documents, contact and total price. Otherwise
 * PnrStatus chooses between check-in navigation and copying payment options from MyReservation.
 * Only the paths that set isPushAsync go on to seat initialization, whose pnr is saved through
 * reservation on success, and then to the PaymentPage push. Failures are logged, not rethrown, so
 * the returned task always completes normally.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class TicketConfirmationViewModel : BaseViewModel
    {
        /// <summary>
        /// The result is entirely side effects: properties of the shared BookingGlobalVariables
        /// instance are overwritten in place, and navigation happens through the PageService
        /// singleton.
        /// </summary>
        public async Task BackToManageBookingPage()
        {
            try
            {
                // Gates seat initialization and the payment page push. Only two paths set it true:
                // a successful hold lookup with at least one itinerary part, and the TicketConfirm
                // status.
                var isPushAsync = false;
                if (IsHoldOn)
                {
                    // The HUD is disposed at the end of this using block, so it stays visible
                    // through the PNR lookup, the airport list request and all the state
                    // rebuilding below.
                    using (new HUD())
                    {
                        // Looks up the held booking by PNR and LastName at user-initiated
                        // priority. A null result skips everything below, leaves isPushAsync false
                        // and shows no message.
                        GetPNRBNPLResponse getPNRBNPLResponse =
                            await new BNPLPurchaseService(new ApiBNPLPurchaseService())
                            .GetPNRForBNPLAsync(
                                Fusillade.Priority.UserInitiated,
                                new GetPNRBNPLRequest
                                {
                                    PNR = PNR,
                                    LastName = LastName
                                },
                                "Bearer OAUTH-TOKEN");

                        if (getPNRBNPLResponse != null)
                        {
                            // StatusAPI must equal the name of OperationStatus.OK exactly,
                            // including case, unlike the seat initialization check further down,
                            // which ignores case.
                            if (getPNRBNPLResponse.StatusAPI.Equals(Enum.GetName(typeof(Shared.OperationStatus), Shared.OperationStatus.OK)))
                            {
                                // Overwrites the global Sabre cookies with those in this response,
                                // setting them to null when CookieSabreDataRequest or its cookies
                                // are absent.
                                SabreCookieGlobalVariables.SabreCookies =
                                    getPNRBNPLResponse?.CookieSabreDataRequest?.SabreCookies;

                                // The airport list is used only to turn segment origin and
                                // destination codes into Airport objects below. When it is null or
                                // empty, the codes are wrapped into bare Airport objects instead.
                                AirportsResponse airportsResponse =
                                    await new AirportService(new ApiService())
                                    .GetAllAirportsAsync(
                                        Fusillade.Priority.UserInitiated,
                                        "Bearer OAUTH-TOKEN");

                                // All flight state requires at least one itinerary part. With
                                // none, the user gets the no-trip toast and the payment page is
                                // not reached.
                                if (getPNRBNPLResponse.pnr?.itinerary?.itineraryParts?.Count > 0)
                                {
                                    // Replaces any previously selected flights rather than
                                    // appending to them, so the list ends up holding just the
                                    // outbound part and, if present, the return part of this PNR.
                                    BookingGlobalVariables.GetGlobalVariablesInstance.
                                        SelectedFullFlightDetails.
                                        SelectedFlightList = new List<BrandedResultsItineraryPart>();

                                    // The outbound entry takes departure and duration from the
                                    // first segment, falling back to DateTime.MinValue and 0 when
                                    // that segment is missing. For a part with segments A then B,
                                    // departure is A.departure and duration is A.duration.
                                    BookingGlobalVariables.GetGlobalVariablesInstance.
                                        SelectedFullFlightDetails.
                                        SelectedFlightList.Add
                                        (
                                            new BrandedResultsItineraryPart
                                            {
                                                itineraryPart = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0],
                                                departure = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0] != null
                                            ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0].departure
                                            : DateTime.MinValue,
                                                duration = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0] != null
                                            ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0].duration
                                            : 0
                                            }
                                        );

                                    // Takes the first segment's origin and the last segment's
                                    // destination, so a connecting part X to Y to Z gives
                                    // departure X and arrival Z. A code missing from the list
                                    // yields FirstOrDefault's default value for that airport.
                                    if (airportsResponse?.AirportList?.Count > 0
                                        && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0)
                                    {
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport =
                                        airportsResponse.AirportList.Where(p => p.AirportCode == getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0].origin).FirstOrDefault();

                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport =
                                            airportsResponse.AirportList.Where(p => p.AirportCode == getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1].destination).FirstOrDefault();
                                    }
                                    else
                                    {
                                        // Without an airport list, the raw code fills AirportCode,
                                        // AirportName and Label alike. With no segments at all,
                                        // both airports keep whatever values the shared state
                                        // already held.
                                        if (getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0)
                                        {
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport = new Airport()
                                            {
                                                AirportCode = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0]?.origin,
                                                AirportName = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0]?.origin,
                                                Label = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0]?.origin
                                            };

                                            // Count - 1 is in range because the enclosing check
                                            // requires at least one segment. With a single
                                            // segment, departure and arrival both come from that
                                            // one segment.
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport = new Airport()
                                            {
                                                AirportCode = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1]?.destination,
                                                AirportName = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1]?.destination,
                                                Label = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1]?.destination
                                            };
                                        }
                                    }

                                    // A second itinerary part makes this a return trip. Parts
                                    // beyond index 1 are never added to SelectedFlightList.
                                    if (getPNRBNPLResponse.pnr.itinerary.itineraryParts.Count > 1)
                                    {
                                        // The return entry takes its arrival from its last segment
                                        // but its duration from its first segment, and its
                                        // departure is left unset.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.
                                        SelectedFullFlightDetails.
                                        SelectedFlightList.Add
                                        (
                                            new BrandedResultsItineraryPart
                                            {
                                                itineraryPart = getPNRBNPLResponse.pnr.itinerary.itineraryParts[1],
                                                arrival = getPNRBNPLResponse.pnr.itinerary.itineraryParts[1]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments.Count - 1] != null
                                            ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments.Count - 1].arrival
                                            : DateTime.MinValue,
                                                duration = getPNRBNPLResponse.pnr.itinerary.itineraryParts[1]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[0] != null
                                            ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[0].duration
                                            : 0
                                            }
                                        );

                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType = TripType.ReturnTrip;
                                    }
                                    else
                                    {
                                        // The outbound entry's arrival is filled only here, from
                                        // the last segment of part 0. On a return trip that
                                        // entry's arrival keeps its default value.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType = TripType.SingleTrip;

                                        BookingGlobalVariables.GetGlobalVariablesInstance.
                                            SelectedFullFlightDetails.
                                            SelectedFlightList[0].arrival
                                            = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0
                                            && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1] != null
                                            ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1].arrival
                                            : DateTime.MinValue;
                                    }

                                    // Passenger details, itinerary documents and contact info are
                                    // replaced only when the PNR lists at least one passenger.
                                    // Otherwise the previous values in the shared state remain.
                                    if (getPNRBNPLResponse.pnr.passengers?.Count > 0)
                                    {
                                        BookingGlobalVariables.GetGlobalVariablesInstance.
                                        SelectedFullFlightDetails.
                                        PassengerDetails = getPNRBNPLResponse.pnr.passengers;

                                        // One counter spans every travel part and both the
                                        // travel-part and document passes, so Ids never repeat
                                        // among the entries built here. Example: part one has two
                                        // passengers, giving Ids 1 and 2; their two documents take
                                        // Ids 3 and 4 but are dropped as duplicates; part two's
                                        // entries then start at 5.
                                        int passengerIdInc = 0;
                                        var travelPartsAdditionalDetails =
                                            new List<PassengerItineraryDoc>();
                                        // Produces one PassengerItineraryDoc per travel part, in
                                        // the same order, whether or not a matching segment is
                                        // found.
                                        if (getPNRBNPLResponse?.pnr?.travelPartsAdditionalDetails != null)
                                        {
                                            foreach (var itinerary in getPNRBNPLResponse.pnr.travelPartsAdditionalDetails)
                                            {
                                                var travelPartsAdditionalDetail =
                                                    new PassengerItineraryDoc();

                                                // Assigning FlightNumber
                                                if (getPNRBNPLResponse.pnr.itinerary?.itineraryParts != null)
                                                {
                                                    // Every segment of every itinerary part is compared
                                                    // with the travel part's ref. If several segments
                                                    // share that id the last one wins, and with no match
                                                    // the ref, Origin, Destination and FlightNumber stay
                                                    // unset.
                                                    foreach (var itineraryPart in getPNRBNPLResponse.pnr.itinerary?.itineraryParts)
                                                    {
                                                        if (itineraryPart.segments != null)
                                                        {
                                                            foreach (var segment in itineraryPart.segments)
                                                            {
                                                                if (itinerary.travelPart?.@ref == segment.id)
                                                                {
                                                                    travelPartsAdditionalDetail.@ref = segment.id;
                                                                    travelPartsAdditionalDetail.Origin = segment.origin;
                                                                    travelPartsAdditionalDetail.Destination = segment.destination;
                                                                    // Joins airline code and flight number with no
                                                                    // separator, so code AB and number 123 give AB123.
                                                                    // Null parts concatenate as empty strings.
                                                                    travelPartsAdditionalDetail.FlightNumber = segment.flight?.airlineCode + segment.flight?.flightNumber;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // Passengers & Coupon Details
                                                if (getPNRBNPLResponse.pnr.passengers != null)
                                                {
                                                    // Built fresh for each travel part, so every
                                                    // PassengerItineraryDoc carries its own paxDetails
                                                    // list.
                                                    var passengerDetailsList = new List<PaxDetail>();
                                                    foreach (var passenger in getPNRBNPLResponse.pnr.passengers)
                                                    {
                                                        // Pairs each PNR passenger with this travel part's
                                                        // passenger entries by id. Each match becomes a VCR
                                                        // entry carrying the travel part's seat code and
                                                        // e-ticket number.
                                                        foreach (var passengerItinerary in itinerary.passengers)
                                                        {
                                                            if (passenger.id == passengerItinerary.passenger?.@ref)
                                                            {
                                                                PaxDetail paxDetail = new PaxDetail();

                                                                passengerIdInc++;
                                                                paxDetail.Id = passengerIdInc;
                                                                paxDetail.passengerIndex = passenger.passengerIndex;
                                                                paxDetail.PassengerRef = passengerItinerary.passenger?.@ref;
                                                                paxDetail.prefix = passenger.passengerDetails?.prefix;
                                                                paxDetail.FirstName = passenger.passengerDetails?.firstName;
                                                                paxDetail.LastName = passenger.passengerDetails?.lastName;
                                                                paxDetail.MiddleName = passenger.passengerDetails?.middleName;
                                                                // Formatted as prefix, space, last name, slash,
                                                                // first name, space, middle name. Prefix P, last L,
                                                                // first F and no middle name give "P L/F " with a
                                                                // trailing space.
                                                                paxDetail.FullName = passenger.passengerDetails?.prefix + " " + passenger.passengerDetails?.lastName + "/" + passenger.passengerDetails?.firstName + " " + passenger.passengerDetails?.middleName;
                                                                // Travel-part entries set this to true, and the
                                                                // document entries added below set it to false,
                                                                // which is how the two kinds differ in paxDetails.
                                                                paxDetail.IsSeatApplicable = true;
                                                                paxDetail.DocumentType = "VCR";
                                                                paxDetail.seat = new SeatInitInitializeSeats
                                                                {
                                                                    seatCode = passengerItinerary.seat?.seatCode
                                                                };
                                                                paxDetail.eticketNumber = passengerItinerary.eticketNumber;
                                                                passengerDetailsList.Add(paxDetail);
                                                            }
                                                        }
                                                    }

                                                    // Documents
                                                    if (getPNRBNPLResponse.pnr?.documents != null)
                                                    {
                                                        // Documents come from the whole PNR, not from this
                                                        // travel part, so the same documents are considered
                                                        // again for every travel part. A document qualifies
                                                        // only if it has details, a passenger ref matching a
                                                        // PNR passenger, and at least one coupon.
                                                        foreach (var passenger in getPNRBNPLResponse.pnr.passengers)
                                                        {
                                                            foreach (var document in getPNRBNPLResponse.pnr.documents)
                                                            {
                                                                if (passenger.id == document.passenger?.@ref
                                                                    && document.documentDetails != null
                                                                    && document.passenger != null)
                                                                {
                                                                    if (document.coupons?.Count > 0)
                                                                    {
                                                                        PaxDetail paxDetail = new PaxDetail();

                                                                        // The counter advances before the duplicate check,
                                                                        // so a document entry that is then dropped still
                                                                        // uses up an Id.
                                                                        passengerIdInc++;
                                                                        paxDetail.Id = passengerIdInc;
                                                                        paxDetail.passengerIndex = passenger.passengerIndex;
                                                                        paxDetail.PassengerRef = document.passenger?.@ref;
                                                                        paxDetail.prefix = passenger.passengerDetails?.prefix;
                                                                        paxDetail.FirstName = passenger.passengerDetails?.firstName;
                                                                        paxDetail.LastName = passenger.passengerDetails?.lastName;
                                                                        paxDetail.MiddleName = passenger.passengerDetails?.middleName;
                                                                        paxDetail.FullName = passenger.passengerDetails?.prefix + " " + passenger.passengerDetails?.lastName + "/" + passenger.passengerDetails?.firstName + " " + passenger.passengerDetails?.middleName;
                                                                        paxDetail.IsSeatApplicable = false;
                                                                        paxDetail.eticketNumber = document.documentDetails?.documentNumber;
                                                                        paxDetail.DocumentType = document.documentDetails?.documentType;

                                                                        // A document entry is dropped when any entry already
                                                                        // in this travel part's list has the same e-ticket
                                                                        // number, whether that entry came from the travel
                                                                        // part or from an earlier document. Two null numbers
                                                                        // also compare equal here.
                                                                        var isExistingReservations =
                                                                            passengerDetailsList.Where(item => item.eticketNumber == paxDetail.eticketNumber)?.ToList();
                                                                        if (isExistingReservations?.Count < 1)
                                                                        {
                                                                            passengerDetailsList.Add(paxDetail);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    travelPartsAdditionalDetail.paxDetails = passengerDetailsList;
                                                }

                                                travelPartsAdditionalDetails.Add(travelPartsAdditionalDetail);
                                            }
                                        }
                                        // Replaces the shared itinerary documents even when the
                                        // PNR had no travelPartsAdditionalDetails, in which case
                                        // the list is empty.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.
                                        SelectedFullFlightDetails.
                                        PassengerItineraryDocs = travelPartsAdditionalDetails;

                                        BookingGlobalVariables.GetGlobalVariablesInstance.
                                        SelectedFullFlightDetails.
                                        PaxContactInfo = getPNRBNPLResponse.pnr.contact;
                                    }

                                    // Keeps only the first amount of the first alternative,
                                    // wrapped as one single-amount alternative: [[100 X, 90 Y],
                                    // [80 Z]] becomes [[100 X]]. When no such amount exists,
                                    // TotalPrice keeps its previous value.
                                    if (getPNRBNPLResponse.pnr.priceBreakdown?.price?.alternatives?.Count > 0)
                                    {
                                        if (getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0]?.Count > 0
                                            && getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0][0] != null)
                                        {
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice = new Total()
                                            {
                                                alternatives = new List<List<Amount>>()
                                            {
                                                new List<Amount>()
                                                {
                                                    new Amount()
                                                    {
                                                        amount = getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0][0].amount,
                                                        currency = getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0][0].currency
                                                    }
                                                }
                                            }
                                            };
                                        }
                                    }

                                    // Set only after all the state is rebuilt, so an exception
                                    // while building jumps to the outer catch and skips seat
                                    // initialization and the payment page.
                                    isPushAsync = true;
                                }
                                else
                                {
                                    // Reached when the lookup succeeded but the PNR has no
                                    // itinerary parts.
                                    Resources.ThereIsNoTripInfo.ToToast(ToastNotificationType.Error, null);
                                }
                            }
                            else
                            {
                                // Shows MessageAPI followed by the comma-joined ErrorList, or by
                                // an empty string when there are no errors.
                                AppUserFreindlyMessage.StatusNotOkMessage($"{getPNRBNPLResponse.MessageAPI} {(getPNRBNPLResponse.ErrorList?.Count > 0 ? string.Join(",", getPNRBNPLResponse.ErrorList) : "")}");
                            }
                        }
                    }
                }
                else
                {
                    // When not on hold, the check-in status hands off to check-in navigation and
                    // never reaches the payment page. Any status other than this and TicketConfirm
                    // does nothing.
                    if (PnrStatus == PNRStatus.OnCheckInScreen)
                    {
                        await PageService
                            .GetPageServiceInstance
                            .OnCheckIn(PNR, LastName);
                    }
                    else if (PnrStatus == PNRStatus.TicketConfirm)
                    {
                        // Copies only the payment options from MyReservation, with no lookup. The
                        // flight details already in the shared state are left as they are.
                        BookingGlobalVariables.GetGlobalVariablesInstance.
                                        SelectedFullFlightDetails.
                                        GeneralPaymentOption = MyReservation.GeneralPaymentOption;
                        

                        BookingGlobalVariables.GetGlobalVariablesInstance.
                                        SelectedFullFlightDetails.
                                        CreditOrDebitPaymentOption = MyReservation.CreditOrDebitPaymentOption;

                        

                        isPushAsync = true;
                    }
                }

                if (isPushAsync == true)
                {
                    // Seat initialization has its own catch, so a failure here is logged and the
                    // payment page is still pushed.
                    try
                    {
                        using (new HUD())
                        {
                            // Requests seat initialization for the same PNR and last name with
                            // MTOType.ADD, under a new HUD.
                            InitializeSeatsMTOResponse initializeSeatsMTOResponse =
                            await new MyReservationService(new ApiMyReservationService())
                            .PostSeatInitialization(Fusillade.Priority.UserInitiated,
                            new InitializeSeatsMTORequest
                            {
                                PNR = PNR,
                                LastName = LastName,
                                MTOType = MTOType.ADD
                            },
                            "Bearer OAUTH-TOKEN");

                            // A null response or null StatusAPI is passed over without a message.
                            // A non-OK status, compared ignoring case, shows the error but still
                            // continues to the payment page.
                            if (initializeSeatsMTOResponse?.StatusAPI != null)
                            {
                                if (!string.Equals(initializeSeatsMTOResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage($"{initializeSeatsMTOResponse?.MessageAPI} {(initializeSeatsMTOResponse.ErrorList?.Count > 0 ? string.Join(",", initializeSeatsMTOResponse.ErrorList) : "")}");
                                }
                                else
                                {
                                    // Only an OK response has its pnr persisted through the
                                    // reservation field before the push.
                                    await reservation.SaveReservationAsync(initializeSeatsMTOResponse.pnr);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike the outer handler, this log entry does not include the PNR.
                        Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
                    }

                    // Built with the PNR and both flags true. It is pushed after the seat step
                    // whatever that step's outcome was.
                    var paymentPage = new PaymentPage(true, PNR, true)
                    {
                        BarBackgroundColor = Color.White
                    };

                    await PageService
                        .GetPageServiceInstance
                        .OnPushAsync(paymentPage);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, the state rebuilding or the navigation ends here.
                // The shared state may be left partly updated; the exception is logged with the
                // PNR and the method returns normally.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", PNR);
            }
        }
    }
}
