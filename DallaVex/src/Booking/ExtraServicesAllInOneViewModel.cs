/*
 * Drives an extras screen that sits before payment. From it the user can open an upsell offer, an
 * ancillary list or a seat map, then continue to the payment page. The constructor binds each
 * button command to a private handler. Handlers check connectivity where needed, call the booking
 * or exchange service with the global cookie data, and push pages through the page service
 * singleton. The upsell callback and Continue both refresh the price breakdown and total on the
 * global selected flight details, which is the state shared with later screens. Seat reservation
 * results come back through a MessagingCenter subscription that sets IsSeatReserved.
 */
using DallaVex.Booking.Models.Ancillary;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class ExtraServicesAllInOneViewModel : BaseViewModel
    {
        private UpsellResponse upsellResponse;
        /// <summary>
        /// The availability flags start true, so each option shows until something sets it false.
        /// In this class only IsUpsellAvailable is ever cleared, and only after a successful
        /// upgrade.
        /// </summary>
        private bool isAncillaryAvailable = true;
        private bool isUpsellAvailable = true;
        private bool isSeatMapAvailable = true;
        /// <summary>
        /// Passed unchanged to AncillaryListPage and AncillaryDetailPage. Nothing in this class
        /// assigns it, so the creator of the view model must set it or those pages receive null.
        /// </summary>
        private AncillaryListResponseSabre ancillaryResponse;
        private SeatMapResponse seatMapResponse;
        private string upsellMessage;
        private bool isSeatReserved;
        private List<AncillaryGroup> ancillaryGroups;
        /// <summary>
        /// Must be non-null before the item-selected command runs, because its Name is read. A null
        /// selection throws inside that handler's try and is only logged.
        /// </summary>
        private AncillaryGroup selectedAncillary;
        private FlightInfo flightInfo;

        /// <summary>
        /// Every bindable property uses the same pattern: store the field, then raise
        /// SetPropertyChanged with its own name. Bound views are notified on each set, even when
        /// the value did not change.
        /// </summary>
        public bool IsAncillaryAvailable
        {
            get { return isAncillaryAvailable; }
            set { isAncillaryAvailable = value; SetPropertyChanged(nameof(IsAncillaryAvailable)); }
        }

        public bool IsUpsellAvailable
        {
            get { return isUpsellAvailable; }
            set { isUpsellAvailable = value; SetPropertyChanged(nameof(IsUpsellAvailable)); }
        }

        public bool IsSeatMapAvailable
        {
            get { return isSeatMapAvailable; }
            set { isSeatMapAvailable = value; SetPropertyChanged(nameof(IsSeatMapAvailable)); }
        }

        public AncillaryListResponseSabre AncillaryResponse
        {
            get { return ancillaryResponse; }
            set { ancillaryResponse = value; SetPropertyChanged(nameof(AncillaryResponse)); }
        }

        public UpsellResponse UpsellResponse
        {
            get { return upsellResponse; }
            set { upsellResponse = value; SetPropertyChanged(nameof(UpsellResponse)); }
        }

        public SeatMapResponse SeatMapResponse
        {
            get { return seatMapResponse; }
            set { seatMapResponse = value; SetPropertyChanged(nameof(SeatMapResponse)); }
        }

        public string UpsellMessage
        {
            get { return upsellMessage; }
            set { upsellMessage = value; SetPropertyChanged(nameof(UpsellMessage)); }
        }

        public bool IsSeatReserved
        {
            get { return isSeatReserved; }
            set { isSeatReserved = value; SetPropertyChanged(nameof(IsSeatReserved)); }
        }

        public List<AncillaryGroup> AncillaryGroups
        {
            get { return ancillaryGroups; }
            set { ancillaryGroups = value; SetPropertyChanged(nameof(AncillaryGroups)); }
        }

        public AncillaryGroup SelectedAncillary
        {
            get { return selectedAncillary; }
            set { selectedAncillary = value; SetPropertyChanged(nameof(SelectedAncillary)); }
        }

        public FlightInfo FlightInfo
        {
            get { return flightInfo; }
            set { flightInfo = value; SetPropertyChanged(nameof(FlightInfo)); }
        }

        public ICommand UpsellClickedCommand { get; set; }
        public ICommand AncillaryClickedCommand { get; set; }
        public ICommand SeatMapClickedCommand { get; set; }
        public ICommand OnCloseButtonClickedCommand { get; set; }
        public ICommand ContinueButtonCommand { get; private set; }
        public ICommand OnAncillaryListViewItemSelectedCommand { get; private set; }

        public ExtraServicesAllInOneViewModel()
        {
            // Each Command wraps an async lambda, so the UI's Execute call returns at the first
            // await and the handler finishes later.
            UpsellClickedCommand = new Command(async () => await Upsell_Clicked());
            AncillaryClickedCommand = new Command(async () => await Ancillary_Clicked());
            SeatMapClickedCommand = new Command(async () => await SeatMap_Clicked());
            OnCloseButtonClickedCommand = new Command(() => CloseButton_Clicked());
            ContinueButtonCommand = new Command(async () => await ContinueButtonClicked());
            // The command parameter is ignored and the handler reads SelectedAncillary instead.
            // The view binding must therefore set SelectedAncillary before this command fires.
            OnAncillaryListViewItemSelectedCommand = new Command<AncillaryGroup>(async (selectedAncillaryCommand) => await OnAncillaryGroupListViewItemSelected());
        }

        private async Task SeatMap_Clicked()
        {
            try
            {
                // Without a connection the user gets the network error message and no request is
                // made.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                // The HUD is disposed at the end of the using block, so it stays up through the
                // request and the navigation or toast that follows.
                using (var dependencyService = new HUD())
                {
                    SeatMapResponse seatMapResponse;
                    // Exchange flights fetch the seat map from the exchange service and all other
                    // flights from the booking service. Both calls get the same global cookie data
                    // and header string, and the result goes into the bindable property before it
                    // is checked.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                    {
                        seatMapResponse = await new ExchangeService(new ApiExchangeService()).GetSeatMapAsync(Priority.UserInitiated, new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies }, "Bearer OAUTH-TOKEN");
                        this.SeatMapResponse = seatMapResponse;
                    }
                    else
                    {
                        seatMapResponse = await new BookingService(new ApiBookingService()).GetSeatMapAsync(Priority.UserInitiated, new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies }, "Bearer OAUTH-TOKEN");
                        this.SeatMapResponse = seatMapResponse;
                    }

                    // Navigation needs a non-null response, at least one segment seat map, and a
                    // StatusAPI equal to the name of OperationStatus.Success, compared without
                    // regard to case. Otherwise the first available message is shown: the
                    // comma-joined ErrorList, then MessageAPI, then a generic error. For example,
                    // status "success" with an empty segment list falls through to the error
                    // toasts.
                    if (this.SeatMapResponse != null && this.SeatMapResponse.segmentSeatMaps != null && this.SeatMapResponse.segmentSeatMaps.Count > 0
                        && String.Equals(this.SeatMapResponse?.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                    {
                        await PageService.GetPageServiceInstance.OnPushAsync(new PassengerListForSeatMap(this.SeatMapResponse));
                    }
                    else if (this.SeatMapResponse?.ErrorList != null && this.SeatMapResponse.ErrorList.Count > 0)
                    {
                        string.Join(",", SeatMapResponse.ErrorList).ToToast(ToastNotificationType.Error);
                    }
                    else if (this.SeatMapResponse?.MessageAPI != null)
                    {
                        this.SeatMapResponse.MessageAPI.ToToast(ToastNotificationType.Error);
                    }
                    else
                    {
                        Shared.Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                    }
                }

                // Handle seat reserved event
                MessagingCenter.Subscribe<PassengerListForSeatMapViewModel, string>(this, "SeatReserved", async (sender, arg) =>
                {
                    // This handler is registered after the seat map request whether or not the
                    // seat page opened, but only if nothing before it threw. Only the exact,
                    // case-sensitive string "true" sets IsSeatReserved; any other value clears it.
                    if (arg == "true")
                    {
                        IsSeatReserved = true;
                    }
                    else
                    {
                        IsSeatReserved = false;
                    }
                });
            }
            catch (Exception ex)
            {
                // Exceptions from the service call, the navigation or the subscription are only
                // logged, and the user sees no message from this path.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        private async Task Ancillary_Clicked()
        {
            // Pushes the list with whatever AncillaryResponse holds, with no connectivity check
            // and no exception handling.
            await PageService.GetPageServiceInstance.OnPushAsync(new AncillaryListPage(AncillaryResponse));
        }

        public async Task OnAncillaryGroupListViewItemSelected()
        {
            try
            {
                AncillaryDetailPage ancillaryDetailPage = new AncillaryDetailPage(AncillaryResponse, SelectedAncillary, SelectedAncillary.Name);
                // Any failure while building or pushing the detail page is caught below and
                // logged.
                await PageService.GetPageServiceInstance.OnPushAsync(ancillaryDetailPage);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        private async Task Upsell_Clicked()
        {
            // The callback receives whether the upgrade succeeded. On true it marks the class
            // upgraded, refreshes the price, pops the top page and hides the upsell option. On
            // false it only shows a toast, using the success style.
            await PageService.GetPageServiceInstance.OnPushAsync(new UpsellInformationPage(this.UpsellResponse, async (isUpgraded) =>
            {
                if (isUpgraded)
                {
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsClassUpgraded = true;
                    Shared.Resources.ClassUpgradedSuccessfully.ToToast(ToastNotificationType.Success);
                    SelectFlightResponse selectFlightResponse = new SelectFlightResponse();
                    using (var dependencyService = new HUD())
                    {
                        // The flow is Exchange or Booking, chosen by the same exchange flag. If
                        // the response is null or not successful, the global price stays as it
                        // was, but the pop and the hidden upsell option still happen.
                        selectFlightResponse = await new BookingService(new ApiBookingService()).GetLatestPriceBreakDownAsync(Priority.UserInitiated, new GetCurrentPriceRequest { CookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies }, Flow = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight ? Flow.Exchange : Flow.Booking }, "Bearer OAUTH-TOKEN");

                        if (selectFlightResponse != null && String.Equals(selectFlightResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                        {
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns = selectFlightResponse.productBreakdowns;
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice = selectFlightResponse.total;
                        }
                    }
                    // Runs after the HUD is disposed, so the indicator is gone before the page is
                    // popped.
                    await PageService.GetPageServiceInstance.OnPopAsync();
                    IsUpsellAvailable = false;
                }
                else
                {
                    Shared.Resources.ClassNotUpgraded.ToToast(ToastNotificationType.Success);
                }
            }));
        }

        /// <summary>
        /// Declared async void because the command wraps it in a plain Action. The caller cannot
        /// await it or observe its exceptions.
        /// </summary>
        private async void CloseButton_Clicked()
        {
            if (!await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Shared.Resources.AreYouSure, Shared.Resources.AreYouSureYouWantToCancelThisBooking, Shared.Resources.Yes, Shared.Resources.No))
            {
                return;
            }
            // Runs only after the user confirms. Popping to root leaves the whole booking
            // navigation stack.
            await PageService.GetPageServiceInstance.OnPopToRoot();
        }

        public async Task ContinueButtonClicked()
        {
            // Offline, the user stays on this screen and no price refresh or navigation happens.
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }

            // The globals change only on a successful response. PaymentPage still receives
            // whatever the service returned, even an unsuccessful or null response.
            SelectFlightResponse selectFlightResponse = new SelectFlightResponse();
            using (var dependencyService = new HUD())
            {
                selectFlightResponse = await new BookingService(new ApiBookingService()).GetLatestPriceBreakDownAsync(Priority.UserInitiated, new GetCurrentPriceRequest { CookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies }, Flow = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight ? Flow.Exchange : Flow.Booking }, "Bearer OAUTH-TOKEN");

                if (selectFlightResponse != null && String.Equals(selectFlightResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                {
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns = selectFlightResponse.productBreakdowns;
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice = selectFlightResponse.total;
                }
            }

            PaymentPage paymentPage = new PaymentPage(false, null, false, selectFlightResponse);
            await PageService.GetPageServiceInstance.OnPushAsync(paymentPage);
        }
    }
}
