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
    }
}
