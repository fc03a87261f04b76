/*
 * Title and body text pair for one eVisa information item.
 */
namespace DallaVex.Booking.Models.eVisa
{
    public class eVisaInfoObj
    {
        public string InfoTitle { get; set; }

        public string InfoBody { get; set; }
    }
}
