/*
 * Records a passenger's seat number on the leg given by origin, destination and departure time.
 */
namespace DallaVex.CheckInUpgrade
{
    public class OtherPassengerSeat
    {
        public string PassengerId { get; set; }
        public string SeatNumber { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string DepartureTime { get; set; }
    }
}
