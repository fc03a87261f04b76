using System.Collections.Generic;

namespace DallaVex.Shared
{
    /// <summary>
    /// Answer of AirportService.GetAirport: StatusAPI says whether the asked code is known, and
    /// Airports holds the service's airport list it was looked up in.
    /// </summary>
    public class AirportResponse : OperationResult
    {
        public List<Airport> Airports { get; set; }

        public AirportResponse()
        {
            Airports = new List<Airport>();
        }
    }
}
