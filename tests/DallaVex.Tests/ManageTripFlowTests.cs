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
        public void From_the_start_the_trip_summary_counts_the_adults_and_opens_passenger_details_and_the_seat_block_offer()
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
                // The seat block offer (PlusGrade CheckEligibility) opens its page, loaded (its busy indicator cleared).
                Assert.Contains("/pages/plusgrade?pnr=BEKELE", Do(host, "back", "tap Seat block"));
                Assert.DoesNotContain("busy", host.Screen.Render());
                BackHome(host);
            }
        }

        [Fact]
        public void From_the_start_a_held_bookings_trip_summary_continues_to_its_payment_page()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    HoldNewBooking(host, DateTime.Today.AddDays(22), "Sara", "Alemu", "sara@example.com");
                    var pnr = Booking.BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR;
                    BackHome(host);
                    Do(host, "tap My Trips", "tap Upcoming", "pick MyReservationListView " + pnr, "tap Continue to payment");
                    var payment = Shown(host, "Master card");
                    Assert.Contains("(PaymentPage)", payment);
                    Assert.Contains("  USD " + Math.Ceiling(Backend.Store.Bookings[pnr].Total).ToString("n0", System.Globalization.CultureInfo.InvariantCulture) + "\n", payment + "\n");
                    // A ticketed booking offers no payment.
                    BackHome(host);
                    Assert.DoesNotContain("Continue to payment", OpenTrip(host, "BEKELE", "Bekele"));
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        /// <summary>A ticketed booking of one passenger (Hana) on a flight of its own tomorrow, ADD-NBO, its document given.</summary>
        static Backend.Booking DueTomorrow(string lastName, int flight)
        {
            var day = DateTime.Today.AddDays(1).AddHours(9);
            var booking = new Backend.Booking { Pnr = Backend.Store.NewPnr(), Status = "CONFIRMED", Ticketed = true, Fare = 300, Tax = 45, Email = "hana@example.com" };
            booking.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "NBO", FlightNumber = flight, Departure = day, Arrival = day.AddHours(2) });
            booking.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-1", Title = "Ms", FirstName = "Hana", LastName = lastName, TicketNumber = "0712345678901", DocumentNumber = "EP1234567", Nationality = "ET", Email = "hana@example.com" });
            Backend.Store.Bookings[booking.Pnr] = booking;
            return booking;
        }

        /// <summary>Home's Check in, any flight, the booking's passenger, the hazardous materials notice.</summary>
        static string ToSeats(AndroidHost.Host host, Backend.Booking b) =>
            Do(host, "tap checkInButton", "tap Any flight", "tap btnTogglePNR", "type entryRefNumber " + b.Pnr.ToLower(), "type entyLastName " + b.Passengers[0].LastName,
                "tap Check in [2]", "pick PassengerListView " + b.Passengers[0].LastName.ToUpper() + "/HANA", "tap btnContinue", "tap btnNotCarrying");

        [Fact]
        public void From_the_start_a_saved_boarding_pass_reopens_from_my_boarding_passes()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var b = DueTomorrow("Worku", 415);
                ToSeats(host, b);
                Do(host, "tap Skip seat selection", "tap btnCheckIn", "tap Close", "alert Yes");
                if (!Do(host, "tap Menu").Contains("Feel addis"))
                    Do(host, "tap arrow");
                Do(host, "tap Boarding pass");
                // The pass is looked up again (CK PNR/LookupV2, BoardingPass/Get) and shown.
                var pass = Do(host, "pick Worku/Hana");
                Assert.Contains("(BoardingPassPage)", pass);
                Assert.Contains("M1Worku/Hana E" + b.Pnr, pass);
                BackHome(host);
            }
        }

        [Fact]
        public void From_the_start_the_second_passengers_boarding_pass_and_wallet_rows_carry_her_name()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var b = DueTomorrow("Tekle", 416);
                b.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-2", Title = "Ms", FirstName = "Sara", LastName = "Tekle", TicketNumber = "0712345678902", DocumentNumber = "EP7654321", Nationality = "ET" });
                string checkIn(string name) => Do(host, "tap checkInButton", "tap Any flight", "tap btnTogglePNR", "type entryRefNumber " + b.Pnr.ToLower(), "type entyLastName Tekle",
                    "tap Check in [2]", "pick PassengerListView TEKLE/" + name, "tap btnContinue", "tap btnNotCarrying", "tap Skip seat selection", "tap btnCheckIn", "tap Add to wallet");
                // Only Sara checked in: her one wallet row is hers, not the booking's first passenger's.
                Assert.Contains("    - Tekle/Sara\n", checkIn("SARA"));
                Do(host, "tap Cancel", "tap Close", "alert Yes");
                checkIn("HANA");
                Do(host, "tap Cancel", "tap Close", "alert Yes");
                if (!Do(host, "tap Menu").Contains("Feel addis"))
                    Do(host, "tap arrow");
                Do(host, "tap Boarding pass");
                // Sara's saved pass opens as hers; the wallet names each pass's passenger.
                Assert.Contains("M1Tekle/Sara E" + b.Pnr, Do(host, "pick Tekle/Sara"));
                Assert.Contains("    - Tekle/Hana\n    - Tekle/Sara\n", Do(host, "tap Add to wallet"));
                BackHome(host);
            }
        }

        /// <summary>
        /// From a fresh start, BEKELE's booking changed to the day (in the cabin tapped, if one is
        /// given) up to its payment page; then the rest of the test runs, and the booking is put back.
        /// </summary>
        static void ChangeBekele(DateTime newDay, string cabin, Action<AndroidHost.Host, Backend.Booking> then)
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var booking = Backend.Store.Bookings["BEKELE"];
                var (segments, fare, tax) = (booking.Segments, booking.Fare, booking.Tax);
                try
                {
                    OpenTrip(host, "BEKELE", "Bekele");
                    Do(host, "tap btnChangeBooking", "tap lblDepartureDate", "alert " + newDay.ToString("yyyy-MM-dd"));
                    if (cabin != null)
                        Do(host, "tap " + cabin);
                    var screen = Do(host, "tap Find flights");
                    if (screen.Contains("(TravelRestrictionPage)"))
                        Do(host, "tap lblTravelRestrictionInActive", "tap continueButton");
                    Do(host, "pick list " + newDay.ToString("ddd dd MMM"));
                    then(host, booking);
                }
                finally
                {
                    Backend.PaymentsStore.AcceptPayments = false;
                    (booking.Segments, booking.Fare, booking.Tax) = (segments, fare, tax);
                    booking.Exchange = null;
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_Change_booking_prices_the_new_flight_for_both_of_BEKELEs_passengers_and_costing_no_more_completes_without_a_card()
        {
            var newDay = DateTime.Today.AddDays(26);
            ChangeBekele(newDay, null, (host, booking) =>
            {
                // It costs no more than booked: no payment method offered, the change confirmed without one.
                var paid = Shown(host, "<alert> " + Resources.TicketIssued);
                Assert.Contains("(PaymentPage)", paid);
                Assert.Contains("USD 0", paid);
                Assert.DoesNotContain("Visa", paid);
                Assert.Contains("<alert> " + Resources.TicketIssued, paid);
                Assert.Contains(newDay.ToString("ddd, dd MMM yyyy"), Do(host, "alert " + Resources.Ok.ToUpper(), "pick MyReservationListView BEKELE"));
                // The new flight is priced for the booking's two passengers.
                Assert.Equal(2 * Backend.StartArea.DayFare("ADD", "LHR", booking.Segments[0].Cabin, newDay, false).Item1, booking.Fare);
            });
        }

        [Fact]
        public void From_the_start_a_change_of_booking_paid_by_a_3D_Secure_card_reaches_the_banks_page_and_is_confirmed_once_approved()
        {
            // A day priced at the full fare (Tuesdays' and Wednesdays' are lower), so the amount due below holds.
            var newDay = DateTime.Today.AddDays(26);
            if (newDay.DayOfWeek == DayOfWeek.Tuesday || newDay.DayOfWeek == DayOfWeek.Wednesday)
                newDay = newDay.AddDays(2);
            ChangeBekele(newDay, "Business", (host, booking) =>
            {
                Shown(host, "Visa");
                // The exchange purchase answers the card page with the bank's page.
                var bankPage = Do(host, "tap Visa", "tap [ ]", "tap Continue", "type \"First name\" Abebe", "type \"Last name\" Bekele", "type \"Card number\" 4000000000003220",
                    "type Month 01", "type Year 2030", "type CVV 123", "type Country Ethiopia", "tap Pay");
                Assert.Contains("(ThirdPartyAuthorizationWebViewPage)", bankPage);
                Assert.Contains("/payment-3ds/V1.0/api/ThreeDSecure/Challenge?transactionId=3DS", bankPage);
                // Its address carries the amount due to the cent, as the payment options answer it.
                Assert.Contains("&amount=1420.72&", bankPage);
                Assert.DoesNotContain("1420.7199", bankPage);

                // Approved there: the exchange purchase's second call confirms the change.
                Backend.PaymentsStore.AcceptPayments = true;
                Do(host, "open " + System.Text.RegularExpressions.Regex.Match(bankPage, "link: approved (\\S+)").Groups[1].Value);
                var confirmed = Shown(host, "(TicketConfirmationPage)");
                Assert.Contains("(TicketConfirmationPage)", confirmed);
                Assert.Contains("Your ticket to Heathrow has been issued. Booking reference: BEKELE", confirmed);
                // It lists the new flight, without an error.
                Assert.Contains("    - " + newDay.ToString("ddd, dd MMM yyyy") + " | 08:00 ADD | 12:06 LHR", confirmed);
                Assert.DoesNotContain("An error has occurred", confirmed);
            });
        }

        [Fact]
        public void From_the_start_a_priced_seat_chosen_at_check_in_is_in_the_total_and_paid()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var b = DueTomorrow("Mulugeta", 416);
                ToSeats(host, b);
                // Rows up to 12 are priced 25 USD (CK Seat/Map, Seat/Select).
                Do(host, "tap Seats and extras", "tap Seats", "pick Mulugeta/Hana", "tap 11C");
                Assert.Contains("Mulugeta/Hana | 11C", Do(host, "alert Select"));
                var payment = Do(host, "tap Continue", "tap btnCheckIn");
                Assert.Contains("(CheckInPaymentPage)", payment);
                Assert.Contains("USD\n  25\n", Shown(host, "Visa").Replace("\r", ""));
                try
                {
                    Backend.PaymentsStore.AcceptPayments = true;
                    Assert.Contains("(BoardingPassPage)", Do(host, "tap Visa", "tap btnContinue", "type \"First name\" Hana", "type \"Last name\" Mulugeta", "type \"Card number\" 4111111111111111",
                        "type entryMonth 12", "type entryYear 2030", "type CVV 123", "type entCountry ET", "type etyCountryCode 251", "tap Pay"));
                    Assert.Equal((25.0, true), Backend.CheckInArea.Extras[b.Pnr].Select(e => (e.Amount, e.Paid)).Single());
                }
                finally
                {
                    Backend.PaymentsStore.AcceptPayments = false;
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_booking_confirmations_extra_services_list_the_extras()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(22);
                try
                {
                    // A new booking held to pay later: its confirmation offers extra services (MT Initialize/InitializeSeats).
                    HoldNewBooking(host, day, "Abel", "Tesfaye", "abel@example.com");

                    var extras = Do(host, "tap Extra services");
                    Assert.Contains("(AncillaryListPage)", extras);
                    Assert.Contains("Extra bag", extras);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }
    }
}
