/*
 * Request holding a PNR string and the last name to look it up with.
 */
namespace DallaVex.Booking
{
    public class GetPNRBNPLRequest
    {
        public string PNR { get; set; }
        public string LastName { get; set; }
    }
}
