/*
 * Maps one seat MTO reservation response into three cached records, each built and saved by its
 * own method. The first is the reservation summary with its segment list, trip options and
 * passenger documents; the second is one itinerary row per flight segment; the third is the total
 * price with its fare and tax parts. The three methods read the same response independently, so
 * they can run in any order. Each one logs and swallows its own failure, keyed by the booking
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    /// <summary>
    /// Turns a manage-trip (seat MTO) reservation response into the records the My Trips pages read
    /// back from the local cache: the reservation, its itinerary segments and its total price.
    /// </summary>
    public class ManageTripOption : IManageTripOption
    {
        /// <summary>
        /// A null, empty or unparsable string gives DateTime.MinValue instead of throwing, and the
        /// invariant culture keeps parsing the same on every device. Callers then format MinValue
        /// as 0001-01-01T00:00:00 or 00:00.
        /// </summary>
        static DateTime ParseDate(string value)
        {
            DateTime date;
            if (!string.IsNullOrEmpty(value) && DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return DateTime.MinValue;
        }

        /// <summary>
        /// Matches by substring, ignoring case, and counts only enabled options, so "SEAT" is true
        /// for an enabled option named SEATBLOCK too. A null response or a null option list gives
        /// false.
        /// </summary>
        static bool IsEnabled(InitializeSeatsMTOResponse response, string name)
        {
            return response?.tripOptions?.Any(x => x?.tripOption != null && x.tripOption.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0 && x.enabled) ?? false;
        }

        public async Task PrepareReservationSeatMTO(InitializeSeatsMTOResponse initSeatsMTOResponse)
        {
            try
            {
                var pnr = initSeatsMTOResponse?.pnr;
                // Without a PNR, nothing is saved.
                if (pnr == null)
                    return;
                var parts = pnr.itinerary?.itineraryParts ?? new List<ItineraryPartInitializeSeats>();
                var firstSegment = parts.FirstOrDefault()?.segments?.FirstOrDefault();
                // Both segments come from the first itinerary part, so ArrivalAirport is where the
                // outbound journey ends, not the trip's last stop.
                var lastOutbound = parts.FirstOrDefault()?.segments?.LastOrDefault();
                var passenger = pnr.passengers?.FirstOrDefault()?.passengerDetails;
                var departure = ParseDate(firstSegment?.departure);
                // With two or more parts, the return date is the first departure of the second
                // part; otherwise it is the outbound arrival. For example, a one-way trip landing
                // at 14:30 gets that time as its ReturnDate and ReturnTime.
                var returnDate = parts.Count > 1 ? ParseDate(parts[1].segments?.FirstOrDefault()?.departure) : ParseDate(lastOutbound?.arrival);

                var reservation = new MyReservation
                {
                    PNR = pnr.reloc,
                    FirstName = passenger?.firstName,
                    MiddleName = passenger?.middleName,
                    LastName = passenger?.lastName,
                    DepartureAirport = firstSegment?.origin,
                    ArrivalAirport = lastOutbound?.destination,
                    DepartureDate = departure,
                    ReturnDate = returnDate,
                    DepartureTime = new DateTimeHrMinute { Hour = departure.Hour, Minute = departure.Minute, Date = departure.ToString("yyyy-MM-ddTHH:mm:ss") },
                    ReturnTime = new DateTimeHrMinute { Hour = returnDate.Hour, Minute = returnDate.Minute, Date = returnDate.ToString("yyyy-MM-ddTHH:mm:ss") },
                    TripType = initSeatsMTOResponse.TripType,
                    IsTicketed = pnr.isTicketed,
                    IsPastReservation = pnr.IsPastReservation,
                    IsPnrDetailUpdated = true,
                    StoredDateTime = DateTime.UtcNow,
                    Status = pnr.isTicketed ? "CONFIRMED" : "ONHOLD", // my trips reads it back as a BookingStatusCode name
                    IsHoldOn = !pnr.isTicketed,
                    LastDepartureDateUTC = parts.LastOrDefault()?.segments?.LastOrDefault()?.departure,
                    IsExchangeEnabled = IsEnabled(initSeatsMTOResponse, "EXCHANGE"),
                    IsRefundEnabled = IsEnabled(initSeatsMTOResponse, "REFUND"),
                    IsSeatSelectEnabled = IsEnabled(initSeatsMTOResponse, "SEAT"),
                    IsAddModifySeatEnabled = IsEnabled(initSeatsMTOResponse, "SEAT"),
                    IsAddModifyAncillaryEnabled = IsEnabled(initSeatsMTOResponse, "ANCILLAR"),
                    IsUpgradeAllowed = IsEnabled(initSeatsMTOResponse, "UPGRADE"),
                    IsSeatBlockEnabled = IsEnabled(initSeatsMTOResponse, "SEATBLOCK"),
                    IsReadyToCheckIn = IsEnabled(initSeatsMTOResponse, "CHECKIN"),
                    emails = pnr.contact?.emails?.Where(x => !string.IsNullOrEmpty(x)).ToList() ?? new List<string>(),
                    MyReservationSegmentList = new List<MyReservationSegmentList>(),
                    // Passengers, seats and ticket numbers of each flight (the trip summary's passengers and ticket numbers).
                    PassengerItineraryDocs = (pnr.travelPartsAdditionalDetails ?? new List<TravelPartsAdditionalDetailInitializeSeats>()).Select((t, i) =>
                    {
                        // The i-th travel part is paired with the i-th segment of all parts
                        // flattened in order: for parts [A, B] and [C], index 2 is C. When there
                        // are fewer segments than travel parts, seg is null and the route fields
                        // stay null.
                        var seg = parts.SelectMany(x => x?.segments ?? new List<SegmentInitializeSeats>()).ElementAtOrDefault(i);
                        // FlightNumber joins the airline code and the number, so XY and 308 give
                        // XY308.
                        return new PassengerItineraryDoc
                        {
                            @ref = t.travelPart?.@ref, Origin = seg?.origin, Destination = seg?.destination, FlightNumber = seg?.flight == null ? null : seg.flight.airlineCode + seg.flight.flightNumber,
                            paxDetails = t.passengers?.Select(x =>
                            {
                                // Names are looked up by matching the passenger ref against the
                                // PNR's passenger ids; with no match, FullName is just "/".
                                var details = pnr.passengers?.FirstOrDefault(y => y.id == x.passenger?.@ref)?.passengerDetails;
                                return new PaxDetail { PassengerRef = x.passenger?.@ref, FirstName = details?.firstName, LastName = details?.lastName, FullName = details?.lastName + "/" + details?.firstName, seat = x.seat, eticketNumber = x.eticketNumber };
                            }).ToList()
                        };
                    }).ToList()
                };
                reservation.IsEmailFound = reservation.emails.Count > 0;
                // What each passenger pays, by passenger type: one passenger's part of its type's fare and taxes in the price breakdown (the trip summary's price details).
                var price = pnr.priceBreakdown?.price?.alternatives?.FirstOrDefault()?.FirstOrDefault();
                reservation.currencyCode = price?.currency;
                // Builds one flight with one fare entry that holds a fare per passenger. A
                // passenger's total sums the first alternative's unit price of every second-level
                // breakdown element assigned to that passenger's type, and a missing type is read
                // as ADT. For example, ADT elements of 100 fare and 20 tax give each adult 120.
                // This is written only when a price exists and there are passengers.
                if (price != null && pnr.passengers?.Count > 0)
                    reservation.flightSegments = Newtonsoft.Json.Linq.JArray.FromObject(new[] { new { flight = new { fareDetails = new[] { new { passengerFares = pnr.passengers.Select(x => new { PaxType = x.passengerInfo?.type ?? "ADT", totalFareAmount = pnr.priceBreakdown.subElements?.Where(e => e?.subElements != null).SelectMany(e => e.subElements).Where(e => e?.breakdownElementAssignment?.passengerType == (x.passengerInfo?.type ?? "ADT")).Sum(e => e.pricePerUnit?.alternatives?.FirstOrDefault()?.FirstOrDefault()?.amount ?? 0) }) } } } } });
                // The counter is increased before the empty check, so a part without segments
                // still uses up its number and the next part keeps its place.
                int rph = 0;
                foreach (var part in parts)
                {
                    rph++;
                    var segment = part?.segments?.FirstOrDefault();
                    if (segment == null)
                        continue;
                    var date = ParseDate(segment.departure);
                    // Adds one row per itinerary part, with the origin of its first segment and
                    // the destination of its last. The first part is outbound, and the second is
                    // inbound only on a round trip. StopAirports lists the origins of all segments
                    // but the first, so AAA-BBB then BBB-CCC gives "BBB".
                    reservation.MyReservationSegmentList.Add(new MyReservationSegmentList
                    {
                        DepartureAirport = segment.origin,
                        ArrivalAirport = part.segments.LastOrDefault()?.destination,
                        DepartureDate = date,
                        DepartureTime = new DateTimeHrMinute { Hour = date.Hour, Minute = date.Minute, Date = date.ToString("yyyy-MM-ddTHH:mm:ss") },
                        RPHCount = rph,
                        IsOutbound = rph == 1,
                        IsInbound = rph == 2 && initSeatsMTOResponse.TripType == TripType.RoundTrip,
                        IsMultiCity = initSeatsMTOResponse.TripType == TripType.MultiCities,
                        TotalDuration = part.totalDuration,
                        StopAirports = string.Join(",", part.segments.Skip(1).Select(x => x.origin))
                    });
                }
                // The save happens only after the segment list is complete, with the ticketed flag
                // passed alongside.
                await reservation.SaveMyReservationAsync(reservation, pnr.isTicketed);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, initSeatsMTOResponse?.pnr?.reloc);
            }
        }

        public async Task PrepareItinerarySeatMTOAsync(InitializeSeatsMTOResponse initSeatsMTOResponse)
        {
            try
            {
                var pnr = initSeatsMTOResponse?.pnr;
                // Nothing is saved when the PNR or its itinerary parts are missing.
                if (pnr?.itinerary?.itineraryParts == null)
                    return;
                var itineraries = new List<MyReservationItinerary>();
                int rph = 0;
                // RPH numbers the parts from 1, and every segment of a part shares that number, so
                // a two-leg outbound gives two rows with RPH "1".
                foreach (var part in pnr.itinerary.itineraryParts)
                {
                    rph++;
                    foreach (var segment in part?.segments ?? new List<SegmentInitializeSeats>())
                    {
                        var departure = ParseDate(segment.departure);
                        var arrival = ParseDate(segment.arrival);
                        itineraries.Add(new MyReservationItinerary
                        {
                            PNR = pnr.reloc,
                            BrandID = part.brandId,
                            FlightNumber = segment.flight?.flightNumber.ToString(),
                            Duration = segment.duration,
                            ElapsedTime = segment.duration.ToString(),
                            DepartureDateTime = segment.departure,
                            ArrivalDateTime = segment.arrival,
                            DepartureTime = departure.ToString("HH:mm"),
                            ArrivalTime = arrival.ToString("HH:mm"),
                            DepatureAirport = segment.origin,
                            ArrivalAirport = segment.destination,
                            OperatingAirline = segment.flight?.operatingAirlineCode,
                            MarketingAirline = segment.flight?.airlineCode,
                            Equipment = segment.equipment,
                            RPH = rph.ToString(),
                            ResBookingCode = segment.bookingClass,
                            LayoverDuration = segment.layoverDuration,
                            DepartureTimeHrMinute = new DateTimeHrMinute { Hour = departure.Hour, Minute = departure.Minute, Date = segment.departure },
                            ArrivalTimeHrMinute = new DateTimeHrMinute { Hour = arrival.Hour, Minute = arrival.Minute, Date = segment.arrival }
                        });
                    }
                }
                // All rows go to a single save call, even an empty list when no part has segments.
                await new MyReservationItinerary().SaveItineraryAsync(itineraries);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, initSeatsMTOResponse?.pnr?.reloc);
            }
        }

        public async Task PrepareTotBookingPriceSeatMTOAsync(InitializeSeatsMTOResponse initSeatsMTOResponse)
        {
            try
            {
                var pnr = initSeatsMTOResponse?.pnr;
                if (pnr == null)
                    return;
                // The first alternative of the total price is taken as the booking total.
                var total = pnr.priceBreakdown?.price?.alternatives?.FirstOrDefault()?.FirstOrDefault();
                // Fare and taxes are the first breakdown elements whose label contains "fare" or
                // "tax", ignoring case. A missing one gives 0 and takes the total's currency.
                var fare = pnr.priceBreakdown?.subElements?.FirstOrDefault(x => x?.label != null && x.label.IndexOf("fare", StringComparison.OrdinalIgnoreCase) >= 0)?.price?.alternatives?.FirstOrDefault()?.FirstOrDefault();
                var taxes = pnr.priceBreakdown?.subElements?.FirstOrDefault(x => x?.label != null && x.label.IndexOf("tax", StringComparison.OrdinalIgnoreCase) >= 0)?.price?.alternatives?.FirstOrDefault()?.FirstOrDefault();
                var bookingPrice = new MyReservationTotalBookingPrice
                {
                    PNR = pnr.reloc,
                    TotalPrice = total?.amount ?? 0,
                    TotalPriceCurrency = total?.currency,
                    TotalBaseFare = fare?.amount ?? 0,
                    TotalBaseFareCurrency = fare?.currency ?? total?.currency,
                    TaxFeesAndCharger = taxes?.amount ?? 0,
                    TaxFeesAndChargerCurrency = taxes?.currency ?? total?.currency,
                    AdultNumberOfPassenger = (pnr.passengers?.Count ?? 0).ToString(),
                    IsThereAdult = pnr.passengers?.Count > 0
                };
                await new MyReservationTotalBookingPrice().SaveBookingPriceAsync(bookingPrice);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, initSeatsMTOResponse?.pnr?.reloc);
            }
        }
    }
}
