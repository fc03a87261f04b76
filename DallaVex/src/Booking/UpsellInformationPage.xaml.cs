/*
 * Shows upsell information with a collapsible flight summary panel. The constructor makes a view
 * model the binding context, sets the text direction from the saved language, gives the view model
 * the upsell response and callback, and has it prepare the upsell. On appearing, the view model
 * fills the flight summary panel while a HUD is held. For multi-city trips, tapping the summary
 * expands or collapses that panel, and the view model keeps the collapsed state and height between
 * taps.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
using iOSPage = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;
using iOSSpecific = Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace DallaVex.Booking
{
    public partial class UpsellInformationPage : ContentPage
    {
        /// <summary>
        /// Shared by the constructor, OnAppearing and the tap handler, which all read or change its
        /// state.
        /// </summary>
        readonly UpsellInformationViewModel ViewModel;
        public UpsellInformationPage(UpsellResponse upsellResponse, Action<bool> action)
        {
            // Any failure is logged under this page's type name, so the page may still show in a
            // partly set up state.
            try
            {
                // Assigned before InitializeComponent so that XAML bindings resolve against this
                // view model.
                BindingContext = ViewModel = new UpsellInformationViewModel();
                InitializeComponent();

                var currentLanguage = Settings.Current?.Language;
                // Compares the saved language string with the enum name of Language.dv; a null
                // setting falls through to left-to-right.
                if (currentLanguage == System.Enum.GetName(typeof(Language), Language.dv))
                {
                    FlowDirection = FlowDirection.RightToLeft;
                }
                else
                {
                    FlowDirection = FlowDirection.LeftToRight;
                }

                ViewModel.UpsellResponse = upsellResponse;
                ViewModel.Action = action;
                // Runs only after the response and callback are assigned.
                ViewModel.PrepareUpsell();
                // Clears each selection at once, so rows never stay highlighted.
                UpsellFeaturesList.ItemSelected += (s, e) => { UpsellFeaturesList.SelectedItem = null; };
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            using (new HUD())
            {
                await ViewModel.PrepareFlightSummeryStackViewModel(flightSummeryStackLayout);
                // Keeps the HUD up two more seconds after the summary is built.
                await Task.Delay(2000);
            }
        }
        void OnFlightSummeryTapped(object sender, EventArgs e)
        {
            using (var vm = new BaseViewModel.Busy(ViewModel))
            {
                // Taps on other trip types do nothing.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.MultiCity)
                {
                    // The first tap records the collapsed height, which is used later to dock the
                    // panel again.
                    if (!ViewModel.IsTripSummaryInitialized)
                    {
                        ViewModel.FlightSummaryStackLayoutHeight = flightSummeryStackLayout.Height;
                        ViewModel.IsTripSummaryInitialized = true;
                    }

                    Rectangle rectangle;

                    if (ViewModel.IsTripSummaryCollapsed)
                    {
                        // With a grid height of 800, the panel moves to y 200 with height 600,
                        // covering the bottom three quarters.
                        rectangle = new Rectangle(
                                0,
                                 fullScreenGrid.Height / 4,
                                fullScreenGrid.Width,
                                (fullScreenGrid.Height / 2) + (fullScreenGrid.Height / 4));

                        ViewModel.IsTripSummaryCollapsed = false;

                        var counter = 0;
                        // The first child stays visible in both states, as the collapsed header.
                        foreach (var item in flightSummeryStackLayout.Children)
                        {
                            if (counter > 0)
                            {
                                item.IsVisible = true;
                            }
                            counter++;
                        }
                        stackLayout.IsVisible = false;
                    }
                    else
                    {
                        ViewModel.IsTripSummaryCollapsed = true;

                        // With a grid height of 800 and a stored height of 120, the panel sits at
                        // y 680 with height 120.
                        rectangle = new Rectangle(
                                0,
                                 fullScreenGrid.Height - ViewModel.FlightSummaryStackLayoutHeight,
                                fullScreenGrid.Width,
                                ViewModel.FlightSummaryStackLayoutHeight);

                        var counter = 0;
                        foreach (var item in flightSummeryStackLayout.Children)
                        {
                            if (counter > 0)
                            {
                                item.IsVisible = false;
                            }
                            counter++;
                        }
                        stackLayout.IsVisible = true;
                    }

                    // The 500 ms animation is not awaited.
                    flightSummeryStackLayout.LayoutTo(rectangle, 500, Easing.SpringOut);

                    iOSPage.SafeAreaInsets(On<iOS>());
                }
            }
        }
    }
}
