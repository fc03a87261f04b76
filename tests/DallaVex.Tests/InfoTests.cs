using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DallaVex.Booking;
using DallaVex.Shared;
using Fusillade;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Info pages: contact us, feedback, important links, privacy policy and the offers
    /// subscription through the app's view models, and health and visa (Timatic) through the
    /// app's service, against the backend stand-in in-process.
    /// </summary>
    public class InfoTests
    {
        // The view models show HUDs and toasts through DependencyService, as on the phone.
        static InfoTests() => Xamarin.Forms.Forms.Init(null, null);

        /// <summary>Records toasts, pushed pages and alerts (what the phone's providers and PageServiceHandler show).</summary>
        internal sealed class Screen : IToastNotifier, IDisposable
        {
            public readonly List<string> Toasts = new List<string>();
            public readonly List<Xamarin.Forms.Page> Pushed = new List<Xamarin.Forms.Page>();
            public readonly List<string> Alerts = new List<string>();
            public int Pops;
            readonly PushAsyncEventHandler push;
            readonly PushModalAsyncEventHandler modal;
            readonly DisplayAlertAsyncEventHandler alert;
            readonly PopAsyncEventHandler pop;
            readonly PopToRootEventHandler popToRoot;

            public Screen()
            {
                Xamarin.Forms.DependencyService.RegisterSingleton<IToastNotifier>(this);
                push = (s, e) => { lock (Pushed) Pushed.Add(e.page); return Task.CompletedTask; };
                modal = (s, e) => { lock (Pushed) Pushed.Add(e.page); return Task.CompletedTask; };
                alert = (s, e) => { lock (Alerts) Alerts.Add(e.Message); return Task.FromResult(true); };
                PageService.GetPageServiceInstance.PushAsyncEvent += push;
                PageService.GetPageServiceInstance.PushModalAsyncEvent += modal;
                PageService.GetPageServiceInstance.DisplayAlertAsyncEvent += alert;
                pop = (s, e) => { Pops++; return Task.CompletedTask; };
                popToRoot = (s, e) => { Pops++; return Task.CompletedTask; };
                PageService.GetPageServiceInstance.PopAsyncEvent += pop;
                PageService.GetPageServiceInstance.PopToRootEvent += popToRoot;
            }

            public Task<bool> Notify(ToastNotificationType type, string title, string description, TimeSpan duration, object context = null)
            {
                lock (Toasts) Toasts.Add(description);
                return Task.FromResult(true);
            }

            public void HideAll() { }

            public void Dispose()
            {
                PageService.GetPageServiceInstance.PushAsyncEvent -= push;
                PageService.GetPageServiceInstance.PushModalAsyncEvent -= modal;
                PageService.GetPageServiceInstance.DisplayAlertAsyncEvent -= alert;
                PageService.GetPageServiceInstance.PopAsyncEvent -= pop;
                PageService.GetPageServiceInstance.PopToRootEvent -= popToRoot;
            }
        }

        [Fact]
        public async Task Contact_us_shows_the_office_of_the_country_chosen()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                // The view model builds its clients on Keys.MicroServiceUrl, as the app does.
                Keys.MicroServiceUrl = url;
                var vm = new ContactUsViewModel();
                vm.PrepareViewModelData();
                await TestBackend.Until(() => vm.CountryCodeList != null);
                vm.CountryCodeObj = vm.CountryCodeList.Single(c => c.Value == "KE");
                vm.GetContactList();
                await TestBackend.Until(() => vm.ContactList.Count > 0);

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
                ITimaticInformationService timatic = new TimaticInformationService(new TimaticInformationApiService(url));
                var foreigner = await timatic.GetTimaticInformationAsync(Priority.UserInitiated,
                    new TimaticVisaAndHealthRequest { DepartureAirport = "ADD", ArrivalAirport = "LHR", Nationality = "ET" }, "Bearer OAUTH-TOKEN");
                var national = await timatic.GetTimaticInformationAsync(Priority.UserInitiated,
                    new TimaticVisaAndHealthRequest { DepartureAirport = "ADD", ArrivalAirport = "LHR", Nationality = "GB" }, "Bearer OAUTH-TOKEN");

                // TimaticInformationViewModel opens the details page for status Success or Warning.
                Assert.Equal("success", foreigner.StatusAPI.ToLowerInvariant());
                var info = Assert.Single(foreigner.DocumentCountryInfos);
                Assert.Equal("GB", info.CountryCode);
                Assert.Equal("Conditional", info.SufficientDocumentation);
                var visa = info.SectionInformations.Single(s => s.SectionName == "VISA");
                Assert.Contains("Visa required", visa.DocumentParagraph.ParagraphText[0].Text);
                Assert.Contains("No visa required", national.DocumentCountryInfos[0].SectionInformations.Single(s => s.SectionName == "VISA").DocumentParagraph.ParagraphText[0].Text);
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
                var answer = await timatic.GetTimaticInformationAsync(Priority.UserInitiated,
                    new TimaticVisaAndHealthRequest { DepartureAirport = "ADD", ArrivalAirport = "XXX", Nationality = "ET" }, "Bearer OAUTH-TOKEN");
                // The view model shows MessageAPI for an empty list (NullValueMessage) or a status other than Success/Warning.
                Assert.Empty(answer.DocumentCountryInfos);
                Assert.False(string.IsNullOrEmpty(answer.MessageAPI));
            }
        }

        [Fact]
        public async Task Feedback_is_sent_and_an_empty_one_shows_the_apps_message()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            using (var screen = new Screen())
            {
                Keys.MicroServiceUrl = url;
                var before = Backend.Store.Feedback.Count;
                var vm = new FeedbackViewModel { CategoryObj = new AppMainFunction { Value = "FlightStatus", Label = "Flight status" }, Category = "FlightStatus", CategoryText = "Flight status" };

                await vm.FeedbackButton_Clicked();
                Assert.Contains(Resources.FeedBackIsRequired, screen.Toasts);
                Assert.Equal(before, Backend.Store.Feedback.Count);

                vm.Feedback = "The status page was clear.";
                await vm.FeedbackButton_Clicked();
                Assert.Contains(Resources.ThankYouForYourFeedback, screen.Toasts);
                Assert.Equal(1, screen.Pops);
                Assert.Contains(Backend.Store.Feedback, f => (string)f["Description"] == "The status page was clear." && (string)f["Type"] == "FlightStatus");
            }
        }

        [Fact]
        public async Task Important_links_are_listed_and_open_in_the_web_viewer()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            using (var screen = new Screen())
            {
                Keys.MicroServiceUrl = url;
                await Akavache.BlobCache.LocalMachine.InvalidateAll();
                var vm = new ImportantLinksViewModel();
                await vm.PrepareImportantLinks();
                var link = vm.ImportantLinksList.Single(l => l.Description == "Baggage policy");

                vm.OnListViewItemSelectedCommand.Execute(link);
                await TestBackend.Until(() => screen.Pushed.Count > 0);
                var page = Assert.IsType<WebViewerPage>(screen.Pushed.Single());
                Assert.Equal("Baggage policy", page.Title);
            }
        }

        [Fact]
        public async Task About_shows_the_privacy_policy()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                var vm = new PrivacyPolicyViewModel();
                await vm.PrepareViewModel();
                Assert.True(vm.IsPrivacyPolicyFound);
                Assert.Contains(vm.PrivacyPolicies, p => p.Title == "Privacy policy" && !string.IsNullOrEmpty(p.Discription));
            }
        }

        [Fact]
        public async Task Offers_subscription_is_confirmed()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            using (var screen = new Screen())
            {
                Keys.MicroServiceUrl = url;
                var vm = new SubscriptionOfferViewModel { Title = "Ms", SubscriptionOfferTitle = "Ms", FirstName = "Hana", LastName = "Bekele", Email = "hana.bekele@example.com", PreferdAirport = "ADD", IsSubscriptionOffer = true };
                vm.SuscribeOffersCommand.Execute(null);
                await TestBackend.Until(() => screen.Alerts.Count > 0);
                Assert.Contains(Resources.YourSubscriptionHasBeenConfirmed, screen.Alerts);
                await TestBackend.Until(() => screen.Pops > 0);
                Assert.Equal(1, screen.Pops);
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
                var answer = await service.GetFlightScheduleAsync(Priority.UserInitiated, new DallaVex.FlightStatus.FlightScheduleRequest
                {
                    FlightSchedule = new System.Collections.Generic.List<DallaVex.FlightStatus.FlightSchedule>
                    {
                        new DallaVex.FlightStatus.FlightSchedule { origin = "ADD", destination = "NBO", departureDate = day, requestType = DallaVex.FlightStatus.RequestType.WEEK },
                        new DallaVex.FlightStatus.FlightSchedule { origin = "NBO", destination = "ADD", departureDate = day.AddDays(7), requestType = DallaVex.FlightStatus.RequestType.WEEK },
                    }
                }, "Bearer OAUTH-TOKEN");

                Assert.Equal("success", answer.StatusAPI.ToLowerInvariant());
                Assert.Equal(2, answer.flightSchedules.Count);
                Assert.All(answer.flightSchedules[0].flightSchedules, f => Assert.Equal(("ADD", "NBO"), (f.flights[0].origin, f.flights[0].destination)));
                Assert.All(answer.flightSchedules[1].flightSchedules, f => Assert.Equal(("NBO", "ADD"), (f.flights[0].origin, f.flights[0].destination)));
                Assert.NotEmpty(answer.flightSchedules[0].flightSchedules);
                Assert.Equal(7, answer.flightSchedules[0].flightSchedules[0].operatingDays.Count);
            }
        }

        [Fact]
        public async Task Notification_inbox_lists_the_messages_received_newest_first_and_clears_them()
        {
            using (var screen = new Screen())
            {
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
                Assert.Equal(new[] { "Boarding", "Gate change" }, inbox.Notifications.Select(n => n.Title));
                Assert.StartsWith(Resources.Today, inbox.Notifications[0].ReceivedDateAndTimeDetails);
                Assert.StartsWith(Resources.Yesterday, inbox.Notifications[1].ReceivedDateAndTimeDetails);

                inbox.ClearPushNotificationCommand.Execute(null);
                await TestBackend.Until(() => inbox.NoNotification);
                Assert.Contains(Resources.ClearAllNotifications, screen.Alerts);
                var reopened = new PushNotificationViewModel();
                await reopened.PrepareViewModel();
                Assert.True(reopened.NoNotification);
            }
        }

        [Fact]
        public void Important_links_open_from_the_started_app_menu()
        {
            using (var app = new StartedApp())
            {
                var host = app.Host;
                try
                {
                    host.Screen.Do("tap Menu");
                    host.Screen.Do("tap ImportantLinks");
                    for (int i = 0; i < 100 && !host.Screen.Shows("Baggage policy"); i++)
                        System.Threading.Thread.Sleep(100);
                    Assert.Contains("(ImportantLinks)", host.Screen.Render());
                    Assert.True(host.Screen.Shows("Baggage policy"));
                }
                finally
                {
                    host.Loop.InvokeAsync(() => (Xamarin.Forms.Application.Current.MainPage as Xamarin.Forms.Shell)?.Navigation.PopToRootAsync(false)).Wait();
                }
            }
        }
    }
}
