/*
 * Request for travel document rules: departure, arrival, nationality, residence, transit airports
 * and seaman or diplomat status.
 */
using System.Collections.Generic;

namespace DallaVex
{
    public class TimaticVisaAndHealthRequest
    {
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
        public string Nationality { get; set; }
        public string ResidenceCountry { get; set; }
        public List<string> TransitAirport { get; set; }
        public bool IsSeaman { get; set; }
        public bool IsDiplomat { get; set; }

        public TimaticVisaAndHealthRequest()
        {
            // Starts empty so transit airports can be added without a null check.
            TransitAirport = new List<string>();
        }
    }
}
