/*
 * Two view-model actions for the ticket confirmation screen: opening the seat and ancillary flow
 * for the current booking, and returning home after the user confirms. ChangeSeat runs in order: a
 * connectivity check, a reservation initialization call for seats, local saving of the returned
 * booking, a summary of the itinerary in a FlightInfo, then an ancillary list request, which
 * pushes the AncillaryListPage when offers exist. Sabre cookies from the initialization are kept
 * in SabreCookieGlobalVariables, and the ancillary request reads them back, so the two calls must
 * stay in that order. GoBackToHome asks for confirmation, pops to the root page, then selects a
 * Shell tab or pushes the reservation list.
 */
using Akavache;
using DallaVex.Shared;
using Fusillade;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Plugin.Connectivity;
using DallaVex.Booking.Models.Ancillary;


namespace DallaVex.Booking
{
    public partial class TicketConfirmationViewModel : BaseViewModel
    {
        /// <summary>
        /// Every failure path ends in a toast, a user message or an error log rather than an
        /// exception, and the PNR and LastName properties must already be set because they identify
        /// the booking.
        /// </summary>
        async Task ChangeSeat()
        {
            // When the device is offline, no HUD is shown and no request is sent; the user only
            // sees the network error message.
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }

            // The using block disposes the HUD on every exit path, including the early returns for
            // past reservations and any caught exception, so the loading indicator cannot stay on
            // screen.
            using (var hud = new HUD())
            {
                // A new service is built on every call, and no client state is shared between seat
                // change attempts.
                IMyReservationService myReservationService = new MyReservationService(new ApiMyReservationService());

                try
                {
                    // MTOType.Seat asks the initialization to prepare seat changes for the
                    // reservation identified by PNR and last name.
                    var operationResult = await myReservationService.PostAncillaryInitialization(Priority.UserInitiated, new InitializeSeatsMTORequest() { PNR = PNR, LastName = LastName, MTOType = MTOType.Seat }, "Bearer OAUTH-TOKEN");
                    if (operationResult != null)
                    {
                        if (operationResult.StatusAPI != null)
                        {
                            // The status string is compared case-insensitively with the enum name,
                            // so "OK" and "ok" both count as success; any other non-null status
                            // goes to the StatusNotOk branch.
                            if (string.Equals(operationResult.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                            {
                                // The booking is saved before the past-reservation check, so a
                                // past reservation is still stored locally even though the seat
                                // flow stops for it.
                                await reservation.SaveReservationAsync(operationResult.pnr);

                                //reset Global variable, on every intilazation
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails();

                                // The global flight selection has already been reset at this
                                // point, so returning here leaves it empty.
                                if (operationResult.pnr.IsPastReservation)
                                {
                                    Resources.YouCantChangeSeatForThePastReservation.ToToast(ToastNotificationType.Error);
                                    return;
                                }

                                //Set cookie
                                SabreCookieGlobalVariables.SabreCookies = operationResult?.cookieSabreDataRequest?.SabreCookies;

                                //this code is written for seatTravelInformation, for Ancillary
                                FlightInfo flightInfo = new FlightInfo();

                                // Failures while building the FlightInfo are only logged, and the
                                // flow still continues to the ancillary request with whatever
                                // fields were filled before the exception.
                                try
                                {
                                    if (operationResult != null)
                                    {
                                        if (operationResult?.pnr?.itinerary?.itineraryParts?.Count > 0)
                                        {
                                            // DateTime.MinValue is the marker for "no date":
                                            // TryParse leaves it there on failure, and each
                                            // formatter below compares dates against MinValue.Date
                                            // to choose "-" instead.
                                            DateTime departureDateTime = DateTime.MinValue;
                                            if (operationResult?.pnr?.itinerary?.itineraryParts[0]?.segments?.Count > 0)
                                            {
                                                if (operationResult?.pnr?.itinerary?.itineraryParts[0]?.segments[0] != null)
                                                {
                                                    flightInfo.DepartureAriport = operationResult.pnr.itinerary.itineraryParts[0].segments[0].origin;
                                                    DateTime.TryParse(operationResult.pnr.itinerary.itineraryParts[0].segments[0].departure, CultureInfo.InvariantCulture, DateTimeStyles.None, out departureDateTime);
                                                    // Date and time are joined as "{0} - {1}"; when
                                                    // parsing fails, both parts become "-", so the text
                                                    // is "- - -", while a parsed value gives the
                                                    // localized day and date followed by a 24-hour time
                                                    // in invariant format.
                                                    flightInfo.DepartureDateTime = string.Format("{0} - {1}", departureDateTime.Date != DateTime.MinValue.Date ? departureDateTime.ToString("ddd, dd MMM yyyy", Resources.Culture) : "-", departureDateTime.Date != DateTime.MinValue.Date ? departureDateTime.ToString("HH:mm", CultureInfo.InvariantCulture) : "-");
                                                    // The arrival airport is the destination of the last
                                                    // segment of the first itinerary part, so for a
                                                    // connection it is the final stop, not the first
                                                    // transfer point, even on a round trip.
                                                    flightInfo.ArrivalAriport = operationResult.pnr.itinerary.itineraryParts[0].segments[operationResult.pnr.itinerary.itineraryParts[0].segments.Count - 1].destination;

                                                    //If ethiopian date set is true, conevert Gregorian to Ethiopian Date   
                                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                                    {
                                                        // When the Ethiopian calendar setting is on, this
                                                        // replaces the Gregorian text built above; an
                                                        // unparsed date becomes a single "-" rather than "-
                                                        // - -".
                                                        if (departureDateTime.Date != DateTime.MinValue.Date)
                                                        {
                                                            EthiopianFormattedDate etFormattedDate = etCalenar.FormatDateTime(departureDateTime.Date, departureDateTime.Hour, departureDateTime.Minute);

                                                            flightInfo.DepartureDateTime = string.Format("{0} - {1}", etFormattedDate.Date, etFormattedDate.Time);
                                                        }
                                                        else
                                                        {
                                                            flightInfo.DepartureDateTime = "-";
                                                        }
                                                    }
                                                }
                                            }

                                            //round trip
                                            if (operationResult?.pnr?.itinerary?.itineraryParts.Count > 1)
                                            {
                                                // Any itinerary with more than one part counts as a
                                                // round trip, and the two flags are always set as
                                                // opposites.
                                                flightInfo.IsRoundTripWay = true;
                                                flightInfo.IsOneWay = false;
                                                if (operationResult?.pnr?.itinerary?.itineraryParts[1]?.segments?.Count > 0)
                                                {
                                                    // For a round trip, ArrivalDateTime holds the
                                                    // departure time of the last segment of the second
                                                    // part, that is, the return departure, not an
                                                    // arrival.
                                                    DateTime.TryParse(operationResult.pnr.itinerary.itineraryParts[1].segments[operationResult.pnr.itinerary.itineraryParts[1].segments.Count - 1]?.departure, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime returnDate);
                                                    flightInfo.ArrivalDateTime = string.Format("{0} - {1}", returnDate.Date != DateTime.MinValue.Date ? returnDate.ToString("ddd, dd MMM yyyy", Resources.Culture) : "-", returnDate.Date != DateTime.MinValue.Date ? returnDate.ToString("HH:mm", CultureInfo.InvariantCulture) : "-");

                                                    //If ethiopian date set is true, conevert Gregorian to Ethiopian Date   
                                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                                    {
                                                        if (returnDate.Date != DateTime.MinValue.Date)
                                                        {
                                                            EthiopianFormattedDate etFormattedDate = etCalenar.FormatDateTime(returnDate.Date, returnDate.Hour, returnDate.Minute);
                                                            flightInfo.ArrivalDateTime = string.Format("{0} - {1}", etFormattedDate.Date, etFormattedDate.Time);
                                                        }
                                                        else
                                                        {
                                                            flightInfo.ArrivalDateTime = "-";
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // For a one-way trip, ArrivalDateTime instead comes
                                                // from the arrival time of the last segment of the
                                                // only part.
                                                flightInfo.IsRoundTripWay = false;
                                                flightInfo.IsOneWay = true;
                                                if (operationResult?.pnr?.itinerary.itineraryParts[0]?.segments?.Count > 0)
                                                {
                                                    // The variable holds the segment count, so
                                                    // subtracting one selects the last segment; for
                                                    // example, three segments give index 2.
                                                    var destinationSegmentIndex = operationResult.pnr.itinerary.itineraryParts[0].segments.Count;
                                                    DateTime.TryParse(operationResult.pnr.itinerary.itineraryParts[0].segments[destinationSegmentIndex - 1]?.arrival, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime arrivalDate);
                                                    flightInfo.ArrivalDateTime = string.Format("{0} - {1}", arrivalDate.Date != DateTime.MinValue.Date ? arrivalDate.ToString("ddd, dd MMM yyyy", Resources.Culture) : "-", arrivalDate.Date != DateTime.MinValue.Date ? arrivalDate.ToString("HH:mm", CultureInfo.InvariantCulture) : "-");
                                                }
                                            }


                                            if (operationResult?.pnr?.priceBreakdown?.price?.alternatives?.Count > 0)
                                            {

                                                // Only the first entry of the first price
                                                // alternative is used for the total shown.
                                                if (operationResult.pnr.priceBreakdown.price.alternatives[0]?.Count > 0)
                                                {
                                                    // Load the Price Breakdown details
                                                    if (operationResult.pnr.priceBreakdown.price.alternatives[0][0] != null)
                                                    {
                                                        var priceBreakdownInitializeSeats = operationResult.pnr.priceBreakdown.price.alternatives[0][0];

                                                        var currencyCode = priceBreakdownInitializeSeats.currency;
                                                        // This currency literal is replaced by the localized
                                                        // Miles label before the amount is printed.
                                                        if (currencyCode == "FFCURRENCY")
                                                            currencyCode = Resources.Miles;

                                                        // The amount is rounded up and grouped with
                                                        // invariant separators, so 1234.2 in USD becomes
                                                        // "USD 1,235"; a Miles total follows the same rule
                                                        // with the Miles label in front.
                                                        flightInfo.CashTotalCost = $"{currencyCode} {string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(priceBreakdownInitializeSeats.amount))}";

                                                    }
                                                }
                                            }

                                            //Check whether normal or award flight
                                            flightInfo.IsAwardSearch = false;
                                            // Only the first payment is checked; with no payments
                                            // or a null payment type, IsAwardSearch stays false
                                            // from the line above.
                                            if (operationResult?.pnr?.payments?.Count > 0)
                                            {
                                                if (operationResult?.pnr?.payments?[0]?.paymentType != null)
                                                {
                                                    // A payment type matching PaymentCodes.ML, compared
                                                    // without regard to case, marks the booking as an
                                                    // award booking for the ancillary page.
                                                    if (string.Equals(operationResult.pnr.payments[0].paymentType, PaymentCodes.ML.ToString(), StringComparison.OrdinalIgnoreCase))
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

                                }
                                catch (Exception ex)
                                {
                                    // The whole initialization result is logged with the
                                    // exception, which keeps the data that could not be
                                    // summarized.
                                    Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", operationResult);
                                }

                                // The ancillary request reuses the Sabre cookies stored from the
                                // initialization response, so it must run after that assignment;
                                // if the response carried no cookies, null is sent.
                                IAncillaryService ancillaryService = new AncillaryService(new ApiAncillaryService());
                                AncillaryListResponseSabre ancillaryResponse = await ancillaryService.GetAncillaryListAsync(Priority.UserInitiated, new AncillaryRequest()
                                {
                                    CookieSabreDataRequest = new CookieSabreDataRequest() { SabreCookies = SabreCookieGlobalVariables.SabreCookies },
                                    Flow = Flow.Booking,
                                    Storefront = Storefront.Sabre,
                                }, "Bearer OAUTH-TOKEN");
                                // The list page opens only when the status is OK and at least one
                                // of ancillaries or ancillaryGroups has entries; an OK response
                                // with both empty falls to the message branch.
                                if (ancillaryResponse != null && string.Equals(ancillaryResponse?.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase) && ((ancillaryResponse.ancillaries != null && ancillaryResponse.ancillaries?.Count > 0) || (ancillaryResponse.ancillaryGroups != null && ancillaryResponse.ancillaryGroups?.Count > 0)))
                                {
                                    // The page receives the full initialization result, the PNR,
                                    // the ticketed flag and the FlightInfo built above, so it
                                    // relies on the summary even when that summary is only partly
                                    // filled.
                                    AncillaryListPage ancillaryListPage = new AncillaryListPage(ancillaryResponse, true, IsTicketed, operationResult, PNR, flightInfo);
                                    await PageService.GetPageServiceInstance.OnPushAsync(ancillaryListPage);
                                }
                                else
                                {
                                    // When the service answered with any status, its own message
                                    // is shown; a null response or status falls back to the
                                    // generic resource message.
                                    if (ancillaryResponse != null && ancillaryResponse?.StatusAPI != null)
                                    {
                                        ancillaryResponse.MessageAPI.ToToast();
                                    }
                                    else
                                    {
                                        Resources.AddAncillaryResponseIsNullCanNottAddAncillary.ToToast();
                                    }
                                }
                                flightInfo = null;
                            }
                            else
                            {
                                // The message is the API message followed by the comma-joined
                                // error list; for example, message "Failed" with errors E1 and E2
                                // gives "Failed E1,E2", and with no errors it ends in a trailing
                                // space.
                                AppUserFreindlyMessage.StatusNotOkMessage(string.Format("{0} {1}", operationResult?.MessageAPI, operationResult.ErrorList?.Count > 0 ? string.Join(",", operationResult.ErrorList) : ""));
                            }
                        }
                        else
                        {
                            // A response object with a null status is treated as a null-value
                            // case, not as a failed status.
                            AppUserFreindlyMessage.NullValueMessage();
                        }
                    }
                    else
                    {
                        // A null initialization result shows an error toast and skips every later
                        // step.
                        Resources.FailedToInitalizingFlight.ToToast(ToastNotificationType.Error);
                    }
                    operationResult = null;
                }
                catch (Exception ex)
                {
                    // Exceptions from either service call or from page navigation are logged here
                    // without a user message, and the HUD is still disposed afterward.
                    Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
                }
            }
        }

        /// <summary>
        /// Being async void, this method keeps its own catch so that a failure in the alert or in
        /// navigation is logged instead of escaping to the caller.
        /// </summary>
        async void GoBackToHome()
        {
            try
            {
                // Choosing No leaves the navigation stack as it is.
                bool answer = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.AreYouSureYourBookingProcessIsFinshed, Resources.Yes, Resources.No);
                if (answer)
                {
                    // The stack is popped to the root first, so the tab switch or push below
                    // starts from the root page.
                    await PageService.GetPageServiceInstance.OnPopToRoot();
                    if (Shell.Current?.Items?.FirstOrDefault()?.Items != null && Shell.Current?.Items?.FirstOrDefault()?.Items.Count > 0)
                    {
                        // When the first Shell item has child items, the item at index 2 becomes
                        // current after a one-second pause; without Shell items, the reservation
                        // list page is pushed onto the root instead.
                        await Task.Delay(1000);
                        Shell.Current.CurrentItem.CurrentItem = Shell.Current?.Items?.FirstOrDefault()?.Items?[2];
                    }
                    else
                    {
                        await PageService.GetPageServiceInstance.OnPushAsync(new MyReservationListPage());
                    }
                }
            }
            catch (Exception ex)
            {
                // The PNR is attached to the log entry to identify which booking was being closed.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", PNR);
            }
        }
    }
}
