using System;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using DallaVex.Shared;
using Xamarin.Forms;
using Xunit;
using static DallaVex.Tests.ManageTripTests;

namespace DallaVex.Tests
{
    /// <summary>
    /// Check-in from the started app (AndroidHost) against the backend stand-in in-process: find
    /// the booking (booking reference, frequent flyer number, my flights), the passenger's travel
    /// document, seats and paid extras, the boarding pass and what it offers (e-mail, wallet, my
    /// boarding passes), the transit hotel voucher, and the app's messages on wrong input.
    /// </summary>
    public class CheckInTests
    {
        /// <summary>The started app with the phone's analytics provider, as the start registers it (other tests put theirs in its place).</summary>
        internal static StartedApp Started()
        {
            var app = new StartedApp();
            DependencyService.Register<IAnalytics, DallaVex.Droid.Providers.AnalyticsAndroid>();
            return app;
        }

        /// <summary>A ticketed booking of one passenger (Hana) on a flight of its own tomorrow, ADD-NBO.</summary>
        internal static Backend.Booking Booked(string lastName, int flight, string passport = "EP1234567")
        {
            var day = DateTime.Today.AddDays(1).AddHours(9);
            // Check-in takes a booking reference of letters only (the app's rule).
            var booking = new Backend.Booking { Pnr = Backend.Store.NewPnr(), Status = "CONFIRMED", Ticketed = true, Fare = 300, Tax = 45, Email = "hana@example.com" };
            booking.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "NBO", FlightNumber = flight, Departure = day, Arrival = day.AddHours(2) });
            booking.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-1", Title = "Ms", FirstName = "Hana", LastName = lastName, TicketNumber = "0712345678901", DocumentNumber = passport, Nationality = "ET", Email = "hana@example.com" });
            Backend.Store.Bookings[booking.Pnr] = booking;
            return booking;
        }

        /// <summary>
        /// Home's Check in button (a check-in page of its own, on this test's backend; the Check in
        /// tab keeps the page it made first), any flight: booking reference and last name, the
        /// passenger, the hazardous materials notice.
        /// </summary>
        internal static string ToHazardousMaterials(AndroidHost.Host host, Backend.Booking b) =>
            Do(host, "tap checkInButton", "tap Any flight", "tap btnTogglePNR", "type entryRefNumber " + b.Pnr.ToLower(), "type entyLastName " + b.Passengers[0].LastName,
                // the Check in tab and the page's button share their text: the button is the second
                "tap Check in [2]", "pick PassengerListView " + b.Passengers[0].LastName.ToUpper() + "/HANA", "tap btnContinue", "tap btnNotCarrying");

        /// <summary>Opens the menu and its Check in group (which stays open once opened).</summary>
        static void MenuCheckIn(AndroidHost.Host host)
        {
            if (!Do(host, "tap Menu").Contains("Feel addis"))
                Do(host, "tap arrow");
        }

        [Fact]
        public void From_the_start_the_Check_in_tab_finds_a_seeded_booking_and_issues_its_boarding_pass()
        {
            using (var app = Started())
            {
                var boardingPass = Do(app.Host, "tap Check in", "tap Any flight", "tap btnTogglePNR", "type entryRefNumber GIRMAH", "type entyLastName Girma", "tap Check in [2]",
                    "pick PassengerListView GIRMA/HANA", "tap btnContinue", "tap btnNotCarrying", "tap Skip seat selection", "tap btnCheckIn");

                Assert.Contains("(BoardingPassPage)", boardingPass);
                Assert.Contains("M1Girma/Hana EGIRMAH ADDNBO", boardingPass);
                Assert.Contains(0, Backend.Store.Bookings["GIRMAH"].Passengers[0].CheckedIn);
                BackHome(app.Host);
            }
        }

        [Fact]
        public void From_the_start_an_extra_bag_and_a_seat_are_chosen_and_paid_before_the_boarding_pass()
        {
            using (var app = Started())
            {
                var b = Booked("Tadesse", 411);
                var host = app.Host;
                ToHazardousMaterials(host, b);
                // Extra services: one extra bag for the passenger, booked to be paid (CK Ancillary/Offer, Ancillary/Book).
                Assert.Contains("Ancillary added successfully", Do(host, "tap Seats and extras", "tap Extra services", "pick Extra bag 23kg", "tap Extra bag 23kg", "tap stepper", "tap Continue"));
                // Seats: the seat map of the flight, a free seat (CK Seat/Map, Seat/Select).
                Assert.Contains("<alert> Free seat / Seat Number : 14C", Do(host, "tap Continue", "tap Seats", "pick Tadesse/Hana", "tap 14C"));
                Assert.Contains("Tadesse/Hana | 14C", Do(host, "alert Select"));
                // Check-in asks for the extras' payment (CK Payment/Option): the card is declined, then taken.
                Assert.Contains("90", Do(host, "tap Continue", "tap btnCheckIn"));
                var declined = Do(host, "tap Visa", "tap btnContinue", "type \"First name\" Hana", "type \"Last name\" Tadesse", "type \"Card number\" 4111111111111111",
                    "type entryMonth 12", "type entryYear 2030", "type CVV 123", "type entCountry ET", "type etyCountryCode 251", "tap Pay");
                Assert.Contains("The payment was declined.", declined);
                Assert.Equal(1, Backend.CheckInArea.Extras[b.Pnr].Count(e => !e.Paid));
                try
                {
                    Backend.PaymentsStore.AcceptPayments = true;
                    var boardingPass = Do(host, "alert OK", "tap Pay");
                    Assert.Contains("(BoardingPassPage)", boardingPass);
                    Assert.Contains("| 14C | M1Tadesse/Hana E" + b.Pnr, boardingPass);
                }
                finally
                {
                    Backend.PaymentsStore.AcceptPayments = false;
                }
                Assert.True(Backend.CheckInArea.Extras[b.Pnr].Single().Paid);
                Assert.Equal("14C", b.Passengers[0].Seats[0]);
                BackHome(host);
            }
        }

        [Fact]
        public void From_the_start_Any_flight_takes_the_last_name_without_a_toggle_and_finds_the_booking()
        {
            using (var app = Started())
            {
                var b = Booked("Tessema", 418);
                var host = app.Host;
                // Booking reference is the form's first mode: its last name is there before either toggle is tapped.
                var passengers = Do(host, "tap checkInButton", "tap Any flight", "type entryRefNumber " + b.Pnr, "type entyLastName Tessema", "tap Check in [2]");
                Assert.Contains("(CheckInPassengerListPage)", passengers);
                Assert.Contains("TESSEMA/HANA", passengers);
                BackHome(host);
            }
        }

        [Fact]
        public void From_the_start_a_two_flight_bookings_extra_bag_is_offered_once_on_each_flight()
        {
            using (var app = Started())
            {
                var b = Booked("Abera", 419);
                var back = b.Segments[0].Departure.AddHours(6);
                b.Segments.Add(new Backend.BookedSegment { Origin = "NBO", Destination = "ADD", FlightNumber = 420, Departure = back, Arrival = back.AddHours(2) });
                var host = app.Host;
                ToHazardousMaterials(host, b);
                var bag = Do(host, "tap Seats and extras", "tap Extra services", "pick Extra bag 23kg", "tap Extra bag 23kg").Replace("\r", "");
                // One stepper per flight, each under its own route (CK Ancillary/Offer: one SEGMENT portion per flight).
                Assert.Equal(2, bag.Split('\n').Count(l => l.Trim().StartsWith("stepper:")));
                Assert.Contains("Bole International > Jomo Kenyatta International\n", bag);
                Assert.Contains("Jomo Kenyatta International > Bole International\n", bag);
                Assert.DoesNotContain(bag.Split('\n'), l => l.Trim() == ">");
                BackHome(host);
            }
        }

        [Fact]
        public void From_the_start_a_passenger_without_a_travel_document_enters_one_and_is_checked_in()
        {
            using (var app = Started())
            {
                var b = Booked("Kebede", 412, passport: null);
                var host = app.Host;
                ToHazardousMaterials(host, b);
                Assert.Contains("Incomplete input please enter all passenger information", Do(host, "tap Skip seat selection", "tap btnCheckIn"));
                Assert.Empty(b.Passengers[0].CheckedIn);

                // The passenger's form (CK Update/DocumentV2 with the document).
                Assert.Contains("(EditPassengerDetailsPage)", Do(host, "pick Kebede"));
                Assert.Contains("Completed profile", Do(host, "tap Male", "type \"Date of birth\" 1990-05-01", "type Nationality ET", "type \"Document type\" P",
                    "type \"Document number\" EP7654321", "type \"Issuing country\" ET", "type \"Expiry date\" " + DateTime.Today.AddYears(5).ToString("yyyy-MM-dd"), "tap Submit"));
                Assert.Contains("(BoardingPassPage)", Do(host, "tap btnCheckIn"));
                Assert.Equal("EP7654321", b.Passengers[0].DocumentNumber);
                Assert.Contains(0, b.Passengers[0].CheckedIn);
                BackHome(host);
            }
        }

        [Fact]
        public void From_the_start_the_boarding_pass_is_emailed_added_to_the_wallet_and_kept_in_my_boarding_passes()
        {
            using (var app = Started())
            {
                var b = Booked("Haile", 413);
                var host = app.Host;
                ToHazardousMaterials(host, b);
                Do(host, "tap Skip seat selection", "tap btnCheckIn");
                // E-mail (CK BoardingPass/CheckEmail, EmailBoardingPass) to the booking's address.
                Assert.Contains("The boarding passes are sent to all the e-mail addresses found in the booking.", Do(host, "tap Email boarding pass"));
                // Wallet (CK BoardingPass/Card): the phone opens the pass's link, which gives the pass.
                var opened = Do(host, "tap Add to wallet", "pick Haile/Hana");
                var link = opened.Split('\n').Select(l => System.Text.RegularExpressions.Regex.Match(l, @"dat=(\S+\.pkpass)")).First(m => m.Success).Groups[1].Value;
                using (var http = new HttpClient())
                using (var zip = new ZipArchive(http.GetStreamAsync(link).Result))
                using (var reader = new System.IO.StreamReader(zip.GetEntry("pass.json").Open()))
                    Assert.Contains("M1Haile/Hana E" + b.Pnr, reader.ReadToEnd());
                // My boarding passes, from the menu, keeps it.
                Do(host, "tap Cancel", "tap Close", "alert Yes");
                MenuCheckIn(host);
                var list = Do(host, "tap Boarding pass");
                Assert.Contains("(MyBoardingPassListPage)", list);
                Assert.Contains("Haile/Hana | " + b.Pnr + " | ADD | NBO", list);
                BackHome(host);
            }
        }

        [Fact]
        public void From_the_start_check_in_finds_the_booking_by_frequent_flyer_number_and_in_my_flights_and_opens_group_check_in_on_the_web()
        {
            using (var app = Started())
            {
                var host = app.Host;
                var b = Booked("Alemu", 414);
                b.Passengers[0].FrequentFlyer = "ET" + b.Pnr;
                // Frequent flyer: the program from its list, the number and the last name (CK PNR/LookupV2).
                Do(host, "tap checkInButton", "tap Frequent flyer", "tap etyFrequentFlyerProgram", "pick DrareviaMile");
                var passengers = Do(host, "tap Frequent flyer", "type etyFrequentFlyerNo ET" + b.Pnr, "type etyLastName Alemu", "tap Check in [2]");
                Assert.Contains("(CheckInPassengerListPage)", passengers);
                Assert.Contains("ALEMU/HANA", passengers);
                BackHome(host);

                // My flights: a trip added in My trips is there to check in.
                var other = Booked("Worku", 415);
                Do(host, "tap My trips", "tap Add trip", "type \"Booking reference\" " + other.Pnr, "type \"Last name\" Worku", "tap Continue");
                BackHome(host);
                Assert.Contains(other.Pnr + " | WORKU/HANA | ADD | NBO", Do(host, "tap checkInButton", "tap My flights"));
                passengers = Do(host, "pick MyReservationListView " + other.Pnr);
                Assert.Contains("(CheckInPassengerListPage)", passengers);
                Assert.Contains("WORKU/HANA", passengers);
                BackHome(host);

                // A group (ten passengers or more) checks in on the airline's web page, which the app opens.
                var group = Booked("Girma", 417);
                for (int i = 2; i <= 10; i++)
                    group.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-" + i, Title = "Mr", FirstName = "Pax" + i, LastName = "Girma", TicketNumber = "07100000000" + i, DocumentNumber = "EP000000" + i });
                Assert.Contains("<alert> Information / Group bookings check in on our website. Do you want to open it?",
                    Do(host, "tap checkInButton", "tap Any flight", "tap btnTogglePNR", "type entryRefNumber " + group.Pnr, "type entyLastName Girma", "tap Check in [2]"));
                var web = Do(host, "alert Yes");
                Assert.Contains("(GroupCheckinWebViewPage)", web);
                Assert.Contains("/groupcheckin/" + group.Pnr, web);
                BackHome(host);
            }
        }

        [Fact]
        public void From_the_start_my_flights_lists_the_trips_added_in_my_trips_by_their_departure_day()
        {
            using (var app = Started())
            {
                var host = app.Host;
                // A Wednesday and the Friday after it, the Friday's trip added first: by the day's text ("Fri, ..." before "Wed, ...") it would come first.
                var wednesday = DateTime.Today.AddDays(2);
                while (wednesday.DayOfWeek != DayOfWeek.Wednesday)
                    wednesday = wednesday.AddDays(1);
                var friday = Booked("Gebre", 421);
                var sooner = Booked("Gebre", 422);
                friday.Segments[0].Departure = wednesday.AddDays(2).AddHours(9);
                friday.Segments[0].Arrival = friday.Segments[0].Departure.AddHours(2);
                sooner.Segments[0].Departure = wednesday.AddHours(9);
                sooner.Segments[0].Arrival = sooner.Segments[0].Departure.AddHours(2);
                foreach (var trip in new[] { friday, sooner })
                {
                    Do(host, "tap My trips", "tap Add trip", "type \"Booking reference\" " + trip.Pnr, "type \"Last name\" Gebre", "tap Continue");
                    BackHome(host);
                }
                var flights = Do(host, "tap checkInButton", "tap My flights");
                Assert.Contains(friday.Pnr + " | GEBRE/HANA", flights);
                Assert.Contains(sooner.Pnr + " | GEBRE/HANA", flights);
                Assert.True(flights.IndexOf(sooner.Pnr + " | GEBRE/HANA") < flights.IndexOf(friday.Pnr + " | GEBRE/HANA"), flights);
                BackHome(host);
            }
        }

        [Fact]
        public void From_the_start_empty_malformed_or_unknown_details_show_the_apps_messages()
        {
            using (var app = Started())
            {
                var host = app.Host;
                var empty = Do(host, "tap checkInButton", "tap Any flight", "tap btnTogglePNR", "tap Check in [2]");
                Assert.Contains(DallaVex.Shared.Resources.BookingReferenceIsRequired, empty);
                Assert.Contains(DallaVex.Shared.Resources.LastNameIsRequired, empty);
                Assert.Contains(DallaVex.Shared.Resources.StringLengthMustBe6, Do(host, "type entryRefNumber AB12", "tap Check in [2]"));
                Assert.Contains(DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain, Do(host, "type entryRefNumber ZZZZZZ", "type entyLastName Nobody", "tap Check in [2]"));
                Assert.Contains("(CheckInAnyFlightPage)", host.Screen.Render());

                var frequentFlyer = Do(host, "tap Frequent flyer", "tap Check in [2]");
                Assert.Contains(DallaVex.Shared.Resources.FrequentFlyerNoIsRequired, frequentFlyer);
                Assert.Contains(DallaVex.Shared.Resources.LastNameIsRequired, frequentFlyer);
                BackHome(host);
            }
        }

        [Fact]
        public void A_passenger_asked_for_a_weight_category_gets_it_from_the_gender_tapped()
        {
            // The passenger form as the passenger list opens it for an adult whose weight category is missing.
            var form = new DallaVex.CheckInUpgrade.EditPassengerDetailsViewModel
            {
                CurrentPassenger = new DallaVex.CheckInUpgrade.PassengerDetailsModel { PassengerType = $"{DallaVex.Shared.Resources.PassengerType} ADULT" },
                IsWeightCategoryRequired = true,
            };
            form.FemaleToggleButtonClickedCommand.Execute(null);
            Assert.Equal(DallaVex.CheckInUpgrade.WeightCategory.ADULT_FEMALE, form.WeightCategory);
        }

        [Fact]
        public void From_the_start_a_checked_in_transit_passenger_gets_the_hotel_voucher()
        {
            using (var app = Started())
            {
                var host = app.Host;
                // Nairobi - Addis Ababa, 12 hours there, then London; checked in.
                var day = DateTime.Today.AddDays(1);
                var b = Booked("Ayele", 416);
                b.Segments[0] = new Backend.BookedSegment { Origin = "NBO", Destination = "ADD", FlightNumber = 416, Departure = day.AddHours(6), Arrival = day.AddHours(8) };
                b.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "LHR", FlightNumber = 700, Departure = day.AddHours(20), Arrival = day.AddHours(28) });
                b.Passengers[0].CheckedIn.UnionWith(new[] { 0, 1 });

                // Menu, Check in, Feel addis: add the trip (hotel and eVisa eligibility), the passengers.
                MenuCheckIn(host);
                // A wrong last name finds no reservation.
                Assert.Contains("<alert> Hotel voucher / We could not find a reservation with this booking reference and last name.",
                    Do(host, "tap Feel addis", "tap Add trip", "type entryRefNumber " + b.Pnr, "type \"Last name\" Ayelew", "tap Add trip [2]"));
                var eligible = Do(host, "alert OK", "type \"Last name\" Ayele", "tap Add trip [2]");
                Assert.Contains("(HotelEligibilePassengerListPage)", eligible);
                Assert.Contains("Ms Ayele/Hana", eligible);
                Assert.Contains(DallaVex.Shared.Resources.EmailAddressIsRequired, Do(host, "tap Get hotel voucher"));
                var voucher = Do(host, "type Email hana@example.com", "tap Get hotel voucher");
                Assert.Contains("(TrasitVisaAndHotel)", voucher);
                Assert.Contains("Ayele/Hana  | Transit Hotel Bole", voucher);
                Assert.Contains("| 12h", voucher);
                Assert.Contains("| EV" + b.Pnr + "1", voucher);
                BackHome(host);
            }
        }
    }
}
