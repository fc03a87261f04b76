/*
 * Builds the flight rows and price text of the confirmation screen in one async method that reads
 * shared state rather than arguments. Flight data comes from BookingGlobalVariables for a new
 * booking, or from the reservation service, matched by PNR, when IsFromMyReservation is set. When
 * neither branch applies, a null-value message is shown. Each leg or segment reuses view-model
 * properties as scratch values, builds a BookingConfirmationModel and a TicketConfirmationModel,
 * and appends one of them to a segment list chosen by IsBooking and IsForFlatFreeUpgrade. Pricing
 * then runs for every path.
 */
using DallaVex.Shared;
using Rg.Plugins.Popup.Contracts;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class TicketConfirmationViewModel : BaseViewModel
    {
        /// <summary>
        /// Fills the confirmation screen. For a new booking it reads the selected flight held in
        /// BookingGlobalVariables. When opened from My Reservations it reads the cached reservation
        /// that matches PNR. It then builds the cash, miles and exchange totals. Any exception is
        /// logged and swallowed, so the screen shows whatever was filled in before the failure.
        /// </summary>
        public async Task GetNavigationParameter()
        {
            try
            {
            // It is used only for GetHoursAndMinutes on leg and segment durations, and it is
            // released at the end of the outer try.
            SharedCode sharedCode = new SharedCode();
            // PNR is read before any branch because the My Reservations path filters cached
            // reservations by it.
            PNR = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PNR;
            // The booking analytics event is sent only for a fresh booking, never when viewing an
            // existing reservation or an exchange.
            if (!IsFromMyReservation && !BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
            {
                var customEventTracking = new CustomEventTracking();
                // The payload is built fresh on every call. A null result means no tracking call
                // is made for this screen.
                var customEventRequest=new PrepareCustomEventRequest().CustomEvent();
                if (customEventRequest != null)
                {
                    // The event goes out only with a non-null payload, tagged with
                    // Resources.BookFlight and the BookFlight event name.
                    customEventTracking?.CustomEventTraking(customEventRequest, Resources.BookFlight, UrbanshipCustomEventName.BookFlight);
                }
                else 
                {
                    // When there is no event payload, a toast is shown and the rest of the screen
                    // still loads.
                    Extensions.ToToast(Resources.CustomEventRequestHasNoValue);
                }
            }
            // This path is the booking flow. It needs at least one selected flight, and
            // IsFromMyReservation must be false.
            if (!IsFromMyReservation && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Count > 0)
                {

                    // Both tests are needed. FirstOrDefault on an empty list gives null, and the
                    // plain .LastName read on it would throw, so the count guard keeps the read on
                    // a real first entry.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.EnteredPassangerInfoList != null
                            && BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.EnteredPassangerInfoList?.Count > 0)
                    {

                        // The surname comes from the first entered passenger. If that value is
                        // null, the booking response's first passenger is tried next.
                        LastName = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.EnteredPassangerInfoList?.FirstOrDefault().LastName;
                    }
                    // The fallback runs only while LastName is still null. A surname from the
                    // entered list is kept, and so is one left on the property by an earlier call
                    // when the entered list is empty.
                    if (LastName == null && BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails != null
                                && BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?.Count > 0)
                    {

                        // Checking lastName first means a missing name in the response never
                        // overwrites LastName with null.
                        if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?.FirstOrDefault()?.passengerDetails?.lastName != null)
                            LastName = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PassengerDetails?.FirstOrDefault()?.passengerDetails?.lastName;
                    }
                    PNR = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.PNR;
                    // Each item is one selected flight. One-way and multi-city items carry a
                    // single itineraryPart. Round trips are handled in the else branch, whether
                    // an item carries both legs as itineraryParts or one leg as its itineraryPart.
                    foreach (var item in BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList)
                    {
                        // TripType is read from the global selection, not from the item, so every
                        // item of one trip takes the same branch. Any type other than
                        // BI_DIRECTIONAL is laid out here from the item's single itineraryPart.
                        if (BookingGlobalVariables.GetGlobalVariablesInstance == null || BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.BI_DIRECTIONAL)
                        {
                            // The segment loop walks every flight in the leg. The display model is
                            // rebuilt on each pass, so the model added after the loop holds the
                            // last segment's values for IsNextDay, AirlineCode and IsOutbound. The
                            // accumulated FlightNumber and stop text cover the whole leg.
                            foreach (var segment in item?.itineraryPart?.segments)
                            {
                                // The setting is read for each segment. Both branches assign
                                // IsNextDay, so no value from an earlier segment or call survives
                                // into this one.
                                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                {
                                    // In Ethiopian calendar mode, the arrow to the next day is
                                    // shown when the Ethiopian day numbers differ, not the
                                    // Gregorian ones.
                                    var departureCalender = etCalenar.FormatDateTime(segment.departure, segment.departure.Hour, segment.departure.Minute, EthiopianCalendarFormat.date_Time12);
                                    // Both ends are formatted with the same 12-hour format, so
                                    // their Day values can be compared directly. Any difference
                                    // sets IsNextDay.
                                    var arrivalCalender = etCalenar.FormatDateTime(segment.arrival, segment.arrival.Hour, segment.arrival.Minute, EthiopianCalendarFormat.date_Time12);
                                    if (departureCalender.Day != arrivalCalender.Day)
                                    {
                                        IsNextDay = true;
                                    }
                                    else
                                    {
                                        IsNextDay = false;
                                    }
                                }
                                else
                                {
                                    // Only the calendar date is compared, not the elapsed time. A
                                    // 23:30 departure with a 00:10 arrival counts as next day, and
                                    // so does a 10-minute hop that crosses midnight.
                                    if (segment.departure.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) != segment.arrival.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture))
                                    {
                                        IsNextDay = true;
                                    }
                                    else
                                    {
                                        IsNextDay = false;
                                    }
                                }
                                // Flight numbers are joined with commas across the leg's segments.
                                // Each one uses the operating airline code when the marketing code
                                // is empty. Example: two segments give "XX 500,XX 608".
                                if (!string.IsNullOrEmpty(FlightNumberAndModel))
                                    FlightNumberAndModel += "," + (string.IsNullOrEmpty(segment?.flight?.airlineCode) ? segment?.flight?.operatingAirlineCode : segment?.flight?.airlineCode) + " " + segment?.flight?.flightNumber;
                                else
                                    FlightNumberAndModel = (string.IsNullOrEmpty(segment?.flight?.airlineCode) ? segment?.flight?.operatingAirlineCode : segment?.flight?.airlineCode) + " " + segment?.flight?.flightNumber;
                                // The stop count belongs to the whole itineraryPart, so every
                                // segment of the leg writes the same label. Example: stops = 1
                                // gives "1 " plus Resources.Stop, and stops = 3 gives "3 " plus
                                // Resources.Stops.
                                if (item.itineraryPart.stops > 0)
                                {
                                    if (item?.itineraryPart?.stops == 1){
                                          NumberofStop = item?.itineraryPart?.stops + " " + Resources.Stop; 
                                        }
                                    else{
                                        NumberofStop = item?.itineraryPart?.stops + " " + Resources.Stops;
                                        }
                                    // Every segment after the first starts at a connection
                                    // airport, so its origin becomes a stop. Example: segments
                                    // AAA→BBB and BBB→CCC with stops = 1 give "1 <Stop> BBB".
                                    if (segment?.origin != item?.itineraryPart?.segments?.FirstOrDefault()?.origin)
                                    {
                                            // Origins are appended in segment order. Example:
                                            // segments AAA→BBB, BBB→CCC and CCC→DDD with stops = 2
                                            // build "BBB,CCC", because only the first segment's
                                            // origin is skipped.
                                            if (!string.IsNullOrEmpty(StopAirportName))
                                                StopAirportName += "," + segment?.origin;
                                            else
                                                StopAirportName = segment?.origin;
                                        }
                                }
                                else
                                {
                                    // A stop count of zero or less takes this label.
                                    // StopAirportName can still gain technical stops just below,
                                    // and the combined text then starts with the nonstop label.
                                    NumberofStop = Resources.Nonstop;
                                }
                                // Technical stops inside a single flight are appended after the
                                // connection airports in the same comma list.
                                if (segment?.flight?.stopAirports?.Count > 0)
                                {
                                    // Each technical stop's airport code is added in list order,
                                    // after any connection origins already collected for this leg.
                                    foreach (var airport in segment?.flight?.stopAirports)
                                    {
                                        if (!string.IsNullOrEmpty(StopAirportName))
                                            StopAirportName += "," + airport?.airport;
                                        else
                                            StopAirportName = airport?.airport;
                                    }
                                }
                                // When NumberofStop is set but no airport names were collected,
                                // the text falls back to the plain nonstop label. So a count with
                                // no airports never shows alone.
                                if (NumberofStop != null && StopAirportName != null)
                                    StopAiroprtsList = NumberofStop + " " + StopAirportName;
                                else
                                    StopAiroprtsList = Resources.Nonstop;
                            // The leg is marked not outbound only when it lands at ADD on a trip
                            // that is not BI_DIRECTIONAL. Every other case is outbound.
                            if (segment.destination.Equals("ADD", StringComparison.OrdinalIgnoreCase)
                                    && !(BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.TripType == TripType.BI_DIRECTIONAL))
                                {
                                    IsOutBound = false;
                                }
                                else
                                {
                                    IsOutBound = true;
                                }
                            // The cabin label comes from the first brand offer of the whole item,
                            // not from each segment. Any value other than Economy or Business
                            // shows the mixed-class label.
                            if (item?.brandOffers.Count > 0 && item != null)
                            {
                                // When the first brand offer has no cabinClass, BookingClass is
                                // left untouched. The leg then shows the label set by the previous
                                // leg or by an earlier call.
                                if (item.brandOffers[0]?.cabinClass != null)
                                { 
                                    // The enum member name is compared without regard to case, so
                                    // "ECONOMY" and "economy" both select Resources.Economy.
                                    if (item.brandOffers[0].cabinClass.Equals(DallaVex.Shared.BookingClass.Economy.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        BookingClass = Resources.Economy;
                                    }
                                    else if (item.brandOffers[0].cabinClass.Equals(DallaVex.Shared.BookingClass.Business.ToString(), StringComparison.OrdinalIgnoreCase)) 
                                      {
                                        BookingClass = Resources.Business;
                                    }
                                    else
                                    {
                                        BookingClass = Resources.BookingClassBoth;
                                    }
                                }
                            }
                            // BookingPNR and TripType are taken from the global selection for
                            // every leg, and all legs share them.
                            BookingConfirmationModel = new BookingConfirmationModel
                            {
                                BookingPNR = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.PNR,
                                TripType = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType,
                                DepartureAirportCode = item?.itineraryPart?.segments?.FirstOrDefault()?.origin,
                                ArrivalAirportCode = item?.itineraryPart?.segments?.LastOrDefault()?.destination,
                                ArrivalTime = item?.itineraryPart?.segments?.LastOrDefault()?.arrival.ToString("HH:mm", CultureInfo.InvariantCulture),
                                DepartureTime = item?.itineraryPart?.segments?.FirstOrDefault().departure.ToString("HH:mm", CultureInfo.InvariantCulture),
                                DepartureDate = item?.itineraryPart?.segments?.FirstOrDefault()?.departure == null ? "-" : Convert.ToDateTime(item?.itineraryPart?.segments?.FirstOrDefault()?.departure).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                ArrivalDate = item?.itineraryPart?.segments?.LastOrDefault()?.arrival == null ? "-" : Convert.ToDateTime(item?.itineraryPart?.segments?.LastOrDefault()?.arrival).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                AirlineCode = segment?.flight?.airlineCode,
                                TotalDuration = sharedCode.GetHoursAndMinutes(item.itineraryPart.totalDuration, true),
                                BookingClass = BookingClass,
                                StopAirports = StopAiroprtsList,
                                IsOutbound = IsOutBound,
                                IsNextDay = IsNextDay,
                                FlightNumber = FlightNumberAndModel,
                                IconRotation = Settings.Current?.Language == System.Enum.GetName(typeof(Language), Language.AmharicLocale) ? -180 : 0
                            };
                            // The ticket model carries only dates, duration, the next-day flag and
                            // time-plus-airport strings. Example: a first departure at 08:15 from
                            // AAA gives "08:15 AAA". It is built for every segment, next to the
                            // booking model.
                            TicketConfirmationModel = new DallaVex.Booking.TicketConfirmationModel
                            {
                                DepartureDate = item?.itineraryPart?.segments?.FirstOrDefault()?.departure == null ? "-" : Convert.ToDateTime(item?.itineraryPart?.segments?.FirstOrDefault()?.departure).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                ArrivalDate = item?.itineraryPart?.segments?.LastOrDefault()?.arrival == null ? "-" : Convert.ToDateTime(item?.itineraryPart?.segments?.LastOrDefault()?.arrival).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                TotalFlightDuration = sharedCode.GetHoursAndMinutes(item.itineraryPart.totalDuration, true),
                                IsNextDay = IsNextDay,
                                DeparturetimeandAriportCode = item?.itineraryPart?.segments?.FirstOrDefault().departure.ToString("HH:mm", CultureInfo.InvariantCulture) + " " + item?.itineraryPart?.segments?.FirstOrDefault()?.origin,
                                ArrivaltimeandAirportCode = item?.itineraryPart?.segments?.LastOrDefault()?.arrival.ToString("HH:mm", CultureInfo.InvariantCulture) + " " + item?.itineraryPart?.segments?.LastOrDefault()?.destination
                            };
                            // In Ethiopian calendar mode, the Gregorian strings set above are
                            // overwritten with the converted date and 12-hour time. Note that the
                            // ticket text then joins time and airport with "-" instead of a space.
                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                // departure is a DateTime, so this chain yields null only when the
                                // item, its itineraryPart or its segments list is missing or
                                // empty. In that case the Gregorian text is kept.
                                if (item?.itineraryPart?.segments?.FirstOrDefault()?.departure != null)
                                {
                                    var depature = item?.itineraryPart?.segments?.FirstOrDefault()?.departure;
                                    // The nullable value is cast back to DateTime. The null test
                                    // above keeps the cast from failing.
                                    var departureCalender = etCalenar.FormatDateTime((DateTime)depature, ((DateTime)depature).Hour, ((DateTime)depature).Minute, EthiopianCalendarFormat.date_Time12);
                                    // Both models receive the same converted time and date, so the
                                    // booking and ticket layouts agree in Ethiopian mode.
                                    BookingConfirmationModel.DepartureTime = departureCalender.Time;
                                    BookingConfirmationModel.DepartureDate = departureCalender.Date;
                                    TicketConfirmationModel.DepartureDate = departureCalender.Date;
                                    TicketConfirmationModel.DeparturetimeandAriportCode = String.Format("{0}-{1}", departureCalender.Time, item?.itineraryPart?.segments?.FirstOrDefault()?.origin);
                                }
                                // The arrival side mirrors the departure side using the last
                                // segment, so each end falls back to Gregorian text on its own.
                                if (item?.itineraryPart?.segments?.LastOrDefault()?.arrival != null)
                                {
                                    var arrival = item?.itineraryPart?.segments?.LastOrDefault()?.arrival;
                                    var arrivalCalender = etCalenar.FormatDateTime((DateTime)arrival, ((DateTime)arrival).Hour, ((DateTime)arrival).Minute, EthiopianCalendarFormat.date_Time12);
                                    BookingConfirmationModel.ArrivalTime = arrivalCalender.Time;
                                    BookingConfirmationModel.ArrivalDate = arrivalCalender.Date;
                                    TicketConfirmationModel.ArrivalDate = arrivalCalender.Date;
                                    TicketConfirmationModel.ArrivaltimeandAirportCode = String.Format("{0}-{1}", arrivalCalender.Time, item?.itineraryPart?.segments?.LastOrDefault()?.destination);
                                }
                            }
                        }
                            // The booking flow and a flat-free upgrade show the booking layout.
                            // Other cases show the ticket layout. Only one of the two models is
                            // kept per leg.
                            if (IsBooking || IsForFlatFreeUpgrade)
                            {
                                // Rows are appended to the existing lists. This method does not
                                // clear them first.
                                BookingConfirmationSegmentList.Add(BookingConfirmationModel);
                            }
                            else
                            {
                                TicketConfirmationSegmentList.Add(TicketConfirmationModel);
                            }
                            // The running flight-number and stop-airport text is cleared so the
                            // next leg starts empty. NumberofStop and StopAiroprtsList are not
                            // cleared, but each segment sets them again.
                            StopAirportName = null;
                            FlightNumberAndModel = null;
                    }
                        else
                        {
                        // On round trips each itineraryPart becomes its own row, so outbound and
                        // return are listed separately; an item of one leg is that leg's row.
                        foreach (var flightPart in item?.itineraryParts ?? new[] { item?.itineraryPart }.ToList())
                        {
                            // Each part is a full leg, so the same per-segment steps as in the
                            // one-way branch run over flightPart's own segments.
                            foreach (var segment in flightPart?.segments)
                            {
                                if(Settings.Current.ShowDateTimeInEthiopianCalendar)
                                {
                                    var departureCalender = etCalenar.FormatDateTime(segment.departure, segment.departure.Hour, segment.departure.Minute, EthiopianCalendarFormat.date_Time12);
                                    var arrivalCalender = etCalenar.FormatDateTime(segment.arrival, segment.arrival.Hour, segment.arrival.Minute, EthiopianCalendarFormat.date_Time12);
                                    // This is the same day comparison as in the one-way branch,
                                    // repeated for each round-trip segment.
                                    if (departureCalender.Day!=arrivalCalender.Day)
                                    {
                                        IsNextDay = true;
                                    }
                                    else
                                    {
                                        IsNextDay = false;
                                    }
                                }
                                else
                                {
                                    if (segment.departure.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) != segment.arrival.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture))
                                    {
                                        IsNextDay = true;
                                    }
                                    else
                                    {
                                        IsNextDay = false;
                                    }
                                }
                                if (!string.IsNullOrEmpty(FlightNumberAndModel))
                                    FlightNumberAndModel += "," + (string.IsNullOrEmpty(segment?.flight?.airlineCode) ? segment?.flight?.operatingAirlineCode : segment?.flight?.airlineCode) + " " + segment?.flight?.flightNumber;
                                else
                                    FlightNumberAndModel = (string.IsNullOrEmpty(segment?.flight?.airlineCode) ? segment?.flight?.operatingAirlineCode : segment?.flight?.airlineCode) + " " + segment?.flight?.flightNumber;
                                // flightPart.stops counts stops for this leg only, so outbound and
                                // return can show different stop labels.
                                if (flightPart.stops > 0)
                                {
                                    if (flightPart?.stops == 1)
                                        NumberofStop = flightPart?.stops + " " + Resources.Stop;
                                    else
                                        NumberofStop = flightPart?.stops + " " + Resources.Stops;
                                    if (segment?.origin != flightPart?.segments?.FirstOrDefault()?.origin)
                                    {
                                        if (!string.IsNullOrEmpty(StopAirportName))
                                            StopAirportName += "," + segment?.origin;
                                        else
                                            StopAirportName = segment?.origin;
                                    }
                                }
                                else
                                {
                                    NumberofStop = Resources.Nonstop;
                                }
                                if (segment?.flight?.stopAirports?.Count > 0)
                                {
                                    foreach (var airport in segment?.flight?.stopAirports)
                                    {
                                        if (!string.IsNullOrEmpty(StopAirportName))
                                            StopAirportName += "," + airport?.airport;
                                        else
                                            StopAirportName = airport?.airport;
                                    }
                                }
                                if (NumberofStop != null && StopAirportName != null)
                                    StopAiroprtsList = NumberofStop + " " + StopAirportName;
                                else
                                    StopAiroprtsList = Resources.Nonstop;
                                // This branch runs only for BI_DIRECTIONAL trips, so the second
                                // half of this test is always false and every round-trip row is
                                // marked outbound.
                                if (segment.destination.Equals("ADD", StringComparison.OrdinalIgnoreCase)
                                    && !(BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.TripType == TripType.BI_DIRECTIONAL))
                                {
                                    IsOutBound = false;
                                }
                                else
                                {
                                    IsOutBound = true;
                                }
                                // Both parts read the item's first brand offer, so outbound and
                                // return share one cabin label.
                                if (item?.brandOffers.Count > 0 && item != null)
                                {
                                    if (item.brandOffers[0]?.cabinClass != null)
                                    {
                                        if (item.brandOffers[0].cabinClass.Equals(DallaVex.Shared.BookingClass.Economy.ToString(), StringComparison.OrdinalIgnoreCase))
                                        {
                                            BookingClass = Resources.Economy;
                                        }
                                        else if (item.brandOffers[0].cabinClass.Equals(DallaVex.Shared.BookingClass.Business.ToString(), StringComparison.OrdinalIgnoreCase))
                                        {
                                            BookingClass = Resources.Business;
                                        }
                                        else
                                        {
                                            BookingClass = Resources.BookingClassBoth;
                                        }
                                    }
                                }
                                // FlightNumber here is built from the current segment alone, not
                                // from the joined text. Each part's row therefore shows its last
                                // segment's flight: a part flown as XX 500 and then XX 608 shows
                                // "XX 608".
                                BookingConfirmationModel = new BookingConfirmationModel
                                {
                                    BookingPNR = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.PNR,
                                    TripType = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType,
                                    DepartureAirportCode = flightPart?.segments?.FirstOrDefault()?.origin,
                                    ArrivalAirportCode = flightPart?.segments?.LastOrDefault()?.destination,
                                    ArrivalTime = flightPart?.segments?.LastOrDefault()?.arrival.ToString("HH:mm", CultureInfo.InvariantCulture),
                                    DepartureTime = flightPart?.segments?.FirstOrDefault().departure.ToString("HH:mm", CultureInfo.InvariantCulture),
                                    DepartureDate = flightPart?.segments?.FirstOrDefault()?.departure == null ? "-" : Convert.ToDateTime(flightPart?.segments?.FirstOrDefault()?.departure).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                    ArrivalDate = flightPart?.segments?.LastOrDefault()?.arrival == null ? "-" : Convert.ToDateTime(flightPart?.segments?.LastOrDefault()?.arrival).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                    AirlineCode = segment?.flight?.airlineCode,
                                    TotalDuration = sharedCode.GetHoursAndMinutes(flightPart.totalDuration, true),
                                    BookingClass = BookingClass,
                                    StopAirports = StopAiroprtsList,
                                    IsOutbound = IsOutBound,
                                    IsNextDay = IsNextDay,
                                    FlightNumber = (string.IsNullOrEmpty(segment?.flight?.airlineCode) ? segment?.flight?.operatingAirlineCode : segment?.flight?.airlineCode) + " " + segment?.flight?.flightNumber,
                                    IconRotation = Settings.Current?.Language == System.Enum.GetName(typeof(Language), Language.AmharicLocale) ? -180 : 0
                                };
                                // As in the one-way branch, only the part's first and last
                                // segments and its totalDuration feed the ticket text.
                                TicketConfirmationModel = new DallaVex.Booking.TicketConfirmationModel
                                {
                                    DepartureDate = flightPart?.segments?.FirstOrDefault()?.departure == null ? "-" : Convert.ToDateTime(flightPart?.segments?.FirstOrDefault()?.departure).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                    ArrivalDate = flightPart?.segments?.LastOrDefault()?.arrival == null ? "-" : Convert.ToDateTime(flightPart?.segments?.LastOrDefault()?.arrival).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                    TotalFlightDuration = sharedCode.GetHoursAndMinutes(flightPart.totalDuration, true),
                                    IsNextDay = IsNextDay,
                                    DeparturetimeandAriportCode = flightPart?.segments?.FirstOrDefault().departure.ToString("HH:mm", CultureInfo.InvariantCulture) + " " + flightPart?.segments?.FirstOrDefault()?.origin,
                                    ArrivaltimeandAirportCode = flightPart?.segments?.LastOrDefault()?.arrival.ToString("HH:mm", CultureInfo.InvariantCulture) + " " + flightPart?.segments?.LastOrDefault()?.destination
                                };
                                // Only the date and time strings are replaced. IsNextDay has
                                // already been decided for each segment above.
                                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                {
                                    // The null test and the converted values both read
                                    // from flightPart.
                                    if (flightPart?.segments?.FirstOrDefault()?.departure != null)
                                    {
                                        var depature = flightPart?.segments?.FirstOrDefault()?.departure;
                                        var departureCalender = etCalenar.FormatDateTime((DateTime)depature, ((DateTime)depature).Hour, ((DateTime)depature).Minute, EthiopianCalendarFormat.date_Time12);
                                        BookingConfirmationModel.DepartureTime = departureCalender.Time;
                                        BookingConfirmationModel.DepartureDate = departureCalender.Date;
                                        TicketConfirmationModel.DepartureDate = departureCalender.Date;
                                        TicketConfirmationModel.DeparturetimeandAriportCode = String.Format("{0}-{1}", departureCalender.Time, flightPart?.segments?.FirstOrDefault()?.origin);
                                    }
                                    if (flightPart?.segments?.LastOrDefault()?.arrival != null)
                                    {
                                        var arrival = flightPart?.segments?.LastOrDefault()?.arrival;
                                        var arrivalCalender = etCalenar.FormatDateTime((DateTime)arrival, ((DateTime)arrival).Hour, ((DateTime)arrival).Minute, EthiopianCalendarFormat.date_Time12);
                                        BookingConfirmationModel.ArrivalTime = arrivalCalender.Time;
                                        BookingConfirmationModel.ArrivalDate = arrivalCalender.Date;
                                        TicketConfirmationModel.ArrivalDate = arrivalCalender.Date;
                                        TicketConfirmationModel.ArrivaltimeandAirportCode = String.Format("{0}-{1}", arrivalCalender.Time, flightPart?.segments?.LastOrDefault()?.destination);
                                    }
                                }
                            }

                            // In this branch only IsBooking picks the booking list; a flat-free
                            // upgrade goes to the ticket list.
                            if (IsBooking)
                            {
                                BookingConfirmationSegmentList.Add(BookingConfirmationModel);
                            }
                            else
                            {
                                TicketConfirmationSegmentList.Add(TicketConfirmationModel);
                            }
                            // The text is cleared once per part, so outbound and return build
                            // separate flight-number and stop texts.
                            StopAirportName = null;
                            FlightNumberAndModel = null;
                            }
                        }
                    }
                    // The template has two placeholders: {1} is filled with TimeTicketed and {0}
                    // with the first passenger's first name. A different placeholder order in the
                    // resource would still work because each one is replaced by name.
                    if (IsBooking)
                    {
                        BookingConfirmationInfoWithTime = Resources.BookingConfirmationInfoWithTimeToTicket;
                        BookingConfirmationInfoWithTime = BookingConfirmationInfoWithTime.Replace("{1}", TimeTicketed);
                        // PassengerDetails is indexed at 0 directly, so it must hold at least one
                        // entry here. The ?. after the indexer only covers a null first entry.
                        BookingConfirmationInfoWithTime = BookingConfirmationInfoWithTime.Replace("{0}", BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.PassengerDetails[0]?.passengerDetails?.firstName);
                    }
                        // Every passenger starts ticked and selected for update. The list is
                        // rebuilt from scratch, so a second call does not duplicate passengers.
                        PassengerList = new System.Collections.ObjectModel.ObservableCollection<SelectedPNRPassenger>();
                        // One entry is added for each item in PassengerDetails, in list order, and
                        // PassengerIndex is copied from the response item.
                        foreach (var item in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails)
                        {
                            // FullName takes the form LAST/FIRST MIDDLE, and a null middle name
                            // leaves a trailing space. IsPaxInfant is true only for a type exactly
                            // equal to "INF", because Equals here is case-sensitive.
                            PassengerList.Add(new SelectedPNRPassenger
                            {
                                FullName = string.Format("{0}/{1} {2}", item.passengerDetails.lastName, item.passengerDetails?.firstName, item.passengerDetails?.middleName),
                                PassengerIndex = item.passengerIndex,
                                CheckBoxText = FontAwesome.CheckSquare,
                                CheckBoxColor = (Color)Xamarin.Forms.Application.Current.Resources["lighterGreen"],
                                IsPaxInfant = item.passengerInfo.type.Equals("INF") ? true : false,
                                IsUserSelectForUpdate = true
                            });
                        }
                }
                else if (IsFromMyReservation)
                {
                // The reservations come from the reservation service and are matched to this
                // screen by record locator.
                var reservations = await reservation.GetReservationValuesAsync();
                // When the service returns null, this branch fills nothing, and pricing below
                // still runs.
                if (reservations!=null)
                {
                    // PNR was read from the global selection at the start, so the match depends on
                    // that selection holding this reservation's locator. The == test is ordinal
                    // and case-sensitive. Several reservations can match, and each one is walked
                    // below.
                    var reservation = reservations?.Where(p => p.reloc == PNR).ToList();
                    // An empty match leaves both segment lists as they were, and control moves on
                    // to pricing.
                    if (reservation.Count > 0)
                    {
                        // The airport list is loaded for the matched reservation before the rows
                        // are built.
                        GetAirportList(reservation);
                        // Only the first passenger's details are checked, and only to guard the
                        // read below.
                        var passengers = reservation?.FirstOrDefault()?.passengers?.FirstOrDefault()?.passengerDetails;
                        if (passengers != null){
                            // The surname shown is the first passenger's on the first matched
                            // reservation.
                            LastName = reservation?.FirstOrDefault()?.passengers?.FirstOrDefault()?.passengerDetails.lastName;
                        } 
                        // The loops nest as reservation, itinerary part, then segment. A part adds
                        // its row after its segment loop. On a flat-free upgrade, each upgraded
                        // segment also adds its own booking row inside the loop.
                        foreach (var x in reservation)
                        {
                            foreach (var item in x.itinerary.itineraryParts)
                            {
                            foreach (var segment in item.segments)
                            {
                                // For a flat-free upgrade only the upgraded segments are listed;
                                // the other segments are skipped.
                                if (IsForFlatFreeUpgrade && !segment.isFlatFreeUpgraded)//for flat free upgrade only show the upgragted itnery on eticket
                                {
                                    // continue skips every per-segment step, so segments that are
                                    // not upgraded add nothing to the flight number, the stop text
                                    // or the flags.
                                    continue;
                                }
                                // Reservation times are strings, so they are parsed with the
                                // invariant culture before dates are compared.
                                var departure = Convert.ToDateTime(segment.departure, CultureInfo.InvariantCulture);
                                var arrival = Convert.ToDateTime(segment.arrival, CultureInfo.InvariantCulture);
                                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                {
                                    // Here the date part and the hour and minute are passed
                                    // separately, while the booking flow passes the full DateTime.
                                    // The formatted Day values are then compared the same way.
                                    var departureCalender = etCalenar.FormatDateTime(departure.Date, departure.Hour, departure.Minute, EthiopianCalendarFormat.date_Time12);
                                    var arrivalCalender = etCalenar.FormatDateTime(arrival.Date, arrival.Hour, arrival.Minute, EthiopianCalendarFormat.date_Time12);
                                    if (departureCalender.Day != arrivalCalender.Day)
                                    {
                                        IsNextDay = true;
                                    }
                                    else
                                    {
                                        IsNextDay = false;
                                    }
                                }
                                else
                                {
                                    if (departure.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) != arrival.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture))
                                    {
                                        IsNextDay = true;
                                    }
                                    else
                                    {
                                        IsNextDay = false;
                                    }
                                }
                                if (!string.IsNullOrEmpty(FlightNumberAndModel))
                                    FlightNumberAndModel += "," + (string.IsNullOrEmpty(segment?.flight?.airlineCode) ? segment?.flight?.operatingAirlineCode : segment?.flight?.airlineCode) + " " + segment?.flight?.flightNumber;
                                else
                                    FlightNumberAndModel = (string.IsNullOrEmpty(segment?.flight?.airlineCode) ? segment?.flight?.operatingAirlineCode : segment?.flight?.airlineCode) + " " + segment?.flight?.flightNumber;
                                // The stop count comes from the itinerary part. The airport names
                                // come from connection origins and technical stops, as in the
                                // booking flow.
                                if (item.stops > 0)
                                {
                                    if (item?.stops == 1)
                                        NumberofStop = item?.stops + " " + Resources.Stop;
                                    else
                                        NumberofStop = item?.stops + " " + Resources.Stops;
                                    if (segment?.origin != item?.segments?.FirstOrDefault()?.origin)
                                    {
                                        if (!string.IsNullOrEmpty(StopAirportName))
                                            StopAirportName += "," + segment?.origin;
                                        else
                                            StopAirportName = segment?.origin;
                                    }
                                }
                                else
                                {
                                    NumberofStop = Resources.Nonstop;
                                }
                                if (segment?.flight?.stopAirports?.Count > 0)
                                {
                                    foreach (var airport in segment?.flight?.stopAirports)
                                    {
                                        if (!string.IsNullOrEmpty(StopAirportName))
                                            StopAirportName += "," + airport?.airport;
                                        else
                                            StopAirportName = airport?.airport;
                                    }
                                }
                                if (NumberofStop != null && StopAirportName != null)
                                    StopAiroprtsList = NumberofStop + " " + StopAirportName;
                                else
                                    StopAiroprtsList = Resources.Nonstop;
                            // TripType comes from the global selection, not from the reservation.
                            // A segment landing at ADD is marked inbound whenever that selection
                            // is not BI_DIRECTIONAL.
                            if (segment.destination.Equals("ADD", StringComparison.OrdinalIgnoreCase)
                                    && !(BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.TripType == TripType.BI_DIRECTIONAL))
                                {
                                    IsOutBound = false;
                                }
                                else
                                {
                                    IsOutBound = true;
                                }
                                // Here the cabin is read from each segment, unlike the booking
                                // flow, which reads the first brand offer.
                                if (segment?.cabinClass != null)
                                {
                                    if (segment.cabinClass.Equals(DallaVex.Shared.BookingClass.Economy.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        BookingClass = Resources.Economy;
                                    }
                                    else if (segment.cabinClass.Equals(DallaVex.Shared.BookingClass.Business.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        BookingClass = Resources.Business;
                                    }
                                    else
                                    {
                                        BookingClass = Resources.BookingClassBoth;
                                    }
                                }
                                // A normal reservation gets one row per itinerary part. Its times
                                // come from the part's first departure and last arrival.
                                if (!IsForFlatFreeUpgrade)
                                {
                                    // The model is built for every segment and replaced by the
                                    // next one. The row added after the loop therefore uses the
                                    // part's first origin and last destination, but the last
                                    // segment's AirlineCode and FlightNumber. The times use
                                    // DateTime.TryParse with the current culture, unlike the
                                    // invariant parse above. A string that does not parse shows
                                    // "00:00", the time of DateTime.MinValue.
                                    BookingConfirmationModel = new BookingConfirmationModel
                                    {
                                        BookingPNR = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.PNR,
                                        TripType = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType,
                                        DepartureAirportCode = item?.segments?.FirstOrDefault()?.origin,
                                        ArrivalAirportCode = item?.segments?.LastOrDefault()?.destination,
                                        ArrivalTime = DateTime.TryParse(item?.segments?.LastOrDefault()?.arrival, out DateTime res) ? res.ToString("HH:mm", CultureInfo.InvariantCulture) : DateTime.MinValue.ToString("HH:mm", CultureInfo.InvariantCulture),
                                        DepartureTime = DateTime.TryParse(item?.segments?.FirstOrDefault().departure, out DateTime dep) ? dep.ToString("HH:mm", CultureInfo.InvariantCulture) : DateTime.MinValue.ToString("HH:mm", CultureInfo.InvariantCulture),
                                        DepartureDate = item?.segments?.FirstOrDefault()?.departure == null ? "-" : Convert.ToDateTime(item?.segments?.FirstOrDefault()?.departure).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                        ArrivalDate = item?.segments?.LastOrDefault()?.arrival == null ? "-" : Convert.ToDateTime(item?.segments?.LastOrDefault()?.arrival).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                        AirlineCode = segment?.flight?.airlineCode,
                                        TotalDuration = sharedCode.GetHoursAndMinutes(item.totalDuration, true),
                                        BookingClass = BookingClass,
                                        StopAirports = StopAiroprtsList,
                                        IsOutbound = IsOutBound,
                                        IsNextDay = IsNextDay,
                                        FlightNumber = (string.IsNullOrEmpty(segment?.flight?.airlineCode) ? segment?.flight?.operatingAirlineCode : segment?.flight?.airlineCode) + " " + segment?.flight?.flightNumber,
                                        IconRotation = Settings.Current?.Language == System.Enum.GetName(typeof(Language), Language.AmharicLocale) ? -180 : 0
                                    };
                                    // ArrivalAirportName is the first segment's destination, so
                                    // for a part AAA→BBB→CCC it holds BBB. A time that does not
                                    // parse replaces the whole time-and-airport text with "00:00",
                                    // and the airport code is left out.
                                    TicketConfirmationModel = new DallaVex.Booking.TicketConfirmationModel
                                    {
                                        DepartureDate = item?.segments?.FirstOrDefault()?.departure == null ? "-" : Convert.ToDateTime(item?.segments?.FirstOrDefault()?.departure).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                        ArrivalDate = item?.segments?.LastOrDefault()?.arrival == null ? "-" : Convert.ToDateTime(item?.segments?.LastOrDefault()?.arrival).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                        TotalFlightDuration = sharedCode.GetHoursAndMinutes(item.totalDuration, true),
                                        IsNextDay = IsNextDay,
                                        ArrivalAirportName=item?.segments?.FirstOrDefault().destination,
                                        DeparturetimeandAriportCode = DateTime.TryParse(item?.segments?.FirstOrDefault().departure, out DateTime depart) ? depart.ToString("HH:mm", CultureInfo.InvariantCulture) + " " + item?.segments?.FirstOrDefault()?.origin : DateTime.MinValue.ToString("HH:mm", CultureInfo.InvariantCulture),
                                        ArrivaltimeandAirportCode = DateTime.TryParse(item?.segments?.LastOrDefault()?.arrival, out DateTime arriv) ? arriv.ToString("HH:mm", CultureInfo.InvariantCulture) + " " + item?.segments?.LastOrDefault()?.destination : DateTime.MinValue.ToString("HH:mm", CultureInfo.InvariantCulture)
                                    };
                                    // The Ethiopian conversion overwrites fields of both models in
                                    // place, so it has to run after both models are built.
                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                    {
                                        // In this block the departure reuses dep, parsed in the
                                        // initializer above, and the arrival is parsed again.
                                        DateTime.TryParse(item?.segments?.LastOrDefault()?.arrival, out DateTime arrive);
                                        if (item?.segments?.FirstOrDefault()?.departure != null)
                                        {
                                            // The departure test above checks only that the raw
                                            // string is present. A string that is present but
                                            // unparseable still gets converted, with dep holding
                                            // DateTime.MinValue.
                                            var departureCalender = etCalenar.FormatDateTime(dep, dep.Hour, dep.Minute, EthiopianCalendarFormat.date_Time12);
                                            BookingConfirmationModel.DepartureTime = departureCalender.Time;
                                            BookingConfirmationModel.DepartureDate = departureCalender.Date;
                                            TicketConfirmationModel.DepartureDate = departureCalender.Date;
                                            TicketConfirmationModel.DeparturetimeandAriportCode = String.Format("{0}-{1}", departureCalender.Time, item?.segments?.FirstOrDefault()?.origin);
                                        }
                                        if (item?.segments?.LastOrDefault()?.arrival != null)
                                        {
                                            // The arrival is parsed once more into dependure. As
                                            // with the TryParse calls above, a failed parse leaves
                                            // DateTime.MinValue, and that value is then converted.
                                            DateTime.TryParse(item?.segments?.LastOrDefault()?.arrival, out DateTime dependure);
                                            var arrivalCalender = etCalenar.FormatDateTime(dependure, dependure.Hour, dependure.Minute, EthiopianCalendarFormat.date_Time12);
                                            BookingConfirmationModel.ArrivalDate = arrivalCalender.Date;
                                            BookingConfirmationModel.ArrivalTime = arrivalCalender.Time;
                                            TicketConfirmationModel.ArrivalDate = arrivalCalender.Date;
                                            TicketConfirmationModel.ArrivaltimeandAirportCode = String.Format("{0}-{1}", arrivalCalender.Time, item?.segments?.LastOrDefault()?.destination);
                                        }
                                    }
                                }
                                else 
                                {
                                    // The flat-free upgrade row describes the single segment. Its
                                    // stop text lists that flight's technical stops in the form
                                    // "count label -AAA -BBB". Example: two stops give "2 <Stops>
                                    // -AAA -BBB". The plural label is used even for one stop.
                                    var numberOfStops = string.Empty;
                                    // bookingClass is a fresh local, so a segment without a cabin
                                    // class shows an empty label rather than one carried over from
                                    // earlier.
                                    var bookingClass = string.Empty;
                                    if (segment.flight.stopAirports.Count > 0)
                                    {
                                        numberOfStops = String.Format("{0} {1}", segment.flight.stopAirports.Count, Resources.Stops);
                                        foreach (var stopAirport in segment.flight.stopAirports)
                                        {
                                            numberOfStops += " -" + stopAirport?.airport;
                                        }
                                    }
                                    else
                                        numberOfStops = Resources.Nonstop;

                                    if (segment?.cabinClass != null)
                                    {
                                        if (segment.cabinClass.Equals(DallaVex.Shared.BookingClass.Economy.ToString(), StringComparison.OrdinalIgnoreCase))
                                        {
                                             bookingClass = Resources.Economy;
                                        }
                                        else if (segment.cabinClass.Equals(DallaVex.Shared.BookingClass.Business.ToString(), StringComparison.OrdinalIgnoreCase))
                                        {
                                            bookingClass= Resources.Business;
                                        }
                                        else
                                        {
                                            bookingClass = Resources.BookingClassBoth;
                                        }
                                    }



                                    // The upgrade row is built from this segment alone: its own
                                    // origin, destination, times and duration, with IsOutBound and
                                    // IsNextDay as just computed for it.
                                    BookingConfirmationModel = new BookingConfirmationModel
                                    {
                                        BookingPNR = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.PNR,
                                        TripType = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType,
                                        DepartureAirportCode = segment?.origin,
                                        ArrivalAirportCode = segment?.destination,
                                        ArrivalTime = DateTime.TryParse(segment?.arrival, out DateTime res) ? res.ToString("HH:mm", CultureInfo.InvariantCulture) : DateTime.MinValue.ToString("HH:mm", CultureInfo.InvariantCulture),
                                        DepartureTime = DateTime.TryParse(segment?.departure, out DateTime dep) ? dep.ToString("HH:mm", CultureInfo.InvariantCulture) : DateTime.MinValue.ToString("HH:mm", CultureInfo.InvariantCulture),
                                        DepartureDate = segment.departure == null ? "-" : Convert.ToDateTime(segment.departure).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                        ArrivalDate = segment?.arrival == null ? "-" : Convert.ToDateTime(segment?.arrival).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                        AirlineCode = segment?.flight?.airlineCode,
                                        TotalDuration = sharedCode.GetHoursAndMinutes(segment.duration, true),
                                        BookingClass = bookingClass,
                                        StopAirports = numberOfStops,
                                        IsOutbound = IsOutBound,
                                        IsNextDay = IsNextDay,
                                        FlightNumber = (string.IsNullOrEmpty(segment?.flight?.airlineCode) ? segment?.flight?.operatingAirlineCode : segment?.flight?.airlineCode) + " " + segment?.flight?.flightNumber,
                                        IconRotation = Settings.Current?.Language == System.Enum.GetName(typeof(Language), Language.AmharicLocale) ? -180 : 0
                                    };
                                    // The booking model is added right here. The shared add below
                                    // then puts the ticket model into the ticket list, because
                                    // IsForFlatFreeUpgrade is true.
                                    BookingConfirmationSegmentList.Add(BookingConfirmationModel);

                                    // The ticket model still uses the whole itinerary part's first
                                    // and last segments and total duration, not just this segment.
                                    TicketConfirmationModel = new DallaVex.Booking.TicketConfirmationModel
                                    {
                                        DepartureDate = item?.segments?.FirstOrDefault()?.departure == null ? "-" : Convert.ToDateTime(item?.segments?.FirstOrDefault()?.departure).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                        ArrivalDate = item?.segments?.LastOrDefault()?.arrival == null ? "-" : Convert.ToDateTime(item?.segments?.LastOrDefault()?.arrival).ToString("ddd, dd MMM yyyy", Resources.Culture),
                                        TotalFlightDuration = sharedCode.GetHoursAndMinutes(item.totalDuration, true),
                                        IsNextDay = IsNextDay,
                                        ArrivalAirportName=item?.segments?.FirstOrDefault().destination,
                                        DeparturetimeandAriportCode = DateTime.TryParse(item?.segments?.FirstOrDefault().departure, out DateTime depart) ? depart.ToString("HH:mm", CultureInfo.InvariantCulture) + " " + item?.segments?.FirstOrDefault()?.origin : DateTime.MinValue.ToString("HH:mm", CultureInfo.InvariantCulture),
                                        ArrivaltimeandAirportCode = DateTime.TryParse(item?.segments?.LastOrDefault()?.arrival, out DateTime arriv) ? arriv.ToString("HH:mm", CultureInfo.InvariantCulture) + " " + item?.segments?.LastOrDefault()?.destination : DateTime.MinValue.ToString("HH:mm", CultureInfo.InvariantCulture)
                                    };
                                    // As in the normal path, the Ethiopian text overwrites both
                                    // models only after both exist.
                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                    {
                                        DateTime.TryParse(item?.segments?.LastOrDefault()?.arrival, out DateTime arrive);
                                        if (item?.segments?.FirstOrDefault()?.departure != null)
                                        {
                                            // dep is the out variable from the upgrade initializer
                                            // above, so it holds this segment's departure. That
                                            // converted value also goes into the ticket model's
                                            // date and time text.
                                            var departureCalender = etCalenar.FormatDateTime(dep, dep.Hour, dep.Minute, EthiopianCalendarFormat.date_Time12);
                                            BookingConfirmationModel.DepartureTime = departureCalender.Time;
                                            BookingConfirmationModel.DepartureDate = departureCalender.Date;
                                            TicketConfirmationModel.DepartureDate = departureCalender.Date;
                                            TicketConfirmationModel.DeparturetimeandAriportCode = String.Format("{0}-{1}", departureCalender.Time, item?.segments?.FirstOrDefault()?.origin);
                                        }
                                        if (item?.segments?.LastOrDefault()?.arrival != null)
                                        {
                                            DateTime.TryParse(item?.segments?.LastOrDefault()?.arrival, out DateTime dependure);
                                            var arrivalCalender = etCalenar.FormatDateTime(dependure, dependure.Hour, dependure.Minute, EthiopianCalendarFormat.date_Time12);
                                            // The booking model takes the segment's own arrival
                                            // from res. The ticket model takes the part's last
                                            // arrival, matching how each model was first filled.
                                            var segmentArrivalCalender = etCalenar.FormatDateTime(res, res.Hour, res.Minute, EthiopianCalendarFormat.date_Time12);
                                            BookingConfirmationModel.ArrivalDate = segmentArrivalCalender.Date;
                                            BookingConfirmationModel.ArrivalTime = segmentArrivalCalender.Time;
                                            TicketConfirmationModel.ArrivalDate = arrivalCalender.Date;
                                            TicketConfirmationModel.ArrivaltimeandAirportCode = String.Format("{0}-{1}", arrivalCalender.Time, item?.segments?.LastOrDefault()?.destination);
                                        }
                                    }
                                }

                                }
                                // Outside the upgrade path, a reservation opened in booking mode
                                // shows the booking layout; otherwise it shows the ticket layout
                                // when this part produced a row.
                                if (IsBooking && !IsForFlatFreeUpgrade)
                                {
                                    // The model added here is the one left by the last segment of
                                    // the part.
                                    BookingConfirmationSegmentList.Add(BookingConfirmationModel);
                                }
                                else if (!IsForFlatFreeUpgrade || item.segments.Any(s => s.isFlatFreeUpgraded))
                                {
                                    // In upgrade mode, the ticket row is added only when the part
                                    // has an upgraded segment. In normal, non-booking mode every
                                    // part adds one.
                                    TicketConfirmationSegmentList.Add(TicketConfirmationModel);
                                }

                                // The accumulated text is cleared after each segment here, because
                                // the rows in this path are built per segment.
                                StopAirportName = null;
                                FlightNumberAndModel = null;
                            }
                            }
                        }
                    }
                }
                else
                {
                    // The user sees a null-value message when the reservation cache returns
                    // nothing.
                    AppUserFreindlyMessage.NullValueMessage();
                }
                // Pricing has its own try block, so a pricing error is logged while the segment
                // rows already built stay on screen.
                try
                {
                
                // The first price alternative is used as the displayed total for trips that are
                // not round trips.
                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails != null
                    && (BookingGlobalVariables.GetGlobalVariablesInstance == null || BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.TripType != TripType.BI_DIRECTIONAL))
                {
                    // Exchanges skip this first-alternative total. Their CashTotalCost is set by
                    // the exchange block further down.
                    if (!BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                    {
                        // alternatives is a list of lists. The outer list and the first inner list
                        // must both be non-empty before [0][0] is read.
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice?.alternatives?.Count > 0
                                            && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice?.alternatives?[0]?.Count > 0)
                        {

                            // A null first alternative leaves CashTotalCost unchanged, possibly
                            // holding a value from an earlier call.
                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice?.alternatives?[0]?[0] != null)
                            {
                                string currancy = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].currency;
                                // "FFCURRENCY" marks a price in frequent-flyer miles, and the
                                // localised miles label is shown in its place.
                                if (currancy == "FFCURRENCY")
                                    currancy = Resources.Miles;
                                // The amount is rounded up to a whole unit and grouped with
                                // invariant separators. Example: 1234.2 gives "<currency> 1,235".
                                CashTotalCost = string.Format("{0} {1}", currancy, string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)System.Math.Ceiling(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount)));
                            }
                        }
                    }

                    // An award booking shows the miles total and the cash part (taxes) separately.
                    // Both AwardTotal and CashTotal must be present, or neither value is shown.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
                    {
                        // IsAwardSearch is set on every pass through a trip that is not a round
                        // trip, and it later decides IsTotalTaxVisible.
                        IsAwardSearch = true;
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal != null)
                        {
                            // The label is always the miles label here, because AwardBooking is
                            // already true.
                            MilesTotalCost = string.Format("{0} {1}", (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking ? Resources.Miles : BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.currency), string.Format("{0:n0}", BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.amount));
                            // A flat-free upgrade keeps the cash total from the first alternative
                            // and does not overwrite it with CashTotal.
                            if (!IsForFlatFreeUpgrade)
                            {
                                // CashTotal replaces the first-alternative total set above.
                                // Example: a cash amount of 85.1 rounds up to 86 and shows as
                                // "<currency> 86".
                                var currancy = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.currency;
                                if (currancy == "FFCURRENCY")
                                    currancy = Resources.Miles;

                                CashTotalCost = string.Format("{0} {1}", currancy, string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)System.Math.Ceiling(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.amount)));
                            }
                        }
                    }
                    else
                    {
                        // Clearing the flag here hides the tax line even when a cash total was
                        // built above.
                        IsAwardSearch = false;
                    }
                }
                else if (!BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                {

                    // Round trips take only the first-alternative total. Award totals are not read
                    // on this path and IsAwardSearch is not set, so it keeps its earlier value.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice?.alternatives?.Count > 0)
                    {

                        if((BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice?.alternatives?[0]?.Count > 0
                                           && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice?.alternatives?[0]?[0] != null))
                        
                        {
                            var currancy = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].currency;
                            if (currancy == "FFCURRENCY")
                            {
                                currancy = Resources.Miles;
                            }
                            // The rounding matches the one-way total. Example: 299.01 becomes
                            // "<currency> 300".
                            CashTotalCost = string.Format("{0} {1}", currancy, string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)System.Math.Ceiling(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount)));
                        }
                    }
                }

                // On an exchange, the amount to charge starts from the first TotalPrice
                // alternative.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                {
                    // Starting from 0 lets the product sum below take over when no usable
                    // TotalPrice exists.
                    double totalToChargePrice = 0;
                    // currancy is filled from whichever source supplies the amount.
                    string currancy= null;
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice != null)
                    {
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives?.Count > 0)
                        {

                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0]?.Count > 0 
                                && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0] != null)                        
                            {
                                totalToChargePrice = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount;
                                currancy = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].currency;
                            }
                        }
                    }

                    // When that amount is under 1, for example 0 on an even exchange, the product
                    // breakdowns are summed instead. Example: 40.5 + 10 = 50.5, shown as "51". The
                    // currency is taken from the last product counted.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns?.Count > 0
                       && totalToChargePrice < 1)
                    {
                        foreach (var product in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns)
                        {
                            if (product.total?.alternatives?.Count > 0)
                            {
                                if (product.total.alternatives[0]?.Count > 0 && product.total.alternatives[0][0] != null)
                                {
                                    // The loop adds onto the starting amount instead of replacing
                                    // it. Example: a TotalPrice of 0.4 plus one product of 50
                                    // gives 50.4, which shows as "51".
                                    totalToChargePrice += product.total.alternatives[0][0].amount;
                                    currancy = product.total.alternatives[0][0].currency;
                                }
                            }
                        }
                    }

                    // The amount is rounded up through decimal. If no price was found, the
                    // currency is null and the text starts with a space.
                    TotalToBeCharged= currancy + " " + string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)System.Math.Ceiling((decimal)totalToChargePrice));
                }





                // This block sets CashTotalCost for exchanges, which the non-exchange blocks above
                // skip. Unlike TotalToBeCharged, this text maps "FFCURRENCY" to the miles label.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                {
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.OrginalTotalPrice != null)
                    {

                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrginalTotalPrice.alternatives?.Count > 0)
                        {
                            if ((BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrginalTotalPrice.alternatives[0]?.Count > 0
                                && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrginalTotalPrice.alternatives[0][0] != null))

                            {
                                // The currency label comes from OrginalTotalPrice, while the
                                // amount is read from TotalPrice. TotalPrice must therefore hold
                                // an alternative here.
                                var currancy = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrginalTotalPrice.alternatives[0][0].currency;
                                if (currancy == "FFCURRENCY")
                                {
                                    currancy = Resources.Miles;
                                }

                                // Example: a TotalPrice amount of 120.3 with the original currency
                                // gives "<currency> 121".
                                double totalToChargePrice = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount;
                                CashTotalCost = string.Format("{0} {1}", currancy, string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)System.Math.Ceiling(totalToChargePrice)));
                            }
                        }
                    }
                }




                // The tax line appears only for award searches that produced a cash total.
                if (CashTotalCost != null)
                    IsTotalTaxVisible = IsAwardSearch;
                else
                    IsTotalTaxVisible = false;
            }
            catch (Exception exception)
            {
                // Only pricing errors land here, after the rows are built. Control then continues
                // to the next line.
                Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name);
            }
            // This line runs after pricing whether or not pricing failed. An exception earlier in
            // the method skips it and goes to the outer catch.
            sharedCode = null;
            }
            catch (Exception ex)
            {
                // The entry is logged with the type's full name followed by its short name, the
                // same label the pricing catch uses.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

    }
}
