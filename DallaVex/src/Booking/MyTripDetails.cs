/*
 * Plain data holder with a label, a price string and a passenger type.
 */
namespace DallaVex.Booking
{
    public class MyTripDetails
    {
        public string LabelName { get; set; }
        public string Price { get; set; }
        public string PassengerType { get; set; }
    }
}
