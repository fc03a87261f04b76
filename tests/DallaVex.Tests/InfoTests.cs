/*
 * Exercises the info, settings and notification features in two ways. The service-level tests
 * start the backend on a free URL and call a view model or service client against it, using
 * TestBackend.Until to wait for asynchronous loads. The started-app tests reach each page through
 * Menu or through Do from ManageTripTests, then assert on the rendered screen text, on
 * Backend.Store for what was sent, and on Settings.Current for what was kept. Shared settings and
 * cache entries are put back or cleared so they can't leak into later tests, and every started-app
 * test ends in BackHome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DallaVex.Booking;
using DallaVex.Shared;
using Fusillade;
using Xunit;
using static DallaVex.Tests.ManageTripTests;

namespace DallaVex.Tests
{
    /// <summary>
    /// Info pages, settings and notifications: each job driven from the started app (AndroidHost)
    /// through the Shell's flyout, Home and the Book tab, against the backend stand-in in-process;
    /// then the rules they rest on through the app's view models and services (contact offices by
    /// country, which only the iOS more menu opens; health and visa by nationality; the inbox).
    /// </summary>
    public class InfoTests
    {
        // The view models show HUDs and toasts through DependencyService, as on the phone.
        static InfoTests() => Xamarin.Forms.Forms.Init(null, null);

        [Fact]
        public async Task Contact_us_shows_the_office_of_the_country_chosen()
        {
            // Each test takes its own free URL and stops its backend when the using block ends;
            // the trailing slash stays on url for the clients and is trimmed only for the host.
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                // The view model builds its clients on Keys.MicroServiceUrl, as the app does.
                Keys.MicroServiceUrl = url;
                var vm = new ContactUsViewModel();
                // Starts loading the country list; the list property stays null until the load
                // finishes, which is what the wait below checks.
                vm.PrepareViewModelData();
                await TestBackend.Until(() => vm.CountryCodeList != null);
                // Single fails the test if code KE is missing or listed twice; choosing it sets
                // the country the contacts are requested for.
                vm.CountryCodeObj = vm.CountryCodeList.Single(c => c.Value == "KE");
                vm.GetContactList();
                // The contacts also load asynchronously, so a non-empty list, not the call's
                // return, marks the end of the load.
                await TestBackend.Until(() => vm.ContactList.Count > 0);

                // Exactly one office is expected for the country, with a Kenya heading, a Nairobi
                // address and a number in the country's dialing code.
                var office = Assert.Single(vm.ContactList);
                Assert.Equal("Kenya", office.HeaderTitle);
                Assert.Equal("Nairobi", office.City);
                Assert.StartsWith("+254", office.PhoneNumber);
                Assert.True(vm.IsSelectedCountryFound);
            }
        }

        [Fact]
        public async Task Health_and_visa_rules_depend_on_nationality_and_destination()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                // The service wraps the API client, which is built on the backend's URL.
                ITimaticInformationService timatic = new TimaticInformationService(new TimaticInformationApiService(url));
                // The two requests differ only in nationality, so any difference between the
                // answers comes from that alone: an ET passport to LHR needs a visa, a GB passport
                // does not.
                var foreigner = await timatic.GetTimaticInformationAsync(Priority.UserInitiated,
                    new TimaticVisaAndHealthRequest { DepartureAirport = "ADD", ArrivalAirport = "LHR", Nationality = "ET" }, "Bearer OAUTH-TOKEN");
                var national = await timatic.GetTimaticInformationAsync(Priority.UserInitiated,
                    new TimaticVisaAndHealthRequest { DepartureAirport = "ADD", ArrivalAirport = "LHR", Nationality = "GB" }, "Bearer OAUTH-TOKEN");

                // TimaticInformationViewModel opens the details page for status Success or Warning.
                Assert.Equal("success", foreigner.StatusAPI.ToLowerInvariant());
                // A single document entry is expected, for the destination country GB, with its
                // documentation marked Conditional.
                var info = Assert.Single(foreigner.DocumentCountryInfos);
                Assert.Equal("GB", info.CountryCode);
                Assert.Equal("Conditional", info.SufficientDocumentation);
                var visa = info.SectionInformations.Single(s => s.SectionName == "VISA");
                Assert.Contains("Visa required", visa.DocumentParagraph.ParagraphText[0].Text);
                Assert.Contains("No visa required", national.DocumentCountryInfos[0].SectionInformations.Single(s => s.SectionName == "VISA").DocumentParagraph.ParagraphText[0].Text);
                // The health section must carry at least one paragraph in its first subsection;
                // indexing throws if the section has no subsection.
                Assert.NotEmpty(info.SectionInformations.Single(s => s.SectionName == "HEALTH").SubsectionInformations[0].DocumentParagraphs);
            }
        }

        [Fact]
        public async Task Health_and_visa_for_an_unknown_airport_gives_the_services_message()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                ITimaticInformationService timatic = new TimaticInformationService(new TimaticInformationApiService(url));
                // XXX names no airport in the backend's data.
                var answer = await timatic.GetTimaticInformationAsync(Priority.UserInitiated,
                    new TimaticVisaAndHealthRequest { DepartureAirport = "ADD", ArrivalAirport = "XXX", Nationality = "ET" }, "Bearer OAUTH-TOKEN");
                // The view model shows MessageAPI for an empty list (NullValueMessage) or a status other than Success/Warning.
                Assert.Empty(answer.DocumentCountryInfos);
                // An empty list alone isn't enough: the answer must also carry a message the app
                // can show.
                Assert.False(string.IsNullOrEmpty(answer.MessageAPI));
            }
        }

        [Fact]
        public async Task Flight_schedule_by_route_lists_the_flights_of_each_direction()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                // As FlightScheduleViewModel asks for a round trip: one week from each date, out and back.
                var service = new DallaVex.FlightStatus.FlightScheduleService(new DallaVex.FlightStatus.ApiFlightScheduleService(url));
                var day = DateTime.Today.AddDays(3);
                // The first entry asks for the week starting three days ahead, outbound; the
                // second asks for the week starting seven days after that, inbound.
                var answer = await service.GetFlightScheduleAsync(Priority.UserInitiated, new DallaVex.FlightStatus.FlightScheduleRequest
                {
                    FlightSchedule = new System.Collections.Generic.List<DallaVex.FlightStatus.FlightSchedule>
                    {
                        new DallaVex.FlightStatus.FlightSchedule { origin = "ADD", destination = "NBO", departureDate = day, requestType = DallaVex.FlightStatus.RequestType.WEEK },
                        new DallaVex.FlightStatus.FlightSchedule { origin = "NBO", destination = "ADD", departureDate = day.AddDays(7), requestType = DallaVex.FlightStatus.RequestType.WEEK },
                    }
                }, "Bearer OAUTH-TOKEN");

                Assert.Equal("success", answer.StatusAPI.ToLowerInvariant());
                // One schedule comes back for each request entry, in the order asked, which the
                // direction checks below rely on.
                Assert.Equal(2, answer.flightSchedules.Count);
                Assert.All(answer.flightSchedules[0].flightSchedules, f => Assert.Equal(("ADD", "NBO"), (f.flights[0].origin, f.flights[0].destination)));
                Assert.All(answer.flightSchedules[1].flightSchedules, f => Assert.Equal(("NBO", "ADD"), (f.flights[0].origin, f.flights[0].destination)));
                Assert.NotEmpty(answer.flightSchedules[0].flightSchedules);
                // A WEEK request gives seven operating days for the first flight listed; the
                // NotEmpty check above ensures there is a flight to index.
                Assert.Equal(7, answer.flightSchedules[0].flightSchedules[0].operatingDays.Count);
            }
        }

        [Fact]
        public async Task Notification_inbox_lists_the_messages_received_newest_first_and_clears_them()
        {
            // Navigation records the alerts the view model raises, which the clearing step checks.
            using (var screen = new Navigation())
            {
                // Clears stored notifications so only the two inserted below are in the inbox.
                await Akavache.BlobCache.LocalMachine.InvalidateAll();
                // What the push receiver stores as messages arrive.
                await new PushNotification().InsertAsync(new List<PushNotification>
                {
                    new PushNotification { Id = "1", Title = "Gate change", Message = "ET306 now leaves from gate 7", Time = DateTime.Now.AddDays(-1) },
                    new PushNotification { Id = "2", Title = "Boarding", Message = "ET306 is boarding", Time = DateTime.Now },
                });

                var inbox = new PushNotificationViewModel();
                await inbox.PrepareViewModel();
                Assert.False(inbox.NoNotification);
                // The inbox must be ordered by received time, newest first: Boarding, stamped now,
                // comes before Gate change, stamped a day earlier.
                Assert.Equal(new[] { "Boarding", "Gate change" }, inbox.Notifications.Select(n => n.Title));
                // Each entry's received text starts with a relative day label, Today and Yesterday
                // here.
                Assert.StartsWith(Resources.Today, inbox.Notifications[0].ReceivedDateAndTimeDetails);
                Assert.StartsWith(Resources.Yesterday, inbox.Notifications[1].ReceivedDateAndTimeDetails);

                // Clearing raises an alert whose text is recorded; the command runs
                // asynchronously, so the empty state is waited for.
                inbox.ClearPushNotificationCommand.Execute(null);
                await TestBackend.Until(() => inbox.NoNotification);
                Assert.Contains(Resources.ClearAllNotifications, screen.Alerts);
                // A new view model reads storage again; finding nothing there shows the clear
                // removed the stored messages, not just the list on screen.
                var reopened = new PushNotificationViewModel();
                await reopened.PrepareViewModel();
                Assert.True(reopened.NoNotification);
            }
        }

        // ---- From the start: the app started as AndroidHost does, driven through its own menu.

        /// <summary>Performs the actions on the started app; each must succeed. Returns the last screen.</summary>
        /// <summary>Opens the flyout, opens the group holding the item (its state stays from the last visit), then taps the item.</summary>
        static string Menu(AndroidHost.Host host, string group, string groupItem, string item)
        {
            var screen = Do(host, "tap Menu");
            // group is null for items at the flyout's top level; otherwise groupItem, an entry
            // inside the group, shows whether the group is already open, and only a closed group's
            // header is tapped.
            if (group != null && !screen.Contains(groupItem))
                Do(host, "tap " + group);
            return Do(host, "tap " + item);
        }

        static string Until(AndroidHost.Host host, string text)
        {
            var screen = host.Screen.Render();
            // Polls up to 101 renders, 100 ms apart, for the text and returns the last render
            // either way, so a failing assertion in the caller shows the screen as it was.
            for (int i = 0; i < 100 && !screen.Contains(text); i++)
            {
                System.Threading.Thread.Sleep(100);
                screen = host.Screen.Render();
            }
            return screen;
        }

        [Fact]
        public void From_the_start_the_menu_opens_contact_us_and_the_web_pages()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // The flyout's Contact us item (under its heading of the same text) opens the worldwide contacts.
                    foreach (var (group, groupItem, item, page) in new[]
                    {
                        ("arrowcontact", "Feedback", "Contact us [2]", "ContactUsWebViewPage"),
                        (null, null, "Covid 19 update", "Covid19_UpdatePage"),
                        ("arrowservice", "Duty free", "Book a car", "CarTrawlerWebView"),
                        ("arrowservice", "Duty free", "Duty free", "DrareviaDutyFreeWebView"),
                        ("arrowbaggage", "Baggage allowance", "Baggage allowance", "BaggageAllowanceWebViewPage"),
                    })
                    {
                        // Each entry opens its page from the menu; the page's class name appears
                        // in parentheses, and its web view must point at an https address.
                        var screen = Menu(host, group, groupItem, item);
                        Assert.Contains($"({page})", screen);
                        Assert.Matches(@"web #\w+: https://", screen);
                        // Back leaves the web page before the next entry opens the menu again.
                        Do(host, "back");
                    }
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_important_links_open_in_the_web_viewer()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Menu(host, null, null, "Important links");
                    // The links list fills in after the page opens, so the Baggage policy entry is
                    // waited for.
                    Assert.Contains("(ImportantLinks)", Until(host, "Baggage policy"));
                    var page = Do(host, "tap Baggage policy");
                    Assert.Contains("(WebViewerPage)", page);
                    // The viewer opens the link's own address, which must contain the baggage page
                    // path.
                    Assert.Contains("/pages/baggage", page);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_about_shows_the_privacy_policy_and_the_terms()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Menu(host, null, null, "About");
                    // The policy text comes from the backend's data; Do returns the page as
                    // rendered after the tap.
                    Assert.Contains("We keep your personal data only to serve your booking.", Do(host, "tap Privacy policy"));
                    // Leaving the policy not yet agreed asks for consent in a popup.
                    if (Do(host, "back").Contains("(PrivacyPolicyPopupPage)"))
                        Do(host, "tap Accept", "tap Save Selection");
                    // The terms open from the same About page once any consent popup has been
                    // dealt with.
                    Assert.Contains("Tickets are subject to the fare rules of the fare bought.", Do(host, "tap Terms and conditions"));
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_terms_show_when_a_failed_refresh_left_them_empty_in_the_cache()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Menu(host, null, null, "About");
                    // What a refresh that failed stores: the service's empty response.
                    Akavache.JsonSerializationMixin.InsertObject(Akavache.BlobCache.LocalMachine, Utility.GetLocalizedKey(Keys.TermsAndConditions), new TermsAndConditionResponse()).Wait();
                    // The cached entry is an empty response, inserted under the current language's
                    // key while About is open; the terms must still show the backend's text rather
                    // than an empty page.
                    Assert.Contains("Tickets are subject to the fare rules of the fare bought.", Do(host, "tap Terms and conditions"));
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_feedback_shows_the_apps_message_when_empty_and_is_sent_when_filled()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Menu(host, "arrowcontact", "Feedback", "Feedback");
                    // Sending an empty form shows the category message on the page and the
                    // feedback message as a toast.
                    var empty = Do(host, "tap btnSend");
                    Assert.Contains(Resources.CategoryIsRequired, empty);
                    Assert.Contains("<toast> " + Resources.FeedBackIsRequired, empty);

                    // Category, text and a malformed email are filled in, so only the email check
                    // can stop the send.
                    var badEmail = Do(host, "tap entCategory", "pick Flight status", "type entEmail hana@example", "type edtFeedback The status page was clear.", "tap btnSend");
                    // The validation message renders on the line under the email field's text.
                    Assert.Contains("hana@example\n  " + Resources.PleaseProvideAValidEmailAddress, badEmail);
                    // Nothing may reach the backend while the email fails validation.
                    Assert.DoesNotContain(Backend.Store.Feedback, f => (string)f["Email"] == "hana@example");

                    // Only the email is corrected; the other fields keep their values from the
                    // failed attempt.
                    Do(host, "type entEmail hana@example.com", "tap btnSend");
                    // Sending is asynchronous, so the thank-you toast is waited for before the
                    // stored feedback is checked.
                    Assert.Contains("<toast> " + Resources.ThankYouForYourFeedback, Until(host, Resources.ThankYouForYourFeedback));
                    Assert.Contains(Backend.Store.Feedback, f => (string)f["Description"] == "The status page was clear." && (string)f["Email"] == "hana@example.com");
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_health_and_visa_shows_the_rules_for_the_destination_and_nationality_chosen()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Menu(host, null, null, "Health and visa");
                    // Continue with nothing chosen shows both required messages at once.
                    var empty = Do(host, "tap continueButton");
                    Assert.Contains(Resources.DestinationAirportIsRequired, empty);
                    Assert.Contains(Resources.NationalityIsRequired, empty);
                    // LHR with Ethiopian nationality leads to the details page for the United
                    // Kingdom, whose VISA section is opened next.
                    var details = Do(host, "tap arrivalAirportLabel", "pick LHR", "tap entyNationality", "pick Ethiopian", "tap continueButton");
                    Assert.Contains("(TimaticDetails)", details);
                    Assert.Contains("United Kingdom", details);
                    Assert.Contains("Visa required, obtainable on arrival for a fee.", Do(host, "tap VISA"));
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_the_offers_subscription_is_validated_then_kept()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Menu(host, null, null, Resources.SubscriptionOffer);
                    // Subscribe on an empty form reports every required field together.
                    var empty = Do(host, "tap Subscribe");
                    Assert.Contains(Resources.FirstNameIsRequired, empty);
                    Assert.Contains(Resources.EmailAddressIsRequired, empty);
                    Assert.Contains(Resources.PreferedAirportRequired, empty);
                    Assert.Contains(Resources.TitleIsRequired, empty);

                    // Every field is valid but the offers box is left unchecked, so the send stops
                    // at a toast and nothing is stored.
                    var unchecked_ = Do(host, "type etryFirstName Hana", "type etrLastName Bekele", "type etyEmail hana.subscriber@example.com", "tap entTitle", "pick Ms", "tap etyPreferdAirport", "pick ADD", "tap Subscribe");
                    Assert.Contains("<toast> " + Resources.PleaseCheckTheBox, unchecked_);
                    Assert.DoesNotContain(Backend.Store.Subscriptions, x => (string)x["EMAIL_ADDRESS_"] == "hana.subscriber@example.com");

                    // Tapping the inactive label checks the box, and Subscribe then confirms.
                    Assert.Contains(Resources.YourSubscriptionHasBeenConfirmed, Do(host, "tap lblSubscriptionOfferInActive", "tap Subscribe"));
                    // The backend receives the title in upper case and the airport by its city
                    // name, even though ADD was picked.
                    Assert.Contains(Backend.Store.Subscriptions, x => (string)x["EMAIL_ADDRESS_"] == "hana.subscriber@example.com" && (string)x["TITLE"] == "MS" && (string)x["PREFERED_AIRPORT"] == "Addis Ababa");
                    // Dismissing the confirmation alert returns to Home.
                    Assert.Contains("(Home)", Do(host, "alert OK"));
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_settings_change_the_default_airport_home_fares_start_from()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var settings = Settings.Current;
                // Settings.Current is shared by the whole run, so every field the change touches
                // is kept here and put back in finally.
                var kept = (settings.DefaultAirportCode, settings.DefaultAirport, settings.DefaultAirportCountryCode, settings.DefaultAirportShortName, settings.IsDefaultAirportUpdated, settings.TopDestinationAirportCode);
                try
                {
                    Menu(host, null, null, "Settings");
                    // Picking NBO shows the city and its code on the default airport row.
                    Assert.Contains("Nairobi (NBO)", Do(host, "tap Default_Airport", "pick NBO"));
                    Do(host, "tap Done");
                    // Home's fares (or top destinations) are now from the airport chosen.
                    Assert.Matches(@"from Nairobi +#BestFareTitle", Until(host, "from Nairobi"));
                }
                finally
                {
                    (settings.DefaultAirportCode, settings.DefaultAirport, settings.DefaultAirportCountryCode, settings.DefaultAirportShortName, settings.IsDefaultAirportUpdated, settings.TopDestinationAirportCode) = kept;
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_settings_switch_the_language_and_rebuild_the_main_page()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                var settings = Settings.Current;
                // The switch also asks for the nearest airport and stores it as the default: both put back after.
                var kept = (settings.DefaultAirportCode, settings.DefaultAirport, settings.DefaultAirportCountryCode, settings.DefaultAirportShortName, settings.TopDestinationAirportCode);
                // Each switch's lookup is waited for and put back, so none lands on the next page or test.
                void NearestAirportCame()
                {
                    // Waits up to about ten seconds for the lookup to store ADD, then restores the
                    // kept airport; if ADD was already the kept default, the wait ends at once.
                    for (int i = 0; i < 100 && settings.DefaultAirportCode != "ADD"; i++)
                        System.Threading.Thread.Sleep(100);
                    (settings.DefaultAirportCode, settings.DefaultAirport, settings.DefaultAirportCountryCode, settings.DefaultAirportShortName, settings.TopDestinationAirportCode) = kept;
                }
                try
                {
                    Menu(host, null, null, "Settings");
                    // The Shell from before the switch, compared below to show the main page was
                    // rebuilt.
                    var shell = Xamarin.Forms.Application.Current.MainPage;
                    // The French pick is confirmed through an alert answered Yes.
                    var french = Do(host, "tap Language", "pick French", "alert Yes");
                    Assert.Matches(@"Language\s+French", french);
                    // The setting's code switches as well, not just the display.
                    Assert.Equal("FR", settings.LanguageCode);
                    // A new Shell, with Settings shown again on it, in French.
                    Assert.NotSame(shell, Xamarin.Forms.Application.Current.MainPage);
                    Assert.Contains("== Paramètres (SettingsPage)", french);
                    Assert.Contains("[tabs] Accueil* | Réserver | Mes voyages | Enregistrement", french);

                    // Back in English; the language shows as it was picked.
                    NearestAirportCame();
                    // The UI is now in French, so English is picked by its French name and the
                    // alert is answered in French.
                    var english = Do(host, "tap Language", "pick Anglais", "alert Oui");
                    NearestAirportCame();
                    // The row keeps showing the name as it was picked, Anglais, while the page
                    // itself is back in English.
                    Assert.Matches(@"Language\s+Anglais", english);
                    Assert.Contains("== Settings (SettingsPage)", english);
                }
                finally
                {
                    (settings.DefaultAirportCode, settings.DefaultAirport, settings.DefaultAirportCountryCode, settings.DefaultAirportShortName, settings.TopDestinationAirportCode) = kept;
                    // Sets English directly only if the test stopped before switching back.
                    if (settings.LanguageCode != "EN" || settings.LanguageDisplay != Resources.English)
                        (settings.Language, settings.LanguageDisplay, settings.LanguageCode) = ("ENGLISH", Resources.English, "EN");
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_notification_tapped_in_the_inbox_shows_its_message_from_the_service()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    // A push with Id 77 is delivered to the started app as if it had been
                    // received.
                    host.Push("Flight information updated", "ET500", new Dictionary<string, string> { ["Id"] = "77" });
                    // Opens the inbox and picks the entry by its list name and text.
                    var detail = Do(host, "tap Notifications", "pick PushNotificationsList ET500");
                    // The inbox asks NotificationMessage/GetMessage for the message of that Id.
                    Assert.Contains("<alert> ET500 / Message 77: your flight information has been updated.", detail);
                    // Dismisses the message alert so the app can return Home.
                    Do(host, "alert OK");
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                }
            }
        }

        [Fact]
        public void From_the_start_a_search_to_a_restricted_destination_shows_its_travel_restrictions_before_the_flights()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    Do(host, "tap Book", "tap lblOneWay", "tap lblFromAirportName", "tap Bole International", "tap lblToAirportName", "tap Heathrow", "tap lblDepartureDate");
                    // Single requires exactly one calendar activity to be open: the one this date
                    // tap started.
                    var calendar = host.Activities.OfType<Calleto.CalleToActivity>().Single();
                    // Only a departure date, three days ahead, is answered, matching the one-way
                    // mode.
                    host.Loop.InvokeAsync(() => calendar.Answer(Newtonsoft.Json.JsonConvert.SerializeObject(new DallaVex.Shared.Models.ETCalendarResoponseModel { DepartureDateTime = DateTime.Today.AddDays(3), DateSelectionMode = DallaVex.Shared.Models.DateSelectionMode.OnlyDepartureDate }))).Wait();

                    // Country/TravelRestrictions holds a booking rule for ADD-LHR and a country note for GB.
                    var restrictions = Do(host, "tap Find flights");
                    Assert.Contains("(TravelRestrictionPage)", restrictions);
                    Assert.Contains("A visa is required for Ethiopian nationals.", restrictions);
                    // Continuing without confirming the restrictions shows a toast and leaves the
                    // restrictions page on screen.
                    Assert.Contains("<toast> " + Resources.PleaseConfirmTravelRestriction, Do(host, "tap continueButton"));
                    Assert.Contains("(TravelRestrictionPage)", host.Screen.Render());

                    // Tapping the inactive label confirms the restrictions; the flights page then
                    // loads asynchronously and is polled for below.
                    Do(host, "tap lblTravelRestrictionInActive", "tap continueButton");
                    for (int i = 0; i < 100 && (Xamarin.Forms.Application.Current.MainPage as Xamarin.Forms.Shell)?.CurrentPage?.GetType().Name != "FlightAvailabilityPage"; i++)
                        System.Threading.Thread.Sleep(100);
                    Assert.Equal("FlightAvailabilityPage", (Xamarin.Forms.Application.Current.MainPage as Xamarin.Forms.Shell)?.CurrentPage?.GetType().Name);
                }
                finally
                {
                    ManageTripTests.BackHome(host);
                    // The Book tab keeps its airports; the next test on it starts with none chosen, as after the start.
                    host.Loop.InvokeAsync(() =>
                    {
                        // Walks every Shell item, section and content down to its page; OfType
                        // keeps only booking pages and drops contents whose page was never
                        // created, and the reset runs on the host's loop and is waited for.
                        foreach (var page in ((Xamarin.Forms.IShellController)Xamarin.Forms.Application.Current.MainPage).GetItems().SelectMany(i => i.Items).SelectMany(x => x.Items).Select(c => ((Xamarin.Forms.IShellContentController)c).Page).OfType<FlightBookingPage>())
                            (page.ViewModel.DepartureAirport, page.ViewModel.ArrivalAirport) = (null, null);
                    }).Wait();
                }
            }
        }
    }
}
