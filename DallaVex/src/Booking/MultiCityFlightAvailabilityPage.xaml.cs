/*
 * Shows the flight options for one leg of a multi-city trip and lets the user pick one. The
 * constructor stores the leg index, the RPH flag and the optional outbound branded-fare hash code
 * on the view model, then calls Initialize. Initialize prepares the view model, sets the award
 * switch from the global booking details and starts the flight search. A tapped flight goes to the
 * view model's selection logic. Toggling the award switch refreshes the results with the new mode.
 */
namespace DallaVex.Booking
{
    #region Using Directives
    using System;
    using Xamarin.Forms;
    using DallaVex.Shared;
    using Plugin.Connectivity;
    #endregion
    public partial class MultiCityFlightAvailabilityPage : MultiCityFlightAvailabilityPageXaml
    {
        #region Constructors
        public MultiCityFlightAvailabilityPage(int RPH, int? selectedOutbounfBrandedFareHashCode, int multiCityCurrentFlightIndex)
        {
            try
            {
                InitializeComponent();
                // A negative index is ignored, and the view model keeps its current
                // MultiCityCurrentFlightIndex.
                if(multiCityCurrentFlightIndex >= 0)
                {
                   this.ViewModel.MultiCityCurrentFlightIndex = multiCityCurrentFlightIndex;
                }
                this.ViewModel.AllSearchResponse = new SearchFinalResponse();
                this.ViewModel.RPHFlag = RPH;
                this.ViewModel.SelectedOutboundBrandedFareHashCode = selectedOutbounfBrandedFareHashCode;

                this.Initialize();
            }
            catch (Exception ex)
            {
                // Constructor failures are logged under the type's full name plus its short name
                // and are not rethrown, so the page is still created.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
        #endregion

        protected override async void Initialize()
        {
            try
            {
                this.ViewModel.PrepareViewModel();
                SwitchSelroRiaRedemption.IsToggled = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking;
                this.ViewModel.AllSearchResponse = new SearchFinalResponse();
                // The search starts with an empty SearchFinalResponse. A missing outbound fare
                // hash code is sent as 0.
                await this.ViewModel.SearchAvailableFlight(false, (this.ViewModel.SelectedOutboundBrandedFareHashCode.HasValue?this.ViewModel.SelectedOutboundBrandedFareHashCode.Value: 0));
            }
            catch (Exception ex)
            {
                // Preparation and search failures are logged together with the current booking
                // details and are not shown to the user here.
                Utility.ErrorLog<SelectedFullFlightDetails>(ex, this.GetType().FullName + "." + this.GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
            }


        }

        async void Handle_FlightTapped(object source, ItemTappedEventArgs args)
        {
            // A tapped item that is not a BrandedResultsItineraryPart reaches the view model as
            // null.
            await this.ViewModel.SelectFlightAsync(args.Item as BrandedResultsItineraryPart);
        }

        async void Handel_redemptionToggled_Button(object source, EventArgs args)
        {

            // The refresh flag mirrors the switch: true after it is turned on, false after it is
            // turned off.
            if ((source as Switch).IsToggled == true)
            {
                await this.ViewModel.OnRefreshing(true);

            }
            else
            {
                await this.ViewModel.OnRefreshing(false);
            }
        }
    }
}
