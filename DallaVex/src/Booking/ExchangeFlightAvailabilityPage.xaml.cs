/*
 * Opens the flight availability page used for an exchange. The constructor builds the XAML, stores
 * the flight index, RPH flag, selected outbound fare hash code and PNR on the inherited view
 * model, and then runs Initialize. Initialize prepares the view model and searches for flights
 * only when the RPH flag is 1. Errors are written to the error log with the page's type name
 * instead of being thrown.
 */
using System;
using System.Runtime.CompilerServices;
using DallaVex.Booking.Models.Ancillary;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExchangeFlightAvailabilityPage : ExchangeFlightAvailabilityXaml
    {
        public ExchangeFlightAvailabilityPage(int RPH, int? selectedOutbounfBrandedFareHashCode, int multiCityCurrentFlightIndex, string pnr = null)
        {
            try
            {
                InitializeComponent();
                // A negative multi-city index leaves the view model's own index value unchanged.
                if (multiCityCurrentFlightIndex >= 0)
                {
                    ViewModel.MultiCityCurrentFlightIndex = multiCityCurrentFlightIndex;
                }
                ViewModel.AllSearchResponse = new ExchangeSearchFinalResponse();
                ViewModel.RPHFlag = RPH;
                ViewModel.SelectedOutboundBrandedFareHashCode = selectedOutbounfBrandedFareHashCode;
                ViewModel.PNR = pnr;
                Initialize();
            }
            catch (Exception ex)
            {
                //log
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        protected override async void Initialize()
        {
            this.ViewModel.PrepareViewModel();
            // The search response is set to a new, empty one again after PrepareViewModel, so the
            // search starts from an empty result.
            ViewModel.AllSearchResponse = new ExchangeSearchFinalResponse();
            try
            {
                // Only an RPH of 1 starts a search here; any other value leaves the empty response
                // in place.
                if (ViewModel.RPHFlag == 1)
                {
                    await ViewModel.SearchAvailableFlight(false, 0);
                }
            }
            catch (Exception ex)
            {
                // The selected flight details are logged along with the exception to give the
                // failure some context.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
            }
        }
    }
    public class ExchangeFlightAvailabilityXaml : BaseContentPage<ExchangeFlightAvailabilityViewModel>
    {
    }
}
