/*
 * Request that holds only the PNR whose status is being asked for.
 */
namespace DallaVex.Shared
{
    public class PNRStatusRequest
    {
        public string PNR { get; set; }
    }
}
