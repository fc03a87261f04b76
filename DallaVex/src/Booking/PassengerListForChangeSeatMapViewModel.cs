/*
 * Builds the screen state for choosing or changing seats on an existing booking, from an
 * InitializeSeatsMTOResponse that callers assign before calling PreparePassengerSeatMap. That
 * method fills the route, date and cost labels and the one-way/round-trip and award flags. It then
 * walks every segment of every itinerary part and, for each kept segment, groups one seat entry
 * per non-infant passenger under a SeatFlightInfo. Seat numbers come from the response's
 * per-travel-part details through GetSeatNumberAsync. For partner-operated segments they come
 * instead from the locally stored reservation with the same record locator. In bundle mode the
 * walk keeps only segments and passengers that have an ancillary result in the shared booking
 * globals, which the method also extends with one PassengerInfo per passenger.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Fusillade;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Bindable view model; its property setters raise change notifications through BaseViewModel,
    /// so the bound page refreshes when PreparePassengerSeatMap assigns them.
    /// </summary>
    public class PassengerListForChangeSeatMapViewModel : BaseViewModel
    {
        /// <summary>
        /// Set once in the constructor and non-null afterwards, because a default instance replaces
        /// a null argument.
        /// </summary>
        private IAirportService _iAirportService;

        private bool _isSeatSelected;
        private string _buttonText;
        private string _departureAirportName;
        private string _arrivalAirportName;
        private string _departureDateTime;
        private string _arrivalDateTime;
        private string _cashTotalCost;
        private string _milesTotalCost;
        private bool _isOneWay;
        private bool _isRoundTripWay;
        private bool isFromConfirmation;
        private bool _isAwardSearch;
        private bool _isNotAwardSearch;

        /// <summary>
        /// Backing field for SeatSelectRequest; it starts with an empty seatOperations list and the
        /// cookie data captured in the constructor.
        /// </summary>
        private SeatSelectRequest seatSelectRequest;


        #region Public Property
        public bool IsFromTicketConfirmation
        {
            get
            {
                return this.isFromConfirmation;
            }

            set
            {
                this.isFromConfirmation = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// PreparePassengerSeatMap always sets IsOneWay and IsRoundTripWay as a pair once it passes
        /// the empty-itinerary check, so exactly one of them is true after that. Before the first
        /// call both are false.
        /// </summary>
        public bool IsOneWay
        {
            get
            {
                return _isOneWay;
            }
            set
            {
                _isOneWay = value;
                SetPropertyChanged();
            }
        }

        public bool IsRoundTripWay
        {
            get
            {
                return _isRoundTripWay;
            }
            set
            {
                _isRoundTripWay = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// PreparePassengerSeatMap sets IsAwardSearch and IsNotAwardSearch together as opposites,
        /// so either one can drive visibility on the page.
        /// </summary>
        public bool IsAwardSearch
        {
            get
            {
                return _isAwardSearch;
            }
            set
            {
                _isAwardSearch = value;
                SetPropertyChanged();
            }
        }

        public bool IsNotAwardSearch
        {
            get
            {
                return _isNotAwardSearch;
            }
            set
            {
                _isNotAwardSearch = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Source data for PreparePassengerSeatMap and GetSeatNumberAsync. If it is unset when
        /// PreparePassengerSeatMap runs, that method returns with an empty SeatFlightInfoList.
        /// </summary>
        public InitializeSeatsMTOResponse InitializeSeatsMTOResponse { get; set; }

        public SeatMapResponse SeatMapResponse { get; set; }

        public SeatMapResponse PartnerAirlineSeatMapResponse { get; set; }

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

        public bool IsSeatSelected
        {
            get
            {
                return _isSeatSelected;
            }
            set
            {
                SetPropertyChanged(ref _isSeatSelected, value);
            }
        }

        public string ButtonText
        {
            get
            {
                return _buttonText;
            }
            set
            {
                SetPropertyChanged(ref _buttonText, value);
            }
        }

        public string DepartureAirportName
        {
            get
            {
                return _departureAirportName;
            }
            set
            {
                SetPropertyChanged(ref _departureAirportName, value);
            }
        }
        public string ArrivalAirportName
        {
            get
            {
                return _arrivalAirportName;
            }
            set
            {
                SetPropertyChanged(ref _arrivalAirportName, value);
            }
        }

        public string DepartureDateTime
        {
            get
            {
                return _departureDateTime;
            }
            set
            {
                SetPropertyChanged(ref _departureDateTime, value);
            }
        }

        public string ArrivalDateTime
        {
            get
            {
                return _arrivalDateTime;
            }
            set
            {
                SetPropertyChanged(ref _arrivalDateTime, value);
            }
        }

        public string CashTotalCost
        {
            get
            {
                return _cashTotalCost;
            }
            set
            {
                _cashTotalCost = value;
                SetPropertyChanged();
            }
        }

        public string MilesTotalCost
        {
            get
            {
                return _milesTotalCost;
            }
            set
            {
                SetPropertyChanged(ref _milesTotalCost, value);
            }
        }

        /// <summary>
        /// Turns on bundle mode in PreparePassengerSeatMap. Segments and passengers are then
        /// filtered by the shared AncillaryOperationResult, and seat numbers from the response are
        /// not read.
        /// </summary>
        public bool IsForBundle
        {
            get
            {
                return this.isForBundle;
            }
            set
            {
                this.isForBundle = value;
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Public backing field; assigning it directly skips the change notification that the
        /// IsForBundle setter raises.
        /// </summary>
        public bool isForBundle;

        /// <summary>
        /// Replaced by a new collection at the start of every PreparePassengerSeatMap call; it
        /// holds one SeatFlightInfo per kept segment, in itinerary order.
        /// </summary>
        private TrulyObservableCollection<SeatFlightInfo> _seatFlightInfoList;
        public TrulyObservableCollection<SeatFlightInfo> SeatFlightInfoList { get { return _seatFlightInfoList; } set { SetPropertyChanged(ref _seatFlightInfoList, value); } }

        #endregion

        #region Command

        public ICommand PreparePassengerSeatMapCommand { private set; get; }
        public ICommand PreferredSeatTermsCommand { private set; get; }

        #endregion


        /// <summary>
        /// Passes null to the main constructor, which then creates the default airport service.
        /// </summary>
        public PassengerListForChangeSeatMapViewModel() : this(null)
        {
        }


        /// <summary>
        /// Formatter that rewrites the departure and round-trip arrival labels when the
        /// Ethiopian-calendar setting is on.
        /// </summary>
        public EthiopianCalendarFormatter etCalenar;

        /// <summary>
        /// Flat list of every passenger-segment entry built by PreparePassengerSeatMap across all
        /// segments. Unlike SeatFlightInfoList it is not reset at the start of a call, so repeated
        /// calls append to it.
        /// </summary>
        public List<SeatMapPartialPassengerInfo> SeatMapPassengerInfos = new List<SeatMapPartialPassengerInfo>();

        public PassengerListForChangeSeatMapViewModel(IAirportService iAirportService)
        {
            // Initial label of the action button, taken from the resource text for skipping seat
            // choice.
            ButtonText = Shared.Resources.SkipChoosingMySeat;


            // A null argument falls back to an AirportService over an ApiService pointed at
            // Keys.MicroServiceUrl.
            _iAirportService = iAirportService ?? new AirportService(new ApiService(Keys.MicroServiceUrl));

            PreferredSeatTermsCommand = new Command(async () => await PreferredSeat_TermsCommand());

            // Starts the seat request with no operations and with the Sabre cookies read from
            // SabreCookieGlobalVariables when the view model is built.
            SeatSelectRequest = new SeatSelectRequest()
            {
                cookieSabreDataRequest = new CookieSabreDataRequest()
                {
                    SabreCookies = SabreCookieGlobalVariables.SabreCookies
                },
                seatOperations = new List<SeatOperation>()
            };

            etCalenar = new EthiopianCalendarFormatter();
        }

        /// <summary>
        /// Opens the preferred-seat terms document through the device's URI handler. Any exception
        /// is logged with this type's name and not rethrown, so the command does not surface an
        /// error.
        /// </summary>
        private async Task PreferredSeat_TermsCommand()
        {
            try
            {
                Uri uri = new Uri("https://www.airline.example/docs/default-source/default-document-library/preferred-seat.pdf");

                Device.OpenUri(uri);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
                return;
            }
        }

        /// <summary>
        /// Run this after InitializeSeatsMTOResponse is set, and in bundle mode after IsForBundle
        /// and the shared booking globals are set too. Every exception inside is caught and logged,
        /// so a failure part way through leaves SeatFlightInfoList and the other outputs partly
        /// filled.
        /// </summary>
        public async Task PreparePassengerSeatMap()
        {
            // Replacing the collection first means a missing or empty itinerary still clears
            // whatever the page showed from an earlier call.
            SeatFlightInfoList = new TrulyObservableCollection<SeatFlightInfo>();

            try
            {
                DateTime segmentDate = DateTime.MinValue;
                // Stops when there is no response or the itinerary has no parts. A null anywhere
                // on that path makes the null-conditional count null, and null > 0 is false.
                if (InitializeSeatsMTOResponse == null || !(InitializeSeatsMTOResponse?.pnr?.itinerary?.itineraryParts?.Count > 0))
                    return;

                // The departure label uses the first segment of the first part. When parsing
                // fails, segmentDate stays at DateTime.MinValue, which the checks below treat as
                // no date.
                if (InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0]?.segments?.Count > 0)
                {
                    if (InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0]?.segments?[0] != null)
                    {
                        segmentDate = DateTime.MinValue;
                        DateTime.TryParse(InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments[0].departure, CultureInfo.InvariantCulture, DateTimeStyles.None, out segmentDate);
                        DepartureAirportName = InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments[0].origin;
                        // The date part is weekday, day, month and year in the resource culture,
                        // and the time part is 24-hour. A departure that failed to parse shows as
                        // "- - -".
                        DepartureDateTime = string.Format("{0} - {1}", segmentDate.Date != DateTime.MinValue.Date ? segmentDate.ToString("ddd, dd MMM yyyy", Shared.Resources.Culture) : "-", segmentDate != DateTime.MinValue.Date ? segmentDate.ToString("HH:mm", CultureInfo.InvariantCulture) : "-");
                        // The arrival airport is the destination of the last segment of the first
                        // part, so on a round trip it names the turnaround airport, not the final
                        // return destination.
                        ArrivalAirportName = InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments[InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments.Count - 1].destination;

                        // When the Ethiopian-calendar setting is on and a date parsed, the
                        // Gregorian label is overwritten with the formatter's date and time.
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            if (segmentDate.Date != DateTime.MinValue.Date)
                            {
                                var departureDateTimeInEthiopianCalender = etCalenar.FormatDateTime(segmentDate, segmentDate.Hour, segmentDate.Minute, EthiopianCalendarFormat.Normal);
                                DepartureDateTime = string.Format("{0} - {1}", departureDateTimeInEthiopianCalender.Date, departureDateTimeInEthiopianCalender.Time);
                            }
                        }
                    }
                }

                // Any itinerary with more than one part is treated as a round trip; parts after
                // the second are not read for these labels.
                if (InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts.Count > 1)
                {
                    IsRoundTripWay = true;
                    IsOneWay = false;


                    if (InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[1]?.segments?.Count > 0)
                    {
                        segmentDate = DateTime.MinValue;
                        // On a round trip, ArrivalDateTime shows the departure time of the first
                        // segment of the return part, when the return journey starts.
                        DateTime.TryParse(InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[1].segments[0]?.departure, CultureInfo.InvariantCulture, DateTimeStyles.None, out segmentDate);
                        ArrivalDateTime = string.Format("{0} - {1}", segmentDate.Date != DateTime.MinValue.Date ? segmentDate.ToString("ddd, dd MMM yyyy", Shared.Resources.Culture) : "-", segmentDate.Date != DateTime.MinValue.Date ? segmentDate.ToString("HH:mm", CultureInfo.InvariantCulture) : "-");

                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            if (segmentDate.Date != DateTime.MinValue.Date)
                            {
                                var arrivalDateTimeInEthiopianCalender = etCalenar.FormatDateTime(segmentDate, segmentDate.Hour, segmentDate.Minute, EthiopianCalendarFormat.Normal);
                                ArrivalDateTime = string.Format("{0} - {1}", arrivalDateTimeInEthiopianCalender.Date, arrivalDateTimeInEthiopianCalender.Time);
                            }
                        }
                    }
                }
                else
                {
                    IsRoundTripWay = false;
                    IsOneWay = true;

                    // One-way: ArrivalDateTime is the arrival of the last segment of the only
                    // part, and this branch formats it in the Gregorian pattern only.
                    if (InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments?.Count > 0)
                    {
                        // lastIndex holds the count, so the last segment sits at lastIndex - 1;
                        // with three segments that is index 2.
                        var lastIndex = InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments.Count;
                        segmentDate = DateTime.MinValue;
                        DateTime.TryParse(InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts[0].segments[lastIndex - 1]?.arrival, CultureInfo.InvariantCulture, DateTimeStyles.None, out segmentDate);
                        ArrivalDateTime = string.Format("{0} - {1}", segmentDate.Date != DateTime.MinValue.Date ? segmentDate.ToString("ddd, dd MMM yyyy", Shared.Resources.Culture) : "-", segmentDate.Date != DateTime.MinValue.Date ? segmentDate.ToString("HH:mm", CultureInfo.InvariantCulture) : "-");
                    }
                }

                // For example, an amount of 1234.2 in USD is raised by Math.Ceiling to 1235 and
                // shows as "USD 1,235". With no alternatives, CashTotalCost keeps its earlier
                // value.
                if (InitializeSeatsMTOResponse.pnr.priceBreakdown?.price?.alternatives?.Count > 0)
                {
                    if (InitializeSeatsMTOResponse.pnr.priceBreakdown.price.alternatives[0]?.Count > 0 && InitializeSeatsMTOResponse.pnr.priceBreakdown.price.alternatives[0][0] != null)
                    {
                        // Only the first price alternative is read. The amount is rounded up and
                        // formatted with no decimals and a group separator.
                        CashTotalCost = string.Format("{0} {1}", InitializeSeatsMTOResponse.pnr.priceBreakdown.price.alternatives[0][0].currency, string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(InitializeSeatsMTOResponse.pnr.priceBreakdown.price.alternatives[0][0].amount)));
                    }
                }

                // Defaults to a non-award booking, so a missing or empty payment list, or a null
                // first payment type, still leaves the pair consistent.
                IsAwardSearch = false;
                IsNotAwardSearch = true;

                if (InitializeSeatsMTOResponse.pnr.payments?.Count > 0)
                {
                    if (InitializeSeatsMTOResponse.pnr.payments?[0]?.paymentType != null)
                    {
                        // Only the first payment decides; its type is compared, ignoring case,
                        // with the name of PaymentCodes.AwardPayment.
                        if (string.Equals(InitializeSeatsMTOResponse.pnr.payments[0].paymentType, PaymentCodes.AwardPayment.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            IsAwardSearch = true;
                            IsNotAwardSearch = false;
                        }
                        else
                        {
                            IsAwardSearch = false;
                            IsNotAwardSearch = true;
                        }
                    }
                }

                // Builds one SeatFlightInfo per kept segment, in itinerary-part then segment
                // order; null parts and null segments are skipped.
                foreach (var itineraryPart in InitializeSeatsMTOResponse.pnr.itinerary.itineraryParts)
                {
                    if (itineraryPart?.segments?.Count > 0)
                    {
                        foreach (var segments in itineraryPart.segments)
                        {
                            if (segments != null)
                            {
                                // A segment whose operating airline code is not exactly "ET",
                                // including one with a null flight or code, is kept only if that
                                // code appears among the partner airlines returned by the service.
                                if (segments.flight?.operatingAirlineCode != "ET")
                                {
                                    // The partner list is fetched again for each such segment;
                                    // nothing here caches it between segments or calls.
                                    var partnerAirlinesResponse = await new PartnerAirlinesService(new ApiPartnerAirlinesService(null)).GetPartnerAirlinesAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                                    // An empty or missing partner response drops only this segment
                                    // rather than failing the whole preparation.
                                    if (partnerAirlinesResponse == null || partnerAirlinesResponse?.AirlinesResponses == null || !(partnerAirlinesResponse?.AirlinesResponses?.Count > 0))
                                        continue;

                                    List<AirlinesRes> partnerAirlines = partnerAirlinesResponse.AirlinesResponses.Where(ar => ar.IsPartnerAirline)?.ToList();

                                    // The segment is skipped when no partner entry has the same
                                    // AirlineCode as the segment's operating code.
                                    if (partnerAirlines == null || partnerAirlines.Count <= 0 || !partnerAirlines.Any(ar => ar.AirlineCode == segments.flight?.operatingAirlineCode))
                                        continue;
                                }

                                // In bundle mode a segment is kept only when some ancillary result
                                // in the shared booking globals has a travel part with the same
                                // origin and destination.
                                if (IsForBundle && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult.Where(result => (result?.selectedTravelPart?.origin == segments.origin && result?.selectedTravelPart?.destination == segments.destination))?.FirstOrDefault() == null)
                                    continue;

                                var seatFlightInfo = new SeatFlightInfo();
                                // The flight label joins the operating airline code with the
                                // flight number, using the marketing airline code when the
                                // operating code is null or empty. Code XY with number 123 gives
                                // XY123.
                                seatFlightInfo.FlightNumber = string.Format("{0}{1}", !string.IsNullOrEmpty(segments.flight?.operatingAirlineCode) ? segments.flight?.operatingAirlineCode : segments.flight.airlineCode, segments.flight?.flightNumber);
                                seatFlightInfo.AirportName = string.Format("{0} - {1}", segments.origin, segments.destination);
                                SeatMapPartialPassengerInfo seatMapInfo = new SeatMapPartialPassengerInfo();

                                // A segment with no passengers, or whose passengers are all
                                // filtered out, is still added as an empty group.
                                if (InitializeSeatsMTOResponse.pnr.passengers?.Count > 0)
                                {
                                    foreach (var passenger in InitializeSeatsMTOResponse.pnr.passengers)
                                    {
                                        if (passenger?.passengerInfo != null)
                                        {
                                            // In bundle mode each passenger also needs an
                                            // ancillary result matching its passengerIndex as well
                                            // as the segment's origin and destination.
                                            if (IsForBundle && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult.Where(result => (result?.passengerIndex == passenger.passengerIndex && result?.selectedTravelPart?.origin == segments.origin && result?.selectedTravelPart?.destination == segments.destination))?.FirstOrDefault() == null)
                                                continue;

                                            // Infants (type INF, in any case) get no seat entry.
                                            if (string.Equals(passenger.passengerInfo.type, "INF", StringComparison.OrdinalIgnoreCase))
                                                continue;

                                            string seatNumber = null;

                                            // Outside bundle mode, the seat already assigned in
                                            // the response is looked up by passenger id and
                                            // segment id. In bundle mode seatNumber stays null, so
                                            // the passenger shows as unseated unless the partner
                                            // lookup below finds a seat.
                                            if (!IsForBundle)
                                                seatNumber = GetSeatNumberAsync(passenger.id, segments.id);

                                            // Times that cannot be parsed stay at
                                            // DateTime.MinValue in the entry.
                                            DateTime departureTime = DateTime.MinValue;
                                            DateTime.TryParse(segments.departure, CultureInfo.InvariantCulture, DateTimeStyles.None, out departureTime);
                                            DateTime arrivalTime = DateTime.MinValue;
                                            DateTime.TryParse(segments.arrival, CultureInfo.InvariantCulture, DateTimeStyles.None, out arrivalTime);

                                            // Here a partner flight means a non-null operating
                                            // code other than ET, compared ignoring case. The same
                                            // flag is stored as IsOtherAirlinesFlight.
                                            bool otherFlightsOpnReferenceIfPartnerFlight = segments.flight?.operatingAirlineCode != null && !string.Equals(segments.flight.operatingAirlineCode, "ET", StringComparison.OrdinalIgnoreCase);

                                            if (otherFlightsOpnReferenceIfPartnerFlight) {

                                                // For partner flights the seat comes from the
                                                // locally stored reservations, which are fetched
                                                // once per passenger; any seat found there replaces
                                                // the one read from the response.
                                                IMyReservation myReservation = new MyReservation();
                                                var myReservations = await myReservation.GetMyReservationsAsync();

                                                if (myReservations != null && myReservations?.Count > 0) {
                                                    // The reservation is matched by PNR against the
                                                    // response's record locator. The itinerary document
                                                    // is then matched by segment origin and destination,
                                                    // and the passenger by first and last name.
                                                    var myReservationDetails = myReservations.Where(r => r.PNR == InitializeSeatsMTOResponse?.pnr?.reloc)?.FirstOrDefault();

                                                    if (myReservationDetails?.PassengerItineraryDocs != null && myReservationDetails.PassengerItineraryDocs.Count > 0) {

                                                        var currentSegmentPassengers = myReservationDetails.PassengerItineraryDocs.Where(pid => (pid.Origin == segments.origin && pid.Destination == segments.destination))?.FirstOrDefault();
                                                        // String == is ordinal and case-sensitive, so any
                                                        // spelling or case difference in a name leaves
                                                        // seatNumber unchanged.
                                                        var paxDetails = currentSegmentPassengers?.paxDetails?.Where(pd => pd.FirstName == passenger.passengerDetails?.firstName && pd.LastName == passenger.passengerDetails?.lastName)?.FirstOrDefault();

                                                        if (paxDetails != null && paxDetails.seat != null) {
                                                            seatNumber = paxDetails.seat.seatCode;
                                                        }

                                                    }
                                                }

                                            }

                                            // The seat flags depend only on whether seatNumber is
                                            // null, so an empty seat code still counts as
                                            // selected. PassengerName reads LAST/FIRST MIDDLE,
                                            // with a trailing space when there is no middle name;
                                            // any type other than ADT is labelled Child.
                                            seatMapInfo = new SeatMapPartialPassengerInfo()
                                            {
                                                PassengerIndex = passenger.passengerIndex,
                                                IsPassengerSeatSelected = seatNumber != null ? true : false,
                                                IsSeatNotSelected = seatNumber == null ? true : false,
                                                PassengerName = string.Format("{0}/{1} {2}", passenger.passengerDetails?.lastName, passenger.passengerDetails?.firstName, passenger.passengerDetails?.middleName),
                                                PassengerType = string.Equals(passenger.passengerInfo.type, "ADT", StringComparison.OrdinalIgnoreCase) ? Shared.Resources.Adult : Shared.Resources.Child,
                                                Origin = segments.origin,
                                                Destination = segments.destination,
                                                Prefix = passenger.passengerDetails?.prefix,
                                                FirstName = passenger.passengerDetails?.firstName,
                                                LastName = passenger.passengerDetails?.lastName,
                                                SeatNumber = seatNumber,
                                                BookingClass = segments.bookingClass,
                                                FlightNumber = segments.flight?.flightNumber.ToString(),
                                                SegmentId = segments.id,
                                                DepartureTime = departureTime,
                                                ArrivalTime = arrivalTime,
                                                OperatingAirlineCode = segments.flight?.operatingAirlineCode,
                                                IsOtherAirlinesFlight = otherFlightsOpnReferenceIfPartnerFlight
                                            };
                                            // The same entry object goes into the flat
                                            // SeatMapPassengerInfos list and into this segment's
                                            // group.
                                            SeatMapPassengerInfos.Add(seatMapInfo);
                                            seatFlightInfo.Add(seatMapInfo);
                                            seatNumber = null;
                                        }
                                    }
                                }
                                SeatFlightInfoList.Add(seatFlightInfo);
                            }
                        }
                    }
                }

                // After the segment walk, every non-null passenger, infants included, is appended
                // to the shared PassengerInfoList as not seat-selected and selected for check-in.
                // Existing entries are not removed first, so each call adds another set.
                if (InitializeSeatsMTOResponse.pnr.passengers?.Count > 0)
                {
                    foreach (var passenger in InitializeSeatsMTOResponse.pnr.passengers)
                    {
                        if (passenger != null)
                        {
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList.Add(new PassengerInfo()
                            {
                                FirstName = passenger.passengerDetails?.firstName,
                                MiddleName = passenger.passengerDetails?.middleName,
                                LastName = passenger.passengerDetails?.lastName,
                                IsUserSelectSeat = false,
                                IsUserSelectForCheckin = true,
                                PassengerIndex = passenger.passengerIndex
                            });

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs with the response attached; the method then returns normally, so callers
                // see no difference between a failure and a short itinerary.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, InitializeSeatsMTOResponse);
            }
        }

        /// <summary>
        /// Looks up the seat code for one passenger on one segment. It takes the first travel-part
        /// detail whose travelPart ref equals TravelPartRef, then the first passenger in it whose
        /// ref equals PaxReference, and returns null when any step finds nothing.
        /// </summary>
        private string GetSeatNumberAsync(string PaxReference, string TravelPartRef)
        {
            string seatNumber = null;

            try
            {
                if (InitializeSeatsMTOResponse.pnr.travelPartsAdditionalDetails != null && InitializeSeatsMTOResponse.pnr.travelPartsAdditionalDetails.Count > 0)
                {
                    // Entries with a null travelPart count as non-matching instead of throwing.
                    var travelPartsAdditionalDetailInitializeSeats = InitializeSeatsMTOResponse.pnr.travelPartsAdditionalDetails.Where(t => t.travelPart != null ? t.travelPart.@ref == TravelPartRef : false).ToList();

                    // Only the first matching travel-part detail is searched; later details with
                    // the same ref are ignored.
                    if (travelPartsAdditionalDetailInitializeSeats != null && travelPartsAdditionalDetailInitializeSeats.FirstOrDefault() != null && travelPartsAdditionalDetailInitializeSeats.FirstOrDefault().passengers != null && travelPartsAdditionalDetailInitializeSeats.FirstOrDefault().passengers.Count > 0)
                    {
                        seatNumber = travelPartsAdditionalDetailInitializeSeats.FirstOrDefault().passengers.Where(p => p.passenger != null ? p.passenger.@ref == PaxReference : false).FirstOrDefault()?.seat?.seatCode;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as one from a null response or pnr, are logged and yield a null
                // result, which the caller treats as no seat.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, InitializeSeatsMTOResponse);
            }

            return seatNumber;
        }
    }
}
