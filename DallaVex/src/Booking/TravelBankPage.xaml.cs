using DallaVex.Shared;
using Newtonsoft.Json;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TravelBankPage : TravelBankPageXaml
    {
        /// <summary>
        /// Gets or sets the last selected payment option grid.
        /// </summary>
        /// <value>The last selected payment option grid.</value>
        public Grid LastSelectedPaymentOptionGrid { get; set; }

        /// <summary>
        /// Gets or sets the height of the flight summary stack layout.
        /// </summary>
        /// <value>The height of the flight summary stack layout.</value>
        public double FlightSummaryStackLayoutHeight { get; set; }

        private bool isPageBelowRemoved;

        // The menu's TravelBankPage route creates the page without arguments.
        public TravelBankPage() : this(false) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TravelBankPage"/> class.
        /// </summary>
        /// <param name="isFromPaymentPage">
        /// if set to <c>true</c> [is from payment page].
        /// </param>
        /// <param name="isHoldOn">If set to <c>true</c> [is hold on].</param>
        /// <param name="paymentOptionsResponse">The payment options response.</param>
        /// <param name="isFromMyReservation">
        /// If set to <c>true</c> [is from my reservation].
        /// </param>
        /// <param name="FlightInfo">The flight information.</param>
        /// <param name="paymentType">Type of the payment.</param>
        public TravelBankPage(bool isFromPaymentPage = false,
            bool isHoldOn = false,
            PaymentOptionResponse paymentOptionsResponse = null,
            bool isFromMyReservation = false,
            FlightInfo FlightInfo = null,
            string paymentType = null)
        {
            try
            {
                if (FlightInfo != null)
                {
                    ViewModel.FlightInformation = FlightInfo;
                }
                else
                {
                    ViewModel.FlightInformation = new FlightInfo();
                }

                ViewModel.IsFromMyReservation = isFromMyReservation;

                ViewModel.PaymentType = paymentType;

                ViewModel.IsHoldOn = isHoldOn;

                ViewModel.PaymentOptionsResponse = paymentOptionsResponse;
                ViewModel.IsFromPaymentPage = isFromPaymentPage;

                ViewModel.Maximum = 2;
                ViewModel.Minimum = 1;

                if (ViewModel.PaymentOptionsResponse != null)
                {
                    // Only the travel bank ("TB") product's combinableWith list decides which products are
                    // offered. If there is no such product, or its list is null,
                    // PaymentOptionResponseList stays empty. Products keep their response order,
                    // and TB itself is listed only if its own list names it.
                    var travelbankitem = ViewModel.PaymentOptionsResponse.payment.paymentProducts.Where(p => p.paymentInfo.paymentCode == PaymentCodes.TB.ToString()).FirstOrDefault();
                    List<string> combinableWith = travelbankitem?.paymentInfo?.combinableWith;

                    if (combinableWith != null)
                    {
                        foreach (PaymentProduct product in paymentOptionsResponse.payment.paymentProducts)
                        {
                            if (combinableWith.Contains(product.paymentInfo.paymentCode))
                            {
                                ViewModel.PaymentOptionResponseList.Add(product);
                            }
                        }
                    }
                }

                // The view model is filled before the XAML is loaded, so bindings see these values
                // on their first read.
                InitializeComponent();

                // This must follow InitializeComponent, because the stack layout it passes only
                // exists once the XAML is loaded.
                ViewModel.PreparePaymentDetailsCommand.Execute(flightSummeryStackLayout);

                if (isFromPaymentPage)
                {
                    ViewModel.Title = Shared.Resources.Payment;

                    if (ViewModel.IsUserLoggedIn)
                    {
                        ViewModel.IsTravelBankCardView = true;
                    }
                    else
                    {
                        ViewModel.IsTravelBankCardView = false;
                    }

                    // Travel Bank Info hiding and showing
                    travelBankLabelInfo.IsVisible = false;
                    travelBankHeaderDivider.IsVisible = false;

                    ViewModel.TravelBankInfo = Shared.Resources.TravelBankAccount;
                    ViewModel.IsCancelShow = true;
                    ViewModel.ToolbarItemName = Shared.Resources.Cancel;
                }
                else
                {
                    ViewModel.IsTravelBankCardView = false;

                    // Travel Bank Info hiding and showing
                    travelBankLabelInfo.IsVisible = true;
                    travelBankHeaderDivider.IsVisible = true;
                    ViewModel.Title = Shared.Resources.TravelBank;
                    ViewModel.TravelBankInfo = Shared.Resources.WelcomeTravelBank;

                    ViewModel.IsCancelShow = false;
                    ViewModel.ToolbarItemName = Shared.Resources.LogOut;
                }

                // This overrides the toolbar name set in either branch above, so the final label
                // depends only on whether the user is logged in.
                if (ViewModel.IsUserLoggedIn)
                {
                    ViewModel.ShowLogOutToolbarItemsItems = true;
                    ViewModel.ToolbarItemName = Shared.Resources.LogOut;
                }
                else
                {
                    ViewModel.ShowLogOutToolbarItemsItems = false;
                    ViewModel.ToolbarItemName = Shared.Resources.Cancel;
                }

                TapGestureRecognizer flightSummaryStackLayoutTapGesture = new TapGestureRecognizer();
                flightSummaryStackLayoutTapGesture.Tapped += (source, eve) =>
                {
                    OnFlightSummeryTapped();
                };

                flightSummeryStackLayout.GestureRecognizers.Add(flightSummaryStackLayoutTapGesture);
            }
            catch (Exception Ex)
            {
                // Any failure is logged and swallowed, so the page can still be shown with only
                // part of its setup done.
                Utility.ErrorLog(Ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// When overridden, allows application developers to customize behavior immediately prior to the <see
        /// cref="T:Xamarin.Forms.Page" /> becoming visible to the user.
        /// </summary>
        protected override async void OnAppearing()
        {
            OnTravelBankPageAppearing();

            // The page below is removed at most once, so that back navigation does not return to it; appearing again (back from a page opened here) removes nothing more.
            if (!isPageBelowRemoved)
            {
                isPageBelowRemoved = true;
                await Navigation.RemovePageBelow(this);
            }

            if (ViewModel is TravelBankPageViewModel travelBankPageViewModel)
            {
                travelBankPageViewModel.Initialize();
            }
        }

        /// <summary>
        /// Removes the unused row.
        /// </summary>
        /// <returns>The unused row.</returns>
        /// <param name="paymentOptionGrid">Payment option grid.</param>
        public async Task<Grid> RemoveUnusedRow(Grid paymentOptionGrid)
        {
            // The delay makes the method always complete asynchronously, so the grid and stack
            // changes run after the caller's current work continues.
            await Task.Delay(10);

            if (paymentOptionGrid != null && paymentOptionGrid.Children.Count > 0)
            {
                // A null or childless grid skips this block entirely: the stack keeps its old
                // contents and visibility, and the same grid is returned.
                PaymentOptionStackLayout.IsVisible = true;

                if (PaymentOptionStackLayout.Children.Count > 0)
                {
                    PaymentOptionStackLayout.Children.Clear();
                }

                // Rows needed is the ceiling of children divided by columns. For example, 5
                // children in 2 columns gives 2 + 1 = 3 rows, so any fourth or later row
                // definition is dropped.
                int number = (paymentOptionGrid.Children.Count / paymentOptionGrid.ColumnDefinitions.Count) + ((paymentOptionGrid.Children.Count % paymentOptionGrid.ColumnDefinitions.Count) > 0 ? 1 : 0);

                if (paymentOptionGrid.RowDefinitions.Count > number)
                {
                    // Rows are removed from the last index downward, so each RemoveAt leaves the
                    // lower indices still to be visited unchanged.
                    for (int i = paymentOptionGrid.RowDefinitions.Count - 1; i >= number; i--)
                    {
                        if (paymentOptionGrid.RowDefinitions.Count > i)
                        {
                            paymentOptionGrid.RowDefinitions.RemoveAt(i);
                        }
                    }
                }

                PaymentOptionStackLayout.Children.Add(paymentOptionGrid);
            }

            return paymentOptionGrid;
        }

        /// <summary>
        /// Ons the payment option card tapped.
        /// </summary>
        /// <param name="source">Source.</param>
        private async void OnPaymentOptionCard_Tapped(object source, EventArgs arg)
        {
            // Taps that arrive while a previous tap is still being handled are ignored. The Busy
            // scope clears the flag when it is disposed, even on the early return.
            if (IsBusy)
            {
                return;
            }

            using (new BaseViewModel.Busy(ViewModel))
            {
                Grid paymentoptionGrid = source as Grid;

                if (paymentoptionGrid != null)
                {
                    // This is a short press animation of about 150 ms, run before the selection
                    // changes.
                    await paymentoptionGrid.ScaleTo(0.9, 50, Easing.Linear);
                    await Task.Delay(50);
                    await paymentoptionGrid.ScaleTo(1, 50, Easing.Linear);

                    // The first child of each option grid is treated as the selection marker
                    // label. Hiding the previous one leaves only one option marked.
                    if (LastSelectedPaymentOptionGrid != null && LastSelectedPaymentOptionGrid.Children.Count > 0)
                    {
                        (LastSelectedPaymentOptionGrid.Children[0] as Label).IsVisible = false;
                    }

                    LastSelectedPaymentOptionGrid = paymentoptionGrid;

                    string SelectedPaymentCode = paymentoptionGrid.ClassId;

                    if (paymentoptionGrid.Children.Count > 0)
                    {
                        (paymentoptionGrid.Children[0] as Label).IsVisible = true;
                    }

                    // An empty ClassId still moves the marker to this grid, but the selection is
                    // cleared and an error toast is shown.
                    if (string.IsNullOrEmpty(SelectedPaymentCode))
                    {
                        ViewModel.IsPaymentOptionSelected = false;
                        Shared.Resources.UnknownPaymentOption.ToToast(ToastNotificationType.Error);
                        return;
                    }
                    else
                    {
                        ViewModel.IsPaymentOptionSelected = true;
                        ViewModel.SelectedPaymentCode = SelectedPaymentCode;
                    }

                    // The comparison ignores case and matches against the enum member's name.
                    if (SelectedPaymentCode.Equals(PaymentCodes.BT.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        List<string> bankTransferDetail = new List<string>
                        {
                            "Name of the Bank - NEDBANK",
                            "Account Number – 0000000000",
                            "Branch Code – 198765",
                            "Swift Code – NEDSZAJJ"
                        };

                        await PageService.GetPageServiceInstance.OnDisplayActionSheet(Shared.Resources.DetailforBankPayments, Shared.Resources.Ok, null, bankTransferDetail.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Yes_s the radio button_clicked.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        private void Yes_RadioButton_Clicked(object sender, EventArgs e)
        {
            ViewModel.ShowOtherPaymentOptions = false;
        }

        /// <summary>
        /// Nos the radio button clicked 1.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        private void No_RadioButton_Clicked_1(object sender, EventArgs e)
        {
            ViewModel.ShowOtherPaymentOptions = true;
        }

        /// <summary>
        /// Called when flights the summery tapped.
        /// </summary>
        private void OnFlightSummeryTapped()
        {
            try
            {
                using (new BaseViewModel.Busy(ViewModel))
                {
                    // Only return trips expand or collapse. For other trip types a tap does
                    // nothing.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.Return)
                    {
                        // The height is captured once, on the first tap, while the summary is
                        // still at its collapsed size. It is then reused as the collapsed height.
                        if (!ViewModel.IsTripSummaryInitialized)
                        {
                            // StackLayout might not have been rendered by now, it is needed to get proper height
                            FlightSummaryStackLayoutHeight = flightSummeryStackLayout.Height;
                            ViewModel.IsTripSummaryInitialized = true;
                        }

                        // Expanded, the summary spans from a quarter of the screen down to the
                        // bottom. For example, with a height of 800 it starts at y 200 and is 600
                        // tall.
                        Rectangle rectangle;

                        if (ViewModel.IsTripSummaryCollapsed)
                        {
                            // to expanded  view

                            rectangle = new Rectangle(
                            0,
                            fullScreenGrid.Height / 4,
                            fullScreenGrid.Width,
                            (fullScreenGrid.Height / 2) + (fullScreenGrid.Height / 4));

                            ViewModel.IsTripSummaryCollapsed = false;
                            // Starting the counter at 1 keeps every child visible when expanded.
                            int counter = 1;
                            foreach (View eachChild in flightSummeryStackLayout.Children)
                            {
                                if (counter > 0)
                                {
                                    eachChild.IsVisible = true;
                                }
                                else
                                {
                                    eachChild.IsVisible = false;
                                }

                                counter++;
                            }

                            stackLayout.IsVisible = false;
                        }
                        else
                        {
                            ViewModel.IsTripSummaryCollapsed = true;

                            // Collapsed, the summary is anchored to the bottom edge at its first
                            // measured height.
                            rectangle = new Rectangle(
                                0,
                                fullScreenGrid.Height - FlightSummaryStackLayoutHeight,
                                fullScreenGrid.Width,
                                FlightSummaryStackLayoutHeight);

                            // Starting at -1 keeps the first two children visible (counter values
                            // -1 and 0) and hides all later ones.
                            int counterElements = -1;
                            foreach (View eachChild in flightSummeryStackLayout.Children)
                            {
                                if (counterElements > 0)
                                {
                                    eachChild.IsVisible = false;
                                }
                                else
                                {
                                    eachChild.IsVisible = true;
                                }

                                counterElements++;
                            }

                            stackLayout.IsVisible = true;
                        }

                        // The layout animation is not awaited, so the Busy scope ends before the
                        // 500 ms animation finishes.
                        flightSummeryStackLayout.LayoutTo(rectangle, 500U, Easing.SpringOut);

                        this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SafeAreaInsets();
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// On pay all tapped.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void PayAll_Tapped(object sender, EventArgs e)
        {
            ViewModel.ShowOtherPaymentOptions = true;
            ViewModel.IsPayAll = false;
        }

        /// <summary>
        /// On not pay all tapped.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void NotPayAll_Tapped(object sender, EventArgs e)
        {
            ViewModel.ShowOtherPaymentOptions = false;
            ViewModel.IsPayAll = true;
        }
    }
}
