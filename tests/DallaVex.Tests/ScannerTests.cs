using System;
using DallaVex.Shared;
using Xunit;
using static DallaVex.Tests.ManageTripTests;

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
                    var screen = Shown(host, "DELIVERED");
                    Assert.Contains("(BagTrackingStatus)", screen);
                    Assert.Contains("ET" + flight, screen);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_scanned_passport_fills_the_passengers_document_at_check_in()
        {
            using (var app = CheckInTests.Started())
            {
                var b = CheckInTests.Booked("Kebede", 414, passport: null);
                var host = app.Host;
                try
                {
                    CheckInTests.ToHazardousMaterials(host, b);
                    Do(host, "tap Skip seat selection", "tap btnCheckIn", "pick Kebede");
                    Assert.Contains("<camera> scan a travel document", Do(host, "tap Scan passport"));
                    var expiry = DateTime.Today.AddYears(5).ToString("yyyy-MM-dd");
                    var form = Do(host, $"scan EP7654321 KEBEDE HANA ETH 1990-05-01 {expiry} F");
                    foreach (var field in new[] { "[First name]: HANA", "[Last name]: KEBEDE", "[Date of birth (yyyy-MM-dd)]: 1990-05-01", "[Nationality]: Ethiopian",
                        "[Document type]: Passport", "[Document number]: EP7654321", "[Issuing country]: Ethiopia", $"[Expiry date (yyyy-MM-dd)]: {expiry}" })
                        Assert.Contains(field, form);

                    Assert.Contains("Completed profile", Do(host, "tap Submit"));
                    Assert.Contains("(BoardingPassPage)", Do(host, "tap btnCheckIn"));
                    Assert.Equal("EP7654321", b.Passengers[0].DocumentNumber);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_WeChat_is_paid_through_mPoints_pages_and_declined()
        {
            // The amount the app gives the SDK's payment info (its first argument), in cents.
            long amount = -1;
            Java.Interop.JavaCode.Register("com/garralin/sdk/dao/mPointInitializePaymentInfo", (m, self, a) => { if (m.StartsWith("(")) amount = (long)a[0]; return null; });
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // A trip sold in China (from Beijing): its payment options include WeChat Pay. (To
                    // Nairobi, where the other tests' searches go: the Book tab keeps the airports.)
                    var day = DateTime.Today.AddDays(10);
                    Do(host, "tap Book", "tap lblOneWay", "tap lblFromAirportName", "tap Beijing Capital International", "tap lblToAirportName", "tap Jomo Kenyatta International",
                        "tap lblDepartureDate", "alert " + day.ToString("yyyy-MM-dd"), "tap Find flights");
                    Shown(host, day.ToString("ddd dd MMM"));
                    Do(host, "tap " + day.ToString("ddd dd MMM"));
                    Shown(host, "(PassengerDetailPage)");
                    Do(host, "tap Male", "type etryFirstName Li", "type etrLastName Wei", "tap entryYear", "alert 1990", "tap entryMonth", "alert May", "tap entryDay", "alert 5",
                        "type etyEmail li@example.com", "tap etyCountryCode", "tap China", "type etyPhoneNumber 1391234567", "tap Continue");
                    Shown(host, "(PassengerInfoPage)");
                    Do(host, "tap Continue");
                    Shown(host, "Select payment options");
                    Assert.Contains("- We chat", Do(host, "tap Select payment options"));

                    // mPoint's pages: the wallet started (pending) and the payer's details, then the
                    // SDK's answer through the app's delegate: declined.
                    Do(host, "tap We chat", "tap checkbox", "tap Continue");
                    var declined = Shown(host, "Payment was not successful.");
                    Assert.Contains("(mPointMessageDisplay)", declined);
                    var order = Assert.Single(Backend.MPointArea.Orders.Values);
                    var pnr = order.Pnr;
                    // The total has cents (671.64 USD): the SDK gets all of it, in cents, as it is signed.
                    Assert.NotEqual(Math.Round(order.Total), order.Total);
                    Assert.Equal((long)Math.Round(order.Total * 100), amount);
                    Assert.Contains(pnr + "    #lblBookingRef", declined);
                    Assert.Contains("(MPointPaymentDetailPage)", Do(host, "back"));
                    Assert.Contains("WeChat SDK started.", Do(host, "back"));
                    Assert.False(Backend.Store.Bookings[pnr].Ticketed);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }
    }
}
