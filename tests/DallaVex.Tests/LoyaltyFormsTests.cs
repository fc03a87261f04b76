/*
 * Drives the started app's loyalty, voice search and form screens with text commands ("tap",
 * "type", "alert", "pick", "say", "file", "back") through Do, then asserts on the rendered screen
 * text or on what Backend recorded. Tests that need a member session call LogIn first and SignOut
 * in their finally block, so a failing assertion still leaves the app logged out and back on Home
 * for the next test. Bookings are seeded straight into Backend.Store.Bookings under a fresh
 * reference from NewPnr before the screens look them up. Several tests reach only an empty or bad
 * field and check that its resource message is shown.
 */
using System;
using System.IO;
using System.Linq;
using DallaVex.Booking;
using DallaVex.Shared;
using Xunit;
using static DallaVex.Tests.ManageTripTests;

namespace DallaVex.Tests
{
    /// <summary>
    /// From the started app: the award request for a beneficiary, the retro claim on a partner
    /// flight, the digital card's buttons, voice search on the Book tab, and the messages of empty
    /// forms (loyalty, the refund contact, the check-in card payment).
    /// </summary>
    public class LoyaltyFormsTests
    {
        /// <summary>
        /// Membership number that LogIn types as the user name; the award test also matches the
        /// recorded request's FFPNumber against it.
        /// </summary>
        const string Member = "ET100000001";

        /// <summary>
        /// Opens the menu and its login entry, then fills both fields; the returned screen is the
        /// one after btnLogin, and no caller here uses it.
        /// </summary>
        static string LogIn(AndroidHost.Host host)
        {
            Do(host, "tap Menu", "tap selroRiaLabel");
            return Do(host, "type entyUserName " + Member, "type entyPassword Pass1234", "tap btnLogin");
        }

        static void SignOut(AndroidHost.Host host)
        {
            // Clears the stored user and reports a logout to the page service inside the host's
            // loop, then waits for it, so the logged-out state is in place before BackHome
            // navigates.
            host.Loop.InvokeAsync(() => { new Account().ClearUserInformation(); PageService.GetPageServiceInstance.OnLogInAndLogout(false); return true; }).Wait();
            BackHome(host);
        }

        [Fact]
        public void From_the_start_an_award_request_for_a_beneficiary_is_filled_section_by_section_and_sent()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                // The "N" format gives 32 hex digits with no hyphens, so each run gets its own
                // file name in the temp folder.
                var passport = Path.Combine(Path.GetTempPath(), "passport-" + Guid.NewGuid().ToString("N") + ".pdf");
                // Writes only a PDF header line; the file has to exist for the picker to return
                // it.
                File.WriteAllText(passport, "%PDF-1.4");
                try
                {
                    LogIn(host);
                    // The departure is answered through the date alert as yyyy-MM-dd, 20 days
                    // ahead, so it always lies in the future.
                    var screen = Do(host, "tap btnAward", "tap For a beneficiary", "tap Where from", "tap Bole International", "tap Where to", "tap Jomo Kenyatta International",
                        "tap Depart date", "alert " + DateTime.Today.AddDays(20).ToString("yyyy-MM-dd"), "type \"Flight number\" ET306", "tap Next");
                    // The Relationship entry shows that Next has moved on to the beneficiary
                    // section.
                    Assert.Contains("entry #xRelationship [Relationship]", screen);
                    screen = Do(host, "tap xTitle", "tap Mr", "tap xRelationship", "alert Parent", "type Email sara@example.com", "tap xCountryCode", "tap Ethiopia",
                        "type \"Phone number\" 911223344", "tap xAirportOffice", "tap Addis Ababa office", "tap Choose file", "alert PDF");
                    // Choosing PDF in the alert opens the file picker, and the "file" command then
                    // answers it with the temp path.
                    Assert.Contains("<file picker>", screen);
                    Assert.Contains(Path.GetFileName(passport), Do(host, "file " + passport));

                    screen = Do(host, "tap Next", "tap I agree to the terms and conditions", "tap I agree to condition one", "tap I agree to condition two", "tap I agree to condition three", "tap Submit");
                    Assert.Contains("<alert> " + Resources.Success + " / Your award request for ADD-NBO has been sent to Addis Ababa office.", screen);
                    // SelectToken reads the nested PassengerDetial fields of the recorded JSON;
                    // the bool? cast gives null when IsPDF is absent, so that case fails the match
                    // without throwing.
                    Assert.Contains(Backend.LoyaltyArea.AwardRequests, r => (string)r["FFPNumber"] == Member && (string)r.SelectToken("PassengerDetial.Relationship") == "Parent" && (bool?)r.SelectToken("PassengerDetial.IsPDF") == true);
                    Do(host, "alert OK");
                }
                finally
                {
                    // Runs even when an assertion fails: the temp file is removed and the member
                    // is signed out.
                    File.Delete(passport);
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_another_leg_of_a_multi_city_award_request_takes_its_flight_number_and_date_and_is_listed()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                // Chosen 25 days ahead, inside the one year the leg's picker offers.
                var day = DateTime.Today.AddDays(25);
                try
                {
                    LogIn(host);
                    var screen = Do(host, "tap btnAward", "tap Multi-city", "tap Add another flight", "tap Departure airport", "tap Jomo Kenyatta International", "tap Arrival airport", "tap Bole International");
                    // The added leg's empty flight number entry shows that both airports were
                    // taken.
                    Assert.Contains("entry [Flight number]", screen);
                    Do(host, "type \"Flight number\" ET307", "tap departureDateLabel");
                    // The leg's picker offers up to a year ahead, as its iOS calendar does.
                    Assert.Equal(DateTime.Today.AddYears(1), LoyaltyTests.LatestDateOffered());
                    // Answering the date alert closes the leg's editor and lists the leg on the
                    // request page.
                    screen = Do(host, "alert " + day.ToString("yyyy-MM-dd"));
                    Assert.Contains("(RequestAwardForSelf)", screen);
                    // The listed leg has origin, destination and the date in the ddd, dd MMM yyyy
                    // format of the app's culture, the same format the test builds.
                    Assert.Contains("- Nairobi (NBO) | Addis Ababa (ADD) | " + day.ToString("ddd, dd MMM yyyy", Resources.Culture), screen);
                }
                finally
                {
                    // Deletes every recent searched flight so later tests start without them; a
                    // null result becomes an empty list, and each Delete is waited on.
                    IRecentSearchedFlight recent = new RecentSearchedFlight();
                    foreach (var old in recent.GetRecentFlightAsync().Result ?? new System.Collections.Generic.List<RecentSearchedFlight>())
                        recent.Delete(old.Id).Wait();
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_an_empty_partner_retro_claim_shows_its_messages_then_the_claim_is_registered()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    LogIn(host);
                    // Submitting the untouched partner form shows at least the airline and surname
                    // messages.
                    var screen = Do(host, "tap AndroidBtnRetroClaim", "tap Partner flights", "tap Submit claim");
                    Assert.Contains(Resources.PartnerAirlineIsRequired, screen);
                    Assert.Contains(Resources.SurNameIsRequired, screen);

                    // Fills every field except the flight date, so the next Submit fails only on
                    // that date.
                    Do(host, "tap etyPartnerAirlines", "tap Lufthansa", "type \"Flight number\" 590", "tap From", "tap Bole International", "tap To", "tap Frankfurt am Main",
                        "tap cabin", "alert Economy", "tap bookingclass", "alert Y",
                        "type \"Ticket number\" 0712000000001", "type \"Booking reference\" LHREF1", "type \"Seat number\" 21A", "type \"Surname on the ticket\" Kebede", "type \"Name on the ticket\" Abebe");
                    // No flight date picked: the claim is not sent.
                    screen = Do(host, "tap Submit claim");
                    // The missing date comes as a toast, and the registration text must not appear
                    // alongside it.
                    Assert.Contains("<toast> " + Resources.DateIsRequired, screen);
                    Assert.DoesNotContain("Your claim has been registered.", screen);
                    // A date 10 days back, since the claim is for a flight already flown.
                    Do(host, "tap etyFlightDate", "alert " + DateTime.Today.AddDays(-10).ToString("yyyy-MM-dd"), "tap Submit claim");
                    Assert.Contains("Your claim has been registered.", Shown(host, "Your claim has been registered."));
                }
                finally
                {
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_digital_cards_buttons_save_the_card_and_close_it()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    LogIn(host);
                    // Saving to the gallery answers with a toast; the Google Pay button is tried
                    // only after this.
                    Assert.Contains("<toast> " + Resources.SuccessfullySavedin, Do(host, "tap AndroidViewDigitalMembershipCard", "tap SaveToGalleryButton"));
                    // Once the card is saved, Google Pay opens its wallet pass.
                    Assert.Contains("<opened> " + Keys.MicroServiceUrl + "images/pass-", Do(host, "tap SaveToGPayButton"));
                    // Close first warns about the redirect; Yes then lands on Home.
                    Assert.Contains(Resources.YouWillBeRedirectedToHomePage, Do(host, "tap btnClose"));
                    Assert.Contains("(Home)", Do(host, "alert Yes"));
                }
                finally
                {
                    SignOut(host);
                }
            }
        }

        /// <summary>The screen once the voice search popup has closed itself (after 13 seconds, as on the phone).</summary>
        static string PopupClosed(AndroidHost.Host host)
        {
            // Polls every 100 ms up to 200 times, about 20 seconds, which covers the popup's
            // 13-second close; the last render is returned even if the popup is still open.
            var screen = host.Screen.Render();
            for (int i = 0; i < 200 && screen.Contains("(VoiceSearchPopUpPage)"); i++)
            {
                System.Threading.Thread.Sleep(100);
                screen = host.Screen.Render();
            }
            return screen;
        }

        [Fact]
        public void From_the_start_voice_search_fills_the_Book_tab_with_the_places_and_the_day_said()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // Voice search shows the microphone as listening before anything is said.
                    Assert.Contains("<microphone> listening", Do(host, "tap Book", "tap Voice search"));
                    // A sentence naming both places moves on to the availability search.
                    var screen = Do(host, "say I want to fly from Dubai to Johannesburg tomorrow");
                    Assert.Contains("(FlightAvailabilityPage)", screen);
                    PopupClosed(host);
                    // Going back shows the Book form as voice search filled it.
                    screen = Do(host, "back");
                    // DXB to JNB, tomorrow.
                    Assert.Contains("Dubai International    #lblFromAirportName", screen);
                    Assert.Contains("O. R. Tambo International    #lblToAirportName", screen);
                    Assert.Contains(DateTime.Today.AddDays(1).ToString("ddd, dd MMM yyyy", Resources.Culture) + "    #lblDepartureDate", screen);

                    // Speech capitalises the sentence's first word; the count said after a comma is its own phrase.
                    Do(host, "tap Voice search", "say From Frankfurt to Nairobi on 3 February, two adults");
                    PopupClosed(host);
                    screen = Do(host, "back");
                    Assert.Contains("Frankfurt am Main    #lblFromAirportName", screen);
                    Assert.Contains("Jomo Kenyatta International    #lblToAirportName", screen);
                    // "two adults" after the comma sets the adult count; children and infants stay
                    // at zero.
                    Assert.Contains("2 Adults, 0 Child, 0 Infant", screen);

                    // More infants said than allowed: the form takes the most it allows, three.
                    Do(host, "tap Voice search", "say From Frankfurt to Nairobi on 3 February, six adults, four infants");
                    PopupClosed(host);
                    // Four infants said and three kept: the form stops at its own maximum while
                    // the six adults pass unchanged.
                    Assert.Contains("6 Adults, 0 Child, 3 Infants", Do(host, "back"));

                    // No place said: the app's code leaves the form as Voice search cleared it.
                    Do(host, "tap Voice search", "say I want to fly tomorrow");
                    // With no place said, the popup closes on the Book form itself, showing the
                    // placeholder texts.
                    screen = PopupClosed(host);
                    Assert.Contains("(FlightBookingPage)", screen);
                    Assert.Contains(Resources.WhereFrom + "    #lblFromAirportName", screen);
                    Assert.Contains(Resources.WhereTo + "    #lblToAirportName", screen);
                }
                finally
                {
                    BackHome(host);
                    // Restores the passenger counts that the voice searches changed to six adults
                    // and three infants, so later booking tests do not inherit them.
                    BookingFlowTests.Passengers(host, 1, 0);
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_empty_loyalty_forms_show_the_view_models_messages()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // The login form is opened without logging in, because password reset is
                    // offered there.
                    Do(host, "tap Menu", "tap selroRiaLabel");
                    // Resetting by membership number with empty fields shows the first name and
                    // birth date messages.
                    var screen = Do(host, "tap btnResetPassword", "tap Membership number", "tap Submit");
                    Assert.Contains(Resources.FirstNameIsRequired, screen);
                    Assert.Contains(Resources.BirthDateIsRequired, screen);
                    BackHome(host);

                    LogIn(host);
                    // Change password with empty fields shows the required message.
                    Assert.Contains(Resources.PasswordIsRequired, Do(host, "tap btnChangePassword", "tap \"Change password\""));
                    // Back from the password page, the award form submitted empty shows the flight
                    // number message and the airport office text.
                    screen = Do(host, "back", "tap btnAward", "tap Submit");
                    Assert.Contains(Resources.FlightNumberIsRequired, screen);
                    Assert.Contains(Resources.AirportOffice, screen);
                }
                finally
                {
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_bad_field_shows_its_message_on_the_beneficiary_award_request_the_passenger_document_and_the_frequent_flyer_number()
        {
            // Started registers the phone's analytics provider; the booking has no passport, so
            // check-in asks for the document form.
            using (var app = CheckInTests.Started())
            {
                var host = app.Host;
                var b = CheckInTests.Booked("Desta", 418, passport: null);
                try
                {
                    // The beneficiary's e-mail is in the second section: Submit, on the third, shows it again with its message.
                    LogIn(host);
                    // "sara@example" has no dot after the @; Submit on the third section sends the
                    // form back to the second, where the Relationship entry and the e-mail message
                    // show.
                    var screen = Do(host, "tap btnAward", "tap For a beneficiary", "tap Next", "type Email sara@example", "tap Next", "tap Submit");
                    Assert.Contains("entry #xRelationship [Relationship]", screen);
                    Assert.Contains(Resources.PleaseProvideAValidEmailAddress, screen);
                    BackHome(host);

                    // Check-in: the frequent flyer number submitted empty, then a passport valid for three months.
                    Do(host, "tap checkInButton", "tap Any flight", "tap btnTogglePNR", "type entryRefNumber " + b.Pnr.ToLower(), "type entyLastName Desta", "tap Check in [2]");
                    // Submitting the frequent flyer form empty shows both the program message and
                    // the number message.
                    screen = Do(host, "tap Frequent flyer", "tap Submit");
                    Assert.Contains(Resources.FrequentFlyerProgramIsRequired, screen);
                    Assert.Contains(Resources.FrequentFlyerNumberIsRequired, screen);
                    // Check-in fails for the missing document, which opens the passenger's form
                    // when Desta is picked.
                    Do(host, "back", "pick PassengerListView DESTA/HANA", "tap btnContinue", "tap btnNotCarrying", "tap Skip seat selection", "tap btnCheckIn", "pick Desta");
                    screen = Do(host, "tap Male", "type \"Date of birth\" 1990-05-01", "type Nationality ET", "type \"Document type\" P", "type \"Document number\" EP7654321",
                        "type \"Issuing country\" ET", "type \"Expiry date\" " + DateTime.Today.AddMonths(3).ToString("yyyy-MM-dd"), "tap Submit");
                    // An expiry three months ahead is below the six months of validity asked for.
                    Assert.Contains(Resources.PasswordShouldHaveAtLeastSixMonthsOfValidity, screen);
                }
                finally
                {
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_an_empty_refund_contact_shows_the_title_and_country_code_messages()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var day = DateTime.Today.AddDays(20).AddHours(9);
                // A booking 20 days out with no ticket or document number, enough for the refund
                // flow to reach the contact form.
                var booking = new Backend.Booking { Pnr = Backend.Store.NewPnr(), Status = "CONFIRMED", Ticketed = true, Fare = 300, Tax = 45 };
                booking.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "NBO", FlightNumber = 306, Departure = day, Arrival = day.AddHours(2) });
                booking.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-1", Title = "Ms", FirstName = "Hana", LastName = "Alemu", Email = "hana@example.com" });
                Backend.Store.Bookings[booking.Pnr] = booking;
                try
                {
                    // Opens the seeded trip by reference and last name.
                    OpenTrip(host, booking.Pnr, "Alemu");
                    // Cancel flight, then on to the contact form, submitted with title and country
                    // code empty.
                    var screen = Do(host, "tap btnCancelFlight", "tap Next", "tap Continue", "tap Submit");
                    Assert.Contains("(PaxContact)", screen);
                    Assert.Contains(Resources.TitleIsRequired, screen);
                    Assert.Contains(Resources.CountryCodeIsRequired, screen);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_an_empty_check_in_card_payment_shows_the_view_models_messages()
        {
            using (var app = new StartedApp())
            {
                // Registers the phone's analytics provider, as CheckInTests.Started does.
                Xamarin.Forms.DependencyService.Register<IAnalytics, DallaVex.Droid.Providers.AnalyticsAndroid>();
                var host = app.Host;
                var day = DateTime.Today.AddDays(1).AddHours(9);
                var booking = new Backend.Booking { Pnr = Backend.Store.NewPnr(), Status = "CONFIRMED", Ticketed = true, Fare = 300, Tax = 45, Email = "hana@example.com" };
                booking.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "NBO", FlightNumber = 417, Departure = day, Arrival = day.AddHours(2) });
                booking.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-1", Title = "Ms", FirstName = "Hana", LastName = "Worku", TicketNumber = "0712345678901", DocumentNumber = "EP1234567", Nationality = "ET", Email = "hana@example.com" });
                Backend.Store.Bookings[booking.Pnr] = booking;
                try
                {
                    // Adds one paid extra bag, so check-in goes through card payment before the
                    // boarding pass.
                    Do(host, "tap checkInButton", "tap Any flight", "tap btnTogglePNR", "type entryRefNumber " + booking.Pnr.ToLower(), "type entyLastName Worku",
                        "tap Check in [2]", "pick PassengerListView WORKU/HANA", "tap btnContinue", "tap btnNotCarrying", "tap Seats and extras", "tap Extra services",
                        "pick Extra bag 23kg", "tap Extra bag 23kg", "tap stepper", "tap Continue", "tap Continue", "tap Continue to check-in", "tap btnCheckIn", "tap Visa", "tap btnContinue");
                    // Pay with the card form empty stays on the payment page and shows its
                    // required messages.
                    var screen = Do(host, "tap Pay");
                    Assert.Contains("(CheckInPaymentDetailPage)", screen);
                    Assert.Contains(Resources.FirstNameIsRequired, screen);
                    Assert.Contains(Resources.CountryIsRequired, screen);
                }
                finally
                {
                    BackHome(host);
                }
            }
        }
    }
}
