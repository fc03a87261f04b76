/*
 * Holds the flight search fields gathered from voice input as plain settable properties, with no
 * parsing or validation of its own.
 */
using System;

namespace DallaVex.Shared.Models
{
    /// <summary>
    /// Search fields taken from voice input; unset dates stay DateTime.MinValue.
    /// </summary>
    public class FlightSearchVoiceRecognitionModel
    {
        public string Origin { get; set; }
        public string LastName { get; set; }
        public string Destination { get; set; }
        public string Promocode { get; set; }
        public CabinClassName BookingClass { get; set; }
        public TripType JourneyType { get; set; }
        /// <summary>
        /// Nothing here checks that DepartDate falls before ReturnDate; whatever order the caller
        /// sets is kept.
        /// </summary>
        public DateTime DepartDate { get; set; }
        public DateTime ReturnDate { get; set; }
        public PassengersNumber Passenger { get; set; }
    }
}
