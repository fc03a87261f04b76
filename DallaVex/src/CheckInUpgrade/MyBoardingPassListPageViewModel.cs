/*
 * Lists the boarding passes saved on the device, one row per booking and passenger, and fetches
 * fresh passes for a looked-up booking. PrepareMyBoardingPassList reads local storage and replaces
 * the bound collection. GetBoardingPass collects every checked-in passenger-flight id from the
 * lookup and sends one request. It checks the status and stores the reply in the check-in globals,
 * and then opens BoardingPassPage on the passenger whose row was tapped. Every failure in either
 * method is logged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// The boarding passes saved on the device, one row per passenger and booking; a row looked
    /// up again online has its passes fetched anew (CK BoardingPass/Get) and shown.
    /// </summary>
    public class MyBoardingPassListPageViewModel : BaseViewModel
    {
        ObservableCollection<MyBoaringPassVO> myBoardingPassList;
        bool noReservation;

        public ObservableCollection<MyBoaringPassVO> MyBoardingPassList
        {
            get => myBoardingPassList;
            set => SetPropertyChanged(ref myBoardingPassList, value);
        }

        public bool NoReservation
        {
            get => noReservation;
            set => SetPropertyChanged(ref noReservation, value);
        }

        public MyBoardingPassListPageViewModel()
        {
            MyBoardingPassList = new ObservableCollection<MyBoaringPassVO>();
        }

        /// <summary>
        /// Rebuilds the list from the saved passes: each passenger of each booking appears once,
        /// with the route of the first flight saved for them.
        /// </summary>
        public async Task PrepareMyBoardingPassList()
        {
            // The list is built apart from the bound collection and assigned once, after the
            // catch. If an error occurs mid-way, the rows built before it are still shown.
            var list = new ObservableCollection<MyBoaringPassVO>();
            try
            {
                List<BoardingPass> saved = await new BoardingPass().GetBoardingPassesAsync();
                // Null entries are dropped. The anonymous-type key compares PNR and PassengerId by
                // value, so each pair becomes exactly one row.
                foreach (var group in saved.Where(b => b != null).GroupBy(b => new { b.PNR, b.PassengerId }))
                {
                    // The route runs from the first saved leg to the last in stored order. Saved
                    // legs A→B then B→C give a row of A→C, with departure details from the first
                    // leg and arrival details from the last.
                    var first = group.First();
                    var last = group.Last();
                    list.Add(new MyBoaringPassVO
                    {
                        PNR = first.PNR,
                        FullName = first.FullName,
                        LastName = first.LastName,
                        Origin = first.Origin,
                        Destination = last.Destination,
                        DepartureAirport = first.DepartureAirport,
                        ArrivalAiport = last.ArrivalAirport,
                        DepartureDate = first.BoardingDate,
                        DepartureTime = first.DepartureTime,
                        ArrivalTime = last.ArrivaleTime
                    });
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
            MyBoardingPassList = list;
        }

        /// <summary>
        /// Asks for the boarding passes of every checked-in flight of the booking looked up, then
        /// shows them; a booking with nothing checked in shows that no pass is available.
        /// </summary>
        public async void GetBoardingPass(PNRlookupResponse pnrLookUp)
        {
            // The method is async void, so callers cannot await it. Every exception is therefore
            // caught and logged inside.
            try
            {
                var checkInService = new CheckInService(new ApiCheckInService());
                var ids = new List<string>();
                // Each level of the lookup may be null and is skipped when it is. The ids of all
                // checked-in flights, across all passengers and segments, go into a single
                // request.
                if (pnrLookUp?.reservation?.Passengers?.Passenger != null)
                {
                    foreach (var passenger in pnrLookUp.reservation.Passengers.Passenger)
                    {
                        if (passenger?.PassengerSegments?.PassengerSegment == null)
                            continue;
                        foreach (var segment in passenger.PassengerSegments.PassengerSegment)
                        {
                            if (segment?.PassengerFlight == null)
                                continue;
                            foreach (var passengerFlight in segment.PassengerFlight)
                            {
                                if (passengerFlight.CheckedIn)
                                {
                                    ids.Add(passengerFlight.Id);
                                }
                            }
                        }
                    }
                }
                // When nothing is checked in, an info toast is shown and no request is sent.
                if (ids.Count == 0)
                {
                    Resources.BoardingPassNotAvaiable.ToToast(ToastNotificationType.Info);
                    return;
                }

                // The request carries the cookies from the lookup response and asks for the passes
                // as images.
                var boardingPassRequest = new BoardingPassRequest()
                {
                    checkInSabreDataRequest = new CookieSabreDataRequest()
                    {
                        SabreCookies = pnrLookUp?.checkInSabreDataRequest?.SabreCookies
                    },
                    passengerFlightIds = ids,
                    outputFormat = "IMAGE",
                    returnSession = true
                };
                BoardingPassResponse boardingPassResult;
                using (new HUD())
                {
                    boardingPassResult = await checkInService.GetBoardingPass(Fusillade.Priority.UserInitiated, boardingPassRequest, "Bearer OAUTH-TOKEN");
                }
                // A null status means no usable reply was received, and that case gets the generic
                // null-value message.
                if (boardingPassResult?.StatusAPI == null)
                {
                    AppUserFreindlyMessage.NullValueMessage();
                    return;
                }
                // The status string is compared with the name of the enum member. The joined error
                // list is preferred, then the server message, then a generic message.
                if (boardingPassResult.StatusAPI != Enum.GetName(typeof(OperationStatus), OperationStatus.OK))
                {
                    if (boardingPassResult.ErrorList != null && boardingPassResult.ErrorList.Count > 0)
                        AppUserFreindlyMessage.StatusNotOkMessage(string.Join(",", boardingPassResult.ErrorList));
                    else if (boardingPassResult.MessageAPI != null)
                        boardingPassResult.MessageAPI.ToToast(ToastNotificationType.Info);
                    else
                        AppUserFreindlyMessage.StatusNotOkMessage(null);
                    return;
                }
                // The reply is stored globally before the page is created.
                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.BoardingPassResponse = boardingPassResult;
                // The pass opens on the passenger of the row tapped (the page keeps that pass's name, Last/First).
                var tapped = BoardingPassGlobalVariables.GetGlobalVariablesInstance?.SelectedPersonList?.FirstOrDefault()?.FullName;
                // Each passenger's name is built as "Last/First", for example "DOE/JANE", and
                // compared with the first selected person's FullName. With no match the page
                // receives a null id.
                var boardingPassPage = new BoardingPassPage(true, pnrLookUp.reservation.Passengers.Passenger.FirstOrDefault(p => p?.PersonName?.Last + "/" + p?.PersonName?.First == tapped)?.Id) { BarBackgroundColor = Color.White };
                // On iOS the page is pushed onto the navigation stack. On every other platform it
                // is shown modally.
                if (Device.RuntimePlatform == "iOS")
                {
                    await PageService.GetPageServiceInstance.OnPushAsync(boardingPassPage);
                }
                else
                {
                    await PageService.GetPageServiceInstance.OnPushModalAsync(boardingPassPage);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }
}
