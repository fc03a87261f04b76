/*
 * Runs the page that shows available flights for one leg of a one-way or return search. The
 * constructor creates the analytics service and the button lists, builds the XAML, stores the RPH
 * flag, the outbound fare hash code and the PNR, calls Initialize and then records the screen
 * name. Initialize sets the award switch from the global flight details, runs the search for the
 * leg chosen by RPH and adds the scrollable date strip. Tapping a flight passes it to the view
 * model, and toggling the award switch refreshes the results.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlightAvailabilityPage : AvailableFlightXaml
    {
        CustomButton lastClickedButton;
        CustomBoxView lastClickedBoxView;
        Button flightDateTabButton;

        public FlightAvailabilityPage(int RPH, int? selectedOutbounfBrandedFareHashCode, string pnr = null)
        {
            // The analytics service can be missing, which is why the screen name is set only when
            // it is not null.
            firebaseAnalytics = DependencyService.Get<IAnalytics>();
            listButton = new List<CustomButton>();
            BoxViewList = new List<CustomBoxView>();
            InitializeComponent();
            ViewModel.AllSearchResponse = new SearchFinalResponse();
            ViewModel.RPHFlag = RPH;
            ViewModel.SelectedOutboundBrandedFareHashCode = selectedOutbounfBrandedFareHashCode;
            ViewModel.PNR = pnr;
            Initialize();
            if (firebaseAnalytics != null)
            {
                firebaseAnalytics.SetScreenName(ScreenNames.SelectOutboundFlightPage, GetType().Name);
            }
        }
        IAnalytics firebaseAnalytics;

        List<CustomButton> listButton;

        List<CustomBoxView> BoxViewList;

        protected override async void Initialize()
        {
            try
            {
                // PrepareViewModelCommand is given the date scroll view, and the award switch is
                // set from the stored flight details before any search runs.
                ViewModel.PrepareViewModelCommand.Execute(FlightDateScrollView);
                SwitchSelroRiaRedemption.IsToggled = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking;
                ViewModel.AllSearchResponse = new SearchFinalResponse();
                // Multi-city trips have their own availability page (MultiCitiesPage).
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCities)
                {
                    // RPH 1 searches the outbound leg and builds the date strip around the
                    // departure date. Any other value searches the return leg with the chosen
                    // outbound fare hash code, or 0 when none is chosen, and builds the strip
                    // around the return date.
                    if (ViewModel.RPHFlag == 1)
                    {
                        await ViewModel.SearchAvailableFlight(false, 0);

                        ViewModel.AddScrollableDateTap(FlightDateScrollView, 1, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureDate, 11);
                    }
                    else
                    {
                        await ViewModel.SearchAvailableFlight(true, ViewModel.SelectedOutboundBrandedFareHashCode.HasValue ? ViewModel.SelectedOutboundBrandedFareHashCode.Value : 0);

                        ViewModel.AddScrollableDateTap(FlightDateScrollView, 2, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ReturnDate, 11);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
            }
        }

        async void Handle_FlightTapped(object source, ItemTappedEventArgs args)
        {
            // A tapped item that is not a BrandedResultsItineraryPart reaches SelectFlightAsync as
            // null.
            await ViewModel.SelectFlightAsync(args.Item as BrandedResultsItineraryPart);
        }

        async void Handel_redemptionToggled_Button(System.Object source, EventArgs args)
        {
            // The results are refreshed with the switch's new state: true when award redemption is
            // switched on, false when it is off.
            if ((source as Switch).IsToggled)
            {
                await ViewModel.OnRefreshing(true);
            }
            else
            {
                await ViewModel.OnRefreshing(false);
            }
        }
    }

    public class AvailableFlightXaml : BaseContentPage<AvailableFlightViewModel>
    {
    }
}
