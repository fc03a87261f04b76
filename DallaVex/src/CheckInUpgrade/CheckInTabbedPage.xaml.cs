/*
 * Builds a three-tab check-in page (my flight, any flight, frequent flyer) and decides which tab
 * opens first. Each constructor sets the layout direction from the stored language setting,
 * applies iOS tab styling, adds the three child pages in a fixed order, and then picks a tab. Tab
 * choices address the children by index, so index 0 must stay the my-flight page and index 1 the
 * any-flight page. On every appearance after the first, OnAppearing reloads the my-flight list and
 * switches tabs again.
 */
using DallaVex.CheckIn;
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    public partial class CheckInTabbedPage : TabbedPage
    {
        /// <summary>
        /// Marks the first appearance so that OnAppearing leaves the tab choice to the constructor
        /// that one time.
        /// </summary>
        bool IsFirstTime = true;

        public CheckInTabbedPage(bool isAppStart = false)
        {
            InitializeComponent();
            BindingContext = new CheckInTabbedPageViewModel();

            // The stored setting is a string, so it is compared with the enum member's name; a
            // missing Settings.Current or any other value falls back to left-to-right.
            if (Shared.Settings.Current?.LanguageFlowDirection ==
            System.Enum.GetName(typeof(Shared.LanguageFlowDirction), Shared.LanguageFlowDirction.RightToLeft))
            {
                FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                SelectedTabColor = Color.White;
                IconImageSource = "checkin.png";
            }

            // On iOS at app start, the constructor stops here, so no child pages are added and no
            // tab is selected.
            if (isAppStart && Device.RuntimePlatform == Device.iOS)
            {
                return;
            }

            Children.Add(new CheckInMyFlightPage());
            Children.Add(new CheckInAnyFlightPage(null, null));
            Children.Add(new CheckInByFrequentFlyerPage());

            // This call is not awaited, so the constructor returns before the reservations load,
            // and the tab switches once they arrive.
            IsUpcommingTripFound();
        }
               
        public CheckInTabbedPage()
        {
            InitializeComponent();
            BindingContext = new CheckInTabbedPageViewModel();

            if (Shared.Settings.Current?.LanguageFlowDirection ==
            System.Enum.GetName(typeof(Shared.LanguageFlowDirction), Shared.LanguageFlowDirction.RightToLeft))
            {
                FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                SelectedTabColor = Color.White;
                IconImageSource = "checkin.png";
            }

            Children.Add(new CheckInMyFlightPage());
            Children.Add(new CheckInAnyFlightPage(null, null));
            Children.Add(new CheckInByFrequentFlyerPage());

            IsUpcommingTripFound();
        }

        public CheckInTabbedPage(string pnr, string lastName = null)
        {
            InitializeComponent();
            BindingContext = new CheckInTabbedPageViewModel();

            if (Shared.Settings.Current?.LanguageFlowDirection ==
            System.Enum.GetName(typeof(Shared.LanguageFlowDirction), Shared.LanguageFlowDirction.RightToLeft))
            {
                FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
            }

            Children.Add(new CheckInMyFlightPage());
            Children.Add(new CheckInAnyFlightPage(pnr, lastName));
            Children.Add(new CheckInByFrequentFlyerPage());
            // Without a PNR, the first tab comes from the reservation lookup; with one, the
            // any-flight tab opens at once to show the PNR and last name passed to that page.
            if (pnr == null)
                IsUpcommingTripFound();
            else
                CurrentPage = Children[1];

            if (Device.RuntimePlatform == Device.iOS)
            {
                SelectedTabColor = Color.White;
                IconImageSource = "checkin.png";
            }
        }

        /// <summary>
        /// Opens the my-flight tab when at least one reservation is returned, and the any-flight
        /// tab when the result is null or empty.
        /// </summary>
        public async Task IsUpcommingTripFound()
        {
            MyReservation reservation = new MyReservation();
            List<MyReservation> reservations = await reservation.GetMyReservationsAsync();

            if (reservations != null && reservations.Count > 0)
            {
                CurrentPage = Children[0];
            }
            else
            {
                CurrentPage = Children[1];
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (IsFirstTime)
            {
                IsFirstTime = false;
                return;
            }

            // The HUD is disposed when the block exits, including after a caught exception.
            using (new Shared.HUD())
            {
                try
                {
                    // On later appearances, the choice depends on whether the my-flight view model
                    // found an eligible PNR, not just on whether any reservation exists.
                    var viewModel = ((CheckInMyFlightPage)Children[0]).BindingContext as CheckInMyFlightViewModel;
                    await viewModel.PrepareMyReservationList();
                    if (!viewModel.EligablePNRFound)
                    {
                        CurrentPage = Children[1];
                    }
                    else
                    {
                        CurrentPage = Children[0];
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged, so the current tab stays as it was.
                    Utility.ErrorLog(ex, GetType().FullName);
                }
            }
        }
    }
}
