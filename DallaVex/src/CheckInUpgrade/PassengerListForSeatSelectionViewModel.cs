/*
 * Turns a check-in seat map reply into per-flight groups of passengers and reserves the seats
 * chosen. PreparePassengerList reads SeatMapList and the shared check-in info. It builds
 * SeatFlightInfoList for display and OtherPassengerSeatList of seats already held.
 * Continue_Clicked gathers the rows marked selected and sends one reservation request. It records
 * priced seats for later payment and then pushes the passenger list. SeatMapList and the global
 * check-in info must be set before PreparePassengerList runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Seat selection at check-in: one group per flight of the seat map reply, one row per
    /// passenger being checked in. Seats chosen on the seat map are reserved together (CK
    /// Seat/Select) and check-in goes on to the passengers' documents; with no seat chosen the
    /// button skips.
    /// </summary>
    public class PassengerListForSeatSelectionViewModel : BaseViewModel
    {
        bool isAtLeastOneSeatSelected;
        string buttonText;

        /// <summary>
        /// This must be assigned before PreparePassengerList runs. While it is null the groups stay
        /// empty.
        /// </summary>
        public CheckInSeatMapResponse SeatMapList { get; set; }

        public ObservableCollection<SeatFlightInfo> SeatFlightInfoList { get; set; } = new ObservableCollection<SeatFlightInfo>();

        /// <summary>
        /// The seat each passenger holds on each flight, so the seat map shows the others' seats
        /// as taken.
        /// </summary>
        public List<OtherPassengerSeat> OtherPassengerSeatList { get; set; } = new List<OtherPassengerSeat>();

        public bool IsAtLeastOneSeatSelected
        {
            get => isAtLeastOneSeatSelected;
            set => SetPropertyChanged(ref isAtLeastOneSeatSelected, value);
        }

        public string ButtonText
        {
            get => buttonText;
            set => SetPropertyChanged(ref buttonText, value);
        }

        public ICommand ContinueCommand { get; private set; }
        public ICommand CloseCommand { get; private set; }

        public PassengerListForSeatSelectionViewModel()
        {
            // The button starts as Skip. With nothing selected, Continue only moves on to the
            // passenger list.
            ButtonText = Resources.Skip;
            ContinueCommand = new Command(async () => await Continue_Clicked());
            CloseCommand = new Command(async () => await PageService.GetPageServiceInstance.OnPopAsync());
        }

        /// <summary>
        /// Builds the groups from the seat map reply: each seat map is a flight, each passenger it
        /// refers to who is being checked in (infants have no seat) a row, with the seat already
        /// held if any.
        /// </summary>
        public void PreparePassengerList()
        {
            try
            {
                // Both lists are cleared first, so running the method again rebuilds them rather
                // than adding duplicates.
                SeatFlightInfoList.Clear();
                OtherPassengerSeatList.Clear();
                var checkInInfo = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo;
                if (SeatMapList?.seatMap == null || checkInInfo == null)
                    return;
                foreach (var seatMap in SeatMapList.seatMap)
                {
                    var segment = seatMap?.segment;
                    if (segment == null)
                        continue;
                    var flight = new SeatFlightInfo
                    {
                        AirportName = string.Format("{0} - {1}", segment.DepartureAirport, segment.ArrivalAirport),
                        FlightNumber = string.Format("{0}{1}", segment.Airline, segment.FlightNumber)
                    };
                    // The index counts every entry, skipped ones included, so PassengerIndex is
                    // the 1-based position in the full list. For adult, infant, adult the two rows
                    // get "1" and "3".
                    int index = 0;
                    foreach (var pax in checkInInfo.PassengerInformationList)
                    {
                        index++;
                        if (pax == null || !pax.IsPassengerSelectedForCheckin || string.Equals(pax.PassengerType, "Infant", StringComparison.OrdinalIgnoreCase))
                            continue;
                        // A null or empty passengerRefs means the map applies to everyone.
                        // Otherwise only the passengers listed appear under this flight.
                        if (seatMap.passengerRefs != null && seatMap.passengerRefs.Count > 0 && !seatMap.passengerRefs.Contains(pax.passengerID))
                            continue;
                        // Names come from PassengerInfoList by id. When no entry matches, both
                        // names are null and PassengerName becomes "/".
                        var info = checkInInfo.PassengerInfoList?.FirstOrDefault(p => p.PassengerID == pax.passengerID);
                        var seat = PassengerFlightOf(pax, segment.Id)?.Seat?.Value;
                        flight.Add(new SeatMapPartialPassengerInfo
                        {
                            PassengerIndex = index.ToString(),
                            PassengerId = pax.passengerID,
                            PassengerType = pax.PassengerType,
                            FirstName = info?.FirstName,
                            LastName = info?.LastName,
                            PassengerName = string.Format("{0}/{1}", info?.LastName, info?.FirstName),
                            SegmentId = segment.Id,
                            Origin = segment.DepartureAirport,
                            Destination = segment.ArrivalAirport,
                            DepartureTime = segment.DepartureDate,
                            FlightNumber = segment.FlightNumber,
                            AirlineCode = segment.Airline,
                            Aircraft = segment.Equipment,
                            SeatNumber = seat,
                            IsPassengerSeatSelected = false,
                            IsSeatNotSelected = true
                        });
                        // Only passengers who already hold a seat on this segment are recorded.
                        if (!string.IsNullOrEmpty(seat))
                        {
                            OtherPassengerSeatList.Add(new OtherPassengerSeat
                            {
                                PassengerId = pax.passengerID,
                                SeatNumber = seat,
                                Origin = segment.DepartureAirport,
                                Destination = segment.ArrivalAirport,
                                DepartureTime = segment.DepartureDate
                            });
                        }
                    }
                    // A flight with no eligible passengers is left out of the groups.
                    if (flight.Count > 0)
                        SeatFlightInfoList.Add(flight);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// Returns the first passenger flight of the segment whose SegmentRef matches. A null at
        /// any step, or no matching segment, yields null.
        /// </summary>
        static PassengerFlight PassengerFlightOf(PassengerInformation pax, string segmentId)
        {
            return pax?.passengerSegments?.FirstOrDefault(s => s?.SegmentRef == segmentId)?.PassengerFlight?.FirstOrDefault();
        }

        /// <summary>
        /// Reserves the seats chosen on this page in one request; on success, or with nothing
        /// chosen, check-in goes on to the passengers' documents.
        /// </summary>
        async Task Continue_Clicked()
        {
            // The method returns at once while the view model is already busy, so a repeated tap
            // does not start a second reservation.
            if (IsBusy) return;
            using (new Busy(this))
            {
                try
                {
                    var checkInInfo = CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo;
                    var requests = new List<SeatSelectSingleRequest>();
                    foreach (var flight in SeatFlightInfoList)
                    {
                        // Only rows marked as selected become requests, so rows showing a seat
                        // that was already held are not sent again.
                        foreach (var passenger in flight.Where(p => p.IsPassengerSeatSelected))
                        {
                            var pax = checkInInfo?.PassengerInformationList?.FirstOrDefault(p => p?.passengerID == passenger.PassengerId);
                            var passengerFlight = PassengerFlightOf(pax, passenger.SegmentId);
                            // BasePrice is read only for priced seats. Free seats send amount 0
                            // and a null currency.
                            requests.Add(new SeatSelectSingleRequest
                            {
                                seatNumber = passenger.SeatNumber,
                                passengerFlightId = passengerFlight?.Id,
                                HasPrice = passenger.HasPrice,
                                Price = passenger.Price,
                                amount = passenger.HasPrice ? passenger.BasePrice.amount : 0,
                                currency = passenger.HasPrice ? passenger.BasePrice.currency : null
                            });
                        }
                    }

                    // With nothing selected, no request is sent and check-in goes straight to the
                    // passenger list.
                    if (requests.Count > 0)
                    {
                        using (new HUD())
                        {
                            ISeatMapService seatMapService = new SeatMapService(new ApiSeatMapService(Keys.MicroServiceUrl));
                            var response = await seatMapService.ReserveSeatAsync(Fusillade.Priority.UserInitiated, new SelectSeatRequestBlk
                            {
                                checkInSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.CheckInConversationCookies },
                                returnSession = true,
                                selectSeatRequests = requests
                            }, "Bearer OAUTH-TOKEN");
                            // The service returns an empty response when it is offline or a call
                            // fails, so the status is null. Any failure returns here and the page
                            // stays open.
                            if (response?.StatusAPI == null)
                            {
                                AppUserFreindlyMessage.NullValueMessage();
                                return;
                            }
                            if (response.StatusAPI != Enum.GetName(typeof(OperationStatus), OperationStatus.Ok))
                            {
                                if (response.ErrorList != null && response.ErrorList.Count > 0)
                                    AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",", response.ErrorList));
                                else if (response.MessageAPI != null)
                                    response.MessageAPI.ToToast(ToastNotificationType.Error);
                                else
                                    AppUserFreindlyMessage.StatusNotOkMessage(null);
                                return;
                            }
                        }
                        // The priced seats reserved are paid with the extras: the check-in payment page adds them up.
                        if (checkInInfo != null)
                        {
                            // This replaces any earlier list and keeps only the priced seats.
                            // IsPaymentPending is only ever set to true here and never cleared.
                            checkInInfo.SelectSeatRequests = requests.Where(r => r.HasPrice).ToList();
                            if (checkInInfo.SelectSeatRequests.Count > 0)
                                checkInInfo.IsPaymentPending = true;
                        }
                    }

                    var passengerListPage = new PassengerListPage(false) { BarBackgroundColor = Color.White };
                    await PageService.GetPageServiceInstance.OnPushAsync(passengerListPage);
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName);
                }
            }
        }
    }
}
