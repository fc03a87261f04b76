/*
 * Wraps a list of airports together with the shared OperationResult status fields; the list starts
 * empty, never null.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class AirportRes : OperationResult
    {
        public List<Airport> AirportList = new List<Airport>();
        public AirportRes()
        {
            AirportList = new List<Airport>();
        }
    }

}
