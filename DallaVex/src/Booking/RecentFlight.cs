/*
 * Stores one past flight search as a flat record: route codes and names, Airport objects, dates,
 * passenger counts, trip type, fare display and airport and train-station flags. Its only logic is
 * SelectedSearchFlightCode, which returns Id. The route is held in several forms
 * (Origin/Destination, airport codes, Airport objects, full names, short names), and each is set
 * on its own. IsOneWay also sits beside TripType as a separate value.
 */
using System;
using DallaVex.Shared;

namespace DallaVex.Booking {
    public class RecentFlight {
        //Properties added for TrainSearch decisionManager
        public bool IsOriginHasTrain { get; set; }
        public bool IsDestinationHasTrain { get; set; }
        public string OriginTrainStationsCode { get; set; }
        public string DestinationTrainStationsCode { get; set; }
        public string OriginTrainStationsName { get; set; }
        public string DestinationTrainStationsName { get; set; }


        public string Id { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string DepartureCountryCode { get; set; }
        /// <summary>
        /// Four independent booleans; any combination can be set.
        /// </summary>
        public bool ArrivalAirportIsDepartureAirportOnly { get; set; }
        public bool ArrivalAirportIsArrivalAirportOnly { get; set; }
        public bool DepartureAirportIsDepartureAirportOnly { get; set; }
        public bool DepartureAirportIsArrivalAirportOnly { get; set; }

        public string ArrivalCountryCode { get; set; }
        public string DepartureAndArrivalTime { get; set; }
        public string TripTypeAndPassenger { get; set; }
        public DateTime DepartureDate { get; set; }
        /// <summary>
        /// Non-nullable, so a search with no return date holds DateTime.MinValue unless assigned.
        /// </summary>
        public DateTime ReturnDate { get; set; }
        public string DepartureAirportCode { get; set; }
        public string ArrivalAirportCode { get; set; }
        public Airport DepartureAirport { get; set; }
        public Airport ArrivalAirport { get; set; }
        public string DepartureAirportFullName { get; set; }
        public string ArrivalAirportFullName { get; set; }
        /// <summary>
        /// The key a recent-search entry is matched by.
        /// </summary>
        public string SelectedSearchFlightCode => Id;
        public bool HasInformative { get; set; }
        public bool HyperLinkOnDestination { get; set; }
        public string DepartureAirportName { get; set; }
        public string ArrivalAirportName { get; set; }

        /// <summary>
        /// These counts default to 0, and nothing here checks their range or relation to
        /// TripTypeAndPassenger.
        /// </summary>
        public int NumberOfAdult { get; set; }
        public int NumberOfInfant { get; set; }
        public int NumberOfChildren { get; set; }

        public ShowFareIn ShowFareIn { get; set; }
        public TripType TripType { get; set; }
        public bool AwardBooking { get; set; }
        public bool IsDepartureAirportDomestic { get; set; }
        public bool IsArrivalAirportDomestic { get; set; }
        public string BookingClass { get; set; }
        public DateTime SearchedDate { get; set; }
        public bool IsBirthDateRequiredForOrigin { get; set; }
        public bool IsBirthDateRequiredForDestination { get; set; }
        public bool IsOneWay { get; set; }
        /// <summary>
        /// Stands separate from the origin and destination train-station codes above; none of them
        /// is derived from another.
        /// </summary>
        public string TrainStationsCode { get; set; }
    }
}
