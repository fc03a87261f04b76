
/*
 * Carries a booking's PNR and last name, together with a device id, device type, API key and a
 * path value.
 */
namespace DallaVex.Shared
{
    public class PlusGradeRequest
    {
        public string Pnr { get; set; }
        public string DeviceId { get; set; }
        public string ApiKey { get; set; }
        public string LastName { get; set; }
        public DeviceType DeviceType { get; set; }
        public Paths Path { get; set; }
    }
}
