/*
 * Three post-booking actions of the ticket confirmation view model, all keyed by the shared PNR
 * property. The first decides whether the car-rental offer shows by looking up each flight
 * segment's airports in the full airport list. The second checks pre-order meal eligibility, then
 * opens the eligible-passenger page or shows a message matched to the failure code. The third
 * calls seat-map initialization to choose between the combined ancillary-and-seats page and the
 * plain ancillary list. Each runs its service calls inside a using block on a new HUD and logs any
 * exception instead of rethrowing it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DallaVex.Shared;
using System.Threading.Tasks;
using Fusillade;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using DallaVex.Booking.Models.Ancillary;

namespace DallaVex.Booking
{
    public partial class TicketConfirmationViewModel : BaseViewModel
    {
        /// <summary>
        /// Being async void, callers cannot await this or see its failures, so every exception is
        /// caught and logged inside. IsCarTrawlerVisible is reassigned once per segment, so the
        /// value left is the last segment's result. For example, a domestic leg followed by an
        /// international leg leaves it true, and the reverse order leaves it false.
        /// </summary>
        public async void GetInitializeSeats(List<PnrInitializeSeats> initializeSeats)
        {
            try
            {
                using (new HUD()) {
                    IAirportService airportservice = new AirportService(new ApiService(Keys.MicroServiceUrl));
                    // A null response or an empty airport list skips every segment, leaving
                    // IsCarTrawlerVisible at whatever value it already had.
                    AirportsResponse airportList = await airportservice.GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH - TOKEN");
                    if (airportList != null)
                    {
                        if (airportList?.AirportList?.Count > 0)
                        {
                            if (initializeSeats != null && initializeSeats.Count > 0)
                            {
                                initializeSeats?.ForEach(initializeSeat =>
                                {
                                    if (initializeSeat?.itinerary?.itineraryParts != null)
                                    {
                                        if (initializeSeat.itinerary?.itineraryParts?.Count > 0)
                                        {
                                            initializeSeat?.itinerary?.itineraryParts?.ForEach(itineraryParts =>
                                            {
                                                if (itineraryParts?.segments != null)
                                                {
                                                    if (itineraryParts.segments?.Count > 0)
                                                    {
                                                        itineraryParts?.segments?.ForEach(segments =>
                                                        {
                                                            if (segments != null)
                                                            {
                                                                // Airports are matched by exact string equality of
                                                                // AirportCode to the segment's origin or
                                                                // destination, and the first match wins.
                                                                Airport OriginAirport = airportList?.AirportList?.Where(x => x?.AirportCode == segments?.origin)?.FirstOrDefault();
                                                                Airport DestinationAirport = airportList?.AirportList?.Where(x => x?.AirportCode == segments?.destination)?.FirstOrDefault();
                                                                // The offer is hidden only when both airports are
                                                                // found and both are domestic. A missing airport
                                                                // code counts the same as an international one.
                                                                if (OriginAirport != null && DestinationAirport != null && OriginAirport.IsDomestic && DestinationAirport.IsDomestic)
                                                                {
                                                                    IsCarTrawlerVisible = false;
                                                                }
                                                                else
                                                                {
                                                                    IsCarTrawlerVisible = true;
                                                                }
                                                            }
                                                        });
                                                    }
                                                }
                                            });
                                        }
                                    }
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name); }
        }

        /// <summary>
        /// The whole flow needs connectivity; when offline, it shows only the network error message
        /// and makes no service call.
        /// </summary>
        public async Task MinssingMealOrderValidationAsync()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    using (new HUD())
                    {
                        MyReservation myReservation = new MyReservation();
                        IPreOrderMealService preOrderMealService = new PreOrderMealService(new ApiPreOrderMealService(null));

                        // A null reservation list or no reservation matching PNR ends the method
                        // silently, with no message to the user.
                        var myReservations = await myReservation.GetMyReservationsAsync();
                        if (myReservations == null)
                            return;

                        var pnrReservation = myReservations.Where(r => r?.PNR == PNR).FirstOrDefault();

                        if (pnrReservation == null)
                            return;

                        string FamilyName;

                        // When itinerary documents exist, the family name comes from the first
                        // passenger of the first document. First() throws on an empty list, and
                        // the outer catch logs that.
                        if (pnrReservation?.PassengerItineraryDocs != null)
                        {
                            PassengerItineraryDoc doc = pnrReservation.PassengerItineraryDocs.First();
                            FamilyName = doc?.paxDetails?.FirstOrDefault()?.LastName;
                        }
                        else
                        {
                            // Without itinerary documents, the reservation's own LastName is sent
                            // instead.
                            FamilyName = pnrReservation?.LastName;
                        }

                        PreOrderMealMenuRequest Request = new PreOrderMealMenuRequest { PNR = PNR, FamilyName = FamilyName };

                        var MealResponse = await preOrderMealService.GetMealMenuAsync(Priority.UserInitiated, Request, "Bearer OAUTH-TOKEN");

                        // Success means StatusAPI equals the name of OperationStatus.OK, compared
                        // ignoring case, so "ok" and "OK" both pass.
                        if (MealResponse != null && string.Equals(MealResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                        {
                            PreOrderMealGlobalVariables.GetGlobalVariables.EligiblePreOrderMealResponse = MealResponse;
                            // The selected flight details are replaced with a fresh empty instance
                            // before the meal page opens. The response is also stored globally for
                            // later pages.
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails();
                            await PageService.GetPageServiceInstance.OnPushAsync(new PreOrderEligiblePaxPage(MealResponse, PNR, true));
                        }
                        else if (MealResponse?.Message == "FlightNotBusinessClass")
                        {
                            // Each known failure code is compared case-sensitively and mapped to
                            // the resource string of the same name.
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.FlightNotBusinessClass);
                        }
                        else if (MealResponse?.Message == "PNRNotTicketed")
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.PNRNotTicketed);
                        }
                        else if (MealResponse?.Message == "NotEuropeFlight")
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.NotEuropeFlight);
                        }
                        else if (MealResponse?.Message == "EarlyMealOrder")
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.EarlyMealOrder);
                        }
                        else if (MealResponse?.Message == "LateMealOrder")
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.LateMealOrder);
                        }
                        else if (MealResponse?.Message == "PaxNameNotMatch")
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.PaxNameNotMatch);
                        }
                        else if (MealResponse?.Message == "PNRNotFound")
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.PNRNotFound);
                        }
                        else
                        {
                            // A null response, or a message not matched above, ends here.
                            AppUserFreindlyMessage.UnknownErrorMessage();
                        }
                    }
                }
                else
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
            }
            catch (Exception ex)
            {
                // The type's full name and short name are passed as the log context.
                Utility.ErrorLog(ex, GetType().FullName, GetType().Name);
            }
        }

        /// <summary>
        /// Navigation depends on the seat-map initialization reply. A null reply returns without
        /// opening any page, and a reply that is not successful falls through to the ancillary list
        /// page.
        /// </summary>
        public async Task GetAncillaryAndSeatsDetails()
        {
            try
            {
                using (new HUD())
                {
                    // The request carries only the PNR.
                    InitializeSeatsMTOResponse Response = await new SeatsMapService(new ApiSeatsMapService()).GetInitializeSeatsMTOAsync(new InitializeSeatsMTORequest() { PNR = PNR });
                    if (Response is null)
                        return;

                    bool IsAncillaryAndSeatsAvlailable = false;
                    // The flights are scanned only when the reply header's ReturnCode is "S". Any
                    // other code leaves the flag false.
                    if (Response.ResponseHeader?.ReturnCode == "S")
                    {
                        Response.getSeatsMTOReply?.Flights?.ForEach(flight =>
                        {
                            // Only the first FlightInfo of each flight is read, and one flight
                            // offering either ancillaries or seats is enough. For example, flights
                            // with (no, no) and (no, seats) set the flag true.
                            FlightInfo flightInfo = flight?.FlightInfos?.FirstOrDefault();
                            if ((flightInfo?.AncillaryAvailable ?? false) || (flightInfo?.SeatsAvailable ?? false))
                            {
                                IsAncillaryAndSeatsAvlailable = true;
                            }
                        });
                    }

                    if (IsAncillaryAndSeatsAvlailable)
                    {
                        // Ancillary and seat details for the PNR are loaded before the page that
                        // shows them is pushed.
                        await AncillaryService.GetAncillaryAndSeatsDetails(PNR, false);
                        await PageService.GetPageServiceInstance.OnPushAsync(new AncillaryAndSeatsPage(PNR, false));
                    }
                    else
                    {
                        // The fallback list page gets the PNR and three fixed values for its
                        // source and navigation target.
                        await PageService.GetPageServiceInstance?.OnPushAsync(new AncillaryListPage(PNR, "AncillaryListSabre", "FromTicketConfirmation", AncillaryPageNavigation.AncillaryListPage));
                    }
                }
            }
            catch (APIException aex)
            {
                // API exceptions are caught first and logged with their own message; all others
                // are logged with the type name.
                Utility.ErrorLog(aex, GetType().FullName, aex.Message);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName, GetType().Name);
            }

        }
    }
}
