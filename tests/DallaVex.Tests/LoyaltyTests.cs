using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using DallaVex.Shared;
using DallaVex.Shared.Abstractions.SelroRia;
using DallaVex.Shared.Services.SelroRia;
using Fusillade;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Loyalty: enrol then log in through the app's SelroRia services against the backend
    /// stand-in in-process; the wrong-password answer; the enrolment password rule.
    /// </summary>
    public class LoyaltyTests
    {
        [Fact]
        public async Task Enrolled_member_logs_in_with_the_password_chosen_at_enrolment()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                ISelroRiaService selroRiaService = new SelroRiaService(new ApiSelroRiaLoginService(url));
                var enrolled = await selroRiaService.EnrollmentAsync(Priority.UserInitiated, new SelroriaEnrollmentRequest
                {
                    title = "Ms", selroria_name = "Sara", selroria_surname = "Tesfaye", gender = "F", BirthDate = new DateTime(1990, 5, 1),
                    email = "sara.tesfaye@example.com", phone_number = "911000000", Country = "ET", City = "Addis Ababa", Password = "Secret123"
                }, "Bearer OAUTH-TOKEN");
                Assert.False(string.IsNullOrEmpty(enrolled.FlyerID));

                ISelroRiaLoginService loginService = new SelroRiaLoginService(new ApiSelroRiaLoginService(url));
                var login = await loginService.LoginIfNotYetAsync(new UserLogInBOReq { MemberID = enrolled.FlyerID, Password = "Secret123" }, Priority.UserInitiated);
                Assert.Equal(enrolled.FlyerID, login.FlyerID);
                Assert.Equal("Sara", login.Name);

                var profile = await selroRiaService.MemberFetchAsync(new MemberFetchRequest { FlyerID = enrolled.FlyerID }, Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                Assert.Equal("Tesfaye", profile.surname);
            }
        }

        [Fact]
        public async Task Wrong_password_gives_no_member_and_the_message_the_login_page_shows()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                ISelroRiaLoginService loginService = new SelroRiaLoginService(new ApiSelroRiaLoginService(url));
                var login = await loginService.LoginIfNotYetAsync(new UserLogInBOReq { MemberID = "ET100000001", Password = "wrong-one" }, Priority.UserInitiated);
                // LoginViewModel treats an empty FlyerID/Name as failure and toasts Message.
                Assert.True(string.IsNullOrEmpty(login.FlyerID));
                Assert.False(string.IsNullOrEmpty(login.Message));
            }
        }

        [Fact]
        public async Task Miles_calculator_shows_the_miles_the_route_earns_per_cabin()
        {
            var url = TestBackend.FreeUrl();
            Environment.SetEnvironmentVariable("DALLAVEX_SERVICES", url);
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                Keys.MicroServiceUrl = url;
                // The view model reads the app's colours from Application.Current.
                Xamarin.Forms.Forms.Init(null, null);
                if (Xamarin.Forms.Application.Current == null)
                    Xamarin.Forms.Application.Current = new Xamarin.Forms.Application();
                if (!Xamarin.Forms.Application.Current.Resources.ContainsKey("disabledTextColor"))
                    Xamarin.Forms.Application.Current.Resources["disabledTextColor"] = Xamarin.Forms.Color.FromHex("#9E9E9E");
                var vm = new DallaVex.ViewModels.EarnMilesCalculatorViewModel
                {
                    DepartureAirport = "ADD", ArrivalAirport = "NBO",
                    DepartureAirportObj = new Airport { AirportCode = "ADD" }, ArrivalAirportObj = new Airport { AirportCode = "NBO" },
                    TireLevels = new DallaVex.ViewModels.TireLevelClass { TierLevelsEN = "Gold" }
                };
                vm.CalculateMilesButtonCommand.Execute(null);
                for (int i = 0; i < 100 && vm.EarnmilesList == null; i++)
                    await Task.Delay(100);

                Assert.NotNull(vm.EarnmilesList);
                var economy = Assert.Single(vm.EarnmilesList, m => m.Group == "Economy");
                var business = Assert.Single(vm.EarnmilesList, m => m.Group == "Business");
                Assert.True(economy.Miles > 0);
                Assert.True(business.Miles > economy.Miles);
            }
        }

        [Fact]
        public async Task Lounge_finder_answers_the_lounges_of_the_departure_airport()
        {
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                // As StarAllianceLoungeViewModel's search joins them.
                var service = new DallaVex.Services.Lounge_Finder.StarAlianceLoungeFinderService(new DallaVex.Services.Lounge_Finder.ApiStarAlianceLoungeFinderService(url));
                var found = await service.StarAlianceLoungeFinderAsync(Priority.UserInitiated, new DallaVex.Models.Lounge_Finder.LoungeSearchReqModel { CALLINGAIRLINE = "ET", DEPARTUREAIRPORTCODE = "ADD" }, "Bearer OAUTH-TOKEN");
                Assert.Equal("Ok", found.StatusAPI, ignoreCase: true);
                Assert.Equal("ADD", found.AirportCode);
                Assert.NotEmpty(found.LoungeDetails);
            }
        }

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
            Assert.False(form.ValidateProperty("abcdefgh", nameof(EnrolmentPassword.EnrollmentPassword)));
            Assert.False(form.ValidateProperty("abc123", nameof(EnrolmentPassword.EnrollmentPassword)));
            Assert.True(form.ValidateProperty("abcd1234", nameof(EnrolmentPassword.EnrollmentPassword)));
        }

        [Fact]
        public async Task Login_page_signs_the_member_in_and_opens_the_landing_page()
        {
            Xamarin.Forms.Forms.Init(null, null);
            // LoginViewModel builds its sign-in client on Keys.selroRiaApiPathProd (DALLAVEX_SERVICES, read once).
            var url = Keys.selroRiaApiPathProd;
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            using (var screen = new InfoTests.Screen())
            {
                Keys.MicroServiceUrl = url;
                Settings.Current.FlyerID = null;
                var vm = new DallaVex.Booking.LoginViewModel { UserName = "ET100000001", Password = "Pass1234" };
                vm.LoginCommand.Execute(null);
                for (int i = 0; i < 100 && screen.Pushed.Count == 0; i++)
                    await Task.Delay(100);

                Assert.IsType<DallaVex.Booking.LoginLandingPage>(Assert.Single(screen.Pushed));
                Assert.Equal("ET100000001", Settings.Current.FlyerID);
                Assert.Equal("Abebe", Settings.Current.FirstName);
                Assert.Equal(12000, Settings.Current.AwardMiles);
            }
        }

        [Fact]
        public async Task Login_page_with_a_wrong_password_shows_the_services_message_and_stays()
        {
            Xamarin.Forms.Forms.Init(null, null);
            var url = Keys.selroRiaApiPathProd;
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            using (var screen = new InfoTests.Screen())
            {
                Keys.MicroServiceUrl = url;
                Settings.Current.FlyerID = null;
                var vm = new DallaVex.Booking.LoginViewModel { UserName = "ET100000001", Password = "not-the-pin" };
                vm.LoginCommand.Execute(null);
                for (int i = 0; i < 100 && screen.Toasts.Count == 0; i++)
                    await Task.Delay(100);

                Assert.Contains("Invalid membership number or password.", screen.Toasts);
                Assert.Empty(screen.Pushed);
                Assert.True(string.IsNullOrEmpty(Settings.Current.FlyerID));
            }
        }

        [Fact]
        public async Task Award_request_for_self_reaches_the_office_once_every_condition_is_accepted()
        {
            Xamarin.Forms.Forms.Init(null, null);
            var url = TestBackend.FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            using (var screen = new InfoTests.Screen())
            {
                Keys.MicroServiceUrl = url;
                Settings.Current.FlyerID = "ET100000001";
                var vm = new DallaVex.Booking.RequestAwardForSelfViewModel
                {
                    DepartureAirport = new Airport { AirportCode = "ADD" }, ArrivalAirport = new Airport { AirportCode = "NBO" },
                    DepartureAirportCode = "ADD", ArrivalAirportCode = "NBO", FlightNumber = "ET306", RequestOffice = "Addis Ababa office",
                    DepartureDateLong = DateTime.Today.AddDays(20).ToString("ddd, dd MMM yyyy"),
                };
                var sent = Backend.LoyaltyArea.AwardRequests.Count;

                // The four conditions start unaccepted: nothing is sent.
                vm.OnSubmitCommandClicked.Execute(null);
                for (int i = 0; i < 50 && !screen.Toasts.Contains(Resources.PleaseAgreeTheTermsAndConditions); i++)
                    await Task.Delay(100);
                Assert.Contains(Resources.PleaseAgreeTheTermsAndConditions, screen.Toasts);
                Assert.Equal(sent, Backend.LoyaltyArea.AwardRequests.Count);

                vm.OnActiveAndInActiveTermsAndConditionsCommand.Execute(null);
                vm.OnActiveAndInActiveTermsAndConditionsCommandOne.Execute(null);
                vm.OnActiveAndInActiveTermsAndConditionsCommandTwo.Execute(null);
                vm.OnActiveAndInActiveTermsAndConditionsCommandThree.Execute(null);
                vm.OnSubmitCommandClicked.Execute(null);
                for (int i = 0; i < 100 && screen.Alerts.Count == 0; i++)
                    await Task.Delay(100);

                Assert.Contains(screen.Alerts, a => a.Contains("ADD-NBO") && a.Contains("Addis Ababa office"));
                Assert.Contains(Backend.LoyaltyArea.AwardRequests, r => (string)r["FFPNumber"] == "ET100000001" && (string)r["FlightDetial"][0]["FlightNo"] == "ET306");
            }
        }

        [Fact]
        public async Task Forgotten_membership_number_is_found_and_sent_back_to_the_login_page()
        {
            Xamarin.Forms.Forms.Init(null, null);
            var url = Keys.selroRiaApiPathProd;
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            using (var screen = new InfoTests.Screen())
            {
                // LoginPage takes the number sent back under "MemberId" into its user name field.
                string sentBack = null;
                var loginPage = new object();
                Xamarin.Forms.MessagingCenter.Subscribe<DallaVex.Booking.MembershipResetViewModel, string>(loginPage, "MemberId", (sender, id) => sentBack = id);
                var reset = new DallaVex.Booking.MembershipResetViewModel { FirstName = "Abebe", SurName = "Kebede", Day = "01", Month = "January", Year = "1980", EmailOnMembership = "abebe.kebede@example.com" };
                reset.SubmitButtonMembership.Execute(null);
                for (int i = 0; i < 100 && screen.Pops == 0; i++)
                    await Task.Delay(100);

                Assert.Contains(screen.Alerts, a => a.Contains("ET100000001"));
                Assert.Equal("ET100000001", sentBack);
                Xamarin.Forms.MessagingCenter.Unsubscribe<DallaVex.Booking.MembershipResetViewModel, string>(loginPage, "MemberId");

                // Someone else's e-mail with this surname finds nobody: the service's message shows.
                var wrong = new DallaVex.Booking.MembershipResetViewModel { FirstName = "Abebe", SurName = "Tesfaye", Day = "01", Month = "January", Year = "1980", EmailOnMembership = "abebe.kebede@example.com" };
                wrong.SubmitButtonMembership.Execute(null);
                for (int i = 0; i < 100 && screen.Toasts.Count == 0; i++)
                    await Task.Delay(100);
                Assert.Contains("No member with this e-mail.", screen.Toasts);
            }
        }
    }
}
