/*
 * Holds no data; its only member is an empty constructor.
 */
namespace DallaVex.Booking.Models.eVisa
{
    public class eVisaReview
    {
        public eVisaReview()
        {
        }
    }
}
