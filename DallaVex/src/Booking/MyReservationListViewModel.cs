/*
 * Backs the trip list screens: it reads the reservations stored on the device, orders them by
 * departure date and splits them into past and future lists, with airport names, a last-refreshed
 * text and a ticketing status for each trip. Commands from the view either fetch every trip of the
 * signed-in web profile, refresh one booking by PNR, or delete one trip, and each then rebuilds
 * the lists through PrepareMyReservationList and recomputes the empty-state flags. BookingStatus
 * is the state shared between the two halves: GetPNRDetailInfo records or clears an error entry
 * per PNR, and PrepareMyReservationList reads it to mark a trip as cancelled and rewrite its
 * stored copy. A fetch therefore has to finish before the rebuild for its result to show, which is
 * the order every command here keeps.
 */
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// View model for the trip lists; its constructor builds its own services and commands, and the
    /// past and future lists stay null until PrepareMyReservationList first runs.
    /// </summary>
    public class MyReservationListViewModel : BaseViewModel
    {

        /// <summary>
        /// Used only by PrepareMyReservationList, to turn airport codes into short airport names.
        /// </summary>
        IAirportService _iAirportService;
        /// <summary>
        /// Local store of reservations, read by PrepareMyReservationList and IsPnrDetailUpdated;
        /// local variables with the same name inside PrepareMyReservationList and
        /// AutoFeatchMyTripDetail hide this field within their blocks.
        /// </summary>
        IMyReservation myReservation;
        /// <summary>
        /// Remote booking calls: PostSeatInitialization for one PNR and GetMyTripDetail for the
        /// whole web profile.
        /// </summary>
        IMyReservationService myReservationService;
        /// <summary>
        /// Replaced with a new instance on each successful detail fetch in GetPNRDetailInfo.
        /// </summary>
        ManageTripOption manageTripOption;
        /// <summary>
        /// Backing list for BookingStatus; assigning it directly raises no change notification,
        /// unlike the BookingStatus setter.
        /// </summary>
        public ObservableCollection<MyTripBookingStatus> myTripBookingStatuses { get; set; }
        /// <summary>
        /// Error entries keyed by PNR; GetPNRDetailInfo keeps at most one per PNR, and
        /// PrepareMyReservationList treats a matching entry with an error code as a cancelled
        /// booking.
        /// </summary>
        public ObservableCollection<MyTripBookingStatus> BookingStatus
        {
            get { return myTripBookingStatuses; }
            set
            {
                myTripBookingStatuses = value;
                SetPropertyChanged(nameof(BookingStatus));
            }
        }
        private ObservableCollection<MyReservationBO> _myTripSelectedItem;
        public ObservableCollection<MyReservationBO> MyTripSelectedItem
        {
            get { return _myTripSelectedItem; }
            set
            {
                SetPropertyChanged(ref _myTripSelectedItem, value);
            }

        }

        /// <summary>
        /// The setters are private, so the constructor is the only place these commands are
        /// assigned.
        /// </summary>
        public ICommand AddMyReservationCommandClicked { private set; get; }
        public ICommand MyTripItemSelectedCommand { private set; get; }
        public ICommand MyTripFutureRefreshListCommand { private set; get; }
        public ICommand MyTripPastRefreshListCommand { private set; get; }
        public ICommand MyTripPastDeleteItemCommand { private set; get; }
        public ICommand MyTripFutureDeleteItemCommand { private set; get; }
        public ICommand MyTripPastRefreshItemCommand { private set; get; }
        public ICommand MyTripFutureRefreshItemCommand { private set; get; }

        /// <summary>
        /// Pops the current page off the navigation stack.
        /// </summary>
        public ICommand OnGoToHomeCommand { private set; get; }

        private bool _isRefreshing;
        /// <summary>
        /// Set around the list refresh commands, so a pull-to-refresh indicator bound to it spins
        /// while they run.
        /// </summary>
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                _isRefreshing = value;
                SetPropertyChanged(nameof(IsRefreshing));
            }
        }

        private string _reservationTicketingStatus;
        /// <summary>
        /// Working value rewritten for each reservation in PrepareMyReservationList; after the loop
        /// it holds the status of the last trip processed, and each item keeps its own copy.
        /// </summary>
        public string ReservationTicketingStatus
        {
            get { return _reservationTicketingStatus; }
            set
            {
                _reservationTicketingStatus = value;
                SetPropertyChanged(nameof(ReservationTicketingStatus));
            }
        }

        private string _reservationRefreshInfo;
        private bool _noReservation;
        /// <summary>
        /// Backs HaveRefreshInfo, not NoReservation.
        /// </summary>
        private bool _haveReservation;

        /// <summary>
        /// Empty-state flag; each caller computes it from the past or the future list, depending on
        /// which tab started the action.
        /// </summary>
        public bool NoReservation
        {
            get { return _noReservation; }
            set
            {
                _noReservation = value; SetPropertyChanged(nameof(NoReservation));
            }
        }

        /// <summary>
        /// Wherever the methods here set it, it is the negation of NoReservation; the future list
        /// refresh leaves it unchanged.
        /// </summary>
        public bool HaveRefreshInfo
        {
            get { return _haveReservation; }
            set { SetPropertyChanged(ref _haveReservation, value); }
        }

        /// <summary>
        /// Like ReservationTicketingStatus, this is rewritten per reservation during a rebuild, and
        /// each item copies the value that was current for it.
        /// </summary>
        public string ReservationRefreshInfo
        {
            get { return _reservationRefreshInfo; }
            set { SetPropertyChanged(ref _reservationRefreshInfo, value); }
        }

        private ObservableCollection<MyReservationBO> _myReservationList;
        public ObservableCollection<MyReservationBO> MyReservationList
        {
            get { return _myReservationList; }
            set { SetPropertyChanged(ref _myReservationList, value); }
        }

        private ObservableCollection<MyReservationBO> _myReservationPastList;
        /// <summary>
        /// Filled by PrepareMyReservationList with trips whose IsPastReservation ends up true, in
        /// departure-date order.
        /// </summary>
        public ObservableCollection<MyReservationBO> MyReservationPastList
        {
            get { return _myReservationPastList; }
            set { SetPropertyChanged(ref _myReservationPastList, value); }
        }

        private ObservableCollection<MyReservationBO> _myReservationFutureList;
        /// <summary>
        /// Filled by PrepareMyReservationList with the remaining trips, in departure-date order.
        /// </summary>
        public ObservableCollection<MyReservationBO> MyReservationFutureList
        {
            get { return _myReservationFutureList; }
            set { SetPropertyChanged(ref _myReservationFutureList, value); }
        }

        private MyReservationBO _selectedFurureTrip;
        /// <summary>
        /// Bound to the future list selection and read by ShowSelectedTripDetail when isTripPast is
        /// false.
        /// </summary>
        public MyReservationBO SelectedFutureTrip
        {
            get { return _selectedFurureTrip; }
            set { SetPropertyChanged(ref _selectedFurureTrip, value); }
        }

        string totalflightDuration;

        /// <summary>
        /// Set by GetPNRDetailInfo and handed to the summary page constructor in
        /// ShowSelectedTripDetail.
        /// </summary>
        public string TotalFlightDuration
        {
            get { return totalflightDuration; }
            set
            {
                totalflightDuration = value;
                SetPropertyChanged(nameof(TotalFlightDuration));
            }
        }

        private MyReservationBO _selectedPastTrip;
        /// <summary>
        /// Bound to the past list selection and read by ShowSelectedTripDetail when isTripPast is
        /// true.
        /// </summary>
        public MyReservationBO SelectedPastTrip
        {
            get { return _selectedPastTrip; }
            set { SetPropertyChanged(ref _selectedPastTrip, value); }
        }
        public bool faArrow { get; set; }
        public bool FAArrow
        {
            get { return faArrow; }
            set
            {
                faArrow = value;
                SetPropertyChanged(nameof(FAArrow));
            }
        }


        /// <summary>
        /// Created once in the constructor and reused for every item when the Ethiopian calendar
        /// setting is on.
        /// </summary>
        public EthiopianCalendarFormatter etCalenar;
        /// <summary>
        /// BookingStatus starts empty, so no trip shows as cancelled until a detail fetch in this
        /// instance records an error code.
        /// </summary>
        public MyReservationListViewModel()
        {
            // The airport service gets its own ApiService built on the configured micro-service
            // URL.
            _iAirportService = new AirportService(new ApiService(Keys.MicroServiceUrl));
            myReservation = new MyReservation();
            myReservationService = new MyReservationService(new ApiMyReservationService(null));
            // Each command wraps an async method; the command returns to the view at the first
            // await, so the view does not wait for the work to finish.
            AddMyReservationCommandClicked = new Command(async () => await AddReservationButton_Clicked());

            MyTripFutureRefreshListCommand = new Command(async () => await MyTripFutureRefreshList_Command());
            // Typed commands receive the bound MyReservationBO of the row the action came from as
            // their parameter.
            MyTripFutureRefreshItemCommand = new Command<MyReservationBO>(async (MyReservationBO MyReservationBO) => await MyTripFutureRefreshItem_Command(MyReservationBO));
            MyTripFutureDeleteItemCommand = new Command<MyReservationBO>(async (MyReservationBO MyReservationBO) => await MyTripFutureDeleteItem_Command(MyReservationBO));

            MyTripPastRefreshListCommand = new Command(async () => await MyTripPastRefreshList_Command());
            MyTripPastDeleteItemCommand = new Command<MyReservationBO>(async (MyReservationBO MyReservationBO) => await MyTripPastDeleteItem_Command(MyReservationBO));
            MyTripPastRefreshItemCommand = new Command<MyReservationBO>(async (MyReservationBO MyReservationBO) => await MyTripPastRefreshItem_Command(MyReservationBO));

            // Assigned through the setter, so bindings are notified of the new empty collection.
            BookingStatus = new ObservableCollection<MyTripBookingStatus>();

            etCalenar = new EthiopianCalendarFormatter();

            // Not awaited by the caller, like the other commands.
            this.OnGoToHomeCommand = new Command(async () =>
            {
                await PageService.GetPageServiceInstance.OnPopAsync();
            });
        }

        /// <summary>
        /// Opens the summary for the tapped trip. The list selection is cleared first so the same
        /// row can be tapped again. Details are fetched only when online, but the page opens
        /// whenever the stored reservation is marked as detail-updated, also offline.
        /// </summary>
        public async Task ShowSelectedTripDetail(bool isTripPast, ListView pastTripListView)
        {


            // Start as empty strings, so the error log below has a value even when reading the
            // selected trip throws.
            string pnr = string.Empty;
            string lastName = string.Empty;
            try
            {
                // Only the selection for the chosen tab is read; a null selection there throws,
                // and the catch below logs it.
                if (isTripPast)
                {
                    pnr = SelectedPastTrip.PNR;
                    lastName = SelectedPastTrip.LastName;
                }
                else
                {
                    pnr = SelectedFutureTrip.PNR;
                    lastName = SelectedFutureTrip.LastName;
                }
                // The PNR and last name were copied first, so clearing the list selection does not
                // affect the values used below.
                pastTripListView.SelectedItem = null;
                if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    // When online, this refreshes the stored reservation and TotalFlightDuration
                    // before the stored check and the page push below read them.
                    await GetPNRDetailInfo(pnr, lastName);
                }
                // Reads the stored copy, so whether the page opens depends on local data, not on
                // the fetch result.
                if (await IsPnrDetailUpdated(pnr))
                {
                    // Guards against double taps: no second summary page is pushed while one is on
                    // top or the view model is busy.
                    if (await PageService.GetPageServiceInstance.OnIsPageAlreadyPushedAtTheTopEvent(typeof(MyReservationTripSummaryPage)) || base.IsBusy)
                        return;


                    // Busy holds IsBusy for the duration of the push, which the check above relies
                    // on.
                    using (var scope = new Busy(this))
                    {
                        // The duration passed in is the value left by the most recent fetch in
                        // this view model.
                        var myReservationTripSummaryPage = new MyReservationTripSummaryPage(pnr, lastName, TotalFlightDuration);
                        myReservationTripSummaryPage.BarBackgroundColor = Color.White;
                        await PageService.GetPageServiceInstance.OnPushAsync(myReservationTripSummaryPage);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the PNR as context, and no message is shown to the
                // user.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, pnr);
            }
        }

        /// <summary>
        /// Fetches the full reservation from the booking service, stores it locally and keeps
        /// BookingStatus in step: a successful fetch removes any error entry for the PNR, while a
        /// not-found or no-itinerary error code records one.
        /// </summary>
        public async Task GetPNRDetailInfo(string pnr, string lastName)
        {
            // The HUD scope wraps the fetch and the logging, and is disposed when the method
            // leaves by any path, including the catch.
            using (var scope = new HUD())
            {
                try
                {
                    // The request carries the PNR, the passenger's last name and the web-profile
                    // MTO type; Priority.UserInitiated puts the call in Fusillade's user-initiated
                    // queue.
                    var objInitSeatsMTOResult = await myReservationService.PostSeatInitialization(Priority.UserInitiated, new InitializeSeatsMTORequest
                    {
                        PNR = pnr,
                        MTOType = MTOType.WebProfileMyTrip,
                        LastName = lastName

                    }, "Bearer OAUTH-TOKEN");
                    var strInitSeatsMTOResult = JsonConvert.SerializeObject(objInitSeatsMTOResult);

                    // MyReservationList here is the type, not the list property of the same name.
                    IReservarion reservarion = new MyReservationList();

                    // A null response does nothing at all: no save, no message and no
                    // BookingStatus change.
                    if (objInitSeatsMTOResult != null)
                    {
                        var objPnr = objInitSeatsMTOResult?.pnr;
                        // Without a pnr in the response, only the API message is shown, but the
                        // error code check below still runs.
                        if (objPnr != null)
                        {
                            // The save happens before the status check, so a response that has a
                            // pnr is stored even when its status is not OK.
                            await reservarion.SaveReservationAsync(objPnr);
                            var cookieSabreData = objInitSeatsMTOResult?.cookieSabreDataRequest;
                            // The session cookies returned here are kept globally for later calls
                            // on this booking.
                            SabreCookieGlobalVariables.SabreCookies = cookieSabreData?.SabreCookies;
                            SharedCode sharedCode = new SharedCode();
                            var itineraryParts = objInitSeatsMTOResult?.pnr?.itinerary;
                            // Each itinerary part overwrites the duration, so only the last part's
                            // total duration remains.
                            foreach (var itinerary in itineraryParts.itineraryParts)
                                TotalFlightDuration = sharedCode.GetHoursAndMinutes(itinerary.totalDuration, true);

                            // Only the exact upper-case texts OK and SUCCESS count as success.
                            if ((objInitSeatsMTOResult.StatusAPI == "OK" || objInitSeatsMTOResult.StatusAPI == "SUCCESS"))
                            {
                                // Removing inside foreach is only done together with break, since
                                // continuing the loop after a change to the collection would
                                // throw.
                                foreach (var item in BookingStatus)
                                {
                                    // Matching uses the reloc from the response, while the error
                                    // path below matches on the pnr argument.
                                    if (item.PNR == objInitSeatsMTOResult?.pnr?.reloc)
                                    {
                                        BookingStatus.Remove(item);
                                        break;
                                    }
                                }
                                // The three preparation steps are awaited one after another on the
                                // same response, so each finishes before the next starts.
                                manageTripOption = new ManageTripOption();
                                await manageTripOption.PrepareReservationSeatMTO(objInitSeatsMTOResult);
                                await manageTripOption.PrepareItinerarySeatMTOAsync(objInitSeatsMTOResult);
                                await manageTripOption.PrepareTotBookingPriceSeatMTOAsync(objInitSeatsMTOResult);
                            }
                            else
                            {
                                // The message is MessageAPI, a space, then the ErrorList entries
                                // joined by commas; with no entries, only MessageAPI and a
                                // trailing space remain.
                                AppUserFreindlyMessage.StatusNotOkMessage($"{objInitSeatsMTOResult?.MessageAPI} {((objInitSeatsMTOResult.ErrorList?.Count > 0) ? string.Join(",", objInitSeatsMTOResult.ErrorList) : "")}");
                            }
                        }
                        else
                        {
                            // MessageAPI may be null here, and that null is passed to the message
                            // helper unchanged.
                            AppUserFreindlyMessage.StatusNotOkMessage(objInitSeatsMTOResult?.MessageAPI);
                        }
                        // Checked even after a success status, so an error code on any response
                        // still updates BookingStatus.
                        if (objInitSeatsMTOResult.errorCode != null)
                        {
                            // Only these two codes, compared case-insensitively, record an entry;
                            // any other error code leaves BookingStatus as it was.
                            if (objInitSeatsMTOResult.errorCode.Equals("ERR.SSW.PNR.NO_ITINERARY", StringComparison.OrdinalIgnoreCase) || objInitSeatsMTOResult.errorCode.Equals("ERR.SSW.PNR.NOT_FOUND", StringComparison.OrdinalIgnoreCase))
                            {
                                // At most one entry per PNR: an existing one is replaced, so
                                // repeated failures do not add duplicates.
                                if (BookingStatus.Count == 0)
                                {
                                    // With an empty list there is nothing to replace, so the entry
                                    // is added directly.
                                    BookingStatus.Add(new MyTripBookingStatus { PNR = pnr, ErrorCode = objInitSeatsMTOResult.errorCode });
                                }
                                else
                                {
                                    foreach (var item in BookingStatus)
                                    {
                                        if (item.PNR == pnr)
                                        {
                                            BookingStatus.Remove(item);
                                            break;
                                        }
                                    }
                                    // Added after the removal loop whether or not an old entry for
                                    // this PNR was found.
                                    BookingStatus.Add(new MyTripBookingStatus { PNR = pnr, ErrorCode = objInitSeatsMTOResult.errorCode });
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Errors from the fetch, the save or the preparation steps end here, so
                    // callers continue with their list rebuild.
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, pnr);
                }
            }
        }

        /// <summary>
        /// Unlike the summary push, no busy or top-of-stack check is made before pushing, so each
        /// call pushes a new page.
        /// </summary>
        public async Task AddReservationButton_Clicked()
        {
            var ipage = new AddReservationPage();
            ipage.BarBackgroundColor = Color.White;
            await PageService.GetPageServiceInstance.OnPushAsync(ipage);
        }

        /// <summary>
        /// Pulls trips from the web profile, rebuilds both lists and sets the empty-state flags
        /// from the past list. The refresh flag is reset only on success; an exception leaves
        /// IsRefreshing set.
        /// </summary>
        public async Task MyTripPastRefreshList_Command()
        {
            try
            {
                IsRefreshing = true;
                // Fetching comes first, so trips saved from the web profile are already in the
                // store when the lists are rebuilt.
                await AutoFeatchMyTripDetail();
                await this.PrepareMyReservationList();
                // With a null list, null > 0 is false, so NoReservation becomes true and the empty
                // state is shown.
                NoReservation = MyReservationPastList?.Count > 0 ? false : true;
                // The refresh info line is shown exactly when the list has trips.
                HaveRefreshInfo = NoReservation ? false : true;
                IsRefreshing = false;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Deletion runs only after the user confirms the alert.
        /// </summary>
        public async Task MyTripPastDeleteItem_Command(MyReservationBO myReservationBO)
        {

            // The alert returns true only when the user picks Yes; No or dismissal does nothing.
            bool result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.MyTrips, Resources.AreYouSureYouWantToRemoveThisTripFromTripWallet, Resources.Yes, Resources.No);
            if (result)
            {
                // The PNR is the only key passed on, so every stored record for it is removed.
                await this.DeleteSelectedMyTripInfoAsync(myReservationBO.PNR, isTripPast: true);
            }
        }

        public async Task MyTripPastRefreshItem_Command(MyReservationBO myReservationBO)
        {
            // Offline, the user only gets the network message; neither the fetch nor the list
            // rebuild runs.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            // The last name goes with the PNR, since the detail request needs both.
            await RefreshMytripItemAsync(myReservationBO.PNR, isTripPast: true, lastName: myReservationBO.LastName);
        }


        /// <summary>
        /// Same as the past refresh but judges the empty state by the future list and has no catch,
        /// so an exception leaves IsRefreshing true.
        /// </summary>
        public async Task MyTripFutureRefreshList_Command()
        {

            IsRefreshing = true;

            // AutoFeatchMyTripDetail returns early when offline, so the rebuild below then works
            // only from stored data.
            await AutoFeatchMyTripDetail();

            await this.PrepareMyReservationList();
            // A null future list gives NoReservation true, as in the past refresh.
            NoReservation = MyReservationFutureList?.Count > 0 ? false : true;
            IsRefreshing = false;
        }
        public async Task MyTripFutureDeleteItem_Command(MyReservationBO myReservationBO)
        {

            // The same confirmation as for past trips; only the tab that NoReservation is judged
            // by differs.
            bool result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.MyTrips, Resources.AreYouSureYouWantToRemoveThisTripFromTripWallet, Resources.Yes, Resources.No);
            if (result)
            {
                await this.DeleteSelectedMyTripInfoAsync(myReservationBO.PNR, isTripPast: false);
            }
        }

        public async Task MyTripFutureRefreshItem_Command(MyReservationBO myReservationBO)
        {
            // Same offline guard as the past refresh; nothing changes on screen besides the
            // message.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            await RefreshMytripItemAsync(myReservationBO.PNR, isTripPast: false, lastName: myReservationBO.LastName);
        }

        /// <summary>
        /// Refreshes one trip, then rebuilds all lists, since the refreshed trip may move between
        /// past and future.
        /// </summary>
        public async Task RefreshMytripItemAsync(string pnr, bool isTripPast, string lastName)
        {
            // GetPNRDetailInfo catches its own errors, so the rebuild below still runs after a
            // failed fetch.
            await GetPNRDetailInfo(pnr, lastName);

            await this.PrepareMyReservationList();

            if (isTripPast)
            {
                // Count is safe without a null check, since PrepareMyReservationList assigns both
                // lists at the start of its try.
                NoReservation = MyReservationPastList.Count > 0 ? false : true;
            }
            else
            {
                NoReservation = MyReservationFutureList.Count > 0 ? false : true;
            }

            // Shows the refresh info line only when the chosen tab still has trips.
            HaveRefreshInfo = NoReservation ? false : true;
        }

        /// <summary>
        /// Removes the reservation, its itinerary and its booking price for the PNR before
        /// rebuilding the lists, so no view reads a half-deleted trip afterwards.
        /// </summary>
        public async Task DeleteSelectedMyTripInfoAsync(string pnr, bool isTripPast)
        {
            // New store objects are made here instead of using the myReservation field.
            var mrList = new MyReservation();
            var itinerary = new Shared.MyReservationItinerary();
            var bookigPrice = new Shared.MyReservationTotalBookingPrice();
            // The three deletes run in this order, each awaited; an exception in any of them
            // reaches the command, and the rebuild and toast are then skipped.
            await mrList.DeleteMyReservationAsync(pnr);
            await itinerary.DeleteItineraryAsync(pnr);
            await bookigPrice.DeleteBookingPriceAsync(pnr);
            // The rebuild reads the store again, so the removed trip disappears from both lists.
            await this.PrepareMyReservationList();

            if (isTripPast)
            {
                NoReservation = MyReservationPastList.Count > 0 ? false : true;
            }
            else
            {
                NoReservation = MyReservationFutureList.Count > 0 ? false : true;
            }

            HaveRefreshInfo = NoReservation ? false : true;

            // The toast is shown only after all deletes and the rebuild have finished.
            Resources.TripInformationRemovedFromTripWallet.ToToast(ToastNotificationType.Info);
        }

        /// <summary>
        /// Rebuilds the past and future lists from the store. For each trip it sets airport names,
        /// a refresh age, past status, a ticketing status and display dates, then adds the item to
        /// one list.
        /// </summary>
        public async Task PrepareMyReservationList()
        {
            try
            {
                // New collections are assigned on every call, so bound views get a fresh list and
                // stale items from a previous run never remain.
                MyReservationList = new ObservableCollection<MyReservationBO>();
                MyReservationPastList = new ObservableCollection<MyReservationBO>();
                MyReservationFutureList = new ObservableCollection<MyReservationBO>();
                // Read from local storage; with a null or empty result both lists stay empty.
                var myReservations = await myReservation.GetMyReservationsAsync();
                if (myReservations?.Count > 0)
                {
                    // A single reservation needs no sorting.
                    if (myReservations.Count > 1)
                    {
                        // Sorting by departure date here fixes the order of both the past and
                        // future lists, since items are appended in this order below.
                        myReservations = myReservations.OrderBy(o => o.DepartureDate).ToList();
                    }

                    // Fetched once per rebuild and reused for every reservation.
                    var airportList = await _iAirportService.GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    // Both names are overwritten for each reservation in either branch below, so
                    // no value carries over from the previous trip.
                    var departureAirportName = string.Empty;
                    var arrivalAirportName = string.Empty;

                    foreach (var reservation in myReservations)
                    {
                        // Null entries from the store are skipped.
                        if (reservation != null)
                        {
                            if (airportList?.AirportList?.Count > 0)
                            {
                                // Airport codes are compared upper-cased on both sides; with no
                                // match the short name becomes null rather than falling back to
                                // the code.
                                departureAirportName = airportList.AirportList.Where(a => a.AirportCode?.ToUpper() == reservation.DepartureAirport?.ToUpper()).FirstOrDefault()?.AirportShortName;
                                arrivalAirportName = airportList.AirportList.Where(a => a.AirportCode?.ToUpper() == reservation.ArrivalAirport?.ToUpper()).FirstOrDefault()?.AirportShortName;
                            }
                            else
                            {
                                // Without an airport list the upper-cased codes stand in for the
                                // names.
                                departureAirportName = reservation.DepartureAirport?.ToUpper();
                                arrivalAirportName = reservation.ArrivalAirport?.ToUpper();
                            }

                            // Age of the stored copy in whole minutes, cast down from a fractional
                            // total. Example: stored 90.7 minutes ago gives 90, shown as about 1h
                            // 30m.
                            int minutesDiff = (int)(DateTime.Now - reservation.StoredDateTime).TotalMinutes;
                            this.ReservationRefreshInfo = new SharedCode().GetHoursAndMinutes(minutesDiff, true);
                            // A difference under one minute formats as zero hours and zero
                            // minutes, which is shown as a "just now" text instead.
                            if (this.ReservationRefreshInfo.Contains("0h 0m"))
                            {
                                this.ReservationRefreshInfo = Resources.RefreshedJustNow;
                            }
                            else
                            {
                                // The resource text carries a "{0}" placeholder that is filled by
                                // plain string replacement, not string.Format.
                                this.ReservationRefreshInfo = Resources.LastRefrheshdNTimeAgo.Replace("{0}", this.ReservationRefreshInfo);
                            }


                            // Only trips not yet marked past are checked, so a trip already stored
                            // as past never returns to the future list here.
                            if (!reservation.IsPastReservation)
                            {
                                // Starts at DateTime.MinValue so a failed parse can be told apart
                                // by its year.
                                var lastReturnOrDepartDate = DateTime.MinValue;
                                try
                                {
                                    // With no last departure date, the stored past flag is kept as
                                    // it is.
                                    if (!string.IsNullOrEmpty(reservation.LastDepartureDateUTC))
                                    {
                                        // A failed parse leaves DateTime.MinValue; the year test
                                        // below keeps such a value from marking the trip as past.
                                        if (DateTime.TryParse(reservation.LastDepartureDateUTC, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var tmp)) lastReturnOrDepartDate = tmp;
                                        // The day after the last departure is the cut-off, so a
                                        // trip stays upcoming through its whole final travel day.
                                        // Example: last departure 2024-03-10T08:00Z moves to past
                                        // only after 2024-03-11T08:00Z.
                                        lastReturnOrDepartDate = lastReturnOrDepartDate.AddDays(1);
                                        // Example: a failed parse leaves MinValue plus one day,
                                        // which is still year 1, so the trip stays upcoming.
                                        if (lastReturnOrDepartDate < DateTime.UtcNow && lastReturnOrDepartDate.Year != DateTime.MinValue.Year)
                                        {
                                            // The flag changes only on the in-memory copy; only
                                            // the cancelled-booking save below writes it back to
                                            // the store.
                                            reservation.IsPastReservation = true;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A date failure is logged per reservation, and the loop goes
                                    // on with the next trip.
                                    Utility.ErrorLog(ex, this.GetType().FullName + reservation.LastDepartureDateUTC);
                                }
                            }

                            // A booking status entry with an error code marks the trip as
                            // cancelled and rewrites the stored copy with IsBookingCancelled set
                            // and IsTicketed cleared, so the cancelled state survives later loads.
                            if (this.BookingStatus.Count > 0)
                            {
                                // The first entry with the same PNR is used; null entries are
                                // passed over by the null-conditional access.
                                var myTripBookingStatus = this.BookingStatus.Where(p => p?.PNR == reservation?.PNR).FirstOrDefault();
                                if (myTripBookingStatus != null)
                                {
                                    if (myTripBookingStatus?.ErrorCode != null)
                                    {
                                        this.ReservationTicketingStatus = Resources.CancelledBooking;
                                        // A new record is built field by field from the stored one
                                        // and saved, so the store reflects the cancelled state.
                                        MyReservation myReservation = new MyReservation();
                                        myReservation.IsPastReservation = reservation.IsPastReservation;
                                        myReservation.IsTicketed = false;
                                        myReservation.IsBookingCancelled = true;
                                        // Stored with local time, the same clock the age above
                                        // is measured against.
                                        myReservation.StoredDateTime = DateTime.Now;
                                        myReservation.PNR = reservation.PNR;
                                        myReservation.Status = reservation.Status;
                                        myReservation.DepartureAirport = reservation.DepartureAirport;
                                        myReservation.ArrivalAirport = reservation.ArrivalAirport;
                                        myReservation.FirstName = reservation.FirstName;
                                        myReservation.MiddleName = reservation.MiddleName;
                                        myReservation.LastName = reservation.LastName;
                                        myReservation.DepartureDate = reservation.DepartureDate;
                                        myReservation.ReturnDate = reservation.ReturnDate;
                                        // Times are copied into new DateTimeHrMinute objects only
                                        // when present; otherwise they stay unset on the new
                                        // record.
                                        if (reservation.DepartureTime != null)
                                            myReservation.DepartureTime = new DateTimeHrMinute { Hour = reservation.DepartureTime.Hour, Minute = reservation.DepartureTime.Minute, Date = reservation.DepartureTime.Date };
                                        if (reservation.ReturnTime != null)
                                            myReservation.ReturnTime = new DateTimeHrMinute { Hour = reservation.ReturnTime.Hour, Minute = reservation.ReturnTime.Minute, Date = reservation.ReturnTime.Date };
                                        myReservation.BookingId = reservation.BookingId;
                                        myReservation.CreditOrDebitPaymentOption = reservation.CreditOrDebitPaymentOption;
                                        myReservation.GeneralPaymentOption = reservation.GeneralPaymentOption;
                                        myReservation.IsPnrDetailUpdated = reservation.IsPnrDetailUpdated;
                                        myReservation.LastDepartureDateUTC = reservation.LastDepartureDateUTC;
                                        myReservation.MyReservationSegmentList = reservation.MyReservationSegmentList;
                                        myReservation.PassengerItineraryDocs = reservation.PassengerItineraryDocs;
                                        myReservation.PromoCode = reservation.PromoCode;
                                        myReservation.TimeToTicket = reservation.TimeToTicket;
                                        myReservation.TripType = reservation.TripType;
                                        myReservation.AwardBooking = reservation.AwardBooking;
                                        // IsTicketed is false at this point, so the record is
                                        // saved as not ticketed.
                                        await myReservation.SaveMyReservationAsync(myReservation, myReservation.IsTicketed);
                                    }
                                    else if (reservation.IsBookingCancelled)
                                        this.ReservationTicketingStatus = Resources.CancelledBooking;
                                    else
                                        this.ReservationTicketingStatus = reservation.IsTicketed ? Resources.Ticketed : Resources.NotTicketed;
                                }
                                else if (reservation.IsBookingCancelled)
                                    this.ReservationTicketingStatus = Resources.CancelledBooking;
                                else
                                    this.ReservationTicketingStatus = reservation.IsTicketed ? Resources.Ticketed : Resources.NotTicketed;
                            }
                            else if (reservation.IsBookingCancelled)
                                this.ReservationTicketingStatus = Resources.CancelledBooking;
                            else
                                this.ReservationTicketingStatus = reservation.IsTicketed ? Resources.Ticketed : Resources.NotTicketed;

                            // FullName reads LAST/FIRST MIDDLE in upper case, and a null middle
                            // name leaves a trailing space. ReturnDate is empty for one-way trips.
                            // One-way trips get a single arrow, round trips the exchange icon, and
                            // other trip types both icons on two lines. Enum.Parse is
                            // case-sensitive and throws on a status that is not a member name; the
                            // outer catch then ends the rebuild with only the earlier trips
                            // listed. An empty status maps to BookingStatusCode.They.
                            var myReservationBO = new MyReservationBO
                            {
                                FullName = $"{reservation.LastName?.ToUpper()}/{($"{reservation.FirstName?.ToUpper()} {reservation.MiddleName?.ToUpper()}")}",
                                LastName = reservation.LastName?.ToUpper(),
                                Origin = reservation.DepartureAirport,
                                Destination = reservation.ArrivalAirport,
                                DepartureAirport = departureAirportName,
                                ArrivalAiport = arrivalAirportName,
                                DepartureDate = reservation.DepartureDate.ToString("ddd, dd MMM yyyy", Resources.Culture),
                                PNR = reservation.PNR,
                                ReturnDate = reservation.TripType != TripType.OneWay ? reservation.ReturnDate.ToString("ddd, dd MMM yyyy", Resources.Culture) : "",
                                LastRefreshedDate = this.ReservationRefreshInfo,
                                IsPastReservation = reservation.IsPastReservation,
                                ReservationTicketingStatus = this.ReservationTicketingStatus,
                                FAArrow = reservation.TripType == TripType.OneWay ? FontAwesome.FALongArrowRight : reservation.TripType == TripType.RoundTrip ? FontAwesome.FAExchange : FontAwesome.FAExchange + "\n" + FontAwesome.FALongArrowRight,
                                BookingStatusCode = !string.IsNullOrEmpty(reservation.Status) ? (BookingStatusCode)Enum.Parse(typeof(BookingStatusCode), reservation.Status) : BookingStatusCode.They
                            };

                            // This replaces the Gregorian date texts set above with
                            // calendar-formatted ones when the setting is on.
                            if (Shared.Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                // Without a departure time, the Gregorian departure text from
                                // above is kept.
                                if (reservation.DepartureTime != null)
                                {
                                    var dtDateTime = DateTime.MinValue;
                                    var didParse = System.DateTime.TryParse(reservation.DepartureTime.Date, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtDateTime);
                                    // The parsed value is treated as UTC before formatting in the
                                    // local calendar; a failed parse formats DateTime.MinValue.
                                    dtDateTime = DateTime.SpecifyKind(dtDateTime, DateTimeKind.Utc);
                                    // The stored hour and minute are passed separately, and only
                                    // the formatted date part is used for the list.
                                    var result = etCalenar.FormatDateTime(dtDateTime, reservation.DepartureTime.Hour, reservation.DepartureTime.Minute, EthiopianCalendarFormat.Short);
                                    myReservationBO.DepartureDate = result.Date;
                                }
                                // One-way trips keep their empty return date.
                                if (reservation.TripType != TripType.OneWay)
                                {
                                    if (reservation.ReturnTime != null)
                                    {
                                        var dtDateTime = DateTime.MinValue;
                                        var didParse = System.DateTime.TryParse(reservation.ReturnTime.Date, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtDateTime);
                                        dtDateTime = DateTime.SpecifyKind(dtDateTime, DateTimeKind.Utc);
                                        var result = etCalenar.FormatDateTime(dtDateTime, reservation.ReturnTime.Hour, reservation.ReturnTime.Minute, EthiopianCalendarFormat.Short);
                                        myReservationBO.ReturnDate = result.Date;
                                    }
                                }
                            }
                            // For Arabic the icon is turned half a circle so the arrow follows
                            // right-to-left reading.
                            if (Shared.Settings.Current?.Language == Enum.GetName(typeof(Language), Shared.Language.ar))
                            {
                                // Set only for Arabic; other languages keep the default rotation
                                // of the item.
                                myReservationBO.IconRotation = -180;
                            }

                            // Uses the past flag as it stands after the date check above, so a
                            // trip that has just expired lands in the past list.
                            if (myReservationBO.IsPastReservation)
                                MyReservationPastList.Add(myReservationBO);
                            else
                                MyReservationFutureList.Add(myReservationBO);

                        }
                    }
                }
                if (MyReservationFutureList.Count > 1)
                {
                    // Reassigning the same instance goes through the setter, which raises property
                    // change only if SetPropertyChanged does not skip equal values.
                    MyReservationFutureList = MyReservationFutureList;
                }
                if (MyReservationPastList.Count > 1)
                {
                    // Same reassignment for the past list.
                    MyReservationPastList = MyReservationPastList;
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged; the lists keep whatever was added before the failure.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Returns true only when a stored reservation with this PNR exists and its detail flag is
        /// set; a missing list or PNR gives false.
        /// </summary>
        public async Task<bool> IsPnrDetailUpdated(string pnr)
        {
            // Reads the store on each call instead of using the view model's lists.
            List<MyReservation> myReservationList = await myReservation.GetMyReservationsAsync();
            if (myReservationList != null)
            {
                // PNR matching is exact and case-sensitive, and the first match is used.
                var itemInfo = myReservationList.Where(p => p.PNR == pnr).FirstOrDefault();
                if (itemInfo != null)
                {
                    if (itemInfo.IsPnrDetailUpdated == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Signs in again with stored credentials and saves every trip of the web profile. This
        /// only happens for a non-traveller login with a flyer ID and a stored password; otherwise
        /// nothing is fetched and no message is shown.
        /// </summary>
        public async Task AutoFeatchMyTripDetail()
        {
            // Offline, the message is shown and nothing is saved; the callers then rebuild from
            // what is already stored.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            // Starts as an empty response, so the error log below always receives an object.
            MyTripsWebProfileResponse result = new MyTripsWebProfileResponse();
            try
            {
                var credentialsService = new CredentialsService();
                bool isLoginSuccessfull = false;
                // Both a flyer ID and a login type must be set; otherwise the method ends
                // silently.
                if (!string.IsNullOrEmpty(Settings.Current.FlyerID) && !string.IsNullOrEmpty(Shared.Settings.Current.LoginType))
                {
                    // The login type is compared case-insensitively with the enum member's name.
                    if (!Shared.Settings.Current.LoginType.Equals(Enum.GetName(typeof(LoginType), LoginType.TravellerLogin), StringComparison.OrdinalIgnoreCase))
                    {
                        // The password must contain at least one non-whitespace character before a
                        // login is tried.
                        if (!string.IsNullOrEmpty(credentialsService.Password) && !string.IsNullOrWhiteSpace(credentialsService.Password))
                        {
                            var account = new Account();
                            // The stored login type picks the account kind; anything other than
                            // CyvoLor is treated as AldeeraAccount.
                            isLoginSuccessfull = await account.WebLoginAsync(Shared.Settings.Current.LoginType.Equals(Enum.GetName(typeof(LoginType), LoginType.CyvoLor), StringComparison.OrdinalIgnoreCase) ? LoginType.CyvoLor : LoginType.AldeeraAccount, "Trying to login...", cookieSabreDataRequest: null);                     
                        }
                        // A missing password leaves the login flag false, so the user sees the
                        // session-expired message.
                        if (isLoginSuccessfull)
                        {
                            // The request carries the global web-profile cookies, not the
                            // SabreCookies that GetPNRDetailInfo stores.
                            result = await myReservationService.GetMyTripDetail(Priority.UserInitiated, new MyTripsWebProfileRequest { cookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.WebProfileCookies } }, "Bearer OAUTH-TOKEN");
                            // A response without trips saves nothing and shows no message.
                            if (result?.trips != null)
                            {
                                foreach (var trip in result.trips)
                                {
                                    var myReservation = new MyReservation();
                                    myReservation.IsPastReservation = trip.IsPastReservation;
                                    myReservation.IsTicketed = trip.IsTicketed;
                                    // Local time, the same clock PrepareMyReservationList measures
                                    // the age against, so freshly saved trips show as refreshed
                                    // just now.
                                    myReservation.StoredDateTime = DateTime.Now;
                                    myReservation.PNR = trip.pnr;
                                    myReservation.Status = trip.state;
                                    myReservation.DepartureAirport = trip.origin;
                                    myReservation.ArrivalAirport = trip.destination;
                                    // Trips from the profile take the signed-in user's names, not
                                    // names from the trip.
                                    myReservation.FirstName = Settings.Current.FirstName;
                                    myReservation.MiddleName = Settings.Current.MiddleName;
                                    myReservation.LastName = Settings.Current.LastName;
                                    var dtDateTime = DateTime.MinValue;
                                    if (trip?.departureDate != null)
                                    {
                                        // Splits the ISO-style text on T to reach the time part.
                                        var splitPnrDepartureDate = trip.departureDate.Split(new char[] { 'T' });
                                        if (splitPnrDepartureDate != null && splitPnrDepartureDate.Count() > 1)
                                        {
                                            // The hour and minute are read at fixed places after
                                            // 'T', assuming an "HH:mm" start. Example:
                                            // "2024-05-01T09:45:00" gives hour 9, minute 45; a
                                            // shorter time part throws and stops the remaining
                                            // trips.
                                            myReservation.DepartureTime = new DateTimeHrMinute { Hour = Convert.ToInt32(splitPnrDepartureDate[1].Substring(0, 2)), Minute = Convert.ToInt32(splitPnrDepartureDate[1].Substring(3, 2)), Date = trip.departureDate };
                                        }
                                    }
                                    // A null or unparsable date stores DateTime.MinValue as the
                                    // departure date.
                                    DateTime.TryParse(trip?.departureDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtDateTime);
                                    // SpecifyKind only labels the parsed value as UTC; the clock
                                    // value itself is not converted.
                                    dtDateTime = DateTime.SpecifyKind(dtDateTime, DateTimeKind.Utc);
                                    myReservation.DepartureDate = dtDateTime;
                                    // Each trip is saved as soon as it is built, so trips saved
                                    // before a failure stay stored.
                                    await myReservation.SaveMyReservationAsync(myReservation, myReservation.IsTicketed);
                                }
                            }
                        }
                        else
                        {
                            // Shown when the login fails, or when no usable password is stored.
                            Resources.YourSessionHasExpiredPleaseLoginToViewYourTrip.ToToast(ToastNotificationType.Info);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The response is logged along with the error, to give context for the failed
                // trip.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, result);
            }
        }
    }
}
