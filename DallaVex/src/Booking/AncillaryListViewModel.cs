/*
 * Runs the page that lists extra groups. Tapping a group pushes its detail page. Continue either
 * pops back or, in the reservation flow, refreshes the price and opens payment. Close asks for
 * confirmation before leaving. IsFromMyReservation picks the branch in every handler. FlightInfo
 * is shared state: Continue and the detail page's callback both write its CashTotalCost, so it
 * must be set first. PrepareFlightSummeryStackViewModel builds it only outside the reservation
 * flow.
 */
using DallaVex.Booking.Models.Ancillary;
using DallaVex.Booking.ViewModels.BookingShared;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// View model for the list of extra groups. It shows the trip summary, opens a group's detail
    /// page, and in the reservation flow continues to payment with the refreshed total.
    /// </summary>
    public class AncillaryListViewModel : BaseViewModel
    {
        IAncillaryService AncillaryService;
        IApiAncillaryService apiAncillaryService;

        public List<AncillaryGroup> ancillaryGroups;
        public AncillaryGroup selectedAncillary;

        AncillaryListResponseSabre ancillaryResponse;
        /// <summary>
        /// Starts as true, so the trip summary is shown collapsed until something changes it.
        /// </summary>
        private bool isTripSummaryCollapsed = true;
        private FlightInfo flightInfo;
        private string buttonText;
        private bool isTotalTaxVisible;
        public AncillaryListResponseSabre AncillaryResponse
        {
            get
            {
                return ancillaryResponse;
            }
            set
            {
                ancillaryResponse = value;
                SetPropertyChanged(nameof(AncillaryResponse));
            }
        }

        /// <summary>
        /// OnAncillaryGroupListViewItemSelected reads this property, so the list's selection
        /// binding must set it before the item command fires.
        /// </summary>
        public AncillaryGroup SelectedAncillary
        {
            get
            {
                return selectedAncillary;
            }
            set
            {
                selectedAncillary = value;
                SetPropertyChanged(nameof(SelectedAncillary));
            }
        }

        public List<AncillaryGroup> AncillaryGroups
        {
            get
            {
                return ancillaryGroups;
            }
            set
            {
                ancillaryGroups = value;
                SetPropertyChanged(nameof(AncillaryGroups));
            }
        }

        public FlightInfo FlightInfo
        {
            get
            {
                return flightInfo;
            }

            set
            {
                flightInfo = value;
                SetPropertyChanged(nameof(FlightInfo));
            }
        }

        public bool IsTripSummaryCollapsed
        {
            get
            {
                return isTripSummaryCollapsed;
            }

            set
            {
                isTripSummaryCollapsed = value;
                SetPropertyChanged(nameof(IsTripSummaryCollapsed));
            }
        }

        public double FlightSummaryStackLayoutHeight { get; set; }

        public string ButtonText
        {
            get
            {
                return buttonText;
            }
            set
            {
                buttonText = value;
                SetPropertyChanged(nameof(ButtonText));
            }
        }

        public bool IsTotalTaxVisible
        {
            get
            {
                return isTotalTaxVisible;
            }
            set
            {
                isTotalTaxVisible = value;
                SetPropertyChanged(nameof(IsTotalTaxVisible));
            }
        }

        public bool IsTripSummaryInitialized { get; set; }
        public ICommand OnAncillaryListViewItemSelectedCommand { get; private set; }
        public ICommand ContinueButtonCommand { get; private set; }
        public bool IsFromMyReservation { get; set; }
        public ICommand OnCloseButtonClickedCommand { get; set; }
        /// <summary>
        /// IsTicketed, PNR and InitializeSeatsMTOResponse are handed on unchanged to each detail
        /// page, and PNR also goes to the payment page.
        /// </summary>
        public bool IsTicketed { get; set; }
        public string PNR { get; set; }
        public InitializeSeatsMTOResponse InitializeSeatsMTOResponse { get; set; }
        public AncillaryListViewModel()
        {
            // The command's AncillaryGroup argument is not used. The handler reads
            // SelectedAncillary instead.
            OnAncillaryListViewItemSelectedCommand = new Command<AncillaryGroup>(async (AncillaryGroup selectedAncillaryCommand) => await OnAncillaryGroupListViewItemSelected());
            ContinueButtonCommand = new Command(async () => await ContinueButtonClicked());
            OnCloseButtonClickedCommand = new Command(() => CloseButton_Clicked());
            apiAncillaryService = new ApiAncillaryService();
            AncillaryService = new AncillaryService(apiAncillaryService);
        }
        /// <summary>
        /// Outside the reservation flow, FlightInfo is rebuilt from the given layout on every call,
        /// replacing any earlier value.
        /// </summary>
        public async Task PrepareFlightSummeryStackViewModel(StackLayout flightSummeryStackLayout)
        {
            // This short delay yields before the summary is read from the layout.
            await Task.Delay(10);
            // In the reservation flow, FlightInfo is not built here. It must already be set,
            // because the cost is written into it later.
            if (!IsFromMyReservation)
            {
                // This fresh instance is replaced at once by the object FlightSummery returns.
                FlightInfo = new FlightInfo();
                FlightInfo = FlightSummeryStackLayoutViewModel.FlightSummery(flightSummeryStackLayout);
            }
        }
        /// <summary>
        /// The connection check runs before the flow test, so while offline even the plain pop
        /// outside the reservation flow is skipped and only the network message appears.
        /// </summary>
        public async Task ContinueButtonClicked()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                // Outside the reservation flow, Continue only returns to the previous page. The
                // extras were already added on the detail page.
                if (IsFromMyReservation)
                {
                    // The variable is declared outside the HUD block because the checks below run
                    // after the HUD is disposed and still need the result.
                    SelectFlightResponse selectFlightResponse = new SelectFlightResponse();
                    using (HUD hud = new HUD())
                    {
                        // Inside this branch IsFromMyReservation is true, so the flow sent here is
                        // always AEMR.
                        selectFlightResponse = await new BookingService(new ApiBookingService())
                                .GetLatestPriceBreakDownAsync(Priority.UserInitiated, new GetCurrentPriceRequest
                                {
                                    CookieSabreDataRequest = new CookieSabreDataRequest
                                    {
                                        SabreCookies = SabreCookieGlobalVariables.SabreCookies
                                    },
                                    Flow = IsFromMyReservation ? Flow.AEMR : (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight ? Flow.ADVANCE_EXCHANGE : Flow.NORMAL)
                                }, "Bearer OAUTH-TOKEN");
                        // On success, the shared flight details take the new breakdowns and total,
                        // the same update the detail page makes in its own Continue.
                        if (selectFlightResponse != null && string.Equals(selectFlightResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                        {
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns = selectFlightResponse.productBreakdowns;
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice = selectFlightResponse.total;
                        }
                    }
                    // The success test is repeated here, and at least one total alternative is
                    // also required. Otherwise the user is asked to add an extra and stays on this
                    // page.
                    if (selectFlightResponse != null && string.Equals(selectFlightResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase)
                        && selectFlightResponse.total?.alternatives != null && selectFlightResponse.total.alternatives.Count > 0)
                    {
                        // Only the first entry of the first alternative supplies the currency and
                        // the amount.
                        if (selectFlightResponse.total.alternatives[0]?.Count > 0 && selectFlightResponse.total.alternatives[0][0] != null)
                        {
                            string currency = selectFlightResponse.total.alternatives[0][0].currency;
                            // The "FFCURRENCY" code is shown with the Miles label.
                            if (currency == "FFCURRENCY")
                            {
                                currency = Resources.Miles;
                            }
                            // The amount is rounded up to a whole number with invariant grouping.
                            // For example, 1234.2 becomes "1,235".
                            FlightInfo.CashTotalCost = $"{currency} " + String.Format(CultureInfo.InvariantCulture, "{0:n0}", (Int32)Math.Ceiling(selectFlightResponse.total.alternatives[0][0].amount));

                            // This code is to avoid instances where the total price is 0 and then the user enters the Payment Page.
                            if (selectFlightResponse.total.alternatives[0][0].amount <= 0)
                            {
                                // By this point CashTotalCost already holds the new total, so a
                                // zero total still shows in the summary while navigation is
                                // blocked.
                                AppUserFreindlyMessage.StatusNotOkMessage(Resources.PleaseAddAncillaryToContinue);
                                return;
                            }


                            // The payment page gets the refreshed response and the FlightInfo
                            // carrying the formatted total.
                            PaymentPage paymentPage = new PaymentPage(IsFromMyReservation, PNR, false, selectFlightResponse, Keys.Ancillary, FlightInfo);
                            await PageService.GetPageServiceInstance.OnPushAsync(paymentPage);
                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.PleaseAddAncillaryToContinue);
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.PleaseAddAncillaryToContinue);
                    }
                }
                else
                {
                    // Outside the reservation flow no price is fetched. Continue only returns to
                    // the previous page.
                    await PageService.GetPageServiceInstance.OnPopAsync();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        public async Task OnAncillaryGroupListViewItemSelected()
        {
            AncillaryDetailPage ancillaryDetailPage;
            if (IsFromMyReservation)
            {
                // In the reservation flow, the detail page gets a callback that updates the shown
                // cost and then pops the detail page.
                ancillaryDetailPage = new AncillaryDetailPage(AncillaryResponse, SelectedAncillary, SelectedAncillary.Name, IsFromMyReservation, IsTicketed, InitializeSeatsMTOResponse, PNR, async (double totalPrice, string totalPriceCurrency) =>
                {
                    // The detail view model passes in the sum of its "ancillary" breakdown
                    // amounts. For example, 12.5 with "FFCURRENCY" is rounded up and shown as the
                    // Miles label followed by 13.
                    if (totalPriceCurrency == "FFCURRENCY")
                    {
                        totalPriceCurrency = Resources.Miles;
                    }
                    FlightInfo.CashTotalCost = $"{totalPriceCurrency} " + String.Format(CultureInfo.InvariantCulture, "{0:n0}", (Int32)Math.Ceiling(totalPrice));
                    // The detail view model calls this callback instead of popping, so this pop is
                    // what closes the detail page in the reservation flow.
                    await PageService.GetPageServiceInstance.OnPopAsync();
                });
            }
            else
            {
                // With a null callback, the detail page's Continue just pops back.
                ancillaryDetailPage = new AncillaryDetailPage(AncillaryResponse, SelectedAncillary, SelectedAncillary.Name, IsFromMyReservation, IsTicketed, InitializeSeatsMTOResponse, PNR, null);
            }
            // Both branches push the detail page. They differ only in the callback, and
            // SelectedAncillary must be non-null because its Name is read above.
            await PageService.GetPageServiceInstance.OnPushAsync(ancillaryDetailPage);
        }

        /// <summary>
        /// This handler is async void, so the command that invokes it cannot await it.
        /// </summary>
        private async void CloseButton_Clicked()
        {
            // Cancelling asks for confirmation. A reservation pops one page, while a new booking
            // returns to the root page.
            bool isOkay = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.AreYouSureYouWantToCancelThisBooking, Resources.Yes, Resources.No);
            // Choosing No leaves the navigation stack as it is.
            if (isOkay)
            {
                if (IsFromMyReservation)
                {
                    await PageService.GetPageServiceInstance.OnPopAsync();
                }
                else
                {
                    await PageService.GetPageServiceInstance.OnPopToRoot();
                }
            }
        }
    }
}
