using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The flights of one leg of the search on the availability page: the request is built from
    /// the shared flight details (airports, dates, passengers, cabin, promo code, award), sent to
    /// BK Availability/Search, and the offers of the leg (RPHFlag 1 outbound, 2 return) are shown.
    /// </summary>
    public class AvailableFlightViewModel : BaseViewModel
    {
        readonly IBookingService bookingService;
        ScrollView dateScrollView;

        public AvailableFlightViewModel()
        {
            bookingService = new BookingService(new ApiBookingService());
            PrepareViewModelCommand = new Command<ScrollView>(scrollView => dateScrollView = scrollView);
            SelectOfferCommand = new Command<BrandOffer>(async offer => await SelectFlightAsync(AvailableFlights.FirstOrDefault(f => f.brandOffers.Contains(offer)), offer));
        }

        public ICommand PrepareViewModelCommand { get; }

        /// <summary>
        /// A fare (brand offer) of a flight tapped in the list.
        /// </summary>
        public ICommand SelectOfferCommand { get; }

        SearchFinalResponse allSearchResponse;
        public SearchFinalResponse AllSearchResponse
        {
            get => allSearchResponse;
            set => SetPropertyChanged(ref allSearchResponse, value, nameof(AllSearchResponse));
        }

        /// <summary>
        /// 1 for the outbound leg, 2 for the return leg.
        /// </summary>
        public int RPHFlag { get; set; }

        public int? SelectedOutboundBrandedFareHashCode { get; set; }

        public string PNR { get; set; }

        public ObservableCollection<BrandedResultsItineraryPart> AvailableFlights { get; } = new ObservableCollection<BrandedResultsItineraryPart>();

        string noFlightMessage;
        public string NoFlightMessage
        {
            get => noFlightMessage;
            set => SetPropertyChanged(ref noFlightMessage, value, nameof(NoFlightMessage));
        }

        SelectedFullFlightDetails FlightDetails => BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;

        /// <summary>
        /// The request of the search asked for on the booking page.
        /// </summary>
        public SearchRequest BuildSearchRequest()
        {
            var details = FlightDetails;
            var request = new SearchRequest
            {
                cabinClass = details.BookingClass,
                awardBooking = details.AwardBooking,
                searchType = SearchTypeResponse.BRANDED,
                promoCodes = string.IsNullOrEmpty(details.PromoCode) ? null : new List<string> { details.PromoCode },
                passengers = new Passengers { ADT = details.NumberOfAdult, CHD = details.NumberOfChildren, INF = details.NumberOfInfant },
                CookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies },
            };
            if (details.TripType == TripType.MultiCities && details.MultiCitySegments != null)
            {
                foreach (var segment in details.MultiCitySegments)
                    request.itineraryParts.Add(Part(segment.DepartureAirport, segment.ArrivalAirport, segment.DepartureDate));
            }
            else
            {
                request.itineraryParts.Add(Part(details.DepartureAirport, details.ArrivalAirport, details.DepartureDate));
                if (details.TripType == TripType.RoundTrip)
                    request.itineraryParts.Add(Part(details.ArrivalAirport, details.DepartureAirport, details.ReturnDate));
            }
            return request;
        }

        static ItineraryPart Part(Airport from, Airport to, DateTime date)
        {
            return new ItineraryPart
            {
                type = "ItineraryPart",
                from = new From { code = from?.AirportCode },
                to = new To { code = to?.AirportCode },
                when = new When { date = date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) },
            };
        }

        /// <summary>
        /// Searches and shows the offers of the outbound leg, or of the return leg when isReturn.
        /// </summary>
        public async Task SearchAvailableFlight(bool isReturn, int selectedOutboundHashCode)
        {
            try
            {
                using (new Busy(this))
                {
                    AvailableFlights.Clear();
                    NoFlightMessage = null;
                    AllSearchResponse = await bookingService.SearchAvailableFlightsAsync(Fusillade.Priority.UserInitiated, BuildSearchRequest(), "Bearer OAUTH-TOKEN");
                    if (AllSearchResponse?.CookieSabreDataRequest?.SabreCookies != null)
                        SabreCookieGlobalVariables.SabreCookies = AllSearchResponse.CookieSabreDataRequest.SabreCookies;

                    var legs = AllSearchResponse?.SearchResponse?.brandedResults?.itineraryPartBrands;
                    int leg = LegIndex(isReturn);
                    if (legs != null && legs.Count > leg && legs[leg] != null)
                    {
                        foreach (var flight in legs[leg])
                            AvailableFlights.Add(flight);
                    }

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
        /// The flight tapped in the list with the fare chosen (its first brand not sold out when the
        /// flight itself is tapped): on the outbound leg of a round trip it is kept and the return
        /// flights open; otherwise the fare is selected (BK SelectFlight), the flight with that fare
        /// and the price go into the shared flight details and the passenger details page opens; a
        /// refused selection shows the answer's message.
        /// </summary>
        public async Task SelectFlightAsync(BrandedResultsItineraryPart flight, BrandOffer chosenOffer = null)
        {
            try
            {
                var offer = chosenOffer ?? flight?.brandOffers?.FirstOrDefault(o => !o.soldout);
                if (offer == null || offer.soldout || IsBusy)
                    return;
                // Multi-city: each leg but the last is kept and the next leg's flights open.
                var multiCity = FlightDetails.TripType == TripType.MultiCities;
                // The flight is kept with the fare chosen, as the selection's own offers are kept.
                var selected = new BrandedResultsItineraryPart { itineraryPart = flight.itineraryPart, itineraryParts = flight.itineraryParts, duration = flight.duration, departure = flight.departure, arrival = flight.arrival, brandOffers = new List<BrandOffer> { offer } };
                var chosen = (RPHFlag == 1 ? new List<BrandedResultsItineraryPart>() : FlightDetails.SelectedFlightList.Take(RPHFlag - 1).ToList()).Append(selected).ToList();
                if ((RPHFlag == 1 && FlightDetails.TripType == TripType.RoundTrip) || (multiCity && RPHFlag < FlightDetails.MultiCitySegments.Count))
                {
                    FlightDetails.SelectedFlightList = chosen;
                    await PageService.GetPageServiceInstance.OnPushAsync(multiCity ? new MultiCityFlightAvailabilityPage(RPHFlag + 1, offer.shoppingBasketHashCode, RPHFlag) : new FlightAvailabilityPage(2, offer.shoppingBasketHashCode, PNR));
                    return;
                }
                using (new Busy(this))
                {
                    var response = await bookingService.SelectFlightAsync(Fusillade.Priority.UserInitiated, new SelectFlightRequest
                    {
                        OutGoingShoppingBasketHashCode = RPHFlag == 1 ? offer.shoppingBasketHashCode : SelectedOutboundBrandedFareHashCode ?? offer.shoppingBasketHashCode,
                        ReturnShoppingBasketHashCode = RPHFlag == 1 ? null : offer.shoppingBasketHashCode,
                        CookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies },
                        itineraryParts = !multiCity ? new List<SelectedItineraryPart>() : chosen.Select(f => new SelectedItineraryPart { from = new From { code = f.itineraryPart.segments.First().origin }, to = new To { code = f.itineraryPart.segments.Last().destination },
                            when = new When { date = f.departure.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) }, selectedOfferRef = f.brandOffers.First(o => !o.soldout).shoppingBasketHashCode }).ToList(),
                    }, "Bearer OAUTH-TOKEN");
                    if (response == null || !string.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase))
                    {
                        await PageService.GetPageServiceInstance.OnDisplayAlertAsync("", response?.MessageAPI ?? response?.message ?? DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain, DallaVex.Shared.Resources.Ok);
                        return;
                    }
                    FlightDetails.SelectedFlightList = chosen;
                    FlightDetails.TotalPrice = response.total;
                    FlightDetails.ProductBreakdowns = response.productBreakdowns;
                    await PageService.GetPageServiceInstance.OnPushAsync(new PassengerDetailPage(null, false, false, response));
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Which leg of the answer this page lists.
        /// </summary>
        protected virtual int LegIndex(bool isReturn) => isReturn ? 1 : 0;

        /// <summary>
        /// Fills the date strip with count days centred on date; tapping a day searches that day.
        /// </summary>
        public void AddScrollableDateTap(ScrollView scrollView, int rph, DateTime date, int count)
        {
            try
            {
                var strip = new StackLayout { Orientation = StackOrientation.Horizontal };
                var first = date.Date.AddDays(-(count / 2));
                for (int i = 0; i < count; i++)
                {
                    var day = first.AddDays(i);
                    if (day < DateTime.Today)
                        continue;
                    var button = new Button { Text = day.ToString("ddd dd MMM", DallaVex.Shared.Resources.Culture), IsEnabled = day != date.Date };
                    button.Clicked += async (sender, e) =>
                    {
                        if (rph == 1)
                            FlightDetails.DepartureDate = day;
                        else
                            FlightDetails.ReturnDate = day;
                        await SearchAvailableFlight(rph != 1, SelectedOutboundBrandedFareHashCode ?? 0);
                        AddScrollableDateTap(scrollView, rph, day, count);
                    };
                    strip.Children.Add(button);
                }
                if (scrollView != null)
                    scrollView.Content = strip;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Searches again with fares in miles (award) or in money.
        /// </summary>
        public async Task OnRefreshing(bool awardBooking)
        {
            if (FlightDetails.AwardBooking == awardBooking)
                return;
            FlightDetails.AwardBooking = awardBooking;
            await SearchAvailableFlight(RPHFlag != 1, SelectedOutboundBrandedFareHashCode ?? 0);
        }
    }
}
