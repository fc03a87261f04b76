/*
 * Tests booking extras end to end in-process. Each test starts the test backend and seeds one
 * booking session in the backend store. It then points the app's global cookie list and flight
 * details at that session, drives an app service or view model, and checks both the result and the
 * stored booking. Session must run inside the TestBackend.Start scope and before any service call,
 * because the services find the booking only through the SESSION cookie it sets. The tests share
 * static globals, so each test reseeds them instead of relying on another test's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Booking;
using DallaVex.Shared;
using Fusillade;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Booking extras the started app does not reach on its extras step (a seat and an extra bag
    /// chosen there: BookingTests.From_the_start_a_passenger_entered_...): the ancillary quantity
    /// rule, upsell, baggage allowance, fare rules and comparison, the price per passenger type,
    /// through the app's services and view models against the backend stand-in in-process, on a
    /// round trip ADD-NBO for two adults being booked.
    /// </summary>
    public class ExtrasTests
    {
        // The view models show HUDs and toasts through DependencyService, as on the phone.
        static ExtrasTests() => Xamarin.Forms.Forms.Init(null, null);

        /// <summary>A booking session as search, select and passengers leave it: the app holds its cookie.</summary>
        static Backend.Booking Session()
        {
            // Resetting the store drops sessions left by earlier tests. The new GUID session id
            // means each test's cookie points only at its own booking.
            Backend.Store.Reset();
            var day = DateTime.Today.AddDays(10);
            // The price test expects these figures back: base fare 600 plus tax 133, giving a
            // total of 733.
            var b = new Backend.Booking { SessionId = Guid.NewGuid().ToString("N"), Fare = 600, Tax = 133 };
            // The outbound flight leaves ten days out and the return a week later. Index 0 is
            // outbound and index 1 is return, which the upsell and baggage tests rely on.
            b.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "NBO", FlightNumber = 306, Departure = day.AddHours(8), Arrival = day.AddHours(10) });
            b.Segments.Add(new Backend.BookedSegment { Origin = "NBO", Destination = "ADD", FlightNumber = 307, Departure = day.AddDays(7).AddHours(12), Arrival = day.AddDays(7).AddHours(14) });
            // Two passengers, so the baggage test expects two allowance entries.
            b.Passengers.Add(new Backend.BookedPassenger { Id = "pax1", FirstName = "Abebe", LastName = "Kebede" });
            b.Passengers.Add(new Backend.BookedPassenger { Id = "pax2", FirstName = "Sara", LastName = "Kebede" });
            Backend.Store.Sessions[b.SessionId] = b;
            // Replaces the whole cookie list with a single SESSION entry holding the session id.
            // The booking is reached only through this value, so the fare rule test can cut the
            // link by overwriting it.
            SabreCookieGlobalVariables.SabreCookies = new List<CookieSabreDataRequestKeyValues> { new CookieSabreDataRequestKeyValues { Key = "SESSION", Value = b.SessionId } };
            // A round trip for two adults matches the two segments and two passengers seeded
            // above.
            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails { TripType = TripType.RoundTrip, NumberOfAdult = 2 };
            return b;
        }

        /// <summary>
        /// Built on each call from the current global list, so it picks up any reassignment made
        /// after Session.
        /// </summary>
        static CookieSabreDataRequest Cookie() => new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies };

        [Fact]
        public async Task An_ancillary_over_the_quantity_allowed_is_refused_and_not_charged()
        {
            // Every test runs inside this using block, so the backend is up for all calls and
            // disposed when the test ends.
            using (TestBackend.Start())
            {
                var booking = Session();

                // Asks for three LOUNGE items for passenger index 1 on the outbound part. The test
                // expects this quantity to be over the allowed limit.
                var added = await new AncillaryService(new ApiAncillaryService()).AddAncillaryAsync(Priority.UserInitiated, new AddAncillaryRequest
                {
                    CookieSabreDataRequest = Cookie(),
                    ancillaryOperations = new List<AncillaryOperation> { new AncillaryOperation { ancillaryCode = "LOUNGE",
                        selectedTravelPart = new SelectedTravelPart { id = "ip1", origin = "ADD", destination = "NBO" },
                        selectedPassengers = new List<SelectedPassenger> { new SelectedPassenger { index = 1, quantity = 3 } } } },
                }, "Bearer OAUTH-TOKEN");

                // The refusal shows up in the single operation result rather than as an exception.
                // The fare staying at the seeded 600 shows that nothing was charged.
                Assert.False(added.ancillaryOperationResults.Single().successful);
                Assert.Equal(600, booking.Fare);
            }
        }

        [Fact]
        public async Task Taking_the_upsell_offer_moves_the_outbound_flight_to_business()
        {
            using (TestBackend.Start())
            {
                var booking = Session();
                var offer = await new UpsellService(new ApiUpsellService()).SearchForUpsellAsync(Priority.UserInitiated, Cookie(), "Bearer OAUTH-TOKEN");
                bool? upgraded = null;
                // The callback stores the outcome. It stays null until the view model calls it,
                // and Assert.True on a null bool? fails, so the upgrade must actually report back.
                var viewModel = new UpsellInformationViewModel { UpsellResponse = offer, Action = ok => upgraded = ok };
                viewModel.PrepareUpsell();

                // The label text picks the direction to upgrade. Keys.Outbound should change only
                // segment 0.
                await viewModel.UpgradeButtonClicked(new Xamarin.Forms.Label { Text = Keys.Outbound });

                Assert.Equal(2, viewModel.CustomFeaturesList.Count);
                Assert.True(upgraded);
                Assert.Equal("Business", booking.Segments[0].Cabin);
                Assert.Equal("Economy", booking.Segments[1].Cabin);
                // Only the outbound cabin changes, and the fare rises above the seeded 600.
                Assert.True(booking.Fare > 600);
            }
        }

        [Fact]
        public async Task Baggage_allowance_follows_each_passenger_and_cabin()
        {
            using (TestBackend.Start())
            {
                var booking = Session();
                // The return segment is set to Business before the request, so the two segments
                // differ in cabin.
                booking.Segments[1].Cabin = "Business";

                var allowance = await new BaggageAllowanceService(new BaggageAllowanceApiService()).Allowance(Priority.UserInitiated, Cookie(), "Bearer OAUTH-TOKEN");

                Assert.Equal(2, allowance.PassengerAllowance.Count);
                Assert.All(allowance.PassengerAllowance, a => Assert.Equal(2, a.PassengerBaggageInfo.Count));
                // First passenger on the economy outbound segment.
                Assert.Equal("23kg", allowance.PassengerAllowance[0].PassengerBaggageInfo[0].CheckedInBaggage.FreeBaggageAllowance.TotalWeight);
                // Second passenger on the business return segment, with the allowance given in
                // units rather than weight.
                Assert.Equal("2", allowance.PassengerAllowance[1].PassengerBaggageInfo[1].CheckedInBaggage.FreeBaggageAllowance.TotalUnits);
            }
        }

        [Fact]
        public async Task Fare_rules_of_the_booking_are_listed_per_segment()
        {
            using (TestBackend.Start())
            {
                Session();
                var viewModel = new SelectedBookingFareRuleViewModel { IsFromBooking = true };

                await viewModel.PrepareViewModel();

                // Rule names begin with the segment route. The ADD-NBO changes rule is expected to
                // cite a USD 100 fee.
                Assert.Contains(viewModel.SegmentFareRules, r => r.Name.StartsWith("ADD-NBO") && r.Name.Contains("CHANGES") && r.Value.Contains("USD 100"));
                Assert.Contains(viewModel.SegmentFareRules, r => r.Name.StartsWith("NBO-ADD"));
            }
        }

        [Fact]
        public async Task Fare_rules_without_a_session_list_nothing()
        {
            using (TestBackend.Start())
            {
                Session();
                // An unknown session value leaves the seeded booking in the store but unreachable.
                // The view model then lists no rules instead of throwing.
                SabreCookieGlobalVariables.SabreCookies = new List<CookieSabreDataRequestKeyValues> { new CookieSabreDataRequestKeyValues { Key = "SESSION", Value = "expired" } };
                var viewModel = new SelectedBookingFareRuleViewModel { IsFromBooking = true };

                await viewModel.PrepareViewModel();

                Assert.Empty(viewModel.SegmentFareRules);
            }
        }

        [Fact]
        public async Task Fare_comparison_of_the_business_brand_has_free_changes()
        {
            using (TestBackend.Start())
            {
                Session();

                // BrandID BF is the brand the test expects to offer free changes before departure.
                var compare = await new BookingService(new ApiBookingService()).GetFareCompareAsync(Priority.UserInitiated, new GetFareCompareRequest { CookieSabreDataRequest = Cookie(), BrandID = "BF" }, "Bearer OAUTH-TOKEN");
                var rule = compare.rules.passengerFareRule.Single();

                Assert.True(rule.changesFees.beforeFee.allowed);
                Assert.Equal(0, rule.changesFees.beforeFee.penalty.amount);
                Assert.True(rule.IsPriorityCheckeinAllowed);
            }
        }

        [Fact]
        public async Task Price_breakdown_per_passenger_type_follows_the_latest_price()
        {
            using (TestBackend.Start())
            {
                Session();
                var price = await new BookingService(new ApiBookingService()).GetLatestPriceBreakDownAsync(Priority.UserInitiated, new GetCurrentPriceRequest { CookieSabreDataRequest = Cookie() }, "Bearer OAUTH-TOKEN");
                // The view model takes no price directly and reads the breakdown from the global
                // flight details, so this assignment must come before PreparePriceDetails.
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns = price.productBreakdowns;
                var viewModel = new TotalBookingPriceDetailViewModel();

                viewModel.PreparePriceDetails();

                // The seeded session has two adults and no child, and amounts come back as
                // strings.
                Assert.True(viewModel.IsThereAdult);
                Assert.False(viewModel.IsThereChild);
                Assert.Equal("600", viewModel.AdultBaseFare);
                Assert.Equal("733", viewModel.AdultTotalBookingPrice);
                Assert.Contains(viewModel.AdultTaxesList, t => t.Name == "TAXES" && t.Price == "133");
                Assert.Equal("USD", viewModel.AdultTotalBookingPriceCurrency);
            }
        }
    }
}
