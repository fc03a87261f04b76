/*
 * Drives a screen that finds hotel vouchers and e-visa eligibility for a booking, keyed by booking
 * reference and last name. PerpareViewModel fills HotelVoucherFlightDetails from responses saved
 * in the local hotel/visa cache. Choosing one of those rows runs HotelVoucherList_clicked. When
 * online, it asks the service again and falls back to the cached copy through GetHotelVoucher;
 * offline, it uses only the cache. It then opens the transit visa and hotel page.
 * OnAddTrip_Clicked validates the typed reference and last name and asks the service for
 * eligibility; on success it caches the response, publishes it in the shared check-in globals and
 * navigates. Both command handlers return early while IsBusy is set and do their work inside a
 * Busy scope.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Validation attributes on LastName and BookingReferenceNo are checked one property at a time
    /// as each is set, and all together by Validate in OnAddTrip_Clicked.
    /// </summary>
    public class CheckHotelVoucherViewModel : BaseViewModel
    {
        readonly MyReservation myReservation;
        string bookingReferenceNo;
        private string email;
        private IHotelAndEvisaService _hotelAndEvisaService;
        /// <summary>
        /// Local store for hotel/visa responses, read and written under Keys.HotelVisa. It is the
        /// only source of data for HotelVoucherList_clicked when the device is offline.
        /// </summary>
        private IHotelAndEvisacache hotelAndEvisacache;
        private readonly IAirportService _iAirportService;
        private string lastName;
        private ObservableCollection<HotelVoucherFlightDetail> hotelVoucherFlightDetails;
        /// <summary>
        /// Backing field for SelectedFlightDetail. The offline branch of HotelVoucherList_clicked
        /// reads this field directly, which gives the same value as the property.
        /// </summary>
        public HotelVoucherFlightDetail selectedFlightDetail;

        /// <summary>
        /// Last name must be present, between 2 and 256 characters, and must pass LetterOnly. It is
        /// sent with the booking reference in the eligibility request.
        /// </summary>
        [Display(Name = "LastName", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "LastNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(256, MinimumLength = 2, ErrorMessageResourceName = "LastNameCanNotBeTooShort", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string LastName
        {
            get { return lastName; }
            set
            {
                // Validation runs on the incoming value before it is stored, so the error state
                // describes the value being set rather than the previous one.
                ValidateProperty(value, nameof(LastName));
                SetPropertyChanged(ref lastName, value, nameof(LastName));
            }
        }


        /// <summary>
        /// Equal minimum and maximum lengths mean the reference must be exactly six characters.
        /// </summary>
        [Display(Name = "BookingReference", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "BookingReferenceIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(6, MinimumLength = 6, ErrorMessageResourceName = "StringLengthMustBe6", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string BookingReferenceNo
        {
            // The value is stored as typed but read back in upper case, so requests and page
            // arguments always get the upper-case form. For example, "abcdef" reads as "ABCDEF",
            // and null stays null instead of throwing.
            get { return bookingReferenceNo == null ? bookingReferenceNo : bookingReferenceNo.ToUpper(); }
            set
            {
                this.ValidateProperty(value, nameof(BookingReferenceNo));
                this.SetPropertyChanged(ref bookingReferenceNo, value, nameof(BookingReferenceNo));
            }
        }

        /// <summary>
        /// List of cached bookings bound to the screen. PerpareViewModel appends to the existing
        /// collection and does not replace or clear it.
        /// </summary>
        public ObservableCollection<HotelVoucherFlightDetail> HotelVoucherFlightDetails
        {
            get => hotelVoucherFlightDetails;
            set => SetPropertyChanged(ref hotelVoucherFlightDetails, value, nameof(HotelVoucherFlightDetails));
        }

        /// <summary>
        /// Set by the list selection. HotelVoucherList_clicked uses this row's PNR and LastName as
        /// the request key.
        /// </summary>
        public HotelVoucherFlightDetail SelectedFlightDetail
        {
            get => selectedFlightDetail;
            set => SetPropertyChanged(ref selectedFlightDetail, value, nameof(SelectedFlightDetail));
        }

        /// <summary>
        /// Latest hotel/visa response. HotelVoucherList_clicked overwrites it with the service
        /// result and may then replace that with the cached copy, or with null.
        /// </summary>
        public HotelandEvisaResponse hotelandEvisaResponse { get; set; }
        /// <summary>
        /// Fetched on every online lookup. It turns airport codes into airport objects and is
        /// passed to TrasitVisaAndHotel.
        /// </summary>
        public AirportsResponse airportList { get; set; }
        public ICommand SubmitHotelButtonClickedCommand { get; set; }
        public ICommand OnSelectedFlightCommand { get; set; }
        public ICommand OnAddTripCommand { get; set; }
        /// <summary>
        /// Builds its own service and cache instances instead of receiving them, and connects the
        /// two commands to async handlers. Each handler catches and logs its own exceptions, so
        /// nothing escapes to the command.
        /// </summary>
        public CheckHotelVoucherViewModel()
        {
            HotelVoucherFlightDetails = new ObservableCollection<HotelVoucherFlightDetail>();
            _hotelAndEvisaService = new HotelAndEvisaService(new APIHotelAndEvisaService(null));
            OnSelectedFlightCommand = new Command(async () =>
            {
                await HotelVoucherList_clicked();
            });
            OnAddTripCommand = new Command(async () =>
            {
                await OnAddTrip_Clicked();
            });
            myReservation = new MyReservation();
            _iAirportService = new AirportService(new ApiService(null));
            hotelAndEvisacache = new HotelAndEvisacache();
        }
        /// <summary>
        /// Reads the cache once and adds one row for each non-null response. Every field comes from
        /// the first passenger only. Example of PaxFullName: Prefix "MR", Last "DOE", First "JOHN"
        /// and Middle null give "MR DOE/JOHN ", because a null part concatenates as empty.
        /// </summary>
        public async Task PerpareViewModel()
        {
            try
            {
                // Only checks IsBusy; unlike the command handlers, this method does not enter a
                // Busy scope of its own.
                if (IsBusy)
                    return;
                //Check for local datta
                using (var hud = new HUD())
                {
                    //call DB Methods
                    List<HotelandEvisaResponse> hotelData = await hotelAndEvisacache.GetHotelAndEvisasAsync(Keys.HotelVisa);
                    // A null list makes Count > 0 false, so a missing or empty cache adds no rows.
                    if (hotelData != null && hotelData?.Count > 0)
                    {
                        hotelData.ForEach(myHotelVoucher =>
                        {
                            if (myHotelVoucher != null)
                            {

                                // The PNR and LastName copied into the row are what
                                // HotelVoucherList_clicked later sends as pnr and lastname.
                                HotelVoucherFlightDetails.Add(new HotelVoucherFlightDetail
                                {
                                    ArrivalAirportcode = myHotelVoucher?.passengerDetails?.FirstOrDefault()?.FlightDetail?.NextDestinationPoint,
                                    ArrivalAirportName = myHotelVoucher?.passengerDetails?.FirstOrDefault()?.FlightDetail?.NextDestinationAirport?.AirportShortName,
                                    DepartureAirportCode = myHotelVoucher?.passengerDetails?.FirstOrDefault()?.FlightDetail?.BoardingFlightPoint,
                                    DepartureAirportName = myHotelVoucher?.passengerDetails?.FirstOrDefault()?.FlightDetail?.BoardingFlightAirport?.AirportShortName,
                                    PaxFullName = myHotelVoucher?.passengerDetails?.FirstOrDefault()?.PersonName?.Prefix
                                    + " " + myHotelVoucher?.passengerDetails?.FirstOrDefault()?.PersonName?.Last
                                    + "/" + myHotelVoucher?.passengerDetails?.FirstOrDefault()?.PersonName?.First
                                    + " " + myHotelVoucher?.passengerDetails?.FirstOrDefault()?.PersonName?.Middle,
                                    PNR = myHotelVoucher?.passengerDetails?.FirstOrDefault()?.PNR,
                                    LastName = myHotelVoucher?.passengerDetails?.FirstOrDefault()?.PersonName?.Last
                                });

                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, and rows added before the failure stay in the
                // collection.
                Utility.ErrorLog(ex, this?.GetType()?.FullName + "." + this?.GetType().Name);
            }

        }

        /// <summary>
        /// Refreshes the chosen booking and opens TrasitVisaAndHotel only when a successful
        /// response is available. A fresh service response is kept only if the flight is checked in
        /// and some passenger is eligible; every other outcome falls back to the cached entry for
        /// the same PNR.
        /// </summary>
        public async Task HotelVoucherList_clicked()
        {
            try
            {
                if (IsBusy)
                    return;
                using (new Busy(this))
                {
                    using (var hud = new HUD())
                    {
                        //1.Check for internet
                        if (CrossConnectivity.Current.IsConnected)
                        {
                            // A selection with a missing or blank PNR does nothing while online.
                            // IsNullOrWhiteSpace already covers the empty case.
                            if (SelectedFlightDetail != null && !string.IsNullOrEmpty(SelectedFlightDetail?.PNR) && !string.IsNullOrWhiteSpace(SelectedFlightDetail?.PNR))
                            {
                                // Uses the BookHotelAndVisa request type, unlike the Eligibility
                                // request sent by OnAddTrip_Clicked.
                                var hotelAndEvisaRequset = new HotelandEvisaRequest
                                {
                                    pnr = SelectedFlightDetail?.PNR,
                                    CheckInType = CheckInType.PNR,
                                    lastname = SelectedFlightDetail?.LastName,
                                    IsDeviceiOS = Device.RuntimePlatform == Device.iOS ? true : false,
                                    hotelAndVisaRequestType = HotelAndVisaRequestType.BookHotelAndVisa
                                };
                                var passengerDetail = await this._hotelAndEvisaService.HotelAndEvisaAsync(Fusillade.Priority.UserInitiated, hotelAndEvisaRequset, "Bearer OAUTH-TOKEN");
                                hotelandEvisaResponse = passengerDetail;
                                // The airport list is fetched after the hotel call whatever that
                                // call returned, and it is also passed to the next page.
                                airportList = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");


                                // Success requires StatusAPI to equal the enum member name
                                // "CompletedWithSuccess" and at least one passenger. Any other
                                // result uses the cached copy for this PNR instead.
                                if (hotelandEvisaResponse != null &&
                                        hotelandEvisaResponse?.StatusAPI ==
                                        Enum.GetName(typeof(OperationStatus), OperationStatus.CompletedWithSuccess) &&
                                        hotelandEvisaResponse?.passengerDetails != null &&
                                        hotelandEvisaResponse?.passengerDetails?.Count > 0)
                                {
                                    // A response for a flight that is not checked in is discarded
                                    // in favour of the cached copy.
                                    if (hotelandEvisaResponse.IsFlightCheckIn)
                                    {
                                        // Resolves each passenger's boarding and next-destination
                                        // codes to airport objects by exact code match. A code
                                        // missing from the list sets the airport to null.
                                        hotelandEvisaResponse.passengerDetails.ForEach(flight =>
                                        {
                                            if (flight?.FlightDetail != null)
                                            {
                                                if (airportList?.AirportList != null)
                                                {
                                                    if (airportList?.AirportList?.Count > 0)
                                                    {
                                                        flight.FlightDetail.BoardingFlightAirport = airportList?.AirportList?.Where(airportCode => airportCode.AirportCode == flight.FlightDetail.BoardingFlightPoint).FirstOrDefault();

                                                        flight.FlightDetail.NextDestinationAirport = airportList?.AirportList?.Where(airportCode => airportCode.AirportCode == flight.FlightDetail.NextDestinationPoint).FirstOrDefault();
                                                    }
                                                }

                                            }
                                        });
                                        // The request PNR is written onto the first passenger
                                        // only. That is enough for GetHotelVoucher, which matches
                                        // a response when any one of its passengers has the PNR.
                                        hotelandEvisaResponse.passengerDetails.FirstOrDefault().PNR = hotelAndEvisaRequset.pnr;
                                        // Only responses with at least one passenger eligible for
                                        // e-visa or hotel are saved, as a one-element list under
                                        // Keys.HotelVisa.
                                        if (hotelandEvisaResponse.passengerDetails.Any(Pax => Pax?.IsevisaEligibile == true || Pax?.IsHotelEligibile == true))
                                        {
                                            await hotelAndEvisacache.SaveHotelAndVisaAsync(new List<HotelandEvisaResponse> { hotelandEvisaResponse }, Keys.HotelVisa);
                                        }
                                        else
                                        {
                                            // With no eligible passenger, the cached copy replaces
                                            // the fresh response. That copy is null if nothing
                                            // cached matches this PNR.
                                            var data = await GetHotelVoucher(hotelAndEvisaRequset?.pnr);
                                            hotelandEvisaResponse = data;
                                        }

                                    }
                                    else
                                    {
                                        var data = await GetHotelVoucher(hotelAndEvisaRequset?.pnr);
                                        hotelandEvisaResponse = data;
                                    }
                                }
                                else
                                {
                                    var data = await GetHotelVoucher(hotelAndEvisaRequset?.pnr);
                                    hotelandEvisaResponse = data;
                                }

                                // Navigation happens only when the chosen response, fresh or
                                // cached, reports success. Otherwise the method ends without a
                                // message.
                                if (hotelandEvisaResponse != null && hotelandEvisaResponse?.StatusAPI ==
                                    Enum.GetName(typeof(OperationStatus), OperationStatus.CompletedWithSuccess))
                                {
                                    // The next page reads the response from the shared check-in
                                    // globals, so it is published there before the push.
                                    CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.hotelAndEvisaRespose = new List<HotelandEvisaResponse> { hotelandEvisaResponse };
                                    await PageService.GetPageServiceInstance.OnPushAsync(new TrasitVisaAndHotel(airportList, true));
                                }
                            }
                        }
                        else
                        {
                            // Offline, only the cache is consulted, and the page receives no
                            // airport list.
                            var data = await GetHotelVoucher(selectedFlightDetail?.PNR);
                            hotelandEvisaResponse = data;
                            if (hotelandEvisaResponse != null && hotelandEvisaResponse?.StatusAPI ==
                                    Enum.GetName(typeof(OperationStatus), OperationStatus.CompletedWithSuccess))
                            {
                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.hotelAndEvisaRespose = new List<HotelandEvisaResponse> { hotelandEvisaResponse };
                                await PageService.GetPageServiceInstance.OnPushAsync(new TrasitVisaAndHotel(null, true));
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this?.GetType()?.FullName + "." + this?.GetType().Name);
            }
        }
        /// <summary>
        /// Checks a typed booking for eligibility. Every outcome ends in navigation, a message, or
        /// a network error notice, except a validation failure, which returns with the errors left
        /// on the properties.
        /// </summary>
        public async Task OnAddTrip_Clicked()
        {
            try
            {
                if (IsBusy)
                    return;
                using (new Busy(this))
                {

                    using (var hud = new HUD())
                    {

                        if (CrossConnectivity.Current.IsConnected)
                        {
                            {
                                // Validate checks both annotated properties, and any error stops
                                // the method before a network call is made.
                                Validate();
                                if (HasErrors)
                                    return;
                            }
                            {
                                // The Eligibility request type asks whether the booking qualifies,
                                // rather than booking the hotel and visa.
                                var hotelAndEvisaRequset = new HotelandEvisaRequest
                                {
                                    pnr = this.BookingReferenceNo,
                                    CheckInType = CheckInType.PNR,
                                    lastname = this.LastName,
                                    IsDeviceiOS = Device.RuntimePlatform == Device.iOS ? true : false,
                                    hotelAndVisaRequestType = HotelAndVisaRequestType.Eligibility
                                };


                                // serviec call 
                                if (this.BookingReferenceNo != null && !string.IsNullOrEmpty(this.BookingReferenceNo) && !string.IsNullOrWhiteSpace(this.BookingReferenceNo))
                                {
                                    // The response is kept in a local variable here and never
                                    // assigned to the hotelandEvisaResponse property.
                                    var hotelAndEvisaResponse = await this._hotelAndEvisaService.HotelAndEvisaAsync(Fusillade.Priority.UserInitiated, hotelAndEvisaRequset, "Bearer OAUTH-TOKEN");

                                    airportList = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                                    // The same success test as HotelVoucherList_clicked: a status
                                    // name of CompletedWithSuccess and a non-empty passenger list.
                                    if (hotelAndEvisaResponse != null &&
                                        hotelAndEvisaResponse?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.CompletedWithSuccess) &&
                                        hotelAndEvisaResponse?.passengerDetails != null &&
                                        hotelAndEvisaResponse?.passengerDetails?.Count > 0)
                                    {

                                        if (hotelAndEvisaResponse.IsFlightCheckIn)
                                        {
                                            // Airport resolution, caching, publishing and
                                            // navigation happen only when some passenger is
                                            // eligible for e-visa or hotel. Otherwise the user is
                                            // told the booking does not qualify.
                                            if (hotelAndEvisaResponse.passengerDetails.Any(Pax => Pax?.IsevisaEligibile == true || Pax?.IsHotelEligibile == true))
                                            {
                                                hotelAndEvisaResponse.passengerDetails.ForEach(flight =>
                                                {
                                                    if (flight?.FlightDetail != null)
                                                    {
                                                        if (airportList?.AirportList != null)
                                                        {
                                                            if (airportList?.AirportList?.Count > 0)
                                                            {
                                                                flight.FlightDetail.BoardingFlightAirport = airportList?.AirportList?.Where(airportCode => airportCode.AirportCode == flight.FlightDetail.BoardingFlightPoint)
                                                                    .FirstOrDefault();

                                                                flight.FlightDetail.NextDestinationAirport = airportList?.AirportList?.Where(airportCode => airportCode.AirportCode == flight.FlightDetail.NextDestinationPoint)
                                                                    .FirstOrDefault();
                                                            }
                                                        }

                                                    }
                                                });
                                                // Writes the typed reference onto the first
                                                // passenger so that the cached entry can later be
                                                // found by GetHotelVoucher. The reference is already
                                                // upper-cased by the BookingReferenceNo getter.
                                                hotelAndEvisaResponse.passengerDetails.FirstOrDefault().PNR = hotelAndEvisaRequset.pnr;
                                                await hotelAndEvisacache.SaveHotelAndVisaAsync(new List<HotelandEvisaResponse> { hotelAndEvisaResponse }, Keys.HotelVisa);
                                                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.hotelAndEvisaRespose = new List<HotelandEvisaResponse> { hotelAndEvisaResponse };
                                                // The cache and the globals are written before the
                                                // push, so HotelEligibilePassengerListPage can read
                                                // the response from either.
                                                await PageService.GetPageServiceInstance.OnPushAsync(new HotelEligibilePassengerListPage(this.SelectedFlightDetail, this.BookingReferenceNo));
                                            }
                                            else
                                            {
                                                await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher, Resources.YourBookingDoesntQulifiyAddisTransfer, Resources.Ok);
                                            }

                                        }
                                        else
                                        {
                                            // Not checked in: the user can confirm to open
                                            // check-in with the same reference and last name.
                                            // Cancelling leaves the current page as it is.
                                            bool result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.HotelVoucher, Resources.FlightNotCheckedInDoYouWantToCheckIn,Resources.Ok,Resources.Cancel);
                                            if (result)
                                                await PageService.GetPageServiceInstance.OnPushAsync(new CheckInTabbedPage(hotelAndEvisaRequset.pnr, hotelAndEvisaRequset?.lastname));
                                        }
                                    }
                                    else
                                    {
                                        // The failure message is chosen by error code first, then
                                        // by the exact response message text, and otherwise falls
                                        // back to a generic retry message. A null response ends on
                                        // the generic message.
                                        if (hotelAndEvisaResponse?.errorCode == HotelAndEvisaErrorCodes.ReservationNotFound)
                                        {
                                            await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher, Resources.PlusGradeReservationError, Resources.Ok);
                                        }
                                        else if (hotelAndEvisaResponse?.errorCode == HotelAndEvisaErrorCodes.FlightNotInitialized)
                                        {
                                            await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher, Resources.YouHaveToCheckInFrist, Resources.Ok);
                                        }
                                        else if (hotelAndEvisaResponse?.errorCode == HotelAndEvisaErrorCodes.FlightIsDomestic)
                                        {
                                            await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher, "Flight segement ", Resources.Ok);
                                        }
                                        else if (hotelAndEvisaResponse?.errorCode == HotelAndEvisaErrorCodes.FlightSegemntNotOperatedByET)
                                        {
                                            // Each error entry containing '/' that splits into
                                            // more than two parts sets the message from its first
                                            // part: "FS" selects the first-flight text and "SS"
                                            // the second. For example, "FS/A/B" has three parts
                                            // and gives the first-flight text. When several
                                            // entries match, the later one overwrites the earlier.
                                            string message = null;
                                            if (hotelAndEvisaResponse?.ErrorList != null && hotelAndEvisaResponse?.ErrorList?.Count > 0)
                                            {
                                                hotelAndEvisaResponse.ErrorList.ForEach(error =>
                                                {
                                                    if (error.Contains('/'))
                                                    {
                                                        string[] result = error.Split('/');
                                                        if (result != null && result.Count() > 2)
                                                        {
                                                            if (result[0] == "FS")
                                                            {
                                                                message = "Your first flight is not operated by ";
                                                            }
                                                            if (result[0] == "SS")
                                                            {
                                                                message = "Your second flight is not operated by ";
                                                            }
                                                        }
                                                    }
                                                });
                                            }
                                            // When no entry matched, or the error list was empty,
                                            // the generic error text is shown.
                                            if(message != null)
                                            {
                                                await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher,message, Resources.Ok);
                                            }
                                            else
                                                await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher, Resources.ErrorHasOccuredPleaseTryAgain, Resources.Ok);
                                        }
                                        else if (hotelAndEvisaResponse?.Message == "Reservation not found.")
                                        {
                                            // Covers a not-found reservation that is reported
                                            // through the message text rather than the
                                            // ReservationNotFound error code.
                                            await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher, Resources.PlusGradeReservationError, Resources.Ok);
                                        }
                                        else
                                        {
                                            await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.HotelVoucher, Resources.ErrorHasOccuredPleaseTryAgain, Resources.Ok);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Adding a booking needs the service, so offline the method only shows
                            // the network error message.
                            AppUserFreindlyMessage.NetworErrorMessage();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the Busy and HUD scopes are still disposed as
                // the method leaves them.
                Utility.ErrorLog(ex, this?.GetType()?.FullName + "." + this?.GetType().Name);

            }
        }
        /// <summary>
        /// Returns the first cached response in which any passenger's PNR equals the given value.
        /// It returns null when the cache is empty, nothing matches, or reading the cache fails.
        /// The comparison is exact and case-sensitive: a cached PNR "ABCDEF" does not match
        /// "abcdef".
        /// </summary>
        public async Task<HotelandEvisaResponse> GetHotelVoucher(string Pnr)
        {
            try
            {
                List<HotelandEvisaResponse> hotelData = await hotelAndEvisacache.GetHotelAndEvisasAsync(Keys.HotelVisa);

                if (hotelData != null && hotelData?.Count > 0)
                {
                    // Comparing with true treats a response whose passengerDetails is null as no
                    // match, instead of throwing.
                    return hotelData?.Where(hotelVoucher => hotelVoucher?.passengerDetails?.Any(passengerDetail => passengerDetail?.PNR == Pnr) == true)?.FirstOrDefault();
                }

                return null;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this?.GetType()?.FullName + "." + this?.GetType().Name);
                // Returning null after a failure makes callers treat the outcome like a cache
                // miss, so no navigation follows.
                return null;
            }
        }
        /// <summary>
        /// Performs the same code-to-airport lookup as the inline loops, for one passenger. It
        /// relies on airportList already having been fetched; with no list, or an empty one, it
        /// leaves the flight unchanged.
        /// </summary>
        void GetAirportDetails(PassengerDetailss flight)
        {
            if (flight?.FlightDetail != null)
            {
                if (airportList?.AirportList != null)
                {
                    if (airportList?.AirportList?.Count > 0)
                    {
                        // Matching is by exact airport code. A code missing from the list sets the
                        // airport to null, replacing any earlier value.
                        flight.FlightDetail.BoardingFlightAirport = airportList?.AirportList?.Where(airportCode => airportCode.AirportCode == flight.FlightDetail.BoardingFlightPoint)
                            .FirstOrDefault();

                        flight.FlightDetail.NextDestinationAirport = airportList?.AirportList?.Where(airportCode => airportCode.AirportCode == flight.FlightDetail.NextDestinationPoint)
                            .FirstOrDefault();
                    }
                }

            }
        }
        // End class
    }
    // End Namespace
}
