/*
 * Lets the user pick a seat for each passenger on each flight segment of a booking, reserves those
 * seats, and opens payment when any seat has a price. Tapping a row fetches a seat map: a
 * partner-airline request for other carriers, or one seat-info call that is cached in the view
 * model. The map is narrowed to that segment and passenger, and SeatMapPage is pushed with a
 * callback. The callback records the chosen seat in SeatMapInfoList, in the view model's seat
 * request and in the rows shown. SkipOrContinue_Clicked then submits the queued operations,
 * updates the stored reservation, and either pops the page or opens PaymentPage.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using DallaVex.Shared;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Polly;
using Xamarin.Essentials;
using Xamarin.Forms;
using AppResources = DallaVex.Shared.Resources;

namespace DallaVex.Booking

{
    public partial class PassengerListForChangeSeatMap : PassengerListForChangeSeatMapXaml
    {
        /// <summary>
        /// Seat results returned by SeatMapPage while this page is alive. Before adding a result,
        /// the callback removes earlier entries for the same passenger and segment. The amounts are
        /// summed into CashTotalCost. The seat numbers feed GetOccupidSeatsByOtherPassenger and the
        /// stored-reservation update for the partner-only case. Any entry with SeatHasPrice sends
        /// SkipOrContinue_Clicked to payment.
        /// </summary>
        private List<SeatRes> SeatMapInfoList { get; set; } = new List<SeatRes>();
        /// <summary>
        /// Passenger records gathered when a seat map is fetched. The partner path takes them from
        /// the booking globals; the own-flight path takes them from the first segment's passenger
        /// seat maps. They are read only to turn a passenger index into an id when a seat map keys
        /// passengers by reference. Entries are appended on each fetch and never cleared here.
        /// </summary>
        private List<DallaVex.Shared.Passenger> Passengers { get; set; } = new List<DallaVex.Shared.Passenger>();
        /// <summary>
        /// Passed unchanged to every SeatMapPage this page opens.
        /// </summary>
        public bool IsTicketed { get; set; }
        /// <summary>
        /// The row the user tapped last. The SeatMapPage callback reads this field when it runs,
        /// not a copy taken at push time. Its passenger index, segment, carrier flag and seat
        /// number therefore decide which results, operations and rows the callback replaces or
        /// updates.
        /// </summary>
        private SeatMapPartialPassengerInfo currentSeatMapPartialPassengerInfo { get; set; }
        /// <summary>
        /// Invoked only in bundle mode, after own-flight seats are reserved and no payment page is
        /// opened. The constructor defaults it to null.
        /// </summary>
        private Action PriceAction { get; set; }

        // Pnr from initializeSeatsMTOResponse parameter
        private readonly string pnr;
        /// <summary>
        /// Set on the first OnAppearing so that PreparePassengerSeatMap runs only once. OnAppearing
        /// fires again each time SeatMapPage or PaymentPage is popped back to this page.
        /// </summary>
        private bool IsViewModelInitialized;
        /// <summary>
        /// Reformats trip-summary dates in PrepareTripSummaryStackLayout when the Ethiopian
        /// calendar setting is on.
        /// </summary>
        public EthiopianCalendarFormatter etCalenar;

        /// <summary>
        /// pnr is read through null-conditionals, so a null response, or a response with a null
        /// pnr, leaves it null. Later lookups of stored reservations by pnr then match only records
        /// whose PNR is also null. In bundle mode the continue button starts hidden; the seat
        /// callback shows it once every passenger row has a queued seat operation.
        /// </summary>
        public PassengerListForChangeSeatMap(InitializeSeatsMTOResponse initializeSeatsMTOResponse, bool isTicketed, bool isFromTicketConfirmation = false, bool isForBundle = false, Action action = null)
        {
            pnr = initializeSeatsMTOResponse?.pnr?.reloc;
            InitializeComponent();
            ViewModel.InitializeSeatsMTOResponse = initializeSeatsMTOResponse;
            IsTicketed = isTicketed;
            ViewModel.IsForBundle = isForBundle;
            ViewModel.IsFromTicketConfirmation = isFromTicketConfirmation;
            PriceAction = action;
            ContinueButton.IsVisible = !isForBundle;
            etCalenar = new EthiopianCalendarFormatter();

            // Selecting a row starts the seat-map flow for that passenger and segment. Setting
            // SelectedItem to null further down raises this event again with a null item, which
            // the first check ignores. Clearing the selection lets the same row be tapped again
            // later.
            PassengerSeatMapListView.ItemSelected += async (source, args) =>
            {
                if (args.SelectedItem != null)
                {
                    // Ignores the tap while the view model reports busy or a SeatMapPage is
                    // already on top, so rapid repeated taps cannot push two seat maps.
                    if (ViewModel.IsBusy || await PageService.GetPageServiceInstance.OnIsPageAlreadyPushedAtTheTopEvent(typeof(SeatMapPage)))
                    {
                        return;
                    }

                    using (new BaseViewModel.Busy(ViewModel))
                    {
                        // The row is copied into the field before the selection is cleared,
                        // because clearing it makes SelectedItem null.
                        currentSeatMapPartialPassengerInfo = PassengerSeatMapListView.SelectedItem as SeatMapPartialPassengerInfo;
                        PassengerSeatMapListView.SelectedItem = null;
                        if (currentSeatMapPartialPassengerInfo != null)
                        {
                            SeatMapResponse seatMapResponse = null;
                            // Flights of other carriers need a partner seat-map request built from
                            // the tapped row, and it is sent on every tap. Own flights use a
                            // single seat-info call whose response is cached in
                            // ViewModel.SeatMapResponse and reused on later taps.
                            if (currentSeatMapPartialPassengerInfo.IsOtherAirlinesFlight)
                            {
                                try
                                {
                                    using (new HUD())
                                    {
                                        // Builds a single-segment request. Origin and destination
                                        // come from the row, dates are formatted yyyy-MM-dd and
                                        // times are TimeSpan text, so a 14:30 departure sends
                                        // 14:30:00. The marketing and operating carriers share the
                                        // row's flight number and booking class; only the
                                        // operating airline id is taken from the row.
                                        var request = new PartnerAirlineSeatMapRequest
                                        {
                                            callingAirline = "ET",
                                            originDestinationType = new OriginDestinationType
                                            {
                                                tripIndicator = "A",
                                                departureCode = currentSeatMapPartialPassengerInfo.Origin,
                                                arrivalCode = currentSeatMapPartialPassengerInfo.Destination
                                            },
                                            flightSegment = new FlightSegment()
                                            {
                                                segmentKey = "SEG1",
                                                departure = new Departure
                                                {
                                                    airportCode = currentSeatMapPartialPassengerInfo.Origin,
                                                    date = currentSeatMapPartialPassengerInfo.DepartureTime.Date.ToString("yyyy-MM-dd"),
                                                    time = currentSeatMapPartialPassengerInfo.DepartureTime.TimeOfDay.ToString()
                                                },
                                                arrival = new Arrival
                                                {
                                                    airportCode = currentSeatMapPartialPassengerInfo.Destination,
                                                    date = currentSeatMapPartialPassengerInfo.ArrivalTime.Date.ToString("yyyy-MM-dd"),
                                                    time = currentSeatMapPartialPassengerInfo.ArrivalTime.TimeOfDay.ToString()
                                                },
                                                marketingCarrier = new MarketingCarrier
                                                {
                                                    airlineId = "ET",
                                                    flightNumber = currentSeatMapPartialPassengerInfo.FlightNumber,
                                                    bookingClass = new BookingClass1 { code = currentSeatMapPartialPassengerInfo.BookingClass }
                                                },
                                                operatingCarrier = new OperatingCarrier
                                                {
                                                    airlineId = currentSeatMapPartialPassengerInfo.OperatingAirlineCode,
                                                    flightNumber = currentSeatMapPartialPassengerInfo.FlightNumber,
                                                    bookingClass = new BookingClass1 { code = currentSeatMapPartialPassengerInfo.BookingClass }
                                                }
                                            }
                                        };

                                        // Before fetching, clears SeatList on every passenger in
                                        // the booking globals, skipping null entries.
                                        foreach (var pi in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList)
                                        {
                                            if (pi != null)
                                            {
                                                pi.SeatList = new List<SeatRes>();
                                            }
                                        }
                                        Debug.WriteLine($"{JsonConvert.SerializeObject(request)}");
                                        seatMapResponse = await new SeatMapService(new ApiSeatMapService()).GetPartnerAirlineSeatMapAsync(Fusillade.Priority.UserInitiated, request);
                                        Debug.WriteLine($"{JsonConvert.SerializeObject(request)}");
                                        Debug.WriteLine($"{JsonConvert.SerializeObject(seatMapResponse)}");
                                        // A null response, or a null status, shows the null-value
                                        // message and no seat map opens.
                                        if (seatMapResponse != null)
                                        {
                                            if (seatMapResponse.StatusAPI != null)
                                            {
                                                // The status is compared, ignoring case, with the
                                                // name of OperationStatus.Ok. Any other value shows
                                                // the API message followed by the comma-joined
                                                // errors and ends the tap without opening a seat
                                                // map.
                                                if (!string.Equals(seatMapResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                                                {
                                                    AppUserFreindlyMessage.StatusNotOkMessage(string.Format("{0} {1}", seatMapResponse?.MessageAPI,
                                                        seatMapResponse?.ErrorList?.Count > 0 ? string.Join(",", seatMapResponse.ErrorList) : string.Empty));
                                                    return;
                                                }
                                                // An Ok response without segments only shows a
                                                // warning toast.
                                                if (seatMapResponse.segmentSeatMaps != null && seatMapResponse.segmentSeatMaps.Count > 0)
                                                {
                                                    // On the partner path, passenger records are built
                                                    // from the booking globals by copying each
                                                    // passenger's index and names.
                                                    foreach (var p in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList)
                                                    {
                                                        Passengers.Add(new DallaVex.Shared.Passenger { passengerIndex = p.PassengerIndex, passengerDetails = new PassengerDetails { firstName = p.FirstName, lastName = p.LastName, middleName = p.MiddleName } });
                                                    }

                                                    // The fresh response is passed in directly and is
                                                    // not stored in ViewModel.SeatMapResponse, so the
                                                    // next partner tap fetches again.
                                                    await ConstructSeatMapInfoAndSendToSeatMapView(seatMapResponse);
                                                }
                                                else
                                                    AppResources.NoSeatInfoAvailableForThisBookingReference.ToToast(ToastNotificationType.Warning);
                                            }
                                            else
                                                AppUserFreindlyMessage.NullValueMessage();
                                        }
                                        else
                                            AppUserFreindlyMessage.NullValueMessage();
                                    }
                                }
                                catch (Exception)
                                {
                                    // Any exception on the partner path ends the tap with no
                                    // message. The HUD and busy scopes are disposed as control
                                    // leaves them.
                                    return;
                                }
                            }
                            else
                            {
                                // Own-carrier seat info is fetched only while nothing is cached;
                                // once a response is cached, taps go straight to the else branch.
                                if (ViewModel.SeatMapResponse == null)
                                {
                                    using (new HUD())
                                    {
                                        foreach (var pi in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList)
                                        {
                                            if (pi != null)
                                            {
                                                pi.SeatList = new List<SeatRes>();
                                            }
                                        }
                                        // The request sends the session cookies held in
                                        // SabreCookieGlobalVariables along with the fixed bearer
                                        // header text.
                                        seatMapResponse = await new MyReservationService(new ApiMyReservationService()).GetSeatInfoAsync(Fusillade.Priority.UserInitiated, new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies }, "Bearer OAUTH-TOKEN");
                                        if (seatMapResponse != null)
                                        {
                                            if (seatMapResponse.StatusAPI != null)
                                            {
                                                if (!string.Equals(seatMapResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                                                {
                                                    AppUserFreindlyMessage.StatusNotOkMessage(string.Format("{0} {1}", seatMapResponse?.MessageAPI,
                                                        seatMapResponse?.ErrorList?.Count > 0 ? string.Join(",", seatMapResponse.ErrorList) : string.Empty));
                                                    return;
                                                }

                                                if (seatMapResponse.segmentSeatMaps != null && seatMapResponse.segmentSeatMaps.Count > 0)
                                                {
                                                    // The response is cached only after the status and
                                                    // segment checks pass, so a failed or empty response
                                                    // is requested again on the next tap.
                                                    ViewModel.SeatMapResponse = seatMapResponse;
                                                    // Passenger records are taken only from the first
                                                    // segment's passenger seat maps.
                                                    foreach (var p in seatMapResponse.segmentSeatMaps.FirstOrDefault().passengerSeatMaps)
                                                    {
                                                        Passengers.Add(p.passenger);
                                                    }

                                                    await ConstructSeatMapInfoAndSendToSeatMapView();
                                                }
                                                else
                                                    AppResources.NoSeatInfoAvailableForThisBookingReference.ToToast(ToastNotificationType.Warning);
                                            }
                                            else
                                                AppUserFreindlyMessage.NullValueMessage();
                                        }
                                        else
                                            AppUserFreindlyMessage.NullValueMessage();
                                    }
                                }
                                else
                                {
                                    // Cached path: reuses ViewModel.SeatMapResponse, and
                                    // Passengers keeps the entries added by the first fetch.
                                    await ConstructSeatMapInfoAndSendToSeatMapView();
                                }
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Prepares the passenger seat rows once, under a HUD. If the view model ends up with no
        /// seat flight info, the page pops itself and then shows a toast.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (IsViewModelInitialized)
                return;
            IsViewModelInitialized = true;

            using (new HUD())
                await ViewModel.PreparePassengerSeatMap();

            if (ViewModel.SeatFlightInfoList == null || ViewModel.SeatFlightInfoList.Count <= 0)
            {
                await PageService.GetPageServiceInstance.OnPopAsync();
                AppResources.SeatMapInformationNotFound.ToToast();
                return;
            }
        }

        #region construct initialize seat map request and call seatmap service
        /// <summary>
        /// Narrows a seat-map response to the tapped row's segment and passenger and publishes that
        /// single passenger to SeatMapGlobalVariables. It then pushes SeatMapPage with the callback
        /// that records the chosen seat. Called with no argument, it uses the cached
        /// ViewModel.SeatMapResponse. Any exception is logged and the tap ends.
        /// </summary>
        private async Task ConstructSeatMapInfoAndSendToSeatMapView(SeatMapResponse _seatMapResponse = null)
        {
            try
            {
                if (_seatMapResponse == null)
                {
                    _seatMapResponse = ViewModel.SeatMapResponse;
                }

                SeatMapResponse selectedSeatMap = null;
                List<PassengerInfo> selectedPaxInfo = new List<PassengerInfo>();
                // Both segments and a tapped row are needed; without them the else branch shows a
                // toast saying the seat map has no segment information.
                if (_seatMapResponse.segmentSeatMaps != null && _seatMapResponse.segmentSeatMaps.Count > 0 && currentSeatMapPartialPassengerInfo != null)
                {
                    foreach (var sm in _seatMapResponse.segmentSeatMaps)
                    {
                        // A segment matches when its origin and destination equal the row's,
                        // ignoring case. For own flights the departure ticks must also be
                        // identical. For other carriers the first origin-destination match is used
                        // whatever its time, so a row from X to Y takes the first X-to-Y segment
                        // in the response.
                        if (sm?.segment != null && !string.IsNullOrEmpty(sm.segment.origin) && !string.IsNullOrEmpty(sm.segment.destination) && sm.segment.departure >= DateTime.MinValue && sm.segment.origin.Equals(currentSeatMapPartialPassengerInfo.Origin, StringComparison.OrdinalIgnoreCase) && sm.segment.destination.Equals(currentSeatMapPartialPassengerInfo.Destination, StringComparison.OrdinalIgnoreCase))
                        {
                            if (sm.segment.departure.Ticks.Equals(currentSeatMapPartialPassengerInfo.DepartureTime.Ticks) || currentSeatMapPartialPassengerInfo.IsOtherAirlinesFlight)
                            {
                                // SeatMapPage receives a new response that holds just this one
                                // matching segment.
                                selectedSeatMap = new SeatMapResponse();
                                selectedSeatMap.segmentSeatMaps.Add(sm);
                                break;
                            }
                        }
                    }

                    // If no segment matches, a toast asks the user to choose another segment, and
                    // nothing is pushed.
                    if (selectedSeatMap == null)
                    {
                        AppResources.NoSeatInfoFoundForThisSegmentPleaseSelectForTheOthers.ToToast(ToastNotificationType.Error);
                        return;
                    }

                    // Looks up the tapped passenger among the booking globals by PassengerIndex,
                    // clears that passenger's SeatList, and keeps only that entry. If no entry
                    // matches, the method shows a toast and stops.
                    foreach (var pi in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList)
                    {
                        if (pi != null && currentSeatMapPartialPassengerInfo.PassengerIndex == pi.PassengerIndex)
                        {
                            pi.SeatList = new List<SeatRes>();
                            selectedPaxInfo.Add(pi);
                            break;
                        }
                    }

                    if (selectedPaxInfo.Count == 0)
                    {
                        AppResources.SelectedPassengerInfoNotFound.ToToast(ToastNotificationType.Error);
                        return;
                    }

                    // SeatMapGlobalVariables now describes one passenger on one segment.
                    SeatMapGlobalVariables.GetGlobalVariablesInstance.PassengerInfoList = selectedPaxInfo;
                    SeatMapGlobalVariables.GetGlobalVariablesInstance.SeatMapRequestType = SeatMapRequestType.SingleSegment;
                    // Looks the segment up again in the full response, this time with
                    // case-sensitive == on origin and destination and no departure check, so the
                    // first such segment is used.
                    var selectedSegmentSeatMap = _seatMapResponse.segmentSeatMaps.Where(sm => sm.segment.destination == currentSeatMapPartialPassengerInfo.Destination && sm.segment.origin == currentSeatMapPartialPassengerInfo.Origin).FirstOrDefault();
                    // Seats already chosen on this page by other passengers for this segment; they
                    // are passed to SeatMapPage.
                    var occupidSeatListByOtherPassenger = GetOccupidSeatsByOtherPassenger();

                    DallaVex.Shared.SeatMap seatMap;
                    // Partner seat maps are per segment. Own-flight maps are per passenger. When
                    // the first passenger map has index 0, passengers are matched by ref against
                    // the id of the Passengers entry with the tapped index. Otherwise they are
                    // matched by passengerIndex directly, so a tap on index 2 picks the map whose
                    // passenger has index 2. If nothing matches, seatMap is null.
                    if (currentSeatMapPartialPassengerInfo.IsOtherAirlinesFlight)
                    {
                        seatMap = selectedSegmentSeatMap.seatMap;
                    }
                    else if (selectedSegmentSeatMap.passengerSeatMaps.FirstOrDefault().passenger.passengerIndex == 0)
                    {
                        var paxIndex = this.Passengers.Where(px => px.passengerIndex == currentSeatMapPartialPassengerInfo.PassengerIndex).FirstOrDefault();
                        seatMap = selectedSegmentSeatMap.passengerSeatMaps.Where(ps => ps.passenger.@ref == paxIndex.id)
                            .FirstOrDefault()?.seatMap;
                    }
                    else
                    {
                        seatMap = selectedSegmentSeatMap.passengerSeatMaps.Where(ps => ps.passenger.passengerIndex == currentSeatMapPartialPassengerInfo.PassengerIndex)
                            .FirstOrDefault()?.seatMap;
                    }

                    // For other carriers, the locator to send comes from the stored reservation
                    // whose PNR equals pnr. The first of its itinerary docs with the same origin
                    // and destination supplies the value. It stays empty when nothing matches, and
                    // it is passed last to SeatMapPage.
                    string _otherAirlinePNR = string.Empty;
                    if (currentSeatMapPartialPassengerInfo.IsOtherAirlinesFlight)
                    {
                        IMyReservation _iMyReservation = new MyReservation();
                        var result = await _iMyReservation.GetMyReservationsAsync();
                        MyReservation existedPnr;
                        if (result != null && result?.Count > 0)
                        {
                            existedPnr = result.Where(r => r.PNR == pnr)?.FirstOrDefault();
                            if(existedPnr.PassengerItineraryDocs != null)
                            {
                                foreach (var pid in existedPnr.PassengerItineraryDocs.Where(pid => (pid.Origin == currentSeatMapPartialPassengerInfo.Origin) && (pid.Destination == currentSeatMapPartialPassengerInfo.Destination)))
                                {
                                    if(pid != null)
                                    {
                                        _otherAirlinePNR = pid.PNR;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    


                    // The callback runs when SeatMapPage returns a seat operation, the priced seat
                    // result and a locator. It finishes by popping SeatMapPage. Any exception is
                    // logged with the current seat rows, and SeatMapPage then stays open.
                    await PageService.GetPageServiceInstance.OnPushAsync(new SeatMapPage(selectedSeatMap, occupidSeatListByOtherPassenger, null, null, async (SeatOperation, SeatRes, PNR) =>
                    {
                        try
                        {
                            // Marks that a seat was chosen, which SkipOrContinue_Clicked needs
                            // before it submits anything, and relabels the button to save.
                            ViewModel.IsSeatSelected = true;
                            ViewModel.ButtonText = AppResources.SaveSeat;

                            // Collects the indices of earlier results for the same segment
                            // (origin, destination and departure ticks) and the same passenger,
                            // removes them, and then appends the new result, so picking again
                            // replaces the previous result.
                            if (SeatMapInfoList.Count > 0)
                            {
                                var selectedSegPrice = new List<int>();
                                foreach (var si in SeatMapInfoList)
                                {
                                    if (si.Origin.Equals(SeatOperation.selectedSegment.origin, StringComparison.OrdinalIgnoreCase) && si.Destination.Equals(SeatOperation.selectedSegment.destination, StringComparison.OrdinalIgnoreCase) && si.DepartureDateTime.Ticks.Equals(SeatOperation.selectedSegment.departure.Ticks) && si.PassengerIndex == currentSeatMapPartialPassengerInfo.PassengerIndex)
                                    {
                                        selectedSegPrice.Add(SeatMapInfoList.IndexOf(si));
                                    }
                                }

                                if (selectedSegPrice.Count > 0)
                                {
                                    foreach (var p in selectedSegPrice)
                                    {
                                        SeatMapInfoList.Remove(SeatMapInfoList.ElementAt(p));
                                    }
                                }
                            }

                            SeatMapInfoList.Add(SeatRes);
                            // Totals the amounts of all kept seats, rounds up, and groups digits
                            // with invariant separators, using the currency of the new result. For
                            // example, amounts 25.5 and 1000 sum to 1025.5, round up to 1026, and
                            // are shown as the currency followed by 1,026.
                            var sum = 0.0;
                            foreach (var i in SeatMapInfoList)
                                sum += i.amount;
                            ViewModel.CashTotalCost = string.Format("{0} {1}", SeatRes.currency, string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(sum)));

                            // Own-flight seats are only queued into SeatSelectRequest here and are
                            // reserved later by SkipOrContinue_Clicked. Other carriers are
                            // reserved at once in the else branch, which never adds to
                            // seatOperations.
                            if (!currentSeatMapPartialPassengerInfo.IsOtherAirlinesFlight)
                            {
                                // Applies the same replacement as above to the queued operations,
                                // keyed by each operation's segment and passenger index, so
                                // picking again swaps out the queued operation.
                                if (ViewModel.SeatSelectRequest.seatOperations.Count > 0)
                                {
                                    var selectedSegPrice = new List<int>();
                                    foreach (var si in ViewModel.SeatSelectRequest.seatOperations)
                                    {
                                        if (si.selectedSegment.origin.Equals(SeatOperation.selectedSegment.origin, StringComparison.OrdinalIgnoreCase) && si.selectedSegment.destination.Equals(SeatOperation.selectedSegment.destination, StringComparison.OrdinalIgnoreCase) && si.selectedSegment.departure.Ticks.Equals(SeatOperation.selectedSegment.departure.Ticks) && si.passengerIndex == currentSeatMapPartialPassengerInfo.PassengerIndex)
                                        {
                                            selectedSegPrice.Add(ViewModel.SeatSelectRequest.seatOperations.IndexOf(si));
                                        }
                                    }

                                    if (selectedSegPrice.Count > 0)
                                    {
                                        foreach (var p in selectedSegPrice)
                                        {
                                            ViewModel.SeatSelectRequest.seatOperations.Remove(
                                                ViewModel.SeatSelectRequest.seatOperations.ElementAt(p));
                                        }
                                    }
                                }

                                ViewModel.SeatSelectRequest.seatOperations.Add(SeatOperation);
                                // In bundle mode, the continue button shows only when the number
                                // of operations equals the number of passenger rows. For example,
                                // 2 operations for 3 rows keeps it hidden.
                                if(ViewModel.IsForBundle)
                                {
                                    if (ViewModel.SeatSelectRequest.seatOperations.Count == ViewModel.SeatMapPassengerInfos.Count)
                                    {
                                        ContinueButton.IsVisible = true;
                                    }
                                    else
                                    {
                                        ContinueButton.IsVisible = false;
                                    }

                                }

                                // Writes the seat code into each displayed row for this passenger
                                // and segment and sets its selection flags; for other carriers the
                                // departure time is not compared.
                                if (ViewModel.SeatFlightInfoList != null)
                                {
                                    foreach (var seatFlightInfo in ViewModel?.SeatFlightInfoList)
                                    {
                                        if (seatFlightInfo != null)
                                        {
                                            foreach (var si in seatFlightInfo)
                                            {
                                                if (si.Origin.Equals(SeatOperation.selectedSegment.origin, StringComparison.OrdinalIgnoreCase) && si.Destination.Equals(SeatOperation.selectedSegment.destination, StringComparison.OrdinalIgnoreCase) && (si.DepartureTime.Ticks.Equals(SeatOperation.selectedSegment.departure.Ticks) || currentSeatMapPartialPassengerInfo.IsOtherAirlinesFlight) && si.PassengerIndex == currentSeatMapPartialPassengerInfo.PassengerIndex)
                                                {
                                                    si.SeatNumber = SeatOperation.seatCode;
                                                    si.IsPassengerSeatSelected = true;
                                                    si.IsSeatNotSelected = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The partner reservation is sent at once. SEG1 and PAX1 link the
                                // segment, the passenger and the seat reservation inside the
                                // request. The record locator is the one SeatMapPage returned, and
                                // today's date is sent as its creation date.
                                using (new HUD())
                                {
                                    var service = new SeatMapService(new ApiSeatMapService());
                                    var partnerAirlineSeatSelectRequest =
                                        new PartnerAirlineSeatSelectRequest
                                        {
                                            callingAirline = "ET",
                                            transactionID = string.Empty,
                                            flightSegments =
                                            new List<FlightSegment>
                                            {
                                                new FlightSegment
                                                    {
                                                        segmentKey = "SEG1",
                                                        departure = new Departure
                                                        {
                                                            airportCode =
                                                                SeatOperation.selectedSegment.origin,
                                                            date = currentSeatMapPartialPassengerInfo.DepartureTime.ToString("yyyy-MM-dd")
                                                        },
                                                        arrival =
                                                            new Arrival
                                                            {
                                                                airportCode =
                                                                    SeatOperation.selectedSegment
                                                                          .destination
                                                            },
                                                        operatingCarrier =
                                                            new OperatingCarrier
                                                            {
                                                                airlineId =
                                                                    currentSeatMapPartialPassengerInfo.OperatingAirlineCode,
                                                                flightNumber =
                                                                    SeatRes.FlightNumber,
                                                                bookingClass =
                                                                    new BookingClass1
                                                                    {
                                                                        code =
                                                                            currentSeatMapPartialPassengerInfo
                                                                                .BookingClass
                                                                    }
                                                            },
                                                        marketingCarrier =
                                                            new MarketingCarrier
                                                            {
                                                                airlineId =
                                                                    currentSeatMapPartialPassengerInfo.OperatingAirlineCode,
                                                                flightNumber =
                                                                    currentSeatMapPartialPassengerInfo.FlightNumber,
                                                                bookingClass =
                                                                    new BookingClass1
                                                                    {
                                                                        code =
                                                                            currentSeatMapPartialPassengerInfo
                                                                                .BookingClass
                                                                    }
                                                            },
                                                        recordLocator = PNR,
                                                        recordLocatorCreateDate =
                                                            DateTime.Today.ToString("yyyy-MM-dd")
                                                    }
                                            },
                                            passengers =
                                            new List<Passenger1>
                                            {
                                                new Passenger1
                                                    {
                                                        passengerKey = "PAX1",
                                                        givenName = currentSeatMapPartialPassengerInfo.FirstName + " " + currentSeatMapPartialPassengerInfo.Prefix,
                                                        surname =
                                                            currentSeatMapPartialPassengerInfo.LastName
                                                    }
                                            },
                                            seatReservations =
                                            new List<SeatReservation>
                                            {
                                                new SeatReservation
                                                    {
                                                        segmentKey = "SEG1",
                                                        passengerKey = "PAX1",
                                                        newSeat =
                                                            SeatOperation.seatCode,
                                                        requesterAncillarySalesReference =
                                                            string.Empty,
                                                        price =
                                                            new DallaVex.Shared.Price
                                                            {
                                                                amount = string.Empty,
                                                                currency = string.Empty
                                                            },
                                                        //if current seat not assigned, it gives error: {message: "Seat reservation failed."}
                                                        currentSeat = string.IsNullOrEmpty(currentSeatMapPartialPassengerInfo.SeatNumber) ? null : currentSeatMapPartialPassengerInfo.SeatNumber
                                                    }
                                            },
                                            pointOfSale = string.Empty
                                        };

                                    Debug.WriteLine($"{JsonConvert.SerializeObject(partnerAirlineSeatSelectRequest)}");
                                    // The result is logged as JSON to the debug output. The seat
                                    // stays in SeatMapInfoList whatever status comes back.
                                    var result = await service.SelectPartnerAirlineSeatAsync(
                                                                    Fusillade.Priority.UserInitiated,
                                                                    partnerAirlineSeatSelectRequest);
                                    Debug.WriteLine($"{JsonConvert.SerializeObject(result)}");

                                    if (result != null && result.StatusAPI != null)
                                    {
                                        // On an Ok status the displayed rows get the new seat and
                                        // a reserved toast appears. Any other status shows the API
                                        // message and errors.
                                        if (string.Equals(result.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                                        {
                                            //Update Seatmap table rows
                                            if (ViewModel.SeatFlightInfoList != null)
                                            {
                                                foreach (var seatFlightInfo in ViewModel?.SeatFlightInfoList)
                                                {
                                                    if (seatFlightInfo != null)
                                                    {
                                                        foreach (var si in seatFlightInfo)
                                                        {
                                                            if (si.Origin.Equals(SeatOperation.selectedSegment.origin, StringComparison.OrdinalIgnoreCase) && si.Destination.Equals(SeatOperation.selectedSegment.destination, StringComparison.OrdinalIgnoreCase) && (si.DepartureTime.Ticks.Equals(SeatOperation.selectedSegment.departure.Ticks) || currentSeatMapPartialPassengerInfo.IsOtherAirlinesFlight) && si.PassengerIndex == currentSeatMapPartialPassengerInfo.PassengerIndex)
                                                            {
                                                                si.SeatNumber = SeatOperation.seatCode;
                                                                si.IsPassengerSeatSelected = true;
                                                                si.IsSeatNotSelected = false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            AppResources.YourSeatHasBeenReserved.ToToast();
                                        }
                                        else
                                            AppUserFreindlyMessage.StatusNotOkMessage(string.Format("{0} {1}", result?.MessageAPI, result?.ErrorList?.Count > 0 ? string.Join(",", result.ErrorList) : string.Empty));
                                    }
                                    else
                                        AppUserFreindlyMessage.NullValueMessage();

                                    //update otherairlines itineraryParts in mytrip
                                    if (!string.IsNullOrEmpty(PNR))
                                    {
                                        // When SeatMapPage returned a locator, it is written onto
                                        // the first itinerary doc with the same origin and
                                        // destination in the stored reservation for pnr. The
                                        // reservation is then saved with its own ticketed flag,
                                        // whatever the reservation status was.
                                        IMyReservation _iMyReservation = new MyReservation();
                                        var result2 = await _iMyReservation.GetMyReservationsAsync();
                                        MyReservation existedPnr;
                                        if (result2 != null && result2?.Count > 0)
                                        {
                                            existedPnr = result2.Where(r => r.PNR == pnr)?.FirstOrDefault();
                                            if(existedPnr?.PassengerItineraryDocs != null && existedPnr.PassengerItineraryDocs.Where(pid => (pid.Origin == SeatOperation.selectedSegment.origin) && (pid.Destination == SeatOperation.selectedSegment.destination))?.FirstOrDefault() != null)
                                                existedPnr.PassengerItineraryDocs.Where(pid => (pid.Origin == SeatOperation.selectedSegment.origin) && (pid.Destination == SeatOperation.selectedSegment.destination)).FirstOrDefault().PNR = PNR;

                                            if (existedPnr != null)
                                                await _iMyReservation.SaveMyReservationAsync(existedPnr, existedPnr.IsTicketed);
                                        }
                                    }
                                }
                            }

                            // A priced seat switches the button to continue to payment; otherwise
                            // the save label set earlier stays.
                            if (SeatRes.SeatHasPrice)
                                ViewModel.ButtonText = AppResources.ContinueToPayment;

                            await PageService.GetPageServiceInstance.OnPopAsync();
                        }
                        catch (Exception ex)
                        {
                            Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, ViewModel?.SeatFlightInfoList);
                        }
                    }, null, true, IsTicketed, seatMap, currentSeatMapPartialPassengerInfo.IsOtherAirlinesFlight, false, ViewModel.IsForBundle, _otherAirlinePNR));
                }
                else
                {
                    AppResources.SeatMapHasNoSegmentInformation.ToToast(ToastNotificationType.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Submits the chosen seats, inside the busy scope and only with connectivity. Once a seat
        /// has been picked and results exist, it either finishes the partner-only case, or reserves
        /// the own-flight operations and then pops, runs PriceAction, or opens payment. With no
        /// seat picked it asks whether to leave.
        /// </summary>
        public async void SkipOrContinue_Clicked(object source, EventArgs args)
        {
            if (ViewModel.IsBusy)
            {
                return;
            }

            using (new BaseViewModel.Busy(ViewModel))
            {
                // Without a connection only a network message is shown, and nothing is sent.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                try
                {
                    if (ViewModel.IsSeatSelected)
                    {
                        if (SeatMapInfoList?.Count > 0)
                        {
                            // No queued operations means every pick went through the partner path,
                            // which reserved the seat on selection. The stored reservation's seat
                            // codes are set from SeatMapInfoList by passenger index, origin and
                            // destination, and the page pops. Passenger details without a match
                            // get a null seat code.
                            if (ViewModel.SeatSelectRequest.seatOperations.Count == 0)
                            {
                                IMyReservation _iMyReservation = new MyReservation();
                                var result = await _iMyReservation.GetMyReservationsAsync();
                                MyReservation existedPnr;
                                if (result != null && result?.Count > 0)
                                {
                                    existedPnr = result.Where(r => r.PNR == pnr)?.FirstOrDefault();
                                    if(existedPnr.PassengerItineraryDocs != null)
                                    {
                                        existedPnr.PassengerItineraryDocs.ForEach(item =>
                                        {
                                            if (item != null)
                                            {
                                                item.paxDetails?.ForEach(paxDetail =>
                                                    {
                                                        if (paxDetail != null)
                                                        {
                                                            // A seat object is created when missing so that the
                                                            // code can be assigned.
                                                            paxDetail.seat = paxDetail.seat ?? new SeatInitInitializeSeats();
                                                            paxDetail.seat.seatCode = SeatMapInfoList?.Where(x => x.PassengerIndex == paxDetail.passengerIndex && x.Origin == item.Origin && x.Destination == item.Destination)?.FirstOrDefault()?.SeatNumber;
                                                        }
                                                    });
                                            }
                                        });
                                    }
                                    
                                }

                                await PageService.GetPageServiceInstance.OnPopAsync();

                                return;
                            }
                            else
                            {
                                IMyReservationService iMyReservationService = new MyReservationService(new ApiMyReservationService());
                                SelectSeatMTOResponse reservedSeat;
                                using (new HUD())
                                {
                                    // All queued own-flight operations are sent in one request.
                                    reservedSeat = await iMyReservationService.ReserveSeatAsync(Fusillade.Priority.UserInitiated, ViewModel.SeatSelectRequest, "Bearer OAUTH-TOKEN");
                                    Debug.WriteLine($"{JsonConvert.SerializeObject(ViewModel.SeatSelectRequest)}");
                                    Debug.WriteLine($"{JsonConvert.SerializeObject(reservedSeat)}");

                                    if (reservedSeat != null)
                                    {
                                        if (reservedSeat.StatusAPI != null)
                                        {
                                            if (reservedSeat.StatusAPI.Equals(Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                                            {
                                                // The reservation counts as complete only if every
                                                // operation result is successful. A partial result
                                                // shows a toast, but the flow still goes on to the
                                                // stored-reservation update and pricing.
                                                bool allSegmentSeatHasBeenReserved = true;
                                                foreach (var item in reservedSeat.seatOperationResults)
                                                {
                                                    if (!item.successful)
                                                    {
                                                        allSegmentSeatHasBeenReserved = false;
                                                    }
                                                }

                                                if (allSegmentSeatHasBeenReserved)

                                                {
                                                    // Full success shows a toast here only when the page
                                                    // was opened from ticket confirmation; otherwise the
                                                    // toast comes later or payment opens.
                                                    if (ViewModel.IsFromTicketConfirmation)
                                                    {
                                                        AppResources.YourSeatHasBeenReserved.ToToast();
                                                    }
                                                }
                                                else
                                                {
                                                    AppResources.SeatAreNotAssignedForEveryPassengers.ToToast();
                                                }
                                            }
                                            else
                                            {
                                                // A status other than Ok shows the message and
                                                // errors and stops before the stored reservation or
                                                // pricing is touched.
                                                AppUserFreindlyMessage.StatusNotOkMessage(string.Format("{0} {1}", reservedSeat?.MessageAPI, reservedSeat.ErrorList?.Count > 0 ? string.Join(",", reservedSeat.ErrorList) : string.Empty));
                                                return;
                                            }

                                            // Copies the reserved seat codes into the stored
                                            // reservation, matching each passenger detail by
                                            // passenger index and by the doc's origin and
                                            // destination. It then saves the reservation with its
                                            // own ticketed flag. Details with no matching result
                                            // get a null seat code.
                                            IMyReservation _iMyReservation = new MyReservation();
                                            var result = await _iMyReservation.GetMyReservationsAsync();
                                            MyReservation existedPnr;
                                            if (result != null && result?.Count > 0)
                                            {
                                                existedPnr = result.Where(r => r.PNR == pnr)?.FirstOrDefault();
                                                if(existedPnr?.PassengerItineraryDocs != null)
                                                {
                                                    existedPnr.PassengerItineraryDocs.ForEach(item =>
                                                    {
                                                        if (item != null)
                                                        {
                                                            item.paxDetails?.ForEach(paxDetail =>
                                                                {
                                                                    if (paxDetail != null)
                                                                    {
                                                                        paxDetail.seat = paxDetail.seat ?? new SeatInitInitializeSeats();
                                                                        paxDetail.seat.seatCode = reservedSeat.seatOperationResults?.Where(x => x.seatOperation?.passengerIndex == paxDetail.passengerIndex && x.seatOperation?.selectedSegment?.origin == item.Origin && x.seatOperation?.selectedSegment?.destination == item.Destination)?.FirstOrDefault()?.seatOperation?.seatCode;
                                                                    }
                                                                });
                                                        }
                                                    });
                                                }
                                                

                                                if (existedPnr != null)
                                                    await _iMyReservation.SaveMyReservationAsync(existedPnr, existedPnr.IsTicketed);
                                            }

                                            // If any kept seat has a price, the flow goes to
                                            // payment, unless the page is in bundle mode.
                                            bool hasPrice = false;
                                            if (SeatMapInfoList != null)
                                            {
                                                foreach (var si in SeatMapInfoList)
                                                {
                                                    if (si.SeatHasPrice)
                                                    {
                                                        hasPrice = true;
                                                    }
                                                }
                                            }

                                            if (hasPrice && !ViewModel.IsForBundle)
                                            {
                                                //Update cost an send it to payment page
                                                SelectFlightResponse selectFlightResponse = new SelectFlightResponse();
                                                // Refreshes the price breakdown, choosing the
                                                // exchange or booking flow from the flight-details
                                                // flag. On an Ok status the new breakdowns and total
                                                // replace those in the booking globals.
                                                selectFlightResponse = await new BookingService(new ApiBookingService()).GetLatestPriceBreakDownAsync(Fusillade.Priority.UserInitiated, new GetCurrentPriceRequest
                                                {
                                                    CookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies },
                                                    Flow = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight ? 
                                                                                            Flow.ExchangeFlight :
                                                                                            Flow.Booking
                                                }, "Bearer OAUTH-TOKEN");

                                                if (selectFlightResponse != null && string.Equals(selectFlightResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                                                {
                                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns = selectFlightResponse.productBreakdowns;
                                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice = selectFlightResponse.total;
                                                }

                                                // The summary is built from the initial seats
                                                // response. Its cost is then replaced by the
                                                // refreshed total's first alternative, with the
                                                // FFCURRENCY value shown as the miles label and the
                                                // amount rounded up.
                                                var flightinfoPopUpStackLayout = PrepareTripSummaryStackLayout();
                                                if (selectFlightResponse.total?.alternatives?.Count > 0)
                                                {
                                                    if (selectFlightResponse.total.alternatives[0]?.Count > 0 && selectFlightResponse.total.alternatives[0][0] != null)
                                                    {
                                                        var currency = selectFlightResponse.total.alternatives[0][0].currency;
                                                        if (currency == "FFCURRENCY")
                                                        {
                                                            currency = AppResources.Miles;
                                                        }

                                                        flightinfoPopUpStackLayout.CashTotalCost = string.Format("{0} {1}", currency, string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(selectFlightResponse.total.alternatives[0][0].amount)));
                                                    }
                                                }

                                                // PaymentPage receives pnr, the SeatMap key and the
                                                // trip summary.
                                                PaymentPage paymentPage = new PaymentPage(true, pnr, false, null, Keys.SeatMap, flightinfoPopUpStackLayout);
                                                await PageService.GetPageServiceInstance.OnPushAsync(paymentPage);
                                            }
                                            else
                                            {
                                                // Free seats, or bundle mode: the page pops, the
                                                // bundle caller's PriceAction runs, and a reserved
                                                // toast appears.
                                                await PageService.GetPageServiceInstance.OnPopAsync();
                                                if(ViewModel.IsForBundle)
                                                {
                                                    PriceAction();
                                                }
                                                AppResources.YourSeatHasBeenReserved.ToToast();

                                            }
                                        }
                                        else
                                        {
                                            AppUserFreindlyMessage.NullValueMessage();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        AppUserFreindlyMessage.NullValueMessage();
                                        return;
                                    }
                                }
                            }

                            // Returns here so that the dialog below appears only when no seat was
                            // picked or no results were kept.
                            return;
                        }
                    }

                    // Yes pops the page; No leaves it open.
                    if (await PageService.GetPageServiceInstance.OnDisplayAlertAsync(AppResources.DoYouWantToReturn, AppResources.NoSeatHasBeenSelected, AppResources.Yes, AppResources.No))
                    {
                        await PageService.GetPageServiceInstance.OnPopAsync();
                    }
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, SeatMapInfoList);
                }
            }
        }

        /// <summary>
        /// Builds the trip summary for PaymentPage from InitializeSeatsMTOResponse: airports,
        /// departure and arrival text, trip type, total and award flag. Missing parts leave their
        /// defaults. An exception is logged, and the summary filled so far is returned.
        /// </summary>
        public FlightInfo PrepareTripSummaryStackLayout()
        {
            var flightInfo = new FlightInfo();
            try
            {
                var departure = DateTime.MinValue;

                // The first itinerary part gives the departure airport (from its first segment)
                // and the arrival airport (from its last segment).
                if (ViewModel.InitializeSeatsMTOResponse != null && ViewModel.InitializeSeatsMTOResponse.pnr?.itinerary?.itineraryParts?.Count > 0)
                {
                    if (ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0)
                    {
                        if (ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0]?.segments?[0] != null)
                        {
                            flightInfo.DepartureAriport = ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments[0].origin;
                            departure = DateTime.MinValue;
                            // TryParse sets departure to DateTime.MinValue when the text cannot be
                            // parsed; each half then prints a dash, giving "- - -". A valid value
                            // prints as ddd, dd MMM yyyy in the app culture, then " - ", then
                            // HH:mm in the invariant culture.
                            DateTime.TryParse(ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments[0].departure, CultureInfo.InvariantCulture, DateTimeStyles.None, out departure);
                            flightInfo.DepartureDateTime = $"{(departure.Date != DateTime.MinValue.Date ? departure.ToString("ddd, dd MMM yyyy", AppResources.Culture) : "-")} - {(departure.Date != DateTime.MinValue.Date ? departure.ToString("HH:mm", CultureInfo.InvariantCulture) : "-")}";
                            flightInfo.ArrivalAriport = ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments[ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1].destination;
                            // With the Ethiopian calendar setting on, a valid departure is
                            // replaced by that calendar's date and time text.
                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                //Ethiopian calendar converter
                                if (departure.Date != DateTime.MinValue.Date)
                                {
                                    var eTDepartureDateTime = etCalenar.FormatDateTime(departure, departure.Hour, departure.Minute, EthiopianCalendarFormat.CommonFormat);
                                    flightInfo.DepartureDateTime = $"{eTDepartureDateTime.Date} - {eTDepartureDateTime.Time}";
                                }
                            }
                        }
                    }

                    // More than one itinerary part is treated as a round trip, and ArrivalDateTime
                    // then shows the departure of the last segment of the second part. A single
                    // part is one-way, and ArrivalDateTime shows the arrival of the first part's
                    // last segment.
                    if (ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts.Count > 1)
                    {
                        //ReturnTrip - Only two air itineraries in book resonse
                        flightInfo.IsRoundTripWay = true;
                        flightInfo.IsOneWay = false;
                        if (ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[1]?.segments?.Count > 0)
                        {
                            departure = DateTime.MinValue;
                            DateTime.TryParse(ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[1].segments[ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[1].segments.Count - 1]?.departure, CultureInfo.InvariantCulture, DateTimeStyles.None, out departure);
                            flightInfo.ArrivalDateTime = $"{(departure.Date != DateTime.MinValue.Date ? departure.ToString("ddd, dd MMM yyyy", AppResources.Culture) : "-")} - {(departure.Date != DateTime.MinValue.Date ? departure.ToString("HH:mm", CultureInfo.InvariantCulture) : "-")}";
                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                //Ethiopian calendar converter
                                if (departure.Date != DateTime.MinValue.Date)
                                {
                                    var eTDepartureDateTime = etCalenar.FormatDateTime(departure, departure.Hour, departure.Minute, EthiopianCalendarFormat.CommonFormat);
                                    flightInfo.ArrivalDateTime = $"{eTDepartureDateTime.Date} - {eTDepartureDateTime.Time}";
                                }
                            }
                        }
                    }
                    else
                    {
                        flightInfo.IsRoundTripWay = false;
                        flightInfo.IsOneWay = true;
                        if (ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments?.Count > 0)
                        {
                            // ix is the segment count, so ix - 1 indexes the last segment.
                            var ix = ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments.Count;
                            var arrival = DateTime.MinValue;
                            DateTime.TryParse(ViewModel.InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments[ix - 1]?.arrival, CultureInfo.InvariantCulture, DateTimeStyles.None, out arrival);
                            flightInfo.ArrivalDateTime = $"{(arrival.Date != DateTime.MinValue.Date ? arrival.ToString("ddd, dd MMM yyyy", AppResources.Culture) : "-")} - {(arrival.Date != DateTime.MinValue.Date ? arrival.ToString("HH:mm", CultureInfo.InvariantCulture) : "-")}";
                        }
                    }

                    //Assign Total Price 
                    if (ViewModel.InitializeSeatsMTOResponse.pnr.priceBreakdown?.price?.alternatives?.Count > 0)
                    {
                        // Uses the first price of the first alternative. The FFCURRENCY value
                        // becomes the miles label, and the amount is rounded up, so 1234.1 is
                        // shown as 1,235.
                        if (ViewModel.InitializeSeatsMTOResponse.pnr.priceBreakdown.price.alternatives[0]?.Count > 0 && ViewModel.InitializeSeatsMTOResponse.pnr.priceBreakdown.price.alternatives[0][0] != null)
                        {
                            var currency = (ViewModel.InitializeSeatsMTOResponse.pnr.priceBreakdown.price.alternatives[0][0]).currency;
                            if (currency == "FFCURRENCY")
                            {
                                currency = AppResources.Miles;
                            }

                            flightInfo.CashTotalCost = string.Format("{0} {1}", currency, string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling((ViewModel.InitializeSeatsMTOResponse.pnr.priceBreakdown.price.alternatives[0][0]).amount)));
                        }
                    }

                    // Award is set only when the first payment's type equals the name of the Award
                    // payment code, ignoring case.
                    flightInfo.IsAwardSearch = false;
                    if (ViewModel.InitializeSeatsMTOResponse.pnr.payments?.Count > 0)
                    {
                        if (ViewModel.InitializeSeatsMTOResponse.pnr.payments?.FirstOrDefault()?.paymentType != null)
                        {
                            if (string.Equals(ViewModel.InitializeSeatsMTOResponse.pnr.payments[0].paymentType, PaymentCodes.Award.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                flightInfo.IsAwardSearch = true;
                            }
                            else
                            {
                                flightInfo.IsAwardSearch = false;
                            }
                        }
                    }
                }
                return flightInfo;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, ViewModel.InitializeSeatsMTOResponse);
                return flightInfo;
            }
        }
        #endregion

        /// <summary>
        /// Asks for confirmation and, if the user agrees, returns to the root page whenever a page
        /// sits above it.
        /// </summary>
        private async void CloseButton_Clicked(object sender, EventArgs args)
        {
            var result = await DisplayAlert(AppResources.AreYouSureYouWantToCancelThisBooking, null, AppResources.Yes, AppResources.No);

            if (!result)
                return;

            if (Navigation.NavigationStack?.Count > 1)
            {
                await Navigation.PopToRootAsync();
            }
        }

        /// <summary>
        /// Returns the seats already chosen on this page by other passengers for the tapped segment
        /// (same origin, destination and departure ticks). For example, if passengers 1 and 2 hold
        /// 12A and 12B, tapping passenger 1 yields 12B. If no other passenger has one, the tapped
        /// passenger's own current seat is returned instead. An empty result returns null.
        /// </summary>
        private List<string> GetOccupidSeatsByOtherPassenger()
        {
            List<string> occupidedSeatListByOtherPassenger = new List<string>();
            try
            {
                if (SeatMapInfoList != null)
                {
                    foreach (var item in SeatMapInfoList)
                    {
                        // Entries with an empty origin, an empty destination or a MinValue
                        // departure are skipped before the segment and passenger checks.
                        if (item != null && !string.IsNullOrEmpty(item.Origin) && !string.IsNullOrEmpty(item.Destination) && item.DepartureDateTime > DateTime.MinValue && item.Origin.Equals(currentSeatMapPartialPassengerInfo.Origin, StringComparison.OrdinalIgnoreCase) && item.Destination.Equals(currentSeatMapPartialPassengerInfo.Destination, StringComparison.OrdinalIgnoreCase) && item.DepartureDateTime.Ticks.Equals(currentSeatMapPartialPassengerInfo.DepartureTime.Ticks) && item.PassengerIndex != currentSeatMapPartialPassengerInfo.PassengerIndex)
                        {
                            occupidedSeatListByOtherPassenger.Add(item.SeatNumber);
                        }
                    }
                }

                if (occupidedSeatListByOtherPassenger.Count == 0 && !string.IsNullOrEmpty(currentSeatMapPartialPassengerInfo.SeatNumber))
                {
                    occupidedSeatListByOtherPassenger.Add(currentSeatMapPartialPassengerInfo.SeatNumber);
                }

                // null rather than an empty list tells SeatMapPage that no seats are taken.
                return occupidedSeatListByOtherPassenger?.Count > 0 ? occupidedSeatListByOtherPassenger : null;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, SeatMapInfoList);
            }

            // Reached only after a logged exception; it returns the list built so far, which can
            // be empty rather than null.
            return occupidedSeatListByOtherPassenger;
        }
    }
}
