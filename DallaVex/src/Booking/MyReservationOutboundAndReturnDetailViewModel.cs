/*
 * Shows the flight legs of one direction of a saved booking. It filters the locally stored
 * itineraries on PNR and, when RPH is set, on RPH. The caller sets PNR and RPH, then awaits
 * PrepareOutboundAndReturnFlightDetail. Each leg becomes a collapsed detail row, and the collapse
 * command toggles one row open or shut.
 */
using DallaVex.Shared;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The legs of one direction (RPH) of a stored reservation, read from the itineraries saved
    /// for its PNR.
    /// </summary>
    public class MyReservationOutboundAndReturnDetailViewModel : BaseViewModel
    {
        private ObservableCollection<SelectedFlightDetailViewModel> selectedFlightList;

        public string PNR { get; set; }
        public string RPH { get; set; }
        public FlightDirection FlightDirection { get; set; }

        public ObservableCollection<SelectedFlightDetailViewModel> SelectedFlightList
        {
            get { return selectedFlightList; }
            set { SetPropertyChanged(ref selectedFlightList, value); }
        }

        public ICommand CollapseAndExpandSelectedCommand { get; private set; }

        public MyReservationOutboundAndReturnDetailViewModel()
        {
            SelectedFlightList = new ObservableCollection<SelectedFlightDetailViewModel>();
            // The command passes the tapped row, and CollapseAndExpandSelected finds it by
            // reference in the current list.
            CollapseAndExpandSelectedCommand = new Command<SelectedFlightDetailViewModel>((vm) => CollapseAndExpandSelected(vm));
        }

        public async Task PrepareOutboundAndReturnFlightDetail()
        {
            try
            {
                var itineraries = await new MyReservationItinerary().GetItinerariesAsync();
                // A null RPH selects every leg of the PNR in both directions. Both comparisons are
                // exact and case-sensitive.
                var legs = itineraries?.Where(i => i.PNR == PNR && (RPH == null || i.RPH == RPH)).ToList();
                var list = new ObservableCollection<SelectedFlightDetailViewModel>();
                int index = 1;
                // A null itinerary list gives no rows, and the empty list still replaces the old
                // one.
                foreach (var leg in legs ?? Enumerable.Empty<MyReservationItinerary>().ToList())
                {
                    // Layover minutes become hours and minutes, so 95 gives "01:35". A zero or
                    // negative duration marks no layover and leaves the text null. SerialNumber
                    // counts up from 1, and NumberOfTotalSectors holds the same leg count on every
                    // row.
                    list.Add(new SelectedFlightDetailViewModel
                    {
                        FlightNumber = leg.FlightNumber,
                        Origin = leg.DepatureAirport,
                        Destination = leg.ArrivalAirport,
                        FlightDateStr = leg.DepartureDateTime,
                        DepartureTime = leg.DepartureTime,
                        ArrivalTime = leg.ArrivalTime,
                        DepartureAirport = leg.DepatureAirport,
                        ArrivalAirport = leg.ArrivalAirport,
                        Class = leg.ResBookingCode,
                        Equipment = leg.Equipment,
                        IsLayover = leg.LayoverDuration > 0,
                        LayoverDuration = leg.LayoverDuration > 0 ? TimeSpan.FromMinutes(leg.LayoverDuration).ToString(@"hh\:mm") : null,
                        IsCollapsed = true,
                        IsExpanded = false,
                        NumberOfTotalSectors = legs.Count,
                        SerialNumber = index++
                    });
                }
                SelectedFlightList = list;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        public void CollapseAndExpandSelected(SelectedFlightDetailViewModel selectedFlightDetail)
        {
            // A row that is no longer in the list, for example after a reload replaced the list,
            // is ignored.
            var index = SelectedFlightList.IndexOf(selectedFlightDetail);
            if (index < 0) return;
            // Both flags flip together. As long as they start opposite, as the load sets them,
            // IsExpanded and IsCollapsed stay opposite.
            SelectedFlightList[index].IsExpanded = !SelectedFlightList[index].IsExpanded;
            SelectedFlightList[index].IsCollapsed = !SelectedFlightList[index].IsCollapsed;
        }
    }
}
