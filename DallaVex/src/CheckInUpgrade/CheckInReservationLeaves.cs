// Leaves of the check-in reservation (Reservation.cs names them, no file defined them).
namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// One property the check-in service asks for before an eligibility is met.
    /// </summary>
    public class PropertyDefinition
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// A technical stop of a flight, with its times there.
    /// </summary>
    public class FlightStop
    {
        public string Airport { get; set; }
        public string ArrivalTime { get; set; }
        public string DepartureTime { get; set; }
    }
}
