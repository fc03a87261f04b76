using System;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// One leg of a multi-city or award search as the pages list it: its airports with their
    /// display texts, the departure day, and whether the leg may be removed.
    /// </summary>
    public class Destination : BaseNotify
    {
        public int Id { get; set; }
        public Airport DepartureAirport { get; set; }
        public Airport ArrivalAirport { get; set; }
        /// <summary>
        /// "Short name (code)" of the departure airport.
        /// </summary>
        public string Departure { get; set; }
        public string Arrival { get; set; }
        /// <summary>
        /// The departure day as shown, in the app's calendar.
        /// </summary>
        public string DepartureDate { get; set; }
        public DateTime DepartureDateTime { get; set; }
        public string FlightNumber { get; set; }
        /// <summary>
        /// "FROM-TO-yyyy/MM/dd-H:mm:ss", which becomes the Id of the leg's MultiCitySegment.
        /// </summary>
        public string multicityIdentifiers { get; set; }

        bool canRemove;
        public bool CanRemove
        {
            get => canRemove;
            set => SetPropertyChanged(ref canRemove, value, nameof(CanRemove));
        }
    }
}
