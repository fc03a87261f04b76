/*
 * Carries a PNR, last name, device type and id, and a Paths value for a seat block request.
 */
namespace DallaVex.Shared
{
    public class SeatBlockRequest
    {
        public string Pnr { get; set; }
        public string LastName { get; set; }

        public string DeviceType { get; set; }
        public string DeviceId { get; set; }

        public Paths Path { get; set; }
        public SeatBlockRequest() {}
    }
}
