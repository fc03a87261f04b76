/*
 * Runs the change-seat flows for a reservation on the trip summary view model and loads flight
 * details from a booking response into shared state. ChangeSeatPage calls the ancillary
 * initialization service and builds a FlightInfo summary from the returned itinerary and price. It
 * stores the returned cookies in a static holder that the following ancillary list request reads
 * back, then pushes AncillaryListPage when seat offers come back. ChangeSeatPageOld lists ticket
 * numbers per passenger for ticketed bookings. ProcessFlights resolves airports through the shared
 * airport cache, fetching from the airport service when the cache is empty, and writes times, cost
 * and the response into SelectedFlightInformation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Booking.Models.Ancillary;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class MyReservationTripSummaryViewModel: BaseViewModel
    {

        /// <summary>
        /// Every failure path ends in a message or toast rather than a thrown exception, because
        /// the outer catch logs anything that escapes.
        /// </summary>
        async Task ChangeSeatPage()
        {
            // Connectivity is checked before the HUD is created, so no progress overlay appears
            // while offline.
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
            }
            else
            {
                // The using block disposes the HUD however the method leaves, including the early
                // return for past reservations and any logged exception.
                using (var hud = new HUD())
                {
                    try
                    {
                        var myReservationService = new MyReservationService(new ApiMyReservationService(null));
                        // The PreTravel request returns the pnr, the status and messages, and the
                        // cookie data that the later ancillary call depends on.
                        var initilizeFlightInformaiotn = await myReservationService.PostAncillaryInitialization(Priority.UserInitiated, new InitializeSeatsMTORequest()
                        {
                            PNR = PNR,
                            LastName = LastName,
                            MTOType = MTOType.PreTravel
                        }, "Bearer OAUTH-TOKEN");
                        // A null response and a response with a null StatusAPI give different
                        // messages: the first shows FailedToInitalizingFlight, the second
                        // NullValueMessage.
                        if (initilizeFlightInformaiotn != null)
                        {
                            if (initilizeFlightInformaiotn.StatusAPI != null)
                            {
                                JsonConvert.SerializeObject(initilizeFlightInformaiotn);                    
                                // The status text is matched case-insensitively against the name
                                // of OperationStatus.Success, so "success" and "SUCCESS" both take
                                // the success branch.
                                if (!string.Equals(initilizeFlightInformaiotn.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                                {
                                    // The message is MessageAPI followed by the comma-joined
                                    // ErrorList, for example "Denied" with errors E1 and E2 gives
                                    // "Denied E1,E2". With no errors the text ends in a trailing
                                    // space.
                                    AppUserFreindlyMessage.StatusNotOkMessage($"{initilizeFlightInformaiotn?.MessageAPI} {((initilizeFlightInformaiotn.ErrorList?.Count > 0) ? string.Join(",", initilizeFlightInformaiotn.ErrorList) : "")}");
                                }
                                else
                                {
                                    // Past reservations are rejected before the cookies are
                                    // stored, so the shared cookie holder is left unchanged on
                                    // this path.
                                    if (initilizeFlightInformaiotn.pnr.IsPastReservation)
                                    {
                                        Resources.YouCantChangeSeatForThePastReservation.ToToast(ToastNotificationType.Error);
                                        return;
                                    }
                                    // The ancillary request built below reads the cookies back
                                    // from this static holder, so this assignment must come first.
                                    // If the response has no cookie data the stored value becomes
                                    // null.
                                    SabreCookieGlobalVariables.SabreCookies = initilizeFlightInformaiotn?.cookieSabreDataRequest?.SabreCookies;
                                    // flightInfo is filled step by step inside its own try, so a
                                    // malformed itinerary leaves it partly filled but still lets
                                    // the ancillary request go ahead.
                                    var flightInfo = new FlightInfo();
                                    try
                                    {
                                        // The summary is filled only when the pnr has at least one
                                        // itinerary part. Otherwise flightInfo keeps its defaults
                                        // apart from IsAwardSearch.
                                        if (initilizeFlightInformaiotn != null && initilizeFlightInformaiotn?.pnr?.itinerary?.itineraryParts?.Count > 0)
                                        {
                                            if (initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[0] != null && initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0)
                                            {
                                                if (initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[0]?.segments?[0] != null)
                                                {
                                                    // The departure airport comes from the first segment
                                                    // and the arrival airport from the last segment of
                                                    // the first part, so a connecting outbound trip
                                                    // shows only its end points.
                                                    flightInfo.DepartureAriport = initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[0].segments[0].origin;
                                                    DateTime departureDate = DateTime.MinValue;
                                                    // If the departure text does not parse,
                                                    // departureDate keeps MinValue, and the format below
                                                    // then turns both halves into "-", giving "- - -".
                                                    DateTime.TryParse(initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[0].segments[0].departure, CultureInfo.InvariantCulture, DateTimeStyles.None, out departureDate);
                                                    // The date part uses Resources.Culture for day and
                                                    // month names, and the time is a 24-hour invariant
                                                    // value, giving text such as "Mon, 05 Jan … -
                                                    // 14:30".
                                                    flightInfo.DepartureDateTime = string.Format("{0} - {1}", departureDate.Date != DateTime.MinValue.Date ? (departureDate.ToString("ddd, dd MMM yyyy", Resources.Culture)) : "-",
                                                                                                 departureDate.Date != DateTime.MinValue.Date ? (departureDate.ToString("HH:mm", CultureInfo.InvariantCulture)) : "-");
                                                    flightInfo.ArrivalAriport = initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[0].segments[initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[0].segments.Count - 1].destination;
                                                }
                                            }
                                            // Two or more itinerary parts are treated as a round
                                            // trip. ArrivalDateTime then holds the departure time
                                            // of the last segment of the second part, not an
                                            // arrival time.
                                            if (initilizeFlightInformaiotn.pnr.itinerary.itineraryParts.Count > 1)
                                            {
                                                flightInfo.IsRoundTripWay = true;
                                                flightInfo.IsOneWay = false;
                                                if (initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[1] != null &&
                                                    initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[1]?.segments?.Count > 0)
                                                {
                                                    DateTime returnDate = DateTime.MinValue;
                                                    DateTime.TryParse(initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[1].segments[initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[1].segments.Count - 1]?.departure, CultureInfo.InvariantCulture, DateTimeStyles.None, out returnDate);
                                                    flightInfo.ArrivalDateTime = string.Format("{0} - {1}", returnDate.Date != DateTime.MinValue.Date ? (returnDate.ToString("ddd, dd MMM yyyy", Resources.Culture)) : "-",
                                                                                               returnDate.Date != DateTime.MinValue.Date ? (returnDate.ToString("HH:mm", CultureInfo.InvariantCulture)) : "-");
                                                }
                                            }
                                            else
                                            {
                                                // For a one-way trip ArrivalDateTime holds the
                                                // arrival time of the last segment of the first
                                                // part.
                                                flightInfo.IsRoundTripWay = false;
                                                flightInfo.IsOneWay = true;
                                                if (initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[0].segments?.Count > 0)
                                                {
                                                    // lastSegmentIndex holds the count itself, so the
                                                    // lookup below subtracts one. With three segments it
                                                    // reads index 2.
                                                    var lastSegmentIndex = initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[0].segments.Count;
                                                    DateTime arrivalDateTime = DateTime.MinValue;
                                                    DateTime.TryParse(initilizeFlightInformaiotn.pnr.itinerary.itineraryParts[0].segments?[lastSegmentIndex - 1]?.arrival, CultureInfo.InvariantCulture, DateTimeStyles.None, out arrivalDateTime);

                                                    flightInfo.ArrivalDateTime = string.Format("{0} - {1}", arrivalDateTime.Date != DateTime.MinValue.Date ? (arrivalDateTime.ToString("ddd, dd MMM yyyy", Resources.Culture)) : "-",
                                                                                               arrivalDateTime.Date != DateTime.MinValue.Date ? (arrivalDateTime.ToString("HH:mm", CultureInfo.InvariantCulture)) : "-");
                                                }
                                            }
                                            // Only the first entry of the first price alternative
                                            // is shown, and every other alternative is ignored.
                                            if (initilizeFlightInformaiotn.pnr.priceBreakdown != null && initilizeFlightInformaiotn.pnr.priceBreakdown?.price?.alternatives?.Count > 0)
                                            {
                                                if (initilizeFlightInformaiotn.pnr.priceBreakdown.price.alternatives[0]?.Count > 0)
                                                {
                                                    if (initilizeFlightInformaiotn.pnr.priceBreakdown.price.alternatives[0][0] != null)
                                                    {
                                                        var currency = initilizeFlightInformaiotn.pnr.priceBreakdown.price.alternatives[0][0].currency;
                                                        // The "FFCURRENCY" code is shown with the localized
                                                        // Miles label instead of a currency code.
                                                        if (currency == "FFCURRENCY")
                                                            currency = Resources.Miles;
                                                        // The amount is rounded up and grouped with
                                                        // invariant "n0". For example, currency USD and
                                                        // amount 1234.2 give "USD 1,235".
                                                        flightInfo.CashTotalCost = $"{currency} {Math.Ceiling(Convert.ToDouble(initilizeFlightInformaiotn.pnr.priceBreakdown.price.alternatives[0][0].amount)).ToString("n0", CultureInfo.InvariantCulture)}";
                                                    }
                                                }
                                            }
                                            // Only the first payment is examined. IsAwardSearch
                                            // becomes true only when its type matches the name of
                                            // PaymentCodes.Redemption, ignoring case.
                                            flightInfo.IsAwardSearch = false;
                                            if (initilizeFlightInformaiotn.pnr.payments?.Count > 0)
                                            {
                                                if (initilizeFlightInformaiotn.pnr.payments?[0]?.paymentType != null)
                                                {
                                                    if (string.Equals(initilizeFlightInformaiotn.pnr.payments[0].paymentType, PaymentCodes.Redemption.ToString(), StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        flightInfo.IsAwardSearch = true;
                                                    }
                                                    else
                                                    {
                                                        flightInfo.IsAwardSearch = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // The log gets the response object as context, and
                                        // execution then continues to the ancillary request with
                                        // whatever flightInfo already holds.
                                        Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", initilizeFlightInformaiotn);
                                    }
                                    var ancillaryservice = new AncillaryService(new ApiAncillaryService(null));

                                    var cookieSabreDataRequest = new CookieSabreDataRequest
                                    {
                                        SabreCookies = SabreCookieGlobalVariables.SabreCookies
                                    };

                                    // The request asks for the change-seat flow, sending the
                                    // stored cookies and storefront 0.
                                    AncillaryRequest ancillaryrequest = new AncillaryRequest
                                    {
                                        CookieSabreDataRequest = cookieSabreDataRequest,
                                        Flow = Flow.Change_seat,
                                        Storefront = 0
                                    };

                                    var addSeatResult = await ancillaryservice.GetAncillaryListAsync(Priority.UserInitiated, ancillaryrequest, "Bearer OAUTH-TOKEN");

                                    // A successful status alone is not enough: at least one
                                    // ancillary or ancillary group is needed. A success status
                                    // with both lists empty falls through to toasting MessageAPI.
                                    if (addSeatResult != null && (String.Equals(addSeatResult?.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase) && ((addSeatResult.ancillaries != null && addSeatResult.ancillaries.Count > 0) ||
                                                                                                                                                                                                                                                                (addSeatResult.ancillaryGroups != null && addSeatResult.ancillaryGroups.Count > 0))))
                                    {
                                        // The shared flight selection is reset before navigation,
                                        // so an earlier flow's exchange flag and ancillary results
                                        // do not carry over into this seat change.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight = false;
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult = new List<AncillaryOperationResult>();

                                        // The page receives the ancillary list, the initialization
                                        // response, the PNR and the flight summary, together with
                                        // the IsTicketed flag and a fixed true argument.
                                        await PageService.GetPageServiceInstance.OnPushAsync(new AncillaryListPage(addSeatResult, true, IsTicketed, initilizeFlightInformaiotn, PNR, flightInfo));
                                    }
                                    else if (addSeatResult != null && addSeatResult?.StatusAPI != null)
                                        addSeatResult.MessageAPI.ToToast();
                                    else
                                        Resources.AddAncillaryResponseIsNullCanNottAddAncillary.ToToast();

                                    flightInfo = null;
                                }
                            }
                            else
                            {
                                AppUserFreindlyMessage.NullValueMessage();
                            }
                        }
                        else
                        {
                            Resources.FailedToInitalizingFlight.ToToast(ToastNotificationType.Error);
                        }
                        initilizeFlightInformaiotn = null;
                    }
                    catch (Exception ex)
                    {
                        // The outer catch only logs, without the response, and shows nothing to
                        // the user. The HUD is still disposed by the using block.
                        Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
                    }
                }
            }
        }
        /// <summary>
        /// Shows each passenger's ticket number. It returns at once for unticketed bookings, calls
        /// PostSeatInitialization, matches each ticket document to its passenger and pushes
        /// PassengerTicketNumberPage.
        /// </summary>
        async Task ChangeSeatPageOld()
        {
            if (!IsTicketed)
                return;
            // The list is replaced before the connectivity check, so even offline the previous
            // ticket list is cleared.
            PassengerTicketList = new ObservableCollection<PassengerTicketNumberList>();
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
            }
            else if (IsTicketed)
            {
                using (var hud = new HUD())
                {
                    var myReservationService = new MyReservationService(new ApiMyReservationService(null));
                    // This method has no try block, so a service exception reaches the caller,
                    // though the using block still disposes the HUD.
                    var initilizeFlightInformaiotn = await myReservationService.PostSeatInitialization(Priority.UserInitiated, new InitializeSeatsMTORequest()
                    {
                        PNR = PNR,
                        LastName = LastName
                    }, "Bearer OAUTH-TOKEN");
                    if (initilizeFlightInformaiotn != null)
                    {
                        if (initilizeFlightInformaiotn.StatusAPI != null)
                        {
                            if (!string.Equals(initilizeFlightInformaiotn.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage($"{initilizeFlightInformaiotn?.MessageAPI} {((initilizeFlightInformaiotn.ErrorList?.Count > 0) ? string.Join(",", initilizeFlightInformaiotn.ErrorList) : "")}");
                            }
                            else
                            {
                                // The page is pushed only when the pnr has at least one document.
                                // Documents without a matching passenger or passenger details are
                                // skipped, so the page can open with an empty list.
                                if (initilizeFlightInformaiotn?.pnr?.documents != null && initilizeFlightInformaiotn != null && initilizeFlightInformaiotn?.pnr?.documents?.Count > 0)
                                {
                                    foreach (var document in initilizeFlightInformaiotn?.pnr?.documents)
                                    {
                                        var ticketNumber = document?.documentDetails?.documentNumber;
                                        // A document is tied to a passenger by comparing the
                                        // passenger id with the document's passenger @ref, and the
                                        // first match wins.
                                        PassengerInitializeSeats passenger = initilizeFlightInformaiotn?.pnr?.passengers?.Where(p => p.id == document?.passenger?.@ref)?.FirstOrDefault();

                                        if (passenger?.passengerDetails != null)
                                        {
                                            // The name is built as "prefix last/first middle", so
                                            // prefix MR, last name LEE, first name ANA and no
                                            // middle name give "MR LEE/ANA " with a trailing
                                            // space. TicketNumber may be null when document
                                            // details are missing.
                                            PassengerTicketList.Add
                                                (new PassengerTicketNumberList
                                                {
                                                    FullName = $"{passenger.passengerDetails?.prefix} {passenger.passengerDetails.lastName}/{passenger.passengerDetails.firstName} {passenger.passengerDetails.middleName}",
                                                    TicketNumber = ticketNumber
                                                });
                                        }
                                    }
                                    if (PassengerTicketList != null)
                                    {
                                        PassengerTicketNumberPage passengerTicketNumberPage = new PassengerTicketNumberPage(PassengerTicketList);
                                        // The bar colour is set before the push so that the page
                                        // opens with a white navigation bar.
                                        passengerTicketNumberPage.BarBackgroundColor = Color.White;
                                        await PageService.GetPageServiceInstance.OnPushAsync(passengerTicketNumberPage);
                                    }
                                }
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                    else
                    {
                        Resources.FailedToInitalizingFlight.ToToast(ToastNotificationType.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Fills SelectedFlightInformation from a PNR response. Airports are resolved through
        /// AirportRepository.airportsActual, and the method then sets the arrival time and cost,
        /// resets the SeatMapInitialized flag and stores the response. Shared state changes only
        /// when both airports are found.
        /// </summary>
        async Task ProcessFlights(GetPNRBNPLResponse getPNRBNPLResponse)
        {
            // Each missing level of the response shows NullValueMessage through the matching else
            // branch at the end of the method.
            if (getPNRBNPLResponse?.pnr?.itinerary?.itineraryParts?.Count > 0)
            {
                if (getPNRBNPLResponse.pnr.itinerary.itineraryParts[0] != null && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments != null && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count > 0)
                {
                    if (getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0] != null)
                    {
                        // A null airport cache skips all lookups and shows
                        // UnableToGetAirportInformation.
                        if (AirportRepository.airportsActual != null)
                        {
                            // An empty cache is filled from the service using the origin code, and
                            // the whole cache is replaced by the returned list. If the call fails,
                            // the cache stays empty.
                            if (AirportRepository.airportsActual.Count <= 0 || AirportRepository.airportsActual == Enumerable.Empty<Airport>())
                            {
                                if (!string.IsNullOrEmpty(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0].origin))
                                {
                                    var apiAirportService = new AirportService(new ApiAirportService(null));

                                    var airportResponse = await apiAirportService.GetAirport(Priority.UserInitiated, getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0].origin, "Bearer OAUTH-TOKEN");

                                    if (airportResponse != null && (String.Equals(airportResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                                        && airportResponse.Airports != null && airportResponse.Airports.Any())
                                    {
                                        AirportRepository.airportsActual = airportResponse.Airports.ToList();
                                    }
                                }
                            }
                            // The lookup is a case-insensitive match on AirportCode. It yields
                            // null when the cache lacks the code, including when the fetch above
                            // failed.
                            var departureAirport = AirportRepository.airportsActual.FirstOrDefault(a => a.AirportCode.Equals(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0]?.origin, StringComparison.OrdinalIgnoreCase));
                            if (getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count > 0)
                            {
                                // The destination path uses the last segment, which is the only
                                // segment when the first part is a single direct flight.
                                if (getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1 >= 0)
                                {
                                    if (getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1] != null)
                                    {
                                        if (!string.IsNullOrEmpty(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1].destination))
                                        {
                                            // The second fetch, by destination code, runs only
                                            // when the cache is still empty. After a successful
                                            // origin fetch, the destination is looked up in that
                                            // same list.
                                            if (AirportRepository.airportsActual != null && (AirportRepository.airportsActual.Count <= 0 || AirportRepository.airportsActual == Enumerable.Empty<Airport>()))
                                            {
                                                var apiAirportService = new AirportService(new ApiAirportService(null));

                                                var airportResponse = await apiAirportService.GetAirport(Priority.UserInitiated, getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1].destination, "Bearer OAUTH-TOKEN");

                                                if (airportResponse != null && (String.Equals(airportResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                                                    && airportResponse.Airports != null && airportResponse.Airports.Any())
                                                {
                                                    AirportRepository.airportsActual = airportResponse.Airports.ToList();
                                                }
                                            }
                                            // The arrival airport is the destination of the last
                                            // segment, matching the pattern used for the departure
                                            // airport.
                                            var arrivalAirport = AirportRepository.airportsActual.FirstOrDefault(a => a.AirportCode.Equals(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1]?.destination, StringComparison.OrdinalIgnoreCase));
                                            // If either airport is unresolved nothing is written
                                            // and no message is shown, so the caller sees stale
                                            // flight information.
                                            if (departureAirport != null && arrivalAirport != null)
                                            {
                                                FlightInformationGlobalVariables.GetGlobalVariablesInstance.SelectedFlightInformation.DepartureAirport = departureAirport;
                                                FlightInformationGlobalVariables.GetGlobalVariablesInstance.SelectedFlightInformation.ArrivalAirport = arrivalAirport;
                                                // Here departure and arrival are DateTime values,
                                                // and a default value on either skips the
                                                // arrival-time update.
                                                if (getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0].departure != default(DateTime) && getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1].arrival != default(DateTime))
                                                {
                                                    DateTime departureDate = DateTime.MinValue;
                                                    DateTime arrivalDate = DateTime.MinValue;
                                                    // Both times are formatted and parsed back with
                                                    // InstalledUICulture. If parsing fails the value
                                                    // stays MinValue, and that is what gets formatted.
                                                    DateTime.TryParse(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[0].departure.ToString(CultureInfo.InstalledUICulture), CultureInfo.InstalledUICulture, DateTimeStyles.None, out departureDate);
                                                    DateTime.TryParse(getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments[getPNRBNPLResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1].arrival.ToString(CultureInfo.InstalledUICulture), CultureInfo.InstalledUICulture, DateTimeStyles.None, out arrivalDate);
                                                    // Only the arrival time is written, in 12-hour form
                                                    // with AM/PM and culture-specific day and month
                                                    // names.
                                                    FlightInformationGlobalVariables.GetGlobalVariablesInstance.SelectedFlightInformation.ArrivalDateTime = arrivalDate.ToString("ddd, dd MMM yyyy hh:mm tt", Resources.Culture);
                                                }
                                                if (getPNRBNPLResponse.pnr.priceBreakdown != null && getPNRBNPLResponse.pnr.priceBreakdown.price != null && getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives != null && getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives.Count > 0
                                                    && getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0] != null && getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0].Count > 0 && getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0][0] != null)
                                                {
                                                    // Unlike ChangeSeatPage, the amount comes before the
                                                    // currency and "FFCURRENCY" is not mapped, so amount
                                                    // 99.01 in EUR gives "100 EUR".
                                                    FlightInformationGlobalVariables.GetGlobalVariablesInstance.SelectedFlightInformation.CashTotalCost = $"{Math.Ceiling(Convert.ToDouble(getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0][0].amount)).ToString("n0", CultureInfo.InvariantCulture)} {getPNRBNPLResponse.pnr.priceBreakdown.price.alternatives[0][0].currency}";
                                                }
                                                // The flag is cleared together with the new response
                                                // so that the seat map is set up again for this
                                                // booking.
                                                Application.Current.Properties["SeatMapInitialized"] = false; 
                                                // The whole response is stored, making its pnr
                                                // available to later seat steps that read
                                                // SelectedFlightInformation.
                                                FlightInformationGlobalVariables.GetGlobalVariablesInstance.SelectedFlightInformation.InitializeSeatAPIResult = getPNRBNPLResponse;
                                            }
                                        }
                                        else
                                            AppUserFreindlyMessage.UnableToGetAirportInformation();
                                    }
                                    else
                                        AppUserFreindlyMessage.NullValueMessage();
                                }
                                else
                                    AppUserFreindlyMessage.UnableToGetAirportInformation();
                            }
                            else
                                AppUserFreindlyMessage.UnableToGetAirportInformation();
                        }
                        else
                            AppUserFreindlyMessage.UnableToGetAirportInformation();
                    }
                    else
                        AppUserFreindlyMessage.NullValueMessage();
                }
                else
                    AppUserFreindlyMessage.NullValueMessage();
            }
            else
                AppUserFreindlyMessage.NullValueMessage();
        }

    }
}
