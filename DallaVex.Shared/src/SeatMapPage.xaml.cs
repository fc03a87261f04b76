/*
 * Builds and runs a seat-selection page for one flight segment. The constructor stores the seat
 * map response and page flags on the view model and switches between the booking-reference and SWB
 * layouts. It then picks the segment and current passenger and calls Initialize, which runs
 * ConstructSeatMap once to add the grid built by InitializeSeatMapGrid. Each selectable seat image
 * is registered as a SeatMapButton in ViewModel.SeatMapCustomButtonList; a tap goes through
 * FindTheSelectedSeat, which moves or clears the highlight, then ShadeTheSelectedSeat, which asks
 * for confirmation and calls ViewModel.SelectSeat_Clicked. ViewModel.LastSelectedSeatButton is the
 * state these handlers and the notification-box close handler share.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public partial class SeatMapPage : SeatMapPageXaml
    {

        /// <summary>
        /// Guards Initialize so the seat map grid is built at most once per page instance, even if
        /// Initialize runs again.
        /// </summary>
        bool isViewModelInitialized;
        /// <summary>
        /// Only read when IsFromMyReservation is true: a paid seat is then tappable when this is
        /// true and drawn as unavailable when it is false.
        /// </summary>
        public bool IsTicketed { get; set; }
        /// <summary>
        /// When false, paid seats are always tappable; when true, IsTicketed decides whether they
        /// are.
        /// </summary>
        public bool IsFromMyReservation { get; set; }
        /// <summary>
        /// Switches the layout to stackForSWB, lets non-free seats without a positive price become
        /// tappable, and turns taps into information dialogs that never select a seat.
        /// </summary>
        public bool IsFromSWB { get; set; }
        /// <summary>
        /// Shows an extra toast after the grid is built and, for free seats, fills Price from the
        /// seat total so those seats are treated as priced when tapped.
        /// </summary>
        public bool IsForBundle { get; set; }

        /// <summary>
        /// Only seatMapResponse is required; segmentSeatMap falls back to the first segment, and
        /// passengerInfo is used only when passengerIndex is non-null, otherwise the first
        /// passenger flagged for check-in in the global list becomes current.
        /// </summary>
        public SeatMapPage(SeatMapResponse seatMapResponse,
            List<string> otherPassengerSeatNumbers = null,
            SegmentSeatMap segmentSeatMap = null,
            string passengerIndex = null,
            Action<SeatOperation, SeatRes, string> seatSelectedAction = null,
            PassengerInfo passengerInfo = null,
            bool isFromMyReservation = false,
            bool isTicketed = false,
            SeatMap seatMap = null,
            bool isOtherAirlinesFlight = false,
            bool isFromSWB = false,
            bool isForBundle = false,
            string _otherAirlinePNR = null
            )
        {
            // The busy flags are raised before anything else so the loading message shows; only
            // Initialize clears them, after the grid is built.
            ViewModel.LoadingMessage = DallaVex.Shared.Resources.Loading;
            ViewModel.IsBusy = true;
            ViewModel.IsNotBusy = false;
            // Stored on the view model for its own use; this page never calls the action directly.
            ViewModel.SeatSelectedAction = seatSelectedAction;
            IsFromMyReservation = isFromMyReservation;
            IsTicketed = isTicketed;
            // The grid is drawn from this SeatMap's cabins, not from seatMapResponse, so a null
            // seatMap leaves the cabin checks in ConstructSeatMap to fail and be logged.
            ViewModel.SeatMap = seatMap;
            IsFromSWB = isFromSWB;
            ViewModel.IsOtherAirlinesFlight = isOtherAirlinesFlight;
            IsForBundle = isForBundle;
            // Any exception, including one from InitializeComponent, is logged together with the
            // response, and the page keeps whatever was set up before the failure.
            try
            {
                // Must run before any named XAML element such as PNRCard, stackForSWB or PNREntry
                // is touched, since those are only created here.
                InitializeComponent();

                // For another airline's flight the PNR card stays visible and is prefilled only
                // when a non-empty PNR was passed; for own flights the card is hidden.
                if (isOtherAirlinesFlight)
                {
                    if (!string.IsNullOrEmpty(_otherAirlinePNR))
                    {
                        ViewModel.PNR = _otherAirlinePNR;
                    }
                }
                else
                {
                    PNRCard.IsVisible = false;
                }

                // SWB mode shows its own stack and title and hides the regular grid layout; the
                // two branches keep exactly one of the two visible.
                if (isFromSWB)
                {
                    Title = DallaVex.Shared.Resources.SeatMap;
                    stackForSWB.IsVisible = true;
                    gridLayout.IsVisible = false;
                }
                else
                {
                    stackForSWB.IsVisible = false;
                    gridLayout.IsVisible = true;
                }

                // The HUD lives until the end of this block, which ends before the grid itself is
                // built, because Initialize does not block the constructor.
                using (new HUD())
                {
                    JsonConvert.SerializeObject(seatMapResponse);

                    ViewModel.SeatMapInformationList = seatMapResponse;
                    // At least one segment seat map is needed; with none, only a warning toast is
                    // shown and Initialize is not called from here, so the busy flags stay set.
                    if (ViewModel.SeatMapInformationList != null
                        && ViewModel.SeatMapInformationList.segmentSeatMaps != null
                        && ViewModel.SeatMapInformationList.segmentSeatMaps.Count > 0)
                    {

                        // An explicitly passed segment wins; otherwise the first segment in the
                        // response is shown.
                        if (segmentSeatMap != null)
                        {
                            ViewModel.currentSeatMapInformation = segmentSeatMap;
                        }
                        else
                        {
                            ViewModel.currentSeatMapInformation = ViewModel.SeatMapInformationList.segmentSeatMaps[0];
                        }
                        ViewModel.OtherPassengerSeatNumbers = otherPassengerSeatNumbers;

                        ViewModel.OperatingAirlineName = ViewModel.currentSeatMapInformation.segment.flight.operatingAirlineName;
                        // For other airlines the placeholder becomes the BookingReference resource
                        // followed by the operating airline name in parentheses; otherwise it is
                        // the bare resource.
                        PNREntry.Placeholder = ViewModel.IsOtherAirlinesFlight ? DallaVex.Shared.Resources.BookingReference + " (" + ViewModel.OperatingAirlineName + ")" : DallaVex.Shared.Resources.BookingReference;
                        
                        // Only whether passengerIndex is null matters here; its value is never
                        // read on this page.
                        if (passengerIndex != null)
                        {
                            ViewModel.CurrentPassenger = passengerInfo;
                        }
                        else
                        {
                            // Takes the first passenger whose IsUserSelectForCheckin is set; if
                            // none is flagged, CurrentPassenger keeps whatever value it already
                            // had.
                            for (int i = 0; i < SeatMapGlobalVariables.GetGlobalVariablesInstance.PassengerInfoList.Count; i++)
                            {
                                if (SeatMapGlobalVariables.GetGlobalVariablesInstance.PassengerInfoList[i].IsUserSelectForCheckin)
                                {
                                    ViewModel.CurrentPassenger = SeatMapGlobalVariables.GetGlobalVariablesInstance.PassengerInfoList[i];
                                    break;
                                }
                            }
                        }

                        // Runs before Initialize, so whatever this command prepares on the view
                        // model is in place before the grid is built.
                        ViewModel.PrepareSeatInformationCommand.Execute(null);

                        // Initialize is async void, so the constructor continues at once; the grid
                        // appears only after the one-second delay inside ConstructSeatMap.
                        Initialize();
                    }
                    else
                    {
                        DallaVex.Shared.Resources.ThereIsNoSeatInformationFound.ToToast(ToastNotificationType.Warning);
                    }

                    ScrollViewSeatMapContainer.Scrolled += (sender, e) =>
                    {
                        var scrollView = sender as ScrollView;
                        _ = scrollView.ContentSize.Width;
                        _ = scrollView.Width;
                    };

                    //Tap Gestures
                    var ScrollSeatMapCommand = new TapGestureRecognizer();
                    // Toggles between the two ends: with a 400-unit-wide view and ScrollX at 150,
                    // 150 < 200 so it scrolls to the far right edge; at ScrollX 300 it scrolls
                    // back to 0.
                    ScrollSeatMapCommand.Tapped += (source, args) =>
                    {
                        if (ScrollViewSeatMapContainer.ScrollX < ScrollViewSeatMapContainer.Width / 2)
                        {
                            ScrollViewSeatMapContainer.ScrollToAsync(StackLayoutSeatMapContainer.Width, 0, true);
                        }
                        else
                        {
                            ScrollViewSeatMapContainer.ScrollToAsync(0, 0, true);
                        }
                    };

                    // One recognizer is shared by both arrow icons, so either icon performs the
                    // same toggle.
                    leftScrollIcon.GestureRecognizers.Add(ScrollSeatMapCommand);
                    rightScrollIcon.GestureRecognizers.Add(ScrollSeatMapCommand);

                    var SeatSelectedCommand = new TapGestureRecognizer();
                    // The command path is resolved against the binding context the recognizer
                    // inherits from lblSelectSeat once it is added to it below.
                    SeatSelectedCommand.SetBinding(TapGestureRecognizer.CommandProperty, nameof(ViewModel.SelectSeatCommand));
                    lblSelectSeat.GestureRecognizers.Add(SeatSelectedCommand);

                    var PaxTabButtonCommand = new TapGestureRecognizer();
                    // A tap anywhere on the notification box behaves like its close button.
                    PaxTabButtonCommand.Tapped += (source, args) =>
                    {
                        SeatMapNotificationBoxCloseButton_Clicked(source, args);
                    };
                    SeatMapNotificationBox.GestureRecognizers.Add(PaxTabButtonCommand);
                }
            }
            catch (Exception ex)
            {
                // Logged with the response so the failing input can be inspected.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, seatMapResponse);
            }
        }

        /// <summary>
        /// Waits one second, then adds the seat grid and the cabin class grid; exceptions are
        /// logged rather than thrown, so Initialize still clears the busy flags afterwards.
        /// </summary>
        private async Task ConstructSeatMap()
        {
            try
            {
                await Task.Delay(1000);
                // With no cabins nothing is added to the page; only an info toast is shown.
                if (ViewModel.SeatMap.cabins != null && ViewModel.SeatMap.cabins.Count > 0)
                {
                    // The seat grid goes into the scrollable container, and the cabin class grid
                    // is placed in cell (0, 0) of GridLayoutSeat.
                    StackLayoutSeatMapContainer.Children.Add(InitializeSeatMapGrid());
                    GridLayoutSeat.Children.Add(ViewModel.InitializeCabinClassGrid(ViewModel.CreateCabinClassGrid()), 0, 0);

                    // Only shown when at least one cabin exists, after both grids have been added.
                    if (IsForBundle)
                        DallaVex.Shared.Resources.OnlyPremiumSeatsAreDisplayedBecauseSeatBundleHasBeenSelected.ToToast(ToastNotificationType.Info);
                }
                else
                {
                    DallaVex.Shared.Resources.ThereIsNoSeatInformation.ToToast(ToastNotificationType.Info);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, "ConstructSeatMap()");
            }
        }

        #region Methods.
        /// <summary>
        /// Draws one cabin transposed: each seat row becomes one grid column, and the seats of a
        /// row fill grid rows from the bottom upward; tappable seats are also registered in
        /// ViewModel.SeatMapCustomButtonList. On any exception it logs and returns an empty Grid.
        /// </summary>
        public Grid InitializeSeatMapGrid()
        {
            try
            {
                List<SegmentSeatMap> uniqueSeatMaps = ViewModel.SeatMapInformationList.segmentSeatMaps;
                // If the first cabin holds a single row and another cabin exists, the second cabin
                // is drawn instead; for example firstRow = lastRow = 1 with two cabins gives index
                // 1.
                var seatIndexAdjustment = 0;
                if (ViewModel.SeatMap.cabins[0].firstRow == ViewModel.SeatMap.cabins[0].lastRow
                    && ViewModel.SeatMap.cabins.Count > 1)
                    seatIndexAdjustment = 1;

                // Seat columns excluding the LEFT_SIDE and RIGHT_SIDE markers set the grid row
                // count; columns LEFT_SIDE, A, B, RIGHT_SIDE give 2.
                ViewModel.NumberOfRows = ViewModel.SeatMap.cabins[seatIndexAdjustment].seatColumns.Where(c => !c.Equals("LEFT_SIDE", StringComparison.OrdinalIgnoreCase) && !c.Equals("RIGHT_SIDE", StringComparison.OrdinalIgnoreCase)).ToList().Count;
                // One grid column per seat row of the chosen cabin.
                ViewModel.NumberOfColumns = ViewModel.SeatMap.cabins[seatIndexAdjustment].seatRows.Count;

                // Created only after NumberOfRows and NumberOfColumns have been set.
                Grid seatMapGrid = ViewModel.CreateSeatMapGrid();
                var horizontalGridIndex = 0;
                var verticalGridIndex = 0;
                var currentPassengerIndex = 0;
                // availableSeat is reset for every seat, while hasSeat is set once and never
                // reset, so after the first row that placed a cell every later row advances
                // seatNumberAdjustment.
                bool availableSeat = false;
                bool hasSeat = false;

                // Fallback row label for aisle cells when a row's rowNumber is not positive; it
                // starts at the cabin's first row and counts up one per row.
                var seatNumberAdjustment = ViewModel.SeatMap.cabins[seatIndexAdjustment].firstRow;

                foreach (var responseObject in ViewModel.SeatMap.cabins[seatIndexAdjustment].seatRows)
                {
                    // Null rows are skipped entirely and do not advance horizontalGridIndex, so
                    // they leave no empty column.
                    if (responseObject != null)
                    {
                        // Seats are placed from the bottom grid row upward; each placement uses
                        // the current index and then decrements it.
                        verticalGridIndex = responseObject.seats.Count - 1;
                        foreach (var seat in responseObject.seats)
                        {
                            availableSeat = false;
                            // Remembers the index before this seat so the check after the branches
                            // can tell whether the seat already took a cell.
                            currentPassengerIndex = verticalGridIndex;
                            if (seat != null)
                            {
                                // Only available seats that were not originally selected can
                                // become tappable; everything else goes to the non-available
                                // branch.
                                if (seat.available && !seat.originallySelected)
                                {
                                    // A seat already chosen for another passenger
                                    // (case-insensitive code match) is drawn as recently selected,
                                    // with no tap handler and no registration.
                                    if (ViewModel.OtherPassengerSeatNumbers != null
                                        && ViewModel.OtherPassengerSeatNumbers.Where(s => s.Equals(seat.code, StringComparison.OrdinalIgnoreCase)).ToList().Count > 0)
                                    {
                                        availableSeat = true;
                                        hasSeat = true;
                                        seatMapGrid.Children.Add(ViewModel.GetSeatButton(seat.code, "seat_recently_selected", false), horizontalGridIndex, verticalGridIndex--);
                                    }

                                    if (!availableSeat)
                                    {
                                        hasSeat = true;

                                        Image selectedButton;
                                        // Each tappable seat gets its own recognizer, which passes
                                        // the tapped image to FindTheSelectedSeat.
                                        var SelectSeatTapGesture = new TapGestureRecognizer();
                                        SelectSeatTapGesture.Tapped += async (s, e) =>
                                        {
                                            await FindTheSelectedSeat(s as Image, SeatMapScrollView, lblSelectSeat);
                                        };

                                        // A seat counts as paid only when it is not free and the
                                        // first amount of its first price alternative is greater
                                        // than zero; the null-conditional chain keeps missing
                                        // price data out of this branch.
                                        if (!seat.freeOfCharge
                                            && seat?.total?.alternatives != null
                                            && seat?.total?.alternatives?.Count > 0 && seat?.total?.alternatives[0] != null
                                            && seat?.total?.alternatives[0]?.Count > 0 && seat?.total?.alternatives[0][0]?.amount > 0)
                                        {
                                            // Outside a reservation flow every paid seat is
                                            // tappable.
                                            if (!IsFromMyReservation)
                                            {
                                                // Seats whose slot characteristics contain EXIT use
                                                // the exit image; other paid seats use the premium
                                                // image.
                                                if (seat.slotCharacteristics != null
                                                    && seat.slotCharacteristics.Count > 0
                                                    && seat.slotCharacteristics.Contains("EXIT"))
                                                    selectedButton = ViewModel.GetSeatButton(seat.code, "seat_exit.jpg", true);
                                                else
                                                    selectedButton = ViewModel.GetSeatButton(seat.code, "seat_premium", true);
                                                // Price is built as amount, space, currency from the
                                                // first alternative, for example 25 and EUR give "25
                                                // EUR"; discount fields come from discountInfo when
                                                // it exists.
                                                ViewModel.SeatMapCustomButtonList.Add(new SeatMapButton
                                                {
                                                    //Initiialize the button
                                                    Name = $"LblSeatMap{seat.code}",
                                                    ButtonId = selectedButton.Id,
                                                    IsSelected = false,
                                                    ButtonRef = selectedButton,
                                                    IsOccupid = false,
                                                    SeatNumber = seat.code,
                                                    FreeOfCharge = seat.freeOfCharge,
                                                    SlotCharacteristics = seat?.slotCharacteristics,
                                                    amount = seat.total != null && seat.total.alternatives.Count > 0 ? seat.total.alternatives[0][0].amount : 0,
                                                    currency = seat.total != null && seat.total.alternatives.Count > 0 ? seat.total?.alternatives[0][0]?.currency : "",
                                                    discountAmount = seat.discountInfo != null ? seat.discountInfo.totalDiscount.alternatives[0][0].amount : 0,
                                                    originalPrice = seat.discountInfo != null ? seat.discountInfo.originalPrices.alternatives[0][0].amount : 0,

                                                    Price = string.Format("{0} {1}", seat.total != null && seat.total.alternatives.Count > 0 ? seat.total?.alternatives[0][0]?.amount : 0, seat.total != null && seat.total.alternatives.Count > 0 ? seat.total?.alternatives[0][0]?.currency : ""),
                                                    OriginalPrice = string.Format("{0} {1}", seat?.discountInfo?.originalPrices?.alternatives[0][0]?.amount, seat?.discountInfo?.originalPrices?.alternatives[0][0]?.currency),
                                                    DiscountPrice = string.Format("{0} {1}", seat?.discountInfo?.totalDiscount?.alternatives[0][0]?.amount, seat?.discountInfo?.totalDiscount?.alternatives[0][0]?.currency)
                                                });
                                                // The recognizer is attached only after the button
                                                // is registered, so every tap finds a matching entry
                                                // by ButtonId.
                                                selectedButton.GestureRecognizers.Add(SelectSeatTapGesture);
                                                seatMapGrid.Children.Add(selectedButton, horizontalGridIndex, verticalGridIndex--);
                                            }
                                            else if (IsTicketed)
                                            {
                                                if (seat.slotCharacteristics != null
                                                    && seat.slotCharacteristics.Count > 0
                                                    && seat.slotCharacteristics.Contains("EXIT"))
                                                    selectedButton = ViewModel.GetSeatButton(seat.code, "seat_exit.jpg", true);
                                                else
                                                    selectedButton = ViewModel.GetSeatButton(seat.code, "seat_premium", true);
                                                ViewModel.SeatMapCustomButtonList.Add(new SeatMapButton
                                                {
                                                    //Initiialize the button
                                                    Name = $"LblSeatMap{seat.code}",
                                                    ButtonId = selectedButton.Id,
                                                    IsSelected = false,
                                                    ButtonRef = selectedButton,
                                                    IsOccupid = false,
                                                    SeatNumber = seat.code,
                                                    FreeOfCharge = seat.freeOfCharge,
                                                    SlotCharacteristics = seat?.slotCharacteristics,
                                                    amount = seat.total != null && seat.total.alternatives.Count > 0 ? seat.total.alternatives[0][0].amount : 0,
                                                    currency = seat.total != null && seat.total.alternatives.Count > 0 ? seat.total?.alternatives[0][0]?.currency : "",
                                                    discountAmount = seat.discountInfo != null ? seat.discountInfo.totalDiscount.alternatives[0][0].amount : 0,
                                                    originalPrice = seat.discountInfo != null ? seat.discountInfo.originalPrices.alternatives[0][0].amount : 0,

                                                    Price = string.Format("{0} {1}", seat.total != null && seat.total.alternatives.Count > 0 ? seat.total?.alternatives[0][0]?.amount : 0, seat.total != null && seat.total.alternatives.Count > 0 ? seat.total?.alternatives[0][0]?.currency : ""),
                                                    OriginalPrice = string.Format("{0} {1}", seat?.discountInfo?.originalPrices?.alternatives[0][0]?.amount, seat?.discountInfo?.originalPrices?.alternatives[0][0]?.currency),
                                                    DiscountPrice = string.Format("{0} {1}", seat?.discountInfo?.totalDiscount?.alternatives[0][0]?.amount, seat?.discountInfo?.totalDiscount?.alternatives[0][0]?.currency)
                                                });
                                                selectedButton.GestureRecognizers.Add(SelectSeatTapGesture);
                                                seatMapGrid.Children.Add(selectedButton, horizontalGridIndex, verticalGridIndex--);
                                            }
                                            else
                                            {
                                                // In a reservation that is not ticketed, a paid seat
                                                // is shown as unavailable, with no tap handler and
                                                // no registration.
                                                seatMapGrid.Children.Add(ViewModel.GetSeatButton(seat.code, "seat_unavailable", false), horizontalGridIndex, verticalGridIndex--);
                                            }
                                        }
                                        else if (!seat.freeOfCharge && IsFromSWB)
                                        {
                                            //SWB Seatmap response should only contain free ancillary seats
                                            //Disabled the premium seats

                                            if (seat.slotCharacteristics != null
                                                && seat.slotCharacteristics.Count > 0
                                                && seat.slotCharacteristics.Contains("EXIT"))
                                                selectedButton = ViewModel.GetSeatButton(seat.code, "seat_exit.jpg", true);
                                            else
                                                selectedButton = ViewModel.GetSeatButton(seat.code, "seat_premium", true);
                                            ViewModel.SeatMapCustomButtonList.Add(new SeatMapButton
                                            {

                                                //Initiialize the button
                                                Name = $"LblSeatMap{seat.code}",
                                                ButtonId = selectedButton.Id,
                                                IsSelected = false,
                                                ButtonRef = selectedButton,
                                                FreeOfCharge = seat.freeOfCharge,
                                                IsOccupid = false,
                                                SeatNumber = seat.code,
                                                SlotCharacteristics = seat?.slotCharacteristics
                                            });
                                            selectedButton.GestureRecognizers.Add(SelectSeatTapGesture);
                                            seatMapGrid.Children.Add(selectedButton, horizontalGridIndex, verticalGridIndex--);
                                        }
                                        else
                                        {
                                            // Free seats are registered with amount 0; outside
                                            // bundle mode both parts of Price render as empty,
                                            // leaving a single space, which the later Trim calls
                                            // treat as no price.
                                            if (seat.slotCharacteristics != null
                                                && seat.slotCharacteristics.Count > 0
                                                && seat.slotCharacteristics.Contains("EXIT"))
                                                selectedButton = ViewModel.GetSeatButton(seat.code, "seat_exit.jpg", true);
                                            else
                                                selectedButton = ViewModel.GetSeatButton(seat.code, "seat_available", true);
                                            ViewModel.SeatMapCustomButtonList.Add(new SeatMapButton
                                            {
                                                //Initiialize the button
                                                Name = $"LblSeatMap{seat.code}",
                                                ButtonId = selectedButton.Id,
                                                IsSelected = false,
                                                SlotCharacteristics = seat?.slotCharacteristics,
                                                ButtonRef = selectedButton,
                                                IsOccupid = false,
                                                SeatNumber = seat.code,
                                                FreeOfCharge = seat.freeOfCharge,
                                                amount = 0,
                                                currency = seat.discountInfo != null ? seat.discountInfo.totalDiscount.alternatives[0][0].currency : null,
                                                discountAmount = seat.discountInfo != null ? seat.discountInfo.totalDiscount.alternatives[0][0].amount : 0,
                                                originalPrice = seat.discountInfo != null ? seat.discountInfo.originalPrices.alternatives[0][0].amount : 0,
                                                Price = $"{(IsForBundle && seat.total != null && seat.total.alternatives.Count > 0 ? seat.total?.alternatives[0][0]?.amount : null)} {(IsForBundle && seat.total != null && seat.total.alternatives.Count > 0 ? seat.total?.alternatives[0][0]?.currency : null)}",
                                                OriginalPrice = $"{(seat.discountInfo != null ? seat.discountInfo.originalPrices.alternatives[0][0].amount : 0)} {(IsForBundle && seat.total != null && seat.total.alternatives.Count > 0 ? seat?.total?.alternatives[0][0]?.currency : null)}",
                                                DiscountPrice = $"{(seat.discountInfo != null ? seat.discountInfo.totalDiscount.alternatives[0][0].amount : 0)} {(IsForBundle && seat.total != null && seat.total.alternatives.Count > 0 ? seat?.total?.alternatives[0][0]?.currency : null)}"
                                            });
                                            selectedButton.GestureRecognizers.Add(SelectSeatTapGesture);
                                            seatMapGrid.Children.Add(selectedButton, horizontalGridIndex, verticalGridIndex--);
                                        }
                                    }
                                }
                                else
                                {
                                    // Tracks whether this unavailable seat was already drawn as
                                    // another passenger's seat.
                                    var nonAvailableSeat = false;

                                    // Only for MyTrip requests is an unavailable seat held by
                                    // another passenger drawn as recently selected, and it becomes
                                    // LastSelectedSeatButton with only ButtonRef set.
                                    if (SeatMapGlobalVariables.GetGlobalVariablesInstance.SeatMapRequestType == SeatMapRequestType.MyTrip)
                                    {
                                        if (ViewModel.OtherPassengerSeatNumbers != null
                                        && ViewModel.OtherPassengerSeatNumbers.Where(s => s.Equals(seat.code, StringComparison.OrdinalIgnoreCase)).ToList().Count > 0)
                                        {
                                            nonAvailableSeat = true;
                                            hasSeat = true;
                                            ViewModel.LastSelectedSeatButton = new SeatMapButton();
                                            ViewModel.LastSelectedSeatButton.ButtonRef = ViewModel.GetSeatButton(seat.code, "seat_recently_selected", false);
                                            seatMapGrid.Children.Add(ViewModel.LastSelectedSeatButton.ButtonRef, horizontalGridIndex, verticalGridIndex--);
                                        }
                                    }

                                    if (!nonAvailableSeat)
                                    {
                                        // Unavailable real seats get the unavailable image; AISLE
                                        // slots get a disabled label carrying the row number.
                                        if (seat.storefrontSlotCode.Equals("SEAT", StringComparison.OrdinalIgnoreCase))
                                        {
                                            hasSeat = true;
                                            seatMapGrid.Children.Add(ViewModel.GetSeatButton(seat.code, "seat_unavailable", false), horizontalGridIndex, verticalGridIndex--);
                                        }
                                        else if (seat.storefrontSlotCode.Equals("AISLE", StringComparison.OrdinalIgnoreCase))
                                        {
                                            hasSeat = true;
                                            var aisleLabel = new Label
                                            {
                                                FontSize = 16,
                                                Text = $"{(responseObject.rowNumber > 0 ? responseObject.rowNumber : seatNumberAdjustment)}",
                                                TextColor = Color.Black,
                                                VerticalOptions = LayoutOptions.Center,
                                                HorizontalOptions = LayoutOptions.Center,
                                                IsEnabled = false,
                                                AutomationId = seat.code
                                            };
                                            seatMapGrid.Children.Add(aisleLabel, horizontalGridIndex, verticalGridIndex--);
                                        }
                                        else if (seat.slotCharacteristics != null
                                            && seat.slotCharacteristics.Count > 0)
                                        {
                                            if (!seat.slotCharacteristics.Contains("LEFT_SIDE") && !seat.slotCharacteristics.Contains("RIGHT_SIDE"))
                                                verticalGridIndex--;
                                        }
                                        else if (seat != responseObject.seats.FirstOrDefault() && seat != responseObject.seats.LastOrDefault())
                                        {
                                            verticalGridIndex--;
                                        }
                                    }
                                }
                                // If no branch moved the index, it is moved here, so each non-null
                                // seat advances exactly one cell whichever branch ran, while null
                                // seats advance none.
                                if (currentPassengerIndex == verticalGridIndex)
                                {
                                    verticalGridIndex--;
                                }
                            }
                        }
                        // Advances the fallback row label used by aisle cells in later rows.
                        if (hasSeat)
                            seatNumberAdjustment++;

                        // Moves to the next grid column for the next non-null seat row.
                        horizontalGridIndex++;

                    }
                }

                return seatMapGrid;
            }
            catch (Exception ex)
            {
                // Returning an empty Grid lets ConstructSeatMap still add a child and continue
                // without a seat map.
                Utility.ErrorLog(ex, $"InitializeSeatMapGrid()");
                return new Grid();
            }
        }
        #endregion Methods.

        /// <summary>
        /// Hides the confirmation box, clears the code label, and for the registered button
        /// matching LastSelectedSeatButton by ButtonId resets its background, scrolls, and clears
        /// the selection; it is async void because it serves as an event handler.
        /// </summary>
        private async void SeatMapNotificationBoxCloseButton_Clicked(object source, EventArgs args)
        {
            gridSeatConfirmationBox.IsVisible = false;
            lblSelectedSeatCode.Text = "";

            foreach (var button in ViewModel.SeatMapCustomButtonList)
            {
                // After the match LastSelectedSeatButton becomes null, so later iterations cannot
                // match again and at most one button is reset.
                if (ViewModel.LastSelectedSeatButton != null && ViewModel.LastSelectedSeatButton.ButtonId == button.ButtonId)
                {
                    button.ButtonRef.BackgroundColor = Color.White;
                    // The scroll view itself is passed as the target element with
                    // ScrollToPosition.Start.
                    await SeatMapScrollView.ScrollToAsync(SeatMapScrollView, ScrollToPosition.Start, true);
                    ViewModel.LastSelectedSeatButton = null;
                }
            }
        }

        /// <summary>
        /// Matches the tapped image to its registered button by Id; restores the previous
        /// selection's image, and either deselects when the same seat is tapped again or passes the
        /// new seat to ShadeTheSelectedSeat. A tap matching no registered button does nothing.
        /// </summary>
        public async Task FindTheSelectedSeat(Image clickedSeatButton, ScrollView SeatMapScrollView, Label lblSelectSeat)
        {
            try
            {
                foreach (var button in ViewModel.SeatMapCustomButtonList)
                {
                    var isReset = false;
                    if (button.ButtonId == clickedSeatButton.Id)
                    {
                        // The previous seat's image is restored first: exit image for EXIT seats,
                        // premium when Price is non-blank after trimming, otherwise available, so
                        // a single-space Price counts as free.
                        if (ViewModel.LastSelectedSeatButton != null)
                        {
                            if (ViewModel.LastSelectedSeatButton?.SlotCharacteristics != null
                                && ViewModel.LastSelectedSeatButton.SlotCharacteristics.Count > 0
                                && ViewModel.LastSelectedSeatButton.SlotCharacteristics.Contains("EXIT"))
                                ViewModel.LastSelectedSeatButton.ButtonRef.Source = "seat_exit.jpg";
                            else if (ViewModel.LastSelectedSeatButton.Price != null && !string.IsNullOrEmpty(ViewModel.LastSelectedSeatButton.Price.Trim()))
                                ViewModel.LastSelectedSeatButton.ButtonRef.Source = "seat_premium";
                            else
                                ViewModel.LastSelectedSeatButton.ButtonRef.Source = "seat_available";

                            // Tapping the already selected seat deselects it and hides the
                            // confirmation box without showing any dialog; for a seat with a
                            // non-blank Price the image ends as premium.
                            if (ViewModel.LastSelectedSeatButton.ButtonId == button.ButtonId)
                            {
                                if (ViewModel.LastSelectedSeatButton.Price != null && !string.IsNullOrEmpty(ViewModel.LastSelectedSeatButton.Price.Trim()))
                                {
                                    clickedSeatButton.Source = "seat_premium";
                                }
                                isReset = true;
                                ViewModel.LastSelectedSeatButton = null;
                                gridSeatConfirmationBox.IsVisible = false;
                                lblSelectedSeatCode.Text = "";
                            }
                        }

                        // A deselecting tap stops here, so the seat is not shaded again.
                        if (isReset)
                        {
                            break;
                        }

                        // For example, tapping 12A and then 14C restores 12A's image above and
                        // shades 14C here.
                        await ShadeTheSelectedSeat(button, SeatMapScrollView, lblSelectSeat);

                        break;

                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Shows the confirmation for one seat and, on confirmation, calls
        /// ViewModel.SelectSeat_Clicked; in SWB mode it only shows information. It ends by
        /// scrolling lblSelectSeat into view.
        /// </summary>
        private async Task ShadeTheSelectedSeat(SeatMapButton button, ScrollView SeatMapScrollView, Label lblSelectSeat)
        {
            // Trimming turns a single-space Price into an empty string, so free seats built
            // outside bundle mode take the no-price branches below.
            if (button.Price != null)
                button.Price = button.Price.Trim();

            // SWB mode shows an information dialog only: it never sets LastSelectedSeatButton,
            // never changes the image and never selects the seat.
            if (IsFromSWB)
            {
                if (!string.IsNullOrEmpty(button.Price)
                    && !button.FreeOfCharge)
                {
                    // The message is the Price resource, a colon, the price, a newline, then the
                    // SeatNumber resource and the seat code.
                    await PageService.GetPageServiceInstance.OnDisplayInfoAsync(
                    DallaVex.Shared.Resources.PremiumSeat,
                    $"{DallaVex.Shared.Resources.Price} :{button.Price} \n{DallaVex.Shared.Resources.SeatNumber} : {button.SeatNumber}",
                    DallaVex.Shared.Resources.Ok
                    );
                }
                else if (string.IsNullOrEmpty(button.Price)
                    && !button.FreeOfCharge)
                {
                    await PageService.GetPageServiceInstance.OnDisplayInfoAsync(
                    DallaVex.Shared.Resources.PremiumSeat,
                    $" {DallaVex.Shared.Resources.SeatNumber} : {button.SeatNumber}",
                    DallaVex.Shared.Resources.Ok
                    );
                }
                else
                {
                    await PageService.GetPageServiceInstance.OnDisplayInfoAsync(
                    DallaVex.Shared.Resources.FreeSeat,
                    $"{DallaVex.Shared.Resources.SeatNumber} : {button.SeatNumber}",
                    DallaVex.Shared.Resources.Ok
                    );
                }
            }
            else
            {
                // The selection and the currently-selected image are set before asking, so a
                // cancelled dialog leaves the seat shaded until another tap or the close handler
                // clears it.
                ViewModel.LastSelectedSeatButton = button;
                button.ButtonRef.Source = "seats_currently_selected";

                // Exit seats always get the popup, whatever their price, with Price passed for
                // both price arguments.
                if (button.SlotCharacteristics != null
                    && button.SlotCharacteristics.Count > 0
                    && button.SlotCharacteristics.Contains("EXIT"))
                {
                    // PushAsync returns once the popup is shown, not when the user answers, so the
                    // scroll at the end runs right away; the callback selects only on true and
                    // then pops the popup.
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new SeatConfirmationPopupPage(
                                                    button.SeatNumber,
                                                    button.Price,
                                                    button.Price,
                                                    button.DiscountPrice,
                                                    async (responseBool) =>
                                                    {
                                                        if (responseBool)
                                                        {
                                                            await ViewModel.SelectSeat_Clicked();
                                                        }

                                                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                                                    },
                                                    true,
                                                    button.Price != null));
                }
                else if (!string.IsNullOrEmpty(button.Price))
                {
                    // Priced seats with a positive discount get the popup showing original,
                    // current and discount prices.
                    if (button.discountAmount > 0)
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new SeatConfirmationPopupPage(
                                                    button.SeatNumber,
                                                    button.OriginalPrice,
                                                    button.Price,
                                                    button.DiscountPrice,
                                                    async (responseBool) =>
                                                    {
                                                        if (responseBool)
                                                        {
                                                            await ViewModel.SelectSeat_Clicked();
                                                        }

                                                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                                                    },
                                                    false,
                                                    false));
                    }
                    else
                    {
                        // Priced seats without a discount get a two-button alert; only Select
                        // leads to SelectSeat_Clicked.
                        var confirmed = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(
                                 DallaVex.Shared.Resources.PremiumSeat,
                                 $"{DallaVex.Shared.Resources.Price} :{button.Price} \n{DallaVex.Shared.Resources.SeatNumber} : {button.SeatNumber}",
                                 DallaVex.Shared.Resources.Select,
                                 DallaVex.Shared.Resources.Cancel
                                 );
                        if (confirmed)
                        {
                            await ViewModel.SelectSeat_Clicked();
                        }
                    }
                }
                else
                {
                    // Seats with an empty Price after trimming are offered as free seats.
                    var confirmed = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(
                    DallaVex.Shared.Resources.FreeSeat,
                    $"{DallaVex.Shared.Resources.SeatNumber} : {button.SeatNumber}",
                    DallaVex.Shared.Resources.Select,
                    DallaVex.Shared.Resources.Cancel
                    );
                    if (confirmed)
                    {
                        await ViewModel.SelectSeat_Clicked();
                    }
                }
            }

            //Scroll to bottom
            await SeatMapScrollView.ScrollToAsync(lblSelectSeat, ScrollToPosition.End, true);
        }

        #region Overrides

        /// <summary>
        /// Runs ConstructSeatMap only on its first call and then clears the busy flags; because
        /// ConstructSeatMap catches its own exceptions, the flags are cleared even when building
        /// fails. As async void, its callers do not wait for it.
        /// </summary>
        protected async override void Initialize()
        {
            if (!isViewModelInitialized)
            {
                isViewModelInitialized = true;

                await ConstructSeatMap();

                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;
            }
        }
        #endregion Overrides
    }
}
