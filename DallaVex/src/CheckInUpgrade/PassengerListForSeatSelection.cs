/*
 * Shows a list of passengers and flight legs for seat selection and opens a seat map when a row is
 * tapped. The tapped row is stored in a field and used to find the matching leg's seat map and the
 * seats already taken by other passengers on that leg. The seat map page calls back with the
 * chosen seat. The callback marks the matching passenger rows as seated, records the seat in the
 * view model's seat list, enables the continue text and pops the page. The view model's
 * SeatMapList must be assigned before Initialize builds the passenger list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    public partial class PassengerListForSeatSelection : PassengerListForSeatSelectionXaml
    {
        /// <summary>
        /// The row most recently tapped. The seat map lookup, GetOccupidSeatsByOtherPassenger and
        /// the seat callback all read it, so it must be set before any of them runs.
        /// </summary>
        SeatMapPartialPassengerInfo currentParialSeatInfo;
    public PassengerListForSeatSelection(CheckInSeatMapResponse seatMapList)
        {
             // Assigned before Initialize so the seat map response is already on the view model
             // when PreparePassengerList runs.
             this.ViewModel.SeatMapList = seatMapList;
            Initialize();
            InitializeComponent();
            PassengerSeatMapListView.ItemSelected +=async (source, args) =>
            {
            if(args.SelectedItem != null)
            {
            currentParialSeatInfo = PassengerSeatMapListView.SelectedItem as SeatMapPartialPassengerInfo;
            // Clearing the selection lets the same row be tapped again. It also raises
            // ItemSelected once more with a null item, which the check above ignores.
            PassengerSeatMapListView.SelectedItem = null;
            // Stops a second SeatMapPage from being pushed while the view model is busy or one is
            // already on top, for example after a quick double tap.
            var isBusy = this.ViewModel.IsBusy || await PageService.GetPageServiceInstance.OnIsPageAlreadyPushedAtTheTopEvent(typeof(SeatMapPage));
          if (isBusy)
                {
                    return;
                }
            using (new HUD())
                {
                     SeatMapsResponse seatMapInfo = new SeatMapsResponse();
                    // Takes the first seat map whose segment departure airport, arrival airport
                    // and departure date equal the tapped row's origin, destination and departure
                    // time. A null result leads to the error toast below.
                    seatMapInfo = ViewModel.SeatMapList.seatMap.Where(seat => seat?.segment?.DepartureAirport==currentParialSeatInfo.Origin && seat?.segment?.ArrivalAirport == currentParialSeatInfo.Destination && seat?.segment?.DepartureDate == currentParialSeatInfo.DepartureTime).FirstOrDefault();
                         if (seatMapInfo != null)
                        {
                            // Taken seats are gathered before the push, so they reflect the seat
                            // list at the moment of the tap.
                            List<OtherPassengerSeat> selectedOpponentSeatList = GetOccupidSeatsByOtherPassenger();
                    await PageService.GetPageServiceInstance.OnPushAsync(new SeatMapPage(seatMapInfo, currentParialSeatInfo, async (SeatFlightInfo seatFlightInfo) =>
                    {
                        if (seatFlightInfo != null)
                        {
                                // Both lambdas always return true, so All works only as a loop
                                // over every passenger row in every group.
                                ViewModel.SeatFlightInfoList.All(seatFligthInfo =>
                                {
                                    seatFligthInfo.All(seatMapPartialPassengerInfo =>
                                    {
                                        // A row is updated when its SegmentId and PassengerIndex
                                        // equal those of the first entry in the returned seat
                                        // info.
                                        if (seatMapPartialPassengerInfo != null && seatMapPartialPassengerInfo.SegmentId == seatFlightInfo.FirstOrDefault().SegmentId && seatMapPartialPassengerInfo.PassengerIndex == seatFlightInfo.FirstOrDefault().PassengerIndex)
                                        {
                                            seatMapPartialPassengerInfo.IsPassengerSeatSelected = true;
                                            seatMapPartialPassengerInfo.IsSeatNotSelected = false;
                                            seatMapPartialPassengerInfo.SeatNumber = seatFlightInfo.FirstOrDefault()?.SeatNumber;
                                            seatMapPartialPassengerInfo.HasPrice = seatFlightInfo.FirstOrDefault().HasPrice;
                                            if (seatMapPartialPassengerInfo.HasPrice)
                                            {
                                                seatMapPartialPassengerInfo.BasePrice = seatFlightInfo.FirstOrDefault().BasePrice;
                                                
                                            }
                                            // Looks up an existing seat entry by passenger id,
                                            // origin, destination and departure time, and updates
                                            // only the first match.
                                            OtherPassengerSeat seat = ViewModel.OtherPassengerSeatList.Where(x => x.PassengerId == seatMapPartialPassengerInfo.PassengerId && x.Origin == seatMapPartialPassengerInfo.Origin && x.Destination == seatMapPartialPassengerInfo.Destination && x.DepartureTime == seatMapPartialPassengerInfo.DepartureTime)?.FirstOrDefault();
                                            if (seat != null)
                                            {
                                                // Removing and re-adding the entry moves it to the
                                                // end of the list with its new seat number.
                                                ViewModel.OtherPassengerSeatList.Remove(seat);
                                                seat.SeatNumber = seatMapPartialPassengerInfo.SeatNumber;
                                                ViewModel.OtherPassengerSeatList.Add(seat);
                                            }
                                            else
                                            {
                                            ViewModel.OtherPassengerSeatList.Add(new OtherPassengerSeat
                                            {
                                                PassengerId = seatMapPartialPassengerInfo.PassengerId,
                                                SeatNumber = seatMapPartialPassengerInfo.SeatNumber,
                                                Origin = seatMapPartialPassengerInfo.Origin,
                                                Destination = seatMapPartialPassengerInfo.Destination,
                                                DepartureTime = seatMapPartialPassengerInfo.DepartureTime
                                            });
                                        }

                                            ViewModel.IsAtLeastOneSeatSelected = true;
                                            ViewModel.ButtonText = DallaVex.Shared.Resources.Continue;
                                        }

                                        return true;
                                    });

                                    return true;
                                });
                        }
                        // Runs whether or not a seat came back, so the seat map page is always
                        // popped once the callback finishes.
                        await PageService.GetPageServiceInstance.OnPopAsync();

                    } , selectedOpponentSeatList));
                        }else
                        {
                        DallaVex.Shared.Resources.SeatMapInformationNotFound.ToToast(ToastNotificationType.Error);
                        }
                }    

            }
        };

        }

        /// <summary>
        /// Runs before InitializeComponent, so the passenger list exists before the XAML bindings
        /// are created.
        /// </summary>
        protected override void Initialize()
        {
            ViewModel.PreparePassengerList();
           
        }

        /// <summary>
        /// Returns copies of the seat entries held by other passengers on the tapped row's leg. The
        /// result is never null and is empty when nothing matches.
        /// </summary>
        List<OtherPassengerSeat> GetOccupidSeatsByOtherPassenger()
        {
            List<OtherPassengerSeat> OccupiedSeats = new List<OtherPassengerSeat>();
            foreach(OtherPassengerSeat seat in ViewModel.OtherPassengerSeatList)
            {
                // Origin and destination are compared without regard to case, but departure time
                // is compared exactly. The tapped passenger's own entry is excluded. For example,
                // if passenger 1 holds 12A on the same leg and time, that seat is returned when
                // passenger 2's row is tapped, but not when passenger 1's row is tapped.
                if (seat!=null && !String.IsNullOrEmpty(seat.Origin) && !String.IsNullOrEmpty(seat.Destination) && !String.IsNullOrEmpty(seat.DepartureTime) && seat.Origin.Equals(currentParialSeatInfo.Origin, StringComparison.OrdinalIgnoreCase) && seat.Destination.Equals(currentParialSeatInfo.Destination, StringComparison.OrdinalIgnoreCase) && seat.DepartureTime.Equals(currentParialSeatInfo.DepartureTime) && seat.PassengerId!=currentParialSeatInfo.PassengerId)
                {
                    // New objects are built so the returned list shares no instances with the view
                    // model's seat list.
                    OccupiedSeats.Add(new OtherPassengerSeat()
                    {
                        DepartureTime = seat.DepartureTime,
                        Destination = seat.Destination,
                        Origin = seat.Origin,
                        SeatNumber = seat.SeatNumber,
                        PassengerId = seat.PassengerId
                    });
                    
                }
            }
           if(OccupiedSeats.Count > 0)
            {
                return OccupiedSeats;
            }else
            {
                return new List<OtherPassengerSeat>();
            }

        }
    }
    /// <summary>
    /// Closes the generic page base over this page's view model type, giving the partial page class
    /// a non-generic base.
    /// </summary>
    public class PassengerListForSeatSelectionXaml : BaseContentPage<PassengerListForSeatSelectionViewModel> { }
}
