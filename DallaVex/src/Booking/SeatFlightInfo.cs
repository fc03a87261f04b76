/*
 * A change-notifying list of SeatMapPartialPassengerInfo items, tagged with an airport name and a
 * flight number.
 */
using System.Collections.ObjectModel;
using DallaVex.CheckInUpgrade;

namespace DallaVex.Booking
{
    public class SeatFlightInfo : ObservableCollection<SeatMapPartialPassengerInfo>
    {
        public string AirportName { get; set; }
        public string FlightNumber { get; set; }
    }
}
