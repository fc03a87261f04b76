/*
 * Builds a payment-method picker page. The constructor stores the booking context on the view
 * model and adds the fare-rules and terms consent label. The first OnAppearing loads payment data
 * through the view model, lays out one card per usable payment option in a three-column grid, and
 * trims unused rows. Each card's grid carries its selection code in ClassId and a hidden
 * first-child label that serves as the selection marker; OnPaymentOptionCard_Tapped reads both,
 * records the choice on the view model and shows any popups tied to that code. When an IK option
 * qualifies, BPCPayAtAgent builds a separate single-card grid, and TapGestureRecognizer_Tapped
 * swaps the shown grid between that grid and the normal one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamanimation;

namespace DallaVex.Booking
{
    public partial class PaymentPage : PaymentPageXaml
    {
        /// <summary>
        /// Guards the one-time load in OnAppearing. It stays true for the life of the page, so
        /// returning to the page from another page does not fetch payment options again or add a
        /// second grid.
        /// </summary>
        bool isViewModelInitialized = false;
        

        /// <summary>
        /// The optional arguments carry the context the page was opened from, such as an existing
        /// reservation, a held booking, a selected flight response or a payment type. They are
        /// copied onto the view model, and the loading steps in OnAppearing read them there.
        /// </summary>
        public PaymentPage(bool isFromMyReservation = false, string PNR = null,bool isHoldOn=false, SelectFlightResponse SelectFlightResponse = null, string paymentType=null, FlightInfo flightInfo = null)
        {
            // InitializeComponent must run first, because every named element used below, such as
            // PaymentOptionStackLayout and flightSummeryStackLayout, is only created by it.
            InitializeComponent();

            PaymentOptionStackLayout.Animate(new Xamanimation.FadeToAnimation());
            // Initialize runs before any ViewModel property is assigned, so the assignments below
            // land on the view model instance that Initialize sets up.
            Initialize();
            ViewModel.IsFromMyReservation = isFromMyReservation;
            ViewModel.IsHoldOn = isHoldOn;
            ViewModel.PNR = PNR;
            ViewModel.SelectFlightResponse = SelectFlightResponse;
            ViewModel.PaymentType = paymentType;
            ViewModel.FlightInfoFromReservation = flightInfo;

            var tapGestureRecognizerFlightSummery = new TapGestureRecognizer();
            // Tapping the summary area toggles the trip summary panel. OnFlightSummeryTapped
            // itself does nothing unless the selected trip is a round trip.
            tapGestureRecognizerFlightSummery.Tapped += (source, eve) =>
            {
                OnFlightSummeryTapped();
            };

            flightSummeryStackLayout.GestureRecognizers.Add(tapGestureRecognizerFlightSummery);
            // A session token is requested only when no session id is stored yet. The
            // null-conditional call makes this a no-op when no IRiskifiedBeacon implementation is
            // registered with DependencyService.
            if (string.IsNullOrEmpty(Settings.Current.RiskifiedSessionId))
            {
                DependencyService.Get<IRiskifiedBeacon>()?.UpdateSessionToken();
            }
            // The call is not awaited. GetTermsAndConditionLabel contains no await, so by the
            // usual async rules it runs to completion before the constructor returns, and the
            // label exists before the page appears.
            GetTermsAndConditionLabel();
            
        }

        public async Task GetTermsAndConditionLabel()
        {
            try
            {
                // This local label hides the page's own FareandConditionLabel member. Only the
                // AR-EG branch reaches the page member, and it does so through
                // this.FareandConditionLabel.
                Label FareandConditionLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = (Color) Application.Current.Resources["etColor"]
                };

                FormattedString fareandCondition = new FormattedString();
                // One space span instance is added several times between the words. A
                // FormattedString accepts the same span more than once, so no separate instances
                // are needed.
                Span space = new Span { Text = " " };
                Span agreeLabel = new Span { Text = DallaVex.Shared.Resources.IAgree };
                Span fareLabel = new Span { Text = DallaVex.Shared.Resources.FareRules, TextDecorations = TextDecorations.Underline};
                // The gesture is attached to the span rather than the label, so only the
                // underlined fare-rules words react to taps. CommandParameter "FareRule" is the
                // value the view model receives.
                fareLabel.GestureRecognizers.Add(
                    new TapGestureRecognizer
                    {
                        Command = new Command<string>(async (termAndCondition) => await ViewModel.TermAndConditionCommand_Tapped(termAndCondition)),
                        CommandParameter = "FareRule"
                    });
                Span andLabel = new Span { Text = DallaVex.Shared.Resources.And };
                Span termsLabel = new Span { Text = DallaVex.Shared.Resources.TermsAndConditions, TextDecorations = TextDecorations.Underline };
                // Same wiring for the terms link, passing "TermAndCondition" so the view model can
                // tell the two links apart.
                termsLabel.GestureRecognizers.Add(
                    new TapGestureRecognizer
                    {
                        Command = new Command<string>(async (termAndCondition) => await ViewModel.TermAndConditionCommand_Tapped(termAndCondition)),
                        CommandParameter = "TermAndCondition"
                    });

                if (Settings.Current.LanguageCode.Equals("AM", StringComparison.OrdinalIgnoreCase))
                { 
                    fareandCondition.Spans.Add(fareLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(andLabel);
                    fareandCondition.Spans.Add(space);

                    fareandCondition.Spans.Add(termsLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(agreeLabel);
                }
                else if (Settings.Current.LanguageCode.Equals("AR-EG", StringComparison.OrdinalIgnoreCase))
                {
                    // For AR-EG no spans are built. The label already declared in the page markup
                    // is shown and given the small font size instead, which is why the final step
                    // below skips this language.
                    this.FareandConditionLabel.IsVisible = true;
                    this.FareandConditionLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                }
                else if (Settings.Current.LanguageCode.Equals("TI", StringComparison.OrdinalIgnoreCase))
                {
                    fareandCondition.Spans.Add(fareLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(andLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(termsLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(agreeLabel);
                }
                else if (Settings.Current.LanguageCode.Equals("ES", StringComparison.OrdinalIgnoreCase))
                {
                    fareandCondition.Spans.Add(agreeLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(fareLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(andLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(termsLabel);
                }
                else if (Settings.Current.LanguageCode.Equals("FR", StringComparison.OrdinalIgnoreCase))
                {
                    fareandCondition.Spans.Add(agreeLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(fareLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(andLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(termsLabel);
                }
                else if (Settings.Current.LanguageCode.Equals("IT", StringComparison.OrdinalIgnoreCase))
                {
                    fareandCondition.Spans.Add(agreeLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(fareLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(andLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(termsLabel);
                }
                else if (Settings.Current.LanguageCode.Equals("JA", StringComparison.OrdinalIgnoreCase))
                {
                    fareandCondition.Spans.Add(fareLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(andLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(termsLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(agreeLabel);
                }
                else if (Settings.Current.LanguageCode.Equals("OM", StringComparison.OrdinalIgnoreCase))
                {
                    fareandCondition.Spans.Add(fareLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(andLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(termsLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(agreeLabel);
                }
                else if (Settings.Current.LanguageCode.Equals("PT", StringComparison.OrdinalIgnoreCase))
                {
                    fareandCondition.Spans.Add(agreeLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(fareLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(andLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(termsLabel);
                }
                else if (Settings.Current.LanguageCode.Equals("ZH", StringComparison.OrdinalIgnoreCase))
                {
                    fareandCondition.Spans.Add(agreeLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(fareLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(andLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(termsLabel);
                }
                else
                {
                    fareandCondition.Spans.Add(agreeLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(fareLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(andLabel);
                    fareandCondition.Spans.Add(space);
                    fareandCondition.Spans.Add(termsLabel);
                }

                // Adding the built label for AR-EG would show a second, empty label next to the
                // markup one, so it is added only for the other codes.
                if (!Settings.Current.LanguageCode.Equals("AR-EG", StringComparison.OrdinalIgnoreCase))
                {
                    FareandConditionLabel.FormattedText = fareandCondition;
                    TermAndConditionStackLayout.Children.Add(FareandConditionLabel);
                }
            }
            catch (Exception e)
            {
                // Errors are logged with the page type's full name and not rethrown, so a failure
                // here leaves the page usable without a consent label.
                Utility.ErrorLog(e, this.GetType().FullName + "." + this.GetType().Name);
            }
            
        }
        /// <summary>
        /// Loads payment data and builds the option grid on the first appearance only. The flag is
        /// set before the first await, so a second OnAppearing that fires while loading is still in
        /// progress finds it true and returns without loading again.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (!isViewModelInitialized)
            {
                isViewModelInitialized = true;
                // The order matters. The view model is prepared with the summary layout, then
                // options are fetched, then notification info is set up. ConstructPaymentOptions
                // below reads PaymentOptionResponseList, which the fetch is expected to fill.
                using (var hud = new HUD())
                {
                    await ViewModel.PreparePaymentViewModel(flightSummeryStackLayout);
                    await ViewModel.FetchPaymentOptions();
                    await ViewModel.InitalizeNotificaitonInfo();
                }
                using (var hud = new HUD())
                {
                    // The grid comes back either with cards or empty. It is empty on fetch errors,
                    // on an empty list, or when a build exception is caught, and RemoveUnusedRow
                    // picks the message path for that case.
                    var paymentOptionGrid = await ConstructPaymentOptions();
                    paymentOptionGrid = await RemoveUnusedRow(paymentOptionGrid);
                    // This flag is set after both steps, even when no option was found. It signals
                    // that loading finished, not that options exist.
                    ViewModel.IsPaymentOptionLoadSuccessfully = true;
                }
            }
            
        }

        /// <summary>
        /// Trims trailing row definitions that hold no card, attaches the grid to
        /// PaymentOptionStackLayout, and keeps it on ViewModel.PaymentOptionGrid. The pay-in-ETB
        /// toggle later swaps that stored grid back into view. An empty or null grid is not
        /// attached; a waiting or no-method message is set instead.
        /// </summary>
        public async Task<Grid> RemoveUnusedRow(Grid paymentOptionGrid)
        {
            // The short delay yields once to the UI loop before the grid is measured and changed.
            await Task.Delay(10);
            if (paymentOptionGrid != null && paymentOptionGrid.Children.Count > 0)
            {
                ViewModel.IsPaymentOptionFound = true;
                PaymentOptionStackLayout.IsVisible = true;
                // The column count is used as the divisor below, so the grid is expected to carry
                // its column definitions from CreateGridContainer.
                var itemRowInLastRow = paymentOptionGrid.ColumnDefinitions.Count;
                var totalNumberOfChildInGrid = paymentOptionGrid.Children.Count;
                var countLastChildInLastRow = totalNumberOfChildInGrid % itemRowInLastRow;
                // Rows actually used are the full rows plus one partial row. For example, 7
                // children in 3 columns give 7 / 3 = 2 full rows with a remainder of 1, so 3 rows
                // in total.
                var totalRowCount = (totalNumberOfChildInGrid / itemRowInLastRow) + (countLastChildInLastRow > 0 ? 1 : 0);
                if (paymentOptionGrid.RowDefinitions.Count > totalRowCount)
                {
                    // Removing from the last index downward keeps the lower indexes valid while
                    // the list shrinks. With 5 definitions and 3 rows in use, indexes 4 and then 3
                    // are removed.
                    for (int i = paymentOptionGrid.RowDefinitions.Count - 1; i >= totalRowCount; i--)
                    {
                        if (paymentOptionGrid.RowDefinitions.Count > i)
                        {
                            paymentOptionGrid.RowDefinitions.RemoveAt(i);
                        }
                    }
                }

                PaymentOptionStackLayout.Children.Add(paymentOptionGrid);
            }
            else
            {
                // A zero-amount payment gets a please-wait message instead of the no-method
                // message, because an empty grid is not treated as a failure in that case.
                if (ViewModel.IsZeroPayment)
                {
                    ViewModel.PaymentOptionFoundMessage = DallaVex.Shared.Resources.PleaseWait;
                }
                else
                {
                    ViewModel.PaymentOptionFoundMessage = DallaVex.Shared.Resources.NoPaymentMethodFoundPleaseTryAgain;
                }
            }              

            // The grid is stored even when it is empty or null, so the toggle in
            // TapGestureRecognizer_Tapped always restores whatever this load produced.
            ViewModel.PaymentOptionGrid = paymentOptionGrid;
            return paymentOptionGrid;
        }

        /// <summary>
        /// Holds the card grid whose selection marker is currently shown. The next card tap hides
        /// that marker, and the pay-in-ETB toggle clears the value.
        /// </summary>
        public Grid LastSelectedPaymentOptionGrid { get; set; }

        /// <summary>
        /// Handles a tap on any payment card. It moves the selection marker, records ClassId as the
        /// selected payment code, and shows any information or popup tied to that code. Finally it
        /// scrolls the continue button into view.
        /// </summary>
        private async void OnPaymentOptionCard_Tapped(object source, System.EventArgs arg)
        {
            // A tap that arrives while the page is busy is ignored. The Busy scope wraps the rest
            // of the handling, including the awaited dialogs and animations.
            if (!IsBusy)
            {
                using (new BaseViewModel.Busy(ViewModel))
                {
                    if (source is Grid grid)
                    {
                        // In pay-in-ETB mode the hold-and-pay-later notice is shown first on every
                        // tap, before the selection changes.
                        if (ViewModel.IsUserAgreedToPayInEthiopianBirr)
                        {
                            await PageService.GetPageServiceInstance.OnDisplayInfoAsync(DallaVex.Shared.Resources.Note, DallaVex.Shared.Resources.HoldAndPaylaterOptionInformation, DallaVex.Shared.Resources.Ok);
                        }

                        // A short press effect: the card shrinks to 90% over 50 ms, pauses 50 ms,
                        // then returns to full size over 50 ms.
                        await grid.ScaleTo(0.9, 50, Easing.Linear);
                        await Task.Delay(50);
                        await grid.ScaleTo(1, 50, Easing.Linear);

                        // Child 0 of each card grid is the hidden colored label added when the
                        // card was built. Hiding it on the previous card and showing it on this
                        // one keeps a single visible marker.
                        if (LastSelectedPaymentOptionGrid != null && LastSelectedPaymentOptionGrid.Children.Count > 0)
                        {
                            if (LastSelectedPaymentOptionGrid.Children[0] is Label lbl)
                                lbl.IsVisible = false;
                        }

                        LastSelectedPaymentOptionGrid = grid;

                        // ClassId holds the code set at build time. That is a plain payment code,
                        // a fop code from afopDetails, an award value, or
                        // HPP-{fopCode}-{fopSubCode}.
                        var selectedPaymentCode = grid.ClassId;
                        if (grid.Children.Count > 0)
                        {
                            if (grid.Children[0] is Label lbl)
                                lbl.IsVisible = true;
                        }

                        // A card built without a ClassId can still be tapped, for example an
                        // afop-type option with no details. It marks nothing as selected and only
                        // shows a warning toast.
                        if (string.IsNullOrEmpty(selectedPaymentCode))
                        {
                            ViewModel.IsPaymentOptionSelected = false;
                            DallaVex.Shared.Extensions.ToToast(DallaVex.Shared.Resources.UnknownPaymentOption, ToastNotificationType.Warning);
                            return;
                        }

                        ViewModel.IsPaymentOptionSelected = true;
                        ViewModel.SelectedPaymentCode = selectedPaymentCode;

                        try
                        {
                            // Outside pay-in-ETB mode, the product whose paymentCode equals the
                            // selected code may define a popup. Its title and message lines are
                            // shown as an action sheet with a single OK button.
                            if (!ViewModel.IsUserAgreedToPayInEthiopianBirr && ViewModel.PaymentOptionsResponse?.payment?.paymentProducts != null && ViewModel.PaymentOptionsResponse?.payment?.paymentProducts.Count > 0)
                            {
                                var paymentProduct = ViewModel.PaymentOptionsResponse.payment.paymentProducts.FirstOrDefault(payment => payment?.paymentInfo?.paymentCode == selectedPaymentCode);
                                if (paymentProduct?.paymentInfo?.popUpMessages != null && paymentProduct?.paymentInfo?.popUpMessages?.MessageBody != null && paymentProduct != null && paymentProduct.paymentInfo?.popUpMessages?.Title != null)
                                {
                                    await PageService.GetPageServiceInstance.OnDisplayActionSheet(paymentProduct.paymentInfo.popUpMessages.Title, DallaVex.Shared.Resources.Ok, null, paymentProduct.paymentInfo.popUpMessages.MessageBody.ToArray());
                                }
                            }

                            // Extra note for the IK option, shown only when the selected flight
                            // has promo code ETG05 applied. The code comparison ignores case.
                            if (selectedPaymentCode != null && selectedPaymentCode.Equals(PaymentCodes.IK.ToString(),
                                    StringComparison.OrdinalIgnoreCase) &&
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails
                                    ?.PromoCode != null &&
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PromoCode
                                    .Equals("ETG05", StringComparison.OrdinalIgnoreCase) &&
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails
                                    .IsPromoCodeApplied)
                            {
                                await PageService.GetPageServiceInstance.OnDisplayInfoAsync(DallaVex.Shared.Resources.Note,
                                    DallaVex.Shared.Resources.BPCPaymentOptionTappedInfo, DallaVex.Shared.Resources.Ok);
                            }

                            //This is for pay later info for flghy-gate
                            if (!ViewModel.IsFromMyReservation && selectedPaymentCode != null &&
                                selectedPaymentCode.Equals(PaymentCodes.PYFG.ToString(), StringComparison.OrdinalIgnoreCase) &&
                                BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails != null && 
                                BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.AncillaryOperationResult != null && 
                                BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.AncillaryOperationResult?.Count > 0)
                            {
                                await PageService.GetPageServiceInstance.OnDisplayInfoAsync(DallaVex.Shared.Resources.Note, DallaVex.Shared.Resources.RemarkOnBNPLOption, DallaVex.Shared.Resources.Ok);
                            }

                            // Codes listed in the AFOP product's afopDetails share that product's
                            // popup. The popup is shown when the selected code matches one of
                            // those fop codes and is not in ExcludeOption.
                            if (!ViewModel.IsUserAgreedToPayInEthiopianBirr && selectedPaymentCode != null &&
                                ViewModel.PaymentOptionsResponse?.payment?.paymentProducts != null &&
                                ViewModel.PaymentOptionsResponse.payment.paymentProducts.Count > 0)
                            {
                                var afopProduct = ViewModel.PaymentOptionsResponse.payment.paymentProducts.FirstOrDefault(payment => payment?.paymentInfo?.paymentCode == "AFOP");
                                if (afopProduct?.paymentInfo?.afopDetails != null && afopProduct?.paymentInfo?.afopDetails.Count > 0)
                                {
                                    var selectedAfop = afopProduct?.paymentInfo?.afopDetails.FirstOrDefault(afop => afop.fopCode == selectedPaymentCode);
                                    if (selectedAfop != null)
                                    {
                                        var popUpMessage = afopProduct?.paymentInfo?.popUpMessages;
                                        if (popUpMessage?.Title != null && popUpMessage.MessageBody != null)
                                        {
                                            // The comparison with false means a null ExcludeOption
                                            // yields null, which is not false, so no popup is
                                            // shown in that case. Only a non-null list lacking the
                                            // code shows it.
                                            if (popUpMessage.ExcludeOption?.Contains(selectedPaymentCode) == false)
                                            {
                                                await PageService.GetPageServiceInstance.OnDisplayActionSheet(popUpMessage.Title, DallaVex.Shared.Resources.Ok, null, popUpMessage.MessageBody.ToArray());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Popup failures are logged and swallowed, so the selection already
                            // stored on the view model stands and the scroll below still runs.
                            Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                        }

                        // Brings the continue button into view after a selection. Only on Android
                        // is the scroll awaited before the handler leaves the Busy scope.
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            await ScrollViewPayment.ScrollToAsync(btnContinue, ScrollToPosition.End, true);
                        }
                        else
                        {
                            ScrollViewPayment.ScrollToAsync(btnContinue, ScrollToPosition.End, true);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Turns the fetched payment products, or the award-combinable options for award bookings,
        /// into CardView tiles placed left to right in a three-column grid. Each tile's inner grid
        /// gets a ClassId and a tap handler. FLEGO, T35 and HPP products with several afop details
        /// expand into one tile per detail. An empty or null list returns an empty grid.
        /// </summary>
        private async Task<Grid> ConstructPaymentOptions()
        {
            await Task.Delay(10);
            Grid paymentOptionGrid = new Grid();
            paymentOptionGrid.BackgroundColor = Color.FromHex("#EFF2F7");
            // The list is serialized up front so that the catch below can log it with the error.
            var json = JsonConvert.SerializeObject(ViewModel.PaymentOptionResponseList);
            if (ViewModel.PaymentOptionResponseList != null)
            {
                if (ViewModel.PaymentOptionResponseList?.Count > 0)
                {
                    try
                    {
                        TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                        // Intended cell width is a third of the main page width. For example, a
                        // 360-wide page gives 120 per cell, handed to CreateGridContainer.
                        var childSize = Application.Current.MainPage.Width / 3;

                        var rowCount = 1;
                        var loyaltyPointCount = 0;
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null && !BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
                        {
                            // LP entries are left out of the row count. For example, 8 products
                            // including 1 LP leave 7, so 7 / 3 = 2 rows plus 1 for the remainder,
                            // giving 3 rows. With 3 or fewer entries the count stays at 1. Extra
                            // tiles from multi-detail afop products are not counted here.
                            loyaltyPointCount = ViewModel.PaymentOptionResponseList.Where(p => p.paymentInfo.paymentCode == PaymentCodes.LP.ToString()).ToList().Count;
                            if (ViewModel.PaymentOptionResponseList.Count - loyaltyPointCount > 3)
                            {
                                rowCount = (ViewModel.PaymentOptionResponseList.Count - loyaltyPointCount) / 3;
                                if ((ViewModel.PaymentOptionResponseList.Count - loyaltyPointCount) % 3 != 0)
                                {
                                    rowCount = rowCount + 1;
                                }
                            }
                        }
                        else if (ViewModel.AwardCombinablePaymentOptions != null && ViewModel.AwardCombinablePaymentOptions.Count > 0)
                        {
                            if (ViewModel.AwardCombinablePaymentOptions.Count > 3)
                            {
                                rowCount = ViewModel.AwardCombinablePaymentOptions.Count / 3;
                                if (ViewModel.AwardCombinablePaymentOptions.Count % 3 != 0)
                                {
                                    rowCount = rowCount + 1;
                                }
                            }
                        }
                        // The grid is replaced here, so the background color set above applies
                        // only to the empty grid returned when nothing is built.
                        paymentOptionGrid = ViewModel.CreateGridContainer(rowCount, childSize);


                        // The counters give each tile's cell. After every placed tile the column
                        // advances and wraps at 3 into the next row, so the fourth tile lands at
                        // column 0, row 1.
                        var rowCounter = 0;
                        var columnCounter = 0;
                        columnCounter = 0;

                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null && !BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
                        {
                            // Holds an IK product until its tile has been added, so that
                            // BPCPayAtAgent runs once per IK tile, right after placement.
                            PaymentProduct paymentProductForBPC = null;
                            foreach (var paymentOption in ViewModel.PaymentOptionResponseList)
                            {
                                // FLEGO and T35 products without afop details are dropped
                                // entirely. Their tiles are keyed by fop codes, so there would be
                                // nothing to select.
                                if (paymentOption != null &&
                                    ((paymentOption.paymentInfo?.paymentCode?.ToUpper() ==
                                      PaymentCodes.FLEGO.ToString()) ||
                                     (paymentOption.paymentInfo?.paymentCode?.ToUpper() ==
                                      PaymentCodes.T35.ToString())) && !(paymentOption.paymentInfo?.afopDetails?.Count > 0))
                                {
                                    continue;
                                }

                                if (paymentOption != null)
                                {
                                    // A product gets a tile only when its upper-cased code is in
                                    // ValidPaymentOptions, or its paymentType is CREDIT_CARD.
                                    if (ViewModel.ValidPaymentOptions.Contains(paymentOption.paymentInfo?.paymentCode?.ToUpper())
                                        || paymentOption.paymentInfo?.paymentType != null && paymentOption.paymentInfo?.paymentType == "CREDIT_CARD")
                                    {
                                        var stack = ViewModel.GetPaymentOptionsStack();
                                        if (paymentOption.paymentInfo.paymentCode?.ToUpper() ==
                                            PaymentCodes.PYFG.ToString() || paymentOption.paymentInfo.paymentCode?.ToUpper() ==
                                            PaymentCodes.IK.ToString() || paymentOption.paymentInfo.paymentCode?.ToUpper() == PaymentCodes.FLEGO.ToString() || paymentOption?.paymentInfo?.paymentCode?.ToUpper() == PaymentCodes.T35.ToString() ||
                                            paymentOption.paymentInfo.paymentCode?.ToUpper() == PaymentCodes.HPP.ToString())
                                        {
                                            if (paymentOption.paymentInfo.paymentCode?.ToUpper() ==
                                                PaymentCodes.FLEGO.ToString() || paymentOption?.paymentInfo?.paymentCode?.ToUpper() ==
                                                PaymentCodes.T35.ToString() || paymentOption.paymentInfo.paymentCode?.ToUpper() == PaymentCodes.BPCVAS.ToString() ||
                                                paymentOption.paymentInfo.paymentCode?.ToUpper() == PaymentCodes.HPP.ToString())
                                            {
                                                // Without braces the inner if/else is the body of
                                                // this if. The first detail's fopCode goes to
                                                // FlyGatePaymentCodes for T35 and to
                                                // FloCashPaymentCodes otherwise, but only when that
                                                // fopCode is present.
                                                if (paymentOption.paymentInfo?.afopDetails?.Count > 0 && !string.IsNullOrEmpty(paymentOption.paymentInfo?.afopDetails[0]?.fopCode))
                                                    if (paymentOption?.paymentInfo?.paymentCode?.ToUpper() ==
                                                        PaymentCodes.T35.ToString())
                                                        ViewModel.FlyGatePaymentCodes?.Add(paymentOption.paymentInfo.afopDetails[0].fopCode);
                                                    else
                                                        ViewModel.FloCashPaymentCodes.Add(paymentOption.paymentInfo.afopDetails[0].fopCode);

                                                stack.Children.Add(ViewModel
                                                    .GetPaymentOptionsIcon(paymentOption,
                                                        paymentOption.paymentInfo.paymentCode));
                                            }
                                            else
                                            {
                                                // PYFG and IK reach this branch and use a font icon
                                                // instead of an image icon. IK is also kept for the
                                                // hold-and-pay-later tile.
                                                stack.Children.Add(ViewModel
                                                    .GetPaymentOptionsFontAwesomeIcon(paymentOption,
                                                        paymentOption.paymentInfo.paymentCode));
                                                if (paymentOption.paymentInfo.paymentCode?.ToUpper() ==
                                                    PaymentCodes.IK.ToString())
                                                {
                                                    paymentProductForBPC = paymentOption;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            stack.Children.Add(ViewModel
                                                .GetPaymentOptionsIcon(paymentOption,
                                                    paymentOption.paymentInfo.paymentCode));
                                        }

                                        stack.Children.Add(ViewModel.GetPaymentOptionsLabel(paymentOption, null));

                                        var grid = ViewModel.GetPaymentOptionsGrid();
                                        // Child at column 0, row 0 is the hidden colored label
                                        // used as the selection marker. OnPaymentOptionCard_Tapped
                                        // expects it to be child 0, so it must be added before the
                                        // stack.
                                        grid.Children.Add(new Label()
                                        {
                                            BackgroundColor = (Color)Application.Current.Resources["etColor"],
                                            IsVisible = false
                                        }, 0, 0);
                                        grid.Children.Add(stack, left: 1, top: 0);
                                        var cardView = new CardView()
                                        {
                                            Content = grid,
                                            VerticalOptions = LayoutOptions.FillAndExpand,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            HeightRequest = 110,

                                            Padding = new Thickness(0, 0, 10, 0)
                                        };

                                        // For FLEGO, BPCVAS, T35 and HPP the tile is keyed by the
                                        // first afop detail. HPP combines three parts, for example
                                        // fopCode A and subcode B give HPP-A-B. Without details no
                                        // handler is subscribed, and a tap on the tile does
                                        // nothing.
                                        if (paymentOption.paymentInfo.paymentCode?.ToUpper() ==
                                            PaymentCodes.FLEGO.ToString() ||
                                            paymentOption.paymentInfo.paymentCode?.ToUpper() ==
                                            PaymentCodes.BPCVAS.ToString() || paymentOption?.paymentInfo?.paymentCode?.ToUpper() == PaymentCodes.T35.ToString() ||
                                            paymentOption.paymentInfo.paymentCode?.ToUpper() ==
                                            PaymentCodes.HPP.ToString())
                                        {
                                            if (paymentOption.paymentInfo.afopDetails != null && paymentOption.paymentInfo.afopDetails.Count > 0)
                                            {
                                                if (paymentOption.paymentInfo.paymentCode?.ToUpper() ==
                                                    PaymentCodes.HPP.ToString())
                                                {
                                                    grid.ClassId = string.Format("{0}-{1}-{2}",
                                                        PaymentCodes.HPP.ToString(),
                                                        paymentOption.paymentInfo.afopDetails[0]?.fopCode,
                                                        paymentOption.paymentInfo.afopDetails[0]?.fopSubCode);
                                                }
                                                else
                                                {
                                                    grid.ClassId = paymentOption.paymentInfo.afopDetails[0]?.fopCode;
                                                }

                                                tapGestureRecognizer.Tapped += OnPaymentOptionCard_Tapped;
                                            }
                                        }
                                        else
                                        {
                                            // Every other product is keyed by its own paymentCode,
                                            // which the tap handler stores as the selected code.
                                            grid.ClassId = paymentOption.paymentInfo.paymentCode;
                                            tapGestureRecognizer.Tapped += OnPaymentOptionCard_Tapped;
                                        }

                                        grid.GestureRecognizers.Add(tapGestureRecognizer);
                                        paymentOptionGrid.Children.Add(cardView, columnCounter, rowCounter);
                                        // Runs after the IK tile has been placed. It is then
                                        // cleared so the next product does not trigger the
                                        // hold-and-pay-later tile again.
                                        if (paymentProductForBPC != null)
                                        {
                                            BPCPayAtAgent(paymentProductForBPC);
                                            paymentProductForBPC = null;
                                        }

                                        // Here the raw code is compared without ToUpper, so only
                                        // an exact upper-case FLEGO, T35 or HPP expands its
                                        // remaining afop details into extra tiles.
                                        if (paymentOption.paymentInfo.paymentCode == PaymentCodes.FLEGO.ToString()
                                            || paymentOption?.paymentInfo?.paymentCode == PaymentCodes.T35.ToString()
                                            || paymentOption.paymentInfo.paymentCode == PaymentCodes.HPP.ToString())
                                        {
                                            if (paymentOption.paymentInfo.afopDetails != null &&
                                                paymentOption.paymentInfo.afopDetails.Count > 1)
                                            {
                                                foreach (var optionAfopDetail in paymentOption.paymentInfo.afopDetails)
                                                {
                                                    // The first detail already has the tile placed
                                                    // above, so it is skipped by a reference comparison
                                                    // with FirstOrDefault. Each later detail gets its
                                                    // own tile.
                                                    if (optionAfopDetail !=
                                                        paymentOption.paymentInfo.afopDetails.FirstOrDefault())
                                                    {
                                                        if (!string.IsNullOrEmpty(optionAfopDetail.fopCode) && paymentOption.paymentInfo.paymentCode == PaymentCodes.FLEGO.ToString())
                                                        {
                                                            ViewModel.FloCashPaymentCodes.Add(optionAfopDetail
                                                                .fopCode);
                                                        }

                                                        if (!string.IsNullOrEmpty(optionAfopDetail?.fopCode) && paymentOption?.paymentInfo?.paymentCode == PaymentCodes.T35.ToString())
                                                        {
                                                            ViewModel.FlyGatePaymentCodes?.Add(optionAfopDetail?.fopCode);
                                                        }

                                                        // The column advances before each extra tile is
                                                        // placed. For example, a FLEGO product at column 0
                                                        // with 3 details fills columns 0, 1 and 2, and the
                                                        // advance after the loop moves the next product to
                                                        // row 1.
                                                        columnCounter++;
                                                        if (columnCounter == 3)
                                                        {
                                                            columnCounter = 0;
                                                            rowCounter++;
                                                        }

                                                        stack = ViewModel.GetPaymentOptionsStack();
                                                        // A one-detail copy of the product is built so that
                                                        // the icon and label helpers show this detail rather
                                                        // than the first.
                                                        PaymentProduct paymentProduct = new PaymentProduct
                                                        {
                                                            paymentInfo = new PaymentInfo()
                                                            {
                                                                afopDetails = new List<AfopDetail>
                                                                {
                                                                    optionAfopDetail
                                                                },
                                                                paymentCode = paymentOption.paymentInfo.paymentCode,
                                                                paymentType = paymentOption.paymentInfo.paymentType
                                                            },
                                                            productType = paymentOption.productType
                                                        };
                                                        stack.Children.Add(ViewModel
                                                            .GetPaymentOptionsIcon(paymentProduct,
                                                                paymentOption.paymentInfo.paymentCode?.ToUpper()));
                                                        stack.Children.Add(ViewModel
                                                            .GetPaymentOptionsLabel(paymentProduct, null));

                                                        grid = ViewModel.GetPaymentOptionsGrid();
                                                        // Each extra tile needs its own recognizer, because
                                                        // the previous one is already attached to another
                                                        // grid with its handler subscribed.
                                                        tapGestureRecognizer = new TapGestureRecognizer();
                                                        if (paymentOption.paymentInfo.paymentCode == PaymentCodes.FLEGO.ToString()
                                                            || paymentOption?.paymentInfo?.paymentCode == PaymentCodes.T35.ToString())
                                                        {
                                                            grid.ClassId = optionAfopDetail.fopCode;
                                                        }
                                                        else
                                                        {
                                                            // Extra HPP tiles follow the same
                                                            // HPP-{fopCode}-{fopSubCode} form as the first HPP
                                                            // tile.
                                                            grid.ClassId = string.Format("{0}-{1}-{2}",
                                                                PaymentCodes.HPP.ToString(), optionAfopDetail?.fopCode,
                                                                optionAfopDetail?.fopSubCode);
                                                        }

                                                        tapGestureRecognizer.Tapped += OnPaymentOptionCard_Tapped;
                                                        grid.GestureRecognizers.Add(tapGestureRecognizer);
                                                        grid.Children.Add(new Label()
                                                        {
                                                            BackgroundColor =
                                                                (Color)Application.Current.Resources["etColor"],
                                                            IsVisible = false
                                                        }, 0, 0);
                                                        grid.Children.Add(stack, left: 1, top: 0);
                                                        cardView = new CardView()
                                                        {
                                                            Content = grid,
                                                            VerticalOptions = LayoutOptions.FillAndExpand,
                                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                                            HeightRequest = 110,
                                                            Padding = new Thickness(0, 0, 10, 0)
                                                        };
                                                        paymentOptionGrid.Children.Add(cardView, columnCounter,
                                                            rowCounter);
                                                    }
                                                }
                                            }
                                        }

                                        columnCounter++;
                                        if (columnCounter == 3)
                                        {
                                            columnCounter = 0;
                                            rowCounter++;
                                        }

                                        // A fresh recognizer for the next product. The current one
                                        // stays attached to the tile just placed.
                                        tapGestureRecognizer = new TapGestureRecognizer();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Award bookings build one tile per award option whose value is a
                            // valid code. The first fetched product supplies the icon data; the
                            // list is known to be non-empty here.
                            if (ViewModel.AwardCombinablePaymentOptions != null)
                                foreach (var award in ViewModel.AwardCombinablePaymentOptions)
                                {
                                    if (ViewModel.ValidPaymentOptions.Contains(award.Value?.ToUpper()))
                                    {
                                        var stack = ViewModel.GetPaymentOptionsStack();
                                        if (award.Value?.ToUpper() ==
                                            PaymentCodes.PYFG.ToString() || award.Value?.ToUpper() ==
                                            PaymentCodes.IK.ToString())
                                            stack.Children.Add(ViewModel.GetPaymentOptionsFontAwesomeIcon(
                                                ViewModel.PaymentOptionResponseList[0],
                                                award.Value));
                                        else
                                            stack.Children.Add(ViewModel.GetPaymentOptionsIcon(
                                                ViewModel.PaymentOptionResponseList[0],
                                                award.Value));
                                        stack.Children.Add(ViewModel.GetPaymentOptionsLabel(null, award.Value));

                                        var grid = ViewModel.GetPaymentOptionsGrid();
                                        grid.Children.Add(new Label()
                                        {
                                            BackgroundColor = (Color)Application.Current.Resources["etColor"],
                                            IsVisible = false
                                        }, 0, 0);
                                        grid.Children.Add(stack, left: 1, top: 0);
                                        // The award value is both the tile's label source and its
                                        // ClassId, so tapping the tile selects that value as the
                                        // payment code.
                                        grid.ClassId = award.Value;
                                        tapGestureRecognizer.Tapped += OnPaymentOptionCard_Tapped;
                                        grid.GestureRecognizers.Add(tapGestureRecognizer);


                                        // Award tiles use a fixed 100 by 100 size and are centered
                                        // in their cell, unlike the fill-and-expand tiles above.
                                        var cardView = new CardView()
                                        {
                                            Content = grid,
                                            HeightRequest = 100,
                                            WidthRequest = 100,

                                            VerticalOptions = LayoutOptions.Center,
                                            HorizontalOptions = LayoutOptions.Center,

                                            Padding = new Thickness(0, 0, 10, 0)
                                        };

                                        paymentOptionGrid.Children.Add(cardView, columnCounter, rowCounter);
                                        columnCounter++;
                                        if (columnCounter == 3)
                                        {
                                            columnCounter = 0;
                                            rowCounter++;
                                        }

                                        tapGestureRecognizer = new TapGestureRecognizer();
                                    }
                                }
                        }

                        // The built grid may still carry more row definitions than it uses;
                        // RemoveUnusedRow trims them.
                        return paymentOptionGrid;
                    }
                    catch (Exception ex)
                    {
                        // Any build error is logged with the serialized option list, and an empty
                        // grid is returned. That leads RemoveUnusedRow to show the
                        // no-payment-method message.
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, json);
                        return new Grid();
                    }
                }
            }

            return paymentOptionGrid;
        }

        /// <summary>
        /// Builds the one-tile hold-and-pay-later grid from the IK product and stores it on
        /// ViewModel.PaymentOptionGridPayInEtb, setting IsPayAtAgentExist. This happens only for a
        /// non-exchange trip departing outside ET and arriving in ET. The departure check is
        /// case-sensitive; the arrival check ignores case.
        /// </summary>
        private void BPCPayAtAgent(PaymentProduct paymentOption)
        {
            try
            {
                var departureCountryCode = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails
                    ?.DepartureAirport?.CountryCode;
                var arrivalCountryCode =
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.ArrivalAirport
                        ?.CountryCode;
                if (departureCountryCode != null && arrivalCountryCode != null && !BookingGlobalVariables
                        .GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight &&
                    departureCountryCode != "ET" &&
                    arrivalCountryCode.Equals("ET", StringComparison.OrdinalIgnoreCase))
                {
                    var payOnHoldstack = ViewModel.GetPaymentOptionsStack();
                    var payOnHoldGrid = new Grid();
                    payOnHoldGrid.BackgroundColor = Color.FromHex("#EFF2F7");
                    payOnHoldGrid.BackgroundColor = Color.FromHex("#EFF2F7");
                    // CreateGridContainer is asked for one row and passed 1 where the main grid
                    // passes a cell width.
                    payOnHoldGrid = ViewModel.CreateGridContainer(1, 1);
                    Label paymentIcon = new Label
                    {
                        FontSize = 50,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalTextAlignment = TextAlignment.Center,
                        MinimumHeightRequest = 50,
                        MinimumWidthRequest = 50,
                        TextColor = (Color)Application.Current.Resources["etColor"],
                        FontFamily = "FontAwesome",
                        Text = FontAwesome.FAPauseCircle,
                        AutomationId = paymentOption.paymentInfo?.paymentType
                    };

                    payOnHoldstack.Children.Add(paymentIcon);
                    var paymentText = new Label()
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalTextAlignment = TextAlignment.Center,
                        TextColor = (Color) Application.Current.Resources["etColor"],
                        Text = DallaVex.Shared.Resources.HoldAndPayLater,
                        Margin = new Thickness(5, 0),
                        Padding = new Thickness(0, 0, 0, 10)
                    };
                    payOnHoldstack.Children.Add(paymentText);

                    var payInEtbgrid = ViewModel.GetPaymentOptionsGrid();
                    payInEtbgrid.Children.Add(new Label()
                    {
                        BackgroundColor = (Color) Application.Current.Resources["etColor"],
                        IsVisible = false
                    }, 0, 0);
                    payInEtbgrid.Children.Add(payOnHoldstack, left: 1, top: 0);
                    // Tapping this tile runs the normal card handler and selects the IK product's
                    // paymentCode.
                    payInEtbgrid.ClassId = paymentOption.paymentInfo.paymentCode;
                    var tapGestureRecognizer1 = new TapGestureRecognizer();
                    tapGestureRecognizer1.Tapped += OnPaymentOptionCard_Tapped;
                    payInEtbgrid.GestureRecognizers.Add(tapGestureRecognizer1);
                    var payInEtbcardView = new CardView()
                    {
                        Content = payInEtbgrid,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = new Thickness(0, 0, 10, 0)
                    };
                    // The card goes in the single cell. The grid is only shown when
                    // TapGestureRecognizer_Tapped switches into pay-in-ETB mode.
                    payOnHoldGrid.Children.Add(payInEtbcardView, 0, 0);
                    ViewModel.PaymentOptionGridPayInEtb = payOnHoldGrid;
                    ViewModel.IsPayAtAgentExist = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the product and not rethrown, so the main grid build
                // continues without the hold-and-pay-later tile.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, paymentOption);
            }
        }

        /// <summary>
        /// Expands or collapses the trip summary panel over the page, for round trips only. The
        /// first child of flightSummeryStackLayout stays visible as the header, and the other
        /// children are shown or hidden with the panel.
        /// </summary>
        void OnFlightSummeryTapped()
        {
            using (new BaseViewModel.Busy(ViewModel))
            {
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType ==
                    TripType.RoundTrip)
                {
                    // The collapsed height is taken on the first tap only, while the panel is
                    // still collapsed. Later collapses return the panel to that height.
                    if (!ViewModel.IsTripSummaryInitialized)
                    {
                        ViewModel.FlightSummaryStackLayoutHeight = flightSummeryStackLayout.Height;
                        ViewModel.IsTripSummaryInitialized = true;
                    }

                    if (ViewModel.IsTripSummaryCollapsed)
                    {
                        // Expand Up
                        Rectangle bounds = new Rectangle(0, fullScreenGrid.Height / 4, fullScreenGrid.Width,
                            ((fullScreenGrid.Height / 2) + (fullScreenGrid.Height / 4)));

                        ViewModel.IsTripSummaryCollapsed = false;

                        var stackCounter = 0;
                        foreach (var stackChild in flightSummeryStackLayout.Children)
                        {
                            if (stackCounter > 0)
                            {
                                stackChild.IsVisible = true;
                            }

                            stackCounter++;
                        }

                        // The other content hides while the summary is expanded and comes back
                        // when it collapses.
                        stackLayout.IsVisible = false;
                        flightSummeryStackLayout.LayoutTo(bounds, 500, Easing.SpringOut);

                        var safeArea = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SafeAreaInsets(On<Xamarin.Forms.PlatformConfiguration.iOS>());
                    }
                    else
                    {
                        ViewModel.IsTripSummaryCollapsed = true;
                        // The collapsed panel sits at the bottom edge. For example, an 800-high
                        // grid with a saved height of 120 gives y 680 and height 120.
                        Rectangle bounds = new Rectangle(0,
                            fullScreenGrid.Height - ViewModel.FlightSummaryStackLayoutHeight, fullScreenGrid.Width,
                            ViewModel.FlightSummaryStackLayoutHeight);

                        var stackCounter = 0;
                        foreach (var stackChild in flightSummeryStackLayout.Children)
                        {
                            if (stackCounter > 0)
                            {
                                stackChild.IsVisible = false;
                            }

                            stackCounter++;
                        }

                        stackLayout.IsVisible = true;
                        flightSummeryStackLayout.LayoutTo(bounds, 500, Easing.SpringOut);
                        var safeArea = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SafeAreaInsets(On<Xamarin.Forms.PlatformConfiguration.iOS>());
                    }
                }
            }
        }

        /// <summary>
        /// Toggles pay-in-ETB mode. It first clears any card selection, because the codes differ
        /// between the two grids, then replaces PaymentOptionStackLayout's content with either the
        /// hold-and-pay-later grid or the normal grid stored by RemoveUnusedRow.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            if (LastSelectedPaymentOptionGrid != null)
            {
                if (LastSelectedPaymentOptionGrid.Children.Count > 0)
                {
                    if (LastSelectedPaymentOptionGrid.Children[0] is Label lbl)
                        lbl.IsVisible = false;
                }

                // Clearing the code and the flag forces a new selection in the newly shown grid
                // before the user can continue.
                ViewModel.IsPaymentOptionSelected = false;
                ViewModel.SelectedPaymentCode = string.Empty;
                LastSelectedPaymentOptionGrid = null;
            }

            if (ViewModel.IsActivePayInEthiopianBirr)
            {
                ViewModel.IsActivePayInEthiopianBirr = false;
                ViewModel.IsInActivePayInEthiopianBirr = true;
                // The agreed flag is what switches off the product popups and switches on the hold
                // notice in OnPaymentOptionCard_Tapped.
                ViewModel.IsUserAgreedToPayInEthiopianBirr = true;
                PaymentOptionStackLayout.Children.Clear();
                PaymentOptionStackLayout.Children.Add(ViewModel.PaymentOptionGridPayInEtb);
            }
            else
            {
                ViewModel.IsActivePayInEthiopianBirr = true;
                ViewModel.IsInActivePayInEthiopianBirr = false;
                // Leaving pay-in-ETB mode restores the normal grid, and card taps show the product
                // popups again.
                ViewModel.IsUserAgreedToPayInEthiopianBirr = false;
                PaymentOptionStackLayout.Children.Clear();
                PaymentOptionStackLayout.Children.Add(ViewModel.PaymentOptionGrid);
            }
        }
    }
}
