using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using DallaVex.Booking;
using DallaVex.Shared;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Booking: the cheapest fares from the home airport through the app's CheapestFaresViewModel
    /// against the backend stand-in in-process, and its unknown-airport branch.
    /// </summary>
    public class BookingTests
    {
        static string FreeUrl()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return $"http://127.0.0.1:{port}/";
        }

        [Fact]
        public async Task Cheapest_fares_from_the_home_airport_are_listed_by_destination()
        {
            var url = FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                Settings.Current.TopDestinationAirportCode = "ADD";
                Settings.Current.ChooseFlightClass = "2";
                Settings.Current.ChooseFlightWay = "oneway";
                Settings.Current.DefaultReturnDateRange = "7";
                var viewModel = new CheapestFaresViewModel();

                await viewModel.LoadCheapestFaresList();

                Assert.Null(viewModel.Message);
                Assert.NotEmpty(viewModel.CheapestFaresList);
                Assert.All(viewModel.CheapestFaresList, fare => Assert.Equal("ADD", fare.OriginDestination.DepartureAirport));
                Assert.Contains(viewModel.CheapestFaresList, fare => fare.OriginDestination.ArrivalAirport == "NBO" && fare.Total > 0);
            }
        }

        [Fact]
        public async Task Unknown_home_airport_shows_the_service_message_and_no_fares()
        {
            var url = FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                Settings.Current.TopDestinationAirportCode = "QQQ";
                var viewModel = new CheapestFaresViewModel();

                await viewModel.LoadCheapestFaresList();

                Assert.Empty(viewModel.CheapestFaresList);
                Assert.Contains("QQQ", viewModel.Message);
            }
        }
    }
}
