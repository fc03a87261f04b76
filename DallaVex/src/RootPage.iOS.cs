/*
 * iOS root page that builds the app's five tabs and decides what selecting each tab does. Tab
 * order depends on the stored flow direction: with right-to-left, Home is first and More is last;
 * otherwise the list is reversed and Home starts selected at the end. On every tab change it finds
 * the selected index: the Home tab refreshes its welcome text from the login state, and the
 * booking tab is preset with the default airport. The reservations and check-in tabs never stay
 * selected: the handler jumps back to Home and pushes a fresh page through the page service.
 */
using DallaVex.Booking;
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;
using System;
using Xamarin.Forms;

namespace DallaVex
{
    public class RootPageiOS : TabbedPage
    {
        private ILiveChat GetChat = DependencyService.Get<ILiveChat>();

        public RootPageiOS()
        {
            try
            {
                // Hide Navigation Bar and set Title color, background color of ETNavigation Bar
                NavigationPage.SetHasNavigationBar(this, false);
                BarBackgroundColor = Color.White;
                BarTextColor = Color.FromHex("#212121");

                //change title in two language
                string bookEn = Shared.Resources.ResourceManager.GetString("Book", DependencyService.Get<ILocalize>().GetCurrentCultureInfo()) ?? Shared.Resources.Book;

                // The index checks in OnCurrentPageChanged rely on this exact order, so a
                // reordered, added or removed tab has to be matched in both of its branches.
                if (Settings.Current?.LanguageFlowDirection == Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RightToLeft))
                {
                    Children.Add(new AppNavigationPage(new Home()));
                    Children.Add(new AppNavigationPage(new FlightBookingPage(), Title = bookEn));
                    Children.Add(new AppNavigationPage(new MyReservationListPage()));
                    Children.Add(new AppNavigationPage(new CheckInTabbedPage(true)));
                    Children.Add(new AppNavigationPage(new MoreMenuPage()));
                    // Home is index 0 in this order.
                    this.CurrentPage = Children[0];
                }
                else
                {
                    Children.Add(new AppNavigationPage(new MoreMenuPage()));
                    Children.Add(new AppNavigationPage(new CheckInTabbedPage(true)));
                    Children.Add(new AppNavigationPage(new MyReservationListPage()));
                    Children.Add(new AppNavigationPage(new FlightBookingPage(), Title = bookEn));
                    Children.Add(new AppNavigationPage(new Home()));
                    // Home is index 4 in the reversed order, so the app still opens on Home.
                    this.CurrentPage = Children[4];
                }
            }
            catch (Exception error)
            {
                Utility.ErrorLog(error, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        /// <summary>
        /// Each branch reaches a tab's view model by casting the child to NavigationPage, its root
        /// page to the expected page type, and its BindingContext to the view model. Because of
        /// this the indices must line up with the order built in the constructor.
        /// </summary>
        protected async override void OnCurrentPageChanged()
        {
            try
            {
                base.OnCurrentPageChanged();
                // Tabs are added one at a time, so this guard keeps the index casts from running
                // until all five children exist.
                if (Children.Count == 5)
                {
                    // Uses the same setting and comparison as the constructor so that the indices
                    // match the tab order chosen there.
                    if (Settings.Current?.LanguageFlowDirection == Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RightToLeft))
                    {
                        if (Children.IndexOf(CurrentPage) == 0)
                        {
                            // A personal greeting needs both a non-empty FlyerID and the
                            // LoggedMember login type. For example, a Title of "mr" and a LastName
                            // of "smith" become "Welcome Mr Smith" after each gets its first
                            // letter uppercased. Other users get the generic welcome and the
                            // invitation to join.
                            if (!String.IsNullOrEmpty(Settings.Current.FlyerID) && Settings.Current.LoginType != null && Settings.Current.LoginType == Enum.GetName(typeof(LoginType), LoginType.LoggedMember))
                            {
                                (((Children[0] as NavigationPage).RootPage as Home).BindingContext as HomeViewModel).WelcomeTitle = string.Format("{0} {1} {2}",
                                                Shared.Resources.Welcome, Utility.FirstLetterToUpper(Settings.Current.Title), Utility.FirstLetterToUpper(Settings.Current.LastName));
                                (((Children[0] as NavigationPage).RootPage as Home).BindingContext as HomeViewModel).WelcomeDescription = Shared.Resources.YouHaveNowAWorldOfOpportunitiesInFrontOfYouToEarnMilesBookNow;
                            }
                            else
                            {
                                (((Children[0] as NavigationPage).RootPage as Home).BindingContext as HomeViewModel).WelcomeTitle = Shared.Resources.Welcome;
                                (((Children[0] as NavigationPage).RootPage as Home).BindingContext as HomeViewModel).WelcomeDescription = Shared.Resources.BeSelroRiaMemberAndEnjoyAWorldOfExclusiveRewards;
                            }
                        }
                        else if (Children.IndexOf(CurrentPage) == 1)
                        {
                            // DefaultAirport is expected as "Name (XYZ)". For "Springfield (SPR)",
                            // '(' is at index 12, so the code is Substring(13, 3) = "SPR" and the
                            // name is Substring(0, 11) = "Springfield". A value with no '(' gives
                            // a negative length for the name, which throws into the catch below.
                            if (!String.IsNullOrEmpty(Settings.Current.DefaultAirport))
                            {
                                (((Children[1] as NavigationPage).RootPage as FlightBookingPage).BindingContext as FlightBookingPageViewModel).DepartureAirportCode = Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3);
                                (((Children[1] as NavigationPage).RootPage as FlightBookingPage).BindingContext as FlightBookingPageViewModel).DepartureAirportName = Settings.Current.DefaultAirport.Substring(0, Settings.Current.DefaultAirport.IndexOf('(') - 1);
                                (((Children[1] as NavigationPage).RootPage as FlightBookingPage).BindingContext as FlightBookingPageViewModel).OnInitializeViewModel.Execute(null);
                            }
                        }
                        else if (Children.IndexOf(CurrentPage) == 2)
                        {
                            // Switching back to Home before the push runs this handler again for
                            // the Home index, which refreshes the welcome text. The reservations
                            // tab itself is never left selected.
                            this.CurrentPage = Children[0];
                            var myReservationPage = new MyReservationListPage();
                            myReservationPage.BarBackgroundColor = Color.White;
                            await PageService.GetPageServiceInstance.OnPushAsync(myReservationPage);
                        }
                        else if (Children.IndexOf(CurrentPage) == 3)
                        {
                            this.CurrentPage = Children[0];
                            // The pushed check-in page uses the parameterless constructor, while
                            // the tab instance was built with true.
                            var checkInLoginPage = new CheckInTabbedPage();
                            checkInLoginPage.BarBackgroundColor = Color.White;
                            await PageService.GetPageServiceInstance.OnPushAsync(checkInLoginPage);
                        }
                    }
                    else
                    {
                        // Mirrors the right-to-left branch with the reversed indices: Home is 4,
                        // booking is 3, reservations is 2 and check-in is 1.
                        if (Children.IndexOf(CurrentPage) == 4)
                        {
                            if (!String.IsNullOrEmpty(Settings.Current.FlyerID) && Settings.Current.LoginType != null && Settings.Current.LoginType == Enum.GetName(typeof(LoginType), LoginType.LoggedMember))
                            {
                                (((Children[4] as NavigationPage).RootPage as Home).BindingContext as HomeViewModel).WelcomeTitle = string.Format("{0} {1} {2}",
                                                Shared.Resources.Welcome, Utility.FirstLetterToUpper(Settings.Current.Title), Utility.FirstLetterToUpper(Settings.Current.LastName));
                                (((Children[4] as NavigationPage).RootPage as Home).BindingContext as HomeViewModel).WelcomeDescription = Shared.Resources.YouHaveNowAWorldOfOpportunitiesInFrontOfYouToEarnMilesBookNow;
                            }
                            else
                            {
                                (((Children[4] as NavigationPage).RootPage as Home).BindingContext as HomeViewModel).WelcomeTitle = Shared.Resources.Welcome;
                                (((Children[4] as NavigationPage).RootPage as Home).BindingContext as HomeViewModel).WelcomeDescription = Shared.Resources.BeSelroRiaMemberAndEnjoyAWorldOfExclusiveRewards;
                            }
                        }
                        else if (Children.IndexOf(CurrentPage) == 3)
                        {
                            // Same "Name (XYZ)" parsing as the right-to-left branch, applied to
                            // the booking tab at index 3.
                            if (!String.IsNullOrEmpty(Settings.Current.DefaultAirport))
                            {
                                (((Children[3] as NavigationPage).RootPage as FlightBookingPage).BindingContext as FlightBookingPageViewModel).DepartureAirportCode = Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3);
                                (((Children[3] as NavigationPage).RootPage as FlightBookingPage).BindingContext as FlightBookingPageViewModel).DepartureAirportName = Settings.Current.DefaultAirport.Substring(0, Settings.Current.DefaultAirport.IndexOf('(') - 1);
                                (((Children[3] as NavigationPage).RootPage as FlightBookingPage).BindingContext as FlightBookingPageViewModel).OnInitializeViewModel.Execute(null);
                            }
                        }
                        else if (Children.IndexOf(CurrentPage) == 2)
                        {
                            // Returns to Home at index 4 before pushing, as the other branch does
                            // with index 0.
                            this.CurrentPage = Children[4];
                            var myReservationPage = new MyReservationListPage();
                            myReservationPage.BarBackgroundColor = Color.White;
                            await PageService.GetPageServiceInstance.OnPushAsync(myReservationPage);
                        }
                        else if (Children.IndexOf(CurrentPage) == 1)
                        {
                            // The check-in tab at index 1 also redirects to Home and shows a
                            // separately created check-in page instead.
                            this.CurrentPage = Children[4];
                            var checkInLoginPage = new CheckInTabbedPage();
                            checkInLoginPage.BarBackgroundColor = Color.White;
                            await PageService.GetPageServiceInstance.OnPushAsync(checkInLoginPage);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                Utility.ErrorLog(error, $"{GetType().FullName}.{GetType().Name}");
            }
        }
    }
}
