using System;
using System.Linq;
using System.Reactive.Linq;
using DallaVex.Shared;
using Xamarin.Forms;
using Xunit;
using static DallaVex.Tests.ManageTripTests;

namespace DallaVex.Tests
{
    /// <summary>
    /// Manage trip, check-in and boarding passes from the started app where one answer is read by
    /// several callers: each caller reads the word the backend answers, and the trip summary, the
    /// exchange and the check-in payment count what the booking holds.
    /// </summary>
    public class ManageTripFlowTests
    {
        [Fact]
        public void From_a_fresh_start_Homes_call_centre_opens_its_page()
        {
            using (var app = new StartedApp())
            {
                // No links kept yet (another test may have opened Important links): Home asks the service.
                Akavache.BlobCache.LocalMachine.Invalidate(Keys.ImportantLinks).Wait();
                var page = Do(app.Host, "tap callCenterButton");
                Assert.Contains("(GlobalCallCenterPage)", page);
                Assert.Contains("/pages/GCC", page);
                BackHome(app.Host);
            }
        }

        [Fact]
        public void From_the_start_the_trip_summary_counts_the_adults_and_opens_passenger_details()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                OpenTrip(host, "BEKELE", "Bekele");
                Assert.Contains("Adult (x2)", Do(host, "tap Price details"));
                Do(host, "back");
                var passengers = Do(host, "tap Passenger details");
                Assert.Contains("(MyTripOptionPaxList)", passengers);
                Assert.Contains("Bekele/Sara", passengers);
                BackHome(host);
            }
        }
    }
}
