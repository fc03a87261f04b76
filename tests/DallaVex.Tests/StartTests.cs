using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xamarin.Forms;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// The start: the app is started the way AndroidHost does (MainApplication, the splash
    /// LaunchActivity, then MainActivity loading App) against the backend in-process, and Home
    /// shows in the Shell with what the backend served.
    /// </summary>
    public class StartTests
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
        public void The_app_starts_on_Home_with_what_the_backend_serves()
        {
            var url = FreeUrl();
            // Read by Keys' static constructor, which runs on the app's first use of Keys.
            Environment.SetEnvironmentVariable("DALLAVEX_SERVICES", url);
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                DallaVex.Shared.Keys.MicroServiceUrl = DallaVex.Shared.Keys.CurrentProdUrl = url;
                var host = AndroidHost.Host.Start();

                Assert.Equal("MainActivity", host.Top.GetType().Name);
                var shell = Assert.IsAssignableFrom<Shell>(Application.Current.MainPage);
                Assert.Equal("Home", shell.CurrentPage?.GetType().Name);

                // Home's cards come from the backend's home page list ("Fly to Nairobi" is its first card).
                string screen = host.Screen.Render();
                for (int i = 0; i < 100 && !screen.Contains("Fly to Nairobi"); i++)
                {
                    Thread.Sleep(100);
                    screen = host.Screen.Render();
                }
                Assert.Contains("Home", screen);
                Assert.Contains("Fly to Nairobi", screen);
            }
        }

        [Fact]
        public void Home_cheapest_fares_regroup_into_Ethiopian_months_with_the_cheapest_day_as_the_month_fare()
        {
            // 10 September 2025 is Pagume 5, 2017; 11 September 2025 is Meskerem 1, 2018.
            var day = new Func<string, double, DallaVex.Booking.DateRangeLowestfare>((date, total) =>
                new DallaVex.Booking.DateRangeLowestfare { DepartureDate = date, Total = total, Currency = "USD" });
            var response = new DallaVex.Booking.LowestFareSearchResponse();
            response.lowestFareSearches.Add(new DallaVex.Booking.LowestFareSearchOD
            {
                MonthLowestfares = new System.Collections.Generic.List<DallaVex.Booking.MonthLowestfare>
                {
                    new DallaVex.Booking.MonthLowestfare { Month = "9", Year = "2025", DateRangeLowestfares = new System.Collections.Generic.List<DallaVex.Booking.DateRangeLowestfare>
                        { day("2025-09-10", 300), day("2025-09-11", 250), day("2025-09-12", 200) } }
                }
            });

            var months = new CheapestFareEthiopianCalAggregator().AggregateResult(response).lowestFareSearches[0].MonthLowestfares;

            Assert.Equal(new[] { "13/2017", "1/2018" }, months.Select(m => $"{m.Month}/{m.Year}"));
            Assert.Equal(new[] { 300d, 200d }, months.Select(m => m.Total));
            Assert.Equal(5, months[0].DateRangeLowestfares.Single().Day);
            Assert.Equal(new[] { 1, 2 }, months[1].DateRangeLowestfares.Select(d => d.Day));
        }
    }
}
