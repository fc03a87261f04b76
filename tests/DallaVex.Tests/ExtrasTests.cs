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
    /// Booking extras: seat map and seat selection, ancillaries, upsell, baggage allowance, fare
    /// rules and comparison, price breakdown, through the app's services and view models against
    /// the backend stand-in in-process, on a round trip ADD-NBO for two adults being booked.
    /// </summary>
    public class ExtrasTests
    {
        // The view models show HUDs and toasts through DependencyService, as on the phone.
        static ExtrasTests() => Xamarin.Forms.Forms.Init(null, null);

        /// <summary>A booking session as search, select and passengers leave it: the app holds its cookie.</summary>
        static Backend.Booking Session()
        {
            Backend.Store.Reset();
            var day = DateTime.Today.AddDays(10);
            var b = new Backend.Booking { SessionId = Guid.NewGuid().ToString("N"), Fare = 600, Tax = 133 };
            b.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "NBO", FlightNumber = 306, Departure = day.AddHours(8), Arrival = day.AddHours(10) });
            b.Segments.Add(new Backend.BookedSegment { Origin = "NBO", Destination = "ADD", FlightNumber = 307, Departure = day.AddDays(7).AddHours(12), Arrival = day.AddDays(7).AddHours(14) });
            b.Passengers.Add(new Backend.BookedPassenger { Id = "pax1", FirstName = "Abebe", LastName = "Kebede" });
            b.Passengers.Add(new Backend.BookedPassenger { Id = "pax2", FirstName = "Sara", LastName = "Kebede" });
            Backend.Store.Sessions[b.SessionId] = b;
            SabreCookieGlobalVariables.SabreCookies = new List<CookieSabreDataRequestKeyValues> { new CookieSabreDataRequestKeyValues { Key = "SESSION", Value = b.SessionId } };
            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails { TripType = TripType.RoundTrip, NumberOfAdult = 2 };
            return b;
        }

        static CookieSabreDataRequest Cookie() => new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies };

        [Fact]
        public async Task A_free_seat_from_the_seat_map_is_kept_for_the_passenger()
        {
            using (TestBackend.Start())
            {
                var booking = Session();
                var service = new BookingService(new ApiBookingService());

                var map = await service.GetSeatMapAsync(Priority.UserInitiated, Cookie(), "Bearer OAUTH-TOKEN");
                var outbound = map.segmentSeatMaps.First();
                var seat = outbound.seatMap.cabins.SelectMany(c => c.seatRows).SelectMany(r => r.seats).First(s => s.available && s.storefrontSlotCode == "SEAT");
                var request = new SeatSelectRequest { cookieSabreDataRequest = Cookie() };
                request.seatOperations.Add(new SeatOperation { seatCode = seat.code, passengerIndex = 2, selectedSegment = new SelectedSegment { origin = outbound.segment.origin, destination = outbound.segment.destination, departure = outbound.segment.departure } });
                var selected = await service.SelectSeatMapAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");

                Assert.Equal(2, map.segmentSeatMaps.Count);
                Assert.True(selected.seatOperationResults.Single().successful);
                Assert.Equal(seat.code, booking.Passengers[1].Seats[0]);
            }
        }

        [Fact]
        public async Task An_ancillary_added_shows_in_the_price_breakdown()
        {
            using (TestBackend.Start())
            {
                var booking = Session();
                var ancillaries = new AncillaryService(new ApiAncillaryService());

                var list = await ancillaries.GetAncillaryListAsync(Priority.UserInitiated, new AncillaryRequest { CookieSabreDataRequest = Cookie(), Flow = Flow.Booking }, "Bearer OAUTH-TOKEN");
                var bag = list.ancillaryGroups.SelectMany(g => g.ancillaries).First(a => a.code == "XBAG");
                var part = list.itinerary.itineraryParts.First();
                var added = await ancillaries.AddAncillaryAsync(Priority.UserInitiated, new AddAncillaryRequest
                {
                    CookieSabreDataRequest = Cookie(), Flow = Flow.Booking,
                    ancillaryOperations = new List<AncillaryOperation> { new AncillaryOperation { ancillaryCode = bag.code,
                        selectedTravelPart = new SelectedTravelPart { id = part.id, origin = "ADD", destination = "NBO", type = "ITINERARY_PART" },
                        selectedPassengers = new List<SelectedPassenger> { new SelectedPassenger { index = 1, quantity = 2 } } } },
                }, "Bearer OAUTH-TOKEN");
                var price = await new BookingService(new ApiBookingService()).GetLatestPriceBreakDownAsync(Priority.UserInitiated, new GetCurrentPriceRequest { CookieSabreDataRequest = Cookie() }, "Bearer OAUTH-TOKEN");

                Assert.Equal(2, list.ancillaryPassengers.Count);
                Assert.True(added.ancillaryOperationResults.Single().successful);
                var extras = price.productBreakdowns.Single(p => p.label == "ancillary");
                Assert.Equal(2 * bag.price, extras.breakdownElements[0].price.alternatives[0][0].amount);
                Assert.Equal(600 + 133 + 2 * bag.price, price.total.alternatives[0][0].amount);
            }
        }

        [Fact]
        public async Task An_ancillary_over_the_quantity_allowed_is_refused_and_not_charged()
        {
            using (TestBackend.Start())
            {
                var booking = Session();

                var added = await new AncillaryService(new ApiAncillaryService()).AddAncillaryAsync(Priority.UserInitiated, new AddAncillaryRequest
                {
                    CookieSabreDataRequest = Cookie(),
                    ancillaryOperations = new List<AncillaryOperation> { new AncillaryOperation { ancillaryCode = "LOUNGE",
                        selectedTravelPart = new SelectedTravelPart { id = "ip1", origin = "ADD", destination = "NBO" },
                        selectedPassengers = new List<SelectedPassenger> { new SelectedPassenger { index = 1, quantity = 3 } } } },
                }, "Bearer OAUTH-TOKEN");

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
                var viewModel = new UpsellInformationViewModel { UpsellResponse = offer, Action = ok => upgraded = ok };
                viewModel.PrepareUpsell();

                await viewModel.UpgradeButtonClicked(new Xamarin.Forms.Label { Text = Keys.Outbound });

                Assert.Equal(2, viewModel.CustomFeaturesList.Count);
                Assert.True(upgraded);
                Assert.Equal("Business", booking.Segments[0].Cabin);
                Assert.Equal("Economy", booking.Segments[1].Cabin);
                Assert.True(booking.Fare > 600);
            }
        }

        [Fact]
        public async Task Baggage_allowance_follows_each_passenger_and_cabin()
        {
            using (TestBackend.Start())
            {
                var booking = Session();
                booking.Segments[1].Cabin = "Business";

                var allowance = await new BaggageAllowanceService(new BaggageAllowanceApiService()).Allowance(Priority.UserInitiated, Cookie(), "Bearer OAUTH-TOKEN");

                Assert.Equal(2, allowance.PassengerAllowance.Count);
                Assert.All(allowance.PassengerAllowance, a => Assert.Equal(2, a.PassengerBaggageInfo.Count));
                Assert.Equal("23kg", allowance.PassengerAllowance[0].PassengerBaggageInfo[0].CheckedInBaggage.FreeBaggageAllowance.TotalWeight);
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
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns = price.productBreakdowns;
                var viewModel = new TotalBookingPriceDetailViewModel();

                viewModel.PreparePriceDetails();

                Assert.True(viewModel.IsThereAdult);
                Assert.False(viewModel.IsThereChild);
                Assert.Equal("600", viewModel.AdultBaseFare);
                Assert.Equal("733", viewModel.AdultTotalBookingPrice);
                Assert.Contains(viewModel.AdultTaxesList, t => t.Name == "TAXES" && t.Price == "133");
                Assert.Equal("USD", viewModel.AdultTotalBookingPriceCurrency);
            }
        }
            [Fact]
        public async Task The_extras_page_opens_the_seat_map_the_ancillaries_and_payment()
        {
            using (TestBackend.Start())
            {
                var booking = Session();
                // The app lists seats only on the flights it operates itself.
                booking.Segments.ForEach(s => s.Airline = "ET");
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails.AddRange(booking.Passengers.Select((p, i) => new DallaVex.Booking.Passenger
                    { passengerIndex = i + 1, passengerDetails = new PassengerDetails { firstName = p.FirstName, lastName = p.LastName }, passengerInfo = new PassengerInfoRequest { type = "ADT" } }));
                var pushed = new List<Xamarin.Forms.Page>();
                PushAsyncEventHandler push = (s, e) => { lock (pushed) pushed.Add(e.page); return Task.CompletedTask; };
                PageService.GetPageServiceInstance.PushAsyncEvent += push;
                try
                {
                    var ancillaries = await new AncillaryService(new ApiAncillaryService()).GetAncillaryListAsync(Priority.UserInitiated, new AncillaryRequest { CookieSabreDataRequest = Cookie() }, "Bearer OAUTH-TOKEN");
                    var page = new ExtraServicesAllInOnePage(ancillaries, new UpsellResponse());
                    var viewModel = (ExtraServicesAllInOneViewModel)page.BindingContext;

                    viewModel.SeatMapClickedCommand.Execute(null);
                    for (int i = 0; i < 50 && !pushed.OfType<PassengerListForSeatMap>().Any(); i++) await Task.Delay(100);
                    // Picking a group in the list (its selection is bound) opens the group's page.
                    viewModel.SelectedAncillary = viewModel.AncillaryGroups.First();
                    for (int i = 0; i < 50 && !pushed.OfType<AncillaryDetailPage>().Any(); i++) await Task.Delay(100);
                    await viewModel.ContinueButtonClicked();

                    var seats = (PassengerListForSeatMapViewModel)pushed.OfType<PassengerListForSeatMap>().Single().BindingContext;
                    Assert.Equal(2, seats.PassengerList.Count);
                    Assert.All(seats.PassengerList, flight => Assert.Equal(2, flight.Count));
                    Assert.Single(pushed.OfType<AncillaryDetailPage>());
                    Assert.Single(pushed.OfType<PaymentPage>());
                }
                finally { PageService.GetPageServiceInstance.PushAsyncEvent -= push; }
            }
        }
    }
}
