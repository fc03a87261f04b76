/*
 * Element type of the PassengerList collection, carrying one full name.
 */
namespace DallaVex.Booking
{
    public class BookedPassengerNameList
    {
        public string FullName { get; set; }
    }
}
