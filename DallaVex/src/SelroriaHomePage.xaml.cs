/*
 * Builds the app's Shell and runs its navigation. The constructor creates one flyout item that
 * holds four bottom tabs (home, booking, trips and check-in) with localized titles. It also
 * registers named routes for the other pages, and most route names come from MenuItemName through
 * nameof. The tap handlers navigate by route string, and OnNavigated shows or hides the tab bar
 * based on stack depth. OnNavigating recomputes the menu title, and OnBackButtonPressed handles
 * the hardware back button in this order: popups, web view history, page stack, then the first
 * tab.
 */
namespace DallaVex
{
    using Expandable;
    using global::DallaVex.Booking;
    using global::DallaVex.CheckInUpgrade;
    using global::DallaVex.FlightStatus;
    using global::DallaVex.Shared;
    using global::DallaVex.UI.Page;
    using Rg.Plugins.Popup.Services;
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    /// <summary>
    /// Member names serve as Shell route strings through nameof below, so renaming a member changes
    /// its route. The tap handlers further down pass the same names as string literals, so both
    /// places must change together.
    /// </summary>
    public enum MenuItemName
    {
        HomePage,
        FlightBookingPage,
        CheckInPage,
        MyTripPage,
        FlightStatusPage,
        FlightSchedulePage,
        CheapestFaresPage,
        ContactUsPage,
        ExchangeAndRefundPage,
        FeedBackPage,
        ImportantLinksPage,
        SettingsPage,
        AboutPage,
        LandingPage,
        CheckHotelVoucherPage,
        BaggageTrackingWebView,
        SubscriptionToOffersWebViewPage,
        CarTrawlerWebViewPage,
        ContactUsWebViewPage,
        BaggageTracking,
        SelroRiaLoginPage,
        BaggageAllowanceWebView,
        PreOrderMealPage,
        AirportServicesPage,
        StarAllinaceLoungePage,
        EarnMilesCalculatorPage,
        StarAllianceLoungeWebView,
        PlusGradePage,
        SeatWithoutBookingPage,
        TravelBankPage,
        FTAP,
        HealthandVisa,
        Covid19_Update,
        PCR_DirectoryPage,
        DrareviaDutyFreeWebView
    }

    public partial class SelroriaHomePage : Shell
    {
        #region Property
        /// <summary>
        /// Instance that the constructor sets as BindingContext. OnNavigating writes SelroRiaTitle
        /// on it, so replacing it after construction would break the binding between the two.
        /// </summary>
        public SelroriaMenuViewModel selroriaMenuViewModel;
        #endregion Property

        public SelroriaHomePage()
        {
            // If any step throws, the error is logged and the remaining steps are skipped,
            // including the final Items.Insert. The shell would then lack its tab item.
            try
            {
                InitializeComponent();
                selroriaMenuViewModel = new SelroriaMenuViewModel();
                BindingContext = selroriaMenuViewModel;

                // The stored language is compared as the enum member's name string. Only am gives
                // right-to-left. A null Settings.Current makes the comparison false, which gives
                // left-to-right.
                if (Shared.Settings.Current?.Language == Enum.GetName(typeof(Language), Language.am))
                {
                    this.FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    this.FlowDirection = FlowDirection.LeftToRight;
                }

                // These are DataTemplates rather than page instances, so each tab's page is
                // created only when the tab is first shown.
                var home = new DataTemplate(typeof(Home));
                var bookingPage = new DataTemplate(typeof(FlightBookingPage));
                var myTripPage = new DataTemplate(typeof(MyReservationListPage));
                var checkInPage = new DataTemplate(typeof(CheckInTabbedPage));

                // Each title is looked up in the culture reported by ILocalize. If ResourceManager
                // returns null for that key and culture, the default resource property is used
                // instead.
                var homePageTitle = Shared.Resources.ResourceManager.GetString("Home", DependencyService.Get<ILocalize>().GetCurrentCultureInfo()) ?? Shared.Resources.Home;
                var bookingPageTitle = Shared.Resources.ResourceManager.GetString("Book", DependencyService.Get<ILocalize>().GetCurrentCultureInfo()) ?? Shared.Resources.Book;
                var myTripPageTitle = Shared.Resources.ResourceManager.GetString("MyTrips", DependencyService.Get<ILocalize>().GetCurrentCultureInfo()) ?? Shared.Resources.MyTrips;
                var checkInPageTitle = Shared.Resources.ResourceManager.GetString("CheckIn", DependencyService.Get<ILocalize>().GetCurrentCultureInfo()) ?? Shared.Resources.CheckIn;


                ShellContent homeShellPage = new ShellContent
                {
                    Title = homePageTitle,
                    ContentTemplate = home,
                    Icon = "home_gray.png"
                };

                ShellContent bookingShellPage = new ShellContent
                {
                    Title = bookingPageTitle,
                    ContentTemplate = bookingPage,
                    Icon = "book_gray.png",
                };

                ShellContent myTripShellPage = new ShellContent
                {
                    AutomationId = "myTripsShell",
                    Title = myTripPageTitle,
                    ContentTemplate = myTripPage,
                    Icon = "mytrips_gray.png"
                };

                ShellContent checkInShellPage = new ShellContent
                {
                    AutomationId = "checkInShell",
                    Title = checkInPageTitle,
                    ContentTemplate = checkInPage,
                    Icon = "checkin_gray.png"
                };

                // AsSingleItem shows the four contents as one flyout entry with the Home title and
                // icon, and as tabs inside that entry.
                var flyoutItem = new FlyoutItem
                {
                    FlyoutDisplayOptions = FlyoutDisplayOptions.AsSingleItem,
                    Items =
                    {
                        homeShellPage,
                        bookingShellPage,
                        myTripShellPage,
                        checkInShellPage,
                    },
                    Title = homePageTitle,
                    Icon = "home_gray.png",
                };

                // Each route maps a name to a page type for GoToAsync. The handlers below push
                // these as relative routes onto the current tab's stack.
                Routing.RegisterRoute(nameof(MenuItemName.HomePage), typeof(Home));
                Routing.RegisterRoute(nameof(MenuItemName.FlightBookingPage), typeof(FlightBookingPage));
                Routing.RegisterRoute(nameof(MenuItemName.CheckInPage), typeof(CheckInTabbedPage));
                Routing.RegisterRoute(nameof(MenuItemName.MyTripPage), typeof(MyReservationListPage));
                // The two route names SettingPage and SettingsPage (registered further down) both
                // resolve to the SettingsPage type.
                Routing.RegisterRoute("SettingPage", typeof(SettingsPage));
                // MyBoardingPassPage and BagTracking (below) are literal route names that have no
                // MenuItemName member. BoardingPass_Tapped and BaggageTracking_Tapped use them.
                Routing.RegisterRoute("MyBoardingPassPage", typeof(MyBoardingPassListPage));
                Routing.RegisterRoute(nameof(MenuItemName.SelroRiaLoginPage), typeof(LoginPage));
                // The type is written as FlightStatus.FlightStatus because inside namespace
                // DallaVex the plain name FlightStatus resolves to the imported namespace
                // DallaVex.FlightStatus, not the page type.
                Routing.RegisterRoute(nameof(MenuItemName.FlightStatusPage), typeof(FlightStatus.FlightStatus));
                Routing.RegisterRoute(nameof(MenuItemName.FlightSchedulePage), typeof(FlightSchedulePage));
                Routing.RegisterRoute(nameof(MenuItemName.CheapestFaresPage), typeof(CheapestFaresPage));
                Routing.RegisterRoute(nameof(MenuItemName.ContactUsPage), typeof(ContactUsPage));
                Routing.RegisterRoute(nameof(MenuItemName.ExchangeAndRefundPage), typeof(Shared.ExchangeAndRefundPage));
                Routing.RegisterRoute(nameof(MenuItemName.FeedBackPage), typeof(FeedbackPage));
                Routing.RegisterRoute(nameof(MenuItemName.ImportantLinksPage), typeof(ImportantLinks));
                Routing.RegisterRoute(nameof(MenuItemName.SettingsPage), typeof(SettingsPage));
                Routing.RegisterRoute(nameof(MenuItemName.AboutPage), typeof(AboutPage));
                Routing.RegisterRoute(nameof(MenuItemName.LandingPage), typeof(LoginLandingPage));
                Routing.RegisterRoute(nameof(MenuItemName.CheckHotelVoucherPage), typeof(CheckHotelVoucherPage));
                Routing.RegisterRoute(nameof(MenuItemName.BaggageTrackingWebView), typeof(BaggageTrackingWebView));
                Routing.RegisterRoute(nameof(MenuItemName.SubscriptionToOffersWebViewPage), typeof(SubscriptionOfferPage));
                Routing.RegisterRoute(nameof(MenuItemName.CarTrawlerWebViewPage), typeof(CarTrawlerWebView));
                Routing.RegisterRoute(nameof(MenuItemName.ContactUsWebViewPage), typeof(ContactUsWebViewPage));
                Routing.RegisterRoute(nameof(MenuItemName.BaggageAllowanceWebView), typeof(BaggageAllowanceWebViewPage));
                Routing.RegisterRoute(nameof(MenuItemName.PreOrderMealPage), typeof(PreOrderMealPage));
                Routing.RegisterRoute(nameof(MenuItemName.AirportServicesPage), typeof(AirportServicesPage));
                Routing.RegisterRoute("BagTracking", typeof(BagTrackingTabbed));
                Routing.RegisterRoute(nameof(MenuItemName.StarAllinaceLoungePage), typeof(StarAllianceLoungePage));
                Routing.RegisterRoute(nameof(MenuItemName.EarnMilesCalculatorPage), typeof(EarnMilesCalculatorPage));
                Routing.RegisterRoute(nameof(MenuItemName.StarAllianceLoungeWebView), typeof(UI.Page.StarAllianceLoungeWebView));
                Routing.RegisterRoute(nameof(MenuItemName.PlusGradePage), typeof(PlusGradePage));
                Routing.RegisterRoute(nameof(MenuItemName.SeatWithoutBookingPage), typeof(CheckAvailabilitySeatPage));
                Routing.RegisterRoute(nameof(MenuItemName.TravelBankPage), typeof(TravelBankPage));
                // The route name HealthandVisa opens the TimaticInformation page type, so the
                // route and the page are not named alike.
                Routing.RegisterRoute(nameof(MenuItemName.HealthandVisa), typeof(TimaticInformation));
                Routing.RegisterRoute(nameof(MenuItemName.Covid19_Update), typeof(Covid19_UpdatePage));
                Routing.RegisterRoute(nameof(MenuItemName.DrareviaDutyFreeWebView), typeof(DrareviaDutyFreeWebView));

                // The item is inserted at index 0 so it is the shell's first item.
                // OnBackButtonPressed treats the first section of the first item as home and
                // returns there.
                Items.Insert(0, flyoutItem);
            }
            catch (Exception ex)
            {
                // The log context is the full type name plus the short name, for example
                // DallaVex.SelroriaHomePage.SelroriaHomePage.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Puts the enum member's name between two localized fragments. For FeedBackPage the string
        /// becomes the error resource, two spaces, FeedBackPage, a space, then the Page resource.
        /// </summary>
        private void DisplayPageError(MenuItemName propertyName)
        {
            string pageStatement = $"{Shared.Resources.AnErrorOccuredWhileTryingToDisplayThe}  {Enum.GetName(typeof(MenuItemName), propertyName)} {Shared.Resources.Page}";
        }

        /// <summary>
        /// Runs before every navigation. Only a user with a FlyerID and a non-empty login type
        /// other than Microsoft sees MyProfile; everyone else sees Selroria.
        /// </summary>
        protected override void OnNavigating(ShellNavigatingEventArgs args)
        {
            // The base runs first. The title is then recomputed on every navigation, so a login or
            // logout stored in Settings shows up in the menu at the next navigation.
            base.OnNavigating(args);
            if (!string.IsNullOrEmpty(Settings.Current?.FlyerID))
            {
                if (!string.IsNullOrEmpty(Settings.Current?.LoginType) && Settings.Current?.LoginType != Enum.GetName(typeof(LoginType), LoginType.Microsoft))
                {
                    selroriaMenuViewModel.SelroRiaTitle = Shared.Resources.MyProfile;
                }
                else
                {
                    selroriaMenuViewModel.SelroRiaTitle = Shared.Resources.Selroria;
                }
            }
            else
            {
                selroriaMenuViewModel.SelroRiaTitle = Shared.Resources.Selroria;
            }
        }

        protected override void OnNavigated(ShellNavigatedEventArgs args)
        {
            base.OnNavigated(args);
            // A count above one means at least one page has been pushed over the tab root, so the
            // tab bar is hidden. If MainPage is not a Shell, both lifted comparisons against null
            // are false, and neither branch runs.
            if (((Application.Current.MainPage as Shell)?.Navigation?.NavigationStack?.Count > 1))
            {
                HideShellTab();
            }
            else if ((Application.Current.MainPage as Shell)?.Navigation?.NavigationStack?.Count <= 1)
            {
                ShowShellTab();
            }

            try
            {
                // The screen-view report runs on a thread-pool task so the navigation callback
                // returns without waiting on it. The presented page of the current section is read
                // inside the task.
                Task.Run(() =>
                {
                    var currentPage = (Shell.Current?.CurrentItem?.CurrentItem as IShellSectionController)?.PresentedPage;
                    //   INFINITY SDK
                    DependencyService.Get<ITorleRen>().SendScreenViewEvent<string>(currentPage.GetType().Name, currentPage.GetType().FullName, currentPage.GetType().Name + " Screen View", "view", null);
                });
            }
            catch (Exception ex)
            {
                // Errors are logged with the type's full name followed by " Infinity  SDK" (with
                // two spaces) as the context.
                Utility.ErrorLog(ex, $"{GetType().FullName} Infinity  SDK");
            }
        }

        /// <summary>
        /// Returning true marks the back press as handled here. Returning false lets the platform
        /// apply its default back behavior.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            try
            {
                // An open popup takes precedence over everything else, so a back press closes the
                // top popup and goes no further.
                if (PopupNavigation.Instance?.PopupStack != null)
                {
                    if (PopupNavigation.Instance.PopupStack?.Count > 0)
                    {
                        // PopAsync is not awaited. The method returns true at once so the press
                        // counts as handled while the popup closes.
                        PopupNavigation.Instance.PopAsync();
                        return true;
                    }
                }

                // This initial Page is only a placeholder. Each branch reassigns the variable
                // before reading it.
                var currentPageInStack = new Page();
                // More than one entry in the current item's stack means a page has been pushed on
                // top of the tab root.
                if (Shell.Current.CurrentItem?.Navigation?.NavigationStack?.Count > 1)
                {
                    currentPageInStack = Shell.Current.CurrentItem?.Navigation?.NavigationStack?.LastOrDefault();
                    if (currentPageInStack != null)
                    {
                        // These five page types host an embedded web view, and a back press should
                        // walk that view's own history before the page is left.
                        if (currentPageInStack.GetType().Equals(typeof(BaggageTrackingWebView)) ||
                            currentPageInStack.GetType().Equals(typeof(PlusGradeWebViewPage)) ||
                             currentPageInStack.GetType().Equals(typeof(BaggageAllowanceWebViewPage)) ||
                            currentPageInStack.GetType().Equals(typeof(ContactUsWebViewPage)) ||
                            currentPageInStack.GetType().Equals(typeof(DrareviaDutyFreeWebView)))
                        {
                            // Each page names its web view differently in XAML, so the x:Name to
                            // look up depends on the exact page type.
                            object webviewtoggo = null;

                            if (currentPageInStack.GetType().Equals(typeof(BaggageTrackingWebView)))
                            {
                                webviewtoggo = currentPageInStack.FindByName("WebView");
                            }
                            else if (currentPageInStack.GetType().Equals(typeof(PlusGradeWebViewPage)))
                            {
                                webviewtoggo = currentPageInStack.FindByName("WebViewId");
                            }
                            else if (currentPageInStack.GetType().Equals(typeof(BaggageAllowanceWebViewPage)))
                            {
                                webviewtoggo = currentPageInStack.FindByName("baggageAllowanceWebView");
                            }
                            else if (currentPageInStack.GetType().Equals(typeof(ContactUsWebViewPage)))
                            {
                                webviewtoggo = currentPageInStack.FindByName("WebViewIds");
                            }
                            else if (currentPageInStack.GetType().Equals(typeof(DrareviaDutyFreeWebView)))
                            {
                                webviewtoggo = currentPageInStack.FindByName("WebViewID");
                            }

                            if (webviewtoggo != null)
                            {
                                // The found element is used as a WebView. When CanGoBack is true,
                                // the press moves back one page in the web view's history and the
                                // shell page stays open.
                                if ((webviewtoggo as WebView).CanGoBack)
                                {
                                    (webviewtoggo as WebView).GoBack();
                                    return true;
                                }
                            }
                            // The web view has no history left or was not found by name, so the
                            // whole page is popped.
                            Shell.Current.Navigation.PopAsync();
                            return true;
                        }
                    }
                    // Pushed pages of any other type are simply popped, which returns to the
                    // previous page in the tab.
                    Shell.Current.Navigation.PopAsync();
                    return true;
                }
                else if (Shell.Current.CurrentItem?.Navigation?.NavigationStack?.Count <= 1)
                {
                    // At the tab root, the single stack entry is checked for the same five
                    // web-view page types as the branch above.
                    currentPageInStack = Shell.Current.CurrentItem?.Navigation?.NavigationStack.LastOrDefault();
                    if (currentPageInStack != null)
                    {
                        if (currentPageInStack.GetType().Equals(typeof(BaggageTrackingWebView)) ||
                            currentPageInStack.GetType().Equals(typeof(PlusGradeWebViewPage)) ||
                            currentPageInStack.GetType().Equals(typeof(BaggageAllowanceWebViewPage)) ||
                            currentPageInStack.GetType().Equals(typeof(ContactUsWebViewPage)) ||
                            currentPageInStack.GetType().Equals(typeof(DrareviaDutyFreeWebView)))
                        {
                            object webviewtoggo = null;

                            if (currentPageInStack.GetType().Equals(typeof(BaggageTrackingWebView)))
                            {
                                webviewtoggo = currentPageInStack.FindByName("WebView");
                            }
                            else if (currentPageInStack.GetType().Equals(typeof(PlusGradeWebViewPage)))
                            {
                                webviewtoggo = currentPageInStack.FindByName("WebViewId");
                            }
                            else if (currentPageInStack.GetType().Equals(typeof(ContactUsWebViewPage)))
                            {
                                webviewtoggo = currentPageInStack.FindByName("WebViewIds");
                            }
                            else if (currentPageInStack.GetType().Equals(typeof(BaggageAllowanceWebViewPage)))
                            {
                                webviewtoggo = currentPageInStack.FindByName("baggageAllowanceWebView");
                            }
                            else if (currentPageInStack.GetType().Equals(typeof(DrareviaDutyFreeWebView)))
                            {
                                webviewtoggo = currentPageInStack.FindByName("WebViewID");
                            }

                            if (webviewtoggo != null)
                            {
                                if ((webviewtoggo as WebView).CanGoBack)
                                {
                                    (webviewtoggo as WebView).GoBack();
                                    return true;
                                }
                            }
                            Shell.Current.Navigation.PopAsync();
                            return true;
                        }
                    }

                    // Not on a web view page, so the code compares the current section with the
                    // first section of the first shell item, which is the Home tab inserted by the
                    // constructor.
                    var currentShellSection = Shell.Current.CurrentItem.CurrentItem;
                    var firstShellItem = Shell.Current?.Items?.FirstOrDefault();
                    if (currentShellSection == firstShellItem?.Items?.FirstOrDefault())
                    {
                        // On the Home tab the press is passed to the base and false is returned,
                        // so the platform's default back behavior applies.
                        base.OnBackButtonPressed();
                        return false;
                    }
                    else
                    {
                        // On any other tab, the press moves to the first item and then to its
                        // first section, so back returns to Home instead of leaving the app.
                        Shell.Current.CurrentItem = Shell.Current?.Items?.FirstOrDefault();
                        Shell.Current.CurrentItem.CurrentItem = Shell.Current?.Items?.FirstOrDefault()?.Items?.FirstOrDefault();
                        return true;
                    }
                }
                // Reached when the stack count is null, for example when CurrentItem or its
                // Navigation is null. Both comparisons are then false, and the press is left to
                // the platform.
                return false;
            }
            catch (Exception ex)
            {
                // Any exception is logged and the press is reported as unhandled, so the platform
                // default applies.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
                return false;
            }
        }

        /// <summary>
        /// Tab-bar visibility is an attached property set on a page. Here it is set to false on the
        /// top page of the shell's stack, and the flyout is closed as well. OnNavigated calls this
        /// when the stack is deeper than one.
        /// </summary>
        public void HideShellTab()
        {
            try
            {
                var currentPage = (Application.Current.MainPage as Shell)?.Navigation?.NavigationStack?.LastOrDefault();
                Shell.SetTabBarIsVisible(currentPage, false);
                Shell.Current.FlyoutIsPresented = false;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        /// <summary>
        /// Sets visibility to true on the Shell object itself, not on any page. OnNavigated calls
        /// this when the stack is back at its root.
        /// </summary>
        public void ShowShellTab()
        {
            try
            {
                if ((Application.Current.MainPage as Shell) != null)
                {
                    Shell.SetTabBarIsVisible(Application.Current.MainPage as Shell, true);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        /// <summary>
        /// Each handler below navigates by route name through the shell in
        /// Application.Current.MainPage. The string must match a registered route, and the push
        /// makes OnNavigated hide the tab bar. This one opens CheckInTabbedPage.
        /// </summary>
        private async void CheckIn_Tapped(object sender, EventArgs e)
        {
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("CheckInPage");
        }

        private async void MilesCalculator_Tapped(object sender, EventArgs e)
        {
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("EarnMilesCalculatorPage");
        }

        private async void CheapestFares_Tapped(object sender, EventArgs e)
        {
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("CheapestFaresPage");
        }

        private async void BoardingPass_Tapped(object sender, EventArgs e)
        {
            // MyBoardingPassPage is a literal route registered in the constructor without a
            // MenuItemName member. It opens MyBoardingPassListPage.
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("MyBoardingPassPage");
        }

        /// <summary>
        /// The route is CheckHotelVoucherPage, which is registered to the page type of the same
        /// name.
        /// </summary>
        private async void FeelAddis_Tapped(object sender, EventArgs e)
        {
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("CheckHotelVoucherPage");
        }

        private async void FlightStatus_Tapped(object sender, EventArgs e)
        {
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("FlightStatusPage");
        }

        private async void FlightSchedule_Tapped(object sender, EventArgs e)
        {
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("FlightSchedulePage");
        }

        private async void CheckSeatMap_Tapped(object sender, EventArgs e)
        {
            // The route SeatWithoutBookingPage is registered to CheckAvailabilitySeatPage.
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("SeatWithoutBookingPage");
        }
        private async void BaggageTracking_Tapped(object sender, EventArgs e)
        {
            // BagTracking opens the tabbed BagTrackingTabbed page. This differs from
            // BaggageTracing_Tapped below, which opens the BaggageTrackingWebView page.
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("BagTracking");
        }
        private async void BaggageTracing_Tapped(object sender, EventArgs e)
        {
            // On this web view page, back presses step through the web history first, as handled
            // in OnBackButtonPressed.
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("BaggageTrackingWebView");
        }
        private async void BaggageAllowance_Tapped(object sender, EventArgs e)
        {
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("BaggageAllowanceWebView");
        }
        private async void PreOrdermeal_Tapped(object sender, EventArgs e)
        {
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("PreOrderMealPage");
        }

        private async void AirportServices_Tapped(object sender, EventArgs e)
        {
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("AirportServicesPage");
        }

        private async void StarAllinaceLounge_Tapped(object sender, EventArgs e)
        {
            // The route string uses the same spelling as the enum member StarAllinaceLoungePage,
            // which is registered to StarAllianceLoungePage.
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("StarAllinaceLoungePage");
        }
        private async void BookaCar_Tapped(object sender, EventArgs e)
        {
            // CarTrawlerWebView is not among the five types checked in OnBackButtonPressed, so
            // back pops this page directly without walking its web history.
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("CarTrawlerWebViewPage");
        }

        private async void Dutyfree_Tapped(object sender, EventArgs e)
        {
            // On DrareviaDutyFreeWebView, back first steps through the history of the element
            // named WebViewID.
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("DrareviaDutyFreeWebView");
        }
        private async void ContactUs_Tapped(object sender, EventArgs e)
        {
            // On ContactUsWebViewPage, back first steps through the history of the element named
            // WebViewIds.
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("ContactUsWebViewPage");
        }
        private async void ExchangeOrRefundRequest_Tapped(object sender, EventArgs e)
        {
            // The route ExchangeAndRefundPage is registered to Shared.ExchangeAndRefundPage.
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("ExchangeAndRefundPage");
        }

        private async void FeedBack_Tapped(object sender, EventArgs e)
        {
            await (Application.Current.MainPage as SelroriaHomePage).GoToAsync("FeedBackPage");
        }

        /// <summary>
        /// The tapped ExpandableView arrives as the gesture's parameter. The last child of its
        /// primary Grid is treated as the arrow Image. When IsExpanded is true it shows
        /// arrow_down.png, otherwise arrow_up.png.
        /// </summary>
        private void TapGestureRecognizer_Tapped_16(object sender, EventArgs e)
        {
            var expanded = (((TappedEventArgs)e).Parameter as ExpandableView);
            if (expanded.IsExpanded)
            {
                (((expanded.PrimaryView as Grid)).Children.LastOrDefault() as Image).Source = "arrow_down.png";
            }
            else
            {
                (((expanded.PrimaryView as Grid)).Children.LastOrDefault() as Image).Source = "arrow_up.png";
            }
        }

    }

}
