/*
 * Builds the per-leg rows for one direction of the booked trip from the shared booking details.
 * SelectedFlightSummeryIndex picks the flight and the itinerary part,
 * PrepareOutboundAndReturnFlightDetail turns that part's segments into row view models, and the
 * collapse command flips one row. The index must be set before the rows are prepared. The list is
 * replaced as a whole, so a row from an earlier list is no longer found by the toggle.
 */
using DallaVex.Shared;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The legs of one direction (outbound or return) of the flight being booked, read from the
    /// selected flights in the booking's global details.
    /// </summary>
    public class OutboundAndReturnDetailViewModel : BaseViewModel
    {
        private ObservableCollection<SelectedFlightDetailViewModel> selectedFlightList;
        private bool isFromPassengerInfoPage;

        public ObservableCollection<SelectedFlightDetailViewModel> SelectedFlightList
        {
            get { return selectedFlightList; }
            set { SetPropertyChanged(ref selectedFlightList, value); }
        }

        public bool IsFromPassengerInfoPage
        {
            get { return isFromPassengerInfoPage; }
            set { SetPropertyChanged(ref isFromPassengerInfoPage, value); }
        }

        /// <summary>
        /// Selects which selected flight, or which part of a single flight, is shown; it is read
        /// only when the rows are prepared.
        /// </summary>
        public int SelectedFlightSummeryIndex { get; set; }

        public ICommand CollapseAndExpandSelectedCommand { get; private set; }

        public OutboundAndReturnDetailViewModel()
        {
            SelectedFlightList = new ObservableCollection<SelectedFlightDetailViewModel>();
            CollapseAndExpandSelectedCommand = new Command<SelectedFlightDetailViewModel>((vm) => CollapseAndExpandSelected(vm));
        }

        public void PrepareOutboundAndReturnFlightDetail()
        {
            try
            {
                var details = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;
                var list = new ObservableCollection<SelectedFlightDetailViewModel>();
                // A round trip keeps one selected flight per direction; a multi-city booking keeps
                // one flight holding every part.
                var flight = details?.SelectedFlightList?.Count > SelectedFlightSummeryIndex && details.SelectedFlightList.Count > 1
                    ? details.SelectedFlightList[SelectedFlightSummeryIndex]
                    : details?.SelectedFlightList?.FirstOrDefault();
                // Example: with one flight of three parts and index 2, the part is
                // itineraryParts[2]. With index 5, the part falls back to itineraryPart, or to the
                // first of itineraryParts when that is null. With two flights and index 1, the
                // second flight was taken above.
                var part = flight?.itineraryParts?.Count > SelectedFlightSummeryIndex ? flight.itineraryParts[SelectedFlightSummeryIndex] : flight?.itineraryPart ?? flight?.itineraryParts?.FirstOrDefault();
                var segments = part?.segments;
                // With no segments the list stays empty, and it still replaces the old one.
                if (segments != null)
                {
                    // SerialNumber counts from 1 and NumberOfTotalSectors holds the count, so a
                    // row can read as 2 of 3.
                    int index = 1;
                    foreach (var segment in segments)
                    {
                        // The flight number joins the airline code and the number, so "XX" and
                        // "123" give "XX123". Times are 24-hour HH:mm in the invariant culture,
                        // while the date uses the app's culture. A layover of 135 minutes shows
                        // "02:15". IsNextDay is true when arrival falls on a later calendar date,
                        // and every row starts collapsed.
                        list.Add(new SelectedFlightDetailViewModel
                        {
                            FlightNumber = segment.flight?.airlineCode + segment.flight?.flightNumber,
                            Origin = segment.origin,
                            Destination = segment.destination,
                            FlightDate = segment.departure,
                            FlightDateStr = segment.departure.ToString("ddd, dd MMM yyyy", Resources.Culture),
                            DepartureTime = segment.departure.ToString("HH:mm", CultureInfo.InvariantCulture),
                            ArrivalTime = segment.arrival.ToString("HH:mm", CultureInfo.InvariantCulture),
                            DepartureAirport = segment.origin,
                            ArrivalAirport = segment.destination,
                            Class = segment.cabinClass,
                            Equipment = segment.equipment,
                            IsLayover = segment.layoverDuration > 0,
                            LayoverDuration = segment.layoverDuration > 0 ? TimeSpan.FromMinutes(segment.layoverDuration).ToString(@"hh\:mm") : null,
                            IsNextDay = segment.arrival.Date > segment.departure.Date,
                            IsCollapsed = true,
                            IsExpanded = false,
                            NumberOfTotalSectors = segments.Count,
                            SerialNumber = index++
                        });
                    }
                }
                SelectedFlightList = list;
            }
            catch (Exception ex)
            {
                // On a throw the previous list is kept, because the assignment above is skipped.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        public void CollapseAndExpandSelected(SelectedFlightDetailViewModel selectedFlightDetail)
        {
            var index = SelectedFlightList.IndexOf(selectedFlightDetail);
            // An item that is not in the current list is ignored.
            if (index < 0) return;
            SelectedFlightList[index].IsExpanded = !SelectedFlightList[index].IsExpanded;
            SelectedFlightList[index].IsCollapsed = !SelectedFlightList[index].IsCollapsed;
        }
    }
}
