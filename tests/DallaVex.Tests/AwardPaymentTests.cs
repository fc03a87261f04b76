using System;
using System.Linq;
using System.Threading;
using DallaVex.Booking;
using DallaVex.Shared;
using Xamarin.Forms;
using Xunit;
using static DallaVex.Tests.ManageTripTests;

namespace DallaVex.Tests
{
    /// <summary>
    /// Award (miles) bookings from the started app: the member logs in, searches with the miles
    /// switch, enters the passenger and reaches the payment page, which offers the methods the
    /// miles combine with for the taxes; each method's path to its result (declined by default,
    /// accepted when the test says so: the ticket is issued and the fare's miles are taken from the
    /// member); and a member whose miles do not cover the fare.
    /// </summary>
    public class AwardPaymentTests
    {
        const string Member = "ET100000001";

        static Backend.Booking Session() => Backend.Store.Sessions[SabreCookieGlobalVariables.SabreCookies.Single(c => c.Key == Backend.Sabre.SessionKey).Value];

        /// <summary>
        /// The member logs in from the menu (when not yet logged in), searches ADD-NBO on the Book tab
        /// (with the tab's "Pay with miles" when milesOnBookTab), turns the results' miles switch on
        /// where it is off, taps the morning flight and enters the passenger (the member, with the
        /// membership number); returns the payment page once it has loaded.
        /// </summary>
        static string AwardPaymentPage(AndroidHost.Host host, DateTime day, bool milesOnBookTab = false)
        {
            if (string.IsNullOrEmpty(Settings.Current.FlyerID))
            {
                Do(host, "tap Menu", "tap selroRiaLabel", "type entyUserName " + Member, "type entyPassword Pass1234", "tap btnLogin");
                BackHome(host);
            }
            Do(host, "tap Book", "tap lblOneWay", milesOnBookTab ? "tap Pay with miles" : "tap lblOneWay", "tap lblFromAirportName", "tap Bole International", "tap lblToAirportName", "tap Jomo Kenyatta International", "tap lblDepartureDate", "alert " + day.ToString("yyyy-MM-dd"), "tap Find flights");
            var flight = day.ToString("ddd dd MMM") + " 08:00";
            var results = Shown(host, flight);
            // Each flight is listed once (the switch set from the Book tab's choice searches no second time).
            Assert.Single(results.Split('\n'), l => l.Contains(flight));
            if (results.Contains("#SwitchSelroRiaRedemption: off"))
            {
                Do(host, "tap SwitchSelroRiaRedemption");
                Thread.Sleep(500);
                Shown(host, flight);
            }
            host.Screen.Do("tap " + flight);
            for (int i = 0; i < 100 && CurrentPage() != "PassengerDetailPage"; i++)
                Thread.Sleep(100);
            Do(host, "tap Male", "type etryFirstName Abebe", "type etrLastName Kebede", "type etyFrequentFlyerNumber " + Member, "tap etyFrequentFlyerProgram", "tap DrareviaMile",
                "tap entryYear", "alert 1980", "tap entryMonth", "alert May", "tap entryDay", "alert 5", "type etyEmail abebe@example.com", "tap etyCountryCode", "tap Ethiopia", "type etyPhoneNumber 911234567", "tap Continue");
            Shown(host, "(PassengerInfoPage)");
            host.Screen.Do("tap Continue");
            for (int i = 0; i < 100 && !(CurrentPage() == "PaymentPage" && ((PaymentViewModel)((Shell)Application.Current.MainPage).CurrentPage.BindingContext).IsPaymentOptionLoadSuccessfully); i++)
                Thread.Sleep(100);
            return host.Screen.Render();
        }

        /// <summary>Signs the member out as the landing page's Log out does, back on Home.</summary>
        /// <summary>Signs the member out and forgets the recent searches, which the Book tab reopens with their miles choice.</summary>
        static void SignOut(AndroidHost.Host host)
        {
            host.Loop.InvokeAsync(() => { new Account().ClearUserInformation(); PageService.GetPageServiceInstance.OnLogInAndLogout(false); return true; }).Wait();
            IRecentSearchedFlight recent = new RecentSearchedFlight();
            foreach (var old in recent.GetRecentFlightAsync().Result ?? new System.Collections.Generic.List<RecentSearchedFlight>())
                recent.Delete(old.Id).Wait();
            BackHome(host);
            // The Book tab keeps its "Pay with miles" choice for the next search: turn it off.
            Do(host, "tap Book");
            if (((FlightBookingPageViewModel)((Shell)Application.Current.MainPage).CurrentPage.BindingContext).AwardBooking)
                Do(host, "tap Pay with miles");
            BackHome(host);
        }

        /// <summary>Chooses a method on the payment page, agrees to the terms and continues.</summary>
        static string Choose(AndroidHost.Host host, string method) =>
            Do(host, new[] { "tap " + method }.Concat(host.Screen.Render().Contains("checkbox: [ ]") ? new[] { "tap checkbox" } : new string[0]).Append("tap Continue").ToArray());

        /// <summary>The gateway's page opened by the purchase: the payer approves or declines there and returns to the app.</summary>
        static string ReturnFromGateway(AndroidHost.Host host, string result, string expected)
        {
            var page = Shown(host, "link: " + result.ToLowerInvariant() + " ");
            Assert.Contains("(ThirdPartyAuthorizationWebViewPage)", page);
            host.Screen.Do("open " + System.Text.RegularExpressions.Regex.Match(page, "link: " + result.ToLowerInvariant() + " (\\S+)").Groups[1].Value);
            return Shown(host, expected);
        }

        [Fact]
        public void From_the_start_a_member_books_with_miles_and_pays_the_taxes_by_card_declined_then_ticketed_taking_the_miles()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var member = Backend.Store.Members[Member];
                var miles = member.Miles;
                member.Miles = 50000;
                var day = DateTime.Today.AddDays(4);
                try
                {
                    var payment = AwardPaymentPage(host, day, milesOnBookTab: true);
                    // The fare is priced in miles, the taxes in money; the taxes may be paid with the
                    // methods the miles combine with.
                    var booking = Session();
                    var (fare, _) = Backend.StartArea.DayFare("ADD", "NBO", "Economy", day, false);
                    Assert.Equal(Backend.LoyaltyArea.MilesFor(fare), booking.Miles);
                    Assert.Equal(0, booking.Fare);
                    var details = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;
                    Assert.Equal(booking.Miles, details.AwardTotal.amount);
                    Assert.Equal(booking.Tax, details.CashTotal.amount);
                    foreach (var method in new[] { "Visa", "Master card", "Paypal", "UnionPay", "Drarevia pay", "Travel bank" })
                        Assert.Contains("\n  " + method + "\n", payment);

                    Assert.Contains("(PaymentDetailPage)", Choose(host, "Visa"));
                    var screen = Do(host, "type \"First name\" Abebe", "type \"Last name\" Kebede", "type \"Card number\" 4111111111111111", "type Month 01", "type Year 2030", "type CVV 123", "type Country Ethiopia", "tap Pay");
                    Assert.Contains("<toast> The payment was declined.", screen);
                    Assert.False(booking.Ticketed);
                    Assert.Equal(50000, member.Miles);

                    Backend.PaymentsStore.AcceptPayments = true;
                    host.Screen.Do("tap Pay");
                    screen = Shown(host, "(TicketConfirmationPage)");
                    Assert.Contains("Booking reference: " + booking.Pnr, screen);
                    Assert.True(booking.Ticketed);
                    Assert.Equal(50000 - booking.Miles, member.Miles);
                }
                finally
                {
                    member.Miles = miles;
                    Backend.PaymentsStore.AcceptPayments = false;
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_taxes_of_a_miles_booking_by_PayPal_UnionPay_and_DrareviaPay_go_to_the_gateways_page_declined_then_approved()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var member = Backend.Store.Members[Member];
                var miles = member.Miles;
                member.Miles = 50000;
                try
                {
                    AwardPaymentPage(host, DateTime.Today.AddDays(5));
                    var booking = Session();

                    // PayPal opens the gateway's page at once; the payer declines there.
                    Choose(host, "Paypal");
                    Assert.Contains("<toast> The bank declined the payment.", ReturnFromGateway(host, "Declined", "<toast>"));
                    // UnionPay asks for the billing country first; the payer declines again.
                    host.Screen.Do("back");
                    Assert.Contains("(UnionPayBillingAddressPage)", Choose(host, "UnionPay"));
                    Assert.Contains("<toast> Country is required", Do(host, "tap Continue"));
                    Do(host, "tap entyBillingCountry", "tap Ethiopia", "tap Continue");
                    Assert.Contains("<toast> The bank declined the payment.", ReturnFromGateway(host, "Declined", "<toast>"));
                    Assert.False(booking.Ticketed);
                    Assert.Equal(50000, member.Miles);

                    // DrareviaPay (IATAPay) asks for the billing country; the payer approves.
                    host.Screen.Do("back");
                    Assert.Contains("(IATAPayBillingAddressPage)", Choose(host, "Drarevia pay"));
                    Do(host, "tap entyBillingCountry", "tap Ethiopia", "tap Continue");
                    Backend.PaymentsStore.AcceptPayments = true;
                    Assert.Contains("Booking reference: " + booking.Pnr, ReturnFromGateway(host, "Approved", "(TicketConfirmationPage)"));
                    Assert.True(booking.Ticketed);
                    Assert.Equal(50000 - booking.Miles, member.Miles);
                }
                finally
                {
                    member.Miles = miles;
                    Backend.PaymentsStore.AcceptPayments = false;
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_taxes_of_a_miles_booking_from_the_travel_bank_are_declined_then_ticketed()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var member = Backend.Store.Members[Member];
                var miles = member.Miles;
                member.Miles = 50000;
                Backend.PaymentsStore.TravelBankAccounts["abebe.tb"] = new Backend.TravelBankAccount { Password = "Secret#1", FirstName = "Abebe", LastName = "Kebede", Balance = 500 };
                try
                {
                    AwardPaymentPage(host, DateTime.Today.AddDays(6));
                    var booking = Session();
                    Assert.Contains("(TravelBankPage)", Choose(host, "Travel bank"));
                    var screen = Do(host, "type \"User name\" abebe.tb", "type Password Secret#1", "tap Login");
                    // The travel bank pays the taxes only.
                    Assert.Contains("500 USD", screen);
                    Assert.Contains(" " + Math.Ceiling(booking.Tax) + " USD", screen);
                    Assert.Contains("<toast> The payment was declined.", Do(host, "tap Yes", "tap Pay"));
                    Assert.False(booking.Ticketed);

                    Backend.PaymentsStore.AcceptPayments = true;
                    host.Screen.Do("tap Pay");
                    Assert.Contains("Booking reference: " + booking.Pnr, Shown(host, "(TicketConfirmationPage)"));
                    Assert.True(booking.Ticketed);
                    Assert.Equal(50000 - booking.Miles, member.Miles);
                }
                finally
                {
                    member.Miles = miles;
                    Backend.PaymentsStore.AcceptPayments = false;
                    Backend.PaymentsStore.TravelBankAccounts.TryRemove("abebe.tb", out _);
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_member_whose_miles_do_not_cover_the_fare_is_told_so_on_the_payment_page()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var member = Backend.Store.Members[Member];
                var miles = member.Miles;
                member.Miles = 1000;
                try
                {
                    var screen = AwardPaymentPage(host, DateTime.Today.AddDays(7));
                    Assert.Contains($"Your 1000 miles do not cover the {Session().Miles} miles of this fare.", screen);
                    Assert.DoesNotContain("\n  Visa\n", screen);
                    Assert.Equal(1000, member.Miles);
                }
                finally
                {
                    member.Miles = miles;
                    SignOut(host);
                }
            }
        }
    }
}
