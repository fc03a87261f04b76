/*
 * Flight segment model with its route, times, cabin, fare data and the flight that operates it.
 * Segment holds a Flight, and Flight holds any intermediate stop airports. The JSON keys @type,
 * @id and @ref are mapped onto plain property names.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class Segment
    {
        /// <summary>
        /// Newtonsoft maps the @-prefixed JSON keys onto these properties. Without the attributes,
        /// the keys expected would be type, id and ref, and the prefixed keys would not match.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("@type")]
        public string type { get; set; }

        [Newtonsoft.Json.JsonProperty("@id")]
        public string id { get; set; }

        [Newtonsoft.Json.JsonProperty("@ref")]
        public string @ref { get; set; }

        public SegmentOfferInformation segmentOfferInformation { get; set; }
        public int duration { get; set; }
        public string cabinClass { get; set; }
        /// <summary>
        /// miles is a string here, while SegmentOfferInformation.flightsMiles is an int.
        /// </summary>
        public string miles { get; set; }
        public string equipment { get; set; }
        public string aircraftLeaseText { get; set; }
        public string ManufacturerName { get; set; }
        public string equipmentDescription { get; set; }
        public Flight flight { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        public string originAirportName { get; set; }
        public string destinationAirportName { get; set; }
        public string originCountry { get; set; }
        public string destinationCountry { get; set; }
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
        public string bookingClass { get; set; }
        public int layoverDuration { get; set; }
        public string fareBasis { get; set; }
    }

    public class Flight
    {
        /// <summary>
        /// Creates stopAirports empty, so a flight with no stops reports an empty list unless the
        /// setter replaces it.
        /// </summary>
        public Flight()
        {
            stopAirports = new List<StopAirport>();
        }
        public int flightNumber { get; set; }
        public string airlineCode { get; set; }
        public string airlineName { get; set; }
        public string operatingAirlineCode { get; set; }
        public string operatingAirlineName { get; set; }
        public List<StopAirport> stopAirports { get; set; }
        public string departureTerminal { get; set; }
        public string arrivalTerminal { get; set; }
    }

    public class StopAirport
    {
        public string airport { get; set; }
        public string airportName { get; set; }
        public DateTime arrival { get; set; }
        public DateTime departure { get; set; }
        public int elapsedTime { get; set; }
        public int duration { get; set; }
    }
}
