/*
 * Holds airports in a public field that starts empty and has no OperationResult base.
 */
using System.Collections.Generic;
namespace DallaVex.Shared
{
    public class AirportsResponse
    {
        public List<Airport> AirportList = new List<Airport>();
        public AirportsResponse()
        {
            AirportList = new List<Airport>();
        }
    }
}
