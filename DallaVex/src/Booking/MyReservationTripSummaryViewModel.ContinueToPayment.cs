/*
 * Loads a reservation's trip into the shared booking state and then opens the payment page,
 * choosing the path from the reservation's state. For a reservation on hold, it fetches the PNR
 * through the BNPL service and fetches the airport list. It then rebuilds the global
 * selected-flight details: flight list, airports, trip type, passengers, per-segment passenger
 * documents, contact and total price. Reservations starting check-in are handed to the check-in
 * flow instead. Reservations starting the buying process only copy their payment options.
 * Navigation happens only when the isPnrFound flag was set on one of the successful paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fusillade;
using Xamarin.Forms;
using DallaVex.Shared;
using DallaVex.CheckIn;

namespace DallaVex.Booking
{
    public partial class MyReservationTripSummaryViewModel : BaseViewModel
    {
        /// <summary>
        /// Reads and writes
        /// BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails, so whatever
        /// it fills replaces what an earlier booking left there. Fields it does not reach keep
        /// their old values. It returns no result; the outcome is either navigation, a toast or
        /// error message, a check-in hand-off, or a logged exception.
        /// </summary>
        public async Task GotoSelectPaymentType()
        {
            // Every failure inside is caught at the end, so the returned task always completes
            // without an exception.
            try
            {
                // Stays false unless a branch below fully prepares the payment data, and the final
                // navigation depends on it alone.
                bool isPnrFound = false;
                // IsHoldOn is checked before PnrStatus, so a held reservation always takes this
                // path whatever its status value.
                if (IsHoldOn)
                {
                    // The HUD object is disposed when this block ends, including when an exception
                    // leaves it early.
                    using (HUD hUD = new())
                    {
                        // The PNR and LastName of this view model identify the booking; the
                        // request is sent with the user-initiated priority.
                        var getPNRBNPLResponse = await new BNPLPurchaseService(new ApiBNPLPurchaseService()).GetPNRForBNPLAsync(Priority.UserInitiated, new GetPNRBNPLRequest { PNR = PNR, LastName = LastName }, "Bearer OAUTH-TOKEN");

                        // A null response skips all processing, so no message is shown and
                        // isPnrFound stays false.
                        if (getPNRBNPLResponse != null)
                        {
                            // The status string is compared with the name of OperationStatus.OK,
                            // so any other status, including a null one, falls to the error
                            // message branch; a null StatusAPI throws here and is only logged.
                            if (getPNRBNPLResponse.StatusAPI.Equals(Enum.GetName(typeof(OperationStatus), OperationStatus.OK)))
                            {
                                // The cookies are stored globally as soon as the status is OK,
                                // before the itinerary is checked. A response without cookie data
                                // sets the global value to null and overwrites any earlier
                                // cookies.
                                SabreCookieGlobalVariables.SabreCookies = getPNRBNPLResponse?.CookieSabreDataRequest?.SabreCookies;

                                // The airport list is fetched even if the itinerary turns out to
                                // be empty; it is used only to turn segment codes into Airport
                                // objects.
                                var airportResponse = await new AirportService(new ApiService()).GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                                // A null pnr, itinerary or part list makes the lifted comparison
                                // false, which leads to the "no trip info" toast instead of an
                                // exception.
                                if (getPNRBNPLResponse.pnr?.itinerary?.itineraryParts?.Count > 0)
                                {
                                    // The list is replaced, not cleared, so entries from any
                                    // earlier selection are dropped.
                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList = new List<BrandedResultsItineraryPart>();
                                    // The outbound entry takes departure, arrival and duration
                                    // from the first segment of the first part. Without segments
                                    // it gets DateTime.MinValue and 0. Its arrival is overwritten
                                    // further down when the trip is one-way.
                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Add(new BrandedResultsItineraryPart
                                    {
                                        itineraryPart = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0],
                                        departure = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0] != null ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0].departure : DateTime.MinValue,
                                        arrival = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0] != null ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0].arrival : DateTime.MinValue,
                                        duration = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0] != null ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0].duration : 0,
                                    });
                                    // Codes are matched case-insensitively by upper-casing both
                                    // sides. FirstOrDefault leaves an airport null when the list
                                    // has no matching code.
                                    if (airportResponse != null && airportResponse.AirportList?.Count > 0)
                                    {
                                        // Departure comes from the first segment's origin and
                                        // arrival from the last segment's destination of the first
                                        // part. With segments AAA→BBB and BBB→CCC, departure is
                                        // AAA and arrival is CCC.
                                        if (getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0)
                                        {
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport = airportResponse.AirportList.Where(a => a.AirportCode?.ToUpper() == getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0]?.origin.ToUpper()).FirstOrDefault();
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport = airportResponse.AirportList.Where(a => a.AirportCode?.ToUpper() == getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1]?.destination.ToUpper()).FirstOrDefault();
                                        }
                                    }
                                    else
                                    {
                                        // Without an airport list, Airport objects are built from
                                        // the raw codes, so the code also serves as name and
                                        // label.
                                        if (getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0)
                                        {
                                            // Same first-origin and last-destination rule as the
                                            // lookup branch above, applied to bare codes.
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport = new Airport { AirportCode = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0]?.origin, AirportName = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0]?.origin, Label = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0]?.origin };
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport = new Airport { AirportCode = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1]?.destination, AirportName = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1]?.destination, Label = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1]?.destination };
                                        }
                                    }
                                    // Only parts 0 and 1 are ever read; any further itinerary
                                    // parts are not added to the flight list.
                                    if (getPNRBNPLResponse.pnr.itinerary.itineraryParts.Count > 1)
                                    {
                                        // For the return entry, departure and duration come from
                                        // the first segment, while arrival comes from the last
                                        // segment; this differs from how the outbound entry
                                        // is built.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Add(new BrandedResultsItineraryPart
                                        {
                                            itineraryPart = getPNRBNPLResponse.pnr.itinerary.itineraryParts[1],
                                            departure = getPNRBNPLResponse.pnr.itinerary.itineraryParts[1]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[0] != null ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[0].departure : DateTime.MinValue,
                                            arrival = getPNRBNPLResponse.pnr.itinerary.itineraryParts[1]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments.Count - 1] != null ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments.Count - 1].arrival : DateTime.MinValue,
                                            duration = getPNRBNPLResponse.pnr.itinerary.itineraryParts[1]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[0] != null ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[0].duration : 0,
                                        });
                                        // Trip type is inferred purely from the count of itinerary
                                        // parts: more than one means round trip.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType = DallaVex.Shared.TripType.RoundTrip;
                                    }
                                    else
                                    {
                                        // The outbound entry keeps its first-segment arrival on a
                                        // round trip. Here it is replaced by the last segment's
                                        // arrival, so a one-way trip with a connection shows its
                                        // final arrival time.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType = DallaVex.Shared.TripType.OneWay;
                                        // Falls back to DateTime.MinValue when the first part has
                                        // no segments or its last segment is null.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].arrival = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1] != null ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1].arrival : DateTime.MinValue;
                                    }

                                    // With no passengers, PassengerDetails, PassengerItineraryDocs
                                    // and PaxContactInfo keep whatever they held before.
                                    if (getPNRBNPLResponse.pnr.passengers?.Count > 0)
                                    {
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails = getPNRBNPLResponse.pnr.passengers;
                                        // One counter runs across every travel part and both
                                        // passes below, so PaxDetail ids are unique across the
                                        // whole document list. They start at 1.
                                        int Id = 0;
                                        // Collects one PassengerItineraryDoc per entry of
                                        // travelPartsAdditionalDetails. It stays empty when that
                                        // collection is null.
                                        List<PassengerItineraryDoc> PassengerItineraryDocList = new List<PassengerItineraryDoc>();

                                        if (getPNRBNPLResponse?.pnr?.travelPartsAdditionalDetails != null)
                                        {
                                            // Each additional-details entry yields a document even
                                            // when no segment matches it; such a document keeps
                                            // default segment fields.
                                            foreach (var sd in getPNRBNPLResponse.pnr.travelPartsAdditionalDetails)
                                            {
                                                PassengerItineraryDoc psdObj = new PassengerItineraryDoc();

                                                // Every segment of every itinerary part is scanned
                                                // to find the one this entry references.
                                                if (getPNRBNPLResponse.pnr.itinerary?.itineraryParts != null)
                                                {
                                                    foreach (var Seg in getPNRBNPLResponse.pnr.itinerary?.itineraryParts)
                                                    {
                                                        if (Seg.segments != null)
                                                        {
                                                            foreach (var seg in Seg.segments)
                                                            {
                                                                // If several segments carry the same id, the last
                                                                // one scanned wins.
                                                                if (sd.travelPart?.@ref == seg.id)
                                                                {
                                                                    psdObj.@ref = seg.id;
                                                                    psdObj.Origin = seg.origin;
                                                                    psdObj.Destination = seg.destination;
                                                                    // Uses the marketing airline code when present,
                                                                    // otherwise the operating one, followed by the
                                                                    // flight number. For example, "XY" and "123" give
                                                                    // "XY123".
                                                                    psdObj.FlightNumber = (!string.IsNullOrEmpty(seg?.flight?.airlineCode) ? seg.flight.airlineCode : seg.flight.operatingAirlineCode) + seg?.flight?.flightNumber;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // Within this block passengers is already known to
                                                // be non-empty, so paxDetails is always assigned
                                                // here.
                                                if (getPNRBNPLResponse.pnr.passengers != null)
                                                {
                                                    // Built separately for each travel part, so
                                                    // duplicate checks below only compare entries of the
                                                    // same part.
                                                    List<PaxDetail> PaxDetails = new List<PaxDetail>();
                                                    // Looping passengers on the outside orders the
                                                    // entries by the PNR passenger list, not by the
                                                    // travel part's passenger list.
                                                    foreach (var pasng in getPNRBNPLResponse.pnr.passengers)
                                                    {
                                                        foreach (var sdp in sd.passengers)
                                                        {
                                                            // One entry is added for each pair whose ids match,
                                                            // so a passenger listed twice in the travel part
                                                            // gets two entries.
                                                            if (pasng.id == sdp.passenger?.@ref)
                                                            {
                                                                PaxDetail paxDetail = new PaxDetail();
                                                                Id = Id + 1;
                                                                paxDetail.Id = Id;
                                                                paxDetail.passengerIndex = pasng.passengerIndex;
                                                                paxDetail.PassengerRef = sdp.passenger?.@ref;
                                                                paxDetail.prefix = pasng.passengerDetails?.prefix;
                                                                paxDetail.FirstName = pasng.passengerDetails?.firstName;
                                                                paxDetail.LastName = pasng.passengerDetails?.lastName;
                                                                paxDetail.MiddleName = pasng.passengerDetails?.middleName;
                                                                // Produces "prefix last/first middle", for example
                                                                // "MR DOE/JOHN A"; a missing part leaves an empty
                                                                // slot between the separators.
                                                                paxDetail.FullName = $"{pasng.passengerDetails?.prefix} {pasng.passengerDetails?.lastName}/{pasng.passengerDetails?.firstName} {pasng.passengerDetails?.middleName}";
                                                                // Entries from this first pass are seat-bearing
                                                                // tickets with the fixed document type "VCR" and the
                                                                // seat code from the travel part.
                                                                paxDetail.IsSeatApplicable = true;
                                                                paxDetail.DocumentType = "VCR";
                                                                paxDetail.seat = new SeatInitInitializeSeats { seatCode = sdp.seat?.seatCode };
                                                                paxDetail.eticketNumber = sdp.eticketNumber;
                                                                PaxDetails.Add(paxDetail);
                                                            }
                                                        }
                                                    }

                                                    // The second pass reads the PNR-wide document list,
                                                    // so the same documents are considered again for
                                                    // every travel part.
                                                    if (getPNRBNPLResponse.pnr?.documents != null)
                                                    {
                                                        foreach (var pasng in getPNRBNPLResponse.pnr.passengers)
                                                        {
                                                            foreach (var doc in getPNRBNPLResponse.pnr.documents)
                                                            {
                                                                // A document is linked to a passenger only through
                                                                // its passenger reference.
                                                                if (pasng.id == doc.passenger?.@ref)
                                                                {
                                                                    if (doc.documentDetails != null && doc.passenger != null)
                                                                    {
                                                                        // Documents without coupons are ignored.
                                                                        if (doc.coupons?.Count > 0)
                                                                        {
                                                                            PaxDetail paxDetail = new PaxDetail();
                                                                            Id = Id + 1;
                                                                            paxDetail.Id = Id;
                                                                            paxDetail.passengerIndex = pasng.passengerIndex;
                                                                            paxDetail.PassengerRef = doc.passenger?.@ref;
                                                                            paxDetail.prefix = pasng.passengerDetails?.prefix;
                                                                            paxDetail.FirstName = pasng.passengerDetails?.firstName;
                                                                            paxDetail.LastName = pasng.passengerDetails?.lastName;
                                                                            paxDetail.MiddleName = pasng.passengerDetails?.middleName;
                                                                            paxDetail.FullName = $"{pasng.passengerDetails?.prefix} {pasng.passengerDetails?.lastName}/{pasng.passengerDetails?.firstName} {pasng.passengerDetails?.middleName}";
                                                                            // Entries from documents are marked as not
                                                                            // seat-applicable and take their number and type
                                                                            // from the document details.
                                                                            paxDetail.IsSeatApplicable = false;
                                                                            paxDetail.eticketNumber = doc.documentDetails?.documentNumber;
                                                                            paxDetail.DocumentType = doc.documentDetails?.documentType;
                                                                            // A document is skipped when this part already has
                                                                            // an entry with the same e-ticket number, including
                                                                            // one from the first pass. Two null numbers also
                                                                            // count as equal.
                                                                            if (PaxDetails.Where(item => item.eticketNumber == paxDetail.eticketNumber)?.ToList()?.Count < 1)
                                                                            {
                                                                                PaxDetails.Add(paxDetail);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // The list is attached to the segment document even
                                                    // when both passes added nothing.
                                                    psdObj.paxDetails = PaxDetails;
                                                }
                                                PassengerItineraryDocList.Add(psdObj);
                                            }
                                        }
                                        // Replaces the earlier list on every load, including with
                                        // an empty list when no additional details exist.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerItineraryDocs = PassengerItineraryDocList;
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo = getPNRBNPLResponse.pnr.contact;
                                    }

                                    // Each level of the nested alternatives is checked, so a
                                    // missing price leaves TotalPrice as it was.
                                    if (getPNRBNPLResponse.pnr.priceBreakdown?.price?.alternatives?.Count > 0)
                                    {
                                        if (getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0]?.Count > 0)
                                        {
                                            if (getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0][0] != null)
                                            {
                                                // Only the first amount of the first alternative is
                                                // copied into a fresh Total; all other alternatives
                                                // are dropped.
                                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice = new Total
                                                {
                                                    alternatives = new List<List<Amount>> { new List<Amount> { new Amount { amount = getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0][0].amount, currency = getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0][0].currency } } }
                                                };
                                            }
                                        }
                                    }

                                    // Reached only after an OK status and at least one itinerary
                                    // part; the passenger and price sections can be empty.
                                    isPnrFound = true;
                                }
                                else
                                {
                                    // Shown when the status is OK but no itinerary parts arrived;
                                    // no navigation follows.
                                    Resources.ThereIsNoTripInfo.ToToast();
                                }
                            }
                            else
                            {
                                // The message text is MessageAPI followed by a space and the
                                // comma-joined error list, or only a trailing space when there are
                                // no errors.
                                AppUserFreindlyMessage.StatusNotOkMessage($"{getPNRBNPLResponse.MessageAPI} {(getPNRBNPLResponse.ErrorList?.Count > 0 ? string.Join(",", getPNRBNPLResponse.ErrorList) : "")}");
                            }
                        }
                    }
                }
                else if (PnrStatus == PNRStatus.StartCheckIn)
                {
                    // isPnrFound stays false on this path, so check-in replaces the payment
                    // navigation.
                    await PageService.GetPageServiceInstance.OnCheckIn(PNR, LastName);
                }
                else if(PnrStatus == PNRStatus.StartBuyingProcess)
                {
                    // This path makes no service call: the payment options come from the already
                    // loaded MyReservation and nothing else in the global details is refreshed.
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.GeneralPaymentOption = MyReservation.GeneralPaymentOption;
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CreditOrDebitPaymentOption = MyReservation.CreditOrDebitPaymentOption;
                    // Marks the data as ready so the payment page opens for a reservation already
                    // in its buying process.
                    isPnrFound = true;
                }
                // Reached on the hold path only after a successful load, and on the buying-process
                // path always.
                if (isPnrFound)
                {
                    //Navigate to payment page to see booking details
                    PaymentPage accountPage = new(true, PNR)
                    {
                        BarBackgroundColor = Xamarin.Forms.Color.White
                    };
                    // Pushes the page onto the navigation stack through the shared page service
                    // instance.
                    await PageService.GetPageServiceInstance.OnPushAsync(accountPage);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the type name and PNR and then swallowed, so the user
                // stays on the current page and the caller sees success.
                ex.ErrorLog($"{GetType().FullName}.{GetType().Name}", PNR);
            }
        }
    }
}
