/*
 * Builds the per-segment passenger lists shown for seat selection and submits the chosen seats.
 * PreparePassengerList walks the seat map response and keeps segments operated by carrier "ET",
 * and in bundle mode only segments and passengers that have an ancillary result. For each kept
 * segment it adds a group of non-infant passengers. When PNR is set, InitializePnrLookup first
 * replaces the shared SelectedFullFlightDetails.PassengerInfoList with the seats already held on
 * that booking, and PreparePassengerList then reads seat numbers back from that list.
 * ContinueClicked sends SeatSelectRequest to the booking or exchange service and reports the
 * outcome through a toast and a "SeatReserved" message. It then opens payment in bundle mode, or
 * pops the page otherwise.
 */
using DallaVex.Booking.ViewModels.BookingShared;
using DallaVex.Shared;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
namespace DallaVex.Booking
{
    public class PassengerListForSeatMapViewModel : BaseViewModel
    {

        #region Fields

        /// <summary>
        /// Sent with PNR in the seat initialization request, so it must be set before
        /// PreparePassengerList triggers the lookup.
        /// </summary>
        private string lastName;
        /// <summary>
        /// Starts true, so the trip summary first appears collapsed.
        /// </summary>
        private bool isTripSummaryCollapsed = true;
        /// <summary>
        /// One entry per kept flight segment; each entry carries its route and flight number text
        /// and holds that segment's passengers.
        /// </summary>
        private ObservableCollection<PassengerList> _passengerList;
        private PassengerList selectedItem;
        private SeatSelectRequest seatSelectRequest;
        private SeatMapResponse seatMapResponse;
        /// <summary>
        /// Written by InitializePnrLookup and read by GetSeatNumberAsync, which depends on the
        /// lookup having stored a response with a pnr.
        /// </summary>
        private InitializeSeatsMTOResponse initializeSeatsMTOResponse { get; set; }
        private FlightInfo flightInfo;

        #endregion

        #region Propoerties

        public string LastName
        {
            get { return lastName; }
            set
            {
                lastName = value;
                SetPropertyChanged("LastName");
            }
        }
        /// <summary>
        /// A plain auto-property with no change notification; any non-null value makes
        /// PreparePassengerList await InitializePnrLookup before building the lists.
        /// </summary>
        public string PNR { get; set; }

        /// <summary>
        /// PreparePassengerList assigns a fresh collection on each call that gets past its null
        /// check, so groups from an earlier call are dropped.
        /// </summary>
        public ObservableCollection<PassengerList> PassengerList
        {
            get { return _passengerList; }
            set
            {
                SetPropertyChanged(ref _passengerList, value);
            }
        }

        public PassengerList SelectedItem
        {
            get { return selectedItem; }
            set
            {
                SetPropertyChanged(ref selectedItem, value);
            }
        }
        /// <summary>
        /// Created by the constructor with an empty seatOperations list; ContinueClicked calls a
        /// seat service only when this list holds at least one operation.
        /// </summary>
        public SeatSelectRequest SeatSelectRequest
        {
            get
            {
                return seatSelectRequest;
            }
            set
            {
                SetPropertyChanged(ref seatSelectRequest, value);
            }
        }
        public SeatMapResponse SeatMapResponse
        {
            get
            {
                return seatMapResponse;
            }

            set
            {
                SetPropertyChanged(ref seatMapResponse, value);
            }
        }
        /// <summary>
        /// the following property will hold the passengers listed for seat selection
        /// </summary>
        public List<PassengerInfo> PaxInfos { get; set; } = new List<PassengerInfo>();

        /// <summary>
        /// Set by PrepareFlightSummeryStackViewModel from the summary layout.
        /// </summary>
        public FlightInfo FlightInfo
                {
            get
            {
                return flightInfo;
            }

            set
            {
                flightInfo = value;
                SetPropertyChanged("FlightInfo");
            }
        }

        /// <summary>
        /// Filled by InitializePnrLookup with one entry per passenger and segment that already has
        /// a seat code; nothing here clears it, so repeated lookups append.
        /// </summary>
        public List<SeatRes> SelectedSeatMapNumbers { get; set; } = new List<SeatRes>();

        public double FlightSummaryStackLayoutHeight { get; set; }

        public bool IsTripSummaryInitialized { get; set; }

        /// <summary>
        /// In bundle mode, PreparePassengerList keeps only segments and passengers that match an
        /// ancillary result and copies no existing seats. ContinueClicked then goes to payment
        /// instead of popping.
        /// </summary>
        public bool IsForBundle { get; set; }

        #endregion

        #region Commands
        /// <summary>
        /// collapses and expands the price breakdown
        /// </summary>
        public bool IsTripSummaryCollapsed
                {
            get
            {
                return isTripSummaryCollapsed;
            }

            set
            {
                isTripSummaryCollapsed = value;
                SetPropertyChanged("IsTripSummaryCollapsed");
            }
        }

        /// <summary>
        /// This comand button to pick continue button and navigate to the next page
        /// </summary>
        public ICommand ContinueButtonClickedCommand { get; private set; }
        /// <summary>
        /// This comand button handles close button click
        /// </summary>
        public ICommand CloseButtonClickedCommand { get; private set; }
        /// <summary>
        /// link behavior that navigates to preferred seat terms
        /// </summary>
        public ICommand PreferredSeatTermsCommand { get; private set; }
        /// <summary>
        /// PrefferredSeatCommand is responsible for opening preferred seat tearms and condtion 
        /// </summary>
        /// <returns></returns>
        private async Task PreferredSeat_TermsCommand()
        {
            // Any failure while building or opening the address is logged and not rethrown, so the
            // command never faults.
            try
            {
                string url = "https://www.airline.example/docs/preferred-seat.pdf";
                // RelativeOrAbsolute lets the parse succeed for both forms; if parsing fails,
                // nothing is opened.
                if (Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out Uri uri))
                {
                    Device.OpenUri(uri ?? new Uri(url));
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        #endregion

        public PassengerListForSeatMapViewModel()
        {
            #region Seat selection commands and other properties initialization

            // Takes the global cookies as they are at construction; cookie changes made later are
            // not reflected unless this request is rebuilt.
            SeatSelectRequest = new SeatSelectRequest
            {
                cookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies },
                seatOperations = new List<SeatOperation>()
            };
            ContinueButtonClickedCommand = new Command(ContinueClicked);
            CloseButtonClickedCommand = new Command(CloseButton_Clicked);
            // The lambda lets an asynchronous method run behind a plain Command; its errors are
            // already caught inside PreferredSeat_TermsCommand.
            PreferredSeatTermsCommand = new Command(async () => await PreferredSeat_TermsCommand());
            #endregion

        }


        #region Initialize flight list and seats from sabre api

        /// <summary>
        /// This method prepares passengers list for seats upon receiving seat map response
        /// The result will used to mapping the selected seats to one of the passenger
        /// </summary>
        /// <param name="seatMapResponse"></param>
        public async void PreparePassengerList(SeatMapResponse seatMapResponse)
        {
            // Returns before touching PassengerList when there is no response or no segment maps,
            // so any earlier lists stay shown.
            if (seatMapResponse?.segmentSeatMaps == null)
            {
                return;
            }
            PassengerList = new ObservableCollection<PassengerList>();
            PassengerList lstpassengers;
            // True means no lookup ran, so passengers are appended to the shared list. False means
            // the lookup rebuilt the shared list, and seat numbers are read back from it instead.
            bool isEmpty = true;
            if (PNR != null)
            {
                // Awaited before the loop so the shared list is already replaced when seats are
                // read. Because this method is async void, its caller gets control back here
                // before any groups are added.
                await InitializePnrLookup();
                isEmpty = false;
            }
            // Counts only segments that pass both filters below. For example, if the second of
            // three segments is operated by another carrier, the kept segments get IDs 0 and 1.
            int segmentID = 0;
            foreach (var seatMap in seatMapResponse.segmentSeatMaps)
            {
                // Only segments whose flight has operating airline code "ET" get a passenger
                // group.
                if (seatMap?.segment?.flight != null && seatMap.segment.flight.operatingAirlineCode == "ET")
                {
                    // Outside bundle mode every such segment is kept. In bundle mode the segment
                    // needs an ancillary result whose selected travel part has the same origin and
                    // destination.
                    if (!IsForBundle || BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult.Where(result => result?.selectedTravelPart?.origin == seatMap.segment.origin &&
                        result?.selectedTravelPart?.destination == seatMap.segment.destination).FirstOrDefault() != null)
                    {
                        // The header reads "origin - destination". The flight number is the
                        // operating code, or else the airline code, followed by a space and the
                        // flight number.
                        lstpassengers = new PassengerList
                        {
                            OriginDestination = seatMap.segment.origin + " - " + seatMap.segment.destination,
                            FlightNumber = string.Format("{0} {1}", !string.IsNullOrEmpty(seatMap.segment.flight?.operatingAirlineCode) ? seatMap.segment.flight?.operatingAirlineCode : seatMap.segment.flight?.airlineCode, seatMap.segment.flight.flightNumber)
                        };
                        PassengerInfo passengerInfo = new PassengerInfo();
                        foreach (var pax in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails)
                        {
                            // In bundle mode a passenger is listed only if an ancillary result has
                            // the same passengerIndex and the same travel part as this segment.
                            if (!IsForBundle || BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult.Where(result => result?.passengerIndex == pax.passengerIndex && result?.selectedTravelPart?.origin == seatMap.segment.origin && result?.selectedTravelPart?.destination == seatMap.segment.destination).FirstOrDefault() != null)
                            {
                                // Infants are never listed, since they do not take their own seat
                                // here.
                                if (!pax.passengerInfo.type.Equals("INF", StringComparison.OrdinalIgnoreCase))
                                {
                                    // FirstName holds "last/first", and the single itinerary entry
                                    // ties this passenger to the current segment through the
                                    // string form of segmentID.
                                    passengerInfo = new PassengerInfo
                                    {
                                        SeatNumber = string.Empty,
                                        PassengerType = pax.passengerInfo.type,
                                        FirstName = pax.passengerDetails.lastName + "/" + pax.passengerDetails.firstName,
                                        PassengerIndex = pax.passengerIndex,
                                        PassengerItineraryList = new List<PassengerItinerary>()
                                        {
                                            new PassengerItinerary()
                                            {
                                                Origin = seatMap.segment.origin,
                                                Destination = seatMap.segment.destination,
                                                SegmentID = segmentID.ToString(),
                                                DepartureDate  = seatMap.segment.departure
                                            }
                                        }
                                    };

                                    if (isEmpty)
                                    {
                                        // Seeds the new entry's seat from an existing shared entry
                                        // with the same passenger index and the same
                                        // first-itinerary origin, destination and gate. If several
                                        // match, the last one wins.
                                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList.Count > 0)
                                        {
                                            foreach (var pnrPassegnerInfo in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList)
                                            {
                                                if (pnrPassegnerInfo.PassengerIndex == passengerInfo.PassengerIndex)
                                                {
                                                    if (pnrPassegnerInfo.PassengerItineraryList?[0].Destination == passengerInfo.PassengerItineraryList?[0].Destination)
                                                    {
                                                        if (pnrPassegnerInfo.PassengerItineraryList?[0].Origin == passengerInfo.PassengerItineraryList?[0].Origin)
                                                        {
                                                            // Bundle mode never copies an existing seat, so
                                                            // bundle passengers always start with an empty
                                                            // SeatNumber.
                                                            if (pnrPassegnerInfo.PassengerItineraryList?[0].DepartureGate == passengerInfo.PassengerItineraryList?[0].DepartureGate && !IsForBundle)
                                                            {
                                                                passengerInfo.SeatNumber = pnrPassegnerInfo.SeatNumber;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Appended even when a matching entry exists, so calling
                                        // this again without a lookup grows the shared list with
                                        // duplicates.
                                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList.Add(passengerInfo);
                                    }
                                    else
                                    {
                                        // Reads the seat from the first shared entry for this
                                        // passenger whose itinerary entry for the same origin and
                                        // destination carries the same SegmentID text. If none
                                        // matches, the seat is null.
                                        if (!IsForBundle)
                                        {
                                            // This matches only when the lookup's segmentCounter
                                            // and this method's segmentID number the same segments
                                            // in the same order.
                                            passengerInfo.seatNumber = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList.Where(index => index.PassengerIndex == passengerInfo.PassengerIndex && index.PassengerItineraryList.Where(iter => iter.Origin == seatMap.segment.origin && iter.Destination == seatMap.segment.destination).FirstOrDefault()?.SegmentID == segmentID.ToString()).FirstOrDefault()?.seatNumber;
                                        }
                                    }
                                    // The same object goes into both the group and PaxInfos, so a
                                    // seat set through one is seen through the other.
                                    lstpassengers.Add(passengerInfo);
                                    // PaxInfos is never cleared here, so a second call lists every
                                    // passenger again.
                                    PaxInfos.Add(passengerInfo);
                                }
                            }
                        }
                        this.PassengerList.Add(lstpassengers);
                        // Advanced only after a segment is kept, matching the counting shown in
                        // the segmentID example.
                        segmentID++;
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// This function called when continue button clicked
        /// </summary>
        public async void ContinueClicked()
        {
            // The progress indicator covers the seat call and the bundle path, and is disposed
            // after navigation or an early return.
            using (var hud = new HUD())
            {
                var bookingService = new BookingService(new ApiBookingService());
                var exchangeService = new ExchangeService(new ApiExchangeService());
                // With no seat operations, no seat call is made and the flow goes straight to the
                // bundle or pop step.
                if (SeatSelectRequest.seatOperations.Count > 0)
                {
                    SeatSelectResponse seatSelectResponse = null;
                    // Exchange bookings use the exchange service; all others use the booking
                    // service, with the same request.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                    {
                        seatSelectResponse = await exchangeService.SelectSeatMapAsync(Fusillade.Priority.UserInitiated, SeatSelectRequest, "Bearer OAUTH-TOKEN");
                    }
                    else
                    {
                        seatSelectResponse = await bookingService.SelectSeatMapAsync(Fusillade.Priority.UserInitiated, SeatSelectRequest, "Bearer OAUTH-TOKEN");
                    }
                    // Success needs a non-null response whose status equals the name of
                    // OperationStatus.SUCCESS, compared case-insensitively, and at least one
                    // operation result.
                    if (seatSelectResponse != null && string.Equals(seatSelectResponse.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase)
                        && seatSelectResponse.seatOperationResults != null && seatSelectResponse.seatOperationResults.Count > 0)
                    {
                        // A single unsuccessful operation marks the whole selection as partial.
                        // For example, two results of successful and failed give false.
                        bool allSeatsAssigned = true;
                        foreach (var t in seatSelectResponse.seatOperationResults)
                        {
                            if (!t.successful)
                            {
                                allSeatsAssigned = false;
                            }
                        }
                        if (allSeatsAssigned)
                        {
                            // Set SeatReserved property true
                            Resources.YourSeatHasBeenReserved.ToToast();
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsSeatReserverd = true;
                            // Subscribers receive the text "true" or "false" rather than a bool.
                            // The reserved flag is only ever set here, never cleared.
                            MessagingCenter.Send(this, "SeatReserved", "true");
                        }
                        else
                        {
                            Resources.SeatAreNotAssignedForEveryPassengers.ToToast();
                            MessagingCenter.Send(this, "SeatReserved", "false");
                        }
                    }
                    else
                    {
                        // A failed or empty response shows the same toast as a partial result but
                        // sends no "SeatReserved" message.
                        Resources.SeatAreNotAssignedForEveryPassengers.ToToast();
                    }
                }

                // The bundle path runs whatever the seat outcome was, including when no seat call
                // was made.
                if ((IsForBundle))
                {
                    // Without a connection the user gets a network message and stays on this page.
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }
                    // This empty object is replaced by whatever the service returns, which may be
                    // null, and that value is handed to the payment page.
                    SelectFlightResponse selectFlightResponse = new SelectFlightResponse();
                    {
                        using (HUD hub = new HUD())
                        {
                            // The price request uses the EXCHANGE or BOOK flow to match the
                            // booking type, with the current global cookies.
                            selectFlightResponse = await new BookingService(new ApiBookingService()).GetLatestPriceBreakDownAsync(Fusillade.Priority.UserInitiated, new GetCurrentPriceRequest()
                            {
                                CookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies },
                                Flow = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight ? Flow.EXCHANGE : Flow.BOOK
                            }, "Bearer OAUTH-TOKEN");
                            if (selectFlightResponse != null)
                            {
                                // Only a successful response overwrites the shared breakdown and
                                // total; otherwise the payment page opens with the earlier values
                                // still in place.
                                if (string.Equals(selectFlightResponse.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase))
                                {
                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns = selectFlightResponse.productBreakdowns;
                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice = selectFlightResponse.total;
                                }
                            }
                        }
                    }
                    PaymentPage paymentPage = new PaymentPage(false, null, false, selectFlightResponse);
                    await PageService.GetPageServiceInstance.OnPushAsync(paymentPage).ConfigureAwait(true);
                    return;
                }
                else
                {
                    // Outside bundle mode the user returns to the previous page after any seat
                    // outcome.
                    await PageService.GetPageServiceInstance.OnPopAsync();
                }
            }
        }

        /// <summary>
        /// This function used to intialize seats assigned for confirmed reservation that is already fetched parallely
        /// This function will trigger when the confirmation has a persistent value 
        /// </summary>
        /// <returns></returns>
        public async Task InitializePnrLookup()
        {
            using (HUD hud = new HUD())
            {
                // The request carries the PNR and LastName properties as they stand when
                // PreparePassengerList runs.
                initializeSeatsMTOResponse = await new MyReservationService(new ApiMyReservationService()).PostSeatInitialization(Fusillade.Priority.UserInitiated,
                    new InitializeSeatsMTORequest
                    {
                        PNR = PNR,
                        LastName = LastName
                    }, "Bearer OAUTH-TOKEN");
                // A null response leaves everything unchanged and shows nothing.
                if (initializeSeatsMTOResponse != null)
                {
                    if (initializeSeatsMTOResponse.StatusAPI != null)
                    {
                        // A non-success status shows the API message, followed by any error list
                        // joined with commas.
                        if (!string.Equals(initializeSeatsMTOResponse.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase))
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage($"{initializeSeatsMTOResponse?.MessageAPI} {(initializeSeatsMTOResponse?.ErrorList?.Count > 0 ? string.Join(",", initializeSeatsMTOResponse?.ErrorList) : "")}");
                        }
                        else
                        {
                            // A past reservation only gets a warning; the shared list and
                            // SelectedSeatMapNumbers are left as they were.
                            if (initializeSeatsMTOResponse.pnr.IsPastReservation)
                            {
                                Resources.YouCantChangeSeatForThePastReservation.ToToast(ToastNotificationType.Warning);
                            }
                            else
                            {
                                // Replacing the shared list drops all earlier entries, so
                                // PreparePassengerList later reads only what this lookup adds.
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList = new List<PassengerInfo>();
                                if (initializeSeatsMTOResponse?.pnr?.itinerary?.itineraryParts?.Count > 0)
                                {
                                    var segmentCounter = 0;
                                    foreach (var item in initializeSeatsMTOResponse.pnr.itinerary.itineraryParts)
                                    {
                                        if (item?.segments?.Count > 0)
                                        {
                                            foreach (var s in item.segments)
                                            {
                                                // Only segments operated by carrier "ET" are
                                                // counted, which keeps segmentCounter in step with
                                                // PreparePassengerList's segmentID.
                                                if (s?.flight?.operatingAirlineCode == "ET")
                                                {
                                                    PassengerInfo passengerInfo = new PassengerInfo();
                                                    if (initializeSeatsMTOResponse.pnr.passengers?.Count > 0)
                                                    {
                                                        // Counts every entry in pnr.passengers, including
                                                        // null and infant entries. SegmentID is the
                                                        // position of this segment among the listed ones.
                                                        var counter = 0;
                                                        foreach (var pax in initializeSeatsMTOResponse.pnr.passengers)
                                                        {
                                                            if (pax?.passengerInfo != null)
                                                            {
                                                                if (!string.Equals(pax.passengerInfo.type, "INF", StringComparison.OrdinalIgnoreCase))
                                                                {
                                                                    // Looks up the seat by the passenger's id and the
                                                                    // segment's id; the result is null when none is
                                                                    // recorded.
                                                                    var seatnumber = GetSeatNumberAsync(pax.id, s.id);
                                                                    // The name here adds the middle name after a space,
                                                                    // unlike PreparePassengerList's "last/first" form.
                                                                    // Any type other than ADT or INF is shown as Child.
                                                                    passengerInfo = new PassengerInfo
                                                                    {
                                                                        PassengerIndex = pax.passengerIndex,
                                                                        FirstName = $"{pax.passengerDetails?.lastName}/{pax.passengerDetails?.firstName} {pax.passengerDetails?.middleName}",
                                                                        PassengerType = string.Equals(pax.passengerInfo.type, "ADT", StringComparison.OrdinalIgnoreCase) ? Resources.Adult : Resources.Child,
                                                                        SeatNumber = seatnumber,
                                                                        PassengerItineraryList = new List<PassengerItinerary>()
                                                                        {
                                                                            new PassengerItinerary()
                                                                            {
                                                                                Origin = s.origin,
                                                                                Destination = s.destination,
                                                                                SegmentID = segmentCounter.ToString()
                                                                            }
                                                                        }
                                                                    };

                                                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList.Add(passengerInfo);
                                                                    // Only passengers who already hold a seat are added
                                                                    // to SelectedSeatMapNumbers.
                                                                    if (!string.IsNullOrEmpty(seatnumber))
                                                                    {
                                                                        // The departure is parsed with invariant culture. If
                                                                        // parsing fails, Departure is default(DateTime) and
                                                                        // the entry is still added.
                                                                        DateTime.TryParse(s.departure, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime Departure);
                                                                        SelectedSeatMapNumbers.Add(new SeatRes()
                                                                        {
                                                                            SeatNumber = seatnumber,
                                                                            Origin = s.origin,
                                                                            Destination = s.destination,
                                                                            DepartureDateTime = Departure,
                                                                        });
                                                                    }
                                                                }
                                                            }
                                                            counter++;
                                                        }
                                                    }
                                                    segmentCounter++;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Shown when a response arrives but carries no status.
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }
            }
        }
        /// <summary>
        /// Takes the first additional-details entry whose travel part ref equals the segment id,
        /// then that entry's first passenger whose ref equals the passenger id, and returns its
        /// seat code. It returns null if any step finds nothing, and also when an exception is
        /// logged. For example, a segment with no details entry gives null.
        /// </summary>
        private string GetSeatNumberAsync(string PaxReference, string TravelPartRef)
        {
            string seatNumber = null;
            try
            {
                if (initializeSeatsMTOResponse.pnr.travelPartsAdditionalDetails != null)
                {
                    if (initializeSeatsMTOResponse.pnr.travelPartsAdditionalDetails.Count > 0)
                    {
                        // Entries without a travelPart are skipped rather than dereferenced.
                        var additionalDetail = initializeSeatsMTOResponse.pnr.travelPartsAdditionalDetails.Where(t => t.travelPart != null ? t.travelPart.@ref == TravelPartRef : false).ToList();
                        if (additionalDetail != null && additionalDetail.FirstOrDefault() != null)
                        {
                            if (additionalDetail.FirstOrDefault().passengers != null)
                            {
                                if (additionalDetail.FirstOrDefault().passengers.Count > 0)
                                {
                                    seatNumber = additionalDetail.FirstOrDefault().passengers.Where(p => p.passenger != null ? p.passenger.@ref == PaxReference : false).FirstOrDefault()?.seat?.seatCode;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The logged call also carries the stored lookup response, which adds the data
                // that failed to the record.
                Utility.ErrorLog(ex,GetType().FullName+"."+GetType().Name, this.initializeSeatsMTOResponse);
            }
            return seatNumber;
        }

        /// <summary>
        /// The following function prepares requred property for flight summery 
        /// </summary>
        /// <param name="flightSummeryStackLayout"></param>
        /// <returns></returns>
        public async Task PrepareFlightSummeryStackViewModel(StackLayout flightSummeryStackLayout)
        {
            // Waits 10 milliseconds before reading the layout passed in.
            await Task.Delay(10);
            FlightInfo = new FlightInfo();
            // This assignment replaces the empty FlightInfo set on the line above; each assignment
            // raises a FlightInfo change notification.
            FlightInfo = FlightSummeryStackLayoutViewModel.FlightSummery(flightSummeryStackLayout);
        }

        private async void CloseButton_Clicked()
        {
            // Closing asks for confirmation first. Only a yes pops to the root page, and a no
            // leaves the page open.
            var isUserProceedOrNot = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.AreYouSureYouWantToCancelThisBooking, Resources.Yes, Resources.No);
            if (isUserProceedOrNot)
            {
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
        }
    }
}
