using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Airports fetched for the held-booking flow, kept for the life of the process; starts empty
    /// so that the first lookup fills it.
    /// </summary>
    public static class AirportRepository
    {
        public static List<Airport> airportsActual = new List<Airport>();
    }
}
