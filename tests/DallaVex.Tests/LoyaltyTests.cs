/*
 * Drives the started app through its loyalty screens by sending text commands (tap, type, pick,
 * alert, back, open) through Do and asserting on the screen text it returns, while seeding or
 * reading the in-memory Backend stores to set up and check results. Each UI test opens its own
 * StartedApp and, in finally, undoes what it changed, such as signing out, restoring the password
 * and consent, removing a seeded booking or going back Home, so the next test starts from Home
 * signed out. Menu and LogIn are the shared entry points: Menu opens the flyout and a section only
 * when they are closed, and LogIn reaches the login page through it. SignOut clears the account
 * directly on the app's loop instead of going through the confirmation dialog. The one UI-free
 * test checks the enrolment password attributes through BaseViewModel.ValidateProperty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;
using Xunit;
using static DallaVex.Tests.ManageTripTests;

namespace DallaVex.Tests
{
    /// <summary>
    /// Loyalty from the started app: log in (a wrong password first) and out, the member landing
    /// page's card, recent activity, retro claim, change password and communication preference,
    /// enrolment, forgotten membership number and PIN, the miles calculator and the lounge finder;
    /// then the enrolment password rule.
    /// </summary>
    public class LoyaltyTests
    {
        /// <summary>
        /// Member and Pin must match a member held in Backend.Store.Members; the password test
        /// changes that member's password and writes Pin back in its finally.
        /// </summary>
        const string Member = "ET100000001", Pin = "Pass1234";

        /// <summary>Taps a flyout entry, opening the flyout and the entry's section first when they are closed.</summary>
        static string Menu(AndroidHost.Host host, string item, string section = null)
        {
            // The flyout's marker appears in the render only while the flyout is open, so Menu is
            // tapped only when it is closed.
            if (!host.Screen.Render().Contains("-- flyout"))
                Do(host, "tap Menu");
            // The section is tapped only when the item is not yet on screen; for example,
            // Menu(host, "Miles calculator", "Services") taps Services first when the entry is
            // hidden.
            if (section != null && !host.Screen.Shows(item))
                Do(host, "tap " + section);
            // Returns the screen after the tap so callers can assert on the page it opened.
            return Do(host, "tap " + item);
        }

        static string LogIn(AndroidHost.Host host, string member = Member, string password = Pin)
        {
            // The first test shows that this flyout entry opens LoginPage when no one is signed
            // in.
            Menu(host, "selroRiaLabel");
            // Do runs its commands in order and returns the screen after the last one; the
            // defaults sign in as Member with Pin.
            return Do(host, "type entyUserName " + member, "type entyPassword " + password, "tap btnLogin");
        }

        /// <summary>Signs out as the landing page's Log out does, back on Home.</summary>
        static void SignOut(AndroidHost.Host host)
        {
            // Runs on host.Loop so the account and page-service calls happen on the app's own
            // loop, and Wait blocks until they are done before going Home.
            host.Loop.InvokeAsync(() => { new Account().ClearUserInformation(); PageService.GetPageServiceInstance.OnLogInAndLogout(false); return true; }).Wait();
            // Ends on Home, the page every test starts from.
            ManageTripTests.BackHome(host);
        }

        /// <summary>The latest day the open date picker offers.</summary>
        internal static DateTime LatestDateOffered() =>
            CalleTo._dateModelList.Single().CalendarRequestModels.SelectMany(m => m.Dates).Where(d => !d.isDisableDate).Max(d => d.dateTime).Date;

        /// <summary>
        /// Checks the empty-field and wrong-password paths before the successful login, then logs
        /// out through the landing page's dialog.
        /// </summary>
        [Fact]
        public void From_the_start_empty_fields_and_a_wrong_password_show_the_messages_then_the_member_logs_in_and_out()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Menu(host, "selroRiaLabel");
                    // With nothing typed, Login is refused with the membership-number message.
                    Assert.Contains(Resources.MembershipIdIsRequired, Do(host, "tap btnLogin"));
                    // A wrong password keeps LoginPage open and shows its message as a toast.
                    var screen = Do(host, "type entyUserName " + Member, "type entyPassword not-the-pin", "tap btnLogin");
                    Assert.Contains("(LoginPage)", screen);
                    Assert.Contains("<toast> Invalid membership number or password.", screen);

                    // Only the password is retyped; the membership number typed before stays in
                    // its field.
                    screen = Do(host, "type entyPassword " + Pin, "tap btnLogin");
                    Assert.Contains("(LoginLandingPage)", screen);
                    Assert.Contains("Membership number: " + Member, screen);
                    Assert.Contains("Award miles: 12000", screen);
                    Assert.Contains("- 12000 miles expiring", screen);

                    // Log out first asks for confirmation, and nothing is cleared until Yes.
                    Assert.Contains(Resources.AreYouSureYouWantToLogout, Do(host, "tap LogOut"));
                    Assert.Contains("(Home)", Do(host, "alert Yes"));
                    // After Yes the stored FlyerID is empty, so the login entry opens LoginPage
                    // again and not the landing page.
                    Assert.True(string.IsNullOrEmpty(Settings.Current.FlyerID));
                    Assert.Contains("(LoginPage)", Menu(host, "selroRiaLabel"));
                }
                finally
                {
                    // Runs even when an assertion failed, so a failed test does not leave the next
                    // one signed in.
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_landing_page_shows_the_card_and_recent_activity_and_takes_a_retro_claim()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                // A trip the member flew ten days ago, under the membership number.
                var day = DateTime.Today.AddDays(-10).AddHours(9);
                // A fresh PNR from the store keeps it apart from the seeded bookings, and
                // confirmed and ticketed make it a trip that has been flown.
                var flown = new Backend.Booking { Pnr = Backend.Store.NewPnr(), Status = "CONFIRMED", Ticketed = true };
                flown.Segments.Add(new Backend.BookedSegment { Origin = "ADD", Destination = "NBO", FlightNumber = 306, Departure = day, Arrival = day.AddHours(2) });
                // FrequentFlyer ties the passenger to Member, and the ticket number is the one the
                // claim below succeeds with.
                flown.Passengers.Add(new Backend.BookedPassenger { Id = "ADT-1", FirstName = "Abebe", LastName = "Kebede", FrequentFlyer = Member, TicketNumber = "0719876543210" });
                try
                {
                    // Added inside try so the finally removes it even if login fails.
                    Backend.Store.Bookings[flown.Pnr] = flown;
                    LogIn(host);

                    Assert.Contains("(ViewDigitalMembershipCardPage)", Do(host, "tap AndroidViewDigitalMembershipCard"));
                    // Reads the card image's source on the app loop; a source that is not a
                    // UriImageSource gives null, and the EndsWith check then fails.
                    var card = host.Loop.InvokeAsync(() => (Shell.Current.CurrentPage.FindByName<Image>("ImageLoding").Source as UriImageSource)?.Uri.ToString()).Result;
                    Assert.EndsWith("/images/card-" + Member + ".png", card);
                    Do(host, "back");

                    var screen = Do(host, "tap AndroidBtnRecentActivity");
                    Assert.Contains("(RecentActivityPage)", screen);
                    // The activity row names the route as Origin-Destination, here ADD-NBO.
                    Assert.Contains(flown.Segments[0].Origin + "-" + flown.Segments[0].Destination, screen);
                    Do(host, "back");

                    // Submitting with no ticket number gives the required message before anything
                    // is looked up.
                    Assert.Contains(Resources.TicketNumberIsRequired, Do(host, "tap AndroidBtnRetroClaim", "tap Submit claim"));
                    // A ticket still to fly is not claimed; the flown one is.
                    Assert.Contains("No flown ticket 0712345678901 found for Abebe Kebede.", Do(host, "type TicketNo 0712345678901", "tap Submit claim"));
                    // The seeded ticket is found flown for this member, so the claim is
                    // registered.
                    Assert.Contains("Your claim has been registered.", Do(host, "type TicketNo 0719876543210", "tap Submit claim"));
                }
                finally
                {
                    // TryRemove discards the removed booking; only its absence matters for later
                    // tests.
                    Backend.Store.Bookings.TryRemove(flown.Pnr, out _);
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_member_changes_the_password_and_the_communication_preference()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    LogIn(host);
                    Do(host, "tap btnChangePassword");
                    // Field names that contain spaces are quoted so that each one is read as a
                    // single name; a wrong old password brings a toast and leaves the stored
                    // password unchanged.
                    var screen = Do(host, "type \"Old password\" wrong-one", "type \"New password\" Newpass99", "type \"Confirm password\" Newpass99", "tap \"Change password\"");
                    Assert.Contains("<toast> Please provide your correct old password", screen);

                    // Only the old password is retyped; the new and confirmed ones stay in their
                    // fields.
                    screen = Do(host, "type \"Old password\" " + Pin, "tap \"Change password\"");
                    Assert.Contains("Password changed.", screen);
                    Assert.Contains("(LoginLandingPage)", Do(host, "alert OK"));
                    // The backend now holds the new password, so the finally must restore Pin for
                    // the other tests' LogIn.
                    Assert.Equal("Newpass99", Backend.Store.Members[Member].Password);

                    screen = Do(host, "tap AndroidBtnCommunicationPreference", "tap IsConsent_SMS", "tap Subscribe");
                    Assert.Contains(Resources.YourSubscriptionHasBeenConfirmed, screen);
                    // The consent is also kept locally in Settings, and the finally resets it.
                    Assert.True(Settings.Current.Consent_SMS);

                    // A notification's message fetched and kept by the inbox leaves the choice saved.
                    ManageTripTests.BackHome(host);
                    // The push carries an Id of 78, which the inbox uses when it fetches the
                    // message.
                    host.Push("Flight information updated", "ET500", new System.Collections.Generic.Dictionary<string, string> { ["Id"] = "78" });
                    Do(host, "tap Notifications", "pick PushNotificationsList ET500", "alert OK");
                    ManageTripTests.BackHome(host);
                    Menu(host, "selroRiaLabel");
                    // The switch still reads on after the notification flow, so fetching and
                    // keeping the message did not reset the saved choice.
                    Assert.Contains("switch #IsConsent_SMS: on", Do(host, "tap AndroidBtnCommunicationPreference"));
                }
                finally
                {
                    // Undoes the subscription on the backend and then the password and the local
                    // flag, all before signing out.
                    new CommunicationPreferenceCatch().DeleteConsentAcceptanceAsync(Member).Wait();
                    Backend.Store.Members[Member].Password = Pin;
                    Settings.Current.Consent_SMS = false;
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_enrolment_checks_the_form_and_the_new_member_logs_in()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Menu(host, "selroRiaLabel");
                    Do(host, "tap btnJoin");
                    // Submitting the empty form shows the day message, and the confirm-email field
                    // is still empty.
                    var form = Do(host, "tap Submit");
                    Assert.Contains(Resources.DayIsRequired, form);
                    Assert.Contains("entry #ConfirmContactEmail [Confirm email]: ", form);

                    // Fills in every field but the terms box, so the next Submit fails only on the
                    // terms.
                    Do(host, "pick TitlePicker Ms", "type FirstName Sara", "type LastName Tesfaye", "tap Female", "type Day 01", "pick MonthPicker May", "type Year 1990",
                        "pick NationalityPicker Ethiopian", "type ContactEmail sara.tesfaye@example.com", "type ConfirmContactEmail sara.tesfaye@example.com",
                        "pick CountryCodePicker Ethiopia", "type EnrollmentPhoneNumber 911000000", "type StreetAddress Bole road", "type PoBox 1000",
                        "pick CountryPicker Ethiopia", "pick StatePicker Addis Ababa", "pick CityPicker Addis Ababa", "type EnrollmentPassword abcd1234", "type ConfirmPassword abcd1234");
                    Assert.Contains(Resources.PleaseAgreeTheTermsAndConditions, Do(host, "tap Submit"));

                    var screen = Do(host, "tap TermsCheckBox", "tap Submit");
                    // Assert.Single fails if no member, or more than one, has this email, and
                    // returns the one found.
                    var enrolled = Assert.Single(Backend.Store.Members.Values, m => m.Email == "sara.tesfaye@example.com");
                    Assert.Contains(enrolled.Number, screen);
                    // The tuple compares surname, city and password in one assertion.
                    Assert.Equal(("Tesfaye", "Addis Ababa", "abcd1234"), (enrolled.LastName, enrolled.City, enrolled.Password));
                    Do(host, "alert OK");
                    ManageTripTests.BackHome(host);

                    // Signs in with the number the enrolment issued and the password chosen on the
                    // form.
                    screen = LogIn(host, enrolled.Number, "abcd1234");
                    Assert.Contains("(LoginLandingPage)", screen);
                    Assert.Contains("Membership number: " + enrolled.Number, screen);
                }
                finally
                {
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_forgotten_PIN_and_membership_number_are_sent_to_the_member()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Menu(host, "selroRiaLabel");
                    Do(host, "tap btnResetPassword");
                    // An empty form is refused with the membership-number message.
                    Assert.Contains(Resources.MembershipIdIsRequired, Do(host, "tap Submit"));
                    // The number and email must belong to the same member; a different email is
                    // refused.
                    Assert.Contains("This e-mail is not the membership's.", Do(host, "type SelroriaNumber " + Member, "type EmailOnPassword someone@example.com", "tap Submit"));
                    // With the member's own email, the message names the address the new password
                    // went to.
                    Assert.Contains("A new password has been sent to abebe.kebede@example.com", Do(host, "type EmailOnPassword abebe.kebede@example.com", "tap Submit"));

                    // Switches to the membership-number form; the name, birth date and email must
                    // match the member.
                    var screen = Do(host, "tap Membership number", "type FirstName Abebe", "type SurName Kebede", "type Day 01", "pick Month January", "type Year 1980",
                        "type EmailOnMembership abebe.kebede@example.com", "tap Submit");
                    Assert.Contains("Your membership ID is " + Member, screen);
                    // The number found goes back into the login page's membership number field.
                    Assert.Contains("entry #entyUserName [Membership number]: " + Member, Do(host, "alert OK"));
                }
                finally
                {
                    // Nothing here signs in, so going Home is enough to clean up.
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_miles_calculator_shows_the_miles_a_route_earns_and_costs()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // The calculator sits under the Services section of the flyout.
                    Menu(host, "Miles calculator", "Services");
                    Assert.Contains(Resources.DepartureAirportIsRequired, Do(host, "tap calculateButton"));

                    // The tier is chosen from an alert, here Gold, after both airports are picked.
                    Do(host, "tap From", "tap Bole International", "tap To", "tap Jomo Kenyatta International", "tap tierLevelLabel", "alert Gold");
                    var screen = Do(host, "tap calculateButton");
                    Assert.Contains("(EarnMilesViewPage)", screen);
                    // Each match's digits lose their commas before parsing, so "Award miles 1,250
                    // Miles" gives 1250.
                    var miles = System.Text.RegularExpressions.Regex.Matches(screen, @"Award miles ([\d,]+) Miles").Select(m => int.Parse(m.Groups[1].Value.Replace(",", ""))).ToList();
                    Assert.Equal(2, miles.Count);
                    // Two figures are shown, and the second must be larger than the first, which
                    // must be positive.
                    Assert.True(miles[0] > 0 && miles[1] > miles[0]);

                    // Spend: the same route and tier, the miles each cabin costs.
                    screen = Do(host, "back", "tap spendMilesButton", "tap calculateButton");
                    Assert.Contains("(EarnMilesViewPage)", screen);
                    // Keys each cost by cabin, so "- Economy | 15000" gives Economy: 15000; a
                    // cabin listed twice would make ToDictionary throw.
                    var cost = System.Text.RegularExpressions.Regex.Matches(screen, @"- (Economy|Business) \| (\d+)").ToDictionary(m => m.Groups[1].Value, m => int.Parse(m.Groups[2].Value));
                    Assert.True(cost["Economy"] > 0 && cost["Business"] > cost["Economy"]);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_lounge_finder_lists_the_airports_lounges_and_opens_one()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // The flyout entry is matched by its text exactly as spelled here.
                    Menu(host, "Star Allince Lounge", "Services");
                    Assert.Contains(Resources.DepartureAirportIsRequired, Do(host, "tap SearchStarAllianceLoungeButton_StarAlliancePage"));

                    // The programme's Star Alliance tiers are offered for its airline only.
                    var screen = Do(host, "tap From", "tap Bole International", "tap FilterOptional_StarAlliancePage", "tap etyFrequentFlyerProgram", "tap Lufthansa - Miles & More", "tap FFPStatus_StarAlliancePage");
                    // The status sheet lists only the tiers of the programme picked, plus Cancel.
                    Assert.Contains("<action sheet> Minelor airlines  [Senator | Frequent Traveller | Cancel]", screen);
                    Assert.Contains("entry #etyFrequentFlyerProgram [Select loyalty program]: ", screen);
                    Assert.Contains("button #SearchStarAllianceLoungeButton_StarAlliancePage: Find lounges", screen);
                    // The status chosen in the alert is then shown on the status field.
                    Assert.Contains("Senator    #FFPStatus_StarAlliancePage", Do(host, "alert Senator"));
                    screen = Do(host, "tap SearchStarAllianceLoungeButton_StarAlliancePage");
                    Assert.Contains("(StarAlianceLoungeViewPage)", screen);
                    Assert.Contains("- Cloud Nine Lounge | ET", screen);
                    // Tapping the lounge row opens its detail page.
                    screen = Do(host, "tap Cloud Nine Lounge");
                    Assert.Contains("(StarAlianceLoungeViewDetail)", screen);
                    Assert.Contains("Cloud Nine Lounge", screen);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        /// <summary>
        /// Carries the same attributes as the enrolment password, so the rule can be checked
        /// without opening the page; BaseViewModel supplies ValidateProperty.
        /// </summary>
        class EnrolmentPassword : BaseViewModel
        {
            // The rules SelroRiaEnrollmentViewModel puts on EnrollmentPassword.
            [Required(ErrorMessage = "required")]
            [StringLength(30)]
            [SelroRiaEnrollPassword]
            public string EnrollmentPassword { get; set; }
        }

        [Fact]
        public void Enrolment_password_needs_eight_characters_with_letters_and_digits()
        {
            var form = new EnrolmentPassword();
            // Eight letters without a digit fail.
            Assert.False(form.ValidateProperty("abcdefgh", nameof(EnrolmentPassword.EnrollmentPassword)));
            // Letters and digits but only six characters fail.
            Assert.False(form.ValidateProperty("abc123", nameof(EnrolmentPassword.EnrollmentPassword)));
            // Eight characters mixing letters and digits pass.
            Assert.True(form.ValidateProperty("abcd1234", nameof(EnrolmentPassword.EnrollmentPassword)));
        }

        [Fact]
        public void From_the_start_an_award_request_reaches_the_office_once_every_condition_is_accepted()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    LogIn(host);
                    // The departure date, 20 days ahead, is given to the calendar alert as
                    // yyyy-MM-dd.
                    Do(host, "tap btnAward", "tap Where from", "tap Bole International", "tap Where to", "tap Jomo Kenyatta International",
                        "tap Depart date", "alert " + DateTime.Today.AddDays(20).ToString("yyyy-MM-dd"), "type \"Flight number\" ET306", "tap xAirportOffice", "tap Addis Ababa office");
                    // The count is taken before Submit, so the next assertion shows that a refused
                    // request is not sent.
                    var sent = Backend.LoyaltyArea.AwardRequests.Count;
                    Assert.Contains("<toast> " + Resources.PleaseAgreeTheTermsAndConditions, Do(host, "tap Submit"));
                    Assert.Equal(sent, Backend.LoyaltyArea.AwardRequests.Count);

                    // All four boxes are ticked; the earlier refusal shows that the terms box is
                    // checked before sending.
                    var screen = Do(host, "tap I agree to the terms and conditions", "tap I agree to condition one", "tap I agree to condition two", "tap I agree to condition three", "tap Submit");
                    Assert.Contains("Your award request for ADD-NBO has been sent to Addis Ababa office.", screen);
                    // The sent request carries the member number and the first flight's number,
                    // read from its FlightDetial list.
                    Assert.Contains(Backend.LoyaltyArea.AwardRequests, r => (string)r["FFPNumber"] == Member && (string)r["FlightDetial"][0]["FlightNo"] == "ET306");
                    Do(host, "alert OK");
                }
                finally
                {
                    SignOut(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_award_requests_offer_no_flight_date_beyond_the_date_pickers_maximum()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    LogIn(host);
                    // Each page's Depart date (for myself, for a beneficiary) offers up to the maximum its
                    // view model works out, a year ahead outside an exchange, as the Book tab's picker has it.
                    foreach (var page in new[] { "tap btnAward", "tap For a beneficiary" })
                    {
                        // The first pass opens the award page and the second switches it to a
                        // beneficiary; each then opens the calendar.
                        Assert.Contains("<calendar> date", Do(host, page, "tap Depart date"));
                        // The latest enabled day must be exactly one year from today.
                        Assert.Equal(DateTime.Today.AddYears(1), LatestDateOffered());
                        // Cancel closes the calendar so the next page can be reached from the
                        // form.
                        Do(host, "alert Cancel");
                    }
                }
                finally
                {
                    SignOut(host);
                }
            }
        }
    }
}
