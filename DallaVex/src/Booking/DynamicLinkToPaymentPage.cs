/*
 * Turns a booking reference and last name, taken from a dynamic link, into the shared booking
 * state that the payment screen reads, then opens that screen. One async method fetches the
 * booking with GetPNRForBNPLAsync and an airport list. On an OK status with at least one itinerary
 * part, it rebuilds BookingGlobalVariables' SelectedFullFlightDetails from scratch: flights,
 * airports, trip type, per-segment passenger documents, contact and price. It then saves the
 * reservation and pushes PaymentPage on the main thread. Sabre cookies are also stored globally,
 * and every exception is logged rather than rethrown.
 */
using DallaVex.CheckIn;
using DallaVex.Shared;
using DallaVex.Shared.ViewModels;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Has no fields, so each call to DynamicLinkPayment is independent apart from the global
    /// variables it overwrites.
    /// </summary>
    public class DynamicLinkToPaymentPage
    {
        /// <summary>
        /// Completes without navigating or showing anything when PNR is null or empty, when the
        /// response is null, or when an exception is thrown. Only the OK-with-itinerary path
        /// reaches the payment page.
        /// </summary>
        public async Task DynamicLinkPayment(string PNR,string lastName)
        {
            try
            {
                // Turns true only after SelectedFullFlightDetails has been filled. It gates both
                // the reservation save and the navigation, so the payment page never opens on
                // partial or failed data.
                bool openPayment = false;

                if (!string.IsNullOrEmpty(PNR))
                {
                    // The using block ends after the fetch, the mapping and the save but before
                    // navigation, so hud is disposed before the payment page is pushed.
                    using (var hud = new HUD())
                    {
                        // Sends the PNR and last name as one request at Fusillade's UserInitiated
                        // priority. The same authorization string is used for the airport call
                        // below.
                        var getPNRBNPLResponse = await new BNPLPurchaseService(new ApiBNPLPurchaseService()).GetPNRForBNPLAsync(Fusillade.Priority.UserInitiated, new GetPNRBNPLRequest { PNR = PNR, LastName = lastName ?? null}, "Bearer OAUTH-TOKEN");
                        // A null response skips both the toast and the status message below, so
                        // the user sees nothing and openPayment stays false.
                        if (getPNRBNPLResponse != null)
                        {
                            // StatusAPI is compared as a string to the enum member's name, so only
                            // an exact, case-sensitive match of "OK" counts as success.
                            if (getPNRBNPLResponse.StatusAPI.Equals(Enum.GetName(typeof(OperationStatus), OperationStatus.OK)))
                            {
                                // Stored before the itinerary check, so the cookies are replaced
                                // even when the booking then turns out to have no trip info.
                                SabreCookieGlobalVariables.SabreCookies = getPNRBNPLResponse?.CookieSabreDataRequest?.SabreCookies;
                                // Fetched before the itinerary check and used only to resolve
                                // airport codes. A null response or empty list sends control to
                                // the fallback branch further down.
                                var apiResponse = await new AirportService(new ApiService()).GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                                // A booking without itinerary parts gets the ThereIsNoTripInfo
                                // toast instead and does not open payment.
                                if (getPNRBNPLResponse.pnr?.itinerary?.itineraryParts?.Count > 0)
                                {
                                    // Replaces the whole object, so nothing from an earlier flight
                                    // selection survives into this booking.
                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails();
                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList = new List<BrandedResultsItineraryPart>(){
                                    new BrandedResultsItineraryPart(){
                                        // Part 0 is the outbound leg. Departure comes from its
                                        // first segment, arrival from its last, and duration from
                                        // the first segment only, with DateTime.MinValue or 0 when
                                        // there are no segments. For example, segments departing
                                        // 08:00 and finally arriving 14:30 give departure 08:00
                                        // and arrival 14:30, while duration is just the first
                                        // segment's.
                                        itineraryPart = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0],
                                        departure = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0] != null
                                        ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0].departure
                                        : DateTime.MinValue,
                                        arrival = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count) - 1] != null
                                        ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count) - 1].arrival
                                        : DateTime.MinValue,
                                        duration = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0] != null
                                        ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0].duration
                                        : 0
                                } };

                                    // Airports are matched case-insensitively, with the origin
                                    // taken from the first segment and the destination from the
                                    // last. If a code is not in the list, FirstOrDefault leaves
                                    // that airport null, because the else branch runs only when
                                    // the list itself is missing or empty.
                                    if (apiResponse != null && apiResponse.AirportList?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0)
                                    {
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport = apiResponse.AirportList.Where(a => a.AirportCode.Equals(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0]?.origin, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport = apiResponse.AirportList.Where(a => a.AirportCode.Equals(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count) - 1]?.destination, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                    }
                                    else if (getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0)
                                    {
                                        // The fallback builds Airport objects whose code, name and
                                        // label all hold the raw segment code.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport = new Airport
                                        {
                                            AirportCode = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0]?.origin,
                                            AirportName = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0]?.origin,
                                            Label = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0]?.origin,
                                        };

                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport = new Airport
                                        {
                                            AirportCode = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count) - 1]?.destination,
                                            AirportName = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count) - 1]?.destination,
                                            Label = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count) - 1]?.destination
                                        };

                                    }

                                    if (getPNRBNPLResponse.pnr.itinerary.itineraryParts.Count > 1)
                                    {
                                        // For the return leg, departure comes from the first segment
                                        // of part 1, arrival from its last, and duration from its
                                        // first segment. Only parts 0 and 1 are read, and any
                                        // further parts are ignored.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Add(new BrandedResultsItineraryPart
                                        {
                                            itineraryPart = getPNRBNPLResponse.pnr.itinerary.itineraryParts[1],
                                            departure = getPNRBNPLResponse.pnr.itinerary.itineraryParts[1]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[0] != null
                                            ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[0].departure
                                            : DateTime.MinValue,
                                            arrival = getPNRBNPLResponse.pnr.itinerary.itineraryParts[1]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[(getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments.Count) - 1] != null
                                            ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[(getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments.Count) - 1].arrival
                                            : DateTime.MinValue,
                                            duration = getPNRBNPLResponse.pnr.itinerary.itineraryParts[1]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[0] != null
                                            ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[1].segments[0].duration
                                            : 0
                                        });
                                        // Two or more parts make the trip Round.
                                        // SelectedFlightList then has exactly two entries.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType = TripType.Round;
                                    }
                                    else
                                    {
                                        // Exactly one part makes it OneWay, and SelectedFlightList
                                        // keeps its single outbound entry.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType = TripType.OneWay;
                                        // Arrival is set again from the last segment of part 0,
                                        // using the same rule as the initial construction.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].arrival = getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0 && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0]?.segments[(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count) - 1] != null
                                        ? getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count) - 1].arrival
                                        : DateTime.MinValue;
                                    }
                                    // Passengers, docs and contact are set only when the booking
                                    // has passengers. Otherwise they stay unset.
                                    if (getPNRBNPLResponse.pnr.passengers?.Count > 0)
                                    {
                                        //PassengerDetails
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails = getPNRBNPLResponse.pnr.passengers;
                                        // The counter is shared by every travel part and by both
                                        // the ticket pass and the document pass, so PaxDetail Ids
                                        // run from 1 upward across the whole document list. For
                                        // example, two parts with two matched passengers each give
                                        // Ids 1–2, then 3–4.
                                        int InternalID = 0;
                                        // Holds one entry per travelPartsAdditionalDetails item.
                                        // It stays empty, but is still assigned, when that
                                        // collection is null.
                                        List<PassengerItineraryDoc> p_PassengerItineraryDoc = new List<PassengerItineraryDoc>();
                                        if (getPNRBNPLResponse?.pnr?.travelPartsAdditionalDetails != null)
                                        {
                                            // Each additional-details item describes one travel
                                            // part. It is tied to a segment through
                                            // travelPart.@ref equal to the segment id.
                                            foreach (var item in getPNRBNPLResponse.pnr.travelPartsAdditionalDetails)
                                            {
                                                PassengerItineraryDoc obj_PassengerItineraryDoc = new PassengerItineraryDoc();

                                                // Scans every segment of every part. If several
                                                // segments match, the last one wins. If none match,
                                                // ref, origin, destination and flight number stay
                                                // unset, but the entry is still added below.
                                                if (getPNRBNPLResponse.pnr.itinerary?.itineraryParts != null)
                                                {
                                                    foreach (var part in getPNRBNPLResponse.pnr.itinerary?.itineraryParts)
                                                    {
                                                        if (part.segments != null)
                                                        {
                                                            foreach (var seg in part.segments)
                                                            {
                                                                if (item.travelPart?.@ref == seg.id)
                                                                {
                                                                    obj_PassengerItineraryDoc.@ref = seg.id;
                                                                    obj_PassengerItineraryDoc.Origin = seg.origin;
                                                                    obj_PassengerItineraryDoc.Destination = seg.destination;
                                                                    // Uses the marketing airline code when present,
                                                                    // otherwise the operating code, followed by the
                                                                    // flight number. For example, code "XY" and number
                                                                    // 123 give "XY123".
                                                                    obj_PassengerItineraryDoc.FlightNumber = (!string.IsNullOrEmpty(seg?.flight?.airlineCode) ? seg.flight.airlineCode : seg.flight.operatingAirlineCode)
                                                                                                             +
                                                                                                             seg.flight?.flightNumber.ToString();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                if (getPNRBNPLResponse.pnr.passengers != null)
                                                {
                                                    // Rebuilt for each travel part, so every
                                                    // PassengerItineraryDoc gets its own passenger list.
                                                    List<PaxDetail> p_passengersDetail = new List<PaxDetail>();
                                                    foreach (var passenger in getPNRBNPLResponse.pnr.passengers)
                                                    {
                                                        // The first pass adds one entry for each passenger
                                                        // referenced in this travel part. These entries come
                                                        // from the part's own passenger data: seat
                                                        // applicable, type "VCR", the part's seat code and
                                                        // its e-ticket number.
                                                        foreach (var passengerTripDetail in item.passengers)
                                                        {
                                                            if (passenger.id == passengerTripDetail.passenger?.@ref)
                                                            {
                                                                PaxDetail paxDetail = new PaxDetail();
                                                                InternalID += 1;
                                                                paxDetail.Id = InternalID;
                                                                paxDetail.passengerIndex = passenger.passengerIndex;
                                                                paxDetail.PassengerRef = passengerTripDetail.passenger?.@ref;
                                                                paxDetail.prefix = passenger.passengerDetails?.prefix;
                                                                paxDetail.FirstName = passenger.passengerDetails?.firstName;
                                                                paxDetail.LastName = passenger.passengerDetails?.lastName;
                                                                paxDetail.MiddleName = passenger.passengerDetails?.middleName;
                                                                // The format is "prefix lastName/firstName
                                                                // middleName", and null pieces become empty text.
                                                                // For example, MR, DOE, JOHN with no middle name
                                                                // gives "MR DOE/JOHN " with a trailing space.
                                                                paxDetail.FullName = passenger.passengerDetails?.prefix + " " + passenger.passengerDetails?.lastName + "/" + passenger.passengerDetails?.firstName + " " + passenger.passengerDetails?.middleName;
                                                                paxDetail.IsSeatApplicable = true;
                                                                paxDetail.DocumentType = "VCR";
                                                                paxDetail.seat = new SeatInitInitializeSeats
                                                                {
                                                                    seatCode = passengerTripDetail.seat?.seatCode
                                                                };
                                                                paxDetail.eticketNumber = passengerTripDetail.eticketNumber;

                                                                p_passengersDetail.Add(paxDetail);

                                                            }
                                                        }
                                                    }

                                                    // The second pass adds entries from the booking-wide
                                                    // documents list, and only documents that have
                                                    // coupons qualify. It does not filter by travel
                                                    // part, so every part's list receives the same
                                                    // document entries.
                                                    if (getPNRBNPLResponse.pnr?.documents != null)
                                                    {
                                                        foreach (var passenger in getPNRBNPLResponse.pnr.passengers)
                                                        {
                                                            foreach (var documents in getPNRBNPLResponse.pnr.documents)
                                                            {
                                                                if (passenger.id == documents.passenger?.@ref && documents.documentDetails != null && documents.passenger != null)
                                                                {
                                                                    if (documents.coupons?.Count > 0)
                                                                    {

                                                                        PaxDetail paxDetail = new PaxDetail();
                                                                        InternalID += 1;
                                                                        paxDetail.Id = InternalID;
                                                                        paxDetail.passengerIndex = passenger.passengerIndex;
                                                                        paxDetail.PassengerRef = documents.passenger?.@ref;
                                                                        paxDetail.prefix = passenger.passengerDetails?.prefix;
                                                                        paxDetail.FirstName = passenger.passengerDetails?.firstName;
                                                                        paxDetail.LastName = passenger.passengerDetails?.lastName;
                                                                        paxDetail.MiddleName = passenger.passengerDetails?.middleName;
                                                                        paxDetail.FullName = passenger.passengerDetails?.prefix + " " + passenger.passengerDetails?.lastName + "/" + passenger.passengerDetails?.firstName + " " + passenger.passengerDetails?.middleName;
                                                                        // Document entries are marked as not
                                                                        // seat-applicable. They carry the document's own
                                                                        // number and type instead of the fixed "VCR".
                                                                        paxDetail.IsSeatApplicable = false;
                                                                        paxDetail.eticketNumber = documents.documentDetails?.documentNumber;
                                                                        paxDetail.DocumentType = documents.documentDetails?.documentType;

                                                                        // A document is dropped when any entry already in
                                                                        // this part's list has the same e-ticket number,
                                                                        // including entries from the ticket pass. Two null
                                                                        // numbers also count as equal. The ticket-pass
                                                                        // entries are not deduplicated among themselves.
                                                                        var duplicate = p_passengersDetail.Where(pax => pax.eticketNumber == paxDetail.eticketNumber)?.ToList();
                                                                        // InternalID was already incremented, so a dropped
                                                                        // duplicate still uses up an Id. For example, Ids 1
                                                                        // and 2 are followed by a skipped 3, and the next
                                                                        // added entry gets 4.
                                                                        if (duplicate?.Count < 1)
                                                                        {
                                                                            p_passengersDetail.Add(paxDetail);
                                                                        }

                                                                    }
                                                                }

                                                            }
                                                        }
                                                    }
                                                    obj_PassengerItineraryDoc.paxDetails = p_passengersDetail;
                                                }

                                                // Added even when no segment matched and no
                                                // passenger matched, so the list length always
                                                // equals the number of additional-details items.
                                                p_PassengerItineraryDoc.Add(obj_PassengerItineraryDoc);
                                            }
                                        }
                                        // Assigned only inside the passengers check. A booking
                                        // with no passengers leaves PassengerItineraryDocs and
                                        // PaxContactInfo unset on the fresh object.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerItineraryDocs = p_PassengerItineraryDoc;
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo = getPNRBNPLResponse.pnr.contact;
                                    }
                                    // Only the first amount of the first alternative is copied
                                    // into a new single-entry Total. Any other alternatives are
                                    // dropped, and TotalPrice stays unset when no such amount
                                    // exists.
                                    if (getPNRBNPLResponse.pnr.priceBreakdown?.price?.alternatives?.Count > 0)
                                    {
                                        if (getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0]?.Count > 0 && getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0][0] != null)
                                        {
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice = new Total
                                            {
                                                alternatives = new List<List<Amount>> { new List<Amount> { new Amount { amount = getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0][0].amount, currency = getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0][0].currency } } },
                                            };
                                        }
                                    }
                                    // Reached whenever there is at least one itinerary part, even
                                    // if passengers or price were missing.
                                    openPayment = true;
                                }
                                else
                                {
                                    Extensions.ToToast(Resources.ThereIsNoTripInfo, ToastNotificationType.Error);
                                }
                            }
                            else
                            {
                                // Shows MessageAPI followed by a space and the comma-joined
                                // errors. For example, message "msg" with errors a and b gives
                                // "msg a,b". With no errors the text ends in a space.
                                AppUserFreindlyMessage.StatusNotOkMessage($"{getPNRBNPLResponse.MessageAPI} {(getPNRBNPLResponse.ErrorList?.Count > 0 ? string.Join(",",getPNRBNPLResponse.ErrorList) : "")}");
                            }
                        }

                        if (openPayment)
                        {
                            // Runs only on success and still inside the hud block. It is awaited,
                            // so an exception here skips navigation through the catch below.
                            await (new SaveMyTripReservation()).SaveMyReservation(PNR, null);
                        }
                    }
                }

                if (openPayment)
                {
                    // BeginInvokeOnMainThread queues the push and returns, so this method's task
                    // can finish before the page appears. Exceptions inside the lambda are not
                    // caught by the surrounding try.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // The same PNR is passed on to the payment page, which reads the global
                        // details filled in above.
                        var payment = new PaymentPage(true, PNR, true,null,null,null);
                        payment.BarBackgroundColor = Color.White;
                        await PageService.GetPageServiceInstance.OnPushAsync(payment);
                    });
                }
            }
            catch (Exception ex)
            {
                // Any exception from the fetch, the mapping or the save ends the method here.
                // Nothing is shown to the user, and the PNR is logged with the type name as the
                // source.
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", PNR);
            }

        }
    }
}
