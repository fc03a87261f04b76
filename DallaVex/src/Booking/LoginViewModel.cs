/*
 * Drives the member sign-in screen: it holds the typed member ID and password, checks them through
 * their data-annotation attributes, and on the login command sends them to the login service. A
 * good response is copied field by field into Settings.Current and the credentials are saved. The
 * page is then popped, and control goes either to the OnSuccessfulLoggedIn callback set by the
 * caller or to a newly pushed landing page. After either login path, a member fetch adds address
 * and phone details to the same settings. Other commands show or hide the password, continue as a
 * guest, open enrollment or password reset, and close back to the root page.
 */
using DallaVex.Shared;
using DallaVex.Shared.Abstractions.SelroRia;
using DallaVex.Shared.Services.SelroRia;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Services;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Callers set IsFromBooking, IsDirectFromSelroRiaLogin and OnSuccessfulLoggedIn after
    /// construction. These are read only when PrepareViewModel and Login run, so they must be set
    /// before those commands fire.
    /// </summary>
    public class LoginViewModel : DallaVex.Shared.BaseViewModel
    {
        /// <summary>
        /// Both login paths send their request through this service's LoginIfNotYetAsync.
        /// </summary>
        private ISelroRiaLoginService _iSelroRiaLoginService;
        private ILogInService loginService;
        private ICredentialsService credentialsService;
        private string userName;
        private string password;
        private string loginMessage;
        private bool isRememberMe;
        public Action<bool> OnSuccessfulLoggedIn { get; set; }
        public Action<bool, CookieSabreDataRequest> OnSuccessfulLoggedInFrom { get; set; }
        /// <summary>
        /// Both flags start false, so by default PrepareViewModel may show the award-booking
        /// message and Login takes the WebLogin path.
        /// </summary>
        private bool isFromBooking = false;
        private bool isDirectFromLogin = false;
        /// <summary>
        /// Resolved once per instance from DependencyService, which returns null when no
        /// implementation is registered; the constructor checks for that before setting the screen
        /// name.
        /// </summary>
        IAnalytics firebaseAnalytics = DependencyService.Get<IAnalytics>();
        IOraclceDMP oraclceDMP = DependencyService.Get<IOraclceDMP>();
        public LoginViewModel()
        {
            if (firebaseAnalytics is not null)
            {
                firebaseAnalytics.SetScreenName(ScreenNames.SebaMilesLoginPage, this.GetType().Name);
            }
            IsShowPassword = false;
            // The command's parameter, not the current IsShowPassword value, decides the new
            // state. The view passes the current state and the handler stores its negation.
            ShowOrHidePassword = new Command<bool>((isShowPassword) => { ShowOrHidePassword_Clicked(isShowPassword); });
            LoginCommand = new Command(async () => { await Login(); });
            ContinueAsGuestCommand = new Command(async () => { await ContinueAsGuest_Clicked(); });
            loginService = new LogInService(new LogInApiService());
            _iSelroRiaLoginService = new SelroRiaLoginService(new ApiSelroRiaLoginService());
            credentialsService = new CredentialsService();
            PrepareViewModelCommand = new Command(() => PrepareViewModel());
            JoinSelroRiaCommand = new Command(async () => await JoinSelroRia());
            OnCloseButtonClickedCommand = new Command(() => { CloseButton_Clicked(); });
            ResetPasswordLabel = new Command(vm => ResetPassword_Cliked());
            // Lets the password-reset screen hand back a member ID under the "MemberId" message,
            // which fills UserName and so runs its validation like typed input.
            MessagingCenter.Subscribe<PasswordresetViewModel, string>(this, "MemberId", (sender, arg) =>
            {
                UserName = arg;
            });
        }
        private async void ResetPassword_Cliked()
        {
            await PageService.GetPageServiceInstance.OnPushAsync(new PasswordResetTappedPage());
        }

        /// <summary>
        /// Required makes a null or empty member ID invalid. The setter revalidates on each change,
        /// and Login calls Validate again before anything is sent.
        /// </summary>
        [Display(Name = "MemberId_Star", ResourceType = typeof(DallaVex.Shared.Resources))]
        [Required(ErrorMessageResourceName = "MembershipIdIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string UserName
        {
            get => userName;
            set
            {
                userName = value;
                SetPropertyChanged(nameof(UserName));
                ValidateProperty(value);
            }
        }


        [Display(Name = "Password_Star", ResourceType = typeof(Shared.Resources))]
        [Required(ErrorMessageResourceName = "PasswordIsRequired", ErrorMessageResourceType = typeof(Shared.Resources))]
        public string Password
        {
            get => password;
            set
            {
                password = value;
                SetPropertyChanged(nameof(Password));
                ValidateProperty(value);
            }
        }
        public bool IsRememberMe
        {
            get => isRememberMe;
            set
            {
                isRememberMe = value;
                SetPropertyChanged(nameof(IsRememberMe));
                ValidateProperty(value);
            }
        }
        public String LoginMessage
        {
            get => loginMessage;
            set
            {
                loginMessage = value;
                SetPropertyChanged(nameof(LoginMessage));
                ValidateProperty(value);
            }
        }

        public bool IsFromBooking
        {
            get => isFromBooking;
            set
            {
                isFromBooking = value;
                SetPropertyChanged(nameof(IsFromBooking));
            }
        }

        public bool IsDirectFromSelroRiaLogin
        {
            get => isDirectFromLogin;
            set
            {
                isDirectFromLogin = value;
                SetPropertyChanged(nameof(IsDirectFromSelroRiaLogin));
            }
        }

        /// <summary>
        /// Public backing value for IsShowPassword; assigning it directly skips the change
        /// notification and validation that the wrapping property performs.
        /// </summary>
        public bool isShowPassword { get; set; }

        public bool IsShowPassword
        {
            get
            {
                return isShowPassword;
            }
            set
            {
                isShowPassword = value;
                SetPropertyChanged(nameof(IsShowPassword));
                ValidateProperty(value);
            }
        }
        public bool IsFromMyReservation
        {
            get;
            set;
        }
        public GetUpgradeOfferResponse GetUpgradeOfferResponse { get; set; }


        public ICommand ShowOrHidePassword { get; }
        public ICommand LoginCommand { get; }
        public ICommand JoinSelroRiaCommand { get; }
        public ICommand ContinueAsGuestCommand { get; }
        public ICommand PrepareViewModelCommand { get; }
        public ICommand OnCloseButtonClickedCommand { get; }
        public ICommand ResetPasswordLabel { get; }

        /// <summary>
        /// IsFromBooking takes precedence and returns early. Otherwise the miles message appears
        /// only when a selected flight exists and is an award booking; in every other case
        /// LoginMessage keeps whatever value it already had.
        /// </summary>
        private void PrepareViewModel()
        {
            if (IsFromBooking)
            {
                LoginMessage = DallaVex.Shared.Resources.SignInToAccessYourProfile;
                return;
            }
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails is not null &&
                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
            {
                LoginMessage = DallaVex.Shared.Resources.YouMustLoginToBookWithMiles;
            }
        }
        /// <summary>
        /// The IsBusy check drops a login started while another busy operation is running. The Busy
        /// scope is disposed on every exit, including the offline return.
        /// </summary>
        private async Task Login()
        {
            if (IsBusy)
                return;
            using (new Busy(this))
            {

                // Connectivity is checked before validation, so an offline user gets the network
                // message even with empty fields.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                Validate();
                // With errors, only the first invalid property is scrolled to and no request is
                // sent.
                if (HasErrors)
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                else
                {
                    // The IsDirectFromSelroRiaLogin flag decides which of the two login methods
                    // runs. Both methods save the same settings and end on the landing page.
                    if (IsDirectFromSelroRiaLogin)
                        await SelroRiaLogin();
                    else
                        await WebLogin();

                    // Runs after either login method whatever its outcome. It relies on
                    // Settings.Current.FlyerID, so it also runs after the callback or landing-page
                    // navigation those methods already awaited.
                    await GetMemberProfile();
                }
            }
        }

        /// <summary>
        /// Fetches the member record for the stored FlyerID and adds address and phone details to
        /// Settings. A missing FlyerID or a null response leaves the settings untouched.
        /// </summary>
        private async Task GetMemberProfile()
        {
            SelroRiaService _selroRiaService = new SelroRiaService(new ApiSelroRiaService());

            if (string.IsNullOrEmpty(Settings.Current.FlyerID))
                return;
            var memberFetchResponse = await _selroRiaService.MemberFetchAsync(new MemberFetchRequest { FlyerID = Settings.Current.FlyerID }, Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
            if (memberFetchResponse == null) return;
            // The beacon is logged only after a non-null fetch, and the null-conditional call does
            // nothing when no IRiskifiedBeacon is registered.
            DependencyService.Get<IRiskifiedBeacon>()?.LogRequest($"{Keys.MicroServiceUrl}/SelroRiaLogin");

            Settings.Current.MemberCity = memberFetchResponse.CityName;
            // The area code and the number from the fetch are combined into the single
            // MemberPhoneNumber setting.
            Settings.Current.MemberPhoneNumber = memberFetchResponse.PhoneAreaCode + memberFetchResponse.PhoneNumber;
            Settings.Current.MemberCountry = memberFetchResponse.CountryName;
            Settings.Current.MemberCountryCode = memberFetchResponse.CountryValue;
            Settings.Current.MemberAddressLine1 = memberFetchResponse.AddressLine1;

        }

        /// <summary>
        /// Sends the member ID and password and, on success, stores the whole profile in Settings
        /// before any navigation. The HUD is disposed on every exit, including the early return
        /// after the callback.
        /// </summary>
        private async Task WebLogin()
        {
            using (HUD hud = new HUD())
            {
                var userLogInBOReq = new UserLogInBOReq()
                {
                    MemberID = UserName,
                    Password = Password
                };

                UserLoginRes selroriaLoginResponse = await _iSelroRiaLoginService.LoginIfNotYetAsync(userLogInBOReq, Priority.UserInitiated);

                // Success needs a non-null response with both FlyerID and Name set. Anything else
                // goes to the else branch, which toasts the response message if there is one; a
                // null response shows nothing.
                if (selroriaLoginResponse is not null && !string.IsNullOrEmpty(selroriaLoginResponse.FlyerID) && !string.IsNullOrEmpty(selroriaLoginResponse.Name))
                {
                    credentialsService.SaveCredentials(UserName, Password);
                    Settings.Current.CompletedProfilePercentage = selroriaLoginResponse.Percentage;
                    Settings.Current.StatusMilesForTheNextTier = selroriaLoginResponse.NextStatusMiles;
                    Settings.Current.QualifyingSegmentForTheNextTier = selroriaLoginResponse.NextSegment;
                    Settings.Current.NextTierLevel = selroriaLoginResponse.NextTierLevel;
                    Settings.Current.MilesExpirationDate = selroriaLoginResponse.ExpiryDateOnCard;
                    Settings.Current.CurrentQalfiyingSegment = selroriaLoginResponse.CurSegment;
                    // MilesAmountToExpiry and AwardMiles both take CurrentAwardPoints, and
                    // StatusMiles and CurStatusMiles both take CurStatusMiles, so each pair holds
                    // the same value after login.
                    Settings.Current.MilesAmountToExpiry = selroriaLoginResponse.CurrentAwardPoints;
                    Settings.Current.AwardMiles = selroriaLoginResponse.CurrentAwardPoints;
                    Settings.Current.StatusMiles = selroriaLoginResponse.CurStatusMiles;
                    Settings.Current.CurStatusMiles = selroriaLoginResponse.CurStatusMiles;
                    Settings.Current.CurrentTierLevel = selroriaLoginResponse.CurrentTierLevel;
                    Settings.Current.HighestLevel = selroriaLoginResponse.HighestLevel;
                    Settings.Current.FlyerID = selroriaLoginResponse.FlyerID;
                    Settings.Current.UserName = UserName;
                    // A missing TokenResponse leaves the stored token null rather than throwing.
                    Settings.Current.selroRiaAccessToken = selroriaLoginResponse.TokenResponse?.access_token;
                    // Without a token expiry this path assumes one hour from now; for example, a
                    // login at 10:00 stores 11:00.
                    Settings.Current.SelroRiaAccessExpireDate = selroriaLoginResponse.TokenResponse?.expires ?? DateTime.Now.AddHours(1);

                    // Stores the enum member's name as a string; both login paths write the same
                    // SelroRiaLogin value.
                    Settings.Current.LoginType = Enum.GetName(typeof(LoginType), LoginType.SelroRiaLogin);
                    Settings.Current.FirstName = selroriaLoginResponse.Name;
                    Settings.Current.MiddleName = selroriaLoginResponse.MiddleName;
                    Settings.Current.LastName = selroriaLoginResponse.Surname;
                    Settings.Current.Title = selroriaLoginResponse.TitleValue;
                    Settings.Current.Gender = selroriaLoginResponse.Gender;
                    Settings.Current.BirthDate = selroriaLoginResponse.BirthDate;
                    Settings.Current.EmailAddress = selroriaLoginResponse.EmailAddress;
                    Settings.Current.PhoneNumber = selroriaLoginResponse.PhoneNumber;
                    Settings.Current.PhoneCountryCode = selroriaLoginResponse.CountryCode;
                    Settings.Current.EnrollmentDate = selroriaLoginResponse.EnrollmentDate;
                    Settings.Current.Consent_checked = selroriaLoginResponse.Consent_checked;
                    Settings.Current.Consent_Email_Marketing = selroriaLoginResponse.Consent_Email_Marketing;
                    Settings.Current.Consent_ETHoliday = selroriaLoginResponse.Consent_ETHoliday;
                    Settings.Current.Consent_Newsletter = selroriaLoginResponse.Consent_Newsletter;
                    Settings.Current.Consent_SMS = selroriaLoginResponse.Consent_SMS;

                    // Every setting above is written before the log-in notification and the
                    // navigation that follow, so code run from them reads the new member's values.
                    DallaVex.Shared.Resources.SuccessfullyLoggedIn.ToToast(ToastNotificationType.Information);
                    PageService.GetPageServiceInstance.OnLogInAndLogout(true);
                    await PageService.GetPageServiceInstance.OnPopAsync();

                    new UpdateUsersCurrentLocation().UpdateCurrentLocation();
                    // A login asked for by a booking or an upgrade goes back to it.
                    if (OnSuccessfulLoggedIn != null) { OnSuccessfulLoggedIn(true); return; }

                    // Reached only when no OnSuccessfulLoggedIn callback is set; the landing page
                    // receives the full login response.
                    await PageService.GetPageServiceInstance.OnPushAsync(new LoginLandingPage(selroriaLoginResponse)
                    {
                        BarBackgroundColor = System.Drawing.Color.White
                    });
                }
                else
                {
                    // Handle Error 
                    selroriaLoginResponse?.Message?.ToToast();
                }
            }

        }

        /// <summary>
        /// Follows the same request, success test and settings writes as WebLogin. The one
        /// difference is the token-expiry fallback, which here is a day instead of an hour.
        /// </summary>
        private async Task SelroRiaLogin()
        {
            using (HUD hud = new HUD())
            {
                var userLogInBOReq = new UserLogInBOReq()
                {
                    MemberID = UserName,
                    Password = Password
                };

                UserLoginRes userLoginRes = await _iSelroRiaLoginService.LoginIfNotYetAsync(userLogInBOReq, Priority.UserInitiated);
                string userLoginString = JsonConvert.SerializeObject(userLoginRes);

                if (userLoginRes is not null && !string.IsNullOrEmpty(userLoginRes.FlyerID) && !string.IsNullOrEmpty(userLoginRes.Name))
                {
                    // Save the password
                    credentialsService.SaveCredentials(UserName, Password);

                    Settings.Current.CompletedProfilePercentage = userLoginRes.Percentage;
                    Settings.Current.StatusMilesForTheNextTier = userLoginRes.NextStatusMiles;
                    Settings.Current.QualifyingSegmentForTheNextTier = userLoginRes.NextSegment;
                    Settings.Current.NextTierLevel = userLoginRes.NextTierLevel;
                    Settings.Current.MilesExpirationDate = userLoginRes.ExpiryDateOnCard;
                    Settings.Current.CurrentQalfiyingSegment = userLoginRes.CurSegment;
                    Settings.Current.MilesAmountToExpiry = userLoginRes.CurrentAwardPoints;
                    Settings.Current.AwardMiles = userLoginRes.CurrentAwardPoints;
                    Settings.Current.StatusMiles = userLoginRes.CurStatusMiles;
                    Settings.Current.CurStatusMiles = userLoginRes.CurStatusMiles;
                    Settings.Current.CurrentTierLevel = userLoginRes.CurrentTierLevel;
                    Settings.Current.HighestLevel = userLoginRes.HighestLevel;
                    Settings.Current.FlyerID = userLoginRes.FlyerID;
                    Settings.Current.UserName = UserName;
                    Settings.Current.selroRiaAccessToken = userLoginRes.TokenResponse?.access_token;
                    // Without a token expiry this path assumes one day from now; for example, a
                    // login at 10:00 Monday stores 10:00 Tuesday.
                    Settings.Current.SelroRiaAccessExpireDate = userLoginRes.TokenResponse?.expires ?? DateTime.Now.AddDays(1);

                    Settings.Current.LoginType = Enum.GetName(typeof(LoginType), LoginType.SelroRiaLogin);
                    Settings.Current.FirstName = userLoginRes.Name;
                    Settings.Current.MiddleName = userLoginRes.MiddleName;
                    Settings.Current.LastName = userLoginRes.Surname;
                    Settings.Current.Title = userLoginRes.TitleValue;
                    Settings.Current.Gender = userLoginRes.Gender;
                    Settings.Current.BirthDate = userLoginRes.BirthDate;
                    Settings.Current.EmailAddress = userLoginRes.EmailAddress;
                    Settings.Current.PhoneNumber = userLoginRes.PhoneNumber;
                    Settings.Current.PhoneCountryCode = userLoginRes.CountryCode;
                    Settings.Current.EnrollmentDate = userLoginRes.EnrollmentDate;
                    Settings.Current.Consent_checked = userLoginRes.Consent_checked;
                    Settings.Current.Consent_Email_Marketing = userLoginRes.Consent_Email_Marketing;
                    Settings.Current.Consent_ETHoliday = userLoginRes.Consent_ETHoliday;
                    Settings.Current.Consent_Newsletter = userLoginRes.Consent_Newsletter;
                    Settings.Current.Consent_SMS = userLoginRes.Consent_SMS;


                    DallaVex.Shared.Resources.SuccessfullyLoggedIn.ToToast(ToastNotificationType.Information);
                    PageService.GetPageServiceInstance.OnLogInAndLogout(true);
                    await PageService.GetPageServiceInstance.OnPopAsync();

                    new UpdateUsersCurrentLocation().UpdateCurrentLocation();
                    // A login asked for by a booking or an upgrade goes back to it.
                    if (OnSuccessfulLoggedIn != null) { OnSuccessfulLoggedIn(true); return; }

                    LoginLandingPage loginLandingPage = new LoginLandingPage(userLoginRes);
                    loginLandingPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(loginLandingPage);
                }
                else
                {
                    // Handle Error 
                    userLoginRes?.Message?.ToToast();
                }
            }
        }

        /// <summary>
        /// Continuing as a guest reports true to the same callback a successful login uses. When no
        /// callback is set, nothing happens.
        /// </summary>
        private async Task ContinueAsGuest_Clicked()
        {
            if (IsBusy)
                return;
            using (new Busy(this))
            {
                OnSuccessfulLoggedIn?.Invoke(true);
            }
        }

        private async Task JoinSelroRia()
        {
            var selroRiaEnrollmentPage = new SelroRiaEnrollmentPage
            {
                BarBackgroundColor = Color.White
            };

            await PageService.GetPageServiceInstance.OnPushAsync(selroRiaEnrollmentPage);
        }

        /// <summary>
        /// For example, a tap while the password is hidden passes false, which sets IsShowPassword
        /// to true.
        /// </summary>
        private void ShowOrHidePassword_Clicked(bool isShowPassword)
        {
            IsShowPassword = !isShowPassword;
        }

        /// <summary>
        /// Asks for confirmation first; only a Yes answer pops the navigation stack to its root
        /// page, and No leaves the screen as it is.
        /// </summary>
        private async void CloseButton_Clicked()
        {
            var b = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Shared.Resources.AreYouSure, Shared.Resources.YouWillBeRedirectedToHomePage, Shared.Resources.Yes, Shared.Resources.No);
            if (!b)
                return;
            await PageService.GetPageServiceInstance.OnPopToRoot();
        }
    }
}
