/*
 * Observable passenger collection that also records the flight number and origin-destination it
 * belongs to.
 */
using System.Collections.ObjectModel;
using DallaVex.Shared;
namespace DallaVex.Booking
{
    public class PassengerList : ObservableCollection<PassengerInfo>
    {
        public string OriginDestination { get; set; }
        public string FlightNumber { get; set; }
    }
}
