/*
 * SearchAvailableFlight reuses the booking search request and replaces its passenger counts with
 * those of the booking being exchanged. It sends the request with the current Sabre cookies, keeps
 * the cookies that come back, and lists the flights of one leg. Setting SelectedFlight starts
 * SelectFlightAsync without waiting. That method picks the flight's first open fare and sends the
 * basket hash codes, then on success writes the flight, total and breakdown into the shared flight
 * details. Each call sends the cookies the previous answer left in SabreCookieGlobalVariables, so
 * searches and selections must run in order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using Fusillade;

namespace DallaVex.Booking
{
    /// <summary>
    /// New flights for an exchange: searches EX Availability/SearchFlights with the trip held in
    /// BookingGlobalVariables and the cookies of the exchange initialization, and selects the
    /// tapped flight (EX Availability/SelectFlights) and opens the payment page with its price.
    /// </summary>
    public class ExchangeFlightAvailabilityViewModel : BaseViewModel
    {
        readonly IExchangeService exchangeService = new ExchangeService(new ApiExchangeService());

        ExchangeSearchFinalResponse allSearchResponse;
        public ExchangeSearchFinalResponse AllSearchResponse
        {
            get => allSearchResponse;
            set => SetPropertyChanged(ref allSearchResponse, value, nameof(AllSearchResponse));
        }

        public int RPHFlag { get; set; }
        /// <summary>
        /// The basket hash of the outbound fare chosen earlier. It is sent as the outbound when
        /// RPHFlag is not 1.
        /// </summary>
        public int? SelectedOutboundBrandedFareHashCode { get; set; }
        public int MultiCityCurrentFlightIndex { get; set; }
        public string PNR { get; set; }

        /// <summary>
        /// Cleared and refilled, never replaced, so the list binding keeps one instance.
        /// </summary>
        public ObservableCollection<ExchangeBrandedResultsItineraryPart> AvailableFlights { get; } = new ObservableCollection<ExchangeBrandedResultsItineraryPart>();

        ExchangeBrandedResultsItineraryPart selectedFlight;
        public ExchangeBrandedResultsItineraryPart SelectedFlight
        {
            get => selectedFlight;
            set
            {
                SetPropertyChanged(ref selectedFlight, value, nameof(SelectedFlight));
                // The setter returns before the selection finishes, and errors are logged inside
                // SelectFlightAsync. Setting the same flight again sends the selection again,
                // while setting null only clears it.
                if (value != null)
                    _ = SelectFlightAsync(value);
            }
        }

        string noFlightMessage;
        public string NoFlightMessage
        {
            get => noFlightMessage;
            set => SetPropertyChanged(ref noFlightMessage, value, nameof(NoFlightMessage));
        }

        /// <summary>
        /// Read anew from the shared booking state on every use, so it always reflects the current
        /// details.
        /// </summary>
        SelectedFullFlightDetails FlightDetails => BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;

        /// <summary>
        /// Resets the list and message without calling the service.
        /// </summary>
        public void PrepareViewModel()
        {
            AvailableFlights.Clear();
            NoFlightMessage = null;
        }

        public async Task SearchAvailableFlight(bool isReturn, int selectedOutboundHashCode)
        {
            try
            {
                using (new Busy(this))
                {
                    AvailableFlights.Clear();
                    NoFlightMessage = null;
                    // Starts from the request that AvailableFlightViewModel builds; only its
                    // passengers may be replaced below.
                    var searchCriteria = new AvailableFlightViewModel().BuildSearchRequest();
                    // The booking's passengers (the exchange's PassengerDetails), not the Book tab's counts.
                    var passengers = FlightDetails?.PassengerDetails;
                    // Counts passengers by type code. For example, two ADT and one INF give ADT 2,
                    // CHD 0, INF 1. Other or missing types are not counted. With no passengers,
                    // the built request's counts are kept.
                    if (passengers?.Count > 0)
                        searchCriteria.passengers = new Passengers { ADT = passengers.Count(p => p.passengerInfo?.type == "ADT"), CHD = passengers.Count(p => p.passengerInfo?.type == "CHD"), INF = passengers.Count(p => p.passengerInfo?.type == "INF") };
                    // ExchangeType is sent as the enum's name, or Unknown when no flight details
                    // are held.
                    var request = new Exchange.ExchangeSearchFlightRequest
                    {
                        SearchCriteria = searchCriteria,
                        ExchangeType = (FlightDetails?.ExchangeType ?? ExchangeType.Unknown).ToString(),
                        CookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies },
                    };
                    AllSearchResponse = await exchangeService.SearchExchangeAvailableFlightsAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                    // Each answer carries the cookies for the next call. They are stored only when
                    // present, so an answer without them keeps the old ones.
                    if (AllSearchResponse?.SearchResponse?.CookieSabreDataRequest?.SabreCookies != null)
                        SabreCookieGlobalVariables.SabreCookies = AllSearchResponse.SearchResponse.CookieSabreDataRequest.SabreCookies;

                    var legs = AllSearchResponse?.SearchResponse?.brandedResults?.itineraryPartBrands;
                    // Leg 0 is the outbound list and leg 1 the return list. For example, a return
                    // search whose answer has only one leg lists nothing.
                    int leg = isReturn ? 1 : 0;
                    if (legs != null && legs.Count > leg && legs[leg] != null)
                    {
                        foreach (var flight in legs[leg])
                            AvailableFlights.Add(flight);
                    }

                    // A failed call, a missing answer and an empty leg all end here. The alert
                    // shows the API message if there is one, otherwise a generic error.
                    if (AvailableFlights.Count == 0)
                    {
                        NoFlightMessage = !string.IsNullOrEmpty(AllSearchResponse?.MessageAPI) ? AllSearchResponse.MessageAPI : DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain;
                        await PageService.GetPageServiceInstance.OnDisplayAlertAsync("", NoFlightMessage, DallaVex.Shared.Resources.Ok);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Selects the first brand of the tapped flight that is not sold out; a refused selection
        /// shows the answer's message.
        /// </summary>
        public async Task SelectFlightAsync(ExchangeBrandedResultsItineraryPart flight)
        {
            try
            {
                // Takes the first offer in the answer's order that is not sold out. When every
                // offer is sold out or there are none, an alert is shown and no request is sent.
                var offer = flight?.brandOffers?.FirstOrDefault(o => !o.soldout);
                if (offer == null)
                {
                    await PageService.GetPageServiceInstance.OnDisplayAlertAsync("", DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain, DallaVex.Shared.Resources.Ok);
                    return;
                }
                using (new HUD())
                {
                    // With RPHFlag 1, this offer is the outbound and no return hash is sent.
                    // Otherwise the stored outbound hash is sent, falling back to this offer's
                    // hash when none is stored, and this offer becomes the return. For example, a
                    // stored hash of 5 and an offer hash of 9 send outbound 5 and return 9.
                    var request = new SelectFlightRequest
                    {
                        OutGoingShoppingBasketHashCode = RPHFlag == 1 ? offer.shoppingBasketHashCode : SelectedOutboundBrandedFareHashCode ?? offer.shoppingBasketHashCode,
                        ReturnShoppingBasketHashCode = RPHFlag == 1 ? null : offer.shoppingBasketHashCode,
                        CookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies },
                    };
                    var response = await exchangeService.SelectExchangeFlightsAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                    // The status is compared, ignoring case, with the name of
                    // OperationStatus.SUCCESS.
                    if (response != null && string.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase))
                    {
                        // The flight with the fare chosen and the new price go into the shared flight details (as a booking's
                        // selection does: the confirmation lists its flights) and the exchange is paid on the payment page.
                        FlightDetails.SelectedFlightList = new List<BrandedResultsItineraryPart> { new BrandedResultsItineraryPart { itineraryPart = flight.itineraryPart?.FirstOrDefault(), itineraryParts = flight.itineraryPart, duration = flight.duration, departure = flight.departure, arrival = flight.arrival, brandOffers = new List<BrandOffer> { offer } } };
                        FlightDetails.TotalPrice = response.total;
                        FlightDetails.ProductBreakdowns = response.productBreakdowns;
                        // The selection answer is passed to the payment page along with the shared
                        // details set above.
                        await PageService.GetPageServiceInstance.OnPushAsync(new PaymentPage(false, null, false, response));
                    }
                    else
                    {
                        // A refused or missing answer shows its API message, or a generic error
                        // when there is none.
                        await PageService.GetPageServiceInstance.OnDisplayAlertAsync("", response?.MessageAPI ?? DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain, DallaVex.Shared.Resources.Ok);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
