/*
 * Backs the More menu: it keeps the sign-in button text and the loyalty menu title in step with
 * the stored session, signs the user out after a confirmation or opens a login page, and turns a
 * menu key string into a page pushed through PageService. A session counts as signed in when
 * Settings.Current.FlyerID is non-empty and LoginType is not the withOutLogin enum name, a test
 * repeated with small differences in the constructor, the command handlers and the refresh method.
 * PrepareiOSMoreMenuViewModelAsync recomputes LogInText and SelroRiaTitle from that state and runs
 * from the constructor and again after sign-out.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Booking;
using DallaVex.FlightStatus;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex
{

    public class MoreMenuViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing fields for the two bound texts; in this class they are written only through
        /// their properties, so each change raises a notification.
        /// </summary>
        private string logInText;
        private string selroRiaTitle;
        /// <summary>
        /// Bound to the sign-in/out button; both branches of SignInAndOut run through it.
        /// </summary>
        public System.Windows.Input.ICommand SignInOrSignOutCommand { private set; get; }

        #region Properties

        public string LogInText
        {
            get { return logInText; }
            set
            {
                logInText = value;
                SetPropertyChanged("LogInText");
            }
        }

        public string SelroRiaTitle
        {
            get { return selroRiaTitle; }
            set
            {
                selroRiaTitle = value;
                SetPropertyChanged("SelroRiaTitle");
            }
        }

        public System.Windows.Input.ICommand PrepareiOSMoreMenuViewModelCommand { private set; get; }
        public System.Windows.Input.ICommand SelroRiaLoginCommand { private set; get; }
        public System.Windows.Input.ICommand MenuItemCommand { private set; get; }

        #endregion

        #region Constructors

        public MoreMenuViewModel()
        {
            // Executing this command right away sets LogInText and SelroRiaTitle before the
            // constructor returns; at that point SelroRiaLoginCommand is still null, which the
            // refresh does not touch.
            PrepareiOSMoreMenuViewModelCommand = new Xamarin.Forms.Command(() => { PrepareiOSMoreMenuViewModelAsync(); });
            SignInOrSignOutCommand = new Command(async () => await SignInAndOut());
            MenuItemCommand = new Xamarin.Forms.Command<string>(async (string Parameter) => await MenuItem_Clicked(Parameter));
            PrepareiOSMoreMenuViewModelCommand.Execute(null);
            // A signed-in session that also has a non-empty LoginType opens LoginLandingPage;
            // otherwise LoginPage opens, both pushed through the shared PageService instance.
            SelroRiaLoginCommand = new Xamarin.Forms.Command(async () =>
              {
                  if (!string.IsNullOrEmpty(Settings.Current?.FlyerID) && !string.IsNullOrEmpty(Settings.Current?.LoginType) && Settings.Current?.LoginType != Enum.GetName(typeof(LoginType), LoginType.withOutLogin))
                  {
                      await PageService.GetPageServiceInstance.OnPushAsync(new LoginLandingPage());
                  }
                  else
                  {
                      await PageService.GetPageServiceInstance.OnPushAsync(new LoginPage());
                  }
              });

            // A second refresh for a signed-in session; with unchanged settings it yields the same
            // texts, and for a non-Password login SelroRiaTitle keeps the value set by the first
            // call.
            if (!string.IsNullOrEmpty(Settings.Current.FlyerID) && Settings.Current.LoginType != Enum.GetName(typeof(LoginType), LoginType.withOutLogin))
            {
                PrepareiOSMoreMenuViewModelAsync();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Despite the name this runs synchronously. When signed in with a non-Password login type,
        /// SelroRiaTitle keeps its previous value, or takes the loyalty title when it has none.
        /// </summary>
        public void PrepareiOSMoreMenuViewModelAsync()
        {
            try
            {
                // Without the explicit null check, a null LoginType would pass the withOutLogin
                // comparison and reach the Equals call below.
                if (!string.IsNullOrEmpty(Settings.Current.FlyerID) && Settings.Current.LoginType != null && Settings.Current.LoginType != Enum.GetName(typeof(LoginType), LoginType.withOutLogin))
                {
                    LogInText = Resources.LogOut;
                    // The Password comparison ignores case, e.g. a stored "password" still selects
                    // Resources.MyProfile.
                    if (Settings.Current.LoginType.Equals(Enum.GetName(typeof(LoginType), LoginType.Password), StringComparison.OrdinalIgnoreCase))
                    {
                        SelroRiaTitle = Resources.MyProfile;
                    }
                    else if (string.IsNullOrEmpty(SelroRiaTitle))
                    {
                        SelroRiaTitle = Resources.Selroria;
                    }
                }
                else
                {
                    // Signing out resets both texts, discarding any title kept from a previous
                    // session.
                    LogInText = Resources.LogIn;
                    SelroRiaTitle = Resources.Selroria;
                }
            }
            catch (Exception objException)
            {
                // Logged with the type's full name followed by its short name.
                Utility.ErrorLog(objException, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        void UpdateHomePageFields(bool isLogin)
        {
            // No running application means no page tree to update.
            if (Xamarin.Forms.Application.Current == null)
            {
                return;
            }

            // A MainPage that is not AppNavigationPage makes the cast null and throws here, since this
            // method has no catch.
            if (!((Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.NavigationStack != null && (Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.NavigationStack.Count > 0 && (((Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.NavigationStack.FirstOrDefault()).GetType() == typeof(RootPageiOS))))
            {
                // Leaves unless the navigation stack is non-empty and its first page is exactly
                // RootPageiOS; a subclass would not match because the types are compared for
                // equality.
                return;
            }

            if (isLogin)
            {
                // Only a Password login changes the welcome texts on sign-in; other login types
                // leave them as they are.
                if (Settings.Current.LoginType == Enum.GetName(typeof(LoginType), LoginType.Password))
                {

                    // The guard above ensures the first stack page is RootPageiOS, so this cast
                    // yields a non-null page.
                    var rootPageiOS = ((Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.NavigationStack.FirstOrDefault()) as RootPageiOS;
                    // When the current tab is exactly Home, its HomeViewModel gets a greeting
                    // built from Settings.Current.Title and LastName, each passed through
                    // Utility.FirstLetterToUpper.
                    if (rootPageiOS.CurrentPage.GetType() == typeof(Home))
                    {
                        ((rootPageiOS.CurrentPage as Home).BindingContext as HomeViewModel).WelcomeTitle = string.Format("Welcome {0} {1}", Utility.FirstLetterToUpper(Settings.Current.Title), Utility.FirstLetterToUpper(Settings.Current.LastName));
                        ((rootPageiOS.CurrentPage as Home).BindingContext as HomeViewModel).WelcomeDescription = "You have now a world of opportunities in front of you to earn Miles- Book Now.";
                    }
                }
            }
            else
            {
                // On sign-out the null-conditional checks skip the reset to the generic welcome
                // texts when there is no root or current page.
                var rootPageiOS = ((Xamarin.Forms.Application.Current.MainPage as AppNavigationPage).Navigation.NavigationStack.FirstOrDefault()) as RootPageiOS;
                if (rootPageiOS?.CurrentPage?.GetType() == typeof(Home))
                {
                    ((rootPageiOS.CurrentPage as Home).BindingContext as HomeViewModel).WelcomeTitle = "Welcome";
                    ((rootPageiOS.CurrentPage as Home).BindingContext as HomeViewModel).WelcomeDescription = "Be SelroRia member and enjoy a world of exclusive rewards";
                }
            }
        }

        public async System.Threading.Tasks.Task SignInAndOut()
        {
            try
            {
                // A signed-in session is confirmed with a Yes/No alert first; answering No returns
                // with the session untouched.
                if (!(string.IsNullOrEmpty(Settings.Current.FlyerID)) && Settings.Current.LoginType != Enum.GetName(typeof(LoginType), LoginType.withOutLogin))
                {
                    bool isResponse = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AccountLogout, Resources.AreYouSureYouWantToLogout, Resources.Yes, Resources.No);
                    if (!isResponse)
                    {
                        return;
                    }

                    IAccount appSettings = new Account();
                    // The refresh runs only after clearing, so it reads the updated settings.
                    appSettings.ClearUserInformation();
                    // The refresh targets the shared instance held by App.Instance, which need not
                    // be this object.
                    App.Instance.iOSMoreMenuViewModel.PrepareiOSMoreMenuViewModelCommand.Execute(null);
                }
                else
                {
                    // Signed-out users get a LoginPage with a white navigation bar background,
                    // pushed over the current page.
                    LoginPage loginPage = new LoginPage(false, null, true, false, null, null) { BarBackgroundColor = Xamarin.Forms.Color.White };
                    await PageService.GetPageServiceInstance.OnPushAsync(loginPage);
                }
            }
            catch (Exception exception)
            {
                // Errors from the alert, the clearing or the push are logged with the type's names
                // and not rethrown to the command.
                Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        public async Task MenuItem_Clicked(string Parameter)
        {
            // The Busy scope covers both the page construction and the awaited push, and is
            // disposed on every exit, including the early return for a null page.
            using (new Busy(this))
            {
                Page page = null;
                // Keys match exactly and case-sensitively; a null or unknown key falls to default
                // and opens Home.
                switch (Parameter)
                {
                    case "selroria":
                        {
                            // Runs the login command without awaiting it, leaving page null so the
                            // method returns without a second push.
                            SelroRiaLoginCommand.Execute(null);
                        }
                        break;
                    case "flightSchedule":
                        page = new DallaVex.FlightStatus.FlightSchedulePage();
                        break;
                    case "ExchangeOrRefund":
                        page = new ExchangeAndRefundPage();
                        break;
                    case "baggageTracking":
                        page = new BaggageTrackingWebView();
                        break;
                    // This key and StarAllianceLounge below both open StarAllianceLoungePage,
                    // while baggageTracking and bagTracking open different pages.
                    case "StarAllianceLoungeFinder":
                        page = new StarAllianceLoungePage();
                        break;
                    case "bagTracking":
                        BagTrackingTabbed bagTrackingPage = new BagTrackingTabbed()
                        {
                            Title = Resources.BagTracking
                        };
                        page = bagTrackingPage;
                        break;
                    case "myReservation":
                        page = new MyReservationListPage();
                        break;
                    case "boardingPass":
                        page = new CheckInUpgrade.MyBoardingPassListPage();
                        break;
                    case "checkin":
                        page = new CheckInUpgrade.CheckInTabbedPage();
                        break;
                    case "feelAddis":
                        page = new CheckInUpgrade.CheckHotelVoucherPage();
                        break;
                    case "preOrdermeal":
                        page = new PreOrderMealPage();
                        break;
                    case "StarAllianceLounge":
                        page = new StarAllianceLoungePage();
                        break;
                    case "bookACar":
                        page = new CarTrawlerWebView();
                        break;
                    case "drareviaDutyFree":
                        page = new DrareviaDutyFreeWebView();
                        break;
                    case "airportservices":
                        page = new AirportServicesPage();
                        break;
                    case "feedback":
                        page = new FeedbackPage();
                        break;
                    case "settings":
                        page = new SettingsPage();
                        break;
                    case "cheapestfares":
                        page = new CheapestFaresPage();
                        break;
                    case "flightStatus":
                        var flightNumber = new FlightStatusByFlightNumber()
                        {
                            Title = Resources.FlightNumber
                        };
                            var route = new FlightStatusByRoute()
                            {
                                Title = Resources.Route
                            };
                            TabbedPage listOfTabbedPage = new TabbedPage()
                            {
                                Title = Resources.FlightStatus
                            };
                            var tracking = new FlightStatusTrackingPage();
                            // tracking is reassigned to this titled instance, which is the one
                            // added as a tab.
                            var taskPage = new FlightStatusTrackingPage()
                            {
                                Title = Resources.TrackingFlight

                            };
                            tracking = taskPage;
                            // Right-to-left languages reverse the tab order; a null
                            // Settings.Current compares unequal and takes the left-to-right
                            // branch.
                            if (Settings.Current?.LanguageFlowDirection == Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RightToLeft))
                            {
                                listOfTabbedPage.Children.Add(tracking);
                                listOfTabbedPage.Children.Add(route);
                                listOfTabbedPage.Children.Add(flightNumber);
                                page = listOfTabbedPage;
                                listOfTabbedPage.FlowDirection = Xamarin.Forms.FlowDirection.RightToLeft;
                                // With children [tracking, route, flightNumber], Android selects
                                // index 2, flightNumber, while other platforms select index 1,
                                // route.
                                if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
                                {
                                    listOfTabbedPage.CurrentPage = listOfTabbedPage.Children[2];
                                }
                                else
                                    listOfTabbedPage.CurrentPage = listOfTabbedPage.Children[1];
                            }
                            else
                            {
                                listOfTabbedPage.Children.Add(flightNumber);
                                listOfTabbedPage.Children.Add(route);
                                listOfTabbedPage.Children.Add(tracking);
                                page = listOfTabbedPage;
                                listOfTabbedPage.FlowDirection = Xamarin.Forms.FlowDirection.LeftToRight;
                                // Left-to-right order is [flightNumber, route, tracking], opening
                                // on flightNumber at index 0.
                                listOfTabbedPage.CurrentPage = listOfTabbedPage.Children[0];
                            }

                        break;
                    case "contactUs":
                        page = new ContactUsPage();
                        break;
                    case "subscriptionToOffers":
                        page = new SubscriptionOfferPage();
                        break;
                    case "importantLinks":
                        page = new ImportantLinks();
                        break;
                    case "plusGrade":
                        page = new PlusGradePage(false);
                        break;
                    case "travelBank":
                        page = new TravelBankPage(false, false, null, false, null, null);
                        break;
                    case "checkSeatAvailablity":
                        page = new CheckAvailabilitySeatPage();
                        break;
                    case "milesCalculators":
                        page = new EarnMilesCalculatorPage();
                        break;
                    case "baggageAllowance":
                        page = new BaggageAllowanceWebViewPage();
                        break;
                    case "aboutThisApp":
                        page = new AboutPage();
                        break;
                    case "Covid19_Update":
                        page = new Covid19_UpdatePage();
                        break;
                    default:
                        page = new DallaVex.Home();
                        break;
                }

                if (page == null)
                {
                    return;
                }

                // Each non-null page is pushed once here through the shared PageService.
                await PageService.GetPageServiceInstance.OnPushAsync(page);
            }
        }

        #endregion

    }


}
