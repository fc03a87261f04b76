/*
 * Loads the exchangeable flights of a booking and starts its exchange search. PrepareViewModel
 * needs PNR and LastName set first. It calls the exchange initialize service and stops with an
 * alert on a failed answer. Otherwise it keeps any returned cookies in the shared cookie holder
 * and turns every itinerary segment into a numbered ExchangeFlight row. ContinueCommand then
 * pushes the flight booking page with the same PNR and last name.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Fusillade;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The flights of a booking that can be exchanged, read from EX Availability/Initialize for the
    /// PNR and last name; Continue opens the flight search in exchange mode for the booking.
    /// </summary>
    public class ExchangeFlightListPageViewModel : BaseViewModel
    {
        readonly IExchangeService exchangeService = new ExchangeService(new ApiExchangeService());

        public string PNR { get; set; }
        public string LastName { get; set; }

        ObservableCollection<ExchangeFlight> exchangeFlights = new ObservableCollection<ExchangeFlight>();
        public ObservableCollection<ExchangeFlight> ExchangeFlights
        {
            get => exchangeFlights;
            set => SetPropertyChanged(ref exchangeFlights, value, nameof(ExchangeFlights));
        }

        public ICommand ContinueCommand { get; }

        public ExchangeFlightListPageViewModel()
        {
            // The lambda reads PNR and LastName when tapped, not at construction, so values set
            // after the constructor still reach the booking page.
            ContinueCommand = new Command(async () => await PageService.GetPageServiceInstance.OnPushAsync(new FlightBookingPage(PNR, LastName)));
        }

        public async Task PrepareViewModel()
        {
            try
            {
                var response = await exchangeService.InitializeExchangeAsync(Priority.UserInitiated, new ExchangeInitializeRequest { PNR = PNR, lastName = LastName }, "Bearer OAUTH-TOKEN");
                // A null answer counts as failure, and so does any status other than OK, compared
                // without case. The alert shows the service message, or a generic error when there
                // is no answer at all.
                if (response == null || !string.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                {
                    await PageService.GetPageServiceInstance.OnDisplayAlertAsync("", response?.MessageAPI ?? DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain, DallaVex.Shared.Resources.Ok);
                    return;
                }
                // Cookies are replaced only when the answer carries them; otherwise the previous
                // shared cookies stay in place.
                if (response.CookieSabreDataRequest?.SabreCookies != null)
                    SabreCookieGlobalVariables.SabreCookies = response.CookieSabreDataRequest.SabreCookies;
                var flights = new ObservableCollection<ExchangeFlight>();
                int id = 1;
                // Segments of all itinerary parts are flattened in order and numbered from 1:
                // parts with two and one segments give Ids 1, 2 and 3. A missing itinerary gives
                // an empty list.
                foreach (var segment in response.itinerary?.itineraryParts?.Where(p => p.segments != null).SelectMany(p => p.segments).ToList() ?? new System.Collections.Generic.List<Exchange.Segment>())
                {
                    flights.Add(new ExchangeFlight
                    {
                        Id = id++,
                        Departure = segment.origin,
                        Arrival = segment.destination,
                        DepartureDateTime = segment.departure,
                        OrginalDepartureDateTime = segment.departure,
                        DepartureDate = segment.departure.ToString("ddd, dd MMM yyyy", DallaVex.Shared.Resources.Culture),
                    });
                }
                ExchangeFlights = flights;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
