using System;
using DallaVex.Shared;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// The jobs that hand over to the phone's camera or an SDK, from the started app: the bag tag
    /// scanned (IQrScannerService of the Android head over the scanner stand-in), the passport
    /// scanned at check-in (the Microblink stand-in), WeChat through mPoint (the SDK stand-in
    /// answering through the app's delegates), the payment gateway's page in its web view.
    /// </summary>
    public class ScannerTests
    {
        static string Do(AndroidHost.Host host, params string[] actions)
        {
            string screen = null;
            foreach (var action in actions)
            {
                screen = host.Screen.Do(action);
                Assert.DoesNotContain("! ", screen);
            }
            return screen;
        }

        [Fact]
        public void From_the_start_a_scanned_bag_tag_fills_the_form_and_the_bags_status_shows()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Do(host, "tap Menu");
                    if (!host.Screen.Shows("Baggage tracking"))
                        Do(host, "tap arrowbaggage");
                    Assert.Contains("<camera> scan a code", Do(host, "tap Baggage tracking", "tap Scan"));
                    // The tag's code carries the carrier's 0071 before the number, which the app drops.
                    Assert.Contains("entry #etrBagTagNumber [Bag tag number]: 4071234567", Do(host, "scan 00714071234567"));

                    var flight = Backend.Store.Schedule("ADD", "JNB", DateTime.Today)[0].FlightNumber;
                    Do(host, "type etrFlightNumber " + flight, "tap FlightDateSelectionStack", "alert " + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), "tap Track");
                    var screen = ManageTripTests.Shown(host, "DELIVERED");
                    Assert.Contains("(BagTrackingStatus)", screen);
                    Assert.Contains("ET" + flight, screen);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }
    }
}
